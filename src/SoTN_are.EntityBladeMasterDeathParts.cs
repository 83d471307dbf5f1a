/*
 * Four entity routines share a register-style context and memory, and read and write entity
 * records by byte offset. Each record comes in through A0 and is kept in S0, or is read through a
 * pointer at a fixed global. EntityBladeMasterDeathParts is a step machine keyed by the halfword
 * at +44. It uses +128 as a countdown and spawns child entities before destroying itself.
 * EntityBladeMasterDeathExplosion sets up once, then moves and animates until the animation call
 * returns zero; CheckSurroundings picks a step through SetStep_are, and
 * SpawnDustParticles_are_801C4720 places a new entity beside the globally referenced one. Each
 * routine reserves a stack frame, saves RA and the S registers it uses, and restores them before
 * returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_are
{
    /// <summary>
    /// Dispatches on the step at +44: step 0 sets up, step 1 counts 24 calls, step 2 moves until a
    /// called routine reports bit 0, and step 3 spawns and plays sounds for 96 calls. Any other
    /// step does nothing. Steps 1 and 3 end by setting destroy, so DestroyEntity_are runs once
    /// after all branches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBladeMasterDeathParts(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        bool destroy = false;
        // The 72-byte frame holds S0, S1 and RA at +56, +60 and +64, and its word at +16 receives
        // output from the call made in step 2.
        c.SP = c.SP - 72U;
        a.WriteU32(c.SP + 56U, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 64U, c.RA);
        a.WriteU32(c.SP + 60U, c.S1);
        c.V1 = a.ReadU16(c.S0 + 44U);
        c.V0 = 1U;
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < 2 ? 1U : 0U;
            c.V0 = a.ReadU16(c.S0 + 46U);
            // The countdown at +128 is loaded only while +46 is zero, and +46 is then incremented,
            // so 24 is loaded on the first step-1 call only.
            if (c.V0 != 0U)
            {
                c.V1 = 24U;
            }
            else
            {
                c.V1 = 24U;
                c.V0 = a.ReadU16(c.S0 + 46U);
                a.WriteU16(c.S0 + 128U, (ushort)c.V1);
                c.V0 = c.V0 + 1U;
                a.WriteU16(c.S0 + 46U, (ushort)c.V0);
            }
            c.RA = 2149336112U;
            MoveEntity_are(c, m);
            c.V0 = a.ReadU32(c.S0 + 12U);
            c.V1 = a.ReadU16(c.S0 + 128U);
            // +12 grows by 12288 on every step-1 call, because both branches below write it.
            c.V0 = c.V0 + 12288U;
            c.V1 = c.V1 - 1U;
            a.WriteU16(c.S0 + 128U, (ushort)c.V1);
            // Shifting left by 16 tests only the stored low halfword: loaded with 24, it reaches 0
            // on the 24th call.
            c.V1 = c.V1 << 16;
            if (c.V1 != 0U)
            {
                a.WriteU32(c.S0 + 12U, c.V0);
            }
            else
            {
                a.WriteU32(c.S0 + 12U, c.V0);
                // Every allocation in this file passes these same two arguments, the second 6016
                // above the first.
                c.A0 = 2148007936U;
                c.A0 = c.A0 - 10152U;
                c.A1 = c.A0 + 6016U;
                c.RA = 2149336160U;
                AllocEntity_are(c, m);
                c.S1 = c.V0;
                c.A0 = 2U;
                // If allocation returns zero, no child is created, but this entity is still
                // destroyed.
                if (c.S1 != 0U)
                {
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 2149336184U;
                    CreateEntityFromEntity_are(c, m);
                    c.V0 = 1U;
                    // Step 0 of this routine adds +48 to the step, so an entity running it with
                    // +48 = 1 moves from step 0 to step 1.
                    a.WriteU16(c.S1 + 48U, (ushort)c.V0);
                }
                destroy = true;
            }
        }
        else
        {
            // Only step 0 can pass this below-2 test, because step 1 was taken above.
            c.V0 = (int)c.V1 < 2 ? 1U : 0U;
            if (c.V0 != 0U)
            {
                if (c.V1 == 0U)
                {
                    c.A0 = 2149056512U;
                    c.A0 = c.A0 + 2832U;
                    c.RA = 2149335912U;
                    InitializeEntity_are(c, m);
                    c.V0 = 2149580800U;
                    c.V1 = a.ReadU32(c.S0 + 52U);
                    c.A0 = a.ReadU16(c.S0 + 48U);
                    // A fixed flag mask is ORed into the word at +52, so bits already set there
                    // are kept.
                    c.V0 = c.V0 | 8192U;
                    a.WriteU16(c.S0 + 60U, (ushort)0);
                    c.V1 = c.V1 | c.V0;
                    a.WriteU32(c.S0 + 52U, c.V1);
                    // +86 becomes 52 when +48 is zero and 44 otherwise.
                    if (c.A0 == 0U)
                    {
                        c.V0 = 52U;
                    }
                    else
                    {
                        c.V0 = 44U;
                    }
                    a.WriteU16(c.S0 + 86U, (ushort)c.V0);
                    // +48 indexes 8-byte table entries: the first word goes to +8 and the second
                    // to +12, so +48 = 2 reads 16 bytes further in.
                    c.V0 = a.ReadU16(c.S0 + 48U);
                    c.V0 = c.V0 << 3;
                    c.At = 2149056512U;
                    c.At = c.At + c.V0;
                    c.V1 = a.ReadU32(c.At + 7448U);
                    c.V0 = a.ReadU16(c.S0 + 48U);
                    c.V0 = c.V0 << 3;
                    a.WriteU32(c.S0 + 8U, c.V1);
                    c.At = 2149056512U;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU32(c.At + 7452U);
                    a.WriteU32(c.S0 + 12U, c.V0);
                    c.RA = 2149336020U;
                    GetSideToPlayer_are(c, m);
                    // When bit 0 of GetSideToPlayer_are's result is clear, +8 is negated in two's
                    // complement, so 0x10000 becomes 0xFFFF0000.
                    c.V0 = c.V0 & 1U;
                    if (c.V0 == 0U)
                    {
                        c.V0 = a.ReadU32(c.S0 + 8U);
                        c.V0 = 0U - c.V0;
                        a.WriteU32(c.S0 + 8U, c.V0);
                    }
                    // +44 is 0 here, so the new step equals +48. A value of 1 or 2 moves on, while
                    // 0 leaves the step at 0 and repeats this setup on the next call.
                    c.V0 = a.ReadU16(c.S0 + 44U);
                    c.V1 = a.ReadU16(c.S0 + 48U);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.S0 + 44U, (ushort)c.V0);
                }
            }
            else
            {
                c.V0 = 2U;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3U;
                    c.RA = 2149336204U;
                    MoveEntity_are(c, m);
                    // The call gets A0 = sign-extended +2, A1 = sign-extended +6 plus 16, A2 = the
                    // address of the stack word at +16, and A3 = 0. Dispatcher.Call runs it at an
                    // address loaded from a fixed location.
                    c.A2 = c.SP + 16U;
                    c.A3 = 0U;
                    c.A0 = (uint)(short)a.ReadU16(c.S0 + 2U);
                    c.V0 = a.ReadU32(c.S0 + 12U);
                    c.A1 = (uint)(short)a.ReadU16(c.S0 + 6U);
                    // +12 is updated after MoveEntity_are, so the added 14336 affects movement
                    // only from the next call.
                    c.V0 = c.V0 + 14336U;
                    a.WriteU32(c.S0 + 12U, c.V0);
                    c.V0 = 2147745792U;
                    c.V0 = a.ReadU32(c.V0 - 14404U);
                    c.A1 = c.A1 + 16U;
                    c.RA = 2149336252U;
                    Dispatcher.Call(c, m, c.V0);
                    // Only bit 0 of the stack word is tested. When it is set, the entity enters
                    // step 3 with +128 = 96, +86 cleared and +6 raised by 16.
                    c.V0 = a.ReadU32(c.SP + 16U);
                    c.V0 = c.V0 & 1U;
                    if (c.V0 == 0U)
                    {
                        c.V0 = 96U;
                    }
                    else
                    {
                        c.V0 = 96U;
                        c.V1 = a.ReadU16(c.S0 + 44U);
                        a.WriteU16(c.S0 + 128U, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 6U);
                        a.WriteU16(c.S0 + 86U, (ushort)0);
                        c.V1 = c.V1 + 1U;
                        c.V0 = c.V0 + 16U;
                        a.WriteU16(c.S0 + 6U, (ushort)c.V0);
                        a.WriteU16(c.S0 + 44U, (ushort)c.V1);
                    }
                }
                else
                {
                    c.V0 = 3U;
                    if (c.V1 == c.V0)
                    {
                        // Every countdown value that is a multiple of 16 spawns a child with first
                        // argument 37, and the child's +36 is one above this entity's +36.
                        // Starting from 96, that gives six spawns: 96, 80, 64, 48, 32 and 16.
                        c.V0 = a.ReadU16(c.S0 + 128U);
                        c.V0 = c.V0 & 15U;
                        if (c.V0 == 0U)
                        {
                            c.A0 = 2148007936U;
                            c.A0 = c.A0 - 10152U;
                            c.A1 = c.A0 + 6016U;
                            c.RA = 2149336344U;
                            AllocEntity_are(c, m);
                            c.S1 = c.V0;
                            c.A0 = 37U;
                            if (c.S1 != 0U)
                            {
                                c.A1 = c.S0;
                                c.A2 = c.S1;
                                c.RA = 2149336368U;
                                CreateEntityFromEntity_are(c, m);
                                c.V0 = a.ReadU16(c.S0 + 36U);
                                c.V0 = c.V0 + 1U;
                                a.WriteU16(c.S1 + 36U, (ushort)c.V0);
                            }
                        }
                        c.V0 = a.ReadU16(c.S0 + 128U);
                        c.V0 = c.V0 & 7U;
                        // Every multiple of 8 plays one of two sound ids, picked by bit 0 of
                        // Random_are, so a 96-call countdown plays twelve sounds.
                        if (c.V0 == 0U)
                        {
                            c.RA = 2149336412U;
                            Random_are(c, m);
                            c.V0 = c.V0 & 1U;
                            if (c.V0 == 0U)
                            {
                                c.A0 = 1625U;
                            }
                            else
                            {
                                c.A0 = 1624U;
                            }
                            c.RA = 2149336436U;
                            PlaySfxPositional_are(c, m);
                        }
                        // The decrement comes after the checks, so 96 itself is tested on the
                        // first step-3 call, and the entity is destroyed when the stored halfword
                        // reaches 0.
                        c.V0 = a.ReadU16(c.S0 + 128U);
                        c.V0 = c.V0 - 1U;
                        a.WriteU16(c.S0 + 128U, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 == 0U)
                        {
                            destroy = true;
                        }
                    }
                }
            }
        }
        if (destroy)
        {
            c.A0 = c.S0;
            c.RA = 2149336472U;
            DestroyEntity_are(c, m);
        }
        c.RA = a.ReadU32(c.SP + 64U);
        c.S1 = a.ReadU32(c.SP + 60U);
        c.S0 = a.ReadU32(c.SP + 56U);
        c.SP = c.SP + 72U;
    }

    /// <summary>
    /// While +44 is zero the entity gets its setup. Otherwise each call adds +12 to the word at +4
    /// and runs AnimateEntity_are with a table address and the entity, and a zero result destroys
    /// the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBladeMasterDeathExplosion(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.SP = c.SP - 24U;
        a.WriteU32(c.SP + 16U, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20U, c.RA);
        c.V0 = a.ReadU16(c.S0 + 44U);
        if (c.V0 != 0U)
        {
            c.A1 = c.S0;
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 6336U;
            c.V0 = a.ReadU32(c.S0 + 4U);
            c.V1 = a.ReadU32(c.S0 + 12U);
            // This is a wrapping 32-bit sum, written back before animating.
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S0 + 4U, c.V0);
            c.RA = 2149336612U;
            AnimateEntity_are(c, m);
            if (c.V0 == 0U)
            {
                c.A0 = c.S0;
                c.RA = 2149336628U;
                DestroyEntity_are(c, m);
            }
        }
        else
        {
            c.A1 = c.S0;
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 2724U;
            c.RA = 2149336544U;
            InitializeEntity_are(c, m);
            c.V0 = 2U;
            a.WriteU16(c.S0 + 84U, (ushort)c.V0);
            c.V0 = 48U;
            a.WriteU8(c.S0 + 24U, (byte)c.V0);
            // 4294770688 is -196608 as a signed 32-bit value, so each later call lowers +4 by
            // 196608.
            c.V0 = 4294770688U;
            a.WriteU16(c.S0 + 80U, (ushort)0);
            a.WriteU16(c.S0 + 82U, (ushort)0);
            a.WriteU32(c.S0 + 12U, c.V0);
        }
        c.RA = a.ReadU32(c.SP + 20U);
        c.S0 = a.ReadU32(c.SP + 16U);
        c.SP = c.SP + 24U;
    }

    /// <summary>
    /// A collision result of exactly 128 leads to a second check, whose bit 1 selects step 6.
    /// Otherwise a byte counter at +124 of the globally referenced record either counts down or, at
    /// zero, allows step 5.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckSurroundings(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.SP = c.SP - 24U;
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 7480U;
        a.WriteU32(c.SP + 20U, c.RA);
        a.WriteU32(c.SP + 16U, c.S0);
        c.RA = 2149336672U;
        UnkCollisionFunc2_are(c, m);
        c.V1 = 128U;
        if (c.V0 == c.V1)
        {
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 7776U;
            c.A1 = 3U;
            c.RA = 2149336700U;
            UnkCollisionFunc_are(c, m);
            // Only bit 1 of UnkCollisionFunc_are's result, called with 3 in A1, matters here.
            c.V0 = c.V0 & 2U;
            if (c.V0 != 0U)
            {
                c.A0 = 6U;
                c.RA = 2149336720U;
                SetStep_are(c, m);
            }
        }
        else
        {
            c.V1 = 2147942400U;
            c.V1 = a.ReadU32(c.V1 - 15432U);
            c.V0 = a.ReadU8(c.V1 + 124U);
            if (c.V0 == 0U)
            {
                c.RA = 2149336764U;
                GetDistanceToPlayerX_are(c, m);
                // The int cast makes this a signed test, so any result below 64, including a
                // negative one, passes.
                c.V0 = (int)c.V0 < 64 ? 1U : 0U;
                if (c.V0 != 0U)
                {
                    c.V0 = 2147942400U;
                    c.V0 = a.ReadU32(c.V0 - 15432U);
                    // S0 holds the +20 halfword across GetSideToPlayer_are, which is why S0 was
                    // saved. Step 5 is set when it differs from bit 0 of the side result, for
                    // example +20 = 1 with bit 0 clear.
                    c.S0 = a.ReadU16(c.V0 + 20U);
                    c.RA = 2149336800U;
                    GetSideToPlayer_are(c, m);
                    c.V0 = c.V0 & 1U;
                    if (c.S0 != c.V0)
                    {
                        c.A0 = 5U;
                        c.RA = 2149336820U;
                        SetStep_are(c, m);
                    }
                }
            }
            else
            {
                // While the byte is nonzero it drops by one per call, and the distance check waits
                // until it reaches zero.
                c.V0 = a.ReadU8(c.V1 + 124U);
                c.V0 = c.V0 - 1U;
                a.WriteU8(c.V1 + 124U, (byte)c.V0);
            }
        }
        c.RA = a.ReadU32(c.SP + 20U);
        c.S0 = a.ReadU32(c.SP + 16U);
        c.SP = c.SP + 24U;
    }

    /// <summary>
    /// If allocation returns an entity, it is created from the globally referenced record with
    /// first argument 6. Its +6 is raised by 20 and its +2 moved by 4, against the source's +20
    /// flag: +2 = 100 becomes 96 when +20 is nonzero and 104 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SpawnDustParticles_are_801C4720(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.SP = c.SP - 24U;
        c.A0 = 2148007936U;
        c.A0 = c.A0 - 10152U;
        c.A1 = c.A0 + 6016U;
        a.WriteU32(c.SP + 20U, c.RA);
        a.WriteU32(c.SP + 16U, c.S0);
        c.RA = 2149336892U;
        AllocEntity_are(c, m);
        c.S0 = c.V0;
        c.A0 = 6U;
        if (c.S0 != 0U)
        {
            c.A1 = 2147942400U;
            c.A1 = a.ReadU32(c.A1 - 15432U);
            c.A2 = c.S0;
            c.RA = 2149336920U;
            CreateEntityFromEntity_are(c, m);
            c.V0 = a.ReadU16(c.S0 + 6U);
            c.V1 = 2147942400U;
            // The global pointer is read again after each call rather than kept in a register.
            c.V1 = a.ReadU32(c.V1 - 15432U);
            c.V0 = c.V0 + 20U;
            a.WriteU16(c.S0 + 6U, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 + 20U);
            if (c.V0 != 0U)
            {
                c.V0 = a.ReadU16(c.S0 + 2U);
                c.V0 = c.V0 - 4U;
            }
            else
            {
                c.V0 = a.ReadU16(c.S0 + 2U);
                c.V0 = c.V0 + 4U;
            }
            a.WriteU16(c.S0 + 2U, (ushort)c.V0);
            // Byte +25 gets bits 0 and 1 set, and +26 and +28 are set to 128 and +48 to 16. +36 is
            // set to the source's +36 plus 2, truncated to 16 bits.
            c.V0 = a.ReadU8(c.S0 + 25U);
            c.V0 = c.V0 | 3U;
            a.WriteU8(c.S0 + 25U, (byte)c.V0);
            c.V1 = 2147942400U;
            c.V1 = a.ReadU32(c.V1 - 15432U);
            c.V0 = 128U;
            a.WriteU16(c.S0 + 28U, (ushort)c.V0);
            a.WriteU16(c.S0 + 26U, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 + 36U);
            c.V1 = 16U;
            a.WriteU16(c.S0 + 48U, (ushort)c.V1);
            c.V0 = c.V0 + 2U;
            a.WriteU16(c.S0 + 36U, (ushort)c.V0);
        }
        c.RA = a.ReadU32(c.SP + 20U);
        c.S0 = a.ReadU32(c.SP + 16U);
        c.SP = c.SP + 24U;
    }
}
