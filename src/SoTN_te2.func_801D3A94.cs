/*
 * Runs one update step for the entity whose pointer arrives in A0, using a state machine keyed by
 * the halfword at offset 44. Some states also use a sub-step at offset 46. States walk back and
 * forth, pick random timed actions, animate, spawn child entities through TE2_AllocEntity and
 * TE2_CreateEntityFromEntity, and pass state changes to func_801C6BEC and func_801C6C0C. The
 * halfword at offset 128 is a counter shared across states. Offset 20 holds a facing value that
 * sets the sign of the horizontal speed at offset 8 and of child position offsets. Paths end at
 * l_801D3BC8, which restores the saved registers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D3A94(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Opens a 40-byte frame and saves RA and S0 through S4. S1 takes the entity pointer so
            // it survives the many calls that overwrite A0.
            c.SP -= 40;
            a.WriteU32((uint)(c.SP + 20), c.S1);
            c.S1 = c.A0;
            a.WriteU32((uint)(c.SP + 36), c.RA);
            a.WriteU32((uint)(c.SP + 32), c.S4);
            a.WriteU32((uint)(c.SP + 28), c.S3);
            a.WriteU32((uint)(c.SP + 24), c.S2);
            a.WriteU32((uint)(c.SP + 16), c.S0);
            // Tests bit 256 of the word at offset 52. If it is set while the state is below 8
            // (unsigned, so not states 8 or 255), a sound plays and func_801C6BEC is called with
            // 8. The dispatch below then reads the state as it stands after that call.
            c.V0 = a.ReadU32((uint)(c.S1 + 52));
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                // S0 is 3 on both branches. States 4 and 5 later compare the word at offset 80
                // against it.
                c.S0 = 3;
            } else {
                c.S0 = 3;
                c.V0 = a.ReadU16((uint)(c.S1 + 44));
                c.V0 = (c.V0 < 8) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.A0 = 1964;
                    c.RA = 0x801D3AE4;
                    TE2_PlaySfxPositional(c, m);
                    c.A0 = 8;
                    c.RA = 0x801D3AEC;
                    func_801C6BEC(c, m);
                }
            }
            // Dispatches on the state. 3 runs the block after this branch, 0 initializes and then
            // falls into state 1, 1 goes to l_801D3AD4, 2 to l_801D3B28, 4 to l_801D3B3C, 5 to
            // l_801D3B64, 8 to l_801D3BA8 and 255 to l_801D3BAC. Any other value goes straight to
            // the exit.
            c.V1 = a.ReadU16((uint)(c.S1 + 44));
            if (c.V1 == c.S0) {
                c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    if (c.V1 == c.V0) {
                        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                        goto l_801D3AD4;
                    }
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 == 0) {
                        goto l_801D3B28;
                    }
                    // The value read is an unsigned halfword below 2 and not 1, so only 0 reaches
                    // l_801D3AF4.
                    if (c.V1 != 0) {
                        goto l_801D3BC8;
                    }
                    goto l_801D3AF4;
                }
                c.V0 = 5;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 5) ? 1u : 0u;
                    goto l_801D3B64;
                }
                c.V0 = ((int)c.V1 < 5) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 8;
                    goto l_801D3B3C;
                }
                c.V0 = 8;
                if (c.V1 == c.V0) {
                    c.V0 = 255;
                    goto l_801D3BA8;
                }
                c.V0 = 255;
                if (c.V1 != c.V0) {
                    goto l_801D3BC8;
                }
                goto l_801D3BAC;
// State 0 initializes from a fixed data address, sets offset 86 to 1 and sets facing. It then
// builds a companion in the slot at self+188 with 44 in A0. That slot's offset 36 is self+224,
// because 188+36 = 224, and it is set one above the parent's offset 36. Execution then falls into
// state 1 in the same call.
l_801D3AF4:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2632;
                c.RA = 0x801D3B60;
                TE2_InitializeEntity(c, m);
                c.V0 = 1;
                a.WriteU16((uint)(c.S1 + 86), (ushort)c.V0);
                c.RA = 0x801D3B6C;
                TE2_GetSideToPlayer(c, m);
                c.A0 = 44;
                c.A1 = c.S1;
                c.A2 = c.S1 + 188;
                c.V0 = c.V0 & 1;
                // Facing is the inverted low bit of TE2_GetSideToPlayer. A result of 0 gives
                // facing 1, which selects the positive speed in the walking states.
                c.V0 = c.V0 ^ 1;
                a.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                c.RA = 0x801D3B88;
                TE2_CreateEntityFromEntity(c, m);
                c.V0 = a.ReadU16((uint)(c.S1 + 36));
                c.V0 = c.V0 + 1;
                a.WriteU16((uint)(c.S1 + 224), (ushort)c.V0);
// State 1 calls the routine at a fixed address through Dispatcher. If bit 0 of the result is set,
// control joins l_801D3B14, which calls func_801C6BEC with 2; otherwise the call ends.
l_801D3AD4:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8068;
                c.RA = 0x801D3BA8;
                Dispatcher.Call(c, m, 0x801C61AC);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    goto l_801D3B14;
                }
                goto l_801D3BC8;
// State 2, first entry (sub-step 0): sets the counter at 128 to 64 and advances the sub-step so
// this setup runs only once.
l_801D3B28:
                c.V0 = a.ReadU16((uint)(c.S1 + 46));
                if (c.V0 != 0) {
                    c.V1 = 64;
                } else {
                    c.V1 = 64;
                    c.V0 = a.ReadU16((uint)(c.S1 + 46));
                    a.WriteU16((uint)(c.S1 + 128), (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    a.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 7924;
                c.A1 = c.S1;
                c.RA = 0x801D3BEC;
                TE2_AnimateEntity(c, m);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8052;
                c.RA = 0x801D3BFC;
                TE2_UnkCollisionFunc2(c, m);
                // Speed at offset 8 is +16384 when facing is nonzero. Otherwise it is -16384,
                // written as its 32-bit two's-complement value.
                c.V0 = a.ReadU16((uint)(c.S1 + 20));
                if (c.V0 != 0) {
                    c.V0 = 16384;
                } else {
                    c.V0 = 16384;
                    c.V0 = 4294950912;
                }
                a.WriteU32((uint)(c.S1 + 8), c.V0);
                c.V0 = a.ReadU16((uint)(c.S1 + 128));
                c.V0 = c.V0 - 1;
                a.WriteU16((uint)(c.S1 + 128), (ushort)c.V0);
                // Shifting left by 16 tests only the low halfword of the decremented counter. A
                // counter of 1 becomes 0 and fires; 0 wraps to 0xFFFF and does not fire. On
                // firing, the counter reloads 64 and facing flips, so the entity reverses every 64
                // calls.
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    c.V1 = 64;
                } else {
                    c.V1 = 64;
                    c.V0 = a.ReadU16((uint)(c.S1 + 20));
                    a.WriteU16((uint)(c.S1 + 128), (ushort)c.V1);
                    c.V0 = c.V0 ^ 1;
                    a.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                }
                c.RA = 0x801D3C48;
                TE2_GetDistanceToPlayerX(c, m);
                // The distance compare is signed. The call reaches func_801C6BEC with 3 only
                // within 96 on X and when the side bit from TE2_GetSideToPlayer differs from the
                // facing value; otherwise the call ends.
                c.V0 = ((int)c.V0 < 96) ? 1u : 0u;
                if (c.V0 == 0) {
                    goto l_801D3BC8;
                }
                c.RA = 0x801D3C5C;
                TE2_GetSideToPlayer(c, m);
                c.V1 = a.ReadU16((uint)(c.S1 + 20));
                c.V0 = c.V0 & 1;
                if (c.V0 == c.V1) {
                    goto l_801D3BC8;
                }
                c.A0 = 3;
                c.RA = 0x801D3C74;
                func_801C6BEC(c, m);
                goto l_801D3BC8;
            }
            // State 3, sub-step 0: faces using TE2_GetSideToPlayer and loads the counter from one
            // of four halfwords in a fixed table. The index is the low two bits of Random_te2,
            // doubled for the byte offset; a random value of 6 gives index 2 and byte offset 4.
            c.V0 = a.ReadU16((uint)(c.S1 + 46));
            if (c.V0 == 0) {
                c.RA = 0x801D3C94;
                TE2_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                a.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                c.RA = 0x801D3CA4;
                Random_te2(c, m);
                c.V0 = c.V0 & 3;
                c.V0 = c.V0 << 1;
                c.V1 = a.ReadU16((uint)(c.S1 + 46));
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16((uint)(c.At + 8136));
                c.V1 = c.V1 + 1;
                a.WriteU16((uint)(c.S1 + 128), (ushort)c.V0);
                a.WriteU16((uint)(c.S1 + 46), (ushort)c.V1);
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7924;
            c.A1 = c.S1;
            c.RA = 0x801D3CD8;
            TE2_AnimateEntity(c, m);
            // A zero result from TE2_AnimateEntity recomputes facing from the player side.
            if (c.V0 == 0) {
                c.RA = 0x801D3CE8;
                TE2_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                a.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8052;
            c.RA = 0x801D3D04;
            TE2_UnkCollisionFunc2(c, m);
            // The collision result is kept in S0 for use after the countdown. Its bit 128 forces
            // the counter to 1 so the decrement below expires it in this same call.
            c.S0 = c.V0;
            c.V0 = c.S0 & 128;
            if (c.V0 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                a.WriteU16((uint)(c.S1 + 128), (ushort)c.V0);
            }
            // Uses a faster speed of ±28672, with the same sign rule as state 2.
            c.V0 = a.ReadU16((uint)(c.S1 + 20));
            if (c.V0 != 0) {
                c.V0 = 28672;
            } else {
                c.V0 = 28672;
                c.V0 = 4294938624;
            }
            a.WriteU32((uint)(c.S1 + 8), c.V0);
            c.V0 = a.ReadU16((uint)(c.S1 + 128));
            c.V0 = c.V0 - 1;
            a.WriteU16((uint)(c.S1 + 128), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            // On expiry, facing is refreshed and func_801C6BEC receives 4 or 5 from the low random
            // bit (1 gives 5). If the saved collision result had bit 128, it is then called again
            // with 4.
            if (c.V0 == 0) {
                c.RA = 0x801D3D54;
                TE2_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                a.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                c.RA = 0x801D3D64;
                Random_te2(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.A0 = 4;
                } else {
                    c.A0 = 4;
                    c.A0 = 5;
                }
                c.RA = 0x801D3D7C;
                func_801C6BEC(c, m);
                c.V0 = c.S0 & 128;
                if (c.V0 != 0) {
                    c.A0 = 4;
                    c.RA = 0x801D3D90;
                    func_801C6BEC(c, m);
                }
            }
            // At an X distance of 193 or more, execution falls into l_801D3B14; closer, the call
            // ends.
            c.RA = 0x801D3D98;
            TE2_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 193) ? 1u : 0u;
            if (c.V0 != 0) {
                goto l_801D3BC8;
            }
// Shared tail of states 1 and 3: calls func_801C6BEC with 2.
l_801D3B14:
            c.A0 = 2;
            c.RA = 0x801D3DAC;
            func_801C6BEC(c, m);
            goto l_801D3BC8;
// State 4: a zero TE2_AnimateEntity result calls func_801C6BEC with 3. The spawn burst below runs
// only on a call where the word at offset 80 equals 3; S0 still holds the 3 set at entry.
l_801D3B3C:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7936;
            c.A1 = c.S1;
            c.RA = 0x801D3DC4;
            TE2_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.A0 = 3;
                c.RA = 0x801D3DD4;
                func_801C6BEC(c, m);
            }
            c.V0 = a.ReadU32((uint)(c.S1 + 80));
            if (c.V0 != c.S0) {
                goto l_801D3BC8;
            }
            c.A0 = 1599;
            c.RA = 0x801D3DEC;
            TE2_PlaySfxPositional(c, m);
            // Spawns three children from the allocation range that starts at S4. S2 is the child
            // index 0..2. S3 is its byte offset 0, 4 or 8 into a fixed table of halfword pairs, X
            // offset first, then Y offset.
            c.S2 = 0;
            c.S4 = 2148007936;
            c.S4 = c.S4 - 23544;
            c.S3 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016;
                c.RA = 0x801D3E08;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                // A null allocation skips setup for that child but still advances the loop.
                if (c.S0 == 0) {
                    c.A0 = 45;
                } else {
                    c.A0 = 45;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801D3E20;
                    TE2_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16((uint)(c.S1 + 20));
                    // Each child gets its index at offset 48 and the parent's facing. The table X
                    // offset is added when facing is nonzero and subtracted otherwise; the Y
                    // offset at offset 6 is always added. Index 2 reads the pair at table+8 and
                    // table+10.
                    a.WriteU16((uint)(c.S0 + 48), (ushort)c.S2);
                    a.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
                    c.V0 = a.ReadU16((uint)(c.S1 + 20));
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU16((uint)(c.S0 + 2));
                        c.At = 2149056512;
                        c.At = c.At + c.S3;
                        c.V1 = a.ReadU16((uint)(c.At + 8100));
                        c.V0 = c.V0 + c.V1;
                    } else {
                        c.V0 = a.ReadU16((uint)(c.S0 + 2));
                        c.At = 2149056512;
                        c.At = c.At + c.S3;
                        c.V1 = a.ReadU16((uint)(c.At + 8100));
                        c.V0 = c.V0 - c.V1;
                    }
                    a.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
                    c.V0 = a.ReadU16((uint)(c.S0 + 6));
                    c.At = 2149056512;
                    c.At = c.At + c.S3;
                    c.V1 = a.ReadU16((uint)(c.At + 8102));
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
                }
                c.S2 = c.S2 + 1;
                c.V0 = ((int)c.S2 < 3) ? 1u : 0u;
                if (c.V0 == 0) break;
                c.S3 = c.S3 + 4;
            }
            c.S3 = c.S3 + 4;
            goto l_801D3BC8;
// State 5 uses the same animation end and offset-80 check as state 4, then plays two sounds and
// spawns one child with 46 in A0. The child is shifted 8 on X in the facing direction and has 18
// added at offset 6. A failed allocation ends the call.
l_801D3B64:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7956;
            c.A1 = c.S1;
            c.RA = 0x801D3EB4;
            TE2_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.A0 = 3;
                c.RA = 0x801D3EC4;
                func_801C6BEC(c, m);
            }
            c.V0 = a.ReadU32((uint)(c.S1 + 80));
            if (c.V0 != c.S0) {
                goto l_801D3BC8;
            }
            c.A0 = 1963;
            c.RA = 0x801D3EDC;
            TE2_PlaySfxPositional(c, m);
            c.A0 = 1718;
            c.RA = 0x801D3EE4;
            TE2_PlaySfxPositional(c, m);
            c.A0 = 2148007936;
            c.A0 = c.A0 - 23544;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801D3EF4;
            TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 46;
                goto l_801D3BC8;
            }
            c.A0 = 46;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D3F0C;
            TE2_CreateEntityFromEntity(c, m);
            c.V0 = a.ReadU16((uint)(c.S1 + 20));
            a.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
            c.V0 = a.ReadU16((uint)(c.S1 + 20));
            if (c.V0 != 0) {
                c.V0 = a.ReadU16((uint)(c.S0 + 2));
                c.V0 = c.V0 + 8;
            } else {
                c.V0 = a.ReadU16((uint)(c.S0 + 2));
                c.V0 = c.V0 - 8;
            }
            a.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
            c.V0 = a.ReadU16((uint)(c.S0 + 6));
            c.V0 = c.V0 + 18;
            a.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
            goto l_801D3BC8;
// State 8 looks up sub-steps 0 to 4 in a table of 4-byte jump targets at a fixed address; sub-step
// 3 reads byte offset 12. A sub-step of 5 or more ends the call. Targets that match the five known
// addresses jump to local labels; any other target goes to Dispatcher.Call.
l_801D3BA8:
            c.V1 = a.ReadU16((uint)(c.S1 + 46));
            c.V0 = (c.V1 < 5) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto l_801D3BC8;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149318656;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32((uint)(c.At + 4516));
            uint dispatchOr0 = c.V0;
            if (dispatchOr0 <= 0x801D4028) {
                if (dispatchOr0 == 0x801D3F84) goto l_801D3C5C;
                if (dispatchOr0 == 0x801D4028) goto l_801D3C6C;
            } else {
                if (dispatchOr0 == 0x801D4054) goto l_801D3CF4;
                if (dispatchOr0 == 0x801D40EC) goto l_801D3D58;
                if (dispatchOr0 == 0x801D4180) goto l_801D3DB4;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
// Sets offset 86 to 46, clears offset 60, sets byte 108 to 128 and sets bit 8 of byte 25. It then
// spawns three children with 47 in A0 from a second allocation range. Each child stores the parent
// pointer at offset 168 and copies facing. The first child's offset 36 is the parent's minus 4,
// the rest plus 4, and offset 48 becomes 2, 3 or 4. func_801C6C0C is then called with 1.
l_801D3C5C:
            c.S2 = 0;
            c.S3 = 2148007936;
            c.S3 = c.S3 - 11512;
            c.V0 = 46;
            a.WriteU16((uint)(c.S1 + 86), (ushort)c.V0);
            c.V0 = a.ReadU8((uint)(c.S1 + 25));
            c.V1 = 128;
            a.WriteU16((uint)(c.S1 + 60), (ushort)0);
            a.WriteU8((uint)(c.S1 + 108), (byte)c.V1);
            c.V0 = c.V0 | 8;
            a.WriteU8((uint)(c.S1 + 25), (byte)c.V0);
            c.A0 = c.S3;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = c.S3 + 6016;
                c.RA = 0x801D3FBC;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 47;
                } else {
                    c.A0 = 47;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801D3FD4;
                    TE2_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16((uint)(c.S1 + 20));
                    a.WriteU32((uint)(c.S0 + 168), c.S1);
                    if (c.S2 != 0) {
                        a.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
                    } else {
                        a.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
                        c.V0 = a.ReadU16((uint)(c.S1 + 36));
                        c.V0 = c.V0 - 4;
                        goto l_801D3CDC;
                    }
                    c.V0 = a.ReadU16((uint)(c.S1 + 36));
                    c.V0 = c.V0 + 4;
l_801D3CDC:
                    a.WriteU16((uint)(c.S0 + 36), (ushort)c.V0);
                    c.V0 = c.S2 + 2;
                    a.WriteU16((uint)(c.S0 + 48), (ushort)c.V0);
                }
                c.S2 = c.S2 + 1;
                c.V0 = ((int)c.S2 < 3) ? 1u : 0u;
                if (c.V0 == 0) break;
                c.A0 = c.S3;
            }
            c.A0 = c.S3;
            c.A0 = 1;
            c.RA = 0x801D4020;
            func_801C6C0C(c, m);
            goto l_801D3BC8;
// Waits while byte 108 is nonzero. Once it is zero, clears byte 25, sets offset 86 to 24, zeroes
// offset 128 and calls func_801C6C0C with 2.
l_801D3C6C:
            c.V0 = a.ReadU8((uint)(c.S1 + 108));
            if (c.V0 != 0) {
                c.A0 = 2;
                goto l_801D3BC8;
            }
            c.A0 = 2;
            c.V0 = 24;
            a.WriteU8((uint)(c.S1 + 25), (byte)0);
            a.WriteU16((uint)(c.S1 + 86), (ushort)c.V0);
            a.WriteU16((uint)(c.S1 + 128), (ushort)0);
            c.RA = 0x801D404C;
            func_801C6C0C(c, m);
            goto l_801D3BC8;
// Here offset 128 counts up: it is bumped when the word at 80 equals 2, and again when the
// animation reports 0. Speed is +16384 when facing differs from the sign-extended counter, else
// -16384. If the counter is 2 or more after an animation end, func_801C6C0C is called with 3.
l_801D3CF4:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7988;
            c.A1 = c.S1;
            c.RA = 0x801D4064;
            TE2_AnimateEntity(c, m);
            c.S0 = c.V0;
            c.V1 = a.ReadU32((uint)(c.S1 + 80));
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.V0 = a.ReadU16((uint)(c.S1 + 128));
                c.V0 = c.V0 + 1;
                a.WriteU16((uint)(c.S1 + 128), (ushort)c.V0);
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8052;
            c.RA = 0x801D4098;
            TE2_UnkCollisionFunc2(c, m);
            c.V1 = a.ReadU16((uint)(c.S1 + 20));
            c.V0 = (uint)(short)a.ReadU16((uint)(c.S1 + 128));
            if (c.V1 != c.V0) {
                c.V0 = 16384;
            } else {
                c.V0 = 16384;
                c.V0 = 4294950912;
            }
            if (c.S0 != 0) {
                a.WriteU32((uint)(c.S1 + 8), c.V0);
                goto l_801D3DC8;
            }
            a.WriteU32((uint)(c.S1 + 8), c.V0);
            c.V0 = a.ReadU16((uint)(c.S1 + 128));
            c.V0 = c.V0 + 1;
            a.WriteU16((uint)(c.S1 + 128), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                goto l_801D3DC8;
            }
            c.A0 = 3;
            c.RA = 0x801D40E4;
            func_801C6C0C(c, m);
            goto l_801D3DC8;
// Once the animation finishes, plays a sound and spawns one child with 2 in A0 and offset 48 set
// to 2, shifted 6 on X in the facing direction. The counter is then set to 16 and the sub-step
// advanced, even if allocation failed.
l_801D3D58:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8024;
            c.A1 = c.S1;
            c.RA = 0x801D40FC;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0) {
                goto l_801D3DC8;
            }
            c.A0 = 1617;
            c.RA = 0x801D410C;
            TE2_PlaySfxPositional(c, m);
            c.A0 = 2148007936;
            c.A0 = c.A0 - 11512;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801D411C;
            TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 2;
            } else {
                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D4134;
                TE2_CreateEntityFromEntity(c, m);
                c.V0 = 2;
                a.WriteU16((uint)(c.S0 + 48), (ushort)c.V0);
                c.V0 = a.ReadU16((uint)(c.S1 + 20));
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16((uint)(c.S0 + 2));
                    c.V0 = c.V0 + 6;
                } else {
                    c.V0 = a.ReadU16((uint)(c.S0 + 2));
                    c.V0 = c.V0 - 6;
                }
                a.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
            }
            c.V0 = a.ReadU16((uint)(c.S1 + 46));
            c.V1 = 16;
            a.WriteU16((uint)(c.S1 + 128), (ushort)c.V1);
            c.V0 = c.V0 + 1;
            a.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
            goto l_801D3DC8;
// Counts the timer down. When its low halfword reaches 0, the entity destroys itself and skips the
// shared update below.
l_801D3DB4:
            c.V0 = a.ReadU16((uint)(c.S1 + 128));
            c.V0 = c.V0 - 1;
            a.WriteU16((uint)(c.S1 + 128), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0) {
                c.A0 = c.S1;
                c.RA = 0x801D41A4;
                TE2_DestroyEntity(c, m);
                goto l_801D3BC8;
            }
// Shared tail of the state 8 handlers; it runs only when the low two bits of a global word are 0.
// It then steps the halfword at offset 22, replacing 541 with 536, so once it reaches 536 it
// cycles 536 to 540.
l_801D3DC8:
            c.V0 = 2147745792;
            c.V0 = a.ReadU32((uint)(c.V0 - 14252));
            c.V0 = c.V0 & 3;
            if (c.V0 != 0) {
                goto l_801D3BC8;
            }
            c.V0 = a.ReadU16((uint)(c.S1 + 22));
            c.V0 = c.V0 + 1;
            a.WriteU16((uint)(c.S1 + 22), (ushort)c.V0);
            c.V0 = a.ReadU16((uint)(c.S1 + 22));
            c.V0 = (c.V0 < 541) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 536;
                goto l_801D3BC8;
            }
            c.V0 = 536;
            a.WriteU16((uint)(c.S1 + 22), (ushort)c.V0);
            goto l_801D3BC8;
// State 255 prints the signed value at offset 86 with FntPrint, using a format at a fixed address.
// It then adjusts that value from two bits of a global halfword: bit 128 adds 1 and bit 32
// subtracts 1. Offsets 48 and 46 latch these bits, so a bit that stays set changes offset 86 only
// once until it clears and resets its latch.
l_801D3BAC:
            c.A1 = (uint)(short)a.ReadU16((uint)(c.S1 + 86));
            c.A0 = 2149318656;
            c.A0 = c.A0 + 4500;
            c.RA = 0x801D4204;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472;
            c.V0 = a.ReadU16((uint)(c.V0 + 28488));
            c.V0 = c.V0 & 128;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16((uint)(c.S1 + 48));
                if (c.V0 != 0) {
                    goto l_801D3BC8;
                }
                c.V0 = a.ReadU16((uint)(c.S1 + 86));
                c.V1 = a.ReadU16((uint)(c.S1 + 48));
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 | 1;
                a.WriteU16((uint)(c.S1 + 86), (ushort)c.V0);
                a.WriteU16((uint)(c.S1 + 48), (ushort)c.V1);
            } else {
                a.WriteU16((uint)(c.S1 + 48), (ushort)0);
            }
            c.V0 = 2148073472;
            c.V0 = a.ReadU16((uint)(c.V0 + 28488));
            c.V0 = c.V0 & 32;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16((uint)(c.S1 + 46));
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16((uint)(c.S1 + 86));
                    c.V1 = a.ReadU16((uint)(c.S1 + 46));
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 | 1;
                    a.WriteU16((uint)(c.S1 + 86), (ushort)c.V0);
                    a.WriteU16((uint)(c.S1 + 46), (ushort)c.V1);
                }
            } else {
                a.WriteU16((uint)(c.S1 + 46), (ushort)0);
            }
// Common exit: restores RA and S0 through S4 from the frame and releases its 40 bytes.
l_801D3BC8:
            c.RA = a.ReadU32((uint)(c.SP + 36));
            c.S4 = a.ReadU32((uint)(c.SP + 32));
            c.S3 = a.ReadU32((uint)(c.SP + 28));
            c.S2 = a.ReadU32((uint)(c.SP + 24));
            c.S1 = a.ReadU32((uint)(c.SP + 20));
            c.S0 = a.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 40;
        }
    }
}
