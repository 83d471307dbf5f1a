/*
 * SPU helpers that run guest routines on a CpuContext register file and PSMemory, taking arguments
 * in A0–A3 and returning results in V0. SpuGetVoiceAttr picks a voice from a caller record's mask
 * and fills that record from a per-voice block whose base pointer sits at 0x80033504. SpuRead,
 * SpuWrite and SpuWritePartly clamp a byte count, call _spu_read or _spu_write, and may clear the
 * word at 0x80033534. SpuWritePartly and SpuSetTransferStartAddr keep the next transfer address in
 * the halfword at 0x80033500. SpuIsTransferCompleted checks the mode stored by SpuSetTransferMode
 * and the 0x80033534 word before polling TestEvent.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled
{
    public static partial class SoTN_main
    {
        /// <summary>
        /// A0 points at a caller record whose first word is a voice mask. Only bits 0–23 are
        /// tested, and the lowest set bit picks the voice. The record is then filled at offsets 8
        /// through 61 with that voice's decoded values. If none of bits 0–23 is set, the method
        /// returns and the record is left untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void SpuGetVoiceAttr(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The 32-byte frame saves S0, S1, S2 and RA. S0 keeps the record pointer for the whole
            // method, and S1 starts at -1, meaning no voice has been found yet.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = uint.MaxValue;
            c.V1 = 0u;
            c.A1 = 1u;
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 24u, c.S2);
            c.A0 = a.ReadU32(c.S0);
            // Tests 1<<V1 against the mask for V1 = 0..23 and stops at the first hit. For a mask
            // of 0x30, bits 0–3 miss and bit 4 hits, so S1 becomes 4. Bits 24–31 are never
            // examined.
            c.V0 = c.A1 << (int)(c.V1 & 31);
            while (true)
            {
                // Polling on each pass lets pending interrupts run while the scan loops.
                Interrupts.Poll(c, m);
                c.V0 = c.V0 & c.A0;
                if (c.V0 != 0u)
                {
                    goto L1;
                }
                c.V1 = c.V1 + 1u;
                c.V0 = (uint)((int)c.V1 < 24 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = c.A1 << (int)(c.V1 & 31);
            }
            c.V0 = c.A1 << (int)(c.V1 & 31);
        L0:
            Interrupts.Poll(c, m);
            // S1 still holding -1 means no bit in 0–23 was set, so control jumps straight to the
            // epilogue without writing anything.
            c.V0 = uint.MaxValue;
            if (c.S1 == c.V0)
            {
                c.A1 = 0u;
                goto L23;
            }
            c.A1 = 0u;
            // Each voice uses 16 bytes from the base pointer, so voice 4 starts at base+64, and
            // its first two halfwords are the two volume words. T0 = voice*2 and S2 = voice*8 are
            // kept so that later doubling gives voice*4 and voice*16 offsets.
            c.V1 = c.S1 << 4;
            c.V0 = 2147680256u;
            c.V0 = a.ReadU32(c.V0 + 13572u);
            c.T0 = c.S1 << 1;
            c.V1 = c.V1 + c.V0;
            c.A2 = a.ReadU16(c.V1);
            c.A3 = a.ReadU16(c.V1 + 2u);
            // When bit 15 is clear, the volume is a plain value with mode 0. A2 skips the 0xFFF
            // mask here and keeps all 15 bits for the sign step at L20.
            c.V0 = c.A2 & 32768u;
            if (c.V0 == 0u)
            {
                c.S2 = c.S1 << 3;
                goto L12;
            }
            c.S2 = c.S1 << 3;
            // When bit 15 is set, the top nibble selects the mode in A1 through a comparison tree:
            // 0x8000→1, 0x9000→2, 0xA000→3, 0xB000→4, 0xC000→5, 0xD000→6, and 0xE000 or 0xF000→7.
            // The low 12 bits are kept as the value. For example, 0xA123 gives mode 3 and value
            // 0x123.
            c.V1 = c.A2 & 61440u;
            c.V0 = 45056u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                goto L7;
            }
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 53248u;
                goto L3;
            }
            c.V0 = 53248u;
            c.V0 = 36864u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                goto L5;
            }
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 40960u;
                goto L2;
            }
            c.V0 = 40960u;
            c.V0 = 32768u;
            if (c.V1 == c.V0)
            {
                goto L4;
            }
            c.A2 = c.A2 & 4095u;
            goto L12;
        // Records the voice found by the scan and re-enters the decoding at L0.
        L1:
            c.S1 = c.V1;
            goto L0;
        L2:
            if (c.V1 == c.V0)
            {
                goto L6;
            }
            c.A2 = c.A2 & 4095u;
            goto L12;
        L3:
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                goto L9;
            }
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 57344u;
            }
            else
            {
                c.V0 = 57344u;
                c.V0 = 49152u;
                if (c.V1 == c.V0)
                {
                    goto L8;
                }
                c.A2 = c.A2 & 4095u;
                goto L12;
            }
            if (c.V1 == c.V0)
            {
                c.V0 = 61440u;
                goto L10;
            }
            c.V0 = 61440u;
            if (c.V1 == c.V0)
            {
                goto L10;
            }
            c.A2 = c.A2 & 4095u;
            goto L12;
        L4:
            c.A1 = 1u;
            goto L11;
        L5:
            c.A1 = 2u;
            goto L11;
        L6:
            c.A1 = 3u;
            goto L11;
        L7:
            c.A1 = 4u;
            goto L11;
        L8:
            c.A1 = 5u;
            goto L11;
        L9:
            c.A1 = 6u;
            goto L11;
        L10:
            c.A1 = 7u;
        // Shared tail for every mode case: the value keeps only its low 12 bits.
        L11:
            c.A2 = c.A2 & 4095u;
        L12:
            c.V0 = c.A3 & 32768u;
            if (c.V0 == 0u)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                c.V1 = c.A3 & 61440u;
                c.V0 = 45056u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 53248u;
                    }
                    else
                    {
                        c.V0 = 53248u;
                        c.V0 = 36864u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                            goto L14;
                        }
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 40960u;
                        }
                        else
                        {
                            c.V0 = 40960u;
                            c.V0 = 32768u;
                            if (c.V1 == c.V0)
                            {
                                goto L13;
                            }
                            c.A3 = c.A3 & 4095u;
                            goto L20;
                        }
                        if (c.V1 == c.V0)
                        {
                            goto L15;
                        }
                        c.A3 = c.A3 & 4095u;
                        goto L20;
                    }
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        goto L17;
                    }
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 57344u;
                    }
                    else
                    {
                        c.V0 = 57344u;
                        c.V0 = 49152u;
                        if (c.V1 == c.V0)
                        {
                            goto L16;
                        }
                        c.A3 = c.A3 & 4095u;
                        goto L20;
                    }
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 61440u;
                        goto L18;
                    }
                    c.V0 = 61440u;
                    if (c.V1 == c.V0)
                    {
                        goto L18;
                    }
                    c.A3 = c.A3 & 4095u;
                    goto L20;
                L13:
                    c.A0 = 1u;
                    goto L19;
                L14:
                    c.A0 = 2u;
                    goto L19;
                L15:
                    c.A0 = 3u;
                    goto L19;
                }
                c.A0 = 4u;
                goto L19;
            L16:
                c.A0 = 5u;
                goto L19;
            L17:
                c.A0 = 6u;
                goto L19;
            L18:
                c.A0 = 7u;
            L19:
                c.A3 = c.A3 & 4095u;
            }
        L20:
            c.V1 = c.A2 & 65535u;
            c.V0 = (uint)(c.V1 < 16384u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 32768u;
            }
            else
            {
                c.V0 = 32768u;
                a.WriteU16(c.S0 + 8u, (ushort)c.A2);
                goto L21;
            }
            c.V0 = c.V1 - c.V0;
            a.WriteU16(c.S0 + 8u, (ushort)c.V0);
        L21:
            c.V1 = c.A3 & 65535u;
            c.V0 = (uint)(c.V1 < 16384u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 32768u;
            }
            else
            {
                c.V0 = 32768u;
                a.WriteU16(c.S0 + 10u, (ushort)c.A3);
                goto L22;
            }
            c.V0 = c.V1 - c.V0;
            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
        L22:
            a.WriteU16(c.S0 + 14u, (ushort)c.A0);
            c.A0 = 2147680256u;
            c.A0 = a.ReadU32(c.A0 + 13572u);
            // V0 becomes voice*4. The two halfwords at base+512+voice*4 and base+514+voice*4 go to
            // +16 and +18.
            c.V0 = c.T0 << 1;
            a.WriteU16(c.S0 + 12u, (ushort)c.A1);
            c.V0 = c.V0 + c.A0;
            c.V1 = a.ReadU16(c.V0 + 512u);
            a.WriteU16(c.S0 + 16u, (ushort)c.V1);
            c.V0 = a.ReadU16(c.V0 + 514u);
            a.WriteU16(c.S0 + 18u, (ushort)c.V0);
            // The halfword at the voice block's +4 is stored at +20 and then read back as the
            // third argument to _spu_pitch2note.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = a.ReadU16(c.V0 + 4u);
            c.V1 = 2147680256u;
            c.V1 = c.V1 + 12480u;
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            // The table at 0x800330C0 holds one halfword per voice. A0 gets that halfword shifted
            // right by 8, and A1 gets the byte at the same address.
            c.V0 = c.S1 << 1;
            c.V0 = c.V0 + c.V1;
            c.A0 = a.ReadU16(c.V0);
            c.A1 = a.ReadU8(c.V0);
            c.A2 = a.ReadU16(c.S0 + 20u);
            c.A0 = c.A0 >> 8;
            c.RA = 2147658204u;
            _spu_pitch2note(c, m);
            // The result is tested as a signed value, so a negative note is stored as 0 at +22.
            if ((int)c.V0 >= 0)
            {
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            }
            else
            {
                a.WriteU16(c.S0 + 22u, (ushort)0);
            }
            c.V0 = c.S1 << 1;
            c.At = 2147680256u;
            c.At = c.At + c.V0;
            // The whole table halfword for this voice is copied to +24.
            c.V0 = a.ReadU16(c.At + 12480u);
            c.V1 = c.S2 << 1;
            a.WriteU16(c.S0 + 24u, (ushort)c.V0);
            c.V0 = 2147680256u;
            c.V0 = a.ReadU32(c.V0 + 13572u);
            c.A0 = 2147680256u;
            // The word at 0x80033528 is a shift count for the two address fields: the halfwords at
            // the voice block's +6 and +14 become 32-bit values at +28 and +32. For example,
            // 0x0200 with a shift of 3 gives 0x1000. The halfword at +12 goes to +26 unshifted.
            c.A0 = a.ReadU32(c.A0 + 13608u);
            c.V1 = c.V1 + c.V0;
            c.V0 = a.ReadU16(c.V1 + 12u);
            a.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 + 6u);
            c.V0 = c.V0 << (int)(c.A0 & 31);
            a.WriteU32(c.S0 + 28u, c.V0);
            c.V0 = a.ReadU16(c.V1 + 14u);
            c.V0 = c.V0 << (int)(c.A0 & 31);
            a.WriteU32(c.S0 + 32u, c.V0);
            // A0 and V1 hold the halfwords at the voice block's +8 and +10; every remaining field
            // is cut from these two words.
            c.A0 = a.ReadU16(c.V1 + 8u);
            c.V1 = a.ReadU16(c.V1 + 10u);
            // Bit 7 of A0 picks 5 when set and 1 when clear for the word at +36.
            c.V0 = c.A0 & 128u;
            if (c.V0 != 0u)
            {
                c.V0 = 5u;
            }
            else
            {
                c.V0 = 5u;
                c.V0 = 1u;
            }
            a.WriteU32(c.S0 + 36u, c.V0);
            c.V0 = c.V1 & 768u;
            if (c.V0 != 0u)
            {
                c.V0 = 7u;
            }
            else
            {
                c.V0 = 7u;
                c.V0 = c.V1 & 512u;
                if (c.V0 != 0u)
                {
                    c.V0 = 5u;
                }
                else
                {
                    c.V0 = 5u;
                    c.V0 = c.V1 & 256u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        c.V0 = 1u;
                    }
                }
            }
            a.WriteU32(c.S0 + 40u, c.V0);
            // Bit 5 of V1 picks 7 when set and 3 when clear for the word at +44.
            c.V0 = c.V1 & 32u;
            if (c.V0 != 0u)
            {
                c.V0 = 7u;
            }
            else
            {
                c.V0 = 7u;
                c.V0 = 3u;
            }
            a.WriteU32(c.S0 + 44u, c.V0);
            // A0 bits 8–15 go to +48, bits 4–7 to +50 and bits 0–3 to +56. For example, 0x8F3A
            // splits into 0x8F, 0x3 and 0xA.
            c.V0 = c.A0 >> 8;
            a.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.V0 = c.A0 & 240u;
            c.V0 = c.V0 >> 4;
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            // Shifting a 16-bit value right by 6 and masking with 0xFCFF leaves bits 6–13 of V1
            // for +52; bits 0–4 go to +54.
            c.V0 = c.V1 >> 6;
            c.V0 = c.V0 & 64767u;
            a.WriteU16(c.S0 + 52u, (ushort)c.V0);
            c.V0 = c.V1 & 31u;
            a.WriteU16(c.S0 + 54u, (ushort)c.V0);
            c.V0 = c.A0 & 15u;
            a.WriteU16(c.S0 + 56u, (ushort)c.V0);
            // The two raw words are also kept unchanged at +58 and +60.
            a.WriteU16(c.S0 + 58u, (ushort)c.A0);
            a.WriteU16(c.S0 + 60u, (ushort)c.V1);
        L23:
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Clamps the byte count in A1 to 0x7F000, passes A0 unchanged with the clamped count to
        /// _spu_read, and returns the clamped count in V0. A request of 0x80000 becomes 0x7F000.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void SpuRead(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A1;
            // 0x70000|0xF000 builds the 0x7F000 limit. The comparison is unsigned, so counts with
            // the top bit set are clamped too. RA is saved in both arms.
            c.V0 = 458752u;
            c.V0 = c.V0 | 61440u;
            c.V0 = (uint)(c.V0 < c.S0 ? 1 : 0);
            if (c.V0 == 0u)
            {
                a.WriteU32(c.SP + 20u, c.RA);
            }
            else
            {
                a.WriteU32(c.SP + 20u, c.RA);
                c.S0 = 458752u;
                c.S0 = c.S0 | 61440u;
            }
            c.A1 = c.S0;
            c.RA = 2147658536u;
            _spu_read(c, m);
            // When the word at 0x80033538 is zero, the word at 0x80033534 is cleared, and
            // _spu_getInTransfer then returns 1. A nonzero word leaves it alone.
            c.V0 = 2147680256u;
            c.V0 = a.ReadU32(c.V0 + 13624u);
            if (c.V0 != 0u)
            {
                c.V0 = c.S0;
            }
            else
            {
                c.V0 = c.S0;
                c.At = 2147680256u;
                a.WriteU32(c.At + 13620u, 0u);
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Same flow as SpuRead, but the clamped count goes to _spu_write.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void SpuWrite(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A1;
            c.V0 = 458752u;
            c.V0 = c.V0 | 61440u;
            c.V0 = (uint)(c.V0 < c.S0 ? 1 : 0);
            if (c.V0 == 0u)
            {
                a.WriteU32(c.SP + 20u, c.RA);
            }
            else
            {
                a.WriteU32(c.SP + 20u, c.RA);
                c.S0 = 458752u;
                c.S0 = c.S0 | 61440u;
            }
            c.A1 = c.S0;
            c.RA = 2147658632u;
            _spu_write(c, m);
            c.V0 = 2147680256u;
            c.V0 = a.ReadU32(c.V0 + 13624u);
            if (c.V0 != 0u)
            {
                c.V0 = c.S0;
            }
            else
            {
                c.V0 = c.S0;
                c.At = 2147680256u;
                a.WriteU32(c.At + 13620u, 0u);
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Calls _spu_FsetRXXa with -1 in A0 and the given address in A1, and keeps the low 16 bits
        /// of its V0 in the halfword at 0x80033500, which SpuWritePartly reads back. The caller's
        /// address is returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void SpuSetTransferStartAddr(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = uint.MaxValue;
            a.WriteU32(c.SP + 20u, c.RA);
            c.A1 = c.S0;
            c.RA = 2147658708u;
            _spu_FsetRXXa(c, m);
            c.At = 2147680256u;
            a.WriteU16(c.At + 13568u, (ushort)c.V0);
            c.V0 = c.S0;
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Stores the raw mode from A0 at 0x8003309C and a flag at 0x8003351C. The flag is 1 only
        /// when A0 is exactly 1 and 0 for any other value, so A0 = 2 stores 2 and 0.
        /// SpuIsTransferCompleted returns 1 at once whenever the stored mode is 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void SpuSetTransferMode(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            if (c.A0 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.A0 != c.V0)
                {
                    c.V0 = 0u;
                    goto L0;
                }
                c.V0 = 0u;
                c.V0 = 1u;
                goto L0;
            }
            c.V0 = 0u;
        L0:
            c.At = 2147680256u;
            a.WriteU32(c.At + 12444u, c.A0);
            c.At = 2147680256u;
            a.WriteU32(c.At + 13596u, c.V0);
        }

        /// <summary>
        /// Writes like SpuWrite, then moves the stored transfer address past the bytes just
        /// written, so that repeated calls continue from where the last one ended.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void SpuWritePartly(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A1;
            c.V0 = 458752u;
            c.V0 = c.V0 | 61440u;
            c.V0 = (uint)(c.V0 < c.S1 ? 1 : 0);
            a.WriteU32(c.SP + 24u, c.RA);
            if (c.V0 == 0u)
            {
                a.WriteU32(c.SP + 16u, c.S0);
            }
            else
            {
                a.WriteU32(c.SP + 16u, c.S0);
                c.S1 = 458752u;
                c.S1 = c.S1 | 61440u;
            }
            // The start address is the halfword at 0x80033500 shifted left by the count at
            // 0x80033528. It lives in S0, which is callee-saved, so it survives the _spu_write
            // call.
            c.S0 = 2147680256u;
            c.S0 = a.ReadU16(c.S0 + 13568u);
            c.V0 = 2147680256u;
            c.V0 = a.ReadU32(c.V0 + 13608u);
            c.A1 = c.S1;
            c.S0 = c.S0 << (int)(c.V0 & 31);
            c.RA = 2147658864u;
            _spu_write(c, m);
            c.A0 = uint.MaxValue;
            // The new address passed to _spu_FsetRXXa is start plus count. With a halfword of
            // 0x200, a shift of 3 and a count of 0x800, that gives 0x1000+0x800 = 0x1800. The
            // result replaces the stored halfword.
            c.A1 = c.S0 + c.S1;
            c.RA = 2147658876u;
            _spu_FsetRXXa(c, m);
            c.V1 = 2147680256u;
            c.V1 = a.ReadU32(c.V1 + 13624u);
            c.At = 2147680256u;
            a.WriteU16(c.At + 13568u, (ushort)c.V0);
            if (c.V1 != 0u)
            {
                c.V0 = c.S1;
            }
            else
            {
                c.V0 = c.S1;
                c.At = 2147680256u;
                a.WriteU32(c.At + 13620u, 0u);
            }
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Returns 1 at once when the mode at 0x8003309C is 1 or the word at 0x80033534 is 1.
        /// Otherwise it calls TestEvent with the word at 0x800330F0. With A0 == 1 it repeats until
        /// a nonzero result, then stores 1 at 0x80033534 and returns 1. With any other A0 it tests
        /// once: a result of 1 is stored and returned, and any other result, such as 0, is returned
        /// without storing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void SpuIsTransferCompleted(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147680256u;
            c.V0 = a.ReadU32(c.V0 + 12444u);
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = 1u;
            if (c.V0 == c.S0)
            {
                a.WriteU32(c.SP + 24u, c.RA);
            }
            else
            {
                a.WriteU32(c.SP + 24u, c.RA);
                c.V0 = 2147680256u;
                c.V0 = a.ReadU32(c.V0 + 13620u);
                if (c.V0 != c.S0)
                {
                    goto L0;
                }
            }
            c.V0 = 1u;
            goto L1;
        L0:
            c.A0 = 2147680256u;
            c.A0 = a.ReadU32(c.A0 + 12528u);
            c.RA = 2147659012u;
            TestEvent(c, m);
            // This is the wait path, taken when A0 is 1.
            if (c.S1 == c.S0)
            {
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    // Each pass polls interrupts, so handlers run while waiting. If TestEvent
                    // never returns nonzero, this loop does not end.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = 2147680256u;
                        c.A0 = a.ReadU32(c.A0 + 12528u);
                        c.RA = 2147659044u;
                        TestEvent(c, m);
                        if (c.V0 != 0u)
                        {
                            break;
                        }
                        c.V0 = 1u;
                    }
                    c.V0 = 1u;
                }
            }
            else if (c.V0 != c.S0)
            {
                goto L1;
            }
            // Stores 1 into the word that _spu_getInTransfer checks, so it reports 0 afterwards.
            c.At = 2147680256u;
            a.WriteU32(c.At + 13620u, c.V0);
        L1:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Dispatches guest vector 176 with 11 in T1 and leaves A0 as the argument. Callers read V0
        /// after it returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void TestEvent(CpuContext c, IMemory m)
        {
            c.T2 = 176u;
            c.T1 = 11u;
            Dispatcher.Call(c, m, c.T2);
        }

        /// <summary>
        /// The logic is inverted: A0 == 1 stores 0 at 0x80033534, and any other value stores 1. As
        /// a result, _spu_getInTransfer returns 1 only after a call with A0 == 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void _spu_setInTransfer(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 1u;
            if (c.A0 == c.V0)
            {
                c.At = 2147680256u;
                a.WriteU32(c.At + 13620u, 0u);
                return;
            }
            c.At = 2147680256u;
            a.WriteU32(c.At + 13620u, c.V0);
        }

        /// <summary>
        /// Returns 1 when the word at 0x80033534 is zero and 0 otherwise; an unsigned "less than 1"
        /// test is the same as a test for zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void _spu_getInTransfer(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147680256u;
            c.V0 = a.ReadU32(c.V0 + 13620u);
            c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
        }
    }
}
