/*
 * Three routines work on a register context and emulated memory. Each one builds a stack frame in
 * memory, saves the registers it uses and restores them before returning. The first two branch on
 * a 16-bit step value at offset 44 of the structure in A0. Step 0 calls InitializeEntity_lib with
 * a fixed data pointer. Later steps test global values and call func_us_801B5F18, or call
 * GetPlayerCollisionWith_lib. The third routine walks a chain of nodes row by row, using 8-byte
 * records to pick values, then marks the nodes left over.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_lib
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B5F84(CpuContext c, IMemory m)
        {
            // p is the same memory object viewed as PSMemory for sized reads and writes; the cast
            // throws if m is another IMemory type.
            var p = (PSMemory)m;
            // Reserves a 32-byte frame; S0, S1 and RA sit in slots 16, 20 and 24 and are reloaded
            // at the end, so callers see them unchanged.
            c.SP -= 32u;
            p.WriteU32(c.SP + 16u, c.S0);
            // S0 keeps the A0 pointer because the calls below overwrite A0.
            c.S0 = c.A0;
            p.WriteU32(c.SP + 24u, c.RA);
            p.WriteU32(c.SP + 20u, c.S1);
            c.V1 = p.ReadU16(c.S0 + 44u);
            c.S1 = 1u;
            if (c.V1 != c.S1)
            {
                // The signed test for a value below 2, together with the zero check, lets only
                // step 0 in; step 2 or higher falls straight to the epilogue.
                c.V0 = ((int)c.V1 < 2u ? 1u : 0u);
                if (c.V0 != 0u && c.V1 == 0u)
                {
                    // A0 becomes a fixed address plus 2132, the argument for InitializeEntity_lib;
                    // RA is loaded with a return address before each call.
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2132u;
                    c.RA = 2149277640u;
                    SoTN_lib.InitializeEntity_lib(c, m);
                    c.V0 = 2147745792u;
                    c.V0 = p.ReadU32(c.V0 - 13920u);
                    // A nonzero global word moves the step to 1. Otherwise the step stays 0, so
                    // the InitializeEntity_lib call repeats on the next call.
                    if (c.V0 != 0u)
                    {
                        c.V0 = p.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 1u;
                        p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    }
                    else
                    {
                        // Adds two signed 16-bit globals. If the sum is below 256 and a third
                        // signed global is at least 193, two global words get 1 and 0. Example:
                        // 100 + 100 = 200 passes; a third value of 193 triggers the writes, 192
                        // does not.
                        c.V0 = 2147942400u;
                        c.V0 = (uint)((short)p.ReadU16(c.V0 + 13278u));
                        c.V1 = 2147942400u;
                        c.V1 = (uint)((short)p.ReadU16(c.V1 + 12434u));
                        c.V0 = c.V0 + c.V1;
                        c.V0 = ((int)c.V0 < 256u ? 1u : 0u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 2147942400u;
                            c.V0 = (uint)((short)p.ReadU16(c.V0 + 13274u));
                            c.V0 = ((int)c.V0 < 193u ? 1u : 0u);
                            if (c.V0 == 0u)
                            {
                                c.At = 2148073472u;
                                p.WriteU32(c.At + 31016u, c.S1);
                                c.At = 2148073472u;
                                p.WriteU32(c.At + 30992u, 0u);
                            }
                        }
                    }
                }
            }
            else
            {
                // In step 1, a global word equal to 2 calls func_us_801B5F18 at once with the
                // saved pointer; V0 is set to 16 first and the call's result is not read.
                c.V1 = 2147745792u;
                c.V1 = p.ReadU32(c.V1 - 14544u);
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 16u;
                    c.A0 = c.S0;
                    c.RA = 2149277872u;
                    SoTN_lib.func_us_801B5F18(c, m);
                }
                else
                {
                    // Otherwise bytes 70 and 71 get 16 and 32 on every call, before any check.
                    c.V0 = 16u;
                    p.WriteU8(c.S0 + 70u, (byte)c.V0);
                    c.V0 = 32u;
                    p.WriteU8(c.S0 + 71u, (byte)c.V0);
                    c.V0 = 2147942400u;
                    c.V0 = (uint)((short)p.ReadU16(c.V0 + 13274u));
                    c.V0 = ((int)c.V0 < 225u ? 1u : 0u);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 2147942400u;
                        c.V0 = p.ReadU16(c.V0 + 13278u);
                        c.V1 = 2147942400u;
                        c.V1 = p.ReadU16(c.V1 + 12434u);
                        c.V0 = c.V0 + c.V1;
                        // Subtracting 96 and masking to 16 bits makes the range test one unsigned
                        // compare: only sums from 96 to 159 pass. Example: 120 gives 24 and
                        // passes, 90 wraps to 65530 and fails, 160 gives 64 and fails.
                        c.V0 = c.V0 - 96u;
                        c.V0 = (uint)((ushort)c.V0);
                        c.V0 = ((c.V0 & 0xFFFFu) < 64u ? 1u : 0u);
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 2149277872u;
                            SoTN_lib.func_us_801B5F18(c, m);
                        }
                    }
                }
            }
            // Epilogue reloads the saved registers and releases the frame.
            c.RA = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B60C8(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // A 24-byte frame holding only RA, since no saved register is used.
            c.SP -= 24u;
            p.WriteU32(c.SP + 16u, c.RA);
            // The step at offset 44 picks the action; steps other than 0 and 1 only set A1 and
            // return.
            c.V1 = p.ReadU16(c.A0 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
                // The same fixed address plus 2132 goes to InitializeEntity_lib; the step is not
                // advanced here.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2132u;
                c.RA = 2149277952u;
                SoTN_lib.InitializeEntity_lib(c, m);
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    // A0 still holds the caller's pointer; A1, A2 and A3 pass 8, 72 and 1, and V0
                    // from the call is left for the caller.
                    c.A1 = 8u;
                    c.A2 = 72u;
                    c.A3 = 1u;
                    c.RA = 2149277972u;
                    SoTN_lib.GetPlayerCollisionWith_lib(c, m);
                }
                else
                {
                    c.A1 = 8u;
                }
            }
            c.RA = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B6124(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // Loads a global pointer; the 16-bit value at its offset 132 is the row count, read
            // again after each row.
            c.V0 = 2147942400u;
            c.V0 = p.ReadU32(c.V0 - 15432u);
            // A 64-byte frame saves S0 to S6 and RA; slot 16 also passes a fifth argument to
            // func_us_801B1064.
            c.SP -= 64u;
            p.WriteU32(c.SP + 32u, c.S0);
            // S0 walks nodes linked through the pointer at offset 0, starting at A0.
            c.S0 = c.A0;
            p.WriteU32(c.SP + 44u, c.S3);
            // S3 is the row value: 16 for the first row, then 12 more per row (16, 28, 40).
            c.S3 = 16u;
            p.WriteU32(c.SP + 48u, c.S4);
            p.WriteU32(c.SP + 60u, c.RA);
            p.WriteU32(c.SP + 56u, c.S6);
            p.WriteU32(c.SP + 52u, c.S5);
            p.WriteU32(c.SP + 40u, c.S2);
            p.WriteU32(c.SP + 36u, c.S1);
            c.V0 = p.ReadU16(c.V0 + 132u);
            // S5 is the first record index, taken from offset 130 of the A1 structure and
            // increased once per row.
            c.S5 = p.ReadU16(c.A1 + 130u);
            // A count of zero skips the rows, and only the trailing pass runs.
            if ((int)c.V0 <= 0)
            {
                c.S4 = 0u;
            }
            else
            {
                c.S4 = 0u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Records are 8 bytes in a table at a fixed address plus 5948; index 5 gives
                    // offset 40.
                    c.V0 = c.S5 & 0xFFFFu;
                    c.V0 = c.V0 << 3;
                    c.V1 = 2149056512u;
                    c.V1 = c.V1 + 5948u;
                    c.S1 = c.V0 + c.V1;
                    // The record's id at offset 2 picks a bit: byte id >> 3, bit id & 7. Example:
                    // id 19 tests bit 3 of byte 2.
                    c.A0 = p.ReadU16(c.S1 + 2u);
                    c.V0 = (uint)((int)c.A0 >> 3);
                    c.At = 2147745792u;
                    c.At = c.At + c.V0;
                    c.V0 = p.ReadU8(c.At - 16532u);
                    c.V1 = c.A0 & 7u;
                    c.V0 = (uint)((int)c.V0 >> (int)(c.V1 & 31u));
                    c.V0 = c.V0 & 1u;
                    // A set bit makes the status at offset 0 equal 2 and clears the word at offset
                    // 4; a clear bit makes the status 0.
                    if (c.V0 != 0u)
                    {
                        c.V0 = 2u;
                        p.WriteU16(c.S1, (ushort)c.V0);
                        p.WriteU32(c.S1 + 4u, 0u);
                    }
                    else
                    {
                        p.WriteU16(c.S1, 0);
                    }
                    c.V0 = 2147745792u;
                    // A second test uses bit (id & 31) of one global word, so ids 3 and 35 share a
                    // bit. If it is set, the status goes up by 1 and A3 comes from a word table
                    // indexed by id * 4.
                    c.V0 = p.ReadU32(c.V0 - 13568u);
                    c.V1 = c.A0 & 0xFFFFu;
                    c.V0 = (uint)((int)c.V0 >> (int)(c.V1 & 31u));
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 401u;
                        // S6 is read after the possible clear. When the first bit was set, S6 is
                        // 0, the unsigned compare fails and S2 stays 406; S2 is 387 only when the
                        // global word is below the stored value.
                        c.S6 = p.ReadU32(c.S1 + 4u);
                        c.V0 = 2148073472u;
                        c.V0 = p.ReadU32(c.V0 + 31728u);
                        c.V0 = (uint)(c.V0 < c.S6 ? 1u : 0u);
                        if (c.V0 == 0u)
                        {
                            c.S2 = 406u;
                        }
                        else
                        {
                            c.S2 = 406u;
                            c.S2 = 387u;
                        }
                        c.A0 = c.S0;
                        c.A1 = 8u;
                        c.V0 = c.V1 << 2;
                        // Shifting left, then arithmetic right by 16, sign-extends the low half of
                        // S3 into A2.
                        c.A2 = c.S3 << 16;
                        p.WriteU32(c.SP + 16u, c.S2);
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.A3 = p.ReadU32(c.At + 5832u);
                        c.A2 = (uint)((int)c.A2 >> 16);
                        c.RA = 2149278236u;
                        SoTN_lib.func_us_801B1064(c, m);
                        c.V1 = p.ReadU16(c.S1);
                        // V0 from func_us_801B1064 becomes the node pointer the row is laid out
                        // from; the status is re-read after the call before the increment.
                        c.S0 = c.V0;
                        c.V1 = c.V1 + 1u;
                        p.WriteU16(c.S1, (ushort)c.V1);
                    }
                    else
                    {
                        // Without the second bit, S2 is 401 and a fixed address plus 6132 replaces
                        // the table entry.
                        c.V0 = 401u;
                        c.S2 = 401u;
                        p.WriteU32(c.SP + 16u, c.V0);
                        c.A0 = c.S0;
                        c.A1 = 8u;
                        c.A2 = c.S3 << 16;
                        c.A3 = 2149056512u;
                        c.A3 = c.A3 + 6132u;
                        c.A2 = (uint)((int)c.A2 >> 16);
                        c.RA = 2149278292u;
                        SoTN_lib.func_us_801B1064(c, m);
                        c.S0 = c.V0;
                    }
                    // Lays out eight nodes: offset 8 gets 128, 136 and so on up to 184, offset 10
                    // gets the row value and offset 14 gets S2. S0 ends on the ninth node, and A0
                    // keeps the first node for the call below.
                    c.A1 = 128u;
                    c.A0 = c.S0;
                    c.V1 = 0u;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        p.WriteU16(c.S0 + 8u, (ushort)c.A1);
                        c.V1 = c.V1 + 1u;
                        c.V0 = ((int)c.V1 < 8u ? 1u : 0u);
                        p.WriteU16(c.S0 + 14u, (ushort)c.S2);
                        p.WriteU16(c.S0 + 10u, (ushort)c.S3);
                        c.S0 = p.ReadU32(c.S0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.A1 = c.A1 + 8u;
                    }
                    c.A1 = c.A1 + 8u;
                    // A nonzero status calls func_us_801B3EC8 with S6 in A1; a zero status calls
                    // func_us_801B3FB4 with a fixed address plus 6148.
                    c.V0 = p.ReadU16(c.S1);
                    if (c.V0 != 0u)
                    {
                        c.A1 = c.S6;
                        c.A2 = 8u;
                        c.RA = 2149278364u;
                        SoTN_lib.func_us_801B3EC8(c, m);
                        c.S5 = c.S5 + 1u;
                    }
                    else
                    {
                        c.A1 = 2149056512u;
                        c.A1 = c.A1 + 6148u;
                        c.A2 = 8u;
                        c.A3 = 1u;
                        c.RA = 2149278392u;
                        SoTN_lib.func_us_801B3FB4(c, m);
                        c.S5 = c.S5 + 1u;
                    }
                    c.V0 = 2147942400u;
                    c.V0 = p.ReadU32(c.V0 - 15432u);
                    c.V0 = p.ReadU16(c.V0 + 132u);
                    c.S4 = c.S4 + 1u;
                    // The incremented row counter is compared, signed, with the count that was
                    // just re-read.
                    c.V0 = ((int)c.S4 < (int)c.V0 ? 1u : 0u);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S3 = c.S3 + 12u;
                }
                c.S3 = c.S3 + 12u;
            }
            // Each node left in the chain after the last row gets 8 at offset 50; a null link ends
            // the walk.
            if (c.S0 == 0u)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    p.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = p.ReadU32(c.S0);
                }
                while (c.S0 != 0u);
            }
            // Reloads RA and S0 to S6 from the frame and releases it.
            c.RA = p.ReadU32(c.SP + 60u);
            c.S6 = p.ReadU32(c.SP + 56u);
            c.S5 = p.ReadU32(c.SP + 52u);
            c.S4 = p.ReadU32(c.SP + 48u);
            c.S3 = p.ReadU32(c.SP + 44u);
            c.S2 = p.ReadU32(c.SP + 40u);
            c.S1 = p.ReadU32(c.SP + 36u);
            c.S0 = p.ReadU32(c.SP + 32u);
            c.SP = c.SP + 64u;
        }
    }
}
