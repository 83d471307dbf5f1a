/*
 * Drives an entity that steers toward a second entity at a fixed address. Setup (step 0 at +44)
 * gets a record index from a function loaded from a fixed word and initializes the entity. It sets
 * the starting heading from the angle between the two entities, plus or minus a random table value
 * chosen by two position tests. Each step-1 frame destroys the entity if byte +72 is set.
 * Otherwise it grows several fields up to caps and updates the heading through
 * RBO8_GetNormalizedAngle. It then calls the movement helpers and rebuilds its 52-byte record from
 * a table entry picked by +86.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo8 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_EntitySoulStealOrb(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Reserves a 32-byte frame for S0, S1 and RA. S1 holds the entity pointer throughout.
        c.SP = unchecked(c.SP - 32u);
        mem.WriteU32(unchecked(c.SP + 20u), c.S1);
        c.S1 = c.A0;
        mem.WriteU32(unchecked(c.SP + 24u), c.RA);
        mem.WriteU32(unchecked(c.SP + 16u), c.S0);
        // Step 0 runs setup, step 1 the update, and any other value goes straight to the exit. V1
        // = 16 is preloaded for the update's counter compare.
        c.V1 = mem.ReadU16(unchecked(c.S1 + 44u));
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V1 = 16u;
                goto L_80192F38;
            }
            c.V1 = 16u;
            goto L_80193064;
        }
        // A0 = 4 and A1 = 1 go to a function read from a fixed word. A sign-extended result of -1
        // destroys the entity immediately.
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(unchecked(c.V0 - 14408u));
        c.A1 = 1u;
        c.RA = 0x801A4200U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = unchecked(c.V0 << 16);
        c.S0 = unchecked((uint)((int)c.V0 >> 16));
        c.V0 = 4294967295u;
        if (c.S0 == c.V0) {
            goto L_80192FD8;
        }
        c.A0 = 2149056512u;
        c.A0 = unchecked(c.A0 + 2568u);
        c.RA = 0x801A4224U;
        RBO8_InitializeEntity(c, m);
        c.A0 = c.S1;
        c.A1 = 2147942400u;
        c.A1 = unchecked(c.A1 + 13272u);
        // 13 * index shifted by 2 is 52 * index. The halfword 28702 bytes past the base in that
        // record is set to 8, and the index is kept at +100.
        c.V0 = unchecked(c.S0 << 1);
        c.V0 = unchecked(c.V0 + c.S0);
        c.V0 = unchecked(c.V0 << 2);
        c.V0 = unchecked(c.V0 + c.S0);
        c.V0 = unchecked(c.V0 << 2);
        c.V1 = 8u;
        c.At = 2148007936u;
        c.At = unchecked(c.At + c.V0);
        mem.WriteU16(unchecked(c.At + 28702u), unchecked((ushort)c.V1));
        c.V0 = mem.ReadU32(unchecked(c.S1 + 52u));
        c.V1 = 8388608u;
        mem.WriteU32(unchecked(c.S1 + 100u), c.S0);
        mem.WriteU16(unchecked(c.S1 + 84u), unchecked((ushort)0u));
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(unchecked(c.S1 + 52u), c.V0);
        c.RA = 0x801A4270U;
        // A0 is this entity and A1 the fixed-address entity, both set a few lines above.
        RBO8_GetAngleBetweenEntities(c, m);
        c.S0 = c.V0;
        c.V1 = (uint)(short)mem.ReadU16(unchecked(c.S1 + 6u));
        c.A0 = 2147942400u;
        c.A0 = (uint)(short)mem.ReadU16(unchecked(c.A0 + 13274u));
        // A2 is set when the signed +6 is below 113. V1 is set when the signed +2 is below the
        // other entity's halfword at its offset 2, which is 13274 - 13272.
        c.A2 = (uint)(((int)c.V1 < 113) ? 1 : 0);
        c.V1 = (uint)(short)mem.ReadU16(unchecked(c.S1 + 2u));
        c.V1 = (uint)(((int)c.V1 < (int)c.A0) ? 1 : 0);
        // A1 equals A2 when the +2 test holds, otherwise A2's inverse. So the random value is
        // subtracted when both tests agree and added when they differ.
        if (c.V1 == 0u) {
            c.A1 = c.A2 ^ 1u;
        } else {
            c.A1 = c.A2 ^ 1u;
            c.A1 = c.A2;
        }
        c.V0 = c.A1 & 65535u;
        if (c.V0 != 0u) {
            c.RA = 0x801A42B0U;
            Random_rbo8(c, m);
            // (rand & 7) * 2 picks one of eight halfwords from the table at the fixed base + 8684.
            c.V0 = c.V0 & 7u;
            c.V0 = unchecked(c.V0 << 1);
            c.At = 2149056512u;
            c.At = unchecked(c.At + c.V0);
            c.V0 = mem.ReadU16(unchecked(c.At + 8684u));
            c.V0 = unchecked(c.S0 - c.V0);
        } else {
            c.RA = 0x801A42D4U;
            Random_rbo8(c, m);
            c.V0 = c.V0 & 7u;
            c.V0 = unchecked(c.V0 << 1);
            c.At = 2149056512u;
            c.At = unchecked(c.At + c.V0);
            c.V0 = mem.ReadU16(unchecked(c.At + 8684u));
            c.V0 = unchecked(c.V0 + c.S0);
        }
        // Setup stores the heading at +124, sets +128 to 1024 and clears +126 and +60. The record
        // is not filled until the first update frame.
        mem.WriteU16(unchecked(c.S1 + 124u), unchecked((ushort)c.V0));
        c.V0 = 1024u;
        mem.WriteU16(unchecked(c.S1 + 128u), unchecked((ushort)c.V0));
        mem.WriteU16(unchecked(c.S1 + 126u), unchecked((ushort)0u));
        mem.WriteU16(unchecked(c.S1 + 60u), unchecked((ushort)0u));
        goto L_80193064;
        L_80192F38:
        c.V0 = mem.ReadU16(unchecked(c.S1 + 130u));
        c.V0 = unchecked(c.V0 + 1u);
        mem.WriteU16(unchecked(c.S1 + 130u), unchecked((ushort)c.V0));
        c.V0 = unchecked(c.V0 << 16);
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        if (c.V0 != c.V1) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            mem.WriteU16(unchecked(c.S1 + 60u), unchecked((ushort)c.V0));
        }
        // A nonzero byte at +72 ends the entity. If the fixed global halfword is zero, it becomes
        // 1 and the next halfword becomes 8. DestroyEntity_rbo8 then runs and the rest of the
        // frame is skipped.
        c.V0 = mem.ReadU8(unchecked(c.S1 + 72u));
        if (c.V0 == 0u) {
            goto L_80192FE0;
        }
        c.V1 = 2147942400u;
        c.V1 = unchecked(c.V1 + 12150u);
        c.V0 = mem.ReadU16(c.V1);
        if (c.V0 != 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            mem.WriteU16(c.V1, unchecked((ushort)c.V0));
            c.V0 = 8u;
            c.At = 2147942400u;
            mem.WriteU16(unchecked(c.At + 12152u), unchecked((ushort)c.V0));
        }
        L_80192FD8:
        c.A0 = c.S1;
        c.RA = 0x801A436CU;
        DestroyEntity_rbo8(c, m);
        goto L_80193064;
        L_80192FE0:
        c.V0 = (uint)(short)mem.ReadU16(unchecked(c.S1 + 26u));
        c.V0 = (uint)(((int)c.V0 < 256) ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(unchecked(c.S1 + 28u));
            c.V0 = unchecked(c.V0 + 16u);
            mem.WriteU16(unchecked(c.S1 + 28u), unchecked((ushort)c.V0));
            mem.WriteU16(unchecked(c.S1 + 26u), unchecked((ushort)c.V0));
        }
        // +126 grows by 2 per frame until 512, and +128 by 4 until 2048. Starting from setup's 0
        // and 1024, both caps are hit exactly, after 256 frames each.
        c.V0 = mem.ReadU16(unchecked(c.S1 + 126u));
        c.V0 = (uint)((c.V0 < 512u) ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(unchecked(c.S1 + 126u));
            c.V0 = unchecked(c.V0 + 2u);
            mem.WriteU16(unchecked(c.S1 + 126u), unchecked((ushort)c.V0));
        }
        c.V0 = mem.ReadU16(unchecked(c.S1 + 128u));
        c.V0 = (uint)((c.V0 < 2048u) ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(unchecked(c.S1 + 128u));
            c.V0 = unchecked(c.V0 + 4u);
            mem.WriteU16(unchecked(c.S1 + 128u), unchecked((ushort)c.V0));
        }
        c.A1 = 2147942400u;
        c.A1 = unchecked(c.A1 + 13272u);
        c.A0 = c.S1;
        c.RA = 0x801A43F4U;
        RBO8_GetAngleBetweenEntities(c, m);
        // RBO8_GetNormalizedAngle receives +126, the old heading and the current angle to the
        // other entity. Its result becomes the new +124 and, with +128, the arguments to
        // RBO8_UnkEntityFunc0.
        c.A0 = mem.ReadU16(unchecked(c.S1 + 126u));
        c.A1 = mem.ReadU16(unchecked(c.S1 + 124u));
        c.A2 = c.V0 & 65535u;
        c.RA = 0x801A4404U;
        RBO8_GetNormalizedAngle(c, m);
        c.A1 = mem.ReadU16(unchecked(c.S1 + 128u));
        c.A0 = c.V0 & 65535u;
        mem.WriteU16(unchecked(c.S1 + 124u), unchecked((ushort)c.V0));
        c.RA = 0x801A4414U;
        RBO8_UnkEntityFunc0(c, m);
        c.A0 = c.S1;
        c.RA = 0x801A441CU;
        // This fixed-address routine receives the entity in A0.
        Dispatcher.Call(c, m, 2149176676u);
        c.A0 = 2149056512u;
        c.A0 = unchecked(c.A0 + 8796u);
        c.V1 = mem.ReadU32(unchecked(c.S1 + 100u));
        c.A1 = c.S1;
        c.V0 = unchecked(c.V1 << 1);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        // S0 is 28652 bytes past the fixed base plus 52 * index, 50 bytes below the halfword setup
        // set to 8. So S0 + 50 is that same halfword, and it is cleared at the end of every update
        // frame.
        c.V1 = 2148007936u;
        c.V1 = unchecked(c.V1 + 28652u);
        c.S0 = unchecked(c.V0 + c.V1);
        c.RA = 0x801A4450U;
        // A0 is a fixed table address and A1 the entity. This is the same fixed routine the
        // room-foreground entity calls.
        Dispatcher.Call(c, m, 2149176032u);
        c.V0 = 24u;
        mem.WriteU16(unchecked(c.S0 + 26u), unchecked((ushort)c.V0));
        c.V0 = 404u;
        mem.WriteU16(unchecked(c.S0 + 14u), unchecked((ushort)c.V0));
        // The entry offset is ((+86 * 8) - 8) & 0xFFFF halfwords into the table at base + 8700.
        // +86 = 2 starts 16 bytes in, while +86 = 0 wraps to 65528 halfwords. Each entry is read
        // as four halfwords, then four bytes spaced 2 apart.
        c.V0 = mem.ReadU16(unchecked(c.S1 + 86u));
        c.V1 = 2149056512u;
        c.V1 = unchecked(c.V1 + 8700u);
        c.V0 = unchecked(c.V0 << 3);
        c.V0 = unchecked(c.V0 - 8u);
        c.V0 = unchecked(c.V0 & 65535u);
        c.V0 = unchecked(c.V0 << 1);
        c.V0 = unchecked(c.V0 + c.V1);
        // The first two halfwords offset the entity's +2 and +6 into record +32/+8 and +22/+10.
        // The next two offset those results again into +44/+20 and +46/+34, and each value is
        // written to two fields.
        c.V1 = mem.ReadU16(unchecked(c.S1 + 2u));
        c.A0 = mem.ReadU16(c.V0);
        c.V0 = unchecked(c.V0 + 2u);
        c.V1 = unchecked(c.V1 + c.A0);
        mem.WriteU16(unchecked(c.S0 + 32u), unchecked((ushort)c.V1));
        mem.WriteU16(unchecked(c.S0 + 8u), unchecked((ushort)c.V1));
        c.V1 = mem.ReadU16(unchecked(c.S1 + 6u));
        c.A0 = mem.ReadU16(c.V0);
        c.V0 = unchecked(c.V0 + 2u);
        c.V1 = unchecked(c.V1 + c.A0);
        mem.WriteU16(unchecked(c.S0 + 22u), unchecked((ushort)c.V1));
        mem.WriteU16(unchecked(c.S0 + 10u), unchecked((ushort)c.V1));
        c.V1 = mem.ReadU16(unchecked(c.S0 + 8u));
        c.A0 = mem.ReadU16(c.V0);
        c.V0 = unchecked(c.V0 + 2u);
        c.V1 = unchecked(c.V1 + c.A0);
        mem.WriteU16(unchecked(c.S0 + 44u), unchecked((ushort)c.V1));
        mem.WriteU16(unchecked(c.S0 + 20u), unchecked((ushort)c.V1));
        c.V1 = mem.ReadU16(unchecked(c.S0 + 10u));
        c.A0 = mem.ReadU16(c.V0);
        c.V0 = unchecked(c.V0 + 2u);
        c.V1 = unchecked(c.V1 + c.A0);
        mem.WriteU16(unchecked(c.S0 + 46u), unchecked((ushort)c.V1));
        mem.WriteU16(unchecked(c.S0 + 34u), unchecked((ushort)c.V1));
        // Each of the four entry bytes is written to two record fields. Record +38 then copies the
        // entity's +36.
        c.V1 = mem.ReadU8(c.V0);
        c.V0 = unchecked(c.V0 + 2u);
        mem.WriteU8(unchecked(c.S0 + 36u), unchecked((byte)c.V1));
        mem.WriteU8(unchecked(c.S0 + 12u), unchecked((byte)c.V1));
        c.V1 = mem.ReadU8(c.V0);
        c.V0 = unchecked(c.V0 + 2u);
        mem.WriteU8(unchecked(c.S0 + 25u), unchecked((byte)c.V1));
        mem.WriteU8(unchecked(c.S0 + 13u), unchecked((byte)c.V1));
        c.V1 = mem.ReadU8(c.V0);
        mem.WriteU8(unchecked(c.S0 + 48u), unchecked((byte)c.V1));
        mem.WriteU8(unchecked(c.S0 + 24u), unchecked((byte)c.V1));
        c.V0 = mem.ReadU8(unchecked(c.V0 + 2u));
        mem.WriteU8(unchecked(c.S0 + 49u), unchecked((byte)c.V0));
        mem.WriteU8(unchecked(c.S0 + 37u), unchecked((byte)c.V0));
        c.V0 = mem.ReadU16(unchecked(c.S1 + 36u));
        mem.WriteU16(unchecked(c.S0 + 38u), unchecked((ushort)c.V0));
        mem.WriteU16(unchecked(c.S0 + 50u), unchecked((ushort)0u));
        L_80193064:
        c.RA = mem.ReadU32(unchecked(c.SP + 24u));
        c.S1 = mem.ReadU32(unchecked(c.SP + 20u));
        c.S0 = mem.ReadU32(unchecked(c.SP + 16u));
        c.SP = unchecked(c.SP + 32u);
    }
}
