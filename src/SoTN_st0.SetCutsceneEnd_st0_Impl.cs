/*
 * Runs the stage's cutscene script and updates cutscene portrait entries, working on emulated
 * registers in CpuContext and on PlayStation memory at fixed addresses. SetCutsceneEnd_st0_Impl
 * stores a script pointer at 0x801C250C, zeroes the counter at 0x801C250A and sets the flag at
 * 0x801C2508. CutsceneRun_st0_Impl then advances that counter once per call and executes every
 * record whose time has been reached. Script opcodes destroy or respawn entities in the table at
 * 0x800762D8, and set or test bits of the word at 0x801C257C.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using Recompiled.Translation;

namespace Recompiled
{
    public static partial class SoTN_st0
    {
/// <summary>
/// Sets up the pointer, counter and run flag that CutsceneRun_st0_Impl reads and updates on each
/// later call.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SetCutsceneEnd_st0_Impl(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;

    // The stored pointer is A0 plus 0x100000, so 0x800A0000 becomes 0x801A0000.
    c.V0 = 0x100000;
    c.A0 = c.A0 + c.V0;
    c.V0 = 1;
    c.At = 0x801C0000;
    mem.WriteU32(c.At + 0x250C, c.A0);
    c.At = 0x801C0000;
    mem.WriteU16(c.At + 0x250A, 0);
    c.At = 0x801C0000;
    mem.WriteU16(c.At + 0x2508, (ushort)(c.V0));
}

/// <summary>
/// When PreHook.Run returns false the body is skipped; otherwise the _Impl version runs with the
/// same context.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void CutsceneRun_st0(CpuContext c, IMemory m)
{
    if (!PreHook.Run(ScriptFunctions_st0.CutsceneRun_st0, c, m))
    {
        return;
    }

    CutsceneRun_st0_Impl(c, m);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void CutsceneRun_st0_Impl(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;

    // S0 to S2 and RA are saved in a 32-byte frame because the loop keeps the script pointer in
    // S1, the constant 1 in S2 and an entity address in S0 across DestroyEntity_st0 calls.
    c.SP = c.SP - 32;
    c.A0 = 0x801C0000;
    c.A0 = c.A0 + 0x250A;
    mem.WriteU32(c.SP + 28, c.RA);
    mem.WriteU32(c.SP + 24, c.S2);
    mem.WriteU32(c.SP + 20, c.S1);
    mem.WriteU32(c.SP + 16, c.S0);
    c.V0 = mem.ReadU16(c.A0);
    c.V0 = c.V0 + 1;
    mem.WriteU16(c.A0, (ushort)(c.V0));
    c.V1 = mem.ReadU16(c.A0);
    c.V0 = 0xFFFE;
    // Only a counter of 0xFFFF passes this unsigned test; the run flag is then cleared and no
    // record runs.
    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
    if (c.V0 != 0)
    {
        c.S1 = c.A0 + 2;
        c.At = 0x801C0000;
        mem.WriteU16(c.At + 0x2508, 0);
    }
    else
    {
        // S1 addresses the script pointer just after the counter, so S1 - 2 reads the counter.
        c.S1 = c.A0 + 2;
        c.S2 = 1;
        while (true)
        {
            Interrupts.Poll(c, m); // Interrupt Poll
            c.A1 = mem.ReadU32(c.S1);
            c.V1 = mem.ReadU16(c.S1 - 2);
            // Each record starts with a big-endian 16-bit time: bytes 0x01 and 0x2C give 300.
            c.V0 = c.A1 + 1;
            mem.WriteU32(c.S1, c.V0);
            c.A0 = mem.ReadU8(c.A1);
            c.A2 = c.A1 + 2;
            mem.WriteU32(c.S1, c.A2);
            c.V0 = mem.ReadU8(c.A1 + 0x1);
            c.A0 = c.A0 << 8;
            c.V0 = c.V0 | c.A0;
            // While the counter is below the record time, the pointer goes back to the record
            // start and the loop ends, so the record is tested again next call.
            c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
            if (c.V1 != 0)
            {
                c.V0 = c.A1 + 3;
                Interrupts.Poll(c, m); // Interrupt Poll
                mem.WriteU32(c.S1, c.A1);
                break;
            }
            c.V0 = c.A1 + 3;
            mem.WriteU32(c.S1, c.V0);
            // The opcode follows the time; opcode 1 falls through to the code after this if-else.
            c.V1 = mem.ReadU8(c.A1 + 2);
            if (c.V1 == c.S2)
            {
                c.V0 = (uint)(c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    // Opcode 0 destroys the entity in slot byte 3, then fills it from five more
                    // bytes: offset 38, offset 40 from a table, and values at offsets 2 and 6,
                    // making a 9-byte record.
                    if (c.V1 == 0)
                    {
                        c.V0 = c.A1 + 4;
                        mem.WriteU32(c.S1, c.V0);
                        c.V1 = mem.ReadU8(c.A1 + 0x3);
                        // The shifts compute slot * 188 (2, 3, 48, 47, 188 times), so slot 2 gives
                        // 0x800762D8 + 376 = 0x80076450.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80070000;
                        c.V1 = c.V1 + 0x62D8;
                        c.S0 = c.V0 + c.V1;
                        c.A0 = c.S0;
                        c.RA = 0x801A8F74;
                        DestroyEntity_st0(c, m);
                        // Each operand is read through the stored pointer, which is bumped by one,
                        // so the pointer ends past the record.
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.V1);
                        mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.S0 + 38);
                        c.V0 = c.V0 << 2;
                        c.At = 0x80180000;
                        c.At = c.At + c.V0;
                        // The byte at offset 38 indexes 32-bit words at 0x801804B8; the entry goes
                        // to offset 40.
                        c.V0 = mem.ReadU32(c.At + 0x4B8);
                        mem.WriteU32(c.S0 + 40, c.V0);
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.V1);
                        // The first byte is shifted by 4 and OR'd with the next: 0x12 and 0x05
                        // give 0x125.
                        c.V0 = c.V0 << 4;
                        mem.WriteU16(c.S0 + 2, (ushort)(c.V0));
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.V1);
                        c.V1 = mem.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU16(c.S0 + 2, (ushort)(c.V0));
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.V1);
                        c.V0 = c.V0 << 4;
                        mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.V1);
                        c.V1 = mem.ReadU16(c.S0 + 6);
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
                        continue;
                    }
                    c.V0 = c.A1 + 4;
                    continue;
                }
                // Opcode 2 tests the bit whose number is byte 3 of the record, where the pointer
                // now points.
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    c.V0 = 0x801C0000;
                    c.V0 = mem.ReadU32(c.V0 + 0x250C);
                    c.V1 = 0x801C0000;
                    c.V1 = mem.ReadU32(c.V1 + 0x257C);
                    c.V0 = mem.ReadU8(c.V0);
                    c.V0 = c.V1 >> (int)(c.V0 & 31);
                    c.V0 = c.V0 & 0x1;
                    if (c.V0 == 0)
                    {
                        // With the bit clear, the pointer is stored as record start plus 2 and the
                        // loop stops for this call.
                        c.V0 = c.A1 + 4;
                        Interrupts.Poll(c, m); // Interrupt Poll
                        mem.WriteU32(c.S1, c.A2);
                        break;
                    }
                    c.V0 = c.A1 + 4;
                    mem.WriteU32(c.S1, c.V0);
                    c.V0 = mem.ReadU8(c.A1 + 0x3);
                    // With the bit set, the pointer moves past the record and the bit is cleared;
                    // bit 3 ands the word with 0xFFFFFFF7.
                    c.V0 = c.S2 << (int)(c.V0 & 31);
                    c.V0 = ~((uint)(0) | c.V0);
                    c.V0 = c.V0 & c.V1;
                    c.At = 0x801C0000;
                    mem.WriteU32(c.At + 0x257C, c.V0);
                    continue;
                }
                c.V0 = 3;
                // Opcode 3 sets the bit numbered by byte 3 and continues.
                if (c.V1 == c.V0)
                {
                    c.V0 = c.A1 + 4;
                    mem.WriteU32(c.S1, c.V0);
                    c.V0 = mem.ReadU8(c.A1 + 0x3);
                    c.V1 = 0x801C0000;
                    c.V1 = mem.ReadU32(c.V1 + 0x257C);
                    c.V0 = c.S2 << (int)(c.V0 & 31);
                    c.V0 = c.V0 | c.V1;
                    c.At = 0x801C0000;
                    mem.WriteU32(c.At + 0x257C, c.V0);
                    continue;
                }
                // For other opcodes the pointer stays at record start plus 3.
                c.V0 = c.A1 + 4;
                continue;
            }
            // Opcode 1 moves the pointer to record start plus 4 and destroys the entity in slot
            // byte 3, using the same 188-byte stride.
            c.V0 = c.A1 + 4;
            mem.WriteU32(c.S1, c.V0);
            c.V0 = mem.ReadU8(c.A1 + 0x3);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 0x80070000;
            c.V0 = c.V0 + 0x62D8;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801A9070;
            DestroyEntity_st0(c, m);
        }
    }
    c.RA = mem.ReadU32(c.SP + 28);
    c.S2 = mem.ReadU32(c.SP + 24);
    c.S1 = mem.ReadU32(c.SP + 20);
    c.S0 = mem.ReadU32(c.SP + 16);
    c.SP = c.SP + 32;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void ScaleCutsceneAvatar_st0(CpuContext c, IMemory m)
{
    if (!PreHook.Run(ScriptFunctions_st0.ScaleCutsceneAvatar_st0, c, m))
    {
        return;
    }

    ScaleCutsceneAvatar_st0_Impl(c, m);
}

/// <summary>
/// A0 is an amount; the short at 0x801C24DA selects one of five pointers at 0x801C24E4.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void ScaleCutsceneAvatar_st0_Impl(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;

    c.V0 = 0x801C0000;
    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x24DA);
    // The index is the value plus one, reduced by subtracting 5 until below 5: 6 gives 7 then 2.
    // Negative values stay as they are; the two lines after the loop cancel.
    c.A3 = c.V0 + 1;
    c.V0 = (uint)((int)c.A3 < 0x5 ? 1 : 0);
    if (c.V0 == 0)
    {
        c.A3 = c.A3 - 5;
        while (true)
        {
            Interrupts.Poll(c, m); // Interrupt Poll
            c.V0 = (uint)((int)c.A3 < 0x5 ? 1 : 0);
            if (c.V0 != 0)
            {
                break;
            }
            c.A3 = c.A3 - 5;
        }
        c.A3 = c.A3 - 5;
        c.A3 = c.A3 + 5;
    }
    // A nonzero u16 at offset 0x2E of the object pointed to by the word at 0x8006C3B8 skips the
    // update of the chosen entry.
    c.V0 = 0x80070000;
    c.V0 = mem.ReadU32(c.V0 - 0x3C48);
    c.V0 = mem.ReadU16(c.V0 + 0x2E);
    if (c.V0 != 0)
    {
        c.V1 = 0;
    }
    else
    {
        c.V1 = 0;
        c.V0 = c.A3 << 2;
        c.At = 0x801C0000;
        c.At = c.At + c.V0;
        // The entry's byte at 0x19 drops by A0 and its byte at 0xD rises by A0, both 8-bit: 0x10
        // and 0x20 with A0 = 4 become 0x0C and 0x24.
        c.A1 = mem.ReadU32(c.At + 0x24E4);
        c.V0 = mem.ReadU8(c.A1 + 0x19);
        c.V0 = c.V0 - c.A0;
        mem.WriteU8(c.A1 + 0x19, (byte)(c.V0));
        c.V0 = mem.ReadU8(c.A1 + 0xD);
        c.V1 = mem.ReadU8(c.A1 + 0x19);
        c.V0 = c.A0 + c.V0;
        // When the byte at 0x19 reaches 0, the gating u16 is made nonzero and 8 is written at
        // offset 0x32.
        if (c.V1 != 0)
        {
            mem.WriteU8(c.A1 + 0xD, (byte)(c.V0));
        }
        else
        {
            mem.WriteU8(c.A1 + 0xD, (byte)(c.V0));
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
            c.V1 = mem.ReadU16(c.V0 + 0x2E);
            c.V1 = c.V1 + 1;
            mem.WriteU16(c.V0 + 0x2E, (ushort)(c.V1));
            c.V0 = 8;
            mem.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
        }
        c.V1 = 0;
    }
    // The loop subtracts the low byte of A0 from the u16 at 0xA of each of the five entries except
    // the chosen one.
    c.A0 = c.A0 & 0xFF;
    c.A2 = 0x801C0000;
    c.A2 = c.A2 + 0x24E4;
    while (true)
    {
        Interrupts.Poll(c, m); // Interrupt Poll
        if (c.V1 != c.A3)
        {
            c.A1 = mem.ReadU32(c.A2);
            c.V0 = mem.ReadU16(c.A1 + 0xA);
            c.V0 = c.V0 - c.A0;
            mem.WriteU16(c.A1 + 0xA, (ushort)(c.V0));
        }
        c.V1 = c.V1 + 1;
        c.V0 = (uint)((int)c.V1 < 0x5 ? 1 : 0);
        if (c.V0 == 0)
        {
            break;
        }
        c.A2 = c.A2 + 4;
    }
    c.A2 = c.A2 + 4;
    c.V1 = 0x801C0000;
    c.V1 = c.V1 + 0x24DC;
    // The u16 at 0x801C24DC is incremented on every call.
    c.V0 = mem.ReadU16(c.V1);
    c.V0 = c.V0 + 1;
    mem.WriteU16(c.V1, (ushort)(c.V0));
}

/// <summary>
/// Runs ST0_EntityCutscene_Impl unless PreHook.Run returns false.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void ST0_EntityCutscene(CpuContext c, IMemory m)
{
    if (!PreHook.Run(ScriptFunctions_st0.ST0_EntityCutscene, c, m))
    {
        return;
    }

    ST0_EntityCutscene_Impl(c, m);
}
    }
}
