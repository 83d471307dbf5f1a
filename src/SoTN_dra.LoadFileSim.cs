namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

public static partial class SoTN_dra {
#if false // Left out of the build (see README): needs LoadFileSimToMem, itself left out
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void LoadFileSim(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException unless the memory passed in is a PSMemory.
        PSMemory p = (PSMemory)m;
        // This sets up a 72-byte frame. S0, S1, S2 and RA are saved at 56 to 68 and restored at
        // the end, and the file name is built from SP+16. S1 keeps the number (first argument) and
        // S2 the kind (second argument) across the calls.
        c.SP -= 72u;
        p.WriteU32(c.SP + 60u, c.S1);
        c.S1 = c.A0;
        p.WriteU32(c.SP + 64u, c.S2);
        c.S2 = c.A1;
        p.WriteU32(c.SP + 68u, c.RA);
        p.WriteU32(c.SP + 56u, c.S0);
        // Each call is preceded by loading RA with its guest return address, so callees that save
        // RA see the expected value.
        c.RA = 0x800E821Cu;
        func_800E7D08(c, m);
        c.V0 = 1u;
        // The default descriptor is entry S1 of a table at 0x800A024C with a 16-byte stride, so S1
        // = 2 gives 0x800A026C.
        c.V1 = c.S1  << 4;
        c.A0 = 0x800A0000u;
        c.A0 = c.A0 + 588u;
        c.V1 = c.V1 + c.A0;
        c.At = 0x800A0000u;
        // The word at 0x800A04EC is set to 1 here and cleared to 0 on every path out of this
        // method, on success or failure.
        p.WriteU32(c.At + 1260u, c.V0);
        c.At = 0x80130000u;
        // The word at 0x8013644C points to the active 16-byte descriptor. Its fields are +0 name
        // pointer, +4 destination address, +8 byte count and +12 the value passed to
        // LoadFileSimToMem. The open, read and load at the end all go through this pointer.
        p.WriteU32(c.At + 25676u, c.V1);
        // Each test compares the kind in S2 with V0, and every branch ends by setting V0 to the
        // next kind to test, so at most one branch runs. Kinds 1 to 5 and 7 to 13 are handled.
        // Kind 6, kind 0 and anything above 13 keep the default descriptor set above.
        if (c.S2 != c.V0) {
            c.V0 = 2u;
        } else {
            c.V0 = 2u;
            c.A1 = 0x800E0000u;
            c.A1 = c.A1 - 16928u;
            c.V0 = p.ReadU32(c.A1 + 0u);
            c.V1 = p.ReadU32(c.A1 + 4u);
            c.A0 = p.ReadU32(c.A1 + 8u);
            // Copies the 12-byte prefix at 0x800DBDE0 into the stack buffer; the two strcat calls
            // then append a table string and a fixed suffix. The finished name must fit in the 40
            // bytes from SP+16 up to the saved S0 at SP+56.
            p.WriteU32(c.SP + 16u, c.V0);
            p.WriteU32(c.SP + 20u, c.V1);
            p.WriteU32(c.SP + 24u, c.A0);
            c.S0 = c.SP + 16u;
            c.V1 = 0x80090000u;
            c.V1 = p.ReadU32(c.V1 + 29856u);
            // V0 = ((V1*3)*4 - V1)*4 = 44*V1, the stride of the table indexed by the word at
            // 0x800974A0. Index 2 gives 88, so the string pointer comes from 0x800A3CB8. From base
            // 0x800A3C50 the fields used are +0 kind-2 size, +4 kind-3 size, +12 kind-5 name part,
            // +16 kind-1 name part and +20 the kind-2 and kind-3 name part.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x800A0000u;
            c.At = c.At + c.V0;
            c.A1 = p.ReadU32(c.At + 15456u);
            c.V0 = 0x80130000u;
            c.V0 = c.V0 + 25680u;
            c.At = 0x80130000u;
            // Kinds that build a name point it at the scratch descriptor at 0x80136450, the word
            // right after the pointer itself. Only one built descriptor exists at a time.
            p.WriteU32(c.At + 25676u, c.V0);
            c.A0 = c.S0;
            c.RA = 0x800E82B0u;
            strcat(c, m);
            c.A1 = 0x800E0000u;
            c.A1 = c.A1 - 16916u;
            c.A0 = c.S0;
            c.RA = 0x800E82C0u;
            strcat(c, m);
            c.V1 = 0x80130000u;
            c.V1 = p.ReadU32(c.V1 + 25676u);
            c.V0 = 0x80180000u;
            p.WriteU32(c.V1 + 4u, c.V0);
            c.V0 = 393216u; // 0x60000
            // The name pointer refers to the stack buffer at SP+16, so it is valid only until this
            // method returns.
            p.WriteU32(c.V1 + 0u, c.S0);
            p.WriteU32(c.V1 + 8u, c.V0);
            p.WriteU32(c.V1 + 12u, 0u);
            c.V0 = 2u;
        }
        if (c.S2 != c.V0) {
            c.V0 = 3u;
        } else {
            c.V0 = 3u;
            // Bit 15 of S1 picks a fixed descriptor instead of building a name: the low 15 bits
            // index the 16-byte table at 0x800A036C, so 0x8003 selects 0x800A039C.
            c.V0 = c.S1 & 32768u;
            if (c.V0 != 0u) {
                c.V0 = c.S1 & 32767u;
                c.V0 = c.V0 << 4;
                c.V1 = 0x800A0000u;
                c.V1 = c.V1 + 876u;
                c.V0 = c.V0 + c.V1;
                c.At = 0x80130000u;
                p.WriteU32(c.At + 25676u, c.V0);
            } else {
                c.V0 = c.S1 & 32767u;
                c.A1 = 0x800E0000u;
                c.A1 = c.A1 - 16908u;
                c.V0 = p.ReadU32(c.A1 + 0u);
                c.V1 = p.ReadU32(c.A1 + 4u);
                c.A0 = p.ReadU32(c.A1 + 8u);
                p.WriteU32(c.SP + 16u, c.V0);
                p.WriteU32(c.SP + 20u, c.V1);
                p.WriteU32(c.SP + 24u, c.A0);
                c.V0 = p.ReadU32(c.A1 + 12u);
                c.V1 = p.ReadU32(c.A1 + 16u);
                // The sign extension has no effect because only the low 16 bits are stored back,
                // so the 22-byte template is copied unchanged.
                c.A0 = (uint)(short)p.ReadU16(c.A1 + 20u);
                p.WriteU32(c.SP + 28u, c.V0);
                p.WriteU32(c.SP + 32u, c.V1);
                p.WriteU16(c.SP + 36u, (ushort)c.A0);
                c.S0 = c.SP + 16u;
                c.V1 = 0x80090000u;
                c.V1 = p.ReadU32(c.V1 + 29856u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.At = 0x800A0000u;
                c.At = c.At + c.V0;
                c.A1 = p.ReadU32(c.At + 15460u);
                c.V0 = 0x80130000u;
                c.V0 = c.V0 + 25680u;
                c.At = 0x80130000u;
                p.WriteU32(c.At + 25676u, c.V0);
                c.A0 = c.S0;
                c.RA = 0x800E8398u;
                strcat(c, m);
                c.A1 = 0x800E0000u;
                c.A1 = c.A1 - 16884u;
                c.A0 = c.S0;
                c.RA = 0x800E83A8u;
                strcat(c, m);
                c.A0 = 0x80130000u;
                c.A0 = p.ReadU32(c.A0 + 25676u);
                c.V1 = 0x80090000u;
                c.V1 = p.ReadU32(c.V1 + 29856u);
                c.V0 = 0x800B0000u;
                c.V0 = c.V0 + 24700u;
                p.WriteU32(c.A0 + 4u, c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                p.WriteU32(c.A0 + 0u, c.S0);
                c.At = 0x800A0000u;
                c.At = c.At + c.V0;
                c.V1 = p.ReadU32(c.At + 15440u);
                c.V0 = 4u;
                p.WriteU32(c.A0 + 12u, c.V0);
                p.WriteU32(c.A0 + 8u, c.V1);
            }
            // Chooses the id stored at 0x800A0248 from the descriptor's destination address:
            // 0x800B107C gives 0, 0x800B407C gives 1, 0x800B607C gives 3 and 0x800B807C gives 2.
            // Any other address leaves the previous id in place, and that id is still passed to
            // SsVabClose. Both kind-2 paths reach this, so a descriptor picked by bit 15 takes
            // part too.
            c.A0 = 0x80130000u;
            c.A0 = p.ReadU32(c.A0 + 25676u);
            c.V1 = p.ReadU32(c.A0 + 4u);
            c.V0 = 0x800B0000u;
            c.V0 = c.V0 + 4220u;
            if (c.V1 == c.V0) {
                c.At = 0x800A0000u;
                p.WriteU32(c.At + 584u, 0u);
                c.V1 = p.ReadU32(c.A0 + 4u);
            }
            c.V0 = 0x800B0000u;
            c.V0 = c.V0 + 16508u;
            if (c.V1 != c.V0) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                c.At = 0x800A0000u;
                p.WriteU32(c.At + 584u, c.V0);
            }
            c.V1 = p.ReadU32(c.A0 + 4u);
            c.V0 = 0x800B0000u;
            c.V0 = c.V0 + 24700u;
            if (c.V1 != c.V0) {
                c.V0 = 3u;
            } else {
                c.V0 = 3u;
                c.At = 0x800A0000u;
                p.WriteU32(c.At + 584u, c.V0);
                c.V1 = p.ReadU32(c.A0 + 4u);
            }
            c.V0 = 0x800C0000u;
            c.V0 = c.V0 - 32644u;
            if (c.V1 != c.V0) {
                c.V0 = 2u;
            } else {
                c.V0 = 2u;
                c.At = 0x800A0000u;
                p.WriteU32(c.At + 584u, c.V0);
            }
            c.A0 = 0x800A0000u;
            c.A0 = p.ReadU32(c.A0 + 584u);
            c.RA = 0x800E8480u;
            // This runs only for kind 2, and always before the file is opened and read.
            SsVabClose(c, m);
            c.V0 = 3u;
        }
        if (c.S2 != c.V0) {
            c.V0 = 4u;
        } else {
            c.V0 = 4u;
            c.V0 = c.S1 & 32768u;
            // This is the same bit-15 split as kind 2, but no id selection or SsVabClose follows
            // it.
            if (c.V0 != 0u) {
                c.V0 = c.S1 & 32767u;
                c.V0 = c.V0 << 4;
                c.V1 = 0x800A0000u;
                c.V1 = c.V1 + 876u;
                c.V0 = c.V0 + c.V1;
                c.At = 0x80130000u;
                p.WriteU32(c.At + 25676u, c.V0);
                c.V0 = 4u;
            } else {
                c.V0 = c.S1 & 32767u;
                c.A1 = 0x800E0000u;
                c.A1 = c.A1 - 16908u;
                c.V0 = p.ReadU32(c.A1 + 0u);
                c.V1 = p.ReadU32(c.A1 + 4u);
                c.A0 = p.ReadU32(c.A1 + 8u);
                p.WriteU32(c.SP + 16u, c.V0);
                p.WriteU32(c.SP + 20u, c.V1);
                p.WriteU32(c.SP + 24u, c.A0);
                c.V0 = p.ReadU32(c.A1 + 12u);
                c.V1 = p.ReadU32(c.A1 + 16u);
                c.A0 = (uint)(short)p.ReadU16(c.A1 + 20u);
                p.WriteU32(c.SP + 28u, c.V0);
                p.WriteU32(c.SP + 32u, c.V1);
                p.WriteU16(c.SP + 36u, (ushort)c.A0);
                c.S0 = c.SP + 16u;
                c.V1 = 0x80090000u;
                c.V1 = p.ReadU32(c.V1 + 29856u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.At = 0x800A0000u;
                c.At = c.At + c.V0;
                c.A1 = p.ReadU32(c.At + 15460u);
                c.V0 = 0x80130000u;
                c.V0 = c.V0 + 25680u;
                c.At = 0x80130000u;
                p.WriteU32(c.At + 25676u, c.V0);
                c.A0 = c.S0;
                c.RA = 0x800E8538u;
                strcat(c, m);
                c.A1 = 0x800E0000u;
                c.A1 = c.A1 - 16880u;
                c.A0 = c.S0;
                c.RA = 0x800E8548u;
                strcat(c, m);
                c.A0 = 0x80130000u;
                c.A0 = p.ReadU32(c.A0 + 25676u);
                c.V1 = 0x80090000u;
                c.V1 = p.ReadU32(c.V1 + 29856u);
                c.V0 = 0x80280000u;
                p.WriteU32(c.A0 + 4u, c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                p.WriteU32(c.A0 + 0u, c.S0);
                c.At = 0x800A0000u;
                c.At = c.At + c.V0;
                c.V1 = p.ReadU32(c.At + 15444u);
                c.V0 = 5u;
                p.WriteU32(c.A0 + 12u, c.V0);
                p.WriteU32(c.A0 + 8u, c.V1);
                c.V0 = 4u;
            }
        }
        if (c.S2 != c.V0) {
            c.V0 = 5u;
        } else {
            c.V0 = 5u;
            // Kind 4 never builds a name; it uses entry S1 of the 16-byte table at 0x800A04AC.
            c.V0 = c.S1 << 4;
            c.V1 = 0x800A0000u;
            c.V1 = c.V1 + 1196u;
            c.V0 = c.V0 + c.V1;
            c.At = 0x80130000u;
            p.WriteU32(c.At + 25676u, c.V0);
            c.V0 = 5u;
        }
        if (c.S2 != c.V0) {
            c.V0 = 7u;
        } else {
            c.V0 = 7u;
            c.A1 = 0x800E0000u;
            c.A1 = c.A1 - 16928u;
            c.V0 = p.ReadU32(c.A1 + 0u);
            c.V1 = p.ReadU32(c.A1 + 4u);
            c.A0 = p.ReadU32(c.A1 + 8u);
            p.WriteU32(c.SP + 16u, c.V0);
            p.WriteU32(c.SP + 20u, c.V1);
            p.WriteU32(c.SP + 24u, c.A0);
            c.S0 = c.SP + 16u;
            c.V1 = 0x80090000u;
            c.V1 = p.ReadU32(c.V1 + 29856u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x800A0000u;
            c.At = c.At + c.V0;
            c.A1 = p.ReadU32(c.At + 15452u);
            c.V0 = 0x80130000u;
            c.V0 = c.V0 + 25680u;
            c.At = 0x80130000u;
            p.WriteU32(c.At + 25676u, c.V0);
            c.A0 = c.S0;
            c.RA = 0x800E8628u;
            strcat(c, m);
            c.A1 = 0x800E0000u;
            c.A1 = c.A1 - 16916u;
            c.A0 = c.S0;
            c.RA = 0x800E8638u;
            strcat(c, m);
            c.V1 = 0x80130000u;
            c.V1 = p.ReadU32(c.V1 + 25676u);
            c.V0 = 0x80280000u;
            p.WriteU32(c.V1 + 4u, c.V0);
            c.V0 = 262144u; // 0x40000
            p.WriteU32(c.V1 + 8u, c.V0);
            c.V0 = 2u;
            p.WriteU32(c.V1 + 0u, c.S0);
            p.WriteU32(c.V1 + 12u, c.V0);
            c.V0 = 7u;
        }
        if (c.S2 != c.V0) {
            c.V0 = 8u;
        } else {
            c.V0 = 8u;
            c.V1 = 1717960704u;
            c.V1 = c.V1 | 26215u;
            {
                // 0x66666667 is a fixed-point reciprocal of 10. HI is the top half of the signed
                // 64-bit product, so HI >> 2 is floor(S1/10), and subtracting S1 >> 31 (0 or -1)
                // rounds negative values toward zero. For 37, HI is 14 and 14 >> 2 = 3. For -37,
                // HI is -15, -15 >> 2 = -4, and -4 - (-1) = -3.
                long lo_64 = (long)((int)c.S1 * (long)(int)c.V1);
                c.LO = (uint)lo_64;
                c.HI = (uint)(lo_64 >> 32);
            }
            c.V0 = (uint)((int)c.S1 >> 31);
            // HI must be read here, before the next multiply replaces it with the product used for
            // the tens digit.
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.A0 = c.A0 - c.V0;
            {
                long lo_65 = (long)((int)c.A0 * (long)(int)c.V1);
                c.LO = (uint)lo_65;
                c.HI = (uint)(lo_65 >> 32);
            }
            c.A2 = 0x800E0000u;
            c.A2 = c.A2 - 16876u;
            c.V0 = p.ReadU32(c.A2 + 0u);
            c.V1 = p.ReadU32(c.A2 + 4u);
            c.A1 = p.ReadU32(c.A2 + 8u);
            p.WriteU32(c.SP + 16u, c.V0);
            p.WriteU32(c.SP + 20u, c.V1);
            p.WriteU32(c.SP + 24u, c.A1);
            c.V0 = p.ReadU32(c.A2 + 12u);
            c.V1 = p.ReadU32(c.A2 + 16u);
            c.A1 = (uint)(short)p.ReadU16(c.A2 + 20u);
            p.WriteU32(c.SP + 28u, c.V0);
            p.WriteU32(c.SP + 32u, c.V1);
            p.WriteU16(c.SP + 36u, (ushort)c.A1);
            // 0x80170000 | 0xA000 gives the destination 0x8017A000; kind 8 uses 0x8017D000 in the
            // same way.
            c.A1 = 0x80170000u;
            c.A1 = c.A1 | 40960u;
            c.V0 = 0x80130000u;
            c.V0 = c.V0 + 25680u;
            c.At = 0x80130000u;
            p.WriteU32(c.At + 25676u, c.V0);
            c.V0 = c.A0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 1;
            c.V0 = c.S1 - c.V0;
            c.V0 = c.V0 + 48u;
            // This byte store lands inside the template copied above, so it has to stay after that
            // copy or the copy would overwrite the digit. The ones digit is S1 - 10*(S1/10) + '0',
            // so S1 = 37 puts '7' at buffer offset 16.
            p.WriteU8(c.SP + 32u, (byte)c.V0);
            c.V0 = (uint)((int)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            // The tens digit is (S1/10) mod 10, so only the last two decimal digits reach the
            // name: S1 = 123 gives "23". A negative S1 gives bytes that are not digits.
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 + 48u;
            c.V1 = 0x80130000u;
            c.V1 = p.ReadU32(c.V1 + 25676u);
            c.V0 = c.SP + 16u;
            p.WriteU8(c.SP + 31u, (byte)c.A0);
            p.WriteU32(c.V1 + 0u, c.V0);
            c.V0 = 12288u; // 0x3000
            p.WriteU32(c.V1 + 8u, c.V0);
            c.V0 = 8u;
            p.WriteU32(c.V1 + 4u, c.A1);
            p.WriteU32(c.V1 + 12u, c.V0);
            c.V0 = 8u;
        }
        if (c.S2 != c.V0) {
            c.V0 = 9u;
        } else {
            c.V0 = 9u;
            c.V1 = 1717960704u;
            c.V1 = c.V1 | 26215u;
            {
                long lo_66 = (long)((int)c.S1 * (long)(int)c.V1);
                c.LO = (uint)lo_66;
                c.HI = (uint)(lo_66 >> 32);
            }
            c.V0 = (uint)((int)c.S1 >> 31);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.A0 = c.A0 - c.V0;
            {
                long lo_67 = (long)((int)c.A0 * (long)(int)c.V1);
                c.LO = (uint)lo_67;
                c.HI = (uint)(lo_67 >> 32);
            }
            c.A2 = 0x800E0000u;
            c.A2 = c.A2 - 16852u;
            c.V0 = p.ReadU32(c.A2 + 0u);
            c.V1 = p.ReadU32(c.A2 + 4u);
            c.A1 = p.ReadU32(c.A2 + 8u);
            p.WriteU32(c.SP + 16u, c.V0);
            p.WriteU32(c.SP + 20u, c.V1);
            p.WriteU32(c.SP + 24u, c.A1);
            c.V0 = p.ReadU32(c.A2 + 12u);
            c.V1 = p.ReadU32(c.A2 + 16u);
            c.A1 = (uint)(short)p.ReadU16(c.A2 + 20u);
            p.WriteU32(c.SP + 28u, c.V0);
            p.WriteU32(c.SP + 32u, c.V1);
            p.WriteU16(c.SP + 36u, (ushort)c.A1);
            c.A1 = 0x80170000u;
            c.A1 = c.A1 | 53248u; /* ori $a1, $a1, 0xd000 */
            c.V0 = 0x80130000u;
            c.V0 = c.V0 + 25680u;
            c.At = 0x80130000u;
            p.WriteU32(c.At + 25676u, c.V0);
            c.V0 = c.A0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 1;
            c.V0 = c.S1 - c.V0;
            c.V0 = c.V0 + 48u;
            p.WriteU8(c.SP + 32u, (byte)c.V0);
            c.V0 = (uint)((int)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 + 48u;
            c.V1 = 0x80130000u;
            c.V1 = p.ReadU32(c.V1 + 25676u);
            c.V0 = c.SP + 16u;
            p.WriteU8(c.SP + 31u, (byte)c.A0);
            p.WriteU32(c.V1 + 0u, c.V0);
            c.V0 = 12288u; // 0x3000
            p.WriteU32(c.V1 + 4u, c.A1);
            p.WriteU32(c.V1 + 8u, c.V0);
            // Kinds 8, 9 and 10 store the kind number itself as the load value; kind 7 stores 8
            // explicitly.
            p.WriteU32(c.V1 + 12u, c.S2);
            c.V0 = 9u;
        }
        if (c.S2 != c.V0) {
            c.V0 = 10u;
        } else {
            c.V0 = 10u;
            c.V1 = 1717960704u;
            c.V1 = c.V1 | 26215u;
            {
                long lo_68 = (long)((int)c.S1 * (long)(int)c.V1);
                c.LO = (uint)lo_68;
                c.HI = (uint)(lo_68 >> 32);
            }
            c.V0 = (uint)((int)c.S1 >> 31);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.A0 = c.A0 - c.V0;
            {
                long lo_69 = (long)((int)c.A0 * (long)(int)c.V1);
                c.LO = (uint)lo_69;
                c.HI = (uint)(lo_69 >> 32);
            }
            c.A2 = 0x800E0000u;
            c.A2 = c.A2 - 16828u;
            c.V0 = p.ReadU32(c.A2 + 0u);
            c.V1 = p.ReadU32(c.A2 + 4u);
            c.A1 = p.ReadU32(c.A2 + 8u);
            p.WriteU32(c.SP + 16u, c.V0);
            p.WriteU32(c.SP + 20u, c.V1);
            p.WriteU32(c.SP + 24u, c.A1);
            c.V0 = p.ReadU32(c.A2 + 12u);
            c.V1 = p.ReadU32(c.A2 + 16u);
            c.A1 = (uint)(short)p.ReadU16(c.A2 + 20u);
            p.WriteU32(c.SP + 28u, c.V0);
            p.WriteU32(c.SP + 32u, c.V1);
            p.WriteU16(c.SP + 36u, (ushort)c.A1);
            c.V0 = 0x80130000u;
            c.V0 = c.V0 + 25680u;
            c.At = 0x80130000u;
            p.WriteU32(c.At + 25676u, c.V0);
            c.V0 = c.A0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 1;
            c.V0 = c.S1 - c.V0;
            c.V0 = c.V0 + 48u;
            p.WriteU8(c.SP + 32u, (byte)c.V0);
            c.V0 = (uint)((int)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 + 48u;
            c.V1 = 0x80130000u;
            c.V1 = p.ReadU32(c.V1 + 25676u);
            c.V0 = c.SP + 16u;
            p.WriteU8(c.SP + 31u, (byte)c.A0);
            p.WriteU32(c.V1 + 0u, c.V0);
            c.V0 = 0x80080000u;
            c.V0 = c.V0 - 4124u;
            p.WriteU32(c.V1 + 4u, c.V0);
            c.V0 = 16384u; // 0x4000
            p.WriteU32(c.V1 + 8u, c.V0);
            p.WriteU32(c.V1 + 12u, c.S2);
            c.V0 = 10u;
        }
        if (c.S2 != c.V0) {
            c.V0 = 11u;
        } else {
            c.V0 = 11u;
            c.V1 = 1717960704u;
            c.V1 = c.V1 | 26215u;
            {
                long lo_70 = (long)((int)c.S1 * (long)(int)c.V1);
                c.LO = (uint)lo_70;
                c.HI = (uint)(lo_70 >> 32);
            }
            c.V0 = (uint)((int)c.S1 >> 31);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.A0 = c.A0 - c.V0;
            {
                long lo_71 = (long)((int)c.A0 * (long)(int)c.V1);
                c.LO = (uint)lo_71;
                c.HI = (uint)(lo_71 >> 32);
            }
            c.A2 = 0x800E0000u;
            c.A2 = c.A2 - 16804u;
            c.V0 = p.ReadU32(c.A2 + 0u);
            c.V1 = p.ReadU32(c.A2 + 4u);
            c.A1 = p.ReadU32(c.A2 + 8u);
            p.WriteU32(c.SP + 16u, c.V0);
            p.WriteU32(c.SP + 20u, c.V1);
            p.WriteU32(c.SP + 24u, c.A1);
            c.V0 = p.ReadU32(c.A2 + 12u);
            c.V1 = p.ReadU32(c.A2 + 16u);
            c.A1 = (uint)(short)p.ReadU16(c.A2 + 20u);
            p.WriteU32(c.SP + 28u, c.V0);
            p.WriteU32(c.SP + 32u, c.V1);
            p.WriteU16(c.SP + 36u, (ushort)c.A1);
            c.V0 = 0x80130000u;
            c.V0 = c.V0 + 25680u;
            c.At = 0x80130000u;
            p.WriteU32(c.At + 25676u, c.V0);
            c.V0 = c.A0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 1;
            c.V0 = c.S1 - c.V0;
            c.V0 = c.V0 + 48u;
            p.WriteU8(c.SP + 32u, (byte)c.V0);
            c.V0 = (uint)((int)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 + 48u;
            c.V1 = 0x80130000u;
            c.V1 = p.ReadU32(c.V1 + 25676u);
            c.V0 = c.SP + 16u;
            p.WriteU8(c.SP + 31u, (byte)c.A0);
            p.WriteU32(c.V1 + 0u, c.V0);
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 12260u;
            p.WriteU32(c.V1 + 4u, c.V0);
            c.V0 = 16384u; // 0x4000
            p.WriteU32(c.V1 + 8u, c.V0);
            p.WriteU32(c.V1 + 12u, c.S2);
            c.V0 = 11u;
        }
        if (c.S2 != c.V0) {
            c.V0 = 12u;
        } else {
            c.V0 = 12u;
            c.V0 = 1717960704u;
            c.V0 = c.V0 | 26215u;
            {
                long lo_72 = (long)((int)c.S1 * (long)(int)c.V0);
                c.LO = (uint)lo_72;
                c.HI = (uint)(lo_72 >> 32);
            }
            c.A1 = 0x800E0000u;
            c.A1 = c.A1 - 16780u;
            c.V0 = p.ReadU32(c.A1 + 0u);
            c.V1 = p.ReadU32(c.A1 + 4u);
            c.A0 = p.ReadU32(c.A1 + 8u);
            p.WriteU32(c.SP + 16u, c.V0);
            p.WriteU32(c.SP + 20u, c.V1);
            p.WriteU32(c.SP + 24u, c.A0);
            c.V0 = p.ReadU32(c.A1 + 12u);
            c.V1 = p.ReadU32(c.A1 + 16u);
            c.A0 = (uint)(short)p.ReadU16(c.A1 + 20u);
            p.WriteU32(c.SP + 28u, c.V0);
            p.WriteU32(c.SP + 32u, c.V1);
            p.WriteU16(c.SP + 36u, (ushort)c.A0);
            c.V0 = 0x80130000u;
            c.V0 = c.V0 + 25680u;
            c.At = 0x80130000u;
            p.WriteU32(c.At + 25676u, c.V0);
            // Kinds 11 and 12 put only the ones digit, S1 mod 10, into the name at buffer offset
            // 16.
            c.V0 = (uint)((int)c.S1 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V0 = c.S1 - c.V0;
            c.V1 = 0x80130000u;
            c.V1 = p.ReadU32(c.V1 + 25676u);
            c.V0 = c.V0 + 48u;
            p.WriteU8(c.SP + 32u, (byte)c.V0);
            c.V0 = c.SP + 16u;
            p.WriteU32(c.V1 + 0u, c.V0);
            c.V0 = 0x80170000u;
            p.WriteU32(c.V1 + 4u, c.V0);
            c.V0 = 40960u; /* li $v0, 40960 */
            p.WriteU32(c.V1 + 8u, c.V0);
            c.V0 = 18u;
            p.WriteU32(c.V1 + 12u, c.V0);
            c.V0 = 12u;
        }
        if (c.S2 != c.V0) {
            c.V0 = 13u;
        } else {
            c.V0 = 13u;
            c.V0 = 1717960704u;
            c.V0 = c.V0 | 26215u;
            {
                long lo_74 = (long)((int)c.S1 * (long)(int)c.V0);
                c.LO = (uint)lo_74;
                c.HI = (uint)(lo_74 >> 32);
            }
            c.A1 = 0x800E0000u;
            c.A1 = c.A1 - 16756u;
            c.V0 = p.ReadU32(c.A1 + 0u);
            c.V1 = p.ReadU32(c.A1 + 4u);
            c.A0 = p.ReadU32(c.A1 + 8u);
            p.WriteU32(c.SP + 16u, c.V0);
            p.WriteU32(c.SP + 20u, c.V1);
            p.WriteU32(c.SP + 24u, c.A0);
            c.V0 = p.ReadU32(c.A1 + 12u);
            c.V1 = p.ReadU32(c.A1 + 16u);
            c.A0 = (uint)(short)p.ReadU16(c.A1 + 20u);
            p.WriteU32(c.SP + 28u, c.V0);
            p.WriteU32(c.SP + 32u, c.V1);
            p.WriteU16(c.SP + 36u, (ushort)c.A0);
            c.V0 = 0x80130000u;
            c.V0 = c.V0 + 25680u;
            c.At = 0x80130000u;
            p.WriteU32(c.At + 25676u, c.V0);
            c.V0 = (uint)((int)c.S1 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V0 = c.S1 - c.V0;
            c.V1 = 0x80130000u;
            c.V1 = p.ReadU32(c.V1 + 25676u);
            c.V0 = c.V0 + 48u;
            p.WriteU8(c.SP + 32u, (byte)c.V0);
            c.V0 = c.SP + 16u;
            p.WriteU32(c.V1 + 0u, c.V0);
            c.V0 = 0x80280000u;
            p.WriteU32(c.V1 + 4u, c.V0);
            c.V0 = 24576u; // 0x6000
            p.WriteU32(c.V1 + 8u, c.V0);
            c.V0 = 19u;
            p.WriteU32(c.V1 + 12u, c.V0);
            c.V0 = 13u;
        }
        if (c.S2 != c.V0) {
            c.V0 = 1374355456u;
        } else {
            c.V0 = 1374355456u; /* li $v0, 1374355456 */
            c.V0 = c.V0 | 34079u;
            {
                // 0x51EB851F followed by HI >> 5 divides by 100 the same way: S1 = 257 gives HI
                // 82, and 82 >> 5 = 2.
                long lo_75 = (long)((int)c.S1 * (long)(int)c.V0);
                c.LO = (uint)lo_75;
                c.HI = (uint)(lo_75 >> 32);
            }
            // HI is saved here because the divide-by-10 multiply below overwrites it.
            c.A0 = c.HI;
            c.V0 = 1717960704u;
            c.V0 = c.V0 | 26215u;
            {
                long lo_76 = (long)((int)c.S1 * (long)(int)c.V0);
                c.LO = (uint)lo_76;
                c.HI = (uint)(lo_76 >> 32);
            }
            c.A2 = 0x800E0000u;
            c.A2 = c.A2 - 16732u;
            c.V0 = p.ReadU32(c.A2 + 0u);
            c.V1 = p.ReadU32(c.A2 + 4u);
            c.A1 = p.ReadU32(c.A2 + 8u);
            p.WriteU32(c.SP + 16u, c.V0);
            p.WriteU32(c.SP + 20u, c.V1);
            p.WriteU32(c.SP + 24u, c.A1);
            c.V0 = p.ReadU32(c.A2 + 12u);
            c.V1 = p.ReadU32(c.A2 + 16u);
            c.A1 = (uint)(short)p.ReadU16(c.A2 + 20u);
            p.WriteU32(c.SP + 28u, c.V0);
            p.WriteU32(c.SP + 32u, c.V1);
            p.WriteU16(c.SP + 36u, (ushort)c.A1);
            c.V0 = 0x80130000u;
            c.V0 = c.V0 + 25680u;
            c.A0 = (uint)((int)c.A0 >> 5);
            c.A1 = (uint)((int)c.S1 >> 31);
            c.A0 = c.A0 - c.A1;
            c.At = 0x80130000u;
            p.WriteU32(c.At + 25676u, c.V0);
            // The hundreds character is '0' + S1/100 with no modulo, so it is a decimal digit only
            // while S1 is below 1000; 1234 would store '0' + 12.
            c.V0 = c.A0 + 48u;
            p.WriteU8(c.SP + 30u, (byte)c.V0);
            c.V0 = c.A0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 1;
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.A1;
            // The tens digit is S1/10 - 10*(S1/100): for 257 that is 25 - 20 = 5. The ones digit
            // below is 257 - 250 = 7, so "257" lands at buffer offsets 14 to 16.
            c.V0 = c.V1 - c.V0;
            c.V0 = c.V0 + 48u;
            p.WriteU8(c.SP + 31u, (byte)c.V0);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V0 = c.S1 - c.V0;
            c.V1 = 0x80130000u;
            c.V1 = p.ReadU32(c.V1 + 25676u);
            c.V0 = c.V0 + 48u;
            p.WriteU8(c.SP + 32u, (byte)c.V0);
            c.V0 = c.SP + 16u;
            p.WriteU32(c.V1 + 0u, c.V0);
            c.V0 = 0x80280000u;
            p.WriteU32(c.V1 + 4u, c.V0);
            c.V0 = 22528u; // 0x5800
            p.WriteU32(c.V1 + 8u, c.V0);
            c.V0 = 20u;
            p.WriteU32(c.V1 + 12u, c.V0);
        }
        c.V0 = 0x80130000u;
        c.V0 = p.ReadU32(c.V0 + 25676u);
        c.A0 = p.ReadU32(c.V0 + 0u);
        // open gets the built name and mode 1, and a negative result means failure. Only this
        // message passes the name as the second FntPrint argument.
        c.A1 = 1u;
        c.RA = 0x800E8C2Cu;
        open(c, m);
        c.S0 = c.V0;
        if ((int)c.S0 < 0) {
            c.V0 = 0x80130000u;
            c.V0 = p.ReadU32(c.V0 + 25676u);
            c.A1 = p.ReadU32(c.V0 + 0u);
            c.A0 = 0x800E0000u;
            c.A0 = c.A0 - 16708u;
            c.RA = 0x800E8C58u;
            FntPrint(c, m);
            c.At = 0x800A0000u;
            p.WriteU32(c.At + 1260u, 0u);
            // Failure returns 0xFFFFFFFF (-1) in V0, and success returns 0.
            c.V0 = uint.MaxValue;
        } else {
            bool loaded = false;
            c.V0 = 0x80130000u;
            c.V0 = p.ReadU32(c.V0 + 25676u);
            c.A1 = p.ReadU32(c.V0 + 4u);
            c.A2 = p.ReadU32(c.V0 + 8u);
            c.A0 = c.S0;
            c.RA = 0x800E8C84u;
            read(c, m);
            // Negative results from read, close and LoadFileSimToMem each choose their own message
            // format address, then share one FntPrint and cleanup path below.
            if ((int)c.V0 < 0) {
                c.A0 = 0x800E0000u;
                c.A0 = c.A0 - 16696u;
            } else {
                c.A0 = c.S0;
                c.RA = 0x800E8CA4u;
                close(c, m);
                if ((int)c.V0 < 0) {
                    c.A0 = 0x800E0000u;
                    c.A0 = c.A0 - 16688u;
                } else {
                    c.V0 = 0x80130000u;
                    c.V0 = p.ReadU32(c.V0 + 25676u);
                    c.A0 = p.ReadU32(c.V0 + 12u);
                    c.RA = 0x800E8CD4u;
                    LoadFileSimToMem(c, m);
                    if ((int)c.V0 < 0) {
                        c.V0 = 0u;
                        c.A0 = 0x800E0000u;
                        c.A0 = c.A0 - 16680u;
                    } else {
                        c.V0 = 0u;
                        c.At = 0x800A0000u;
                        p.WriteU32(c.At + 1260u, 0u);
                        loaded = true;
                    }
                }
            }
            if (!loaded) {
                c.RA = 0x800E8CFCu;
                FntPrint(c, m);
                c.At = 0x800A0000u;
                p.WriteU32(c.At + 1260u, 0u);
                c.V0 = uint.MaxValue;
            }
        }
        // Restores the saved registers and RA in reverse of the prologue; V0 carries the result
        // out.
        c.RA = p.ReadU32(c.SP + 68u);
        c.S2 = p.ReadU32(c.SP + 64u);
        c.S1 = p.ReadU32(c.SP + 60u);
        c.S0 = p.ReadU32(c.SP + 56u);
        c.SP += 72u;
    }
#endif
}
