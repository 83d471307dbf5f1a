/*
 * Three per-call entity state machines, each taking an entity pointer in A0 and keeping its step
 * number as a 16-bit value at offset 44 of that entity. Each call reads the step, looks up a code
 * address in a seven-word table and jumps to the matching block; a step of 7 or more only restores
 * registers. A block either waits on a condition and returns with the step unchanged, or does its
 * work and stores step+1, so the machine moves forward at most one step per call. The three
 * methods share one pattern but differ in entity helpers, table, flag words, range test and
 * constants. They share the words at 0x80097910 and 0x80097928 and call function pointers stored
 * at 0x8003C840, 0x8003C7DC and 0x8003C7F8.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class RandoPatch {

    public static void func_us_80192B38(CpuContext c, IMemory m) {
        // Builds a 40-byte frame holding S0–S3 and RA; every path through L_return restores them,
        // and S2 keeps the entity pointer for the whole call.
        c.SP = c.SP - 40u;
        m.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        m.WriteU32(c.SP + 32u, c.RA);
        m.WriteU32(c.SP + 28u, c.S3);
        m.WriteU32(c.SP + 20u, c.S1);
        m.WriteU32(c.SP + 16u, c.S0);
        c.V1 = m.ReadU16(c.S2 + 44u);
        // The step is unsigned, so the single test against 7 rejects every value from 7 to 65535;
        // those calls change nothing.
        c.V0 = (c.V1 < 7u) ? 1u : 0u;
        if (c.V0 == 0u) { c.V0 = (c.V1 << 2); goto L_return; }
        c.V0 = (c.V1 << 2);
        c.At = 0x80190000u;
        c.At = c.At + c.V0;
        // The table entry is a word at 0x80190EF0 plus step*4. For example, step 3 reads
        // 0x80190EFC.
        c.V0 = m.ReadU32(c.At + 0xEF0u);
        switch (c.V0) {
            case 0x80192B80u: goto L___00192B80;
            case 0x80192B90u: goto L___00192B90;
            case 0x80192BFCu: goto L___00192BFC;
            case 0x80192C54u: goto L___00192C54;
            case 0x80192C74u: goto L___00192C74;
            case 0x80192CF8u: goto L___00192CF8;
        }
        // A table value other than the six known block addresses is passed to Dispatcher.Call, and
        // the method returns at once without running the restore code at L_return.
        Dispatcher.Call(c, m, c.V0);
        return;
    L___00192B80:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x444u;
        c.RA = 0x80192B90u;
        SoTN_rbo3.InitializeEntity_rbo3(c, m);
    L___00192B90:
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)m.ReadU16(c.V1 + 0x33DAu);
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)m.ReadU16(c.V0 + 0x308Eu);
        // S1 is the sum of two sign-extended halfwords, 0x800733DA plus 0x8007308E.
        c.S1 = c.V1 + c.V0;
        c.V0 = c.S1 - 0x81u;
        // Subtracting 0x81 and comparing unsigned accepts only S1 in 129..383. S1 = 200 gives 71
        // and passes; S1 = 100 wraps to a huge value and fails.
        c.V0 = (c.V0 < 255u) ? 1u : 0u;
        // Outside the range, the step is not stored, so the same test runs again on the next call.
        if (c.V0 == 0u) { c.A0 = 0xFu; goto L_return; }
        c.A0 = 0xFu;
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x37C0u);
        c.S0 = 0x1u;
        c.At = 0x80180000u;
        // Both flag words at 0x8018072C and 0x80180728 are set to 1 before the pointer call. The
        // later blocks test bits of 0x80180728.
        m.WriteU32(c.At + 0x72Cu, c.S0);
        c.At = 0x80180000u;
        m.WriteU32(c.At + 0x728u, c.S0);
        c.A1 = 0x2u;
        c.RA = 0x80192BDCu;
        // Calls the pointer at 0x8003C840 with A0 = 0xF and A1 = 2.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = m.ReadU16(c.S2 + 44u);
        c.V1 = 0x330u;
        c.At = 0x80090000u;
        // Sets the shared word 0x80097928 to 1 and stores 0x330 in 0x80097910; the last block
        // later reads 0x80097910 back as its argument.
        m.WriteU32(c.At + 0x7928u, c.S0);
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7910u, c.V1);
        c.V0 = c.V0 + 1u;
        goto L_store_state;
    L___00192BFC:
        c.V0 = 0x80180000u;
        // This step waits until bit value 2 of 0x80180728 is set; until then the call returns with
        // the step unchanged.
        c.V0 = m.ReadU32(c.V0 + 0x728u);
        c.V0 = c.V0 & 0x2u;
        if (c.V0 == 0u) { c.A0 = 0xFu; goto L_return; }
        c.A0 = 0xFu;
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x37C0u);
        c.A1 = 0x1u;
        c.RA = 0x80192C28u;
        // Calls the same pointer as the earlier block, but with A1 = 1, then calls the pointer at
        // 0x8003C7DC with A0 = 0x90.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0x90u;
        c.RA = 0x80192C3Cu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = m.ReadU16(c.S2 + 44u);
        c.V1 = 0x301u;
        c.At = 0x80090000u;
        // Replaces the shared value with 0x301 before advancing.
        m.WriteU32(c.At + 0x7910u, c.V1);
        c.V0 = c.V0 + 1u;
        goto L_store_state;
    L___00192C54:
        c.V0 = 0x80180000u;
        // This step waits for bit value 4 of the same word. Once it is set, control jumps to the
        // common increment, so nothing else happens in this step.
        c.V0 = m.ReadU32(c.V0 + 0x728u);
        c.V0 = c.V0 & 0x4u;
        if (c.V0 != 0u) goto L___00192D34;
        goto L_return;
    L___00192C74:
        c.A0 = 0x80080000u;
        // AllocEntity receives the range 0x8007A958 (A0) to 0x8007C0D8 (A1), which are 0x1780
        // bytes apart.
        c.A0 = c.A0 - 0x56A8u;
        c.A1 = c.A0 + 0x1780u;
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)m.ReadU16(c.V1 + 0x308Eu);
        c.V0 = 0x100u;
        // The new entity's coordinates are taken relative to two signed halfwords: S1 = 0x100
        // minus the one at 0x8007308E, and S3 = 0x80 minus the one at 0x80073092. A halfword value
        // of 0x40 gives S1 = 0xC0.
        c.S1 = c.V0 - c.V1;
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)m.ReadU16(c.V1 + 0x3092u);
        c.V0 = 0x80u;
        c.S3 = c.V0 - c.V1;
        c.RA = 0x80192CA4u;
        SoTN_rbo3.AllocEntity_rbo3(c, m);
        c.S0 = c.V0;
        // If allocation returns 0, the step is kept, so allocation is tried again on the next
        // call.
        if (c.S0 == 0u) { c.A0 = 0x1Eu; goto L_return; }
        c.A0 = 0x1Eu;
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.RA = 0x80192CBCu;
        SoTN_rbo3.CreateEntityFromEntity_rbo3(c, m);
        // Offset 0x30 of the new entity gets the zero-extended halfword read from 0x80192CBC.
        c.V0 = 0x0u | m.ReadU16(0x80192CBCu);
        m.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
        c.V0 = 0x1u;
        // S1 and S3 were computed before the helper calls because S registers survive them; they
        // are stored at offsets 2 and 6 of the new entity.
        m.WriteU16(c.S0 + 0x2u, (ushort)c.S1);
        m.WriteU16(c.S0 + 0x6u, (ushort)c.S3);
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7928u, c.V0);
        c.V0 = m.ReadU16(c.S2 + 44u);
        c.V1 = 0x301u;
        c.At = 0x80180000u;
        // Sets 0x80097928 to 1, clears the flag word 0x8018072C that the range block set, and
        // stores 0x301 as the shared value.
        m.WriteU32(c.At + 0x72Cu, 0x0u);
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7910u, c.V1);
        c.V0 = c.V0 + 1u;
        goto L_store_state;
    L___00192CF8:
        c.V0 = 0x80040000u;
        // Calls the pointer at 0x8003C7F8. A nonzero result keeps this step, so the block polls
        // until that call returns 0.
        c.V0 = m.ReadU32(c.V0 - 0x3808u);
        c.RA = 0x80192D0Cu;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 != 0u) goto L_return;
        c.A0 = 0x80090000u;
        // Passes whatever value is currently in 0x80097910 to the pointer at 0x8003C7DC, after
        // clearing 0x80097928.
        c.A0 = m.ReadU32(c.A0 + 0x7910u);
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x3824u);
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7928u, 0x0u);
        c.RA = 0x80192D34u;
        Dispatcher.Call(c, m, c.V0);
    L___00192D34:
        c.V0 = m.ReadU16(c.S2 + 44u);
        c.V0 = c.V0 + 1u;
    L_store_state:
        m.WriteU16(c.S2 + 44u, (ushort)c.V0);
    L_return:
        c.RA = m.ReadU32(c.SP + 32u);
        c.S3 = m.ReadU32(c.SP + 28u);
        c.S2 = m.ReadU32(c.SP + 24u);
        c.S1 = m.ReadU32(c.SP + 20u);
        c.S0 = m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    } 
    /// <summary>
    /// Same state machine, with table 0x80197400, entity helpers from SoTN_rbo4, data at 0x80180490
    /// and flag words 0x80180810 and 0x801807EC.
    /// </summary>
    public static void func_8019879C(CpuContext c, IMemory m) {
        c.SP = c.SP - 40u;
        m.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        m.WriteU32(c.SP + 32u, c.RA);
        m.WriteU32(c.SP + 28u, c.S3);
        m.WriteU32(c.SP + 20u, c.S1);
        m.WriteU32(c.SP + 16u, c.S0);
        c.V1 = m.ReadU16(c.S2 + 44u);
        c.V0 = (c.V1 < 7u) ? 1u : 0u;
        if (c.V0 == 0u) { c.V0 = (c.V1 << 2); goto L_return; }
        c.V0 = (c.V1 << 2);
        c.At = 0x80190000u;
        c.At = c.At + c.V0;
        c.V0 = m.ReadU32(c.At + 0x7400u);
        switch (c.V0) {
            case 0x801987E4u: goto L___001987E4;
            case 0x80198844u: goto L___00198844;
            case 0x801988B0u: goto L___001988B0;
            case 0x80198908u: goto L___00198908;
            case 0x80198928u: goto L___00198928;
            case 0x801989ACu: goto L___001989AC;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    L___001987E4:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x490u;
        // S0 starts at the slot 0xBC bytes past this entity, and each child created afterward goes
        // in the next 0xBC-byte slot.
        c.S0 = c.S2 + 0xBCu;
        c.RA = 0x801987F4u;
        SoTN_rbo4.RBO4_InitializeEntity(c, m);
        c.S1 = 0x1u;
        // Clears the halfwords at offsets 0x54 and 0x56 of this entity before its children are
        // made.
        m.WriteU16(c.S2 + 0x54u, (ushort)0x0u);
        m.WriteU16(c.S2 + 0x56u, (ushort)0x0u);
        // With S1 starting at 1, the loop runs once. The child at self+0xBC gets 0x101 at offset
        // 0x30, the child at self+0x178 gets 1, then S1 becomes 2 and the test 2 < 2 ends the
        // loop.
        while (true) {
            c.A0 = 0x19u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x80198810u;
            SoTN_rbo4.RBO4_CreateEntityFromEntity(c, m);
            c.V0 = c.S1 + 0x100u;
            m.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
            c.S0 = c.S0 + 0xBCu;
            c.A0 = 0x19u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x8019882Cu;
            SoTN_rbo4.RBO4_CreateEntityFromEntity(c, m);
            c.V0 = c.S1;
            m.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
            c.S1 = c.S1 + 0x1u;
            c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
            if (c.V0 == 0u) break;
            c.S0 = c.S0 + 0xBCu;
        }
        // S0 is left pointing one slot past the second child, but the next block overwrites it
        // before any use.
        c.S0 = c.S0 + 0xBCu;
    L___00198844:
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)m.ReadU16(c.V1 + 0x33DAu);
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)m.ReadU16(c.V0 + 0x308Eu);
        c.S1 = c.V1 + c.V0;
        c.V0 = c.S1 - 0x61u;
        // This range test accepts S1 in 97..415, because 0x61 = 97 and 97 + 318 = 415.
        c.V0 = (c.V0 < 319u) ? 1u : 0u;
        if (c.V0 == 0u) { c.A0 = 0x10u; goto L_return; }
        c.A0 = 0x10u;
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x37C0u);
        c.S0 = 0x1u;
        c.At = 0x80180000u;
        // The same pair-of-flags pattern, using 0x80180810 and 0x801807EC. A0 = 0x10 here.
        m.WriteU32(c.At + 0x810u, c.S0);
        c.At = 0x80180000u;
        m.WriteU32(c.At + 0x7ECu, c.S0);
        c.A1 = 0x2u;
        c.RA = 0x80198890u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = m.ReadU16(c.S2 + 44u);
        // The shared value is 0x31D here; later blocks of this method use 0x338.
        c.V1 = 0x31Du;
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7928u, c.S0);
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7910u, c.V1);
        c.V0 = c.V0 + 1u;
        goto L_store_state;
    L___001988B0:
        c.V0 = 0x80180000u;
        // Waits on bit value 2 of 0x801807EC.
        c.V0 = m.ReadU32(c.V0 + 0x7ECu);
        c.V0 = c.V0 & 0x2u;
        if (c.V0 == 0u) { c.A0 = 0x10u; goto L_return; }
        c.A0 = 0x10u;
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x37C0u);
        c.A1 = 0x1u;
        c.RA = 0x801988DCu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0x90u;
        c.RA = 0x801988F0u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = m.ReadU16(c.S2 + 44u);
        c.V1 = 0x338u;
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7910u, c.V1);
        c.V0 = c.V0 + 1u;
        goto L_store_state;
    L___00198908:
        c.V0 = 0x80180000u;
        // Waits on bit value 4 of 0x801807EC, then advances through the common increment.
        c.V0 = m.ReadU32(c.V0 + 0x7ECu);
        c.V0 = c.V0 & 0x4u;
        if (c.V0 != 0u) goto L___001989E8;
        goto L_return;
    L___00198928:
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 0x56A8u;
        c.A1 = c.A0 + 0x1780u;
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)m.ReadU16(c.V1 + 0x308Eu);
        c.V0 = 0x100u;
        c.S1 = c.V0 - c.V1;
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)m.ReadU16(c.V1 + 0x3092u);
        c.V0 = 0x80u;
        // The vertical base here is 0x80, as in the first method.
        c.S3 = c.V0 - c.V1;
        c.RA = 0x80198958u;
        SoTN_rbo4.RBO4_AllocEntity(c, m);
        c.S0 = c.V0;
        // The child type is 0x1C here. A failed allocation leaves the step unchanged so it is
        // retried.
        if (c.S0 == 0u) { c.A0 = 0x1Cu; goto L_return; }
        c.A0 = 0x1Cu;
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.RA = 0x80198970u;
        SoTN_rbo4.RBO4_CreateEntityFromEntity(c, m);
        // The halfword stored at offset 0x30 is read from 0x80198970.
        c.V0 = 0x0u | m.ReadU16(0x80198970u);
        m.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
        c.V0 = 0x1u;
        m.WriteU16(c.S0 + 0x2u, (ushort)c.S1);
        m.WriteU16(c.S0 + 0x6u, (ushort)c.S3);
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7928u, c.V0);
        c.V0 = m.ReadU16(c.S2 + 44u);
        c.V1 = 0x338u;
        c.At = 0x80180000u;
        // Clears 0x80180810, the partner of the flag word being tested.
        m.WriteU32(c.At + 0x810u, 0x0u);
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7910u, c.V1);
        c.V0 = c.V0 + 1u;
        goto L_store_state;
    L___001989AC:
        c.V0 = 0x80040000u;
        // Polls the pointer at 0x8003C7F8 as the first method does; a nonzero result means the
        // step is tried again next call.
        c.V0 = m.ReadU32(c.V0 - 0x3808u);
        c.RA = 0x801989C0u;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 != 0u) goto L_return;
        c.A0 = 0x80090000u;
        c.A0 = m.ReadU32(c.A0 + 0x7910u);
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x3824u);
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7928u, 0x0u);
        c.RA = 0x801989E8u;
        Dispatcher.Call(c, m, c.V0);
    L___001989E8:
        c.V0 = m.ReadU16(c.S2 + 44u);
        c.V0 = c.V0 + 1u;
    L_store_state:
        m.WriteU16(c.S2 + 44u, (ushort)c.V0);
    L_return:
        c.RA = m.ReadU32(c.SP + 32u);
        c.S3 = m.ReadU32(c.SP + 28u);
        c.S2 = m.ReadU32(c.SP + 24u);
        c.S1 = m.ReadU32(c.SP + 20u);
        c.S0 = m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    } 
    /// <summary>
    /// Same state machine again, with table 0x8019342C, helpers from SoTN_rbo7, data at 0x801803E4
    /// and flag words 0x80180564 and 0x801805C8.
    /// </summary>
    public static void func_80193E88(CpuContext c, IMemory m) {
        c.SP = c.SP - 40u;
        m.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        m.WriteU32(c.SP + 32u, c.RA);
        m.WriteU32(c.SP + 28u, c.S3);
        m.WriteU32(c.SP + 20u, c.S1);
        m.WriteU32(c.SP + 16u, c.S0);
        c.V1 = m.ReadU16(c.S2 + 44u);
        c.V0 = (c.V1 < 7u) ? 1u : 0u;
        if (c.V0 == 0u) { c.V0 = (c.V1 << 2); goto L_return; }
        c.V0 = (c.V1 << 2);
        c.At = 0x80190000u;
        c.At = c.At + c.V0;
        c.V0 = m.ReadU32(c.At + 0x342Cu);
        switch (c.V0) {
            case 0x80193ED0u: goto L___00193ED0;
            case 0x80193EE0u: goto L___00193EE0;
            case 0x80193F4Cu: goto L___00193F4C;
            case 0x80193FA4u: goto L___00193FA4;
            case 0x80193FC4u: goto L___00193FC4;
            case 0x80194048u: goto L___00194048;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    L___00193ED0:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x3E4u;
        c.RA = 0x80193EE0u;
        SoTN_rbo7.RBO7_InitializeEntity(c, m);
    L___00193EE0:
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)m.ReadU16(c.V1 + 0x33DAu);
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)m.ReadU16(c.V0 + 0x308Eu);
        c.S1 = c.V1 + c.V0;
        c.V0 = c.S1 - 0x81u;
        // This method uses the same 129..383 range as the first one, with argument 0x13.
        c.V0 = (c.V0 < 255u) ? 1u : 0u;
        if (c.V0 == 0u) { c.A0 = 0x13u; goto L_return; }
        c.A0 = 0x13u;
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x37C0u);
        c.S0 = 0x1u;
        c.At = 0x80180000u;
        m.WriteU32(c.At + 0x564u, c.S0);
        c.At = 0x80180000u;
        m.WriteU32(c.At + 0x5C8u, c.S0);
        c.A1 = 0x2u;
        c.RA = 0x80193F2Cu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = m.ReadU16(c.S2 + 44u);
        c.V1 = 0x31Du;
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7928u, c.S0);
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7910u, c.V1);
        c.V0 = c.V0 + 1u;
        goto L_store_state;
    L___00193F4C:
        c.V0 = 0x80180000u;
        // The tested word is 0x801805C8, the second of the pair set earlier.
        c.V0 = m.ReadU32(c.V0 + 0x5C8u);
        c.V0 = c.V0 & 0x2u;
        if (c.V0 == 0u) { c.A0 = 0x13u; goto L_return; }
        c.A0 = 0x13u;
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x37C0u);
        c.A1 = 0x1u;
        c.RA = 0x80193F78u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0x90u;
        c.RA = 0x80193F8Cu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = m.ReadU16(c.S2 + 44u);
        c.V1 = 0x338u;
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7910u, c.V1);
        c.V0 = c.V0 + 1u;
        goto L_store_state;
    L___00193FA4:
        c.V0 = 0x80180000u;
        c.V0 = m.ReadU32(c.V0 + 0x5C8u);
        c.V0 = c.V0 & 0x4u;
        if (c.V0 != 0u) goto L___00194084;
        goto L_return;
    L___00193FC4:
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 0x56A8u;
        c.A1 = c.A0 + 0x1780u;
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)m.ReadU16(c.V1 + 0x308Eu);
        c.V0 = 0x100u;
        c.S1 = c.V0 - c.V1;
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)m.ReadU16(c.V1 + 0x3092u);
        // The vertical base is 0x180 rather than 0x80, so S3 lands 0x100 lower on the coordinate
        // than in the other two methods, for the same halfword value.
        c.V0 = 0x180u;
        c.S3 = c.V0 - c.V1;
        c.RA = 0x80193FF4u;
        SoTN_rbo7.RBO7_AllocEntity(c, m);
        c.S0 = c.V0;
        // The child type is 0x18, and a failed allocation keeps the step.
        if (c.S0 == 0u) { c.A0 = 0x18u; goto L_return; }
        c.A0 = 0x18u;
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.RA = 0x8019400Cu;
        SoTN_rbo7.RBO7_CreateEntityFromEntity(c, m);
        // Offset 0x30 of the new entity takes the halfword read from 0x8019400C.
        c.V0 = 0x0u | m.ReadU16(0x8019400Cu);
        m.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
        c.V0 = 0x1u;
        m.WriteU16(c.S0 + 0x2u, (ushort)c.S1);
        m.WriteU16(c.S0 + 0x6u, (ushort)c.S3);
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7928u, c.V0);
        c.V0 = m.ReadU16(c.S2 + 44u);
        c.V1 = 0x338u;
        c.At = 0x80180000u;
        // Clears 0x80180564, the first flag word set by the range block.
        m.WriteU32(c.At + 0x564u, 0x0u);
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7910u, c.V1);
        c.V0 = c.V0 + 1u;
        goto L_store_state;
    L___00194048:
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x3808u);
        c.RA = 0x8019405Cu;
        Dispatcher.Call(c, m, c.V0);
        // Until the pointer at 0x8003C7F8 returns 0, the method stays in this step.
        if (c.V0 != 0u) goto L_return;
        c.A0 = 0x80090000u;
        c.A0 = m.ReadU32(c.A0 + 0x7910u);
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x3824u);
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7928u, 0x0u);
        c.RA = 0x80194084u;
        Dispatcher.Call(c, m, c.V0);
    L___00194084:
        c.V0 = m.ReadU16(c.S2 + 44u);
        c.V0 = c.V0 + 1u;
    L_store_state:
        m.WriteU16(c.S2 + 44u, (ushort)c.V0);
    L_return:
        c.RA = m.ReadU32(c.SP + 32u);
        c.S3 = m.ReadU32(c.SP + 28u);
        c.S2 = m.ReadU32(c.SP + 24u);
        c.S1 = m.ReadU32(c.SP + 20u);
        c.S0 = m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    } 

}; // class end
