/*
 * Runs an entity-update routine against an emulated CPU context and memory, holding the entity
 * pointer from A0 in S1 and saving S0, S1 and RA in a 32-byte stack frame. If the halfword at
 * offset 38 of the object that offset 124 points to is not 33, it only calls
 * EntityExplosionSpawn_no0. Otherwise the halfword at offset 44 acts as a step. At step 6 it sets
 * fields, moves to step 7 and tries to spawn a child. At step 7 it sets a signed value and shifts
 * offset 30 by 256, then runs a collision check; when bit 0 of the result is set, it spawns a
 * child, calls through a stored pointer and destroys the entity.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_no0
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityDiplocephalusFoot(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        // The frame keeps S0 at offset 16, S1 at 20 and RA at 24, and these are restored before
        // the single return.
        c.SP -= 32u;
        ram.WriteU32(c.SP + 20u, c.S1);
        // S1 keeps the entity pointer because the called routines may change A0.
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 24u, c.RA);
        ram.WriteU32(c.SP + 16u, c.S0);
        c.V0 = ram.ReadU32(c.S1 + 124u);
        c.V1 = ram.ReadU16(c.V0 + 38u);
        c.V0 = 33u;
        if (c.V1 != c.V0)
        {
            c.A0 = 0u;
            c.A1 = 0u;
            // RA is set to the return address the emulated call would use.
            c.RA = 0x801CF4DCu;
            EntityExplosionSpawn_no0(c, m);
        }
        else
        {
            c.A0 = 0u;
            c.V1 = ram.ReadU16(c.S1 + 44u);
            c.V0 = 6u;
            if (c.V1 == c.V0)
            {
                c.V0 = 7u;
                c.A0 = 0x80080000u;
                // A0 becomes 0x8007A958 and A1 becomes 0x8007C0D8 (A0 + 6016), the two addresses
                // passed to AllocEntity_no0.
                c.A0 = c.A0 - 22184u;
                c.A1 = c.A0 + 6016u;
                c.V0 = 4u;
                ram.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = ram.ReadU16(c.S1 + 48u);
                c.V1 = ram.ReadU8(c.S1 + 158u);
                c.A2 = 0x80180000u;
                c.A2 = c.A2 + 7400u;
                ram.WriteU16(c.S1 + 60u, 0x0000);
                // Table lookup: 0x80181CE8 + field48 * 32 + byte158 * 4 - 4. For example, field48
                // = 1 and byte158 = 2 give 0x80181D0C.
                c.V0 = c.V0 << 5;
                c.V0 = c.V0 + c.A2;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V0 = ram.ReadU16(c.S1 + 44u);
                c.V1 = ram.ReadU32(c.V1 - 4u);
                c.V0 = c.V0 + 1u;
                ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
                // Adding 0xFFF80000 subtracts 0x80000 with 32-bit wraparound, and the result is
                // stored at both offset 12 and offset 152.
                c.V0 = 0xFFF80000u;
                c.V1 = c.V1 + c.V0;
                ram.WriteU32(c.S1 + 12u, c.V1);
                ram.WriteU32(c.S1 + 152u, c.V1);
                c.RA = 0x801CF560u;
                AllocEntity_no0(c, m);
                c.S0 = c.V0;
                // A zero result means no entity was allocated, so nothing is created or linked.
                if (c.S0 == 0u)
                {
                    c.A0 = 19u;
                }
                else
                {
                    c.A0 = 19u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801CF578u;
                    CreateEntityFromEntity_no0(c, m);
                    c.V0 = 2u;
                    // The child's offset 48 is set to 2, and its offset 128 points back to this
                    // entity.
                    ram.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    ram.WriteU32(c.S0 + 128u, c.S1);
                }
            }
            else
            {
                c.V0 = 7u;
                if (c.V1 == c.V0)
                {
                    c.V0 = ram.ReadU8(c.S1 + 158u);
                    c.V1 = ram.ReadU16(c.S1 + 20u);
                    c.V0 = c.V0 << 2;
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    // The word is read from 0x80181CC4 + byte158 * 4; for example, byte158 = 3
                    // reads 0x80181CD0.
                    c.A0 = ram.ReadU32(c.At + 7364u);
                    c.V0 = 1u;
                    // When the halfword at offset 20 is 1, the value is stored as read; otherwise
                    // its two's-complement negation is what remains at offset 8.
                    if (c.V1 == c.V0)
                    {
                        ram.WriteU32(c.S1 + 8u, c.A0);
                    }
                    else
                    {
                        ram.WriteU32(c.S1 + 8u, c.A0);
                        c.V0 = 0u - c.A0;
                        ram.WriteU32(c.S1 + 8u, c.V0);
                    }
                    c.V0 = ram.ReadU8(c.S1 + 158u);
                    c.V0 = c.V0 & 1u;
                    // An odd byte158 adds 256 and an even one subtracts 256. The 16-bit store
                    // wraps, so 65500 + 256 becomes 220.
                    if (c.V0 != 0u)
                    {
                        c.V0 = ram.ReadU16(c.S1 + 30u);
                        c.V0 = c.V0 + 256u;
                    }
                    else
                    {
                        c.V0 = ram.ReadU16(c.S1 + 30u);
                        c.V0 = c.V0 - 256u;
                    }
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 7508u;
                    ram.WriteU16(c.S1 + 30u, (ushort)c.V0);
                    c.RA = 0x801CF5F0u;
                    UnkCollisionFunc3_no0(c, m);
                    // Only bit 0 of the collision result decides whether the entity ends here.
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u)
                    {
                        c.A0 = 0x80080000u;
                        c.A0 = c.A0 - 22184u;
                        c.A1 = c.A0 + 6016u;
                        c.RA = 0x801CF60Cu;
                        AllocEntity_no0(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0u)
                        {
                            c.A0 = 2u;
                        }
                        else
                        {
                            c.A0 = 2u;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 0x801CF624u;
                            CreateEntityFromEntity_no0(c, m);
                            c.V0 = 3u;
                            ram.WriteU16(c.S0 + 48u, (ushort)c.V0);
                            c.V0 = ram.ReadU16(c.S1 + 36u);
                            // The child's offset 36 is the parent's value plus 9.
                            c.V0 = c.V0 + 9u;
                            ram.WriteU16(c.S0 + 36u, (ushort)c.V0);
                        }
                        c.V0 = 0x80040000u;
                        // The call target is read from 0x8003C7C0 and called with A0 = 1. The
                        // entity is destroyed whether or not the child was allocated.
                        c.V0 = ram.ReadU32(c.V0 - 14400u);
                        c.A0 = 1u;
                        c.RA = 0x801CF650u;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = c.S1;
                        c.RA = 0x801CF658u;
                        DestroyEntity_no0(c, m);
                    }
                }
            }
        }
        c.RA = ram.ReadU32(c.SP + 24u);
        c.S1 = ram.ReadU32(c.SP + 20u);
        c.S0 = ram.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }
}
