/*
 * Runs one update of the object whose record address arrives in A0 and stays in S3 for the whole
 * call. The halfword at +44 picks a handler from a table of 23 words; the handler is the case
 * matching the word read there. Each case works with the sub-counter at +46 and sets `next`. The
 * trailing `if` blocks then run as one forward chain: spawn, sound, counter advance,
 * spawn-and-destroy, destroy, or the final draw-side step. That last step copies 8 bytes from 1316
 * bytes before the record and passes them through func_801CEB40 and func_801CEBF0 into the linked
 * record stored at +124.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rno0
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801D15C0(CpuContext c, IMemory m)
    {
        // Stage labels for `next`. Each stage only moves `next` to a higher label, so the `if`
        // blocks below run in this order, and a case can enter the chain partway. PlaySfx, for
        // example, continues through ReloadStep and AdvanceStep to Draw.
        const int SpawnParticles = 0;
        const int PlaySfx = 1;
        const int ReloadStep = 2;
        const int AdvanceStep = 3;
        const int SpawnAndDestroy = 4;
        const int Destroy = 5;
        const int Draw = 6;

        PSMemory mem = (PSMemory)m;
        // Reserves 128 bytes of stack and saves S0–S3 and RA in its top words; these are restored
        // in the same layout before returning. SP+16..27 later holds the extra arguments for
        // func_801CEBF0, SP+32 a pair of halfwords, SP+40 an output word and SP+80..95 two 8-byte
        // work buffers.
        c.SP = c.SP - 128U;
        mem.WriteU32(c.SP + 116U, c.S3);
        c.S3 = c.A0;
        mem.WriteU32(c.SP + 120U, c.RA);
        mem.WriteU32(c.SP + 112U, c.S2);
        mem.WriteU32(c.SP + 108U, c.S1);
        mem.WriteU32(c.SP + 104U, c.S0);
        c.V1 = mem.ReadU16(c.S3 + 44U);
        // Only values 0–22 at +44 index the table. Any larger value skips the switch with `next`
        // still SpawnParticles.
        c.V0 = (c.V1 < 23U) ? 1U : 0U;
        int next = SpawnParticles;
        if (c.V0 == 0U)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The step value times 4 is added to a base address, so each step reads its own 32-bit
            // table entry.
            c.At = 2149253120U;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 24996U);
            switch (c.V0)
            {
                case 2149389832U:
                    // Set-up case. It calls RNO0_InitializeEntity with a data address, then writes
                    // fixed values into several fields and sets bit 2 of the byte at +25.
                    c.A0 = 2149056512U;
                    c.A0 = c.A0 + 3036U;
                    c.RA = 2149389848U;
                    RNO0_InitializeEntity(c, m);
                    c.A0 = 4U;
                    c.V0 = 11U;
                    mem.WriteU16(c.S3 + 86U, (ushort)c.V0);
                    c.V0 = 112U;
                    mem.WriteU16(c.S3 + 36U, (ushort)c.V0);
                    c.V0 = 7U;
                    mem.WriteU8(c.S3 + 70U, (byte)c.V0);
                    mem.WriteU8(c.S3 + 71U, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S3 + 25U);
                    // 4294967293 is -3; its low 16 bits (0xFFFD) are stored at +16.
                    c.V1 = 4294967293U;
                    mem.WriteU16(c.S3 + 16U, (ushort)c.V1);
                    c.V0 = c.V0 | 4U;
                    mem.WriteU8(c.S3 + 25U, (byte)c.V0);
                    c.V0 = 2147745792U;
                    // Calls a function pointer loaded from a global word, with A0 = 4 and A1 = 1.
                    // The result is then cut to a signed 16-bit index.
                    c.V0 = mem.ReadU32(c.V0 - 14408U);
                    c.A1 = 1U;
                    c.RA = 2149389920U;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    // The shift pair sign-extends the low halfword, so a return of 0xFFFF compares
                    // equal to 4294967295 (-1). That value sends the record straight to Destroy.
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 4294967295U;
                    if (c.A0 == c.V0)
                    {
                        c.V0 = c.A0 << 1;
                        next = Destroy;
                    }
                    else
                    {
                        // Multiplies the index by 52 in steps: x2, +1 gives x3, x4 gives x12, +1
                        // gives x13, x4 gives x52. For index 3 that is 6, 9, 36, 39, 156. S0 is
                        // therefore the 52-byte record at base + 52*index.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936U;
                        c.V1 = c.V1 + 28652U;
                        c.S0 = c.V0 + c.V1;
                        c.V0 = mem.ReadU32(c.S3 + 52U);
                        c.V1 = 8388608U;
                        // Stores the index at +100 and the linked record's address at +124; later
                        // cases and the Draw step read this pointer back. Bit 23 (8388608) is set
                        // in the word at +52.
                        mem.WriteU32(c.S3 + 100U, c.A0);
                        mem.WriteU32(c.S3 + 124U, c.S0);
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.S3 + 52U, c.V0);
                        c.V0 = 19U;
                        mem.WriteU16(c.S0 + 26U, (ushort)c.V0);
                        c.V0 = 562U;
                        c.V1 = 128U;
                        mem.WriteU16(c.S0 + 14U, (ushort)c.V0);
                        c.V0 = 96U;
                        mem.WriteU8(c.S0 + 48U, (byte)c.V0);
                        mem.WriteU8(c.S0 + 36U, (byte)c.V0);
                        c.V0 = 104U;
                        mem.WriteU8(c.S0 + 37U, (byte)c.V0);
                        mem.WriteU8(c.S0 + 13U, (byte)c.V0);
                        c.V0 = 111U;
                        mem.WriteU16(c.S0 + 38U, (ushort)c.V0);
                        c.V0 = 2U;
                        mem.WriteU16(c.S0 + 50U, (ushort)c.V0);
                        c.V0 = 1024U;
                        mem.WriteU8(c.S0 + 24U, (byte)c.V1);
                        mem.WriteU8(c.S0 + 12U, (byte)c.V1);
                        mem.WriteU8(c.S0 + 49U, (byte)c.V1);
                        mem.WriteU8(c.S0 + 25U, (byte)c.V1);
                        // Starts the halfword at +128 at 1024. This is the value that later calls
                        // to 2149381600 receive a pointer to, and that Draw reads back as S1.
                        mem.WriteU16(c.S3 + 128U, (ushort)c.V0);
                        next = Draw;
                    }
                    break;
                case 2149390080U:
                    // On the first pass with sub-counter 0, this goes through ReloadStep and
                    // AdvanceStep, so +46 becomes 1. On later passes it sets the byte at +171
                    // (which skips the Draw work), clears +86 and sets bit 3 in the linked
                    // record's +50.
                    c.V0 = mem.ReadU16(c.S3 + 46U);
                    if (c.V0 == 0U)
                    {
                        c.V0 = 1U;
                        next = ReloadStep;
                    }
                    else
                    {
                        c.V0 = 1U;
                        c.S0 = mem.ReadU32(c.S3 + 124U);
                        mem.WriteU8(c.S3 + 171U, (byte)c.V0);
                        mem.WriteU16(c.S3 + 86U, (ushort)0);
                        c.V0 = mem.ReadU16(c.S0 + 50U);
                        c.V0 = c.V0 | 8U;
                        mem.WriteU16(c.S0 + 50U, (ushort)c.V0);
                        next = Draw;
                    }
                    break;
                case 2149390128U:
                    // Works in sub-steps chosen by +46: 0, 1, 2 and 3 each have their own path;
                    // any other value just reaches Draw.
                    c.V1 = mem.ReadU16(c.S3 + 46U);
                    c.V0 = 1U;
                    next = Draw;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (c.V1 < 2U) ? 1U : 0U;
                        // Sub-step 1: two calls to 2149381600, one on the halfword at +128 and one
                        // on the one at +30. Their results are summed in S0, and a third call gets
                        // a data address and the record.
                        c.A0 = c.S3 + 128U;
                        c.A1 = 1280U;
                        c.A2 = 24U;
                        c.RA = 2149390264U;
                        Dispatcher.Call(c, m, 2149381600U);
                        c.S0 = c.V0;
                        c.A0 = c.S3 + 30U;
                        c.A1 = 256U;
                        c.A2 = 48U;
                        c.RA = 2149390284U;
                        Dispatcher.Call(c, m, 2149381600U);
                        c.S0 = c.S0 + c.V0;
                        c.A0 = 2149056512U;
                        c.A0 = c.A0 + 13072U;
                        c.A1 = c.S3;
                        c.RA = 2149390304U;
                        Dispatcher.Call(c, m, 2149296236U);
                        // The sub-step moves on only when the third call returns 0 and the sum is
                        // exactly 2. It then loads 64 into the countdown at +164 and plays sound
                        // 1915 through PlaySfx. PlaySfx then takes ReloadStep and AdvanceStep,
                        // which moves +46 to 2.
                        if (c.V0 != 0U)
                        {
                            c.V0 = 2U;
                        }
                        else
                        {
                            c.V0 = 2U;
                            if (c.S0 != c.V0)
                            {
                                c.A0 = 1915U;
                            }
                            else
                            {
                                c.A0 = 1915U;
                                c.V0 = 64U;
                                mem.WriteU16(c.S3 + 164U, (ushort)c.V0);
                                next = PlaySfx;
                            }
                        }
                    }
                    else
                    {
                        c.V0 = (c.V1 < 2U) ? 1U : 0U;
                        if (c.V0 == 0U)
                        {
                            c.S1 = 2U;
                            if (c.V1 == c.S1)
                            {
                                c.V0 = 3U;
                                c.V0 = 2147745792U;
                                // Sub-step 2: masking a global counter with 3 lets a spawn happen
                                // only when its low two bits are 0, i.e. on one value in four.
                                c.V0 = mem.ReadU32(c.V0 - 13928U);
                                c.V0 = c.V0 & 3U;
                                if (c.V0 == 0U)
                                {
                                    c.A0 = 2148007936U;
                                    c.A0 = c.A0 - 22184U;
                                    c.A1 = c.A0 + 6016U;
                                    c.RA = 2149390372U;
                                    RNO0_AllocEntity(c, m);
                                    c.S0 = c.V0;
                                    // RNO0_AllocEntity may return 0. Then nothing is created, but
                                    // the countdown below still runs.
                                    if (c.S0 == 0U)
                                    {
                                        c.A0 = 69U;
                                    }
                                    else
                                    {
                                        c.A0 = 69U;
                                        c.A1 = c.S3;
                                        c.A2 = c.S0;
                                        c.RA = 2149390396U;
                                        // Creates a record of kind 69 from this one and copies the
                                        // +20 halfword to it. The new record's +2 moves 12 one way
                                        // or the other depending on whether +20 is zero, and its
                                        // +6 moves by 2.
                                        RNO0_CreateEntityFromEntity(c, m);
                                        c.V0 = mem.ReadU16(c.S3 + 20U);
                                        mem.WriteU16(c.S0 + 20U, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S3 + 20U);
                                        if (c.V0 != 0U)
                                        {
                                            c.V0 = mem.ReadU16(c.S0 + 2U);
                                            c.V0 = c.V0 + 12U;
                                        }
                                        else
                                        {
                                            c.V0 = mem.ReadU16(c.S0 + 2U);
                                            c.V0 = c.V0 - 12U;
                                        }
                                        mem.WriteU16(c.S0 + 2U, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S0 + 6U);
                                        c.V0 = c.V0 + 2U;
                                        mem.WriteU16(c.S0 + 6U, (ushort)c.V0);
                                    }
                                }
                                c.V0 = mem.ReadU16(c.S3 + 164U);
                                c.V0 = c.V0 - 1U;
                                mem.WriteU16(c.S3 + 164U, (ushort)c.V0);
                                // Only the low 16 bits of the decremented count are tested.
                                // Starting from 64, the 64th pass through sub-step 2 reaches zero,
                                // clears +80 and +82, and jumps straight to AdvanceStep.
                                // AdvanceStep then uses the +46 value (2) loaded just above, so
                                // the sub-counter becomes 3.
                                c.V0 = c.V0 << 16;
                                if (c.V0 == 0U)
                                {
                                    c.V0 = mem.ReadU16(c.S3 + 46U);
                                    mem.WriteU16(c.S3 + 80U, (ushort)0);
                                    mem.WriteU16(c.S3 + 82U, (ushort)0);
                                    next = AdvanceStep;
                                }
                            }
                            else
                            {
                                c.V0 = 3U;
                                if (c.V1 == c.V0)
                                {
                                    // Sub-step 3 makes the same three-call pattern with other
                                    // arguments. When the last call returns 0 and the summed
                                    // results equal 2 (held in S1), it writes 21 into the step
                                    // field at +44. That picks a different table entry on the next
                                    // update.
                                    c.A0 = c.S3 + 128U;
                                    c.A1 = 1024U;
                                    c.A2 = 16U;
                                    c.RA = 2149390524U;
                                    Dispatcher.Call(c, m, 2149381600U);
                                    c.S0 = c.V0;
                                    c.A0 = c.S3 + 30U;
                                    c.A1 = 0U;
                                    c.A2 = 32U;
                                    c.RA = 2149390544U;
                                    Dispatcher.Call(c, m, 2149381600U);
                                    c.S0 = c.S0 + c.V0;
                                    c.A0 = 2149056512U;
                                    c.A0 = c.A0 + 13088U;
                                    c.A1 = c.S3;
                                    c.RA = 2149390564U;
                                    Dispatcher.Call(c, m, 2149296236U);
                                    if (c.V0 == 0U)
                                    {
                                        c.V0 = 21U;
                                        if (c.S0 == c.S1)
                                        {
                                            mem.WriteU16(c.S3 + 44U, (ushort)c.V0);
                                        }
                                    }
                                }
                                else
                                {
                                    c.A0 = c.S3 + 128U;
                                }
                            }
                        }
                        else
                        {
                            c.S1 = 2U;
                            if (c.V1 == 0U)
                            {
                                // Sub-step 0: when the two calls on +128 and +30 return values
                                // summing to 2, ReloadStep and AdvanceStep move +46 to 1.
                                // Otherwise the record just reaches Draw.
                                c.A0 = c.S3 + 128U;
                                c.A1 = 1536U;
                                c.A2 = 16U;
                                c.RA = 2149390204U;
                                Dispatcher.Call(c, m, 2149381600U);
                                c.S0 = c.V0;
                                c.A0 = c.S3 + 30U;
                                c.A1 = 768U;
                                c.A2 = 32U;
                                c.RA = 2149390224U;
                                Dispatcher.Call(c, m, 2149381600U);
                                c.S0 = c.S0 + c.V0;
                                c.V0 = 2U;
                                if (c.S0 == c.V0)
                                {
                                    next = ReloadStep;
                                }
                            }
                            else
                            {
                                c.A0 = c.S3 + 128U;
                            }
                        }
                    }
                    break;
                case 2149390588U:
                    // Toggles +46 between 0 and 1, each time the call on +128 returns nonzero for
                    // that side's target (1280 when at 0, 1024 when not). This case always ends in
                    // SpawnParticles.
                    c.V0 = mem.ReadU16(c.S3 + 46U);
                    if (c.V0 != 0U)
                    {
                        c.A0 = c.S3 + 128U;
                        c.A1 = 1024U;
                        c.A2 = 8U;
                        c.RA = 2149390656U;
                        Dispatcher.Call(c, m, 2149381600U);
                        if (c.V0 != 0U)
                        {
                            mem.WriteU16(c.S3 + 46U, (ushort)0);
                        }
                    }
                    else
                    {
                        c.A0 = c.S3 + 128U;
                        c.A1 = 1280U;
                        c.A2 = 8U;
                        c.RA = 2149390616U;
                        Dispatcher.Call(c, m, 2149381600U);
                        if (c.V0 != 0U)
                        {
                            c.V0 = mem.ReadU16(c.S3 + 46U);
                            c.V0 = c.V0 + 1U;
                            mem.WriteU16(c.S3 + 46U, (ushort)c.V0);
                        }
                    }
                    next = SpawnParticles;
                    break;
                case 2149390668U:
                    next = SpawnParticles;
                    break;
                case 2149390824U:
                    // Sub-counter 0 runs three calls, then a function pointer from a global word.
                    // That call gets the record's signed +2 halfword, its signed +6 halfword plus
                    // 8, A3 = 0, and an output word at SP+40.
                    c.V1 = mem.ReadU16(c.S3 + 46U);
                    if (c.V1 == 0U)
                    {
                        c.V0 = 1U;
                        c.A0 = c.S3 + 128U;
                        c.A1 = 1024U;
                        c.A2 = 8U;
                        c.RA = 2149390872U;
                        Dispatcher.Call(c, m, 2149381600U);
                        c.A0 = c.S3 + 30U;
                        c.A1 = 512U;
                        c.A2 = 16U;
                        c.RA = 2149390888U;
                        Dispatcher.Call(c, m, 2149381600U);
                        c.A0 = 2149056512U;
                        c.A0 = c.A0 + 13100U;
                        c.A1 = c.S3;
                        c.RA = 2149390904U;
                        Dispatcher.Call(c, m, 2149296236U);
                        c.A2 = c.SP + 40U;
                        c.A3 = 0U;
                        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 2U);
                        c.A1 = (uint)(short)mem.ReadU16(c.S3 + 6U);
                        c.V0 = 2147745792U;
                        c.V0 = mem.ReadU32(c.V0 - 14404U);
                        c.A1 = c.A1 + 8U;
                        c.RA = 2149390940U;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 40U);
                        c.V0 = c.V0 & 1U;
                        // Only bit 0 of the word written to SP+40 is tested. When set, the byte at
                        // +171 is set and sound 1619 plays; the chain then advances +46 to 1.
                        if (c.V0 == 0U)
                        {
                            c.A0 = 1619U;
                            next = Draw;
                        }
                        else
                        {
                            c.A0 = 1619U;
                            c.V0 = 1U;
                            mem.WriteU8(c.S3 + 171U, (byte)c.V0);
                            next = PlaySfx;
                        }
                    }
                    else
                    {
                        c.V0 = 1U;
                        // With the sub-counter at 1 the record goes to SpawnAndDestroy; any other
                        // nonzero value just reaches Draw.
                        if (c.V1 != c.V0)
                        {
                            next = Draw;
                        }
                        else
                        {
                            next = SpawnAndDestroy;
                        }
                    }
                    break;
                default:
                    // A table word matching no case is passed to Dispatcher.Call, and the method
                    // returns at once without running any of the stages below.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }

        if (next == SpawnParticles)
        {
            // Clears the +171 byte so Draw will do its full work, and sets +86 to 11 in both
            // branches.
            mem.WriteU8(c.S3 + 171U, (byte)0);
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(c.V0 - 13928U);
            c.V1 = 11U;
            // A spawn happens only when the low 7 bits of the global counter are 0, i.e. one value
            // in 128. If RNO0_AllocEntity returns 0, nothing is spawned and no sound plays.
            c.V0 = c.V0 & 127U;
            if (c.V0 != 0U)
            {
                mem.WriteU16(c.S3 + 86U, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S3 + 86U, (ushort)c.V1);
                c.A0 = 2148007936U;
                c.A0 = c.A0 - 10152U;
                c.A1 = c.A0 + 6016U;
                c.RA = 2149390712U;
                RNO0_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 != 0U)
                {
                    c.A0 = 1914U;
                    c.RA = 2149390732U;
                    RNO0_PlaySfxPositional(c, m);
                    c.A0 = 70U;
                    c.A1 = c.S3;
                    c.A2 = c.S0;
                    c.RA = 2149390748U;
                    // Sound 1914 plays before a kind-70 record is created. Its +2 is offset by 20
                    // in the direction given by this record's +20, and its +6 by 20.
                    RNO0_CreateEntityFromEntity(c, m);
                    c.V0 = mem.ReadU16(c.S3 + 20U);
                    mem.WriteU16(c.S0 + 20U, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S3 + 20U);
                    if (c.V0 != 0U)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 2U);
                        c.V0 = c.V0 + 20U;
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S0 + 2U);
                        c.V0 = c.V0 - 20U;
                    }
                    mem.WriteU16(c.S0 + 2U, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 6U);
                    c.V0 = c.V0 + 20U;
                    mem.WriteU16(c.S0 + 6U, (ushort)c.V0);
                }
            }
            next = Draw;
        }
        if (next == PlaySfx)
        {
            c.RA = 2149390976U;
            // Expects A0 already set by the case that chose this stage (1915 or 1619).
            RNO0_PlaySfxPositional(c, m);
            next = ReloadStep;
        }
        if (next == ReloadStep)
        {
            // Reloads the sub-counter so AdvanceStep adds 1 to its current value; entering
            // AdvanceStep directly instead relies on V0 already holding it.
            c.V0 = mem.ReadU16(c.S3 + 46U);
            next = AdvanceStep;
        }
        if (next == AdvanceStep)
        {
            // The sum is stored as a halfword, so 65535 wraps to 0.
            c.V0 = c.V0 + 1U;
            mem.WriteU16(c.S3 + 46U, (ushort)c.V0);
            next = Draw;
        }
        if (next == SpawnAndDestroy)
        {
            c.A0 = 2148007936U;
            c.A0 = c.A0 - 10152U;
            c.A1 = c.A0 + 6016U;
            c.RA = 2149391012U;
            // Spawns a kind-2 record, setting its +48 to 3 when allocation succeeds, then always
            // falls through to Destroy.
            RNO0_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0U)
            {
                c.A0 = 2U;
            }
            else
            {
                c.A0 = 2U;
                c.A1 = c.S3;
                c.A2 = c.S0;
                c.RA = 2149391036U;
                RNO0_CreateEntityFromEntity(c, m);
                c.V0 = 3U;
                mem.WriteU16(c.S0 + 48U, (ushort)c.V0);
            }
            next = Destroy;
        }
        if (next == Destroy)
        {
            // DestroyEntity_rno0 gets this record in A0; the Draw work is skipped.
            c.A0 = c.S3;
            c.RA = 2149391052U;
            DestroyEntity_rno0(c, m);
        }
        else
        {
            // Reads the halfword 1296 bytes before this record and stores it into +20 whether or
            // not the rest runs. Any nonzero +171 skips the remaining work.
            c.V0 = mem.ReadU16(c.S3 - 1296U);
            c.V1 = mem.ReadU8(c.S3 + 171U);
            if (c.V1 != 0U)
            {
                mem.WriteU16(c.S3 + 20U, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S3 + 20U, (ushort)c.V0);
                // Copies 8 bytes from 1316 bytes before the record into the buffer at SP+80. The
                // halfword at SP+82 is then shifted by 16, in the direction set by the new +20
                // value.
                c.V0 = mem.ReadU32(c.S3 - 1316U);
                mem.WriteU32(c.SP + 80U, c.V0);
                c.V0 = mem.ReadU32(c.S3 - 1312U);
                mem.WriteU32(c.SP + 84U, c.V0);
                c.V0 = mem.ReadU16(c.S3 + 20U);
                if (c.V0 != 0U)
                {
                    c.V0 = mem.ReadU16(c.SP + 82U);
                    c.V0 = c.V0 + 16U;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.SP + 82U);
                    c.V0 = c.V0 - 16U;
                }
                mem.WriteU16(c.SP + 82U, (ushort)c.V0);
                c.S0 = c.SP + 80U;
                c.A0 = c.S0;
                // First call passes -12 (4294967284) and the signed +128 value, writing back into
                // the SP+80 buffer itself. The second passes 24 and writes to SP+88, so both
                // buffers are derived from the same start.
                c.A1 = 4294967284U;
                c.S1 = (uint)(short)mem.ReadU16(c.S3 + 128U);
                c.A3 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149391176U;
                func_801CEB40(c, m);
                c.A0 = c.S0;
                c.A1 = 24U;
                c.A2 = c.S1;
                c.S2 = c.SP + 88U;
                c.A3 = c.S2;
                c.RA = 2149391200U;
                func_801CEB40(c, m);
                c.A0 = c.S0;
                c.A1 = c.S1;
                c.A2 = c.SP + 32U;
                // Builds a pair of 12s at SP+32. func_801CEBF0 gets four register arguments, plus
                // stack words at SP+16, +20 and +24 holding S1, the address of that pair, and the
                // linked record from +124.
                c.V0 = 12U;
                mem.WriteU16(c.SP + 32U, (ushort)c.V0);
                mem.WriteU16(c.SP + 34U, (ushort)c.V0);
                c.S0 = mem.ReadU32(c.S3 + 124U);
                c.A3 = c.S2;
                mem.WriteU32(c.SP + 16U, c.S1);
                mem.WriteU32(c.SP + 20U, c.A2);
                mem.WriteU32(c.SP + 24U, c.S0);
                c.RA = 2149391248U;
                func_801CEBF0(c, m);
                c.V1 = mem.ReadU16(c.S3 + 22U);
                // With bit 15 of +22 set, the linked record's +14 takes the low 12 bits of +22;
                // otherwise it takes 562, the same value set up in the set-up case.
                c.V0 = c.V1 & 32768U;
                if (c.V0 != 0U)
                {
                    c.V0 = c.V1 & 4095U;
                }
                else
                {
                    c.V0 = c.V1 & 4095U;
                    c.V0 = 562U;
                }
                mem.WriteU16(c.S0 + 14U, (ushort)c.V0);
                c.V0 = 2U;
                mem.WriteU16(c.S0 + 50U, (ushort)c.V0);
                c.A0 = c.SP + 80U;
                c.A1 = 22U;
                // Subtracts 256 from S1 and sign-extends the low 16 bits. For +128 = 1024 this
                // passes 768; for 128 it passes -128. The last call gets this record in A3 instead
                // of a stack buffer.
                c.A2 = c.S1 - 256U;
                c.A2 = c.A2 << 16;
                c.A2 = (uint)((int)c.A2 >> 16);
                c.A3 = c.S3;
                c.RA = 2149391312U;
                func_801CEB40(c, m);
            }
        }
        // Restores RA and S0–S3 from the slots saved on entry, then releases the 128 bytes.
        c.RA = mem.ReadU32(c.SP + 120U);
        c.S3 = mem.ReadU32(c.SP + 116U);
        c.S2 = mem.ReadU32(c.SP + 112U);
        c.S1 = mem.ReadU32(c.SP + 108U);
        c.S0 = mem.ReadU32(c.SP + 104U);
        c.SP = c.SP + 128U;
    }
}
