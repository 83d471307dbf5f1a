/*
 * Runs one step of a state machine for the object whose address arrives in A0, plus a second
 * routine that counts down a timer and picks the next step. func_us_801CA51C_no1 reads the step
 * halfword at offset 0x2E and uses it to index a word table at 0x801B497C. It runs the case
 * matching the loaded address, and most cases finish by incrementing that halfword so the next
 * call runs the next table entry. A byte counter at offset 0x88 spans several calls, and the
 * record address stored at offset 0x84 is written by one case and read or edited by others.
 * func_us_801CAD20_no1 lowers a halfword at 0x82 of the object whose pointer is stored at
 * 0x8006C3B8 and calls SetStep_no1 when it runs out. Both work only through CpuContext registers
 * and PSMemory, saving S registers and RA in a stack frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no1
{
    /// <summary>
    /// Advances the object at A0 by one step and leaves a result in V0. V0 is 1 when a claim call
    /// returns -1, when the polling case finds no flagged record, or when the 0x801CABF4 case
    /// finishes its count, and 0 otherwise. The object pointer stays in S2 for the whole call, so
    /// every offset below (0x2E step, 0x34 flags, 0x64 index, 0x84 record, 0x88 counter) is
    /// relative to it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801CA51C_no1(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is not a PSMemory.
        PSMemory _ps = (PSMemory)m;
        // Opens a 0x48-byte frame and saves S0–S3 and RA at 0x30–0x40; the reloads at the bottom
        // give them back to the caller on paths that reach the end.
        c.SP -= 0x48;
        _ps.WriteU32(c.SP + 0x38, c.S2);
        c.S2 = c.A0;
        _ps.WriteU32(c.SP + 0x40, c.RA);
        _ps.WriteU32(c.SP + 0x3C, c.S3);
        _ps.WriteU32(c.SP + 0x34, c.S1);
        _ps.WriteU32(c.SP + 0x30, c.S0);
        c.V1 = _ps.ReadU16(c.S2 + 0x2E);
        // Steps 0 to 20 select a table entry; a step of 21 or more skips all work and returns 0.
        c.V0 = c.V1 < 21 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            c.V0 = 0;
        }
        else
        {
            // The step is scaled by 4 because each table entry is a 32-bit address; the loaded
            // address, not the step, picks the case. Example: step 3 reads the word at 0x801B497C
            // + 12.
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At += c.V0;
            c.V0 = _ps.ReadU32(c.At + 0x497C);
            switch (c.V0)
            {
                // Claims a block of records, fills each record from a halfword parameter stream
                // chosen by the signed halfword at offset 0x56, then calls the function pointer at
                // 0x8003C7DC and advances the step.
                case 0x801CA564:
                    // The sign-extended index times 4 selects a word in the pointer table at
                    // 0x801A86BC (0x801B0000 − 0x7944); that word becomes S1, the stream cursor.
                    c.V0 = (uint)(short)_ps.ReadU16(c.S2 + 0x56);
                    c.A0 = 4;
                    c.V0 = c.V0 << 2;
                    c.At = 0x801B0000;
                    c.At += c.V0;
                    c.S1 = _ps.ReadU32(c.At - 0x7944);
                    // S3 keeps the halfword at 0x801809E6 for the whole loop; it is the base added
                    // to each record's offset-0xE value.
                    c.S3 = 0x80180000;
                    c.S3 = _ps.ReadU16(c.S3 + 0x9E6);
                    // The first stream halfword, doubled, becomes A1 for the claim call with A0 =
                    // 4. The callee is read from the pointer at 0x8003C7B8 on every call.
                    c.A1 = (uint)(short)_ps.ReadU16(c.S1);
                    c.V0 = 0x80040000;
                    c.V0 = _ps.ReadU32(c.V0 - 0x3848);
                    c.A1 = c.A1 << 1;
                    c.RA = 0x801CA59C;
                    Dispatcher.Call(c, m, c.V0);
                    // The result is sign-extended from its low 16 bits; -1 (0xFFFF) means nothing
                    // was claimed. The case then returns 1 without touching the step, so the same
                    // case runs again on the next call.
                    c.V0 = c.V0 << 16;
                    c.A1 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    if (c.A1 == c.V0)
                    {
                        c.V0 = c.A1 << 1;
                        Interrupts.Poll(c, m);
                        c.V0 = 1;
                        break;
                    }
                    // Multiplies the returned index n by 52 with shifts and adds: ((2n + n) << 2 +
                    // n) << 2. For n = 3 this gives 156, so the first record is at 0x80086FEC +
                    // 0x9C = 0x80087088.
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.S0 = c.V0 + c.V1;
                    // Steps past the first halfword, already used for the claim, onto the
                    // per-record data.
                    c.S1 = c.S1 + 2;
                    c.V0 = _ps.ReadU32(c.S2 + 0x34);
                    c.V1 = 0x800000;
                    // Stores the claimed index at 0x64 and the first record address at 0x84, and
                    // sets bit 0x800000 in the flag word at 0x34. The 0x801CAAAC and 0x801CABF4
                    // cases, and the growth branch of 0x801CAA10, dereference 0x84 with no zero
                    // check, so they need a record stored here first.
                    _ps.WriteU32(c.S2 + 0x64, c.A1);
                    _ps.WriteU32(c.S2 + 0x84, c.S0);
                    c.V0 = c.V0 | c.V1;
                    // A zero record address skips the loop; both branches store the updated flag
                    // word.
                    if (c.S0 == 0)
                    {
                        _ps.WriteU32(c.S2 + 0x34, c.V0);
                    }
                    else
                    {
                        _ps.WriteU32(c.S2 + 0x34, c.V0);
                        // Each pass fills one record at S0 and the object its first word points
                        // to. A record uses 11 stream halfwords; the first is stepped over, then
                        // come x offset, y offset, two sizes, a value added to S3, a value added
                        // to offset 0x5A, and four byte values. The loop ends when the link word
                        // is zero.
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = c.S0;
                            c.RA = 0x801CA5F4;
                            // UnkPolyFunc2_no1 receives the record in A0; all the field writes
                            // below happen after it returns.
                            UnkPolyFunc2_no1(c, m);
                            // The record's first word points to a second object; its 0x14 and 0xA
                            // halfwords take the position at S2 offsets 0x2 and 0x6 plus the
                            // stream offsets.
                            c.V0 = _ps.ReadU32(c.S0);
                            c.V1 = _ps.ReadU16(c.S2 + 0x2);
                            _ps.WriteU16(c.V0 + 0x14, (ushort)c.V1);
                            c.V0 = _ps.ReadU16(c.S2 + 0x14);
                            // A nonzero halfword at 0x14 of S2 reverses the sign of the x offset
                            // and of the half width added next, and swaps the targets of the first
                            // and third byte values below.
                            if (c.V0 == 0)
                            {
                                c.S1 = c.S1 + 2;
                                c.V0 = _ps.ReadU32(c.S0);
                                c.A0 = _ps.ReadU16(c.S1);
                                c.V1 = _ps.ReadU16(c.V0 + 0x14);
                                c.S1 = c.S1 + 2;
                                c.V1 = c.V1 + c.A0;
                            }
                            else
                            {
                                c.S1 = c.S1 + 2;
                                c.V0 = _ps.ReadU32(c.S0);
                                c.A0 = _ps.ReadU16(c.S1);
                                c.V1 = _ps.ReadU16(c.V0 + 0x14);
                                c.S1 = c.S1 + 2;
                                c.V1 = c.V1 - c.A0;
                            }
                            _ps.WriteU16(c.V0 + 0x14, (ushort)c.V1);
                            // The y offset is always added, whatever the 0x14 flag holds.
                            c.A0 = _ps.ReadU16(c.S1);
                            c.S1 = c.S1 + 2;
                            c.V0 = _ps.ReadU16(c.S2 + 0x6);
                            c.V1 = _ps.ReadU32(c.S0);
                            c.V0 = c.V0 + c.A0;
                            _ps.WriteU16(c.V1 + 0xA, (ushort)c.V0);
                            c.V1 = _ps.ReadU32(c.S0);
                            c.V0 = _ps.ReadU16(c.S1);
                            _ps.WriteU16(c.V1 + 0x1C, (ushort)c.V0);
                            c.V0 = _ps.ReadU16(c.S2 + 0x14);
                            if (c.V0 == 0)
                            {
                                c.S1 = c.S1 + 2;
                                c.A0 = _ps.ReadU32(c.S0);
                                c.V0 = _ps.ReadU16(c.A0 + 0x1C);
                                // Halves the signed size rounding toward zero: adding the sign bit
                                // before the arithmetic shift turns -5 into -4 >> 1 = -2, where a
                                // plain shift would give -3; 6 still gives 3.
                                c.V0 = c.V0 << 16;
                                c.V1 = (uint)((int)c.V0 >> 16);
                                c.V0 = c.V0 >> 31;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = _ps.ReadU16(c.A0 + 0x14);
                                c.V1 = (uint)((int)c.V1 >> 1);
                                c.V0 = c.V0 + c.V1;
                            }
                            else
                            {
                                c.S1 = c.S1 + 2;
                                c.A0 = _ps.ReadU32(c.S0);
                                c.V0 = _ps.ReadU16(c.A0 + 0x1C);
                                c.V0 = c.V0 << 16;
                                c.V1 = (uint)((int)c.V0 >> 16);
                                c.V0 = c.V0 >> 31;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = _ps.ReadU16(c.A0 + 0x14);
                                c.V1 = (uint)((int)c.V1 >> 1);
                                c.V0 = c.V0 - c.V1;
                            }
                            _ps.WriteU16(c.A0 + 0x14, (ushort)c.V0);
                            c.V1 = _ps.ReadU32(c.S0);
                            c.V0 = _ps.ReadU16(c.S1);
                            _ps.WriteU16(c.V1 + 0x1E, (ushort)c.V0);
                            c.A0 = _ps.ReadU32(c.S0);
                            c.V0 = _ps.ReadU16(c.A0 + 0x1E);
                            c.S1 = c.S1 + 2;
                            // Applies the same signed halving to the 0x1E size, which is always
                            // added to the y position at 0xA. Example: y 100 with size 20 gives
                            // 110.
                            c.V0 = c.V0 << 16;
                            c.V1 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.V0 >> 31;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = _ps.ReadU16(c.A0 + 0xA);
                            c.V1 = (uint)((int)c.V1 >> 1);
                            c.V0 = c.V0 + c.V1;
                            _ps.WriteU16(c.A0 + 0xA, (ushort)c.V0);
                            c.V0 = _ps.ReadU16(c.S1);
                            // Record halfword 0xE is S3 plus the stream value, plus 2 more when
                            // halfword 0x30 of S2 is nonzero. Example: S3 = 0x100 and value 4 give
                            // 0x104, or 0x106 with the flag.
                            c.V1 = c.S3 + c.V0;
                            _ps.WriteU16(c.S0 + 0xE, (ushort)c.V1);
                            c.V0 = _ps.ReadU16(c.S2 + 0x30);
                            if (c.V0 == 0)
                            {
                                c.S1 = c.S1 + 2;
                            }
                            else
                            {
                                c.S1 = c.S1 + 2;
                                c.V0 = c.V1 + 2;
                                _ps.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                            }
                            // Adds the stream value to halfword 0x5A of S2. The low 16 bits
                            // shifted right by 2 go to halfword 0x1A; bit 0 becomes A1 = 0 or 127
                            // (bit << 7 minus bit) and bit 1 becomes V1 = 0 or 127. Example: a sum
                            // of 0x1F gives 7, A1 = 127 and V1 = 127.
                            c.V1 = _ps.ReadU16(c.S2 + 0x5A);
                            c.V0 = _ps.ReadU16(c.S1);
                            c.S1 = c.S1 + 2;
                            c.V1 = c.V1 + c.V0;
                            c.A0 = c.V1 & 1;
                            c.V0 = c.A0 << 7;
                            c.A1 = c.V0 - c.A0;
                            c.V0 = c.V1 & 0xFFFF;
                            c.V0 = c.V0 >> 2;
                            c.V1 = c.V1 & 2;
                            c.V1 = c.V1 >> 1;
                            _ps.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                            c.V0 = c.V1 << 7;
                            c.A0 = _ps.ReadU16(c.S2 + 0x14);
                            // Each byte value is written to two byte fields. With the flag clear,
                            // the first goes to 0x24/0xC and the third to 0x30/0x18; with it set
                            // they swap, and the second always goes to 0x19/0xD. A1 is added to
                            // the first and third values and V1 to the second and fourth, with
                            // byte wrap: 200 + 127 stores 71.
                            if (c.A0 == 0)
                            {
                                c.V1 = c.V0 - c.V1;
                                c.V0 = _ps.ReadU8(c.S1);
                                c.S1 = c.S1 + 2;
                                c.V0 = c.V0 + c.A1;
                                _ps.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                _ps.WriteU8(c.S0 + 0xC, (byte)c.V0);
                                c.V0 = _ps.ReadU8(c.S1);
                                c.S1 = c.S1 + 2;
                                c.V0 = c.V0 + c.V1;
                                _ps.WriteU8(c.S0 + 0x19, (byte)c.V0);
                                _ps.WriteU8(c.S0 + 0xD, (byte)c.V0);
                                c.V0 = _ps.ReadU8(c.S1);
                                c.S1 = c.S1 + 2;
                                c.V0 = c.V0 + c.A1;
                                _ps.WriteU8(c.S0 + 0x30, (byte)c.V0);
                                _ps.WriteU8(c.S0 + 0x18, (byte)c.V0);
                            }
                            else
                            {
                                c.V1 = c.V0 - c.V1;
                                c.V0 = _ps.ReadU8(c.S1);
                                c.S1 = c.S1 + 2;
                                c.V0 = c.V0 + c.A1;
                                _ps.WriteU8(c.S0 + 0x30, (byte)c.V0);
                                _ps.WriteU8(c.S0 + 0x18, (byte)c.V0);
                                c.V0 = _ps.ReadU8(c.S1);
                                c.S1 = c.S1 + 2;
                                c.V0 = c.V0 + c.V1;
                                _ps.WriteU8(c.S0 + 0x19, (byte)c.V0);
                                _ps.WriteU8(c.S0 + 0xD, (byte)c.V0);
                                c.V0 = _ps.ReadU8(c.S1);
                                c.S1 = c.S1 + 2;
                                c.V0 = c.V0 + c.A1;
                                _ps.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                _ps.WriteU8(c.S0 + 0xC, (byte)c.V0);
                            }
                            // The fourth value goes to 0x31 and 0x25 without advancing S1, so the
                            // advance at the loop bottom or after the loop moves past it.
                            c.V0 = _ps.ReadU8(c.S1);
                            c.V0 = c.V0 + c.V1;
                            _ps.WriteU8(c.S0 + 0x31, (byte)c.V0);
                            _ps.WriteU8(c.S0 + 0x25, (byte)c.V0);
                            // Halfword 0x32 is fixed at 2, and 0x26 is halfword 0x24 of S2 plus 2.
                            c.V1 = _ps.ReadU16(c.S2 + 0x24);
                            c.V0 = 2;
                            _ps.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            c.V1 = c.V1 + 2;
                            _ps.WriteU16(c.S0 + 0x26, (ushort)c.V1);
                            // Finds the next record with two loads, the word at the record and
                            // then the word at that address; a zero result ends the loop.
                            c.S0 = _ps.ReadU32(c.S0);
                            c.S0 = _ps.ReadU32(c.S0);
                            if (c.S0 == 0)
                            {
                                break;
                            }
                            // Moves S1 off this record's last value; the next pass then steps over
                            // the first halfword of the next record.
                            c.S1 = c.S1 + 2;
                        }
                        c.S1 = c.S1 + 2;
                    }
                    // Calls the function pointer at 0x8003C7DC with A0 = 0x65B, then advances the
                    // step and returns 0.
                    c.V0 = 0x80040000;
                    c.V0 = _ps.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x65B;
                    c.RA = 0x801CA858;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = _ps.ReadU16(c.S2 + 0x2E);
                    c.V0 = c.V0 + 1;
                    _ps.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
                    c.V0 = 0;
                    break;
                // Walks the records from 0x84 and passes each one whose byte 0x2B has bit 3 set to
                // AxeKnightUnkFunc1_no1, recording a hit in V1. Returns 0 when at least one record
                // was flagged and 1 when none was, including an empty list; the step never
                // advances here.
                case 0x801CA860:
                    c.S0 = _ps.ReadU32(c.S2 + 0x84);
                    if (c.S0 == 0)
                    {
                        c.V1 = 0;
                    }
                    else
                    {
                        c.V1 = 0;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = _ps.ReadU8(c.S0 + 0x2B);
                            c.V0 = c.V0 & 8;
                            if (c.V0 != 0)
                            {
                                c.A0 = c.S0;
                                c.RA = 0x801CA88C;
                                AxeKnightUnkFunc1_no1(c, m);
                                c.V1 = 1;
                            }
                            c.S0 = _ps.ReadU32(c.S0);
                            c.S0 = _ps.ReadU32(c.S0);
                        } while (c.S0 != 0);
                    }
                    // V1 is set to 1 only after AxeKnightUnkFunc1_no1 returns, so the hit survives
                    // that call, and only its low byte decides the result.
                    c.V0 = c.V1 & 0xFF;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0;
                    }
                    else
                    {
                        c.V0 = 0;
                        Interrupts.Poll(c, m);
                        c.V0 = 1;
                    }
                    break;
                // Calls AllocEntity_no1 with A0 = 0x8007D858 and A1 = 0x8007EFD8. A nonzero result
                // goes to CreateEntityFromEntity_no1 with A0 = 0x23 and S2 as the source; the step
                // advances even when nothing was claimed.
                case 0x801CA8BC:
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x27A8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801CA8CC;
                    AllocEntity_no1(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 0x23;
                    }
                    else
                    {
                        c.A0 = 0x23;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 0x801CA8E4;
                        CreateEntityFromEntity_no1(c, m);
                    }
                    // A0 = 0x695 is passed to the routine at 0x801CA21C whether or not an entity
                    // was created.
                    c.A0 = 0x695;
                    c.RA = 0x801CA8EC;
                    Dispatcher.Call(c, m, 0x801CA21C);
                    c.V0 = _ps.ReadU16(c.S2 + 0x2E);
                    c.V0 = c.V0 + 1;
                    _ps.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
                    c.V0 = 0;
                    break;
                // Claims with A0 = 4 and A1 = 2 through the same pointer as the first case, and
                // returns 1 on -1 in the same way. It fills one record with fixed values instead
                // of stream data.
                case 0x801CA8F4:
                    c.A0 = 4;
                    c.V0 = 0x80040000;
                    c.V0 = _ps.ReadU32(c.V0 - 0x3848);
                    c.A1 = 2;
                    c.RA = 0x801CA90C;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A1 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    if (c.A1 == c.V0)
                    {
                        c.V0 = c.A1 << 1;
                        Interrupts.Poll(c, m);
                        c.V0 = 1;
                        break;
                    }
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.S0 = c.V0 + c.V1;
                    c.A0 = c.S0;
                    c.V0 = _ps.ReadU32(c.S2 + 0x34);
                    c.V1 = 0x800000;
                    _ps.WriteU32(c.S2 + 0x64, c.A1);
                    _ps.WriteU32(c.S2 + 0x84, c.S0);
                    c.V0 = c.V0 | c.V1;
                    _ps.WriteU32(c.S2 + 0x34, c.V0);
                    c.RA = 0x801CA95C;
                    UnkPolyFunc2_no1(c, m);
                    // Byte 0xC is cleared and read back into V1, and 0x18 is set to 0x3F and read
                    // back into A0, so 0x24 receives 0 and 0x30 receives 0x3F below.
                    _ps.WriteU8(c.S0 + 0xC, (byte)0);
                    c.V1 = _ps.ReadU8(c.S0 + 0xC);
                    c.V0 = 0x1A;
                    _ps.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                    c.V0 = 0x19D;
                    _ps.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                    c.V0 = 0x3F;
                    _ps.WriteU8(c.S0 + 0x18, (byte)c.V0);
                    c.A0 = _ps.ReadU8(c.S0 + 0x18);
                    c.V0 = 0xC0;
                    _ps.WriteU8(c.S0 + 0xD, (byte)c.V0);
                    _ps.WriteU8(c.S0 + 0x19, (byte)c.V0);
                    c.V0 = 0xFF;
                    _ps.WriteU8(c.S0 + 0x25, (byte)c.V0);
                    _ps.WriteU8(c.S0 + 0x31, (byte)c.V0);
                    _ps.WriteU8(c.S0 + 0x24, (byte)c.V1);
                    _ps.WriteU8(c.S0 + 0x30, (byte)c.A0);
                    c.V1 = _ps.ReadU16(c.S2 + 0x24);
                    c.V0 = 0x37;
                    _ps.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    c.V0 = 8;
                    // Byte 0x2B = 8 sets the bit the 0x801CA860 case tests, so this record counts
                    // as flagged there.
                    _ps.WriteU8(c.S0 + 0x2B, (byte)c.V0);
                    c.V1 = c.V1 + 2;
                    _ps.WriteU16(c.S0 + 0x26, (ushort)c.V1);
                    c.V1 = _ps.ReadU32(c.S0);
                    c.V0 = _ps.ReadU16(c.S2 + 0x2);
                    _ps.WriteU16(c.V1 + 0x14, (ushort)c.V0);
                    c.V1 = _ps.ReadU32(c.S0);
                    c.V0 = _ps.ReadU16(c.S2 + 0x6);
                    _ps.WriteU16(c.V1 + 0xA, (ushort)c.V0);
                    c.V0 = _ps.ReadU32(c.S0);
                    // The linked object starts at the owner's position with both sizes 0 and byte
                    // 0x2A at 0x80; the 0x801CAA10, 0x801CAAAC and 0x801CABF4 cases raise the
                    // sizes and lower 0x2A from these values.
                    _ps.WriteU16(c.V0 + 0x1C, (ushort)0);
                    c.V0 = _ps.ReadU32(c.S0);
                    c.A0 = 0x672;
                    _ps.WriteU16(c.V0 + 0x1E, (ushort)0);
                    c.V1 = _ps.ReadU32(c.S0);
                    c.V0 = 0x80;
                    _ps.WriteU8(c.V1 + 0x2A, (byte)c.V0);
                    // Resets the counter at 0x88 shared by the 0x801CAA10, 0x801CAAAC and
                    // 0x801CABF4 cases, then passes 0x672 to 0x801CA21C and advances the step.
                    _ps.WriteU8(c.S2 + 0x88, (byte)0);
                    c.RA = 0x801CAA08;
                    Dispatcher.Call(c, m, 0x801CA21C);
                    c.V0 = _ps.ReadU16(c.S2 + 0x2E);
                    c.V0 = c.V0 + 1;
                    _ps.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
                    c.V0 = 0;
                    break;
                // While the counter at 0x88 is below 7, a call only increments it. From 7 to 10,
                // each call adds 14 to both sizes, lowers byte 0x2A by 4 and calls
                // UnkPrimHelper_no1 on the record. When the increment reaches 11, the step
                // advances without resetting the counter: starting from 0, that is 11 calls with 4
                // growth calls.
                case 0x801CAA10:
                    c.V0 = _ps.ReadU8(c.S2 + 0x88);
                    c.V0 = (c.V0 < 7) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.S0 = _ps.ReadU32(c.S2 + 0x84);
                        c.V1 = _ps.ReadU32(c.S0);
                        c.V0 = _ps.ReadU16(c.V1 + 0x1C);
                        c.V0 = c.V0 + 0xE;
                        _ps.WriteU16(c.V1 + 0x1C, (ushort)c.V0);
                        c.V1 = _ps.ReadU32(c.S0);
                        c.V0 = _ps.ReadU16(c.V1 + 0x1E);
                        c.V0 = c.V0 + 0xE;
                        _ps.WriteU16(c.V1 + 0x1E, (ushort)c.V0);
                        c.V1 = _ps.ReadU32(c.S0);
                        c.V0 = _ps.ReadU8(c.V1 + 0x2A);
                        c.A0 = c.S0;
                        // Adding 0xFC to a byte subtracts 4 modulo 256: 0x80 becomes 0x7C.
                        c.V0 = c.V0 + 0xFC;
                        _ps.WriteU8(c.V1 + 0x2A, (byte)c.V0);
                        c.RA = 0x801CAA78;
                        UnkPrimHelper_no1(c, m);
                    }
                    c.V0 = _ps.ReadU8(c.S2 + 0x88);
                    c.V0 = c.V0 + 1;
                    _ps.WriteU8(c.S2 + 0x88, (byte)c.V0);
                    c.V0 = c.V0 & 0xFF;
                    c.V0 = (c.V0 < 0xB) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0;
                    }
                    else
                    {
                        c.V0 = 0;
                        c.V0 = _ps.ReadU16(c.S2 + 0x2E);
                        c.V0 = c.V0 + 1;
                        _ps.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
                        c.V0 = 0;
                    }
                    break;
                // Each call adds 1 to both sizes, lowers 0x2A by 4 and calls UnkPrimHelper_no1.
                // The counter is not reset on entry, so it keeps the value left at 0x88, and the
                // step advances when it reaches 39 (0x27).
                case 0x801CAAAC:
                    c.S0 = _ps.ReadU32(c.S2 + 0x84);
                    c.V1 = _ps.ReadU32(c.S0);
                    c.V0 = _ps.ReadU16(c.V1 + 0x1C);
                    c.V0 = c.V0 + 1;
                    _ps.WriteU16(c.V1 + 0x1C, (ushort)c.V0);
                    c.V1 = _ps.ReadU32(c.S0);
                    c.V0 = _ps.ReadU16(c.V1 + 0x1E);
                    c.V0 = c.V0 + 1;
                    _ps.WriteU16(c.V1 + 0x1E, (ushort)c.V0);
                    c.V1 = _ps.ReadU32(c.S0);
                    c.V0 = _ps.ReadU8(c.V1 + 0x2A);
                    c.A0 = c.S0;
                    c.V0 = c.V0 + 0xFC;
                    _ps.WriteU8(c.V1 + 0x2A, (byte)c.V0);
                    c.RA = 0x801CAB00;
                    UnkPrimHelper_no1(c, m);
                    // Tests the word at 0x8003C998 for divisibility by 5 without a divide. The
                    // high 32 bits of A0 × 0xCCCCCCCD, shifted right by 2, give floor(A0 / 5), and
                    // that quotient times 5 (q << 2 plus q) equals A0 only for multiples of 5.
                    // Example: 25 gives q = 5 and 25, so it spawns; 27 gives 25 and does not.
                    c.V0 = 0xCCCC0000;
                    c.A0 = 0x80040000;
                    c.A0 = _ps.ReadU32(c.A0 - 0x3668);
                    c.V0 = c.V0 | 0xCCCD;
                    ulong _mult = (ulong)c.A0 * (ulong)c.V0;
                    c.LO = (uint)_mult;
                    c.HI = (uint)(_mult >> 32);
                    c.V1 = c.HI;
                    c.V1 = c.V1 >> 2;
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    if (c.A0 == c.V0)
                    {
                        c.A0 = 0x80080000;
                        c.A0 = c.A0 - 0x27A8;
                        c.A1 = c.A0 + 0x1780;
                        c.RA = 0x801CAB3C;
                        AllocEntity_no1(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0)
                        {
                            c.A0 = 6;
                        }
                        else
                        {
                            c.A0 = 6;
                            c.A1 = c.S2;
                            c.A2 = c.S0;
                            c.RA = 0x801CAB54;
                            CreateEntityFromEntity_no1(c, m);
                            c.RA = 0x801CAB5C;
                            // Each call to 0x801C19F0 returns V0; its low 5 bits minus 16 shift
                            // the new entity's halfword 0x2 (then, for the second call, 0x6) by
                            // -16 to +15. Example: 0x25 & 0x1F = 5 gives -11.
                            Dispatcher.Call(c, m, 0x801C19F0);
                            c.V1 = _ps.ReadU16(c.S0 + 0x2);
                            c.V0 = c.V0 & 0x1F;
                            c.V1 = c.V1 - 0x10;
                            c.V1 = c.V1 + c.V0;
                            _ps.WriteU16(c.S0 + 0x2, (ushort)c.V1);
                            c.RA = 0x801CAB74;
                            Dispatcher.Call(c, m, 0x801C19F0);
                            c.V1 = _ps.ReadU16(c.S0 + 0x6);
                            c.V0 = c.V0 & 0x1F;
                            c.V1 = c.V1 - 0x10;
                            c.V1 = c.V1 + c.V0;
                            _ps.WriteU16(c.S0 + 0x6, (ushort)c.V1);
                        }
                    }
                    // When the counter reaches 39 it is reset to 0 and 0x695 goes to 0x801CA21C.
                    // The record's halfword 0x32 becomes 0x77, both sizes 8 and byte 0x2A 0x40,
                    // and the step advances.
                    c.V0 = _ps.ReadU8(c.S2 + 0x88);
                    c.V0 = c.V0 + 1;
                    _ps.WriteU8(c.S2 + 0x88, (byte)c.V0);
                    c.V0 = c.V0 & 0xFF;
                    c.V0 = (c.V0 < 0x27) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0;
                        break;
                    }
                    c.V0 = 0;
                    c.A0 = 0x695;
                    _ps.WriteU8(c.S2 + 0x88, (byte)0);
                    c.RA = 0x801CABB4;
                    Dispatcher.Call(c, m, 0x801CA21C);
                    c.V0 = _ps.ReadU16(c.S2 + 0x2E);
                    c.S0 = _ps.ReadU32(c.S2 + 0x84);
                    c.V0 = c.V0 + 1;
                    _ps.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
                    c.V0 = 0x77;
                    _ps.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    c.V0 = _ps.ReadU32(c.S0);
                    c.V1 = 8;
                    _ps.WriteU16(c.V0 + 0x1C, (ushort)c.V1);
                    c.V0 = _ps.ReadU32(c.S0);
                    _ps.WriteU16(c.V0 + 0x1E, (ushort)c.V1);
                    c.V1 = _ps.ReadU32(c.S0);
                    c.V0 = 0x40;
                    _ps.WriteU8(c.V1 + 0x2A, (byte)c.V0);
                    c.V0 = 0;
                    break;
                // When the low 3 bits of the word at 0x8003C998 are clear (one value in eight),
                // claims an entity and copies it with A0 = 2. Its 0x2 halfword shifts by -8 to +7
                // from the low 4 bits of the first 0x801C19F0 result, halfword 0x30 is set to 1,
                // and 0 to 31 is added to 0x6 from the second result.
                case 0x801CABF4:
                    c.V0 = 0x80040000;
                    c.V0 = _ps.ReadU32(c.V0 - 0x3668);
                    c.V0 = c.V0 & 7;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x80080000;
                        c.A0 = c.A0 - 0x27A8;
                        c.A1 = c.A0 + 0x1780;
                        c.RA = 0x801CAC1C;
                        AllocEntity_no1(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0)
                        {
                            c.A0 = 2;
                        }
                        else
                        {
                            c.A0 = 2;
                            c.A1 = c.S2;
                            c.A2 = c.S0;
                            c.RA = 0x801CAC34;
                            CreateEntityFromEntity_no1(c, m);
                            c.RA = 0x801CAC3C;
                            Dispatcher.Call(c, m, 0x801C19F0);
                            c.V1 = _ps.ReadU16(c.S0 + 0x2);
                            c.V0 = c.V0 & 0xF;
                            c.V1 = c.V1 - 0x8;
                            c.V1 = c.V1 + c.V0;
                            _ps.WriteU16(c.S0 + 0x2, (ushort)c.V1);
                            c.RA = 0x801CAC54;
                            Dispatcher.Call(c, m, 0x801C19F0);
                            c.V1 = 1;
                            _ps.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                            c.V1 = _ps.ReadU16(c.S0 + 0x6);
                            c.V0 = c.V0 & 0x1F;
                            c.V1 = c.V1 + c.V0;
                            _ps.WriteU16(c.S0 + 0x6, (ushort)c.V1);
                        }
                    }
                    // Adds 16 to both sizes and lowers byte 0x2A by 3 (adding 0xFD, so 0x40
                    // becomes 0x3D) on every call, then calls UnkPrimHelper_no1.
                    c.S0 = _ps.ReadU32(c.S2 + 0x84);
                    c.V1 = _ps.ReadU32(c.S0);
                    c.V0 = _ps.ReadU16(c.V1 + 0x1C);
                    c.V0 = c.V0 + 0x10;
                    _ps.WriteU16(c.V1 + 0x1C, (ushort)c.V0);
                    c.V1 = _ps.ReadU32(c.S0);
                    c.V0 = _ps.ReadU16(c.V1 + 0x1E);
                    c.V0 = c.V0 + 0x10;
                    _ps.WriteU16(c.V1 + 0x1E, (ushort)c.V0);
                    c.V1 = _ps.ReadU32(c.S0);
                    c.V0 = _ps.ReadU8(c.V1 + 0x2A);
                    c.A0 = c.S0;
                    c.V0 = c.V0 + 0xFD;
                    _ps.WriteU8(c.V1 + 0x2A, (byte)c.V0);
                    c.RA = 0x801CACC0;
                    UnkPrimHelper_no1(c, m);
                    c.V0 = _ps.ReadU8(c.S2 + 0x88);
                    c.V0 = c.V0 + 1;
                    _ps.WriteU8(c.S2 + 0x88, (byte)c.V0);
                    c.V0 = c.V0 & 0xFF;
                    c.V0 = (c.V0 < 0x15) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0;
                        break;
                    }
                    // When the counter reaches 21 (0x15) it is reset, halfword 0x54 is cleared,
                    // the step advances, and the case returns 1.
                    c.V0 = 0;
                    c.V1 = _ps.ReadU16(c.S2 + 0x2E);
                    c.V0 = 1;
                    _ps.WriteU16(c.S2 + 0x54, (ushort)0);
                    _ps.WriteU8(c.S2 + 0x88, (byte)0);
                    c.V1 = c.V1 + 1;
                    _ps.WriteU16(c.S2 + 0x2E, (ushort)c.V1);
                    break;
                // Returns 0 and leaves the step unchanged, so each call lands here again while
                // offset 0x2E keeps this value.
                case 0x801CACFC:
                    c.V0 = 0;
                    break;
                // A table entry that matches none of the cases is handed to Dispatcher.Call, and
                // the method returns right after without the reloads at the bottom.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        // Reloads the saved registers and frees the frame; V0 keeps the result set by the case.
        c.RA = _ps.ReadU32(c.SP + 0x40);
        c.S3 = _ps.ReadU32(c.SP + 0x3C);
        c.S2 = _ps.ReadU32(c.SP + 0x38);
        c.S1 = _ps.ReadU32(c.SP + 0x34);
        c.S0 = _ps.ReadU32(c.SP + 0x30);
        c.SP += 0x48;
    }

    /// <summary>
    /// Picks the next step for the object at 0x8006C3B8 once its countdown at halfword 0x82 runs
    /// out. The countdown drops by 1 per call when GetDistanceToPlayerY_no1 returns 0x20 or more,
    /// and by 3 when it returns less. At 0 or below, SetStep_no1 gets 7 in the first case, or one
    /// of eight bytes from the table at 0x801B49D0 in the second, and the countdown reloads to
    /// 0x100. From 0x100 that is 256 decrements or 86 decrements (ending at -2), then a change on
    /// the following call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801CAD20_no1(CpuContext c, IMemory m)
    {
        PSMemory _ps = (PSMemory)m;
        // Opens a 0x30-byte frame saving RA and S0; the eight table bytes are copied to
        // SP+0x10..0x17 so they can be indexed after GetDistanceToPlayerY_no1 returns.
        c.SP -= 0x30;
        _ps.WriteU32(c.SP + 0x2C, c.RA);
        _ps.WriteU32(c.SP + 0x28, c.S0);
        c.A1 = 0x801B0000;
        c.A1 = c.A1 + 0x49D0;
        // Each Left/Right pair builds one 32-bit word from addresses +3 and +0 (then +7 and +4),
        // copying the 8 bytes at any alignment, and writes them to the stack the same way.
        c.V0 = _ps.ReadWordLeft(c.V0, c.A1 + 0x3);
        c.V0 = _ps.ReadWordRight(c.V0, c.A1);
        c.V1 = _ps.ReadWordLeft(c.V1, c.A1 + 0x7);
        c.V1 = _ps.ReadWordRight(c.V1, c.A1 + 0x4);
        _ps.WriteWordLeft(c.SP + 0x13, c.V0);
        _ps.WriteWordRight(c.SP + 0x10, c.V0);
        _ps.WriteWordLeft(c.SP + 0x17, c.V1);
        _ps.WriteWordRight(c.SP + 0x14, c.V1);
        c.RA = 0x801CAD5C;
        GetDistanceToPlayerY_no1(c, m);
        // The comparison is signed, so a negative result also counts as below 0x20.
        c.V0 = ((int)c.V0 < 0x20) ? 1u : 0u;
        bool changeStep;
        if (c.V0 == 0)
        {
            c.S0 = c.SP + 0x10;
            c.A0 = 0x80070000;
            c.A0 = _ps.ReadU32(c.A0 - 0x3C48);
            // The countdown is read as a signed halfword, so a value that went negative after a
            // subtraction still triggers a change.
            c.V0 = (uint)(short)_ps.ReadU16(c.A0 + 0x82);
            if ((int)c.V0 <= 0)
            {
                c.V1 = c.V0;
                // When the result is 0x20 or more, the next step is always 7.
                c.A0 = 7;
                changeStep = true;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                _ps.WriteU16(c.A0 + 0x82, (ushort)c.V0);
                changeStep = false;
            }
        }
        else
        {
            c.S0 = c.SP + 0x10;
            c.A0 = 0x80070000;
            c.A0 = _ps.ReadU32(c.A0 - 0x3C48);
            c.V0 = (uint)(short)_ps.ReadU16(c.A0 + 0x82);
            if ((int)c.V0 <= 0)
            {
                c.V1 = c.V0;
                c.RA = 0x801CAD98;
                // The low 3 bits of the value returned by 0x801C19F0 index the stack copy,
                // choosing one of the eight table bytes as the next step.
                Dispatcher.Call(c, m, 0x801C19F0);
                c.V0 = c.V0 & 7;
                c.V0 = c.S0 + c.V0;
                c.A0 = _ps.ReadU8(c.V0);
                changeStep = true;
            }
            else
            {
                c.V1 = c.V0;
                // Subtracting 3 can take the countdown below zero; stored as a halfword, 1 becomes
                // 0xFFFE, which reads back as -2.
                c.V0 = c.V1 - 3;
                _ps.WriteU16(c.A0 + 0x82, (ushort)c.V0);
                changeStep = false;
            }
        }
        // Both expired branches meet here with the chosen step in A0 for SetStep_no1; the object
        // pointer is read again from 0x8006C3B8 after the call before the countdown is reloaded.
        if (changeStep)
        {
            c.RA = 0x801CADE0;
            SetStep_no1(c, m);
            c.V1 = 0x80070000;
            c.V1 = _ps.ReadU32(c.V1 - 0x3C48);
            c.V0 = 0x100;
            _ps.WriteU16(c.V1 + 0x82, (ushort)c.V0);
        }
        // Reloads RA and S0 and frees the frame.
        c.RA = _ps.ReadU32(c.SP + 0x2C);
        c.S0 = _ps.ReadU32(c.SP + 0x28);
        c.SP += 0x30;
    }
}
