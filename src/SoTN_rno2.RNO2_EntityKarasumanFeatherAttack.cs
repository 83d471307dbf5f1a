/*
 * Two per-frame entity update routines that run on an emulated CPU context and memory. Each takes
 * the entity pointer in A0, keeps it in S1 across calls and saves its callee-saved registers in a
 * 0x20-byte stack frame. Each uses the u16 at entity+0x2C as its step counter. The first gives an
 * entity a random direction and speed, then updates it each frame. When bit 0x100 of its +0x34
 * word is set, it spawns a second entity and destroys itself. The second is a seven-step state
 * machine dispatched through an address table.
 */
using Recompiled;

using System.Runtime;
using System.Runtime.CompilerServices;

using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static partial class SoTN_rno2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_EntityKarasumanFeatherAttack(CpuContext c, IMemory m)
        {
            // The stack frame and register saves must be undone in the same order at L1, because
            // callers expect S0, S1 and RA back intact.
            var a = (PSMemory)m;
            c.SP -= (0x20);
            a.WriteU32((c.SP + 0x14), (c.S1));
            c.S1 = c.A0;
            a.WriteU32((c.SP + 0x18), (c.RA));
            a.WriteU32((c.SP + 0x10), (c.S0));
            // Step 0 runs the setup below and then falls into L0. Step 1 jumps straight to L0. Any
            // other step returns without doing anything.
            c.V1 = a.ReadU16((c.S1 + 0x2C));
            if (c.V1 == 0)
            {
                c.V0 = (1);
            }
            else
            {
                c.V0 = (1);
                if (c.V1 != c.V0) goto L1;
                goto L0;
            }
            c.A0 = (0x80180000);
            c.A0 = (c.A0 + 0x928);
            c.RA = (0x801C5F58);
            RNO2_InitializeEntity(c, m);
            c.V0 = a.ReadU8((c.S1 + 0x19));
            c.V1 = (0x3B);
            // The entity is initialized first, and these fields are written afterwards, so the
            // initialization cannot overwrite them.
            a.WriteU16((c.S1 + 0x56), (ushort)c.V1);
            c.V0 = c.V0 | (0x4);
            a.WriteU8((c.S1 + 0x19), (byte)c.V0);
            c.RA = (0x801C5F70);
            Random_rno2(c, m);
            // When the random low bit is set, +0x14 becomes 1. When it is clear, +0x14 keeps
            // whatever the initialization left there, and that value picks the direction below.
            c.V0 = c.V0 & (0x1);
            if (c.V0 == 0)
            {
                c.V0 = (1);
            }
            else
            {
                c.V0 = (1);
                a.WriteU16((c.S1 + 0x14), (ushort)c.V0);
            }
            c.RA = (0x801C5F88);
            Random_rno2(c, m);
            c.V0 = (c.V0 << 0x2);
            // Example: a random result of 0x80 gives 0x200 - 0x200 = 0. If +0x14 is zero, the
            // angle becomes 0x800 - 0 = 0x800. +0x1E always receives the unmirrored value.
            c.V1 = (c.V0 - 0x200);
            c.V0 = a.ReadU16((c.S1 + 0x14));
            c.S0 = c.V1;
            if (c.V0 != 0)
            {
                a.WriteU16((c.S1 + 0x1E), (ushort)c.S0);
            }
            else
            {
                a.WriteU16((c.S1 + 0x1E), (ushort)c.S0);
                c.V0 = (0x800);
                c.S0 = c.V0 - c.V1;
            }
            // The shift pair sign-extends the angle to 16 bits, so a negative offset such as
            // -0x200 stays negative when passed to rcos and rsin.
            c.S0 = c.S0 << 0x10;
            c.S0 = (uint)((int)c.S0 >> 0x10);
            c.A0 = c.S0;
            c.RA = (0x801C5FB8);
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // (r << 1) + r, shifted left by 5, is r * 96. A result of 4096 would store 393216.
            c.V1 = c.V0 << 0x1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 0x5;
            a.WriteU32((c.S1 + 0x8), (c.V1));
            c.RA = (0x801C5FD0);
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V1 = c.V0 << 0x1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 0x5;
            // Vertical speed is negated, so a positive sine result gives a negative +0xC.
            c.V1 = 0 - c.V1;
            a.WriteU32((c.S1 + 0xC), (c.V1));
            c.RA = (0x801C5FEC);
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 0x5;
            c.V1 = a.ReadU16((c.S1 + 0x2));
            // The arithmetic shift keeps the sign, so the nudge is r * 32 / 4096, or r / 128. A
            // result of 4096 adds 32 to the u16 at +0x2.
            c.V0 = (uint)((int)c.V0 >> 0xC);
            c.V1 = c.V1 + c.V0;
            a.WriteU16((c.S1 + 0x2), (ushort)c.V1);
            c.RA = (0x801C6008);
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 0x5;
            c.V0 = 0 - c.V0;
            c.V1 = a.ReadU16((c.S1 + 0x6));
            c.V0 = (uint)((int)c.V0 >> 0xC);
            c.V1 = c.V1 + c.V0;
            a.WriteU16((c.S1 + 0x6), (ushort)c.V1);
L0:
            c.RA = (0x801C6028);
            // L0 is reached on the setup frame and on every step-1 frame.
            func_801BA4BC(c, m);
            c.V0 = a.ReadU32((c.S1 + 0x34));
            c.V0 = c.V0 & (0x100);
            if (c.V0 != 0)
            {
                c.A0 = (0x80080000);
                c.A0 = c.A0 - 0x27A8;
                c.A1 = c.A0 + 0x1780;
                c.RA = (0x801C604C);
                // The pointer 0x8007D858 and its end 0x1780 bytes later are passed to the
                // allocator. A zero return means no entity was allocated, and the spawn is
                // skipped.
                RNO2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = (2);
                }
                else
                {
                    c.A0 = (2);
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = (0x801C6064);
                    RNO2_CreateEntityFromEntity(c, m);
                    c.V0 = (1);
                    // The spawned entity gets +0x30 = 1. This is the same field that step 3 of
                    // func_801C608C reads to derive its starting angle.
                    a.WriteU16((c.S0 + 0x30), (ushort)c.V0);
                }
                c.A0 = c.S1;
                c.RA = (0x801C6074);
                // The entity destroys itself whether or not the spawn succeeded.
                DestroyEntity_rno2(c, m);
            }
