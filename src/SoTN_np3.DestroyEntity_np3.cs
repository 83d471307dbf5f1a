/*
 * Routines that work on entity records and on a global current-entity pointer, taking arguments in
 * the CpuContext A registers, returning results in V0, and reading and writing through PSMemory.
 * Clearing zeroes 188-byte records, one at a time or across a range of a fixed array, after an
 * optional call through a global function pointer. A separate routine sets one bit per nonzero id
 * at +50 in a global bitmap. Two animation steppers walk a table of byte pairs using an index at
 * +80 and a timer at +82. The rest work on the entity pointed to by a fixed global slot: distance
 * and side tests against a fixed global position, movement and gravity, and two collision routines
 * that probe points through a global function pointer and then zero velocity or adjust position.
 */
#pragma warning disable CS0649
#pragma warning disable CS0169
#pragma warning disable CS8981
// ReSharper disable IdentifierTypo
// ReSharper disable InconsistentNaming
#pragma warning disable CS8625

using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_np3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_np3(CpuContext c, IMemory m)
        {
            // The cast is unchecked, so m must really be a PSMemory for the typed reads and writes
            // below.
            PSMemory p = Unsafe.As<PSMemory>(m);
            goto entry;

        entry:
            c.SP -= 24;
            p.WriteU32((c.SP + 16),c.S0);
            c.S0 = c.A0;
            p.WriteU32((c.SP + 20),c.RA);
            // Bit 23 (8388608) of the flag word at +52 decides whether the routine stored at a
            // fixed global address is called first, with the word at +100 in A0; when the bit is
            // clear the record is only zeroed.
            c.V0 = p.ReadU32((c.S0 + 52));
            c.V1 = 8388608;
            c.V0 &= c.V1;
            if (c.V0 == 0)
                goto after_1;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32((c.V0 - 14412));
            c.A0 = p.ReadU32((c.S0 + 100));
            c.RA = 2149303564;
            Dispatcher.Call(c, m, c.V0);
        after_1:
            c.A0 = c.S0;
            c.A1 = 47;
            c.V1 = 0;
        // Writes 47 zero words: V1 counts 1 to 47 and the loop exits once V1 reaches 47, so 47*4 =
        // 188 bytes are cleared, the same stride DestroyEntitiesFromIndex_np3 steps by.
        loop_4:
            Interrupts.Poll(c, m);
            p.WriteU32(c.A0, 0);
            c.V1++;
            c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
            if (c.V0 == 0)
                goto after_4;
            c.A0 += 4;
            goto loop_4;
        after_4:
            c.A0 += 4;
            c.RA = p.ReadU32((c.SP + 20));
            c.S0 = p.ReadU32((c.SP + 16));
            c.SP += 24;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntitiesFromIndex_np3(CpuContext c, IMemory m)
        {
            PSMemory p = Unsafe.As<PSMemory>(m);
            goto entry;

        entry:
            c.SP -= 32;
            // The shift pair sign-extends the low 16 bits, so the index is a signed 16-bit value.
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // Computes index*188 by shifts and adds: ((a*2+a)<<4 - a)<<2 = (48a - a)*4. For index
            // 3 this gives 141*4 = 564 bytes.
            c.V0 = c.A0 << 1;
            c.V0 += c.A0;
            c.V0 <<= 4;
            c.V0 -= c.A0;
            c.V0 <<= 2;
            // S0 becomes the address of the record at that index in a fixed array, and V1 becomes
            // the array's end address.
            c.V1 = 2147942400;
            c.V1 += 13272;
            p.WriteU32((c.SP + 16),c.S0);
            c.S0 = c.V0 + c.V1;
            c.V1 = 2148007936;
            c.V1 -= 4324;
            // Unsigned start < end test; a start at or past the end skips the loop, so nothing is
            // cleared.
            c.V0 = (uint)((c.S0 < c.V1) ? 1 : 0);
            p.WriteU32((c.SP + 24),c.RA);
            if (c.V0 == 0)
            {
                // S1 is saved on both paths so that the shared epilogue can restore it.
                p.WriteU32((c.SP + 20),c.S1);
                goto after_1;
            }
            p.WriteU32((c.SP + 20),c.S1);
            c.S1 = c.V1;
        // Clears one 188-byte record per DestroyEntity_np3 call until S0 reaches the end address;
        // S0 is the cursor and S1 the end across each call.
        loop_2:
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 2149303700;
            DestroyEntity_np3(c, m);
            c.S0 += 188;
            c.V0 = (uint)((c.S0 < c.S1) ? 1 : 0);
            if (c.V0 != 0) goto loop_2;
        after_1:
            c.RA = p.ReadU32((c.SP + 24));
            c.S1 = p.ReadU32((c.SP + 20));
            c.S0 = p.ReadU32((c.SP + 16));
            c.SP += 32;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PreventEntityFromRespawning_np3(CpuContext c, IMemory m)
        {
            PSMemory p = Unsafe.As<PSMemory>(m);
            goto entry;

        entry:
            c.A0 = p.ReadU16((c.A0 + 50));
            if (c.A0 == 0)
                goto after_0;
            // Maps id n to bit (n-1)&31 of word (n-1)>>5 in a fixed bitmap. For id 40, 39 gives
            // word 1 (byte offset 4) and bit 7 (mask 128).
            c.A0 -= 1;
            c.V1 = c.A0 >> 5;
            c.V1 &= 0xFFFF;
            c.V0 = 2148073472;
            c.V0 += 29736;
            c.V1 <<= 2;
            c.V1 += c.V0;
            c.A0 &= 31;
            c.V0 = 1;
            // A read-modify-write ORs the bit in, so other bits are kept and setting a bit twice
            // changes nothing.
            c.A1 = p.ReadU32((c.V1));
            c.V0 <<= (int)c.A0;
            c.V0 |= c.A1;
            p.WriteU32((c.V1),c.V0);
            return;
        after_0:
            c.A0 -= 1;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AnimateEntity_np3(CpuContext c, IMemory m)
        {
            PSMemory p = Unsafe.As<PSMemory>(m);
            goto entry;

        // A0 points to a table of two-byte entries and A1 to the entity. The first byte of an
        // entry goes to the timer at +82 and the second to +86. A3 becomes 128 when a new entry is
        // loaded. V0 returns 0 when the table ends or restarts, 1 while a timer runs down, and 129
        // right after a load.
        entry:
            c.A3 = 0;
            // The index at +80 is doubled and kept to 16 bits to form the entry's byte offset;
            // index 3 gives offset 6.
            c.V0 = p.ReadU16((c.A1 + 80));
            c.V1 = (uint)(short)p.ReadU16((c.A1 + 82));
            c.V0 <<= 1;
            c.V0 &= 0xFFFF;
            // A nonzero timer, read as signed so negative values count too, skips loading and only
            // counts down.
            if (c.V1 != 0)
                goto else_0;
            c.A2 = c.A0 + c.V0;
            c.V1 = (uint)p.ReadU8((c.A2));
            // A first byte of 0 restarts the table: index and timer are reset and entry 0 is
            // loaded, leaving the index at 1 with V0 = 0. On this path the timer is not
            // decremented.
            if (c.V1 == 0)
                goto else_3;
            c.V0 = 255;
            // A first byte of 255 returns V0 = 0 and writes nothing, so with index and timer
            // unchanged every later call lands here again.
            if (c.V1 != c.V0)
                goto else_4;
            c.A3 = 128;
            c.V0 = 0;
            return;
        else_4:
            c.A3 = 128;
            c.V0 = (uint)p.ReadU8((c.A2));
            c.A2 += 1;
            p.WriteU16((c.A1 + 82),(ushort)c.V0);
            c.V1 = (uint)p.ReadU8((c.A2));
            c.V0 = p.ReadU16((c.A1 + 80));
            c.A2 += 1;
            c.V0 += 1;
            p.WriteU16((c.A1 + 80),(ushort)c.V0);
            p.WriteU16((c.A1 + 86),(ushort)c.V1);
            goto after_3;
        else_3:
            c.A2 = c.A0;
            p.WriteU16((c.A1 + 80),(ushort)0);
            p.WriteU16((c.A1 + 82),(ushort)0);
            c.V1 = (uint)p.ReadU8((c.A2));
            c.V0 = 0;
            p.WriteU16((c.A1 + 82),(ushort)c.V1);
            c.V1 = p.ReadU16((c.A1 + 80));
            c.A0 = (uint)p.ReadU8((c.A2 + 1));
            c.V1 += 1;
            p.WriteU16((c.A1 + 80),(ushort)c.V1);
            p.WriteU16((c.A1 + 86),(ushort)c.A0);
            return;
        after_3:
            goto after_1;
        else_0:
            c.A2 = c.A0 + c.V0;
        after_1:
            c.V1 = p.ReadU16((c.A1 + 82));
            c.V0 = c.A3 | 1;
            c.V1 -= 1;
            p.WriteU16((c.A1 + 82),(ushort)c.V1);
            c.V1 = (uint)p.ReadU8((c.A2 - 1));
            c.V0 &= 255;
            p.WriteU16((c.A1 + 86),(ushort)c.V1);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkAnimFunc_np3(CpuContext c, IMemory m)
        {
            PSMemory p = Unsafe.As<PSMemory>(m);
            goto entry;

        entry:
            c.SP -= 32;
            p.WriteU32((c.SP + 16),c.S0);
            c.S0 = c.A1;
            p.WriteU32((c.SP + 28),c.RA);
            p.WriteU32((c.SP + 24),c.S2);
            p.WriteU32((c.SP + 20),c.S1);
            c.V0 = p.ReadU16((c.S0 + 80));
            c.A1 = 0;
            c.V0 <<= 1;
            c.V0 &= 0xFFFF;
            // S1 is the current entry's address, table + index*2.
            c.S1 = c.A0 + c.V0;
            c.V0 = (uint)(short)p.ReadU16((c.S0 + 82));
            if (c.V0 != 0)
                goto else_0;
            // S2 copies A2 on both paths so the restart path can still use it after its call.
            c.S2 = c.A2;
            c.V1 = (uint)p.ReadU8((c.S1));
            if (c.V1 == 0)
                goto else_3;
            c.V0 = 255;
            if (c.V1 != c.V0)
                goto else_4;
            // A first byte of 255 ends the walk with V0 = 0 and no state change, then leaves
            // through the epilogue.
            c.A1 = 128;
            c.V0 = 0;
            goto after_3;
        else_4:
            c.A1 = 128;
            // Timer = first byte + byte at +187, stored as 16 bits, so it can pass 255. With 6 and
            // 50 the timer is stored as 56, the tail leaves 55, and V0 = 129.
            c.V0 = (uint)p.ReadU8((c.S1));
            c.S1 += 1;
            c.V1 = (uint)p.ReadU8((c.S0 + 187));
            c.V0 += c.V1;
            p.WriteU16((c.S0 + 82),(ushort)c.V0);
            c.V1 = (uint)p.ReadU8((c.S1));
            c.V0 = p.ReadU16((c.S0 + 80));
            c.S1 += 1;
            c.V0 += 1;
            p.WriteU16((c.S0 + 80),(ushort)c.V0);
            p.WriteU16((c.S0 + 86),(ushort)c.V1);
            goto after_4;
        else_3:
            c.S1 = c.A0;
            p.WriteU16((c.S0 + 80),(ushort)0);
            p.WriteU16((c.S0 + 82),(ushort)0);
            c.RA = 2149304156;
            Dispatcher.Call(c, m, 2149290172);
            c.V1 = c.S2 & 255;
            {
                // Signed 32x32 product into HI/LO. Only LO is used, shifted right 8 arithmetically
                // and kept as a byte. With A2 = 64 and a returned 200: 64*200 = 12800, and
                // 12800>>8 = 50 is stored at +187.
                long mult = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)mult;
                c.HI = (uint)(mult >> 32);
            }
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            p.WriteU8((c.S0 + 187),(byte)c.V0);
            // Entry 0 is loaded with the new +187 value added. The index ends at 1 and V0 = 0, and
            // the timer is not decremented on this path.
            c.V1 = (uint)p.ReadU8((c.S1));
            c.A0 = (uint)p.ReadU8((c.S0 + 187));
            c.V0 = 0;
            c.V1 += c.A0;
            p.WriteU16((c.S0 + 82),(ushort)c.V1);
            c.V1 = p.ReadU16((c.S0 + 80));
            c.A0 = (uint)p.ReadU8((c.S1 + 1));
            c.V1 += 1;
            p.WriteU16((c.S0 + 80),(ushort)c.V1);
            p.WriteU16((c.S0 + 86),(ushort)c.A0);
            goto after_3;
        after_4:
            goto after_1;
        else_0:
            c.S2 = c.A2;
        after_1:
            c.V1 = p.ReadU16((c.S0 + 82));
            c.V0 = c.A1 | 1;
            c.V1 -= 1;
            p.WriteU16((c.S0 + 82),(ushort)c.V1);
            c.V1 = (uint)p.ReadU8((c.S1 - 1));
            c.V0 &= 255;
            p.WriteU16((c.S0 + 86),(ushort)c.V1);
        after_3:
            c.RA = p.ReadU32((c.SP + 28));
            c.S2 = p.ReadU32((c.SP + 24));
            c.S1 = p.ReadU32((c.SP + 20));
            c.S0 = p.ReadU32((c.SP + 16));
            c.SP += 32;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerX_np3(CpuContext c, IMemory m)
        {
            PSMemory p = Unsafe.As<PSMemory>(m);
            goto entry;

        entry:
            c.V0 = 2147942400;
            c.V0 = p.ReadU32((c.V0 - 15432));
            c.V1 = (uint)p.ReadU16((c.V0 + 2));
            c.V0 = 2147942400;
            c.V0 = (uint)p.ReadU16((c.V0 + 13274));
            c.V1 -= c.V0;
            // Only the low 16 bits of the difference count. Its sign is tested at bit 15, it is
            // negated when negative, and V0 is the sign-extended result, so differences work
            // modulo 65536. 100 - 130 returns 30, and a difference of -32768 comes back as -32768.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0)
                goto else_0;
            c.A0 = c.V1;
            c.A0 = 0 - c.V1;
            goto after_0;
        else_0:
            c.A0 = c.V1;
        after_0:
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerY_np3(CpuContext c, IMemory m)
        {
            PSMemory p = Unsafe.As<PSMemory>(m);
            goto entry;

        entry:
            c.V0 = 2147942400;
            c.V0 = p.ReadU32((c.V0 - 15432));
            c.V1 = (uint)(short)p.ReadU16((c.V0 + 6));
            c.V0 = 2147942400;
            c.V0 = (uint)(short)p.ReadU16((c.V0 + 13278));
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 >= 0)
                goto after_0;
            c.V0 = 0 - c.V0;
        after_0:
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSideToPlayer_np3(CpuContext c, IMemory m)
        {
            PSMemory p = Unsafe.As<PSMemory>(m);
            goto entry;

        entry:
            c.A0 = 2147942400;
            c.A0 = p.ReadU32((c.A0 - 15432));
            c.V0 = 2147942400;
            c.V0 = (uint)(short)p.ReadU16((c.V0 + 13274));
            c.V1 = (uint)(short)p.ReadU16((c.A0 + 2));
            c.A1 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            c.V1 = (uint)(short)p.ReadU16((c.A0 + 6));
            c.V0 = 2147942400;
            c.V0 = (uint)(short)p.ReadU16((c.V0 + 13278));
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            if (c.V0 == 0)
                goto else_0;
            c.A0 = c.A1;
            c.A0 = c.A1 | 2;
            goto after_0;
        else_0:
            c.A0 = c.A1;
        after_0:
            c.V0 = c.A0;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveEntity_np3(CpuContext c, IMemory m)
        {
            PSMemory p = Unsafe.As<PSMemory>(m);
            goto entry;

        entry:
            c.V0 = 2147942400;
            c.V0 = p.ReadU32((c.V0 - 15432));
            c.V1 = p.ReadU32((c.V0));
            c.A1 = p.ReadU32((c.V0 + 8));
            c.A0 = p.ReadU32((c.V0 + 4));
            c.A2 = p.ReadU32((c.V0 + 12));
            c.V1 += c.A1;
            c.A0 += c.A2;
            p.WriteU32((c.V0),c.V1);
            p.WriteU32((c.V0 + 4),c.A0);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FallEntity_np3(CpuContext c, IMemory m)
        {
            PSMemory p = Unsafe.As<PSMemory>(m);
            goto entry;

        entry:
            c.A0 = 2147942400;
            c.A0 = p.ReadU32((c.A0 - 15432));
            // 327680|65535 = 393215. If the word at +12 is already above this (signed), nothing is
            // written; otherwise 16384 is added to it.
            c.V0 = 327680;
            c.V1 = p.ReadU32((c.A0 + 12));
            c.V0 |= 65535;
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            if (c.V0 == 0)
                goto else_0;
            c.V0 = c.V1 + 16384;
            goto after_0;
        else_0:
            c.V0 = c.V1 + 16384;
            p.WriteU32((c.A0 + 12),c.V0);
        after_0:
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc3_np3(CpuContext c, IMemory m)
        {
            PSMemory p = Unsafe.As<PSMemory>(m);
            goto entry;

        entry:
            c.SP -= 136;
            p.WriteU32((c.SP + 104),c.S2);
            c.S2 = c.A0;
            p.WriteU32((c.SP + 128),c.RA);
            p.WriteU32((c.SP + 124),c.S7);
            p.WriteU32((c.SP + 120),c.S6);
            p.WriteU32((c.SP + 116),c.S5);
            p.WriteU32((c.SP + 112),c.S4);
            p.WriteU32((c.SP + 108),c.S3);
            p.WriteU32((c.SP + 100),c.S1);
            p.WriteU32((c.SP + 96),c.S0);
            // Applies one movement step and one gravity step first, so the probes use the updated
            // position.
            c.RA = 2149304596;
            MoveEntity_np3(c, m);
            c.RA = 2149304604;
            FallEntity_np3(c, m);
            c.A1 = 2147942400;
            c.A1 = p.ReadU32((c.A1 - 15432));
            c.V0 = p.ReadU32((c.A1 + 12));
            // A negative word at +12 skips every probe: bit 28 (268435456) of the flags at +52 is
            // set and V0 = 0.
            if ((int)c.V0 < 0)
                goto else_0;
            // S3 counts points 0 to 3, and S7 holds the address of the global that stores the
            // probe routine. S6 = 0xEFFFFFFF, the mask that clears bit 28. S4 and S5 start at the
            // entity's +2 and +6.
            c.S3 = 0;
            c.S7 = 2147745792;
            c.S7 -= 14404;
            c.S6 = 4026466304;
            c.S6 |= 65535;
            c.S4 = (uint)p.ReadU16((c.A1 + 2));
            c.S5 = (uint)p.ReadU16((c.A1 + 6));
        block_7:
            Interrupts.Poll(c, m);
            // Each point is a pair of 16-bit offsets from the list in A0, added to the running S4
            // and S5, so offsets are cumulative: (0,16) then (4,0) probes y+16 and then (x+4,
            // y+16). The list advances 4 bytes per point on every path.
            c.V1 = (uint)p.ReadU16((c.S2));
            c.S2 += 2;
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = (uint)p.ReadU16((c.S2));
            c.V1 = c.S4 + c.V1;
            c.S4 = c.V1;
            c.V0 = c.S5 + c.V0;
            c.S5 = c.V0;
            c.V1 <<= 16;
            c.S1 = (uint)((int)c.V1 >> 16);
            c.A0 = c.S1;
            c.V0 <<= 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = p.ReadU32((c.S7));
            c.A1 = c.S0;
            c.RA = 2149304732;
            // Calls the probe with A0 = x and A1 = y (both sign-extended 16-bit), A2 = SP+16 and
            // A3 = 0. The word at SP+16 is tested bit by bit, and the halfword at SP+40 serves as
            // a position adjustment.
            Dispatcher.Call(c, m, c.V0);
            c.A0 = p.ReadU32((c.SP + 16));
            // If bit 15 is set on the second point (S3 == 1) and bit 0 is also set, a second probe
            // at y-8 writes into SP+56.
            c.V0 = c.A0 & 32768;
            if (c.V0 == 0)
                goto after_9;
            c.S2 += 2;
            c.V0 = c.S3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 1;
            if (c.V0 != c.V1)
                goto else_15;
            c.V0 = c.A0 & 5;
            c.V0 = c.A0 & 1;
            if (c.V0 != 0)
                goto else_17;
            c.V0 = c.S3 + 1;
            goto after_17;
        else_17:
            c.V0 = c.S3 + 1;
            c.A0 = c.S1;
            c.A1 = c.S0 - 8;
            c.A2 = c.SP + 56;
            c.V0 = p.ReadU32((c.S7));
            c.A3 = 0;
            c.RA = 2149304812;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU32((c.SP + 56));
            c.V0 &= 1;
            if (c.V0 == 0)
                goto else_18;
            c.V0 = c.S3 + 1;
            goto after_18;
        else_18:
            c.V0 = c.S3 + 1;
            // If that probe's bit 0 is clear, the entity is stopped: both velocity words are
            // zeroed, +6 becomes +6 + 4 + the halfword at SP+40, bit 28 is cleared, and V0 = 1.
            c.A1 = 2147942400;
            c.A1 = p.ReadU32((c.A1 - 15432));
            c.A2 = (uint)p.ReadU16((c.SP + 40));
            c.A0 = (uint)p.ReadU16((c.A1 + 6));
            c.V1 = p.ReadU32((c.A1 + 52));
            c.V0 = 1;
            p.WriteU32((c.A1 + 8),0);
            p.WriteU32((c.A1 + 12),0);
            c.A0 += 4;
            c.A0 += c.A2;
            c.V1 &= c.S6;
            p.WriteU16((c.A1 + 6),(ushort)c.A0);
            p.WriteU32((c.A1 + 52),c.V1);
            goto after_6;
        else_15:
            c.V0 = c.A0 & 5;
            goto block_21;
        after_9:
            c.S2 += 2;
            c.V0 = c.A0 & 5;
        block_21:
            if (c.V0 != 0)
                goto else_22;
            c.V0 = c.S3 + 1;
            goto after_22;
        else_22:
            c.V0 = c.S3 + 1;
            c.V0 = c.S3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 1;
            if (c.V0 != c.V1)
                goto else_23;
            c.V0 = c.S3 + 1;
            goto after_23;
        else_23:
            c.V0 = c.S3 + 1;
            // With bit 2 set, bit 28 is cleared and V0 = 4, with no change to velocity or
            // position.
            c.V0 = c.A0 & 4;
            if (c.V0 != 0)
                goto else_24;
            c.V0 = 4;
            goto after_24;
        else_24:
            c.V0 = 4;
            c.A0 = 2147942400;
            c.A0 = p.ReadU32((c.A0 - 15432));
            c.V1 = p.ReadU32((c.A0 + 52));
            c.V1 &= c.S6;
            p.WriteU32((c.A0 + 52),c.V1);
            goto after_6;
        after_24:
            c.A0 = c.S4 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S5 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A1 -= 8;
            c.A2 = c.SP + 56;
            c.V0 = p.ReadU32((c.S7));
            c.A3 = 0;
            c.RA = 2149305008;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU32((c.SP + 56));
            c.V0 &= 1;
            if (c.V0 == 0)
                goto else_25;
            c.V0 = c.S3 + 1;
            goto after_25;
        else_25:
            c.V0 = c.S3 + 1;
            c.A1 = 2147942400;
            c.A1 = p.ReadU32((c.A1 - 15432));
            c.A2 = (uint)p.ReadU16((c.SP + 40));
            c.V1 = (uint)p.ReadU16((c.A1 + 6));
            c.A0 = p.ReadU32((c.A1 + 52));
            c.V0 = 1;
            p.WriteU32((c.A1 + 8),0);
            p.WriteU32((c.A1 + 12),0);
            c.V1 += c.A2;
            c.A0 &= c.S6;
            p.WriteU16((c.A1 + 6),(ushort)c.V1);
            p.WriteU32((c.A1 + 52),c.A0);
            goto after_6;
        after_25:
        after_23:
        after_22:
        after_18:
        after_17:
            c.S3 = c.V0;
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 4) ? 1 : 0);
            if (c.V0 != 0) goto block_7;
        else_0:
            c.V1 = 2147942400;
            c.V1 = p.ReadU32((c.V1 - 15432));
            c.V0 = 0;
            c.A0 = p.ReadU32((c.V1 + 52));
            c.A1 = 268435456;
            c.A0 |= c.A1;
            p.WriteU32((c.V1 + 52),c.A0);
        after_6:
            c.RA = p.ReadU32((c.SP + 128));
            c.S7 = p.ReadU32((c.SP + 124));
            c.S6 = p.ReadU32((c.SP + 120));
            c.S5 = p.ReadU32((c.SP + 116));
            c.S4 = p.ReadU32((c.SP + 112));
            c.S3 = p.ReadU32((c.SP + 108));
            c.S2 = p.ReadU32((c.SP + 104));
            c.S1 = p.ReadU32((c.SP + 100));
            c.S0 = p.ReadU32((c.SP + 96));
            c.SP += 136;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc2_np3(CpuContext c, IMemory m)
        {
            PSMemory p = Unsafe.As<PSMemory>(m);
            goto entry;

        entry:
            c.SP -= 72;
            p.WriteU32((c.SP + 56),c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + 16;
            c.V1 = 2147942400;
            c.V1 = p.ReadU32((c.V1 - 15432));
            c.A3 = 0;
            p.WriteU32((c.SP + 68),c.RA);
            p.WriteU32((c.SP + 64),c.S2);
            p.WriteU32((c.SP + 60),c.S1);
            // Applies only the horizontal step (+0 += +8) and adds 3 to the 16-bit +6 before
            // probing; the word at +12 is not applied.
            c.V0 = p.ReadU32((c.V1));
            c.A0 = p.ReadU32((c.V1 + 8));
            c.T0 = (uint)p.ReadU16((c.V1 + 6));
            c.V0 += c.A0;
            c.T0 += 3;
            p.WriteU32((c.V1),c.V0);
            p.WriteU16((c.V1 + 6),(ushort)c.T0);
            // First probe at (+2 + dx, +6 + dy) from the first offset pair. S1 keeps that x and S2
            // that y for the later probes.
            c.V1 = (uint)p.ReadU16((c.V1 + 2));
            c.V0 = (uint)p.ReadU16((c.S0));
            c.S0 += 2;
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = (uint)p.ReadU16((c.S0));
            c.A0 = (uint)((int)c.A0 >> 16);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 2147745792;
            c.V0 = p.ReadU32((c.V0 - 14404));
            c.S2 = c.T0;
            c.RA = 2149305308;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU32((c.SP + 16));
            c.V0 &= 1;
            // If bit 0 is clear, V0 = 0 and nothing changes beyond the move above.
            if (c.V0 != 0)
                goto else_3;
            c.S0 += 2;
            c.V0 = 0;
            goto after_1;
        else_3:
            c.S0 += 2;
            c.V0 = 2147942400;
            c.V0 = p.ReadU32((c.V0 - 15432));
            // If bit 0 is set, the halfword at SP+40 is added to +6. With zero velocity at +8, V0
            // = 1 and no further probes run.
            c.A0 = (uint)p.ReadU16((c.SP + 40));
            c.V1 = (uint)p.ReadU16((c.V0 + 6));
            c.A1 = p.ReadU32((c.V0 + 8));
            c.V1 += c.A0;
            if (c.A1 != 0)
                goto else_7;
            p.WriteU16((c.V0 + 6),(ushort)c.V1);
            goto after_7;
        else_7:
            p.WriteU16((c.V0 + 6),(ushort)c.V1);
            c.V0 = c.A1 << 0;
            // Otherwise the second pair is applied by the sign of the velocity: dx is subtracted
            // when it is negative and added otherwise, so x 100 with dx 6 gives 94 or 106.
            if ((int)c.V0 >= 0)
                goto else_8;
            c.V0 = (uint)p.ReadU16((c.S0));
            c.S0 += 2;
            c.V0 = c.S1 - c.V0;
            goto after_8;
        else_8:
            c.V0 = (uint)p.ReadU16((c.S0));
            c.S0 += 2;
            c.V0 = c.V0 + c.S1;
        after_8:
            c.V0 <<= 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.A0 = c.S1;
            c.A2 = c.SP + 16;
            c.V0 = (uint)p.ReadU16((c.S0));
            c.A3 = 0;
            c.S0 = c.S2 + c.V0;
            // S0 = first y + dy2, and this probe checks the point at S0-7.
            c.A1 = c.S0 - 7;
            c.S2 = 2147745792;
            c.S2 -= 14404;
            c.A1 <<= 16;
            c.V0 = p.ReadU32((c.S2));
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149305464;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = p.ReadU32((c.SP + 16));
            c.V0 = c.V1 & 1;
            // A hit at S0-7 whose result masked with 0x8002 equals 2 (bit 1 set, bit 15 clear)
            // undoes the horizontal move and returns 255; any other hit returns 97 with nothing
            // undone.
            if (c.V0 == 0)
                goto else_11;
            c.V1 = c.V1 & 32770;
            c.V0 = 2;
            if (c.V1 == c.V0)
                goto else_14;
            c.V0 = 97;
            goto after_1;
        else_14:
            c.V0 = 97;
            c.V1 = 2147942400;
            c.V1 = p.ReadU32((c.V1 - 15432));
            c.A0 = p.ReadU32((c.V1));
            c.A1 = p.ReadU32((c.V1 + 8));
            c.V0 = 255;
            goto after_13;
        else_11:
            c.V1 = c.V1 & 32770;
            c.A0 = c.S1;
            c.A1 = c.S0 + 8;
            c.A1 <<= 16;
            c.V0 = p.ReadU32((c.S2));
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.RA = 2149305560;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = p.ReadU32((c.SP + 16));
            c.V0 = c.V1 & 1;
            if (c.V0 == 0)
                goto else_13;
            c.V1 = c.V1 & 32768;
            if (c.V1 != 0)
                goto else_15;
            c.V0 = 1;
            goto after_1;
        else_15:
            c.V0 = 1;
            c.V0 = 97;
            goto after_1;
        else_13:
            c.V1 = c.V1 & 32768;
            c.V1 = 2147942400;
            c.V1 = p.ReadU32((c.V1 - 15432));
            c.A0 = p.ReadU32((c.V1));
            c.A1 = p.ReadU32((c.V1 + 8));
            c.V0 = 128;
        after_13:
            p.WriteU32((c.V1 + 8),0);
            c.A0 -= c.A1;
            p.WriteU32((c.V1),c.A0);
            goto after_1;
        after_7:
            c.V0 = 1;
        after_1:
            c.RA = p.ReadU32((c.SP + 68));
            c.S2 = p.ReadU32((c.SP + 64));
            c.S1 = p.ReadU32((c.SP + 60));
            c.S0 = p.ReadU32((c.SP + 56));
            c.SP += 72;
            return;
        }
    }
}
