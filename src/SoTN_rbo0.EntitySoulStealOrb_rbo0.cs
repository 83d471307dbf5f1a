/*
 * Runs one frame of an entity that steers using the angle to a fixed entity in global memory and
 * mirrors its position into a 52-byte record. In state 0 (entity+44) it claims a slot through an
 * indirect call, writes 8 into that slot's record and stores a starting value in +124. That value
 * is the angle to the target plus or minus a random table entry. In state 1 it raises +126 and
 * +128 each frame, updates +124 through GetNormalizedAngle, moves, and writes four corner points
 * into the record. A nonzero +72 or a failed slot claim destroys it.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static unsafe partial class SoTN_rbo0
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntitySoulStealOrb_rbo0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 16u, c.S0);
        // State 0 does setup, state 1 jumps to L0, and any other state returns. V1 = 16 is loaded
        // on both branches, but only the +130 comparison uses it.
        c.V1 = a.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V1 = 16u;
                goto L0;
            }
            else
            {
                c.V1 = 16u;
                goto L3;
            }
        }
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14408u);
        c.A1 = 1u;
        c.RA = 2149205196u;
        // Indirect call with A0 = 4 and A1 = 1. The 16-bit result is sign-extended, and -1
        // (0xFFFF) jumps to L1 to destroy the entity.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.S0 == c.V0)
        {
            goto L1;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1076u;
        c.RA = 2149205232u;
        InitializeEntity_rbo0(c, m);
        c.A0 = c.S1;
        c.A1 = 2147942400u;
        c.A1 = c.A1 + 13272u;
        // Writes 8 to base + 28702 + 52 × slot, computed as ×13 then ×4. EntityEnemyBlood writes 2
        // at this address for its first record.
        c.V0 = c.S0 << 1;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V1 = 8u;
        c.At = 2148007936u;
        c.At = c.At + c.V0;
        a.WriteU16(c.At + 28702u, (ushort)c.V1);
        c.V0 = a.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        a.WriteU32(c.S1 + 100u, c.S0);
        a.WriteU16(c.S1 + 84u, (ushort)0);
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.S1 + 52u, c.V0);
        c.RA = 2149205308u;
        // A0 is this entity and A1 a fixed entity in global memory; the target's +2 is read from
        // 13272 + 2 just below. S0 keeps the returned angle.
        GetAngleBetweenEntities_rbo0(c, m);
        c.S0 = c.V0;
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 6u);
        c.A0 = 2147942400u;
        c.A0 = (uint)(short)a.ReadU16(c.A0 + 13274u);
        // A1 equals (+6 < 113) when this +2 is less than the target's +2, and its opposite
        // otherwise (both signed). For example, +2 = 50 against 80 with +6 = 100 gives A1 = 1, so
        // the angle minus a table entry is used. With +6 = 120 the entry is added instead.
        c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 2u);
        c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        if (c.V1 == 0u)
        {
            c.A1 = c.A2 ^ 1u;
        }
        else
        {
            c.A1 = c.A2 ^ 1u;
            c.A1 = c.A2;
        }
        c.V0 = c.A1 & 65535u;
        if (c.V0 != 0u)
        {
            c.RA = 2149205372u;
            Random_rbo0(c, m);
            // rand & 7 picks one of eight u16 table entries, and << 1 turns the index into a byte
            // offset.
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 6208u);
            c.V0 = c.S0 - c.V0;
        }
        else
        {
            c.RA = 2149205408u;
            Random_rbo0(c, m);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 6208u);
            c.V0 = c.V0 + c.S0;
        }
        // +128 starts at 1024 and +126 at 0; state 1 raises both each frame.
        a.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = 1024u;
        a.WriteU16(c.S1 + 128u, (ushort)c.V0);
        a.WriteU16(c.S1 + 126u, (ushort)0);
        a.WriteU16(c.S1 + 60u, (ushort)0);
        goto L3;
        L0:;
        // In state 1, the u16 at +130 counts frames. When it equals 16, +60 is set to 1.
        c.V0 = a.ReadU16(c.S1 + 130u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 130u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != c.V1)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            a.WriteU16(c.S1 + 60u, (ushort)c.V0);
        }
        // A nonzero +72 ends the entity. If the global flag is still 0, it is set to 1 and its
        // companion u16 to 8, and control then falls through L1 into DestroyEntity.
        c.V0 = a.ReadU8(c.S1 + 72u);
        if (c.V0 == 0u)
        {
            goto L2;
        }
        c.V1 = 2147942400u;
        c.V1 = c.V1 + 12150u;
        c.V0 = a.ReadU16(c.V1);
        if (c.V0 != 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            a.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = 8u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 12152u, (ushort)c.V0);
        }
        L1:;
        c.A0 = c.S1;
        c.RA = 2149205560u;
        DestroyEntity_rbo0(c, m);
        goto L3;
        L2:;
        // While +26 is below 256 (signed), +28 grows by 16 and +26 is set to the same sum.
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 26u);
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.S1 + 28u);
            c.V0 = c.V0 + 16u;
            a.WriteU16(c.S1 + 28u, (ushort)c.V0);
            a.WriteU16(c.S1 + 26u, (ushort)c.V0);
        }
        // +126 rises by 2 per frame up to 512, and +128 by 4 up to 2048, so starting from 1024 it
        // reaches 2048 after 256 frames.
        c.V0 = a.ReadU16(c.S1 + 126u);
        c.V0 = (uint)(c.V0 < 512u ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.S1 + 126u);
            c.V0 = c.V0 + 2u;
            a.WriteU16(c.S1 + 126u, (ushort)c.V0);
        }
        c.V0 = a.ReadU16(c.S1 + 128u);
        c.V0 = (uint)(c.V0 < 2048u ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 + 4u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
        }
        c.A1 = 2147942400u;
        c.A1 = c.A1 + 13272u;
        c.A0 = c.S1;
        c.RA = 2149205696u;
        // GetNormalizedAngle receives A0 = +126, A1 = the old +124 and A2 = the current angle to
        // the target, and its result becomes the new +124. UnkEntityFunc0 then receives the new
        // +124 and +128.
        GetAngleBetweenEntities_rbo0(c, m);
        c.A0 = a.ReadU16(c.S1 + 126u);
        c.A1 = a.ReadU16(c.S1 + 124u);
        c.A2 = c.V0 & 65535u;
        c.RA = 2149205712u;
        GetNormalizedAngle_rbo0(c, m);
        c.A1 = a.ReadU16(c.S1 + 128u);
        c.A0 = c.V0 & 65535u;
        a.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.RA = 2149205728u;
        UnkEntityFunc0_rbo0(c, m);
        c.A0 = c.S1;
        c.RA = 2149205736u;
        MoveEntity_rbo0(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 6320u;
        // S0 = base + 28652 + 52 × slot, which is 50 bytes before the address set to 8 in state 0.
        // The record's +50 is therefore that marker.
        c.V1 = a.ReadU32(c.S1 + 100u);
        c.A1 = c.S1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        c.RA = 2149205788u;
        AnimateEntity_rbo0(c, m);
        c.V0 = 24u;
        a.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = 404u;
        a.WriteU16(c.S0 + 14u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 86u);
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 6224u;
        // Entry offset = (+86 × 8 - 8) masked to 16 bits, then doubled into bytes. Each entry is
        // eight u16s, +86 = 1 selects the first, and +86 = 3 gives byte offset 32.
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 - 8u;
        c.V0 = c.V0 & 65535u;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        // Builds four corners 12 bytes apart. (+8,+10) is the entity's (+2,+6) plus entries 0 and
        // 1, giving (x0,y0), and x1 = x0 + entry 2, y1 = y0 + entry 3. (+20,+22) is (x1,y0),
        // (+32,+34) is (x0,y1) and (+44,+46) is (x1,y1).
        c.V1 = a.ReadU16(c.S1 + 2u);
        c.A0 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        a.WriteU16(c.S0 + 32u, (ushort)c.V1);
        a.WriteU16(c.S0 + 8u, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S1 + 6u);
        c.A0 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        a.WriteU16(c.S0 + 22u, (ushort)c.V1);
        a.WriteU16(c.S0 + 10u, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S0 + 8u);
        c.A0 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        a.WriteU16(c.S0 + 44u, (ushort)c.V1);
        a.WriteU16(c.S0 + 20u, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S0 + 10u);
        c.A0 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        a.WriteU16(c.S0 + 46u, (ushort)c.V1);
        a.WriteU16(c.S0 + 34u, (ushort)c.V1);
        // The first bytes of entries 4–7 follow each corner's x/y choice. Entry 4 goes to +12 and
        // +36 (the x0 corners), entry 5 to +13 and +25 (y0), entry 6 to +24 and +48 (x1) and entry
        // 7 to +37 and +49 (y1).
        c.V1 = a.ReadU8(c.V0);
        c.V0 = c.V0 + 2u;
        a.WriteU8(c.S0 + 36u, (byte)c.V1);
        a.WriteU8(c.S0 + 12u, (byte)c.V1);
        c.V1 = a.ReadU8(c.V0);
        c.V0 = c.V0 + 2u;
        a.WriteU8(c.S0 + 25u, (byte)c.V1);
        a.WriteU8(c.S0 + 13u, (byte)c.V1);
        c.V1 = a.ReadU8(c.V0);
        a.WriteU8(c.S0 + 48u, (byte)c.V1);
        a.WriteU8(c.S0 + 24u, (byte)c.V1);
        c.V0 = a.ReadU8(c.V0 + 2u);
        a.WriteU8(c.S0 + 49u, (byte)c.V0);
        a.WriteU8(c.S0 + 37u, (byte)c.V0);
        // Copies entity+36 into +38 and clears +50, which replaces the 8 written at setup.
        c.V0 = a.ReadU16(c.S1 + 36u);
        a.WriteU16(c.S0 + 38u, (ushort)c.V0);
        a.WriteU16(c.S0 + 50u, (ushort)0);
        L3:;
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
