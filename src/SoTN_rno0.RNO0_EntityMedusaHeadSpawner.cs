/*
 * Runs three entity behaviours and one proximity test on an emulated register set and memory, each
 * acting on an entity record whose address arrives in A0. RNO0_EntityMedusaHeadSpawner counts down
 * a per-entity timer and, when allowed, asks RNO0_AllocEntity for a slot and fills it in.
 * RNO0_EntityMedusaHeadBlue either initializes its entity from a small table or advances an
 * oscillating word on each call, and func_801D2694 sets that entity's parameter before delegating
 * to it. All of them read the halfwords 13274 and 13278 bytes past one fixed base: the spawner
 * gates on the second, the blue entity reads both through S1, and func_801D289C_rno0 compares both
 * with an entity's own halfwords. The entity fields used throughout are the flags word at +52, the
 * halfword at +44 that is zero before initialization, the parameter at +48 and the countdown at
 * +124.
 */
#pragma warning disable 8600, 8601, 8602, 8603, 8604, 8625, 8765
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rno0
{
    /// <summary>
    /// Sets up a 32-byte frame holding S0, S1, S2 and RA at offsets 16 to 28. No path returns
    /// early, so every branch ends in the shared restore at l_L2. S1 keeps the entity pointer and
    /// S0 the address of a global halfword.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_EntityMedusaHeadSpawner(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        c.SP = (uint)(c.SP - 32);
        m.WriteU32(c.SP + 20, (uint)(c.S1));
        c.S1 = (uint)(c.A0);
        m.WriteU32(c.SP + 24, (uint)(c.S2));
        c.S2 = (uint)(2149056512L);
        c.S2 = (uint)(c.S2 + 13140L);
        c.A0 = (uint)(2149253120L);
        c.A0 = (uint)(c.A0 + 25088L);
        m.WriteU32(c.SP + 16, (uint)(c.S0));
        c.S0 = (uint)(2147942400L);
        c.S0 = (uint)(c.S0 + 12434L);
        m.WriteU32(c.SP + 28, (uint)(c.RA));
        // The parameter byte at entity+48 selects a 12-byte record: V1 = ((V0<<1)+V0)<<2 = 12*V0,
        // so parameter 2 lands 24 bytes past the table base in S2. Fields read later are bounds at
        // +0 and +2, a reload count at +4, a span count at +6, a threshold at +8 and a copied
        // value at +10.
        c.V0 = m.ReadU8((uint)(c.S1 + 48));
        c.A1 = (uint)((short)m.ReadU16((uint)(c.S0)));
        c.V1 = (uint)(c.V0 << 1);
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = (uint)(c.V1 << 2);
        c.S2 = (uint)(c.V1 + c.S2);
        c.RA = (uint)(2149393684L);
        // FntPrint gets a fixed address in A0 and the signed halfword at S0 in A1, and its result
        // is not used.
        Recompiled.SoTN_main.FntPrint(c, ((IMemory)(m)));
        // Flag bit 256 makes the entity destroy itself and skip all spawning logic.
        c.V0 = m.ReadU32((uint)(c.S1 + 52));
        c.V0 = (uint)(c.V0 & 256);
        if (c.V0 != 0)
        {
            c.A0 = (uint)(c.S1);
            c.RA = (uint)(2149393712L);
            Recompiled.SoTN_rno0.DestroyEntity_rno0(c, ((IMemory)(m)));
        }
        else
        {
            // A zero halfword at +44 means the entity is not yet initialized. After
            // RNO0_InitializeEntity the mask 4294959103 (every bit set except 8192) clears that
            // one flag bit.
            c.V0 = m.ReadU16((uint)(c.S1 + 44));
            if (c.V0 == 0)
            {
                c.A0 = (uint)(2149056512L);
                c.A0 = (uint)(c.A0 + 2652L);
                c.RA = (uint)(2149393752L);
                Recompiled.SoTN_rno0.RNO0_InitializeEntity(c, ((IMemory)(m)));
                c.V0 = m.ReadU32((uint)(c.S1 + 52));
                c.V1 = (uint)(4294959103L);
                c.V0 = (uint)(c.V0 & c.V1);
                m.WriteU32((uint)(c.S1 + 52), (uint)(c.V0));
            }
            // Spawning continues only while the halfword at S0 lies within [record+0, record+2]
            // inclusive. With bounds 100 and 300, a value of 300 passes and 301 skips to the
            // epilogue.
            c.V1 = (uint)((short)m.ReadU16((uint)(c.S0)));
            c.V0 = (uint)((short)m.ReadU16((uint)(c.S2)));
            c.V0 = (uint)(((int)(uint)(c.V1)) < ((int)(uint)(c.V0)) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((short)m.ReadU16((uint)(c.S2 + 2)));
                c.V0 = (uint)(((int)(uint)(c.V0)) < ((int)(uint)(c.V1)) ? 1 : 0);
                if (c.V0 == 0)
                {
                    // A second gate requires the halfword 13278 past the other base to lie in
                    // 32..192. Values below 32 only compute a flag and fall through to the
                    // epilogue.
                    c.A0 = (uint)(2147942400L);
                    c.A0 = (uint)(c.A0 + 13278L);
                    c.V1 = (uint)((short)m.ReadU16((uint)(c.A0)));
                    c.V0 = (uint)(((int)(uint)(c.V1)) < 32 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)(((int)(uint)(c.V1)) < 193 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)(((int)(uint)(c.V1)) < 193 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            // The countdown at +124 is decremented and stored through l_L1 while
                            // nonzero. At zero a spawn is attempted, with A0 now the start address
                            // of the range handed to the allocator.
                            c.V0 = m.ReadU16((uint)(c.S1 + 124));
                            if (c.V0 == 0)
                            {
                                c.A0 = (uint)(c.A0 + 24058L);
                            }
                            else
                            {
                                c.A0 = (uint)(c.A0 + 24058L);
                                c.V0 = m.ReadU16((uint)(c.S1 + 124));
                                c.V0 = (uint)(c.V0 - 1);
                                goto l_L1;
                            }
c.V0 = (uint)((short)m.ReadU16((uint)(c.S2 + 6)));
                            // The end of the range is A0 + 188*count: ((3n<<4)-n)<<2 = 47n*4. A
                            // count of 4 therefore spans 752 bytes. RNO0_AllocEntity returns a
                            // slot or 0 in V0, which is kept in S0.
                            c.A1 = (uint)(c.V0 << 1);
                            c.A1 = (uint)(c.A1 + c.V0);
                            c.A1 = (uint)(c.A1 << 4);
                            c.A1 = (uint)(c.A1 - c.V0);
                            c.A1 = (uint)(c.A1 << 2);
                            c.A1 = (uint)(c.A1 + c.A0);
                            c.RA = (uint)(2149393912L);
                            Recompiled.SoTN_rno0.RNO0_AllocEntity(c, ((IMemory)(m)));
                            c.S0 = (uint)(c.V0);
                            if (c.S0 != 0)
                            {
                                // A successful slot is first passed to DestroyEntity_rno0 and only
                                // then filled. rand()&15 gives 0..15, and values below the
                                // threshold at record+8 choose 78 at +38 plus the first address at
                                // +40; otherwise 77 and the second address are used. A threshold
                                // of 4 picks 78 in 4 of 16 cases.
                                c.A0 = (uint)(c.S0);
                                c.RA = (uint)(2149393932L);
                                Recompiled.SoTN_rno0.DestroyEntity_rno0(c, ((IMemory)(m)));
                                c.RA = (uint)(2149393940L);
                                Recompiled.SoTN_main.rand(c, ((IMemory)(m)));
                                c.V1 = (uint)((short)m.ReadU16((uint)(c.S2 + 8)));
                                c.V0 = (uint)(c.V0 & 15);
                                c.V0 = (uint)(((int)(uint)(c.V0)) < ((int)(uint)(c.V1)) ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = (uint)(78);
                                }
                                else
                                {
                                    c.V0 = (uint)(78);
                                    m.WriteU16((uint)(c.S0 + 38), (ushort)(c.V0));
                                    c.V0 = (uint)(2149384192L);
                                    c.V0 = (uint)(c.V0 + 9876L);
                                    m.WriteU32((uint)(c.S0 + 40), (uint)(c.V0));
                                    goto l_L0;
                                }
c.V0 = (uint)(77);
                                m.WriteU16((uint)(c.S0 + 38), (ushort)(c.V0));
                                c.V0 = (uint)(2149384192L);
                                c.V0 = (uint)(c.V0 + 9912L);
                                m.WriteU32((uint)(c.S0 + 40), (uint)(c.V0));
l_L0:
                                c.V0 = m.ReadU16((uint)(c.S2 + 10));
                                m.WriteU16((uint)(c.S0 + 36), (ushort)(c.V0));
                                c.V0 = m.ReadU16((uint)(c.S2 + 4));
                                m.WriteU16((uint)(c.S1 + 124), (ushort)(c.V0));
                                goto l_L2;
                            }
                            // A failed allocation sets the countdown to 1. The next call
                            // decrements it to 0 and the call after retries, so retries happen
                            // every second call.
                            c.V0 = m.ReadU16((uint)(c.S1 + 124));
                            c.V0 = (uint)(c.V0 + 1);
l_L1:
                            m.WriteU16((uint)(c.S1 + 124), (ushort)(c.V0));
                        }
                    }
                }
            }
        }
