/*
 * Runs a floating number display entity and spawns entities from layout records.
 * EntityDamageDisplay_rbo3 is a two-step state machine on the entity at A0. In step 0 it splits
 * the low 14 bits of the halfword at +48 into decimal digits, gets a linked chain of 52-byte
 * records from a function pointer, and fills them with per-corner bytes and offsets. In step 1 it
 * counts a 64-frame timer down, recomputes each record's corners around the entity position and
 * moves the entity until DestroyEntity_rbo3 runs. CreateEntityWhenInVerticalRange_rbo3_Impl checks
 * a layout record against a window around a global halfword and may pass an entity slot and the
 * record to CreateEntityFromLayout_rbo3, which copies the record's fields into the entity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rbo3
    {
        /// <summary>
        /// Runs one frame of the entity at A0, using the step halfword at +44: 0 sets up, 1
        /// animates, and any other value returns at once. S0 holds the entity, S1 the flags
        /// halfword from +48, and S2 the address of the counter at +126.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDamageDisplay_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory) m;
            // Saves S0, S1, S2 and RA in a 32-byte frame. Every path ends at L_Exit, which
            // restores them, so new early returns must jump there and not return directly.
            c.SP -= 32;
            mem.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            mem.WriteU32((uint)(c.SP + 28), c.RA);
            mem.WriteU32((uint)(c.SP + 24), c.S2);
            mem.WriteU32((uint)(c.SP + 20), c.S1);
            // When +136 is nonzero, two global words are copied into +0 and +4. 4293918720 is
            // -1048576 as a signed value, so +4 ends up 1048576 below the global (16 lower in its
            // upper halfword).
            c.V0 = mem.ReadU16((uint)(c.S0 + 136));
            if (c.V0 == 0)
            {
                c.V1 = 4293918720u;
            }
            else
            {
                c.V1 = 4293918720u;
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32((uint)(c.V0 + 13272));
                mem.WriteU32((uint)(c.S0), c.V0);
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32((uint)(c.V0 + 13276));
                c.V0 = c.V0 + c.V1;
                mem.WriteU32((uint)(c.S0 + 4), c.V0);
            }
            c.V1 = mem.ReadU16((uint)(c.S0 + 44));
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                // Step 1 jumps to the countdown with V0 = 65535, so the 16-bit add at 370 acts as
                // minus one. Any step above 1 exits with nothing changed.
                if (c.V1 == c.V0)
                {
                    c.V0 = 65535u;
                    goto L_Countdown;
                }
                c.V0 = 65535u;
                goto L_Exit;
            }
            // The halfword at +46 counts frames spent in step 0. Once it reaches 9 the entity is
            // destroyed, which ends repeated failed setups.
            c.V1 = mem.ReadU16((uint)(c.S0 + 46));
            c.V0 = 9;
            if (c.V1 == c.V0)
                goto L_Destroy;
            c.S1 = mem.ReadU16((uint)(c.S0 + 48));
            // Digits are only computed on the first step-0 frame (+46 == 0). Later retries keep
            // the counts from that pass and go straight to the request at L_Setup.
            if (c.V1 != 0)
            {
                c.S2 = c.S0 + 126;
            }
            else
            {
                c.S2 = c.S0 + 126;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1140;
                c.RA = 0x8019477Cu;
                // InitializeEntity_rbo3 receives a fixed table address in A0 before any digit
                // fields are written.
                InitializeEntity_rbo3(c, m);
                c.V1 = c.S1 & 65535;
                c.V0 = 49152u;
                // When bits 14 and 15 are both set (49152), digit splitting is skipped and only
                // the single extra record at 185 is counted.
                if (c.V1 == c.V0)
                {
                    mem.WriteU16((uint)(c.S0 + 44), (ushort)0);
                }
                else
                {
                    mem.WriteU16((uint)(c.S0 + 44), (ushort)0);
                    // Multiplying by 274857984|19923 and shifting the high word right by 6 divides
                    // by 1000 for these 14-bit values. For example, 1234 gives thousands 1, stored
                    // at +128.
                    c.V0 = 274857984u;
                    c.V0 = c.V0 | 19923;
                    c.A2 = c.S1 & 16383;
                    ulong mult_temp = (ulong)c.A2 * (ulong)c.V0;
                    c.LO = (uint)(mult_temp);
                    c.HI = (uint)(mult_temp >> 32);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 6;
                    c.A1 = c.A0 & 65535;
                    // +124 counts records to request and +126 counts significant digits. Each
                    // digit from the first nonzero one onward adds one to both, so leading zeros
                    // are dropped. Both are counted up from their current values.
                    if (c.A1 == 0)
                    {
                        c.V0 = c.A1 << 5;
                    }
                    else
                    {
                        c.V0 = c.A1 << 5;
                        c.V0 = mem.ReadU16((uint)(c.S0 + 124));
                        c.V1 = mem.ReadU16((uint)(c.S0 + 126));
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 + 1;
                        mem.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                        mem.WriteU16((uint)(c.S0 + 126), (ushort)c.V1);
                        c.V0 = c.A1 << 5;
                    }
                    // Shifts and adds build 1000 times the thousands digit: 32a-a=31a, ×4=124a,
                    // +a=125a, ×8=1000a. T0 keeps the remainder, so 1234 becomes 234.
                    c.V0 = c.V0 - c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 3;
                    c.T0 = c.A2 - c.V0;
                    // Multiplying by 1374355456|34079 and shifting by 5 divides by 100: 234 gives
                    // hundreds 2, stored at +129.
                    c.V1 = 1374355456u;
                    c.V1 = c.V1 | 34079;
                    c.V0 = c.T0 & 65535;
                    mult_temp = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)(mult_temp);
                    c.HI = (uint)(mult_temp >> 32);
                    mem.WriteU8((uint)(c.S0 + 128), (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 5;
                    c.V0 = c.A0 & 65535;
                    // The hundreds digit is counted if it is nonzero or if a thousands digit was
                    // already counted (+126 nonzero). For example, 1034 counts its hundreds 0, but
                    // 34 does not.
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16((uint)(c.S0 + 126));
                        if (c.V0 == 0)
                        {
                            c.V1 = c.A0 & 65535;
                            goto L_Tens;
                        }
                        c.V1 = c.A0 & 65535;
                    }
                    c.V0 = mem.ReadU16((uint)(c.S0 + 124));
                    c.V1 = mem.ReadU16((uint)(c.S0 + 126));
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 + 1;
                    mem.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                    mem.WriteU16((uint)(c.S0 + 126), (ushort)c.V1);
                    c.V1 = c.A0 & 65535;
                    L_Tens: ;
                    // 3v, 24v, 25v, then 100v is subtracted, leaving tens and ones in T0.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.T0 = c.T0 - c.V0;
                    // Multiplying by 3435921408|52429 and shifting by 3 divides by 10, giving the
                    // tens digit at +130.
                    c.V1 = 3435921408u;
                    c.V1 = c.V1 | 52429;
                    c.V0 = c.T0 & 65535;
                    mult_temp = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)(mult_temp);
                    c.HI = (uint)(mult_temp >> 32);
                    mem.WriteU8((uint)(c.S0 + 129), (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 3;
                    c.V0 = c.A0 & 65535;
                    // The tens digit follows the same leading-zero rule through the counter at S2.
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16((uint)(c.S2));
                        if (c.V0 == 0)
                            goto L_Ones;
                    }
                    c.V0 = mem.ReadU16((uint)(c.S0 + 124));
                    c.V0 = c.V0 + 1;
                    mem.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                    c.V0 = mem.ReadU16((uint)(c.S2));
                    c.V0 = c.V0 + 1;
                    mem.WriteU16((uint)(c.S2), (ushort)c.V0);
                    // The ones digit is always counted, so a value of 0 still gets one record, and
                    // both counters grow by one.
                    L_Ones: ;
                    c.V0 = mem.ReadU16((uint)(c.S0 + 124));
                    c.V1 = c.A0 & 65535;
                    mem.WriteU8((uint)(c.S0 + 130), (byte)c.A0);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                    // 5v doubled gives 10 times the tens digit. Subtracting it leaves the ones
                    // digit, stored at +131.
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.T0 = c.T0 - c.V0;
                    c.V1 = mem.ReadU16((uint)(c.S2));
                    c.V0 = c.S1 & 16384;
                    c.V1 = c.V1 + 1;
                    mem.WriteU16((uint)(c.S2), (ushort)c.V1);
                    // With bit 14 set, +124 gets one more than the digit count, for a leading
                    // label record. For example, 305 gives 3 digits and 4 records.
                    if (c.V0 == 0)
                    {
                        mem.WriteU8((uint)(c.S0 + 131), (byte)c.T0);
                        goto L_Setup;
                    }
                    mem.WriteU8((uint)(c.S0 + 131), (byte)c.T0);
                }
                c.V0 = mem.ReadU16((uint)(c.S0 + 124));
                c.V0 = c.V0 + 1;
                mem.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
            }
            L_Setup: ;
            // Calls the function pointer held in a global word with A0 = 4 and A1 = the record
            // count. Its sign-extended 16-bit result is a record index. A zero result skips setup,
            // leaves +44 at 0 and only bumps +46, so the request is retried next frame.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14408));
            c.A1 = mem.ReadU16((uint)(c.S0 + 124));
            c.A0 = 4;
            c.RA = 0x80194904u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // 3a, 12a, 13a, 52a: the index times 52 is added to a fixed base. The index is
                // kept at +100 so step 1 can find the same chain.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                c.T2 = 0;
                c.V0 = mem.ReadU32((uint)(c.S0 + 52));
                c.V1 = 1 << 23;
                mem.WriteU32((uint)(c.S0 + 100), c.A0);
                c.A0 = 4;
                c.V0 = c.V0 | c.V1;
                mem.WriteU32((uint)(c.S0 + 52), c.V0);
                // A0 = 4 - digits is the first significant slot among +128..+131, and T0 = -2 ×
                // digits is the first x offset. For 305, A0 starts at 1 and the offsets are -6, -2
                // and 2, because each digit adds 4.
                c.V1 = mem.ReadU16((uint)(c.S2));
                c.V0 = mem.ReadU16((uint)(c.S2));
                c.A0 = c.A0 - c.V1;
                c.V0 = c.V0 << 1;
                if (c.A3 == 0)
                {
                    c.T0 = 0 - c.V0;
                }
                else
                {
                    c.T0 = 0 - c.V0;
                    // Loop constants: T5 is the flag pair, T1 and A2 are fixed corner bytes for
                    // label records, T3 = 5 is a half height, and T4 is -16 as a 16-bit y offset.
                    c.T5 = c.S1 & 49152;
                    c.T1 = 74;
                    c.A2 = 82;
                    c.T3 = 5;
                    c.T4 = 4294967280u;
                    c.V1 = c.S1 & 16384;
                    c.V0 = c.T2 & 65535;
                    // Walks the chain through the link word at offset 0 of each record until it is
                    // zero. T2 counts passes, so only the first record can become a label.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        if (c.V0 != 0)
                        {
                            c.V0 = 49152u;
                        }
                        else
                        {
                            c.V0 = 49152u;
                            // With both flag bits set, the first record gets fixed corner bytes
                            // 67/89 and 74/82, half size 11 by 5 and offset (0, -16).
                            if (c.T5 != c.V0)
                            {
                                c.T2 = c.T2 + 1;
                            }
                            else
                            {
                                c.T2 = c.T2 + 1;
                                c.V0 = 67;
                                mem.WriteU8((uint)(c.A3 + 36), (byte)c.V0);
                                mem.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
                                c.V0 = 89;
                                mem.WriteU8((uint)(c.A3 + 48), (byte)c.V0);
                                mem.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
                                c.V0 = 11;
                                mem.WriteU8((uint)(c.A3 + 25), (byte)c.T1);
                                mem.WriteU8((uint)(c.A3 + 13), (byte)c.T1);
                                mem.WriteU8((uint)(c.A3 + 49), (byte)c.A2);
                                mem.WriteU8((uint)(c.A3 + 37), (byte)c.A2);
                                mem.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                                mem.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);
                                mem.WriteU16((uint)(c.A3 + 16), (ushort)0);
                                mem.WriteU16((uint)(c.A3 + 18), (ushort)c.T4);
                                goto L_NextPrim;
                            }
                            // With bit 14 clear, the first record is not a label. The code jumps
                            // to the null check without following the link, so the next pass fills
                            // the same record as the first digit.
                            if (c.V1 == 0)
                            {
                                c.V0 = 32;
                                goto L_CheckPrim;
                            }
                            // With bit 14 alone, the label gets corner bytes 32/66, half size 17
                            // by 5, and y offset -24 (4294967272).
                            c.V0 = 32;
                            mem.WriteU8((uint)(c.A3 + 36), (byte)c.V0);
                            mem.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
                            c.V0 = 66;
                            mem.WriteU8((uint)(c.A3 + 48), (byte)c.V0);
                            mem.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
                            c.V0 = 17;
                            mem.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                            c.V0 = 4294967272u;
                            mem.WriteU8((uint)(c.A3 + 25), (byte)c.T1);
                            mem.WriteU8((uint)(c.A3 + 13), (byte)c.T1);
                            mem.WriteU8((uint)(c.A3 + 49), (byte)c.A2);
                            mem.WriteU8((uint)(c.A3 + 37), (byte)c.A2);
                            mem.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);
                            mem.WriteU16((uint)(c.A3 + 16), (ushort)0);
                            mem.WriteU16((uint)(c.A3 + 18), (ushort)c.V0);
                            goto L_NextPrim;
                        }
                        // Digit records get x offset T0 and y offset -16. Their half size is 3 by
                        // 5 when bit 14 is set, otherwise 23 by 0.
                        mem.WriteU16((uint)(c.A3 + 16), (ushort)c.T0);
                        if (c.V1 == 0)
                        {
                            mem.WriteU16((uint)(c.A3 + 18), (ushort)c.T4);
                        }
                        else
                        {
                            mem.WriteU16((uint)(c.A3 + 18), (ushort)c.T4);
                            c.V0 = 3;
                            mem.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                            mem.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);
                            goto L_DigitTexture;
                        }
                        c.V0 = 23;
                        mem.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                        mem.WriteU16((uint)(c.A3 + 30), (ushort)0);
                        L_DigitTexture: ;
                        // Reads the digit byte at +128+A0. Digit d gives left byte 8d+24 and right
                        // byte 8d+30; for example, 3 gives 48 and 54. A zero uses 104 and 110, the
                        // pair a digit of 10 would get.
                        c.V0 = c.A0 & 65535;
                        c.V0 = c.S0 + c.V0;
                        c.V0 = mem.ReadU8((uint)(c.V0 + 128));
                        if (c.V0 == 0)
                        {
                            c.V0 = c.V0 << 3;
                        }
                        else
                        {
                            c.V0 = c.V0 << 3;
                            c.A1 = c.V0 + 24;
                            c.V0 = c.V0 + 30;
                            mem.WriteU8((uint)(c.A3 + 36), (byte)c.A1);
                            mem.WriteU8((uint)(c.A3 + 12), (byte)c.A1);
                            goto L_DigitRight;
                        }
                        c.V0 = 104;
                        mem.WriteU8((uint)(c.A3 + 36), (byte)c.V0);
                        mem.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
                        c.V0 = 110;
                        L_DigitRight: ;
                        mem.WriteU8((uint)(c.A3 + 48), (byte)c.V0);
                        mem.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
                        // Moves the x offset 4 to the right and moves to the next digit slot.
                        c.T0 = c.T0 + 4;
                        c.A0 = c.A0 + 1;
                        c.V0 = 64;
                        mem.WriteU8((uint)(c.A3 + 25), (byte)c.V0);
                        mem.WriteU8((uint)(c.A3 + 13), (byte)c.V0);
                        c.V0 = 73;
                        mem.WriteU8((uint)(c.A3 + 49), (byte)c.V0);
                        mem.WriteU8((uint)(c.A3 + 37), (byte)c.V0);
                        L_NextPrim: ;
                        // Every record gets the same halfwords 26, 504 and 8 at +26, +38 and +50
                        // before the link at offset 0 is followed.
                        c.V0 = 26;
                        mem.WriteU16((uint)(c.A3 + 26), (ushort)c.V0);
                        c.V0 = 504;
                        mem.WriteU16((uint)(c.A3 + 38), (ushort)c.V0);
                        c.V0 = 8;
                        mem.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
                        c.A3 = mem.ReadU32((uint)(c.A3));
                        L_CheckPrim: ;
                        if (c.A3 == 0)
                            break;
                        c.V0 = c.T2 & 65535;
                    }
                    c.V0 = c.T2 & 65535;
                }
                // Ends step 0: clears +46 (the increment at 364 makes it 1), starts the countdown
                // at +132 at 64, and moves to step 1.
                c.V0 = mem.ReadU16((uint)(c.S0 + 44));
                c.V1 = 64;
                mem.WriteU16((uint)(c.S0 + 46), (ushort)0);
                mem.WriteU16((uint)(c.S0 + 132), (ushort)c.V1);
                c.V0 = c.V0 + 1;
                mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
            }
            // Reached on every step-0 frame that does not destroy the entity, including frames
            // where the request returned 0.
            c.V0 = mem.ReadU16((uint)(c.S0 + 46));
            c.V0 = c.V0 + 1;
            mem.WriteU16((uint)(c.S0 + 46), (ushort)c.V0);
            goto L_Exit;
            // The countdown is decremented in 16 bits. Starting from 64, the first step-1 frame
            // sees 63, and the 64th frame reaches 0 and destroys the entity.
            L_Countdown: ;
            c.V1 = mem.ReadU16((uint)(c.S0 + 132));
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            mem.WriteU16((uint)(c.S0 + 132), (ushort)c.V0);
            c.V0 = c.V0 & 65535;
            if (c.V0 != 0)
                goto L_Animate;
            L_Destroy: ;
            c.A0 = c.S0;
            c.RA = 0x80194B20u;
            DestroyEntity_rbo3(c, m);
            goto L_Exit;
            L_Animate: ;
            // Rebuilds the record address from the index at +100 with the same ×52 arithmetic as
            // setup.
            c.V1 = mem.ReadU32((uint)(c.S0 + 100));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            // (flags >> 13) & 6 is twice the bit 14–15 pair. It is ORed with the countdown's low
            // bit to pick one of eight halfwords from a fixed table. That value is written to +14
            // of every record, so it alternates from frame to frame.
            c.V1 = mem.ReadU16((uint)(c.S0 + 48));
            c.V0 = c.A0 & 1;
            c.V1 = c.V1 >> 13;
            c.V1 = c.V1 & 6;
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.T0 = mem.ReadU16((uint)(c.At + 2860));
            // Style 0 and bit 15 alone (4) use the narrowing loop at 484. Any style with bit 14
            // set (2 or 6) uses the pulse loop below.
            if (c.V1 == 0)
            {
                c.V0 = 4;
            }
            else
            {
                c.V0 = 4;
                if (c.V1 != c.V0)
                {
                    if (c.A3 != 0)
                    {
                        c.T1 = 65535u;
                        do
                        {
                            Interrupts.Poll(c, m);
                            // A countdown of 60 or more grows both half sizes by 1, and 56–59
                            // shrinks them by 1 (adding 65535). Below 56 they are left alone.
                            // Starting from 63 gives four grow frames and then four shrink frames,
                            // for no net change.
                            c.V1 = mem.ReadU16((uint)(c.S0 + 132));
                            c.V0 = (uint)(c.V1 < 60u ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                            }
                            else
                            {
                                c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                                c.V0 = mem.ReadU16((uint)(c.A3 + 28));
                                c.V1 = mem.ReadU16((uint)(c.A3 + 30));
                                c.V0 = c.V0 + 1;
                                c.V1 = c.V1 + 1;
                                goto L_StoreSize;
                            }
                            if (c.V0 != 0)
                                goto L_UpdatePositions;
                            c.V0 = mem.ReadU16((uint)(c.A3 + 28));
                            c.V1 = mem.ReadU16((uint)(c.A3 + 30));
                            c.V0 = c.V0 + c.T1;
                            c.V1 = c.V1 + c.T1;
                            L_StoreSize: ;
                            mem.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                            mem.WriteU16((uint)(c.A3 + 30), (ushort)c.V1);
                            L_UpdatePositions: ;
                            // The center is the entity position (+2, +6) plus the record offset
                            // (+16, +18). The x values at +8/+32 and +20/+44 are center minus and
                            // plus +28. The y values at +10/+22 and +34/+46 are center minus and
                            // plus +30, so +28 and +30 act as half extents.
                            c.V1 = mem.ReadU16((uint)(c.S0 + 2));
                            c.A2 = mem.ReadU16((uint)(c.S0 + 6));
                            c.V0 = mem.ReadU16((uint)(c.A3 + 16));
                            c.A1 = mem.ReadU16((uint)(c.A3 + 28));
                            c.A0 = mem.ReadU16((uint)(c.A3 + 28));
                            c.V1 = c.V1 + c.V0;
                            c.A1 = c.V1 - c.A1;
                            c.A0 = c.A0 + c.V1;
                            c.V0 = mem.ReadU16((uint)(c.A3 + 18));
                            c.V1 = mem.ReadU16((uint)(c.A3 + 30));
                            mem.WriteU16((uint)(c.A3 + 14), (ushort)c.T0);
                            mem.WriteU16((uint)(c.A3 + 32), (ushort)c.A1);
                            mem.WriteU16((uint)(c.A3 + 8), (ushort)c.A1);
                            mem.WriteU16((uint)(c.A3 + 44), (ushort)c.A0);
                            mem.WriteU16((uint)(c.A3 + 20), (ushort)c.A0);
                            c.A2 = c.A2 + c.V0;
                            c.V0 = mem.ReadU16((uint)(c.A3 + 30));
                            c.V1 = c.V1 + c.A2;
                            mem.WriteU16((uint)(c.A3 + 46), (ushort)c.V1);
                            mem.WriteU16((uint)(c.A3 + 34), (ushort)c.V1);
                            c.V0 = c.A2 - c.V0;
                            mem.WriteU16((uint)(c.A3 + 22), (ushort)c.V0);
                            mem.WriteU16((uint)(c.A3 + 10), (ushort)c.V0);
                            // +50 becomes 19 for the last five frames (countdown below 6) and 2
                            // before that.
                            c.V0 = mem.ReadU16((uint)(c.S0 + 132));
                            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = 19;
                            }
                            else
                            {
                                c.V0 = 19;
                                c.V0 = 2;
                            }
                            mem.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
                            c.A3 = mem.ReadU32((uint)(c.A3));
                        } while (c.A3 != 0);
                    }
                    // In pulse styles the entity stops moving while +136 is nonzero. The narrowing
                    // styles always reach L_Rise.
                    c.V0 = mem.ReadU16((uint)(c.S0 + 136));
                    if (c.V0 != 0)
                        goto L_Exit;
                    goto L_Rise;
                }
            }
            if (c.A3 != 0)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    // The half width shrinks by 1 per frame down to 3, and the half height grows
                    // by 1 per frame up to 10. For example, a digit that starts at 23 by 0 reaches
                    // 3 by 10 after 20 frames.
                    c.V0 = mem.ReadU16((uint)(c.A3 + 28));
                    c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16((uint)(c.A3 + 28));
                        c.V0 = c.V0 - 1;
                        mem.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                    }
                    c.V0 = mem.ReadU16((uint)(c.A3 + 30));
                    c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16((uint)(c.A3 + 30));
                        c.V0 = c.V0 + 1;
                        mem.WriteU16((uint)(c.A3 + 30), (ushort)c.V0);
                    }
                    // The top edge is center y - (h - 5) and the bottom is top + h, so the bottom
                    // stays 5 below center. The top corners sit at x ± half width, and the bottom
                    // corners at x ± 3, giving a shape wider at the top.
                    c.A1 = mem.ReadU16((uint)(c.S0 + 2));
                    c.A0 = mem.ReadU16((uint)(c.S0 + 6));
                    c.V1 = mem.ReadU16((uint)(c.A3 + 18));
                    c.V0 = mem.ReadU16((uint)(c.A3 + 30));
                    c.A2 = mem.ReadU16((uint)(c.A3 + 30));
                    mem.WriteU16((uint)(c.A3 + 14), (ushort)c.T0);
                    c.A0 = c.A0 + c.V1;
                    c.V0 = c.V0 - 5;
                    c.A0 = c.A0 - c.V0;
                    c.A2 = c.A2 + c.A0;
                    c.V0 = mem.ReadU16((uint)(c.A3 + 16));
                    c.V1 = mem.ReadU16((uint)(c.A3 + 28));
                    mem.WriteU16((uint)(c.A3 + 22), (ushort)c.A0);
                    mem.WriteU16((uint)(c.A3 + 10), (ushort)c.A0);
                    mem.WriteU16((uint)(c.A3 + 46), (ushort)c.A2);
                    mem.WriteU16((uint)(c.A3 + 34), (ushort)c.A2);
                    c.A1 = c.A1 + c.V0;
                    c.V0 = mem.ReadU16((uint)(c.A3 + 28));
                    c.V1 = c.A1 + c.V1;
                    mem.WriteU16((uint)(c.A3 + 20), (ushort)c.V1);
                    c.V0 = c.A1 - c.V0;
                    mem.WriteU16((uint)(c.A3 + 8), (ushort)c.V0);
                    c.V0 = c.A1 - 3;
                    c.A1 = c.A1 + 3;
                    mem.WriteU16((uint)(c.A3 + 32), (ushort)c.V0);
                    mem.WriteU16((uint)(c.A3 + 44), (ushort)c.A1);
                    c.V0 = mem.ReadU16((uint)(c.S0 + 132));
                    c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 19;
                    }
                    else
                    {
                        c.V0 = 19;
                        c.V0 = 2;
                    }
                    mem.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
                    c.A3 = mem.ReadU32((uint)(c.A3));
                } while (c.A3 != 0);
            }
            // Subtracts 32768 from the 32-bit word at +4 on every frame that gets here.
            L_Rise: ;
            c.V0 = mem.ReadU32((uint)(c.S0 + 4));
            c.V1 = 4294934528u;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32((uint)(c.S0 + 4), c.V0);
            L_Exit: ;
            c.RA = mem.ReadU32((uint)(c.SP + 28));
            c.S2 = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Fills the entity at A0 from the layout record at A1. It calls DestroyEntity_rbo3 on the
        /// entity first, then writes its fields, so any fields set before the call may not survive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromLayout_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory) m;
            c.SP = c.SP - 32;
            mem.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            mem.WriteU32((uint)(c.SP + 20), c.S1);
            mem.WriteU32((uint)(c.SP + 24), c.RA);
            c.S1 = c.A1;
            c.RA = 0x80194DA4u;
            DestroyEntity_rbo3(c, m);
            // The low 10 bits of record+4 become the id at +38, which indexes a table of 4-byte
            // words for +40. For example, 7173 gives id 5, and (7173 >> 10) & 7 = 7 is stored at
            // +104.
            c.V0 = mem.ReadU16((uint)(c.S1 + 4));
            c.V0 = c.V0 & 1023;
            mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S0 + 38));
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32((uint)(c.At + 912));
            mem.WriteU32((uint)(c.S0 + 40), c.V0);
            // The record's x and y halfwords have two global halfwords subtracted before they are
            // stored at +2 and +6. That puts the entity relative to those globals.
            c.V0 = mem.ReadU16((uint)(c.S1));
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16((uint)(c.V1 + 12430));
            c.V0 = c.V0 - c.V1;
            mem.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 2));
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16((uint)(c.V1 + 12434));
            c.V0 = c.V0 - c.V1;
            mem.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
            // +48 receives record+8, the flags halfword EntityDamageDisplay_rbo3 reads. +50
            // receives the high byte of record+6.
            c.V0 = mem.ReadU16((uint)(c.S1 + 8));
            mem.WriteU16((uint)(c.S0 + 48), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 6));
            c.V0 = c.V0 >> 8;
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 4));
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 7;
            mem.WriteU16((uint)(c.S0 + 104), (ushort)c.V0);
            c.RA = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Runs the widescreen pre-hook first. The built-in vertical check runs only when the hook
        /// returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_rbo3(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m))
                return;

            CreateEntityWhenInVerticalRange_rbo3_Impl(c, m);
        }

        /// <summary>
        /// Takes a layout record in A0 and creates its entity only if the record's y is inside the
        /// window and its flag bits allow it. It keeps the record in A1, which is where
        /// CreateEntityFromLayout_rbo3 expects it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_rbo3_Impl(CpuContext c, IMemory m)
        {
            var mem = (PSMemory) m;
            c.SP = c.SP - 24;
            // The window runs from the global y halfword minus 64, clamped to 0 when negative as a
            // signed 16-bit value, up to that global plus 288. For example, 30 gives [0, 318]. The
            // record's signed y at +2 must fall inside it, inclusive.
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16((uint)(c.V1 + 12434));
            c.A1 = c.A0;
            mem.WriteU32((uint)(c.SP + 16), c.RA);
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.V1 + 288;
            }
            else
            {
                c.A2 = c.V1 + 288;
                c.A0 = 0;
            }
            c.V1 = (uint)(short)mem.ReadU16((uint)(c.A1 + 2));
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.A2 << 16;
            }
            else
            {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    // The top three bits of record+4 decide what happens. 0 creates only into a
                    // free slot, 40960 creates unconditionally, and every other value, including
                    // 32768, does nothing.
                    c.V0 = mem.ReadU16((uint)(c.A1 + 4));
                    c.V1 = c.V0 & 57344;
                    c.V0 = 32768u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            if (c.V1 != 0)
                                goto L_Exit;
                        }
                        else
                        {
                            c.V0 = 40960u;
                            if (c.V1 != c.V0)
                                goto L_Exit;
                            goto L_LayoutByIndex;
                        }
                        // The byte at record+6 is a slot number. 3v, 48v, 47v, 188v turns it into
                        // an offset of slot × 188 from a fixed entity base.
                        c.V1 = mem.ReadU8((uint)(c.A1 + 6));
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2147942400u;
                        c.V1 = c.V1 + 25304;
                        c.A0 = c.V0 + c.V1;
                        // A slot whose +38 halfword (where CreateEntityFromLayout_rbo3 stores the
                        // id) is nonzero is left alone.
                        c.V0 = mem.ReadU16((uint)(c.A0 + 38));
                        if (c.V0 != 0)
                            goto L_Exit;
                        goto L_Create;
                        L_LayoutByIndex: ;
                        c.V0 = mem.ReadU8((uint)(c.A1 + 6));
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 2147942400u;
                        c.V0 = c.V0 + 25304;
                        c.A0 = c.A0 + c.V0;
                        L_Create: ;
                        // A0 holds the chosen entity and A1 still holds the layout record when the
                        // fill runs.
                        c.RA = 0x80194F54u;
                        CreateEntityFromLayout_rbo3(c, m);
                    }
                }
            }
            L_Exit: ;
            c.RA = mem.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Runs the widescreen pre-hook for the horizontal check. The built-in horizontal check
        /// runs only when the hook returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_rbo3(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m))
                return;

            CreateEntityWhenInHorizontalRange_rbo3_Impl(c, m);
        }
    }
}
