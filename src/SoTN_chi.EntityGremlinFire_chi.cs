/*
 * Per-frame update routines for two entity kinds, each receiving a pointer to the entity's record
 * in A0 and reading and writing its fields at fixed byte offsets through PSMemory. Each routine
 * first checks bit 0x100 of the word at offset 52, which can force a step change or end the
 * entity. It then branches on the step halfword at offset 44 and a sub-counter at offset 46. Work
 * is shared with helpers such as SetStep_chi, AnimateEntity_chi, CreateEntityFromEntity_chi and
 * DestroyEntity_chi, with RA set before every call and the callee-saved registers kept on the
 * emulated stack.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_chi
{
    /// <summary>
    /// The entity pointer stays in S0 for the whole call. The 24-byte frame holds the caller's S0
    /// and RA, which are restored just before returning.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGremlinFire_chi(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        // With bit 0x100 set, the entity is moved to step 2 unless it is already there, and
        // halfword 60 is zeroed first. A0 leaves both paths as 1 because the step-2 code below
        // compares the sub-counter against A0.
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) goto loc_80116B7C;
        c.V0 = 2;
        c.V1 = mem.ReadU16(c.S0 + 44);
        if (c.V1 != c.V0) goto loc_80116B70;
        c.A0 = 1;
        goto loc_80116B84;
        loc_80116B70:
        c.A0 = 1;
        mem.WriteU16(c.S0 + 60, 0);
        c.A0 = 2;
        c.RA = 0x801a9ed4;
        SetStep_chi(c, m);
        goto loc_80116B80;
        loc_80116B7C:
        c.V0 = 2;
        loc_80116B80:
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.A0 = 1;
        loc_80116B84:
        c.V0 = (int)(c.V1) < 2 ? 1u : 0u;
        if (c.V1 == c.A0) goto loc_80116C40;
        if (c.V0 != 0) goto loc_80116BA8;
        c.V0 = 2;
        if (c.V1 == c.V0) goto loc_80116C60;
        goto loc_80116D64;
        loc_80116BA8:
        if (c.V1 == 0) goto loc_80116BB8;
        goto loc_80116D64;
        loc_80116BB8:
        c.A0 = 2149056512;
        c.A0 += 1732;
        c.RA = 0x801a9f20;
        InitializeEntity_chi(c, m);
        c.V0 = 0x400;
        mem.WriteU16(c.S0 + 128, (ushort)(c.V0));
        loc_80116C40:
        c.A0 = 2149056512;
        c.A0 += 5924;
        c.A1 = c.S0;
        c.RA = 0x801a9f38;
        AnimateEntity_chi(c, m);
        c.RA = 0x801a9f40;
        MoveEntity_chi(c, m);
        // The halfword at 30 is sign-extended and passed to rcos, and the 32-bit result is stored
        // at offset 12, so it changes every frame as the angle advances.
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 30);
        c.RA = 0x801a9f4c;
        SoTN_main.rcos(c, m);
        mem.WriteU32(c.S0 + 12, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 30);
        c.V1 = mem.ReadU16(c.S0 + 128);
        // Each frame adds 0x40 to the angle and takes one from the timer. After 0x400 (1024)
        // frames the angle has advanced by 0x10000 and wraps back to its starting 16-bit value. At
        // that point halfword 60 is cleared and the step becomes 2.
        c.V0 += 0x40;
        c.V1 -= 1;
        mem.WriteU16(c.S0 + 128, (ushort)(c.V1));
        c.V1 = c.V1 << 16;
        if (c.V1 != 0) goto loc_80116C24;
        mem.WriteU16(c.S0 + 30, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 60, 0);
        c.A0 = 2;
        c.RA = 0x801a9f7c;
        SetStep_chi(c, m);
        goto loc_80116D64;
        loc_80116C24:
        mem.WriteU16(c.S0 + 30, (ushort)(c.V0));
        goto loc_80116D64;
        // Sub-counter 0 does one-time setup and then falls into sub-counter 1. A0 is 1 here on
        // every path into this code, so any other sub-counter value returns at once.
        loc_80116C60:
        c.V0 = mem.ReadU16(c.S0 + 46);
        c.V1 = 0x80000000;
        if (c.V0 == 0) goto loc_80116C7C;
        if (c.V0 != c.A0) goto loc_80116D64;
        goto loc_80116CE4;
        loc_80116C7C:
        c.V0 = 3;
        mem.WriteU8(c.S0 + 25, (byte)(c.V0));
        c.V0 = 0x100;
        c.A0 = mem.ReadU16(c.S0 + 46);
        mem.WriteU16(c.S0 + 26, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 28, (ushort)(c.V0));
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.A0 += 1;
        // V1 was loaded with 0x80000000 before the branch, so this sets the top bit of the flag
        // word at 52.
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S0 + 52, c.V0);
        mem.WriteU16(c.S0 + 46, (ushort)(c.A0));
        loc_80116CE4:
        c.A0 = 2149056512;
        c.A0 += 5924;
        c.A1 = c.S0;
        c.RA = 0x801a9fe0;
        AnimateEntity_chi(c, m);
        // The halfwords at 26 and 28 both start at 0x100 and shrink by 8 and 6 per frame. The one
        // at 26 reaches 0 on the 32nd frame, when the one at 28 is 256 - 32*6 = 64, and the entity
        // is then destroyed.
        c.V0 = mem.ReadU16(c.S0 + 26);
        c.V0 -= 8;
        mem.WriteU16(c.S0 + 26, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 28);
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 26);
        c.V0 -= 6;
        if (c.V1 == 0) goto loc_80116D40;
        mem.WriteU16(c.S0 + 28, (ushort)(c.V0));
        goto loc_80116D64;
        loc_80116D40:
        mem.WriteU16(c.S0 + 28, (ushort)(c.V0));
        c.A0 = c.S0;
        c.RA = 0x801aa00c;
        DestroyEntity_chi(c, m);
        loc_80116D64:
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Same calling shape as above, but the entity pointer is kept in S1 and S0 holds a spawned
    /// entity. The 32-byte frame saves S0, S1 and RA.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityThornweed_chi(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        // With bit 0x100 set and the step below 6, there are two outcomes. If the halfword at 48
        // and the byte at 134 are both non-zero, the step becomes 6. Otherwise a replacement
        // entity is spawned and this one is destroyed.
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) goto loc_80116E74;
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V0 < 6 ? 1u : 0u;
        if (c.V0 == 0) goto loc_80116E74;
        c.V0 = mem.ReadU16(c.S1 + 48);
        if (c.V0 == 0) goto loc_80116E5C;
        c.V0 = mem.ReadU8(c.S1 + 134);
        if (c.V0 == 0) goto loc_80116E5C;
        c.A0 = 6;
        c.RA = 0x801aa084;
        SetStep_chi(c, m);
        goto loc_80116E74;
        loc_80116E5C:
        c.A0 = 2148007936;
        c.A0 -= 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801aa09c;
        AllocEntity_chi(c, m);
        c.S0 = c.V0;
        c.A0 = 2;
        if (c.S0 == 0) goto loc_80117104;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801aa0b4;
        CreateEntityFromEntity_chi(c, m);
        // The new entity gets 0 at offset 48, and its halfword at offset 6 is lowered by 4 from
        // the value CreateEntityFromEntity_chi left there.
        c.V0 = mem.ReadU16(c.S0 + 6);
        mem.WriteU16(c.S0 + 48, 0);
        c.V0 -= 4;
        goto loc_80117100;
        loc_80116E74:
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V1 < 7 ? 1u : 0u;
        if (c.V0 != 0) goto loc_80116E8C;
        c.V0 = c.V1 << 2;
        goto loc_80117144;
        loc_80116E8C:
        c.V0 = c.V1 << 2;
        // The step selects a 32-bit word from a table of 4-byte entries. The value of that word,
        // not the step itself, chooses the case.
        c.At = 0x801a0000;
        c.At += c.V0;
        c.V0 = mem.ReadU32(c.At - 19768);
        switch (c.V0)
        {
            case 0x801aa0f0:
                goto loc_80116EA0_case_801aa0f0;
            case 0x801aa124:
                goto loc_80116EA0_case_801aa124;
            case 0x801aa150:
                goto loc_80116EA0_case_801aa150;
            case 0x801aa174:
                goto loc_80116EA0_case_801aa174;
            case 0x801aa1b0:
                goto loc_80116EA0_case_801aa1b0;
            case 0x801aa260:
                goto loc_80116EA0_case_801aa260;
            case 0x801aa318:
                goto loc_80117144;
            // A table value that matches no known label is handed to Dispatcher.Call, and the
            // method returns straight away.
            default:
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
        }
        loc_80116EA0_case_801aa0f0:
        c.A0 = 2149056512;
        c.A0 += 1744;
        c.RA = 0x801aa100;
        InitializeEntity_chi(c, m);
        c.V0 = mem.ReadU16(c.S1 + 48);
        if (c.V0 == 0) goto loc_80116ED8;
        c.V0 = 9;
        mem.WriteU16(c.S1 + 86, (ushort)(c.V0));
        goto loc_80117144;
        loc_80116ED8:
        c.V0 = 9;
        c.V0 = 1;
        mem.WriteU16(c.S1 + 86, (ushort)(c.V0));
        goto loc_80117144;
        loc_80116EA0_case_801aa124:
        c.A0 = 2149056512;
        c.A0 += 5948;
        c.RA = 0x801aa134;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801a169c);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) goto loc_80117144;
        c.A0 = 2;
        c.RA = 0x801aa148;
        SetStep_chi(c, m);
        goto loc_80117144;
        loc_80116EA0_case_801aa150:
        c.RA = 0x801aa158;
        GetDistanceToPlayerX_chi(c, m);
        c.V0 = (int)(c.V0) < 80 ? 1u : 0u;
        if (c.V0 == 0) goto loc_80117144;
        c.A0 = 3;
        c.RA = 0x801aa16c;
        SetStep_chi(c, m);
        goto loc_80117144;
        loc_80116EA0_case_801aa174:
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 << 2;
        c.At = 2149056512;
        c.At += c.V0;
        c.A0 = mem.ReadU32(c.At + 6040);
        c.A1 = c.S1;
        c.RA = 0x801aa194;
        AnimateEntity_chi(c, m);
        if (c.V0 != 0) goto loc_80116F4C;
        c.V0 = 0x40;
        mem.WriteU16(c.S1 + 128, (ushort)(c.V0));
        c.A0 = 4;
        c.RA = 0x801aa1a8;
        SetStep_chi(c, m);
        goto loc_80117144;
        loc_80116F4C:
        c.V0 = 0x40;
        goto loc_80117144;
        loc_80116EA0_case_801aa1b0:
        c.V0 = mem.ReadU16(c.S1 + 46);
        if (c.V0 != 0) goto loc_80117000;
        c.V0 = mem.ReadU16(c.S1 + 48);
        if (c.V0 == 0) goto loc_80116FE0;
        c.V0 = mem.ReadU16(c.S1 + 128);
        c.V0 -= 1;
        mem.WriteU16(c.S1 + 128, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) goto loc_80116FC8;
        c.A0 = 39;
        c.A1 = c.S1;
        c.V0 = mem.ReadU16(c.S1 + 46);
        c.A2 = c.S1 + 188;
        c.V0 += 1;
        mem.WriteU16(c.S1 + 46, (ushort)(c.V0));
        c.RA = 0x801aa204;
        CreateEntityFromEntity_chi(c, m);
        c.RA = 0x801aa20c;
        GetSideToPlayer_chi(c, m);
        c.V0 = c.V0 & 1;
        mem.WriteU16(c.S1 + 208, (ushort)(c.V0));
        c.V0 = 158;
        mem.WriteU16(c.S1 + 58, (ushort)(c.V0));
        c.V0 = 1;
        mem.WriteU8(c.S1 + 134, (byte)(c.V0));
        goto loc_80117000;
        loc_80116FC8:
        c.A0 = 39;
        goto loc_80117000;
        loc_80116FE0:
        c.V0 = mem.ReadU16(c.S1 + 46);
        // With the halfword at 48 zero, the sub-counter is bumped at once with no spawn. Every
        // path of this case then animates with the table at 6048 indexed by that halfword.
        c.V0 += 1;
        mem.WriteU16(c.S1 + 46, (ushort)(c.V0));
        loc_80117000:
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 << 2;
        c.At = 2149056512;
        c.At += c.V0;
        c.A0 = mem.ReadU32(c.At + 6048);
        c.A1 = c.S1;
        c.RA = 0x801aa258;
        AnimateEntity_chi(c, m);
        goto loc_80117144;
        loc_80116EA0_case_801aa260:
        c.V0 = mem.ReadU16(c.S1 + 46);
        if (c.V0 == 0) goto loc_80117040;
        c.V0 = 0x80;
        goto loc_80117078;
        loc_80117040:
        c.V0 = 0x80;
        c.A0 = mem.ReadU16(c.S1 + 46);
        mem.WriteU8(c.S1 + 108, (byte)(c.V0));
        c.V0 = mem.ReadU32(c.S1 + 240);
        c.V1 = mem.ReadU8(c.S1 + 25);
        mem.WriteU16(c.S1 + 60, 0);
        c.A0 += 1;
        c.V0 = c.V0 | 0x100;
        c.V1 = c.V1 | 8;
        mem.WriteU32(c.S1 + 240, (uint)(c.V0));
        mem.WriteU8(c.S1 + 25, (byte)(c.V1));
        mem.WriteU16(c.S1 + 46, (ushort)(c.A0));
        loc_80117078:
        c.V0 = mem.ReadU8(c.S1 + 108);
        c.V0 -= 1;
        mem.WriteU8(c.S1 + 108, (byte)(c.V0));
        c.V0 = c.V0 & 0xff;
        if (c.V0 != 0) goto loc_80117144;
        c.A0 = 2148007936;
        c.A0 -= 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801aa2c8;
        AllocEntity_chi(c, m);
        c.S0 = c.V0;
        c.A0 = 2;
        if (c.S0 == 0) goto loc_80117104;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801aa2e0;
        CreateEntityFromEntity_chi(c, m);
        // The spawned entity gets 2 at offset 48 and has its halfword at offset 6 lowered by 12.
        c.V0 = mem.ReadU16(c.S0 + 6);
        c.V1 = 2;
        mem.WriteU16(c.S0 + 48, (ushort)(c.V1));
        c.V0 -= 12;
        loc_80117100:
        mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
        loc_80117104:
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.A0 = 1681;
        c.RA = 0x801aa308;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = c.S1;
        c.RA = 0x801aa310;
        DestroyEntity_chi(c, m);
        goto loc_8011745C;
        loc_80117144:
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
        c.At = 2149056512;
        c.At += c.V0;
        c.V0 = mem.ReadU8(c.At + 6100);
        c.V1 = 2149056512;
        c.V1 += 6056;
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = mem.ReadU8(c.V1);
        c.V1 += 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.S1 + 16, (ushort)(c.V0));
        c.V0 = mem.ReadU8(c.V1);
        c.V1 += 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.S1 + 18, (ushort)(c.V0));
        c.V0 = mem.ReadU8(c.V1);
        mem.WriteU8(c.S1 + 70, (byte)(c.V0));
        c.V0 = mem.ReadU8(c.V1 + 1);
        mem.WriteU8(c.S1 + 71, (byte)(c.V0));
        loc_8011745C:
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }
}
