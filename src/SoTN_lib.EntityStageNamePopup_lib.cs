/*
 * Runs one frame of a state machine for the entity whose address arrives in A0. It works on an
 * emulated register file (CpuContext) and memory image (PSMemory), so every load, store and call
 * keeps the target machine's layout. The halfword at entity offset 44 is the step and the one at
 * 46 the substep. Step 0 claims a chain of 87 linked 52-byte records and fills them in, then falls
 * into the same five-entry table jump that step 1 uses to reshape and fade those records frame by
 * frame; step 2 counts down and step 3 runs closing substeps until the entity is destroyed.
 * Records are reached through pointers the entity keeps at offsets 124, 132, 136 and 140, and each
 * record links to the next through its word at offset 0. Code from L17 onward, reached only
 * through the same jump, drives the entity in S1 through helper calls and ends in func_801CC5FC.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_lib
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityStageNamePopup_lib(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if the memory passed in is not a PSMemory, so
            // callers must hand in that implementation.
            var ps_m = (PSMemory)m;
            // Reserves a 168-byte frame in emulated memory and saves RA and S0–S4 at offsets
            // 144–164. L16 reads them back in the same slots, and both the normal exit (L15) and
            // the destroy exit (L14) pass through L16.
            c.SP -= 168u;
            ps_m.WriteU32(c.SP + 152, c.S2);
            // S2 holds the entity pointer for the rest of the method, and every S2+n access below
            // is a field of that entity. A0 is reused as scratch right after, so S2 is the only
            // copy.
            c.S2 = c.A0;
            ps_m.WriteU32(c.SP + 164, c.RA);
            ps_m.WriteU32(c.SP + 160, c.S4);
            ps_m.WriteU32(c.SP + 156, c.S3);
            ps_m.WriteU32(c.SP + 148, c.S1);
            ps_m.WriteU32(c.SP + 144, c.S0);
            // Dispatch on the step: 1 skips setup and goes straight to the substep table jump, 0
            // goes to L0, 2 to L7, 3 to L8, and any other value only prints at L15.
            c.A0 = ps_m.ReadU16(c.S2 + 44);
            // A2 stays 1 on the path to L8, and there A1 = 2 and A0 = 3 (the step itself) are
            // still live. L8 reuses all three as constants when it compares the substep.
            c.A2 = 1;
            if (c.A0 == c.A2)
            {
                c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A1 = 2;
                }
                else
                {
                    c.A1 = 2;
                    if (c.A0 != 0) goto L15;
                    // Step 0 runs the one-time setup at L0.
                    goto L0;
                }
                // Steps 2 and 3 split here. Any step value of 4 or more falls through both tests
                // to L15.
                if (c.A0 == c.A1)
                {
                    c.V0 = 3;
                    goto L7;
                }
                c.V0 = 3;
                if (c.A0 != c.V0) goto L15;
                goto L8;
            // Setup bails out to L14, which destroys the entity, if the word at 0x80097914 is
            // nonzero or the byte at 0x80040000-0x41A3 is nonzero. L6 sets that byte to 1, so once
            // this sequence has run, later spawns are destroyed immediately while the byte stays
            // set.
            L0:
                c.V0 = 0x80090000;
                c.V0 = ps_m.ReadU32(c.V0 + 0x7914);
                if (c.V0 != 0) goto L14;
                c.V0 = 0x80040000;
                c.V0 = ps_m.ReadU8(c.V0 - 0x41A3);
                if (c.V0 != 0) goto L14;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x830;
                // RA is loaded with the call site's return address before each call. The emulated
                // callee receives it the same way a hardware call would pass it.
                c.RA = 0x801CA8F4;
                InitializeEntity_lib(c, m);
                // Calls the function whose address is stored at 0x80040000-0x3848 with A0 = 4 and
                // A1 = 0x57. 0x57 is 87, exactly the number of records the setup below walks
                // through: 4 + 2 + 1 + 40 + 40.
                c.A0 = 0x4;
                c.V0 = 0x80040000;
                c.V0 = ps_m.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x57;
                c.RA = 0x801CA90C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // The result is sign-extended from its low 16 bits, so a return of 0xFFFF becomes
                // -1. That value is treated as failure and the entity is destroyed.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto L14;
                }
                // Multiplies the index by 52 using shifts and adds: a·2 + a = 3a, ·4 = 12a, + a =
                // 13a, ·4 = 52a. For index 2 this gives 104, so S0 = 0x80086FEC + 0x68 =
                // 0x80087054, the first record of the claimed chain.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.V0 = ps_m.ReadU32(c.S2 + 52);
                c.V1 = 0x800000;
                // The index is kept at entity offset 100 and the first record's address at 124;
                // L4, L9 and substep 1 of step 3 later restart walks from offset 124.
                ps_m.WriteU32(c.S2 + 100, c.A0);
                ps_m.WriteU32(c.S2 + 124, c.S0);
                // Sets bit 0x800000 in the entity's flag word at offset 52 while keeping its other
                // bits.
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0)
                {
                    ps_m.WriteU32(c.S2 + 52, c.V0);
                }
                else
                {
                    ps_m.WriteU32(c.S2 + 52, c.V0);
                    c.V0 = 8;
                    // Writes 8 to the halfword at offset 50 of every record until a zero link is
                    // reached. Each loop in this method opens with Interrupts.Poll.
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        ps_m.WriteU16(c.S0 + 50, (ushort)c.V0);
                        c.S0 = ps_m.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
                // Rewinds to the first record. The fill loops below follow links without testing
                // for zero, so they depend on the chain holding all 87 records.
                c.S0 = ps_m.ReadU32(c.S2 + 124);
                c.S1 = 0;
                // Constants for the first fill loop. T4, T6, T3 and T5 are set inside the loop and
                // are still live after it, where the sixth and seventh records reuse them (0x7C,
                // 0x40, 0x68, 0xF4).
                c.S3 = 0x11;
                c.T7 = 0x19F;
                c.T2 = 0x4;
                c.T1 = 0x78;
                c.T0 = 0x28;
                c.A3 = 0xC;
                c.A2 = 0x9D;
                c.A1 = 0x80;
                c.A0 = 0xC5;
                c.V1 = 8;
                c.V0 = 0xC0;
                // Two passes, each filling a pair of records. The first record of the pair spans
                // 0xC–0x80 in the halfword pairs at 8/32 and 20/44, and the second spans
                // 0x80–0xF4; both use 0x9D–0xC5 at 10/22 and 34/46.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // V0 is reset to 0xC0 at the end of each pass before S1 is subtracted, so
                    // offset 38 gets 0xC0 on pass 0 and 0xBF on pass 1.
                    c.V0 = c.V0 - c.S1;
                    c.S1 = c.S1 + 1;
                    c.T4 = 0x7C;
                    c.T6 = 0x40;
                    c.T3 = 0x68;
                    // The same values go to the two halves of each pair of offsets: 8/32, 10/22,
                    // 20/44 and 34/46 as halfwords, and 12/36, 13/25, 24/48 and 37/49 as bytes.
                    ps_m.WriteU16(c.S0 + 26, (ushort)c.S3);
                    ps_m.WriteU16(c.S0 + 14, (ushort)c.T7);
                    ps_m.WriteU8(c.S0 + 36, (byte)c.T2);
                    ps_m.WriteU8(c.S0 + 12, (byte)c.T2);
                    ps_m.WriteU8(c.S0 + 48, (byte)c.T1);
                    ps_m.WriteU8(c.S0 + 24, (byte)c.T1);
                    ps_m.WriteU8(c.S0 + 25, 0);
                    ps_m.WriteU8(c.S0 + 13, 0);
                    ps_m.WriteU8(c.S0 + 49, (byte)c.T0);
                    ps_m.WriteU8(c.S0 + 37, (byte)c.T0);
                    ps_m.WriteU16(c.S0 + 8, (ushort)c.A3);
                    ps_m.WriteU16(c.S0 + 32, (ushort)c.A3);
                    ps_m.WriteU16(c.S0 + 10, (ushort)c.A2);
                    ps_m.WriteU16(c.S0 + 22, (ushort)c.A2);
                    ps_m.WriteU16(c.S0 + 20, (ushort)c.A1);
                    ps_m.WriteU16(c.S0 + 44, (ushort)c.A1);
                    ps_m.WriteU16(c.S0 + 34, (ushort)c.A0);
                    ps_m.WriteU16(c.S0 + 46, (ushort)c.A0);
                    ps_m.WriteU16(c.S0 + 38, (ushort)c.V0);
                    ps_m.WriteU16(c.S0 + 50, (ushort)c.V1);
                    // Advances to the second record of the pair through the link at offset 0.
                    c.S0 = ps_m.ReadU32(c.S0);
                    c.T5 = 0xF4;
                    ps_m.WriteU16(c.S0 + 26, (ushort)c.S3);
                    ps_m.WriteU16(c.S0 + 14, (ushort)c.T7);
                    ps_m.WriteU8(c.S0 + 36, (byte)c.V1);
                    ps_m.WriteU8(c.S0 + 12, (byte)c.V1);
                    ps_m.WriteU8(c.S0 + 48, (byte)c.T4);
                    ps_m.WriteU8(c.S0 + 24, (byte)c.T4);
                    ps_m.WriteU8(c.S0 + 25, (byte)c.T6);
                    ps_m.WriteU8(c.S0 + 13, (byte)c.T6);
                    ps_m.WriteU8(c.S0 + 49, (byte)c.T3);
                    ps_m.WriteU8(c.S0 + 37, (byte)c.T3);
                    ps_m.WriteU16(c.S0 + 8, (ushort)c.A1);
                    ps_m.WriteU16(c.S0 + 32, (ushort)c.A1);
                    ps_m.WriteU16(c.S0 + 10, (ushort)c.A2);
                    ps_m.WriteU16(c.S0 + 38, (ushort)c.V0);
                    // The exit test is computed before the second record is finished. S1 reaches 2
                    // after the second pass, so the loop ends with S0 on the fifth record.
                    c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                    ps_m.WriteU16(c.S0 + 22, (ushort)c.A2);
                    ps_m.WriteU16(c.S0 + 20, (ushort)c.T5);
                    ps_m.WriteU16(c.S0 + 44, (ushort)c.T5);
                    ps_m.WriteU16(c.S0 + 34, (ushort)c.A0);
                    ps_m.WriteU16(c.S0 + 46, (ushort)c.A0);
                    ps_m.WriteU16(c.S0 + 50, (ushort)c.V1);
                    c.S0 = ps_m.ReadU32(c.S0);
                    if (c.V0 == 0) break;
                    c.V0 = 0xC0;
                }
                // The fifth record is saved at entity offset 136. L3, L4 and L6 later rewrite it
                // and the record after it.
                c.V0 = 0xC0;
                c.S1 = 0;
                c.T8 = 0x11;
                c.S4 = 0x19F;
                c.T2 = 0x11;
                c.A2 = 0x19D;
                c.V0 = 4;
                ps_m.WriteU32(c.S2 + 136, c.S0);
                ps_m.WriteU8(c.S0 + 36, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = 0x78;
                c.T1 = 0x28;
                c.A1 = 0xC;
                c.A0 = 0x9D;
                ps_m.WriteU8(c.S0 + 48, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = 0x80;
                c.V1 = 0xC5;
                c.T0 = 0xBF;
                c.A3 = 0x8;
                ps_m.WriteU16(c.S0 + 26, (ushort)c.T2);
                ps_m.WriteU16(c.S0 + 14, (ushort)c.A2);
                ps_m.WriteU8(c.S0 + 25, 0);
                ps_m.WriteU8(c.S0 + 13, 0);
                ps_m.WriteU8(c.S0 + 49, (byte)c.T1);
                ps_m.WriteU8(c.S0 + 37, (byte)c.T1);
                ps_m.WriteU16(c.S0 + 8, (ushort)c.A1);
                ps_m.WriteU16(c.S0 + 32, (ushort)c.A1);
                ps_m.WriteU16(c.S0 + 10, (ushort)c.A0);
                ps_m.WriteU16(c.S0 + 22, (ushort)c.A0);
                ps_m.WriteU16(c.S0 + 20, (ushort)c.V0);
                ps_m.WriteU16(c.S0 + 44, (ushort)c.V0);
                ps_m.WriteU16(c.S0 + 34, (ushort)c.V1);
                ps_m.WriteU16(c.S0 + 46, (ushort)c.V1);
                ps_m.WriteU16(c.S0 + 38, (ushort)c.T0);
                ps_m.WriteU16(c.S0 + 50, (ushort)c.A3);
                c.S0 = ps_m.ReadU32(c.S0);
                // The sixth record mirrors the right-hand piece of the loop, using T4, T6, T3 and
                // T5 left over from the last pass, with 0x11 at offset 26 and 0x19D at offset 14.
                c.T7 = 0xC;
                ps_m.WriteU16(c.S0 + 14, (ushort)c.A2);
                c.A2 = 0x8;
                ps_m.WriteU16(c.S0 + 26, (ushort)c.T2);
                ps_m.WriteU8(c.S0 + 36, (byte)c.A2);
                ps_m.WriteU8(c.S0 + 12, (byte)c.A2);
                ps_m.WriteU8(c.S0 + 48, (byte)c.T4);
                ps_m.WriteU8(c.S0 + 24, (byte)c.T4);
                ps_m.WriteU8(c.S0 + 25, (byte)c.T6);
                ps_m.WriteU8(c.S0 + 13, (byte)c.T6);
                ps_m.WriteU8(c.S0 + 49, (byte)c.T3);
                ps_m.WriteU8(c.S0 + 37, (byte)c.T3);
                ps_m.WriteU16(c.S0 + 8, (ushort)c.V0);
                ps_m.WriteU16(c.S0 + 32, (ushort)c.V0);
                ps_m.WriteU16(c.S0 + 10, (ushort)c.A0);
                ps_m.WriteU16(c.S0 + 22, (ushort)c.A0);
                ps_m.WriteU16(c.S0 + 20, (ushort)c.T5);
                ps_m.WriteU16(c.S0 + 44, (ushort)c.T5);
                ps_m.WriteU16(c.S0 + 34, (ushort)c.V1);
                ps_m.WriteU16(c.S0 + 46, (ushort)c.V1);
                ps_m.WriteU16(c.S0 + 38, (ushort)c.T0);
                ps_m.WriteU16(c.S0 + 50, (ushort)c.A3);
                // The seventh record is saved at entity offset 132. L1 collapses it, L2 widens it,
                // and L13 narrows it until the entity is destroyed.
                c.S0 = ps_m.ReadU32(c.S0);
                c.S3 = 0x80;
                ps_m.WriteU32(c.S2 + 132, c.S0);
                // Bytes 12 and 24 are written and then read back so the same values can be copied
                // to bytes 36 and 48. This leaves V1 = 0 and A0 = 0x40.
                ps_m.WriteU8(c.S0 + 12, 0);
                c.V1 = ps_m.ReadU8(c.S0 + 12);
                c.A3 = 0x4;
                ps_m.WriteU8(c.S0 + 24, (byte)c.T6);
                c.A0 = ps_m.ReadU8(c.S0 + 24);
                c.V0 = 3;
                // Byte 7 receives 3 before the word at offset 4 is read, so that byte is part of
                // the 32-bit value copied to offset 16.
                ps_m.WriteU8(c.S0 + 7, (byte)c.V0);
                c.V0 = 0x1A;
                ps_m.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.V0 = 0x15F;
                ps_m.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 0xC0;
                ps_m.WriteU8(c.S0 + 13, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = 0xFF;
                ps_m.WriteU8(c.S0 + 37, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 49, (byte)c.V0);
                c.V0 = 0x9B;
                ps_m.WriteU16(c.S0 + 10, (ushort)c.V0);
                ps_m.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 0xC7;
                ps_m.WriteU16(c.S0 + 34, (ushort)c.V0);
                ps_m.WriteU16(c.S0 + 46, (ushort)c.V0);
                c.V0 = 0x10;
                ps_m.WriteU16(c.S0 + 8, (ushort)c.A1);
                ps_m.WriteU16(c.S0 + 32, (ushort)c.A1);
                ps_m.WriteU16(c.S0 + 20, (ushort)c.T5);
                ps_m.WriteU16(c.S0 + 44, (ushort)c.T5);
                // Bytes 4, 5 and 6 (0x10, 0x28, 0) are written first, then the whole word at 4 is
                // read into V1. The same write-then-read copying happens for bytes 28–30 into the
                // word stored at 40.
                ps_m.WriteU8(c.S0 + 4, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 5, (byte)c.T1);
                ps_m.WriteU8(c.S0 + 36, (byte)c.V1);
                ps_m.WriteU8(c.S0 + 48, (byte)c.A0);
                ps_m.WriteU8(c.S0 + 6, 0);
                c.V1 = ps_m.ReadU32(c.S0 + 4);
                c.V0 = 0x38;
                ps_m.WriteU8(c.S0 + 28, (byte)c.A2);
                ps_m.WriteU8(c.S0 + 29, 0);
                ps_m.WriteU8(c.S0 + 30, (byte)c.V0);
                c.A0 = ps_m.ReadU32(c.S0 + 28);
                c.V0 = 0xB0;
                // Offset 38 gets 0xB0 and offset 50 gets 0x1D on this record, unlike the 0xC0/0xBF
                // and 8 used for the first six records.
                ps_m.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 0x1D;
                ps_m.WriteU16(c.S0 + 50, (ushort)c.V0);
                ps_m.WriteU32(c.S0 + 16, c.V1);
                ps_m.WriteU32(c.S0 + 40, c.A0);
                c.S0 = ps_m.ReadU32(c.S0);
                c.A2 = 0x78;
                // The eighth record is saved at entity offset 140. It heads the 80 single-row
                // records filled below, and substeps 1–3 of step 3 walk from it.
                ps_m.WriteU32(c.S2 + 140, c.S0);
                c.V1 = c.S1 + 0x9D;
                // Forty passes, each filling one record as a row one unit tall. For pass i,
                // offsets 10/22 get 0x9D+i, 34/46 get 0x9E+i, bytes 13/25 get i and bytes 37/49
                // get i+1. For i = 0 that is 0x9D/0x9E with 0/1.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The order matters here: A0 and A1 capture 0x9E+i and the old i before S1 is
                    // incremented, and V1 already holds 0x9D+i from the previous pass or from the
                    // setup before the loop.
                    c.A0 = c.S1 + 0x9E;
                    c.A1 = c.S1;
                    c.V0 = c.S1 + 1;
                    c.S1 = c.V0;
                    c.V0 = c.S1;
                    ps_m.WriteU8(c.S0 + 49, (byte)c.V0);
                    ps_m.WriteU8(c.S0 + 37, (byte)c.V0);
                    c.V0 = 0xA8;
                    ps_m.WriteU16(c.S0 + 10, (ushort)c.V1);
                    ps_m.WriteU16(c.S0 + 22, (ushort)c.V1);
                    // Bytes 4–6 are set to 0x78, 0x78, 0xA8 and then read back as a word three
                    // times, giving the values stored at offsets 16, 28 and 40.
                    ps_m.WriteU8(c.S0 + 4, (byte)c.A2);
                    ps_m.WriteU8(c.S0 + 5, (byte)c.A2);
                    ps_m.WriteU8(c.S0 + 6, (byte)c.V0);
                    c.V1 = ps_m.ReadU32(c.S0 + 4);
                    ps_m.WriteU16(c.S0 + 34, (ushort)c.A0);
                    ps_m.WriteU16(c.S0 + 46, (ushort)c.A0);
                    c.A0 = ps_m.ReadU32(c.S0 + 4);
                    ps_m.WriteU8(c.S0 + 25, (byte)c.A1);
                    ps_m.WriteU8(c.S0 + 13, (byte)c.A1);
                    c.A1 = ps_m.ReadU32(c.S0 + 4);
                    c.V0 = 0xC0;
                    ps_m.WriteU16(c.S0 + 38, (ushort)c.V0);
                    // The loop ends once S1 reaches 0x28, that is after 40 rows, with S0 on the
                    // first right-hand row.
                    c.V0 = (uint)((int)c.S1 < 0x28 ? 1 : 0);
                    ps_m.WriteU16(c.S0 + 26, (ushort)c.T8);
                    ps_m.WriteU16(c.S0 + 14, (ushort)c.S4);
                    ps_m.WriteU16(c.S0 + 8, (ushort)c.T7);
                    ps_m.WriteU16(c.S0 + 32, (ushort)c.T7);
                    ps_m.WriteU16(c.S0 + 20, (ushort)c.S3);
                    ps_m.WriteU16(c.S0 + 44, (ushort)c.S3);
                    ps_m.WriteU8(c.S0 + 12, (byte)c.A3);
                    ps_m.WriteU8(c.S0 + 36, (byte)c.A3);
                    ps_m.WriteU8(c.S0 + 48, (byte)c.A2);
                    ps_m.WriteU8(c.S0 + 24, (byte)c.A2);
                    ps_m.WriteU16(c.S0 + 50, (ushort)c.T7);
                    ps_m.WriteU32(c.S0 + 16, c.V1);
                    ps_m.WriteU32(c.S0 + 28, c.A0);
                    ps_m.WriteU32(c.S0 + 40, c.A1);
                    c.S0 = ps_m.ReadU32(c.S0);
                    if (c.V0 == 0) break;
                    c.V1 = c.S1 + 0x9D;
                }
                c.V1 = c.S1 + 0x9D;
                // A second run of 40 rows covers the right half: offsets 8/32 get 0x80, 20/44 get
                // 0xF4, bytes 12/36 get 8, 24/48 get 0x7C, and the row bytes start at 0x40 instead
                // of 0.
                c.S1 = 0;
                c.T4 = 0x11;
                c.T3 = 0x80;
                c.T2 = 0xF4;
                c.T1 = 0x8;
                c.T0 = 0x7C;
                c.A3 = 0x78;
                c.V1 = c.S1 + 0x9D;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S1 + 0x9E;
                    // For row i, bytes 13/25 get 0x40+i and bytes 37/49 get 0x41+i. Offset 14 is
                    // rewritten with 0x19F on every pass.
                    c.A1 = c.S1 + 0x40;
                    c.V0 = 0x19F;
                    ps_m.WriteU16(c.S0 + 14, (ushort)c.V0);
                    c.V0 = 0xA8;
                    ps_m.WriteU16(c.S0 + 10, (ushort)c.V1);
                    ps_m.WriteU16(c.S0 + 22, (ushort)c.V1);
                    ps_m.WriteU8(c.S0 + 4, (byte)c.A3);
                    ps_m.WriteU8(c.S0 + 5, (byte)c.A3);
                    ps_m.WriteU8(c.S0 + 6, (byte)c.V0);
                    c.V1 = ps_m.ReadU32(c.S0 + 4);
                    c.A2 = c.S1 + 0x41;
                    ps_m.WriteU16(c.S0 + 34, (ushort)c.A0);
                    ps_m.WriteU16(c.S0 + 46, (ushort)c.A0);
                    c.A0 = ps_m.ReadU32(c.S0 + 4);
                    c.S1 = c.S1 + 1;
                    ps_m.WriteU8(c.S0 + 25, (byte)c.A1);
                    ps_m.WriteU8(c.S0 + 13, (byte)c.A1);
                    c.A1 = ps_m.ReadU32(c.S0 + 4);
                    c.V0 = 0xC0;
                    ps_m.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.V0 = 0xC;
                    ps_m.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V0 = (uint)((int)c.S1 < 0x28 ? 1 : 0);
                    ps_m.WriteU16(c.S0 + 26, (ushort)c.T4);
                    ps_m.WriteU16(c.S0 + 8, (ushort)c.T3);
                    ps_m.WriteU16(c.S0 + 32, (ushort)c.T3);
                    ps_m.WriteU16(c.S0 + 20, (ushort)c.T2);
                    ps_m.WriteU16(c.S0 + 44, (ushort)c.T2);
                    ps_m.WriteU8(c.S0 + 12, (byte)c.T1);
                    ps_m.WriteU8(c.S0 + 36, (byte)c.T1);
                    ps_m.WriteU8(c.S0 + 48, (byte)c.T0);
                    ps_m.WriteU8(c.S0 + 24, (byte)c.T0);
                    ps_m.WriteU8(c.S0 + 49, (byte)c.A2);
                    ps_m.WriteU8(c.S0 + 37, (byte)c.A2);
                    ps_m.WriteU32(c.S0 + 16, c.V1);
                    ps_m.WriteU32(c.S0 + 28, c.A0);
                    ps_m.WriteU32(c.S0 + 40, c.A1);
                    c.S0 = ps_m.ReadU32(c.S0);
                    if (c.V0 == 0) break;
                    c.V1 = c.S1 + 0x9D;
                }
                c.V1 = c.S1 + 0x9D;
                // Loads the entity countdown at offset 128 with 0x20 (32). L1 decrements it on
                // each call before it acts.
                c.V0 = 0x20;
                ps_m.WriteU32(c.S2 + 128, c.V0);
            }
            // Substep dispatch. A substep of 5 or more only prints at L15. Otherwise the substep
            // indexes a four-byte entry in a code-address table.
            c.V1 = ps_m.ReadU16(c.S2 + 46);
            c.V0 = (uint)(c.V1 < 0x5 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L15;
            }
            c.V0 = c.V1 << 2;
            // The table entry is read from 0x801B0000 + 4·substep − 0x248C, which is 0x801ADB74 +
            // 4·substep. For example, substep 2 reads 0x801ADB7C.
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = ps_m.ReadU32(c.At - 0x248C);
            // The loaded address is compared with the addresses that have labels in this method. A
            // match jumps to that label; no match is executed through the Dispatcher below.
            uint __switch_26 = c.V0;
            if (__switch_26 <= 0x801CC0D0)
            {
                if (__switch_26 <= 0x801CAEA8)
                {
                    if (__switch_26 == 0x801CADC0) goto L1;
                    if (__switch_26 == 0x801CAE10) goto L2;
                    if (__switch_26 == 0x801CAEA8) goto L3;
                }
                else
                {
                    if (__switch_26 == 0x801CAF38) goto L4;
                    if (__switch_26 == 0x801CB0B0) goto L6;
                    if (__switch_26 == 0x801CC0D0) goto L17;
                }
            }
            else if (__switch_26 <= 0x801CC150)
            {
                if (__switch_26 == 0x801CC0F8) goto L18;
                if (__switch_26 == 0x801CC124) goto L19;
                if (__switch_26 == 0x801CC150) goto L20;
            }
            else
            {
                if (__switch_26 == 0x801CC2AC) goto L23;
                if (__switch_26 == 0x801CC364) goto L24;
                if (__switch_26 == 0x801CC47C) goto L29;
            }
            // For an unmatched address, control returns right after the Dispatcher call. That path
            // skips FntPrint and does not restore the saved frame at L16.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        // L1: while the countdown at offset 128 is nonzero, it is decremented and nothing else
        // happens. Starting from 32, the collapse below runs on the 33rd call.
        L1:
            c.V0 = ps_m.ReadU32(c.S2 + 128);
            if (c.V0 == 0)
            {
                c.V0 = c.V0 - 1;
            }
            else
            {
                c.V0 = c.V0 - 1;
                ps_m.WriteU32(c.S2 + 128, c.V0);
                goto L15;
            }
            // Collapses the seventh record: all four halfword pairs become (0x80, 0xB1) and offset
            // 50 becomes 0x15. L2 then grows it outward from that point.
            c.S0 = ps_m.ReadU32(c.S2 + 132);
            c.V0 = 0x80;
            ps_m.WriteU16(c.S0 + 32, (ushort)c.V0);
            ps_m.WriteU16(c.S0 + 8, (ushort)c.V0);
            ps_m.WriteU16(c.S0 + 44, (ushort)c.V0);
            ps_m.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = 0xB1;
            ps_m.WriteU16(c.S0 + 22, (ushort)c.V0);
            ps_m.WriteU16(c.S0 + 10, (ushort)c.V0);
            ps_m.WriteU16(c.S0 + 46, (ushort)c.V0);
            ps_m.WriteU16(c.S0 + 34, (ushort)c.V0);
            c.V0 = 0x15;
            ps_m.WriteU16(c.S0 + 50, (ushort)c.V0);
            goto L11;
        // L2 grows the seventh record by 4 per call in the 10/22 versus 34/46 direction while
        // offset 10 is at least 0x9C. It grows it by 8 per call in the 8/32 versus 20/44 direction
        // while offset 8 is at least 0xD.
        L2:
            c.S0 = ps_m.ReadU32(c.S2 + 132);
            // Worked example: from 0xB1 (177), offset 10 goes 173, 169, 165, 161, 157, 153, so it
            // stops at 0x99 after 6 calls with offset 34 at 0xC9. Offset 8 goes from 128 down to 8
            // in 15 calls, leaving offset 20 at 0xF8.
            c.V0 = (uint)(short)ps_m.ReadU16(c.S0 + 0xA);
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V0 < 0x9C ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = 0;
            }
            else
            {
                c.A0 = 0;
                c.A0 = 0x1;
                c.V0 = ps_m.ReadU16(c.S0 + 0x22);
                c.V1 = c.V1 - 4;
                ps_m.WriteU16(c.S0 + 0xA, (ushort)c.V1);
                ps_m.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                c.V0 = c.V0 + 4;
                ps_m.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                ps_m.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
            }
            c.V0 = (uint)(short)ps_m.ReadU16(c.S0 + 0x8);
            c.V1 = c.V0;
            // A0 is 1 if either direction moved on this call. The 16th call is the first where
            // neither moves, and that call advances the substep.
            c.V0 = (uint)((int)c.V0 < 0xD ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.A0 & 0xFF;
            }
            else
            {
                c.V0 = c.A0 & 0xFF;
                c.A0 = c.A0 | 0x1;
                c.V0 = ps_m.ReadU16(c.S0 + 0x14);
                c.V1 = c.V1 - 8;
                ps_m.WriteU16(c.S0 + 0x8, (ushort)c.V1);
                ps_m.WriteU16(c.S0 + 0x20, (ushort)c.V1);
                c.V0 = c.V0 + 8;
                ps_m.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                ps_m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                c.V0 = c.A0 & 0xFF;
            }
            // Once growth stops, the countdown at 128 and the two fade levels at 144 and 146 are
            // zeroed before the substep advances. L3, L4 and L9 start from those zeros.
            if (c.V0 != 0) goto L15;
            c.V0 = ps_m.ReadU16(c.S2 + 46);
            ps_m.WriteU32(c.S2 + 128, 0);
            ps_m.WriteU16(c.S2 + 144, 0);
            ps_m.WriteU16(c.S2 + 146, 0);
            goto L12;
        // L3 raises the level at offset 144 by 3 per call. The substep advances on the call where
        // the sign-extended value reaches 0x80 or more: 0, 3, …, 129 means the 43rd call. That
        // call still writes 129 (0x81) into the records.
        L3:
            c.V0 = ps_m.ReadU16(c.S2 + 144);
            c.V0 = c.V0 + 3;
            ps_m.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The test uses the 16-bit value sign-extended, so the halfword is compared as a
            // signed number.
            c.V0 = (uint)((int)c.V0 < 0x80 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.S1 = 0;
            }
            else
            {
                c.S1 = 0;
                c.V0 = ps_m.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                ps_m.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            // Writes the low byte of the level into the twelve bytes at 4–6, 16–18, 28–30 and
            // 40–42 of the fifth and sixth records, and sets offset 50 to 0x75 on both. Offset 50
            // of the sixth record is written at the bottom of the first pass.
            c.S0 = ps_m.ReadU32(c.S2 + 136);
            c.V1 = 0x75;
            ps_m.WriteU16(c.S0 + 50, (ushort)c.V1);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ps_m.ReadU8(c.S2 + 144);
                c.S1 = c.S1 + 1;
                // These twelve bytes are the same three-byte groups that setup assembled and
                // copied as words at offsets 4, 16, 28 and 40.
                ps_m.WriteU8(c.S0 + 42, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 41, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 40, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 30, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 29, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 28, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 18, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 17, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 16, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 6, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 5, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                c.S0 = ps_m.ReadU32(c.S0);
                if (c.V0 == 0) goto L15;
                ps_m.WriteU16(c.S0 + 50, (ushort)c.V1);
            }
        // L4 lowers the level at offset 144 by 2 per call and clamps it to 0 when the
        // sign-extended result goes negative. It then writes that level to the fifth and sixth
        // records with offset 50 set to 0x35.
        L4:
            c.V0 = ps_m.ReadU16(c.S2 + 144);
            c.V0 = c.V0 - 2;
            ps_m.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            // Shifting left by 16 puts the halfword's sign bit into bit 31, so this tests whether
            // the 16-bit result is non-negative.
            if ((int)c.V0 >= 0)
            {
                c.S1 = 0;
            }
            else
            {
                c.S1 = 0;
                ps_m.WriteU16(c.S2 + 144, 0);
            }
            c.S0 = ps_m.ReadU32(c.S2 + 136);
            c.V1 = 0x35;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                ps_m.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = ps_m.ReadU8(c.S2 + 144);
                c.S1 = c.S1 + 1;
                ps_m.WriteU8(c.S0 + 42, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 41, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 40, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 30, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 29, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 28, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 18, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 17, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 16, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 6, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 5, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                c.S0 = ps_m.ReadU32(c.S0);
            } while (c.V0 != 0);
            // While the level at 144 is nonzero, the level at 146 is set to 0x80 minus it; once
            // 144 is 0, 146 grows by 4 instead. Starting from 129: 127 gives 1, and 1 gives 127.
            // The next call clamps 144 to 0 and makes 146 131, which the check below cuts back to
            // 0x80 and then advances.
            c.V0 = (uint)(short)ps_m.ReadU16(c.S2 + 144);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = 0x80;
                c.V0 = c.V0 - c.V1;
                goto L5;
            }
            c.V0 = ps_m.ReadU16(c.S2 + 146);
            c.V0 = c.V0 + 4;
        L5:
            ps_m.WriteU16(c.S2 + 146, (ushort)c.V0);
            // The level at 146 is capped at 0x80. Reaching the cap is what moves the substep on,
            // and the value written to the records is the capped one.
            c.V0 = (uint)(short)ps_m.ReadU16(c.S2 + 146);
            c.V0 = (uint)((int)c.V0 < 0x80 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.S1 = 0;
            }
            else
            {
                c.S1 = 0;
                c.V0 = ps_m.ReadU16(c.S2 + 46);
                c.V1 = 0x80;
                ps_m.WriteU16(c.S2 + 146, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                ps_m.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            // The first two records get the level at 146 with offset 50 set to 0x35. The loop
            // after this one continues from the third record and gives the third and fourth
            // records the same level with offset 50 set to 0x15.
            c.S0 = ps_m.ReadU32(c.S2 + 124);
            c.V1 = 0x35;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                ps_m.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = ps_m.ReadU8(c.S2 + 146);
                c.S1 = c.S1 + 1;
                ps_m.WriteU8(c.S0 + 42, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 41, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 40, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 30, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 29, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 28, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 18, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 17, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 16, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 6, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 5, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                c.S0 = ps_m.ReadU32(c.S0);
            } while (c.V0 != 0);
            // After two passes S0 is on the third record. The third record's offset 50 is written
            // here, and the fourth record's at the bottom of the first pass.
            c.S1 = 0;
            c.V1 = 0x15;
            ps_m.WriteU16(c.S0 + 50, (ushort)c.V1);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ps_m.ReadU8(c.S2 + 146);
                c.S1 = c.S1 + 1;
                ps_m.WriteU8(c.S0 + 42, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 41, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 40, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 30, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 29, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 28, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 18, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 17, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 16, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 6, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 5, (byte)c.V0);
                ps_m.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                c.S0 = ps_m.ReadU32(c.S0);
                if (c.V0 == 0) goto L15;
                ps_m.WriteU16(c.S0 + 50, (ushort)c.V1);
            }
        // L6 ends step 1: offset 50 of the fifth record becomes 8, the countdown at 128 becomes
        // 0x40, the step becomes 2 and the substep 0.
        L6:
            c.S0 = ps_m.ReadU32(c.S2 + 136);
            c.V0 = 8;
            ps_m.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = 0x40;
            ps_m.WriteU32(c.S2 + 128, c.V0);
            c.V0 = 2;
            ps_m.WriteU16(c.S2 + 44, (ushort)c.V0);
            c.V0 = 1;
            ps_m.WriteU16(c.S2 + 46, 0);
            // Stores 1 into the global byte that L0 checks. A later setup of this entity type is
            // destroyed while that byte is nonzero.
            c.At = 0x80040000;
            ps_m.WriteU8(c.At - 0x41A3, (byte)c.V0);
            goto L15;
        // L7 (step 2) decrements the countdown at 128 on each call and stores the new value. From
        // 0x40, the 64th call reaches 0 and moves to step 3 with substep 0.
        L7:
            c.V0 = ps_m.ReadU32(c.S2 + 128);
            c.V0 = c.V0 - 1;
            if (c.V0 != 0)
            {
                ps_m.WriteU32(c.S2 + 128, c.V0);
                goto L15;
            }
            ps_m.WriteU32(c.S2 + 128, c.V0);
            c.V0 = 3;
            ps_m.WriteU16(c.S2 + 46, (ushort)0);
            ps_m.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L15;
        // L8 (step 3) compares the substep with A2 = 1, A1 = 2 and A0 = 3, which are still live
        // from the entry dispatch. Substep 0 goes to L9, 1 falls through below, 2 goes to L10, 3
        // goes to L13, and anything else only prints.
        L8:
            c.V1 = ps_m.ReadU16(c.S2 + 46);
            if (c.V1 == c.A2)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.S1 = 0;
                        goto L9;
                    }
                    c.S1 = 0;
                    goto L15;
                }
                // Substep 2 goes to L10 and substep 3 to L13.
                if (c.V1 == c.A1) goto L10;
                if (c.V1 != c.A0) goto L15;
                goto L13;
            // L9 starts at the third record, two links after the pointer at offset 124. It writes
            // the level at 146 into the third and fourth records with offset 50 set to 0x15.
            L9:
                c.S0 = ps_m.ReadU32(c.S2 + 124);
                c.S0 = ps_m.ReadU32(c.S0);
                c.V1 = 0x15;
                c.S0 = ps_m.ReadU32(c.S0);
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    ps_m.WriteU16(c.S0 + 50, (ushort)c.V1);
                    c.V0 = ps_m.ReadU8(c.S2 + 146);
                    c.S1 = c.S1 + 1;
                    ps_m.WriteU8(c.S0 + 42, (byte)c.V0);
                    ps_m.WriteU8(c.S0 + 41, (byte)c.V0);
                    ps_m.WriteU8(c.S0 + 40, (byte)c.V0);
                    ps_m.WriteU8(c.S0 + 30, (byte)c.V0);
                    ps_m.WriteU8(c.S0 + 29, (byte)c.V0);
                    ps_m.WriteU8(c.S0 + 28, (byte)c.V0);
                    ps_m.WriteU8(c.S0 + 18, (byte)c.V0);
                    ps_m.WriteU8(c.S0 + 17, (byte)c.V0);
                    ps_m.WriteU8(c.S0 + 16, (byte)c.V0);
                    ps_m.WriteU8(c.S0 + 6, (byte)c.V0);
                    ps_m.WriteU8(c.S0 + 5, (byte)c.V0);
                    ps_m.WriteU8(c.S0 + 4, (byte)c.V0);
                    c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                    c.S0 = ps_m.ReadU32(c.S0);
                } while (c.V0 != 0);
                // The level at 146 drops by 4 per call. Starting at the 0x80 that L4 leaves, it
                // reaches 0 after 32 calls; the 33rd call goes negative, is stored as 0, and
                // advances the substep.
                c.V0 = ps_m.ReadU16(c.S2 + 146);
                c.V0 = c.V0 - 4;
                ps_m.WriteU16(c.S2 + 146, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= 0) goto L15;
                c.V0 = ps_m.ReadU16(c.S2 + 46);
                ps_m.WriteU16(c.S2 + 146, 0);
                goto L12;
            }
            // Substep 1 writes 8 to offset 50 of the first four records. S1 starts at 1 and the
            // exit test runs before each write, so exactly four records are written (S1 = 1 to 4).
            c.S0 = ps_m.ReadU32(c.S2 + 124);
            c.S1 = 0;
            c.V1 = 8;
            c.S1 = c.S1 + 1;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
                ps_m.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.S0 = ps_m.ReadU32(c.S0);
                if (c.V0 == 0) break;
                c.S1 = c.S1 + 1;
            }
            c.S1 = c.S1 + 1;
            // Restarts at the first row record (entity offset 140, 0x8C). Four runs of 20 records
            // then cover all 80 rows: the first and third runs match, and so do the second and
            // fourth.
            c.S0 = ps_m.ReadU32(c.S2 + 0x8C);
            c.S1 = 0;
            c.S3 = 0x80;
            c.S4 = 0x35;
            c.A1 = c.S1 << 2;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                ps_m.WriteU8(c.S0 + 0x4, (byte)c.S3);
                ps_m.WriteU8(c.S0 + 0x5, (byte)c.S3);
                ps_m.WriteU8(c.S0 + 0x6, (byte)c.S3);
                c.V0 = ps_m.ReadU32(c.S0 + 0x4);
                c.V1 = ps_m.ReadU32(c.S0 + 0x4);
                c.A0 = ps_m.ReadU32(c.S0 + 0x4);
                c.S1 = c.S1 + 1;
                ps_m.WriteU32(c.S0 + 0x10, c.V0);
                ps_m.WriteU32(c.S0 + 0x1C, c.V1);
                ps_m.WriteU32(c.S0 + 0x28, c.A0);
                // In the first run, byte 0x13 of row i gets 4·i (0, 4, …, 76). It is written after
                // the word copied into offset 0x10, so it replaces that word's top byte.
                ps_m.WriteU8(c.S0 + 0x13, (byte)c.A1);
                c.RA = 0x801CB23C;
                // The low two bits of Random_lib's result (0–3) go to byte 0x1F of each row, so
                // this pass differs from call to call.
                Random_lib(c, m);
                c.V0 = c.V0 & 3;
                ps_m.WriteU8(c.S0 + 0x1F, (byte)c.V0);
                c.V0 = (uint)((int)c.S1 < 0x14 ? 1 : 0);
                ps_m.WriteU8(c.S0 + 0x2B, 0);
                ps_m.WriteU16(c.S0 + 0x32, (ushort)c.S4);
                c.S0 = ps_m.ReadU32(c.S0);
                if (c.V0 == 0) break;
                c.A1 = c.S1 << 2;
            }
            c.A1 = c.S1 << 2;
            c.S1 = 0;
            c.S3 = 0x80;
            c.V0 = 0x14;
            // In the second run, byte 0x13 of row i gets −4·(20−i) truncated to a byte. For
            // example, i = 0 gives −80 (0xB0) and i = 19 gives −4 (0xFC).
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                c.V0 = c.V0 << 2;
                ps_m.WriteU8(c.S0 + 0x4, (byte)c.S3);
                ps_m.WriteU8(c.S0 + 0x5, (byte)c.S3);
                ps_m.WriteU8(c.S0 + 0x6, (byte)c.S3);
                c.V1 = ps_m.ReadU32(c.S0 + 0x4);
                c.A0 = ps_m.ReadU32(c.S0 + 0x4);
                c.A1 = ps_m.ReadU32(c.S0 + 0x4);
                // V0 is negated after the multiply by 4 and then stored as its low byte only.
                c.V0 = 0 - c.V0;
                ps_m.WriteU32(c.S0 + 0x10, (uint)c.V1);
                ps_m.WriteU32(c.S0 + 0x1C, (uint)c.A0);
                ps_m.WriteU32(c.S0 + 0x28, (uint)c.A1);
                ps_m.WriteU8(c.S0 + 0x13, (byte)c.V0);
                c.RA = 0x801CB2A4;
                Random_lib(c, m);
                c.V0 = c.V0 & 3;
                ps_m.WriteU8(c.S0 + 0x1F, (byte)c.V0);
                c.V0 = 0x35;
                ps_m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 < 0x14 ? 1 : 0);
                ps_m.WriteU8(c.S0 + 0x2B, 0);
                c.S0 = ps_m.ReadU32(c.S0);
                if (c.V0 == 0) break;
                c.V0 = 0x14;
            }
            c.V0 = 0x14;
            // The third run repeats the first run's values on the next 20 rows, and the fourth run
            // below repeats the second's.
            c.S1 = 0;
            c.S3 = 0x80;
            c.S4 = 0x35;
            c.A1 = c.S1 << 2;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                ps_m.WriteU8(c.S0 + 0x4, (byte)c.S3);
                ps_m.WriteU8(c.S0 + 0x5, (byte)c.S3);
                ps_m.WriteU8(c.S0 + 0x6, (byte)c.S3);
                c.V0 = ps_m.ReadU32(c.S0 + 0x4);
                c.V1 = ps_m.ReadU32(c.S0 + 0x4);
                c.A0 = ps_m.ReadU32(c.S0 + 0x4);
                c.S1 = c.S1 + 1;
                ps_m.WriteU32(c.S0 + 0x10, c.V0);
                ps_m.WriteU32(c.S0 + 0x1C, c.V1);
                ps_m.WriteU32(c.S0 + 0x28, c.A0);
                ps_m.WriteU8(c.S0 + 0x13, (byte)c.A1);
                c.RA = 0x801CB308;
                Random_lib(c, m);
                c.V0 = c.V0 & 3;
                ps_m.WriteU8(c.S0 + 0x1F, (byte)c.V0);
                c.V0 = (uint)((int)c.S1 < 0x14 ? 1 : 0);
                ps_m.WriteU8(c.S0 + 0x2B, 0);
                ps_m.WriteU16(c.S0 + 0x32, (ushort)c.S4);
                c.S0 = ps_m.ReadU32(c.S0);
                if (c.V0 == 0) break;
                c.A1 = c.S1 << 2;
            }
            c.A1 = c.S1 << 2;
            c.S1 = 0;
            c.S3 = 0x80;
            c.V0 = 0x14;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                c.V0 = c.V0 << 2;
                ps_m.WriteU8(c.S0 + 0x4, (byte)c.S3);
                ps_m.WriteU8(c.S0 + 0x5, (byte)c.S3);
                ps_m.WriteU8(c.S0 + 0x6, (byte)c.S3);
                c.V1 = ps_m.ReadU32(c.S0 + 0x4);
                c.A0 = ps_m.ReadU32(c.S0 + 0x4);
                c.A1 = ps_m.ReadU32(c.S0 + 0x4);
                c.V0 = 0 - c.V0;
                ps_m.WriteU32(c.S0 + 0x10, (uint)c.V1);
                ps_m.WriteU32(c.S0 + 0x1C, (uint)c.A0);
                ps_m.WriteU32(c.S0 + 0x28, (uint)c.A1);
                ps_m.WriteU8(c.S0 + 0x13, (byte)c.V0);
                c.RA = 0x801CB370;
                Random_lib(c, m);
                c.V0 = c.V0 & 3;
                ps_m.WriteU8(c.S0 + 0x1F, (byte)c.V0);
                c.V0 = 0x35;
                ps_m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 < 0x14 ? 1 : 0);
                ps_m.WriteU8(c.S0 + 0x2B, 0);
                c.S0 = ps_m.ReadU32(c.S0);
                if (c.V0 == 0) break;
                c.V0 = 0x14;
            }
            c.V0 = 0x14;
            // Sets the countdown at offset 128 to 0x70 (112) for substep 2 and advances the
            // substep through L12 using the substep value read just above.
            c.V0 = ps_m.ReadU16(c.S2 + 46);
            c.V1 = 0x70;
            ps_m.WriteU32(c.S2 + 128, c.V1);
            goto L12;
        // L10 passes every record from the first row to the end of the chain, one at a time in A0,
        // to the routine at 0x801CA68C. It then decrements the countdown, advancing after 112
        // calls.
        L10:
            c.S0 = ps_m.ReadU32(c.S2 + 140);
            if (c.S0 != 0)
            {
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801CB3BC;
                    // The walk stops at a zero link, so it also passes on any records after the 80
                    // rows.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA68C);
                    c.S0 = ps_m.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // The countdown is decremented and stored on every call, including the one that
            // reaches 0.
            c.V0 = ps_m.ReadU32(c.S2 + 128);
            c.V0 = c.V0 - 1;
            if (c.V0 != 0)
            {
                ps_m.WriteU32(c.S2 + 128, c.V0);
                goto L15;
            }
            ps_m.WriteU32(c.S2 + 128, c.V0);
        // L11 reloads the substep; L12 increments whatever V0 holds. Paths that jump straight to
        // L12 must already have the substep in V0.
        L11:
            c.V0 = ps_m.ReadU16(c.S2 + 46);
        L12:
            c.V0 = c.V0 + 1;
            ps_m.WriteU16(c.S2 + 46, (ushort)c.V0);
            goto L15;
        // L13 runs the same walk as L10, then narrows the seventh record by 2 per call from each
        // side. Offsets 10/22 rise, 34/46 fall, 8 and 32 fall, and 20 and 44 rise.
        L13:
            c.S0 = ps_m.ReadU32(c.S2 + 140);
            if (c.S0 != 0)
            {
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801CB40C;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA68C);
                    c.S0 = ps_m.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // Offsets 10 and 34 are written as pairs (10 with 22, 34 with 46), but 8 and 32 and 20
            // and 44 are each read and written on their own.
            c.S0 = ps_m.ReadU32(c.S2 + 132);
            c.V0 = ps_m.ReadU16(c.S0 + 10);
            c.V1 = ps_m.ReadU16(c.S0 + 8);
            c.V0 = c.V0 + 2;
            ps_m.WriteU16(c.S0 + 10, (ushort)c.V0);
            ps_m.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = ps_m.ReadU16(c.S0 + 0x22);
            c.V1 = c.V1 - 2;
            ps_m.WriteU16(c.S0 + 8, (ushort)c.V1);
            c.V1 = ps_m.ReadU16(c.S0 + 0x20);
            c.A0 = (uint)(short)ps_m.ReadU16(c.S0 + 0xA);
            c.V0 = c.V0 - 2;
            ps_m.WriteU16(c.S0 + 0x22, (ushort)c.V0);
            ps_m.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
            c.V0 = ps_m.ReadU16(c.S0 + 0x14);
            c.V1 = c.V1 - 2;
            ps_m.WriteU16(c.S0 + 0x20, (ushort)c.V1);
            c.V1 = (uint)(short)ps_m.ReadU16(c.S0 + 0x22);
            c.V0 = c.V0 + 2;
            ps_m.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            c.V0 = ps_m.ReadU16(c.S0 + 0x2C);
            // The entity is destroyed once the sign-extended offset 34 falls below offset 10. If
            // L2 left them at 0x99 and 0xC9, that happens on the 13th call, when 10 = 179 and 34 =
            // 175.
            c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
            c.V0 = c.V0 + 2;
            if (c.V1 == 0)
            {
                ps_m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                goto L15;
            }
            ps_m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        // L14 destroys the entity and then jumps to L16, so a destroyed entity never reaches
        // FntPrint.
        L14:
            c.A0 = c.S2;
            c.RA = 0x801CB48C;
            DestroyEntity_lib(c, m);
            goto L16;
        // L15 passes the step, then the substep, to FntPrint with format strings at 0x801ADB54 and
        // 0x801ADB64, one after the other.
        L15:
            c.A1 = ps_m.ReadU16(c.S2 + 0x2C);
            c.A0 = 0x801B0000;
            c.A0 = c.A0 - 0x24AC;
            c.RA = 0x801CB4A8;
            SoTN_main.FntPrint(c, m);
            c.A1 = ps_m.ReadU16(c.S2 + 0x2E);
            c.A0 = 0x801B0000;
            c.A0 = c.A0 - 0x249C;
            c.RA = 0x801CB4BC;
            SoTN_main.FntPrint(c, m);
        // L16 reloads RA and S0–S4 from the frame slots written on entry and releases the 168
        // bytes.
        L16:
            c.RA = ps_m.ReadU32(c.SP + 164);
            c.S4 = ps_m.ReadU32(c.SP + 160);
            c.S3 = ps_m.ReadU32(c.SP + 156);
            c.S2 = ps_m.ReadU32(c.SP + 152);
            c.S1 = ps_m.ReadU32(c.SP + 148);
            c.S0 = ps_m.ReadU32(c.SP + 144);
            c.SP = c.SP + 168;
            return;
        // L17 and the labels after it work on the entity in S1, not S2. They end by calling
        // func_801CC5FC and returning, not through L16. L17 initializes from 0x8018089C and then
        // calls CreateEntityFromEntity_lib.
        L17:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x89C;
            c.RA = 0x801CC0E0;
            InitializeEntity_lib(c, m);
            // Arguments are A0 = 0x34, A1 = the entity, and A2 = the entity address plus 0xBC.
            c.A0 = 0x34;
            c.A1 = c.S1;
            c.A2 = c.S1 + 0xBC;
            c.RA = 0x801CC0F0;
            CreateEntityFromEntity_lib(c, m);
            func_801CC5FC(c, m);
            return;
        // L18 calls UnkCollisionFunc3_lib with 0x80182954 and moves to step 2 only when bit 0 of
        // its result is set.
        L18:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2954;
            c.RA = 0x801CC108;
            UnkCollisionFunc3_lib(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                func_801CC5FC(c, m);
                return;
            }
            c.A0 = 2;
            c.RA = 0x801CC11C;
            SetStep_lib(c, m);
            func_801CC5FC(c, m);
            return;
        L19:
            c.RA = 0x801CC12C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C29A4);
            // The low bit of the result from the routine at 0x801C29A4 is inverted and stored at
            // entity offset 20. For example, a result of 1 stores 0.
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            ps_m.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.RA = 0x801CC13C;
            GetDistanceToPlayerX_lib(c, m);
            // A distance from GetDistanceToPlayerX_lib below 0x70 (112) goes to L28, which sets
            // step 3.
            c.V0 = (uint)((int)c.V0 < 0x70 ? 1 : 0);
            if (c.V0 != 0) goto L28;
            func_801CC5FC(c, m);
            return;
        // L20 on its first call (substep 0) refreshes offset 20, copies it to byte 136, inverting
        // it when the distance is below 0x50, and advances the substep. Later calls skip straight
        // to the checks below.
        L20:
            c.V0 = ps_m.ReadU16(c.S1 + 46);
            if (c.V0 == 0)
            {
                c.RA = 0x801CC168;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C29A4);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                ps_m.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.RA = 0x801CC178;
                GetDistanceToPlayerX_lib(c, m);
                c.V0 = (uint)((int)c.V0 < 0x50 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = ps_m.ReadU8(c.S1 + 20);
                    c.V0 = c.V0 ^ 1;
                }
                else
                {
                    c.V0 = ps_m.ReadU8(c.S1 + 20);
                }
                ps_m.WriteU8(c.S1 + 136, (byte)c.V0);
                c.V0 = ps_m.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 1;
                ps_m.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            // When the signed halfword at 0x56 is 6 or 1, the word at offset 8 is cleared before
            // the collision call. Other values leave it unchanged.
            c.V1 = (uint)(short)ps_m.ReadU16(c.S1 + 0x56);
            c.V0 = 6;
            if (c.V1 == c.V0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 != c.V0) goto L21;
            }
            ps_m.WriteU32(c.S1 + 8, 0);
        // After UnkCollisionFunc2_lib, the AnimateEntity_lib result decides the next step: only a
        // zero result re-reads offset 20, copies it to byte 136 and measures distance.
        L21:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2964;
            c.RA = 0x801CC1D8;
            UnkCollisionFunc2_lib(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x296C;
            c.A1 = c.S1;
            c.RA = 0x801CC1E8;
            AnimateEntity_lib(c, m);
            // When animation returns nonzero, this whole block is skipped and only the word at
            // offset 8 is rewritten below.
            if (c.V0 == 0)
            {
                c.RA = 0x801CC1F8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C29A4);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                ps_m.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = ps_m.ReadU8(c.S1 + 20);
                ps_m.WriteU8(c.S1 + 136, (byte)c.V0);
                c.RA = 0x801CC210;
                GetDistanceToPlayerX_lib(c, m);
                // Distance is kept in S0. With byte 137 nonzero, only the under-0x40 test at L22
                // applies.
                c.V1 = ps_m.ReadU8(c.S1 + 137);
                if (c.V1 != 0)
                {
                    c.S0 = c.V0;
                }
                else
                {
                    c.S0 = c.V0;
                    c.V0 = (uint)(short)ps_m.ReadU16(c.S1 + 6);
                    c.V0 = (uint)((int)c.V0 < 0x100 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)((int)c.S0 < 0x51 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.S0 < 0x51 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)((int)c.S0 < 0x40 ? 1 : 0);
                            goto L22;
                        }
                        c.V0 = (uint)((int)c.S0 < 0x40 ? 1 : 0);
                        // With byte 137 zero, offset 6 below 0x100 and a distance of 0x51 or more,
                        // a random value whose low three bits are all zero (1 in 8) sets step 5
                        // and returns at once.
                        c.RA = 0x801CC244;
                        Random_lib(c, m);
                        c.V0 = c.V0 & 0x7;
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)((int)c.S0 < 0x40 ? 1 : 0);
                            goto L22;
                        }
                        c.V0 = (uint)((int)c.S0 < 0x40 ? 1 : 0);
                        c.A0 = 5;
                        c.RA = 0x801CC258;
                        SetStep_lib(c, m);
                        func_801CC5FC(c, m);
                        return;
                    }
                }
                c.V0 = (uint)((int)c.S0 < 0x40 ? 1 : 0);
            // A distance under 0x40 sets step 4. If byte 137 is nonzero it then sets step 6 as
            // well, so step 6 takes effect in that case.
            L22:
                if (c.V0 != 0)
                {
                    c.A0 = 4;
                    c.RA = 0x801CC274;
                    SetStep_lib(c, m);
                    c.V0 = ps_m.ReadU8(c.S1 + 137);
                    if (c.V0 != 0)
                    {
                        c.A0 = 6;
                        c.RA = 0x801CC28C;
                        SetStep_lib(c, m);
                    }
                }
            }
            // The word at offset 8 becomes 0x20000|0x8000 = 0x28000 when byte 136 is nonzero, and
            // 0xFFFD0000|0x8000 = 0xFFFD8000 (−0x28000) otherwise.
            c.V0 = ps_m.ReadU8(c.S1 + 136);
            if (c.V0 != 0)
            {
                c.V0 = 0x20000;
            }
            else
            {
                c.V0 = 0x20000;
                c.V0 = 0xFFFD0000;
            }
            c.V0 = c.V0 | 0x8000;
            ps_m.WriteU32(c.S1 + 8, c.V0);
            func_801CC5FC(c, m);
            return;
        // L23 clears the word at offset 8 on its first call and advances the substep. When
        // animation returns zero it sets step 3 and writes 6 to offset 80.
        L23:
            c.V0 = ps_m.ReadU16(c.S1 + 46);
            if (c.V0 == 0)
            {
                c.V0 = ps_m.ReadU16(c.S1 + 46);
                ps_m.WriteU32(c.S1 + 8, 0);
                c.V0 = c.V0 + 1;
                ps_m.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2984;
            c.A1 = c.S1;
            c.RA = 0x801CC2DC;
            AnimateEntity_lib(c, m);
            if (c.V0 == 0)
            {
                c.A0 = 3;
                c.RA = 0x801CC2EC;
                SetStep_lib(c, m);
                c.V0 = 6;
                ps_m.WriteU16(c.S1 + 80, (ushort)c.V0);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2964;
            c.RA = 0x801CC304;
            UnkCollisionFunc2_lib(c, m);
            // Subtracts a sixteenth of the signed word at offset 8, rounding toward zero: 15 is
            // added before the arithmetic shift only for negatives. For example, 0x28000 becomes
            // 0x25800, and −0x28000 becomes −0x25800.
            c.V1 = ps_m.ReadU32(c.S1 + 8);
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.V1 + 0xF;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V1 - c.V0;
            c.V1 = ps_m.ReadU16(c.S1 + 80);
            ps_m.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 5;
            // Only when the halfword at offset 80 is 5 is the word at 8 replaced by ±0x30000,
            // chosen by byte 136. The sound 0x66D plays only if the signed halfword at 82 is 0.
            if (c.V1 != c.V0)
            {
                func_801CC5FC(c, m);
                return;
            }
            c.V0 = ps_m.ReadU8(c.S1 + 136);
            if (c.V0 != 0)
            {
                c.V0 = 0x30000;
            }
            else
            {
                c.V0 = 0x30000;
                c.V0 = 0xFFFD0000;
            }
            ps_m.WriteU32(c.S1 + 8, c.V0);
            c.V0 = (uint)(short)ps_m.ReadU16(c.S1 + 82);
            if (c.V0 == 0) goto L26;
            func_801CC5FC(c, m);
            return;
        // L24 splits on the substep: 0 runs the block just below, 1 runs the one after it, 2 goes
        // to L27, and other values return through func_801CC5FC.
        L24:
            c.V1 = ps_m.ReadU16(c.S1 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        func_801CC5FC(c, m);
                        return;
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0) goto L27;
                    func_801CC5FC(c, m);
                    return;
                }
                // Substep 0: once the animation at 0x801829C4 returns zero, the counter at offset
                // 132 is set to 8 and SetSubStep_lib moves to substep 1.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x29C4;
                c.A1 = c.S1;
                c.RA = 0x801CC3B0;
                AnimateEntity_lib(c, m);
                if (c.V0 != 0)
                {
                    c.V0 = 8;
                    func_801CC5FC(c, m);
                    return;
                }
                c.V0 = 8;
                ps_m.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.A0 = 1;
                c.RA = 0x801CC3C4;
                SetSubStep_lib(c, m);
                func_801CC5FC(c, m);
                return;
            }
            // Substep 1: each zero from the animation at 0x801829D4 decrements the counter at 132.
            // The substep stays 1 only if the inverted-bit test differs from offset 20, the
            // distance is under 0x61 and the counter is still nonzero. Otherwise SetSubStep_lib
            // moves it to 2.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x29D4;
            c.A1 = c.S1;
            c.RA = 0x801CC3DC;
            AnimateEntity_lib(c, m);
            if (c.V0 == 0)
            {
                c.V0 = ps_m.ReadU16(c.S1 + 132);
                c.V0 = c.V0 - 1;
                ps_m.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.RA = 0x801CC3F8;
                // The low bit of the 0x801C29A4 result is compared with offset 20 as is here,
                // without the inversion applied elsewhere.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C29A4);
                c.V1 = ps_m.ReadU16(c.S1 + 20);
                c.V0 = c.V0 & 1;
                if (c.V0 != c.V1)
                {
                    c.RA = 0x801CC410;
                    GetDistanceToPlayerX_lib(c, m);
                    c.V0 = (uint)((int)c.V0 < 0x61 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)(short)ps_m.ReadU16(c.S1 + 132);
                        if (c.V0 != 0) goto L25;
                    }
                }
                c.A0 = 2;
                c.RA = 0x801CC434;
                SetSubStep_lib(c, m);
            }
        // When the word at offset 80 equals 6, the sound 0x66D plays at L26 through
        // PlaySfxPositional_lib.
        L25:
            c.V1 = ps_m.ReadU32(c.S1 + 80);
            c.V0 = 6;
            if (c.V1 != c.V0)
            {
                func_801CC5FC(c, m);
                return;
            }
        L26:
            c.A0 = 0x66D;
            c.RA = 0x801CC44C;
            PlaySfxPositional_lib(c, m);
            func_801CC5FC(c, m);
            return;
        // L27 (substep 2) waits for the animation at 0x801829F0 to return zero, then falls into
        // L28, which sets step 3.
        L27:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x29F0;
            c.A1 = c.S1;
            c.RA = 0x801CC464;
            AnimateEntity_lib(c, m);
            if (c.V0 != 0)
            {
                func_801CC5FC(c, m);
                return;
            }
        L28:
            c.A0 = 3;
            c.RA = 0x801CC474;
            SetStep_lib(c, m);
            func_801CC5FC(c, m);
            return;
        // L29: substep 1 hands off to func_801CC524, and substep 0 runs the animation at
        // 0x801829A4.
        L29:
            c.V1 = ps_m.ReadU16(c.S1 + 46);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    func_801CC524(c, m);
                    return;
                }
                func_801CC5FC(c, m);
                return;
            }
            // A zero from the animation sets the counter at offset 132 to 0x20 and advances the
            // substep.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x29A4;
            c.A1 = c.S1;
            c.RA = 0x801CC4AC;
            AnimateEntity_lib(c, m);
            if (c.V0 != 0)
            {
                c.V1 = 0x20;
            }
            else
            {
                c.V1 = 0x20;
                c.V0 = ps_m.ReadU16(c.S1 + 46);
                ps_m.WriteU16(c.S1 + 132, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                ps_m.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            // When the word at offset 80 equals 0xA, the sound 0x665 plays and A0 = 0x80080000 is
            // passed to the routine at 0x801CC4E0. This path ends after that call without calling
            // func_801CC5FC.
            c.V1 = ps_m.ReadU32(c.S1 + 80);
            c.V0 = 0xA;
            if (c.V1 != c.V0)
            {
                func_801CC5FC(c, m);
                return;
            }
            c.A0 = 0x665;
            c.RA = 0x801CC4DC;
            PlaySfxPositional_lib(c, m);
            c.A0 = 0x80080000;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CC4E0);
        }
    }
}