L1:
            c.RA = a.ReadU32((c.SP + 0x18));
            c.S1 = a.ReadU32((c.SP + 0x14));
            c.S0 = a.ReadU32((c.SP + 0x10));
            c.SP += 0x20;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C608C(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.SP -= (0x20);
            a.WriteU32((c.SP + 0x14), (c.S1));
            c.S1 = c.A0;
            a.WriteU32((c.SP + 0x1C), (c.RA));
            a.WriteU32((c.SP + 0x18), (c.S2));
            a.WriteU32((c.SP + 0x10), (c.S0));
            c.V1 = a.ReadU16((c.S1 + 0x2C));
            // Steps of 7 or more return at once. Smaller steps index 4-byte entries in the table
            // at 0x801B1EB4.
            c.V0 = (c.V1 < 0x7) ? 1u : 0u;  // limit of 7 entries
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 0x2;
                goto L7;
            }
            else
            {
                c.V0 = (c.V1 << 0x2);  // *4
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32((c.At + 0x1EB4));
                // Known table targets map to local labels. Any other address is handed to
                // Dispatcher.Call, and this routine then returns without its own epilogue.
                switch(c.V0)
                {
                    case 0x801C60D0:
                        goto L0;
                    case 0x801C60F8:
                        goto L1;
                    case 0x801C6130:
                        goto L2;
                    case 0x801C619C:
                        goto L3;
                    case 0x801C61F0:
                        goto L4;
                    case 0x801C6290:
                        goto L5;
                    case 0x801C62C0:
                        goto L6;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
            }
L0:
            // 0x0:
            c.A0 = (0x80180000);
            c.A0 = (c.A0 + 0x934);
            c.RA = (0x801C60E0);
            RNO2_InitializeEntity(c, m);
            c.V0 = (3);
            a.WriteU8((c.S1 + 0x19), (byte)c.V0);
            c.V0 = (0x30);
            a.WriteU16((c.S1 + 0x1C), (ushort)0);
            a.WriteU16((c.S1 + 0x1A), (ushort)0);
            a.WriteU8((c.S1 + 0x18), (byte)c.V0);
L1:
            // 0x1:
            c.V0 = a.ReadU16((c.S1 + 0x1C));
            // The counter grows by 6 per frame and is mirrored into +0x1A. Starting from 0, it
            // reads 156 after 26 frames and 162 after 27 frames, so the step advances on the 27th
            // frame.
            c.V0 = c.V0 + 0x6;
            c.V1 = c.V0;
            c.V0 = c.V0 << 0x10;
            c.V0 = (uint)((int)c.V0 >> 0x10);
            c.V0 = ((int)c.V0 < 0xA1)
            ? 1u : 0u;
            a.WriteU16((c.S1 + 0x1C), (ushort)c.V1);
            if (c.V0 != 0)
            {
                a.WriteU16((c.S1 + 0x1A), (ushort)c.V1);
            }
            else
            {
                a.WriteU16((c.S1 + 0x1A), (ushort)c.V1);
                c.V0 = a.ReadU16((c.S1 + 0x2C));
                c.V0 = c.V0 + 0x1;
                a.WriteU16((c.S1 + 0x2C), (ushort)c.V0);
            }
L2:
            // 0x2:
            c.A0 = (0x80180000);
            c.A0 = (c.A0 + 0x1D38);
            c.A1 = c.S1;
            c.RA = (0x801C6140);
            RNO2_AnimateEntity(c, m);
            // +0x9C holds a pointer to another entity. If that entity's byte at +0x85 is nonzero,
            // this step advances.
            c.A0 = a.ReadU32((c.S1 + 0x9C));
            c.V0 = a.ReadU8((c.A0 + 0x85));
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16((c.S1 + 0x2C));
                c.V0 = c.V0 + 0x1;
                a.WriteU16((c.S1 + 0x2C), (ushort)c.V0);
            }
            c.V1 = a.ReadU16((c.A0 + 0x26));
            c.V0 = 0x2F;
            // This entity survives only while the linked entity's +0x26 equals 0x2F and its +0x34
            // bit 0x100 is clear. Otherwise it is destroyed.
            if (c.V1 == c.V0)
            {
                c.V0 = a.ReadU32((c.A0 + 0x34));
                c.V0 = c.V0 & (0x100);
                if (c.V0 == 0)
                {
                    goto L7;
                }
            }
            c.A0 = c.S1;
            c.RA = (0x801C6194);
            DestroyEntity_rno2(c, m);
            goto L7;
