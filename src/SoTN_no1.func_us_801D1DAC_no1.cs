using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D1DAC_no1(CpuContext c, IMemory m)
        {
            // V0 becomes the record pointer. Every later access to record offsets such as 2, 6,
            // 20, 36, 46, 100, 124 and 134-144 reloads this pointer from memory, so a callee that
            // changes it is seen at once.
            PSMemory mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            // Frame layout: the ten callee-saved registers sit at 152-188. Offsets 16-29 hold two
            // short point vectors, 32-37 an angle vector and 40-51 a translation. 56-87 and 88-119
            // hold two matrices, 120-123 a colour quad, 128 and 132 the extra RotTransPers result
            // words, and 136 the saved Y offset.
            c.SP = c.SP - 192u;
            mem.WriteU32(c.SP + 188u, c.RA);
            mem.WriteU32(c.SP + 184u, c.FP);
            mem.WriteU32(c.SP + 180u, c.S7);
            mem.WriteU32(c.SP + 176u, c.S6);
            mem.WriteU32(c.SP + 172u, c.S5);
            mem.WriteU32(c.SP + 168u, c.S4);
            mem.WriteU32(c.SP + 164u, c.S3);
            mem.WriteU32(c.SP + 160u, c.S2);
            mem.WriteU32(c.SP + 156u, c.S1);
            mem.WriteU32(c.SP + 152u, c.S0);
            // The step is a u16 at record offset 46. Values 0-8 index a table of nine 4-byte words
            // at 2149253120 + 19308; step 3, for example, reads the word at 2149253120 + 19308 +
            // 12. A step of 9 or more skips the switch entirely and goes on to the tail with
            // finished still false.
            c.V1 = mem.ReadU16(c.V0 + 46u);
            c.V0 = c.V1 < 9u ? 1u : 0u;
            // advanceStep makes the shared tail add 1 to offset 46 of the record held in V1, so
            // every case that sets it first reloads V1 with the record pointer. finished makes the
            // method return 1 and skip the projection tail.
            bool advanceStep = false;
            bool finished = false;
            c.V0 = c.V1 << 2;
            if (c.V1 < 9u)
            {
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 19308u);
                // Case labels are code addresses taken from the table, not step numbers.
                switch (c.V0)
                {
                    // Clears byte 141, which gates the projection tail, then calls the routine
                    // whose address is stored at 2147745792 - 14408 with A0 = 4 and A1 = 14, and
                    // takes a 16-bit index back.
                    case 2149391884u:
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 - 15432u);
                        c.A0 = 4u;
                        mem.WriteU8(c.V0 + 141u, 0);
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14408u);
                        c.A1 = 14u;
                        c.RA = 2149391920u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // The result is sign-extended from its low 16 bits, so a return of 0xFFFF
                        // equals uint.MaxValue (-1). That case ends the sequence at once with a
                        // return value of 1 and nothing else written.
                        c.V0 = c.V0 << 16;
                        c.A1 = unchecked((uint)((int)c.V0 >> 16));
                        c.V0 = uint.MaxValue;
                        if (c.A1 == c.V0)
                        {
                            finished = true;
                            break;
                        }
                        // Index times 52 without a multiply: ((i*2 + i)*4 + i)*4 = 52i. For i = 3
                        // this gives 6+3 = 9, then 36, 39 and 156. Adding the base 2148007936 +
                        // 28652 gives the first node of the 52-byte slots, and each node starts
                        // with a link word to the next; the loops below stop at a link of 0.
                        c.V0 = c.A1 << 1;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 + 28652u;
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        c.S3 = c.V0 + c.A0;
                        c.V0 = mem.ReadU32(c.V1 + 52u);
                        // The raw index is kept at record offset 100 and the first node address at
                        // 124; the teardown in the tail later passes offset 100 to the routine
                        // stored at 2147745792 - 14412 and replaces both. Bit 23 (8388608) is also
                        // set in the record word at offset 52.
                        mem.WriteU32(c.V1 + 100u, c.A1);
                        c.A1 = mem.ReadU16(c.V1 + 20u);
                        c.A0 = 8388608u;
                        mem.WriteU32(c.V1 + 124u, c.S3);
                        c.V0 = c.V0 | c.A0;
                        mem.WriteU32(c.V1 + 52u, c.V0);
                        // The halfword at record offset 20 picks a side. If it is nonzero, node
                        // offset 12 gets 255, offset 24 gets 216, and offset 8 = record offset 2
                        // minus 26. If it is zero, the two bytes swap and offset 8 = record offset
                        // 2 minus 13. The same flag flips the direction of every nudge in the
                        // later cases and picks S6 in the tail.
                        if (c.A1 != 0u)
                        {
                            c.V0 = 255u;
                            mem.WriteU8(c.S3 + 12u, (byte)c.V0);
                            c.V0 = 216u;
                            mem.WriteU8(c.S3 + 24u, (byte)c.V0);
                            c.V0 = 2147942400u;
                            c.V0 = mem.ReadU32(c.V0 - 15432u);
                            c.V0 = mem.ReadU16(c.V0 + 2u);
                            c.V0 = c.V0 - 26u;
                        }
                        else
                        {
                            c.V0 = 216u;
                            mem.WriteU8(c.S3 + 12u, (byte)c.V0);
                            c.V0 = 255u;
                            mem.WriteU8(c.S3 + 24u, (byte)c.V0);
                            c.V0 = 2147942400u;
                            c.V0 = mem.ReadU32(c.V0 - 15432u);
                            c.V0 = mem.ReadU16(c.V0 + 2u);
                            c.V0 = c.V0 - 13u;
                        }
                        mem.WriteU16(c.S3 + 8u, (ushort)c.V0);
                        // Reading +8 back gives the 16-bit value, so +20 is +8 plus 40 in 16-bit
                        // arithmetic. With record offset 2 = 20 and the flag set, +8 stores 65530,
                        // and +20 becomes 34.
                        c.V0 = mem.ReadU16(c.S3 + 8u);
                        c.S2 = c.S3;
                        // Zeroing bytes 4-6 and then reading the word at +4 copies three zeros
                        // plus whatever byte 7 holds into the words at +16, +28 and +40, so each
                        // of those groups keeps node byte 7 as its fourth byte.
                        mem.WriteU8(c.S3 + 6u, 0);
                        mem.WriteU8(c.S3 + 5u, 0);
                        mem.WriteU8(c.S3 + 4u, 0);
                        c.V1 = mem.ReadU32(c.S3 + 4u);
                        c.A0 = mem.ReadU32(c.S3 + 4u);
                        c.A1 = mem.ReadU32(c.S3 + 4u);
                        c.A3 = 55u;
                        mem.WriteU16(c.S3 + 50u, (ushort)c.A3);
                        c.V0 = c.V0 + 40u;
                        mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                        mem.WriteU32(c.S3 + 16u, c.V1);
                        mem.WriteU32(c.S3 + 28u, c.A0);
                        mem.WriteU32(c.S3 + 40u, c.A1);
                        // The second node takes node 1's byte 12 for both its bytes 12 and 24 and
                        // node 1's offset 8 for both its offsets 8 and 20. It gets 32 in bytes
                        // 4-6, which go as a word to +28, and 128 in bytes 16-18, which go as a
                        // word to +40; offset 50 gets the same 55 as node 1.
                        c.S3 = mem.ReadU32(c.S3);
                        c.V0 = mem.ReadU8(c.S2 + 12u);
                        mem.WriteU8(c.S3 + 12u, (byte)c.V0);
                        mem.WriteU8(c.S3 + 24u, (byte)c.V0);
                        c.A2 = mem.ReadU16(c.S2 + 8u);
                        c.A0 = 32u;
                        mem.WriteU8(c.S3 + 6u, (byte)c.A0);
                        mem.WriteU8(c.S3 + 5u, (byte)c.A0);
                        mem.WriteU8(c.S3 + 4u, (byte)c.A0);
                        c.V0 = mem.ReadU32(c.S3 + 4u);
                        c.V1 = 128u;
                        mem.WriteU8(c.S3 + 18u, (byte)c.V1);
                        mem.WriteU8(c.S3 + 17u, (byte)c.V1);
                        mem.WriteU8(c.S3 + 16u, (byte)c.V1);
                        c.A1 = mem.ReadU32(c.S3 + 16u);
                        mem.WriteU16(c.S3 + 50u, (ushort)c.A3);
                        mem.WriteU16(c.S3 + 8u, (ushort)c.A2);
                        mem.WriteU16(c.S3 + 20u, (ushort)c.A2);
                        mem.WriteU32(c.S3 + 28u, c.V0);
                        mem.WriteU32(c.S3 + 40u, c.A1);
                        // The third node mirrors the second. Its bytes 12 and 24 come from node
                        // 1's byte 24 and its offsets 8 and 20 from node 1's offset 20. Bytes 4-6
                        // are 128, copied to +28, and bytes 16-18 are 32, copied to +40.
                        c.S3 = mem.ReadU32(c.S3);
                        c.V0 = mem.ReadU8(c.S2 + 24u);
                        mem.WriteU8(c.S3 + 12u, (byte)c.V0);
                        mem.WriteU8(c.S3 + 24u, (byte)c.V0);
                        c.A1 = mem.ReadU16(c.S2 + 20u);
                        c.S4 = 0u;
                        mem.WriteU8(c.S3 + 6u, (byte)c.V1);
                        mem.WriteU8(c.S3 + 5u, (byte)c.V1);
                        mem.WriteU8(c.S3 + 4u, (byte)c.V1);
                        c.V0 = mem.ReadU32(c.S3 + 4u);
                        c.T1 = 21u;
                        mem.WriteU8(c.S3 + 18u, (byte)c.A0);
                        mem.WriteU8(c.S3 + 17u, (byte)c.A0);
                        mem.WriteU8(c.S3 + 16u, (byte)c.A0);
                        c.V1 = mem.ReadU32(c.S3 + 16u);
                        c.T0 = 352u;
                        mem.WriteU32(c.S3 + 28u, c.V0);
                        mem.WriteU32(c.S3 + 40u, c.V1);
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 - 15432u);
                        c.A2 = 55u;
                        mem.WriteU16(c.S3 + 50u, (ushort)c.A3);
                        mem.WriteU16(c.S3 + 8u, (ushort)c.A1);
                        mem.WriteU16(c.S3 + 20u, (ushort)c.A1);
                        // Walks the first three nodes again, with S4 counting 1 to 3. In each
                        // node, +36/+48 copy bytes 12/24 and +32/+44 copy halfwords 8/20; +13 and
                        // +25 get 0, +37 and +49 get 55, +26 gets 21 and +14 gets 352. Halfwords
                        // 10 and 22 become record offset 6 minus 16, halfwords 34 and 46 become
                        // offset 6 plus 40, and +38 is record offset 36 plus 1.
                        c.S3 = mem.ReadU32(c.V0 + 124u);
                        do
                        {
                            // Interrupts are polled at the top of every loop iteration in this
                            // method.
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU8(c.S3 + 12u);
                            c.V1 = mem.ReadU8(c.S3 + 24u);
                            mem.WriteU8(c.S3 + 36u, (byte)c.V0);
                            c.V0 = mem.ReadU16(c.S3 + 8u);
                            mem.WriteU8(c.S3 + 13u, 0);
                            mem.WriteU8(c.S3 + 25u, 0);
                            mem.WriteU8(c.S3 + 37u, (byte)c.A2);
                            mem.WriteU8(c.S3 + 49u, (byte)c.A2);
                            mem.WriteU8(c.S3 + 48u, (byte)c.V1);
                            c.V1 = mem.ReadU16(c.S3 + 20u);
                            c.A0 = 2147942400u;
                            c.A0 = mem.ReadU32(c.A0 - 15432u);
                            mem.WriteU16(c.S3 + 26u, (ushort)c.T1);
                            mem.WriteU16(c.S3 + 14u, (ushort)c.T0);
                            mem.WriteU16(c.S3 + 32u, (ushort)c.V0);
                            mem.WriteU16(c.S3 + 44u, (ushort)c.V1);
                            c.V0 = mem.ReadU16(c.A0 + 6u);
                            c.V1 = c.V0 - 16u;
                            c.V0 = c.V0 + 40u;
                            mem.WriteU16(c.S3 + 10u, (ushort)c.V1);
                            mem.WriteU16(c.S3 + 22u, (ushort)c.V1);
                            mem.WriteU16(c.S3 + 34u, (ushort)c.V0);
                            mem.WriteU16(c.S3 + 46u, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.A0 + 36u);
                            c.S4 = c.S4 + 1u;
                            c.V0 = c.V0 + 1u;
                            mem.WriteU16(c.S3 + 38u, (ushort)c.V0);
                            c.V0 = (int)c.S4 < 3 ? 1u : 0u;
                            c.S3 = mem.ReadU32(c.S3);
                        } while (c.V0 != 0u);
                        // The node after the third is stored at record offset 144, and the
                        // projection tail starts its eight-node walk there rather than at offset
                        // 124.
                        mem.WriteU32(c.A0 + 144u, c.S3);
                        // Every remaining node up to the null link gets fixed values. Bytes 12/36
                        // = 226 and 24/48 = 236. Bytes 4-6 = 64 are copied as a word into +16, +28
                        // and +40. Bytes 13, 25, 37 and 49 = 208, +14 = 544, +26 = 20, +50 = 55,
                        // and +38 = record offset 36 plus 2. If offset 144 is 0, this loop is
                        // skipped.
                        if (c.S3 != 0u)
                        {
                            c.T4 = 20u;
                            c.T3 = 544u;
                            c.T2 = 226u;
                            c.T1 = 236u;
                            c.A3 = 208u;
                            c.T0 = 64u;
                            do
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                mem.WriteU8(c.S3 + 12u, (byte)c.T2);
                                c.V0 = mem.ReadU8(c.S3 + 12u);
                                mem.WriteU8(c.S3 + 24u, (byte)c.T1);
                                c.V1 = mem.ReadU8(c.S3 + 24u);
                                mem.WriteU8(c.S3 + 6u, (byte)c.T0);
                                mem.WriteU8(c.S3 + 5u, (byte)c.T0);
                                mem.WriteU8(c.S3 + 4u, (byte)c.T0);
                                c.A0 = mem.ReadU32(c.S3 + 4u);
                                c.A1 = mem.ReadU32(c.S3 + 4u);
                                c.A2 = mem.ReadU32(c.S3 + 4u);
                                mem.WriteU8(c.S3 + 13u, (byte)c.A3);
                                mem.WriteU8(c.S3 + 25u, (byte)c.A3);
                                mem.WriteU8(c.S3 + 37u, (byte)c.A3);
                                mem.WriteU8(c.S3 + 49u, (byte)c.A3);
                                mem.WriteU8(c.S3 + 36u, (byte)c.V0);
                                mem.WriteU8(c.S3 + 48u, (byte)c.V1);
                                mem.WriteU32(c.S3 + 16u, c.A0);
                                mem.WriteU32(c.S3 + 28u, c.A1);
                                mem.WriteU32(c.S3 + 40u, c.A2);
                                c.V0 = 2147942400u;
                                c.V0 = mem.ReadU32(c.V0 - 15432u);
                                mem.WriteU16(c.S3 + 26u, (ushort)c.T4);
                                mem.WriteU16(c.S3 + 14u, (ushort)c.T3);
                                c.V1 = mem.ReadU16(c.V0 + 36u);
                                c.V0 = 55u;
                                mem.WriteU16(c.S3 + 50u, (ushort)c.V0);
                                c.V1 = c.V1 + 2u;
                                mem.WriteU16(c.S3 + 38u, (ushort)c.V1);
                                c.S3 = mem.ReadU32(c.S3);
                            } while (c.S3 != 0u);
                        }
                        // Sets starting values for the later cases and the tail. Byte 134 = 32,
                        // and halfwords 136 and 138 = 0, feed the projection. Byte 140 = 0
                        // restarts the shared counter, and byte 108 = 128 is the countdown used by
                        // case 2149392728. Bit 3 is set in record byte 25.
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        c.V0 = 32u;
                        mem.WriteU8(c.V1 + 134u, (byte)c.V0);
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 - 15432u);
                        mem.WriteU8(c.V0 + 140u, 0);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        mem.WriteU16(c.V0 + 138u, 0);
                        mem.WriteU16(c.V0 + 136u, 0);
                        c.V0 = mem.ReadU8(c.V1 + 25u);
                        c.V0 = c.V0 | 8u;
                        mem.WriteU8(c.V1 + 25u, (byte)c.V0);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        c.V0 = 128u;
                        mem.WriteU8(c.V1 + 108u, (byte)c.V0);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        advanceStep = true;
                        break;

                    // Runs once per call. It raises node 1's bytes 4-6 by 2, copies that word to
                    // +16, +28 and +40, and lowers record byte 108 by 2 (adding 254 wraps modulo
                    // 256). From 128 the byte reaches 0 after 64 calls; by then node 1's byte 4,
                    // which case 2149391884 left at 0, has reached 128.
                    case 2149392728u:
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 - 15432u);
                        c.S3 = mem.ReadU32(c.V0 + 124u);
                        c.V0 = mem.ReadU8(c.S3 + 4u);
                        c.V0 = c.V0 + 2u;
                        mem.WriteU8(c.S3 + 4u, (byte)c.V0);
                        mem.WriteU8(c.S3 + 6u, (byte)c.V0);
                        mem.WriteU8(c.S3 + 5u, (byte)c.V0);
                        c.V0 = mem.ReadU32(c.S3 + 4u);
                        c.V1 = mem.ReadU32(c.S3 + 4u);
                        c.A0 = mem.ReadU32(c.S3 + 4u);
                        mem.WriteU32(c.S3 + 16u, c.V0);
                        mem.WriteU32(c.S3 + 28u, c.V1);
                        mem.WriteU32(c.S3 + 40u, c.A0);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        c.V0 = mem.ReadU8(c.V1 + 108u);
                        c.V0 = c.V0 + 254u;
                        mem.WriteU8(c.V1 + 108u, (byte)c.V0);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        c.V0 = mem.ReadU8(c.V1 + 108u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 6u;
                            break;
                        }
                        // On the call where byte 108 lands on 0, record offset 86 is cleared and
                        // node 1's +50 becomes 6. Byte 141 rises from 0 to 1, which lets the
                        // projection tail run, and the routine at 2149360156 is called with A0 =
                        // 1632 before the step advances.
                        c.V0 = 6u;
                        mem.WriteU16(c.V1 + 86u, 0);
                        mem.WriteU16(c.S3 + 50u, (ushort)c.V0);
                        c.V0 = mem.ReadU8(c.V1 + 141u);
                        c.A0 = 1632u;
                        c.V0 = c.V0 + 1u;
                        mem.WriteU8(c.V1 + 141u, (byte)c.V0);
                        c.RA = 2149392880u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149360156u);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        advanceStep = true;
                        break;

                    // Changes nothing and advances, so this step lasts exactly one call.
                    case 2149392896u:
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        advanceStep = true;
                        break;

                    // Acts only when the low three bits of the global word at 2147745792 - 13928
                    // are zero; on other calls this case leaves everything unchanged, and only the
                    // tail does work.
                    case 2149392912u:
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 13928u);
                        c.V0 = c.V0 & 7u;
                        if (c.V0 != 0u) { break; }
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 - 15432u);
                        c.V1 = mem.ReadU16(c.V0 + 20u);
                        c.S3 = mem.ReadU32(c.V0 + 124u);
                        // In node 1, bytes 12 and 24 move by one in opposite directions: with the
                        // flag at record offset 20 set, 12 goes down and 24 goes up, wrapping as
                        // bytes. They are mirrored into 36 and 48, and halfword 8 rises by 1 while
                        // 20 falls by 1, mirrored into 32 and 44.
                        if (c.V1 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 12u);
                            c.V1 = mem.ReadU8(c.S3 + 24u);
                            c.V0 = c.V0 - 1u;
                            c.V1 = c.V1 + 1u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.S3 + 12u);
                            c.V1 = mem.ReadU8(c.S3 + 24u);
                            c.V0 = c.V0 + 1u;
                            c.V1 = c.V1 - 1u;
                        }
                        mem.WriteU8(c.S3 + 12u, (byte)c.V0);
                        mem.WriteU8(c.S3 + 24u, (byte)c.V1);
                        c.V0 = mem.ReadU8(c.S3 + 24u);
                        c.A0 = mem.ReadU8(c.S3 + 12u);
                        c.V1 = mem.ReadU16(c.S3 + 8u);
                        mem.WriteU8(c.S3 + 48u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 20u);
                        mem.WriteU8(c.S3 + 36u, (byte)c.A0);
                        c.A0 = 2147942400u;
                        c.A0 = mem.ReadU32(c.A0 - 15432u);
                        c.V1 = c.V1 + 1u;
                        mem.WriteU16(c.S3 + 8u, (ushort)c.V1);
                        mem.WriteU16(c.S3 + 32u, (ushort)c.V1);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                        mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.A0 + 20u);
                        // Node 2, reached through node 1's link, moves its byte 24 the same way as
                        // node 1's byte 12 and mirrors it into 48. Its halfword 20 rises by 1
                        // (mirrored into 44), halfword 10 drops by 3 and halfword 34 by 1.
                        c.S3 = mem.ReadU32(c.S3);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 24u);
                            c.V0 = c.V0 - 1u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.S3 + 24u);
                            c.V0 = c.V0 + 1u;
                        }
                        mem.WriteU8(c.S3 + 24u, (byte)c.V0);
                        c.A0 = mem.ReadU8(c.S3 + 24u);
                        c.V0 = mem.ReadU16(c.S3 + 20u);
                        c.V1 = mem.ReadU16(c.S3 + 10u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                        mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 34u);
                        c.V1 = c.V1 - 3u;
                        mem.WriteU8(c.S3 + 48u, (byte)c.A0);
                        mem.WriteU16(c.S3 + 10u, (ushort)c.V1);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S3 + 34u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.V1 + 20u);
                        // Node 3 moves its byte 12 up when the flag is set and down otherwise,
                        // mirrored into 36. Halfword 8 falls by 1 (mirrored into 32), halfword 22
                        // drops by 3 and halfword 46 by 1.
                        c.S3 = mem.ReadU32(c.S3);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 12u);
                            c.V0 = c.V0 + 1u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.S3 + 12u);
                            c.V0 = c.V0 - 1u;
                        }
                        mem.WriteU8(c.S3 + 12u, (byte)c.V0);
                        c.A0 = mem.ReadU8(c.S3 + 12u);
                        c.V0 = mem.ReadU16(c.S3 + 8u);
                        c.V1 = mem.ReadU16(c.S3 + 22u);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S3 + 8u, (ushort)c.V0);
                        mem.WriteU16(c.S3 + 32u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 46u);
                        c.V1 = c.V1 - 3u;
                        mem.WriteU8(c.S3 + 36u, (byte)c.A0);
                        mem.WriteU16(c.S3 + 22u, (ushort)c.V1);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S3 + 46u, (ushort)c.V0);
                        // Byte 140 is not cleared here, and this case advances once the count
                        // reaches 6. The 2149393304, 2149393756 and 2149394024 cases test the same
                        // byte against 21, 25 and 65, and only case 2149391884 and the teardown in
                        // the tail reset it.
                        c.V0 = mem.ReadU8(c.V1 + 140u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU8(c.V1 + 140u, (byte)c.V0);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        c.V0 = mem.ReadU8(c.V1 + 140u);
                        c.V0 = c.V0 < 6u ? 1u : 0u;
                        advanceStep = c.V0 == 0u;
                        break;

                    // Gated on the low two bits of the global word. Node 1 changes exactly as in
                    // case 2149392912.
                    case 2149393304u:
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 13928u);
                        c.V0 = c.V0 & 3u;
                        if (c.V0 != 0u) { break; }
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 - 15432u);
                        c.V1 = mem.ReadU16(c.V0 + 20u);
                        c.S3 = mem.ReadU32(c.V0 + 124u);
                        if (c.V1 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 12u);
                            c.V1 = mem.ReadU8(c.S3 + 24u);
                            c.V0 = c.V0 - 1u;
                            c.V1 = c.V1 + 1u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.S3 + 12u);
                            c.V1 = mem.ReadU8(c.S3 + 24u);
                            c.V0 = c.V0 + 1u;
                            c.V1 = c.V1 - 1u;
                        }
                        mem.WriteU8(c.S3 + 12u, (byte)c.V0);
                        mem.WriteU8(c.S3 + 24u, (byte)c.V1);
                        c.V0 = mem.ReadU8(c.S3 + 24u);
                        c.A0 = mem.ReadU8(c.S3 + 12u);
                        c.V1 = mem.ReadU16(c.S3 + 8u);
                        mem.WriteU8(c.S3 + 48u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 20u);
                        mem.WriteU8(c.S3 + 36u, (byte)c.A0);
                        c.A0 = 2147942400u;
                        c.A0 = mem.ReadU32(c.A0 - 15432u);
                        c.V1 = c.V1 + 1u;
                        mem.WriteU16(c.S3 + 8u, (ushort)c.V1);
                        mem.WriteU16(c.S3 + 32u, (ushort)c.V1);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                        mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.A0 + 20u);
                        c.S3 = mem.ReadU32(c.S3);
                        // Node 2 moves bytes 12 and 24 together, down when the record's offset 20
                        // flag is set and up otherwise, mirrored into 36 and 48. Halfwords 8 and
                        // 20 both rise by 1, mirrored into 32 and 44.
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 12u);
                            c.V1 = mem.ReadU8(c.S3 + 24u);
                            c.V0 = c.V0 - 1u;
                            c.V1 = c.V1 - 1u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.S3 + 12u);
                            c.V1 = mem.ReadU8(c.S3 + 24u);
                            c.V0 = c.V0 + 1u;
                            c.V1 = c.V1 + 1u;
                        }
                        mem.WriteU8(c.S3 + 12u, (byte)c.V0);
                        mem.WriteU8(c.S3 + 24u, (byte)c.V1);
                        c.V0 = mem.ReadU8(c.S3 + 24u);
                        c.A0 = mem.ReadU8(c.S3 + 12u);
                        c.V1 = mem.ReadU16(c.S3 + 8u);
                        mem.WriteU8(c.S3 + 48u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 20u);
                        mem.WriteU8(c.S3 + 36u, (byte)c.A0);
                        c.A0 = 2147942400u;
                        c.A0 = mem.ReadU32(c.A0 - 15432u);
                        c.V1 = c.V1 + 1u;
                        mem.WriteU16(c.S3 + 8u, (ushort)c.V1);
                        mem.WriteU16(c.S3 + 32u, (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                        mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.A0 + 20u);
                        c.S3 = mem.ReadU32(c.S3);
                        // Node 3 goes the other way. Bytes 24 and 12 both move up when the flag is
                        // set and down when it is clear, and halfwords 8 and 20 both fall by 1.
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 24u);
                            c.V1 = mem.ReadU8(c.S3 + 12u);
                            c.V0 = c.V0 + 1u;
                            c.V1 = c.V1 + 1u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.S3 + 24u);
                            c.V1 = mem.ReadU8(c.S3 + 12u);
                            c.V0 = c.V0 - 1u;
                            c.V1 = c.V1 - 1u;
                        }
                        mem.WriteU8(c.S3 + 24u, (byte)c.V0);
                        mem.WriteU8(c.S3 + 12u, (byte)c.V1);
                        c.V0 = mem.ReadU8(c.S3 + 12u);
                        c.A0 = mem.ReadU8(c.S3 + 24u);
                        c.V1 = mem.ReadU16(c.S3 + 8u);
                        mem.WriteU8(c.S3 + 36u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 20u);
                        mem.WriteU8(c.S3 + 48u, (byte)c.A0);
                        c.A0 = 2147942400u;
                        c.A0 = mem.ReadU32(c.A0 - 15432u);
                        c.V1 = c.V1 - 1u;
                        mem.WriteU16(c.S3 + 8u, (ushort)c.V1);
                        mem.WriteU16(c.S3 + 32u, (ushort)c.V1);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                        mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
                        c.V0 = mem.ReadU8(c.A0 + 140u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU8(c.A0 + 140u, (byte)c.V0);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        c.V0 = mem.ReadU8(c.V1 + 140u);
                        // Advances once byte 140 reaches 21 and sets byte 141 to 2. While byte 141
                        // equals 2, the tail adds an extra 8 per call to the halfword at offset
                        // 136.
                        c.V0 = c.V0 < 21u ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 2u;
                            break;
                        }
                        c.V0 = 2u;
                        mem.WriteU8(c.V1 + 141u, (byte)c.V0);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        advanceStep = true;
                        break;

                    // Gated on the low bit of the global word, and starts at node 2 rather than
                    // node 1. Node 2's byte 12 moves (down when the flag is set) and its halfword
                    // 8 rises by 1. Node 3's byte 24 moves the opposite way and its halfword 20
                    // falls by 1. Each change is mirrored into the paired offsets 36/32 and 48/44.
                    case 2149393756u:
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 13928u);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 != 0u) { break; }
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 - 15432u);
                        c.S3 = mem.ReadU32(c.V0 + 124u);
                        c.V0 = mem.ReadU16(c.V0 + 20u);
                        c.S3 = mem.ReadU32(c.S3);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 12u);
                            c.V0 = c.V0 - 1u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.S3 + 12u);
                            c.V0 = c.V0 + 1u;
                        }
                        mem.WriteU8(c.S3 + 12u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S3 + 12u);
                        mem.WriteU8(c.S3 + 36u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 8u);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S3 + 8u, (ushort)c.V0);
                        mem.WriteU16(c.S3 + 32u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.V1 + 20u);
                        c.S3 = mem.ReadU32(c.S3);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 24u);
                            c.V0 = c.V0 + 1u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.S3 + 24u);
                            c.V0 = c.V0 - 1u;
                        }
                        mem.WriteU8(c.S3 + 24u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S3 + 24u);
                        mem.WriteU8(c.S3 + 48u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 20u);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                        mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
                        c.V0 = mem.ReadU8(c.V1 + 140u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU8(c.V1 + 140u, (byte)c.V0);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        c.V0 = mem.ReadU8(c.V1 + 140u);
                        // Advances once byte 140 reaches 25.
                        c.V0 = c.V0 < 25u ? 1u : 0u;
                        advanceStep = c.V0 == 0u;
                        break;

                    // Walks the whole list from node 1 on every call, with no gating by the global
                    // word.
                    case 2149394024u:
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 - 15432u);
                        c.S3 = mem.ReadU32(c.V0 + 124u);
                        if (c.S3 != 0u)
                        {
                            do
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                // Each node's byte 31 is a divisor for the global word, and when
                                // the remainder is 0, halfword 10 drops by 1. A node with byte 31
                                // = 4 therefore moves once per four values of that word. A divisor
                                // of 0 calls Bios.Break instead of dividing.
                                c.V0 = mem.ReadU8(c.S3 + 31u);
                                c.V1 = 2147745792u;
                                c.V1 = mem.ReadU32(c.V1 - 13928u);
                                if (c.V0 != 0u)
                                {
                                    c.LO = c.V1 / c.V0;
                                    c.HI = c.V1 % c.V0;
                                }
                                if (c.V0 == 0u) { Bios.Break(c, m); }
                                c.V0 = c.HI;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = mem.ReadU16(c.S3 + 10u);
                                    c.V0 = c.V0 - 1u;
                                    mem.WriteU16(c.S3 + 10u, (ushort)c.V0);
                                }
                                // Bytes 4, 5 and 6 each drop by 2 modulo 256, through the same
                                // add-254 trick used for byte 108.
                                c.V0 = mem.ReadU8(c.S3 + 4u);
                                c.V1 = mem.ReadU8(c.S3 + 6u);
                                c.V0 = c.V0 + 254u;
                                mem.WriteU8(c.S3 + 4u, (byte)c.V0);
                                c.V0 = mem.ReadU8(c.S3 + 5u);
                                c.V1 = c.V1 + 254u;
                                mem.WriteU8(c.S3 + 6u, (byte)c.V1);
                                c.V0 = c.V0 + 254u;
                                mem.WriteU8(c.S3 + 5u, (byte)c.V0);
                                c.S3 = mem.ReadU32(c.S3);
                            } while (c.S3 != 0u);
                            c.V0 = 2147942400u;
                            c.V0 = mem.ReadU32(c.V0 - 15432u);
                        }
                        // Byte 140 rises every call, but the test uses its old value, so finished
                        // becomes true on the call where it was already 65 or more. An empty list
                        // (offset 124 = 0) skips the walk; V0 still holds the record pointer
                        // loaded above.
                        c.V1 = mem.ReadU8(c.V0 + 140u);
                        c.A0 = c.V1 + 1u;
                        c.V1 = c.V1 < 65u ? 1u : 0u;
                        mem.WriteU8(c.V0 + 140u, (byte)c.A0);
                        finished = c.V1 == 0u;
                        break;

                    // Changes nothing and leaves finished false, so only the tail can do work on
                    // such a call.
                    case 2149394212u:
                        break;

                    // A table word that matches no case label is called as an indirect target with
                    // the current registers. The method then returns at once, without the step
                    // advance or the tail.
                    default:
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
                // V1 must hold the record pointer here, which each case that sets advanceStep
                // arranges just before it breaks.
                if (advanceStep)
                {
                    c.V0 = mem.ReadU16(c.V1 + 46u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.V1 + 46u, (ushort)c.V0);
                }
            }
            // V0 = 1 when a case reported completion: either a -1 index in case 2149391884, or
            // byte 140 already at 65 in case 2149394024. Otherwise V0 is 0 after the tail.
            if (finished)
            {
                c.V0 = 1u;
            }
            else
            {
                // The projection tail runs only while record byte 141 is nonzero. Case 2149392728
                // sets it to 1, case 2149393304 sets it to 2, and case 2149391884 and the teardown
                // below clear it.
                c.A1 = 2147942400u;
                c.A1 = mem.ReadU32(c.A1 - 15432u);
                c.V0 = mem.ReadU8(c.A1 + 141u);
                c.S4 = 0u;
                if (c.V0 != 0u)
                {
                    // Register roles in the eight-node loop: S3 is the current node, starting at
                    // record offset 144, and S2 is the node processed before it (the first node is
                    // its own predecessor). S4 counts 0-7 and S5 is the matrix at SP+56, while FP
                    // and S7 point at the two extra result words that RotTransPers writes.
                    c.S3 = mem.ReadU32(c.A1 + 144u);
                    c.S5 = c.SP + 56u;
                    c.FP = c.SP + 128u;
                    c.S7 = c.SP + 132u;
                    c.S2 = c.S3;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 - 15432u);
                        // The halfword at offset 136 is read as signed. While it is below 92, each
                        // node's bytes 37 and 49 rise by 1 per call, wrapping at 256.
                        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 136u);
                        c.V0 = (int)c.V0 < 92 ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 37u);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU8(c.S3 + 37u, (byte)c.V0);
                            mem.WriteU8(c.S3 + 49u, (byte)c.V0);
                        }
                        // Tests the global word G for divisibility by 3 without dividing.
                        // 2863267840 | 43691 is 0xAAAAAAAB, about 2^33/3, so the high word of G *
                        // 0xAAAAAAAB shifted right once is G/3 rounded down. For G = 9 the high
                        // word is 6, giving 3, and 3*3 = 9 matches; for G = 10 it is also 6,
                        // giving 9, which does not. On a match, bytes 12 and 24 swap and are
                        // mirrored into 36 and 48.
                        c.V0 = 2863267840u;
                        c.A0 = 2147745792u;
                        c.A0 = mem.ReadU32(c.A0 - 13928u);
                        c.V0 = c.V0 | 43691u;
                        ulong multiplier = (ulong)c.A0 * c.V0;
                        c.LO = unchecked((uint)multiplier);
                        c.HI = unchecked((uint)(multiplier >> 32));
                        c.V1 = c.HI;
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        if (c.A0 == c.V0)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 24u);
                            c.V1 = mem.ReadU8(c.S3 + 12u);
                            mem.WriteU8(c.S3 + 12u, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.S3 + 12u);
                            mem.WriteU8(c.S3 + 24u, (byte)c.V1);
                            c.V1 = mem.ReadU8(c.S3 + 24u);
                            mem.WriteU8(c.S3 + 36u, (byte)c.V0);
                            mem.WriteU8(c.S3 + 48u, (byte)c.V1);
                        }
                        // Builds this node's transform: screen distance 1024, a rotation from the
                        // angle vector at SP+32 = (0, S4*512 + halfword 138, 0), RotMatrixY by the
                        // same angle, and a translation of (0, 0, 1024) from SP+40. With the
                        // library's 4096 units per full turn, the eight nodes sit 512 units apart
                        // and cover one turn, and the whole chain turns as offset 138 gains 4
                        // after the loop.
                        c.A0 = 1024u;
                        c.RA = 2149394396u;
                        SoTN_main.SetGeomScreen(c, m);
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 11812u;
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 - 15432u);
                        c.A1 = c.S5;
                        mem.WriteU16(c.SP + 32u, 0);
                        c.V1 = mem.ReadU16(c.V0 + 138u);
                        c.V0 = c.S4 << 9;
                        mem.WriteU16(c.SP + 36u, 0);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.SP + 34u, (ushort)c.V0);
                        c.RA = 2149394444u;
                        SoTN_main.RotMatrix(c, m);
                        c.A0 = (uint)(short)mem.ReadU16(c.SP + 34u);
                        c.A1 = c.S5;
                        c.RA = 2149394456u;
                        SoTN_main.RotMatrixY(c, m);
                        c.A0 = c.S5;
                        c.RA = 2149394464u;
                        SoTN_main.SetRotMatrix(c, m);
                        c.A0 = c.S5;
                        c.A1 = c.SP + 40u;
                        c.V0 = 1024u;
                        mem.WriteU32(c.SP + 40u, 0u);
                        mem.WriteU32(c.SP + 44u, 0u);
                        mem.WriteU32(c.SP + 48u, c.V0);
                        c.RA = 2149394492u;
                        SoTN_main.TransMatrix(c, m);
                        c.A0 = c.S5;
                        c.RA = 2149394500u;
                        SoTN_main.SetTransMatrix(c, m);
                        c.A0 = 32u;
                        c.A1 = 32u;
                        c.A2 = 32u;
                        c.RA = 2149394516u;
                        SoTN_main.SetBackColor(c, m);
                        // Lighting uses back colour (32, 32, 32) and a colour vector at SP+120 of
                        // 128, 96, 96, with node byte 7 as its fourth byte. The colour matrix
                        // comes from 2149056512 + 11764, and the light matrix is built by
                        // RotMatrix from the same SP+32 angle vector into SP+88.
                        c.A0 = c.SP + 32u;
                        c.V0 = 128u;
                        mem.WriteU8(c.SP + 120u, (byte)c.V0);
                        c.V0 = 96u;
                        c.S0 = c.SP + 88u;
                        mem.WriteU8(c.SP + 121u, (byte)c.V0);
                        mem.WriteU8(c.SP + 122u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S3 + 7u);
                        c.A1 = c.S0;
                        mem.WriteU8(c.SP + 123u, (byte)c.V0);
                        c.RA = 2149394560u;
                        SoTN_main.RotMatrix(c, m);
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 11764u;
                        c.RA = 2149394576u;
                        SoTN_main.SetColorMatrix(c, m);
                        c.A0 = c.S0;
                        c.RA = 2149394584u;
                        SoTN_main.SetLightMatrix(c, m);
                        // S6 = record offset 2 minus 5 when the side flag at offset 20 is set, and
                        // plus 8 otherwise. It becomes the X screen offset here and the centre for
                        // new nodes in the teardown.
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        c.V0 = mem.ReadU16(c.V1 + 20u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU16(c.V1 + 2u);
                            c.S6 = c.V0 - 5u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.V1 + 2u);
                            c.S6 = c.V0 + 8u;
                        }
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 - 15432u);
                        // Both offsets are passed sign-extended from 16 bits. The Y value, record
                        // offset 6 plus 41, is also saved at SP+136 for the teardown.
                        c.A0 = c.S6 << 16;
                        c.V0 = mem.ReadU16(c.V0 + 6u);
                        c.A0 = unchecked((uint)((int)c.A0 >> 16));
                        c.V0 = c.V0 + 41u;
                        c.A1 = c.V0 << 16;
                        c.A1 = unchecked((uint)((int)c.A1 >> 16));
                        mem.WriteU16(c.SP + 136u, (ushort)c.V0);
                        c.RA = 2149394676u;
                        SoTN_main.SetGeomOffset(c, m);
                        // Sets up two local points: SP+16 = (0, 0, -byte134) and SP+24 = (0,
                        // -halfword136, -byte134). With byte 134 = 32 and halfword 136 = 50 they
                        // are (0, 0, -32) and (0, -50, -32), so the second point moves away from
                        // the first along Y as offset 136 grows.
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        mem.WriteU16(c.SP + 16u, 0);
                        mem.WriteU16(c.SP + 18u, 0);
                        c.V0 = mem.ReadU8(c.V1 + 134u);
                        mem.WriteU16(c.SP + 24u, 0);
                        c.V0 = 0u - c.V0;
                        mem.WriteU16(c.SP + 20u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.V1 + 136u);
                        c.V0 = 0u - c.V0;
                        mem.WriteU16(c.SP + 26u, (ushort)c.V0);
                        c.V0 = mem.ReadU8(c.V1 + 134u);
                        c.V0 = 0u - c.V0;
                        mem.WriteU16(c.SP + 28u, (ushort)c.V0);
                        // Before projecting, the current node takes its predecessor's outputs:
                        // halfwords 20/22 → 8/10, 44/46 → 32/34, bytes 16-18 → 4-6 and bytes 40-42
                        // → 28-30. Each node therefore pairs its new points with the previous
                        // node's. On the first iteration the node copies its own fields.
                        c.V0 = mem.ReadU16(c.S2 + 20u);
                        mem.WriteU16(c.S3 + 8u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 22u);
                        mem.WriteU16(c.S3 + 10u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 44u);
                        mem.WriteU16(c.S3 + 32u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 46u);
                        mem.WriteU16(c.S3 + 34u, (ushort)c.V0);
                        c.V0 = mem.ReadU8(c.S2 + 16u);
                        mem.WriteU8(c.S3 + 4u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S2 + 17u);
                        c.S4 = c.S4 + 1u;
                        mem.WriteU8(c.S3 + 5u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S2 + 18u);
                        c.A0 = c.SP + 16u;
                        mem.WriteU8(c.S3 + 6u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S2 + 40u);
                        c.A1 = c.S3 + 44u;
                        mem.WriteU8(c.S3 + 28u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S2 + 41u);
                        c.A2 = c.FP;
                        mem.WriteU8(c.S3 + 29u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S2 + 42u);
                        c.A3 = c.S7;
                        mem.WriteU8(c.S3 + 30u, (byte)c.V0);
                        c.RA = 2149394864u;
                        // The first point is projected into node offset 44 and the second into
                        // offset 20, and the two return values are summed below.
                        SoTN_main.RotTransPers(c, m);
                        c.A0 = c.SP + 24u;
                        c.A1 = c.S3 + 20u;
                        c.A2 = c.FP;
                        c.A3 = c.S7;
                        c.S0 = c.V0;
                        c.RA = 2149394888u;
                        SoTN_main.RotTransPers(c, m);
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 11796u;
                        c.S2 = c.SP + 120u;
                        c.A1 = c.S2;
                        c.A2 = c.S3 + 40u;
                        // Averages the two returned values, rounding toward zero: the sum is
                        // sign-extended from 16 bits, and its sign bit is added before the
                        // arithmetic shift. A sum of 301 gives 150, and -301 gives (-301 + 1) >> 1
                        // = -150.
                        c.S0 = c.S0 + c.V0;
                        c.S0 = c.S0 << 16;
                        c.S1 = unchecked((uint)((int)c.S0 >> 16));
                        c.S0 = c.S0 >> 31;
                        c.S1 = c.S1 + c.S0;
                        c.S1 = unchecked((uint)((int)c.S1 >> 1));
                        c.RA = 2149394936u;
                        // NormalColorCol fills node offset 40 from the vector at 2149056512 +
                        // 11796 and node offset 16 from the one at + 11804, both using the colour
                        // vector at SP+120.
                        SoTN_main.NormalColorCol(c, m);
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 11804u;
                        c.A1 = c.S2;
                        c.A2 = c.S3 + 16u;
                        c.RA = 2149394956u;
                        SoTN_main.NormalColorCol(c, m);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        c.S2 = c.S3;
                        c.V0 = mem.ReadU16(c.V1 + 36u);
                        // Halfword 38 = record offset 36 minus (average - 257). With an average of
                        // 300 and offset 36 = 100, that is 100 - 43 = 57.
                        c.S1 = c.S1 - 257u;
                        c.V0 = c.V0 - c.S1;
                        mem.WriteU16(c.S3 + 38u, (ushort)c.V0);
                        // S4 was already incremented, so the loop handles exactly eight nodes by
                        // following the links.
                        c.V0 = (int)c.S4 < 8 ? 1u : 0u;
                        c.S3 = mem.ReadU32(c.S3);
                    } while (c.V0 != 0u);
                    // After the loop, the node at record offset 144 receives the eighth node's
                    // outputs in the same field mapping, so the first node's 8/10 and 32/34 pair
                    // with the last node's points.
                    c.S3 = mem.ReadU32(c.V1 + 144u);
                    c.V0 = mem.ReadU16(c.S2 + 20u);
                    mem.WriteU16(c.S3 + 8u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 22u);
                    mem.WriteU16(c.S3 + 10u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 44u);
                    mem.WriteU16(c.S3 + 32u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 46u);
                    mem.WriteU16(c.S3 + 34u, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.S2 + 16u);
                    mem.WriteU8(c.S3 + 4u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S2 + 17u);
                    mem.WriteU8(c.S3 + 5u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S2 + 18u);
                    mem.WriteU8(c.S3 + 6u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S2 + 40u);
                    mem.WriteU8(c.S3 + 28u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S2 + 41u);
                    mem.WriteU8(c.S3 + 29u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S2 + 42u);
                    mem.WriteU8(c.S3 + 30u, (byte)c.V0);
                    c.A0 = 2147942400u;
                    c.A0 = mem.ReadU32(c.A0 - 15432u);
                    // Per-call motion: angle halfword 138 gains 4, and signed halfword 136 gains 2
                    // while it is below 104, which takes 52 calls from 0 without the extra 8.
                    // After that, whenever the global word's low two bits are 0, byte 134 drops by
                    // 1, and when it lands on 25 the step at offset 46 is advanced directly.
                    c.V0 = mem.ReadU16(c.A0 + 138u);
                    c.V1 = (uint)(short)mem.ReadU16(c.A0 + 136u);
                    c.V0 = c.V0 + 4u;
                    mem.WriteU16(c.A0 + 138u, (ushort)c.V0);
                    c.V0 = c.V1;
                    c.V1 = (int)c.V1 < 104 ? 1u : 0u;
                    c.V0 = c.V0 + 2u;
                    if (c.V1 != 0u)
                    {
                        mem.WriteU16(c.A0 + 136u, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 13928u);
                        c.V0 = c.V0 & 3u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU8(c.A0 + 134u);
                            c.V0 = c.V0 + 255u;
                            mem.WriteU8(c.A0 + 134u, (byte)c.V0);
                            c.A0 = 2147942400u;
                            c.A0 = mem.ReadU32(c.A0 - 15432u);
                            c.V1 = mem.ReadU8(c.A0 + 134u);
                            c.V0 = 25u;
                            if (c.V1 == c.V0)
                            {
                                c.V0 = mem.ReadU16(c.A0 + 46u);
                                c.V0 = c.V0 + 1u;
                                mem.WriteU16(c.A0 + 46u, (ushort)c.V0);
                            }
                        }
                    }
                    // While byte 141 is 2, halfword 136 gains another 8 per call, on top of the 2
                    // above when that applies.
                    c.A0 = 2147942400u;
                    c.A0 = mem.ReadU32(c.A0 - 15432u);
                    c.V1 = mem.ReadU8(c.A0 + 141u);
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = mem.ReadU16(c.A0 + 136u);
                        c.V0 = c.V0 + 8u;
                        mem.WriteU16(c.A0 + 136u, (ushort)c.V0);
                    }
                    // Teardown runs when byte 134 reaches 0. The routine stored at 2147745792 -
                    // 14412 gets the old index from offset 100. Then the routine at 2147745792 -
                    // 14408 is called with A0 = 1 and A1 = 20 for a new index, and a 16-bit -1
                    // means no new list.
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU32(c.V1 - 15432u);
                    c.V0 = mem.ReadU8(c.V1 + 134u);
                    if (c.V0 == 0u)
                    {
                        c.A0 = mem.ReadU32(c.V1 + 100u);
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14412u);
                        c.RA = 2149395356u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.A0 = 1u;
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14408u);
                        c.A1 = 20u;
                        c.RA = 2149395380u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A1 = unchecked((uint)((int)c.V0 >> 16));
                        c.V0 = uint.MaxValue;
                        if (c.A1 != c.V0)
                        {
                            // The new list starts at index*52 plus the same base, stored at
                            // offsets 100 and 124. Each node gets halfword 8 = S6 - 2 + (r & 3), a
                            // range of S6-2 to S6+1, and halfword 10 = saved Y + (r & 63) - 72, a
                            // range of Y-72 to Y-9. Each r is a fresh return from the routine at
                            // 2149325296; for example, S6 = 150 with r & 3 = 3 gives 151.
                            c.V0 = c.A1 << 1;
                            c.V0 = c.V0 + c.A1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936u;
                            c.V1 = c.V1 + 28652u;
                            c.A0 = 2147942400u;
                            c.A0 = mem.ReadU32(c.A0 - 15432u);
                            c.S3 = c.V0 + c.V1;
                            mem.WriteU32(c.A0 + 100u, c.A1);
                            mem.WriteU32(c.A0 + 124u, c.S3);
                            if (c.S3 != 0u)
                            {
                                c.S0 = 1u;
                                do
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.RA = 2149395460u;
                                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296u);
                                    c.V0 = c.V0 & 3u;
                                    c.V0 = c.S6 + c.V0;
                                    c.V0 = c.V0 - 2u;
                                    mem.WriteU16(c.S3 + 8u, (ushort)c.V0);
                                    c.RA = 2149395480u;
                                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296u);
                                    c.V0 = c.V0 & 63u;
                                    c.T5 = mem.ReadU16(c.SP + 136u);
                                    c.V0 = c.V0 - 72u;
                                    // Bytes 12 and 13 become 1, and bytes 4, 5 and 6 become 224,
                                    // 160 and 136. Offset 50 becomes 51 and halfword 38 becomes
                                    // record offset 36 plus 1.
                                    mem.WriteU8(c.S3 + 12u, (byte)c.S0);
                                    mem.WriteU8(c.S3 + 13u, (byte)c.S0);
                                    c.V0 = c.T5 + c.V0;
                                    mem.WriteU16(c.S3 + 10u, (ushort)c.V0);
                                    c.V0 = 224u;
                                    mem.WriteU8(c.S3 + 4u, (byte)c.V0);
                                    c.V0 = 136u;
                                    mem.WriteU8(c.S3 + 6u, (byte)c.V0);
                                    c.V0 = 160u;
                                    mem.WriteU8(c.S3 + 5u, (byte)c.V0);
                                    c.RA = 2149395536u;
                                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296u);
                                    c.V0 = c.V0 & 7u;
                                    c.V0 = c.V0 + 1u;
                                    // Byte 31 = (r & 7) + 1, which spans 1-8 and so is never 0.
                                    // Case 2149394024 divides the global word by it, so each
                                    // node's halfword 10 drops once per that many values of the
                                    // word.
                                    mem.WriteU8(c.S3 + 31u, (byte)c.V0);
                                    c.V0 = 2147942400u;
                                    c.V0 = mem.ReadU32(c.V0 - 15432u);
                                    c.V1 = mem.ReadU16(c.V0 + 36u);
                                    c.V0 = 51u;
                                    mem.WriteU16(c.S3 + 50u, (ushort)c.V0);
                                    c.V1 = c.V1 + 1u;
                                    mem.WriteU16(c.S3 + 38u, (ushort)c.V1);
                                    c.S3 = mem.ReadU32(c.S3);
                                } while (c.S3 != 0u);
                            }
                        }
                        // Whether or not a new list was obtained, bytes 141 and 140 are cleared
                        // and the step advances. With byte 141 at 0, the tail stays idle on later
                        // calls until a case sets it again.
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 - 15432u);
                        mem.WriteU8(c.V0 + 141u, 0);
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 - 15432u);
                        mem.WriteU8(c.V0 + 140u, 0);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        c.V0 = mem.ReadU16(c.V1 + 46u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.V1 + 46u, (ushort)c.V0);
                    }
                }
                c.V0 = 0u;
            }
            // Restores the ten saved registers and releases the 192-byte frame; V0 keeps the 1 or
            // 0 chosen above.
            c.RA = mem.ReadU32(c.SP + 188u);
            c.FP = mem.ReadU32(c.SP + 184u);
            c.S7 = mem.ReadU32(c.SP + 180u);
            c.S6 = mem.ReadU32(c.SP + 176u);
            c.S5 = mem.ReadU32(c.SP + 172u);
            c.S4 = mem.ReadU32(c.SP + 168u);
            c.S3 = mem.ReadU32(c.SP + 164u);
            c.S2 = mem.ReadU32(c.SP + 160u);
            c.S1 = mem.ReadU32(c.SP + 156u);
            c.S0 = mem.ReadU32(c.SP + 152u);
            c.SP = c.SP + 192u;
        }
    }
}
