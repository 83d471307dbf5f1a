/*
 * Advances one frame of an entity whose state lives in emulated memory at the address passed in
 * A0, using a CpuContext for registers and PSMemory for every read and write. The 16-bit step at
 * entity offset 44 picks a handler through a table of 32-bit addresses at 0x801B07D8. Steps of 10
 * or more skip straight to a shared tail, and an address the switch does not list is handed to
 * Dispatcher.Call. Handlers allocate a chain of records (index at +0x64, records 52 bytes apart,
 * linked through their first word), render text into a byte buffer at 0x8007EFE4 and upload it
 * with LoadTPage, reshape the records over timed sub-steps, and finally call DestroyEntity_nz0.
 * For steps below 2 the shared tail also blinks the entity and spawns short-lived sparkle records,
 * and every path through the tail fades existing sparkles; a second group of handlers treats S0 as
 * the entity and leaves through its own epilogue.
 */
namespace Recompiled;

using System;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;

public static partial class SoTN_nz0 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_nz0_Impl(CpuContext c, IMemory m) {
        PSMemory psm = (PSMemory)m;
        // Reserves an 80-byte frame: offsets 48 to 72 hold the saved S0 to S5 and RA, 16 to 24
        // hold stack arguments for LoadTPage, 0x20 to 0x26 a rectangle for ClearImage, and 40 a
        // 16-bit pen value shared with the routine at 0x801BF308.
        c.SP = c.SP - 80;
        psm.WriteU32(c.SP + (uint)52, c.S1);
        // S1 keeps the entity pointer for the whole first group of handlers.
        c.S1 = c.A0;
        psm.WriteU32(c.SP + (uint)72, c.RA);
        psm.WriteU32(c.SP + (uint)68, c.S5);
        psm.WriteU32(c.SP + (uint)64, c.S4);
        psm.WriteU32(c.SP + (uint)60, c.S3);
        psm.WriteU32(c.SP + (uint)56, c.S2);
        psm.WriteU32(c.SP + (uint)48, c.S0);
        // The halfword at +48 with its top bit dropped becomes S4, the index used below for byte,
        // 16-byte-entry and halfword table lookups.
        c.V0 = psm.ReadU16(c.S1 + (uint)48);
        c.V1 = psm.ReadU16(c.S1 + (uint)44);
        // Steps 1 to 4 are forced to 5 when the byte at +0x48 is nonzero, and 5 is written back to
        // +44 so the jump below uses it; step 0 and steps 5 and above keep their value.
        if (c.V1 != 0) goto L_StepNonZero;
        c.S4 = c.V0 & 0x7FFF;
        goto L_CheckStep;
    L_StepNonZero:
        c.S4 = c.V0 & 0x7FFF;
        c.V0 = (uint)((c.V1 < 5) ? 1 : 0);
        if (c.V0 != 0) goto L_StepBelowFive;
        // For steps 5 and above the below-10 test is done here and control goes straight to the
        // dispatch.
        c.V0 = (uint)((c.V1 < 10) ? 1 : 0);
        goto L_Dispatch;
    L_StepBelowFive:
        c.V0 = (uint)((c.V1 < 10) ? 1 : 0);
        // Only steps 1 to 4 reach this byte test; a zero byte leaves the step unchanged.
        c.V0 = psm.ReadU8(c.S1 + (uint)0x48);
        if (c.V0 != 0) goto L_ForceStepFive;
        c.V0 = 5;
        goto L_CheckStep;
    L_ForceStepFive:
        c.V0 = 5;
        psm.WriteU16(c.S1 + (uint)44, (System.UInt16)(c.V0));
        // Reloading the step makes V1 hold 5 for the range test and table index that follow.
        c.V1 = psm.ReadU16(c.S1 + (uint)44);
    L_CheckStep:
        c.V0 = (uint)((c.V1 < 10) ? 1 : 0);
    L_Dispatch:
        if (c.V0 != 0) goto L_InRange;
        c.V0 = c.V1 << 2;
        goto L_801BFE7C;
    L_InRange:
        c.V0 = c.V1 << 2;
        c.At = 0x801B0000;
        c.At = c.At + c.V0;
        c.V0 = psm.ReadU32(c.At + (uint)0x7D8);
        // Known table targets jump to labels in this method; any other address is called through
        // Dispatcher.Call, after which the method returns immediately.
        switch (c.V0) {
            case 0x801BF63C: goto L_801BF63C;
            case 0x801BF80C: goto L_801BF80C;
            case 0x801BF86C: goto L_801BF86C;
            case 0x801BFA2C: goto L_801BFA2C;
            case 0x801BFAF4: goto L_801BFAF4;
            case 0x801BFBA4: goto L_801BFBA4;
            case 0x801BFD1C: goto L_801BFD1C;
            case 0x801BFE7C: goto L_801BFE7C;
            case 0x801C01F8: goto L_801C01F8;
            case 0x801C02DC: goto L_801C02DC;
            case 0x801C04B8: goto L_801C04B8;
            case 0x801C0590: goto L_801C0590;
            case 0x801C0694: goto L_801C0694;
            default: break;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    L_801BF63C:
        c.V0 = c.S4 & 0xFFFF;
        c.At = 0x80090000;
        c.At = c.At + c.V0;
        c.V0 = psm.ReadU8(c.At + (uint)0x7964);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) goto L_DestroySelf;
        // InitializeEntity_nz0 gets the address 0x80180BD4 in A0; S0 is zeroed first as the
        // counter for the slot search below.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xBD4;
        c.S0 = 0;
        c.RA = 0x801BF66C;
        InitializeEntity_nz0(c, m);
        // S5 points to a table of 16-bit slot words at 0x801CB740; the search takes the first slot
        // whose word is zero, trying indices 0 to 30.
        c.S5 = 0x801D0000;
        c.S5 = c.S5 - 0x48C0;
        c.V0 = c.S0 << 16;
    L_FindSlot:
        Interrupts.Poll(c, m);
        // V0 holds the index shifted left 16, so an arithmetic shift right by 15 gives the
        // sign-extended index times 2, the byte offset of that slot word.
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V0 = c.V0 + c.S5;
        c.V0 = psm.ReadU16(c.V0);
        if (c.V0 != 0) goto L_SlotTaken;
        c.V0 = c.S0 + 1;
        goto L_SlotFound;
    L_SlotTaken:
        c.V0 = c.S0 + 1;
        c.S0 = c.V0;
        // The index is sign-extended from 16 bits before the below-31 test, so the loop stops with
        // S0 = 31 after slot 30 is found busy.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0);
        if (c.V0 == 0) goto L_SlotsExhausted;
        c.V0 = c.S0 << 16;
        goto L_FindSlot;
    L_SlotsExhausted:
        c.V0 = c.S0 << 16;
    L_SlotFound:
        c.V0 = c.S0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        // S3 = 31 means every slot was busy: the step is reset to 0 and the method exits, so the
        // next frame repeats the whole setup.
        c.V0 = (uint)((int)c.S3 < 31 ? 1 : 0);
        if (c.V0 != 0) goto L_AllocPrims;
        c.A0 = 4;
        goto L_ResetStep;
    L_AllocPrims:
        c.A0 = 4;
        // Calls the routine whose address is stored at 0x8003C7B8 with A0 = 4 and A1 = 7; its
        // 16-bit result, sign-extended, is a record index, and -1 resets the step to 0 just like
        // the full-slot case.
        c.V0 = 0x80040000;
        c.V0 = psm.ReadU32(c.V0 - 0x3848);
        c.A1 = 7;
        c.RA = 0x801BF6D0;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.S2 == c.V0) goto L_PrimsFailed;
        c.V1 = 0x800000;
        goto L_PrimsAllocated;
    L_PrimsFailed:
        c.V1 = 0x800000;
    L_ResetStep:
        psm.WriteU16(c.S1 + (uint)44, (System.UInt16)(0));
        goto L_Epilogue;
    L_PrimsAllocated:
        c.V0 = psm.ReadU32(c.S1 + (uint)0x34);
        psm.WriteU32(c.S1 + (uint)0x64, c.S2);
        psm.WriteU16(c.S1 + (uint)0x8C, (System.UInt16)(c.S0));
        c.V0 = c.V0 | c.V1;
        psm.WriteU32(c.S1 + (uint)0x34, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 0x10;
        psm.WriteU16(c.V0, (System.UInt16)(c.V1));
        c.V1 = 0x80040000;
        // The table whose address is stored at 0x8003C850 has 16-byte entries indexed by S4; the
        // halfwords at +8 and +0xA of the entry go to the routine stored at 0x8003C82C, with the
        // slot in A2.
        c.V1 = psm.ReadU32(c.V1 - 0x37B0);
        c.V0 = c.S4 << 4;
        c.V0 = c.V0 + c.V1;
        c.A0 = psm.ReadU16(c.V0 + (uint)8);
        c.A1 = psm.ReadU16(c.V0 + (uint)0xA);
        c.V0 = 0x80040000;
        c.V0 = psm.ReadU32(c.V0 - 0x37D4);
        c.A2 = c.S3;
        c.RA = 0x801BF73C;
        Dispatcher.Call(c, m, c.V0);
        // S2*52 is built as ((S2*3)*4 + S2)*4; for record 5 that is ((15*4)+5)*4 = 260, so A2 =
        // 0x80086FEC + 260 is the first record of the chain.
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A2 = c.V0 + c.V1;
        if (c.A2 != 0) goto L_InitPrims;
        c.A3 = 0;
        goto L_SetMotion;
    L_InitPrims:
        c.A3 = 0;
        // Values derived from the slot: for slot 10, S0 & 7 = 2 gives T0 = 0x21 and A1 = 0x2F, S0
        // & 0x18 = 8 gives A0 = 0x91 and V1 = 0x9F, and T1 = 0x1D0 + 10 = 0x1DA, so each slot
        // gives its first record different bytes.
        c.T3 = 8;
        c.T2 = 0x1A;
        c.T1 = c.S0 + 0x1D0;
        c.V1 = c.S0;
        c.V0 = c.V1 & 7;
        c.V0 = c.V0 << 4;
        c.T0 = c.V0 | 1;
        c.A1 = c.V0 | 0xF;
        c.V1 = c.V1 & 0x18;
        c.V1 = c.V1 << 1;
        c.A0 = c.V1 | 0x81;
        c.V1 = c.V1 | 0x8F;
    L_InitPrimLoop:
        Interrupts.Poll(c, m);
        // Only the first record (A3 = 0) gets the slot-derived fields and +0x32 = 6; later records
        // only get +0x32 = 8, and every record gets +0x26 = 0x7E.
        if (c.A3 != 0) goto L_InitPrimRest;
        c.V0 = 6;
        goto L_InitPrimFirst;
    L_InitPrimRest:
        c.V0 = 6;
        psm.WriteU16(c.A2 + (uint)0x32, (System.UInt16)(c.T3));
        goto L_InitPrimNext;
    L_InitPrimFirst:
        psm.WriteU16(c.A2 + (uint)0x1A, (System.UInt16)(c.T2));
        psm.WriteU16(c.A2 + (uint)0xE, (System.UInt16)(c.T1));
        psm.WriteU8(c.A2 + (uint)0x24, (System.Byte)(c.T0));
        psm.WriteU8(c.A2 + (uint)0xC, (System.Byte)(c.T0));
        psm.WriteU8(c.A2 + (uint)0x30, (System.Byte)(c.A1));
        psm.WriteU8(c.A2 + (uint)0x18, (System.Byte)(c.A1));
        psm.WriteU8(c.A2 + (uint)0x19, (System.Byte)(c.A0));
        psm.WriteU8(c.A2 + (uint)0xD, (System.Byte)(c.A0));
        psm.WriteU8(c.A2 + (uint)0x31, (System.Byte)(c.V1));
        psm.WriteU8(c.A2 + (uint)0x25, (System.Byte)(c.V1));
        psm.WriteU16(c.A2 + (uint)0x32, (System.UInt16)(c.V0));
    L_InitPrimNext:
        c.V0 = 0x7E;
        psm.WriteU16(c.A2 + (uint)0x26, (System.UInt16)(c.V0));
        // The first word of each record links to the next; a zero link ends the walk.
        c.A2 = psm.ReadU32(c.A2 + (uint)0);
        if (c.A2 == 0) goto L_InitPrimDone;
        c.A3 = c.A3 + 1;
        goto L_InitPrimLoop;
    L_InitPrimDone:
        c.A3 = c.A3 + 1;
    L_SetMotion:
        c.V0 = 0xFFFF8000;
        psm.WriteU16(c.S1 + (uint)0x4, (System.UInt16)(c.V0));
        c.V0 = 0x4000;
        psm.WriteU32(c.S1 + (uint)0xC, c.V0);
        c.V0 = 0x40;
        psm.WriteU16(c.S1 + (uint)0x90, (System.UInt16)(c.V0));
        c.V0 = 0xFFFFFE00;
        psm.WriteU32(c.S1 + (uint)0x94, c.V0);
        goto L_801BFE7C;
    L_801BF80C:
        c.V0 = psm.ReadU32(c.S1 + (uint)0xC);
        c.V1 = psm.ReadU16(c.S1 + (uint)0x90);
        c.A0 = psm.ReadU32(c.S1 + (uint)0x94);
        c.V1 = c.V1 - 1;
        c.V0 = c.V0 + c.A0;
        psm.WriteU16(c.S1 + (uint)0x90, (System.UInt16)(c.V1));
        c.V1 = c.V1 & 0xFFFF;
        if (c.V1 == 0) goto L_Bounce;
        psm.WriteU32(c.S1 + (uint)0xC, c.V0);
        goto L_Move;
    L_Bounce:
        psm.WriteU32(c.S1 + (uint)0xC, c.V0);
        c.V0 = psm.ReadU32(c.S1 + (uint)0x94);
        c.V1 = 0x40;
        psm.WriteU16(c.S1 + (uint)0x90, (System.UInt16)(c.V1));
        c.V0 = 0 - c.V0;
        psm.WriteU32(c.S1 + (uint)0x94, c.V0);
    L_Move:
        c.RA = 0x801BF84C;
        MoveEntity_nz0(c, m);
        c.V0 = (uint)(short)psm.ReadU16(c.S1 + (uint)0x8C);
        c.V1 = 0x10;
        c.V0 = c.V0 << 1;
        c.At = 0x801D0000;
        c.At = c.At + c.V0;
        psm.WriteU16(c.At - 0x48C0, (System.UInt16)(c.V1));
        goto L_801BFE7C;
    L_801BF86C:
        c.S0 = c.S4 & 0xFFFF;
        c.A0 = c.S0;
        c.V0 = 0x80040000;
        c.V0 = psm.ReadU32(c.V0 - 0x37B8);
        c.A1 = 0x2000;
        c.RA = 0x801BF888;
        Dispatcher.Call(c, m, c.V0);
        // Every path from here reaches the clear with A0 pointing to the stack rectangle at
        // SP+0x20 and A1 = 0.
        c.V0 = (uint)((c.S0 < 0x16) ? 1 : 0);
        if (c.V0 == 0) goto L_RelicHigh;
        c.A0 = c.SP + 0x20;
        goto L_ClearArea;
    L_RelicHigh:
        c.A0 = c.SP + 0x20;
        c.V0 = (uint)((c.S0 < 0x14) ? 1 : 0);
        if (c.V0 != 0) goto L_ToggleRelic;
        c.A1 = 0;
        goto L_ClearAreaArgs;
    L_ToggleRelic:
        c.A1 = 0;
        c.At = 0x80090000;
        c.At = c.At + c.S0;
        c.V0 = psm.ReadU8(c.At + (uint)0x7964);
        c.V0 = c.V0 ^ 2;
        c.At = 0x80090000;
        c.At = c.At + c.S0;
        psm.WriteU8(c.At + (uint)0x7964, (System.Byte)(c.V0));
    L_ClearArea:
        c.A1 = 0;
    L_ClearAreaArgs:
        c.A2 = 0;
        c.A3 = 0;
        // Sets bit 0x10000 in the flags word, then ClearImage gets the rectangle x = 0, y = 0x100,
        // w = 0x40, h = 0x10 from SP+0x20 and zeros in A1 to A3.
        c.V0 = psm.ReadU32(c.S1 + (uint)0x34);
        c.V1 = 0x10000;
        c.V0 = c.V0 | c.V1;
        psm.WriteU32(c.S1 + (uint)0x34, c.V0);
        c.V0 = 0x100;
        psm.WriteU16(c.SP + (uint)0x22, (System.UInt16)(c.V0));
        c.V0 = 0x40;
        psm.WriteU16(c.SP + (uint)0x24, (System.UInt16)(c.V0));
        c.V0 = 0x10;
        psm.WriteU16(c.SP + (uint)0x20, (System.UInt16)(0));
        psm.WriteU16(c.SP + (uint)0x26, (System.UInt16)(c.V0));
        c.RA = 0x801BF8FC;
        SoTN_main.ClearImage(c, m);
        // Sets up three records from the first: A0 = 0x80 goes into the halfwords at +0x8, +0x14,
        // +0x20 and +0x2C and A1 = 0xA7 into +0xA, +0x16, +0x22 and +0x2E of the second and third,
        // while T0 = 0x10 is used for the first.
        c.A3 = 0;
        c.T0 = 0x10;
        c.A0 = 0x80;
        c.V1 = psm.ReadU32(c.S1 + (uint)0x64);
        c.A1 = 0xA7;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A2 = c.V0 + c.V1;
    L_GlowPrimLoop:
        Interrupts.Poll(c, m);
        // The first record gets 6 at +0x7, fixed halfwords at +0xA, +0xE and +0x26, 0x10 at +0x8,
        // +0x1A and +0x19, and +0x32 = 8 through V0 at L_GlowPrimNext.
        if (c.A3 == 0) goto L_GlowPrimFirst;
        c.V0 = 3;
        goto L_GlowPrimRest;
    L_GlowPrimFirst:
        c.V0 = 3;
        c.V0 = 6;
        psm.WriteU8(c.A2 + (uint)0x7, (System.Byte)(c.V0));
        c.V0 = 0xA0;
        psm.WriteU16(c.A2 + (uint)0xA, (System.UInt16)(c.V0));
        c.V0 = 0xF0;
        psm.WriteU8(c.A2 + (uint)0x18, (System.Byte)(c.V0));
        c.V0 = 0x1A1;
        psm.WriteU16(c.A2 + (uint)0xE, (System.UInt16)(c.V0));
        c.V0 = 0x1FE;
        psm.WriteU16(c.A2 + (uint)0x26, (System.UInt16)(c.V0));
        c.V0 = 8;
        psm.WriteU16(c.A2 + (uint)0x1A, (System.UInt16)(c.T0));
        psm.WriteU16(c.A2 + (uint)0x8, (System.UInt16)(c.T0));
        psm.WriteU8(c.A2 + (uint)0xC, (System.Byte)(0));
        psm.WriteU8(c.A2 + (uint)0xD, (System.Byte)(0));
        psm.WriteU8(c.A2 + (uint)0x19, (System.Byte)(c.T0));
        goto L_GlowPrimNext;
    L_GlowPrimRest:
        psm.WriteU8(c.A2 + (uint)0x7, (System.Byte)(c.V0));
        c.V0 = 1;
        psm.WriteU16(c.A2 + (uint)0x2C, (System.UInt16)(c.A0));
        psm.WriteU16(c.A2 + (uint)0x20, (System.UInt16)(c.A0));
        psm.WriteU16(c.A2 + (uint)0x14, (System.UInt16)(c.A0));
        psm.WriteU16(c.A2 + (uint)0x8, (System.UInt16)(c.A0));
        psm.WriteU16(c.A2 + (uint)0x2E, (System.UInt16)(c.A1));
        psm.WriteU16(c.A2 + (uint)0x22, (System.UInt16)(c.A1));
        psm.WriteU16(c.A2 + (uint)0x16, (System.UInt16)(c.A1));
        psm.WriteU16(c.A2 + (uint)0xA, (System.UInt16)(c.A1));
        psm.WriteU8(c.A2 + (uint)0x28, (System.Byte)(0));
        psm.WriteU8(c.A2 + (uint)0x1C, (System.Byte)(0));
        psm.WriteU8(c.A2 + (uint)0x10, (System.Byte)(0));
        psm.WriteU8(c.A2 + (uint)0x4, (System.Byte)(0));
        psm.WriteU8(c.A2 + (uint)0x29, (System.Byte)(0));
        psm.WriteU8(c.A2 + (uint)0x1D, (System.Byte)(0));
        psm.WriteU8(c.A2 + (uint)0x11, (System.Byte)(0));
        psm.WriteU8(c.A2 + (uint)0x5, (System.Byte)(0));
        psm.WriteU8(c.A2 + (uint)0x2A, (System.Byte)(0));
        psm.WriteU8(c.A2 + (uint)0x1E, (System.Byte)(0));
        psm.WriteU8(c.A2 + (uint)0x12, (System.Byte)(0));
        // The second record (A3 = 1) gets 0x80 in +0x2A, +0x1E, +0x12 and +0x6; the third gets it
        // in +0x29, +0x1D, +0x11 and +0x5.
        if (c.A3 == c.V0) goto L_GlowPrimSecond;
        psm.WriteU8(c.A2 + (uint)0x6, (System.Byte)(0));
        psm.WriteU8(c.A2 + (uint)0x29, (System.Byte)(c.A0));
        psm.WriteU8(c.A2 + (uint)0x1D, (System.Byte)(c.A0));
        psm.WriteU8(c.A2 + (uint)0x11, (System.Byte)(c.A0));
        psm.WriteU8(c.A2 + (uint)0x5, (System.Byte)(c.A0));
        goto L_GlowPrimTail;
    L_GlowPrimSecond:
        psm.WriteU8(c.A2 + (uint)0x6, (System.Byte)(0));
        psm.WriteU8(c.A2 + (uint)0x2A, (System.Byte)(c.A0));
        psm.WriteU8(c.A2 + (uint)0x1E, (System.Byte)(c.A0));
        psm.WriteU8(c.A2 + (uint)0x12, (System.Byte)(c.A0));
        psm.WriteU8(c.A2 + (uint)0x6, (System.Byte)(c.A0));
    L_GlowPrimTail:
        c.V0 = 0x1FD;
        psm.WriteU16(c.A2 + (uint)0x26, (System.UInt16)(c.V0));
        c.V0 = 0x11;
    L_GlowPrimNext:
        psm.WriteU16(c.A2 + (uint)0x32, (System.UInt16)(c.V0));
        c.A2 = psm.ReadU32(c.A2 + (uint)0);
        c.A3 = c.A3 + 1;
        // Exactly three records are written without checking for a null link, then the step
        // advances by one.
        c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        if (c.V0 != 0) goto L_GlowPrimLoop;
        c.V0 = psm.ReadU16(c.S1 + (uint)44);
        c.V0 = c.V0 + 1;
        goto L_StoreStep;
    L_801BFA2C:
        c.S0 = 0;
        c.S3 = 0x80080000;
        c.S3 = c.S3 - 0x101C;
        c.V0 = c.S3;
        c.A0 = 0x80180000;
        // A0 takes the first text pointer from 0x80181E68; the pen at SP+40 starts at 0 and is not
        // reset between the two strings, so the second continues where the first ended.
        c.A0 = psm.ReadU32(c.A0 + (uint)0x1E68);
        c.A3 = 0xBFF;
        psm.WriteU16(c.SP + (uint)40, (System.UInt16)(0));
    L_ClearBufferLoop:
        Interrupts.Poll(c, m);
        psm.WriteU8(c.V0, (System.Byte)(0));
        c.A3 = c.A3 - 1;
        if ((int)c.A3 < 0) goto L_ClearBufferDone;
        c.V0 = c.V0 + 1;
        goto L_ClearBufferLoop;
    L_ClearBufferDone:
        c.V0 = c.V0 + 1;
        psm.WriteU16(c.SP + (uint)40, (System.UInt16)(0));
        c.S2 = c.S4 << 4;
    L_DecodeLoop:
        Interrupts.Poll(c, m);
        // Each call to 0x801BF308 gets the read position in A0, the pen in A1, the buffer in A2
        // and 0xC0 in A3, and its result becomes the next read position; a zero byte ends the
        // string.
        c.V0 = psm.ReadU8(c.A0);
        if (c.V0 == 0) goto L_DecodeEnd;
        c.A1 = c.SP + 40;
        c.A2 = c.S3;
        c.A3 = 0xC0;
        c.RA = 0x801BFAA4;
        Dispatcher.Call(c, m, 0x801BF308);
        c.A0 = c.V0;
        goto L_DecodeLoop;
    L_DecodeEnd:
        c.A1 = c.SP + 40;
        // S0 marks which string is done: after the first terminator the second pointer is read
        // from word 0 of the same 16-byte entry used earlier, and after the second terminator
        // decoding stops.
        if (c.S0 != 0) goto L_DecodeFinished;
        c.S0 = 1;
        c.V0 = 0x80040000;
        c.V0 = psm.ReadU32(c.V0 - 0x37B0);
        c.V0 = c.S2 + c.V0;
        c.A0 = psm.ReadU32(c.V0);
        goto L_DecodeLoop;
    L_DecodeFinished:
        c.S0 = 1;
        // LoadTPage gets the buffer in A0, zeros in A1 to A3, and 0x100, 0x180 and 0x10 as stack
        // arguments at SP+16, 20 and 24.
        c.A0 = c.S3;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        c.V0 = 0x100;
        psm.WriteU32(c.SP + (uint)16, c.V0);
        c.V0 = 0x180;
        psm.WriteU32(c.SP + (uint)20, c.V0);
        c.V0 = 0x10;
        psm.WriteU32(c.SP + (uint)24, c.V0);
        c.RA = 0x801BFAD8;
        SoTN_main.LoadTPage(c, m);
        // Resets the sub-timer at +0x7C, saves the final pen value at +0x7E for a later step, and
        // advances the step.
        c.V0 = psm.ReadU16(c.S1 + (uint)44);
        psm.WriteU16(c.S1 + (uint)0x7C, (System.UInt16)(0));
        c.V1 = psm.ReadU16(c.SP + (uint)40);
        c.V0 = c.V0 + 1;
        psm.WriteU16(c.S1 + (uint)0x7E, (System.UInt16)(c.V1));
        psm.WriteU16(c.S1 + (uint)44, (System.UInt16)(c.V0));
        goto L_801BFE7C;
    L_801BFAF4:
        c.V1 = psm.ReadU32(c.S1 + (uint)0x64);
        c.A3 = 0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.A2 = psm.ReadU32(c.At + (uint)0x6FEC);
    L_SpreadLoop:
        Interrupts.Poll(c, m);
        // Over 8 frames the second record's halfwords move by -4 and +2 at +0x16 and +0x2E and by
        // -3 and +3 at +0x20 and +0x2C; the third moves by -2 and +4 and by -3 and +3 at +0x8 and
        // +0x14; +0xA and +0x22 copy the new +0x16 and +0x2E.
        if (c.A3 != 0) goto L_SpreadRest;
        c.A0 = psm.ReadU16(c.A2 + (uint)0x16);
        c.A1 = psm.ReadU16(c.A2 + (uint)0x2E);
        c.V0 = psm.ReadU16(c.A2 + (uint)0x20);
        c.V1 = psm.ReadU16(c.A2 + (uint)0x2C);
        c.A0 = c.A0 - 4;
        c.A1 = c.A1 + 2;
        c.V0 = c.V0 - 3;
        c.V1 = c.V1 + 3;
        psm.WriteU16(c.A2 + (uint)0x20, (System.UInt16)(c.V0));
        psm.WriteU16(c.A2 + (uint)0x2C, (System.UInt16)(c.V1));
        goto L_SpreadNext;
    L_SpreadRest:
        c.A0 = psm.ReadU16(c.A2 + (uint)0x16);
        c.A1 = psm.ReadU16(c.A2 + (uint)0x2E);
        c.V0 = psm.ReadU16(c.A2 + (uint)0x8);
        c.V1 = psm.ReadU16(c.A2 + (uint)0x14);
        c.A0 = c.A0 - 2;
        c.A1 = c.A1 + 4;
        c.V0 = c.V0 - 3;
        c.V1 = c.V1 + 3;
        psm.WriteU16(c.A2 + (uint)0x8, (System.UInt16)(c.V0));
        psm.WriteU16(c.A2 + (uint)0x14, (System.UInt16)(c.V1));
    L_SpreadNext:
        psm.WriteU16(c.A2 + (uint)0x16, (System.UInt16)(c.A0));
        psm.WriteU16(c.A2 + (uint)0xA, (System.UInt16)(c.A0));
        psm.WriteU16(c.A2 + (uint)0x2E, (System.UInt16)(c.A1));
        psm.WriteU16(c.A2 + (uint)0x22, (System.UInt16)(c.A1));
        c.A2 = psm.ReadU32(c.A2 + (uint)0);
        c.A3 = c.A3 + 1;
        c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
        if (c.V0 != 0) goto L_SpreadLoop;
        goto L_AdvanceTimer;
    L_801BFBA4:
        c.A3 = 0;
        c.A2 = 0x92490000;
        c.A1 = psm.ReadU16(c.S1 + (uint)0x7C);
        c.A2 = c.A2 | 0x2493;
        c.V0 = c.A1 + 1;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        long product = (long)(int)c.A0 * (long)(int)c.A2;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V0 = 0x80;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 0x80;
        c.V1 = psm.ReadU32(c.S1 + (uint)0x64);
        // A1 becomes t*2, the byte offset into the halfword tables at 0x80181E6C, 0x80181E7C,
        // 0x80181E8C and 0x80181E9C, each value increased by 0xA7.
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.A2 = psm.ReadU32(c.At + (uint)0x6FEC);
        // The high word plus A0, shifted right by 2 and corrected by A0's sign bit, is the final
        // A0; for t = 1, A0 = 120 and HI = -52, so (-52 + 120) >> 2 = 17, giving 0x68 + 17 = 0x79
        // and 0x98 - 17 = 0x87 below.
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
    L_FlashLoop:
        Interrupts.Poll(c, m);
        // The second record takes T1 and T0 at +0x14 and +0x8 and the A0-derived values at +0x20
        // and +0x2C, later records the reverse; each pass also lowers one byte pair by 0x10, +0x2A
        // and +0x1E on the second record and +0x11 and +0x5 on later ones.
        if (c.A3 == 0) goto L_FlashFirst;
        c.V0 = c.A0 + 0x68;
        goto L_FlashRest;
    L_FlashFirst:
        c.V0 = c.A0 + 0x68;
        psm.WriteU16(c.A2 + (uint)0x20, (System.UInt16)(c.V0));
        c.V0 = 0x98;
        c.V0 = c.V0 - c.A0;
        psm.WriteU16(c.A2 + (uint)0x14, (System.UInt16)(c.T1));
        psm.WriteU16(c.A2 + (uint)0x8, (System.UInt16)(c.T0));
        psm.WriteU16(c.A2 + (uint)0x2C, (System.UInt16)(c.V0));
        c.At = 0x80180000;
        c.At = c.At + c.A1;
        c.V0 = psm.ReadU16(c.At + (uint)0x1E7C);
        c.V0 = c.V0 + 0xA7;
        psm.WriteU16(c.A2 + (uint)0x16, (System.UInt16)(c.V0));
        psm.WriteU16(c.A2 + (uint)0xA, (System.UInt16)(c.V0));
        c.V0 = psm.ReadU8(c.A2 + (uint)0x2A);
        c.At = 0x80180000;
        c.At = c.At + c.A1;
        c.V1 = psm.ReadU16(c.At + (uint)0x1E6C);
        c.V0 = c.V0 - 0x10;
        c.V1 = c.V1 + 0xA7;
        psm.WriteU8(c.A2 + (uint)0x2A, (System.Byte)(c.V0));
        psm.WriteU8(c.A2 + (uint)0x1E, (System.Byte)(c.V0));
        goto L_FlashNext;
    L_FlashRest:
        psm.WriteU16(c.A2 + (uint)0x8, (System.UInt16)(c.V0));
        c.V0 = 0x98;
        c.V0 = c.V0 - c.A0;
        psm.WriteU16(c.A2 + (uint)0x14, (System.UInt16)(c.V0));
        psm.WriteU16(c.A2 + (uint)0x2C, (System.UInt16)(c.T1));
        psm.WriteU16(c.A2 + (uint)0x20, (System.UInt16)(c.T0));
        c.At = 0x80180000;
        c.At = c.At + c.A1;
        c.V0 = psm.ReadU16(c.At + (uint)0x1E8C);
        c.V0 = c.V0 + 0xA7;
        psm.WriteU16(c.A2 + (uint)0x16, (System.UInt16)(c.V0));
        psm.WriteU16(c.A2 + (uint)0xA, (System.UInt16)(c.V0));
        c.V0 = psm.ReadU8(c.A2 + (uint)0x11);
        c.At = 0x80180000;
        c.At = c.At + c.A1;
        c.V1 = psm.ReadU16(c.At + (uint)0x1E9C);
        c.V0 = c.V0 - 0x10;
        c.V1 = c.V1 + 0xA7;
        psm.WriteU8(c.A2 + (uint)0x11, (System.Byte)(c.V0));
        psm.WriteU8(c.A2 + (uint)0x5, (System.Byte)(c.V0));
    L_FlashNext:
        psm.WriteU16(c.A2 + (uint)0x2E, (System.UInt16)(c.V1));
        psm.WriteU16(c.A2 + (uint)0x22, (System.UInt16)(c.V1));
        c.A2 = psm.ReadU32(c.A2 + (uint)0);
        c.A3 = c.A3 + 1;
        c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        // Three records are updated, the second through the fourth of the chain.
        if (c.V0 != 0) goto L_FlashLoop;
    L_AdvanceTimer:
        c.V0 = psm.ReadU16(c.S1 + (uint)0x7C);
        c.V1 = 8;
        c.V0 = c.V0 + 1;
        psm.WriteU16(c.S1 + (uint)0x7C, (System.UInt16)(c.V0));
        c.V0 = c.V0 & 0xFFFF;
        if (c.V0 != c.V1) goto L_801BFE7C;
        c.V0 = psm.ReadU16(c.S1 + (uint)44);
        psm.WriteU16(c.S1 + (uint)0x7C, (System.UInt16)(0));
        c.V0 = c.V0 + 1;
    L_StoreStep:
        psm.WriteU16(c.S1 + (uint)44, (System.UInt16)(c.V0));
        goto L_801BFE7C;
    L_801BFD1C:
        c.V1 = psm.ReadU32(c.S1 + (uint)0x64);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A2 = c.V0 + c.V1;
        c.V1 = psm.ReadU16(c.S1 + (uint)0x7E);
        c.V0 = 0x80;
        psm.WriteU16(c.A2 + (uint)0x32, (System.UInt16)(0));
        c.V0 = c.V0 - c.V1;
        psm.WriteU16(c.A2 + (uint)0x8, (System.UInt16)(c.V0));
        // Counting up from the value at +0x7C, the entity is destroyed once the count after
        // increment reaches 0x61; from 0 that is the 97th frame.
        c.V0 = psm.ReadU16(c.S1 + (uint)0x7C);
        c.V0 = c.V0 + 1;
        psm.WriteU16(c.S1 + (uint)0x7C, (System.UInt16)(c.V0));
        c.V0 = psm.ReadU16(c.S1 + (uint)0x7C);
        c.V0 = (uint)((c.V0 < 0x61) ? 1 : 0);
        if (c.V0 != 0) goto L_801BFE7C;
    L_DestroySelf:
        c.A0 = c.S1;
        c.RA = 0x801BFD84;
        DestroyEntity_nz0(c, m);
        goto L_Epilogue;
    L_SparkleInit:
        Interrupts.Poll(c, m);
        c.V0 = 0x1A;
        psm.WriteU16(c.A2 + (uint)0x1A, (System.UInt16)(c.V0));
        c.V0 = 0x1B1;
        psm.WriteU16(c.A2 + (uint)0xE, (System.UInt16)(c.V0));
        c.V0 = 0x10;
        psm.WriteU8(c.A2 + (uint)0x30, (System.Byte)(c.V0));
        psm.WriteU8(c.A2 + (uint)0x18, (System.Byte)(c.V0));
        c.V0 = 0x50;
        psm.WriteU8(c.A2 + (uint)0x19, (System.Byte)(c.V0));
        psm.WriteU8(c.A2 + (uint)0xD, (System.Byte)(c.V0));
        c.V0 = 0x60;
        psm.WriteU8(c.A2 + (uint)0x24, (System.Byte)(0));
        psm.WriteU8(c.A2 + (uint)0xC, (System.Byte)(0));
        psm.WriteU8(c.A2 + (uint)0x31, (System.Byte)(c.V0));
        psm.WriteU8(c.A2 + (uint)0x25, (System.Byte)(c.V0));
        c.V1 = psm.ReadU16(c.S1 + (uint)0x82);
        c.S0 = psm.ReadU16(c.S1 + (uint)0x2);
        c.V1 = c.V1 & 7;
        c.V1 = c.V1 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V0 = psm.ReadU16(c.At + (uint)0x1EAC);
        // Corners are the entity's +0x2 plus the table value, minus and plus 6; for +0x2 = 100 and
        // a table value of 4 they are 98 and 110, and the same is done with +0x6 for the other
        // four halfwords.
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 6;
        c.V0 = c.V0 + 6;
        psm.WriteU16(c.A2 + (uint)0x20, (System.UInt16)(c.A0));
        psm.WriteU16(c.A2 + (uint)0x8, (System.UInt16)(c.A0));
        psm.WriteU16(c.A2 + (uint)0x2C, (System.UInt16)(c.V0));
        psm.WriteU16(c.A2 + (uint)0x14, (System.UInt16)(c.V0));
        c.S0 = psm.ReadU16(c.S1 + (uint)0x6);
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V1 = psm.ReadU16(c.At + (uint)0x1EBC);
        c.V0 = 0x80;
        psm.WriteU8(c.A2 + (uint)0x28, (System.Byte)(c.V0));
        psm.WriteU8(c.A2 + (uint)0x1C, (System.Byte)(c.V0));
        psm.WriteU8(c.A2 + (uint)0x10, (System.Byte)(c.V0));
        psm.WriteU8(c.A2 + (uint)0x4, (System.Byte)(c.V0));
        psm.WriteU8(c.A2 + (uint)0x29, (System.Byte)(c.V0));
        psm.WriteU8(c.A2 + (uint)0x1D, (System.Byte)(c.V0));
        psm.WriteU8(c.A2 + (uint)0x11, (System.Byte)(c.V0));
        psm.WriteU8(c.A2 + (uint)0x5, (System.Byte)(c.V0));
        psm.WriteU8(c.A2 + (uint)0x2A, (System.Byte)(c.V0));
        psm.WriteU8(c.A2 + (uint)0x1E, (System.Byte)(c.V0));
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 6;
        c.V1 = c.V1 + 6;
        psm.WriteU16(c.A2 + (uint)0x16, (System.UInt16)(c.A0));
        psm.WriteU16(c.A2 + (uint)0xA, (System.UInt16)(c.A0));
        psm.WriteU16(c.A2 + (uint)0x2E, (System.UInt16)(c.V1));
        psm.WriteU16(c.A2 + (uint)0x22, (System.UInt16)(c.V1));
        psm.WriteU8(c.A2 + (uint)0x12, (System.Byte)(c.V0));
        psm.WriteU8(c.A2 + (uint)0x6, (System.Byte)(c.V0));
        // Byte +0x13 is reset to 0 as the sparkle's age and +0x32 becomes 0x37, so later searches
        // no longer treat the record as free.
        c.V0 = 0x7F;
        psm.WriteU16(c.A2 + (uint)0x26, (System.UInt16)(c.V0));
        c.V0 = 0x37;
        psm.WriteU8(c.A2 + (uint)0x13, (System.Byte)(0));
        psm.WriteU16(c.A2 + (uint)0x32, (System.UInt16)(c.V0));
        goto L_ResetSparkleTimer;
    L_801BFE7C:
        c.V0 = psm.ReadU16(c.S1 + (uint)44);
        c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
        if (c.V0 == 0) goto L_UpdateSparkles;
        c.A1 = 0x80040000;
        // BlinkItem_nz0 gets the entity in A0 and the halfword at 0x8003C998 in A1.
        c.A1 = psm.ReadU16(c.A1 - 0x3668);
        c.A0 = c.S1;
        c.RA = 0x801BFEA0;
        BlinkItem_nz0(c, m);
        c.V0 = psm.ReadU32(c.S1 + (uint)0x64);
        // Following three links from the first record leaves A2 on the fourth record, where the
        // sparkle records begin; the first three belong to the step handlers.
        c.A3 = 2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.A2 = c.V1 + c.V0;
    L_SkipPrimsLoop:
        Interrupts.Poll(c, m);
        c.A2 = psm.ReadU32(c.A2 + (uint)0);
        c.A3 = c.A3 - 1;
        if ((int)c.A3 >= 0) goto L_SkipPrimsLoop;
        c.V0 = psm.ReadU16(c.S1 + (uint)0x80);
        // +0x80 is a countdown: while nonzero it only decrements; at zero a free record is sought
        // and the count is reset to 4 whether or not one is found, so a spawn is tried every fifth
        // frame.
        if (c.V0 == 0) goto L_FindFreeSparkle;
        c.A3 = 0;
        goto L_CountDown;
    L_FindFreeSparkle:
        c.A3 = 0;
        c.V1 = 8;
    L_FindFreeSparkleLoop:
        Interrupts.Poll(c, m);
        // Only four records, the fourth through the seventh, are checked; a record whose +0x32
        // equals 8 counts as free.
        c.V0 = psm.ReadU16(c.A2 + (uint)0x32);
        if (c.V0 != c.V1) goto L_NextSparkle;
        c.A3 = c.A3 + 1;
        goto L_SparkleInit;
    L_NextSparkle:
        c.A3 = c.A3 + 1;
        c.A2 = psm.ReadU32(c.A2 + (uint)0);
        c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
        if (c.V0 != 0) goto L_FindFreeSparkleLoop;
    L_ResetSparkleTimer:
        c.V0 = psm.ReadU16(c.S1 + (uint)0x82);
        c.V1 = 4;
        psm.WriteU16(c.S1 + (uint)0x80, (System.UInt16)(c.V1));
        c.V0 = c.V0 + 1;
        psm.WriteU16(c.S1 + (uint)0x82, (System.UInt16)(c.V0));
        goto L_UpdateSparkles;
    L_CountDown:
        c.V0 = psm.ReadU16(c.S1 + (uint)0x80);
        c.V0 = c.V0 - 1;
        psm.WriteU16(c.S1 + (uint)0x80, (System.UInt16)(c.V0));
    L_UpdateSparkles:
        c.V0 = psm.ReadU32(c.S1 + (uint)0x64);
        c.A3 = 2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.A2 = c.V1 + c.V0;
    L_SkipPrimsLoop2:
        Interrupts.Poll(c, m);
        c.A2 = psm.ReadU32(c.A2 + (uint)0);
        c.A3 = c.A3 - 1;
        if ((int)c.A3 >= 0) goto L_SkipPrimsLoop2;
        // A null link after three steps ends the method without touching any sparkle.
        if (c.A2 != 0) goto L_SparkleLoopStart;
        c.A3 = 8;
        goto L_Epilogue;
    L_SparkleLoopStart:
        c.A3 = 8;
    L_SparkleLoop:
        Interrupts.Poll(c, m);
        // Records with +0x32 = 8 are idle and skipped; every other record from the fourth to the
        // end of the chain is animated.
        c.V0 = psm.ReadU16(c.A2 + (uint)0x32);
        if (c.V0 == c.A3) goto L_SparkleNext;
        c.V0 = psm.ReadU8(c.A2 + (uint)0x13);
        c.V0 = c.V0 & 3;
        // The age byte +0x13 picks the change: when age & 3 is nonzero, +0x16 and +0x2E drop by 1
        // and +0xA and +0x22 take their old values; otherwise +0x2E drops by 2, +0x20 rises by 1
        // and +0x2C drops by 1, with +0x22, +0x8 and +0x14 copying new or old values.
        if (c.V0 == 0) goto L_SparkleEven;
        c.V1 = psm.ReadU16(c.A2 + (uint)0x16);
        c.A0 = psm.ReadU16(c.A2 + (uint)0x2E);
        c.V0 = c.V1 - 1;
        psm.WriteU16(c.A2 + (uint)0x16, (System.UInt16)(c.V0));
        c.V0 = c.A0 - 1;
        psm.WriteU16(c.A2 + (uint)0xA, (System.UInt16)(c.V1));
        psm.WriteU16(c.A2 + (uint)0x2E, (System.UInt16)(c.V0));
        psm.WriteU16(c.A2 + (uint)0x22, (System.UInt16)(c.A0));
        goto L_SparkleFade;
    L_SparkleEven:
        c.V0 = psm.ReadU16(c.A2 + (uint)0x2E);
        c.V1 = psm.ReadU16(c.A2 + (uint)0x20);
        c.A0 = psm.ReadU16(c.A2 + (uint)0x2C);
        c.V0 = c.V0 - 2;
        psm.WriteU16(c.A2 + (uint)0x2E, (System.UInt16)(c.V0));
        psm.WriteU16(c.A2 + (uint)0x22, (System.UInt16)(c.V0));
        c.V0 = c.V1 + 1;
        psm.WriteU16(c.A2 + (uint)0x20, (System.UInt16)(c.V0));
        c.V0 = c.A0 - 1;
        psm.WriteU16(c.A2 + (uint)0x8, (System.UInt16)(c.V1));
        psm.WriteU16(c.A2 + (uint)0x2C, (System.UInt16)(c.V0));
        psm.WriteU16(c.A2 + (uint)0x14, (System.UInt16)(c.A0));
    L_SparkleFade:
        c.V1 = psm.ReadU8(c.A2 + (uint)0x28);
        c.A0 = psm.ReadU8(c.A2 + (uint)0x29);
        c.V0 = psm.ReadU8(c.A2 + (uint)0x13);
        c.V1 = c.V1 - 6;
        c.V0 = c.V0 + 1;
        psm.WriteU8(c.A2 + (uint)0x13, (System.Byte)(c.V0));
        c.V0 = psm.ReadU8(c.A2 + (uint)0x2A);
        c.A1 = psm.ReadU8(c.A2 + (uint)0x13);
        c.A0 = c.A0 - 6;
        psm.WriteU8(c.A2 + (uint)0x28, (System.Byte)(c.V1));
        psm.WriteU8(c.A2 + (uint)0x1C, (System.Byte)(c.V1));
        psm.WriteU8(c.A2 + (uint)0x10, (System.Byte)(c.V1));
        psm.WriteU8(c.A2 + (uint)0x4, (System.Byte)(c.V1));
        psm.WriteU8(c.A2 + (uint)0x29, (System.Byte)(c.A0));
        psm.WriteU8(c.A2 + (uint)0x1D, (System.Byte)(c.A0));
        psm.WriteU8(c.A2 + (uint)0x11, (System.Byte)(c.A0));
        psm.WriteU8(c.A2 + (uint)0x5, (System.Byte)(c.A0));
        c.V0 = c.V0 - 6;
        c.A1 = (uint)((c.A1 < 0x11) ? 1 : 0);
        psm.WriteU8(c.A2 + (uint)0x2A, (System.Byte)(c.V0));
        psm.WriteU8(c.A2 + (uint)0x1E, (System.Byte)(c.V0));
        psm.WriteU8(c.A2 + (uint)0x12, (System.Byte)(c.V0));
        if (c.A1 == 0) goto L_SparkleDone;
        psm.WriteU8(c.A2 + (uint)0x6, (System.Byte)(c.V0));
        goto L_SparkleNext;
    L_SparkleDone:
        psm.WriteU8(c.A2 + (uint)0x6, (System.Byte)(c.V0));
        psm.WriteU16(c.A2 + (uint)0x32, (System.UInt16)(c.A3));
    L_SparkleNext:
        c.A2 = psm.ReadU32(c.A2 + (uint)0);
        if (c.A2 != 0) goto L_SparkleLoop;
    L_Epilogue:
        c.RA = psm.ReadU32(c.SP + (uint)72);
        c.S5 = psm.ReadU32(c.SP + (uint)68);
        c.S4 = psm.ReadU32(c.SP + (uint)64);
        c.S3 = psm.ReadU32(c.SP + (uint)60);
        c.S2 = psm.ReadU32(c.SP + (uint)56);
        c.S1 = psm.ReadU32(c.SP + (uint)52);
        c.S0 = psm.ReadU32(c.SP + (uint)48);
        c.SP = c.SP + 80;
        return;
    L_801C01F8:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xBD4;
        c.RA = 0x801C0208;
        InitializeEntity_nz0(c, m);
        c.V1 = 0x10000;
        c.V0 = psm.ReadU32(c.S0 + (uint)0x34);
        c.A0 = psm.ReadU16(c.S0 + (uint)0x30);
        c.V0 = c.V0 | c.V1;
        c.V1 = 0x08000000;
        c.V0 = c.V0 ^ c.V1;
        // A zero halfword at +0x30 is replaced with 0x60; the last handler destroys the entity
        // once its counter at +0x86 passes this value.
        if (c.A0 == 0) goto L_DefaultLifetime;
        psm.WriteU32(c.S0 + (uint)0x34, c.V0);
        goto L_AllocPrims2;
    L_DefaultLifetime:
        psm.WriteU32(c.S0 + (uint)0x34, c.V0);
        c.V0 = 0x60;
        psm.WriteU16(c.S0 + (uint)0x30, (System.UInt16)(c.V0));
    L_AllocPrims2:
        c.A0 = 4;
        c.V0 = 0x80040000;
        c.V0 = psm.ReadU32(c.V0 - 0x3848);
        c.A1 = 3;
        c.RA = 0x801C0248;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A0 == c.V0) goto L_NoPrims;
        c.V0 = c.A0 << 1;
        goto L_GotPrims;
    L_NoPrims:
        c.V0 = c.A0 << 1;
        psm.WriteU16(c.S0 + (uint)44, (System.UInt16)(0));
        goto L_EpilogueShort;
    L_GotPrims:
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A1 = c.V0 + c.V1;
        // Stores the index at +0x64, sets flag bit 0x800000, and marks every record in the chain
        // idle with +0x32 = 8.
        c.V0 = psm.ReadU32(c.S0 + (uint)0x34);
        c.V1 = 0x800000;
        psm.WriteU32(c.S0 + (uint)0x64, c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A1 != 0) goto L_HidePrims;
        psm.WriteU32(c.S0 + (uint)0x34, c.V0);
        goto L_ReadSize;
    L_HidePrims:
        psm.WriteU32(c.S0 + (uint)0x34, c.V0);
        c.V0 = 8;
    L_HidePrimsLoop:
        Interrupts.Poll(c, m);
        psm.WriteU16(c.A1 + (uint)0x32, (System.UInt16)(c.V0));
        c.A1 = psm.ReadU32(c.A1 + (uint)0);
        if (c.A1 != 0) goto L_HidePrimsLoop;
    L_ReadSize:
        c.A0 = psm.ReadU32(c.S0 + (uint)0x7C);
        c.V0 = psm.ReadU8(c.A0 + (uint)0);
        psm.WriteU16(c.S0 + (uint)0x80, (System.UInt16)(c.V0));
        c.V0 = psm.ReadU32(c.S0 + (uint)0x7C);
        c.V1 = psm.ReadU8(c.A0 + (uint)0x1);
        c.V0 = c.V0 + 2;
        psm.WriteU32(c.S0 + (uint)0x7C, c.V0);
        psm.WriteU16(c.S0 + (uint)0x82, (System.UInt16)(c.V1));
        goto L_EpilogueShort;
    L_801C02DC:
        c.A0 = c.SP + 0x20;
        c.A1 = 0;
        c.A2 = 0;
        c.V0 = 0x180;
        psm.WriteU16(c.SP + (uint)0x22, (System.UInt16)(c.V0));
        c.V0 = 0x40;
        psm.WriteU16(c.SP + (uint)0x20, (System.UInt16)(0));
        psm.WriteU16(c.SP + (uint)0x24, (System.UInt16)(c.V0));
        c.V0 = psm.ReadU16(c.S0 + (uint)0x82);
        c.A3 = 0;
        psm.WriteU16(c.SP + (uint)0x26, (System.UInt16)(c.V0));
        c.RA = 0x801C030C;
        SoTN_main.ClearImage(c, m);
        c.V1 = psm.ReadU32(c.S0 + (uint)0x64);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A1 = c.V0 + c.V1;
        if (c.A1 != 0) goto L_BoxPrims;
        c.A2 = 0;
        goto L_BoxDone;
    L_BoxPrims:
        c.A2 = 0;
        c.A0 = 0x80;
    L_BoxLoop:
        Interrupts.Poll(c, m);
        // The first record is placed at the entity's +0x2 and +0x6 minus half of +0x80 and +0x82,
        // takes the low bytes of those sizes at +0x18 and +0x19, and gets +0x32 = 8.
        if (c.A2 == 0) goto L_BoxFirst;
        c.V0 = 3;
        goto L_BoxRest;
    L_BoxFirst:
        c.V0 = 3;
        c.V0 = 6;
        psm.WriteU8(c.A1 + (uint)0x7, (System.Byte)(c.V0));
        c.V0 = 0x10;
        psm.WriteU16(c.A1 + (uint)0x1A, (System.UInt16)(c.V0));
        c.V0 = psm.ReadU16(c.S0 + (uint)0x80);
        c.V1 = psm.ReadU16(c.S0 + (uint)0x2);
        c.V0 = c.V0 >> 1;
        c.V1 = c.V1 - c.V0;
        psm.WriteU16(c.A1 + (uint)0x8, (System.UInt16)(c.V1));
        c.V0 = psm.ReadU16(c.S0 + (uint)0x82);
        c.V1 = psm.ReadU16(c.S0 + (uint)0x6);
        psm.WriteU8(c.A1 + (uint)0xC, (System.Byte)(0));
        psm.WriteU8(c.A1 + (uint)0xD, (System.Byte)(c.A0));
        c.V0 = c.V0 >> 1;
        c.V1 = c.V1 - c.V0;
        psm.WriteU16(c.A1 + (uint)0xA, (System.UInt16)(c.V1));
        c.V0 = psm.ReadU8(c.S0 + (uint)0x80);
        psm.WriteU8(c.A1 + (uint)0x18, (System.Byte)(c.V0));
        c.V1 = psm.ReadU8(c.S0 + (uint)0x82);
        c.V0 = 0x1A1;
        psm.WriteU16(c.A1 + (uint)0xE, (System.UInt16)(c.V0));
        c.V0 = 0x1FD;
        psm.WriteU16(c.A1 + (uint)0x26, (System.UInt16)(c.V0));
        c.V0 = 8;
        psm.WriteU16(c.A1 + (uint)0x32, (System.UInt16)(c.V0));
        psm.WriteU8(c.A1 + (uint)0x19, (System.Byte)(c.V1));
        goto L_BoxNext;
    L_BoxRest:
        psm.WriteU8(c.A1 + (uint)0x7, (System.Byte)(c.V0));
        c.V1 = psm.ReadU16(c.S0 + (uint)0x80);
        c.V0 = psm.ReadU16(c.S0 + (uint)0x2);
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 - 4;
        psm.WriteU16(c.A1 + (uint)0x20, (System.UInt16)(c.V0));
        psm.WriteU16(c.A1 + (uint)0x8, (System.UInt16)(c.V0));
        c.V1 = psm.ReadU16(c.S0 + (uint)0x80);
        c.V0 = psm.ReadU16(c.S0 + (uint)0x2);
        psm.WriteU8(c.A1 + (uint)0x28, (System.Byte)(0));
        psm.WriteU8(c.A1 + (uint)0x1C, (System.Byte)(0));
        psm.WriteU8(c.A1 + (uint)0x10, (System.Byte)(0));
        psm.WriteU8(c.A1 + (uint)0x4, (System.Byte)(0));
        psm.WriteU8(c.A1 + (uint)0x29, (System.Byte)(0));
        psm.WriteU8(c.A1 + (uint)0x1D, (System.Byte)(0));
        psm.WriteU8(c.A1 + (uint)0x11, (System.Byte)(0));
        psm.WriteU8(c.A1 + (uint)0x5, (System.Byte)(0));
        psm.WriteU8(c.A1 + (uint)0x2A, (System.Byte)(0));
        psm.WriteU8(c.A1 + (uint)0x1E, (System.Byte)(0));
        psm.WriteU8(c.A1 + (uint)0x12, (System.Byte)(0));
        psm.WriteU8(c.A1 + (uint)0x6, (System.Byte)(0));
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 4;
        psm.WriteU16(c.A1 + (uint)0x2C, (System.UInt16)(c.V0));
        psm.WriteU16(c.A1 + (uint)0x14, (System.UInt16)(c.V0));
        c.V0 = 1;
        // Record 1 takes the edge y - h/2 - 4 and the others y + h/2 + 4, with h from +0x82, in
        // all four halfwords at +0xA, +0x16, +0x22 and +0x2E; each ends with +0x26 = 0x1FC and
        // +0x32 = 0x11.
        if (c.A2 != c.V0) goto L_BoxBottom;
        c.V1 = psm.ReadU16(c.S0 + (uint)0x82);
        c.V0 = psm.ReadU16(c.S0 + (uint)0x6);
        psm.WriteU8(c.A1 + (uint)0x2A, (System.Byte)(c.A0));
        psm.WriteU8(c.A1 + (uint)0x1E, (System.Byte)(c.A0));
        psm.WriteU8(c.A1 + (uint)0x12, (System.Byte)(c.A0));
        psm.WriteU8(c.A1 + (uint)0x6, (System.Byte)(c.A0));
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 - 4;
        goto L_BoxEdges;
    L_BoxBottom:
        c.V1 = psm.ReadU16(c.S0 + (uint)0x82);
        c.V0 = psm.ReadU16(c.S0 + (uint)0x6);
        psm.WriteU8(c.A1 + (uint)0x29, (System.Byte)(c.A0));
        psm.WriteU8(c.A1 + (uint)0x1D, (System.Byte)(c.A0));
        psm.WriteU8(c.A1 + (uint)0x11, (System.Byte)(c.A0));
        psm.WriteU8(c.A1 + (uint)0x5, (System.Byte)(c.A0));
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 4;
    L_BoxEdges:
        psm.WriteU16(c.A1 + (uint)0x2E, (System.UInt16)(c.V0));
        psm.WriteU16(c.A1 + (uint)0x22, (System.UInt16)(c.V0));
        psm.WriteU16(c.A1 + (uint)0x16, (System.UInt16)(c.V0));
        psm.WriteU16(c.A1 + (uint)0xA, (System.UInt16)(c.V0));
        c.V0 = 0x1FC;
        psm.WriteU16(c.A1 + (uint)0x26, (System.UInt16)(c.V0));
        c.V0 = 0x11;
        psm.WriteU16(c.A1 + (uint)0x32, (System.UInt16)(c.V0));
    L_BoxNext:
        c.A1 = psm.ReadU32(c.A1 + (uint)0);
        if (c.A1 == 0) goto L_BoxLast;
        c.A2 = c.A2 + 1;
        goto L_BoxLoop;
    L_BoxLast:
        c.A2 = c.A2 + 1;
    L_BoxDone:
        c.V0 = psm.ReadU16(c.S0 + (uint)44);
        c.V0 = c.V0 + 1;
        goto L_StoreStep2;
    L_801C04B8:
        c.V0 = psm.ReadU16(c.S0 + (uint)0x80);
        c.V1 = psm.ReadU16(c.S0 + (uint)0x82);
        c.V0 = c.V0 >> 1;
        long area = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)area;
        c.HI = (uint)(area >> 32);
        c.S2 = 0x80080000;
        c.S2 = c.S2 - 0x101C;
        c.S1 = c.S2;
        c.A0 = psm.ReadU32(c.S0 + (uint)0x7C);
        c.A2 = 0;
        c.V0 = c.LO;
        if ((int)c.V0 > 0) goto L_ClearPixels;
        psm.WriteU16(c.SP + (uint)40, (System.UInt16)(0));
        goto L_DrawStart;
    L_ClearPixels:
        psm.WriteU16(c.SP + (uint)40, (System.UInt16)(0));
    // The count is recomputed from the entity on every pass of the clear loop.
    L_ClearPixelsLoop:
        Interrupts.Poll(c, m);
        psm.WriteU8(c.S1, (System.Byte)(0));
        c.V0 = psm.ReadU16(c.S0 + (uint)0x80);
        c.V1 = psm.ReadU16(c.S0 + (uint)0x82);
        c.V0 = c.V0 >> 1;
        long areaCheck = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)areaCheck;
        c.HI = (uint)(areaCheck >> 32);
        c.A2 = c.A2 + 1;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
        if (c.V0 == 0) goto L_ClearPixelsDone;
        c.S1 = c.S1 + 1;
        goto L_ClearPixelsLoop;
    L_ClearPixelsDone:
        c.S1 = c.S1 + 1;
        c.S1 = c.S2;
    L_DrawStart:
        c.S3 = 1;
    L_DrawLoop:
        Interrupts.Poll(c, m);
        // Reads the bytes after the size header: 0 ends drawing, 1 starts a new line, and any
        // other byte is handed with the rest of the data to 0x801BF308, whose result is the next
        // read position.
        c.V0 = psm.ReadU8(c.A0);
        if (c.V0 != 0) goto L_DrawCommand;
        c.A1 = 0;
        goto L_DrawDone;
    L_DrawCommand:
        c.A1 = 0;
        if (c.V0 == c.S3) goto L_DrawNewLine;
        c.A1 = c.SP + 40;
        // The fourth argument is half of +0x80, where the text handler passed 0xC0.
        c.A3 = psm.ReadU16(c.S0 + (uint)0x80);
        c.A2 = c.S1;
        c.A3 = c.A3 >> 1;
        c.RA = 0x801C0558;
        Dispatcher.Call(c, m, 0x801BF308);
        c.A0 = c.V0;
        goto L_DrawLoop;
    L_DrawNewLine:
        c.A1 = c.SP + 40;
        c.V0 = psm.ReadU16(c.S0 + (uint)0x80);
        c.A0 = c.A0 + 1;
        psm.WriteU16(c.SP + (uint)40, (System.UInt16)(0));
        c.V0 = c.V0 << 3;
        c.S1 = c.S2 + c.V0;
        goto L_DrawLoop;
    L_DrawDone:
        c.A0 = c.S2;
        c.V0 = 0x180;
        psm.WriteU32(c.SP + (uint)16, c.V0);
        c.V0 = psm.ReadU16(c.S0 + (uint)0x80);
        c.A2 = 0;
        psm.WriteU32(c.SP + (uint)20, c.V0);
        c.V0 = psm.ReadU16(c.S0 + (uint)0x82);
        c.A3 = 0;
        psm.WriteU32(c.SP + (uint)24, c.V0);
        c.RA = 0x801C0588;
        SoTN_main.LoadTPage(c, m);
        goto L_NextStep;
    L_801C0590:
        c.V0 = psm.ReadU16(c.S0 + (uint)0x86);
        c.V1 = psm.ReadU32(c.S0 + (uint)0x64);
        c.V0 = c.V0 + 1;
        psm.WriteU16(c.S0 + (uint)0x86, (System.UInt16)(c.V0));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.A1 = psm.ReadU32(c.At + (uint)0x6FEC);
        if (c.A1 != 0) goto L_OpenPrims;
        c.A2 = 0;
        goto L_OpenDone;
    L_OpenPrims:
        c.A2 = 0;
    L_OpenLoop:
        Interrupts.Poll(c, m);
        // The first record visited sets +0x2E and +0x22 to its +0xA plus the offset and lowers
        // +0x12 and +0x6 by 0x10; later ones set +0x16 and +0xA to +0x22 minus the offset and
        // lower +0x29 and +0x1D.
        if (c.A2 != 0) goto L_OpenBottom;
        c.V0 = psm.ReadU16(c.S0 + (uint)0x82);
        c.V1 = psm.ReadU16(c.S0 + (uint)0x86);
        c.V0 = c.V0 + 8;
        long openTop = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)openTop;
        c.HI = (uint)(openTop >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 < 0) c.V0 = c.V0 + 7;
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V1 = psm.ReadU16(c.A1 + (uint)0xA);
        c.A0 = psm.ReadU8(c.A1 + (uint)0x12);
        c.V1 = c.V1 + c.V0;
        c.A0 = c.A0 - 0x10;
        psm.WriteU16(c.A1 + (uint)0x2E, (System.UInt16)(c.V1));
        psm.WriteU16(c.A1 + (uint)0x22, (System.UInt16)(c.V1));
        psm.WriteU8(c.A1 + (uint)0x12, (System.Byte)(c.A0));
        psm.WriteU8(c.A1 + (uint)0x6, (System.Byte)(c.A0));
        goto L_OpenNext;
    L_OpenBottom:
        c.V0 = psm.ReadU16(c.S0 + (uint)0x82);
        c.V1 = psm.ReadU16(c.S0 + (uint)0x86);
        c.V0 = c.V0 + 8;
        long openBottom = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)openBottom;
        c.HI = (uint)(openBottom >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 < 0) c.V0 = c.V0 + 7;
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V1 = psm.ReadU16(c.A1 + (uint)0x22);
        c.A0 = psm.ReadU8(c.A1 + (uint)0x29);
        c.V1 = c.V1 - c.V0;
        c.A0 = c.A0 - 0x10;
        psm.WriteU16(c.A1 + (uint)0x16, (System.UInt16)(c.V1));
        psm.WriteU16(c.A1 + (uint)0xA, (System.UInt16)(c.V1));
        psm.WriteU8(c.A1 + (uint)0x29, (System.Byte)(c.A0));
        psm.WriteU8(c.A1 + (uint)0x1D, (System.Byte)(c.A0));
    L_OpenNext:
        c.A1 = psm.ReadU32(c.A1 + (uint)0);
        if (c.A1 == 0) goto L_OpenLast;
        c.A2 = c.A2 + 1;
        goto L_OpenLoop;
    L_OpenLast:
        c.A2 = c.A2 + 1;
    L_OpenDone:
        c.V1 = psm.ReadU16(c.S0 + (uint)0x86);
        c.V0 = 8;
        // The step only advances on the frame the count equals 8; other frames leave through the
        // short epilogue.
        if (c.V1 != c.V0) goto L_EpilogueShort;
    L_NextStep:
        c.V0 = psm.ReadU16(c.S0 + (uint)44);
        psm.WriteU16(c.S0 + (uint)0x86, (System.UInt16)(0));
        c.V0 = c.V0 + 1;
    L_StoreStep2:
        psm.WriteU16(c.S0 + (uint)44, (System.UInt16)(c.V0));
        goto L_EpilogueShort;
    L_801C0694:
        c.V1 = psm.ReadU32(c.S0 + (uint)0x64);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        psm.WriteU16(c.At + (uint)0x701E, (System.UInt16)(0));
        c.V0 = psm.ReadU16(c.S0 + (uint)0x86);
        c.V0 = c.V0 + 1;
        psm.WriteU16(c.S0 + (uint)0x86, (System.UInt16)(c.V0));
        c.V1 = psm.ReadU16(c.S0 + (uint)0x86);
        c.V0 = psm.ReadU16(c.S0 + (uint)0x30);
        c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
        if (c.V0 == 0) goto L_EpilogueShort;
        c.A0 = c.S0;
        c.RA = 0x801C06EC;
        DestroyEntity_nz0(c, m);
    L_EpilogueShort:
        c.RA = psm.ReadU32(c.SP + (uint)72);
        c.S3 = psm.ReadU32(c.SP + (uint)68);
        c.S2 = psm.ReadU32(c.SP + (uint)64);
        c.S1 = psm.ReadU32(c.SP + (uint)60);
        c.S0 = psm.ReadU32(c.SP + (uint)56);
        c.SP = c.SP + 80;
    }
}
