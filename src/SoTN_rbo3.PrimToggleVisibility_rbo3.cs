/*
 * Helpers that work on records linked through a pointer at offset 0. Each call takes its record in
 * A0 and any count or amount in A1, and leaves its result in V0 of the shared CpuContext. One
 * walks up to A1 records: it flips the flag byte at 0x2B on the first, then alternates that flag
 * down the chain while setting or clearing bit 3 of the halfword at 0x32. Two others write fixed
 * values into a record and the record it points to; one of them calls the reset routine first so
 * that its stores survive. The last subtracts an amount from four groups of three bytes and
 * reports whether any stayed non-negative.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public unsafe static partial class SoTN_rbo3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimToggleVisibility_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
                // Flip the flag byte at 0x2B of the first record: any nonzero value becomes 0, and
                // zero becomes 1.
                c.V0 = mem.ReadU8(c.A0 + 0x0000002B);
                if (c.V0 != 0x00000000)
                {
                    // The 8-byte stack adjustment is undone on every exit path and holds no data
                    // in this method.
                    c.SP -= 0x00000008;

                    mem.WriteU8(c.A0 + 0x0000002B, (byte)0x00000000);
                }
                else
                {
                    c.SP -= 0x00000008;

                    c.V0 = 0x00000001;
                    mem.WriteU8(c.A0 + 0x0000002B, (byte)(uint)c.V0);
                }
                // With a count of zero or less, no record is walked and V0 returns the first
                // record itself.
                if ((int)c.A1 <= 0x00000000)
                {
                    c.V1 = 0x00000000;
                }
                else
                {
                    c.V1 = 0x00000000;
                    // Each pass marks the current record from its flag. A nonzero flag clears bit
                    // 3 (0x8) of the halfword at 0x32 and queues 0 for the next record; a zero
                    // flag sets bit 3 and queues 1, so flags alternate along the chain.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU8(c.A0 + 0x0000002B);
                        if (c.V0 != 0x00000000)
                        {
                            c.A2 = 0x00000000;
                            c.V0 = mem.ReadU16(c.A0 + 0x00000032);
                            c.V0 = c.V0 & 0xFFFFFFF7;
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.A0 + 0x00000032);
                            c.A2 = 0x00000001;
                            c.V0 = c.V0 | 0x8;
                        }
                        mem.WriteU16(c.A0 + 0x00000032, (ushort)c.V0);
                        // Follow the pointer at offset 0 to the next record.
                        c.A0 = mem.ReadU32(c.A0);
                        // End of chain: V0 returns 0 and V1 holds the number of records marked.
                        if (c.A0 == 0x00000000)
                        {
                            c.V1 += 0x00000001;
                            Interrupts.Poll(c, m);
                            c.V0 = 0x00000000;
                            c.SP += 0x00000008;
                            return;
                        }
                        c.V1 += 0x00000001;
                        // Example with A1 = 2 and the first flag at 0. The flag becomes 1, so
                        // record one gets bit 3 cleared and passes 0 on. Record two gets bit 3 set
                        // and passes 1 to record three, which is returned in V0.
                        c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
                        if (c.V0 == 0x00000000)
                        {
                            break;
                        }
                        mem.WriteU8(c.A0 + 0x0000002B, (byte)(uint)c.A2);
                    }
                    // The record after the last one marked receives the queued flag, but its 0x32
                    // halfword is left as is.
                    mem.WriteU8(c.A0 + 0x0000002B, (byte)(uint)c.A2);
                }
                c.V0 = c.A0;
                c.SP += 0x00000008;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimResetNext_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
                // Clears flag bytes 0x13, 0x1F and 0x2B of the record in A0. In the record it
                // points to, it zeroes every halfword from 0x08 through 0x22 and bytes 0x24, 0x25,
                // 0x28 and 0x2A. The pointer is reloaded from A0 before each store.
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU8(c.A0 + 0x00000013, (byte)0x00000000);
                mem.WriteU8(c.A0 + 0x0000001F, (byte)0x00000000);
                mem.WriteU8(c.A0 + 0x0000002B, (byte)0x00000000);
                mem.WriteU16(c.V0 + 0x00000014, (ushort)0x00000000);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU16(c.V0 + 0x00000016, (ushort)0x00000000);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU16(c.V0 + 0x0000000A, (ushort)0x00000000);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU16(c.V0 + 0x00000008, (ushort)0x00000000);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU16(c.V0 + 0x0000000E, (ushort)0x00000000);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU16(c.V0 + 0x0000000C, (ushort)0x00000000);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU16(c.V0 + 0x00000012, (ushort)0x00000000);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU16(c.V0 + 0x00000010, (ushort)0x00000000);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU16(c.V0 + 0x00000018, (ushort)0x00000000);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU16(c.V0 + 0x0000001A, (ushort)0x00000000);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU16(c.V0 + 0x0000001C, (ushort)0x00000000);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU16(c.V0 + 0x0000001E, (ushort)0x00000000);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU8(c.V0 + 0x00000024, (byte)0x00000000);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU8(c.V0 + 0x00000025, (byte)0x00000000);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU8(c.V0 + 0x00000028, (byte)0x00000000);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU8(c.V0 + 0x0000002A, (byte)0x00000000);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU16(c.V0 + 0x00000020, (ushort)0x00000000);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU16(c.V0 + 0x00000022, (ushort)0x00000000);
                return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc2_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
                // A 24-byte frame preserves S0 and RA, because the call below changes RA and S0
                // must keep the record across the call.
                c.SP -= 0x00000018;
                mem.WriteU32(c.SP + 0x00000010, c.S0);
                mem.WriteU32(c.SP + 0x00000014, c.RA);
                c.S0 = c.A0;
                // RA is loaded as a call would load it, and the saved copy is restored before
                // returning.
                c.RA = 0x8019E974;
                //jal PrimResetNext
                PrimResetNext_rbo3(c, m);

                // These stores must come after the reset, because the reset zeroes byte 0x2B of
                // this record. The linked record then gets 1 at 0x2B, 2 at 0x07 and 0x0A at 0x32,
                // which are fields the reset leaves untouched.
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = 0x00000008;
                mem.WriteU8(c.S0 + 0x0000002B, (byte)(uint)c.V0);
                c.V0 = 0x00000001;
                mem.WriteU8(c.V1 + 0x0000002B, (byte)(uint)c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = 0x00000002;
                mem.WriteU8(c.V1 + 0x00000007, (byte)(uint)c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = 0x0000000A;
                mem.WriteU16(c.V1 + 0x00000032, (ushort)(uint)c.V0);
                c.RA = mem.ReadU32(c.SP + 0x00000014);
                c.S0 = mem.ReadU32(c.SP + 0x00000010);
                c.SP += 0x00000018;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc0_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
                // Without any reset, this sets the record's 0x2B to 0 and 0x32 to 8, then the
                // linked record's 0x2B to 0, 0x07 to 4 and 0x32 to 8. The value 8 at 0x32 is the
                // bit 3 that PrimToggleVisibility_rbo3 sets or clears.
                c.V0 = mem.ReadU32(c.A0);
                c.A1 = 0x00000008;
                mem.WriteU8(c.A0 + 0x0000002B, (byte)(uint)0x00000000);
                mem.WriteU16(c.A0 + 0x00000032, (ushort)(uint)c.A1);
                mem.WriteU8(c.V0 + 0x0000002B, (byte)(uint)0x00000000);
                c.V1 = mem.ReadU32(c.A0);
                c.V0 = 0x00000004;
                mem.WriteU8(c.V1 + 0x00000007, (byte)(uint)c.V0);
                c.V0 = mem.ReadU32(c.A0);
                mem.WriteU16(c.V0 + 0x00000032, (ushort)(uint)c.A1);
                return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimDecreaseBrightness_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
                // A2 gains bit 0 when any byte stays non-negative after the subtraction. Only the
                // low 8 bits of A1 are used as the amount.
                c.A2 = 0x00000000;
                // The first group starts 4 bytes in and groups are 12 bytes apart, so bytes 4–6,
                // 16–18, 28–30 and 40–42 are touched.
                c.A0 += 0x00000004;
                c.T0 = 0x00000000;
                c.A1 &= 0xFF;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = c.A0;
                    c.A3 = c.A0 + 3;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU8(c.V1);
                        c.V0 -= c.A1;
                        // A result below zero is clamped to 0 and does not set the flag, but an
                        // exact zero does. For example, amount 16 turns 10 into 0 with no flag,
                        // and turns 20 into 4 with the flag.
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = 0x00000000;
                        }
                        else
                        {
                            c.A2 = c.A2 | 0x1;
                        }
                        mem.WriteU8(c.V1, (byte)(uint)c.V0);
                        c.V1 += 0x00000001;
                        c.V0 = ((int)c.V1 < (int)c.A3) ? 1u : 0u;
                    } while (c.V0 != 0x00000000);
                    
                    c.T0 += 0x00000001;
                    c.V0 = ((int)c.T0 < 0x4) ? 1u : 0u;
                    if (c.V0 == 0x00000000)
                    {
                        break;
                    }
                    c.A0 += 0x0000000C;
                }
                // A0 is advanced once more after the last group, ending 52 bytes past its input.
                c.A0 += 0x0000000C;

                // V0 is 1 if any of the twelve bytes was at least the amount, else 0.
                c.V0 = c.A2;
        }
    }
}
