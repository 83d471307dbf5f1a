/*
 * Per-frame routines that run on an emulated CPU register context and a PSMemory view: a
 * shift-and-add pseudo-random step, a stage update, and a lighter stage-entity update. The
 * TE2_Update path runs a pre-hook, counts down 32 halfword timers and one global countdown, then
 * walks 192 entity slots of 188 bytes each. For each slot it may destroy the entity, skip it, or
 * call the routine whose pointer the slot holds, through Dispatcher. TE2_UpdateStageEntities walks
 * the same slots with fewer checks. Registers follow the MIPS convention: S0, S1, S2 and RA are
 * saved on the emulated stack and restored before returning.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te2
{
    /// <summary>
    /// Advances the 32-bit seed at 0x80090000+29540 to seed*257*65537+1, modulo 2^32, and leaves
    /// the top byte of the new seed in V0. With seed 1: 1*257=257, 257+(257&lt;&lt;16)=0x01010101,
    /// plus 1 gives 0x01010102, and V0 becomes 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_te2(CpuContext c, IMemory m_)
    {
        var m = (PSMemory)m_;
        c.V1 = 0x80090000;
        c.V1 = m.ReadU32(c.V1 + 29540);
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.At = 0x80090000;
        m.WriteU32(c.At + 29540, c.V0);
        // Only the high byte is returned, so V0 is always in 0..255.
        c.V0 = c.V0 >> 24;
    }

    /// <summary>
    /// Entry point: TE2_Update_Impl runs only when PreHook.Run returns true for
    /// WidescreenPatch.UpdateWide; on false the whole update is skipped this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_Update(CpuContext c, IMemory memory_)
    {
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, memory_))
        {
            return;
        }

        TE2_Update_Impl(c, memory_);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_Update_Impl(CpuContext c, IMemory m_)
    {
        var m = (PSMemory)m_;
        c.SP = c.SP - 0x28;
        c.A0 = 0;
        // A2 = 0x801DEFC4, the base of 32 halfword timers.
        c.A2 = 0x801E0000;
        c.A2 = c.A2 - 0x103C;
        c.A1 = 0xFFFF;
        m.WriteU32(c.SP + 32, c.RA);
        m.WriteU32(c.SP + 28, c.S1);
        m.WriteU32(c.SP + 24, c.S0);
        c.V0 = c.A0 << 16;
    L_80011F98:
        Interrupts.Poll(c, m);
        // (A0<<16)>>15 is the sign-extended index times 2, the byte offset of halfword A0.
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V1 = c.V0 + c.A2;
        c.V0 = m.ReadU16(c.V1);
        if (c.V0 == 0)
        {
            c.V0 = c.A0 + 1;
        }
        else
        {
            c.V0 = c.A0 + 1;
            c.V0 = m.ReadU16(c.V1);
            // Adding 0xFFFF and storing 16 bits subtracts 1, so 5 becomes 4; zero timers are left
            // untouched and never wrap.
            c.V0 = c.V0 + c.A1;
            m.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = c.A0 + 1;
        }
        c.A0 = c.V0;
        c.V0 = c.A0 << 16;
        // The loop runs while the sign-extended low 16 bits of A0 are below 32, so indices 0..31
        // are visited.
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = c.A0 << 16;
            goto L_80011F98;
        }

        c.V0 = c.A0 << 16;

        c.V1 = 0x80090000;
        c.V1 = c.V1 + 28352;
        c.V0 = m.ReadU32(c.V1);
        if (c.V0 == 0)
        {
            c.V0 = c.V0 - 1;
        }
        else
        {

            c.V0 = c.V0 - 1;
            if (c.V0 != 0)
            {
                m.WriteU32(c.V1, c.V0);
            }
            else
            {
                // When the countdown goes from 1 to 0, the routine whose pointer is at
                // 0x80040000-14672 is called with A0 loaded from 0x80090000+28356.
                m.WriteU32(c.V1, c.V0);

                c.A0 = 0x80090000;
                c.A0 = m.ReadU32(c.A0 + 28356);

                c.V0 = 0x80040000;
                c.V0 = m.ReadU32(c.V0 - 14672);
                c.RA = 0x801C1D70;
                Dispatcher.Call(c, m, c.V0);

            }
        }

        // Slots run from 0x80070000+23944 to 0x80080000-5496, a 36096-byte span, so 36096/188
        // gives 192 slots of 188 bytes.
        c.S1 = 0x80070000;
        c.S1 = c.S1 + 23944;
        c.V0 = 0x80080000;
        c.V0 = c.V0 - 5496;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.S0 = c.S1 + 72;
        }
        else
        {
            // S0 always stays S1+72, so S0-32 is S1+40, S0-20 is S1+52, S0-50 is S1+22 and S0+34
            // is S1+106.
            c.S0 = c.S1 + 72;

        L_80012034:
            Interrupts.Poll(c, m);
            // A zero pointer at S1+40 marks an empty slot; it is stepped over without any call.
            c.V0 = m.ReadU32(c.S0 - 32);
            if (c.V0 != 0)
            {
                // When the halfword at S1+44 is zero, every check below is bypassed and the slot
                // routine is called directly.
                c.V0 = m.ReadU16(c.S0 - 28);
                if (c.V0 != 0)
                {
                    c.A1 = m.ReadU32(c.S0 - 20);
                    // The flags word at S1+52 is kept in A1; with bit 31 clear, the position
                    // window checks are skipped.
                    if ((int)c.A1 >= 0)
                    {
                        c.V0 = 0x2000000;
                    }
                    else
                    {
                        c.V0 = 0x2000000;
                        c.V0 = 0x40000000;
                        c.V0 = c.A1 & c.V0;
                        c.A0 = m.ReadU16(c.S0 - 70);
                        c.V1 = m.ReadU16(c.S0 - 66);
                        if (c.V0 == 0)
                        {
                            c.V0 = c.A0 + 64;
                        }
                        else
                        {
                            c.V0 = c.A0 + 64;
                            c.V0 = c.V0 & 0xFFFF;
                            // With bit 30 set, the narrow window applies: S1+2 must lie in
                            // -64..320 and S1+6 in -64..288; a slot outside either window is
                            // destroyed.
                            c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = c.V1 + 64;
                                goto L_800120D8;
                            }
                            else
                            {
                                c.V0 = c.V1 + 64;
                                c.V0 = c.V0 & 0xFFFF;
                                c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                                if (c.V0 != 0)
                                {
                                    c.V0 = 0x2000000;
                                    goto L_800120B0;
                                }
                                else
                                {
                                    c.V0 = 0x2000000;
                                    goto L_800120D8;
                                }
                            }
                        }
                        c.V0 = c.A0 + 128;
                        c.V0 = c.V0 & 0xFFFF;
                        c.V0 = (uint)(c.V0 < 513 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = c.V1 + 128;
                            goto L_800120D8;
                        }
                        else
                        {
                            c.V0 = c.V1 + 128;
                            c.V0 = c.V0 & 0xFFFF;
                            c.V0 = (uint)(c.V0 < 481 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = 0x2000000;
                                goto L_800120D8;
                            }
                            else
                            {
                                c.V0 = 0x2000000;
                            }
                        }
                    }
                L_800120B0:
                    c.V0 = c.A1 & c.V0;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.A1 & 0xF;
                        goto L_800120F8;
                    }
                    else
                    {
                        c.V0 = c.A1 & 0xF;
                        c.V0 = m.ReadU16(c.S0 - 66);
                        c.A0 = 0x80070000;
                        c.A0 = m.ReadU16(c.A0 + 11074);
                        c.V1 = 0x80070000;
                        c.V1 = m.ReadU16(c.V1 + 11096);
                        c.V0 = c.V0 + c.A0;
                        c.V1 = c.V1 << 8;
                        c.V1 = c.V1 + 128;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        // The slot is destroyed when (S1+6) plus the halfword at 0x80070000+11074
                        // exceeds the halfword at 0x80070000+11096 times 256 plus 128, all taken
                        // as signed 16-bit. With a limit halfword of 2 the bound is 640.
                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        if (c.V1 == 0)
                        {
                            c.V0 = c.A1 & 0xF;
                            goto L_800120F8;
                        }
                        else
                        {
                            c.V0 = c.A1 & 0xF;
                            goto L_800120D8;
                        }
                    }

                L_800120D8:
                    c.A0 = c.S1;
                    c.RA = 0x801C1E70;
                    TE2_DestroyEntity(c, m);
                    c.S1 = c.S1 + 188;
                    goto L_8001226C;


                L_800120F8:
                    if (c.V0 == 0)
                    {
                        c.V1 = c.A1 & 1;
                    }
                    else
                    {
                        c.V1 = c.A1 & 1;

                        c.V0 = m.ReadU8(c.S0 + 1);
                        c.V0 = c.V0 << 1;
                        // The table index is ((byte at S1+73)<<1 | flag bit 0)<<1, into halfwords
                        // at 0x80180000+3440. A byte of 2 with bit 0 set gives offset 10.
                        c.V0 = c.V0 | c.V1;
                        c.V0 = c.V0 << 1;
                        c.V1 = m.ReadU32(c.S0 - 20);
                        c.At = 0x80180000;
                        c.At = c.At + c.V0;
                        c.V0 = m.ReadU16(c.At + 3440);
                        // Decrementing the whole word only lowers the nibble, because it is at
                        // least 1 here, so no borrow reaches the higher flag bits.
                        c.V1 = c.V1 - 1;
                        m.WriteU32(c.S0 - 20, c.V1);
                        c.V1 = c.V1 & 0xF;
                        if (c.V1 != 0)
                        {
                            m.WriteU16(c.S0 - 50, (ushort)c.V0);
                        }
                        else
                        {
                            m.WriteU16(c.S0 - 50, (ushort)c.V0);
                            // When the nibble reaches zero, S1+22 gets the saved halfword from
                            // S1+106 instead of the table value, and the saved slot is cleared.
                            c.V0 = m.ReadU16(c.S0 + 34);
                            m.WriteU16(c.S0 + 34, (ushort)0);
                            m.WriteU16(c.S0 - 50, (ushort)c.V0);
                        }
                    }

                    c.V0 = 0x20000000;
                    // With bits 29 set and 28 clear, a slot outside the narrow window is skipped
                    // for this pass but not destroyed.
                    c.V0 = c.A1 & c.V0;
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x10000000;
                    }
                    else
                    {
                        c.V0 = 0x10000000;
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0)
                        {
                            c.V0 = m.ReadU16(c.S0 - 70);
                            c.V0 = c.V0 + 64;
                            c.V0 = c.V0 & 0xFFFF;
                            c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                goto L_800121B0;
                            }
                            else
                            {
                                c.V0 = m.ReadU16(c.S0 - 66);
                                c.V0 = c.V0 + 64;
                                c.V0 = c.V0 & 0xFFFF;
                                c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    goto L_800121B0;
                                }
                            }
                        }
                    }
                    // A nonzero signed halfword at S1+88 is decremented each pass. While it is
                    // nonzero, the slot routine runs only if flag bit 20 is set; negative values
                    // also count toward zero.
                    c.V0 = (uint)(short)m.ReadU16(c.S0 + 16);
                    if (c.V0 == 0)
                    {
                        c.V1 = c.V0;
                    }
                    else
                    {
                        c.V1 = c.V0;
                        c.V0 = c.V1 - 1;
                        m.WriteU16(c.S0 + 16, (ushort)c.V0);
                        c.V0 = 0x100000;
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0)
                        {
                            goto L_800121B0;
                        }
                    }
                    c.V0 = 0x80090000;
                    // When the global word at 0x80090000+28332 is nonzero, the routine runs only
                    // for slots with flag bit 13 or 8 set. A slot with only bit 9 runs just when
                    // the low two bits of the word at 0x80040000-14464 are zero, one value in
                    // four.
                    c.V0 = m.ReadU32(c.V0 + 28332);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.A1 & 0x2100;
                    }
                    else
                    {
                        c.V0 = c.A1 & 0x2100;
                        if (c.V0 != 0)
                        {
                            c.V0 = c.A1 & 0x200;
                        }
                        else
                        {
                            c.V0 = c.A1 & 0x200;
                            if (c.V0 == 0)
                            {
                                goto L_800121B0;
                            }
                            else
                            {
                                c.V0 = 0x80040000;
                                c.V0 = m.ReadU32(c.V0 - 14464);
                                c.V0 = c.V0 & 3;
                                if (c.V0 != 0)
                                {
                                    goto L_800121B0;
                                }
                            }
                        }
                    }
                }

                c.V0 = m.ReadU32(c.S0 - 32);
                c.At = 0x80070000;
                // S1 is stored in the global word at 0x80070000-15764 before the call and also
                // passed in A0.
                m.WriteU32(c.At - 15764, c.S1);
                c.A0 = c.S1;
                c.RA = 0x801C1F90;
                Dispatcher.Call(c, m, c.V0);
                // After the routine returns, the halfword at S1+68 and the byte at S1+72 are
                // cleared.
                m.WriteU16(c.S0 - 4, (ushort)0);
                m.WriteU8(c.S0, 0);
            }
        L_800121B0:
            c.S1 = c.S1 + 188;
        L_8001226C:
            c.V0 = 0x80080000;
            c.V0 = c.V0 - 5496;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            // S0 is advanced on both the continue and the exit path, keeping S0 = S1+72 in step;
            // S0 is restored from the stack anyway.
            if (c.V0 != 0)
            {
                c.S0 = c.S0 + 188;
                goto L_80012034;
            }
            c.S0 = c.S0 + 188;

        }
        c.RA = m.ReadU32(c.SP + 32);
        c.S1 = m.ReadU32(c.SP + 28);
        c.S0 = m.ReadU32(c.SP + 24);
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Runs the same 192-slot walk without timers, the global countdown, position windows or
    /// destruction. Only the nibble countdown and a single global gate decide whether a slot
    /// routine is called.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_UpdateStageEntities(CpuContext c, IMemory m_)
    {
        var m = (PSMemory)m_;

        c.SP = c.SP - 32;
        m.WriteU32(c.SP + 20, c.S1);
        c.S1 = 0x80070000;
        c.S1 = c.S1 + 23944;
        c.V0 = 0x80080000;
        c.V0 = c.V0 - 5496;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        m.WriteU32(c.SP + 28, c.RA);
        m.WriteU32(c.SP + 24, c.S2);
        if (c.V0 == 0)
        {
            m.WriteU32(c.SP + 16, c.S0);
        }
        else
        {

            m.WriteU32(c.SP + 16, c.S0);
            c.S2 = 0x80180000;
            c.S2 = c.S2 + 3440;
            c.S0 = c.S1 + 72;

        L_80012454:
            Interrupts.Poll(c, m);
            c.V0 = m.ReadU32(c.S0 - 32);
            if (c.V0 != 0)
            {
                c.V0 = m.ReadU16(c.S0 - 28);
                if (c.V0 != 0)
                {
                    c.V0 = 0x80090000;
                    // When the global word at 0x80090000+28368 is nonzero, only slots with flag
                    // bit 16 set are updated; the others are skipped with no call.
                    c.V0 = m.ReadU32(c.V0 + 28368);
                    if (c.V0 == 0)
                    {
                        c.V1 = 0x10000;
                    }
                    else
                    {
                        c.V1 = 0x10000;
                        c.V0 = m.ReadU32(c.S0 - 20);
                        c.V0 = c.V0 & c.V1;
                        if (c.V0 == 0)
                        {
                            goto L_800124F4;
                        }
                    }
                    c.V0 = m.ReadU32(c.S0 - 20);
                    c.V0 = c.V0 & 0xF;
                    if (c.V0 != 0)
                    {
                        c.V0 = m.ReadU8(c.S0 + 1);
                        // Bit 0 is read from the low halfword of the flags, which gives the same
                        // bit as the 32-bit word.
                        c.V1 = m.ReadU16(c.S0 - 20);
                        c.V0 = c.V0 << 1;
                        c.V1 = c.V1 & 1;
                        c.V0 = c.V0 | c.V1;
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.S2;
                        c.V1 = m.ReadU32(c.S0 - 20);
                        c.V0 = m.ReadU16(c.V0);
                        c.V1 = c.V1 - 1;
                        m.WriteU32(c.S0 - 20, c.V1);
                        c.V1 = c.V1 & 0xF;
                        if (c.V1 != 0)
                        {
                            m.WriteU16(c.S0 - 50, (ushort)c.V0);
                        }
                        else
                        {
                            m.WriteU16(c.S0 - 50, (ushort)c.V0);
                            c.V0 = m.ReadU16(c.S0 + 34);
                            m.WriteU16(c.S0 + 34, (ushort)0);
                            m.WriteU16(c.S0 - 50, (ushort)c.V0);
                        }
                    }
                }

                c.V0 = m.ReadU32(c.S0 - 32);
                c.At = 0x80070000;
                m.WriteU32(c.At - 15764, c.S1);
                c.A0 = c.S1;
                c.RA = 0x801C20B4;
                Dispatcher.Call(c, m, c.V0);
                m.WriteU16(c.S0 - 4, (ushort)0);
                m.WriteU8(c.S0, 0);
            }
        L_800124F4:
            c.S1 = c.S1 + 188;
            c.V0 = 0x80080000;
            c.V0 = c.V0 - 5496;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.S0 = c.S0 + 188;
                goto L_80012454;
            }

            c.S0 = c.S0 + 188;
        }
        c.RA = m.ReadU32(c.SP + 28);
        c.S2 = m.ReadU32(c.SP + 24);
        c.S1 = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
