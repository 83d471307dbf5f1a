/*
 * Runs one update of a step-driven entity state machine over emulated registers and memory, with
 * the entity's address held in S2 for the whole call. The halfword at entity+44 picks a handler
 * from a memory table. Handlers build and animate a linked chain of records found through
 * entity+100, copy and display a list of entries, react to two global input-like halfwords, spawn
 * child entities and move the step on through SetStep_lib or by direct writes. Most handlers use
 * the counter at +124 and the angle at +126. Every path that finishes normally goes through the
 * shared restore block at L_801B1F50.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_lib {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B15C0(CpuContext c, IMemory m) {
        // Downcast needed for the typed 8/16/32-bit reads and writes used throughout; it throws if
        // the memory passed in is not a PSMemory.
        var ms = (PSMemory)m;
        // Opens a 72-byte frame and saves S0–S7, FP and RA at SP+32..SP+68. The block at
        // L_801B1F50 restores them from the same offsets, so both must change together.
        c.SP -= 72;
        ms.WriteU32((uint)(c.SP + 40), (uint)c.S2);
        // S2 keeps the entity pointer from A0 for the whole method, because A0 is reused as a call
        // argument.
        c.S2 = c.A0;
        ms.WriteU32((uint)(c.SP + 68), (uint)c.RA);
        ms.WriteU32((uint)(c.SP + 64), (uint)c.FP);
        ms.WriteU32((uint)(c.SP + 60), (uint)c.S7);
        ms.WriteU32((uint)(c.SP + 56), (uint)c.S6);
        ms.WriteU32((uint)(c.SP + 52), (uint)c.S5);
        ms.WriteU32((uint)(c.SP + 48), (uint)c.S4);
        ms.WriteU32((uint)(c.SP + 44), (uint)c.S3);
        ms.WriteU32((uint)(c.SP + 36), (uint)c.S1);
        ms.WriteU32((uint)(c.SP + 32), (uint)c.S0);
        // The step is an unsigned halfword. The unsigned `< 13` test sends every step from 13 up
        // straight to the restore block without doing anything.
        c.V1 = ms.ReadU16((uint)(int)(c.S2 + 44));
        c.V0 = ((uint)c.V1 < 13 ? 1u : 0u);
        if(c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // Table entry address is base + 4*step minus 12760. For step 5 that adds 20 bytes to
            // the base.
            c.At = (uint)(2149253120);
            c.At += c.V0;
            c.V0 = ms.ReadU32((uint)(c.At - 12760));
            // Each table value is compared with the known handler addresses. A value that matches
            // none of them is handed to Dispatcher.Call, and the method returns right after.
            switch(c.V0) {
                case 2149258780: goto L_801B161C;
                case 2149259444: goto L_801B18B4;
                case 2149259544: goto L_801B1918;
                case 2149259616: goto L_801B1960;
                case 2149260204: goto L_801B1BAC;
                case 2149260856: goto L_801B1E38;
                case 2149261096: goto L_801B1F28;
                case 2149261384: goto L_801B2048;
                case 2149261448: goto L_801B2088;
                case 2149262144: goto L_801B2340;
                case 2149262208: goto L_801B2380;
                case 2149262284: goto L_801B23CC;
                case 2149262328: goto L_801B23F8;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
        L_801B161C:
            c.A0 = (uint)(2149056512);
            // Init handler: calls InitializeEntity_lib on the entity, then calls a function
            // pointer read from global memory with A0=3, A1=7.
            c.A0 += 2132;
            c.RA = (uint)(2149258796);
            InitializeEntity_lib(c, m);
            c.A0 = 3;
            c.V0 = (uint)(2147745792);
            c.V0 = ms.ReadU32((uint)(c.V0 - 14408));
            c.A1 = 7;
            c.RA = (uint)(2149258820);
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            if(c.A1 == c.V0) {
                c.V0 = (uint)(8388608);
            } else {
                c.V0 = (uint)(8388608);
                // On success the index is stored as a word at +100, and bit 0x800000 is ORed into
                // the flag word at +52.
                c.V1 = ms.ReadU32((uint)(int)(c.S2 + 52));
                c.A0 = (uint)(2147745792);
                // A nonzero global word selects variant 2 and zero selects variant 1. The choice
                // is written to +48 and read straight back as a table index.
                c.A0 = ms.ReadU32((uint)(c.A0 - 16928));
                ms.WriteU32((uint)(int)(c.S2 + 100), (uint)c.A1);
                c.V1 |= c.V0;
                if(c.A0 == 0) {
                    ms.WriteU32((uint)(c.S2 + 52), (uint)c.V1);
                } else {
                    ms.WriteU32((uint)(c.S2 + 52), (uint)c.V1);
                    c.V0 = (uint)(2);
                    goto L_801B17F0;
                }
                c.V0 = (uint)(1);
            L_801B17F0:
                ms.WriteU16((uint)(c.S2 + 48), (ushort)c.V0);
                c.V0 = ms.ReadU16((uint)(int)(c.S2 + 48));
                c.V0 <<= 2;
                c.At = (uint)(2149056512);
                c.At += c.V0;
                // Fetches a pointer from the table at +4928 indexed by 4*variant. The first byte
                // there is an entry count saved at +132, and the bytes after it are the entries.
                c.A0 = ms.ReadU32((uint)(c.At + 4928));
                c.V0 = ms.ReadU8((uint)c.A0);
                c.S3 = 0;
                ms.WriteU16((uint)(c.S2 + 132), (ushort)c.V0);
                c.V0 = ms.ReadU16((uint)(int)(c.S2 + 132));
                // The count comes from an unsigned halfword, so `<= 0` only catches zero. In that
                // case no bytes are copied, but A0 is still stepped past the count byte.
                if(((int)c.V0 <= 0)) {
                    c.A0 += 1;
                    goto L_801B1884;
                }
                c.A0 += 1;
            // Copies `count` entry bytes into entity+136 onward, one byte per pass. Interrupts are
            // polled on each pass.
            L_801B183C:
                Interrupts.Poll(c, m);
                c.V0 = ms.ReadU8((uint)c.A0);
                c.V1 = (uint)((int)(c.S2 + c.S3));
                ms.WriteU8((uint)(c.V1 + 136), (byte)c.V0);
                c.V0 = ms.ReadU16((uint)(int)(c.S2 + 132));
                c.S3 += 1;
                c.V0 = ((int)c.S3 < (int)c.V0 ? 1u : 0u);
                if(c.V0 != 0) {
                    c.A0 += 1;
                    goto L_801B183C;
                }
                c.A0 += 1;
                c.S3 = 0;
            L_801B1884:
                c.V0 = c.A1 << 1;
                c.V0 += c.A1;
                c.V0 <<= 2;
                c.V0 = (uint)((int)c.V0 + (int)c.A1);
                c.V0 <<= 2;
                c.A0 = (uint)(2148007936);
                c.A0 += 28652;
                // Stores count*8 + 4 at +134; a count of 3 gives 28. Later handlers read this
                // value back as a size and a clamp limit.
                c.V1 = ms.ReadU16((uint)(int)(c.S2 + 132));
                c.S1 = c.V0 + c.A0;
                c.V1 = c.V1 << 3;
                c.V1 += 4;
                // The chain walk only starts when the computed record address is nonzero.
                if(c.S1 == 0) {
                    ms.WriteU16((uint)(c.S2 + 134), (ushort)c.V1);
                    goto L_801B1A38;
                }
                ms.WriteU16((uint)(c.S2 + 134), (ushort)c.V1);
                // Constants reused for each record: A2=192 and A3=96 for the coordinate halfwords,
                // A0=64 and A1=128 for bytes, T0=8, T1=193, and V1=16.
                c.A2 = 192;
                c.A3 = 96;
                c.A0 = 64;
                c.T0 = 8;
                c.A1 = 128;
                c.T1 = 193;
                c.V1 = 16;
            // Every record gets 192 in the halfwords at 8, 20, 32, 44 and 96 in those at 10, 22,
            // 34, 46. The extra writes then depend on the record's position S3 in the chain.
            L_801B18B8:
                Interrupts.Poll(c, m);
                ms.WriteU16((uint)(int)(c.S1 + 44), (ushort)c.A2);
                ms.WriteU16((uint)(int)(c.S1 + 32), (ushort)c.A2);
                ms.WriteU16((uint)(int)(c.S1 + 20), (ushort)c.A2);
                ms.WriteU16((uint)(int)(c.S1 + 8), (ushort)c.A2);
                ms.WriteU16((uint)(int)(c.S1 + 46), (ushort)c.A3);
                ms.WriteU16((uint)(int)(c.S1 + 34), (ushort)c.A3);
                ms.WriteU16((uint)(int)(c.S1 + 22), (ushort)c.A3);
                if(c.S3 != 0) {
                    ms.WriteU16((uint)(c.S1 + 10), (ushort)c.A3);
                    goto L_801B1998;
                }
                ms.WriteU16((uint)(c.S1 + 10), (ushort)c.A3);
                // Record 0 overrides some of those halfwords (152 at 8/32, 232 at 20/44), fills
                // the bytes at 4–6, 16–18, 28–30, 40–42, and sets +38=192 and +50=8.
                c.V0 = 152;
                ms.WriteU16((uint)(int)(c.S1 + 32), (ushort)c.V0);
                ms.WriteU16((uint)(int)(c.S1 + 8), (ushort)c.V0);
                c.V0 = 232;
                ms.WriteU8((uint)(c.S1 + 40), (byte)c.A0);
                ms.WriteU8((uint)(c.S1 + 28), (byte)c.A0);
                ms.WriteU8((uint)(c.S1 + 16), (byte)c.A0);
                ms.WriteU8((uint)(c.S1 + 4), (byte)c.A0);
                ms.WriteU8((uint)(c.S1 + 41), (byte)c.V1);
                ms.WriteU8((uint)(c.S1 + 29), (byte)c.V1);
                ms.WriteU8((uint)(c.S1 + 17), (byte)c.V1);
                ms.WriteU8((uint)(c.S1 + 5), (byte)c.V1);
                ms.WriteU8((uint)(c.S1 + 42), (byte)c.V1);
                ms.WriteU8((uint)(c.S1 + 30), (byte)c.V1);
                ms.WriteU8((uint)(c.S1 + 18), (byte)c.V1);
                ms.WriteU8((uint)(c.S1 + 6), (byte)c.V1);
                ms.WriteU16((uint)(int)(c.S1 + 44), (ushort)c.V0);
                ms.WriteU16((uint)(int)(c.S1 + 20), (ushort)c.V0);
                ms.WriteU16((uint)(int)(c.S1 + 38), (ushort)c.A2);
                ms.WriteU16((uint)(int)(c.S1 + 50), (ushort)c.T0);
                goto L_801B1A0C;
            L_801B1998:
                c.V0 = (uint)(((int)c.S3 < 5 ? 1 : 0));
                // Records 1 to 4 get byte 2 at +7, 128 in the bytes at 4–6 and 16–18, +38=193 and
                // +50=8.
                if(c.V0 == 0) {
                    c.V0 = (uint)(2);
                } else {
                    c.V0 = (uint)(2);
                    ms.WriteU8((uint)(c.S1 + 7), (byte)c.V0);
                    ms.WriteU8((uint)(c.S1 + 16), (byte)c.A1);
                    ms.WriteU8((uint)(c.S1 + 4), (byte)c.A1);
                    ms.WriteU8((uint)(c.S1 + 17), (byte)c.A1);
                    ms.WriteU8((uint)(c.S1 + 5), (byte)c.A1);
                    ms.WriteU8((uint)(c.S1 + 18), (byte)c.A1);
                    ms.WriteU8((uint)(c.S1 + 6), (byte)c.A1);
                    ms.WriteU16((uint)(int)(c.S1 + 38), (ushort)c.T1);
                    ms.WriteU16((uint)(int)(c.S1 + 50), (ushort)c.T0);
                    goto L_801B1A0C;
                }
                // Record 5 gets +38=191, zeroes the bytes at 4, 5, 16, 17, 28, 29, 40, 41, sets 64
                // in the bytes at 6, 18, 30, 42, and sets +50=21.
                c.V0 = (uint)(5);
                if(c.S3 != c.V0) {
                    c.V0 = (uint)(6);
                } else {
                    c.V0 = (uint)(6);
                    c.V0 = 191;
                    ms.WriteU16((uint)(int)(c.S1 + 38), (ushort)c.V0);
                    c.V0 = 21;
                    ms.WriteU8((uint)(c.S1 + 40), (byte)0);
                    ms.WriteU8((uint)(c.S1 + 28), (byte)0);
                    ms.WriteU8((uint)(c.S1 + 16), (byte)0);
                    ms.WriteU8((uint)(c.S1 + 4), (byte)0);
                    ms.WriteU8((uint)(c.S1 + 41), (byte)0);
                    ms.WriteU8((uint)(c.S1 + 29), (byte)0);
                    ms.WriteU8((uint)(c.S1 + 17), (byte)0);
                    ms.WriteU8((uint)(c.S1 + 5), (byte)0);
                    ms.WriteU8((uint)(c.S1 + 42), (byte)c.A0);
                    ms.WriteU8((uint)(c.S1 + 30), (byte)c.A0);
                    ms.WriteU8((uint)(c.S1 + 18), (byte)c.A0);
                    ms.WriteU8((uint)(c.S1 + 6), (byte)c.A0);
                    ms.WriteU16((uint)(int)(c.S1 + 50), (ushort)c.V0);
                    goto L_801B1A0C;
                }
                // Record 6 gets further fields, including twice the +134 value in its bytes at 37
                // and 49. Records 7 and beyond only get the common halfword writes.
                if(c.S3 != c.V0) {
                    c.V0 = (uint)(4);
                } else {
                    c.V0 = (uint)(4);
                    ms.WriteU8((uint)(c.S1 + 7), (byte)c.V0);
                    c.V0 = 417;
                    ms.WriteU16((uint)(int)(c.S1 + 14), (ushort)c.V0);
                    c.V0 = 84;
                    ms.WriteU16((uint)(int)(c.S1 + 26), (ushort)c.V1);
                    ms.WriteU8((uint)(c.S1 + 36), (byte)0);
                    ms.WriteU8((uint)(c.S1 + 12), (byte)0);
                    ms.WriteU8((uint)(c.S1 + 48), (byte)c.V0);
                    ms.WriteU8((uint)(c.S1 + 24), (byte)c.V0);
                    ms.WriteU8((uint)(c.S1 + 25), (byte)0);
                    ms.WriteU8((uint)(c.S1 + 13), (byte)0);
                    c.V0 = ms.ReadU16((uint)(int)(c.S2 + 134));
                    ms.WriteU16((uint)(int)(c.S1 + 38), (ushort)c.T1);
                    ms.WriteU16((uint)(int)(c.S1 + 50), (ushort)c.T0);
                    c.V0 = c.V0 << 1;
                    ms.WriteU8((uint)(c.S1 + 49), (byte)c.V0);
                    ms.WriteU8((uint)(c.S1 + 37), (byte)c.V0);
                }
            // The first word of each record links to the next one, and a zero link ends the chain.
            // S3 counts each record visited.
            L_801B1A0C:
                c.S1 = ms.ReadU32((uint)c.S1);
                if(c.S1 == 0) {
                    goto L_801B1A2C;
                }
                c.S3 += 1;
                goto L_801B18B8;
            L_801B1A2C:
                c.S3 += 1;
            L_801B1A38:
                c.A0 = 0;
                // Calls func_us_801B11A0 with A0=0, A1=256, A2=84 and A3 = 2*(+134) with bit 0
                // cleared. This path does not write the step itself.
                c.A1 = 256;
                c.A3 = ms.ReadU16((uint)(int)(c.S2 + 134));
                c.A2 = 84;
                c.A3 = c.A3 << 1;
                c.A3 = c.A3 & 65534;
                c.RA = (uint)(2149259428);
                func_us_801B11A0(c, m);
                goto L_801B1F50;
            }
            // Reached only when the sign-extended result was -1. Step 0 then runs again on the
            // next update.
            ms.WriteU16((uint)(int)(c.S2 + 44), (ushort)0);
            goto L_801B1F50;
        L_801B18B4:
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 132));
            // For each copied entry i, the entry byte indexes the pointer table at +4880. The
            // pointed-to string's first byte goes in A1, the rest in A0, and A2 = 264 + 16*i; i=2
            // gives 296. Each is passed to func_us_801B0FBC.
            if(((int)c.V0 <= 0)) {
                c.S3 = 0;
            } else {
                c.S3 = 0;
                c.S1 = (uint)(2149056512);
                c.S1 = c.S1 + 4880;
                c.S0 = 264;
                c.V0 = (uint)((int)(c.S2 + c.S3));
            L_801B1A90:
                Interrupts.Poll(c, m);
                c.V0 = ms.ReadU8((uint)(c.V0 + 136));
                c.A2 = c.S0 & 65535;
                c.V0 = c.V0 << 2;
                c.V0 = (uint)((int)c.V0 + (int)c.S1);
                c.A0 = ms.ReadU32((uint)c.V0);
                c.S0 = (uint)((int)(c.S0 + 16));
                c.A1 = ms.ReadU8((uint)c.A0);
                c.A0 = (uint)((int)(c.A0 + 1));
                c.RA = (uint)(2149259512);
                func_us_801B0FBC(c, m);
                c.V0 = ms.ReadU16((uint)(int)(c.S2 + 132));
                c.S3 = (uint)((int)(c.S3 + 1));
                c.V0 = ((int)c.S3 < (int)c.V0 ? 1u : 0u);
                if(c.V0 != 0) {
                    c.V0 = (uint)((int)(c.S2 + c.S3));
                    goto L_801B1A90;
                }
                c.V0 = (uint)((int)(c.S2 + c.S3));
            }
            // After the list is handled, the step moves on by one through the shared write at
            // L_801B1B30.
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 44));
            c.V0 = (uint)((int)(c.V0 + 1));
            goto L_801B1B30;
        L_801B1918:
            c.V0 = ms.ReadU32((uint)(2149384192 + 21124));
            // Waits while bit 512 of the global flag word is clear. Once it is set, the handler
            // selects step 3, clears +124, +126 and +128, and ORs 8 into another global word.
            c.V0 &= 512;
            if(c.V0 == 0) {
                goto L_801B1F50;
            }
            c.A0 = 3;
            c.RA = (uint)(2149259576);
            SetStep_lib(c, m);
            c.V1 = (uint)(2147745792);
            c.V1 -= 13564;
            ms.WriteU16((uint)(int)(c.S2 + 124), (ushort)0);
            ms.WriteU16((uint)(int)(c.S2 + 126), (ushort)0);
            ms.WriteU16((uint)(int)(c.S2 + 128), (ushort)0);
            c.V0 = ms.ReadU32((uint)c.V1);
            c.V0 |= 8;
            ms.WriteU32((uint)c.V1, (uint)c.V0);
            goto L_801B1F50;
        L_801B1960:
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 124));
            // Opening animation: +124 counts up by 1 and +126 by 64 on each update, so the angle
            // wraps after 1024 updates.
            c.V0 = (uint)((int)(c.V0 + 1));
            ms.WriteU16((uint)(int)(c.S2 + 124), (ushort)c.V0);
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 126));
            c.V1 = ms.ReadU32((uint)(int)(c.S2 + 100));
            c.V0 = (uint)((int)(c.V0 + 64));
            ms.WriteU16((uint)(int)(c.S2 + 126), (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 <<= 2;
            c.At = (uint)(2148007936);
            c.At += c.V0;
            // Loads the chain head for the record at +100 and keeps it in S4.
            c.S1 = ms.ReadU32((uint)(c.At + 28652));
            c.S3 = 3;
            c.S4 = c.S1;
        // S3 counts 3, 2, 1, 0, so four links are followed and S1 lands on the fifth record. Only
        // records from there on are animated.
        L_801B19A4:
            Interrupts.Poll(c, m);
            c.S1 = ms.ReadU32((uint)c.S1);
            c.S3 -= 1;
            if(((int)c.S3 >= 0)) {
                goto L_801B19A4;
            }
            c.S7 = ms.ReadU16((uint)(int)(c.S2 + 134));
            if(c.S1 == 0) {
                c.S3 = 0;
                goto L_801B1B94;
            }
            c.S3 = 0;
            c.FP = 192;
            c.S5 = c.S7 & 65535;
            c.S6 = 96;
        // For each remaining record S3 = 0, 1, ..., the shapes are recomputed from the counter and
        // the angle.
        L_801B19D4:
            Interrupts.Poll(c, m);
            c.V1 = ms.ReadU16((uint)(int)(c.S2 + 124));
            c.V0 = c.V1 << 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = c.V0 << 1;
            // Half-width = 42*counter/32. The +31 bias makes the arithmetic shift round toward
            // zero for negative values, like a signed divide. Counter 16 gives 21; counter 64
            // gives 84, which the `< 43` test clamps to 42.
            if(((int)c.V0 < 0)) {
                c.V0 = (uint)((int)(c.V0 + 31));
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A1 = c.V0;
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 43 ? 1u : 0u);
            if(c.V0 != 0) {
                c.V0 = (uint)(c.A1 + 192);
            } else {
                c.V0 = (uint)(c.A1 + 192);
                c.A1 = 42;
                c.V0 = (uint)(c.A1 + 192);
            }
            // The halfwords at +20 and +32 become 192 plus and minus that half-width.
            ms.WriteU16((uint)(int)(c.S1 + 20), (ushort)c.V0);
            c.V0 = c.FP - c.A1;
            ms.WriteU16((uint)(int)(c.S1 + 32), (ushort)c.V0);
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 124));
            {long _a = (long)(int)c.V0 * (long)(int)c.S5; c.LO = (uint)_a; c.HI = (uint)(_a >> 32);}
            c.V0 = c.LO;
            // Height = counter * (+134)/32, clamped to the +134 value when larger. With +134 = 36
            // and counter 64, 72 is clamped to 36. The result sets +22 = 96 - h and +34 = 96 + h.
            if(((int)c.V0 < 0)) {
                c.V0 = (uint)((int)(c.V0 + 31));
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A1 = c.V0;
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.S5 < (int)c.V0 ? 1 : 0));
            if(c.V0 == 0) {
                c.V0 = c.S6 - c.A1;
            } else {
                c.V0 = c.S6 - c.A1;
                c.A1 = c.S7;
                c.V0 = c.S6 - c.A1;
            }
            ms.WriteU16((uint)(int)(c.S1 + 22), (ushort)c.V0);
            c.V0 = c.A1 + 96;
            ms.WriteU16((uint)(int)(c.S1 + 34), (ushort)c.V0);
            c.V1 = (uint)(short)ms.ReadU16((uint)(int)(c.S2 + 124));
            c.V0 = c.V1 << 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = c.V0 << 1;
            // Radius = 42*counter/64; counter 64 gives 42. It is multiplied by rcos(angle), and
            // the +4095 bias with >>12 rounds the fixed-point product toward zero.
            if(((int)c.V0 < 0)) {
                c.V0 = (uint)((int)(c.V0 + 63));
            }
            c.A0 = ms.ReadU16((uint)(int)(c.S2 + 126));
            c.S0 = (uint)((int)c.V0 >> 6);
            c.RA = (uint)(2149259944);
            SoTN_main.rcos(c, m);
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            {long _a = (long)(int)c.V0 * (long)(int)c.S0; c.LO = (uint)_a; c.HI = (uint)(_a >> 32);}
            c.V0 = c.LO;
            if(((int)c.V0 < 0)) {
                c.V0 = (uint)((int)(c.V0 + 4095));
            }
            c.V0 = (uint)((int)c.V0 >> 12);
            // The halfwords at +8 and +44 become 192 minus and plus the rotated radius.
            c.V1 = c.FP - c.V0;
            c.V0 = (uint)((int)(c.V0 + 192));
            ms.WriteU16((uint)(int)(c.S1 + 8), (ushort)c.V1);
            ms.WriteU16((uint)(int)(c.S1 + 44), (ushort)c.V0);
            c.V0 = (uint)(short)ms.ReadU16((uint)(int)(c.S2 + 124));
            {long _a = (long)(int)c.V0 * (long)(int)c.S5; c.LO = (uint)_a; c.HI = (uint)(_a >> 32);}
            c.S0 = c.LO;
            if(((int)c.S0 < 0)) {
                c.S0 = (uint)((int)(c.S0 + 63));
            }
            // Same cosine scaling for the height term, counter*(+134)/64. It sets +10 and +46
            // around 96.
            c.A0 = ms.ReadU16((uint)(int)(c.S2 + 126));
            c.S0 = (uint)((int)c.S0 >> 6);
            c.RA = (uint)(2149260032);
            SoTN_main.rcos(c, m);
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            {long _a = (long)(int)c.V0 * (long)(int)c.S0; c.LO = (uint)_a; c.HI = (uint)(_a >> 32);}
            c.V1 = c.LO;
            if(((int)c.V1 < 0)) {
                c.V1 = (uint)((int)(c.V1 + 4095));
            }
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = c.S6 - c.V1;
            c.V1 = (uint)((int)(c.V1 + 96));
            ms.WriteU16((uint)(int)(c.S1 + 10), (ushort)c.V0);
            ms.WriteU16((uint)(int)(c.S1 + 46), (ushort)c.V1);
            // The unsigned test picks angles 1024 to 3071. In that range record 0 gets +38=193,
            // and the others get 191 with +50 cleared. Outside it record 0 gets 191 and the others
            // 193.
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 126));
            c.V0 = (uint)((int)(c.V0 - 1024));
            c.V0 = ((uint)c.V0 < 2048u ? 1u : 0u);
            if(c.V0 != 0) {
                if(c.S3 == 0) {
                    c.V0 = (uint)(191);
                } else {
                    c.V0 = (uint)(191);
                    ms.WriteU16((uint)(int)(c.S1 + 38), (ushort)c.V0);
                    ms.WriteU16((uint)(int)(c.S1 + 50), (ushort)0);
                    goto L_801B1B64;
                }
                c.V0 = (uint)(193);
            } else if(c.S3 != 0) {
                c.V0 = (uint)(193);
            } else {
                c.V0 = (uint)(193);
                c.V0 = (uint)(191);
            }
            ms.WriteU16((uint)(int)(c.S1 + 38), (ushort)c.V0);
        L_801B1B64:
            if(c.S3 != 0) {
                // Only the first animated record calls func_us_801B1200, with the chain head in A0
                // and that record in A1.
                c.A0 = (uint)((int)(c.S4));
            } else {
                c.A0 = (uint)((int)(c.S4));
                c.A1 = c.S1;
                c.RA = (uint)(2149260164);
                func_us_801B1200(c, m);
            }
            c.S1 = ms.ReadU32((uint)c.S1);
            if(c.S1 == 0) {
                goto L_801B1B90;
            }
            c.S3 += 1;
            goto L_801B19D4;
        L_801B1B90:
            c.S3 += 1;
        L_801B1B94:
            c.V1 = ms.ReadU16((uint)(int)(c.S2 + 124));
            // When the counter reaches exactly 64, step 4 is selected through L_801B1F48. Until
            // then the handler just returns.
            c.V0 = 64;
            if(c.V1 != c.V0) {
                c.A0 = 4;
                goto L_801B1F50;
            }
            c.A0 = 4;
            goto L_801B1F48;
        L_801B1BAC:
            c.V1 = (uint)(2148073472);
            // Bit 16384 of the global halfword moves the selection at +128 up while it is below
            // count-1. Bit 4096 moves it down while it is above 0. Each move calls the shared
            // function pointer with 1659.
            c.V1 = ms.ReadU16((uint)(c.V1 + 29846));
            c.V0 = c.V1 & 16384;
            if(c.V0 == 0) {
                c.V0 = c.V1 & 4096;
            } else {
                c.V0 = c.V1 & 4096;
                c.V0 = ms.ReadU16((uint)(int)(c.S2 + 132));
                c.V1 = ms.ReadU16((uint)(int)(c.S2 + 128));
                c.V0 -= 1;
                c.V1 = ((int)c.V1 < (int)c.V0 ? 1u : 0u);
                // At the top of the list nothing moves and no call is made, so the selection stays
                // within 0..count-1.
                if(c.V1 == 0) {
                    goto L_801B1C34;
                }
                c.V0 = (uint)(2147745792);
                c.V0 = ms.ReadU32((uint)(c.V0 - 14372));
                c.A0 = 1659;
                c.RA = (uint)(2149260272);
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ms.ReadU16((uint)(int)(c.S2 + 128));
                c.V0 += 1;
                goto L_801B1C30;
            }
            if(c.V0 == 0) {
                goto L_801B1C34;
            }
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 128));
            if(c.V0 == 0) {
                goto L_801B1C34;
            }
            c.V0 = (uint)(2147745792);
            c.V0 = ms.ReadU32((uint)(c.V0 - 14372));
            c.A0 = 1659;
            c.RA = (uint)(2149260328);
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 128));
            c.V0 -= 1;
        L_801B1C30:
            ms.WriteU16((uint)(int)(c.S2 + 128), (ushort)c.V0);
        L_801B1C34:
            c.V1 = (uint)(2148073472);
            c.V1 = ms.ReadU16((uint)(c.V1 + 29844));
            // Bit 64 of a second global halfword acts on the selected entry byte
            // (entity+136+selection). Entry values 0–5 go through a second six-entry table; larger
            // values skip to the layout update.
            c.V0 = c.V1 & 64;
            if(c.V0 == 0) {
                c.V0 = c.V1 & 16;
            } else {
                c.V0 = c.V1 & 16;
                c.V0 = ms.ReadU16((uint)(int)(c.S2 + 128));
                c.V0 = c.S2 + c.V0;
                c.V1 = ms.ReadU8((uint)(c.V0 + 136));
                c.V0 = ((uint)c.V1 < 6 ? 1u : 0u);
                if(c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                    goto L_801B1DDC;
                }
                c.V0 = c.V1 << 2;
                c.At = (uint)(2149253120);
                c.At += c.V0;
                c.V0 = ms.ReadU32((uint)(c.At - 12704));
                switch(c.V0) {
                    case 2149260424: goto L_801B1C88;
                    case 2149260504: goto L_801B1CD8;
                    case 2149260548: goto L_801B1D04;
                    case 2149260592: goto L_801B1D30;
                    case 2149260636: goto L_801B1D5C;
                    case 2149260732: goto L_801B1DBC;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
            L_801B1C88:
                c.A0 = 39;
                c.V0 = (uint)(2149384192);
                c.V0 = ms.ReadU32((uint)(c.V0 + 21124));
                c.V0 |= 1024;
                c.At = (uint)(2149384192);
                ms.WriteU32((uint)(c.At + 21124), (uint)c.V0);
                // Spawns children 39–42 into four slots at entity+188, +376, +564, +752, 188 bytes
                // apart. It also sets bit 1024 of the global flag word and then selects step 5.
                c.A1 = c.S2 + 188;
                c.RA = (uint)(2149260460);
                CreateEntityFromCurrentEntity_lib(c, m);
                c.A0 = 40;
                c.A1 = c.S2 + 376;
                c.RA = (uint)(2149260472);
                CreateEntityFromCurrentEntity_lib(c, m);
                c.A0 = 41;
                c.A1 = c.S2 + 564;
                c.RA = (uint)(2149260484);
                CreateEntityFromCurrentEntity_lib(c, m);
                // The same pattern repeats below with single children 45, 46 or 72 into the first
                // slot only.
                c.A0 = 42;
                c.A1 = c.S2 + 752;
                c.RA = (uint)(2149260496);
                CreateEntityFromCurrentEntity_lib(c, m);
                c.A0 = 5;
                goto L_801B1DC0;
            L_801B1CD8:
                c.A0 = 45;
                c.V0 = (uint)(2149384192);
                c.V0 = ms.ReadU32((uint)(c.V0 + 21124));
                c.V0 |= 1024;
                c.At = (uint)(2149384192);
                ms.WriteU32((uint)(c.At + 21124), (uint)c.V0);
                c.A1 = c.S2 + 188;
                c.RA = (uint)(2149260540);
                CreateEntityFromCurrentEntity_lib(c, m);
                c.A0 = 5;
                goto L_801B1DC0;
            L_801B1D04:
                c.A0 = 46;
                c.V0 = (uint)(2149384192);
                c.V0 = ms.ReadU32((uint)(c.V0 + 21124));
                c.V0 |= 1024;
                c.At = (uint)(2149384192);
                ms.WriteU32((uint)(c.At + 21124), (uint)c.V0);
                c.A1 = c.S2 + 188;
                c.RA = (uint)(2149260584);
                CreateEntityFromCurrentEntity_lib(c, m);
                c.A0 = 5;
                goto L_801B1DC0;
            L_801B1D30:
                c.A0 = 72;
                c.V0 = (uint)(2149384192);
                c.V0 = ms.ReadU32((uint)(c.V0 + 21124));
                c.V0 |= 1024;
                c.At = (uint)(2149384192);
                ms.WriteU32((uint)(c.At + 21124), (uint)c.V0);
                c.A1 = c.S2 + 188;
                c.RA = (uint)(2149260628);
                CreateEntityFromCurrentEntity_lib(c, m);
                c.A0 = 5;
                goto L_801B1DC0;
            L_801B1D5C:
                c.A0 = 39;
                c.V0 = (uint)(2149384192);
                c.V0 = ms.ReadU32((uint)(c.V0 + 21124));
                c.V0 |= 1024;
                c.At = (uint)(2149384192);
                ms.WriteU32((uint)(c.At + 21124), (uint)c.V0);
                c.A1 = c.S2 + 188;
                c.RA = (uint)(2149260672);
                CreateEntityFromCurrentEntity_lib(c, m);
                c.A0 = 40;
                c.A1 = c.S2 + 376;
                // This variant also stores 1 at entity+236, which is offset 48 inside the first
                // child slot (236-188).
                c.V0 = 1;
                ms.WriteU16((uint)(int)(c.S2 + 236), (ushort)c.V0);
                c.RA = (uint)(2149260692);
                CreateEntityFromCurrentEntity_lib(c, m);
                c.A0 = 41;
                c.A1 = c.S2 + 564;
                c.RA = (uint)(2149260704);
                CreateEntityFromCurrentEntity_lib(c, m);
                c.A0 = 42;
                c.A1 = c.S2 + 752;
                c.RA = (uint)(2149260716);
                CreateEntityFromCurrentEntity_lib(c, m);
                c.A0 = 5;
                goto L_801B1DC0;
            }
            // Without bit 64, bit 16 alone goes to step 6. Either kind of step change also calls
            // the shared function pointer with 1587.
            if(c.V0 == 0) {
                goto L_801B1DDC;
            }
        L_801B1DBC:
            c.A0 = 6;
        L_801B1DC0:
            c.RA = (uint)(2149260744);
            SetStep_lib(c, m);
            c.V0 = (uint)(2147745792);
            c.V0 = ms.ReadU32((uint)(c.V0 - 14372));
            c.A0 = 1587;
            c.RA = (uint)(2149260764);
            Dispatcher.Call(c, m, c.V0);
        L_801B1DDC:
            c.V1 = ms.ReadU32((uint)(int)(c.S2 + 100));
            // Repositions the chain head record from the selection. The 65436 addend works out, in
            // the stored 16 bits, to subtracting the +134 value and adding 100.
            c.A0 = (uint)(2148007936);
            c.A0 += 28652;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 <<= 2;
            c.S1 = c.V0 + c.A0;
            c.A0 = 65436;
            c.V1 = ms.ReadU16((uint)(int)(c.S2 + 128));
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 134));
            // Top edge = 16*selection - (+134) + 100. With selection 1 and +134 = 28 this is 88,
            // written to +10/+22; the bottom edge 104 goes to +34/+46.
            c.V1 = c.V1 << 4;
            c.V0 += c.A0;
            c.V1 -= c.V0;
            c.V0 = c.V1 + 16;
            ms.WriteU16((uint)(int)(c.S1 + 46), (ushort)c.V0);
            ms.WriteU16((uint)(int)(c.S1 + 34), (ushort)c.V0);
            c.V0 = 4;
            ms.WriteU16((uint)(int)(c.S1 + 22), (ushort)c.V1);
            ms.WriteU16((uint)(int)(c.S1 + 10), (ushort)c.V1);
            ms.WriteU16((uint)(int)(c.S1 + 50), (ushort)c.V0);
            goto L_801B1F50;
        L_801B1E38:
            c.V1 = ms.ReadU16((uint)(int)(c.S2 + 46));
            // Substate at +46: 0 polls a function pointer, calls the shared one with 10 when the
            // poll is nonzero, and moves on to 1 either way. Any substate above 1 does nothing.
            if(c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if(c.V1 != c.V0) {
                    goto L_801B1F50;
                }
                goto L_801B1EA4;
            }
            c.V0 = (uint)(2147745792);
            c.V0 = ms.ReadU32((uint)(c.V0 - 14344));
            c.RA = (uint)(2149260908);
            Dispatcher.Call(c, m, c.V0);
            if(c.V0 != 0) {
                c.V0 = (uint)(2147745792);
                c.V0 = ms.ReadU32((uint)(c.V0 - 14372));
                c.A0 = 10;
                c.RA = (uint)(2149260936);
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ms.ReadU16((uint)(int)(c.S2 + 46));
                c.V0 += 1;
                goto L_801B2008;
            }
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 46));
            c.V0 += 1;
            goto L_801B2008;
        L_801B1EA4:
            c.V0 = (uint)(2147745792);
            // In substate 1 a nonzero poll keeps waiting. Otherwise the handler calls with 937
            // unless the selection is 4, then derives +130 from the selection.
            c.V0 = ms.ReadU32((uint)(c.V0 - 14344));
            c.RA = (uint)(2149260980);
            Dispatcher.Call(c, m, c.V0);
            if(c.V0 != 0) {
                c.V0 = 4;
                goto L_801B1F50;
            }
            c.V0 = 4;
            c.V1 = ms.ReadU16((uint)(int)(c.S2 + 128));
            if(c.V1 != c.V0) {
                c.V0 = (uint)(2147745792);
                c.V0 = ms.ReadU32((uint)(c.V0 - 14372));
                c.A0 = 937;
                c.RA = (uint)(2149261024);
                Dispatcher.Call(c, m, c.V0);
            }
            // +130 = 1 when the selection is below 2, else 0. Bit 16 is ORed in when it is below
            // 3. Selection 0 gives 17, 2 gives 16, 3 gives 0. Then step 9.
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 128));
            c.V0 = ((uint)c.V0 < 2 ? 1u : 0u);
            if(c.V0 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                ms.WriteU16((uint)(int)(c.S2 + 130), (ushort)c.V0);
                goto L_801B1F08;
            }
            ms.WriteU16((uint)(int)(c.S2 + 130), (ushort)0);
        L_801B1F08:
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 128));
            c.V0 = ((uint)c.V0 < 3 ? 1u : 0u);
            if(c.V0 == 0) {
                c.A0 = 9;
                goto L_801B1F48;
            }
            c.A0 = 9;
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 130));
            c.V0 |= 16;
            ms.WriteU16((uint)(int)(c.S2 + 130), (ushort)c.V0);
            goto L_801B1F48;
        L_801B1F28:
            c.V1 = ms.ReadU16((uint)(int)(c.S2 + 46));
            c.S0 = 1;
            if(c.V1 == c.S0) {
                c.V0 = ((int)c.V1 < 2 ? 1u : 0u);
            } else {
                c.V0 = ((int)c.V1 < 2 ? 1u : 0u);
                if(c.V0 != 0) {
                    if(c.V1 != 0) {
                        goto L_801B1F50;
                    }
                } else {
                    c.V0 = 2;
                    if(c.V1 != c.V0) {
                        goto L_801B1F50;
                    }
                    goto L_801B2010;
                }
                // Substate 0 clears a global byte before polling, then moves on like the other
                // handler. Substate 1 waits for a zero poll, calls with 946 and loads the
                // countdown +124=32.
                c.V0 = (uint)(2147745792);
                c.V0 = ms.ReadU32((uint)(c.V0 - 14344));
                c.At = (uint)(2149056512);
                ms.WriteU8((uint)(c.At + 16228), (byte)0);
                c.RA = (uint)(2149261180);
                Dispatcher.Call(c, m, c.V0);
                if(c.V0 != 0) {
                    c.V0 = (uint)(2147745792);
                    c.V0 = ms.ReadU32((uint)(c.V0 - 14372));
                    c.A0 = 10;
                    c.RA = (uint)(2149261208);
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ms.ReadU16((uint)(int)(c.S2 + 46));
                    c.V0 += 1;
                    goto L_801B2008;
                }
                c.V0 = ms.ReadU16((uint)(int)(c.S2 + 46));
                c.V0 += 1;
                goto L_801B2008;
            }
            c.V0 = (uint)(2147745792);
            c.V0 = ms.ReadU32((uint)(c.V0 - 14344));
            c.RA = (uint)(2149261252);
            Dispatcher.Call(c, m, c.V0);
            if(c.V0 != 0) {
                goto L_801B1F50;
            }
            c.V0 = (uint)(2147745792);
            c.V0 = ms.ReadU32((uint)(c.V0 - 14372));
            c.A0 = 946;
            c.RA = (uint)(2149261280);
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 46));
            c.V1 = 32;
            ms.WriteU16((uint)(int)(c.S2 + 124), (ushort)c.V1);
            c.V0 += 1;
        L_801B2008:
            ms.WriteU16((uint)(int)(c.S2 + 46), (ushort)c.V0);
            goto L_801B1F50;
        L_801B2010:
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 124));
            // Substate 2 counts +124 down and only acts when the low 16 bits reach 0, 32 updates
            // after it was loaded.
            c.V0 -= 1;
            ms.WriteU16((uint)(int)(c.S2 + 124), (ushort)c.V0);
            c.V0 = c.V0 & 65535;
            if(c.V0 != 0) {
                goto L_801B1F50;
            }
            // On expiry: step 7, the global word gets 1, another global word is zeroed, and bit
            // 256 is set in the flag word.
            c.A0 = 7;
            c.RA = (uint)(2149261340);
            SetStep_lib(c, m);
            c.V0 = (uint)(2149384192);
            c.V0 = ms.ReadU32((uint)(c.V0 + 21124));
            c.At = (uint)(2147745792);
            ms.WriteU32((uint)(c.At - 14152), (uint)c.S0);
            c.At = (uint)(2148073472);
            ms.WriteU32((uint)(c.At + 29696), 0u);
            c.V0 |= 256;
            c.At = (uint)(2149384192);
            ms.WriteU32((uint)(c.At + 21124), (uint)c.V0);
            goto L_801B1F50;
        L_801B2048:
            c.V1 = ms.ReadU32((uint)(int)(c.S2 + 100));
            // Sets +50 of the entity's chain head to 8 (offset 28702-28652). Resets the angle and
            // sets the counter to 64 for the closing animation, and moves on one step.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 <<= 2;
            c.V1 = 8;
            c.At = (uint)(2148007936);
            c.At += c.V0;
            ms.WriteU16((uint)(c.At + 28702), (ushort)c.V1);
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 44));
            c.V1 = 64;
            ms.WriteU16((uint)(int)(c.S2 + 126), (ushort)0);
            ms.WriteU16((uint)(int)(c.S2 + 124), (ushort)c.V1);
            goto L_801B24E0;
        L_801B2088:
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 124));
            // Closing animation: the mirror of the opening one. The counter falls from 64 while
            // the angle still rises by 64, and the same four-link skip picks the first animated
            // record.
            c.V0 -= 1;
            ms.WriteU16((uint)(int)(c.S2 + 124), (ushort)c.V0);
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 126));
            c.V1 = ms.ReadU32((uint)(int)(c.S2 + 100));
            c.V0 = (uint)((int)(c.V0 + 64));
            ms.WriteU16((uint)(int)(c.S2 + 126), (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 <<= 2;
            c.At = (uint)(2148007936);
            c.At += c.V0;
            c.S1 = ms.ReadU32((uint)(c.At + 28652));
            c.S3 = 3;
            c.S4 = c.S1;
        L_801B20C8:
            Interrupts.Poll(c, m);
            c.S1 = ms.ReadU32((uint)c.S1);
            c.S3 -= 1;
            if(((int)c.S3 >= 0)) {
                goto L_801B20C8;
            }
            c.S7 = ms.ReadU16((uint)(int)(c.S2 + 134));
            if(c.S1 == 0) {
                c.S3 = 0;
                goto L_801B2324;
            }
            c.S3 = 0;
            c.S6 = c.S7 & 65535;
            c.FP = 96;
            c.S5 = 8;
        L_801B20F8:
            Interrupts.Poll(c, m);
            c.V1 = ms.ReadU16((uint)(int)(c.S2 + 124));
            c.V0 = c.V1 << 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = c.V0 << 1;
            if(((int)c.V0 < 0)) {
                c.V0 = (uint)((int)(c.V0 + 31));
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A1 = c.V0;
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 43 ? 1u : 0u);
            // Here the clamped half-width goes to +44/+8 and the height to +10/+46. The cosine
            // terms fill +32/+20 and +22/+34, so the field pairs are swapped against the opening
            // pass.
            if(c.V0 != 0) {
                c.T2 = (uint)(192);
            } else {
                c.T2 = (uint)(192);
                c.A1 = 42;
            }
            c.V0 = (uint)(c.A1 + 192);
            ms.WriteU16((uint)(int)(c.S1 + 44), (ushort)c.V0);
            c.V0 = c.T2 - c.A1;
            ms.WriteU16((uint)(int)(c.S1 + 8), (ushort)c.V0);
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 124));
            {long _a = (long)(int)c.V0 * (long)(int)c.S6; c.LO = (uint)_a; c.HI = (uint)(_a >> 32);}
            c.V0 = c.LO;
            if(((int)c.V0 < 0)) {
                c.V0 = (uint)((int)(c.V0 + 31));
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A1 = c.V0;
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.S6 < (int)c.V0 ? 1 : 0));
            if(c.V0 == 0) {
                c.V0 = (uint)(c.FP - c.A1);
            } else {
                c.V0 = c.FP - c.A1;
                c.A1 = c.S7;
                c.V0 = c.FP - c.A1;
            }
            ms.WriteU16((uint)(int)(c.S1 + 10), (ushort)c.V0);
            c.V0 = c.A1 + 96;
            ms.WriteU16((uint)(int)(c.S1 + 46), (ushort)c.V0);
            c.V1 = (uint)(short)ms.ReadU16((uint)(int)(c.S2 + 124));
            c.V0 = c.V1 << 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = c.V0 << 1;
            if(((int)c.V0 < 0)) {
                c.V0 = (uint)((int)(c.V0 + 63));
            }
            c.A0 = ms.ReadU16((uint)(int)(c.S2 + 126));
            c.S0 = (uint)((int)c.V0 >> 6);
            c.RA = (uint)(2149261776);
            SoTN_main.rcos(c, m);
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            {long _a = (long)(int)c.V0 * (long)(int)c.S0; c.LO = (uint)_a; c.HI = (uint)(_a >> 32);}
            c.V0 = c.LO;
            // T2 is set to 192 on both branches. The bias is only added for a negative product.
            if(((int)c.V0 >= 0)) {
                c.T2 = (uint)(192);
            } else {
                c.T2 = (uint)(192);
                c.V0 = (uint)((int)(c.V0 + 4095));
            }
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.T2 - c.V0;
            c.V0 = (uint)((int)(c.V0 + 192));
            ms.WriteU16((uint)(int)(c.S1 + 32), (ushort)c.V1);
            ms.WriteU16((uint)(int)(c.S1 + 20), (ushort)c.V0);
            c.V0 = (uint)(short)ms.ReadU16((uint)(int)(c.S2 + 124));
            {long _a = (long)(int)c.V0 * (long)(int)c.S6; c.LO = (uint)_a; c.HI = (uint)(_a >> 32);}
            c.S0 = c.LO;
            if(((int)c.S0 < 0)) {
                c.S0 = (uint)((int)(c.S0 + 63));
            }
            c.A0 = ms.ReadU16((uint)(int)(c.S2 + 126));
            c.S0 = (uint)((int)c.S0 >> 6);
            c.RA = (uint)(2149261864);
            SoTN_main.rcos(c, m);
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            {long _a = (long)(int)c.V0 * (long)(int)c.S0; c.LO = (uint)_a; c.HI = (uint)(_a >> 32);}
            c.V1 = c.LO;
            if(((int)c.V1 < 0)) {
                c.V1 = (uint)((int)(c.V1 + 4095));
            }
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = c.FP - c.V1;
            c.V1 = (uint)((int)(c.V1 + 96));
            ms.WriteU16((uint)(int)(c.S1 + 22), (ushort)c.V0);
            ms.WriteU16((uint)(int)(c.S1 + 34), (ushort)c.V1);
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 126));
            c.V0 = (uint)((int)(c.V0 - 1024));
            c.V0 = ((uint)c.V0 < 2048u ? 1u : 0u);
            // In the 1024–3071 range, record 0 gets 193 and the others 191. Outside it record 0
            // gets 191; the others get 193, plus +50=8 once the angle is 3072 or more.
            if(c.V0 != 0) {
                if(c.S3 != 0) {
                    c.V0 = (uint)(191);
                } else {
                    c.V0 = (uint)(191);
                    c.V0 = (uint)(193);
                }
            } else {
                if(c.S3 == 0) {
                    c.V0 = (uint)(193);
                } else {
                    c.V0 = (uint)(193);
                    ms.WriteU16((uint)(int)(c.S1 + 38), (ushort)c.V0);
                    c.V0 = ms.ReadU16((uint)(int)(c.S2 + 126));
                    c.V0 = ((uint)c.V0 < 3072u ? 1u : 0u);
                    if(c.V0 != 0) {
                        goto L_801B22D0;
                    }
                    ms.WriteU16((uint)(int)(c.S1 + 50), (ushort)c.S5);
                    goto L_801B22D0;
                }
                c.V0 = (uint)(191);
            }
            ms.WriteU16((uint)(int)(c.S1 + 38), (ushort)c.V0);
        L_801B22D0:
            if(c.S3 == 0) {
                // While the counter is nonzero the first record calls func_us_801B1200. At zero it
                // writes 8 to +50 of the first four records linked from the head instead.
                c.V0 = ms.ReadU16((uint)(int)(c.S2 + 124));
                if(c.V0 == 0) {
                    c.A0 = (uint)((int)(c.S4));
                } else {
                    c.A0 = (uint)((int)(c.S4));
                    c.A1 = c.S1;
                    c.RA = (uint)(2149262032);
                    func_us_801B1200(c, m);
                    goto L_801B2310;
                }
                ms.WriteU16((uint)(int)(c.S4 + 50), (ushort)c.S5);
                c.S4 = ms.ReadU32((uint)c.S4);
                ms.WriteU16((uint)(int)(c.S4 + 50), (ushort)c.S5);
                c.S4 = ms.ReadU32((uint)c.S4);
                ms.WriteU16((uint)(int)(c.S4 + 50), (ushort)c.S5);
                c.S4 = ms.ReadU32((uint)c.S4);
                ms.WriteU16((uint)(int)(c.S4 + 50), (ushort)c.S5);
            }
        L_801B2310:
            c.S1 = ms.ReadU32((uint)c.S1);
            if(c.S1 == 0) {
                goto L_801B2320;
            }
            c.S3 += 1;
            goto L_801B20F8;
        L_801B2320:
            c.S3 += 1;
        L_801B2324:
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 124));
            // Once the counter reaches 0 the mask clears only bit 512 of the global flag word, and
            // step 2 is selected.
            if(c.V0 != 0) {
                c.V1 = 4294966783;
                goto L_801B1F50;
            }
            c.V1 = 4294966783;
            c.V0 = ms.ReadU32((uint)(2149384192 + 21124));
            c.V0 = (uint)((int)c.V0 & c.V1);
            c.At = (uint)(2149384192);
            ms.WriteU32((uint)(c.At + 21124), (uint)c.V0);
            c.A0 = 2;
            goto L_801B1F48;
        L_801B2340:
            c.V1 = ms.ReadU32((uint)(int)(c.S2 + 100));
            // Sets the head record's +50 to 8, clears the counter and moves on one step.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 <<= 2;
            c.V1 = 8;
            c.At = (uint)(2148007936);
            c.At += c.V0;
            ms.WriteU16((uint)(c.At + 28702), (ushort)c.V1);
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 44));
            ms.WriteU16((uint)(int)(c.S2 + 124), (ushort)0);
        L_801B24E0:
            c.V0 = (uint)((int)(c.V0 + 1));
        // Shared step write used by the handlers that advance by one from the step value read
        // earlier.
        L_801B1B30:
            ms.WriteU16((uint)(int)(c.S2 + 44), (ushort)c.V0);
            goto L_801B1F50;
        L_801B2380:
            c.A0 = (uint)((int)(c.S2));
            // Counts +124 up and passes the entity and +130 to func_us_801B12D0 on each update. At
            // 24 it clears bit 512 of the flag word and selects step 11.
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 124));
            c.A1 = ms.ReadU16((uint)(int)(c.S2 + 130));
            c.V0 += 1;
            ms.WriteU16((uint)(int)(c.S2 + 124), (ushort)c.V0);
            c.RA = (uint)(2149262232);
            func_us_801B12D0(c, m);
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 124));
            c.V0 = ((uint)c.V0 < 24 ? 1u : 0u);
            if(c.V0 != 0) {
                c.V1 = 4294966783;
                goto L_801B1F50;
            }
            c.V1 = 4294966783;
            c.V0 = ms.ReadU32((uint)(2149384192 + 21124));
            c.V0 = (uint)((int)c.V0 & c.V1);
            c.At = (uint)(2149384192);
            ms.WriteU32((uint)(c.At + 21124), (uint)c.V0);
            c.A0 = 11;
            goto L_801B1F48;
        L_801B23CC:
            c.V0 = ms.ReadU32((uint)(2149384192 + 21124));
            // Waits for bit 512 again, then selects step 12 with the counter preset to 24.
            c.V0 &= 512;
            if(c.V0 == 0) {
                goto L_801B1F50;
            }
            c.A0 = 12;
            c.RA = (uint)(2149262316);
            SetStep_lib(c, m);
            c.V0 = 24;
            ms.WriteU16((uint)(int)(c.S2 + 124), (ushort)c.V0);
            goto L_801B1F50;
        L_801B23F8:
            c.A0 = (uint)((int)(c.S2));
            // Counts back from 24 through func_us_801B12D0, and returns to step 4 when the counter
            // hits 0.
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 124));
            c.A1 = ms.ReadU16((uint)(int)(c.S2 + 130));
            c.V0 -= 1;
            ms.WriteU16((uint)(int)(c.S2 + 124), (ushort)c.V0);
            c.RA = (uint)(2149262352);
            func_us_801B12D0(c, m);
            c.V0 = ms.ReadU16((uint)(int)(c.S2 + 124));
            if(c.V0 != 0) {
                c.A0 = 4;
                goto L_801B1F50;
            }
            c.A0 = 4;
        L_801B1F48:
            c.RA = (uint)(2149262376);
            // Shared step change: A0 holds the new step chosen by whichever handler jumped here.
            SetStep_lib(c, m);
        }
    L_801B1F50:
        c.RA = ms.ReadU32((uint)(c.SP + 68));
        // Restores the saved registers, S2 included, so the caller gets back its own values; RA is
        // reloaded last-saved-first from SP+68.
        c.FP = ms.ReadU32((uint)(c.SP + 64));
        c.S7 = ms.ReadU32((uint)(c.SP + 60));
        c.S6 = ms.ReadU32((uint)(c.SP + 56));
        c.S5 = ms.ReadU32((uint)(c.SP + 52));
        c.S4 = ms.ReadU32((uint)(c.SP + 48));
        c.S3 = ms.ReadU32((uint)(c.SP + 44));
        c.S2 = ms.ReadU32((uint)(c.SP + 40));
        c.S1 = ms.ReadU32((uint)(c.SP + 36));
        c.S0 = ms.ReadU32((uint)(c.SP + 32));
        // Releases the 72-byte frame opened at entry.
        c.SP = (uint)(c.SP + 72);
        return;
    }
}
