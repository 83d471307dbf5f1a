/*
 * Routines that work on emulated CPU registers in c and memory in m. The first three receive an
 * entity pointer in A0, keep it in S0 for the whole call, and branch on the halfword at offset 44
 * as a step number, reading 8-byte entries from tables addressed as offsets from 2149056512. They
 * create new entities through TE1_AllocEntity followed by TE1_CreateEntityFromEntity, and end an
 * entity through TE1_DestroyEntity. The last two routines take no entity argument and instead use
 * the entity pointer stored at 2147942400 - 15764. Every routine saves S0 and RA in its own stack
 * frame, sets RA to a fixed value before each call, and restores both before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled
{
    public static partial class SoTN_te1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_EntityBladeMasterAttackHitbox(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // Opens a 24-byte frame with S0 at SP+16 and RA at SP+20. S0 then holds the entity
            // pointer from A0, so it survives the calls below.
            c.SP -= 24u;
            p.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20u, c.RA);
            c.V0 = p.ReadU16(c.S0 + 44u);
            // Step 0 only: initialises from the table at 2149056512 + 2780, passing A1 through
            // unchanged.
            if (c.V0 == 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2780u;
                c.RA = 2149383080u;
                TE1_InitializeEntity(c, m);
            }
            // Reads the record 188 bytes below this entity. Its words at -188 and -184 become this
            // entity's words at 0 and 4, its halfword at -168 goes to offset 20, and its signed
            // halfword at -102 becomes the index source in A1.
            c.V0 = p.ReadU32(c.S0 - 188u);
            c.A1 = (uint)(short)p.ReadU16(c.S0 - 102u);
            c.V1 = p.ReadU32(c.S0 - 184u);
            c.A0 = p.ReadU16(c.S0 - 168u);
            p.WriteU32(c.S0 + 0, c.V0);
            c.V0 = p.ReadU8(c.S0 + 133);
            p.WriteU16(c.S0 + 20, (ushort)c.A0);
            // A0 keeps the base of that neighbouring record for the check at the end.
            c.A0 = c.S0 - 188u;
            // Byte 133 chooses the table: zero subtracts 29 from the index and uses the table at
            // +9116, while nonzero subtracts 16 and uses +9148.
            if (c.V0 == 0)
            {
                p.WriteU32(c.S0 + 4, c.V1);
            } else {
                p.WriteU32(c.S0 + 4, c.V1);
                c.A1 -= 16;
                // Clamps the index: a negative index, or one of 4 or more, becomes 0, so only 0..3
                // survive. For example, 18 - 16 = 2 keeps 2, but 20 - 16 = 4 falls back to 0.
                if ((int)c.A1 >= 0)
                {
                    c.V0 = (uint)(((int)c.A1 < 4) ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(((int)c.A1 < 4) ? 1 : 0);
                    c.A1 = 0;
                    c.V0 = (uint)(((int)c.A1 < 4) ? 1 : 0);
                }
                if (c.V0 == 0)
                {
                    c.A1 = 0;
                }
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 9148u;
                // Entries are 8 bytes long, so the index is shifted left by 3.
                c.V0 = c.A1 << 3;
                goto L0;
            }
            c.A1 -= 29;
            // Same clamp for the other table. With 31, 31 - 29 = 2 selects the third entry; with
            // 40, the result is 11 and falls back to entry 0.
            if ((int)c.A1 >= 0)
            {
                c.V0 = (uint)(((int)c.A1 < 4) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)c.A1 < 4) ? 1 : 0);
                c.A1 = 0;
                c.V0 = (uint)(((int)c.A1 < 4) ? 1 : 0);
            }
            if (c.V0 == 0)
            {
                c.A1 = 0;
            }
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 9116u;
            c.V0 = c.A1 << 3;
L0:
            c.V1 = c.V1 + c.V0;
            c.V0 = p.ReadU16(c.V1);
            c.V1 = c.V1 + 2;
            p.WriteU16(c.S0 + 16, (ushort)c.V0);
            c.V0 = p.ReadU16(c.V1);
            c.V1 = c.V1 + 2;
            p.WriteU16(c.S0 + 18, (ushort)c.V0);
            c.V0 = p.ReadU8(c.V1);
            p.WriteU8(c.S0 + 70, (byte)c.V0);
            c.V0 = p.ReadU8(c.V1 + 2);
            p.WriteU8(c.S0 + 71, (byte)c.V0);
            // The halfword at offset 38 of the neighbouring record (S0 - 150) must equal 43. Any
            // other value destroys this entity, even though its fields were already written during
            // this call.
            c.V1 = p.ReadU16(c.A0 + 38);
            c.V0 = 43;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 2149383288u;
                TE1_DestroyEntity(c, m);
            }
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_EntityBladeMasterDeathParts(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // Opens a 72-byte frame with S0, S1 and RA saved at 56, 60 and 64. SP+16 serves as an
            // output buffer for the indirect call in step 2.
            c.SP -= 72u;
            p.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 64, c.RA);
            p.WriteU32(c.SP + 60, c.S1);
            // Dispatches on the step at offset 44: 0 initialises, 1 continues after the step-0
            // block, 2 goes to L1, 3 goes to L2, and any other value goes straight to L4.
            c.V1 = p.ReadU16(c.S0 + 44u);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            } else {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L4;
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3;
                        goto L1;
                    }
                    c.V0 = 3;
                    if (c.V1 != c.V0)
                    {
                        goto L4;
                    }
                    goto L2;
                }
                // Step 0 initialises from the table at +2768, ORs a constant that includes 8192
                // into the word at 52, and clears offset 60.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2768u;
                c.RA = 2149383412u;
                TE1_InitializeEntity(c, m);
                c.V0 = 2149580800u;
                c.V1 = p.ReadU32(c.S0 + 52);
                c.A0 = p.ReadU16(c.S0 + 48);
                c.V0 = c.V0 | 8192;
                p.WriteU16(c.S0 + 60, (ushort)0);
                c.V1 = c.V1 | c.V0;
                // Offset 86 gets 44 when the halfword at 48 is nonzero and 52 when it is zero.
                if (c.A0 == 0)
                {
                    p.WriteU32(c.S0 + 52, c.V1);
                } else {
                    p.WriteU32(c.S0 + 52, c.V1);
                    c.V0 = 44;
                    goto L0;
                }
                c.V0 = 52;
L0:
                p.WriteU16(c.S0 + 86, (ushort)c.V0);
                // The halfword at 48 also indexes 8-byte entries at +9180: the first word goes to
                // offset 8 and the second to offset 12.
                c.V0 = p.ReadU16(c.S0 + 48);
                c.V0 = c.V0 << 3;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = p.ReadU32(c.At + 9180);
                c.V0 = p.ReadU16(c.S0 + 48);
                c.V0 = c.V0 << 3;
                p.WriteU32(c.S0 + 8, c.V1);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU32(c.At + 9184);
                p.WriteU32(c.S0 + 12, c.V0);
                c.RA = 2149383520u;
                TE1_GetSideToPlayer(c, m);
                // When bit 0 of TE1_GetSideToPlayer's result is clear, the word at offset 8 is
                // negated, so a stored 5000 becomes -5000.
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    c.V0 = p.ReadU32(c.S0 + 8);
                    c.V0 = 0u - c.V0;
                    p.WriteU32(c.S0 + 8, c.V0);
                }
                // The step advances by the halfword at 48. An entity created with 1 there moves to
                // step 1 on its next call; with 0 it stays in step 0.
                c.V0 = p.ReadU16(c.S0 + 44u);
                c.V1 = p.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + c.V1;
                p.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L4;
            }
            // Step 1 uses the halfword at 46 as a once-only latch: it loads the countdown at 128
            // with 24 and sets 46 to 1.
            c.V0 = p.ReadU16(c.S0 + 46u);
            if (c.V0 != 0)
            {
                c.V1 = 24;
            } else {
                c.V1 = 24;
                c.V0 = p.ReadU16(c.S0 + 46u);
                p.WriteU16(c.S0 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S0 + 46, (ushort)c.V0);
            }
            c.RA = 2149383612u;
            func_801C3A98(c, m);
            // Each call adds 12288 to the word at 12 and decrements the countdown. Starting from
            // 24, the 24th call reaches zero.
            c.V0 = p.ReadU32(c.S0 + 12u);
            c.V1 = p.ReadU16(c.S0 + 128u);
            c.V0 = c.V0 + 12288u;
            c.V1 = c.V1 - 1;
            p.WriteU16(c.S0 + 128, (ushort)c.V1);
            // Shifting the low 16 bits up tests the halfword result, which is zero only when the
            // countdown lands exactly on 0. A countdown that is already 0 wraps to 65535 instead.
            c.V1 = (c.V1 & 0x0000ffff) << 16;
            if (c.V1 == 0)
            {
                p.WriteU32(c.S0 + 12, c.V0);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512u;
                c.A1 = c.A0 + 6016;
                c.RA = 2149383660u;
                // At zero, allocates a slot in the range A0 to A0 + 6016. A failed allocation (0)
                // skips creating the child but still destroys this entity.
                TE1_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0)
                {
                    c.A0 = 2;
                    goto L3;
                }
                c.A0 = 2;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149383684u;
                // The child is built from this entity with A0 = 2 and has its halfword at 48 set
                // to 1; this entity is then destroyed at L3.
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = 1;
                p.WriteU16(c.S1 + 48, (ushort)c.V0);
                goto L3;
            }
            p.WriteU32(c.S0 + 12, c.V0);
            goto L4;
L1:
            c.RA = 2149383704u;
            func_801C3A98(c, m);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)p.ReadU16(c.S0 + 2u);
            c.V0 = p.ReadU32(c.S0 + 12u);
            c.A1 = (uint)(short)p.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 + 14336u;
            p.WriteU32(c.S0 + 12, c.V0);
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14664);
            c.A1 = c.A1 + 16;
            c.RA = 2149383752u;
            Dispatcher.Call(c, m, c.V0);
            // If bit 0 of the buffer's first word is set, the code sets the countdown to 96,
            // clears offset 86, raises offset 6 by 16 and moves to step 3. Otherwise the entity
            // stays in step 2.
            c.V0 = p.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.V0 = 96;
                goto L4;
            }
            c.V0 = 96;
            c.V1 = p.ReadU16(c.S0 + 44u);
            p.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 6u);
            p.WriteU16(c.S0 + 86, (ushort)0);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 + 16;
            p.WriteU16(c.S0 + 6, (ushort)c.V0);
            p.WriteU16(c.S0 + 44, (ushort)c.V1);
            goto L4;
L2:
            c.V0 = p.ReadU16(c.S0 + 128u);
            c.V0 = c.V0 & 15;
            if (c.V0 == 0)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512u;
                c.A1 = c.A0 + 6016;
                c.RA = 2149383844u;
                TE1_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0)
                {
                    c.A0 = 46;
                } else {
                    c.A0 = 46;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 2149383868u;
                    TE1_CreateEntityFromEntity(c, m);
                    c.V0 = p.ReadU16(c.S0 + 36u);
                    c.V0 = c.V0 + 1;
                    p.WriteU16(c.S1 + 36, (ushort)c.V0);
                }
            }
            // Every multiple of 8 plays a positional sound: 1620 when the random bit is set and
            // 1621 otherwise. Over the 96 calls that gives 6 children and 12 sounds.
            c.V0 = p.ReadU16(c.S0 + 128u);
            c.V0 = c.V0 & 7;
            if (c.V0 == 0)
            {
                c.RA = 2149383912u;
                Random_te1(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    c.A0 = 1621;
                } else {
                    c.A0 = 1621;
                    c.A0 = 1620;
                }
                c.RA = 2149383936u;
                TE1_PlaySfxPositional(c, m);
            }
            // When the countdown reaches 0, control falls into L3 and destroys this entity.
            c.V0 = p.ReadU16(c.S0 + 128u);
            c.V0 = c.V0 - 1;
            p.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.V0 = (c.V0 & 0x0000ffff) << 16;
            if (c.V0 != 0)
            {
                goto L4;
            }
L3:
            c.A0 = c.S0;
            c.RA = 2149383972u;
            TE1_DestroyEntity(c, m);
L4:
            c.RA = p.ReadU32(c.SP + 64);
            c.S1 = p.ReadU32(c.SP + 60);
            c.S0 = p.ReadU32(c.SP + 56);
            c.SP = c.SP + 72;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_EntityBladeMasterDeathExplosion(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP -= 24u;
            p.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20u, c.RA);
            c.V0 = p.ReadU16(c.S0 + 44u);
            // Step 0 initialises from the table at +2408 with A1 = this entity. It then sets
            // offset 84 to 2, byte 24 to 48, clears 80 and 82, and stores 4294770688 (-196608 as a
            // signed word) at offset 12.
            if (c.V0 == 0)
            {
                c.A1 = c.S0;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2408u;
                c.RA = 2149384044u;
                TE1_InitializeEntity(c, m);
                c.V0 = 2;
                p.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 48;
                p.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V0 = 4294770688u;
                p.WriteU16(c.S0 + 80u, (ushort)0);
                p.WriteU16(c.S0 + 82u, (ushort)0);
                p.WriteU32(c.S0 + 12u, c.V0);
            } else {
                c.A1 = c.S0;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6024u;
                // Later steps add the word at 12 to the word at 4 on each call and then animate
                // from the table at +6024. A zero result from TE1_AnimateEntity destroys the
                // entity.
                c.V0 = p.ReadU32(c.S0 + 4u);
                c.V1 = p.ReadU32(c.S0 + 12u);
                c.V0 = c.V0 + c.V1;
                p.WriteU32(c.S0 + 4u, c.V0);
                c.RA = 2149384112u;
                TE1_AnimateEntity(c, m);
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149384128u;
                    TE1_DestroyEntity(c, m);
                }
            }
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CFFD4_te1(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // A0 is loaded with the table at +9212 before the first call. S0 is saved only so it
            // can hold a value across TE1_GetSideToPlayer.
            c.SP -= 24u;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9212u;
            p.WriteU32(c.SP + 20u, c.RA);
            p.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149384172u;
            TE1_UnkCollisionFunc2(c, m);
            c.V1 = 128;
            // Only a result of exactly 128 leads to TE1_UnkCollisionFunc, called with the table at
            // +9508 and A1 = 3. If bit 1 of its result is set, the routine at 2149336440 runs with
            // A0 = 6.
            if (c.V0 == c.V1)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9508u;
                c.A1 = 3;
                c.RA = 2149384200u;
                TE1_UnkCollisionFunc(c, m);
                c.V0 = c.V0 & 2;
                if (c.V0 != 0) {
                    c.A0 = 6;
                    c.RA = 2149384220u;
                    Dispatcher.Call(c, m, 2149336440u);
                }
            } else {
                // Otherwise the code works on the entity whose pointer is stored at 2147942400 -
                // 15764, using its byte at 124 as a countdown. Nonzero values are only
                // decremented, so the check below runs once the byte reaches 0.
                c.V1 = 2147942400u;
                c.V1 = p.ReadU32(c.V1 - 15764);
                c.V0 = p.ReadU8(c.V1 + 124u);
                if (c.V0 == 0)
                {
                    c.RA = 2149384264u;
                    Dispatcher.Call(c, m, 2149333476u);
                    // The result of the routine at 2149333476 is compared as signed, so anything
                    // below 64, including negatives, continues.
                    c.V0 = (uint)(((int)c.V0 < 64) ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 2147942400u;
                        c.V0 = p.ReadU32(c.V0 - 15764);
                        // Halfword 20 of that entity is compared with bit 0 of
                        // TE1_GetSideToPlayer's result. A mismatch calls 2149336440 with A0 = 5.
                        c.S0 = p.ReadU16(c.V0 + 20u);
                        c.RA = 2149384300u;
                        TE1_GetSideToPlayer(c, m);
                        c.V0 = c.V0 & 1;
                        if (c.S0 != c.V0)
                        {
                            c.A0 = 5;
                            c.RA = 2149384320u;
                            Dispatcher.Call(c, m, 2149336440u);
                        }
                    }
                } else {
                    c.V0 = p.ReadU8(c.V1 + 124u);
                    c.V0 = c.V0 - 1;
                    p.WriteU8(c.V1 + 124u, (byte)c.V0);
                }
            }
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D00AC(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP -= 24u;
            // Allocates a slot in the range A0 to A0 + 6016. When the result is 0, nothing else
            // happens.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 11512u;
            c.A1 = c.A0 + 6016;
            p.WriteU32(c.SP + 20u, c.RA);
            p.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149384392u;
            TE1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 6;
            } else {
                // The child is built with A0 = 6 from the entity whose pointer is at 2147942400 -
                // 15764, and its offset 6 is then raised by 20.
                c.A0 = 6;
                c.A1 = 2147942400u;
                c.A1 = p.ReadU32(c.A1 - 15764);
                c.A2 = c.S0;
                c.RA = 2149384420u;
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = p.ReadU16(c.S0 + 6u);
                c.V1 = 2147942400u;
                c.V1 = p.ReadU32(c.V1 - 15764);
                c.V0 = c.V0 + 20;
                p.WriteU16(c.S0 + 6, (ushort)c.V0);
                // Offset 2 moves by 4 depending on the parent's halfword 20: nonzero subtracts 4
                // and zero adds 4, so 100 becomes 96 or 104.
                c.V0 = p.ReadU16(c.V1 + 20u);
                if (c.V0 != 0) {
                    c.V0 = p.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 - 4;
                } else {
                    c.V0 = p.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 + 4;
                }
                p.WriteU16(c.S0 + 2, (ushort)c.V0);
                // Byte 25 gets its two low bits set, offsets 26 and 28 both become 128, offset 48
                // becomes 16, and offset 36 becomes the parent's value plus 2.
                c.V0 = p.ReadU8(c.S0 + 25u);
                c.V0 = c.V0 | 3;
                p.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V1 = 2147942400u;
                c.V1 = p.ReadU32(c.V1 - 15764);
                c.V0 = 128;
                p.WriteU16(c.S0 + 28, (ushort)c.V0);
                p.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.V0 = p.ReadU16(c.V1 + 36u);
                c.V1 = 16;
                p.WriteU16(c.S0 + 48, (ushort)c.V1);
                c.V0 = c.V0 + 2;
                p.WriteU16(c.S0 + 36, (ushort)c.V0);
            }
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
