using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Entity systems / update functions for the TE4 overlay.
    /// </summary>
    public static partial class SoTN_te4
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BC618(CpuContext c, IMemory m)
        {
            uint t0 = c.T0; // !! RefOnly
            ulong ulResult = 0;
            c.LO = (uint)ulResult;
            c.HI = (uint)(ulResult >> 32);
            Dispatcher.Call(c, m, 0x0);
        }

        /// void TE4_EntityBackgroundBlock(Entity* entity);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE4_EntityBackgroundBlock(CpuContext c, IMemory m)
        {
            // The first call fills fields from tables indexed by params. Every call, including the
            // first, then animates with the pointer at 0x80180c18 + params*4.
            var p = (PSMemory)m;
            // S0, S1 and RA are saved in a 32-byte frame and restored from the same offsets before
            // returning, so the frame size and offsets must match the epilogue.
            c.SP = c.SP - (uint)0x20; // 32&0xFFFF
            p.WriteU32((c.SP + (uint)0x10), c.S0);
            c.S0 = c.A0;
            p.WriteU32((c.SP + (uint)0x18), c.RA);
            p.WriteU32((c.SP + (uint)0x14), c.S1);
            c.V0 = p.ReadU16((c.S0 + (uint)0x2c));
            c.S1 = p.ReadU16((c.S0 + (uint)0x30));
            if (c.V0 != (uint)0x0)
            {
                c.V0 = c.S1 << (int)(0x2);
            }
            else
            {
                c.V0 = c.S1 << (int)(0x2);
                // jal TE4_InitializeEntity
                c.A0 = (uint)(0x80180000U); // 2149056512
                c.A0 = c.A0 + (uint)(0x920);
                // RA is set to the return address before each direct call, so a callee that saves
                // or reads RA sees that value.
                c.RA = 0x801bdff0;
                TE4_InitializeEntity(c, m);
                c.A0 = c.S1 & 0xFFFF;
                // The halfword tables are indexed by params*2. The byte tables at 0xb98 and 0xbb0
                // use the same offset, so their entries sit two bytes apart. Example: params 3
                // reads offset 6.
                c.V1 = c.A0 << (int)(0x1);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = p.ReadU16((c.At + (uint)0xb54));
                p.WriteU16((c.S0 + (uint)0x54), (ushort)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = p.ReadU16((c.At + (uint)0xb5c));
                p.WriteU16((c.S0 + (uint)0x24), (ushort)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = p.ReadU16((c.At + (uint)0xb68));
                p.WriteU16((c.S0 + (uint)0x5a), (ushort)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = p.ReadU16((c.At + (uint)0xb80));
                p.WriteU16((c.S0 + (uint)0x16), (ushort)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = p.ReadU8((c.At + (uint)0xb98));
                p.WriteU8((c.S0 + (uint)0x19), (byte)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = p.ReadU8((c.At + (uint)0xbb0));
                // From here the tables are word-strided at params*4; for example, params 3 reads
                // offset 12.
                c.A0 = c.A0 << (int)(0x2);
                p.WriteU8((c.S0 + (uint)0x18), (byte)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.A0;
                c.V0 = p.ReadU32((c.At + (uint)0xbc0));
                // A zero entry keeps whatever TE4_InitializeEntity left at +0x34.
                if (c.V0 != (uint)0x0)
                {
                    p.WriteU32((c.S0 + (uint)0x34), c.V0);
                }
                c.At = 0x80180000;
                c.At = c.At + c.A0;
                c.V0 = p.ReadU16((c.At + (uint)0xbec));
                p.WriteU16((c.S0 + (uint)0x14), (ushort)c.V0);
                // V0 is recomputed because the calls and reads above reuse it.
                c.V0 = c.S1 << (int)(0x2);
            }
            // jal TE4_AnimateEntity
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A0 = p.ReadU32((c.At + (uint)0xc18));
            c.A1 = c.S0;
            c.RA = 0x801be0b8;
            TE4_AnimateEntity(c, m);
            c.RA = p.ReadU32((c.SP + (uint)0x18));
            c.S1 = p.ReadU32((c.SP + (uint)0x14));
            c.S0 = p.ReadU32((c.SP + (uint)0x10));
            c.SP = c.SP + (uint)0x20; // 32&0xFFFF
            return;
        }

        /// bool TE4_PlayerIsWithinHitbox(PlayerEntity* playerEntity, Entity* entityPos);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE4_PlayerIsWithinHitbox(CpuContext c, IMemory m)
        {
            // Returns 1 in V0 only when both the X and Y distances are within the byte extents at
            // +0x46 and +0x47, inclusive. X is measured from the halfword at 0x80072e8a to +2, and
            // Y from 0x80072e8e to +6. Otherwise it returns 0, and the Y test is skipped when X
            // fails. Example: an X distance of 10 against an extent of 10 counts as inside.
            var p = (PSMemory)m;
            c.V0 = (uint)(0x80070000U); // 2147942400

            c.V0 = p.ReadU16((c.V0 + (uint)0x2e8a)); // 11914
            c.V1 = p.ReadU16((c.A0 + (uint)0x2));
            c.V0 = c.V0 - c.V1;
            // The difference is wrapped to a signed 16-bit value before taking its absolute value.
            // Example: 0x0005 minus 0xFFFE gives a distance of 7.
            c.V0 = c.V0 << (int)(0x10);
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 << (int)(0x10);
            c.V1 = p.ReadU8((c.A0 + (uint)0x46));
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 != (uint)0x0)
            {
                c.V0 = 0x0;
                return;
            }
            c.V0 = 0x0;
            c.V1 = (uint)(0x80070000U); // 2147942400
            c.V1 = p.ReadU16((c.V1 + (uint)0x2e8e)); // 11918
            c.V0 = p.ReadU16((c.A0 + (uint)0x6));
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << (int)(0x10);
            c.V1 = (uint)((int)c.V1 >> 16);
            if ((int)c.V1 < 0)
            {
                c.V1 = 0 - c.V1;
            }
            c.V1 = c.V1 << (int)(0x10);
            c.V0 = p.ReadU8((c.A0 + (uint)0x47));
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            c.V0 = c.V0 ^ 1;
            return;
        }

        /// void TE4_EntityLockCamera(Entity* entity);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE4_EntityLockCamera(CpuContext c, IMemory m)
        {
            // Each call tests the player against this entity's hitbox. On entering from a new
            // side, it loads four bounds for the block at 0x80072b34 from a per-params table,
            // easing some of them over later calls.
            var p = (PSMemory)m;
            c.SP = c.SP - (uint)0x20; // 32&0xFFFF
            p.WriteU32((c.SP + (uint)0x10), c.S0);
            c.S0 = c.A0;
            p.WriteU32((c.SP + (uint)0x18), c.S2);
            c.S2 = (uint)(0x80070000U); // 2147942400
            c.S2 = c.S2 + (uint)(0x2b34);
            p.WriteU32((c.SP + (uint)0x1c), c.RA);
            p.WriteU32((c.SP + (uint)0x14), c.S1);
            c.V0 = p.ReadU16((c.S0 + (uint)0x2c));
            c.S1 = p.ReadU16((c.S0 + (uint)0x30));
            if (c.V0 == (uint)0x0)
            {
                // jal TE4_InitializeEntity
                c.A0 = (uint)(0x80180000U); // 2149056512
                c.A0 = c.A0 + (uint)(0x914);
                c.RA = 0x801be194;
                TE4_InitializeEntity(c, m);
                c.V0 = 0x1;
                c.V1 = c.S1 & 0xFFFF;
                p.WriteU16((c.S0 + (uint)0x3c), (ushort)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = p.ReadU8((c.At + (uint)0xc24));
                // The byte from 0x80180c24 sets the zone's orientation. When it is set, the byte
                // from 0x80180c1c goes to +0x46 and 20 goes to +0x47; when it is clear they swap.
                // The hitbox test reads +0x46 against the X distance and +0x47 against the Y
                // distance.
                if (c.V0 == (uint)0x0)
                {
                    p.WriteU16((c.S0 + (uint)0x7c), (ushort)c.V0);
                }
                else
                {
                    p.WriteU16((c.S0 + (uint)0x7c), (ushort)c.V0);
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.V1 = p.ReadU8((c.At + (uint)0xc1c));
                    c.V0 = 0x14;
                    p.WriteU8((c.S0 + (uint)0x47), (byte)c.V0);
                    p.WriteU8((c.S0 + (uint)0x46), (byte)c.V1);
                    goto L0;
                }
                c.V0 = 0x14;
                p.WriteU8((c.S0 + (uint)0x46), (byte)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = p.ReadU8((c.At + (uint)0xc1c));
                p.WriteU8((c.S0 + (uint)0x47), (byte)c.V0);
                L0: ;
                // Storing 2, a value no side index takes, makes the first frame inside the zone
                // apply its bounds.
                c.V0 = 0x2;
                p.WriteU16((c.S0 + (uint)0x88), (ushort)c.V0);
            }
            // jal TE4_PlayerIsWithinHitbox
            c.A0 = c.S0;
            c.RA = 0x801be200;
            TE4_PlayerIsWithinHitbox(c, m);
            if (c.V0 == (uint)0x0)
            {
                c.V0 = 0x2;
            }
            else
            {
                c.V0 = 0x2;
                c.RA = 0x801be210;
                Dispatcher.Call(c, m, 0x801C2B2C);
                // The side index is always 0 or 4. Bit 1 of the value returned by 0x801C2B2C
                // selects it when +0x7c is set, and bit 0 selects it when +0x7c is clear.
                c.V1 = p.ReadU16((c.S0 + (uint)0x7c));
                if (c.V1 != (uint)0x0)
                {
                    c.V0 = c.V0 & 0x2;
                    c.A0 = c.V0 << (int)(0x1);
                }
                else
                {
                    c.V0 = c.V0 & 0x1;
                    c.A0 = c.V0 << (int)(0x2);
                }
                c.V1 = p.ReadU16((c.S0 + (uint)0x88));
                c.V0 = c.A0 & 0xFFFF;
                // A side equal to the one stored at +0x88 already has its bounds applied, so
                // nothing is recomputed. Init and leaving the zone both store 2, which no side
                // index takes, so every entry reapplies the bounds.
                if (c.V0 == c.V1)
                {
                    c.V0 = c.S1 << (int)(0x3);
                    goto L5;
                }
                else
                {
                    c.V0 = c.S1 << (int)(0x3);
                }
                // The target table at 0x80180c2c holds four halfwords per side and two sides per
                // params value. Example: params 1 on side 4 gives index 12, so the entries start
                // at 0x80180c44.
                c.S1 = c.A0 + c.V0;
                c.V0 = c.S1 & 0xFFFF;
                c.V0 = c.V0 << (int)(0x1);
                c.V1 = 0x80180000;
                c.V1 = c.V1 + (uint)(0xc2c);
                c.V1 = c.V0 + c.V1;
                c.V0 = 0x10;
                p.WriteU16((c.S0 + (uint)0x88), (ushort)c.A0);
                p.WriteU16((c.S0 + (uint)0x7e), (ushort)(0x0));
                p.WriteU16((c.S0 + (uint)0x8a), (ushort)c.V0);
                c.S1 = p.ReadU16((c.S2 + (uint)0xa));
                c.V0 = p.ReadU16(c.V1);
                c.A0 = c.S1 & 0xFFFF;
                // Targets are checked against the halfwords at +0xa and +0xe of the block at
                // 0x80072b34. The second check subtracts 4, and the third and fourth add 0x100. If
                // a target differs and +0x7c is set, the first and third bounds (mask bits 0x1 and
                // 0x4) start from the current value and ease. If it is clear, the second and
                // fourth (0x2 and 0x8) do. Every other bound is written straight from the table.
                if (c.A0 != c.V0)
                {
                    c.V0 = p.ReadU16((c.S0 + (uint)0x7c));
                    if (c.V0 == (uint)0x0)
                    {
                        c.V0 = 0x1;
                    }
                    else
                    {
                        c.V0 = 0x1;
                        // A plain store is enough here because the mask was zeroed just above.
                        p.WriteU16((c.S0 + (uint)0x7e), (ushort)c.V0);
                        p.WriteU32((c.S2 + (uint)0x3c), c.A0);
                        goto L1;
                    }
                    c.V0 = p.ReadU16(c.V1);
                }
                p.WriteU32((c.S2 + (uint)0x3c), c.V0);
                L1: ;
                c.V0 = p.ReadU16(c.V1);
                // Targets are kept at +0x80 to +0x86 so the easing and the final snap can read
                // them on later calls.
                p.WriteU16((c.S0 + (uint)0x80), (ushort)c.V0);
                c.V0 = p.ReadU16((c.S2 + (uint)0xe));
                c.V1 = c.V1 + (uint)0x2;
                c.A0 = c.V0 - 4;
                c.V0 = p.ReadU16(c.V1);
                c.A1 = c.A0 & 0xFFFF;
                if (c.A1 != c.V0)
                {
                    c.V0 = p.ReadU16((c.S0 + (uint)0x7c));
                    if (c.V0 == (uint)0x0)
                    {
                        c.V0 = p.ReadU16((c.S0 + (uint)0x7e));
                        c.V0 = c.V0 | (uint)0x2;
                        p.WriteU16((c.S0 + (uint)0x7e), (ushort)c.V0);
                        p.WriteU32((c.S2 + (uint)0x40), c.A1);
                        goto L2;
                    }
                    c.V0 = p.ReadU16(c.V1);
                }
                p.WriteU32((c.S2 + (uint)0x40), c.V0);
                L2: ;
                c.V0 = p.ReadU16(c.V1);
                c.V1 = c.V1 + (uint)0x2;
                c.S1 = c.S1 + (uint)(0x100);
                p.WriteU16((c.S0 + (uint)0x82), (ushort)c.V0);
                c.V0 = p.ReadU16(c.V1);
                c.A1 = c.S1 & 0xFFFF;
                if (c.A1 != c.V0)
                {
                    c.V0 = p.ReadU16((c.S0 + (uint)0x7c));
                    if (c.V0 != (uint)0x0)
                    {
                        c.V0 = p.ReadU16((c.S0 + (uint)0x7e));
                        c.V0 = c.V0 | (uint)0x4;
                        p.WriteU16((c.S0 + (uint)0x7e), (ushort)c.V0);
                        p.WriteU32((c.S2 + (uint)0x44), c.A1);
                        goto L3;
                    }
                    c.V0 = p.ReadU16(c.V1);
                }
                p.WriteU32((c.S2 + (uint)0x44), c.V0);
                L3: ;
                c.V0 = p.ReadU16(c.V1);
                c.V1 = c.V1 + (uint)0x2;
                c.A0 = c.A0 + (uint)(0x100);
                p.WriteU16((c.S0 + (uint)0x84), (ushort)c.V0);
                c.V0 = p.ReadU16(c.V1);
                c.A0 = c.A0 & 0xFFFF;
                if (c.A0 != c.V0)
                {
                    c.V0 = p.ReadU16((c.S0 + (uint)0x7c));
                    if (c.V0 == (uint)0x0)
                    {
                        c.V0 = p.ReadU16((c.S0 + (uint)0x7e));
                        c.V0 = c.V0 | (uint)0x8;
                        p.WriteU16((c.S0 + (uint)0x7e), (ushort)c.V0);
                        p.WriteU32((c.S2 + (uint)0x48), c.A0);
                        goto L4;
                    }
                    c.V0 = p.ReadU16(c.V1);
                }
                p.WriteU32((c.S2 + (uint)0x48), c.V0);
                L4: ;
                c.V0 = p.ReadU16(c.V1);
                p.WriteU16((c.S0 + (uint)0x86), (ushort)c.V0);
                goto L5;
            }
            p.WriteU16((c.S0 + (uint)0x88), (ushort)c.V0);
            L5: ;
            c.V1 = p.ReadU16((c.S0 + (uint)0x30));
            c.V0 = 0x4;
            // For params 4 the countdown is forced to 1 on every call, so any pending change is
            // applied in full on that call instead of easing.
            if (c.V1 != c.V0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                p.WriteU16((c.S0 + (uint)0x8a), (ushort)c.V0);
            }
            // Easing runs whenever bits are pending, even after the player has left the zone. The
            // countdown at +0x8a only moves while the mask is nonzero.
            c.V0 = p.ReadU16((c.S0 + (uint)0x7e));
            if (c.V0 != (uint)0x0)
            {
                c.V0 = p.ReadU16((c.S0 + (uint)0x8a));
                c.V0 = c.V0 - 1;
                p.WriteU16((c.S0 + (uint)0x8a), (ushort)c.V0);
                c.V0 = c.V0 & 0xFFFF;
                // When the countdown reaches zero, all four bounds jump to their targets and the
                // pending mask is cleared. A side change sets the countdown to 16 and decrements
                // it on the same call, so at most 15 eased steps run before the jump.
                if (c.V0 == (uint)0x0)
                {
                    c.V0 = (uint)(short)p.ReadU16((c.S0 + (uint)0x80));
                    p.WriteU32((c.S2 + (uint)0x3c), c.V0);
                    c.V0 = (uint)(short)p.ReadU16((c.S0 + (uint)0x82));
                    p.WriteU32((c.S2 + (uint)0x40), c.V0);
                    c.V0 = (uint)(short)p.ReadU16((c.S0 + (uint)0x84));
                    p.WriteU32((c.S2 + (uint)0x44), c.V0);
                    c.V0 = (uint)(short)p.ReadU16((c.S0 + (uint)0x86));
                    p.WriteU32((c.S2 + (uint)0x48), c.V0);
                    p.WriteU16((c.S0 + (uint)0x7e), (ushort)(0x0));
                }
                else
                {
                    // Each pending bound eases toward its target. The difference is halved toward
                    // zero in 16 bits. While that half is nonzero, the bound moves 2 units toward
                    // the target. Once it is zero (a gap of 1 or less), the bound snaps to the
                    // target and its pending bit is cleared. Example: current 295, target 300
                    // steps to 297, then 299, then snaps to 300.
                    c.A1 = (uint)(short)p.ReadU16((c.S0 + (uint)0x80));
                    c.A0 = p.ReadU32((c.S2 + (uint)0x3c));
                    c.V0 = c.A1 - c.A0;
                    c.V1 = c.V0 >> (int)0x1f;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << (int)(0xf);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != (uint)0x0)
                    {
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = c.A0 + 2;
                        }
                        else
                        {
                            c.V0 = c.A0 + 2;
                            p.WriteU32((c.S2 + (uint)0x3c), c.V0);
                            goto L6;
                        }
                        c.V0 = c.A0 - 2;
                        p.WriteU32((c.S2 + (uint)0x3c), c.V0);
                    }
                    else
                    {
                        p.WriteU32((c.S2 + (uint)0x3c), c.A1);
                        c.V0 = p.ReadU16((c.S0 + (uint)0x7e));
                        c.V0 = c.V0 & 0xfffe;
                        p.WriteU16((c.S0 + (uint)0x7e), (ushort)c.V0);
                    }
                    L6: ;
                    c.A1 = (uint)(short)p.ReadU16((c.S0 + (uint)0x82));
                    c.A0 = p.ReadU32((c.S2 + (uint)0x40));
                    c.V0 = c.A1 - c.A0;
                    c.V1 = c.V0 >> (int)0x1f;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << (int)(0xf);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != (uint)0x0)
                    {
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = c.A0 + 2;
                        }
                        else
                        {
                            c.V0 = c.A0 + 2;
                            p.WriteU32((c.S2 + (uint)0x40), c.V0);
                            goto L7;
                        }
                        c.V0 = c.A0 - 2;
                        p.WriteU32((c.S2 + (uint)0x40), c.V0);
                    }
                    else
                    {
                        p.WriteU32((c.S2 + (uint)0x40), c.A1);
                        c.V0 = p.ReadU16((c.S0 + (uint)0x7e));
                        c.V0 = c.V0 & 0xfffd;
                        p.WriteU16((c.S0 + (uint)0x7e), (ushort)c.V0);
                    }
                    L7: ;
                    c.A1 = (uint)(short)p.ReadU16((c.S0 + (uint)0x84));
                    c.A0 = p.ReadU32((c.S2 + (uint)0x44));
                    c.V0 = c.A1 - c.A0;
                    c.V1 = c.V0 >> (int)0x1f;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << (int)(0xf);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != (uint)0x0)
                    {
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = c.A0 + 2;
                        }
                        else
                        {
                            c.V0 = c.A0 + 2;
                            p.WriteU32((c.S2 + (uint)0x44), c.V0);
                            goto L8;
                        }
                        c.V0 = c.A0 - 2;
                        p.WriteU32((c.S2 + (uint)0x44), c.V0);
                    }
                    else
                    {
                        p.WriteU32((c.S2 + (uint)0x44), c.A1);
                        c.V0 = p.ReadU16((c.S0 + (uint)0x7e));
                        c.V0 = c.V0 & 0xfffb;
                        p.WriteU16((c.S0 + (uint)0x7e), (ushort)c.V0);
                    }
                    L8: ;
                    c.A1 = (uint)(short)p.ReadU16((c.S0 + (uint)0x86));
                    c.A0 = p.ReadU32((c.S2 + (uint)0x48));
                    c.V0 = c.A1 - c.A0;
                    c.V1 = c.V0 >> (int)0x1f;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << (int)(0xf);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != (uint)0x0)
                    {
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = c.A0 + 2;
                        }
                        else
                        {
                            c.V0 = c.A0 + 2;
                            p.WriteU32((c.S2 + (uint)0x48), c.V0);
                            goto L9;
                        }
                        c.V0 = c.A0 - 2;
                        p.WriteU32((c.S2 + (uint)0x48), c.V0);
                    }
                    else
                    {
                        p.WriteU32((c.S2 + (uint)0x48), c.A1);
                        c.V0 = p.ReadU16((c.S0 + (uint)0x7e));
                        c.V0 = c.V0 & 0xfff7;
                        p.WriteU16((c.S0 + (uint)0x7e), (ushort)c.V0);
                    }
                }
            }
            L9: ;
            c.RA = p.ReadU32((c.SP + (uint)0x1c));
            c.S2 = p.ReadU32((c.SP + (uint)0x18));
            c.S1 = p.ReadU32((c.SP + (uint)0x14));
            c.S0 = p.ReadU32((c.SP + (uint)0x10));
            c.SP = c.SP + (uint)0x20; // 32&0xFFFF
            return;
        }

