/*
 * Writes byte coordinate pairs and fixed halfwords into records reached through a pointer chain
 * that starts at A2, and returns the pointer after the last record written in V0. With A0 zero it
 * fills one record with half of a 52-byte source entry. That entry is chosen through one of two
 * word tables, and A1's low bit picks which half. Otherwise it fills four successive records with
 * rings traced by rcos and rsin from two angles, taken from the 20-byte entries at A1 and (A1+1)
 * mod 16. Both paths spill RA and S0–S7 to a 56-byte frame and restore them at L1.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
public static partial class SoTN_bo4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO4_func_80121F58(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        // Reserve 56 bytes and spill the saved registers at offsets 16–48 so the shared epilogue
        // at L1 can restore them; S1 takes A2, the first record to fill.
        c.SP -= 56;
        _m.WriteU32(c.SP + 20, c.S1);  
        c.S1 = c.A2;
        _m.WriteU32(c.SP + 48, c.RA); 
        _m.WriteU32(c.SP + 44, c.S7); 
        _m.WriteU32(c.SP + 40, c.S6);
        _m.WriteU32(c.SP + 36, c.S5);
        _m.WriteU32(c.SP + 32, c.S4);
        _m.WriteU32(c.SP + 28, c.S3);
        _m.WriteU32(c.SP + 24, c.S2);
        // A nonzero A0 only saves S0 here and falls through to the ring code after the else block;
        // a zero A0 fills a single record.
        if (c.A0 != 0)
        {
            _m.WriteU32(c.SP + 16, c.S0);
        }
        else
        {
            _m.WriteU32(c.SP + 16, c.S0);
            // Only A3's low 16 bits count. Nonzero reads the word table at +8088; zero reads the
            // one at +8120 and swaps the roles of the source bytes +12/+13 and +24/+25.
            c.V0 = c.A3 << 16;
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.A1 >> 1);
            }
            else
            {
                // The table is indexed by A1 shifted right by one, so A1 values 4 and 5 share an
                // entry.
                c.V0 = (uint)((int)c.A1 >> 1);
                c.V0 <<= 2;
                c.At = 0x80180000;
                c.At += c.V0;
                c.V1 = _m.ReadU32(c.At + 8088);
                // V1*52 is built by shifts and adds: 2V+V=3V, <<2 gives 12V, +V gives 13V, and <<2
                // gives 52V. Entry 3 therefore lands at 0x801D3F00+156.
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V1 = 0x801D0000;
                c.V1 += 16128;
                c.A2 = c.V0 + c.V1;
                c.T0 = _m.ReadU8(c.A2 + 12);
                c.T2 = _m.ReadU8(c.A2 + 24);
                c.A3 = _m.ReadU8(c.A2 + 13);
                c.T1 = _m.ReadU8(c.A2 + 25);
                goto L0;
            }
            c.V0 <<= 2;
            c.At = 0x80180000;
            c.At += c.V0;
            c.V1 = _m.ReadU32(c.At + 8120);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 0x801D0000;
            c.V1 += 16128;
            c.A2 = c.V0 + c.V1;
            c.T0 = _m.ReadU8(c.A2 + 24);
            c.T2 = _m.ReadU8(c.A2 + 12);
            c.A3 = _m.ReadU8(c.A2 + 25);
            c.T1 = _m.ReadU8(c.A2 + 13);
            // These are midpoints of the two source byte pairs: V1=(b12+b24)/2 and A0=(b13+b25)/2.
            // The sums are 32-bit, so they cannot wrap before halving.
            L0:
            c.V1 = _m.ReadU8(c.A2 + 12);
            c.V0 = _m.ReadU8(c.A2 + 24);
            c.A0 = _m.ReadU8(c.A2 + 25);
            c.V1 += c.V0;
            c.V0 = _m.ReadU8(c.A2 + 13);
            c.V0 += c.A0;
            c.A0 = (uint)((int)c.V0 >> 1);
            c.V0 = c.A1 & 1;
            // An even A1 keeps the first endpoint and ends at the midpoint, while an odd A1 starts
            // at the midpoint and ends at the second endpoint. With b12=10 and b24=30 on the +8088
            // path, even writes 10,20 and odd writes 20,30. On the +8120 path the endpoints swap,
            // giving 30,20 or 20,10.
            if (c.V0 == 0)
            {
                c.V1 = (uint)((int)c.V1 >> 1);
            }
            else
            {
                c.V1 = (uint)((int)c.V1 >> 1);
                c.T0 = c.V1;
                c.V1 = c.T2;
                c.A3 = c.A0;
                c.A0 = c.T1;
            }
            _m.WriteU8(c.S1 + 12, (byte)c.T0); 
            _m.WriteU8(c.S1 + 13, (byte)c.A3); 
            _m.WriteU8(c.S1 + 24, (byte)c.V1); 
            _m.WriteU8(c.S1 + 25, (byte)c.A0); 
            // Source bytes +36/+37 are copied into both +36/+37 and +48/+49 of the record.
            c.V0 = _m.ReadU8(c.A2 + 36);
            _m.WriteU8(c.S1 + 36, (byte)c.V0); 
            _m.WriteU8(c.S1 + 48, (byte)c.V0); 
            c.V0 = _m.ReadU8(c.A2 + 37);
            _m.WriteU8(c.S1 + 37, (byte)c.V0); 
            _m.WriteU8(c.S1 + 49, (byte)c.V0); 
            c.V1 = 0x80070000;
            // This is a signed halfword compare: exactly 15 selects 0x118 for +26, and any other
            // value selects 0x10.
            c.V1 = (uint)(short)_m.ReadU16(c.V1 + 25388);
            c.V0 = 0xF;
            if (c.V1 != c.V0)
            {
                c.V0 = 0x10;
            }
            else
            {
                c.V0 = 0x10;
                c.V0 = 0x118;
            }
            _m.WriteU16(c.S1 + 26, (ushort)c.V0);              
            c.V0 = 0x20F;
            _m.WriteU16(c.S1 + 14, (ushort)c.V0);              
            c.V0 = 0x80070000;
            // +38 gets the halfword at 0x80070000+25340 plus 2, truncated to 16 bits on store.
            c.V0 = _m.ReadU16(c.V0 + 25340);
            c.V1 = 0x537;
            _m.WriteU16(c.S1 + 50, (ushort)c.V1);              
            c.V0 += 2;
            _m.WriteU16(c.S1 + 38, (ushort)c.V0);              
            // The record's first word links to the next record, which is returned in V0.
            c.S1 = _m.ReadU32(c.S1);
            c.V0 = c.S1;
            goto L1;
        }
        // On the ring path, entries are 20 bytes apart (A1*4+A1, then <<2). The signed halfword at
        // +15784 of entry A1 becomes the first angle, S5.
        c.A0 = c.A1 + 1;
        c.V0 = c.A1 << 2;
        c.V0 += c.A1;
        c.V0 <<= 2;
        c.At = 0x801D0000;
        c.At += c.V0;
        c.V0 = _m.ReadU16(c.At + 15784);
        // This computes the signed remainder of A1+1 by 16. A negative A0 is biased by 15 before
        // >>4 so the shift rounds toward zero. A1=15 gives 16-16=0, so the second angle S4 comes
        // from entry 0.
        if ((int)c.A0 >= 0)
        {
            c.V1 = c.A0;
        }
        else
        {
            c.V1 = c.A0;
            c.V1 = c.A1 + 16;
        }
        // S3 counts passes from 0, S2 is the outer radius starting at 8, S7 holds -96, and S6 is
        // the 0xFF replacement byte.
        c.S3 = 0;
        c.V0 <<= 16;
        c.S5 = (uint)((int)c.V0 >> 16);
        c.S7 = 0xFFFFFFA0;
        c.V1 = (uint)((int)c.V1 >> 4);
        c.V1 <<= 4;
        c.V1 = c.A0 - c.V1;
        c.V0 = c.V1 << 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.At = 0x801D0000;
        c.At += c.V0;
        c.S4 = (uint)(short)_m.ReadU16(c.At + 15784);
        c.S6 = 0xFF;
        c.S2 = 8;
        // Each pass fills one record and then follows its first word to the next.
        while (true)
        {
            Interrupts.Poll(c, m);
            // The offset is the rcos result >>4, times the radius, then >>8. For a cosine result
            // of 4096 with S2=8: 256*8=2048, and >>8 gives 8, so +12 becomes 104.
            c.A0 = c.S5;
            c.RA = 0x801CEC1C;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long _p = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)_p;
            c.HI = (uint)(_p >> 32);
            c.A0 = c.S5;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 += 96;
            _m.WriteU8(c.S1 + 12, (byte)c.V0); 
            c.RA = 0x801CEC3C;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long _p1 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)_p1;
            c.HI = (uint)(_p1 >> 32);
            c.A0 = c.S4;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            // Vertical bytes are -96 minus the offset, which after byte truncation is 160 minus
            // it; a zero offset stores 160.
            c.V0 = c.S7 - c.V0;
            _m.WriteU8(c.S1 + 13, (byte)c.V0); 
            c.RA = 0x801CEC5C;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long _p2 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)_p2;
            c.HI = (uint)(_p2 >> 32);
            c.A0 = c.S4;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 += 96;
            _m.WriteU8(c.S1 + 24, (byte)c.V0); 
            c.RA = 0x801CEC7C;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long _p3 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)_p3;
            c.HI = (uint)(_p3 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S7 - c.V0;
            _m.WriteU8(c.S1 + 25, (byte)c.V0); 
            // On the fourth pass only, any outer byte in the range 0–3 is replaced with 0xFF.
            c.V0 = 3;
            if (c.S3 == c.V0)
            {
                c.V0 = _m.ReadU8(c.S1 + 12);
                c.V0 = c.V0 < 4 ? 1u : 0;
                if (c.V0 != 0)
                {
                    _m.WriteU8(c.S1 + 12, (byte)c.S6); 
                }
                c.V0 = _m.ReadU8(c.S1 + 24);
                c.V0 = c.V0 < 4 ? 1u : 0;
                if (c.V0 != 0)
                {
                    _m.WriteU8(c.S1 + 24, (byte)c.S6); 
                }
                c.V0 = _m.ReadU8(c.S1 + 13);
                c.V0 = c.V0 < 4 ? 1u : 0;
                if (c.V0 != 0)
                {
                    _m.WriteU8(c.S1 + 13, (byte)c.S6); 
                }
                c.V0 = _m.ReadU8(c.S1 + 25);
                c.V0 = c.V0 < 4 ? 1u : 0;
                if (c.V0 != 0)
                {
                    _m.WriteU8(c.S1 + 25, (byte)c.S6); 
                }
            }
            c.A0 = c.S5;
            c.RA = 0x801CED08;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            // Inner points use radius S3*8, trailing the outer radius by 8. On the first pass the
            // radius is zero, so both inner pairs become (96,160).
            c.S0 = c.S3 << 3;
            long _p4 = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)_p4;
            c.HI = (uint)(_p4 >> 32);
            c.A0 = c.S5;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 += 96;
            _m.WriteU8(c.S1 + 36, (byte)c.V0); 
            c.RA = 0x801CED2C;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long _p5 = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)_p5;
            c.HI = (uint)(_p5 >> 32);
            c.A0 = c.S4;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S7 - c.V0;
            _m.WriteU8(c.S1 + 37, (byte)c.V0); 
            c.RA = 0x801CED4C;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long _p6 = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)_p6;
            c.HI = (uint)(_p6 >> 32);
            c.A0 = c.S4;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 += 96;
            _m.WriteU8(c.S1 + 48, (byte)c.V0); 
            c.RA = 0x801CED6C;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long _p7 = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)_p7;
            c.HI = (uint)(_p7 >> 32);
            // On this path +26 is always 0x18, unlike the 0x10/0x118 choice on the single-record
            // path.
            c.S3 += 1;
            c.V0 = 0x18;
            _m.WriteU16(c.S1 + 26, (ushort)c.V0); 
            c.V0 = 0x20F;
            _m.WriteU16(c.S1 + 14, (ushort)c.V0); 
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S7 - c.V0;
            _m.WriteU8(c.S1 + 49, (byte)c.V0); 
            c.V1 = 0x80070000;
            c.V1 = _m.ReadU16(c.V1 + 25340);
            c.V0 = 0x537;
            _m.WriteU16(c.S1 + 50, (ushort)c.V0); 
            // The test uses the already incremented S3, so passes 0–3 run and the loop exits after
            // the fourth. +38 gets the halfword at 0x80070000+25340 plus 4.
            c.V0 = (uint)((int)c.S3 < 4 ? 1 : 0);
            c.V1 += 4;
            _m.WriteU16(c.S1 + 38, (ushort)c.V1); 
            c.S1 = _m.ReadU32(c.S1);
            if (c.V0 == 0)
            {
                break;
            }
            c.S2 += 8;
        }
        c.S2 += 8;
        // V0 returns the pointer that follows the last record filled.
        c.V0 = c.S1;
    // The shared epilogue restores RA and S0–S7 from the frame and pops 56 bytes.
    L1:
        c.RA = _m.ReadU32(c.SP + 48);
        c.S7 = _m.ReadU32(c.SP + 44);
        c.S6 = _m.ReadU32(c.SP + 40);
        c.S5 = _m.ReadU32(c.SP + 36);
        c.S4 = _m.ReadU32(c.SP + 32);
        c.S3 = _m.ReadU32(c.SP + 28);
        c.S2 = _m.ReadU32(c.SP + 24);
        c.S1 = _m.ReadU32(c.SP + 20);
        c.S0 = _m.ReadU32(c.SP + 16);
        c.SP += 56;
    }
}
