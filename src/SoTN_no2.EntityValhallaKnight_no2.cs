/*
 * Runs a per-frame state machine for one entity record, whose address arrives in A0, plus an
 * update routine for the two companion records it creates. EntityValhallaKnight_no2 branches on
 * the step halfword at offset 44. In step 5 it also branches on the substep at offset 46, through
 * a table of code addresses held in memory. Most paths end by copying four table bytes, chosen by
 * the halfword at offset 86, into offsets 16, 18, 70 and 71. Step 0 creates two type-53 records
 * 188 and 376 bytes past the entity and gives them indexes 0 and 1 at their offset 48.
 * func_us_801C8954_no2 runs on such a record, finds the parent from that index, copies fields from
 * it, and destroys itself when the parent's halfword at offset 38 is not 52.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
public static partial class SoTN_no2
{
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityValhallaKnight_no2(CpuContext c, IMemory m)
{
    PSMemory el = (PSMemory)m;
    // Reserves a 64-byte frame. Offsets 40 to 60 keep S0 to S4 and RA until L20 restores them, and
    // offsets 16 to 24 carry the extra arguments to EntityGreyPuffSpawner_no2.
    c.SP -= 64;
    el.WriteU32(c.SP + 48, c.S2);
    // S2 holds the entity address for the whole method, since A0 is reused for every call's
    // arguments.
    c.S2 = c.A0;
    el.WriteU32(c.SP + 60, c.RA);
    el.WriteU32(c.SP + 56, c.S4);
    el.WriteU32(c.SP + 52, c.S3);
    el.WriteU32(c.SP + 44, c.S1);
    el.WriteU32(c.SP + 40, c.S0);
    // When bit 256 of the word at offset 52 is set, step 6 is requested through SetStep_no2 before
    // the step halfword at offset 44 is read below.
    c.V0 = el.ReadU32(c.S2 + 52);
    c.V0 &= 256;
    if (c.V0 != 0)
    {
        c.A0 = 6;
        c.RA = 2149351844;
        SetStep_no2(c, m);
    }
    // Step 0 goes to L0, 1 to L1, 2 to L2, 3 to the code after this block, 5 to L4, 6 to L17 and
    // 255 to L18. Step 4 and every other value go straight to L19.
    c.V1 = el.ReadU16(c.S2 + 44);
    c.V0 = 3;
    if (c.V1 == c.V0)
    {
        c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
    }
    else
    {
        c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L1;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto L2;
            }
            // Only step 0 can reach this test, since 1 and 2 were taken above and 3 never enters
            // this branch.
            if (c.V1 != 0)
            {
                goto L19;
            }
            goto L0;
        }
        c.V0 = 6;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
            goto L17;
        }
        c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 5;
        }
        else
        {
            c.V0 = 5;
            if (c.V1 != c.V0)
            {
                goto L19;
            }
            goto L4;
        }
        c.V0 = 255;
        if (c.V1 != c.V0)
        {
            goto L19;
        }
        goto L18;
    L0:
        c.A0 = 2149056512;
        c.A0 += 2296;
        c.S1 = c.S2 + 188;
        c.RA = 2149351972;
        InitializeEntity_no2(c, m);
        c.A0 = 53;
        c.S0 = 1;
        el.WriteU16(c.S2 + 86, (ushort)c.S0);
        // Offset 132 keeps the entity's halfword at offset 2 plus a global halfword, and steps 2
        // and 5 later measure travel against this saved sum.
        c.V0 = 2147942400;
        c.V0 = el.ReadU16(c.V0 + 12430);
        c.V1 = el.ReadU16(c.S2 + 2);
        c.A1 = c.S1;
        c.V0 = (uint)(int)(c.V0 + c.V1);
        el.WriteU16(c.S2 + 132, (ushort)c.V0);
        c.RA = 2149352012;
        // Creates type-53 records in the two 188-byte slots after the entity. The first gets 0 at
        // its offset 48 and the second 1, which func_us_801C8954_no2 uses to find this entity
        // again.
        CreateEntityFromCurrentEntity_no2(c, m);
        c.A0 = 53;
        c.A1 = c.S2 + 376;
        el.WriteU16(c.S2 + 236, (ushort)0);
        // Offset 96 points at the first companion record and offset 92 is cleared.
        el.WriteU32(c.S2 + 96, c.S1);
        el.WriteU32(c.S2 + 92, 0);
        c.RA = 2149352036;
        CreateEntityFromCurrentEntity_no2(c, m);
        el.WriteU16(c.S2 + 424, (ushort)c.S0);
    // Step 1 waits until bit 0 of UnkCollisionFunc3_no2's result is set. It then stores bit 0 of
    // GetSideToPlayer_no2 at offset 20, the halfword that picks the sign of every speed below, and
    // moves to step 2.
    L1:
        c.A0 = 2149056512;
        c.A0 += 8232;
        c.RA = 2149352056;
        UnkCollisionFunc3_no2(c, m);
        c.V0 &= 1;
        if (c.V0 == 0)
        {
            goto L19;
        }
        c.RA = 2149352076;
        GetSideToPlayer_no2(c, m);
        c.V0 &= 1;
        el.WriteU16(c.S2 + 20, (ushort)c.V0);
        goto L16;
    // On the first pass of step 2, while offset 46 is still 0, offset 128 is set to 128 and offset
    // 46 to 1.
    L2:
        c.V0 = el.ReadU16(c.S2 + 46);
        if (c.V0 != 0)
        {
            c.V1 = 128;
        }
        else
        {
            c.V1 = 128;
            c.V0 = el.ReadU16(c.S2 + 46);
            el.WriteU16(c.S2 + 128, (ushort)c.V1);
            c.V0 += 1;
            el.WriteU16(c.S2 + 46, (ushort)c.V0);
        }
        // When the routine dispatched at 2149301340 returns 0 for the table at offset 8268, sound
        // 1817 is played.
        c.A0 = 2149056512;
        c.A0 += 8268;
        c.A1 = c.S2;
        c.RA = 2149352136;
        Dispatcher.Call(c, m, 2149301340);
        if (c.V0 == 0)
        {
            c.A0 = 1817;
            c.RA = 2149352152;
            PlaySfxPositional_no2(c, m);
        }
        c.A0 = 2149056512;
        c.A0 += 8248;
        c.RA = 2149352168;
        UnkCollisionFunc2_no2(c, m);
        // Writes 163840 to offset 8 when offset 20 is 0 and -163840 otherwise. As signed words,
        // 131072 | 32768 and 4294770688 | 32768 give those two values.
        c.V1 = el.ReadU16(c.S2 + 20);
        c.A0 = c.V0;
        if (c.V1 == 0)
        {
            c.V0 = 131072;
        }
        else
        {
            c.V0 = 131072;
            c.V0 = 4294770688;
        }
        c.V0 |= 32768;
        el.WriteU32(c.S2 + 8, c.V0);
        // A result of exactly 128 from UnkCollisionFunc2_no2 switches to step 5 and then writes
        // substep 2 at offset 46.
        c.V0 = 128;
        if (c.A0 == c.V0)
        {
            c.A0 = 5;
            c.RA = 2149352216;
            SetStep_no2(c, m);
            c.V0 = 2;
            el.WriteU16(c.S2 + 46, (ushort)c.V0);
        }
        // Measures travel from the sum saved at offset 132. When offset 20 is set, the current sum
        // is subtracted from the saved one; otherwise the saved sum is subtracted from the current
        // one. Example: saved 200, now 300 with offset 20 clear gives 100.
        c.V0 = (uint)(short)el.ReadU16(c.S2 + 2);
        c.V1 = 2147942400;
        c.V1 = (uint)(short)el.ReadU16(c.V1 + 12430);
        c.A0 = el.ReadU16(c.S2 + 20);
        if (c.A0 != 0)
        {
            c.V1 = (uint)(int)(c.V0 + c.V1);
            goto L8;
        }
        c.V1 = (uint)(int)(c.V0 + c.V1);
        goto L9;
    }
    // On the first pass of step 3, sound 1816 plays and offset 46 is advanced so the sound plays
    // only once.
    c.V0 = el.ReadU16(c.S2 + 46);
    if (c.V0 == 0)
    {
        c.A0 = 1816;
        c.RA = 2149352284;
        PlaySfxPositional_no2(c, m);
        c.V0 = el.ReadU16(c.S2 + 46);
        c.V0 += 1;
        el.WriteU16(c.S2 + 46, (ushort)c.V0);
    }
    c.A0 = 2149056512;
    c.A0 += 8248;
    c.RA = 2149352316;
    UnkCollisionFunc2_no2(c, m);
    // Reduces the speed at offset 8 by a thirty-second of itself on each pass. Adding 31 before
    // the arithmetic shift makes the division round toward zero for negative values. Example:
    // 163840 becomes 158720, and -163840 becomes -158720.
    c.A0 = el.ReadU32(c.S2 + 8);
    if ((int)c.A0 >= 0)
    {
        c.V0 = c.A0;
    }
    else
    {
        c.V0 = c.A0;
        c.V0 = c.A0 + 31;
    }
    c.V0 = (uint)((int)c.V0 >> 5);
    // When the signed halfword at offset 82 is 0, EntityGreyPuffSpawner_no2 is called. It gets A1
    // 5, A2 3, A3 4 and stack arguments 40, 0, -4 when offset 20 is clear, with both signs swapped
    // when it is set.
    c.V1 = (uint)(short)el.ReadU16(c.S2 + 82);
    c.V0 = c.A0 - c.V0;
    if (c.V1 != 0)
    {
        el.WriteU32(c.S2 + 8, c.V0);
    }
    else
    {
        el.WriteU32(c.S2 + 8, c.V0);
        c.V0 = el.ReadU16(c.S2 + 20);
        if (c.V0 == 0)
        {
            c.A0 = c.S2;
        }
        else
        {
            c.A0 = c.S2;
            c.A1 = 5;
            c.A2 = 3;
            c.A3 = 4294967292;
            c.V0 = 40;
            el.WriteU32(c.SP + 16, c.V0);
            c.V0 = 4;
            goto L3;
        }
        c.A1 = 5;
        c.A2 = 3;
        c.A3 = 4;
        c.V0 = 40;
        el.WriteU32(c.SP + 16, c.V0);
        c.V0 = 4294967292;
    L3:
        el.WriteU32(c.SP + 20, 0);
        el.WriteU32(c.SP + 24, c.V0);
        c.RA = 2149352436;
        EntityGreyPuffSpawner_no2(c, m);
    }
    // Step 3 goes on only once the routine at 2149301340 returns 0 for the table at offset 8280.
    // Offset 20 is then flipped.
    c.A0 = 2149056512;
    c.A0 += 8280;
    c.A1 = c.S2;
    c.RA = 2149352452;
    Dispatcher.Call(c, m, 2149301340);
    if (c.V0 != 0)
    {
        goto L19;
    }
    c.V0 = el.ReadU16(c.S2 + 20);
    c.V0 ^= 1;
    el.WriteU16(c.S2 + 20, (ushort)c.V0);
    // If the global word is 0, or the X distance to the player is 128 or more, offset 86 becomes 6
    // and step 2 follows. A distance under 128 instead sets offset 86 to 1 and selects step 5.
    c.V0 = 2147942400;
    c.V0 = el.ReadU32(c.V0 + 13284);
    if (c.V0 == 0)
    {
        c.V0 = 6;
    }
    else
    {
        c.V0 = 6;
        c.RA = 2149352504;
        GetDistanceToPlayerX_no2(c, m);
        c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            el.WriteU16(c.S2 + 86, (ushort)c.V0);
            c.A0 = 5;
            c.RA = 2149352528;
            SetStep_no2(c, m);
            goto L19;
        }
        c.V0 = 6;
    }
    el.WriteU16(c.S2 + 86, (ushort)c.V0);
    goto L16;
// Step 5 picks a code address from a six-entry word table indexed by the substep at offset 46. A
// substep of 6 or more, compared unsigned, does nothing on this pass.
L4:
    c.V1 = el.ReadU16(c.S2 + 46);
    c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
    if (c.V0 == 0)
    {
        c.V0 = c.V1 << 2;
        goto L19;
    }
    c.V0 = c.V1 << 2;
    c.At = 2149253120;
    c.At += c.V0;
    c.V0 = el.ReadU32(c.At + 12748);
    uint b = c.V0;
    // A table address that matches one of the six blocks below jumps to that block. Any other
    // address is run through the dispatcher, and the method returns at once.
    if (b <= 2149352820) { if (b == 2149352592) goto L5; if (b == 2149352640) goto L6; if (b == 2149352820) goto L11; }
    else { if (b == 2149352872) goto L12; if (b == 2149352964) goto L13; if (b == 2149353136) goto L15; }
    Dispatcher.Call(c, m, c.V0);
    return;
// Sets the speed to plus or minus 163840 from offset 20 and a countdown of 16 at offset 128. It
// then advances offset 46 and falls straight into the next block in the same pass.
L5:
    c.V0 = el.ReadU16(c.S2 + 20);
    if (c.V0 != 0)
    {
        c.V0 = 4294770688;
    }
    else
    {
        c.V0 = 4294770688;
        c.V0 = 131072;
    }
    c.V0 |= 32768;
    el.WriteU32(c.S2 + 8, c.V0);
    c.V0 = el.ReadU16(c.S2 + 46);
    c.V1 = 16;
    el.WriteU16(c.S2 + 128, (ushort)c.V1);
    c.V0 += 1;
    el.WriteU16(c.S2 + 46, (ushort)c.V0);
L6:
    c.A0 = 2149056512;
    c.A0 += 8256;
    c.A1 = c.S2;
    c.RA = 2149352656;
    Dispatcher.Call(c, m, 2149301340);
    if (c.V0 == 0)
    {
        c.A0 = 1817;
        c.RA = 2149352672;
        PlaySfxPositional_no2(c, m);
    }
    c.A0 = 2149056512;
    c.A0 += 8248;
    c.RA = 2149352688;
    UnkCollisionFunc2_no2(c, m);
    // A non-zero countdown at offset 128 is decremented. Once it is 0, the substep becomes 2 if
    // the X distance to the player is below 80. Either way, the travel check at L7 can still
    // select step 3.
    c.V0 = (uint)(short)el.ReadU16(c.S2 + 128);
    if (c.V0 != 0)
    {
        c.V1 = c.V0;
    }
    else
    {
        c.V1 = c.V0;
        c.RA = 2149352712;
        GetDistanceToPlayerX_no2(c, m);
        c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 2;
            goto L7;
        }
        else
        {
            c.V0 = 2;
            el.WriteU16(c.S2 + 46, (ushort)c.V0);
            goto L7;
        }
    }
    c.V0 = c.V1 - 1;
    el.WriteU16(c.S2 + 128, (ushort)c.V0);
L7:
    c.V0 = (uint)(short)el.ReadU16(c.S2 + 2);
    c.V1 = 2147942400;
    c.V1 = (uint)(short)el.ReadU16(c.V1 + 12430);
    c.A0 = el.ReadU16(c.S2 + 20);
    if (c.A0 == 0)
    {
        c.V1 = (uint)(int)(c.V0 + c.V1);
        goto L9;
    }
    else
    {
        c.V1 = (uint)(int)(c.V0 + c.V1);
    }
L8:
    c.V0 = (uint)(short)el.ReadU16(c.S2 + 132);
    c.V1 = (uint)(int)(c.V0 - c.V1);
    goto L10;
L9:
    c.V0 = (uint)(short)el.ReadU16(c.S2 + 132);
    c.V1 = (uint)(int)(c.V1 - c.V0);
// Travel of 97 or more selects step 3; anything less leaves the step unchanged.
L10:
    c.V0 = (uint)((int)c.V1 < 97 ? 1 : 0);
    if (c.V0 != 0)
    {
        goto L19;
    }
    c.A0 = 3;
    c.RA = 2149352812;
    SetStep_no2(c, m);
    goto L19;
// Sets offset 12 to -196608 and offset 8 to 229376 or -229376 from offset 20 (196608 | 32768 and
// 4294705152 | 32768). It writes 15 to offset 86, then advances the substep and falls into the
// next block.
L11:
    c.V1 = el.ReadU16(c.S2 + 20);
    c.V0 = 4294770688;
    el.WriteU32(c.S2 + 12, c.V0);
    if (c.V1 == 0)
    {
        c.V0 = 196608;
    }
    else
    {
        c.V0 = 196608;
        c.V0 = 4294705152;
    }
    c.V0 |= 32768;
    el.WriteU32(c.S2 + 8, c.V0);
    c.V0 = el.ReadU16(c.S2 + 46);
    c.V1 = 15;
    el.WriteU16(c.S2 + 86, (ushort)c.V1);
    c.V0 += 1;
    el.WriteU16(c.S2 + 46, (ushort)c.V0);
// After UnkCollisionFunc3_no2, offset 12 is lowered by 10240. Offset 86 becomes 16 when the new
// value is above -49152, which is 4294901760 | 16384 read signed. Offset 86 becomes 17 once offset
// 12 is above 49152, which also advances the substep.
L12:
    c.A0 = 2149056512;
    c.A0 += 8232;
    c.RA = 2149352888;
    UnkCollisionFunc3_no2(c, m);
    c.V1 = 4294901760;
    c.V0 = el.ReadU32(c.S2 + 12);
    c.V1 |= 16384;
    c.V0 = (uint)(int)(c.V0 - 10240);
    c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
    if (c.V1 == 0)
    {
        el.WriteU32(c.S2 + 12, c.V0);
    }
    else
    {
        el.WriteU32(c.S2 + 12, c.V0);
        c.V0 = 16;
        el.WriteU16(c.S2 + 86, (ushort)c.V0);
    }
    c.V1 = el.ReadU32(c.S2 + 12);
    c.V0 = 49152;
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
    if (c.V0 == 0)
    {
        c.V1 = 17;
        goto L19;
    }
    else
    {
        c.V1 = 17;
        c.V0 = el.ReadU16(c.S2 + 46);
        el.WriteU16(c.S2 + 86, (ushort)c.V1);
        c.V0 += 1;
        el.WriteU16(c.S2 + 46, (ushort)c.V0);
        goto L19;
    }
// Waits for bit 0 of UnkCollisionFunc3_no2's result. It then calls the function pointer stored at
// 2147745792 - 14372 with 1607, spawns a puff with step 3's arguments, restores the plus or minus
// 163840 speed and sets substep 5.
L13:
    c.A0 = 2149056512;
    c.A0 += 8232;
    c.RA = 2149352980;
    UnkCollisionFunc3_no2(c, m);
    c.V0 &= 1;
    if (c.V0 == 0)
    {
        goto L19;
    }
    c.V0 = 2147745792;
    c.V0 = el.ReadU32(c.V0 - 14372);
    c.A0 = 1607;
    c.RA = 2149353012;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = el.ReadU16(c.S2 + 20);
    if (c.V0 == 0)
    {
        c.A0 = c.S2;
    }
    else
    {
        c.A0 = c.S2;
        c.A1 = 5;
        c.A2 = 3;
        c.A3 = 4294967292;
        c.V0 = 40;
        el.WriteU32(c.SP + 16, c.V0);
        c.V0 = 4;
        goto L14;
    }
    c.A1 = 5;
    c.A2 = 3;
    c.A3 = 4;
    c.V0 = 40;
    el.WriteU32(c.SP + 16, c.V0);
    c.V0 = 4294967292;
L14:
    el.WriteU32(c.SP + 20, 0);
    el.WriteU32(c.SP + 24, c.V0);
    c.RA = 2149353092;
    EntityGreyPuffSpawner_no2(c, m);
    c.V0 = el.ReadU16(c.S2 + 20);
    if (c.V0 != 0)
    {
        c.V0 = 4294770688;
    }
    else
    {
        c.V0 = 4294770688;
        c.V0 = 131072;
    }
    c.V0 |= 32768;
    el.WriteU32(c.S2 + 8, c.V0);
    c.A0 = 5;
    c.RA = 2149353128;
    SetSubStep_no2(c, m);
    goto L19;
// Returns to step 2 once the routine at 2149301340 returns 0 for the table at offset 8292.
L15:
    c.A0 = 2149056512;
    c.A0 += 8248;
    c.RA = 2149353152;
    UnkCollisionFunc2_no2(c, m);
    c.A0 = 2149056512;
    c.A0 += 8292;
    c.A1 = c.S2;
    c.RA = 2149353168;
    Dispatcher.Call(c, m, 2149301340);
    if (c.V0 != 0)
    {
        goto L19;
    }
L16:
    c.A0 = 2;
    c.RA = 2149353184;
    SetStep_no2(c, m);
    goto L19;
// Step 6 makes three passes, each asking the routine at 2149303196 for a record in the range from
// S4 to 6016 bytes past it. S3 steps by 4, so pass k reads halfwords at table offsets 8436 + 4k
// and 8438 + 4k.
L17:
    c.S0 = 0;
    c.S4 = 2148007936;
    c.S4 = (uint)(int)(c.S4 - 10152);
    c.S3 = 0;
    while (true)
    {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = c.S4;
        c.A1 = (uint)(int)(c.S4 + 6016);
        c.RA = 2149353220;
        Dispatcher.Call(c, m, 2149303196);
        c.S1 = c.V0;
        if (c.S1 == 0)
        {
            c.A0 = 2;
        }
        else
        {
            c.A0 = 2;
            c.A1 = c.S2;
            c.A2 = c.S1;
            c.RA = 2149353244;
            CreateEntityFromEntity_no2(c, m);
            // The found record becomes a type-2 copy of this entity and gets 3 at offset 48. The
            // first table halfword shifts its offset 2, negated when offset 20 is set, and the
            // second is added to its offset 6.
            c.V0 = el.ReadU16(c.S2 + 20);
            if (c.V0 != 0)
            {
                c.V0 = el.ReadU16(c.S1 + 2);
                c.At = 2149056512;
                c.At += c.S3;
                c.V1 = el.ReadU16(c.At + 8436);
                c.V0 = (uint)((int)c.V0 - (int)(short)c.V1);
            }
            else
            {
                c.V0 = el.ReadU16(c.S1 + 2);
                c.At = 2149056512;
                c.At += c.S3;
                c.V1 = el.ReadU16(c.At + 8436);
                c.V0 += c.V1;
            }
            el.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = el.ReadU16(c.S1 + 6);
            c.At = 2149056512;
            c.At += c.S3;
            c.A0 = el.ReadU16(c.At + 8438);
            c.V1 = 3;
            el.WriteU16(c.S1 + 48, (ushort)c.V1);
            c.V0 += c.A0;
            el.WriteU16(c.S1 + 6, (ushort)c.V0);
        }
        // A null result skips the record but still counts as a pass, so at most three such records
        // appear.
        c.S0 += 1;
        c.V0 = (uint)((int)c.S0 < 3 ? 1 : 0);
        if (c.V0 == 0)
        {
            break;
        }
        c.S3 += 4;
    }
    c.S3 += 4;
    // Thirteen further passes create type-54 records. Each gets its index 0 to 12 at offset 48 and
    // copies of offsets 20, 8 and 12 from this entity.
    c.S0 = 0;
    c.S3 = 2148007936;
    c.S3 = (uint)(int)(c.S3 - 10152);
    // A0 is loaded again before each allocation call because the loop body overwrites it with 54.
    c.A0 = c.S3;
    while (true)
    {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = (uint)(int)(c.S3 + 6016);
        c.RA = 2149353384;
        Dispatcher.Call(c, m, 2149303196);
        c.S1 = c.V0;
        if (c.S1 == 0)
        {
            c.A0 = 54;
        }
        else
        {
            c.A0 = 54;
            c.A1 = c.S2;
            c.A2 = c.S1;
            c.RA = 2149353408;
            CreateEntityFromEntity_no2(c, m);
            el.WriteU16(c.S1 + 48, (ushort)c.S0);
            c.V0 = el.ReadU16(c.S2 + 20);
            el.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = el.ReadU32(c.S2 + 8);
            el.WriteU32(c.S1 + 8, c.V0);
            c.V0 = el.ReadU32(c.S2 + 12);
            el.WriteU32(c.S1 + 12, c.V0);
        }
        c.S0 += 1;
        c.V0 = (uint)((int)c.S0 < 13 ? 1 : 0);
        if (c.V0 == 0)
        {
            break;
        }
        c.A0 = c.S3;
    }
    c.A0 = c.S3;
    // After the pointer call with 1620 the entity is destroyed, and the method jumps to L20,
    // skipping the byte-table copy at L19.
    c.V0 = 2147745792;
    c.V0 = el.ReadU32(c.V0 - 14372);
    c.A0 = 1620;
    c.RA = 2149353484;
    Dispatcher.Call(c, m, c.V0);
    c.A0 = c.S2;
    c.RA = 2149353492;
    DestroyEntity_no2(c, m);
    goto L20;
// Step 255 prints offset 86 through FntPrint with the format at 2149253120 + 12732. It then edits
// offset 86 from a global halfword: bit 128 raises it by one and bit 32 lowers it by one.
L18:
    c.A1 = (uint)(short)el.ReadU16(c.S2 + 86);
    c.A0 = 2149253120;
    c.A0 += 12732;
    c.RA = 2149353520;
    SoTN_main.FntPrint(c, m);
    c.V0 = 2148073472;
    c.V0 = el.ReadU16(c.V0 + 29848);
    c.V0 &= 128;
    // Offsets 48 and 46 act as latches. A set bit changes offset 86 only while its latch is 0 and
    // then sets the latch, and the latch clears when the bit clears, so a held bit changes the
    // value once. While bit 128 is set and its latch is already set, the code jumps to L19 without
    // checking bit 32.
    if (c.V0 != 0)
    {
        c.V0 = el.ReadU16(c.S2 + 48);
        if (c.V0 != 0)
        {
            goto L19;
        }
        c.V0 = el.ReadU16(c.S2 + 86);
        c.V1 = el.ReadU16(c.S2 + 48);
        c.V0 += 1;
        c.V1 |= 1;
        el.WriteU16(c.S2 + 86, (ushort)c.V0);
        el.WriteU16(c.S2 + 48, (ushort)c.V1);
    }
    else
    {
        el.WriteU16(c.S2 + 48, (ushort)0);
    }
    c.V0 = 2148073472;
    c.V0 = el.ReadU16(c.V0 + 29848);
    c.V0 &= 32;
    if (c.V0 != 0)
    {
        c.V0 = el.ReadU16(c.S2 + 46);
        if (c.V0 == 0)
        {
            c.V0 = el.ReadU16(c.S2 + 86);
            c.V1 = el.ReadU16(c.S2 + 46);
            c.V0 -= 1;
            c.V1 |= 1;
            el.WriteU16(c.S2 + 86, (ushort)c.V0);
            el.WriteU16(c.S2 + 46, (ushort)c.V1);
        }
    }
    else
    {
        el.WriteU16(c.S2 + 46, (ushort)0);
    }
// Picks a 4-byte entry from the table at offset 8308 using offset 86: 11 or 12 selects the entry
// at +4, 13 or 14 the entry at +8, and any other value the first entry. The unsigned subtractions
// make values below 11 wrap high and fail both tests. Example: 13 gives 13 - 11 = 2, which is not
// below 2, then 13 - 13 = 0, so +8 is used.
L19:
    c.A0 = el.ReadU16(c.S2 + 86);
    c.V1 = 2149056512;
    c.V1 = c.V1 + 8308;
    c.V0 = c.A0 - 11;
    c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
    if (c.V0 == 0)
    {
        c.V0 = c.A0 - 13;
    }
    else
    {
        c.V0 = c.A0 - 13;
        c.V1 += 4;
    }
    c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
    if (c.V0 != 0)
    {
        c.V1 += 8;
    }
    // The first two bytes are sign-extended into the halfwords at offsets 16 and 18; the last two
    // are copied unchanged to offsets 70 and 71.
    c.V0 = el.ReadU8(c.V1);
    c.V1 += 1;
    c.V0 <<= 24;
    c.V0 = (uint)((int)c.V0 >> 24);
    el.WriteU16(c.S2 + 16, (ushort)c.V0);
    c.V0 = el.ReadU8(c.V1);
    c.V1 += 1;
    c.V0 <<= 24;
    c.V0 = (uint)((int)c.V0 >> 24);
    el.WriteU16(c.S2 + 18, (ushort)c.V0);
    c.V0 = el.ReadU8(c.V1);
    el.WriteU8(c.S2 + 70, (byte)c.V0);
    c.V0 = el.ReadU8(c.V1 + 1);
    el.WriteU8(c.S2 + 71, (byte)c.V0);
// Restores the registers saved at entry and releases the 64-byte frame.
L20:
    c.RA = el.ReadU32(c.SP + 60);
    c.S4 = el.ReadU32(c.SP + 56);
    c.S3 = el.ReadU32(c.SP + 52);
    c.S2 = el.ReadU32(c.SP + 48);
    c.S1 = el.ReadU32(c.SP + 44);
    c.S0 = el.ReadU32(c.SP + 40);
    c.SP += 64;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801C8954_no2(CpuContext c, IMemory m)
{
    PSMemory el = (PSMemory)m;
    c.SP -= 24;
    el.WriteU32(c.SP + 16, c.S0);
    // S0 holds this companion record for the whole method.
    c.S0 = c.A0;
    el.WriteU32(c.SP + 20, c.RA);
    c.V0 = el.ReadU16(c.S0 + 44);
    // On step 0, index 0 at offset 48 initializes from offset 2320 and stores the address 188
    // bytes back at offsets 92 and 96. Any other index uses offset 2332.
    if (c.V0 == 0)
    {
        c.V0 = el.ReadU16(c.S0 + 48);
        if (c.V0 != 0)
        {
            c.A0 = 2149056512;
            c.A0 += 2332;
            c.RA = 2149353876;
            InitializeEntity_no2(c, m);
        }
        else
        {
            c.A0 = 2149056512;
            c.A0 += 2320;
            c.RA = 2149353900;
            InitializeEntity_no2(c, m);
            c.V0 = c.S0 - 188;
            el.WriteU32(c.S0 + 92, c.V0);
            el.WriteU32(c.S0 + 96, c.V0);
        }
    }
    c.V1 = el.ReadU16(c.S0 + 48);
    // Computes 188 times the index as ((3i << 4) - i) << 2 and subtracts it from S0, so A0 - 188
    // is the parent's base for a record placed as step 0 places it. Example: index 1 at parent +
    // 376 gives A0 = parent + 188.
    c.V0 = c.V1 << 1;
    c.V0 += c.V1;
    c.V0 <<= 4;
    c.V0 -= c.V1;
    c.V0 <<= 2;
    c.A0 = c.S0 - c.V0;
    c.V1 = el.ReadU16(c.A0 - 150);
    c.V0 = 52;
    // If the halfword at parent offset 38 is not 52, the record destroys itself and copies
    // nothing.
    if (c.V1 != c.V0)
    {
        c.A0 = c.S0;
        c.RA = 2149353968;
        DestroyEntity_no2(c, m);
    }
    else
    {
        // Copies the parent's halfword at offset 20 and its words at offsets 0 and 4, and reads
        // the parent's offset 86 as a signed index A1.
        c.V0 = el.ReadU16(c.A0 - 168);
        c.A1 = (uint)(short)el.ReadU16(c.A0 - 102);
        c.V1 = el.ReadU16(c.S0 + 48);
        el.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = el.ReadU32(c.A0 - 188);
        el.WriteU32(c.S0, c.V0);
        c.V0 = el.ReadU32(c.A0 - 184);
        // Index 0 reads a byte at table offset 8376 + A1 and multiplies it by 4 to index the table
        // at 8340; a non-zero index uses 8416 and 8396 instead. The four bytes found fill offsets
        // 16, 18, 70 and 71 as at L19.
        if (c.V1 == 0)
        {
            el.WriteU32(c.S0 + 4, c.V0);
        }
        else
        {
            el.WriteU32(c.S0 + 4, c.V0);
            c.At = 2149056512;
            c.At += c.A1;
            c.V0 = el.ReadU8(c.At + 8416);
            c.V1 = 2149056512;
            c.V1 = c.V1 + 8396;
            c.V0 <<= 2;
            goto L0;
        }
        c.At = 2149056512;
        c.At += c.A1;
        c.V0 = el.ReadU8(c.At + 8376);
        c.V1 = 2149056512;
        c.V1 = c.V1 + 8340;
        c.V0 <<= 2;
L0:
        c.V1 = (uint)(int)(c.V0 + c.V1);
        c.V0 = el.ReadU8(c.V1);
        c.V1 += 1;
        c.V0 <<= 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        el.WriteU16(c.S0 + 16, (ushort)c.V0);
        c.V0 = el.ReadU8(c.V1);
        c.V1 += 1;
        c.V0 <<= 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        el.WriteU16(c.S0 + 18, (ushort)c.V0);
        c.V0 = el.ReadU8(c.V1);
        el.WriteU8(c.S0 + 70, (byte)c.V0);
        c.V0 = el.ReadU8(c.V1 + 1);
        el.WriteU8(c.S0 + 71, (byte)c.V0);
    }
    // Restores S0 and RA and frees the 24-byte frame.
    c.RA = el.ReadU32(c.SP + 20);
    c.S0 = el.ReadU32(c.SP + 16);
    c.SP += 24;
}
}
}
