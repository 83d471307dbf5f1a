/*
 * Two entity update routines that work on a CPU register context and emulated memory. Each one
 * saves callee-saved registers and RA in a frame carved from SP, keeps the entity pointer from A0
 * in a saved register, and restores everything before returning. The first routine checks bit 256
 * of the entity's word at offset 52. If that bit is set, it allocates an entity, fills it from
 * this one and destroys itself; otherwise it runs an init-then-animate cycle. The second routine
 * picks a table entry by index, copies fields from the entity 188 bytes earlier, and destroys
 * itself once that entity's halfword at 38 is no longer 65.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_no1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801CE958_no1(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 32;
        a.WriteU32((c.SP + 20), c.S1);
        // A0 is overwritten for every call, so the entity pointer is kept in S1 (saved at SP+20)
        // for the whole routine.
        c.S1 = c.A0;
        a.WriteU32((c.SP + 24), c.RA);
        a.WriteU32((c.SP + 16), c.S0);
        c.V0 = a.ReadU32((c.S1 + 52));
        c.V0 &= 256;
        if (c.V0 != 0)
        {
            c.A0 = 2148007936;
            c.A0 -= 10152;
            c.A1 = (c.A0 + 6016);
            c.RA = 2149378448;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            // If allocation returns zero, nothing is spawned and this entity stays alive.
            if (c.S0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 2149378468;
                DestroyEntity_no1(c, m);
                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149378484;
                CreateEntityFromEntity_no1(c, m);
                // The new entity's halfword at 48 is cleared after CreateEntityFromEntity_no1 has
                // filled it, so the fill cannot overwrite it.
                a.WriteU16((c.S0 + 48), 0);
                c.A0 = c.S1;
                c.RA = 2149378496;
                DestroyEntity_no1(c, m);
            }
        }
        else
        {
            c.V0 = a.ReadU16((c.S1 + 44));
            // A zero halfword at 44 means not yet initialized; InitializeEntity_no1 runs on that
            // call and no animation runs.
            if (c.V0 != 0)
            {
                c.A0 = 2149056512;
                c.A0 += 10468;
                c.A1 = c.S1;
                c.RA = 2149378536;
                AnimateEntity_no1(c, m);
                c.RA = 2149378544;
                MoveEntity_no1(c, m);
                c.V0 = a.ReadU32((c.S1 + 12));
                // Each later update adds 8192 to the word at offset 12.
                c.V0 += 8192;
                a.WriteU32((c.S1 + 12), c.V0);
            }
            else
            {
                c.A0 = 2149056512;
                c.A0 += 2696;
                c.RA = 2149378580;
                InitializeEntity_no1(c, m);
            }
        }
        c.RA = a.ReadU32((c.SP + 24));
        c.S1 = a.ReadU32((c.SP + 20));
        c.S0 = a.ReadU32((c.SP + 16));
        c.SP += 32;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801CEA2C_no1(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 24;
        a.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        a.WriteU32((c.SP + 20), c.RA);
        c.V0 = a.ReadU16((c.S0 + 44));
        if (c.V0 == 0)
        {
            c.A0 = 2149056512;
            c.A0 += 2408;
            c.RA = 2149378652;
            InitializeEntity_no1(c, m);
            c.V0 = 1;
            a.WriteU16((c.S0 + 60), (ushort)(ushort)c.V0);
            a.WriteU16((c.S0 + 64), (ushort)(ushort)c.V0);
            a.WriteU16((c.S0 + 66), (ushort)(ushort)c.V0);
        }
        c.A0 = a.ReadU8((c.S0 - 102));
        c.V0 = c.A0 - 16;
        // The unsigned compare accepts only bytes 16 to 22, which map to index 1 to 7. For
        // example, 18 gives 18-16=2, which is under 7, so the index is 3. Values below 16 wrap to
        // large numbers and fall to index 0.
        c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A1 = (c.S0 - 188);
            c.A0 = 0;
        }
        else
        {
            c.A1 = (c.S0 - 188);
            c.A0 -= 15;
        }
        c.A0 &= 255;
        // Each table entry is 4 bytes: two halfwords, stored at offsets 16 and 18.
        c.V1 = c.A0 << 2;
        c.At = 2149056512;
        c.At += c.V1;
        c.V0 = a.ReadU16((c.At + 10616));
        a.WriteU16((c.S0 + 16), (ushort)(ushort)c.V0);
        c.At = 2149056512;
        c.At += c.V1;
        c.V0 = a.ReadU16((c.At + 10618));
        // A nonzero index also sets bytes 70 and 71 to 6; index 0 clears them.
        if (c.A0 != 0)
        {
            a.WriteU16((c.S0 + 18), (ushort)(ushort)c.V0);
            c.V0 = 6;
            a.WriteU8((c.S0 + 70), (byte)(byte)c.V0);
            a.WriteU8((c.S0 + 71), (byte)(byte)c.V0);
        }
        else
        {
            a.WriteU16((c.S0 + 18), (ushort)(ushort)c.V0);
            a.WriteU8((c.S0 + 70), 0);
            a.WriteU8((c.S0 + 71), 0);
        }
        c.V0 = a.ReadU16((c.A1 + 20));
        a.WriteU16((c.S0 + 20), (ushort)(ushort)c.V0);
        c.V0 = a.ReadU16((c.A1 + 2));
        a.WriteU16((c.S0 + 2), (ushort)(ushort)c.V0);
        c.V0 = a.ReadU16((c.A1 + 6));
        a.WriteU16((c.S0 + 6), (ushort)(ushort)c.V0);
        c.V1 = a.ReadU16((c.A1 + 38));
        c.V0 = 65;
        // This entity destroys itself as soon as the source entity's halfword at 38 stops being
        // 65.
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
            c.RA = 2149378836;
            DestroyEntity_no1(c, m);
        }
        c.RA = a.ReadU32((c.SP + 20));
        c.S0 = a.ReadU32((c.SP + 16));
        c.SP += 24;
        return;
    }
}
