/*
 * Helpers that work on 188-byte (0xBC) records: they clear one record or a run of the 255 records
 * in the table at 0x800733D8, set a bit in a word bitmap at 0x80097428, step a two-byte-per-pair
 * script, compare positions, and apply position and velocity steps with collision probes.
 * Arguments arrive in the CpuContext registers A0, A1 and A2, results are left in V0, and all
 * memory access goes through the PSMemory cast of m. The movement and collision methods do not
 * take a record argument; they act on the record whose address is stored in the word at
 * 0x8006C3B8, so that word must hold a valid pointer before they run. Methods that call others
 * save RA and the S registers they use in a frame below c.SP, then restore them from the same
 * offsets before returning. Indirect calls go through Call, with RA set to the resume address
 * first.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled
{
    public static partial class SoTN_no2
    {
        /// <summary>
        /// Clears the 188-byte record at A0. If bit 23 (0x800000) of the record's word at +0x34 is
        /// set, it first calls the routine whose address is stored at 0x8003C7B4, passing the
        /// record's word at +0x64 in A0. That call must come before the clear, because the clear
        /// zeroes both fields. The record pointer is kept in S0, which is saved in the frame, so it
        /// survives the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntity_no2(CpuContext c, IMemory m)
        {
            PSMemory ps2mem = (PSMemory)(object)m;
            
            c.SP -= 24;
            ps2mem.WriteU32(c.SP + (0x10u & 0xFFFFFFFFu), c.S0);
            c.S0 = c.A0;
            ps2mem.WriteU32(c.SP + (0x14u & 0xFFFFFFFFu), c.RA);
            c.V0 = ps2mem.ReadU32((c.S0 + (0x34u & 0xFFFFFFFFu)));
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u)
            {
                c.V0 = 2147745792u;
                c.V0 = ps2mem.ReadU32(c.V0 - 0x384cu);
                c.A0 = ps2mem.ReadU32((c.S0 + (0x64u & 0xFFFFFFFFu)));
                c.RA = 2149301092u;
                Call(c, m, c.V0);
            }
            
            c.A0 = c.S0 + (0u & 0xFFFFFFFFu);
            c.A1 = 0x2fu;
            c.V1 = 0u;
            
            // Zeroes 0x2f = 47 words, which is 188 bytes and matches the 0xBC stride of
            // DestroyEntitiesFromIndex_no2. V1 counts the stores, and the loop exits right after
            // the 47th store because 47 < 47 fails before A0 advances.
            while (true)
            {
                Poll(c, m);
                ps2mem.WriteU32(c.A0 + (0x0u & 0xFFFFFFFFu), 0u);
                c.V1 += 1u;
                c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.A0 += 4u;
            }
            
            // This leaves A0 at the record start + 0xBC, just past the cleared bytes.
            c.A0 += 4u;
            c.RA = ps2mem.ReadU32(c.SP + (0x14u & 0xFFFFFFFFu));
            c.S0 = ps2mem.ReadU32(c.SP + (0x10u & 0xFFFFFFFFu));
            c.SP += 24;
            return;
        }
        
        /// <summary>
        /// Clears every record from index A0 up to the end of the table at 0x800733D8. The start
        /// address is base + index * 0xBC, and the loop runs while the address is below 0x8007EF1C,
        /// which is exactly 255 records past the base. Example: index 250 clears records 250 to 254
        /// (five calls), and index 255 clears none.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntitiesFromIndex_no2(CpuContext c, IMemory m)
        {
            PSMemory ps2mem = (PSMemory)(object)m;
            
            c.SP -= 32;
            // Sign-extends the low 16 bits of A0 before scaling.
            c.A0 = (uint)((int)(short)c.A0 << 16);
            c.A0 = (uint)((int)((int)c.A0) >> 16);
            // Shift-and-add multiply: ((3·i) << 4 − i) << 2 = 188·i. For i = 2 this gives ((6 <<
            // 4) − 2) << 2 = 94 · 4 = 376 = 2 · 0xBC.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2147942400u;
            c.V1 += 0x33d8u;
            ps2mem.WriteU32(c.SP + (0x10u & 0xFFFFFFFFu), c.S0);
            c.S0 = c.V0 + c.V1;
            c.V1 = 2148007936u;
            c.V1 = c.V1 - 0x10e4u;
            c.V0 = (c.S0 < c.V1) ? 1u : 0u;
            ps2mem.WriteU32(c.SP + (0x18u & 0xFFFFFFFFu), c.RA);
            // The comparison is unsigned. If the start is already at or past the end, the body is
            // skipped, but S1 is still saved so the shared epilogue can restore it.
            if (c.V0 == 0u)
            {
                ps2mem.WriteU32(c.SP + (0x14u & 0xFFFFFFFFu), c.S1);
            }
            else
            {
                ps2mem.WriteU32(c.SP + (0x14u & 0xFFFFFFFFu), c.S1);
                c.S1 = c.V1;
                
                // The cursor lives in S0 so it survives DestroyEntity_no2. A0 is reloaded from it
                // on each pass because that call leaves A0 advanced past the record.
                do
                {
                    Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149301228u;
                    DestroyEntity_no2(c, m);
                    c.S0 += 0xbcu;
                    c.V0 = (c.S0 < c.S1) ? 1u : 0u;
                } while (c.V0 != 0u);
            }
            
            c.RA = ps2mem.ReadU32(c.SP + (0x18u & 0xFFFFFFFFu));
            c.S1 = ps2mem.ReadU32(c.SP + (0x14u & 0xFFFFFFFFu));
            c.S0 = ps2mem.ReadU32(c.SP + (0x10u & 0xFFFFFFFFu));
            c.SP += 32;
            return;
        }
        
        /// <summary>
        /// Sets one bit in the word bitmap at 0x80097428, chosen by the record's halfword at +0x32,
        /// which is treated as 1-based. A value of zero writes nothing. For n ≥ 1, bit k = n − 1
        /// goes to word k &gt;&gt; 5 (masked to 16 bits) at bit k &amp; 31. Example: n = 40 gives k
        /// = 39, so mask 0x80 is ORed into word 1 at 0x8009742C. The read-modify-write keeps the
        /// word's other bits, and A0 ends as n − 1 on both paths.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void PreventEntityFromRespawning_no2(CpuContext c, IMemory m)
        {
            PSMemory ps2mem = (PSMemory)(object)m;
            
            c.A0 = ps2mem.ReadU16((c.A0 + (0x32u & 0xFFFFFFFFu)));
            if (c.A0 == 0u)
            {
                c.A0 += 0xffffffffu;
                return;
            }
            
            c.A0 += 0xffffffffu;
            c.V1 = c.A0 >> 5;
            c.V1 = c.V1 & 0xffffu;
            c.V0 = 2148073472u;
            c.V0 += 0x7428u;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 & 0x1fu;
            c.V0 = 1u;
            c.A1 = ps2mem.ReadU32(c.V1 + (0u & 0xFFFFFFFFu));
            c.V0 = c.V0 << (int)(c.A0 & 0x1fu);
            c.V0 = c.V0 | c.A1;
            ps2mem.WriteU32(c.V1 + (0u & 0xFFFFFFFFu), c.V0);
            return;
        }
        
        /// <summary>
        /// Steps a script for the record at A1 using the byte table at A0. The table is made of
        /// (duration, value) pairs indexed by the halfword at +0x50; +0x52 holds the remaining
        /// duration and +0x56 receives the current value. V0 returns 0x81 when a new pair is
        /// loaded, 1 while the current pair counts down, and 0 when a zero duration restarts the
        /// script or 0xFF stops it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AnimateEntity_no2(CpuContext c, IMemory m)
        {
            PSMemory ps2mem = (PSMemory)(object)m;
            
            c.A3 = 0u;
            c.V0 = ps2mem.ReadU16(c.A1 + (0x50u & 0xFFFFFFFFu));
            c.V1 = (uint)(short)ps2mem.ReadU16(c.A1 + (0x52u & 0xFFFFFFFFu));
            // The pair offset is index * 2, kept to 16 bits, so index 3 addresses byte 6.
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 0xffffu;
            // A nonzero timer goes straight to the countdown with A3 = 0, giving a result of 0x01.
            if (c.V1 != 0u)
            {
                c.A2 = c.A0 + c.V0;
            }
            else
            {
                c.A2 = c.A0 + c.V0;
                c.V1 = ps2mem.ReadU8(c.A2 + (0u & 0xFFFFFFFFu));
                // A zero duration byte restarts the script. It resets the index and timer, then
                // loads pair 0: timer = byte 0, value = byte 1, index = 1. It returns 0 without
                // the countdown, so the timer keeps the full byte 0.
                if (c.V1 == 0u)
                {
                    c.V0 = 0xffu;
                    c.A2 = c.A0;
                    ps2mem.WriteU16(c.A1 + (0x50u & 0xFFFFFFFFu), (ushort)0);
                    ps2mem.WriteU16(c.A1 + (0x52u & 0xFFFFFFFFu), (ushort)0);
                    c.V1 = ps2mem.ReadU8(c.A2 + (0u & 0xFFFFFFFFu));
                    c.V0 = 0u;
                    ps2mem.WriteU16(c.A1 + (0x52u & 0xFFFFFFFFu), (ushort)(c.V1 & 0xFFFF));
                    c.V1 = ps2mem.ReadU16(c.A1 + (0x50u & 0xFFFFFFFFu));
                    c.A0 = ps2mem.ReadU8(c.A2 + (0x1u & 0xFFFFFFFFu));
                    c.V1 += 1u;
                    ps2mem.WriteU16(c.A1 + (0x50u & 0xFFFFFFFFu), (ushort)(c.V1 & 0xFFFF));
                    ps2mem.WriteU16(c.A1 + (0x56u & 0xFFFFFFFFu), (ushort)(c.A0 & 0xFFFF));
                    return;
                }
                
                c.V0 = 0xffu;
                // A duration of 0xFF writes nothing. The timer stays 0 and the index stays on this
                // pair, so later calls keep hitting the same byte and returning 0.
                if (c.V1 == c.V0)
                {
                    c.A3 = 0x80u;
                    c.V0 = 0u;
                    return;
                }
                
                // Any other duration loads the pair, moves A2 past it and bumps the index, then
                // falls into the countdown with A3 = 0x80. Example: bytes {3, 10} at index 0 leave
                // timer 2, value 10, index 1, and result 0x81.
                c.A3 = 0x80u;
                c.V0 = ps2mem.ReadU8(c.A2 + (0u & 0xFFFFFFFFu));
                c.A2 += 1u;
                ps2mem.WriteU16(c.A1 + (0x52u & 0xFFFFFFFFu), (ushort)(c.V0 & 0xFFFF));
                c.V1 = ps2mem.ReadU8(c.A2 + (0u & 0xFFFFFFFFu));
                c.V0 = ps2mem.ReadU16(c.A1 + (0x50u & 0xFFFFFFFFu));
                c.A2 += 1u;
                c.V0 += 1u;
                ps2mem.WriteU16(c.A1 + (0x50u & 0xFFFFFFFFu), (ushort)(c.V0 & 0xFFFF));
                ps2mem.WriteU16(c.A1 + (0x56u & 0xFFFFFFFFu), (ushort)(c.V1 & 0xFFFF));
            }
            
            // Shared countdown: it decrements the 16-bit timer and rewrites +0x56 from the byte at
            // A2 − 1. That byte is the value byte of pair index − 1, the pair most recently
            // loaded, so the value stays steady while the timer runs.
            c.V1 = ps2mem.ReadU16(c.A1 + (0x52u & 0xFFFFFFFFu));
            c.V0 = c.A3 | 0x1u;
            c.V1 -= 1u;
            ps2mem.WriteU16(c.A1 + (0x52u & 0xFFFFFFFFu), (ushort)(c.V1 & 0xFFFF));
            c.V1 = ps2mem.ReadU8(c.A2 - 1u + (0u & 0xFFFFFFFFu));
            c.V0 = c.V0 & 0xffu;
            ps2mem.WriteU16(c.A1 + (0x56u & 0xFFFFFFFFu), (ushort)(c.V1 & 0xFFFF));
            return;
        }
        
        /// <summary>
        /// Steps the same pair script as AnimateEntity_no2 (table in A0, record in A1), but each
        /// loaded duration has the byte at record +0xBB added to it, and a restart recomputes that
        /// byte. A1 is reused as the 0x80 flag, so the record, the pair cursor and the third
        /// argument A2 are kept in S0, S1 and S2. These are saved registers, so they survive the
        /// call on the restart path. Return values match: 0x81, 1 or 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkAnimFunc_no2(CpuContext c, IMemory m)
        {
            PSMemory ps2mem = (PSMemory)(object)m;
            
            c.SP -= 32;
            ps2mem.WriteU32(c.SP + (0x10u & 0xFFFFFFFFu), c.S0);
            c.S0 = c.A1;
            ps2mem.WriteU32(c.SP + (0x1cu & 0xFFFFFFFFu), c.RA);
            ps2mem.WriteU32(c.SP + (0x18u & 0xFFFFFFFFu), c.S2);
            ps2mem.WriteU32(c.SP + (0x14u & 0xFFFFFFFFu), c.S1);
            c.V0 = ps2mem.ReadU16(c.S0 + (0x50u & 0xFFFFFFFFu));
            c.A1 = 0u;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 0xffffu;
            c.S1 = c.A0 + c.V0;
            c.V0 = (uint)(short)ps2mem.ReadU16(c.S0 + (0x52u & 0xFFFFFFFFu));
            // countDown is cleared on the restart and 0xFF paths, which return 0 without
            // decrementing the timer.
            bool countDown = true;
            if (c.V0 != 0u)
            {
                c.S2 = c.A2;
            }
            else
            {
                c.S2 = c.A2;
                c.V1 = ps2mem.ReadU8(c.S1 + (0u & 0xFFFFFFFFu));
                if (c.V1 == 0u)
                {
                    c.V0 = 0xffu;
                    countDown = false;
                    c.S1 = c.A0;
                    ps2mem.WriteU16(c.S0 + (0x50u & 0xFFFFFFFFu), (ushort)0);
                    ps2mem.WriteU16(c.S0 + (0x52u & 0xFFFFFFFFu), (ushort)0);
                    // The restart path calls the routine at 0x801b8714 and uses whatever it leaves
                    // in V0. The signed product of that value and the low byte of the saved A2,
                    // shifted right 8, is stored as the byte at +0xBB. Example: V0 = 0x80 and A2 =
                    // 0x40 give 0x2000 >> 8 = 0x20, so pair 0's duration is lengthened by 32.
                    c.RA = 2149301684u;
                    Call(c, m, 0x801b8714u);
                    c.V1 = c.S2 & 0xffu;
                    {
                        // Both LO and HI are set the way a signed 32×32 multiply leaves them, but
                        // only LO is read here.
                        long product = (long)(int)c.V1 * (long)(int)c.V0;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                    }
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)((int)c.V0) >> 8);
                    // Only the low byte is stored, so the extra duration wraps modulo 256 before
                    // it is added to any pair.
                    ps2mem.WriteU8(c.S0 + (0xbbu & 0xFFFFFFFFu), (byte)(c.V0 & 0xFF));
                    c.V1 = ps2mem.ReadU8(c.S1 + (0u & 0xFFFFFFFFu));
                    c.A0 = ps2mem.ReadU8(c.S0 + (0xbbu & 0xFFFFFFFFu));
                    c.V0 = 0u;
                    c.V1 += c.A0;
                    ps2mem.WriteU16(c.S0 + (0x52u & 0xFFFFFFFFu), (ushort)(c.V1 & 0xFFFF));
                    c.V1 = ps2mem.ReadU16(c.S0 + (0x50u & 0xFFFFFFFFu));
                    c.A0 = ps2mem.ReadU8(c.S1 + (0x1u & 0xFFFFFFFFu));
                    c.V1 += 1u;
                    ps2mem.WriteU16(c.S0 + (0x50u & 0xFFFFFFFFu), (ushort)(c.V1 & 0xFFFF));
                    ps2mem.WriteU16(c.S0 + (0x56u & 0xFFFFFFFFu), (ushort)(c.A0 & 0xFFFF));
                }
                else
                {
                    c.V0 = 0xffu;
                    // On a normal load, the duration is the pair byte plus the +0xBB byte,
                    // truncated to 16 bits. For example, 5 + 0x20 stores 37.
                    if (c.V1 != c.V0)
                    {
                        c.A1 = 0x80u;
                        c.V0 = ps2mem.ReadU8(c.S1 + (0u & 0xFFFFFFFFu));
                        c.S1 += 1u;
                        c.V1 = ps2mem.ReadU8(c.S0 + (0xbbu & 0xFFFFFFFFu));
                        c.V0 += c.V1;
                        ps2mem.WriteU16(c.S0 + (0x52u & 0xFFFFFFFFu), (ushort)(c.V0 & 0xFFFF));
                        c.V1 = ps2mem.ReadU8(c.S1 + (0u & 0xFFFFFFFFu));
                        c.V0 = ps2mem.ReadU16(c.S0 + (0x50u & 0xFFFFFFFFu));
                        c.S1 += 1u;
                        c.V0 += 1u;
                        ps2mem.WriteU16(c.S0 + (0x50u & 0xFFFFFFFFu), (ushort)(c.V0 & 0xFFFF));
                        ps2mem.WriteU16(c.S0 + (0x56u & 0xFFFFFFFFu), (ushort)(c.V1 & 0xFFFF));
                    }
                    else
                    {
                        c.A1 = 0x80u;
                        c.V0 = 0u;
                        countDown = false;
                    }
                }
            }
            
            // This is the countdown for the mid-pair (result 1) and new-pair (result 0x81) cases.
            // S1 − 1 is the value byte of the pair last loaded.
            if (countDown)
            {
                c.V1 = ps2mem.ReadU16(c.S0 + (0x52u & 0xFFFFFFFFu));
                c.V0 = c.A1 | 0x1u;
                c.V1 -= 1u;
                ps2mem.WriteU16(c.S0 + (0x52u & 0xFFFFFFFFu), (ushort)(c.V1 & 0xFFFF));
                c.V1 = ps2mem.ReadU8(c.S1 - 1u + (0u & 0xFFFFFFFFu));
                c.V0 = c.V0 & 0xffu;
                ps2mem.WriteU16(c.S0 + (0x56u & 0xFFFFFFFFu), (ushort)(c.V1 & 0xFFFF));
            }
            
            c.RA = ps2mem.ReadU32(c.SP + (0x1cu & 0xFFFFFFFFu));
            c.S2 = ps2mem.ReadU32(c.SP + (0x18u & 0xFFFFFFFFu));
            c.S1 = ps2mem.ReadU32(c.SP + (0x14u & 0xFFFFFFFFu));
            c.S0 = ps2mem.ReadU32(c.SP + (0x10u & 0xFFFFFFFFu));
            c.SP += 32;
            return;
        }
        
        /// <summary>
        /// Returns in V0 the absolute difference between the halfword at +2 of the record whose
        /// address is stored at 0x8006C3B8 and the halfword at 0x800733DA, which is +2 of the first
        /// record in the 0xBC table. The result is the 16-bit difference, sign-extended. Examples:
        /// 100 and 130 give 30, and 0xFFF0 and 10 give 26, the same as −16 − 10.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerX_no2(CpuContext c, IMemory m)
        {
            PSMemory ps2mem = (PSMemory)(object)m;
            
            c.V0 = 2147942400u;
            c.V0 = ps2mem.ReadU32(c.V0 - 0x3c48u);
            c.V1 = ps2mem.ReadU16(c.V0 + (0x2u & 0xFFFFFFFFu));
            c.V0 = 2147942400u;
            c.V0 = ps2mem.ReadU16(c.V0 + (0x33dau & 0xFFFFFFFFu));
            c.V1 = c.V1 - c.V0;
            // Shifting left by 16 puts bit 15 of the difference into the sign bit, so the sign
            // test applies to the 16-bit difference rather than the 32-bit one.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= (int)0)
            {
                c.A0 = c.V1;
            }
            else
            {
                c.A0 = c.V1;
                c.A0 = 0u - c.V1;
            }
            
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)((int)c.V0) >> 16);
            return;
        }
        
        /// <summary>
        /// Returns in V0 the absolute difference between the sign-extended halfword at +6 of the
        /// record whose address is stored at 0x8006C3B8 and the one at 0x800733DE (+6 of the
        /// table's first record). Unlike the X version, both operands are sign-extended and the
        /// result is kept at 32 bits, so −30000 and 30000 give 60000.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerY_no2(CpuContext c, IMemory m)
        {
            PSMemory ps2mem = (PSMemory)(object)m;
            
            c.V0 = 2147942400u;
            c.V0 = ps2mem.ReadU32(c.V0 - 0x3c48u);
            c.V1 = (uint)(short)ps2mem.ReadU16(c.V0 + (0x6u & 0xFFFFFFFFu));
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)ps2mem.ReadU16(c.V0 + (0x33deu & 0xFFFFFFFFu));
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < (int)0)
            {
                c.V0 = 0u - c.V0;
            }
            return;
        }
        
        /// <summary>
        /// Returns a two-bit code in V0 built from signed halfword comparisons. Bit 0 is set when
        /// the halfword at 0x800733DA is less than +2 of the record whose address is stored at
        /// 0x8006C3B8. Bit 1 is set when 0x800733DE is less than that record's +6. Equal values
        /// leave a bit clear. Example: fixed (10, 20) against record (15, 5) gives 1, and against
        /// (15, 25) gives 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetSideToPlayer_no2(CpuContext c, IMemory m)
        {
            PSMemory ps2mem = (PSMemory)(object)m;
            
            c.A0 = 2147942400u;
            c.A0 = ps2mem.ReadU32(c.A0 - 0x3c48u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)ps2mem.ReadU16(c.V0 + (0x33dau & 0xFFFFFFFFu));
            c.V1 = (uint)(short)ps2mem.ReadU16(c.A0 + (0x2u & 0xFFFFFFFFu));
            c.A1 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            c.V1 = (uint)(short)ps2mem.ReadU16(c.A0 + (0x6u & 0xFFFFFFFFu));
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)ps2mem.ReadU16(c.V0 + (0x33deu & 0xFFFFFFFFu));
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A0 = c.A1;
            }
            else
            {
                c.A0 = c.A1;
                c.A0 = c.A1 | 0x2u;
            }
            
            c.V0 = c.A0;
            return;
        }
        
        /// <summary>
        /// Adds the word at +8 to the word at +0, and the word at +0xC to the word at +4, of the
        /// record whose address is stored at 0x8006C3B8, with 32-bit wraparound. These words
        /// overlap the +2 and +6 halfwords that the distance and collision methods read, so those
        /// halfwords can change here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MoveEntity_no2(CpuContext c, IMemory m)
        {
            PSMemory ps2mem = (PSMemory)(object)m;
            
            c.V0 = 2147942400u;
            c.V0 = ps2mem.ReadU32(c.V0 - 0x3c48u);
            c.V1 = ps2mem.ReadU32(c.V0 + (0u & 0xFFFFFFFFu));
            c.A1 = ps2mem.ReadU32(c.V0 + (0x8u & 0xFFFFFFFFu));
            c.A0 = ps2mem.ReadU32(c.V0 + (0x4u & 0xFFFFFFFFu));
            c.A2 = ps2mem.ReadU32(c.V0 + (0xcu & 0xFFFFFFFFu));
            c.V1 = c.V1 + c.A1;
            c.A0 = c.A0 + c.A2;
            ps2mem.WriteU32(c.V0 + (0x0u & 0xFFFFFFFFu), c.V1);
            ps2mem.WriteU32(c.V0 + (0x4u & 0xFFFFFFFFu), c.A0);
            return;
        }
        
        /// <summary>
        /// Adds 0x4000 to the signed word at +0xC of the record at 0x8006C3B8, but only while that
        /// word is at most 0x5FFFF. Example: 0x5C000 becomes 0x60000, and the next call leaves it
        /// unchanged, so this step never pushes the word past 0x63FFF. V0 holds word + 0x4000 on
        /// both paths, though only one path stores it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FallEntity_no2(CpuContext c, IMemory m)
        {
            PSMemory ps2mem = (PSMemory)(object)m;
            
            c.A0 = 2147942400u;
            c.A0 = ps2mem.ReadU32(c.A0 - 0x3c48u);
            c.V0 = 327680u;
            c.V1 = ps2mem.ReadU32(c.A0 + (0xcu & 0xFFFFFFFFu));
            c.V0 = c.V0 | 0xffffu;
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 + 0x4000u;
                return;
            }
            
            c.V0 = c.V1 + 0x4000u;
            ps2mem.WriteU32(c.A0 + (0xcu & 0xFFFFFFFFu), c.V0);
            return;
        }
        
        /// <summary>
        /// Runs MoveEntity_no2 and FallEntity_no2 on the record at 0x8006C3B8, then probes up to
        /// four points if the new +0xC word is not negative. The points start at the record's +2/+6
        /// halfwords and are offset by (dx, dy) halfword pairs read from the list at A0. Each probe
        /// calls the routine whose address is at 0x8003C7BC with A0 = x, A1 = y, A2 = a result
        /// buffer and A3 = 0. The method returns 1 or 4 when a probe settles the record, and 0
        /// otherwise.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc3_no2(CpuContext c, IMemory m)
        {
            PSMemory ps2mem = (PSMemory)(object)m;
            
            // The 136-byte frame holds two probe result buffers at SP+0x10 and SP+0x38, below the
            // saved registers at SP+0x60 to SP+0x80.
            c.SP -= 136;
            ps2mem.WriteU32(c.SP + (0x68u & 0xFFFFFFFFu), c.S2);
            c.S2 = c.A0;
            ps2mem.WriteU32(c.SP + (0x80u & 0xFFFFFFFFu), c.RA);
            ps2mem.WriteU32(c.SP + (0x7cu & 0xFFFFFFFFu), c.S7);
            ps2mem.WriteU32(c.SP + (0x78u & 0xFFFFFFFFu), c.S6);
            ps2mem.WriteU32(c.SP + (0x74u & 0xFFFFFFFFu), c.S5);
            ps2mem.WriteU32(c.SP + (0x70u & 0xFFFFFFFFu), c.S4);
            ps2mem.WriteU32(c.SP + (0x6cu & 0xFFFFFFFFu), c.S3);
            ps2mem.WriteU32(c.SP + (0x64u & 0xFFFFFFFFu), c.S1);
            ps2mem.WriteU32(c.SP + (0x60u & 0xFFFFFFFFu), c.S0);
            // The position and +0xC steps run before the sign test and before the start point is
            // read, so the probes use the updated record.
            c.RA = 2149302124u;
            MoveEntity_no2(c, m);
            c.RA = 2149302132u;
            FallEntity_no2(c, m);
            c.A1 = 2147942400u;
            c.A1 = ps2mem.ReadU32(c.A1 - 0x3c48u);
            c.V0 = ps2mem.ReadU32(c.A1 + (0xcu & 0xFFFFFFFFu));
            bool resolved = false;
            // A negative +0xC word skips all probing and goes straight to setting bit 28 below.
            if ((int)c.V0 >= (int)0)
            {
                c.S3 = 0u;
                // S7 holds the address of the probe routine's pointer. S6 = 0xEFFFFFFF is the mask
                // that clears bit 28 (0x10000000) of the +0x34 word when the record settles.
                c.S7 = 2147745792u;
                c.S7 = c.S7 - 0x3844u;
                c.S6 = 4026466304u;
                c.S6 = c.S6 | 0xffffu;
                c.S4 = ps2mem.ReadU16(c.A1 + (0x2u & 0xFFFFFFFFu));
                c.S5 = ps2mem.ReadU16(c.A1 + (0x6u & 0xFFFFFFFFu));
                
                do
                {
                    Poll(c, m);
                    c.V1 = ps2mem.ReadU16(c.S2 + (0x0u & 0xFFFFFFFFu));
                    c.S2 += 2u;
                    c.A2 = c.SP + (0x10u & 0xFFFFFFFFu);
                    c.A3 = 0u;
                    c.V0 = ps2mem.ReadU16(c.S2 + (0x0u & 0xFFFFFFFFu));
                    // Offsets accumulate in S4/S5, so each pair is relative to the previous point.
                    // Example: start (100, 50) with pairs (0, 8) and (4, 0) probes (100, 58) and
                    // then (104, 58). S1 and S0 hold the sign-extended 16-bit x and y for the
                    // follow-up probes.
                    c.V1 = c.S4 + c.V1;
                    c.S4 = c.V1;
                    c.V0 = c.S5 + c.V0;
                    c.S5 = c.V0;
                    c.V1 = c.V1 << 16;
                    c.S1 = (uint)((int)((int)c.V1) >> 16);
                    c.A0 = c.S1;
                    c.V0 = c.V0 << 16;
                    c.S0 = (uint)((int)((int)c.V0) >> 16);
                    c.V0 = ps2mem.ReadU32(c.S7 + (0u & 0xFFFFFFFFu));
                    c.A1 = c.S0;
                    c.RA = 2149302260u;
                    Call(c, m, c.V0);
                    c.A0 = ps2mem.ReadU32(c.SP + (0x10u & 0xFFFFFFFFu));
                    // Bit 15 (0x8000) of the result word gets special handling only for the second
                    // point (S3 == 1). For other points, the code goes on to the bit 0 and bit 2
                    // checks.
                    c.V0 = c.A0 & 0x8000u;
                    bool checkSides = true;
                    if (c.V0 == 0u)
                    {
                        c.S2 += 2u;
                        c.V0 = c.A0 & 0x5u;
                    }
                    else
                    {
                        c.S2 += 2u;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)((int)c.V0) >> 16);
                        c.V1 = 1u;
                        if (c.V0 != c.V1)
                        {
                            c.V0 = c.A0 & 0x5u;
                        }
                        else
                        {
                            checkSides = false;
                            c.V0 = c.A0 & 0x5u;
                            c.V0 = c.A0 & 0x1u;
                            // For the second point with bit 15 set, bit 0 triggers a second probe
                            // 8 above (y − 8) into SP+0x38. The record settles only if that
                            // probe's bit 0 is clear.
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.S3 + 1u;
                            }
                            else
                            {
                                c.V0 = c.S3 + 1u;
                                c.A0 = c.S1;
                                c.A1 = c.S0 - 8u;
                                c.A2 = c.SP + (0x38u & 0xFFFFFFFFu);
                                c.V0 = ps2mem.ReadU32(c.S7 + (0u & 0xFFFFFFFFu));
                                c.A3 = 0u;
                                c.RA = 2149302340u;
                                Call(c, m, c.V0);
                                c.V0 = ps2mem.ReadU32(c.SP + (0x38u & 0xFFFFFFFFu));
                                c.V0 = c.V0 & 0x1u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = c.S3 + 1u;
                                }
                                else
                                {
                                    c.V0 = c.S3 + 1u;
                                    // Settling here zeroes the +8 and +0xC words and moves the +6
                                    // halfword by 4 plus the halfword at SP+0x28, which is offset
                                    // 0x18 of the first result buffer. It then clears bit 28 and
                                    // returns 1.
                                    c.A1 = 2147942400u;
                                    c.A1 = ps2mem.ReadU32(c.A1 - 0x3c48u);
                                    c.A2 = ps2mem.ReadU16(c.SP + (0x28u & 0xFFFFFFFFu));
                                    c.A0 = ps2mem.ReadU16(c.A1 + (0x6u & 0xFFFFFFFFu));
                                    c.V1 = ps2mem.ReadU32(c.A1 + (0x34u & 0xFFFFFFFFu));
                                    c.V0 = 1u;
                                    ps2mem.WriteU32(c.A1 + (0x8u & 0xFFFFFFFFu), 0u);
                                    ps2mem.WriteU32(c.A1 + (0xcu & 0xFFFFFFFFu), 0u);
                                    c.A0 = c.A0 + 0x4u;
                                    c.A0 = c.A0 + c.A2;
                                    c.V1 = c.V1 & c.S6;
                                    ps2mem.WriteU16(c.A1 + (0x6u & 0xFFFFFFFFu), (ushort)(c.A0 & 0xFFFF));
                                    ps2mem.WriteU32(c.A1 + (0x34u & 0xFFFFFFFFu), c.V1);
                                    resolved = true;
                                    break;
                                }
                            }
                        }
                    }
                    
                    if (checkSides)
                    {
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.S3 + 1u;
                        }
                        else
                        {
                            c.V0 = c.S3 + 1u;
                            c.V0 = c.S3 << 16;
                            c.V0 = (uint)((int)((int)c.V0) >> 16);
                            c.V1 = 1u;
                            // The second point never settles through the bit 0 / bit 2 path; it
                            // only moves on to the next point.
                            if (c.V0 == c.V1)
                            {
                                c.V0 = c.S3 + 1u;
                            }
                            else
                            {
                                c.V0 = c.S3 + 1u;
                                // Bit 2 settles the record at once: it clears bit 28 and returns
                                // 4, leaving position and velocity untouched.
                                c.V0 = c.A0 & 0x4u;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = 4u;
                                }
                                else
                                {
                                    c.V0 = 4u;
                                    c.A0 = 2147942400u;
                                    c.A0 = ps2mem.ReadU32(c.A0 - 0x3c48u);
                                    c.V1 = ps2mem.ReadU32(c.A0 + (0x34u & 0xFFFFFFFFu));
                                    c.V1 = c.V1 & c.S6;
                                    ps2mem.WriteU32(c.A0 + (0x34u & 0xFFFFFFFFu), c.V1);
                                    resolved = true;
                                    break;
                                }
                                
                                // With only bit 0 set, the point is re-probed 8 above. S4/S5 give
                                // the same point as S1/S0. If the re-probe misses, the record
                                // settles as in the bit-15 case, but +6 moves only by the SP+0x28
                                // halfword, without the extra 4.
                                c.A0 = c.S4 << 16;
                                c.A0 = (uint)((int)((int)c.A0) >> 16);
                                c.A1 = c.S5 << 16;
                                c.A1 = (uint)((int)((int)c.A1) >> 16);
                                c.A1 = c.A1 - 8u;
                                c.A2 = c.SP + (0x38u & 0xFFFFFFFFu);
                                c.V0 = 2147745792u;
                                c.V0 = ps2mem.ReadU32(c.V0 - 0x3844u);
                                c.A3 = 0u;
                                c.RA = 2149302536u;
                                Call(c, m, c.V0);
                                c.V0 = ps2mem.ReadU32(c.SP + (0x38u & 0xFFFFFFFFu));
                                c.V0 = c.V0 & 0x1u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = c.S3 + 1u;
                                }
                                else
                                {
                                    c.V0 = c.S3 + 1u;
                                    c.A1 = 2147942400u;
                                    c.A1 = ps2mem.ReadU32(c.A1 - 0x3c48u);
                                    c.A2 = ps2mem.ReadU16(c.SP + (0x28u & 0xFFFFFFFFu));
                                    c.V1 = ps2mem.ReadU16(c.A1 + (0x6u & 0xFFFFFFFFu));
                                    c.A0 = ps2mem.ReadU32(c.A1 + (0x34u & 0xFFFFFFFFu));
                                    c.V0 = 1u;
                                    ps2mem.WriteU32(c.A1 + (0x8u & 0xFFFFFFFFu), 0u);
                                    ps2mem.WriteU32(c.A1 + (0xcu & 0xFFFFFFFFu), 0u);
                                    c.V1 = c.V1 + c.A2;
                                    c.A0 = c.A0 & c.S6;
                                    ps2mem.WriteU16(c.A1 + (0x6u & 0xFFFFFFFFu), (ushort)(c.V1 & 0xFFFF));
                                    ps2mem.WriteU32(c.A1 + (0x34u & 0xFFFFFFFFu), c.A0);
                                    resolved = true;
                                    break;
                                }
                            }
                        }
                    }
                    
                    // S3 counts points from 0 to 3. The loop stops after the fourth pair, 16 bytes
                    // into the list, unless a settle breaks out earlier.
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)((int)c.V0) >> 16);
                    c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
                } while (c.V0 != 0u);
            }
            
            // This is reached when nothing settled, including when the +0xC word was negative. It
            // sets bit 28 (0x10000000) of +0x34 and returns 0.
            if (!resolved)
            {
                c.V1 = 2147942400u;
                c.V1 = ps2mem.ReadU32(c.V1 - 0x3c48u);
                c.V0 = 0u;
                c.A0 = ps2mem.ReadU32(c.V1 + (0x34u & 0xFFFFFFFFu));
                c.A1 = 268435456u;
                c.A0 = c.A0 | c.A1;
                ps2mem.WriteU32(c.V1 + (0x34u & 0xFFFFFFFFu), c.A0);
            }
            
            c.RA = ps2mem.ReadU32(c.SP + (0x80u & 0xFFFFFFFFu));
            c.S7 = ps2mem.ReadU32(c.SP + (0x7cu & 0xFFFFFFFFu));
            c.S6 = ps2mem.ReadU32(c.SP + (0x78u & 0xFFFFFFFFu));
            c.S5 = ps2mem.ReadU32(c.SP + (0x74u & 0xFFFFFFFFu));
            c.S4 = ps2mem.ReadU32(c.SP + (0x70u & 0xFFFFFFFFu));
            c.S3 = ps2mem.ReadU32(c.SP + (0x6cu & 0xFFFFFFFFu));
            c.S2 = ps2mem.ReadU32(c.SP + (0x68u & 0xFFFFFFFFu));
            c.S1 = ps2mem.ReadU32(c.SP + (0x64u & 0xFFFFFFFFu));
            c.S0 = ps2mem.ReadU32(c.SP + (0x60u & 0xFFFFFFFFu));
            c.SP += 136;
            return;
        }
        
        /// <summary>
        /// Adds the +8 word to the +0 word of the record at 0x8006C3B8, leaving +4 alone, and moves
        /// the +6 halfword by 3. It then probes the point offset by the first (dx, dy) pair of the
        /// halfword list at A0, and returns 0 if bit 0 of the result is clear. On a hit, +6 moves
        /// by the halfword at SP+0x28. A second probe ahead, on the side given by the sign of +8,
        /// then picks a result of 1, 0x61, 0x80 or 0xFF.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc2_no2(CpuContext c, IMemory m)
        {
            PSMemory ps2mem = (PSMemory)(object)m;

            c.SP -= 72;
            ps2mem.WriteU32(c.SP + (0x38u & 0xFFFFFFFFu), c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + (0x10u & 0xFFFFFFFFu);
            c.V1 = 2147942400u;
            c.V1 = ps2mem.ReadU32(c.V1 - 0x3c48u);
            c.A3 = 0u;
            ps2mem.WriteU32(c.SP + (0x44u & 0xFFFFFFFFu), c.RA);
            ps2mem.WriteU32(c.SP + (0x40u & 0xFFFFFFFFu), c.S2);
            ps2mem.WriteU32(c.SP + (0x3cu & 0xFFFFFFFFu), c.S1);
            // The +6 halfword is read before the +0 word is written back, but +2 is read after
            // that write. So the probe's x includes this call's +8 step, while its y is the old +6
            // + 3 + dy. Example: +6 = 40 and dy = 12 give y = 55.
            c.V0 = ps2mem.ReadU32(c.V1 + (0x0u & 0xFFFFFFFFu));
            c.A0 = ps2mem.ReadU32(c.V1 + (0x8u & 0xFFFFFFFFu));
            c.T0 = ps2mem.ReadU16(c.V1 + (0x6u & 0xFFFFFFFFu));
            c.V0 = c.V0 + c.A0;
            c.T0 = c.T0 + 3u;
            ps2mem.WriteU32(c.V1 + (0x0u & 0xFFFFFFFFu), c.V0);
            ps2mem.WriteU16(c.V1 + (0x6u & 0xFFFFFFFFu), (ushort)(c.T0 & 0xFFFF));
            c.V1 = ps2mem.ReadU16(c.V1 + (0x2u & 0xFFFFFFFFu));
            c.V0 = ps2mem.ReadU16(c.S0 + (0x0u & 0xFFFFFFFFu));
            c.S0 += 2u;
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = ps2mem.ReadU16(c.S0 + (0x0u & 0xFFFFFFFFu));
            c.A0 = (uint)((int)((int)c.A0) >> 16);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)((int)c.A1) >> 16);
            c.V0 = 2147745792u;
            c.V0 = ps2mem.ReadU32(c.V0 - 0x3844u);
            c.S2 = c.T0;
            c.RA = 2149302836u;
            Call(c, m, c.V0);
            c.V0 = ps2mem.ReadU32(c.SP + (0x10u & 0xFFFFFFFFu));
            c.V0 = c.V0 & 0x1u;
            if (c.V0 != 0u)
            {
                c.S0 += 2u;
                c.V0 = 2147942400u;
                c.V0 = ps2mem.ReadU32(c.V0 - 0x3c48u);
                c.A0 = ps2mem.ReadU16(c.SP + (0x28u & 0xFFFFFFFFu));
                c.V1 = ps2mem.ReadU16(c.V0 + (0x6u & 0xFFFFFFFFu));
                c.A1 = ps2mem.ReadU32(c.V0 + (0x8u & 0xFFFFFFFFu));
                c.V1 = c.V1 + c.A0;
                // With a zero +8 word, no probe ahead is made and 1 is returned.
                if (c.A1 == 0u)
                {
                    ps2mem.WriteU16(c.V0 + (0x6u & 0xFFFFFFFFu), (ushort)(c.V1 & 0xFFFF));
                    c.V0 = 0x1u;
                }
                else
                {
                    ps2mem.WriteU16(c.V0 + (0x6u & 0xFFFFFFFFu), (ushort)(c.V1 & 0xFFFF));
                    // The ahead x is the first probe's x minus the third list halfword when +8 is
                    // negative, and plus it otherwise. The ahead y is the first probe's y plus the
                    // fourth halfword, tested 7 above (y − 7) and, if that misses, 8 below (y +
                    // 8). Example: first probe (100, 55), negative +8, list halfwords 8 and 0
                    // probe (92, 48) and then (92, 63).
                    if ((int)c.A1 < (int)0)
                    {
                        c.V0 = ps2mem.ReadU16(c.S0 + (0x0u & 0xFFFFFFFFu));
                        c.S0 += 2u;
                        c.V0 = c.S1 - c.V0;
                    }
                    else
                    {
                        c.V0 = ps2mem.ReadU16(c.S0 + (0x0u & 0xFFFFFFFFu));
                        c.S0 += 2u;
                        c.V0 = c.V0 + c.S1;
                    }
                    
                    c.V0 = c.V0 << 16;
                    c.S1 = (uint)((int)((int)c.V0) >> 16);
                    c.A0 = c.S1;
                    c.A2 = c.SP + (0x10u & 0xFFFFFFFFu);
                    c.V0 = ps2mem.ReadU16(c.S0 + (0x0u & 0xFFFFFFFFu));
                    c.A3 = 0u;
                    c.S0 = c.S2 + c.V0;
                    c.A1 = c.S0 - 7u;
                    c.S2 = 2147745792u;
                    c.S2 = c.S2 - 0x3844u;
                    c.A1 = c.A1 << 16;
                    c.V0 = ps2mem.ReadU32(c.S2 + (0u & 0xFFFFFFFFu));
                    c.A1 = (uint)((int)((int)c.A1) >> 16);
                    c.RA = 2149302992u;
                    Call(c, m, c.V0);
                    c.V1 = ps2mem.ReadU32(c.SP + (0x10u & 0xFFFFFFFFu));
                    c.V0 = c.V1 & 0x1u;
                    bool pushBack = false;
                    if (c.V0 == 0u)
                    {
                        c.V1 = c.V1 & 0x8002u;
                        c.A0 = c.S1;
                        c.A1 = c.S0 + 8u;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)((int)c.A1) >> 16);
                        c.A2 = c.SP + (0x10u & 0xFFFFFFFFu);
                        c.V0 = ps2mem.ReadU32(c.S2 + (0u & 0xFFFFFFFFu));
                        c.A3 = 0u;
                        c.RA = 2149303088u;
                        Call(c, m, c.V0);
                        c.V1 = ps2mem.ReadU32(c.SP + (0x10u & 0xFFFFFFFFu));
                        c.V0 = c.V1 & 0x1u;
                        // Both ahead probes missed: the horizontal step is undone, +8 is zeroed,
                        // and 0x80 is returned.
                        if (c.V0 == 0u)
                        {
                            c.V1 = c.V1 & 0x8000u;
                            c.V1 = 2147942400u;
                            c.V1 = ps2mem.ReadU32(c.V1 - 0x3c48u);
                            c.A0 = ps2mem.ReadU32(c.V1 + (0x0u & 0xFFFFFFFFu));
                            c.A1 = ps2mem.ReadU32(c.V1 + (0x8u & 0xFFFFFFFFu));
                            c.V0 = 0x80u;
                            pushBack = true;
                        }
                        else
                        {
                            c.V1 = c.V1 & 0x8000u;
                            // Only the lower probe hit: the result is 1 when its bit 15 is clear,
                            // and 0x61 when it is set.
                            if (c.V1 == 0u)
                            {
                                c.V0 = 0x1u;
                            }
                            else
                            {
                                c.V0 = 0x1u;
                                c.V0 = 0x61u;
                            }
                        }
                    }
                    else
                    {
                        // The upper probe hit. If bits 15 and 1, masked with 0x8002, equal exactly
                        // 2, the step is undone and 0xFF is returned. Any other combination
                        // returns 0x61 and leaves the record as it is.
                        c.V1 = c.V1 & 0x8002u;
                        c.V0 = 0x2u;
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 0x61u;
                        }
                        else
                        {
                            c.V0 = 0x61u;
                            c.V1 = 2147942400u;
                            c.V1 = ps2mem.ReadU32(c.V1 - 0x3c48u);
                            c.A0 = ps2mem.ReadU32(c.V1 + (0x0u & 0xFFFFFFFFu));
                            c.A1 = ps2mem.ReadU32(c.V1 + (0x8u & 0xFFFFFFFFu));
                            c.V0 = 0xffu;
                            pushBack = true;
                        }
                    }
                    
                    // A0 and A1 were read from the record before either write, and +8 has not
                    // changed since entry. Subtracting it therefore restores the +0 word to its
                    // value on entry.
                    if (pushBack)
                    {
                        ps2mem.WriteU32(c.V1 + (0x8u & 0xFFFFFFFFu), 0u);
                        c.A0 = c.A0 - c.A1;
                        ps2mem.WriteU32(c.V1 + (0x0u & 0xFFFFFFFFu), c.A0);
                    }
                }
            }
            else
            {
                // The first probe missed, so 0 is returned. The +0 step and the +3 on +6 stay in
                // place.
                c.S0 += 2u;
                c.V0 = 0u;
            }
            
            c.RA = ps2mem.ReadU32(c.SP + (0x44u & 0xFFFFFFFFu));
            c.S2 = ps2mem.ReadU32(c.SP + (0x40u & 0xFFFFFFFFu));
            c.S1 = ps2mem.ReadU32(c.SP + (0x3cu & 0xFFFFFFFFu));
            c.S0 = ps2mem.ReadU32(c.SP + (0x38u & 0xFFFFFFFFu));
            c.SP += 72;
            return;
        }
    }
}
