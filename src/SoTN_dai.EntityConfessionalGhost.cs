/*
 * Runs one update of an entity state machine for the entity record whose address arrives in A0 and
 * is kept in S0 throughout. Each call sets the word at 0x80097400 to 1, picks a 16-byte parameter
 * record (held in S1) from bit 0 of the entity's halfword at +0x30, and then looks up the step
 * number at +0x2C in a jump table in memory. The matching label runs that step's work: animation,
 * countdowns in +0x80, moving a linked record whose address is stored at +0x7C, spawning child
 * entities, or changing step through SetStep_dai or a direct write to +0x2C. Every path except an
 * unmatched table entry ends at l_0x801C2CBC, which restores the saved registers and the stack
 * pointer.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dai {
    
    /// <summary>
    /// Expects the entity address in A0 and keeps it in S0. Its step lives at +0x2C, a substep at
    /// +0x2E, flag bits at +0x30, a byte counter at +0x6C and a halfword timer at +0x80.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityConfessionalGhost(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        // Reserves 0x38 bytes of stack. S0, S1 and RA go to +0x28, +0x2C and +0x30, and the
        // epilogue reloads them from the same slots.
        c.SP -= 0x38;
        ram.WriteU32(c.SP + 0x28, c.S0);
        // The entity address is parked in S0 because A0 is overwritten as the argument to every
        // call below.
        c.S0 = c.A0;
        c.V0 = 0x1;
        c.V1 = 0x80180000;
        c.V1 += 0xE40;
        ram.WriteU32(c.SP + 0x30, c.RA);
        ram.WriteU32(c.SP + 0x2C, c.S1);
        c.At = 0x80090000;
        // This word at 0x80097400 is set to 1 on every call, before the step is even examined.
        ram.WriteU32(c.At + 0x7400, c.V0);
        c.V0 = ram.ReadU16(c.S0 + 0x30);
        c.A0 = ram.ReadU16(c.S0 + 0x2C);
        c.V0 &= 0x1;
        c.V0 <<= 4;
        // S1 = 0x80180E40 + (flags & 1) * 16, so flag bit 0 clear selects 0x80180E40 and set
        // selects 0x80180E50. Steps read halfwords at +0x0 to +0xA and a pointer to animation
        // entries at +0xC from it.
        c.S1 = c.V0 + c.V1;
        // Only steps below 0xF go through the jump table. Larger steps skip it and end at
        // l_0x801C2CB8, which clears +0x56.
        c.V0 = c.A0 < 0xF ? 1U : 0U;
        if (c.V0 == 0) {
        {
            c.V0 = c.A0 << 2;
        }
        } else {
        {
            c.V0 = c.A0 << 2;
            c.At = 0x801C0000U;
            c.At = c.At + c.V0;
            // Table entry address is 0x801BFEA8 + step * 4. For example, step 3 reads the word at
            // 0x801BFEB4, and that word is matched against the label addresses below.
            c.V0 = ram.ReadU32(c.At - 0x158);
            switch (c.V0) {
            case 0x801C2594: {
                goto l_0x801C2594;
            }
            case 0x801C2718: {
                goto l_0x801C2718;
            }
            case 0x801C2740: {
                goto l_0x801C2740;
            }
            case 0x801C27F8: {
                goto l_0x801C27F8;
            }
            case 0x801C28D0: {
                goto l_0x801C28D0;
            }
            case 0x801C2978: {
                goto l_0x801C2978;
            }
            case 0x801C29B4: {
                goto l_0x801C29B4;
            }
            case 0x801C2A08: {
                goto l_0x801C2A08;
            }
            case 0x801C2A8C: {
                goto l_0x801C2A8C;
            }
            case 0x801C2B38: {
                goto l_0x801C2B38;
            }
            case 0x801C2C10: {
                goto l_0x801C2C10;
            }
            case 0x801C2C80: {
                goto l_0x801C2C80;
            }
            case 0x801C2CB8: {
                goto l_0x801C2CB8;
            }
            case 0x801C2CBC: {
                goto l_0x801C2CBC;
            }
            default: {
                // A table entry that matches no label is handed to Dispatcher.Call, and the method
                // returns straight after it.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            }
            }
        // Initial step: InitializeEntity_dai is called with the fixed address 0x801809BC, and then
        // the entity's own fields are set up.
        l_0x801C2594:
            c.A0 = 0x80180000;
            c.A0 += 0x9BC;
            c.RA = 0x801C25A4;
            InitializeEntity_dai(c, m);
            c.V0 = ram.ReadU16(c.S0 + 0x30);
            c.V0 &= 0x100;
            // +0x16 becomes 0xCE when flag bit 0x100 is set and 0xC9 when it is clear.
            if (c.V0 != 0) {
            {
                c.V0 = 0xCE;
            }
            } else {
            {
                c.V0 = 0xCE;
                c.V0 = 0xC9;
            }
            }
            ram.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.A0 = 0x4;
            c.V0 = ram.ReadU8(c.S0 + 0x19);
            c.V1 = 0x30;
            ram.WriteU8(c.S0 + 0x6C, 0x0);
            ram.WriteU8(c.S0 + 0x18, (byte)c.V1);
            c.V0 |= 0x8;
            ram.WriteU8(c.S0 + 0x19, (byte)c.V0);
            c.V0 = 0x80040000;
            // Calls the function whose address is stored at 0x8003C7B8, with A0 = 4 and A1 = 1.
            c.V0 = ram.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x1;
            c.RA = 0x801C25F0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            // The result is sign-extended from its low 16 bits, so a return of 0xFFFF counts as -1
            // here.
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 != c.V0) {
            {
                c.V0 = c.A0 << 1;
            }
            } else {
            {
                // On -1 the entity is passed to the routine at 0x801C93A0 and this call ends
                // without any of the setup below.
                c.V0 = c.A0 << 1;
                c.A0 = c.S0;
                c.RA = 0x801C260C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C93A0);
                goto l_0x801C2CBC;
            }
            }
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            // The shifts and adds compute index * 0x34, giving A1 = 0x80086FEC + index * 0x34. For
            // example, index 2 gives 0x80087054. The index is kept at +0x64 and the address at
            // +0x7C for later steps.
            c.A1 = c.V0 + c.V1;
            c.V0 = ram.ReadU32(c.S0 + 0x34);
            c.V1 = 0x800000;
            ram.WriteU32(c.S0 + 0x64, c.A0);
            ram.WriteU32(c.S0 + 0x7C, c.A1);
            c.V0 |= c.V1;
            // Sets bit 0x800000 in the entity's word at +0x34, keeping its other bits.
            ram.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = 0x12;
            ram.WriteU16(c.A1 + 0x1A, (ushort)c.V0);
            c.V0 = 0xCC;
            ram.WriteU16(c.A1 + 0xE, (ushort)c.V0);
            c.V0 = 0x27;
            ram.WriteU8(c.A1 + 0x30, (byte)c.V0);
            ram.WriteU8(c.A1 + 0x18, (byte)c.V0);
            c.V0 = 0x40;
            ram.WriteU8(c.A1 + 0x24, 0x0);
            ram.WriteU8(c.A1 + 0xC, 0x0);
            ram.WriteU8(c.A1 + 0x19, 0x0);
            ram.WriteU8(c.A1 + 0xD, 0x0);
            ram.WriteU8(c.A1 + 0x31, (byte)c.V0);
            ram.WriteU8(c.A1 + 0x25, (byte)c.V0);
            // Paired fields get equal values. +0x8 and +0x20 take the parameter halfword at +0x0,
            // and +0x14 and +0x2C take the one at +0x2. Later steps rely on +0x14 and +0x2C
            // starting equal.
            c.V0 = ram.ReadU16(c.S1 + 0x0);
            ram.WriteU16(c.A1 + 0x20, (ushort)c.V0);
            ram.WriteU16(c.A1 + 0x8, (ushort)c.V0);
            c.V1 = ram.ReadU16(c.S1 + 0x2);
            c.V0 = 0x7A;
            ram.WriteU16(c.A1 + 0x16, (ushort)c.V0);
            ram.WriteU16(c.A1 + 0xA, (ushort)c.V0);
            c.V0 = 0xBA;
            ram.WriteU16(c.A1 + 0x22, (ushort)c.V0);
            ram.WriteU16(c.A1 + 0x2E, (ushort)c.V0);
            c.V0 = 0x9F;
            ram.WriteU16(c.A1 + 0x26, (ushort)c.V0);
            ram.WriteU16(c.A1 + 0x32, 0x0);
            ram.WriteU16(c.A1 + 0x2C, (ushort)c.V1);
            ram.WriteU16(c.A1 + 0x14, (ushort)c.V1);
            c.V0 = ram.ReadU16(c.S0 + 0x30);
            c.V0 &= 0x1;
            // The extra calls below run only when flag bit 0 is set.
            if (c.V0 == 0) {
            {
                goto l_0x801C2CBC;
            }
            }
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x90;
            c.RA = 0x801C26E8;
            // Calls the function stored at 0x8003C7DC twice, first with 0x90 and then with 0x204.
            // It then clears the word at 0x80097928 and sets the word at 0x80180EA0 to 1.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x204;
            c.RA = 0x801C26FC;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x1;
            c.At = 0x80090000;
            ram.WriteU32(c.At + 0x7928, 0x0);
            c.At = 0x80180000;
            ram.WriteU32(c.At + 0xEA0, c.V0);
            goto l_0x801C2CBC;
        // Waits on UnkCollisionFunc3_dai (argument 0x80180DF0). Only when bit 0 of its result is
        // set does the step number go up by one, through the shared write at l_0x801C29FC.
        l_0x801C2718:
            c.A0 = 0x80180000;
            c.A0 += 0xDF0;
            c.RA = 0x801C2728;
            UnkCollisionFunc3_dai(c, m);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0) {
            {
                goto l_0x801C2CBC;
            }
            }
            c.V0 = ram.ReadU16(c.S0 + 0x2C);
            c.V0++;
            goto l_0x801C29FC;
        // Raises the byte at +0x6C by 4 per call and caps it at 0xC0. For example, 0xBE becomes
        // 0xC2, which is then clamped to 0xC0.
        l_0x801C2740:
            c.V0 = ram.ReadU8(c.S0 + 0x6C);
            c.V0 += 0x4;
            ram.WriteU8(c.S0 + 0x6C, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S0 + 0x6C);
            c.V0 = c.V0 < 0xC1 ? 1U : 0U;
            if (c.V0 != 0) {
            {
                c.V0 = 0xC0;
            }
            } else {
            {
                c.V0 = 0xC0;
                ram.WriteU8(c.S0 + 0x6C, (byte)c.V0);
            }
            }
            c.V0 = ram.ReadU32(c.S1 + 0xC);
            // The animation used is entry 0 of the list that the parameter record's +0xC word
            // points to.
            c.A0 = ram.ReadU32(c.V0 + 0x0);
            c.A1 = c.S0;
            c.RA = 0x801C277C;
            AnimateEntity_dai(c, m);
            c.A0 = 0x80180000;
            c.A0 += 0xDE8;
            c.RA = 0x801C278C;
            UnkCollisionFunc2_dai(c, m);
            c.V0 = (uint)(short)ram.ReadU16(c.S1 + 0x6);
            c.V1 = ram.ReadU32(c.S0 + 0x0);
            c.V0 += c.V1;
            // Adds the signed parameter halfword +0x6 to the 32-bit word at +0x0.
            ram.WriteU32(c.S0 + 0x0, c.V0);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x8);
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 0x2);
            // The step changes only when the halfword at +0x2 exactly equals the target at
            // parameter +0x8. SetStep_dai then gets 6 when flag bit 0x100 is set and 4 otherwise.
            if (c.V0 != c.V1) {
            {
                c.A0 = c.V1;
            }
            } else {
            {
                c.A0 = c.V1;
                c.V0 = ram.ReadU16(c.S0 + 0x30);
                ram.WriteU16(c.S0 + 0x2, (ushort)c.A0);
                c.V0 = c.V0 & 0x100;
                if (c.V0 == 0) {
                {
                    c.A0 = 0x4;
                }
                } else {
                {
                    c.A0 = 0x4;
                    c.A0 = 0x6;
                }
                }
                c.RA = 0x801C27D4;
                SetStep_dai(c, m);
            }
            }
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU32(c.V1 + 0x3404);
            c.V0 = 0x40000;
            // Unless the word at 0x80073404 equals 0x40000, SetStep_dai(0xD) runs. Because this
            // comes after the call above, it is the later of the two calls.
            if (c.V1 == c.V0) {
            {
                goto l_0x801C2CBC;
            }
            }
            c.A0 = 0xD;
            c.RA = 0x801C27F0;
            SetStep_dai(c, m);
            goto l_0x801C2CBC;
        // Animates with list entry 1. With flag bit 0 clear, substep +0x2E drives a countdown.
        // Substep 0 loads +0x80 with 0x100 and moves to substep 1.
        l_0x801C27F8:
            c.V0 = ram.ReadU32(c.S1 + 0xC);
            c.A0 = ram.ReadU32(c.V0 + 0x4);
            c.A1 = c.S0;
            c.RA = 0x801C280C;
            AnimateEntity_dai(c, m);
            c.V0 = ram.ReadU16(c.S0 + 0x30);
            c.V0 &= 0x1;
            if (c.V0 == 0) {
            {
                c.V1 = ram.ReadU16(c.S0 + 0x2E);
                if (c.V1 == 0) {
                {
                    c.V0 = 0x1;
                }
                } else {
                {
                    c.V0 = 0x1;
                    if (c.V1 != c.V0) {
                    {
                        goto l_0x801C2890;
                    }
                    }
                    goto l_0x801C2858;
                }
                }
                c.V0 = ram.ReadU16(c.S0 + 0x2E);
                c.V1 = 0x100;
                ram.WriteU16(c.S0 + 0x80, (ushort)c.V1);
                c.V0 += 0x1;
                ram.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
                goto l_0x801C2890;
            // In substep 1, +0x80 (signed) is passed to FntPrint with A0 = 0x801BFE98 and then
            // decremented. When its low 16 bits reach 0, SetStep_dai(5) is called, so 0x100 gives
            // 256 calls.
            l_0x801C2858:
                c.A1 = (uint)(short)ram.ReadU16(c.S0 + 0x80);
                c.A0 = 0x801C0000;
                c.A0 = c.A0 - 0x168;
                c.RA = 0x801C286C;
                SoTN_main.FntPrint(c, m);
                c.V0 = ram.ReadU16(c.S0 + 0x80);
                c.V0 = c.V0 - 0x1;
                ram.WriteU16(c.S0 + 0x80, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0) {
                {
                    c.A0 = 0x5;
                    c.RA = 0x801C2890;
                    SetStep_dai(c, m);
                }
                }
            // When the word at 0x80073404 is not 0x40000, +0x80 is set to 1 and SetStep_dai(5)
            // runs, whatever the substep.
            l_0x801C2890:
                c.V1 = 0x80070000;
                c.V1 = ram.ReadU32(c.V1 + 0x3404);
                c.V0 = 0x40000;
                if (c.V1 == c.V0) {
                {
                    c.V0 = 0x1;
                    goto l_0x801C2CBC;
                }
                }
                c.V0 = 0x1;
                ram.WriteU16(c.S0 + 0x80, (ushort)c.V0);
            }
            } else {
            {
                // With flag bit 0 set, there is no countdown. Step 5 is requested as soon as the
                // word at 0x80073404 differs from 0x40000.
                c.V1 = 0x80070000;
                c.V1 = ram.ReadU32(c.V1 + 0x3404);
                c.V0 = 0x40000;
                if (c.V1 == c.V0) {
                {
                    goto l_0x801C2CBC;
                }
                }
            }
            }
            c.A0 = 0x5;
            c.RA = 0x801C28C8;
            SetStep_dai(c, m);
            goto l_0x801C2CBC;
        // Animates with list entry 2 and counts the byte at +0x6C down by one per call. Nothing
        // more happens until it reaches 0.
        l_0x801C28D0:
            c.V0 = ram.ReadU32(c.S1 + 0xC);
            c.A0 = ram.ReadU32(c.V0 + 0x8);
            c.A1 = c.S0;
            c.RA = 0x801C28E4;
            AnimateEntity_dai(c, m);
            c.V0 = ram.ReadU8(c.S0 + 0x6C);
            c.V0 -= 0x1;
            ram.WriteU8(c.S0 + 0x6C, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0) {
            {
                goto l_0x801C2CBC;
            }
            }
            c.V0 = ram.ReadU16(c.S0 + 0x30);
            c.V0 &= 0x1;
            if (c.V0 == 0) {
            {
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 0x80);
                if (c.V0 == 0) {
                {
                    c.RA = 0x801C292C;
                    Random_dai(c, m);
                    c.V0 &= 0x3;
                    // Random_dai's low two bits must both be zero, so this spawn happens on one
                    // value in four. It also happens only with flag bit 0 clear and +0x80 equal to
                    // 0.
                    if (c.V0 == 0) {
                    {
                        c.A0 = 0x80080000;
                        c.A0 -= 0x56A8;
                        c.A1 = c.A0 + 0x1780;
                        c.RA = 0x801C2948;
                        // AllocEntity_dai is given the range 0x8007A958 to 0x8007C0D8. A zero
                        // result means nothing is created and the child setup is skipped.
                        AllocEntity_dai(c, m);
                        c.S1 = c.V0;
                        if (c.S1 == 0) {
                        {
                            c.A0 = 0xA;
                        }
                        } else {
                        {
                            c.A0 = 0xA;
                            c.A1 = c.S0;
                            c.A2 = c.S1;
                            c.RA = 0x801C2960;
                            CreateEntityFromEntity_dai(c, m);
                            c.V0 = 0x38;
                            // The new child's flag halfword at +0x30 is set to 0x38.
                            ram.WriteU16(c.S1 + 0x30, (ushort)c.V0);
                        }
                        }
                    }
                    }
                }
                }
            }
            }
            // SetStep_dai(0x80) runs once the counter hits 0, whether or not a child was spawned.
            c.A0 = 0x80;
            c.RA = 0x801C2970;
            SetStep_dai(c, m);
            goto l_0x801C2CBC;
        // Animates with list entry 3 and waits while AnimateEntity_dai returns nonzero. On a zero
        // return it calls the function stored at 0x8003C7DC with 0x7BB and advances the step.
        l_0x801C2978:
            c.V0 = ram.ReadU32(c.S1 + 0xC);
            c.A0 = ram.ReadU32(c.V0 + 0xC);
            c.A1 = c.S0;
            c.RA = 0x801C298C;
            AnimateEntity_dai(c, m);
            if (c.V0 != 0) {
            {
                goto l_0x801C2CBC;
            }
            }
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x7BB;
            c.RA = 0x801C29A8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = ram.ReadU16(c.S0 + 0x2C);
            c.V0++;
            goto l_0x801C29FC;
        // Each call adds parameter +0xA to the linked record's +0x2C and copies it to +0x14. The
        // step ends only on an exact match with the signed parameter +0x4. For example, 0x10
        // rising by 4 toward 0x20 matches on the fourth call.
        l_0x801C29B4:
            c.A1 = ram.ReadU32(c.S0 + 0x7C);
            c.V1 = ram.ReadU16(c.S1 + 0xA);
            c.V0 = ram.ReadU16(c.A1 + 0x2C);
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0;
            c.V0 = c.V0 << 16;
            ram.WriteU16(c.A1 + 0x2C, (ushort)c.V1);
            ram.WriteU16(c.A1 + 0x14, (ushort)c.V1);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x4);
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != c.V1) {
            {
                c.A0 = c.V1;
                goto l_0x801C2CBC;
            }
            }
            c.A0 = c.V1;
            ram.WriteU16(c.A1 + 0x2C, (ushort)c.A0);
            ram.WriteU16(c.A1 + 0x14, (ushort)c.A0);
            c.V0 = ram.ReadU16(c.S0 + 0x2C);
            c.V1 = 0x10;
            // On arrival +0x80 is loaded with 0x10 for the next step's countdown.
            ram.WriteU16(c.S0 + 0x80, (ushort)c.V1);
            c.V0++;
        // Shared exit that stores the incremented step number back into +0x2C.
        l_0x801C29FC:
            ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto l_0x801C2CBC;
        // Counts +0x80 down. At 0 it calls SetStep_dai with 0xA when flag bit 0 is set and 9
        // otherwise.
        l_0x801C2A08:
            c.V0 = ram.ReadU16(c.S0 + 0x80);
            c.V0--;
            ram.WriteU16(c.S0 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0) {
            {
                c.V0 = ram.ReadU16(c.S0 + 0x30);
                c.V0 &= 0x1;
                if (c.V0 == 0) {
                {
                    c.A0 = 0x9;
                }
                } else {
                {
                    c.A0 = 0x9;
                    c.A0 = 0xA;
                }
                }
                c.RA = 0x801C2A44;
                SetStep_dai(c, m);
            }
            }
            c.V0 = ram.ReadU16(c.S0 + 0x80);
            c.V0 &= 0x2;
            // +0x86 becomes -1 while bit 1 of +0x80 is set and +1 otherwise. Timer values 0xF and
            // 0xE give -1, and 0xD and 0xC give +1, so the offset flips every two calls.
            if (c.V0 != 0) {
            {
                c.V0 = 0xFFFFFFFF;
            }
            } else {
            {
                c.V0 = 0xFFFFFFFF;
                c.V0 = 0x1;
            }
            }
            ram.WriteU16(c.S0 + 0x86, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 0x0);
            c.V1 = ram.ReadU16(c.S0 + 0x86);
            c.A1 = ram.ReadU32(c.S0 + 0x7C);
            c.V0 = c.V0 + c.V1;
            // The linked record's +0x20 and +0x2C are the parameter halfwords +0x0 and +0x4 plus
            // that offset.
            ram.WriteU16(c.A1 + 0x20, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 0x4);
            c.V1 = ram.ReadU16(c.S0 + 0x86);
            c.V0 = c.V0 + c.V1;
            ram.WriteU16(c.A1 + 0x2C, (ushort)c.V0);
            goto l_0x801C2CBC;
        // Substep 0 sets +0x80 to 0x20, clears the spawn count at +0x84 and moves to substep 1 in
        // the same call. Substep 1 counts down. Substep 2 goes to the final wait at l_0x801C2BE8.
        l_0x801C2A8C:
            c.V1 = ram.ReadU16(c.S0 + 0x2E);
            c.V0 = 1;
            if (c.V1 == c.V0) {
            {
                c.V0 = c.V1 < 2U ? 1U : 0U;
            }
            } else {
            {
                c.V0 = c.V1 < 2U ? 1U : 0U;
                if (c.V0 == 0) {
                {
                    goto l_0x801C2B60;
                }
                }
                if (c.V1 != 0) {
                {
                    c.V0 = 0x20;
                    goto l_0x801C2CBC;
                }
                }
                c.V0 = 0x20;
                c.V1 = ram.ReadU16(c.S0 + 0x2E);
                ram.WriteU16(c.S0 + 0x80, (ushort)c.V0);
                ram.WriteU16(c.S0 + 0x84, 0x0);
                c.V1 = c.V1 + 0x1;
                ram.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
            }
            }
            c.V0 = ram.ReadU16(c.S0 + 0x80);
            c.V0 = c.V0 - 0x1;
            ram.WriteU16(c.S0 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
            {
                goto l_0x801C2CBC;
            }
            }
            c.A0 = 0x80080000;
            c.A0 -= 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C2AEC;
            AllocEntity_dai(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0) {
            {
                c.A0 = 0x24;
            }
            } else {
            {
                c.A0 = 0x24;
                c.A1 = c.S1;
                c.RA = 0x801C2B00;
                // Each child is made by CreateEntityFromCurrentEntity_dai with 0x24, and its +0x30
                // gets the current count from +0x84 (0 to 3).
                CreateEntityFromCurrentEntity_dai(c, m);
                c.V0 = ram.ReadU16(c.S0 + 0x84);
                ram.WriteU16(c.S1 + 0x30, (ushort)c.V0);
            }
            }
            c.V0 = ram.ReadU16(c.S0 + 0x84);
            c.V0 = c.V0 + 0x1;
            ram.WriteU16(c.S0 + 0x84, (ushort)c.V0);
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 0x84);
            c.V1 = 0x10;
            // After each spawn the count rises. While it is below 4 the timer restarts at 0x10.
            // The fourth spawn goes on to l_0x801C2BCC, so children appear after 0x20 calls and
            // then every 0x10.
            c.V0 = (uint)((int)c.V0 < 0x4 ? 1 : 0);
            if (c.V0 != 0) {
            {
                ram.WriteU16(c.S0 + 0x80, (ushort)c.V1);
                goto l_0x801C2CBC;
            }
            }
            ram.WriteU16(c.S0 + 0x80, (ushort)c.V1);
            goto l_0x801C2BCC;
        // Same substep layout as the step above, but it spawns one child, with +0x30 = 4, after a
        // single 0x20 countdown.
        l_0x801C2B38:
            c.V1 = ram.ReadU16(c.S0 + 0x2E);
            c.V0 = 1;
            if (c.V1 == c.V0) {
            {
                c.V0 = c.V1 < 2U ? 1U : 0U;
                goto l_0x801C2B84;
            }
            }
            c.V0 = c.V1 < 2U ? 1U : 0U;
            if (c.V0 != 0) {
            {
                if (c.V1 == 0) {
                {
                    c.V1 = 0x20;
                    goto l_0x801C2B74;
                }
                }
                c.V1 = 0x20;
                goto l_0x801C2CBC;
            }
            }
        // Shared by both spawning steps. Substep 2 continues to the final countdown, and any
        // substep above 2 just returns.
        l_0x801C2B60:
            c.V0 = 0x2;
            if (c.V1 != c.V0) {
            {
                goto l_0x801C2CBC;
            }
            }
            goto l_0x801C2BE8;
        l_0x801C2B74:
            c.V0 = ram.ReadU16(c.S0 + 0x2E);
            ram.WriteU16(c.S0 + 0x80, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            ram.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        l_0x801C2B84:
            c.V0 = ram.ReadU16(c.S0 + 0x80);
            c.V0 = c.V0 - 0x1;
            ram.WriteU16(c.S0 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
            {
                goto l_0x801C2CBC;
            }
            }
            c.A0 = 0x80080000;
            c.A0 -= 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C2BB0;
            AllocEntity_dai(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0) {
            {
                c.A0 = 0x24;
            }
            } else {
            {
                c.A0 = 0x24;
                c.A1 = c.S1;
                c.RA = 0x801C2BC4;
                CreateEntityFromCurrentEntity_dai(c, m);
                c.V0 = 0x4;
                ram.WriteU16(c.S1 + 0x30, (ushort)c.V0);
            }
            }
        // Leaves 0x80 calls on the timer and moves to the next substep.
        l_0x801C2BCC:
            c.V0 = ram.ReadU16(c.S0 + 0x2E);
            c.V1 = 0x80;
            ram.WriteU16(c.S0 + 0x80, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            ram.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
            goto l_0x801C2CBC;
        // When this last countdown in +0x80 runs out, SetStep_dai(0xB) is called.
        l_0x801C2BE8:
            c.V0 = ram.ReadU16(c.S0 + 0x80);
            c.V0 = c.V0 - 0x1;
            ram.WriteU16(c.S0 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
            {
                goto l_0x801C2CBC;
            }
            }
            c.A0 = 0xB;
            c.RA = 0x801C2C08;
            SetStep_dai(c, m);
            goto l_0x801C2CBC;
        l_0x801C2C10:
            c.V0 = ram.ReadU8(c.S0 + 0x6C);
            // Adding 0xE0 to the byte takes 0x20 off modulo 256. A result above 0xC0 means it went
            // below zero (0x10 becomes 0xF0), and only then is +0x56 cleared.
            c.V0 += 0xE0;
            ram.WriteU8(c.S0 + 0x6C, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S0 + 0x6C);
            c.V0 = c.V0 < 0xC1 ? 1U : 0U;
            if (c.V0 == 0) {
            {
                ram.WriteU16(c.S0 + 0x56, 0x0);
            }
            }
            c.A1 = ram.ReadU32(c.S0 + 0x7C);
            c.V1 = ram.ReadU16(c.S1 + 0xA);
            // Lowers the linked record's +0x14 by parameter +0xA and mirrors it to +0x2C. On an
            // exact match with the signed parameter +0x2, which is the value written at setup, it
            // goes to SetStep_dai(0xE).
            c.V0 = ram.ReadU16(c.A1 + 0x14);
            c.V0 = c.V0 - c.V1;
            ram.WriteU16(c.A1 + 0x14, (ushort)c.V0);
            ram.WriteU16(c.A1 + 0x2C, (ushort)c.V0);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x2);
            c.V0 = (uint)(short)ram.ReadU16(c.A1 + 0x14);
            if (c.V0 != c.V1) {
            {
                c.A2 = c.V1;
                goto l_0x801C2CBC;
            }
            }
            c.A2 = c.V1;
            c.A0 = 0xE;
            ram.WriteU16(c.A1 + 0x2C, (ushort)c.A2);
            ram.WriteU16(c.A1 + 0x14, (ushort)c.A2);
            c.RA = 0x801C2C78;
            SetStep_dai(c, m);
            goto l_0x801C2CBC;
        l_0x801C2C80:
            c.V0 = ram.ReadU8(c.S0 + 0x6C);
            // Adding 0xFC takes 4 off the byte. From 0xC0 it reaches 0 after 0x30 calls and wraps
            // to 0xFC on the next one. That wrap clears +0x56 and requests step 0xE.
            c.V0 += 0xFC;
            ram.WriteU8(c.S0 + 0x6C, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S0 + 0x6C);
            c.V0 = (uint)(c.V0 < 0xC1 ? 1 : 0);
            if (c.V0 != 0) {
            {
                goto l_0x801C2CBC;
            }
            }
            ram.WriteU16(c.S0 + 0x56, (ushort)0);
            c.A0 = 0xE;
            c.RA = 0x801C2CB0;
            SetStep_dai(c, m);
            goto l_0x801C2CBC;
        }
        }
    // Reached by the matching table entry and by steps 0xF and above, so +0x56 is cleared here
    // before the shared epilogue.
    l_0x801C2CB8:
        ram.WriteU16(c.S0 + 0x56, 0x0);
    // Common exit. It reloads RA, S1 and S0 from their stack slots and releases the 0x38 bytes.
    l_0x801C2CBC:
        c.RA = ram.ReadU32(c.SP + 0x30);
        c.S1 = ram.ReadU32(c.SP + 0x2C);
        c.S0 = ram.ReadU32(c.SP + 0x28);
        c.SP += 0x38;
    }
}
