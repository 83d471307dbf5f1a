/*
 * Runs one update of a multi-step state machine for the entity whose address arrives in A0 and is
 * kept in S1, using the register-and-memory calling style of CpuContext and PSMemory. The step
 * halfword at offset 44 picks a branch through a jump table read from memory. Inside the branches,
 * a substep halfword at offset 46 and a countdown at offset 128 order the work. Two companion
 * entities at offsets 188 and 752 from S1 (reached through S2 and S0) are spawned, positioned and
 * fed values from a table of 16-byte entries indexed by the byte at offset 140. Shared words at
 * fixed addresses carry flags and values between steps, and most branches end by passing a small
 * number in A0 to func_801AB6C8.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static partial class SoTN_bo2
    {
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        public static void func_801A3E04( CpuContext c, IMemory m )
        {
            // The cast requires m to be a PSMemory at run time; any other IMemory makes it throw
            // InvalidCastException.
            PSMemory a = ( PSMemory )m;
            // Reserves a 40-byte frame. S0–S4 and RA are saved at offsets 16–36 and restored at
            // the common exit L24, so every branch that reaches L24 leaves these registers as it
            // found them.
            c.SP -= 40u;
            a.WriteU32( c.SP + 20u, c.S1 );
            // S1 holds the entity address for the whole call because A0 is reused for call
            // arguments.
            c.S1 = c.A0;
            // A0 and A1 are the arguments of the first FntPrint: a format address and the current
            // step from offset 44.
            c.A0 = 2149187584u;
            c.A0 += 7924u;
            a.WriteU32( c.SP + 36u, c.RA );
            a.WriteU32( c.SP + 32u, c.S4 );
            a.WriteU32( c.SP + 28u, c.S3 );
            a.WriteU32( c.SP + 24u, c.S2 );
            a.WriteU32( c.SP + 16u, c.S0 );
            c.A1 = a.ReadU16( c.S1 + 44u );
            c.S3 = 2147942400u;
            // S3 and S4 are sign-extended 16-bit values from two fixed addresses. Later branches
            // subtract them from constants to place spawned entities; for example, with S3 = 16
            // the constant 336 gives 320.
            c.S3 = (uint)( short )a.ReadU16( c.S3 + 12430u );
            c.S4 = 2147942400u;
            c.S4 = (uint)( short )a.ReadU16( c.S4 + 12434u );
            // S2 and S0 point 188 and 752 bytes past the entity (752 is four times 188). The spawn
            // and table branches use the same field offsets on both (+2, +6, +52, +132, +136,
            // +141, +142).
            c.S2 = c.S1 + 188u;
            c.RA = 2149203528u;
            SoTN_main.FntPrint( c, m );
            // The second FntPrint shows the word at a fixed address; the branch at L10 writes 1 to
            // this same word.
            c.A1 = 2149056512u;
            c.A1 = a.ReadU32( c.A1 + 2732u );
            c.A0 = 2149187584u;
            c.A0 += 7940u;
            c.S0 = c.S1 + 752u;
            c.RA = 2149203552u;
            SoTN_main.FntPrint( c, m );
            // Forced step change: func_801AB6C8 is called with 8 only when the step is at least 5,
            // bit 0x100 is set in the words at offsets 240 (S2's +52) and 804 (S0's +52), and the
            // step is not already 8. The step is then re-read so the table lookup below uses
            // whatever is stored after the call.
            c.V1 = a.ReadU16( c.S1 + 44u );
            c.V0 = c.V1 < 5u ? 1u : 0u;
            if( c.V0 != 0u )
            {
                c.V0 = c.V1 < 9u ? 1u : 0u;
                goto L0;
            }
            c.V0 = c.V1 < 9u ? 1u : 0u;
            c.V0 = a.ReadU32( c.S1 + 240u );
            c.V0 = c.V0 & 256u;
            if( c.V0 == 0u )
            {
                c.V0 = c.V1 < 9u ? 1u : 0u;
                goto L0;
            }
            c.V0 = c.V1 < 9u ? 1u : 0u;
            c.V0 = a.ReadU32( c.S1 + 804u );
            c.V0 = c.V0 & 256u;
            if( c.V0 == 0u )
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                if( c.V1 == c.V0 )
                {
                    c.V0 = c.V1 < 9u ? 1u : 0u;
                    goto L0;
                }
                c.V0 = c.V1 < 9u ? 1u : 0u;
                c.A0 = 8u;
                c.RA = 2149203628u;
                func_801AB6C8( c, m );
                c.V1 = a.ReadU16( c.S1 + 44u );
            }
            c.V0 = c.V1 < 9u ? 1u : 0u;
            L0:;
            // Steps 9 and above skip the table and go straight to the exit. Otherwise the word at
            // a fixed table base plus step*4 is matched against known code addresses; for example,
            // step 3 reads base+12.
            if( c.V0 == 0u )
            {
                c.V0 = c.V1 << 2;
                goto L24;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At += c.V0;
            c.V0 = a.ReadU32( c.At + 7956u );
            uint switchVariable = c.V0;
            if( switchVariable <= 2149204260u )
            {
                if( switchVariable <= 2149203884u )
                {
                    if( switchVariable == 2149203672u )
                    {
                        goto L1;
                    }
                    if( switchVariable == 2149203884u )
                    {
                        goto L2;
                    }
                }
                else
                {
                    if( switchVariable == 2149204056u )
                    {
                        goto L5;
                    }
                    if( switchVariable == 2149204260u )
                    {
                        goto L7;
                    }
                }
            }
            else if( switchVariable <= 2149204552u )
            {
                if( switchVariable == 2149204364u )
                {
                    goto L8;
                }
                if( switchVariable == 2149204552u )
                {
                    goto L11;
                }
            }
            else
            {
                if( switchVariable == 2149204668u )
                {
                    goto L12;
                }
                if( switchVariable == 2149204832u )
                {
                    goto L14;
                }
                if( switchVariable == 2149204968u )
                {
                    goto L16;
                }
            }
            // A table value not matched above is passed to Dispatcher.Call, and the method returns
            // at once.
            Dispatcher.Call( c, m, c.V0 );return;
            // L1 initialises the entity, then gets an index from the function whose pointer is
            // stored at a fixed address, called with A0=3 and A1=1.
            L1:;
            c.A0 = 2149056512u;
            c.A0 += 1256u;
            c.RA = 2149203688u;
            BO2_InitializeEntity( c, m );
            c.A0 = 3u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32( c.V0 - 14408u );
            c.A1 = 1u;
            c.RA = 2149203712u;
            Dispatcher.Call( c, m, c.V0 );
            // The result is sign-extended from its low 16 bits. A value of -1 (0xFFFF) resets the
            // step to 0 and exits, so this branch runs again on a later call.
            c.V0 = c.V0 << 16;
            c.V1 = ( uint )( ( int )c.V0 >> 16 );
            c.V0 = 4294967295u;
            if( c.V1 != c.V0 )
            {
                c.V0 = c.V1 << 1;
                goto L34;
            }
            c.V0 = c.V1 << 1;
            a.WriteU16( c.S1 + 44u, ( ushort )0u );
            goto L24;
            // Computes the record address as base + 52*index: V0 goes 2i, 3i, 12i, 13i, 52i, so
            // index 2 gives base+104. The index is kept at offset 100 and the record pointer at
            // offset 124.
            L34:;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            a.WriteU32( c.S1 + 100u, c.V1 );
            c.V1 = 2148007936u;
            c.V1 += 28652u;
            c.V0 += c.V1;
            c.V1 = a.ReadU32( c.S1 + 52u );
            c.A0 = 8388608u;
            a.WriteU32( c.S1 + 124u, c.V0 );
            // Sets bit 0x800000 in the entity's word at offset 52 and keeps its other bits.
            c.V1 |= c.A0;
            a.WriteU32( c.S1 + 52u, c.V1 );
            // Bytes 4–6 are cleared before the word at +4 is read. The word copied to +16, +28 and
            // +40 therefore keeps only its byte at +7 from before, so the order of these writes
            // and reads matters.
            a.WriteU8( c.V0 + 6u, ( byte )0u );
            a.WriteU8( c.V0 + 5u, ( byte )0u );
            a.WriteU8( c.V0 + 4u, ( byte )0u );
            c.A0 = a.ReadU32( c.V0 + 4u );
            c.A1 = a.ReadU32( c.V0 + 4u );
            c.A2 = a.ReadU32( c.V0 + 4u );
            c.V1 = 256u;
            a.WriteU16( c.V0 + 44u, ( ushort )c.V1 );
            a.WriteU16( c.V0 + 20u, ( ushort )c.V1 );
            a.WriteU16( c.V0 + 46u, ( ushort )c.V1 );
            a.WriteU16( c.V0 + 34u, ( ushort )c.V1 );
            c.V1 = 496u;
            a.WriteU16( c.V0 + 38u, ( ushort )c.V1 );
            c.V1 = 8u;
            a.WriteU16( c.V0 + 32u, ( ushort )0u );
            a.WriteU16( c.V0 + 8u, ( ushort )0u );
            a.WriteU16( c.V0 + 22u, ( ushort )0u );
            a.WriteU16( c.V0 + 10u, ( ushort )0u );
            a.WriteU16( c.V0 + 50u, ( ushort )c.V1 );
            a.WriteU32( c.V0 + 16u, c.A0 );
            a.WriteU32( c.V0 + 28u, c.A1 );
            a.WriteU32( c.V0 + 40u, c.A2 );
            // Resets the table index at offset 140 so later table branches start from the first
            // 16-byte entry. Execution then falls into L2 in the same call.
            a.WriteU8( c.S1 + 140u, ( byte )0u );
            // L2 gate: a byte and two words at fixed addresses are tested. If all three are zero,
            // only bit 0x10 of another fixed word (at L3) decides whether func_801AB6C8 gets 2. If
            // any is nonzero, the step advances only when BO2_GetDistanceToPlayerX returns a
            // signed value below 16. L10 and L18 repeat this three-way test.
            L2:;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU8( c.V0 - 16736u );
            if( c.V0 == 0u )
            {
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32( c.V0 - 13920u );
                if( c.V0 == 0u )
                {
                    c.V0 = 2148073472u;
                    c.V0 = a.ReadU32( c.V0 + 30996u );
                    if( c.V0 == 0u )
                    {
                        goto L3;
                    }
                }
            }
            c.RA = 2149203952u;
            BO2_GetDistanceToPlayerX( c, m );
            c.V0 = ( int )c.V0 < 16 ? 1u : 0u;
            if( c.V0 == 0u )
            {
                c.V0 = 1u;
                goto L24;
            }
            // Before func_801AB6C8(2), this sets one shared word to 1, clears another, stores 797
            // in a third, and calls the pointer at a fixed address with A0=797. L20 and L21 later
            // write these same shared words.
            c.V0 = 1u;
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32( c.V1 - 14372u );
            c.At = 2149056512u;
            a.WriteU32( c.At + 2932u, c.V0 );
            c.V0 = 797u;
            c.At = 2148073472u;
            a.WriteU32( c.At + 31016u, 0u );
            c.At = 2148073472u;
            a.WriteU32( c.At + 30992u, c.V0 );
            c.A0 = 797u;
            c.RA = 2149204008u;
            Dispatcher.Call( c, m, c.V1 );
            goto L4;
            L3:;
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32( c.V0 + 26860u );
            c.V0 = c.V0 & 16u;
            if( c.V0 == 0u )
            {
                goto L24;
            }
            L4:;
            c.A0 = 2u;
            c.RA = 2149204048u;
            func_801AB6C8( c, m );
            goto L24;
            // L5 switches on the substep at +46: 0 spawns two type-40 entities, 1 counts down, and
            // any other value exits.
            L5:;
            c.V1 = a.ReadU16( c.S1 + 46u );
            if( c.V1 == 0u )
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if( c.V1 != c.V0 )
                {
                    goto L24;
                }
                goto L6;
            }
            // The first spawn goes into a fixed slot address kept in S0, and the absolute writes
            // below land at slot+2, +6 and +48. The second spawn is at slot+188 and gets 160−S3
            // and the same 208−S4, with +48 set to 1 where the first gets 0. For example, with S3
            // = 16 and S4 = 8, the first gets 320 and 200 and the second 144 and 200.
            c.S0 = 2148007936u;
            c.S0 -= 31208u;
            c.A0 = 40u;
            c.A1 = c.S0;
            c.RA = 2149204108u;
            BO2_CreateEntityFromCurrentEntity( c, m );
            c.A1 = c.S0 + 188u;
            c.V0 = 336u;
            c.V0 -= c.S3;
            c.S0 = 208u;
            c.S0 -= c.S4;
            c.At = 2148007936u;
            a.WriteU16( c.At - 31206u, ( ushort )c.V0 );
            c.At = 2148007936u;
            a.WriteU16( c.At - 31202u, ( ushort )c.S0 );
            c.At = 2148007936u;
            a.WriteU16( c.At - 31160u, ( ushort )0u );
            c.A0 = 40u;
            c.RA = 2149204160u;
            BO2_CreateEntityFromCurrentEntity( c, m );
            c.V0 = 160u;
            c.V0 -= c.S3;
            c.At = 2148007936u;
            a.WriteU16( c.At - 31018u, ( ushort )c.V0 );
            c.V0 = 1u;
            c.At = 2148007936u;
            a.WriteU16( c.At - 31014u, ( ushort )c.S0 );
            c.At = 2148007936u;
            a.WriteU16( c.At - 30972u, ( ushort )c.V0 );
            c.V0 = a.ReadU16( c.S1 + 46u );
            c.V1 = 128u;
            // Starts the countdown at offset 128 at 128 and moves the substep to 1.
            a.WriteU16( c.S1 + 128u, ( ushort )c.V1 );
            c.V0 += 1u;
            a.WriteU16( c.S1 + 46u, ( ushort )c.V0 );
            // L6 decrements the countdown. Shifting left by 16 tests only the low 16 bits, so a
            // start of 128 reaches zero on the 128th call, counting the starting one. A countdown
            // already at 0 wraps to 0xFFFF instead of firing. At zero, func_801AB6C8 gets 3.
            L6:;
            c.V0 = a.ReadU16( c.S1 + 128u );
            c.V0 -= 1u;
            a.WriteU16( c.S1 + 128u, ( ushort )c.V0 );
            c.V0 = c.V0 << 16;
            if( c.V0 != 0u )
            {
                goto L24;
            }
            c.A0 = 3u;
            c.RA = 2149204252u;
            func_801AB6C8( c, m );
            goto L24;
            // L7 spawns type 23 into S0 and type 27 into S2 and sets their halfwords at +2 and +6
            // from S3 and S4; with S3 = S4 = 0, S0 gets 352 and 168 and S2 gets 160 and 181. It
            // calls the pointer at a fixed address with A0=4 and A1=2, passes 4 to func_801AB6C8,
            // and falls into L8 in the same call.
            L7:;
            c.A0 = 23u;
            c.A1 = c.S0;
            c.RA = 2149204272u;
            BO2_CreateEntityFromCurrentEntity( c, m );
            c.A0 = 27u;
            c.A1 = c.S2;
            c.RA = 2149204284u;
            BO2_CreateEntityFromCurrentEntity( c, m );
            c.A0 = 4u;
            c.V0 = 352u;
            c.V0 -= c.S3;
            a.WriteU16( c.S0 + 2u, ( ushort )c.V0 );
            c.V0 = 168u;
            c.V0 -= c.S4;
            a.WriteU16( c.S0 + 6u, ( ushort )c.V0 );
            c.V0 = 160u;
            c.V0 -= c.S3;
            a.WriteU16( c.S2 + 2u, ( ushort )c.V0 );
            c.V0 = 181u;
            c.V0 -= c.S4;
            a.WriteU16( c.S2 + 6u, ( ushort )c.V0 );
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32( c.V0 - 14272u );
            c.A1 = 2u;
            c.RA = 2149204356u;
            Dispatcher.Call( c, m, c.V0 );
            c.A0 = 4u;
            c.RA = 2149204364u;
            func_801AB6C8( c, m );
            // L8: substep 0 starts a 256 countdown and moves to 1, and this call already
            // decrements it to 255. Substep 1 keeps counting and, at zero, goes to L22 to make the
            // substep 2. Substep 2 goes to L10, and other values exit. The signed test below 2
            // matches only 0 and 1 because the substep is read as an unsigned halfword.
            L8:;
            c.V1 = a.ReadU16( c.S1 + 46u );
            c.V0 = 1u;
            if( c.V1 == c.V0 )
            {
                c.V0 = ( int )c.V1 < 2 ? 1u : 0u;
            }
            else
            {
                c.V0 = ( int )c.V1 < 2 ? 1u : 0u;
                if( c.V0 != 0u )
                {
                    if( c.V1 != 0u )
                    {
                        c.V1 = 256u;
                        goto L24;
                    }
                    c.V1 = 256u;
                    c.V0 = a.ReadU16( c.S1 + 46u );
                    a.WriteU16( c.S1 + 128u, ( ushort )c.V1 );
                    c.V0 += 1u;
                    a.WriteU16( c.S1 + 46u, ( ushort )c.V0 );
                }
                else
                {
                    c.V0 = 2u;
                    if( c.V1 != c.V0 )
                    {
                        goto L24;
                    }
                    goto L10;
                }
            }
            c.V0 = a.ReadU16( c.S1 + 128u );
            c.V0 -= 1u;
            a.WriteU16( c.S1 + 128u, ( ushort )c.V0 );
            c.V0 = c.V0 << 16;
            if( c.V0 != 0u )
            {
                goto L24;
            }
            goto L22;
            // L10 writes 1 to the word shown by the second FntPrint when any of the three shared
            // values tested at L2 is nonzero. Every path then ends at L15 with func_801AB6C8(5).
            L10:;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU8( c.V0 - 16736u );
            if( c.V0 != 0u )
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32( c.V0 - 13920u );
                if( c.V0 != 0u )
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.V0 = 2148073472u;
                    c.V0 = a.ReadU32( c.V0 + 30996u );
                    if( c.V0 == 0u )
                    {
                        c.V0 = 1u;
                        goto L15;
                    }
                    c.V0 = 1u;
                }
            }
            c.At = 2149056512u;
            a.WriteU32( c.At + 2732u, c.V0 );
            goto L15;
            // L11 finds the 16-byte entry at a fixed base plus index*16, so index 3 gives base+48.
            // An entity whose +52 word has bit 0x100 set keeps its fields. Otherwise S0 gets
            // entry+0 at +132 and entry+4 at +136, and S2 gets entry+8 and entry+12 the same way.
            // func_801AB6C8 then gets 6.
            L11:;
            c.A1 = 2149056512u;
            c.A1 += 2740u;
            c.V1 = a.ReadU8( c.S1 + 140u );
            c.V0 = a.ReadU32( c.S0 + 52u );
            c.V1 = c.V1 << 4;
            c.V0 = c.V0 & 256u;
            if( c.V0 != 0u )
            {
                c.A1 = c.V1 + c.A1;
            }
            else
            {
                c.A1 = c.V1 + c.A1;
                c.A0 = a.ReadU32( c.A1 );
                a.WriteU32( c.S0 + 132u, c.A0 );
                c.V0 = a.ReadU16( c.A1 + 4u );
                a.WriteU16( c.S0 + 136u, ( ushort )c.V0 );
            }
            c.V0 = a.ReadU32( c.S2 + 52u );
            c.V0 = c.V0 & 256u;
            if( c.V0 == 0u )
            {
                c.A0 = a.ReadU32( c.A1 + 8u );
                a.WriteU32( c.S2 + 132u, c.A0 );
                c.V0 = a.ReadU16( c.A1 + 12u );
                a.WriteU16( c.S2 + 136u, ( ushort )c.V0 );
            }
            c.A0 = 6u;
            c.RA = 2149204660u;
            func_801AB6C8( c, m );
            goto L24;
            // L12 waits until the bytes at +141 of both S0 and S2 are nonzero.
            L12:;
            c.V0 = a.ReadU8( c.S0 + 141u );
            if( c.V0 == 0u )
            {
                goto L24;
            }
            c.V0 = a.ReadU8( c.S2 + 141u );
            if( c.V0 == 0u )
            {
                goto L24;
            }
            c.V0 = a.ReadU8( c.S1 + 140u );
            c.A1 = 2149056512u;
            c.A1 += 2740u;
            c.V0 = c.V0 << 4;
            c.A1 = c.V0 + c.A1;
            // The distance is checked only when entry+12 holds 14 and entry+4 holds 12. The signed
            // halfwords at +2 of S0 and S2 are subtracted and made absolute; a result under 64
            // sets S0's +136 to 11 and S2's to 24. Values 100 and 150 give 50, so both are set;
            // 100 and 200 give 100, so neither is.
            c.V1 = a.ReadU32( c.A1 + 12u );
            c.V0 = 14u;
            if( c.V1 != c.V0 )
            {
                c.A0 = 7u;
            }
            else
            {
                c.A0 = 7u;
                c.V1 = a.ReadU32( c.A1 + 4u );
                c.V0 = 12u;
                if( c.V1 != c.V0 )
                {
                    c.V0 = 1u;
                    goto L13;
                }
                c.V0 = 1u;
                c.V1 = ( uint )( short )a.ReadU16( c.S0 + 2u );
                c.V0 = ( uint )( short )a.ReadU16( c.S2 + 2u );
                c.A0 = c.V1 - c.V0;
                if( ( int )c.A0 >= 0 )
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = 0u - c.V0;
                }
                c.V0 = ( int )c.V0 < 64 ? 1u : 0u;
                if( c.V0 == 0u )
                {
                    c.V0 = 11u;
                }
                else
                {
                    c.V0 = 11u;
                    a.WriteU16( c.S0 + 136u, ( ushort )c.V0 );
                    c.V0 = 24u;
                    a.WriteU16( c.S2 + 136u, ( ushort )c.V0 );
                }
                c.A0 = 7u;
            }
            // Every path here writes 1 to +142 of both entities and passes 7 to func_801AB6C8.
            c.V0 = 1u;
            L13:;
            a.WriteU8( c.S2 + 142u, ( byte )c.V0 );
            a.WriteU8( c.S0 + 142u, ( byte )c.V0 );
            c.RA = 2149204824u;
            func_801AB6C8( c, m );
            goto L24;
            // L14 advances the 8-bit index at +140, where 255 wraps to 0, and loads the new entry.
            // A2 keeps the old index.
            L14:;
            c.A2 = a.ReadU8( c.S1 + 140u );
            c.V0 = c.A2 + 1u;
            a.WriteU8( c.S1 + 140u, ( byte )c.V0 );
            c.V0 = a.ReadU8( c.S1 + 140u );
            c.A1 = 2149056512u;
            c.A1 += 2740u;
            c.V0 = c.V0 << 4;
            c.A1 = c.V0 + c.A1;
            c.V1 = a.ReadU32( c.A1 + 12u );
            c.V0 = 24u;
            // When the new entry's +12 word is 24, the +2 halfwords of S0 and S2 are taken
            // relative to a signed halfword g at a fixed address and multiplied. A negative low 32
            // bits means they lie on opposite sides of g, so the index skips one more entry. For
            // example, 100 and 200 with g = 150 give −50·50 = −2500, so old index 4 becomes 6.
            if( c.V1 == c.V0 )
            {
                c.A0 = ( uint )( short )a.ReadU16( c.S0 + 2u );
                c.V1 = 2147942400u;
                c.V1 = ( uint )( short )a.ReadU16( c.V1 + 13274u );
                c.V0 = ( uint )( short )a.ReadU16( c.S2 + 2u );
                c.A0 -= c.V1;
                c.V0 -= c.V1;
                ulong mulResult = ( ulong )( ( int )c.A0 * ( long )( int )c.V0 );
                c.LO = ( uint )mulResult;
                c.HI = ( uint )( mulResult >> 32 );
                c.V0 = c.LO;
                if( ( int )c.V0 >= 0 )
                {
                    c.V0 = c.A2 + 2u;
                }
                else
                {
                    c.V0 = c.A2 + 2u;
                    a.WriteU8( c.S1 + 140u, ( byte )c.V0 );
                    c.A1 += 16u;
                }
            }
            // A first word of 0xFFFFFFFF in the chosen entry resets the index to 0, so the next
            // L11 or L14 read starts over. func_801AB6C8 then gets 5.
            c.V1 = a.ReadU32( c.A1 );
            c.V0 = 4294967295u;
            if( c.V1 == c.V0 )
            {
                a.WriteU8( c.S1 + 140u, ( byte )0u );
            }
            L15:;
            c.A0 = 5u;
            c.RA = 2149204960u;
            func_801AB6C8( c, m );
            goto L24;
            // L16 indexes a second jump table at a fixed base plus substep*4 for substeps 0–5; 6
            // and above exit. One table value leads straight to L24.
            L16:;
            c.V1 = a.ReadU16( c.S1 + 46u );
            c.V0 = c.V1 < 6u ? 1u : 0u;
            if( c.V0 == 0u )
            {
                c.V0 = c.V1 << 2;
                goto L24;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At += c.V0;
            c.V0 = a.ReadU32( c.At + 7996u );
            switchVariable = c.V0;
            if( switchVariable <= 2149205240u )
            {
                if( switchVariable == 2149205012u )
                {
                    goto L17;
                }
                if( switchVariable == 2149205080u )
                {
                    goto L18;
                }
                if( switchVariable == 2149205240u )
                {
                    goto L19;
                }
            }
            else
            {
                if( switchVariable == 2149205272u )
                {
                    goto L20;
                }
                if( switchVariable == 2149205404u )
                {
                    goto L21;
                }
                if( switchVariable == 2149205480u )
                {
                    goto L24;
                }
            }
            Dispatcher.Call( c, m, c.V0 );return;
            // L17 calls the pointer at a fixed address with A0=146 and the pointer used by L7 with
            // A0=4 and A1=1. It starts a 256 countdown, advances the substep, and falls into L18.
            L17:;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32( c.V0 - 14372u );
            c.A0 = 146u;
            c.RA = 2149205032u;
            Dispatcher.Call( c, m, c.V0 );
            c.A0 = 4u;
            c.V0 = 256u;
            a.WriteU16( c.S1 + 128u, ( ushort )c.V0 );
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32( c.V0 - 14272u );
            c.A1 = 1u;
            c.RA = 2149205064u;
            Dispatcher.Call( c, m, c.V0 );
            c.V0 = a.ReadU16( c.S1 + 46u );
            c.V0 += 1u;
            a.WriteU16( c.S1 + 46u, ( ushort )c.V0 );
            // L18 advances the substep once when the countdown hits zero. If any of the three
            // shared values from L2 is nonzero, L22 advances it again. Otherwise types 37 and 38
            // are spawned, and +48 of the first slot and a shared halfword are set to 1, with only
            // the single advance.
            L18:;
            c.V0 = a.ReadU16( c.S1 + 128u );
            c.V0 -= 1u;
            a.WriteU16( c.S1 + 128u, ( ushort )c.V0 );
            c.V0 = c.V0 << 16;
            if( c.V0 != 0u )
            {
                goto L24;
            }
            c.V0 = a.ReadU16( c.S1 + 46u );
            c.V0 += 1u;
            a.WriteU16( c.S1 + 46u, ( ushort )c.V0 );
            c.V0 = 2147745792u;
            c.V0 = a.ReadU8( c.V0 - 16736u );
            if( c.V0 != 0u )
            {
                goto L22;
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32( c.V0 - 13920u );
            if( c.V0 != 0u )
            {
                goto L22;
            }
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32( c.V0 + 30996u );
            if( c.V0 != 0u )
            {
                c.A0 = 37u;
                goto L22;
            }
            c.A0 = 37u;
            c.S0 = 2148007936u;
            c.S0 -= 14664u;
            c.A1 = c.S0;
            c.RA = 2149205200u;
            BO2_CreateEntityFromCurrentEntity( c, m );
            // A1 is taken from S0 before S0 is reused to hold the 1 written after the second
            // spawn.
            c.A1 = c.S0 - 19552u;
            c.S0 = 1u;
            c.At = 2148007936u;
            a.WriteU16( c.At - 14616u, ( ushort )c.S0 );
            c.A0 = 38u;
            c.RA = 2149205224u;
            BO2_CreateEntityFromCurrentEntity( c, m );
            c.At = 2147942400u;
            a.WriteU16( c.At + 31368u, ( ushort )c.S0 );
            goto L24;
            // L19 waits for bit 0x1000 of the same word whose bit 0x10 L3 tests, then advances the
            // substep through L22.
            L19:;
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32( c.V0 + 26860u );
            c.V0 = c.V0 & 4096u;
            if( c.V0 != 0u )
            {
                goto L22;
            }
            goto L24;
            // L20 asks BO2_AllocEntity for an entity between two fixed addresses 6016 bytes apart.
            // A zero result leaves the substep unchanged, so the allocation is retried on the next
            // call.
            L20:;
            c.A0 = 2148007936u;
            c.A0 -= 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149205288u;
            BO2_AllocEntity( c, m );
            c.S0 = c.V0;
            if( c.S0 == 0u )
            {
                c.A0 = 36u;
                goto L24;
            }
            c.A0 = 36u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149205312u;
            BO2_CreateEntityFromEntity( c, m );
            // Places the new entity at 256 and 128 minus the halfwords S3 and S4 came from. They
            // are read unsigned here, but only the low 16 bits are stored, so the result equals a
            // signed read. It also sets shared words: 1 where L2 and L21 write 0, 0 where L2
            // writes 1, and 803 where L2 writes 797.
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16( c.V1 + 12430u );
            c.V0 = 1u;
            c.At = 2148073472u;
            a.WriteU32( c.At + 31016u, c.V0 );
            c.V0 = 256u;
            c.At = 2149056512u;
            a.WriteU32( c.At + 2932u, 0u );
            c.V0 -= c.V1;
            a.WriteU16( c.S0 + 2u, ( ushort )c.V0 );
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16( c.V1 + 12434u );
            c.V0 = 2u;
            a.WriteU16( c.S0 + 48u, ( ushort )c.V0 );
            c.V0 = 128u;
            c.V0 -= c.V1;
            a.WriteU16( c.S0 + 6u, ( ushort )c.V0 );
            c.V0 = a.ReadU16( c.S1 + 46u );
            c.V1 = 803u;
            c.At = 2148073472u;
            a.WriteU32( c.At + 30992u, c.V1 );
            c.V0 += 1u;
            goto L23;
            // L21 waits while the pointer at a fixed address returns nonzero. Once it returns 0,
            // L21 clears the shared word L20 set to 1 and passes the word where L20 stored 803 to
            // another pointer.
            L21:;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32( c.V0 - 14344u );
            c.RA = 2149205424u;
            Dispatcher.Call( c, m, c.V0 );
            if( c.V0 != 0u )
            {
                goto L24;
            }
            c.A0 = 2148073472u;
            c.A0 = a.ReadU32( c.A0 + 30992u );
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32( c.V0 - 14372u );
            c.At = 2148073472u;
            a.WriteU32( c.At + 31016u, 0u );
            c.RA = 2149205464u;
            Dispatcher.Call( c, m, c.V0 );
            // L22 and L23 store substep+1 at offset 46; L20 enters at L23 with the sum already
            // computed.
            L22:;
            c.V0 = a.ReadU16( c.S1 + 46u );
            c.V0 += 1u;
            L23:;
            a.WriteU16( c.S1 + 46u, ( ushort )c.V0 );
            // Common exit: restores the saved registers and releases the 40-byte frame.
            L24:;
            c.RA = a.ReadU32( c.SP + 36u );
            c.S4 = a.ReadU32( c.SP + 32u );
            c.S3 = a.ReadU32( c.SP + 28u );
            c.S2 = a.ReadU32( c.SP + 24u );
            c.S1 = a.ReadU32( c.SP + 20u );
            c.S0 = a.ReadU32( c.SP + 16u );
            c.SP += 40u;
        }
    }
}
