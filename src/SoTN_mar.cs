/*
 * Runs a timed cutscene script and updates a set of five linked records, working only through the
 * register fields of a CpuContext and reads and writes on memory cast to PSMemory.
 * SetCutsceneEnd_mar stores a script pointer taken from A0, zeroes a 16-bit counter and sets a
 * 16-bit flag to 1. On each call, CutsceneRun_mar increments that counter and runs every script
 * entry whose two-byte time has been reached, stopping at the first entry that is not yet due or
 * at an opcode 2 wait on a clear bit. The pointer, the counter, the flag and a 32-bit bit-flag
 * word sit at fixed addresses below 0x801a0000, so SetCutsceneEnd_mar must run before
 * CutsceneRun_mar reads a meaningful pointer. ScaleCutsceneAvatar_mar moves byte and halfword
 * fields in records reached through a five-entry pointer table.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_mar
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetCutsceneEnd_mar(CpuContext c, IMemory m)
    {
        // When PreHook.Run returns false the _Impl body is skipped and the call returns with
        // registers and memory as they stand; the same guard fronts every entry point below.
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_mar.SetCutsceneEnd_mar, c, m)) return;
        SetCutsceneEnd_mar_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetCutsceneEnd_mar_Impl(CpuContext c, IMemory m)
    {
        var ms = (PSMemory)m;
        // Adds 0x100000 to the incoming A0 and stores the sum as the script pointer at
        // 0x801a0000-0x514c. The counter at -0x514e is reset so that each entry's time is counted
        // from this call, and the halfword at -0x5150 stays 1 until CutsceneRun_mar clears it.
        c.V0 = 0x100000u;
        c.A0 = c.A0 + c.V0;
        c.V0 = 0x1u;
        c.At = 0x801a0000u;
        ms.WriteU32(c.At - 0x514c, c.A0);
        c.At = 0x801a0000u;
        ms.WriteU16(c.At - 0x514e, 0x0);
        c.At = 0x801a0000u;
        ms.WriteU16(c.At - 0x5150, (ushort)c.V0);
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneRun_mar(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_mar.CutsceneRun_mar, c, m)) return;
        CutsceneRun_mar_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneRun_mar_Impl(CpuContext c, IMemory m)
    {
        var ms = (PSMemory)m;
        // Reserves 0x20 bytes of stack and saves RA, S0, S1 and S2, which the loop overwrites;
        // both exit paths restore them at the end.
        c.SP = c.SP - 0x20;
        c.A0 = 0x801a0000u;
        c.A0 = c.A0 - 0x514e;
        ms.WriteU32(c.SP + 0x1c, c.RA);
        ms.WriteU32(c.SP + 0x18, c.S2);
        ms.WriteU32(c.SP + 0x14, c.S1);
        ms.WriteU32(c.SP + 0x10, c.S0);
        // The counter is incremented and read back as 16 bits, so only a post-increment value of
        // 0xffff ends the script: 0xfffe becomes 0xffff and clears the flag at -0x5150, while
        // 0xffff wraps to 0 and the script keeps running.
        c.V0 = ms.ReadU16(c.A0);
        c.V0 = c.V0 + 0x1u;
        ms.WriteU16(c.A0, (ushort)c.V0);
        c.V1 = ms.ReadU16(c.A0);
        c.V0 = 0xfffe;
        c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
        if (c.V0 != 0u)
        {
            // S1 addresses the script pointer word, which sits two bytes after the counter.
            c.S1 = c.A0 + 0x2;
            c.At = 0x801a0000u;
            ms.WriteU16(c.At - 0x5150, 0x0);
        }
        else
        {
            c.S1 = c.A0 + 0x2;
            c.S2 = 0x1u;
            while (true)
            {
                // Interrupts.Poll is called once per entry and again just before each break out of
                // the loop.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Each entry begins with a big-endian 16-bit time, e.g. bytes 0x01 0x2c give 300;
                // the stored pointer is moved past these two bytes before the comparison.
                c.A1 = ms.ReadU32(c.S1);
                c.V1 = ms.ReadU16(c.S1 - 0x2);
                c.V0 = c.A1 + 0x1u;
                ms.WriteU32(c.S1, c.V0);
                c.A0 = ms.ReadU8(c.A1);
                c.A2 = c.A1 + 0x2u;
                ms.WriteU32(c.S1, c.A2);
                c.V0 = ms.ReadU8(c.A1 + 0x1);
                c.A0 = c.A0 << 0x8;
                c.V0 = c.V0 | c.A0;
                c.V1 = (uint)((c.V1 < c.V0) ? 1 : 0);
                // Counter below the entry time: the pointer is put back on the entry's first byte
                // so the same entry is tested again on the next call.
                if (c.V1 != 0u)
                {
                    c.V0 = c.A1 + 0x3u;
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    ms.WriteU32(c.S1, c.A1);
                    break;
                }
                // The byte after the time is the opcode, and the pointer now sits past it.
                c.V0 = c.A1 + 0x3u;
                ms.WriteU32(c.S1, c.V0);
                c.V1 = ms.ReadU8(c.A1 + 0x2);
                if (c.V1 == c.S2)
                {
                    // Opcode 1: the next byte indexes 188-byte records at 0x800762d8 (index*3,
                    // shifted left 4, minus index, shifted left 2, so index 2 gives 0x80076450).
                    // That record address goes to DestroyEntity_mar in A0, and the entry is four
                    // bytes long.
                    c.V0 = (uint)(((int)c.V1 < (int)0x2) ? 1 : 0);
                    c.V0 = c.A1 + 0x4u;
                    ms.WriteU32(c.S1, c.V0);
                    c.V0 = ms.ReadU8(c.A1 + 0x3);
                    c.A0 = c.V0 << 0x1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 0x4;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 << 0x2;
                    c.V0 = 0x80070000u;
                    c.V0 = c.V0 + 0x62d8;
                    c.A0 = c.A0 + c.V0;
                    c.RA = 0x8018b6b0u;
                    DestroyEntity_mar(c, m);
                    continue;
                }
                c.V0 = (uint)(((int)c.V1 < (int)0x2) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    // Opcode 0 calls DestroyEntity_mar on the same indexed record and then reads
                    // five more bytes. One byte goes into the halfword at +0x26 and picks a word
                    // from the table at 0x8018030c for +0x28. Two pairs are packed as
                    // (first<<4)|second into the halfwords at +0x2 and +0x6, e.g. 0x12,0x05 gives
                    // 0x125. The whole entry is nine bytes.
                    if (c.V1 == 0u)
                    {
                        c.V0 = c.A1 + 0x4u;
                        ms.WriteU32(c.S1, c.V0);
                        c.V1 = ms.ReadU8(c.A1 + 0x3);
                        c.V0 = c.V1 << 0x1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 0x4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 0x2;
                        c.V1 = 0x80070000u;
                        c.V1 = c.V1 + 0x62d8;
                        c.S0 = c.V0 + c.V1;
                        c.A0 = c.S0;
                        c.RA = 0x8018b5b4u;
                        DestroyEntity_mar(c, m);
                        c.V1 = ms.ReadU32(c.S1);
                        c.V0 = c.V1 + 0x1u;
                        ms.WriteU32(c.S1, c.V0);
                        c.V0 = ms.ReadU8(c.V1);
                        ms.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                        // +0x26 is read back as a halfword before indexing, so the table offset is
                        // the stored byte times 4.
                        c.V0 = ms.ReadU16(c.S0 + 0x26);
                        c.V0 = c.V0 << 0x2;
                        c.At = 0x80180000u;
                        c.At = c.At + c.V0;
                        c.V0 = ms.ReadU32(c.At + 0x30c);
                        ms.WriteU32(c.S0 + 0x28, c.V0);
                        c.V1 = ms.ReadU32(c.S1);
                        c.V0 = c.V1 + 0x1u;
                        ms.WriteU32(c.S1, c.V0);
                        c.V0 = ms.ReadU8(c.V1);
                        c.V0 = c.V0 << 0x4;
                        ms.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                        c.V1 = ms.ReadU32(c.S1);
                        c.V0 = c.V1 + 0x1u;
                        ms.WriteU32(c.S1, c.V0);
                        c.V0 = ms.ReadU8(c.V1);
                        c.V1 = ms.ReadU16(c.S0 + 0x2);
                        c.V0 = c.V0 | c.V1;
                        ms.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                        c.V1 = ms.ReadU32(c.S1);
                        c.V0 = c.V1 + 0x1u;
                        ms.WriteU32(c.S1, c.V0);
                        c.V0 = ms.ReadU8(c.V1);
                        c.V0 = c.V0 << 0x4;
                        ms.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                        c.V1 = ms.ReadU32(c.S1);
                        c.V0 = c.V1 + 0x1u;
                        ms.WriteU32(c.S1, c.V0);
                        c.V0 = ms.ReadU8(c.V1);
                        c.V1 = ms.ReadU16(c.S0 + 0x6);
                        c.V0 = c.V0 | c.V1;
                        ms.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                        continue;
                    }
                    c.V0 = c.A1 + 0x4u;
                    continue;
                }
                c.V0 = 0x2u;
                if (c.V1 == c.V0)
                {
                    // Opcode 2 waits on a bit: the byte after the opcode selects a bit, taken mod
                    // 32, of the word at 0x801a0000-0x50e0.
                    c.V0 = 0x3u;
                    c.V0 = 0x801a0000u;
                    c.V0 = ms.ReadU32(c.V0 - 0x514c);
                    c.V1 = 0x801a0000u;
                    c.V1 = ms.ReadU32(c.V1 - 0x50e0);
                    c.V0 = ms.ReadU8(c.V0);
                    c.V0 = c.V1 >> ((int)c.V0 & 0x1f);
                    c.V0 = c.V0 & 0x1u;
                    // Bit clear: the pointer is stored as the entry address plus 2, which is the
                    // opcode byte, and the run stops for this call.
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.A1 + 0x4u;
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        ms.WriteU32(c.S1, c.A2);
                        break;
                    }
                    c.V0 = c.A1 + 0x4u;
                    ms.WriteU32(c.S1, c.V0);
                    c.V0 = ms.ReadU8(c.A1 + 0x3);
                    // Bit set: the bit is cleared, e.g. bit 3 ANDs the word with 0xfffffff7, and
                    // the loop goes on to the next entry.
                    c.V0 = c.S2 << ((int)c.V0 & 0x1f);
                    c.V0 = ~(0u | c.V0);
                    c.V0 = c.V0 & c.V1;
                    c.At = 0x801a0000u;
                    ms.WriteU32(c.At - 0x50e0, c.V0);
                    continue;
                }
                c.V0 = 0x3u;
                if (c.V1 == c.V0)
                {
                    // Opcode 3 sets the selected bit in the same word, which is what lets a later
                    // opcode 2 on that bit proceed.
                    c.V0 = c.A1 + 0x4u;
                    ms.WriteU32(c.S1, c.V0);
                    c.V0 = ms.ReadU8(c.A1 + 0x3);
                    c.V1 = 0x801a0000u;
                    c.V1 = ms.ReadU32(c.V1 - 0x50e0);
                    c.V0 = c.S2 << ((int)c.V0 & 0x1f);
                    c.V0 = c.V0 | c.V1;
                    c.At = 0x801a0000u;
                    ms.WriteU32(c.At - 0x50e0, c.V0);
                    continue;
                }
                // Any other opcode leaves the pointer just past the opcode byte, so the next entry
                // is read from there.
                c.V0 = c.A1 + 0x4u;
            }
        }

        c.RA = ms.ReadU32(c.SP + 0x1c);
        c.S2 = ms.ReadU32(c.SP + 0x18);
        c.S1 = ms.ReadU32(c.SP + 0x14);
        c.S0 = ms.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ScaleCutsceneAvatar_mar(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_mar.ScaleCutsceneAvatar_mar, c, m)) return;
        ScaleCutsceneAvatar_mar_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ScaleCutsceneAvatar_mar_Impl(CpuContext c, IMemory m)
    {
        var ms = (PSMemory)m;
        c.V0 = 0x801a0000u;
        // The halfword at 0x801a0000-0x517e is read sign-extended. One is added and the sum is
        // reduced by repeated subtraction of 5, e.g. 7 gives 8 and then 3, which leaves a slot
        // 0..4 in A3 when the sum is non-negative.
        c.V0 = (uint)(short)ms.ReadU16(c.V0 - 0x517e);
        c.A3 = c.V0 + 0x1u;
        c.V0 = (uint)(((int)c.A3 < 0x5) ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.A3 = c.A3 - 0x5u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)(((int)c.A3 < 0x5) ? 1 : 0);
                if (c.V0 != 0u) break;
                c.A3 = c.A3 - 0x5u;
            }
            c.A3 = c.A3 - 0x5u;
            c.A3 = c.A3 + 0x5u;
        }

        c.V0 = 0x80070000u;
        // If the halfword at +0x2e of the record pointed to by the word at 0x80070000-0x3c48 is
        // nonzero, the selected slot's record is left alone.
        c.V0 = ms.ReadU32(c.V0 - 0x3c48);
        c.V0 = ms.ReadU16(c.V0 + 0x2e);
        if (c.V0 != 0u)
        {
            c.V1 = 0u;
        }
        else
        {
            c.V1 = 0u;
            c.V0 = c.A3 << 0x2;
            c.At = 0x801a0000u;
            c.At = c.At + c.V0;
            // The slot's record comes from the pointer table at 0x801a0000-0x5174. A0 is taken
            // from its byte at +0x19 and added to its byte at +0xd, both wrapping at 8 bits, e.g.
            // 5 and 10 with A0=2 become 3 and 12.
            c.A1 = ms.ReadU32(c.At - 0x5174);
            c.V0 = ms.ReadU8(c.A1 + 0x19);
            c.V0 = c.V0 - c.A0;
            ms.WriteU8(c.A1 + 0x19, (byte)c.V0);
            c.V0 = ms.ReadU8(c.A1 + 0xd);
            c.V1 = ms.ReadU8(c.A1 + 0x19);
            c.V0 = c.A0 + c.V0;
            if (c.V1 != 0u)
            {
                ms.WriteU8(c.A1 + 0xd, (byte)c.V0);
            }
            else
            {
                // When +0x19 reaches 0, the +0x2e halfword is incremented so that later calls skip
                // this block, and the record's halfword at +0x32 is set to 8.
                ms.WriteU8(c.A1 + 0xd, (byte)c.V0);
                c.V0 = 0x80070000u;
                c.V0 = ms.ReadU32(c.V0 - 0x3c48);
                c.V1 = ms.ReadU16(c.V0 + 0x2e);
                c.V1 = c.V1 + 0x1u;
                ms.WriteU16(c.V0 + 0x2e, (ushort)c.V1);
                c.V0 = 0x8u;
                ms.WriteU16(c.A1 + 0x32, (ushort)c.V0);
            }
            c.V1 = 0u;
        }

        // Masking A0 to its low byte matters only for the halfword subtraction below, since the
        // byte stores above already truncate.
        c.A0 = c.A0 & 0xff;
        c.A2 = 0x801a0000u;
        c.A2 = c.A2 - 0x5174;

        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // For slots 0 to 4, every slot except the selected one has the masked A0 subtracted
            // from its halfword at +0xa.
            if (c.V1 != c.A3)
            {
                c.A1 = ms.ReadU32(c.A2);
                c.V0 = ms.ReadU16(c.A1 + 0xa);
                c.V0 = c.V0 - c.A0;
                ms.WriteU16(c.A1 + 0xa, (ushort)c.V0);
            }
            c.V1 = c.V1 + 0x1u;
            c.V0 = (uint)(((int)c.V1 < 0x5) ? 1 : 0);
            if (c.V0 == 0u) break;
            c.A2 = c.A2 + 0x4u;
        }

        c.A2 = c.A2 + 0x4u;
        // Each call ends by incrementing the halfword at 0x801a0000-0x517c.
        c.V1 = 0x801a0000u;
        c.V1 = c.V1 - 0x517c;
        c.V0 = ms.ReadU16(c.V1);
        c.V0 = c.V0 + 0x1u;
        ms.WriteU16(c.V1, (ushort)c.V0);
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MAR_EntityCutscene(CpuContext c, IMemory m)
    {
        // Runs MAR_EntityCutscene_Impl unless PreHook.Run returns false.
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_mar.MAR_EntityCutscene, c, m)) return;
        MAR_EntityCutscene_Impl(c, m);
    }
}
