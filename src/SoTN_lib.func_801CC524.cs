/*
 * Entity update routines that work on structures addressed by a CPU context register (S1, or A0
 * copied to A2 or S0). They read and write fields at fixed byte offsets through PSMemory and pick
 * records from lookup tables in the 0x80180000 region. func_801CC524 and func_801CC5FC end with
 * the same tail: it picks a 4-byte record by the halfword at +86, copies the record into +16, +18,
 * +70 and +71, then restores S0–S4 and RA from a 40-byte frame the caller already built.
 * func_us_801CC6B0 and func_us_801CC7BC branch on the step halfword at +44: step 0 calls
 * InitializeEntity_lib, and step 1 does the update. Arguments and results pass only through
 * CpuContext fields.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_lib
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CC524(CpuContext c, IMemory m)
        {
            // The cast assumes the memory passed in is always a PSMemory; any other IMemory throws
            // InvalidCastException here.
            PSMemory _m = (PSMemory)m;
            c.V0 = _m.ReadU16(c.S1 + 132);
            // Counts the 16-bit timer at +132 down by one and stores it back before the test.
            c.V0 -= 1;
            _m.WriteU16(c.S1 + 132, (ushort)c.V0);
            // Shifting left by 16 keeps only the low halfword, so the test sees the stored 16-bit
            // value. For example, 1 becomes 0 and takes the else branch. A timer already at 0
            // wraps to 0xFFFF and does not.
            c.V0 <<= 16;
            if (c.V0 != 0)
            {
                // A0 is set to 3 on both paths; only the expiry path passes it to SetStep_lib.
                c.A0 = 3;
            }
            else
            {
                c.A0 = 3;
                c.V0 = _m.ReadU8(c.S1 + 24);
                c.V1 = 1;
                _m.WriteU8(c.S1 + 137, (byte)c.V1);
                _m.WriteU8(c.S1 + 325, (byte)c.V1);
                // Sets bits 0x10 and 0x20 in the flag byte at +24 and keeps its other bits.
                c.V0 |= 48;
                _m.WriteU8(c.S1 + 24, (byte)c.V0);
                c.RA = 0x801CC55C;
                SetStep_lib(c, m);
            }
            // The flag at +137 can be set just above on expiry, so this check sees that write in
            // the same call.
            c.V0 = _m.ReadU8(c.S1 + 137);
            if (c.V0 != 0)
            {
                c.V0 = 0x80040000;
                c.V0 = _m.ReadU32(c.V0 - 13928);
                // Bit 1 of the global word chooses the halfword stored at +22: 513 when set, 514
                // when clear.
                c.V0 &= 2;
                if (c.V0 != 0)
                {
                    c.V0 = 513;
                }
                else
                {
                    c.V0 = 513;
                    c.V0 = 514;
                }
                _m.WriteU16(c.S1 + 22, (ushort)c.V0);
            }
            // The signed halfword at +86 is a byte index into the table at 0x80182A14. The byte
            // found there, times 4, selects a 4-byte record in the table at 0x801829FC.
            c.V0 = (uint)(short)_m.ReadU16(c.S1 + 86);
            c.At = 0x80180000;
            c.At += c.V0;
            c.S0 = _m.ReadU8(c.At + 10772);
            c.V1 = 0x80180000;
            c.V1 += 10748;
            c.V0 = c.S0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = _m.ReadU8(c.V1);
            c.V1 += 1;
            // Shifting left 24 and then arithmetic right 24 sign-extends the byte. For example,
            // 0xFE becomes -2 and is stored at +16 as 0xFFFE.
            c.V0 = (uint)((int)c.V0 << 24 >> 24);
            _m.WriteU16(c.S1 + 16, (ushort)c.V0);
            c.V0 = _m.ReadU8(c.V1);
            c.V1 += 1;
            c.V0 = (uint)((int)c.V0 << 24 >> 24);
            _m.WriteU16(c.S1 + 18, (ushort)c.V0);
            c.V0 = _m.ReadU8(c.V1);
            // The last two record bytes are copied unsigned into the byte fields +70 and +71.
            _m.WriteU8(c.S1 + 70, (byte)c.V0);
            c.V0 = _m.ReadU8(c.V1 + 1);
            _m.WriteU8(c.S1 + 71, (byte)c.V0);
            // Pops a 40-byte frame this method never pushed, so the caller must already have saved
            // RA at SP+36 and S0–S4 at SP+16..32.
            c.RA = _m.ReadU32(c.SP + 36);
            c.S4 = _m.ReadU32(c.SP + 32);
            c.S3 = _m.ReadU32(c.SP + 28);
            c.S2 = _m.ReadU32(c.SP + 24);
            c.S1 = _m.ReadU32(c.SP + 20);
            c.S0 = _m.ReadU32(c.SP + 16);
            c.SP += 40;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CC5FC(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            // Same code as the tail of func_801CC524 without the timer countdown, so it entered
            // the same way with the same 40-byte frame already on the stack.
            c.V0 = _m.ReadU8(c.S1 + 137);
            if (c.V0 != 0)
            {
                c.V0 = 0x80040000;
                c.V0 = _m.ReadU32(c.V0 - 13928);
                c.V0 &= 2;
                if (c.V0 != 0)
                {
                    c.V0 = 513;
                }
                else
                {
                    c.V0 = 513;
                    c.V0 = 514;
                }
                _m.WriteU16(c.S1 + 22, (ushort)c.V0);
            }
            c.V0 = (uint)(short)_m.ReadU16(c.S1 + 86);
            c.At = 0x80180000;
            c.At += c.V0;
            c.S0 = _m.ReadU8(c.At + 10772);
            c.V1 = 0x80180000;
            c.V1 += 10748;
            c.V0 = c.S0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = _m.ReadU8(c.V1);
            c.V1 += 1;
            c.V0 = (uint)((int)c.V0 << 24 >> 24);
            _m.WriteU16(c.S1 + 16, (ushort)c.V0);
            c.V0 = _m.ReadU8(c.V1);
            c.V1 += 1;
            c.V0 = (uint)((int)c.V0 << 24 >> 24);
            _m.WriteU16(c.S1 + 18, (ushort)c.V0);
            c.V0 = _m.ReadU8(c.V1);
            _m.WriteU8(c.S1 + 70, (byte)c.V0);
            c.V0 = _m.ReadU8(c.V1 + 1);
            _m.WriteU8(c.S1 + 71, (byte)c.V0);
            c.RA = _m.ReadU32(c.SP + 36);
            c.S4 = _m.ReadU32(c.SP + 32);
            c.S3 = _m.ReadU32(c.SP + 28);
            c.S2 = _m.ReadU32(c.SP + 24);
            c.S1 = _m.ReadU32(c.SP + 20);
            c.S0 = _m.ReadU32(c.SP + 16);
            c.SP += 40;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801CC6B0(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            // Pushes a 24-byte frame so that RA survives the nested calls; it is restored at the
            // end.
            c.SP -= 24;
            c.A2 = c.A0;
            _m.WriteU32(c.SP + 16, c.RA);
            c.V1 = _m.ReadU16(c.A2 + 44);
            // The step halfword at +44: 0 initialises with the descriptor at 0x801808A8, 1 runs
            // the follow logic, and any other value does nothing.
            if (c.V1 == 0)
            {
                c.V0 = 1;
                c.A0 = 0x80180000;
                c.A0 += 0x8A8;
                c.RA = 0x801CC6EC;
                InitializeEntity_lib(c, m);
            }
            else
            {
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    // Reads from the structure 188 bytes before this one (-168, -186 and -182 are
                    // its +20, +2 and +6) and mirrors those fields into this entity.
                    c.V0 = _m.ReadU16(c.A2 - 168);
                    c.V1 = _m.ReadU16(c.A2 - 186);
                    c.A0 = _m.ReadU16(c.A2 - 182);
                    // The other structure's +86 (at -102) indexes the byte table at 0x80182A48.
                    // The byte selects a 4-byte record at 0x80182A30, unpacked the same way as in
                    // func_801CC524.
                    c.A1 = (uint)(short)_m.ReadU16(c.A2 - 102);
                    _m.WriteU16(c.A2 + 20, (ushort)c.V0);
                    _m.WriteU16(c.A2 + 2, (ushort)c.V1);
                    _m.WriteU16(c.A2 + 6, (ushort)c.A0);
                    c.At = 0x80180000;
                    c.At += c.A1;
                    c.V0 = _m.ReadU8(c.At + 10824);
                    c.V1 = 0x80180000;
                    c.V1 += 10800;
                    c.V0 = c.V0 << 2;
                    c.V1 = c.V0 + c.V1;
                    c.V0 = _m.ReadU8(c.V1);
                    c.V1 += 1;
                    c.V0 = (uint)((int)c.V0 << 24 >> 24);
                    _m.WriteU16(c.A2 + 16, (ushort)c.V0);
                    c.V0 = _m.ReadU8(c.V1);
                    c.V1 += 1;
                    c.V0 = (uint)((int)c.V0 << 24 >> 24);
                    _m.WriteU16(c.A2 + 18, (ushort)c.V0);
                    c.V0 = _m.ReadU8(c.V1);
                    _m.WriteU8(c.A2 + 70, (byte)c.V0);
                    c.V0 = _m.ReadU8(c.V1 + 1);
                    c.V1 = _m.ReadU8(c.A2 + 137);
                    // +71 is written on both paths. Only a set flag at +137 also changes the other
                    // fields.
                    if (c.V1 == 0)
                    {
                        _m.WriteU8(c.A2 + 71, (byte)c.V0);
                    }
                    else
                    {
                        _m.WriteU8(c.A2 + 71, (byte)c.V0);
                        c.V0 = _m.ReadU16(c.A2 + 66);
                        c.V1 = (uint)(short)_m.ReadU16(c.A2 + 64);
                        // Clears the flag so this adjustment runs once. It also sets bit 0x4000 in
                        // +66, clears bit 0x40 (mask 65471), and doubles the signed halfword at
                        // +64.
                        _m.WriteU8(c.A2 + 137, (byte)0);
                        c.V0 |= 16384;
                        c.V0 &= 65471;
                        c.V1 = c.V1 << 1;
                        _m.WriteU16(c.A2 + 66, (ushort)c.V0);
                        _m.WriteU16(c.A2 + 64, (ushort)c.V1);
                    }
                    // The other structure's +38 (at -150) must stay 51; any other value destroys
                    // this entity.
                    c.V1 = _m.ReadU16(c.A2 - 150);
                    c.V0 = 51;
                    if (c.V1 != c.V0)
                    {
                        c.A0 = c.A2;
                        c.RA = 0x801CC7AC;
                        DestroyEntity_lib(c, m);
                    }
                }
            }
            c.RA = _m.ReadU32(c.SP + 16);
            c.SP += 24;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801CC7BC(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            // Pushes a 64-byte frame. S0 and RA are saved at +56 and +60, and SP+16..SP+40 serves
            // as an out-buffer for the indirect call.
            c.SP -= 64;
            _m.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            _m.WriteU32(c.SP + 60, c.RA);
            c.V1 = _m.ReadU16(c.S0 + 44);
            if (c.V1 == 0)
            {
                c.V0 = 1;
                c.A0 = 0x80180000;
                c.A0 += 0x8B4;
                c.RA = 0x801CC7FC;
                InitializeEntity_lib(c, m);
                c.V0 = _m.ReadU16(c.S0 + 48);
                c.V1 = 4;
                _m.WriteU8(c.S0 + 25, (byte)c.V1);
                c.V1 = _m.ReadU16(c.S0 + 48);
                // The sub-type at +48 sets +86 to sub-type + 27 and is added to the halfword at
                // +36.
                c.V0 += 27;
                _m.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = _m.ReadU16(c.S0 + 36);
                c.A0 = _m.ReadU16(c.S0 + 48);
                c.V0 += c.V1;
                _m.WriteU16(c.S0 + 36, (ushort)c.V0);
                // Index times 12 gives the record offset into the table at 0x80182A64. For
                // example, sub-type 2 gives offset 24.
                c.V0 = c.A0 << 1;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80180000;
                c.V1 += 10852;
                c.A0 = _m.ReadU16(c.S0 + 20);
                // When +20 is zero the first record word is negated before it is stored at +8.
                // Otherwise it is copied as is.
                if (c.A0 == 0)
                {
                    c.V1 = c.V0 + c.V1;
                    c.V0 = _m.ReadU32(c.V1);
                    c.V0 = 0 - c.V0;
                    _m.WriteU32(c.S0 + 8, c.V0);
                }
                else
                {
                    c.V1 = c.V0 + c.V1;
                    c.V0 = _m.ReadU32(c.V1);
                    _m.WriteU32(c.S0 + 8, c.V0);
                }
                c.V0 = _m.ReadU32(c.V1 + 4);
                _m.WriteU32(c.S0 + 12, c.V0);
                // The record halfword at offset 10 loads the countdown at +132 that step 1 runs
                // down.
                c.V0 = _m.ReadU16(c.V1 + 10);
                _m.WriteU16(c.S0 + 132, (ushort)c.V0);
            }
            else
            {
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.RA = 0x801CC884;
                    MoveEntity_lib(c, m);
                    c.V0 = _m.ReadU32(c.S0 + 12);
                    c.V1 = _m.ReadU16(c.S0 + 48);
                    c.A0 = _m.ReadU16(c.S0 + 30);
                    // Adds 10240 to the word at +12 after MoveEntity_lib.
                    c.V0 += 10240;
                    _m.WriteU32(c.S0 + 12, c.V0);
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = _m.ReadU16(c.S0 + 132);
                    c.At = 0x80180000;
                    c.At += c.V0;
                    // Adds the record halfword at offset 8 (10860 = 10852 + 8) to the halfword at
                    // +30.
                    c.V0 = _m.ReadU16(c.At + 10860);
                    c.V1 -= 1;
                    c.A0 = c.A0 + c.V0;
                    _m.WriteU16(c.S0 + 132, (ushort)c.V1);
                    // Same low-halfword zero test as in func_801CC524. On expiry the entity is
                    // reset: +38 = 2, +25, +44 and +48 become 0, +40 gets 0x801C6C64, and sound
                    // 0x691 plays.
                    c.V1 = c.V1 << 16;
                    if (c.V1 != 0)
                    {
                        _m.WriteU16(c.S0 + 30, (ushort)c.A0);
                    }
                    else
                    {
                        _m.WriteU16(c.S0 + 30, (ushort)c.A0);
                        c.A0 = 0x691;
                        c.V0 = 2;
                        _m.WriteU16(c.S0 + 38, (ushort)c.V0);
                        c.V0 = 0x801C0000;
                        c.V0 += 27748;
                        _m.WriteU8(c.S0 + 25, (byte)0);
                        _m.WriteU16(c.S0 + 44, (ushort)0);
                        _m.WriteU32(c.S0 + 40, c.V0);
                        _m.WriteU16(c.S0 + 48, (ushort)0);
                        c.RA = 0x801CC8F4;
                        PlaySfxPositional_lib(c, m);
                    }
                    // +48 is zeroed on expiry, so the sub-type 6 branch below only runs while the
                    // countdown is still live.
                    c.V1 = _m.ReadU16(c.S0 + 48);
                    c.V0 = 6;
                    if (c.V1 != c.V0)
                    {
                        c.A2 = c.SP + 16;
                    }
                    else
                    {
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        // Arguments to the function whose address is held in a global word: A0 =
                        // signed +2, A1 = signed +6 + 4, A2 = out-buffer at SP+16, A3 = 0.
                        c.A1 = (uint)(short)_m.ReadU16(c.S0 + 6);
                        c.A0 = (uint)(short)_m.ReadU16(c.S0 + 2);
                        c.V0 = 0x80040000;
                        c.V0 = _m.ReadU32(c.V0 - 14404);
                        c.A1 = c.A1 + 4;
                        c.RA = 0x801CC924;
                        Dispatcher.Call(c, m, c.V0);
                        // A nonzero first out-word triggers the response. The halfword at SP+40
                        // (buffer offset 24) is added to +6.
                        c.V0 = _m.ReadU32(c.SP + 16);
                        if (c.V0 != 0)
                        {
                            c.A0 = 0x6A5;
                            c.RA = 0x801CC93C;
                            PlaySfxPositional_lib(c, m);
                            c.V0 = _m.ReadU32(c.S0 + 12);
                            c.V1 = _m.ReadU16(c.SP + 40);
                            // Negates the word at +12 and keeps the negated value in A0 for the
                            // scaling below.
                            c.A0 = 0 - c.V0;
                            c.V0 = _m.ReadU16(c.S0 + 6);
                            c.A1 = c.A0;
                            _m.WriteU32(c.S0 + 12, c.A0);
                            c.V0 = c.V0 + c.V1;
                            if ((int)c.A0 >= 0)
                            {
                                _m.WriteU16(c.S0 + 6, (ushort)c.V0);
                            }
                            else
                            {
                                _m.WriteU16(c.S0 + 6, (ushort)c.V0);
                                // Adding 3 before the arithmetic shift makes the divide by 4 round
                                // toward zero for negative values.
                                c.A1 = c.A0 + 3;
                            }
                            c.V0 = (uint)((int)c.A1 >> 2);
                            // Leaves three quarters of the reversed value. For example, 100
                            // becomes -100, then -100 - (-97 >> 2 = -25) = -75.
                            c.V0 = c.A0 - c.V0;
                            _m.WriteU32(c.S0 + 12, c.V0);
                        }
                    }
                }
            }
            // Restores S0 and RA and pops the 64-byte frame pushed at entry.
            c.RA = _m.ReadU32(c.SP + 60);
            c.S0 = _m.ReadU32(c.SP + 56);
            c.SP += 64;
        }
    }
}
