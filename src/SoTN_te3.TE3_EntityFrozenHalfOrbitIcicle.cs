namespace Recompiled
{
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_te3
    {
        // Function TE3_EntityFrozenHalfOrbitIcicle
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_EntityFrozenHalfOrbitIcicle(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // Reserves an emulated stack frame. RA and the S registers this routine uses are saved
            // here and restored on every exit path.
            c.SP -= 0x28;
            ps.WriteU32(c.SP + 0x20, c.S4);
            c.S4 = c.A0;
            ps.WriteU32(c.SP + 0x24, c.RA);
            ps.WriteU32(c.SP + 0x1C, c.S3);
            ps.WriteU32(c.SP + 0x18, c.S2);
            ps.WriteU32(c.SP + 0x14, c.S1);
            ps.WriteU32(c.SP + 0x10, c.S0);
            // +0x2C is the step. Step 0 initialises and falls into step 1 in the same frame, 1
            // orbits, 0x10 shrinks away, and any other value returns untouched.
            c.V1 = ps.ReadU16(c.S4 + 0x2C);
            c.A0 = 0x1;
            if (c.V1 == c.A0)
            {
                c.V0 = c.V1 < 2 ? 1u : 0u;
            }
            else
            {
                c.V0 = c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L_Recomp_801BDEE8;
                    }
                }
                else
                {
                    c.V0 = 0x10;
                    if (c.V1 != c.V0)
                    {
                        goto L_Recomp_801BDEE8;
                    }
                    goto L_Recomp_801BDECC;
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x8CC;
                // Symbol name 'TE3_InitializeEntity'
                c.RA = 0x801C5210;
                TE3_InitializeEntity(c, m);
            }
            // Symbol name 'func_801BE058'
            c.RA = 0x801C5218;
            func_801BE058(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x17C0;
            c.A1 = c.S4;
            // Symbol name 'TE3_AnimateEntity'
            c.RA = 0x801C5228;
            TE3_AnimateEntity(c, m);
            // The angle at +0x82 advances by 0x40 per frame, so a full 4096-unit rcos turn takes
            // 64 frames.
            c.V0 = ps.ReadU16(c.S4 + 0x82);
            // The halfword 0x96 bytes before this object must equal 0x16 for the orbit to
            // continue. Otherwise the new angle is still stored, but the object is destroyed in
            // the same frame.
            c.V1 = ps.ReadU16(c.S4 - 0x96);
            c.S0 = c.V0 + 0x40;
            c.V0 = 0x16;
            if (c.V1 != c.V0)
            {
                ps.WriteU16(c.S4 + 0x82, (ushort)(c.S0 & 0xFFFF));
                goto L_Recomp_801BDEE0;
            }
            ps.WriteU16(c.S4 + 0x82, (ushort)(c.S0 & 0xFFFF));
            // This sign-extends the 16-bit angle so that negative angles reach rcos and the
            // halving below correctly.
            c.S0 = c.S0 << 16;
            c.S1 = (uint)((int)c.S0 >> 16);
            // The centre is read from 0xBC and 0xB8 bytes before this object. The position is
            // rebuilt from that base every frame rather than accumulated, so any change to the
            // base moves the icicle at once.
            c.S2 = ps.ReadU32(c.S4 - 0xBC);
            c.S3 = ps.ReadU32(c.S4 - 0xB8);
            c.A0 = c.S1;
            // Symbol name 'rcos'
            c.RA = 0x801C5258;
            SoTN_main.rcos(c, m);
            // S0 still holds the angle shifted left by 16, so this yields 1 only for a negative
            // angle. Adding that sign bit before the arithmetic shift makes the halving round
            // toward zero, e.g. -3 becomes -1, not -2.
            c.S0 = c.S0 >> 31;
            c.S1 = c.S1 + c.S0;
            c.A0 = (uint)((int)(c.S1) >> 1);
            // The horizontal offset is rcos shifted by 9, so at angle 0, where rcos is 4096, it is
            // 0x200000. The vertical offset uses half the angle and a shift of 7, peaking at
            // 0x80000, so it swings a quarter as far at half the rate.
            c.V0 = c.V0 << 9;
            c.S2 = c.S2 + c.V0;
            // Symbol name 'rsin'
            c.RA = 0x801C5270;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 7;
            c.S3 = c.S3 + c.V0;
            ps.WriteU32(c.S4 + 0x0, c.S2);
            ps.WriteU32(c.S4 + 0x4, c.S3);
            goto L_Recomp_801BDEE8;
        L_Recomp_801BDECC:
            c.V0 = ps.ReadU16(c.S4 + 0x2E);
            if (c.V0 != 0)
            {
                // A0 still holds 1 from the step check. Substate 1 shrinks, and any substate above
                // 1 returns without change.
                if (c.V0 != c.A0)
                {
                    goto L_Recomp_801BDEE8;
                }
            }
            else
            {
                // The substate 0 setup runs once, then bumps +0x2E to 1 and falls straight into
                // the shrinking code.
                c.V1 = ps.ReadU16(c.S4 + 0x2E);
                c.V0 = 0x3;
                ps.WriteU8(c.S4 + 0x19, (byte)(c.V0 & 0xFF));
                c.V0 = 0x100;
                ps.WriteU16(c.S4 + 0x1C, (ushort)(c.V0 & 0xFFFF));
                ps.WriteU16(c.S4 + 0x1A, (ushort)(c.V0 & 0xFFFF));
                ps.WriteU16(c.S4 + 0x50, (ushort)(0 & 0xFFFF));
                ps.WriteU16(c.S4 + 0x52, (ushort)(0 & 0xFFFF));
                c.V1 = c.V1 + 0x1;
                ps.WriteU16(c.S4 + 0x2E, (ushort)(c.V1 & 0xFFFF));
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x17CC;
            c.A1 = c.S4;
            // Symbol name 'TE3_AnimateEntity'
            c.RA = 0x801C52DC;
            TE3_AnimateEntity(c, m);
            // Both scale fields drop by 0x10 per frame, so from 0x100 they reach zero after 16
            // frames. Only the low 16 bits are tested, and the object is destroyed on the frame
            // they hit zero.
            c.V0 = ps.ReadU16(c.S4 + 0x1C);
            c.V0 = c.V0 - 0x10;
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V0 << 16);
            ps.WriteU16(c.S4 + 0x1C, (ushort)(c.V1 & 0xFFFF));
            if (c.V0 != 0)
            {
                ps.WriteU16(c.S4 + 0x1A, (ushort)(c.V1 & 0xFFFF));
                goto L_Recomp_801BDEE8;
            }
            ps.WriteU16(c.S4 + 0x1A, (ushort)(c.V1 & 0xFFFF));
        L_Recomp_801BDEE0:
            c.A0 = c.S4;
            // Symbol name 'TE3_DestroyEntity'
            c.RA = 0x801C5304;
            TE3_DestroyEntity(c, m);
        L_Recomp_801BDEE8:
            c.RA = ps.ReadU32(c.SP + 0x24);
            c.S4 = ps.ReadU32(c.SP + 0x20);
            c.S3 = ps.ReadU32(c.SP + 0x1C);
            c.S2 = ps.ReadU32(c.SP + 0x18);
            c.S1 = ps.ReadU32(c.SP + 0x14);
            c.S0 = ps.ReadU32(c.SP + 0x10);
            c.SP += 0x28;
            return;
        }

        // Function TE3_EntityFrozenHalfThrownChunk
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_EntityFrozenHalfThrownChunk(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 0x20;
            ps.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 0x18, c.RA);
            ps.WriteU32(c.SP + 0x10, c.S0);
            // +0x2C is the step. Step 0 initialises and runs step 1 in the same frame, 1 grows, 2
            // aims, 3 flies, and other values return.
            c.V1 = ps.ReadU16(c.S1 + 0x2C);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 < 2 ? 1u : 0u;
            }
            else
            {
                c.V0 = c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L_Recomp_801BEFFC;
                    }
                }
                else
                {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x3;
                        goto L_Recomp_801BEFB4;
                    }
                    c.V0 = 0x3;
                    if (c.V1 != c.V0)
                    {
                        goto L_Recomp_801BEFFC;
                    }
                    goto L_Recomp_801BEF80;
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x8D8;
                // Symbol name 'TE3_InitializeEntity'
                c.RA = 0x801C5390;
                TE3_InitializeEntity(c, m);
                // +0x19 ends as 3|4 = 7, and both scales start at zero, so the chunk grows from
                // nothing.
                c.V0 = 0x3;
                ps.WriteU8(c.S1 + 0x19, (byte)(c.V0 & 0xFF));
                c.V0 = ps.ReadU8(c.S1 + 0x19);
                ps.WriteU16(c.S1 + 0x1C, (ushort)(0 & 0xFFFF));
                ps.WriteU16(c.S1 + 0x1A, (ushort)(0 & 0xFFFF));
                c.V0 = c.V0 | 0x4;
                ps.WriteU8(c.S1 + 0x19, (byte)(c.V0 & 0xFF));
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x17DC;
            c.A1 = c.S1;
            // Symbol name 'TE3_AnimateEntity'
            c.RA = 0x801C53BC;
            TE3_AnimateEntity(c, m);
            // The scale grows by 8 per frame into both +0x1A and +0x1C while +0x1E spins by 0x10.
            // The signed test means 32 frames from 0 to 0x100.
            c.V0 = ps.ReadU16(c.S1 + 0x1A);
            c.V1 = ps.ReadU16(c.S1 + 0x1E);
            c.V0 = c.V0 + 0x8;
            ps.WriteU16(c.S1 + 0x1A, (ushort)(c.V0 & 0xFFFF));
            c.A0 = (uint)(short)ps.ReadU16(c.S1 + 0x1A);
            c.V1 = c.V1 + 0x10;
            ps.WriteU16(c.S1 + 0x1E, (ushort)(c.V1 & 0xFFFF));
            c.A0 = (int)c.A0 < 0x100 ? 1u : 0u;
            if (c.A0 != 0)
            {
                ps.WriteU16(c.S1 + 0x1C, (ushort)(c.V0 & 0xFFFF));
                goto L_Recomp_801BEFFC;
            }
            ps.WriteU16(c.S1 + 0x1C, (ushort)(c.V0 & 0xFFFF));
            // At full size, +0x19 becomes 4 and +0x16 becomes 0x815F. V0 is loaded with the step
            // so the shared increment moves it from 1 to 2.
            c.V0 = 0x4;
            ps.WriteU8(c.S1 + 0x19, (byte)(c.V0 & 0xFF));
            c.V0 = ps.ReadU16(c.S1 + 0x2C);
            c.V1 = 0x815F;
            ps.WriteU16(c.S1 + 0x16, (ushort)(c.V1 & 0xFFFF));
            goto L_Recomp_801BF224;
        L_Recomp_801BEFB4:
            c.A0 = c.S1;
            c.A1 = 0x80070000;
            c.A1 = c.A1 + 11912;
            c.V0 = 0x200;
            ps.WriteU16(c.S1 + 0x16, (ushort)(c.V0 & 0xFFFF));
            // Symbol name 'TE3_GetAngleBetweenEntities'
            c.RA = 0x801C5414;
            TE3_GetAngleBetweenEntities(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            // Symbol name 'rcos'
            c.RA = 0x801C5424;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // Velocity is value*40, computed as ((v<<2)+v)<<3; rcos of 4096 gives 0x28000. The
            // angle is taken toward the object at 0x80072E88.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            ps.WriteU32(c.S1 + 0x8, c.V1);
            // Symbol name 'rsin'
            c.RA = 0x801C543C;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V0 = ps.ReadU16(c.S1 + 0x14);
            c.V1 = c.V1 << 3;
            // With +0x14 zero, a negative X velocity is replaced by 0xA000. Otherwise a positive
            // one is replaced by 0xFFFF6000. Zero, or a velocity already pointing the allowed way,
            // is kept.
            if (c.V0 == 0)
            {
                ps.WriteU32(c.S1 + 0xC, c.V1);
            }
            else
            {
                ps.WriteU32(c.S1 + 0xC, c.V1);
                c.V0 = ps.ReadU32(c.S1 + 0x8);
                if ((int)c.V0 <= 0)
                {
                    c.V0 = 0xFFFF0000;
                    goto L_Recomp_801BF220;
                }
                c.V0 = 0xFFFF0000;
                c.V0 = c.V0 | 0x6000;
                goto L_Recomp_801BF218;
            }
            c.V0 = ps.ReadU32(c.S1 + 0x8);
            if ((int)c.V0 >= 0)
            {
                c.V0 = 0xA000;
                goto L_Recomp_801BF220;
            }
            c.V0 = 0xA000;
        L_Recomp_801BF218:
            ps.WriteU32(c.S1 + 0x8, c.V0);
        // Both paths reload the step so that the increment below advances it by exactly one.
        L_Recomp_801BF220:
            c.V0 = ps.ReadU16(c.S1 + 0x2C);
        L_Recomp_801BF224:
            c.V0 = c.V0 + 0x1;
            ps.WriteU16(c.S1 + 0x2C, (ushort)(c.V0 & 0xFFFF));
            goto L_Recomp_801BEFFC;
        L_Recomp_801BEF80:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x17DC;
            c.A1 = c.S1;
            // Symbol name 'TE3_AnimateEntity'
            c.RA = 0x801C54A4;
            TE3_AnimateEntity(c, m);
            // Symbol name 'func_801BE058'
            c.RA = 0x801C54AC;
            func_801BE058(c, m);
            // Step 3 keeps spinning by 0x40 per frame and has no exit here.
            c.V0 = ps.ReadU16(c.S1 + 0x1E);
            c.V0 = c.V0 + 0x40;
            ps.WriteU16(c.S1 + 0x1E, (ushort)(c.V0 & 0xFFFF));
        L_Recomp_801BEFFC:
            c.RA = ps.ReadU32(c.SP + 0x18);
            c.S1 = ps.ReadU32(c.SP + 0x14);
            c.S0 = ps.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
            return;
        }

