/*
 * Fills a chain of memory records with byte-sized x/y point pairs and fixed halfword fields. It
 * returns in V0 the address read from the first word of the last record it filled. When A0 is
 * nonzero it fills four records as rings around (96, 160), using two angles read from a table with
 * a 20-byte stride and scaled by rcos and rsin at growing radii. When A0 is zero it fills one
 * record with half of the points of a 52-byte entry, chosen through one of two word tables indexed
 * by A1>>1. Callee-saved registers and RA are spilled to a 56-byte frame and reloaded at the end.
 */
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80121F58_dra(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // Cast IMemory to PSMemory for memory access
            var memory = (ZalriVel.Runtime.Memory.PSMemory)m;
c.SP = c.SP - 56;
memory.WriteU32(c.SP + 20, c.S1);
c.S1 = c.A2;
memory.WriteU32(c.SP + 48, c.RA);
memory.WriteU32(c.SP + 44, c.S7);
memory.WriteU32(c.SP + 40, c.S6);
memory.WriteU32(c.SP + 36, c.S5);
memory.WriteU32(c.SP + 32, c.S4);
memory.WriteU32(c.SP + 28, c.S3);
memory.WriteU32(c.SP + 24, c.S2);
// A0 selects ring mode or copy mode, and S0 is saved separately inside each branch.
if (c.A0 != 0)
{
    memory.WriteU32(c.SP + 16, c.S0);
    // The entry offset is A1*20, built as (A1*4 + A1)*4, so A1=3 gives 60.
    c.A0 = c.A1 + 1;
    c.V0 = c.A1 << 2;
    c.V0 = c.V0 + c.A1;
    c.V0 = c.V0 << 2;
    c.At = 0x80140000;
    c.At = c.At + c.V0;
    c.V0 = memory.ReadU16(c.At - 32612);
    c.V1 = c.A0;
    // The signed remainder of A1+1 by 16 adds 15 to negative values before the shift pair, so
    // A1=15 gives 16-16=0 and wraps back to entry 0.
    if ((int)c.A0 < 0)
    {
        c.V1 = c.A1 + 16;
    }
    c.S3 = 0;
    c.V0 = c.V0 << 16;
    // S5 and S4 hold the two angles sign-extended from the table halfwords, and they stay fixed
    // while only the radius changes.
    c.S5 = (uint)((int)c.V0 >> 16);
    // S7 is -96 as a signed word, so the byte S7-v equals 160-v modulo 256. S6 is the 0xFF
    // replacement and S2 is the outer radius, starting at 8.
    c.S7 = 0xFFFFFFA0;
    c.V1 = (uint)((int)c.V1 >> 4);
    c.V1 = c.V1 << 4;
    c.V1 = c.A0 - c.V1;
    c.V0 = c.V1 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.At = 0x80140000;
    c.At = c.At + c.V0;
    c.S4 = (uint)(short)memory.ReadU16(c.At - 32612);
    c.S6 = 0xFF;
    c.S2 = 0x8;
    // Runs four passes, S3=0..3, filling one record each time, with an outer radius of 8*(S3+1)
    // and an inner radius of 8*S3.
    while (true)
    {
        // Polls interrupts once per pass.
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = c.S5;
        c.RA = 0x80122144;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        // The 64-bit product mirrors a MIPS mult into LO/HI, and only LO is read back. For
        // example, rcos returning 4096 becomes 256 after >>4, 2048 after the multiply by 8, and 8
        // after >>8, so x is stored as 104.
        long product = (long)(int)c.V0 * (long)(int)c.S2;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        // A0 is loaded for the next call before this result is finished, so the calls receive S5,
        // S5, S4, S4 in that order.
        c.A0 = c.S5;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.V0 + 96;
        memory.WriteU8(c.S1 + 12, (byte)c.V0);
        c.RA = 0x80122164;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        product = (long)(int)c.V0 * (long)(int)c.S2;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A0 = c.S4;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S7 - c.V0;
        memory.WriteU8(c.S1 + 13, (byte)c.V0);
        c.RA = 0x80122184;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        product = (long)(int)c.V0 * (long)(int)c.S2;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A0 = c.S4;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.V0 + 96;
        memory.WriteU8(c.S1 + 24, (byte)c.V0);
        c.RA = 0x801221A4;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        product = (long)(int)c.V0 * (long)(int)c.S2;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S7 - c.V0;
        memory.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = 3;
        // Only on the last pass, any outer coordinate byte below 4 is overwritten with 0xFF.
        if (c.S3 == c.V0)
        {
            c.V0 = memory.ReadU8(c.S1 + 12);
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 != 0)
            {
                memory.WriteU8(c.S1 + 12, (byte)c.S6);
            }
            c.V0 = memory.ReadU8(c.S1 + 24);
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 != 0)
            {
                memory.WriteU8(c.S1 + 24, (byte)c.S6);
            }
            c.V0 = memory.ReadU8(c.S1 + 13);
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 != 0)
            {
                memory.WriteU8(c.S1 + 13, (byte)c.S6);
            }
            c.V0 = memory.ReadU8(c.S1 + 25);
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 != 0)
            {
                memory.WriteU8(c.S1 + 25, (byte)c.S6);
            }
        }
        c.A0 = c.S5;
        c.RA = 0x80122230;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        // The inner points reuse both angles at radius S3*8, so on the first pass they sit exactly
        // on (96, 160).
        c.S0 = c.S3 << 3;
        product = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A0 = c.S5;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.V0 + 96;
        memory.WriteU8(c.S1 + 36, (byte)c.V0);
        c.RA = 0x80122254;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        product = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A0 = c.S4;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S7 - c.V0;
        memory.WriteU8(c.S1 + 37, (byte)c.V0);
        c.RA = 0x80122274;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        product = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A0 = c.S4;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.V0 + 96;
        memory.WriteU8(c.S1 + 48, (byte)c.V0);
        c.RA = 0x80122294;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        product = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        // S3 is advanced here, before the loop test compares it with 4.
        c.S3 = c.S3 + 1;
        c.V0 = 0x18;
        memory.WriteU16(c.S1 + 26, (ushort)c.V0);
        c.V0 = 0x10F;
        memory.WriteU16(c.S1 + 14, (ushort)c.V0);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.S7 - c.V0;
        memory.WriteU8(c.S1 + 49, (byte)c.V0);
        // The halfword at +38 gets a global value plus 4 (copy mode adds 2 instead), while +14,
        // +26 and +50 get constants.
        c.V1 = 0x80070000;
        c.V1 = memory.ReadU16(c.V1 + 13308);
        c.V0 = 0x537;
        memory.WriteU16(c.S1 + 50, (ushort)c.V0);
        c.V0 = (uint)((int)c.S3 < 4 ? 1 : 0);
        c.V1 = c.V1 + 4;
        memory.WriteU16(c.S1 + 38, (ushort)c.V1);
        // Follows the record's first word to the next record, so each pass writes a different
        // record.
        c.S1 = memory.ReadU32(c.S1);
        if (c.V0 == 0)
        {
            break;
        }
        c.S2 = c.S2 + 8;
    }
    c.S2 = c.S2 + 8;
    // Returns the address that follows the fourth record filled.
    c.V0 = c.S1;
}
else
{
    memory.WriteU32(c.SP + 16, c.S0);
    // Only the low 16 bits of A3 decide which outer point of the source is taken first.
    c.V0 = c.A3 << 16;
    if (c.V0 != 0)
    {
        // The word picked by A1>>1 is an entry index scaled by 52 as ((v*3)<<2 + v)<<2, so index 2
        // lands 104 bytes past the base.
        c.V0 = (uint)((int)c.A1 >> 1);
        c.V0 = c.V0 << 2;
        c.At = 0x800B0000;
        c.At = c.At + c.V0;
        c.V1 = memory.ReadU32(c.At - 7632);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80140000;
        c.V1 = c.V1 - 32268;
        c.A2 = c.V0 + c.V1;
        c.T0 = memory.ReadU8(c.A2 + 12);
        c.T2 = memory.ReadU8(c.A2 + 24);
        c.A3 = memory.ReadU8(c.A2 + 13);
        c.T1 = memory.ReadU8(c.A2 + 25);
    }
    else
    {
        c.V0 = (uint)((int)c.A1 >> 1);
        c.V0 = c.V0 << 2;
        c.At = 0x800B0000;
        c.At = c.At + c.V0;
        // This table starts 32 bytes after the one used when A3's low half is nonzero.
        c.V1 = memory.ReadU32(c.At - 7600);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80140000;
        c.V1 = c.V1 - 32268;
        c.A2 = c.V0 + c.V1;
        c.T0 = memory.ReadU8(c.A2 + 24);
        c.T2 = memory.ReadU8(c.A2 + 12);
        c.A3 = memory.ReadU8(c.A2 + 25);
        c.T1 = memory.ReadU8(c.A2 + 13);
    }
    // Takes the midpoint of the source's outer points, with x at +12/+24 and y at +13/+25, each
    // sum halved by a signed shift.
    c.V1 = memory.ReadU8(c.A2 + 12);
    c.V0 = memory.ReadU8(c.A2 + 24);
    c.A0 = memory.ReadU8(c.A2 + 25);
    c.V1 = c.V1 + c.V0;
    c.V0 = memory.ReadU8(c.A2 + 13);
    c.V0 = c.V0 + c.A0;
    c.A0 = (uint)((int)c.V0 >> 1);
    c.V0 = c.A1 & 1;
    c.V1 = (uint)((int)c.V1 >> 1);
    // Odd A1 writes the midpoint and then the second point, while even A1 writes the first point
    // and then the midpoint, so consecutive A1 values cover the two halves.
    if (c.V0 != 0)
    {
        c.T0 = c.V1;
        c.V1 = c.T2;
        c.A3 = c.A0;
        c.A0 = c.T1;
    }
    memory.WriteU8(c.S1 + 12, (byte)c.T0);
    memory.WriteU8(c.S1 + 13, (byte)c.A3);
    memory.WriteU8(c.S1 + 24, (byte)c.V1);
    memory.WriteU8(c.S1 + 25, (byte)c.A0);
    // Both inner points are set to the source's single point at +36/+37.
    c.V0 = memory.ReadU8(c.A2 + 36);
    memory.WriteU8(c.S1 + 36, (byte)c.V0);
    memory.WriteU8(c.S1 + 48, (byte)c.V0);
    c.V0 = memory.ReadU8(c.A2 + 37);
    memory.WriteU8(c.S1 + 37, (byte)c.V0);
    memory.WriteU8(c.S1 + 49, (byte)c.V0);
    c.V1 = 0x80070000;
    // +26 gets 0x118 when this signed halfword equals 15, and otherwise 0x18 as in ring mode.
    c.V1 = (uint)(short)memory.ReadU16(c.V1 + 13356);
    c.V0 = 0xF;
    if (c.V1 != c.V0)
    {
        c.V0 = 0x18;
    }
    else
    {
        c.V0 = 0x118;
    }
    memory.WriteU16(c.S1 + 26, (ushort)c.V0);
    c.V0 = 0x10F;
    memory.WriteU16(c.S1 + 14, (ushort)c.V0);
    c.V0 = 0x80070000;
    c.V0 = memory.ReadU16(c.V0 + 13308);
    c.V1 = 0x537;
    memory.WriteU16(c.S1 + 50, (ushort)c.V1);
    c.V0 = c.V0 + 2;
    memory.WriteU16(c.S1 + 38, (ushort)c.V0);
    // Returns the next record's address, taken from this record's first word.
    c.S1 = memory.ReadU32(c.S1);
    c.V0 = c.S1;
}
// Reloads the saved registers and releases the 56-byte frame.
c.RA = memory.ReadU32(c.SP + 48);
c.S7 = memory.ReadU32(c.SP + 44);
c.S6 = memory.ReadU32(c.SP + 40);
c.S5 = memory.ReadU32(c.SP + 36);
c.S4 = memory.ReadU32(c.SP + 32);
c.S3 = memory.ReadU32(c.SP + 28);
c.S2 = memory.ReadU32(c.SP + 24);
c.S1 = memory.ReadU32(c.SP + 20);
c.S0 = memory.ReadU32(c.SP + 16);
c.SP = c.SP + 56;
        }
    }
}
