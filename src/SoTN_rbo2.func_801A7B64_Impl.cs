/*
 * Runs one update step for an entity whose record address arrives in A0. The halfword at offset 44
 * is a phase number, and it selects the block that runs on this call through a table of code
 * addresses. The blocks share several entity fields: offset 100 indexes a chain of 52-byte records
 * linked through their first word, offset 52 holds flag bits, and offsets 124 to 140 hold
 * counters, a text pointer, a pen position, a width and height, and a slot number. The early
 * blocks claim a chain and a free slot, draw strings into a scratch buffer with RBO2_BlitChar, and
 * upload it with LoadTPage. Later blocks reshape the chain's records over a counted number of
 * calls, until a fixed routine is called with the entity. Several blocks end in a shared tail that
 * spawns short-lived squares from idle records and fades them out.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo2
    {
        /// <summary>
        /// S1 holds the entity record for the first group of blocks, and S4 holds its 15-bit
        /// parameter. The blocks from L24 onward address the entity through S0 instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801A7B64_Impl(CpuContext c, IMemory m)
        {
            // Every memory access goes through this PSMemory view, so the cast throws
            // InvalidCastException when m is any other IMemory implementation.
            PSMemory mem = (PSMemory)m;
            // Reserves an 80-byte frame. Offsets 48 to 72 hold the saved registers. Offsets 16 to
            // 40 are scratch space for stack arguments, a four-halfword rectangle and a text pen
            // position.
            c.SP = c.SP - 80u;
            mem.WriteU32(c.SP + 52u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 72u, c.RA);
            mem.WriteU32(c.SP + 68u, c.S5);
            mem.WriteU32(c.SP + 64u, c.S4);
            mem.WriteU32(c.SP + 60u, c.S3);
            mem.WriteU32(c.SP + 56u, c.S2);
            mem.WriteU32(c.SP + 48u, c.S0);
            // The low 15 bits of offset 48 become S4. S4 indexes a per-parameter flag byte and a
            // 16-byte descriptor entry used below. Offset 44 is the phase.
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V1 = mem.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                c.S4 = c.V0 & 32767u;
            }
            else
            {
                c.S4 = c.V0 & 32767u;
                // For phases 1 to 4, a nonzero byte at offset 72 rewrites the phase as 5 before
                // dispatch, so those phases are skipped. Phases 5 and above jump to L0 with the
                // range test already computed.
                c.V0 = (uint)((c.V1 < 5u) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)((c.V1 < 10u) ? 1 : 0);
                    goto L0;
                }
                c.V0 = (uint)((c.V1 < 10u) ? 1 : 0);
                c.V0 = mem.ReadU8(c.S1 + 72u);
                if (c.V0 == 0u)
                {
                    c.V0 = 5u;
                }
                else
                {
                    c.V0 = 5u;
                    // Re-reading offset 44 after writing 5 keeps V1 equal to the stored phase for
                    // the range test that follows.
                    mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
                    c.V1 = mem.ReadU16(c.S1 + 44u);
                }
            }
            // Phase 0 and the remaining low phases arrive here, and the test is true for all of
            // them, because 5 is also below 10.
            c.V0 = (uint)((c.V1 < 10u) ? 1 : 0);

            // Phases 10 and above skip the table entirely and run only the shared tail at L19.
            L0:
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L19;
            }
            // Table entries are four bytes each, so phase 3 reads the word 12 bytes past the table
            // start.
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 20628u);
            // The loaded word is a code address. It is compared against the addresses that have
            // local blocks, grouped into value ranges so each group needs only a few tests.
            uint target = c.V0;
            if (target <= 2149220688u)
            {
                if (target <= 2149219864u)
                {
                    if (target == 2149219304u) goto L1;
                    if (target == 2149219768u) goto L5;
                    if (target == 2149219864u) goto L6;
                }
                else
                {
                    if (target == 2149220312u) goto L10;
                    if (target == 2149220512u) goto L11;
                    if (target == 2149220688u) goto L12;
                }
            }
            else if (target <= 2149222296u)
            {
                if (target == 2149221064u) goto L16;
                if (target == 2149221416u) goto L19;
                if (target == 2149222296u) goto L24;
            }
            else if (target <= 2149223000u)
            {
                if (target == 2149222524u) goto L25;
                if (target == 2149223000u) goto L27;
            }
            else
            {
                if (target == 2149223216u) goto L28;
                if (target == 2149223476u) goto L31;
            }
            // An address with no local block is handed to Dispatcher.Call, and this method returns
            // immediately afterwards.
            Dispatcher.Call(c, m, c.V0);
            return;

            // Bit 0 of this parameter's flag byte sends the entity straight to the finishing call
            // at L17, without any setup.
            L1:
            c.V0 = c.S4 & 65535u;
            c.At = 2148073472u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At + 31076u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) goto L17;
            // S0 is cleared here because it becomes the slot counter for the scan after
            // RBO2_InitializeEntity.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1076u;
            c.S0 = 0u;
            c.RA = 2149219352u;
            RBO2_InitializeEntity(c, m);
            // S5 points at a table of halfword slots. The scan stops at the first zero slot and
            // leaves its index in S0. If all 31 slots are nonzero, it exits with S0 equal to 31.
            c.S5 = 2149253120u;
            c.S5 = c.S5 - 5880u;
            c.V0 = c.S0 << 16;
            while (true)
            {
                // Interrupts.Poll runs once per iteration in this loop and in every loop below.
                Interrupts.Poll(c, m);
                // Shifting left by 16 and then arithmetically right by 15 sign-extends the 16-bit
                // counter and doubles it, giving the byte offset of a slot. For example, slot 5 is
                // read at S5 + 10.
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = mem.ReadU16(c.V0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.S0 + 1u;
                    goto L2;
                }
                c.V0 = c.S0 + 1u;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 31) ? 1 : 0);
                if (c.V0 == 0u) break;
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;

            L2:
            c.V0 = c.S0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            // When no slot is free, or when the call below returns -1, the phase is written back
            // as 0 and the method ends. The next call therefore runs the phase 0 block again.
            c.V0 = (uint)(((int)c.S3 < 31) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A0 = 4u;
            }
            else
            {
                c.A0 = 4u;
                c.V0 = 2147745792u;
                // This function pointer is called with A0 = 4 and A1 = 7. Its 16-bit result is
                // sign-extended into S2 and used as the record chain index, and -1 is treated as
                // failure.
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = 7u;
                c.RA = 2149219452u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.S2 != c.V0)
                {
                    c.V1 = 8388608u;
                    goto L3;
                }
                c.V1 = 8388608u;
            }
            mem.WriteU16(c.S1 + 44u, (ushort)(0u));
            goto L23;

            L3:
            c.V0 = mem.ReadU32(c.S1 + 52u);
            mem.WriteU32(c.S1 + 100u, c.S2);
            mem.WriteU16(c.S1 + 140u, (ushort)(c.S0));
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 16u;
            mem.WriteU16(c.V0, (ushort)(c.V1));
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14256u);
            // Descriptor entries are 16 bytes, so parameter 3 reads entry offset 48. Halfwords 8
            // and 10 of that entry, plus the slot number in A2, are passed to another function
            // pointer.
            c.V0 = c.S4 << 4;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 8u);
            c.A1 = mem.ReadU16(c.V0 + 10u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14292u);
            c.A2 = c.S3;
            c.RA = 2149219560u;
            Dispatcher.Call(c, m, c.V0);
            // The shifts and adds multiply the chain index by 52: 2S+S = 3S, times 4 is 12S, plus
            // S is 13S, and times 4 is 52S. Index 3 therefore lands 156 bytes into the record
            // array.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            // The loop walks records through the link word at offset 0 until that word is zero.
            // Only the first record (A3 = 0) receives slot-dependent fields. All later records get
            // 8 at offset 50, which the tail treats as idle.
            if (c.A2 == 0u)
            {
                c.A3 = 0u;
            }
            else
            {
                c.A3 = 0u;
                c.T3 = 8u;
                c.T2 = 26u;
                c.T1 = c.S0 + 464u;
                c.V1 = c.S0;
                // The slot's low three bits, times 16, pick a column, and bits 3 and 4, times 2,
                // pick a row in steps of 16. For slot 10, the column part is 0x20, giving T0 = 33
                // and A1 = 47, and the row part is 16, giving A0 = 145 and V1 = 159.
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
                    Interrupts.Poll(c, m);
                    if (c.A3 == 0u)
                    {
                        c.V0 = 6u;
                    }
                    else
                    {
                        c.V0 = 6u;
                        mem.WriteU16(c.A2 + 50u, (ushort)(c.T3));
                        goto L4;
                    }
                    mem.WriteU16(c.A2 + 26u, (ushort)(c.T2));
                    mem.WriteU16(c.A2 + 14u, (ushort)(c.T1));
                    mem.WriteU8(c.A2 + 36u, (byte)(c.T0));
                    mem.WriteU8(c.A2 + 12u, (byte)(c.T0));
                    mem.WriteU8(c.A2 + 48u, (byte)(c.A1));
                    mem.WriteU8(c.A2 + 24u, (byte)(c.A1));
                    mem.WriteU8(c.A2 + 25u, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 13u, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 49u, (byte)(c.V1));
                    mem.WriteU8(c.A2 + 37u, (byte)(c.V1));
                    mem.WriteU16(c.A2 + 50u, (ushort)(c.V0));

                    L4:
                    c.V0 = 126u;
                    mem.WriteU16(c.A2 + 38u, (ushort)(c.V0));
                    c.A2 = mem.ReadU32(c.A2);
                    if (c.A2 == 0u) break;
                    c.A3 = c.A3 + 1u;
                }
                c.A3 = c.A3 + 1u;
            }
            // Seeds the swing used by the L5 block. Offset 4 receives 0x8000, the word at offset
            // 12 starts at 16384, a countdown of 64 goes to offset 144, and a step of -512
            // (0xFFFFFE00) goes to offset 148.
            c.V0 = 4294934528u;
            mem.WriteU16(c.S1 + 4u, (ushort)(c.V0));
            c.V0 = 16384u;
            mem.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = 64u;
            mem.WriteU16(c.S1 + 144u, (ushort)(c.V0));
            c.V0 = 4294966784u;
            mem.WriteU32(c.S1 + 148u, c.V0);
            goto L19;

            // Each call adds the step at offset 148 to the word at offset 12 and decrements the
            // countdown at 144. When the countdown reaches 0, it is reloaded with 64 and the step
            // is negated. Starting from 16384, the value therefore falls by 64 × 512 to -16384
            // over 64 calls, then climbs back.
            L5:
            c.V0 = mem.ReadU32(c.S1 + 12u);
            c.V1 = mem.ReadU16(c.S1 + 144u);
            c.A0 = mem.ReadU32(c.S1 + 148u);
            c.V1 = c.V1 - 1u;
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S1 + 144u, (ushort)(c.V1));
            c.V1 = c.V1 & 65535u;
            if (c.V1 != 0u)
            {
                mem.WriteU32(c.S1 + 12u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = mem.ReadU32(c.S1 + 148u);
                c.V1 = 64u;
                mem.WriteU16(c.S1 + 144u, (ushort)(c.V1));
                c.V0 = 0u - c.V0;
                mem.WriteU32(c.S1 + 148u, c.V0);
            }
            // After a fixed routine is called, the slot stored at offset 140 is sign-extended and
            // its table entry is rewritten with 16, so it stays marked as in use.
            c.RA = 2149219832u;
            Dispatcher.Call(c, m, 2149208652u);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 140u);
            c.V1 = 16u;
            c.V0 = c.V0 << 1;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At - 5880u, (ushort)(c.V1));
            goto L19;

            L6:
            c.S0 = c.S4 & 65535u;
            c.A0 = c.S0;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14264u);
            c.A1 = 8192u;
            c.RA = 2149219892u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)((c.S0 < 22u) ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = c.SP + 32u;
            }
            else
            {
                c.A0 = c.SP + 32u;
                c.V0 = (uint)((c.S0 < 20u) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                    goto L7;
                }
                c.A1 = 0u;
                c.At = 2148073472u;
                c.At = c.At + c.S0;
                c.V0 = mem.ReadU8(c.At + 31076u);
                c.V0 = c.V0 ^ 2u;
                c.At = 2148073472u;
                c.At = c.At + c.S0;
                mem.WriteU8(c.At + 31076u, (byte)(c.V0));
            }
            c.A1 = 0u;

            L7:
            c.A2 = 0u;
            c.A3 = 0u;
            // Flag bit 0x10000 is set at offset 52. Then a rectangle is built at SP+32 with
            // halfwords x 0, y 256, width 64 and height 16, and its address is passed to
            // ClearImage in A0 with zeros in A1 to A3.
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.V1 = 65536u;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 256u;
            mem.WriteU16(c.SP + 34u, (ushort)(c.V0));
            c.V0 = 64u;
            mem.WriteU16(c.SP + 36u, (ushort)(c.V0));
            c.V0 = 16u;
            mem.WriteU16(c.SP + 32u, (ushort)(0u));
            mem.WriteU16(c.SP + 38u, (ushort)(c.V0));
            c.RA = 2149220008u;
            SoTN_main.ClearImage(c, m);
            // Lays out exactly three records of the chain at offset 100, following the link words
            // without a null test. A0 = 128 and A1 = 167 are the coordinates written to records 1
            // and 2, and T0 = 16 is used by record 0.
            c.A3 = 0u;
            c.T0 = 16u;
            c.A0 = 128u;
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.A1 = 167u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            do
            {
                Interrupts.Poll(c, m);
                // Record 0 gets 6 in byte 7, fixed values at offsets 8 to 38, and 8 at offset 50.
                // Records 1 and 2 get 3 in byte 7 and 17 at offset 50.
                if (c.A3 != 0u)
                {
                    c.V0 = 3u;
                }
                else
                {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    mem.WriteU8(c.A2 + 7u, (byte)(c.V0));
                    c.V0 = 160u;
                    mem.WriteU16(c.A2 + 10u, (ushort)(c.V0));
                    c.V0 = 240u;
                    mem.WriteU8(c.A2 + 24u, (byte)(c.V0));
                    c.V0 = 417u;
                    mem.WriteU16(c.A2 + 14u, (ushort)(c.V0));
                    c.V0 = 510u;
                    mem.WriteU16(c.A2 + 38u, (ushort)(c.V0));
                    c.V0 = 8u;
                    mem.WriteU16(c.A2 + 26u, (ushort)(c.T0));
                    mem.WriteU16(c.A2 + 8u, (ushort)(c.T0));
                    mem.WriteU8(c.A2 + 12u, (byte)(0u));
                    mem.WriteU8(c.A2 + 13u, (byte)(0u));
                    mem.WriteU8(c.A2 + 25u, (byte)(c.T0));
                    goto L9;
                }
                // For records 1 and 2, the four halfwords at 8, 20, 32 and 44 become 128, and
                // those at 10, 22, 34 and 46 become 167. The twelve bytes in the groups 4-6,
                // 16-18, 28-30 and 40-42 start at zero.
                mem.WriteU8(c.A2 + 7u, (byte)(c.V0));
                c.V0 = 1u;
                mem.WriteU16(c.A2 + 44u, (ushort)(c.A0));
                mem.WriteU16(c.A2 + 32u, (ushort)(c.A0));
                mem.WriteU16(c.A2 + 20u, (ushort)(c.A0));
                mem.WriteU16(c.A2 + 8u, (ushort)(c.A0));
                mem.WriteU16(c.A2 + 46u, (ushort)(c.A1));
                mem.WriteU16(c.A2 + 34u, (ushort)(c.A1));
                mem.WriteU16(c.A2 + 22u, (ushort)(c.A1));
                mem.WriteU16(c.A2 + 10u, (ushort)(c.A1));
                mem.WriteU8(c.A2 + 40u, (byte)(0u));
                mem.WriteU8(c.A2 + 28u, (byte)(0u));
                mem.WriteU8(c.A2 + 16u, (byte)(0u));
                mem.WriteU8(c.A2 + 4u, (byte)(0u));
                mem.WriteU8(c.A2 + 41u, (byte)(0u));
                mem.WriteU8(c.A2 + 29u, (byte)(0u));
                mem.WriteU8(c.A2 + 17u, (byte)(0u));
                mem.WriteU8(c.A2 + 5u, (byte)(0u));
                mem.WriteU8(c.A2 + 42u, (byte)(0u));
                mem.WriteU8(c.A2 + 30u, (byte)(0u));
                mem.WriteU8(c.A2 + 18u, (byte)(0u));
                // Record 1 sets the third byte of each group (6, 18, 30 and 42) to 128, while
                // record 2 sets the second byte (5, 17, 29 and 41). That is the only difference
                // between them, since both then take 509 at offset 38.
                if (c.A3 != c.V0)
                {
                    mem.WriteU8(c.A2 + 6u, (byte)(0u));
                }
                else
                {
                    mem.WriteU8(c.A2 + 6u, (byte)(0u));
                    mem.WriteU8(c.A2 + 42u, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 30u, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 18u, (byte)(c.A0));
                    mem.WriteU8(c.A2 + 6u, (byte)(c.A0));
                    goto L8;
                }
                mem.WriteU8(c.A2 + 41u, (byte)(c.A0));
                mem.WriteU8(c.A2 + 29u, (byte)(c.A0));
                mem.WriteU8(c.A2 + 17u, (byte)(c.A0));
                mem.WriteU8(c.A2 + 5u, (byte)(c.A0));

                L8:
                c.V0 = 509u;
                mem.WriteU16(c.A2 + 38u, (ushort)(c.V0));
                c.V0 = 17u;

                L9:
                mem.WriteU16(c.A2 + 50u, (ushort)(c.V0));
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)(((int)c.A3 < 3) ? 1 : 0);
            } while (c.V0 != 0u);
            // Advancing the phase by one makes the next call use the next table entry.
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto L15;

            L10:
            c.S0 = 0u;
            c.S3 = 2148007936u;
            c.S3 = c.S3 - 4124u;
            c.V0 = c.S3;
            c.A0 = 2149056512u;
            // A0 starts at a string pointer read from a fixed word. The halfword at SP+40 is the
            // pen position, which RBO2_BlitChar receives by address in A1 and advances.
            c.A0 = mem.ReadU32(c.A0 + 5412u);
            c.A3 = 3071u;
            mem.WriteU16(c.SP + 40u, (ushort)(0u));
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.V0, (byte)(0u));
                c.A3 = c.A3 - 1u;
                if ((int)c.A3 < 0) break;
                c.V0 = c.V0 + 1u;
            }
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.SP + 40u, (ushort)(0u));
            c.S2 = c.S4 << 4;
            // Each nonzero byte is drawn with RBO2_BlitChar into S3 with 192 as the fourth
            // argument, and the returned V0 becomes the next character address. At the first zero,
            // S0 changes from 0 to 1 and A0 moves to the string pointer at offset 0 of this
            // parameter's descriptor entry. The second zero ends the loop.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0);
                if (c.V0 != 0u)
                {
                    c.A1 = c.SP + 40u;
                }
                else
                {
                    c.A1 = c.SP + 40u;
                    if (c.S0 != 0u)
                    {
                        c.S0 = 1u;
                        break;
                    }
                    c.S0 = 1u;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14256u);
                    c.V0 = c.S2 + c.V0;
                    c.A0 = mem.ReadU32(c.V0);
                    continue;
                }
                c.A2 = c.S3;
                c.A3 = 192u;
                c.RA = 2149220432u;
                RBO2_BlitChar(c, m);
                c.A0 = c.V0;
            }
            // LoadTPage receives the buffer in A0, zeros in A1 to A3, and 256, 384 and 16 in the
            // stack argument slots at 16, 20 and 24.
            c.A0 = c.S3;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = 256u;
            mem.WriteU32(c.SP + 16u, c.V0);
            c.V0 = 384u;
            mem.WriteU32(c.SP + 20u, c.V0);
            c.V0 = 16u;
            mem.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149220484u;
            SoTN_main.LoadTPage(c, m);
            // Counter 124 is reset for the timed blocks, and the final pen position is kept at
            // offset 126 for the L16 block. Then the phase advances.
            c.V0 = mem.ReadU16(c.S1 + 44u);
            mem.WriteU16(c.S1 + 124u, (ushort)(0u));
            c.V1 = mem.ReadU16(c.SP + 40u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 126u, (ushort)(c.V1));
            mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            goto L19;

            L11:
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.A3 = 0u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A2 = mem.ReadU32(c.At + 28652u);
            do
            {
                Interrupts.Poll(c, m);
                // On each call, the first record handled moves 32 down by 3, 44 up by 3, the 22/10
                // pair down by 4 and the 46/34 pair up by 2. The second record moves 8 down by 3,
                // 20 up by 3, 22/10 down by 2 and 46/34 up by 4.
                if (c.A3 == 0u)
                {
                    c.A0 = mem.ReadU16(c.A2 + 22u);
                    c.A1 = mem.ReadU16(c.A2 + 46u);
                    c.V0 = mem.ReadU16(c.A2 + 32u);
                    c.V1 = mem.ReadU16(c.A2 + 44u);
                    c.A0 = c.A0 - 4u;
                    c.A1 = c.A1 + 2u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    mem.WriteU16(c.A2 + 32u, (ushort)(c.V0));
                    mem.WriteU16(c.A2 + 44u, (ushort)(c.V1));
                }
                else
                {
                    c.A0 = mem.ReadU16(c.A2 + 22u);
                    c.A1 = mem.ReadU16(c.A2 + 46u);
                    c.V0 = mem.ReadU16(c.A2 + 8u);
                    c.V1 = mem.ReadU16(c.A2 + 20u);
                    c.A0 = c.A0 - 2u;
                    c.A1 = c.A1 + 4u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    mem.WriteU16(c.A2 + 8u, (ushort)(c.V0));
                    mem.WriteU16(c.A2 + 20u, (ushort)(c.V1));
                }
                mem.WriteU16(c.A2 + 22u, (ushort)(c.A0));
                mem.WriteU16(c.A2 + 10u, (ushort)(c.A0));
                mem.WriteU16(c.A2 + 46u, (ushort)(c.A1));
                mem.WriteU16(c.A2 + 34u, (ushort)(c.A1));
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)(((int)c.A3 < 2) ? 1 : 0);
            } while (c.V0 != 0u);
            goto L14;

            L12:
            c.A3 = 0u;
            c.A2 = 2454257664u;
            c.A1 = mem.ReadU16(c.S1 + 124u);
            c.A2 = c.A2 | 9363u;
            c.V0 = c.A1 + 1u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.A0 = c.A1 << 4;
            c.A0 = c.A0 - c.A1;
            c.A0 = c.A0 << 3;
            long product = (long)(int)c.A0 * (long)(int)c.A2;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = 128u;
            c.T1 = c.V0 - c.V1;
            c.T0 = c.V1 + 128u;
            c.V1 = mem.ReadU32(c.S1 + 100u);
            // A1 becomes the counter times 2, which is the byte offset into four halfword tables
            // at fixed addresses. Each value read from those tables is raised by 167 before use.
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A2 = mem.ReadU32(c.At + 28652u);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = (uint)((int)c.A0 >> 31);
            c.A0 = c.V0 - c.A0;
            // Handles three records, starting from the second. The first gets A0 + 104 at offset
            // 32 and 152 - A0 at offset 44. The other two get the same pair at offsets 8 and 20.
            // With A0 = 34, the pair is 138 and 118, and T1 and T0 fill the remaining two x
            // fields.
            do
            {
                Interrupts.Poll(c, m);
                if (c.A3 != 0u)
                {
                    c.V0 = c.A0 + 104u;
                }
                else
                {
                    c.V0 = c.A0 + 104u;
                    mem.WriteU16(c.A2 + 32u, (ushort)(c.V0));
                    c.V0 = 152u;
                    c.V0 = c.V0 - c.A0;
                    mem.WriteU16(c.A2 + 20u, (ushort)(c.T1));
                    mem.WriteU16(c.A2 + 8u, (ushort)(c.T0));
                    mem.WriteU16(c.A2 + 44u, (ushort)(c.V0));
                    c.At = 2149056512u;
                    c.At = c.At + c.A1;
                    c.V0 = mem.ReadU16(c.At + 5432u);
                    c.V0 = c.V0 + 167u;
                    mem.WriteU16(c.A2 + 22u, (ushort)(c.V0));
                    mem.WriteU16(c.A2 + 10u, (ushort)(c.V0));
                    // Byte 42 of the first record, or byte 17 of the others, drops by 16 per call
                    // and is copied to its partner byte. Over the eight counted calls, that is a
                    // drop of 128.
                    c.V0 = mem.ReadU8(c.A2 + 42u);
                    c.At = 2149056512u;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU16(c.At + 5416u);
                    c.V0 = c.V0 - 16u;
                    c.V1 = c.V1 + 167u;
                    mem.WriteU8(c.A2 + 42u, (byte)(c.V0));
                    mem.WriteU8(c.A2 + 30u, (byte)(c.V0));
                    goto L13;
                }
                mem.WriteU16(c.A2 + 8u, (ushort)(c.V0));
                c.V0 = 152u;
                c.V0 = c.V0 - c.A0;
                mem.WriteU16(c.A2 + 20u, (ushort)(c.V0));
                mem.WriteU16(c.A2 + 44u, (ushort)(c.T1));
                mem.WriteU16(c.A2 + 32u, (ushort)(c.T0));
                c.At = 2149056512u;
                c.At = c.At + c.A1;
                c.V0 = mem.ReadU16(c.At + 5448u);
                c.V0 = c.V0 + 167u;
                mem.WriteU16(c.A2 + 22u, (ushort)(c.V0));
                mem.WriteU16(c.A2 + 10u, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2 + 17u);
                c.At = 2149056512u;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU16(c.At + 5464u);
                c.V0 = c.V0 - 16u;
                c.V1 = c.V1 + 167u;
                mem.WriteU8(c.A2 + 17u, (byte)(c.V0));
                mem.WriteU8(c.A2 + 5u, (byte)(c.V0));

                L13:
                mem.WriteU16(c.A2 + 46u, (ushort)(c.V1));
                mem.WriteU16(c.A2 + 34u, (ushort)(c.V1));
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)(((int)c.A3 < 3) ? 1 : 0);
            } while (c.V0 != 0u);

            // Counter 124 runs to 8. The L11 and L12 blocks each repeat for eight calls, going to
            // the tail each time. On the eighth call, the counter resets and the phase advances.
            L14:
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V1 = 8u;
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 124u, (ushort)(c.V0));
            c.V0 = c.V0 & 65535u;
            if (c.V0 != c.V1) goto L19;
            c.V0 = mem.ReadU16(c.S1 + 44u);
            mem.WriteU16(c.S1 + 124u, (ushort)(0u));
            c.V0 = c.V0 + 1u;

            L15:
            mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            goto L19;

            L16:
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.S1 + 126u);
            c.V0 = 128u;
            mem.WriteU16(c.A2 + 50u, (ushort)(0u));
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.A2 + 8u, (ushort)(c.V0));
            // Counter 124 counts calls. Once it reaches 97, the entity finishes through L17
            // instead of running the tail.
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 124u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = (uint)((c.V0 < 97u) ? 1 : 0);
            if (c.V0 != 0u) goto L19;

            L17:
            c.A0 = c.S1;
            c.RA = 2149221168u;
            Dispatcher.Call(c, m, 2149207704u);
            goto L23;

            L18:
            Interrupts.Poll(c, m);
            c.V0 = 26u;
            mem.WriteU16(c.A2 + 26u, (ushort)(c.V0));
            c.V0 = 433u;
            mem.WriteU16(c.A2 + 14u, (ushort)(c.V0));
            c.V0 = 16u;
            mem.WriteU8(c.A2 + 48u, (byte)(c.V0));
            mem.WriteU8(c.A2 + 24u, (byte)(c.V0));
            c.V0 = 80u;
            mem.WriteU8(c.A2 + 25u, (byte)(c.V0));
            mem.WriteU8(c.A2 + 13u, (byte)(c.V0));
            c.V0 = 96u;
            mem.WriteU8(c.A2 + 36u, (byte)(0u));
            mem.WriteU8(c.A2 + 12u, (byte)(0u));
            mem.WriteU8(c.A2 + 49u, (byte)(c.V0));
            mem.WriteU8(c.A2 + 37u, (byte)(c.V0));
            c.V1 = mem.ReadU16(c.S1 + 130u);
            c.S0 = mem.ReadU16(c.S1 + 2u);
            c.V1 = c.V1 & 7u;
            c.V1 = c.V1 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 5480u);
            c.V0 = c.S0 + c.V0;
            c.A0 = c.V0 - 6u;
            c.V0 = c.V0 + 6u;
            mem.WriteU16(c.A2 + 32u, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 8u, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 44u, (ushort)(c.V0));
            mem.WriteU16(c.A2 + 20u, (ushort)(c.V0));
            c.S0 = mem.ReadU16(c.S1 + 6u);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU16(c.At + 5496u);
            c.V0 = 128u;
            mem.WriteU8(c.A2 + 40u, (byte)(c.V0));
            mem.WriteU8(c.A2 + 28u, (byte)(c.V0));
            mem.WriteU8(c.A2 + 16u, (byte)(c.V0));
            mem.WriteU8(c.A2 + 4u, (byte)(c.V0));
            mem.WriteU8(c.A2 + 41u, (byte)(c.V0));
            mem.WriteU8(c.A2 + 29u, (byte)(c.V0));
            mem.WriteU8(c.A2 + 17u, (byte)(c.V0));
            mem.WriteU8(c.A2 + 5u, (byte)(c.V0));
            mem.WriteU8(c.A2 + 42u, (byte)(c.V0));
            mem.WriteU8(c.A2 + 30u, (byte)(c.V0));
            c.V1 = c.S0 + c.V1;
            c.A0 = c.V1 - 6u;
            c.V1 = c.V1 + 6u;
            mem.WriteU16(c.A2 + 22u, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 10u, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 46u, (ushort)(c.V1));
            mem.WriteU16(c.A2 + 34u, (ushort)(c.V1));
            mem.WriteU8(c.A2 + 18u, (byte)(c.V0));
            mem.WriteU8(c.A2 + 6u, (byte)(c.V0));
            // All twelve group bytes have now been set to 128. The age byte 19 starts at 0, and
            // offset 50 becomes 55, which marks the record as active for the fade loop.
            c.V0 = 127u;
            mem.WriteU16(c.A2 + 38u, (ushort)(c.V0));
            c.V0 = 55u;
            mem.WriteU8(c.A2 + 19u, (byte)(0u));
            mem.WriteU16(c.A2 + 50u, (ushort)(c.V0));
            goto L20;

            L19:
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = (uint)((c.V0 < 2u) ? 1 : 0);
            if (c.V0 == 0u) goto L22;
            c.A1 = 2147745792u;
            c.A1 = mem.ReadU16(c.A1 - 13928u);
            c.A0 = c.S1;
            c.RA = 2149221452u;
            RBO2_BlinkItem(c, m);
            // A3 counts down from 2 to -1, so three link reads move A2 from the chain's first
            // record to its fourth. The spawn search and the fade loop both start there.
            c.V0 = mem.ReadU32(c.S1 + 100u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            // Offset 128 is a spawn delay, decremented at L21 while it is nonzero. At zero, up to
            // four records are searched for offset 50 = 8, and the first match is spawned at L18.
            // Whether or not a match is found, L20 resets the delay to 4 and increments counter
            // 130. A square is therefore attempted every fifth call.
            c.V0 = mem.ReadU16(c.S1 + 128u);
            if (c.V0 != 0u)
            {
                c.A3 = 0u;
                goto L21;
            }
            c.A3 = 0u;
            c.V1 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A2 + 50u);
                if (c.V0 == c.V1)
                {
                    c.A3 = c.A3 + 1u;
                    goto L18;
                }
                c.A3 = c.A3 + 1u;
                c.A2 = mem.ReadU32(c.A2);
                c.V0 = (uint)(((int)c.A3 < 4) ? 1 : 0);
            } while (c.V0 != 0u);

            L20:
            c.V0 = mem.ReadU16(c.S1 + 130u);
            c.V1 = 4u;
            mem.WriteU16(c.S1 + 128u, (ushort)(c.V1));
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 130u, (ushort)(c.V0));
            goto L22;

            L21:
            c.V0 = mem.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 128u, (ushort)(c.V0));

            L22:
            c.V0 = mem.ReadU32(c.S1 + 100u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            if (c.A2 == 0u)
            {
                c.A3 = 8u;
            }
            else
            {
                c.A3 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.A2 + 50u);
                    if (c.V0 != c.A3)
                    {
                        // When the age is not a multiple of 4, the 22 and 46 halfwords drop by 1,
                        // and 10 and 34 take their old values. When it is a multiple of 4, offset
                        // 46 drops by 2, offset 32 rises by 1 and offset 44 falls by 1, and 8 and
                        // 20 take the old 32 and 44.
                        c.V0 = mem.ReadU8(c.A2 + 19u);
                        c.V0 = c.V0 & 3u;
                        if (c.V0 != 0u)
                        {
                            c.V1 = mem.ReadU16(c.A2 + 22u);
                            c.A0 = mem.ReadU16(c.A2 + 46u);
                            c.V0 = c.V1 - 1u;
                            mem.WriteU16(c.A2 + 22u, (ushort)(c.V0));
                            c.V0 = c.A0 - 1u;
                            mem.WriteU16(c.A2 + 10u, (ushort)(c.V1));
                            mem.WriteU16(c.A2 + 46u, (ushort)(c.V0));
                            mem.WriteU16(c.A2 + 34u, (ushort)(c.A0));
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.A2 + 46u);
                            c.V1 = mem.ReadU16(c.A2 + 32u);
                            c.A0 = mem.ReadU16(c.A2 + 44u);
                            c.V0 = c.V0 - 2u;
                            mem.WriteU16(c.A2 + 46u, (ushort)(c.V0));
                            mem.WriteU16(c.A2 + 34u, (ushort)(c.V0));
                            c.V0 = c.V1 + 1u;
                            mem.WriteU16(c.A2 + 32u, (ushort)(c.V0));
                            c.V0 = c.A0 - 1u;
                            mem.WriteU16(c.A2 + 8u, (ushort)(c.V1));
                            mem.WriteU16(c.A2 + 44u, (ushort)(c.V0));
                            mem.WriteU16(c.A2 + 20u, (ushort)(c.A0));
                        }
                        // Each of the three byte groups loses 6 per call, and the age increases.
                        // When the age reaches 17, offset 50 returns to 8, making the record idle
                        // and spawnable again. A square that starts at 128 ends at 128 - 17 × 6 =
                        // 26.
                        c.V1 = mem.ReadU8(c.A2 + 40u);
                        c.A0 = mem.ReadU8(c.A2 + 41u);
                        c.V0 = mem.ReadU8(c.A2 + 19u);
                        c.V1 = c.V1 - 6u;
                        c.V0 = c.V0 + 1u;
                        mem.WriteU8(c.A2 + 19u, (byte)(c.V0));
                        c.V0 = mem.ReadU8(c.A2 + 42u);
                        c.A1 = mem.ReadU8(c.A2 + 19u);
                        c.A0 = c.A0 - 6u;
                        mem.WriteU8(c.A2 + 40u, (byte)(c.V1));
                        mem.WriteU8(c.A2 + 28u, (byte)(c.V1));
                        mem.WriteU8(c.A2 + 16u, (byte)(c.V1));
                        mem.WriteU8(c.A2 + 4u, (byte)(c.V1));
                        mem.WriteU8(c.A2 + 41u, (byte)(c.A0));
                        mem.WriteU8(c.A2 + 29u, (byte)(c.A0));
                        mem.WriteU8(c.A2 + 17u, (byte)(c.A0));
                        mem.WriteU8(c.A2 + 5u, (byte)(c.A0));
                        c.V0 = c.V0 - 6u;
                        c.A1 = (uint)((c.A1 < 17u) ? 1 : 0);
                        mem.WriteU8(c.A2 + 42u, (byte)(c.V0));
                        mem.WriteU8(c.A2 + 30u, (byte)(c.V0));
                        mem.WriteU8(c.A2 + 18u, (byte)(c.V0));
                        if (c.A1 != 0u)
                        {
                            mem.WriteU8(c.A2 + 6u, (byte)(c.V0));
                        }
                        else
                        {
                            mem.WriteU8(c.A2 + 6u, (byte)(c.V0));
                            mem.WriteU16(c.A2 + 50u, (ushort)(c.A3));
                        }
                    }
                    c.A2 = mem.ReadU32(c.A2);
                } while (c.A2 != 0u);
            }

            L23:
            c.RA = mem.ReadU32(c.SP + 72u);
            c.S5 = mem.ReadU32(c.SP + 68u);
            c.S4 = mem.ReadU32(c.SP + 64u);
            c.S3 = mem.ReadU32(c.SP + 60u);
            c.S2 = mem.ReadU32(c.SP + 56u);
            c.S1 = mem.ReadU32(c.SP + 52u);
            c.S0 = mem.ReadU32(c.SP + 48u);
            c.SP = c.SP + 80u;
            return;

            L24:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1076u;
            c.RA = 2149222312u;
            RBO2_InitializeEntity(c, m);
            c.V1 = 65536u;
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.A0 = mem.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0u)
            {
                mem.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 96u;
                mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            }
            // The same function pointer as in the L1 block is called, here with A0 = 4 and A1 = 3.
            // A result of -1 resets the phase to 0. Otherwise the result is stored at offset 100,
            // flag bit 0x800000 is set, and every record in the chain is parked with 8 at offset
            // 50.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149222376u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                mem.WriteU16(c.S0 + 44u, (ushort)(0u));
                goto L32;
            }
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            mem.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0u)
            {
                mem.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.A1 + 50u, (ushort)(c.V0));
                    c.A1 = mem.ReadU32(c.A1);
                } while (c.A1 != 0u);
            }
            // Here offset 124 holds a byte pointer. Its first two bytes become the width at offset
            // 128 and the height at offset 130. The pointer then advances by 2, to the text that
            // L27 draws.
            c.A0 = mem.ReadU32(c.S0 + 124u);
            c.V0 = mem.ReadU8(c.A0);
            mem.WriteU16(c.S0 + 128u, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0 + 124u);
            c.V1 = mem.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 2u;
            mem.WriteU32(c.S0 + 124u, c.V0);
            mem.WriteU16(c.S0 + 130u, (ushort)(c.V1));
            goto L32;

            L25:
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            mem.WriteU16(c.SP + 34u, (ushort)(c.V0));
            c.V0 = 64u;
            mem.WriteU16(c.SP + 32u, (ushort)(0u));
            mem.WriteU16(c.SP + 36u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            mem.WriteU16(c.SP + 38u, (ushort)(c.V0));
            c.RA = 2149222572u;
            SoTN_main.ClearImage(c, m);
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                c.A0 = 128u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Record 0 is placed with its corner at the entity position (offsets 2 and 6)
                    // minus half the width and half the height. The width and height bytes go to
                    // offsets 24 and 25. For a 64 by 16 size at 100, 80, the corner is 68, 72.
                    if (c.A2 != 0u)
                    {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        mem.WriteU8(c.A1 + 7u, (byte)(c.V0));
                        c.V0 = 16u;
                        mem.WriteU16(c.A1 + 26u, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.S0 + 128u);
                        c.V1 = mem.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 8u, (ushort)(c.V1));
                        c.V0 = mem.ReadU16(c.S0 + 130u);
                        c.V1 = mem.ReadU16(c.S0 + 6u);
                        mem.WriteU8(c.A1 + 12u, (byte)(0u));
                        mem.WriteU8(c.A1 + 13u, (byte)(c.A0));
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 10u, (ushort)(c.V1));
                        c.V0 = mem.ReadU8(c.S0 + 128u);
                        mem.WriteU8(c.A1 + 24u, (byte)(c.V0));
                        c.V1 = mem.ReadU8(c.S0 + 130u);
                        c.V0 = 417u;
                        mem.WriteU16(c.A1 + 14u, (ushort)(c.V0));
                        c.V0 = 509u;
                        mem.WriteU16(c.A1 + 38u, (ushort)(c.V0));
                        c.V0 = 8u;
                        mem.WriteU16(c.A1 + 50u, (ushort)(c.V0));
                        mem.WriteU8(c.A1 + 25u, (byte)(c.V1));
                        goto L26;
                    }
                    // The other records span x from the position minus half the width minus 4 to
                    // the position plus half the width plus 4, which is 64 to 136 in that example.
                    // Record 1 sets all four y fields to the top edge minus 4, giving 68. Every
                    // later record uses the bottom edge plus 4, giving 92.
                    mem.WriteU8(c.A1 + 7u, (byte)(c.V0));
                    c.V1 = mem.ReadU16(c.S0 + 128u);
                    c.V0 = mem.ReadU16(c.S0 + 2u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                    mem.WriteU16(c.A1 + 32u, (ushort)(c.V0));
                    mem.WriteU16(c.A1 + 8u, (ushort)(c.V0));
                    c.V1 = mem.ReadU16(c.S0 + 128u);
                    c.V0 = mem.ReadU16(c.S0 + 2u);
                    mem.WriteU8(c.A1 + 40u, (byte)(0u));
                    mem.WriteU8(c.A1 + 28u, (byte)(0u));
                    mem.WriteU8(c.A1 + 16u, (byte)(0u));
                    mem.WriteU8(c.A1 + 4u, (byte)(0u));
                    mem.WriteU8(c.A1 + 41u, (byte)(0u));
                    mem.WriteU8(c.A1 + 29u, (byte)(0u));
                    mem.WriteU8(c.A1 + 17u, (byte)(0u));
                    mem.WriteU8(c.A1 + 5u, (byte)(0u));
                    mem.WriteU8(c.A1 + 42u, (byte)(0u));
                    mem.WriteU8(c.A1 + 30u, (byte)(0u));
                    mem.WriteU8(c.A1 + 18u, (byte)(0u));
                    mem.WriteU8(c.A1 + 6u, (byte)(0u));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                    mem.WriteU16(c.A1 + 44u, (ushort)(c.V0));
                    mem.WriteU16(c.A1 + 20u, (ushort)(c.V0));
                    c.V0 = 1u;
                    if (c.A2 == c.V0)
                    {
                        c.V1 = mem.ReadU16(c.S0 + 130u);
                        c.V0 = mem.ReadU16(c.S0 + 6u);
                        mem.WriteU8(c.A1 + 42u, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 30u, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 18u, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 6u, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                    }
                    else
                    {
                        c.V1 = mem.ReadU16(c.S0 + 130u);
                        c.V0 = mem.ReadU16(c.S0 + 6u);
                        mem.WriteU8(c.A1 + 41u, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 29u, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 17u, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 5u, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                    }
                    mem.WriteU16(c.A1 + 46u, (ushort)(c.V0));
                    mem.WriteU16(c.A1 + 34u, (ushort)(c.V0));
                    mem.WriteU16(c.A1 + 22u, (ushort)(c.V0));
                    mem.WriteU16(c.A1 + 10u, (ushort)(c.V0));
                    c.V0 = 508u;
                    mem.WriteU16(c.A1 + 38u, (ushort)(c.V0));
                    c.V0 = 17u;
                    mem.WriteU16(c.A1 + 50u, (ushort)(c.V0));

                    L26:
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0u) break;
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L30;

            L27:
            c.V0 = mem.ReadU16(c.S0 + 128u);
            c.V1 = mem.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 >> 1;
            long areaProduct = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)areaProduct;
            c.HI = (uint)(areaProduct >> 32);
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 4124u;
            c.S1 = c.S2;
            c.A0 = mem.ReadU32(c.S0 + 124u);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0)
            {
                mem.WriteU16(c.SP + 40u, (ushort)(0u));
            }
            else
            {
                mem.WriteU16(c.SP + 40u, (ushort)(0u));
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.S1, (byte)(0u));
                    c.V0 = mem.ReadU16(c.S0 + 128u);
                    c.V1 = mem.ReadU16(c.S0 + 130u);
                    c.V0 = c.V0 >> 1;
                    long loopProduct = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)loopProduct;
                    c.HI = (uint)(loopProduct >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = (uint)(((int)c.A2 < (int)c.V0) ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            // Draws the text after the size bytes. A 0 byte ends the text. A 1 byte resets the pen
            // at SP+40 and moves S1 to the buffer plus width × 8, which is 16 rows of width / 2
            // bytes. Any other byte goes to RBO2_BlitChar with width / 2 as its fourth argument.
            c.S3 = 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0);
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 40u;
                }
                else
                {
                    c.A1 = c.SP + 40u;
                    c.V0 = mem.ReadU16(c.S0 + 128u);
                    c.A0 = c.A0 + 1u;
                    mem.WriteU16(c.SP + 40u, (ushort)(0u));
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = mem.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 2149223160u;
                RBO2_BlitChar(c, m);
                c.A0 = c.V0;
            }
            // LoadTPage receives the buffer with 384, the width and the height in the stack slots.
            // L29 then resets counter 134 and advances the phase.
            c.A0 = c.S2;
            c.V0 = 384u;
            mem.WriteU32(c.SP + 16u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 128u);
            c.A2 = 0u;
            mem.WriteU32(c.SP + 20u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            mem.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149223208u;
            SoTN_main.LoadTPage(c, m);
            goto L29;

            L28:
            c.V0 = mem.ReadU16(c.S0 + 134u);
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 134u, (ushort)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU32(c.At + 28652u);
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A2 == 0u)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 130u);
                        c.V1 = mem.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long openProduct = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)openProduct;
                        c.HI = (uint)(openProduct >> 32);
                        c.V0 = c.LO;
                        // Adding 7 before the arithmetic shift makes a negative product round
                        // toward zero, matching a signed division by 8.
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 10u);
                        c.A0 = mem.ReadU8(c.A1 + 18u);
                        c.V1 = c.V1 + c.V0;
                        // Byte 18 of the first record, or byte 41 of the others, drops by 16 per
                        // call along with its partner byte.
                        c.A0 = c.A0 - 16u;
                        mem.WriteU16(c.A1 + 46u, (ushort)(c.V1));
                        mem.WriteU16(c.A1 + 34u, (ushort)(c.V1));
                        mem.WriteU8(c.A1 + 18u, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 6u, (byte)(c.A0));
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S0 + 130u);
                        c.V1 = mem.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long closeProduct = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)closeProduct;
                        c.HI = (uint)(closeProduct >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 34u);
                        c.A0 = mem.ReadU8(c.A1 + 41u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16u;
                        mem.WriteU16(c.A1 + 22u, (ushort)(c.V1));
                        mem.WriteU16(c.A1 + 10u, (ushort)(c.V1));
                        mem.WriteU8(c.A1 + 41u, (byte)(c.A0));
                        mem.WriteU8(c.A1 + 29u, (byte)(c.A0));
                    }
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0u) break;
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // On the eighth call, this block moves on through L29. Before that, it ends at L32
            // with the phase unchanged.
            c.V1 = mem.ReadU16(c.S0 + 134u);
            c.V0 = 8u;
            if (c.V1 != c.V0) goto L32;

            L29:
            c.V0 = mem.ReadU16(c.S0 + 44u);
            mem.WriteU16(c.S0 + 134u, (ushort)(0u));
            c.V0 = c.V0 + 1u;

            L30:
            mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            goto L32;

            L31:
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At + 28702u, (ushort)(0u));
            c.V0 = mem.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 134u, (ushort)(c.V0));
            c.V1 = mem.ReadU16(c.S0 + 134u);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149223564u;
                Dispatcher.Call(c, m, 2149207704u);
            }

            L32:
            c.RA = mem.ReadU32(c.SP + 72u);
            c.S3 = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }
    }
}
