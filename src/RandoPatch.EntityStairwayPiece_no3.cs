/*
 * Runs one update of a multi-step routine for the entity whose address arrives in A0, working on
 * an emulated CPU context and memory. The halfword at entity offset 44 picks a handler through a
 * five-entry table of addresses. Handlers may advance that step, so successive calls walk the
 * entity through initialization, waiting, spawning of child entities, a per-call position update
 * and finally its own destruction. RA and S0–S4 are kept in an 88-byte frame on the emulated
 * stack, and each of the five handlers ends at Label_0F20, which restores them. Helpers are
 * reached either directly through SoTN_no3 or by address through Dispatcher.Call.
 */
namespace Recompiled;
using ZalriVel;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class RandoPatch {
    public static void EntityStairwayPiece_no3(CpuContext c, IMemory m) {
        // The frame's offsets 64 to 84 hold the saved registers, and offsets from 16 upward serve
        // as the result buffer for the call made in Label_084C.
        c.SP = c.SP - 88u;
        m.WriteU32(c.SP + 68u, c.S1);
        // S1 keeps the entity address for the whole method, because the callees below reuse A0.
        c.S1 = c.A0;
        m.WriteU32(c.SP + 84u, c.RA);
        m.WriteU32(c.SP + 80u, c.S4);
        m.WriteU32(c.SP + 76u, c.S3);
        m.WriteU32(c.SP + 72u, c.S2);
        m.WriteU32(c.SP + 64u, c.S0);
        // Step values of 5 or more have no table entry and go straight to the epilogue, so writing
        // 32 as the step below makes every later call do nothing.
        c.V1 = m.ReadU16(c.S1 + 44u);
        c.V0 = c.V1 < 5u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto Label_0F20;
        }
        // Table entries are 4 bytes wide; step 2, for example, reads the word at 2149253120 +
        // 29696 + 8.
        c.V0 = c.V1 << 2;
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        c.V0 = m.ReadU32(c.At + 29696u);
        // The loaded entry is matched against the five handler addresses present here; any other
        // value is passed to Dispatcher.Call and the method returns right after.
        switch (c.V0) {
            case 2149297980u:
                goto Label_0764;
            case 2149298168u:
                goto Label_07A4;
        }
        if (c.V0 != 2149298236u) {
            if (c.V0 != 2149298752u) {
                if (c.V0 != 2149298904u) {
                    Dispatcher.Call(c, m, c.V0);
                    return;
                } else {
                    goto Label_08CC;
                }
            } else {
                goto Label_084C;
            }
        } else {
            goto Label_0830;
        }
        Label_0764:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2780u;
        c.RA = 2149297996u;
        SoTN_no3.InitializeEntity_no3(c, m);
        c.V0 = 8u;
        m.WriteU8(c.S1 + 70u, (byte)c.V0);
        m.WriteU8(c.S1 + 71u, (byte)c.V0);
        c.V1 = 2147942400u;
        c.V1 = m.ReadU16(c.V1 + 12430u);
        // Offsets 2 and 6 get fixed values minus the halfwords at 2147942400 + 12430 and + 12434;
        // a first halfword of 1000, for example, gives 432.
        c.V0 = 1432u;
        c.V0 = c.V0 - c.V1;
        m.WriteU16(c.S1 + 2u, (ushort)c.V0);
        c.V1 = 2147942400u;
        c.V1 = m.ReadU16(c.V1 + 12434u);
        c.V0 = 16u;
        m.WriteU16(c.S1 + 62u, (ushort)c.V0);
        c.V0 = 200u;
        c.V0 = c.V0 - c.V1;
        m.WriteU16(c.S1 + 6u, (ushort)c.V0);
        c.V0 = 2147745792u;
        // This byte is the flag that the Label_0830 handler sets to 1. When it is set, this step
        // writes 0 at offset 60 and 1006 and 978 into the structure behind the pointer at
        // 2147942400 + 12420, then parks the entity with step 32.
        c.V0 = m.ReadU8(c.V0 - 16860u);
        if (c.V0 == 0u) {
            c.V0 = 1006u;
            goto Label_07F0;
        }
        c.V0 = 1006u;
        m.WriteU16(c.S1 + 60u, (ushort)0);
        c.V1 = 2147942400u;
        c.V1 = m.ReadU32(c.V1 + 12420u);
        m.WriteU16(c.V1 + 2482u, (ushort)c.V0);
        c.V1 = 2147942400u;
        c.V1 = m.ReadU32(c.V1 + 12420u);
        c.V0 = 978u;
        m.WriteU16(c.V1 + 2674u, (ushort)c.V0);
        c.V0 = 32u;
        m.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto Label_0F20;
        Label_07F0:
        c.V0 = 2u;
        m.WriteU16(c.S1 + 60u, (ushort)c.V0);
        c.V1 = 2147942400u;
        c.V1 = m.ReadU32(c.V1 + 12420u);
        c.V0 = 1032u;
        m.WriteU16(c.V1 + 2482u, (ushort)c.V0);
        c.V1 = 2147942400u;
        c.V1 = m.ReadU32(c.V1 + 12420u);
        c.V0 = 1037u;
        m.WriteU16(c.V1 + 2674u, (ushort)c.V0);
        goto Label_0F20;
        Label_07A4:
        c.V0 = m.ReadU8(c.S1 + 72u);
        if (c.V0 != 0u) {
            c.V0 = 2147745792u;
            c.V0 = m.ReadU32(c.V0 - 14372u);
            c.A0 = 1611u;
            c.RA = 2149298204u;
            Dispatcher.Call(c, m, c.V0);
        }
        // The step advances only once bit 256 of the flags word at offset 52 is set, so until then
        // this handler runs on every call.
        c.V0 = m.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            goto Label_0F20;
        }
        c.V0 = m.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        goto Label_0F08;
        Label_0830:
        c.V0 = 2147745792u;
        c.V0 = m.ReadU32(c.V0 - 14372u);
        c.A0 = 1604u;
        c.RA = 2149298256u;
        Dispatcher.Call(c, m, c.V0);
        c.S2 = 2148007936u;
        c.S2 = c.S2 - 22184u;
        c.A0 = c.S2;
        c.V1 = 2147942400u;
        c.V1 = m.ReadU32(c.V1 + 12420u);
        c.V0 = 1006u;
        m.WriteU16(c.V1 + 2482u, (ushort)c.V0);
        c.V1 = 2147942400u;
        c.V1 = m.ReadU32(c.V1 + 12420u);
        c.V0 = 978u;
        m.WriteU16(c.V1 + 2674u, (ushort)c.V0);
        c.V0 = 1u;
        c.At = 2147745792u;
        m.WriteU8(c.At - 16860u, (byte)c.V0);
        // The routine at 2149340372 is given a pair of addresses in A0 and A1 and returns an
        // address in V0; when it returns zero, the spawn is skipped.
        c.A1 = c.S2 + 6016u;
        c.RA = 2149298320u;
        Dispatcher.Call(c, m, 2149340372u);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.A0 = 10u;
        } else {
            c.A0 = 10u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149298344u;
            SoTN_no3.CreateEntityFromEntity_no3(c, m);
            c.V0 = 0u | m.ReadU16(2149298344u);
            m.WriteU16(c.S0 + 48u, (ushort)c.V0);
        }
        // The second search uses the next pair of addresses. A type-6 child gets 16 at offset 48,
        // the parent's offset-36 value plus 1, and 8 added to its halfwords at 2 and 6.
        c.A0 = c.S2 + 12032u;
        c.A1 = c.S2 + 18048u;
        c.RA = 2149298364u;
        Dispatcher.Call(c, m, 2149340372u);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.A0 = 6u;
        } else {
            c.A0 = 6u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149298388u;
            SoTN_no3.CreateEntityFromEntity_no3(c, m);
            c.V0 = 16u;
            m.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S1 + 36u);
            c.V1 = m.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S0 + 2u);
            c.V1 = c.V1 + 8u;
            m.WriteU16(c.S0 + 6u, (ushort)c.V1);
            c.V0 = c.V0 + 8u;
            m.WriteU16(c.S0 + 2u, (ushort)c.V0);
        }
        // Asks the routine at 2147745792 - 14408 for an index, with arguments 4 and 16. The low 16
        // bits are sign-extended, so 0xFFFF equals -1, and that result destroys the entity.
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = m.ReadU32(c.V0 - 14408u);
        c.A1 = 16u;
        c.RA = 2149298456u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A1 == c.V0) {
            c.V0 = c.A1 << 1;
            goto Label_0F44;
        }
        // Multiplies the index by 52 with shifts and adds: n*2 + n = 3n, shifted to 12n, plus n,
        // shifted to 52n. Index 3 lands 156 bytes past 2148007936 + 28652.
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        c.A0 = c.S0;
        // The index goes to offset 100 and the record address to offset 124, which Label_084C
        // reads back on later calls; bit 8388608 is also set in the flags word.
        c.V0 = m.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        m.WriteU32(c.S1 + 100u, c.A1);
        m.WriteU32(c.S1 + 124u, c.S0);
        c.V0 = c.V0 | c.V1;
        m.WriteU32(c.S1 + 52u, c.V0);
        c.RA = 2149298536u;
        SoTN_no3.UnkPolyFunc2_no3(c, m);
        c.A0 = 2147942400u;
        c.A0 = m.ReadU32(c.A0 + 12424u);
        c.V0 = m.ReadU32(c.A0 + 4u);
        c.V1 = m.ReadU8(c.V0 + 1033u);
        c.V0 = m.ReadU32(c.A0);
        c.A0 = m.ReadU32(c.A0 + 8u);
        // Bytes are derived from offset 1033 of the second of three pointers. For 0x37, A1 is
        // stored as 0x70, A3 as 0x7F, V1 as 0x30 and A2 as 0x3F, and each value goes to two places
        // in the record.
        c.A1 = c.V1 << 4;
        c.A3 = c.A1 | 15u;
        c.V1 = c.V1 & 240u;
        c.A2 = c.V1 | 15u;
        c.V0 = m.ReadU8(c.V0 + 1033u);
        c.A0 = m.ReadU8(c.A0 + 1033u);
        m.WriteU8(c.S0 + 25u, (byte)c.V1);
        m.WriteU8(c.S0 + 13u, (byte)c.V1);
        // The record's first word points to a linked structure. Its offsets 20 and 10 take the
        // entity's halfwords at 2 and 6, and Label_084C later reads them back.
        c.V1 = m.ReadU32(c.S0);
        m.WriteU8(c.S0 + 36u, (byte)c.A1);
        m.WriteU8(c.S0 + 12u, (byte)c.A1);
        m.WriteU8(c.S0 + 48u, (byte)c.A3);
        m.WriteU8(c.S0 + 24u, (byte)c.A3);
        m.WriteU8(c.S0 + 49u, (byte)c.A2);
        m.WriteU8(c.S0 + 37u, (byte)c.A2);
        c.V0 = c.V0 + 8u;
        m.WriteU16(c.S0 + 14u, (ushort)c.A0);
        m.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S1 + 2u);
        m.WriteU16(c.V1 + 20u, (ushort)c.V0);
        c.V1 = m.ReadU32(c.S0);
        c.V0 = m.ReadU16(c.S1 + 6u);
        m.WriteU16(c.V1 + 10u, (ushort)c.V0);
        c.V0 = m.ReadU32(c.S0);
        c.V1 = 4294901760u;
        m.WriteU32(c.V0 + 12u, c.V1);
        c.V0 = m.ReadU32(c.S0);
        m.WriteU32(c.V0 + 16u, c.V1);
        c.V0 = m.ReadU32(c.S0);
        c.V1 = 16u;
        m.WriteU16(c.V0 + 28u, (ushort)c.V1);
        c.V0 = m.ReadU32(c.S0);
        m.WriteU16(c.V0 + 30u, (ushort)c.V1);
        c.V0 = m.ReadU16(c.S1 + 36u);
        m.WriteU16(c.S0 + 38u, (ushort)c.V0);
        c.V0 = 2u;
        m.WriteU16(c.S0 + 50u, (ushort)c.V0);
        // Advancing the step and then falling through means the first Label_084C update runs in
        // this same call.
        c.V0 = m.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        m.WriteU16(c.S1 + 44u, (ushort)c.V0);
        Label_084C:
        c.S0 = m.ReadU32(c.S1 + 124u);
        c.V1 = m.ReadU32(c.S0);
        c.V0 = m.ReadU16(c.V1 + 26u);
        c.V0 = c.V0 - 32u;
        m.WriteU16(c.V1 + 26u, (ushort)c.V0);
        c.V1 = m.ReadU32(c.S0);
        c.V0 = m.ReadU32(c.V1 + 16u);
        c.A0 = c.S0;
        c.V0 = c.V0 + 8192u;
        m.WriteU32(c.V1 + 16u, c.V0);
        c.RA = 2149298812u;
        SoTN_no3.UnkPrimHelper_no3(c, m);
        // The routine stored at 2147745792 - 14404 receives the sign-extended halfword at offset
        // 20, the offset-10 halfword plus 8 (sign-extended to 16 bits), the frame buffer at SP +
        // 16, and zero.
        c.A2 = c.SP + 16u;
        c.V0 = m.ReadU32(c.S0);
        c.A3 = 0u;
        c.A0 = (uint)(short)m.ReadU16(c.V0 + 20u);
        c.S2 = m.ReadU16(c.V0 + 10u);
        c.V0 = 2147745792u;
        c.V0 = m.ReadU32(c.V0 - 14404u);
        c.A1 = c.S2 + 8u;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.S0 = c.A0;
        c.RA = 2149298860u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = m.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        // Only when bit 0 of the first buffer word is set does the entity take the offset-20 value
        // and the offset-10 value minus 4 as its halfwords 2 and 6, and advance its step. An
        // offset-10 value of 120, for example, gives 116.
        if (c.V0 == 0u) {
            c.V1 = c.S2 - 4u;
            goto Label_0F20;
        }
        c.V1 = c.S2 - 4u;
        c.V0 = m.ReadU16(c.S1 + 44u);
        m.WriteU16(c.S1 + 2u, (ushort)c.S0);
        m.WriteU16(c.S1 + 6u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        Label_0F08:
        m.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto Label_0F20;
        Label_08CC:
        c.V0 = 2147745792u;
        c.V0 = m.ReadU32(c.V0 - 14372u);
        c.A0 = 1604u;
        c.RA = 2149298924u;
        Dispatcher.Call(c, m, c.V0);
        c.S3 = 2148007936u;
        c.S3 = c.S3 - 10152u;
        c.A0 = c.S3;
        c.A1 = c.S3 + 6016u;
        c.RA = 2149298944u;
        Dispatcher.Call(c, m, 2149340372u);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.S2 = 0u;
        } else {
            c.S2 = 0u;
            c.A0 = 2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149298972u;
            SoTN_no3.CreateEntityFromEntity_no3(c, m);
            c.V0 = 17u;
            m.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S1 + 36u);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S0 + 36u, (ushort)c.V0);
        }
        // S2 counts attempts rather than successful spawns, so exactly six searches run even when
        // some of them return zero; S4 holds 3 for the comparison below.
        c.S4 = 3u;
        c.A0 = c.S3;
        while (true) {
            {
                c.A1 = c.S3 + 6016u;
                c.RA = 2149299012u;
                Dispatcher.Call(c, m, 2149340372u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.S2 = c.S2 + 1u;
                } else {
                    c.S2 = c.S2 + 1u;
                    c.A0 = 93u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149299040u;
                    SoTN_no3.CreateEntityFromEntity_no3(c, m);
                    c.RA = 2149299048u;
                    SoTN_no3.Random_no3(c, m);
                    // The random value is masked to 0–3, and 3 is rewritten as 0, so every type-93
                    // child ends with 0, 1 or 2 at offset 48.
                    c.V0 = c.V0 & 3u;
                    m.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    c.V0 = m.ReadU16(c.S0 + 48u);
                    if (c.V0 != c.S4) {
                        c.V0 = (int)c.S2 < 6 ? 1u : 0u;
                        goto Label_0FEC;
                    }
                    c.V0 = (int)c.S2 < 6 ? 1u : 0u;
                    m.WriteU16(c.S0 + 48u, (ushort)0);
                }
                c.V0 = (int)c.S2 < 6 ? 1u : 0u;
                Label_0FEC:
                if (c.V0 == 0u) {
                    break;
                }
                c.A0 = c.S3;
                continue;
            }
        }
        c.A0 = c.S3;
        Label_0F44:
        c.A0 = c.S1;
        c.RA = 2149299096u;
        SoTN_no3.DestroyEntity_no3(c, m);
        Label_0F20:
        c.RA = m.ReadU32(c.SP + 84u);
        c.S4 = m.ReadU32(c.SP + 80u);
        c.S3 = m.ReadU32(c.SP + 76u);
        c.S2 = m.ReadU32(c.SP + 72u);
        c.S1 = m.ReadU32(c.SP + 68u);
        c.S0 = m.ReadU32(c.SP + 64u);
        c.SP = c.SP + 88u;
    }
}
