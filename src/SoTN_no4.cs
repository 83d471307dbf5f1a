/*
 * Entity update routines that run against a CPU register context and emulated memory. Each takes
 * an entity pointer in A0, keeps it in a saved register, and saves RA plus the saved registers it
 * uses in a stack frame in memory, restoring them before it returns. A halfword at entity offset
 * +44 gates one-time setup: when it is zero, a routine calls InitializeEntity_no4 with A0 pointing
 * into a fixed table and fills entity fields from tables indexed by the parameter halfword at +48.
 * Work that runs on every call follows, usually an AnimateEntity_no4 call with a table pointer in
 * A0 and the entity in A1. Before each call RA is loaded with the return address the callee sees,
 * calls by address go through Dispatcher.Call, and func_us_801C12B0 runs a registered pre-hook
 * that can suppress func_us_801C12B0_Impl.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no4
    {
        /// <summary>
        /// On the setup call it copies a 20-byte record chosen by the parameter into the entity,
        /// then animates every call with the record's word at +16. Example: parameter 3 gives 3*20
        /// = 60, so the record starts 3332+60 bytes past the table base.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NO4_EntityBackgroundBlock(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 32u;
            p.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 24u, c.RA);
            p.WriteU32(c.SP + 16u, c.S0);
            c.V1 = p.ReadU16(c.S1 + 48u);
            c.A0 = p.ReadU16(c.S1 + 44u);
            // These three steps multiply the parameter by 20: shift by 2 gives x4, adding the
            // parameter gives x5, and shifting by 2 again gives x20.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = unchecked(2149056512u);
            c.V1 = c.V1 + 3332u;
            // S0 is set on both paths so the shared tail can read the record's word at +16 whether
            // or not setup ran.
            if (c.A0 != 0u)
            {
                c.S0 = c.V0 + c.V1;
            }
            else
            {
                c.S0 = c.V0 + c.V1;
                c.A0 = unchecked(2149056512u);
                c.A0 = c.A0 + 3040u;
                c.RA = unchecked(2149322124u);
                InitializeEntity_no4(c, m);
                // Record layout: the halfwords at +0, +2, +4 and +6 go to entity +84, +36, +90 and
                // +22, and the bytes at +8 and +10 go to +25 and +24.
                c.V0 = p.ReadU16(c.S0);
                p.WriteU16(c.S1 + 84u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = p.ReadU16(c.S0 + 2u);
                p.WriteU16(c.S1 + 36u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = p.ReadU16(c.S0 + 4u);
                p.WriteU16(c.S1 + 90u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = p.ReadU16(c.S0 + 6u);
                p.WriteU16(c.S1 + 22u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = p.ReadU8(c.S0 + 8u);
                p.WriteU8(c.S1 + 25u, (byte)(c.V0 & 0xFF));
                c.V0 = p.ReadU8(c.S0 + 10u);
                p.WriteU8(c.S1 + 24u, (byte)(c.V0 & 0xFF));
                c.V0 = p.ReadU32(c.S0 + 12u);
                // A zero word at record +12 leaves entity +52 unchanged; only a non-zero value
                // overwrites it.
                if (c.V0 != 0u)
                {
                    p.WriteU32(c.S1 + 52u, c.V0);
                }
            }
            // Runs on every call, passing the record's word at +16 in A0 and the entity in A1.
            c.A0 = p.ReadU32(c.S0 + 16u);
            c.A1 = c.S1;
            c.RA = unchecked(2149322228u);
            AnimateEntity_no4(c, m);
            // Restores the saved registers in reverse of the prologue, then releases the 32-byte
            // frame.
            c.RA = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// On the setup call (state zero) it initializes the entity and fills +124, +70 and +71
        /// from two byte tables. On later calls it may copy four halfwords from a table into four
        /// consecutive words at a fixed address, chosen by the parameter and by
        /// GetSideToPlayer_no4's result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NO4_EntityLockCamera(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 32u;
            p.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 24u, c.RA);
            p.WriteU32(c.SP + 20u, c.S1);
            c.S1 = p.ReadU16(c.S0 + 48u);
            c.V0 = p.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                // The byte at +109 is cleared on both paths.
                p.WriteU8(c.S0 + 109u, (byte)(0u & 0xFF));
            }
            else
            {
                p.WriteU8(c.S0 + 109u, (byte)(0u & 0xFF));
                // Routing on later calls: parameters 0-3 go straight to BLOCK_2; 4 and 5 reach
                // BLOCK_2 only while the word at fixed +12480 is zero and otherwise exit; 6 goes
                // to BLOCK_1; 7 and above go to BLOCK_2.
                c.V1 = c.S1 & 0xFFFFu;
                c.V0 = (c.V1 < 4u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = (c.V1 < 6u) ? 1u : 0u;
                }
                else
                {
                    c.V0 = (c.V1 < 6u) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 6u;
                    }
                    else
                    {
                        c.V0 = 6u;
                        if (c.V1 != c.V0)
                        {
                            goto BLOCK_2;
                        }
                        goto BLOCK_1;
                    }
                    // Only parameters 4 and 5 reach this point; a non-zero word here makes them
                    // exit without writing anything.
                    c.V0 = unchecked(2147942400u);
                    c.V0 = p.ReadU32(c.V0 + 12480u);
                    if (c.V0 != 0u)
                    {
                        goto BLOCK_3;
                    }
                    goto BLOCK_2;
                    // Parameter 6: when bit value 16 of the halfword at the second fixed address
                    // is set, it clears the word at +12480, stores 1280 at +12488 and advances the
                    // state at +44 by one, so this path runs once per state. With the bit clear it
                    // falls into BLOCK_2.
                    BLOCK_1:
                    c.V0 = unchecked(2148073472u);
                    c.V0 = p.ReadU16(c.V0 + 29840u);
                    c.V0 = c.V0 & 16u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 1280u;
                    }
                    else
                    {
                        c.V0 = 1280u;
                        c.At = unchecked(2147942400u);
                        p.WriteU32(c.At + 12480u, 0u);
                        c.At = unchecked(2147942400u);
                        p.WriteU32(c.At + 12488u, c.V0);
                        c.V0 = p.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 1u;
                        p.WriteU16(c.S0 + 44u, (ushort)(c.V0 & 0xFFFF));
                        goto BLOCK_3;
                    }
                }
                // A zero halfword at entity +68 skips the table copy entirely.
                BLOCK_2:
                c.V0 = p.ReadU16(c.S0 + 68u);
                if (c.V0 == 0u)
                {
                    goto BLOCK_3;
                }
                c.RA = unchecked(2149322444u);
                GetSideToPlayer_no4(c, m);
                // Only one bit of the side result is used: bit value 2 when +124 is non-zero,
                // otherwise bit value 1. Either way V1 ends as 0 or 4.
                c.V1 = p.ReadU16(c.S0 + 124u);
                if (c.V1 != 0u)
                {
                    c.V0 = c.V0 & 2u;
                    c.V1 = c.V0 << 1;
                }
                else
                {
                    c.V0 = c.V0 & 1u;
                    c.V1 = c.V0 << 2;
                }
                // The index is param*8 + (0 or 4) in halfwords, so each parameter owns eight
                // halfwords split into two groups of four. Example: parameter 2 with the chosen
                // bit set gives 16+4 = 20, which is byte offset 40 past base+3436.
                c.V0 = c.S1 << 3;
                c.S1 = c.V1 + c.V0;
                c.V0 = c.S1 & 0xFFFFu;
                c.V0 = c.V0 << 1;
                c.V1 = unchecked(2149056512u);
                c.V1 = c.V1 + 3436u;
                c.V0 = c.V0 + c.V1;
                // The four halfwords are zero-extended and stored as full words at +12480, +12484,
                // +12488 and +12492, in that order.
                c.V1 = p.ReadU16(c.V0);
                c.V0 = c.V0 + 2u;
                c.At = unchecked(2147942400u);
                p.WriteU32(c.At + 12480u, c.V1);
                c.V1 = p.ReadU16(c.V0);
                c.V0 = c.V0 + 2u;
                c.At = unchecked(2147942400u);
                p.WriteU32(c.At + 12484u, c.V1);
                c.V1 = p.ReadU16(c.V0);
                c.At = unchecked(2147942400u);
                p.WriteU32(c.At + 12488u, c.V1);
                c.V0 = p.ReadU16(c.V0 + 2u);
                c.At = unchecked(2147942400u);
                p.WriteU32(c.At + 12492u, c.V0);
                goto BLOCK_3;
            }
            // Setup path, reached only when the state at +44 was zero.
            c.A0 = unchecked(2149056512u);
            c.A0 = c.A0 + 3028u;
            c.RA = unchecked(2149322588u);
            InitializeEntity_no4(c, m);
            // Both byte tables are indexed directly by the parameter, one byte per parameter
            // value.
            c.V1 = c.S1 & 0xFFFFu;
            c.At = unchecked(2149056512u);
            c.At = c.At + c.V1;
            c.V0 = p.ReadU8(c.At + 3428u);
            // The byte from base+3428 is stored at +124 on both paths. Whether it is zero decides
            // which of +70 and +71 gets 16; the other receives the byte from base+3420. +124 also
            // steers the bit choice in BLOCK_2 on later calls.
            if (c.V0 == 0u)
            {
                p.WriteU16(c.S0 + 124u, (ushort)(c.V0 & 0xFFFF));
            }
            else
            {
                p.WriteU16(c.S0 + 124u, (ushort)(c.V0 & 0xFFFF));
                c.At = unchecked(2149056512u);
                c.At = c.At + c.V1;
                c.V1 = p.ReadU8(c.At + 3420u);
                c.V0 = 16u;
                p.WriteU8(c.S0 + 71u, (byte)(c.V0 & 0xFF));
                p.WriteU8(c.S0 + 70u, (byte)(c.V1 & 0xFF));
                goto BLOCK_3;
            }
            c.V0 = 16u;
            p.WriteU8(c.S0 + 70u, (byte)(c.V0 & 0xFF));
            c.At = unchecked(2149056512u);
            c.At = c.At + c.V1;
            c.V0 = p.ReadU8(c.At + 3420u);
            p.WriteU8(c.S0 + 71u, (byte)(c.V0 & 0xFF));
            BLOCK_3:
            c.RA = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Sets the entity up from tables indexed by the top four bits of the parameter and
        /// animates it on every call. When the halfword at +68 is non-zero, it spawns follow-up
        /// entities and then either removes itself or calls ReplaceBreakableWithItemDrop_no4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBreakable_no4(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 32u;
            p.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 28u, c.RA);
            p.WriteU32(c.SP + 24u, c.S2);
            p.WriteU32(c.SP + 16u, c.S0);
            c.V0 = p.ReadU16(c.S1 + 48u);
            c.V1 = p.ReadU16(c.S1 + 44u);
            if (c.V1 != 0u)
            {
                // The type index is the parameter shifted right by 12, so 0..15 for a
                // zero-extended halfword. Example: parameter 12288 gives index 3.
                c.S0 = c.V0 >> 12;
            }
            else
            {
                c.S0 = c.V0 >> 12;
                c.A0 = unchecked(2149056512u);
                c.A0 = c.A0 + 2956u;
                c.RA = unchecked(2149322756u);
                InitializeEntity_no4(c, m);
                c.V0 = unchecked(2148073472u);
                c.V0 = p.ReadU16(c.V0 + 29704u);
                // +36 is set to the halfword at a fixed address minus 20.
                c.V0 = c.V0 - 20u;
                p.WriteU16(c.S1 + 36u, (ushort)(c.V0 & 0xFFFF));
                // The byte tables at base+3756 and base+3672 use the index directly; after the
                // shift, the halfword tables at +3716, +3736, +3696 and +3768 use index*2.
                c.V0 = c.S0 & 0xFFFFu;
                c.At = unchecked(2149056512u);
                c.At = c.At + c.V0;
                c.V1 = p.ReadU8(c.At + 3756u);
                p.WriteU8(c.S1 + 24u, (byte)(c.V1 & 0xFF));
                c.At = unchecked(2149056512u);
                c.At = c.At + c.V0;
                c.V1 = p.ReadU8(c.At + 3672u);
                c.V0 = c.V0 << 1;
                p.WriteU8(c.S1 + 71u, (byte)(c.V1 & 0xFF));
                c.At = unchecked(2149056512u);
                c.At = c.At + c.V0;
                c.V1 = p.ReadU16(c.At + 3716u);
                p.WriteU16(c.S1 + 84u, (ushort)(c.V1 & 0xFFFF));
                c.At = unchecked(2149056512u);
                c.At = c.At + c.V0;
                c.V1 = p.ReadU16(c.At + 3736u);
                p.WriteU16(c.S1 + 90u, (ushort)(c.V1 & 0xFFFF));
                c.At = unchecked(2149056512u);
                c.At = c.At + c.V0;
                c.V1 = p.ReadU16(c.At + 3696u);
                p.WriteU16(c.S1 + 22u, (ushort)(c.V1 & 0xFFFF));
                c.At = unchecked(2149056512u);
                c.At = c.At + c.V0;
                c.V0 = p.ReadU16(c.At + 3768u);
                p.WriteU16(c.S1 + 18u, (ushort)(c.V0 & 0xFFFF));
            }
            // S2 keeps the index for the later tables; the animation pointer comes from a word
            // table at base+3632, at index*4.
            c.S2 = c.S0 & 0xFFFFu;
            c.V0 = c.S2 << 2;
            c.At = unchecked(2149056512u);
            c.At = c.At + c.V0;
            c.A0 = p.ReadU32(c.At + 3632u);
            c.A1 = c.S1;
            c.RA = unchecked(2149322928u);
            AnimateEntity_no4(c, m);
            // A zero halfword at +68 means the entity only animates on this call.
            c.V0 = p.ReadU16(c.S1 + 68u);
            if (c.V0 != 0u)
            {
                // The call at the fixed address receives a start value in A0 and A0+6016 in A1.
                // Its result in S0 is used as the new entity pointer when non-zero, and the spawn
                // is skipped when it is zero.
                c.A0 = unchecked(2148007936u);
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = unchecked(2149322960u);
                Dispatcher.Call(c, m, (uint)unchecked(2149376632u));
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 2u;
                }
                else
                {
                    c.A0 = 2u;
                    c.A1 = c.S0;
                    c.RA = unchecked(2149322980u);
                    CreateEntityFromCurrentEntity_no4(c, m);
                    c.At = unchecked(2149056512u);
                    c.At = c.At + c.S2;
                    c.V0 = p.ReadU8(c.At + 3684u);
                    // The spawned entity's parameter comes from a byte table indexed by the type.
                    p.WriteU16(c.S0 + 48u, (ushort)(c.V0 & 0xFFFF));
                }
                // The compare is unsigned: indexes 2..9 map to 0..7 and use the table of words at
                // a fixed address. Indexes 0, 1 and 10..15 wrap to large values and fall through
                // to BLOCK_20.
                c.V1 = c.S2 - 2u;
                c.V0 = (c.V1 < 8u) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 << 2;
                }
                else
                {
                    c.V0 = c.V1 << 2;
                    c.At = unchecked(2149318656u);
                    c.At = c.At + c.V0;
                    c.V0 = p.ReadU32(c.At + 2432u);
                    // A table word that matches one of the five known addresses branches locally;
                    // any other word is called through the dispatcher, and the method returns
                    // immediately after.
                    switch (c.V0)
                    {
                        case 2149323040u:
                            goto BLOCK_17;
                        case 2149323104u:
                            goto BLOCK_18;
                        case 2149323176u:
                            goto BLOCK_19;
                        case 2149323268u:
                            goto BLOCK_20;
                        case 2149323288u:
                            goto BLOCK_21;
                    }
                    Dispatcher.Call(c, m, c.V0);
                    return;
                    // Passes 53 and the new slot to CreateEntityFromCurrentEntity_no4 and gives
                    // the spawned entity parameter 256 when a slot is returned. It then calls the
                    // function pointer at the fixed word with A0 = 1565 via BLOCK_22 and replaces
                    // itself with an item drop.
                    BLOCK_17:
                    c.A0 = unchecked(2148007936u);
                    c.A0 = c.A0 - 22184u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = unchecked(2149323056u);
                    Dispatcher.Call(c, m, (uint)unchecked(2149376632u));
                    c.S0 = c.V0;
                    if (c.S0 != 0u)
                    {
                        c.A0 = 53u;
                        c.A1 = c.S0;
                        c.RA = unchecked(2149323080u);
                        CreateEntityFromCurrentEntity_no4(c, m);
                        c.V0 = 256u;
                        p.WriteU16(c.S0 + 48u, (ushort)(c.V0 & 0xFFFF));
                    }
                    c.V0 = unchecked(2147745792u);
                    c.V0 = p.ReadU32(c.V0 - 14372u);
                    c.A0 = 1565u;
                    goto BLOCK_22;
                    // Calls the function pointer with A0 = 1565 first, then spawns from this
                    // entity with 12 in A0. The new entity's parameter is this one's low nine
                    // bits. Example: parameter 12500 gives 12500 & 511 = 212.
                    BLOCK_18:
                    c.V0 = unchecked(2147745792u);
                    c.V0 = p.ReadU32(c.V0 - 14372u);
                    c.A0 = 1565u;
                    c.RA = unchecked(2149323124u);
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = unchecked(2148007936u);
                    c.A0 = c.A0 - 22184u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = unchecked(2149323140u);
                    Dispatcher.Call(c, m, (uint)unchecked(2149376632u));
                    c.S0 = c.V0;
                    if (c.S0 == 0u)
                    {
                        c.A0 = 12u;
                        goto BLOCK_26;
                    }
                    c.A0 = 12u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = unchecked(2149323164u);
                    CreateEntityFromEntity_no4(c, m);
                    c.V0 = p.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 & 511u;
                    goto BLOCK_25;
                    // Same as BLOCK_18, except the spawned entity's parameter is fixed at 41.
                    BLOCK_19:
                    c.V0 = unchecked(2147745792u);
                    c.V0 = p.ReadU32(c.V0 - 14372u);
                    c.A0 = 1565u;
                    c.RA = unchecked(2149323196u);
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = unchecked(2148007936u);
                    c.A0 = c.A0 - 22184u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = unchecked(2149323212u);
                    Dispatcher.Call(c, m, (uint)unchecked(2149376632u));
                    c.S0 = c.V0;
                    if (c.S0 == 0u)
                    {
                        c.A0 = 12u;
                        goto BLOCK_26;
                    }
                    c.A0 = 12u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = unchecked(2149323236u);
                    CreateEntityFromEntity_no4(c, m);
                    c.V0 = 41u;
                    BLOCK_25:
                    p.WriteU16(c.S0 + 48u, (ushort)(c.V0 & 0xFFFF));
                    // Both spawn paths end here even when no slot was returned.
                    // PreventEntityFromRespawning_no4 runs before DestroyEntity_no4 on the same
                    // entity, and the item-drop call is skipped.
                    BLOCK_26:
                    c.A0 = c.S1;
                    c.RA = unchecked(2149323252u);
                    PreventEntityFromRespawning_no4(c, m);
                    c.A0 = c.S1;
                    c.RA = unchecked(2149323260u);
                    DestroyEntity_no4(c, m);
                    goto BLOCK_27;
                }
                // Out-of-range indexes and one table target call the same function pointer with A0
                // = 1588, then replace the entity with an item drop.
                BLOCK_20:
                c.V0 = unchecked(2147745792u);
                c.V0 = p.ReadU32(c.V0 - 14372u);
                c.A0 = 1588u;
                BLOCK_22:
                c.RA = unchecked(2149323288u);
                Dispatcher.Call(c, m, c.V0);
                // One table target enters here directly and replaces the entity without calling
                // the function pointer.
                BLOCK_21:
                c.A0 = c.S1;
                c.RA = unchecked(2149323296u);
                ReplaceBreakableWithItemDrop_no4(c, m);
            }
            // The epilogue restores RA, S2, S1 and S0 from the 32-byte frame.
            BLOCK_27:
            c.RA = p.ReadU32(c.SP + 28u);
            c.S2 = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// On the first call (state +44 zero) it initializes from the table at base+3004 and writes
        /// constant fields. Storing 256 at +44 last makes every later call do nothing beyond the
        /// frame setup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C123C(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 64u;
            p.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 60u, c.RA);
            c.V0 = p.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = unchecked(2149056512u);
                c.A0 = c.A0 + 3004u;
                c.RA = unchecked(2149323372u);
                InitializeEntity_no4(c, m);
                // Only the low 16 bits of this constant reach +84.
                c.V0 = 4294934539u;
                p.WriteU16(c.S0 + 84u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 91u;
                p.WriteU16(c.S0 + 90u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 552u;
                p.WriteU16(c.S0 + 22u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 21u;
                p.WriteU16(c.S0 + 86u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 106u;
                p.WriteU16(c.S0 + 36u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 256u;
                p.WriteU16(c.S0 + 44u, (ushort)(c.V0 & 0xFFFF));
            }
            c.RA = p.ReadU32(c.SP + 60u);
            c.S0 = p.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }

        /// <summary>
        /// Runs the registered pre-hook first; when Run returns false, the implementation is
        /// skipped for this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C12B0(CpuContext c, IMemory m)
        {
            if (!ZalriVel.Runtime.Context.PreHook.Run(
                Recompiled.WidescreenPatch.WaterSurface801C12B0Wide_no4Hook,
                c, m))
            {
                return;
            }
            func_us_801C12B0_Impl(c, m);
        }
        /// <summary>
        /// On the first call it builds a linked list of nodes for the entity. On every call it
        /// fills nodes with horizontal strips from a row table, clipped to a window around two
        /// signed halfwords at fixed addresses; leftover nodes get 8 at +50.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C12B0_Impl(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 32u;
            p.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 28u, c.RA);
            p.WriteU32(c.SP + 24u, c.S2);
            p.WriteU32(c.SP + 16u, c.S0);
            c.V0 = p.ReadU16(c.S1 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3004u;
                c.RA = 2149323496u;
                InitializeEntity_no4(c, m);
                // The function pointer at the fixed word is called with A0 = 4 and A1 = 16. Its
                // result is read as a signed 16-bit index, and -1 destroys the entity at once.
                c.A0 = 4u;
                c.V0 = 4u;
                p.WriteU16(c.S1 + 84u, (ushort)0);
                p.WriteU16(c.S1 + 128u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 2147745792u;
                c.V0 = p.ReadU32(c.V0 - 14408u);
                c.A1 = 16u;
                c.RA = 2149323532u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S1;
                    c.RA = 2149323560u;
                    DestroyEntity_no4(c, m);
                    goto BLOCK_6;
                }
                // The node list head is index*52 plus a fixed base; the shifts and adds give 3x,
                // 12x, 13x and then 52x. Example: index 2 gives 104.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                c.V0 = p.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                // The index is kept at +100 and the list head at +124, the accumulator at +130 is
                // cleared, and bit value 8388608 is set in the word at +52.
                p.WriteU32(c.S1 + 100u, c.A0);
                p.WriteU32(c.S1 + 124u, c.S0);
                p.WriteU16(c.S1 + 130u, (ushort)0);
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0u)
                {
                    p.WriteU32(c.S1 + 52u, c.V0);
                }
                else
                {
                    p.WriteU32(c.S1 + 52u, c.V0);
                    c.A1 = 15u;
                    c.A0 = 94u;
                    c.V1 = 158u;
                    c.V0 = 8u;
                    // Every node reached through the link word at its offset 0 gets its initial
                    // halfwords; the walk stops at a zero link.
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        p.WriteU16(c.S0 + 26u, (ushort)(c.A1 & 0xFFFF));
                        p.WriteU16(c.S0 + 14u, (ushort)(c.A0 & 0xFFFF));
                        p.WriteU16(c.S0 + 38u, (ushort)(c.V1 & 0xFFFF));
                        p.WriteU16(c.S0 + 50u, (ushort)(c.V0 & 0xFFFF));
                        c.S0 = p.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
            }
            // Per-call part: animate, then read the row count and the table start from the
            // parameter at +48.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4420u;
            c.S0 = p.ReadU32(c.S1 + 124u);
            c.A1 = c.S1;
            c.RA = 2149323696u;
            AnimateEntity_no4(c, m);
            c.V0 = p.ReadU16(c.S1 + 48u);
            c.V1 = p.ReadU8(c.S1 + 48u);
            c.A0 = 2147942400u;
            c.A0 = (uint)((short)p.ReadU16(c.A0 + 12430u));
            c.T7 = 2147942400u;
            c.T7 = (uint)((short)p.ReadU16(c.T7 + 12434u));
            // The high byte of the parameter is the row count T4 and the low byte picks the first
            // row. Each row is 10 bytes, so low byte 3 starts 30 bytes past base+4432.
            c.T4 = c.V0 >> 8;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 4432u;
            c.A2 = c.V0 + c.V1;
            // The horizontal window runs from T3 = X-16 to T8 = X+272, where X is the signed
            // halfword at +12430. The vertical window runs from Y-4 to Y+224, using the halfword
            // at +12434.
            c.T3 = c.A0 - 16u;
            // T2 points at a 4-byte record chosen by the signed halfword at +86. Its byte 0 is
            // added to each strip's start value, and its byte 1 feeds T6 and T6+1.
            c.V0 = (uint)((short)p.ReadU16(c.S1 + 86u));
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 4396u;
            c.V0 = c.V0 << 2;
            c.T2 = c.V0 + c.V1;
            c.V0 = p.ReadU8(c.T2 + 1u);
            // T4 ranges over 0..255, so only a zero count skips the rows.
            if ((int)c.T4 <= 0)
            {
                c.T8 = c.A0 + 272u;
            }
            else
            {
                c.T8 = c.A0 + 272u;
                c.T9 = 2181562368u;
                c.T9 = c.T9 | 8323u;
                c.S2 = 126u;
                c.T6 = c.V0;
                c.T5 = c.V0 + 1u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Row layout: signed halfwords x, width, y, an unread halfword, and a rate. A3
                    // = x + width is the right edge.
                    c.A1 = (uint)((short)p.ReadU16(c.A2));
                    c.A2 = c.A2 + 2u;
                    c.V0 = (uint)((short)p.ReadU16(c.A2));
                    c.A3 = c.A1 + c.V0;
                    // A row is skipped when its right edge is not past T3, its left edge is past
                    // T8, or its y lies outside Y-4..Y+224. Skips still advance A2 to the next
                    // 10-byte row.
                    c.V0 = ((int)c.T3 < (int)c.A3) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.A2 = c.A2 + 2u;
                        goto SKIP_ROW_6;
                    }
                    c.A2 = c.A2 + 2u;
                    c.V0 = ((int)c.T8 < (int)c.A1) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.T7 - 4u;
                        goto BLOCK_12;
                    }
                    c.V0 = c.T7 - 4u;
                    SKIP_ROW_6:
                    c.A2 = c.A2 + 6u;
                    goto NEXT_ROW;
                    BLOCK_12:
                    c.T0 = (uint)((short)p.ReadU16(c.A2));
                    c.V0 = ((int)c.T0 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.A2 = c.A2 + 2u;
                        goto SKIP_ROW_4;
                    }
                    c.A2 = c.A2 + 2u;
                    c.V0 = c.T7 + 224u;
                    c.V0 = ((int)c.V0 < (int)c.T0) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = ((int)c.A1 < (int)c.T3) ? 1u : 0u;
                        goto BLOCK_15;
                    }
                    c.V0 = ((int)c.A1 < (int)c.T3) ? 1u : 0u;
                    SKIP_ROW_4:
                    c.A2 = c.A2 + 4u;
                    goto NEXT_ROW;
                    BLOCK_15:
                    c.A2 = c.A2 + 2u;
                    c.A0 = (uint)((short)p.ReadU16(c.A2));
                    c.A2 = c.A2 + 2u;
                    // y becomes relative to Y, x is clamped up to T3, and the right edge is
                    // clamped down to T8.
                    if (c.V0 == 0u)
                    {
                        c.T0 = c.T0 - c.T7;
                    }
                    else
                    {
                        c.T0 = c.T0 - c.T7;
                        c.A1 = c.T3;
                    }
                    c.V0 = ((int)c.T8 < (int)c.A3) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.A3 = c.T8;
                    }
                    // With a zero rate, the start value is the clamped x modulo 126. Otherwise the
                    // rate is added to the accumulator at +130, which is saved after each
                    // qualifying row, and the start value is x minus that sign-extended sum,
                    // modulo 126.
                    if (c.A0 == 0u)
                    {
                        c.V0 = c.A1 >> 1;
                    }
                    else
                    {
                        c.V0 = c.A1 >> 1;
                        c.V1 = p.ReadU16(c.S1 + 130u);
                        c.V1 = c.V1 + c.A0;
                        c.A0 = c.V1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A0 = c.A1 - c.A0;
                        c.V0 = c.A0 >> 1;
                        // Multiply-high by T9 and a shift right by 5 give (value>>1)/63, which is
                        // value/126; subtracting that quotient times 126 leaves the remainder.
                        // Example: x 300 gives 150/63 = 2 and 300-252 = 48.
                        var mulRes = (ulong)c.V0 * (ulong)c.T9;
                        c.LO = unchecked((uint)mulRes);
                        c.HI = unchecked((uint)(mulRes >> 32));
                        p.WriteU16(c.S1 + 130u, (ushort)(c.V1 & 0xFFFF));
                        c.V0 = c.HI;
                        c.V1 = c.V0 >> 5;
                        c.V0 = c.V1 << 6;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 1;
                        c.V1 = c.A0 - c.V0;
                        goto BLOCK_19;
                    }
                    var mulRes2 = (ulong)c.V0 * (ulong)c.T9;
                    c.LO = unchecked((uint)mulRes2);
                    c.HI = unchecked((uint)(mulRes2 >> 32));
                    c.V0 = c.HI;
                    c.V1 = c.V0 >> 5;
                    c.V0 = c.V1 << 6;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 1;
                    c.V1 = c.A1 - c.V0;
                    BLOCK_19:
                    c.A3 = c.A3 - c.A1;
                    c.V0 = c.A1 - 16u;
                    c.A1 = c.V0 - c.T3;
                    c.T1 = c.T0;
                    c.V0 = p.ReadU8(c.T2);
                    c.T0 = c.T0 + 1u;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = c.V1;
                    // Splits the width into pieces no wider than what remains before the 126 wrap.
                    // The first piece starts at the row's remainder and later pieces start at the
                    // record's base byte. Example: width 200 with remainder 100 gives pieces of
                    // 26, 126 and 48, one node each.
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Each node gets the start value at +36 and +12, the end value at +48 and
                        // +24, x start at +32/+8, x end at +44/+20, top y at +22/+10, bottom y at
                        // +46/+34, and 19 at +50.
                        p.WriteU8(c.S0 + 36u, (byte)(c.V0 & 0xFF));
                        p.WriteU8(c.S0 + 12u, (byte)(c.V0 & 0xFF));
                        c.V0 = p.ReadU8(c.T2);
                        c.V0 = c.V1 - c.V0;
                        c.A0 = c.S2 - c.V0;
                        c.V0 = ((int)c.A3 < (int)c.A0) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.V1 + c.A0;
                        }
                        else
                        {
                            c.V0 = c.V1 + c.A0;
                            c.A0 = c.A3;
                            c.V0 = c.V1 + c.A0;
                        }
                        c.V1 = c.A1;
                        c.A1 = c.A1 + c.A0;
                        p.WriteU8(c.S0 + 48u, (byte)(c.V0 & 0xFF));
                        p.WriteU8(c.S0 + 24u, (byte)(c.V0 & 0xFF));
                        c.V0 = c.A1;
                        c.A3 = c.A3 - c.A0;
                        p.WriteU8(c.S0 + 25u, (byte)(c.T6 & 0xFF));
                        p.WriteU8(c.S0 + 13u, (byte)(c.T6 & 0xFF));
                        p.WriteU8(c.S0 + 49u, (byte)(c.T5 & 0xFF));
                        p.WriteU8(c.S0 + 37u, (byte)(c.T5 & 0xFF));
                        p.WriteU16(c.S0 + 32u, (ushort)(c.V1 & 0xFFFF));
                        p.WriteU16(c.S0 + 8u, (ushort)(c.V1 & 0xFFFF));
                        p.WriteU16(c.S0 + 44u, (ushort)(c.V0 & 0xFFFF));
                        p.WriteU16(c.S0 + 20u, (ushort)(c.V0 & 0xFFFF));
                        c.V1 = p.ReadU8(c.T2);
                        c.V0 = 19u;
                        p.WriteU16(c.S0 + 22u, (ushort)(c.T1 & 0xFFFF));
                        p.WriteU16(c.S0 + 10u, (ushort)(c.T1 & 0xFFFF));
                        p.WriteU16(c.S0 + 46u, (ushort)(c.T0 & 0xFFFF));
                        p.WriteU16(c.S0 + 34u, (ushort)(c.T0 & 0xFFFF));
                        p.WriteU16(c.S0 + 50u, (ushort)(c.V0 & 0xFFFF));
                        c.S0 = p.ReadU32(c.S0);
                        // The node pointer advances before the width check, so once a row is done
                        // S0 points at the first node it did not fill.
                        if (c.A3 == 0u)
                        {
                            break;
                        }
                        c.V0 = c.V1;
                    } while (true);
                    c.V0 = c.V1;
                    NEXT_ROW:
                    c.T4 = c.T4 - 1u;
                } while ((int)c.T4 > 0);
            }
            // Nodes left unused on this call get 8 at +50, the value set at creation, while filled
            // ones carry 19. If no rows ran, S0 is still the head loaded from +124, so every node
            // gets 8.
            if (c.S0 == 0u)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    p.WriteU16(c.S0 + 50u, (ushort)(c.V0 & 0xFFFF));
                    c.S0 = p.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // Shared exit; the destroy path jumps here and skips the per-call strip building.
            BLOCK_6:
            c.RA = p.ReadU32(c.SP + 28u);
            c.S2 = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