L3:
            // 0x3:
            c.S0 = a.ReadU16((c.S1 + 0x30));
            // Example: +0x30 = 1 gives 1 << 9 + 0x100 = 0x300. S2 keeps the unextended angle for
            // +0xA0.
            c.S0 = c.S0 << 0x9;
            c.S0 = c.S0 + 0x100;
            c.S2 = c.S0;
            c.S0 = c.S0 << 0x10;
            c.S0 = (uint)((int)c.S0 >> 0x10);
            c.A0 = c.S0;
            c.RA = (0x801C61C0);
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 0x6;
            a.WriteU32((c.S1 + 0x8), (c.V0));
            c.RA = (0x801C61D0);
            SoTN_main.rsin(c, m);
            // Unlike the first routine, the vertical speed here is not negated. Both components
            // are scaled by 64.
            c.V0 = c.V0 << 0x6;
            a.WriteU32((c.S1 + 0xC), (c.V0));
            c.V0 = a.ReadU16((c.S1 + 0x2C));
            c.V1 = 0x80;
            a.WriteU16((c.S1 + 0xA0), (ushort)c.S2);
            // The 0x80 countdown is decremented once in step 4 on this same frame. Step 4 is
            // therefore left after 128 frames in total, counting this one.
            a.WriteU16((c.S1 + 0x80), (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            a.WriteU16((c.S1 + 0x2C), (ushort)c.V0);
L4:
            // 0x4:
            c.A1 = (0x80070000);
            c.A1 = c.A1 + 0x33D8;
            c.A0 = c.S1;
            c.RA = (0x801C6200);
            // The target is the entity at 0x800733D8. Its angle, the current heading from +0xA0,
            // and 0x18 are passed to RNO2_GetNormalizedAngle, whose result becomes the new
            // heading.
            RNO2_GetAngleBetweenEntities(c, m);
            c.A0 = 0x18;
            c.V0 = c.V0 << 0x10;
            c.A1 = (uint)(short)a.ReadU16((c.S1 + 0xA0));
            c.A2 = (uint)((int)c.V0 >> 0x10);
            c.RA = (0x801C6214);
            RNO2_GetNormalizedAngle(c, m);
            c.S0 = c.V0;
            c.S2 = c.S0;
            c.S0 = c.S0 << 0x10;
            c.S0 = (uint)((int)c.S0 >> 0x10);
            c.A0 = c.S0;
            c.RA = (0x801C622C);
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 0x6;
            a.WriteU32((c.S1 + 0x8), (c.V0));
            c.RA = (0x801C623C);
            SoTN_main.rsin(c, m);
            c.V1 = a.ReadU8((c.S1 + 0x48));
            c.V0 = c.V0 << 0x6;
            a.WriteU32((c.S1 + 0xC), (c.V0));
            // When bit 0x80 of +0x48 is set, the countdown becomes 0x10 and the step jumps to 6.
            // The decrement below then leaves 0xF, so the step does not advance this frame.
            c.V1 = c.V1 & (0x80);
            if (c.V1 == 0)
            {
                a.WriteU16((c.S1 + 0xA0), (ushort)c.S2);
            }
            else
            {
                a.WriteU16((c.S1 + 0xA0), (ushort)c.S2);
                c.V0 = (0x10);
                a.WriteU16((c.S1 + 0x80), (ushort)c.V0);
                c.V0 = (0x6);
                a.WriteU16((c.S1 + 0x2C), (ushort)c.V0);
            }
            c.V0 = a.ReadU16((c.S1 + 0x80));
            c.V0 = c.V0 - 0x1;
            a.WriteU16((c.S1 + 0x80), (ushort)c.V0);
            c.V0 = c.V0 << 0x10;
            // Only the low 16 bits are tested, so the step advances exactly when the counter
            // reaches zero.
            if (c.V0 == 0)
            {
                c.V0 = a.ReadU16((c.S1 + 0x2C));
                c.V0 = c.V0 + 0x1;
                a.WriteU16((c.S1 + 0x2C), (ushort)c.V0);
            }
L5:
            // 0x5:
            c.A0 = (0x80180000);
            c.A0 = (c.A0 + 0x1D38);
            c.A1 = c.S1;
            c.V0 = a.ReadU32((c.A1 + 0x34));
            c.V1 = (0x80000000);
            c.V0 = c.V0 | c.V1;
            a.WriteU32((c.A1 + 0x34), (c.V0));
            c.RA = (0x801C62B0);
            RNO2_AnimateEntity(c, m);
            c.RA = (0x801C62B8);
            func_801BA4BC(c, m);
            goto L7;
L6:
            // 0x6:
            c.A0 = (0x80180000);
            c.A0 = (c.A0 + 0x1D38);
            c.A1 = c.S1;
            c.RA = (0x801C62D0);
            RNO2_AnimateEntity(c, m);
            c.V0 = (0x80070000);
            // 0x800733DA and 0x800733DE are the +0x2 and +0x6 fields of the entity targeted in
            // step 4, so this entity copies those two fields each frame.
            c.V0 = a.ReadU16((c.V0 + 0x33DA));
            a.WriteU16((c.S1 + 0x2), (ushort)c.V0);
            c.V0 = a.ReadU16((c.S1 + 0x80));
            c.V1 = (0x80070000);
            c.V1 = a.ReadU16((c.V1 + 0x33DE));
            c.V0 = c.V0 - 0x1;
            a.WriteU16((c.S1 + 0x80), (ushort)c.V0);
            c.V0 = c.V0 << 0x10;
            // With 0xF left from step 4, the countdown reaches zero after 15 frames of this step,
            // and the step returns to 5.
            if (c.V0 != 0)
            {
                a.WriteU16((c.S1 + 0x6), (ushort)c.V1);
            }
            else
            {
                a.WriteU16((c.S1 + 0x6), (ushort)c.V1);
                c.V0 = (0x5);
                a.WriteU16((c.S1 + 0x2C), (ushort)c.V0);
            }
L7:
            c.RA = a.ReadU32((c.SP + 0x1C));
            c.S2 = a.ReadU32((c.SP + 0x18));
            c.S1 = a.ReadU32((c.SP + 0x14));
            c.S0 = a.ReadU32((c.SP + 0x10));
            c.SP += 0x20;
            return;
        }
    }
}
