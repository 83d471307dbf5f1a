/*
 * Two per-frame routines work through the register context c and memory m. func_us_801CA51C_top
 * reads a step number at +46 of the object passed in A0. For steps below 21 it fetches a handler
 * address from a table and either runs one of eight inline handlers or hands the address to
 * Dispatcher.Call. The handlers build or scan a chain of 52-byte records whose start is kept at
 * +132, grow fields of the objects linked to those records, spawn child objects and advance the
 * step, leaving 0 or 1 in V0. func_us_801CAD20_top counts down a signed halfword at +130 of an
 * object reached through a global pointer, faster when GetDistanceToPlayerY_top reports under 32.
 * When the count runs out it picks a new step through SetStep_top and reloads the count with 256.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_top
{
    /// <summary>
    /// Runs one step of the object whose address arrives in A0. On the inline paths V0 ends as 1
    /// after a -1 index result, after a flag scan that finds no flagged record, or when the
    /// 21-count step ends; every other inline path leaves 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801CA51C_top(CpuContext c, IMemory m)
    {
        PSMemory _mem = (PSMemory)m;
        // Reserves a 72-byte frame. S0–S3 and RA are saved at +48..+64 because the handlers
        // overwrite them and every call below overwrites RA; the shared exit reloads them from the
        // same slots.
        c.SP = c.SP - 72u;
        _mem.WriteU32(c.SP + 56u, c.S2);
        // S2 keeps the object pointer for the whole call, since A0 is reused for call arguments.
        c.S2 = c.A0;
        _mem.WriteU32(c.SP + 64u, c.RA);
        _mem.WriteU32(c.SP + 60u, c.S3);
        _mem.WriteU32(c.SP + 52u, c.S1);
        _mem.WriteU32(c.SP + 48u, c.S0);
        // The step is read as an unsigned halfword. Steps 21 and above skip the table and return 0
        // without touching anything.
        c.V1 = _mem.ReadU16(c.S2 + 46u);
        c.V0 = (uint)(c.V1 < 21 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            // Each step owns a 4-byte table entry, so step 3 reads the word 12 bytes past the
            // table start.
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = _mem.ReadU32(c.At - 29780);
            // The table entry is matched against eight known handler addresses through a small
            // comparison tree, and a match jumps to the inline copy of that handler.
            uint t___FUNC_PTR_0 = c.V0;
            if (t___FUNC_PTR_0 <= 2149290392u)
            {
                if (t___FUNC_PTR_0 <= 2149290244u)
                {
                    if (t___FUNC_PTR_0 == 2149289480u) goto label_0;
                    if (t___FUNC_PTR_0 == 2149290244u) goto label_4;
                }
                else
                {
                    if (t___FUNC_PTR_0 == 2149290336u) goto label_6;
                    if (t___FUNC_PTR_0 == 2149290392u) goto label_7;
                }
            }
            else if (t___FUNC_PTR_0 <= 2149290832u)
            {
                if (t___FUNC_PTR_0 == 2149290676u) goto label_8;
                if (t___FUNC_PTR_0 == 2149290832u) goto label_10;
            }
            else
            {
                if (t___FUNC_PTR_0 == 2149291160u) goto label_11;
                if (t___FUNC_PTR_0 == 2149291424u) goto label_12;
            }
            // Entries matching none of the eight are run through Dispatcher.Call, and the method
            // returns straight after that call.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Builds a chain of records from a halfword script. The signed halfword at +86 selects a
        // script pointer from a table of 4-byte entries, and S3 holds a base value read from a
        // fixed address that is later added to each record's +14.
        label_0:
            c.V0 = (uint)(short)_mem.ReadU16(c.S2 + 86u);
            c.A0 = 4u;
            c.V0 = c.V0 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.S1 = _mem.ReadU32(c.At + 25744);
            c.S3 = 2149056512u;
            c.S3 = _mem.ReadU16(c.S3 + 2590);
            // The script's first halfword is doubled and passed, with A0 = 4, to the function
            // whose address is stored in memory; that call returns a record index or -1.
            c.A1 = (uint)(short)_mem.ReadU16(c.S1 + 0);
            c.V0 = 2147745792u;
            c.V0 = _mem.ReadU32(c.V0 - 14408);
            c.A1 = c.A1 << 1;
            c.RA = 2149289536u;
            Dispatcher.Call(c, m, c.V0);
            // Only the low 16 bits of the result are kept, sign-extended, so 0xFFFF also counts as
            // -1.
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // A -1 result means no index was obtained. The handler then returns 1 through the
            // shared exit without advancing the step.
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                goto label_5;
            }
            // Computes index × 52 by shift and add: (2i + i) × 4 = 12i, plus i gives 13i, and × 4
            // gives 52i. Index 3 gives an offset of 156 from the record array base.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            // From here S1 walks the script, moving two bytes per value.
            c.S1 = c.S1 + 2u;
            c.V0 = _mem.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            // The index is stored at +100 and the first record address at +132, where the other
            // steps find the chain. Bit 0x800000 is set in the word at +52.
            _mem.WriteU32(c.S2 + 100u, c.A1);
            _mem.WriteU32(c.S2 + 132u, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0)
            {
                _mem.WriteU32(c.S2 + 52u, c.V0);
            }
            else
            {
                _mem.WriteU32(c.S2 + 52u, c.V0);
                // The loop makes one pass per record. Each record's first word points to a linked
                // object whose fields are placed relative to this object, and the walk ends when
                // the linked object's first word is zero.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149289624u;
                    UnkPolyFunc2_top(c, m);
                    c.V0 = _mem.ReadU32(c.S0 + 0);
                    c.V1 = _mem.ReadU16(c.S2 + 2u);
                    // The linked object's +20 starts as a copy of this object's +2, and its +10 as
                    // a copy of this object's +6. The script offsets are then applied to those
                    // copies.
                    _mem.WriteU16(c.V0 + 20u, (ushort)c.V1);
                    // A nonzero halfword at +20 of this object mirrors the layout: horizontal
                    // script offsets are subtracted instead of added, and the first and third byte
                    // values further down trade destinations.
                    c.V0 = _mem.ReadU16(c.S2 + 20u);
                    if (c.V0 == 0)
                    {
                        c.S1 = c.S1 + 2u;
                    }
                    else
                    {
                        c.S1 = c.S1 + 2u;
                        c.V0 = _mem.ReadU32(c.S0 + 0);
                        c.A0 = _mem.ReadU16(c.S1 + 0);
                        c.V1 = _mem.ReadU16(c.V0 + 20u);
                        c.S1 = c.S1 + 2u;
                        c.V1 = c.V1 - c.A0;
                        goto label_1;
                    }
                    c.V0 = _mem.ReadU32(c.S0 + 0);
                    c.A0 = _mem.ReadU16(c.S1 + 0);
                    c.V1 = _mem.ReadU16(c.V0 + 20u);
                    c.S1 = c.S1 + 2u;
                    c.V1 = c.V1 + c.A0;
                label_1:
                    _mem.WriteU16(c.V0 + 20u, (ushort)c.V1);
                    c.A0 = _mem.ReadU16(c.S1 + 0);
                    c.S1 = c.S1 + 2u;
                    c.V0 = _mem.ReadU16(c.S2 + 6u);
                    c.V1 = _mem.ReadU32(c.S0 + 0);
                    c.V0 = c.V0 + c.A0;
                    _mem.WriteU16(c.V1 + 10u, (ushort)c.V0);
                    c.V1 = _mem.ReadU32(c.S0 + 0);
                    c.V0 = _mem.ReadU16(c.S1 + 0);
                    _mem.WriteU16(c.V1 + 28u, (ushort)c.V0);
                    c.V0 = _mem.ReadU16(c.S2 + 20u);
                    if (c.V0 == 0)
                    {
                        c.S1 = c.S1 + 2u;
                    }
                    else
                    {
                        c.S1 = c.S1 + 2u;
                        c.A0 = _mem.ReadU32(c.S0 + 0);
                        c.V0 = _mem.ReadU16(c.A0 + 28u);
                        c.V0 = c.V0 << 16;
                        // Halves the value as a signed number, rounding toward zero, by adding the
                        // sign bit before the arithmetic shift; -5 gives -2 and 5 gives 2.
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = c.V0 >> 31;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = _mem.ReadU16(c.A0 + 20u);
                        c.V1 = (uint)((int)c.V1 >> 1);
                        // Half of the linked +28 is subtracted from its +20 when mirrored and
                        // added otherwise. With +28 = 10 and +20 = 100, the result is 95 or 105.
                        c.V0 = c.V0 - c.V1;
                        goto label_2;
                    }
                    c.A0 = _mem.ReadU32(c.S0 + 0);
                    c.V0 = _mem.ReadU16(c.A0 + 28u);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = _mem.ReadU16(c.A0 + 20u);
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                label_2:
                    _mem.WriteU16(c.A0 + 20u, (ushort)c.V0);
                    c.V1 = _mem.ReadU32(c.S0 + 0);
                    c.V0 = _mem.ReadU16(c.S1 + 0);
                    _mem.WriteU16(c.V1 + 30u, (ushort)c.V0);
                    c.A0 = _mem.ReadU32(c.S0 + 0);
                    c.V0 = _mem.ReadU16(c.A0 + 30u);
                    c.S1 = c.S1 + 2u;
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    // Linked +10 is increased by half of +30, using the same rounding.
                    c.V0 = _mem.ReadU16(c.A0 + 10u);
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                    _mem.WriteU16(c.A0 + 10u, (ushort)c.V0);
                    c.V0 = _mem.ReadU16(c.S1 + 0);
                    // Record +14 becomes S3 plus the script value, plus 2 more when the halfword
                    // at +48 of this object is nonzero.
                    c.V1 = c.S3 + c.V0;
                    _mem.WriteU16(c.S0 + 14u, (ushort)c.V1);
                    c.V0 = _mem.ReadU16(c.S2 + 48u);
                    if (c.V0 == 0)
                    {
                        c.S1 = c.S1 + 2u;
                    }
                    else
                    {
                        c.S1 = c.S1 + 2u;
                        c.V0 = c.V1 + 2u;
                        _mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                    }
                    // The script value plus the halfword at +90 forms a selector. Bit 0 chooses 0
                    // or 127 (A1 = b×128 − b) for the first and third bytes, bit 1 chooses 0 or
                    // 127 for the second and fourth, and the selector shifted right by 2 goes to
                    // +26; selector 6 gives 0, 127 and 1.
                    c.V1 = _mem.ReadU16(c.S2 + 90u);
                    c.V0 = _mem.ReadU16(c.S1 + 0);
                    c.S1 = c.S1 + 2u;
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.V1 & 1u;
                    c.V0 = c.A0 << 7;
                    c.A1 = c.V0 - c.A0;
                    c.V0 = c.V1 & 65535u;
                    c.V0 = c.V0 >> 2;
                    c.V1 = c.V1 & 2u;
                    c.V1 = c.V1 >> 1;
                    _mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                    c.V0 = c.V1 << 7;
                    c.A0 = _mem.ReadU16(c.S2 + 20u);
                    // Four script bytes, each taken from a two-byte slot, plus those offsets fill
                    // the byte pairs +36/+12, +25/+13, +48/+24 and +49/+37.
                    if (c.A0 == 0)
                    {
                        c.V1 = c.V0 - c.V1;
                    }
                    else
                    {
                        c.V1 = c.V0 - c.V1;
                        c.V0 = _mem.ReadU8(c.S1 + 0);
                        c.S1 = c.S1 + 2u;
                        c.V0 = c.V0 + c.A1;
                        _mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                        _mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                        c.V0 = _mem.ReadU8(c.S1 + 0);
                        c.S1 = c.S1 + 2u;
                        c.V0 = c.V0 + c.V1;
                        _mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                        _mem.WriteU8(c.S0 + 13u, (byte)c.V0);
                        c.V0 = _mem.ReadU8(c.S1 + 0);
                        c.S1 = c.S1 + 2u;
                        c.V0 = c.V0 + c.A1;
                        _mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                        _mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                        goto label_3;
                    }
                    c.V0 = _mem.ReadU8(c.S1 + 0);
                    c.S1 = c.S1 + 2u;
                    c.V0 = c.V0 + c.A1;
                    _mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                    _mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                    c.V0 = _mem.ReadU8(c.S1 + 0);
                    c.S1 = c.S1 + 2u;
                    c.V0 = c.V0 + c.V1;
                    _mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                    _mem.WriteU8(c.S0 + 13u, (byte)c.V0);
                    c.V0 = _mem.ReadU8(c.S1 + 0);
                    c.S1 = c.S1 + 2u;
                    c.V0 = c.V0 + c.A1;
                    _mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                    _mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                label_3:
                    c.V0 = _mem.ReadU8(c.S1 + 0);
                    c.V0 = c.V0 + c.V1;
                    _mem.WriteU8(c.S0 + 49u, (byte)c.V0);
                    _mem.WriteU8(c.S0 + 37u, (byte)c.V0);
                    c.V1 = _mem.ReadU16(c.S2 + 36u);
                    c.V0 = 2u;
                    // Record +50 is fixed at 2, and record +38 is this object's +36 plus 2.
                    _mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.V1 = c.V1 + 2u;
                    _mem.WriteU16(c.S0 + 38u, (ushort)c.V1);
                    // The next record is the word at the start of the linked object, reached
                    // through two loads.
                    c.S0 = _mem.ReadU32(c.S0 + 0);
                    c.S0 = _mem.ReadU32(c.S0 + 0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 2u;
                }
                c.S1 = c.S1 + 2u;
            }
            // Once the chain is built, the function whose address is stored in memory is called
            // with A0 = 1627, and then the step advances.
            c.V0 = 2147745792u;
            c.V0 = _mem.ReadU32(c.V0 - 14372);
            c.A0 = 1627u;
            c.RA = 2149290236u;
            Dispatcher.Call(c, m, c.V0);
            goto label_9;
        // Scans the chain from +132 and calls AxeKnightUnkFunc1_top on every record whose byte at
        // +43 has bit 0x08 set; V1 records whether any record was flagged.
        label_4:
            c.S0 = _mem.ReadU32(c.S2 + 132u);
            if (c.S0 == 0)
            {
                c.V1 = 0u;
            }
            else
            {
                c.V1 = 0u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = _mem.ReadU8(c.S0 + 43u);
                    c.V0 = c.V0 & 8u;
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149290288u;
                        AxeKnightUnkFunc1_top(c, m);
                        c.V1 = 1u;
                    }
                    c.S0 = _mem.ReadU32(c.S0 + 0);
                    c.S0 = _mem.ReadU32(c.S0 + 0);
                } while (c.S0 != 0);
            }
            // Returns 0 while any flagged record was found. With none, or with an empty chain,
            // control falls into the exit that returns 1, and the step is not advanced.
            c.V0 = c.V1 & 255u;
            if (c.V0 != 0)
            {
                c.V0 = 0u;
                goto label_13;
            }
            c.V0 = 0u;
        // Shared exit that returns 1, also reached from both -1 index paths.
        label_5:
            Interrupts.Poll(c, m);
            c.V0 = 1u;
            goto label_13;
        // Allocates an object from the range base to base + 6016. When the allocation returns
        // nonzero, it initialises the new object from this one with first argument 43. Sound 1685
        // plays either way, and then the step advances.
        label_6:
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149290352u;
            AllocEntity_top(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 43u;
            }
            else
            {
                c.A0 = 43u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149290376u;
                CreateEntityFromEntity_top(c, m);
            }
            c.A0 = 1685u;
            c.RA = 2149290384u;
            PlaySfxPositional_top(c, m);
            goto label_9;
        // Single-record variant. It requests an index with A0 = 4 and A1 = 2, fills one record
        // with fixed values instead of script data, and sets bit 0x08 at +43 so the flag scan
        // later calls AxeKnightUnkFunc1_top on it.
        label_7:
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = _mem.ReadU32(c.V0 - 14408);
            c.A1 = 2u;
            c.RA = 2149290416u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                goto label_5;
            }
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.A0 = c.S0;
            c.V0 = _mem.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            _mem.WriteU32(c.S2 + 100u, c.A1);
            _mem.WriteU32(c.S2 + 132u, c.S0);
            c.V0 = c.V0 | c.V1;
            _mem.WriteU32(c.S2 + 52u, c.V0);
            c.RA = 2149290496u;
            UnkPolyFunc2_top(c, m);
            // Each byte is read back after its write, so +36 receives the 0 just stored at +12 and
            // +48 receives the 63 stored at +24.
            _mem.WriteU8(c.S0 + 12u, (byte)0);
            c.V1 = _mem.ReadU8(c.S0 + 12u);
            c.V0 = 26u;
            _mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 413u;
            _mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 63u;
            _mem.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.A0 = _mem.ReadU8(c.S0 + 24u);
            c.V0 = 192u;
            _mem.WriteU8(c.S0 + 13u, (byte)c.V0);
            _mem.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = 255u;
            _mem.WriteU8(c.S0 + 37u, (byte)c.V0);
            _mem.WriteU8(c.S0 + 49u, (byte)c.V0);
            _mem.WriteU8(c.S0 + 36u, (byte)c.V1);
            _mem.WriteU8(c.S0 + 48u, (byte)c.A0);
            c.V1 = _mem.ReadU16(c.S2 + 36u);
            c.V0 = 55u;
            _mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.V0 = 8u;
            _mem.WriteU8(c.S0 + 43u, (byte)c.V0);
            c.V1 = c.V1 + 2u;
            _mem.WriteU16(c.S0 + 38u, (ushort)c.V1);
            c.V1 = _mem.ReadU32(c.S0 + 0);
            c.V0 = _mem.ReadU16(c.S2 + 2u);
            _mem.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = _mem.ReadU32(c.S0 + 0);
            c.V0 = _mem.ReadU16(c.S2 + 6u);
            _mem.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V0 = _mem.ReadU32(c.S0 + 0);
            // The linked object starts at this object's position, with +28 and +30 at zero and
            // byte +42 at 128. The counter byte at +136 is cleared here for the timed steps.
            _mem.WriteU16(c.V0 + 28u, (ushort)0);
            c.V0 = _mem.ReadU32(c.S0 + 0);
            c.A0 = 1650u;
            _mem.WriteU16(c.V0 + 30u, (ushort)0);
            c.V1 = _mem.ReadU32(c.S0 + 0);
            c.V0 = 128u;
            _mem.WriteU8(c.V1 + 42u, (byte)c.V0);
            _mem.WriteU8(c.S2 + 136u, (byte)0);
            c.RA = 2149290668u;
            PlaySfxPositional_top(c, m);
            goto label_9;
        // Timed step driven by the counter byte at +136. From counter 7 on, the first record's
        // linked +28 and +30 grow by 14 per call and byte +42 drops by 4 (adding 252 wraps modulo
        // 256); then a fixed address is dispatched with the record in A0.
        label_8:
            c.V0 = _mem.ReadU8(c.S2 + 136u);
            c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.S0 = _mem.ReadU32(c.S2 + 132u);
                c.V1 = _mem.ReadU32(c.S0 + 0);
                c.V0 = _mem.ReadU16(c.V1 + 28u);
                c.V0 = c.V0 + 14u;
                _mem.WriteU16(c.V1 + 28u, (ushort)c.V0);
                c.V1 = _mem.ReadU32(c.S0 + 0);
                c.V0 = _mem.ReadU16(c.V1 + 30u);
                c.V0 = c.V0 + 14u;
                _mem.WriteU16(c.V1 + 30u, (ushort)c.V0);
                c.V1 = _mem.ReadU32(c.S0 + 0);
                c.V0 = _mem.ReadU8(c.V1 + 42u);
                c.A0 = c.S0;
                c.V0 = c.V0 + 252u;
                _mem.WriteU8(c.V1 + 42u, (byte)c.V0);
                c.RA = 2149290780u;
                Dispatcher.Call(c, m, 2149295048u);
            }
            // The counter is incremented before the check and is not cleared in this step.
            // Starting from 0, it only counts on 0..6, grows the fields on 7..10, and the step
            // advances on the call that raises it to 11.
            c.V0 = _mem.ReadU8(c.S2 + 136u);
            c.V0 = c.V0 + 1u;
            _mem.WriteU8(c.S2 + 136u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            c.V0 = (uint)(c.V0 < 11 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0u;
                goto label_13;
            }
            c.V0 = 0u;
        // Shared step advance: +46 is incremented and the method returns 0.
        label_9:
            c.V0 = _mem.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            _mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto label_12;
        // Each call grows linked +28 and +30 by 1, lowers byte +42 by 4 and dispatches the same
        // fixed address. Objects are spawned on some calls, and the step ends when the counter
        // reaches 39.
        label_10:
            c.S0 = _mem.ReadU32(c.S2 + 132u);
            c.V1 = _mem.ReadU32(c.S0 + 0);
            c.V0 = _mem.ReadU16(c.V1 + 28u);
            c.V0 = c.V0 + 1u;
            _mem.WriteU16(c.V1 + 28u, (ushort)c.V0);
            c.V1 = _mem.ReadU32(c.S0 + 0);
            c.V0 = _mem.ReadU16(c.V1 + 30u);
            c.V0 = c.V0 + 1u;
            _mem.WriteU16(c.V1 + 30u, (ushort)c.V0);
            c.V1 = _mem.ReadU32(c.S0 + 0);
            c.V0 = _mem.ReadU8(c.V1 + 42u);
            c.A0 = c.S0;
            c.V0 = c.V0 + 252u;
            _mem.WriteU8(c.V1 + 42u, (byte)c.V0);
            c.RA = 2149290916u;
            Dispatcher.Call(c, m, 2149295048u);
            // Multiplying by 0xCCCCCCCD and shifting HI right by 2 divides the global value by 5.
            // Comparing the quotient × 5 with the value tests divisibility, so a value of 25
            // spawns an object and 23 does not.
            c.V0 = 3435921408u;
            c.A0 = 2147745792u;
            c.A0 = _mem.ReadU32(c.A0 - 13928);
            c.V0 = c.V0 | 52429u;
            ulong t___MULT_DIV_0 = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)t___MULT_DIV_0;
            c.HI = (uint)(t___MULT_DIV_0 >> 32);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 2;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            if (c.A0 == c.V0)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149290976u;
                AllocEntity_top(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 6u;
                }
                else
                {
                    c.A0 = 6u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149291000u;
                    CreateEntityFromEntity_top(c, m);
                    c.RA = 2149291008u;
                    // Coordinates +2 and +6 of the new object each get (Random_top & 31) − 16
                    // added, which shifts them by -16 to 15.
                    Random_top(c, m);
                    c.V1 = _mem.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 & 31u;
                    c.V1 = c.V1 - 16u;
                    c.V1 = c.V1 + c.V0;
                    _mem.WriteU16(c.S0 + 2u, (ushort)c.V1);
                    c.RA = 2149291032u;
                    Random_top(c, m);
                    c.V1 = _mem.ReadU16(c.S0 + 6u);
                    c.V0 = c.V0 & 31u;
                    c.V1 = c.V1 - 16u;
                    c.V1 = c.V1 + c.V0;
                    _mem.WriteU16(c.S0 + 6u, (ushort)c.V1);
                }
            }
            c.V0 = _mem.ReadU8(c.S2 + 136u);
            c.V0 = c.V0 + 1u;
            _mem.WriteU8(c.S2 + 136u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            c.V0 = (uint)(c.V0 < 39 ? 1 : 0);
            // Once the counter reaches 39, it is cleared, sound 1685 plays and the step advances.
            // The first record is then reset to +50 = 119, linked +28 and +30 = 8, and byte +42 =
            // 64.
            if (c.V0 != 0)
            {
                c.V0 = 0u;
                goto label_13;
            }
            c.V0 = 0u;
            c.A0 = 1685u;
            _mem.WriteU8(c.S2 + 136u, (byte)0);
            c.RA = 2149291096u;
            PlaySfxPositional_top(c, m);
            c.V0 = _mem.ReadU16(c.S2 + 46u);
            c.S0 = _mem.ReadU32(c.S2 + 132u);
            c.V0 = c.V0 + 1u;
            _mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
            c.V0 = 119u;
            _mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.V0 = _mem.ReadU32(c.S0 + 0);
            c.V1 = 8u;
            _mem.WriteU16(c.V0 + 28u, (ushort)c.V1);
            c.V0 = _mem.ReadU32(c.S0 + 0);
            _mem.WriteU16(c.V0 + 30u, (ushort)c.V1);
            c.V1 = _mem.ReadU32(c.S0 + 0);
            c.V0 = 64u;
            _mem.WriteU8(c.V1 + 42u, (byte)c.V0);
            goto label_12;
        // When the global value has its low three bits clear (one value in every eight), an object
        // is spawned with first argument 2. It gets an x shift of -8..7 from Random_top & 15, a y
        // offset of 0..31, and +48 set to 1.
        label_11:
            c.V0 = 2147745792u;
            c.V0 = _mem.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 7u;
            if (c.V0 == 0)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149291200u;
                AllocEntity_top(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 2u;
                }
                else
                {
                    c.A0 = 2u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149291224u;
                    CreateEntityFromEntity_top(c, m);
                    c.RA = 2149291232u;
                    Random_top(c, m);
                    c.V1 = _mem.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 & 15u;
                    c.V1 = c.V1 - 8u;
                    c.V1 = c.V1 + c.V0;
                    _mem.WriteU16(c.S0 + 2u, (ushort)c.V1);
                    c.RA = 2149291256u;
                    Random_top(c, m);
                    c.V1 = 1u;
                    _mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
                    c.V1 = _mem.ReadU16(c.S0 + 6u);
                    c.V0 = c.V0 & 31u;
                    c.V1 = c.V1 + c.V0;
                    _mem.WriteU16(c.S0 + 6u, (ushort)c.V1);
                }
            }
            // Linked +28 and +30 grow by 16 and byte +42 drops by 3 (adding 253), followed by the
            // same fixed-address dispatch.
            c.S0 = _mem.ReadU32(c.S2 + 132u);
            c.V1 = _mem.ReadU32(c.S0 + 0);
            c.V0 = _mem.ReadU16(c.V1 + 28u);
            c.V0 = c.V0 + 16u;
            _mem.WriteU16(c.V1 + 28u, (ushort)c.V0);
            c.V1 = _mem.ReadU32(c.S0 + 0);
            c.V0 = _mem.ReadU16(c.V1 + 30u);
            c.V0 = c.V0 + 16u;
            _mem.WriteU16(c.V1 + 30u, (ushort)c.V0);
            c.V1 = _mem.ReadU32(c.S0 + 0);
            c.V0 = _mem.ReadU8(c.V1 + 42u);
            c.A0 = c.S0;
            c.V0 = c.V0 + 253u;
            _mem.WriteU8(c.V1 + 42u, (byte)c.V0);
            c.RA = 2149291364u;
            Dispatcher.Call(c, m, 2149295048u);
            c.V0 = _mem.ReadU8(c.S2 + 136u);
            c.V0 = c.V0 + 1u;
            _mem.WriteU8(c.S2 + 136u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            // When the counter reaches 21, it is cleared along with the halfword at +84 and the
            // step advances. Unlike the other timed steps, this one returns 1.
            c.V0 = (uint)(c.V0 < 21 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0u;
                goto label_13;
            }
            c.V0 = 0u;
            c.V1 = _mem.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            _mem.WriteU16(c.S2 + 84u, (ushort)0);
            _mem.WriteU8(c.S2 + 136u, (byte)0);
            c.V1 = c.V1 + 1u;
            _mem.WriteU16(c.S2 + 46u, (ushort)c.V1);
            goto label_13;
        }
    // Step numbers of 21 or more finish here with V0 = 0.
    label_12:
        c.V0 = 0u;
    label_13:
        c.RA = _mem.ReadU32(c.SP + 64u);
        c.S3 = _mem.ReadU32(c.SP + 60u);
        c.S2 = _mem.ReadU32(c.SP + 56u);
        c.S1 = _mem.ReadU32(c.SP + 52u);
        c.S0 = _mem.ReadU32(c.SP + 48u);
        c.SP = c.SP + 72u;
    }

    /// <summary>
    /// Counts down a signed timer at +130 of an object reached through a global pointer. The timer
    /// falls by 3 per call while GetDistanceToPlayerY_top returns under 32, and by 1 otherwise.
    /// Once it is zero or below, a new step is chosen and the timer is reloaded with 256.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801CAD20_top(CpuContext c, IMemory m)
    {
        PSMemory _mem = (PSMemory)m;
        c.SP = c.SP - 48u;
        _mem.WriteU32(c.SP + 44u, c.RA);
        _mem.WriteU32(c.SP + 40u, c.S0);
        c.A1 = 2149253120u;
        c.A1 = c.A1 - 29696u;
        // Copies eight bytes from a fixed address to SP+16..+23. The left/right word pairs handle
        // any alignment, and these bytes are the candidate steps for the close case.
        c.V0 = _mem.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0 = _mem.ReadWordRight(c.V0, c.A1);
        c.V1 = _mem.ReadWordLeft(c.V1, c.A1 + 7);
        c.V1 = _mem.ReadWordRight(c.V1, c.A1 + 4);
        _mem.WriteWordLeft(c.SP + 19u, c.V0);
        _mem.WriteWordRight(c.SP + 16u, c.V0);
        _mem.WriteWordLeft(c.SP + 23u, c.V1);
        _mem.WriteWordRight(c.SP + 20u, c.V1);
        c.RA = 2149291520u;
        GetDistanceToPlayerY_top(c, m);
        // The comparison is signed, so a negative result also counts as close.
        c.V0 = (uint)((int)(c.V0) < 32 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.S0 = c.SP + 16u;
        }
        else
        {
            c.S0 = c.SP + 16u;
            c.A0 = 2147942400u;
            c.A0 = _mem.ReadU32(c.A0 - 15432);
            c.V0 = (uint)(short)_mem.ReadU16(c.A0 + 130u);
            // While the timer is positive it is only decreased, here by 3. Starting from 256, it
            // takes 86 decreases to reach -2 before a later call finds it at zero or below.
            if ((int)c.V0 <= 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 3u;
                _mem.WriteU16(c.A0 + 130u, (ushort)c.V0);
                goto label_1;
            }
            // On expiry, Random_top & 7 picks one of the eight copied bytes as the new step.
            c.RA = 2149291580u;
            Random_top(c, m);
            c.V0 = c.V0 & 7u;
            c.V0 = c.S0 + c.V0;
            c.A0 = _mem.ReadU8(c.V0 + 0);
            goto label_0;
        }
        c.A0 = 2147942400u;
        c.A0 = _mem.ReadU32(c.A0 - 15432);
        c.V0 = (uint)(short)_mem.ReadU16(c.A0 + 130u);
        if ((int)c.V0 <= 0)
        {
            c.V1 = c.V0;
        }
        else
        {
            c.V1 = c.V0;
            // In the far case the timer drops by 1, so a full 256 lasts 256 calls before the call
            // that changes the step.
            c.V0 = c.V1 - 1u;
            _mem.WriteU16(c.A0 + 130u, (ushort)c.V0);
            goto label_1;
        }
        // In the far case, expiry always selects step 7.
        c.A0 = 7u;
    label_0:
        c.RA = 2149291652u;
        SetStep_top(c, m);
        c.V1 = 2147942400u;
        c.V1 = _mem.ReadU32(c.V1 - 15432);
        c.V0 = 256u;
        _mem.WriteU16(c.V1 + 130u, (ushort)c.V0);
    label_1:
        c.RA = _mem.ReadU32(c.SP + 44u);
        c.S0 = _mem.ReadU32(c.SP + 40u);
        c.SP = c.SP + 48u;
    }

}
