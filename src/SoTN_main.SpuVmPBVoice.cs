/*
 * Bends the pitch of voices held in a table of 52-byte voice records, and copies staged per-voice
 * values into a memory block. SpuVmPitchBend first calls SpuVmVSetUp, then calls SpuVmPBVoice once
 * for each voice index below a count byte. SpuVmPBVoice checks that the voice record matches three
 * arguments. If it does, it computes a new pitch with note2pitch2, writes it into the voice's
 * 16-byte staging entry, and sets bit 4 in that voice's flag byte. SpuVmFlush later walks the flag
 * bytes, copies each flagged staging field to the same offset of the voice's 16-byte entry in a
 * block reached through a stored pointer, and clears the flags. Flush also keeps a 16-slot ring of
 * per-voice bitmasks, runs SetAutoVol and SetAutoPan for 24 voices, and writes saved mask
 * halfwords into that block.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_main
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuVmPBVoice(CpuContext c, IMemory m)
        {
            PSMemory ps1 = (PSMemory)m; // cast IMemory to PSMemory.
            //module main
            c.SP = c.SP - 24;
            // T2 keeps the caller's voice index. It is stored as a halfword later and
            // sign-extended again once the pitch math is done.
            c.T2 = c.A0;
            // 65472 is added to the fifth argument below, and the low 16 bits of the sum are
            // sign-extended, which gives the argument minus 64: 96 gives 32, 64 gives 0, 32 gives
            // -32.
            c.V0 = 65472;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // The fifth argument is in the caller's frame. SP+40 here is the caller's SP+16, where
            // SpuVmPitchBend stores it before each call.
            c.V1 =  ps1.ReadU32((uint)((nint)(c.SP + 40)));
            c.A1 = c.A1 << 16;
            // RA and S0 are saved because note2pitch2 is called below and S0 must hold the voice
            // index across that call. Both are restored on every return path.
            ps1.WriteU32((uint)((nint)(c.SP + 20)), c.RA);
            ps1.WriteU32((uint)((nint)(c.SP + 16)), c.S0);
            c.T1 = c.V1 + c.V0;
            // Builds T0 = voice*52 with shifts and adds, ((v*3)*4 + v)*4. For example, voice 2
            // gives 104, the start of its 52-byte record.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.T0 = c.V0 << 2;
            c.At = 2147745792;
            c.At = c.At + c.T0;
            // Three signed halfword fields of the record must equal the second, third and fourth
            // arguments. The first mismatch returns V0 = 0 and nothing is written.
            c.V0 = (uint)(short)ps1.ReadU16((uint)((int)(c.At - 18378)));
            c.A1 = (uint)((int)c.A1 >> 16);
            if (c.V0 != c.A1)
            {
                c.V0 = 0;
            }
            else
            {
                c.V0 = 0;
                c.At = 2147745792;
                c.At = c.At + c.T0;
                c.V1 = (uint)(short)ps1.ReadU16((uint)((int)(c.At - 18370)));
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V1 != c.V0)
                {
                    c.V0 = 0;
                }
                else
                {
                    c.V0 = 0;
                    c.At = 2147745792;
                    c.At = c.At + c.T0;
                    c.V1 = (uint)(short)ps1.ReadU16((uint)((int)(c.At - 18374)));
                    c.V0 = c.A3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 0;
                    }
                    else
                    {
                        c.V0 = 0;
                        c.V0 = 2148073472;
                        // The table index is the record halfword at -18372 plus a global byte
                        // times 16. For example, halfword 5 and byte 2 give index 37.
                        c.V0 =  ps1.ReadU8((uint)((int)(c.V0 + 30927)));
                        c.At = 2147745792;
                        c.At = c.At + c.T0;
                        c.V1 =  ps1.ReadU16((uint)((int)(c.At - 18372)));
                        c.At = 2147745792;
                        c.At = c.At + c.T0;
                        // A1 keeps the record halfword at -18380, which is the base note passed on
                        // to note2pitch2.
                        c.A1 =  ps1.ReadU16((uint)((int)(c.At - 18380)));
                        c.V0 = c.V0 << 4;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = c.T1 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        // The sign of the bend (fifth argument minus 64) chooses how note and fine
                        // are derived. A zero bend passes the note unchanged with fine 0.
                        if ((int)c.A0 > (int)0)
                        {
                            c.V0 = c.V1 & 65535;
                            c.V1 = 2147942400;
                            // Loads a pointer to a table of 32-byte entries. Byte 13 of the
                            // indexed entry scales upward bends and byte 12 scales downward bends.
                            c.V1 =  ps1.ReadU32((uint)((int)(c.V1 - 13368)));
                            c.V0 = c.V0 << 5;
                            c.V0 = c.V0 + c.V1;
                            c.V0 =  ps1.ReadU8((uint)((int)(c.V0 + 13)));
                            long TMP_SpuVmPBVoice_10 = (long)((int)c.A0) * (long)((int)c.V0); c.LO = (uint)(TMP_SpuVmPBVoice_10); c.HI = (uint)((ulong)TMP_SpuVmPBVoice_10 >> 32);
                            c.A0 = c.LO;
                            // Multiplying by this constant, then taking HI plus A0 shifted right 5
                            // and subtracting the sign, gives A0/63 truncated toward zero. The
                            // remainder step below subtracts q*64 - q.
                            c.V0 = 2181562368;
                            c.V0 = c.V0 | 8323;
                            long TMP_SpuVmPBVoice_11 = (long)((int)c.A0) * (long)((int)c.V0); c.LO = (uint)(TMP_SpuVmPBVoice_11); c.HI = (uint)((ulong)TMP_SpuVmPBVoice_11 >> 32);
                            c.V1 = (uint)((int)c.A0 >> 31);
                            c.V0 = c.HI;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = (uint)((int)c.V0 >> 5);
                            c.V0 = c.V0 - c.V1;
                            // Note becomes base + q, and fine becomes twice the remainder. For
                            // example, bend 32 with scale 2 gives product 64, q = 1, remainder 1,
                            // so note+1 and fine 2.
                            c.A2 = c.A1 + c.V0;
                            c.V1 = c.V0 << 6;
                            c.V1 = c.V1 - c.V0;
                            c.A0 = c.A0 - c.V1;
                            c.A1 = c.A0 << 1;
                        }
                        else if ((int)c.A0 < (int)0)
                        {
                            c.A2 = c.A1;
                            c.V0 = c.V1 & 65535;
                            c.V1 = 2147942400;
                            c.V1 =  ps1.ReadU32((uint)((int)(c.V1 - 13368)));
                            c.V0 = c.V0 << 5;
                            c.V0 = c.V0 + c.V1;
                            c.V0 =  ps1.ReadU8((uint)((int)(c.V0 + 12)));
                            long TMP_SpuVmPBVoice_14 = (long)((int)c.A0) * (long)((int)c.V0); c.LO = (uint)(TMP_SpuVmPBVoice_14); c.HI = (uint)((ulong)TMP_SpuVmPBVoice_14 >> 32);
                            c.A0 = c.LO;
                            // Adding 63 to a negative product before the arithmetic shift by 6
                            // makes the division by 64 round toward zero.
                            if ((int)c.A0 >= (int)0)
                            {
                                c.V0 = c.A0;
                            }
                            else
                            {
                                c.V0 = c.A0;
                                c.V0 = c.A0 + 63;
                            }
                            c.V0 = (uint)((int)c.V0 >> 6);
                            c.V1 = c.A1 + c.V0;
                            // Note becomes base + q - 1, and fine becomes remainder*2 + 127. For
                            // example, product -32 gives q = 0, remainder -32, so note-1 and fine
                            // 63. Product -64 gives q = -1, remainder 0, so note-2 and fine 127.
                            c.A2 = c.V1 - 1;
                            c.V0 = c.V0 << 6;
                            c.V0 = c.A0 - c.V0;
                            c.V0 = c.V0 << 1;
                            c.A1 = c.V0 + 127;
                        }
                        else
                        {
                            c.V0 = c.V1 & 65535;
                            c.A2 = c.A1;
                            c.A1 = 0;
                        }
                        // S0 holds the sign-extended voice index, rebuilt from T2 because S0
                        // survives the note2pitch2 call while T2 need not.
                        c.S0 = c.T2 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.V0 = c.S0 << 1;
                        c.V0 = c.V0 + c.S0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.S0;
                        c.V0 = c.V0 << 2;
                        c.A0 = c.A2 & 65535;
                        c.At = 2147745792;
                        c.At = c.At + c.V0;
                        // Reads the byte at the same record offset as the halfword used for the
                        // index. It is stored, together with the voice index, at fixed addresses
                        // before the call.
                        c.V0 =  ps1.ReadU8((uint)((int)(c.At - 18372)));
                        c.At = 2148073472;
                        ps1.WriteU16((uint)((int)(c.At + 30946)), (ushort)c.T2);
                        c.At = 2148073472;
                        ps1.WriteU8((uint)((int)(c.At + 30932)), (byte)c.V0);
                        // note2pitch2 receives the note in A0 and the fine value in A1, both
                        // masked to 16 bits, and its result comes back in V0.
                        c.A1 = c.A1 & 65535;
                        c.RA = 2147632784;
                        note2pitch2(c, m);
                        c.V1 = c.S0 << 4;
                        c.At = 2147745792;
                        c.At = c.At + c.V1;
                        // Writes the pitch at -18796 + voice*16, which is offset 4 of the voice's
                        // 16-byte staging entry based at -18800. SpuVmFlush copies it out when
                        // flag bit 4 is set.
                        ps1.WriteU16((uint)((int)(c.At - 18796)), (ushort)c.V0);
                        c.At = 2147745792;
                        c.At = c.At + c.S0;
                        c.V1 =  ps1.ReadU8((uint)((int)(c.At - 18416)));
                        // Sets bit 4 in the voice's flag byte at -18416 + voice, marking the
                        // staged pitch for SpuVmFlush.
                        c.V1 = c.V1 | 4;
                        c.At = 2147745792;
                        c.At = c.At + c.S0;
                        ps1.WriteU8((uint)((int)(c.At - 18416)), (byte)c.V1);
                        // Returns 1 so SpuVmPitchBend can count how many voices were updated.
                        c.V0 = 1;
                    }
                }
            }
            c.RA =  ps1.ReadU32((uint)((nint)(c.SP + 20)));
            c.S0 =  ps1.ReadU32((uint)((nint)(c.SP + 16)));
            c.SP = c.SP + 24;

            //endmodule
        }
        
        /// <summary>
        /// Takes four arguments. The first three are matched against voice records and the fourth
        /// gives the bend, centred on 64. Returns in V0 the number of voices SpuVmPBVoice changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuVmPitchBend(CpuContext c, IMemory m)
        {
            PSMemory ps1 = (PSMemory)m; // cast IMemory to PSMemory.
            //module main
            c.SP = c.SP - 64;
            ps1.WriteU32((uint)((nint)(c.SP + 40)), c.S2);
            // S2 to S5 keep the four arguments in saved registers so they survive SpuVmVSetUp and
            // every SpuVmPBVoice call.
            c.S2 = c.A0;
            c.V0 = c.A1;
            // SpuVmVSetUp receives the second and third arguments, sign-extended from 16 bits.
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A2 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            ps1.WriteU32((uint)((nint)(c.SP + 52)), c.S5);
            c.S5 = c.V0;
            ps1.WriteU32((uint)((nint)(c.SP + 48)), c.S4);
            c.S4 = c.A2;
            ps1.WriteU32((uint)((nint)(c.SP + 44)), c.S3);
            c.S3 = c.A3;
            ps1.WriteU32((uint)((nint)(c.SP + 56)), c.RA);
            ps1.WriteU32((uint)((nint)(c.SP + 36)), c.S1);
            ps1.WriteU32((uint)((nint)(c.SP + 32)), c.S0);
            c.RA = 2147632928;
            SpuVmVSetUp(c, m);
            c.S0 = 0;
            c.V1 = 2148007936;
            // Voice count byte, also used by SpuVmFlush. If it is zero, the loop is skipped and
            // the result is 0.
            c.V1 =  ps1.ReadU8((uint)((int)(c.V1 + 28648)));
            c.V0 = c.S2;
            c.At = 2148073472;
            // The first argument is also stored as a halfword at a fixed address.
            ps1.WriteU16((uint)((int)(c.At + 30942)), (ushort)c.V0);
            c.S1 = 0;
            if ((int)c.V1 > (int)0)
            {
                // S2 is shifted up once so that each pass can sign-extend it back to 16 bits with
                // a single arithmetic shift.
                c.S2 = c.S2 << 16;
                c.A0 = c.S0 << 16;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A1 = (uint)((int)c.S2 >> 16);
                    c.V0 = c.S3 & 65535;
                    // SpuVmPBVoice receives the voice index, the first, second and third arguments
                    // sign-extended, and the fourth argument masked to 16 bits as its fifth
                    // argument on the stack.
                    c.A2 = c.S5 << 16;
                    c.A3 = c.S4 << 16;
                    c.A2 = (uint)((int)c.A2 >> 16);
                    c.A3 = (uint)((int)c.A3 >> 16);
                    ps1.WriteU32((uint)((nint)(c.SP + 16)), c.V0);
                    c.RA = 2147633004;
                    SpuVmPBVoice(c, m);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // Adds each sign-extended return value (0 or 1) to the running total in S1.
                    c.S1 = c.S1 + c.V0;
                    c.V0 = c.S0 + 1;
                    c.S0 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V1 = 2148007936;
                    // The count byte is re-read on every pass, so a change made during a call
                    // alters how many voices are visited.
                    c.V1 =  ps1.ReadU8((uint)((int)(c.V1 + 28648)));
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A0 = c.S0 << 16;
                }
                c.A0 = c.S0 << 16;
            }
            c.V0 = c.S1;
            c.RA =  ps1.ReadU32((uint)((nint)(c.SP + 56)));
            c.S5 =  ps1.ReadU32((uint)((nint)(c.SP + 52)));
            c.S4 =  ps1.ReadU32((uint)((nint)(c.SP + 48)));
            c.S3 =  ps1.ReadU32((uint)((nint)(c.SP + 44)));
            c.S2 =  ps1.ReadU32((uint)((nint)(c.SP + 40)));
            c.S1 =  ps1.ReadU32((uint)((nint)(c.SP + 36)));
            c.S0 =  ps1.ReadU32((uint)((nint)(c.SP + 32)));
            c.SP = c.SP + 64;

            //endmodule
        }
        
        /// <summary>
        /// Advances the bitmask ring and handles voices whose halfword stayed zero. It then applies
        /// auto volume and pan, copies every flagged staging field into the block, and writes the
        /// saved mask halfwords. It returns nothing in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuVmFlush(CpuContext c, IMemory m)
        {
            PSMemory ps1 = (PSMemory)m; // cast IMemory to PSMemory.
            //module main
            c.SP = c.SP - 56;
            // S0 to S4 and RA are saved because the calls below use them as loop state.
            ps1.WriteU32((uint)((nint)(c.SP + 32)), c.S0);
            c.S0 = 0;
            c.V0 = 2147745792;
            // This word is the ring position. The 16 mask words that follow it start at -17140.
            c.V0 =  ps1.ReadU32((uint)((int)(c.V0 - 17144)));
            c.A0 = 2148007936;
            c.A0 =  ps1.ReadU8((uint)((int)(c.A0 + 28648)));
            c.V1 = 2147745792;
            c.V1 = c.V1 - 17140;
            ps1.WriteU32((uint)((nint)(c.SP + 52)), c.RA);
            ps1.WriteU32((uint)((nint)(c.SP + 48)), c.S4);
            ps1.WriteU32((uint)((nint)(c.SP + 44)), c.S3);
            ps1.WriteU32((uint)((nint)(c.SP + 40)), c.S2);
            ps1.WriteU32((uint)((nint)(c.SP + 36)), c.S1);
            // The position wraps modulo 16, so 15 becomes 0. The new slot is zeroed before the
            // voice loop fills it.
            c.V0 = c.V0 + 1;
            c.V0 = c.V0 & 15;
            c.At = 2147745792;
            ps1.WriteU32((uint)((int)(c.At - 17144)), c.V0);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            ps1.WriteU32((uint)((nint)(c.V0)), 0);
            if ((int)c.A0 > (int)0)
            {
                c.A2 = c.V0;
                c.T0 = 1;
                c.A3 = c.A0;
                c.A0 = 2147745792;
                c.A0 = c.A0 - 18386;
                c.A1 = 2147680256;
                // Loads the pointer to the block of 16-byte entries. The loop walks it in 16-byte
                // steps while the voice records advance by 52.
                c.A1 =  ps1.ReadU32((uint)((int)(c.A1 + 12048)));
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Copies the halfword at offset 12 of each block entry into that voice's
                    // record. If the value is zero, bit (voice & 31) is set in the current ring
                    // slot.
                    c.V0 =  ps1.ReadU16((uint)((int)(c.A1 + 12)));
                    ps1.WriteU16((uint)((nint)(c.A0)), (ushort)c.V0);
                    c.V0 =  ps1.ReadU16((uint)((nint)(c.A0)));
                    if (c.V0 != 0)
                    {
                        c.A0 = c.A0 + 52;
                    }
                    else
                    {
                        c.A0 = c.A0 + 52;
                        c.V1 =  ps1.ReadU32((uint)((nint)(c.A2)));
                        c.V0 = c.T0 << ((int)c.S0 & 31);
                        c.V0 = c.V0 | c.V1;
                        ps1.WriteU32((uint)((nint)(c.A2)), c.V0);
                    }
                    c.S0 = c.S0 + 1;
                    c.V0 = ((int)c.S0 < (int)c.A3) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A1 = c.A1 + 16;
                }
                c.A1 = c.A1 + 16;
            }
            c.V0 = 2148073472;
            // When this byte is nonzero, the noise handling below is skipped entirely.
            c.V0 =  ps1.ReadU8((uint)((int)(c.V0 + 30976)));
            c.S0 = 0;
            if (c.V0 == 0)
            {
                // S2 starts all ones and is ANDed with the first 15 ring words. A bit survives
                // only if that voice read zero in each of those words.
                c.S2 = uint.MaxValue;
                c.V1 = 2147745792;
                c.V1 = c.V1 - 17140;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 =  ps1.ReadU32((uint)((nint)(c.V1)));
                    c.S0 = c.S0 + 1;
                    c.S2 = c.S2 & c.V0;
                    c.V0 = ((int)c.S0 < (int)15) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V1 = c.V1 + 4;
                }
                c.V1 = c.V1 + 4;
                c.V0 = 2148007936;
                c.V0 =  ps1.ReadU8((uint)((int)(c.V0 + 28648)));
                c.S0 = 0;
                if ((int)c.V0 > (int)0)
                {
                    c.S4 = 1;
                    c.S3 = 2;
                    c.S1 = 0;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = c.S4 << ((int)c.S0 & 31);
                        c.V0 = c.S2 & c.V0;
                        if (c.V0 != 0)
                        {
                            c.At = 2147745792;
                            c.At = c.At + c.S1;
                            // For each surviving voice, the record byte is checked. A value of 2
                            // calls SpuSetNoiseVoice with A0 = 0 and A1 = 16777215, which has the
                            // low 24 bits set.
                            c.V0 =  ps1.ReadU8((uint)((int)(c.At - 18365)));
                            c.A0 = 0;
                            if (c.V0 == c.S3)
                            {
                                c.A1 = 16711680;
                                c.A1 = c.A1 | 65535;
                                c.RA = 2147633416;
                                SpuSetNoiseVoice(c, m);
                            }
                            c.At = 2147745792;
                            c.At = c.At + c.S1;
                            // The record byte is cleared for every voice whose bit survived,
                            // whether or not it held 2.
                            ps1.WriteU8((uint)((int)(c.At - 18365)), (byte)0);
                        }
                        c.V0 = 2148007936;
                        c.V0 =  ps1.ReadU8((uint)((int)(c.V0 + 28648)));
                        c.S0 = c.S0 + 1;
                        c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.S1 = c.S1 + 52;
                    }
                    c.S1 = c.S1 + 52;
                }
                c.S0 = 0;
            }
            c.S2 = 0;
            c.V0 = 2148139008;
            // Clears the bits of the halfword at -30568 from the halfword at -16936, and likewise
            // -30564 from -16932. This keeps a voice out of both pairs written to the block at the
            // end.
            c.V0 =  ps1.ReadU16((uint)((int)(c.V0 - 30568)));
            c.V1 = 2147745792;
            c.V1 =  ps1.ReadU16((uint)((int)(c.V1 - 16936)));
            c.V0 = ~(0u | c.V0);
            c.V1 = c.V1 & c.V0;
            c.V0 = 2148139008;
            c.V0 =  ps1.ReadU16((uint)((int)(c.V0 - 30564)));
            c.S1 = 0;
            c.At = 2147745792;
            ps1.WriteU16((uint)((int)(c.At - 16936)), (ushort)c.V1);
            c.V1 = 2147745792;
            c.V1 =  ps1.ReadU16((uint)((int)(c.V1 - 16932)));
            c.V0 = ~(0u | c.V0);
            c.V1 = c.V1 & c.V0;
            c.At = 2147745792;
            ps1.WriteU16((uint)((int)(c.At - 16932)), (ushort)c.V1);
            // Runs exactly 24 times, independent of the count byte. S2 steps by 65536 so that
            // S2>>16 is the voice index, and S1 steps by 52 through the records.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.At = 2147745792;
                c.At = c.At + c.S1;
                c.V0 = (uint)(short)ps1.ReadU16((uint)((int)(c.At - 18364)));
                if (c.V0 != 0)
                {
                    c.A0 = (uint)((int)c.S2 >> 16);
                    c.RA = 2147633560;
                    SetAutoVol(c, m);
                }
                c.At = 2147745792;
                c.At = c.At + c.S1;
                c.V0 = (uint)(short)ps1.ReadU16((uint)((int)(c.At - 18352)));
                c.S1 = c.S1 + 52;
                if (c.V0 != 0)
                {
                    c.A0 = (uint)((int)c.S2 >> 16);
                    c.RA = 2147633592;
                    SetAutoPan(c, m);
                }
                c.V0 = 65536;
                c.S2 = c.S2 + c.V0;
                c.S0 = c.S0 + 1;
                c.V0 = ((int)c.S0 < (int)24) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = 0;
            }
            c.A0 = 0;
            // Walks the 24 flag bytes from -18416 up to -18392. A0 is the 16-byte offset into both
            // the staging table at -18800 and the block.
            c.A1 = 2147745792;
            c.A1 = c.A1 - 18416;
            c.V0 = 2147745792;
            c.V0 = c.V0 - 18800;
            c.T1 = c.V0 + 10;
            c.T0 = c.V0 + 8;
            c.A3 = c.V0 + 2;
            c.A2 = c.V0;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 =  ps1.ReadU8((uint)((nint)(c.A1)));
                // Flag bit 1 copies staging offsets 0 and 2 to the same offsets of the block
                // entry.
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.V0 = 2147680256;
                    // The block pointer is re-read before every copy rather than kept in a
                    // register.
                    c.V0 =  ps1.ReadU32((uint)((int)(c.V0 + 12048)));
                    c.V1 =  ps1.ReadU16((uint)((nint)(c.A2)));
                    c.V0 = c.A0 + c.V0;
                    ps1.WriteU16((uint)((nint)(c.V0)), (ushort)c.V1);
                    c.V1 =  ps1.ReadU16((uint)((nint)(c.A3)));
                    ps1.WriteU16((uint)((int)(c.V0 + 2)), (ushort)c.V1);
                }
                c.V0 =  ps1.ReadU8((uint)((nint)(c.A1)));
                // Flag bit 4 copies the pitch that SpuVmPBVoice staged at offset 4.
                c.V0 = c.V0 & 4;
                if (c.V0 != 0)
                {
                    c.V0 = 2147680256;
                    c.V0 =  ps1.ReadU32((uint)((int)(c.V0 + 12048)));
                    c.At = 2147745792;
                    c.At = c.At + c.A0;
                    c.V1 =  ps1.ReadU16((uint)((int)(c.At - 18796)));
                    c.V0 = c.A0 + c.V0;
                    ps1.WriteU16((uint)((int)(c.V0 + 4)), (ushort)c.V1);
                }
                c.V0 =  ps1.ReadU8((uint)((nint)(c.A1)));
                // Flag bit 8 copies staging offset 6.
                c.V0 = c.V0 & 8;
                if (c.V0 != 0)
                {
                    c.V0 = 2147680256;
                    c.V0 =  ps1.ReadU32((uint)((int)(c.V0 + 12048)));
                    c.At = 2147745792;
                    c.At = c.At + c.A0;
                    c.V1 =  ps1.ReadU16((uint)((int)(c.At - 18794)));
                    c.V0 = c.A0 + c.V0;
                    ps1.WriteU16((uint)((int)(c.V0 + 6)), (ushort)c.V1);
                }
                c.V0 =  ps1.ReadU8((uint)((nint)(c.A1)));
                // Flag bit 16 copies offsets 8 and 10, using T0 and T1, which advance by 16
                // alongside A0.
                c.V0 = c.V0 & 16;
                c.A3 = c.A3 + 16;
                if (c.V0 != 0)
                {
                    c.V0 = 2147680256;
                    c.V0 =  ps1.ReadU32((uint)((int)(c.V0 + 12048)));
                    c.V1 =  ps1.ReadU16((uint)((nint)(c.T0)));
                    c.V0 = c.A0 + c.V0;
                    ps1.WriteU16((uint)((int)(c.V0 + 8)), (ushort)c.V1);
                    c.V1 =  ps1.ReadU16((uint)((nint)(c.T1)));
                    ps1.WriteU16((uint)((int)(c.V0 + 10)), (ushort)c.V1);
                }
                // The flag byte is cleared after its fields are copied, so each staged value is
                // sent once per set flag.
                ps1.WriteU8((uint)((nint)(c.A1)), (byte)0);
                c.A1 = c.A1 + 1;
                c.T1 = c.T1 + 16;
                c.T0 = c.T0 + 16;
                c.A0 = c.A0 + 16;
                c.V0 = 2147745792;
                c.V0 = c.V0 - 18392;
                c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 16;
            }
            c.A2 = c.A2 + 16;
            // Reads six halfwords before zeroing any of them, so the values written to the block
            // are the ones from before the reset.
            c.V0 = 2147680256;
            c.V0 =  ps1.ReadU32((uint)((int)(c.V0 + 12048)));
            c.V1 = 2148139008;
            c.V1 =  ps1.ReadU16((uint)((int)(c.V1 - 30568)));
            c.A0 = 2148139008;
            c.A0 =  ps1.ReadU16((uint)((int)(c.A0 - 30564)));
            c.A1 = 2147745792;
            c.A1 =  ps1.ReadU16((uint)((int)(c.A1 - 16936)));
            c.A2 = 2147745792;
            c.A2 =  ps1.ReadU16((uint)((int)(c.A2 - 16932)));
            c.A3 = 2147745792;
            c.A3 =  ps1.ReadU16((uint)((int)(c.A3 - 16924)));
            c.T0 = 2147745792;
            c.T0 =  ps1.ReadU16((uint)((int)(c.T0 - 16920)));
            c.At = 2148139008;
            // Only the first four halfwords are reset. Those at -16924 and -16920 keep their
            // values.
            ps1.WriteU16((uint)((int)(c.At - 30568)), (ushort)0);
            c.At = 2148139008;
            ps1.WriteU16((uint)((int)(c.At - 30564)), (ushort)0);
            c.At = 2147745792;
            ps1.WriteU16((uint)((int)(c.At - 16936)), (ushort)0);
            c.At = 2147745792;
            ps1.WriteU16((uint)((int)(c.At - 16932)), (ushort)0);
            // Writes the six values to offsets 396, 398, 392, 394, 408 and 410 past the block
            // pointer.
            ps1.WriteU16((uint)((int)(c.V0 + 396)), (ushort)c.V1);
            ps1.WriteU16((uint)((int)(c.V0 + 398)), (ushort)c.A0);
            ps1.WriteU16((uint)((int)(c.V0 + 392)), (ushort)c.A1);
            ps1.WriteU16((uint)((int)(c.V0 + 394)), (ushort)c.A2);
            ps1.WriteU16((uint)((int)(c.V0 + 408)), (ushort)c.A3);
            ps1.WriteU16((uint)((int)(c.V0 + 410)), (ushort)c.T0);
            c.RA =  ps1.ReadU32((uint)((nint)(c.SP + 52)));
            c.S4 =  ps1.ReadU32((uint)((nint)(c.SP + 48)));
            c.S3 =  ps1.ReadU32((uint)((nint)(c.SP + 44)));
            c.S2 =  ps1.ReadU32((uint)((nint)(c.SP + 40)));
            c.S1 =  ps1.ReadU32((uint)((nint)(c.SP + 36)));
            c.S0 =  ps1.ReadU32((uint)((nint)(c.SP + 32)));
            c.SP = c.SP + 56;

            //endmodule
        }
    
    }
}