#if false // Left out of the build (see README): needs TE4_CreateEntityFromCurrentEntity, which nothing defines
        /// void TE4_EntityBreakable(Entity* entity);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE4_EntityBreakable(CpuContext c, IMemory m)
        {
            // The first call fills per-type fields and returns without animating. Later calls
            // animate, and when the halfword at +0x44 is nonzero they call the pointer at
            // 0x8003c6d8, try to spawn a child, then call 0x801C3E14 with this entity.
            var p = (PSMemory)m;
            c.SP = c.SP - (uint)0x20; // 32&0xFFFF
            p.WriteU32((c.SP + (uint)0x14), c.S1);
            c.S1 = c.A0;
            p.WriteU32((c.SP + (uint)0x1c), c.RA);
            p.WriteU32((c.SP + (uint)0x18), c.S2);
            p.WriteU32((c.SP + (uint)0x10), c.S0);
            c.V0 = p.ReadU16((c.S1 + (uint)0x30));
            c.V1 = p.ReadU16((c.S1 + (uint)0x2c));
            if (c.V1 == (uint)0x0)
            {
                // The type index is params >> 12, so only the top four bits matter and the index
                // runs 0 to 15. Example: params 0x2005 selects index 2, and its animation pointer
                // is read at 0x80180cdc.
                c.S2 = c.V0 >> (int)(0xc);
            }
            else
            {
                c.S2 = c.V0 >> (int)(0xc);
                c.S0 = c.S2 & 0xFFFF;
                c.V0 = c.S0 << (int)(0x2);
                // jal TE4_AnimateEntity
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A0 = p.ReadU32((c.At + (uint)0xcd4));
                c.A1 = c.S1;
                c.RA = 0x801be5f8;
                TE4_AnimateEntity(c, m);
                c.V0 = p.ReadU16((c.S1 + (uint)0x44));
                if (c.V0 == (uint)0x0)
                {
                    c.V0 = 0x1;
                    goto L1;
                }
                else
                {
                    c.V0 = 0x1;
                }
                if (c.S0 != c.V0)
                {
                    // Index 1 passes 0x61d to the called pointer; every other index passes 0x674.
                    c.A0 = 0x674;
                }
                else
                {
                    c.A0 = 0x674;
                    c.V0 = (uint)(0x80040000U); // 2147745792
                    c.V0 = p.ReadU32((c.V0 - (uint)0x3928));
                    c.A0 = 0x61d;
                    goto L0;
                }
                c.V0 = (uint)(0x80040000U); // 2147745792
                c.V0 = p.ReadU32((c.V0 - (uint)0x3928));
                L0: ;
                // call through function pointer
                c.RA = 0x801be634;
                Dispatcher.Call(c, m, c.V0);
                // jal TE4_AllocEntity
                c.A0 = (uint)(0x80080000U); // 2148007936
                c.A0 = c.A0 - (uint)(0x2cf8);
                c.A1 = c.A0 + (uint)(0x1780);
                c.RA = 0x801be644;
                TE4_AllocEntity(c, m);
                c.S0 = c.V0;
                // If TE4_AllocEntity finds no slot between 0x8007d308 and 0x8007ea88, no child is
                // made, but 0x801C3E14 is still called for this entity.
                if (c.S0 == (uint)0x0)
                {
                    c.A0 = 0x2;
                }
                else
                {
                    c.A0 = 0x2;
                    // jal TE4_CreateEntityFromCurrentEntity
                    c.A1 = c.S0;
                    c.RA = 0x801be658;
                    TE4_CreateEntityFromCurrentEntity(c, m);
                    c.V0 = c.S2 & 0xFFFF;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = p.ReadU8((c.At + (uint)0xcfc));
                    p.WriteU16((c.S0 + (uint)0x30), (ushort)c.V0);
                }
                c.A0 = c.S1;
                c.RA = 0x801be678;
                Dispatcher.Call(c, m, 0x801C3E14);
                goto L1;
            }
            // jal TE4_InitializeEntity
            c.A0 = (uint)(0x80180000U); // 2149056512
            c.A0 = c.A0 + (uint)(0x89c);
            c.RA = 0x801be690;
            TE4_InitializeEntity(c, m);
            c.V0 = (uint)(0x80090000U); // 2148073472
            c.V0 = p.ReadU16((c.V0 + (uint)0x6eb8));
            c.V0 = c.V0 - 20;
            p.WriteU16((c.S1 + (uint)0x24), (ushort)c.V0);
            c.V0 = c.S2 & 0xFFFF;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = p.ReadU8((c.At + (uint)0xd14));
            p.WriteU8((c.S1 + (uint)0x18), (byte)c.V1);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = p.ReadU8((c.At + (uint)0xcf4));
            // The halfword table at 0x80180d04 is indexed by index*2, while the byte tables above
            // use the index directly.
            c.V0 = c.V0 << (int)(0x1);
            p.WriteU8((c.S1 + (uint)0x47), (byte)c.V1);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16((c.At + (uint)0xd04));
            p.WriteU16((c.S1 + (uint)0x54), (ushort)c.V0);
            L1: ;
            c.RA = p.ReadU32((c.SP + (uint)0x1c));
            c.S2 = p.ReadU32((c.SP + (uint)0x18));
            c.S1 = p.ReadU32((c.SP + (uint)0x14));
            c.S0 = p.ReadU32((c.SP + (uint)0x10));
            c.SP = c.SP + (uint)0x20; // 32&0xFFFF
            return;
        }
