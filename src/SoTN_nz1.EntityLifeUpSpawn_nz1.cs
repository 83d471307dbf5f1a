/*
 * Runs one frame of an entity whose state lives at the address passed in A0. The step halfword at
 * offset 44 selects a handler through a seven-entry address table. Setup gets an index from a
 * routine reached through a pointer slot, then links a glow record and a chain of ring records
 * from a pool of 52-byte records and fills them. Later steps count ring groups in, spin and
 * project them with the rotate, translate and perspective calls, let the entity fall and settle,
 * shrink the glow, release the index and set offsets 38, 40 and 48 from a table. The handlers
 * share register state instead of parameters: S2 holds the entity and SP the 232-byte frame, and
 * some handlers pass values on in V0, V1, S1 and S4. Each handler advances by writing a new step
 * value, so the order of steps comes from the entity's data.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_nz1 {

/// <summary>
/// Saves the callee-saved registers at the top of a 232-byte stack frame, dispatches on the step at
/// offset 44 of the entity in A0, and restores the registers afterwards. S2 holds the entity
/// address for every handler below.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityLifeUpSpawn_nz1(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    c.SP = c.SP - 232;
    mem.WriteU32(c.SP+200, c.S2);
    c.S2 = c.A0;
    mem.WriteU32(c.SP+228, c.RA);
    mem.WriteU32(c.SP+224, c.FP);
    mem.WriteU32(c.SP+220, c.S7);
    mem.WriteU32(c.SP+216, c.S6);
    mem.WriteU32(c.SP+212, c.S5);
    mem.WriteU32(c.SP+208, c.S4);
    mem.WriteU32(c.SP+204, c.S3);
    mem.WriteU32(c.SP+196, c.S1);
    mem.WriteU32(c.SP+192, c.S0);
    // Steps 0 to 6 index the table at 0x801A0000 + 23836 in 4-byte entries. A step of 7 or more
    // runs no handler, so the frame only saves and restores registers. Example: step 3 reads the
    // word at offset 12 of the table.
    c.V1 = mem.ReadU16(c.S2 + 44);
    c.V0 = c.V1 < 7 ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = c.V1 << 2;
    } else {
        c.V0 = c.V1 << 2;
        c.At = 0x801A0000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 23836);
        // Each table word is matched against the handler addresses. Some entries run two handlers
        // in a row, and the second one uses the registers the first leaves behind. A word that
        // matches none is handed to the dispatcher.
        switch (c.V0) {
            case 0x801C0E28:
                LifeUpInit(c, m, mem);
                break;
            case 0x801C1090:
                LifeUpCountRings(c, mem);
                LifeUpSpinRings(c, m, mem);
                break;
            case 0x801C10DC:
                LifeUpSpinRings(c, m, mem);
                break;
            case 0x801C13F4:
                // The shrink runs after the fall unless LifeUpFall returns false, which happens
                // when the counter at offset 132 has just reached zero and set step 5.
                if (LifeUpFall(c, m, mem)) {
                    LifeUpShrinkGlow(c, mem);
                }
                break;
            case 0x801C147C:
                LifeUpShrinkGlow(c, mem);
                break;
            case 0x801C150C:
                LifeUpRelease(c, m, mem);
                LifeUpAnimate(c, mem);
                break;
            case 0x801C153C:
                LifeUpAnimate(c, mem);
                break;
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
        }
    }
    // S2 is restored here too. LifeUpInit reuses it as a loop counter, so the caller gets back its
    // own value only through this restore.
    c.RA = mem.ReadU32(c.SP + 228);
    c.FP = mem.ReadU32(c.SP + 224);
    c.S7 = mem.ReadU32(c.SP + 220);
    c.S6 = mem.ReadU32(c.SP + 216);
    c.S5 = mem.ReadU32(c.SP + 212);
    c.S4 = mem.ReadU32(c.SP + 208);
    c.S3 = mem.ReadU32(c.SP + 204);
    c.S2 = mem.ReadU32(c.SP + 200);
    c.S1 = mem.ReadU32(c.SP + 196);
    c.S0 = mem.ReadU32(c.SP + 192);
    c.SP = c.SP + 232;
}

/// <summary>
/// Setup step: initialises the entity from the data at 0x80180000 + 2904, writes 2 and 0 to offsets
/// 84 and 86, and calls the routine in the pointer slot at 0x80040000 - 14368 with 4 and 385. It
/// treats the 16-bit result as an index.
/// </summary>
private static void LifeUpInit(CpuContext c, IMemory m, PSMemory mem) {
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 2904;
    c.RA = 0x801C0E38;
    InitializeEntity_nz1(c, m);
    c.A0 = 4;
    c.V0 = 2;
    mem.WriteU16(c.S2 + 84, (ushort)c.V0);
    mem.WriteU16(c.S2 + 86, (ushort)0);
    c.V0 = 0x80040000;
    c.V0 = mem.ReadU32(c.V0 - 14368);
    c.A1 = 385;
    c.RA = 0x801C0E5C;
    Dispatcher.Call(c, m, c.V0);
    // The result is sign-extended from its low 16 bits, so 0xFFFF counts as -1. That value sets
    // step 6 and skips the rest of setup. This is the only place LifeUpInit writes the step.
    c.V0 = c.V0 << 16;
    c.A0 = (uint)((int)c.V0 >> 16);
    c.V0 = 0xFFFFFFFF;
    if (c.A0 != c.V0) {
        c.V0 = c.A0 << 1;
    } else {
        c.V0 = c.A0 << 1;
        c.V0 = 6;
        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
        return;
    }
    // Multiplies the index by 52, the record size: 2x + x = 3x, then 12x, then 13x, then 52x.
    // Example: index 3 gives 156, so S1 becomes 0x80080000 + 28652 + 156.
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80080000;
    c.V1 = c.V1 + 28652;
    c.S1 = c.V0 + c.V1;
    c.V0 = mem.ReadU32(c.S2 + 52);
    c.V1 = 0x800000;
    // The index is kept at offset 100 for LifeUpRelease. The record address is kept at offset 128,
    // where the glow-size code finds it.
    mem.WriteU32(c.S2 + 100, c.A0);
    mem.WriteU32(c.S2 + 128, c.S1);
    // Sets bit 0x800000 in the word at offset 52 and leaves its other bits unchanged.
    c.V0 = c.V0 | c.V1;
    mem.WriteU32(c.S2 + 52, c.V0);
    c.V0 = 0x1A;
    mem.WriteU16(c.S1 + 26, (ushort)c.V0);
    c.V0 = 0x19F;
    mem.WriteU16(c.S1 + 14, (ushort)c.V0);
    c.V0 = 0x3F;
    mem.WriteU8(c.S1 + 48, (byte)c.V0);
    mem.WriteU8(c.S1 + 24, (byte)c.V0);
    c.V0 = 0xC0;
    mem.WriteU8(c.S1 + 25, (byte)c.V0);
    mem.WriteU8(c.S1 + 13, (byte)c.V0);
    c.V0 = 0xFF;
    mem.WriteU8(c.S1 + 36, (byte)0);
    mem.WriteU8(c.S1 + 12, (byte)0);
    mem.WriteU8(c.S1 + 49, (byte)c.V0);
    mem.WriteU8(c.S1 + 37, (byte)c.V0);
    // The halfwords at offsets 8, 20, 32 and 44, and at 10, 22, 34 and 46, all start from the
    // entity's halfword at offset 2. LifeUpSetGlowSize later rewrites both sets from offsets 2 and
    // 6.
    c.V0 = mem.ReadU16(c.S2 + 2);
    c.S0 = 0;
    mem.WriteU16(c.S1 + 44, (ushort)c.V0);
    mem.WriteU16(c.S1 + 32, (ushort)c.V0);
    mem.WriteU16(c.S1 + 20, (ushort)c.V0);
    mem.WriteU16(c.S1 + 8, (ushort)c.V0);
    c.V1 = mem.ReadU16(c.S2 + 2);
    c.V0 = 0xC0;
    mem.WriteU16(c.S1 + 38, (ushort)c.V0);
    c.V0 = 0x33;
    mem.WriteU16(c.S1 + 50, (ushort)c.V0);
    mem.WriteU16(c.S1 + 46, (ushort)c.V1);
    mem.WriteU16(c.S1 + 34, (ushort)c.V1);
    mem.WriteU16(c.S1 + 22, (ushort)c.V1);
    mem.WriteU16(c.S1 + 10, (ushort)c.V1);
    // The first word of a record links to the next record. The chain after the glow record holds
    // the rings, and its start is stored at offset 124 for LifeUpSpinRings.
    c.S1 = mem.ReadU32(c.S1);
    c.S3 = 0x20;
    mem.WriteU32(c.S2 + 124, c.S1);
    c.S6 = 0;
    while (true) {Interrupts.Poll(c, m);
        // From here on S2 serves as an angle counter, so no entity field is reachable inside the
        // loops. The outer loop makes 8 groups (S0). The middle loop makes 3 tiers (S6), whose
        // angles are 0, 1344 and 2688. The inner loop makes 8 rings (S5). That is 24 ring pairs
        // per group and 192 in all.
        c.S2 = 0;
        while (true) {Interrupts.Poll(c, m);
            c.S5 = 0;
            c.S4 = c.S2;
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S1;
                c.RA = 0x801C0F4C;
                // Each pass prepares the record in S1 with UnkPolyFunc2_nz1 and fixed field
                // values, then fills its linked record (V1). That record gets S5 << 9 at offset
                // 26, which spaces the eight rings 512 apart; 0 at 44; the tier angle at 46; scale
                // 0x1000 at 32 and 34; radius 128 at 20; and velocity 0xFFFB0000 at 12.
                UnkPolyFunc2_nz1(c, m);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = 0x1A;
                mem.WriteU16(c.S1 + 26, (ushort)c.V0);
                c.V0 = 0x194;
                mem.WriteU16(c.S1 + 14, (ushort)c.V0);
                c.V0 = 0x10;
                mem.WriteU8(c.S1 + 48, (byte)c.V0);
                mem.WriteU8(c.S1 + 24, (byte)c.V0);
                c.V0 = 0x50;
                mem.WriteU8(c.S1 + 25, (byte)c.V0);
                mem.WriteU8(c.S1 + 13, (byte)c.V0);
                c.V0 = 0x60;
                mem.WriteU8(c.S1 + 49, (byte)c.V0);
                mem.WriteU8(c.S1 + 37, (byte)c.V0);
                c.V0 = 0x1000;
                mem.WriteU8(c.S1 + 36, (byte)0);
                mem.WriteU8(c.S1 + 12, (byte)0);
                mem.WriteU8(c.S1 + 40, (byte)c.S3);
                mem.WriteU8(c.S1 + 28, (byte)c.S3);
                mem.WriteU8(c.S1 + 16, (byte)c.S3);
                mem.WriteU8(c.S1 + 4, (byte)c.S3);
                mem.WriteU8(c.S1 + 41, (byte)0);
                mem.WriteU8(c.S1 + 29, (byte)0);
                mem.WriteU8(c.S1 + 17, (byte)0);
                mem.WriteU8(c.S1 + 5, (byte)0);
                mem.WriteU8(c.S1 + 42, (byte)0);
                mem.WriteU8(c.S1 + 30, (byte)0);
                mem.WriteU8(c.S1 + 18, (byte)0);
                mem.WriteU8(c.S1 + 6, (byte)0);
                mem.WriteU16(c.V1 + 34, (ushort)c.V0);
                mem.WriteU16(c.V1 + 32, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.S5 << 9;
                mem.WriteU16(c.V1 + 26, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S1);
                mem.WriteU16(c.V0 + 44, (ushort)0);
                c.V0 = mem.ReadU32(c.S1);
                mem.WriteU16(c.V0 + 46, (ushort)c.S4);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = 0xFFFB0000;
                mem.WriteU32(c.V1 + 12, c.V0);
                c.V0 = mem.ReadU32(c.S1);
                mem.WriteU32(c.V0 + 16, 0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = 0x80;
                mem.WriteU16(c.V1 + 20, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S1);
                mem.WriteU16(c.V0 + 10, (ushort)0);
                c.V0 = 0xC0;
                mem.WriteU16(c.S1 + 38, (ushort)c.V0);
                c.V0 = 0x73;
                mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                // Moves S1 onto the linked record, clears bit 1 of its halfword at offset 50, and
                // then follows its link. Each pass therefore uses two records of the chain.
                c.S1 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU16(c.S1 + 50);
                c.S5 = c.S5 + 1;
                c.V0 = c.V0 & 0xFFFD;
                mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                c.V0 = (int)c.S5 < 8 ? 1u : 0u;
                c.S1 = mem.ReadU32(c.S1);
            } while (c.V0 != 0);
            c.S6 = c.S6 + 1;
            c.V0 = (int)c.S6 < 3 ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.S2 = c.S2 + 1344;
        }
        c.S2 = c.S2 + 1344;
        c.S0 = c.S0 + 1;
        c.V0 = (int)c.S0 < 8 ? 1u : 0u;
        if (c.V0 == 0) {
            break;
        }
        c.S6 = 0;
    }
    c.S6 = 0;
    // Setup ends with a call through the pointer slot at 0x80040000 - 14372 with 0x7D2.
    c.V0 = 0x80040000;
    c.V0 = mem.ReadU32(c.V0 - 14372);
    c.A0 = 0x7D2;
    c.RA = 0x801C1088;
    Dispatcher.Call(c, m, c.V0);
}

/// <summary>
/// Adds one ring group every two frames. When the timer at offset 134 is zero, it is reloaded with
/// 2 and the group count at 136 goes up by one; the timer is then decremented. When the count
/// reaches 8, it is clamped to 7 and the step advances. Example: timer 0, count 3 gives timer 1,
/// count 4; the next frame only takes the timer to 0.
/// </summary>
private static void LifeUpCountRings(CpuContext c, PSMemory mem) {
    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 134);
    if (c.V0 != 0) {
        c.V1 = 2;
    } else {
        c.V1 = 2;
        c.V0 = mem.ReadU16(c.S2 + 136);
        mem.WriteU16(c.S2 + 134, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 136, (ushort)c.V0);
    }
    c.V0 = mem.ReadU16(c.S2 + 134);
    c.V1 = (uint)(short)mem.ReadU16(c.S2 + 136);
    c.V0 = c.V0 - 1;
    c.V1 = (int)c.V1 < 8 ? 1u : 0u;
    if (c.V1 != 0) {
        mem.WriteU16(c.S2 + 134, (ushort)c.V0);
    } else {
        mem.WriteU16(c.S2 + 134, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 44);
        c.V1 = 7;
        mem.WriteU16(c.S2 + 136, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
    }
}

/// <summary>
/// Spins and projects the active ring groups, count at offset 136 plus one, walking the chain from
/// offset 124. Each group is judged by its first linked record: the velocity at offset 12 is added
/// to the radius held as integer at 20 and fraction at 22. A group whose radius is still 8 or more
/// draws its 24 pairs. A smaller one is skipped and counted at SP + 160.
/// </summary>
private static void LifeUpSpinRings(CpuContext c, IMemory m, PSMemory mem) {
    // Sets projection distance 0x200 and uses the entity's offsets 2 and 6 as the screen offset.
    // Projected points therefore include the entity position, which is subtracted again after the
    // first projection.
    c.A0 = 0x200;
    c.RA = 0x801C10E4;
    SoTN_main.SetGeomScreen(c, m);
    c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2);
    c.A1 = (uint)(short)mem.ReadU16(c.S2 + 6);
    c.S6 = 0;
    mem.WriteU32(c.SP + 160, 0);
    c.RA = 0x801C10F8;
    SoTN_main.SetGeomOffset(c, m);
    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 136);
    c.S1 = mem.ReadU32(c.S2 + 124);
    c.V0 = c.V0 + 1;
    if ((int)c.V0 <= 0) {
        c.T0 = c.SP + 96;
    } else {
        c.T0 = c.SP + 96;
        c.S3 = c.SP + 112;
        mem.WriteU32(c.SP + 168, c.T0);
        do {
            Interrupts.Poll(c, m);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = (uint)(short)mem.ReadU16(c.V1 + 20);
            c.A0 = (uint)(short)mem.ReadU16(c.V1 + 22);
            c.A1 = mem.ReadU32(c.V1 + 12);
            // Adds the velocity to the radius as one 16.16 value and splits the sum back into its
            // two halves. Example: radius 128.0 plus velocity 0xFFFB0000 (-5.0) gives 123.0,
            // leaving S4 = 123.
            c.V0 = c.V0 << 16;
            c.S4 = c.A0 + c.V0;
            c.S4 = c.S4 + c.A1;
            mem.WriteU16(c.V1 + 22, (ushort)c.S4);
            c.V0 = mem.ReadU32(c.S1);
            c.V1 = (uint)((int)c.S4 >> 16);
            mem.WriteU16(c.V0 + 20, (ushort)c.V1);
            c.A1 = mem.ReadU32(c.S1);
            c.A0 = mem.ReadU32(c.A1 + 12);
            // A velocity below -16384 is raised by 14336 each frame until it is -16384 or higher.
            // Example: -327680 becomes -313344.
            c.V0 = (int)c.A0 < -16384 ? 1u : 0u;
            if (c.V0 == 0) {
                c.S4 = c.V1;
            } else {
                c.S4 = c.V1;
                c.V0 = c.A0 + 14336;
                mem.WriteU32(c.A1 + 12, c.V0);
            }
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 20);
            c.V0 = (int)c.V0 < 8 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V1 = 8;
                c.S5 = 0;
                c.FP = c.SP + 152;
                c.S7 = c.SP + 156;
                do {
                    Interrupts.Poll(c, m);
                    // Builds the angle vector at SP + 88 from offsets 44, 46 and 26 of the linked
                    // record and turns it into the matrix at SP + 112 (S3).
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU16(c.V0 + 44);
                    mem.WriteU16(c.SP + 88, (ushort)c.V0);
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU16(c.V0 + 46);
                    mem.WriteU16(c.SP + 90, (ushort)c.V0);
                    c.V0 = mem.ReadU32(c.S1);
                    c.A0 = c.SP + 88;
                    c.V0 = mem.ReadU16(c.V0 + 26);
                    c.A1 = c.S3;
                    mem.WriteU16(c.SP + 92, (ushort)c.V0);
                    c.RA = 0x801C1208;
                    SoTN_main.RotMatrix(c, m);
                    c.A0 = c.S3;
                    // SP + 168 holds the address SP + 96, the translation vector, which is set to
                    // (0, 0, 0x200) for this first transform.
                    c.A1 = mem.ReadU32(c.SP + 168);
                    c.V0 = 0x200;
                    mem.WriteU32(c.SP + 96, 0);
                    mem.WriteU32(c.SP + 100, 0);
                    mem.WriteU32(c.SP + 104, c.V0);
                    c.RA = 0x801C1224;
                    SoTN_main.TransMatrix(c, m);
                    c.A0 = c.S3;
                    c.RA = 0x801C122C;
                    SoTN_main.SetRotMatrix(c, m);
                    c.A0 = c.S3;
                    c.RA = 0x801C1234;
                    SoTN_main.SetTransMatrix(c, m);
                    c.A0 = c.SP + 144;
                    c.A1 = c.SP + 80;
                    c.A2 = c.FP;
                    c.A3 = c.S7;
                    // Projects the point (radius, 0, 0). The screen position lands at SP + 80, and
                    // the result in V0 is kept in S0.
                    mem.WriteU16(c.SP + 144, (ushort)c.S4);
                    mem.WriteU16(c.SP + 146, (ushort)0);
                    mem.WriteU16(c.SP + 148, (ushort)0);
                    c.RA = 0x801C1254;
                    SoTN_main.RotTransPers(c, m);
                    // The second transform starts from the fixed angles at 0x80180000 + 9236. It
                    // translates by the projected point minus the entity position, with depth (S0
                    // << 16) >> 14, which is the sign-extended low 16 bits times 4. Example: a
                    // result of 100 gives 400.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 9236;
                    c.A1 = c.S3;
                    c.S0 = c.V0;
                    c.RA = 0x801C1268;
                    SoTN_main.RotMatrix(c, m);
                    c.A0 = c.S3;
                    c.S0 = c.S0 << 16;
                    c.V0 = (uint)(short)mem.ReadU16(c.SP + 80);
                    c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2);
                    c.A1 = mem.ReadU32(c.SP + 168);
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU32(c.SP + 96, c.V0);
                    c.V0 = (uint)(short)mem.ReadU16(c.SP + 82);
                    c.V1 = (uint)(short)mem.ReadU16(c.S2 + 6);
                    c.S0 = (uint)((int)c.S0 >> 14);
                    mem.WriteU32(c.SP + 104, c.S0);
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU32(c.SP + 100, c.V0);
                    c.RA = 0x801C12A0;
                    SoTN_main.TransMatrix(c, m);
                    // Scales by the halfwords at offsets 32 and 34 of the linked record, with
                    // 0x1000 on the third axis.
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32);
                    c.A0 = c.S3;
                    mem.WriteU32(c.SP + 96, c.V0);
                    c.V0 = mem.ReadU32(c.S1);
                    c.A1 = mem.ReadU32(c.SP + 168);
                    c.V1 = (uint)(short)mem.ReadU16(c.V0 + 34);
                    c.V0 = 0x1000;
                    mem.WriteU32(c.SP + 104, c.V0);
                    mem.WriteU32(c.SP + 100, c.V1);
                    c.RA = 0x801C12D0;
                    SoTN_main.ScaleMatrix(c, m);
                    c.A0 = c.S3;
                    c.RA = 0x801C12D8;
                    SoTN_main.SetRotMatrix(c, m);
                    c.A0 = c.S3;
                    c.RA = 0x801C12E0;
                    SoTN_main.SetTransMatrix(c, m);
                    // Projects four fixed vertices, at 0x80180000 + 9160 through 9184, into the
                    // record's coordinate pairs at offsets 8, 20, 32 and 44. Arguments beyond the
                    // fourth go on the stack from SP + 16.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 9160;
                    c.A1 = 0x80180000;
                    c.A1 = c.A1 + 9168;
                    c.A2 = 0x80180000;
                    c.A2 = c.A2 + 9176;
                    c.A3 = 0x80180000;
                    c.A3 = c.A3 + 9184;
                    c.V0 = c.S1 + 8;
                    mem.WriteU32(c.SP + 16, c.V0);
                    c.V0 = c.S1 + 20;
                    mem.WriteU32(c.SP + 20, c.V0);
                    c.V0 = c.S1 + 32;
                    mem.WriteU32(c.SP + 24, c.V0);
                    c.V0 = c.S1 + 44;
                    mem.WriteU32(c.SP + 28, c.V0);
                    mem.WriteU32(c.SP + 32, c.FP);
                    mem.WriteU32(c.SP + 36, c.S7);
                    c.RA = 0x801C132C;
                    SoTN_main.RotTransPers4(c, m);
                    // Per-frame changes to the linked record. Both scale halfwords get the value
                    // at 34 minus 16, so a scale of 0x1000 shrinks by 16 each drawn frame. The
                    // angle at 26 gains 8, the one at 44 gains 16 and the one at 46 gains 32.
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU16(c.V1 + 34);
                    c.V0 = c.V0 - 16;
                    mem.WriteU16(c.V1 + 34, (ushort)c.V0);
                    mem.WriteU16(c.V1 + 32, (ushort)c.V0);
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU16(c.V1 + 26);
                    c.V0 = c.V0 + 8;
                    mem.WriteU16(c.V1 + 26, (ushort)c.V0);
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU16(c.V1 + 44);
                    c.V0 = c.V0 + 16;
                    mem.WriteU16(c.V1 + 44, (ushort)c.V0);
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU16(c.V1 + 46);
                    c.S5 = c.S5 + 1;
                    c.V0 = c.V0 + 32;
                    mem.WriteU16(c.V1 + 46, (ushort)c.V0);
                    // Following two links reaches the next ring pair, matching the two records
                    // each pair uses in setup.
                    c.S1 = mem.ReadU32(c.S1);
                    c.V0 = (int)c.S5 < 24 ? 1u : 0u;
                    c.S1 = mem.ReadU32(c.S1);
                } while (c.V0 != 0);
            } else {
                // Marks a collapsed group by writing 8 to offset 50 of its 48 records and adds 4
                // to offset 132. S0 counts from 47 down to -1, and the final add leaves S1 2496
                // bytes (48 records) further on, at the next group. This relies on a group's
                // records lying consecutively 52 bytes apart.
                c.V1 = 8;
                c.T0 = mem.ReadU32(c.SP + 160);
                c.T0 = c.T0 + 1;
                mem.WriteU32(c.SP + 160, c.T0);
                c.V0 = mem.ReadU16(c.S2 + 132);
                c.S0 = 0x2F;
                c.V0 = c.V0 + 4;
                mem.WriteU16(c.S2 + 132, (ushort)c.V0);
                while (true) {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S1 + 50, (ushort)c.V1);
                    c.S0 = c.S0 - 1;
                    if ((int)c.S0 < 0) {
                        break;
                    }
                    c.S1 = c.S1 + 52;
                }
                c.S1 = c.S1 + 52;
            }
            // The group count is reread on every pass, so the loop always covers count + 1 groups.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 136);
            c.S6 = c.S6 + 1;
            c.V0 = c.V0 + 1;
            c.V0 = (int)c.S6 < (int)c.V0 ? 1u : 0u;
        } while (c.V0 != 0);
    }
    // The step advances only when all 8 groups are found collapsed in the same frame.
    c.T0 = mem.ReadU32(c.SP + 160);
    c.V0 = 8;
    if (c.T0 == c.V0) {
        c.V0 = mem.ReadU16(c.S2 + 44);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
    }
    // Passes the value at offset 132 to LifeUpSetGlowSize through SP + 152, with S1 holding the
    // glow record and S4 the entity x. V0 flags whether the value is at most 256; a larger value
    // is clamped to 224.
    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132);
    c.S1 = mem.ReadU32(c.S2 + 128);
    c.S4 = (uint)(short)mem.ReadU16(c.S2 + 2);
    mem.WriteU32(c.SP + 152, c.V0);
    c.V0 = (int)c.V0 < 0x101 ? 1u : 0u;
    LifeUpSetGlowSize(c, mem);
}

/// <summary>
/// Fall step: moves the entity, adds 0x2000 to the word at offset 12 for the next frame, and calls
/// the routine in the pointer slot at 0x80040000 - 14404. It passes the entity x, the entity y plus
/// 4, and the buffer at SP + 40.
/// </summary>
private static bool LifeUpFall(CpuContext c, IMemory m, PSMemory mem) {
    c.RA = 0x801C13FC;
    MoveEntity_nz1(c, m);
    c.A2 = c.SP + 40;
    c.A3 = 0;
    c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2);
    c.V0 = mem.ReadU32(c.S2 + 12);
    c.A1 = mem.ReadU16(c.S2 + 6);
    c.V0 = c.V0 + 8192;
    c.A1 = c.A1 + 4;
    c.A1 = c.A1 << 16;
    mem.WriteU32(c.S2 + 12, c.V0);
    c.V0 = 0x80040000;
    c.V0 = mem.ReadU32(c.V0 - 14404);
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x801C1434;
    Dispatcher.Call(c, m, c.V0);
    // If bit 0 of the first buffer word is set, the word at offset 12 is cleared, the halfword at
    // SP + 64 is added to offset 6, and offset 132 drops by one. When its low 16 bits reach zero,
    // the step is set to 5 and the method returns false.
    c.V0 = mem.ReadU32(c.SP + 40);
    c.V0 = c.V0 & 1;
    if (c.V0 != 0) {
        c.V0 = mem.ReadU16(c.S2 + 6);
        mem.WriteU32(c.S2 + 12, 0);
        c.A0 = mem.ReadU16(c.SP + 64);
        c.V1 = mem.ReadU16(c.S2 + 132);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 - 1;
        mem.WriteU16(c.S2 + 132, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0) {
            mem.WriteU16(c.S2 + 6, (ushort)c.V0);
        } else {
            mem.WriteU16(c.S2 + 6, (ushort)c.V0);
            c.V0 = 5;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            return false;
        }
    }
    return true;
}

/// <summary>
/// Reduces offset 132 by 32 per frame. Once it is zero or below, it is reset to 16 and the step is
/// set to 5. Example: 80 gives 48, then 16, then -16, then 16 with step 5. Values of 225 or more
/// are clamped to 224 for the glow.
/// </summary>
private static void LifeUpShrinkGlow(CpuContext c, PSMemory mem) {
    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132);
    if ((int)c.V0 <= 0) {
        c.V1 = c.V0;
        c.V0 = 0x10;
        mem.WriteU16(c.S2 + 132, (ushort)c.V0);
        c.V0 = 5;
        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
    } else {
        c.V1 = c.V0;
        c.V0 = c.V1 - 32;
        mem.WriteU16(c.S2 + 132, (ushort)c.V0);
    }
    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132);
    c.S1 = mem.ReadU32(c.S2 + 128);
    c.S4 = (uint)(short)mem.ReadU16(c.S2 + 2);
    mem.WriteU32(c.SP + 152, c.V0);
    c.V0 = (int)c.V0 < 225 ? 1u : 0u;
    LifeUpSetGlowSize(c, mem);
}

/// <summary>
/// Writes a square of half-size h around the entity. The pairs at 8/10, 20/22, 32/34 and 44/46 get
/// (x-h, y-h), (x+h, y-h), (x-h, y+h) and (x+h, y+h). A zero V0 clamps h to 224. Example: x 128, y
/// 100, h 16 gives x values 112 and 144 and y values 84 and 116.
/// </summary>
private static void LifeUpSetGlowSize(CpuContext c, PSMemory mem) {
    if (c.V0 != 0) {
        c.V0 = 224;
    } else {
        c.V0 = 224;
        mem.WriteU32(c.SP + 152, c.V0);
    }
    c.V0 = mem.ReadU16(c.SP + 152);
    c.V1 = (uint)(c.S4 - c.V0);
    c.A0 = (uint)(c.V0 + c.S4);
    mem.WriteU16(c.S1 + 32, (ushort)c.V1);
    mem.WriteU16(c.S1 + 8, (ushort)c.V1);
    mem.WriteU16(c.S1 + 44, (ushort)c.A0);
    mem.WriteU16(c.S1 + 20, (ushort)c.A0);
    c.S4 = (uint)(short)mem.ReadU16(c.S2 + 6);
    c.V1 = (uint)(c.S4 - c.V0);
    c.V0 = (uint)(c.V0 + c.S4);
    mem.WriteU16(c.S1 + 22, (ushort)c.V1);
    mem.WriteU16(c.S1 + 10, (ushort)c.V1);
    mem.WriteU16(c.S1 + 46, (ushort)c.V0);
    mem.WriteU16(c.S1 + 34, (ushort)c.V0);
}

/// <summary>
/// Passes the index saved at offset 100 to the routine in the pointer slot at 0x80040000 - 14412,
/// then subtracts 4 from offset 6 and advances the step.
/// </summary>
private static void LifeUpRelease(CpuContext c, IMemory m, PSMemory mem) {
    c.A0 = mem.ReadU32(c.S2 + 100);
    c.V0 = 0x80040000;
    c.V0 = mem.ReadU32(c.V0 - 14412);
    c.RA = 0x801C1524;
    Dispatcher.Call(c, m, c.V0);
    c.V1 = mem.ReadU16(c.S2 + 44);
    c.V0 = mem.ReadU16(c.S2 + 6);
    c.V1 = c.V1 + 1;
    c.V0 = c.V0 - 4;
    mem.WriteU16(c.S2 + 6, (ushort)c.V0);
    mem.WriteU16(c.S2 + 44, (ushort)c.V1);
}

/// <summary>
/// Uses offset 48 as an index into the halfword table at 0x80180000 + 9192. Indices below 17 keep
/// the low 12 bits of the table entry and set offsets 38 and 40 one of two ways, depending on
/// whether those bits are 128 or more; if so, 128 is removed. Example: 0x0085 gives 133, so offset
/// 38 becomes 10 and offset 48 ends as 5 | 0x8000.
/// </summary>
private static void LifeUpAnimate(CpuContext c, PSMemory mem) {
    c.V1 = mem.ReadU16(c.S2 + 48);
    c.V0 = c.V1 < 17 ? 1u : 0u;
    if (c.V0 != 0) {
        c.V0 = c.V1 << 1;
    } else {
        // For indices of 17 or more, the word at 0x80040000 - 13920 decides. If it is nonzero,
        // index 23 is stored with the small-value settings. If it is zero, offset 38 gets 11 and
        // offset 40 another address, and offset 48 gets the table entry itself, without bit
        // 0x8000.
        c.V0 = c.V1 << 1;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 13920);
        if (c.V0 == 0) {
            c.V1 = 23;
        } else {
            c.V1 = 23;
            mem.WriteU16(c.S2 + 48, (ushort)c.V1);
            mem.WriteU16(c.S2 + 48, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S2 + 48);
            c.V0 = 3;
            mem.WriteU16(c.S2 + 38, (ushort)c.V0);
            c.V0 = 0x801B0000;
            c.V0 = c.V0 + 5436;
            mem.WriteU32(c.S2 + 40, c.V0);
            c.V0 = 0x10;
            mem.WriteU16(c.S2 + 82, (ushort)0);
            mem.WriteU16(c.S2 + 80, (ushort)0);
            LifeUpStartAnimation(c, mem);
            return;
        }
        c.V0 = 11;
        mem.WriteU16(c.S2 + 38, (ushort)c.V0);
        c.V0 = 0x801B0000;
        c.V0 = c.V0 + 10216;
        mem.WriteU32(c.S2 + 40, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 48);
        c.V1 = 16;
        mem.WriteU16(c.S2 + 82, (ushort)0);
        mem.WriteU16(c.S2 + 80, (ushort)0);
        mem.WriteU8(c.S2 + 109, (byte)c.V1);
        c.V0 = c.V0 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU16(c.At + 9192);
        mem.WriteU16(c.S2 + 44, (ushort)0);
        mem.WriteU16(c.S2 + 48, (ushort)c.V0);
        return;
    }
    c.At = 0x80180000;
    c.At = c.At + c.V0;
    c.V0 = mem.ReadU16(c.At + 9192);
    c.V1 = c.V0 & 0xFFF;
    mem.WriteU16(c.S2 + 48, (ushort)c.V0);
    c.V0 = (int)c.V1 < 128 ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = 3;
        c.V1 = c.V1 - 128;
        c.V0 = 10;
        mem.WriteU16(c.S2 + 38, (ushort)c.V0);
        c.V0 = 0x801B0000;
        c.V0 = c.V0 + 8016;
        mem.WriteU32(c.S2 + 40, c.V0);
    } else {
        c.V0 = 3;
        mem.WriteU16(c.S2 + 38, (ushort)c.V0);
        c.V0 = 0x801B0000;
        c.V0 = c.V0 + 5436;
        mem.WriteU32(c.S2 + 40, c.V0);
        mem.WriteU16(c.S2 + 82, (ushort)0);
        mem.WriteU16(c.S2 + 80, (ushort)0);
    }
    mem.WriteU16(c.S2 + 48, (ushort)c.V1);
    c.V1 = mem.ReadU16(c.S2 + 48);
    c.V0 = 0x10;
    LifeUpStartAnimation(c, mem);
}

/// <summary>
/// Shared tail: stores V0 in the byte at offset 109, resets the step to 0, and stores V1 with bit
/// 0x8000 set into offset 48. Callers must load V0 and V1 before calling it.
/// </summary>
private static void LifeUpStartAnimation(CpuContext c, PSMemory mem) {
    mem.WriteU8(c.S2 + 109, (byte)c.V0);
    mem.WriteU16(c.S2 + 44, (ushort)0);
    c.V1 = c.V1 | 32768;
    mem.WriteU16(c.S2 + 48, (ushort)c.V1);
}

}
}
