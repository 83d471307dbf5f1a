/*
 * Per-frame update routines for several related entities, plus two helpers, all run through an
 * emulated CPU context. Its registers carry the arguments (A0 is the entity address), the results
 * (V0) and the saved values, and the stack frames live in the PSMemory passed as m. Most entity
 * handlers switch on the halfword at entity+44 as a step number: step 0 calls InitializeEntity_st0
 * with a per-kind data address, and later steps animate, move, spawn children or destroy the
 * entity. Four handlers first read the word at 0x8018090C and, when it is non-zero, take a forced
 * path that destroys the entity, resets it or clears +60. func_801ADAC8 clamps a halfword behind a
 * global pointer against 208, and func_801ADB10 builds blended palette rows, uploads each with
 * LoadImage and records its GetClut result.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_st0
    {
        /// <summary>
        /// Updates the entity whose address arrives in A0 and is kept in S0 across calls. A
        /// non-zero word at 0x8018090C makes it call DestroyEntity_st0 first, yet the step switch
        /// still runs afterwards and the same word is re-checked at the end to clear +60. Step 0
        /// initializes, step 1 copies four halfwords from fixed offsets below the entity, step 2
        /// clears +60, and other steps do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDraculaBody(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.V0 = 0x80180000u;
            c.V0 = ps.ReadU32(c.V0 + 2316);
            // A 24-byte frame holds the caller's S0 at SP+16 and RA at SP+20; both are reloaded
            // just before returning.
            c.SP = c.SP - 24;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            // Both branches save RA the same way; only a non-zero flag word adds the
            // DestroyEntity_st0 call, with A0 still holding the entity.
            if (c.V0 == 0)
            {
                ps.WriteU32(c.SP + 20, c.RA);
            }
            else
            {
                ps.WriteU32(c.SP + 20, c.RA);
                c.RA = 0x801AD454u;
                DestroyEntity_st0(c, m);
            }
            // Step dispatch on the halfword at +44: 1 falls through to the copy block, 0 reaches
            // initialization, 2 jumps to clearing +60, and every other value jumps straight to the
            // final flag check.
            c.V1 = ps.ReadU16(c.S0 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)(c.V1) < 2) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)(c.V1) < 2) ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L_801AD68C;
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 != c.V0)
                    {
                        goto L_801AD68C;
                    }
                    goto L_801AD688;
                }
                // Step 0: InitializeEntity_st0 gets the data address 0x801805E0, and the fixed
                // halfword and byte writes that follow come after it, so they override whatever it
                // set at +16, +18, +60, +62, +70, +71 and +86.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 1504;
                c.RA = 0x801AD4A0u;
                InitializeEntity_st0(c, m);
                c.V0 = 1;
                ps.WriteU16(c.S0 + 60, (ushort)(c.V0));
                c.V0 = 0x7FFF;
                ps.WriteU16(c.S0 + 62, (ushort)(c.V0));
                c.V0 = 3;
                ps.WriteU16(c.S0 + 16, (ushort)(c.V0));
                c.V0 = 0x27;
                ps.WriteU16(c.S0 + 18, (ushort)(c.V0));
                c.V0 = 0xC;
                ps.WriteU8(c.S0 + 70, (byte)(c.V0));
                c.V0 = 0x22;
                ps.WriteU16(c.S0 + 86, (ushort)(0));
                ps.WriteU8(c.S0 + 71, (byte)(c.V0));
                goto L_801AD68C;
            }
            // Step 1 reads from 168, 186, 128 and 182 bytes below this entity, so it depends on
            // the memory laid out just before it. The value stored at +60 has bit 1 cleared, so
            // 0x0007 becomes 0x0005.
            c.V1 = ps.ReadU16(c.S0 - 168);
            c.A0 = ps.ReadU16(c.S0 - 186);
            c.V0 = ps.ReadU16(c.S0 - 128);
            c.A1 = ps.ReadU16(c.S0 - 182);
            c.V0 = c.V0 & 0xFFFD;
            ps.WriteU16(c.S0 + 20, (ushort)(c.V1));
            ps.WriteU16(c.S0 + 2, (ushort)(c.A0));
            ps.WriteU16(c.S0 + 6, (ushort)(c.A1));
            ps.WriteU16(c.S0 + 60, (ushort)(c.V0));
            goto L_801AD68C;
        L_801AD688:
            ps.WriteU16(c.S0 + 60, (ushort)(0));
        L_801AD68C:
            c.V0 = 0x80180000u;
            c.V0 = ps.ReadU32(c.V0 + 2316);
            if (c.V0 != 0)
            {
                ps.WriteU16(c.S0 + 60, (ushort)(0));
            }
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Updates the entity in A0, kept in S0. Bit 0x100 of the word at +52 acts as a stop latch:
        /// a non-zero 0x8018090C word sets it. While it is set, +40 gets 0x801B6B60, the step
        /// returns to 0, +48 becomes 2 and nothing else runs. The bit is never cleared in this
        /// method. Otherwise step 0 initializes and falls into the step 1 body, which animates,
        /// moves and counts down +140.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDraculaFireball(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.V0 = 0x80180000u;
            c.V0 = ps.ReadU32(c.V0 + 2316);
            c.SP = c.SP - 24;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            if (c.V0 == 0)
            {
                ps.WriteU32(c.SP + 20, c.RA);
            }
            else
            {
                ps.WriteU32(c.SP + 20, c.RA);
                // Latching the flag into the entity's own bit lets the stop path keep running here
                // even after the global word goes back to zero.
                c.V0 = ps.ReadU32(c.S0 + 52);
                c.V0 = c.V0 | 256;
                ps.WriteU32(c.S0 + 52, c.V0);
            }
            c.V0 = ps.ReadU32(c.S0 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                // The address 0x801B6B60 is 0x801B0000 + 27488; EntityDraculaMeteorball stores the
                // same address at +40 in its own flag path.
                c.V0 = 0x801B0000u;
                c.V0 = c.V0 + 27488;
                ps.WriteU32(c.S0 + 40, c.V0);
                c.V0 = 2;
                ps.WriteU16(c.S0 + 44, (ushort)(0));
                ps.WriteU16(c.S0 + 48, (ushort)(c.V0));
            }
            else
            {
                // Step 0 initializes and then continues into the step 1 code in the same call;
                // step 1 jumps there directly; any other step returns without work.
                c.V1 = ps.ReadU16(c.S0 + 44);
                if (c.V1 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    if (c.V1 != c.V0)
                    {
                        goto L_Exit;
                    }
                    goto L_801AD8B0;
                }
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 1516;
                c.RA = 0x801AD5BCu;
                InitializeEntity_st0(c, m);
                // The word at +8 gets 0x20000 when +20 is non-zero and its two's-complement
                // negation 0xFFFE0000 when +20 is zero, so +20 only picks the sign.
                c.V0 = ps.ReadU16(c.S0 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = 0x20000;
                }
                else
                {
                    c.V0 = 0x20000;
                    c.V0 = 0xFFFE0000u;
                }
                ps.WriteU32(c.S0 + 8, c.V0);
                // +48 selects the word at +12: 1 gives 0xFFFF8000, 2 gives 0x8000, and other
                // values leave what InitializeEntity_st0 left there. After the 1 case the halfword
                // is re-read and compared with 2, which cannot match, so at most one write
                // happens.
                c.V1 = ps.ReadU16(c.S0 + 48);
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    c.V0 = 2;
                }
                else
                {
                    c.V0 = 2;
                    c.V0 = 0xFFFF8000u;
                    ps.WriteU32(c.S0 + 12, c.V0);
                    c.V1 = ps.ReadU16(c.S0 + 48);
                    c.V0 = 2;
                }
                if (c.V1 != c.V0)
                {
                    c.V0 = 40;
                }
                else
                {
                    c.V0 = 40;
                    c.V0 = 0x8000;
                    ps.WriteU32(c.S0 + 12, c.V0);
                    c.V0 = 40;
                }
                // +140 starts at 40 and is decremented once per call in the shared body, including
                // this first call, so the 40th call reaching it brings it to zero.
                ps.WriteU16(c.S0 + 140, (ushort)(c.V0));
            L_801AD8B0:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 2428;
                c.A1 = c.S0;
                c.RA = 0x801AD61Cu;
                AnimateEntity_st0(c, m);
                c.RA = 0x801AD624u;
                MoveEntity_st0(c, m);
                c.V0 = ps.ReadU16(c.S0 + 140);
                c.V0 = c.V0 - 1;
                ps.WriteU16(c.S0 + 140, (ushort)(c.V0));
                // Shifting left by 16 tests only the stored 16-bit counter. +12 is zeroed on the
                // call where the counter reaches exactly 0, and later calls wrap it to 0xFFFF and
                // keep counting down.
                c.V0 = c.V0 << 16;
                if (c.V0 == 0)
                {
                    ps.WriteU32(c.S0 + 12, 0);
                }
            }
        L_Exit:
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Updates the entity in A0, kept in S0; S1 is also saved because step 2 holds a spawned
        /// child's address there. A non-zero 0x8018090C word forces +38=2, +40=0x801B6B60, step 0,
        /// +46=0 and +48=1, then returns. Otherwise step 0 initializes, step 1 waits for
        /// AnimateEntity_st0 to return zero, and step 2 animates, moves, shifts +8 each call and
        /// sometimes spawns a child at a random offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDraculaMeteorball(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.V0 = 0x80180000u;
            c.V0 = ps.ReadU32(c.V0 + 2316);
            // 32-byte frame: S0 at SP+16, S1 at SP+20 and RA at SP+24.
            c.SP = c.SP - 32;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0)
            {
                ps.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                ps.WriteU32(c.SP + 20, c.S1);
                c.V0 = 2;
                ps.WriteU16(c.S0 + 38, (ushort)(c.V0));
                c.V0 = 0x801B0000u;
                c.V0 = c.V0 + 27488;
                ps.WriteU32(c.S0 + 40, c.V0);
                c.V0 = 1;
                ps.WriteU16(c.S0 + 44, (ushort)(0));
                ps.WriteU16(c.S0 + 46, (ushort)(0));
                ps.WriteU16(c.S0 + 48, (ushort)(c.V0));
                goto L_801AD9F8;
            }
            // Same step dispatch as the body handler: 1 falls through to the step 1 code, 0
            // initializes, 2 jumps to the step 2 label, and anything else returns.
            c.V1 = ps.ReadU16(c.S0 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)(c.V1) < 2) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)(c.V1) < 2) ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L_801AD9F8;
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 != c.V0)
                    {
                        goto L_801AD9F8;
                    }
                    goto L_801AD9A0;
                }
                // Step 0: after InitializeEntity_st0 with 0x801805F8, +60 is cleared and the value
                // 4 is ORed into the byte at +25, keeping its other bits.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 1528;
                c.RA = 0x801AD6ECu;
                InitializeEntity_st0(c, m);
                c.V0 = ps.ReadU8(c.S0 + 25);
                ps.WriteU16(c.S0 + 60, (ushort)(0));
                c.V0 = c.V0 | 4;
                ps.WriteU8(c.S0 + 25, (byte)(c.V0));
                goto L_801AD9F8;
            }
            // Step 1: a non-zero V0 from AnimateEntity_st0 (table 0x801809B0) keeps the entity in
            // step 1. Only a zero result sets +60 to 1 and calls SetStep_st0 with 2.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 2480;
            c.A1 = c.S0;
            c.RA = 0x801AD710u;
            AnimateEntity_st0(c, m);
            if (c.V0 != 0)
            {
                c.V0 = 1;
                goto L_801AD9F8;
            }
            c.V0 = 1;
            ps.WriteU16(c.S0 + 60, (ushort)(c.V0));
            c.A0 = 2;
            c.RA = 0x801AD724u;
            SetStep_st0(c, m);
            goto L_801AD9F8;

        L_801AD9A0:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 2448;
            c.A1 = c.S0;
            c.RA = 0x801AD73Cu;
            AnimateEntity_st0(c, m);
            c.RA = 0x801AD744u;
            MoveEntity_st0(c, m);
            // A0 carries the per-call change applied to +8: 4096 when +48 is 0, otherwise 0xE00
            // (3584).
            c.A0 = 4096;
            c.V0 = ps.ReadU16(c.S0 + 30);
            c.V1 = ps.ReadU16(c.S0 + 48);
            c.V0 = c.V0 + 4;
            if (c.V1 == 0)
            {
                ps.WriteU16(c.S0 + 30, (ushort)(c.V0));
            }
            else
            {
                ps.WriteU16(c.S0 + 30, (ushort)(c.V0));
                c.A0 = 0xE00;
            }
            // +20 picks the direction: non-zero adds A0 to +8, zero subtracts it. For example, +8
            // = 0x10000 with +48=0 and +20=0 becomes 0xF000.
            c.V0 = ps.ReadU16(c.S0 + 20);
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU32(c.S0 + 8);
                c.V0 = c.A0 + c.V0;
            }
            else
            {
                c.V0 = ps.ReadU32(c.S0 + 8);
                c.V0 = c.V0 - c.A0;
            }
            ps.WriteU32(c.S0 + 8, c.V0);
            // A child is attempted only when the low two bits of the word at 0x8003C998 are both
            // clear, such as for the values 4 and 8 but not 5.
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 3;
            if (c.V0 == 0)
            {
                // AllocEntity_st0 takes 0x8007D858 in A0 and that plus 6016 in A1, and its V0
                // result is kept in S1. A zero result skips the spawn.
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801AD7B4u;
                AllocEntity_st0(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0)
                {
                    c.A0 = 30;
                }
                else
                {
                    // The child is created from this entity with 30 in A0, then its halfword +36
                    // is set to this entity's +36 plus 1.
                    c.A0 = 30;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 0x801AD7CCu;
                    CreateEntityFromEntity_st0(c, m);
                    c.V0 = ps.ReadU16(c.S0 + 36);
                    c.V0 = c.V0 + 1;
                    ps.WriteU16(c.S1 + 36, (ushort)(c.V0));
                    c.RA = 0x801AD7E0u;
                    // Random_st0 masked to 0..3 and multiplied by 4 indexes four halfword pairs at
                    // 0x80180A60. The first halfword is added to the child's +2 and the second to
                    // its +6. A random value of 7 gives 3, offset 12, so it reads 0x80180A6C and
                    // 0x80180A6E.
                    Random_st0(c, m);
                    c.V0 = c.V0 & 3;
                    c.V0 = c.V0 << 2;
                    c.V1 = ps.ReadU16(c.S1 + 2);
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.A0 = ps.ReadU16(c.At + 2656);
                    c.V1 = c.V1 + c.A0;
                    ps.WriteU16(c.S1 + 2, (ushort)(c.V1));
                    c.V1 = ps.ReadU16(c.S1 + 6);
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.V0 = ps.ReadU16(c.At + 2658);
                    c.V1 = c.V1 + c.V0;
                    ps.WriteU16(c.S1 + 6, (ushort)(c.V1));
                }
            }
        L_801AD9F8:
            c.RA = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Short-lived entity in A0, kept in S0. A non-zero 0x8018090C word destroys it at once;
        /// here that test is inverted, so the non-zero branch only saves RA. Otherwise step 0
        /// initializes with 0x801805EC and sets +86=0, +60=0 and +12=0xFFFF0000. Each call then
        /// moves it and animates with table 0x801809E0, and it is destroyed on the call where
        /// AnimateEntity_st0 returns zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AD838(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.V0 = 0x80180000u;
            c.V0 = ps.ReadU32(c.V0 + 2316);
            c.SP = c.SP - 24;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            if (c.V0 != 0)
            {
                ps.WriteU32(c.SP + 20, c.RA);
            }
            else
            {
                ps.WriteU32(c.SP + 20, c.RA);
                c.V0 = ps.ReadU16(c.S0 + 44);
                if (c.V0 == 0)
                {
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 1516;
                    c.RA = 0x801AD874u;
                    InitializeEntity_st0(c, m);
                    c.V0 = 0xFFFF0000;
                    ps.WriteU16(c.S0 + 86, (ushort)(0));
                    ps.WriteU16(c.S0 + 60, (ushort)(0));
                    ps.WriteU32(c.S0 + 12, c.V0);
                }
                c.RA = 0x801AD88Cu;
                MoveEntity_st0(c, m);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 2528;
                c.A1 = c.S0;
                c.RA = 0x801AD89Cu;
                AnimateEntity_st0(c, m);
                // A non-zero result keeps the entity alive; A0 is set to the entity on both paths
                // so DestroyEntity_st0 receives it.
                if (c.V0 != 0)
                {
                    c.A0 = c.S0;
                    goto L_801ADB20;
                }
                c.A0 = c.S0;
            }
            // Reached from the flag path, where A0 still holds the entity passed in, or when the
            // animation returned zero.
            c.RA = 0x801AD8ACu;
            DestroyEntity_st0(c, m);
        L_801ADB20:
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Updates the entity in A0, kept in S2. Step 0 initializes; if +48 is non-zero it also
        /// draws a random launch and selects step 3. Step 1, which also runs right after step 0,
        /// moves and raises +12 until the signed +6 reaches 205. It then calls the pointer at
        /// 0x8003C7DC, sets +6 to 0xCC and selects step 2. Step 2 spawns up to eight children and
        /// destroys itself; step 3 is destroyed at 205.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDraculaGlass(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // 40-byte frame: S0 through S4 at SP+16 through SP+32 and RA at SP+36.
            c.SP = c.SP - 40;
            ps.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 36, c.RA);
            ps.WriteU32(c.SP + 32, c.S4);
            ps.WriteU32(c.SP + 28, c.S3);
            ps.WriteU32(c.SP + 20, c.S1);
            ps.WriteU32(c.SP + 16, c.S0);
            // Step dispatch on +44: 1 goes to the shared movement code, 0 initializes, 2 and 3
            // jump to their labels, and anything else returns.
            c.V1 = ps.ReadU16(c.S2 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)(c.V1) < 2) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)(c.V1) < 2) ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L_801AE1C4;
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3;
                        goto L_801AD960;
                    }
                    c.V0 = 3;
                    if (c.V1 != c.V0)
                    {
                        goto L_801AE1C4;
                    }
                    goto L_801ADA7C;
                }
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 1516;
                c.RA = 0x801AD934u;
                InitializeEntity_st0(c, m);
                // +48 is read before the writes and picks the branch. Both branches set +86=89,
                // byte +25=4, +60=0, +8=0xFFFF0000 and +12=0; a non-zero +48 then replaces +86
                // with 92 and +8 and +12 with random values.
                c.V1 = ps.ReadU16(c.S2 + 48);
                c.V0 = 89;
                ps.WriteU16(c.S2 + 86, (ushort)(c.V0));
                c.V0 = 4;
                ps.WriteU8(c.S2 + 25, (byte)(c.V0));
                c.V0 = 0xFFFF0000;
                ps.WriteU16(c.S2 + 60, (ushort)(0));
                ps.WriteU32(c.S2 + 8, c.V0);
                if (c.V1 == 0)
                {
                    ps.WriteU32(c.S2 + 12, 0);
                }
                else
                {
                    ps.WriteU32(c.S2 + 12, 0);
                    c.V0 = 92;
                    ps.WriteU16(c.S2 + 86, (ushort)(c.V0));
                    c.RA = 0x801AD968u;
                    Random_st0(c, m);
                    // S1 = (Random & 0x1F) + 16, a magnitude from 16 to 47 used to scale both
                    // products below.
                    c.S1 = c.V0 & 0x1F;
                    c.S1 = c.S1 + 16;
                    c.RA = 0x801AD974u;
                    Random_st0(c, m);
                    // S0 = Random * 6 + 2304, sign-extended from 16 bits. A random value of 10
                    // gives 20, then 30, then 60, then 2364. S0 is passed to both rcos and rsin,
                    // so the two products share one direction.
                    c.S0 = c.V0 << 1;
                    c.S0 = c.S0 + c.V0;
                    c.S0 = c.S0 << 1;
                    c.S0 = c.S0 + 2304;
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 0x801AD994u;
                    SoTN_main.rcos(c, m);
                    // Only LO, the low 32 bits of S1 times the rcos result, is stored at +8; A0 is
                    // then reloaded from S0 for rsin.
                    c.LO = (uint)((long)(int)c.S1 * (long)(int)c.V0);
                    c.HI = (uint)(((long)(int)c.S1 * (long)(int)c.V0) >> 32);
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    ps.WriteU32(c.S2 + 8, c.V0);
                    c.RA = 0x801AD9A8u;
                    SoTN_main.rsin(c, m);
                    c.LO = (uint)((long)(int)c.S1 * (long)(int)c.V0);
                    c.HI = (uint)(((long)(int)c.S1 * (long)(int)c.V0) >> 32);
                    // The sine product goes to +12 and SetStep_st0 is called with 3; execution
                    // still falls into the step 1 code below in this same call.
                    c.A0 = 3;
                    c.V0 = c.LO;
                    ps.WriteU32(c.S2 + 12, c.V0);
                    c.RA = 0x801AD9BCu;
                    SetStep_st0(c, m);
                }
            }
            // Step 1 body: move, add 0x20 to +30, and add 8192 to the word at +12; the sum is
            // computed before the range test and stored on both branches.
            c.RA = 0x801AD9C4u;
            MoveEntity_st0(c, m);
            c.V0 = ps.ReadU16(c.S2 + 30);
            c.V1 = (uint)(short)ps.ReadU16(c.S2 + 6);
            c.V0 = c.V0 + 0x20;
            ps.WriteU16(c.S2 + 30, (ushort)(c.V0));
            c.V0 = ps.ReadU32(c.S2 + 12);
            // Signed compare on +6: 204 or less keeps going. At 205 or more, Dispatcher.Call
            // invokes the pointer at 0x8003C7DC with A0=0x68B, +6 is set to 0xCC (so 210 becomes
            // 204), and SetStep_st0 gets 2.
            c.V1 = (uint)(((int)c.V1 < 205) ? 1 : 0);
            c.V0 = c.V0 + 8192;
            if (c.V1 != 0)
            {
                ps.WriteU32(c.S2 + 12, c.V0);
                goto L_801AE1C4;
            }
            ps.WriteU32(c.S2 + 12, c.V0);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14372);
            c.A0 = 0x68B;
            c.RA = 0x801AD9FCu;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2;
            c.V0 = 0xCC;
            ps.WriteU16(c.S2 + 6, (ushort)(c.V0));
            c.RA = 0x801ADA0Cu;
            SetStep_st0(c, m);
            goto L_801AE1C4;
        L_801AD960:
            ps.WriteU8(c.S2 + 25, (byte)(0));
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 2624;
            c.A1 = c.S2;
            c.RA = 0x801ADA28u;
            AnimateEntity_st0(c, m);
            if (c.V0 != 0)
            {
                c.S1 = 0;
                goto L_801AE1C4;
            }
            // Spawn loop: S1 counts eight attempts whether or not AllocEntity_st0 returns an
            // entity, so fewer children appear when allocation fails. Each child is created with
            // 31 and gets +48 = 1 from S4, which in step 0 of this method selects the
            // random-launch branch.
            c.S1 = 0;
            c.S3 = 0x80080000u;
            c.S3 = c.S3 - 10152;
            c.S4 = 1;
            c.A0 = c.S3;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = c.S3 + 6016;
                c.RA = 0x801ADA48u;
                AllocEntity_st0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.S1 = c.S1 + 1;
                }
                else
                {
                    c.S1 = c.S1 + 1;
                    c.A0 = 31;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 0x801ADA64u;
                    CreateEntityFromEntity_st0(c, m);
                    ps.WriteU16(c.S0 + 48, (ushort)(c.S4));
                }
                c.V0 = (uint)(((int)(c.S1) < 8) ? 1 : 0);
                if (c.V0 == 0) break;

                // A0 is reloaded each pass because the calls inside the loop use it for other
                // arguments.
                c.A0 = c.S3;
            }
            // After eight attempts the entity destroys itself through the shared DestroyEntity_st0
            // path.
            c.A0 = c.S3;
            goto L_801ADCC0;
        L_801ADA7C:
            c.RA = 0x801ADA84u;
            MoveEntity_st0(c, m);
            c.V0 = ps.ReadU32(c.S2 + 12);
            c.V1 = (uint)(short)ps.ReadU16(c.S2 + 6);
            c.V0 = c.V0 + 8192;
            c.V1 = (uint)(((int)c.V1 < 205) ? 1 : 0);
            if (c.V1 != 0)
            {
                ps.WriteU32(c.S2 + 12, c.V0);
                goto L_801AE1C4;
            }
            ps.WriteU32(c.S2 + 12, c.V0);
        L_801ADCC0:
            c.A0 = c.S2;
            c.RA = 0x801ADAA4u;
            DestroyEntity_st0(c, m);
        L_801AE1C4:
            c.RA = ps.ReadU32(c.SP + 36);
            c.S4 = ps.ReadU32(c.SP + 32);
            c.S3 = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }

        /// <summary>
        /// Leaf helper with no frame: it reads a pointer from 0x8006C3B8 and tests that record's
        /// halfword +6 plus A0. If the sign-extended 16-bit sum is below 208, it returns V0=0 and
        /// writes nothing. Otherwise it stores 208 - A0 (mod 16 bits) at +6 and returns 1. Example:
        /// +6 = 200 and A0 = 10 give 210, so +6 becomes 198; with A0 = 5 the sum 205 returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801ADAC8(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.A2 = 0x80070000u;
            c.A2 = ps.ReadU32(c.A2 - 15432);
            c.A1 = ps.ReadU16(c.A2 + 6);
            c.V1 = c.A1 + c.A0;
            // Sign extension makes sums with bit 15 set count as negative, so 0xFFF0 compares as
            // -16 and returns 0.
            c.V0 = c.V1 << 16;
            c.V0 = (uint)(((int)c.V0 >> 16));
            c.V0 = (uint)((int)(c.V0) < 208 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.V0 = 208;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 + c.A1;
            ps.WriteU16(c.A2 + 6, (ushort)(c.V0));
            c.V0 = 1;
            return;
        }

        /// <summary>
        /// Makes A3 blended copies of the 16-entry row A1 of the table at 0x8006CBCC, whose rows
        /// are 32 bytes, into rows A2 onward. The fifth argument, read from SP+120 past this
        /// 104-byte frame, points to three target bytes. Row A2+i moves i/A3 of the way toward the
        /// target, is uploaded with LoadImage, and its GetClut value is stored at 0x8003C104 +
        /// 2*row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801ADB10(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // SP+16 to SP+47 is the 16-halfword row buffer, and SP+48 to SP+55 is the x, y, w, h
            // block passed to LoadImage.
            c.SP = c.SP - 104;
            ps.WriteU32(c.SP + 68, c.S1);
            c.S1 = ps.ReadU32(c.SP + 120);
            ps.WriteU32(c.SP + 80, c.S4);
            c.S4 = c.A3;
            ps.WriteU32(c.SP + 76, c.S3);
            c.S3 = c.A2;
            ps.WriteU32(c.SP + 96, c.RA);
            ps.WriteU32(c.SP + 92, c.S7);
            ps.WriteU32(c.SP + 88, c.S6);
            ps.WriteU32(c.SP + 84, c.S5);
            ps.WriteU32(c.SP + 72, c.S2);
            ps.WriteU32(c.SP + 64, c.S0);
            c.V1 = ps.ReadU16(c.A0);
            // Width 16 and height 1 describe one row of 16 halfwords; x and y are filled in for
            // each row before its upload.
            c.V0 = 16;
            ps.WriteU16(c.SP + 52, (ushort)(c.V0));
            c.V0 = 1;
            c.S2 = 0;
            // A1 becomes a byte offset: the row index times 32 (16 halfwords of 2 bytes each).
            c.A1 = c.A1 & 0xFFFF;
            c.A1 = c.A1 << 5;
            ps.WriteU16(c.SP + 54, (ushort)(c.V0));
            ps.WriteU16(c.SP + 48, (ushort)(c.V1));
            // The three target bytes are shifted right by 3 in place, turning 0..255 into 0..31 to
            // match the 5-bit fields. The caller's bytes are changed, so a second call with the
            // same buffer shifts them again (248 becomes 31, then 3).
            c.V0 = ps.ReadU8(c.S1);
            c.V1 = ps.ReadU8(c.S1 + 2);
            c.V0 = c.V0 >> 3;
            ps.WriteU8(c.S1, (byte)(c.V0));
            c.V0 = ps.ReadU8(c.S1 + 1);
            c.V1 = c.V1 >> 3;
            ps.WriteU8(c.S1 + 2, (byte)(c.V1));
            c.V0 = c.V0 >> 3;
            ps.WriteU8(c.S1 + 1, (byte)(c.V0));
            c.V0 = 0x80070000u;
            c.V0 = c.V0 - 13364;
            // A count of zero or less skips all work. Inside, S6 keeps the table base, S5 the
            // source row address and S7 the value 4096.
            if ((int)c.S4 <= 0)
            {
                c.S5 = c.A1 + c.V0;
            }
            else
            {
                c.S5 = c.A1 + c.V0;
                c.S7 = 0x1000;
                c.S6 = c.V0;
                c.V0 = c.S2 << 12;
                // do-while
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.S4 != 0)
                    {
                        // T4 = (i * 4096) / count, read from LO, is the target's weight out of
                        // 4096; with count 4 the rows get 0, 1024, 2048 and 3072. The checks below
                        // go to Bios.Break only on a zero divisor or 0x80000000 / -1.
                        if (c.V0 == 0x80000000u && c.S4 == 0xFFFFFFFFu) { c.LO = 0x80000000u; c.HI = 0; } else { c.LO = (uint)((int)c.V0 / (int)c.S4); c.HI = (uint)((int)c.V0 % (int)c.S4); }
                    }
                    if (c.S4 == 0) { Bios.Break(c, m); }
                    c.At = 0xFFFFFFFFu;
                    if (c.S4 != c.At)
                    {
                        c.At = 0x80000000u;
                    }
                    else
                    {
                        c.At = 0x80000000u;
                        if (c.V0 == c.At)
                        {
                            Bios.Break(c, m);
                        }
                    }
                    c.T4 = c.LO;
                    c.T2 = 0;
                    // T6 starts at destination row * 32 and steps 2 per entry, T3 walks the source
                    // row, and T5 = 4096 - T4 weights the source.
                    c.V0 = c.S3 & 0xFFFF;
                    c.T6 = c.V0 << 5;
                    c.T3 = c.S5;
                    c.T5 = c.S7 - c.T4;
                    // do-while
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // Entry 0 is copied unchanged from the source row into the upload buffer
                        // and is not written to the table.
                        if (c.T2 == 0)
                        {
                            c.V0 = ps.ReadU16(c.S5);
                            ps.WriteU16(c.SP + 16, (ushort)(c.V0));
                        }
                        else
                        {
                            // For entries 1 to 15, each 5-bit field (bits 0-4, 5-9, 10-14) becomes
                            // (field*T5 + target*T4) >> 12, and bit 15 is kept. With T4=1024,
                            // field 20 and target 31: (61440 + 31744) >> 12 = 22.
                            c.V1 = ps.ReadU16(c.T3);
                            c.A2 = c.V1 & 0x1F;
                            c.LO = (uint)((long)(int)c.A2 * (long)(int)c.T5);
                            c.HI = (uint)(((long)(int)c.A2 * (long)(int)c.T5) >> 32);
                            c.A2 = c.LO;
                            c.V0 = ps.ReadU8(c.S1);
                            c.LO = (uint)((long)(int)c.V0 * (long)(int)c.T4);
                            c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.T4) >> 32);
                            c.A0 = ps.ReadU16(c.T3);
                            c.T0 = c.LO;
                            c.V0 = c.A0 >> 5;
                            c.A1 = c.V0 & 0x1F;
                            c.LO = (uint)((long)(int)c.A1 * (long)(int)c.T5);
                            c.HI = (uint)(((long)(int)c.A1 * (long)(int)c.T5) >> 32);
                            c.A1 = c.LO;
                            c.V0 = ps.ReadU8(c.S1 + 1);
                            c.LO = (uint)((long)(int)c.V0 * (long)(int)c.T4);
                            c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.T4) >> 32);
                            c.A3 = c.LO;
                            c.A0 = c.A0 >> 10;
                            c.T1 = c.A0 & 0x1F;
                            c.LO = (uint)((long)(int)c.T1 * (long)(int)c.T5);
                            c.HI = (uint)(((long)(int)c.T1 * (long)(int)c.T5) >> 32);
                            c.A0 = c.LO;
                            c.V0 = ps.ReadU8(c.S1 + 2);
                            c.LO = (uint)((long)(int)c.V0 * (long)(int)c.T4);
                            c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.T4) >> 32);
                            c.V1 = c.V1 & 0x8000;
                            c.A2 = c.A2 + c.T0;
                            c.A2 = c.A2 >> 12;
                            c.V1 = c.V1 | c.A2;
                            c.A1 = c.A1 + c.A3;
                            c.A1 = c.A1 >> 12;
                            c.V0 = c.LO;
                            c.A0 = c.A0 + c.V0;
                            c.T1 = c.A0 >> 12;
                            c.A0 = c.T2 << 1;
                            c.V0 = c.SP + 16;
                            c.A0 = c.A0 + c.V0;
                            c.V0 = c.A1 << 5;
                            c.V1 = c.V1 | c.V0;
                            c.V0 = c.T1 << 10;
                            c.V1 = c.V1 | c.V0;
                            // The blended value goes both into the upload buffer at SP+16+2*entry
                            // and into the destination row of the table.
                            c.V0 = c.T6 + c.S6;
                            ps.WriteU16(c.A0, (ushort)(c.V1));
                            ps.WriteU16(c.V0, (ushort)(c.V1));
                        }
                        c.T6 = c.T6 + 2;
                        c.T2 = c.T2 + 1;
                        c.V0 = (uint)(((int)c.T2 < 16) ? 1 : 0);
                        if (c.V0 == 0) break;

                        c.T3 = c.T3 + 2;
                    }
                    c.T3 = c.T3 + 2;
                    // Upload position for row r: d = r - 512, divided by 16 rounding toward zero
                    // (the +15 adjust handles negative d). Then y = quotient + 240 and x =
                    // remainder*16 + 256; row 530 gives d=18, y=241 and x=288.
                    c.S0 = c.S3 & 0xFFFF;
                    c.A2 = c.S0 - 512;
                    if ((int)c.A2 >= 0)
                    {
                        c.V0 = c.A2;
                    }
                    else
                    {
                        c.V0 = c.A2;
                        c.V0 = c.S0 - 497;
                    }
                    // LoadImage receives the x, y, w, h block in A0 and the 16-halfword buffer in
                    // A1.
                    c.A0 = c.SP + 48;
                    c.A1 = c.SP + 16;
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 + 240;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.A2 - c.V0;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 + 256;
                    ps.WriteU16(c.SP + 50, (ushort)(c.V1));
                    ps.WriteU16(c.SP + 48, (ushort)(c.V0));
                    c.RA = 0x801ADD00u;
                    SoTN_main.LoadImage(c, m);
                    c.S3 = c.S3 + 1;
                    // GetClut receives the sign-extended x and y. Its V0 result is stored in the
                    // halfword table at 0x8003C104, indexed by S0, the row number taken before S3
                    // advanced.
                    c.A0 = (uint)((short)ps.ReadU16(c.SP + 48));
                    c.A1 = (uint)((short)ps.ReadU16(c.SP + 50));
                    c.S2 = c.S2 + 1;
                    c.RA = 0x801ADD14u;
                    SoTN_main.GetClut(c, m);
                    c.V1 = c.S0 << 1;
                    c.At = 0x80040000u;
                    c.At = c.At + c.V1;
                    ps.WriteU16(c.At - 16124, (ushort)(c.V0));
                    // The loop ends after count rows, with S3 advancing one destination row per
                    // pass.
                    c.V0 = (uint)(((int)c.S2 < (int)c.S4) ? 1 : 0);
                    if (c.V0 == 0) break;

                    c.V0 = c.S2 << 12;
                }
                c.V0 = c.S2 << 12;
            }
            c.RA = ps.ReadU32(c.SP + 96);
            c.S7 = ps.ReadU32(c.SP + 92);
            c.S6 = ps.ReadU32(c.SP + 88);
            c.S5 = ps.ReadU32(c.SP + 84);
            c.S4 = ps.ReadU32(c.SP + 80);
            c.S3 = ps.ReadU32(c.SP + 76);
            c.S2 = ps.ReadU32(c.SP + 72);
            c.S1 = ps.ReadU32(c.SP + 68);
            c.S0 = ps.ReadU32(c.SP + 64);
            c.SP = c.SP + 104;
        }
    }
}
