/*
 * Implements sequence and program volume routines over emulated memory. Each method takes its
 * arguments from the A registers of CpuContext, walks tables at fixed addresses through PSMemory,
 * and leaves its result in V0. The sequence routines use the low byte of A0 to pick a
 * pointer-table slot and the high byte to pick a 172-byte record. They stash the whole 16-bit A0
 * at 0x800978DE and return it sign-extended. SpuVmSetSeqVol and SpuVmSeqKeyOff scan a table of
 * 52-byte voice entries whose length is the byte at 0x80086FE8, and the program routines return -1
 * when SpuVmVSetUp reports nonzero.
 */
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_main
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuVmSetSeqVol(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The low byte of A0 times 4 selects a word in the pointer table at 0x80097C9C. For
            // example, A0=0x0203 reads 0x80097CA8 into T0 as the record base.
            c.V0 = (c.A0 & 0xFF);
            c.V0 = (c.V0 << 2);
            c.At = 0x8009_0000U;
            c.At = (c.At + c.V0);
            c.T0 = mem.ReadU32((c.At + 0x7C9C));
            c.SP = (c.SP - 0x8);
            c.At = 0x8009_0000U;
            // The full 16-bit A0 is stashed here, and the final read of this halfword becomes the
            // return value.
            mem.WriteU16((c.At + 0x78DE), (ushort)(c.A0));
            // Shifting left 16 and then logically right 24 isolates bits 8-15, the record index.
            // A0 keeps its shifted form for the later arithmetic shift back.
            c.A0 = (c.A0 << 16);
            c.V1 = (c.A0 >> 24);
            // This shift/add/subtract chain multiplies the index by 172 (3, 12, 11, 44, 43, 172),
            // so record 2 sits 344 bytes past T0.
            c.V0 = (c.V1 << 1);
            c.V0 = (c.V0 + c.V1);
            c.V0 = (c.V0 << 2);
            c.V0 = (c.V0 - c.V1);
            c.V0 = (c.V0 << 2);
            c.V0 = (c.V0 - c.V1);
            c.V0 = (c.V0 << 2);
            c.V1 = (c.V0 + c.T0);
            // The left value is written at +0x74 and read back as 16 bits. If it is 0x80 or more
            // it is replaced by 0x7F, so 0x90 is stored as 0x7F while 0x40 stays as given.
            mem.WriteU16((c.V1 + 0x74), (ushort)(c.A1));
            c.V0 = mem.ReadU16((c.V1 + 0x74));
            // This arithmetic shift sign-extends the original low 16 bits of A0, which later form
            // the voice key.
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = ((c.V0 < 0x80) ? 1u : 0u);
            if (c.V0 != 0)
            {
                mem.WriteU16((c.V1 + 0x76), (ushort)(c.A2));
            }
            else
            {
                mem.WriteU16((c.V1 + 0x76), (ushort)(c.A2));
                c.V0 = 0x7F;
                mem.WriteU16((c.V1 + 0x74), (ushort)(c.V0));
            }
            // The right value at +0x76 gets the same read-back clamp to 0x7F.
            c.V0 = mem.ReadU16((c.V1 + 0x76));
            c.V0 = ((c.V0 < 0x80) ? 1u : 0u);
            if (c.V0 != 0)
            {
                c.V0 = 0x7F;
            }
            else
            {
                c.V0 = 0x7F;
                mem.WriteU16((c.V1 + 0x76), (ushort)(c.V0));
            }
            // T1 and T0 are the 16-bit A1 and A2 inputs times 129 (v<<7 plus v). For example, 0x7F
            // becomes 0x3FFF.
            c.V1 = (c.A1 & 0xFFFF);
            c.V0 = (c.V1 << 7);
            c.T1 = (c.V0 + c.V1);
            c.V1 = (c.A2 & 0xFFFF);
            c.V0 = (c.V1 << 7);
            c.T0 = (c.V0 + c.V1);
            // Voice entries are updated only when the sign-extended low half of A3 equals 1. Any
            // other A3 changes just the record fields.
            c.V0 = (c.A3 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0x1;
            if (c.V0 == c.V1)
            {
                c.V0 = 0x8008_0000U;
                // A voice count of zero skips the scan, leaving A2 zero.
                c.V0 = mem.ReadU8((c.V0 + 0x6FE8));
                if (c.V0 == 0)
                {
                    c.A2 = 0;
                }
                else
                {
                    c.A2 = 0;
                    // Masking yields the original 16-bit A0: low byte slot, high byte record. Each
                    // voice entry's owner field is compared against this key.
                    c.A0 = (c.A0 & 0xFFFF);
                    // A3 and T2 address the first and second halfword of a 16-byte-stride array
                    // that receives T1 and T0.
                    c.A3 = 0x8004_0000U;
                    c.A3 = (c.A3 - 0x4970);
                    c.T2 = (c.A3 + 0x2);
                    c.V0 = (c.A2 << 16);
                    while (true)
                    {
                        // Interrupts.Poll runs once per voice iteration.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // The voice index i is sign-extended from A2 and multiplied by 52 (3, 12,
                        // 13, 52). Voice 3 therefore reads the owner halfword at
                        // 0x80040000+156-0x47CA.
                        c.A1 = (uint)((int)c.V0 >> 16);
                        c.V0 = (c.A1 << 1);
                        c.V0 = (c.V0 + c.A1);
                        c.V0 = (c.V0 << 2);
                        c.V0 = (c.V0 + c.A1);
                        c.V0 = (c.V0 << 2);
                        c.At = 0x8004_0000U;
                        c.At = (c.At + c.V0);
                        c.V0 = mem.ReadU16((c.At - 0x47CA));
                        if (c.V0 != c.A0)
                        {
                            c.V0 = (c.A2 + 0x1);
                        }
                        else
                        {
                            c.V0 = (c.A2 + 0x1);
                            // Shifting left 19 then arithmetically right 15 gives i*16 for the
                            // 16-bit index, so voice 3 maps to offset 48 in the A3/T2 array.
                            c.V0 = (c.A1 << 19);
                            c.V0 = (uint)((int)c.V0 >> 15);
                            c.V1 = (c.V0 + c.A3);
                            c.V0 = (c.V0 + c.T2);
                            mem.WriteU16((c.V1 + 0), (ushort)(c.T1));
                            mem.WriteU16((c.V0 + 0), (ushort)(c.T0));
                            c.At = 0x8004_0000U;
                            c.At = (c.At + c.A1);
                            // Bits 0 and 1 of the voice's flag byte at 0x80040000+i-0x47F0 are
                            // set, and its other bits are kept.
                            c.V0 = mem.ReadU8((c.At - 0x47F0));
                            c.V0 = (c.V0 | 0x3);
                            c.At = 0x8004_0000U;
                            c.At = (c.At + c.A1);
                            mem.WriteU8((c.At - 0x47F0), (byte)(c.V0));
                            c.V0 = (c.A2 + 0x1);
                        }
                        // The next index is compared as a signed 16-bit value against the count,
                        // which is re-read each pass. The loop stops once i+1 reaches the count.
                        c.A2 = c.V0;
                        c.V0 = (c.V0 << 16);
                        c.V1 = 0x8008_0000U;
                        c.V1 = mem.ReadU8((c.V1 + 0x6FE8));
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                        if (c.V0 == 0) break;
                        c.V0 = (c.A2 << 16);
                    }
                    c.V0 = (c.A2 << 16);
                }
            }
            c.V0 = 0x8009_0000U;
            // The stashed A0 is returned sign-extended, so 0x8203 yields 0xFFFF8203.
            c.V0 = (uint)(short)mem.ReadU16((c.V0 + 0x78DE));
            c.SP = (c.SP + 0x8);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuVmGetSeqVol(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = (c.A0 & 0xFF);
            c.V0 = (c.V0 << 2);
            c.At = 0x8009_0000U;
            c.At = (c.At + c.V0);
            c.V1 = mem.ReadU32((c.At + 0x7C9C));
            c.A3 = 0x8009_0000U;
            c.A3 = (c.A3 + 0x78DE);
            mem.WriteU16((c.A3 + 0), (ushort)(c.A0));
            // Masking bits 8-15 before the shift leaves a non-negative record index. GetSeqLVol
            // and GetSeqRVol use the same lookup.
            c.A0 = (c.A0 & 0xFF00);
            c.A0 = (uint)((int)c.A0 >> 8);
            c.V0 = (c.A0 << 1);
            c.V0 = (c.V0 + c.A0);
            c.V0 = (c.V0 << 2);
            c.V0 = (c.V0 - c.A0);
            c.V0 = (c.V0 << 2);
            c.V0 = (c.V0 - c.A0);
            c.V0 = (c.V0 << 2);
            c.V0 = (c.V0 + c.V1);
            c.V1 = mem.ReadU16((c.V0 + 0x74));
            // The halfword at +0x74 is copied to the address in A1 and the one at +0x76 to the
            // address in A2, so both must be writable output addresses.
            mem.WriteU16((c.A1 + 0), (ushort)(c.V1));
            c.V0 = mem.ReadU16((c.V0 + 0x76));
            mem.WriteU16((c.A2 + 0), (ushort)(c.V0));
            // As in SpuVmSetSeqVol, the return is the 16-bit A0 stashed at 0x800978DE.
            c.V0 = (uint)(short)mem.ReadU16((c.A3 + 0));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuVmGetSeqLVol(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = (c.A0 & 0xFF);
            c.V0 = (c.V0 << 2);
            c.At = 0x8009_0000U;
            c.At = (c.At + c.V0);
            c.V1 = mem.ReadU32((c.At + 0x7C9C));
            c.At = 0x8009_0000U;
            mem.WriteU16((c.At + 0x78DE), (ushort)(c.A0));
            c.A0 = (c.A0 & 0xFF00);
            c.A0 = (uint)((int)c.A0 >> 8);
            c.V0 = (c.A0 << 1);
            c.V0 = (c.V0 + c.A0);
            c.V0 = (c.V0 << 2);
            c.V0 = (c.V0 - c.A0);
            c.V0 = (c.V0 << 2);
            c.V0 = (c.V0 - c.A0);
            c.V0 = (c.V0 << 2);
            c.V0 = (c.V0 + c.V1);
            // Only the +0x74 halfword is returned, sign-extended, and no output pointers are
            // written.
            c.V0 = (uint)(short)mem.ReadU16((c.V0 + 0x74));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuVmGetSeqRVol(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = (c.A0 & 0xFF);
            c.V0 = (c.V0 << 2);
            c.At = 0x8009_0000U;
            c.At = (c.At + c.V0);
            c.V1 = mem.ReadU32((c.At + 0x7C9C));
            c.At = 0x8009_0000U;
            mem.WriteU16((c.At + 0x78DE), (ushort)(c.A0));
            c.A0 = (c.A0 & 0xFF00);
            c.A0 = (uint)((int)c.A0 >> 8);
            c.V0 = (c.A0 << 1);
            c.V0 = (c.V0 + c.A0);
            c.V0 = (c.V0 << 2);
            c.V0 = (c.V0 - c.A0);
            c.V0 = (c.V0 << 2);
            c.V0 = (c.V0 - c.A0);
            c.V0 = (c.V0 << 2);
            c.V0 = (c.V0 + c.V1);
            // Identical to SpuVmGetSeqLVol except that it reads the +0x76 halfword.
            c.V0 = (uint)(short)mem.ReadU16((c.V0 + 0x76));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuVmSeqKeyOff(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x8008_0000U;
            c.V0 = mem.ReadU8((c.V0 + 0x6FE8));
            // With no voices, A3 is cleared and V0 keeps the zero count just read.
            if (c.V0 == 0)
            {
                c.A3 = 0;
                return;
            }
            c.A3 = 0;
            // T1 is the sign-extended low half of A0. The owner field is sign-extended too before
            // comparison, so keys with bit 15 set still match.
            c.V0 = (c.A0 << 16);
            c.T1 = (uint)((int)c.V0 >> 16);
            c.T2 = 0x8009_0000U;
            c.T2 = (c.T2 + 0x78E2);
            c.T0 = 0x1;
            // The loop counter lives in A3 and is masked to a byte at each use.
            c.V0 = (c.A3 & 0xFF);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = (c.V0 << 1);
                c.V1 = (c.V1 + c.V0);
                c.V1 = (c.V1 << 2);
                c.V1 = (c.V1 + c.V0);
                c.V1 = (c.V1 << 2);
                c.At = 0x8004_0000U;
                c.At = (c.At + c.V1);
                c.V0 = (uint)(short)mem.ReadU16((c.At - 0x47CA));
                if (c.V0 != c.T1)
                {
                    c.V0 = (c.A3 & 0xFF);
                }
                else
                {
                    c.V0 = (c.A3 & 0xFF);
                    // The matching voice number is written to the halfword at 0x800978E2 and read
                    // back into V1 and A0 for the mask and offset steps.
                    mem.WriteU16((c.T2 + 0), (ushort)(c.V0));
                    c.V1 = 0x8009_0000U;
                    c.V1 = mem.ReadU16((c.V1 + 0x78E2));
                    c.A0 = (c.V1 & 0xFFFF);
                    // Voices 0-15 set bit v in A2 and leave A1 zero, while voices 16 and up set
                    // bit v-16 in A1. For example, voice 18 gives A1=4 and A2=0.
                    c.V0 = ((c.A0 < 0x10) ? 1u : 0u);
                    if (c.V0 == 0)
                    {
                        c.A2 = (c.T0 << ((int)c.A0 & 31));
                        c.A2 = 0;
                        c.V0 = (c.A0 - 0x10);
                        c.A1 = (c.T0 << ((int)c.V0 & 31));
                    }
                    else
                    {
                        c.A2 = (c.T0 << ((int)c.A0 & 31));
                        c.A1 = 0;
                    }
                    // V0 becomes 52 times the voice number, used to clear that entry's byte at
                    // -0x47BD and halfwords at -0x47D4 and -0x47D8.
                    c.V1 = (c.V1 & 0xFFFF);
                    c.V0 = (c.V1 << 1);
                    c.V0 = (c.V0 + c.V1);
                    c.V0 = (c.V0 << 2);
                    c.V0 = (c.V0 + c.V1);
                    c.V0 = (c.V0 << 2);
                    c.At = 0x8004_0000U;
                    c.At = (c.At + c.V0);
                    mem.WriteU8((c.At - 0x47BD), (byte)(0));
                    c.V1 = 0x800A_0000U;
                    c.V1 = mem.ReadU16((c.V1 - 0x7768));
                    c.A0 = 0x800A_0000U;
                    c.A0 = mem.ReadU16((c.A0 - 0x7764));
                    c.At = 0x8004_0000U;
                    c.At = (c.At + c.V0);
                    mem.WriteU16((c.At - 0x47D4), (ushort)(0));
                    c.At = 0x8004_0000U;
                    c.At = (c.At + c.V0);
                    mem.WriteU16((c.At - 0x47D8), (ushort)(0));
                    c.V0 = 0x8004_0000U;
                    c.V0 = mem.ReadU16((c.V0 - 0x4228));
                    // The low mask is ORed into the halfword at 0x800A0000-0x7768, and those bits
                    // are cleared in the halfword at 0x80040000-0x4228. ~(0|x) is plain bitwise
                    // NOT.
                    c.V1 = (c.A2 | c.V1);
                    c.At = 0x800A_0000U;
                    mem.WriteU16((c.At - 0x7768), (ushort)(c.V1));
                    c.V1 = ~(0 | c.V1);
                    c.V0 = (c.V0 & c.V1);
                    c.At = 0x8004_0000U;
                    mem.WriteU16((c.At - 0x4228), (ushort)(c.V0));
                    c.V0 = 0x8004_0000U;
                    c.V0 = mem.ReadU16((c.V0 - 0x4224));
                    // The high mask does the same with the halfwords at 0x800A0000-0x7764 and
                    // 0x80040000-0x4224.
                    c.A0 = (c.A1 | c.A0);
                    c.At = 0x800A_0000U;
                    mem.WriteU16((c.At - 0x7764), (ushort)(c.A0));
                    c.A0 = ~(0 | c.A0);
                    c.V0 = (c.V0 & c.A0);
                    c.At = 0x8004_0000U;
                    mem.WriteU16((c.At - 0x4224), (ushort)(c.V0));
                }
                // The count byte is re-read every pass, and the loop ends when the byte counter
                // reaches it.
                c.A3 = (c.A3 + 0x1);
                c.V1 = 0x8008_0000U;
                c.V1 = mem.ReadU8((c.V1 + 0x6FE8));
                c.V0 = (c.A3 & 0xFF);
                c.V0 = ((c.V0 < c.V1) ? 1u : 0u);
                if (c.V0 == 0) break;
                c.V0 = (c.A3 & 0xFF);
            }
            // On exit the counter equals the voice count, which is returned.
            c.V0 = (c.A3 & 0xFF);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuVmSetProgVol(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // S0, S1 and RA are saved in a 0x20-byte frame and restored at the end, because this
            // method keeps values in S0 and S1 across SpuVmVSetUp.
            c.SP = (c.SP - 0x20);
            mem.WriteU32((c.SP + 0x14), c.S1);
            c.S1 = c.A2;
            c.A0 = (c.A0 << 16);
            c.A1 = (c.A1 << 16);
            mem.WriteU32((c.SP + 0x10), c.S0);
            // S0 holds the sign-extended low half of A1, used after the call as the index into
            // 16-byte entries.
            c.S0 = (uint)((int)c.A1 >> 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU32((c.SP + 0x18), c.RA);
            c.A1 = c.S0;
            // RA is set to the guest address after the call site, as a jal would, before
            // SpuVmVSetUp runs.
            c.RA = 0x8002_586CU;
            SpuVmVSetUp(c, m);
            // A nonzero result from SpuVmVSetUp makes the method return -1 without touching the
            // table.
            if (c.V0 != 0)
            {
                c.V0 = 0xFFFFFFFF;
            }
            else
            {
                c.V0 = 0xFFFFFFFF;
                // The entry table base is read from 0x80070000-0x3C4C. The low byte of S1 is then
                // stored at entry+1, so index 5 writes base+0x51.
                c.V0 = 0x8007_0000U;
                c.V0 = mem.ReadU32((c.V0 - 0x3C4C));
                c.V1 = (c.S0 << 4);
                c.V0 = (c.V1 + c.V0);
                mem.WriteU8((c.V0 + 1), (byte)(c.S1));
                c.V0 = 0x8007_0000U;
                // The byte is read back as the result, so A2=0x1FF returns 0xFF.
                c.V0 = mem.ReadU32((c.V0 - 0x3C4C));
                c.V1 = (c.V1 + c.V0);
                c.V0 = mem.ReadU8((c.V1 + 1));
            }
            c.RA = mem.ReadU32((c.SP + 0x18));
            c.S1 = mem.ReadU32((c.SP + 0x14));
            c.S0 = mem.ReadU32((c.SP + 0x10));
            c.SP = (c.SP + 0x20);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuVmGetProgVol(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // A 0x18-byte frame is enough here because only S0 and RA need saving when no new
            // value is written.
            c.SP = (c.SP - 0x18);
            c.A0 = (c.A0 << 16);
            c.A1 = (c.A1 << 16);
            mem.WriteU32((c.SP + 0x10), c.S0);
            c.S0 = (uint)((int)c.A1 >> 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU32((c.SP + 0x14), c.RA);
            c.A1 = c.S0;
            c.RA = 0x8002_58D8U;
            SpuVmVSetUp(c, m);
            if (c.V0 != 0)
            {
                c.V0 = 0xFFFFFFFF;
            }
            else
            {
                // V0 is -1 until overwritten by the byte at entry+1 of the table.
                c.V0 = 0xFFFFFFFF;
                c.V1 = 0x8007_0000U;
                c.V1 = mem.ReadU32((c.V1 - 0x3C4C));
                c.V0 = (c.S0 << 4);
                c.V0 = (c.V0 + c.V1);
                c.V0 = mem.ReadU8((c.V0 + 1));
            }
            c.RA = mem.ReadU32((c.SP + 0x14));
            c.S0 = mem.ReadU32((c.SP + 0x10));
            c.SP = (c.SP + 0x18);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuVmSetProgPan(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = (c.SP - 0x20);
            mem.WriteU32((c.SP + 0x14), c.S1);
            c.S1 = c.A2;
            c.A0 = (c.A0 << 16);
            c.A1 = (c.A1 << 16);
            mem.WriteU32((c.SP + 0x10), c.S0);
            c.S0 = (uint)((int)c.A1 >> 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU32((c.SP + 0x18), c.RA);
            c.A1 = c.S0;
            c.RA = 0x8002_5934U;
            SpuVmVSetUp(c, m);
            if (c.V0 != 0)
            {
                c.V0 = 0xFFFFFFFF;
            }
            else
            {
                c.V0 = 0xFFFFFFFF;
                c.V0 = 0x8007_0000U;
                c.V0 = mem.ReadU32((c.V0 - 0x3C4C));
                c.V1 = (c.S0 << 4);
                c.V0 = (c.V1 + c.V0);
                // The layout matches SpuVmSetProgVol but targets the byte at entry+4, and the
                // read-back byte is returned.
                mem.WriteU8((c.V0 + 0x4), (byte)(c.S1));
                c.V0 = 0x8007_0000U;
                c.V0 = mem.ReadU32((c.V0 - 0x3C4C));
                c.V1 = (c.V1 + c.V0);
                c.V0 = mem.ReadU8((c.V1 + 0x4));
            }
            c.RA = mem.ReadU32((c.SP + 0x18));
            c.S1 = mem.ReadU32((c.SP + 0x14));
            c.S0 = mem.ReadU32((c.SP + 0x10));
            c.SP = (c.SP + 0x20);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuVmGetProgPan(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = (c.SP - 0x18);
            c.A0 = (c.A0 << 16);
            c.A1 = (c.A1 << 16);
            mem.WriteU32((c.SP + 0x10), c.S0);
            c.S0 = (uint)((int)c.A1 >> 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU32((c.SP + 0x14), c.RA);
            c.A1 = c.S0;
            c.RA = 0x8002_59A0U;
            SpuVmVSetUp(c, m);
            if (c.V0 != 0)
            {
                c.V0 = 0xFFFFFFFF;
            }
            else
            {
                c.V0 = 0xFFFFFFFF;
                c.V1 = 0x8007_0000U;
                c.V1 = mem.ReadU32((c.V1 - 0x3C4C));
                c.V0 = (c.S0 << 4);
                c.V0 = (c.V0 + c.V1);
                // The byte at entry+4 is returned, or -1 if SpuVmVSetUp failed.
                c.V0 = mem.ReadU8((c.V0 + 0x4));
            }
            c.RA = mem.ReadU32((c.SP + 0x14));
            c.S0 = mem.ReadU32((c.SP + 0x10));
            c.SP = (c.SP + 0x18);
        }
    }
}
