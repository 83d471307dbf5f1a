/*
 * Runs one update of a state machine for the entity whose address arrives in A0. The step number
 * is the 16-bit field at entity offset 44. Steps 0–5 look up a code address in a table and jump to
 * the matching label; each branch reads and writes entity fields and then advances the step or
 * waits. Several branches get a chain of linked 52-byte records from an allocator reached through
 * Dispatcher.Call, and store its index at +100 and its first record at +124. Later steps read that
 * chain back to set coordinates and colour bytes, using rcos/rsin results scaled by fields +128
 * and +136. The last branches also use three global words at 2149384192 + 9940/9944/9948, which
 * are shared across calls.
 */
namespace Recompiled;

public static partial class SoTN_rbo5
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityUnkId17_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var ps = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Reserves a 32-byte frame and saves S0, S1, S2 and RA at SP+16..28. Label l13 restores
        // them, so every path through steps 0–5 that ends at l13 leaves the caller's registers
        // intact.
        c.SP = c.SP - 32;
        ps.WriteU32(c.SP + 24, c.S2);
        // From here on S2 holds the entity pointer, and every offset such as +44 or +128 in steps
        // 0–5 is relative to it.
        c.S2 = c.A0;
        ps.WriteU32(c.SP + 28, c.RA);
        ps.WriteU32(c.SP + 20, c.S1);
        ps.WriteU32(c.SP + 16, c.S0);
        c.V1 = ps.ReadU16(c.S2 + 44);
        // Only steps 0–5 are dispatched. A step of 6 or more just computes V0 and drops out of the
        // if to l13, so that call changes nothing in the entity.
        c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The table entry is the word at 2149253120 + 11224 + step*4. For example, step 2
            // reads the entry 8 bytes into the table.
            c.At = 2149253120;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At + 11224);
            // Each known table value is matched to its label here. The value is compared as a
            // plain address, so a new table entry needs a matching case.
            switch (c.V0)
            {
                case 2149268304u:
                    goto l0;
                case 2149268624u:
                    goto l4;
                case 2149268656u:
                    goto l5;
                case 2149268800u:
                    goto l7;
                case 2149268924u:
                    goto l8;
                case 2149269312u:
                    goto l10;
                case 2149270124u:
                    goto l14;
                case 2149270148u:
                    goto l15;
                case 2149270176u:
                    goto l16;
                case 2149270364u:
                    goto l18;
                case 2149270604u:
                    goto l19;
                case 2149270756u:
                    goto l23;
                case 2149271320u:
                    goto l26;
            }
            // Any table value not listed is handed to the dispatcher as a call target, and the
            // method returns at once from there.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        l0:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1132;
            c.RA = 2149268320;
            InitializeEntity_rbo5(c, m);
            // Byte +25 always gets its low four bits set, on both branches below.
            c.V0 = ps.ReadU8(c.S2 + 25);
            c.V1 = ps.ReadU16(c.S2 + 48);
            c.V0 = c.V0 | 15;
            c.V1 = c.V1 & 15;
            // The low nibble of +48 picks the byte stored at +108: nibble 0 or 1 gives 128, any
            // other nibble gives 32. For example, a parameter of 0x0103 has nibble 3 and stores
            // 32.
            c.V1 = (uint)(c.V1 < 2 ? 1 : 0);
            if (c.V1 != 0)
            {
                ps.WriteU8(c.S2 + 25, ((byte)(c.V0)));
            }
            else
            {
                ps.WriteU8(c.S2 + 25, ((byte)(c.V0)));
                c.V0 = 32;
                goto l1;
            }
            c.V0 = 128;
        l1:
            ps.WriteU8(c.S2 + 108, ((byte)(c.V0)));
            c.V0 = ps.ReadU16(c.S2 + 48);
            c.V0 = c.V0 & 15;
            c.V0 = c.V0 << 1;
            // A halfword from the table at 2149056512 + 1496, indexed by nibble*2, is stored in
            // both +26 and +28. Nibble 3 reads the entry 6 bytes in.
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V1 = ps.ReadU16(c.At + 1496);
            c.V0 = ps.ReadU16(c.S2 + 48);
            c.V0 = c.V0 & 1;
            ps.WriteU16(c.S2 + 26, ((ushort)(c.V1)));
            if (c.V0 == 0)
            {
                ps.WriteU16(c.S2 + 28, ((ushort)(c.V1)));
            }
            else
            {
                ps.WriteU16(c.S2 + 28, ((ushort)(c.V1)));
                // If bit 0 of the parameter is set, +30 gets the low 16 bits of 4294966272, which
                // is 0xFC00, or −1024 as a signed halfword. Otherwise +30 gets 0. Steps l8/l10
                // read +30 signed and subtract 1024, so the value they pass is −2048 or −1024.
                c.V0 = 4294966272;
                ps.WriteU16(c.S2 + 30, ((ushort)(c.V0)));
                goto l2;
            }
            ps.WriteU16(c.S2 + 30, ((ushort)(0)));
        l2:
            c.V0 = ps.ReadU16(c.S2 + 48);
            // +36 becomes (64 − parameter) & 15. A parameter of 3 gives 61 & 15 = 13. This value
            // is copied into the first record's +38 below.
            c.V1 = 64;
            c.V1 = c.V1 - c.V0;
            c.V0 = ps.ReadU16(c.S2 + 48);
            c.V1 = c.V1 & 15;
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                ps.WriteU16(c.S2 + 36, ((ushort)(c.V1)));
            }
            else
            {
                ps.WriteU16(c.S2 + 36, ((ushort)(c.V1)));
                // Bit 8 of the parameter picks the halfword stored at +86: 100 when the bit is
                // set, 98 when clear.
                c.V0 = 100;
                goto l3;
            }
            c.V0 = 98;
        l3:
            ps.WriteU16(c.S2 + 86, ((ushort)(c.V0)));
            c.A0 = 1;
            // Calls the routine whose address is stored at 2147745792 − 14408, with A0 = 1 and A1
            // = 1. Its V0 result is cut to 16 bits and sign-extended, and a result of −1
            // (4294967295) means no record was obtained, so the entity is destroyed at l12.
            c.V0 = 2147745792;
            c.V0 = ps.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 2149268504;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)(((int)c.V0) >> 16);
            c.V0 = 4294967295;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto l12;
            }
            // The shifts and adds compute index*52 (2i+i = 3i, then 12i, then 13i, then 52i). For
            // index 3, the record is at 2148007936 + 28652 + 156.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.A1 = c.V0 + c.V1;
            c.V0 = ps.ReadU32(c.S2 + 52);
            // +100 keeps the index, +124 keeps the first record's address, and bit 0x800000
            // (8388608) is ORed into the flags word at +52.
            ps.WriteU32(c.S2 + 100, c.A0);
            c.A0 = ps.ReadU16(c.S2 + 2);
            c.V1 = 8388608;
            ps.WriteU32(c.S2 + 124, c.A1);
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S2 + 52, c.V0);
            // The record's +8/+10 copy the entity halfwords +2/+6. Steps l8 and l10 later add
            // their computed offsets to these stored values rather than to the live fields.
            ps.WriteU16(c.A1 + 8, ((ushort)(c.A0)));
            c.V0 = ps.ReadU16(c.S2 + 6);
            ps.WriteU16(c.A1 + 10, ((ushort)(c.V0)));
            c.V1 = ps.ReadU16(c.S2 + 36);
            c.V0 = 10;
            ps.WriteU16(c.A1 + 50, ((ushort)(c.V0)));
            ps.WriteU16(c.A1 + 38, ((ushort)(c.V1)));
            // Clears byte +132, which step l4 waits on, and the word +128, which l8/l10 use as a
            // 16.16 magnitude.
            ps.WriteU8(c.S2 + 132, ((byte)(0)));
            ps.WriteU32(c.S2 + 128, 0);
            goto l13;
        l4:
            c.V1 = ps.ReadU8(c.S2 + 132);
            c.V0 = 32847;
            if (c.V1 == 0)
            {
                ps.WriteU16(c.S2 + 22, ((ushort)(c.V0)));
                goto l13;
            }
            ps.WriteU16(c.S2 + 22, ((ushort)(c.V0)));
            c.V0 = ps.ReadU16(c.S2 + 44);
            c.V1 = 64;
            ps.WriteU16(c.S2 + 156, ((ushort)(c.V1)));
            goto l6;
        l5:
            c.A0 = ps.ReadU16(c.S2 + 48);
            c.V0 = 1;
            c.V1 = c.A0 & 255;
            if (c.V1 != c.V0)
            {
                c.V0 = c.A0 & 256;
            }
            else
            {
                c.V0 = c.A0 & 256;
                // The animation table is 2149056512 + 1508, or + 1516 when bit 8 of the parameter
                // is set. AnimateEntity gets it in A0 and the entity in A1.
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1508;
                if (c.V0 != 0)
                {
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 1516;
                }
                c.A1 = c.S2;
                c.RA = 2149268708;
                AnimateEntity_rbo5(c, m);
                c.V0 = 2147745792;
                // The routine at 2147745792 − 14372 is called with A0 = 1544 only when the low
                // four bits of the global word at 2147745792 − 13928 are all zero.
                c.V0 = ps.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 15;
                if (c.V0 == 0)
                {
                    c.V0 = 2147745792;
                    c.V0 = ps.ReadU32(c.V0 - 14372);
                    c.A0 = 1544;
                    c.RA = 2149268752;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
                // Decrements +156 and tests only its low 16 bits. Starting from 64, the step
                // advances on the 64th call that reaches this line.
                c.V0 = ps.ReadU16(c.S2 + 156);
                c.V0 = c.V0 - 1;
                ps.WriteU16(c.S2 + 156, ((ushort)(c.V0)));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    goto l13;
                }
            }
            // Shared tail for l5 and l4: the step halfword is read and incremented at l6.
            c.V0 = ps.ReadU16(c.S2 + 44);
        l6:
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S2 + 44, ((ushort)(c.V0)));
            goto l13;
        l7:
            c.V0 = 2147745792;
            c.V0 = ps.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                goto l13;
            }
            c.V0 = ps.ReadU16(c.S2 + 22);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S2 + 22, ((ushort)(c.V0)));
            c.V1 = ps.ReadU16(c.S2 + 22);
            // The step advances once +22 exceeds 32856. Starting from the 32847 written by l4,
            // that takes 10 increments.
            c.V0 = 32856;
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto l13;
            }
            c.V0 = 2147745792;
            c.V0 = ps.ReadU32(c.V0 - 14372);
            c.A0 = 1556;
            c.RA = 2149268880;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU16(c.S2 + 44);
            // On advancing, +22 is reset to 32847, the routine at −14372 is called with 1556, and
            // the step is bumped.
            c.V1 = 32847;
            ps.WriteU16(c.S2 + 22, ((ushort)(c.V1)));
            c.V1 = ps.ReadU16(c.S2 + 48);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S2 + 44, ((ushort)(c.V0)));
            c.V0 = 5;
            // Only a parameter of exactly 5 also sets byte +320 to 1. V0 is set to 1 on both
            // branches.
            if (c.V1 != c.V0)
            {
                c.V0 = 1;
                goto l13;
            }
            c.V0 = 1;
            ps.WriteU8(c.S2 + 320, ((byte)(c.V0)));
            goto l13;
        l8:
            c.S1 = ps.ReadU32(c.S2 + 128);
            if ((int)c.S1 >= 0)
            {
                c.V0 = 65535;
            }
            else
            {
                c.V0 = 65535;
                c.S1 = c.S1 + c.V0;
            }
            // The angle argument is the signed halfword +30 minus 1024, as prepared in step 0.
            c.A0 = (uint)((short)ps.ReadU16(c.S2 + 30));
            c.S1 = (uint)(((int)c.S1) >> 16);
            c.A0 = c.A0 - 1024;
            c.RA = 2149268960;
            SoTN_main.rcos(c, m);
            {
                // The 64-bit product of rcos's result and S1 is split into LO/HI. Only LO is used,
                // then shifted right by 12 (divided by 4096, rounding down).
                long _mul = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)_mul;
                c.HI = (uint)(_mul >> 32);
            }
            c.A0 = (uint)((short)ps.ReadU16(c.S2 + 30));
            c.A0 = c.A0 - 1024;
            c.S0 = c.LO;
            c.S0 = (uint)(((int)c.S0) >> 12);
            c.RA = 2149268988;
            SoTN_main.rsin(c, m);
            {
                long _mul = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)_mul;
                c.HI = (uint)(_mul >> 32);
            }
            c.A1 = ps.ReadU32(c.S2 + 124);
            c.V1 = ps.ReadU16(c.S2 + 48);
            c.V0 = ps.ReadU16(c.A1 + 8);
            c.V1 = c.V1 & 256;
            // Entity +2 = record +8 + (rcos·S1 >> 12), and entity +6 = record +10 + (rsin·S1 >>
            // 12). Record +8/+10 are the values copied in step 0.
            c.S0 = c.S0 + c.V0;
            ps.WriteU16(c.S2 + 2, ((ushort)(c.S0)));
            c.A0 = ps.ReadU16(c.A1 + 10);
            c.V0 = c.LO;
            c.V0 = (uint)(((int)c.V0) >> 12);
            c.V0 = c.V0 + c.A0;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1508;
            // Bit 8 of the parameter picks animation table 1516 instead of 1508, as in l5.
            if (c.V1 == 0)
            {
                ps.WriteU16(c.S2 + 6, ((ushort)(c.V0)));
            }
            else
            {
                ps.WriteU16(c.S2 + 6, ((ushort)(c.V0)));
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1516;
            }
            c.A1 = c.S2;
            c.RA = 2149269064;
            AnimateEntity_rbo5(c, m);
            c.V0 = 2147745792;
            c.V0 = ps.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 15;
            if (c.V0 == 0)
            {
                c.V0 = 2147745792;
                c.V0 = ps.ReadU32(c.V0 - 14372);
                c.A0 = 1544;
                c.RA = 2149269108;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            // Word +136 is changed by the signed halfword at 2149056512 + 1472 + nibble*2. The
            // value is subtracted when bit 8 is set and added when it is clear, so +136 acts as a
            // per-call increment for +128.
            c.V1 = ps.ReadU16(c.S2 + 48);
            c.V0 = c.V1 & 256;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 15;
            }
            else
            {
                c.V0 = c.V1 & 15;
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V1 = (uint)(((short)ps.ReadU16(c.At + 1472)));
                c.V0 = ps.ReadU32(c.S2 + 136);
                c.V0 = c.V0 - c.V1;
                goto l9;
            }
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = (uint)(((short)ps.ReadU16(c.At + 1472)));
            c.V1 = ps.ReadU32(c.S2 + 136);
            c.V0 = c.V0 + c.V1;
        l9:
            ps.WriteU32(c.S2 + 136, c.V0);
            // +128 += +136. The magnitude is then taken so that the limit applies in both
            // directions.
            c.V0 = ps.ReadU32(c.S2 + 128);
            c.V1 = ps.ReadU32(c.S2 + 136);
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.S2 + 128, c.V0);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
            // 786432 is 12 << 16. Once |+128| exceeds it, byte +508 is set to 1 and the step
            // advances, and a parameter of 5 also sets +320.
            c.V1 = 786432;
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 == 0)
            {
                c.A0 = 1;
            }
            else
            {
                c.A0 = 1;
                c.V0 = ps.ReadU16(c.S2 + 44);
                c.V1 = ps.ReadU16(c.S2 + 48);
                ps.WriteU8(c.S2 + 508, ((byte)(c.A0)));
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S2 + 44, ((ushort)(c.V0)));
                c.V0 = 5;
                if (c.V1 == c.V0)
                {
                    ps.WriteU8(c.S2 + 320, ((byte)(c.A0)));
                }
            }
            // Byte +484 rises by 1 per call while below 128. Because the test comes before the
            // increment, the byte stops at 128.
            c.V0 = ps.ReadU8(c.S2 + 484);
            c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto l13;
            }
            c.V0 = ps.ReadU8(c.S2 + 484);
            c.V0 = c.V0 + 1;
            ps.WriteU8(c.S2 + 484, ((byte)(c.V0)));
            goto l13;
        l10:
            c.V0 = ps.ReadU8(c.S2 + 484);
            c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU8(c.S2 + 484);
                c.V0 = c.V0 + 2;
                ps.WriteU8(c.S2 + 484, ((byte)(c.V0)));
            }
            c.S1 = ps.ReadU32(c.S2 + 128);
            if ((int)c.S1 >= 0)
            {
                c.V0 = 65535;
            }
            else
            {
                c.V0 = 65535;
                c.S1 = c.S1 + c.V0;
            }
            c.A0 = (uint)((short)ps.ReadU16(c.S2 + 30));
            c.S1 = (uint)(((int)c.S1) >> 16);
            c.A0 = c.A0 - 1024;
            c.RA = 2149269384;
            SoTN_main.rcos(c, m);
            {
                long _mul = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)_mul;
                c.HI = (uint)(_mul >> 32);
            }
            c.A0 = (uint)((short)ps.ReadU16(c.S2 + 30));
            c.A0 = c.A0 - 1024;
            c.S0 = c.LO;
            c.S0 = (uint)(((int)c.S0) >> 12);
            c.RA = 2149269412;
            SoTN_main.rsin(c, m);
            {
                long _mul = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)_mul;
                c.HI = (uint)(_mul >> 32);
            }
            c.A1 = ps.ReadU32(c.S2 + 124);
            c.V1 = ps.ReadU16(c.S2 + 48);
            c.V0 = ps.ReadU16(c.A1 + 8);
            c.V1 = c.V1 & 256;
            c.S0 = c.S0 + c.V0;
            ps.WriteU16(c.S2 + 2, ((ushort)(c.S0)));
            c.A0 = ps.ReadU16(c.A1 + 10);
            c.V0 = c.LO;
            c.V0 = (uint)(((int)c.V0) >> 12);
            c.V0 = c.V0 + c.A0;
            // This step uses animation tables 1524/1532 instead of 1508/1516.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1524;
            if (c.V1 == 0)
            {
                ps.WriteU16(c.S2 + 6, ((ushort)(c.V0)));
            }
            else
            {
                ps.WriteU16(c.S2 + 6, ((ushort)(c.V0)));
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1532;
            }
            c.A1 = c.S2;
            c.RA = 2149269488;
            AnimateEntity_rbo5(c, m);
            // +30 grows each call by the table halfword at 2149056512 + 1484 + nibble*2, so the
            // angle given to rcos/rsin moves between calls.
            c.V0 = ps.ReadU16(c.S2 + 48);
            c.V1 = ps.ReadU16(c.S2 + 30);
            c.V0 = c.V0 & 15;
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU16(c.At + 1484);
            c.A0 = ps.ReadU16(c.S2 + 48);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.A0 & 256;
            if (c.V0 == 0)
            {
                ps.WriteU16(c.S2 + 30, ((ushort)(c.V1)));
            }
            else
            {
                ps.WriteU16(c.S2 + 30, ((ushort)(c.V1)));
                c.V0 = c.A0 & 15;
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V1 = (uint)(((short)ps.ReadU16(c.At + 1472)));
                c.V0 = ps.ReadU32(c.S2 + 136);
                c.V0 = c.V0 - c.V1;
                goto l11;
            }
            c.V0 = c.A0 & 15;
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = (uint)(((short)ps.ReadU16(c.At + 1472)));
            c.V1 = ps.ReadU32(c.S2 + 136);
            c.V0 = c.V0 + c.V1;
        l11:
            ps.WriteU32(c.S2 + 136, c.V0);
            c.V0 = ps.ReadU32(c.S2 + 128);
            c.V1 = ps.ReadU32(c.S2 + 136);
            c.V0 = c.V0 + c.V1;
            // 4194304 is 64 << 16. This is a signed compare with no absolute value, so only a
            // positive +128 above it sends the entity to l12.
            c.V1 = 4194304;
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 == 0)
            {
                ps.WriteU32(c.S2 + 128, c.V0);
                goto l13;
            }
            ps.WriteU32(c.S2 + 128, c.V0);
        l12:
            c.A0 = c.S2;
            c.RA = 2149269644;
            DestroyEntity_rbo5(c, m);
        }
    l13:
        c.RA = ps.ReadU32(c.SP + 28);
        c.S2 = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    l14:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 1000;
        c.RA = 2149270140;
        InitializeEntity_rbo5(c, m);
        goto l27;
    l15:
        c.V0 = ps.ReadU8(c.S3 + 132);
        if (c.V0 == 0)
        {
            goto l27;
        }
        c.V0 = ps.ReadU16(c.S3 + 44);
        ps.WriteU8(c.S3 + 132, ((byte)(0)));
        goto l21;
    l16:
        c.A0 = 17;
        c.V0 = 2147745792;
        c.V0 = ps.ReadU32(c.V0 - 14368);
        c.A1 = 48;
        c.RA = 2149270200;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)(((int)c.V0) >> 16);
        c.V0 = 4294967295;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S2 = c.V0 + c.V1;
            c.V0 = ps.ReadU32(c.S3 + 52);
            c.V1 = 8388608;
            ps.WriteU32(c.S3 + 100, c.A0);
            ps.WriteU32(c.S3 + 124, c.S2);
            c.V0 = c.V0 | c.V1;
            if (c.S2 == 0)
            {
                ps.WriteU32(c.S3 + 52, c.V0);
            }
            else
            {
                ps.WriteU32(c.S3 + 52, c.V0);
                c.V0 = 8;
                c.A0 = 208;
                c.V1 = 51;
                // Walks the chain through each record's first word until it reads zero. Each
                // record gets bytes +4..+6 = 8, halfword +38 = 208 and halfword +50 = 51.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S0 = c.S2;
                    ps.WriteU8(c.S2 + 6, ((byte)(c.V0)));
                    ps.WriteU8(c.S2 + 5, ((byte)(c.V0)));
                    ps.WriteU8(c.S2 + 4, ((byte)(c.V0)));
                    ps.WriteU16(c.S2 + 38, ((ushort)(c.A0)));
                    ps.WriteU16(c.S2 + 50, ((ushort)(c.V1)));
                    c.S2 = ps.ReadU32(c.S2);
                    if (c.S2 == 0)
                    {
                        break;
                    }
                }
            }
            // S0 trails S2 by one record, so +128 ends up holding the last record in the chain
            // rather than the first.
            ps.WriteU32(c.S3 + 128, c.S0);
            goto l17;
        }
        c.A0 = c.S3;
        c.RA = 2149270344;
        DestroyEntity_rbo5(c, m);
        goto l27;
    l17:
        c.V0 = ps.ReadU16(c.S3 + 44);
        c.V0 = c.V0 + 1;
        goto l22;
    l18:
        c.V1 = ps.ReadU32(c.S3 - 60);
        if ((int)c.V1 >= 0)
        {
            c.V0 = (uint)(((int)c.V1) >> 16);
        }
        else
        {
            c.V0 = (uint)(((int)c.V1) >> 16);
            c.V0 = 65535;
            c.V1 = c.V1 + c.V0;
            c.V0 = (uint)(((int)c.V1) >> 16);
        }
        if ((int)c.V0 >= 0)
        {
            c.A2 = c.V0;
        }
        else
        {
            c.A2 = c.V0;
            c.A2 = 0 - c.V0;
        }
        c.S0 = 0;
        // A1 starts at −108 and A0 at 2·A2 + 64. A2 is sign-extended from 16 bits, and both values
        // drop by 2 for each record.
        c.A1 = 4294967188;
        c.V0 = c.A2 << 16;
        c.V0 = (uint)(((int)c.V0) >> 15);
        c.A0 = c.V0 + 64;
        c.S2 = ps.ReadU32(c.S3 + 124);
        c.V0 = ps.ReadU16(c.S3 + 6);
        c.T1 = ps.ReadU16(c.S3 + 2);
        c.A3 = c.V0 - 40;
        c.T0 = c.T1 - c.A2;
        // Fills exactly 32 records starting at +124. For record i, +8 = (+2 − A2) + (i − 32) and
        // +10 = (+6 − 40) + (i − 32), so the offsets run from −32 to −1.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ps.WriteU8(c.S2 + 13, ((byte)(c.A1)));
            c.A1 = c.A1 - 2;
            ps.WriteU8(c.S2 + 12, ((byte)(c.A0)));
            c.V0 = c.S0 - 32;
            c.S0 = c.S0 + 1;
            c.V1 = c.T0 + c.V0;
            c.V0 = c.A3 + c.V0;
            ps.WriteU16(c.S2 + 10, ((ushort)(c.V0)));
            c.V0 = (uint)((int)c.S0 < 32 ? 1 : 0);
            ps.WriteU16(c.S2 + 8, ((ushort)(c.V1)));
            c.S2 = ps.ReadU32(c.S2);
            if (c.V0 == 0)
            {
                break;
            }
            c.A0 = c.A0 - 2;
        }
        c.A0 = c.A0 - 2;
        if (c.S2 == 0)
        {
            c.V0 = c.A2 << 16;
        }
        else
        {
            c.V0 = c.A2 << 16;
            c.V1 = c.T1 - c.A2;
            c.V0 = (uint)(((int)c.V0) >> 15);
            c.A0 = 84;
            // Records after the first 32 all get the same values: +8 = +2 − A2, +10 = +6 − 40, +12
            // = 2·A2 and +13 = 84.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                ps.WriteU16(c.S2 + 8, ((ushort)(c.V1)));
                ps.WriteU16(c.S2 + 10, ((ushort)(c.A3)));
                ps.WriteU8(c.S2 + 12, ((byte)(c.V0)));
                ps.WriteU8(c.S2 + 13, ((byte)(c.A0)));
                c.S2 = ps.ReadU32(c.S2);
                if (c.S2 == 0)
                {
                    break;
                }
            }
        }
        // If +132 is set, the last record has +8/+10 zeroed and +12/+13 set to 255. Its brightness
        // bytes +4..+6 then rise by 8 per call; once +4 reaches 248 or more, the step advances
        // through l20.
        c.V0 = ps.ReadU8(c.S3 + 132);
        c.S0 = ps.ReadU32(c.S3 + 128);
        if (c.V0 == 0)
        {
            c.V1 = 255;
            goto l27;
        }
        c.V1 = 255;
        c.V0 = ps.ReadU8(c.S0 + 4);
        ps.WriteU16(c.S0 + 8, ((ushort)(0)));
        ps.WriteU16(c.S0 + 10, ((ushort)(0)));
        ps.WriteU8(c.S0 + 12, ((byte)(c.V1)));
        c.V0 = (uint)(c.V0 < 248 ? 1 : 0);
        if (c.V0 == 0)
        {
            ps.WriteU8(c.S0 + 13, ((byte)(c.V1)));
            goto l20;
        }
        ps.WriteU8(c.S0 + 13, ((byte)(c.V1)));
        c.V0 = ps.ReadU8(c.S0 + 4);
        c.V0 = c.V0 + 8;
        goto l24;
    l19:
        c.S2 = ps.ReadU32(c.S3 + 124);
        c.V0 = 1;
        ps.WriteU8(c.S2 + 7, ((byte)(c.V0)));
        c.V0 = 255;
        ps.WriteU8(c.S2 + 5, ((byte)(c.V0)));
        ps.WriteU8(c.S2 + 6, ((byte)(c.V0)));
        ps.WriteU8(c.S2 + 4, ((byte)(c.V0)));
        c.V0 = 64;
        ps.WriteU16(c.S2 + 38, ((ushort)(c.V0)));
        c.S2 = ps.ReadU32(c.S2);
        if (c.S2 == 0)
        {
            c.V0 = 8;
        }
        else
        {
            c.V0 = 8;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                ps.WriteU16(c.S2 + 50, ((ushort)(c.V0)));
                c.S2 = ps.ReadU32(c.S2);
                if (c.S2 == 0)
                {
                    break;
                }
            }
        }
        // CreateEntityFromEntity gets 22, the S3 entity and address 2147942400 + 25304. The
        // routine at 2147745792 − 14272 is then called with (2, 2).
        c.A0 = 22;
        c.A1 = c.S3;
        c.V0 = 49;
        c.S2 = ps.ReadU32(c.S3 + 128);
        c.A2 = 2147942400;
        c.A2 = c.A2 + 25304;
        ps.WriteU16(c.S2 + 50, ((ushort)(c.V0)));
        c.RA = 2149270708;
        CreateEntityFromEntity_rbo5(c, m);
        c.A0 = 2;
        c.V0 = 2147745792;
        c.V0 = ps.ReadU32(c.V0 - 14272);
        c.A1 = 2;
        c.RA = 2149270732;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    l20:
        c.V0 = ps.ReadU16(c.S3 + 44);
        c.V1 = 1;
        ps.WriteU8(c.S3 + 320, ((byte)(c.V1)));
    l21:
        c.V0 = c.V0 + 1;
    l22:
        ps.WriteU16(c.S3 + 44, ((ushort)(c.V0)));
        goto l27;
    l23:
        c.S0 = ps.ReadU32(c.S3 + 128);
        c.V0 = ps.ReadU8(c.S0 + 4);
        c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
        if (c.V0 != 0)
        {
            goto l25;
        }
        c.V0 = ps.ReadU8(c.S0 + 4);
        c.V0 = c.V0 + 248;
    l24:
        ps.WriteU8(c.S0 + 4, ((byte)(c.V0)));
        ps.WriteU8(c.S0 + 6, ((byte)(c.V0)));
        ps.WriteU8(c.S0 + 5, ((byte)(c.V0)));
        goto l27;
    l25:
        c.A0 = ps.ReadU32(c.S3 + 100);
        c.V0 = 2147745792;
        c.V0 = ps.ReadU32(c.V0 - 14412);
        c.RA = 2149270836;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = 4;
        c.V0 = 2147745792;
        c.V0 = ps.ReadU32(c.V0 - 14368);
        c.A1 = 16;
        c.RA = 2149270860;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)(((int)c.V0) >> 16);
        c.V0 = 4294967295;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto l27;
        }
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S2 = c.V0 + c.V1;
        c.S0 = 0;
        // FP = −32 is the base for the +13/+25 bytes below. S5/S4 are the signed entity halfwords
        // +2/+6, and S7/S6 keep copies of them.
        c.FP = 4294967264;
        c.S5 = (uint)((short)ps.ReadU16(c.S3 + 2));
        c.S4 = (uint)((short)ps.ReadU16(c.S3 + 6));
        c.V0 = ps.ReadU32(c.S3 + 52);
        c.V1 = 8388608;
        ps.WriteU32(c.S3 + 100, c.A0);
        ps.WriteU32(c.S3 + 124, c.S2);
        c.S7 = c.S5;
        c.S6 = c.S4;
        c.V0 = c.V0 | c.V1;
        ps.WriteU32(c.S3 + 52, c.V0);
        // Record i uses the angles i·256 for its first point and (i+1)·256 for its second, so 16
        // records step the argument from 0 to 4096 in 256 steps.
        c.S1 = c.S0 << 8;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S1;
            c.RA = 2149270968;
            SoTN_main.rcos(c, m);
            c.A0 = c.S1;
            // Halfwords +8/+20 = S5 + ((rcos·4) >> 8), and +10/+22 = S4 − ((rsin·4) >> 8). Both
            // amount to adding or subtracting the result divided by 64.
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(((int)c.V0) >> 8);
            c.V0 = c.S5 + c.V0;
            ps.WriteU16(c.S2 + 8, ((ushort)(c.V0)));
            c.RA = 2149270992;
            SoTN_main.rsin(c, m);
            c.A0 = c.S1;
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(((int)c.V0) >> 8);
            c.V0 = c.S4 - c.V0;
            ps.WriteU16(c.S2 + 10, ((ushort)(c.V0)));
            c.RA = 2149271016;
            SoTN_main.rcos(c, m);
            c.A0 = c.S1;
            c.V0 = (uint)(((int)c.V0) >> 4);
            // Bytes +12/+24 = 32 + (30·(rcos >> 4)) >> 8, and bytes +13/+25 = −32 − (30·(rsin >>
            // 4)) >> 8. Here (x << 4) − x then << 1 is 30x.
            c.V1 = c.V0 << 4;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 1;
            c.V1 = (uint)(((int)c.V1) >> 8);
            c.V1 = c.V1 + 32;
            ps.WriteU8(c.S2 + 12, ((byte)(c.V1)));
            c.RA = 2149271052;
            SoTN_main.rsin(c, m);
            c.S0 = c.S0 + 1;
            c.S1 = c.S0 << 8;
            c.A0 = c.S1;
            c.V0 = (uint)(((int)c.V0) >> 4);
            c.V1 = c.V0 << 4;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 1;
            c.V1 = (uint)(((int)c.V1) >> 8);
            c.V1 = c.FP - c.V1;
            ps.WriteU8(c.S2 + 13, ((byte)(c.V1)));
            c.RA = 2149271096;
            SoTN_main.rcos(c, m);
            c.A0 = c.S1;
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(((int)c.V0) >> 8);
            c.V0 = c.S5 + c.V0;
            ps.WriteU16(c.S2 + 20, ((ushort)(c.V0)));
            c.RA = 2149271120;
            SoTN_main.rsin(c, m);
            c.A0 = c.S1;
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(((int)c.V0) >> 8);
            c.V0 = c.S4 - c.V0;
            ps.WriteU16(c.S2 + 22, ((ushort)(c.V0)));
            c.RA = 2149271144;
            SoTN_main.rcos(c, m);
            c.A0 = c.S1;
            c.V0 = (uint)(((int)c.V0) >> 4);
            c.V1 = c.V0 << 4;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 1;
            c.V1 = (uint)(((int)c.V1) >> 8);
            c.V1 = c.V1 + 32;
            ps.WriteU8(c.S2 + 24, ((byte)(c.V1)));
            c.RA = 2149271180;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)(((int)c.V0) >> 4);
            c.V1 = c.V0 << 4;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 1;
            c.V1 = (uint)(((int)c.V1) >> 8);
            c.V1 = c.FP - c.V1;
            // Every record gets the same constants in +36/+37, +48/+49, +14, +26, +38 and +50.
            // Halfwords +32/+44 get the saved S7 and +34/+46 get the saved S6.
            c.V0 = 32;
            ps.WriteU8(c.S2 + 48, ((byte)(c.V0)));
            ps.WriteU8(c.S2 + 36, ((byte)(c.V0)));
            c.V0 = 224;
            ps.WriteU8(c.S2 + 49, ((byte)(c.V0)));
            ps.WriteU8(c.S2 + 37, ((byte)(c.V0)));
            c.V0 = 26;
            ps.WriteU16(c.S2 + 26, ((ushort)(c.V0)));
            c.V0 = 351;
            ps.WriteU16(c.S2 + 14, ((ushort)(c.V0)));
            c.V0 = 64;
            ps.WriteU16(c.S2 + 38, ((ushort)(c.V0)));
            c.V0 = 1030;
            ps.WriteU16(c.S2 + 50, ((ushort)(c.V0)));
            // The loop stops after record 15 (S0 reaches 16), even if the chain is longer.
            c.V0 = (uint)((int)c.S0 < 16 ? 1 : 0);
            ps.WriteU8(c.S2 + 25, ((byte)(c.V1)));
            ps.WriteU16(c.S2 + 46, ((ushort)(c.S6)));
            ps.WriteU16(c.S2 + 34, ((ushort)(c.S6)));
            ps.WriteU16(c.S2 + 44, ((ushort)(c.S7)));
            ps.WriteU16(c.S2 + 32, ((ushort)(c.S7)));
            c.S2 = ps.ReadU32(c.S2);
            if (c.V0 == 0)
            {
                break;
            }
            c.S1 = c.S0 << 8;
        }
        c.S1 = c.S0 << 8;
        c.V0 = ps.ReadU16(c.S3 + 44);
        c.V1 = 256;
        c.At = 2149384192;
        // Sets the global scale word +9940 to 256 before advancing the step and falling into l26.
        ps.WriteU32(c.At + 9940, c.V1);
        c.V0 = c.V0 + 1;
        ps.WriteU16(c.S3 + 44, ((ushort)(c.V0)));
    l26:
        c.A0 = 2149384192;
        c.A0 = ps.ReadU32(c.A0 + 9944);
        c.A0 = c.A0 + 16;
        c.At = 2149384192;
        ps.WriteU32(c.At + 9944, c.A0);
        c.RA = 2149271352;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)(((int)c.V0) >> 8);
        c.V0 = c.V0 + 208;
        c.At = 2149384192;
        ps.WriteU32(c.At + 9948, c.V0);
        if ((int)c.V0 < 0)
        {
            c.At = 2149384192;
            ps.WriteU32(c.At + 9948, 0);
        }
        c.V0 = 2149384192;
        c.V0 = ps.ReadU32(c.V0 + 9948);
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 255;
            c.At = 2149384192;
            ps.WriteU32(c.At + 9948, c.V0);
        }
        c.A0 = 2149384192;
        c.A0 = ps.ReadU32(c.A0 + 9944);
        // S4 points to 16 words at 2149056512 + 1540. Each word is an rsin argument that this loop
        // advances by 32 per call.
        c.S4 = 2149056512;
        c.S4 = c.S4 + 1540;
        c.S0 = 0;
        c.RA = 2149271444;
        // The scale word +9940 becomes (rcos(phase) >> 8) + 208 and, unlike +9948, is not clamped.
        SoTN_main.rcos(c, m);
        c.V0 = (uint)(((int)c.V0) >> 8);
        c.S2 = ps.ReadU32(c.S3 + 124);
        c.V0 = c.V0 + 208;
        c.At = 2149384192;
        ps.WriteU32(c.At + 9940, c.V0);
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            if ((int)c.S0 >= 0)
            {
                c.V0 = c.S0;
            }
            else
            {
                c.V0 = c.S0;
                c.V0 = c.S0 + 15;
            }
            // Computes a remainder by 16 using truncating division. For non-negative S0 it equals
            // S0 & 15, so index i + 5 for i = 13 reads entry 2.
            c.V0 = (uint)(((int)c.V0) >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.S0 - c.V0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S4;
            c.A0 = ps.ReadU32(c.V0);
            c.RA = 2149271508;
            SoTN_main.rsin(c, m);
            // Each colour byte is ((rsin(entry) + 4096) >> 6) · scale / 256, with negative
            // products rounded toward zero. rsin = 2048 and scale 256 give 6144 >> 6 = 96, then
            // 96·256/256 = 96.
            c.V0 = c.V0 + 4096;
            c.V1 = 2149384192;
            c.V1 = ps.ReadU32(c.V1 + 9940);
            c.V0 = (uint)(((int)c.V0) >> 6);
            {
                long _mul = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)_mul;
                c.HI = (uint)(_mul >> 32);
            }
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.V1 = c.S0 + 5;
            }
            else
            {
                c.V1 = c.S0 + 5;
                c.V0 = c.V0 + 255;
            }
            c.V0 = (uint)(((int)c.V0) >> 8);
            ps.WriteU8(c.S2 + 4, ((byte)(c.V0)));
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.S0 + 20;
            }
            c.V0 = (uint)(((int)c.V0) >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 - c.V0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S4;
            c.A0 = ps.ReadU32(c.V0);
            c.RA = 2149271596;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096;
            c.V1 = 2149384192;
            c.V1 = ps.ReadU32(c.V1 + 9940);
            c.V0 = (uint)(((int)c.V0) >> 6);
            {
                long _mul = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)_mul;
                c.HI = (uint)(_mul >> 32);
            }
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.V1 = c.S0 + 10;
            }
            else
            {
                c.V1 = c.S0 + 10;
                c.V0 = c.V0 + 255;
            }
            c.V0 = (uint)(((int)c.V0) >> 8);
            // Bytes +4, +5, +6, +16, +17 and +18 use entries i, i+5, i+10, i+1, i+6 and i+11 (mod
            // 16), so each byte reads a different entry.
            ps.WriteU8(c.S2 + 5, ((byte)(c.V0)));
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.S0 + 25;
            }
            c.V0 = (uint)(((int)c.V0) >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 - c.V0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S4;
            c.A0 = ps.ReadU32(c.V0);
            c.RA = 2149271684;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096;
            c.V1 = 2149384192;
            c.V1 = ps.ReadU32(c.V1 + 9940);
            c.V0 = (uint)(((int)c.V0) >> 6);
            {
                long _mul = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)_mul;
                c.HI = (uint)(_mul >> 32);
            }
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.S1 = c.S0 + 1;
            }
            else
            {
                c.S1 = c.S0 + 1;
                c.V0 = c.V0 + 255;
            }
            c.V0 = (uint)(((int)c.V0) >> 8);
            ps.WriteU8(c.S2 + 6, ((byte)(c.V0)));
            if ((int)c.S1 >= 0)
            {
                c.V0 = c.S1;
            }
            else
            {
                c.V0 = c.S1;
                c.V0 = c.S0 + 16;
            }
            c.V0 = (uint)(((int)c.V0) >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.S1 - c.V0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S4;
            c.A0 = ps.ReadU32(c.V0);
            c.RA = 2149271772;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096;
            c.V1 = 2149384192;
            c.V1 = ps.ReadU32(c.V1 + 9940);
            c.V0 = (uint)(((int)c.V0) >> 6);
            {
                long _mul = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)_mul;
                c.HI = (uint)(_mul >> 32);
            }
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.V1 = c.S0 + 6;
            }
            else
            {
                c.V1 = c.S0 + 6;
                c.V0 = c.V0 + 255;
            }
            c.V0 = (uint)(((int)c.V0) >> 8);
            ps.WriteU8(c.S2 + 16, ((byte)(c.V0)));
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.S0 + 21;
            }
            c.V0 = (uint)(((int)c.V0) >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 - c.V0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S4;
            c.A0 = ps.ReadU32(c.V0);
            c.RA = 2149271860;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096;
            c.V1 = 2149384192;
            c.V1 = ps.ReadU32(c.V1 + 9940);
            c.V0 = (uint)(((int)c.V0) >> 6);
            {
                long _mul = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)_mul;
                c.HI = (uint)(_mul >> 32);
            }
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.V1 = c.S0 + 11;
            }
            else
            {
                c.V1 = c.S0 + 11;
                c.V0 = c.V0 + 255;
            }
            c.V0 = (uint)(((int)c.V0) >> 8);
            ps.WriteU8(c.S2 + 17, ((byte)(c.V0)));
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.S0 + 26;
            }
            c.V0 = (uint)(((int)c.V0) >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 - c.V0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S4;
            c.A0 = ps.ReadU32(c.V0);
            c.RA = 2149271948;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096;
            c.V1 = 2149384192;
            c.V1 = ps.ReadU32(c.V1 + 9940);
            c.V0 = (uint)(((int)c.V0) >> 6);
            {
                long _mul = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)_mul;
                c.HI = (uint)(_mul >> 32);
            }
            c.V0 = c.LO;
            if ((int)c.V0 >= 0)
            {
                c.V1 = c.S0 << 2;
            }
            else
            {
                c.V1 = c.S0 << 2;
                c.V0 = c.V0 + 255;
            }
            c.V0 = (uint)(((int)c.V0) >> 8);
            ps.WriteU8(c.S2 + 18, ((byte)(c.V0)));
            // The low byte of the clamped word +9948 goes into bytes +28..+30 and +40..+42 of
            // every record.
            c.V0 = 2149384192;
            c.V0 = ps.ReadU8(c.V0 + 9948);
            c.V1 = c.V1 + c.S4;
            ps.WriteU8(c.S2 + 42, ((byte)(c.V0)));
            ps.WriteU8(c.S2 + 41, ((byte)(c.V0)));
            ps.WriteU8(c.S2 + 40, ((byte)(c.V0)));
            ps.WriteU8(c.S2 + 30, ((byte)(c.V0)));
            ps.WriteU8(c.S2 + 29, ((byte)(c.V0)));
            ps.WriteU8(c.S2 + 28, ((byte)(c.V0)));
            // Entry i of the table at S4 gains 32, so the next call's rsin arguments have moved
            // on.
            c.V0 = ps.ReadU32(c.V1);
            c.S0 = c.S1;
            c.V0 = c.V0 + 32;
            ps.WriteU32(c.V1, c.V0);
            c.V0 = (uint)((int)c.S0 < 16 ? 1 : 0);
            c.S2 = ps.ReadU32(c.S2);
            if (c.V0 == 0)
            {
                break;
            }
        }
    l27:
        c.RA = ps.ReadU32(c.SP + 52);
        c.FP = ps.ReadU32(c.SP + 48);
        c.S7 = ps.ReadU32(c.SP + 44);
        c.S6 = ps.ReadU32(c.SP + 40);
        c.S5 = ps.ReadU32(c.SP + 36);
        c.S4 = ps.ReadU32(c.SP + 32);
        c.S3 = ps.ReadU32(c.SP + 28);
        c.S2 = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 56;
    }
}
