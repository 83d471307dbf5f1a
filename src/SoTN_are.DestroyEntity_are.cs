using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_are
    {
        /// <summary>
        /// .text function: DestroyEntity_are
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // The frame keeps s0 and ra. Both are reloaded from it before sp is released, so every
            // exit has to pass through that restore.
            c.SP -= 0x18;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);

            // v0 = *(u32*)(s0 + 0x34)
            c.V0 = mem.ReadU32(c.S0 + 52);
            // v1 = 0x800000
            c.V1 = 8388608;
            // v0 &= v1
            c.V0 &= c.V1;
            // When bit 0x800000 of +0x34 is set, the function pointer at 0x8003C7B4 is called with
            // the word at +0x64. This must happen before the clear below, because that loop zeroes
            // +0x64 and the flag word itself.
            if (c.V0 != 0)
            {
                // v0 = *(u32*)0x8003C7B4
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14412);
                // a0 = *(u32*)(s0 + 0x64)
                c.A0 = mem.ReadU32(c.S0 + 100);
                // RA gets the call site's return address before each dispatched call, so the
                // callee sees the same ra it would on the machine.
                c.RA = 0x801BBB24;
                Dispatcher.Call(c, m, c.V0);
            }

            // a0 = s0
            c.A0 = c.S0;
            // a1 = 0x2F
            c.A1 = 47;
            // v1 = 0
            c.V1 = 0;
            // The loop clears exactly 47 words, which is 188 bytes. That matches the 0xBC slot
            // stride used by DestroyEntitiesFromIndex_are. The bound is tested after the write, so
            // all 47 words are always cleared.
            do
            {
                Interrupts.Poll(c, m);
                // *(u32*)a0 = 0
                mem.WriteU32(c.A0, 0);
                // v1++
                c.V1++;
                // v0 = (v1 < a1) ? 1 : 0
                c.V0 = ((int)c.V1 < (int)c.A1) ? 1U : 0U;
                if (c.V0 == 0)
                {
                    break;
                }
                // a0 += 4
                c.A0 += 4;
            } while (true);

            // a0 += 4
            c.A0 += 4;
            // ra = *(u32*)(sp + 0x14)
            c.RA = mem.ReadU32(c.SP + 20);
            // s0 = *(u32*)(sp + 0x10)
            c.S0 = mem.ReadU32(c.SP + 16);
            // sp += 0x18
            c.SP += 0x18;
        }

        /// <summary>
        /// .text function: DestroyEntitiesFromIndex_are
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntitiesFromIndex_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // The index is treated as signed 16-bit. The shifts below compute ((3*i)*16 - i)*4 =
            // 188*i. For example, index 2 gives 376, so the first slot is 0x800733D8 + 376 =
            // 0x80073550.
            c.SP -= 0x20;
            // a0 <<= 16
            c.A0 <<= 16;
            // a0 = ((i32) a0) >> 16
            c.A0 = (uint)((int)c.A0 >> 16);
            // v0 = a0 << 1
            c.V0 = c.A0 << 1;
            // v0 += a0
            c.V0 += c.A0;
            // v0 <<= 4
            c.V0 <<= 4;
            // v0 -= a0
            c.V0 -= c.A0;
            // v0 <<= 2
            c.V0 <<= 2;
            // v1 = 0x80070000
            c.V1 = 2147942400;
            // v1 += 13272
            c.V1 += 13272;
            mem.WriteU32(c.SP + 16, c.S0);
            // s0 = v0 + v1
            c.S0 = c.V0 + c.V1;
            // v1 = 0x8007EF1C
            c.V1 = 2148007936;
            // The end bound is 0x8007EF1C. It lies 47940 bytes past 0x800733D8, which is 255 slots
            // of 188 bytes.
            c.V1 -= 4324;
            // v0 = (s0 < v1) ? 1 : 0
            c.V0 = (c.S0 < c.V1) ? 1U : 0U;
            mem.WriteU32(c.SP + 24, c.RA);
            // The comparison is unsigned. A start slot at or past the end destroys nothing.
            if (c.V0 == 0)
            {
                mem.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                mem.WriteU32(c.SP + 20, c.S1);
                // s0 and s1 are callee-saved, so the cursor and the end bound survive each
                // DestroyEntity_are call.
                c.S1 = c.V1;
                do
                {
                    Interrupts.Poll(c, m);
                    // a0 = s0
                    c.A0 = c.S0;
                    c.RA = 0x801BBBAC;
                    DestroyEntity_are(c, m);
                    // s0 += 0xBC
                    c.S0 += 188;
                    // The loop stops at the first slot at or past the end bound.
                    c.V0 = (c.S0 < c.S1) ? 1U : 0U;
                } while (c.V0 != 0);
            }
            // ra = *(u32*)(sp + 0x18)
            c.RA = mem.ReadU32(c.SP + 24);
            // s1 = *(u32*)(sp + 0x14)
            c.S1 = mem.ReadU32(c.SP + 20);
            // s0 = *(u32*)(sp + 0x10)
            c.S0 = mem.ReadU32(c.SP + 16);
            // sp += 0x20
            c.SP += 0x20;
        }

        /// <summary>
        /// .text function: PreventEntityFromRespawning_are
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PreventEntityFromRespawning_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // a0 = *(u16*)(a0 + 0x32)
            c.A0 = mem.ReadU16(c.A0 + 50);
            // An id of 0 marks no bit, so the bitmap is left untouched.
            if (c.A0 == 0)
            {
                c.A0 -= 1;
                return;
            }
            // Ids are 1-based. Id n sets bit (n-1)&31 of word (n-1)>>5 in the bitmap at
            // 0x80097428. For example, id 40 gives 39, which is word 1 at 0x8009742C, bit 7
            // (0x80). Setting the same id twice changes nothing more.
            c.A0 -= 1;
            // v1 = a0 >> 5
            c.V1 = c.A0 >> 5;
            // v1 &= 0xFFFF
            c.V1 &= 0xFFFF;
            // v0 = 0x80090000
            c.V0 = 2148073472;
            c.V0 += 29736;
            // v1 <<= 2
            c.V1 <<= 2;
            c.V1 += c.V0;
            // a0 &= 0x1F
            c.A0 &= 0x1F;
            // v0 = 1
            c.V0 = 1;
            // a1 = *(u32*)(v1)
            c.A1 = mem.ReadU32(c.V1);
            // v0 <<= a0
            c.V0 = c.V0 << (int)(c.A0 & 0x1F);
            // v0 |= a1
            c.V0 |= c.A1;
            // *(u32*)(v1) = v0
            mem.WriteU32(c.V1, c.V0);
        }

        /// <summary>
        /// .text function: AnimateEntity_are
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AnimateEntity_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // a0 is a byte table of (duration, frame) pairs and a1 is the entity. +0x50 is the
            // pair index, +0x52 the countdown, and +0x56 the shown frame. v0 returns 0 on a wrap
            // or the 0xFF byte, 0x81 when a new pair was loaded, and 1 when only the countdown
            // ran.
            c.A3 = 0;
            // v0 = *(u16*)(a1 + 0x50)
            c.V0 = mem.ReadU16(c.A1 + 80);
            // v1 = *(i16*)(a1 + 0x52)
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 82);
            // v0 <<= 1
            c.V0 <<= 1;
            // The byte offset is masked to 16 bits, so pair indices above 32767 wrap.
            c.V0 &= 0xFFFF;
            if (c.V1 != 0)
            {
                c.A2 = c.A0 + c.V0;
            }
            else
            {
                // a2 = a0 + v0
                c.A2 = c.A0 + c.V0;
                // v1 = *(u8*)(a2)
                c.V1 = mem.ReadU8(c.A2);
                // A duration byte of 0 restarts the table at pair 0.
                if (c.V1 == 0)
                {
                    c.V0 = 0xFF;
                }
                else
                {
                    // v0 = 0xFF
                    c.V0 = 0xFF;
                    // A duration byte of 0xFF returns 0 and writes nothing. The frame stays, and
                    // the countdown stays 0, so every later call lands on this byte again.
                    if (c.V1 != c.V0)
                    {
                        c.A3 = 0x80;
                    }
                    else
                    {
                        c.A3 = 0x80;
                        c.V0 = 0;
                        return;
                    }

                    // v0 = *(u8*)(a2)
                    c.V0 = mem.ReadU8(c.A2);
                    // A loaded pair is counted down right away. Duration 4 leaves 3, so the frame
                    // shows for 4 calls in total before the next pair is read.
                    c.A2 += 1;
                    // *(u16*)(a1 + 0x52) = v0
                    mem.WriteU16(c.A1 + 82, (ushort)c.V0);
                    // v1 = *(u8*)(a2)
                    c.V1 = mem.ReadU8(c.A2);
                    // v0 = *(u16*)(a1 + 0x50)
                    c.V0 = mem.ReadU16(c.A1 + 80);
                    c.A2 += 1;
                    c.V0 += 1;
                    // *(u16*)(a1 + 0x50) = v0
                    mem.WriteU16(c.A1 + 80, (ushort)c.V0);
                    // *(u16*)(a1 + 0x56) = v1
                    mem.WriteU16(c.A1 + 86, (ushort)c.V1);
                    goto L0;
                }

                // On a wrap, the countdown is stored as table[0] with no decrement, so the first
                // frame after a wrap lasts one call longer. The index becomes 1.
                c.A2 = c.A0;
                // *(u16*)(a1 + 0x50) = zero
                mem.WriteU16(c.A1 + 80, 0);
                // *(u16*)(a1 + 0x52) = zero
                mem.WriteU16(c.A1 + 82, 0);
                // v1 = *(u8*)(a2)
                c.V1 = mem.ReadU8(c.A2);

                c.V0 = 0;
                // *(u16*)(a1 + 0x52) = v1
                mem.WriteU16(c.A1 + 82, (ushort)c.V1);
                // v1 = *(u16*)(a1 + 0x50)
                c.V1 = mem.ReadU16(c.A1 + 80);
                // a0 = *(u8*)(a2 + 1)
                c.A0 = mem.ReadU8(c.A2 + 1);
                c.V1 += 1;
                // *(u16*)(a1 + 0x50) = v1
                mem.WriteU16(c.A1 + 80, (ushort)c.V1);
                // *(u16*)(a1 + 0x56) = a0
                mem.WriteU16(c.A1 + 86, (ushort)c.A0);
                return;
            }

            // a2 is past the pair in use in both paths, so a2-1 is that pair's frame byte. When
            // only counting down, a2 is table + index*2 and the index already points past it.
            L0:
            // v1 = *(u16*)(a1 + 0x52)
            c.V1 = mem.ReadU16(c.A1 + 82);
            // v0 = a3 | 1
            c.V0 = c.A3 | 1;
            // v1 -= 1
            c.V1 -= 1;
            // *(u16*)(a1 + 0x52) = v1
            mem.WriteU16(c.A1 + 82, (ushort)c.V1);
            // v1 = *(u8*)(a2 - 1)
            c.V1 = mem.ReadU8(c.A2 - 1);
            // v0 &= 0xFF
            c.V0 &= 0xFF;
            // *(u16*)(a1 + 0x56) = v1
            mem.WriteU16(c.A1 + 86, (ushort)c.V1);
        }

        /// <summary>
        /// .text function: UnkAnimFunc_are
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkAnimFunc_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // The frame saves s0–s2 and ra because Random_are is called.
            c.SP -= 0x20;
            mem.WriteU32(c.SP + 16, c.S0);
            // The table format and v0 values match AnimateEntity_are. The difference is the byte
            // at +0xBB, which is added to every duration. a2 is the range for that byte.
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 20, c.S1);

            // v0 = *(u16*)(s0 + 0x50)
            c.V0 = mem.ReadU16(c.S0 + 80);
            c.A1 = 0;
            c.V0 <<= 1;
            c.V0 &= 0xFFFF;
            c.S1 = c.A0 + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);
            if (c.V0 != 0)
            {
                c.S2 = c.A2;
            }
            else
            {
                // s2 holds the range across Random_are, which is free to change a2.
                c.S2 = c.A2;
                // v1 = *(u8*)(s1)
                c.V1 = mem.ReadU8(c.S1);
                if (c.V1 == 0)
                {
                    c.V0 = 0xFF;
                }
                else
                {
                    c.V0 = 0xFF;
                    if (c.V1 != c.V0)
                    {
                        c.A1 = 0x80;
                    }
                    else
                    {
                        c.A1 = 0x80;
                        c.V0 = 0;
                        goto L1;
                    }

                    // v0 = *(u8*)(s1)
                    c.V0 = mem.ReadU8(c.S1);
                    c.S1 += 1;
                    // v1 = *(u8*)(s0 + 0xBB)
                    c.V1 = mem.ReadU8(c.S0 + 187);
                    // The +0xBB value chosen at the last wrap is added to every pair until the
                    // next wrap. The sum is stored as u16, at most 255 + 255 = 510.
                    c.V0 += c.V1;
                    // *(u16*)(s0 + 0x52) = v0
                    mem.WriteU16(c.S0 + 82, (ushort)c.V0);
                    // v1 = *(u8*)(s1)
                    c.V1 = mem.ReadU8(c.S1);
                    // v0 = *(u16*)(s0 + 0x50)
                    c.V0 = mem.ReadU16(c.S0 + 80);
                    c.S1 += 1;
                    c.V0 += 1;
                    // *(u16*)(s0 + 0x50) = v0
                    mem.WriteU16(c.S0 + 80, (ushort)c.V0);
                    // *(u16*)(s0 + 0x56) = v1
                    mem.WriteU16(c.S0 + 86, (ushort)c.V1);
                    goto L0;
                }

                c.S1 = c.A0;
                // *(u16*)(s0 + 0x50) = zero
                mem.WriteU16(c.S0 + 80, 0);
                // *(u16*)(s0 + 0x52) = zero
                mem.WriteU16(c.S0 + 82, 0);
                c.RA = 0x801BBD74;
                // The new +0xBB is ((a2 & 0xFF) * Random_are result) >> 8, stored as one byte. For
                // example, range 16 with a result of 128 gives 2048 >> 8 = 8.
                Random_are(c, m);
                c.V1 = c.S2 & 0xFF;
                // mult v1, v0
                {
                    // This is a signed 64-bit product, as mult gives. Only the low word goes on.
                    long p = ((long)(int)(c.V1)) * ((long)(int)(c.V0));
                    c.LO = (uint)p;
                    c.HI = (uint)(p >> 32);
                }
                c.V0 = c.LO;
                // v0 = ((i32) v0) >> 8
                c.V0 = (uint)((int)c.V0 >> 8);
                // *(u8*)(s0 + 0xBB) = v0
                mem.WriteU8(c.S0 + 187, (byte)c.V0);
                // v1 = *(u8*)(s1)
                c.V1 = mem.ReadU8(c.S1);
                // a0 = *(u8*)(s0 + 0xBB)
                c.A0 = mem.ReadU8(c.S0 + 187);
                // As in AnimateEntity_are, the wrap path stores the countdown without a decrement.
                c.V0 = 0;
                c.V1 += c.A0;
                // *(u16*)(s0 + 0x52) = v1
                mem.WriteU16(c.S0 + 82, (ushort)c.V1);
                // v1 = *(u16*)(s0 + 0x50)
                c.V1 = mem.ReadU16(c.S0 + 80);
                // a0 = *(u8*)(s1 + 1)
                c.A0 = mem.ReadU8(c.S1 + 1);
                c.V1 += 1;
                // *(u16*)(s0 + 0x50) = v1
                mem.WriteU16(c.S0 + 80, (ushort)c.V1);
                // *(u16*)(s0 + 0x56) = a0
                mem.WriteU16(c.S0 + 86, (ushort)c.A0);
                goto L1;
            }

            L0:
            // v1 = *(u16*)(s0 + 0x52)
            c.V1 = mem.ReadU16(c.S0 + 82);
            // v0 = a1 | 1
            c.V0 = c.A1 | 1;
            // v1 -= 1
            c.V1 -= 1;
            // *(u16*)(s0 + 0x52) = v1
            mem.WriteU16(c.S0 + 82, (ushort)c.V1);
            // v1 = *(u8*)(s1 - 1)
            c.V1 = mem.ReadU8(c.S1 - 1);
            // v0 &= 0xFF
            c.V0 &= 0xFF;
            // *(u16*)(s0 + 0x56) = v1
            mem.WriteU16(c.S0 + 86, (ushort)c.V1);

            L1:
            // ra = *(u32*)(sp + 0x1C)
            c.RA = mem.ReadU32(c.SP + 28);
            // s2 = *(u32*)(sp + 0x18)
            c.S2 = mem.ReadU32(c.SP + 24);
            // s1 = *(u32*)(sp + 0x14)
            c.S1 = mem.ReadU32(c.SP + 20);
            // s0 = *(u32*)(sp + 0x10)
            c.S0 = mem.ReadU32(c.SP + 16);
            // sp += 0x20
            c.SP += 0x20;
        }

        /// <summary>
        /// .text function: GetDistanceToPlayerX_are
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerX_are(CpuContext c, IMemory m)
        {
            // The word at 0x8006C3B8 holds the entity pointer. 0x800733DA is +2 of the first slot
            // of the array at 0x800733D8, so both reads use the same field.
            var mem = (PSMemory)m;

            // v0 = 0x80070000
            c.V0 = 2147942400;
            // v0 = *(u32*)(v0 - 0x3C48)
            c.V0 = mem.ReadU32(c.V0 - 15432);
            // v1 = *(u16*)(v0 + 2)
            c.V1 = mem.ReadU16(c.V0 + 2);
            // v0 = 0x80070000
            c.V0 = 2147942400;
            // v0 = *(u16*)(v0 + 0x33DA)
            c.V0 = mem.ReadU16(c.V0 + 13274);
            // v1 -= v0
            c.V1 -= c.V0;
            // v0 = v1 << 16
            c.V0 = c.V1 << 16;
            // The difference is taken in 16 bits, with bit 15 as its sign. For example, entity 100
            // and player 130 give 0xFFE2, which is negative and becomes 30. A gap of exactly 32768
            // stays 0x8000 and comes back as -32768.
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.V1;
            }
            else
            {
                // a0 = v1
                c.A0 = c.V1;
                // a0 = 0 - v1
                c.A0 = 0 - c.V1;
            }

            // v0 = a0 << 16
            c.V0 = c.A0 << 16;
            // v0 = ((i32) v0) >> 16
            c.V0 = (uint)((int)c.V0 >> 16);
        }

        /// <summary>
        /// .text function: GetDistanceToPlayerY_are
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerY_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // v0 = 0x80070000
            c.V0 = 2147942400;
            // v0 = *(u32*)(v0 - 0x3C48)
            c.V0 = mem.ReadU32(c.V0 - 15432);
            // v1 = *(i16*)(v0 + 6)
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 6);
            // v0 = 0x80070000
            c.V0 = 2147942400;
            // v0 = *(i16*)(v0 + 0x33DE)
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
            // v0 = v1 - v0
            c.V0 = c.V1 - c.V0;
            // The operands are signed 16-bit but are subtracted in 32 bits, so nothing wraps. The
            // result runs from 0 to 65535. For example, -32768 against 32767 gives 65535.
            if ((int)c.V0 < 0)
            {
                // v0 = 0 - v0
                c.V0 = 0 - c.V0;
            }
        }

        /// <summary>
        /// .text function: GetSideToPlayer_are
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSideToPlayer_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // a0 = 0x80070000
            c.A0 = 2147942400;
            // a0 = *(u32*)(a0 - 0x3C48)
            c.A0 = mem.ReadU32(c.A0 - 15432);
            // v0 = 0x80070000
            c.V0 = 2147942400;
            // v0 = *(i16*)(v0 + 0x33DA)
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274);
            // v1 = *(i16*)(a0 + 2)
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 2);
            // a1 = (v0 < v1) ? 1 : 0
            c.A1 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
            // v1 = *(i16*)(a0 + 6)
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 6);
            // v0 = 0x80070000
            c.V0 = 2147942400;
            // v0 = *(i16*)(v0 + 0x33DE)
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
            // v0 = (v0 < v1) ? 1 : 0
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
            // Bit 0 is set when the entity's +2 is greater than the player's, and bit 1 when its
            // +6 is greater. Both compares are signed, and an equal value gives 0. For example,
            // entity (200,50) and player (100,80) give 1.
            if (c.V0 == 0)
            {
                c.A0 = c.A1;
            }
            else
            {
                // a0 = a1
                c.A0 = c.A1;
                // a0 = a1 | 2
                c.A0 = c.A1 | 2;
            }

            // v0 = a0
            c.V0 = c.A0;
        }

        /// <summary>
        /// .text function: MoveEntity_are
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveEntity_are(CpuContext c, IMemory m)
        {
            // +0/+4 are positions and +8/+0xC are velocities. The adds wrap at 32 bits. The u16
            // fields at +2 and +6 read elsewhere lie inside these two words.
            var mem = (PSMemory)m;

            // v0 = 0x80070000
            c.V0 = 2147942400;
            // v0 = *(u32*)(v0 - 0x3C48)
            c.V0 = mem.ReadU32(c.V0 - 15432);
            // v1 = *(u32*)(v0 + 0)
            c.V1 = mem.ReadU32(c.V0);
            // a1 = *(u32*)(v0 + 8)
            c.A1 = mem.ReadU32(c.V0 + 8);
            // a0 = *(u32*)(v0 + 4)
            c.A0 = mem.ReadU32(c.V0 + 4);
            // a2 = *(u32*)(v0 + 0xC)
            c.A2 = mem.ReadU32(c.V0 + 12);
            // v1 += a1
            c.V1 += c.A1;
            // a0 += a2
            c.A0 += c.A2;
            // *(u32*)(v0 + 0) = v1
            mem.WriteU32(c.V0, c.V1);
            // *(u32*)(v0 + 4) = a0
            mem.WriteU32(c.V0 + 4, c.A0);
        }

        /// <summary>
        /// .text function: FallEntity_are
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FallEntity_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // a0 = 0x80070000
            c.A0 = 2147942400;
            // a0 = *(u32*)(a0 - 0x3C48)
            c.A0 = mem.ReadU32(c.A0 - 15432);
            // v0 = 0x50000
            c.V0 = 327680;
            // v1 = *(u32*)(a0 + 0xC)
            c.V1 = mem.ReadU32(c.A0 + 12);
            // v0 |= 0xFFFF
            c.V0 |= 0xFFFF;
            // v0 = (v0 < v1) ? 1 : 0
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
            // Velocity above 0x5FFFF (signed) is left alone; anything else gains 0x4000. For
            // example, 0x5E000 becomes 0x62000 and then stays, so the highest reachable value is
            // 0x63FFF. Negative velocities always gain.
            if (c.V0 != 0)
            {
                c.V0 = c.V1 + 0x4000;
                return;
            }

            // v0 = v1 + 0x4000
            c.V0 = c.V1 + 0x4000;
            // *(u32*)(a0 + 0xC) = v0
            mem.WriteU32(c.A0 + 12, c.V0);
        }

        /// <summary>
        /// .text function: UnkCollisionFunc3_are
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc3_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // Besides the saved registers, the frame holds two probe result buffers, at sp+0x10
            // and sp+0x38.
            c.SP -= 0x88;
            mem.WriteU32(c.SP + 104, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 128, c.RA);
            mem.WriteU32(c.SP + 124, c.S7);
            mem.WriteU32(c.SP + 120, c.S6);
            mem.WriteU32(c.SP + 116, c.S5);
            mem.WriteU32(c.SP + 112, c.S4);
            mem.WriteU32(c.SP + 108, c.S3);
            mem.WriteU32(c.SP + 100, c.S1);
            mem.WriteU32(c.SP + 96, c.S0);
            // Moving and falling happen before probing, so the probes and the sign test use the
            // new position and velocity.
            c.RA = 0x801BBF2C;
            MoveEntity_are(c, m);
            c.RA = 0x801BBF34;
            FallEntity_are(c, m);
            // a1 = 0x80070000
            c.A1 = 2147942400;
            // a1 = *(u32*)(a1 - 0x3C48)
            c.A1 = mem.ReadU32(c.A1 - 15432);
            // v0 = *(u32*)(a1 + 0xC)
            c.V0 = mem.ReadU32(c.A1 + 12);
            // Probing happens only when y velocity is at least 0. A negative velocity goes
            // straight to setting bit 0x10000000 and returns 0.
            if ((int)c.V0 >= 0)
            {
                c.S3 = 0;
                // s7 = 0x8003C7BC
                c.S7 = 2147745792;
                // s7 = 0x8003C7BC holds the probe function's address, which is reread before every
                // call.
                c.S7 -= 14404;
                // s6 = 0xEFFF0000 | 0xFFFF
                c.S6 = 0xEFFF0000;
                // The mask 0xEFFFFFFF clears only bit 0x10000000 of +0x34.
                c.S6 |= 0xFFFF;
                // s4 = *(u16*)(a1 + 2)
                c.S4 = mem.ReadU16(c.A1 + 2);
                // s5 = *(u16*)(a1 + 6)
                c.S5 = mem.ReadU16(c.A1 + 6);
                // a0 is a table of four u16 (dx, dy) pairs, 16 bytes in all. The offsets add up
                // from one probe to the next. For example, (0,8),(4,0) probes (x, y+8) and then
                // (x+4, y+8).
                do
                {
                    Interrupts.Poll(c, m);
                    // v1 = *(u16*)(s2)
                    c.V1 = mem.ReadU16(c.S2);
                    c.S2 += 2;
                    // a2 = sp + 0x10
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    // v0 = *(u16*)(s2)
                    c.V0 = mem.ReadU16(c.S2);
                    // v1 = s4 + v1
                    c.V1 = c.S4 + c.V1;
                    c.S4 = c.V1;
                    // v0 = s5 + v0
                    c.V0 = c.S5 + c.V0;
                    c.S5 = c.V0;
                    // v1 = v1 << 16
                    c.V1 = c.V1 << 16;
                    // s1 = ((i32) v1) >> 16
                    c.S1 = (uint)((int)c.V1 >> 16);
                    // a0 = s1
                    c.A0 = c.S1;
                    // v0 = v0 << 16
                    c.V0 = c.V0 << 16;
                    // s0 = ((i32) v0) >> 16
                    c.S0 = (uint)((int)c.V0 >> 16);
                    // v0 = *(u32*)(s7)
                    c.V0 = mem.ReadU32(c.S7);
                    // a1 = s0
                    c.A1 = c.S0;
                    // The probe point is sign-extended to 16 bits and a2 is the result buffer. The
                    // word at buffer+0 holds the hit bits, and the u16 at buffer+0x18 (sp+0x28) is
                    // the vertical correction.
                    c.RA = 0x801BBFB4;
                    Dispatcher.Call(c, m, c.V0);
                    // a0 = *(u32*)(sp + 0x10)
                    c.A0 = mem.ReadU32(c.SP + 16);
                    // v0 = a0 & 0x8000
                    c.V0 = c.A0 & 0x8000;
                    if (c.V0 == 0)
                    {
                        c.S2 += 2;
                    }
                    else
                    {
                        // s2 += 2
                        c.S2 += 2;
                        // When bit 0x8000 is set, only probe index 1 acts here. The other indices
                        // fall through to the bit 0/bit 2 test.
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1;
                        if (c.V0 != c.V1)
                        {
                            c.V0 = c.A0 & 5;
                            goto L0;
                        }
                        c.V0 = c.A0 & 5;
                        // v0 = a0 & 1
                        c.V0 = c.A0 & 1;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S3 + 1;
                            goto L1;
                        }
                        c.V0 = c.S3 + 1;

                        // a0 = s1
                        c.A0 = c.S1;
                        // a1 = s0 - 8
                        c.A1 = c.S0 - 8;
                        // a2 = sp + 0x38
                        c.A2 = c.SP + 56;
                        // v0 = *(u32*)(s7)
                        c.V0 = mem.ReadU32(c.S7);
                        // a3 = 0
                        c.A3 = 0;
                        // This second probe is 8 above the point and writes sp+0x38, so sp+0x28
                        // still holds the first result. If bit 0 is set there too, scanning goes
                        // on.
                        c.RA = 0x801BC004;
                        Dispatcher.Call(c, m, c.V0);
                        // v0 = *(u32*)(sp + 0x38)
                        c.V0 = mem.ReadU32(c.SP + 56);
                        // v0 = v0 & 1
                        c.V0 = c.V0 & 1;
                        if (c.V0 != 0)
                        {
                            c.V0 = c.S3 + 1;
                            goto L1;
                        }
                        c.V0 = c.S3 + 1;
                        // a1 = *(u32*)(0x80070000 - 0x3C48)
                        c.A1 = 2147942400;
                        // Landing: both velocities are zeroed, +6 becomes +6 + 4 + the first
                        // probe's correction, and the bit is cleared. v0 returns 1.
                        c.A1 = mem.ReadU32(c.A1 - 15432);
                        // a2 = *(u16*)(sp + 0x28)
                        c.A2 = mem.ReadU16(c.SP + 40);
                        // a0 = *(u16*)(a1 + 6)
                        c.A0 = mem.ReadU16(c.A1 + 6);
                        // v1 = *(u32*)(a1 + 0x34)
                        c.V1 = mem.ReadU32(c.A1 + 52);
                        c.V0 = 1;
                        // *(u32*)(a1 + 0x08) = zero
                        mem.WriteU32(c.A1 + 8, 0);
                        // *(u32*)(a1 + 0x0C) = zero
                        mem.WriteU32(c.A1 + 12, 0);
                        // a0 += 4
                        c.A0 += 4;
                        // a0 += a2
                        c.A0 += c.A2;
                        // v1 = v1 & s6
                        c.V1 = c.V1 & c.S6;
                        // *(u16*)(a1 + 6) = a0
                        mem.WriteU16(c.A1 + 6, (ushort)c.A0);
                        // *(u32*)(a1 + 0x34) = v1
                        mem.WriteU32(c.A1 + 52, c.V1);
                        goto L2;
                    }

                    // Without 0x8000, bit 0 or bit 2 counts as a hit at every index except 1.
                    c.V0 = c.A0 & 5;
                    L0:
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S3 + 1;
                    }
                    else
                    {
                        c.V0 = c.S3 + 1;
                        // v0 = s3 << 16
                        c.V0 = c.S3 << 16;
                        // v0 = ((i32) v0) >> 16
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1;
                        if (c.V0 == c.V1)
                        {
                            c.V0 = c.S3 + 1;
                        }
                        else
                        {
                            c.V0 = c.S3 + 1;
                            // v0 = a0 & 4
                            c.V0 = c.A0 & 4;
                            // With bit 2 set, the bit is cleared and v0 returns 4, with no snap
                            // and no change to velocity.
                            if (c.V0 == 0)
                            {
                                c.V0 = 4;
                            }
                            else
                            {
                                c.V0 = 4;
                                // a0 = *(u32*)(0x80070000 - 0x3C48)
                                c.A0 = 2147942400;
                                c.A0 = mem.ReadU32(c.A0 - 15432);
                                // v1 = *(u32*)(a0 + 0x34)
                                c.V1 = mem.ReadU32(c.A0 + 52);
                                // v1 &= s6
                                c.V1 = c.V1 & c.S6;
                                // *(u32*)(a0 + 0x34) = v1
                                mem.WriteU32(c.A0 + 52, c.V1);
                                goto L2;
                            }

                            // a0 = s4 << 16
                            c.A0 = c.S4 << 16;
                            // a0 = ((i32) a0) >> 16
                            c.A0 = (uint)((int)c.A0 >> 16);
                            // a1 = s5 << 16
                            c.A1 = c.S5 << 16;
                            // a1 = ((i32) a1) >> 16
                            c.A1 = (uint)((int)c.A1 >> 16);
                            // a1 -= 8
                            c.A1 -= 8;
                            // a2 = sp + 0x38
                            c.A2 = c.SP + 56;
                            // v0 = *(u32*)(0x80040000 - 0x3844)
                            c.V0 = 2147745792;
                            // This is the same 8-above recheck as the index 1 path, but the snap
                            // that follows adds no +4.
                            c.V0 = mem.ReadU32(c.V0 - 14404);
                            // a3 = 0
                            c.A3 = 0;
                            c.RA = 0x801BC0C8;
                            Dispatcher.Call(c, m, c.V0);
                            // v0 = *(u32*)(sp + 0x38)
                            c.V0 = mem.ReadU32(c.SP + 56);
                            // v0 = v0 & 1
                            c.V0 = c.V0 & 1;
                            if (c.V0 != 0)
                            {
                                c.V0 = c.S3 + 1;
                            }
                            else
                            {
                                c.V0 = c.S3 + 1;
                                // a1 = *(u32*)(0x80070000 - 0x3C48)
                                c.A1 = 2147942400;
                                c.A1 = mem.ReadU32(c.A1 - 15432);
                                // a2 = *(u16*)(sp + 0x28)
                                c.A2 = mem.ReadU16(c.SP + 40);
                                // v1 = *(u16*)(a1 + 6)
                                c.V1 = mem.ReadU16(c.A1 + 6);
                                // a0 = *(u32*)(a1 + 0x34)
                                c.A0 = mem.ReadU32(c.A1 + 52);
                                c.V0 = 1;
                                // *(u32*)(a1 + 0x08) = zero
                                mem.WriteU32(c.A1 + 8, 0);
                                // *(u32*)(a1 + 0x0C) = zero
                                mem.WriteU32(c.A1 + 12, 0);
                                // v1 += a2
                                c.V1 = c.V1 + c.A2;
                                // a0 &= s6
                                c.A0 = c.A0 & c.S6;
                                // *(u16*)(a1 + 6) = v1
                                mem.WriteU16(c.A1 + 6, (ushort)c.V1);
                                // *(u32*)(a1 + 0x34) = a0
                                mem.WriteU32(c.A1 + 52, c.A0);
                                goto L2;
                            }
                        }
                    }

                    // The count is kept as signed 16-bit, which gives four probes. Running out of
                    // probes with no hit falls through to setting bit 0x10000000 and returning 0.
                    L1:
                    c.S3 = c.V0;
                    // v0 = v0 << 16
                    c.V0 = c.V0 << 16;
                    // Use signed comparison to match MIPS slt instruction for (s3 < 4) check
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                } while (c.V0 != 0);
            }
            // v1 = 0x80070000
            c.V1 = 2147942400;
            // v1 = *(u32*)(v1 - 0x3C48)
            c.V1 = mem.ReadU32(c.V1 - 15432);
            // v0 = 0
            c.V0 = 0;
            // a0 = *(u32*)(v1 + 0x34)
            c.A0 = mem.ReadU32(c.V1 + 52);
            // a1 = 0x10000000
            c.A1 = 268435456;
            // a0 |= a1
            c.A0 = c.A0 | c.A1;
            // *(u32*)(v1 + 0x34) = a0
            mem.WriteU32(c.V1 + 52, c.A0);

            // Every exit, whether it returns 1, 4 or 0, goes through this restore.
            L2:
            // ra = *(u32*)(sp + 0x80)
            c.RA = mem.ReadU32(c.SP + 128);
            // s7 = *(u32*)(sp + 0x7C)
            c.S7 = mem.ReadU32(c.SP + 124);
            // s6 = *(u32*)(sp + 0x78)
            c.S6 = mem.ReadU32(c.SP + 120);
            // s5 = *(u32*)(sp + 0x74)
            c.S5 = mem.ReadU32(c.SP + 116);
            // s4 = *(u32*)(sp + 0x70)
            c.S4 = mem.ReadU32(c.SP + 112);
            // s3 = *(u32*)(sp + 0x6C)
            c.S3 = mem.ReadU32(c.SP + 108);
            // s2 = *(u32*)(sp + 0x68)
            c.S2 = mem.ReadU32(c.SP + 104);
            // s1 = *(u32*)(sp + 0x64)
            c.S1 = mem.ReadU32(c.SP + 100);
            // s0 = *(u32*)(sp + 0x60)
            c.S0 = mem.ReadU32(c.SP + 96);
            // sp += 0x88
            c.SP += 0x88;
        }

        /// <summary>
        /// .text function: UnkCollisionFunc2_are
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc2_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            c.SP -= 0x48;
            mem.WriteU32(c.SP + 56, c.S0);
            // a0 is a table of four u16 values: dx and dy for the ground probe, a horizontal
            // look-ahead, and dy for the probes ahead.
            c.S0 = c.A0;
            // a2 = sp + 0x10
            c.A2 = c.SP + 16;
            // v1 = 0x80070000
            c.V1 = 2147942400;
            // v1 = *(u32*)(v1 - 0x3C48)
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.A3 = 0;
            mem.WriteU32(c.SP + 68, c.RA);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 60, c.S1);
            // v0 = *(u32*)(v1 + 0x00)
            c.V0 = mem.ReadU32(c.V1);
            // a0 = *(u32*)(v1 + 0x08)
            c.A0 = mem.ReadU32(c.V1 + 8);
            // t0 = *(u16*)(v1 + 0x06)
            c.T0 = mem.ReadU16(c.V1 + 6);
            // v0 += a0
            c.V0 += c.A0;
            // t0 += 3
            c.T0 += 3;
            // *(u32*)(v1 + 0x00) = v0
            mem.WriteU32(c.V1, c.V0);
            // *(u16*)(v1 + 0x06) = t0
            mem.WriteU16(c.V1 + 6, (ushort)c.T0);
            // v1 = *(u16*)(v1 + 0x02)
            c.V1 = mem.ReadU16(c.V1 + 2);
            // v0 = *(u16*)(s0)
            c.V0 = mem.ReadU16(c.S0);
            // x has already moved by its velocity and +6 by 3 (y velocity is not applied here).
            // The ground probe is at (x + t0, y + 3 + t1).
            c.S0 += 2;
            // s1 = v1 + v0
            c.S1 = c.V1 + c.V0;
            // a0 = s1 << 16
            c.A0 = c.S1 << 16;
            // v0 = *(u16*)(s0)
            c.V0 = mem.ReadU16(c.S0);
            // a0 = ((i32) a0) >> 16
            c.A0 = (uint)((int)c.A0 >> 16);
            // t0 = t0 + v0
            c.T0 = c.T0 + c.V0;
            // a1 = t0 << 16
            c.A1 = c.T0 << 16;
            // a1 = ((i32) a1) >> 16
            c.A1 = (uint)((int)c.A1 >> 16);
            // v0 = 0x80040000
            c.V0 = 2147745792;
            // v0 = *(u32*)(v0 - 0x3844)
            c.V0 = mem.ReadU32(c.V0 - 14404);
            // s2 = t0
            c.S2 = c.T0;
            c.RA = 0x801BC1F4;
            Dispatcher.Call(c, m, c.V0);
            // v0 = *(u32*)(sp + 0x10)
            c.V0 = mem.ReadU32(c.SP + 16);
            // v0 = v0 & 1
            c.V0 = c.V0 & 1;
            // When bit 0 is clear, v0 returns 0. The x move and the +3 stay, and no correction is
            // applied.
            if (c.V0 != 0)
            {
                c.S0 += 2;
            }
            else
            {
                // s0 += 2
                c.S0 += 2;
                c.V0 = 0;
                goto L1;
            }
            // v0 = *(u32*)(0x80070000 - 0x3C48)
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            // a0 = *(u16*)(sp + 0x28)
            c.A0 = mem.ReadU16(c.SP + 40);
            // v1 = *(u16*)(v0 + 6)
            c.V1 = mem.ReadU16(c.V0 + 6);
            // a1 = *(u32*)(v0 + 8)
            c.A1 = mem.ReadU32(c.V0 + 8);
            // v1 += a0
            c.V1 = c.V1 + c.A0;
            // The correction at sp+0x28 is added to +6. With zero x velocity the result is 1.
            if (c.A1 == 0)
            {
                // *(u16*)(v0 + 6) = v1
                mem.WriteU16(c.V0 + 6, (ushort)c.V1);
            }
            else
            {
                // *(u16*)(v0 + 6) = v1
                mem.WriteU16(c.V0 + 6, (ushort)c.V1);
                // The look-ahead follows the sign of the x velocity. For example, probe x 100 with
                // a look-ahead of 12 gives 88 when moving negative and 112 otherwise.
                if ((int)c.A1 < 0)
                {
                    // v0 = *(u16*)(s0)
                    c.V0 = mem.ReadU16(c.S0);
                    c.S0 += 2;
                    // v0 = s1 - v0
                    c.V0 = c.S1 - c.V0;
                }
                else
                {
                    // v0 = *(u16*)(s0)
                    c.V0 = mem.ReadU16(c.S0);
                    c.S0 += 2;
                    // v0 += s1
                    c.V0 = c.V0 + c.S1;
                }
                // v0 = v0 << 16
                c.V0 = c.V0 << 16;
                // s1 = ((i32) v0) >> 16
                c.S1 = (uint)((int)c.V0 >> 16);
                // a0 = s1
                c.A0 = c.S1;
                // a2 = sp + 0x10
                c.A2 = c.SP + 16;
                // v0 = *(u16*)(s0)
                c.V0 = mem.ReadU16(c.S0);
                // a3 = 0
                c.A3 = 0;
                // s0 = s2 + v0
                c.S0 = c.S2 + c.V0;
                // a1 = s0 - 7
                c.A1 = c.S0 - 7;
                // s2 = 0x8003C7BC
                c.S2 = 2147745792;
                // The ahead probe's y is the ground probe's y before correction, plus t3 - 7.
                c.S2 -= 14404;
                // a1 = a1 << 16
                c.A1 = c.A1 << 16;
                // v0 = *(u32*)(s2)
                c.V0 = mem.ReadU32(c.S2);
                // a1 = ((i32) a1) >> 16
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801BC290;
                Dispatcher.Call(c, m, c.V0);
                // v1 = *(u32*)(sp + 0x10)
                c.V1 = mem.ReadU32(c.SP + 16);
                // v0 = v1 & 1
                c.V0 = c.V1 & 1;
                if (c.V0 == 0)
                {
                    // v1 = v1 & 0x8002
                    c.V1 = c.V1 & 32770;
                }
                else
                {
                    // v1 = v1 & 0x8002
                    c.V1 = c.V1 & 32770;
                    c.V0 = 2;
                    // If bit 1 is set and 0x8000 is clear, the x move is undone, x velocity is
                    // zeroed, and v0 returns 0xFF. Any other hit returns 0x61.
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 97;
                        goto L1;
                    }
                    // v0 = 0x61
                    c.V0 = 97;

                    // v1 = 0x80070000
                    c.V1 = 2147942400;
                    // v1 = *(u32*)(v1 - 0x3C48)
                    c.V1 = mem.ReadU32(c.V1 - 15432);
                    // a0 = *(u32*)(v1 + 0x00)
                    c.A0 = mem.ReadU32(c.V1);
                    // a1 = *(u32*)(v1 + 0x08)
                    c.A1 = mem.ReadU32(c.V1 + 8);
                    c.V0 = 255;
                    goto L0;
                }

                // a0 = s1
                c.A0 = c.S1;
                // a1 = s0 + 8
                c.A1 = c.S0 + 8;
                // a1 = a1 << 16
                c.A1 = c.A1 << 16;
                // a1 = ((i32) a1) >> 16
                c.A1 = (uint)((int)c.A1 >> 16);
                // a2 = sp + 0x10
                c.A2 = c.SP + 16;
                // v0 = *(u32*)(s2)
                c.V0 = mem.ReadU32(c.S2);
                // a3 = 0
                c.A3 = 0;
                // With no hit, a third probe is made 8 below the ahead point (y + t3 + 8).
                c.RA = 0x801BC2F0;
                Dispatcher.Call(c, m, c.V0);
                // v1 = *(u32*)(sp + 0x10)
                c.V1 = mem.ReadU32(c.SP + 16);
                // v0 = v1 & 1
                c.V0 = c.V1 & 1;
                if (c.V0 == 0)
                {
                    // v1 = v1 & 0x8000
                    c.V1 = c.V1 & 32768;
                }
                else
                {
                    // v1 = v1 & 0x8000
                    c.V1 = c.V1 & 32768;
                    // On a hit, v0 returns 1 if 0x8000 is clear and 0x61 if it is set.
                    if (c.V1 == 0)
                    {
                        c.V0 = 1;
                        goto L1;
                    }
                    c.V0 = 1;
                    // v0 = 0x61
                    c.V0 = 97;
                    goto L1;
                }

                // v1 = 0x80070000
                c.V1 = 2147942400;
                // v1 = *(u32*)(v1 - 0x3C48)
                c.V1 = mem.ReadU32(c.V1 - 15432);
                // a0 = *(u32*)(v1 + 0x00)
                c.A0 = mem.ReadU32(c.V1);
                // a1 = *(u32*)(v1 + 0x08)
                c.A1 = mem.ReadU32(c.V1 + 8);
                // v0 = 0x80
                c.V0 = 128;

                // The old x velocity is read before +8 is zeroed, so x -= velocity undoes the move
                // exactly. v0 returns 0x80 when nothing was found below, or 0xFF when blocked.
                L0:
                // *(u32*)(v1 + 0x08) = zero
                mem.WriteU32(c.V1 + 8, 0);
                // a0 -= a1
                c.A0 = c.A0 - c.A1;
                // *(u32*)(v1 + 0x00) = a0
                mem.WriteU32(c.V1, c.A0);
                goto L1;
            }
            c.V0 = 1;

            L1:
            // ra = *(u32*)(sp + 0x44)
            c.RA = mem.ReadU32(c.SP + 68);
            // s2 = *(u32*)(sp + 0x40)
            c.S2 = mem.ReadU32(c.SP + 64);
            // s1 = *(u32*)(sp + 0x3C)
            c.S1 = mem.ReadU32(c.SP + 60);
            // s0 = *(u32*)(sp + 0x38)
            c.S0 = mem.ReadU32(c.SP + 56);
            // sp += 0x48
            c.SP += 0x48;
        }
    }
}
