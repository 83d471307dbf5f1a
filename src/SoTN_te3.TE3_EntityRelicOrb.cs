/*
 * Advances one entity by one frame, using emulated registers in CpuContext and emulated memory,
 * with the entity record addressed by A0 and held in S1 throughout. A halfword step at entity
 * offset 44 picks a stage through a table of code addresses. The stages are: allocating a slot and
 * a chain of linked records, an oscillation stage, a setup stage that calls ClearImage, a stage
 * that loads 48-halfword blocks for two-byte codes read from two byte strings, two eight-frame
 * animation stages, and a timed stage that ends by destroying the entity. Most stages then fall
 * into a common tail. For steps 0 and 1 the tail pins the chain head to the entity position and
 * spawns small pieces every fifth frame, and for every step it ages and fades those pieces. RA and
 * S0–S6 are spilled to a 72-byte frame on entry and restored at the exit label.
 */
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te3
    {
        /// <summary>
        /// Takes the entity address in A0 and returns nothing in registers; every result is written
        /// to emulated memory. The step at offset 44 and S5, the low 15 bits of the halfword at
        /// offset 48, drive every stage. S5 indexes 12-byte table entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_EntityRelicOrb(CpuContext c, IMemory mem)
        {
            // The explicit cast means any IMemory that is not a PSMemory throws
            // InvalidCastException here, before any state is touched.
            var ram = (PSMemory)mem;
            // Reserves a 72-byte frame. Bytes 40–68 hold the saved registers, 32–38 a
            // four-halfword rectangle for ClearImage, and 16–24 extra arguments for LoadTPage.
            c.SP -= 72u;
            // S1 must be spilled before the next line overwrites it with the entity pointer;
            // swapping the two lines would lose the caller's S1.
            ram.WriteU32((uint)(c.SP + 44u), c.S1);
            c.S1 = c.A0;
            ram.WriteU32((uint)(c.SP + 68u), c.RA);
            ram.WriteU32((uint)(c.SP + 64u), c.S6);
            ram.WriteU32((uint)(c.SP + 60u), c.S5);
            ram.WriteU32((uint)(c.SP + 56u), c.S4);
            ram.WriteU32((uint)(c.SP + 52u), c.S3);
            ram.WriteU32((uint)(c.SP + 48u), c.S2);
            ram.WriteU32((uint)(c.SP + 40u), c.S0);
            // Bit 15 of offset 48 is dropped when S5 is formed, so the value works as an unsigned
            // table index.
            c.V0 = ram.ReadU16((uint)(c.S1 + 48u));
            c.V1 = ram.ReadU16((uint)(c.S1 + 44u));
            // Step 0 goes straight to the table lookup. Steps 1–4 test the byte at offset 72, and
            // when it is nonzero the step is forced to 5, so that frame already runs stage 5.
            // Steps 5–9 use the table directly, and 10 or more skip every stage and reach the
            // common tail.
            if (c.V1 == 0u)
            {
                c.S5 = (uint)((uint)(c.V0) & 32767);
            }
            else
            {
                c.S5 = (uint)((uint)(c.V0) & 32767);
                c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
                    goto L__fn_L0;
                }
                c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
                c.V0 = ram.ReadU8((uint)(c.S1 + 72u));
                if (c.V0 == 0u)
                {
                    c.V0 = 5u;
                }
                else
                {
                    c.V0 = 5u;
                    // Writing 5 and reading it back leaves the new step in V1 for the lookup
                    // below.
                    ram.WriteU16((uint)(c.S1 + 44u), (ushort)(c.V0 & 0xFFFF));
                    c.V1 = ram.ReadU16((uint)(c.S1 + 44u));
                }
            }
            c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
        // V0 is 1 here only when the step is below 10; otherwise control leaves this block and
        // lands on the common tail at L__fn_L18.
        L__fn_L0:
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // Table entries are 4-byte code addresses, so the step is scaled by 4: step 3
                // reads the word 12 bytes past the table base.
                c.V0 = c.V1 << 2;
                c.At = 2149318656u;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU32((uint)(c.At - 28428u));
                // Each recognised address jumps to its stage label. Any other address is handed to
                // Dispatcher.Call, after which the method returns.
                if (c.V0 == 2149321136u) goto L__fn_L1;
                if (c.V0 == 2149321592u) goto L__fn_L5;
                if (c.V0 == 2149321688u) goto L__fn_L6;
                if (c.V0 == 2149322080u) goto L__fn_L9;
                if (c.V0 == 2149322356u) goto L__fn_L10;
                if (c.V0 == 2149322532u) goto L__fn_L11;
                if (c.V0 == 2149322908u) goto L__fn_L16;
                if (c.V0 == 2149323028u) goto L__fn_L18;
                Dispatcher.Call(c, mem, c.V0);
                return;
            L__fn_L1:
                c.V0 = c.S5 & 65535u;
                c.At = 2148073472u;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU8((uint)(c.At + 29712u));
                c.V0 &= 1u;
                if (c.V0 != 0u) goto L__fn_L17;
                // InitializeEntity receives a fixed address in A0. S0 is zeroed so it can count
                // slots after the call.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2096u;
                c.S0 = 0u;
                c.RA = 2149321184u;
                TE3_InitializeEntity(c, mem);
                // Scans 32 halfword slots for the first zero entry. S0<<16 followed by an
                // arithmetic shift by 15 sign-extends the counter to 16 bits and doubles it into a
                // byte offset, so slot 5 reads 10 bytes past the base. The loop stops on a zero
                // slot or after 32 entries.
                c.V1 = 2149384192u;
                c.V1 = c.V1 + 21504u;
                c.V0 = c.S0 << 16;
                while (true)
                {
                    // Interrupts are polled once per iteration of every loop in this method.
                    ZalriVel.Runtime.Interrupts.Poll(c, mem);
                    c.V0 = (uint)((int)(c.V0) >> 15);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = ram.ReadU16(c.V0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S0 + 1u;
                        goto L__fn_L2;
                    }
                    c.V0 = c.S0 + 1u;
                    c.S0 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)(c.V0) >> 16);
                    c.V0 = (uint)((int)(c.V0) < (int)(32) ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.V0 = c.S0 << 16;
                }
                c.V0 = c.S0 << 16;
            L__fn_L2:
                c.V0 = c.S0 << 16;
                // S3 is the slot number as a signed 16-bit value; 32 means no zero slot was found.
                c.S3 = (uint)((int)(c.V0) >> 16);
                c.V0 = (uint)((int)(c.S3) < (int)(32) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A0 = 4u;
                }
                else
                {
                    c.A0 = 4u;
                    // With a free slot, a function whose address comes from a pointer table is
                    // called with A0 = 4 and A1 = 7. Its result, sign-extended from 16 bits into
                    // S2, becomes the chain index, and -1 marks failure.
                    c.V0 = 2147745792u;
                    c.V0 = ram.ReadU32((uint)(c.V0 - 14668u));
                    c.A1 = 7u;
                    c.RA = 2149321284u;
                    Dispatcher.Call(c, mem, c.V0);
                    c.V0 = c.V0 << 16;
                    c.S2 = (uint)((int)(c.V0) >> 16);
                    c.V0 = uint.MaxValue;
                    if (c.S2 != c.V0)
                    {
                        c.V1 = 8388608u;
                        goto L__fn_L3;
                    }
                    c.V1 = 8388608u;
                }
                // When there is no slot or the call returned -1, the step is written as 0 and the
                // method leaves through the epilogue without running the common tail.
                ram.WriteU16((uint)(c.S1 + 44u), (ushort)(0 & 0xFFFF));
                goto L__fn_L25;
            L__fn_L3:
                c.V0 = ram.ReadU32((uint)(c.S1 + 52u));
                ram.WriteU32((uint)(c.S1 + 100u), c.S2);
                ram.WriteU16((uint)(c.S1 + 140u), (ushort)(c.S0 & 0xFFFF));
                c.V0 = (uint)((uint)(c.V0) | (uint)(c.V1));
                ram.WriteU32((uint)(c.S1 + 52u), c.V0);
                // S5 times 12 selects a 12-byte table entry; S5 = 2 reads the entry 24 bytes in.
                // Its halfwords at +8 and +10 go to a second pointer-table call, with the slot
                // number in A2.
                c.V0 = c.S5 << 1;
                c.V0 = c.V0 + c.S5;
                c.V1 = 2147745792u;
                c.V1 = ram.ReadU32((uint)(c.V1 - 14516u));
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = ram.ReadU16((uint)(c.V0 + 8u));
                c.A1 = ram.ReadU16((uint)(c.V0 + 10u));
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU32((uint)(c.V0 - 14552u));
                c.A2 = c.S3;
                c.RA = 2149321384u;
                Dispatcher.Call(c, mem, c.V0);
                // Index times 52, built as ((3·i)·4 + i)·4: index 3 gives 156. A2 is therefore the
                // address of this entity's head record. The same product recurs wherever offset
                // 100 is read.
                c.V0 = c.S2 << 1;
                c.V0 = c.V0 + c.S2;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S2;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 27292u;
                c.A2 = c.V0 + c.V1;
                // Walks the chain from the head, following the pointer in each record's first word
                // until it reads zero. The head (A3 = 0) gets the halfwords and byte pairs below
                // and field 50 = 6. Each later record gets only field 50 = 8, the value the spawn
                // scan treats as free. Every record gets 126 at offset 38.
                if (c.A2 == 0u)
                {
                    c.A3 = 0u;
                }
                else
                {
                    c.A3 = 0u;
                    // The byte values come from the slot number. Its low three bits pick a column
                    // offset in steps of 16, and bits 3–4 a row offset in steps of 16, each with 1
                    // or 15 ORed in, and the row values based at 129. For slot 10: T0 = 33, A1 =
                    // 47, A0 = 145, V1 = 159 and T1 = 474.
                    c.T3 = 8u;
                    c.T2 = 26u;
                    c.T1 = c.S0 + 464u;
                    c.V1 = c.S0;
                    c.V0 = c.V1 & 7u;
                    c.V0 = c.V0 << 4;
                    c.T0 = c.V0 | 1u;
                    c.A1 = c.V0 | 15u;
                    c.V1 = c.V1 & 24u;
                    c.V1 = c.V1 << 1;
                    c.A0 = c.V1 | 129u;
                    c.V1 = c.V1 | 143u;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, mem);
                        if (c.A3 == 0u)
                        {
                            c.V0 = 6u;
                        }
                        else
                        {
                            c.V0 = 6u;
                            ram.WriteU16((uint)(c.A2 + 50u), (ushort)(c.T3 & 0xFFFF));
                            goto L__fn_L4;
                        }
                        ram.WriteU16((uint)(c.A2 + 26u), (ushort)(c.T2 & 0xFFFF));
                        ram.WriteU16((uint)(c.A2 + 14u), (ushort)(c.T1 & 0xFFFF));
                        ram.WriteU8((uint)(c.A2 + 36u), (byte)(c.T0 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 12u), (byte)(c.T0 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 48u), (byte)(c.A1 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 24u), (byte)(c.A1 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 25u), (byte)(c.A0 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 13u), (byte)(c.A0 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 49u), (byte)(c.V1 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 37u), (byte)(c.V1 & 0xFF));
                        ram.WriteU16((uint)(c.A2 + 50u), (ushort)(c.V0 & 0xFFFF));
                    L__fn_L4:
                        c.V0 = 126u;
                        ram.WriteU16((uint)(c.A2 + 38u), (ushort)(c.V0 & 0xFFFF));
                        // The first word of each record links to the next; zero ends the chain.
                        c.A2 = ram.ReadU32((uint)(c.A2));
                        if (c.A2 == 0u) break;
                        c.A3 = c.A3 + 1u;
                    }
                    c.A3 = c.A3 + 1u;
                }
                // Initial values for the oscillation stage. Offset 4 gets 0x8000, the low half of
                // the constant, and offset 12 starts at 16384. Offset 144 counts 64 frames and
                // offset 148 holds a step of -512.
                c.V0 = 4294934528u;
                ram.WriteU16((uint)(c.S1 + 4u), (ushort)(c.V0 & 0xFFFF));
                c.V0 = 16384u;
                ram.WriteU32((uint)(c.S1 + 12u), c.V0);
                c.V0 = 64u;
                ram.WriteU16((uint)(c.S1 + 144u), (ushort)(c.V0 & 0xFFFF));
                c.V0 = 4294966784u;
                ram.WriteU32((uint)(c.S1 + 148u), c.V0);
                goto L__fn_L18;
            L__fn_L5:
                c.V0 = ram.ReadU32((uint)(c.S1 + 12u));
                c.V1 = ram.ReadU16((uint)(c.S1 + 144u));
                c.A0 = ram.ReadU32((uint)(c.S1 + 148u));
                c.V1 = c.V1 - 1u;
                c.V0 = c.V0 + c.A0;
                ram.WriteU16((uint)(c.S1 + 144u), (ushort)(c.V1 & 0xFFFF));
                c.V1 = (uint)((uint)(c.V1) & 65535);
                if (c.V1 != 0u)
                {
                    ram.WriteU32((uint)(c.S1 + 12u), c.V0);
                }
                else
                {
                    ram.WriteU32((uint)(c.S1 + 12u), c.V0);
                    c.V0 = ram.ReadU32((uint)(c.S1 + 148u));
                    c.V1 = 64u;
                    ram.WriteU16((uint)(c.S1 + 144u), (ushort)(c.V1 & 0xFFFF));
                    c.V0 = 0u - c.V0;
                    ram.WriteU32((uint)(c.S1 + 148u), c.V0);
                }
                // After func_801BE058, writes 16 into this entity's entry of the 32-slot table,
                // indexed by the sign-extended slot number at 140 times 2. The entry stays
                // nonzero, so the allocation scan passes over that slot.
                c.RA = 2149321656u;
                func_801BE058(c, mem);
                c.V0 = (uint)(short)ram.ReadU16((uint)(c.S1 + 140u));
                c.V1 = 16u;
                c.V0 = c.V0 << 1;
                c.At = 2149384192u;
                c.At = c.At + c.V0;
                ram.WriteU16((uint)(c.At + 21504u), (ushort)(c.V1 & 0xFFFF));
                goto L__fn_L18;
            L__fn_L6:
                c.A0 = c.S5;
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU32((uint)(c.V0 - 14524u));
                c.A1 = 8192u;
                c.RA = 2149321712u;
                Dispatcher.Call(c, mem, c.V0);
                // Builds a rectangle of four halfwords at SP+32 (0, 256, 64 and 16, in address
                // order) and passes its address to ClearImage with the other arguments zero.
                c.A0 = (uint)(c.SP + 32u);
                c.A1 = 0u;
                c.A2 = 0u;
                c.A3 = 0u;
                c.V0 = ram.ReadU32((uint)(c.S1 + 52u));
                c.V1 = 65536u;
                c.V0 = (uint)((uint)(c.V0) | (uint)(c.V1));
                ram.WriteU32((uint)(c.S1 + 52u), c.V0);
                c.V0 = 256u;
                ram.WriteU16((uint)(c.SP + 34u), (ushort)(c.V0 & 0xFFFF));
                c.V0 = 64u;
                ram.WriteU16((uint)(c.SP + 36u), (ushort)(c.V0 & 0xFFFF));
                c.V0 = 16u;
                ram.WriteU16((uint)(c.SP + 32u), (ushort)(0 & 0xFFFF));
                ram.WriteU16((uint)(c.SP + 38u), (ushort)(c.V0 & 0xFFFF));
                c.RA = 2149321776u;
                SoTN_main.ClearImage(c, mem);
                // Configures three records starting at the head. The head gets one fixed set of
                // halfwords and bytes and field 50 = 8. Records 1 and 2 get 128 in the halfwords
                // at 8, 20, 32 and 44, and 167 in those at 10, 22, 34 and 46. They also get zeroed
                // colour bytes, 509 at 38 and field 50 = 17.
                c.A3 = 0u;
                c.T0 = 16u;
                c.A0 = 128u;
                c.V1 = ram.ReadU32((uint)(c.S1 + 100u));
                c.A1 = 167u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 27292u;
                c.A2 = c.V0 + c.V1;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, mem);
                    if (c.A3 != 0u)
                    {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        ram.WriteU8((uint)(c.A2 + 7u), (byte)(c.V0 & 0xFF));
                        c.V0 = 160u;
                        ram.WriteU16((uint)(c.A2 + 10u), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 240u;
                        ram.WriteU8((uint)(c.A2 + 24u), (byte)(c.V0 & 0xFF));
                        c.V0 = 417u;
                        ram.WriteU16((uint)(c.A2 + 14u), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 510u;
                        ram.WriteU16((uint)(c.A2 + 38u), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 8u;
                        ram.WriteU16((uint)(c.A2 + 26u), (ushort)(c.T0 & 0xFFFF));
                        ram.WriteU16((uint)(c.A2 + 8u), (ushort)(c.T0 & 0xFFFF));
                        ram.WriteU8((uint)(c.A2 + 12u), (byte)(0 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 13u), (byte)(0 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 25u), (byte)(c.T0 & 0xFF));
                        goto L__fn_L8;
                    }
                    ram.WriteU8((uint)(c.A2 + 7u), (byte)(c.V0 & 0xFF));
                    c.V0 = 1u;
                    ram.WriteU16((uint)(c.A2 + 44u), (ushort)(c.A0 & 0xFFFF));
                    ram.WriteU16((uint)(c.A2 + 32u), (ushort)(c.A0 & 0xFFFF));
                    ram.WriteU16((uint)(c.A2 + 20u), (ushort)(c.A0 & 0xFFFF));
                    ram.WriteU16((uint)(c.A2 + 8u), (ushort)(c.A0 & 0xFFFF));
                    ram.WriteU16((uint)(c.A2 + 46u), (ushort)(c.A1 & 0xFFFF));
                    ram.WriteU16((uint)(c.A2 + 34u), (ushort)(c.A1 & 0xFFFF));
                    ram.WriteU16((uint)(c.A2 + 22u), (ushort)(c.A1 & 0xFFFF));
                    ram.WriteU16((uint)(c.A2 + 10u), (ushort)(c.A1 & 0xFFFF));
                    ram.WriteU8((uint)(c.A2 + 40u), (byte)(0 & 0xFF));
                    ram.WriteU8((uint)(c.A2 + 28u), (byte)(0 & 0xFF));
                    ram.WriteU8((uint)(c.A2 + 16u), (byte)(0 & 0xFF));
                    ram.WriteU8((uint)(c.A2 + 4u), (byte)(0 & 0xFF));
                    ram.WriteU8((uint)(c.A2 + 41u), (byte)(0 & 0xFF));
                    ram.WriteU8((uint)(c.A2 + 29u), (byte)(0 & 0xFF));
                    ram.WriteU8((uint)(c.A2 + 17u), (byte)(0 & 0xFF));
                    ram.WriteU8((uint)(c.A2 + 5u), (byte)(0 & 0xFF));
                    ram.WriteU8((uint)(c.A2 + 42u), (byte)(0 & 0xFF));
                    ram.WriteU8((uint)(c.A2 + 30u), (byte)(0 & 0xFF));
                    ram.WriteU8((uint)(c.A2 + 18u), (byte)(0 & 0xFF));
                    // Record 1 sets bytes 6, 18, 30 and 42 to 128, and record 2 sets bytes 5, 17,
                    // 29 and 41 instead.
                    if (c.A3 != c.V0)
                    {
                        ram.WriteU8((uint)(c.A2 + 6u), (byte)(0 & 0xFF));
                    }
                    else
                    {
                        ram.WriteU8((uint)(c.A2 + 6u), (byte)(0 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 42u), (byte)(c.A0 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 30u), (byte)(c.A0 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 18u), (byte)(c.A0 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 6u), (byte)(c.A0 & 0xFF));
                        goto L__fn_L7;
                    }
                    ram.WriteU8((uint)(c.A2 + 41u), (byte)(c.A0 & 0xFF));
                    ram.WriteU8((uint)(c.A2 + 29u), (byte)(c.A0 & 0xFF));
                    ram.WriteU8((uint)(c.A2 + 17u), (byte)(c.A0 & 0xFF));
                    ram.WriteU8((uint)(c.A2 + 5u), (byte)(c.A0 & 0xFF));
                L__fn_L7:
                    c.V0 = 509u;
                    ram.WriteU16((uint)(c.A2 + 38u), (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 17u;
                L__fn_L8:
                    ram.WriteU16((uint)(c.A2 + 50u), (ushort)(c.V0 & 0xFFFF));
                    c.A2 = ram.ReadU32((uint)(c.A2));
                    c.A3 = c.A3 + 1u;
                    c.V0 = (uint)((int)(c.A3) < (int)(3) ? 1 : 0);
                } while (c.V0 != 0u);
                // Advances the step by one through the shared store at L__fn_L15.
                c.V0 = ram.ReadU16((uint)(c.S1 + 44u));
                c.V0 = c.V0 + 1u;
                goto L__fn_L15;
            L__fn_L9:
                c.S2 = 0u;
                c.S4 = 0u;
                c.S3 = 0u;
                c.S6 = 2149384192u;
                c.S6 = c.S6 + 19860u;
                c.V0 = c.S5 << 1;
                c.V0 = c.V0 + c.S5;
                c.V1 = 2147745792u;
                c.V1 = ram.ReadU32((uint)(c.V1 - 14516u));
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.S0 = ram.ReadU32((uint)(c.V0));
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, mem);
                    c.V1 = ram.ReadU8((uint)(c.S0));
                    if (c.V1 != 0u)
                    {
                        c.S0 = c.S0 + 1u;
                    }
                    else
                    {
                        c.S0 = c.S0 + 1u;
                        if (c.S4 != 0u)
                        {
                            c.S4 = 1u;
                            break;
                        }
                        c.S4 = 1u;
                        c.S0 = 2149056512u;
                        c.S0 = ram.ReadU32((uint)(c.S0 + 5604u));
                        continue;
                    }
                    // A nonzero byte and the byte after it form a big-endian 16-bit code, so bytes
                    // 0x82 and 0x41 give 0x8241. The code goes to a pointer-table function with A1
                    // = 1, and a nonzero result is the address of source data.
                    c.V0 = ram.ReadU8((uint)(c.S0));
                    c.S0 = c.S0 + 1u;
                    c.A1 = 1u;
                    c.V1 = c.V1 << 8;
                    c.V1 = (uint)(c.V0 | c.V1);
                    c.V0 = 2147745792u;
                    c.V0 = ram.ReadU32((uint)(c.V0 - 14596u));
                    c.A0 = (uint)((uint)(c.V1) & 65535);
                    c.RA = 2149322212u;
                    Dispatcher.Call(c, mem, c.V0);
                    c.A0 = c.V0;
                    if (c.A0 == 0u)
                    {
                        c.V1 = (uint)((uint)(c.S2) & 65535);
                    }
                    else
                    {
                        // Copies 48 halfwords (96 bytes) into the buffer at S6 plus 96 times the
                        // count in S2, so entry 2 lands 192 bytes in.
                        c.V1 = (uint)((uint)(c.S2) & 65535);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 5;
                        c.V1 = c.V0 + c.S6;
                        c.A3 = 0u;
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, mem);
                            c.V0 = ram.ReadU16((uint)(c.A0));
                            c.A0 = c.A0 + 2u;
                            c.A3 = c.A3 + 1u;
                            ram.WriteU16((uint)(c.V1), (ushort)(c.V0 & 0xFFFF));
                            c.V0 = (uint)((int)(c.A3) < (int)(48) ? 1 : 0);
                            if (c.V0 == 0u) break;
                            c.V1 = c.V1 + 2u;
                        }
                        c.V1 = c.V1 + 2u;
                        // LoadTPage gets that buffer, zeros in A1 and A2, and the running value S3
                        // (0, 3, 6, …) in A3. It also gets 256, 12 and 16 as stack arguments at
                        // SP+16 to SP+24. Codes whose lookup returned zero advance neither S2 nor
                        // S3.
                        c.V0 = (uint)((uint)(c.S2) & 65535);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 5;
                        c.A0 = c.A0 + c.S6;
                        c.A1 = 0u;
                        c.A2 = 0u;
                        c.A3 = (uint)((uint)(c.S3) & 65535);
                        c.V0 = 256u;
                        ram.WriteU32((uint)(c.SP + 16u), c.V0);
                        c.V0 = 12u;
                        ram.WriteU32((uint)(c.SP + 20u), c.V0);
                        c.V0 = 16u;
                        ram.WriteU32((uint)(c.SP + 24u), c.V0);
                        c.RA = 2149322332u;
                        SoTN_main.LoadTPage(c, mem);
                        c.S3 = c.S3 + 3u;
                        c.S2 = c.S2 + 1u;
                    }
                }
                // The number of loaded codes goes to offset 126. L__fn_L14 then clears the counter
                // at 124 and advances the step.
                c.V0 = ram.ReadU16((uint)(c.S1 + 44u));
                ram.WriteU16((uint)(c.S1 + 126u), (ushort)(c.S2 & 0xFFFF));
                goto L__fn_L14;
            L__fn_L10:
                c.V1 = ram.ReadU32((uint)(c.S1 + 100u));
                c.A3 = 0u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936u;
                c.At = c.At + c.V0;
                c.A2 = ram.ReadU32((uint)(c.At + 27292u));
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, mem);
                    if (c.A3 == 0u)
                    {
                        c.A0 = ram.ReadU16((uint)(c.A2 + 22u));
                        c.A1 = ram.ReadU16((uint)(c.A2 + 46u));
                        c.V0 = ram.ReadU16((uint)(c.A2 + 32u));
                        c.V1 = ram.ReadU16((uint)(c.A2 + 44u));
                        c.A0 = c.A0 - 4u;
                        c.A1 = c.A1 + 2u;
                        c.V0 = c.V0 - 3u;
                        c.V1 = c.V1 + 3u;
                        ram.WriteU16((uint)(c.A2 + 32u), (ushort)(c.V0 & 0xFFFF));
                        ram.WriteU16((uint)(c.A2 + 44u), (ushort)(c.V1 & 0xFFFF));
                    }
                    else
                    {
                        c.A0 = ram.ReadU16((uint)(c.A2 + 22u));
                        c.A1 = ram.ReadU16((uint)(c.A2 + 46u));
                        c.V0 = ram.ReadU16((uint)(c.A2 + 8u));
                        c.V1 = ram.ReadU16((uint)(c.A2 + 20u));
                        c.A0 = c.A0 - 2u;
                        c.A1 = c.A1 + 4u;
                        c.V0 = c.V0 - 3u;
                        c.V1 = c.V1 + 3u;
                        ram.WriteU16((uint)(c.A2 + 8u), (ushort)(c.V0 & 0xFFFF));
                        ram.WriteU16((uint)(c.A2 + 20u), (ushort)(c.V1 & 0xFFFF));
                    }
                    ram.WriteU16((uint)(c.A2 + 22u), (ushort)(c.A0 & 0xFFFF));
                    ram.WriteU16((uint)(c.A2 + 10u), (ushort)(c.A0 & 0xFFFF));
                    ram.WriteU16((uint)(c.A2 + 46u), (ushort)(c.A1 & 0xFFFF));
                    ram.WriteU16((uint)(c.A2 + 34u), (ushort)(c.A1 & 0xFFFF));
                    c.A2 = ram.ReadU32((uint)(c.A2));
                    c.A3 = c.A3 + 1u;
                    c.V0 = (uint)((int)(c.A3) < (int)(2) ? 1 : 0);
                } while (c.V0 != 0u);
                goto L__fn_L13;
            L__fn_L11:
                c.A3 = 0u;
                c.A2 = 2454257664u;
                c.A1 = ram.ReadU16((uint)(c.S1 + 124u));
                c.A2 = c.A2 | 9363u;
                c.V0 = c.A1 + 1u;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.A0 = c.A1 << 4;
                c.A0 = c.A0 - c.A1;
                c.A0 = c.A0 << 3;
                {
                // The signed 64-bit product is split into LO and HI, and only HI is used. HI plus
                // the original value, shifted right by 2 arithmetically, minus the original value
                // shifted arithmetically by 31 (that is, plus 1 when it is negative), becomes the
                // new A0.
                long result = (long)((int)(c.A0)) * (long)((int)(c.A2));
                c.LO = (uint)(result & 0xFFFFFFFF);
                c.HI = (uint)((result >> 32) & 0xFFFFFFFF);
                }
                c.V0 = 128u;
                c.T1 = c.V0 - c.V1;
                c.T0 = c.V1 + 128u;
                c.V1 = ram.ReadU32((uint)(c.S1 + 100u));
                // n is doubled into a byte offset for the halfword tables read below; each value
                // read from them gets 167 added.
                c.A1 = c.A1 << 1;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936u;
                c.At = c.At + c.V0;
                c.A2 = ram.ReadU32((uint)(c.At + 27292u));
                c.V0 = c.HI;
                c.V0 = (uint)(c.V0) + (uint)(c.A0);
                c.V0 = (uint)((int)(c.V0) >> 2);
                c.A0 = (uint)((int)(c.A0) >> 31);
                c.A0 = (uint)(c.V0) - (uint)(c.A0);
                // Updates three records, starting at the one after the head. The first gets A0 +
                // 104 at 32, T1 at 20, T0 at 8 and 152 - A0 at 44, and its bytes 42 and 30 drop by
                // 16. Later records swap this layout (A0 + 104 at 8, 152 - A0 at 20, T1 at 44, T0
                // at 32), and their bytes 17 and 5 drop by 16 instead. Four tables supply
                // halfwords 10/22 and 34/46.
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, mem);
                    if (c.A3 != 0u)
                    {
                        c.V0 = (uint)(c.A0) + (uint)(104u);
                    }
                    else
                    {
                        c.V0 = (uint)(c.A0) + (uint)(104u);
                        ram.WriteU16((uint)(c.A2 + 32u), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 152u;
                        c.V0 = (uint)(c.V0) - (uint)(c.A0);
                        ram.WriteU16((uint)(c.A2 + 20u), (ushort)(c.T1 & 0xFFFF));
                        ram.WriteU16((uint)(c.A2 + 8u), (ushort)(c.T0 & 0xFFFF));
                        ram.WriteU16((uint)(c.A2 + 44u), (ushort)(c.V0 & 0xFFFF));
                        c.At = 2149056512u;
                        c.At = c.At + c.A1;
                        c.V0 = ram.ReadU16((uint)(c.At + 5624u));
                        c.V0 = c.V0 + 167u;
                        ram.WriteU16((uint)(c.A2 + 22u), (ushort)(c.V0 & 0xFFFF));
                        ram.WriteU16((uint)(c.A2 + 10u), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = ram.ReadU8((uint)(c.A2 + 42u));
                        c.At = 2149056512u;
                        c.At = c.At + c.A1;
                        c.V1 = ram.ReadU16((uint)(c.At + 5608u));
                        c.V0 = c.V0 - 16u;
                        c.V1 = c.V1 + 167u;
                        ram.WriteU8((uint)(c.A2 + 42u), (byte)(c.V0 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 30u), (byte)(c.V0 & 0xFF));
                        goto L__fn_L12;
                    }
                    ram.WriteU16((uint)(c.A2 + 8u), (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 152u;
                    c.V0 = (uint)(c.V0) - (uint)(c.A0);
                    ram.WriteU16((uint)(c.A2 + 20u), (ushort)(c.V0 & 0xFFFF));
                    ram.WriteU16((uint)(c.A2 + 44u), (ushort)(c.T1 & 0xFFFF));
                    ram.WriteU16((uint)(c.A2 + 32u), (ushort)(c.T0 & 0xFFFF));
                    c.At = 2149056512u;
                    c.At = c.At + c.A1;
                    c.V0 = ram.ReadU16((uint)(c.At + 5640u));
                    c.V0 = c.V0 + 167u;
                    ram.WriteU16((uint)(c.A2 + 22u), (ushort)(c.V0 & 0xFFFF));
                    ram.WriteU16((uint)(c.A2 + 10u), (ushort)(c.V0 & 0xFFFF));
                    c.V0 = ram.ReadU8((uint)(c.A2 + 17u));
                    c.At = 2149056512u;
                    c.At = c.At + c.A1;
                    c.V1 = ram.ReadU16((uint)(c.At + 5656u));
                    c.V0 = c.V0 - 16u;
                    c.V1 = c.V1 + 167u;
                    ram.WriteU8((uint)(c.A2 + 17u), (byte)(c.V0 & 0xFF));
                    ram.WriteU8((uint)(c.A2 + 5u), (byte)(c.V0 & 0xFF));
                L__fn_L12:
                    ram.WriteU16((uint)(c.A2 + 46u), (ushort)(c.V1 & 0xFFFF));
                    ram.WriteU16((uint)(c.A2 + 34u), (ushort)(c.V1 & 0xFFFF));
                    c.A2 = ram.ReadU32((uint)(c.A2));
                    c.A3 = c.A3 + 1u;
                    c.V0 = (uint)((int)(c.A3) < (int)(3) ? 1 : 0);
                } while (c.V0 != 0u);
            L__fn_L13:
                c.V0 = ram.ReadU16((uint)(c.S1 + 124u));
                c.V1 = 8u;
                c.V0 = c.V0 + 1u;
                ram.WriteU16((uint)(c.S1 + 124u), (ushort)(c.V0 & 0xFFFF));
                c.V0 = (uint)((uint)(c.V0) & 65535);
                if (c.V0 != c.V1) goto L__fn_L18;
                c.V0 = ram.ReadU16((uint)(c.S1 + 44u));
            L__fn_L14:
                ram.WriteU16((uint)(c.S1 + 124u), (ushort)(0 & 0xFFFF));
                c.V0 = c.V0 + 1u;
            L__fn_L15:
                ram.WriteU16((uint)(c.S1 + 44u), (ushort)(c.V0 & 0xFFFF));
                goto L__fn_L18;
            L__fn_L16:
                c.V1 = ram.ReadU32((uint)(c.S1 + 100u));
                c.A0 = ram.ReadU16((uint)(c.S1 + 126u));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 27292u;
                c.A2 = c.V0 + c.V1;
                c.V1 = c.A0 << 1;
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 << 1;
                c.V0 = 128u;
                c.V0 = c.V0 - c.V1;
                ram.WriteU16((uint)(c.A2 + 8u), (ushort)(c.V0 & 0xFFFF));
                ram.WriteU16((uint)(c.A2 + 50u), (ushort)(0 & 0xFFFF));
                c.V0 = ram.ReadU16((uint)(c.S1 + 124u));
                c.V0 = c.V0 + 1u;
                ram.WriteU16((uint)(c.S1 + 124u), (ushort)(c.V0 & 0xFFFF));
                c.V0 = ram.ReadU16((uint)(c.S1 + 124u));
                c.V0 = (uint)(c.V0 < 97u ? 1 : 0);
                if (c.V0 != 0u) goto L__fn_L18;
            L__fn_L17:
                c.A0 = (uint)(c.S1);
                c.RA = 2149323020u;
                TE3_DestroyEntity(c, mem);
                goto L__fn_L25;
            }
        L__fn_L18:
            c.V0 = ram.ReadU16((uint)(c.S1 + 44u));
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V1 = ram.ReadU32((uint)(c.S1 + 100u));
                c.A0 = 2148007936u;
                c.A0 = c.A0 + 27292u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = (uint)ram.ReadU16((uint)(c.S1 + 2u));
                c.A2 = c.V0 + c.A0;
                c.V0 = c.V1 - 7u;
                c.V1 = c.V1 + 7u;
                ram.WriteU16((uint)(c.A2 + 32u), (ushort)(c.V0 & 0xFFFF));
                ram.WriteU16((uint)(c.A2 + 8u), (ushort)(c.V0 & 0xFFFF));
                ram.WriteU16((uint)(c.A2 + 44u), (ushort)(c.V1 & 0xFFFF));
                ram.WriteU16((uint)(c.A2 + 20u), (ushort)(c.V1 & 0xFFFF));
                c.V0 = ram.ReadU16((uint)(c.S1 + 6u));
                c.V1 = 2147745792u;
                c.V1 = ram.ReadU32((uint)(c.V1 - 14252u));
                c.A0 = c.V0 - 7u;
                c.V0 = c.V0 + 7u;
                // Bit 1 of a global word chooses 255 for the head's twelve colour bytes; otherwise
                // they get 128.
                c.V1 = c.V1 & 2u;
                ram.WriteU16((uint)(c.A2 + 22u), (ushort)(c.A0 & 0xFFFF));
                ram.WriteU16((uint)(c.A2 + 10u), (ushort)(c.A0 & 0xFFFF));
                ram.WriteU16((uint)(c.A2 + 46u), (ushort)(c.V0 & 0xFFFF));
                if (c.V1 == 0u)
                {
                    ram.WriteU16((uint)(c.A2 + 34u), (ushort)(c.V0 & 0xFFFF));
                    goto L__fn_L20;
                }
                ram.WriteU16((uint)(c.A2 + 34u), (ushort)(c.V0 & 0xFFFF));
                c.V0 = 255u;
                goto L__fn_L21;
            L__fn_L19:
                ZalriVel.Runtime.Interrupts.Poll(c, mem);
                c.V0 = 26u;
                ram.WriteU16((uint)(c.A2 + 26u), (ushort)(c.V0 & 0xFFFF));
                c.V0 = 433u;
                ram.WriteU16((uint)(c.A2 + 14u), (ushort)(c.V0 & 0xFFFF));
                c.V0 = 16u;
                ram.WriteU8((uint)(c.A2 + 48u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 24u), (byte)(c.V0 & 0xFF));
                c.V0 = 80u;
                ram.WriteU8((uint)(c.A2 + 25u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 13u), (byte)(c.V0 & 0xFF));
                c.V0 = 96u;
                ram.WriteU8((uint)(c.A2 + 36u), (byte)(0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 12u), (byte)(0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 49u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 37u), (byte)(c.V0 & 0xFF));
                c.V1 = ram.ReadU16((uint)(c.S1 + 130u));
                c.S0 = ram.ReadU16((uint)(c.S1 + 2u));
                c.V1 = (uint)((uint)(c.V1) & 7);
                c.V1 = c.V1 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = ram.ReadU16((uint)(c.At + 5672u));
                c.V0 = (uint)(c.S0) + (uint)(c.V0);
                c.A0 = c.V0 - 6u;
                c.V0 = c.V0 + 6u;
                ram.WriteU16((uint)(c.A2 + 32u), (ushort)(c.A0 & 0xFFFF));
                ram.WriteU16((uint)(c.A2 + 8u), (ushort)(c.A0 & 0xFFFF));
                ram.WriteU16((uint)(c.A2 + 44u), (ushort)(c.V0 & 0xFFFF));
                ram.WriteU16((uint)(c.A2 + 20u), (ushort)(c.V0 & 0xFFFF));
                c.S0 = ram.ReadU16((uint)(c.S1 + 6u));
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V1 = ram.ReadU16((uint)(c.At + 5688u));
                c.V0 = 128u;
                ram.WriteU8((uint)(c.A2 + 40u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 28u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 16u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 4u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 41u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 29u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 17u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 5u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 42u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 30u), (byte)(c.V0 & 0xFF));
                c.V1 = (uint)(c.S0) + (uint)(c.V1);
                c.A0 = c.V1 - 6u;
                c.V1 = c.V1 + 6u;
                ram.WriteU16((uint)(c.A2 + 22u), (ushort)(c.A0 & 0xFFFF));
                ram.WriteU16((uint)(c.A2 + 10u), (ushort)(c.A0 & 0xFFFF));
                ram.WriteU16((uint)(c.A2 + 46u), (ushort)(c.V1 & 0xFFFF));
                ram.WriteU16((uint)(c.A2 + 34u), (ushort)(c.V1 & 0xFFFF));
                ram.WriteU8((uint)(c.A2 + 18u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 6u), (byte)(c.V0 & 0xFF));
                c.V0 = 127u;
                ram.WriteU16((uint)(c.A2 + 38u), (ushort)(c.V0 & 0xFFFF));
                c.V0 = 55u;
                ram.WriteU8((uint)(c.A2 + 19u), (byte)(0 & 0xFF));
                ram.WriteU16((uint)(c.A2 + 50u), (ushort)(c.V0 & 0xFFFF));
                goto L__fn_L22;
            L__fn_L20:
                c.V0 = 128u;
            L__fn_L21:
                ram.WriteU8((uint)(c.A2 + 42u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 30u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 18u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 6u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 41u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 29u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 17u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 5u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 40u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 28u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 16u), (byte)(c.V0 & 0xFF));
                ram.WriteU8((uint)(c.A2 + 4u), (byte)(c.V0 & 0xFF));
                // Three link hops from the head reach the fourth record, where spawned pieces
                // begin.
                c.A3 = 2u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, mem);
                    c.A2 = ram.ReadU32((uint)(c.A2));
                    c.A3 = c.A3 - 1u;
                } while ((int)(c.A3) > -1);
                // The timer at 128 throttles spawning: while nonzero it only counts down. At zero,
                // up to four records are checked for field 50 = 8, and whether or not one is
                // found, the timer reloads 4 and the counter at 130 advances. A spawn is therefore
                // attempted every fifth frame, and 130 steps through the offset tables.
                c.V0 = ram.ReadU16((uint)(c.S1 + 128u));
                if (c.V0 != 0u)
                {
                    c.A3 = 0u;
                    goto L__fn_L23;
                }
                c.A3 = 0u;
                // 8 is the free marker compared against field 50.
                c.V1 = 8u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, mem);
                    c.V0 = ram.ReadU16((uint)(c.A2 + 50u));
                    if (c.V0 == c.V1)
                    {
                        c.A3 = c.A3 + 1u;
                        goto L__fn_L19;
                    }
                    c.A3 = c.A3 + 1u;
                    c.A2 = ram.ReadU32((uint)(c.A2));
                    c.V0 = (uint)((int)(c.A3) < (int)(4) ? 1 : 0);
                } while (c.V0 != 0u);
            L__fn_L22:
                c.V0 = ram.ReadU16((uint)(c.S1 + 130u));
                c.V1 = 4u;
                ram.WriteU16((uint)(c.S1 + 128u), (ushort)(c.V1 & 0xFFFF));
                c.V0 = c.V0 + 1u;
                ram.WriteU16((uint)(c.S1 + 130u), (ushort)(c.V0 & 0xFFFF));
                goto L__fn_L24;
            L__fn_L23:
                c.V0 = ram.ReadU16((uint)(c.S1 + 128u));
                c.V0 = c.V0 - 1u;
                ram.WriteU16((uint)(c.S1 + 128u), (ushort)(c.V0 & 0xFFFF));
            }
        L__fn_L24:
            c.V0 = ram.ReadU32((uint)(c.S1 + 100u));
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 27292u;
            c.A2 = c.V1 + c.V0;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, mem);
                c.A2 = ram.ReadU32((uint)(c.A2));
                c.A3 = c.A3 - 1u;
            } while ((int)(c.A3) > -1);
            if (c.A2 == 0u)
            {
                c.A3 = 8u;
            }
            else
            {
                c.A3 = 8u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, mem);
                    c.V0 = ram.ReadU16((uint)(c.A2 + 50u));
                    // When bits 0–1 of the frame count at 19 are nonzero, halfwords 22 and 46 drop
                    // by 1 while 10 and 34 take their previous values. On every fourth frame, 46
                    // and 34 drop by 2, 32 rises by 1 and 44 drops by 1, while 8 and 20 take the
                    // old 32 and 44.
                    if (c.V0 != c.A3)
                    {
                        c.V0 = ram.ReadU8((uint)(c.A2 + 19u));
                        c.V0 &= 3u;
                        if (c.V0 != 0u)
                        {
                            c.V1 = ram.ReadU16((uint)(c.A2 + 22u));
                            c.A0 = ram.ReadU16((uint)(c.A2 + 46u));
                            c.V0 = c.V1 - 1u;
                            ram.WriteU16((uint)(c.A2 + 22u), (ushort)(c.V0 & 0xFFFF));
                            c.V0 = c.A0 - 1u;
                            ram.WriteU16((uint)(c.A2 + 10u), (ushort)(c.V1 & 0xFFFF));
                            ram.WriteU16((uint)(c.A2 + 46u), (ushort)(c.V0 & 0xFFFF));
                            ram.WriteU16((uint)(c.A2 + 34u), (ushort)(c.A0 & 0xFFFF));
                        }
                        else
                        {
                            c.V0 = ram.ReadU16((uint)(c.A2 + 46u));
                            c.V1 = ram.ReadU16((uint)(c.A2 + 32u));
                            c.A0 = ram.ReadU16((uint)(c.A2 + 44u));
                            c.V0 = c.V0 - 2u;
                            ram.WriteU16((uint)(c.A2 + 46u), (ushort)(c.V0 & 0xFFFF));
                            ram.WriteU16((uint)(c.A2 + 34u), (ushort)(c.V0 & 0xFFFF));
                            c.V0 = c.V1 + 1u;
                            ram.WriteU16((uint)(c.A2 + 32u), (ushort)(c.V0 & 0xFFFF));
                            c.V0 = c.A0 - 1u;
                            ram.WriteU16((uint)(c.A2 + 8u), (ushort)(c.V1 & 0xFFFF));
                            ram.WriteU16((uint)(c.A2 + 44u), (ushort)(c.V0 & 0xFFFF));
                            ram.WriteU16((uint)(c.A2 + 20u), (ushort)(c.A0 & 0xFFFF));
                        }
                        // All twelve colour bytes fall by 6 and the frame count rises. Once the
                        // count reaches 17, field 50 is set back to 8, freeing the record for a
                        // later spawn. From 128 the colours reach 26 on that frame.
                        c.V1 = ram.ReadU8((uint)(c.A2 + 40u));
                        c.A0 = ram.ReadU8((uint)(c.A2 + 41u));
                        c.V0 = ram.ReadU8((uint)(c.A2 + 19u));
                        c.V1 = c.V1 - 6u;
                        c.V0 = c.V0 + 1u;
                        ram.WriteU8((uint)(c.A2 + 19u), (byte)(c.V0 & 0xFF));
                        c.V0 = ram.ReadU8((uint)(c.A2 + 42u));
                        c.A1 = ram.ReadU8((uint)(c.A2 + 19u));
                        c.A0 = c.A0 - 6u;
                        ram.WriteU8((uint)(c.A2 + 40u), (byte)(c.V1 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 28u), (byte)(c.V1 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 16u), (byte)(c.V1 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 4u), (byte)(c.V1 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 41u), (byte)(c.A0 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 29u), (byte)(c.A0 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 17u), (byte)(c.A0 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 5u), (byte)(c.A0 & 0xFF));
                        c.V0 = c.V0 - 6u;
                        c.A1 = (uint)(c.A1 < 17u ? 1 : 0);
                        ram.WriteU8((uint)(c.A2 + 42u), (byte)(c.V0 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 30u), (byte)(c.V0 & 0xFF));
                        ram.WriteU8((uint)(c.A2 + 18u), (byte)(c.V0 & 0xFF));
                        if (c.A1 != 0u)
                        {
                            ram.WriteU8((uint)(c.A2 + 6u), (byte)(c.V0 & 0xFF));
                        }
                        else
                        {
                            ram.WriteU8((uint)(c.A2 + 6u), (byte)(c.V0 & 0xFF));
                            ram.WriteU16((uint)(c.A2 + 50u), (ushort)(c.A3 & 0xFFFF));
                        }
                    }
                    c.A2 = ram.ReadU32((uint)(c.A2));
                } while (c.A2 != 0u);
            }
        L__fn_L25:
            c.RA = ram.ReadU32((uint)(c.SP + 68u));
            c.S6 = ram.ReadU32((uint)(c.SP + 64u));
            c.S5 = ram.ReadU32((uint)(c.SP + 60u));
            c.S4 = ram.ReadU32((uint)(c.SP + 56u));
            c.S3 = ram.ReadU32((uint)(c.SP + 52u));
            c.S2 = ram.ReadU32((uint)(c.SP + 48u));
            c.S1 = ram.ReadU32((uint)(c.SP + 44u));
            c.S0 = ram.ReadU32((uint)(c.SP + 40u));
            c.SP = c.SP + 72u;
            return;
        }
    }
}
