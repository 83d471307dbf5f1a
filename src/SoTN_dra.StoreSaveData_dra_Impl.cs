/*
 * Builds a save record in a caller-supplied buffer and later copies it back into the globals it
 * came from. The register context `c` stands in for CPU registers and `PSMemory` for the address
 * space. StoreSaveData_dra_Impl takes the destination in A0, a number in A1 and a further value in
 * A2. It first builds a 512-byte header in its own stack frame: four fixed bytes, a text line
 * joined with strcat, then palette and icon data. It then copies that header and several global
 * memory regions to fixed offsets of the destination. ApplySaveData_dra_Impl reads the same
 * offsets back into the same globals, but only when offset 564 holds the marker 4556 that the
 * store writes, and ApplySaveData_dra wraps it between a cancellable pre-hook and a post-hook.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra
{
    /// <summary>
    /// Inputs arrive in registers: A0 is the destination, kept in S4; A1 is a number printed as one
    /// or two digits, kept in A3; A2 is passed to the palette and icon getters and stored at offset
    /// 544, kept in S3. The destination needs room for at least 8192 bytes, because the first loop
    /// clears that many.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StoreSaveData_dra_Impl(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Reserves a 624-byte frame: SP+16..SP+527 holds the header before it is copied out,
        // SP+528 onward holds a scratch digit template, and SP+600..SP+623 keeps S0-S4 and RA
        // until the method returns.
        c.SP = c.SP - 624u;
        mem.WriteU32(c.SP + 616u, c.S4);
        c.S4 = c.A0;
        c.A3 = c.A1;
        mem.WriteU32(c.SP + 612u, c.S3);
        c.S3 = c.A2;
        c.V0 = c.S4;
        mem.WriteU32(c.SP + 600u, c.S0);
        // Counter for the clear loop. The store runs before the decrement and the loop exits once
        // the counter goes negative, so 2048 words (8192 bytes) are zeroed starting at the
        // destination.
        c.S0 = 2047u;
        mem.WriteU32(c.SP + 620u, c.RA);
        mem.WriteU32(c.SP + 608u, c.S2);
        mem.WriteU32(c.SP + 604u, c.S1);
        do
        {
            Interrupts.Poll(c, m);
            mem.WriteU32(c.V0, 0u);
            c.S0 = c.S0 - 1u;
            if ((int)c.S0 < 0)
                break;
            c.V0 = c.V0 + 4u;
        } while (true);
        c.V0 = c.V0 + 4u;
        // Zeroes 92 bytes, from SP+111 down to SP+20, which is the area that receives the text
        // line, so every byte after the copied text starts as zero.
        c.S0 = 91u;
        c.V1 = c.SP + 111u;
        c.V0 = 83u;
        // These four fixed bytes at SP+16..SP+19 become destination offsets 0..3.
        mem.WriteU8(c.SP + 16u, (byte)c.V0);
        c.V0 = 67u;
        mem.WriteU8(c.SP + 17u, (byte)c.V0);
        c.V0 = 19u;
        mem.WriteU8(c.SP + 18u, (byte)c.V0);
        c.V0 = 1u;
        mem.WriteU8(c.SP + 19u, (byte)c.V0);
        do
        {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.V1, 0);
            c.S0 = c.S0 - 1u;
            if ((int)c.S0 < 0)
                break;
            c.V1 = c.V1 - 1u;
        } while (true);
        c.V1 = c.V1 - 1u;
        // Copies 25 bytes (six words plus one byte) of a constant into SP+20 to start the text
        // line.
        c.A1 = 2148401152u;
        c.A1 = c.A1 - 16032u;
        c.V0 = mem.ReadU32(c.A1);
        c.V1 = mem.ReadU32(c.A1 + 4u);
        c.A0 = mem.ReadU32(c.A1 + 8u);
        mem.WriteU32(c.SP + 20u, c.V0);
        mem.WriteU32(c.SP + 24u, c.V1);
        mem.WriteU32(c.SP + 28u, c.A0);
        c.V0 = mem.ReadU32(c.A1 + 12u);
        c.V1 = mem.ReadU32(c.A1 + 16u);
        c.A0 = mem.ReadU32(c.A1 + 20u);
        mem.WriteU32(c.SP + 32u, c.V0);
        mem.WriteU32(c.SP + 36u, c.V1);
        mem.WriteU32(c.SP + 40u, c.A0);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.A1 + 24u);
        mem.WriteU8(c.SP + 44u, (byte)c.V0);
        // Prints A3+1. Values of A3 below 9 use a three-byte template with the digit added to byte
        // 529; other values use a five-byte template with tens added to byte 529 and units to byte
        // 531.
        c.V0 = ((int)(c.A3) < 9) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.A2 = c.SP + 20u;
            c.V0 = 2148401152u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 - 15996u);
            c.V1 = 2148401152u;
            c.V1 = (uint)(sbyte)mem.ReadU8(c.V1 - 15994u);
            mem.WriteU16(c.SP + 528u, (ushort)c.V0);
            mem.WriteU8(c.SP + 530u, (byte)c.V1);
            c.A0 = c.A2;
            c.A1 = c.SP + 528u;
            c.V0 = mem.ReadU8(c.SP + 529u);
            c.V1 = c.A3 + 1u;
            c.V0 = c.V0 + c.V1;
            mem.WriteU8(c.SP + 529u, (byte)c.V0);
        }
        else
        {
            c.A2 = c.SP + 20u;
            // Multiplying by 0x66666667 and taking HI >> 2 divides by 10. For example, A3+1 = 17
            // gives HI = 6, and 6 >> 2 = 1 ten.
            c.V0 = 1717960704u;
            c.V0 = c.V0 | 0x6667u;
            c.A3 = c.A3 + 1u;
            {
                ulong _product0 = (ulong)((long)(int)c.A3 * (long)(int)c.V0);
                c.LO = (uint)_product0;
                c.HI = (uint)(_product0 >> 32);
            };
            c.V0 = 2148401152u;
            c.V0 = mem.ReadU32(c.V0 - 16004u);
            c.V1 = 2148401152u;
            c.V1 = (uint)(sbyte)mem.ReadU8(c.V1 - 16000u);
            mem.WriteU32(c.SP + 528u, c.V0);
            mem.WriteU8(c.SP + 532u, (byte)c.V1);
            c.A0 = c.A2;
            c.A1 = c.SP + 528u;
            // A2 is 0 or -1 depending on the sign of A3, and subtracting it rounds the quotient
            // toward zero for negative input.
            c.A2 = (uint)(((int)c.A3) >> 31);
            c.V1 = mem.ReadU8(c.SP + 529u);
            c.V0 = c.HI;
            c.V0 = (uint)(((int)c.V0) >> 2);
            c.V0 = c.V0 - c.A2;
            c.V1 = c.V1 + c.V0;
            mem.WriteU8(c.SP + 529u, (byte)c.V1);
            // Rebuilds quotient*10 as ((q<<2)+q)<<1 to get the units digit: 17 - 10 = 7.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 1;
            c.V0 = mem.ReadU8(c.SP + 531u);
            c.A3 = c.A3 - c.V1;
            c.V0 = c.V0 + c.A3;
            mem.WriteU8(c.SP + 531u, (byte)c.V0);
        }
        // Index where the backward trim scan below starts.
        c.S1 = 7u;
        c.RA = 2148441472u;
        // strcat(SP+20, template), using the A0 and A1 set in the branch above.
        SoTN_main.strcat(c, m);
        // Appends a fixed constant string after the number.
        c.A1 = 2148401152u;
        c.A1 = c.A1 - 16460u;
        c.A0 = c.SP + 20u;
        c.RA = 2148441488u;
        SoTN_main.strcat(c, m);
        // Walks an eight-byte global array backwards from index 7 while the bytes equal 32. S1 is
        // left at the last index that differs, or at 0 if indexes 1..7 all equal 32 (index 0 is
        // never tested). For example, if bytes 5..7 equal 32 and byte 4 does not, S1 = 4.
        c.V1 = 32u;
        do
        {
            Interrupts.Poll(c, m);
            c.At = 2148073472u;
            c.At = c.At + c.S1;
            c.V0 = mem.ReadU8(c.At + 31632u);
            if (c.V0 != c.V1)
            {
                c.S0 = 0u;
                break;
            }
            c.S0 = 0u;
            c.S1 = c.S1 - 1u;
            if ((int)c.S1 <= 0)
                break;
        } while (true);
        // The scan leaves S1 at 0 or more, so this branch runs and translates indexes 0..S1 one at
        // a time.
        c.V0 = c.S1 + 1u;
        if ((int)c.V0 <= 0)
        {
            c.V1 = 0u;
        }
        else
        {
            c.V1 = 0u;
            // S2 points to a table of 32 string pointers that pairs entry for entry with 32 key
            // bytes at 0x800A0000+8148.
            c.S2 = 2148139008u;
            c.S2 = c.S2 + 8184u;
            do
            {
                Interrupts.Poll(c, m);
                c.At = 2148073472u;
                c.At = c.At + c.S0;
                c.A0 = mem.ReadU8(c.At + 31632u);
                c.A1 = c.S2;
                // Linear search for the current array byte among the 32 keys. A1 advances one
                // pointer per key, so on a match it addresses the paired pointer, and that string
                // is appended. A byte with no matching key adds nothing.
                do
                {
                    Interrupts.Poll(c, m);
                    c.At = 2148139008u;
                    c.At = c.At + c.V1;
                    c.V0 = mem.ReadU8(c.At + 8148u);
                    if (c.A0 != c.V0)
                    {
                        c.V1 = c.V1 + 1u;
                    }
                    else
                    {
                        c.V1 = c.V1 + 1u;
                        c.A1 = mem.ReadU32(c.A1);
                        c.A0 = c.SP + 20u;
                        c.RA = 2148441600u;
                        SoTN_main.strcat(c, m);
                        break;
                    }
                    c.V0 = (uint)(((int)c.V1 < 32) ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.A1 = c.A1 + 4u;
                        break;
                    }
                    c.A1 = c.A1 + 4u;
                } while (true);
                // Moves to the next index; the loop stops after index S1.
                c.S0 = c.S0 + 1u;
                c.V0 = c.S1 + 1u;
                c.V0 = (uint)(((int)c.S0 < (int)c.V0) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V1 = 0u;
            } while (true);
            c.V1 = 0u;
        }
        // S1 keeps the text buffer address for the appends that follow.
        c.S1 = c.SP + 20u;
        // Appends the same constant that follows the first number.
        c.A1 = 2148401152u;
        c.A1 = c.A1 - 16460u;
        c.A0 = c.S1;
        c.RA = 2148441660u;
        SoTN_main.strcat(c, m);
        // Computes S0 = floor(X*100/942) for the word X at 0x80040000-14496. X*100 is built from
        // shifts and adds (2X+X, <<3, +X, <<2); an unsigned multiply by 0x11648D51 followed by HI
        // >> 6 then divides by 942. For example, X = 471 gives 47100/942 = 50.
        c.A0 = 291766272u;
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14496u);
        c.A0 = c.A0 | 0x8D51u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        {
            ulong _product1 = (ulong)c.V0 * (ulong)c.A0;
            c.LO = (uint)_product1;
            c.HI = (uint)(_product1 >> 32);
        };
        c.V0 = c.HI;
        c.S0 = c.V0 >> 6;
        // S0 is printed with the same template-and-add method. Below 10 it uses one digit at byte
        // 529; below 100 it uses tens at 529 and units at 531; from 100 up it uses a seven-byte
        // template with hundreds, tens and units at 529, 531 and 533.
        c.V0 = ((int)(c.S0) < 100) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = ((int)(c.S0) < 10) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = 1717960704u;
                c.V0 = 2148401152u;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 - 15996u);
                c.V1 = 2148401152u;
                c.V1 = (uint)(sbyte)mem.ReadU8(c.V1 - 15994u);
                mem.WriteU16(c.SP + 528u, (ushort)c.V0);
                mem.WriteU8(c.SP + 530u, (byte)c.V1);
                c.A0 = c.S1;
                c.V0 = mem.ReadU8(c.SP + 529u);
                c.A1 = c.SP + 528u;
                c.V0 = c.V0 + c.S0;
                mem.WriteU8(c.SP + 529u, (byte)c.V0);
            }
            else
            {
                c.V0 = 1717960704u;
                c.V0 = c.V0 | 0x6667u;
                {
                    ulong _product4 = (ulong)((long)(int)c.S0 * (long)(int)c.V0);
                    c.LO = (uint)_product4;
                    c.HI = (uint)(_product4 >> 32);
                };
                c.V0 = 2148401152u;
                c.V0 = mem.ReadU32(c.V0 - 16004u);
                c.V1 = 2148401152u;
                c.V1 = (uint)(sbyte)mem.ReadU8(c.V1 - 16000u);
                mem.WriteU32(c.SP + 528u, c.V0);
                mem.WriteU8(c.SP + 532u, (byte)c.V1);
                c.A0 = c.S1;
                c.A1 = c.SP + 528u;
                c.A2 = (uint)(((int)c.S0) >> 31);
                c.V0 = mem.ReadU8(c.SP + 529u);
                c.V1 = c.HI;
                c.V1 = (uint)(((int)c.V1) >> 2);
                c.V1 = c.V1 - c.A2;
                c.V0 = c.V0 + c.V1;
                mem.WriteU8(c.SP + 529u, (byte)c.V0);
                c.V0 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.V1 = mem.ReadU8(c.SP + 531u);
                c.V0 = c.S0 - c.V0;
                c.V1 = c.V1 + c.V0;
                mem.WriteU8(c.SP + 531u, (byte)c.V1);
            }
        }
        else
        {
            c.V0 = ((int)(c.S0) < 10) ? 1u : 0u;
            // 0x51EB851F with HI >> 5 gives S0/100, and the 0x66666667 product gives S0/10. For
            // example, S0 = 123 gives hundreds 1, tens 12 - 10 = 2 and units 123 - 120 = 3.
            c.V0 = 1374355456u;
            c.V0 = c.V0 | 0x851Fu;
            {
                ulong _product2 = (ulong)((long)(int)c.S0 * (long)(int)c.V0);
                c.LO = (uint)_product2;
                c.HI = (uint)(_product2 >> 32);
            };
            c.V0 = 1717960704u;
            c.V1 = c.HI;
            c.V0 = c.V0 | 0x6667u;
            c.A3 = (uint)(((int)c.S0) >> 31);
            {
                ulong _product3 = (ulong)((long)(int)c.S0 * (long)(int)c.V0);
                c.LO = (uint)_product3;
                c.HI = (uint)(_product3 >> 32);
            };
            c.V0 = 2148401152u;
            c.V0 = mem.ReadU32(c.V0 - 15992u);
            c.A0 = 2148401152u;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 - 15988u);
            c.A1 = 2148401152u;
            c.A1 = (uint)(sbyte)mem.ReadU8(c.A1 - 15986u);
            mem.WriteU32(c.SP + 528u, c.V0);
            mem.WriteU16(c.SP + 532u, (ushort)c.A0);
            mem.WriteU8(c.SP + 534u, (byte)c.A1);
            c.A0 = c.S1;
            c.A1 = c.SP + 528u;
            c.V1 = (uint)(((int)c.V1) >> 5);
            c.V0 = mem.ReadU8(c.SP + 529u);
            c.V1 = c.V1 - c.A3;
            c.V0 = c.V0 + c.V1;
            mem.WriteU8(c.SP + 529u, (byte)c.V0);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V1 = mem.ReadU8(c.SP + 531u);
            c.A2 = c.HI;
            c.A2 = (uint)(((int)c.A2) >> 2);
            c.A2 = c.A2 - c.A3;
            c.V0 = c.A2 - c.V0;
            c.V1 = c.V1 + c.V0;
            c.V0 = c.A2 << 2;
            c.V0 = c.V0 + c.A2;
            c.V0 = c.V0 << 1;
            mem.WriteU8(c.SP + 531u, (byte)c.V1);
            c.V1 = mem.ReadU8(c.SP + 533u);
            c.V0 = c.S0 - c.V0;
            c.V1 = c.V1 + c.V0;
            mem.WriteU8(c.SP + 533u, (byte)c.V1);
        }
        // Appends the formatted number, then another fixed constant.
        c.RA = 2148442048u;
        SoTN_main.strcat(c, m);
        c.A1 = 2148401152u;
        c.A1 = c.A1 - 15984u;
        c.A0 = c.SP + 20u;
        c.RA = 2148442064u;
        SoTN_main.strcat(c, m);
        // Fills SP+112 (destination offset 96) with palette data and SP+144 (offset 128) with icon
        // data for the value in S3. Only bytes below SP+528 reach the destination.
        c.A0 = c.SP + 112u;
        c.A1 = c.S3;
        c.RA = 2148442076u;
        GetSavePalette_dra(c, m);
        c.A0 = c.SP + 144u;
        c.A1 = c.S3;
        c.RA = 2148442088u;
        GetSaveIcon_dra(c, m);
        c.T0 = c.S4;
        c.A3 = c.T0;
        c.A2 = c.SP + 16u;
        // Source and destination are tested together for word alignment; if either is unaligned,
        // the second loop is used. Either loop copies 32 chunks of 16 bytes, moving the header
        // SP+16..SP+527 to destination offsets 0..511.
        c.V0 = c.A2 | c.T0;
        c.V0 = c.V0 & 3u;
        // T2, T3 and T4 hold destination offsets 568, 1388 and 1464 for the region copies further
        // down.
        c.T2 = c.T0 + 568u;
        c.T3 = c.T0 + 1388u;
        if (c.V0 == 0u)
        {
            c.T4 = c.T0 + 1464u;
            c.T1 = c.SP + 528u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A2);
                c.V1 = mem.ReadU32(c.A2 + 4u);
                c.A0 = mem.ReadU32(c.A2 + 8u);
                c.A1 = mem.ReadU32(c.A2 + 12u);
                mem.WriteU32(c.A3, c.V0);
                mem.WriteU32(c.A3 + 4u, c.V1);
                mem.WriteU32(c.A3 + 8u, c.A0);
                mem.WriteU32(c.A3 + 12u, c.A1);
                c.A2 = c.A2 + 16u;
                if (c.A2 == c.T1)
                    break;
                c.A3 = c.A3 + 16u;
            } while (true);
            c.A3 = c.A3 + 16u;
            c.S0 = 0u;
        }
        else
        {
            c.T4 = c.T0 + 1464u;
            c.T1 = c.SP + 528u;
            do
            {
                Interrupts.Poll(c, m);
                // Each Left/Right pair reads or writes one word at an address that need not be a
                // multiple of four.
                c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3u);
                c.V0 = mem.ReadWordRight(c.V0, c.A2);
                c.V1 = mem.ReadWordLeft(c.V1, c.A2 + 7u);
                c.V1 = mem.ReadWordRight(c.V1, c.A2 + 4u);
                c.A0 = mem.ReadWordLeft(c.A0, c.A2 + 11u);
                c.A0 = mem.ReadWordRight(c.A0, c.A2 + 8u);
                c.A1 = mem.ReadWordLeft(c.A1, c.A2 + 15u);
                c.A1 = mem.ReadWordRight(c.A1, c.A2 + 12u);
                mem.WriteWordLeft(c.A3 + 3u, c.V0);
                mem.WriteWordRight(c.A3, c.V0);
                mem.WriteWordLeft(c.A3 + 7u, c.V1);
                mem.WriteWordRight(c.A3 + 4u, c.V1);
                mem.WriteWordLeft(c.A3 + 11u, c.A0);
                mem.WriteWordRight(c.A3 + 8u, c.A0);
                mem.WriteWordLeft(c.A3 + 15u, c.A1);
                mem.WriteWordRight(c.A3 + 12u, c.A1);
                c.A2 = c.A2 + 16u;
                if (c.A2 == c.T1)
                    break;
                c.A3 = c.A3 + 16u;
            } while (true);
            c.A3 = c.A3 + 16u;
            c.S0 = 0u;
        }
        // Copies ten bytes of the array scanned earlier to offsets 512..521.
        c.V1 = c.T0 + c.S0;
        do
        {
            Interrupts.Poll(c, m);
            c.At = 2148073472u;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU8(c.At + 31632u);
            c.S0 = c.S0 + 1u;
            mem.WriteU8(c.V1 + 512u, (byte)c.V0);
            c.V0 = ((int)(c.S0) < 10) ? 1u : 0u;
            if (c.V0 == 0u)
                break;
            c.V1 = c.T0 + c.S0;
        } while (true);
        c.V1 = c.T0 + c.S0;
        // Copies words and halfwords from globals into offsets 524..560, and puts S3 at 544.
        // ApplySaveData_dra_Impl reads back only offsets 548..560.
        c.V1 = 2148073472u;
        c.V1 = c.V1 + 31720u;
        c.V0 = mem.ReadU32(c.V1);
        c.A0 = 2147745792u;
        c.A0 = mem.ReadU32(c.A0 - 16928u);
        c.A1 = 2147745792u;
        c.A1 = mem.ReadU32(c.A1 - 13920u);
        c.A2 = 2147745792u;
        c.A2 = mem.ReadU16(c.A2 - 14496u);
        mem.WriteU32(c.T0 + 524u, c.V0);
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32(c.V0 + 31728u);
        mem.WriteU32(c.T0 + 528u, c.V0);
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32(c.V0 + 31792u);
        mem.WriteU32(c.T0 + 532u, c.V0);
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32(c.V0 + 31796u);
        mem.WriteU32(c.T0 + 536u, c.V0);
        c.A3 = 2148073472u;
        c.A3 = mem.ReadU32(c.A3 + 31800u);
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU16(c.V0 + 29856u);
        // T1 starts at 0x80090000+31076 and the loop ends at +31892. The loop moves 816 bytes to
        // offset 568, and the word copied after it adds 4 more, so offsets 568..1387 hold 820
        // bytes.
        c.T1 = c.V1 - 644u;
        mem.WriteU32(c.T0 + 544u, c.S3);
        mem.WriteU32(c.T0 + 548u, c.A0);
        mem.WriteU32(c.T0 + 560u, c.A1);
        mem.WriteU16(c.T0 + 554u, (ushort)c.A2);
        mem.WriteU16(c.T0 + 552u, (ushort)c.V0);
        mem.WriteU32(c.T0 + 540u, c.A3);
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 12464u);
        c.A2 = c.V1 + 172u;
        mem.WriteU16(c.T0 + 556u, (ushort)c.V0);
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU16(c.V1 + 12468u);
        // The marker 4556 at offset 564 equals the end offset of the last field written (4552 +
        // 4), and ApplySaveData_dra_Impl checks it before loading.
        c.V0 = 4556u;
        mem.WriteU32(c.T0 + 564u, c.V0);
        mem.WriteU16(c.T0 + 558u, (ushort)c.V1);
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.T1);
            c.V1 = mem.ReadU32(c.T1 + 4u);
            c.A0 = mem.ReadU32(c.T1 + 8u);
            c.A1 = mem.ReadU32(c.T1 + 12u);
            mem.WriteU32(c.T2, c.V0);
            mem.WriteU32(c.T2 + 4u, c.V1);
            mem.WriteU32(c.T2 + 8u, c.A0);
            mem.WriteU32(c.T2 + 12u, c.A1);
            c.T1 = c.T1 + 16u;
            if (c.T1 == c.A2)
                break;
            c.T2 = c.T2 + 16u;
        } while (true);
        c.T2 = c.T2 + 16u;
        c.V0 = mem.ReadU32(c.T1);
        mem.WriteU32(c.T2, c.V0);
        // Copies 64 bytes in the loop plus three trailing words, 76 bytes in all, to offsets
        // 1388..1463.
        c.A3 = c.T3;
        c.A2 = 2147745792u;
        c.A2 = c.A2 - 13912u;
        c.T1 = c.A2 + 64u;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4u);
            c.A0 = mem.ReadU32(c.A2 + 8u);
            c.A1 = mem.ReadU32(c.A2 + 12u);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4u, c.V1);
            mem.WriteU32(c.A3 + 8u, c.A0);
            mem.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            if (c.A2 == c.T1)
                break;
            c.A3 = c.A3 + 16u;
        } while (true);
        c.A3 = c.A3 + 16u;
        c.V0 = mem.ReadU32(c.A2);
        c.V1 = mem.ReadU32(c.A2 + 4u);
        c.A0 = mem.ReadU32(c.A2 + 8u);
        mem.WriteU32(c.A3, c.V0);
        mem.WriteU32(c.A3 + 4u, c.V1);
        mem.WriteU32(c.A3 + 8u, c.A0);
        // Copies 272 bytes to offsets 1464..1735.
        c.A3 = c.T4;
        c.A2 = 2147745792u;
        c.A2 = c.A2 - 13832u;
        c.T1 = c.A2 + 272u;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4u);
            c.A0 = mem.ReadU32(c.A2 + 8u);
            c.A1 = mem.ReadU32(c.A2 + 12u);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4u, c.V1);
            mem.WriteU32(c.A3 + 8u, c.A0);
            mem.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            if (c.A2 == c.T1)
                break;
            c.A3 = c.A3 + 16u;
        } while (true);
        c.A3 = c.A3 + 16u;
        // Copies 768 bytes byte by byte to offsets 1736..2503, then 2048 bytes to offsets
        // 2504..4551.
        c.S0 = 0u;
        c.V1 = c.T0 + c.S0;
        do
        {
            Interrupts.Poll(c, m);
            c.At = 2147745792u;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU8(c.At - 16916u);
            c.S0 = c.S0 + 1u;
            mem.WriteU8(c.V1 + 1736u, (byte)c.V0);
            c.V0 = ((int)(c.S0) < 768) ? 1u : 0u;
            if (c.V0 == 0u)
                break;
            c.V1 = c.T0 + c.S0;
        } while (true);
        c.V1 = c.T0 + c.S0;
        c.S0 = 0u;
        do
        {
            Interrupts.Poll(c, m);
            c.V1 = c.T0 + c.S0;
            c.At = 2147942400u;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU8(c.At - 17548u);
            c.S0 = c.S0 + 1u;
            mem.WriteU8(c.V1 + 2504u, (byte)c.V0);
            c.V0 = ((int)(c.S0) < 2048) ? 1u : 0u;
        } while (c.V0 != 0u);
        // Last field, at offset 4552.
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32(c.V0 + 30904u);
        mem.WriteU32(c.T0 + 4552u, c.V0);
        // Restores RA and S0-S4 from the frame and releases it, so the caller gets its saved
        // registers back.
        c.RA = mem.ReadU32(c.SP + 620u);
        c.S4 = mem.ReadU32(c.SP + 616u);
        c.S3 = mem.ReadU32(c.SP + 612u);
        c.S2 = mem.ReadU32(c.SP + 608u);
        c.S1 = mem.ReadU32(c.SP + 604u);
        c.S0 = mem.ReadU32(c.SP + 600u);
        c.SP = c.SP + 624u;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ApplySaveData_dra(CpuContext c, IMemory m)
    {
        // When the pre-hook returns false, both the load and the post-hook are skipped.
        if (!PreHook.Run(GameHooks.PreApplySaveData, c, m))
            return;
        ApplySaveData_dra_Impl(c, m);
        GameHooks.OnApplySaveData(c, m);
    }

    /// <summary>
    /// A0 is a buffer filled by StoreSaveData_dra_Impl. V0 ends as 0 after restoring, or as
    /// 0xFFFFFFFF, with no global written, when offset 564 does not hold 4556.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ApplySaveData_dra_Impl(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.T0 = c.A0;
        c.V1 = mem.ReadU32(c.T0 + 564u);
        c.V0 = 4556u;
        if (c.V1 != c.V0)
        {
            c.V0 = 4294967295u;
            return;
        }
        // V0 is preset to -1 but set to 0 just before the successful return.
        c.V0 = 4294967295u;
        c.T3 = c.T0 + 1388u;
        c.T4 = c.T0 + 1464u;
        c.T1 = 2148073472u;
        c.T1 = c.T1 + 31076u;
        // The halfword at 552 is sign-extended and the halfwords at 554, 556 and 558 are
        // zero-extended. Each is written back as a full word, so the upper halves of those globals
        // are replaced as well.
        c.V1 = (uint)(short)mem.ReadU16(c.T0 + 552u);
        c.A0 = mem.ReadU32(c.T0 + 548u);
        c.A1 = mem.ReadU32(c.T0 + 560u);
        c.A2 = mem.ReadU16(c.T0 + 554u);
        c.V0 = mem.ReadU16(c.T0 + 556u);
        c.A3 = c.T0 + 568u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12464u, c.V0);
        c.V0 = mem.ReadU16(c.T0 + 558u);
        c.T2 = c.T0 + 1384u;
        c.At = 2148073472u;
        mem.WriteU32(c.At + 29856u, c.V1);
        c.At = 2147745792u;
        mem.WriteU32(c.At - 16928u, c.A0);
        c.At = 2147745792u;
        mem.WriteU32(c.At - 13920u, c.A1);
        c.At = 2147745792u;
        mem.WriteU32(c.At - 14496u, c.A2);
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12468u, c.V0);
        // Returns 820 bytes from offset 568 to 0x80090000+31076: 816 in the loop, then one more
        // word once A3 reaches offset 1384.
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A3);
            c.V1 = mem.ReadU32(c.A3 + 4u);
            c.A0 = mem.ReadU32(c.A3 + 8u);
            c.A1 = mem.ReadU32(c.A3 + 12u);
            mem.WriteU32(c.T1, c.V0);
            mem.WriteU32(c.T1 + 4u, c.V1);
            mem.WriteU32(c.T1 + 8u, c.A0);
            mem.WriteU32(c.T1 + 12u, c.A1);
            c.A3 = c.A3 + 16u;
            if (c.A3 == c.T2)
                break;
            c.T1 = c.T1 + 16u;
        } while (true);
        c.T1 = c.T1 + 16u;
        c.V0 = mem.ReadU32(c.A3);
        mem.WriteU32(c.T1, c.V0);
        // Returns the 76 bytes at offset 1388 to the region they were copied from.
        c.A3 = 2147745792u;
        c.A3 = c.A3 - 13912u;
        c.A2 = c.T3;
        c.T1 = c.A2 + 64u;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4u);
            c.A0 = mem.ReadU32(c.A2 + 8u);
            c.A1 = mem.ReadU32(c.A2 + 12u);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4u, c.V1);
            mem.WriteU32(c.A3 + 8u, c.A0);
            mem.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            if (c.A2 == c.T1)
                break;
            c.A3 = c.A3 + 16u;
        } while (true);
        c.A3 = c.A3 + 16u;
        c.V0 = mem.ReadU32(c.A2);
        c.V1 = mem.ReadU32(c.A2 + 4u);
        c.A0 = mem.ReadU32(c.A2 + 8u);
        mem.WriteU32(c.A3, c.V0);
        mem.WriteU32(c.A3 + 4u, c.V1);
        mem.WriteU32(c.A3 + 8u, c.A0);
        // The last two words of the 272-byte target region (at 0x80040000-13568 and -13564) are
        // read before the copy. They are ORed into the loaded values afterwards, so any bit set in
        // memory before the load stays set.
        c.V0 = 2147745792u;
        c.V0 = c.V0 - 13568u;
        c.A3 = c.V0 - 264u;
        c.A2 = c.T4;
        c.T1 = c.A2 + 272u;
        c.T2 = mem.ReadU32(c.V0);
        c.T3 = 2147745792u;
        c.T3 = mem.ReadU32(c.T3 - 13564u);
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4u);
            c.A0 = mem.ReadU32(c.A2 + 8u);
            c.A1 = mem.ReadU32(c.A2 + 12u);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4u, c.V1);
            mem.WriteU32(c.A3 + 8u, c.A0);
            mem.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            if (c.A2 == c.T1)
                break;
            c.A3 = c.A3 + 16u;
        } while (true);
        c.A3 = c.A3 + 16u;
        c.A1 = 0u;
        c.V0 = 2147745792u;
        c.V0 = c.V0 - 13568u;
        c.V1 = mem.ReadU32(c.V0);
        c.A0 = 2147745792u;
        c.A0 = mem.ReadU32(c.A0 - 13564u);
        c.V1 = c.T2 | c.V1;
        c.A0 = c.T3 | c.A0;
        mem.WriteU32(c.V0, c.V1);
        c.At = 2147745792u;
        mem.WriteU32(c.At - 13564u, c.A0);
        // Returns 768 bytes from offset 1736, then 2048 bytes from offset 2504, each to the region
        // it was copied from.
        c.V0 = c.T0 + c.A1;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.V0 + 1736u);
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            mem.WriteU8(c.At - 16916u, (byte)c.V0);
            c.A1 = c.A1 + 1u;
            c.V0 = ((int)(c.A1) < 768) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = c.T0 + c.A1;
                continue;
            }
            break;
        } while (true);
        c.V0 = c.T0 + c.A1;
        c.A1 = 0u;
        c.V0 = c.T0 + c.A1;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.V0 + 2504u);
            c.At = 2147942400u;
            c.At = c.At + c.A1;
            mem.WriteU8(c.At - 17548u, (byte)c.V0);
            c.A1 = c.A1 + 1u;
            c.V0 = ((int)(c.A1) < 2048) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = c.T0 + c.A1;
                continue;
            }
            break;
        } while (true);
        c.V0 = c.T0 + c.A1;
        // Restores the field at 4552 and reports success with V0 = 0.
        c.V1 = mem.ReadU32(c.T0 + 4552u);
        c.V0 = 0u;
        c.At = 2148073472u;
        mem.WriteU32(c.At + 30904u, c.V1);
        return;
    }
}
