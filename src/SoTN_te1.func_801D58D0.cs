/*
 * Updates one entity record per call, with the record address held in S2, by branching on the
 * state halfword at +0x2C through a table of code addresses and usually ending in a shared tail
 * (L15) that copies an entry of a frame table into the record. Sibling records are reached at
 * fixed 0xBC-byte strides after S2. The setup branch creates 24 chained children plus one more in
 * those slots, and later branches flag them, touch them one per four frames, or destroy them. L3
 * adds a growing amount to +0x0C, calls a function pointer with the record's position, and on a
 * hit flips +0x84 and spawns grey puffs. L11 picks targets around a fixed point and steers toward
 * them with ratan2, rcos and rsin, and several branches call the routine at 0x801C4578 with a
 * small code in A0.
 */
namespace Recompiled;

using System;
using System.Runtime.CompilerServices;
using global::ZalriVel.Runtime;
using global::ZalriVel.Runtime.Context;
using global::ZalriVel.Runtime.Dispatch;
using global::ZalriVel.Runtime.Memory;

public static partial class SoTN_te1 {
    /// <summary>
    /// Takes the entity record address in A0. Offsets below are relative to that record (S2) or to
    /// sibling records 0xBC bytes apart. The 0x78-byte frame holds RA and S0 through S4, which L16
    /// reloads.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static unsafe void func_801D58D0(CpuContext c, IMemory m) { // 801D58D0
        var p = (PSMemory)m;
        c.SP -= 0x78;
        p.WriteU32(c.SP + 0x68, c.S2);
        // S2 keeps the record pointer for the whole call because A0 is reused for every argument.
        c.S2 = c.A0;
        p.WriteU32(c.SP + 0x74, c.RA);
        p.WriteU32(c.SP + 0x70, c.S4);
        p.WriteU32(c.SP + 0x6C, c.S3);
        p.WriteU32(c.SP + 0x64, c.S1);
        p.WriteU32(c.SP + 0x60, c.S0);
        // If bit 0x100 of the word at +0x34 is set, 0x801C4578 is called with 8 before the state
        // halfword is read, so whatever that call leaves at +0x2C picks the branch below. L14 sets
        // this same bit in the 25 following records.
        c.V0 = p.ReadU32(c.S2 + 0x34);
        c.V0 &= 0x100;
        if (c.V0 != 0) {
            c.A0 = 8;
            c.RA = 0x801D590C;
            Dispatcher.Call(c, m, 0x801C4578);
        }
        // States 0 through 8 index a table of code addresses at 0x801BED48 (0x801C0000 - 0x12B8),
        // four bytes per entry; for example, state 3 reads the word at 0x801BED54. A state of 9 or
        // more skips the table and only runs the L15 tail.
        c.V1 = p.ReadU16(c.S2 + 0x2C);
        c.V0 = c.V1 < 9 ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000;
            c.At += c.V0;
            c.V0 = p.ReadU32(c.At - 0x12B8);
            // Each known table entry maps to one of the labels below.
            switch (c.V0) {
            case 0x801D5938:
                goto L0;
            case 0x801D59C0:
                goto L1;
            case 0x801D59EC:
                goto L2;
            case 0x801D59FC:
                goto L3;
            case 0x801D5C10:
                goto L8;
            case 0x801D5C9C:
                goto L10;
            case 0x801D5D08:
                goto L11;
            case 0x801D5F5C:
                goto L14;
            case 0x801D6024:
                goto L15;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        }
        goto L15;
        // Setup: initializes the record from data at 0x80180BE4, sets +0x56 to 14 and bit 0x04 of
        // the byte at +0x19, then fills the next 24 slots.
        L0:
        c.A0 = 0x80180000;
        c.A0 += 0xBE4;
        c.S0 = c.S2 + 0xBC;
        c.RA = 0x801D5948;
        TE1_InitializeEntity(c, m);
        c.S1 = 0;
        c.S3 = c.S2 + 0x11C;
        c.V0 = p.ReadU8(c.S2 + 0x19);
        c.V1 = 14;
        p.WriteU16(c.S2 + 0x56, (ushort)c.V1);
        c.V0 |= 0x4;
        p.WriteU8(c.S2 + 0x19, (byte)c.V0);
        // Each pass creates a type-0x48 child from S2 into slot S0. It stores the child's 1-based
        // index at child+0x30 (S3 - 0x30 equals S0 + 0x30) and the previous slot's address at
        // child+0x60. The first child therefore points back to S2, and each later child points to
        // the one before it.
        do {
            Interrupts.Poll(c, m);
            c.A0 = 0x48;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801D5974;
            TE1_CreateEntityFromEntity(c, m);
            c.V0 = c.S1 + 1;
            c.S1 = c.V0;
            c.V0 = c.S0 - 0xBC;
            p.WriteU16(c.S3 - 0x30, (ushort)c.S1);
            p.WriteU32(c.S3 + 0x00, c.V0);
            c.S3 += 0xBC;
            c.V0 = (int)c.S1 < 24 ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.S0 += 0xBC;
        } while (true);
        // The loop exits with S0 on the 24th child, so this step moves to the 25th slot, S2 +
        // 25*0xBC. The record's own +0x60 gets S2 + 0x11A0 (24*0xBC), which is the last chained
        // child, and +0x5C is cleared before a type-0x4A child is created in the 25th slot.
        c.S0 += 0xBC;
        c.A0 = 0x4A;
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.V0 = c.S2 + 0x11A0;
        p.WriteU32(c.S2 + 0x5C, 0);
        p.WriteU32(c.S2 + 0x60, c.V0);
        c.RA = 0x801D59B4;
        TE1_CreateEntityFromEntity(c, m);
        // +0x85 starts at 2, and L3 counts it down on each hit.
        c.V0 = 2;
        p.WriteU8(c.S2 + 0x85, (byte)c.V0);
        goto L15;
        // L1 calls 0x801C4578 with 2 only when bit 0 of TE1_UnkCollisionFunc3's result (given data
        // at 0x801829DC) is set. L2 calls it with 3 unconditionally, and both then run the L15
        // tail.
        L1:
        c.A0 = 0x80180000;
        c.A0 += 0x29DC;
        c.RA = 0x801D59D0;
        TE1_UnkCollisionFunc3(c, m);
        c.V0 &= 0x1;
        if (c.V0 == 0) {
            goto L15;
        }
        c.A0 = 0x2;
        c.RA = 0x801D59E4;
        Dispatcher.Call(c, m, 0x801C4578);
        goto L15;
        L2:
        c.A0 = 0x3;
        c.RA = 0x801D59F4;
        Dispatcher.Call(c, m, 0x801C4578);
        goto L15;
        // L3: after func_801C3A98, adds +0x88 to +0x0C and then grows +0x88 by 0x100, so the added
        // amount rises each frame. For example, +0x0C = -0x300 and +0x88 = 0x100 become -0x200 and
        // 0x200. +0x56 becomes 1 while the new +0x0C is negative and 14 otherwise.
        L3:
        c.RA = 0x801D5A04;
        func_801C3A98(c, m);
        c.V0 = p.ReadU32(c.S2 + 0x0C);
        c.V1 = p.ReadU32(c.S2 + 0x88);
        c.V0 += c.V1;
        p.WriteU32(c.S2 + 0x0C, c.V0);
        c.V0 = p.ReadU32(c.S2 + 0x88);
        c.V1 = p.ReadU32(c.S2 + 0x0C);
        c.V0 += 0x100;
        if ((int)c.V1 >= 0) {
            p.WriteU32(c.S2 + 0x88, c.V0);
        } else {
            p.WriteU32(c.S2 + 0x88, c.V0);
            c.V0 = 1;
            goto storeFrame;
        }
        c.V0 = 14;
        storeFrame:
        p.WriteU16(c.S2 + 0x56, (ushort)c.V0);
        // TE1_AnimateEntity (data at 0x801829D4) runs only while +0x14 differs from the byte at
        // +0x84. When it returns 0, +0x14 is set to +0x84 and +0x56 to 14, so the check fails on
        // later frames until +0x84 changes.
        c.V1 = p.ReadU8(c.S2 + 0x84);
        c.V0 = p.ReadU16(c.S2 + 0x14);
        if (c.V1 != c.V0) {
            c.A0 = 0x80180000;
            c.A0 += 0x29D4;
            c.A1 = c.S2;
            c.RA = 0x801D5A60;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0) {
                c.V0 = 14;
            } else {
                c.V0 = 14;
                c.V1 = p.ReadU8(c.S2 + 0x84);
                p.WriteU16(c.S2 + 0x56, (ushort)c.V0);
                p.WriteU16(c.S2 + 0x14, (ushort)c.V1);
            }
        }
        // A nonzero signed +0x1E drops by 0x10 per frame; the 0x200 loaded below takes 32 frames
        // to reach 0.
        c.V0 = (uint)(short)p.ReadU16(c.S2 + 0x1E);
        if (c.V0 == 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = c.V1 - 0x10;
            p.WriteU16(c.S2 + 0x1E, (ushort)c.V0);
        }
        // Calls the function whose address is stored at 0x8003C6B8 with the X halfword at +0x2,
        // the Y halfword at +0x6 plus 0xC, and a result buffer at SP+0x20. Bit 0 of the buffer's
        // first word selects the branch below, and the halfword at buffer offset 0x18 (SP+0x38) is
        // then added to Y.
        c.A2 = c.SP + 0x20;
        c.A3 = 0;
        c.A0 = (uint)(short)p.ReadU16(c.S2 + 0x2);
        c.A1 = (uint)(short)p.ReadU16(c.S2 + 0x6);
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x3948);
        c.A1 += 0xC;
        c.RA = 0x801D5AB0;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP + 0x20);
        c.V0 &= 0x1;
        if (c.V0 == 0) {
            c.V0 = 0xFFFD0000;
        } else {
            // On a hit, +0x0C is set to 0xFFFD0000 (-0x30000 signed) and +0x88 is cleared, so the
            // L3 accumulation restarts from that value on the next frame.
            c.V0 = 0xFFFD0000;
            c.V1 = p.ReadU16(c.S2 + 0x6);
            c.A0 = p.ReadU16(c.SP + 0x38);
            c.S0 = p.ReadU8(c.S2 + 0x84);
            p.WriteU32(c.S2 + 0x0C, c.V0);
            p.WriteU32(c.S2 + 0x88, 0);
            c.V1 += c.A0;
            p.WriteU16(c.S2 + 0x6, (ushort)c.V1);
            c.RA = 0x801D5AE4;
            TE1_GetSideToPlayer(c, m);
            c.V0 &= 0x1;
            // Compares the byte at +0x84 with bit 0 of TE1_GetSideToPlayer's result. When they
            // match, +0x85 drops by one per hit; otherwise it resets to 2.
            if (c.S0 == c.V0) {
                c.V0 = p.ReadU8(c.S2 + 0x85);
                c.V0 -= 0x1;
            } else {
                c.V0 = 2;
            }
            p.WriteU8(c.S2 + 0x85, (byte)c.V0);
            // S3 is X plus the signed halfword at 0x80072B3E. With +0x84 zero the test is S3 < 128
            // (signed); otherwise it is (word at 0x80072B54 << 8) - 0x80 < S3 (unsigned). For
            // example, a word of 4 gives 0x380, so S3 = 0x381 passes. A pass forces +0x85 to 0.
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)p.ReadU16(c.V0 + 0x2B3E);
            c.V1 = (uint)(short)p.ReadU16(c.S2 + 0x2);
            c.A0 = p.ReadU8(c.S2 + 0x84);
            if (c.A0 == 0) {
                c.S3 = c.V0 + c.V1;
            } else {
                c.S3 = c.V0 + c.V1;
                c.V0 = 0x80070000;
                c.V0 = p.ReadU32(c.V0 + 0x2B54);
                c.V0 <<= 8;
                c.V0 -= 0x80;
                c.V0 = c.V0 < c.S3 ? 1u : 0u;
                goto edgeTested;
            }
            c.V0 = (int)c.S3 < 128 ? 1u : 0u;
            edgeTested:
            if (c.V0 != 0) {
                p.WriteU8(c.S2 + 0x85, 0);
            }
            // When +0x85 has reached 0, it is reset to 2, +0x50 and +0x52 are cleared, and bit 0
            // of +0x84 is flipped; otherwise +0x1E is loaded with 0x200. Because of the flip, the
            // following code reads +0x84 again.
            c.V0 = p.ReadU8(c.S2 + 0x85);
            if (c.V0 != 0) {
                c.V0 = 0x200;
            } else {
                c.V0 = 0x200;
                c.V1 = p.ReadU8(c.S2 + 0x84);
                c.V0 = 2;
                p.WriteU8(c.S2 + 0x85, (byte)c.V0);
                p.WriteU16(c.S2 + 0x52, 0);
                p.WriteU16(c.S2 + 0x50, 0);
                c.V1 ^= 0x1;
                p.WriteU8(c.S2 + 0x84, (byte)c.V1);
                goto facingUpdated;
            }
            p.WriteU16(c.S2 + 0x1E, (ushort)c.V0);
            // A nonzero +0x84 sets +0x8 to 0x18000 and passes 4, then -4, to
            // TE1_EntityGreyPuffSpawner. A zero +0x84 sets +0x8 to 0xFFFE8000 (-0x18000) and
            // passes -4, then 4. Arguments five to seven go on the stack at SP+0x10 to SP+0x18 as
            // 12, 0 and the mirrored value.
            facingUpdated:
            c.V0 = p.ReadU8(c.S2 + 0x84);
            if (c.V0 == 0) {
                c.V0 = 0x10000;
            } else {
                c.V0 = 0x10000;
                c.V0 |= 0x8000;
                c.A0 = c.S2;
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 4;
                p.WriteU32(c.S2 + 0x8, c.V0);
                c.V0 = 12;
                p.WriteU32(c.SP + 0x10, c.V0);
                c.V0 = 0xFFFFFFFC;
                goto spawnPuff;
            }
            c.V0 = 0xFFFE0000;
            c.V0 |= 0x8000;
            c.A0 = c.S2;
            c.A1 = 5;
            c.A2 = 3;
            c.A3 = 0xFFFFFFFC;
            p.WriteU32(c.S2 + 0x8, c.V0);
            c.V0 = 12;
            p.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = 4;
            spawnPuff:
            p.WriteU32(c.SP + 0x14, 0);
            p.WriteU32(c.SP + 0x18, c.V0);
            c.RA = 0x801D5BEC;
            TE1_EntityGreyPuffSpawner(c, m);
        }
        // Runs after either probe result. A nonzero byte at +0x86 resets +0x56 to 14 and calls
        // 0x801C4578 with 4; L8 writes 1 to this offset in the 24 following records.
        c.V0 = p.ReadU8(c.S2 + 0x86);
        if (c.V0 == 0) {
            c.V0 = 14;
            goto L15;
        } else {
            c.V0 = 14;
            p.WriteU16(c.S2 + 0x56, (ushort)c.V0);
            c.A0 = 4;
            c.RA = 0x801D5C08;
            Dispatcher.Call(c, m, 0x801C4578);
        }
        goto L15;
        // L8: writes 1 to byte +0x86 of the 24 following records, counting S1 from 23 down past 0.
        // It then sets +0x94 to 0x800 and +0x80 to 0x10, and clears +0x19, +0x85 and +0x3C.
        L8:
        c.S0 = c.S2 + 0xBC;
        c.V0 = 1;
        c.S1 = 0x17;
        do {
            Interrupts.Poll(c, m);
            p.WriteU8(c.S0 + 0x86, (byte)c.V0);
            c.S1 -= 0x1;
            if ((int)c.S1 < 0) {
                break;
            }
            c.S0 += 0xBC;
        } while (true);
        c.S0 += 0xBC;
        // TE1_AllocEntity is given the range 0x80073A48 to 0x80073A48 + 0xBC0, which spans 16
        // records. If it returns 0, +0x94 becomes 0xFFFF (-1 signed), the negative case in L11.
        // Otherwise the new record goes through TE1_DestroyEntity and then gets +0x26 = 0x20,
        // state +0x2C = 1, the code address 0x801D65E8 at +0x28 and this record's address at
        // +0x7C.
        c.A0 = 0x80070000;
        c.A0 += 0x3A48;
        c.A1 = c.A0 + 0xBC0;
        c.V0 = 0x800;
        p.WriteU16(c.S2 + 0x94, (ushort)c.V0);
        c.V0 = 0x10;
        p.WriteU8(c.S2 + 0x19, 0);
        p.WriteU8(c.S2 + 0x85, 0);
        p.WriteU16(c.S2 + 0x3C, 0);
        p.WriteU16(c.S2 + 0x80, (ushort)c.V0);
        c.RA = 0x801D5C58;
        TE1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.V0 = 0xFFFFFFFF;
        } else {
            c.V0 = 0xFFFFFFFF;
            c.A0 = c.S0;
            c.RA = 0x801D5C6C;
            TE1_DestroyEntity(c, m);
            c.V0 = 0x20;
            p.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = 1;
            p.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            c.V0 = 0x801D0000;
            c.V0 += 0x65E8;
            p.WriteU32(c.S0 + 0x28, c.V0);
            p.WriteU32(c.S0 + 0x7C, c.S2);
            goto childReady;
        }
        p.WriteU16(c.S2 + 0x94, (ushort)c.V0);
        // After 0x801C4578 is called with 5, control falls straight into L10 in the same frame.
        childReady:
        c.A0 = 5;
        c.RA = 0x801D5C9C;
        Dispatcher.Call(c, m, 0x801C4578);
        L10:
        c.V0 = p.ReadU16(c.S2 + 0x80);
        c.V0 -= 0x1;
        p.WriteU16(c.S2 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            c.V0 = 0x4;
        } else {
            c.V0 = 0x4;
            c.V1 = p.ReadU8(c.S2 + 0x85);
            p.WriteU16(c.S2 + 0x80, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 4;
            c.V0 -= c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.S2 + c.V0;
            c.V0 = p.ReadU16(c.S0 + 0x16);
            c.V0 += 0x2;
            p.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = p.ReadU8(c.S2 + 0x85);
            c.V1 = c.V0 + 0x1;
            c.V0 = c.V0 < 0x19 ? 1u : 0u;
            if (c.V0 != 0) {
                p.WriteU8(c.S2 + 0x85, (byte)c.V1);
            } else {
                p.WriteU8(c.S2 + 0x85, (byte)c.V1);
                c.A0 = 6;
                c.RA = 0x801D5D08;
                Dispatcher.Call(c, m, 0x801C4578);
            }
        }
        // L11: prints the signed +0x94 through FntPrint with the format string at 0x801BED38.
        L11:
        c.A1 = (uint)(short)p.ReadU16(c.S2 + 0x94);
        c.A0 = 0x801C0000;
        c.A0 -= 0x12C8;
        c.RA = 0x801D5D1C;
        SoTN_main.FntPrint(c, m);
        // A zero +0x2E means no target is set. A new target is picked, with +0x90 = 0x40 as the
        // number of frames allowed to reach it.
        c.V0 = p.ReadU16(c.S2 + 0x2E);
        if (c.V0 != 0) {
            c.V0 = 0x40;
        } else {
            c.V0 = 0x40;
            p.WriteU16(c.S2 + 0x90, (ushort)c.V0);
            c.RA = 0x801D5D34;
            Random_te1(c, m);
            // Shifting the random value left 19 and then arithmetically right 16 keeps its low 13
            // bits times 8 as a signed 16-bit angle; for example, 0x100 gives 0x800. The rcos and
            // rsin results are multiplied by 96 (x*3 << 5) and shifted right 12, so a result of
            // 4096 gives an offset of 96, and the Y offset is negated.
            c.S0 = c.V0 << 19;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801D5D44;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 5;
            c.S3 = (uint)((int)c.V1 >> 12);
            c.A0 = c.S0;
            c.RA = 0x801D5D5C;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 5;
            c.V1 = 0u - c.V1;
            c.V0 = (uint)(short)p.ReadU16(c.S2 + 0x94);
            c.S4 = (uint)((int)c.V1 >> 12);
            // If the countdown +0x94 is 0, the offset is dropped and +0x94 becomes -1, so the
            // negative case also runs at once. That case fixes the offset at (0x200, -0x300) and
            // overwrites +0x90 with 0x400. The target, the halfwords at 0x80072E8A and 0x80072E8E
            // plus the offset, goes to +0x98 and +0x9A, and +0x2E is incremented to mark it set.
            if (c.V0 != 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.S3 = 0;
                c.S4 = 0;
                c.V0 = c.V1 - 0x1;
                p.WriteU16(c.S2 + 0x94, (ushort)c.V0);
                c.V0 = 0x100;
                p.WriteU16(c.S2 + 0x90, (ushort)c.V0);
                c.V0 = (uint)(short)p.ReadU16(c.S2 + 0x94);
            }
            if ((int)c.V0 >= 0) {
                c.V0 = 0x400;
            } else {
                c.V0 = 0x400;
                c.S3 = 0x200;
                c.S4 = 0xFFFFFD00;
                p.WriteU16(c.S2 + 0x90, (ushort)c.V0);
            }
            c.V0 = 0x80070000;
            c.V0 = p.ReadU16(c.V0 + 0x2E8A);
            c.V0 += c.S3;
            p.WriteU16(c.S2 + 0x98, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S2 + 0x2E);
            c.V1 = 0x80070000;
            c.V1 = p.ReadU16(c.V1 + 0x2E8E);
            c.V0 += 0x1;
            c.V1 += c.S4;
            p.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
            p.WriteU16(c.S2 + 0x9A, (ushort)c.V1);
        }
        // Same animation step as in L3. It additionally clears +0x50 and +0x52 when
        // TE1_AnimateEntity returns 0.
        c.V1 = p.ReadU8(c.S2 + 0x84);
        c.V0 = p.ReadU16(c.S2 + 0x14);
        if (c.V1 != c.V0) {
            c.A0 = 0x80180000;
            c.A0 += 0x29D4;
            c.A1 = c.S2;
            c.RA = 0x801D5E04;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0) {
                c.V0 = 14;
            } else {
                c.V0 = 14;
                c.V1 = p.ReadU8(c.S2 + 0x84);
                p.WriteU16(c.S2 + 0x56, (ushort)c.V0);
                p.WriteU16(c.S2 + 0x50, 0);
                p.WriteU16(c.S2 + 0x52, 0);
                p.WriteU16(c.S2 + 0x14, (ushort)c.V1);
            }
        }
        c.RA = 0x801D5E28;
        // After func_801C3A98 runs, +0x84 becomes 1 when the signed +0x8 is positive and 0
        // otherwise.
        func_801C3A98(c, m);
        c.V0 = p.ReadU32(c.S2 + 0x8);
        if ((int)c.V0 <= 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            p.WriteU8(c.S2 + 0x84, (byte)c.V0);
            goto facingSet;
        }
        p.WriteU8(c.S2 + 0x84, 0);

        // S3 and S4 are the X and Y distances from +0x2/+0x6 to the target. ratan2 gives their
        // angle, which TE1_GetNormalizedAngle combines with the previous heading at +0x92 and
        // 0x20. The result is stored back at +0x92, and +0x8 and +0xC get its rcos and rsin times
        // 36 (x*9 << 2).
        facingSet:
        c.A1 = (uint)(short)p.ReadU16(c.S2 + 0x98);
        c.V1 = (uint)(short)p.ReadU16(c.S2 + 0x2);
        c.A0 = (uint)(short)p.ReadU16(c.S2 + 0x9A);
        c.V0 = (uint)(short)p.ReadU16(c.S2 + 0x6);
        c.S3 = c.A1 - c.V1;
        c.S4 = c.A0 - c.V0;
        c.A0 = c.S4;
        c.A1 = c.S3;
        c.RA = 0x801D5E68;
        SoTN_main.ratan2(c, m);
        c.A0 = 0x20;
        c.V0 <<= 16;
        c.A1 = (uint)(short)p.ReadU16(c.S2 + 0x92);
        c.A2 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801D5E7C;
        TE1_GetNormalizedAngle(c, m);
        c.S1 = c.V0;
        c.S0 = c.S1 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x801D5E90;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        c.V1 = c.V0 << 3;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        p.WriteU32(c.S2 + 0x8, c.V1);
        c.RA = 0x801D5EA8;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 3;
        c.V1 += c.V0;
        c.V0 = p.ReadU16(c.S2 + 0x90);
        c.V1 = c.V1 << 2;
        p.WriteU32(c.S2 + 0xC, c.V1);
        p.WriteU16(c.S2 + 0x92, (ushort)c.S1);
        // +0x90 counts down. The target is dropped (+0x2E cleared) when the count reaches 0 or
        // when |dx| and |dy| are both under 8, so the next frame picks another. For example, dx =
        // -5 and dy = 7 drops it, while dx = 8 keeps it.
        c.V0 -= 0x1;
        p.WriteU16(c.S2 + 0x90, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            if ((int)c.S3 >= 0) {
                c.V0 = c.S3;
            } else {
                c.V0 = c.S3;
                c.V0 = 0u - c.V0;
            }
            c.V0 = (int)c.V0 < 8 ? 1u : 0u;
            if (c.V0 == 0) {
                goto targetKept;
            }
            if ((int)c.S4 >= 0) {
                c.V0 = c.S4;
            } else {
                c.V0 = c.S4;
                c.V0 = 0u - c.V0;
            }
            c.V0 = (int)c.V0 < 8 ? 1u : 0u;
            if (c.V0 == 0) {
                goto targetKept;
            }
        }
        p.WriteU16(c.S2 + 0x2E, 0);
        // A positive +0x94 is decremented and the frame ends through L15. Once +0x94 is 0 or
        // negative, a signed Y at +0x6 below -512 destroys this record and the 23 following ones,
        // then returns without the L15 tail.
        targetKept:
        c.V0 = (uint)(short)p.ReadU16(c.S2 + 0x94);
        if ((int)c.V0 <= 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = c.V1 - 0x1;
            p.WriteU16(c.S2 + 0x94, (ushort)c.V0);
            goto L15;
        }
        c.V0 = (uint)(short)p.ReadU16(c.S2 + 0x6);
        c.V0 = (uint)((int)c.V0 < -512 ? 1 : 0);
        if (c.V0 == 0) {
            c.S0 = c.S2;
            goto L15;
        }
        c.S0 = c.S2;
        c.S1 = 0;
        do {
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 0x801D5F44;
            TE1_DestroyEntity(c, m);
            c.S1 += 0x1;
            c.V0 = (int)c.S1 < 24 ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.S0 += 0xBC;
        } while (true);
        c.S0 += 0xBC;
        goto L16;
        // L14: sets bit 0x100 of +0x34 in the 25 following records (+0xF0 is the next record's
        // +0x34). This is the bit tested at the top of this function.
        L14:
        c.S1 = 0;
        c.V1 = c.S2 + 0xF0;
        do {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU32(c.V1);
            c.S1 += 0x1;
            c.V0 |= 0x100;
            p.WriteU32(c.V1, c.V0);
            c.V0 = (int)c.S1 < 25 ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.V1 += 0xBC;
        } while (true);
        c.V1 += 0xBC;
        // Allocations here use the range 0x8007D308 to 0x8007D308 + 0x1780, which spans 32
        // records. A type-2 child, if one is allocated, gets +0x30 = 3.
        c.S3 = 0x80080000;
        c.S3 -= 0x2CF8;
        c.A0 = c.S3;
        c.A1 = c.S3 + 6016;
        c.RA = 0x801D5F94;
        TE1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.S1 = 0;
        } else {
            c.S1 = 0;
            c.A0 = 2;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801D5FB0;
            TE1_CreateEntityFromEntity(c, m);
            c.V0 = 3;
            p.WriteU16(c.S0 + 0x30, (ushort)c.V0);
        }
        // Loops S1 over 0 to 3 while skipping 1, so up to three type-0x49 children are made with
        // +0x30 = 0, 2 and 3. Each child copies +0x14 and +0x8 from this record and gets +0xC =
        // 0xFFFE8000, and a failed allocation skips only that child. This record is then destroyed
        // and the tail is skipped.
        c.S4 = 1;
        do {
            Interrupts.Poll(c, m);
            if (c.S1 == c.S4) {
                c.A0 = c.S3;
            } else {
                c.A0 = c.S3;
                c.A1 = c.S3 + 0x1780;
                c.RA = 0x801D5FCC;
                TE1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 0x49;
                } else {
                    c.A0 = 0x49;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 0x801D5FE4;
                    TE1_CreateEntityFromEntity(c, m);
                    c.V0 = p.ReadU16(c.S2 + 0x14);
                    c.V1 = 0xFFFE0000;
                    p.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                    c.V0 = p.ReadU32(c.S2 + 0x8);
                    c.V1 |= 0x8000;
                    p.WriteU32(c.S0 + 0xC, c.V1);
                    p.WriteU16(c.S0 + 0x30, (ushort)c.S1);
                    p.WriteU32(c.S0 + 0x8, c.V0);
                }
            }
            c.S1 += 0x1;
            c.V0 = (int)c.S1 < 4 ? 1u : 0u;
        } while (c.V0 != 0);
        c.A0 = c.S2;
        c.RA = 0x801D601C;
        TE1_DestroyEntity(c, m);
        goto L16;
        L15:
        c.V0 = (uint)(short)p.ReadU16(c.S2 + 0x56);
        c.V1 = 0x80180000;
        c.V1 += 0x2A1C;
        c.V0 -= 14;
        if ((int)c.V0 >= 0) {
            c.V0 = c.V0 << 3;
        } else {
            c.V0 = c.V0 << 3;
            c.V0 = 0;
            c.V0 = c.V0 << 3;
        }
        c.V1 = c.V0 + c.V1;
        c.V0 = p.ReadU16(c.V1);
        c.V1 += 0x2;
        p.WriteU16(c.S2 + 0x10, (ushort)c.V0);
        c.V0 = p.ReadU16(c.V1);
        c.V1 += 0x2;
        p.WriteU16(c.S2 + 0x12, (ushort)c.V0);
        c.V0 = p.ReadU8(c.V1);
        p.WriteU8(c.S2 + 0x46, (byte)c.V0);
        c.V0 = p.ReadU8(c.V1 + 0x2);
        p.WriteU8(c.S2 + 0x47, (byte)c.V0);
        // Reloads the saved registers and frees the 0x78-byte frame. L14 and the destroy loop in
        // L11 jump here directly.
        L16:
        c.RA = p.ReadU32(c.SP + 0x74);
        c.S4 = p.ReadU32(c.SP + 0x70);
        c.S3 = p.ReadU32(c.SP + 0x6C);
        c.S2 = p.ReadU32(c.SP + 0x68);
        c.S1 = p.ReadU32(c.SP + 0x64);
        c.S0 = p.ReadU32(c.SP + 0x60);
        c.SP += 0x78;
    }
}
