/*
 * Runs once per frame for the entity whose pointer arrives in A0. On the first call it sets up a
 * trigger box. Afterwards, whenever the player enters that box from a new side, it loads four
 * 16-bit targets from a table into four words of the shared block at 0x80073084 and eases those
 * words toward them. PlayerIsWithinHitbox_nz1 decides entry using the sizes at +0x46 and +0x47,
 * and the routine at 0x801AFE8C picks the side. The fields +0x7E (pending-slot bits), +0x8A (frame
 * countdown) and +0x80..+0x86 (targets) carry the easing from one call to the next. The init
 * branch has to run before the hitbox test because it fills in the sizes that test reads.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_nz1
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void NZ1_EntityLockCamera(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // S0, S1, S2 and RA are saved in the 32-byte stack area and restored at L_0x7, so the
        // caller's callee-saved registers survive the call.
        c.SP -= 0x20;
        a.WriteU32((c.SP + 0x10), c.S0);
        c.S0 = c.A0;
        a.WriteU32((c.SP + 0x18), c.S2);
        // S2 holds the base of the shared block for the whole call: the halfwords at +0xA and +0xE
        // are read as starting values, and the words at +0x3C, +0x40, +0x44 and +0x48 are the four
        // slots being set.
        c.S2 = 0x8007_0000;
        c.S2 = (c.S2 + 0x3084);
        a.WriteU32((c.SP + 0x1C), c.RA);
        a.WriteU32((c.SP + 0x14), c.S1);
        // A zero at +0x2C means the entity has not been initialized; S1 keeps the +0x30 parameter,
        // which indexes the byte tables at 0x80180DA0/0x80180DA4 and the halfword table at
        // 0x80180DA8.
        c.V0 = a.ReadU16((c.S0 + 0x2C));
        c.S1 = a.ReadU16((c.S0 + 0x30));
        if (c.V0 != 0)
        {
            goto L_0x0;
        }
        c.A0 = 0x8018_0000;
        c.A0 = (c.A0 + 0xB70);
        c.RA = (uint)(0x801A_5EDC);
        InitializeEntity_nz1(c, m);
        c.V0 = 0x1;
        c.V1 = (c.S1 & 0xFFFF);
        a.WriteU16((c.S0 + 0x3C), (ushort)c.V0);
        c.At = 0x8018_0000;
        c.At = (c.At + c.V1);
        // The byte at 0x80180DA4+param becomes the mode at +0x7C, and the byte at 0x80180DA0+param
        // sizes one axis of the box while the other axis is fixed at 0x14; with a nonzero mode
        // +0x46 gets the table byte and +0x47 gets 20, with a zero mode it is the other way round.
        c.V0 = a.ReadU8((c.At + 0xDA4));
        if (c.V0 != 0)
        {
            a.WriteU16((c.S0 + 0x7C), (ushort)c.V0);
            c.At = 0x8018_0000;
            c.At = (c.At + c.V1);
            c.V1 = a.ReadU8((c.At + 0xDA0));
            c.V0 = 0x14;
            a.WriteU8((c.S0 + 0x47), (byte)c.V0);
            a.WriteU8((c.S0 + 0x46), (byte)c.V1);
            goto L_0x1;
        }
        a.WriteU16((c.S0 + 0x7C), (ushort)c.V0);
        c.V0 = 0x14;
        a.WriteU8((c.S0 + 0x46), (byte)c.V0);
        c.At = 0x8018_0000;
        c.At = (c.At + c.V1);
        c.V0 = a.ReadU8((c.At + 0xDA0));
        a.WriteU8((c.S0 + 0x47), (byte)c.V0);
    L_0x1:
        c.V0 = 0x2;
        a.WriteU16((c.S0 + 0x88), (ushort)c.V0);
    L_0x0:
        c.A0 = c.S0;
        c.RA = (uint)(0x801A_5F48);
        // V0 comes back 1 only when the player lies within +0x46 horizontally and +0x47 vertically
        // of this entity.
        PlayerIsWithinHitbox_nz1(c, m);
        if (c.V0 == 0)
        {
            // Player outside: +0x88 is reset to 2 at the write below, so re-entering from the same
            // side reloads the targets.
            c.V0 = 0x2;
        }
        else
        {
            c.V0 = 0x2;
            c.RA = (uint)(0x801A_5F58);
            // V0 after this call is reduced to a side of 0 or 4: a nonzero mode tests bit 1 and a
            // zero mode tests bit 0, and the chosen bit shifted to position 2 gives 4.
            Dispatcher.Call(c, m, 0x801A_FE8C);
            c.V1 = a.ReadU16((c.S0 + 0x7C));
            if (c.V1 != 0)
            {
                c.V0 = (c.V0 & 0x2);
                c.A0 = (c.V0 << 1);
            }
            else
            {
                c.V0 = (c.V0 & 0x1);
                c.A0 = (c.V0 << 2);
            }
            c.V1 = a.ReadU16((c.S0 + 0x88));
            c.V0 = (c.A0 & 0xFFFF);
            // Same side as last time: nothing is reloaded, and any easing already pending
            // continues at L_0x2.
            if (c.V0 == c.V1)
            {
                c.V0 = (c.S1 << 3);
                goto L_0x2;
            }
            c.V0 = (c.S1 << 3);
            // The table index is side + param*8, giving 8 halfwords per parameter; for example
            // param 1 and side 4 give index 12 and address 0x80180DA8 + 24 = 0x80180DC0.
            c.S1 = (c.A0 + c.V0);
            c.V0 = (c.S1 & 0xFFFF);
            c.V0 = (c.V0 << 1);
            c.V1 = 0x8018_0000;
            c.V1 = (c.V1 + 0xDA8);
            c.V1 = (c.V0 + c.V1);
            c.V0 = 0x10;
            // Remember the side, clear the pending bits and arm a countdown of 16 before the four
            // slots are loaded.
            a.WriteU16((c.S0 + 0x88), (ushort)c.A0);
            a.WriteU16((c.S0 + 0x7E), (ushort)0);
            a.WriteU16((c.S0 + 0x8A), (ushort)c.V0);
            // Slot 0 starts from the halfword at +0xA. If that differs from the target and the
            // mode is nonzero, the word is left at the starting value and bit 0 of +0x7E is set so
            // it gets eased; otherwise the target is written at once.
            c.S1 = a.ReadU16((c.S2 + 0xA));
            c.V0 = a.ReadU16((c.V1 + 0x0));
            c.A0 = (c.S1 & 0xFFFF);
            if (c.A0 != c.V0)
            {
                c.V0 = a.ReadU16((c.S0 + 0x7C));
                if (c.V0 == 0)
                {
                    c.V0 = 0x1;
                }
                else
                {
                    c.V0 = 0x1;
                    a.WriteU16((c.S0 + 0x7E), (ushort)c.V0);
                    a.WriteU32((c.S2 + 0x3C), c.A0);
                    goto L_0x3;
                }
                c.V0 = a.ReadU16((c.V1 + 0x0));
            }
            a.WriteU32((c.S2 + 0x3C), c.V0);
        L_0x3:
            c.V0 = a.ReadU16((c.V1 + 0x0));
            // Each target is also kept at +0x80..+0x86, so later calls can ease toward it without
            // reading the table again.
            a.WriteU16((c.S0 + 0x80), (ushort)c.V0);
            // Slot 1 starts from the halfword at +0xE minus 4 and is eased (bit 1) only when the
            // mode is zero, the reverse of slot 0.
            c.V0 = a.ReadU16((c.S2 + 0xE));
            c.V1 = (c.V1 + 0x2);
            c.A0 = (c.V0 - 0x4);
            c.V0 = a.ReadU16((c.V1 + 0x0));
            c.A1 = (c.A0 & 0xFFFF);
            if (c.A1 != c.V0)
            {
                c.V0 = a.ReadU16((c.S0 + 0x7C));
                if (c.V0 == 0)
                {
                    c.V0 = a.ReadU16((c.S0 + 0x7E));
                    c.V0 = (c.V0 | 0x2);
                    a.WriteU16((c.S0 + 0x7E), (ushort)c.V0);
                    a.WriteU32((c.S2 + 0x40), c.A1);
                    goto L_0x4;
                }
                c.V0 = a.ReadU16((c.V1 + 0x0));
            }
            a.WriteU32((c.S2 + 0x40), c.V0);
        L_0x4:
            c.V0 = a.ReadU16((c.V1 + 0x0));
            c.V1 = (c.V1 + 0x2);
            // Slot 2 starts from slot 0's starting value plus 0x100 and, like slot 0, is eased
            // (bit 2) only in nonzero mode.
            c.S1 = (c.S1 + 0x100);
            a.WriteU16((c.S0 + 0x82), (ushort)c.V0);
            c.V0 = a.ReadU16((c.V1 + 0x0));
            c.A1 = (c.S1 & 0xFFFF);
            if (c.A1 != c.V0)
            {
                c.V0 = a.ReadU16((c.S0 + 0x7C));
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU16((c.S0 + 0x7E));
                    c.V0 = (c.V0 | 0x4);
                    a.WriteU16((c.S0 + 0x7E), (ushort)c.V0);
                    a.WriteU32((c.S2 + 0x44), c.A1);
                    goto L_0x5;
                }
                c.V0 = a.ReadU16((c.V1 + 0x0));
            }
            a.WriteU32((c.S2 + 0x44), c.V0);
        L_0x5:
            c.V0 = a.ReadU16((c.V1 + 0x0));
            c.V1 = (c.V1 + 0x2);
            // Slot 3 starts from slot 1's starting value plus 0x100 and, like slot 1, is eased
            // (bit 3) only in zero mode.
            c.A0 = (c.A0 + 0x100);
            a.WriteU16((c.S0 + 0x84), (ushort)c.V0);
            c.V0 = a.ReadU16((c.V1 + 0x0));
            c.A0 = (c.A0 & 0xFFFF);
            if (c.A0 != c.V0)
            {
                c.V0 = a.ReadU16((c.S0 + 0x7C));
                if (c.V0 == 0)
                {
                    c.V0 = a.ReadU16((c.S0 + 0x7E));
                    c.V0 = (c.V0 | 0x8);
                    a.WriteU16((c.S0 + 0x7E), (ushort)c.V0);
                    a.WriteU32((c.S2 + 0x48), c.A0);
                    goto L_0x6;
                }
                c.V0 = a.ReadU16((c.V1 + 0x0));
            }
            a.WriteU32((c.S2 + 0x48), c.V0);
        L_0x6:
            c.V0 = a.ReadU16((c.V1 + 0x0));
            a.WriteU16((c.S0 + 0x86), (ushort)c.V0);
            goto L_0x2;
        }
        a.WriteU16((c.S0 + 0x88), (ushort)c.V0);
    L_0x2:
        c.V0 = a.ReadU16((c.S0 + 0x7E));
        // With no pending bits the four words are left alone.
        if (c.V0 == 0)
        {
            goto L_0x7;
        }
        c.V0 = a.ReadU16((c.S0 + 0x8A));
        c.V0 = (c.V0 - 0x1);
        a.WriteU16((c.S0 + 0x8A), (ushort)c.V0);
        c.V0 = (c.V0 & 0xFFFF);
        // When the countdown reaches zero, every slot snaps to its sign-extended target and all
        // bits clear; since the countdown is armed at 16, calls 1 to 15 ease and call 16 snaps, so
        // stepping covers at most 30 units.
        if (c.V0 == 0)
        {
            c.V0 = (uint)(short)a.ReadU16((c.S0 + 0x80));
            a.WriteU32((c.S2 + 0x3C), c.V0);
            c.V0 = (uint)(short)a.ReadU16((c.S0 + 0x82));
            a.WriteU32((c.S2 + 0x40), c.V0);
            c.V0 = (uint)(short)a.ReadU16((c.S0 + 0x84));
            a.WriteU32((c.S2 + 0x44), c.V0);
            c.V0 = (uint)(short)a.ReadU16((c.S0 + 0x86));
            a.WriteU32((c.S2 + 0x48), c.V0);
            a.WriteU16((c.S0 + 0x7E), (ushort)0);
        }
        else
        {
            c.A1 = (uint)(short)a.ReadU16((c.S0 + 0x80));
            c.A0 = a.ReadU32((c.S2 + 0x3C));
            // Target minus current is halved toward zero and kept as a signed 16-bit value: d = 3
            // gives 1 and the word moves +2, d = -3 gives -1 and it moves -2, and any d from -1 to
            // 1 gives 0, so the word is set to the target and its bit is cleared.
            c.V0 = (c.A1 - c.A0);
            c.V1 = (c.V0 >> 31);
            c.V0 = (c.V0 + c.V1);
            c.V0 = (c.V0 << 15);
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != 0)
            {
                if ((int)c.V0 <= 0)
                {
                    // This A0+2 is discarded; the negative case falls through to the A0-2 write.
                    c.V0 = (c.A0 + 0x2);
                }
                else
                {
                    c.V0 = (c.A0 + 0x2);
                    a.WriteU32((c.S2 + 0x3C), c.V0);
                    goto L_0x8;
                }
                c.V0 = (c.A0 - 0x2);
                a.WriteU32((c.S2 + 0x3C), c.V0);
            }
            else
            {
                a.WriteU32((c.S2 + 0x3C), c.A1);
                c.V0 = a.ReadU16((c.S0 + 0x7E));
                c.V0 = (c.V0 & 0xFFFE);
                a.WriteU16((c.S0 + 0x7E), (ushort)c.V0);
            }
        L_0x8:
            c.A1 = (uint)(short)a.ReadU16((c.S0 + 0x82));
            c.A0 = a.ReadU32((c.S2 + 0x40));
            c.V0 = (c.A1 - c.A0);
            c.V1 = (c.V0 >> 31);
            c.V0 = (c.V0 + c.V1);
            c.V0 = (c.V0 << 15);
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != 0)
            {
                if ((int)c.V0 <= 0)
                {
                    c.V0 = (c.A0 + 0x2);
                }
                else
                {
                    c.V0 = (c.A0 + 0x2);
                    a.WriteU32((c.S2 + 0x40), c.V0);
                    goto L_0x9;
                }
                c.V0 = (c.A0 - 0x2);
                a.WriteU32((c.S2 + 0x40), c.V0);
            }
            else
            {
                a.WriteU32((c.S2 + 0x40), c.A1);
                c.V0 = a.ReadU16((c.S0 + 0x7E));
                c.V0 = (c.V0 & 0xFFFD);
                a.WriteU16((c.S0 + 0x7E), (ushort)c.V0);
            }
        L_0x9:
            c.A1 = (uint)(short)a.ReadU16((c.S0 + 0x84));
            c.A0 = a.ReadU32((c.S2 + 0x44));
            c.V0 = (c.A1 - c.A0);
            c.V1 = (c.V0 >> 31);
            c.V0 = (c.V0 + c.V1);
            c.V0 = (c.V0 << 15);
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != 0)
            {
                if ((int)c.V0 <= 0)
                {
                    c.V0 = (c.A0 + 0x2);
                }
                else
                {
                    c.V0 = (c.A0 + 0x2);
                    a.WriteU32((c.S2 + 0x44), c.V0);
                    goto L_0xA;
                }
                c.V0 = (c.A0 - 0x2);
                a.WriteU32((c.S2 + 0x44), c.V0);
            }
            else
            {
                a.WriteU32((c.S2 + 0x44), c.A1);
                c.V0 = a.ReadU16((c.S0 + 0x7E));
                c.V0 = (c.V0 & 0xFFFB);
                a.WriteU16((c.S0 + 0x7E), (ushort)c.V0);
            }
        L_0xA:
            c.A1 = (uint)(short)a.ReadU16((c.S0 + 0x86));
            c.A0 = a.ReadU32((c.S2 + 0x48));
            c.V0 = (c.A1 - c.A0);
            c.V1 = (c.V0 >> 31);
            c.V0 = (c.V0 + c.V1);
            c.V0 = (c.V0 << 15);
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != 0)
            {
                if ((int)c.V0 <= 0)
                {
                    c.V0 = (c.A0 + 0x2);
                }
                else
                {
                    c.V0 = (c.A0 + 0x2);
                    a.WriteU32((c.S2 + 0x48), c.V0);
                    // After slot 3, the positive case jumps straight to the epilogue.
                    goto L_0x7;
                }
                c.V0 = (c.A0 - 0x2);
                a.WriteU32((c.S2 + 0x48), c.V0);
            }
            else
            {
                a.WriteU32((c.S2 + 0x48), c.A1);
                c.V0 = a.ReadU16((c.S0 + 0x7E));
                c.V0 = (c.V0 & 0xFFF7);
                a.WriteU16((c.S0 + 0x7E), (ushort)c.V0);
            }
        }
    L_0x7:
        c.RA = a.ReadU32((c.SP + 0x1C));
        c.S2 = a.ReadU32((c.SP + 0x18));
        c.S1 = a.ReadU32((c.SP + 0x14));
        c.S0 = a.ReadU32((c.SP + 0x10));
        c.SP += 0x20;
    }
}
