/*
 * Advances a per-entity state machine: the halfword at offset 44 of the entity in A0 is a step
 * index from 0 to 4, and each step is reached through a jump table of code addresses. Step 0
 * spawns a companion entity, takes a slot from an allocator routine and fills every record of that
 * slot's linked list from the entity's position. Steps 1 to 3 move the entity and its byte fields
 * each call and use the halfword at offset 124 as a countdown that moves on to the next step. Step
 * 4 counts down once more and then hands the entity to the routine at 0x801C16F0.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te5 {

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801D6BD0(CpuContext c, IMemory m) {
    var p = (PSMemory)m;
    uint RA_temp;

    // S0, S1 and RA are saved in a 32-byte frame and restored at L_801D6FB4, which every path
    // inside the else branch reaches.
    c.SP = c.SP - 32;
    p.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    p.WriteU32(c.SP + 24u, c.RA);
    p.WriteU32(c.SP + 20u, c.S1);
    c.V1 = p.ReadU16(c.S0 + 44u);
    // Step values of 5 or more skip the whole else branch and return without changing anything.
    c.V0 = (c.V1 < 5u) ? 1u : 0u;
    if (c.V0 == 0u) {
        c.V0 = (c.V1 * 0x4u) & 0xFFFFFFFF;
    }
    else {
        c.V0 = (c.V1 * 0x4u) & 0xFFFFFFFF;
        c.At = 0x801C0000;
        c.At = c.At + c.V0;
        // Each table entry is 4 bytes, so step 3 reads the word 12 bytes past the table base.
        c.V0 = p.ReadU32(c.At - 0x33C4u);
        switch (c.V0){
            case 2149411856U: goto L_801D6C10;
            case 2149412260U: goto L_801D6D24;
            case 2149412376U: goto L_801D6D98;
            case 2149412528U: goto L_801D6EF0;
            case 2149412660U: goto L_801D6F74;
            default:
                // An entry that matches none of the five local targets is passed to the
                // dispatcher, and the method then returns straight away.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
        }
    L_801D6C10:
        c.A1 = 0x80080000;
        c.A1 = c.A1 - 0x4478u;
        c.A0 = c.S0;
        RA_temp = 0x801D6C20;
        c.RA = RA_temp;
        TE5_AllocEntity(c, m);
        c.S1 = c.V0;
        // If allocation fails, control goes to the same hand-off call as the end of step 4. That
        // label overwrites A0 with the entity.
        if (c.S1 == 0u) {
            c.A0 = 53;
            goto L_801D6F84;
        }
        c.A0 = 53;
        c.A1 = c.S1;
        RA_temp = 0x801D6C34;
        c.RA = RA_temp;
        TE5_CreateEntityFromCurrentEntity(c, m);
        c.V0 = p.ReadU16(c.S0 + 20u);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x8FCu;
        // The new entity copies the halfword at offset 20, which later steps test to choose the
        // direction of horizontal movement.
        p.WriteU16(c.S1 + 20u, (ushort)c.V0);
        RA_temp = 0x801D6C48;
        c.RA = RA_temp;
        TE5_InitializeEntity(c, m);
        c.A0 = 4;
        c.V0 = 8;
        // Sets the step 1 countdown to 8 and byte 70 to 8, and clears byte 71, which steps 1 to 3
        // later raise and lower.
        p.WriteU16(c.S0 + 124u, (ushort)c.V0);
        c.V0 = 8;
        p.WriteU8(c.S0 + 70u, (byte)c.V0);
        p.WriteU8(c.S0 + 71u, (byte)0);
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x394Cu);
        c.A1 = 6;
        RA_temp = 0x801D6C74;
        c.RA = RA_temp;
        // Calls through a function pointer stored in memory, with A0 = 4 and A1 = 6. A result
        // whose low 16 bits are 0xFFFF counts as failure and ends the entity.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = (c.V0 << 16) & 0xFFFFFFFF;
        // Shifting left and then arithmetically right by 16 sign-extends the low halfword, so
        // 0xFFFF becomes -1 and equals 0xFFFFFFFF.
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A1 == c.V0) {
            c.V0 = (c.A1 * 0x2u) & 0xFFFFFFFF;
            goto L_801D6F84;
        }
        c.V0 = (c.A1 * 0x2u) & 0xFFFFFFFF;
        c.V0 = c.V0 + c.A1;
        // Together these lines compute index × 52 as ((2a + a) × 4 + a) × 4. For example, a = 2
        // gives 6, 24, 26 and then 104 bytes past the record array base.
        c.V0 = (c.V0 * 0x4u) & 0xFFFFFFFF;
        c.V0 = c.V0 + c.A1;
        c.V0 = (c.V0 * 0x4u) & 0xFFFFFFFF;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6A9Cu;
        c.A0 = c.V0 + c.V1;
        c.V0 = p.ReadU16(c.S0 + 90u);
        c.V1 = p.ReadU16(c.S0 + 22u);
        c.A2 = 0;
        // Keeps the slot index at offset 100, and sets bit 0x800000 of the flag word at offset 52
        // on both paths.
        p.WriteU32(c.S0 + 100u, c.A1);
        c.T4 = c.V0 >> 2;
        c.T3 = c.V1 + 4u;
        c.V0 = p.ReadU32(c.S0 + 52u);
        c.V1 = 0x800000;
        c.V0 = c.V0 | c.V1;
        if (c.A0 == 0u) {
            p.WriteU32(c.S0 + 52u, c.V0);
            goto L_801D6FB4;
        }
        p.WriteU32(c.S0 + 52u, c.V0);
        c.T2 = 161;
        c.T1 = 206;
        c.T0 = 217;
        c.A3 = 255;
        c.A1 = 64;
    // Walks the linked list whose first word is the next record, and writes the same layout into
    // each record until it reads a null link.
    L_801D6CB4:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        p.WriteU16(c.A0 + 26u, (ushort)c.T4);
        p.WriteU16(c.A0 + 14u, (ushort)c.T3);
        p.WriteU8(c.A0 + 12u, (byte)c.T2);
        p.WriteU8(c.A0 + 24u, (byte)c.T2);
        p.WriteU8(c.A0 + 36u, (byte)c.T1);
        p.WriteU8(c.A0 + 48u, (byte)c.T1);
        p.WriteU8(c.A0 + 49u, (byte)c.T0);
        p.WriteU8(c.A0 + 25u, (byte)c.T0);
        p.WriteU8(c.A0 + 37u, (byte)c.A3);
        p.WriteU8(c.A0 + 13u, (byte)c.A3);
        c.V0 = p.ReadU16(c.S0 + 2u);
        // The horizontal edges are set 16 units either side of the entity's halfword at offset 2,
        // and all four vertical fields copy the halfword at offset 6.
        c.V1 = c.V0 - 16u;
        c.V0 = c.V0 + 16u;
        p.WriteU16(c.A0 + 32u, (ushort)c.V1);
        p.WriteU16(c.A0 + 8u, (ushort)c.V1);
        p.WriteU16(c.A0 + 44u, (ushort)c.V0);
        p.WriteU16(c.A0 + 20u, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 6u);
        p.WriteU8(c.A0 + 28u, (byte)c.A1);
        p.WriteU8(c.A0 + 4u, (byte)c.A1);
        p.WriteU8(c.A0 + 29u, (byte)c.A1);
        p.WriteU8(c.A0 + 5u, (byte)c.A1);
        p.WriteU8(c.A0 + 30u, (byte)c.A1);
        p.WriteU8(c.A0 + 6u, (byte)c.A1);
        p.WriteU8(c.A0 + 40u, (byte)c.A1);
        p.WriteU8(c.A0 + 16u, (byte)c.A1);
        p.WriteU8(c.A0 + 41u, (byte)c.A1);
        p.WriteU8(c.A0 + 17u, (byte)c.A1);
        p.WriteU8(c.A0 + 42u, (byte)c.A1);
        p.WriteU8(c.A0 + 18u, (byte)c.A1);
        p.WriteU16(c.A0 + 46u, (ushort)c.V0);
        p.WriteU16(c.A0 + 34u, (ushort)c.V0);
        p.WriteU16(c.A0 + 22u, (ushort)c.V0);
        p.WriteU16(c.A0 + 10u, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 36u);
        p.WriteU16(c.A0 + 38u, (ushort)c.V0);
        c.V0 = 55;
        p.WriteU16(c.A0 + 50u, (ushort)c.V0);
        // A2 starts at 0 and grows by 4 per record, so the records get 0, 4, 8 and so on as the
        // low byte at offset 19.
        p.WriteU8(c.A0 + 19u, (byte)c.A2);
        p.WriteU8(c.A0 + 31u, (byte)0);
        c.A0 = p.ReadU32(c.A0);
        if (c.A0 == 0u) {
            goto L_801D6DD4;
        }
        c.A2 = c.A2 + 4u;
        goto L_801D6CB4;
    L_801D6DD4:
        c.A2 = c.A2 + 4u;
        goto L_801D6FB4;
    L_801D6D24:
        c.A0 = c.S0;
        RA_temp = 0x801D6DAC;
        c.RA = RA_temp;
        // Steps 1 to 4 each call func_801D6984 with the entity first and then update it.
        func_801D6984(c, m);
        c.V0 = p.ReadU16(c.S0 + 6u);
        c.V0 = c.V0 - 1u;
        p.WriteU16(c.S0 + 6u, (ushort)c.V0);
        c.V0 = p.ReadU8(c.S0 + 71u);
        c.V1 = p.ReadU16(c.S0 + 20u);
        c.V0 = c.V0 + 1u;
        // A nonzero offset-20 halfword moves offset 2 by +4 per call, and zero moves it by -4.
        if (c.V1 == 0u) {
            p.WriteU8(c.S0 + 71u, (byte)c.V0);
        }
        else {
            p.WriteU8(c.S0 + 71u, (byte)c.V0);
            c.V0 = p.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + 4u;
            goto L_801D6D7C;
        }
        c.V0 = p.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 - 4u;
    L_801D6D7C:
        p.WriteU16(c.S0 + 2u, (ushort)c.V0);
        c.V0 = p.ReadU8(c.S0 + 70u);
        c.V1 = p.ReadU16(c.S0 + 124u);
        c.V0 = c.V0 + 4u;
        c.V1 = c.V1 - 1u;
        p.WriteU16(c.S0 + 124u, (ushort)c.V1);
        // Only the low 16 bits of the decremented countdown are tested. When they reach zero, the
        // step advances through L_801D6EE0 with a new countdown of 20.
        c.V1 = (c.V1 << 16) & 0xFFFFFFFF;
        if (c.V1 != 0u) {
            p.WriteU8(c.S0 + 70u, (byte)c.V0);
            goto L_801D6FB4;
        }
        p.WriteU8(c.S0 + 70u, (byte)c.V0);
        c.V0 = p.ReadU16(c.S0 + 44u);
        c.V1 = 20;
        goto L_801D6EE0;
    L_801D6D98:
        c.A0 = c.S0;
        RA_temp = 0x801D6E20;
        c.RA = RA_temp;
        func_801D6984(c, m);
        c.V0 = p.ReadU8(c.S0 + 71u);
        // Byte 71 rises and offset 6 falls only while byte 71 is below 192. Once it reaches that
        // cap, both stay fixed.
        c.V0 = c.V0 < 192u ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = p.ReadU16(c.S0 + 6u);
            c.V1 = p.ReadU8(c.S0 + 71u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V1 + 1u;
            p.WriteU16(c.S0 + 6u, (ushort)c.V0);
            p.WriteU8(c.S0 + 71u, (byte)c.V1);
        }
        c.V0 = p.ReadU16(c.S0 + 20u);
        if (c.V0 != 0u) {
            c.V0 = p.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + 2u;
        }
        else {
            c.V0 = p.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 - 2u;
        }
        p.WriteU16(c.S0 + 2u, (ushort)c.V0);
        c.V0 = p.ReadU8(c.S0 + 70u);
        c.V1 = p.ReadU16(c.S0 + 124u);
        // Adding 255 and storing only the low byte lowers byte 70 by one. For example, 12 becomes
        // 11.
        c.V0 = c.V0 + 255u;
        c.V1 = c.V1 - 1u;
        p.WriteU16(c.S0 + 124u, (ushort)c.V1);
        c.V1 = (c.V1 << 16) & 0xFFFFFFFF;
        if (c.V1 != 0u) {
            p.WriteU8(c.S0 + 70u, (byte)c.V0);
            goto L_801D6FB4;
        }
        p.WriteU8(c.S0 + 70u, (byte)c.V0);
        c.V0 = p.ReadU16(c.S0 + 44u);
        c.V1 = 16;
    L_801D6EE0:
        p.WriteU16(c.S0 + 124u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        p.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L_801D6FB4;
    L_801D6EF0:
        c.A0 = c.S0;
        RA_temp = 0x801D6EB8;
        c.RA = RA_temp;
        func_801D6984(c, m);
        c.V0 = p.ReadU16(c.S0 + 6u);
        c.V0 = c.V0 + 1u;
        p.WriteU16(c.S0 + 6u, (ushort)c.V0);
        c.V0 = p.ReadU8(c.S0 + 71u);
        c.V1 = p.ReadU16(c.S0 + 20u);
        // In step 3 the offset 6 halfword rises by 1 while byte 71 and byte 70 each fall by 1
        // through the same 255-and-truncate wrap.
        c.V0 = c.V0 + 255u;
        if (c.V1 == 0u) {
            p.WriteU8(c.S0 + 71u, (byte)c.V0);
        }
        else {
            p.WriteU8(c.S0 + 71u, (byte)c.V0);
            c.V0 = p.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + 1u;
            goto L_801D6F3C;
        }
        c.V0 = p.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 - 1u;
    L_801D6F3C:
        p.WriteU16(c.S0 + 2u, (ushort)c.V0);
        c.V0 = p.ReadU8(c.S0 + 70u);
        c.V1 = p.ReadU16(c.S0 + 124u);
        c.V0 = c.V0 + 255u;
        c.V1 = c.V1 - 1u;
        p.WriteU16(c.S0 + 124u, (ushort)c.V1);
        c.V1 = (c.V1 << 16) & 0xFFFFFFFF;
        if (c.V1 != 0u) {
            p.WriteU8(c.S0 + 70u, (byte)c.V0);
            goto L_801D6FB4;
        }
        p.WriteU8(c.S0 + 70u, (byte)c.V0);
        c.V1 = p.ReadU16(c.S0 + 44u);
        c.V0 = 32;
        p.WriteU16(c.S0 + 124u, (ushort)c.V0);
        // When step 3 finishes, it sets a countdown of 32 for step 4 and clears the halfword at
        // offset 60.
        p.WriteU16(c.S0 + 60u, (ushort)0);
        c.V1 = c.V1 + 1u;
        p.WriteU16(c.S0 + 44u, (ushort)c.V1);
        goto L_801D6FB4;
    L_801D6F74:
        c.A0 = c.S0;
        RA_temp = 0x801D6F3C;
        c.RA = RA_temp;
        func_801D6984(c, m);
        c.V0 = p.ReadU16(c.S0 + 124u);
        c.V0 = c.V0 - 1u;
        p.WriteU16(c.S0 + 124u, (ushort)c.V0);
        c.V0 = (c.V0 << 16) & 0xFFFFFFFF;
        // Step 4 only counts down. When it reaches zero, control falls through to the hand-off
        // below.
        if (c.V0 != 0u) {
            goto L_801D6FB4;
        }
    L_801D6F84:
        c.A0 = c.S0;
        RA_temp = 0x801D6F60;
        c.RA = RA_temp;
        // Both the step 4 expiry and the two failure paths in step 0 end here, with the entity
        // passed in A0.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0);
    }
    L_801D6FB4:
        c.RA = p.ReadU32(c.SP + 24u);
        c.S1 = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32;
        return;
}

}
