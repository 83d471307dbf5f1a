/*
 * Copies fields between fixed-layout records in memory and fills a 96-node linked list. All work
 * goes through a CpuContext register file and a PSMemory view: arguments arrive in A0–A3, results
 * come back in V0, and each method that calls out first saves S0–S3 and RA in a frame cut from SP,
 * then restores them before returning. func_us_80172940 drives the rest. While the halfword at
 * +0x7C is zero it sets up: it obtains a list index, stores it at +0x64 and calls
 * func_us_8017259C, which writes byte tables into the nodes at 0x80086FEC + 52 × index and fills
 * three word arrays. After that it handles the state halfword at +0x26 through a jump table.
 * func_us_80172420 and func_us_801724E8 prepare a second record from a source record, and Max3 and
 * Min3 compare three absolute values held in registers. Every loop calls Interrupts.Poll once per
 * pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_tt_004
    {
        /// <summary>
        /// Looks for the record tied to A0 among three slots of 0xBC bytes starting at 0x80073784,
        /// matching on the halfword at +0x26. If A0 is zero, the record at 0x800736C8 is used as
        /// the source. The search key is A1 + 0xDA, so A1 = 2 looks for 0xDC. If a slot already
        /// holds that key, nothing is written. If it finds an empty slot (key zero) first, it runs
        /// DestroyEntity_tt_004 on that slot and then fills it from the source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_80172420(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 28, c.RA);
            // S0 is saved on both branches because the loop below reuses it as the slot pointer.
            if (c.S1 == 0)
            {
                mem.WriteU32(c.SP + 16, c.S0);
                c.S1 = 0x80070000;
                c.S1 = c.S1 + 0x36C8;
            }
            else
            {
                mem.WriteU32(c.SP + 16, c.S0);
            }
            c.A0 = 0;
            c.A1 = c.S2 + 0xDA;
            // 0x80070000 + 0x3784 gives the first slot, 0x80073784. The next slots are 0x80073840
            // and 0x800738FC.
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 0x3784;
            while (true)
            {
                Interrupts.Poll(c, m);
                // V1 keeps the current slot address so that the step at the bottom can compute S0
                // = V1 + 0xBC.
                c.V1 = c.S0;
                c.V0 = mem.ReadU16((c.V1 + 0x26) & 0xFFFFFFFF);
                // A slot that already holds the key ends the search with nothing written, so
                // calling this twice with the same A1 does not create a second record.
                if (c.V0 == c.A1)
                {
                    break;
                }
                // A zero key marks a free slot. The first free slot is taken even if a later slot
                // holds the key.
                if (c.V0 == 0)
                {
                    c.A0 = c.A0 + 1;
                    c.A0 = c.S0 + 0;
                    c.RA = 0x80172490;
                    // The slot is passed to DestroyEntity_tt_004 before any field is written, so
                    // the copies below land on whatever state that call leaves.
                    DestroyEntity_tt_004(c, m);
                    c.V0 = c.S2 + 0xDA;
                    // The new record gets the key A1 + 0xDA and copies the source's halfwords at
                    // +0x24 and +0x14. Its word at +0x34 is set to 0x04000000.
                    mem.WriteU16((c.S0 + 0x26) & 0xFFFFFFFF, (ushort)c.V0);
                    c.V0 = mem.ReadU16((c.S1 + 0x24) & 0xFFFFFFFF);
                    mem.WriteU16((c.S0 + 0x24) & 0xFFFFFFFF, (ushort)c.V0);
                    c.V1 = mem.ReadU16((c.S1 + 0x14) & 0xFFFFFFFF);
                    c.V0 = 0x04000000;
                    mem.WriteU32((c.S0 + 0x34) & 0xFFFFFFFF, c.V0);
                    mem.WriteU16((c.S0 + 0x14) & 0xFFFFFFFF, (ushort)c.V1);
                    c.V0 = mem.ReadU32((c.S1 + 0x0) & 0xFFFFFFFF);
                    mem.WriteU32((c.S0 + 0x0) & 0xFFFFFFFF, c.V0);
                    c.V0 = mem.ReadU32((c.S1 + 0x4) & 0xFFFFFFFF);
                    // The source address is kept at +0x8C, and the source's words at +0 and +4 are
                    // copied. The read of +4 comes before the write to +0x8C, so it is not
                    // affected even if source and slot were the same address.
                    mem.WriteU32((c.S0 + 0x8C) & 0xFFFFFFFF, c.S1);
                    mem.WriteU32((c.S0 + 0x4) & 0xFFFFFFFF, c.V0);
                    break;
                }
                // A0 counts the slots checked. Tracing it, slots 0, 1 and 2 are checked, and when
                // A0 reaches 3 the loop ends with no write.
                c.A0 = c.A0 + 1;
                c.V0 = ((int)c.A0 < 3) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.S0 = c.V1 + 0xBC;
                    break;
                }
                c.S0 = c.V1 + 0xBC;
            }
            // Restores the registers saved at the start, in the same frame layout, then gives the
            // 32 bytes back to SP.
            c.RA = mem.ReadU32((c.SP + 0x1C) & 0xFFFFFFFF);
            c.S2 = mem.ReadU32((c.SP + 0x18) & 0xFFFFFFFF);
            c.S1 = mem.ReadU32((c.SP + 0x14) & 0xFFFFFFFF);
            c.S0 = mem.ReadU32((c.SP + 0x10) & 0xFFFFFFFF);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Gets a record address from the function pointer stored at 0x8003C7CC (0x80040000 −
        /// 0x3834), called with A0 = 0x11 and A1 = 0x2F. If that call returns a nonzero address in
        /// V0, the record is prepared the same way as in func_us_80172420. The differences are that
        /// the key at +0x26 is 0xDF when A1 was nonzero and 0xDE when it was zero, and A2 is stored
        /// at +0x30. If the call returns zero, nothing is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801724E8(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 40;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 28, c.S3);
            c.S3 = c.A2;
            // The incoming A0, A1 and A2 are moved into S1, S2 and S3 first, because A0 and A1 are
            // overwritten here with the call's arguments.
            c.A0 = 0x11;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32((c.V0 - 0x3834) & 0xFFFFFFFF);
            c.A1 = 0x2F;
            mem.WriteU32(c.SP + 32, c.RA);
            mem.WriteU32(c.SP + 16, c.S0);
            c.RA = 0x80172520;
            // RA is set to the address that follows, so the called routine returns into this
            // method. V0 then holds the address that was produced.
            Dispatcher.Call(c, m, c.V0);
            c.S0 = c.V0;
            if (c.S0 != 0)
            {
                c.A0 = c.S0 + 0;
                c.RA = 0x80172534;
                DestroyEntity_tt_004(c, m);
                // The first assignment of 0xDF is overwritten on the zero path, so A1 == 0 gives
                // 0xDE and any other value gives 0xDF.
                if (c.S2 != 0)
                {
                    c.V0 = 0xDF;
                }
                else
                {
                    c.V0 = 0xDF;
                    c.V0 = 0xDE;
                }
                mem.WriteU16((c.S0 + 0x26) & 0xFFFFFFFF, (ushort)c.V0);
                c.V0 = mem.ReadU16((c.S1 + 0x24) & 0xFFFFFFFF);
                mem.WriteU16((c.S0 + 0x24) & 0xFFFFFFFF, (ushort)c.V0);
                c.V1 = mem.ReadU16((c.S1 + 0x14) & 0xFFFFFFFF);
                c.V0 = 0x04000000;
                mem.WriteU32((c.S0 + 0x34) & 0xFFFFFFFF, c.V0);
                mem.WriteU16((c.S0 + 0x14) & 0xFFFFFFFF, (ushort)c.V1);
                c.V0 = mem.ReadU32((c.S1 + 0x0) & 0xFFFFFFFF);
                mem.WriteU32((c.S0 + 0x0) & 0xFFFFFFFF, c.V0);
                c.V0 = mem.ReadU32((c.S1 + 0x4) & 0xFFFFFFFF);
                mem.WriteU32((c.S0 + 0x8C) & 0xFFFFFFFF, c.S1);
                // Only the low 16 bits of the incoming A2 are kept at +0x30.
                mem.WriteU16((c.S0 + 0x30) & 0xFFFFFFFF, (ushort)c.S3);
                mem.WriteU32((c.S0 + 0x4) & 0xFFFFFFFF, c.V0);
            }
            // Restores the 40-byte frame: S0 at +0x10 up to RA at +0x20.
            c.RA = mem.ReadU32((c.SP + 0x20) & 0xFFFFFFFF);
            c.S3 = mem.ReadU32((c.SP + 0x1C) & 0xFFFFFFFF);
            c.S2 = mem.ReadU32((c.SP + 0x18) & 0xFFFFFFFF);
            c.S1 = mem.ReadU32((c.SP + 0x14) & 0xFFFFFFFF);
            c.S0 = mem.ReadU32((c.SP + 0x10) & 0xFFFFFFFF);
            c.SP = c.SP + 40;
        }
        /// <summary>
        /// Fills the node list picked by the word at A0 + 0x64 from a byte table of 12-byte
        /// records. From each record only the even-offset bytes are read. A1 selects which pair of
        /// tables is used and A2 selects the table within that pair. The same loop fills three
        /// 96-word arrays: 0x801786D4, 0x80178854 and 0x801789D4, each 0x180 bytes apart. Each
        /// entry is a signed halfword from an 8-byte-stride table, multiplied by 8 and added to
        /// 0x1F800020.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_8017259C(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The shifts give index × 52, built as ((index × 2 + index) × 4 + index) × 4. Index 2
            // gives 104, so the first node is 0x80086FEC + 0x68 = 0x80087054.
            c.V0 = mem.ReadU32((c.A0 + 0x64) & 0xFFFFFFFF);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            // When A1 is zero, 72 (0x48) nodes are filled from table 0x80170594 or 0x801708F4.
            // When A1 is nonzero, all 96 nodes are filled from table 0x801710E4 or 0x80171564.
            if (c.A1 == 0)
            {
                c.A3 = c.V1 + c.V0;
                c.A1 = 0x80170000;
                c.A1 = c.A1 + 0x594;
                if (c.A2 == 0)
                {
                    c.T2 = 0x1F800000;
                }
                else
                {
                    c.T2 = 0x1F800000;
                    c.A1 = 0x80170000;
                    c.A1 = c.A1 + 0x8F4;
                }
                // A2 is reused as the node counter, A0 as the counter × 4 for the word arrays, T1
                // as a moving pointer into the first array, and T0 as the byte offset into the
                // halfword table.
                c.A2 = 0;
                c.T2 = c.T2 | 0x20;
                c.T1 = 0x80180000;
                c.T1 = c.T1 - 0x792C;
                c.T0 = 0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // A1 moves 2 bytes per read and makes six reads, so each node uses 12 table
                    // bytes. 72 records span 0x360 bytes, which is exactly the gap between
                    // 0x80170594 and 0x801708F4.
                    c.V0 = mem.ReadU8((c.A1 + 0x0) & 0xFFFFFFFF);
                    c.A1 = c.A1 + 2;
                    c.A0 = c.A2 << 2;
                    c.A2 = c.A2 + 1;
                    mem.WriteU8((c.A3 + 0xC) & 0xFFFFFFFF, (byte)c.V0);
                    c.V0 = mem.ReadU8((c.A1 + 0x0) & 0xFFFFFFFF);
                    c.A1 = c.A1 + 2;
                    mem.WriteU8((c.A3 + 0xD) & 0xFFFFFFFF, (byte)c.V0);
                    c.V0 = mem.ReadU8((c.A1 + 0x0) & 0xFFFFFFFF);
                    c.A1 = c.A1 + 2;
                    mem.WriteU8((c.A3 + 0x18) & 0xFFFFFFFF, (byte)c.V0);
                    c.V0 = mem.ReadU8((c.A1 + 0x0) & 0xFFFFFFFF);
                    c.A1 = c.A1 + 2;
                    mem.WriteU8((c.A3 + 0x19) & 0xFFFFFFFF, (byte)c.V0);
                    c.V0 = mem.ReadU8((c.A1 + 0x0) & 0xFFFFFFFF);
                    c.A1 = c.A1 + 2;
                    // The fifth byte goes to both +0x30 and +0x24, and the sixth byte goes to both
                    // +0x31 and +0x25. Every node also gets the fixed halfwords 0x140 at +0xE and
                    // 0x10A at +0x32.
                    mem.WriteU8((c.A3 + 0x30) & 0xFFFFFFFF, (byte)c.V0);
                    mem.WriteU8((c.A3 + 0x24) & 0xFFFFFFFF, (byte)c.V0);
                    c.V1 = mem.ReadU8((c.A1 + 0x0) & 0xFFFFFFFF);
                    c.A1 = c.A1 + 2;
                    c.V0 = 0x140;
                    mem.WriteU16((c.A3 + 0xE) & 0xFFFFFFFF, (ushort)c.V0);
                    c.V0 = 0x10A;
                    mem.WriteU16((c.A3 + 0x32) & 0xFFFFFFFF, (ushort)c.V0);
                    mem.WriteU8((c.A3 + 0x31) & 0xFFFFFFFF, (byte)c.V1);
                    mem.WriteU8((c.A3 + 0x25) & 0xFFFFFFFF, (byte)c.V1);
                    c.At = 0x80170000;
                    c.At = c.At + c.T0;
                    // The table halfword is sign-extended and then shifted left by 3. A value of 3
                    // gives 24 + 0x1F800020 = 0x1F800038, and −1 gives 0x1F800018.
                    c.V0 = (uint)(short)mem.ReadU16((c.At + 0x354) & 0xFFFFFFFF);
                    // Each node's word at +0 is the address of the next node. The walk follows
                    // that link instead of stepping by 52 bytes.
                    c.A3 = mem.ReadU32((c.A3 + 0x0) & 0xFFFFFFFF);
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.T2;
                    // The three arrays take the halfwords at table offsets +0, +2 and +4 of the
                    // same 8-byte row, all at the same array index.
                    mem.WriteU32((c.T1 + 0x0) & 0xFFFFFFFF, c.V0);
                    c.At = 0x80170000;
                    c.At = c.At + c.T0;
                    c.V0 = (uint)(short)mem.ReadU16((c.At + 0x356) & 0xFFFFFFFF);
                    c.T1 = c.T1 + 4;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.T2;
                    c.At = 0x80180000;
                    c.At = c.At + c.A0;
                    mem.WriteU32((c.At - 0x77AC) & 0xFFFFFFFF, c.V0);
                    c.At = 0x80170000;
                    c.At = c.At + c.T0;
                    c.V0 = (uint)(short)mem.ReadU16((c.At + 0x358) & 0xFFFFFFFF);
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.T2;
                    c.At = 0x80180000;
                    c.At = c.At + c.A0;
                    mem.WriteU32((c.At - 0x762C) & 0xFFFFFFFF, c.V0);
                    // The counter is tested after it has been incremented, so the loop runs for
                    // counter values 0 through 71.
                    c.V0 = ((int)c.A2 < 0x48) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.T0 = c.T0 + 8;
                }
                c.T0 = c.T0 + 8;
                // The 24 nodes left after the 72 filled ones are not rewritten. Only bit 8 of
                // their halfword at +0x32 is set, and their other fields keep their previous
                // contents.
                c.V0 = ((int)c.A2 < 0x60) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16((c.A3 + 0x32) & 0xFFFFFFFF);
                        c.A2 = c.A2 + 1;
                        c.V0 = c.V0 | 8;
                        mem.WriteU16((c.A3 + 0x32) & 0xFFFFFFFF, (ushort)c.V0);
                        c.V0 = ((int)c.A2 < 0x60) ? 1u : 0u;
                        c.A3 = mem.ReadU32((c.A3 + 0x0) & 0xFFFFFFFF);
                    } while (c.V0 != 0);
                }
                return;
            }
            // The A1-nonzero path repeats the same record layout and array writes. It reads the
            // halfword table from 0x80170DE4 and stops at 96 nodes, so no nodes are left for the
            // flag-only walk.
            c.A3 = c.V1 + c.V0;
            c.A1 = 0x80170000;
            c.A1 = c.A1 + 0x10E4;
            if (c.A2 == 0)
            {
                c.T2 = 0x1F800000;
            }
            else
            {
                c.T2 = 0x1F800000;
                c.A1 = 0x80170000;
                c.A1 = c.A1 + 0x1564;
            }
            c.A2 = 0;
            c.T2 = c.T2 | 0x20;
            c.T1 = 0x80180000;
            c.T1 = c.T1 - 0x792C;
            c.T0 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8((c.A1 + 0x0) & 0xFFFFFFFF);
                c.A1 = c.A1 + 2;
                c.A0 = c.A2 << 2;
                c.A2 = c.A2 + 1;
                mem.WriteU8((c.A3 + 0xC) & 0xFFFFFFFF, (byte)c.V0);
                c.V0 = mem.ReadU8((c.A1 + 0x0) & 0xFFFFFFFF);
                c.A1 = c.A1 + 2;
                mem.WriteU8((c.A3 + 0xD) & 0xFFFFFFFF, (byte)c.V0);
                c.V0 = mem.ReadU8((c.A1 + 0x0) & 0xFFFFFFFF);
                c.A1 = c.A1 + 2;
                mem.WriteU8((c.A3 + 0x18) & 0xFFFFFFFF, (byte)c.V0);
                c.V0 = mem.ReadU8((c.A1 + 0x0) & 0xFFFFFFFF);
                c.A1 = c.A1 + 2;
                mem.WriteU8((c.A3 + 0x19) & 0xFFFFFFFF, (byte)c.V0);
                c.V0 = mem.ReadU8((c.A1 + 0x0) & 0xFFFFFFFF);
                c.A1 = c.A1 + 2;
                mem.WriteU8((c.A3 + 0x30) & 0xFFFFFFFF, (byte)c.V0);
                mem.WriteU8((c.A3 + 0x24) & 0xFFFFFFFF, (byte)c.V0);
                c.V1 = mem.ReadU8((c.A1 + 0x0) & 0xFFFFFFFF);
                c.A1 = c.A1 + 2;
                c.V0 = 0x140;
                mem.WriteU16((c.A3 + 0xE) & 0xFFFFFFFF, (ushort)c.V0);
                c.V0 = 0x10A;
                mem.WriteU16((c.A3 + 0x32) & 0xFFFFFFFF, (ushort)c.V0);
                mem.WriteU8((c.A3 + 0x31) & 0xFFFFFFFF, (byte)c.V1);
                mem.WriteU8((c.A3 + 0x25) & 0xFFFFFFFF, (byte)c.V1);
                c.At = 0x80170000;
                c.At = c.At + c.T0;
                c.V0 = (uint)(short)mem.ReadU16((c.At + 0xDE4) & 0xFFFFFFFF);
                c.A3 = mem.ReadU32((c.A3 + 0x0) & 0xFFFFFFFF);
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.T2;
                mem.WriteU32((c.T1 + 0x0) & 0xFFFFFFFF, c.V0);
                c.At = 0x80170000;
                c.At = c.At + c.T0;
                c.V0 = (uint)(short)mem.ReadU16((c.At + 0xDE6) & 0xFFFFFFFF);
                c.T1 = c.T1 + 4;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.T2;
                c.At = 0x80180000;
                c.At = c.At + c.A0;
                mem.WriteU32((c.At - 0x77AC) & 0xFFFFFFFF, c.V0);
                c.At = 0x80170000;
                c.At = c.At + c.T0;
                c.V0 = (uint)(short)mem.ReadU16((c.At + 0xDE8) & 0xFFFFFFFF);
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.T2;
                c.At = 0x80180000;
                c.At = c.At + c.A0;
                mem.WriteU32((c.At - 0x762C) & 0xFFFFFFFF, c.V0);
                // 96 records of 12 bytes span 0x480 bytes, which is the gap between 0x801710E4 and
                // 0x80171564.
                c.V0 = ((int)c.A2 < 0x60) ? 1u : 0u;
                if (c.V0 == 0) break;
                c.T0 = c.T0 + 8;
            }
            c.T0 = c.T0 + 8;
        }
        /// <summary>
        /// Writes fixed values into the first A2 nodes of the list picked by the word at A0 + 0x64,
        /// then sets bit 8 of +0x32 in every node after those, up to node 96. A1 == 0 writes bytes
        /// 0x30 and 0x5F into the pairs at +0x24/+0xC and +0x30/+0x18. Any other A1 writes 0x60 and
        /// 0x8F there. Both paths write 0x1B at +0x1A, 0x140 at +0xE, 0x70 at +0x31/+0x25, 0x108 at
        /// +0x32, and zero at +0x19 and +0xD.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_8017280C(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The 16-byte change to SP is undone at the end; nothing is stored in that space.
            c.V0 = mem.ReadU32((c.A0 + 0x64) & 0xFFFFFFFF);
            c.SP = c.SP - 16;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            if (c.A1 == 0)
            {
                c.V1 = c.V1 + c.V0;
                // If A2 is zero or negative, no node is filled and A0 stays 0, so the flag walk
                // below covers all 96 nodes.
                if ((int)c.A2 <= 0)
                {
                    c.A0 = 0;
                }
                else
                {
                    c.A0 = 0;
                    c.T3 = 0x1B;
                    c.T2 = 0x140;
                    c.T0 = 0x30;
                    c.A3 = 0x5F;
                    c.A1 = 0x70;
                    c.T1 = 0x108;
                    c.A0 = c.A0 + 1;
                    // The comparison is made before the node is written, so the last node is still
                    // written when it turns false. For A2 = 3, nodes 0, 1 and 2 are filled and A0
                    // leaves the loop as 3.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = ((int)c.A0 < (int)c.A2) ? 1u : 0u;
                        mem.WriteU16((c.V1 + 0x1A) & 0xFFFFFFFF, (ushort)c.T3);
                        mem.WriteU16((c.V1 + 0xE) & 0xFFFFFFFF, (ushort)c.T2);
                        mem.WriteU8((c.V1 + 0x24) & 0xFFFFFFFF, (byte)c.T0);
                        mem.WriteU8((c.V1 + 0xC) & 0xFFFFFFFF, (byte)c.T0);
                        mem.WriteU8((c.V1 + 0x30) & 0xFFFFFFFF, (byte)c.A3);
                        mem.WriteU8((c.V1 + 0x18) & 0xFFFFFFFF, (byte)c.A3);
                        mem.WriteU8((c.V1 + 0x19) & 0xFFFFFFFF, 0);
                        mem.WriteU8((c.V1 + 0xD) & 0xFFFFFFFF, 0);
                        mem.WriteU8((c.V1 + 0x31) & 0xFFFFFFFF, (byte)c.A1);
                        mem.WriteU8((c.V1 + 0x25) & 0xFFFFFFFF, (byte)c.A1);
                        mem.WriteU16((c.V1 + 0x32) & 0xFFFFFFFF, (ushort)c.T1);
                        c.V1 = mem.ReadU32((c.V1 + 0x0) & 0xFFFFFFFF);
                        if (c.V0 == 0) break;
                        c.A0 = c.A0 + 1;
                    }
                    // Adding 1 and then subtracting 1 leaves A0 equal to the number of nodes
                    // filled, and the flag walk continues from there.
                    c.A0 = c.A0 + 1;
                    c.A0 = c.A0 - 1;
                }
            }
            else
            {
                c.V1 = c.V1 + c.V0;
                if ((int)c.A2 <= 0)
                {
                    c.A0 = 0;
                }
                else
                {
                    c.A0 = 0;
                    c.T3 = 0x1B;
                    c.T2 = 0x140;
                    c.T0 = 0x60;
                    c.A3 = 0x8F;
                    c.A1 = 0x70;
                    c.T1 = 0x108;
                    c.A0 = c.A0 + 1;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = ((int)c.A0 < (int)c.A2) ? 1u : 0u;
                        mem.WriteU16((c.V1 + 0x1A) & 0xFFFFFFFF, (ushort)c.T3);
                        mem.WriteU16((c.V1 + 0xE) & 0xFFFFFFFF, (ushort)c.T2);
                        mem.WriteU8((c.V1 + 0x24) & 0xFFFFFFFF, (byte)c.T0);
                        mem.WriteU8((c.V1 + 0xC) & 0xFFFFFFFF, (byte)c.T0);
                        mem.WriteU8((c.V1 + 0x30) & 0xFFFFFFFF, (byte)c.A3);
                        mem.WriteU8((c.V1 + 0x18) & 0xFFFFFFFF, (byte)c.A3);
                        mem.WriteU8((c.V1 + 0x19) & 0xFFFFFFFF, 0);
                        mem.WriteU8((c.V1 + 0xD) & 0xFFFFFFFF, 0);
                        mem.WriteU8((c.V1 + 0x31) & 0xFFFFFFFF, (byte)c.A1);
                        mem.WriteU8((c.V1 + 0x25) & 0xFFFFFFFF, (byte)c.A1);
                        mem.WriteU16((c.V1 + 0x32) & 0xFFFFFFFF, (ushort)c.T1);
                        c.V1 = mem.ReadU32((c.V1 + 0x0) & 0xFFFFFFFF);
                        if (c.V0 == 0) break;
                        c.A0 = c.A0 + 1;
                    }
                    c.A0 = c.A0 + 1;
                    c.A0 = c.A0 - 1;
                }
            }
            // For A2 = 40, nodes 40 to 95 get 8 ORed into +0x32. If A2 is 96 or more, this walk
            // does nothing.
            c.V0 = ((int)c.A0 < 0x60) ? 1u : 0u;
            if (c.V0 != 0)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16((c.V1 + 0x32) & 0xFFFFFFFF);
                    c.A0 = c.A0 + 1;
                    c.V0 = c.V0 | 8;
                    mem.WriteU16((c.V1 + 0x32) & 0xFFFFFFFF, (ushort)c.V0);
                    c.V0 = ((int)c.A0 < 0x60) ? 1u : 0u;
                    c.V1 = mem.ReadU32((c.V1 + 0x0) & 0xFFFFFFFF);
                } while (c.V0 != 0);
            }
            c.SP = c.SP + 16;
        }
        /// <summary>
        /// Runs each pass on the record in A0. The halfword at +0x7C holds the value that +0x26 had
        /// on the previous pass: it is copied there at the end of every pass that reaches the
        /// common exit. While +0x7C is zero, the setup path runs; it acts only when +0x26 is 0xD1
        /// or 0xD8. After that, +0x26 values 0xD1–0xD5 are handled through a jump table, and other
        /// values only reach the common exit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_80172940(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 16, c.S0);
            // +0x7C is read as a signed halfword, but the test only distinguishes zero from
            // nonzero.
            c.V0 = (uint)(short)mem.ReadU16((c.S1 + 0x7C) & 0xFFFFFFFF);
            if (c.V0 != 0)
            {
                c.V0 = 0xD1;
                c.V0 = mem.ReadU16((c.S1 + 0x26) & 0xFFFFFFFF);
                // The subtraction and the unsigned compare against 5 accept 0xD1–0xD5 in a single
                // test. Values below 0xD1 wrap to large numbers and fail the test.
                c.V1 = c.V0 - 0xD1;
                c.V0 = (c.V1 < 5) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 << 2;
                }
                else
                {
                    c.V0 = c.V1 << 2;
                    c.At = 0x80170000;
                    c.At = c.At + c.V0;
                    // Each jump-table word sits at 0x80172330 + 4 × (state − 0xD1) and holds a
                    // handler address. The switch runs the three handlers present here and hands
                    // any other address to Dispatcher.Call.
                    c.V0 = mem.ReadU32((c.At + 0x2330) & 0xFFFFFFFF);
                    switch (c.V0)
                    {
                        // Sets +0x34 to 0x0C820000 and advances the step counter at +0x2C by one.
                        case 0x80172AF4:
                            c.V0 = mem.ReadU16((c.S1 + 0x2C) & 0xFFFFFFFF);
                            c.V1 = 0x0C820000;
                            mem.WriteU32((c.S1 + 0x34) & 0xFFFFFFFF, c.V1);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16((c.S1 + 0x2C) & 0xFFFFFFFF, (ushort)c.V0);
                            break;
                        // Besides the +0x34 value and the step increment, this handler stores two
                        // words. +0x90 is (word at 0x800730B0 × 256) + signed halfword at
                        // 0x8007308E, and +0x94 is (word at 0x800730B4 × 256) + signed halfword at
                        // 0x80073092. A word of 2 with a halfword of 5 gives 0x205.
                        case 0x80172B00:
                            c.V0 = 0x0C820000;
                            mem.WriteU32((c.S1 + 0x34) & 0xFFFFFFFF, c.V0);
                            c.V0 = 0x80070000;
                            c.V0 = mem.ReadU32((c.V0 + 0x30B0) & 0xFFFFFFFF);
                            c.V1 = 0x80070000;
                            c.V1 = (uint)(short)mem.ReadU16((c.V1 + 0x308E) & 0xFFFFFFFF);
                            c.V0 = c.V0 << 8;
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU32((c.S1 + 0x90) & 0xFFFFFFFF, c.V0);
                            c.V1 = 0x80070000;
                            c.V1 = mem.ReadU32((c.V1 + 0x30B4) & 0xFFFFFFFF);
                            c.V0 = mem.ReadU16((c.S1 + 0x2C) & 0xFFFFFFFF);
                            c.A0 = 0x80070000;
                            c.A0 = (uint)(short)mem.ReadU16((c.A0 + 0x3092) & 0xFFFFFFFF);
                            c.V0 = c.V0 + 1;
                            c.V1 = c.V1 << 8;
                            c.V1 = c.V1 + c.A0;
                            mem.WriteU16((c.S1 + 0x2C) & 0xFFFFFFFF, (ushort)c.V0);
                            mem.WriteU32((c.S1 + 0x94) & 0xFFFFFFFF, c.V1);
                            break;
                        // Same as the first handler, except that +0x34 gets 0x04820000.
                        case 0x80172B50:
                            c.V0 = mem.ReadU16((c.S1 + 0x2C) & 0xFFFFFFFF);
                            c.V1 = 0x04820000;
                            mem.WriteU32((c.S1 + 0x34) & 0xFFFFFFFF, c.V1);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16((c.S1 + 0x2C) & 0xFFFFFFFF, (ushort)c.V0);
                            break;
                        default:
                            Dispatcher.Call(c, m, c.V0);
                            return;
                    }
                }
            }
            else
            {
                // The setup path goes ahead only for 0xD1 and 0xD8. V0 holds 0xD1 for the first
                // test and is changed to 0xD8 only if that test fails.
                c.V0 = 0xD1;
                c.V1 = mem.ReadU16((c.S1 + 0x26) & 0xFFFFFFFF);
                if (c.V1 == c.V0)
                {
                    c.A0 = 4;
                }
                else
                {
                    c.A0 = 4;
                    c.V0 = 0xD8;
                }
                if (c.V1 == c.V0)
                {
                    // Calls the pointer stored at 0x8003C7B8 with A0 = 4 and A1 = 0x60. Its result
                    // is then sign-extended from 16 bits.
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32((c.V0 - 0x3848) & 0xFFFFFFFF);
                    c.A1 = 0x60;
                    c.RA = 0x80172994;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 0xFFFFFFFF;
                    // A result of −1 is still stored at +0x64. The record is then passed to
                    // DestroyEntity_tt_004 and this method returns early, skipping the update of
                    // +0x7C at the end.
                    if (c.V0 == c.V1)
                    {
                        mem.WriteU32((c.S1 + 0x64) & 0xFFFFFFFF, c.V0);
                        c.A0 = c.S1 + 0;
                        c.RA = 0x801729B0;
                        DestroyEntity_tt_004(c, m);
                        c.RA = mem.ReadU32((c.SP + 0x18) & 0xFFFFFFFF);
                        c.S1 = mem.ReadU32((c.SP + 0x14) & 0xFFFFFFFF);
                        c.S0 = mem.ReadU32((c.SP + 0x10) & 0xFFFFFFFF);
                        c.SP = c.SP + 32;
                        return;
                    }
                    // Any other result becomes the list index at +0x64. It selects the first node
                    // at 0x80086FEC + 52 × index, worked out in the same way as in
                    // func_us_8017259C.
                    mem.WriteU32((c.S1 + 0x64) & 0xFFFFFFFF, c.V0);
                    c.A0 = 0;
                    c.A3 = 0x1B;
                    c.A2 = 0x140;
                    c.A1 = 0x108;
                    c.V1 = mem.ReadU32((c.S1 + 0x64) & 0xFFFFFFFF);
                    c.V0 = 0x0C820000;
                    mem.WriteU32((c.S1 + 0x34) & 0xFFFFFFFF, c.V0);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.V1 = c.V0 + c.V1;
                    c.A0 = c.A0 + 1;
                    // Walks all 96 nodes and writes 0x1B at +0x1A, 0x140 at +0xE and 0x108 at
                    // +0x32. The other node fields are written later by func_us_8017259C.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = ((int)c.A0 < 0x60) ? 1u : 0u;
                        mem.WriteU16((c.V1 + 0x1A) & 0xFFFFFFFF, (ushort)c.A3);
                        mem.WriteU16((c.V1 + 0xE) & 0xFFFFFFFF, (ushort)c.A2);
                        mem.WriteU16((c.V1 + 0x32) & 0xFFFFFFFF, (ushort)c.A1);
                        c.V1 = mem.ReadU32((c.V1 + 0x0) & 0xFFFFFFFF);
                        if (c.V0 == 0) break;
                        c.A0 = c.A0 + 1;
                    }
                    c.A0 = c.A0 + 1;
                    // Calls the pointer at 0x8003C874 with the record in A0, zero in A1 and A2,
                    // and 0x8017864C in A3. The word at 0x8017864C is read right after this call.
                    c.A0 = c.S1 + 0;
                    c.A1 = 0;
                    c.A2 = 0;
                    c.S0 = 0x80180000;
                    c.S0 = c.S0 - 0x79B4;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32((c.V0 - 0x378C) & 0xFFFFFFFF);
                    c.A3 = c.S0;
                    c.RA = 0x80172A3C;
                    Dispatcher.Call(c, m, c.V0);
                    // Multiplying by 0x66666667, shifting the high word right by 2 and subtracting
                    // the sign bit gives the signed quotient by 10, rounded toward zero. For
                    // example, 57 gives 5 and −7 gives 0.
                    c.V1 = 0x66660000;
                    c.V0 = mem.ReadU32((c.S0 + 0x0) & 0xFFFFFFFF);
                    c.V1 = c.V1 | 0x6667;
                    long product = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A0 = c.S1 + 0;
                    c.V0 = (uint)((int)c.V0 >> 31);
                    c.V1 = c.HI;
                    c.V1 = (uint)((int)c.V1 >> 2);
                    c.V1 = c.V1 - c.V0;
                    // The quotient × 12 is a byte offset into a halfword table at 0x801700A4. A
                    // quotient of 5 reads from 0x801700E0.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 0x80170000;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16((c.At + 0xA4) & 0xFFFFFFFF);
                    // The table value is stored at +0x80 and read back sign-extended as A1.
                    // func_us_8017259C then runs with A1 = that value and A2 = 1, with A0 still
                    // pointing at this record. So a zero table value selects 72 nodes from table
                    // 0x801708F4, and a nonzero value selects 96 nodes from table 0x80171564.
                    c.A2 = 1;
                    mem.WriteU16((c.S1 + 0x80) & 0xFFFFFFFF, (ushort)c.V0);
                    c.A1 = (uint)(short)mem.ReadU16((c.S1 + 0x80) & 0xFFFFFFFF);
                    c.V0 = 1;
                    mem.WriteU16((c.S1 + 0x82) & 0xFFFFFFFF, (ushort)c.V0);
                    c.RA = 0x80172A90;
                    func_us_8017259C(c, m);
                    // After the fill, +0x86 and +0x88 are set to 0x400, +0x8C and +0x8E are
                    // cleared, the word at 0x80178658 is cleared and the word at 0x80178B74 is set
                    // to 1. Then the step counter at +0x2C is advanced.
                    c.V0 = 0x400;
                    mem.WriteU16((c.S1 + 0x88) & 0xFFFFFFFF, (ushort)c.V0);
                    mem.WriteU16((c.S1 + 0x86) & 0xFFFFFFFF, (ushort)c.V0);
                    c.V0 = mem.ReadU16((c.S1 + 0x2C) & 0xFFFFFFFF);
                    c.V1 = 1;
                    mem.WriteU16((c.S1 + 0x8E) & 0xFFFFFFFF, (ushort)0);
                    mem.WriteU16((c.S1 + 0x8C) & 0xFFFFFFFF, (ushort)0);
                    c.At = 0x80180000;
                    mem.WriteU32((c.At - 0x79A8) & 0xFFFFFFFF, 0);
                    c.At = 0x80180000;
                    mem.WriteU32((c.At - 0x748C) & 0xFFFFFFFF, c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16((c.S1 + 0x2C) & 0xFFFFFFFF, (ushort)c.V0);
                }
            }
            // This common exit clears the word at 0x80178B80 and copies +0x26 into +0x7C. If +0x26
            // is nonzero, the next pass takes the state path instead of setup.
            c.V0 = mem.ReadU16((c.S1 + 0x26) & 0xFFFFFFFF);
            c.At = 0x80180000;
            mem.WriteU32((c.At - 0x7480) & 0xFFFFFFFF, 0);
            mem.WriteU16((c.S1 + 0x7C) & 0xFFFFFFFF, (ushort)c.V0);
            c.RA = mem.ReadU32((c.SP + 0x18) & 0xFFFFFFFF);
            c.S1 = mem.ReadU32((c.SP + 0x14) & 0xFFFFFFFF);
            c.S0 = mem.ReadU32((c.SP + 0x10) & 0xFFFFFFFF);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Leaves in V0 the largest of the absolute values of A0, A1 and A2, and makes A0–A2
        /// themselves hold those absolute values. With −7, 3 and 5, A0 becomes 7 and 7 is returned.
        /// 0x80000000 stays negative after negation, so it compares lowest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Max3(CpuContext c, IMemory m)
        {
            // The three negations replace the arguments themselves, so a caller that reads A0–A2
            // afterwards sees absolute values.
            if ((int)c.A0 < 0)
            {
                c.A0 = (uint)(0 - c.A0);
            }
            if ((int)c.A1 < 0)
            {
                c.A1 = (uint)(0 - c.A1);
            }
            if ((int)c.A2 < 0)
            {
                c.A2 = (uint)(0 - c.A2);
            }
            // Several comparisons only set flags that a later branch reads. When A0 is not below
            // A1 and not below A2, A0 is returned straight away.
            c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = ((int)c.A1 < (int)c.A0) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.A1 < (int)c.A0) ? 1u : 0u;
                c.V0 = ((int)c.A0 < (int)c.A2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = ((int)c.A1 < (int)c.A0) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.A1 < (int)c.A0) ? 1u : 0u;
                    // Reached only when A0 ≥ A1 and A0 ≥ A2, so on ties A0 wins.
                    c.V0 = c.A0;
                    return;
                }
            }
            if (c.V0 != 0)
            {
                c.V0 = ((int)c.A2 < (int)c.A0) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.A2 < (int)c.A0) ? 1u : 0u;
                c.V0 = ((int)c.A1 < (int)c.A2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = ((int)c.A2 < (int)c.A0) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.A2 < (int)c.A0) ? 1u : 0u;
                    c.V0 = c.A1;
                    return;
                }
            }
            // Tracing each path that reaches this line shows that V0 is 0 here: A2 is the largest.
            // The test below then puts A2 in V0.
            if (c.V0 != 0) return;
            c.V0 = ((int)c.A2 < (int)c.A1) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.A2;
            }
        }
        /// <summary>
        /// Mirrors Max3 but leaves the smallest absolute value in V0. With 4, −2 and 9, the result
        /// is 2. On ties the earliest argument wins: A0, then A1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Min3(CpuContext c, IMemory m)
        {
            if ((int)c.A0 < 0)
            {
                c.A0 = (uint)(0 - c.A0);
            }
            if ((int)c.A1 < 0)
            {
                c.A1 = (uint)(0 - c.A1);
            }
            if ((int)c.A2 < 0)
            {
                c.A2 = (uint)(0 - c.A2);
            }
            // When A1 is not below A0 and A2 is not below A0, A0 is the smallest and is returned
            // straight away.
            c.V0 = ((int)c.A1 < (int)c.A0) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
                c.V0 = ((int)c.A2 < (int)c.A0) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
                    // Reached only when A0 ≤ A1 and A0 ≤ A2.
                    c.V0 = c.A0;
                    return;
                }
            }
            if (c.V0 != 0)
            {
                c.V0 = ((int)c.A0 < (int)c.A2) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.A0 < (int)c.A2) ? 1u : 0u;
                c.V0 = ((int)c.A2 < (int)c.A1) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = ((int)c.A0 < (int)c.A2) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.A0 < (int)c.A2) ? 1u : 0u;
                    c.V0 = c.A1;
                    return;
                }
            }
            // Tracing each path that reaches this line shows that V0 is 0 here and A2 is the
            // smallest, so the final test puts A2 in V0.
            if (c.V0 != 0) return;
            c.V0 = ((int)c.A1 < (int)c.A2) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.A2;
            }
        }
    }
}