#if false // Left out of the build (see README): needs TE3_CreateEntityFromCurrentEntity, which nothing defines
        // Function func_801C54D4
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C54D4(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 0x68;
            ps.WriteU32(c.SP + 0x60, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 0x64, c.RA);
            ps.WriteU32(c.SP + 0x5C, c.S1);
            ps.WriteU32(c.SP + 0x58, c.S0);
            // Steps: 0 initialises then runs step 1, 1 grows, rises and renders, 2 resets the
            // linked records and starts a countdown, 3 spawns until the countdown ends.
            c.V1 = ps.ReadU16(c.S2 + 0x2C);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 < 2 ? 1u : 0u;
            }
            else
            {
                c.V0 = c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L_Recomp_801C5C9C;
                    }
                }
                else
                {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x3;
                        goto L_Recomp_801C5564;
                    }
                    c.V0 = 0x3;
                    if (c.V1 != c.V0)
                    {
                        goto L_Recomp_801C5C9C;
                    }
                    goto L_Recomp_801C552C;
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x8E4;
                // Symbol name 'TE3_InitializeEntity'
                c.RA = 0x801C5540;
                TE3_InitializeEntity(c, m);
                c.A0 = 0x4;
                ps.WriteU16(c.S2 + 0x1C, (ushort)(0 & 0xFFFF));
                ps.WriteU16(c.S2 + 0x1A, (ushort)(0 & 0xFFFF));
                ps.WriteU16(c.S2 + 0x56, (ushort)(0 & 0xFFFF));
                // Calls the function whose address is stored at 0x8003C6B4, with 4 and 0x41. The
                // low 16 bits of the result are taken as signed. -1 means no record, and the
                // object is destroyed immediately.
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 14668);
                c.A1 = 0x41;
                c.RA = 0x801C5564;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)(c.V0) >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto L_Recomp_801C54C4;
                }
                // The index is multiplied by 52 as ((a*3)*4+a)*4. For example, index 2 gives
                // 0x80086A9C + 0x68 = 0x80086B04.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 27292;
                c.S0 = c.V0 + c.V1;
                c.V0 = ps.ReadU32(c.S2 + 0x34);
                c.V1 = 0x800000;
                // +0x7C must hold the record pointer before step 1, because rendering and step 2
                // dereference it.
                ps.WriteU32(c.S2 + 0x64, c.A0);
                ps.WriteU32(c.S2 + 0x7C, c.S0);
                c.V0 = c.V0 | c.V1;
                ps.WriteU32(c.S2 + 0x34, c.V0);
                c.V0 = 0x12;
                ps.WriteU16(c.S0 + 0x1A, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x202;
                ps.WriteU16(c.S0 + 0xE, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x40;
                ps.WriteU8(c.S0 + 0x30, (byte)(c.V0 & 0xFF));
                ps.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFF));
                c.V0 = 0x80;
                ps.WriteU8(c.S0 + 0x19, (byte)(c.V0 & 0xFF));
                ps.WriteU8(c.S0 + 0xD, (byte)(c.V0 & 0xFF));
                c.V0 = 0xC0;
                ps.WriteU8(c.S0 + 0x24, (byte)(0 & 0xFF));
                ps.WriteU8(c.S0 + 0xC, (byte)(0 & 0xFF));
                ps.WriteU8(c.S0 + 0x31, (byte)(c.V0 & 0xFF));
                ps.WriteU8(c.S0 + 0x25, (byte)(c.V0 & 0xFF));
                c.V1 = ps.ReadU16(c.S2 + 0x24);
                c.V0 = 0x33;
                ps.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                ps.WriteU16(c.S0 + 0x26, (ushort)(c.V1 & 0xFFFF));
            }
            c.V1 = ps.ReadU16(c.S2 + 0x2E);
            if (c.V1 == 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                if (c.V1 != c.V0)
                {
                    goto L_Recomp_801C58B8;
                }
                goto L_Recomp_801C5868;
            }
            // Substate 0 grows the scale by 0x80 and spins by 64 per frame. The signed scale
            // reaches 0x2000 after 64 frames, which moves to substate 1.
            c.V0 = ps.ReadU16(c.S2 + 0x1A);
            c.V1 = ps.ReadU16(c.S2 + 0x1E);
            c.V0 = c.V0 + 0x80;
            ps.WriteU16(c.S2 + 0x1A, (ushort)(c.V0 & 0xFFFF));
            c.A0 = (uint)(short)ps.ReadU16(c.S2 + 0x1A);
            c.V1 = c.V1 + 64;
            ps.WriteU16(c.S2 + 0x1E, (ushort)(c.V1 & 0xFFFF));
            c.A0 = (int)c.A0 < 0x2000 ? 1u : 0u;
            if (c.A0 != 0)
            {
                ps.WriteU16(c.S2 + 0x1C, (ushort)(c.V0 & 0xFFFF));
                goto L_Recomp_801C58B8;
            }
            ps.WriteU16(c.S2 + 0x1C, (ushort)(c.V0 & 0xFFFF));
            c.V0 = ps.ReadU16(c.S2 + 0x2E);
            c.V0 = c.V0 + 0x1;
            ps.WriteU16(c.S2 + 0x2E, (ushort)(c.V0 & 0xFFFF));
            goto L_Recomp_801C58B8;
        L_Recomp_801C5868:
            // Symbol name 'func_801BE058'
            c.RA = 0x801C565C;
            func_801BE058(c, m);
            // Substate 1 lowers +0xC by 0x4000 and grows the scale by 0x200 per frame. Every frame
            // the signed Y at +0x6 is below -96, func_801BEB38 runs with 2. This step never
            // advances itself.
            c.V0 = ps.ReadU32(c.S2 + 0xC);
            c.V1 = ps.ReadU16(c.S2 + 0x1E);
            c.V0 = c.V0 - 0x4000;
            ps.WriteU32(c.S2 + 0xC, c.V0);
            c.V0 = ps.ReadU16(c.S2 + 0x1A);
            c.V1 = c.V1 + 0x80;
            ps.WriteU16(c.S2 + 0x1E, (ushort)(c.V1 & 0xFFFF));
            c.V1 = (uint)(short)ps.ReadU16(c.S2 + 0x6);
            c.V0 = c.V0 + 0x200;
            c.V1 = (int)(c.V1) < -96 ? 1u : 0u;
            if (c.V1 == 0)
            {
                ps.WriteU16(c.S2 + 0x1A, (ushort)(c.V0 & 0xFFFF));
            }
            else
            {
                ps.WriteU16(c.S2 + 0x1A, (ushort)(c.V0 & 0xFFFF));
                c.A0 = 0x2;
                // Symbol name 'func_801BEB38'
                c.RA = 0x801C5694;
                func_801BEB38(c, m);
            }
        L_Recomp_801C58B8:
            c.A0 = 0x100;
            // Symbol name 'SetGeomScreen'
            c.RA = 0x801C569C;
            // Rendering runs on every step-1 frame whatever the substate. The screen distance is
            // 0x100, and the offset is the X at +0x2 and 0x80.
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = (uint)(short)ps.ReadU16(c.S2 + 0x2);
            c.A1 = 0x80;
            // Symbol name 'SetGeomOffset'
            c.RA = 0x801C56A8;
            SoTN_main.SetGeomOffset(c, m);
            // The rotation uses only the Y angle from +0x1E, with X and Z zeroed.
            c.A0 = c.SP + 0x20;
            c.S0 = c.SP + 0x38;
            ps.WriteU16(c.SP + 0x20, (ushort)(0 & 0xFFFF));
            c.V0 = ps.ReadU16(c.S2 + 0x1E);
            c.A1 = c.S0;
            ps.WriteU16(c.SP + 0x24, (ushort)(0 & 0xFFFF));
            ps.WriteU16(c.SP + 0x22, (ushort)(c.V0 & 0xFFFF));
            // Symbol name 'RotMatrixYXZ'
            c.RA = 0x801C56C8;
            SoTN_main.RotMatrixYXZ(c, m);
            c.A0 = c.S0;
            // The translation is (0, Y-0x80, 0x100). The same stack vector is reused for the
            // scale.
            c.S1 = c.SP + 0x28;
            c.A1 = c.S1;
            ps.WriteU32(c.SP + 0x28, 0);
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 0x6);
            c.V1 = 0x100;
            ps.WriteU32(c.SP + 0x30, c.V1);
            c.V0 = c.V0 - 0x80;
            ps.WriteU32(c.SP + 0x2C, c.V0);
            // Symbol name 'TransMatrix'
            c.RA = 0x801C56F0;
            SoTN_main.TransMatrix(c, m);
            // Uniform scale from +0x1A. In ScaleMatrix's 4096 = 1.0 units, the 0x2000 reached in
            // substate 0 is double size.
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 0x1A);
            ps.WriteU32(c.SP + 0x28, c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 0x1A);
            c.A0 = c.S0;
            ps.WriteU32(c.SP + 0x2C, c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 0x1A);
            c.A1 = c.S1;
            ps.WriteU32(c.SP + 0x30, c.V0);
            // Symbol name 'ScaleMatrix'
            c.RA = 0x801C5718;
            SoTN_main.ScaleMatrix(c, m);
            c.A0 = c.S0;
            // Symbol name 'SetRotMatrix'
            c.RA = 0x801C5720;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            // Symbol name 'SetTransMatrix'
            c.RA = 0x801C5728;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x17F4;
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 0x17FC;
            // The four tables go in A0-A3. The stack arguments are the record, 2, the record's
            // link word and 0x1F800000. The record's +0x32 holds 0x33 only for the duration of
            // this call.
            c.V0 = 0x33;
            c.S0 = ps.ReadU32(c.S2 + 0x7C);
            c.A2 = 0x80180000;
            c.A2 = c.A2 + 0x1804;
            c.V1 = ps.ReadU32(c.S0 + 0x0);
            c.A3 = 0x80180000;
            c.A3 = c.A3 + 0x180C;
            ps.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x2;
            ps.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = 0x1F800000;
            ps.WriteU32(c.SP + 0x10, c.S0);
            ps.WriteU32(c.SP + 0x1C, c.V0);
            ps.WriteU32(c.SP + 0x18, c.V1);
            c.RA = 0x801C5774;
            Dispatcher.Call(c, m, 0x801C2B2C);
            // A zero result resets only the first record's +0x32 to 8. Otherwise the first record
            // and every record reachable through +0x0 from the result are set to 8.
            c.V1 = c.V0;
            c.V0 = 0x8;
            if (c.V1 == 0)
            {
                ps.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                goto L_Recomp_801C5C9C;
            }
            ps.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
            ps.WriteU16(c.V1 + 0x32, (ushort)(c.V0 & 0xFFFF));
        L_Recomp_801C5B24:
            Interrupts.Poll(c, m);
            c.V1 = ps.ReadU32(c.V1 + 0x0);
            if (c.V1 == 0)
            {
                goto L_Recomp_801C5C9C;
            }
            ps.WriteU16(c.V1 + 0x32, (ushort)(c.V0 & 0xFFFF));
            goto L_Recomp_801C5B24;
        L_Recomp_801C5564:
            c.S0 = ps.ReadU32(c.S2 + 0x7C);
            if (c.S0 == 0)
            {
                c.V0 = 0x8;
            }
            else
            {
                c.V0 = 0x8;
            L_Recomp_801C5B84:
                Interrupts.Poll(c, m);
                ps.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
                c.S0 = ps.ReadU32(c.S0 + 0x0);
                if (c.S0 != 0)
                {
                    goto L_Recomp_801C5B84;
                }
            }
            c.V0 = ps.ReadU16(c.S2 + 0x2C);
            c.V1 = 0x200;
            ps.WriteU16(c.S2 + 0x80, (ushort)(c.V1 & 0xFFFF));
            c.V0 = c.V0 + 0x1;
            ps.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
            goto L_Recomp_801C5C9C;
        L_Recomp_801C552C:
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 11912;
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU32(c.V0 + 11920);
            if ((int)c.V0 <= 0)
            {
                c.S1 = 0xFFFFFF80;
            }
            else
            {
                c.S1 = 0xFFFFFF80;
                c.S1 = 0xFFFFFFC0;
            }
            if ((int)c.V0 < 0)
            {
                c.S1 = c.S1 - 0x40;
            }
            // Every 16th countdown value, a slot is requested from 0x801BE768 for the range
            // 0x8007A408-0x8007BB88. A filled slot gets +0x6 = -32, +0x30 = 0, and +0x2 from the
            // halfword table at 0x801817E4 indexed by +0x86.
            c.V0 = ps.ReadU16(c.S2 + 0x80);
            c.V0 = c.V0 & 0xF;
            if (c.V0 != 0)
            {
                c.A0 = c.S0 + 30080;
            }
            else
            {
                c.A0 = c.S0 + 30080;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801C5824;
                Dispatcher.Call(c, m, 0x801BE768);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 0x1A;
                }
                else
                {
                    c.A0 = 0x1A;
                    c.A1 = c.S0;
                    // Symbol name 'TE3_CreateEntityFromCurrentEntity'
                    c.RA = 0x801C5838;
                    TE3_CreateEntityFromCurrentEntity(c, m);
                    c.V0 = 0xFFFFFFE0;
                    ps.WriteU16(c.S0 + 0x6, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = ps.ReadU8(c.S2 + 0x86);
                    c.V0 = c.V0 << 1;
                    c.At = 0x8018;
                    c.At = c.At << 16;
                    c.At = c.At + c.V0;
                    c.V0 = ps.ReadU16(c.At + 0x17E4);
                    ps.WriteU16(c.S0 + 0x30, (ushort)(0 & 0xFFFF));
                    ps.WriteU16(c.S0 + 0x2, (ushort)(c.V0 & 0xFFFF));
                }
                // The index cycles 0-7 and advances even when no slot was returned.
                c.V0 = ps.ReadU8(c.S2 + 0x86);
                c.V0 = c.V0 + 0x1;
                c.V0 = c.V0 & 0x7;
                ps.WriteU8(c.S2 + 0x86, (byte)(c.V0 & 0xFF));
            }
            // Every frame, a slot is also requested from 0x80075D88-0x8007EA88. It gets +0x6 =
            // -16, +0x2 = Random*2 plus the base, and +0x30 = 1. A null result skips it.
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 0x5D88;
            c.A1 = 0x80080000;
            c.A1 = c.A1 - 0x1578;
            c.RA = 0x801C588C;
            Dispatcher.Call(c, m, 0x801BE768);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 0x1A;
            }
            else
            {
                c.A0 = 0x1A;
                c.A1 = c.S0;
                // Symbol name 'TE3_CreateEntityFromCurrentEntity'
                c.RA = 0x801C58A0;
                TE3_CreateEntityFromCurrentEntity(c, m);
                c.V0 = 0xFFFFFFF0;
                ps.WriteU16(c.S0 + 0x6, (ushort)(c.V0 & 0xFFFF));
                c.RA = 0x801C58AC;
                Random_te3(c, m);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.S1;
                ps.WriteU16(c.S0 + 0x2, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x1;
                ps.WriteU16(c.S0 + 0x30, (ushort)(c.V0 & 0xFFFF));
            }
            // Counting down from 0x200 gives 512 frames of step 3. Only the low 16 bits are
            // tested.
            c.V0 = ps.ReadU16(c.S2 + 0x80);
            c.V0 = c.V0 - 0x1;
            ps.WriteU16(c.S2 + 0x80, (ushort)(c.V0 & 0xFFFF));
            c.V0 = (uint)((int)(c.V0) << 16);
            if (c.V0 != 0)
            {
                goto L_Recomp_801C5C9C;
            }
        L_Recomp_801C54C4:
            c.A0 = c.S2;
            // Symbol name 'TE3_DestroyEntity'
            c.RA = 0x801C58E4;
            TE3_DestroyEntity(c, m);
        L_Recomp_801C5C9C:
            c.RA = ps.ReadU32(c.SP + 0x64);
            c.S2 = ps.ReadU32(c.SP + 0x60);
            c.S1 = ps.ReadU32(c.SP + 0x5C);
            c.S0 = ps.ReadU32(c.SP + 0x58);
            c.SP += 0x68;
            return;
        }
