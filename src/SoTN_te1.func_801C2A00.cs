/*
 * Sets up and animates an entity from a 20-byte descriptor table, and lays out a decoded byte
 * string as a chain of 52-byte records. func_801C2A00 picks a descriptor by the entity's index at
 * +0x30. When +0x2C is zero it first calls TE1_InitializeEntity and copies descriptor fields into
 * the entity. In both cases it then calls TE1_AnimateEntity. func_801C2AC8 decodes a 0xFF-escaped
 * string into byte pairs in its stack frame, obtains a record index through a function pointer,
 * and hands off to func_801C2C20/func_801C2C24 (or func_801C2C30). Those routines fill the chain
 * and then unwind func_801C2AC8's 0x60-byte frame themselves.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_te1
    {
        /// <summary>
        /// Takes the entity in A0. Its u16 at +0x30 indexes a table of 20-byte entries at
        /// 0x8018122C. The word at entry+0x10 is always passed to TE1_AnimateEntity, while the copy
        /// of the other fields happens only when the entity's u16 at +0x2C is zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C2A00(CpuContext c,IMemory m)
        {
            var p=(PSMemory)m;
            // The 0x20-byte frame holds S0, S1 and RA at +0x10, +0x14 and +0x18; they are restored
            // in reverse before returning.
            c.SP=c.SP-0x20u;
            p.WriteU32(c.SP+0x14u,c.S1);
            // The entity pointer lives in S1 because A0 is overwritten for both calls and the
            // entity is still needed after the first one.
            c.S1=c.A0;
            p.WriteU32(c.SP+0x18u,c.RA);
            p.WriteU32(c.SP+0x10u,c.S0);
            c.V1=p.ReadU16(c.S1+0x30u);
            c.A0=p.ReadU16(c.S1+0x2Cu);
            // Index times 20 is built as ((i<<2)+i)<<2. For example, index 3 gives 60 = 0x3C, so
            // the entry is at 0x80181268.
            c.V0=c.V1<<2;
            c.V0=c.V0+c.V1;
            c.V0=c.V0<<2;
            c.V1=0x80180000u;
            c.V1=c.V1+0x122Cu;
            // S0 is set to the entry address on both paths because the animation call below reads
            // entry+0x10 either way.
            if (c.A0!=0u)
            {
                c.S0=c.V0+c.V1;
            }
            else
            {
                c.S0=c.V0+c.V1;
                // TE1_InitializeEntity gets 0x801809D4 in A0; the entity is not passed in A0 here,
                // only kept in S1.
                c.A0=0x80180000u;
                c.A0=c.A0+0x09D4u;
                c.RA=0x801C2A48u;
                TE1_InitializeEntity(c,m);
                // Copies entry halfwords +0/+2/+4/+6 to entity +0x54/+0x24/+0x5A/+0x16, and entry
                // bytes +8/+0xA to entity +0x19/+0x18.
                c.V0=p.ReadU16(c.S0);
                p.WriteU16(c.S1+0x54u,(UInt16)c.V0);
                c.V0=p.ReadU16(c.S0+0x02u);
                p.WriteU16(c.S1+0x24u,(UInt16)c.V0);
                c.V0=p.ReadU16(c.S0+0x04u);
                p.WriteU16(c.S1+0x5Au,(UInt16)c.V0);
                c.V0=p.ReadU16(c.S0+0x06u);
                p.WriteU16(c.S1+0x16u,(UInt16)c.V0);
                c.V0=p.ReadU8(c.S0+0x08u);
                p.WriteU8(c.S1+0x19u,(Byte)c.V0);
                c.V0=p.ReadU8(c.S0+0x0Au);
                p.WriteU8(c.S1+0x18u,(Byte)c.V0);
                c.V0=p.ReadU32(c.S0+0x0Cu);
                // A zero word at entry+0x0C leaves the entity's +0x34 as it was.
                if (c.V0!=0u)
                {
                    p.WriteU32(c.S1+0x34u,c.V0);
                }
            }
            // TE1_AnimateEntity receives the entry's +0x10 word in A0 and the entity in A1.
            c.A0=p.ReadU32(c.S0+0x10u);
            c.A1=c.S1;
            c.RA=0x801C2AB0u;
            TE1_AnimateEntity(c,m);
            c.RA=p.ReadU32(c.SP+0x18u);
            c.S1=p.ReadU32(c.SP+0x14u);
            c.S0=p.ReadU32(c.SP+0x10u);
            c.SP=c.SP+0x20u;
        }
        /// <summary>
        /// A0 points at an encoded byte string and the low byte of A1 is a layout flag. The decoded
        /// pairs go into a 64-byte buffer at SP+0x10. S0 counts pairs and T5 counts nonzero bytes
        /// written. None of the paths past the record lookup return through this method's own
        /// epilogue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C2AC8(CpuContext c,IMemory m)
        {
            var p=(PSMemory)m;
            // The frame is 0x60 bytes: the buffer at +0x10..+0x4F, then S0/S1/RA at
            // +0x50/+0x54/+0x58. func_801C2C20 and func_801C2C24 restore from exactly these slots.
            c.SP=c.SP-0x60u;
            p.WriteU32(c.SP+0x54u,c.S1);
            c.S1=c.A1;
            c.A1=c.SP+0x10u;
            p.WriteU32(c.SP+0x50u,c.S0);
            c.S0=0u;
            c.T5=0u;
            // Clears the buffer: V0 runs 63 down to 0, a byte is written for each value (64 in
            // all), and the loop exits when V0 becomes -1.
            c.V0=0x3Fu;
            p.WriteU32(c.SP+0x58u,c.RA);
            do
            {
                Interrupts.Poll(c,m);
                p.WriteU8(c.A1,(Byte)0u);
                c.V0=c.V0-1u;
                if ((Int32)c.V0<0)
                {
                    break;
                }
                c.A1=c.A1+1u;
            } while (true);
            c.A1=c.A1+1u;
            // The increment just above is discarded; output restarts at the buffer base.
            c.A1=c.SP+0x10u;
            c.A3=0xFFu;
            do
            {
                Interrupts.Poll(c,m);
                // A plain byte is taken as is. 0xFF followed by a nonzero byte yields that second
                // byte, and 0xFF followed by 0x00 ends decoding.
                c.V1=p.ReadU8(c.A0);
                if (c.V1!=c.A3)
                {
                    c.A0=c.A0+1u;
                }
                else
                {
                    c.A0=c.A0+1u;
                    c.V1=p.ReadU8(c.A0);
                    if (c.V1==0u)
                    {
                        c.A0=c.A0+1u;
                        break;
                    }
                    c.A0=c.A0+1u;
                }
                // Writes the first slot of a pair. Every pass that gets here counts one pair in
                // S0, and a nonzero byte also counts in T5.
                p.WriteU8(c.A1,(Byte)c.V1);
                c.A1=c.A1+1u;
                if (c.V1==0u)
                {
                    c.S0=c.S0+1u;
                }
                else
                {
                    c.S0=c.S0+1u;
                    c.T5=c.T5+1u;
                }
                // Peeks at the next byte. Only an 0xFF escape can fill the pair's second slot;
                // otherwise that slot keeps the zero from the clear.
                c.A2=p.ReadU8(c.A0);
                if (c.A2==c.A3)
                {
                    c.A0=c.A0+1u;
                    c.V1=p.ReadU8(c.A0);
                    c.V0=c.V1&0xFFu;
                    if (c.V0==0u)
                    {
                        c.A0=c.A0+1u;
                        break;
                    }
                    c.A0=c.A0+1u;
                    // For 0xFF x with x not 0 and not 0xFF, x fills the second slot and counts in
                    // T5.
                    if (c.V0!=c.A2)
                    {
                        p.WriteU8(c.A1,(Byte)c.V1);
                        c.T5=c.T5+1u;
                    }
                    else
                    {
                        // For 0xFF 0xFF, A0 steps back to the first 0xFF. The next pass then takes
                        // the escape path and puts 0xFF in the next pair's first slot.
                        c.A0=c.A0-2u;
                    }
                }
                // Moves past the second slot, so each pair uses exactly two buffer bytes.
                c.A1=c.A1+1u;
            } while (true);
            // The count passed is T5+4. That matches the head record, the three fixed records
            // after it, and one record per nonzero byte used by the layout loop.
            c.A1=c.T5&0xFFFFu;
            c.A0=6u;
            c.V0=0x80040000u;
            // Calls the function pointer stored at 0x8003C6B4 with A0 = 6 and A1 = the count.
            c.V0=p.ReadU32(c.V0-0x394Cu);
            c.A1=c.A1+4u;
            c.RA=0x801C2B9Cu;
            Dispatcher.Call(c,m,c.V0);
            // The low 16 bits of the result are sign-extended, and the index is stored at
            // 0x80096EC4 even when it is -1.
            c.V0=c.V0<<16;
            c.V1=(UInt32)((Int32)c.V0>>16);
            c.V0=0xFFFFFFFFu;
            c.At=0x80090000u;
            p.WriteU32(c.At+0x6EC4u,c.V1);
            // A result of -1 sends control to 0x801C2E88 and fills no records.
            if (c.V1==c.V0)
            {
                c.V0=c.V1<<1;
                Dispatcher.Call(c,m,0x801C2E88u);
                return;
            }
            // Index times 52 is built as ((((i<<1)+i)<<2)+i)<<2. For example, index 2 gives 104 =
            // 0x68, so the head record is at 0x80086B04.
            c.V0=c.V1<<1;
            c.V0=c.V0+c.V1;
            c.V0=c.V0<<2;
            c.V0=c.V0+c.V1;
            c.V0=c.V0<<2;
            c.V1=0x80080000u;
            c.V1=c.V1+0x6A9Cu;
            c.T4=c.V0+c.V1;
            c.V0=3u;
            p.WriteU8(c.T4+0x07u,(Byte)c.V0);
            c.V0=c.S1&0xFFu;
            p.WriteU8(c.T4+0x28u,(Byte)0u);
            p.WriteU8(c.T4+0x1Cu,(Byte)0u);
            p.WriteU8(c.T4+0x10u,(Byte)0u);
            p.WriteU8(c.T4+0x04u,(Byte)0u);
            p.WriteU8(c.T4+0x29u,(Byte)0u);
            p.WriteU8(c.T4+0x1Du,(Byte)0u);
            p.WriteU8(c.T4+0x11u,(Byte)0u);
            p.WriteU8(c.T4+0x05u,(Byte)0u);
            p.WriteU8(c.T4+0x2Au,(Byte)0u);
            p.WriteU8(c.T4+0x1Eu,(Byte)0u);
            p.WriteU8(c.T4+0x12u,(Byte)0u);
            // A zero flag writes 0 to +0x06 and enters func_801C2C24, which skips its own +0x06
            // store. A nonzero flag sets +0x12 to 0xAF and continues at func_801C2C30.
            if (c.V0==0u)
            {
                p.WriteU8(c.T4+0x06u,(Byte)0u);
                func_801C2C24(c,m);
            }
            else
            {
                p.WriteU8(c.T4+0x06u,(Byte)0u);
                c.V0=0xAFu;
                p.WriteU8(c.T4+0x12u,(Byte)c.V0);
                func_801C2C30(c,m);
            }
        }
        /// <summary>
        /// Same as func_801C2C24 except that V0 is first stored at T4+0x06. It expects
        /// func_801C2AC8's state: T4 = head record, S0 = pair count, S1 = flag, and SP at that
        /// method's 0x60-byte frame with the decoded buffer at SP+0x10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C2C20(CpuContext c,IMemory m)
        {
            var p=(PSMemory)m;
            p.WriteU8(c.T4+0x06u,(Byte)c.V0);
            c.V0=0x5Fu;
            p.WriteU8(c.T4+0x11u,(Byte)c.V0);
            p.WriteU8(c.T4+0x05u,(Byte)c.V0);
            // Sets the starting value T5 from the pair count n. With flag zero, T5 = 0xD4 - 8n, so
            // V1 = T5 + S0 is always 0xD4; with n = 5, T5 = 172. With the flag set, T5 = 7 and S0
            // = 8n|4, so n = 5 gives V1 = 51.
            c.V1=c.S0<<3;
            c.V0=c.S1&0xFFu;
            if (c.V0==0u)
            {
                c.S0=c.V1;
                c.V0=0xD4u;
                c.T5=c.V0-c.V1;
            }
            else
            {
                c.S0=c.V1;
                c.S0=c.V1|0x04u;
                c.T5=0x07u;
            }
            c.V1=c.T5+c.S0;
            c.V0=c.V1+0x20u;
            c.T2=c.T5+0x0Au;
            c.T3=c.V1+0x18u;
            // Each of these values is written to two offsets of the head record: V1+0x20 to
            // +0x2C/+0x14, 0xD0 to +0x16/+0x0A, 0xDF to +0x2E/+0x22, and T5 to +0x20/+0x08.
            p.WriteU16(c.T4+0x2Cu,(UInt16)c.V0);
            p.WriteU16(c.T4+0x14u,(UInt16)c.V0);
            c.V0=0xD0u;
            p.WriteU16(c.T4+0x16u,(UInt16)c.V0);
            p.WriteU16(c.T4+0x0Au,(UInt16)c.V0);
            c.V0=0xDFu;
            p.WriteU16(c.T4+0x2Eu,(UInt16)c.V0);
            p.WriteU16(c.T4+0x22u,(UInt16)c.V0);
            c.V0=0x1EEu;
            p.WriteU16(c.T4+0x26u,(UInt16)c.V0);
            c.V0=0x11u;
            c.A1=0x1Fu;
            c.A0=0x197u;
            p.WriteU16(c.T4+0x32u,(UInt16)c.V0);
            // V0 keeps T5-6 from before T5 is raised by 0x10, and that value goes to the second
            // record's +0x08.
            c.V0=c.T5-0x06u;
            c.T1=0xCBu;
            c.T0=0x10u;
            c.A2=0x18u;
            c.A3=0x1EFu;
            p.WriteU16(c.T4+0x20u,(UInt16)c.T5);
            p.WriteU16(c.T4+0x08u,(UInt16)c.T5);
            c.T5=c.T5+0x10u;
            // The next record is found through the current record's first word, so the records
            // form a linked chain.
            c.T4=p.ReadU32(c.T4);
            // The third record's +0x08 is V1+0x16; it shares the 0x1F/0x197/0xCB/0x18/0x1EF
            // settings with the second record but has +0x0C = 0xA8.
            c.V1=c.V1+0x16u;
            p.WriteU16(c.T4+0x08u,(UInt16)c.V0);
            c.V0=0x80u;
            p.WriteU16(c.T4+0x1Au,(UInt16)c.A1);
            p.WriteU16(c.T4+0x0Eu,(UInt16)c.A0);
            p.WriteU16(c.T4+0x0Au,(UInt16)c.T1);
            p.WriteU8(c.T4+0x0Cu,(Byte)c.V0);
            p.WriteU8(c.T4+0x0Du,(Byte)0u);
            p.WriteU8(c.T4+0x18u,(Byte)c.T0);
            p.WriteU8(c.T4+0x19u,(Byte)c.A2);
            p.WriteU16(c.T4+0x26u,(UInt16)c.A3);
            p.WriteU16(c.T4+0x32u,(UInt16)0u);
            c.T4=p.ReadU32(c.T4);
            c.V0=0xA8u;
            p.WriteU16(c.T4+0x1Au,(UInt16)c.A1);
            p.WriteU16(c.T4+0x0Eu,(UInt16)c.A0);
            p.WriteU16(c.T4+0x08u,(UInt16)c.V1);
            p.WriteU16(c.T4+0x0Au,(UInt16)c.T1);
            p.WriteU8(c.T4+0x0Cu,(Byte)c.V0);
            p.WriteU8(c.T4+0x0Du,(Byte)0u);
            p.WriteU8(c.T4+0x18u,(Byte)c.T0);
            p.WriteU8(c.T4+0x19u,(Byte)c.A2);
            p.WriteU16(c.T4+0x26u,(UInt16)c.A3);
            p.WriteU16(c.T4+0x32u,(UInt16)0u);
            // The fourth record gets type byte 4 at +0x07. Its +0x08/+0x20 get T2 = T5+0x0A from
            // before the 0x10 step, and its +0x14/+0x2C get T3 = V1+0x18.
            c.T4=p.ReadU32(c.T4);
            c.V0=0x04u;
            p.WriteU8(c.T4+0x07u,(Byte)c.V0);
            c.V0=0xCDu;
            p.WriteU16(c.T4+0x16u,(UInt16)c.V0);
            p.WriteU16(c.T4+0x0Au,(UInt16)c.V0);
            c.V0=0xE1u;
            p.WriteU16(c.T4+0x2Eu,(UInt16)c.V0);
            p.WriteU16(c.T4+0x22u,(UInt16)c.V0);
            c.V0=0x98u;
            p.WriteU8(c.T4+0x24u,(Byte)c.V0);
            p.WriteU8(c.T4+0x0Cu,(Byte)c.V0);
            c.V0=0x9Cu;
            p.WriteU8(c.T4+0x30u,(Byte)c.V0);
            p.WriteU8(c.T4+0x18u,(Byte)c.V0);
            c.V0=0x02u;
            p.WriteU8(c.T4+0x19u,(Byte)c.V0);
            p.WriteU8(c.T4+0x0Du,(Byte)c.V0);
            c.V0=0x16u;
            p.WriteU16(c.T4+0x1Au,(UInt16)c.A1);
            p.WriteU16(c.T4+0x0Eu,(UInt16)c.A0);
            p.WriteU16(c.T4+0x20u,(UInt16)c.T2);
            p.WriteU16(c.T4+0x08u,(UInt16)c.T2);
            p.WriteU16(c.T4+0x2Cu,(UInt16)c.T3);
            p.WriteU16(c.T4+0x14u,(UInt16)c.T3);
            p.WriteU8(c.T4+0x31u,(Byte)c.V0);
            p.WriteU8(c.T4+0x25u,(Byte)c.V0);
            p.WriteU16(c.T4+0x26u,(UInt16)c.A3);
            p.WriteU16(c.T4+0x32u,(UInt16)0u);
            c.T4=p.ReadU32(c.T4);
            // A zero link after the fourth record skips the per-byte loop entirely.
            if (c.T4==0u)
            {
                c.A1=c.SP+0x10u;
            }
            else
            {
                c.A1=c.SP+0x10u;
                c.T0=0x1Eu;
                c.A3=0x196u;
                c.A0=0x08u;
                c.A2=0x1F0u;
                // Walks the buffer two bytes at a time, and the loop stops only when the link read
                // is zero, not at a buffer marker. A zero byte uses no record.
                do
                {
                    Interrupts.Poll(c,m);
                    c.V1=p.ReadU8(c.A1);
                    if (c.V1==0u)
                    {
                        c.A1=c.A1+1u;
                    }
                    else
                    {
                        c.A1=c.A1+1u;
                        // Splits the byte into nibbles times 8. For example, 0x4B gives 0xB*8 =
                        // 0x58 at +0x0C and (0x40>>1) = 0x20 at +0x0D.
                        c.V0=c.V1&0x0Fu;
                        c.V0=c.V0<<3;
                        p.WriteU8(c.T4+0x0Cu,(Byte)c.V0);
                        c.V0=c.V1&0xF0u;
                        c.V0=c.V0>>1;
                        p.WriteU8(c.T4+0x0Du,(Byte)c.V0);
                        c.V0=0xD4u;
                        p.WriteU16(c.T4+0x1Au,(UInt16)c.T0);
                        p.WriteU16(c.T4+0x0Eu,(UInt16)c.A3);
                        p.WriteU8(c.T4+0x19u,(Byte)c.A0);
                        p.WriteU8(c.T4+0x18u,(Byte)c.A0);
                        p.WriteU16(c.T4+0x26u,(UInt16)c.A2);
                        p.WriteU16(c.T4+0x32u,(UInt16)0u);
                        p.WriteU16(c.T4+0x08u,(UInt16)c.T5);
                        // A first-slot byte gets 0xD4 at +0x0A and a second-slot byte gets 0xCC;
                        // both use the current T5 at +0x08.
                        p.WriteU16(c.T4+0x0Au,(UInt16)c.V0);
                        c.T4=p.ReadU32(c.T4);
                    }
                    c.V1=p.ReadU8(c.A1);
                    if (c.V1==0u)
                    {
                        c.A1=c.A1+1u;
                    }
                    else
                    {
                        c.A1=c.A1+1u;
                        c.V0=c.V1&0x0Fu;
                        c.V0=c.V0<<3;
                        p.WriteU8(c.T4+0x0Cu,(Byte)c.V0);
                        c.V0=c.V1&0xF0u;
                        c.V0=c.V0>>1;
                        p.WriteU8(c.T4+0x0Du,(Byte)c.V0);
                        c.V0=0xCCu;
                        p.WriteU16(c.T4+0x1Au,(UInt16)c.T0);
                        p.WriteU16(c.T4+0x0Eu,(UInt16)c.A3);
                        p.WriteU8(c.T4+0x19u,(Byte)c.A0);
                        p.WriteU8(c.T4+0x18u,(Byte)c.A0);
                        p.WriteU16(c.T4+0x26u,(UInt16)c.A2);
                        p.WriteU16(c.T4+0x32u,(UInt16)0u);
                        p.WriteU16(c.T4+0x08u,(UInt16)c.T5);
                        p.WriteU16(c.T4+0x0Au,(UInt16)c.V0);
                        c.T4=p.ReadU32(c.T4);
                    }
                    // The step depends on the second-slot byte. Bytes 0xF0..0xFC wrap to 0..0x0C
                    // under +0x10, so 0xF5 gives 5 and a step of 12. Every other byte, zero
                    // included, steps by 8.
                    c.V0=c.V1+0x10u;
                    c.V0=c.V0&0xFFu;
                    c.V0=(UInt32)(c.V0<0x0Du ? 1 : 0);
                    if (c.V0!=0u)
                    {
                        c.T5=c.T5+0x0Cu;
                    }
                    else
                    {
                        c.T5=c.T5+0x08u;
                    }
                } while (c.T4!=0u);
            }
            // Sets the word at 0x80096EC0 to 0x130 before unwinding.
            c.V0=0x130u;
            c.At=0x80090000u;
            p.WriteU32(c.At+0x6EC0u,c.V0);
            // Unwinds func_801C2AC8's frame, restoring its saved RA, S1 and S0, so this returns
            // straight to that method's caller.
            c.RA=p.ReadU32(c.SP+0x58u);
            c.S1=p.ReadU32(c.SP+0x54u);
            c.S0=p.ReadU32(c.SP+0x50u);
            c.SP=c.SP+0x60u;
        }
        /// <summary>
        /// The flag-zero entry from func_801C2AC8, which stores 0 at +0x06 before calling it. It
        /// also starts by writing 0x5F to +0x11 and +0x05, and from there runs the same steps as
        /// func_801C2C20.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C2C24(CpuContext c,IMemory m)
        {
            var p=(PSMemory)m;
            c.V0=0x5Fu;
            p.WriteU8(c.T4+0x11u,(Byte)c.V0);
            p.WriteU8(c.T4+0x05u,(Byte)c.V0);
            c.V1=c.S0<<3;
            c.V0=c.S1&0xFFu;
            if (c.V0==0u)
            {
                c.S0=c.V1;
                c.V0=0xD4u;
                c.T5=c.V0-c.V1;
            }
            else
            {
                c.S0=c.V1;
                c.S0=c.V1|0x04u;
                c.T5=0x07u;
            }
            // With the same example of five pairs and flag zero, T2 = 172+10 = 182, T3 = 0xD4+0x18
            // = 0xEC, and the head's +0x14/+0x2C get 0xF4.
            c.V1=c.T5+c.S0;
            c.V0=c.V1+0x20u;
            c.T2=c.T5+0x0Au;
            c.T3=c.V1+0x18u;
            p.WriteU16(c.T4+0x2Cu,(UInt16)c.V0);
            p.WriteU16(c.T4+0x14u,(UInt16)c.V0);
            c.V0=0xD0u;
            p.WriteU16(c.T4+0x16u,(UInt16)c.V0);
            p.WriteU16(c.T4+0x0Au,(UInt16)c.V0);
            c.V0=0xDFu;
            p.WriteU16(c.T4+0x2Eu,(UInt16)c.V0);
            p.WriteU16(c.T4+0x22u,(UInt16)c.V0);
            c.V0=0x1EEu;
            p.WriteU16(c.T4+0x26u,(UInt16)c.V0);
            c.V0=0x11u;
            c.A1=0x1Fu;
            c.A0=0x197u;
            p.WriteU16(c.T4+0x32u,(UInt16)c.V0);
            c.V0=c.T5-0x06u;
            c.T1=0xCBu;
            c.T0=0x10u;
            c.A2=0x18u;
            c.A3=0x1EFu;
            p.WriteU16(c.T4+0x20u,(UInt16)c.T5);
            p.WriteU16(c.T4+0x08u,(UInt16)c.T5);
            c.T5=c.T5+0x10u;
            c.T4=p.ReadU32(c.T4);
            c.V1=c.V1+0x16u;
            p.WriteU16(c.T4+0x08u,(UInt16)c.V0);
            c.V0=0x80u;
            p.WriteU16(c.T4+0x1Au,(UInt16)c.A1);
            p.WriteU16(c.T4+0x0Eu,(UInt16)c.A0);
            p.WriteU16(c.T4+0x0Au,(UInt16)c.T1);
            p.WriteU8(c.T4+0x0Cu,(Byte)c.V0);
            p.WriteU8(c.T4+0x0Du,(Byte)0u);
            p.WriteU8(c.T4+0x18u,(Byte)c.T0);
            p.WriteU8(c.T4+0x19u,(Byte)c.A2);
            p.WriteU16(c.T4+0x26u,(UInt16)c.A3);
            p.WriteU16(c.T4+0x32u,(UInt16)0u);
            c.T4=p.ReadU32(c.T4);
            c.V0=0xA8u;
            p.WriteU16(c.T4+0x1Au,(UInt16)c.A1);
            p.WriteU16(c.T4+0x0Eu,(UInt16)c.A0);
            p.WriteU16(c.T4+0x08u,(UInt16)c.V1);
            p.WriteU16(c.T4+0x0Au,(UInt16)c.T1);
            p.WriteU8(c.T4+0x0Cu,(Byte)c.V0);
            p.WriteU8(c.T4+0x0Du,(Byte)0u);
            p.WriteU8(c.T4+0x18u,(Byte)c.T0);
            p.WriteU8(c.T4+0x19u,(Byte)c.A2);
            p.WriteU16(c.T4+0x26u,(UInt16)c.A3);
            p.WriteU16(c.T4+0x32u,(UInt16)0u);
            c.T4=p.ReadU32(c.T4);
            c.V0=0x04u;
            p.WriteU8(c.T4+0x07u,(Byte)c.V0);
            c.V0=0xCDu;
            p.WriteU16(c.T4+0x16u,(UInt16)c.V0);
            p.WriteU16(c.T4+0x0Au,(UInt16)c.V0);
            c.V0=0xE1u;
            p.WriteU16(c.T4+0x2Eu,(UInt16)c.V0);
            p.WriteU16(c.T4+0x22u,(UInt16)c.V0);
            c.V0=0x98u;
            p.WriteU8(c.T4+0x24u,(Byte)c.V0);
            p.WriteU8(c.T4+0x0Cu,(Byte)c.V0);
            c.V0=0x9Cu;
            p.WriteU8(c.T4+0x30u,(Byte)c.V0);
            p.WriteU8(c.T4+0x18u,(Byte)c.V0);
            c.V0=0x02u;
            p.WriteU8(c.T4+0x19u,(Byte)c.V0);
            p.WriteU8(c.T4+0x0Du,(Byte)c.V0);
            c.V0=0x16u;
            p.WriteU16(c.T4+0x1Au,(UInt16)c.A1);
            p.WriteU16(c.T4+0x0Eu,(UInt16)c.A0);
            p.WriteU16(c.T4+0x20u,(UInt16)c.T2);
            p.WriteU16(c.T4+0x08u,(UInt16)c.T2);
            p.WriteU16(c.T4+0x2Cu,(UInt16)c.T3);
            p.WriteU16(c.T4+0x14u,(UInt16)c.T3);
            p.WriteU8(c.T4+0x31u,(Byte)c.V0);
            p.WriteU8(c.T4+0x25u,(Byte)c.V0);
            p.WriteU16(c.T4+0x26u,(UInt16)c.A3);
            p.WriteU16(c.T4+0x32u,(UInt16)0u);
            c.T4=p.ReadU32(c.T4);
            // The head and three fixed records are always written before this test, so the chain
            // needs at least four records even when the string is empty.
            if (c.T4==0u)
            {
                c.A1=c.SP+0x10u;
            }
            else
            {
                c.A1=c.SP+0x10u;
                c.T0=0x1Eu;
                c.A3=0x196u;
                c.A0=0x08u;
                c.A2=0x1F0u;
                do
                {
                    Interrupts.Poll(c,m);
                    c.V1=p.ReadU8(c.A1);
                    if (c.V1==0u)
                    {
                        c.A1=c.A1+1u;
                    }
                    else
                    {
                        c.A1=c.A1+1u;
                        c.V0=c.V1&0x0Fu;
                        c.V0=c.V0<<3;
                        p.WriteU8(c.T4+0x0Cu,(Byte)c.V0);
                        c.V0=c.V1&0xF0u;
                        c.V0=c.V0>>1;
                        p.WriteU8(c.T4+0x0Du,(Byte)c.V0);
                        c.V0=0xD4u;
                        p.WriteU16(c.T4+0x1Au,(UInt16)c.T0);
                        p.WriteU16(c.T4+0x0Eu,(UInt16)c.A3);
                        p.WriteU8(c.T4+0x19u,(Byte)c.A0);
                        p.WriteU8(c.T4+0x18u,(Byte)c.A0);
                        p.WriteU16(c.T4+0x26u,(UInt16)c.A2);
                        p.WriteU16(c.T4+0x32u,(UInt16)0u);
                        p.WriteU16(c.T4+0x08u,(UInt16)c.T5);
                        p.WriteU16(c.T4+0x0Au,(UInt16)c.V0);
                        c.T4=p.ReadU32(c.T4);
                    }
                    c.V1=p.ReadU8(c.A1);
                    if (c.V1==0u)
                    {
                        c.A1=c.A1+1u;
                    }
                    else
                    {
                        c.A1=c.A1+1u;
                        c.V0=c.V1&0x0Fu;
                        c.V0=c.V0<<3;
                        p.WriteU8(c.T4+0x0Cu,(Byte)c.V0);
                        c.V0=c.V1&0xF0u;
                        c.V0=c.V0>>1;
                        p.WriteU8(c.T4+0x0Du,(Byte)c.V0);
                        c.V0=0xCCu;
                        p.WriteU16(c.T4+0x1Au,(UInt16)c.T0);
                        p.WriteU16(c.T4+0x0Eu,(UInt16)c.A3);
                        p.WriteU8(c.T4+0x19u,(Byte)c.A0);
                        p.WriteU8(c.T4+0x18u,(Byte)c.A0);
                        p.WriteU16(c.T4+0x26u,(UInt16)c.A2);
                        p.WriteU16(c.T4+0x32u,(UInt16)0u);
                        p.WriteU16(c.T4+0x08u,(UInt16)c.T5);
                        p.WriteU16(c.T4+0x0Au,(UInt16)c.V0);
                        c.T4=p.ReadU32(c.T4);
                    }
                    // For example, a second slot of 0x00 adds 8 and a second slot of 0xFC adds 12;
                    // 0xFD wraps to 0x0D and adds 8.
                    c.V0=c.V1+0x10u;
                    c.V0=c.V0&0xFFu;
                    c.V0=(UInt32)(c.V0<0x0Du ? 1 : 0);
                    if (c.V0!=0u)
                    {
                        c.T5=c.T5+0x0Cu;
                    }
                    else
                    {
                        c.T5=c.T5+0x08u;
                    }
                } while (c.T4!=0u);
            }
            c.V0=0x130u;
            c.At=0x80090000u;
            p.WriteU32(c.At+0x6EC0u,c.V0);
            // As in func_801C2C20, the restore uses func_801C2AC8's slots at +0x50..+0x58 and
            // releases its 0x60 bytes.
            c.RA=p.ReadU32(c.SP+0x58u);
            c.S1=p.ReadU32(c.SP+0x54u);
            c.S0=p.ReadU32(c.SP+0x50u);
            c.SP=c.SP+0x60u;
        }
    }
}
