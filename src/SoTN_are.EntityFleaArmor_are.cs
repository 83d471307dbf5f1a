/*
 * Runs one update of a state machine kept in a memory record whose address arrives in A0 and stays
 * in S1 for the whole call. The halfword at offset 44 of that record picks a word from a table,
 * and the switch matches that word to a block of code. Each block reads and writes fields of the
 * record, calls helpers of SoTN_are and the Dispatcher, and often moves offset 44 to the value for
 * the next call. Several blocks create further records and seed them from tables of words,
 * halfwords and bytes, and some blocks work on the address in S0 instead of S1. The local frame
 * picks which of three restore sequences runs before the return, and a table word that matches no
 * case is handed to the Dispatcher instead.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
#pragma warning disable CS1591
namespace Recompiled
{
    public static partial class SoTN_are
    {
        /// <summary>
        /// NoInlining keeps this method from being inlined by the JIT. All input and output pass
        /// through c and m, not through parameters or a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityFleaArmor_are(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException when m is not a PSMemory. Every read and write
            // below goes through ps.
            PSMemory ps = (PSMemory) m;
            // SP drops by 96, and S1, RA, S4, S3, S2 and S0 are stored in that area at offsets 72
            // to 92. The frame == 0 path at the end reads them back from the same offsets.
            c.SP = c.SP - 96;
            ps.WriteU32(c.SP + 76, c.S1);
            // S1 keeps the incoming A0 for the rest of the call, so A0 can be reused for
            // arguments. Every S1 + n below refers to that record.
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 92, c.RA);
            ps.WriteU32(c.SP + 88, c.S4);
            ps.WriteU32(c.SP + 84, c.S3);
            ps.WriteU32(c.SP + 80, c.S2);
            ps.WriteU32(c.SP + 72, c.S0);
            // When offset 44 is below 8 and bit 256 of the word at offset 52 is set, offset 44 is
            // forced to 8 before the table lookup. For example, a value of 3 with that word
            // holding 0x100 becomes 8. At 8 or above, or with the bit clear, offset 44 is left
            // alone.
            c.V0 = ps.ReadU16(c.S1 + 44);
            c.V0 = (uint) ((c.V0 < 8) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU32(c.S1 + 52);
                c.V0 = c.V0 & 256;
                if (c.V0 == 0)
                {
                    c.V0 = 8;
                }
                else
                {
                    c.V0 = 8;
                    ps.WriteU16(c.S1 + 44, (ushort) c.V0);
                }
            }
            // Values of 17 or more skip the switch and fall through to the frame == 0 restore, so
            // this code reads table entries only for 0 to 16.
            c.V1 = ps.ReadU16(c.S1 + 44);
            c.V0 = (uint) ((c.V1 < 17) ? 1 : 0);
            // Holds 0, 1 or 2, set by the case that ran, and selects which restore sequence runs
            // after the switch. Cases that never set it use the 96-byte restore.
            int frame = 0;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // Each table entry is four bytes, so a value of 5 reads the word at 2149253120 +
                // 22412 + 20. The case labels are matched against the word read, not against
                // offset 44 itself.
                c.V0 = c.V1 << 2;
                c.At = 2149253120;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At + 22412);
                switch (c.V0)
                {
                    // Calls InitializeEntity_are with the data at 2149056512 + 3096. Then it
                    // passes 65, the record and the address S1 + 188 to
                    // CreateEntityFromEntity_are, and finally sets bits 16 and 32 (48 in total) in
                    // the byte at offset 24.
                    case 2149379680:
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 3096;
                        c.RA = 2149379696;
                        InitializeEntity_are(c, m);
                        c.A0 = 65;
                        c.A1 = c.S1;
                        c.A2 = c.S1 + 188;
                        c.RA = 2149379712;
                        CreateEntityFromEntity_are(c, m);
                        c.V0 = ps.ReadU8(c.S1 + 24);
                        c.V0 = c.V0 | 48;
                        ps.WriteU8(c.S1 + 24, (byte) c.V0);
                        break;

                    case 2149379732:
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 11132;
                        c.RA = 2149379748;
                        // Only the low bit of V0 after the dispatched call is tested. When that
                        // bit is set, offset 44 goes up by one, so the next call reads the
                        // following table entry.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149302012);
                        c.V0 = c.V0 & 1;
                        if (c.V0 != 0)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 44);
                            c.V0 = c.V0 + 1;
                            ps.WriteU16(c.S1 + 44, (ushort) c.V0);
                        }
                        break;

                    case 2149379780:
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 11112;
                        c.A1 = c.S1;
                        c.RA = 2149379796;
                        AnimateEntity_are(c, m);
                        c.RA = 2149379804;
                        // The low bit of the GetSideToPlayer_are result is inverted and stored in
                        // offset 20, so offset 20 holds 0 or 1 after this step.
                        GetSideToPlayer_are(c, m);
                        c.V0 = c.V0 & 1;
                        c.V0 = c.V0 ^ 1;
                        ps.WriteU16(c.S1 + 20, (ushort) c.V0);
                        c.RA = 2149379820;
                        GetDistanceToPlayerX_are(c, m);
                        // Signed compare: a distance under 112 starts the next state. At 112 or
                        // more, nothing else is written, so this case runs again on the next call.
                        c.V0 = (uint) ((((int) c.V0) < 112) ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 20);
                            // Offset 20 picks the sign of the word at offset 8: nonzero gives
                            // 131072, zero gives 4294836224, which is -131072 as a signed int.
                            if (c.V0 != 0)
                            {
                                c.V0 = 131072;
                            }
                            else
                            {
                                c.V0 = 131072;
                                c.V0 = 4294836224;
                            }
                            ps.WriteU32(c.S1 + 8, c.V0);
                            // 4294934528 is -32768 as a signed int and is stored at offset 12. The
                            // byte at 124 and halfwords 80 and 82 are cleared, and offset 44
                            // becomes 3.
                            c.V0 = 4294934528;
                            ps.WriteU32(c.S1 + 12, c.V0);
                            c.V0 = 3;
                            ps.WriteU8(c.S1 + 124, (byte) 0);
                            ps.WriteU16(c.S1 + 80, (ushort) 0);
                            ps.WriteU16(c.S1 + 82, (ushort) 0);
                            ps.WriteU16(c.S1 + 44, (ushort) c.V0);
                        }
                        break;

                    case 2149379888:
                        // This case has two paths. With offset 12 zero and byte 124 set, the inner
                        // block runs and ends the case with its own break. Otherwise control falls
                        // to the dispatched call at the bottom of the case.
                        c.V0 = ps.ReadU32(c.S1 + 12);
                        if (c.V0 == 0)
                        {
                            c.V0 = ps.ReadU8(c.S1 + 124);
                            if (c.V0 != 0)
                            {
                                c.A0 = 2149056512;
                                c.A0 = c.A0 + 11124;
                                c.A1 = c.S1;
                                c.RA = 2149379936;
                                AnimateEntity_are(c, m);
                                c.A0 = 2149056512;
                                c.A0 = c.A0 + 11148;
                                c.RA = 2149379952;
                                // The V0 left by UnkCollisionFunc2_are is copied to S0 in both
                                // branches below. S0 is tested for bits 128 and 15 at the end of
                                // this block.
                                UnkCollisionFunc2_are(c, m);
                                // The byte at 125 counts passes through this block. When its low
                                // two bits come back to zero, as on the step from 3 to 4, the
                                // spawner runs and the byte is reset to 0, so spawning happens on
                                // every fourth pass.
                                c.V1 = ps.ReadU8(c.S1 + 125);
                                c.V1 = c.V1 + 1;
                                ps.WriteU8(c.S1 + 125, (byte) c.V1);
                                c.V1 = ps.ReadU8(c.S1 + 125);
                                c.V1 = c.V1 & 3;
                                if (c.V1 != 0)
                                {
                                    c.S0 = c.V0;
                                }
                                else
                                {
                                    c.S0 = c.V0;
                                    c.V0 = ps.ReadU16(c.S1 + 20);
                                    // Both branches pass the record, 1, 1 and 0 as A0 to A3 and
                                    // write 16 and 3 at SP + 16 and SP + 20. Only the word at SP +
                                    // 24 differs: 2 when offset 20 is zero, and 4294967294 (-2)
                                    // when it is nonzero.
                                    if (c.V0 == 0)
                                    {
                                        c.A0 = c.S1;
                                        c.A1 = 1;
                                        c.A2 = 1;
                                        c.A3 = 0;
                                        c.V0 = 16;
                                        ps.WriteU32(c.SP + 16, c.V0);
                                        c.V0 = 3;
                                        ps.WriteU32(c.SP + 20, c.V0);
                                        c.V0 = 2;
                                    }
                                    else
                                    {
                                        c.A0 = c.S1;
                                        c.A1 = 1;
                                        c.A2 = 1;
                                        c.A3 = 0;
                                        c.V0 = 16;
                                        ps.WriteU32(c.SP + 16, c.V0);
                                        c.V0 = 3;
                                        ps.WriteU32(c.SP + 20, c.V0);
                                        c.V0 = 4294967294;
                                    }
                                    ps.WriteU32(c.SP + 24, c.V0);
                                    c.RA = 2149380080;
                                    EntityExplosionVariantsSpawner_are(c, m);
                                    ps.WriteU8(c.S1 + 125, (byte) 0);
                                }
                                c.RA = 2149380092;
                                // Random_are & 31 is nonzero for 31 of its 32 low-bit patterns.
                                // Only the all-zero pattern takes the else branch, which clears
                                // byte 124 and stores -131072 at offset 12, so a later call goes
                                // to the dispatched path at the bottom instead.
                                Random_are(c, m);
                                c.V0 = c.V0 & 31;
                                if (c.V0 != 0)
                                {
                                    c.V0 = 4294836224;
                                    c.RA = 2149380124;
                                    GetDistanceToPlayerX_are(c, m);
                                    // A signed X distance below 64 clears halfwords 80, 82 and 46
                                    // and sets offset 44 to 4. Farther away, nothing changes here.
                                    c.V0 = (uint) ((((int) c.V0) < 64) ? 1 : 0);
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = 4;
                                    }
                                    else
                                    {
                                        c.V0 = 4;
                                        ps.WriteU16(c.S1 + 80, (ushort) 0);
                                        ps.WriteU16(c.S1 + 82, (ushort) 0);
                                        ps.WriteU16(c.S1 + 46, (ushort) 0);
                                        ps.WriteU16(c.S1 + 44, (ushort) c.V0);
                                    }
                                }
                                else
                                {
                                    c.V0 = 4294836224;
                                    ps.WriteU8(c.S1 + 124, (byte) 0);
                                    ps.WriteU32(c.S1 + 12, c.V0);
                                }
                                // With bit 128 of the saved S0 clear, the case ends here. With it
                                // set, a nonzero low nibble also flips offset 20 between 0 and 1.
                                // In both sub-cases, halfwords 80, 82 and 46 are cleared and
                                // offset 44 becomes 4.
                                c.V0 = c.S0 & 128;
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.S0 & 15;
                                    break;
                                }
                                c.V0 = c.S0 & 15;
                                if (c.V0 == 0)
                                {
                                    c.V0 = 4;
                                }
                                else
                                {
                                    c.V0 = 4;
                                    c.V0 = ps.ReadU16(c.S1 + 20);
                                    c.V0 = c.V0 ^ 1;
                                    ps.WriteU16(c.S1 + 20, (ushort) c.V0);
                                    c.V0 = 4;
                                }
                                ps.WriteU16(c.S1 + 80, (ushort) 0);
                                ps.WriteU16(c.S1 + 82, (ushort) 0);
                                ps.WriteU16(c.S1 + 46, (ushort) 0);
                                ps.WriteU16(c.S1 + 44, (ushort) c.V0);
                                break;
                            }
                        }
                        // Reached when offset 12 is nonzero or byte 124 is zero. If the dispatched
                        // call leaves the low bit set, offset 8 gets ±131072 by offset 20 and byte
                        // 124 becomes 1, which lets the inner block above run on a later call once
                        // offset 12 is zero.
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 11132;
                        c.RA = 2149380220;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149302012);
                        c.V0 = c.V0 & 1;
                        if (c.V0 != 0)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 20);
                            if (c.V0 != 0)
                            {
                                c.V0 = 131072;
                            }
                            else
                            {
                                c.V0 = 131072;
                                c.V0 = 4294836224;
                            }
                            ps.WriteU32(c.S1 + 8, c.V0);
                            c.V0 = 1;
                            ps.WriteU8(c.S1 + 124, (byte) c.V0);
                        }
                        break;

                    case 2149380268:
                        // Offset 46 being zero marks the first pass: speeds are set and a sound
                        // plays. Offset 46 is then incremented, so this part is skipped until 0 is
                        // written back, as the exit further down does.
                        c.V0 = ps.ReadU16(c.S1 + 46);
                        if (c.V0 == 0)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 20);
                            if (c.V0 != 0)
                            {
                                c.V0 = 131072;
                            }
                            else
                            {
                                c.V0 = 131072;
                                c.V0 = 4294836224;
                            }
                            ps.WriteU32(c.S1 + 8, c.V0);
                            c.RA = 2149380312;
                            Random_are(c, m);
                            c.V0 = c.V0 & 1;
                            // An even Random_are result stores -393216 (4294508544) at offset 12
                            // and picks sound 1609. The 4294705152 loaded just before is
                            // overwritten.
                            if (c.V0 == 0)
                            {
                                c.V0 = 4294705152;
                                c.V0 = 4294508544;
                                ps.WriteU32(c.S1 + 12, c.V0);
                                c.A0 = 1609;
                            }
                            else
                            {
                                // An odd result stores 4294705152 | 32768, which is -163840, at
                                // offset 12. It also quarters offset 8 and picks sound 1610.
                                c.V0 = 4294705152;
                                c.V1 = ps.ReadU32(c.S1 + 8);
                                c.V0 = c.V0 | 32768;
                                // Adding 3 before the arithmetic shift makes a negative value
                                // divide by 4 rounding toward zero. With the ±131072 from above,
                                // both signs divide exactly, giving 32768 and -32768.
                                if (((int) c.V1) >= 0)
                                {
                                    ps.WriteU32(c.S1 + 12, c.V0);
                                }
                                else
                                {
                                    ps.WriteU32(c.S1 + 12, c.V0);
                                    c.V1 = c.V1 + 3;
                                }
                                c.V0 = (uint) (((int) c.V1) >> 2);
                                ps.WriteU32(c.S1 + 8, c.V0);
                                c.A0 = 1610;
                            }
                            c.RA = 2149380380;
                            PlaySfxPositional_are(c, m);
                            c.V0 = ps.ReadU16(c.S1 + 46);
                            // Clearing byte 132 here lets sound 1736, further down, play once more
                            // after this point.
                            ps.WriteU8(c.S1 + 132, (byte) 0);
                            c.V0 = c.V0 + 1;
                            ps.WriteU16(c.S1 + 46, (ushort) c.V0);
                        }
                        c.V0 = ps.ReadU32(c.S1 + 8);
                        // S2 is the sign-extended halfword at offset 2, moved 16 toward the sign
                        // of offset 8: a positive value adds 16, a negative one subtracts 16, and
                        // zero keeps it. For example, 200 with offset 8 at -131072 gives 184.
                        c.S2 = (uint) (short) ps.ReadU16(c.S1 + 2);
                        if (((int) c.V0) > 0)
                        {
                            c.S2 = c.S2 + 16;
                        }
                        if (((int) c.V0) >= 0)
                        {
                            c.A2 = c.SP + 32;
                        }
                        else
                        {
                            c.A2 = c.SP + 32;
                            c.S2 = c.S2 - 16;
                        }
                        c.A0 = c.S2;
                        c.A3 = 0;
                        // S3 holds the address 2147745792 - 14404, and the word read from it is
                        // the dispatch target. The call gets A0 = S2, A1 = the sign-extended
                        // offset 6 (kept in S0), A2 = SP + 32 and A3 = 0, and its result is read
                        // back from SP + 32.
                        c.S3 = 2147745792;
                        c.S3 = c.S3 - 14404;
                        c.S0 = (uint) (short) ps.ReadU16(c.S1 + 6);
                        c.V0 = ps.ReadU32(c.S3);
                        c.A1 = c.S0;
                        c.RA = 2149380464;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // Bit 0 of the word at SP + 32 after the call zeroes offset 8.
                        c.V0 = ps.ReadU32(c.SP + 32);
                        c.V0 = c.V0 & 1;
                        if (c.V0 != 0)
                        {
                            ps.WriteU32(c.S1 + 8, 0);
                        }
                        c.V0 = ps.ReadU32(c.S1 + 12);
                        // Only while offset 12 is negative is a second call made through the same
                        // word, with A1 = S0 - 16. Bit 0 of its result at SP + 32 zeroes offset
                        // 12.
                        if (((int) c.V0) >= 0)
                        {
                            c.A0 = c.S2;
                        }
                        else
                        {
                            c.A0 = c.S2;
                            c.A1 = c.S0 - 16;
                            c.A2 = c.SP + 32;
                            c.V0 = ps.ReadU32(c.S3);
                            c.A3 = 0;
                            c.RA = 2149380528;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V0 = ps.ReadU32(c.SP + 32);
                            c.V0 = c.V0 & 1;
                            if (c.V0 != 0)
                            {
                                ps.WriteU32(c.S1 + 12, 0);
                            }
                        }
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 11132;
                        c.RA = 2149380568;
                        // A set low bit here ends the state: offset 46 is cleared, so the next
                        // entry into this case repeats the first-pass block, and offset 44 becomes
                        // 2.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149302012);
                        c.V0 = c.V0 & 1;
                        if (c.V0 != 0)
                        {
                            c.V0 = 2;
                            ps.WriteU16(c.S1 + 46, (ushort) 0);
                            ps.WriteU16(c.S1 + 44, (ushort) c.V0);
                        }
                        else
                        {
                            c.V0 = 2;
                            // Offset 86 follows offset 12: below -4095 gives 7, -4095 to 4096
                            // gives 8, and 4097 or more gives 9. For example, -163840 leaves 7, 0
                            // gives 8, and 8192 writes 8 and then 9.
                            c.V0 = ps.ReadU32(c.S1 + 12);
                            if (((int) c.V0) >= 0)
                            {
                                // For a non-negative value this compare is always 0, so the branch
                                // that writes 8 is taken.
                                c.V0 = (uint) ((((int) c.V0) < -4095) ? 1 : 0);
                            }
                            else
                            {
                                c.V0 = (uint) ((((int) c.V0) < -4095) ? 1 : 0);
                                c.V0 = 7;
                                ps.WriteU16(c.S1 + 86, (ushort) c.V0);
                                c.V0 = ps.ReadU32(c.S1 + 12);
                                c.V0 = (uint) ((((int) c.V0) < -4095) ? 1 : 0);
                            }
                            if (c.V0 != 0)
                            {
                                c.V0 = 8;
                            }
                            else
                            {
                                c.V0 = 8;
                                // Sound 1736 plays only when byte 132 is zero, and the byte is
                                // then set to 1. So the sound plays at most once between clears of
                                // byte 132.
                                c.V1 = ps.ReadU8(c.S1 + 132);
                                if (c.V1 != 0)
                                {
                                    ps.WriteU16(c.S1 + 86, (ushort) c.V0);
                                }
                                else
                                {
                                    ps.WriteU16(c.S1 + 86, (ushort) c.V0);
                                    c.A0 = 1736;
                                    c.RA = 2149380660;
                                    PlaySfxPositional_are(c, m);
                                    c.V0 = 1;
                                    ps.WriteU8(c.S1 + 132, (byte) c.V0);
                                }
                            }
                            c.V0 = ps.ReadU32(c.S1 + 12);
                            c.V0 = (uint) ((((int) c.V0) < 4097) ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = 9;
                            }
                            else
                            {
                                c.V0 = 9;
                                ps.WriteU16(c.S1 + 86, (ushort) c.V0);
                            }
                        }
                        break;

                    case 2149380696:
                        // Plays sound 1738 and then makes six attempts to obtain a record from the
                        // range given by 2148007936 - 10152 and that address + 6016. S3 counts 0
                        // to 5, and S2 steps by 8 through a table of word pairs.
                        c.A0 = 1738;
                        c.RA = 2149380704;
                        PlaySfxPositional_are(c, m);
                        c.S3 = 0;
                        c.S4 = 2148007936;
                        c.S4 = c.S4 - 10152;
                        c.S2 = 0;
                        while (true)
                        {
                            // Poll runs once at the start of each of the six passes.
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A0 = c.S4;
                            c.A1 = c.S4 + 6016;
                            c.RA = 2149380732;
                            AllocEntity_are(c, m);
                            c.S0 = c.V0;
                            // A zero result skips seeding for that pass only; the loop still makes
                            // all six passes.
                            if (c.S0 != 0)
                            {
                                c.A0 = c.S0;
                                c.RA = 2149380752;
                                DestroyEntity_are(c, m);
                                c.A0 = 64;
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 2149380768;
                                MakeEntityFromId_are(c, m);
                                // Sets the top two bits (3221225472 is 0xC0000000) of the word at
                                // offset 52 in the new record. The new record also gets offset 86
                                // = 10 + pass index, so the six records get 10 to 15.
                                c.V0 = ps.ReadU32(c.S0 + 52);
                                c.V1 = 3221225472;
                                c.V0 = c.V0 | c.V1;
                                ps.WriteU32(c.S0 + 52, c.V0);
                                c.V1 = ps.ReadU16(c.S1 + 20);
                                c.V0 = c.S3 + 10;
                                ps.WriteU16(c.S0 + 86, (ushort) c.V0);
                                ps.WriteU16(c.S0 + 20, (ushort) c.V1);
                                // Offset 8 of the new record comes from the first word of pair S2
                                // at 2149056512 + 11156, negated when this record's offset 20 is
                                // zero. Offset 12 comes from the second word, at + 11160. For pass
                                // 2, S2 = 16, so the words at + 11172 and + 11176 are used.
                                c.V0 = ps.ReadU16(c.S1 + 20);
                                if (c.V0 != 0)
                                {
                                    c.At = 2149056512;
                                    c.At = c.At + c.S2;
                                    c.V0 = ps.ReadU32(c.At + 11156);
                                    ps.WriteU32(c.S0 + 8, c.V0);
                                }
                                else
                                {
                                    c.At = 2149056512;
                                    c.At = c.At + c.S2;
                                    c.V0 = ps.ReadU32(c.At + 11156);
                                    c.V0 = 0 - c.V0;
                                    ps.WriteU32(c.S0 + 8, c.V0);
                                }
                                c.At = 2149056512;
                                c.At = c.At + c.S2;
                                c.V1 = ps.ReadU32(c.At + 11160);
                                c.V0 = 9;
                                ps.WriteU16(c.S0 + 44, (ushort) c.V0);
                                ps.WriteU32(c.S0 + 12, c.V1);
                            }
                            c.S3 = c.S3 + 1;
                            // The compare runs after S3 is incremented, so S3 reaches 6 and the
                            // loop ends after passes 0 to 5.
                            c.V0 = (uint) ((((int) c.S3) < 6) ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                break;
                            }
                            c.S2 = c.S2 + 8;
                        }
                        c.S2 = c.S2 + 8;
                        // S0 still holds the last pass's result. So only the sixth new record, if
                        // it was obtained, gets bit 4 in its byte at offset 25.
                        if (c.S0 != 0)
                        {
                            c.V0 = ps.ReadU8(c.S0 + 25);
                            c.V0 = c.V0 | 4;
                            ps.WriteU8(c.S0 + 25, (byte) c.V0);
                        }
                        c.A0 = 2148007936;
                        c.A0 = c.A0 - 10152;
                        c.A1 = c.A0 + 6016;
                        c.RA = 2149380940;
                        // One more record is requested from the same range. When one is obtained,
                        // CreateEntityFromEntity_are builds it with 2 and its offset 48 is set to
                        // 1. A failed request skips only that record.
                        AllocEntity_are(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0)
                        {
                            c.V0 = 134217728;
                        }
                        else
                        {
                            c.V0 = 134217728;
                            c.A0 = c.S0;
                            c.RA = 2149380960;
                            DestroyEntity_are(c, m);
                            c.A0 = 2;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 2149380976;
                            CreateEntityFromEntity_are(c, m);
                            c.V0 = 1;
                            ps.WriteU16(c.S0 + 48, (ushort) c.V0);
                            c.V0 = 134217728;
                        }
                        // Whatever the allocation result, this record gets word 52 = 134217728
                        // (0x08000000), halfword 124 = 16, halfword 62 = 32767, halfword 38 = 66,
                        // offset 8 = 0, byte 25 = 0, offset 44 = 0 and word 40 = 2149384192 -
                        // 2356.
                        ps.WriteU32(c.S1 + 52, c.V0);
                        c.V0 = 16;
                        ps.WriteU16(c.S1 + 124, (ushort) c.V0);
                        c.V0 = 32767;
                        ps.WriteU16(c.S1 + 62, (ushort) c.V0);
                        c.V0 = 66;
                        ps.WriteU16(c.S1 + 38, (ushort) c.V0);
                        c.V0 = 2149384192;
                        c.V0 = c.V0 - 2356;
                        ps.WriteU32(c.S1 + 8, 0);
                        ps.WriteU8(c.S1 + 25, (byte) 0);
                        ps.WriteU16(c.S1 + 44, (ushort) 0);
                        ps.WriteU32(c.S1 + 40, c.V0);
                        break;

                    case 2149381044:
                        c.RA = 2149381052;
                        // Each call runs MoveEntity_are, then adds 256 to halfword 30, which wraps
                        // within 16 bits, and 16384 to offset 12. Starting from -131072, offset 12
                        // reaches 0 after 8 calls.
                        MoveEntity_are(c, m);
                        c.V0 = ps.ReadU16(c.S1 + 30);
                        c.V1 = ps.ReadU32(c.S1 + 12);
                        c.V0 = c.V0 + 256;
                        c.V1 = c.V1 + 16384;
                        ps.WriteU16(c.S1 + 30, (ushort) c.V0);
                        ps.WriteU32(c.S1 + 12, c.V1);
                        break;

                    case 2149381080:
                        // Tests bits 128 and 32 of the halfword at 2148073472 + 29840, and each
                        // bit acts only when it changes. Offset 48 or offset 46 records that its
                        // bit was seen set. Offset 86 therefore moves by one on the first call
                        // with the bit set, and not again until a call sees the bit clear.
                        c.V0 = 2148073472;
                        c.V0 = ps.ReadU16(c.V0 + 29840);
                        c.V0 = c.V0 & 128;
                        if (c.V0 != 0)
                        {
                            // With bit 128 set and offset 48 already nonzero, the case ends at
                            // once. That also skips the bit 32 test for this call.
                            c.V0 = ps.ReadU16(c.S1 + 48);
                            if (c.V0 != 0)
                            {
                                break;
                            }
                            // Example: with offset 86 at 5 and offset 48 at 0, this gives offset
                            // 86 = 6 and offset 48 = 1.
                            c.V0 = ps.ReadU16(c.S1 + 86);
                            c.V1 = ps.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 + 1;
                            c.V1 = c.V1 | 1;
                            ps.WriteU16(c.S1 + 86, (ushort) c.V0);
                            ps.WriteU16(c.S1 + 48, (ushort) c.V1);
                        }
                        else
                        {
                            ps.WriteU16(c.S1 + 48, (ushort) 0);
                        }
                        c.V0 = 2148073472;
                        c.V0 = ps.ReadU16(c.V0 + 29840);
                        c.V0 = c.V0 & 32;
                        if (c.V0 != 0)
                        {
                            // Bit 32 mirrors the block above, using offset 46 and a decrement of
                            // offset 86.
                            c.V0 = ps.ReadU16(c.S1 + 46);
                            if (c.V0 == 0)
                            {
                                c.V0 = ps.ReadU16(c.S1 + 86);
                                c.V1 = ps.ReadU16(c.S1 + 46);
                                c.V0 = c.V0 - 1;
                                c.V1 = c.V1 | 1;
                                ps.WriteU16(c.S1 + 86, (ushort) c.V0);
                                ps.WriteU16(c.S1 + 46, (ushort) c.V1);
                            }
                        }
                        else
                        {
                            ps.WriteU16(c.S1 + 46, (ushort) 0);
                        }
                        break;

                    case 2149381988:
                        // This case and the following ones, through 2149382508, work on the
                        // address in S0 rather than S1, and they end with frame = 1.
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 3120;
                        c.RA = 2149382004;
                        InitializeEntity_are(c, m);
                        // Offset 86 is set to 16 either way. A clear low bit of offset 48 sets
                        // offset 44 to 1. A set bit also sets offset 20 = 1, offset 8 = 320 and
                        // offset 12 = 160, and sets offset 44 to 2.
                        c.V0 = ps.ReadU16(c.S0 + 48);
                        c.V1 = 16;
                        c.V0 = c.V0 & 1;
                        if (c.V0 == 0)
                        {
                            ps.WriteU16(c.S0 + 86, (ushort) c.V1);
                            c.V0 = 1;
                        }
                        else
                        {
                            ps.WriteU16(c.S0 + 86, (ushort) c.V1);
                            c.V0 = 1;
                            ps.WriteU16(c.S0 + 20, (ushort) c.V0);
                            c.V0 = 320;
                            ps.WriteU32(c.S0 + 8, c.V0);
                            c.V0 = 160;
                            ps.WriteU32(c.S0 + 12, c.V0);
                            c.V0 = 2;
                        }
                        ps.WriteU16(c.S0 + 44, (ushort) c.V0);
                        // A nonzero signed halfword at offset 124 overrides the choice above with
                        // offset 44 = 3.
                        c.V0 = (uint) (short) ps.ReadU16(c.S0 + 124);
                        if (c.V0 == 0)
                        {
                            c.V0 = 3;
                        }
                        else
                        {
                            c.V0 = 3;
                            ps.WriteU16(c.S0 + 44, (ushort) c.V0);
                        }
                        frame = 1;
                        break;

                    case 2149382076:
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 11260;
                        c.A1 = c.S0;
                        c.RA = 2149382092;
                        AnimateEntity_are(c, m);
                        c.RA = 2149382100;
                        UpdateFacingDirection_are(c, m);
                        c.RA = 2149382108;
                        GetDistanceToPlayerX_are(c, m);
                        // Offset 44 becomes 3 only when the signed X distance is below 96 and the
                        // signed Y distance is below 64. Otherwise the case repeats on the next
                        // call.
                        c.V0 = (uint) ((((int) c.V0) < 96) ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.RA = 2149382128;
                            GetDistanceToPlayerY_are(c, m);
                            c.V0 = (uint) ((((int) c.V0) < 64) ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = 3;
                            }
                            else
                            {
                                c.V0 = 3;
                                ps.WriteU16(c.S0 + 44, (ushort) c.V0);
                            }
                        }
                        frame = 1;
                        break;

                    case 2149382148:
                        // Halfword 36 is cleared before MoveEntity_are runs.
                        ps.WriteU16(c.S0 + 36, (ushort) 0);
                        c.RA = 2149382156;
                        MoveEntity_are(c, m);
                        frame = 1;
                        break;

                    case 2149382164:
                    {
                        // Picks an index from 0 to 4 in A0, which selects a word from each of two
                        // tables and a sound. A halfword at offset 68 of 1, 2 or 3 forces index 2
                        // without drawing from Random_are.
                        c.RA = 2149382172;
                        UpdateFacingDirection_are(c, m);
                        c.V0 = ps.ReadU16(c.S0 + 68);
                        bool useMoveTwo = c.V0 != 0;
                        c.V0 = (uint) ((c.V0 < 4) ? 1 : 0);
                        useMoveTwo = useMoveTwo && c.V0 != 0;
                        if (!useMoveTwo)
                        {
                            c.RA = 2149382212;
                            Random_are(c, m);
                            // S1 is reassigned here to a random value from 0 to 7, while the
                            // record address stays in S0. The distance compares below are
                            // unsigned, so a negative distance counts as far.
                            c.S1 = c.V0 & 7;
                            c.RA = 2149382220;
                            GetDistanceToPlayerX_are(c, m);
                            c.A1 = c.V0;
                            c.V0 = (uint) ((c.A1 < 80) ? 1 : 0);
                            // For a distance under 80: random 0 or 1 gives index 3, 2 gives 2, 3
                            // gives 1, and 4 to 7 give 0.
                            if (c.V0 != 0)
                            {
                                c.V1 = c.S1 & 255;
                                c.V0 = 2;
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = (uint) ((((int) c.V1) < 3) ? 1 : 0);
                                    useMoveTwo = true;
                                }
                                else
                                {
                                    c.V0 = (uint) ((((int) c.V1) < 3) ? 1 : 0);
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = 3;
                                        c.A0 = 0;
                                        // V1 can only be 0 or 1 at this point, so this test always
                                        // picks 3.
                                        if (((int) c.V1) >= 0)
                                        {
                                            c.A0 = 3;
                                        }
                                    }
                                    else
                                    {
                                        c.V0 = 3;
                                        c.A0 = 1;
                                        if (c.V1 != c.V0)
                                        {
                                            c.A0 = 0;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                c.V1 = c.S1 & 255;
                                // At 128 or more the index is 4. From 80 to 127: random 1 gives 2,
                                // 0 gives 3, 2 gives 0, and 3 to 7 use the facing comparison
                                // below.
                                c.V0 = (uint) ((c.A1 < 128) ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = 1;
                                    c.A0 = 4;
                                }
                                else
                                {
                                    c.V0 = 1;
                                    if (c.V1 == c.V0)
                                    {
                                        c.V0 = (uint) ((((int) c.V1) < 2) ? 1 : 0);
                                        useMoveTwo = true;
                                    }
                                    else
                                    {
                                        bool compareFacing;
                                        c.V0 = (uint) ((((int) c.V1) < 2) ? 1 : 0);
                                        if (c.V0 != 0)
                                        {
                                            c.A0 = 3;
                                            compareFacing = c.V1 != 0;
                                        }
                                        else
                                        {
                                            c.V0 = 2;
                                            c.A0 = 0;
                                            compareFacing = c.V1 != c.V0;
                                        }
                                        if (compareFacing)
                                        {
                                            // The index becomes 1 when offset 20 of the record
                                            // equals the halfword at 2147942400 + 13292, and 0
                                            // when they differ.
                                            c.V0 = ps.ReadU16(c.S0 + 20);
                                            c.V1 = 2147942400;
                                            c.V1 = ps.ReadU16(c.V1 + 13292);
                                            c.V0 = c.V0 ^ c.V1;
                                            c.V0 = (uint) ((c.V0 < 1) ? 1 : 0);
                                            c.A0 = c.V0;
                                        }
                                    }
                                }
                            }
                        }
                        // Poll runs only on this path, before index 2 is set.
                        if (useMoveTwo)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A0 = 2;
                        }
                        // Offset 8 gets the word at 2149056512 + 11220 + 4 * index, negated when
                        // offset 20 is nonzero, and offset 12 gets the word at + 11240 + 4 *
                        // index. Example: distance 100, random 5 and matching facing give index 1,
                        // the words at + 11224 and + 11244, and sound 1728.
                        c.V0 = c.A0 << 2;
                        c.V1 = ps.ReadU16(c.S0 + 20);
                        c.At = 2149056512;
                        c.At = c.At + c.V0;
                        c.A1 = ps.ReadU32(c.At + 11220);
                        if (c.V1 == 0)
                        {
                            c.V0 = 0 - c.A1;
                            ps.WriteU32(c.S0 + 8, c.A1);
                        }
                        else
                        {
                            c.V0 = 0 - c.A1;
                            ps.WriteU32(c.S0 + 8, c.V0);
                        }
                        c.V1 = c.A0 & 255;
                        c.V0 = c.V1 << 2;
                        c.At = 2149056512;
                        c.At = c.At + c.V0;
                        c.V0 = ps.ReadU32(c.At + 11240);
                        ps.WriteU32(c.S0 + 12, c.V0);
                        c.V0 = 1;
                        // Index 1 plays sound 1728, indexes 0 and 2 play 1729, and indexes 3 and 4
                        // play no sound. Offset 44 then goes up by one in every case.
                        bool playSound;
                        if (c.V1 == c.V0)
                        {
                            c.A0 = 1728;
                            playSound = true;
                        }
                        else
                        {
                            c.A0 = 1728;
                            c.A0 = 1729;
                            if (c.V1 == 0)
                            {
                                playSound = true;
                            }
                            else
                            {
                                c.V0 = 2;
                                playSound = c.V1 == c.V0;
                            }
                        }
                        if (playSound)
                        {
                            c.RA = 2149382488;
                            PlaySfxPositional_are(c, m);
                        }
                        c.V0 = ps.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 1;
                        ps.WriteU16(c.S0 + 44, (ushort) c.V0);
                        frame = 1;
                        break;
                    }

                    case 2149382508:
                        // Offset 86 depends on offset 12. Adding 16383 and comparing unsigned
                        // below 32767 accepts -16383 to 16383 and gives 19; larger values give 18
                        // and smaller ones give 20. For -16384 the sum wraps to 4294967295 and
                        // fails the test, so 20 is written.
                        c.V1 = ps.ReadU32(c.S0 + 12);
                        c.V0 = c.V1 + 16383;
                        c.V0 = (uint) ((c.V0 < 32767) ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.A0 = 19;
                        }
                        else if (((int) c.V1) >= 0)
                        {
                            c.A0 = 18;
                        }
                        else
                        {
                            c.A0 = 18;
                            c.A0 = 20;
                        }
                        ps.WriteU16(c.S0 + 86, (ushort) c.A0);
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 11272;
                        c.RA = 2149382572;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149302012);
                        // A set low bit sets offset 44 to 3. The two collision checks after it run
                        // on every call of this case.
                        c.V0 = c.V0 & 1;
                        if (c.V0 == 0)
                        {
                            c.V0 = 3;
                        }
                        else
                        {
                            c.V0 = 3;
                            ps.WriteU16(c.S0 + 44, (ushort) c.V0);
                        }
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 11288;
                        c.A1 = 3;
                        c.RA = 2149382604;
                        CheckFieldCollisionY_are(c, m);
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 11300;
                        c.A1 = 2;
                        c.RA = 2149382620;
                        CheckFieldCollision_are(c, m);
                        frame = 1;
                        break;

                    case 2149382964:
                        // Initialises with the data at 2149056512 + 3132. When offset 48 is zero,
                        // only the bytes at 124, 128 and 132 are set, to 80, 0 and 0.
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 3132;
                        c.RA = 2149382980;
                        InitializeEntity_are(c, m);
                        c.V0 = ps.ReadU16(c.S1 + 48);
                        if (c.V0 == 0)
                        {
                            c.A1 = 1073676288;
                        }
                        else
                        {
                            // With offset 48 nonzero, offset 22 grows by offset 48. Word 52 is
                            // ANDed with 0x3FFFF3FF, which clears its top two bits and bits 10 and
                            // 11.
                            c.A1 = 1073676288;
                            c.A1 = c.A1 | 62463;
                            c.V0 = ps.ReadU16(c.S1 + 22);
                            c.A0 = ps.ReadU16(c.S1 + 48);
                            c.V1 = ps.ReadU32(c.S1 + 52);
                            c.V0 = c.V0 + c.A0;
                            c.V1 = c.V1 & c.A1;
                            ps.WriteU16(c.S1 + 22, (ushort) c.V0);
                            ps.WriteU32(c.S1 + 52, c.V1);
                            // The value stored at offset 156 is the signed halfword at 2147942400
                            // + 12430 plus the signed halfword at offset 2. Case 2149383848 later
                            // measures distance against it.
                            c.V0 = 2147942400;
                            c.V0 = (uint) (short) ps.ReadU16(c.V0 + 12430);
                            c.A0 = (uint) (short) ps.ReadU16(c.S1 + 2);
                            c.V1 = ps.ReadU16(c.S1 + 48);
                            c.A1 = 2149056512;
                            c.A1 = ps.ReadU32(c.A1 + 11308);
                            c.V0 = c.V0 + c.A0;
                            // If any bit of offset 48 is already set in the word at 2149056512 +
                            // 11308, the record goes to DestroyEntity_are. The case then ends
                            // without setting bytes 124, 128 and 132. Case 2149384180 ORs offset
                            // 48 into that same word.
                            c.V1 = c.V1 & c.A1;
                            if (c.V1 != 0)
                            {
                                ps.WriteU32(c.S1 + 156, c.V0);
                                c.A0 = c.S1;
                                c.RA = 2149384540;
                                DestroyEntity_are(c, m);
                                frame = 2;
                                break;
                            }
                            ps.WriteU32(c.S1 + 156, c.V0);
                        }
                        c.V0 = 80;
                        ps.WriteU8(c.S1 + 124, (byte) c.V0);
                        ps.WriteU8(c.S1 + 128, (byte) 0);
                        ps.WriteU8(c.S1 + 132, (byte) 0);
                        frame = 2;
                        break;

                    case 2149383088:
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 11516;
                        c.RA = 2149383104;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149302012);
                        // Unlike most cases, this tests the whole V0 rather than its low bit.
                        // Offset 44 goes up by one, and when offset 48 is nonzero, SetStep_are is
                        // also called with 6.
                        if (c.V0 != 0)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 44);
                            c.V1 = ps.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 + 1;
                            ps.WriteU16(c.S1 + 44, (ushort) c.V0);
                            if (c.V1 != 0)
                            {
                                c.A0 = 6;
                                c.RA = 2149383568;
                                SetStep_are(c, m);
                            }
                        }
                        frame = 2;
                        break;

                    case 2149383132:
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 11312;
                        c.A1 = c.S1;
                        c.RA = 2149383148;
                        AnimateEntity_are(c, m);
                        // When AnimateEntity_are returns zero, offset 20 is refreshed from
                        // GetSideToPlayer_are. The byte at 128 copies offset 20's low byte and
                        // sets the sign of offset 8: nonzero gives 32768, zero gives -32768.
                        if (c.V0 == 0)
                        {
                            c.RA = 2149383164;
                            GetSideToPlayer_are(c, m);
                            c.V0 = c.V0 & 1;
                            c.V0 = c.V0 ^ 1;
                            ps.WriteU16(c.S1 + 20, (ushort) c.V0);
                        }
                        c.V0 = ps.ReadU8(c.S1 + 20);
                        ps.WriteU8(c.S1 + 128, (byte) c.V0);
                        c.V0 = ps.ReadU8(c.S1 + 128);
                        if (c.V0 != 0)
                        {
                            c.V0 = 32768;
                        }
                        else
                        {
                            c.V0 = 32768;
                            c.V0 = 4294934528;
                        }
                        ps.WriteU32(c.S1 + 8, c.V0);
                        c.RA = 2149383216;
                        GetDistanceToPlayerX_are(c, m);
                        // A signed X distance below 76 sets offset 44 to 3.
                        // BoneScimitarAttackCheck_are runs in both outcomes.
                        c.V0 = (uint) ((((int) c.V0) < 76) ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = 3;
                        }
                        else
                        {
                            c.V0 = 3;
                            ps.WriteU16(c.S1 + 44, (ushort) c.V0);
                        }
                        c.RA = 2149383348;
                        BoneScimitarAttackCheck_are(c, m);
                        frame = 2;
                        break;

                    case 2149383236:
                        // Works like the previous case with three differences. It uses the
                        // animation data at + 11328. The byte at 128 is offset 20 XOR 1, which
                        // reverses the sign of offset 8. And a distance of 93 or more sets offset
                        // 44 to 2.
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 11328;
                        c.A1 = c.S1;
                        c.RA = 2149383252;
                        AnimateEntity_are(c, m);
                        if (c.V0 == 0)
                        {
                            c.RA = 2149383268;
                            GetSideToPlayer_are(c, m);
                            c.V0 = c.V0 & 1;
                            c.V0 = c.V0 ^ 1;
                            ps.WriteU16(c.S1 + 20, (ushort) c.V0);
                        }
                        c.V0 = ps.ReadU8(c.S1 + 20);
                        c.V0 = c.V0 ^ 1;
                        ps.WriteU8(c.S1 + 128, (byte) c.V0);
                        c.V0 = ps.ReadU8(c.S1 + 128);
                        if (c.V0 != 0)
                        {
                            c.V0 = 32768;
                        }
                        else
                        {
                            c.V0 = 32768;
                            c.V0 = 4294934528;
                        }
                        ps.WriteU32(c.S1 + 8, c.V0);
                        c.RA = 2149383324;
                        GetDistanceToPlayerX_are(c, m);
                        c.V0 = (uint) ((((int) c.V0) < 93) ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = 2;
                        }
                        else
                        {
                            c.V0 = 2;
                            ps.WriteU16(c.S1 + 44, (ushort) c.V0);
                        }
                        c.RA = 2149383348;
                        BoneScimitarAttackCheck_are(c, m);
                        frame = 2;
                        break;

                    case 2149383356:
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 11344;
                        c.A1 = c.S1;
                        c.RA = 2149383372;
                        AnimateEntity_are(c, m);
                        // The result of AnimateEntity_are is kept in S0. When its low byte is
                        // zero, the block further down ends this state.
                        c.S0 = c.V0;
                        // If the signed offset 86 equals 12, bytes 70 and 71 get 20 and 17, and
                        // halfwords 16 and 18 get -11 and -14. Any other value gives 8 and 18,
                        // plus -1 (4294967295, stored as 0xFFFF) and 0.
                        c.V1 = (uint) (short) ps.ReadU16(c.S1 + 86);
                        c.V0 = 12;
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 8;
                            ps.WriteU8(c.S1 + 70, (byte) c.V0);
                            c.V0 = 18;
                            ps.WriteU8(c.S1 + 71, (byte) c.V0);
                            c.V0 = 4294967295;
                            ps.WriteU16(c.S1 + 16, (ushort) c.V0);
                            ps.WriteU16(c.S1 + 18, (ushort) 0);
                        }
                        else
                        {
                            c.V0 = 8;
                            c.V0 = 20;
                            ps.WriteU8(c.S1 + 70, (byte) c.V0);
                            c.V0 = 17;
                            ps.WriteU8(c.S1 + 71, (byte) c.V0);
                            c.V0 = 4294967285;
                            ps.WriteU16(c.S1 + 16, (ushort) c.V0);
                            c.V0 = 4294967282;
                            ps.WriteU16(c.S1 + 18, (ushort) c.V0);
                        }
                        // Sound 1645 plays when the whole word at offset 80 equals 7.
                        c.V1 = ps.ReadU32(c.S1 + 80);
                        c.V0 = 7;
                        if (c.V1 != c.V0)
                        {
                            c.V0 = c.S0 & 255;
                        }
                        else
                        {
                            c.V0 = c.S0 & 255;
                            c.A0 = 1645;
                            c.RA = 2149383476;
                            PlaySfxPositional_are(c, m);
                            c.V0 = c.S0 & 255;
                        }
                        // After SetStep_are(3), byte 132 is incremented. A byte is then read into
                        // byte 124 from the table at 2149056512 + 11508, using row offset 48 & 1
                        // of four bytes and column byte 132 & 3. Example: offset 48 = 1 and byte
                        // 132 going from 2 to 3 reads + 11515.
                        if (c.V0 == 0)
                        {
                            c.A0 = 3;
                            c.RA = 2149383496;
                            SetStep_are(c, m);
                            c.A0 = 2149056512;
                            c.A0 = c.A0 + 11508;
                            c.V1 = ps.ReadU8(c.S1 + 132);
                            c.V0 = ps.ReadU16(c.S1 + 48);
                            c.V1 = c.V1 + 1;
                            c.V0 = c.V0 & 1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A0;
                            ps.WriteU8(c.S1 + 132, (byte) c.V1);
                            c.V1 = c.V1 & 3;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = ps.ReadU8(c.V0);
                            c.V1 = ps.ReadU16(c.S1 + 48);
                            ps.WriteU8(c.S1 + 124, (byte) c.V0);
                            // With offset 48 nonzero, SetStep_are is called again with 6 after the
                            // call with 3.
                            if (c.V1 != 0)
                            {
                                c.A0 = 6;
                                c.RA = 2149383568;
                                SetStep_are(c, m);
                            }
                        }
                        frame = 2;
                        break;

                    case 2149383576:
                        // Offset 46 acts as a sub-state. At 0, the block animates and, when the
                        // low bit of the result is clear, sets speeds and moves to 1. At 1, it
                        // waits on the dispatched call and moves to 2. At 2, it animates and calls
                        // SetStep_are(3) when that returns zero. Larger values do nothing here.
                        c.V1 = ps.ReadU16(c.S1 + 46);
                        c.V0 = 1;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = (uint) ((((int) c.V1) < 2) ? 1 : 0);
                            // The dispatched call is tested as a whole, and a nonzero result
                            // increments offset 46. CheckFieldCollision_are runs every time
                            // sub-state 1 is handled.
                            c.A0 = 2149056512;
                            c.A0 = c.A0 + 11516;
                            c.RA = 2149383760;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149302012);
                            if (c.V0 != 0)
                            {
                                c.V0 = ps.ReadU16(c.S1 + 46);
                                c.V0 = c.V0 + 1;
                                ps.WriteU16(c.S1 + 46, (ushort) c.V0);
                            }
                            c.A0 = 2149056512;
                            c.A0 = c.A0 + 11540;
                            c.A1 = 2;
                            c.RA = 2149383800;
                            CheckFieldCollision_are(c, m);
                        }
                        else
                        {
                            c.V0 = (uint) ((((int) c.V1) < 2) ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                if (c.V1 == 0)
                                {
                                    c.A0 = 2149056512;
                                    c.A0 = c.A0 + 11372;
                                    c.A1 = c.S1;
                                    c.RA = 2149383652;
                                    AnimateEntity_are(c, m);
                                    c.V0 = c.V0 & 1;
                                    if (c.V0 == 0)
                                    {
                                        // Byte 128 is flipped when Random_are & 3 is 0, one of
                                        // four patterns, before offset 8 is chosen: nonzero gives
                                        // 131072, zero gives -131072. Offset 12 becomes 4294770688
                                        // (-98304), and halfwords 80 and 82 are cleared.
                                        c.S0 = ps.ReadU8(c.S1 + 128);
                                        c.RA = 2149383676;
                                        Random_are(c, m);
                                        c.V0 = c.V0 & 3;
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = c.S0 & 255;
                                        }
                                        else
                                        {
                                            c.V0 = c.S0 & 255;
                                            c.S0 = c.S0 ^ 1;
                                            c.V0 = c.S0 & 255;
                                        }
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = 131072;
                                        }
                                        else
                                        {
                                            c.V0 = 131072;
                                            c.V0 = 4294836224;
                                        }
                                        ps.WriteU32(c.S1 + 8, c.V0);
                                        c.V1 = ps.ReadU16(c.S1 + 46);
                                        c.V0 = 4294770688;
                                        ps.WriteU32(c.S1 + 12, c.V0);
                                        ps.WriteU16(c.S1 + 80, (ushort) 0);
                                        ps.WriteU16(c.S1 + 82, (ushort) 0);
                                        c.V1 = c.V1 + 1;
                                        ps.WriteU16(c.S1 + 46, (ushort) c.V1);
                                    }
                                }
                            }
                            else
                            {
                                c.V0 = 2;
                                if (c.V1 == c.V0)
                                {
                                    c.A0 = 2149056512;
                                    c.A0 = c.A0 + 11384;
                                    c.A1 = c.S1;
                                    c.RA = 2149383824;
                                    AnimateEntity_are(c, m);
                                    if (c.V0 == 0)
                                    {
                                        c.A0 = 3;
                                        c.RA = 2149383840;
                                        SetStep_are(c, m);
                                    }
                                }
                            }
                        }
                        frame = 2;
                        break;

                    case 2149383848:
                        c.RA = 2149383856;
                        // Faces the player, then picks the animation data. It uses + 11312 when
                        // the sign bit of offset 8 differs from offset 20, and + 11328 when they
                        // agree.
                        GetSideToPlayer_are(c, m);
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 11532;
                        c.V0 = c.V0 & 1;
                        c.V0 = c.V0 ^ 1;
                        ps.WriteU16(c.S1 + 20, (ushort) c.V0);
                        c.RA = 2149383880;
                        UnkCollisionFunc2_are(c, m);
                        c.V0 = ps.ReadU32(c.S1 + 8);
                        c.V1 = ps.ReadU16(c.S1 + 20);
                        // The unsigned shift leaves 1 for a negative offset 8 and 0 otherwise.
                        // Since offset 20 was just set to 0 or 1, the XOR is nonzero exactly when
                        // they differ.
                        c.V0 = c.V0 >> 31;
                        c.V0 = c.V0 ^ c.V1;
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 11328;
                        if (c.V0 != 0)
                        {
                            c.A0 = 2149056512;
                            c.A0 = c.A0 + 11312;
                        }
                        c.A1 = c.S1;
                        c.RA = 2149383928;
                        AnimateEntity_are(c, m);
                        // Offset 46 picks the direction: 0 sets offset 8 to 32768, and 1 sets it
                        // to -32768. The direction flips once the 16-bit signed difference between
                        // (the halfword at 2147942400 + 12430 plus offset 2) and the halfword at
                        // offset 156 passes 32 either way. Example: offset 156 holding 500 and a
                        // sum of 533 give 33, so offset 46 becomes 1.
                        c.V1 = ps.ReadU16(c.S1 + 46);
                        if (c.V1 == 0)
                        {
                            c.V0 = 1;
                            c.V0 = 32768;
                            ps.WriteU32(c.S1 + 8, c.V0);
                            c.V0 = 2147942400;
                            c.V0 = ps.ReadU16(c.V0 + 12430);
                            c.V1 = ps.ReadU16(c.S1 + 2);
                            c.A0 = ps.ReadU16(c.S1 + 156);
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 - c.A0;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint) (((int) c.V0) >> 16);
                            c.V0 = (uint) ((((int) c.V0) < 33) ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = ps.ReadU16(c.S1 + 46);
                                c.V0 = c.V0 + 1;
                                ps.WriteU16(c.S1 + 46, (ushort) c.V0);
                            }
                        }
                        else
                        {
                            c.V0 = 1;
                            if (c.V1 == c.V0)
                            {
                                c.V0 = 4294934528;
                                ps.WriteU32(c.S1 + 8, c.V0);
                                c.V0 = 2147942400;
                                c.V0 = ps.ReadU16(c.V0 + 12430);
                                c.V1 = ps.ReadU16(c.S1 + 2);
                                c.A0 = ps.ReadU16(c.S1 + 156);
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 - c.A0;
                                c.V0 = c.V0 << 16;
                                c.V0 = (uint) (((int) c.V0) >> 16);
                                c.V0 = (uint) ((((int) c.V0) < -32) ? 1 : 0);
                                if (c.V0 != 0)
                                {
                                    c.V0 = ps.ReadU16(c.S1 + 46);
                                    c.V0 = c.V0 - 1;
                                    ps.WriteU16(c.S1 + 46, (ushort) c.V0);
                                }
                            }
                            else
                            {
                                // Other values of offset 46 leave offset 8 unchanged.
                                c.V0 = 4294934528;
                            }
                        }
                        // Byte 124 counts down by one per call, and the proximity check runs only
                        // when it is zero. After it is set to 80 in case 2149382964, it takes 80
                        // calls to reach zero. An X distance below 48 and a Y distance below 32
                        // then call SetStep_are(4).
                        c.V0 = ps.ReadU8(c.S1 + 124);
                        if (c.V0 != 0)
                        {
                            c.V0 = ps.ReadU8(c.S1 + 124);
                            c.V0 = c.V0 - 1;
                            ps.WriteU8(c.S1 + 124, (byte) c.V0);
                        }
                        else
                        {
                            c.RA = 2149384132;
                            GetDistanceToPlayerX_are(c, m);
                            c.V0 = (uint) ((((int) c.V0) < 48) ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.RA = 2149384152;
                                GetDistanceToPlayerY_are(c, m);
                                c.V0 = (uint) ((((int) c.V0) < 32) ? 1 : 0);
                                if (c.V0 != 0)
                                {
                                    c.A0 = 4;
                                    c.RA = 2149384172;
                                    SetStep_are(c, m);
                                }
                            }
                        }
                        frame = 2;
                        break;

                    case 2149384180:
                        // Dispatches through the word at 2147745792 - 14372 with A0 = 1579. It
                        // then creates up to seven new records, stopping early at the first failed
                        // allocation, and finally destroys this record.
                        c.A0 = 1579;
                        c.S2 = 0;
                        c.V0 = 2147745792;
                        c.V0 = ps.ReadU32(c.V0 - 14372);
                        c.S3 = 2149056512;
                        c.S3 = c.S3 + 11476;
                        c.S4 = 0;
                        c.RA = 2149384212;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A0 = 2148007936;
                            c.A0 = c.A0 - 10152;
                            c.A1 = c.A0 + 6016;
                            c.RA = 2149384228;
                            AllocEntity_are(c, m);
                            c.S0 = c.V0;
                            // A zero allocation ends the loop at once, keeping the records made so
                            // far.
                            if (c.S0 == 0)
                            {
                                c.A0 = 68;
                                break;
                            }
                            c.A0 = 68;
                            c.A1 = c.S0;
                            c.RA = 2149384248;
                            CreateEntityFromCurrentEntity_are(c, m);
                            // Each new record gets its index S2 in offset 48, this record's offset
                            // 20, and the byte at 2149056512 + 11412 + index in byte 136.
                            c.V0 = ps.ReadU16(c.S1 + 20);
                            ps.WriteU16(c.S0 + 48, (ushort) c.S2);
                            ps.WriteU16(c.S0 + 20, (ushort) c.V0);
                            c.At = 2149056512;
                            c.At = c.At + c.S2;
                            c.V0 = ps.ReadU8(c.At + 11412);
                            ps.WriteU8(c.S0 + 136, (byte) c.V0);
                            c.V0 = ps.ReadU16(c.S1 + 20);
                            // Offset 2 moves by the halfword at S3, which walks through 2149056512
                            // + 11476 in 2-byte steps. The halfword is subtracted when offset 20
                            // is nonzero and added when it is zero. Offset 6 adds the halfword at
                            // + 11492 + 2 * index.
                            if (c.V0 != 0)
                            {
                                c.V0 = ps.ReadU16(c.S0 + 2);
                                c.V1 = ps.ReadU16(c.S3);
                                c.V0 = c.V0 - c.V1;
                            }
                            else
                            {
                                c.V0 = ps.ReadU16(c.S0 + 2);
                                c.V1 = ps.ReadU16(c.S3);
                                c.V0 = c.V0 + c.V1;
                            }
                            ps.WriteU16(c.S0 + 2, (ushort) c.V0);
                            c.V0 = ps.ReadU16(c.S0 + 6);
                            c.At = 2149056512;
                            c.At = c.At + c.S4;
                            c.V1 = ps.ReadU16(c.At + 11492);
                            c.S4 = c.S4 + 2;
                            c.V0 = c.V0 + c.V1;
                            // Offsets 8 and 12 come from the word tables at + 11420 and + 11448,
                            // indexed by index * 4.
                            c.V1 = c.S2 << 2;
                            ps.WriteU16(c.S0 + 6, (ushort) c.V0);
                            c.At = 2149056512;
                            c.At = c.At + c.V1;
                            c.V0 = ps.ReadU32(c.At + 11420);
                            c.S3 = c.S3 + 2;
                            ps.WriteU32(c.S0 + 8, c.V0);
                            c.At = 2149056512;
                            c.At = c.At + c.V1;
                            c.V0 = ps.ReadU32(c.At + 11448);
                            c.S2 = c.S2 + 1;
                            ps.WriteU32(c.S0 + 12, c.V0);
                            // Offset 48 becomes index | (this record's offset 48 << 8). With index
                            // 3 and offset 48 = 2, that is 3 | 512 = 515. The loop ends once S2
                            // reaches 7, after indexes 0 to 6.
                            c.V0 = ps.ReadU16(c.S1 + 48);
                            c.V1 = ps.ReadU16(c.S0 + 48);
                            c.V0 = c.V0 << 8;
                            c.V1 = c.V1 | c.V0;
                            c.V0 = (uint) ((((int) c.S2) < 7) ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                ps.WriteU16(c.S0 + 48, (ushort) c.V1);
                                break;
                            }
                            ps.WriteU16(c.S0 + 48, (ushort) c.V1);
                        }
                        // Only when offset 48 is nonzero is a record built at S1 + 188, using 10.
                        // That record's offset 48 lies at S1 + 236.
                        c.V0 = ps.ReadU16(c.S1 + 48);
                        if (c.V0 == 0)
                        {
                            c.S0 = c.S1 + 188;
                        }
                        else
                        {
                            c.S0 = c.S1 + 188;
                            c.A0 = 10;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 2149384464;
                            CreateEntityFromEntity_are(c, m);
                            // S1 + 236 gets 19 when offset 48 is odd and 26 when it is even. Bit
                            // 32768 is then ORed in through S0 + 48, which is the same halfword,
                            // giving 32787 or 32794.
                            c.V0 = ps.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 1;
                            if (c.V0 != 0)
                            {
                                c.V0 = 19;
                            }
                            else
                            {
                                c.V0 = 19;
                                c.V0 = 26;
                            }
                            ps.WriteU16(c.S1 + 236, (ushort) c.V0);
                            c.V0 = ps.ReadU16(c.S0 + 48);
                            // Offset 48 is ORed into the word at 2149056512 + 11308. Case
                            // 2149382964 checks that word to destroy records whose offset 48 bits
                            // are already in it.
                            c.V1 = 2149056512;
                            c.V1 = ps.ReadU32(c.V1 + 11308);
                            c.V0 = c.V0 | 32768;
                            ps.WriteU16(c.S0 + 48, (ushort) c.V0);
                            c.V0 = ps.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 | c.V1;
                            c.At = 2149056512;
                            ps.WriteU32(c.At + 11308, c.V0);
                        }
                        // DestroyEntity_are runs on this record in every outcome of this case.
                        c.A0 = c.S1;
                        c.RA = 2149384540;
                        DestroyEntity_are(c, m);
                        frame = 2;
                        break;

                    default:
                        // A table word that matches no case is passed to the Dispatcher, and the
                        // method returns at once, with SP still 96 lower and no restore sequence
                        // run.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            if (frame == 0)
            {
                // Restores RA and S4 to S0 from the offsets written at the top, then raises SP by
                // 96.
                c.RA = ps.ReadU32(c.SP + 92);
                c.S4 = ps.ReadU32(c.SP + 88);
                c.S3 = ps.ReadU32(c.SP + 84);
                c.S2 = ps.ReadU32(c.SP + 80);
                c.S1 = ps.ReadU32(c.SP + 76);
                c.S0 = ps.ReadU32(c.SP + 72);
                c.SP = c.SP + 96;
                return;
            }
            if (frame == 1)
            {
                // When frame is 1, RA, S1 and S0 are read from SP + 32, 28 and 24, and SP rises by
                // 40.
                c.RA = ps.ReadU32(c.SP + 32);
                c.S1 = ps.ReadU32(c.SP + 28);
                c.S0 = ps.ReadU32(c.SP + 24);
                c.SP = c.SP + 40;
                return;
            }
            // When frame is 2, RA and S4 to S0 are read from SP + 36 down to SP + 16, and SP rises
            // by 40.
            c.RA = ps.ReadU32(c.SP + 36);
            c.S4 = ps.ReadU32(c.SP + 32);
            c.S3 = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }
    }
}
