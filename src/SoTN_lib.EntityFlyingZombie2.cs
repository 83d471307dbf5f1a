/*
 * Runs one update pass for an entity whose address arrives in A0, driving it through a step-based
 * state machine stored in that entity's memory. Two checks up front can force the step to 3 or 7,
 * based on the byte at 0x81, the low bits of 0x48 and bit 0x100 of the word at 0x34. The halfword
 * at 0x2C then selects a handler through an address table, and the halfword at 0x2E acts as a
 * sub-step inside several handlers. The handlers adjust the word at 0x8, run countdowns at 0x7C
 * and 0x7E, spawn entities through AllocEntity_lib and CreateEntityFromEntity_lib, and advance or
 * reset the step fields so the next call resumes where this one stopped. S0–S3 and RA are saved in
 * a 0x28-byte stack frame and restored at the common exit L_801CA070.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_lib
{
    /// <summary>
    /// Works only through CpuContext registers and memory: A0 carries the entity address in, and
    /// the results are the writes to that entity, to spawned entities and to the stack.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFlyingZombie2(CpuContext c, IMemory m)
    {
        // Every read and write below goes through this cast, so m must be a PSMemory.
        PSMemory a = (PSMemory)m;
        // Reserves a 0x28-byte frame. The saves below fill offsets 0x10–0x20, and the exit at
        // L_801CA070 restores them and pops the frame.
        c.SP -= 0x28;
        a.WriteU32(c.SP + 0x14, c.S1);
        // S1 holds the entity address for the rest of the method, and the field offsets below are
        // relative to it.
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x20, c.RA);
        a.WriteU32(c.SP + 0x1C, c.S3);
        a.WriteU32(c.SP + 0x18, c.S2);
        a.WriteU32(c.SP + 0x10, c.S0);
        // When the byte at 0x81 is zero and either low bit of 0x48 is set, the step is forced to 3
        // unless it is already 3. When 0x81 is nonzero, this whole block is skipped.
        c.V0 = a.ReadU8(c.S1 + 0x81);
        if (c.V0 == 0)
        {
            c.V0 = a.ReadU8(c.S1 + 0x48);
            c.V0 = c.V0 & 3;
            if (c.V0 == 0)
            {
                c.V0 = 3;
            }
            else
            {
                c.V0 = 3;
                c.V1 = a.ReadU16(c.S1 + 0x2C);
                if (c.V1 != c.V0)
                {
                    // Entering step 3: clears 0x3C and copies into 0x3E the halfword at offset
                    // 0x25C of the structure whose pointer is stored at 0x8003C808 (0x80040000 −
                    // 0x37F8). It then calls SetStep_lib with 3 and PlaySfxPositional_lib with
                    // 0x714.
                    a.WriteU16(c.S1 + 0x3C, 0);
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 0x37F8);
                    c.V0 = a.ReadU16(c.V0 + 0x25C);
                    c.A0 = 3;
                    a.WriteU16(c.S1 + 0x3E, (ushort)(c.V0 & 0xFFFF));
                    c.RA = 0x801C98E0;
                    SetStep_lib(c, m);
                    c.A0 = 0x714;
                    c.RA = 0x801C98E8;
                    PlaySfxPositional_lib(c, m);
                }
            }
        }
        // Bit 0x100 of the word at 0x34 is a second trigger. With 0x81 clear it repeats the step-3
        // entry; with 0x81 set it forces step 7 instead.
        c.V0 = a.ReadU32(c.S1 + 0x34);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0)
        {
            c.V0 = a.ReadU8(c.S1 + 0x81);
            if (c.V0 != 0)
            {
                c.V0 = 7;
            }
            else
            {
                // Clearing bit 0x100 (mask 0xFFFFFEFF) means this path fires once each time the
                // bit is set. The jump to L_801C9968 re-reads the step afterwards.
                c.V0 = 7;
                c.V0 = a.ReadU32(c.S1 + 0x34);
                c.V1 = 0xFFFFFEFF;
                a.WriteU16(c.S1 + 0x3C, 0);
                c.V0 = c.V0 & c.V1;
                a.WriteU32(c.S1 + 0x34, c.V0);
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x37F8);
                c.V0 = a.ReadU16(c.V0 + 0x25C);
                c.A0 = 3;
                a.WriteU16(c.S1 + 0x3E, (ushort)(c.V0 & 0xFFFF));
                c.RA = 0x801C993C;
                SetStep_lib(c, m);
                c.A0 = 0x714;
                c.RA = 0x801C9944;
                PlaySfxPositional_lib(c, m);
                goto L_801C9968;
            }
            // Already in step 7: the in-range test is computed from the current step and control
            // joins the table check directly, without calling SetStep_lib.
            c.V1 = a.ReadU16(c.S1 + 0x2C);
            if (c.V1 == c.V0)
            {
                c.V0 = (c.V1 < 0x11 ? 1U : 0U);
                goto L_801C9970;
            }
            c.V0 = (c.V1 < 0x11 ? 1U : 0U);
            // Not yet in step 7: clears 0x3C and calls SetStep_lib with 7, then falls through to
            // re-read the step.
            a.WriteU16(c.S1 + 0x3C, 0);
            c.A0 = 7;
            c.RA = 0x801C9968;
            SetStep_lib(c, m);
        }
        L_801C9968:
        c.V1 = a.ReadU16(c.S1 + 0x2C);
        c.V0 = (c.V1 < 0x11 ? 1U : 0U);
        // Steps 0 to 16 index the handler table. A step of 0x11 or more skips every handler and
        // goes straight to the exit.
        L_801C9970:
        if (c.V0 == 0)
        {
            c.V0 = (c.V1 << 2);
        }
        else
        {
            // Each table entry is a 4-byte address at 0x801ADAE8 + step × 4 (0x801B0000 − 0x2518).
            // For example, step 2 reads the word at 0x801ADAF0.
            c.V0 = (c.V1 << 2);
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 0x2518);
            uint b = c.V0;
            // The comparisons form a small search tree over the known handler addresses. A match
            // jumps to the label of the same address below, and the address 0x801CA070 goes
            // straight to the exit.
            if (b <= 0x801C9C44)
            {
                if (b <= 0x801C99D0)
                {
                    if (b == 0x801C9994)
                    {
                        goto L_801C9994;
                    }
                    if (b == 0x801C99D0)
                    {
                        goto L_801C99D0;
                    }
                }
                else
                {
                    if (b == 0x801C99F8)
                    {
                        goto L_801C99F8;
                    }
                    if (b == 0x801C9B3C)
                    {
                        goto L_801C9B3C;
                    }
                    if (b == 0x801C9C44)
                    {
                        goto L_801C9C44;
                    }
                }
            }
            else if (b <= 0x801C9DE0)
            {
                if (b == 0x801C9DB0)
                {
                    goto L_801C9DB0;
                }
                if (b == 0x801C9DE0)
                {
                    goto L_801C9DE0;
                }
            }
            else
            {
                if (b == 0x801C9F84)
                {
                    goto L_801C9F84;
                }
                if (b == 0x801C9FCC)
                {
                    goto L_801C9FCC;
                }
                if (b == 0x801CA070)
                {
                    goto L_801CA070;
                }
            }
            // An address that matches no label is run through Dispatcher.Call, and this method
            // returns immediately after it.
            Dispatcher.Call(c, m, c.V0);
            return;
            // Handler for first-time setup: calls InitializeEntity_lib with 0x80180878, sets 0x10
            // to 1 and 0x12 to 10, and lowers 0x24 by 2. It then creates a type-0x1C entity from
            // this one at the address 0xBC bytes past it; that same address is later passed to
            // DestroyEntity_lib in sub-step 2 of the L_801C9C44 handler.
            L_801C9994:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x878;
            c.S0 = 1;
            c.RA = 0x801C99A4;
            InitializeEntity_lib(c, m);
            c.A0 = 0x1C;
            c.A1 = c.S1;
            c.A2 = c.S1 + 0xBC;
            c.V0 = a.ReadU16(c.S1 + 0x24);
            c.V1 = 10U;
            a.WriteU16(c.S1 + 0x10, (ushort)(c.S0 & 0xFFFF));
            a.WriteU16(c.S1 + 0x12, (ushort)(c.V1 & 0xFFFF));
            c.V0 = c.V0 - 2;
            a.WriteU16(c.S1 + 0x24, (ushort)(c.V0 & 0xFFFF));
            c.RA = 0x801C99CC;
            CreateEntityFromEntity_lib(c, m);
            // Relies on S0 still holding 1 after the two calls. After writing 0x56, control falls
            // into the next handler in the same pass.
            a.WriteU16(c.S1 + 0x56, (ushort)(c.S0 & 0xFFFF));
            // Handler that waits until UnkCollisionFunc3_lib, given 0x8018280C, returns a value
            // with bit 0 set. It then clears the sub-step at 0x2E and advances the step by one
            // through L_801C9DD4.
            L_801C99D0:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x280C;
            c.RA = 0x801C99E0;
            UnkCollisionFunc3_lib(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                goto L_801CA070;
            }
            c.V0 = a.ReadU16(c.S1 + 0x2C);
            a.WriteU16(c.S1 + 0x2E, 0);
            goto L_801C9DD4;
            // Handler with sub-steps: 0 picks a direction and 1 moves. Any other sub-step value
            // does nothing.
            L_801C99F8:
            c.V1 = a.ReadU16(c.S1 + 0x2E);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    goto L_801CA070;
                }
                goto L_801C9A4C;
            }
            c.RA = 0x801C9A20;
            // The result of the routine at 0x801C29A4 sets the direction at 0x14: bit 0 clear
            // gives 1, and bit 0 set gives 0.
            Dispatcher.Call(c, m, 0x801C29A4);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            a.WriteU16(c.S1 + 0x14, (ushort)(c.V0 & 0xFFFF));
            // The word at 0x8 becomes 0x2000 when 0x14 is 1 and 0xFFFFE000 (−0x2000) when it is 0.
            // The sub-step then moves to 1.
            c.V0 = a.ReadU16(c.S1 + 0x14);
            if (c.V0 != 0)
            {
                c.V0 = 0x2000;
            }
            else
            {
                c.V0 = 0x2000;
                c.V0 = 0xFFFFE000;
            }
            a.WriteU32(c.S1 + 0x8, c.V0);
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 1;
            goto L_801C9F40;
            // Sub-step 1 animates with 0x8018283C, calls UnkCollisionFunc2_lib with 0x80182834,
            // and passes the direction at 0x14 to CheckColliderOffsets_lib with 0x8018282C. A
            // nonzero result zeroes 0x8.
            L_801C9A4C:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x283C;
            c.A1 = c.S1;
            c.RA = 0x801C9A60;
            AnimateEntity_lib(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2834;
            c.RA = 0x801C9A70;
            UnkCollisionFunc2_lib(c, m);
            c.A1 = a.ReadU16(c.S1 + 0x14);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x282C;
            c.RA = 0x801C9A84;
            CheckColliderOffsets_lib(c, m);
            if (c.V0 != 0)
            {
                a.WriteU32(c.S1 + 0x8, 0);
            }
            // The counter at 0x7C counts up while its old value is 0x80 or less. Once the old
            // value is 0x81, it is reset to 0 and the sub-step drops back to 0, so counting from 0
            // the 130th pass re-picks the direction.
            c.V0 = a.ReadU16(c.S1 + 0x7C);
            c.V1 = c.V0 + 1;
            c.V0 = (c.V0 < 0x81 ? 1U : 0U);
            if (c.V0 != 0)
            {
                a.WriteU16(c.S1 + 0x7C, (ushort)(c.V1 & 0xFFFF));
            }
            else
            {
                a.WriteU16(c.S1 + 0x7C, (ushort)(c.V1 & 0xFFFF));
                c.V0 = a.ReadU16(c.S1 + 0x2E);
                a.WriteU16(c.S1 + 0x7C, 0);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S1 + 0x2E, (ushort)(c.V0 & 0xFFFF));
            }
            // While the signed halfword at 0x56 is 7, 0x8 moves 0x200 against the direction at
            // 0x14 (subtracted when 0x14 is set). When 0x56 is 8, it moves 0x200 the other way, so
            // one pass at each value cancels out.
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x56);
            c.V0 = 7;
            if (c.V1 != c.V0)
            {
                c.V0 = 8;
            }
            else
            {
                c.V0 = 8;
                c.V0 = a.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU32(c.S1 + 0x8);
                    c.V0 = c.V0 - 512;
                }
                else
                {
                    c.V0 = a.ReadU32(c.S1 + 0x8);
                    c.V0 = c.V0 + 0x200;
                }
                a.WriteU32(c.S1 + 0x8, c.V0);
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x56);
                c.V0 = 8;
            }
            if (c.V1 != c.V0)
            {
                goto L_801CA070;
            }
            c.V0 = a.ReadU16(c.S1 + 0x14);
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU32(c.S1 + 0x8);
                c.V0 = c.V0 + 0x200;
                a.WriteU32(c.S1 + 0x8, c.V0);
                goto L_801CA070;
            }
            c.V0 = a.ReadU32(c.S1 + 0x8);
            c.V0 = c.V0 - 512;
            a.WriteU32(c.S1 + 0x8, c.V0);
            goto L_801CA070;
            // Handler whose sub-step 0 plays sound 0x716 and sets the byte at 0x81 to 1. After
            // that, the top checks no longer force step 3, and bit 0x100 forces step 7 instead. It
            // then spawns two entities.
            L_801C9B3C:
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0)
            {
                c.A0 = 0x716;
                c.RA = 0x801C9B54;
                PlaySfxPositional_lib(c, m);
                c.V0 = 1;
                a.WriteU8(c.S1 + 0x81, (byte)(c.V0 & 0xFF));
                c.S2 = 0;
                c.S3 = 0x80080000;
                c.S3 = c.S3 - 0x27A8;
                c.A0 = c.S3;
                // Runs twice, with S2 = 0 and then 1. Each pass calls AllocEntity_lib with
                // 0x8007D858 and 0x8007EFD8 and skips the child setup when it returns 0.
                // Interrupts.Poll runs at the top of each pass.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A1 = c.S3 + 0x1780;
                    c.RA = 0x801C9B74;
                    AllocEntity_lib(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 0x1E;
                    }
                    else
                    {
                        c.A0 = 0x1E;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801C9B8C;
                        CreateEntityFromEntity_lib(c, m);
                        // Each child gets 0x14 = S2 and has its halfword at 0x2 shifted by 4 −
                        // 8·S2: +4 for the first child and −4 for the second.
                        c.V1 = a.ReadU16(c.S0 + 0x2);
                        c.V0 = (c.S2 << 3);
                        a.WriteU16(c.S0 + 0x14, (ushort)(c.S2 & 0xFFFF));
                        c.V1 = c.V1 + 4;
                        c.V1 = c.V1 - c.V0;
                        a.WriteU16(c.S0 + 0x2, (ushort)(c.V1 & 0xFFFF));
                    }
                    c.S2 = c.S2 + 1;
                    c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A0 = c.S3;
                    continue;
                }
                // Setting 0xE8 to 2, clearing 0xF8 and advancing the sub-step means the spawning
                // happens only once.
                c.A0 = c.S3;
                c.V1 = a.ReadU16(c.S1 + 0x2E);
                c.V0 = 2;
                a.WriteU16(c.S1 + 0xE8, (ushort)(c.V0 & 0xFFFF));
                a.WriteU16(c.S1 + 0xF8, 0);
                c.V1 = c.V1 + 1;
                a.WriteU16(c.S1 + 0x2E, (ushort)(c.V1 & 0xFFFF));
            }
            // Animation with 0x80182874 runs on every pass. Only when AnimateEntity_lib returns 0
            // does the handler rewrite fields on this entity and call SetStep_lib with 5.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2874;
            c.A1 = c.S1;
            c.RA = 0x801C9BDC;
            AnimateEntity_lib(c, m);
            if (c.V0 != 0)
            {
                c.A1 = 3;
                goto L_801CA070;
            }
            c.A1 = 3;
            // 0xC2 gets 0x6 − 26, 0xE8 gets 3, and 0xD0 copies the direction. Bit 0x100 of the
            // word at 0xF0 is cleared. 0x56 becomes 0x12, and 0x3E takes the halfword at offset
            // 0x234 of the structure pointed to from 0x8003C808.
            c.V0 = a.ReadU16(c.S1 + 0x6);
            c.V1 = a.ReadU16(c.S1 + 0x14);
            c.V0 = c.V0 - 26;
            a.WriteU16(c.S1 + 0xC2, (ushort)(c.V0 & 0xFFFF));
            c.V0 = a.ReadU32(c.S1 + 0xF0);
            a.WriteU16(c.S1 + 0xE8, (ushort)(c.A1 & 0xFFFF));
            a.WriteU16(c.S1 + 0xEA, 0);
            a.WriteU16(c.S1 + 0xCC, 0);
            a.WriteU16(c.S1 + 0xCE, 0);
            a.WriteU16(c.S1 + 0xD0, (ushort)(c.V1 & 0xFFFF));
            c.V1 = 0xFFFFFEFF;
            c.V0 = c.V0 & c.V1;
            a.WriteU32(c.S1 + 0xF0, c.V0);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x37F8);
            c.A0 = 5;
            c.V1 = a.ReadU16(c.V0 + 0x234);
            c.V0 = 0x12;
            a.WriteU16(c.S1 + 0x56, (ushort)(c.V0 & 0xFFFF));
            a.WriteU16(c.S1 + 0x3C, (ushort)(c.A1 & 0xFFFF));
            a.WriteU16(c.S1 + 0x3E, (ushort)(c.V1 & 0xFFFF));
            c.RA = 0x801C9C3C;
            SetStep_lib(c, m);
            goto L_801CA070;
            // Handler with sub-steps 0 (setup), 1 (wait) and 2 (spawn). Other values leave it
            // idle.
            L_801C9C44:
            c.V1 = a.ReadU16(c.S1 + 0x2E);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = 3;
                        goto L_801C9C80;
                    }
                    c.V0 = 3;
                    goto L_801CA070;
                }
                c.V0 = 2;
                if (c.V1 != c.V0)
                {
                    goto L_801CA070;
                }
                goto L_801C9D10;
                // Sub-step 0 sets the byte at 0x81, starts the 0x7C countdown at 8, clears 0x7E
                // for sub-step 2, and moves to sub-step 1.
                L_801C9C80:
                c.A0 = a.ReadU16(c.S1 + 0x2E);
                a.WriteU16(c.S1 + 0xE8, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x10;
                a.WriteU16(c.S1 + 0x112, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 1;
                a.WriteU8(c.S1 + 0x81, (byte)(c.V0 & 0xFF));
                c.V0 = 0x12;
                a.WriteU16(c.S1 + 0x56, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 8;
                a.WriteU16(c.S1 + 0x7C, (ushort)(c.V0 & 0xFFFF));
                c.V0 = a.ReadU16(c.S1 + 0x14);
                c.V1 = a.ReadU16(c.S1 + 0x6);
                a.WriteU16(c.S1 + 0x10C, 0);
                a.WriteU16(c.S1 + 0x10E, 0);
                a.WriteU16(c.S1 + 0x7E, 0);
                c.A0 = c.A0 + 1;
                a.WriteU16(c.S1 + 0xD0, (ushort)(c.V0 & 0xFFFF));
                c.V0 = a.ReadU16(c.S1 + 0xE0);
                c.V1 = c.V1 - 10;
                a.WriteU16(c.S1 + 0xC2, (ushort)(c.V1 & 0xFFFF));
                a.WriteU16(c.S1 + 0x2E, (ushort)(c.A0 & 0xFFFF));
                c.V0 = c.V0 - 8;
                a.WriteU16(c.S1 + 0xE0, (ushort)(c.V0 & 0xFFFF));
                goto L_801CA070;
            }
            // Sub-step 1: the countdown starting at 8 reaches 0 on the eighth pass. The count is
            // masked to 16 bits, so a 0 here would wrap to 0xFFFF rather than end the wait.
            c.V0 = a.ReadU16(c.S1 + 0x7C);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S1 + 0x7C, (ushort)(c.V0 & 0xFFFF));
            c.V0 = (c.V0 & 0xFFFF);
            if (c.V0 != 0)
            {
                c.V1 = 2;
                goto L_801CA070;
            }
            c.V1 = 2;
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            a.WriteU16(c.S1 + 0x7E, 0);
            a.WriteU16(c.S1 + 0x7C, (ushort)(c.V1 & 0xFFFF));
            goto L_801C9F3C;
            // Sub-step 2 creates one type-2 child each time 0x7C reaches 0, setting the child's
            // 0x30 to 1 and lowering its 0x6 by 8 × 0x7E. Traced from 0x7C = 2: after 2 passes a
            // child appears at offset 0, and after 6 more a child appears at −8. With 0x7E now 2,
            // the handler plays sound 0x694, destroys the entity at S1 + 0xBC and calls
            // SetStep_lib with 5.
            L_801C9D10:
            c.V0 = a.ReadU16(c.S1 + 0x7C);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S1 + 0x7C, (ushort)(c.V0 & 0xFFFF));
            c.V0 = (c.V0 & 0xFFFF);
            if (c.V0 != 0)
            {
                goto L_801CA070;
            }
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C9D38;
            AllocEntity_lib(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801C9D50;
                CreateEntityFromEntity_lib(c, m);
                c.V0 = 1;
                a.WriteU16(c.S0 + 0x30, (ushort)(c.V0 & 0xFFFF));
                c.V0 = a.ReadU16(c.S1 + 0x7E);
                c.V1 = a.ReadU16(c.S0 + 0x6);
                c.V0 = (c.V0 << 3);
                c.V1 = c.V1 - c.V0;
                a.WriteU16(c.S0 + 0x6, (ushort)(c.V1 & 0xFFFF));
            }
            // 0x7E increases even when AllocEntity_lib returned 0, so a missing slot skips that
            // child instead of retrying.
            c.V0 = a.ReadU16(c.S1 + 0x7E);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 0x7E, (ushort)(c.V0 & 0xFFFF));
            c.V0 = a.ReadU16(c.S1 + 0x7E);
            c.V1 = 6;
            c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                a.WriteU16(c.S1 + 0x7C, (ushort)(c.V1 & 0xFFFF));
                goto L_801CA070;
            }
            a.WriteU16(c.S1 + 0x7C, (ushort)(c.V1 & 0xFFFF));
            c.A0 = 0x694;
            c.RA = 0x801C9D98;
            PlaySfxPositional_lib(c, m);
            c.A0 = c.S1 + 0xBC;
            c.RA = 0x801C9DA0;
            DestroyEntity_lib(c, m);
            c.A0 = 5;
            c.RA = 0x801C9DA8;
            SetStep_lib(c, m);
            goto L_801CA070;
            // Handler that waits for AnimateEntity_lib with 0x8018288C to return 0, then clears
            // 0x50 and 0x52 and advances the step by one.
            L_801C9DB0:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x288C;
            c.A1 = c.S1;
            c.RA = 0x801C9DC0;
            AnimateEntity_lib(c, m);
            if (c.V0 != 0)
            {
                goto L_801CA070;
            }
            c.V0 = a.ReadU16(c.S1 + 0x2C);
            a.WriteU16(c.S1 + 0x50, 0);
            a.WriteU16(c.S1 + 0x52, 0);
            // Shared tail: V0 holds the current step on entry, so this stores step + 1 and leaves
            // 0x2E as the caller set it.
            L_801C9DD4:
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 0x2C, (ushort)(c.V0 & 0xFFFF));
            goto L_801CA070;
            // Handler with sub-steps 0 (choose), 1 (move) and 2 (animate and turn). S0 keeps the
            // sub-step value across the calls and is compared with 0x56 in sub-step 1.
            L_801C9DE0:
            c.S0 = a.ReadU16(c.S1 + 0x2E);
            c.V0 = 1;
            if (c.S0 == c.V0)
            {
                c.V0 = (uint)((int)c.S0 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.S0 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.S0 != 0)
                    {
                        goto L_801CA070;
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.S0 != c.V0)
                    {
                        goto L_801CA070;
                    }
                    goto L_801C9F4C;
                }
                // Sub-step 0: Random_lib & 3 picks one of four halfwords in the table at
                // 0x80182898, at offset (r & 3) × 2, as the 0x7C countdown. For example, r & 3 = 2
                // reads 0x8018289C.
                c.RA = 0x801C9E24;
                Random_lib(c, m);
                c.V0 = c.V0 & 3;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 0x2898);
                c.V1 = a.ReadU16(c.S1 + 0x14);
                if (c.V1 == 0)
                {
                    a.WriteU16(c.S1 + 0x7C, (ushort)(c.V0 & 0xFFFF));
                }
                else
                {
                    a.WriteU16(c.S1 + 0x7C, (ushort)(c.V0 & 0xFFFF));
                    // The word at 0x8 becomes 0x1000 when 0x14 is set and 0xFFFFF000 (−0x1000)
                    // otherwise.
                    c.V0 = 0x1000;
                    goto L_801C9E50;
                }
                c.V0 = 0xFFFFF000;
                L_801C9E50:
                a.WriteU32(c.S1 + 0x8, c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 + 1;
                goto L_801C9F40;
            }
            // Sub-step 1 uses the same collision sequence as sub-step 1 of L_801C99F8, but
            // animates with 0x80182854.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2854;
            c.A1 = c.S1;
            c.RA = 0x801C9E74;
            AnimateEntity_lib(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2834;
            c.RA = 0x801C9E84;
            UnkCollisionFunc2_lib(c, m);
            c.A1 = a.ReadU16(c.S1 + 0x14);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x282C;
            c.RA = 0x801C9E98;
            CheckColliderOffsets_lib(c, m);
            if (c.V0 != 0)
            {
                a.WriteU32(c.S1 + 0x8, 0);
            }
            // S0 is 1 here, so this tests 0x56 == 1, where 0x8 moves 0xA0 against the direction.
            // At 0x56 == 2, it moves 0xA0 back.
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x56);
            if (c.V0 == c.S0)
            {
                c.V0 = a.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU32(c.S1 + 0x8);
                    c.V0 = c.V0 - 0xA0;
                }
                else
                {
                    c.V0 = a.ReadU32(c.S1 + 0x8);
                    c.V0 = c.V0 + 0xA0;
                }
                a.WriteU32(c.S1 + 0x8, c.V0);
            }
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x56);
            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                c.V0 = a.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU32(c.S1 + 0x8);
                    c.V0 = c.V0 + 0xA0;
                }
                else
                {
                    c.V0 = a.ReadU32(c.S1 + 0x8);
                    c.V0 = c.V0 - 0xA0;
                }
                a.WriteU32(c.S1 + 0x8, c.V0);
            }
            // When the countdown reaches 0, 0x50 and 0x52 are cleared and the sub-step goes to 2
            // through L_801C9F3C.
            c.V0 = a.ReadU16(c.S1 + 0x7C);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S1 + 0x7C, (ushort)(c.V0 & 0xFFFF));
            c.V0 = (c.V0 & 0xFFFF);
            if (c.V0 != 0)
            {
                goto L_801CA070;
            }
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            a.WriteU16(c.S1 + 0x50, 0);
            a.WriteU16(c.S1 + 0x52, 0);
            // Shared tails: L_801C9F3C adds one to the sub-step held in V0, and L_801C9F40 stores
            // V0 into 0x2E as given.
            L_801C9F3C:
            c.V0 = c.V0 + 1;
            L_801C9F40:
            a.WriteU16(c.S1 + 0x2E, (ushort)(c.V0 & 0xFFFF));
            goto L_801CA070;
            // Sub-step 2 waits for AnimateEntity_lib with 0x80182868 to return 0. A random bit
            // then becomes the new direction at 0x14, and the sub-step returns to 0, restarting
            // the choose–move cycle.
            L_801C9F4C:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2868;
            c.A1 = c.S1;
            c.RA = 0x801C9F60;
            AnimateEntity_lib(c, m);
            if (c.V0 != 0)
            {
                goto L_801CA070;
            }
            c.RA = 0x801C9F70;
            Random_lib(c, m);
            c.V0 = c.V0 & 1;
            a.WriteU16(c.S1 + 0x14, (ushort)(c.V0 & 0xFFFF));
            a.WriteU16(c.S1 + 0x50, 0);
            a.WriteU16(c.S1 + 0x52, 0);
            goto L_801CA06C;
            // Handler that creates one type-2 child with 0x30 = 2 when a slot is available, plays
            // sound 0x694, and passes this entity itself to DestroyEntity_lib.
            L_801C9F84:
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C9F94;
            AllocEntity_lib(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801C9FAC;
                CreateEntityFromEntity_lib(c, m);
                c.V0 = 2;
                a.WriteU16(c.S0 + 0x30, (ushort)(c.V0 & 0xFFFF));
            }
            c.A0 = 0x694;
            c.RA = 0x801C9FBC;
            PlaySfxPositional_lib(c, m);
            c.A0 = c.S1;
            c.RA = 0x801C9FC4;
            DestroyEntity_lib(c, m);
            goto L_801CA070;
            // Handler that passes the signed value at 0x56 to FntPrint with the format data at
            // 0x801ADAD8. It then adjusts 0x56 from bits of the halfword at 0x80097498.
            L_801C9FCC:
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 0x56);
            c.A0 = 0x801B0000;
            c.A0 = c.A0 - 0x2528;
            c.RA = 0x801C9FE0;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000;
            c.V0 = a.ReadU16(c.V0 + 0x7498);
            c.V0 = c.V0 & 0x80;
            // Bit 0x80 raises 0x56 by one, latched through bit 0 of 0x30, so a bit that stays set
            // counts only once. The latch clears only on a pass where the bit is clear, and while
            // it is latched the handler exits here without checking bit 0x20.
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S1 + 0x30);
                if (c.V0 != 0)
                {
                    goto L_801CA070;
                }
                c.V0 = a.ReadU16(c.S1 + 0x56);
                c.V1 = a.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 | 1;
                a.WriteU16(c.S1 + 0x56, (ushort)(c.V0 & 0xFFFF));
                a.WriteU16(c.S1 + 0x30, (ushort)(c.V1 & 0xFFFF));
            }
            else
            {
                a.WriteU16(c.S1 + 0x30, 0);
            }
            c.V0 = 0x80090000;
            c.V0 = a.ReadU16(c.V0 + 0x7498);
            c.V0 = c.V0 & 0x20;
            // Bit 0x20 lowers 0x56 by one with the same latching, using 0x2E as the latch.
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S1 + 0x2E);
                if (c.V0 != 0)
                {
                    goto L_801CA070;
                }
                c.V0 = a.ReadU16(c.S1 + 0x56);
                c.V1 = a.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 | 1;
                a.WriteU16(c.S1 + 0x56, (ushort)(c.V0 & 0xFFFF));
                a.WriteU16(c.S1 + 0x2E, (ushort)(c.V1 & 0xFFFF));
                goto L_801CA070;
            }
            // Reached when bit 0x20 is clear in the handler above, or from sub-step 2 of
            // L_801C9DE0. It resets 0x2E to 0.
            L_801CA06C:
            a.WriteU16(c.S1 + 0x2E, 0);
        }
        // Common exit: restores RA and S0–S3 from the frame and releases its 0x28 bytes.
        L_801CA070:
        c.RA = a.ReadU32(c.SP + 0x20);
        c.S3 = a.ReadU32(c.SP + 0x1C);
        c.S2 = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x28;
        return;
    }
}
