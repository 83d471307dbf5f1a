/*
 * Three routines work on 188-byte records in emulated memory, using a CpuContext register set and
 * a PSMemory view, and each saves RA and any S registers it uses in a stack frame. The update
 * routine walks records 68 through 143 from 0x800765C8. It publishes the current record's address
 * in a global word and calls a handler chosen by the halfword at +38. It then flags the record or
 * passes it on, depending on range tests and flag bits. It finishes by ticking a byte counter and
 * may clear a field in the same records. The factory routine fills a record from GetFreeEntity_bo4
 * with fields copied from a source record.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled;

public static partial class SoTN_bo4
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PrintDummySet_bo4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Reserves a 24-byte frame and keeps RA at SP+16, because loading the fixed return address
        // for the call overwrites the caller's RA, which is reloaded before the frame is released.
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.RA);
        // A0 is built as an upper half plus an offset, giving 0x801B4548, which is FntPrint's
        // first argument.
        c.A0 = 2149253120 /* 0x801B0000 */;
        c.A0 = c.A0 + 17736 /* 0x4548 */;
        c.RA = 2149359620 /* 0x801CA004 */;
        SoTN_main.FntPrint(c, m);
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801CA014(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32;
        c.V0 = 2147942400 /* 0x80070000 */;
        c.V0 = c.V0 + 26056 /* 0x65C8 */;
        mem.WriteU32(c.SP + 16, c.S0);
        // S0 is the record pointer and S1 the index from 68; the loop runs while S1 < 144, so 76
        // records 188 bytes apart are visited.
        c.S0 = c.V0;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = 68 /* 0x44 */;
        mem.WriteU32(c.SP + 24, c.RA);
        c.At = 2147942400 /* 0x80070000 */;
        // The word at 0x80070000 - 15432 holds the current record address and is advanced by 188
        // alongside S0 on every pass.
        mem.WriteU32(c.At - 15432, c.V0);
        while (true)
        {
            Poll(c, m);
            c.V0 = 16 /* 0x10 */;
            if (c.S1 == c.V0)
            {
                c.V0 = mem.ReadU16(c.S0 + 38);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)((int)c.V0 << 2);
                    goto L0;
                }
                c.V0 = (uint)((int)c.V0 << 2);
                c.At = 2149384192 /* 0x801D0000 */;
                mem.WriteU16(c.At + 19896, (ushort)0);
            }
            c.V0 = mem.ReadU16(c.S0 + 38);
            // A zero halfword at +38 skips the record, so only the index is incremented.
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.V0 << 2);
                goto L2;
            }
            // A nonzero value times 4 indexes a word table at 0x801813D0; value 3 reads the
            // handler address from 0x801813DC.
            c.V0 = (uint)((int)c.V0 << 2);
            L0:
            c.At = 2149056512 /* 0x80180000 */;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 5072);
            c.A0 = c.S0;
            c.RA = 2149359752 /* 0x801CA088 */;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = 2147942400 /* 0x80070000 */;
            // S0 is reloaded from the global after the handler, so the checks below and the stride
            // continue from whatever address the global holds then.
            c.S0 = mem.ReadU32(c.S0 - 15432);
            c.V0 = mem.ReadU16(c.S0 + 38);
            if (c.V0 == 0)
            {
                c.V1 = 268435456 /* 0x10000000 */;
            }
            else
            {
                c.V1 = 268435456 /* 0x10000000 */;
                c.V0 = mem.ReadU32(c.S0 + 52);
                c.V0 = c.V0 & c.V1;
                // When bit 0x10000000 of the word at +52 is clear, the record must pass two range
                // tests.
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    // Adding 32 and masking to 16 bits accepts 0xFFE0..0xFFFF and 0..288: 0xFFF0
                    // becomes 16 and passes, 300 becomes 332 and fails. The halfword at +6 is
                    // tested the same way with 16 and 273, accepting 0xFFF0..0xFFFF and 0..256.
                    c.V0 = c.V0 + 32;
                    c.V0 = c.V0 & 65535;
                    c.V0 = c.V0 < 321 ? 1U : 0;
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V0 = c.V0 + 16;
                        c.V0 = c.V0 & 65535;
                        c.V0 = c.V0 < 273 ? 1U : 0;
                        if (c.V0 != 0) goto L1;
                    }
                    // A record that fails either test goes to the routine at 0x801B9DD4 and skips
                    // the flag updates; S1 is incremented here because the jump bypasses the
                    // shared increment.
                    c.A0 = c.S0;
                    c.RA = 2149359864 /* 0x801CA0F8 */;
                    Dispatcher.Call(c, m, 2149293524 /* 0x801B9DD4 */);
                    c.S1 = c.S1 + 1;
                    goto L3;
                }
                L1:
                c.V0 = mem.ReadU32(c.S0 + 52);
                c.V1 = 536870912 /* 0x20000000 */;
                c.V0 = c.V0 & c.V1;
                // Bit 0x20000000 calls BO4_UpdateAnim with A0 = 0 and A1 = 0x8018136C.
                if (c.V0 != 0)
                {
                    c.A1 = 2149056512 /* 0x80180000 */;
                    c.A1 = c.A1 + 4972 /* 0x136C */;
                    c.A0 = 0;
                    c.RA = 2149359908 /* 0x801CA124 */;
                    BO4_UpdateAnim(c, m);
                }
                // Records that pass the tests, or carry 0x10000000, get bit 0x01000000 set in the
                // word at +52.
                c.V0 = mem.ReadU32(c.S0 + 52);
                c.V1 = 16777216 /* 0x1000000 */;
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S0 + 52, c.V0);
            }
            L2:
            c.S1 = c.S1 + 1;
            L3:
            c.V0 = 2147942400 /* 0x80070000 */;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V0 = c.V0 + 188 /* 0xBC */;
            c.At = 2147942400 /* 0x80070000 */;
            mem.WriteU32(c.At - 15432, c.V0);
            c.V0 = (int)c.S1 < 144 ? 1U : 0;
            if (c.V0 == 0)
            {
                break;
            }
            c.S0 = c.S0 + 188 /* 0xBC */;
        }
        c.S0 = c.S0 + 188 /* 0xBC */;
        c.V0 = 2149384192 /* 0x801D0000 */;
        // The counter byte at 0x801D0000 + 15692 is left unchanged when zero.
        c.V0 = mem.ReadU8(c.V0 + 15692);
        if (c.V0 == 0)
        {
            c.V0 = c.V0 + 255;
        }
        else
        {
            // Adding 255 and storing a byte decrements it: 3 gives 258, stored as 2. Bit 0 of the
            // sum matches the stored value's parity, so the call happens only when the new count
            // is odd, for example 2 stored as 1.
            c.V0 = c.V0 + 255;
            c.At = 2149384192 /* 0x801D0000 */;
            mem.WriteU8(c.At + 15692, (byte)c.V0);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.A1 = 2149384192 /* 0x801D0000 */;
                c.A1 = mem.ReadU8(c.A1 + 15696);
                c.V0 = 2147745792 /* 0x80040000 */;
                c.V0 = mem.ReadU32(c.V0 - 14360);
                c.A2 = 2149384192 /* 0x801D0000 */;
                c.A2 = mem.ReadU8(c.A2 + 15700);
                c.A3 = 2149384192 /* 0x801D0000 */;
                c.A3 = mem.ReadU8(c.A3 + 15704);
                c.A0 = 1;
                c.RA = 2149360044 /* 0x801CA1AC */;
                // Calls the pointer read from 0x80040000 - 14360, with A0 = 1 and the bytes at
                // +15696, +15700 and +15704 as A1 to A3.
                Dispatcher.Call(c, m, c.V0);
            }
        }
        c.V0 = 2149384192 /* 0x801D0000 */;
        c.V0 = mem.ReadU32(c.V0 + 19836);
        c.V1 = 786432 /* 0x000C0000 */;
        // If bit 0x40000 or 0x80000 is set, the routine prints from 0x801B4554 and then zeroes the
        // halfword at +60 in the same 68..143 records.
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0)
        {
            c.A0 = 2149253120 /* 0x801B0000 */;
            c.A0 = c.A0 + 17748 /* 0x4554 */;
            c.S1 = 68 /* 0x44 */;
            c.RA = 2149360084 /* 0x801CA1D4 */;
            SoTN_main.FntPrint(c, m);
            c.S0 = 2147942400 /* 0x80070000 */;
            c.S0 = c.S0 + 26056 /* 0x65C8 */;
            while (true)
            {
                Poll(c, m);
                mem.WriteU16(c.S0 + 60, (ushort)0);
                c.S1 = c.S1 + 1;
                c.V0 = (int)c.S1 < 144 ? 1U : 0;
                if (c.V0 == 0)
                {
                    break;
                }
                c.S0 = c.S0 + 188 /* 0xBC */;
            }
            c.S0 = c.S0 + 188 /* 0xBC */;
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO4_CreateEntFactoryFromEntity(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // A0, the source record, is kept in S1 and A1, a packed value, in S2 so both survive the
        // calls.
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        // GetFreeEntity_bo4 gets 68 and 80; a zero result leaves V0 = 0 as the return value.
        c.A0 = 68 /* 0x44 */;
        c.A1 = 80 /* 0x50 */;
        mem.WriteU32(c.SP + 28, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        c.RA = 2149360176 /* 0x801CA230 */;
        GetFreeEntity_bo4(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.V0 = 0;
        }
        else
        {
            c.V0 = 0;
            c.A0 = c.S0;
            c.RA = 2149360196 /* 0x801CA244 */;
            // The new record first goes through the routine at 0x801B9DD4, the same one the update
            // loop uses for out-of-range records, before its fields are filled.
            Dispatcher.Call(c, m, 2149293524 /* 0x801B9DD4 */);
            c.V0 = 1;
            // A nonzero +38 is what makes the update loop dispatch a record, here through table
            // entry 1 at 0x801813D4.
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            // The source address is kept at +140, and the words at +0 and +4 and the halfwords at
            // +20 and +36 are copied.
            mem.WriteU32(c.S0 + 140, c.S1);
            c.V0 = mem.ReadU32(c.S1);
            mem.WriteU32(c.S0, c.V0);
            c.V0 = mem.ReadU32(c.S1 + 4);
            mem.WriteU32(c.S0 + 4, c.V0);
            c.V1 = mem.ReadU16(c.S1 + 20);
            // V0 keeps the new record's address as the return value.
            c.V0 = c.S0;
            mem.WriteU16(c.V0 + 20, (ushort)c.V1);
            c.A0 = mem.ReadU16(c.S1 + 36);
            // A1 is split: its low 12 bits go to +48 and bits 16 to 23 become the high byte of
            // +160, so 0x00AB0123 gives 0x123 and 0xAB00.
            c.V1 = c.S2 & 4095;
            mem.WriteU16(c.V0 + 48, (ushort)c.V1);
            c.V1 = c.S2 >> 8;
            c.V1 = c.V1 & 65280;
            mem.WriteU16(c.V0 + 160, (ushort)c.V1);
            mem.WriteU16(c.V0 + 36, (ushort)c.A0);
        }
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