l_L2:
        c.RA = m.ReadU32((uint)(c.SP + 28));
        c.S2 = m.ReadU32((uint)(c.SP + 24));
        c.S1 = m.ReadU32((uint)(c.SP + 20));
        c.S0 = m.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)(c.SP + 32);
    }

    /// <summary>
    /// Writes 1 to the halfword at A0+48 and then runs RNO0_EntityMedusaHeadBlue on the same
    /// entity, since A0 is left untouched. That value makes the initialization path choose the
    /// +3084 argument. Only RA is saved in the 24-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D2694(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        c.SP = (uint)(c.SP - 24);
        c.V0 = (uint)(1);
        m.WriteU32((uint)(c.SP + 16), (uint)(c.RA));
        m.WriteU16((uint)(c.A0 + 48), (ushort)(c.V0));
        c.RA = (uint)(2149394088L);
        Recompiled.SoTN_rno0.RNO0_EntityMedusaHeadBlue(c, ((IMemory)(m)));
        c.RA = m.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)(c.SP + 24);
    }

    /// <summary>
    /// Each call either handles flag 256 through Dispatcher.Call, initializes the entity from a
    /// table, or updates the word at +12 with the signed halfword at +128. S1 points at the shared
    /// block, and its halfwords at +2, +6 and +20 steer initialization.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_EntityMedusaHeadBlue(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        c.SP = (uint)(c.SP - 32);
        m.WriteU32((uint)(c.SP + 16), (uint)(c.S0));
        c.S0 = (uint)(c.A0);
        m.WriteU32((uint)(c.SP + 24), (uint)(c.RA));
        m.WriteU32((uint)(c.SP + 20), (uint)(c.S1));
        c.V0 = m.ReadU32((uint)(c.S0 + 52));
        c.S1 = (uint)(2147942400L);
        c.S1 = (uint)(c.S1 + 13272L);
        c.V0 = (uint)(c.V0 & 256);
        // With flag 256 set, a fixed address is dispatched with A0 and A1 both zero, and the call
        // jumps to the restore at l_L3.
        if (c.V0 == 0)
        {
            c.A0 = (uint)(0);
        }
        else
        {
            c.A0 = (uint)(0);
            c.A1 = (uint)(0);
            c.RA = (uint)(2149394156L);
            Dispatcher.Call(c, ((IMemory)(m)), (uint)(2149299128L));
            goto l_L3;
        }
