/*r2c: replace-start*/
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;


public static partial class SoTN_te1
{
    /// <summary>
    /// Runs one update of the entity whose pointer arrives in A0 and is kept in S0. The halfword at
    /// +44 selects the step, and every path except the spawn-and-destroy branch ends in the flag
    /// update before the saved registers are restored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_EntityYorickSkull(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory) m;
        // Opens a 72-byte frame. S0, S1 and RA are saved at 56, 60 and 64 and reloaded at the end,
        // and the matching add of 72 restores SP.
        c.SP -= 0x48;
        a.WriteU32(c.SP + 56, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 64, c.RA);
        a.WriteU32(c.SP + 60, c.S1);
        c.V0 = a.ReadU32(c.S0 + 52);
        // When bit 256 of the word at +52 is set, the entity spawns a second entity and removes
        // itself. The sound and the destroy run even if allocation returned zero, and the jump
        // skips the flag update because the entity is gone.
        c.V0 &= 256;
        if (c.V0 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            c.A0 = 2148007936;
            c.A0 -= 11512;
            c.A1 = c.A0 + 6016;
            c.RA = 2149379252;
            TE1_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0) {
                c.A0 = 2;
            } else {
                c.A0 = 2;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149379276;
                TE1_CreateEntityFromEntity(c, m);
                // The halfword at +48 of the new entity is cleared after the copy, so it does not
                // keep this entity's value.
                a.WriteU16(c.S1 + 48, 0);
            }
            c.A0 = 1620;
            c.RA = 2149379288;
            TE1_PlaySfxPositional(c, m);
            c.A0 = c.S0;
            c.RA = 2149379296;
            TE1_DestroyEntity(c, m);
            goto L5;
        }
        // Dispatches on +44: 0 runs the initializer below, 1 waits on the collision test, 2 and 3
        // branch to the two labelled blocks, and any larger value goes straight to the flag
        // update.
        c.V1 = a.ReadU16(c.S0 + 44);
        if (c.V1 == c.V0) {
            c.V0 = c.V1 < 2 ? 1U : 0U;
        } else {
            c.V0 = c.V1 < 2 ? 1U : 0U;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L4;
                }
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto L0;
                }
                c.V0 = 3;
                if (c.V1 != c.V0) {
                    goto L4;
                }
                goto L1;
            }
            // Step 0 initializes from a data pointer, sets the halfword at +86 to 30 and ORs 4
            // into the byte at +25. It does not write +44 here.
            c.A0 = 2149056512;
            c.A0 += 2756;
            c.RA = 2149379388;
            TE1_InitializeEntity(c, m);
            c.V0 = a.ReadU8(c.S0 + 25);
            c.V1 = 30;
            a.WriteU16(c.S0 + 86, (ushort) c.V1);
            c.V0 |= 4;
            a.WriteU8(c.S0 + 25, (byte) c.V0);
            goto L4;
        }
        c.A0 = 2149056512;
        c.A0 += 8540;
        c.RA = 2149379428;
        TE1_UnkCollisionFunc3(c, m);
        // Only bit 0 of the collision result matters. When it is set, +44 goes from 1 to 2 through
        // the shared store.
        c.V0 &= 1;
        if (c.V0 == 0) {
            goto L4;
        }
        c.V0 = a.ReadU16(c.S0 + 44);
        c.V0 += 1;
        goto L3;
    L0:
        c.V0 = (uint) (short) a.ReadU16(c.S0 - 186);
        c.V1 = (uint) (short) a.ReadU16(c.S0 + 2);
        c.A0 = a.ReadU8(c.S0 + 136);
        // With byte +136 clear, a gap under 4 either way calls the dispatched routine with
        // argument 3. With it set, a gap under 6 is added to the halfword at +30 after multiplying
        // by 128, so a difference of -5 subtracts 640.
        if (c.A0 != 0) {
            c.A1 = c.V0 - c.V1;
        } else {
            c.A1 = c.V0 - c.V1;
            if ((int) c.A1 >= 0) {
                c.V0 = c.A1;
            } else {
                c.V0 = c.A1;
                c.V0 = (uint) -c.V0;
            }
            c.V0 = (uint)((int) c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                goto L4;
            }
            c.A0 = 3;
            c.RA = 2149379508;
            Dispatcher.Call(c, m, 2149336440);
            goto L4;
        }
        if ((int) c.A1 >= 0) {
            c.V0 = c.A1;
        } else {
            c.V0 = c.A1;
            c.V0 = (uint) -c.V0;
        }
        c.V0 = (uint)((int) c.V0 < 6 ? 1 : 0);
        if (c.V0 == 0) {
            c.V1 = (uint) ((int) c.A1 << 7);
            goto L4;
        }
        c.V1 = (uint) ((int) c.A1 << 7);
        c.V0 = a.ReadU16(c.S0 + 30);
        c.V0 += c.V1;
        a.WriteU16(c.S0 + 30, (ushort) c.V0);
        goto L4;
    L1:
        c.V0 = a.ReadU16(c.S0 + 46);
        if (c.V0 == 0) {
            c.V0 = a.ReadU8(c.S0 + 137);
            if (c.V0 != 0) {
                c.V0 = 262144;
            } else {
                c.V0 = 262144;
                c.V0 = 4294639616;
            }
            c.V0 |= 32768;
            a.WriteU32(c.S0 + 8, c.V0);
            c.V1 = 4294836224;
            c.V0 = a.ReadU16(c.S0 + 46);
            c.V1 |= 32768;
            a.WriteU32(c.S0 + 12, c.V1);
            a.WriteU8(c.S0 + 148, 0);
            c.V0 += 1;
            a.WriteU16(c.S0 + 46, (ushort) c.V0);
        }
        c.RA = 2149379640;
        func_801C3A98(c, m);
        c.V0 = 715784192;
        c.A3 = a.ReadU32(c.S0 + 8);
        c.V0 |= 43691;
        // Multiplying by 0x2AAAAAAB, keeping the high word shifted right by 2 and subtracting the
        // sign bit gives +8 divided by 24, rounded toward zero. For example, 294912 loses 12288 to
        // become 282624, and 282624 >> 8 = 1104 is then added to +30.
        long HiLo = (long) (int) c.A3 * (long) (int) c.V0;
        c.LO = (uint) HiLo;
        c.HI = (uint) (HiLo >> 32);
        c.A2 = c.SP + 16;
        c.A0 = (uint) (short) a.ReadU16(c.S0 + 2);
        c.A1 = (uint) (short) a.ReadU16(c.S0 + 6);
        c.V0 = a.ReadU32(c.S0 + 12);
        c.V1 = (uint) ((int) c.A3 >> 31);
        // +12 grows by 16384 on every pass, so starting from -98304 it first turns positive on the
        // seventh pass.
        c.V0 += 16384;
        a.WriteU32(c.S0 + 12, c.V0);
        c.V0 = c.HI;
        c.V0 = (uint) ((int) c.V0 >> 2);
        c.V0 -= c.V1;
        c.A3 -= c.V0;
        c.V0 = a.ReadU16(c.S0 + 30);
        c.A1 += 4;
        a.WriteU32(c.S0 + 8, c.A3);
        c.A3 = (uint) ((int) c.A3 >> 8);
        c.V0 += c.A3;
        a.WriteU16(c.S0 + 30, (ushort) c.V0);
        c.V0 = 2147745792;
        c.V0 = a.ReadU32(c.V0 - 14664);
        c.A3 = 0;
        c.RA = 2149379744;
        // The routine's address comes from a table word. It receives the signed halfword at +2,
        // the one at +6 plus 4, a buffer at SP+16 and zero, and the word at SP+16 and the halfword
        // at SP+40 are its results read below.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16);
        c.V0 &= 1;
        if (c.V0 == 0) {
            c.V1 = 127;
        } else {
            c.V1 = 127;
            c.V0 = a.ReadU8(c.S0 + 148);
            c.V0 = (uint) ((int) c.V0 << 3);
            // When bit 0 of the result is set, the code calls a routine with 1572 and the level
            // 127 minus 8 times the count at +148. That call is skipped once the level is not
            // positive, which happens from a count of 16, and the count rises on every such hit.
            c.A1 = c.V1 - c.V0;
            if ((int) c.A1 <= 0) {
                c.A0 = 1572;
            } else {
                c.A0 = 1572;
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14508);
                c.A2 = 0;
                c.RA = 2149379808;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = a.ReadU8(c.S0 + 148);
            c.V0 += 1;
            a.WriteU8(c.S0 + 148, (byte) c.V0);
            c.V0 = a.ReadU16(c.S0 + 6);
            c.V1 = a.ReadU16(c.SP + 40);
            c.V0 += c.V1;
            c.V1 = a.ReadU32(c.S0 + 12);
            a.WriteU16(c.S0 + 6, (ushort) c.V0);
            c.V0 = 32767;
            // A value at +12 above 32767 is negated and halved toward zero, so 49152 becomes
            // -24576. Any smaller value is cleared to zero.
            c.V0 = (uint)((int) c.V0 < (int) c.V1 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (uint) -c.V1;
            } else {
                c.V0 = (uint) -c.V1;
                a.WriteU32(c.S0 + 12, 0);
                goto L2;
            }
            c.V1 = c.V0 >> 31;
            c.V0 += c.V1;
            c.V0 = (uint) ((int) c.V0 >> 1);
            a.WriteU32(c.S0 + 12, c.V0);
        }
    L2:
        c.A0 = 2147942400;
        c.A0 = (uint) (short) a.ReadU16(c.A0 + 11070);
        c.V0 = (uint) (short) a.ReadU16(c.S0 + 2);
        c.V1 = a.ReadU32(c.S0 + 132);
        c.A1 = c.A0 + c.V0;
        c.A1 -= c.V1;
        c.V0 = (uint)((int) c.A1 < -128 ? 1 : 0);
        if (c.V0 == 0) {
            a.WriteU8(c.S0 + 136, 0);
        } else {
            a.WriteU8(c.S0 + 136, 0);
            c.V0 = 1;
            a.WriteU32(c.S0 + 8, 0);
            a.WriteU8(c.S0 + 137, (byte) c.V0);
            a.WriteU8(c.S0 + 136, (byte) c.V0);
        }
        c.V0 = (uint)((int) c.A1 < 129 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            a.WriteU32(c.S0 + 8, 0);
            a.WriteU8(c.S0 + 137, 0);
            a.WriteU8(c.S0 + 136, (byte) c.V0);
        }
        // Once the magnitude of +8 is under 16384 and +12 is zero, +44 drops from 3 back to 2.
        c.V0 = a.ReadU32(c.S0 + 8);
        if ((int) c.V0 < 0) {
            c.V0 = (uint) -c.V0;
        }
        c.V0 = (uint)((int) c.V0 < 16384 ? 1 : 0);
        if (c.V0 == 0) {
            goto L4;
        }
        c.V0 = a.ReadU32(c.S0 + 12);
        if (c.V0 != 0) {
            goto L4;
        }
        c.V0 = a.ReadU16(c.S0 + 44);
        c.V0 -= 1;
    L3:
        a.WriteU16(c.S0 + 44, (ushort) c.V0);
    L4:
        c.V1 = a.ReadU16(c.S0 - 150);
        c.V0 = 40;
        if (c.V1 == c.V0) {
            c.V1 = 3221225472;
        } else {
            c.V1 = 3221225472;
            c.V0 = a.ReadU32(c.S0 + 52);
            c.V0 |= c.V1;
            a.WriteU32(c.S0 + 52, c.V0);
        }
    L5:
        c.RA = a.ReadU32(c.SP + 64);
        c.S1 = a.ReadU32(c.SP + 60);
        c.S0 = a.ReadU32(c.SP + 56);
        c.SP += 72;
    }

    /// <summary>
    /// Treats a zero at +44 as not yet started, and the first call initializes. Later calls count
    /// the byte timer at +138 down, and each nonzero tick adds a table entry chosen by +48 to +30
    /// and calls two routines.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CEFF4_te1(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory) m;
        c.SP -= 0x18;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);
        c.V0 = a.ReadU16(c.S0 + 44);
        if (c.V0 != 0) {
            c.V0 = a.ReadU8(c.S0 + 138);
            c.V0 -= 1;
            a.WriteU8(c.S0 + 138, (byte) c.V0);
            // Only the low byte counts, so a timer that was already 0 wraps to 255 instead of
            // ending.
            c.V0 &= 255;
            if (c.V0 == 0) {
                c.V0 = 2;
            } else {
                c.V0 = 2;
                c.V0 = a.ReadU16(c.S0 + 48);
                c.V1 = a.ReadU16(c.S0 + 30);
                c.V0 = (uint) ((int) c.V0 << 1);
                c.At = 2149056512;
                c.At += c.V0;
                c.V0 = a.ReadU16(c.At + 8584);
                c.V1 += c.V0;
                a.WriteU16(c.S0 + 30, (ushort) c.V1);
                c.RA = 2149380184;
                Dispatcher.Call(c, m, 2149333704);
                c.RA = 2149380192;
                func_801C3A98(c, m);
                goto L0;
            }
            // When the timer reaches zero, +38 is set to 2, +40 is set to a fixed address, and +48
            // and +44 are cleared, so the next call initializes again.
            a.WriteU16(c.S0 + 38, (ushort) c.V0);
            c.V0 = 2149318656;
            c.V0 += 23488;
            a.WriteU32(c.S0 + 40, c.V0);
            a.WriteU16(c.S0 + 48, 0);
            a.WriteU16(c.S0 + 44, 0);
        } else {
            c.A0 = 2149056512;
            c.A0 += 2744;
            c.RA = 2149380244;
            TE1_InitializeEntity(c, m);
            c.A0 = 3223322624;
            c.A0 |= 8192;
            c.V0 = a.ReadU32(c.S0 + 52);
            // Unlike the initializer in TE1_EntityYorickSkull, this one overwrites byte +25 with 4
            // instead of ORing it, and it ORs 0xC0002000 into +52.
            c.V1 = 4;
            a.WriteU8(c.S0 + 25, (byte) c.V1);
            c.V0 |= c.A0;
            a.WriteU32(c.S0 + 52, c.V0);
            // +86 becomes +48 plus 15, so 3 gives 18. A nonzero halfword at +20 negates the word
            // at +8.
            c.V0 = a.ReadU16(c.S0 + 48);
            c.V1 = a.ReadU16(c.S0 + 20);
            c.V0 += 15;
            if (c.V1 == 0) {
                a.WriteU16(c.S0 + 86, (ushort) c.V0);
            } else {
                a.WriteU16(c.S0 + 86, (ushort) c.V0);
                c.V0 = a.ReadU32(c.S0 + 8);
                c.V0 = (uint) -c.V0;
                a.WriteU32(c.S0 + 8, c.V0);
            }
        }
    L0:
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Works on the entity pointer held in a global word. It stores the inverse of bit 0 of
    /// TE1_GetSideToPlayer's result at +20, measures the signed gap between that entity's halfword
    /// at +2 and a global halfword, and may call one routine with 13 or 9.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_CheckPlayerApproaching(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory) m;
        c.SP -= 0x18;
        a.WriteU32(c.SP + 16, c.RA);
        c.RA = 2149380344;
        TE1_GetSideToPlayer(c, m);
        c.A0 = 2147942400;
        c.A0 = a.ReadU32(c.A0 - 15764);
        c.V0 &= 1;
        c.V1 = (uint) (short) a.ReadU16(c.A0 + 2);
        c.V0 ^= 1;
        a.WriteU16(c.A0 + 20, (ushort) c.V0);
        c.V0 = 2147942400;
        c.V0 = (uint) (short) a.ReadU16(c.V0 + 11914);
        c.A2 = a.ReadU16(c.A0 + 20);
        // The gap is negated when +20 is nonzero. A negative A1 passes both size tests below.
        if (c.A2 == 0) {
            c.A1 = c.V1 - c.V0;
        } else {
            c.A1 = c.V1 - c.V0;
            c.A1 = 0 - c.A1;
        }
        // For a gap of at most 112, the counter at +130 rises on each call while one global
        // halfword equals +20 and another equals 1, and it resets to zero otherwise.
        c.V0 = (uint)((int) c.A1 < 113 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0 + 11932);
            if (c.V0 != c.A2) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.V1 = 2147942400;
                c.V1 = a.ReadU16(c.V1 + 11956);
                if (c.V1 == c.V0) {
                    c.V0 = a.ReadU16(c.A0 + 130);
                    c.V0 += 1;
                    a.WriteU16(c.A0 + 130, (ushort) c.V0);
                    goto L0;
                }
            }
            a.WriteU16(c.A0 + 130, 0);
        L0:
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 - 15764);
            c.V0 = (uint) (short) a.ReadU16(c.V0 + 130);
            // A count of 3 or more calls the routine with 13 and resets the counter. Otherwise a
            // gap under 44 calls it with 9, so a gap of 50 makes no call.
            c.V0 = (uint)((int) c.V0 < 3 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (uint)((int) c.A1 < 44 ? 1 : 0);
            } else {
                c.V0 = (uint)((int) c.A1 < 44 ? 1 : 0);
                c.A0 = 13;
                c.RA = 2149380512;
                Dispatcher.Call(c, m, 2149336440);
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 - 15764);
                a.WriteU16(c.V0 + 130, 0);
                goto L1;
            }
            if (c.V0 != 0) {
                c.A0 = 9;
                c.RA = 2149380544;
                Dispatcher.Call(c, m, 2149336440);
            }
        }
    L1:
        c.RA = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }
}
/*r2c: replace-end*/
