/*
 * Runs two per-frame state machines over entity records held in emulated memory. Each routine
 * takes the record address in A0, keeps it in a callee-saved register, saves that register and RA
 * in an emulated stack frame, and reads a 16-bit step value at record offset 44 to pick what to
 * do. EntitySecretStairs_rtop selects its step through a five-entry address table, spawns three
 * sibling records, and steers each one toward a position from a table, with each sibling's arrival
 * releasing the next. EntityBreakableWall_rtop counts hits, spawns a record on each hit, and
 * writes three 16-bit values into a buffer whose base pointer is read from 0x80073084. Both
 * routines set RA before each call and use Dispatcher.Call for function pointers loaded from
 * memory.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rtop
{
    /// <summary>
    /// Advances the record at A0 through steps chosen by table lookup, and restores S0–S3 and RA
    /// before returning except on the unmatched-entry path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySecretStairs_rtop(CpuContext c, IMemory m)
    {
        // The cast throws if the memory object is not a PSMemory, so every caller must pass that
        // concrete type.
        PSMemory ps = (PSMemory)m;

        // Increments the 16-bit step at S2+44; the ushort cast wraps 65535 to 0, while V0 keeps
        // the unwrapped sum for the caller.
        void AdvanceStep()
        {
            c.V0 = ps.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S2 + 44, (ushort)c.V0);
        }

        // Polls interrupts, calls the function pointer stored at 0x8003C7DC (0x80040000 - 0x3824)
        // with A0 = 0x0642, then advances the step; it is shared by two switch cases.
        void NotifyAndAdvance()
        {
            Interrupts.Poll(c, m);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x0642;
            c.RA = 0x801A0EA0;
            Dispatcher.Call(c, m, c.V0);
            AdvanceStep();
        }

        // S2 is saved before A0 is copied into it, so the caller's S2 survives and the local
        // helpers, which capture c, see the record pointer in S2.
        c.SP -= 40;
        ps.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A0;
        ps.WriteU32(c.SP + 32, c.RA);
        ps.WriteU32(c.SP + 28, c.S3);
        ps.WriteU32(c.SP + 20, c.S1);
        ps.WriteU32(c.SP + 16, c.S0);
        c.V1 = ps.ReadU16(c.S2 + 44);
        // Unsigned test: only steps 0 to 4 index the table, and any larger step falls straight
        // through to the restore block.
        c.V0 = (c.V1 < 5) ? 1u : 0u;
        bool inRange = c.V0 != 0;
        // The step times 4 is a byte offset into the table at 0x8019FC64 (0x801A0000 - 0x039C);
        // for example, step 2 reads the word at 0x8019FC6C.
        c.V0 = c.V1 << 2;
        if (inRange)
        {
            c.At = 0x801A0000;
            c.At += c.V0;
            c.V0 = ps.ReadU32(c.At - 0x039C);
            // The loaded word is matched against five code addresses; any other value is handed to
            // Dispatcher.Call and the method returns at once, without reaching the restore block.
            switch (c.V0)
            {
                case 0x801A0D94:
                    c.A0 = 0x80180000;
                    c.A0 += 0x05C0;
                    c.RA = 0x801A0DA4;
                    // Calls InitializeEntity_rtop with A0 = 0x801805C0, then stores 1 at offset
                    // 86.
                    InitializeEntity_rtop(c, m);
                    c.V1 = ps.ReadU16(c.S2 + 48);
                    c.V0 = 1;
                    ps.WriteU16(c.S2 + 86, (ushort)c.V0);
                    // Only a record with 0 at offset 48 spawns children. It sets its own byte 132
                    // to 1 so that the 0x801A0ED0 case fires immediately for it.
                    if (c.V1 == 0)
                    {
                        c.V0 = 1;
                        ps.WriteU8(c.S2 + 132, (byte)c.V0);
                        c.S0 = c.S2 + 188;
                        c.S1 = 0;
                        // Builds three records at S2+188, S2+376 and S2+564 (stride 0xBC) via
                        // CreateEntityFromCurrentEntity_rtop with A0 = 0x18, and stores 1, 2 and 3
                        // at their offset 48.
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = 0x18;
                            c.A1 = c.S0;
                            c.RA = 0x801A0DD0;
                            CreateEntityFromCurrentEntity_rtop(c, m);
                            c.V0 = c.S1 + 1;
                            ps.WriteU16(c.S0 + 48, (ushort)c.V0);
                            c.S1 = c.V0;
                            c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
                            c.S0 = c.S0 + 0xBC;
                        } while (c.V0 != 0);
                    }
                    c.V1 = ps.ReadU16(c.S2 + 48);
                    c.V0 = 3;
                    // A record with 3 at offset 48 gets 2 at offset 86 and has its offset-36 value
                    // incremented.
                    if (c.V1 != c.V0)
                    {
                        c.V1 = 2;
                    }
                    else
                    {
                        c.V1 = 2;
                        c.V0 = ps.ReadU16(c.S2 + 36);
                        ps.WriteU16(c.S2 + 86, (ushort)c.V1);
                        c.V0 = c.V0 + 1;
                        ps.WriteU16(c.S2 + 36, (ushort)c.V0);
                    }
                    c.V0 = 0x80040000;
                    // Calls the pointer stored at 0x8003C86C with A0 = 0x009B.
                    c.V0 = ps.ReadU32(c.V0 - 0x3794);
                    c.A0 = 0x009B;
                    c.RA = 0x801A0E1C;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU16(c.S2 + 48);
                    c.V0 = c.V0 << 2;
                    c.At = 0x80180000;
                    c.At += c.V0;
                    // Offset 48 times 4 indexes a pair table at 0x8018080C holding two signed
                    // 16-bit values; for example, index 2 reads 0x80180814 into S0 and 0x80180816
                    // into S1.
                    c.S0 = (uint)(short)ps.ReadU16(c.At + 0x080C);
                    c.At = 0x80180000;
                    c.At += c.V0;
                    c.S1 = (uint)(short)ps.ReadU16(c.At + 0x080E);
                    c.V0 = 0x80070000;
                    c.V0 = ps.ReadU16(c.V0 + 0x308E);
                    c.V1 = 0x0800;
                    // Offset 2 becomes 0x800 minus the halfword at 0x8007308E minus S0. If that
                    // halfword is 0x100 and S0 is 0x40, the result is 0x6C0.
                    c.V0 = c.V1 - c.V0;
                    c.V0 = c.V0 - c.S0;
                    ps.WriteU16(c.S2 + 2, (ushort)c.V0);
                    c.A0 = 0x80070000;
                    c.A0 = ps.ReadU16(c.A0 + 0x3092);
                    c.V0 = 15;
                    // Stores 15 at offset 44 between the two coordinate writes.
                    ps.WriteU16(c.S2 + 44, (ushort)c.V0);
                    // Offset 6 is derived the same way from 0x800, the halfword at 0x80073092, and
                    // S1.
                    c.V1 = c.V1 - c.A0;
                    c.V1 = c.V1 - c.S1;
                    ps.WriteU16(c.S2 + 6, (ushort)c.V1);
                    break;

                case 0x801A0E78:
                    c.V0 = 0x80040000;
                    // Waits on the byte at 0x8003BE80. While it is zero the step stays unchanged,
                    // so the byte is checked again on each call.
                    c.V0 = ps.ReadU8(c.V0 - 0x4180);
                    if (c.V0 != 0)
                    {
                        NotifyAndAdvance();
                    }
                    break;

                case 0x801A0EA8:
                    c.V0 = ps.ReadU16(c.S2 + 30);
                    // Adds 16 to the halfword at offset 30.
                    c.V0 = c.V0 + 16;
                    ps.WriteU16(c.S2 + 30, (ushort)c.V0);
                    // Shifting left by 16 keeps only the low half of the sum, so the branch is
                    // taken when the halfword wraps to 0; starting from 0, that takes 4096 calls.
                    c.V0 = c.V0 << 16;
                    if (c.V0 == 0)
                    {
                        c.V0 = ps.ReadU16(c.S2 + 44);
                        // On the wrap, byte 25 is cleared and the step advances.
                        ps.WriteU8(c.S2 + 25, 0);
                        c.V0 = c.V0 + 1;
                        ps.WriteU16(c.S2 + 44, (ushort)c.V0);
                    }
                    break;

                case 0x801A0ED0:
                    // Byte 132 is set either at spawn time (first record) or by the preceding
                    // sibling when it reaches its target in the 0x801A0F1C case.
                    c.V0 = ps.ReadU8(c.S2 + 132);
                    if (c.V0 != 0)
                    {
                        NotifyAndAdvance();
                        break;
                    }
                    // S2-0xB6 and S2-0xBA are offsets 6 and 2 of the record 0xBC bytes earlier, so
                    // a waiting record copies the previous sibling's position.
                    c.V1 = ps.ReadU16(c.S2 - 0xB6);
                    c.V0 = ps.ReadU16(c.S2 - 0xBA);
                    ps.WriteU16(c.S2 + 6, (ushort)c.V1);
                    c.V1 = ps.ReadU16(c.S2 + 48);
                    ps.WriteU16(c.S2 + 2, (ushort)c.V0);
                    c.V0 = 3;
                    // The record with 3 at offset 48 is placed 16 units further along both axes
                    // than the sibling it copies.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = ps.ReadU16(c.S2 + 2);
                        c.V1 = ps.ReadU16(c.S2 + 6);
                        c.V0 = c.V0 + 16;
                        c.V1 = c.V1 + 16;
                        ps.WriteU16(c.S2 + 2, (ushort)c.V0);
                        ps.WriteU16(c.S2 + 6, (ushort)c.V1);
                    }
                    break;

                case 0x801A0F1C:
                    c.V0 = ps.ReadU16(c.S2 + 48);
                    c.V1 = ps.ReadU16(c.S2 + 46);
                    c.V0 = c.V0 << 2;
                    c.At = 0x80180000;
                    c.At += c.V0;
                    // Reloads the same target pair used at initialization, indexed by offset 48.
                    c.S0 = (uint)(short)ps.ReadU16(c.At + 0x080C);
                    c.At = 0x80180000;
                    c.At += c.V0;
                    c.S1 = (uint)(short)ps.ReadU16(c.At + 0x080E);
                    c.V0 = 1;
                    // Offset 46 is a sub-step: 0 computes a velocity once, 1 moves toward the
                    // target, and any other value does nothing.
                    if (c.V1 == 0)
                    {
                        c.A1 = 0x80070000;
                        c.A1 = (uint)(short)ps.ReadU16(c.A1 + 0x308E);
                        c.V1 = (uint)(short)ps.ReadU16(c.S2 + 2);
                        c.A0 = 0x80070000;
                        c.A0 = (uint)(short)ps.ReadU16(c.A0 + 0x3092);
                        c.V0 = (uint)(short)ps.ReadU16(c.S2 + 6);
                        // Sums the halfwords at 0x8007308E and 0x80073092 with offsets 2 and 6
                        // (all sign-extended), then subtracts those sums from the targets to get
                        // dx in A1 and dy in A0 for ratan2.
                        c.V1 = c.A1 + c.V1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.S1 - c.A0;
                        c.A1 = c.S0 - c.V1;
                        c.RA = 0x801A0F84;
                        SoTN_main.ratan2(c, m);
                        // The angle is sign-extended to 16 bits into S0, replacing the target X;
                        // this is safe because this branch ends with a break.
                        c.S0 = c.V0 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.RA = 0x801A0F94;
                        SoTN_main.rcos(c, m);
                        c.A0 = c.S0;
                        // (v << 1) + v, shifted left by 2, equals v times 12. For example, a
                        // cosine of 0x800 stores 0x6000 as the 32-bit value at offset 8.
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        ps.WriteU32(c.S2 + 8, c.V1);
                        c.RA = 0x801A0FAC;
                        SoTN_main.rsin(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = ps.ReadU16(c.S2 + 46);
                        c.V1 = c.V1 << 2;
                        // The sine, scaled the same way, goes to offset 12, and offset 46 moves to
                        // 1.
                        ps.WriteU32(c.S2 + 12, c.V1);
                        c.V0 = c.V0 + 1;
                        ps.WriteU16(c.S2 + 46, (ushort)c.V0);
                        break;
                    }
                    if (c.V1 != c.V0)
                    {
                        break;
                    }
                    c.RA = 0x801A0FD4;
                    // Calls MoveEntity_rtop, then compares the new X sum against the target.
                    MoveEntity_rtop(c, m);
                    c.S3 = 0x80070000;
                    c.S3 += 0x308E;
                    c.V1 = (uint)(short)ps.ReadU16(c.S3);
                    c.V0 = (uint)(short)ps.ReadU16(c.S2 + 2);
                    c.V1 = c.V1 + c.V0;
                    // Arrival needs an exact match on the X sum alone; otherwise the record keeps
                    // moving on later calls.
                    if (c.S0 != c.V1)
                    {
                        break;
                    }
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x064F;
                    c.RA = 0x801A1008;
                    // Calls the pointer at 0x8003C7DC with A0 = 0x064F.
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU16(c.S3);
                    // Snaps offsets 2 and 6 so that their sums with the halfwords at 0x8007308E
                    // and 0x80073092 equal the target exactly.
                    c.V0 = c.S0 - c.V0;
                    ps.WriteU16(c.S2 + 2, (ushort)c.V0);
                    c.V0 = 0x80070000;
                    c.V0 = ps.ReadU16(c.V0 + 0x3092);
                    c.V1 = ps.ReadU16(c.S2 + 48);
                    c.V0 = c.S1 - c.V0;
                    ps.WriteU16(c.S2 + 6, (ushort)c.V0);
                    c.V0 = 3;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 1;
                        // S2+320 is byte 132 of the record 0xBC bytes later, so arrival releases
                        // the next sibling's wait in the 0x801A0ED0 case.
                        ps.WriteU8(c.S2 + 320, (byte)c.V0);
                        AdvanceStep();
                        break;
                    }
                    c.V0 = 1;
                    c.A1 = 0x80180000;
                    c.A1 += 0x081C;
                    // The list at 0x8018081C holds (index, value) halfword pairs ended by 0xFFFF;
                    // if the first index is already 0xFFFF, neither loop runs.
                    c.V1 = ps.ReadU16(c.A1);
                    c.V0 = 0xFFFF;
                    if (c.V1 != c.V0)
                    {
                        c.A2 = 0xFFFF;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = ps.ReadU16(c.A1);
                            c.A0 = ps.ReadU16(c.A1 + 2);
                            c.A1 = c.A1 + 4;
                            c.V1 = 0x80070000;
                            c.V1 = ps.ReadU32(c.V1 + 0x3084);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 + c.V1;
                            // Each value is written at the base pointer from 0x80073084 plus the
                            // index times 2.
                            ps.WriteU16(c.V0, (ushort)c.A0);
                            c.V0 = ps.ReadU16(c.A1);
                            if (c.V0 == c.A2)
                            {
                                break;
                            }
                            c.V0 = 0xFFFF;
                        }
                        c.V0 = 0xFFFF;
                        // A1 and V1 are reset to the list start, so the following loop walks the
                        // same entries again.
                        c.A1 = 0x80180000;
                        c.A1 += 0x081C;
                        c.V1 = ps.ReadU16(c.A1);
                    }
                    if (c.V1 != c.V0)
                    {
                        c.A2 = 0xFFFF;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = ps.ReadU16(c.A1);
                            c.A0 = ps.ReadU16(c.A1 + 2);
                            c.A1 = c.A1 + 4;
                            c.V1 = 0x80070000;
                            c.V1 = ps.ReadU32(c.V1 + 0x3084);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 + c.V1;
                            ps.WriteU16(c.V0, (ushort)c.A0);
                            c.V0 = ps.ReadU16(c.A1);
                        } while (c.V0 != c.A2);
                    }
                    // Only the record with 3 at offset 48 takes this path, advancing its step once
                    // the list writes are done.
                    AdvanceStep();
                    break;

                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }

        // Restores registers in the reverse roles of the prologue and pops the 40-byte frame.
        c.RA = ps.ReadU32(c.SP + 32);
        c.S3 = ps.ReadU32(c.SP + 28);
        c.S2 = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP += 40;
    }

    /// <summary>
    /// Steps through hits on the record at A0: step 0 initializes, 1 waits for a hit, 2 spawns a
    /// record and counts the hit, and 3 counts down.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBreakableWall_rtop(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 32;
        ps.WriteU32(c.SP + 16, c.S0);
        // S0 holds the record pointer for the whole method, and the prologue saves S0, S1 and RA
        // in a 32-byte frame.
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 24, c.RA);
        ps.WriteU32(c.SP + 20, c.S1);
        c.V1 = ps.ReadU16(c.S0 + 44);
        c.V0 = 1;
        bool checkHit = false;
        if (c.V1 == c.V0)
        {
            // Step 1 goes straight to the hit check at the end.
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            checkHit = true;
        }
        else
        {
            // The signed test is exact here because the step is an unsigned halfword; steps above
            // 3 match no branch and do nothing.
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.A0 = 0x80180000;
                    c.A0 += 0x05C0;
                    c.RA = 0x801A1170;
                    // Calls InitializeEntity_rtop with A0 = 0x801805C0, then sets fields 86, 70,
                    // 71, 16, 18 and 60.
                    InitializeEntity_rtop(c, m);
                    c.V1 = ps.ReadU16(c.S0 + 48);
                    c.V0 = 15;
                    ps.WriteU16(c.S0 + 86, (ushort)c.V0);
                    c.V0 = 8;
                    ps.WriteU8(c.S0 + 70, (byte)c.V0);
                    c.V0 = 24;
                    ps.WriteU8(c.S0 + 71, (byte)c.V0);
                    c.V0 = 8;
                    ps.WriteU16(c.S0 + 16, (ushort)c.V0);
                    c.V0 = 2;
                    ps.WriteU16(c.S0 + 18, 0);
                    ps.WriteU16(c.S0 + 60, (ushort)c.V0);
                    c.V0 = 0x80040000;
                    // Reads the flag at 0x8003BE85 when offset 48 is nonzero, and the one at
                    // 0x8003BE84 otherwise.
                    if (c.V1 != 0)
                    {
                        c.V0 = ps.ReadU8(c.V0 - 0x417B);
                    }
                    else
                    {
                        c.V0 = ps.ReadU8(c.V0 - 0x417C);
                    }
                    // Turns the flag into 0 or 0xFFFFFFFF and masks it with 3. T0 ends up 0 when
                    // clear and 3 when set, selecting the source 0x801808BC or 0x801808C2.
                    c.V0 = (0u < c.V0) ? 1u : 0u;
                    c.V0 = 0u - c.V0;
                    c.T0 = c.V0 & 3;
                    c.V0 = c.T0 << 1;
                    c.V1 = 0x80180000;
                    c.V1 += 0x08BC;
                    c.A3 = c.V0 + c.V1;
                    c.V0 = ps.ReadU16(c.S0 + 48);
                    if (c.V0 != 0)
                    {
                        c.A1 = 0x0AE7;
                    }
                    else
                    {
                        // The starting index is 0x0AE7 when offset 48 is nonzero, and 0x1AE7
                        // otherwise.
                        c.A1 = 0x1AE7;
                    }
                    c.A2 = 0;
                    // Writes three halfwords to consecutive indices spaced 0x80 apart; from 0x1AE7
                    // these are 0x1AE7, 0x1A67 and 0x19E7.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = c.A1 << 1;
                        c.A1 = c.A1 - 0x80;
                        c.A2 = c.A2 + 1;
                        c.V1 = 0x80070000;
                        c.V1 = ps.ReadU32(c.V1 + 0x3084);
                        c.A0 = ps.ReadU16(c.A3);
                        c.V0 = c.V0 + c.V1;
                        ps.WriteU16(c.V0, (ushort)c.A0);
                        c.V0 = ((int)c.A2 < 3) ? 1u : 0u;
                        c.A3 = c.A3 + 2;
                    } while (c.V0 != 0);
                    // When the flag was set, the record is passed to DestroyEntity_rtop. Otherwise
                    // it falls into the hit check in the same call.
                    if (c.T0 != 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801A1230;
                        DestroyEntity_rtop(c, m);
                    }
                    else
                    {
                        checkHit = true;
                    }
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x27A8;
                    c.A1 = c.A0 + 0x1780;
                    c.V1 = ps.ReadU16(c.S0 + 86);
                    c.V0 = ps.ReadU32(c.S0 + 132);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + 1;
                    // Offset 132 is a 32-bit hit count and offset 86 is incremented alongside it.
                    ps.WriteU32(c.S0 + 132, c.V0);
                    ps.WriteU16(c.S0 + 86, (ushort)c.V1);
                    c.RA = 0x801A1284;
                    // Calls AllocEntity_rtop with A0 = 0x8007D858 and A1 = 0x8007EFD8, and S1
                    // receives the result.
                    AllocEntity_rtop(c, m);
                    c.S1 = c.V0;
                    c.A0 = 0x00000002;
                    // A zero result skips creation, but the step still advances and the hit still
                    // counts.
                    if (c.S1 != 0)
                    {
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.RA = 0x801A129C;
                        // Calls CreateEntityFromEntity_rtop with A0 = 2, this record as A1 and the
                        // new record as A2. The child gets 0x13 at offset 48 and this record's
                        // offset-36 value plus 1.
                        CreateEntityFromEntity_rtop(c, m);
                        c.V0 = 0x00000013;
                        ps.WriteU16(c.S1 + 48, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.S0 + 36);
                        c.V0 = c.V0 + 1;
                        ps.WriteU16(c.S1 + 36, (ushort)c.V0);
                    }
                    c.V0 = ps.ReadU16(c.S0 + 44);
                    c.V1 = 0x00000020;
                    // Loads 32 into the countdown at offset 128 and moves the step to 3.
                    ps.WriteU32(c.S0 + 128, c.V1);
                    c.V1 = ps.ReadU32(c.S0 + 132);
                    c.V0 = c.V0 + 1;
                    ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                    c.V0 = 3;
                    // The third hit sets the flag chosen by offset 48, which is the same flag read
                    // at initialization.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = ps.ReadU16(c.S0 + 48);
                        if (c.V0 != 0)
                        {
                            c.V0 = 1;
                            c.At = 0x80040000;
                            ps.WriteU8(c.At - 0x417B, (byte)c.V0);
                        }
                        else
                        {
                            c.V0 = 1;
                            c.At = 0x80040000;
                            ps.WriteU8(c.At - 0x417C, (byte)c.V0);
                        }
                        c.A3 = 0x80180000;
                        // Always copies from 0x801808C2, the same entry that initialization
                        // selects once the flag is set.
                        c.A3 += 0x08C2;
                        c.V0 = ps.ReadU16(c.S0 + 48);
                        if (c.V0 != 0)
                        {
                            c.A1 = 0x0AE7;
                        }
                        else
                        {
                            c.A1 = 0x1AE7;
                        }
                        c.A2 = 0;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = c.A1 << 1;
                            c.A1 = c.A1 - 0x80;
                            c.A2 = c.A2 + 1;
                            c.V1 = 0x80070000;
                            c.V1 = ps.ReadU32(c.V1 + 0x3084);
                            c.A0 = ps.ReadU16(c.A3);
                            c.V0 = c.V0 + c.V1;
                            ps.WriteU16(c.V0, (ushort)c.A0);
                            c.V0 = ((int)c.A2 < 3) ? 1u : 0u;
                            c.A3 = c.A3 + 2;
                        } while (c.V0 != 0);
                        c.V1 = ps.ReadU16(c.S0 + 48);
                        c.V0 = 12;
                        ps.WriteU16(c.S0 + 38, (ushort)c.V0);
                        c.V0 = 0x801B0000;
                        c.V0 = c.V0 - 0x6F58;
                        // Stores 12 at offset 38 and 0x801A90A8 at offset 40.
                        ps.WriteU32(c.S0 + 40, c.V0);
                        // Clearing offsets 44, 46, 80 and 82 sends the record back to step 0.
                        ps.WriteU16(c.S0 + 44, 0);
                        ps.WriteU16(c.S0 + 46, 0);
                        ps.WriteU16(c.S0 + 80, 0);
                        ps.WriteU16(c.S0 + 82, 0);
                        // Offset 48 is toggled between 0 and 1, so the next initialization reads
                        // the other flag and uses the other starting index.
                        if (c.V1 != 0)
                        {
                            ps.WriteU16(c.S0 + 48, 0);
                        }
                        else
                        {
                            c.V0 = 1;
                            ps.WriteU16(c.S0 + 48, (ushort)c.V0);
                        }
                    }
                }
                else
                {
                    c.V0 = 3;
                    if (c.V1 == c.V0)
                    {
                        // Counts down the 32-bit value at offset 128; from 32 it takes 32 calls to
                        // return to step 1.
                        c.V0 = ps.ReadU32(c.S0 + 128);
                        c.V0 = c.V0 - 1;
                        ps.WriteU32(c.S0 + 128, c.V0);
                        if (c.V0 == 0)
                        {
                            c.V0 = 1;
                            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                        }
                    }
                }
            }
        }

        if (checkHit)
        {
            // A nonzero byte at offset 72 calls PlaySfxPositional_rtop with A0 = 0x0644 and
            // advances the step, so step 0 moves to 1 and step 1 moves to 2.
            c.V0 = ps.ReadU8(c.S0 + 72);
            if (c.V0 != 0)
            {
                c.A0 = 0x0644;
                c.RA = 0x801A1250;
                PlaySfxPositional_rtop(c, m);
                c.V0 = ps.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        }

        // Restores S0, S1 and RA and pops the 32-byte frame.
        c.RA = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP += 32;
    }
}
