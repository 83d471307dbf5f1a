using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_cat
{
    /// <summary>
    /// Runs one update of the entity whose pointer arrives in A0. It reads the entity's step
    /// halfword at +44 and jumps through a table of code addresses to the matching case. Each case
    /// reads and writes fields of the entity record, and some spawn child records. Every path
    /// except the default one restores the saved registers and the 80-byte frame before returning.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityCoffin_cat(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if the memory passed in is not a PSMemory.
        var mem = (PSMemory)m;
        // Prologue: allocate stack frame
        c.SP = unchecked(c.SP - 80u);
        // S1 is saved before it is overwritten. S1 keeps the entity pointer for the whole call, so
        // every case addresses fields as S1 plus an offset.
        mem.WriteU32(unchecked(c.SP + 60u), c.S1);
        c.S1 = c.A0;
        mem.WriteU32(unchecked(c.SP + 72u), c.RA);
        mem.WriteU32(unchecked(c.SP + 68u), c.S3);
        mem.WriteU32(unchecked(c.SP + 64u), c.S2);
        mem.WriteU32(unchecked(c.SP + 56u), c.S0);

        // switch(entity->step)
        c.V1 = mem.ReadU16(unchecked(c.S1 + 44u));
        // V0 is 1 only when the step is below 17, so steps 17 and above skip the jump table and go
        // straight to the epilogue. Step 32, written at the end of case 2, lands on that path.
        c.V0 = unchecked(c.V1 != 17u && c.V1 < 17u ? 1u : 0u); // sltiu v0, v1, 17 -> v0 = (v1 < 17)
        if (c.V0 == 0u)
        {
            // sll v0, v1, 2
            c.V0 = unchecked(c.V1 << 2);
        }
        else
        {
            // The table holds one 4-byte entry per step, starting at 0x80150000 + 26660 =
            // 0x80156824. For step 2 the entry is read from 0x8015682C.
            c.V0 = unchecked(c.V1 << 2);
            // lui at, 0x8015
            c.At = 0x80150000u;
            c.At = unchecked(c.At + c.V0);
            c.V0 = mem.ReadU32(unchecked(c.At + 26660u));

            // jump table
            uint jt = c.V0;
            // The switch tests the address loaded from the table, not the step number. Any step
            // whose entry matches none of the listed addresses falls to the default case.
            switch (jt)
            {
                // Case 0 initializes the record with the data at 0x801811F4 and sets fixed values
                // at +70, +71, +60, +62 and +36.
                case 0x8015A844u: // case 0
                    c.A0 = 0x80180000u;
                    c.A0 = unchecked(c.A0 + 0x11f4u);
                    c.RA = 0x8015A854u;
                    InitializeEntity_cat(c, m);
                    c.V0 = 8u;
                    mem.WriteU8(unchecked(c.S1 + 70u), (byte)c.V0);
                    c.V0 = 20u;
                    mem.WriteU8(unchecked(c.S1 + 71u), (byte)c.V0);
                    c.V0 = 2u;
                    mem.WriteU16(unchecked(c.S1 + 60u), (ushort)c.V0);
                    mem.WriteU16(unchecked(c.S1 + 62u), (ushort)c.V0);
                    c.V0 = 112u;
                    mem.WriteU16(unchecked(c.S1 + 36u), (ushort)c.V0);
                    // Splits the halfword at +48 into its high byte, stored at +20, and its low
                    // byte, written back to +48. For 0x0305, +20 becomes 3 and +48 becomes 5.
                    c.V0 = mem.ReadU16(unchecked(c.S1 + 48u));
                    c.V1 = mem.ReadU8(unchecked(c.S1 + 48u));
                    c.V0 = c.V0 >> 8;
                    mem.WriteU16(unchecked(c.S1 + 20u), (ushort)c.V0);
                    mem.WriteU16(unchecked(c.S1 + 48u), (ushort)c.V1);
                    break;

                // Case 1 waits until bit 0x100 of the word at +52 is set. On that frame it calls
                // the function pointer stored at 0x80040000 - 14372 with A0 = 0x644, clears +60
                // and advances the step by one.
                case 0x8015A890u: // case 1
                    c.V0 = mem.ReadU32(unchecked(c.S1 + 52u));
                    c.V0 = c.V0 & 0x100u;
                    if (c.V0 == 0u) break;
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(unchecked(c.V0 - 14372u));
                    c.A0 = 0x644u;
                    c.RA = 0x8015A8B8u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(unchecked(c.S1 + 44u));
                    mem.WriteU16(unchecked(c.S1 + 60u), (ushort)0u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(unchecked(c.S1 + 44u), (ushort)c.V0);
                    break;

                // Case 2 first calls AnimateEntity_cat with the data at 0x80181684. While that
                // returns nonzero, nothing else happens this frame.
                case 0x8015A8CCu: // case 2
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x1684u;
                    c.A1 = c.S1;
                    c.RA = 0x8015A8DCu;
                    AnimateEntity_cat(c, m);
                    if (c.V0 != 0u)
                    {
                        c.A0 = 1627u;
                        break;
                    }

                    c.A0 = 1627u;
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(unchecked(c.V0 - 14372u));
                    // S3 = 0x8007D858. The AllocEntity_cat calls below pass A0 and A1 as the start
                    // and end of the range to search (S3 to S3 + 6016 here).
                    c.S3 = 0x80080000u;
                    c.S3 = unchecked(c.S3 - 10152u);
                    c.S2 = 0u;
                    c.RA = 0x8015A8FCu;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = c.S3;
                    // Spawn six child entities
                    while (true)
                    {
                        // Interrupts.Poll runs once at the start of each pass, before each
                        // allocation.
                        Interrupts.Poll(c, m);
                        c.A1 = unchecked(c.S3 + 6016u);
                        c.RA = 0x8015A908u;
                        AllocEntity_cat(c, m);
                        c.S0 = c.V0;

                        // A failed allocation (zero) only skips the setup. S2 still advances, so a
                        // missing child leaves a gap in the 0..5 indices given to the others.
                        if (c.S0 == 0u)
                        {
                            c.A0 = 0x2Cu;
                        }
                        else
                        {
                            c.A0 = 0x2Cu;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 0x8015A920u;
                            // Calls the routine at 0x8015DD90 with A0 = 0x2C, the parent in A1 and
                            // the new record in A2. The child is then given step 3, its loop index
                            // at +48 and the parent's +20 value.
                            Dispatcher.Call(c, m, 0x8015DD90u);
                            c.V0 = 3u;
                            mem.WriteU16(unchecked(c.S0 + 44u), (ushort)c.V0);
                            mem.WriteU16(unchecked(c.S0 + 48u), (ushort)c.S2);
                            c.V0 = mem.ReadU16(unchecked(c.S1 + 20u));
                            mem.WriteU16(unchecked(c.S0 + 20u), (ushort)c.V0);
                            c.RA = 0x8015A938u;
                            GetSideToPlayer_cat(c, m);
                            c.V1 = mem.ReadU32(unchecked(c.S0 + 52u));
                            // Only bit 0 of GetSideToPlayer_cat's result is kept, in the child's
                            // byte at +128. Bit 0x2000 is then set in the child's word at +52.
                            c.V0 = c.V0 & 1u;
                            mem.WriteU8(unchecked(c.S0 + 128u), (byte)c.V0);
                            c.V1 = c.V1 | 0x2000u;
                            mem.WriteU32(unchecked(c.S0 + 52u), c.V1);
                        }

                        c.S2 = c.S2 + 1u;
                        // The comparison is signed. It ends the loop after passes S2 = 0 through
                        // 5, six in total.
                        c.V0 = (uint)((int)c.S2 < 6 ? 1 : 0);
                        if (c.V0 == 0u) break;
                        c.A0 = c.S3;
                    }

                    // One more record is taken from the same range and set up through 0x8015DD90
                    // with A0 = 2.
                    c.A0 = c.S3;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 0x8015A964u;
                    AllocEntity_cat(c, m);
                    c.S0 = c.V0;

                    if (c.S0 == 0u)
                    {
                        c.A0 = 2u;
                    }
                    else
                    {
                        c.A0 = 2u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x8015A97Cu;
                        Dispatcher.Call(c, m, 0x8015DD90u);
                        // Builds the child's +48 value as ((parent +36) + 2) << 8, plus 17. With
                        // the 112 stored at +36 by case 0, this gives (114 << 8) + 17 = 29201
                        // (0x7211).
                        c.V0 = mem.ReadU16(unchecked(c.S1 + 36u));
                        c.V0 = c.V0 + 2u;
                        c.V0 = c.V0 << 8;
                        c.V0 = c.V0 + 17u;
                        mem.WriteU16(unchecked(c.S0 + 48u), (ushort)c.V0);
                    }

                    // This record comes from a different range, S3 - 12032 to S3 - 6016
                    // (0x8007A958 to 0x8007C0D8).
                    c.A0 = unchecked(c.S3 - 12032u);
                    c.A1 = unchecked(c.S3 - 6016u);
                    c.RA = 0x8015A9A0u;
                    AllocEntity_cat(c, m);
                    c.S0 = c.V0;
                    if (c.S0 != 0u)
                    {
                        c.V0 = mem.ReadU16(unchecked(c.S1 + 48u));
                        // When the parent's +48 is nonzero, the new record is created with 0xC and
                        // then copies the parent's +48. Otherwise it is created with 0x54.
                        if (c.V0 != 0u)
                        {
                            c.A0 = 0xCu;
                            c.A1 = c.S0;
                            c.RA = 0x8015A9D8u;
                            CreateEntityFromCurrentEntity_cat(c, m);
                            c.V0 = mem.ReadU16(unchecked(c.S1 + 48u));
                            mem.WriteU16(unchecked(c.S0 + 48u), (ushort)c.V0);
                        }
                        else
                        {
                            c.A0 = 0xCu;
                            // This assignment replaces the 0xC above, so 0x54 is the value passed
                            // on this branch.
                            c.A0 = 0x54u;
                            c.A1 = c.S0;
                            c.RA = 0x8015A9C8u;
                            CreateEntityFromCurrentEntity_cat(c, m);
                        }
                    }

                    // Clears +86, calls MakeExplosions_cat, and sets the step to 32. Later calls
                    // then take the no-table path.
                    mem.WriteU16(unchecked(c.S1 + 86u), (ushort)0u);
                    c.RA = 0x8015A9ECu;
                    MakeExplosions_cat(c, m);
                    c.V0 = 32u;
                    mem.WriteU16(unchecked(c.S1 + 44u), (ushort)c.V0);
                    break;

                // Case 4 initializes the record with the same data as case 0. It then uses the
                // byte at +48 (the 0..5 index from case 2's loop) to pick entries from tables at
                // 0x80180000.
                case 0x8015A9F8u: // case 4
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x11f4u;
                    c.RA = 0x8015AA08u;
                    InitializeEntity_cat(c, m);
                    c.S0 = mem.ReadU8(unchecked(c.S1 + 48u));
                    c.V0 = mem.ReadU32(unchecked(c.S1 + 52u));
                    c.V1 = mem.ReadU8(unchecked(c.S1 + 25u));
                    // Clears +60, sets bit 0x2000 in the word at +52, sets bit 4 in the byte at
                    // +25, and stores index + 21 at +86.
                    mem.WriteU16(unchecked(c.S1 + 60u), (ushort)0u);
                    c.V0 = c.V0 | 0x2000u;
                    c.V1 = c.V1 | 4u;
                    mem.WriteU32(unchecked(c.S1 + 52u), c.V0);
                    c.V0 = c.S0 + 21u;
                    mem.WriteU16(unchecked(c.S1 + 86u), (ushort)c.V0);
                    c.V0 = mem.ReadU16(unchecked(c.S1 + 6u));
                    // The halfword tables at +5776 and +5778 have a 4-byte stride. The halfword at
                    // +6 is increased by the +5778 entry plus 14.
                    c.A0 = c.S0 << 2;
                    mem.WriteU8(unchecked(c.S1 + 25u), (byte)c.V1);
                    c.At = 0x80180000u;
                    c.At = unchecked(c.At + c.A0);
                    c.V1 = mem.ReadU16(unchecked(c.At + 5778u));
                    c.V0 = c.V0 + c.V1;
                    c.V1 = mem.ReadU16(unchecked(c.S1 + 20u));
                    c.V0 = c.V0 + 14u;
                    // If the halfword at +20 is zero, the +5776 entry plus 8 is added to +2;
                    // otherwise that sum is subtracted. For an entry of 10 and an old value of
                    // 100, the result is 118 or 82.
                    if (c.V1 == 0u)
                    {
                        mem.WriteU16(unchecked(c.S1 + 6u), (ushort)c.V0);
                        c.V0 = mem.ReadU16(unchecked(c.S1 + 2u));
                        c.At = 0x80180000u;
                        c.At = unchecked(c.At + c.A0);
                        c.V1 = mem.ReadU16(unchecked(c.At + 5776u));
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 8u;
                    }
                    else
                    {
                        mem.WriteU16(unchecked(c.S1 + 6u), (ushort)c.V0);
                        c.V0 = mem.ReadU16(unchecked(c.S1 + 2u));
                        c.At = 0x80180000u;
                        c.At = unchecked(c.At + c.A0);
                        c.V1 = mem.ReadU16(unchecked(c.At + 5776u));
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 8u;
                    }
                    mem.WriteU16(unchecked(c.S1 + 2u), (ushort)c.V0);
                    // The word tables at +5800 and +5804 have an 8-byte stride. The +5800 value
                    // goes to +8, negated when the byte at +128 is nonzero, and the +5804 value
                    // goes to +12 unchanged.
                    c.V0 = mem.ReadU8(unchecked(c.S1 + 128u));
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S0 << 3;
                        c.At = 0x80180000u;
                        c.At = unchecked(c.At + c.V0);
                        c.V0 = mem.ReadU32(unchecked(c.At + 5800u));
                    }
                    else
                    {
                        c.V0 = c.S0 << 3;
                        c.At = 0x80180000u;
                        c.At = unchecked(c.At + c.V0);
                        c.V0 = mem.ReadU32(unchecked(c.At + 5800u));
                        c.V0 = unchecked(0u - c.V0);
                    }
                    mem.WriteU32(unchecked(c.S1 + 8u), c.V0);
                    c.V0 = c.S0 << 3;
                    c.At = 0x80180000u;
                    c.At = unchecked(c.At + c.V0);
                    c.V0 = mem.ReadU32(unchecked(c.At + 5804u));
                    mem.WriteU32(unchecked(c.S1 + 12u), c.V0);
                    break;

                // Case 7 calls MoveEntity_cat, then adds the signed table value at +5860, indexed
                // by the +48 byte times 2, to the word at +12.
                case 0x8015AAECu: // case 7
                    c.S0 = mem.ReadU8(unchecked(c.S1 + 48u));
                    c.RA = 0x8015AAF8u;
                    MoveEntity_cat(c, m);
                    c.V1 = mem.ReadU32(unchecked(c.S1 + 12u));
                    c.A1 = mem.ReadU8(unchecked(c.S1 + 128u));
                    c.A2 = c.S0 << 1;
                    c.At = 0x80180000u;
                    c.At = unchecked(c.At + c.A2);
                    c.V0 = unchecked((uint)(short)mem.ReadU16(unchecked(c.At + 5860u)));
                    c.A0 = mem.ReadU16(unchecked(c.S1 + 20u));
                    c.V0 = c.V0 + c.V1;
                    // When the byte at +128 equals the halfword at +20, the +5872 entry is added
                    // to the halfword at +30; otherwise it is subtracted.
                    if (c.A1 == c.A0)
                    {
                        mem.WriteU32(unchecked(c.S1 + 12u), c.V0);
                        c.V0 = mem.ReadU16(unchecked(c.S1 + 30u));
                        c.At = 0x80180000u;
                        c.At = unchecked(c.At + c.A2);
                        c.V1 = mem.ReadU16(unchecked(c.At + 5872u));
                        c.V0 = c.V0 + c.V1;
                    }
                    else
                    {
                        mem.WriteU32(unchecked(c.S1 + 12u), c.V0);
                        c.V0 = mem.ReadU16(unchecked(c.S1 + 30u));
                        c.At = 0x80180000u;
                        c.At = unchecked(c.At + c.A2);
                        c.V1 = mem.ReadU16(unchecked(c.At + 5872u));
                        c.V0 = c.V0 - c.V1;
                    }
                    mem.WriteU16(unchecked(c.S1 + 30u), (ushort)c.V0);
                    // Calls the function pointer stored at 0x80040000 - 14404. It passes A0 =
                    // signed +2, A1 = (+6 plus the +5848 entry) sign-extended from 16 bits, A2 = a
                    // buffer at SP+16 in this frame, and A3 = 0. The first word of the buffer
                    // decides what follows.
                    c.A2 = c.SP + 16u;
                    c.V0 = c.S0 << 1;
                    c.A3 = 0x0u;
                    c.A1 = mem.ReadU16(unchecked(c.S1 + 6u));
                    c.At = 0x80180000u;
                    c.At = unchecked(c.At + c.V0);
                    c.V0 = mem.ReadU16(unchecked(c.At + 5848u));
                    c.A0 = unchecked((uint)(short)mem.ReadU16(unchecked(c.S1 + 2u)));
                    c.A1 = c.A1 + c.V0;
                    c.A1 = c.A1 << 16;
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(unchecked(c.V0 - 14404u));
                    c.A1 = unchecked((uint)((int)c.A1 >> 16));
                    c.RA = 0x8015AB90u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(unchecked(c.SP + 16u));
                    if (c.V0 == 0u) break;
                    // A nonzero result adds the halfword at SP+40 to +6.
                    c.V1 = mem.ReadU16(unchecked(c.S1 + 6u));
                    c.A0 = mem.ReadU16(unchecked(c.SP + 40u));
                    c.V0 = mem.ReadU32(unchecked(c.S1 + 12u));
                    c.V1 = c.V1 + c.A0;
                    // Stores −(+12) / 2 in +12, rounded toward zero. Adding the sign bit before
                    // the arithmetic shift keeps negative values from rounding down: for +12 = 5,
                    // −5 + 1 = −4, shifted gives −2.
                    c.V0 = unchecked(0u - c.V0);
                    mem.WriteU16(unchecked(c.S1 + 6u), (ushort)c.V1);
                    c.V1 = c.V0 >> 31;
                    c.V0 = unchecked(c.V0 + c.V1);
                    c.V1 = mem.ReadU16(unchecked(c.S1 + 48u));
                    c.V0 = unchecked((uint)((int)c.V0 >> 1));
                    mem.WriteU32(unchecked(c.S1 + 12u), c.V0);
                    c.V1 = c.V1 << 1;
                    c.At = 0x80180000u;
                    c.At = unchecked(c.At + c.V1);
                    c.V1 = unchecked((uint)(short)mem.ReadU16(unchecked(c.At + 5860u)));
                    // The stored value is negated again and compared, signed, with twice the +5860
                    // entry chosen by the full +48 halfword. Only when it is smaller does the
                    // record spawn a child and destroy itself. With the −2 above and an entry of
                    // 3, the test is 2 < 6.
                    c.V0 = unchecked(0u - c.V0);
                    c.V1 = c.V1 << 1;
                    c.V0 = unchecked((uint)((int)c.V0 < (int)c.V1 ? 1 : 0));
                    if (c.V0 == 0u) break;
                    c.A0 = 0x80080000u;
                    c.A0 = unchecked(c.A0 - 10152u);
                    c.A1 = unchecked(c.A0 + 6016u);
                    c.RA = 0x8015AC00u;
                    AllocEntity_cat(c, m);
                    c.S0 = c.V0;
                    // The replacement comes from the same range as case 2's children. If
                    // allocation succeeds, it is set up through 0x8015DD90 with A0 = 6 and gets
                    // 0x10 at +48. DestroyEntity_cat runs either way.
                    if (c.S0 == 0u)
                    {
                        c.A0 = 0x6u;
                    }
                    else
                    {
                        c.A0 = 0x6u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x8015AC18u;
                        Dispatcher.Call(c, m, 0x8015DD90u);
                        c.V0 = 0x10u;
                        mem.WriteU16(unchecked(c.S0 + 48u), (ushort)c.V0);
                    }
                    c.A0 = c.S1;
                    c.RA = 0x8015AC28u;
                    DestroyEntity_cat(c, m);
                    break;

                // Case 9 prints the signed halfword at +86 with FntPrint, using the format at
                // 0x80156814. It then tests bits 128 and 32 of the halfword at 0x80097498.
                case 0x8015AC30u: // case 9
                    c.A1 = unchecked((uint)(short)mem.ReadU16(unchecked(c.S1 + 86u)));
                    c.A0 = 0x80150000u;
                    c.A0 = unchecked(c.A0 + 26644u);
                    c.RA = 0x8015AC44u;
                    SoTN_main.FntPrint(c, m);
                    c.V0 = 0x80090000u;
                    c.V0 = mem.ReadU16(unchecked(c.V0 + 29848u));
                    c.V0 = c.V0 & 128u;
                    // +48 acts as a latch: +86 rises by one only on the first frame bit 128 is
                    // seen, and the latch clears when the bit is gone. While the latch is set, the
                    // case ends here without checking bit 32.
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU16(unchecked(c.S1 + 48u));
                        if (c.V0 != 0u) break;
                        c.V0 = mem.ReadU16(unchecked(c.S1 + 86u));
                        c.V1 = mem.ReadU16(unchecked(c.S1 + 48u));
                        c.V0 = c.V0 + 1u;
                        c.V1 = c.V1 | 1u;
                        mem.WriteU16(unchecked(c.S1 + 86u), (ushort)c.V0);
                        mem.WriteU16(unchecked(c.S1 + 48u), (ushort)c.V1);
                    }
                    else
                    {
                        mem.WriteU16(unchecked(c.S1 + 48u), (ushort)0u);
                    }
                    c.V0 = 0x80090000u;
                    c.V0 = mem.ReadU16(unchecked(c.V0 + 29848u));
                    c.V0 = c.V0 & 32u;
                    // +46 latches bit 32 in the same way, lowering +86 by one per new press.
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU16(unchecked(c.S1 + 46u));
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU16(unchecked(c.S1 + 86u));
                            c.V1 = mem.ReadU16(unchecked(c.S1 + 46u));
                            c.V0 = unchecked(c.V0 - 1u);
                            c.V1 = c.V1 | 1u;
                            mem.WriteU16(unchecked(c.S1 + 86u), (ushort)c.V0);
                            mem.WriteU16(unchecked(c.S1 + 46u), (ushort)c.V1);
                        }
                    }
                    else
                    {
                        mem.WriteU16(unchecked(c.S1 + 46u), (ushort)0u);
                    }
                    break;

                // Case 10 does nothing and goes to the epilogue.
                case 0x8015ACD4u: // case 10
                    break;

                // The default case calls whatever address the table held and returns at once, so
                // the epilogue below does not run on this path.
                default:
                    // Indirect jump to unknown target
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }

        // Epilogue: restore registers and free stack frame
        c.RA = mem.ReadU32(unchecked(c.SP + 72u));
        // Restores the registers in the layout saved by the prologue: S0 through S3 at SP+56 to
        // SP+68 and RA at SP+72.
        c.S3 = mem.ReadU32(unchecked(c.SP + 68u));
        c.S2 = mem.ReadU32(unchecked(c.SP + 64u));
        c.S1 = mem.ReadU32(unchecked(c.SP + 60u));
        c.S0 = mem.ReadU32(unchecked(c.SP + 56u));
        // Releasing the 80 bytes returns SP to its value on entry.
        c.SP = unchecked(c.SP + 80u);
    }
}
