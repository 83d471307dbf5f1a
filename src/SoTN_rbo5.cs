/*
 * Four entity update routines work on a CpuContext register set and a PSMemory image, and take the
 * entity pointer in A0. Each one makes a stack frame by lowering SP, saves RA and the S registers
 * it uses, and restores them before returning. The halfword at entity offset 44 is a step counter.
 * The first three call InitializeEntity_rbo5 with a descriptor address when the step is zero, then
 * take further setup from fixed tables indexed by the halfword at offset 48. Child entities come
 * from AllocEntity_rbo5 and the CreateEntity helpers, and some calls go through Dispatcher.Call to
 * a function address read from memory.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo5
    {
        /// <summary>
        /// Tail actions for EntityUnkId18_rbo5's step counter. TailNone leaves offset 44 alone.
        /// TailReload re-reads the step and adds one. TailIncrement adds one to a step value
        /// already loaded into V0. TailStore writes V0 as it is.
        /// </summary>
        private const int TailNone = 0;
        private const int TailReload = 1;
        private const int TailIncrement = 2;
        private const int TailStore = 3;

        /// <summary>
        /// Steps a background block. The parameter at offset 48 picks a 20-byte record from a
        /// table. On step 0 the entity is initialised and record fields are copied into it. On
        /// every call, including the first, the entity is animated with the word at record offset
        /// 16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO5_EntityBackgroundBlock(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    // 32-byte frame: S0 at 16, S1 at 20 and RA at 24. The epilogue reads them back from the same
    // slots.
    c.SP -= 32;
    mem.WriteU32(c.SP + 20u, c.S1);
    c.S1 = c.A0;
    mem.WriteU32(c.SP + 24u, c.RA);
    mem.WriteU32(c.SP + 16u, c.S0);
    c.V1 = mem.ReadU16(c.S1 + 48u);
    c.A0 = mem.ReadU16(c.S1 + 44u);
    // Multiplies the parameter by 20 as (p*4 + p)*4. For example, parameter 3 gives 60, so S0 ends
    // up 60 bytes into the record table.
    c.V0 = c.V1 << 2;
    c.V0 += c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2149056512u;
    c.V1 += 1160u;
    // Both branches set S0 to the record pointer, because the animation call after the if also
    // needs it.
    if (c.A0 != 0u)
    {
        c.S0 = c.V0 + c.V1;
    }
    else
    {
        c.S0 = c.V0 + c.V1;
        c.A0 = 2149056512u;
        c.A0 += 1036u;
        c.RA = 2149266208u;
        InitializeEntity_rbo5(c, m);
        // Copies record halfwords 0, 2, 4 and 6 into entity offsets 84, 36, 90 and 22, and record
        // bytes 8 and 10 into offsets 25 and 24.
        c.V0 = mem.ReadU16(c.S0 + 0u);
        mem.WriteU16(c.S1 + 84u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 2u);
        mem.WriteU16(c.S1 + 36u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 4u);
        mem.WriteU16(c.S1 + 90u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 6u);
        mem.WriteU16(c.S1 + 22u, (ushort)(c.V0));
        c.V0 = mem.ReadU8(c.S0 + 8u);
        mem.WriteU8(c.S1 + 25u, (byte)(c.V0));
        c.V0 = mem.ReadU8(c.S0 + 10u);
        mem.WriteU8(c.S1 + 24u, (byte)(c.V0));
        c.V0 = mem.ReadU32(c.S0 + 12u);
        // A zero word at record offset 12 leaves entity offset 52 as InitializeEntity_rbo5 left
        // it.
        if (c.V0 != 0)
        {
            mem.WriteU32(c.S1 + 52u, c.V0);
        }
    }
    // A0 is the animation pointer from the record and A1 is the entity, the argument order
    // AnimateEntity_rbo5 takes here.
    c.A0 = mem.ReadU32(c.S0 + 16u);
    c.A1 = c.S1;
    c.RA = 2149266312u;
    AnimateEntity_rbo5(c, m);
    c.RA = mem.ReadU32(c.SP + 24u);
    c.S1 = mem.ReadU32(c.SP + 20u);
    c.S0 = mem.ReadU32(c.SP + 16u);
    c.SP += 32u;
    return;
}
        /// <summary>
        /// Updates a camera-lock entity. On step 0 it sets fields at offsets 124, 70 and 71 from
        /// two byte tables indexed by the parameter. On later steps it may copy four halfwords from
        /// a table into four consecutive global words, or take a special path for parameter 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO5_EntityLockCamera(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.SP -= 32;
    mem.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    mem.WriteU32(c.SP + 24u, c.RA);
    mem.WriteU32(c.SP + 20u, c.S1);
    c.S1 = mem.ReadU16(c.S0 + 48u);
    c.V0 = mem.ReadU16(c.S0 + 44u);
    if (c.V0 == 0u)
    {
        mem.WriteU8(c.S0 + 109u, (byte)(0));
        c.A0 = 2149056512u;
        c.A0 += 1024u;
        c.RA = 2149266672u;
        InitializeEntity_rbo5(c, m);
        // V1 holds the 16-bit parameter and indexes byte tables directly, one byte per parameter.
        c.V1 = c.S1 & 65535u;
        c.At = 2149056512u;
        c.At += c.V1;
        c.V0 = mem.ReadU8(c.At + 1240u);
        // The flag byte picks which of offsets 70 and 71 gets the constant 16 and which gets the
        // table byte. Example: parameter 1 with flag 0 sets offset 70 to 16 and offset 71 to the
        // byte one past the start of the second table. The flag itself is stored at offset 124.
        if (c.V0 == 0)
        {
            mem.WriteU16(c.S0 + 124u, (ushort)(c.V0));
            c.V0 = 16u;
            mem.WriteU8(c.S0 + 70u, (byte)(c.V0));
            c.At = 2149056512u;
            c.At += c.V1;
            c.V0 = mem.ReadU8(c.At + 1232u);
            mem.WriteU8(c.S0 + 71u, (byte)(c.V0));
        }
        else
        {
            mem.WriteU16(c.S0 + 124u, (ushort)(c.V0));
            c.At = 2149056512u;
            c.At += c.V1;
            c.V1 = mem.ReadU8(c.At + 1232u);
            c.V0 = 16u;
            mem.WriteU8(c.S0 + 71u, (byte)(c.V0));
            mem.WriteU8(c.S0 + 70u, (byte)(c.V1));
        }
    }
    else
    {
        // Offset 109 is cleared on every call, in both branches.
        mem.WriteU8(c.S0 + 109u, (byte)(0));
        c.V1 = c.S1 & 65535u;
        // Parameter cases: below 4 falls through to the common copy; 4 and 5 fall through only
        // while the global word checked below is zero; 6 takes the flag test; above 6 falls
        // through.
        c.V0 = (0 + (int)(c.V1)) < 4 ? 1u : 0u;
        bool handled = false;
        if (c.V0 != 0)
        {
            c.V0 = (0 + (int)(c.V1)) < 6 ? 1u : 0u;
        }
        else
        {
            c.V0 = (0 + (int)(c.V1)) < 6 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 6u;
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 + 12480u);
                handled = c.V0 != 0;
            }
            else
            {
                c.V0 = 6u;
                // For parameter 6, bit 0x10 of the global halfword decides the path. When it is
                // set, the global at 12480 is cleared, 1280 is written to 12488 and the step
                // advances, so the common copy is skipped. When it is clear, the common copy runs.
                if (c.V1 == c.V0)
                {
                    c.V0 = 2148073472u;
                    c.V0 = mem.ReadU16(c.V0 + 29840u);
                    c.V0 &= 16u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 1280u;
                    }
                    else
                    {
                        c.V0 = 1280u;
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12480u, (uint)(0));
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12488u, c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 44u);
                        c.V0 += 1u;
                        mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                        handled = true;
                    }
                }
            }
        }
        // The common copy runs only while the halfword at offset 68 is non-zero.
        if (!handled)
        {
            c.V0 = mem.ReadU16(c.S0 + 68u);
            if (c.V0 != 0)
            {
                c.RA = 2149266528u;
                GetSideToPlayer_rbo5(c, m);
                c.V1 = mem.ReadU16(c.S0 + 124u);
                // The side bit is tested with mask 2 when offset 124 is set and mask 1 otherwise.
                // Either way it becomes 0 or 4, which selects the first or second group of four
                // halfwords in this parameter's 8-halfword row.
                if (c.V1 != 0)
                {
                    c.V0 &= 2u;
                    c.V1 = c.V0 << 1;
                }
                else
                {
                    c.V0 &= 1u;
                    c.V1 = c.V0 << 2;
                }
                // Index = side*4 + parameter*8, in halfwords. Example: parameter 2 with the side
                // bit set gives 20, which is byte 40 into the table.
                c.V0 = c.S1 << 3;
                c.S1 = c.V1 + c.V0;
                c.V0 = c.S1 & 65535u;
                c.V0 = c.V0 << 1;
                c.V1 = 2149056512u;
                c.V1 += 1248u;
                c.V0 = c.V0 + c.V1;
                // The four halfwords are zero-extended and stored as four consecutive 32-bit words
                // at 12480, 12484, 12488 and 12492.
                c.V1 = mem.ReadU16(c.V0 + 0u);
                c.V0 += 2u;
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12480u, c.V1);
                c.V1 = mem.ReadU16(c.V0 + 0u);
                c.V0 += 2u;
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12484u, c.V1);
                c.V1 = mem.ReadU16(c.V0 + 0u);
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12488u, c.V1);
                c.V0 = mem.ReadU16(c.V0 + 2u);
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12492u, c.V0);
            }
        }
    }
    // S1 was overwritten by the index above; reloading it from the frame restores the caller's
    // value.
    c.RA = mem.ReadU32(c.SP + 24u);
    c.S1 = mem.ReadU32(c.SP + 20u);
    c.S0 = mem.ReadU32(c.SP + 16u);
    c.SP += 32u;
    return;
}
        /// <summary>
        /// Handles a breakable object. The top four bits of the parameter select its kind. Step 0
        /// sets its height and table-driven fields. Later steps animate it, and once offset 68 is
        /// non-zero they play a call through a pointer, spawn a debris entity and hand the object
        /// to ReplaceBreakableWithItemDrop_rbo5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityBreakable_rbo5(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    // This frame also saves S2, at offset 24, because S2 keeps the kind across the later calls.
    c.SP -= 32;
    mem.WriteU32(c.SP + 20u, c.S1);
    c.S1 = c.A0;
    mem.WriteU32(c.SP + 28u, c.RA);
    mem.WriteU32(c.SP + 24u, c.S2);
    mem.WriteU32(c.SP + 16u, c.S0);
    c.V0 = mem.ReadU16(c.S1 + 48u);
    c.V1 = mem.ReadU16(c.S1 + 44u);
    if (c.V1 == 0u)
    {
        // Kind = parameter >> 12. Example: parameter 0x3000 gives kind 3.
        c.S0 = c.V0 >> 12;
        c.A0 = 2149056512u;
        c.A0 += 952u;
        c.RA = 2149266976u;
        InitializeEntity_rbo5(c, m);
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU16(c.V0 + 29704u);
        // Offset 36 is set 20 below a global halfword.
        c.V0 -= 20u;
        mem.WriteU16(c.S1 + 36u, (ushort)(c.V0));
        c.V0 = c.S0 & 65535u;
        c.At = 2149056512u;
        c.At += c.V0;
        c.V1 = mem.ReadU8(c.At + 1440u);
        mem.WriteU8(c.S1 + 24u, (byte)(c.V1));
        c.At = 2149056512u;
        c.At += c.V0;
        c.V1 = mem.ReadU8(c.At + 1408u);
        // The kind is doubled to index a halfword table. Kind 3 reads the halfword 6 bytes past
        // that table's start.
        c.V0 = c.V0 << 1;
        mem.WriteU8(c.S1 + 71u, (byte)(c.V1));
        c.At = 2149056512u;
        c.At += c.V0;
        c.V0 = mem.ReadU16(c.At + 1424u);
        mem.WriteU16(c.S1 + 84u, (ushort)(c.V0));
    }
    else
    {
        c.S0 = c.V0 >> 12;
        c.S2 = c.S0 & 65535u;
        // The kind times 4 indexes a table of 32-bit animation pointers.
        c.V0 = c.S2 << 2;
        c.At = 2149056512u;
        c.At += c.V0;
        c.A0 = mem.ReadU32(c.At + 1376u);
        c.A1 = c.S1;
        c.RA = 2149266852u;
        AnimateEntity_rbo5(c, m);
        c.V0 = mem.ReadU16(c.S1 + 68u);
        if (c.V0 != 0)
        {
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1588u;
            c.RA = 2149266888u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 2148007936u;
            c.A0 -= 10152u;
            // AllocEntity_rbo5 takes a start address in A0 and an end address 6016 bytes later in
            // A1. The result in V0 is a slot pointer, or zero when nothing was found.
            c.A1 = c.A0 + 6016u;
            c.RA = 2149266904u;
            AllocEntity_rbo5(c, m);
            c.S0 = c.V0;
            // If no slot is free, the debris spawn is skipped but the item-drop replacement still
            // runs.
            if (c.S0 == 0)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.RA = 2149266924u;
                CreateEntityFromCurrentEntity_rbo5(c, m);
                c.At = 2149056512u;
                c.At += c.S2;
                c.V0 = mem.ReadU8(c.At + 1416u);
                // The spawned entity's parameter comes from a byte table indexed by kind (S2
                // survives the calls).
                mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            }
            c.A0 = c.S1;
            c.RA = 2149266952u;
            ReplaceBreakableWithItemDrop_rbo5(c, m);
        }
    }
    c.RA = mem.ReadU32(c.SP + 28u);
    c.S2 = mem.ReadU32(c.SP + 24u);
    c.S1 = mem.ReadU32(c.SP + 20u);
    c.S0 = mem.ReadU32(c.SP + 16u);
    c.SP += 32u;
    return;
}
        /// <summary>
        /// Runs a step-driven sequence. Each call prints two debug lines with FntPrint; then, for
        /// steps 0 to 10, it branches on a jump-table value to a case that spawns entities, waits
        /// on a timer or input bits, or moves a global position toward this entity. Afterwards it
        /// prints a global flag, clears it and publishes this entity's position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityUnkId18_rbo5(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    // 48-byte frame saving S0 to S6 and RA.
    c.SP -= 48;
    mem.WriteU32(c.SP + 28u, c.S3);
    c.S3 = c.A0;
    c.A1 = 2147942400u;
    c.A1 = mem.ReadU32(c.A1 + 12028u);
    c.A0 = 2149253120u;
    c.A0 += 11120u;
    mem.WriteU32(c.SP + 44u, c.RA);
    mem.WriteU32(c.SP + 40u, c.S6);
    mem.WriteU32(c.SP + 36u, c.S5);
    mem.WriteU32(c.SP + 32u, c.S4);
    mem.WriteU32(c.SP + 24u, c.S2);
    mem.WriteU32(c.SP + 20u, c.S1);
    mem.WriteU32(c.SP + 16u, c.S0);
    c.RA = 2149267148u;
    SoTN_main.FntPrint(c, m);
    c.A1 = mem.ReadU16(c.S3 + 44u);
    c.A0 = 2149253120u;
    c.A0 += 11140u;
    c.RA = 2149267168u;
    SoTN_main.FntPrint(c, m);
    c.V1 = mem.ReadU16(c.S3 + 44u);
    // Steps 11 and above skip the table and go straight to the closing prints.
    c.V0 = c.V1 < 11u ? 1u : 0u;
    if (c.V0 == 0)
    {
        c.V0 = c.V1 << 2;
    }
    else
    {
        c.V0 = c.V1 << 2;
        c.At = 2149253120u;
        c.At += c.V0;
        // The table holds one word per step; switch cases match those values.
        c.V0 = mem.ReadU32(c.At + 11176u);
        int tail = TailNone;
        switch (c.V0)
        {
            // Fills the next twelve 188-byte entity slots after this entity. The loop runs for S2
            // = 1 to 5 and creates two kind-23 entities each time, with parameters S2+256 and S2.
            // These land in slots 1 to 10; slot 11 gets kind 25 and slot 12 gets kind 26. No tail
            // is set, so the step is not written here.
            case 2149267212u:
                c.A0 = 2149056512u;
                c.A0 += 1000u;
                c.S0 = c.S3 + 188u;
                c.RA = 2149267228u;
                InitializeEntity_rbo5(c, m);
                c.S2 = 1u;
                mem.WriteU16(c.S3 + 84u, (ushort)(0));
                mem.WriteU16(c.S3 + 86u, (ushort)(0));
                while (true)
                {
                    // Interrupts are polled on every loop pass.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = 23u;
                    c.A1 = c.S3;
                    c.A2 = c.S0;
                    c.RA = 2149267256u;
                    CreateEntityFromEntity_rbo5(c, m);
                    c.V0 = c.S2 + 256u;
                    mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                    c.S0 = c.S0 + 188u;
                    c.A0 = 23u;
                    c.A1 = c.S3;
                    c.A2 = c.S0;
                    c.RA = 2149267284u;
                    CreateEntityFromEntity_rbo5(c, m);
                    c.V0 = c.S2;
                    mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                    c.S2 += 1u;
                    // The loop breaks before advancing S0, so the increment after the loop points
                    // S0 at slot 11.
                    c.V0 = (0 + (int)(c.S2)) < 6 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 188u;
                }
                c.S0 = c.S0 + 188u;
                c.A0 = 25u;
                c.A1 = c.S3;
                c.A2 = c.S0;
                c.RA = 2149267324u;
                CreateEntityFromEntity_rbo5(c, m);
                c.A0 = 26u;
                c.A1 = c.S3;
                c.A2 = c.S0 + 188u;
                c.RA = 2149267340u;
                CreateEntityFromEntity_rbo5(c, m);
                break;
            case 2149267348u:
                c.RA = 2149267356u;
                GetDistanceToPlayerX_rbo5(c, m);
                // Nothing happens while the signed X distance to the player is 64 or more.
                c.V0 = (0 + (int)(c.V0)) < 64 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A0 = 2u;
                    break;
                }
                c.A0 = 2u;
                c.A1 = 2147942400u;
                c.A1 += 12028u;
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(c.V1 + 12076u);
                // The global word's bits are checked in the order 2, 4, 1. Bit 2 stores 4 at
                // 12020, bit 4 stores 2, and bit 1 stores 8. In each of these cases the word at
                // 12028 is set to 2 and the step is not changed.
                c.V0 = c.V1 & 2u;
                if (c.V0 == 0)
                {
                    mem.WriteU32(c.A1 + 0u, c.A0);
                }
                else
                {
                    mem.WriteU32(c.A1 + 0u, c.A0);
                    c.V0 = 4u;
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12020u, c.V0);
                    break;
                }
                c.V0 = c.V1 & 4u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 & 1u;
                }
                else
                {
                    c.V0 = c.V1 & 1u;
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12020u, c.A0);
                    break;
                }
                if (c.V0 == 0)
                {
                    c.V0 = 576u;
                }
                else
                {
                    c.V0 = 576u;
                    c.V0 = 8u;
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12020u, c.V0);
                    break;
                }
                // With none of the three bits set, 12028 becomes 576, 12020 is cleared and the
                // step is set directly to 3.
                mem.WriteU32(c.A1 + 0u, c.V0);
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12020u, (uint)(0u));
                c.V0 = 3u;
                tail = TailStore;
                break;
            case 2149267496u:
                c.V0 = mem.ReadU16(c.S3 + 156u);
                c.V0 -= 1u;
                mem.WriteU16(c.S3 + 156u, (ushort)(c.V0));
                // Shifting left by 16 tests only the low 16 bits of the timer at offset 156. A
                // value of 1 reaches 0 and advances the step, while 0 wraps to 0xFFFF and keeps
                // waiting.
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    break;
                }
                tail = TailReload;
                break;
            case 2149267532u:
                c.V0 = mem.ReadU16(c.S3 + 44u);
                c.V1 = 1u;
                // Offsets 320 and 508 are offset 132 in the first and second 188-byte slots after
                // this entity.
                mem.WriteU8(c.S3 + 320u, (byte)(c.V1));
                mem.WriteU8(c.S3 + 508u, (byte)(c.V1));
                tail = TailIncrement;
                break;
            case 2149267552u:
                c.V0 = 2149056512u;
                c.V0 = mem.ReadU32(c.V0 + 1464u);
                // Waits for bit 2 of the word at data offset 1464. When it is set, a call through
                // a stored pointer runs with arguments 2 and 1, and the step advances.
                c.V0 &= 2u;
                if (c.V0 == 0)
                {
                    c.A0 = 2u;
                    break;
                }
                c.A0 = 2u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14272u);
                c.A1 = 1u;
                c.RA = 2149267596u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                tail = TailReload;
                break;
            case 2149267604u:
                c.V1 = 2149056512u;
                c.V1 = mem.ReadU32(c.V1 + 1468u);
                // A non-zero flag advances the step only when it equals 2. A zero flag pulls the
                // global position at 25304/25308 toward this entity.
                if (c.V1 != 0)
                {
                    c.V0 = 2u;
                }
                else
                {
                    c.V0 = 2u;
                    c.S1 = 2147942400u;
                    c.S1 += 25304u;
                    // The halfwords at 25306 and 25310 are the upper halves of the 32-bit words
                    // being adjusted, so dx and dy use only their upper 16 bits.
                    c.A1 = (uint)((int)(short)(mem.ReadU16(c.S3 + 2u)));
                    c.V1 = 2147942400u;
                    c.V1 = (uint)((int)(short)(mem.ReadU16(c.V1 + 25306u)));
                    c.A0 = (uint)((int)(short)(mem.ReadU16(c.S3 + 6u)));
                    c.V0 = 2147942400u;
                    c.V0 = (uint)((int)(short)(mem.ReadU16(c.V0 + 25310u)));
                    c.S5 = c.A1 - c.V1;
                    c.S4 = c.A0 - c.V0;
                    // ratan2 gets -dy and dx. The angle is sign-extended to 16 bits, and its rcos
                    // and rsin, each shifted left by 4, are added to and subtracted from the two
                    // words.
                    c.A0 = (uint)(0 - c.S4);
                    c.A1 = c.S5;
                    c.RA = 2149267676u;
                    SoTN_main.ratan2(c, m);
                    c.S0 = c.V0 << 16;
                    c.S0 = (uint)((int)(c.S0) >> 16);
                    c.A0 = c.S0;
                    c.RA = 2149267692u;
                    SoTN_main.rcos(c, m);
                    c.A0 = c.S0;
                    c.V1 = mem.ReadU32(c.S1 + 0u);
                    c.V0 = c.V0 << 4;
                    c.V0 += c.V1;
                    mem.WriteU32(c.S1 + 0u, c.V0);
                    c.RA = 2149267716u;
                    SoTN_main.rsin(c, m);
                    // These products emulate signed MIPS multiplies through LO and HI. Only LO is
                    // used, so A1 ends as dx*dx and A0 as dx*dx + dy*dy.
                    long mult = (long)(int)c.S5 * (long)(int)c.S5;
                    c.LO = (uint)(mult);
                    c.HI = (uint)(mult >> 32);
                    c.A1 = c.LO;
                    mult = (long)(int)c.S4 * (long)(int)c.S4;
                    c.LO = (uint)(mult);
                    c.HI = (uint)(mult >> 32);
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU32(c.V1 + 25308u);
                    c.V0 = c.V0 << 4;
                    c.V1 = c.V1 - c.V0;
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 25308u, c.V1);
                    c.A0 = c.LO;
                    c.A0 = c.A1 + c.A0;
                    c.RA = 2149267772u;
                    SoTN_main.SquareRoot0(c, m);
                    // Once the integer distance is below 8, the step advances.
                    c.V0 = (0 + (int)(c.V0)) < 8 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        tail = TailReload;
                    }
                    break;
                }
                if (c.V1 != c.V0)
                {
                    break;
                }
                tail = TailReload;
                break;
            case 2149267808u:
                c.V0 = 2149056512u;
                c.V0 = mem.ReadU32(c.V0 + 1464u);
                c.V1 = 86u;
                c.At = 2147942400u;
                // Writes 86 to a global halfword on every pass, then waits for bit 4 of the same
                // word tested two cases earlier. When it is set, a call through a pointer runs
                // with 146 and the step advances.
                mem.WriteU16(c.At + 25340u, (ushort)(c.V1));
                c.V0 &= 4u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 + 4294952924u);
                c.A0 = 146u;
                c.RA = 2149267860u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                tail = TailReload;
                break;
            case 2149267868u:
                c.S2 = 0u;
                c.S6 = 2148007936u;
                c.S6 -= 10152u;
                // S0 starts at -64 as a signed value and gains 128 per pass. The two kind-28
                // entities are therefore placed 64 either side of 256 minus the first global
                // halfword, and at a height of 128 minus the second.
                c.S0 = 4294967232u;
                c.V1 = 2147942400u;
                c.V1 = (uint)((int)(short)(mem.ReadU16(c.V1 + 12430u)));
                c.V0 = 256u;
                c.S5 = c.V0 - c.V1;
                c.V1 = 2147942400u;
                c.V1 = (uint)((int)(short)(mem.ReadU16(c.V1 + 12434u)));
                c.V0 = 128u;
                c.S4 = c.V0 - c.V1;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S6;
                    c.A1 = c.S6 + 6016u;
                    c.RA = 2149267928u;
                    AllocEntity_rbo5(c, m);
                    c.S1 = c.V0;
                    // A failed allocation skips that entity, but its index still advances, so at
                    // most two entities are made.
                    if (c.S1 == 0)
                    {
                        c.A0 = 28u;
                    }
                    else
                    {
                        c.A0 = 28u;
                        c.A1 = c.S1;
                        c.RA = 2149267948u;
                        CreateEntityFromCurrentEntity_rbo5(c, m);
                        c.V0 = c.S5 + c.S0;
                        mem.WriteU16(c.S1 + 2u, (ushort)(c.V0));
                        mem.WriteU16(c.S1 + 6u, (ushort)(c.S4));
                        mem.WriteU16(c.S1 + 48u, (ushort)(c.S2));
                    }
                    c.S2 += 1u;
                    c.V0 = (0 + (int)(c.S2)) < 2 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 128u;
                }
                c.S0 = c.S0 + 128u;
                c.V0 = mem.ReadU16(c.S3 + 44u);
                c.V1 = 192u;
                // Arms the countdown timer used by the next step with 192.
                mem.WriteU16(c.S3 + 156u, (ushort)(c.V1));
                tail = TailIncrement;
                break;
            case 2149267996u:
                c.V0 = mem.ReadU16(c.S3 + 156u);
                c.V0 -= 1u;
                mem.WriteU16(c.S3 + 156u, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    break;
                }
                tail = TailReload;
                break;
            case 2149268032u:
                c.A0 = 2148007936u;
                c.A0 -= 22184u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149268048u;
                AllocEntity_rbo5(c, m);
                c.S1 = c.V0;
                // With no free slot, the step is kept and allocation is tried again on the next
                // call.
                if (c.S1 == 0)
                {
                    c.A0 = 29u;
                    break;
                }
                c.A0 = 29u;
                c.A1 = c.S3;
                c.A2 = c.S1;
                c.RA = 2149268072u;
                CreateEntityFromEntity_rbo5(c, m);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 12430u);
                c.V0 = 256u;
                c.V0 -= c.V1;
                // The new kind-29 entity gets the same X and Y formulas as the previous spawn, and
                // parameter 4.
                mem.WriteU16(c.S1 + 2u, (ushort)(c.V0));
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 12434u);
                c.V0 = 4u;
                mem.WriteU16(c.S1 + 48u, (ushort)(c.V0));
                c.V0 = 128u;
                c.V0 -= c.V1;
                mem.WriteU16(c.S1 + 6u, (ushort)(c.V0));
                tail = TailReload;
                break;
            case 2149268136u:
                break;
            default:
                // Any table value not matched above is passed to the dispatcher as a function
                // address.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
        }
        // Applies the tail chosen by the case that ran; see the Tail constants.
        if (tail == TailReload)
        {
            c.V0 = mem.ReadU16(c.S3 + 44u);
        }
        if (tail == TailReload || tail == TailIncrement)
        {
            c.V0 += 1u;
        }
        if (tail != TailNone)
        {
            mem.WriteU16(c.S3 + 44u, (ushort)(c.V0));
        }
    }
    c.A1 = 2149056512u;
    // The flag word is printed and then cleared on every call. Its non-zero value that the pull
    // case checks therefore has to be written again before each call.
    c.A1 = mem.ReadU32(c.A1 + 1468u);
    c.A0 = 2149253120u;
    c.A0 += 11152u;
    c.RA = 2149268160u;
    SoTN_main.FntPrint(c, m);
    // Stores this entity's signed X and Y, from offsets 2 and 6, as 32-bit words in a global pair.
    c.V0 = (uint)((int)(short)(mem.ReadU16(c.S3 + 2u)));
    c.V1 = (uint)((int)(short)(mem.ReadU16(c.S3 + 6u)));
    c.At = 2149056512u;
    mem.WriteU32(c.At + 1468u, (uint)(0));
    c.At = 2149384192u;
    mem.WriteU32(c.At + 17344u, c.V0);
    c.At = 2149384192u;
    mem.WriteU32(c.At + 17348u, c.V1);
    c.RA = mem.ReadU32(c.SP + 44u);
    c.S6 = mem.ReadU32(c.SP + 40u);
    c.S5 = mem.ReadU32(c.SP + 36u);
    c.S4 = mem.ReadU32(c.SP + 32u);
    c.S3 = mem.ReadU32(c.SP + 28u);
    c.S2 = mem.ReadU32(c.SP + 24u);
    c.S1 = mem.ReadU32(c.SP + 20u);
    c.S0 = mem.ReadU32(c.SP + 16u);
    c.SP += 48u;
    return;
}
    }
}
