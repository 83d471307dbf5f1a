/*
 * Advances one entity by one frame. The entity address arrives in A0 and stays in S1, and the
 * halfword at entity+0x2C picks one of six step handlers through a jump table. Step 0 sets the
 * entity up and obtains a pool index kept at +0x64; that index leads to 52-byte records at
 * 0x80086FEC, chained through each record's first word. Later steps ramp an angle at +0x84 by 0x20
 * per frame, write values to the words at 0x80072EF4 and 0x80072EFC, and hide or show records
 * through bit 8 of each record's +0x32 halfword. After the handler, a shared tail rebuilds each
 * shown record's coordinates and bytes from rcos and rsin of that angle, then stores four
 * halfwords from a table into a map whose base is the word at 0x80073084. Bit 0x100 of +0x30
 * steers nearly every choice: the sign of the +0x86 offset, the ramp direction, which record stays
 * hidden, and whether dispatched calls get A2 = -6 or 6.
 */
using System.Numerics;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno4
{
    /// <summary>
    /// Works only through CpuContext registers and PSMemory. Apart from unknown jump-table targets,
    /// a -1 pool result and the waiting case of step 3, every path runs the handler, the shared
    /// tail and the register restore at the end.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO4_EntityRedDoor(CpuContext c, IMemory m)
    {
        // The cast requires m to be a PSMemory; any other IMemory implementation throws
        // InvalidCastException here.
        PSMemory memory = (PSMemory)m;
        // Reserves a 0x40-byte frame: S0–S7, FP and RA are saved at 0x18–0x3C, and SP+0x10 later
        // serves as a scratch slot for one angle test inside the drawing loop.
        c.SP -= 0x40;
        memory.WriteU32(c.SP + 0x1C, c.S1);
        // S1 holds the entity address for the whole method; its previous value was stored on the
        // line above, so the caller's copy comes back in the epilogue.
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 0x3C, c.RA);
        memory.WriteU32(c.SP + 0x38, c.FP);
        memory.WriteU32(c.SP + 0x34, c.S7);
        memory.WriteU32(c.SP + 0x30, c.S6);
        memory.WriteU32(c.SP + 0x2C, c.S5);
        memory.WriteU32(c.SP + 0x28, c.S4);
        memory.WriteU32(c.SP + 0x24, c.S3);
        memory.WriteU32(c.SP + 0x20, c.S2);
        memory.WriteU32(c.SP + 0x18, c.S0);
        // The unsigned compare sends any step of 6 or more straight to the shared tail at
        // L_801CD180, with V1 still holding the step. Such entities skip every handler but still
        // get the two dispatched calls, the record update and the tile writes.
        c.V1 = memory.ReadU16(c.S1 + 0x2C);
        c.V0 = c.V1 < 6u?1u:0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L_801CD180;
        }
        // Each jump-table entry is 4 bytes starting at 0x801C44EC, so step 3 reads the word at
        // 0x801C44F8 and jumps to whichever of the six labels it names.
        c.V0 = c.V1 << 2;
        c.At = 0x801C0000;
        c.At = c.At + c.V0;
        c.V0 = memory.ReadU32(c.At + 0x44EC);
        // jr        $v0
        switch (c.V0)
        {
            case 0x801CCA20:
                goto L_801CCA20;
            case 0x801CCD6C:
                goto L_801CCD6C;
            case 0x801CCEF8:
                goto L_801CCEF8;
            case 0x801CCFA8:
                goto L_801CCFA8;
            case 0x801CCFF4:
                goto L_801CCFF4;
            case 0x801CD03C:
                goto L_801CD03C;
            // An address that matches none of the six handler labels goes to Dispatcher.Call. The
            // method returns right after, so neither the tail nor the register restore runs.
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
        }
    L_801CCA20:
        c.A0 = 0x80180000;
        // Step 0 passes the address 0x80180B30 to RNO4_InitializeEntity, then sets +0x54 to 7 and
        // +0x56 to 1. +0x56 later decides which half of a tile-table row the tail writes.
        c.A0 = c.A0 + 0xB30;
        c.RA = 0x801CCA30;
        RNO4_InitializeEntity(c, m);
        c.V0 = 0x7;
        memory.WriteU16(c.S1 + 0x54, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x1;
        memory.WriteU16(c.S1 + 0x56, (ushort)(c.V0 & 0xFFFF));
        // +0x24 receives the halfword at 0x800733FC less 0x20; the record loop recomputes the same
        // value for each record's +0x26.
        c.V0 = 0x80070000;
        c.V0 = memory.ReadU16(c.V0 + 0x33FC);
        c.V1 = memory.ReadU16(c.S1 + 0x30);
        memory.WriteU16(c.S1 + 0x14, (ushort)(0 & 0xFFFF));
        c.V0 = c.V0 - 0x20;
        memory.WriteU16(c.S1 + 0x24, (ushort)(c.V0 & 0xFFFF));
        // +0x6 is raised by 0x1F whatever the flag. Bit 0x100 of +0x30 only decides the offset
        // stored at +0x86: 4 when clear, -4 (0xFFFC) when set.
        c.V0 = memory.ReadU16(c.S1 + 0x6);
        c.V1 = c.V1 & 0x100;
        c.V0 = c.V0 + 0x1F;
        if (c.V1 != 0) goto L_801CCA78;
        memory.WriteU16(c.S1 + 0x6, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 4;
        goto L_801CCA7C;
    L_801CCA78:
        memory.WriteU16(c.S1 + 0x6, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0xFFFFFFFC;
    L_801CCA7C:
        memory.WriteU16(c.S1 + 0x86, (ushort)(c.V0 & 0xFFFF));
        // +0x2 is moved by the +0x86 offset, so with the flag clear an x of 0x100 becomes 0x104.
        // The tail subtracts the offset again to find its base column.
        c.V0 = memory.ReadU16(c.S1 + 0x2);
        c.V1 = memory.ReadU16(c.S1 + 0x86);
        c.A0 = 0x4;
        c.V0 = c.V0 + c.V1;
        memory.WriteU16(c.S1 + 0x2, (ushort)(c.V0 & 0xFFFF));
        // Calls the function pointer stored at 0x8003C7B8 with A0 = 4 and A1 = 3. The shift pair
        // below sign-extends the low 16 bits of the result, so 0xFFFF becomes 0xFFFFFFFF and
        // matches V1. That case stores -1 at +0x64, destroys the entity and leaves through the
        // epilogue.
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x3;
        c.RA = 0x801CCAA4;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        if (c.V0 != c.V1) goto L_801CCAC8;
        memory.WriteU32(c.S1 + 0x64, c.V0);
        c.A0 = c.S1;
        c.RA = 0x801CCAC0;
        DestroyEntity_rno4(c, m);
        goto L_801CD634;
    L_801CCAC8:
        memory.WriteU32(c.S1 + 0x64, c.V0);
        c.T0 = 0x80180000;
        c.T0 = c.T0 + 0x1B94;
        c.S2 = 0;
        c.V1 = memory.ReadU32(c.S1 + 0x64);
        c.A0 = memory.ReadU16(c.S1 + 0x6);
        // Pool address = index * 52 + 0x80086FEC, built from shifts and adds: ((3i << 2) + i) << 2
        // = 52i. Index 2 therefore gives 0x80087054. The same sequence reappears wherever the
        // chain is walked.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.S0 = c.V0 + c.V1;
        // +0x6 already holds the raised value, so A3 equals its value on entry and A2 (set below)
        // that value plus 0x3E. An entry value of 0x80 gives A3 = 0x80 and A2 = 0xBE.
        c.A3 = c.A0 - 0x1F;
        // Bit 0x800000 of +0x34 is set on both branches; the branch only decides whether the
        // record loop runs at all.
        c.V0 = memory.ReadU32(c.S1 + 0x34);
        c.V1 = 0x800000;
        c.V0 = c.V0 | c.V1;
        if (c.S0 != 0) goto L_801CCB10;
        memory.WriteU32(c.S1 + 0x34, c.V0);
        goto L_801CCC64;
    L_801CCB10:
        memory.WriteU32(c.S1 + 0x34, c.V0);
        c.A2 = c.A0 + 0x1F;
        c.A1 = 0x7F;
        // A0 trails T0 by 7, so A0-6 through A0 address bytes 1 to 7 of the current 8-byte entry
        // in the table at 0x80181B94.
        c.A0 = c.T0 + 0x7;
    L_801CCB20:
        Interrupts.Poll(c, m);
        c.V0 = memory.ReadU8(c.T0);
        memory.WriteU8(c.S0 + 0xC, (byte)(c.V0 & 0xFF));
        c.V0 = memory.ReadU8(c.A0 - 0x6);
        memory.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFF));
        c.V0 = memory.ReadU8(c.A0 - 0x5);
        memory.WriteU8(c.S0 + 0x24, (byte)(c.V0 & 0xFF));
        c.V0 = memory.ReadU8(c.A0 - 0x4);
        memory.WriteU8(c.S0 + 0x30, (byte)(c.V0 & 0xFF));
        c.V0 = memory.ReadU8(c.A0 - 0x3);
        memory.WriteU8(c.S0 + 0xD, (byte)(c.V0 & 0xFF));
        c.V0 = memory.ReadU8(c.A0 - 0x2);
        memory.WriteU8(c.S0 + 0x19, (byte)(c.V0 & 0xFF));
        c.V0 = memory.ReadU8(c.A0 - 0x1);
        memory.WriteU8(c.S0 + 0x25, (byte)(c.V0 & 0xFF));
        c.V1 = memory.ReadU8(c.A0);
        c.V0 = 0x1F;
        memory.WriteU16(c.S0 + 0x1A, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x198;
        memory.WriteU16(c.S0 + 0xE, (ushort)(c.V0 & 0xFFFF));
        memory.WriteU8(c.S0 + 0x31, (byte)(c.V1 & 0xFF));
        c.V0 = 0x80070000;
        c.V0 = memory.ReadU16(c.V0 + 0x33FC);
        memory.WriteU16(c.S0 + 0x16, (ushort)(c.A3 & 0xFFFF));
        memory.WriteU16(c.S0 + 0xA, (ushort)(c.A3 & 0xFFFF));
        memory.WriteU16(c.S0 + 0x2E, (ushort)(c.A2 & 0xFFFF));
        memory.WriteU16(c.S0 + 0x22, (ushort)(c.A2 & 0xFFFF));
        c.V0 = c.V0 - 0x20;
        if (c.S2 == 0) goto L_801CCB9C;
        memory.WriteU16(c.S0 + 0x26, (ushort)(c.V0 & 0xFFFF));
        goto L_801CCBAC;
    L_801CCB9C:
        memory.WriteU16(c.S0 + 0x26, (ushort)(c.V0 & 0xFFFF));
        memory.WriteU16(c.S0 + 0x16, (ushort)(c.A3 & 0xFFFF));
        memory.WriteU16(c.S0 + 0xA, (ushort)(c.A3 & 0xFFFF));
        memory.WriteU16(c.S0 + 0x2E, (ushort)(c.A2 & 0xFFFF));
        memory.WriteU16(c.S0 + 0x22, (ushort)(c.A2 & 0xFFFF));
    L_801CCBAC:
        c.V0 = 0x6;
        memory.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x2;
        memory.WriteU8(c.S0 + 0x5, (byte)(c.A1 & 0xFF));
        memory.WriteU8(c.S0 + 0x6, (byte)(c.A1 & 0xFF));
        memory.WriteU8(c.S0 + 0x4, (byte)(c.A1 & 0xFF));
        memory.WriteU8(c.S0 + 0x11, (byte)(c.A1 & 0xFF));
        memory.WriteU8(c.S0 + 0x12, (byte)(c.A1 & 0xFF));
        memory.WriteU8(c.S0 + 0x10, (byte)(c.A1 & 0xFF));
        memory.WriteU8(c.S0 + 0x1D, (byte)(c.A1 & 0xFF));
        memory.WriteU8(c.S0 + 0x1E, (byte)(c.A1 & 0xFF));
        memory.WriteU8(c.S0 + 0x1C, (byte)(c.A1 & 0xFF));
        memory.WriteU8(c.S0 + 0x29, (byte)(c.A1 & 0xFF));
        memory.WriteU8(c.S0 + 0x2A, (byte)(c.A1 & 0xFF));
        // At most one record starts hidden by bit 8 of +0x32: the one with S2 = 2 when bit 0x100
        // of +0x30 is clear, or S2 = 1 when it is set. Every other record keeps +0x32 = 6.
        if (c.S2 == c.V0) goto L_801CCBE8;
        memory.WriteU8(c.S0 + 0x28, (byte)(c.A1 & 0xFF));
        goto L_801CCC10;
    L_801CCBE8:
        memory.WriteU8(c.S0 + 0x28, (byte)(c.A1 & 0xFF));
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) goto L_801CCC00;
        c.V0 = 0x1;
        goto L_801CCC14;
    L_801CCC00:
        c.V0 = 0x1;
        c.V0 = memory.ReadU16(c.S0 + 0x32);
        c.V0 = c.V0 | 0x8;
        memory.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
    L_801CCC10:
        c.V0 = 0x1;
    L_801CCC14:
        if (c.S2 == c.V0) goto L_801CCC20;
        c.A0 = c.A0 + 8;
        goto L_801CCC44;
    L_801CCC20:
        c.A0 = c.A0 + 8;
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) goto L_801CCC44;
        c.V0 = memory.ReadU16(c.S0 + 0x32);
        c.V0 = c.V0 | 0x8;
        memory.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
    L_801CCC44:
        c.S2 = c.S2 + 1;
        c.S0 = memory.ReadU32(c.S0);
        if (c.S0 == 0) goto L_801CCC5C;
        c.T0 = c.T0 + 8;
        goto L_801CCB20;
    L_801CCC5C:
        c.T0 = c.T0 + 8;
    L_801CCC64:
        c.A0 = c.S1;
        c.RA = 0x801CCC70;
        func_801CC94C(c, m);
        if (c.V0 != 0) goto L_801CCC7C;
        c.V0 = 0xC00;
        goto L_801CCD10;
    L_801CCC7C:
        c.V0 = 0xC00;
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) goto L_801CCC98;
        c.A0 = 0x642;
        goto L_801CCCC0;
    L_801CCC98:
        c.A0 = 0x642;
        c.A1 = 0x60;
        // With the flag clear, the pointer at 0x8003C858 gets A0 = 0x642, A1 = 0x60 and A2 = -6,
        // then +0x84 becomes 0x1000. The flag is read again after the call; when it is set, the
        // call at L_801CCCC0 uses A2 = 6 and +0x84 becomes 0x800.
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x37A8);
        c.A2 = 0xFFFFFFFA;
        c.RA = 0x801CCCA4;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V1 = 0x1000;
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0) goto L_801CCCBC;
        memory.WriteU16(c.S1 + 0x84, (ushort)(c.V1 & 0xFFFF));
        goto L_801CCCE0;
    L_801CCCBC:
        memory.WriteU16(c.S1 + 0x84, (ushort)(c.V1 & 0xFFFF));
        c.A0 = 0x642;
    L_801CCCC0:
        c.A1 = 0x60;
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x37A8);
        c.A2 = 0x6;
        c.RA = 0x801CCCD4;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x800;
        memory.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
    L_801CCCE0:
        c.V0 = 0x4;
        memory.WriteU16(c.S1 + 0x2C, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x18;
        memory.WriteU16(c.S1 + 0x56, (ushort)(0 & 0xFFFF));
        c.At = 0x80070000;
        memory.WriteU32(c.At + 0x33E4, (uint)0);
        c.At = 0x80070000;
        memory.WriteU32(c.At + 0x2EF4, (uint)0);
        c.At = 0x80070000;
        memory.WriteU32(c.At + 0x2EFC, c.V0);
        goto L_801CD17C;
    L_801CCD10:
        c.V1 = memory.ReadU32(c.S1 + 0x64);
        memory.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.S0 = c.V0 + c.V1;
        if (c.S0 != 0) goto L_801CCD40;
        c.S2 = 0;
        goto L_801CD17C;
    L_801CCD40:
        c.S2 = 0;
        c.V1 = 0x3;
    L_801CCD48:
        Interrupts.Poll(c, m);
        c.V0 = memory.ReadU16(c.S0 + 0x32);
        c.S2 = c.S2 + 1;
        c.V0 = c.V0 | 0x8;
        if (c.S2 == c.V1) goto L_801CCD64;
        memory.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
        c.S0 = memory.ReadU32(c.S0);
        if (c.S0 != 0) goto L_801CCD48;
        goto L_801CD17C;
    L_801CCD64:
        memory.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
        goto L_801CD17C;
    L_801CCD6C:
        c.S0 = 0x80070000;
        c.S0 = memory.ReadU16(c.S0 + 0x33EC);
        c.RA = 0x801CCD7C;
        RNO4_GetSideToPlayer(c, m);
        if (c.S0 != c.V0) goto L_801CCD84;
        c.V0 = 0x19;
        goto L_801CD17C;
    L_801CCD84:
        c.V0 = 0x19;
        c.V1 = 0x80070000;
        c.V1 = memory.ReadU16(c.V1 + 0x3404);
        if (c.V1 == c.V0) goto L_801CCD94;
        c.V0 = 0x1;
        goto L_801CCDA4;
    L_801CCD94:
        c.V0 = 0x1;
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x3660);
        if (c.V0 == 0) goto L_801CCDA0;
        c.V0 = 0x1;
        goto L_801CCDAC;
    L_801CCDA0:
        c.V0 = 0x1;
    L_801CCDA4:
        if (c.V1 != c.V0) goto L_801CD17C;
    L_801CCDAC:
        c.A0 = c.S1;
        c.RA = 0x801CCDBC;
        func_801CC94C(c, m);
        if (c.V0 == 0) goto L_801CD17C;
        // As in step 0, one dispatched call with A0 = 0x642 and A1 = 0x60 is made: A2 = -6 with
        // the flag clear, 6 with it set. The flag is reread between the two call sites.
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) goto L_801CCDD0;
        c.A0 = 0x642;
        goto L_801CCDFC;
    L_801CCDD0:
        c.A0 = 0x642;
        c.A1 = 0x60;
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x37A8);
        c.A2 = 0xFFFFFFFA;
        c.RA = 0x801CCDF0;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0) goto L_801CCDF8;
        c.A0 = 0x642;
        goto L_801CCE20;
    L_801CCDF8:
        c.A0 = 0x642;
    L_801CCDFC:
        c.A1 = 0x60;
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x37A8);
        c.A2 = 0x6;
        c.RA = 0x801CCE1C;
        Dispatcher.Call(c, m, c.V0);
    L_801CCE20:
        c.V0 = memory.ReadU32(c.S1 + 0x64);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.S0 = c.V1 + c.V0;
        if (c.S0 != 0) goto L_801CCE4C;
        c.S2 = 0;
        goto L_801CCED0;
    L_801CCE4C:
        c.S2 = 0;
        c.A0 = 1;
        c.V1 = 0x2;
    L_801CCE58:
        Interrupts.Poll(c, m);
        if (c.S2 != c.A0) goto L_801CCE84;
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0) goto L_801CCE84;
        c.V0 = memory.ReadU16(c.S0 + 0x32);
        c.V0 = c.V0 & 0xFFF7;
        memory.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
    L_801CCE84:
        if (c.S2 != c.V1) goto L_801CCEA4;
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) goto L_801CCEA4;
        c.V0 = memory.ReadU16(c.S0 + 0x32);
        c.V0 = c.V0 & 0xFFF7;
        memory.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
    L_801CCEA4:
        if (c.S2 != 0) goto L_801CCEB8;
        c.V0 = memory.ReadU16(c.S0 + 0x32);
        c.V0 = c.V0 & 0xFFF7;
        memory.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
    L_801CCEB8:
        c.S0 = memory.ReadU32(c.S0);
        if (c.S0 == 0) goto L_801CCECC;
        c.S2 = c.S2 + 1;
        goto L_801CCE58;
    L_801CCECC:
        c.S2 = c.S2 + 1;
    L_801CCED0:
        c.V0 = 0x2;
        memory.WriteU16(c.S1 + 0x56, (ushort)(0 & 0xFFFF));
        c.At = 0x80070000;
        memory.WriteU32(c.At + 0x2EF4, (uint)0);
        c.At = 0x80070000;
        memory.WriteU32(c.At + 0x2EFC, c.V0);
        c.V0 = memory.ReadU16(c.S1 + 0x2C);
        c.V0 = c.V0 + 0x1;
        goto L_801CD178;
    L_801CCEF8:
        c.V0 = 0x18;
        c.At = 0x80070000;
        memory.WriteU32(c.At + 0x2EF4, (uint)0);
        c.At = 0x80070000;
        memory.WriteU32(c.At + 0x2EFC, c.V0);
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0) goto L_801CCF54;
        c.V0 = memory.ReadU16(c.S1 + 0x84);
        c.V0 = c.V0 + 0x20;
        memory.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
        // Shifting left and then arithmetically right by 16 treats the stored halfword as signed,
        // so values of 0x8000 and up compare as negative.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 0x1000?1:0);
        if (c.V0 == 0) goto L_801CCF38;
        c.V0 = 0x1000;
        goto L_801CCF40;
    L_801CCF38:
        c.V0 = 0x1000;
        memory.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
    L_801CCF40:
        c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x84);
        c.V0 = 0x1000;
        if (c.V1 != c.V0) goto L_801CD17C;
        c.V0 = memory.ReadU16(c.S1 + 0x2C);
        c.V0 = c.V0 + 0x1;
        goto L_801CD178;
    L_801CCF54:
        c.V0 = memory.ReadU16(c.S1 + 0x84);
        c.V0 = c.V0 - 0x20;
        memory.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 0x801?1:0);
        if (c.V0 != 0) goto L_801CCF80;
        c.V0 = 0x800;
        goto L_801CCF88;
    L_801CCF80:
        c.V0 = 0x800;
        memory.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
    L_801CCF88:
        c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x84);
        c.V0 = 0x800;
        if (c.V1 != c.V0) goto L_801CD17C;
        c.V0 = memory.ReadU16(c.S1 + 0x2C);
        c.V0 = c.V0 + 0x1;
        goto L_801CD178;
    L_801CCFA8:
        c.V0 = 0x80070000;
        c.V0 = memory.ReadU32(c.V0 + 0x2EFC);
        c.V0 = (uint)((int)c.V0 < 0x4?1:0);
        if (c.V0 == 0) goto L_801CD634;
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) goto L_801CCFD0;
        c.V0 = 0x2000;
        goto L_801CCFD8;
    L_801CCFD0:
        c.V0 = 0x2000;
        c.V0 = 0x8000;
    L_801CCFD8:
        c.At = 0x80070000;
        memory.WriteU32(c.At + 0x2EF4, c.V0);
        c.V0 = 0x3;
        c.At = 0x80070000;
        memory.WriteU32(c.At + 0x2EFC, c.V0);
        goto L_801CD17C;
    L_801CCFF4:
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) goto L_801CD008;
        c.V0 = 0x8000;
        goto L_801CD010;
    L_801CD008:
        c.V0 = 0x8000;
        c.V0 = 0x2000;
    L_801CD010:
        c.At = 0x80070000;
        memory.WriteU32(c.At + 0x2EF4, c.V0);
        c.V0 = 0x4;
        c.At = 0x80070000;
        memory.WriteU32(c.At + 0x2EFC, c.V0);
        c.A0 = c.S1;
        c.RA = 0x801CD028;
        func_801CC94C(c, m);
        if (c.V0 != 0) goto L_801CD17C;
        c.V0 = memory.ReadU16(c.S1 + 0x2C);
        c.V0 = c.V0 + 0x1;
        goto L_801CD178;
    L_801CD03C:
        c.V0 = 0x4;
        c.At = 0x80070000;
        memory.WriteU32(c.At + 0x2EF4, (uint)0);
        c.At = 0x80070000;
        memory.WriteU32(c.At + 0x2EFC, c.V0);
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0) goto L_801CD088;
        c.V0 = memory.ReadU16(c.S1 + 0x84);
        c.V0 = c.V0 - 0x20;
        memory.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 0xC01?1:0);
        if (c.V0 != 0) goto L_801CD080;
        c.V0 = 0xC00;
        goto L_801CD0B8;
    L_801CD080:
        c.V0 = 0xC00;
        goto L_801CD0B4;
    L_801CD088:
        c.V0 = memory.ReadU16(c.S1 + 0x84);
        c.V0 = c.V0 + 0x20;
        memory.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 0xC00?1:0);
        if (c.V0 == 0) goto L_801CD0B0;
        c.V0 = 0xC00;
        goto L_801CD0B8;
    L_801CD0B0:
        c.V0 = 0xC00;
    L_801CD0B4:
        memory.WriteU16(c.S1 + 0x84, (ushort)(c.V0 & 0xFFFF));
    L_801CD0B8:
        c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x84);
        c.V0 = 0xC00;
        if (c.V1 != c.V0) goto L_801CD17C;
        // When the angle equals 0xC00, every record in the chain gets bit 8. One dispatched call
        // follows with A0 = 0x64F (A2 = -6 or 6 by the flag), and +0x56 is set to 1.
        c.V0 = memory.ReadU32(c.S1 + 0x64);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0) goto L_801CD0F8;
    L_801CD0E0:
        Interrupts.Poll(c, m);
        c.V0 = memory.ReadU16(c.S0 + 0x32);
        c.V0 = c.V0 | 0x8;
        memory.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
        c.S0 = memory.ReadU32(c.S0);
        if (c.S0 != 0) goto L_801CD0E0;
    L_801CD0F8:
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) goto L_801CD10C;
        c.A0 = 0x64F;
        goto L_801CD15C;
    L_801CD10C:
        c.A0 = 0x64F;
        c.A1 = 0x60;
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x37A8);
        c.A2 = 0xFFFFFFFA;
        c.RA = 0x801CD144;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0) goto L_801CD158;
        c.A0 = 0x64F;
        goto L_801CD170;
    L_801CD158:
        c.A0 = 0x64F;
    L_801CD15C:
        c.A1 = 0x60;
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x37A8);
        c.A2 = 0x6;
        c.RA = 0x801CD170;
        Dispatcher.Call(c, m, c.V0);
    L_801CD170:
        c.V0 = 0x1;
        memory.WriteU16(c.S1 + 0x56, (ushort)(c.V0 & 0xFFFF));
    L_801CD178:
        memory.WriteU16(c.S1 + 0x2C, (ushort)(c.V0 & 0xFFFF));
    L_801CD17C:
        c.V1 = memory.ReadU16(c.S1 + 0x2C);
    L_801CD180:
        c.V0 = 0x1;
        if (c.V1 != c.V0) goto L_801CD18C;
        // For every step except 1, two dispatched calls follow: the pointer at 0x8003C820 with A0
        // = 1 and A1 = 0x20, then the one at 0x8003C824 with A0 = 1 and A1 = 1.
        c.A0 = 0x1;
        goto L_801CD1B8;
    L_801CD18C:
        c.A0 = 0x1;
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x37E0);
        c.A1 = 0x20;
        c.RA = 0x801CD1A0;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x1;
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x37DC);
        c.A1 = 0x1;
        c.RA = 0x801CD1B8;
        Dispatcher.Call(c, m, c.V0);
    L_801CD1B8:
        c.A0 = memory.ReadU16(c.S1 + 0x2);
        c.V1 = memory.ReadU16(c.S1 + 0x86);
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0) goto L_801CD1D4;
        c.A0 = c.A0 - c.V1;
        c.S4 = c.A0 + 0x1;
        goto L_801CD1DC;
    L_801CD1D4:
        c.A0 = c.A0 - c.V1;
        c.S4 = c.A0 - 0x1;
    L_801CD1DC:
        c.V0 = memory.ReadU32(c.S1 + 0x64);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.S0 = c.V1 + c.V0;
        c.V1 = memory.ReadU16(c.S1 + 0x84);
        if (c.S0 != 0) goto L_801CD20C;
        c.S2 = 0;
        goto L_801CD4C8;
    L_801CD20C:
        c.S2 = 0;
        // S3 is the signed angle, and SP+0x10 records whether it is 0xE00 or less. FP = (angle &
        // 0x3FF) >> 4 and S5 = FP + 0x3F. Angle 0xD00 gives FP = 0x10 and S5 = 0x4F; at 0x800,
        // 0xC00 and 0x1000, FP is 0.
        c.V0 = c.V1 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        c.T1 = (uint)((int)c.S3 < 0xE01?1:0);
        memory.WriteU32(c.SP + 0x10, c.T1);
        c.V0 = c.V1 & 0x3FF;
        c.FP = c.V0 >> 4;
        c.S6 = c.FP;
        c.S5 = c.FP + 0x3F;
    L_801CD234:
        Interrupts.Poll(c, m);
        // Records with bit 8 of +0x32 set are skipped and keep their previous values, but S2 still
        // counts them.
        c.V0 = memory.ReadU16(c.S0 + 0x32);
        c.V0 = c.V0 & 0x8;
        if (c.V0 != 0) goto L_801CD4B0;
        c.V0 = memory.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0) goto L_801CD330;
        if (c.S2 == 0) goto L_801CD25C;
        c.V0 = 0x1000;
        goto L_801CD2F4;
    L_801CD25C:
        c.V0 = 0x1000;
        // Flag clear, first record: S7 = S4 + 2 * (rcos(angle) >> 8), so a cosine result of 0x1000
        // gives S4 + 0x20. S7 goes to +0x8 and +0x20. +0x14 and +0x2C get +0x8 minus (3 * (rsin >>
        // 4)) >> 7, which is 6 less for a sine result of 0x1000.
        c.A0 = c.S3;
        c.RA = 0x801CD26C;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.V0 << 1;
        c.V0 = c.S4 + c.V0;
        c.S7 = c.V0;
        c.A0 = c.S3;
        memory.WriteU16(c.S0 + 0x20, (ushort)(c.S7 & 0xFFFF));
        memory.WriteU16(c.S0 + 0x8, (ushort)(c.S7 & 0xFFFF));
        c.RA = 0x801CD28C;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V0 = memory.ReadU16(c.S0 + 0x8);
        c.V1 = (uint)((int)c.V1 >> 7);
        c.V0 = c.V0 - c.V1;
        memory.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 & 0xFFFF));
        memory.WriteU16(c.S0 + 0x14, (ushort)(c.V0 & 0xFFFF));
        // Above 0xF80, that second pair is forced to +0x8 plus 1 instead.
        c.V0 = (uint)((int)c.S3 < 0xF81?1:0);
        if (c.V0 != 0) goto L_801CD2A8;
        c.V0 = memory.ReadU16(c.S0 + 0x8);
        c.V0 = c.V0 + 0x1;
        memory.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 & 0xFFFF));
        memory.WriteU16(c.S0 + 0x14, (ushort)(c.V0 & 0xFFFF));
    L_801CD2A8:
        c.T1 = memory.ReadU32(c.SP + 0x10);
        if (c.T1 != 0) goto L_801CD2C4;
        c.V0 = 0xB2;
        memory.WriteU8(c.S0 + 0x24, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.S0 + 0xC, (byte)(c.V0 & 0xFF));
        c.V0 = 0xB6;
        goto L_801CD2D4;
    L_801CD2C4:
        c.V0 = 0xB2;
        c.V0 = 0xB1;
        memory.WriteU8(c.S0 + 0x24, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.S0 + 0xC, (byte)(c.V0 & 0xFF));
        c.V0 = 0xB7;
    L_801CD2D4:
        memory.WriteU8(c.S0 + 0x30, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFF));
        // Bytes 0x10–0x12 and 0x28–0x2A become 0x3F at exactly 0x1000 and 0x7F - FP otherwise, so
        // angle 0xD00 gives 0x6F.
        c.V0 = 0x1000;
        if (c.S3 == c.V0) goto L_801CD2E8;
        c.V0 = 0x7F;
        goto L_801CD494;
    L_801CD2E8:
        c.V0 = 0x7F;
        c.V0 = 0x3F;
        goto L_801CD498;
    L_801CD2F4:
        memory.WriteU16(c.S0 + 0x20, (ushort)(c.S4 & 0xFFFF));
        memory.WriteU16(c.S0 + 0x8, (ushort)(c.S4 & 0xFFFF));
        memory.WriteU16(c.S0 + 0x2C, (ushort)(c.S7 & 0xFFFF));
        if (c.S3 == c.V0) goto L_801CD318;
        memory.WriteU16(c.S0 + 0x14, (ushort)(c.S7 & 0xFFFF));
        memory.WriteU8(c.S0 + 0x5, (byte)(c.S6 & 0xFF));
        memory.WriteU8(c.S0 + 0x6, (byte)(c.S6 & 0xFF));
        memory.WriteU8(c.S0 + 0x4, (byte)(c.S6 & 0xFF));
        memory.WriteU8(c.S0 + 0x1D, (byte)(c.S6 & 0xFF));
        memory.WriteU8(c.S0 + 0x1E, (byte)(c.S6 & 0xFF));
        memory.WriteU8(c.S0 + 0x1C, (byte)(c.S6 & 0xFF));
        goto L_801CD4B0;
    L_801CD318:
        memory.WriteU16(c.S0 + 0x14, (ushort)(c.S7 & 0xFFFF));
        c.V0 = 0x3F;
        goto L_801CD430;
    L_801CD330:
        if (c.S2 == 0) goto L_801CD33C;
        // Flag set, later records: +0x8/+0x20 get S7 - 1 and +0x14/+0x2C get S4. Bytes 0x10–0x12
        // and 0x28–0x2A become 0x3F at exactly 0x800 and 0x3F - FP otherwise, so angle 0x900 (FP =
        // 0x10) gives 0x2F.
        c.V0 = c.S7 - 1;
        goto L_801CD474;
    L_801CD33C:
        c.V0 = c.S7 - 1;
        // Flag set, first record: the same rcos term gives S7, stored at +0x14 and +0x2C.
        // +0x8/+0x20 get S7 plus the rsin term; below 0x880 that pair is replaced by +0x14 minus
        // 1.
        c.A0 = c.S3;
        c.RA = 0x801CD360;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.V0 << 1;
        c.V0 = c.S4 + c.V0;
        c.S7 = c.V0;
        c.A0 = c.S3;
        memory.WriteU16(c.S0 + 0x2C, (ushort)(c.S7 & 0xFFFF));
        memory.WriteU16(c.S0 + 0x14, (ushort)(c.S7 & 0xFFFF));
        c.RA = 0x801CD380;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V0 = memory.ReadU16(c.S0 + 0x14);
        c.V1 = (uint)((int)c.V1 >> 7);
        c.V0 = c.V0 + c.V1;
        memory.WriteU16(c.S0 + 0x20, (ushort)(c.V0 & 0xFFFF));
        memory.WriteU16(c.S0 + 0x8, (ushort)(c.V0 & 0xFFFF));
        c.V0 = (uint)((int)c.S3 < 0x880?1:0);
        if (c.V0 != 0) goto L_801CD3B0;
        c.V0 = (uint)((int)c.S3 < 0xA00?1:0);
        goto L_801CD3C8;
    L_801CD3B0:
        c.V0 = (uint)((int)c.S3 < 0xA00?1:0);
        c.V0 = memory.ReadU16(c.S0 + 0x14);
        c.V0 = c.V0 - 0x1;
        memory.WriteU16(c.S0 + 0x20, (ushort)(c.V0 & 0xFFFF));
        memory.WriteU16(c.S0 + 0x8, (ushort)(c.V0 & 0xFFFF));
        c.V0 = (uint)((int)c.S3 < 0xA00?1:0);
    L_801CD3C8:
        if (c.V0 != 0) goto L_801CD3D8;
        c.V0 = 0xB2;
        goto L_801CD3F0;
    L_801CD3D8:
        c.V0 = 0xB2;
        memory.WriteU8(c.S0 + 0x24, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.S0 + 0xC, (byte)(c.V0 & 0xFF));
        c.V0 = 0xB6;
        memory.WriteU8(c.S0 + 0x30, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFF));
    L_801CD3F0:
        c.V0 = (uint)((int)c.S3 < 0xA01?1:0);
        if (c.V0 == 0) goto L_801CD400;
        c.V0 = 0x800;
        goto L_801CD424;
    L_801CD400:
        c.V0 = 0x800;
        c.V0 = 0xB1;
        memory.WriteU8(c.S0 + 0x24, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.S0 + 0xC, (byte)(c.V0 & 0xFF));
        c.V0 = 0xB7;
        memory.WriteU8(c.S0 + 0x30, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFF));
        c.V0 = 0x800;
    L_801CD424:
        if (c.S3 == c.V0) goto L_801CD42C;
        c.V0 = 0x7F;
        goto L_801CD44C;
    L_801CD42C:
        c.V0 = 0x7F;
    L_801CD430:
        memory.WriteU8(c.S0 + 0x5, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.S0 + 0x6, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.S0 + 0x4, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.S0 + 0x1D, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.S0 + 0x1E, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.S0 + 0x1C, (byte)(c.V0 & 0xFF));
        goto L_801CD4B0;
    L_801CD44C:
        memory.WriteU8(c.S0 + 0x5, (byte)(c.S5 & 0xFF));
        memory.WriteU8(c.S0 + 0x6, (byte)(c.S5 & 0xFF));
        memory.WriteU8(c.S0 + 0x4, (byte)(c.S5 & 0xFF));
        memory.WriteU8(c.S0 + 0x1D, (byte)(c.S5 & 0xFF));
        memory.WriteU8(c.S0 + 0x1E, (byte)(c.S5 & 0xFF));
        memory.WriteU8(c.S0 + 0x1C, (byte)(c.S5 & 0xFF));
        goto L_801CD4B0;
    L_801CD468:
        memory.WriteU16(c.S0 + 0x14, (ushort)(c.S4 & 0xFFFF));
        c.V0 = 0x3F;
        goto L_801CD498;
    L_801CD474:
        memory.WriteU16(c.S0 + 0x20, (ushort)(c.V0 & 0xFFFF));
        memory.WriteU16(c.S0 + 0x8, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x800;
        memory.WriteU16(c.S0 + 0x2C, (ushort)(c.S4 & 0xFFFF));
        if (c.S3 == c.V0) goto L_801CD468;
        memory.WriteU16(c.S0 + 0x14, (ushort)(c.S4 & 0xFFFF));
        c.V0 = 0x3F;
    L_801CD494:
        c.V0 = c.V0 - c.FP;
    L_801CD498:
        memory.WriteU8(c.S0 + 0x11, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.S0 + 0x12, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.S0 + 0x10, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.S0 + 0x29, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.S0 + 0x2A, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.S0 + 0x28, (byte)(c.V0 & 0xFF));
    L_801CD4B0:
        c.S0 = memory.ReadU32(c.S0);
        if (c.S0 == 0) goto L_801CD4C4;
        c.S2 = c.S2 + 1;
        goto L_801CD234;
    L_801CD4C4:
        c.S2 = c.S2 + 1;
    L_801CD4C8:
        c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x56);
        c.A0 = memory.ReadU8(c.S1 + 0x30);
        if (c.V0 != 0) goto L_801CD4E0;
        c.S2 = 0;
        goto L_801CD590;
    L_801CD4E0:
        c.S2 = 0;
        // Over the four passes A1 takes -0x18, -0x8, 0x8 and 0x18. Row = signed16(+0x6 + A1 +
        // halfword at 0x80073092) >> 4 and column = signed16(+0x2 + halfword at 0x8007308E) >> 4.
        // Each halfword goes to base + 2 * (column + row * word at 0x800730A4). With y = 0x9F and
        // a zero row offset, the rows are 8, 9, 10 and 11.
        c.A3 = 0x80070000;
        c.A3 = c.A3 + 0x308E;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0xCA0;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 0xFFFFFFE8;
    L_801CD500:
        Interrupts.Poll(c, m);
        c.V0 = memory.ReadU16(c.S1 + 0x6);
        c.V1 = memory.ReadU16(c.A3 + 0x4);
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 16;
        c.V1 = memory.ReadU32(c.A3 + 0x16);
        c.V0 = (uint)((int)c.V0 >> 20);
        // Only LO, the low 32 bits of the signed product, feeds the address; HI is set but not
        // read here.
        long mult0 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)mult0;
        c.HI = (uint)(mult0 >> 32);
        c.A0 = memory.ReadU16(c.A2);
        c.A2 = c.A2 + 2;
        c.S2 = c.S2 + 1;
        c.S4 = memory.ReadU16(c.S1 + 0x2);
        c.V1 = memory.ReadU16(c.A3);
        c.V1 = c.S4 + c.V1;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 20);
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V1 + c.V0;
        c.V1 = 0x80070000;
        c.V1 = memory.ReadU32(c.V1 + 0x3084);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        memory.WriteU16(c.V0, (ushort)(c.A0 & 0xFFFF));
        c.V0 = (uint)((int)c.S2 < 0x4?1:0);
        if (c.V0 == 0) goto L_801CD584;
        c.A1 = c.A1 + 0x10;
        goto L_801CD500;
    L_801CD584:
        c.A1 = c.A1 + 0x10;
        goto L_801CD634;
    L_801CD590:
        c.A3 = 0x80070000;
        c.A3 = c.A3 + 0x308E;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0xCA0;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 0xFFFFFFE8;
    L_801CD5AC:
        Interrupts.Poll(c, m);
        c.V0 = memory.ReadU16(c.S1 + 0x6);
        c.V1 = memory.ReadU16(c.A3 + 0x4);
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 16;
        c.V1 = memory.ReadU32(c.A3 + 0x16);
        c.V0 = (uint)((int)c.V0 >> 20);
        long mult1 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)mult1;
        c.HI = (uint)(mult1 >> 32);
        c.A0 = memory.ReadU16(c.A2 + 0x8);
        c.A2 = c.A2 + 2;
        c.S2 = c.S2 + 1;
        c.S4 = memory.ReadU16(c.S1 + 0x2);
        c.V1 = memory.ReadU16(c.A3);
        c.V1 = c.S4 + c.V1;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 20);
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V1 + c.V0;
        c.V1 = 0x80070000;
        c.V1 = memory.ReadU32(c.V1 + 0x3084);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        memory.WriteU16(c.V0, (ushort)(c.A0 & 0xFFFF));
        c.V0 = (uint)((int)c.S2 < 0x4?1:0);
        if (c.V0 == 0) goto L_801CD630;
        c.A1 = c.A1 + 0x10;
        goto L_801CD5AC;
    L_801CD630:
        c.A1 = c.A1 + 0x10;
    L_801CD634:
        c.RA = memory.ReadU32(c.SP + 0x3C);
        c.FP = memory.ReadU32(c.SP + 0x38);
        c.S7 = memory.ReadU32(c.SP + 0x34);
        c.S6 = memory.ReadU32(c.SP + 0x30);
        c.S5 = memory.ReadU32(c.SP + 0x2C);
        c.S4 = memory.ReadU32(c.SP + 0x28);
        c.S3 = memory.ReadU32(c.SP + 0x24);
        c.S2 = memory.ReadU32(c.SP + 0x20);
        c.S1 = memory.ReadU32(c.SP + 0x1C);
        c.S0 = memory.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x40;
    }
}
