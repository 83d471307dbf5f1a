/*
 * Four entity update routines that work on an emulated CPU context and memory. Each one reserves a
 * stack frame from c.SP, saves the callee-saved registers and RA there, and takes the entity
 * pointer from A0. It reads and writes the entity's fields by byte offset, then restores the saved
 * registers at Exit. Calls to other routines pass arguments in A0–A3, return results in V0, and
 * load RA with the return address first. The step halfword at offset 44 drives the two barrel
 * routines. The spawner reads a 12-byte parameter record, and the last routine sets one field and
 * then hands off to another routine.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no1
{
    /// <summary>
    /// Runs one update of the entity at A0 and keeps the pointer stored in its word at offset 128
    /// in S1 as the linked entity. The halfword at offset 44 is the step. Steps below 5 pick a
    /// target from a five-entry address table. Step 5 or higher falls through to Exit and does
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySkeletonApeBarrel_no1(CpuContext c, IMemory m0)
    {
        // The cast throws InvalidCastException if the memory passed in is not a PSMemory.
        PSMemory m = (PSMemory)m0;
        // The 96-byte frame holds S0–S3 and RA at offsets 72–88, and Exit restores them from the
        // same slots. SP+16 is later used as the output buffer for the probe call.
        c.SP -= 96;
        m.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 88, c.RA);
        m.WriteU32(c.SP + 84, c.S3);
        m.WriteU32(c.SP + 80, c.S2);
        m.WriteU32(c.SP + 76, c.S1);
        // FntPrint gets the string address in A0 and the current step in A1.
        c.A1 = m.ReadU16(c.S0 + 44);
        c.A0 = 0x801B0000;
        c.A0 = c.A0 + 0x4C90;
        c.RA = 0x801D5070;
        SoTN_main.FntPrint(c, m0);
        // If flag bit 0x100 in the word at offset 52 is set and the step is not already 4, the
        // step is forced to 4 through SetStep_no1.
        c.V0 = m.ReadU32(c.S0 + 52);
        c.S1 = m.ReadU32(c.S0 + 128);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0)
        {
            c.V0 = 4;
        }
        else
        {
            c.V0 = 4;
            c.V1 = m.ReadU16(c.S0 + 44);
            if (c.V1 != c.V0)
            {
                c.A0 = 4;
                c.RA = 0x801D509C;
                SetStep_no1(c, m0);
            }
        }
        // This check runs only for steps 0–2. If the linked entity's step is 7, this entity moves
        // to step 4. Otherwise the linked entity's halfword at offset 38 must equal 83, or this
        // entity is destroyed and the routine exits without dispatching.
        c.V0 = m.ReadU16(c.S0 + 44);
        c.V0 = (c.V0 < 3) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = 7;
        }
        else
        {
            c.V0 = 7;
            c.V1 = m.ReadU16(c.S1 + 44);
            if (c.V1 == c.V0)
            {
                c.V0 = 83;
            }
            else
            {
                c.V0 = 83;
                c.V1 = m.ReadU16(c.S1 + 38);
                if (c.V1 == c.V0)
                    goto Dispatch;
                c.A0 = c.S0;
                c.RA = 0x801D50D8;
                DestroyEntity_no1(c, m0);
                goto Exit;
            }
            c.A0 = 4;
            c.RA = 0x801D50E8;
            SetStep_no1(c, m0);
        }
    Dispatch:
        c.V1 = m.ReadU16(c.S0 + 44);
        // The unsigned compare also sends any step of 5 or more past the whole table branch.
        c.V0 = (c.V1 < 5) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            // The table entry is read from 0x80184CA0 + step*4. For example, step 3 reads
            // 0x80184CAC.
            c.V0 = m.ReadU32(c.At + 0x4CA0);
            switch (c.V0)
            {
                case 0x801D5114: goto StepInit;
                case 0x801D515C: goto StepWait;
                case 0x801D5174: goto StepCarry;
                case 0x801D51EC: goto StepThrown;
                case 0x801D5390: goto StepDeath;
            }
            // A table value that matches none of the local labels is called indirectly, and the
            // routine returns straight after that call.
            Dispatcher.Call(c, m0, c.V0);
            return;

        // Initializes the entity from the data at 0x80180B30 and copies the linked entity's
        // halfword at offset 20. It then runs the helper with this entity and the linked one. A
        // nonzero halfword at offset 48 also sets bit 0x2000 in the flags word at 52.
        StepInit:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xB30;
            c.RA = 0x801D5124;
            InitializeEntity_no1(c, m0);
            c.A0 = c.S0;
            c.V0 = m.ReadU16(c.S1 + 20);
            c.A1 = c.S1;
            m.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.RA = 0x801D5138;
            SkeletonApeBarrelHelper_no1(c, m0);
            c.V0 = m.ReadU16(c.S0 + 48);
            if (c.V0 == 0)
                goto Exit;
            c.V0 = m.ReadU32(c.S0 + 52);
            c.V0 = c.V0 | 0x2000;
            m.WriteU32(c.S0 + 52, c.V0);
            goto Exit;

        // The timer at offset 124 is read sign-extended. When it is zero, control goes to
        // StepThrow. Otherwise it is decremented, and control falls through into StepCarry, so the
        // helper also runs on every waiting update.
        StepWait:
            c.V0 = (uint)(short)m.ReadU16(c.S0 + 124);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
                goto StepThrow;
            }
            c.V1 = c.V0;
            c.V0 = c.V1 - 1;
            m.WriteU16(c.S0 + 124, (ushort)c.V0);

        StepCarry:
            c.A0 = c.S0;
            c.A1 = c.S1;
            c.RA = 0x801D5180;
            SkeletonApeBarrelHelper_no1(c, m0);
            goto Exit;

        // Sets the word at offset 12 to 0xFFFC0000. The word at offset 8 becomes +0x20000 when the
        // halfword at 20 is nonzero and -0x20000 when it is zero.
        StepThrow:
            c.V1 = m.ReadU16(c.S0 + 20);
            c.V0 = 0xFFFC0000;
            if (c.V1 == 0)
            {
                m.WriteU32(c.S0 + 12, c.V0);
            }
            else
            {
                m.WriteU32(c.S0 + 12, c.V0);
                c.V0 = 0x20000;
                goto SetVelocityX;
            }
            c.V0 = 0xFFFE0000;
        SetVelocityX:
            m.WriteU32(c.S0 + 8, c.V0);
            // The counter at offset 132 starts at 3 when offset 48 is nonzero and at 0 otherwise.
            // StepThrown later advances the step once this counter reaches 3.
            c.V0 = m.ReadU16(c.S0 + 48);
            if (c.V0 == 0)
            {
                c.V0 = 3;
            }
            else
            {
                c.V0 = 3;
                m.WriteU32(c.S0 + 132, c.V0);
                goto SetCounter;
            }
            m.WriteU32(c.S0 + 132, 0u);
        // Advances the step by one, writes 4 to the byte at offset 25, and sets the top two bits
        // (0xC0000000) of the flags word.
        SetCounter:
            c.V0 = m.ReadU16(c.S0 + 44);
            c.V1 = 4;
            m.WriteU8(c.S0 + 25, (byte)c.V1);
            c.V0 = c.V0 + 1;
            m.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.V0 = m.ReadU32(c.S0 + 52);
            c.V1 = 0xC0000000;
            c.V0 = c.V0 | c.V1;
            m.WriteU32(c.S0 + 52, c.V0);
            goto Exit;

        // Animates from 0x80183324 and subtracts 64 from the halfword at offset 30 on each update.
        // S1 holds the word at offset 12 from before the collision call, because the call may
        // change that field.
        StepThrown:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x3324;
            c.A1 = c.S0;
            c.RA = 0x801D51FC;
            AnimateEntity_no1(c, m0);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x332C;
            c.V0 = m.ReadU16(c.S0 + 30);
            c.S1 = m.ReadU32(c.S0 + 12);
            c.V0 = c.V0 - 64;
            m.WriteU16(c.S0 + 30, (ushort)c.V0);
            c.RA = 0x801D5218;
            UnkCollisionFunc3_no1(c, m0);
            // On a hit (bit 0) with a positive S1, the value is halved toward zero and then
            // negated into offset 12. A result at or below 0x7FFF becomes 0. For example,
            // S1=0x30000 gives 12=-0x18000, and S1=0xFFFE halves to 0x7FFF and so stores 0. Each
            // such hit raises the counter at 132, and reaching 3 jumps to NextStep.
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                if ((int)c.S1 <= 0)
                {
                    c.V0 = c.S1 >> 31;
                }
                else
                {
                    c.V0 = c.S1 >> 31;
                    c.V0 = c.S1 + c.V0;
                    c.S1 = (uint)((int)c.V0 >> 1);
                    c.V0 = 0x7FFF;
                    c.V0 = ((int)c.V0 < (int)c.S1) ? 1u : 0u;
                    if (c.V0 == 0)
                        c.S1 = 0;
                    c.V0 = m.ReadU32(c.S0 + 132);
                    c.V1 = 0u - c.S1;
                    m.WriteU32(c.S0 + 12, c.V1);
                    c.V0 = c.V0 + 1;
                    m.WriteU32(c.S0 + 132, c.V0);
                    c.V0 = (c.V0 < 3) ? 1u : 0u;
                    if (c.V0 == 0)
                        goto NextStep;
                }
            }
            // The word at offset 8 is reset on every update: +0x20000 when offset 20 is nonzero,
            // -0x20000 otherwise.
            c.V0 = m.ReadU16(c.S0 + 20);
            if (c.V0 != 0)
            {
                c.V0 = 0x20000;
            }
            else
            {
                c.V0 = 0x20000;
                c.V0 = 0xFFFE0000;
            }
            m.WriteU32(c.S0 + 8, c.V0);
            // Whenever the low three bits of counter 124 are zero, which is every eighth update,
            // an entity is allocated. The call gets base 0x8007D858 in A0 and base+0x1780 in A1.
            c.V0 = m.ReadU16(c.S0 + 124);
            c.V0 = c.V0 & 7;
            if (c.V0 == 0)
            {
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 0x27A8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801D52A4;
                AllocEntity_no1(c, m0);
                c.S1 = c.V0;
                if (c.S1 == 0)
                {
                    c.A0 = 2;
                }
                else
                {
                    c.A0 = 2;
                    c.A1 = c.S1;
                    c.RA = 0x801D52B8;
                    CreateEntityFromCurrentEntity_no1(c, m0);
                    c.RA = 0x801D52C0;
                    // The low three bits r of the value returned by the call at 0x801C19F0 index a
                    // halfword table at 0x8018333C. Offset 2 of the new entity gains table[r], and
                    // offset 6 gains table[(r-4)&7]. For example, r=1 uses entries 1 and 5.
                    Dispatcher.Call(c, m0, 0x801C19F0);
                    c.V0 = c.V0 & 7;
                    c.A0 = c.V0 << 1;
                    c.V0 = c.V0 - 4;
                    c.V0 = c.V0 & 7;
                    c.V1 = m.ReadU16(c.S1 + 2);
                    c.At = 0x80180000;
                    c.At = c.At + c.A0;
                    c.A0 = m.ReadU16(c.At + 0x333C);
                    c.V0 = c.V0 << 1;
                    c.V1 = c.V1 + c.A0;
                    m.WriteU16(c.S1 + 2, (ushort)c.V1);
                    c.V1 = m.ReadU16(c.S1 + 6);
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = m.ReadU16(c.At + 0x333C);
                    c.V1 = c.V1 + c.V0;
                    m.WriteU16(c.S1 + 6, (ushort)c.V1);
                }
            }
            // Counter 124 is incremented on every update. When offset 48 is nonzero, the routine
            // exits here without probing.
            c.V0 = m.ReadU16(c.S0 + 124);
            c.A2 = m.ReadU16(c.S0 + 2);
            c.V1 = m.ReadU16(c.S0 + 6);
            c.A0 = m.ReadU16(c.S0 + 48);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 + 8;
            if (c.A0 != 0)
            {
                m.WriteU16(c.S0 + 124, (ushort)c.V0);
                goto Exit;
            }
            m.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S0 + 20);
            // The probe point is offset 2 moved 16 toward the side given by offset 20, and offset
            // 6 plus 8. Both values are sign-extended from 16 bits.
            if (c.V0 != 0)
                c.A2 = c.A2 + 16;
            else
                c.A2 = c.A2 - 16;
            c.A0 = c.A2 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.V1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.SP + 16;
            c.V0 = 0x80040000;
            // The probed routine is a function pointer read from 0x8003C7BC. It writes its result
            // to SP+16, and bit 2 of that result advances the step to 4.
            c.V0 = m.ReadU32(c.V0 - 0x3844);
            c.A3 = 0;
            c.RA = 0x801D536C;
            Dispatcher.Call(c, m0, c.V0);
            c.V0 = m.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
                goto Exit;

        NextStep:
            c.A0 = 4;
            c.RA = 0x801D5388;
            SetStep_no1(c, m0);
            goto Exit;

        // If the halfword at offset 46 is nonzero, an explosion is spawned and the routine exits.
        // Otherwise the linked entity's word at 128 is cleared and four children of kind 0x56 are
        // created. After that, offset 46 is raised, so the next update explodes.
        StepDeath:
            c.V0 = m.ReadU16(c.S0 + 46);
            if (c.V0 == 0)
            {
                c.A0 = 3;
            }
            else
            {
                c.A0 = 3;
                c.A1 = 0x65A;
                c.RA = 0x801D53A8;
                EntityExplosionSpawn_no1(c, m0);
                goto Exit;
            }
            m.WriteU32(c.S1 + 128, 0u);
            c.S2 = 0;
            c.S3 = 0x80080000;
            c.S3 = c.S3 - 0x27A8;
            c.A0 = c.S3;
            while (true)
            {
                // Pending interrupts are polled once per iteration.
                Interrupts.Poll(c, m0);
                c.A1 = c.S3 + 0x1780;
                c.RA = 0x801D53CC;
                AllocEntity_no1(c, m0);
                c.S1 = c.V0;
                // A failed allocation still advances the index, so the loop always runs exactly
                // four times. Each child that is created gets its index 0–3 at offset 48, along
                // with copies of this entity's offset 20 and word 8.
                if (c.S1 == 0)
                {
                    c.V0 = c.S2 + 1;
                }
                else
                {
                    c.V0 = c.S2 + 1;
                    c.A0 = 0x56;
                    c.A1 = c.S1;
                    c.RA = 0x801D53E4;
                    CreateEntityFromCurrentEntity_no1(c, m0);
                    m.WriteU16(c.S1 + 48, (ushort)c.S2);
                    c.V0 = m.ReadU16(c.S0 + 20);
                    m.WriteU16(c.S1 + 20, (ushort)c.V0);
                    c.V0 = m.ReadU32(c.S0 + 8);
                    m.WriteU32(c.S1 + 8, c.V0);
                    c.V0 = c.S2 + 1;
                }
                c.S2 = c.V0;
                // The index is sign-extended from 16 bits before the compare against 4.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
                if (c.V0 == 0)
                    break;
                c.A0 = c.S3;
            }
            c.A0 = c.S3;
            c.V0 = m.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 1;
            m.WriteU16(c.S0 + 46, (ushort)c.V0);
        }
    // Restores the registers saved in the prologue, then releases the frame.
    Exit:
        c.RA = m.ReadU32(c.SP + 88);
        c.S3 = m.ReadU32(c.SP + 84);
        c.S2 = m.ReadU32(c.SP + 80);
        c.S1 = m.ReadU32(c.SP + 76);
        c.S0 = m.ReadU32(c.SP + 72);
        c.SP += 96;
    }

    /// <summary>
    /// Step 0 initializes the entity, and step 1 moves it and handles bounces. Any other step
    /// returns without doing anything. The signed halfword at offset 48, i, indexes every parameter
    /// table used here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityThrownBarrel_no1(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        c.SP -= 72;
        m.WriteU32(c.SP + 56, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 64, c.RA);
        m.WriteU32(c.SP + 60, c.S1);
        c.V1 = m.ReadU16(c.S0 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 != c.V0)
                goto Exit;
            goto Flying;
        }
        // Sets the flags word to 0xCC002000 and clears the halfword at offset 60. A0 keeps i*4,
        // which is reused for the second word table.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xB30;
        c.RA = 0x801D5490;
        InitializeEntity_no1(c, m0);
        c.V0 = 0xCC000000;
        c.A1 = (uint)(short)m.ReadU16(c.S0 + 48);
        c.V0 = c.V0 | 0x2000;
        m.WriteU32(c.S0 + 52, c.V0);
        c.V0 = m.ReadU16(c.S0 + 20);
        m.WriteU16(c.S0 + 60, (ushort)0);
        c.A0 = c.A1 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        // The word at offset 128 takes its value from the table at 0x8018334C. It is negated when
        // offset 20 is nonzero, and then the inherited word at offset 8 is added to it.
        c.V1 = m.ReadU32(c.At + 0x334C);
        if (c.V0 == 0)
        {
            m.WriteU32(c.S0 + 128, c.V1);
        }
        else
        {
            m.WriteU32(c.S0 + 128, c.V1);
            c.V0 = 0u - c.V1;
            m.WriteU32(c.S0 + 128, c.V0);
        }
        c.V0 = m.ReadU32(c.S0 + 128);
        c.V1 = m.ReadU32(c.S0 + 8);
        c.V0 = c.V0 + c.V1;
        m.WriteU32(c.S0 + 128, c.V0);
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        // The word at offset 12 comes from 0x8018335C+i*4. The halfwords at offsets 86 and 124
        // come from 0x8018336C+i*2 and 0x80183374+i*2.
        c.V0 = m.ReadU32(c.At + 0x335C);
        c.V1 = c.A1 << 1;
        m.WriteU32(c.S0 + 12, c.V0);
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V0 = m.ReadU16(c.At + 0x336C);
        m.WriteU16(c.S0 + 86, (ushort)c.V0);
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V0 = m.ReadU16(c.At + 0x3374);
        m.WriteU16(c.S0 + 124, (ushort)c.V0);
        goto Exit;

    // The word at offset 8 is refreshed from 128 on every update. The collision routine gets its
    // data pointer from 0x801833BC+i*4.
    Flying:
        c.V1 = m.ReadU16(c.S0 + 48);
        c.V0 = m.ReadU32(c.S0 + 128);
        c.V1 = c.V1 << 2;
        m.WriteU32(c.S0 + 8, c.V0);
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.A0 = m.ReadU32(c.At + 0x33BC);
        c.S1 = m.ReadU32(c.S0 + 12);
        c.RA = 0x801D5540;
        UnkCollisionFunc3_no1(c, m0);
        c.V0 = c.V0 & 1;
        // On a hit with a positive S1, both S1 and the word at 128 are halved toward zero. If the
        // halved S1 drops below 0x4000, both are zeroed. Offset 12 then gets -S1 and offset 8 gets
        // the new 128. For example, 0x10000 halves to 0x8000 and keeps bouncing, while 0x6000
        // halves to 0x3000 and stops.
        if (c.V0 != 0)
        {
            if ((int)c.S1 <= 0)
            {
                c.V1 = c.S1 >> 31;
            }
            else
            {
                c.V1 = c.S1 >> 31;
                c.V1 = c.S1 + c.V1;
                c.V0 = m.ReadU32(c.S0 + 128);
                c.S1 = (uint)((int)c.V1 >> 1);
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                m.WriteU32(c.S0 + 128, c.V0);
                c.V0 = ((int)c.S1 < 0x4000) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.S1 = 0;
                    m.WriteU32(c.S0 + 128, 0u);
                }
                c.V1 = m.ReadU32(c.S0 + 128);
                c.V0 = 0u - c.S1;
                m.WriteU32(c.S0 + 12, c.V0);
                m.WriteU32(c.S0 + 8, c.V1);
                goto CheckGround;
            }
            // A hit while S1 is zero or negative spawns an explosion, and the ground probe still
            // runs after it.
            c.A0 = 0;
            c.A1 = 0x655;
            c.RA = 0x801D55A4;
            EntityExplosionSpawn_no1(c, m0);
        }
    // Runs the same probe as the barrel routine. If bit 2 is set, the explosion is spawned at
    // once. Otherwise the timer at 124 counts down, and the explosion comes when its low 16 bits
    // reach zero.
    CheckGround:
        c.A0 = m.ReadU16(c.S0 + 2);
        c.V0 = m.ReadU16(c.S0 + 20);
        c.A1 = m.ReadU16(c.S0 + 6);
        if (c.V0 != 0)
            c.A0 = c.A0 + 16;
        else
            c.A0 = c.A0 - 16;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.A2 = c.SP + 16;
        c.V0 = 0x80040000;
        c.V0 = m.ReadU32(c.V0 - 0x3844);
        c.A3 = 0;
        c.RA = 0x801D55EC;
        Dispatcher.Call(c, m0, c.V0);
        c.V0 = m.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 2;
        if (c.V0 != 0)
        {
            c.A0 = 0;
        }
        else
        {
            c.A0 = 0;
            c.V0 = m.ReadU16(c.S0 + 124);
            c.V0 = c.V0 - 1;
            m.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
                goto Exit;
        }
        c.A1 = 0x655;
        c.RA = 0x801D5624;
        EntityExplosionSpawn_no1(c, m0);
    Exit:
        c.RA = m.ReadU32(c.SP + 64);
        c.S1 = m.ReadU32(c.SP + 60);
        c.S0 = m.ReadU32(c.SP + 56);
        c.SP += 72;
    }

    /// <summary>
    /// S2 points to a 12-byte record at 0x801833D0 + byte48*12. For example, byte 48 = 2 gives
    /// 0x801833E8. The record supplies the range bounds at offsets 0 and 2, the timer reload at 4,
    /// the slot count at 6, the threshold at 8, and the value copied to offset 36 of the new entity
    /// at 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMedusaHeadSpawner_no1(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        c.SP -= 32;
        m.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        m.WriteU32(c.SP + 24, c.S2);
        c.S2 = 0x80180000;
        c.S2 = c.S2 + 0x33D0;
        c.A0 = 0x801B0000;
        c.A0 = c.A0 + 0x4CB4;
        m.WriteU32(c.SP + 16, c.S0);
        c.S0 = 0x80070000;
        c.S0 = c.S0 + 0x3092;
        m.WriteU32(c.SP + 28, c.RA);
        c.V0 = m.ReadU8(c.S1 + 48);
        c.A1 = (uint)(short)m.ReadU16(c.S0);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.S2 = c.V1 + c.S2;
        c.RA = 0x801D5688;
        SoTN_main.FntPrint(c, m0);
        // If flag bit 0x100 is set, this entity is destroyed and nothing else runs.
        c.V0 = m.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0)
        {
            c.A0 = c.S1;
            c.RA = 0x801D56A4;
            DestroyEntity_no1(c, m0);
        }
        else
        {
            // On step 0 the entity is initialized from 0x8018095C and bit 0x2000 is cleared in the
            // flags word.
            c.V0 = m.ReadU16(c.S1 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x95C;
                c.RA = 0x801D56CC;
                InitializeEntity_no1(c, m0);
                c.V0 = m.ReadU32(c.S1 + 52);
                c.V1 = 0xFFFFDFFF;
                c.V0 = c.V0 & c.V1;
                m.WriteU32(c.S1 + 52, c.V0);
            }
            // Work continues only if the signed halfword at 0x80073092 lies within the record's
            // inclusive bounds. The signed halfword at 0x800733DE must also lie in 32..192.
            c.V1 = (uint)(short)m.ReadU16(c.S0);
            c.V0 = (uint)(short)m.ReadU16(c.S2);
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = (uint)(short)m.ReadU16(c.S2 + 2);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A0 = 0x80070000;
                    c.A0 = c.A0 + 0x33DE;
                    c.V1 = (uint)(short)m.ReadU16(c.A0);
                    c.V0 = ((int)c.V1 < 32) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = ((int)c.V1 < 193) ? 1u : 0u;
                    }
                    else
                    {
                        c.V0 = ((int)c.V1 < 193) ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            // A nonzero timer at 124 is decremented. At zero, an allocation is
                            // tried from 0x800791D8 up to that address plus 188*record[6]; for
                            // example, record[6]=3 covers 564 bytes.
                            c.V0 = m.ReadU16(c.S1 + 124);
                            if (c.V0 == 0)
                            {
                                c.A0 = c.A0 + 0x5DFA;
                            }
                            else
                            {
                                c.A0 = c.A0 + 0x5DFA;
                                c.V0 = m.ReadU16(c.S1 + 124);
                                c.V0 = c.V0 - 1;
                                goto StoreTimer;
                            }
                            c.V0 = (uint)(short)m.ReadU16(c.S2 + 6);
                            c.A1 = c.V0 << 1;
                            c.A1 = c.A1 + c.V0;
                            c.A1 = c.A1 << 4;
                            c.A1 = c.A1 - c.V0;
                            c.A1 = c.A1 << 2;
                            c.A1 = c.A1 + c.A0;
                            c.RA = 0x801D576C;
                            AllocEntity_no1(c, m0);
                            // A failed allocation stores timer 1, so the next update decrements it
                            // back to 0 and tries again.
                            c.S0 = c.V0;
                            if (c.S0 != 0)
                            {
                                // The new entity is cleared first. If rand()&15 is below
                                // record[8], it gets kind 91 with routine 0x801D5808; otherwise it
                                // gets kind 90 with 0x801D582C. For example, record[8]=4 selects
                                // kind 91 for 4 of the 16 values.
                                c.A0 = c.S0;
                                c.RA = 0x801D5780;
                                DestroyEntity_no1(c, m0);
                                c.RA = 0x801D5788;
                                SoTN_main.rand(c, m0);
                                c.V1 = (uint)(short)m.ReadU16(c.S2 + 8);
                                c.V0 = c.V0 & 15;
                                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                                if (c.V0 == 0)
                                {
                                    c.V0 = 91;
                                }
                                else
                                {
                                    c.V0 = 91;
                                    m.WriteU16(c.S0 + 38, (ushort)c.V0);
                                    c.V0 = 0x801D0000;
                                    c.V0 = c.V0 + 0x5808;
                                    m.WriteU32(c.S0 + 40, c.V0);
                                    goto SetupHead;
                                }
                                c.V0 = 90;
                                m.WriteU16(c.S0 + 38, (ushort)c.V0);
                                c.V0 = 0x801D0000;
                                c.V0 = c.V0 + 0x582C;
                                m.WriteU32(c.S0 + 40, c.V0);
                            // Copies record[10] to offset 36 of the new entity and reloads this
                            // entity's timer from record[4].
                            SetupHead:
                                c.V0 = m.ReadU16(c.S2 + 10);
                                m.WriteU16(c.S0 + 36, (ushort)c.V0);
                                c.V0 = m.ReadU16(c.S2 + 4);
                                m.WriteU16(c.S1 + 124, (ushort)c.V0);
                                goto Exit;
                            }
                            c.V0 = m.ReadU16(c.S1 + 124);
                            c.V0 = c.V0 + 1;
                        StoreTimer:
                            m.WriteU16(c.S1 + 124, (ushort)c.V0);
                        }
                    }
                }
            }
        }
    Exit:
        c.RA = m.ReadU32(c.SP + 28);
        c.S2 = m.ReadU32(c.SP + 24);
        c.S1 = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Writes 1 to the halfword at offset 48 of the entity in A0 and then runs
    /// EntityMedusaHeadBlue_no1 on the same entity. The 24-byte frame only saves RA.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMedusaHeadYellow_no1(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        c.SP -= 24;
        c.V0 = 1;
        m.WriteU32(c.SP + 16, c.RA);
        m.WriteU16(c.A0 + 48, (ushort)c.V0);
        c.RA = 0x801D581C;
        EntityMedusaHeadBlue_no1(c, m0);
        c.RA = m.ReadU32(c.SP + 16);
        c.SP += 24;
    }
}
