using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo5
{
    /// <summary>
    /// Per-call intro sequence for the entity at A0. The step at offset 44 picks a handler through
    /// a 15-entry table, and steps of 15 or more do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A62B4_bo5(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 2149253120u;
        c.V0 = a.ReadU32(c.V0 + 21816u);
        c.SP = c.SP - 32u;
        a.WriteU32((c.SP + 16u), c.S0);
        c.S0 = c.A0;
        a.WriteU32((c.SP + 20u), c.S1);
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 12420u;
        if (c.V0 == 0u)
        {
            a.WriteU32((c.SP + 24u), c.RA);
        }
        else
        {
            a.WriteU32((c.SP + 24u), c.RA);
            c.V0 = a.ReadU16(c.S0 + 44u);
            // While the word at 21816 is nonzero, any step below 13 is passed to func_801AAC0C
            // with 13. The step is re-read afterwards, so the table sees any change that call
            // makes.
            c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = 13u;
                c.RA = 2149212920u;
                func_801AAC0C(c, m);
            }
        }
        c.V1 = a.ReadU16(c.S0 + 44u);
        c.V0 = (uint)(c.V1 < 15u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            // The entry address is base + step*4 - 1792. An entry matching no known target goes
            // through the dispatcher, and this method then returns.
            c.V0 = a.ReadU32(c.At - 1792u);
            uint bo5_jtbl_2149187584_0 = c.V0;
            if (bo5_jtbl_2149187584_0 <= 2149213268u)
            {
                if (bo5_jtbl_2149187584_0 <= 2149213052u)
                {
                    if (bo5_jtbl_2149187584_0 == 2149212964u) goto L0;
                    if (bo5_jtbl_2149187584_0 == 2149213036u) goto L1;
                    if (bo5_jtbl_2149187584_0 == 2149213052u) goto L2;
                }
                else if (bo5_jtbl_2149187584_0 <= 2149213156u)
                {
                    if (bo5_jtbl_2149187584_0 == 2149213100u) goto L4;
                    if (bo5_jtbl_2149187584_0 == 2149213156u) goto L5;
                }
                else
                {
                    if (bo5_jtbl_2149187584_0 == 2149213212u) goto L6;
                    if (bo5_jtbl_2149187584_0 == 2149213268u) goto L7;
                }
            }
            else if (bo5_jtbl_2149187584_0 <= 2149213492u)
            {
                if (bo5_jtbl_2149187584_0 <= 2149213380u)
                {
                    if (bo5_jtbl_2149187584_0 == 2149213324u) goto L8;
                    if (bo5_jtbl_2149187584_0 == 2149213380u) goto L9;
                }
                else
                {
                    if (bo5_jtbl_2149187584_0 == 2149213436u) goto L10;
                    if (bo5_jtbl_2149187584_0 == 2149213492u) goto L11;
                }
            }
            else if (bo5_jtbl_2149187584_0 <= 2149213604u)
            {
                if (bo5_jtbl_2149187584_0 == 2149213548u) goto L12;
                if (bo5_jtbl_2149187584_0 == 2149213604u) goto L13;
            }
            else
            {
                if (bo5_jtbl_2149187584_0 == 2149213660u) goto L14;
                if (bo5_jtbl_2149187584_0 == 2149213704u) goto L15;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1120u;
            c.RA = 2149212980u;
            BO5_InitializeEntity(c, m);
            // Only the low 16 bits, 32772, are stored.
            c.V0 = 4294934532u;
            a.WriteU16((c.S0 + 84u), (ushort)(c.V0));
            c.V0 = 1u;
            a.WriteU16((c.S0 + 86u), (ushort)(c.V0));
            c.V0 = 80u;
            a.WriteU16((c.S0 + 90u), (ushort)(c.V0));
            c.V0 = 544u;
            a.WriteU16((c.S0 + 22u), (ushort)(c.V0));
            a.WriteU16((c.S0 + 60u), (ushort)(0));
            // Offset 2 becomes 448 minus the halfword at offset 10 of the record at S1, truncated
            // to 16 bits. A value of 192 there gives 256.
            c.V1 = a.ReadU16(c.S1 + 10u);
            c.V0 = 448u;
            c.V0 = c.V0 - c.V1;
            a.WriteU16((c.S0 + 2u), (ushort)(c.V0));
            goto L16;
            L1:
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 21992u);
            c.V0 = c.V0 & 4u;
            goto L3;
            L2:
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 21992u);
            c.V1 = 2u;
            a.WriteU16((c.S0 + 86u), (ushort)(c.V1));
            c.V0 = c.V0 & 8u;
            L3:
            if (c.V0 == 0u) goto L16;
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            a.WriteU16((c.S0 + 44u), (ushort)(c.V0));
            goto L16;
            L4:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3108u;
            c.A1 = c.S0;
            c.RA = 2149213116u;
            BO5_AnimateEntity(c, m);
            // Each of these handlers animates, then passes n to func_801AAC0C once bit n of the
            // word at 21992 is set. Here bit 4 (16) pairs with 4, running up to bit 13 (8192) with
            // 13.
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 21992u);
            c.V0 = c.V0 & 16u;
            if (c.V0 == 0u) goto L16;
            c.A0 = 4u;
            c.RA = 2149213148u;
            func_801AAC0C(c, m);
            goto L16;
            L5:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3144u;
            c.A1 = c.S0;
            c.RA = 2149213172u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 21992u);
            c.V0 = c.V0 & 32u;
            if (c.V0 == 0u) goto L16;
            c.A0 = 5u;
            c.RA = 2149213204u;
            func_801AAC0C(c, m);
            goto L16;
            L6:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3164u;
            c.A1 = c.S0;
            c.RA = 2149213228u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 21992u);
            c.V0 = c.V0 & 64u;
            if (c.V0 == 0u) goto L16;
            c.A0 = 6u;
            c.RA = 2149213260u;
            func_801AAC0C(c, m);
            goto L16;
            L7:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3180u;
            c.A1 = c.S0;
            c.RA = 2149213284u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 21992u);
            c.V0 = c.V0 & 128u;
            if (c.V0 == 0u) goto L16;
            c.A0 = 7u;
            c.RA = 2149213316u;
            func_801AAC0C(c, m);
            goto L16;
            L8:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3188u;
            c.A1 = c.S0;
            c.RA = 2149213340u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 21992u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) goto L16;
            c.A0 = 8u;
            c.RA = 2149213372u;
            func_801AAC0C(c, m);
            goto L16;
            L9:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3204u;
            c.A1 = c.S0;
            c.RA = 2149213396u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 21992u);
            c.V0 = c.V0 & 512u;
            if (c.V0 == 0u) goto L16;
            c.A0 = 9u;
            c.RA = 2149213428u;
            func_801AAC0C(c, m);
            goto L16;
            L10:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3216u;
            c.A1 = c.S0;
            c.RA = 2149213452u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 21992u);
            c.V0 = c.V0 & 1024u;
            if (c.V0 == 0u) goto L16;
            c.A0 = 10u;
            c.RA = 2149213484u;
            func_801AAC0C(c, m);
            goto L16;
            L11:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3224u;
            c.A1 = c.S0;
            c.RA = 2149213508u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 21992u);
            c.V0 = c.V0 & 2048u;
            if (c.V0 == 0u) goto L16;
            c.A0 = 11u;
            c.RA = 2149213540u;
            func_801AAC0C(c, m);
            goto L16;
            L12:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3240u;
            c.A1 = c.S0;
            c.RA = 2149213564u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 21992u);
            c.V0 = c.V0 & 4096u;
            if (c.V0 == 0u) goto L16;
            c.A0 = 12u;
            c.RA = 2149213596u;
            func_801AAC0C(c, m);
            goto L16;
            L13:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3264u;
            c.A1 = c.S0;
            c.RA = 2149213620u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32(c.V0 + 21992u);
            c.V0 = c.V0 & 8192u;
            if (c.V0 == 0u) goto L16;
            c.A0 = 13u;
            c.RA = 2149213652u;
            func_801AAC0C(c, m);
            goto L16;
            L14:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3276u;
            c.A1 = c.S0;
            c.RA = 2149213676u;
            BO5_AnimateEntity(c, m);
            // func_801AAC0C runs with 14, and offset 8 receives 49152, only on a call where
            // BO5_AnimateEntity returns zero.
            if (c.V0 != 0u)
            {
                c.V0 = 49152u;
                goto L16;
            }
            c.V0 = 49152u;
            a.WriteU32((c.S0 + 8u), c.V0);
            c.A0 = 14u;
            c.RA = 2149213696u;
            func_801AAC0C(c, m);
            goto L16;
            L15:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3284u;
            c.A1 = c.S0;
            c.RA = 2149213720u;
            BO5_AnimateEntity(c, m);
            c.RA = 2149213728u;
            func_801AA380(c, m);
            // Offset 2 is compared as signed. Once it reaches 273, bit 2 of the shared word at
            // 21992 is set and the entity is destroyed.
            c.V0 = (uint)(short)(a.ReadU16(c.S0 + 2u));
            c.V0 = (uint)((int)c.V0 < 273 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 2149253120u;
                c.V0 = a.ReadU32(c.V0 + 21992u);
                c.V0 = c.V0 | 2u;
                c.At = 2149253120u;
                a.WriteU32((c.At + 21992u), c.V0);
                c.A0 = c.S0;
                c.RA = 2149213780u;
                DestroyEntity_bo5(c, m);
            }
        }
        L16:
        c.RA = a.ReadU32((c.SP + 24u));
        c.S1 = a.ReadU32((c.SP + 20u));
        c.S0 = a.ReadU32((c.SP + 16u));
        c.SP = c.SP + 32u;
    }
    
    /// <summary>
    /// Moves every edge of the quad at A0 outward by A1, and inward when A1 is negative. Only
    /// offsets 32, 44, 22 and 46 are read. Offsets 8, 20, 10 and 34 are overwritten with those
    /// values, so each pair must already match. Example: x 100..120 with A1 = 2 becomes 98..122.
    /// Results wrap at 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A666C(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = a.ReadU16(c.A0 + 32u);
        c.A2 = a.ReadU16(c.A0 + 44u);
        c.V1 = a.ReadU16(c.A0 + 22u);
        c.A3 = a.ReadU16(c.A0 + 46u);
        c.V0 = c.V0 - c.A1;
        c.A2 = c.A2 + c.A1;
        c.V1 = c.V1 - c.A1;
        c.A3 = c.A3 + c.A1;
        a.WriteU16((c.A0 + 32u), (ushort)(c.V0));
        a.WriteU16((c.A0 + 8u), (ushort)(c.V0));
        a.WriteU16((c.A0 + 44u), (ushort)(c.A2));
        a.WriteU16((c.A0 + 20u), (ushort)(c.A2));
        a.WriteU16((c.A0 + 22u), (ushort)(c.V1));
        a.WriteU16((c.A0 + 10u), (ushort)(c.V1));
        a.WriteU16((c.A0 + 46u), (ushort)(c.A3));
        a.WriteU16((c.A0 + 34u), (ushort)(c.A3));
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A66B0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 2149253120u;
        c.V0 = a.ReadU32(c.V0 + 21816u);
        c.SP = c.SP - 40u;
        a.WriteU32((c.SP + 20u), c.S1);
        c.S1 = c.A0;
        a.WriteU32((c.SP + 28u), c.S3);
        c.S3 = c.A1;
        a.WriteU32((c.SP + 32u), c.RA);
        a.WriteU32((c.SP + 24u), c.S2);
        // A nonzero word at 21816 destroys the entity, but the step logic below still runs in the
        // same call.
        if (c.V0 == 0u)
        {
            a.WriteU32((c.SP + 16u), c.S0);
        }
        else
        {
            a.WriteU32((c.SP + 16u), c.S0);
            c.RA = 2149213924u;
            DestroyEntity_bo5(c, m);
        }
        c.V1 = a.ReadU16(c.S1 + 44u);
        c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 1728u);
            uint bo5_jtbl_2149187584_1 = c.V0;
            if (bo5_jtbl_2149187584_1 <= 2149214520u)
            {
                if (bo5_jtbl_2149187584_1 <= 2149214336u)
                {
                    if (bo5_jtbl_2149187584_1 == 2149213968u) goto L0;
                    if (bo5_jtbl_2149187584_1 == 2149214336u) goto L2;
                }
                else
                {
                    if (bo5_jtbl_2149187584_1 == 2149214400u) goto L3;
                    if (bo5_jtbl_2149187584_1 == 2149214464u) goto L4;
                    if (bo5_jtbl_2149187584_1 == 2149214520u) goto L5;
                }
            }
            else if (bo5_jtbl_2149187584_1 <= 2149214656u)
            {
                if (bo5_jtbl_2149187584_1 == 2149214628u) goto L6;
                if (bo5_jtbl_2149187584_1 == 2149214656u) goto L7;
            }
            else
            {
                if (bo5_jtbl_2149187584_1 == 2149214780u) goto L9;
                if (bo5_jtbl_2149187584_1 == 2149214836u) goto L10;
                if (bo5_jtbl_2149187584_1 == 2149214956u) goto L14;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            L0:
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 4u;
            c.RA = 2149213992u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits. At -1 the call ends before any
            // initialization and the step is unchanged, so this handler runs again next call.
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.S2 == c.V0) goto L15;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1144u;
            c.RA = 2149214028u;
            BO5_InitializeEntity(c, m);
            // The record address is the slot base plus index*52, built as ((3*i)*4 + i)*4, so
            // index 3 gives offset 156. Every handler below repeats this sequence, so they must
            // keep the same stride.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = 4294934528u;
            a.WriteU16((c.S1 + 84u), (ushort)(c.V0));
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            // The slot index is kept at offset 100 so later handlers can find the same record; bit
            // 23 of the word at offset 52 is also set.
            a.WriteU32((c.S1 + 100u), c.S2);
            c.V0 = c.V0 | c.V1;
            a.WriteU32((c.S1 + 52u), c.V0);
            c.V0 = c.S3 & 65535u;
            if (c.V0 != 0u)
            {
                c.A1 = 0u;
            }
            else
            {
                c.A1 = 0u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3312u;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 3344u;
                goto L1;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3328u;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 3360u;
            L1:
            c.T0 = 20u;
            c.V0 = c.S3 & 65535u;
            // The halfword table at 3376 is indexed by (variant*4 + i)*2, so variant 1 reads
            // entries 4..7.
            c.A2 = c.V0 << 2;
            c.A3 = 2149056512u;
            c.A3 = c.A3 + 3376u;
            // Walks nodes linked through the word at offset 0, starting from the record. The loop
            // always runs four times, so the chain must hold at least four nodes. Each pass sets
            // all four x halfwords to one table value and all four y halfwords to the next, so
            // every quad starts as a single point that func_801A666C later widens.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.A2 + c.A1;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.A3;
                a.WriteU16((c.S0 + 26u), (ushort)(c.T0));
                c.V0 = a.ReadU16(c.V0);
                a.WriteU16((c.S0 + 14u), (ushort)(c.V0));
                c.V0 = a.ReadU16(c.A0);
                // A0 moves 4 bytes per pass and V1 moves 4 bytes per pass (three inside, one at
                // the loop end), so each variant's tables hold 16 bytes. That is the gap between
                // 3312 and 3328 and between 3344 and 3360.
                c.A0 = c.A0 + 2u;
                a.WriteU16((c.S0 + 44u), (ushort)(c.V0));
                a.WriteU16((c.S0 + 32u), (ushort)(c.V0));
                a.WriteU16((c.S0 + 20u), (ushort)(c.V0));
                a.WriteU16((c.S0 + 8u), (ushort)(c.V0));
                c.V0 = a.ReadU16(c.A0);
                c.A1 = c.A1 + 1u;
                a.WriteU16((c.S0 + 46u), (ushort)(c.V0));
                a.WriteU16((c.S0 + 34u), (ushort)(c.V0));
                a.WriteU16((c.S0 + 22u), (ushort)(c.V0));
                a.WriteU16((c.S0 + 10u), (ushort)(c.V0));
                // Each table byte goes to two fields: the first to 36 and 12, the second to 25 and
                // 13, the third to 48 and 24, the fourth to 49 and 37.
                c.V0 = a.ReadU8(c.V1);
                c.V1 = c.V1 + 1u;
                a.WriteU8((c.S0 + 36u), (byte)(c.V0));
                a.WriteU8((c.S0 + 12u), (byte)(c.V0));
                c.V0 = a.ReadU8(c.V1);
                c.V1 = c.V1 + 1u;
                a.WriteU8((c.S0 + 25u), (byte)(c.V0));
                a.WriteU8((c.S0 + 13u), (byte)(c.V0));
                c.V0 = a.ReadU8(c.V1);
                c.V1 = c.V1 + 1u;
                a.WriteU8((c.S0 + 48u), (byte)(c.V0));
                a.WriteU8((c.S0 + 24u), (byte)(c.V0));
                c.V0 = a.ReadU8(c.V1);
                c.A0 = c.A0 + 2u;
                a.WriteU8((c.S0 + 49u), (byte)(c.V0));
                a.WriteU8((c.S0 + 37u), (byte)(c.V0));
                c.V0 = a.ReadU16(c.S1 + 36u);
                a.WriteU16((c.S0 + 50u), (ushort)(0));
                a.WriteU16((c.S0 + 38u), (ushort)(c.V0));
                c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0u) break;
                c.V1 = c.V1 + 1u;
            }
            c.V1 = c.V1 + 1u;
            // The counter must start at zero so the first timed step lasts exactly 8 calls.
            a.WriteU16((c.S1 + 124u), (ushort)(0));
            goto L15;
            L2:
            c.V1 = a.ReadU32(c.S1 + 100u);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = a.ReadU16(c.S1 + 124u);
            c.V1 = c.V1 & 1u;
            if (c.V1 == 0u)
            {
                c.S0 = c.V0 + c.A0;
                goto L12;
            }
            c.S0 = c.V0 + c.A0;
            c.A0 = c.S0;
            c.A1 = 1u;
            goto L11;
            L3:
            c.V0 = a.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = a.ReadU16(c.S1 + 124u);
            c.At = 2148007936u;
            c.At = c.At + c.V1;
            c.S0 = a.ReadU32(c.At + 28652u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
                goto L12;
            }
            c.A0 = c.S0;
            c.A1 = 1u;
            goto L11;
            L4:
            c.V0 = a.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V1;
            c.S0 = a.ReadU32(c.At + 28652u);
            c.A0 = a.ReadU32(c.S0);
            c.A1 = 1u;
            goto L11;
            L5:
            c.V0 = a.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V1;
            c.S0 = a.ReadU32(c.At + 28652u);
            c.S0 = a.ReadU32(c.S0);
            c.S0 = a.ReadU32(c.S0);
            c.A1 = 2u;
            c.A0 = c.S0;
            c.RA = 2149214588u;
            func_801A666C(c, m);
            c.V0 = a.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto L12;
            // On odd counts the top also moves up and the bottom down by one more. Over 8 calls
            // each side therefore widens by 16 and heightens by 20, which the L7 handler undoes
            // exactly.
            c.V0 = a.ReadU16(c.S0 + 22u);
            c.V1 = a.ReadU16(c.S0 + 46u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V1 + 1u;
            goto L8;
            L6:
            c.V0 = a.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 + 1u;
            a.WriteU16((c.S1 + 124u), (ushort)(c.V0));
            c.V0 = c.V0 & 65535u;
            // This step holds for 192 calls instead of 8.
            c.V0 = (uint)(c.V0 < 192u ? 1 : 0);
            goto L13;
            L7:
            c.V0 = a.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V1;
            c.S0 = a.ReadU32(c.At + 28652u);
            c.S0 = a.ReadU32(c.S0);
            c.S0 = a.ReadU32(c.S0);
            // A delta of -2 shrinks each side by 2; it wraps as unsigned and is truncated to 16
            // bits in func_801A666C.
            c.A1 = 4294967294u;
            c.A0 = c.S0;
            c.RA = 2149214724u;
            func_801A666C(c, m);
            c.V0 = a.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto L12;
            c.V0 = a.ReadU16(c.S0 + 22u);
            c.V1 = a.ReadU16(c.S0 + 46u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 - 1u;
            L8:
            a.WriteU16((c.S0 + 22u), (ushort)(c.V0));
            a.WriteU16((c.S0 + 10u), (ushort)(c.V0));
            a.WriteU16((c.S0 + 46u), (ushort)(c.V1));
            a.WriteU16((c.S0 + 34u), (ushort)(c.V1));
            goto L12;
            L9:
            c.V0 = a.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V1;
            c.S0 = a.ReadU32(c.At + 28652u);
            c.A0 = a.ReadU32(c.S0);
            c.A1 = 4294967295u;
            goto L11;
            L10:
            c.V0 = a.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = a.ReadU16(c.S1 + 124u);
            c.At = 2148007936u;
            c.At = c.At + c.V1;
            c.S0 = a.ReadU32(c.At + 28652u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
                goto L12;
            }
            c.A0 = c.S0;
            c.A1 = 4294967295u;
            L11:
            c.RA = 2149214904u;
            func_801A666C(c, m);
            // Shared tail: counts one call, and after 8 calls clears the counter and advances the
            // step. The odd-count checks above see counts 0..7, so they fire four times per step.
            L12:
            c.V0 = a.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 + 1u;
            a.WriteU16((c.S1 + 124u), (ushort)(c.V0));
            c.V0 = c.V0 & 65535u;
            c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
            L13:
            if (c.V0 != 0u) goto L15;
            c.V0 = a.ReadU16(c.S1 + 44u);
            a.WriteU16((c.S1 + 124u), (ushort)(0));
            c.V0 = c.V0 + 1u;
            a.WriteU16((c.S1 + 44u), (ushort)(c.V0));
            goto L15;
            L14:
            c.V1 = a.ReadU32(c.S1 + 100u);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = a.ReadU16(c.S1 + 124u);
            c.V1 = c.V1 & 1u;
            if (c.V1 == 0u)
            {
                c.S0 = c.V0 + c.A0;
            }
            else
            {
                c.S0 = c.V0 + c.A0;
                c.A0 = c.S0;
                c.A1 = 4294967295u;
                c.RA = 2149215020u;
                func_801A666C(c, m);
            }
            c.V0 = a.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 + 1u;
            a.WriteU16((c.S1 + 124u), (ushort)(c.V0));
            c.V0 = c.V0 & 65535u;
            c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
            // After 8 calls the entity is destroyed instead of advancing.
            if (c.V0 == 0u)
            {
                c.A0 = c.S1;
                c.RA = 2149215060u;
                DestroyEntity_bo5(c, m);
            }
        }
        L15:
        c.RA = a.ReadU32((c.SP + 32u));
        c.S3 = a.ReadU32((c.SP + 28u));
        c.S2 = a.ReadU32((c.SP + 24u));
        c.S1 = a.ReadU32((c.SP + 20u));
        c.S0 = a.ReadU32((c.SP + 16u));
        c.SP = c.SP + 40u;
    }
    
    /// <summary>
    /// Runs func_801A66B0 with variant 0: tables at 3312 and 3344, and entries 0..3 at 3376.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A6B74(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        a.WriteU32((c.SP + 16u), c.RA);
        c.A1 = 0u;
        c.RA = 2149215108u;
        func_801A66B0(c, m);
        c.RA = a.ReadU32((c.SP + 16u));
        c.SP = c.SP + 24u;
    }
    
    /// <summary>
    /// Runs func_801A66B0 with variant 1: tables at 3328 and 3360, and entries 4..7 at 3376.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A6B94(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        a.WriteU32((c.SP + 16u), c.RA);
        c.A1 = 1u;
        c.RA = 2149215140u;
        func_801A66B0(c, m);
        c.RA = a.ReadU32((c.SP + 16u));
        c.SP = c.SP + 24u;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_bo5(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Advances the seed to seed*16843009 + 1 modulo 2^32, built as (seed*257) plus that value
        // shifted left by 16. The new seed is stored and its top 8 bits are returned, so the
        // result is always 0..255. Example: seed 1 becomes 16843010 and 1 is returned.
        c.V1 = 2148073472u;
        c.V1 = a.ReadU32(c.V1 + 30904u);
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.At = 2148073472u;
        a.WriteU32((c.At + 30904u), c.V0);
        c.V0 = c.V0 >> 24;
    }

#if false // Left out of the build (see README): needs BO5_Update_Impl, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_Update(CpuContext c, IMemory m)
    {
        // The stage update runs only when the widescreen pre-hook returns true; false skips it for
        // this call.
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
        BO5_Update_Impl(c, m);
    }
#endif
}
