/*
 * Runs once per call for the entity passed in A0. It probes a run of indices with func_801A09DC at
 * a position built from global halfwords, then may spawn one new entity and publish values for an
 * on-screen print. A flags word at 0x80070000+12076 picks two sizes (S6, S7) and the thresholds
 * used near the end, while the low byte of entity+48 gives the first index and its high byte the
 * number of tries. The first nonzero helper result decides the rest: when entity+44 is zero the
 * entity is initialized, otherwise one of three spawn checks compares this call's result and
 * helper outputs with what the previous call saved. At the end the position, helper outputs and
 * raw result are written back to entity+128..142 and to the global at 0x801B0000+10356, so the
 * next call sees them as the previous state.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled;
public static partial class SoTN_bo3 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A0A80(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 13274);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 12430);
        // Opens a 0x60-byte frame: callee-saved registers go to SP+56..92, SP+16/18 receive the
        // helper's two outputs, SP+24 and SP+32 hold the probe position, and SP+40 holds the
        // helper result.
        c.SP = c.SP - 0x60;
        mem.WriteU32(c.SP + 72, c.S4);
        c.S4 = 0x80070000;
        // S4 keeps the flags word for the whole call; its bits 0x20, 0x4 and 0x3 select S6 and S7
        // here and the split thresholds near the end.
        c.S4 = mem.ReadU32(c.S4 + 12076);
        mem.WriteU32(c.SP + 68, c.S3);
        mem.WriteU32(c.SP + 88, c.FP);
        c.FP = 0x80070000;
        c.FP = c.FP + 13272;
        mem.WriteU32(c.SP + 92, c.RA);
        mem.WriteU32(c.SP + 84, c.S7);
        mem.WriteU32(c.SP + 80, c.S6);
        mem.WriteU32(c.SP + 76, c.S5);
        mem.WriteU32(c.SP + 64, c.S2);
        mem.WriteU32(c.SP + 60, c.S1);
        mem.WriteU32(c.SP + 56, c.S0);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.SP + 24, (ushort)c.V0);
        // With none of bits 0x27 set, S6 = 0x28 and S7 = 0x19. Bit 0x20 gives 0x14/0x19, or
        // 0xA/0x19 with bit 0x4. Bits 0x3 give 0xC/5, and bit 0x4 alone gives 0x14/0x19.
        c.V0 = c.S4 & 0x27;
        // S3 keeps the entity pointer from A0 for the rest of the call and is assigned on both
        // paths, so it is set whichever way the test goes.
        if (c.V0 == 0) { c.S3 = c.A0; goto L_defaultWidth; }
        c.S3 = c.A0;
        c.V0 = c.S4 & 0x20;
        if (c.V0 == 0) { c.V0 = c.S4 & 0x4; goto L_checkLowFlags; }
        c.V0 = c.S4 & 0x4;
        c.S6 = 0x14;
        if (c.V0 == 0) { c.S7 = 0x19; goto L_clearCounter; }
        c.S7 = 0x19;
        c.S6 = 0xA;
        goto L_clearCounter;
        L_checkLowFlags:
        c.V0 = c.S4 & 0x3;
        if (c.V0 != 0) { c.V0 = c.S4 & 0x4; c.S6 = 0xC; c.S7 = 0x5; goto L_clearCounter; }
        c.V0 = c.S4 & 0x4;
        if (c.V0 == 0) { c.S0 = 0; goto L_readPosition; }
        c.S0 = 0;
        c.S6 = 0x14;
        goto L_setHeight;
        L_defaultWidth:
        c.S6 = 0x28;
        L_setHeight:
        c.S7 = 0x19;
        L_clearCounter:
        c.S0 = 0;
        L_readPosition:
        c.V0 = mem.ReadU16(c.FP + 6);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 12434);
        c.S2 = mem.ReadU16(c.S3 + 48);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.S7 + c.V0;
        c.V1 = c.S2;
        mem.WriteU16(c.SP + 32, (ushort)c.V0);
        // The shift pair sign-extends bits 8..15 of entity+48 into the try count. For 0x0305 the
        // count is 3 and the start index 5, so indices 5, 6 and 7 are tried. A count of zero or
        // less skips the loop.
        c.V0 = c.V1 << 16;
        c.V0 = (uint)((int)c.V0 >> 24);
        if ((int)c.V0 <= 0) { c.S2 = c.S2 & 0xFF; goto L_afterScan; }
        c.S2 = c.S2 & 0xFF;
        c.T0 = mem.ReadU16(c.SP + 24);
        c.S1 = c.V0;
        c.S5 = c.T0 << 16;
        L_scanLoop:
        Interrupts.Poll(c, m);
        // Arguments are the index and both coordinates, each sign-extended from 16 bits, plus
        // SP+16 as the address where the helper leaves two halfword outputs.
        c.A0 = c.S2 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.S5 >> 16);
        c.T0 = mem.ReadU16(c.SP + 32);
        c.A3 = c.SP + 16;
        c.A2 = c.T0 << 16;
        c.A2 = (uint)((int)c.A2 >> 16);
        c.RA = 0x801A0B90;
        func_801A09DC(c, m);
        // The result is kept as a halfword at SP+40. The first nonzero one ends the loop;
        // otherwise the index and counter advance until the count is reached.
        mem.WriteU16(c.SP + 40, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.SP + 40);
        if (c.V0 != 0) { c.V0 = c.S0 + 1; goto L_afterScan; }
        c.V0 = c.S0 + 1;
        c.S0 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < (int)c.S1) ? 1u : 0u;
        c.S2 = c.S2 + 1;
        if (c.V0 != 0) goto L_scanLoop;
        L_afterScan:
        c.T0 = mem.ReadU16(c.SP + 40);
        c.V0 = mem.ReadU16(c.S3 + 44);
        // S2 takes the result without bit 15, and the checks, the 0x80090000+29768 word and the
        // print use this value. The full value with bit 15 is what gets saved for the next call.
        c.A0 = c.T0 & 0x7FFF;
        // A zero halfword at entity+44 sends the entity to BO3_InitializeEntity with
        // 0x80180000+1368 instead of any spawn check.
        if (c.V0 == 0) { c.S2 = c.A0; goto L_initialize; }
        c.S2 = c.A0;
        // The signed halfword at FP+14 chooses the check: zero, or any of flag bits 0x3, leads to
        // the close check. A positive value leads to the contact check and a negative one to the
        // leave check below.
        c.V1 = (uint)(short)mem.ReadU16(c.FP + 14);
        if (c.V1 == 0) { c.V0 = c.S4 & 0x3; goto L_checkCloseSpawn; }
        c.V0 = c.S4 & 0x3;
        if (c.V0 != 0) goto L_checkCloseSpawn;
        if ((int)c.V1 >= 0) goto L_checkContactSpawn;
        // The leave check spawns only when this call found nothing and the previous call's saved
        // result was nonzero with low 15 bits below 17.
        c.V0 = mem.ReadU16(c.SP + 40);
        if (c.V0 != 0) goto L_timer;
        c.V0 = 0x801B0000;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 10356);
        c.V1 = 0x801B0000;
        c.V1 = mem.ReadU16(c.V1 + 10356);
        if (c.V0 == 0) { c.V0 = c.V1 & 0x7FFF; goto L_timer; }
        c.V0 = c.V1 & 0x7FFF;
        c.V0 = ((int)c.V0 < 17) ? 1u : 0u;
        if (c.V0 == 0) goto L_timer;
        // S1 comes from the previous call's helper outputs at entity+140 and +142. A first output
        // below 14 gives (14 - v) << 11; for example 10 gives 4 << 11 = 0x2000. Otherwise a second
        // output below 14 gives (v + 14) << 11, else S1 is 0.
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 140);
        c.V0 = ((int)c.V1 < 14) ? 1u : 0u;
        if (c.V0 != 0) { c.V0 = 0xE; c.V0 = c.V0 - c.V1; c.S1 = c.V0 << 11; goto L_spawnLeave; }
        c.V0 = 0xE;
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 142);
        c.V0 = ((int)c.V1 < 14) ? 1u : 0u;
        if (c.V0 != 0) { c.V0 = c.V1 + 0xE; c.S1 = c.V0 << 11; goto L_spawnLeave; }
        c.V0 = c.V1 + 0xE;
        c.S1 = 0;
        L_spawnLeave:
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801A0C74;
        BO3_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) { c.A0 = 0x2F; goto L_timer; }
        c.A0 = 0x2F;
        c.A1 = c.FP;
        c.A2 = c.S0;
        c.RA = 0x801A0C8C;
        // The new entity is set up by the routine at 0x801A8DF0 with 0x2F in A0, FP in A1 and the
        // new entity in A2.
        Dispatcher.Call(c, m, 0x801A8DF0);
        c.V0 = mem.ReadU16(c.S3 + 128);
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU16(c.A0 + 12430);
        c.V1 = 0x801B0000;
        c.V1 = mem.ReadU16(c.V1 + 10356);
        // Offsets 2 and 6 of the new entity get the previous call's saved position minus the
        // globals at 0x80070000+12430 and +12434. Offset 6 is also reduced by the low 15 bits of
        // the previous result.
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 & 0x7FFF;
        mem.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S3 + 130);
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU16(c.A0 + 12434);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 - c.A0;
        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.FP + 36);
        mem.WriteU16(c.S0 + 36, (ushort)c.V0);
        // The signed word at FP+12 chooses offset 48: above -0x40000 it gets S1 + 1, otherwise S1.
        c.V1 = mem.ReadU32(c.FP + 12);
        c.V0 = 0xFFFC0000;
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 != 0) { c.V0 = c.S1 + 1; mem.WriteU16(c.S0 + 48, (ushort)c.V0); goto L_timer; }
        c.V0 = c.S1 + 1;
        mem.WriteU16(c.S0 + 48, (ushort)c.S1);
        goto L_timer;
        L_checkContactSpawn:
        c.V0 = mem.ReadU16(c.SP + 40);
        if (c.V0 == 0) { c.V0 = ((int)c.A0 < 9) ? 1u : 0u; goto L_timer; }
        c.V0 = ((int)c.A0 < 9) ? 1u : 0u;
        if (c.V0 == 0) goto L_timer;
        c.V0 = 0x801B0000;
        c.V0 = mem.ReadU16(c.V0 + 10356);
        if (c.V0 != 0) goto L_timer;
        c.V1 = (uint)(short)mem.ReadU16(c.SP + 16);
        c.V0 = ((int)c.V1 < 14) ? 1u : 0u;
        if (c.V0 != 0) { c.V0 = 0xE; c.V0 = c.V0 - c.V1; c.S1 = c.V0 << 11; goto L_spawnContact; }
        c.V0 = 0xE;
        c.V1 = (uint)(short)mem.ReadU16(c.SP + 18);
        c.V0 = ((int)c.V1 < 14) ? 1u : 0u;
        if (c.V0 != 0) { c.V0 = c.V1 + 0xE; c.S1 = c.V0 << 11; goto L_spawnContact; }
        c.V0 = c.V1 + 0xE;
        c.S1 = 0;
        L_spawnContact:
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801A0D70;
        BO3_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) { c.A0 = 0x2F; goto L_timer; }
        c.A0 = 0x2F;
        c.A1 = c.FP;
        c.A2 = c.S0;
        c.RA = 0x801A0D88;
        Dispatcher.Call(c, m, 0x801A8DF0);
        c.V1 = mem.ReadU32(c.FP + 12);
        c.V0 = 0x40000;
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 != 0) { c.V0 = c.S1 + 1; goto L_storeContactFrame; }
        c.V0 = c.S1 + 1;
        c.V0 = c.S1 + 2;
        L_storeContactFrame:
        mem.WriteU16(c.S0 + 48, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 6);
        // Offset 6 of the new entity rises by S7 minus the masked result; S7 = 0x19 with a result
        // of 3 adds 22.
        c.V1 = c.S7 - c.S2;
        mem.WriteU16(c.S0 + 48, (ushort)c.S1);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.FP + 36);
        mem.WriteU16(c.S0 + 36, (ushort)c.V0);
        goto L_timer;
        L_checkCloseSpawn:
        c.V0 = c.S4 & 0x2;
        if (c.V0 != 0) goto L_timer;
        c.V0 = mem.ReadU16(c.SP + 40);
        if (c.V0 == 0) goto L_timer;
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 126);
        // A running countdown skips the check and goes straight to the decrement.
        if (c.V0 != 0) goto L_countDown;
        c.T0 = mem.ReadU16(c.SP + 24);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 128);
        c.V0 = c.T0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 == c.V1) { c.V0 = c.S2 << 16; goto L_timer; }
        c.V0 = c.S2 << 16;
        c.S5 = (uint)((int)c.V0 >> 16);
        c.S1 = c.S6 & 0xFFFF;
        c.V0 = ((int)c.S1 < (int)c.S5) ? 1u : 0u;
        if (c.V0 != 0) goto L_timer;
        c.V0 = (uint)(short)mem.ReadU16(c.SP + 16);
        c.V0 = ((int)c.V0 < 6) ? 1u : 0u;
        if (c.V0 != 0) goto L_timer;
        c.V0 = (uint)(short)mem.ReadU16(c.SP + 18);
        c.V0 = ((int)c.V0 < 6) ? 1u : 0u;
        if (c.V0 != 0) goto L_timer;
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801A0E54;
        BO3_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) { c.A0 = 0x30; goto L_timer; }
        c.A0 = 0x30;
        c.A1 = c.FP;
        c.A2 = c.S0;
        c.RA = 0x801A0E6C;
        Dispatcher.Call(c, m, 0x801A8DF0);
        c.V0 = mem.ReadU16(c.S0 + 6);
        c.V1 = c.S7 - c.S2;
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
        // With a nonzero word at FP+8, offset 48 gets (S6 - result) >> 3, and 5 is turned into 4.
        // S6 = 0x28 with result 0 gives 40 >> 3 = 5, stored as 4; result 8 gives 4.
        c.V0 = mem.ReadU32(c.FP + 8);
        if (c.V0 == 0) { c.V0 = c.S1 - c.S5; mem.WriteU16(c.S0 + 48, (ushort)0); goto L_finishCloseSpawn; }
        c.V0 = c.S1 - c.S5;
        c.V0 = (uint)((int)c.V0 >> 3);
        mem.WriteU16(c.S0 + 48, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S0 + 48);
        c.V0 = 0x5;
        if (c.V1 != c.V0) { c.V0 = 0x4; goto L_finishCloseSpawn; }
        c.V0 = 0x4;
        mem.WriteU16(c.S0 + 48, (ushort)c.V0);
        L_finishCloseSpawn:
        mem.WriteU16(c.S0 + 138, (ushort)0);
        c.V0 = mem.ReadU16(c.FP + 36);
        mem.WriteU16(c.S0 + 36, (ushort)c.V0);
        // Sets the countdown at entity+126 to 8. The timer code below decrements it in this same
        // call, and the close check is skipped while it stays nonzero.
        c.V0 = 0x8;
        mem.WriteU16(c.S3 + 126, (ushort)c.V0);
        L_timer:
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 126);
        if (c.V0 == 0) { c.V0 = c.S2 << 16; goto L_storeDepth; }
        c.V0 = c.S2 << 16;
        L_countDown:
        c.V0 = mem.ReadU16(c.S3 + 126);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S3 + 126, (ushort)c.V0);
        c.V0 = c.S2 << 16;
        L_storeDepth:
        c.V1 = (uint)((int)c.V0 >> 16);
        c.At = 0x80090000;
        mem.WriteU32(c.At + 29768, c.V1);
        // Thresholds: no bits of 0x27 use 16 and 48; bits 0x20 and 0x4 use 4 and 12; bit 0x20
        // alone uses 8 and 24; bits 0x3 use 6 and 16; bit 0x4 alone uses 8 and 24. With no flags
        // and a result of 20, the words become 4 and 0.
        c.V0 = c.S4 & 0x27;
        if (c.V0 == 0) { c.V0 = c.S4 & 0x20; goto L_split16And48; }
        c.V0 = c.S4 & 0x20;
        if (c.V0 == 0) { c.V0 = c.S4 & 0x4; goto L_checkMode3; }
        c.V0 = c.S4 & 0x4;
        if (c.V0 == 0) { c.V0 = ((int)c.V1 < 5) ? 1u : 0u; goto L_split8And24; }
        c.V0 = ((int)c.V1 < 5) ? 1u : 0u;
        if (c.V0 == 0) { c.V0 = c.V1 - 4; c.At = 0x80090000; mem.WriteU32(c.At + 29772, c.V0); c.V0 = c.S2 << 16; goto L_split12; }
        c.V0 = c.V1 - 4;
        c.At = 0x80090000;
        mem.WriteU32(c.At + 29772, 0u);
        c.V0 = c.S2 << 16;
        L_split12:
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V1 < 13) ? 1u : 0u;
        if (c.V0 != 0) { c.V0 = c.V1 - 12; goto L_clearSecond; }
        c.V0 = c.V1 - 12;
        c.At = 0x80090000;
        mem.WriteU32(c.At + 29776, c.V0);
        goto L_print;
        L_split8And24:
        c.V0 = ((int)c.V1 < 9) ? 1u : 0u;
        if (c.V0 == 0) { c.V0 = c.V1 - 8; c.At = 0x80090000; mem.WriteU32(c.At + 29772, c.V0); c.V0 = c.S2 << 16; goto L_split24First; }
        c.V0 = c.V1 - 8;
        c.At = 0x80090000;
        mem.WriteU32(c.At + 29772, 0u);
        c.V0 = c.S2 << 16;
        L_split24First:
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V1 < 25) ? 1u : 0u;
        if (c.V0 == 0) { c.V0 = c.V1 - 24; goto L_storeSecond; }
        c.V0 = c.V1 - 24;
        goto L_clearSecond;
        L_checkMode3:
        c.V0 = c.S4 & 0x3;
        if (c.V0 == 0) { c.V0 = ((int)c.V1 < 7) ? 1u : 0u; goto L_checkMode4; }
        c.V0 = ((int)c.V1 < 7) ? 1u : 0u;
        if (c.V0 == 0) { c.V0 = c.V1 - 6; c.At = 0x80090000; mem.WriteU32(c.At + 29772, c.V0); c.V0 = c.S2 << 16; goto L_split16; }
        c.V0 = c.V1 - 6;
        c.At = 0x80090000;
        mem.WriteU32(c.At + 29772, 0u);
        c.V0 = c.S2 << 16;
        L_split16:
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V1 < 17) ? 1u : 0u;
        if (c.V0 != 0) { c.V0 = c.V1 - 16; goto L_clearSecond; }
        c.V0 = c.V1 - 16;
        c.At = 0x80090000;
        mem.WriteU32(c.At + 29776, c.V0);
        goto L_print;
        L_checkMode4:
        c.V0 = c.S4 & 0x4;
        if (c.V0 == 0) { c.V0 = ((int)c.V1 < 9) ? 1u : 0u; goto L_print; }
        c.V0 = ((int)c.V1 < 9) ? 1u : 0u;
        if (c.V0 == 0) { c.V0 = c.V1 - 8; c.At = 0x80090000; mem.WriteU32(c.At + 29772, c.V0); c.V0 = c.S2 << 16; goto L_split24Second; }
        c.V0 = c.V1 - 8;
        c.At = 0x80090000;
        mem.WriteU32(c.At + 29772, 0u);
        c.V0 = c.S2 << 16;
        L_split24Second:
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V1 < 25) ? 1u : 0u;
        if (c.V0 != 0) { c.V0 = c.V1 - 24; goto L_clearSecond; }
        c.V0 = c.V1 - 24;
        L_storeSecond:
        c.At = 0x80090000;
        mem.WriteU32(c.At + 29776, c.V0);
        goto L_print;
        L_split16And48:
        c.V0 = ((int)c.V1 < 17) ? 1u : 0u;
        if (c.V0 == 0) { c.V0 = c.V1 - 16; c.At = 0x80090000; mem.WriteU32(c.At + 29772, c.V0); c.V0 = c.S2 << 16; goto L_split48; }
        c.V0 = c.V1 - 16;
        c.At = 0x80090000;
        mem.WriteU32(c.At + 29772, 0u);
        c.V0 = c.S2 << 16;
        L_split48:
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V1 < 49) ? 1u : 0u;
        if (c.V0 == 0) { c.V0 = c.V1 - 48; c.At = 0x80090000; mem.WriteU32(c.At + 29776, c.V0); goto L_print; }
        c.V0 = c.V1 - 48;
        L_clearSecond:
        c.At = 0x80090000;
        mem.WriteU32(c.At + 29776, 0u);
        L_print:
        c.A0 = 0x801A0000;
        c.A0 = c.A0 - 13824;
        c.A1 = c.S2 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801A109C;
        SoTN_main.FntPrint(c, m);
        goto L_saveState;
        L_initialize:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 1368;
        c.RA = 0x801A10B4;
        BO3_InitializeEntity(c, m);
        L_saveState:
        c.T0 = mem.ReadU16(c.SP + 24);
        mem.WriteU16(c.S3 + 128, (ushort)c.T0);
        c.T0 = mem.ReadU16(c.SP + 32);
        mem.WriteU16(c.S3 + 130, (ushort)c.T0);
        c.V0 = mem.ReadU16(c.SP + 16);
        mem.WriteU16(c.S3 + 140, (ushort)c.V0);
        c.T0 = mem.ReadU16(c.SP + 40);
        c.V0 = mem.ReadU16(c.SP + 18);
        c.At = 0x801B0000;
        mem.WriteU16(c.At + 10356, (ushort)c.T0);
        mem.WriteU16(c.S3 + 142, (ushort)c.V0);
        // Restores the callee-saved registers and releases the frame.
        c.RA = mem.ReadU32(c.SP + 92);
        c.FP = mem.ReadU32(c.SP + 88);
        c.S7 = mem.ReadU32(c.SP + 84);
        c.S6 = mem.ReadU32(c.SP + 80);
        c.S5 = mem.ReadU32(c.SP + 76);
        c.S4 = mem.ReadU32(c.SP + 72);
        c.S3 = mem.ReadU32(c.SP + 68);
        c.S2 = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP = c.SP + 0x60;
    }
}
