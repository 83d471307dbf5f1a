/*
 * Per-frame update routines for entity records reached through PSMemory, each record's address
 * passed in A0. The step halfword at offset 44 of each record picks the work done.
 * func_801C4468_rno3 sets up the 24 records that follow it and a 25th record, linking each to the
 * one before through offset 96. In later steps it tests contact through a function pointer,
 * changes direction and spawns puffs, or marks its followers and allocates five new records. The
 * other three routines step, offset or mirror single records; records lie 188 bytes apart, so
 * several offsets here reach neighbouring records. Each routine saves the callee-saved registers
 * it uses on its stack frame and restores them before returning.
 */
#pragma warning disable CS0162

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

using static Recompiled.SoTN_rno3;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        /// <summary>
        /// Updates a record whose address is in A0, dispatching on its step at offset 44 and, on
        /// most paths, finishing at L5 by loading frame fields from a table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C4468_rno3(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is any other IMemory implementation.
            PSMemory a = (PSMemory)m;
            // Reserves a 104-byte frame; RA and S0 to S4 are stored at 80 to 100 and restored at
            // L6, so every exit path must pass through L6.
            c.SP = c.SP - 104;
            a.WriteU32(c.SP + 92, c.S3);
            // S3 holds the record pointer for the whole routine, because A0 is overwritten with
            // call arguments.
            c.S3 = c.A0;
            a.WriteU32(c.SP + 100, c.RA);
            a.WriteU32(c.SP + 96, c.S4);
            a.WriteU32(c.SP + 88, c.S2);
            a.WriteU32(c.SP + 84, c.S1);
            a.WriteU32(c.SP + 80, c.S0);
            // Bit 0x100 of the flags word at 52 makes 0x801B7F08 run with argument 4 before the
            // dispatch; step 4 below sets this same bit on the 24 following records.
            c.V0 = a.ReadU32(c.S3 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                c.A0 = 4;
                c.RA = 0x801C44A4;
                Dispatcher.Call(c, m, 0x801B7F08);
            }
            // Step 0 initialises and step 1 builds the followers; step 3 goes to L0 and step 4 to
            // L4. Step 2 or any other value only refreshes the frame fields at L5.
            c.V1 = a.ReadU16(c.S3 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                        goto L5;
                }
                else
                {
                    c.V0 = 3;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 4;
                        goto L0;
                    }
                    c.V0 = 4;
                    if (c.V1 != c.V0)
                        goto L5;
                    goto L4;
                }
                // Step 0 initialises from the descriptor at 0x801809E0. It sets 86 to 1 so L5
                // picks table entry 0, sets counter byte 133 to 2 and ORs 4 into byte 25.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 2528;
                c.RA = 0x801C44F8;
                RNO3_InitializeEntity(c, m);
                c.V0 = 1;
                a.WriteU16(c.S3 + 86, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S3 + 25);
                c.V1 = 2;
                a.WriteU8(c.S3 + 133, (byte)c.V1);
                c.V0 = c.V0 | 4;
                a.WriteU8(c.S3 + 25, (byte)c.V0);
                goto L5;
            }
            // Step 1 calls 0x801B76D8 with 0x80182844; the followers are built only when bit 0 of
            // the result is set, otherwise control falls to L5.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 10308;
            c.RA = 0x801C4528;
            Dispatcher.Call(c, m, 0x801B76D8);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.S0 = c.S3 + 188;
                goto L5;
            }
            // S0 walks the following records with stride 188, and S1 stays at S0 + 96, so S1 - 90
            // and S1 - 48 address offsets 6 and 48 of the current record.
            c.S0 = c.S3 + 188;
            c.S2 = 0;
            c.S1 = c.S3 + 284;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = 49;
                c.A1 = c.S3;
                c.A2 = c.S0;
                c.RA = 0x801C454C;
                // Each follower is set up through 0x801B659C with argument 49, the leader in A1
                // and the follower in A2.
                Dispatcher.Call(c, m, 0x801B659C);
                c.V0 = c.S2 + 1;
                c.S2 = c.V0;
                // V1 is taken before S0 advances, so it is the previous record, which for the
                // first follower is the leader. Each follower receives its index 1 to 24 at 48 and
                // its predecessor at 96, and 8 is added to its 6 after the setup call returns.
                c.V1 = c.S0 - 188;
                c.V0 = a.ReadU16(c.S1 - 90);
                c.S0 = c.S0 + 188;
                a.WriteU16(c.S1 - 48, (ushort)c.S2);
                a.WriteU32(c.S1, c.V1);
                c.V0 = c.V0 + 8;
                a.WriteU16(c.S1 - 90, (ushort)c.V0);
                // The loop stops after 24 followers, leaving S0 at the leader plus 25 × 188 = 4700
                // bytes.
                c.V0 = ((int)c.S2 < 24) ? 1U : 0U;
                if (c.V0 == 0)
                    break;
                c.S1 = c.S1 + 188;
            }
            c.S1 = c.S1 + 188;
            // The 25th record is set up with argument 51 and linked to the 24th at 96 and to the
            // leader at 92. The leader's 92 is cleared and its 96 is pointed at this last record
            // before 0x801B7F08 runs with 3.
            c.A0 = 51;
            c.A1 = c.S3;
            c.A2 = c.S0;
            c.RA = 0x801C458C;
            Dispatcher.Call(c, m, 0x801B659C);
            c.A0 = 3;
            c.V0 = c.S0 - 188;
            a.WriteU32(c.S0 + 96, c.V0);
            a.WriteU32(c.S0 + 92, c.S3);
            a.WriteU32(c.S3 + 92, 0);
            a.WriteU32(c.S3 + 96, c.S0);
            c.RA = 0x801C45A8;
            Dispatcher.Call(c, m, 0x801B7F08);
            goto L5;
            // Step 3: after func_801B767C, the word at 136 is added to the word at 12 and then
            // grows by 256. With 136 starting at 0, successive calls add 0, 256, 512 and so on.
            L0:
            c.RA = 0x801C45B8;
            func_801B767C(c, m);
            c.V0 = a.ReadU32(c.S3 + 12);
            c.V1 = a.ReadU32(c.S3 + 136);
            c.A0 = a.ReadU8(c.S3 + 132);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S3 + 12, c.V0);
            c.V0 = a.ReadU32(c.S3 + 136);
            c.V1 = a.ReadU16(c.S3 + 20);
            c.V0 = c.V0 + 256;
            // When byte 132 differs from halfword 20, the script at 0x8018283C is animated; a zero
            // result sets 86 to 1 and copies 132 into 20.
            if (c.A0 == c.V1)
            {
                a.WriteU32(c.S3 + 136, c.V0);
            }
            else
            {
                a.WriteU32(c.S3 + 136, c.V0);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 10300;
                c.A1 = c.S3;
                c.RA = 0x801C45F0;
                RNO3_AnimateEntity(c, m);
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    c.V1 = a.ReadU8(c.S3 + 132);
                    a.WriteU16(c.S3 + 86, (ushort)c.V0);
                    a.WriteU16(c.S3 + 20, (ushort)c.V1);
                }
            }
            // A nonzero signed halfword at 30 is lowered by 16 on each call, and zero is left as
            // is.
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 30);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 16;
                a.WriteU16(c.S3 + 30, (ushort)c.V0);
            }
            // Calls the function whose address is read from 0x8003C7BC with signed 2, signed 6
            // plus 12, an output buffer at SP+32 and 0. The rest of step 3 runs only when bit 0 of
            // the first output word is set.
            c.A2 = c.SP + 32;
            c.A3 = 0;
            c.A0 = (uint)(short)a.ReadU16(c.S3 + 2);
            c.A1 = (uint)(short)a.ReadU16(c.S3 + 6);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 12;
            c.RA = 0x801C4640;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 32);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                goto L5;
            }
            // Plays sound 1625, sets 12 to 0xFFFD4000, clears 136 and adds the output halfword at
            // SP+56, offset 24 of the buffer, to offset 6.
            c.A0 = 1625;
            c.RA = 0x801C465C;
            RNO3_PlaySfxPositional(c, m);
            c.V1 = 0xFFFD0000;
            c.V0 = a.ReadU16(c.S3 + 6);
            c.A0 = a.ReadU16(c.SP + 56);
            // S0 keeps byte 132 across RNO3_GetSideToPlayer. If the low bit of that call's result
            // matches it, counter 133 is decremented; otherwise 133 is reset to 2.
            c.S0 = a.ReadU8(c.S3 + 132);
            c.V1 = c.V1 | 0x4000;
            a.WriteU32(c.S3 + 12, c.V1);
            a.WriteU32(c.S3 + 136, 0);
            c.V0 = c.V0 + c.A0;
            a.WriteU16(c.S3 + 6, (ushort)c.V0);
            c.RA = 0x801C4684;
            RNO3_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            if (c.S0 == c.V0)
            {
                c.V0 = a.ReadU8(c.S3 + 133);
                c.V0 = c.V0 - 1;
            }
            else
            {
                c.V0 = 2;
            }
            a.WriteU8(c.S3 + 133, (byte)c.V0);
            // Adds the signed halfword at 0x8007308E to signed offset 2, then clears 133 if the
            // sum is past a bound chosen by 132. With 132 zero the test is a signed sum below 128;
            // otherwise it is unsigned (word at 0x800730A4 << 8) - 128 below the sum, so a word of
            // 2 gives 384.
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 12430);
            c.V1 = (uint)(short)a.ReadU16(c.S3 + 2);
            c.A0 = a.ReadU8(c.S3 + 132);
            if (c.A0 == 0)
            {
                c.V1 = c.V0 + c.V1;
            }
            else
            {
                c.V1 = c.V0 + c.V1;
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 + 12452);
                c.V0 = c.V0 << 8;
                c.V0 = c.V0 - 128;
                c.V0 = (c.V0 < c.V1) ? 1U : 0U;
                goto L1;
            }
            c.V0 = ((int)c.V1 < 128) ? 1U : 0U;
            L1:
            if (c.V0 != 0)
            {
                a.WriteU8(c.S3 + 133, (byte)0);
            }
            // A nonzero counter stores 512 in 30. At zero the counter is reset to 2, halfwords 80
            // and 82 are cleared and byte 132 flips between 0 and 1, and the write to 30 is
            // skipped.
            c.V0 = a.ReadU8(c.S3 + 133);
            if (c.V0 != 0)
            {
                c.V0 = 512;
            }
            else
            {
                c.V0 = 512;
                c.V1 = a.ReadU8(c.S3 + 132);
                c.V0 = 2;
                a.WriteU8(c.S3 + 133, (byte)c.V0);
                a.WriteU16(c.S3 + 82, (ushort)0);
                a.WriteU16(c.S3 + 80, (ushort)0);
                c.V1 = c.V1 ^ 1;
                a.WriteU8(c.S3 + 132, (byte)c.V1);
                goto L2;
            }
            a.WriteU16(c.S3 + 30, (ushort)c.V0);
            L2:
            c.V0 = a.ReadU8(c.S3 + 132);
            if (c.V0 == 0)
            {
                c.V0 = 0x10000;
            }
            else
            {
                c.V0 = 0x10000;
                c.V0 = c.V0 | 0x8000;
                c.A0 = c.S3;
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 4;
                a.WriteU32(c.S3 + 8, c.V0);
                c.V0 = 12;
                a.WriteU32(c.SP + 16, c.V0);
                c.V0 = 0xFFFFFFFC;
                goto L3;
            }
            c.V0 = 0xFFFE0000;
            c.V0 = c.V0 | 0x8000;
            c.A0 = c.S3;
            c.A1 = 5;
            c.A2 = 3;
            c.A3 = 0xFFFFFFFC;
            a.WriteU32(c.S3 + 8, c.V0);
            c.V0 = 12;
            a.WriteU32(c.SP + 16, c.V0);
            c.V0 = 4;
            L3:
            a.WriteU32(c.SP + 20, 0);
            a.WriteU32(c.SP + 24, c.V0);
            c.RA = 0x801C478C;
            RNO3_EntityGreyPuffSpawner(c, m);
            goto L5;
            // Step 4 plays sound 1577, then sets bit 0x100 in the flags of each of the 24
            // following records. Record + 240 is offset 52 of the next record.
            L4:
            c.A0 = 1577;
            c.RA = 0x801C479C;
            RNO3_PlaySfxPositional(c, m);
            c.S2 = 0;
            c.V1 = c.S3 + 240;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.V1);
                c.S2 = c.S2 + 1;
                c.V0 = c.V0 | 0x100;
                a.WriteU32(c.V1, c.V0);
                c.V0 = ((int)c.S2 < 24) ? 1U : 0U;
                if (c.V0 == 0)
                    break;
                c.V1 = c.V1 + 188;
            }
            c.V1 = c.V1 + 188;
            // Records are requested from RNO3_AllocEntity over 0x8007D858 to that address plus
            // 6016, and a zero result skips setup. The first one gets argument 2 for 0x801B659C
            // and 3 at offset 48.
            c.S1 = 0x80080000;
            c.S1 = c.S1 - 10152;
            c.A0 = c.S1;
            c.A1 = c.S1 + 6016;
            c.RA = 0x801C47D4;
            RNO3_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.A0 = 2;
                c.A1 = c.S3;
                c.A2 = c.S0;
                c.RA = 0x801C47F0;
                Dispatcher.Call(c, m, 0x801B659C);
                c.V0 = 3;
                a.WriteU16(c.S0 + 48, (ushort)c.V0);
            }
            // Four more records are each set up with argument 45. Each gets this record's 20 and
            // 8, 0xFFFE8000 at 12 and the loop index 0 to 3 at 48. S2 counts attempts, so a failed
            // allocation still uses up an index.
            c.S4 = 0xFFFE0000;
            c.S4 = c.S4 | 0x8000;
            c.A0 = c.S1;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = c.S1 + 6016;
                c.RA = 0x801C480C;
                RNO3_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 45;
                }
                else
                {
                    c.A0 = 45;
                    c.A1 = c.S3;
                    c.A2 = c.S0;
                    c.RA = 0x801C4824;
                    Dispatcher.Call(c, m, 0x801B659C);
                    c.V0 = a.ReadU16(c.S3 + 20);
                    a.WriteU16(c.S0 + 20, (ushort)c.V0);
                    c.V0 = a.ReadU32(c.S3 + 8);
                    a.WriteU32(c.S0 + 12, c.S4);
                    a.WriteU16(c.S0 + 48, (ushort)c.S2);
                    a.WriteU32(c.S0 + 8, c.V0);
                }
                c.S2 = c.S2 + 1;
                c.V0 = ((int)c.S2 < 4) ? 1U : 0U;
                if (c.V0 == 0)
                    break;
                c.A0 = c.S1;
            }
            // 0x801B72C8 then runs with this record, and the jump goes straight to L6, so L5 does
            // not refresh the frame fields.
            c.A0 = c.S1;
            c.A0 = c.S3;
            c.RA = 0x801C4858;
            Dispatcher.Call(c, m, 0x801B72C8);
            goto L6;
            // Offset 86 picks an 8-byte entry at 0x80182884, counted from 1, with 0 or less
            // clamped to entry 0; for example 86 = 3 reads 0x80182894. Entry halfwords 0 and 2 go
            // to 16 and 18, and bytes 4 and 6 go to 70 and 71.
            L5:
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 86);
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 10372;
            c.V0 = c.V0 - 1;
            if ((int)c.V0 >= 0)
            {
                c.V0 = c.V0 << 3;
            }
            else
            {
                c.V0 = c.V0 << 3;
                c.V0 = 0;
                c.V0 = c.V0 << 3;
            }
            c.V1 = c.V0 + c.V1;
            c.V0 = a.ReadU16(c.V1);
            c.V1 = c.V1 + 2;
            a.WriteU16(c.S3 + 16, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1);
            c.V1 = c.V1 + 2;
            a.WriteU16(c.S3 + 18, (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            a.WriteU8(c.S3 + 70, (byte)c.V0);
            c.V0 = a.ReadU8(c.V1 + 2);
            a.WriteU8(c.S3 + 71, (byte)c.V0);
            L6:
            c.RA = a.ReadU32(c.SP + 100);
            c.S4 = a.ReadU32(c.SP + 96);
            c.S3 = a.ReadU32(c.SP + 92);
            c.S2 = a.ReadU32(c.SP + 88);
            c.S1 = a.ReadU32(c.SP + 84);
            c.S0 = a.ReadU32(c.SP + 80);
            c.SP = c.SP + 104;
        }

        /// <summary>
        /// Updates a record that waits on a countdown, then steps with a contact test like the
        /// leader's step 3, and animates with a phase set from its index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C48D8(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 72;
            a.WriteU32(c.SP + 64, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 68, c.RA);
            // With flag 0x100 set and an unsigned step below 8, this clears 60, ORs 0xC0000000
            // into the flags and calls 0x801B7F08 with 8; step 8 itself skips this.
            c.V0 = a.ReadU32(c.S0 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S0 + 44);
                c.V0 = (c.V0 < 8) ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.A0 = 8;
                }
                else
                {
                    c.A0 = 8;
                    c.V0 = a.ReadU32(c.S0 + 52);
                    c.V1 = 0xC0000000;
                    a.WriteU16(c.S0 + 60, (ushort)0);
                    c.V0 = c.V0 | c.V1;
                    a.WriteU32(c.S0 + 52, c.V0);
                    c.RA = 0x801C4928;
                    Dispatcher.Call(c, m, 0x801B7F08);
                }
            }
            // Step 0 initialises and then joins step 1's countdown. Step 2 goes to L0 and step 8
            // to L1; any other step only animates at L2.
            c.V1 = a.ReadU16(c.S0 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                        goto L2;
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 8;
                        goto L0;
                    }
                    c.V0 = 8;
                    if (c.V1 != c.V0)
                        goto L2;
                    goto L1;
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 2540;
                c.RA = 0x801C497C;
                RNO3_InitializeEntity(c, m);
                // Multiplying by 0xAAAAAAAB and shifting the high word right by 2 divides index 48
                // by 6, so 80 gets the index mod 6. For index 14 this gives 14 / 6 = 2 and 14 - 12
                // = 2.
                c.V0 = 0xAAAA0000;
                c.A0 = a.ReadU16(c.S0 + 48);
                c.V0 = c.V0 | 0xAAAB;
                ulong product = (ulong)c.A0 * (ulong)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A1 = a.ReadU16(c.S0 + 48);
                // Byte 108 gets 0x80 minus the index, truncated to a byte, and 8 is ORed into byte
                // 25.
                c.V1 = 0xFFFFFF80;
                c.V1 = c.V1 - c.A1;
                c.V0 = a.ReadU8(c.S0 + 25);
                c.A1 = c.A1 - 10;
                a.WriteU8(c.S0 + 108, (byte)c.V1);
                c.V0 = c.V0 | 8;
                a.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V1 = c.HI;
                c.V1 = c.V1 >> 2;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.A0 = c.A0 - c.V0;
                // For an index above 10, byte 25 is overwritten with 3 and 26 and 28 get 256 - 6 ×
                // (index - 10); index 14 gives 232.
                if ((int)c.A1 <= 0)
                {
                    a.WriteU16(c.S0 + 80, (ushort)c.A0);
                }
                else
                {
                    a.WriteU16(c.S0 + 80, (ushort)c.A0);
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 1;
                    c.V1 = 256;
                    c.V1 = c.V1 - c.V0;
                    c.V0 = 3;
                    a.WriteU8(c.S0 + 25, (byte)c.V0);
                    a.WriteU16(c.S0 + 28, (ushort)c.V1);
                    a.WriteU16(c.S0 + 26, (ushort)c.V1);
                }
                // The countdown at 128 starts at index × 5.
                c.V1 = a.ReadU16(c.S0 + 48);
                c.V0 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S0 + 128, (ushort)c.V0);
            }
            // In steps 0 and 1 a nonzero counter is decremented and the record animates; at zero
            // the step becomes 2.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 128);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                a.WriteU16(c.S0 + 128, (ushort)c.V0);
                goto L2;
            }
            c.V0 = 2;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L2;
            // Step 2 adds 136 to 12 and then 256 to 136. It calls the pointer at 0x8003C7BC with
            // signed 2, signed 6 plus 6 and a buffer at SP+16.
            L0:
            c.RA = 0x801C4A34;
            func_801B767C(c, m);
            c.A3 = 0;
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 6);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 2);
            c.V0 = a.ReadU32(c.S0 + 12);
            c.A2 = a.ReadU32(c.S0 + 136);
            c.V1 = a.ReadU32(c.S0 + 136);
            c.A1 = c.A1 + 6;
            c.V0 = c.V0 + c.A2;
            c.V1 = c.V1 + 256;
            a.WriteU32(c.S0 + 12, c.V0);
            a.WriteU32(c.S0 + 136, c.V1);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 14404);
            c.A2 = c.SP + 16;
            c.RA = 0x801C4A74;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.V0 = 0xFFFD0000;
                goto L2;
            }
            // When bit 0 of the buffer is set, 12 becomes 0xFFFD4000, 136 is cleared and the
            // buffer halfword at SP+40 is added to 6. Byte 132 is copied from record - 56, which
            // is offset 132 of the record 188 bytes earlier.
            c.V0 = 0xFFFD0000;
            c.A1 = a.ReadU16(c.SP + 40);
            c.V0 = c.V0 | 0x4000;
            a.WriteU32(c.S0 + 12, c.V0);
            c.V0 = a.ReadU16(c.S0 + 6);
            c.A0 = a.ReadU8(c.S0 - 56);
            c.V1 = a.ReadU8(c.S0 + 132);
            a.WriteU32(c.S0 + 136, 0);
            c.V0 = c.V0 + c.A1;
            if (c.A0 == c.V1)
            {
                a.WriteU16(c.S0 + 6, (ushort)c.V0);
            }
            else
            {
                a.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S0 - 56);
                a.WriteU8(c.S0 + 132, (byte)c.V0);
            }
            // Byte 132 then picks 0x18000 when nonzero or 0xFFFE8000 when zero for offset 8.
            c.V0 = a.ReadU8(c.S0 + 132);
            if (c.V0 != 0)
            {
                c.V0 = 0x10000;
            }
            else
            {
                c.V0 = 0x10000;
                c.V0 = 0xFFFE0000;
            }
            c.V0 = c.V0 | 0x8000;
            a.WriteU32(c.S0 + 8, c.V0);
            goto L2;
            // Step 8 adds 5120 to 12 after func_801B767C and returns without animating.
            L1:
            c.RA = 0x801C4AE4;
            func_801B767C(c, m);
            c.V0 = a.ReadU32(c.S0 + 12);
            c.V0 = c.V0 + 5120;
            a.WriteU32(c.S0 + 12, c.V0);
            goto L3;
            // Animates with the script at 0x8018282C, then sets 60 to 3 when the low two bits of
            // index 48 equal those of the word at 0x8003C998, otherwise to 0. Index 5 matches a
            // word whose low bits are binary 01.
            L2:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 10284;
            c.A1 = c.S0;
            c.RA = 0x801C4B08;
            RNO3_AnimateEntity(c, m);
            c.V1 = a.ReadU16(c.S0 + 48);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 13928);
            c.A1 = c.V1 & 3;
            c.V0 = c.V0 & 3;
            if (c.V0 != c.A1)
            {
                c.V0 = 3;
            }
            else
            {
                c.V0 = 3;
                a.WriteU16(c.S0 + 60, (ushort)c.V0);
                goto L3;
            }
            a.WriteU16(c.S0 + 60, (ushort)0);
            L3:
            c.RA = a.ReadU32(c.SP + 68);
            c.S0 = a.ReadU32(c.SP + 64);
            c.SP = c.SP + 72;
        }

        /// <summary>
        /// At step 0, initialises from 0x801809F8 and applies a starting offset from a table of
        /// 12-byte entries. On every call it then runs func_801B767C, adds 6144 to offset 12 and
        /// adds the entry's halfword at offset 8 to offset 30.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C4B44(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 2552;
                c.RA = 0x801C4B74;
                RNO3_InitializeEntity(c, m);
                // Index 48 sets 86 to index + 8 and adds the index to 36; the same block clears 60
                // and sets byte 25 to 4.
                c.V1 = a.ReadU16(c.S0 + 48);
                c.V0 = 4;
                a.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = a.ReadU16(c.S0 + 36);
                c.A0 = a.ReadU16(c.S0 + 48);
                c.V1 = c.V1 + 8;
                a.WriteU16(c.S0 + 86, (ushort)c.V1);
                c.V1 = a.ReadU16(c.S0 + 48);
                a.WriteU16(c.S0 + 60, (ushort)0);
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S0 + 36, (ushort)c.V0);
                // The entry address is 0x80182854 + index × 12, so index 2 gives 0x8018286C. The
                // entry's first word is subtracted from 8 when halfword 20 is zero and added
                // otherwise, and its second word is added to 12.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80180000;
                c.V1 = c.V1 + 10324;
                c.A0 = a.ReadU16(c.S0 + 20);
                if (c.A0 == 0)
                {
                    c.A1 = c.V0 + c.V1;
                }
                else
                {
                    c.A1 = c.V0 + c.V1;
                    c.V0 = a.ReadU32(c.S0 + 8);
                    c.V1 = a.ReadU32(c.A1);
                    c.V0 = c.V0 + c.V1;
                    goto L0;
                }
                c.V0 = a.ReadU32(c.S0 + 8);
                c.V1 = a.ReadU32(c.A1);
                c.V0 = c.V0 - c.V1;
                L0:
                a.WriteU32(c.S0 + 8, c.V0);
                c.V0 = a.ReadU32(c.S0 + 12);
                c.V1 = a.ReadU32(c.A1 + 4);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S0 + 12, c.V0);
            }
            // This runs on every call, including the one that initialised; At + 10332 is offset 8
            // of the same entry.
            c.RA = 0x801C4C04;
            func_801B767C(c, m);
            c.V0 = a.ReadU32(c.S0 + 12);
            c.V1 = a.ReadU16(c.S0 + 48);
            c.V0 = c.V0 + 6144;
            a.WriteU32(c.S0 + 12, c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = a.ReadU16(c.S0 + 30);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 10332);
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.S0 + 30, (ushort)c.V1);
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Mirrors the record 4700 bytes (25 × 188) before this one, the distance at which
        /// func_801C4468_rno3 sets up its record with argument 51, copying that record's 2, 6 and
        /// 20 and selecting frame data from its 86.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C4C50(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                // At step 0, initialises from 0x801809E0 and clears its own 86.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 2528;
                c.RA = 0x801C4C80;
                RNO3_InitializeEntity(c, m);
                a.WriteU16(c.S0 + 86, (ushort)0);
            }
            c.A2 = 0x80180000;
            c.A2 = c.A2 + 10396;
            // Offsets -4698, -4694, -4614, -4680 and -4662 are fields 2, 6, 86, 20 and 38 of that
            // earlier record.
            c.A0 = a.ReadU16(c.S0 - 4698);
            c.A1 = a.ReadU16(c.S0 - 4694);
            c.V0 = (uint)(short)a.ReadU16(c.S0 - 4614);
            c.V1 = a.ReadU16(c.S0 - 4680);
            // Performs the same 8-byte table lookup as L5 of func_801C4468_rno3 but on 0x8018289C,
            // with a value of 0 or less clamped to entry 0.
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S0 + 2, (ushort)c.A0);
            a.WriteU16(c.S0 + 6, (ushort)c.A1);
            if ((int)c.V0 >= 0)
            {
                a.WriteU16(c.S0 + 20, (ushort)c.V1);
            }
            else
            {
                a.WriteU16(c.S0 + 20, (ushort)c.V1);
                c.V0 = 0;
            }
            c.V0 = c.V0 << 3;
            c.A2 = c.V0 + c.A2;
            c.V0 = a.ReadU16(c.A2);
            c.V1 = a.ReadU16(c.S0 - 4662);
            c.A2 = c.A2 + 2;
            a.WriteU16(c.S0 + 16, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A2);
            c.A2 = c.A2 + 2;
            a.WriteU16(c.S0 + 18, (ushort)c.V0);
            c.V0 = a.ReadU8(c.A2);
            a.WriteU8(c.S0 + 70, (byte)c.V0);
            c.V0 = a.ReadU8(c.A2 + 2);
            a.WriteU8(c.S0 + 71, (byte)c.V0);
            // If the earlier record's 38 is not 48, 0x801B72C8 is called with this record.
            c.V0 = 48;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 0x801C4D04;
                Dispatcher.Call(c, m, 0x801B72C8);
            }
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}

#pragma warning restore CS0162
