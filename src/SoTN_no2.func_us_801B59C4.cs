/*
 * Advances one step of a state machine for the block passed in A0, whose first word points to a
 * record. The record's byte at offset 36 selects the step: values 0 to 4 read a word from a table,
 * and the switch runs the case whose constant matches that word, while values 5 and up go straight
 * to UnkPrimHelper_no2. The cases write fixed bytes and halfwords into the A0 block, update the
 * record's words at 12 and 16 and its halfwords at 26, 28 and 30, and write a new byte at 36 so
 * the next call takes a different step. Two cases call a routine through a pointer read from
 * memory, passing a stack buffer whose bit 0 decides what follows. Others mask the results of
 * calls to the routine at 2149287700. All CPU state lives in c and all data in m, and the
 * registers saved in the prologue are restored at the end on every path except the default case.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_no2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B59C4(CpuContext c, IMemory m)
        {
            // Type-cast the memory to a respective PlayStation memory object.
            var PSMemory = (PSMemory)m;

            // Function prologue.
            c.SP = c.SP - 104;
            // Reserves a 104-byte frame. Offsets 72 to 96 hold the saved S0 to S5 and RA, and the
            // area from SP+16 is the output buffer for the pointer calls in two cases.
            PSMemory.WriteU32(c.SP + 76, c.S1);
            // S1 keeps the incoming A0 block for the whole call. The cases re-read the record
            // pointer from S1+0 after their stores and calls instead of keeping it in a register.
            c.S1 = c.A0;
            PSMemory.WriteU32(c.SP + 96, (uint)(c.RA));
            PSMemory.WriteU32(c.SP + 92, c.S5);
            PSMemory.WriteU32(c.SP + 88, c.S4);
            PSMemory.WriteU32(c.SP + 84, c.S3);
            PSMemory.WriteU32(c.SP + 80, c.S2);
            PSMemory.WriteU32(c.SP + 72, c.S0);
            // The state byte at record offset 36 picks the step. Because the comparison is
            // unsigned, only 0 to 4 reach the table; any larger value skips the switch and goes to
            // UnkPrimHelper_no2 and the epilogue.
            c.V0 = PSMemory.ReadU32((uint)(c.S1 + 0));
            c.V1 = PSMemory.ReadU8((uint)(c.V0 + 36));
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            // Cleared only on the 2149276504 path after its item loop; every other route that
            // reaches the end calls UnkPrimHelper_no2.
            bool runPrimHelper = true;
            if(c.V0 == 0u)
            {
                // States 5 and above only leave the state times four in V0, matching the other
                // branch, before the helper call.
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // Table entries are four bytes wide from 2149253120 plus 11816, so state 3 reads
                // the word at 2149253120 + 11816 + 12. That word is compared against the case
                // constants rather than called, unless no case matches.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = PSMemory.ReadU32((uint)(c.At + 11816));
                switch (c.V0)
                {
                    // Case for 2149276188: fixed halfwords at 26 and 14 of the S1 block, byte
                    // pairs ordered by bits of the record's byte at 40, record words 12 and 16
                    // loaded from a table, and the state byte moved on.
                    case 2149276188u:
                        c.V1 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V0 = 15u;
                        PSMemory.WriteU16((uint)(c.S1 + 26), (ushort)(c.V0));
                        c.V0 = 51u;
                        PSMemory.WriteU16((uint)(c.S1 + 14), (ushort)(c.V0));
                        // Bit 0 of the record byte at 40 decides which of 168 and 184 goes to
                        // offsets 36 and 12 of the S1 block and which goes to 48 and 24. An odd
                        // byte gives 184 at 36 and 12 and 168 at 48 and 24.
                        c.V0 = PSMemory.ReadU8((uint)(c.V1 + 40));
                        c.V0 = c.V0 & 1u;
                        if(c.V0 == 0)
                        {
                            c.V0 = 168u;
                            PSMemory.WriteU8((uint)(c.S1 + 36), (byte)(c.V0));
                            PSMemory.WriteU8((uint)(c.S1 + 12), (byte)(c.V0));
                            c.V0 = 184u;
                        }
                        else
                        {
                            c.V0 = 184u;
                            PSMemory.WriteU8((uint)(c.S1 + 36), (byte)(c.V0));
                            PSMemory.WriteU8((uint)(c.S1 + 12), (byte)(c.V0));
                            c.V0 = 168u;
                        }
                        PSMemory.WriteU8((uint)(c.S1 + 48), (byte)(c.V0));
                        PSMemory.WriteU8((uint)(c.S1 + 24), (byte)(c.V0));
                        c.V0 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V0 = PSMemory.ReadU8((uint)(c.V0 + 40));
                        // The low two bits of that byte, read again, order the 200/216 pair.
                        // Values 0 and 1 put 200 at 25 and 13 and 216 at 49 and 37; values 2 and 3
                        // give the reverse.
                        c.V0 = c.V0 & 3u;
                        c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                        if(c.V0 == 0)
                        {
                            c.V0 = 216u;
                            PSMemory.WriteU8((uint)(c.S1 + 25), (byte)(c.V0));
                            PSMemory.WriteU8((uint)(c.S1 + 13), (byte)(c.V0));
                            c.V0 = 200u;
                        }
                        else
                        {
                            c.V0 = 200u;
                            PSMemory.WriteU8((uint)(c.S1 + 25), (byte)(c.V0));
                            PSMemory.WriteU8((uint)(c.S1 + 13), (byte)(c.V0));
                            c.V0 = 216u;
                        }
                        PSMemory.WriteU8((uint)(c.S1 + 49), (byte)(c.V0));
                        PSMemory.WriteU8((uint)(c.S1 + 37), (byte)(c.V0));
                        c.V1 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V0 = 104u;
                        PSMemory.WriteU16((uint)(c.S1 + 38), (ushort)(c.V0));
                        c.V0 = 2u;
                        PSMemory.WriteU16((uint)(c.S1 + 50), (ushort)(c.V0));
                        // Byte 40 of the record indexes an 8-byte table at 2149056512 + 3400. The
                        // first word goes to record offset 12 and the second, read from +3404, to
                        // offset 16; for byte 40 equal to 2 the words come from 3416 and 3420 past
                        // the base.
                        c.V0 = PSMemory.ReadU8((uint)(c.V1 + 40));
                        c.V0 = c.V0 << 3;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = PSMemory.ReadU32((uint)(c.At + 3400));
                        PSMemory.WriteU32((uint)(c.V1 + 12), (uint)(c.V0));
                        c.V1 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V0 = PSMemory.ReadU8((uint)(c.V1 + 40));
                        c.V0 = c.V0 << 3;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = PSMemory.ReadU32((uint)(c.At + 3404));
                        PSMemory.WriteU32((uint)(c.V1 + 16), (uint)(c.V0));
                        // Halfwords 28 and 30 both become 16, and the state byte becomes 1, which
                        // the next call uses to pick its table entry.
                        c.V1 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V0 = 16u;
                        PSMemory.WriteU16((uint)(c.V1 + 30), (ushort)(c.V0));
                        PSMemory.WriteU16((uint)(c.V1 + 28), (ushort)(c.V0));
                        c.V1 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V0 = 1u;
                        PSMemory.WriteU8((uint)(c.V1 + 36), (byte)(c.V0));
                        // Subtracting 8 and testing below 4 unsigned admits byte values 8 to 11
                        // only. A value of 10 gives 2 and passes, while 5 wraps to 4294967293 and
                        // fails.
                        c.V1 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V0 = PSMemory.ReadU8((uint)(c.V1 + 40));
                        c.V0 = c.V0 - 8u;
                        c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                        if(c.V0 == 0)
                        {
                            c.V0 = 8u;
                        }
                        else
                        {
                            // For bytes 8 to 11 both sizes drop to 8, and the state byte is
                            // overwritten with 4, replacing the 1 written above. V1 still holds
                            // the record pointer loaded before the test.
                            c.V0 = 8u;
                            Interrupts.Poll(c, m);
                            PSMemory.WriteU16((uint)(c.V1 + 30), (ushort)(c.V0));
                            PSMemory.WriteU16((uint)(c.V1 + 28), (ushort)(c.V0));
                            c.V1 = PSMemory.ReadU32((uint)(c.S1 + 0));
                            c.V0 = 4u;
                            PSMemory.WriteU8((uint)(c.V1 + 36), (byte)(c.V0));
                        }
                        break;

                    // Case for 2149276504: adds 2048 to record word 16, plus 4096 more when byte
                    // 40 is 12 or above. It then adds a per-byte table halfword to offset 26 and
                    // calls a routine through a pointer.
                    case 2149276504u:
                        c.V0 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V1 = PSMemory.ReadU32((uint)(c.V0 + 16));
                        c.V1 = c.V1 + 2048;
                        PSMemory.WriteU32((uint)(c.V0 + 16), (uint)(c.V1));
                        c.V1 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V0 = PSMemory.ReadU8((uint)(c.V1 + 40));
                        c.V0 = (uint)(c.V0 < 12u ? 1 : 0);
                        if(c.V0 != 0u)
                        {
                            c.A2 = c.SP + 16;
                        }
                        else
                        {
                            c.A2 = c.SP + 16;
                            c.V0 = PSMemory.ReadU32((uint)(c.V1 + 16));
                            c.V0 = c.V0 + 4096;
                            PSMemory.WriteU32((uint)(c.V1 + 16), (uint)(c.V0));
                        }
                        // The halfword table at 2149056512 + 3528 is indexed by byte 40 times two.
                        // For byte 40 of 5, the halfword at 3538 past the base is added to offset
                        // 26, with the sum wrapping within 16 bits.
                        c.A0 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V0 = PSMemory.ReadU8((uint)(c.A0 + 40));
                        c.V1 = PSMemory.ReadU16((uint)(c.A0 + 26));
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = PSMemory.ReadU16((uint)(c.At + 3528));
                        c.V1 = c.V1 + c.V0;
                        PSMemory.WriteU16((uint)(c.A0 + 26), (ushort)(c.V1));
                        // Sets up the pointer call. A0 is the sign-extended halfword at record
                        // offset 20, and A1 is the halfword at offset 10 plus 4, sign-extended
                        // from its low 16 bits. A2 is the stack buffer and A3 is zero. The target
                        // is read from 2147745792 - 14404 on every call, and S4, S5 and S0 keep
                        // the offset 10, offset 20 and offset 10 + 4 values across the call.
                        c.V0 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.A3 = 0u;
                        c.S4 = PSMemory.ReadU16((uint)(c.V0 + 10));
                        c.S5 = PSMemory.ReadU16((uint)(c.V0 + 20));
                        c.A0 = (uint)(int)(short)(PSMemory.ReadU16((uint)(c.V0 + 20)));
                        c.V0 = 2147745792u;
                        c.V0 = PSMemory.ReadU32((uint)(c.V0 - 14404));
                        c.S0 = c.S4 + 4;
                        c.A1 = c.S0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        // RA is loaded with the address following the call before each call, so
                        // the callee sees that value in RA.
                        c.RA = 2149276660;
                        Dispatcher.Call(c, m, c.V0);
                        // Bit 0 of the first buffer word decides the rest. When it is clear, the
                        // case ends with S3 zeroed and UnkPrimHelper_no2 still runs.
                        c.V0 = PSMemory.ReadU32((uint)(c.SP + 16));
                        c.V0 = c.V0 & 1u;
                        if(c.V0 == 0)
                        {
                            c.S3 = 0u;
                        }
                        else
                        {
                            // When bit 0 is set, S4 becomes the halfword at SP+40, 24 bytes into
                            // the buffer, plus the offset-10 value plus 4. S2 starts from the
                            // offset-20 value.
                            c.S3 = 0u;
                            c.V0 = PSMemory.ReadU16((uint)(c.SP + 40));
                            c.S2 = c.S5;
                            c.S4 = c.V0 + c.S0;
                            // Runs exactly three passes whether or not anything is found. S3
                            // counts 0 to 2, and the test after the increment ends the loop at 3.
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                // FindFirstUnkPrim2_no2 gets A1 = 2 and A0 = the word at offset
                                // 124 of the structure whose pointer is read from 2147942400 -
                                // 15432. Its V0 result is kept in S0, and a zero result skips the
                                // setup for that pass.
                                c.V0 = 2147942400u;
                                c.V0 = PSMemory.ReadU32((uint)(c.V0 - 15432));
                                c.A0 = PSMemory.ReadU32((uint)(c.V0 + 124));
                                c.A1 = 2u;
                                c.RA = 2149276716;
                                FindFirstUnkPrim2_no2(c, m);
                                c.S0 = c.V0;
                                if(c.S0 != 0)
                                {
                                    c.A0 = c.S0;
                                    c.RA = 2149276736;
                                    // Each item found goes to UnkPolyFunc2_no2 first. The record
                                    // behind its first word then gets state byte 2, and offset 10
                                    // is set to S4 - 8.
                                    UnkPolyFunc2_no2(c, m);
                                    c.V1 = PSMemory.ReadU32((uint)(c.S0 + 0));
                                    c.V0 = 2u;
                                    PSMemory.WriteU8((uint)(c.V1 + 36), (byte)(c.V0));
                                    c.V1 = PSMemory.ReadU32((uint)(c.S0 + 0));
                                    c.V0 = c.S4 - 8;
                                    PSMemory.WriteU16((uint)(c.V1 + 10), (ushort)(c.V0));
                                    c.V0 = PSMemory.ReadU32((uint)(c.S1 + 0));
                                    c.V0 = PSMemory.ReadU8((uint)(c.V0 + 40));
                                    c.V0 = (uint)(c.V0 < 12u ? 1 : 0);
                                    // When byte 40 is below 12, the items get offset 20 from S2,
                                    // which steps by 4: an offset-20 value of 100 gives 100, 104
                                    // and 108. At 12 or above, all get the unstepped S5 and state
                                    // byte 3.
                                    if(c.V0 != 0u)
                                    {
                                        c.V0 = PSMemory.ReadU32((uint)(c.S0 + 0));
                                        PSMemory.WriteU16((uint)(c.V0 + 20), (ushort)(c.S2));
                                    }
                                    else
                                    {
                                        c.V0 = PSMemory.ReadU32((uint)(c.S0 + 0));
                                        PSMemory.WriteU16((uint)(c.V0 + 20), (ushort)(c.S5));
                                        c.V1 = PSMemory.ReadU32((uint)(c.S0 + 0));
                                        c.V0 = 3u;
                                        PSMemory.WriteU8((uint)(c.V1 + 36), (byte)(c.V0));
                                    }
                                }
                                c.S3 = c.S3 + 1;
                                c.V0 = (uint)((int)c.S3 < 3 ? 1 : 0);
                                if(c.V0 == 0) break;
                                c.S2 = c.S2 + 4;
                            }
                            c.S2 = c.S2 + 4;
                            // After the loop, UnkPolyFunc0_no2 receives the S1 block, and
                            // runPrimHelper is cleared so UnkPrimHelper_no2 is not called on this
                            // path.
                            c.A0 = c.S1;
                            c.RA = 2149276848;
                            UnkPolyFunc0_no2(c, m);
                            runPrimHelper = false;
                        }
                        break;

                    // Case for 2149276856: fixed writes to the S1 block that do not depend on byte
                    // 40. Record words 12 and 16 and halfwords 28 and 30 are then filled from
                    // three calls to the routine at 2149287700, and the state byte becomes 4.
                    case 2149276856u:
                        c.V0 = 15u;
                        PSMemory.WriteU16((uint)(c.S1 + 26), (ushort)(c.V0));
                        c.V0 = 51u;
                        PSMemory.WriteU16((uint)(c.S1 + 14), (ushort)(c.V0));
                        c.V0 = 184u;
                        PSMemory.WriteU8((uint)(c.S1 + 36), (byte)(c.V0));
                        PSMemory.WriteU8((uint)(c.S1 + 12), (byte)(c.V0));
                        c.V0 = 200u;
                        PSMemory.WriteU8((uint)(c.S1 + 48), (byte)(c.V0));
                        PSMemory.WriteU8((uint)(c.S1 + 24), (byte)(c.V0));
                        PSMemory.WriteU8((uint)(c.S1 + 25), (byte)(c.V0));
                        PSMemory.WriteU8((uint)(c.S1 + 13), (byte)(c.V0));
                        c.V0 = 216u;
                        PSMemory.WriteU8((uint)(c.S1 + 49), (byte)(c.V0));
                        PSMemory.WriteU8((uint)(c.S1 + 37), (byte)(c.V0));
                        c.V0 = 106u;
                        PSMemory.WriteU16((uint)(c.S1 + 38), (ushort)(c.V0));
                        c.V0 = 2u;
                        PSMemory.WriteU16((uint)(c.S1 + 50), (ushort)(c.V0));
                        c.RA = 2149276936;
                        // The first result gives n = V0 & 7, and the code stores -(n*4 + n) << 11,
                        // which is -10240n. For n = 3 it stores -30720 at record offset 12.
                        Dispatcher.Call(c, m, 2149287700u);
                        c.V0 = c.V0 & 7u;
                        c.V0 = 0u - c.V0;
                        c.V1 = c.V0 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V1 = c.V1 << 11;
                        PSMemory.WriteU32((uint)(c.V0 + 12), (uint)(c.V1));
                        c.RA = 2149276968;
                        Dispatcher.Call(c, m, 2149287700u);
                        // The constant built from 4294836224 | 32768 is -98304 as a signed word.
                        // Subtracting (n & 7) << 13 gives -98304 - 8192n, so n = 2 stores -114688
                        // at offset 16.
                        c.V1 = 4294836224u;
                        c.V1 = c.V1 | 32768u;
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.V0 << 13;
                        c.A0 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V1 = c.V1 - c.V0;
                        PSMemory.WriteU32((uint)(c.A0 + 16), (uint)(c.V1));
                        c.RA = 2149277000;
                        // The third result keeps two bits, doubles them and sets bit 3, giving 8,
                        // 10, 12 or 14, which is written to both halfwords 28 and 30.
                        Dispatcher.Call(c, m, 2149287700u);
                        c.V0 = c.V0 & 3u;
                        c.V0 = c.V0 << 1;
                        c.V1 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V0 = c.V0 | 8u;
                        Interrupts.Poll(c, m);
                        PSMemory.WriteU16((uint)(c.V1 + 30), (ushort)(c.V0));
                        PSMemory.WriteU16((uint)(c.V1 + 28), (ushort)(c.V0));
                        c.V1 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V0 = 4u;
                        PSMemory.WriteU8((uint)(c.V1 + 36), (byte)(c.V0));
                        break;

                    // Case for 2149277020: the same fixed writes, word 16 and size calculations as
                    // the 2149276856 case. Word 12 and byte 40 are computed differently, and no
                    // Interrupts.Poll runs here.
                    case 2149277020u:
                        c.V0 = 15u;
                        PSMemory.WriteU16((uint)(c.S1 + 26), (ushort)(c.V0));
                        c.V0 = 51u;
                        PSMemory.WriteU16((uint)(c.S1 + 14), (ushort)(c.V0));
                        c.V0 = 184u;
                        PSMemory.WriteU8((uint)(c.S1 + 36), (byte)(c.V0));
                        PSMemory.WriteU8((uint)(c.S1 + 12), (byte)(c.V0));
                        c.V0 = 200u;
                        PSMemory.WriteU8((uint)(c.S1 + 48), (byte)(c.V0));
                        PSMemory.WriteU8((uint)(c.S1 + 24), (byte)(c.V0));
                        PSMemory.WriteU8((uint)(c.S1 + 25), (byte)(c.V0));
                        PSMemory.WriteU8((uint)(c.S1 + 13), (byte)(c.V0));
                        c.V0 = 216u;
                        PSMemory.WriteU8((uint)(c.S1 + 49), (byte)(c.V0));
                        PSMemory.WriteU8((uint)(c.S1 + 37), (byte)(c.V0));
                        c.V0 = 106u;
                        PSMemory.WriteU16((uint)(c.S1 + 38), (ushort)(c.V0));
                        c.V0 = 2u;
                        PSMemory.WriteU16((uint)(c.S1 + 50), (ushort)(c.V0));
                        c.RA = 2149277100;
                        // Word 12 becomes 57344 - 16384n for n = V0 & 7, ranging from 57344 at n =
                        // 0 down to -57344 at n = 7. It is never zero.
                        Dispatcher.Call(c, m, 2149287700u);
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.V0 << 14;
                        c.V1 = 57344u;
                        c.A0 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V1 = c.V1 - c.V0;
                        PSMemory.WriteU32((uint)(c.A0 + 12), (uint)(c.V1));
                        c.RA = 2149277128;
                        Dispatcher.Call(c, m, 2149287700u);
                        c.V1 = 4294836224u;
                        c.V1 = c.V1 | 32768u;
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.V0 << 13;
                        c.A0 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V1 = c.V1 - c.V0;
                        PSMemory.WriteU32((uint)(c.A0 + 16), (uint)(c.V1));
                        c.RA = 2149277160;
                        Dispatcher.Call(c, m, 2149287700u);
                        c.V0 = c.V0 & 3u;
                        c.V0 = c.V0 << 1;
                        c.V1 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V0 = c.V0 | 8u;
                        PSMemory.WriteU16((uint)(c.V1 + 30), (ushort)(c.V0));
                        PSMemory.WriteU16((uint)(c.V1 + 28), (ushort)(c.V0));
                        c.V1 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        // A positive word 12, from n of 0 to 3, sets byte 40 to 16; n of 4 to 7
                        // gives a negative value and sets it to 17.
                        c.V0 = PSMemory.ReadU32((uint)(c.V1 + 12));
                        if((int)c.V0 > 0)
                        {
                            c.V0 = 16u;
                        }
                        else
                        {
                            c.V0 = 17u;
                        }
                        PSMemory.WriteU8((uint)(c.V1 + 40), (byte)(c.V0));
                        c.V1 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V0 = 4u;
                        PSMemory.WriteU8((uint)(c.V1 + 36), (byte)(c.V0));
                        break;

                    // Case for 2149277232: adds 8192 to record word 16 on each call, adjusts
                    // halfword 26, and calls through the same pointer as the 2149276504 case. If
                    // bit 0 comes back set, it also updates offset 10, halves and negates word 16,
                    // and may create an entity.
                    case 2149277232u:
                        c.V1 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V0 = PSMemory.ReadU32((uint)(c.V1 + 16));
                        c.V0 = c.V0 + 8192;
                        PSMemory.WriteU32((uint)(c.V1 + 16), (uint)(c.V0));
                        c.A0 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.V0 = PSMemory.ReadU8((uint)(c.A0 + 40));
                        // A nonzero byte 40 adds its halfword from the 3528 table to offset 26; a
                        // zero byte subtracts 64 instead.
                        if(c.V0 != 0)
                        {
                            c.V0 = c.V0 << 1;
                            c.V1 = PSMemory.ReadU16((uint)(c.A0 + 26));
                            c.At = 2149056512u;
                            c.At = c.At + c.V0;
                            c.V0 = PSMemory.ReadU16((uint)(c.At + 3528));
                            c.V1 = c.V1 + c.V0;
                            PSMemory.WriteU16((uint)(c.A0 + 26), (ushort)(c.V1));
                        }
                        else
                        {
                            c.V0 = PSMemory.ReadU16((uint)(c.A0 + 26));
                            c.V0 = c.V0 - 64;
                            PSMemory.WriteU16((uint)(c.A0 + 26), (ushort)(c.V0));
                        }
                        c.A2 = c.SP + 16;
                        c.V1 = PSMemory.ReadU32((uint)(c.S1 + 0));
                        c.A3 = 0u;
                        c.S4 = PSMemory.ReadU16((uint)(c.V1 + 10));
                        c.S5 = PSMemory.ReadU16((uint)(c.V1 + 20));
                        // A1 is offset 10 plus half of the signed halfword at 28, rounded toward
                        // zero by adding the sign bit before the arithmetic shift, so 7 adds 3 and
                        // -7 adds -3. The sum is also kept in S4 for the created entity.
                        c.V0 = PSMemory.ReadU16((uint)(c.V1 + 28));
                        c.A0 = (uint)(int)(short)(PSMemory.ReadU16((uint)(c.V1 + 20)));
                        c.V0 = c.V0 << 16;
                        c.A1 = (uint)((int)c.V0 >> 16);
                        c.V0 = c.V0 >> 31;
                        c.A1 = c.A1 + c.V0;
                        c.A1 = (uint)((int)c.A1 >> 1);
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.V0 = 2147745792u;
                        c.V0 = PSMemory.ReadU32((uint)(c.V0 - 14404));
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 2149277408;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = PSMemory.ReadU32((uint)(c.SP + 16));
                        c.V0 = c.V0 & 1u;
                        if(c.V0 != 0)
                        {
                            // A set bit 0 adds the buffer halfword at SP+40 to record offset 10.
                            c.A0 = PSMemory.ReadU32((uint)(c.S1 + 0));
                            c.V1 = PSMemory.ReadU16((uint)(c.SP + 40));
                            c.V0 = PSMemory.ReadU16((uint)(c.A0 + 10));
                            c.V0 = c.V0 + c.V1;
                            PSMemory.WriteU16((uint)(c.A0 + 10), (ushort)(c.V0));
                            // Word 16 is negated and then halved toward zero: 20000 becomes
                            // -10000, and -3 becomes 1.
                            c.A0 = PSMemory.ReadU32((uint)(c.S1 + 0));
                            c.V0 = PSMemory.ReadU32((uint)(c.A0 + 16));
                            c.V0 = 0u - c.V0;
                            c.V1 = c.V0 >> 31;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = (uint)((int)c.V0 >> 1);
                            PSMemory.WriteU32((uint)(c.A0 + 16), (uint)(c.V0));
                            // Only a result of -16383 or more continues. A smaller result ends the
                            // case with no entity and no UnkPolyFunc0_no2 call, though
                            // UnkPrimHelper_no2 still runs.
                            c.V0 = PSMemory.ReadU32((uint)(c.S1 + 0));
                            c.V0 = PSMemory.ReadU32((uint)(c.V0 + 16));
                            c.V0 = (uint)((int)c.V0 < -16383 ? 1 : 0);
                            if(c.V0 == 0u)
                            {
                                // The routine at 2149303196 gets A0 = 2148007936 - 10152 and A1 =
                                // A0 + 6016. Its V0 result, kept in S0, must be nonzero for the
                                // setup below.
                                c.A0 = 2148007936u;
                                c.A0 = c.A0 - 10152;
                                c.A1 = c.A0 + 6016;
                                c.RA = 2149277532;
                                Dispatcher.Call(c, m, 2149303196u);
                                c.S0 = c.V0;
                                if(c.S0 == 0)
                                {
                                    c.A0 = 6u;
                                }
                                else
                                {
                                    // CreateEntityFromCurrentEntity_no2 runs with A0 = 6 and A1 =
                                    // S0. The returned block then gets offset 2 set to the saved
                                    // offset-20 value, offset 6 set to the computed S4, and offset
                                    // 48 set to 16.
                                    c.A0 = 6u;
                                    c.A1 = c.S0;
                                    c.RA = 2149277552;
                                    CreateEntityFromCurrentEntity_no2(c, m);
                                    c.V0 = 16u;
                                    PSMemory.WriteU16((uint)(c.S0 + 2), (ushort)(c.S5));
                                    PSMemory.WriteU16((uint)(c.S0 + 6), (ushort)(c.S4));
                                    PSMemory.WriteU16((uint)(c.S0 + 48), (ushort)(c.V0));
                                }
                                // UnkPolyFunc0_no2 runs even when no block was returned. Unlike
                                // the 2149276504 case, runPrimHelper stays set, so
                                // UnkPrimHelper_no2 follows.
                                c.A0 = c.S1;
                                c.RA = 2149277576;
                                UnkPolyFunc0_no2(c, m);
                            }
                        }
                        break;

                    // An unmatched table word is passed to Dispatcher.Call as a target, and the
                    // method returns at once, without the helper call or the register and stack
                    // restores after the switch.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Runs for states 5 and above and after every case except the 2149276504 path where
            // bit 0 came back set.
            if(runPrimHelper)
            {
                c.A0 = c.S1;
                c.RA = 2149277584;
                UnkPrimHelper_no2(c, m);
            }
            // Restores RA and S0 to S5 from the frame and releases its 104 bytes, so the caller
            // gets back the register values it had on entry.
            c.RA = PSMemory.ReadU32((uint)(c.SP + 96));
            c.S5 = PSMemory.ReadU32((uint)(c.SP + 92));
            c.S4 = PSMemory.ReadU32((uint)(c.SP + 88));
            c.S3 = PSMemory.ReadU32((uint)(c.SP + 84));
            c.S2 = PSMemory.ReadU32((uint)(c.SP + 80));
            c.S1 = PSMemory.ReadU32((uint)(c.SP + 76));
            c.S0 = PSMemory.ReadU32((uint)(c.SP + 72));
            c.SP = c.SP + 104;
        }
    }
}
