/*
 * Runs two per-frame handlers that work on blocks of emulated memory through CpuContext registers
 * and PSMemory reads and writes. func_801D32A0 takes an entity address in A0 and branches on a
 * state halfword at +44 through a jump table. On its spawn path it creates six children offset
 * from a table and one more entity, then destroys itself. TE2_DrawNapalmEffect takes a block
 * address in A0 and moves it through states kept in its byte at +43: setup, growth, rise and fade.
 * Both handlers save their callee registers on the emulated stack and restore them in a shared
 * epilogue.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        /// <summary>
        /// Per-frame handler for the entity at A0, kept in S2 for the whole call. Bit 0x100 of the
        /// word at +52 selects a one-shot spawn-and-destroy path. Otherwise the halfword at +44
        /// picks a block through a jump table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D32A0(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // Opens a 48-byte frame and saves S0 to S3 and RA at +24 to +40. The epilogue reads
            // them back from the same slots.
            c.SP = c.SP - 48;
            ps.WriteU32(c.SP + 32, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 40, c.RA);
            ps.WriteU32(c.SP + 36, c.S3);
            ps.WriteU32(c.SP + 28, c.S1);
            ps.WriteU32(c.SP + 24, c.S0);
            // With flag bit 0x100 set, the spawn path runs and ends by destroying this entity.
            c.V0 = ps.ReadU32(c.S2 + 52);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0u)
            {
                c.S3 = 0;
            }
            else
            {
                // S3 counts children 0 to 5. An index whose allocation fails is skipped, but the
                // count still advances, so at most six children are made.
                c.S3 = 0;
                do
                {
                    Interrupts.Poll(c, m);
                    // Both arguments come from the same base: A0 = 0x80080000 - 0x2CF8 =
                    // 0x8007D308, and A1 = A0 + 0x1780 = 0x8007EA88. They are passed to
                    // TE2_AllocEntity, which returns zero in V0 when it finds no slot.
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x2CF8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801D32E0;
                    TE2_AllocEntity(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0u)
                    {
                        c.V1 = c.S3 << 3;
                    }
                    else
                    {
                        // Each child has an 8-byte row of four halfwords at 0x80181EC4 + index*8.
                        // For example, child 2 reads from 0x80181ED4. S0 walks the row two bytes
                        // at a time.
                        c.V1 = c.S3 << 3;
                        c.V0 = 0x80180000;
                        c.V0 = c.V0 + 0x1EC4;
                        c.S0 = c.V1 + c.V0;
                        c.A0 = 0x2A;
                        c.A1 = c.S2;
                        c.A2 = c.S1;
                        c.RA = 0x801D3308;
                        // Builds child 0x2A in S1 from this entity (A1 = source, A2 = new slot).
                        TE2_CreateEntityFromEntity(c, m);
                        c.V1 = ps.ReadU16(c.S2 + 20);
                        // The child's +48 halfword becomes 0x100 + index (0x100 to 0x105), and it
                        // copies the parent's +20 halfword.
                        c.V0 = c.S3 + 0x100;
                        ps.WriteU16(c.S1 + 48, (ushort)c.V0);
                        ps.WriteU16(c.S1 + 20, (ushort)c.V1);
                        c.V0 = ps.ReadU16(c.S2 + 20);
                        // When the parent's +20 halfword is nonzero, the row's first value is
                        // subtracted from the child's +2 halfword instead of added. The second
                        // value is always added to +6.
                        if (c.V0 != 0u)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 2);
                            c.V1 = ps.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.V0 - c.V1;
                        }
                        else
                        {
                            c.V0 = ps.ReadU16(c.S1 + 2);
                            c.V1 = ps.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.V0 + c.V1;
                        }
                        ps.WriteU16(c.S1 + 2, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.S1 + 6);
                        c.V1 = ps.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.V0 + c.V1;
                        ps.WriteU16(c.S1 + 6, (ushort)c.V0);
                        // The row's third and fourth halfwords go straight into the child's +132
                        // and +128 halfwords.
                        c.V0 = ps.ReadU16(c.S0);
                        ps.WriteU16(c.S1 + 132, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.S0 + 2);
                        ps.WriteU16(c.S1 + 128, (ushort)c.V0);
                        c.RA = 0x801D337C;
                        Random_te2(c, m);
                        // Word +12 gets -((rand & 0x1F) << 12). A random 5 gives 0x5000, stored as
                        // 0xFFFFB000.
                        c.V0 = c.V0 & 0x1F;
                        c.V0 = c.V0 << 12;
                        c.V0 = 0u - c.V0;
                        ps.WriteU32(c.S1 + 12, c.V0);
                        c.RA = 0x801D3390;
                        Random_te2(c, m);
                        // Word +8 gets (rand & 0x3F) * 3 << 10, built as (v<<1)+v. A random 10
                        // gives 30 << 10 = 0x7800.
                        c.V0 = c.V0 & 0x3F;
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 10;
                        ps.WriteU32(c.S1 + 8, c.V1);
                        c.RA = 0x801D33A8;
                        TE2_GetSideToPlayer(c, m);
                        // When bit 0 of TE2_GetSideToPlayer is clear, the +8 value is negated, so
                        // the sign depends on that result.
                        c.V0 = c.V0 & 1u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = ps.ReadU32(c.S1 + 8);
                            c.V0 = 0u - c.V0;
                            ps.WriteU32(c.S1 + 8, c.V0);
                        }
                    }
                    c.S3 = c.S3 + 1;
                    // A signed compare ends the loop once S3 reaches 6.
                    c.V0 = (int)c.S3 < 6 ? 1u : 0u;
                } while (c.V0 != 0u);
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 0x2CF8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801D33E4;
                // Allocates from the same range as the children, for one more entity.
                TE2_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u)
                {
                    c.A0 = 2;
                }
                else
                {
                    // The extra entity is made with A0 = 2 from this entity and gets 2 in its +48
                    // halfword. If allocation failed, it is skipped, but the sound and
                    // self-destroy still run.
                    c.A0 = 2;
                    c.A1 = c.S2;
                    c.A2 = c.S1;
                    c.RA = 0x801D33FC;
                    TE2_CreateEntityFromEntity(c, m);
                    c.V0 = 2;
                    ps.WriteU16(c.S1 + 48, (ushort)c.V0);
                }
                // Plays sound 0x62C, then jumps to TE2_DestroyEntity on S2, so this entity exists
                // for only this one frame on the spawn path.
                c.A0 = 0x62C;
                c.RA = 0x801D340C;
                TE2_PlaySfxPositional(c, m);
                goto L_Destroy;
            }
            // Step values of 7 or more (the halfword is read unsigned) skip every block and only
            // restore registers.
            c.V1 = ps.ReadU16(c.S2 + 44);
            c.V0 = c.V1 < 7u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L_801D3808;
            }
            c.V0 = c.V1 << 2;
            // The table entry sits at 0x801C1178 + step*4. For example, step 3 reads 0x801C1184.
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At + 0x1178);
            switch (c.V0)
            {
                case 0x801D3440: goto L_801D3440;
                case 0x801D34D0: goto L_801D34D0;
                case 0x801D3500: goto L_801D3500;
                case 0x801D35E4: goto L_801D35E4;
                case 0x801D361C: goto L_801D361C;
                case 0x801D3798: goto L_801D3798;
                case 0x801D3808: goto L_801D3808;
                // A table address not listed here goes through Dispatcher.Call, and the method
                // returns right after that call.
                default: Dispatcher.Call(c, m, c.V0); return;
            }
            // This block calls TE2_InitializeEntity with 0x80180A3C, sets +18 to 2, and on a
            // random odd value adds 1 to the +22 halfword.
            L_801D3440:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xA3C;
            c.RA = 0x801D3450;
            TE2_InitializeEntity(c, m);
            c.V0 = 2;
            ps.WriteU16(c.S2 + 18, (ushort)c.V0);
            c.RA = 0x801D345C;
            Random_te2(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                c.V0 = ps.ReadU16(c.S2 + 22);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S2 + 22, (ushort)c.V0);
            }
            c.V0 = ps.ReadU16(c.S2 + 48);
            c.V0 = c.V0 & 0x100;
            // When this entity's own +48 halfword has bit 0x100 set, it takes the branch below. It
            // sets step 6, clears +60, ORs 4 into byte +25 and ORs 0x80202000 into the +52 word.
            // It also writes (+48 & 0xF) + 0x10 to +86; for example, params 0x103 give 0x13.
            if (c.V0 == 0u)
            {
                c.A0 = 0x80200000;
            }
            else
            {
                c.A0 = 0x80200000;
                c.V0 = 6;
                ps.WriteU16(c.S2 + 44, (ushort)c.V0);
                c.V0 = ps.ReadU8(c.S2 + 25);
                c.V1 = ps.ReadU16(c.S2 + 48);
                c.A0 = c.A0 | 0x2000;
                ps.WriteU16(c.S2 + 60, (ushort)0);
                c.V0 = c.V0 | 4;
                c.V1 = c.V1 & 0xF;
                ps.WriteU8(c.S2 + 25, (byte)c.V0);
                c.V0 = ps.ReadU32(c.S2 + 52);
                c.V1 = c.V1 + 0x10;
                ps.WriteU16(c.S2 + 86, (ushort)c.V1);
                c.V0 = c.V0 | c.A0;
                ps.WriteU32(c.S2 + 52, c.V0);
                goto L_801D3808;
            }
            // Without bit 0x100, only the +128 timer halfword is cleared.
            ps.WriteU16(c.S2 + 128, (ushort)0);
            goto L_801D3808;
            // Calls the routine at 0x801C61AC with 0x80181E88. When bit 0 of its result is set,
            // the step halfword moves up by one; otherwise it is retried next frame.
            L_801D34D0:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1E88;
            c.RA = 0x801D34E0;
            Dispatcher.Call(c, m, 0x801C61AC);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto L_801D3808;
            c.V0 = ps.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L_801D3808;
            L_801D3500:
            c.V0 = ps.ReadU16(c.S2 + 20);
            if (c.V0 != 0u)
            {
                c.V0 = 0x10000;
            }
            else
            {
                c.V0 = 0x10000;
                c.V0 = 0xFFFE0000;
            }
            c.V0 = c.V0 | 0x8000;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1E98;
            ps.WriteU32(c.S2 + 8, c.V0);
            c.RA = 0x801D3528;
            // The result of TE2_UnkCollisionFunc2 is kept in S0. A result of 0x80 calls
            // func_801C6BEC with 4, and 0xFF calls it with 3. V0 is reset to 0xFF on both paths
            // before the second test.
            TE2_UnkCollisionFunc2(c, m);
            c.S0 = c.V0;
            c.V0 = 0x80;
            if (c.S0 != c.V0)
            {
                c.V0 = 0xFF;
            }
            else
            {
                c.V0 = 0xFF;
                c.A0 = 4;
                c.RA = 0x801D3540;
                func_801C6BEC(c, m);
                c.V0 = 0xFF;
            }
            if (c.S0 == c.V0)
            {
                c.A0 = 3;
                c.RA = 0x801D3554;
                func_801C6BEC(c, m);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1EA0;
            c.A1 = c.S2;
            c.RA = 0x801D3564;
            // When TE2_AnimateEntity on 0x80181EA0 returns 0, it checks the +20 halfword against
            // bit 0 of TE2_GetSideToPlayer. A match calls func_801C6BEC with 3.
            TE2_AnimateEntity(c, m);
            if (c.V0 == 0u)
            {
                c.S0 = ps.ReadU16(c.S2 + 20);
                c.RA = 0x801D3578;
                TE2_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                if (c.S0 == c.V0)
                {
                    c.A0 = 3;
                    c.RA = 0x801D358C;
                    func_801C6BEC(c, m);
                }
            }
            // The +128 halfword is read as signed. A nonzero value is decremented and stored, and
            // nothing else happens this frame.
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 128);
            if (c.V0 != 0u)
            {
                c.V1 = c.V0;
            }
            else
            {
                // At zero, if +20 differs from the side bit and TE2_GetDistanceToPlayerX returns a
                // signed value below 0x40, func_801C6BEC is called with 4. For example, 0x30
                // qualifies and 0x40 does not.
                c.V1 = c.V0;
                c.S0 = ps.ReadU16(c.S2 + 20);
                c.RA = 0x801D35A8;
                TE2_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                if (c.S0 == c.V0) goto L_801D3808;
                c.RA = 0x801D35BC;
                TE2_GetDistanceToPlayerX(c, m);
                c.V0 = (int)c.V0 < 0x40 ? 1u : 0u;
                if (c.V0 == 0u) goto L_801D3808;
                c.A0 = 4;
                c.RA = 0x801D35D0;
                func_801C6BEC(c, m);
                goto L_801D3808;
            }
            c.V0 = c.V1 - 1u;
            ps.WriteU16(c.S2 + 128, (ushort)c.V0);
            goto L_801D3808;
            // Runs until TE2_AnimateEntity on 0x80181EB0 returns 0. Then it sets +86 to 1, flips
            // bit 0 of +20 by XOR and calls func_801C6BEC with 2.
            L_801D35E4:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1EB0;
            c.A1 = c.S2;
            c.RA = 0x801D35F4;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                c.A0 = 2;
                goto L_801D3808;
            }
            c.A0 = 2;
            c.V0 = ps.ReadU16(c.S2 + 20);
            c.V1 = 1;
            ps.WriteU16(c.S2 + 86, (ushort)c.V1);
            c.V0 = c.V0 ^ 1u;
            ps.WriteU16(c.S2 + 20, (ushort)c.V0);
            c.RA = 0x801D3614;
            func_801C6BEC(c, m);
            goto L_801D3808;
            L_801D361C:
            c.V1 = ps.ReadU16(c.S2 + 46);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.A1 = c.S2;
                        goto L_StepIdle;
                    }
                    c.A1 = c.S2;
                    goto L_801D3808;
                }
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    goto L_StepFall;
                }
                c.V0 = 3;
                if (c.V1 != c.V0) goto L_801D3808;
                goto L_StepLand;
                // Sets bytes +70 and +71 to 8 and 0xF, and halfwords +16 and +18 to 0xFFFE and
                // 0xD. The sub-step advances only when TE2_AnimateEntity on 0x80181EBC returns 0.
                L_StepIdle:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1EBC;
                c.V0 = 8;
                ps.WriteU8(c.S2 + 70, (byte)c.V0);
                c.V0 = 0xF;
                ps.WriteU8(c.S2 + 71, (byte)c.V0);
                c.V0 = 0xFFFFFFFE;
                ps.WriteU16(c.S2 + 16, (ushort)c.V0);
                c.V0 = 0xD;
                ps.WriteU16(c.S2 + 18, (ushort)c.V0);
                c.RA = 0x801D368C;
                TE2_AnimateEntity(c, m);
                if (c.V0 != 0u) goto L_801D3808;
                c.V0 = ps.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1u;
                goto L_StepStore;
            }
            // Word +8 gets 0x20000 when +20 is nonzero, else 0xFFFE0000. Word +12 gets 0xFFF98000
            // (0xFFF90000 | 0x8000). +30 starts at 0x200.
            c.V0 = ps.ReadU16(c.S2 + 20);
            if (c.V0 != 0u)
            {
                c.V0 = 0x20000;
            }
            else
            {
                c.V0 = 0x20000;
                c.V0 = 0xFFFE0000;
            }
            ps.WriteU32(c.S2 + 8, c.V0);
            c.V0 = 0xFFF90000;
            c.V1 = ps.ReadU16(c.S2 + 46);
            c.V0 = c.V0 | 0x8000;
            ps.WriteU32(c.S2 + 12, c.V0);
            c.V0 = 0xF;
            ps.WriteU16(c.S2 + 86, (ushort)c.V0);
            c.V0 = 0x200;
            ps.WriteU16(c.S2 + 30, (ushort)c.V0);
            c.V0 = 0xFFFFFFF8;
            ps.WriteU16(c.S2 + 18, (ushort)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 25);
            // Stores sub-step 2, then continues into L_StepFall in the same frame without
            // returning.
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 | 4u;
            ps.WriteU8(c.S2 + 25, (byte)c.V0);
            ps.WriteU16(c.S2 + 46, (ushort)c.V1);
            L_StepFall:
            c.V0 = ps.ReadU16(c.S2 + 30);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1E88;
            c.V0 = c.V0 - 0x10;
            ps.WriteU16(c.S2 + 30, (ushort)c.V0);
            c.RA = 0x801D370C;
            Dispatcher.Call(c, m, 0x801C61AC);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto L_801D3808;
            // When that result's bit 0 is set, this plays sound 0x646, sets +18 = 0xD and +86 =
            // 0xE, clears byte +25 and loads a 0x10-frame count into +128. L_StepStore then saves
            // the next sub-step.
            c.A0 = 0x646;
            c.RA = 0x801D3720;
            TE2_PlaySfxPositional(c, m);
            c.V0 = 0xD;
            ps.WriteU16(c.S2 + 18, (ushort)c.V0);
            c.V0 = 0xE;
            ps.WriteU16(c.S2 + 86, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 46);
            c.V1 = 0x10;
            ps.WriteU8(c.S2 + 25, (byte)0x00);
            ps.WriteU16(c.S2 + 128, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            L_StepStore:
            ps.WriteU16(c.S2 + 46, (ushort)c.V0);
            goto L_801D3808;
            L_StepLand:
            c.V0 = ps.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1u;
            ps.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                c.A0 = 2;
                goto L_801D3808;
            }
            // At zero, it sets bytes +70 and +71 to 5 and 0x19, +18 to 2, clears +16, reloads +128
            // with 0x20 and calls func_801C6BEC with 2.
            c.A0 = 2;
            c.V0 = 5;
            ps.WriteU8(c.S2 + 70, (byte)c.V0);
            c.V0 = 0x19;
            ps.WriteU8(c.S2 + 71, (byte)c.V0);
            c.V0 = 2;
            ps.WriteU16(c.S2 + 18, (ushort)c.V0);
            c.V0 = 0x20;
            ps.WriteU16(c.S2 + 16, (ushort)0);
            ps.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.RA = 0x801D3790;
            func_801C6BEC(c, m);
            goto L_801D3808;
            L_801D3798:
            c.RA = 0x801D37A0;
            func_801C610C(c, m);
            c.V0 = ps.ReadU32(c.S2 + 12);
            c.V1 = ps.ReadU16(c.S2 + 30);
            c.A0 = ps.ReadU16(c.S2 + 132);
            c.V0 = c.V0 + 0x2000;
            ps.WriteU32(c.S2 + 12, c.V0);
            c.V0 = ps.ReadU16(c.S2 + 128);
            c.V1 = c.V1 + c.A0;
            ps.WriteU16(c.S2 + 30, (ushort)c.V1);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto L_801D3808;
            // When the low half of that count reaches zero, it allocates an entity and creates it
            // with A0 = 2 and a zeroed +48. Then it destroys this entity whether or not allocation
            // succeeded.
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x2CF8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801D37E4;
            TE2_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0u)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 0x801D37FC;
                TE2_CreateEntityFromEntity(c, m);
                ps.WriteU16(c.S1 + 48, (ushort)0);
            }
            L_Destroy:
            c.A0 = c.S2;
            c.RA = 0x801D3808;
            TE2_DestroyEntity(c, m);
            L_801D3808:
            c.RA = ps.ReadU32(c.SP + 40);
            c.S3 = ps.ReadU32(c.SP + 36);
            c.S2 = ps.ReadU32(c.SP + 32);
            c.S1 = ps.ReadU32(c.SP + 28);
            c.S0 = ps.ReadU32(c.SP + 24);
            c.SP = c.SP + 48;
        }

        /// <summary>
        /// Advances the block at A0 (kept in S0) by one frame according to its state byte at +43.
        /// State 0 and states above 4 do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_DrawNapalmEffect(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.SP = c.SP - 24;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20, c.RA);
            c.V1 = ps.ReadU8(c.S0 + 43);
            // State 1 goes to L_Setup. State 2 skips the switch and goes straight to the growth
            // code after it. Because the byte is read unsigned, the signed compares never see a
            // negative value.
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 3 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 3 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x58;
                        goto L_Setup;
                    }
                    c.V0 = 0x58;
                    goto L_Exit;
                }
                c.V0 = 3u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 4u;
                    goto L_Rise;
                }
                c.V0 = 4u;
                if (c.V1 != c.V0) goto L_Exit;
                goto L_Fade;
                L_Setup:
                ps.WriteU8(c.S0 + 25, (byte)c.V0);
                ps.WriteU8(c.S0 + 13, (byte)c.V0);
                ps.WriteU8(c.S0 + 49, (byte)c.V0);
                ps.WriteU8(c.S0 + 37, (byte)c.V0);
                c.V0 = 0x80;
                ps.WriteU8(c.S0 + 42, (byte)c.V0);
                ps.WriteU8(c.S0 + 41, (byte)c.V0);
                ps.WriteU8(c.S0 + 40, (byte)c.V0);
                ps.WriteU8(c.S0 + 30, (byte)c.V0);
                ps.WriteU8(c.S0 + 29, (byte)c.V0);
                ps.WriteU8(c.S0 + 28, (byte)c.V0);
                ps.WriteU8(c.S0 + 18, (byte)c.V0);
                ps.WriteU8(c.S0 + 17, (byte)c.V0);
                ps.WriteU8(c.S0 + 16, (byte)c.V0);
                ps.WriteU8(c.S0 + 6, (byte)c.V0);
                ps.WriteU8(c.S0 + 5, (byte)c.V0);
                ps.WriteU8(c.S0 + 4, (byte)c.V0);
                // 0x80070000 - 0x3D94 = 0x8006C26C holds a pointer. The halfword at +20 of the
                // object it points to picks the direction of every nudge in this method.
                c.V1 = 0x80070000;
                c.V1 = ps.ReadU32(c.V1 - 0x3D94);
                c.V0 = 0x33;
                ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.V1 + 20);
                // Halfwords +8 and +20 both move by 4: down when that flag is nonzero, up when it
                // is zero.
                if (c.V0 != 0u)
                {
                    c.V0 = ps.ReadU16(c.S0 + 8);
                    c.V1 = ps.ReadU16(c.S0 + 20);
                    c.V0 = c.V0 - 4u;
                    c.V1 = c.V1 - 4u;
                }
                else
                {
                    c.V0 = ps.ReadU16(c.S0 + 8);
                    c.V1 = ps.ReadU16(c.S0 + 20);
                    c.V0 = c.V0 + 4u;
                    c.V1 = c.V1 + 4u;
                }
                ps.WriteU16(c.S0 + 8, (ushort)c.V0);
                ps.WriteU16(c.S0 + 20, (ushort)c.V1);
                // State becomes 2. Control then runs on into the growth step in the same call,
                // with no early exit.
                c.V0 = ps.ReadU8(c.S0 + 43);
                c.V0 = c.V0 + 1u;
                ps.WriteU8(c.S0 + 43, (byte)c.V0);
            }
            // step = (0x24 - (s16[+34] - s16[+10])) / 2. The sign-bit add before the arithmetic
            // shift makes the division round toward zero. For example, +34 = 100 and +10 = 80 give
            // (36 - 20) / 2 = 8. A gap of 40 gives -4 / 2 = -2, which is clamped to 2.
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 34);
            c.V0 = (uint)(short)ps.ReadU16(c.S0 + 10);
            c.V1 = c.V1 - c.V0;
            c.V0 = 0x24;
            c.V0 = c.V0 - c.V1;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V1 = (uint)((int)c.V0 >> 1);
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V1 = 2u;
            }
            // Bytes +49 and +37 grow by the step, and halfwords +22 and +10 shrink by it. The byte
            // write keeps only the low 8 bits.
            c.V0 = ps.ReadU8(c.S0 + 49);
            c.V0 = c.V0 + c.V1;
            ps.WriteU8(c.S0 + 49, (byte)c.V0);
            ps.WriteU8(c.S0 + 37, (byte)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 22);
            c.A0 = 0x80070000;
            c.A0 = ps.ReadU32(c.A0 - 0x3D94);
            c.V0 = c.V0 - c.V1;
            ps.WriteU16(c.S0 + 22, (ushort)c.V0);
            ps.WriteU16(c.S0 + 10, (ushort)c.V0);
            // Halfword +44 always gets the +2 halfword of the pointed-to object. While byte +37
            // stays below 0x7C, the call ends there.
            c.V0 = ps.ReadU8(c.S0 + 37);
            c.V1 = ps.ReadU16(c.A0 + 2);
            c.V0 = c.V0 < 0x7Cu ? 1u : 0u;
            if (c.V0 != 0u)
            {
                ps.WriteU16(c.S0 + 44, (ushort)c.V1);
                goto L_Exit;
            }
            ps.WriteU16(c.S0 + 44, (ushort)c.V1);
            // Once byte +37 reaches 0x7C, the code ORs 4 into +50. It replaces +44 with +32 ± 0x10
            // and pins +49 and +37 at 0x7C. It also moves the state to 3. Starting from 0x58 with
            // steps of 8, this takes five calls: 0x60, 0x68, 0x70, 0x78, 0x80.
            c.V0 = ps.ReadU16(c.S0 + 50);
            c.V0 = c.V0 | 4;
            ps.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.A0 + 20);
            if (c.V0 != 0u)
            {
                c.V0 = ps.ReadU16(c.S0 + 32);
                c.V0 = c.V0 + 0x10u;
            }
            else
            {
                c.V0 = ps.ReadU16(c.S0 + 32);
                c.V0 = c.V0 - 0x10u;
            }
            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.V0 = ps.ReadU8(c.S0 + 43);
            c.V1 = 0x7C;
            ps.WriteU8(c.S0 + 49, (byte)c.V1);
            ps.WriteU8(c.S0 + 37, (byte)c.V1);
            c.V0 = c.V0 + 1u;
            ps.WriteU8(c.S0 + 43, (byte)c.V0);
            goto L_Exit;
            L_Rise:
            c.V0 = ps.ReadU16(c.S0 + 22);
            c.A0 = (uint)(short)ps.ReadU16(c.S0 + 34);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V0 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = c.A0 - c.V1;
            ps.WriteU16(c.S0 + 22, (ushort)c.V0);
            ps.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = (int)c.V1 < 0x10 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 4u;
                goto L_Exit;
            }
            c.V0 = 4u;
            ps.WriteU8(c.S0 + 43, (byte)c.V0);
            goto L_Exit;
            L_Fade:
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU32(c.V0 - 0x3D94);
            c.V0 = ps.ReadU16(c.V0 + 20);
            if (c.V0 != 0u)
            {
                c.V0 = ps.ReadU16(c.S0 + 20);
                c.V1 = ps.ReadU16(c.S0 + 44);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 - 1u;
            }
            else
            {
                c.V0 = ps.ReadU16(c.S0 + 20);
                c.V1 = ps.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 + 1u;
            }
            ps.WriteU16(c.S0 + 20, (ushort)c.V0);
            ps.WriteU16(c.S0 + 44, (ushort)c.V1);
            c.A0 = c.S0;
            c.A1 = 7;
            c.RA = 0x801D3A70;
            // TE2_PrimDecreaseBrightness is called with this block and 7. When it returns 0, the
            // state byte is cleared and +50 is set to 0xA, so later calls go straight to L_Exit.
            TE2_PrimDecreaseBrightness(c, m);
            if (c.V0 != 0u)
            {
                c.V0 = 0xA;
            }
            else
            {
                c.V0 = 0xA;
                ps.WriteU8(c.S0 + 43, (byte)0);
                ps.WriteU16(c.S0 + 50, (ushort)c.V0);
            }
            L_Exit:
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
