/*
 * Runs two entity state machines and one per-record motion update. The two entity routines take
 * the entity in A0, keep it in S2, and branch on the step halfword at +44, with a countdown at
 * +128. Both get a chain of 52-byte records through a function pointer, store it at +124, and walk
 * it through the link word at offset 0. They then watch bit 3 of each record's byte +43 and
 * destroy the entity once their end condition holds. Both also read and set bits in the flag byte
 * at 0x80040000 - 16876, which gates steps 0 and 1 and marks completion. func_801B5390 moves one
 * record by a random 16.16 velocity for 32 calls.
 */
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;


public static partial class SoTN_rno2
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801B4BB4(CpuContext c, IMemory m)
    {
        // Opens a 40-byte frame and saves S0 to S3 and RA, which the epilogue at L_Exit restores;
        // S2 holds the entity for the rest of the call.
        PSMemory p = (PSMemory)m;
        c.SP = (c.SP - 40);
        p.WriteU32((c.SP + 24), c.S2);
        c.S2 = c.A0;
        p.WriteU32((c.SP + 32), c.RA);
        p.WriteU32((c.SP + 28), c.S3);
        p.WriteU32((c.SP + 20), c.S1);
        p.WriteU32((c.SP + 16), c.S0);
        // On every call, before dispatch, prints the signed countdown at +128 through FntPrint
        // using the format string at 0x801B1C68.
        c.A1 = (uint)(int)(short)p.ReadU16((c.S2 + 128));
        c.A0 = unchecked((uint)(0x801B0000 | 0x1C68));
        c.RA = 0x801B4BE4;
        SoTN_main.FntPrint(c, m);
        // The comparison is unsigned on a zero-extended halfword, so any step of 7 or more does
        // nothing further.
        c.V1 = p.ReadU16((c.S2 + 44));
        c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
        if (c.V0 == 0) { c.V0 = (c.V1 << 2); goto L_Exit; }
        c.V0 = (c.V1 << 2);
        // Each step has a 4-byte entry in the table at 0x801B0000 + 7284, so step 3 reads the word
        // at +12; the switch maps each listed target to its label.
        c.At = 0x801B0000;
        c.At = c.At + c.V0;
        c.V0 = p.ReadU32((c.At + 7284));
        switch (c.V0)
        {
            case 0x801B4C10: goto L_801B4C10;
            case 0x801B4CAC: goto L_801B4CAC;
            case 0x801B4D00: goto L_801B4D00;
            case 0x801B4D5C: goto L_801B4D5C;
            case 0x801B4F1C: goto L_801B4F1C;
            case 0x801B4F44: goto L_801B4F44;
            case 0x801B5108: goto L_801B5108;
            default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
        }
    // Step 0 initializes the entity with the descriptor at 0x801808BC and clears +86.
    L_801B4C10:
        c.A0 = unchecked((uint)(0x80180000 | 0x08BC));
        c.RA = 0x801B4C20;
        RNO2_InitializeEntity(c, m);
        p.WriteU16((c.S2 + 86), 0);
        c.V0 = 0x80040000;
        c.V0 = p.ReadU8((c.V0 - 16876));
        // If any bit of the shared flag byte is already set, the entity writes its table values
        // and destroys itself instead of waiting.
        if (c.V0 == 0) {c.S1 = 0;} else
        {
            c.S1 = 0;
            c.A2 = unchecked((uint)(0x80180000 | 0x0E10));
            c.A1 = unchecked((uint)(0x80180000 | 0x0DFC));
            // Copies ten halfwords: the value at 0x80180E10 + 2k goes to base + 2 * index[k],
            // where base is the pointer at 0x80070000 + 12420 and index[k] comes from the parallel
            // table at 0x80180DFC. For example, index 5 writes to base + 10.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = p.ReadU16(c.A2);
                c.A2 = c.A2 + 2;
                c.V0 = p.ReadU16(c.A1);
                c.S1 = c.S1 + 1;
                c.V1 = 0x80070000;
                c.V1 = p.ReadU32((c.V1 + 12420));
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                p.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (uint)((int)c.S1 < 0xA ? 1 : 0);
                if (c.V0 == 0) { break; }
                c.A1 = c.A1 + 2;
            }
            c.A1 = c.A1 + 2;
            c.A0 = c.S2;
            goto L_Destroy;
        }
        // Flag byte clear: sets fields +36, +60, +62, +70 and +71 and leaves the step unchanged
        // within this method.
        c.V0 = 0xA8;
        p.WriteU16((c.S2 + 36), (ushort)c.V0);
        c.V0 = 0x2;
        p.WriteU16((c.S2 + 60), (ushort)c.V0);
        c.V0 = 0x7FFF;
        p.WriteU16((c.S2 + 62), (ushort)c.V0);
        c.V0 = 0x10;
        p.WriteU8((c.S2 + 70), (byte)c.V0);
        c.V0 = 0x28;
        p.WriteU8((c.S2 + 71), (byte)c.V0);
        goto L_Exit;
    // Step 1: a nonzero byte at +72 calls RNO2_PlaySfxPositional with 0x644, loads the countdown
    // with 16, and increments both the counter at +136 and the step.
    L_801B4CAC:
        c.V0 = p.ReadU8((c.S2 + 72));
        if (c.V0 != 0)
        {
            c.A0 = 0x644;
            c.RA = 0x801B4CC4;
            RNO2_PlaySfxPositional(c, m);
            c.V0 = 0x10;
            p.WriteU16((c.S2 + 128), (ushort)c.V0);
            c.V0 = p.ReadU8((c.S2 + 136));
            c.V1 = p.ReadU16((c.S2 + 44));
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 + 1;
            p.WriteU8((c.S2 + 136), (byte)c.V0);
            p.WriteU16((c.S2 + 44), (ushort)c.V1);
        }
        // Runs whether or not +72 was set. When +136 equals exactly 3, it clears +60 and forces
        // step 3, which overrides the move to step 2.
        c.V1 = p.ReadU8((c.S2 + 136));
        c.V0 = 0x3;
        if (c.V1 != c.V0) { c.V0 = 0x3; goto L_Exit; }
        c.V0 = 0x3;
        p.WriteU16((c.S2 + 60), 0);
        p.WriteU16((c.S2 + 44), (ushort)c.V0);
        goto L_Exit;
    L_801B4D00:
        c.V1 = p.ReadU8((c.S2 + 136));
        c.V0 = 0x1;
        if (c.V1 != c.V0) {c.V0 = 0x2;} else
        {
            c.V0 = 0x2;
            c.V0 = 0xC;
            p.WriteU16((c.S2 + 86), (ushort)c.V0);
            c.V1 = p.ReadU8((c.S2 + 136));
            c.V0 = 0x2;
        }
        if (c.V1 != c.V0) {c.V0 = 0xD;} else
        {
            c.V0 = 0xD;
            p.WriteU16((c.S2 + 86), (ushort)c.V0);
        }
        // Only the low 16 bits are tested, so the 16 loaded in step 1 returns to step 1 after 16
        // calls. A countdown of 0 would wrap to 0xFFFF.
        c.V0 = p.ReadU16((c.S2 + 128));
        c.V0 = c.V0 - 1;
        p.WriteU16((c.S2 + 128), (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) { goto L_Exit; }
        c.V0 = p.ReadU16((c.S2 + 44));
        c.V0 = c.V0 - 1;
        p.WriteU16((c.S2 + 44), (ushort)c.V0);
        goto L_Exit;
    L_801B4D5C:
        c.A0 = 0x4;
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32((c.V0 - 14408));
        c.A1 = 0x20;
        c.RA = 0x801B4D74;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = (c.V0 << 16);
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A0 == c.V0) {c.V0 = (c.A0 << 1);} else
        {
            // Multiplies the index by 52, built as ((3a << 2) + a) << 2, and adds 0x80086FEC. For
            // example, index 2 gives 0x80086FEC + 104 = 0x80087054.
            c.V0 = (c.A0 << 1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = (c.V0 << 2);
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            // Stores the index at +100 and the record address at +124, and sets bit 0x800000 in
            // the word at +52.
            c.V0 = p.ReadU32((c.S2 + 52));
            c.V1 = 0x800000;
            p.WriteU32((c.S2 + 100), (c.A0));
            p.WriteU32((c.S2 + 124), (c.S0));
            c.V0 = (c.V0 | c.V1);
            if (c.S0 == 0)
            {
                p.WriteU32((c.S2 + 52), (c.V0));
                goto L_SetupPrims;
            }
            // Writes 8 to +50 on every record, following each link word until it reads a null
            // link.
            p.WriteU32((c.S2 + 52), (c.V0));
            c.V0 = 0x8;
            p.WriteU16((c.S0 + 50), (ushort)c.V0);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S0 = p.ReadU32(c.S0);
                if (c.S0 == 0) { goto L_SetupPrims; }
                p.WriteU16((c.S0 + 50), (ushort)c.V0);
            }
        }
        // Failure path: sets bit 0 of the shared flag byte, calls the function stored at
        // 0x80040000 - 14228 with A0 = 0x28, does the ten-halfword copy, then destroys the entity.
        c.A0 = 0x28;
        c.S1 = 0;
        c.V0 = 0x80040000;
        c.V0 = c.V0 - 16876;
        c.V1 = p.ReadU8(c.V0);
        c.A1 = 0x80040000;
        c.A1 = p.ReadU32((c.A1 - 14228));
        c.V1 = c.V1 | 0x1;
        p.WriteU8(c.V0, (byte)c.V1);
        c.RA = 0x801B4E08;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.A1);
        c.A2 = unchecked((uint)(0x80180000 | 0x0E10));
        c.A1 = unchecked((uint)(0x80180000 | 0x0DFC));
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = p.ReadU16(c.A2);
            c.A2 = c.A2 + 2;
            c.V0 = p.ReadU16(c.A1);
            c.S1 = c.S1 + 1;
            c.V1 = 0x80070000;
            c.V1 = p.ReadU32((c.V1 + 12420));
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            p.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (uint)((int)c.S1 < 0xA ? 1 : 0);
            if (c.V0 == 0) { break; }
            c.A1 = c.A1 + 2;
        }
        c.A1 = c.A1 + 2;
        c.A0 = c.S2;
        goto L_Destroy;
    L_SetupPrims:
        c.S0 = p.ReadU32((c.S2 + 124));
        c.S1 = 0;
        c.T0 = 0xF;
        c.A3 = 0x80;
        c.A2 = 0x97;
        c.A1 = 0xF0;
        c.A0 = 0xFF;
        c.V0 = 0x21;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            p.WriteU16((c.S0 + 26), (ushort)c.T0);
            p.WriteU16((c.S0 + 14), (ushort)c.V0);
            p.WriteU8((c.S0 + 36), (byte)c.A3);
            p.WriteU8((c.S0 + 12), (byte)c.A3);
            p.WriteU8((c.S0 + 48), (byte)c.A2);
            p.WriteU8((c.S0 + 24), (byte)c.A2);
            p.WriteU8((c.S0 + 25), (byte)c.A1);
            p.WriteU8((c.S0 + 13), (byte)c.A1);
            p.WriteU8((c.S0 + 49), (byte)c.A0);
            p.WriteU8((c.S0 + 37), (byte)c.A0);
            c.V0 = p.ReadU16((c.S2 + 2));
            // Offsets +8 and +32 get X + 17, and +20 and +44 get X - 7. With X = 100 these are 117
            // and 93.
            c.V1 = c.V0 + 0x11;
            c.V0 = c.V0 - 7;
            p.WriteU16((c.S0 + 32), (ushort)c.V1);
            p.WriteU16((c.S0 + 8), (ushort)c.V1);
            p.WriteU16((c.S0 + 44), (ushort)c.V0);
            // The first record's Y at +10 and +22 is Y - 24 and the second's is Y + 8; +34 and +46
            // then get that value + 16. With Y = 50 the first record gets 26 and 42.
            if (c.S1 == 0) {p.WriteU16((c.S0 + 20), (ushort)c.V0);} else
            {
                p.WriteU16((c.S0 + 20), (ushort)c.V0);
                c.V0 = p.ReadU16((c.S2 + 6));
                c.V0 = c.V0 + 8;
                goto L_SetY;
            }
            c.V0 = p.ReadU16((c.S2 + 6));
            c.V0 = c.V0 - 24;
        L_SetY:
            p.WriteU16((c.S0 + 22), (ushort)c.V0);
            p.WriteU16((c.S0 + 10), (ushort)c.V0);
            c.S1 = c.S1 + 1;
            c.V1 = p.ReadU16((c.S0 + 10));
            c.V0 = 0xA8;
            p.WriteU16((c.S0 + 38), (ushort)c.V0);
            c.V0 = 0x2;
            p.WriteU16((c.S0 + 50), (ushort)c.V0);
            // Counts records until two are done, following the link after each one.
            c.V0 = (uint)((int)c.S1 < 0x2 ? 1 : 0);
            c.V1 = c.V1 + 0x10;
            p.WriteU16((c.S0 + 46), (ushort)c.V1);
            p.WriteU16((c.S0 + 34), (ushort)c.V1);
            c.S0 = p.ReadU32(c.S0);
            if (c.V0 == 0) { break; }
            c.V0 = 0x21;
        }
        // Loads the countdown with 0x20 and falls into the shared tail, which stores the step + 1,
        // that is step 4.
        c.V0 = 0x21;
        c.V0 = p.ReadU16((c.S2 + 44));
        c.V1 = 0x20;
        goto L_SetTimer;
    L_801B4F1C:
        c.V0 = p.ReadU16((c.S2 + 128));
        c.V0 = c.V0 - 1;
        p.WriteU16((c.S2 + 128), (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) { goto L_Exit; }
        c.V0 = p.ReadU16((c.S2 + 44));
        c.V0 = c.V0 + 1;
        goto L_SetState;
    L_801B4F44:
        c.A0 = 0x28;
        c.S1 = 0;
        c.V0 = 0x80040000;
        c.V0 = c.V0 - 16876;
        p.WriteU16((c.S2 + 86), 0);
        c.V1 = p.ReadU8(c.V0);
        c.A1 = 0x80040000;
        c.A1 = p.ReadU32((c.A1 - 14228));
        c.V1 = c.V1 | 0x1;
        p.WriteU8(c.V0, (byte)c.V1);
        c.RA = 0x801B4F70;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.A1);
        c.A2 = unchecked((uint)(0x80180000 | 0x0E10));
        c.A1 = unchecked((uint)(0x80180000 | 0x0DFC));
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = p.ReadU16(c.A2);
            c.A2 = c.A2 + 2;
            c.V0 = p.ReadU16(c.A1);
            c.S1 = c.S1 + 1;
            c.V1 = 0x80070000;
            c.V1 = p.ReadU32((c.V1 + 12420));
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            p.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (uint)((int)c.S1 < 0xA ? 1 : 0);
            if (c.V0 == 0) { break; }
            c.A1 = c.A1 + 2;
        }
        c.A1 = c.A1 + 2;
        // For S1 = 0 to 7, calls RNO2_UnkPolyFunc2 on the cursor record, then positions the record
        // it links to and stores S1 in that record's byte +40. The cursor then advances two links.
        c.S0 = p.ReadU32((c.S2 + 124));
        c.S1 = 0;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 0x801B4FC0;
            RNO2_UnkPolyFunc2(c, m);
            // Computes S1 / 2 with rounding toward zero by adding the sign bit before the shift.
            // The column offset is (S1 % 2) * 16 - 8 and the row offset is (S1 / 2) * 16 - 24. For
            // S1 = 5 both come to +8.
            c.A0 = c.S1 >> 31;
            c.A0 = c.S1 + c.A0;
            c.A0 = (uint)((int)c.A0 >> 1);
            c.V0 = c.A0 << 1;
            c.V0 = c.S1 - c.V0;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - 8;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - 24;
            
            c.V1 = p.ReadU16(c.S2 + 2);
            c.A1 = p.ReadU32(c.S0);
            c.V1 = c.V1 + c.V0;
            p.WriteU16(c.A1 + 20, (ushort)c.V1);
            
            c.V0 = p.ReadU16(c.S2 + 6);
            c.V1 = p.ReadU32(c.S0);
            c.V0 = c.V0 + c.A0;
            p.WriteU16(c.V1 + 10, (ushort)c.V0);
            
            c.V0 = p.ReadU32(c.S0);
            p.WriteU8(c.V0 + 40, (byte)c.S1);
            c.S1 = c.S1 + 1;
            c.S0 = p.ReadU32(c.S0);
            c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
            c.S0 = p.ReadU32(c.S0);
        } while (c.V0 != 0);
        // S3 = 0x80080000 - 10152; RNO2_AllocEntity searches the range from S3 to S3 + 6016.
        c.S3 = 0x80080000;
        c.S3 = c.S3 - 10152;
        c.A0 = c.S3;
        c.A1 = c.S3 + 6016;
        c.RA = 0x801B503C;
        RNO2_AllocEntity(c, m);
        c.S0 = c.V0;
        // On success, creates the new entity from this one with A0 = 2, sets its +48 to 0xAA13,
        // and moves its Y down by 32.
        if (c.S0 == 0) {c.S1 = 0;} else
        {
            c.S1 = 0;
            c.A0 = 2;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801B5058;
            RNO2_CreateEntityFromEntity(c, m);
            c.V0 = p.ReadU16((c.S0 + 6));
            c.V1 = 0xAA13;
            p.WriteU16((c.S0 + 48), (ushort)c.V1);
            c.V0 = c.V0 + 32;
            p.WriteU16((c.S0 + 6), (ushort)c.V0);
        }
        c.A0 = c.S3;
        // Makes eight attempts. The count rises even when RNO2_AllocEntity returns 0, so fewer
        // than eight entities may be created.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S3 + 6016;
            c.RA = 0x801B5078;
            RNO2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {c.S1 = c.S1 + 1;} else
            {
                c.S1 = c.S1 + 1;
                c.A0 = 6;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801B5094;
                RNO2_CreateEntityFromEntity(c, m);
                c.RA = 0x801B509C;
                // Each new entity, created with A0 = 6, gets X and Y shifted by 15 - (Random &
                // 31), a range of -16 to +15, and its +48 set to 0xAA10.
                Random_rno2(c, m);
                c.V1 = p.ReadU16((c.S0 + 2));
                c.V0 = c.V0 & 0x1F;
                c.V1 = c.V1 + 0xF;
                c.V1 = c.V1 - c.V0;
                p.WriteU16((c.S0 + 2), (ushort)c.V1);
                c.RA = 0x801B50B4;
                Random_rno2(c, m);
                c.V1 = 0xAA10;
                c.A0 = p.ReadU16((c.S0 + 6));
                c.V0 = c.V0 & 0x1F;
                p.WriteU16((c.S0 + 48), (ushort)c.V1);
                c.A0 = c.A0 + 0xF;
                c.A0 = c.A0 - c.V0;
                p.WriteU16((c.S0 + 6), (ushort)c.A0);
            }
            c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
            if (c.V0 == 0) { break; }
            c.A0 = c.S3;
        }
        c.A0 = c.S3;
        // Calls the function stored at 0x80040000 - 14372 with 0x644, the same value that step 1
        // passes to RNO2_PlaySfxPositional, then loads the countdown with 0x180 and advances to
        // step 6.
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32((c.V0 - 14372));
        c.A0 = 0x644;
        c.RA = 0x801B50F0;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU16((c.S2 + 44));
        c.V1 = 0x180;
    // Shared tail: V1 holds the new countdown and V0 the current step, which is stored
    // incremented.
    L_SetTimer:
        p.WriteU16((c.S2 + 128), (ushort)c.V1);
        c.V0 = c.V0 + 1;
    L_SetState:
        p.WriteU16((c.S2 + 44), (ushort)c.V0);
        goto L_Exit;
    L_801B5108:
        c.S0 = p.ReadU32((c.S2 + 124));
        if (c.S0 != 0)
        {
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = p.ReadU8((c.S0 + 43));
                c.V0 = c.V0 & 0x8;
                if (c.V0 != 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801B5134;
                    func_801B459C(c, m);
                }
                c.S0 = p.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        c.V0 = p.ReadU16((c.S2 + 128));
        c.V0 = c.V0 - 1;
        p.WriteU16((c.S2 + 128), (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) { c.A0 = c.S2; goto L_Exit; }
        c.A0 = c.S2;
        // When the countdown expires, sets bit 1 of the shared flag byte and destroys the entity.
        c.V1 = 0x80040000;
        c.V1 = c.V1 - 16876;
        c.V0 = p.ReadU8(c.V1);
        c.V0 = c.V0 | 0x2;
        p.WriteU8(c.V1, (byte)c.V0);
    L_Destroy:
        c.RA = 0x801B5180;
        DestroyEntity_rno2(c, m);
    L_Exit:
        c.RA = p.ReadU32((c.SP + 32));
        c.S3 = p.ReadU32((c.SP + 28));
        c.S2 = p.ReadU32((c.SP + 24));
        c.S1 = p.ReadU32((c.SP + 20));
        c.S0 = p.ReadU32((c.SP + 16));
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Handles the entity in A0 over steps 0 to 2. Step 1 gets four records, or destroys the entity
    /// if bit 1 of the shared flag byte is already set. Step 2 destroys it once no record has bit 3
    /// of byte +43 set.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801B51A0(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = (c.SP - 32);
        p.WriteU32((c.SP + 24), c.S2);
        c.S2 = c.A0;
        p.WriteU32((c.SP + 28), c.RA);
        p.WriteU32((c.SP + 20), c.S1);
        p.WriteU32((c.SP + 16), c.S0);
        // Step 1 goes to the spawn path, step 0 to initialization, step 2 to the record check, and
        // any other step just returns.
        c.V1 = p.ReadU16((c.S2 + 44));
        c.V0 = 0x1;
        if (c.V1 == c.V0) {c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);} else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 != 0) { goto L_801B5388; }
            }
            else
            {
                c.V0 = 0x2;
                if (c.V1 != c.V0) { goto L_801B5388; }
                goto L_CheckPrims;
            }
            // Step 0 initializes with the same descriptor as the other entity, clears +60 and +86,
            // and leaves the step field as is within this method.
            c.A0 = unchecked((uint)(0x80180000 | 0x08BC));
            c.RA = 0x801B5204;
            RNO2_InitializeEntity(c, m);
            p.WriteU16((c.S2 + 60), 0);
            p.WriteU16((c.S2 + 86), 0);
            goto L_801B5388;
        }
        c.V1 = 0x80040000;
        // Bit 1 is set by step 6 of func_801B4BB4, and seeing it here destroys the entity.
        // Otherwise bit 1 is written back only when some other bit of the byte is already set.
        c.V1 = c.V1 - 16876;
        c.A0 = p.ReadU8(c.V1);
        c.V0 = c.A0 & 0x2;
        if (c.V0 != 0) { goto L_801B598C; }
        c.V0 = p.ReadU8(c.V1);
        if (c.V0 == 0) {c.V0 = c.A0 | 0x2;} else
        {
            c.V0 = c.A0 | 0x2;
            p.WriteU8(c.V1, (byte)c.V0);
        }
        // Calls the function stored at 0x80040000 - 14408 with A0 = 4 and A1 = 8. A result of -1
        // destroys the entity; otherwise it stores the index and address, computed as index * 52 +
        // 0x80086FEC, as in step 3 of func_801B4BB4.
        c.A0 = 0x4;
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32((c.V0 - 14408));
        c.A1 = 0x8;
        c.RA = 0x801B5258;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = (c.V0 << 16);
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A0 == c.V0) { c.V0 = (c.A0 << 1); goto L_801B598C; }
        c.V0 = (c.A0 << 1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = (c.V0 << 2);
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.V0 = p.ReadU32((c.S2 + 52));
        c.V1 = 0x800000;
        p.WriteU32((c.S2 + 100), (c.A0));
        p.WriteU32((c.S2 + 124), (c.S0));
        c.V0 = (c.V0 | c.V1);
        if (c.S0 == 0) {p.WriteU32((c.S2 + 52), (c.V0));} else
        {
            p.WriteU32((c.S2 + 52), (c.V0));
            c.V0 = 0x8;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                p.WriteU16((c.S0 + 50), (ushort)c.V0);
                c.S0 = p.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        // Makes four passes. Each calls RNO2_UnkPolyFunc2 on the cursor record and places the
        // record it links to at the entity's X and Y with byte +40 set to S1 + 8, so the values
        // run from 8 to 11. The cursor then moves two links.
        c.S0 = p.ReadU32((c.S2 + 124));
        c.S1 = 0;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 0x801B52CC;
            RNO2_UnkPolyFunc2(c, m);
            c.V1 = p.ReadU32(c.S0);
            c.V0 = p.ReadU16((c.S2 + 2));
            p.WriteU16((c.V1 + 20), (ushort)c.V0);
            c.V1 = p.ReadU32(c.S0);
            c.V0 = p.ReadU16((c.S2 + 6));
            p.WriteU16((c.V1 + 10), (ushort)c.V0);
            c.V0 = c.S1 + 0x8;
            c.V1 = p.ReadU32(c.S0);
            c.S1 = c.S1 + 1;
            p.WriteU8((c.V1 + 40), (byte)c.V0);
            c.S0 = p.ReadU32(c.S0);
            c.V0 = (uint)((int)c.S1 < 0x4 ? 1 : 0);
            c.S0 = p.ReadU32(c.S0);
        } while (c.V0 != 0);
        // Advances to step 2.
        c.V0 = p.ReadU16((c.S2 + 44));
        c.V0 = c.V0 + 1;
        p.WriteU16((c.S2 + 44), (ushort)c.V0);
        goto L_801B5388;
    L_CheckPrims:
        c.S0 = p.ReadU32((c.S2 + 124));
        if (c.S0 == 0) {c.S1 = 0x1;} else
        {
            c.S1 = 0x1;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = p.ReadU8((c.S0 + 43));
                c.V0 = c.V0 & 0x8;
                if (c.V0 != 0)
                {
                    c.S1 = 0;
                    c.A0 = c.S0;
                    c.RA = 0x801B5354;
                    func_801B459C(c, m);
                }
                c.S0 = p.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        if (c.S1 == 0) { goto L_801B5388; }
    L_801B598C:
        c.A0 = c.S2;
        c.RA = 0x801B5374;
        DestroyEntity_rno2(c, m);
    L_801B5388:
        c.RA = p.ReadU32((c.SP + 28));
        c.S2 = p.ReadU32((c.SP + 24));
        c.S1 = p.ReadU32((c.SP + 20));
        c.S0 = p.ReadU32((c.SP + 16));
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Moves the record in A0 with a random velocity. Byte +41 marks it as set up and byte +40
    /// counts 32 calls; when the count runs out it clears +41 and +43 and sets +50 to 8.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801B5390(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = (c.SP - 40);
        p.WriteU32((c.SP + 32), c.S2);
        c.S2 = c.A0;
        p.WriteU32((c.SP + 36), c.RA);
        p.WriteU32((c.SP + 28), c.S1);
        p.WriteU32((c.SP + 24), c.S0);
        c.V0 = p.ReadU8((c.S2 + 41));
        if (c.V0 != 0) {c.S1 = 0x1;} else
        {
            c.S1 = 0x1;
            c.V0 = 0x80;
            p.WriteU8((c.S2 + 4), (byte)c.V0);
            p.WriteU8((c.S2 + 5), (byte)c.V0);
            c.V0 = 0xC0;
            p.WriteU8((c.S2 + 12), (byte)c.S1);
            p.WriteU8((c.S2 + 13), (byte)c.S1);
            p.WriteU8((c.S2 + 6), (byte)c.V0);
            c.V1 = 0x80070000;
            c.V1 = p.ReadU32((c.V1 - 15432));
            c.V0 = 0x2;
            p.WriteU16((c.S2 + 50), (ushort)c.V0);
            c.V0 = p.ReadU16((c.V1 + 2));
            p.WriteU16((c.S2 + 8), (ushort)c.V0);
            c.V0 = p.ReadU16((c.V1 + 6));
            p.WriteU16((c.S2 + 20), 0);
            p.WriteU16((c.S2 + 22), 0);
            c.V0 = c.V0 + 8;
            p.WriteU16((c.S2 + 10), (ushort)c.V0);
            c.RA = 0x801B5408;
            Random_rno2(c, m);
            // Each velocity is 0x7000 - ((Random & 7) << 13), one of eight values from 0x7000 down
            // to -0x7000 in steps of 0x2000. For example, 5 gives -0x3000.
            c.V0 = c.V0 & 0x7;
            c.V0 = (c.V0 << 13);
            c.S0 = 0x7000;
            c.V0 = c.S0 - c.V0;
            p.WriteU32((c.S2 + 32), (c.V0));
            c.RA = 0x801B5420;
            Random_rno2(c, m);
            c.V0 = c.V0 & 0x7;
            c.V0 = c.V0 << 13;
            c.S0 = c.S0 - c.V0;
            c.V0 = 0x20;
            p.WriteU32((c.S2 + 44), (c.S0));
            p.WriteU8((c.S2 + 41), (byte)c.S1);
            p.WriteU8((c.S2 + 40), (byte)c.V0);
        }
        // Treats the position as 16.16 fixed point, with the signed integer part at +8 or +10 and
        // the fraction at +20 or +22. It adds the velocity at +32 or +44 and splits the sum back
        // through the stack words at SP+16 and SP+20.
        c.V0 = (uint)(int)(short)p.ReadU16((c.S2 + 8));
        c.A0 = p.ReadU16((c.S2 + 20));
        c.V1 = (uint)(int)(short)p.ReadU16((c.S2 + 10));
        c.V0 = c.V0 << 16;
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 << 16;
        p.WriteU32((c.SP + 16), (c.V0));
        c.A1 = p.ReadU32((c.S2 + 32));
        c.A0 = p.ReadU16((c.S2 + 22));
        c.V0 = c.V0 + c.A1;
        p.WriteU32((c.SP + 16), (c.V0));
        // The halfword at offset +2 of each stack word is the upper half and becomes the new
        // integer position; the one at offset +0 becomes the fraction.
        c.V0 = p.ReadU16((c.SP + 18));
        c.V1 = c.V1 + c.A0;
        p.WriteU32((c.SP + 20), (c.V1));
        c.A1 = p.ReadU32((c.S2 + 44));
        c.A0 = p.ReadU16((c.SP + 16));
        c.V1 = c.V1 + c.A1;
        p.WriteU16((c.S2 + 8), (ushort)c.V0);
        p.WriteU16((c.S2 + 20), (ushort)c.A0);
        p.WriteU32((c.SP + 20), (c.V1));
        c.V1 = p.ReadU16((c.SP + 22));
        c.V0 = p.ReadU8((c.S2 + 40));
        c.A0 = p.ReadU16((c.SP + 20));
        // Adding 0xFF to a byte lowers it by one modulo 256, so the counter set to 0x20 reaches 0
        // on the 32nd call.
        c.V0 = c.V0 + 0xFF;
        p.WriteU8((c.S2 + 40), (byte)c.V0);
        c.V0 = p.ReadU32((c.S2 + 44));
        p.WriteU16((c.S2 + 10), (ushort)c.V1);
        c.V1 = p.ReadU8((c.S2 + 40));
        p.WriteU16((c.S2 + 22), (ushort)c.A0);
        // The Y velocity grows by 0x2000 on every call, after that call's Y step has been applied.
        c.V0 = c.V0 + 0x2000;
        // When the counter reaches 0, clears +41 so the next call sets the record up again, sets
        // +50 to 8, and zeroes +43, including the bit 3 that both entity routines test.
        if (c.V1 != 0) {p.WriteU32((c.S2 + 44), (c.V0));} else
        {
            p.WriteU32((c.S2 + 44), (c.V0));
            c.V0 = 0x8;
            p.WriteU8((c.S2 + 41), (byte)0);
            p.WriteU16((c.S2 + 50), (ushort)c.V0);
            p.WriteU8((c.S2 + 43), (byte)0);
        }
        c.RA = p.ReadU32((c.SP + 36));
        c.S2 = p.ReadU32((c.SP + 32));
        c.S1 = p.ReadU32((c.SP + 28));
        c.S0 = p.ReadU32((c.SP + 24));
        c.SP = c.SP + 40;
    }

}