#endif

        /// uint Random_te4()
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Random_te4(CpuContext c, IMemory m)
        {
            // Linear congruential step: the state becomes seed * 0x01010101 + 1 modulo 2^32, since
            // the two shift-and-add pairs multiply by 257 and then by 65537. The multiplier is 1
            // mod 4 and the increment is odd, so the state visits all 2^32 values before
            // repeating. Only the top 8 bits are returned, giving 0 to 255. Example: seed 2
            // becomes 0x02020203 and returns 2.
            var p = (PSMemory)m;
            c.V1 = (uint)(0x80090000U); // 2148073472
            c.V1 = p.ReadU32((c.V1 + (uint)0x7364)); // 2148073472+29540
            c.V0 = c.V1 << (int)(0x8);
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0 << (int)(0x10);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + (uint)(0x1);
            c.At = (uint)(0x80090000U); // 2148073472
            p.WriteU32((c.At + (uint)0x7364), c.V0); // 2148073472+29540
            c.V0 = c.V0 >> (int)(0x18);
            return;
        }

#if false // Left out of the build (see README): needs TE4_Update_Impl, which nothing defines
        /// <summary>
        /// The widescreen pre-hook runs first. When it returns false, TE4_Update_Impl is skipped
        /// for this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE4_Update(CpuContext c, IMemory m)
        { if(!PreHook.Run((Func<CpuContext, IMemory, bool>)WidescreenPatch.UpdateWide, c, m)) return; SoTN_te4.TE4_Update_Impl(c, m); }
#endif
    }
}
