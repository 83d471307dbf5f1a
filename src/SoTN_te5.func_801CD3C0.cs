/*
 * Each routine works on the MIPS-style registers held in CpuContext and on the memory in PSMemory.
 * Arguments arrive in A0/A1, the return address is in RA, and S0/S1/RA are saved in a stack frame
 * below SP. Two short routines only restore and pop a 32-byte frame that another routine must
 * already have built. func_801CD48C sets up an entity record on its first call and afterwards
 * moves and times it each call. TE5_ent21Helper runs a state machine kept in byte 36 of a record
 * that the first word of its argument points to.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te5
    {
        /// <summary>
        /// Adds one to the 16-bit counter at S0+44, then restores RA, S1 and S0 from offsets 24, 20
        /// and 16 and pops 32 bytes. The caller's frame must have exactly that layout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CD3C0(CpuContext c, IMemory m)
        {
            var _mem = (PSMemory)m;
            c.V0 = _mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + (uint)1;
            _mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.RA = _mem.ReadU32(c.SP + 24);
            c.S1 = _mem.ReadU32(c.SP + 20);
            c.S0 = _mem.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }
        
        /// <summary>
        /// Only restores RA, S1 and S0 from a 32-byte frame and pops it. It touches no other state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CD474(CpuContext c, IMemory m)
        {
            var _mem = (PSMemory)m;
            c.RA = _mem.ReadU32(c.SP + 24);
            c.S1 = _mem.ReadU32(c.SP + 20);
            c.S0 = _mem.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }
        
        /// <summary>
        /// A0 points to an entity record, and the 16-bit field at +44 decides between set-up and
        /// update. The cast of m throws if the memory is not a PSMemory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CD48C(CpuContext c, IMemory m)
        {
            var _mem = (PSMemory)m;
            // Builds a 24-byte frame with S0 at +16 and RA at +20. The epilogue at the end reads
            // both back from those offsets.
            c.SP = (uint)((int)c.SP + -24);
            _mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            _mem.WriteU32(c.SP + 20, c.RA);
            c.V0 = _mem.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                // TE5_InitializeEntity receives a fixed address formed from a base plus 1940. RA
                // is loaded as a jal would load it, so a callee that saves RA gets the address
                // after the call.
                c.A0 = 2149056512;
                c.A0 = c.A0 + (uint)1940;
                c.RA = 2149373116;
                TE5_InitializeEntity(c, m);
                c.V0 = _mem.ReadU16(c.S0 + 48);
                c.V1 = 2;
                _mem.WriteU16(c.S0 + 84, (ushort)c.V1);
                // The low nibble of +48 indexes two tables from the same base. Bytes at +6476 go
                // to +86, and 4-byte words at +6456 go to +12, which the update adds to +4 on
                // every call.
                c.V0 = c.V0 & (uint)15;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V1 = _mem.ReadU8(c.At + 6476);
                c.V0 = _mem.ReadU16(c.S0 + 48);
                c.V0 = c.V0 & (uint)15;
                c.V0 = c.V0 << 2;
                _mem.WriteU16(c.S0 + 86, (ushort)c.V1);
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.A0 = _mem.ReadU32(c.At + 6456);
                c.V1 = _mem.ReadU16(c.S0 + 48);
                c.V0 = 67108864;
                _mem.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 48;
                // Byte +24 defaults to 48. Bit 0x10 changes it to 16 and writes +22, then bit 0x20
                // overwrites it with 80, so 0x20 wins when both bits are set.
                _mem.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V1 = c.V1 & (uint)16;
                if (c.V1 == 0)
                {
                    _mem.WriteU32(c.S0 + 12, c.A0);
                }
                else
                {
                    _mem.WriteU32(c.S0 + 12, c.A0);
                    c.V0 = 33173;
                    _mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = 16;
                    _mem.WriteU8(c.S0 + 24, (byte)c.V0);
                }
                c.V0 = _mem.ReadU16(c.S0 + 48);
                c.V0 = c.V0 & (uint)32;
                if (c.V0 == 0)
                {
                    c.V0 = 80;
                }
                else
                {
                    c.V0 = 80;
                    _mem.WriteU8(c.S0 + 24, (byte)c.V0);
                }
                c.V0 = _mem.ReadU16(c.S0 + 48);
                c.V0 = c.V0 & (uint)65280;
                // The high byte goes to +36 only when it is nonzero, so a zero high byte leaves
                // +36 as it was.
                if (c.V0 == 0)
                {
                    c.V0 = c.V0 >> 8;
                }
                else
                {
                    c.V0 = c.V0 >> 8;
                    _mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                }
                // +48 is cut to its low nibble only after every bit test, because those tests need
                // the full value. The update later doubles this field as a table index, so it
                // relies on the cut. Example: 0x0312 selects entry 2, sets +22 and writes 16 to
                // +24, leaves +24 at 16 because 0x20 is clear, writes 3 to +36, and leaves +48 as
                // 2.
                c.V1 = _mem.ReadU16(c.S0 + 44);
                c.V0 = _mem.ReadU16(c.S0 + 48);
                c.V1 = c.V1 + (uint)1;
                c.V0 = c.V0 & (uint)15;
                _mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                _mem.WriteU16(c.S0 + 44, (ushort)c.V1);
            }
            else
            {
                // Each update adds one to the timer at +82 and adds the 32-bit value at +12 to +4,
                // with wrap-around.
                c.V0 = _mem.ReadU16(c.S0 + 82);
                c.A0 = _mem.ReadU32(c.S0 + 12);
                c.V0 = c.V0 + (uint)1;
                _mem.WriteU16(c.S0 + 82, (ushort)c.V0);
                c.V0 = _mem.ReadU32(c.S0 + 4);
                c.V1 = _mem.ReadU16(c.S0 + 82);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 & (uint)1;
                // +86 goes up only when the new timer is even, so once every two updates.
                if (c.V1 != 0)
                {
                    _mem.WriteU32(c.S0 + 4, c.V0);
                }
                else
                {
                    _mem.WriteU32(c.S0 + 4, c.V0);
                    c.V0 = _mem.ReadU16(c.S0 + 86);
                    c.V0 = c.V0 + (uint)1;
                    _mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                }
                c.V0 = _mem.ReadU16(c.S0 + 48);
                // The timer is sign-extended and compared with a 16-bit limit from a table at
                // +6480, indexed by entry times 2. The call runs only when the limit is strictly
                // less, so a limit of 30 first fires at 31. Nothing in this routine resets +82, so
                // the call can repeat on later updates.
                c.V1 = (uint)(short)_mem.ReadU16(c.S0 + 82);
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = _mem.ReadU16(c.At + 6480);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149373404;
                    Dispatcher.Call(c, m, 2149324528);
                }
            }
            c.RA = _mem.ReadU32(c.SP + 20);
            c.S0 = _mem.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
        
        /// <summary>
        /// S0 keeps the argument, whose first word points to a record with a state byte at +36.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE5_ent21Helper(CpuContext c, IMemory m)
        {
            var _mem = (PSMemory)m;
            c.SP = (uint)((int)c.SP + -24);
            _mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            _mem.WriteU32(c.SP + 20, c.RA);
            c.A0 = _mem.ReadU32(c.S0);
            c.V1 = _mem.ReadU8(c.A0 + 36);
            c.V0 = 1;
            // State 1 goes to the ramp after the if/else, and state 0 runs set-up and then that
            // same ramp. State 2 goes to L0 with A0 still holding the record pointer, state 3 goes
            // to L1, and other values go to L3.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0) goto L3;
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3;
                        goto L0;
                    }
                    c.V0 = 3;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = c.S0;
                        goto L1;
                    }
                    c.A0 = c.S0;
                    goto L3;
                }
                // Set-up for state 0 calls TE5_UnkPolyFunc2 on S0 and then writes fixed bytes and
                // halfwords into S0 and the record.
                c.A0 = c.S0;
                c.RA = 2149373524;
                TE5_UnkPolyFunc2(c, m);
                c.V0 = 26;
                _mem.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.V0 = 413;
                _mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 63;
                _mem.WriteU8(c.S0 + 48, (byte)c.V0);
                _mem.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = 192;
                _mem.WriteU8(c.S0 + 25, (byte)c.V0);
                _mem.WriteU8(c.S0 + 13, (byte)c.V0);
                c.V0 = 255;
                _mem.WriteU8(c.S0 + 36, (byte)0);
                _mem.WriteU8(c.S0 + 12, (byte)0);
                _mem.WriteU8(c.S0 + 49, (byte)c.V0);
                _mem.WriteU8(c.S0 + 37, (byte)c.V0);
                // A global pointer is read from a fixed address, and its fields +2, +6 and +36
                // feed record +20, record +10 and S0+38 (plus 3).
                c.A0 = 2147942400;
                c.A0 = _mem.ReadU32(c.A0 - 15764);
                c.V1 = _mem.ReadU32(c.S0);
                c.V0 = _mem.ReadU16(c.A0 + 2);
                _mem.WriteU16(c.V1 + 20, (ushort)c.V0);
                c.V1 = _mem.ReadU32(c.S0);
                c.V0 = _mem.ReadU16(c.A0 + 6);
                _mem.WriteU16(c.V1 + 10, (ushort)c.V0);
                c.V0 = _mem.ReadU32(c.S0);
                c.V1 = 64;
                _mem.WriteU16(c.V0 + 28, (ushort)c.V1);
                c.V0 = _mem.ReadU32(c.S0);
                _mem.WriteU16(c.V0 + 30, (ushort)c.V1);
                c.V1 = _mem.ReadU32(c.S0);
                c.V0 = 64;
                _mem.WriteU8(c.V1 + 42, (byte)c.V0);
                c.V0 = _mem.ReadU8(c.S0 + 43);
                c.V1 = _mem.ReadU32(c.S0);
                c.V0 = c.V0 | (uint)16;
                _mem.WriteU8(c.S0 + 43, (byte)c.V0);
                // Record +32 starts at zero and is copied to +34. Both ramps keep +34 equal to
                // +32.
                _mem.WriteU16(c.V1 + 32, (ushort)0);
                c.V0 = _mem.ReadU32(c.S0);
                c.A0 = 2147942400;
                c.A0 = _mem.ReadU32(c.A0 - 15764);
                c.V1 = _mem.ReadU16(c.V0 + 32);
                _mem.WriteU16(c.V0 + 34, (ushort)c.V1);
                c.V0 = _mem.ReadU16(c.A0 + 36);
                c.V0 = c.V0 + (uint)3;
                _mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 55;
                _mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V1 = _mem.ReadU32(c.S0);
                c.V0 = _mem.ReadU8(c.V1 + 36);
                c.V0 = c.V0 + (uint)1;
                // This raises the state from 0 to 1, and control falls into the state 1 ramp
                // within the same call.
                _mem.WriteU8(c.V1 + 36, (byte)c.V0);
            }
            // The state 1 ramp adds 768 per call. Starting from 0, the values run 768 … 6144,
            // which stays below 6145 after eight calls. The ninth call reaches 6912, then sets
            // S0+14 to 412 and record +42 to 40, and moves to state 2.
            c.V1 = _mem.ReadU32(c.S0);
            c.V0 = _mem.ReadU16(c.V1 + 32);
            c.V0 = c.V0 + (uint)768;
            _mem.WriteU16(c.V1 + 32, (ushort)c.V0);
            c.V1 = _mem.ReadU32(c.S0);
            c.V0 = _mem.ReadU16(c.V1 + 32);
            _mem.WriteU16(c.V1 + 34, (ushort)c.V0);
            c.V0 = _mem.ReadU32(c.S0);
            c.V0 = (uint)(short)_mem.ReadU16(c.V0 + 32);
            c.V0 = (uint)((int)c.V0 < 6145 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 412;
                goto L3;
            }
            else
            {
                c.V0 = 412;
                c.V1 = _mem.ReadU32(c.S0);
                _mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 40;
                _mem.WriteU8(c.V1 + 42, (byte)c.V0);
                c.V1 = _mem.ReadU32(c.S0);
                goto L2;
            }
        // The state 2 ramp adds 384 per call. From 6912 it gives 7296, 7680 and 8064, and the
        // fourth call reaches 8448, which is at least 8193 and moves to state 3.
        L0:
            c.V0 = _mem.ReadU16(c.A0 + 32);
            c.V0 = c.V0 + (uint)384;
            _mem.WriteU16(c.A0 + 32, (ushort)c.V0);
            c.V1 = _mem.ReadU32(c.S0);
            c.V0 = _mem.ReadU16(c.V1 + 32);
            _mem.WriteU16(c.V1 + 34, (ushort)c.V0);
            c.V1 = _mem.ReadU32(c.S0);
            c.V0 = (uint)(short)_mem.ReadU16(c.V1 + 32);
            c.V0 = (uint)((int)c.V0 < 8193 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L3;
            }
            else
            {
                goto L2;
            }
        // State 3 calls TE5_PrimDecreaseBrightness with S0 and 6. A nonzero V0 keeps the state.
        // Zero writes 8 to S0+50 and moves to state 4.
        L1:
            c.A1 = 6;
            c.RA = 2149373932;
            TE5_PrimDecreaseBrightness(c, m);
            if (c.V0 != 0)
            {
                c.V0 = 8;
                goto L3;
            }
            else
            {
                c.V0 = 8;
                c.V1 = _mem.ReadU32(c.S0);
                _mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            }
        // V1 must hold the record pointer on every path into this label, because this line raises
        // the state byte by one.
        L2:
            c.V0 = _mem.ReadU8(c.V1 + 36);
            c.V0 = c.V0 + (uint)1;
            _mem.WriteU8(c.V1 + 36, (byte)c.V0);
        // TE5_UnkPrimHelper runs only while the state is below 3. The test reads the state after
        // this call's changes, so the call that moves from 2 to 3 skips it.
        L3:
            c.V0 = _mem.ReadU32(c.S0);
            c.V0 = _mem.ReadU8(c.V0 + 36);
            c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 2149374000;
                TE5_UnkPrimHelper(c, m);
            }
            // Restores S0 and RA from the 24-byte frame built at entry and pops it.
            c.RA = _mem.ReadU32(c.SP + 20);
            c.S0 = _mem.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
    }
}
