/*
 * Runs one frame of a step-driven entity whose record is passed in A0 and kept in S1 for the whole
 * call. The step is the halfword at +44, the sub-step counter is at +46 and a frame timer is at
 * +128. Those three fields select which branch runs. Each branch plays animations and sounds,
 * spawns child entities and calls SetStep_rbo3 to move on. Every path, except the ones that return
 * early from the step-0 setup, ends at a shared tail. The tail clamps the X position at +2 against
 * a global offset and then loads four hitbox-like bytes from a table indexed by the halfword at
 * +86.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
public static partial class SoTN_rbo3
{
    /// <summary>
    /// Arguments and results pass through CpuContext registers, and S0–S4 and RA are saved in a
    /// 48-byte stack frame, so the callee-saved registers hold their caller's values again on
    /// return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityMedusa(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    c.SP = c.SP - 48u;
    mem.WriteU32((c.SP + 28u), c.S1);
    c.S1 = c.A0;
    mem.WriteU32((c.SP + 44u), c.RA);
    mem.WriteU32((c.SP + 40u), c.S4);
    mem.WriteU32((c.SP + 36u), c.S3);
    mem.WriteU32((c.SP + 32u), c.S2);
    mem.WriteU32((c.SP + 24u), c.S0);
    // If bit 256 of the word at +52 is set and the step is not already 7, the entity is forced
    // into step 7. Once the step is 7, later frames skip this call.
    c.V0 = mem.ReadU32((c.S1 + 52u));
    c.V0 = (c.V0 & 256u);
    if (c.V0 == 0u)
    {
        c.V0 = 7u;
    }
    else
    {
        c.V0 = 7u;
        c.V1 = mem.ReadU16((c.S1 + 44u));
        if (c.V1 == c.V0)
        {
            c.V0 = 4u;
            goto L_80107BCC;
        }
        c.V0 = 4u;
        c.A0 = 7u;
        c.RA = 2149128168u;
        SetStep_rbo3(c, m);
    }
    // Dispatches on the step value: 0, 1, 2, 3, 4, 5, 6, 7, 8 and 255 each have a branch. Any
    // other value goes straight to the shared tail. Step 4 is the code right after this if/else
    // block.
    c.V1 = mem.ReadU16((c.S1 + 44u));
    c.V0 = 4u;
    L_80107BCC:
    if (c.V1 == c.V0)
    {
        c.V0 = ((int)c.V1 < 5) ? 1u : 0u;
    }
    else
    {
        c.V0 = ((int)c.V1 < 5) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                goto L_80107AB8;
            }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L_80108120;
                }
                goto L_80107A88;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.V0 = 3u;
                goto L_80107C7C;
            }
            c.V0 = 3u;
            if (c.V1 != c.V0)
            {
                goto L_80108120;
            }
            goto L_80108030;
        }
        c.V0 = 7u;
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.V1 < 8) ? 1u : 0u;
            goto L_80108138;
        }
        c.V0 = ((int)c.V1 < 8) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = 5u;
        }
        else
        {
            c.V0 = 5u;
            if (c.V1 == c.V0)
            {
                c.V0 = 6u;
                goto L_80107DAC;
            }
            c.V0 = 6u;
            if (c.V1 != c.V0)
            {
                goto L_80108120;
            }
            goto L_801081AC;
        }
        c.V0 = 8u;
        if (c.V1 == c.V0)
        {
            c.V0 = 255u;
            goto L_8010805C;
        }
        c.V0 = 255u;
        if (c.V1 != c.V0)
        {
            goto L_80108120;
        }
        goto L_801081CC;
        // Step 0 sets up the entity, sets +86 to 1 and clears +60. It then makes a type-25 child
        // in the record at S1+188 and falls through into step 1 after SetStep_rbo3(1).
        L_80107A88:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1152u;
        c.RA = 2149128340u;
        InitializeEntity_rbo3(c, m);
        c.A0 = 25u;
        c.A1 = c.S1;
        c.A2 = (c.S1 + 188u);
        c.V0 = 1u;
        mem.WriteU16((c.S1 + 86u), (ushort)(c.V0 & 0xFFFFu));
        mem.WriteU16((c.S1 + 60u), (ushort)0);
        c.RA = 2149128368u;
        CreateEntityFromEntity_rbo3(c, m);
        c.A0 = 1u;
        c.RA = 2149128376u;
        SetStep_rbo3(c, m);
        // Step 1 waits until bit 1 of the global flag word is set, then moves to step 2.
        L_80107AB8:
        c.V0 = 2149056512u;
        c.V0 = mem.ReadU32((c.V0 + 1832u));
        c.V0 = (c.V0 & 1u);
        if (c.V0 == 0u)
        {
            goto L_80108120;
        }
        c.A0 = 2u;
        c.RA = 2149128408u;
        SetStep_rbo3(c, m);
        goto L_80108120;
        // Step 2 plays its animation; only when AnimateEntity_rbo3 returns zero does it write 3 to
        // +60 and enter step 3.
        L_80107C7C:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1520u;
        c.A1 = c.S1;
        c.RA = 2149128432u;
        AnimateEntity_rbo3(c, m);
        if (c.V0 != 0u)
        {
            c.V0 = 3u;
            goto L_80108120;
        }
        c.V0 = 3u;
        mem.WriteU16((c.S1 + 60u), (ushort)(c.V0 & 0xFFFFu));
        goto L_80107F14;
        // Step 3 walks toward or away from the player. The sub-step counter makes the timer setup
        // run once per entry into the step.
        L_80108030:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1532u;
        c.A1 = c.S1;
        c.RA = 2149128464u;
        AnimateEntity_rbo3(c, m);
        // On the first frame of the step, the timer at +128 is set to 64 and the sub-step counter
        // becomes 1.
        c.V0 = mem.ReadU16((c.S1 + 46u));
        if (c.V0 != 0u)
        {
            c.V1 = 64u;
        }
        else
        {
            c.V1 = 64u;
            c.V0 = mem.ReadU16((c.S1 + 46u));
            mem.WriteU16((c.S1 + 128u), (ushort)(c.V1 & 0xFFFFu));
            c.V0 = c.V0 + 1u;
            mem.WriteU16((c.S1 + 46u), (ushort)(c.V0 & 0xFFFFu));
        }
        // The byte at +132 has hysteresis: a distance under 104 sets it to 1, 129 or more sets it
        // to 0, and 104–128 keeps the previous value. For example, a distance of 110 leaves it
        // unchanged.
        c.RA = 2149128504u;
        GetDistanceToPlayerX_rbo3(c, m);
        c.V0 = ((int)c.V0 < 104) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            mem.WriteU8((c.S1 + 132u), (byte)(c.V0 & 0xFFu));
        }
        c.RA = 2149128528u;
        GetDistanceToPlayerX_rbo3(c, m);
        c.V0 = ((int)c.V0 < 129) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            mem.WriteU8((c.S1 + 132u), (byte)0);
        }
        // Facing (+20) is refreshed only when the player is at least 33 units away, so the entity
        // does not flip while close.
        c.RA = 2149128552u;
        GetDistanceToPlayerX_rbo3(c, m);
        c.V0 = ((int)c.V0 < 33) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.RA = 2149128572u;
            GetSideToPlayer_rbo3(c, m);
            c.V0 = (c.V0 & 1u);
            mem.WriteU16((c.S1 + 20u), (ushort)(c.V0 & 0xFFFFu));
        }
        c.RA = 2149128588u;
        MoveEntity_rbo3(c, m);
        // The word at +8 becomes 32768 when facing equals the +132 byte, and −32768 (0xFFFF8000)
        // otherwise. So the sign of this value depends on both the facing and the near/far flag.
        c.V1 = mem.ReadU16((c.S1 + 20u));
        c.V0 = mem.ReadU8((c.S1 + 132u));
        if (c.V1 != c.V0)
        {
            c.V0 = 4294934528u;
        }
        else
        {
            c.V0 = 4294934528u;
            c.V0 = 32768u;
        }
        mem.WriteU32((c.S1 + 8u), c.V0);
        // If either low bit of the byte at +72 is set, step 6 is requested. Execution still
        // continues, so a later SetStep_rbo3 in this same frame can also run.
        c.V0 = mem.ReadU8((c.S1 + 72u));
        c.V0 = (c.V0 & 3u);
        if (c.V0 != 0u)
        {
            c.A0 = 6u;
            c.RA = 2149128644u;
            SetStep_rbo3(c, m);
        }
        // Takes a global halfword minus this entity's X. When global bit 8192 is set, it
        // multiplies that difference by another global word. A negative product together with an
        // absolute difference under 80 requests step 5. For example, a difference of −50 times a
        // positive factor gives a negative product, and 50 < 80, so step 5 is requested.
        c.A0 = 2147942400u;
        c.A0 = unchecked((uint)(short)mem.ReadU16((c.A0 + 13274u)));
        c.V1 = unchecked((uint)(short)mem.ReadU16((c.S1 + 2u)));
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32((c.V0 + 12076u));
        c.V0 = (c.V0 & 8192u);
        if (c.V0 == 0u)
        {
            c.A0 = c.A0 - c.V1;
        }
        else
        {
            c.A0 = c.A0 - c.V1;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32((c.V0 + 13280u));
            long product = (long)(int)c.A0 * (int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
            if ((int)(c.V0) < 0)
            {
                if ((int)(c.A0) >= 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = 0u - c.V0;
                }
                c.V0 = ((int)c.V0 < 80) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A0 = 5u;
                    c.RA = 2149128740u;
                    SetStep_rbo3(c, m);
                }
            }
        }
        // Decrements the timer. Shifting left by 16 tests only the stored 16 bits, so a timer of 1
        // reaches zero here and goes on to the step choice below.
        c.V0 = mem.ReadU16((c.S1 + 128u));
        c.V0 = unchecked(c.V0 - 1u);
        mem.WriteU16((c.S1 + 128u), (ushort)(c.V0 & 0xFFFFu));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u)
        {
            goto L_80108120;
        }
        // When the timer expires, a player within 64 units sends the entity to step 5; otherwise
        // it goes to step 4 through the shared label below.
        c.RA = 2149128776u;
        GetSideToPlayer_rbo3(c, m);
        c.RA = 2149128784u;
        GetDistanceToPlayerX_rbo3(c, m);
        c.V0 = ((int)c.V0 < 65) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            goto L_80108118;
        }
        c.A0 = 5u;
        c.RA = 2149128804u;
        SetStep_rbo3(c, m);
        goto L_80108120;
        // Step 5: on its first frame, a random bit picks sound 2046 or 2047, sound 1992 follows,
        // and the sub-step counter is advanced.
        L_80107DAC:
        c.V0 = mem.ReadU16((c.S1 + 46u));
        if (c.V0 != 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            c.RA = 2149128836u;
            Random_rbo3(c, m);
            c.V0 = (c.V0 & 1u);
            if (c.V0 == 0u)
            {
                c.A0 = 2047u;
            }
            else
            {
                c.A0 = 2047u;
                c.A0 = 2046u;
            }
            c.RA = 2149128860u;
            PlaySfxPositional_rbo3(c, m);
            c.A0 = 1992u;
            c.RA = 2149128868u;
            PlaySfxPositional_rbo3(c, m);
            c.V0 = mem.ReadU16((c.S1 + 46u));
            c.V0 = c.V0 + 1u;
            mem.WriteU16((c.S1 + 46u), (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 1u;
        }
        // The byte at +133 is 1 while the step-5 animation runs and is cleared on the frame it
        // finishes, just before the move to step 3.
        mem.WriteU8((c.S1 + 133u), (byte)(c.V0 & 0xFFu));
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1572u;
        c.A1 = c.S1;
        c.RA = 2149128908u;
        AnimateEntity_rbo3(c, m);
        if (c.V0 != 0u)
        {
            goto L_80108120;
        }
        mem.WriteU8((c.S1 + 133u), (byte)0);
        // Shared exit for steps 2 and 5 into step 3.
        L_80107F14:
        c.A0 = 3u;
        c.RA = 2149128928u;
        SetStep_rbo3(c, m);
        goto L_80108120;
    }
    // Step 4: on its first frame, sound 2043 plays only when the two low random bits are both
    // zero, which is a 1-in-4 chance.
    c.V0 = mem.ReadU16((c.S1 + 46u));
    if (c.V0 == 0u)
    {
        c.RA = 2149128960u;
        Random_rbo3(c, m);
        c.V0 = (c.V0 & 3u);
        if (c.V0 == 0u)
        {
            c.A0 = 2043u;
            c.RA = 2149128980u;
            PlaySfxPositional_rbo3(c, m);
        }
        c.V0 = mem.ReadU16((c.S1 + 46u));
        c.V0 = c.V0 + 1u;
        mem.WriteU16((c.S1 + 46u), (ushort)(c.V0 & 0xFFFFu));
    }
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1548u;
    c.A1 = c.S1;
    c.RA = 2149129012u;
    // When the animation ends, the step returns to 3, but global bit 128 overrides this with a
    // second call to SetStep_rbo3(8).
    AnimateEntity_rbo3(c, m);
    if (c.V0 == 0u)
    {
        c.A0 = 3u;
        c.RA = 2149129028u;
        SetStep_rbo3(c, m);
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32((c.V0 + 12076u));
        c.V0 = (c.V0 & 128u);
        if (c.V0 != 0u)
        {
            c.A0 = 8u;
            c.RA = 2149129060u;
            SetStep_rbo3(c, m);
        }
    }
    // A type-24 child is spawned on every frame in which the word at +80 equals 4. It is not gated
    // by the sub-step counter, and allocation uses the fixed range passed in A0/A1.
    c.V1 = mem.ReadU32((c.S1 + 80u));
    c.V0 = 4u;
    if (c.V1 != c.V0)
    {
        goto L_80108120;
    }
    c.A0 = 2148007936u;
    c.A0 = unchecked(c.A0 - 22184u);
    c.A1 = c.A0 + 6016u;
    c.RA = 2149129092u;
    AllocEntity_rbo3(c, m);
    c.S0 = c.V0;
    if (c.S0 == 0u)
    {
        c.A0 = 24u;
        goto L_80108120;
    }
    c.A0 = 24u;
    c.A1 = c.S1;
    c.A2 = c.S0;
    c.RA = 2149129116u;
    CreateEntityFromEntity_rbo3(c, m);
    // The child copies the parent's facing. It is moved 13 units against that facing (−13 when
    // facing is non-zero, +13 when zero) and 28 units up, then sound 1567 plays.
    c.V0 = mem.ReadU16((c.S1 + 20u));
    mem.WriteU16((c.S0 + 20u), (ushort)(c.V0 & 0xFFFFu));
    c.V0 = mem.ReadU16((c.S1 + 20u));
    if (c.V0 != 0u)
    {
        c.V0 = mem.ReadU16((c.S0 + 2u));
        c.V0 = unchecked(c.V0 - 13u);
    }
    else
    {
        c.V0 = mem.ReadU16((c.S0 + 2u));
        c.V0 = c.V0 + 13u;
    }
    mem.WriteU16((c.S0 + 2u), (ushort)(c.V0 & 0xFFFFu));
    c.V0 = mem.ReadU16((c.S0 + 6u));
    c.A0 = 1567u;
    c.V0 = unchecked(c.V0 - 28u);
    mem.WriteU16((c.S0 + 6u), (ushort)(c.V0 & 0xFFFFu));
    c.RA = 2149129192u;
    PlaySfxPositional_rbo3(c, m);
    goto L_80108120;
    // Step 8: sound 2045 plays once on entry, and the entity returns to step 3 when the animation
    // finishes.
    L_8010805C:
    c.V0 = mem.ReadU16((c.S1 + 46u));
    if (c.V0 == 0u)
    {
        c.A0 = 2045u;
        c.RA = 2149129224u;
        PlaySfxPositional_rbo3(c, m);
        c.V0 = mem.ReadU16((c.S1 + 46u));
        c.V0 = c.V0 + 1u;
        mem.WriteU16((c.S1 + 46u), (ushort)(c.V0 & 0xFFFFu));
    }
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1560u;
    c.A1 = c.S1;
    c.RA = 2149129256u;
    AnimateEntity_rbo3(c, m);
    if (c.V0 == 0u)
    {
        c.A0 = 3u;
        c.RA = 2149129272u;
        SetStep_rbo3(c, m);
    }
    // While the word at +80 equals 3, sound 2001 plays and two type-26 children are spawned.
    c.V1 = mem.ReadU32((c.S1 + 80u));
    c.V0 = 3u;
    if (c.V1 != c.V0)
    {
        goto L_80108120;
    }
    c.A0 = 2001u;
    c.RA = 2149129296u;
    PlaySfxPositional_rbo3(c, m);
    // S2 counts 0 and 1, and S3 starts at −512 (0xFE00) and rises by 1024 per pass. Each child is
    // stored at +30 from S3, giving −512 then 512 when facing is non-zero. When facing is zero,
    // +30 is instead S2·1024+1536, giving 1536 then 2560.
    c.S2 = 0u;
    c.S4 = 2148007936u;
    c.S4 = unchecked(c.S4 - 22184u);
    c.S3 = 4294966784u;
    while (true)
    {
        // Polled once per loop pass so pending interrupts are serviced during the allocation loop.
        Interrupts.Poll(c, m);
        c.A0 = c.S4;
        c.A1 = c.S4 + 6016u;
        c.RA = 2149129324u;
        AllocEntity_rbo3(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
            c.A0 = 26u;
        }
        else
        {
            c.A0 = 26u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149129348u;
            CreateEntityFromEntity_rbo3(c, m);
            mem.WriteU16((c.S0 + 30u), (ushort)(c.S3 & 0xFFFFu));
            c.V0 = mem.ReadU16((c.S1 + 20u));
            if (c.V0 != 0u)
            {
                c.V1 = (c.S2 << 10);
            }
            else
            {
                c.V1 = (c.S2 << 10);
                c.V0 = c.V1 + 1536u;
                mem.WriteU16((c.S0 + 30u), (ushort)(c.V0 & 0xFFFFu));
            }
            // Each child starts 16 units higher than its parent. Its +36 value is two below the
            // parent's, and this happens only when allocation succeeded.
            c.V0 = mem.ReadU16((c.S0 + 6u));
            c.V0 = unchecked(c.V0 - 16u);
            mem.WriteU16((c.S0 + 6u), (ushort)(c.V0 & 0xFFFFu));
            c.V0 = mem.ReadU16((c.S1 + 36u));
            c.V0 = unchecked(c.V0 - 2u);
            mem.WriteU16((c.S0 + 36u), (ushort)(c.V0 & 0xFFFFu));
        }
        c.S2 = c.S2 + 1u;
        c.V0 = ((int)c.S2 < 2) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            break;
        }
        c.S3 = c.S3 + 1024u;
    }
    c.S3 = c.S3 + 1024u;
    goto L_80108120;
    // Step 6: a random bit chooses sound 2049 or 2050 on entry.
    L_801081AC:
    c.V0 = mem.ReadU16((c.S1 + 46u));
    if (c.V0 == 0u)
    {
        c.RA = 2149129456u;
        Random_rbo3(c, m);
        c.V0 = (c.V0 & 1u);
        if (c.V0 == 0u)
        {
            c.A0 = 2050u;
        }
        else
        {
            c.A0 = 2050u;
            c.A0 = 2049u;
        }
        c.RA = 2149129480u;
        PlaySfxPositional_rbo3(c, m);
        c.V0 = mem.ReadU16((c.S1 + 46u));
        c.V0 = c.V0 + 1u;
        mem.WriteU16((c.S1 + 46u), (ushort)(c.V0 & 0xFFFFu));
    }
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1584u;
    c.A1 = c.S1;
    c.RA = 2149129512u;
    AnimateEntity_rbo3(c, m);
    if (c.V0 != 0u)
    {
        goto L_80108120;
    }
    // After the animation, facing is set from GetSideToPlayer_rbo3 and the entity moves to step 4.
    c.RA = 2149129528u;
    GetSideToPlayer_rbo3(c, m);
    c.V0 = (c.V0 & 1u);
    mem.WriteU16((c.S1 + 20u), (ushort)(c.V0 & 0xFFFFu));
    // Shared by step 6 and by step 3 when the timer expires with the player 65 units or more away.
    L_80108118:
    c.A0 = 4u;
    c.RA = 2149129544u;
    SetStep_rbo3(c, m);
    goto L_80108120;
    // Step 7 uses the sub-step counter as its own phase: 0 is the entry, 1 is the animation and 2
    // is the spawning phase. Values of 3 and above do nothing.
    L_80108138:
    c.V1 = mem.ReadU16((c.S1 + 46u));
    c.V0 = 1u;
    if (c.V1 == c.V0)
    {
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
    }
    else
    {
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            if (c.V1 != 0u)
            {
                goto L_80108120;
            }
        }
        else
        {
            c.V0 = 2u;
            if (c.V1 != c.V0)
            {
                goto L_80108120;
            }
            goto L_80108154;
        }
        // On entry, sound 2052 plays, +60 is cleared, bit 2 of the global flag word is set and the
        // phase moves to 1. The step then falls into the animation.
        c.A0 = 2052u;
        c.RA = 2149129620u;
        PlaySfxPositional_rbo3(c, m);
        c.V1 = mem.ReadU16((c.S1 + 46u));
        c.V0 = 2149056512u;
        c.V0 = mem.ReadU32((c.V0 + 1832u));
        mem.WriteU16((c.S1 + 60u), (ushort)0);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 | 2u;
        c.At = 2149056512u;
        mem.WriteU32((c.At + 1832u), c.V0);
        mem.WriteU16((c.S1 + 46u), (ushort)(c.V1 & 0xFFFFu));
    }
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1596u;
    c.A1 = c.S1;
    c.RA = 2149129672u;
    AnimateEntity_rbo3(c, m);
    if (c.V0 != 0u)
    {
        c.A0 = 1989u;
        goto L_80108120;
    }
    // When the animation finishes, the timer is set to 80, sound 1989 plays and the phase becomes
    // 2.
    c.A0 = 1989u;
    c.V0 = 80u;
    mem.WriteU16((c.S1 + 128u), (ushort)(c.V0 & 0xFFFFu));
    c.RA = 2149129692u;
    PlaySfxPositional_rbo3(c, m);
    c.V0 = mem.ReadU16((c.S1 + 46u));
    c.V0 = c.V0 + 1u;
    mem.WriteU16((c.S1 + 46u), (ushort)(c.V0 & 0xFFFFu));
    goto L_80108120;
    // Phase 2 tries to spawn one type-27 child per frame in a second allocation range. Each child
    // is placed 24 units lower and 16 units left, plus a random 0–31 units, giving an X shift of
    // −16 to +15. Its +36 value is one above the parent's.
    L_80108154:
    c.A0 = 2148007936u;
    c.A0 = unchecked(c.A0 - 16168u);
    c.A1 = c.A0 + 12032u;
    c.RA = 2149129728u;
    AllocEntity_rbo3(c, m);
    c.S0 = c.V0;
    if (c.S0 == 0u)
    {
        c.A0 = 27u;
    }
    else
    {
        c.A0 = 27u;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149129752u;
        CreateEntityFromEntity_rbo3(c, m);
        mem.WriteU16((c.S0 + 48u), (ushort)0);
        c.V0 = mem.ReadU16((c.S1 + 36u));
        c.V0 = c.V0 + 1u;
        mem.WriteU16((c.S0 + 36u), (ushort)(c.V0 & 0xFFFFu));
        c.RA = 2149129776u;
        Random_rbo3(c, m);
        c.V0 = (c.V0 & 31u);
        c.V1 = mem.ReadU16((c.S0 + 2u));
        c.A0 = mem.ReadU16((c.S0 + 6u));
        c.V1 = unchecked(c.V1 - 16u);
        c.V1 = c.V1 + c.V0;
        c.A0 = c.A0 + 24u;
        mem.WriteU16((c.S0 + 2u), (ushort)(c.V1 & 0xFFFFu));
        mem.WriteU16((c.S0 + 6u), (ushort)(c.A0 & 0xFFFFu));
    }
    // Sound 1633 plays whenever the low 4 bits of the timer are zero, which happens every 16
    // frames, including the first frame at 80.
    c.V0 = mem.ReadU16((c.S1 + 128u));
    c.V0 = (c.V0 & 15u);
    if (c.V0 == 0u)
    {
        c.A0 = 1633u;
        c.RA = 2149129836u;
        PlaySfxPositional_rbo3(c, m);
    }
    c.V0 = mem.ReadU16((c.S1 + 128u));
    c.V0 = unchecked(c.V0 - 1u);
    mem.WriteU16((c.S1 + 128u), (ushort)(c.V0 & 0xFFFFu));
    c.V0 = c.V0 << 16;
    if (c.V0 != 0u)
    {
        goto L_80108120;
    }
    // After the 80-frame countdown, +86 is cleared, bit 4 of the global flag word is set and the
    // phase moves to 3. After that, step 7 only runs the shared tail.
    c.V1 = mem.ReadU16((c.S1 + 46u));
    c.V0 = 2149056512u;
    c.V0 = mem.ReadU32((c.V0 + 1832u));
    mem.WriteU16((c.S1 + 86u), (ushort)0);
    c.V1 = c.V1 + 1u;
    c.V0 = c.V0 | 4u;
    c.At = 2149056512u;
    mem.WriteU32((c.At + 1832u), c.V0);
    mem.WriteU16((c.S1 + 46u), (ushort)(c.V1 & 0xFFFFu));
    goto L_80108120;
    // Step 255 prints the signed +86 value with FntPrint and lets two global bits adjust it.
    L_801081CC:
    c.A1 = unchecked((uint)(short)mem.ReadU16((c.S1 + 86u)));
    c.A0 = 2149122048u;
    c.A0 = c.A0 + 3812u;
    c.RA = 2149129924u;
    SoTN_main.FntPrint(c, m);
    // Bit 128 adds one to +86 only on the frame it first appears. The latch in +48 blocks repeats
    // until a frame with the bit clear resets it.
    c.V0 = 2148073472u;
    c.V0 = mem.ReadU16((c.V0 + 29848u));
    c.V0 = (c.V0 & 128u);
    if (c.V0 != 0u)
    {
        c.V0 = mem.ReadU16((c.S1 + 48u));
        if (c.V0 != 0u)
        {
            goto L_80108120;
        }
        c.V0 = mem.ReadU16((c.S1 + 86u));
        c.V1 = mem.ReadU16((c.S1 + 48u));
        c.V0 = c.V0 + 1u;
        c.V1 = c.V1 | 1u;
        mem.WriteU16((c.S1 + 86u), (ushort)(c.V0 & 0xFFFFu));
        mem.WriteU16((c.S1 + 48u), (ushort)(c.V1 & 0xFFFFu));
    }
    else
    {
        mem.WriteU16((c.S1 + 48u), (ushort)0);
    }
    // Bit 32 works the same way but subtracts one, using +46 as its latch. Because +86 is the
    // table index below, these two bits choose which entry the tail loads.
    c.V0 = 2148073472u;
    c.V0 = mem.ReadU16((c.V0 + 29848u));
    c.V0 = (c.V0 & 32u);
    if (c.V0 != 0u)
    {
        c.V0 = mem.ReadU16((c.S1 + 46u));
        if (c.V0 == 0u)
        {
            c.V0 = mem.ReadU16((c.S1 + 86u));
            c.V1 = mem.ReadU16((c.S1 + 46u));
            c.V0 = unchecked(c.V0 - 1u);
            c.V1 = c.V1 | 1u;
            mem.WriteU16((c.S1 + 86u), (ushort)(c.V0 & 0xFFFFu));
            mem.WriteU16((c.S1 + 46u), (ushort)(c.V1 & 0xFFFFu));
        }
    }
    else
    {
        mem.WriteU16((c.S1 + 46u), (ushort)0);
    }
    // Adds the signed X at +2 to a signed global offset. With velocity (+8) zero or positive, only
    // the upper bound is enforced; with it negative, only the lower bound is. For example, an
    // offset of 100 and an X of 300 give 400 ≥ 385, so X becomes 284 and the sum is exactly 384.
    L_80108120:
    c.V0 = unchecked((uint)(short)mem.ReadU16((c.S1 + 2u)));
    c.V1 = 2147942400u;
    c.V1 = unchecked((uint)(short)mem.ReadU16((c.V1 + 12430u)));
    c.A0 = c.V0 + c.V1;
    c.V0 = mem.ReadU32((c.S1 + 8u));
    if ((int)(c.V0) >= 0)
    {
        c.V0 = ((int)c.A0 < 385) ? 1u : 0u;
    }
    else
    {
        c.V0 = ((int)c.A0 < 385) ? 1u : 0u;
        c.V0 = ((int)c.A0 < 128) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = 128u;
            goto L_801081F8;
        }
        c.V0 = 128u;
        c.V0 = c.V0 - c.V1;
        goto L_801081E8;
    }
    if (c.V0 != 0u)
    {
        c.V0 = 384u;
        goto L_801081F8;
    }
    c.V0 = 384u;
    c.V0 = c.V0 - c.V1;
    L_801081E8:
    mem.WriteU16((c.S1 + 2u), (ushort)(c.V0 & 0xFFFFu));
    // The signed +86 value indexes a byte table whose entry picks a 4-byte record. The first two
    // bytes are sign-extended into +16 and +18, so a byte of 0xF8 is stored as −8. The last two
    // bytes are copied raw to +70 and +71.
    L_801081F8:
    c.V0 = unchecked((uint)(short)mem.ReadU16((c.S1 + 86u)));
    c.At = 2149056512u;
    c.At = c.At + c.V0;
    c.V0 = mem.ReadU8((c.At + 1648u));
    c.V1 = 2149056512u;
    c.V1 = c.V1 + 1608u;
    c.V0 = (c.V0 << 2);
    c.V1 = c.V0 + c.V1;
    c.V0 = mem.ReadU8((c.V1 + 0u));
    c.V1 = c.V1 + 1u;
    c.V0 = (c.V0 << 24);
    c.V0 = unchecked((uint)((int)(c.V0) >> 24));
    mem.WriteU16((c.S1 + 16u), (ushort)(c.V0 & 0xFFFFu));
    c.V0 = mem.ReadU8((c.V1 + 0u));
    c.V1 = c.V1 + 1u;
    c.V0 = (c.V0 << 24);
    c.V0 = unchecked((uint)((int)(c.V0) >> 24));
    mem.WriteU16((c.S1 + 18u), (ushort)(c.V0 & 0xFFFFu));
    c.V0 = mem.ReadU8((c.V1 + 0u));
    mem.WriteU8((c.S1 + 70u), (byte)(c.V0 & 0xFFu));
    c.V0 = mem.ReadU8((c.V1 + 1u));
    mem.WriteU8((c.S1 + 71u), (byte)(c.V0 & 0xFFu));
    // Restores every saved register and releases the 48-byte frame, matching the prologue's
    // offsets.
    c.RA = mem.ReadU32((c.SP + 44u));
    c.S4 = mem.ReadU32((c.SP + 40u));
    c.S3 = mem.ReadU32((c.SP + 36u));
    c.S2 = mem.ReadU32((c.SP + 32u));
    c.S1 = mem.ReadU32((c.SP + 28u));
    c.S0 = mem.ReadU32((c.SP + 24u));
    c.SP = c.SP + 48u;
    }
}
}
