/*
 * Runs the per-call update of a spike object, the entities it sets up and the dust it leaves, on
 * an emulated MIPS register file (CpuContext) and memory (PSMemory). Arguments arrive in A0–A3 and
 * results come back in V0. Each method saves the S registers it uses and RA in its own stack frame
 * and restores them before returning. Every entity routine reads a step halfword at offset 0x2C of
 * the entity in A0 and runs one-time setup through BO0_InitializeEntity when it is zero.
 * BO0_EntitySpikes scans three cells of a halfword grid. On a match it either rewrites the cell
 * and calls the routine at 0x801AB5A0, or calls BO0_SpikesApplyDamage; both split a linear cell
 * index into an X/Y pair and write it into entities obtained from the routine at 0x801BFD64. The
 * parts and dust routines later update themselves and remove themselves with DestroyEntity_bo0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo0
    {
        /// <summary>
        /// Any non-zero step takes the second branch, so the dust keeps animating each call until
        /// BO0_AnimateEntity returns zero and the entity is destroyed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_EntitySpikesDust(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // S0 and RA are saved in the 0x18-byte frame because S0 holds the entity pointer
            // across the calls below; both are reloaded at the end.
            c.SP -= 0x18;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            if (c.V0 == 0x0)
            {
                // if (this->step == 0)
                c.A0 = 0x80180000;
                // A0 carries the setup data address for BO0_InitializeEntity, while the entity
                // pointer stays in S0 for the field writes that follow.
                c.A0 += 0x60C;
                c.RA = 0x801AB30C;
                BO0_InitializeEntity(c, m);
                c.A0 = c.S0;
                c.A1 = 0x80070000;
                // A1 = 0x800733D8 is the second argument for the angle call; BO0_EntitySpikes
                // reads its scan position from the same address.
                c.A1 += 0x33D8;
                c.V0 = 0xA0;
                mem.WriteU16(c.A0 + 0x24, (ushort)c.V0);
                c.V0 = 0x8;
                mem.WriteU16(c.A0 + 0x54, (ushort)c.V0);
                c.V0 = 0x1;
                mem.WriteU16(c.A0 + 0x56, (ushort)c.V0);
                c.V0 = 0x8161;
                mem.WriteU16(c.A0 + 0x16, (ushort)c.V0);
                c.RA = 0x801AB33C;
                BO0_GetAngleBetweenEntitiesShifted(c, m);
                // The shift pair sign-extends the low 16 bits of the angle: 0x0001C000 becomes
                // 0xC0000000 and then 0xFFFFC000 (-16384). Only a signed halfword reaches
                // BO0_SetEntityVelocityFromAngle, with 0x28 in A1.
                c.V0 = (uint)((int)c.V0 << 16);
                c.A0 = (uint)((int)c.V0 >> 16);
                c.A1 = 0x28;
                c.RA = 0x801AB34C;
                BO0_SetEntityVelocityFromAngle(c, m);
            }
            else
            {
                // else if (this->step == 1)
                c.RA = 0x801AB35C;
                func_801BF8A8(c, m);
                c.A0 = 0x80180000;
                c.A0 += 0xA38;
                c.A1 = c.S0;
                c.RA = 0x801AB36C;
                // BO0_AnimateEntity takes the animation data address in A0 and the entity in A1; a
                // zero in V0 is what triggers destruction here.
                BO0_AnimateEntity(c, m);
                if (c.V0 == 0x0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801AB37C;
                    DestroyEntity_bo0(c, m);
                }
            }
            // Epilogue: RA and S0 come back from the frame so the caller sees its own values
            // again.
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }

        /// <summary>
        /// Step 0 sets up a piece with randomized starting values. Step 1 updates it and reacts to
        /// a collision result. Any step above 1 returns at once through L1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_EntitySpikesParts(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The 0x40-byte frame leaves room at SP+0x10 for the buffer the collision call fills
            // in step 1.
            c.SP -= 0x40;
            mem.WriteU32(c.SP + 0x38, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x3C, c.RA);
            c.V1 = mem.ReadU16(c.S0 + 0x2C);
            // Step 0 falls through to setup, step 1 jumps to L0, and any other value jumps
            // straight to the epilogue at L1.
            if (c.V1 == 0x0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                if (c.V1 != c.V0)
                {
                    goto L1;
                }
                goto L0;
            }
            // if (this->step == 0)
            c.A0 = 0x80180000;
            c.A0 += 0x678;
            c.RA = 0x801AB3D0;
            BO0_InitializeEntity(c, m);
            c.V1 = mem.ReadU8(c.S0 + 0x19);
            c.V0 = 0xA0;
            mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x34);
            c.A0 = mem.ReadU8(c.S0 + 0x30);
            // The words at +0x8 and +0xC and the halfwords at +0x1E and +0x80 are cleared before
            // the bit tests, so each adjustment starts from zero.
            mem.WriteU32(c.S0 + 0x8, 0);
            mem.WriteU32(c.S0 + 0xC, 0);
            mem.WriteU16(c.S0 + 0x1E, (ushort)(0));
            mem.WriteU16(c.S0 + 0x80, (ushort)(0));
            // Bit 0x4 is set in the byte at +0x19 and the two top bits in the word at +0x34; all
            // other bits are kept.
            c.V1 = c.V1 | 0x4;
            mem.WriteU8(c.S0 + 0x19, (byte)c.V1);
            c.V1 = 0xC0000000;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 0x34, c.V0);
            // Bit 0 of the byte at +0x30 sets +0x8 to 0x8000 and moves +0x1E by +0x10 and +0x80 by
            // +8. Bit 1 does the opposite with -0x8000, -0x10 and -8. With both bits set, +0x8
            // ends at -0x8000 and the halfword changes cancel out.
            c.V0 = c.A0 & 0x1;
            if (c.V0 == 0x0)
            {
                c.V0 = 0x8000;
            }
            else
            {
                c.V0 = 0x8000;
                mem.WriteU32(c.S0 + 0x8, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 0x1E);
                c.V1 = mem.ReadU16(c.S0 + 0x80);
                c.V0 = c.V0 + 0x10;
                c.V1 = c.V1 + 0x8;
                mem.WriteU16(c.S0 + 0x1E, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 0x80, (ushort)(c.V1));
            }
            c.V0 = c.A0 & 0x2;
            if (c.V0 == 0x0)
            {
                c.V0 = 0xFFFF8000;
            }
            else
            {
                c.V0 = 0xFFFF8000;
                mem.WriteU32(c.S0 + 0x8, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 0x1E);
                c.V1 = mem.ReadU16(c.S0 + 0x80);
                c.V0 = c.V0 - 0x10;
                c.V1 = c.V1 - 0x8;
                mem.WriteU16(c.S0 + 0x1E, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 0x80, (ushort)(c.V1));
            }
            c.V0 = mem.ReadU32(c.S0 + 0xC);
            c.V1 = 0xC000;
            c.V0 = c.V0 + c.V1;
            // +0xC starts at 0xC000 whatever the bits were.
            mem.WriteU32(c.S0 + 0xC, c.V0);
            c.RA = 0x801AB46C;
            Random_bo0(c, m);
            // Each Random_bo0 result is cut to 0..3, shifted left 13 and offset by -0x3000, giving
            // -0x3000, -0x1000, +0x1000 or +0x3000. With bit 0 set and a roll of 2, +0x8 becomes
            // 0x8000 + 0x1000 = 0x9000.
            c.V0 = c.V0 & 0x3;
            c.V1 = mem.ReadU32(c.S0 + 0x8);
            c.V0 = (uint)((int)c.V0 << 13);
            c.V1 = c.V1 - 0x3000;
            c.V1 = c.V1 + c.V0;
            mem.WriteU32(c.S0 + 0x8, c.V1);
            c.RA = 0x801AB488;
            Random_bo0(c, m);
            c.V0 = c.V0 & 0x3;
            c.V1 = mem.ReadU32(c.S0 + 0xC);
            c.V0 = (uint)((int)c.V0 << 13);
            c.V1 = c.V1 - 0x3000;
            c.V1 = c.V1 + c.V0;
            mem.WriteU32(c.S0 + 0xC, c.V1);
            c.RA = 0x801AB4A4;
            Random_bo0(c, m);
            // The third roll adds -24, -8, +8 or +24 to +0x80, as (0..3) << 4 minus 0x18.
            c.V0 = c.V0 & 0x3;
            c.V1 = mem.ReadU16(c.S0 + 0x80);
            c.V0 = (uint)((int)c.V0 << 4);
            c.V1 = c.V1 - 0x18;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S0 + 0x80, (ushort)(c.V1));
            goto L1;
        L0:
            // else if (this->step == 1)
            c.RA = 0x801AB4C8;
            func_801BF8A8(c, m);
            // A2 points the collision routine at the local buffer; A0 and A1 are the sign-extended
            // halfwords at +0x2 and +0x6, and A3 is zero.
            c.A2 = c.SP + 0x10;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x2);
            c.V0 = mem.ReadU32(c.S0 + 0xC);
            c.V1 = mem.ReadU16(c.S0 + 0x1E);
            c.A1 = mem.ReadU16(c.S0 + 0x80);
            // Each step-1 call adds 0x2800 to +0xC and adds the halfword at +0x80 to +0x1E; the
            // sum is truncated to 16 bits on store.
            c.V0 = c.V0 + 0x2800;
            c.V1 = c.V1 + c.A1;
            mem.WriteU32(c.S0 + 0xC, c.V0);
            mem.WriteU16(c.S0 + 0x1E, (ushort)(c.V1));
            c.V0 = 0x80040000;
            // The routine called is whatever pointer is stored at 0x80040000 - 14404 at that
            // moment, invoked through Dispatcher.Call.
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x6);
            c.A3 = 0;
            c.RA = 0x801AB500;
            Dispatcher.Call(c, m, c.V0);
            // if (collisionData.effects & EFFECT_SOLID)
            c.V0 = mem.ReadU32(c.SP + 0x10);
            // A zero first word in the buffer skips every reaction, including the removal test
            // below, so the piece is only removed after a non-zero result.
            if (c.V0 == 0x0)
            {
                c.V0 = c.V0 & 0x1;
            }
            else
            {
                c.V0 = c.V0 & 0x1;
                if (c.V0 != 0x0)
                {
                    // On bit 0, +0xC is negated and halved with rounding toward zero. Adding the
                    // sign bit before the arithmetic shift turns 0x5000 into -0x5000, then
                    // -0x4FFF, then -0x2800. The halfword at +0x80 is multiplied by 4 as a signed
                    // value and cut back to 16 bits.
                    c.V0 = mem.ReadU32(c.S0 + 0xC);
                    c.V0 = 0u - c.V0;
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x80);
                    c.V0 = (uint)((int)c.V0 >> 1);
                    mem.WriteU32(c.S0 + 0xC, c.V0);
                    c.V1 = (uint)((int)c.V1 << 2);
                    mem.WriteU16(c.S0 + 0x80, (ushort)(c.V1));
                }
                c.V0 = mem.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x2;
                if (c.V0 != 0x0)
                {
                    // Bit 1 of the result negates the word at +0x8.
                    c.V0 = mem.ReadU32(c.S0 + 0x8);
                    c.V0 = 0u - c.V0;
                    mem.WriteU32(c.S0 + 0x8, c.V0);
                }
                // The piece is destroyed once the magnitude of +0xC is below 0x3000; in the 0x5000
                // example, the halved -0x2800 passes this test at once.
                c.V0 = mem.ReadU32(c.S0 + 0xC);
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0u - c.V0;
                }
                c.V0 = ((int)c.V0 < 0x3000) ? 1u : 0u;
                if (c.V0 != 0x0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801AB58C;
                    DestroyEntity_bo0(c, m);
                }
            }
        // L1 is the shared epilogue for the setup path, the step-1 path and steps above 1.
        L1:
            c.RA = mem.ReadU32(c.SP + 0x3C);
            c.S0 = mem.ReadU32(c.SP + 0x38);
            c.SP += 0x40;
        }

        /// <summary>
        /// Takes a linear cell index in A0 and turns it into an X/Y pair. It then fills up to five
        /// entities obtained from the routine at 0x801BFD64 with that position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AB5A0_bo0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Multiplying by 0xAAAAAAAB and shifting the high word right by 6 is an unsigned
            // divide by 96. For A0 = 200 the quotient is 2, and 200 - 2*96 leaves a remainder of
            // 8.
            c.V0 = 0xAAAA0000;
            c.V0 = c.V0 | 0xAAAB;
            ulong product = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.SP -= 0x28;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = 0;
            mem.WriteU32(c.SP + 0x20, c.S4);
            c.S4 = 0x80080000;
            // S4 = 0x8007D858 is the first argument and S4 + 0x1780 the second for every call to
            // 0x801BFD64, so all five requests use the same range.
            c.S4 = c.S4 - 0x27A8;
            mem.WriteU32(c.SP + 0x24, c.RA);
            mem.WriteU32(c.SP + 0x1C, c.S3);
            mem.WriteU32(c.SP + 0x18, c.S2);
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 6;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 5;
            c.A0 = c.A0 - c.V0;
            // X = remainder*16 + 8 minus the halfword at 0x8007308E, kept in S3. Y = quotient*16 +
            // 8 minus the halfword at 0x80073092, kept in S2. With A0 = 200, these are 136 and 40
            // before the subtraction.
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 + 0x8;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x308E);
            c.V1 = c.V1 << 4;
            c.S3 = c.A0 - c.V0;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x3092);
            c.V1 = c.V1 + 0x8;
            c.S2 = c.V1 - c.V0;
            c.A0 = c.S4;
            // Three passes with S1 = 0, 1, 2. Each non-zero result is passed to 0x801BE754 with
            // 0x22 and gets the position plus its pass number at +0x30. A zero result skips setup
            // but still counts as a pass.
            while (true)
            {
                // Interrupts.Poll runs once per pass.
                Interrupts.Poll(c, m);
                c.A1 = c.S4 + 0x1780;
                c.RA = 0x801AB620;
                Dispatcher.Call(c, m, 0x801BFD64);
                c.S0 = c.V0;
                if (c.S0 == 0x0)
                {
                    c.A0 = 0x22;
                }
                else
                {
                    c.A0 = 0x22;
                    c.A1 = c.S0;
                    c.RA = 0x801AB634;
                    Dispatcher.Call(c, m, 0x801BE754);
                    mem.WriteU16(c.S0 + 0x2, (ushort)(c.S3));
                    mem.WriteU16(c.S0 + 0x6, (ushort)(c.S2));
                    mem.WriteU16(c.S0 + 0x30, (ushort)(c.S1));
                }
                c.S1 = c.S1 + 1;
                c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
                if (c.V0 == 0x0)
                {
                    break;
                }
                c.A0 = c.S4;
            }
            c.A0 = c.S4;
            // After the loop, S1 is reused to hold S4 + 0x1780 for the last two requests.
            c.S1 = c.A0 + 0x1780;
            c.A1 = c.S1;
            c.RA = 0x801AB65C;
            Dispatcher.Call(c, m, 0x801BFD64);
            c.S0 = c.V0;
            if (c.S0 == 0x0)
            {
                c.A0 = 0x6;
            }
            else
            {
                c.A0 = 0x6;
                c.A1 = c.S0;
                c.RA = 0x801AB670;
                // The fourth entity uses 0x6 and gets 0x10 at +0x30; the fifth uses 0x23 and
                // receives only the position.
                Dispatcher.Call(c, m, 0x801BE754);
                c.V0 = 0x10;
                mem.WriteU16(c.S0 + 0x2, (ushort)(c.S3));
                mem.WriteU16(c.S0 + 0x6, (ushort)(c.S2));
                mem.WriteU16(c.S0 + 0x30, (ushort)(c.V0));
            }
            c.A0 = c.S4;
            c.A1 = c.S1;
            c.RA = 0x801AB68C;
            Dispatcher.Call(c, m, 0x801BFD64);
            c.S0 = c.V0;
            if (c.S0 == 0x0)
            {
                c.A0 = 0x23;
            }
            else
            {
                c.A0 = 0x23;
                c.A1 = c.S0;
                c.RA = 0x801AB6A0;
                Dispatcher.Call(c, m, 0x801BE754);
                mem.WriteU16(c.S0 + 0x2, (ushort)(c.S3));
                mem.WriteU16(c.S0 + 0x6, (ushort)(c.S2));
            }
            // All saved S registers and RA are restored in reverse of the prologue before the
            // frame is released.
            c.RA = mem.ReadU32(c.SP + 0x24);
            c.S4 = mem.ReadU32(c.SP + 0x20);
            c.S3 = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x28;
        }

        /// <summary>
        /// Uses the same divide-by-96 index-to-position split as the routine at 0x801AB5A0. It
        /// requests one entity from 0x801BFD64 with the range starting at 0x8007A958, passes it to
        /// 0x801BE754 with 0x48, and writes only its X and Y.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_SpikesApplyDamage(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The index is copied to A2 because A0 and A1 are loaded with the range arguments
            // while the divide is still in progress.
            c.A2 = c.A0;
            c.V0 = 0xAAAA0000;
            c.V0 = c.V0 | 0xAAAB;
            ulong product = (ulong)c.A2 * (ulong)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.SP -= 0x20;
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x56A8;
            c.A1 = c.A0 + 0x1780;
            mem.WriteU32(c.SP + 0x1C, c.RA);
            mem.WriteU32(c.SP + 0x18, c.S2);
            mem.WriteU32(c.SP + 0x14, c.S1);
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 6;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 5;
            c.A2 = c.A2 - c.V0;
            c.A2 = c.A2 << 4;
            c.A2 = c.A2 + 0x8;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x308E);
            c.V1 = c.V1 << 4;
            c.S2 = c.A2 - c.V0;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x3092);
            c.V1 = c.V1 + 0x8;
            c.S1 = c.V1 - c.V0;
            c.RA = 0x801AB740;
            Dispatcher.Call(c, m, 0x801BFD64);
            c.S0 = c.V0;
            // A zero result from 0x801BFD64 leaves nothing to set up, and the method simply
            // returns.
            if (c.S0 == 0x0)
            {
                c.A0 = 0x48;
            }
            else
            {
                c.A0 = 0x48;
                c.A1 = c.S0;
                c.RA = 0x801AB754;
                Dispatcher.Call(c, m, 0x801BE754);
                mem.WriteU16(c.S0 + 0x2, (ushort)(c.S2));
                mem.WriteU16(c.S0 + 0x6, (ushort)(c.S1));
            }
            c.RA = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
        }

        /// <summary>
        /// While the step is 0 or 1, checks three cells of a halfword grid on each call, starting
        /// from a position derived from the halfwords at 0x800733D8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_EntitySpikes(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x28;
            mem.WriteU32(c.SP + 0x24, c.RA);
            mem.WriteU32(c.SP + 0x20, c.S4);
            mem.WriteU32(c.SP + 0x1C, c.S3);
            mem.WriteU32(c.SP + 0x18, c.S2);
            mem.WriteU32(c.SP + 0x14, c.S1);
            mem.WriteU32(c.SP + 0x10, c.S0);
            // The step is read through A0 before A0 is reused; S0 holds 0x800733D8 from here on as
            // the position base.
            c.V1 = mem.ReadU16(c.A0 + 0x2C);
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 0x33D8;
            if (c.V1 == 0x0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                // Step 0 runs setup and then falls into L0, so the first call also scans; step 1
                // jumps to L0; any other step returns through L5.
                if (c.V1 != c.V0)
                {
                    goto L5;
                }
                goto L0;
            }
            // if (this->step == 0)
            c.A0 = 0x80180000;
            c.A0 += 0x618;
            c.RA = 0x801AB7C8;
            BO0_InitializeEntity(c, m);
            // The same byte 0x10 is stored at three consecutive addresses below 0x80040000 and
            // three above 0x80050000.
            c.V0 = 0x10;
            c.At = 0x80040000;
            mem.WriteU8(c.At - 0x34DB, (byte)c.V0);
            c.At = 0x80040000;
            mem.WriteU8(c.At - 0x34DA, (byte)c.V0);
            c.At = 0x80040000;
            mem.WriteU8(c.At - 0x34D9, (byte)c.V0);
            c.At = 0x80050000;
            mem.WriteU8(c.At + 0x4319, (byte)c.V0);
            c.At = 0x80050000;
            mem.WriteU8(c.At + 0x431A, (byte)c.V0);
            c.At = 0x80050000;
            mem.WriteU8(c.At + 0x431B, (byte)c.V0);
        L0:
            c.V0 = mem.ReadU16(c.S0 + 0x6);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x3092);
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 << 16);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 + 0x30A4);
            c.V0 = (uint)((int)c.V0 >> 20);
            long product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            // The column is formed the same way from the halfword at +0x2 plus the one at
            // 0x8007308E.
            c.V1 = mem.ReadU16(c.S0 + 0x2);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x308E);
            c.S4 = 0;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 << 16);
            c.V1 = (uint)((int)c.V1 >> 20);
            // S1 = column + (product << 4) - 0x60 is the linear index of the first cell, and S2 =
            // S1*2 its byte offset in a halfword array. For column 5 and product 12, this is 5 +
            // 192 - 96 = 101, so S2 = 202.
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 << 4);
            c.S1 = c.V1 + c.V0;
            c.S1 = c.S1 - 0x60;
            c.S2 = c.S1 << 1;
            // Three cells are visited (S4 = 0..2). S1 advances by 0x60 and S2 by 0xC0 between
            // them, keeping S2 = 2*S1.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = 0x80070000;
                // The cell value S0 comes from the array whose base is the word at 0x80073084. It
                // is then used as a byte index into the table at offset 0xC of the structure
                // pointed to by the word at 0x80073088.
                c.V0 = mem.ReadU32(c.V0 + 0x3084);
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 + 0x3088);
                c.V0 = c.S2 + c.V0;
                c.S0 = mem.ReadU16(c.V0);
                c.V0 = mem.ReadU32(c.V1 + 0xC);
                c.V0 = c.V0 + c.S0;
                c.V0 = mem.ReadU8(c.V0);
                // (b + 0xC) & 0xFF < 4 holds only for table bytes 0xF4 to 0xF7; for example, 0xF5
                // gives 0x101 & 0xFF = 1. Cells with other bytes are skipped.
                c.V0 = c.V0 + 0xC;
                c.V0 = c.V0 & 0xFF;
                c.V0 = (c.V0 < 0x4) ? 1u : 0u;
                if (c.V0 != 0x0)
                {
                    // The pointer stored at 0x80040000 - 14236 is called with 0xE and 2. A zero
                    // result sends the cell to BO0_SpikesApplyDamage; a non-zero one goes to the
                    // rewrite path.
                    c.A0 = 0xE;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 14236);
                    c.A1 = 0x2;
                    c.RA = 0x801AB8AC;
                    Dispatcher.Call(c, m, c.V0);
                    if (c.V0 == 0x0)
                    {
                        c.V0 = 0x6AF;
                    }
                    else
                    {
                        c.V0 = 0x6AF;
                        // Cell values 0x6AE, 0x6AF and 0x6B0 become 0x6B1, 0x6B2 and 0x6B3 in S3,
                        // through L1, the direct assignment and L2 respectively.
                        if (c.S0 == c.V0)
                        {
                            c.V0 = (c.S0 < 0x6B0) ? 1u : 0u;
                        }
                        else
                        {
                            c.V0 = (c.S0 < 0x6B0) ? 1u : 0u;
                            if (c.V0 == 0x0)
                            {
                                c.V0 = 0x6AE;
                            }
                            else
                            {
                                c.V0 = 0x6AE;
                                if (c.S0 != c.V0)
                                {
                                    goto L3;
                                }
                                goto L1;
                            }
                            c.V0 = 0x6B0;
                            if (c.S0 != c.V0)
                            {
                                goto L3;
                            }
                            goto L2;
    L1: ;
                            c.S3 = 0x6B1;
                            goto L3;
                        }
                        c.S3 = 0x6B2;
                        goto L3;
    L2: ;
                        c.S3 = 0x6B3;
    L3: ;
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU32(c.V0 + 0x3084);
                        c.A0 = c.S1;
                        c.V0 = c.S2 + c.V0;
                        // The new value is written back into the same cell before the routine at
                        // 0x801AB5A0 receives the cell's linear index in A0.
                        mem.WriteU16(c.V0, (ushort)(c.S3));
                        c.RA = 0x801AB914;
                        Dispatcher.Call(c, m, 0x801AB5A0);
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        // The pointer stored at 0x80040000 - 14372 is then called with 0x652.
                        c.A0 = 0x652;
                        c.RA = 0x801AB928;
                        Dispatcher.Call(c, m, c.V0);
                        c.S2 = c.S2 + 0xC0;
                        // Jumping to L4 skips the 0xC0 increment below, so each path advances S2
                        // by exactly one cell step.
                        goto L4;
                    }
                    c.A0 = c.S1;
                    c.RA = 0x801AB938;
                    // BO0_SpikesApplyDamage receives the same linear index in A0.
                    BO0_SpikesApplyDamage(c, m);
                }
                c.S2 = c.S2 + 0xC0;
    L4: ;
                c.S4 = c.S4 + 1;
                c.V0 = ((int)c.S4 < 0x3) ? 1u : 0u;
                if (c.V0 == 0x0)
                {
                    break;
                }
                c.S1 = c.S1 + 0x60;
            }
            c.S1 = c.S1 + 0x60;
    // L5 restores all six saved registers for every step value.
    L5: ;
            c.RA = mem.ReadU32(c.SP + 0x24);
            c.S4 = mem.ReadU32(c.SP + 0x20);
            c.S3 = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x28;
        }

        /// <summary>
        /// Step 0 only fills fields after BO0_InitializeEntity; any non-zero step destroys the
        /// entity at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_EntitySpikesDamage(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x18;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            if (c.V0 == 0x0)
            {
                // if (this->step == 0)
                c.A0 = 0x80180000;
                c.A0 += 0x624;
                c.RA = 0x801AB9A0;
                BO0_InitializeEntity(c, m);
                c.V0 = 0x50;
                mem.WriteU16(c.S0 + 0x42, (ushort)(c.V0));
                c.V0 = 0xF;
                mem.WriteU16(c.S0 + 0x40, (ushort)(c.V0));
                c.V0 = 0x1;
                mem.WriteU16(c.S0 + 0x3C, (ushort)(c.V0));
                c.V0 = 0x4;
                mem.WriteU8(c.S0 + 0x46, (byte)c.V0);
                // One loaded value 4 serves both byte stores at +0x46 and +0x47, while +0x52 gets
                // a separate halfword 4.
                mem.WriteU8(c.S0 + 0x47, (byte)c.V0);
                c.V0 = 0x4;
                mem.WriteU16(c.S0 + 0x52, (ushort)(c.V0));
            }
            else
            {
                // else if (this->step == 1)
                c.A0 = c.S0;
                c.RA = 0x801AB9D8;
                DestroyEntity_bo0(c, m);
            }
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }
    }
}