#endif

        // Function TE3_EntityFrozenHalfFallingIce
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_EntityFrozenHalfFallingIce(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 0x18;
            ps.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 0x14, c.RA);
            // Steps: 0 initialises, 1 falls with animation and spin, 2 falls without them, and any
            // other value returns.
            c.V1 = ps.ReadU16(c.S0 + 0x2C);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 < 2 ? 1u : 0u;
            }
            else
            {
                c.V0 = c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L_Recomp_801C5CC8;
                    }
                }
                else
                {
                    c.V0 = 0x2;
                    if (c.V1 != c.V0)
                    {
                        goto L_Recomp_801C5CC8;
                    }
                    goto L_Recomp_801C5CC0;
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x8F0;
                // Symbol name 'TE3_InitializeEntity'
                c.RA = 0x801C595C;
                TE3_InitializeEntity(c, m);
                // A nonzero +0x30 jumps straight to step 2 with velocities 0xC000/0x50000 and
                // returns without moving this frame. Zero sets 0x8000/0x40000 and runs step 1 at
                // once.
                c.V0 = ps.ReadU16(c.S0 + 0x30);
                if (c.V0 == 0)
                {
                    c.V0 = 0x16;
                }
                else
                {
                    c.V0 = 0x16;
                    ps.WriteU16(c.S0 + 0x56, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x70;
                    ps.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFF));
                    c.V0 = 0x2;
                    ps.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0xC000;
                    ps.WriteU32(c.S0 + 0x8, c.V0);
                    c.V0 = 0x50000;
                    ps.WriteU16(c.S0 + 0x3C, (ushort)(0 & 0xFFFF));
                    ps.WriteU32(c.S0 + 0xC, c.V0);
                    goto L_Recomp_801C5CC8;
                }
                c.V0 = 0x4;
                ps.WriteU8(c.S0 + 0x19, (byte)(c.V0 & 0xFF));
                c.V0 = 0x8000;
                ps.WriteU32(c.S0 + 0x8, c.V0);
                c.V0 = 0x40000;
                ps.WriteU32(c.S0 + 0xC, c.V0);
            }
            // Symbol name 'func_801BE058'
            c.RA = 0x801C59B8;
            func_801BE058(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x17D4;
            c.A1 = c.S0;
            // Symbol name 'TE3_AnimateEntity'
            c.RA = 0x801C59C8;
            TE3_AnimateEntity(c, m);
            // +0xC gains 0x1000 per frame, so from 0x40000 it doubles after 64 frames.
            c.V0 = ps.ReadU32(c.S0 + 0xC);
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 0x6);
            c.V0 = c.V0 + 0x1000;
            ps.WriteU32(c.S0 + 0xC, c.V0);
            c.V0 = ps.ReadU16(c.S0 + 0x1E);
            // V1 carries the result of this test across the jump. The object is destroyed once the
            // signed Y at +0x6 exceeds 0x100.
            c.V1 = (int)c.V1 < 0x101 ? 1u : 0u;
            c.V0 = c.V0 + 0x20;
            ps.WriteU16(c.S0 + 0x1E, (ushort)(c.V0 & 0xFFFF));
            goto L_Recomp_801C5D18;
        L_Recomp_801C5CC0:
            // Symbol name 'func_801BE058'
            c.RA = 0x801C59F4;
            func_801BE058(c, m);
            c.V0 = ps.ReadU32(c.S0 + 0xC);
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 0x6);
            c.V0 = c.V0 + 0x1000;
            c.V1 = (int)c.V1 < 0x101 ? 1u : 0u;
            ps.WriteU32(c.S0 + 0xC, c.V0);
        L_Recomp_801C5D18:
            if (c.V1 == 0)
            {
                c.A0 = c.S0;
                // Symbol name 'TE3_DestroyEntity'
                c.RA = 0x801C5A18;
                TE3_DestroyEntity(c, m);
            }
        L_Recomp_801C5CC8:
            c.RA = ps.ReadU32(c.SP + 0x14);
            c.S0 = ps.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
            return;
        }
    }
}
