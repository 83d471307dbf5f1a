/*
 * Each call advances an entity that fills a chain of 52-byte drawing records with
 * perspective-projected tiles. On the first call (halfword at entity+44 is zero) it initializes
 * the entity, obtains a record chain through an indirect call and presets its fields; if no chain
 * is returned it destroys the entity. On every call it advances four words in the entity, copies
 * vertex and lookup tables into fixed memory, sets up the geometry transform, then projects up to
 * 8 tiles in each of 8 rows for each of 2 passes. Visible tiles consume records, culled ones reuse
 * the current record, and any records left over are marked with 8 in field +50. The entity is
 * destroyed when the sum of two global halfwords falls below 256.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_st0
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityClouds_st0_Impl(CpuContext c, IMemory m)
    {
        // Every memory access below goes through the PSMemory cast of m.
        var pm = (PSMemory)m;
        /* EntityClouds_st0 */
        c.SP = c.SP - 64;
        pm.WriteU32(c.SP + 32, c.S2);
        // S2 holds the entity pointer for the whole call; every entity+N offset below is relative
        // to it.
        c.S2 = c.A0;
        pm.WriteU32(c.SP + 60, c.RA);
        pm.WriteU32(c.SP + 56, c.FP);
        pm.WriteU32(c.SP + 52, c.S7);
        pm.WriteU32(c.SP + 48, c.S6);
        pm.WriteU32(c.SP + 44, c.S5);
        pm.WriteU32(c.SP + 40, c.S4);
        pm.WriteU32(c.SP + 36, c.S3);
        pm.WriteU32(c.SP + 28, c.S1);
        pm.WriteU32(c.SP + 24, c.S0);
        // A zero halfword at +44 selects the one-time setup branch; InitializeEntity_st0 is
        // expected to make it nonzero for later calls.
        c.V0 = pm.ReadU16(c.S2 + 44);
        if (c.V0 != 0)
        {
            c.S3 = 528482304;
        }
        else
        {
            c.S3 = 528482304;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1492;
            c.RA = 0x801BAB58;
            // Called with A0 set to a fixed table address.
            InitializeEntity_st0(c, m);
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = pm.ReadU32(c.V0 - 14368);
            c.A1 = 112;
            c.RA = 0x801BAB70;
            // Indirect call through a function pointer read from a global word, with arguments 4
            // and 112; its V0 result is used as a record index.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            // The result is sign-extended from 16 bits; -1 means nothing was allocated, and the
            // jump to L2 destroys the entity without touching any record.
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L2;
            }
            // The shifts and adds compute index*52: a, 3a, 12a, 13a, 52a; for index 2 this is 104,
            // so T1 is the base table address plus 104.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.T1 = c.V0 + c.V1;
            c.V0 = pm.ReadU32(c.S2 + 52);
            c.V1 = 8388608;
            // Stores the index at +100 and the first record's address at +124 (read again on every
            // later call), and sets bit 0x800000 in the flags word at +52.
            pm.WriteU32(c.S2 + 100, c.A0);
            pm.WriteU32(c.S2 + 124, c.T1);
            c.V0 = c.V0 | c.V1;
            pm.WriteU32(c.S2 + 52, c.V0);
            c.V0 = 15;
            // Presets the first record's halfword and byte fields; several values are written in
            // pairs at offsets 12 bytes apart (+8/+32, +20/+44, +34/+46, +24/+48, +13/+25,
            // +37/+49).
            pm.WriteU16(c.T1 + 26, (ushort)c.V0);
            c.V0 = 70;
            pm.WriteU16(c.T1 + 14, (ushort)c.V0);
            c.V0 = 101;
            pm.WriteU8(c.T1 + 48, (byte)c.V0);
            pm.WriteU8(c.T1 + 24, (byte)c.V0);
            c.V0 = 128;
            pm.WriteU8(c.T1 + 25, (byte)c.V0);
            pm.WriteU8(c.T1 + 13, (byte)c.V0);
            c.V0 = 251;
            c.V1 = 75;
            pm.WriteU8(c.T1 + 49, (byte)c.V0);
            pm.WriteU8(c.T1 + 37, (byte)c.V0);
            c.V0 = 176;
            pm.WriteU16(c.T1 + 44, (ushort)c.V0);
            pm.WriteU16(c.T1 + 20, (ushort)c.V0);
            c.V0 = 123;
            pm.WriteU16(c.T1 + 46, (ushort)c.V0);
            pm.WriteU16(c.T1 + 34, (ushort)c.V0);
            c.V0 = 4;
            pm.WriteU8(c.T1 + 36, 0);
            pm.WriteU8(c.T1 + 12, 0);
            pm.WriteU16(c.T1 + 32, (ushort)c.V1);
            pm.WriteU16(c.T1 + 8, (ushort)c.V1);
            pm.WriteU16(c.T1 + 22, 0);
            pm.WriteU16(c.T1 + 10, 0);
            // Seeds the halfwords at +158 and +162, which are copied into the record's position
            // fields on every call.
            pm.WriteU16(c.S2 + 158, (ushort)c.V1);
            pm.WriteU16(c.S2 + 162, 0);
            pm.WriteU16(c.T1 + 38, (ushort)c.V0);
            pm.WriteU16(c.T1 + 50, 0);
            // The word at offset 0 of each record links to the next; the chain ends at a zero
            // link. Records after the first get only fields +26, +14 and +50 set.
            c.T1 = pm.ReadU32(c.T1);
            if (c.T1 == 0)
            {
                c.A0 = 15;
            }
            else
            {
                c.A0 = 15;
                c.V1 = 550;
                c.V0 = 8;
                do
                {
                    Interrupts.Poll(c, m);
                    pm.WriteU16(c.T1 + 26, (ushort)c.A0);
                    pm.WriteU16(c.T1 + 14, (ushort)c.V1);
                    pm.WriteU16(c.T1 + 50, (ushort)c.V0);
                    c.T1 = pm.ReadU32(c.T1);
                }
  
                while(c.T1 != 0);
            }
            // S3 gets the same value on both paths; it is the output matrix address for RotMatrix
            // below.
            c.S3 = 528482304;
        }
        // S0, S5 and A2 point at fixed work areas: S0 receives projected points, S5 vertex data,
        // A2 the 36-word table.
        c.S0 = 528482304;
        c.S0 = (uint)(c.S0 | 32);
        c.S5 = 528482304;
        c.S5 = (uint)(c.S5 | 96);
        c.A2 = 528482304;
        c.A2 = (uint)(c.A2 | 128);
        c.T8 = 2149056512;
        c.T8 = c.T8 + 8324;
        c.T9 = 0;
        // Adds fixed increments to the words at +132, +140, +136 and +144 on every call.
        c.V1 = 196608;
        c.V0 = pm.ReadU32(c.S2 + 132);
        c.A0 = 524288;
        c.V0 = c.V0 + c.V1;
        pm.WriteU32(c.S2 + 132, c.V0);
        c.V0 = pm.ReadU32(c.S2 + 140);
        c.V1 = pm.ReadU32(c.S2 + 136);
        c.V0 = c.V0 + c.A0;
        pm.WriteU32(c.S2 + 140, c.V0);
        c.V0 = pm.ReadU32(c.S2 + 144);
        c.V1 = c.V1 + c.A0;
        pm.WriteU32(c.S2 + 136, c.V1);
        c.V1 = 262144;
        c.V0 = c.V0 + c.V1;
        pm.WriteU32(c.S2 + 144, c.V0);
        c.A1 = 2149056512;
        c.A1 = c.A1 + 8396;
        // Each Left/Right pair reads or writes one full word without requiring 4-byte alignment.
        // The four blocks copy 32 consecutive bytes from the source table starting at +8396 to
        // S5..S5+31.
        c.V0 = pm.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0 = pm.ReadWordRight(c.V0, c.A1);
        c.V1 = pm.ReadWordLeft(c.V1, c.A1 + 7);
        c.V1 = pm.ReadWordRight(c.V1, c.A1 + 4);
        pm.WriteWordLeft(c.S5 + 3, c.V0);
        pm.WriteWordRight(c.S5, c.V0);
        pm.WriteWordLeft(c.S5 + 7, c.V1);
        pm.WriteWordRight(c.S5 + 4, c.V1);
        c.A1 = 2149056512;
        c.A1 = c.A1 + 8404;
        c.A0 = 528482304;
        c.A0 = (uint)(c.A0 | 104);
        c.V0 = pm.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0 = pm.ReadWordRight(c.V0, c.A1);
        c.V1 = pm.ReadWordLeft(c.V1, c.A1 + 7);
        c.V1 = pm.ReadWordRight(c.V1, c.A1 + 4);
        pm.WriteWordLeft(c.A0 + 3, c.V0);
        pm.WriteWordRight(c.A0, c.V0);
        pm.WriteWordLeft(c.A0 + 7, c.V1);
        pm.WriteWordRight(c.A0 + 4, c.V1);
        c.A1 = 2149056512;
        c.A1 = c.A1 + 8412;
        c.A0 = 528482304;
        c.A0 = (uint)(c.A0 | 112);
        c.V0 = pm.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0 = pm.ReadWordRight(c.V0, c.A1);
        c.V1 = pm.ReadWordLeft(c.V1, c.A1 + 7);
        c.V1 = pm.ReadWordRight(c.V1, c.A1 + 4);
        pm.WriteWordLeft(c.A0 + 3, c.V0);
        pm.WriteWordRight(c.A0, c.V0);
        pm.WriteWordLeft(c.A0 + 7, c.V1);
        pm.WriteWordRight(c.A0 + 4, c.V1);
        c.A1 = 2149056512;
        c.A1 = c.A1 + 8420;
        c.A0 = 528482304;
        c.A0 = (uint)(c.A0 | 120);
        c.V0 = pm.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0 = pm.ReadWordRight(c.V0, c.A1);
        c.V1 = pm.ReadWordLeft(c.V1, c.A1 + 7);
        c.V1 = pm.ReadWordRight(c.V1, c.A1 + 4);
        pm.WriteWordLeft(c.A0 + 3, c.V0);
        pm.WriteWordRight(c.A0, c.V0);
        pm.WriteWordLeft(c.A0 + 7, c.V1);
        pm.WriteWordRight(c.A0 + 4, c.V1);
        c.A0 = 16;
        c.V1 = 8;
        c.V0 = 32;
        c.At = 2147745792;
        // Sets two three-byte global groups to 16, 8 and 32.
        pm.WriteU8(c.At - 13531, (byte)c.A0);
        c.At = 2147745792;
        pm.WriteU8(c.At - 13530, (byte)c.V1);
        c.At = 2147745792;
        pm.WriteU8(c.At - 13529, (byte)c.V0);
        c.At = 2147811328;
        pm.WriteU8(c.At + 17177, (byte)c.A0);
        c.At = 2147811328;
        pm.WriteU8(c.At + 17178, (byte)c.V1);
        c.At = 2147811328;
        pm.WriteU8(c.At + 17179, (byte)c.V0);
        // Copies 36 halfwords from T8, sign-extended, into 36 consecutive words at A2. T9 runs
        // 1..36 and the loop exits right after the 36th store.
        while(true)
        {
            Interrupts.Poll(c, m);
            c.T9 = c.T9 + 1;
            c.V0 = (uint)(short)pm.ReadU16(c.T8);
            c.T8 = c.T8 + 2;
            pm.WriteU32(c.A2, c.V0);
            c.V0 = (int)c.T9 < 36 ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            c.A2 = c.A2 + 4;
        }
        c.A2 = c.A2 + 4;
        c.S1 = 528482304;
        c.S1 = (uint)(c.S1 | 512);
        c.V0 = 4;
        c.At = 528482304;
        // Writes 4 into the byte at offset 3 of each of the two words at S1, which are later
        // copied into records.
        pm.WriteU8(c.At + 515, (byte)c.V0);
        c.At = 528482304;
        pm.WriteU8(c.At + 519, (byte)c.V0);
        c.A0 = 256;
        c.RA = 0x801BAE00;
        // Sets the projection distance to 256 and the screen offset to (128,160), then builds a
        // rotation matrix from the angle table into S3 and loads it; the Rtps/Rtpt calls below use
        // this state.
        SoTN_main.SetGeomScreen(c, m);
        c.A0 = 128;
        c.A1 = 160;
        c.RA = 0x801BAE0C;
        SoTN_main.SetGeomOffset(c, m);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8572;
        c.A1 = c.S3;
        c.RA = 0x801BAE1C;
        SoTN_main.RotMatrix(c, m);
        c.A0 = c.S3;
        c.RA = 0x801BAE24;
        SoTN_main.SetRotMatrix(c, m);
        // S4 walks a table of 8-byte entries (one per pass): the word at S4 points at an 8x8 byte
        // tile map, and S3 = S4+4 gives the pass's depth and halfword.
        c.S4 = 2149056512;
        c.S4 = c.S4 + 8556;
        c.V0 = 2147745792;
        c.V0 = pm.ReadU32(c.V0 - 13928);
        c.T1 = pm.ReadU32(c.S2 + 124);
        // Bit 0 of the global word picks 70 (set) or 71 (clear) for field +14 of the first record.
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
            c.T8 = c.S2 + 134;
        }
        else
        {
            c.T8 = c.S2 + 134;
            c.V0 = 70;
            goto L0;
        }
        c.V0 = 71;
        L0:
        pm.WriteU16(c.T1 + 14, (ushort)c.V0);
        c.V0 = 715784192;
        c.V1 = 2148073472;
        c.V1 = pm.ReadU32(c.V1 + 30984);
        c.V0 = c.V0 | 43691;
        c.V1 = c.V1 << 16;
        long b;
        // Takes the high word of the 64-bit signed product of (value<<16) and a fixed constant,
        // then subtracts the sign bit (value>>31), so a negative product's result is raised by
        // one.
        b = ((long)(int)c.V1 * (long)(int)c.V0);
        c.LO = (uint)(b);
        c.HI = (uint)(b >> 32);
        c.A0 = 2148073472;
        c.A0 = pm.ReadU32(c.A0 + 30988);
        c.A1 = c.HI;
        c.A0 = c.A0 << 16;
        long e;
        e = ((long)(int)c.A0 * (long)(int)c.V0);
        c.LO = (uint)(e);
        c.HI = (uint)(e >> 32);
        c.T9 = 0;
        c.V1 = (uint)((int)c.V1 >> 31);
        c.A1 = c.A1 - c.V1;
        c.V0 = pm.ReadU32(c.S2 + 156);
        c.A0 = (uint)((int)c.A0 >> 31);
        // The two results are subtracted from the words at +156 and +160, which move every call.
        c.V0 = c.V0 - c.A1;
        pm.WriteU32(c.S2 + 156, c.V0);
        c.V0 = pm.ReadU32(c.S2 + 160);
        c.V1 = c.HI;
        c.V1 = c.V1 - c.A0;
        c.A0 = pm.ReadU16(c.S2 + 158);
        c.V0 = c.V0 - c.V1;
        pm.WriteU32(c.S2 + 160, c.V0);
        // The halfwords at +158 and +162 lie inside the words just updated; they and they plus 101
        // / plus 123 become the first record's corner fields.
        pm.WriteU16(c.T1 + 32, (ushort)c.A0);
        pm.WriteU16(c.T1 + 8, (ushort)c.A0);
        c.V0 = pm.ReadU16(c.S2 + 158);
        c.S6 = 8;
        c.V0 = c.V0 + 101;
        pm.WriteU16(c.T1 + 44, (ushort)c.V0);
        pm.WriteU16(c.T1 + 20, (ushort)c.V0);
        c.V0 = pm.ReadU16(c.S2 + 162);
        c.FP = 2147745792;
        // FP points at the same global flag word tested above; its bit 0 is read again for each
        // visible tile.
        c.FP = c.FP - 13928;
        pm.WriteU16(c.T1 + 22, (ushort)c.V0);
        pm.WriteU16(c.T1 + 10, (ushort)c.V0);
        c.V0 = pm.ReadU16(c.S2 + 162);
        c.S3 = c.S4 + 4;
        c.V0 = c.V0 + 123;
        pm.WriteU16(c.T1 + 46, (ushort)c.V0);
        pm.WriteU16(c.T1 + 34, (ushort)c.V0);
        // The first record is fully set up here; tile output starts with the next record in the
        // chain.
        c.T1 = pm.ReadU32(c.T1);
        // Outer loop: two passes (T9 = 0, 1), each with its own halfword pair at T8 and table
        // entry at S4.
        while(true)
        {
            Interrupts.Poll(c, m);
            c.V1 = (uint)(short)pm.ReadU16(c.S2 + 2);
            c.V0 = (uint)(short)pm.ReadU16(c.T8);
            c.T6 = c.V1 + c.V0;
            // T6 = entity+2 plus the pass's halfword, reduced to its signed remainder modulo 2048
            // (adding 2047 makes the shift round toward zero): 3000 gives 952, -100 stays -100,
            // -3000 gives -952.
            if ((int)c.T6 >= 0)
            {
                c.V0 = c.T6;
            }
            else
            {
                c.V0 = c.T6;
                c.V0 = c.T6 + 2047;
            }
            c.V0 = (uint)((int)c.V0 >> 11);
            c.V0 = c.V0 << 11;
            c.T6 = c.T6 - c.V0;
            c.A2 = (uint)(short)pm.ReadU16(c.S3);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)pm.ReadU16(c.V0 + 12434);
            c.S7 = pm.ReadU16(c.S3 + 2);
            // The global halfword is divided by 4 rounding toward zero (adding 3 when negative),
            // so A2 = depth + 64 - that quotient; for -10 the quotient is -2.
            if ((int)c.V0 >= 0)
            {
                c.V1 = c.A2 + 64;
            }
            else
            {
                c.V1 = c.A2 + 64;
                c.V0 = c.V0 + 3;
            }
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A2 = c.V1 - c.V0;
            // Sets GTE control 6 once per pass; control 7 is set per row and control 5 per tile.
            Gte.WriteControl(6, c.A2, 0x801BAF4C);
            c.T7 = 0;
            // Per-row loop: T7 runs 0..7.
            do
            {
                Interrupts.Poll(c, m);
                c.T2 = pm.ReadU16(c.T8 + 4);
                c.V0 = c.T7 << 8;
                // With s = halfword at T8+4 (unsigned, so the negative branch never changes it),
                // control 7 gets T7*256 + 448 - (s mod 256).
                c.A2 = c.V0 + 448;
                if ((int)c.T2 >= 0)
                {
                    c.V1 = c.T2;
                }
                else
                {
                    c.V1 = c.T2;
                    c.V1 = c.T2 + 255;
                }
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V0 = c.V1 << 8;
                c.V0 = c.T2 - c.V0;
                c.A2 = c.A2 - c.V0;
                Gte.WriteControl(7, c.A2, 0x801BAF7C);
                // The row picked from the tile map is (T7 + s/256) mod 8, so the map scrolls by
                // whole rows as s grows.
                c.V1 = c.T7 + c.V1;
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 7;
                }
                c.T2 = (uint)((int)c.V0 >> 3);
                c.V0 = c.T2 << 3;
                c.T2 = c.V1 - c.V0;
                // A2 becomes T7*256 - (s mod 256). Six bytes are derived from it: (983040 -
                // k*A2)>>12 for k = 416, 448, 352, and the same values with 106496, 114688 and
                // 90112 subtracted first. For A2 = 0 they are 240, 240, 240 and 214, 212, 218.
                c.A2 = c.A2 - 448;
                c.V1 = c.A2 << 1;
                c.V1 = c.V1 + c.A2;
                c.V1 = c.V1 << 2;
                c.V0 = c.V1 + c.A2;
                c.V0 = c.V0 << 5;
                c.A3 = 983040;
                c.T0 = c.A3 - c.V0;
                c.A0 = 4294836224;
                c.A0 = (uint)(c.A0 | 24576);
                c.A3 = (uint)((int)c.T0 >> 12);
                c.A0 = c.T0 + c.A0;
                c.V0 = c.A2 << 3;
                c.V0 = c.V0 - c.A2;
                c.V0 = c.V0 << 6;
                pm.WriteU32(c.SP + 16, c.A3);
                c.A3 = 983040;
                c.T0 = c.A3 - c.V0;
                c.V0 = 4294836224;
                c.V0 = (uint)(c.V0 | 16384);
                c.A1 = (uint)((int)c.T0 >> 12);
                c.V0 = c.T0 + c.V0;
                c.V1 = c.V1 - c.A2;
                c.V1 = c.V1 << 5;
                c.T0 = c.A3 - c.V1;
                c.V1 = 4294836224;
                c.V1 = (uint)(c.V1 | 40960);
                // Tile scan state: T5 is the horizontal offset (starting at T6), T3 the column, T4
                // the direction (-1 leftward first).
                c.T5 = c.T6;
                c.T3 = 0;
                c.T4 = 0xFFFFFFFF;
                c.A0 = (uint)((int)c.A0 >> 12);
                c.A2 = pm.ReadU32(c.S4);
                // Only the low byte of the stashed value is reread and stored at S1.
                c.A3 = pm.ReadU8(c.SP + 16);
                c.V0 = (uint)((int)c.V0 >> 12);
                pm.WriteU8(c.S1 + 5, (byte)c.V0);
                c.V0 = (uint)((int)c.T0 >> 12);
                c.V1 = c.T0 + c.V1;
                c.V1 = (uint)((int)c.V1 >> 12);
                pm.WriteU8(c.S1 + 2, (byte)c.V0);
                c.V0 = c.T2 << 3;
                pm.WriteU8(c.S1 + 4, (byte)c.A0);
                pm.WriteU8(c.S1 + 1, (byte)c.A1);
                pm.WriteU8(c.S1 + 6, (byte)c.V1);
                // A0 addresses the chosen 8-byte row of the tile map.
                c.A0 = c.V0 + c.A2;
                pm.WriteU8(c.S1, (byte)c.A3);
                L1:
                while(true)
                {
                    Interrupts.Poll(c, m);
                    // Steps the column before each tile; jumping back to L1 repeats this step.
                    c.T3 = c.T3 + c.T4;
                    while(true)
                    {
                        Interrupts.Poll(c, m);
                        // Columns wrap within 0..7; the first leftward step from 0 gives 7.
                        c.T3 = c.T3 & 7;
                        c.V0 = c.A0 + c.T3;
                        c.A2 = pm.ReadU8(c.V0);
                        c.V0 = c.T4 << 8;
                        // A zero tile byte is empty: the offset still advances 256 in the scan
                        // direction, but no record is used.
                        if (c.A2 == 0)
                        {
                            c.T5 = c.T5 + c.V0;
                            goto L1;
                        }
                        c.T5 = c.T5 + c.V0;
                        Gte.WriteControl(5, c.T5, 0x801BB06C);
                        c.V0 = c.S5 + 24;
                        uint f;
                        f = pm.ReadU32(c.V0);
                        // Projects the single vertex at S5+24 to test visibility; its screen XY is
                        // stored at S0+44.
                        Gte.Write(0, f);
                        uint g;
                        g = pm.ReadU32(c.V0 + 4);
                        Gte.Write(1, g);
                        Gte.Rtps(12, false);
                        c.V1 = 528482304;
                        c.V1 = (uint)(c.V1 | 128);
                        c.V0 = 21;
                        // Field +50 is 21 while the current record is being filled and reset to 8
                        // when the tile is rejected, so a rejected tile leaves the record free for
                        // the next one.
                        pm.WriteU16(c.T1 + 50, (ushort)c.V0);
                        c.V0 = c.A2 << 4;
                        // Each nonzero tile value selects a 16-byte entry in the 36-word table
                        // (offsets 0, 4, 8, 12 are used); values above 8 would index past the 144
                        // copied bytes.
                        c.V1 = c.V0 + c.V1;
                        c.V0 = pm.ReadU16(c.V1);
                        pm.WriteU16(c.T1 + 12, (ushort)c.V0);
                        c.V0 = c.S0 + 44;
                        uint h;
                        h = Gte.Read(14);
                        pm.WriteU32(c.V0, h);
                        uint i;
                        i = pm.ReadU32(c.S5);
                        Gte.Write(0, i);
                        uint k;
                        k = pm.ReadU32(c.S5 + 4);
                        Gte.Write(1, k);
                        uint l;
                        l = pm.ReadU32(c.S5 + 8);
                        Gte.Write(2, l);
                        uint n;
                        n = pm.ReadU32(c.S5 + 12);
                        Gte.Write(3, n);
                        uint p;
                        p = pm.ReadU32(c.S5 + 16);
                        Gte.Write(4, p);
                        uint q;
                        q = pm.ReadU32(c.S5 + 20);
                        Gte.Write(5, q);
                        // Projects the three vertices at S5..S5+20 with the same translation; the
                        // results are stored at S0+8, +20 and +32.
                        Gte.Rtpt(12, false);
                        c.V0 = (uint)(short)pm.ReadU16(c.S0 + 46);
                        // A negative halfword at S0+46 ends the row at once, in either direction.
                        if ((int)c.V0 < 0)
                        {
                            pm.WriteU16(c.T1 + 50, (ushort)c.S6);
                            break;
                        }
                        c.V0 = (uint)(short)pm.ReadU16(c.S0 + 44);
                        // A negative halfword at S0+44 ends the leftward scan: the direction flips
                        // to +1, the offset restarts at T6-256 and the column at 7, so the next
                        // step lands on column 0 at offset T6. Seen while scanning rightward, it
                        // just moves on to the next column.
                        if ((int)c.V0 < 0)
                        {
                            if ((int)c.T4 >= 0)
                            {
                                pm.WriteU16(c.T1 + 50, (ushort)c.S6);
                                goto L1;
                            }
                            pm.WriteU16(c.T1 + 50, (ushort)c.S6);
                            c.T4 = c.T4 + 2;
                            c.T5 = c.T6 - 256;
                            c.T3 = 7;
                            goto L1;
                        }
                        // Tile values below 5 select 74 or 75, others 72 or 73, with the flag
                        // word's bit 0 adding one.
                        c.V0 = (int)c.A2 < 5 ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.V0 = pm.ReadU16(c.FP);
                            c.V0 = c.V0 & 1;
                            c.V0 = c.V0 + 74;
                        }
                        else
                        {
                            c.V0 = pm.ReadU16(c.FP);
                            c.V0 = c.V0 & 1;
                            c.V0 = c.V0 + 72;
                        }
                        pm.WriteU16(c.T1 + 14, (ushort)c.V0);
                        c.V0 = pm.ReadU16(c.V1 + 4);
                        pm.WriteU16(c.T1 + 24, (ushort)c.V0);
                        c.V0 = pm.ReadU16(c.V1 + 8);
                        pm.WriteU16(c.T1 + 36, (ushort)c.V0);
                        uint r;
                        r = Gte.Read(12);
                        pm.WriteU32(c.S0 + 8, r);
                        uint s;
                        s = Gte.Read(13);
                        pm.WriteU32(c.S0 + 20, s);
                        uint v;
                        v = Gte.Read(14);
                        pm.WriteU32(c.S0 + 32, v);
                        c.V0 = (uint)(short)pm.ReadU16(c.S0 + 32);
                        // A third point with halfword S0+32 at 257 or more ends the rightward
                        // scan; in the leftward scan that tile is skipped.
                        c.V0 = (int)c.V0 < 257 ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            if ((int)c.T4 > 0)
                            {
                                pm.WriteU16(c.T1 + 50, (ushort)c.S6);
                                break;
                            }
                            pm.WriteU16(c.T1 + 50, (ushort)c.S6);
                            c.T3 = c.T3 + c.T4;
                        }
                        else
                        {
                            // Accepted tile: the record gets the four projected points, the two
                            // byte triples at S1 (each written twice), the entry's halfwords and
                            // the pass's halfword S7.
                            c.V0 = pm.ReadU16(c.V1 + 12);
                            pm.WriteU16(c.T1 + 48, (ushort)c.V0);
                            c.V0 = pm.ReadU32(c.S0 + 8);
                            pm.WriteU32(c.T1 + 8, c.V0);
                            c.V0 = pm.ReadU32(c.S0 + 20);
                            pm.WriteU32(c.T1 + 20, c.V0);
                            c.V0 = pm.ReadU32(c.S0 + 32);
                            pm.WriteU32(c.T1 + 32, c.V0);
                            c.V0 = pm.ReadU32(c.S0 + 44);
                            pm.WriteU32(c.T1 + 44, c.V0);
                            c.V0 = pm.ReadU32(c.S1);
                            pm.WriteU32(c.T1 + 16, c.V0);
                            pm.WriteU32(c.T1 + 4, c.V0);
                            c.V0 = pm.ReadU32(c.S1 + 4);
                            pm.WriteU16(c.T1 + 38, (ushort)c.S7);
                            pm.WriteU32(c.T1 + 40, c.V0);
                            pm.WriteU32(c.T1 + 28, c.V0);
                            c.T1 = pm.ReadU32(c.T1);
                            // When the chain runs out, the function returns directly through L3,
                            // skipping both the leftover marking and the destroy test.
                            if (c.T1 == 0)
                            {
                                c.T3 = c.T3 + c.T4;
                                goto L3;
                            }
                            c.T3 = c.T3 + c.T4;
                        }
                    }
                    break;
                }
                // After the inner scan breaks, the next row starts with fresh scan state.
                c.T7 = c.T7 + 1;
                c.V0 = (int)c.T7 < 8 ? 1u : 0u;
            }
            while(c.V0 != 0);
            // S3 and S4 step to the next 8-byte table entry and T8 to the next halfword pair.
            c.T9 = c.T9 + 1;
            c.S3 = c.S3 + 8;
            c.S4 = c.S4 + 8;
            c.V0 = (int)c.T9 < 2 ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            c.T8 = c.T8 + 8;
        }
        c.T8 = c.T8 + 8;
        // Marks every unused record left in the chain with 8 in field +50.
        if (c.T1 == 0)
        {
            c.V0 = 8;
        }
        else
        {
            c.V0 = 8;
            do
            {
                Interrupts.Poll(c, m);
                pm.WriteU16(c.T1 + 50, (ushort)c.V0);
                c.T1 = pm.ReadU32(c.T1);
            }

            while(c.T1 != 0);
        }
        c.V0 = 2147942400;
        c.V0 = (uint)(short)pm.ReadU16(c.V0 + 12430);
        c.V1 = 2147942400;
        c.V1 = (uint)(short)pm.ReadU16(c.V1 + 13274);
        // The entity is kept while the sum of the two global halfwords is at least 256; below that
        // it is destroyed.
        c.T5 = c.V0 + c.V1;
        c.V0 = (int)c.T5 < 256 ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto L3;
        }
        L2:
        c.A0 = c.S2;
        c.RA = 0x801BB278;
        DestroyEntity_st0(c, m);
        L3:
        c.RA = pm.ReadU32(c.SP + 60);
        c.FP = pm.ReadU32(c.SP + 56);
        c.S7 = pm.ReadU32(c.SP + 52);
        c.S6 = pm.ReadU32(c.SP + 48);
        c.S5 = pm.ReadU32(c.SP + 44);
        c.S4 = pm.ReadU32(c.SP + 40);
        c.S3 = pm.ReadU32(c.SP + 36);
        c.S2 = pm.ReadU32(c.SP + 32);
        c.S1 = pm.ReadU32(c.SP + 28);
        c.S0 = pm.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
    }
}
