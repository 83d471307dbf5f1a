/*
 * Runs one frame of an entity's state machine. The entity pointer arrives in A0 and is kept in S3
 * for the whole call; the u16 at +44 picks the main state and the u16 at +46 picks a sub-step.
 * Each state advances counters, spawns helper entities, or rewrites a linked list of records
 * reached through the pointers at +124 and +128. Most states end at a shared tail that, while the
 * s16 at +142 is nonzero, moves the first two records and the child slot at +188 around the
 * entity's +2/+6 positions using rcos and rsin. Two paths instead spawn another entity, play a
 * positional sound and destroy this one.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te1 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801D7238(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    // Reserves a 48-byte frame and saves RA and S0–S3 in it; L_Return reloads them in the same
    // slots. S3 takes A0 between the saves, so the caller's S3 is stored first.
    c.SP -= 48;
    a.WriteU32((uint)(c.SP + (sbyte)36), (uint)c.S3);
    c.S3 = c.A0;
    a.WriteU32((uint)(c.SP + (sbyte)40), (uint)c.RA);
    a.WriteU32((uint)(c.SP + (sbyte)32), (uint)c.S2);
    a.WriteU32((uint)(c.SP + (sbyte)28), (uint)c.S1);
    a.WriteU32((uint)(c.SP + (sbyte)24), (uint)c.S0);
    // When flag bit 256 at +52 is set and the state is below 8, the routine at 0x801C4578 is
    // called with 8 before the state dispatch. The state is read again afterwards, so that call
    // may change which case runs.
    c.V0 = (uint)(int)a.ReadS32((uint)(c.S3 + 52));
    c.V0 = c.V0 & 256;
    if (c.V0 != 0) {
        c.V0 = a.ReadU16((uint)(c.S3 + (sbyte)44));
        c.V0 = (uint)((c.V0 < 8) ? 1 : 0);
        if (c.V0 != 0) {
            c.A0 = 8;
            c.RA = 0x801D7284;
            Dispatcher.Call(c, m, 0x801C4578);
        }
    }
    // Only states 0–8 go through the jump table, which is indexed by state × 4 from 0x801C0000 −
    // 4756. States 9 and above skip every case and go straight to the shared tail at L_801D7998.
    c.V1 = a.ReadU16((uint)(c.S3 + (sbyte)44));
    c.V0 = (uint)((c.V1 < 9) ? 1 : 0);
    if (c.V0 == 0) {
        c.V0 = (uint)(int)(c.V1 << 2);
    } else {
    c.V0 = (uint)(int)(c.V1 << 2);
    c.At = 0x801C0000;
    c.At += c.V0;
    c.V0 = (uint)(int)a.ReadS32((uint)(c.At - 4756));
    switch (c.V0) {
    case 0x801D72B0: goto L_801D72B0;
    case 0x801D73F0: goto L_801D73F0;
    case 0x801D741C: goto L_801D741C;
    case 0x801D74A0: goto L_801D74A0;
    case 0x801D76E8: goto L_801D76E8;
    case 0x801D7700: goto L_801D7700;
    case 0x801D774C: goto L_801D774C;
    case 0x801D7998: goto L_801D7998;
    // Any table value not listed is called through the dispatcher, and the method then returns at
    // once from that point.
    default:
        Dispatcher.Call(c, m, c.V0);
        return;
    }
// State 0: initializes the entity from the table at 0x80180000 + 3176, then sets +16 to 1 and +18
// to 0xFFF9, the 16-bit form of −7.
L_801D72B0:
    c.A0 = 0x80180000;
    c.A0 += 3176;
    c.RA = 0x801D72C0;
    TE1_InitializeEntity(c, m);
    c.A0 = 4;
    c.V0 = 1;
    a.WriteU16((uint)(c.S3 + (sbyte)16), (ushort)c.V0);
    c.V0 = 0xfffffff9;
    a.WriteU16((uint)(c.S3 + (sbyte)18), (ushort)c.V0);
    // Calls the function pointer stored at 0x80040000 − 14668 with A0 = 4 and A1 = 3. The low 16
    // bits of the result, sign-extended, become an index; −1 destroys the entity without playing a
    // sound.
    c.V0 = 0x80040000;
    c.V0 = (uint)(int)a.ReadS32((uint)(c.V0 - 14668));
    c.A1 = 3;
    c.RA = 0x801D72E8;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = (uint)(int)(c.V0 << 16);
    c.A0 = (uint)(((int)c.V0 >> 16));
    c.V0 = 0xffffffff;
    if (c.A0 == c.V0) {
        c.V0 = (uint)(int)(c.A0 << 1);
        goto L_801D7988;
    }
    // The shift-and-add chain computes index × 52: ((i·2 + i)·4 + i)·4. For example, index 2 gives
    // 104, so A1 = 0x80086A9C + 104. The index is kept at +100, the record address at +124, and
    // bit 0x800000 is set in the flags at +52.
    c.V0 = (uint)(int)(c.A0 << 1);
    c.V0 += c.A0;
    c.V0 = (uint)(int)(c.V0 << 2);
    c.V0 += c.A0;
    c.V0 = (uint)(int)(c.V0 << 2);
    c.V1 = 0x80080000;
    c.V1 += 27292;
    c.A1 = (uint)((int)c.V0 + (int)c.V1);
    c.S2 = 0;
    c.T4 = 20;
    c.T3 = 592;
    c.T0 = 72;
    c.A3 = 128;
    c.A2 = 34;
    c.T2 = 65535;
    c.T1 = 8;
    c.V0 = (uint)(int)a.ReadS32((uint)(c.S3 + 52));
    c.V1 = 8388608;
    a.WriteU32((uint)(c.S3 + 100), (uint)c.A0);
    a.WriteU32((uint)(c.S3 + 124), (uint)c.A1);
    c.V0 |= c.V1;
    a.WriteU32((uint)(c.S3 + 52), (uint)c.V0);
// Fills the first two records of the list. Each record's next pointer is at offset 0, and S2
// counts 0→2. The +38 field gets the entity's +36 plus 65535, which truncates to value − 1 as a
// u16 (5 + 65535 = 65540 → 4).
L_InitPrimLoop:
    Interrupts.Poll(c, m);
    a.WriteU16((uint)(c.A1 + (sbyte)26), (ushort)c.T4);
    a.WriteU16((uint)(c.A1 + (sbyte)14), (ushort)c.T3);
    a.WriteU8((uint)(c.A1 + (sbyte)36), (byte)c.T0);
    a.WriteU8((uint)(c.A1 + (sbyte)12), (byte)c.T0);
    a.WriteU8((uint)(c.A1 + (sbyte)48), (byte)c.A3);
    a.WriteU8((uint)(c.A1 + (sbyte)24), (byte)c.A3);
    a.WriteU8((uint)(c.A1 + (sbyte)25), (byte)0);
    a.WriteU8((uint)(c.A1 + (sbyte)13), (byte)0);
    a.WriteU8((uint)(c.A1 + (sbyte)49), (byte)c.A2);
    a.WriteU8((uint)(c.A1 + (sbyte)37), (byte)c.A2);
    c.V0 = a.ReadU16((uint)(c.S3 + 36));
    c.S2 += 1;
    a.WriteU16((uint)(c.A1 + (sbyte)50), (ushort)c.T1);
    c.V0 += c.T2;
    a.WriteU16((uint)(c.A1 + (sbyte)38), (ushort)c.V0);
    c.V0 = (uint)(((int)c.S2 < (int)2) ? 1 : 0);
    c.A1 = (uint)(int)a.ReadS32((uint)(c.A1));
    if (c.V0 != 0) {
        c.V0 = 20;
        goto L_InitPrimLoop;
    }
    // After two hops A1 is the third record. It is saved at +128 and given its own colour bytes
    // and sizes, with +38 = entity +36 − 2.
    c.V0 = 20;
    a.WriteU32((uint)(c.S3 + 128), (uint)c.A1);
    a.WriteU16((uint)(c.A1 + (sbyte)26), (ushort)c.V0);
    c.V0 = 592;
    a.WriteU16((uint)(c.A1 + (sbyte)14), (ushort)c.V0);
    c.V0 = 24;
    a.WriteU8((uint)(c.A1 + (sbyte)48), (byte)c.V0);
    a.WriteU8((uint)(c.A1 + (sbyte)24), (byte)c.V0);
    c.V0 = 48;
    a.WriteU8((uint)(c.A1 + (sbyte)25), (byte)c.V0);
    a.WriteU8((uint)(c.A1 + (sbyte)13), (byte)c.V0);
    c.V0 = 82;
    a.WriteU8((uint)(c.A1 + (sbyte)36), (byte)0);
    a.WriteU8((uint)(c.A1 + (sbyte)12), (byte)0);
    a.WriteU8((uint)(c.A1 + (sbyte)49), (byte)c.V0);
    a.WriteU8((uint)(c.A1 + (sbyte)37), (byte)c.V0);
    c.V0 = a.ReadU16((uint)(c.S3 + 36));
    c.V1 = 8;
    a.WriteU16((uint)(c.A1 + (sbyte)50), (ushort)c.V1);
    c.V0 -= 2;
    a.WriteU16((uint)(c.A1 + (sbyte)38), (ushort)c.V0);
    goto L_801D7998;
// State 1: if bit 0 of the collision helper's result is set, calls 0x801C4578 with 2; otherwise
// nothing changes this frame.
L_801D73F0:
    c.A0 = 0x80180000;
    c.A0 += 10940;
    c.RA = 0x801D7400;
    TE1_UnkCollisionFunc3(c, m);
    c.V0 = c.V0 & 1;
    if (c.V0 == 0) {
        goto L_801D7998;
    }
    c.A0 = 2;
    c.RA = 0x801D7414;
    Dispatcher.Call(c, m, 0x801C4578);
    goto L_801D7998;
// State 2: animates with the table at +11200. If the routine at 0x801C39E4 returns a signed value
// below 112, +60 is cleared and 0x801C4578 is called with 3.
L_801D741C:
    c.A0 = 0x80180000;
    c.A0 += 11200;
    c.A1 = c.S3;
    c.RA = 0x801D742C;
    TE1_AnimateEntity(c, m);
    c.RA = 0x801D7434;
    Dispatcher.Call(c, m, 0x801C39E4);
    c.V0 = (uint)(((int)c.V0 < (int)112) ? 1 : 0);
    if (c.V0 != 0) {
        a.WriteU16((uint)(c.S3 + 60), (ushort)0);
        c.A0 = 3;
        c.RA = 0x801D744C;
        Dispatcher.Call(c, m, 0x801C4578);
    }
    c.V0 = (uint)(int)a.ReadS32((uint)(c.S3 + 52));
    c.V0 = c.V0 & 256;
    if (c.V0 == 0) {
        goto L_801D7998;
    }
    // When flag bit 256 is set, tries to allocate an entity from the range starting at 0x80080000
    // − 11512 and spanning 6016 bytes. On success it clones this entity with type 2, clears the
    // clone's +48 and lowers its +6 by 4. Sound 1672 then plays, and this entity is destroyed even
    // if allocation failed.
    c.A0 = 0x80080000;
    c.A0 -= 11512;
    c.A1 = c.A0 + 6016;
    c.RA = 0x801D7470;
    TE1_AllocEntity(c, m);
    c.S0 = c.V0;
    if (c.S0 == 0) {
        c.A1 = c.S3;
    } else {
    c.A1 = c.S3;
    c.A0 = 2;
    c.A2 = c.S0;
    c.RA = 0x801D7488;
    TE1_CreateEntityFromEntity(c, m);
    c.V0 = a.ReadU16((uint)(c.S0 + 6));
    a.WriteU16((uint)(c.S0 + (sbyte)48), (ushort)0);
    c.V0 -= 4;
    a.WriteU16((uint)(c.S0 + (sbyte)6), (ushort)c.V0);
    }
    c.A0 = 1672;
    goto L_801D7980;
// State 3: animates, then runs a sub-step chosen by +46 through a second table at 0x801C0000 −
// 4716. A3 counts counters that hit their limit this frame; sub-steps 5 and above go to the tail.
L_801D74A0:
    c.A0 = 0x80180000;
    c.A0 += 11212;
    c.A1 = c.S3;
    c.RA = 0x801D74B0;
    TE1_AnimateEntity(c, m);
    c.V1 = a.ReadU16((uint)(c.S3 + 46));
    c.V0 = (uint)((c.V1 < 5) ? 1 : 0);
    if (c.V0 == 0) {
        c.A3 = 0;
        goto L_801D7998;
    }
    c.A3 = 0;
    c.V0 = (uint)(int)(c.V1 << 2);
    c.At = 0x801C0000;
    c.At += c.V0;
    c.V0 = (uint)(int)a.ReadS32((uint)(c.At - 4716));
    switch (c.V0) {
    case 0x801D74E0: goto L_801D74E0;
    case 0x801D75B0: goto L_801D75B0;
    case 0x801D7660: goto L_801D7660;
    case 0x801D76A4: goto L_801D76A4;
    case 0x801D7998: goto L_801D7998;
    default:
        Dispatcher.Call(c, m, c.V0);
        return;
    }
// Grows +132 up to 56 and +134 up to 34. A counter adds 1 to A3 only on a frame when the increment
// would pass the limit, so it reaches 56 on one frame and counts from the next.
L_801D74E0:
    c.V0 = a.ReadU16((uint)(c.S3 + 132));
    c.V0 += 1;
    a.WriteU16((uint)(c.S3 + 132), (ushort)c.V0);
    c.V0 = (uint)(int)(c.V0 << 16);
    c.V0 = (uint)(((int)c.V0 >> 16));
    c.V0 = (uint)(((int)c.V0 < (int)57) ? 1 : 0);
    if (c.V0 != 0) {
        c.V0 = 56;
    } else {
    c.V0 = 56;
    a.WriteU16((uint)(c.S3 + 132), (ushort)c.V0);
    c.A3 += 1;
    }
    c.V0 = a.ReadU16((uint)(c.S3 + 134));
    c.V0 += 1;
    a.WriteU16((uint)(c.S3 + 134), (ushort)c.V0);
    c.V0 = (uint)(int)(c.V0 << 16);
    c.V0 = (uint)(((int)c.V0 >> 16));
    c.V0 = (uint)(((int)c.V0 < (int)35) ? 1 : 0);
    if (c.V0 != 0) {
        c.S2 = 0xffffffff;
    } else {
    c.S2 = 0xffffffff;
    c.V0 = 34;
    a.WriteU16((uint)(c.S3 + 134), (ushort)c.V0);
    c.A3 += 1;
    }
    // Sets the first two records from the entity position. S2 is −1 then +1, so the first record
    // spans +2 − width to +2 and the second spans +2 to +2 + width, where width = +132. Both run
    // from +6 − (+134) down to +6. The step advances once A3 reaches 2.
    c.T0 = 2;
    c.A1 = (uint)(int)a.ReadS32((uint)(c.S3 + 124));
    c.S1 = (uint)(int)a.ReadS16((uint)(c.S3 + 2));
    c.A0 = (uint)(int)a.ReadS16((uint)(c.S3 + 6));
    c.V0 = (uint)(int)a.ReadS16((uint)(c.S3 + 134));
    c.A2 = c.S1;
    c.V1 = c.A0 - c.V0;
L_OpenLoop:
    Interrupts.Poll(c, m);
    a.WriteU16((uint)(c.A1 + (sbyte)32), (ushort)c.A2);
    a.WriteU16((uint)(c.A1 + (sbyte)8), (ushort)c.A2);
    c.V0 = (uint)(int)a.ReadS16((uint)(c.S3 + 132));
    {
        long mul = (long)(int)c.V0 * (long)(int)c.S2;
        c.LO = (uint)mul;
        c.HI = (uint)(mul >> 32);
    }
    a.WriteU16((uint)(c.A1 + (sbyte)22), (ushort)c.V1);
    a.WriteU16((uint)(c.A1 + (sbyte)10), (ushort)c.V1);
    c.V0 = c.LO;
    c.V0 = (uint)((int)c.S1 + (int)c.V0);
    a.WriteU16((uint)(c.A1 + (sbyte)44), (ushort)c.V0);
    a.WriteU16((uint)(c.A1 + (sbyte)20), (ushort)c.V0);
    c.V0 = a.ReadU16((uint)(c.S3 + 6));
    c.S2 += 2;
    a.WriteU16((uint)(c.A1 + (sbyte)50), (ushort)c.T0);
    a.WriteU16((uint)(c.A1 + (sbyte)46), (ushort)c.V0);
    a.WriteU16((uint)(c.A1 + (sbyte)34), (ushort)c.V0);
    c.V0 = (uint)(((int)c.S2 < (int)2) ? 1 : 0);
    c.A1 = (uint)(int)a.ReadS32((uint)(c.A1));
    if (c.V0 != 0) {
        c.V0 = 2;
        goto L_OpenLoop;
    }
    c.V0 = 2;
    goto L_CheckStepDone;
// Same growth for the third record, capped at 12 (+136) and 34 (+138). The record spans +2 ±
// (+136) horizontally and +6 − (+138) to +6 vertically.
L_801D75B0:
    c.V0 = (uint)(int)a.ReadS16((uint)(c.S3 + 136));
    c.V0 += 1;
    a.WriteU16((uint)(c.S3 + 136), (ushort)c.V0);
    c.V0 = (uint)(int)(c.V0 << 16);
    c.V0 = (uint)(((int)c.V0 >> 16));
    c.V0 = (uint)(((int)c.V0 < (int)13) ? 1 : 0);
    if (c.V0 != 0) {
        c.V0 = 12;
    } else {
    c.V0 = 12;
    a.WriteU16((uint)(c.S3 + 136), (ushort)c.V0);
    c.A3 += 1;
    }
    c.V0 = (uint)(int)a.ReadS16((uint)(c.S3 + 138));
    c.V0 += 1;
    a.WriteU16((uint)(c.S3 + 138), (ushort)c.V0);
    c.V0 = (uint)(int)(c.V0 << 16);
    c.V0 = (uint)(((int)c.V0 >> 16));
    c.V0 = (uint)(((int)c.V0 < (int)35) ? 1 : 0);
    if (c.V0 != 0) {
        c.V0 = 34;
    } else {
    c.V0 = 34;
    a.WriteU16((uint)(c.S3 + 138), (ushort)c.V0);
    c.A3 += 1;
    }
    c.A1 = (uint)(int)a.ReadS32((uint)(c.S3 + 128));
    c.S1 = (uint)(int)a.ReadS16((uint)(c.S3 + 2));
    c.V1 = (uint)(int)a.ReadS16((uint)(c.S3 + 6));
    c.V0 = a.ReadU16((uint)(c.S3 + 136));
    c.A0 = (uint)(int)a.ReadS16((uint)(c.S3 + 138));
    c.V0 = c.S1 - c.V0;
    a.WriteU16((uint)(c.A1 + (sbyte)32), (ushort)c.V0);
    a.WriteU16((uint)(c.A1 + (sbyte)8), (ushort)c.V0);
    c.V0 = a.ReadU16((uint)(c.S3 + 136));
    c.V1 -= c.A0;
    a.WriteU16((uint)(c.A1 + (sbyte)22), (ushort)c.V1);
    a.WriteU16((uint)(c.A1 + (sbyte)10), (ushort)c.V1);
    c.V0 += c.S1;
    a.WriteU16((uint)(c.A1 + (sbyte)44), (ushort)c.V0);
    a.WriteU16((uint)(c.A1 + (sbyte)20), (ushort)c.V0);
    c.V1 = a.ReadU16((uint)(c.S3 + 6));
    c.V0 = 2;
    a.WriteU16((uint)(c.A1 + (sbyte)50), (ushort)c.V0);
    c.V0 = 2;
    a.WriteU16((uint)(c.A1 + (sbyte)46), (ushort)c.V1);
    a.WriteU16((uint)(c.A1 + (sbyte)34), (ushort)c.V1);
    goto L_CheckStepDone;
// Creates a type-81 entity in the slot at +188. Its +2 is set to this entity's +2, its +6 to this
// entity's +6 − 27, and its +20 to bit 0 of the side-to-player result. It copies +36, and the
// sub-step advances.
L_801D7660:
    c.A0 = 81;
    c.A1 = c.S3 + 188;
    c.RA = 0x801D766C;
    TE1_CreateEntityFromCurrentEntity(c, m);
    c.V0 = a.ReadU16((uint)(c.S3 + 6));
    c.V1 = a.ReadU16((uint)(c.S3 + 2));
    c.V0 -= 27;
    a.WriteU16((uint)(c.S3 + 190), (ushort)c.V1);
    a.WriteU16((uint)(c.S3 + 194), (ushort)c.V0);
    c.RA = 0x801D7684;
    TE1_GetSideToPlayer(c, m);
    c.V0 = c.V0 & 1;
    a.WriteU16((uint)(c.S3 + 208), (ushort)c.V0);
    c.V0 = a.ReadU16((uint)(c.S3 + 46));
    c.V1 = a.ReadU16((uint)(c.S3 + 36));
    c.V0 += 1;
    a.WriteU16((uint)(c.S3 + 224), (ushort)c.V1);
    a.WriteU16((uint)(c.S3 + 46), (ushort)c.V0);
    goto L_801D7998;
// Creates ten type-82 entities in consecutive 188-byte slots from +376. Each slot's +48 gets its
// index 0–9 and its +36 gets this entity's +36 + 1.
L_801D76A4:
    c.S0 = c.S3 + 376;
    c.S2 = 0;
    c.S1 = c.S3 + 412;
L_SpawnPartsLoop:
    Interrupts.Poll(c, m);
    c.A0 = 82;
    c.A1 = c.S0;
    c.RA = 0x801D76BC;
    TE1_CreateEntityFromCurrentEntity(c, m);
    a.WriteU16((uint)(c.S1 + 12), (ushort)c.S2);
    c.S2 += 1;
    c.V0 = a.ReadU16((uint)(c.S3 + 36));
    c.S0 += 188;
    c.V0 += 1;
    a.WriteU16((uint)(c.S1), (ushort)c.V0);
    c.V0 = (uint)(((int)c.S2 < (int)10) ? 1 : 0);
    if (c.V0 != 0) {
        c.S1 += 188;
        goto L_SpawnPartsLoop;
    }
    c.S1 += 188;
    goto L_NextStep;
// State 4 only animates with the same table as state 2.
L_801D76E8:
    c.A0 = 0x80180000;
    c.A0 += 11200;
    c.A1 = c.S3;
    c.RA = 0x801D76F8;
    TE1_AnimateEntity(c, m);
    goto L_801D7998;
// State 5: a nonzero byte at +145 is consumed and restarts a 48-frame countdown at +140. While the
// countdown is nonzero, the entity animates and the countdown drops by one each frame.
L_801D7700:
    c.V0 = (uint)(int)a.ReadS8((uint)(c.S3 + 145));
    if (c.V0 == 0) {
        c.V0 = 48;
    } else {
    c.V0 = 48;
    a.WriteU8((uint)(c.S3 + 145), (byte)0);
    a.WriteU16((uint)(c.S3 + 140), (ushort)c.V0);
    }
    c.V0 = (uint)(int)a.ReadS16((uint)(c.S3 + 140));
    if (c.V0 == 0) {
        goto L_801D7998;
    }
    c.A0 = 0x80180000;
    c.A0 += 11212;
    c.A1 = c.S3;
    c.RA = 0x801D7738;
    TE1_AnimateEntity(c, m);
    c.V0 = a.ReadU16((uint)(c.S3 + 140));
    c.V0 -= 1;
    a.WriteU16((uint)(c.S3 + 140), (ushort)c.V0);
    goto L_801D7998;
// State 6 sub-steps: 0 clears +142, advances to 1 and runs step 1 in the same frame; 2 goes to
// L_Step2; 3 goes to L_801D7940; any other value goes to the tail.
L_801D774C:
    c.V1 = a.ReadU16((uint)(c.S3 + 46));
    c.V0 = 1;
    if (c.V1 == c.V0) {
        c.V0 = (uint)(((int)c.V1 < (int)2) ? 1 : 0);
    } else {
    c.V0 = (uint)(((int)c.V1 < (int)2) ? 1 : 0);
    if (c.V0 != 0) {
        if (c.V1 != 0) {
            goto L_801D7998;
        }
    } else {
    c.V0 = 2;
    if (c.V1 == c.V0) {
        c.V0 = 3;
        goto L_Step2;
    }
    c.V0 = 3;
    if (c.V1 != c.V0) {
        goto L_801D7998;
    }
    goto L_801D7940;
    }
    c.V0 = a.ReadU16((uint)(c.S3 + 46));
    a.WriteU16((uint)(c.S3 + 142), (ushort)0);
    c.V0 += 1;
    a.WriteU16((uint)(c.S3 + 46), (ushort)c.V0);
    }
    // Step 1 acts only when the low three bits of the global at 0x80040000 − 14252 are zero. It
    // then increments +22 and the +14 of every record up to a null next pointer. When +22 equals
    // 582, the sub-step advances.
    c.V0 = 0x80040000;
    c.V0 = (uint)(int)a.ReadS32((uint)(c.V0 - 14252));
    c.V0 = c.V0 & 7;
    if (c.V0 != 0) {
        goto L_801D7998;
    }
    c.V0 = a.ReadU16((uint)(c.S3 + 22));
    c.A1 = (uint)(int)a.ReadS32((uint)(c.S3 + 124));
    c.V0 += 1;
    if (c.A1 == 0) {
        a.WriteU16((uint)(c.S3 + 22), (ushort)c.V0);
    } else {
    a.WriteU16((uint)(c.S3 + 22), (ushort)c.V0);
L_ScrollLoop:
    Interrupts.Poll(c, m);
    c.V0 = a.ReadU16((uint)(c.A1 + (sbyte)14));
    c.V0 += 1;
    a.WriteU16((uint)(c.A1 + (sbyte)14), (ushort)c.V0);
    c.A1 = (uint)(int)a.ReadS32((uint)(c.A1));
    if (c.A1 != 0) {
        goto L_ScrollLoop;
    }
    }
    c.V1 = a.ReadU16((uint)(c.S3 + 22));
    c.V0 = 582;
    if (c.V1 != c.V0) {
        goto L_801D7998;
    }
    goto L_NextStep;
// Step 2 bumps +140 every frame, but only on odd values does it shrink +132 by one (floored at 0)
// and move the two side records. For example, +132 = 20 puts +20 at +2 ∓ (20 + 56)/2 = ∓38 and +44
// at ∓20.
L_Step2:
    c.V0 = a.ReadU16((uint)(c.S3 + 140));
    c.V0 += 1;
    a.WriteU16((uint)(c.S3 + 140), (ushort)c.V0);
    c.V0 = c.V0 & 1;
    if (c.V0 == 0) {
        c.A3 = 0;
    } else {
    c.A3 = 0;
    c.A1 = (uint)(int)a.ReadS32((uint)(c.S3 + 124));
    c.V0 = (uint)(int)a.ReadS16((uint)(c.S3 + 132));
    c.S1 = (uint)(int)a.ReadS16((uint)(c.S3 + 2));
    if (c.V0 == 0) {
        c.V1 = c.V0;
    } else {
    c.V1 = c.V0;
    c.V0 = c.V1 - 1;
    a.WriteU16((uint)(c.S3 + 132), (ushort)c.V0);
    c.V0 = (uint)(int)(c.V0 << 16);
    if ((int)c.V0 >= 0) {
        c.S2 = 0xffffffff;
        goto L_Step2Spread;
    }
    c.S2 = 0xffffffff;
    a.WriteU16((uint)(c.S3 + 132), (ushort)0);
    }
    c.S2 = 0xffffffff;
L_Step2Spread:
    c.A0 = 8;
L_Step2Loop:
    Interrupts.Poll(c, m);
    c.V0 = (uint)(int)a.ReadS16((uint)(c.S3 + 132));
    c.V0 += 56;
    // Adding the sign bit before the arithmetic shift makes the halving round toward zero, like
    // signed division by 2.
    c.V1 = (uint)((c.V0) >> 31);
    c.V0 += c.V1;
    c.V0 = (uint)(((int)c.V0 >> 1));
    {
        long mul = (long)(int)c.V0 * (long)(int)c.S2;
        c.LO = (uint)mul;
        c.HI = (uint)(mul >> 32);
    }
    c.V0 = c.LO;
    c.V0 = (uint)((int)c.S1 + (int)c.V0);
    a.WriteU16((uint)(c.A1 + (sbyte)20), (ushort)c.V0);
    c.V0 = (uint)(int)a.ReadS16((uint)(c.S3 + 132));
    {
        long mul = (long)(int)c.V0 * (long)(int)c.S2;
        c.LO = (uint)mul;
        c.HI = (uint)(mul >> 32);
    }
    c.V1 = a.ReadU16((uint)(c.A1 + (sbyte)22));
    c.V1 += 1;
    a.WriteU16((uint)(c.A1 + (sbyte)22), (ushort)c.V1);
    c.V0 = a.ReadU16((uint)(c.A1 + (sbyte)10));
    c.V1 = (uint)(int)(c.V1 << 16);
    c.V0 += 1;
    a.WriteU16((uint)(c.A1 + (sbyte)10), (ushort)c.V0);
    c.V0 = c.LO;
    c.V0 = (uint)((int)c.S1 + (int)c.V0);
    a.WriteU16((uint)(c.A1 + (sbyte)44), (ushort)c.V0);
    c.V0 = (uint)(int)a.ReadS16((uint)(c.A1 + (sbyte)34));
    c.V1 = (uint)(((int)c.V1 >> 16));
    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
    // A record whose +34 falls below its newly incremented +22 gets +50 = 8 and adds 1 to A3.
    if (c.V0 == 0) {
        c.S2 += 2;
    } else {
    c.S2 += 2;
    a.WriteU16((uint)(c.A1 + (sbyte)50), (ushort)c.A0);
    c.A3 += 1;
    }
    c.A1 = (uint)(int)a.ReadS32((uint)(c.A1));
    c.V0 = (uint)(((int)c.S2 < (int)2) ? 1 : 0);
    if (c.V0 != 0) {
        goto L_Step2Loop;
    }
    }
    // The third record moves down every frame, so A3 can reach 3 only on an odd frame in which all
    // three records pass their +34 limits. That is when the sub-step advances.
    c.A1 = (uint)(int)a.ReadS32((uint)(c.S3 + 128));
    c.V0 = a.ReadU16((uint)(c.A1 + (sbyte)22));
    c.V0 += 1;
    c.V1 = c.V0;
    c.V0 = (uint)(int)(c.V0 << 16);
    a.WriteU16((uint)(c.A1 + (sbyte)22), (ushort)c.V1);
    a.WriteU16((uint)(c.A1 + (sbyte)10), (ushort)c.V1);
    c.V1 = (uint)(int)a.ReadS16((uint)(c.A1 + (sbyte)34));
    c.V0 = (uint)(((int)c.V0 >> 16));
    c.V1 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
    if (c.V1 == 0) {
        c.V0 = 8;
    } else {
    c.V0 = 8;
    a.WriteU16((uint)(c.A1 + (sbyte)50), (ushort)c.V0);
    c.A3 += 1;
    }
    c.V0 = 3;
L_CheckStepDone:
    if (c.A3 != c.V0) {
        goto L_801D7998;
    }
L_NextStep:
    c.V0 = a.ReadU16((uint)(c.S3 + 46));
    c.V0 += 1;
    a.WriteU16((uint)(c.S3 + 46), (ushort)c.V0);
    goto L_801D7998;
// Step 3: clones a type-2 entity with +48 = 2, raised 12 above this one, plays sound 1617 and
// destroys this entity.
L_801D7940:
    c.A0 = 0x80080000;
    c.A0 -= 11512;
    c.A1 = c.A0 + 6016;
    c.RA = 0x801D7950;
    TE1_AllocEntity(c, m);
    c.S0 = c.V0;
    if (c.S0 == 0) {
        c.A0 = 2;
    } else {
    c.A0 = 2;
    c.A1 = c.S3;
    c.A2 = c.S0;
    c.RA = 0x801D7968;
    TE1_CreateEntityFromEntity(c, m);
    c.V0 = a.ReadU16((uint)(c.S0 + 6));
    c.V1 = 2;
    a.WriteU16((uint)(c.S0 + (sbyte)48), (ushort)c.V1);
    c.V0 -= 12;
    a.WriteU16((uint)(c.S0 + (sbyte)6), (ushort)c.V0);
    }
    c.A0 = 1617;
L_801D7980:
    c.RA = 0x801D7988;
    TE1_PlaySfxPositional(c, m);
L_801D7988:
    c.A0 = c.S3;
    c.RA = 0x801D7990;
    TE1_DestroyEntity(c, m);
    goto L_Return;
    }
// While +142 is nonzero, the angle at +30 is used and then advanced by 384 each frame. S1 = (rcos
// × 3) >> 12 and A0 = (rsin × 3) >> 12; for instance, a cosine of 2048 gives 6144 >> 12 = 1.
L_801D7998:
    c.V0 = (uint)(int)a.ReadS16((uint)(c.S3 + 142));
    if (c.V0 == 0) {
        c.S2 = 0xffffffff;
    } else {
    c.S2 = 0xffffffff;
    c.V0 = a.ReadU16((uint)(c.S3 + 30));
    c.S0 = (uint)(int)(c.V0 << 16);
    c.S0 = (uint)(((int)c.S0 >> 16));
    c.A0 = c.S0;
    c.V0 += 384;
    a.WriteU16((uint)(c.S3 + 30), (ushort)c.V0);
    c.RA = 0x801D79C8;
    SoTN_main.rcos(c, m);
    c.V1 = (uint)(int)(c.V0 << 1);
    c.V1 += c.V0;
    c.S1 = (uint)(((int)c.V1 >> 12));
    c.A0 = c.S0;
    c.RA = 0x801D79DC;
    SoTN_main.rsin(c, m);
    c.V1 = (uint)(int)(c.V0 << 1);
    c.V1 += c.V0;
    c.A0 = (uint)(((int)c.V1 >> 12));
    c.V0 = 0 - c.A0;
    c.A3 = c.V0 - 34;
    // The first record gets horizontal offset −(S1 + 56) and vertical offset −A0 − 34. The second
    // gets +(S1 + 56) and +A0 − 34, because each step adds twice the offset.
    c.T0 = c.S1 + 56;
    c.A2 = 0 - c.T0;
    c.A1 = (uint)(int)a.ReadS32((uint)(c.S3 + 124));
L_SwingLoop:
    Interrupts.Poll(c, m);
    c.V0 = a.ReadU16((uint)(c.S3 + 2));
    c.S2 += 2;
    c.V0 += c.A2;
    a.WriteU16((uint)(c.A1 + (sbyte)20), (ushort)c.V0);
    c.V0 = (uint)(int)(c.T0 << 1);
    c.A2 += c.V0;
    c.V1 = a.ReadU16((uint)(c.S3 + 6));
    c.V0 = (uint)(int)(c.A0 << 1);
    c.V1 += c.A3;
    c.A3 += c.V0;
    c.V0 = (uint)(((int)c.S2 < (int)2) ? 1 : 0);
    a.WriteU16((uint)(c.A1 + (sbyte)22), (ushort)c.V1);
    c.A1 = (uint)(int)a.ReadS32((uint)(c.A1));
    if (c.V0 != 0) {
        c.V0 = (uint)(int)(c.S1 >> 31);
        goto L_SwingLoop;
    }
    // S1 is halved toward zero and shifts the third record's ±12 span and the child's +190. When
    // +142 counts down to 0 in its low 16 bits, those three values are reset to the unshifted +2 −
    // 12, +2 + 12 and +2.
    c.V0 = (uint)(int)(c.S1 >> 31);
    c.V0 += c.S1;
    c.S1 = (uint)(((int)c.V0 >> 1));
    c.V0 = a.ReadU16((uint)(c.S3 + 142));
    c.A1 = (uint)(int)a.ReadS32((uint)(c.S3 + 128));
    c.V0 -= 1;
    a.WriteU16((uint)(c.S3 + 142), (ushort)c.V0);
    c.V0 = (uint)(int)(c.V0 << 16);
    if (c.V0 != 0) {
        c.V1 = c.S1 - 12;
    } else {
    c.V1 = c.S1 - 12;
    c.V0 = a.ReadU16((uint)(c.S3 + 2));
    c.V1 = a.ReadU16((uint)(c.S3 + 2));
    c.V0 -= 12;
    a.WriteU16((uint)(c.S3 + 190), (ushort)c.V1);
    a.WriteU16((uint)(c.A1 + (sbyte)8), (ushort)c.V0);
    c.V0 = a.ReadU16((uint)(c.S3 + 2));
    c.V0 += 12;
    a.WriteU16((uint)(c.A1 + (sbyte)20), (ushort)c.V0);
    goto L_Return;
    }
    c.V0 = a.ReadU16((uint)(c.S3 + 2));
    c.V0 += c.V1;
    a.WriteU16((uint)(c.A1 + (sbyte)8), (ushort)c.V0);
    c.V0 = a.ReadU16((uint)(c.S3 + 2));
    c.V1 = c.S1 + 12;
    c.V0 += c.V1;
    a.WriteU16((uint)(c.A1 + (sbyte)20), (ushort)c.V0);
    c.V0 = a.ReadU16((uint)(c.S3 + 2));
    c.V0 += c.S1;
    a.WriteU16((uint)(c.S3 + 190), (ushort)c.V0);
    }
L_Return:
    c.RA = (uint)(int)a.ReadS32((uint)(c.SP + (sbyte)40));
    c.S3 = (uint)(int)a.ReadS32((uint)(c.SP + (sbyte)36));
    c.S2 = (uint)(int)a.ReadS32((uint)(c.SP + (sbyte)32));
    c.S1 = (uint)(int)a.ReadS32((uint)(c.SP + (sbyte)28));
    c.S0 = (uint)(int)a.ReadS32((uint)(c.SP + (sbyte)24));
    c.SP += 48;
}
}
