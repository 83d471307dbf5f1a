/*
 * Runs one update of a stepped object whose record pointer arrives in A0, plus two helpers that
 * move the three-byte groups at offsets 4, 16, 28 and 40 of a record toward a floor or a ceiling.
 * The main method saves S0 and RA in a 56-byte stack frame and checks player contact. For steps
 * below 8 it then reads the step halfword at +44 and jumps through a word table at 0x801B66D8 to
 * one of eight handlers. Each handler edits the object and a chain of 52-byte records linked
 * through their word at +0, and most of them move on by changing +44. Handlers share the countdown
 * at +128, the record address at +124 and the index at +100, so each step relies on what earlier
 * steps stored there.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_cat
{
    /// <summary>
    /// Advances the object in A0 by one call of its step machine. S0 holds the object for the whole
    /// method and is saved at SP+48, with RA at SP+52, so the nested calls below cannot lose either
    /// value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySpikeRoomLightSwitch(CpuContext c, IMemory m)
    {
        var _m = (PSMemory)m;
        c.SP = c.SP - 56;
        _m.WriteU32(c.SP + 48, c.S0);
        c.S0 = c.A0;
        // Arguments for GetPlayerCollisionWith_cat are the object, 40, the sign-extended halfword
        // at +130 and 4. Setup writes 0xA to +130 and later paths write 8, so this call's third
        // argument changes over the sequence.
        c.A1 = 40;
        _m.WriteU32(c.SP + 52, c.RA);
        c.A2 = (uint)(short)_m.ReadU16(c.S0 + 130);
        c.A3 = 4;
        c.RA = 0x801B734C;
        GetPlayerCollisionWith_cat(c, m);
        c.V1 = _m.ReadU16(c.S0 + 44);
        // The contact result stays in A1 untouched until block_3 tests its low byte; handlers that
        // don't use it overwrite A1 freely.
        c.A1 = c.V0;
        // Steps 8 and above skip the table and fall straight through to block_25, so the object
        // does nothing on that call.
        c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The table entry address is 0x801B66D8 + step*4; for example, step 3 reads the word
            // at 0x801B66E4.
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = _m.ReadU32(c.At + 0x66D8);
            uint target = c.V0;
            // The nested range checks only narrow the search before the exact comparisons. A table
            // word matching none of the eight handler addresses is passed to Dispatcher.Call, and
            // the method returns at once without running block_25.
            if (target <= 0x801B7694)
            {
                if (target <= 0x801B7528)
                {
                    if (target == 0x801B7378) goto block_1;
                    if (target == 0x801B7528) goto block_3;
                }
                else 
                {
                    if (target == 0x801B75D4) goto block_4;
                    if (target == 0x801B7694) goto block_5;
                }
            }
            else if (target <= 0x801B7810)
            {
                if (target == 0x801B77D4) goto block_6;
                if (target == 0x801B7810) goto block_7;
            }
            else 
            {
                if (target == 0x801B7A00) goto block_11;
                if (target == 0x801B7A70) goto block_12;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // Setup handler: initializes the object with the descriptor at 0x801811C4 and writes
            // its fixed fields, including 0xA at +130 and a zero byte at +128.
            block_1: // 0x801B7378
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x11C4;
            c.RA = 0x801B73B4;
            InitializeEntity_cat(c, m);
            c.V0 = 1;
            _m.WriteU16(c.S0 + 60, (ushort)c.V0);
            c.V0 = 0x28;
            _m.WriteU8(c.S0 + 70, (byte)c.V0);
            c.V0 = 0x8;
            _m.WriteU8(c.S0 + 71, (byte)c.V0);
            c.V0 = 0x28;
            _m.WriteU16(c.S0 + 16, (ushort)c.V0);
            c.V0 = 0xC;
            _m.WriteU16(c.S0 + 18, (ushort)c.V0);
            c.V0 = 0x8099;
            _m.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 0xA;
            _m.WriteU16(c.S0 + 130, (ushort)c.V0);
            c.V0 = 0xC0;
            // V1 becomes 0x8003BE2E, the same byte that the end of block_7 sets to 1. When that
            // byte is already nonzero, the object skips the sequence: it takes +86=2, +22=0x809B,
            // +130=8 and step 7, then leaves.
            c.V1 = 0x80040000;
            c.V1 = c.V1 - 0x41D2;
            _m.WriteU8(c.S0 + 128, (byte)0x00);
            _m.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = _m.ReadU8(c.V1);
            if (c.V0 == 0)
            {
                c.A0 = 0x13;
            }
            else
            {
                c.A0 = 0x13;
                c.V0 = 0x2;
                _m.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = 0x8;
                _m.WriteU16(c.S0 + 130, (ushort)c.V0);
                c.V0 = 0x809B;
                _m.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 0x7;
                _m.WriteU16(c.S0 + 44, (ushort)c.V0);
                c.V0 = _m.ReadU8(c.V1);
                if (c.V0 != 0) goto block_25;
            }
            // Calls the function pointer stored at 0x8003C7E0 with A0=0x13 and A1=2. Its 16-bit
            // result is sign-extended, and a result of -1 sends the object to DestroyEntity_cat
            // below.
            c.V0 = 0x80040000;
            c.V0 = _m.ReadU32(c.V0 - 0x3820);
            c.A1 = 2;
            c.RA = 0x801B7454;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // Builds index*52 with shifts and adds (2a+a=3a, <<2 gives 12a, +a gives 13a, <<2
                // gives 52a), so the record address is 0x80086FEC + 52*index; for example, index 3
                // gives 0x80087088.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.A3 = c.V0 + c.V1;
                c.A1 = 0;
                // The index is kept at +100 for the call in block_11 and the record address at
                // +124 for the later handlers. Bit 0x800000 of +52 is set here and cleared again
                // in block_11.
                c.V0 = _m.ReadU32(c.S0 + 52);
                c.V1 = 0x800000;
                _m.WriteU32(c.S0 + 100, c.A0);
                _m.WriteU32(c.S0 + 124, c.A3);
                c.V0 = c.V0 | c.V1;
                if (c.A3 == 0)
                {
                    _m.WriteU32(c.S0 + 52, c.V0);
                    goto block_25;
                }
                _m.WriteU32(c.S0 + 52, c.V0);
                // These constants apply to every record in the chain: 0x80 for the bytes at 4-6,
                // 0xD1 for +38 and 0x433 for +50.
                c.A0 = 0x80;
                c.T0 = 0xD1;
                c.A2 = 0x433;
                // Walks the chain through the word at +0 until it is zero, counting records in A1.
                // Each record gets halfwords 8 and 32 set to the object's +2 plus 1, 20 and 44 set
                // to that value plus 0x4C, and 10 and 22 set to the object's +6.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = _m.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 + 1;
                    _m.WriteU16(c.A3 + 8, (ushort)c.V0);
                    c.V1 = _m.ReadU16(c.A3 + 8);
                    _m.WriteU16(c.A3 + 32, (ushort)c.V0);
                    c.V1 = c.V1 + 0x4C;
                    _m.WriteU16(c.A3 + 20, (ushort)c.V1);
                    _m.WriteU16(c.A3 + 44, (ushort)c.V1);
                    c.V0 = _m.ReadU16(c.S0 + 6);
                    _m.WriteU16(c.A3 + 22, (ushort)c.V0);
                    // Only the first record (A1 still 0) gets 34 and 46 at +6 minus 0x10; every
                    // later one gets +6 plus 8. For example, +6 = 0x80 gives 0x70 for the first
                    // record and 0x88 for the rest.
                    if (c.A1 == 0)
                    {
                        _m.WriteU16(c.A3 + 10, (ushort)c.V0);
                    }
                    else
                    {
                        _m.WriteU16(c.A3 + 10, (ushort)c.V0);
                        c.V0 = c.V0 + 0x8;
                        goto block_168;
                    }
                    c.V0 = c.V0 - 0x10;
                    block_168:
                    _m.WriteU16(c.A3 + 46, (ushort)c.V0);
                    _m.WriteU16(c.A3 + 34, (ushort)c.V0);
                    // The three bytes are written one by one, then the whole word at 4 is copied
                    // to 16 (and the word at 28 to 40), so the fourth byte of each word travels
                    // with the copy.
                    _m.WriteU8(c.A3 + 6, (byte)c.A0);
                    _m.WriteU8(c.A3 + 5, (byte)c.A0);
                    _m.WriteU8(c.A3 + 4, (byte)c.A0);
                    c.V0 = _m.ReadU32(c.A3 + 4);
                    _m.WriteU8(c.A3 + 30, (byte)0x00);
                    _m.WriteU8(c.A3 + 29, (byte)0x00);
                    _m.WriteU8(c.A3 + 28, (byte)0x00);
                    c.V1 = _m.ReadU32(c.A3 + 28);
                    _m.WriteU16(c.A3 + 38, (ushort)c.T0);
                    _m.WriteU16(c.A3 + 50, (ushort)c.A2);
                    _m.WriteU32(c.A3 + 16, c.V0);
                    _m.WriteU32(c.A3 + 40, c.V1);
                    c.A3 = _m.ReadU32(c.A3 + 0);
                    if (c.A3 == 0) break;
                    c.A1 = c.A1 + 1;
                }
                c.A1 = c.A1 + 1;
                goto block_25;
            }
            c.A0 = c.S0;
            c.RA = 0x801B7520;
            DestroyEntity_cat(c, m);
            goto block_25;
            // Waiting handler: flips the byte at +128 whenever bit 0 of the word at 0x8003C998 is
            // clear. While that byte is nonzero, +22 shows 0x809A; otherwise it shows 0x8099.
            block_3: // 0x801B7528
            c.V0 = 0x80040000;
            c.V0 = _m.ReadU32(c.V0 - 0x3668);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0)
            {
                c.V0 = _m.ReadU8(c.S0 + 128);
                c.V0 = c.V0 ^ 0x01;
                _m.WriteU8(c.S0 + 128, (byte)c.V0);
            }
            c.V0 = _m.ReadU8(c.S0 + 128);
            if (c.V0 != 0)
            {
                c.V0 = 0x809A;
            }
            else
            {
                c.V0 = 0x809A;
                c.V0 = 0x8099;
            }
            _m.WriteU16(c.S0 + 22, (ushort)c.V0);
            // Without contact (low byte of A1 zero), the halfword at +128 is reset to 0x20; with
            // contact it counts down. Because the flip above works on its low byte, the countdown
            // and the flip share storage.
            c.V0 = c.A1 & 0xFF;
            if (c.V0 == 0)
            {
                c.V0 = 0x20;
            }
            else
            {
                c.V0 = 0x20;
                c.V0 = _m.ReadU16(c.S0 + 128);
                c.V0 = c.V0 - 0x1;
                _m.WriteU16(c.S0 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                // Reaching zero calls the function at 0x8003C7DC with A0=0x675 and sets
                // +22=0x8094, +86=2 and +130=8. It then reloads the countdown with 0x20 and
                // advances the step by one through block_23.
                if (c.V0 != 0) goto block_25;
                c.V0 = 0x80040000;
                c.V0 = _m.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x675;
                c.RA = 0x801B75A4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x8094;
                _m.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 0x2;
                _m.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = 0x8;
                _m.WriteU16(c.S0 + 130, (ushort)c.V0);
                c.V0 = _m.ReadU16(c.S0 + 44);
                c.V1 = 0x20;
                _m.WriteU16(c.S0 + 128, (ushort)c.V1);
                goto block_23;
            }
            _m.WriteU16(c.S0 + 128, (ushort)c.V0);
            goto block_25;
            // Driven by the countdown at +128, raises bytes 28-30 of the first two records by one
            // each call. It also moves halfwords 34/46 by -3 on the first record and +2 on the
            // second; over 0x20 calls that is -96 and +64, and byte 28 climbs by 32.
            block_4: // 0x801B75D4
            c.A3 = _m.ReadU32(c.S0 + 124);
            c.V0 = _m.ReadU8(c.A3 + 28);
            // Bytes 4-6 are rewritten from byte 4 so the triple stays uniform before its word is
            // copied to 16, while the new 28-30 word is copied to 40.
            c.V1 = _m.ReadU8(c.A3 + 4);
            c.V0 = c.V0 + 0x1;
            _m.WriteU8(c.A3 + 28, (byte)c.V0);
            _m.WriteU8(c.A3 + 29, (byte)c.V0);
            _m.WriteU8(c.A3 + 30, (byte)c.V0);
            c.V0 = _m.ReadU16(c.A3 + 34);
            _m.WriteU8(c.A3 + 4, (byte)c.V1);
            _m.WriteU8(c.A3 + 5, (byte)c.V1);
            _m.WriteU8(c.A3 + 6, (byte)c.V1);
            c.V1 = _m.ReadU32(c.A3 + 4);
            c.A0 = _m.ReadU32(c.A3 + 28);
            c.V0 = c.V0 - 0x3;
            _m.WriteU16(c.A3 + 34, (ushort)c.V0);
            _m.WriteU16(c.A3 + 46, (ushort)c.V0);
            _m.WriteU32(c.A3 + 16, c.V1);
            _m.WriteU32(c.A3 + 40, c.A0);
            c.A3 = _m.ReadU32(c.A3 + 0);
            c.V0 = _m.ReadU8(c.A3 + 28);
            c.V1 = _m.ReadU8(c.A3 + 4);
            c.V0 = c.V0 + 0x1;
            _m.WriteU8(c.A3 + 28, (byte)c.V0);
            _m.WriteU8(c.A3 + 29, (byte)c.V0);
            _m.WriteU8(c.A3 + 30, (byte)c.V0);
            c.V0 = _m.ReadU16(c.A3 + 34);
            _m.WriteU8(c.A3 + 4, (byte)c.V1);
            _m.WriteU8(c.A3 + 5, (byte)c.V1);
            _m.WriteU8(c.A3 + 6, (byte)c.V1);
            c.V1 = _m.ReadU32(c.A3 + 4);
            c.A0 = _m.ReadU32(c.A3 + 28);
            c.V0 = c.V0 + 0x2;
            _m.WriteU16(c.A3 + 34, (ushort)c.V0);
            _m.WriteU16(c.A3 + 46, (ushort)c.V0);
            _m.WriteU32(c.A3 + 16, c.V1);
            _m.WriteU32(c.A3 + 40, c.A0);
            // When the countdown hits zero, the step halfword is incremented here and stored
            // through block_24.
            c.V0 = _m.ReadU16(c.S0 + 128);
            c.V0 = c.V0 - 0x1;
            _m.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) goto block_25;
            c.V0 = _m.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 0x1;
            goto block_24;
            // Closes the first two records inward: each call adds 2 to halfword 8 and takes 2 from
            // 20, mirrored into 32 and 44, until the signed gap 20-8 drops below 2.
            block_5: // 0x801B7694
            c.A3 = _m.ReadU32(c.S0 + 124);
            c.V0 = _m.ReadU16(c.A3 + 8);
            c.V1 = _m.ReadU16(c.A3 + 20);
            c.V0 = c.V0 + 0x2;
            c.V1 = c.V1 - 0x2;
            _m.WriteU16(c.A3 + 8, (ushort)c.V0);
            _m.WriteU16(c.A3 + 20, (ushort)c.V1);
            _m.WriteU16(c.A3 + 44, (ushort)c.V1);
            c.V1 = (uint)(short)_m.ReadU16(c.A3 + 8);
            _m.WriteU16(c.A3 + 32, (ushort)c.V0);
            c.V0 = (uint)(short)_m.ReadU16(c.A3 + 20);
            c.V0 = c.V0 - c.V1;
            // With the 0x4C gap built in the setup handler, the gap shrinks by 4 per call (76, 72,
            // and so on) and reaches 0, the first value below 2, on the 19th call.
            c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.V1;
            }
            else
            {
                // On collapse the record is pinned: 8 and 32 keep the left value, 20 and 44 are
                // set 2 below it, and bytes 4-6 become 0xFF with bytes 16-18 zero. All four second
                // halfwords take the object's +6, word 4 is copied to 28 and word 16 to 40.
                c.A0 = c.V1;
                c.V0 = c.A0 - 0x2;
                _m.WriteU16(c.A3 + 32, (ushort)c.A0);
                _m.WriteU16(c.A3 + 8, (ushort)c.A0);
                _m.WriteU16(c.A3 + 44, (ushort)c.V0);
                _m.WriteU16(c.A3 + 20, (ushort)c.V0);
                c.V1 = _m.ReadU16(c.S0 + 6);
                c.V0 = 0xFF;
                _m.WriteU8(c.A3 + 6, (byte)c.V0);
                _m.WriteU8(c.A3 + 5, (byte)c.V0);
                _m.WriteU8(c.A3 + 4, (byte)c.V0);
                c.V0 = _m.ReadU32(c.A3 + 4);
                _m.WriteU8(c.A3 + 18, (byte)0x00);
                _m.WriteU8(c.A3 + 17, (byte)0x00);
                _m.WriteU8(c.A3 + 16, (byte)0x00);
                c.A0 = _m.ReadU32(c.A3 + 16);
                _m.WriteU16(c.A3 + 22, (ushort)c.V1);
                _m.WriteU16(c.A3 + 10, (ushort)c.V1);
                _m.WriteU16(c.A3 + 46, (ushort)c.V1);
                _m.WriteU16(c.A3 + 34, (ushort)c.V1);
                _m.WriteU32(c.A3 + 28, c.V0);
                _m.WriteU32(c.A3 + 40, c.A0);
            }
            // The second record repeats the same narrowing but pins 20 and 44 at the left value
            // plus 2. Only its collapse reloads the countdown with 0x20 and advances the step, so
            // the first record's result does not gate progress.
            c.A3 = _m.ReadU32(c.A3 + 0);
            c.V0 = _m.ReadU16(c.A3 + 8);
            c.V1 = _m.ReadU16(c.A3 + 20);
            c.V0 = c.V0 + 0x2;
            c.V1 = c.V1 - 0x2;
            _m.WriteU16(c.A3 + 8, (ushort)c.V0);
            _m.WriteU16(c.A3 + 20, (ushort)c.V1);
            _m.WriteU16(c.A3 + 44, (ushort)c.V1);
            c.V1 = (uint)(short)_m.ReadU16(c.A3 + 8);
            _m.WriteU16(c.A3 + 32, (ushort)c.V0);
            c.V0 = (uint)(short)_m.ReadU16(c.A3 + 20);
            c.V0 = c.V0 - c.V1;
            c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.V1;
                goto block_25;
            }
            c.A0 = c.V1;
            c.V0 = c.A0 + 0x2;
            _m.WriteU16(c.A3 + 32, (ushort)c.A0);
            _m.WriteU16(c.A3 + 8, (ushort)c.A0);
            _m.WriteU16(c.A3 + 44, (ushort)c.V0);
            _m.WriteU16(c.A3 + 20, (ushort)c.V0);
            c.V1 = _m.ReadU16(c.S0 + 6);
            c.V0 = 0xFF;
            _m.WriteU8(c.A3 + 6, (byte)c.V0);
            _m.WriteU8(c.A3 + 5, (byte)c.V0);
            _m.WriteU8(c.A3 + 4, (byte)c.V0);
            c.V0 = _m.ReadU32(c.A3 + 4);
            _m.WriteU8(c.A3 + 18, (byte)0x00);
            _m.WriteU8(c.A3 + 17, (byte)0x00);
            _m.WriteU8(c.A3 + 16, (byte)0x00);
            c.A0 = _m.ReadU32(c.A3 + 16);
            _m.WriteU16(c.A3 + 22, (ushort)c.V1);
            _m.WriteU16(c.A3 + 10, (ushort)c.V1);
            _m.WriteU16(c.A3 + 46, (ushort)c.V1);
            _m.WriteU16(c.A3 + 34, (ushort)c.V1);
            _m.WriteU32(c.A3 + 28, c.V0);
            _m.WriteU32(c.A3 + 40, c.A0);
            c.V0 = _m.ReadU16(c.S0 + 44);
            c.V1 = 0x20;
            _m.WriteU16(c.S0 + 128, (ushort)c.V1);
            goto block_23;
            // Pure delay: counts the +128 halfword down, and on zero calls the function at
            // 0x8003C7DC with A0=0x62F and advances the step.
            block_6: // 0x801B77D4
            c.V0 = _m.ReadU16(c.S0 + 128);
            c.V0 = c.V0 - 0x1;
            _m.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) goto block_25;
            c.V0 = 0x80040000;
            c.V0 = _m.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x62F;
            c.RA = 0x801B7804;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = _m.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 0x1;
            goto block_24;
            // Moves every record in the chain on each call, then spreads the first two apart by an
            // accelerating amount until both have left range.
            block_7: // 0x801B7810
            c.A3 = _m.ReadU32(c.S0 + 124);
            if (c.A3 != 0)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    // Halfword 10 moves by -0x10 (with 22), and 34 moves by +8 (with 46), only
                    // while the sign-extended value has no bits in 0xFF00. Each stops once it goes
                    // negative or reaches 0x100; for example, 0x20 becomes 0x10, 0x00, 0xFFF0 and
                    // then stays.
                    c.V0 = (uint)(short)_m.ReadU16(c.A3 + 10);
                    c.V1 = c.V0;
                    c.V0 = c.V0 & 0xFF00;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.V1 - 0x10;
                    }
                    else
                    {
                        c.V0 = c.V1 - 0x10;
                        _m.WriteU16(c.A3 + 10, (ushort)c.V0);
                        _m.WriteU16(c.A3 + 22, (ushort)c.V0);
                    }
                    c.V0 = (uint)(short)_m.ReadU16(c.A3 + 34);
                    c.V1 = c.V0;
                    c.V0 = c.V0 & 0xFF00;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.V1 + 0x8;
                    }
                    else
                    {
                        c.V0 = c.V1 + 0x8;
                        _m.WriteU16(c.A3 + 34, (ushort)c.V0);
                        _m.WriteU16(c.A3 + 46, (ushort)c.V0);
                    }
                    // Bytes 16-18 rise by 4 while byte 16 is below 0xF7, and the word is copied to
                    // 40; for example, 0xF4 becomes 0xF8 and then stops.
                    c.V0 = _m.ReadU8(c.A3 + 16);
                    c.V0 = (uint)(c.V0 < 0xF7 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = _m.ReadU8(c.A3 + 16);
                        c.V0 = c.V0 + 0x4;
                        _m.WriteU8(c.A3 + 16, (byte)c.V0);
                        _m.WriteU8(c.A3 + 18, (byte)c.V0);
                        _m.WriteU8(c.A3 + 17, (byte)c.V0);
                        c.V0 = _m.ReadU32(c.A3 + 16);
                        _m.WriteU32(c.A3 + 40, c.V0);
                    }
                    c.A3 = _m.ReadU32(c.A3 + 0);
                } while (c.A3 != 0);
                c.A3 = _m.ReadU32(c.S0 + 124);
            }
            // For the first record, A1 ends at 1 when halfword 20 is already out of range.
            // Otherwise 20 and 44 become halfword 8 minus the signed +132 shifted right by 4, and
            // A1 stays 0.
            c.V0 = (uint)(short)_m.ReadU16(c.A3 + 20);
            c.V0 = c.V0 & 0xFF00;
            if (c.V0 != 0)
            {
                c.A1 = 0;
            }
            else
            {
                c.A1 = 0;
                c.V0 = _m.ReadU16(c.S0 + 132);
                c.V1 = _m.ReadU16(c.A3 + 8);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 20);
                c.V1 = c.V1 - c.V0;
                _m.WriteU16(c.A3 + 20, (ushort)c.V1);
                _m.WriteU16(c.A3 + 44, (ushort)c.V1);
                goto block_183;
            }
            c.A1 = 0x1;
            block_183:
            c.A3 = _m.ReadU32(c.A3 + 0);
            c.V0 = (uint)(short)_m.ReadU16(c.A3 + 20);
            c.V0 = c.V0 & 0xFF00;
            if (c.V0 == 0)
            {
                c.V0 = _m.ReadU16(c.S0 + 132);
                c.V1 = _m.ReadU16(c.A3 + 8);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 20);
                c.V1 = c.V1 + c.V0;
                _m.WriteU16(c.A3 + 20, (ushort)c.V1);
                _m.WriteU16(c.A3 + 44, (ushort)c.V1);
            }
            else
            {
                c.A1 = c.A1 + 0x1;
            }
            // +132 grows by +134, +134 by the old +136, and +136 by 8, giving a cubic spread.
            // Starting from 0,0,0, successive calls leave +132 at 0, 0, 8 and 32.
            c.V0 = _m.ReadU16(c.S0 + 132);
            c.V1 = _m.ReadU16(c.S0 + 134);
            c.A0 = _m.ReadU16(c.S0 + 136);
            c.V0 = c.V0 + c.V1;
            _m.WriteU16(c.S0 + 132, (ushort)c.V0);
            c.V0 = _m.ReadU16(c.S0 + 134);
            c.V1 = _m.ReadU16(c.S0 + 136);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + 0x8;
            _m.WriteU16(c.S0 + 134, (ushort)c.V0);
            c.V0 = c.A1 & 0xFF;
            // The step ends only when both records were out of range (A1 at least 2).
            c.V0 = (uint)(c.V0 < 0x2 ? 1 : 0);
            if (c.V0 != 0)
            {
                _m.WriteU16(c.S0 + 136, (ushort)c.V1);
                goto block_25;
            }
            _m.WriteU16(c.S0 + 136, (ushort)c.V1);
            // Finishing sets +50 of the first record to 8. The second record is reset to 0xC0
            // bytes in all four groups, with halfwords spanning 0 to 0x100, and bit 1 of its +50
            // is cleared.
            c.A3 = _m.ReadU32(c.S0 + 124);
            c.V0 = 0x8;
            _m.WriteU16(c.A3 + 50, (ushort)c.V0);
            c.A3 = _m.ReadU32(c.A3 + 0);
            c.V0 = 0xC0;
            _m.WriteU8(c.A3 + 5, (byte)c.V0);
            _m.WriteU8(c.A3 + 6, (byte)c.V0);
            _m.WriteU8(c.A3 + 4, (byte)c.V0);
            c.A0 = _m.ReadU32(c.A3 + 4);
            c.A1 = _m.ReadU32(c.A3 + 4);
            c.A2 = _m.ReadU32(c.A3 + 4);
            c.V1 = _m.ReadU16(c.A3 + 50);
            c.V0 = 0x100;
            _m.WriteU16(c.A3 + 32, (ushort)0x0000);
            _m.WriteU16(c.A3 + 8, (ushort)0x0000);
            _m.WriteU16(c.A3 + 44, (ushort)c.V0);
            _m.WriteU16(c.A3 + 20, (ushort)c.V0);
            _m.WriteU16(c.A3 + 22, (ushort)0x0000);
            _m.WriteU16(c.A3 + 10, (ushort)0x0000);
            _m.WriteU16(c.A3 + 46, (ushort)c.V0);
            _m.WriteU16(c.A3 + 34, (ushort)c.V0);
            c.V1 = c.V1 & 0xFFFD;
            _m.WriteU32(c.A3 + 16, c.A0);
            // Sets bit 0 of the word at 0x800730F4 and writes 1 to the byte at 0x8003BE2E that the
            // setup handler tests. It then shows 0x809B and advances the step.
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 0x30F4;
            _m.WriteU32(c.A3 + 28, c.A1);
            _m.WriteU32(c.A3 + 40, c.A2);
            _m.WriteU16(c.A3 + 50, (ushort)c.V1);
            c.V0 = _m.ReadU32(c.A0);
            c.V1 = 0x1;
            c.At = 0x80040000;
            _m.WriteU8(c.At - 0x41D2, (byte)c.V1);
            c.V0 = c.V0 | 0x01;
            _m.WriteU32(c.A0, c.V0);
            c.V0 = _m.ReadU16(c.S0 + 44);
            c.V1 = 0x809B;
            _m.WriteU16(c.S0 + 22, (ushort)c.V1);
            block_23:
            c.V0 = c.V0 + 0x1;
            block_24:
            _m.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto block_25;
            // Calls PrimDecreaseBrightness_cat on the second record with 7 on each call, and
            // finishes only once its low result byte is zero.
            block_11: // 0x801B7A00
            c.A3 = _m.ReadU32(c.S0 + 124);
            c.A0 = _m.ReadU32(c.A3 + 0);
            c.A1 = 0x7;
            c.RA = 0x801B7A14;
            PrimDecreaseBrightness_cat(c, m);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0) goto block_25;
            // Passes the index kept at +100 to the function at 0x8003C7B4 and clears the 0x800000
            // bit of +52 with mask 0xFF7FFFFF. It then stores 0x94 at 0x800733FC and 0x80097408
            // and sets the step to 7.
            c.A0 = _m.ReadU32(c.S0 + 100);
            c.V0 = 0x80040000;
            c.V0 = _m.ReadU32(c.V0 - 0x384C);
            c.RA = 0x801B7A38;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 0xFF7F0000;
            c.V0 = _m.ReadU32(c.S0 + 52);
            c.V1 = c.V1 | 0xFFFF;
            c.V0 = c.V0 & c.V1;
            _m.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 0x94;
            c.At = 0x80070000;
            _m.WriteU16(c.At + 0x33FC, (ushort)c.V0);
            c.V0 = 0x94;
            c.At = 0x80090000;
            _m.WriteU32(c.At + 0x7408, c.V0);
            c.V0 = 0x7;
            _m.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto block_25;
            // Writes the same +86 and +22 values that the setup handler applies when the byte at
            // 0x8003BE2E is already set.
            block_12: // 0x801B7A70
            c.V0 = 0x2;
            _m.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = 0x809B;
            _m.WriteU16(c.S0 + 22, (ushort)c.V0);
        }
        // Common exit: restores RA and S0 and releases the 56-byte frame.
        block_25:
        c.RA = _m.ReadU32(c.SP + 52);
        c.S0 = _m.ReadU32(c.SP + 48);
        c.SP = c.SP + 56;
    }

    /// <summary>
    /// Lowers each byte of the four three-byte groups at offsets 4, 16, 28 and 40 of the record in
    /// A0 by the low byte of A1, flooring each at 0x38. It returns 1 in V0 if any result was 0x38
    /// or more before flooring, else 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void IncreaseBrightness(CpuContext c, IMemory m)
    {
        var _m = (PSMemory)m;
        c.A3 = 0;
        c.A0 = c.A0 + 4;
        c.T1 = 0;
        c.A1 = c.A1 & 0xFF;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A2 = c.A0;
            c.T0 = c.A0 + 3;
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = _m.ReadU8(c.A2);
                c.V1 = c.V1 - c.A1;
                // The comparison is signed, so a byte smaller than A1 wraps negative and is
                // floored too. For example, 0x40 minus 7 gives 0x39 and sets the flag, while 0x3A
                // minus 7 gives 0x33, which is floored to 0x38 and leaves the flag clear.
                c.V0 = (uint)((int)c.V1 < 0x38 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V1 = 0x38;
                }
                else
                {
                    c.A3 = c.A3 | 0x1;
                }
                _m.WriteU8(c.A2, (byte)c.V1);
                c.A2 = c.A2 + 1;
                // The inner loop covers three bytes (A2 runs up to A0+3), and the outer loop
                // covers four groups, stepping A0 by 0xC.
                c.V0 = (uint)((int)c.A2 < (int)c.T0 ? 1 : 0);
            } while (c.V0 != 0);
            c.T1 = c.T1 + 0x1;
            c.V0 = (uint)((int)c.T1 < 0x4 ? 1 : 0);
            if (c.V0 == 0) break;
            c.A0 = c.A0 + 0xC;
        }
        c.A0 = c.A0 + 0xC;
        c.V0 = c.A3;
    }

    /// <summary>
    /// Mirrors the helper above: adds the low byte of A1 to the same twelve bytes, capping each at
    /// 0x68. It returns 1 in V0 if any result was 0x68 or less before capping, else 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecreaseBrightness(CpuContext c, IMemory m)
    {
        var _m = (PSMemory)m;
        c.A3 = 0;
        c.A0 = c.A0 + 4;
        c.T1 = 0;
        c.A1 = c.A1 & 0xFF;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A2 = c.A0;
            c.T0 = c.A0 + 3;
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = _m.ReadU8(c.A2);
                c.V1 = c.V1 + c.A1;
                // For example, 0x60 plus 7 gives 0x67, which is kept and flagged; 0x65 plus 7
                // gives 0x6C, which is capped to 0x68 without the flag.
                c.V0 = (uint)((int)c.V1 < 0x69 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V1 = 0x68;
                }
                else
                {
                    c.A3 = c.A3 | 0x1;
                }
                _m.WriteU8(c.A2, (byte)c.V1);
                c.A2 = c.A2 + 1;
                c.V0 = (uint)((int)c.A2 < (int)c.T0 ? 1 : 0);
            } while (c.V0 != 0);
            c.T1 = c.T1 + 0x1;
            c.V0 = (uint)((int)c.T1 < 0x4 ? 1 : 0);
            if (c.V0 == 0) break;
            c.A0 = c.A0 + 0xC;
        }
        c.A0 = c.A0 + 0xC;
        c.V0 = c.A3;
    }
}
