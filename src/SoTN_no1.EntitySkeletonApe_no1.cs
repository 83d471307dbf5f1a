/*
 * Runs per-frame update logic for entities on an emulated CPU context and memory.
 * EntitySkeletonApe_no1 keeps the entity address in S1 and reads a 16-bit step at offset 44. It
 * uses that step to pick a handler address from a table; the handlers animate the entity, test
 * distances or collisions, and change step through SetStep_no1 or by writing offset 44 directly.
 * It creates entity 84 in the slot 188 bytes after its own and can allocate a partner linked both
 * ways through offset 128, with offset 48 holding the pairing mode. EntitySkeletonApePunch_no1
 * copies its state from the entity 188 bytes before its own slot, and SkeletonApeBarrelHelper_no1
 * places one entity relative to another.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        /// <summary>
        /// Runs one update for the entity whose address is in A0. Steps of 8 or more skip the
        /// switch and only restore registers. Otherwise the step selects a 4-byte table entry, and
        /// each recognised entry value is one case below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySkeletonApe_no1(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // Reserves 32 bytes of emulated stack and saves S0, S1, S2 and RA, because the
            // handlers overwrite all four; the restores come at the end.
            c.SP = c.SP - 32u;
            ps.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 28u, c.RA);
            ps.WriteU32(c.SP + 24u, c.S2);
            ps.WriteU32(c.SP + 16u, c.S0);
            // When bit 256 of the 32-bit flags at offset 52 is set, the entity is forced into step
            // 7. Offset 124 is zeroed only on the frame the step changes, since the write is
            // skipped once the step already equals 7.
            c.V0 = ps.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            bool flagged = c.V0 != 0u;
            c.V0 = 7u;
            if (flagged)
            {
                c.V1 = ps.ReadU16(c.S1 + 44u);
                if (c.V1 != c.V0)
                {
                    ps.WriteU16(c.S1 + 124u, (ushort)0);
                    ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
                }
            }
            // The step is read again after the possible override, so a forced step 7 is handled in
            // this same frame.
            c.V1 = ps.ReadU16(c.S1 + 44u);
            // Table entries are 4 bytes wide, so for example step 3 reads the word 12 bytes into
            // the table.
            c.V0 = c.V1 << 2;
            if (c.V1 < 8u)
            {
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At + 19568u);
                switch (c.V0)
                {
                    // Initialisation handler: sets up the entity, derives its facing, creates the
                    // companion and may allocate a partner. S2 holds 2 throughout, for the
                    // pairing-mode comparisons.
                    case 2149403220u:
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2852u;
                        c.S2 = 2u;
                        c.RA = 2149403236u;
                        InitializeEntity_no1(c, m);
                        c.V0 = ps.ReadU16(c.S1 + 48u);
                        // In pairing mode 2 (offset 48), bit 8192 is also set in the flags at
                        // offset 52.
                        if (c.V0 == c.S2)
                        {
                            c.V0 = ps.ReadU32(c.S1 + 52u);
                            c.V0 = c.V0 | 8192u;
                            ps.WriteU32(c.S1 + 52u, c.V0);
                        }
                        c.RA = 2149403276u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149336264u);
                        c.A0 = 84u;
                        c.A1 = c.S1 + 188u;
                        // The facing stored at offset 20 is the inverse of bit 0 of the call's
                        // result: a result of 0 stores 1, and a result of 1 stores 0. Later
                        // handlers use this flag to choose +16384 or -16384 for offset 8.
                        c.V0 = c.V0 ^ 1u;
                        c.V0 = c.V0 & 1u;
                        ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
                        c.RA = 2149403300u;
                        // Creates entity 84 in the fixed slot 188 bytes after this one (A1 = S1 +
                        // 188), with no allocation check.
                        CreateEntityFromCurrentEntity_no1(c, m);
                        c.V0 = ps.ReadU16(c.S1 + 48u);
                        // Mode 0 means no partner, so the allocation below only runs when offset
                        // 48 is nonzero.
                        if (c.V0 == 0u) break;
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 - 22184u;
                        c.A1 = c.A0 + 6016u;
                        c.RA = 2149403332u;
                        // Asks AllocEntity_no1 for a slot in the range A0 to A0 + 6016. A zero
                        // result clears offset 48, so later steps treat the entity as unpaired.
                        AllocEntity_no1(c, m);
                        c.S0 = c.V0;
                        c.A0 = 85u;
                        if (c.S0 == 0u)
                        {
                            ps.WriteU16(c.S1 + 48u, (ushort)0);
                            break;
                        }
                        c.A1 = c.S0;
                        c.RA = 2149403352u;
                        CreateEntityFromCurrentEntity_no1(c, m);
                        // The two entities point at each other through offset 128. The partner's
                        // offset 36 is set one below this entity's; for example, 5 here gives 4
                        // there.
                        ps.WriteU32(c.S0 + 128u, c.S1);
                        c.V0 = ps.ReadU16(c.S1 + 36u);
                        c.V0 = c.V0 - 1u;
                        ps.WriteU16(c.S0 + 36u, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.S1 + 48u);
                        ps.WriteU32(c.S1 + 128u, c.S0);
                        // In mode 2 the partner is given mode 1 and this entity's offset 60 is
                        // cleared.
                        if (c.V0 == c.S2)
                        {
                            c.V0 = 1u;
                            ps.WriteU16(c.S0 + 48u, (ushort)c.V0);
                            ps.WriteU16(c.S1 + 60u, (ushort)0);
                        }
                        // Offset 86 starts at 15. The spawning handler only fires once its signed
                        // value is 29 or more.
                        c.V0 = 15u;
                        ps.WriteU16(c.S1 + 86u, (ushort)c.V0);
                        break;
                    // This handler has a sub-step at offset 46. At 0 it waits for bit 0 of
                    // UnkCollisionFunc3_no1's result. At nonzero it plays an animation and goes to
                    // step 2 once AnimateEntity_no1 returns 0.
                    case 2149403412u:
                        c.V0 = ps.ReadU16(c.S1 + 46u);
                        if (c.V0 != 0u)
                        {
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 13032u;
                            c.A1 = c.S1;
                            c.RA = 2149403444u;
                            AnimateEntity_no1(c, m);
                            if (c.V0 != 0u) break;
                            c.A0 = 2u;
                            c.RA = 2149404064u;
                            SetStep_no1(c, m);
                            break;
                        }
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 12848u;
                        c.RA = 2149403476u;
                        UnkCollisionFunc3_no1(c, m);
                        c.V0 = c.V0 & 1u;
                        // When bit 0 is set, an unpaired entity clears offsets 80 and 82 and
                        // advances offset 46, so the next frame takes the animation branch. A
                        // paired entity goes straight to step 2.
                        if (c.V0 == 0u) break;
                        c.V0 = ps.ReadU16(c.S1 + 48u);
                        if (c.V0 != 0u)
                        {
                            c.A0 = 2u;
                            c.RA = 2149404064u;
                            SetStep_no1(c, m);
                            break;
                        }
                        c.V0 = ps.ReadU16(c.S1 + 46u);
                        ps.WriteU16(c.S1 + 80u, (ushort)0);
                        ps.WriteU16(c.S1 + 82u, (ushort)0);
                        c.V0 = c.V0 + 1u;
                        ps.WriteU16(c.S1 + 46u, (ushort)c.V0);
                        break;
                    // Handler that chooses between walking and attacking. S2 keeps the first
                    // call's result, which is compared below as a signed 16-bit value.
                    case 2149403528u:
                        c.RA = 2149403536u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149336152u);
                        c.V1 = ps.ReadU16(c.S1 + 48u);
                        c.S2 = c.V0;
                        // Unpaired branch: compares bit 0 of a second call's result with the
                        // facing flag at offset 20 to pick a distance threshold.
                        if (c.V1 == 0u)
                        {
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 12904u;
                            c.A1 = c.S1;
                            c.RA = 2149403712u;
                            AnimateEntity_no1(c, m);
                            c.RA = 2149403720u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149336264u);
                            c.V1 = ps.ReadU16(c.S1 + 20u);
                            c.V1 = c.V1 ^ c.V0;
                            c.V1 = c.V1 & 1u;
                            c.V0 = c.S2 << 16;
                            // When the bits differ the threshold is 34, otherwise it is 28. For
                            // example, S2 = 30 leads to step 4 when they differ and to a walk when
                            // they match.
                            if (c.V1 != 0u)
                            {
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = (uint)((int)c.V0 < 34 ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    SkeletonApeWalk(c, ps, m);
                                    break;
                                }
                                c.A0 = 4u;
                                c.RA = 2149403768u;
                                SetStep_no1(c, m);
                                break;
                            }
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 28 ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.A0 = 5u;
                                c.RA = 2149403800u;
                                SetStep_no1(c, m);
                                break;
                            }
                            SkeletonApeWalk(c, ps, m);
                            break;
                        }
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 12956u;
                        c.A1 = c.S1;
                        c.RA = 2149403568u;
                        AnimateEntity_no1(c, m);
                        // Paired branch: a zero partner pointer at offset 128 drops the pairing by
                        // clearing offset 48.
                        c.S0 = ps.ReadU32(c.S1 + 128u);
                        c.V0 = c.S2 << 16;
                        if (c.S0 == 0u)
                        {
                            ps.WriteU16(c.S1 + 48u, (ushort)0);
                            break;
                        }
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
                        // Step 6 is chosen when S2 is below 96 and GetDistanceToPlayerY_no1
                        // returns below 80, or in mode 2 whatever the distances; otherwise the
                        // entity walks. For example, S2 = 120 in mode 1 walks without calling
                        // GetDistanceToPlayerY_no1.
                        if (c.V0 != 0u)
                        {
                            c.RA = 2149403616u;
                            GetDistanceToPlayerY_no1(c, m);
                            c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
                        }
                        if (c.V0 == 0u)
                        {
                            c.V1 = ps.ReadU16(c.S1 + 48u);
                            c.V0 = 2u;
                            if (c.V1 != c.V0)
                            {
                                SkeletonApeWalk(c, ps, m);
                                break;
                            }
                        }
                        // Entering step 6 also sets the partner's offset 124 to 4 and advances its
                        // step at offset 44 by one. In mode 2 this entity's offset 60 becomes 3.
                        c.A0 = 6u;
                        c.RA = 2149403652u;
                        SetStep_no1(c, m);
                        c.V0 = ps.ReadU16(c.S0 + 44u);
                        c.V1 = 4u;
                        ps.WriteU16(c.S0 + 124u, (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        c.V1 = ps.ReadU16(c.S1 + 48u);
                        c.V0 = 2u;
                        bool paired = c.V1 == c.V0;
                        c.V0 = 3u;
                        if (paired)
                        {
                            ps.WriteU16(c.S1 + 60u, (ushort)c.V0);
                        }
                        break;
                    // Waits until AnimateEntity_no1 returns 0. It then writes step 1 directly,
                    // sets offset 8 to +16384 or -16384 by facing, and sets offset 12 to
                    // 4294705152, which is -262144 as a signed value.
                    case 2149403884u:
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 13032u;
                        c.A1 = c.S1;
                        c.RA = 2149403900u;
                        AnimateEntity_no1(c, m);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 1u;
                            break;
                        }
                        c.V0 = 1u;
                        c.V1 = ps.ReadU16(c.S1 + 20u);
                        ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
                        if (c.V1 != 0u)
                        {
                            c.V0 = 16384u;
                        }
                        else
                        {
                            c.V0 = 4294950912u;
                        }
                        ps.WriteU32(c.S1 + 8u, c.V0);
                        c.V0 = 4294705152u;
                        ps.WriteU32(c.S1 + 12u, c.V0);
                        break;
                    // If the low 16 bits of the animation result are zero, the animation has ended
                    // and the entity returns to step 2. Otherwise, when bit 128 is set and offset
                    // 80 equals 3, the dispatched call runs with A0 = 1581.
                    case 2149403952u:
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 12928u;
                        c.A1 = c.S1;
                        c.RA = 2149403968u;
                        AnimateEntity_no1(c, m);
                        c.V1 = c.V0;
                        c.V0 = c.V1 << 16;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.V1 & 128u;
                            c.A0 = 2u;
                            c.RA = 2149404064u;
                            SetStep_no1(c, m);
                            break;
                        }
                        c.V0 = c.V1 & 128u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = 3u;
                            break;
                        }
                        c.V0 = 3u;
                        c.V1 = ps.ReadU16(c.S1 + 80u);
                        if (c.V1 != c.V0) break;
                        c.A0 = 1581u;
                        c.RA = 2149404016u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149360156u);
                        break;
                    // Follows the same pattern as the handler above, with its own animation table,
                    // an offset 80 match of 2 and A0 = 1736.
                    case 2149404024u:
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 12948u;
                        c.A1 = c.S1;
                        c.RA = 2149404040u;
                        AnimateEntity_no1(c, m);
                        c.V1 = c.V0;
                        c.V0 = c.V1 << 16;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.V1 & 128u;
                            c.A0 = 2u;
                            c.RA = 2149404064u;
                            SetStep_no1(c, m);
                            break;
                        }
                        c.V0 = c.V1 & 128u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = 2u;
                            break;
                        }
                        c.V0 = 2u;
                        c.V1 = ps.ReadU16(c.S1 + 80u);
                        if (c.V1 != c.V0) break;
                        c.A0 = 1736u;
                        c.RA = 2149404104u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149360156u);
                        break;
                    // Once the animation returns 0, goes back to step 2 and clears the pairing
                    // mode at offset 48.
                    case 2149404112u:
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 12980u;
                        c.A1 = c.S1;
                        c.RA = 2149404128u;
                        AnimateEntity_no1(c, m);
                        if (c.V0 != 0u) break;
                        c.A0 = 2u;
                        c.RA = 2149404144u;
                        SetStep_no1(c, m);
                        ps.WriteU16(c.S1 + 48u, (ushort)0);
                        break;
                    // Spawning handler. Zero low 16 bits hand off to EntityExplosionSpawn_no1 with
                    // arguments 2 and 1668. Otherwise, when bit 128 is set and signed offset 86 is
                    // at least 29, it runs the dispatched call and allocates a new entity.
                    case 2149404152u:
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 12996u;
                        c.A1 = c.S1;
                        c.RA = 2149404168u;
                        AnimateEntity_no1(c, m);
                        c.V1 = c.V0;
                        c.V0 = c.V1 << 16;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.V1 & 128u;
                            c.A0 = 2u;
                            c.A1 = 1668u;
                            c.RA = 2149404196u;
                            EntityExplosionSpawn_no1(c, m);
                            break;
                        }
                        c.V0 = c.V1 & 128u;
                        if (c.V0 == 0u) break;
                        c.V0 = (uint)(short)ps.ReadU16(c.S1 + 86u);
                        c.V0 = (uint)((int)c.V0 < 29 ? 1 : 0);
                        if (c.V0 != 0u) break;
                        c.A0 = 1621u;
                        c.RA = 2149404240u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149360156u);
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 - 10152u;
                        c.A1 = c.A0 + 6016u;
                        c.RA = 2149404256u;
                        AllocEntity_no1(c, m);
                        c.S0 = c.V0;
                        c.A0 = 2u;
                        if (c.S0 != 0u)
                        {
                            c.A1 = c.S0;
                            c.RA = 2149404276u;
                            CreateEntityFromCurrentEntity_no1(c, m);
                            // Positions the new entity from two 16-bit tables indexed by signed
                            // offset 124 times 2. Offset 6 always adds its entry. Offset 2
                            // subtracts its entry when the facing flag is nonzero and adds it
                            // otherwise. With offset 124 = 1, the entries at 12890 and 12874 are
                            // used.
                            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 124u);
                            c.V1 = ps.ReadU16(c.S0 + 6u);
                            c.V0 = c.V0 << 1;
                            c.At = 2149056512u;
                            c.At = c.At + c.V0;
                            c.V0 = ps.ReadU16(c.At + 12888u);
                            c.V1 = c.V1 + c.V0;
                            ps.WriteU16(c.S0 + 6u, (ushort)c.V1);
                            c.V0 = ps.ReadU16(c.S1 + 20u);
                            if (c.V0 != 0u)
                            {
                                c.V0 = (uint)(short)ps.ReadU16(c.S1 + 124u);
                                c.V1 = ps.ReadU16(c.S0 + 2u);
                                c.V0 = c.V0 << 1;
                                c.At = 2149056512u;
                                c.At = c.At + c.V0;
                                c.V0 = ps.ReadU16(c.At + 12872u);
                                c.V1 = c.V1 - c.V0;
                            }
                            else
                            {
                                c.V0 = (uint)(short)ps.ReadU16(c.S1 + 124u);
                                c.V1 = ps.ReadU16(c.S0 + 2u);
                                c.V0 = c.V0 << 1;
                                c.At = 2149056512u;
                                c.At = c.At + c.V0;
                                c.V0 = ps.ReadU16(c.At + 12872u);
                                c.V1 = c.V1 + c.V0;
                            }
                            ps.WriteU16(c.S0 + 2u, (ushort)c.V1);
                        }
                        // Offset 124 advances even when allocation failed, so each spawn attempt
                        // moves to the next table entry.
                        c.V0 = ps.ReadU16(c.S1 + 124u);
                        c.V0 = c.V0 + 1u;
                        ps.WriteU16(c.S1 + 124u, (ushort)c.V0);
                        break;
                    default:
                        // Table values that match no case are passed to Dispatcher.Call, and the
                        // method returns right after that call without the register restores
                        // below.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Restores the registers saved at entry and releases the 32-byte frame.
            c.RA = ps.ReadU32(c.SP + 28u);
            c.S2 = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        /// <summary>
        /// Sets offset 8 to +16384 or -16384 from the facing flag, then calls
        /// UnkCollisionFunc2_no1. Only when bits 32 and 64 of the result are both set is offset 8
        /// subtracted from the 32-bit value at offset 0. For example, 0x60 triggers the subtraction
        /// and 0x20 alone does not. All three call sites share this walk logic.
        /// </summary>
        private static void SkeletonApeWalk(CpuContext c, PSMemory ps, IMemory m)
        {
            c.V0 = ps.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = 16384u;
            }
            else
            {
                c.V0 = 4294950912u;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 12864u;
            ps.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149403844u;
            UnkCollisionFunc2_no1(c, m);
            c.V0 = c.V0 & 96u;
            c.V1 = 96u;
            if (c.V0 != c.V1) return;
            c.V0 = ps.ReadU32(c.S1);
            c.V1 = ps.ReadU32(c.S1 + 8u);
            c.V0 = c.V0 - c.V1;
            ps.WriteU32(c.S1, c.V0);
        }
        /// <summary>
        /// Updates an entity from the entity stored 188 bytes before it, so the negative offsets
        /// below are that entity's fields; for example, -102 is its offset 86 and -186 its offset
        /// 2. It initialises on step 0 and destroys itself when that entity's offset 38 is not 83.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySkeletonApePunch_no1(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // Saves S0 and RA in a 24-byte frame. S0 holds the entity address for the whole method
            // because A0 is reused for call arguments.
            c.SP = c.SP - 24u;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20u, c.RA);
            c.V0 = ps.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2876u;
                c.RA = 2149404488u;
                InitializeEntity_no1(c, m);
            }
            // The preceding entity's offset 86 selects a 4-byte record. Values 9 to 14 give
            // indexes 0 to 5, and any other value gives 0, because the 16-bit subtraction wraps
            // below 9 and fails the < 6 test. For example, 11 gives index 2 (byte offset 8), and
            // 15 gives index 0.
            c.V0 = ps.ReadU16(c.S0 - 102u);
            c.V1 = c.V0 - 9u;
            c.V0 = c.V1 & 65535u;
            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
            c.V1 = c.V1 & 65535u;
            if (c.V0 == 0u)
            {
                c.V1 = 0u;
            }
            c.V1 = c.V1 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            // Each record supplies 16-bit values for offsets 16 and 18 and bytes for offsets 70
            // and 71, taken from parallel tables with the same 4-byte stride.
            c.V0 = ps.ReadU16(c.At + 13052u);
            c.A0 = ps.ReadU16(c.S0 - 182u);
            ps.WriteU16(c.S0 + 16u, (ushort)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = ps.ReadU16(c.At + 13054u);
            ps.WriteU16(c.S0 + 18u, (ushort)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = ps.ReadU8(c.At + 13072u);
            ps.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.V0 = ps.ReadU16(c.S0 - 168u);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.A1 = ps.ReadU8(c.At + 13074u);
            c.V1 = ps.ReadU16(c.S0 - 186u);
            ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 - 128u);
            ps.WriteU16(c.S0 + 2u, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.S0 - 150u);
            ps.WriteU16(c.S0 + 6u, (ushort)c.A0);
            ps.WriteU8(c.S0 + 71u, (byte)c.A1);
            // Only bit 0 of the preceding entity's offset 60 is copied.
            c.V0 = c.V0 & 1u;
            ps.WriteU16(c.S0 + 60u, (ushort)c.V0);
            c.V0 = 83u;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 2149404660u;
                DestroyEntity_no1(c, m);
            }
            c.RA = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Places the entity at A0 relative to the one at A1. Offset 6 is set 28 below the source's
        /// value. Offset 2 is the source's value minus 10 when A0's own offset 20 is nonzero, or
        /// plus 10 when it is zero; for example, a source value of 100 gives 90 or 110. It uses
        /// only V0 and V1, so it needs no stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SkeletonApeBarrelHelper_no1(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = ps.ReadU16(c.A1 + 6u);
            c.V0 = c.V0 - 28u;
            ps.WriteU16(c.A0 + 6u, (ushort)c.V0);
            c.V1 = ps.ReadU16(c.A1 + 2u);
            c.V0 = ps.ReadU16(c.A0 + 20u);
            ps.WriteU16(c.A0 + 2u, (ushort)c.V1);
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 - 10u;
            }
            else
            {
                c.V0 = c.V1 + 10u;
            }
            ps.WriteU16(c.A0 + 2u, (ushort)c.V0);
        }
    }
}
