/*
 * Runs per-frame logic for enemy-like entities on an emulated MIPS register context (CpuContext)
 * over emulated memory. Each method saves its callee-saved registers in an emulated stack frame,
 * passes arguments in A0-A3 and restores the frame on exit. The first method is a bare frame
 * epilogue. Two entity updates use a step counter at +0x2C: one enemy turns, steers toward the
 * entity at 0x800733D8 and accelerates, and a spawner periodically creates entities near a point
 * built from globals, optionally only inside a box from a table. Two helpers probe surroundings
 * through a function pointer at 0x8003C7BC and adjust a record according to the hits reported in a
 * stack buffer.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_no0
{
    /// <summary>
    /// Pops a 0xC0-byte frame by reloading RA, FP and S7..S0 from SP+0x98..0xBC and releasing it,
    /// so SP must still point at the base of the frame that holds those saves.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D5E18_no0(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.RA = p.ReadU32(c.SP + 0xBC); c.FP = p.ReadU32(c.SP + 0xB8); c.S7 = p.ReadU32(c.SP + 0xB4);
        c.S6 = p.ReadU32(c.SP + 0xB0); c.S5 = p.ReadU32(c.SP + 0xAC); c.S4 = p.ReadU32(c.SP + 0xA8);
        c.S3 = p.ReadU32(c.SP + 0xA4); c.S2 = p.ReadU32(c.SP + 0xA0); c.S1 = p.ReadU32(c.SP + 0x9C);
        c.S0 = p.ReadU32(c.SP + 0x98);
        c.SP += 0xC0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGhostEnemy(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 0x28;
        // The entity pointer from A0 moves into S3 because every call below overwrites A0.
        p.WriteU32(c.SP + 0x1C, c.S3); c.S3 = c.A0;
        p.WriteU32(c.SP + 0x20, c.RA); p.WriteU32(c.SP + 0x18, c.S2); p.WriteU32(c.SP + 0x14, c.S1);
        p.WriteU32(c.SP + 0x10, c.S0);

        // Bit 0x100 of the flag word at +0x34 selects teardown instead of the step machine.
        c.V0 = p.ReadU32(c.S3 + 0x34);
        c.V0 &= 0x100;

        if (c.V0 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            c.A0 = 0x739;
            c.RA = 0x801D5E84;
            Dispatcher.Call(c, m, 0x801CC658);

            // Free slots are searched from 0x8007D858 up to A0 + 0x1780 = 0x8007EFD8.
            c.A0 = 0x80080000; c.A0 -= 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801D5E94;
            AllocEntity_no0(c, m);
            c.S0 = c.V0;

            // With no free slot nothing is created, but this entity is still destroyed below.
            if (c.S0 == 0) {
                c.A0 = 2;
            } else {
                c.A0 = 2;
                c.A1 = c.S3;
                c.A2 = c.S0;
                c.RA = 0x801D5EAC;
                CreateEntityFromEntity_no0(c, m);

                c.V0 = 1;
                p.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            }

            c.A0 = c.S3;
            c.RA = 0x801D5EBC;
            DestroyEntity_no0(c, m);
            goto l2;
        }

        // Step dispatch: 0 initializes and then runs the facing code, ending at step 1; 1 only
        // faces and advances to 2; 2 jumps to l0 and 3 to l1; any other value returns without
        // action.
        c.V1 = p.ReadU16(c.S3 + 0x2C);
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) goto l2;
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto l0;
                }
                c.V0 = 3;
                if (c.V1 != c.V0) goto l2;
                goto l1;
            }
            // Step-0 setup uses the descriptor at 0x80180B9C, then sets +0x10 to 1, +0x12 to
            // 0xFFFF and clears +0x3C.
            c.A0 = 0x80180000;
            c.A0 += 0x0B9C;
            c.RA = 0x801D5F18;
            InitializeEntity_no0(c, m);
            c.V0 = 1;
            p.WriteU16(c.S3 + 0x10, (ushort)c.V0);
            c.V0 = 0xFFFFFFFF;
            p.WriteU16(c.S3 + 0x12, (ushort)c.V0);
            p.WriteU16(c.S3 + 0x3C, 0);
        }

        c.RA = 0x801D5F34;
        // +0x14 receives the low bit of the side result inverted, and the step advances by one.
        GetSideToPlayer_no0(c, m);
        c.V0 &= 1;
        c.V1 = p.ReadU16(c.S3 + 0x2C);
        c.V0 ^= 1;
        p.WriteU16(c.S3 + 0x14, (ushort)c.V0);
        c.V1++;
        p.WriteU16(c.S3 + 0x2C, (ushort)c.V1);
        goto l2;

        l0:
        c.A0 = 0x80180000;
        c.A0 += 0x1FC8;
        c.A1 = c.S3;
        c.RA = 0x801D5F60;
        Dispatcher.Call(c, m, 0x801C7930);
        if (c.V0 != 0) {
             c.V0 = 7;
             goto l2;
        }
        c.V0 = 7;
        p.WriteU16(c.S3 + 0x3C, (ushort)c.V0);
        c.A0 = 3;
        c.RA = 0x801D5F74;
        SetStep_no0(c, m);
        goto l2;

        l1:
        c.A0 = 0x80180000;
        c.A0 += 0x1FD8;
        c.A1 = c.S3;
        c.RA = 0x801D5F8C;
        Dispatcher.Call(c, m, 0x801C7930);
        if (c.V0 == 0) {
             c.RA = 0x801D5F9C;
             GetSideToPlayer_no0(c, m);
             c.V0 &= 1;
             c.V0 ^= 1;
             p.WriteU16(c.S3 + 0x14, (ushort)c.V0);
        }

        c.RA = 0x801D5FB0;
        MoveEntity_no0(c, m);
        // The target entity for the angle is the fixed record at 0x800733D8.
        c.A1 = 0x80070000;
        c.A1 += 0x33D8;
        c.A0 = c.S3;
        c.RA = 0x801D5FC0;
        GetAngleBetweenEntities_no0(c, m);

        // The current heading at +0x80 and the target angle are both sign-extended from 16 bits
        // before normalizing with step 0x10; the result becomes the new heading stored back at
        // +0x80.
        c.A0 = 0x10;
        c.V0 <<= 16;
        c.A1 = (uint)(short)p.ReadU16(c.S3 + 0x80);
        c.A2 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801D5FD4;
        GetNormalizedAngle_no0(c, m);
        
        c.S1 = c.V0;
        c.S0 = c.S1 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.S2 = p.ReadU32(c.S3 + 0x84);
        
        c.A0 = c.S0;
        c.RA = 0x801D5FEC;
        SoTN_main.rcos(c, m);
        // The 64-bit product is split into LO/HI like a MIPS mult, and only LO shifted right by 12
        // is kept, so speed 0x8000 with a cosine of 0x800 gives 0x4000000 >> 12 = 0x4000 at +0x8.
        long t = (long)(int)c.S2 * (long)(int)c.V0;
        c.LO = (uint)t; c.HI = (uint)(t >> 32);
        
        c.A0 = c.S0;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        p.WriteU32(c.S3 + 0x8, c.V0);
        
        c.RA = 0x801D6004;
        SoTN_main.rsin(c, m);
        long t2 = (long)(int)c.S2 * (long)(int)c.V0;
        c.LO = (uint)t2; c.HI = (uint)(t2 >> 32);
        
        // The speed grows by 0x400 only after both products used the old value, so the increase
        // shows on the next frame.
        c.S2 += 0x400;
        p.WriteU16(c.S3 + 0x80, (ushort)c.S1);
        
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        p.WriteU32(c.S3 + 0xC, c.V0);
        
        // Speed above 0xC000 is clamped: 0xBC00 + 0x400 = 0xC000 is kept, while 0xC000 + 0x400 =
        // 0xC400 is cut back to 0xC000.
        c.V0 = 0xC000;
        c.V0 = (uint)((int)c.V0 < (int)c.S2 ? 1 : 0);
        if (c.V0 != 0) {
            c.S2 = 0xC000;
        }

        c.V0 = p.ReadU8(c.S3 + 0x48);
        // A nonzero byte at +0x48 replaces the speed with 0xFFFF4000, which is -0xC000 as a signed
        // word.
        if (c.V0 != 0) {
            c.S2 = 0xFFFF0000;
            c.S2 |= 0x4000;
        }

        p.WriteU32(c.S3 + 0x84, c.S2);

        l2:
        c.RA = p.ReadU32(c.SP + 0x20); c.S3 = p.ReadU32(c.SP + 0x1C); c.S2 = p.ReadU32(c.SP + 0x18);
        c.S1 = p.ReadU32(c.SP + 0x14); c.S0 = p.ReadU32(c.SP + 0x10); 
        c.SP += 0x28;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGhostEnemySpawner(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 0x28;
        // The spawner entity pointer is kept in S1 across all calls.
        p.WriteU32(c.SP + 0x14, c.S1); c.S1 = c.A0;
        p.WriteU32(c.SP + 0x24, c.RA); p.WriteU32(c.SP + 0x20, c.S4); p.WriteU32(c.SP + 0x1C, c.S3);
        p.WriteU32(c.SP + 0x18, c.S2); p.WriteU32(c.SP + 0x10, c.S0);
        // Step 0 runs setup with the descriptor at 0x80180A88, arms the timer and clears bit
        // 0x2000 of the flag word at +0x34.
        c.V0 = p.ReadU16(c.S1 + 0x2C);
        if (c.V0 == 0) {
            c.A0 = 0x80180000; c.A0 += 0x0A88;
            c.RA = 0x801D60AC;
            InitializeEntity_no0(c, m);

            c.V0 = 1;
            // A timer of 1 makes the first decrement below reach zero, so the first spawn attempt
            // happens right away.
            p.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = p.ReadU32(c.S1 + 0x34);
            c.V1 = 0xFFFFDFFF;
            c.V0 &= c.V1;
            p.WriteU32(c.S1 + 0x34, c.V0);
        }

        c.V0 = p.ReadU16(c.S1 + 0x80);
        c.V0 -= 1;
        p.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        // Shifting left by 16 tests only the low halfword, so a timer already at 0 wraps to 0xFFFF
        // and waits instead of firing.
        c.V0 <<= 16;

        if (c.V0 == 0) {
            c.RA = 0x801D60E8;
            Random_no0(c, m);
            // Mask 0x2F keeps bits 0-3 and 5, so the reload is 0x30 plus 0..15 or 32..47, giving
            // 48..63 or 80..95 frames.
            c.V0 &= 0x2F;
            c.V0 += 0x30;
            c.S4 = 0x80070000;
            c.S4 += 0x308E;
            p.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V1 = (uint)(short)p.ReadU16(c.S4);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)p.ReadU16(c.V0 + 0x33DA);
            c.S0 = 0x80070000;
            c.S0 += 0x33D8;
            // S3 is the sum of the signed halfwords at 0x8007308E and 0x800733DA; S2 below is the
            // same for 0x80073092 and 0x800733DE.
            c.S3 = c.V1 + c.V0;
            c.V1 = (uint)(short)p.ReadU16(c.S4 + 4);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)p.ReadU16(c.V0 + 0x33DE);
            c.A0 = p.ReadU16(c.S1 + 0x30);
            // A zero parameter at +0x30 disables the bounds check; otherwise it is a 1-based index
            // into 8-byte entries at 0x80181FE0, so parameter 2 reads the entry at 0x80181FE8.
            if (c.A0 == 0) {
                c.S2 = c.V1 + c.V0;
            } else {
                c.S2 = c.V1 + c.V0;
                c.V0 = c.A0 - 1;
                c.V0 <<= 3;
                c.V1 = 0x80180000;
                c.V1 += 0x1FE0;
                c.V1 = c.V0 + c.V1;
                c.V0 = (uint)(short)p.ReadU16(c.V1);
                // The entry holds signed min and max for S3, then min and max for S2; a point
                // outside this inclusive box skips the spawn until the next timeout.
                c.V0 = (uint)((int)c.S3 < (int)c.V0 ? 1 : 0);
                if (c.V0 != 0) goto l0_end;
                c.V0 = (uint)(short)p.ReadU16(c.V1 + 2);
                c.V0 = (uint)((int)c.V0 < (int)c.S3 ? 1 : 0);
                if (c.V0 != 0) goto l0_end;
                c.V0 = (uint)(short)p.ReadU16(c.V1 + 4);
                c.V0 = (uint)((int)c.S2 < (int)c.V0 ? 1 : 0);
                if (c.V0 != 0) goto l0_end;
                c.V0 = (uint)(short)p.ReadU16(c.V1 + 6);
                c.V0 = (uint)((int)c.V0 < (int)c.S2 ? 1 : 0);
                if (c.V0 != 0) goto l0_end;
            }

            // New entities come from the slot range 0x8007A958 to 0x8007AC48.
            c.A0 = c.S0 + 0x7580;
            c.A1 = c.S0 + 0x7870;
            c.RA = 0x801D61A0;
            AllocEntity_no0(c, m);
            c.S0 = c.V0;

            if (c.S0 == 0) {
                c.A0 = 0x37;
            } else {
                c.A0 = 0x37;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D61B8;
                CreateEntityFromEntity_no0(c, m);

                // The child is created with id 0x37 and gets 0xAA at +0x24.
                c.V0 = 0xAA;
                p.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S4);
                // Subtracting the halfword at 0x8007308E back out leaves the child's +2 equal to
                // the value from 0x800733DA modulo 16 bits, and +6 likewise from 0x800733DE.
                c.V0 = c.S3 - c.V0;
                p.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S4 + 4);
                c.V0 = c.S2 - c.V0;
                p.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.RA = 0x801D61E4;
                Random_no0(c, m);
                c.V0 &= 0x3F;
                // The horizontal offset magnitude is 0x30 + 0..0x3F, so 48..111, and a random bit
                // picks its sign.
                c.S3 = c.V0 + 0x30;
                c.RA = 0x801D61F0;
                Random_no0(c, m);
                c.V0 &= 1;

                if (c.V0 != 0) {
                    c.V0 = p.ReadU16(c.S0 + 2);
                    c.V0 += c.S3;
                } else {
                    c.V0 = p.ReadU16(c.S0 + 2);
                    c.V0 -= c.S3;
                }
                p.WriteU16(c.S0 + 2, (ushort)c.V0);

                c.RA = 0x801D621C;
                Random_no0(c, m);
                c.V0 &= 0x7F;
                c.V1 = p.ReadU16(c.S0 + 6);
                // The vertical offset is (random & 0x7F) - 0x40, so -64..63 added to +6.
                c.S2 = c.V0 - 0x40;
                c.V1 = c.V1 + c.S2;
                p.WriteU16(c.S0 + 6, (ushort)c.V1);
            }
        }
        
        l0_end:
        c.RA = p.ReadU32(c.SP + 0x24); c.S4 = p.ReadU32(c.SP + 0x20); c.S3 = p.ReadU32(c.SP + 0x1C);
        c.S2 = p.ReadU32(c.SP + 0x18); c.S1 = p.ReadU32(c.SP + 0x14); c.S0 = p.ReadU32(c.SP + 0x10);
        c.SP += 0x28;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D6254(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // A3 points at three halfwords: the first two are added to the halfword at +6 for the two
        // vertical probes, and the third is the horizontal probe offset.
        c.A3 = c.A0;
        // The record being moved is reached through the pointer stored at 0x8006C3B8, re-read
        // after calls.
        c.A0 = 0x80070000; c.A0 = p.ReadU32(c.A0 - 0x3C48);
        c.SP -= 0x50;
        // S2 collects hit bits: 1 and 2 for the two vertical probes and 4 for the side probes; its
        // low byte is returned in V0.
        p.WriteU32(c.SP + 0x40, c.S2); c.S2 = 0;
        p.WriteU32(c.SP + 0x4C, c.RA); p.WriteU32(c.SP + 0x48, c.S4); p.WriteU32(c.SP + 0x44, c.S3);
        p.WriteU32(c.SP + 0x3C, c.S1); p.WriteU32(c.SP + 0x38, c.S0);
        c.V0 = p.ReadU32(c.A0);
        c.A1 = p.ReadU32(c.A0 + 8);
        c.V1 = p.ReadU32(c.A0 + 4);
        c.A2 = p.ReadU32(c.A0 + 12);
        // The record is advanced first: the word at +0 gains the word at +8, and the word at +4
        // gains the word at +0xC.
        c.V0 += c.A1;
        c.V1 += c.A2;
        p.WriteU32(c.A0, c.V0);
        p.WriteU32(c.A0 + 4, c.V1);
        c.A1 = p.ReadU16(c.A3);
        c.A3 += 2;
        c.V1 = p.ReadU16(c.A0 + 6);
        c.V0 = p.ReadU16(c.A3);
        c.A3 += 2;
        c.V0 = c.V1 + c.V0;
        c.S1 = c.V0;
        c.V0 = p.ReadU32(c.A0 + 8);
        c.A0 = p.ReadU16(c.A0 + 2);
        // The sign of +8 chooses the side probe direction: with +8 = -0x8000 and a third halfword
        // of 6, S3 becomes -6.
        if ((int)c.V0 <= 0) {
             c.V1 += c.A1;
        } else {
             c.V1 += c.A1;
             c.S3 = p.ReadU16(c.A3);
             c.V0 = c.A0 << 16;
             goto l0_2;
        }
        c.V0 = p.ReadU16(c.A3);
        c.S3 = 0u - c.V0;
        c.V0 = c.A0 << 16;
        l0_2:
        c.S0 = (uint)((int)c.V0 >> 16);
        c.A0 = c.S0;
        c.A1 = c.V1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        // Each probe calls the routine at 0x8003C7BC with x, y, the buffer at SP+0x10 and 0; bit 0
        // of the buffer's first word reports a hit, and halfwords at SP+0x24..0x30 hold
        // corrections.
        c.A2 = c.SP + 0x10;
        c.S4 = 0x80040000;
        c.S4 -= 0x3844;
        c.V0 = p.ReadU32(c.S4);
        c.A3 = 0;
        c.RA = 0x801D6314;
        Dispatcher.Call(c, m, c.V0);
        
        c.V0 = p.ReadU32(c.SP + 0x10);
        c.V0 &= 1;
        // A first-probe hit clears +0xC and adds the halfword at SP+0x28 to +6.
        if (c.V0 == 0) {
             // The second probe's y is taken from S1, computed before the first hit could change
             // +6.
             c.A1 = c.S1 << 16;
        } else {
             c.A1 = c.S1 << 16;
             c.V0 = 0x80070000;
             c.V0 = p.ReadU32(c.V0 - 0x3C48);
             c.A0 = p.ReadU16(c.SP + 0x28);
             c.V1 = p.ReadU16(c.V0 + 6);
             c.S2 = c.S2 | 1;
             p.WriteU32(c.V0 + 0xC, 0);
             c.V1 = c.V1 + c.A0;
             p.WriteU16(c.V0 + 6, (ushort)c.V1);
        }
        
        c.A0 = c.S0;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.A2 = c.SP + 0x10;
        c.V0 = p.ReadU32(c.S4);
        c.A3 = 0;
        c.RA = 0x801D6364;
        Dispatcher.Call(c, m, c.V0);

        c.V0 = p.ReadU32(c.SP + 0x10);
        c.V0 &= 1;
        if (c.V0 == 0) {
             c.S1 = c.S1 + 2;
        } else {
             // A second-probe hit clears +0xC and adds the halfword at SP+0x30 to +6.
             c.S1 = c.S1 + 2;
             c.V0 = 0x80070000;
             c.V0 = p.ReadU32(c.V0 - 0x3C48);
             c.A0 = p.ReadU16(c.SP + 0x30);
             c.V1 = p.ReadU16(c.V0 + 6);
             c.S2 = c.S2 | 2;
             p.WriteU32(c.V0 + 0xC, 0);
             c.V1 = c.V1 + c.A0;
             p.WriteU16(c.V0 + 6, (ushort)c.V1);
        }
        
        // Up to five side probes run at x = S3 + the current +2, with y starting at S1 (already
        // +2) and stepping by 5.
        c.S0 = 0;
        while (true) {
             ZalriVel.Runtime.Interrupts.Poll(c, m);
             c.A1 = c.S1 << 16;
             c.A1 = (uint)((int)c.A1 >> 16);
             c.A2 = c.SP + 0x10;
             c.V0 = 0x80070000;
             c.V0 = p.ReadU32(c.V0 - 0x3C48);
             c.A3 = 0;
             c.A0 = p.ReadU16(c.V0 + 2);
             c.V0 = 0x80040000;
             c.V0 = p.ReadU32(c.V0 - 0x3844);
             c.A0 = c.S3 + c.A0;
             c.A0 = c.A0 << 16;
             c.A0 = (uint)((int)c.A0 >> 16);
             c.RA = 0x801D63D0;
             Dispatcher.Call(c, m, c.V0);

             c.V1 = p.ReadU32(c.SP + 0x10);
             c.V0 = c.V1 & 3;
             // A side probe counts when bits 0-1 are set and bit 0x8000 is clear; then +2 is
             // corrected by SP+0x2C when +8 <= 0 or by SP+0x24 otherwise, +8 is zeroed and probing
             // stops.
             if (c.V0 == 0) {
                  c.V0 = c.V1 & 0x8000;
             } else {
                  c.V0 = c.V1 & 0x8000;
                  if (c.V0 == 0) {
                       c.A0 = 0x80070000;
                       c.A0 = p.ReadU32(c.A0 - 0x3C48);
                       c.V0 = p.ReadU32(c.A0 + 8);
                       if ((int)c.V0 <= 0) {
                            c.S2 = c.S2 | 4;
                            c.V0 = p.ReadU16(c.A0 + 2);
                            c.V1 = p.ReadU16(c.SP + 0x2C);
                            c.V0 = c.V0 + c.V1;
                       } else {
                            c.S2 = c.S2 | 4;
                            c.V0 = p.ReadU16(c.A0 + 2);
                            c.V1 = p.ReadU16(c.SP + 0x24);
                            c.V0 = c.V0 + c.V1;
                       }
                       p.WriteU16(c.A0 + 2, (ushort)c.V0);
                       c.V0 = 0x80070000;
                       c.V0 = p.ReadU32(c.V0 - 0x3C48);
                       p.WriteU32(c.V0 + 8, 0);
                       goto l8_end;
                  }
             }
             c.S0 = c.S0 + 1;
             c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
             if (c.V0 == 0) break;
             c.S1 = c.S1 + 5;
        }

        c.S1 = c.S1 + 5;
        l8_end:
        c.V0 = c.S2 & 0xFF;
        c.RA = p.ReadU32(c.SP + 0x4C);
        c.S4 = p.ReadU32(c.SP + 0x48);
        c.S3 = p.ReadU32(c.SP + 0x44);
        c.S2 = p.ReadU32(c.SP + 0x40);
        c.S1 = p.ReadU32(c.SP + 0x3C);
        c.S0 = p.ReadU32(c.SP + 0x38); 
        c.SP += 0x50;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D6474(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 0x48;
        // A0 points at a word holding the particle record address P, which is fetched again after
        // every call.
        p.WriteU32(c.SP + 0x3C, c.S1); c.S1 = c.A0;
        p.WriteU32(c.SP + 0x40, c.RA); p.WriteU32(c.SP + 0x38, c.S0);
        c.RA = 0x801D648C;
        UnkPrimHelper_no0(c, m);
        c.V0 = p.ReadU32(c.S1);
        // The state byte at P+0x24 decides: 0 randomizes and picks state 1 or 2, 1 probes and then
        // moves, 2 only moves, and any other value returns.
        c.V1 = p.ReadU8(c.V0 + 0x24);
        c.V0 = 1;
        if (c.V1 == c.V0) {
             c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
             c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
             if (c.V0 != 0) {
                 if (c.V1 != 0) goto l0_done;
             } else {
                 c.V0 = 2;
                 if (c.V1 != c.V0) goto l0_done;
                 goto l1_6;
             }

             c.RA = 0x801D64D8;
             Random_no0(c, m);
             // P+0xC becomes (r & 0x1F) << 12 minus 0x10000, so -0x10000..0xF000, and P+0x10
             // becomes -(r & 0x1F) << 12, so 0..-0x1F000.
             c.V0 &= 0x1F;
             c.V0 <<= 12;
             c.V1 = 0xFFFF0000;
             c.A0 = p.ReadU32(c.S1);
             c.V0 += c.V1;
             p.WriteU32(c.A0 + 0xC, c.V0);
             c.RA = 0x801D64F4;
             Random_no0(c, m);
             c.V0 &= 0x1F;
             c.V0 = 0 - c.V0;
             c.V1 = p.ReadU32(c.S1);
             c.V0 <<= 12;
             p.WriteU32(c.V1 + 0x10, c.V0);
             c.A0 = p.ReadU32(c.S1);
             c.V0 = (uint)(short)p.ReadU16(c.A0 + 0x1C);
             c.V1 = (uint)(short)p.ReadU16(c.A0 + 0x1E);
             c.V0 = c.V0 + c.V1;
             // When the signed halfwords at +0x1C and +0x1E sum below 48, state 2 gets a countdown
             // of (r & 0xF) * 4 + 8, so 8..68; otherwise state 1 gets 256.
             c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
             if (c.V0 != 0) {
                 c.V0 = 1;
             } else {
                 c.V0 = 1;
                 p.WriteU8(c.A0 + 0x24, (byte)c.V0);
                 c.V1 = p.ReadU32(c.S1);
                 c.V0 = 256;
                 goto l0_val;
             }
             c.V0 = 2;
             p.WriteU8(c.A0 + 0x24, (byte)c.V0);
             c.RA = 0x801D6548;
             Random_no0(c, m);
             c.V0 &= 0xF;
             c.V0 <<= 2;
             c.V1 = p.ReadU32(c.S1);
             c.V0 += 8;
             l0_val:
             p.WriteU16(c.V1 + 0x2C, (ushort)c.V0);
        }

        // The probe uses x from P+0x14 and y from P+0xA + 4, each sign-extended from 16 bits.
        c.A2 = c.SP + 0x10;
        c.V0 = p.ReadU32(c.S1);
        c.A3 = 0;
        c.A1 = p.ReadU16(c.V0 + 0xA);
        c.A0 = (uint)(short)p.ReadU16(c.V0 + 0x14);
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x3844);
        c.A1 = c.A1 + 4;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801D6588;
        Dispatcher.Call(c, m, c.V0);
        
        c.V0 = p.ReadU32(c.SP + 0x10);
        c.V0 &= 1;
        // On a hit, P+0xA is corrected by SP+0x28, and a P+0x10 below 0x4000 sets the countdown to
        // 1, so the decrement later in this same call ends the particle.
        if (c.V0 != 0) {
             c.A0 = p.ReadU32(c.S1);
             c.V1 = p.ReadU16(c.SP + 0x28);
             c.V0 = p.ReadU16(c.A0 + 0xA);
             c.V0 = c.V0 + c.V1;
             p.WriteU16(c.A0 + 0xA, (ushort)c.V0);
             c.V1 = p.ReadU32(c.S1);
             c.V0 = p.ReadU32(c.V1 + 0x10);
             c.V0 = (uint)((int)c.V0 < 0x4000 ? 1 : 0);
             if (c.V0 == 0) {
                  c.V0 = 1;
             } else {
                  c.V0 = 1;
                  p.WriteU16(c.V1 + 0x2C, (ushort)c.V0);
                  c.V1 = p.ReadU32(c.S1);
             }
             c.V0 = p.ReadU32(c.V1 + 0x10);
             // P+0x10 is negated, then half of it (truncated toward zero) is subtracted, leaving
             // half rounded away from zero: 0x3001 becomes -0x3001 and then -0x1801.
             c.V0 = 0u - c.V0;
             p.WriteU32(c.V1 + 0x10, c.V0);
             c.A0 = p.ReadU32(c.S1);
             c.V1 = p.ReadU32(c.A0 + 0x10);
             c.V0 = c.V1 >> 31;
             c.V0 = c.V1 + c.V0;
             c.V0 = (uint)((int)c.V0 >> 1);
             c.V1 = c.V1 - c.V0;
             p.WriteU32(c.A0 + 0x10, c.V1);
        }

        l1_6:
        c.V1 = p.ReadU32(c.S1);
        c.V0 = p.ReadU32(c.V1 + 0xC);
        // +0x1A moves by 0x20 against the sign of +0xC: down when it is positive, up when it is
        // zero or negative.
        if ((int)c.V0 > 0) {
            c.V0 = p.ReadU16(c.V1 + 0x1A);
            c.V0 = c.V0 - 0x20;
        } else {
            c.V0 = p.ReadU16(c.V1 + 0x1A);
            c.V0 = c.V0 + 0x20;
        }
        p.WriteU16(c.V1 + 0x1A, (ushort)c.V0);
        c.V1 = p.ReadU32(c.S1);
        c.V0 = p.ReadU32(c.V1 + 0x10);
        // Each call adds 0x1800 to P+0x10.
        c.V0 = c.V0 + 0x1800;
        p.WriteU32(c.V1 + 0x10, c.V0);
        c.V1 = p.ReadU32(c.S1);
        c.V0 = p.ReadU16(c.V1 + 0x2C);
        c.V0 = c.V0 - 1;
        p.WriteU16(c.V1 + 0x2C, (ushort)c.V0);
        c.V0 = p.ReadU32(c.S1);
        // When the countdown reaches zero as a signed halfword, a child is spawned and
        // UnkPolyFunc0 receives S1 even if no slot was free.
        c.V0 = (uint)(short)p.ReadU16(c.V0 + 0x2C);
        if (c.V0 == 0) {
             c.A0 = 0x80080000;
             c.A0 -= 0x27A8;
             c.A1 = c.A0 + 0x1780;
             c.RA = 0x801D669C;
             AllocEntity_no0(c, m);
             c.S0 = c.V0;
             if (c.S0 == 0) {
                 c.A0 = 2;
             } else {
                 c.A0 = 2;
                 c.A1 = c.S0;
                 c.RA = 0x801D66B0;
                 // The child takes P+0x14 into +2 and P+0xA into +6, and gets 0 at +0x30.
                 CreateEntityFromCurrentEntity_no0(c, m);
                 c.V0 = p.ReadU32(c.S1);
                 c.V0 = p.ReadU16(c.V0 + 0x14);
                 p.WriteU16(c.S0 + 2, (ushort)c.V0);
                 c.V0 = p.ReadU32(c.S1);
                 c.V0 = p.ReadU16(c.V0 + 0xA);
                 p.WriteU16(c.S0 + 0x30, 0);
                 p.WriteU16(c.S0 + 6, (ushort)c.V0);
             }
             c.A0 = c.S1;
             c.RA = 0x801D66E0;
             UnkPolyFunc0_no0(c, m);
        }
        
        l0_done:
        c.RA = p.ReadU32(c.SP + 0x40);
        c.S1 = p.ReadU32(c.SP + 0x3C);
        c.S0 = p.ReadU32(c.SP + 0x38);
        c.SP += 0x48;
    }
}
