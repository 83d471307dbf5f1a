/*
 * Runs one update of a leg entity whose address arrives in A0, as long as the entity linked at
 * offset 124 holds 33 in its halfword at 38; otherwise it spawns an explosion. The halfword step
 * at offset 44 picks the work. Step 0 sets up offsets and falls into step 1. Step 1 places the leg
 * at the midpoint of the entities linked at 124 and 144. Step 6 loads a table value, advances the
 * step and spawns a linked child. Step 7 moves the leg until a collision test passes, halving the
 * stored value on each pass and exploding when it reaches zero.
 */
#pragma warning disable CS8981

using System;
using System.Buffers.Binary;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled; // Group
static public partial class SoTN_no0
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityDiplocephalusLeg(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var psmemory = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Reserves a 32-byte frame that holds S0, S1 and RA; the exit path restores all three in
        // the same slots.
        c.SP = c.SP - 32;
        m.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 24, c.RA);
        m.WriteU32(c.SP + 20, c.S1);
        c.V0 = m.ReadU32(c.S0 + 124);
        c.V1 = m.ReadU16(c.V0 + 38);
        c.V0 = 33;
        // Any value other than 33 skips every step and goes straight to the explosion call with A0
        // and A1 both zero.
        if (c.V1 != c.V0) goto BranchTarget_1;
        c.A0 = 0;
        c.V1 = m.ReadU16(c.S0 + 44);
        // A0 keeps this 1 until step 7, which compares the halfword at 20 against it.
        c.A0 = 1;
        if (c.V1 == c.A0) goto BranchTarget_2;
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        goto loc_80189A28;
        BranchTarget_2:
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        goto loc_80189AF8;
        loc_80189A28:
        if (c.V0 != 0) goto BranchTarget_3;
        // Nop
        c.V0 = 6;
        if (c.V1 == c.V0) goto LaEntityDiplocephalusLeg_Table;
        c.V0 = 7;
        // Steps 2 to 5 and anything above 7 do nothing and return.
        if (c.V1 != c.V0) goto L_80189A84;
        goto loc_80189B9C;
        BranchTarget_3:
        if (c.V1 != 0) goto L_80189A84;
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2876;
        c.RA = 0x801CF990;
        InitializeEntity_no0(c, m);
        // Offsets at 168 and 172 become 393216 and 1179648 when the halfword at 20 is nonzero, and
        // their negatives when it is zero.
        c.V0 = m.ReadU16(c.S0 + 20);
        if (c.V0 != 0) goto BranchTarget_4;
        c.V0 = 393216;
        goto loc_80189AEC;
        // Nop
        BranchTarget_4:
        c.V0 = 393216;
        m.WriteU32(c.S0 + 168, c.V0);
        c.V0 = 1179648;
        goto loc_80189AF4;
        loc_80189AEC:
        c.V0 = 4294574080;
        m.WriteU32(c.S0 + 168, c.V0);
        c.V0 = 4293787648;
        loc_80189AF4:
        m.WriteU32(c.S0 + 172, c.V0);
        loc_80189AF8:
        c.A1 = m.ReadU32(c.S0 + 124);
        c.S1 = m.ReadU32(c.S0 + 144);
        c.V1 = m.ReadU32(c.S0 + 172);
        c.V0 = m.ReadU32(c.A1);
        c.A0 = m.ReadU32(c.S1);
        // Sums the linked entity's X, the offset at 172 and the second link's X, then halves
        // toward zero: adding the sign bit before the arithmetic shift turns -5 into -2 rather
        // than -3.
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        c.A0 = m.ReadU32(c.S0 + 168);
        c.V1 = m.ReadU8(c.S0 + 158);
        c.A0 = c.V0 - c.A0;
        c.V1 = c.V1 & 1;
        // Even byte 158 gives avg minus the value at 172 (A0 minus the difference of 172 and 168),
        // odd gives avg minus the value at 168. With sum 100+20+60 halving to 90 and offsets 6 and
        // 20, odd yields 84 and even 70.
        if (c.V1 != 0) goto BranchTarget_5;
        m.WriteU32(c.S0, c.A0);
        c.V0 = m.ReadU32(c.S0 + 172);
        c.V1 = m.ReadU32(c.S0 + 168);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.A0 - c.V0;
        m.WriteU32(c.S0, c.V0);
        goto loc_80189B84;
        BranchTarget_5:
        m.WriteU32(c.S0, c.A0);
        loc_80189B84:
        c.A0 = 786432;
        c.V0 = m.ReadU32(c.S1 + 4);
        c.V1 = m.ReadU32(c.A1 + 4);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        // Y is the halved sum of both Y words plus 786432, then lowered by 524288, and by a
        // further 262144 when byte 158 is odd.
        c.A0 = 4294443008;
        c.V1 = m.ReadU8(c.S0 + 158);
        c.A0 = c.V0 + c.A0;
        c.V1 = c.V1 & 1;
        if (c.V1 != 0) goto BranchTarget_6;
        m.WriteU32(c.S0 + 4, c.A0);
        goto loc_80189BC4;
        BranchTarget_6:
        m.WriteU32(c.S0 + 4, c.A0);
        c.V0 = 4294705152;
        c.V0 = c.A0 + c.V0;
        m.WriteU32(c.S0 + 4, c.V0);
        loc_80189BC4:
        c.V0 = m.ReadU8(c.S0 + 158);
        // Values 0 to 2 of byte 158 pass the address ending in 7596, larger values the one ending
        // in 7604.
        c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 7604;
        if (c.V0 == 0) goto BranchTarget_7;
        c.A0 = 2149056512;
        c.A0 = c.A0 + 7596;
        BranchTarget_7:
        c.A1 = c.S0;
        c.RA = 0x801CFA84;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C7930);
        goto L_80189A84;
        // Nop
        LaEntityDiplocephalusLeg_Table:
        c.A0 = 2148007936;
        c.A0 = c.A0 - 22184;
        c.A1 = c.A0 + 6016;
        c.V0 = 4;
        m.WriteU8(c.S0 + 25, (byte)c.V0);
        c.V0 = m.ReadU16(c.S0 + 48);
        c.V1 = m.ReadU8(c.S0 + 158);
        c.A2 = 2149056512;
        c.A2 = c.A2 + 7400;
        m.WriteU16(c.S0 + 60, (ushort)0);
        // Table rows are 32 bytes chosen by the halfword at 48, and each column is 4 bytes chosen
        // by byte 158; the word read sits 12 bytes into that entry.
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.A2;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V0 = m.ReadU16(c.S0 + 44);
        c.V1 = m.ReadU32(c.V1 + 12);
        // Increments the step so the next call runs step 7.
        c.V0 = c.V0 + 1;
        m.WriteU16(c.S0 + 44, (ushort)c.V0);
        c.V0 = 4294443008;
        c.V1 = c.V1 + c.V0;
        m.WriteU32(c.S0 + 12, c.V1);
        m.WriteU32(c.S0 + 152, c.V1);
        c.RA = 0x801CFAE8;
        AllocEntity_no0(c, m);
        c.S1 = c.V0;
        // A zero result means no entity was returned, and the spawn is skipped.
        if (c.S1 == 0) goto L_80189A84;
        c.A0 = c.S1;
        c.RA = 0x801CFAFC;
        DestroyEntity_no0(c, m);
        c.A0 = 19;
        c.A1 = c.S0;
        c.A2 = c.S1;
        c.RA = 0x801CFB0C;
        CreateEntityFromEntity_no0(c, m);
        c.V0 = 2;
        m.WriteU16(c.S1 + 48, (ushort)c.V0);
        // Links the child back to this leg through its offset 128.
        m.WriteU32(c.S1 + 128, c.S0);
        goto L_80189A84;
        loc_80189B9C:
        c.V0 = m.ReadU8(c.S0 + 158);
        c.V0 = c.V0 << 2;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.V1 = m.ReadU32(c.At + 7380);
        c.V0 = m.ReadU16(c.S0 + 20);
        // The word from the table goes to offset 8 unchanged when the halfword at 20 equals 1, and
        // negated otherwise.
        if (c.V0 != c.A0) goto BranchTarget_8;
        m.WriteU32(c.S0 + 8, c.V1);
        goto loc_80189BD8;
        BranchTarget_8:
        m.WriteU32(c.S0 + 8, c.V1);
        c.V0 = 0 - c.V1;
        m.WriteU32(c.S0 + 8, c.V0);
        loc_80189BD8:
        c.V0 = m.ReadU8(c.S0 + 158);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) goto BranchTarget_9;
        // Even byte 158 decreases the halfword at 30 by 256 per call, odd increases it.
        c.V0 = m.ReadU16(c.S0 + 30);
        c.V0 = c.V0 - 256;
        goto loc_80189C14;
        BranchTarget_9:
        c.V0 = m.ReadU16(c.S0 + 30);
        c.V0 = c.V0 + 256;
        loc_80189C14:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 7524;
        m.WriteU16(c.S0 + 30, (ushort)c.V0);
        c.RA = 0x801CFB88;
        UnkCollisionFunc3_no0(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) goto L_80189A84;
        c.V0 = m.ReadU32(c.S0 + 152);
        // Halves the stored value toward zero on each collision: 5 becomes 2, then 1, then 0,
        // which triggers the explosion.
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        if (c.V0 != 0) goto BranchTarget_10;
        m.WriteU32(c.S0 + 152, c.V0);
        c.A0 = 1621;
        c.RA = 0x801CFBB8;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CC658);
        c.A0 = 0;
        goto loc_80189CA8;
        BranchTarget_10:
        m.WriteU32(c.S0 + 152, c.V0);
        // The halved value also becomes the new word at 12.
        m.WriteU32(c.S0 + 12, c.V0);
        goto L_80189A84;
        BranchTarget_1:
        c.A0 = 0;
        loc_80189CA8:
        c.A1 = 0;
        c.RA = 0x801CFBC4;
        EntityExplosionSpawn_no0(c, m);
        L_80189A84:
        c.RA = m.ReadU32(c.SP + 24);
        c.S1 = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }
}
