/*
 * Runs a step-by-step state machine for the object whose address arrives in A0, plus a helper that
 * drives a single record through a setup step and then a motion step. TE5_EntityBloodSplatter
 * picks its work from the halfword at object offset 44. State 0 calls TE5_InitializeEntity. State
 * 1 gets an index through a function pointer and looks up a 52-byte table entry. State 2 claims up
 * to two records through TE5_FindFirstUnkPrim2 and fills them in. State 3 updates both records on
 * each call and counts calls at offset 128. Both methods follow the MIPS convention on CpuContext:
 * arguments in A0/A1, result in V0, and S0, S1 and RA saved in a stack frame and restored on exit.
 * Each record holds a pointer at offset 0 to a second structure, and the code edits that
 * structure's fields.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_te5
{
    /// <summary>
    /// Handles one step for the object in A0, which is kept in S1 for the whole call because the
    /// nested calls overwrite A0. States above 3 fall through every branch and change nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_EntityBloodSplatter(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Opens a 32-byte frame. S1, RA and S0 are saved here because this method overwrites all
        // three, and the caller expects them back when it returns.
        c.SP -= 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        // Reads the state halfword. It is zero-extended, so the signed "< 2" test further down
        // never sees a negative value.
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 /*slt*/ ? 1 : 0);
            // Passes the arguments 4 and 8 to a function whose address is read from the word at
            // 0x80040000 - 0x394C. Dispatcher.Call jumps to that address, and the result comes
            // back in V0.
            c.A0 = 4;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x394C);
            c.A1 = 8;
            c.RA = 0x801CFB5C;
            Dispatcher.Call(c, m, c.V0);  // jalr
            // Sign-extends the low 16 bits of the result. A returned 0xFFFF becomes -1, which
            // matches the 0xFFFFFFFF compare below.
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            // A result of -1 hands the object to the routine at 0x801C16F0, and the state stays at
            // 1.
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                c.A0 = c.S1;
                c.RA = 0x801CFFBC;
                Dispatcher.Call(c, m, 0x801C16F0u);  // jal
            }
            else
            {
                // Multiplies the index by 52 through shifts and adds: ((A1*2 + A1)*4 + A1)*4. For
                // example, A1 = 2 gives 6, then 24, then 26, then 104. So S0 points to entry A1 of
                // a 52-byte-stride table based at 0x80086A9C.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6A9C;
                c.S0 = c.V0 + c.V1;
                c.A0 = mem.ReadU16(c.S1 + 44);
                c.V0 = mem.ReadU32(c.S1 + 52);
                c.V1 = 0x800000u;
                // Stores the index at offset 100 and the entry address at offset 124. State 2
                // later passes offset 124 to TE5_FindFirstUnkPrim2.
                mem.WriteU32(c.S1 + 100, c.A1);
                mem.WriteU32(c.S1 + 124, c.S0);
                c.A0 = c.A0 + 1;
                // Sets bit 0x800000 in the flags word at offset 52, keeping its other bits, then
                // moves the state from 1 to 2.
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S1 + 52, c.V0);
                mem.WriteU16(c.S1 + 44, (ushort)c.A0);
            }
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 /*slt*/ ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    // Calls TE5_InitializeEntity with A0 = 0x8018077C and the object still in S1.
                    // This method does not change the state halfword on this path.
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x77C;
                    c.RA = 0x801CFB3C;
                    TE5_InitializeEntity(c, m);  // bal
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    // Asks TE5_FindFirstUnkPrim2 for a record, using the table entry saved at
                    // offset 124 and the argument 2. A zero result means none was found, and setup
                    // for the first record is skipped.
                    c.A0 = mem.ReadU32(c.S1 + 124);
                    c.A1 = 2;
                    c.RA = 0x801CFBC0;
                    TE5_FindFirstUnkPrim2(c, m);  // bal
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = c.S0;
                    }
                    else
                    {
                        c.A0 = c.S0;
                        // Saves the first record at offset 140. State 3 reads it back from there
                        // on every call.
                        mem.WriteU32(c.S1 + 140, c.S0);
                        c.RA = 0x801CFBD4;
                        TE5_UnkPolyFunc2(c, m);  // bal
                        c.V1 = 48;
                        mem.WriteU8(c.S0 + 13, (byte)c.V1) /*sb*/;
                        mem.WriteU8(c.S0 + 37, (byte)c.V1) /*sb*/;
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = 26;
                        mem.WriteU16(c.S0 + 26, (ushort)c.V0) /*sh*/;
                        c.V0 = 439;
                        mem.WriteU16(c.S0 + 14, (ushort)c.V0) /*sh*/;
                        c.V0 = 80;
                        mem.WriteU8(c.S0 + 12, (byte)c.V0) /*sb*/;
                        mem.WriteU8(c.S0 + 24, (byte)c.V0) /*sb*/;
                        c.V0 = 64;
                        mem.WriteU8(c.S0 + 36, (byte)c.V0) /*sb*/;
                        mem.WriteU8(c.S0 + 48, (byte)c.V0) /*sb*/;
                        mem.WriteU8(c.S0 + 25, (byte)c.V0) /*sb*/;
                        mem.WriteU8(c.S0 + 49, (byte)c.V0) /*sb*/;
                        c.V0 = 96;
                        mem.WriteU8(c.V1 + 42, (byte)c.V0) /*sb*/;
                        c.V1 = mem.ReadU32(c.S0);
                        // Copies the object's halfwords at offsets 2 and 6 into the linked
                        // structure's offsets 20 and 10.
                        c.V0 = mem.ReadU16(c.S1 + 2);
                        mem.WriteU16(c.V1 + 20, (ushort)c.V0) /*sh*/;
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = mem.ReadU16(c.S1 + 6);
                        mem.WriteU16(c.V1 + 10, (ushort)c.V0) /*sh*/;
                        c.V0 = mem.ReadU32(c.S0);
                        c.V1 = 16;
                        mem.WriteU16(c.V0 + 28, (ushort)c.V1) /*sh*/;
                        c.V0 = mem.ReadU32(c.S0);
                        mem.WriteU16(c.V0 + 30, (ushort)c.V1) /*sh*/;
                        c.V1 = mem.ReadU32(c.S0);
                        // Stores 0xFFFFA000, which is -0x6000 as a signed word, at linked offset
                        // 16. State 3 adds 0xC00 to it on each call, so it reaches 0 after 8
                        // calls.
                        c.V0 = 0xFFFFA000u;
                        mem.WriteU32(c.V1 + 16, c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 20);
                        // The object's halfword at offset 20 picks the sign. Zero gives -0xA000
                        // (0xFFFF6000) at offset 12, 0xFE00 (-512) at offset 26, and 4 taken off
                        // offset 20. Non-zero gives +0xA000, +512, and 4 added.
                        if (c.V0 == 0)
                        {
                            c.V0 = 0xA000u;
                            c.V1 = 0xFFFF0000u;
                            c.V0 = mem.ReadU32(c.S0);
                            c.V1 = c.V1 | 0x6000;
                            mem.WriteU32(c.V0 + 12, c.V1);
                            c.V1 = mem.ReadU32(c.S0);
                            c.V0 = 0xFFFFFE00u;
                            mem.WriteU16(c.V1 + 26, (ushort)c.V0) /*sh*/;
                            c.V1 = mem.ReadU32(c.S0);
                            c.V0 = mem.ReadU16(c.V1 + 20);
                            c.V0 = c.V0 - 4;
                        }
                        else
                        {
                            c.V0 = 0xA000u;
                            c.V1 = mem.ReadU32(c.S0);
                            mem.WriteU32(c.V1 + 12, c.V0);
                            c.V1 = mem.ReadU32(c.S0);
                            c.V0 = 512;
                            mem.WriteU16(c.V1 + 26, (ushort)c.V0) /*sh*/;
                            c.V1 = mem.ReadU32(c.S0);
                            c.V0 = mem.ReadU16(c.V1 + 20);
                            c.V0 = c.V0 + 4;
                        }
                        // V1 still holds the linked structure from either branch, so the adjusted
                        // offset-20 value goes back into the same place it was read from.
                        mem.WriteU16(c.V1 + 20, (ushort)c.V0) /*sh*/;
                        // Record offset 50 gets 6, and record offset 38 gets the object's offset
                        // 36 plus 2.
                        c.V0 = mem.ReadU16(c.S1 + 36);
                        c.V1 = 6;
                        mem.WriteU16(c.S0 + 50, (ushort)c.V1) /*sh*/;
                        c.V0 = c.V0 + 2;
                        mem.WriteU16(c.S0 + 38, (ushort)c.V0) /*sh*/;
                    }
                    // Claims a second record with the same arguments. A zero result again skips
                    // its setup.
                    c.A0 = mem.ReadU32(c.S1 + 124);
                    c.A1 = 2;
                    c.RA = 0x801CFCF0;
                    TE5_FindFirstUnkPrim2(c, m);  // bal
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = c.S0;
                    }
                    else
                    {
                        c.A0 = c.S0;
                        // Saves the second record at offset 144. State 3 reads it from there.
                        mem.WriteU32(c.S1 + 144, c.S0);
                        c.RA = 0x801CFD04;
                        TE5_UnkPolyFunc2(c, m);  // bal
                        c.V1 = 64;
                        mem.WriteU8(c.S0 + 25, (byte)c.V1) /*sb*/;
                        mem.WriteU8(c.S0 + 49, (byte)c.V1) /*sb*/;
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = 26;
                        mem.WriteU16(c.S0 + 26, (ushort)c.V0) /*sh*/;
                        c.V0 = 439;
                        mem.WriteU16(c.S0 + 14, (ushort)c.V0) /*sh*/;
                        c.V0 = 32;
                        mem.WriteU8(c.S0 + 12, (byte)c.V0) /*sb*/;
                        mem.WriteU8(c.S0 + 24, (byte)c.V0) /*sb*/;
                        mem.WriteU8(c.S0 + 36, (byte)0) /*sb*/;
                        mem.WriteU8(c.S0 + 48, (byte)0) /*sb*/;
                        mem.WriteU8(c.S0 + 13, (byte)c.V0) /*sb*/;
                        mem.WriteU8(c.S0 + 37, (byte)c.V0) /*sb*/;
                        c.V0 = mem.ReadU16(c.S1 + 2);
                        mem.WriteU16(c.V1 + 20, (ushort)c.V0) /*sh*/;
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = mem.ReadU16(c.S1 + 6);
                        mem.WriteU16(c.V1 + 10, (ushort)c.V0) /*sh*/;
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = 8;
                        mem.WriteU16(c.V1 + 28, (ushort)c.V0) /*sh*/;
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = 16;
                        mem.WriteU16(c.V1 + 30, (ushort)c.V0) /*sh*/;
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = 128;
                        mem.WriteU8(c.V1 + 42, (byte)c.V0) /*sb*/;
                        c.V1 = mem.ReadU32(c.S0);
                        // The second record's linked structure starts at -0x8000 at offset 16, and
                        // its offset 42 byte starts at 128.
                        c.V0 = 0xFFFF8000u;
                        mem.WriteU32(c.V1 + 16, c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 20);
                        // This mirrors the first record's branch but with ±0xC000 at offset 12
                        // (0xFFFF4000 when offset 20 is zero) and ±512 at offset 26. Offset 20 is
                        // not shifted here.
                        if (c.V0 == 0)
                        {
                            c.V0 = 0xC000u;
                            c.V1 = 0xFFFF0000u;
                            c.V0 = mem.ReadU32(c.S0);
                            c.V1 = c.V1 | 0x4000;
                            mem.WriteU32(c.V0 + 12, c.V1);
                            c.V1 = mem.ReadU32(c.S0);
                            c.V0 = 0xFFFFFE00u;
                        }
                        else
                        {
                            c.V0 = 0xC000u;
                            c.V1 = mem.ReadU32(c.S0);
                            mem.WriteU32(c.V1 + 12, c.V0);
                            c.V1 = mem.ReadU32(c.S0);
                            c.V0 = 512;
                        }
                        mem.WriteU16(c.V1 + 26, (ushort)c.V0) /*sh*/;
                        c.V0 = mem.ReadU16(c.S1 + 36);
                        c.V1 = 6;
                        mem.WriteU16(c.S0 + 50, (ushort)c.V1) /*sh*/;
                        c.V0 = c.V0 + 2;
                        mem.WriteU16(c.S0 + 38, (ushort)c.V0) /*sh*/;
                    }
                    // Moves to state 3 even if one or both records were missing.
                    c.V0 = mem.ReadU16(c.S1 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S1 + 44, (ushort)c.V0) /*sh*/;
                }
                else
                {
                    c.V0 = 3;
                    if (c.V1 == c.V0)
                    {
                        // Updates the first record through TE5_UnkPrimHelper.
                        c.S0 = mem.ReadU32(c.S1 + 140);
                        c.A0 = c.S0;
                        c.RA = 0x801CFE04;
                        TE5_UnkPrimHelper(c, m);  // bal
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x37AC);
                        // Bit 0 of the word at 0x80040000 - 0x37AC picks the branch. When it is
                        // set, linked offsets 28 and 30 each grow by 1 and record offset 14
                        // becomes 439. Otherwise offset 14 becomes 365.
                        c.V0 = c.V0 & 1;
                        if (c.V0 != 0)
                        {
                            c.V1 = mem.ReadU32(c.S0);
                            c.V0 = mem.ReadU16(c.V1 + 28);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.V1 + 28, (ushort)c.V0) /*sh*/;
                            c.V1 = mem.ReadU32(c.S0);
                            c.V0 = mem.ReadU16(c.V1 + 30);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.V1 + 30, (ushort)c.V0) /*sh*/;
                            c.V0 = 439;
                        }
                        else
                        {
                            c.V0 = 365;
                        }
                        mem.WriteU16(c.S0 + 14, (ushort)c.V0) /*sh*/;
                        c.V0 = mem.ReadU32(c.S0);
                        c.V1 = mem.ReadU32(c.V0 + 16);
                        // Adds 0xC00 to the signed word at linked offset 16 on each call.
                        c.V1 = c.V1 + 0xC00;
                        mem.WriteU32(c.V0 + 16, c.V1);
                        c.V0 = mem.ReadU16(c.S1 + 20);
                        // Moves linked offset 26 by 0x18 a call: up when object offset 20 is
                        // non-zero, down when it is zero.
                        if (c.V0 != 0)
                        {
                            c.V1 = mem.ReadU32(c.S0);
                            c.V0 = mem.ReadU16(c.V1 + 26);
                            c.V0 = c.V0 + 0x18;
                        }
                        else
                        {
                            c.V1 = mem.ReadU32(c.S0);
                            c.V0 = mem.ReadU16(c.V1 + 26);
                            c.V0 = c.V0 - 0x18;
                        }
                        mem.WriteU16(c.V1 + 26, (ushort)c.V0) /*sh*/;
                        c.V1 = mem.ReadU32(c.S0);
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0x1AA0;
                        c.V0 = mem.ReadU8(c.V1 + 42);
                        c.A1 = c.S0;
                        // Adding 0xFE to the byte takes 2 off it modulo 256. For example, 128 goes
                        // to 126, and 1 wraps to 0xFF, since nothing clamps it here.
                        c.V0 = c.V0 + 0xFE;
                        mem.WriteU8(c.V1 + 42, (byte)c.V0) /*sb*/;
                        c.RA = 0x801CFED0;
                        // Passes the record to TE5_UpdateAnimation with A0 = 0x80181AA0. A zero
                        // result sends the record to func_801DD650.
                        TE5_UpdateAnimation(c, m);  // bal
                        if (c.V0 == 0)
                        {
                            c.A0 = c.S0;
                            c.RA = 0x801CFEE0;
                            func_801DD650(c, m);  // bal
                        }
                        // Updates the second record, which grows linked offsets 28 and 30 by 2
                        // each call.
                        c.S0 = mem.ReadU32(c.S1 + 144);
                        c.A0 = c.S0;
                        c.RA = 0x801CFEEC;
                        TE5_UnkPrimHelper(c, m);  // bal
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = mem.ReadU16(c.V1 + 28);
                        c.V0 = c.V0 + 2;
                        mem.WriteU16(c.V1 + 28, (ushort)c.V0) /*sh*/;
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = mem.ReadU16(c.V1 + 30);
                        c.V0 = c.V0 + 2;
                        mem.WriteU16(c.V1 + 30, (ushort)c.V0) /*sh*/;
                        // When the record's byte at offset 19 is 4 or more, linked offset 30 is
                        // set back to 16. Below 4 it keeps growing.
                        c.V0 = mem.ReadU8(c.S0 + 19);
                        c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = 16;
                        }
                        else
                        {
                            c.V0 = 16;
                            c.V1 = mem.ReadU32(c.S0);
                            mem.WriteU16(c.V1 + 30, (ushort)c.V0) /*sh*/;
                        }
                        c.V0 = mem.ReadU32(c.S0);
                        c.V1 = mem.ReadU8(c.V0 + 42);
                        // Takes 3 off the byte at linked offset 42, modulo 256. Any result from
                        // 0xF1 up can only come from wrapping past zero: 2 - 3 gives 0xFF, 0 - 3
                        // gives 0xFD. Such a result is clamped to 0.
                        c.V1 = c.V1 + 0xFD;
                        mem.WriteU8(c.V0 + 42, (byte)c.V1) /*sb*/;
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = mem.ReadU8(c.V1 + 42);
                        c.V0 = (uint)(c.V0 < 0xF1 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            mem.WriteU8(c.V1 + 42, (byte)0) /*sb*/;
                        }
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0x1AB8;
                        c.A1 = c.S0;
                        c.RA = 0x801CFF84;
                        // Runs TE5_UpdateAnimation with A0 = 0x80181AB8 on the second record. A
                        // zero result sends the record to func_801DD650.
                        TE5_UpdateAnimation(c, m);  // bal
                        if (c.V0 == 0)
                        {
                            c.A0 = c.S0;
                            c.RA = 0x801CFF94;
                            func_801DD650(c, m);  // bal
                        }
                        // Reads the call counter at offset 128 and sign-extends it. The
                        // incremented value is stored in both branches.
                        c.V0 = mem.ReadU16(c.S1 + 128);
                        c.V1 = c.V0 + 1;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 0x81 /*slt*/ ? 1 : 0);
                        // Only when the count before the increment is 0x81 (129) or more is the
                        // object handed to the routine at 0x801C16F0.
                        if (c.V0 != 0)
                        {
                            mem.WriteU16(c.S1 + 128, (ushort)c.V1) /*sh*/;
                        }
                        else
                        {
                            mem.WriteU16(c.S1 + 128, (ushort)c.V1) /*sh*/;
                            c.A0 = c.S1;
                            c.RA = 0x801CFFBC;
                            Dispatcher.Call(c, m, 0x801C16F0u);  // jal
                        }
                    }
                }
            }
        }
        // Restores RA, S1 and S0 from the frame and releases its 32 bytes. The caller gets back
        // the values saved at entry.
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Drives the record in A0 using a state byte at offset 36 of its linked structure. State 0
    /// sets the record up and moves it to state 1. State 1 moves the linked offset-16 word each
    /// call until it passes 0x20000. Other values do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CFFD4_te5(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Opens a 24-byte frame holding S0 and RA, since S0 carries the record across the nested
        // calls.
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = mem.ReadU8(c.V0 + 36);
        if (c.V1 == 0)
        {
            c.V0 = 1;
            c.V0 = 18;
            mem.WriteU16(c.S0 + 26, (ushort)c.V0) /*sh*/;
            c.V0 = 365;
            mem.WriteU16(c.S0 + 14, (ushort)c.V0) /*sh*/;
            c.V0 = 80;
            mem.WriteU8(c.S0 + 12, (byte)c.V0) /*sb*/;
            c.V1 = mem.ReadU8(c.S0 + 12);
            c.V0 = 96;
            mem.WriteU8(c.S0 + 24, (byte)c.V0) /*sb*/;
            c.A0 = mem.ReadU8(c.S0 + 24);
            c.V0 = 239;
            mem.WriteU8(c.S0 + 25, (byte)c.V0) /*sb*/;
            mem.WriteU8(c.S0 + 13, (byte)c.V0) /*sb*/;
            c.V0 = 255;
            mem.WriteU8(c.S0 + 49, (byte)c.V0) /*sb*/;
            mem.WriteU8(c.S0 + 37, (byte)c.V0) /*sb*/;
            c.V0 = mem.ReadU32(c.S0);
            mem.WriteU8(c.S0 + 36, (byte)c.V1) /*sb*/;
            c.V1 = 16;
            mem.WriteU8(c.S0 + 48, (byte)c.A0) /*sb*/;
            mem.WriteU16(c.V0 + 28, (ushort)c.V1) /*sh*/;
            c.V0 = mem.ReadU32(c.S0);
            mem.WriteU16(c.V0 + 30, (ushort)c.V1) /*sh*/;
            // Loads a pointer from the word at 0x80070000 - 0x3D94. That structure's halfwords at
            // offsets 2 and 6 are copied into linked offsets 20 and 10.
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3D94);
            c.A0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 2);
            mem.WriteU16(c.A0 + 20, (ushort)c.V0) /*sh*/;
            c.A0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 6);
            mem.WriteU16(c.A0 + 10, (ushort)c.V0) /*sh*/;
            c.V0 = mem.ReadU16(c.V1 + 20);
            // A non-zero halfword at offset 20 of that structure takes 8 off linked offset 20.
            // Zero adds 8.
            if (c.V0 != 0)
            {
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V1 + 20);
                c.V0 = c.V0 - 8;
            }
            else
            {
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V1 + 20);
                c.V0 = c.V0 + 8;
            }
            mem.WriteU16(c.V1 + 20, (ushort)c.V0) /*sh*/;
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU8(c.V1 + 40);
            // A non-zero byte at linked offset 40 stores +0x4000 at offset 12. Zero stores
            // 0xFFFFC000, which is -0x4000.
            if (c.V0 != 0)
            {
                c.V0 = 0x4000u;
            }
            else
            {
                c.V0 = 0x4000u;
                c.V0 = 0xFFFFC000u;
            }
            mem.WriteU32(c.V1 + 12, c.V0);
            c.V1 = mem.ReadU32(c.S0);
            // Starts linked offset 16 at -0x20000 (0xFFFE0000) and offset 42 at 128.
            c.V0 = 0xFFFE0000u;
            mem.WriteU32(c.V1 + 16, c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 128;
            mem.WriteU8(c.V1 + 42, (byte)c.V0) /*sb*/;
            // Re-reads the same pointer. Record offset 38 gets that structure's offset 36 plus 1,
            // and record offset 50 gets 2.
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3D94);
            c.V0 = mem.ReadU16(c.V0 + 36);
            c.V1 = 2;
            mem.WriteU16(c.S0 + 50, (ushort)c.V1) /*sh*/;
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 38, (ushort)c.V0) /*sh*/;
            // Moves the state byte to 1, so the next call takes the motion branch.
            c.V0 = 1;
            mem.WriteU8(c.V1 + 36, (byte)c.V0) /*sb*/;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.A0 = c.S0;
                c.RA = 0x801D0140;
                // Updates the record through TE5_UnkPrimHelper, then adds 0x2000 to linked offset
                // 16.
                TE5_UnkPrimHelper(c, m);  // bal
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU32(c.V1 + 16);
                c.V0 = c.V0 + 0x2000;
                mem.WriteU32(c.V1 + 16, c.V0);
                c.V0 = mem.ReadU32(c.S0);
                c.V1 = mem.ReadU32(c.V0 + 16);
                c.V0 = 0x20000;
                // This is a signed compare against 0x20000. Starting from -0x20000, 32 calls bring
                // the value to exactly 0x20000, which does not trigger. The 33rd call reaches
                // 0x22000 and sends the record to func_801DD650.
                c.V0 = (uint)((int)c.V0 < (int)c.V1 /*slt*/ ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801D017C;
                    func_801DD650(c, m);  // bal
                }
            }
        }
        // Restores RA and S0 and releases the 24-byte frame.
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