// A nonzero halfword at +44 selects the update path, which dispatches a fixed address with the
// entity in A1 before adjusting the entity's own fields.
c.V0 = m.ReadU16((uint)(c.S0 + 44));
        if (c.V0 != 0)
        {
            c.A0 = (uint)(2149056512L);
            c.A0 = (uint)(c.A0 + 13236L);
            c.A1 = (uint)(c.S0);
            c.RA = (uint)(2149394196L);
            Dispatcher.Call(c, ((IMemory)(m)), (uint)(2149296236L));
            c.V0 = m.ReadU32((uint)(c.S0 + 12));
            // The halfword at +86 advances by 2 only while the word at +12 is positive.
            if (((int)(c.V0)) > 0)
            {
                c.V0 = m.ReadU16((uint)(c.S0 + 86));
                c.V0 = (uint)(c.V0 + 2);
                m.WriteU16((uint)(c.S0 + 86), (ushort)(c.V0));
            }
            // The word at +12 accumulates the signed halfword at +128. Once its magnitude exceeds
            // 163839 (131072|32767), that halfword is negated so the word swings back. With a step
            // of 10240, 150000 becomes 160240 with no flip, then 170480, which flips the sign.
            c.V0 = (uint)((short)m.ReadU16((uint)(c.S0 + 128)));
            c.V1 = m.ReadU32((uint)(c.S0 + 12));
            c.V0 = (uint)(c.V0 + c.V1);
            c.V1 = (uint)(c.V0);
            if (((int)(c.V1)) >= 0)
            {
                m.WriteU32((uint)(c.S0 + 12), (uint)(c.V1));
            }
            else
            {
                m.WriteU32((uint)(c.S0 + 12), (uint)(c.V1));
                c.V1 = (uint)(0 - c.V1);
            }
            c.V0 = (uint)(131072);
            c.V0 = (uint)(c.V0 | 32767);
            c.V0 = (uint)(((int)(uint)(c.V0)) < ((int)(uint)(c.V1)) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = m.ReadU16((uint)(c.S0 + 128));
                c.V0 = (uint)(0 - c.V0);
                m.WriteU16((uint)(c.S0 + 128), (ushort)(c.V0));
            }
            c.RA = (uint)(2149394304L);
            Recompiled.SoTN_rno0.func_801BAAF0(c, ((IMemory)(m)));
        }
        else
        {
            // The halfword at +48 picks the table address passed to RNO0_InitializeEntity: +3084
            // when nonzero and +3072 when zero.
            c.V0 = m.ReadU16((uint)(c.S0 + 48));
            c.A0 = (uint)(2149056512L);
            c.A0 = (uint)(c.A0 + 3084L);
            if (c.V0 == 0)
            {
                c.A0 = (uint)(2149056512L);
                c.A0 = (uint)(c.A0 + 3072L);
            }
            c.RA = (uint)(2149394348L);
            Recompiled.SoTN_rno0.RNO0_InitializeEntity(c, ((IMemory)(m)));
            c.V0 = m.ReadU16((uint)(c.S1 + 6));
            m.WriteU16((uint)(c.S0 + 6), (ushort)(c.V0));
            // The entry index comes from the halfword at S1+2: below 80 gives entry 1, and 177 or
            // more gives entry 0. For 80..176, rand()&3 == 0 uses the halfword at S1+20 unmasked;
            // otherwise (S1+20 + 1)&1 is used, so a value of 0 gives entry 1. V1 ends up holding
            // the index times 8.
            c.A0 = (uint)((short)m.ReadU16((uint)(c.S1 + 2)));
            c.V0 = (uint)(((int)(uint)(c.A0)) < 80 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V1 = (uint)(0);
            }
            else
            {
                c.V1 = (uint)(0);
                c.V1 = (uint)(1);
                goto l_L0;
            }
c.V0 = (uint)(((int)(uint)(c.A0)) < 177 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V1 = (uint)(c.V1 << 3);
                goto l_L1;
            }
c.V1 = (uint)(c.V1 << 3);
            c.RA = (uint)(2149394408L);
            Recompiled.SoTN_main.rand(c, ((IMemory)(m)));
            c.V0 = (uint)(c.V0 & 3);
            if (c.V0 == 0)
            {
                c.V1 = m.ReadU16((uint)(c.S1 + 20));
                c.V1 = (uint)(c.V1 << 3);
                goto l_L1;
            }
            c.V0 = m.ReadU16((uint)(c.S1 + 20));
            c.V0 = (uint)(c.V0 + 1);
            c.V1 = (uint)(c.V0 & 1);
l_L0:
            c.V1 = (uint)(c.V1 << 3);
l_L1:
            c.At = (uint)(2149056512L);
            c.At = (uint)(c.At + c.V1);
            c.V0 = m.ReadU16((uint)(c.At + 13248));
            m.WriteU16((uint)(c.S0 + 2), (ushort)(c.V0));
            c.At = (uint)(2149056512L);
            c.At = (uint)(c.At + c.V1);
            c.V0 = m.ReadU32((uint)(c.At + 13244));
            m.WriteU32((uint)(c.S0 + 8), (uint)(c.V0));
            c.At = (uint)(2149056512L);
            c.At = (uint)(c.At + c.V1);
            c.V0 = m.ReadU16((uint)(c.At + 13250));
            m.WriteU16((uint)(c.S0 + 20), (ushort)(c.V0));
            c.RA = (uint)(2149394512L);
            // With r = Random_rno0()&15, the word at +12 starts at 163840 - ((5r)<<12) = 163840 -
            // 20480r.
            Recompiled.SoTN_rno0.Random_rno0(c, ((IMemory)(m)));
            c.A0 = (uint)(131072);
            c.A0 = (uint)(c.A0 | 32768);
            c.V0 = (uint)(c.V0 & 15);
            c.V1 = (uint)(c.V0 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 12);
            c.A0 = (uint)(c.A0 - c.V1);
            // A positive start value gets a step of -10240 (4294957056 truncated to 16 bits), and
            // zero or negative gets +10240. For example r=3 gives 102400 with -10240, r=8 gives 0
            // with +10240 and r=15 gives -143360 with +10240.
            if (((int)(c.A0)) <= ((int)(0)))
            {
                m.WriteU32((uint)(c.S0 + 12), (uint)(c.A0));
            }
            else
            {
                m.WriteU32((uint)(c.S0 + 12), (uint)(c.A0));
                c.V0 = (uint)(4294957056L);
                goto l_L2;
            }
c.V0 = (uint)(10240);
l_L2:
            m.WriteU16((uint)(c.S0 + 128), (ushort)(c.V0));
        }
