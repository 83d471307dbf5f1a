/*
 * Runs one step of an entity's effect per call, chosen by the 16-bit step counter at offset 44 of
 * the entity whose address arrives in A0 and stays in S3. Early steps initialize, wait on the byte
 * at offset 132 and obtain a chain of records linked through each record's first word, with its
 * head kept at offset 124 and its tail at 128. Later steps reshape the chain, fade the tail record
 * up and down, build a second chain of 16 records around the entity position, then recolor it
 * every call from three shared words and a 16-word angle table.
 */
#nullable enable
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static partial class SoTN_bo4
    {
        /// <summary>
        /// Takes the entity address in A0 and leaves no result in registers; everything it produces
        /// is written into the entity, its record chains or shared memory. Step values of 7 or more
        /// do nothing beyond saving and restoring registers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityUnkId19_bo4(CpuContext c, IMemory m)
        {
            // The cast assumes the memory passed in is a PSMemory; any other IMemory
            // implementation throws InvalidCastException here. tl0 and tl1 hold 64-bit signed
            // products that are split into LO and HI.
            PSMemory mem = (PSMemory)m;
            long tl0, tl1;
            // Reserves 56 bytes of emulated stack. S3 is saved before it is overwritten with the
            // entity pointer, and L_Return reads every slot back from the same offsets.
            c.SP = c.SP - 56u;
            mem.WriteU32(c.SP + 28u, c.S3);
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 52u, c.RA);
            mem.WriteU32(c.SP + 48u, c.FP);
            mem.WriteU32(c.SP + 44u, c.S7);
            mem.WriteU32(c.SP + 40u, c.S6);
            mem.WriteU32(c.SP + 36u, c.S5);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 16u, c.S0);
            // The step counter is compared unsigned, so only 0 to 6 reach the jump table.
            c.V1 = mem.ReadU16(c.S3 + 44u);
            c.V0 = c.V1 < 7u ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // Each table entry is four bytes, so step 3 reads the word 12 bytes past the table
                // start. The entry is a code address that the switch maps to a label in this
                // method.
                c.V0 = (uint)(c.V1 << 2);
                c.At = 2149253120u;
                c.At = (uint)(c.At + c.V0);
                c.V0 = mem.ReadU32(c.At + 16716u);
                switch (c.V0)
                {
                    case 2149275600u:
                        goto L_801B57D0;
                    case 2149275624u:
                        goto L_801B57E8;
                    case 2149275652u:
                        goto L_801B5804;
                    case 2149275828u:
                        goto L_801B58B4;
                    case 2149276084u:
                        goto L_801B59B4;
                    case 2149276260u:
                        goto L_801B5A64;
                    case 2149276824u:
                        goto L_801B5C98;
                }
                // A table entry that matches no label is run through the dispatcher, and this
                // method returns directly instead of going through L_Return.
                Dispatcher.Call(c, m, c.V0);
                return;
                // Step 0 initializes the entity from a fixed descriptor address in A0. This branch
                // does not advance the step counter itself.
                L_801B57D0:
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 980u);
                // RA is loaded with the call's return point before each call in this method.
                c.RA = 2149275616u;
                InitializeEntity_bo4(c, m);
                goto L_Return;
                // Step 1 waits until the byte at offset 132 is nonzero. It then clears that byte,
                // so step 3 proceeds only once the byte is set again, and advances to step 2.
                L_801B57E8:
                c.V0 = mem.ReadU8(c.S3 + 132u);
                if (c.V0 == 0)
                {
                    goto L_Return;
                }
                c.V0 = mem.ReadU16(c.S3 + 44u);
                mem.WriteU8(c.S3 + 132u, 0);
                goto L_IncrementStep;
                // Step 2 calls the function whose address is stored in memory, with A0 = 17 and A1
                // = 48, and treats the 16-bit result as a record index.
                L_801B5804:
                c.A0 = 17u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14368u);
                c.A1 = 48u;
                c.RA = 2149275676u;
                Dispatcher.Call(c, m, c.V0);
                // The result is sign-extended from 16 bits, so 0xFFFF becomes -1 and takes the
                // no-index path.
                c.V0 = (uint)(c.V0 << 16);
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.A0 == c.V0)
                {
                    c.V0 = (uint)(c.A0 << 1);
                }
                else
                {
                    // Multiplies the index by 52 using shifts and adds: 2a+a = 3a, times 4 = 12a,
                    // plus a = 13a, times 4 = 52a. Index 3 therefore lands 156 bytes past the
                    // table base.
                    c.V0 = (uint)(c.A0 << 1);
                    c.V0 = (uint)(c.V0 + c.A0);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)(c.V0 + c.A0);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V1 = 2148007936u;
                    c.V1 = (uint)(c.V1 + 28652u);
                    c.S2 = (uint)(c.V0 + c.V1);
                    c.V0 = mem.ReadU32(c.S3 + 52u);
                    c.V1 = 8388608u;
                    // The index is kept at offset 100 and the head address at 124. Steps 3, 4 and
                    // 6 walk the chain from the head, and step 5 passes the index back out.
                    mem.WriteU32(c.S3 + 100u, c.A0);
                    mem.WriteU32(c.S3 + 124u, c.S2);
                    // Sets bit 23 (0x800000) of the word at offset 52 and keeps every other bit.
                    c.V0 = (uint)(c.V0 | c.V1);
                    if (c.S2 == 0)
                    {
                        mem.WriteU32(c.S3 + 52u, c.V0);
                    }
                    else
                    {
                        mem.WriteU32(c.S3 + 52u, c.V0);
                        c.V0 = 8u;
                        c.A0 = 208u;
                        c.V1 = 51u;
                        // Walks the chain through each record's first word. In every record it
                        // sets bytes 4 to 6 to 8, the halfword at 38 to 208 and the halfword at 50
                        // to 51. S0 trails the walk, so it ends on the last record.
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.S0 = (uint)(c.S2);
                            mem.WriteU8(c.S2 + 6u, (byte)(c.V0));
                            mem.WriteU8(c.S2 + 5u, (byte)(c.V0));
                            mem.WriteU8(c.S2 + 4u, (byte)(c.V0));
                            mem.WriteU16(c.S2 + 38u, (ushort)(c.A0));
                            mem.WriteU16(c.S2 + 50u, (ushort)(c.V1));
                            c.S2 = mem.ReadU32(c.S2);
                        } while (c.S2 != 0);
                    }
                    // The last record of the chain is remembered at offset 128, because steps 3, 4
                    // and 5 address it directly.
                    mem.WriteU32(c.S3 + 128u, c.S0);
                    goto L_ReloadStep;
                }
                // When no record index was returned, the entity address is passed to a fixed
                // routine and the step stays at 2, so the request repeats on the next call.
                c.A0 = c.S3;
                c.RA = 2149275820u;
                Dispatcher.Call(c, m, 2149293524u);
                goto L_Return;
                // Step 3 derives a width from the word 60 bytes before the entity. It lays the
                // first 32 records out as a ramp and the remaining records as a flat run.
                L_801B58B4:
                c.V1 = mem.ReadU32(c.S3 - 60u);
                if ((int)c.V1 >= 0)
                {
                    c.V0 = (uint)((int)c.V1 >> 16);
                }
                else
                {
                    // An arithmetic shift alone would round a negative word toward minus infinity.
                    // Adding 0xFFFF first makes the divide by 65536 round toward zero, so -0x18000
                    // gives -1 rather than -2.
                    c.V0 = (uint)((int)c.V1 >> 16);
                    c.V0 = 65535u;
                    c.V1 = (uint)(c.V1 + c.V0);
                    c.V0 = (uint)((int)c.V1 >> 16);
                }
                if ((int)c.V0 >= 0)
                {
                    c.A2 = c.V0;
                }
                else
                {
                    c.A2 = c.V0;
                    // A2 becomes the absolute value; for example, a word of 0x30000 gives A2 = 3.
                    c.A2 = (uint)(0u - c.V0);
                }
                c.S0 = 0u;
                // A1 starts at -108, whose low byte is 148, and A0 starts at 2*A2 + 64; each drops
                // by 2 per record. With A2 = 3, byte 12 runs 70, 68, ... 8 and byte 13 runs 148,
                // 146, ... 86.
                c.A1 = 4294967188u;
                c.V0 = (uint)(c.A2 << 16);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.A0 = (uint)(c.V0 + 64u);
                c.S2 = mem.ReadU32(c.S3 + 124u);
                c.V0 = mem.ReadU16(c.S3 + 6u);
                c.T1 = mem.ReadU16(c.S3 + 2u);
                // A3 is the halfword at offset 6 minus 40, and T0 is the halfword at offset 2
                // minus A2. These are the bases for the ramp's halfwords.
                c.A3 = (uint)(c.V0 - 40u);
                c.T0 = (uint)(c.T1 - c.A2);
                // The loop counts exactly 32 records and never tests the next pointer, so the
                // chain must hold at least 32 records.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.S2 + 13u, (byte)(c.A1));
                    c.A1 = (uint)(c.A1 - 2u);
                    mem.WriteU8(c.S2 + 12u, (byte)(c.A0));
                    // For record i (0 to 31), the term i - 32 runs from -32 to -1. The halfword at
                    // 8 gets T0 - 32 + i and the halfword at 10 gets A3 - 32 + i.
                    c.V0 = (uint)(c.S0 - 32u);
                    c.S0 = (uint)(c.S0 + 1u);
                    c.V1 = (uint)(c.T0 + c.V0);
                    c.V0 = (uint)(c.A3 + c.V0);
                    mem.WriteU16(c.S2 + 10u, (ushort)(c.V0));
                    c.V0 = (int)c.S0 < 32 ? 1u : 0u;
                    mem.WriteU16(c.S2 + 8u, (ushort)(c.V1));
                    c.S2 = mem.ReadU32(c.S2);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A0 = (uint)(c.A0 - 2u);
                }
                c.A0 = (uint)(c.A0 - 2u);
                if (c.S2 == 0)
                {
                    c.V0 = (uint)(c.A2 << 16);
                }
                else
                {
                    // Every remaining record gets the halfword at 8 set to the offset-2 halfword
                    // minus A2, the halfword at 10 set to A3, byte 12 set to 2*A2 and byte 13 set
                    // to 84. With A2 = 3, the ramp's last values of 8 and 86 continue as 6 and 84.
                    c.V0 = (uint)(c.A2 << 16);
                    c.V1 = (uint)(c.T1 - c.A2);
                    c.V0 = (uint)((int)c.V0 >> 15);
                    c.A0 = 84u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        mem.WriteU16(c.S2 + 8u, (ushort)(c.V1));
                        mem.WriteU16(c.S2 + 10u, (ushort)(c.A3));
                        mem.WriteU8(c.S2 + 12u, (byte)(c.V0));
                        mem.WriteU8(c.S2 + 13u, (byte)(c.A0));
                        c.S2 = mem.ReadU32(c.S2);
                    } while (c.S2 != 0);
                }
                // Nothing more happens until the byte at 132 is set again. Then the tail record
                // from offset 128 gets halfwords 8 and 10 set to 0 and bytes 12 and 13 set to 255.
                c.V0 = mem.ReadU8(c.S3 + 132u);
                c.S0 = mem.ReadU32(c.S3 + 128u);
                if (c.V0 == 0)
                {
                    c.V1 = 255u;
                    goto L_Return;
                }
                c.V1 = 255u;
                c.V0 = mem.ReadU8(c.S0 + 4u);
                mem.WriteU16(c.S0 + 8u, 0);
                mem.WriteU16(c.S0 + 10u, 0);
                mem.WriteU8(c.S0 + 12u, (byte)(c.V1));
                // The test uses byte 4 as read before these writes. Below 248, it adds 8, stores
                // the sum to bytes 4 to 6 and leaves the step at 3. Starting from the 8 written in
                // step 2, thirty calls reach 248.
                c.V0 = c.V0 < 248u ? 1u : 0u;
                if (c.V0 == 0)
                {
                    mem.WriteU8(c.S0 + 13u, (byte)(c.V1));
                }
                else
                {
                    mem.WriteU8(c.S0 + 13u, (byte)(c.V1));
                    c.V0 = mem.ReadU8(c.S0 + 4u);
                    c.V0 = (uint)(c.V0 + 8u);
                    goto L_StoreBrightness;
                }
                // Once byte 4 is 248 or more, byte 320 is set to 1 and the step advances to 4.
                c.V0 = mem.ReadU16(c.S3 + 44u);
                c.V1 = 1u;
                mem.WriteU8(c.S3 + 320u, (byte)(c.V1));
                goto L_IncrementStep;
                // Step 4 sets byte 7 of the head record to 1, its bytes 4 to 6 to 255 and its
                // halfword at 38 to 64. Every later record gets 8 at halfword 50, and afterwards
                // the tail's halfword 50 is overwritten with 49.
                L_801B59B4:
                c.S2 = mem.ReadU32(c.S3 + 124u);
                c.V0 = 1u;
                mem.WriteU8(c.S2 + 7u, (byte)(c.V0));
                c.V0 = 255u;
                mem.WriteU8(c.S2 + 5u, (byte)(c.V0));
                mem.WriteU8(c.S2 + 6u, (byte)(c.V0));
                mem.WriteU8(c.S2 + 4u, (byte)(c.V0));
                c.V0 = 64u;
                mem.WriteU16(c.S2 + 38u, (ushort)(c.V0));
                c.S2 = mem.ReadU32(c.S2);
                if (c.S2 == 0)
                {
                    c.V0 = 8u;
                }
                else
                {
                    c.V0 = 8u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        mem.WriteU16(c.S2 + 50u, (ushort)(c.V0));
                        c.S2 = mem.ReadU32(c.S2);
                    } while (c.S2 != 0);
                }
                c.A0 = 22u;
                c.A1 = c.S3;
                c.V0 = 49u;
                c.S2 = mem.ReadU32(c.S3 + 128u);
                c.A2 = 2147942400u;
                c.A2 = (uint)(c.A2 + 25304u);
                mem.WriteU16(c.S2 + 50u, (ushort)(c.V0));
                c.RA = 2149276188u;
                // Three calls follow in order. The first is a fixed routine with A0 = 22, A1 = the
                // entity and A2 = a fixed address. The second and third are stored function
                // pointers, with A0 = A1 = 2 and then A0 = 1996. Byte 320 is set to 1 between the
                // second and third calls.
                Dispatcher.Call(c, m, 2149290152u);
                c.A0 = 2u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14272u);
                c.A1 = 2u;
                c.RA = 2149276212u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 1u;
                mem.WriteU8(c.S3 + 320u, (byte)(c.V0));
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1996u;
                c.RA = 2149276240u;
                Dispatcher.Call(c, m, c.V0);
                // Steps 2 and 4 exit here: reload the step counter, then add one.
                L_ReloadStep:
                c.V0 = mem.ReadU16(c.S3 + 44u);
                // Steps 1 and 3 arrive here with the step already in V0. The 16-bit store would
                // wrap 65535 to 0.
                L_IncrementStep:
                c.V0 = (uint)(c.V0 + 1u);
                mem.WriteU16(c.S3 + 44u, (ushort)(c.V0));
                goto L_Return;
                // Step 5 fades the tail record down by 8 per call while its byte 4 is 9 or more.
                // Adding 248 to a byte subtracts 8 modulo 256, so 248 becomes 240.
                L_801B5A64:
                c.S0 = mem.ReadU32(c.S3 + 128u);
                c.V0 = mem.ReadU8(c.S0 + 4u);
                c.V0 = c.V0 < 9u ? 1u : 0u;
                if (c.V0 != 0)
                {
                    goto L_CreatePrims;
                }
                c.V0 = mem.ReadU8(c.S0 + 4u);
                c.V0 = (uint)(c.V0 + 248u);
                // Both fade directions store here: the same value goes to bytes 4, 6 and 5 of the
                // tail record, and the method returns with the step unchanged.
                L_StoreBrightness:
                mem.WriteU8(c.S0 + 4u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 6u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 5u, (byte)(c.V0));
                goto L_Return;
                // Once byte 4 is below 9, the old index from offset 100 is passed to a stored
                // function pointer. A new index is then requested with A0 = 4 and A1 = 16.
                L_CreatePrims:
                c.A0 = mem.ReadU32(c.S3 + 100u);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14412u);
                c.RA = 2149276340u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14368u);
                c.A1 = 16u;
                c.RA = 2149276364u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)(c.V0 << 16);
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                // A -1 result leaves the step at 5, so the next call repeats both calls.
                if (c.A0 == c.V0)
                {
                    c.V0 = (uint)(c.A0 << 1);
                    goto L_Return;
                }
                // Uses the same 52-byte scaling as step 2. The new index and head replace the old
                // ones at offsets 100 and 124, and bit 23 at offset 52 is set again.
                c.V0 = (uint)(c.A0 << 1);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 << 2);
                c.V1 = 2148007936u;
                c.V1 = (uint)(c.V1 + 28652u);
                c.S2 = (uint)(c.V0 + c.V1);
                c.S0 = 0u;
                // FP = -32 is the base for bytes 13 and 25. S5 and S4 are the sign-extended
                // halfwords at offsets 2 and 6, and copies in S7 and S6 supply the point every
                // record shares.
                c.FP = 4294967264u;
                c.S5 = (uint)(short)mem.ReadU16(c.S3 + 2u);
                c.S4 = (uint)(short)mem.ReadU16(c.S3 + 6u);
                c.V0 = mem.ReadU32(c.S3 + 52u);
                c.V1 = 8388608u;
                mem.WriteU32(c.S3 + 100u, c.A0);
                mem.WriteU32(c.S3 + 124u, c.S2);
                c.S7 = (uint)(c.S5);
                c.S6 = (uint)(c.S4);
                c.V0 = (uint)(c.V0 | c.V1);
                mem.WriteU32(c.S3 + 52u, c.V0);
                // Record i uses angle i*256, so the 16 records start at 0 to 3840, and the last
                // record's second angle is 4096.
                c.S1 = (uint)(c.S0 << 8);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Each record gets two points, from angles i*256 and (i+1)*256. Halfwords 8/10
                    // and 20/22 are the center plus (rcos*4)>>8 and minus (rsin*4)>>8, so an rcos
                    // of 4096 shifts a point by 64.
                    c.A0 = (uint)(c.S1);
                    c.RA = 2149276472u;
                    SoTN_main.rcos(c, m);
                    c.A0 = (uint)(c.S1);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = (uint)(c.S5 + c.V0);
                    mem.WriteU16(c.S2 + 8u, (ushort)(c.V0));
                    c.RA = 2149276496u;
                    SoTN_main.rsin(c, m);
                    c.A0 = (uint)(c.S1);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = (uint)(c.S4 - c.V0);
                    mem.WriteU16(c.S2 + 10u, (ushort)(c.V0));
                    c.RA = 2149276520u;
                    SoTN_main.rcos(c, m);
                    // Bytes 12 and 24 are 32 plus ((rcos>>4)*30)>>8; the factor 30 comes from 16v
                    // - v, doubled. An rcos of 4096 gives 256*30/256 + 32 = 62.
                    c.A0 = (uint)(c.S1);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = (uint)(c.V0 << 4);
                    c.V1 = (uint)(c.V1 - c.V0);
                    c.V1 = (uint)(c.V1 << 1);
                    c.V1 = (uint)((int)c.V1 >> 8);
                    c.V1 = (uint)(c.V1 + 32u);
                    mem.WriteU8(c.S2 + 12u, (byte)(c.V1));
                    c.RA = 2149276556u;
                    SoTN_main.rsin(c, m);
                    // The counter advances mid-body, so the second point uses angle (i+1)*256 and
                    // the loop test below sees the incremented count.
                    c.S0 = (uint)(c.S0 + 1u);
                    c.S1 = (uint)(c.S0 << 8);
                    c.A0 = (uint)(c.S1);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = (uint)(c.V0 << 4);
                    c.V1 = (uint)(c.V1 - c.V0);
                    c.V1 = (uint)(c.V1 << 1);
                    c.V1 = (uint)((int)c.V1 >> 8);
                    // Bytes 13 and 25 are -32 minus the same scaled rsin term, truncated to a
                    // byte; an rsin of 0 gives 224.
                    c.V1 = (uint)(c.FP - c.V1);
                    mem.WriteU8(c.S2 + 13u, (byte)(c.V1));
                    c.RA = 2149276600u;
                    SoTN_main.rcos(c, m);
                    c.A0 = (uint)(c.S1);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = (uint)(c.S5 + c.V0);
                    mem.WriteU16(c.S2 + 20u, (ushort)(c.V0));
                    c.RA = 2149276624u;
                    SoTN_main.rsin(c, m);
                    c.A0 = (uint)(c.S1);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = (uint)(c.S4 - c.V0);
                    mem.WriteU16(c.S2 + 22u, (ushort)(c.V0));
                    c.RA = 2149276648u;
                    SoTN_main.rcos(c, m);
                    c.A0 = (uint)(c.S1);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = (uint)(c.V0 << 4);
                    c.V1 = (uint)(c.V1 - c.V0);
                    c.V1 = (uint)(c.V1 << 1);
                    c.V1 = (uint)((int)c.V1 >> 8);
                    c.V1 = (uint)(c.V1 + 32u);
                    mem.WriteU8(c.S2 + 24u, (byte)(c.V1));
                    c.RA = 2149276684u;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = (uint)(c.V0 << 4);
                    c.V1 = (uint)(c.V1 - c.V0);
                    c.V1 = (uint)(c.V1 << 1);
                    c.V1 = (uint)((int)c.V1 >> 8);
                    c.V1 = (uint)(c.FP - c.V1);
                    // Every record also gets fixed fields: bytes 36 and 48 = 32, bytes 37 and 49 =
                    // 224, and halfwords 26 = 26, 14 = 351, 38 = 64, 50 = 1030. Halfwords 32/34
                    // and 44/46 hold the center from offsets 2 and 6.
                    c.V0 = 32u;
                    mem.WriteU8(c.S2 + 48u, (byte)(c.V0));
                    mem.WriteU8(c.S2 + 36u, (byte)(c.V0));
                    c.V0 = 224u;
                    mem.WriteU8(c.S2 + 49u, (byte)(c.V0));
                    mem.WriteU8(c.S2 + 37u, (byte)(c.V0));
                    c.V0 = 26u;
                    mem.WriteU16(c.S2 + 26u, (ushort)(c.V0));
                    c.V0 = 351u;
                    mem.WriteU16(c.S2 + 14u, (ushort)(c.V0));
                    c.V0 = 64u;
                    mem.WriteU16(c.S2 + 38u, (ushort)(c.V0));
                    c.V0 = 1030u;
                    mem.WriteU16(c.S2 + 50u, (ushort)(c.V0));
                    c.V0 = (int)c.S0 < 16 ? 1u : 0u;
                    mem.WriteU8(c.S2 + 25u, (byte)(c.V1));
                    mem.WriteU16(c.S2 + 46u, (ushort)(c.S6));
                    mem.WriteU16(c.S2 + 34u, (ushort)(c.S6));
                    mem.WriteU16(c.S2 + 44u, (ushort)(c.S7));
                    mem.WriteU16(c.S2 + 32u, (ushort)(c.S7));
                    // The loop writes exactly 16 records and never tests the next pointer, so the
                    // new chain must hold at least 16.
                    c.S2 = mem.ReadU32(c.S2);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 = (uint)(c.S0 << 8);
                }
                c.S1 = (uint)(c.S0 << 8);
                c.V0 = mem.ReadU16(c.S3 + 44u);
                c.V1 = 256u;
                c.At = 2149384192u;
                // Seeds the shared scale word with 256 and advances the step to 6. Control then
                // falls straight into step 6 in the same call.
                mem.WriteU32(c.At + 12548u, c.V1);
                c.V0 = (uint)(c.V0 + 1u);
                mem.WriteU16(c.S3 + 44u, (ushort)(c.V0));
                // Step 6, which runs on every later call, advances the shared phase word by 16. It
                // derives a level and a scale from the phase's sine and cosine, then recolors the
                // 16 records.
                L_801B5C98:
                c.A0 = 2149384192u;
                c.A0 = mem.ReadU32(c.A0 + 12552u);
                c.A0 = (uint)(c.A0 + 16u);
                c.At = 2149384192u;
                mem.WriteU32(c.At + 12552u, c.A0);
                c.RA = 2149276856u;
                SoTN_main.rsin(c, m);
                // The level is (rsin>>8) + 208, clamped to 0..255. An rsin of 4096 gives 224; a
                // negative result is stored as 0 and anything above 255 as 255.
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = (uint)(c.V0 + 208u);
                c.At = 2149384192u;
                mem.WriteU32(c.At + 12556u, c.V0);
                if ((int)c.V0 < 0)
                {
                    c.At = 2149384192u;
                    mem.WriteU32(c.At + 12556u, 0u);
                }
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 12556u);
                c.V0 = (int)c.V0 < 256 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 255u;
                    c.At = 2149384192u;
                    mem.WriteU32(c.At + 12556u, c.V0);
                }
                c.A0 = 2149384192u;
                c.A0 = mem.ReadU32(c.A0 + 12552u);
                // S4 points at a table of 16 words that serve as per-entry angles and are read and
                // advanced below.
                c.S4 = 2149056512u;
                c.S4 = (uint)(c.S4 + 1516u);
                c.S0 = 0u;
                c.RA = 2149276948u;
                SoTN_main.rcos(c, m);
                c.V0 = (uint)((int)c.V0 >> 8);
                c.S2 = mem.ReadU32(c.S3 + 124u);
                // The scale is (rcos>>8) + 208 and is not clamped. It replaces the 256 seeded at
                // the end of step 5.
                c.V0 = (uint)(c.V0 + 208u);
                c.At = 2149384192u;
                mem.WriteU32(c.At + 12548u, c.V0);
                do
                {
                    Interrupts.Poll(c, m);
                    // The index k mod 16 is k minus k rounded toward zero to a multiple of 16. The
                    // +15 path matters only for negative k, and here k is i plus 0 to 11, with i
                    // from 0 to 15.
                    if ((int)c.S0 >= 0)
                    {
                        c.V0 = (uint)(c.S0);
                    }
                    else
                    {
                        c.V0 = (uint)(c.S0);
                        c.V0 = (uint)(c.S0 + 15u);
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = (uint)(c.V0 << 4);
                    c.V0 = (uint)(c.S0 - c.V0);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)(c.V0 + c.S4);
                    // Each byte is ((rsin(table[k]) + 4096) >> 6) * scale / 256. An rsin of 4096
                    // gives 128, and with scale 208 the byte is 128*208/256 = 104.
                    c.A0 = mem.ReadU32(c.V0);
                    c.RA = 2149277012u;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)(c.V0 + 4096u);
                    c.V1 = 2149384192u;
                    c.V1 = mem.ReadU32(c.V1 + 12548u);
                    c.V0 = (uint)((int)c.V0 >> 6);
                    tl0 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)(tl0);
                    c.HI = (uint)(tl0 >> 32);
                    c.V0 = (uint)(c.LO);
                    // Adding 255 before the arithmetic shift makes negative products round toward
                    // zero, like a signed divide by 256.
                    if ((int)c.V0 >= 0)
                    {
                        c.V1 = (uint)(c.S0 + 5u);
                    }
                    else
                    {
                        c.V1 = (uint)(c.S0 + 5u);
                        c.V0 = (uint)(c.V0 + 255u);
                    }
                    // Bytes 4, 5 and 6 use table entries i, i+5 and i+10; bytes 16, 17 and 18 use
                    // i+1, i+6 and i+11, all wrapped to 0..15. Neighboring records therefore read
                    // phases one entry apart.
                    c.V0 = (uint)((int)c.V0 >> 8);
                    mem.WriteU8(c.S2 + 4u, (byte)(c.V0));
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = (uint)(c.V1);
                    }
                    else
                    {
                        c.V0 = (uint)(c.V1);
                        c.V0 = (uint)(c.S0 + 20u);
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = (uint)(c.V0 << 4);
                    c.V0 = (uint)(c.V1 - c.V0);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)(c.V0 + c.S4);
                    c.A0 = mem.ReadU32(c.V0);
                    c.RA = 2149277100u;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)(c.V0 + 4096u);
                    c.V1 = 2149384192u;
                    c.V1 = mem.ReadU32(c.V1 + 12548u);
                    c.V0 = (uint)((int)c.V0 >> 6);
                    tl1 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)(tl1);
                    c.HI = (uint)(tl1 >> 32);
                    c.V0 = (uint)(c.LO);
                    if ((int)c.V0 >= 0)
                    {
                        c.V1 = (uint)(c.S0 + 10u);
                    }
                    else
                    {
                        c.V1 = (uint)(c.S0 + 10u);
                        c.V0 = (uint)(c.V0 + 255u);
                    }
                    c.V0 = (uint)((int)c.V0 >> 8);
                    mem.WriteU8(c.S2 + 5u, (byte)(c.V0));
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = (uint)(c.V1);
                    }
                    else
                    {
                        c.V0 = (uint)(c.V1);
                        c.V0 = (uint)(c.S0 + 25u);
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = (uint)(c.V0 << 4);
                    c.V0 = (uint)(c.V1 - c.V0);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)(c.V0 + c.S4);
                    c.A0 = mem.ReadU32(c.V0);
                    c.RA = 2149277188u;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)(c.V0 + 4096u);
                    c.V1 = 2149384192u;
                    c.V1 = mem.ReadU32(c.V1 + 12548u);
                    c.V0 = (uint)((int)c.V0 >> 6);
                    tl1 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)(tl1);
                    c.HI = (uint)(tl1 >> 32);
                    c.V0 = (uint)(c.LO);
                    if ((int)c.V0 >= 0)
                    {
                        c.S1 = (uint)(c.S0 + 1u);
                    }
                    else
                    {
                        c.S1 = (uint)(c.S0 + 1u);
                        c.V0 = (uint)(c.V0 + 255u);
                    }
                    c.V0 = (uint)((int)c.V0 >> 8);
                    mem.WriteU8(c.S2 + 6u, (byte)(c.V0));
                    if ((int)c.S1 >= 0)
                    {
                        c.V0 = (uint)(c.S1);
                    }
                    else
                    {
                        c.V0 = (uint)(c.S1);
                        c.V0 = (uint)(c.S0 + 16u);
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = (uint)(c.V0 << 4);
                    c.V0 = (uint)(c.S1 - c.V0);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)(c.V0 + c.S4);
                    c.A0 = mem.ReadU32(c.V0);
                    c.RA = 2149277276u;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)(c.V0 + 4096u);
                    c.V1 = 2149384192u;
                    c.V1 = mem.ReadU32(c.V1 + 12548u);
                    c.V0 = (uint)((int)c.V0 >> 6);
                    tl0 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)(tl0);
                    c.HI = (uint)(tl0 >> 32);
                    c.V0 = (uint)(c.LO);
                    if ((int)c.V0 >= 0)
                    {
                        c.V1 = (uint)(c.S0 + 6u);
                    }
                    else
                    {
                        c.V1 = (uint)(c.S0 + 6u);
                        c.V0 = (uint)(c.V0 + 255u);
                    }
                    c.V0 = (uint)((int)c.V0 >> 8);
                    mem.WriteU8(c.S2 + 16u, (byte)(c.V0));
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = (uint)(c.V1);
                    }
                    else
                    {
                        c.V0 = (uint)(c.V1);
                        c.V0 = (uint)(c.S0 + 21u);
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = (uint)(c.V0 << 4);
                    c.V0 = (uint)(c.V1 - c.V0);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)(c.V0 + c.S4);
                    c.A0 = mem.ReadU32(c.V0);
                    c.RA = 2149277364u;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)(c.V0 + 4096u);
                    c.V1 = 2149384192u;
                    c.V1 = mem.ReadU32(c.V1 + 12548u);
                    c.V0 = (uint)((int)c.V0 >> 6);
                    tl0 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)(tl0);
                    c.HI = (uint)(tl0 >> 32);
                    c.V0 = (uint)(c.LO);
                    if ((int)c.V0 >= 0)
                    {
                        c.V1 = (uint)(c.S0 + 11u);
                    }
                    else
                    {
                        c.V1 = (uint)(c.S0 + 11u);
                        c.V0 = (uint)(c.V0 + 255u);
                    }
                    c.V0 = (uint)((int)c.V0 >> 8);
                    mem.WriteU8(c.S2 + 17u, (byte)(c.V0));
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = (uint)(c.V1);
                    }
                    else
                    {
                        c.V0 = (uint)(c.V1);
                        c.V0 = (uint)(c.S0 + 26u);
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = (uint)(c.V0 << 4);
                    c.V0 = (uint)(c.V1 - c.V0);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)(c.V0 + c.S4);
                    c.A0 = mem.ReadU32(c.V0);
                    c.RA = 2149277452u;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)(c.V0 + 4096u);
                    c.V1 = 2149384192u;
                    c.V1 = mem.ReadU32(c.V1 + 12548u);
                    c.V0 = (uint)((int)c.V0 >> 6);
                    tl0 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)(tl0);
                    c.HI = (uint)(tl0 >> 32);
                    c.V0 = (uint)(c.LO);
                    if ((int)c.V0 >= 0)
                    {
                        c.V1 = (uint)(c.S0 << 2);
                    }
                    else
                    {
                        c.V1 = (uint)(c.S0 << 2);
                        c.V0 = (uint)(c.V0 + 255u);
                    }
                    c.V0 = (uint)((int)c.V0 >> 8);
                    mem.WriteU8(c.S2 + 18u, (byte)(c.V0));
                    c.V0 = 2149384192u;
                    // The low byte of the clamped level goes to bytes 28 to 30 and 40 to 42 of
                    // every record.
                    c.V0 = mem.ReadU8(c.V0 + 12556u);
                    c.V1 = (uint)(c.V1 + c.S4);
                    mem.WriteU8(c.S2 + 42u, (byte)(c.V0));
                    mem.WriteU8(c.S2 + 41u, (byte)(c.V0));
                    mem.WriteU8(c.S2 + 40u, (byte)(c.V0));
                    mem.WriteU8(c.S2 + 30u, (byte)(c.V0));
                    mem.WriteU8(c.S2 + 29u, (byte)(c.V0));
                    mem.WriteU8(c.S2 + 28u, (byte)(c.V0));
                    // Table entry i then advances by 32, so each entry turns by 32 per call on top
                    // of the shared phase.
                    c.V0 = mem.ReadU32(c.V1);
                    c.S0 = (uint)(c.S1);
                    c.V0 = (uint)(c.V0 + 32u);
                    mem.WriteU32(c.V1, c.V0);
                    c.V0 = (int)c.S0 < 16 ? 1u : 0u;
                    c.S2 = mem.ReadU32(c.S2);
                } while (c.V0 != 0);
            }
            // The common exit reloads the registers saved on entry from the same slots and
            // releases the 56-byte frame.
            L_Return:
            c.RA = mem.ReadU32(c.SP + 52u);
            c.FP = mem.ReadU32(c.SP + 48u);
            c.S7 = mem.ReadU32(c.SP + 44u);
            c.S6 = mem.ReadU32(c.SP + 40u);
            c.S5 = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 56u;
        }
    }
}
