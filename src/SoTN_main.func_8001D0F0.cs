/*
 * These methods drive sound hardware and sequence records through a CpuContext register set and a
 * PSMemory view: arguments arrive in A0–A3 and caller stack slots, results leave in V0, and saved
 * registers go to and come back from the frame at SP. The three SsSet* methods fill a mask word
 * and value fields in a stack block and hand its address to SpuSetCommonAttr. SsSeqOpen claims a
 * free bit in a slot mask, then calls _SsInitSoundSeq, which resets the record, parses the data
 * header and derives the timing fields at +110, +112 and +114. _SsSeqPlay later reads those fields
 * to decide, on each call, whether to call _SsGetSeqData. func_8001D0F0 waits on a status bit,
 * sets or clears a flag bit, and writes three words into a register block. Each wait loop calls
 * Interrupts.Poll once per pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_main {
    /// <summary>
    /// Writes S2, then S3 shifted left 16 and ORed with S4, then the stack argument at SP+72, into
    /// three consecutive words of the 16-byte block at 0x1F801080 + S0*16. Before that it waits for
    /// bit 0x1000000 of that block's third word to clear, and sets or clears bit S0 in a flag byte.
    /// S0, S2 and S3 are restored at the end from slots this method never writes, so the caller
    /// must have stored them there.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8001D0F0(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        ram.WriteU32(c.SP + 40, c.S4);
        c.S4 = c.A3;
        c.A0 = 0;
        // A1 = S0*16 is the block offset. 0x1F800000+4232 is 0x1F801088, so this read is offset 8
        // of block S0, the same word that receives S5 at the end. For example, S0=2 reads
        // 0x1F8010A8.
        c.A1 = (c.S0 << 4);
        c.V0 = 0x1000000;
        ram.WriteU32(c.SP + 48, c.RA);
        ram.WriteU32(c.SP + 44, c.S5);
        ram.WriteU32(c.SP + 28, c.S1);
        c.At = 0x1F800000;
        c.At = c.A1 + c.At;
        c.V1 = ram.ReadU32((uint)(c.At + 4232));
        // S5 and S1 come from the caller's stack arguments; only the low byte at SP+76 is used.
        c.S5 = ram.ReadU32(c.SP + 72);
        c.S1 = ram.ReadU8(c.SP + 76);
        c.V1 = c.V1 & c.V0;
        if (c.V1 == 0) {
            c.V0 = c.S1 & 0xFF;
        } else {
            c.V0 = c.S1 & 0xFF;
            c.A2 = 0x10000;
            c.V1 = 0x1000000;
            // Re-reads the word up to 0x10000 times while the bit stays set. A0 counts passes, and
            // reaching the limit jumps to the report path rather than aborting.
            while (true) {
                Interrupts.Poll(c, m);
                if (c.A0 == c.A2) {
                    goto L_80021018;
                }
                c.At = 0x1F800000;
                c.At = c.A1 + c.At;
                c.V0 = ram.ReadU32((uint)(c.At + 4232));
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.A0 + 1;
            }
            c.A0 = c.A0 + 1;
            c.V0 = c.S1 & 0xFF;
        }
    L_80021020: 
        Interrupts.Poll(c, m);
        c.A1 = 1;
        // If S1's low byte is 1, bit S0 is ORed into byte 2 of the structure that the word at
        // 0x80030000+11908 points to. Any other value goes to L_8002107C, which clears that bit
        // with an inverted mask.
        if (c.V0 != c.A1) {
            c.V0 = c.A1 << (int)(c.S0 & 0x1F);
            goto L_8002107C;
        }
        c.V0 = c.A1 << (int)(c.S0 & 0x1F);
        c.V1 = 0x80030000;
        c.V1 = ram.ReadU32((uint)(c.V1 + 11908));
        c.A0 = ram.ReadU8(c.V1 + 2);
        c.A0 = c.A0 | c.V0;
        goto L_80021098;
    // Timeout path: passes the last word read as printf's second argument, then carries on as
    // though the bit had cleared.
    L_80021018:
        c.At = 0x1F800000;
        c.At = c.A1 + c.At;
        c.A1 = ram.ReadU32((uint)(c.At + 4232));
        c.A0 = 0x80010000;
        c.A0 = c.A0 + 2536;
        c.RA = 2147602848;
        printf(c, m);
        c.V0 = c.S1 & 0xFF;
        goto L_80021020;
    L_8002107C: 
        c.V1 = 0x80030000;
        c.V1 = ram.ReadU32((uint)(c.V1 + 11908));
        c.A0 = ram.ReadU8(c.V1 + 2);
        c.V0 = ~(0 | c.V0);
        c.A0 = c.A0 & c.V0;
    L_80021098: 
        ram.WriteU8(c.V1 + 2, (byte)c.A0);
        c.V0 = 0x80030000;
        c.V0 = ram.ReadU32((uint)(c.V0 + 11908));
        // Reads the first word of the same structure into SP+16; nothing here uses it afterwards.
        c.V0 = ram.ReadU32((uint)c.V0);
        ram.WriteU32(c.SP + 16, c.V0);
        // Bit S0*4+3 is ORed into the word that 0x80030000+11904 points to before the block is
        // written. For example, S0=2 gives bit 11, mask 0x800.
        c.A2 = (c.S0 << 2);
        c.A2 = c.A2 + 3;
        c.V1 = 1;
        c.V1 = c.V1 << (int)(c.A2 & 0x1F);
        c.A1 = 0x1F800000;
        c.A1 = c.A1 | 0x1080;
        c.V0 = (c.S0 << 4);
        c.A1 = c.V0 + c.A1;
        c.A0 = 0x80030000;
        c.A0 = ram.ReadU32((uint)(c.A0 + 11904));
        c.V0 = c.S3 << 16;
        c.A2 = ram.ReadU32((uint)c.A0);
        c.V0 = c.V0 | c.S4;
        c.A2 = c.A2 | c.V1;
        ram.WriteU32(c.A0, c.A2);
        ram.WriteU32(c.A1, c.S2);
        c.A1 = c.A1 + 4;
        ram.WriteU32(c.A1, c.V0);
        c.V1 = 0x80030000;
        // Waits, with no pass limit, until bit 0x40 of the byte that 0x80030000+11880 points to is
        // set; only then is the third word written.
        c.V1 = ram.ReadU32((uint)(c.V1 + 11880));
        c.V0 = ram.ReadU8(c.V1);
        c.V0 = c.V0 & 0x40;
        if (c.V0 != 0) {
            c.A1 = c.A1 + 4;
        } else {
            c.A1 = c.A1 + 4;
            do {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU8(c.V1);
                c.V0 = c.V0 & 0x40;
            } while (c.V0 == 0);
        }
        // The third word gets S5 last, and its read-back is parked in SP+16 only.
        ram.WriteU32(c.A1, c.S5);
        c.V0 = ram.ReadU32(c.A1);
        ram.WriteU32(c.SP + 16, c.V0);
        c.RA = ram.ReadU32(c.SP + 48);
        c.S5 = ram.ReadU32(c.SP + 44);
        c.S4 = ram.ReadU32(c.SP + 40);
        c.S3 = ram.ReadU32(c.SP + 36);
        c.S2 = ram.ReadU32(c.SP + 32);
        c.S1 = ram.ReadU32(c.SP + 28);
        c.S0 = ram.ReadU32(c.SP + 24);
        c.SP = c.SP + 56;
    }

    /// <summary>
    /// Builds an attribute block at SP+16 with mask 3 and two halfwords, A0*129 and A1*129, each
    /// input first sign-extended from 16 bits, then passes its address to SpuSetCommonAttr. For
    /// example, 127 gives 16383 (0x3FFF) and 64 gives 8256. There is no clamping, so products
    /// beyond 16 bits are truncated by the halfword store.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SsSetMVol(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.SP = c.SP - 64;
        c.V0 = 3;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        ram.WriteU32(c.SP + 16, c.V0);
        // Computes x*129 as (x<<7)+x.
        c.V0 = (c.A0 << 7);
        c.V0 = c.V0 + c.A0;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        ram.WriteU16(c.SP + 20, (ushort)c.V0);
        c.V0 = (c.A1 << 7);
        c.V0 = c.V0 + c.A1;
        c.A0 = c.SP + 16;
        ram.WriteU32(c.SP + 56, c.RA);
        ram.WriteU16(c.SP + 22, (ushort)c.V0);
        c.RA = 2147603152;
        SpuSetCommonAttr(c, m);
        c.RA = ram.ReadU32(c.SP + 56);
        c.SP = c.SP + 64;
    }

    /// <summary>
    /// A0's low byte picks a group and A1's low byte picks one of two attributes; A2's low byte is
    /// the value. Group 0 with A1=0 stores mask 0x200 and the value at SP+40; group 0 with A1=1
    /// stores 0x100 and SP+36. Group 1 with A1=0 stores 0x2000 and SP+52; group 1 with A1=1 stores
    /// 0x1000 and SP+48. The block at SP+16 then goes to SpuSetCommonAttr.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SsSetSerialAttr(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.SP = c.SP - 64;
        c.V0 = c.A0 & 0xFF;
        if (c.V0 != 0) {
            ram.WriteU32(c.SP + 56, c.RA);
        } else {
            ram.WriteU32(c.SP + 56, c.RA);
            c.V1 = c.A1 & 0xFF;
            if (c.V1 != 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.V0 = 0x200;
                ram.WriteU32(c.SP + 16, c.V0);
                c.V0 = c.A2 & 0xFF;
                ram.WriteU32(c.SP + 40, c.V0);
                c.V0 = 1;
            }
            // V0 is 1 on both arms above, so this tests A1 == 1.
            if (c.V1 != c.V0) {
                c.V0 = 0x100;
            } else {
                c.V0 = 0x100;
                ram.WriteU32(c.SP + 16, c.V0);
                c.V0 = c.A2 & 0xFF;
                ram.WriteU32(c.SP + 36, c.V0);
            }
        }
        c.A0 = c.A0 & 0xFF;
        c.V0 = 1;
        if (c.A0 != c.V0) {
            c.A1 = c.A1 & 0xFF;
        } else {
            c.A1 = c.A1 & 0xFF;
            if (c.A1 != 0) {
                c.V0 = 0x2000;
            } else {
                c.V0 = 0x2000;
                ram.WriteU32(c.SP + 16, c.V0);
                c.V0 = c.A2 & 0xFF;
                ram.WriteU32(c.SP + 52, c.V0);
            }
            // A0 is 1 on this path, so A1 == A0 means A1 is 1.
            if (c.A1 != c.A0) {
                c.V0 = 0x1000;
            } else {
                c.V0 = 0x1000;
                ram.WriteU32(c.SP + 16, c.V0);
                c.V0 = c.A2 & 0xFF;
                ram.WriteU32(c.SP + 48, c.V0);
            }
        }
        c.A0 = c.SP + 16;
        c.RA = 2147603300;
        SpuSetCommonAttr(c, m);
        c.RA = ram.ReadU32(c.SP + 56);
        c.SP = c.SP + 64;
    }

    /// <summary>
    /// A0 = 0 stores mask 0xC0 and halfwords at SP+32/34; A0 = 1 stores mask 0xC00 and halfwords at
    /// SP+44/46. The two values A1 and A2 are sign-extended from 16 bits, replaced by 0x7F when 128
    /// or more, then scaled by 258. For example, 127 and 200 both give 32766 (0x7FFE), and 64 gives
    /// 16512. Negative values pass the bound unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SsSetSerialVol(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.SP = c.SP - 64;
        ram.WriteU32(c.SP + 56, c.RA);
        // A3 and T0 hold the working copies, so the clamping in the first group carries over to
        // the second.
        c.A3 = c.A1;
        c.V0 = c.A0 & 0xFF;
        if (c.V0 != 0) {
            c.T0 = c.A2;
        } else {
            c.T0 = c.A2;
            c.V0 = 0xC0;
            ram.WriteU32(c.SP + 16, c.V0);
            c.V0 = c.A1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.A2 << 16;
            } else {
                c.V0 = c.A2 << 16;
                c.A3 = 0x7F;
            }
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 != 0) {
                c.V1 = c.A3 << 16;
            } else {
                c.V1 = c.A3 << 16;
                c.T0 = 0x7F;
            }
            c.V1 = (uint)((int)c.V1 >> 16);
            // (v<<7)+v is v*129, and the shift by 1 makes it v*258.
            c.V0 = c.V1 << 7;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V1 = c.T0 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            ram.WriteU16(c.SP + 32, (ushort)c.V0);
            c.V0 = (c.V1 << 7);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            ram.WriteU16(c.SP + 34, (ushort)c.V0);
        }
        c.V1 = c.A0 & 0xFF;
        c.V0 = 1;
        if (c.V1 != c.V0) {
            c.V0 = 0xC00;
        } else {
            c.V0 = 0xC00;
            ram.WriteU32(c.SP + 16, c.V0);
            c.V0 = c.A3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.T0 << 16;
            } else {
                c.V0 = c.T0 << 16;
                c.A3 = 0x7F;
            }
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 != 0) {
                c.V1 = c.A3 << 16;
            } else {
                c.V1 = c.A3 << 16;
                c.T0 = 0x7F;
            }
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 7;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V1 = c.T0 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            ram.WriteU16(c.SP + 44, (ushort)c.V0);
            c.V0 = (c.V1 << 7);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            ram.WriteU16(c.SP + 46, (ushort)c.V0);
        }
        c.A0 = c.SP + 16;
        c.RA = 2147603552;
        SpuSetCommonAttr(c, m);
        c.RA = ram.ReadU32(c.SP + 56);
        c.SP = c.SP + 64;
    }

    /// <summary>
    /// A0 is a 16-bit record index, A1 is stored at +76, and A2 points at the sequence data.
    /// Returns V0 = 0 on success, 0 when the first byte is rejected, and -1 when byte 7 is not 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _SsInitSoundSeq(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.SP = c.SP - 24;
        c.A3 = c.A2;
        c.T1 = c.A0;
        c.V1 = 0;
        c.T0 = 0x40;
        // Shifting left 16 and then arithmetically right 14 sign-extends the index and multiplies
        // it by 4, giving the entry offset in the pointer table at 0x80090000+31900.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 14);
        c.A2 = 0x7F;
        ram.WriteU32(c.SP + 20, c.RA);
        ram.WriteU32(c.SP + 16, c.S0);
        c.At = 0x80090000;
        c.At = c.At + c.A0;
        c.S0 = ram.ReadU32((uint)(c.At + 31900));
        c.V0 = 0x7F;
        c.A0 = c.S0;
        ram.WriteU16(c.S0 + 76, (ushort)c.A1);
        ram.WriteU16(c.S0 + 74, 0);
        ram.WriteU8(c.S0 + 19, 0);
        ram.WriteU8(c.S0 + 20, 0);
        ram.WriteU8(c.S0 + 41, 0);
        ram.WriteU8(c.S0 + 21, 0);
        ram.WriteU8(c.S0 + 22, 0);
        ram.WriteU8(c.S0 + 42, 0);
        ram.WriteU8(c.S0 + 18, 0);
        ram.WriteU32(c.S0 + 124, 0);
        ram.WriteU32(c.S0 + 128, 0);
        ram.WriteU32(c.S0 + 132, 0);
        ram.WriteU16(c.S0 + 114, 0);
        ram.WriteU16(c.S0 + 72, 0);
        ram.WriteU8(c.S0 + 43, 0);
        ram.WriteU32(c.S0 + 136, 0);
        ram.WriteU8(c.S0 + 39, 0);
        ram.WriteU8(c.S0 + 40, 0);
        ram.WriteU8(c.S0 + 16, 0);
        ram.WriteU8(c.S0 + 17, 0);
        ram.WriteU16(c.S0 + 168, (ushort)c.V0);
        ram.WriteU16(c.S0 + 170, 0);
        // Runs 16 passes: byte +44+i gets i, byte +23+i gets 0x40, and halfword +78+2i gets 0x7F.
        // A0 steps through the halfwords two bytes at a time.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.S0 + c.V1;
            ram.WriteU8(c.V0 + 44, (byte)c.V1);
            ram.WriteU8(c.V0 + 23, (byte)c.T0);
            ram.WriteU16(c.A0 + 78, (ushort)c.A2);
            c.V1 = c.V1 + 1;
            c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.A0 + 2;
        }
        c.A0 = c.A0 + 2;
        c.V0 = 1;
        ram.WriteU16(c.S0 + 110, (ushort)c.V0);
        // +4 is the read cursor into the data, and each header read below advances it.
        ram.WriteU32(c.S0 + 4, c.A3);
        c.V1 = ram.ReadU8(c.A3);
        c.V0 = 0x53;
        // Only a first byte of 0x53 or 0x70 continues; anything else prints and returns 0.
        if (c.V1 == c.V0) {
            c.V0 = 0x70;
        } else {
            c.V0 = 0x70;
            if (c.V1 != c.V0) {
                goto L_8002DA90;
            }
        }
        c.V0 = c.A3 + 8;
        ram.WriteU32(c.S0 + 4, c.V0);
        c.V1 = ram.ReadU8(c.A3 + 7);
        c.V0 = 1;
        // Byte 7 must equal 1; otherwise the method prints and returns -1 with the cursor at
        // data+8.
        if (c.V1 == c.V0) {
            c.A2 = 0x3930000;
            goto L_8002DAC0;
        }
        c.A2 = 0x3930000;
        c.A0 = 0x80010000;
        c.A0 = c.A0 + 2560;
        c.RA = 2147603824;
        printf(c, m);
        c.V0 = 0xFFFFFFFF;
        goto L_8002DB34;
    L_8002DA90: 
        c.A0 = 0x80010000;
        c.A0 = c.A0 + 2584;
        c.RA = 2147603848;
        printf(c, m);
        c.V0 = 0;
        goto L_8002DB34;
    L_8002DAC0: 
        c.A2 = c.A2 | 0x8700;
        c.V0 = c.A3 + 9;
        ram.WriteU32(c.S0 + 4, c.V0);
        c.V1 = ram.ReadU8(c.A3 + 8);
        c.V0 = c.A3 + 10;
        ram.WriteU32(c.S0 + 4, c.V0);
        c.V0 = ram.ReadU8(c.A3 + 9);
        c.A1 = ram.ReadU32(c.S0 + 4);
        // Bytes 8 and 9 form a big-endian 16-bit value stored at +74; for example, 0x01,0xE0 gives
        // 480.
        c.V1 = c.V1 << 8;
        c.V0 = c.V0 | c.V1;
        ram.WriteU16(c.S0 + 74, (ushort)c.V0);
        c.V0 = c.A1 + 1;
        ram.WriteU32(c.S0 + 4, c.V0);
        c.V0 = ram.ReadU8(c.A1);
        c.V1 = c.A1 + 2;
        ram.WriteU32(c.S0 + 4, c.V1);
        c.A0 = ram.ReadU8(c.A1 + 1);
        c.V1 = c.A1 + 3;
        ram.WriteU32(c.S0 + 4, c.V1);
        c.V1 = ram.ReadU8(c.A1 + 2);
        // Bytes 10 to 12 form a big-endian 24-bit divisor, and the cursor ends at data+13.
        c.V0 = c.V0 << 16;
        c.A0 = c.A0 << 8;
        c.V0 = c.V0 | c.A0;
        c.V0 = c.V0 | c.V1;
        // Division: Lo = n / d, Hi = remainder
        if (c.V0 != 0) {
            if (c.A2 == 0x80000000 && c.V0 == 0xFFFFFFFF) {
                c.LO = 0x80000000;
                c.HI = 0;
            } else {
                c.LO = (uint)((int)c.A2 / (int)c.V0);
                c.HI = (uint)((int)c.A2 % (int)c.V0);
            }
        }
        // A zero divisor leaves LO/HI unchanged and calls Bios.Break.
        if (c.V0 == 0) {
            Bios.Break(c, m);
        }
        c.At = 0xFFFFFFFF;
        if (c.V0 != c.At) {
            c.At = 0x80000000;
        } else {
            c.At = 0x80000000;
            if (c.A2 == c.At) {
                Bios.Break(c, m);
            }
        }
        c.A2 = c.LO;
        c.V1 = c.HI;
        // Divides 60000000 (0x3938700) by the 24-bit value and rounds to nearest: a remainder
        // above half the divisor adds one. For example, 400001 gives quotient 149 with remainder
        // 399851 > 200000, so +132 becomes 150. The store here is replaced by the rounded value.
        ram.WriteU32(c.S0 + 132, c.V0);
        c.V0 = c.V0 >> 1;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.A2 + 1;
        } else {
            c.V0 = c.A2 + 1;
            ram.WriteU32(c.S0 + 132, c.V0);
            goto L_8002DBE4;
        }
        ram.WriteU32(c.S0 + 132, c.A2);
    L_8002DBE4: 
        c.A0 = c.T1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = 0;
        c.V0 = ram.ReadU32(c.S0 + 4);
        c.V1 = ram.ReadU32(c.S0 + 132);
        c.V0 = c.V0 + 2;
        ram.WriteU32(c.S0 + 140, c.V1);
        ram.WriteU32(c.S0 + 4, c.V0);
        c.RA = 2147604068;
        _SsReadDeltaValue(c, m);
        c.A0 = (uint)(short)ram.ReadU16(c.S0 + 74);
        c.V1 = ram.ReadU32(c.S0 + 132);
        long product = (long)(int)c.A0 * (long)(int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A0 = ram.ReadU32(c.S0 + 4);
        c.V1 = ram.ReadU32(c.S0 + 4);
        // After the delta read, +12 and +8 both take the cursor, and the returned V0 goes to +124
        // and +136.
        ram.WriteU32(c.S0 + 12, c.A0);
        c.A0 = 0x80090000;
        c.A0 = ram.ReadU32((uint)(c.A0 + 31056));
        ram.WriteU32(c.S0 + 124, c.V0);
        ram.WriteU32(c.S0 + 136, c.V0);
        ram.WriteU32(c.S0 + 8, c.V1);
        // Let P = (+74 as signed 16-bit) * +132 and R = the word at 0x80090000+31056; then A3 =
        // 15R and A1 = 60R. The unsigned comparison of 10P against 60R picks the timing mode.
        c.V1 = c.A0 << 4;
        c.A3 = c.V1 - c.A0;
        c.A1 = c.A3 << 2;
        c.A2 = c.LO;
        c.V0 = c.A2 << 2;
        c.V0 = c.V0 + c.A2;
        c.V0 = c.V0 << 1;
        c.V0 = (uint)(c.V0 < c.A1 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.A0 << 2;
        } else {
            // When 10P < 60R, +110 and +112 both get 600R/P truncated. For example, R=60 and P=300
            // give 3000 < 3600, and 36000/300 = 120.
            c.V0 = c.A0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V0 << 4;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 3;
            if (c.A2 != 0) {
                c.LO = c.V1 / c.A2;
                c.HI = c.V1 % c.A2;
            }
            if (c.A2 == 0) {
                Bios.Break(c, m);
            }
            c.V1 = c.LO;
            ram.WriteU16(c.S0 + 110, (ushort)c.V1);
            ram.WriteU16(c.S0 + 112, (ushort)c.V1);
            goto L_8002DD80;
        }
        // Otherwise +110 becomes 0xFFFF and +112 gets 10P/60R, plus one when the remainder exceeds
        // 30R. For example, R=60 and P=57600 give 576000/3600 = 160 with remainder 0.
        c.V1 = (uint)(short)ram.ReadU16(c.S0 + 74);
        c.V0 = ram.ReadU32(c.S0 + 132);
        product = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = c.LO;
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        if (c.A1 != 0) {
            c.LO = c.V0 / c.A1;
            c.HI = c.V0 % c.A1;
        }
        if (c.A1 == 0) {
            Bios.Break(c, m);
        }
        c.A0 = c.LO;
        c.V1 = (uint)(short)ram.ReadU16(c.S0 + 74);
        c.V0 = ram.ReadU32(c.S0 + 132);
        product = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = c.LO;
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        if (c.A1 != 0) {
            c.LO = c.V0 / c.A1;
            c.HI = c.V0 % c.A1;
        }
        if (c.A1 == 0) {
            Bios.Break(c, m);
        }
        c.V1 = c.HI;
        c.V0 = 0xFFFFFFFF;
        ram.WriteU16(c.S0 + 110, (ushort)c.V0);
        c.V0 = c.A3 << 1;
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 == 0) {
            ram.WriteU16(c.S0 + 112, (ushort)c.A0);
        } else {
            ram.WriteU16(c.S0 + 112, (ushort)c.A0);
            c.V0 = c.A0 + 1;
            ram.WriteU16(c.S0 + 112, (ushort)c.V0);
        }
    L_8002DD80: 
        c.V1 = ram.ReadU16(c.S0 + 112);
        c.V0 = 0;
        ram.WriteU16(c.S0 + 114, (ushort)c.V1);
    L_8002DB34: 
        c.RA = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// A0 is the sequence data pointer and A1 a 16-bit argument passed on to _SsInitSoundSeq. The
    /// method claims the lowest clear bit in the mask at 0x80090000+30896 and returns that index.
    /// It returns -1 when all bits are set or when the low half of _SsInitSoundSeq's result is -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SsSeqOpen(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.SP = c.SP - 24;
        c.A2 = c.A0;
        c.A3 = 0x80090000;
        c.A3 = ram.ReadU32((uint)(c.A3 + 30896));
        c.V0 = 0xFFFFFFFF;
        ram.WriteU32(c.SP + 20, c.RA);
        // With all 32 bits set, it prints and returns -1 without scanning.
        if (c.A3 != c.V0) {
            ram.WriteU32(c.SP + 16, c.S0);
        } else {
            ram.WriteU32(c.SP + 16, c.S0);
            c.A0 = 0x80010000;
            c.A0 = c.A0 + 2620;
            c.RA = 2147604424;
            printf(c, m);
            c.V0 = 0xFFFFFFFF;
            goto L_8002DEA8;
        }
        c.V1 = 0;
        c.A0 = 0;
        c.T1 = 1;
        // Because the mask is not all ones, the scan ends within 32 passes. T0 records the first
        // clear index and A0 acts as the found flag. For example, mask 0x7 yields 3.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.T1 << (int)(c.V1 & 0x1F);
            c.V0 = c.V0 & c.A3;
            if (c.V0 != 0) {
                c.V0 = c.A0 & 0xFF;
            } else {
                c.V0 = c.A0 & 0xFF;
                c.T0 = c.V1;
                c.A0 = 1;
                c.V0 = c.A0 & 0xFF;
            }
            if (c.V0 != 0) {
                break;
            }
            c.V1 = c.V1 + 1;
        }
        c.V1 = c.V1 + 1;
        c.V0 = c.T0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.A0 = c.S0;
        c.V0 = 1;
        // The bit is set in memory before _SsInitSoundSeq runs; mask 0x7 becomes 0xF.
        c.V0 = c.V0 << (int)(c.S0 & 0x1F);
        c.A1 = c.A1 << 16;
        c.V1 = 0x80090000;
        c.V1 = ram.ReadU32((uint)(c.V1 + 30896));
        c.V0 = c.V0 | c.V1;
        c.At = 0x80090000;
        ram.WriteU32((uint)(c.At + 30896), c.V0);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2147604536;
        _SsInitSoundSeq(c, m);
        // Only -1 in the low half counts as failure, so a 0 result from a rejected first byte
        // still returns the slot index.
        c.V1 = c.V0 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.A0 = 0xFFFFFFFF;
        if (c.V1 == c.A0) {
            c.V0 = 0xFFFFFFFF;
        } else {
            c.V0 = 0xFFFFFFFF;
            c.V0 = c.S0;
        }
    L_8002DEA8: 
        c.RA = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Advances one record by one call's worth of time. A0 is the index and A1 the sub-index. It
    /// uses +112 as the step, +136 as the remaining count before data is read, and +110 as the
    /// countdown or mode value that _SsInitSoundSeq set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _SsSeqPlay(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        c.SP = c.SP - 56;
        c.A3 = c.A0 << 16;
        c.A0 = (uint)((int)c.A3 >> 14);
        c.A1 = c.A1 << 16;
        c.V1 = (uint)((int)c.A1 >> 16);
        // ((3v*4 - v)*4 - v)*4 = 172v, so the record is at table[index] + sub*172. With sub 0,
        // this is the record _SsInitSoundSeq fills.
        c.V0 = (c.V1 << 1);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - c.V1;
        ram.WriteU32(c.SP + 48, c.RA);
        ram.WriteU32(c.SP + 44, c.S3);
        ram.WriteU32(c.SP + 40, c.S2);
        ram.WriteU32(c.SP + 36, c.S1);
        ram.WriteU32(c.SP + 32, c.S0);
        c.At = 0x80090000;
        c.At = c.At + c.A0;
        c.V1 = ram.ReadU32((uint)(c.At + 31900));
        c.V0 = c.V0 << 2;
        c.S1 = c.V0 + c.V1;
        c.V0 = (uint)(short)ram.ReadU16(c.S1 + 112);
        c.V1 = ram.ReadU32(c.S1 + 136);
        // While +136 exceeds the step, a positive +110 drops by one per call and returns. When
        // +110 is 0, it is reloaded from +112 and +136 drops by 1. A negative +110, such as
        // 0xFFFF, subtracts the step from +136 directly.
        c.A0 = c.V1 - c.V0;
        if ((int)c.A0 <= 0) {
            c.A2 = c.V0;
        } else {
            c.A2 = c.V0;
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 110);
            if ((int)c.V1 <= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V0 - 1;
                ram.WriteU16(c.S1 + 110, (ushort)c.V0);
                goto L_8002E988;
            }
            if (c.V1 == 0) {
                c.V0 = ram.ReadU32(c.S1 + 136);
                ram.WriteU16(c.S1 + 110, (ushort)c.A2);
                c.V0 = c.V0 - 1;
                goto L_8002E874;
            }
            ram.WriteU32(c.S1 + 136, c.A0);
            goto L_8002E988;
        }
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0) {
            c.S0 = c.V1;
            goto L_8002E988;
        }
        // The remaining count seeds S0, and S3/S2 keep the shifted index and sub-index for the
        // repeated calls.
        c.S0 = c.V1;
        c.S3 = c.A3;
        c.S2 = c.A1;
        c.A0 = (uint)((int)c.S3 >> 16);
        // Re-reads +136 after each _SsGetSeqData call. A zero value fetches again at once; a
        // nonzero value is added to S0 until S0 reaches the step, and the excess is stored back.
        // For example, with step 10 and S0=3, deltas 4 and then 5 give 7 and 12, so 2 is stored.
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = (uint)((int)c.S2 >> 16);
            c.RA = 2147604780;
            _SsGetSeqData(c, m);
            c.V0 = ram.ReadU32(c.S1 + 136);
            if (c.V0 == 0) {
                c.A0 = (uint)((int)c.S3 >> 16);
            } else {
                c.A0 = (uint)((int)c.S3 >> 16);
                c.V1 = (uint)(short)ram.ReadU16(c.S1 + 112);
                c.S0 = c.S0 + c.V0;
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.S0 - c.V1;
            }
        }
        c.V0 = c.S0 - c.V1;
    L_8002E874: 
        ram.WriteU32(c.S1 + 136, c.V0);
    L_8002E988: 
        c.RA = ram.ReadU32(c.SP + 48);
        c.S3 = ram.ReadU32(c.SP + 44);
        c.S2 = ram.ReadU32(c.SP + 40);
        c.S1 = ram.ReadU32(c.SP + 36);
        c.S0 = ram.ReadU32(c.SP + 32);
        c.SP = c.SP + 56;
    }

}