l_L3:
        c.RA = m.ReadU32((uint)(c.SP + 24));
        c.S1 = m.ReadU32((uint)(c.SP + 20));
        c.S0 = m.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)(c.SP + 32);
    }

    /// <summary>
    /// A leaf function with no frame that returns 1 in V0 only when both halfword pairs are close:
    /// |global 13274 - A0+2| below 25 and |global 13278 - A0+6| below 33. Otherwise it returns 0.
    /// Each difference is truncated to 16 bits and sign-extended before the absolute value is
    /// taken.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D289C_rno0(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        c.V0 = (uint)(2147942400L);
        c.V0 = m.ReadU16((uint)(c.V0 + 13274));
        c.V1 = m.ReadU16((uint)(c.A0 + 2));
        c.V0 = (uint)(c.V0 - c.V1);
        c.V0 = (uint)(c.V0 << 16);
        c.V0 = (uint)(((int)c.V0) >> 16);
        if (((int)(c.V0)) < 0)
        {
            c.V0 = (uint)(0 - c.V0);
        }
        c.V0 = (uint)(c.V0 << 16);
        c.V0 = (uint)(((int)c.V0) >> 16);
        c.V0 = (uint)(((int)(uint)(c.V0)) < 25 ? 1 : 0);
        // A first difference of 30 already returns 0, without reading the second pair.
        if (c.V0 == 0)
        {
            c.V0 = (uint)(0);
            return;
        }
        c.V0 = (uint)(0);
        c.V0 = (uint)(2147942400L);
        c.V0 = m.ReadU16((uint)(c.V0 + 13278));
        c.V1 = m.ReadU16((uint)(c.A0 + 6));
        c.V0 = (uint)(c.V0 - c.V1);
        c.V0 = (uint)(c.V0 << 16);
        c.V0 = (uint)(((int)c.V0) >> 16);
        if (((int)(c.V0)) < 0)
        {
            c.V0 = (uint)(0 - c.V0);
        }
        c.V0 = (uint)(c.V0 << 16);
        c.V0 = (uint)(((int)c.V0) >> 16);
        // For example, values 200 and 168 differ by 32, which passes; 167 differs by 33, which
        // fails.
        c.V0 = (uint)(((int)(uint)(c.V0)) < 33 ? 1 : 0);
    }

}
