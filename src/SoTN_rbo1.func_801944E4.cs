/*
 * Runs step sequences stored in the structure whose address is the word at 0x8006C3B8, and spawns
 * entity groups. func_80194574 advances one sequence. It keeps a step index and a frame countdown
 * per channel, and at the start of each step it passes that step's 8-byte entry to func_801944E4.
 * func_801944E4 walks a zero-terminated halfword list and calls func_80194464 for each 188-byte
 * record listed. func_80194630 and func_80194670 clear the index and countdown halfwords.
 * RBO1_polarPlacePartsList and func_80194714 use the same record base to place parts and create
 * six entities.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo1
    {
        // 0x801944E4
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801944E4(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            // S0 to S2 and RA are saved because the loop keeps its cursors in S registers across
            // calls to func_80194464.
            c.SP -= 48U;
            ps.WriteU32(c.SP + 32U, c.S0);
            ps.WriteU32(c.SP + 40U, c.S2);
            c.S2 = c.A1;
            ps.WriteU32(c.SP + 44U, c.RA);
            ps.WriteU32(c.SP + 36U, c.S1);
            // S1 walks a second halfword list, found through the word at A1+4, in step with the
            // list at A0. The A2 argument for every call is the first halfword at A1, read again
            // on each pass.
            c.S1 = ps.ReadU32(c.S2 + 4U);
            c.S0 = c.A0;

            while (true)
            {
                // A zero halfword ends the list. The value is sign-extended, so the 255 test below
                // compares the full 16-bit entry.
                c.V0 = (uint)(short)ps.ReadU16(c.S0);
                c.V1 = ps.ReadU16(c.S0);
                bool more = c.V0 != 0U;
                c.V0 = c.V1 << 16;

                if (!more) break;

                Interrupts.Poll(c, m);
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = 255U;

                // An entry of 255 makes no call but still advances both cursors, so the S1 list
                // stays aligned with the A0 list.
                if (c.V1 != c.V0)
                {
                    c.S0 += 2U;
                    // The shifts compute index*188: (2+1)*16 = 48, minus one is 47, times 4 is
                    // 188. For example, index 2 gives byte offset 376 from the base.
                    c.A0 = c.V1 << 1;
                    c.A0 += c.V1;
                    c.A0 <<= 4;
                    c.A0 -= c.V1;
                    c.A0 <<= 2;
                    c.V0 = 0x80070000U;
                    // 0x80070000 - 0x3C48 = 0x8006C3B8, and the word stored there is the base of
                    // the 188-byte records.
                    c.V0 = ps.ReadU32(c.V0 - 0x3C48U);
                    c.A1 = (uint)(short)ps.ReadU16(c.S1);
                    c.A2 = (uint)(short)ps.ReadU16(c.S2);
                    c.A0 = c.A0 + c.V0;
                    c.RA = 0x80194544U;
                    func_80194464(c, m);
                    c.S1 += 2U;
                }
                else
                {
                    c.S0 += 2U;
                    c.S1 += 2U;
                }
            }

            c.RA = ps.ReadU32(c.SP + 44U);
            c.S2 = ps.ReadU32(c.SP + 40U);
            c.S1 = ps.ReadU32(c.SP + 36U);
            c.S0 = ps.ReadU32(c.SP + 32U);
            c.SP += 48U;
        }

        // 0x80194574
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80194574(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.V0 = 0x80070000U;
            // The channel number in A2 is doubled into S1 to index two halfword arrays: base+0xB0
            // holds the step index and base+0xB4 holds the frames left.
            c.V0 = ps.ReadU32(c.V0 - 0x3C48U);
            c.SP -= 32U;
            ps.WriteU32(c.SP + 20U, c.S1);
            c.S1 = c.A2 << 1;
            ps.WriteU32(c.SP + 24U, c.RA);
            ps.WriteU32(c.SP + 16U, c.S0);
            c.V0 = c.S1 + c.V0;
            c.V1 = ps.ReadU16(c.V0 + 0xB0U);
            c.V0 = ps.ReadU16(c.V0 + 0xB4U);

            c.V1 <<= 3;
            // Each step is 8 bytes, so S0 = A1 + index*8. With index 3 the step starts at A1+24.
            c.S0 = c.A1 + c.V1;

            // A countdown of zero means the step has not started. Its lists go to func_801944E4
            // with A0 passed through unchanged, and then the step's first halfword is loaded as
            // the new countdown.
            if (c.V0 == 0U)
            {
                c.A1 = c.S0;
                c.RA = 0x801945B0U;
                func_801944E4(c, m);
                c.V0 = 0x80070000U;
                // The base pointer is reloaded because the call clobbered V0.
                c.V0 = ps.ReadU32(c.V0 - 0x3C48U);
                c.V1 = ps.ReadU16(c.S0);
                c.V0 = c.S1 + c.V0;
                ps.WriteU16(c.V0 + 0xB4U, (ushort)c.V1);
            }

            c.V0 = 0x80070000U;
            c.V0 = ps.ReadU32(c.V0 - 0x3C48U);
            c.A2 = c.S1 + c.V0;
            c.V0 = ps.ReadU16(c.A2 + 0xB4U);
            // The countdown drops by one on each call. The result is masked to 16 bits so the zero
            // test matches the stored halfword.
            c.V0 -= 1U;
            ps.WriteU16(c.A2 + 0xB4U, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFFU;

            if (c.V0 == 0U)
            {
                // When the countdown expires, the first halfword of the next 8-byte step decides
                // what follows. A nonzero value advances the index, and zero sends it back to step
                // 0, so a zero first halfword ends the sequence.
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 8U);

                if (c.V0 != 0U)
                {
                    c.V0 = ps.ReadU16(c.A2 + 0xB0U);
                    c.V0 += 1U;
                    ps.WriteU16(c.A2 + 0xB0U, (ushort)c.V0);
                }
                else
                {
                    ps.WriteU16(c.A2 + 0xB0U, (ushort)0);
                }
            }

            c.RA = ps.ReadU32(c.SP + 24U);
            c.S1 = ps.ReadU32(c.SP + 20U);
            c.S0 = ps.ReadU32(c.SP + 16U);
            c.SP += 32U;
        }

        // 0x80194630
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80194630(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            // A0's low halfword goes to base+0x2C, and +0x2E, +0x50 and +0x52 are zeroed before
            // the step state is cleared.
            c.V0 = 0x80070000U;
            c.V0 = ps.ReadU32(c.V0 - 0x3C48U);
            c.A1 = 0U;
            c.V1 = c.V0;
            ps.WriteU16(c.V1 + 0x2CU, (ushort)c.A0);
            ps.WriteU16(c.V1 + 0x2EU, (ushort)0);
            ps.WriteU16(c.V1 + 0x50U, (ushort)0);
            ps.WriteU16(c.V1 + 0x52U, (ushort)0);

            // V1 moves by 2 on each of the four passes, zeroing halfwords +0xB0 to +0xB6 and +0xB4
            // to +0xBA. On return A1 is 4 and V0 is 0.
            do
            {
                Interrupts.Poll(c, m);
                ps.WriteU16(c.V1 + 0xB0U, (ushort)0);
                ps.WriteU16(c.V1 + 0xB4U, (ushort)0);
                c.A1 += 1U;
                c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
                c.V1 = c.V1 + 2U;

            } while (c.V0 != 0U);
        }

        // 0x80194670
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80194670(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            // Performs the same four-pass clear as func_80194630 but leaves the header fields
            // alone. A0 is the counter and ends at 4.
            c.A0 = 0U;
            c.V1 = 0x80070000U;
            c.V1 = ps.ReadU32(c.V1 - 0x3C48U);

            do
            {
                Interrupts.Poll(c, m);
                ps.WriteU16(c.V1 + 0xB0U, (ushort)0);
                ps.WriteU16(c.V1 + 0xB4U, (ushort)0);
                c.A0 += 1U;
                c.V0 = (uint)((int)c.A0 < 4 ? 1 : 0);
                c.V1 = c.V1 + 2U;

            } while (c.V0 != 0U);
        }

        // 0x801946B0
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_polarPlacePartsList(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            // S0 holds the list cursor across calls to func_80194304, so it and RA are saved.
            c.SP -= 40U;
            ps.WriteU32(c.SP + 32U, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 36U, c.RA);

            while (true)
            {
                // Walks a zero-terminated halfword list of record indices that starts at A0.
                c.V0 = (uint)(short)ps.ReadU16(c.S0);
                c.V1 = ps.ReadU16(c.S0);
                bool more = c.V0 != 0U;
                c.V1 <<= 16;

                if (!more) break;

                Interrupts.Poll(c, m);
                c.V1 = (uint)((int)c.V1 >> 16);
                // Uses the same index*188 computation as func_801944E4. A0 is left pointing at the
                // record, so it becomes func_80194304's argument.
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 4;
                c.V0 -= c.V1;
                c.V1 = 0x80070000U;
                c.V1 = ps.ReadU32(c.V1 - 0x3C48U);
                c.V0 <<= 2;
                c.A0 = c.V0 + c.V1;
                c.V0 = ps.ReadU8(c.A0 + 0xA8U);

                // Only records whose byte +0xA8 is zero are passed on. S0 is advanced before the
                // call because it lives in a saved register.
                if (c.V0 == 0U)
                {
                    c.S0 += 2U;
                    c.RA = 0x801946F0U;
                    func_80194304(c, m);
                }
                else
                {
                    c.S0 += 2U;
                }
            }

            c.RA = ps.ReadU32(c.SP + 36U);
            c.S0 = ps.ReadU32(c.SP + 32U);
            c.SP += 40U;
        }

        // 0x80194714
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80194714(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.SP -= 40U;
            ps.WriteU32(c.SP + 36U, c.RA);
            ps.WriteU32(c.SP + 32U, c.S4);
            ps.WriteU32(c.SP + 28U, c.S3);
            ps.WriteU32(c.SP + 24U, c.S2);
            ps.WriteU32(c.SP + 20U, c.S1);
            ps.WriteU32(c.SP + 16U, c.S0);

            c.RA = 0x80194734U;
            // The first result of 0x80195144 is masked to the range 0 to 3 and kept in S4.
            Dispatcher.Call(c, m, 0x80195144U);
            c.S4 = c.V0 & 3U;

            c.RA = 0x8019473CU;
            Dispatcher.Call(c, m, 0x80195144U);
            // The second result becomes (v&15)*256 - 0x800, which ranges from -0x800 to 0x700 in
            // steps of 0x100. For example, 5 gives 0x500 - 0x800 = -0x300, held as its 32-bit
            // two's complement.
            c.V0 = c.V0 & 0xFU;
            c.V0 <<= 8;
            c.S3 = c.V0 - 0x800U;
            c.S1 = 0U;
            c.S2 = 0x80080000U;
            // S2 = 0x8007D858, and RBO1_AllocEntity is given the range S2 to S2+0x1780.
            c.S2 = c.S2 - 0x27A8U;

            do
            {
                Interrupts.Poll(c, m);

                c.A0 = c.S2;
                c.A1 = c.S2 + 0x1780U;
                c.RA = 0x80194760U;
                RBO1_AllocEntity(c, m);
                c.S0 = c.V0;
                c.A0 = 0x1DU;

                // A zero result skips setup for that pass, but S1 still advances, so at most six
                // entities are made.
                if (c.S0 != 0U)
                {
                    c.A1 = 0x80070000U;
                    c.A1 = ps.ReadU32(c.A1 - 0x3C48U);
                    c.A2 = c.S0;
                    c.RA = 0x8019477CU;
                    // The call gets A0 = 0x1D, which is set before the branch, A1 = the base
                    // structure, and A2 = the new entity.
                    RBO1_CreateEntityFromEntity(c, m);
                    c.V0 = 0x6U;
                    // Byte +0x89 gets 6 - S1, so the slots receive 6, 5, ... 1 in loop order. Byte
                    // +0x88 and halfword +0x84 take the same S4 and S3 for all of them.
                    c.V0 -= c.S1;
                    ps.WriteU8(c.S0 + 0x89U, (byte)c.V0);
                    ps.WriteU8(c.S0 + 0x88U, (byte)c.S4);
                    c.V1 = 0x80070000U;
                    c.V1 = ps.ReadU32(c.V1 - 0x3C48U);
                    c.V0 = 0x2U;
                    ps.WriteU16(c.S0 + 0x30U, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 0x84U, (ushort)c.S3);
                    // Halfword +0x24 is set one above the base structure's own +0x24.
                    c.V0 = ps.ReadU16(c.V1 + 0x24U);
                    c.V0 += 1U;
                    ps.WriteU16(c.S0 + 0x24U, (ushort)c.V0);
                }
                c.S1 += 1U;
                c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
            } while (c.V0 != 0U);

            // A0 is left equal to S2 on return.
            c.A0 = c.S2;

            c.RA = ps.ReadU32(c.SP + 36U);
            c.S4 = ps.ReadU32(c.SP + 32U);
            c.S3 = ps.ReadU32(c.SP + 28U);
            c.S2 = ps.ReadU32(c.SP + 24U);
            c.S1 = ps.ReadU32(c.SP + 20U);
            c.S0 = ps.ReadU32(c.SP + 16U);
            c.SP += 40U;
        }
    }
}
