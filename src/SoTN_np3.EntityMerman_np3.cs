/*
 * Runs one frame of a multi-step entity, working on CpuContext registers and PSMemory, with the
 * entity's fields read and written at fixed offsets from an entity address. Before any step code
 * runs, shared checks copy offset 140 into 22, force new steps from the bytes at 160 and 161 and
 * from a flag bit, and can spawn a child and destroy the entity. The halfword step at offset 44
 * indexes a table of 32-bit targets in memory. Each known target maps to a label; unknown ones go
 * to Dispatcher.Call. Many handlers keep a sub-step at offset 46, change phase through
 * SetStep_np3, and spawn children with AllocEntity_np3 and CreateEntityFromEntity_np3. Most
 * handlers leave through one of three exit labels, each restoring saved registers and raising SP,
 * or through a tail call to func_801C9E10.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Numerics;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_np3
    {
        /// <summary>
        /// The caller passes the entity address in A0. Every field access below is an offset from
        /// that address once it is copied into S0, or, in the handlers from L_801C9228 onward, an
        /// offset from S1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMerman_np3(CpuContext c, IMemory m)
        {
            // A non-null IMemory that is not a PSMemory throws InvalidCastException at this cast.
            PSMemory mem = (PSMemory)m;
            // Reserves an 80-byte stack frame and saves S0, S1 and RA at 64, 68 and 72. exit_80
            // reads them back from the same slots, and the terrain probes below use SP+16 as a
            // scratch result word inside this frame.
            c.SP = c.SP - 80u;
            mem.WriteU32(c.SP + 64u, c.S0);
            // S0 keeps the entity address for the whole frame because every call reuses A0 as an
            // argument register.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 72u, c.RA);
            mem.WriteU32(c.SP + 68u, c.S1);
            // While the byte at offset 160 is nonzero, the halfword at 140 is copied to 22 at the
            // start of every frame, before any step code runs.
            c.V0 = mem.ReadU8(c.S0 + 160u);
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16(c.S0 + 140u);
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            }
            // A nonzero byte at 161 makes SetStep_np3 receive 8, but only while the step at 44 is
            // below 8, so an entity already at step 8 or higher is left alone.
            c.V0 = mem.ReadU8(c.S0 + 161u);
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16(c.S0 + 44u);
                c.V0 = (uint)((c.V0 < 8u) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A0 = 8u;
                    c.RA = 2149352084u;
                    SetStep_np3(c, m);
                }
            }
            // Bit 8 (value 256) of the flags word at 52 is tested. The step is read again here, so
            // a step change made by the SetStep_np3 call just above is seen by this check.
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16(c.S0 + 44u);
                c.V0 = (uint)((c.V0 < 9u) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A0 = 1821u;
                    c.RA = 2149352132u;
                    // Sound 1821 is played before the step is checked again, and the step is
                    // reread after the call.
                    PlaySfxPositional_np3(c, m);
                    c.V1 = mem.ReadU16(c.S0 + 44u);
                    c.V0 = 7u;
                    // Step 7 takes its own path: instead of moving on to step 9, the entity spawns
                    // a child and destroys itself. Offset 60 is cleared on both paths.
                    if (c.V1 != c.V0)
                    {
                        mem.WriteU16(c.S0 + 60u, (ushort)0);
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 60u, (ushort)0);
                        // A0 and A1 are two addresses 6016 bytes apart, passed to AllocEntity_np3.
                        // A zero return means no slot was allocated.
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 - 10152u;
                        c.A1 = c.A0 + 6016u;
                        c.RA = 2149352164u;
                        AllocEntity_np3(c, m);
                        c.S1 = c.V0;
                        // Allocation failure still destroys this entity; only the child setup is
                        // skipped. A0 is set to 2 on both branches, so the register matches the
                        // success path.
                        if (c.S1 == 0u)
                        {
                            c.A0 = 2u;
                            goto destroy_self;
                        }
                        c.A0 = 2u;
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.RA = 2149352188u;
                        // Builds child type 2 from this entity in the new slot held in S1, then
                        // sets the child's halfword at 48 to 2.
                        CreateEntityFromEntity_np3(c, m);
                        c.V0 = 2u;
                        mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                        goto destroy_self;
                    }
                    // This point is reached only when the step was below 9 and was not 7.
                    c.A0 = 9u;
                    c.RA = 2149352208u;
                    SetStep_np3(c, m);
                }
            }
            // Steps 10 and above have no table entry, so for them the frame ends after the shared
            // checks.
            c.V1 = mem.ReadU16(c.S0 + 44u);
            c.V0 = (uint)((c.V1 < 10u) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto exit_80;
            }
            // Each table entry is 4 bytes, so step 5 reads the word at the fixed base plus 8260 +
            // 20.
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 8260u);
            uint jumpVar = c.V0;
            // The loaded target is matched against the known values by a nested comparison tree,
            // and each match jumps to the label that runs that step's code.
            if (jumpVar <= 2149356240u)
            {
                if (jumpVar <= 2149353768u)
                {
                    if (jumpVar <= 2149352460u)
                    {
                        if (jumpVar == 2149352252u)
                        {
                            goto L_801C833C;
                        }
                        if (jumpVar == 2149352320u)
                        {
                            goto L_801C8380;
                        }
                        if (jumpVar == 2149352460u)
                        {
                            goto L_801C840C;
                        }
                    }
                    else
                    {
                        if (jumpVar == 2149352820u)
                        {
                            goto L_801C8574;
                        }
                        if (jumpVar == 2149353456u)
                        {
                            goto L_801C87F0;
                        }
                        if (jumpVar == 2149353768u)
                        {
                            goto L_801C8928;
                        }
                    }
                }
                else if (jumpVar <= 2149354652u)
                {
                    if (jumpVar == 2149354004u)
                    {
                        goto L_801C8A14;
                    }
                    if (jumpVar == 2149354540u)
                    {
                        goto L_801C8C2C;
                    }
                    if (jumpVar == 2149354652u)
                    {
                        goto L_801C8C9C;
                    }
                }
                else if (jumpVar <= 2149356072u)
                {
                    // This table value has no handler of its own; it only ends the frame through
                    // exit_80.
                    if (jumpVar == 2149354968u)
                    {
                        goto exit_80;
                    }
                    if (jumpVar == 2149356072u)
                    {
                        goto L_801C9228;
                    }
                }
                else
                {
                    if (jumpVar == 2149356196u)
                    {
                        goto L_801C92A4;
                    }
                    if (jumpVar == 2149356240u)
                    {
                        goto L_801C92D0;
                    }
                }
            }
            else if (jumpVar <= 2149358132u)
            {
                if (jumpVar <= 2149356684u)
                {
                    if (jumpVar == 2149356344u)
                    {
                        goto L_801C9338;
                    }
                    if (jumpVar == 2149356464u)
                    {
                        goto L_801C93B0;
                    }
                    if (jumpVar == 2149356684u)
                    {
                        goto L_801C948C;
                    }
                }
                else if (jumpVar <= 2149357288u)
                {
                    if (jumpVar == 2149356956u)
                    {
                        goto L_801C959C;
                    }
                    if (jumpVar == 2149357288u)
                    {
                        goto L_801C96E8;
                    }
                }
                else
                {
                    if (jumpVar == 2149358104u)
                    {
                        goto L_801C9A18;
                    }
                    if (jumpVar == 2149358132u)
                    {
                        goto L_801C9A34;
                    }
                }
            }
            else if (jumpVar <= 2149358424u)
            {
                if (jumpVar == 2149358216u)
                {
                    goto L_801C9A88;
                }
                if (jumpVar == 2149358332u)
                {
                    goto L_801C9AFC;
                }
                if (jumpVar == 2149358424u)
                {
                    goto L_801C9B58;
                }
            }
            else if (jumpVar <= 2149358852u)
            {
                if (jumpVar == 2149358728u)
                {
                    goto L_801C9C88;
                }
                if (jumpVar == 2149358852u)
                {
                    goto L_801C9D04;
                }
            }
            else
            {
                if (jumpVar == 2149358916u)
                {
                    goto L_801C9D44;
                }
                if (jumpVar == 2149358992u)
                {
                    goto L_801C9D90;
                }
            }
            // A target that matched none of the values above is handed to Dispatcher.Call, and the
            // method returns right away without going through exit_80.
            Dispatcher.Call(c, m, c.V0);
            return;
            // Calls InitializeEntity_np3 with a fixed data address. It then seeds offset 140 with
            // 697 and mirrors it to 22, sets 36 to 169, the word at 12 to -65536 (4294901760 read
            // as signed), and bytes 70 and 71 to 5 and 17. The rising phase later counts 140 down
            // from here, and the dying phase overwrites it with 700.
            L_801C833C: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2764u;
            c.RA = 2149352268u;
            InitializeEntity_np3(c, m);
            c.V0 = 697u;
            mem.WriteU16(c.S0 + 140u, (ushort)c.V0);
            // The reread of offset 140 into V1 supplies the copy into 22 at the end of this block.
            c.V1 = mem.ReadU16(c.S0 + 140u);
            c.V0 = 169u;
            mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = 4294901760u;
            mem.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = 5u;
            mem.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.V0 = 17u;
            mem.WriteU8(c.S0 + 71u, (byte)c.V0);
            mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
            goto exit_80;
            // On the first frame of this step (sub-step 0), bytes 70 and 71 become 18 and 4 and
            // the sub-step moves to 1. Later frames go straight to animating and moving.
            L_801C8380: ;
            c.V0 = mem.ReadU16(c.S0 + 46u);
            if (c.V0 != 0u)
            {
                c.V0 = 18u;
            }
            else
            {
                c.V0 = 18u;
                mem.WriteU8(c.S0 + 70u, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 46u);
                c.V1 = 4u;
                mem.WriteU8(c.S0 + 71u, (byte)c.V1);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9168u;
            c.A1 = c.S0;
            c.RA = 2149352376u;
            AnimateEntity_np3(c, m);
            c.RA = 2149352384u;
            MoveEntity_np3(c, m);
            // Probes terrain through a function pointer read from a fixed address. A0 is the
            // signed halfword x at offset 2, A1 is y at offset 6 minus 24, A2 points to the
            // scratch word at SP+16 that receives result flags, and A3 is 0.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A1 = mem.ReadU16(c.S0 + 6u);
            c.A0 = (uint)((short)mem.ReadU16(c.S0 + 2u));
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            // Shifting left and then arithmetically right by 16 sign-extends the low 16 bits. For
            // y = 10, 10 - 24 gives -14, and A1 holds -14 rather than a large unsigned value.
            c.A1 = c.A1 - 24u;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149352424u;
            Dispatcher.Call(c, m, c.V0);
            // While bit 3 (value 8) of the probe result is set, the entity stays in this step.
            // Once it is clear, SetStep_np3 receives 3.
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 8u;
            if (c.V0 != 0u)
            {
                goto exit_80;
            }
            c.A0 = 3u;
            c.RA = 2149352452u;
            SetStep_np3(c, m);
            goto exit_80;
            // Sub-step 0 sets bytes 70 and 71 to 5 and 17. It then picks one of four velocity
            // pairs from an 8-byte-per-entry table at the fixed base plus 9016, using the low two
            // bits returned by routine 2149290172. For a result of 2 the offset is 16, so the
            // words at 9032 and 9036 go to offsets 8 and 12.
            L_801C840C: ;
            c.V0 = mem.ReadU16(c.S0 + 46u);
            if (c.V0 != 0u)
            {
                c.V0 = 5u;
            }
            else
            {
                c.V0 = 5u;
                mem.WriteU8(c.S0 + 70u, (byte)c.V0);
                c.V0 = 17u;
                mem.WriteU8(c.S0 + 71u, (byte)c.V0);
                c.RA = 2149352492u;
                Dispatcher.Call(c, m, 2149290172u);
                c.V0 = c.V0 & 3u;
                c.V0 = c.V0 << 3;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = mem.ReadU32(c.At + 9016u);
                mem.WriteU32(c.S0 + 8u, c.V1);
                c.V1 = mem.ReadU16(c.S0 + 46u);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 9020u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
                mem.WriteU32(c.S0 + 12u, c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9168u;
            c.A1 = c.S0;
            c.RA = 2149352564u;
            AnimateEntity_np3(c, m);
            // When AnimateEntity_np3 returns 0, the entity turns: the facing halfword at 20
            // becomes the inverse of bit 0 of GetSideToPlayer_np3's result.
            if (c.V0 == 0u)
            {
                c.RA = 2149352580u;
                GetSideToPlayer_np3(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            }
            c.RA = 2149352600u;
            MoveEntity_np3(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A1 = mem.ReadU16(c.S0 + 6u);
            c.A0 = (uint)((short)mem.ReadU16(c.S0 + 2u));
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            // S1 keeps y - 24 across the probe call so the height clamp below can reuse it.
            c.S1 = c.A1 - 24u;
            c.A1 = c.S1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149352640u;
            Dispatcher.Call(c, m, c.V0);
            // If probe bit 3 is clear, the word at 12 is set to 32768.
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 8u;
            if (c.V0 != 0u)
            {
                c.V0 = 32768u;
            }
            else
            {
                c.V0 = 32768u;
                mem.WriteU32(c.S0 + 12u, c.V0);
            }
            // Clamps height against a limit. The limit is a signed halfword 8 bytes into the table
            // at the fixed base plus 4656, indexed by bit 0 of byte 49 at 2 bytes per entry, and a
            // fixed-address halfword is added to y - 24. If the limit is less than that sum, y
            // becomes limit minus the added halfword minus 24. For limit 100, added 16 and y 150:
            // 150 - 24 + 16 = 142 exceeds 100, so y becomes 60.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4656u;
            c.V0 = mem.ReadU8(c.S0 + 49u);
            c.A1 = 2147942400u;
            c.A1 = mem.ReadU16(c.A1 + 12434u);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 << 1;
            c.A0 = c.V0 + c.A0;
            c.V0 = c.S1 + c.A1;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((short)mem.ReadU16(c.A0 + 8u));
            c.V0 = (uint)((int)c.V0 >> 16);
            c.A0 = c.V1;
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 == 0u)
            {
                c.V0 = c.A0 - c.A1;
            }
            else
            {
                c.V0 = c.A0 - c.A1;
                c.V0 = c.V0 - 24u;
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
            }
            // Byte 134 counts frames in this step. Old values 0 to 32 just advance. When the old
            // value is 33, the counter and the sub-step both reset to 0, so the next frame reruns
            // the sub-step 0 setup and picks a new velocity pair.
            c.V0 = mem.ReadU8(c.S0 + 134u);
            c.V1 = c.V0 + 1u;
            c.V0 = (uint)((c.V0 < 33u) ? 1 : 0);
            if (c.V0 != 0u)
            {
                mem.WriteU8(c.S0 + 134u, (byte)c.V1);
                goto exit_80;
            }
            // The incremented value is stored and then overwritten with 0, so only the zero
            // remains.
            mem.WriteU8(c.S0 + 134u, (byte)c.V1);
            mem.WriteU8(c.S0 + 134u, (byte)0);
            mem.WriteU16(c.S0 + 46u, (ushort)0);
            c.RA = 2149352772u;
            // After a cycle ends, the step changes to 4 only when the signed horizontal distance
            // to the player is at least 48 and bit 0 of routine 2149290172's result is clear.
            // Otherwise the cycle starts again.
            GetDistanceToPlayerX_np3(c, m);
            c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto exit_80;
            }
            c.RA = 2149352792u;
            Dispatcher.Call(c, m, 2149290172u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                goto exit_80;
            }
            c.A0 = 4u;
            c.RA = 2149352812u;
            SetStep_np3(c, m);
            goto exit_80;
            // Sub-steps run in order. Sub-step 0 (jump_start) clears the word at 8 and sets 12 to
            // 4294377472 with bit 15 added. Sub-step 1 moves until a height test passes and then
            // spawns a child. Sub-steps 2 (jump_rise) and 3 (jump_land) follow, and any higher
            // value just exits.
            L_801C8574: ;
            c.V1 = mem.ReadU16(c.S0 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.V1 = 4294377472u;
                        goto jump_start;
                    }
                    c.V1 = 4294377472u;
                    goto exit_80;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto jump_rise;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0)
                {
                    goto exit_80;
                }
                goto jump_land;
                jump_start: ;
                // V0 holds the current sub-step, so increment_substep stores sub-step + 1.
                c.V0 = mem.ReadU16(c.S0 + 46u);
                c.V1 = c.V1 | 32768u;
                mem.WriteU32(c.S0 + 8u, 0u);
                mem.WriteU32(c.S0 + 12u, c.V1);
                goto increment_substep;
            }
            // Sub-step 1 uses the limit 6 bytes into the same 4656 table and y - 20 plus the
            // fixed-address halfword. While that adjusted y is not below the limit, the frame just
            // ends after moving.
            c.RA = 2149352916u;
            MoveEntity_np3(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4656u;
            c.V0 = mem.ReadU8(c.S0 + 49u);
            c.A1 = mem.ReadU16(c.S0 + 6u);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 12434u);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 << 1;
            c.A0 = c.V0 + c.A0;
            c.V0 = c.A1 - 20u;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((short)mem.ReadU16(c.A0 + 6u));
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto exit_80;
            }
            // Once past the limit, a function pointer from a fixed address is called with 1986.
            // Child type 51 is then spawned 20 units above this entity, with offset 36 copied
            // across. The sub-step advances to 2 even when allocation fails.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1986u;
            c.RA = 2149353004u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 8648u;
            c.A1 = c.A0 + 4512u;
            c.RA = 2149353020u;
            AllocEntity_np3(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0u)
            {
                c.A0 = 51u;
            }
            else
            {
                c.A0 = 51u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149353044u;
                CreateEntityFromEntity_np3(c, m);
                c.V0 = mem.ReadU16(c.S1 + 6u);
                c.V0 = c.V0 - 20u;
                mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 36u);
                mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S0 + 46u);
            c.V0 = c.V0 + 1u;
            goto store_substep;
            // While byte 160 is nonzero, the top two bits (3221225472) are set in the flags at 52,
            // the entity moves, and the word at 12 grows by 16384 each frame. While it is zero,
            // UnkCollisionFunc3_np3 runs instead; if its result has bit 0 set, it clears 80 and 82
            // and advances the sub-step to 3.
            jump_rise: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9148u;
            c.A1 = c.S0;
            c.RA = 2149353100u;
            AnimateEntity_np3(c, m);
            c.V0 = mem.ReadU8(c.S0 + 160u);
            if (c.V0 != 0u)
            {
                c.V1 = 3221225472u;
            }
            else
            {
                c.V1 = 3221225472u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9052u;
                c.RA = 2149353132u;
                UnkCollisionFunc3_np3(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    goto jump_splash;
                }
                c.V0 = mem.ReadU16(c.S0 + 46u);
                mem.WriteU16(c.S0 + 82u, (ushort)0);
                mem.WriteU16(c.S0 + 80u, (ushort)0);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                goto jump_splash;
            }
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 52u, c.V0);
            c.RA = 2149353188u;
            MoveEntity_np3(c, m);
            c.V0 = mem.ReadU32(c.S0 + 12u);
            c.V0 = c.V0 + 16384u;
            mem.WriteU32(c.S0 + 12u, c.V0);
            // Byte 132 counts frames and is stored on both branches. Which branch runs depends on
            // the sign of the word at 12.
            jump_splash: ;
            c.V0 = mem.ReadU8(c.S0 + 132u);
            c.V1 = mem.ReadU32(c.S0 + 12u);
            c.V0 = c.V0 + 1u;
            if ((int)c.V1 >= 0)
            {
                mem.WriteU8(c.S0 + 132u, (byte)c.V0);
            }
            else
            {
                // With 12 negative, offset 140 drops by one every fourth count of byte 132 (low
                // two bits zero) while it is 691 or more. From 697 it takes 7 decrements, about 28
                // frames, to reach 690, and it stays there. The result is copied to 22.
                mem.WriteU8(c.S0 + 132u, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 140u);
                c.V0 = (uint)((c.V0 < 691u) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = mem.ReadU8(c.S0 + 132u);
                    c.V0 = c.V0 & 3u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 140u);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S0 + 140u, (ushort)c.V0);
                    }
                }
                // Each such frame spawns child type 59. Its x is shifted by 4 × (routine
                // 2149290172 result & 3) - 6, giving one of -6, -2, 2 or 6. Its word at 8 comes
                // from a 4-byte table at the fixed base plus 9240, indexed by this entity's
                // halfword at 80.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 8648u;
                c.V0 = mem.ReadU16(c.S0 + 140u);
                c.A1 = c.A0 + 4512u;
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.RA = 2149353304u;
                AllocEntity_np3(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u)
                {
                    c.A0 = 59u;
                    goto exit_80;
                }
                c.A0 = 59u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149353328u;
                CreateEntityFromEntity_np3(c, m);
                c.RA = 2149353336u;
                Dispatcher.Call(c, m, 2149290172u);
                c.V0 = c.V0 & 3u;
                c.V1 = mem.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 << 2;
                c.V1 = c.V1 - 6u;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S1 + 2u, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S0 + 80u);
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 9240u);
                mem.WriteU32(c.S1 + 8u, c.V0);
                goto exit_80;
            }
            // With 12 zero or positive, offset 22 is set to 690. Only when 12 is strictly positive
            // is CheckMermanEnteringWater_np3 also called, with 21.
            c.V1 = mem.ReadU32(c.S0 + 12u);
            c.V0 = 690u;
            if ((int)c.V1 <= 0)
            {
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                goto exit_80;
            }
            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.A0 = 21u;
            c.RA = 2149353416u;
            CheckMermanEnteringWater_np3(c, m);
            goto exit_80;
            // Waits for AnimateEntity_np3 to return 0, then passes 5 to SetStep_np3 through the
            // shared set_step_five tail.
            jump_land: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9180u;
            c.A1 = c.S0;
            c.RA = 2149353440u;
            AnimateEntity_np3(c, m);
            if (c.V0 != 0u)
            {
                goto exit_80;
            }
            goto set_step_five;
            // Sub-step 0 faces the player and sets the word at 8 to 24576 when facing is nonzero,
            // or to -24576 (4294942720) otherwise. It loads byte 134 from a 1-byte table at the
            // fixed base plus 9048, indexed by the low two bits of routine 2149290172's result.
            // Sub-step 1 (walk_move) runs on later frames, and other values exit.
            L_801C87F0: ;
            c.V1 = mem.ReadU16(c.S0 + 46u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto exit_80;
                }
                goto walk_move;
            }
            c.RA = 2149353496u;
            GetSideToPlayer_np3(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = 24576u;
            }
            else
            {
                c.V0 = 24576u;
                c.V0 = 4294942720u;
            }
            mem.WriteU32(c.S0 + 8u, c.V0);
            c.RA = 2149353536u;
            Dispatcher.Call(c, m, 2149290172u);
            c.V0 = c.V0 & 3u;
            c.V1 = mem.ReadU16(c.S0 + 46u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At + 9048u);
            c.V1 = c.V1 + 1u;
            mem.WriteU8(c.S0 + 134u, (byte)c.V0);
            mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
            goto exit_80;
            walk_move: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9108u;
            c.A1 = c.S0;
            c.RA = 2149353588u;
            AnimateEntity_np3(c, m);
            // UnkCollisionFunc2_np3's result stays in V1 for two tests. A value of 255 flips
            // facing at 20. Bit 7 (128) adds the word at 8 once more to the 32-bit word at offset
            // 0, which contains the halfword read as x at 2. A result of 255 does both.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9100u;
            c.RA = 2149353604u;
            UnkCollisionFunc2_np3(c, m);
            c.V1 = c.V0;
            c.V0 = 255u;
            if (c.V1 == c.V0)
            {
                c.V0 = mem.ReadU16(c.S0 + 20u);
                c.V0 = c.V0 ^ 1u;
                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S0 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = 24576u;
            }
            else
            {
                c.V0 = 24576u;
                c.V0 = 4294942720u;
            }
            mem.WriteU32(c.S0 + 8u, c.V0);
            c.V0 = c.V1 & 128u;
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU32(c.S0);
                c.V1 = mem.ReadU32(c.S0 + 8u);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S0, c.V0);
            }
            // Byte 134 counts down, and masking with 255 makes a decrement from 0 read as 255. So
            // the count ends only when the byte was exactly 1 before the decrement. At that point
            // the step becomes 7 or 6, chosen by bit 0 of routine 2149290172's result.
            c.V0 = mem.ReadU8(c.S0 + 134u);
            c.V0 = c.V0 - 1u;
            mem.WriteU8(c.S0 + 134u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0u)
            {
                c.RA = 2149353728u;
                Dispatcher.Call(c, m, 2149290172u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.A0 = 7u;
                }
                else
                {
                    c.A0 = 7u;
                    c.A0 = 6u;
                }
                c.RA = 2149353752u;
                SetStep_np3(c, m);
            }
            // Every walk_move frame ends with CheckMermanEnteringWater_np3(21). store_in_water
            // then sets byte 161 to 1 when that call returned nonzero, and the check at the top of
            // the next frame turns that into step 8 unless the step is already 8 or higher.
            c.A0 = 21u;
            c.RA = 2149353760u;
            CheckMermanEnteringWater_np3(c, m);
            goto store_in_water;
            // Sub-step 0 only turns to face the player and advances. Sub-step 1 (spit_fire)
            // animates and spawns, and other values exit.
            L_801C8928: ;
            c.V1 = mem.ReadU16(c.S0 + 46u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto exit_80;
                }
                goto spit_fire;
            }
            c.RA = 2149353808u;
            GetSideToPlayer_np3(c, m);
            c.V0 = c.V0 & 1u;
            c.V1 = mem.ReadU16(c.S0 + 46u);
            c.V0 = c.V0 ^ 1u;
            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
            goto exit_80;
            spit_fire: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9132u;
            c.A1 = c.S0;
            c.RA = 2149353852u;
            AnimateEntity_np3(c, m);
            // SetStep_np3 receives 5 when the animation returns 0, yet the spawn test below still
            // runs in the same frame.
            if (c.V0 == 0u)
            {
                c.A0 = 5u;
                c.RA = 2149353868u;
                SetStep_np3(c, m);
            }
            // The 32-bit read at 80 covers the halfwords at 80 and 82 together. Only when it
            // equals 4 does the entity play sound 1634 and spawn child type 58.
            c.V1 = mem.ReadU32(c.S0 + 80u);
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                goto exit_80;
            }
            c.A0 = 1634u;
            c.RA = 2149353892u;
            PlaySfxPositional_np3(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149353908u;
            AllocEntity_np3(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0u)
            {
                c.A0 = 58u;
                goto exit_80;
            }
            c.A0 = 58u;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 2149353932u;
            CreateEntityFromEntity_np3(c, m);
            // The child starts 12 units ahead in the facing direction (added when facing is
            // nonzero, subtracted otherwise) and 10 units up. It also copies this entity's facing.
            c.V0 = mem.ReadU16(c.S0 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 + 12u;
            }
            else
            {
                c.V0 = mem.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 - 12u;
            }
            mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 - 10u;
            mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 20u);
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            goto exit_80;
            // Sub-step 0 animates until AnimateEntity_np3 returns 0 and then advances. Sub-step 1
            // sets up the lunge, 2 is lunge_slide, 3 is lunge_recover, and other values exit.
            L_801C8A14: ;
            c.V1 = mem.ReadU16(c.S0 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto exit_80;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto lunge_slide;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0)
                    {
                        goto exit_80;
                    }
                    goto lunge_recover;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9180u;
                c.A1 = c.S0;
                c.RA = 2149354088u;
                AnimateEntity_np3(c, m);
                if (c.V0 != 0u)
                {
                    goto exit_80;
                }
                c.V0 = mem.ReadU16(c.S0 + 46u);
                c.V0 = c.V0 + 1u;
                goto store_substep;
            }
            // Sub-step 1 ORs 32768 into ±131072, which gives 163840 for one facing but -98304
            // (4294836224 | 32768) for the other. The word at 12 becomes -131072, byte 134 a
            // 64-frame timer, offset 86 is set to 12, and bytes 70 and 71 become 18 and 4. The
            // sub-step read into V0 is then incremented by the shared tail.
            c.V0 = mem.ReadU16(c.S0 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = 131072u;
            }
            else
            {
                c.V0 = 131072u;
                c.V0 = 4294770688u;
            }
            c.V0 = c.V0 | 32768u;
            mem.WriteU32(c.S0 + 8u, c.V0);
            c.V0 = 4294836224u;
            mem.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = 64u;
            mem.WriteU8(c.S0 + 134u, (byte)c.V0);
            c.V0 = 12u;
            mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = 18u;
            mem.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 46u);
            c.V1 = 4u;
            mem.WriteU8(c.S0 + 71u, (byte)c.V1);
            // increment_substep and store_substep are shared by several handlers. Callers jump in
            // with V0 holding either the old sub-step or the value to store.
            increment_substep: ;
            c.V0 = c.V0 + 1u;
            store_substep: ;
            mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
            goto exit_80;
            // Probes 24 units ahead in the facing direction and 8 below y, both sign-extended from
            // 16 bits. Bit 0 in the probe result zeroes the word at 8.
            lunge_slide: ;
            c.A0 = mem.ReadU16(c.S0 + 2u);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V1 = mem.ReadU16(c.S0 + 20u);
            if (c.V1 == 0u)
            {
                c.A1 = c.V0 + 8u;
            }
            else
            {
                c.A1 = c.V0 + 8u;
                c.A0 = c.A0 + 24u;
                goto lunge_probe;
            }
            c.A0 = c.A0 - 24u;
            lunge_probe: ;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.SP + 16u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A3 = 0u;
            c.RA = 2149354268u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                mem.WriteU32(c.S0 + 8u, 0u);
            }
            // After UnkCollisionFunc5_np3, the word at 8 moves by 2048 each frame: subtracted when
            // facing is nonzero, added otherwise. Starting from 163840, 64 frames remove 131072,
            // leaving 32768 when timer 134 runs out.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9068u;
            c.RA = 2149354308u;
            UnkCollisionFunc5_np3(c, m);
            c.V0 = mem.ReadU16(c.S0 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU32(c.S0 + 8u);
                c.V0 = c.V0 - 2048u;
            }
            else
            {
                c.V0 = mem.ReadU32(c.S0 + 8u);
                c.V0 = c.V0 + 2048u;
            }
            mem.WriteU32(c.S0 + 8u, c.V0);
            // When timer 134 reaches 0, the lunge ends. The word at 8 is cleared, 12 is set to
            // 131072, y is raised by 9 and UnkCollisionFunc3_np3 runs. Offset 80 becomes 2 and 82
            // becomes 0, bytes 70 and 71 return to 5 and 17, and the sub-step moves to 3.
            c.V0 = mem.ReadU8(c.S0 + 134u);
            c.V0 = c.V0 - 1u;
            mem.WriteU8(c.S0 + 134u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u)
            {
                c.V1 = 131072u;
                goto check_water;
            }
            c.V1 = 131072u;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9052u;
            c.V0 = mem.ReadU16(c.S0 + 6u);
            mem.WriteU32(c.S0 + 8u, 0u);
            mem.WriteU32(c.S0 + 12u, c.V1);
            c.V0 = c.V0 - 9u;
            mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.RA = 2149354412u;
            UnkCollisionFunc3_np3(c, m);
            c.V0 = 2u;
            mem.WriteU16(c.S0 + 80u, (ushort)c.V0);
            c.V0 = 5u;
            mem.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 46u);
            c.V1 = 17u;
            mem.WriteU16(c.S0 + 82u, (ushort)0);
            mem.WriteU8(c.S0 + 71u, (byte)c.V1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
            goto check_water;
            // Calls UnkCollisionFunc3_np3 and animates on every frame. When AnimateEntity_np3
            // returns 0, the word at 12 is cleared and the step is set to 5.
            lunge_recover: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9052u;
            c.RA = 2149354472u;
            UnkCollisionFunc3_np3(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9180u;
            c.A1 = c.S0;
            c.RA = 2149354488u;
            AnimateEntity_np3(c, m);
            if (c.V0 == 0u)
            {
                mem.WriteU32(c.S0 + 12u, 0u);
                c.A0 = 5u;
                c.RA = 2149354508u;
                SetStep_np3(c, m);
            }
            // On this path the value tested at store_in_water is byte 160, not the return of
            // CheckMermanEnteringWater_np3(11), so 161 is set whenever 160 is set.
            check_water: ;
            c.A0 = 11u;
            c.RA = 2149354516u;
            CheckMermanEnteringWater_np3(c, m);
            c.V0 = mem.ReadU8(c.S0 + 160u);
            store_in_water: ;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                goto exit_80;
            }
            c.V0 = 1u;
            mem.WriteU8(c.S0 + 161u, (byte)c.V0);
            goto exit_80;
            // Sub-step 0 sets the top two flag bits at 52 once and advances. Every frame the
            // entity then moves, 12 grows by 16384, and CheckMermanEnteringWater_np3(21) runs.
            // Only when that call returns 0 and byte 160 is clear is 161 cleared and step 5 set.
            L_801C8C2C: ;
            c.V0 = mem.ReadU16(c.S0 + 46u);
            if (c.V0 != 0u)
            {
                c.A0 = 3221225472u;
            }
            else
            {
                c.A0 = 3221225472u;
                c.V0 = mem.ReadU16(c.S0 + 46u);
                c.V1 = mem.ReadU32(c.S0 + 52u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 | c.A0;
                mem.WriteU32(c.S0 + 52u, c.V1);
                mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
            }
            c.RA = 2149354588u;
            MoveEntity_np3(c, m);
            c.V0 = mem.ReadU32(c.S0 + 12u);
            c.A0 = 21u;
            c.V0 = c.V0 + 16384u;
            mem.WriteU32(c.S0 + 12u, c.V0);
            c.RA = 2149354608u;
            CheckMermanEnteringWater_np3(c, m);
            if (c.V0 != 0u)
            {
                goto exit_80;
            }
            c.V0 = mem.ReadU8(c.S0 + 160u);
            if (c.V0 != 0u)
            {
                goto exit_80;
            }
            mem.WriteU8(c.S0 + 161u, (byte)0);
            set_step_five: ;
            c.A0 = 5u;
            c.RA = 2149354644u;
            SetStep_np3(c, m);
            goto exit_80;
            // Sub-step 0 sets offset 140 to 700, clears 12 and advances, then falls into the
            // sub-step 1 code in the same frame. Sub-step 2 is dying_animate, and other values
            // exit.
            L_801C8C9C: ;
            c.V1 = mem.ReadU16(c.S0 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.V0 = 700u;
                        goto dying_start;
                    }
                    c.V0 = 700u;
                    goto exit_80;
                }
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto exit_80;
                }
                goto dying_animate;
                dying_start: ;
                c.V1 = mem.ReadU16(c.S0 + 46u);
                mem.WriteU16(c.S0 + 140u, (ushort)c.V0);
                mem.WriteU32(c.S0 + 12u, 0u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
            }
            // When UnkCollisionFunc3_np3 reports bit 0, the word at 8 becomes 32768 if bit 0 of
            // GetSideToPlayer_np3's result is set and -32768 otherwise, with no inversion as in
            // the other handlers. The sub-step then moves to 2.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9084u;
            c.RA = 2149354748u;
            UnkCollisionFunc3_np3(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                c.RA = 2149354768u;
                GetSideToPlayer_np3(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    c.V0 = 32768u;
                }
                else
                {
                    c.V0 = 32768u;
                    c.V0 = 4294934528u;
                }
                mem.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 46u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
            }
            // Counts offset 140 up by one whenever the word at a fixed address has its low three
            // bits clear. Offset 22 receives the value from before the increment, so on those
            // frames it trails 140 by one.
            dying_animate: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9196u;
            c.A1 = c.S0;
            c.RA = 2149354820u;
            AnimateEntity_np3(c, m);
            c.RA = 2149354828u;
            MoveEntity_np3(c, m);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 13928u);
            c.V1 = mem.ReadU16(c.S0 + 140u);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0u)
            {
                mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S0 + 140u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 140u, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S0 + 140u);
                // Reaching exactly 704 plays sound 1627 and spawns child type 60 with its halfword
                // at 48 set to 2. Because 140 only rises here, this happens once in the sequence.
                c.V0 = 704u;
                if (c.V1 == c.V0)
                {
                    c.A0 = 1627u;
                    c.RA = 2149354892u;
                    PlaySfxPositional_np3(c, m);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149354908u;
                    AllocEntity_np3(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0u)
                    {
                        c.A0 = 60u;
                    }
                    else
                    {
                        c.A0 = 60u;
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.RA = 2149354932u;
                        CreateEntityFromEntity_np3(c, m);
                        c.V0 = 2u;
                        mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                    }
                }
            }
            // From 700, nine increments reach 709, which at one per eight counts of the fixed word
            // is about 72 counts. The entity then destroys itself.
            c.V0 = mem.ReadU16(c.S0 + 140u);
            c.V0 = (uint)((c.V0 < 709u) ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto exit_80;
            }
            // Shared by the step-7 spawn path at the top and by the end of the dying sequence.
            // DestroyEntity_np3 receives the entity address in A0.
            destroy_self: ;
            c.A0 = c.S0;
            c.RA = 2149354968u;
            DestroyEntity_np3(c, m);
            // Restores RA, S1 and S0 from the slots saved at entry and releases the 80-byte frame.
            exit_80: ;
            c.RA = mem.ReadU32(c.SP + 72u);
            c.S1 = mem.ReadU32(c.SP + 68u);
            c.S0 = mem.ReadU32(c.SP + 64u);
            c.SP = c.SP + 80u;
            return;
            // Works on the entity in S1. After InitializeEntity_np3, a nonzero halfword at 48 is
            // added to 22 and clears bits 10, 11, 30 and 31 of the flags at 52 (mask 1073676288 |
            // 62463). The word at 156 is then set to the signed x plus a signed halfword from a
            // fixed address.
            L_801C9228: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2788u;
            c.RA = 2149356088u;
            InitializeEntity_np3(c, m);
            c.V0 = mem.ReadU16(c.S1 + 48u);
            if (c.V0 == 0u)
            {
                c.A1 = 1073676288u;
            }
            else
            {
                c.A1 = 1073676288u;
                c.A1 = c.A1 | 62463u;
                c.V0 = mem.ReadU16(c.S1 + 22u);
                c.A0 = mem.ReadU16(c.S1 + 48u);
                c.V1 = mem.ReadU32(c.S1 + 52u);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 & c.A1;
                mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
                mem.WriteU32(c.S1 + 52u, c.V1);
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12430u);
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
                c.V1 = mem.ReadU16(c.S1 + 48u);
                c.A1 = 2149056512u;
                c.A1 = mem.ReadU32(c.A1 + 9312u);
                c.V0 = c.V0 + c.A0;
                // If any bit of offset 48 is already in the word at the fixed base plus 9312, the
                // entity is destroyed at once. The spawn block at after_spawn_loop ORs 48 into
                // that same word, so a value already recorded there does not set up again.
                c.V1 = c.V1 & c.A1;
                if (c.V1 != 0u)
                {
                    mem.WriteU32(c.S1 + 156u, c.V0);
                    goto destroy_parent;
                }
                mem.WriteU32(c.S1 + 156u, c.V0);
            }
            // Byte 124 becomes 80, a wait that countdown works through before any distance check.
            // Bytes 128 and 132 start at 0.
            c.V0 = 80u;
            mem.WriteU8(c.S1 + 124u, (byte)c.V0);
            mem.WriteU8(c.S1 + 128u, (byte)0);
            mem.WriteU8(c.S1 + 132u, (byte)0);
            goto exit_40;
            // Waits until UnkCollisionFunc3_np3 returns nonzero, then advances the step at 44 and
            // jumps to check_params with V1 holding offset 48.
            L_801C92A4: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9520u;
            c.RA = 2149356212u;
            UnkCollisionFunc3_np3(c, m);
            if (c.V0 == 0u)
            {
                goto exit_40;
            }
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V1 = mem.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto check_params;
            // Animates, and when the animation returns 0 it turns to face the player. Facing is
            // copied into byte 128, which picks +32768 or -32768 for the word at 8. Within 76
            // units horizontally, the step at 44 becomes 3.
            L_801C92D0: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9316u;
            c.A1 = c.S1;
            c.RA = 2149356256u;
            AnimateEntity_np3(c, m);
            if (c.V0 == 0u)
            {
                c.RA = 2149356272u;
                GetSideToPlayer_np3(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU8(c.S1 + 20u);
            mem.WriteU8(c.S1 + 128u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 128u);
            if (c.V0 != 0u)
            {
                c.V0 = 32768u;
            }
            else
            {
                c.V0 = 32768u;
                c.V0 = 4294934528u;
            }
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149356324u;
            GetDistanceToPlayerX_np3(c, m);
            c.V0 = (uint)((int)c.V0 < 76 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 3u;
                goto update_tail;
            }
            c.V0 = 3u;
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto update_tail;
            // Works like the handler above, but byte 128 takes the inverse of facing. At 93 units
            // or more the step becomes 2. Distances 76 to 92 leave the step unchanged in both
            // handlers, so the step does not switch back and forth near a single threshold.
            L_801C9338: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9332u;
            c.A1 = c.S1;
            c.RA = 2149356360u;
            AnimateEntity_np3(c, m);
            if (c.V0 == 0u)
            {
                c.RA = 2149356376u;
                GetSideToPlayer_np3(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU8(c.S1 + 20u);
            c.V0 = c.V0 ^ 1u;
            mem.WriteU8(c.S1 + 128u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 128u);
            if (c.V0 != 0u)
            {
                c.V0 = 32768u;
            }
            else
            {
                c.V0 = 32768u;
                c.V0 = 4294934528u;
            }
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149356432u;
            GetDistanceToPlayerX_np3(c, m);
            c.V0 = (uint)((int)c.V0 < 93 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 2u;
            }
            else
            {
                c.V0 = 2u;
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }
            // Both movement handlers end by calling routine 2149355752 through Dispatcher.Call.
            update_tail: ;
            c.RA = 2149356456u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149355752u);
            goto exit_40;
            // S0 keeps AnimateEntity_np3's result for the end test. When the signed halfword at 86
            // is 12, bytes 70 and 71 become 20 and 17 and the halfwords at 16 and 18 become -11
            // and -14. Otherwise they become 8 and 18, and -1 and 0.
            L_801C93B0: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9348u;
            c.A1 = c.S1;
            c.RA = 2149356480u;
            AnimateEntity_np3(c, m);
            c.S0 = c.V0;
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 86u);
            c.V0 = 12u;
            if (c.V1 != c.V0)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                c.V0 = 20u;
                mem.WriteU8(c.S1 + 70u, (byte)c.V0);
                c.V0 = 17u;
                mem.WriteU8(c.S1 + 71u, (byte)c.V0);
                c.V0 = 4294967285u;
                mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
                c.V0 = 4294967282u;
                mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
                goto check_sound;
            }
            mem.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = 18u;
            mem.WriteU8(c.S1 + 71u, (byte)c.V0);
            c.V0 = uint.MaxValue;
            mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 18u, (ushort)0);
            check_sound: ;
            // When the 32-bit word at 80 equals 7, sound 1645 is played.
            c.V1 = mem.ReadU32(c.S1 + 80u);
            c.V0 = 7u;
            if (c.V1 != c.V0)
            {
                c.V0 = c.S0 & 255u;
            }
            else
            {
                c.V0 = c.S0 & 255u;
                c.A0 = 1645u;
                c.RA = 2149356584u;
                PlaySfxPositional_np3(c, m);
                c.V0 = c.S0 & 255u;
            }
            // Once the low byte of the animation result is 0, the step is set to 3 and byte 132
            // advances. Byte 124 is then loaded from a byte table at the fixed base plus 9512,
            // with 4 entries for each parity of offset 48. For odd 48 and 132 going from 5 to 6,
            // the index is 4 + (6 & 3) = 6.
            if (c.V0 != 0u)
            {
                goto exit_40;
            }
            c.A0 = 3u;
            c.RA = 2149356604u;
            SetStep_np3(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9512u;
            c.V1 = mem.ReadU8(c.S1 + 132u);
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            mem.WriteU8(c.S1 + 132u, (byte)c.V1);
            c.V1 = c.V1 & 3u;
            c.V0 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.V0);
            c.V1 = mem.ReadU16(c.S1 + 48u);
            mem.WriteU8(c.S1 + 124u, (byte)c.V0);
            // A nonzero offset 48 is followed by another SetStep_np3 call, this time with 6.
            check_params: ;
            if (c.V1 == 0u)
            {
                goto exit_40;
            }
            c.A0 = 6u;
            c.RA = 2149356676u;
            SetStep_np3(c, m);
            goto exit_40;
            // Sub-step 0 animates until bit 0 of the result is clear, then launches. Direction
            // comes from byte 128 and is flipped when the low two bits of routine 2149290172's
            // result are 0, one value in four. The word at 8 becomes ±131072, 12 becomes -196608
            // (4294770688), and 80 and 82 are cleared.
            L_801C948C: ;
            c.V1 = mem.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto exit_40;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto exit_40;
                    }
                    goto attack_recover;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9376u;
                c.A1 = c.S1;
                c.RA = 2149356760u;
                AnimateEntity_np3(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    goto exit_40;
                }
                c.S0 = mem.ReadU8(c.S1 + 128u);
                c.RA = 2149356784u;
                Dispatcher.Call(c, m, 2149290172u);
                c.V0 = c.V0 & 3u;
                if (c.V0 != 0u)
                {
                    c.V0 = c.S0 & 255u;
                }
                else
                {
                    c.V0 = c.S0 & 255u;
                    c.S0 = c.S0 ^ 1u;
                    c.V0 = c.S0 & 255u;
                }
                if (c.V0 != 0u)
                {
                    c.V0 = 131072u;
                }
                else
                {
                    c.V0 = 131072u;
                    c.V0 = 4294836224u;
                }
                mem.WriteU32(c.S1 + 8u, c.V0);
                c.V1 = mem.ReadU16(c.S1 + 46u);
                c.V0 = 4294770688u;
                mem.WriteU32(c.S1 + 12u, c.V0);
                mem.WriteU16(c.S1 + 80u, (ushort)0);
                mem.WriteU16(c.S1 + 82u, (ushort)0);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
                goto exit_40;
            }
            // Sub-step 1 advances when UnkCollisionFunc3_np3 returns nonzero. Every frame it also
            // calls routine 2149307440 with a fixed table address and 2.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9520u;
            c.RA = 2149356868u;
            UnkCollisionFunc3_np3(c, m);
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9544u;
            c.A1 = 2u;
            c.RA = 2149356908u;
            Dispatcher.Call(c, m, 2149307440u);
            goto exit_40;
            // Sub-step 2 waits for the animation to return 0, then sets step 3.
            attack_recover: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9388u;
            c.A1 = c.S1;
            c.RA = 2149356932u;
            AnimateEntity_np3(c, m);
            if (c.V0 != 0u)
            {
                goto exit_40;
            }
            c.A0 = 3u;
            c.RA = 2149356948u;
            SetStep_np3(c, m);
            goto exit_40;
            // After facing the player and calling UnkCollisionFunc2_np3, the animation is chosen
            // by comparing the sign bit of the word at 8 with facing. Different values pick the
            // table at 9316, equal values the table at 9332.
            L_801C959C: ;
            c.RA = 2149356964u;
            GetSideToPlayer_np3(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9536u;
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            c.RA = 2149356988u;
            UnkCollisionFunc2_np3(c, m);
            c.V0 = mem.ReadU32(c.S1 + 8u);
            c.V1 = mem.ReadU16(c.S1 + 20u);
            c.V0 = c.V0 >> 31;
            c.V0 = c.V0 ^ c.V1;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9332u;
            if (c.V0 != 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9316u;
            }
            c.A1 = c.S1;
            c.RA = 2149357036u;
            AnimateEntity_np3(c, m);
            // Sub-step 0 uses +32768 until the offset reaches 33 or more, then switches to 1.
            // Sub-step 1 uses -32768 until the offset falls below -32, then returns to 0. The
            // offset is the fixed-address halfword plus x minus offset 156, sign-extended. For
            // example, with 156 at 100 and the added halfword 0, x of 133 gives 33 and reverses
            // the entity.
            c.V1 = mem.ReadU16(c.S1 + 46u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 4294934528u;
                    goto move_left;
                }
                c.V0 = 4294934528u;
                goto countdown;
            }
            c.V0 = 32768u;
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 12430u);
            c.V1 = mem.ReadU16(c.S1 + 2u);
            c.A0 = mem.ReadU16(c.S1 + 156u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto countdown;
            }
            c.V0 = mem.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 1u;
            goto store_substep_s1;
            move_left: ;
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 12430u);
            c.V1 = mem.ReadU16(c.S1 + 2u);
            c.A0 = mem.ReadU16(c.S1 + 156u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < -32 ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto countdown;
            }
            c.V0 = mem.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 - 1u;
            store_substep_s1: ;
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            // Byte 124 counts down first. Only when it is 0 are the distances tested, and step 4
            // is set when the entity is within 48 horizontally and 32 vertically.
            countdown: ;
            c.V0 = mem.ReadU8(c.S1 + 124u);
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU8(c.S1 + 124u);
                c.V0 = c.V0 - 1u;
                mem.WriteU8(c.S1 + 124u, (byte)c.V0);
                goto exit_40;
            }
            c.RA = 2149357240u;
            GetDistanceToPlayerX_np3(c, m);
            c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto exit_40;
            }
            c.RA = 2149357260u;
            GetDistanceToPlayerY_np3(c, m);
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto exit_40;
            }
            c.A0 = 4u;
            c.RA = 2149357280u;
            SetStep_np3(c, m);
            goto exit_40;
            // Plays 1579 through a function pointer at a fixed address, then spawns up to seven
            // type-63 children. S2 is the child index. S3 walks a halfword x-offset table at 9480
            // and S4 a halfword y-offset table at 9496, both 2 bytes per child. The words at 8 and
            // 12 come from tables at 9424 and 9452, 4 bytes per child.
            L_801C96E8: ;
            c.A0 = 1579u;
            c.S2 = 0u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.S3 = 2149056512u;
            c.S3 = c.S3 + 9480u;
            c.S4 = 0u;
            c.RA = 2149357320u;
            Dispatcher.Call(c, m, c.V0);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149357336u;
                AllocEntity_np3(c, m);
                c.S0 = c.V0;
                // A failed allocation ends the loop early; the children already made keep their
                // settings.
                if (c.S0 == 0u)
                {
                    c.A0 = 63u;
                    goto after_spawn_loop;
                }
                c.A0 = 63u;
                c.A1 = c.S0;
                c.RA = 2149357356u;
                CreateEntityFromCurrentEntity_np3(c, m);
                // Each child copies the parent's facing and gets byte 136 from a table at 9416,
                // indexed by the child index. Its x offset is subtracted when the parent's facing
                // is nonzero and added otherwise.
                c.V0 = mem.ReadU16(c.S1 + 20u);
                mem.WriteU16(c.S0 + 48u, (ushort)c.S2);
                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.S2;
                c.V0 = mem.ReadU8(c.At + 9416u);
                mem.WriteU8(c.S0 + 136u, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU16(c.S0 + 2u);
                    c.V1 = mem.ReadU16(c.S3);
                    c.V0 = c.V0 - c.V1;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 2u);
                    c.V1 = mem.ReadU16(c.S3);
                    c.V0 = c.V0 + c.V1;
                }
                mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.At = 2149056512u;
                c.At = c.At + c.S4;
                c.V1 = mem.ReadU16(c.At + 9496u);
                c.S4 = c.S4 + 2u;
                c.V0 = c.V0 + c.V1;
                c.V1 = c.S2 << 2;
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU32(c.At + 9424u);
                c.S3 = c.S3 + 2u;
                mem.WriteU32(c.S0 + 8u, c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU32(c.At + 9452u);
                c.S2 = c.S2 + 1u;
                mem.WriteU32(c.S0 + 12u, c.V0);
                // The child's halfword at 48 is rewritten as its index ORed with the parent's 48
                // shifted left by 8. For parent 3 and index 2 this gives 2 | 768 = 770. The loop
                // stops after index 6, and the store after the loop covers the last child.
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V1 = mem.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 << 8;
                c.V1 = c.V1 | c.V0;
                c.V0 = (uint)((int)c.S2 < 7 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
            }
            mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
            after_spawn_loop: ;
            // With a nonzero offset 48, child type 10 is built in the slot 188 bytes past this
            // entity. Its halfword at 48 lies at 188 + 48 = 236 from this entity; it is set to 19
            // for odd 48 or 26 for even, then gets bit 15 added. Offset 48 is also ORed into the
            // word at 9312 that the set-up handler checks.
            c.V0 = mem.ReadU16(c.S1 + 48u);
            if (c.V0 == 0u)
            {
                c.S0 = c.S1 + 188u;
            }
            else
            {
                c.S0 = c.S1 + 188u;
                c.A0 = 10u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149357572u;
                CreateEntityFromEntity_np3(c, m);
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    c.V0 = 19u;
                }
                else
                {
                    c.V0 = 19u;
                    c.V0 = 26u;
                }
                mem.WriteU16(c.S1 + 236u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 48u);
                c.V1 = 2149056512u;
                c.V1 = mem.ReadU32(c.V1 + 9312u);
                c.V0 = c.V0 | 32768u;
                mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 | c.V1;
                c.At = 2149056512u;
                mem.WriteU32(c.At + 9312u, c.V0);
            }
            // The spawning entity is destroyed once its children exist, and also when the set-up
            // handler finds its offset 48 already recorded.
            destroy_parent: ;
            c.A0 = c.S1;
            c.RA = 2149357648u;
            DestroyEntity_np3(c, m);
            // Shared by every handler from L_801C9228 through L_801C96E8.
            exit_40: ;
            c.RA = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
            return;
            // Calls InitializeEntity_np3 with a fixed data address and sets offset 86 to 31.
            L_801C9A18: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2812u;
            c.RA = 2149358120u;
            InitializeEntity_np3(c, m);
            c.V0 = 31u;
            mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
            goto exit_32;
            // Advances the step at 44 only when both distances to the player, sign-extended from
            // 16 bits, are below 96 and bit 1 of GetSideToPlayer_np3's result is clear.
            L_801C9A34: ;
            c.RA = 2149358140u;
            GetDistanceToPlayerX_np3(c, m);
            c.S0 = c.V0;
            c.RA = 2149358148u;
            GetDistanceToPlayerY_np3(c, m);
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.S0 = (uint)((int)c.S0 < 96 ? 1 : 0);
            if (c.S0 == 0u)
            {
                c.V0 = c.V0 << 16;
                goto exit_32;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto exit_32;
            }
            c.RA = 2149358192u;
            GetSideToPlayer_np3(c, m);
            c.V0 = c.V0 & 2u;
            if (c.V0 != 0u)
            {
                goto exit_32;
            }
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto store_step;
            // When the animation returns 0, the entity faces the player, sets 12 to 57344 and sets
            // 8 to 16384 or -16384 by facing. Offset 80 becomes 3 × (routine 2149290172 result &
            // 3), one of 0, 3, 6 or 9; 82 is cleared and the step advances.
            L_801C9A88: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9584u;
            c.A1 = c.S1;
            c.RA = 2149358232u;
            AnimateEntity_np3(c, m);
            if (c.V0 != 0u)
            {
                goto exit_32;
            }
            c.RA = 2149358248u;
            GetSideToPlayer_np3(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S1 + 20u);
            c.V0 = 57344u;
            if (c.V1 == 0u)
            {
                mem.WriteU32(c.S1 + 12u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = 16384u;
                goto store_velocity_x;
            }
            c.V0 = 4294950912u;
            store_velocity_x: ;
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149358296u;
            Dispatcher.Call(c, m, 2149290172u);
            c.V0 = c.V0 & 3u;
            c.V1 = c.V0 << 1;
            c.A0 = mem.ReadU16(c.S1 + 44u);
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S1 + 80u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 82u, (ushort)0);
            c.A0 = c.A0 + 1u;
            mem.WriteU16(c.S1 + 44u, (ushort)c.A0);
            goto exit_32;
            // Moves each frame. Once within 32 units vertically of the player, the word at 8
            // becomes 65536 or -65536 by facing, the word at 124 becomes 2048, and the step
            // advances.
            L_801C9AFC: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9556u;
            c.A1 = c.S1;
            c.RA = 2149358348u;
            AnimateEntity_np3(c, m);
            c.RA = 2149358356u;
            MoveEntity_np3(c, m);
            c.RA = 2149358364u;
            GetDistanceToPlayerY_np3(c, m);
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto exit_32;
            }
            c.V0 = mem.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = 65536u;
            }
            else
            {
                c.V0 = 65536u;
                c.V0 = 4294901760u;
            }
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V1 = 2048u;
            mem.WriteU32(c.S1 + 124u, c.V1);
            c.V0 = c.V0 + 1u;
            store_step: ;
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto exit_32;
            // The word at 124 is added to 12 each frame. Its sign flips whenever 12 + 65536, read
            // unsigned, exceeds 131072, which means 12 is above 65536 or below -65536. For 12 =
            // 70000 the sum 135536 triggers a flip; for -70000 the sum wraps to a large unsigned
            // value, which also flips it.
            L_801C9B58: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9556u;
            c.A1 = c.S1;
            c.RA = 2149358440u;
            AnimateEntity_np3(c, m);
            c.RA = 2149358448u;
            MoveEntity_np3(c, m);
            c.V0 = mem.ReadU32(c.S1 + 12u);
            c.V1 = 65536u;
            c.V0 = c.V0 + c.V1;
            c.V1 = 131072u;
            c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
            if (c.V1 != 0u)
            {
                c.V0 = mem.ReadU32(c.S1 + 124u);
                c.V0 = 0u - c.V0;
                mem.WriteU32(c.S1 + 124u, c.V0);
            }
            c.V0 = mem.ReadU32(c.S1 + 12u);
            c.V1 = mem.ReadU32(c.S1 + 124u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S1 + 12u, c.V0);
            // Shared by the handlers from L_801C9A18 through L_801C9B58.
            exit_32: ;
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
            // Calls InitializeEntity_np3 with a fixed data address, sets byte 70 to 8, offset 18
            // to 16 and byte 71 to 0, and adds 4 to offset 36. Offset 22 then rises by 0, 1 or 2:
            // one for bit 0 of a fixed-address word and one for bit 0 of routine 2149290172's
            // result. Offset 86 is cleared and func_801C9E10 finishes the frame.
            L_801C9C88: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2824u;
            c.RA = 2149358744u;
            InitializeEntity_np3(c, m);
            c.V0 = 8u;
            mem.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.V0 = 16u;
            mem.WriteU16(c.S0 + 18u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 36u);
            mem.WriteU8(c.S0 + 71u, (byte)0);
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 13928u);
            c.V0 = c.V0 + 4u;
            c.V1 = c.V1 & 1u;
            if (c.V1 == 0u)
            {
                mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 22u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            }
            c.RA = 2149358816u;
            Dispatcher.Call(c, m, 2149290172u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16(c.S0 + 22u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            }
            mem.WriteU16(c.S0 + 86u, (ushort)0);
            func_801C9E10(c, m);
            return;
            // When UnkCollisionFunc3_np3 reports bit 0, the entity faces the player and the step
            // at 44 advances.
            L_801C9D04: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9660u;
            c.RA = 2149358868u;
            UnkCollisionFunc3_np3(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                func_801C9E10(c, m);
                return;
            }
            c.RA = 2149358888u;
            GetSideToPlayer_np3(c, m);
            c.V0 = c.V0 & 1u;
            c.V1 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 ^ 1u;
            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
            func_801C9E10(c, m);
            return;
            // SetStep_np3 receives 3 when the animation returns 0. While the signed halfword at 82
            // is 0, offset 18 shrinks by 2 and byte 71 grows by 2 each frame. From the values 16
            // and 0 written by L_801C9C88, the first such frame gives 14 and 2.
            L_801C9D44: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9620u;
            c.A1 = c.S0;
            c.RA = 2149358932u;
            AnimateEntity_np3(c, m);
            if (c.V0 == 0u)
            {
                c.A0 = 3u;
                c.RA = 2149358948u;
                SetStep_np3(c, m);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82u);
            if (c.V0 != 0u)
            {
                func_801C9E10(c, m);
                return;
            }
            c.V0 = mem.ReadU16(c.S0 + 18u);
            c.V1 = mem.ReadU8(c.S0 + 71u);
            c.V0 = c.V0 - 2u;
            c.V1 = c.V1 + 2u;
            mem.WriteU16(c.S0 + 18u, (ushort)c.V0);
            mem.WriteU8(c.S0 + 71u, (byte)c.V1);
            func_801C9E10(c, m);
            return;
            // The word at 8 becomes 32768 or -32768 by facing. When UnkCollisionFunc2_np3's result
            // has bit 6 or 7 set (mask 192), offset 60 is cleared and step 4 is set.
            L_801C9D90: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9612u;
            c.A1 = c.S0;
            c.RA = 2149359008u;
            AnimateEntity_np3(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9676u;
            c.RA = 2149359024u;
            UnkCollisionFunc2_np3(c, m);
            c.V1 = mem.ReadU16(c.S0 + 20u);
            if (c.V1 == 0u)
            {
                c.A0 = c.V0;
            }
            else
            {
                c.A0 = c.V0;
                c.V0 = 32768u;
                goto store_velocity;
            }
            c.V0 = 4294934528u;
            store_velocity: ;
            mem.WriteU32(c.S0 + 8u, c.V0);
            c.V0 = c.A0 & 192u;
            if (c.V0 == 0u)
            {
                func_801C9E10(c, m);
                return;
            }
            mem.WriteU16(c.S0 + 60u, (ushort)0);
            c.A0 = 4u;
            c.RA = 2149359080u;
            SetStep_np3(c, m);
            func_801C9E10(c, m);
        }
    }
}
