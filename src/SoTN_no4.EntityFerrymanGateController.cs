/*
 * Runs one frame of a state machine for the entity passed in A0, picked by the halfword at offset
 * 44 of that entity. State 0 initialises the entity and writes 24 at offset 86; if a global byte
 * flag is already set, it instead loads tiles through LoadFerrymanGateTiles and destroys the
 * entity. State 1 waits for that flag, then loads the tiles and moves to state 2. State 2 plays a
 * periodic sound, spawns child entities while a summed halfword stays at 125 or more, and destroys
 * the entity once that sum drops below 36. Any other state returns at once.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled;

using static ZalriVel.Runtime.Dispatch.Dispatcher;

using Ctx = ZalriVel.Runtime.Context.CpuContext;
using Mem = ZalriVel.Runtime.Memory.IMemory;

public static partial class SoTN_no4
{
    // FUNCTION: entity_ferryman_gate_controller_us
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFerrymanGateController(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // S1 holds the entity pointer for the whole call. S0 to S3 and RA are saved in this
        // 48-byte frame because the calls below overwrite them, and _label0003 restores them.
        c.SP = c.SP - 48u;
        p.WriteU32(c.SP + 28u, c.S1);
        c.S1 = c.A0;
        p.WriteU32(c.SP + 40u, c.RA);
        p.WriteU32(c.SP + 36u, c.S3);
        p.WriteU32(c.SP + 32u, c.S2);
        p.WriteU32(c.SP + 24u, c.S0);
        // Dispatch on the state: 1 jumps to _label0002, 0 falls through to initialisation, 2 jumps
        // to _label0016, and any other value returns with no work done.
        c.V1 = p.ReadU16(c.S1 + 44u);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.V1 < 2 ? 1u : 0u);
            goto _label0002;
        }
        c.V0 = ((int)c.V1 < 2 ? 1u : 0u);
        if (c.V0 != 0)
        {
            if (c.V1 != 0)
            {
                goto _label0003;
            }
        }
        else
        {
            c.V0 = 2u;
            if (c.V1 != c.V0)
            {
                goto _label0003;
            }
            goto _label0016;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3040u;
        c.RA = 2149351556u;
        InitializeEntity_no4(c, m);
        // Only the low 16 bits, 0x8001, are stored at offset 84.
        c.V0 = 4294934529u;
        p.WriteU16(c.S1 + 84u, (ushort)c.V0);
        c.V0 = 2147745792u;
        // This global byte flag, read at an absolute address, also gates state 1.
        c.V0 = p.ReadU8(c.V0 - 16722u);
        if (c.V0 == 0)
        {
            c.V0 = 24u;
        }
        else
        {
            // When the flag is already set, the tiles are loaded and control jumps to _label0005.
            // The entity is then destroyed in this same call, and offset 86 is never written.
            c.V0 = 24u;
            // DIRECT CALL: load_ferryman_gate_tiles
            c.RA = 2149351592u;
            LoadFerrymanGateTiles(c, m);
            goto _label0005;
        }
        p.WriteU16(c.S1 + 86u, (ushort)c.V0);
        goto _label0003;
    _label0002:
        c.V0 = 2147745792u;
        // State 1 does nothing until the flag becomes nonzero.
        c.V0 = p.ReadU8(c.V0 - 16722u);
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
            goto _label0003;
        }
        c.A0 = c.S1;
        c.A1 = 16u;
        c.A2 = 56u;
        c.A3 = 3u;
        c.RA = 2149351644u;
        // Dispatched call with the entity and the arguments 16, 56 and 3. State 2 makes the same
        // call with 60 in place of 56.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149378748u);
        c.RA = 2149351652u;
        LoadFerrymanGateTiles(c, m);
        c.V0 = p.ReadU16(c.S1 + 44u);
        // Clearing the counter at offset 128 makes the first state-2 frame play the sound, since 0
        // & 15 is 0.
        p.WriteU16(c.S1 + 128u, (ushort)0);
        c.V0 = c.V0 + 1u;
        p.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto _label0003;
    _label0016:
        c.V0 = p.ReadU16(c.S1 + 128u);
        c.V1 = c.V0 + 1u;
        c.V0 = c.V0 & 15u;
        if (c.V0 != 0)
        {
            p.WriteU16(c.S1 + 128u, (ushort)c.V1);
        }
        else
        {
            p.WriteU16(c.S1 + 128u, (ushort)c.V1);
            c.A0 = 1545u;
            // DIRECT CALL: play_sfx_positional
            c.RA = 2149351704u;
            PlaySfxPositional_no4(c, m);
        }
        // The halfword at offset 6 is decremented each frame and added to a global halfword. S3
        // keeps that sum for the check at the end of the frame.
        c.V0 = p.ReadU16(c.S1 + 6u);
        c.S2 = 2147942400u;
        c.S2 = c.S2 + 12434u;
        c.V0 = c.V0 - 1u;
        p.WriteU16(c.S1 + 6u, (ushort)c.V0);
        c.V1 = p.ReadU16(c.S2);
        c.V0 = c.V0 + c.V1;
        c.S3 = c.V0;
        c.V0 = c.V0 << 16;
        // Sign-extending the low 16 bits means a wrapped sum such as 0xFFF0 compares as -16.
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 125 ? 1u : 0u);
        if (c.V0 == 0)
        {
            // Offset 124 is a countdown. A nonzero value is decremented and stored; zero triggers
            // a spawn and reloads 1. Spawns therefore happen every second call while the sum is at
            // least 125.
            c.V0 = (uint)(short)p.ReadU16(c.S1 + 124u);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1u;
                goto _label0044;
            }
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149351800u;
            // The dispatched call returns a new entity pointer in V0, or zero. On zero, no child
            // is set up, but the slot index at offset 126 still advances.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149376632u);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 24u;
            }
            else
            {
                c.A0 = 24u;
                c.A1 = c.S0;
                c.RA = 2149351820u;
                // The child is created with id 24 from the current entity and then given fixed
                // values at offsets 48, 136 and 36.
                CreateEntityFromCurrentEntity_no4(c, m);
                c.V1 = p.ReadU16(c.S2);
                c.V0 = 176u;
                c.V0 = c.V0 - c.V1;
                // The child's offset 6 is set to 176 minus the global halfword at S2.
                p.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.A0 = (uint)(short)p.ReadU16(c.S1 + 126u);
                c.V0 = 32768u;
                p.WriteU16(c.S0 + 48u, (ushort)c.V0);
                c.V0 = 23u;
                p.WriteU16(c.S0 + 136u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S0 + 2u);
                c.V1 = 155u;
                p.WriteU16(c.S0 + 36u, (ushort)c.V1);
                // The child's offset 2 is shifted by index * 8 - 16, so five successive children
                // land at -16, -8, 0, +8 and +16 from this entity's value.
                c.V0 = c.V0 - 16u;
                c.A0 = c.A0 << 3;
                c.V0 = c.V0 + c.A0;
                p.WriteU16(c.S0 + 2u, (ushort)c.V0);
            }
            // The slot index cycles from 0 to 4; reaching 5 resets it to 0.
            c.V0 = p.ReadU16(c.S1 + 126u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S1 + 126u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 5 ? 1u : 0u);
            if (c.V0 != 0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                p.WriteU16(c.S1 + 126u, (ushort)0);
            }
        _label0044:
            p.WriteU16(c.S1 + 124u, (ushort)c.V0);
        }
        c.A0 = c.S1;
        c.A1 = 16u;
        c.A2 = 60u;
        c.A3 = 3u;
        c.RA = 2149351948u;
        // This call runs on every state-2 frame, whether or not a child was spawned.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149378748u);
        c.V0 = c.S3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // Destroy the entity once the sign-extended sum is below 36, for example 35 or any wrapped
        // negative value; otherwise just return.
        c.V0 = ((int)c.V0 < 36 ? 1u : 0u);
        if (c.V0 == 0)
        {
            goto _label0003;
        }
    _label0005:
        c.A0 = c.S1;
        c.RA = 2149351976u;
        DestroyEntity_no4(c, m);
    _label0003:
        c.RA = p.ReadU32(c.SP + 40u);
        c.S3 = p.ReadU32(c.SP + 36u);
        c.S2 = p.ReadU32(c.SP + 32u);
        c.S1 = p.ReadU32(c.SP + 28u);
        c.S0 = p.ReadU32(c.SP + 24u);
        c.SP = c.SP + 48u;
        return;
    }
}
