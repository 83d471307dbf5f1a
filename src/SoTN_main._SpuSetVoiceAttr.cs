/*
 * Applies a set of attribute values to a range of voices, writing 16-bit fields into a block of 16
 * bytes per voice that is reached through a pointer held at a fixed global address. The caller
 * passes the attribute record in A0, the first and last voice in A1 and A2, and a flag in A3. A
 * 24-bit voice mask at record+0 chooses which voices in the range change, and a bit mask at
 * record+4 chooses which attributes are written. A mask of zero means every attribute is written.
 * Per-voice pitch comes from _spu_note2pitch, and two fields go through _spu_FsetRXXa. Volume
 * fields with a mode read a 32-bit word from a table and branch on it, and the blocks after the
 * epilogue serve some of those branch targets.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static unsafe partial class SoTN_main
{
    /// <summary>
    /// Works on CpuContext registers, with results in V0: -3 for an invalid voice range, otherwise
    /// 0. It saves S0–S7, FP and RA in an 80-byte stack frame and restores them before the normal
    /// return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _SpuSetVoiceAttr(CpuContext c, IMemory m)
    {
        // The PSMemory cast gives typed 16- and 32-bit reads and writes, and all guest memory
        // access below goes through it.
        var pm = (PSMemory)m;
        // Reserves the 80-byte frame. Offsets 40–76 hold the saved registers, and offsets 16 and
        // 20 serve as scratch for the wait loop near the end.
        c.SP -= 80u;
        pm.WriteU32(c.SP + 40u, c.S0);
        // S0 keeps the attribute record pointer for the whole loop, because A0 is overwritten by
        // the calls to _spu_note2pitch and _spu_FsetRXXa.
        c.S0 = c.A0;
        pm.WriteU32(c.SP + 68u, c.S7);
        // S7 holds the last voice. It is clamped and then made exclusive by adding one before the
        // loop.
        c.S7 = c.A2;
        pm.WriteU32(c.SP + 72u, c.FP);
        // FP keeps the caller's A3 flag until after the loop. A zero value selects the short wait
        // before returning.
        c.FP = c.A3;
        pm.WriteU32(c.SP + 64u, c.S6);
        // S6 and S5 are scratch for the left and right volume values, so they start at zero.
        c.S6 = 0u;
        pm.WriteU32(c.SP + 76u, c.RA);
        pm.WriteU32(c.SP + 60u, c.S5);
        pm.WriteU32(c.SP + 56u, c.S4);
        pm.WriteU32(c.SP + 52u, c.S3);
        pm.WriteU32(c.SP + 48u, c.S2);
        pm.WriteU32(c.SP + 44u, c.S1);
        // S1 is the attribute mask from record+4. S2 becomes 1 when that mask is zero, and every
        // attribute test below is bypassed when S2 is set.
        c.S1 = pm.ReadU32(c.S0 + 4u);
        c.S5 = 0u;
        // A negative first voice is raised to 0. The S2 computation is the same on both branches.
        if ((int)c.A1 >= 0)
        {
            c.S2 = (uint)(c.S1 < 1u ? 1 : 0);
        }
        else
        {
            c.S2 = (uint)(c.S1 < 1u ? 1 : 0);
            c.A1 = 0u;
        }

        // A first voice of 24 or more makes the range invalid and falls through to the -3 return.
        c.V0 = (uint)((int)c.A1 < 24 ? 1 : 0);

        if (c.V0 == 0)
        {
            c.V0 = (uint)((int)c.S7 < 24 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.S7 < 24 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.S7 = 23u;
            }

            // With the last voice already capped at 23, a negative last voice or one below the
            // first voice is rejected with -3. For example, A1=-5 and A2=30 become 0 and 23, and
            // then S7=24 after the increment, so voices 0–23 are visited.
            if ((int)c.S7 < 0)
            {
                c.V0 = (uint)((int)c.S7 < (int)c.A1 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.S7 < (int)c.A1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    // S7 is made one past the last voice on both paths. Only the path where S7 was
                    // not below A1 goes on to the loop.
                    c.S7 = c.S7 + 1u;
                    goto label_00177200;
                }

                c.S7 = c.S7 + 1u;
            }
        }

        // 4294967293 is -3 as a signed 32-bit value. This is the error result, returned through
        // the common epilogue.
        c.V0 = 4294967293u;
        goto label_00177500;
        label_00177200:
        c.S4 = c.A1;
        // After the checks above S7 is always greater than A1, so the loop body runs at least
        // once. The else branch covers the case where it does not.
        c.V0 = (uint)((int)c.S4 < (int)c.S7 ? 1 : 0);
        uint b;
        if (c.V0 == 0)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            while (true)
            {
                // Pending interrupts are polled once for each voice visited, so long ranges do not
                // hold them off.
                Interrupts.Poll(c, m);
                // Bit S4 of the word at record+0 decides whether this voice changes. Voices with a
                // clear bit go straight to the counter increment at label_00177c4c.
                c.V1 = pm.ReadU32(c.S0);
                c.V0 = c.V0 << ((int)c.S4 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0)
                {
                    // Each attribute below follows the same gate: it is written when S2 is set
                    // (mask zero) or when its own bit in S1 is set, and skipped otherwise. S3 is
                    // the voice's halfword index, S4*8, so the byte offset of the block is S3*2 =
                    // S4*16.
                    if (c.S2 != 0)
                    {
                        c.S3 = c.S4 << 3;
                    }
                    else
                    {
                        c.S3 = c.S4 << 3;
                        c.V0 = c.S1 & 16u;
                        if (c.V0 == 0)
                        {
                            goto label_002014e4;
                        }
                    }
                    // Mask bit 0x10 copies the halfword at record+20 directly to offset 4 of the
                    // voice's block. For voice 5 that is pointer+84.
                    c.V0 = c.S4 << 4;
                    c.V1 = 2147680256u;
                    c.V1 = pm.ReadU32(c.V1 + 13572u);
                    c.A0 = pm.ReadU16(c.S0 + 20u);
                    c.V0 = c.V0 + c.V1;
                    pm.WriteU16(c.V0 + 4u, (ushort)c.A0);
                    label_002014e4:
                    if (c.S2 != 0)
                    {
                        c.V0 = c.S1 & 64u;
                    }
                    else
                    {
                        c.V0 = c.S1 & 64u;
                        if (c.V0 == 0)
                        {
                            goto label_002014fc;
                        }
                    }
                    // Mask bit 0x40 stores the halfword at record+24 in a global per-voice table
                    // of halfwords at base+12480+voice*2. The 0x20 step below reads that same
                    // entry, so when both bits are set the new value is used.
                    c.V1 = pm.ReadU16(c.S0 + 24u);
                    c.V0 = c.S4 << 1;
                    c.At = 2147680256u;
                    c.At = c.At + c.V0;
                    pm.WriteU16(c.At + 12480u, (ushort)c.V1);
                    label_002014fc:
                    if (c.S2 != 0)
                    {
                        c.V0 = c.S4 << 1;
                    }
                    else
                    {
                        c.V0 = c.S4 << 1;
                        c.V0 = c.S1 & 32u;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S4 << 1;
                            goto label_00177a50;
                        }

                        c.V0 = c.S4 << 1;
                    }

                    // Mask bit 0x20 splits the table entry and the halfword at record+22 into high
                    // and low bytes, passes them in A0–A3 to _spu_note2pitch, and writes its V0
                    // result to offset 4. This replaces any value written by the 0x10 step in the
                    // same call.
                    c.At = 2147680256u;
                    c.At = c.At + c.V0;
                    c.A1 = pm.ReadU16(c.At + 12480u);
                    c.A3 = pm.ReadU16(c.S0 + 22u);
                    c.A0 = c.A1 >> 8;
                    c.A1 = c.A1 & 255u;
                    c.A2 = c.A3 >> 8;
                    c.A3 = c.A3 & 255u;
                    c.RA = 2147656176u;
                    // RA is loaded with a return address before the call, and the result comes
                    // back in V0.
                    _spu_note2pitch(c, m);
                    c.A0 = 2147680256u;
                    c.A0 = pm.ReadU32(c.A0 + 13572u);
                    c.V1 = c.S3 << 1;
                    c.V1 = c.V1 + c.A0;
                    // The pointer is reloaded after the call instead of kept in a register,
                    // because the call may change the argument and temporary registers.
                    pm.WriteU16(c.V1 + 4u, (ushort)c.V0);
                    label_00177a50:
                    if (c.S2 != 0)
                    {
                        c.V0 = c.S1 & 128u;
                    }
                    else
                    {
                        c.V0 = c.S1 & 128u;
                        if (c.V0 == 0)
                        {
                            goto label_00177a68;
                        }
                    }

                    // Mask bit 0x80 passes the voice's halfword index plus 3 and the 32-bit word
                    // at record+28 to _spu_FsetRXXa.
                    c.A1 = pm.ReadU32(c.S0 + 28u);
                    c.A0 = c.S3 | 3u;
                    c.RA = 2147656224u;
                    _spu_FsetRXXa(c, m);
                    label_00177a68:
                    if (c.S2 != 0)
                    {
                        c.V0 = c.S1 & 2048u;
                    }
                    else
                    {
                        c.V0 = c.S1 & 2048u;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S1 & 256u;
                            goto label_00177af4;
                        }
                        c.V0 = c.S1 & 256u;
                        if (c.V0 == 0)
                        {
                            c.A1 = 0u;
                            goto label_00177ac8;
                        }

                        c.A1 = 0u;
                    }

                    // Mask bit 0x800 writes the high byte of offset 8. Bit 0x100 separately
                    // decides whether the mode word at record+36 is consulted. When it is, a mode
                    // of 5 adds 128, and any other mode adds 0.
                    c.V1 = pm.ReadU32(c.S0 + 36u);
                    c.V0 = 1u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 5u;
                    }
                    else
                    {
                        c.V0 = 5u;
                        if (c.V1 != c.V0)
                        {
                            c.A1 = 0u;
                            goto label_00177ac8;
                        }

                        c.A1 = 0u;
                        c.A1 = 128u;
                        goto label_00177ac8;
                    }

                    c.A1 = 0u;
                    label_00177ac8:
                    c.V0 = pm.ReadU16(c.S0 + 48u);
                    c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A2 = 127u;
                    }
                    else
                    {
                        c.A2 = 127u;
                        c.A2 = pm.ReadU16(c.S0 + 48u);
                    }

                    c.V0 = 2147680256u;
                    c.V0 = pm.ReadU32(c.V0 + 13572u);
                    c.V1 = c.S3 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = pm.ReadU16(c.V1 + 8u);
                    c.A0 = c.V0 & 255u;
                    // Offset 8 keeps its low byte, and the high byte becomes the capped value ORed
                    // with the mode bit. For example, value 100 with mode 5 gives (228<<8) | low
                    // byte.
                    c.V0 = c.A2 | c.A1;
                    c.V0 = c.V0 << 8;
                    c.V0 = c.A0 | c.V0;
                    pm.WriteU16(c.V1 + 8u, (ushort)c.V0);
                    label_00177af4:
                    if (c.S2 != 0)
                    {
                        c.V0 = c.S1 & 4096u;
                    }
                    else
                    {
                        c.V0 = c.S1 & 4096u;
                        if (c.V0 == 0)
                        {
                            goto label_00177b38;
                        }
                    }

                    // Mask bit 0x1000 writes the value at record+50, capped at 15, into bits 4–7
                    // of offset 8.
                    c.V0 = pm.ReadU16(c.S0 + 50u);
                    c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A2 = 15u;
                    }
                    else
                    {
                        c.A2 = 15u;
                        c.A2 = pm.ReadU16(c.S0 + 50u);
                    }

                    c.V0 = 2147680256u;
                    c.V0 = pm.ReadU32(c.V0 + 13572u);
                    c.V1 = c.S3 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = pm.ReadU16(c.V1 + 8u);
                    // 65295 clears bits 4–7 only, so the high byte set by the 0x800 step and bits
                    // 0–3 are preserved.
                    c.A0 = c.V0 & 65295u;
                    c.V0 = c.A2 << 4;
                    c.V0 = c.A0 | c.V0;
                    pm.WriteU16(c.V1 + 8u, (ushort)c.V0);
                    label_00177b38:
                    if (c.S2 != 0)
                    {
                        c.V0 = c.S1 & 32768u;
                    }
                    else
                    {
                        c.V0 = c.S1 & 32768u;
                        if (c.V0 == 0)
                        {
                            goto label_00177b78;
                        }
                    }

                    // Mask bit 0x8000 writes the value at record+56, capped at 15, into bits 0–3
                    // of offset 8.
                    c.V0 = pm.ReadU16(c.S0 + 56u);
                    c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A2 = 15u;
                    }
                    else
                    {
                        c.A2 = 15u;
                        c.A2 = pm.ReadU16(c.S0 + 56u);
                    }

                    c.V0 = 2147680256u;
                    c.V0 = pm.ReadU32(c.V0 + 13572u);
                    c.V1 = c.S3 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = pm.ReadU16(c.V1 + 8u);
                    // 65520 clears only the low four bits before the capped value is ORed in.
                    c.V0 = c.V0 & 65520u;
                    c.V0 = c.A2 | c.V0;
                    pm.WriteU16(c.V1 + 8u, (ushort)c.V0);
                    label_00177b78:
                    if (c.S2 != 0)
                    {
                        c.V0 = c.S1 & 8192u;
                    }
                    else
                    {
                        c.V0 = c.S1 & 8192u;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S1 & 512u;
                            goto label_00177c08;
                        }

                        c.V0 = c.S1 & 512u;
                        if (c.V0 == 0)
                        {
                            c.A1 = 0u;
                            goto label_00177bd8;
                        }

                        c.A1 = 0u;
                    }

                    // Mask bit 0x2000 updates offset 10. Bit 0x200 decides whether the mode word
                    // at record+40 is used. The mode maps 1→0, 3→256, 5→512 and 7→768, and any
                    // other value, negatives included, maps to 256.
                    c.V1 = pm.ReadU32(c.S0 + 40u);
                    c.V0 = 3u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = 1u;
                        }
                        else
                        {
                            c.V0 = 1u;
                            if (c.V1 == c.V0)
                            {
                                c.A1 = 0u;
                                goto label_00177bd8;
                            }

                            c.A1 = 0u;
                            c.A1 = 256u;
                            goto label_00177bd8;
                        }

                        c.V0 = 5u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 7u;
                        }
                        else
                        {
                            c.V0 = 7u;
                            if (c.V1 == c.V0)
                            {
                                c.A1 = 768u;
                                goto label_00177bd8;
                            }

                            c.A1 = 768u;
                            c.A1 = 256u;
                            goto label_00177bd8;
                        }

                        c.A1 = 512u;
                        goto label_00177bd8;
                    }

                    c.A1 = 256u;
                    label_00177bd8:
                    c.V0 = pm.ReadU16(c.S0 + 52u);
                    c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A2 = 127u;
                    }
                    else
                    {
                        c.A2 = 127u;
                        c.A2 = pm.ReadU16(c.S0 + 52u);
                    }

                    c.V0 = 2147680256u;
                    c.V0 = pm.ReadU32(c.V0 + 13572u);
                    c.V1 = c.S3 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = pm.ReadU16(c.V1 + 10u);
                    c.A0 = c.V0 & 63u;
                    // The combined value is shifted left by 6, so the capped value lands in bits
                    // 6–12 and the mode in bits 14–15, and the low 6 bits of offset 10 are kept.
                    // For example, value 100 with mode 5 gives 612<<6 = 39168, ORed with the old
                    // low bits.
                    c.V0 = c.A2 | c.A1;
                    c.V0 = c.V0 << 6;
                    c.V0 = c.A0 | c.V0;
                    pm.WriteU16(c.V1 + 10u, (ushort)c.V0);
                    label_00177c08:
                    if (c.S2 != 0)
                    {
                        c.V0 = c.S1 & 16384u;
                    }
                    else
                    {
                        c.V0 = c.S1 & 16384u;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S1 & 1024u;
                            goto label_00177ca0;
                        }

                        c.V0 = c.S1 & 1024u;
                        if (c.V0 == 0)
                        {
                            c.A1 = 0u;
                            goto label_00177c64;
                        }

                        c.A1 = 0u;
                    }

                    // Mask bit 0x4000 writes bits 0–5 of offset 10. Bit 0x400 decides whether the
                    // mode word at record+44 is used, where 7 sets bit 5 (32) and any other value
                    // sets nothing.
                    c.V1 = pm.ReadU32(c.S0 + 44u);
                    c.V0 = 3u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 7u;
                    }
                    else
                    {
                        c.V0 = 7u;
                        if (c.V1 != c.V0)
                        {
                            c.A1 = 0u;
                            goto label_00177c64;
                        }

                        c.A1 = 0u;
                        c.A1 = 32u;
                        goto label_00177c64;
                    }

                    c.A1 = 0u;
                    label_00177c64:
                    c.V0 = pm.ReadU16(c.S0 + 54u);
                    c.V0 = (uint)(c.V0 < 32u ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A2 = 31u;
                    }
                    else
                    {
                        c.A2 = 31u;
                        c.A2 = pm.ReadU16(c.S0 + 54u);
                    }

                    c.V0 = 2147680256u;
                    c.V0 = pm.ReadU32(c.V0 + 13572u);
                    c.V1 = c.S3 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = pm.ReadU16(c.V1 + 10u);
                    // 65472 keeps bits 6–15 of offset 10, so the value from the 0x2000 step
                    // survives. The value at record+54, capped at 31, goes into bits 0–4.
                    c.A0 = c.V0 & 65472u;
                    c.V0 = c.A2 | c.A1;
                    c.V0 = c.A0 | c.V0;
                    pm.WriteU16(c.V1 + 10u, (ushort)c.V0);
                    label_00177ca0:
                    if (c.S2 != 0)
                    {
                        c.V0 = c.S3 << 1;
                    }
                    else
                    {
                        c.V0 = c.S3 << 1;
                        c.V0 = 131072u;
                        c.V0 = c.S1 & c.V0;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S3 << 1;
                            goto label_00177cd0;
                        }

                        c.V0 = c.S3 << 1;
                    }

                    // Mask bit 0x20000 overwrites the whole of offset 8 with the raw halfword at
                    // record+58, replacing the three bit-field writes above in the same call.
                    c.V1 = 2147680256u;
                    c.V1 = pm.ReadU32(c.V1 + 13572u);
                    c.A0 = pm.ReadU16(c.S0 + 58u);
                    c.V0 = c.V0 + c.V1;
                    pm.WriteU16(c.V0 + 8u, (ushort)c.A0);
                    label_00177cd0:
                    if (c.S2 != 0)
                    {
                        c.V0 = c.S3 << 1;
                    }
                    else
                    {
                        c.V0 = c.S3 << 1;
                        c.V0 = 262144u;
                        c.V0 = c.S1 & c.V0;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S3 << 1;
                            goto label_00177d00;
                        }

                        c.V0 = c.S3 << 1;
                    }

                    // Mask bit 0x40000 likewise overwrites the whole of offset 10 with the raw
                    // halfword at record+60.
                    c.V1 = 2147680256u;
                    c.V1 = pm.ReadU32(c.V1 + 13572u);
                    c.A0 = pm.ReadU16(c.S0 + 60u);
                    c.V0 = c.V0 + c.V1;
                    pm.WriteU16(c.V0 + 10u, (ushort)c.A0);
                    label_00177d00:
                    if (c.S2 != 0)
                    {
                        c.V0 = 65536u;
                    }
                    else
                    {
                        c.V0 = 65536u;
                        c.V0 = c.S1 & c.V0;
                        if (c.V0 == 0)
                        {
                            goto label_00177d18;
                        }
                    }

                    // Mask bit 0x10000 passes the voice's halfword index plus 7 and the word at
                    // record+32 to _spu_FsetRXXa.
                    c.A1 = pm.ReadU32(c.S0 + 32u);
                    c.A0 = c.S3 | 7u;
                    c.RA = 2147656924u;
                    _spu_FsetRXXa(c, m);
                    label_00177d18:
                    if (c.S2 != 0)
                    {
                        c.V0 = c.S1 & 1u;
                    }
                    else
                    {
                        c.V0 = c.S1 & 1u;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S1 & 4u;
                            goto label_00177e54;
                        }

                        c.V0 = c.S1 & 4u;
                        if (c.V0 == 0)
                        {
                            goto label_00177d7c;
                        }
                    }

                    // Mask bit 0x1 writes offset 0, and bit 0x4 decides whether the mode at
                    // record+12 is looked up. The mode is sign-extended and compared unsigned, so
                    // a negative mode or one of 8 or more takes the plain path with no mode bits.
                    c.V1 = (uint)(short)pm.ReadU16(c.S0 + 12u);
                    c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 << 2;
                    }
                    else
                    {
                        c.V0 = c.V1 << 2;
                        // For modes 0–7, a 32-bit word is read from a table of words in guest
                        // memory at a fixed address plus mode*4.
                        c.At = 2147549184u;
                        c.At = c.At + c.V0;
                        c.V0 = pm.ReadU32(c.At + 3444u);
                        b = c.V0;

                        // The table word is matched against known target addresses. Each match
                        // jumps to a block that sets A1 to 32768 plus n*4096, for n from 0 to 6,
                        // or to the plain path with A1=0.
                        switch (b)
                        {
                            case 2147656992u: goto label_16;
                            case 2147657000u: goto label_17;
                            case 2147657008u: goto label_18;
                            case 2147657016u: goto label_19;
                            case 2147657024u: goto label_20;
                            case 2147657032u: goto label_21;
                            case 2147657040u: goto label_22;
                            case 2147657048u: goto label_00177d7c;
                            case 2147657200u: goto label_27;
                            case 2147657208u: goto label_28;
                            case 2147657216u: goto label_29;
                            case 2147657224u: goto label_30;
                            case 2147657232u: goto label_31;
                            case 2147657240u: goto label_32;
                            case 2147657248u: goto label_33;
                            case 2147657256u: goto label_00177e98;
                            case 2147659268u: goto label_41;
                            case 2147659276u: goto label_42;
                            case 2147659284u: goto label_43;
                            case 2147659292u: goto label_44;
                            case 2147659300u: goto label_45;
                            case 2147659308u: goto label_46;
                            case 2147659316u: goto label_47;
                            case 2147659324u: goto label_48;
                            case 2147659468u: goto label_51;
                            case 2147659476u: goto label_52;
                            case 2147659484u: goto label_53;
                            case 2147659492u: goto label_54;
                            case 2147659500u: goto label_55;
                            case 2147659508u: goto label_56;
                            case 2147659516u: goto label_57;
                            case 2147659524u: goto label_58;
                        }
                        // A table word with no listed target is handed to Dispatcher.Call, and
                        // this method returns immediately after it.
                        Dispatcher.Call(c, m, c.V0);
                        return;

                        // Mode values for offset 0 sit in bits 12–15. The sequence 32768, 36864
                        // and onward sets the top bit plus a 3-bit selector.
                        label_16:
                        c.A1 = 32768u;
                        goto label_00177d8c;

                        label_17:
                        c.A1 = 36864u;
                        goto label_00177d8c;

                        label_18:
                        c.A1 = 40960u;
                        goto label_00177d8c;

                        label_19:
                        c.A1 = 45056u;
                        goto label_00177d8c;

                        label_20:
                        c.A1 = 49152u;
                        goto label_00177d8c;

                        label_21:
                        c.A1 = 53248u;
                        goto label_00177d8c;

                        label_22:
                        c.A1 = 57344u;
                        goto label_00177d8c;
                    }
                    // The plain path copies the halfword at record+8 unchanged, apart from the
                    // 0x7FFF mask applied at the write.
                    label_00177d7c:
                    c.S6 = pm.ReadU16(c.S0 + 8u);
                    c.A1 = 0u;
                    label_00177d8c:
                    if (c.A1 == 0)
                    {
                        c.V0 = c.S6 & 32767u;
                    }
                    else
                    {
                        c.V0 = c.S6 & 32767u;
                        // With mode bits present, the signed value at record+8 is clamped to the
                        // range 0–127. For example, 200 becomes 127 and -3 becomes 0.
                        c.A0 = (uint)(short)pm.ReadU16(c.S0 + 8u);
                        c.V0 = (uint)((int)c.A0 < 128 ? 1 : 0);

                        if (c.V0 != 0)
                        {
                            c.V1 = c.A0;
                        }
                        else
                        {
                            c.V1 = c.A0;
                            c.S6 = 127u;
                            goto label_25;
                        }

                        if ((int)c.A0 >= 0)
                        {
                            c.S6 = c.V1;
                        }
                        else
                        {
                            c.S6 = c.V1;
                            c.S6 = 0u;
                        }

                        label_25:
                        c.V0 = c.S6 & 32767u;
                    }

                    // Offset 0 receives the 15-bit value ORed with the mode bits. For example,
                    // mode 0x9000 with volume 200 writes 36864|127 = 36991.
                    c.V1 = c.S3 << 1;
                    c.A0 = 2147680256u;
                    c.A0 = pm.ReadU32(c.A0 + 13572u);
                    c.V0 = c.V0 | c.A1;
                    c.V1 = c.V1 + c.A0;
                    pm.WriteU16(c.V1, (ushort)c.V0);
                    label_00177e54:
                    if (c.S2 != 0)
                    {
                        c.V0 = c.S1 & 2u;
                    }
                    else
                    {
                        c.V0 = c.S1 & 2u;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S1 & 8u;
                            goto label_00177c4c;
                        }

                        c.V0 = c.S1 & 8u;
                        if (c.V0 == 0)
                        {
                            goto label_00177e98;
                        }
                    }

                    // Mask bits 0x2 and 0x8 do the same for offset 2, using the mode at record+14,
                    // the value at record+10 and a second jump table. When 0x2 is clear, control
                    // goes straight to the counter increment, because this is the last attribute.
                    c.V1 = (uint)(short)pm.ReadU16(c.S0 + 14u);
                    c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 << 2;
                        goto label_00177e98;
                    }
                    c.V0 = c.V1 << 2;
                    c.At = 2147549184u;
                    c.At = c.At + c.V0;
                    // The second table starts 32 bytes after the first. Its matching targets feed
                    // A1 into label_35 instead of label_00177d8c.
                    c.V0 = pm.ReadU32(c.At + 3476u);
                    b = c.V0;

                    switch (b)
                    {
                        case 2147657200u: goto label_27;
                        case 2147657208u: goto label_28;
                        case 2147657216u: goto label_29;
                        case 2147657224u: goto label_30;
                        case 2147657232u: goto label_31;
                        case 2147657240u: goto label_32;
                        case 2147657248u: goto label_33;
                        case 2147657256u: goto label_00177e98;
                        case 2147659268u: goto label_41;
                        case 2147659276u: goto label_42;
                        case 2147659284u: goto label_43;
                        case 2147659292u: goto label_44;
                        case 2147659300u: goto label_45;
                        case 2147659308u: goto label_46;
                        case 2147659316u: goto label_47;
                        case 2147659324u: goto label_48;
                        case 2147659468u: goto label_51;
                        case 2147659476u: goto label_52;
                        case 2147659484u: goto label_53;
                        case 2147659492u: goto label_54;
                        case 2147659500u: goto label_55;
                        case 2147659508u: goto label_56;
                        case 2147659516u: goto label_57;
                        case 2147659524u: goto label_58;
                    }
                    // As above, an unlisted table word ends this method through Dispatcher.Call.
                    Dispatcher.Call(c, m, c.V0);
                    return;

                    label_27:
                    c.A1 = 32768u;
                    goto label_35;

                    label_28:
                    c.A1 = 36864u;
                    goto label_35;

                    label_29:
                    c.A1 = 40960u;
                    goto label_35;

                    label_30:
                    c.A1 = 45056u;
                    goto label_35;

                    label_31:
                    c.A1 = 49152u;
                    goto label_35;

                    label_32:
                    c.A1 = 53248u;
                    goto label_35;

                    label_33:
                    c.A1 = 57344u;
                    goto label_35;

                    // Without mode bits, the right value at record+10 is written as read, with the
                    // top bit masked off.
                    label_00177e98:
                    c.S5 = pm.ReadU16(c.S0 + 10u);
                    c.A1 = 0u;
                    label_35:
                    if (c.A1 == 0)
                    {
                        c.V0 = c.S5 & 32767u;
                    }
                    else
                    {
                        c.V0 = c.S5 & 32767u;
                        // This clamp to 0–127 mirrors the one used for offset 0, but for the value
                        // at record+10.
                        c.A0 = (uint)(short)pm.ReadU16(c.S0 + 10u);
                        c.V0 = (uint)((int)c.A0 < 128 ? 1 : 0);

                        if (c.V0 != 0)
                        {
                            c.V1 = c.A0;
                        }
                        else
                        {
                            c.V1 = c.A0;
                            c.S5 = 127u;
                            goto label_36;
                        }

                        if ((int)c.A0 >= 0)
                        {
                            c.S5 = c.V1;
                        }
                        else
                        {
                            c.S5 = c.V1;
                            c.S5 = 0u;
                        }

                        label_36:
                        c.V0 = c.S5 & 32767u;
                    }

                    // The write goes to offset 2 of the same 16-byte block.
                    c.V1 = c.S3 << 1;
                    c.A0 = 2147680256u;
                    c.A0 = pm.ReadU32(c.A0 + 13572u);
                    c.V0 = c.V0 | c.A1;
                    c.V1 = c.V1 + c.A0;
                    pm.WriteU16(c.V1 + 2u, (ushort)c.V0);
                }
                label_00177c4c:
                c.S4 = c.S4 + 1u;
                c.V0 = (uint)((int)c.S4 < (int)c.S7 ? 1 : 0);

                if (c.V0 == 0)
                {
                    break;
                }

                c.V0 = 1u;
            }

            c.V0 = 1u;
        }

        // When the caller's A3 flag is zero, a short wait loop runs before returning 0. A nonzero
        // flag returns 0 at once.
        if (c.FP != 0)
        {
            c.V0 = 0;
        }
        else
        {
            c.V0 = 0;
            c.V0 = 1u;
            // Stack slot 20 holds a value multiplied by 13 on each pass (v*2+v, then *4, then +v),
            // and slot 16 counts passes up to 2. Starting from 1 this gives 13, then 169, and the
            // product is not read afterwards.
            pm.WriteU32(c.SP + 20u, c.V0);
            pm.WriteU32(c.SP + 16u, 0);
            goto label_001778d0;

            label_001778c8:
            Interrupts.Poll(c, m);
            c.V1 = pm.ReadU32(c.SP + 20u);
            // Each pass also polls interrupts, so the wait does not block them.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            pm.WriteU32(c.SP + 20u, c.V0);
            c.V0 = pm.ReadU32(c.SP + 16u);
            c.V0 = c.V0 + 1u;
            pm.WriteU32(c.SP + 16u, c.V0);
            c.V0 = pm.ReadU32(c.SP + 16u);
            label_001778d0:
            c.V0 = pm.ReadU32(c.SP + 16u);
            c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0;
                goto label_001778c8;
            }
            // Both the nonzero-flag path and the wait path finish with V0 = 0 as the success
            // result.
            c.V0 = 0;
        }

        label_00177500:
        c.RA = pm.ReadU32(c.SP + 76u);
        c.FP = pm.ReadU32(c.SP + 72u);
        c.S7 = pm.ReadU32(c.SP + 68u);
        c.S6 = pm.ReadU32(c.SP + 64u);
        c.S5 = pm.ReadU32(c.SP + 60u);
        c.S4 = pm.ReadU32(c.SP + 56u);
        c.S3 = pm.ReadU32(c.SP + 52u);
        c.S2 = pm.ReadU32(c.SP + 48u);
        c.S1 = pm.ReadU32(c.SP + 44u);
        c.S0 = pm.ReadU32(c.SP + 40u);

        c.SP = c.SP + 80u;
        return;

        // Blocks from here on are reached only as targets of the switch statements above. They
        // read their record from A0 and the mask from T1, with T2 as the write-everything flag,
        // and they write fixed offsets from the global pointer rather than a per-voice block.
        label_41:
        c.A1 = 32768u;
        goto label_49;

        label_42:
        c.A1 = 36864u;
        goto label_49;

        label_43:
        c.A1 = 40960u;
        goto label_49;

        label_44:
        c.A1 = 45056u;
        goto label_49;

        label_45:
        c.A1 = 49152u;
        goto label_49;

        label_46:
        c.A1 = 53248u;
        goto label_49;

        label_47:
        c.A1 = 57344u;
        goto label_49;

        // With no mode bits, the halfword at A0+4 is used unchanged. Otherwise the signed value
        // there is clamped to 0–127, as in the per-voice volume steps.
        label_48:
        c.A2 = pm.ReadU16(c.A0 + 4u);
        c.A1 = 0u;
        label_49:
        if (c.A1 == 0)
        {
            c.V0 = c.A2 & 32767u;
        }
        else
        {
            c.V0 = c.A2 & 32767u;
            c.A3 = (uint)(short)pm.ReadU16(c.A0 + 4u);
            c.V0 = (uint)((int)c.A3 < 128 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V1 = c.A3;
            }
            else
            {
                c.V1 = c.A3;
                c.A2 = 127u;
                goto label_50;
            }

            if ((int)c.A3 >= 0)
            {
                c.A2 = c.V1;
            }
            else
            {
                c.A2 = c.V1;
                c.A2 = 0u;
            }

            label_50:
            c.V0 = c.A2 & 32767u;
        }

        // The result ORed with the mode bits is written to pointer+384.
        c.V1 = 2147680256u;
        c.V1 = pm.ReadU32(c.V1 + 13572u);
        c.V0 = c.V0 | c.A1;
        pm.WriteU16(c.V1 + 384u, (ushort)c.V0);
        // Mask bits 0x2 and 0x8 of T1 handle pointer+386, using the mode at A0+10 and a table 96
        // bytes after the first one. Modes of 8 or more, or negative, fall to the plain path.
        if (c.T2 != 0)
        {
            c.V0 = c.T1 & 2u;
        }
        else
        {
            c.V0 = c.T1 & 2u;
            if (c.V0 == 0)
            {
                c.V0 = c.T1 & 8u;
                goto label_61;
            }

            c.V0 = c.T1 & 8u;
            if (c.V0 == 0)
            {
                goto label_58;
            }
        }

        c.V1 = (uint)(short)pm.ReadU16(c.A0 + 10u);
        c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto label_58;
        }

        c.V0 = c.V1 << 2;
        // A matching target again selects A1 from 32768 to 57344, an unmatched word is dispatched
        // and the method returns, and the 0x8000 family of labels feeds label_59.
        c.At = 2147549184u;
        c.At = c.At + c.V0;
        c.V0 = pm.ReadU32(c.At + 3540u);
        b = c.V0;

        switch (b)
        {
            case 2147659468u: goto label_51;
            case 2147659476u: goto label_52;
            case 2147659484u: goto label_53;
            case 2147659492u: goto label_54;
            case 2147659500u: goto label_55;
            case 2147659508u: goto label_56;
            case 2147659516u: goto label_57;
            case 2147659524u: goto label_58;
        }
        Dispatcher.Call(c, m, c.V0);
        return;

        label_51:
        c.A1 = 32768u;
        goto label_59;

        label_52:
        c.A1 = 36864u;
        goto label_59;

        label_53:
        c.A1 = 40960u;
        goto label_59;

        label_54:
        c.A1 = 45056u;
        goto label_59;

        label_55:
        c.A1 = 49152u;
        goto label_59;

        label_56:
        c.A1 = 53248u;
        goto label_59;

        label_57:
        c.A1 = 57344u;
        goto label_59;

        // The plain path uses the halfword at A0+6, and the clamped path limits the same value to
        // 0–127 before the write to pointer+386.
        label_58:
        c.T0 = pm.ReadU16(c.A0 + 6u);
        c.A1 = 0u;
        label_59:
        if (c.A1 == 0)
        {
            c.V0 = c.T0 & 32767u;
        }
        else
        {
            c.V0 = c.T0 & 32767u;
            c.A2 = (uint)(short)pm.ReadU16(c.A0 + 6u);
            c.V0 = (uint)((int)c.A2 < 128 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V1 = c.A2;
            }
            else
            {
                c.V1 = c.A2;
                c.T0 = 127u;
                goto label_60;
            }

            if ((int)c.A2 >= 0)
            {
                c.T0 = c.V1;
            }
            else
            {
                c.T0 = c.V1;
                c.T0 = 0u;
            }

            label_60:
            c.V0 = c.T0 & 32767u;
        }

        c.V1 = 2147680256u;
        c.V1 = pm.ReadU32(c.V1 + 13572u);
        c.V0 = c.V0 | c.A1;
        pm.WriteU16(c.V1 + 386u, (ushort)c.V0);
        label_61:
        if (c.T2 != 0)
        {
            c.V0 = c.T1 & 64u;
        }
        else
        {
            c.V0 = c.T1 & 64u;
            if (c.V0 == 0)
            {
                goto label_62;
            }
        }

        // Mask bits 0x40 and 0x80 copy the halfwords at A0+16 and A0+18 unchanged to pointer+432
        // and pointer+434.
        c.V1 = 2147680256u;
        c.V1 = pm.ReadU32(c.V1 + 13572u);
        c.V0 = pm.ReadU16(c.A0 + 16u);
        pm.WriteU16(c.V1 + 432u, (ushort)c.V0);
        label_62:
        if (c.T2 != 0)
        {
            c.V0 = c.T1 & 128u;
        }
        else
        {
            c.V0 = c.T1 & 128u;
            if (c.V0 == 0)
            {
                goto label_63;
            }
        }

        c.V1 = 2147680256u;
        c.V1 = pm.ReadU32(c.V1 + 13572u);
        c.V0 = pm.ReadU16(c.A0 + 18u);
        pm.WriteU16(c.V1 + 434u, (ushort)c.V0);
        label_63:
        if (c.T2 != 0)
        {
            c.V0 = c.T1 & 256u;
        }
        else
        {
            c.V0 = c.T1 & 256u;
            if (c.V0 == 0)
            {
                goto label_64;
            }
        }

        // Mask bit 0x100 sets bit 2 of the halfword at pointer+426 when the word at A0+20 is
        // nonzero and clears it when the word is zero. The other bits are kept by
        // read-modify-write.
        c.V0 = pm.ReadU32(c.A0 + 20u);
        if (c.V0 == 0)
        {
            c.V0 = 2147680256u;
            c.V0 = pm.ReadU32(c.V0 + 13572u);
            c.V1 = pm.ReadU16(c.V0 + 426u);
            c.V1 = c.V1 & 65531u;
        }
        else
        {
            c.V0 = 2147680256u;
            c.V0 = pm.ReadU32(c.V0 + 13572u);
            c.V1 = pm.ReadU16(c.V0 + 426u);
            c.V1 = c.V1 | 4u;
        }

        pm.WriteU16(c.V0 + 426u, (ushort)c.V1);
        label_64:
        if (c.T2 != 0)
        {
            c.V0 = c.T1 & 512u;
        }
        else
        {
            c.V0 = c.T1 & 512u;
            if (c.V0 == 0)
            {
                goto label_65;
            }
        }

        // Mask bit 0x200 sets or clears bit 0 of pointer+426 according to the word at A0+24.
        c.V0 = pm.ReadU32(c.A0 + 24u);
        if (c.V0 == 0)
        {
            c.V0 = 2147680256u;
            c.V0 = pm.ReadU32(c.V0 + 13572u);
            c.V1 = pm.ReadU16(c.V0 + 426u);
            c.V1 = c.V1 & 65534u;
        }
        else
        {
            c.V0 = 2147680256u;
            c.V0 = pm.ReadU32(c.V0 + 13572u);
            c.V1 = pm.ReadU16(c.V0 + 426u);
            c.V1 = c.V1 | 1u;
        }

        pm.WriteU16(c.V0 + 426u, (ushort)c.V1);
        label_65:
        if (c.T2 != 0)
        {
            c.V0 = c.T1 & 1024u;
        }
        else
        {
            c.V0 = c.T1 & 1024u;
            if (c.V0 == 0)
            {
                goto label_66;
            }
        }

        // Mask bits 0x400 and 0x800 copy the halfwords at A0+28 and A0+30 unchanged to pointer+436
        // and pointer+438.
        c.V1 = 2147680256u;
        c.V1 = pm.ReadU32(c.V1 + 13572u);
        c.V0 = pm.ReadU16(c.A0 + 28u);
        pm.WriteU16(c.V1 + 436u, (ushort)c.V0);
        label_66:
        if (c.T2 != 0)
        {
            c.V0 = c.T1 & 2048u;
        }
        else
        {
            c.V0 = c.T1 & 2048u;
            if (c.V0 == 0)
            {
                goto label_67;
            }
        }

        c.V1 = 2147680256u;
        c.V1 = pm.ReadU32(c.V1 + 13572u);
        c.V0 = pm.ReadU16(c.A0 + 30u);
        pm.WriteU16(c.V1 + 438u, (ushort)c.V0);
        label_67:
        if (c.T2 != 0)
        {
            c.V0 = c.T1 & 4096u;
        }
        else
        {
            c.V0 = c.T1 & 4096u;
            if (c.V0 == 0)
            {
                goto label_68;
            }
        }

        // Mask bit 0x1000 sets or clears bit 3 of pointer+426 according to the word at A0+32.
        c.V0 = pm.ReadU32(c.A0 + 32u);
        if (c.V0 == 0)
        {
            c.V0 = 2147680256u;
            c.V0 = pm.ReadU32(c.V0 + 13572u);
            c.V1 = pm.ReadU16(c.V0 + 426u);
            c.V1 = c.V1 & 65527u;
        }
        else
        {
            c.V0 = 2147680256u;
            c.V0 = pm.ReadU32(c.V0 + 13572u);
            c.V1 = pm.ReadU16(c.V0 + 426u);
            c.V1 = c.V1 | 8u;
        }

        pm.WriteU16(c.V0 + 426u, (ushort)c.V1);
        label_68:
        if (c.T2 != 0)
        {
            c.V0 = c.T1 & 8192u;
        }
        else
        {
            c.V0 = c.T1 & 8192u;
            if (c.V0 == 0)
            {
                goto label_69;
            }
        }

        // Mask bit 0x2000 sets or clears bit 1 of pointer+426 according to the word at A0+36.
        c.V0 = pm.ReadU32(c.A0 + 36u);
        if (c.V0 == 0)
        {
            c.V0 = 2147680256u;
            c.V0 = pm.ReadU32(c.V0 + 13572u);
            c.V1 = pm.ReadU16(c.V0 + 426u);
            c.V1 = c.V1 & 65533u;
        }
        else
        {
            c.V0 = 2147680256u;
            c.V0 = pm.ReadU32(c.V0 + 13572u);
            c.V1 = pm.ReadU16(c.V0 + 426u);
            c.V1 = c.V1 | 2u;
        }

        pm.WriteU16(c.V0 + 426u, (ushort)c.V1);
        // This path ends by adding 16 to SP and leaving the method.
        label_69:
        c.SP = c.SP + 16u;
    }
}
