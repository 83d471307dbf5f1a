/*
 * Runs three per-frame entity routines: a spawner, the entity that spawner creates, and a
 * fireball. All state lives in emulated memory reached through PSMemory, and each routine passes
 * and returns values through CpuContext fields. The entity pointer arrives in A0 and is kept in
 * S0, S1 or S2, with fields addressed by byte offset. The halfword at +44 is the step and +46 is
 * the sub-step. The spawner fills the slots 188 and 376 bytes after itself, and EntityFishhead
 * reads fields of the slots 188 and 376 bytes before its own.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no4
    {
    /// <summary>
    /// Works only while the step at +44 is zero: it initializes the entity, sets +86 to 19 and
    /// creates two entities with CreateEntityFromEntity_no4(62) at +188 and +376, splitting bits of
    /// its +48 parameter between them. Example: parameter 0x103 gives the first child +48 = 0x100
    /// and +20 = 1, and the second +48 = 0x101 and +20 = 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFishheadSpawner(CpuContext c, IMemory m)
    {
        PSMemory __ram = (PSMemory)m;
        // The 32-byte frame holds S0, S1, S2 and RA, and every path leaves through the restore
        // block below.
        c.SP -= 32u;
        __ram.WriteU32(c.SP + 24u, c.S2);

        c.S2 = c.A0;
        __ram.WriteU32(c.SP + 28u, c.RA);
        __ram.WriteU32(c.SP + 20u, c.S1);
        __ram.WriteU32(c.SP + 16u, c.S0);
        c.V0 = __ram.ReadU16(c.S2 + 44u);
        // A nonzero step means initialization already ran, so later calls only build and drop the
        // frame.
        if (c.V0 != 0u) goto L_800FD084;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3112u;
        c.RA = 2149418460u;
        InitializeEntity_no4(c, m);
        c.A0 = 62u;
        c.A1 = c.S2;
        c.A2 = c.S2 + 188u;
        // S1 keeps the parameter halfword across both creation calls so its bits can be split
        // afterwards.
        c.S1 = __ram.ReadU16(c.S2 + 48u);
        c.V0 = 19u;
        __ram.WriteU16(c.S2 + 86u, (ushort)(c.V0 & 0xFFFFu));
        c.RA = 2149418488u;
        CreateEntityFromEntity_no4(c, m);
        c.A0 = 62u;
        c.A1 = c.S2;
        c.A2 = c.S2 + 376u;
        // Offsets 236 and 208 are +48 and +20 of the first child (188 + 48, 188 + 20), so that
        // child sees bit 0x100 as its parameter and bit 0 as its +20.
        c.S0 = c.S1 & 0X100u;
        c.V0 = c.S1 & 1u;
        __ram.WriteU16(c.S2 + 236u, (ushort)(c.S0 & 0xFFFFu));
        __ram.WriteU16(c.S2 + 208u, (ushort)(c.V0 & 0xFFFFu));
        c.RA = 2149418520u;
        CreateEntityFromEntity_no4(c, m);
        // The second child's +48 is the same 0x100 bit plus one, so the two children differ in bit
        // 0 of +48.
        c.S0 = c.S0 + 1u;
        c.S1 = c.S1 & 2u;
        c.V0 = __ram.ReadU16(c.S2 + 382u);
        // Bit 1 shifted down to 0 or 1 becomes the second child's +20 (offset 396 = 376 + 20).
        c.S1 = (uint)((int)c.S1 >> 1);
        __ram.WriteU16(c.S2 + 424u, (ushort)(c.S0 & 0xFFFFu));
        __ram.WriteU16(c.S2 + 396u, (ushort)(c.S1 & 0xFFFFu));
        // The second child's +6 (offset 382) is lowered by 24, wrapping modulo 65536.
        c.V0 = c.V0 - 24u;
        __ram.WriteU16(c.S2 + 382u, (ushort)(c.V0 & 0xFFFFu));
    L_800FD084:
        c.RA = __ram.ReadU32(c.SP + 28u);
        c.S2 = __ram.ReadU32(c.SP + 24u);
        c.S1 = __ram.ReadU32(c.SP + 20u);
        c.S0 = __ram.ReadU32(c.SP + 16u);
        c.SP += 32u;
        return;
    }

    /// <summary>
    /// Runs the per-frame state machine. The step at +44 picks a handler through a table of code
    /// addresses, and +46 sequences work inside a step. Paths that do not destroy the entity end in
    /// a shared tail that updates +6, the latch byte at +134 and fields chosen by +86.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFishhead(CpuContext c, IMemory m)
    {
        PSMemory __ram = (PSMemory)m;
        // The 48-byte frame saves RA and S0–S4, and S1 holds the entity pointer for the whole
        // method.
        c.SP -= 48u;
        __ram.WriteU32(c.SP + 28u, c.S1);

        c.S1 = c.A0;
        __ram.WriteU32(c.SP + 44u, c.RA);
        __ram.WriteU32(c.SP + 40u, c.S4);
        __ram.WriteU32(c.SP + 36u, c.S3);
        __ram.WriteU32(c.SP + 32u, c.S2);
        __ram.WriteU32(c.SP + 24u, c.S0);
        c.V0 = __ram.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 0X100u;
        // When bit 0x100 of the word at +52 is set, SetStep_no4(5) is called unless +44 already
        // equals 5.
        if (c.V0 == 0u)
        {
            c.V0 = 5u;
            goto L_800FD278;
        }
        c.V0 = 5u;
        c.V1 = __ram.ReadU16(c.S1 + 44u);
        if (c.V1 == c.V0)
        {
            c.V0 = (c.V1 < 6u) ? 1u : 0u;
            goto L_800FD284;
        }
        c.V0 = (c.V1 < 6u) ? 1u : 0u;
        c.A0 = 5u;
        c.RA = 2149418656u;
        SetStep_no4(c, m);
    L_800FD278:
        c.V1 = __ram.ReadU16(c.S1 + 44u);
        c.V0 = (c.V1 < 6u) ? 1u : 0u;
    L_800FD284:
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto L_800FD880;
        }
        c.V0 = c.V1 << 2;
        // The step times 4 indexes a table of code addresses. Known addresses jump to local
        // labels; any other target goes to Dispatcher.Call and the method returns at once.
        c.At = 2149318656u;
        c.At = c.At + c.V0;
        c.V0 = __ram.ReadU32(c.At + 3180u);
        switch (c.V0)
        {
            case 2149418700u: goto L_800FD2AC;
            case 2149418772u: goto L_800FD2F4;
            case 2149419372u: goto L_800FD5A4;
            case 2149419428u: goto L_800FD630;
            case 2149419944u: goto L_800FD7E8;
            case 2149424380u: goto L_800FE9BC;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    // After InitializeEntity_no4, +86 becomes 1 and +22 rises by 5, then control falls into the
    // sub-step dispatch in the same call.
    L_800FD2AC:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3100u;
        c.RA = 2149418716u;
        InitializeEntity_no4(c, m);
        c.V0 = 1u;
        __ram.WriteU16(c.S1 + 86u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = __ram.ReadU16(c.S1 + 22u);
        c.V1 = __ram.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 + 5u;
        c.V1 = c.V1 & 1u;
        __ram.WriteU16(c.S1 + 22u, (ushort)(c.V0 & 0xFFFFu));
        // +134 is set only when bit 0 of +48 is clear; a set +134 makes the shared tail skip its
        // +6 update.
        if (c.V1 != 0u) goto L_800FD2EC;
        c.V0 = 1u;
        __ram.WriteU8(c.S1 + 134u, (byte)(c.V0 & 0xFFu));
    L_800FD2EC:
        c.RA = 2149418764u;
        Random_no4(c, m);
        // Masking with 7 gives a start index of 0..7 into the eight-entry countdown table read by
        // sub-step 0.
        c.V0 = c.V0 & 0X7u;
        __ram.WriteU8(c.S1 + 132u, (byte)(c.V0 & 0xFFu));
    L_800FD2F4:
        c.V1 = __ram.ReadU16(c.S1 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            goto L_800FD388;
        }
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            if (c.V1 != 0u) goto L_800FD880;
            goto L_800FD310;
        }
        c.V0 = 2u;
        if (c.V1 != c.V0) goto L_800FD880;
        goto L_800FD56C;
    L_800FD310:
        c.A0 = __ram.ReadU16(c.S1 + 46u);
        c.V1 = __ram.ReadU8(c.S1 + 132u);
        c.V0 = __ram.ReadU8(c.S1 + 132u);
        c.A0 = c.A0 + 1u;
        c.V1 = (uint)((int)c.V1 << 1);
        c.V0 = c.V0 + 1u;
        c.At = 2149056512u;
        c.At = c.At + c.V1;
        c.V1 = __ram.ReadU16(c.At + 10200u);
        c.V0 = c.V0 & 0X7u;
        __ram.WriteU8(c.S1 + 132u, (byte)(c.V0 & 0xFFu));
        __ram.WriteU16(c.S1 + 46u, (ushort)(c.A0 & 0xFFFFu));
        __ram.WriteU16(c.S1 + 128u, (ushort)(c.V1 & 0xFFFFu));
        goto L_800FD388;
    L_800FD388:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9984u;
        c.A1 = c.S1;
        c.RA = 2149418900u;
        AnimateEntity_no4(c, m);
        // The +130 oscillation runs only on frames where the low four bits of +52 are zero.
        c.V0 = __ram.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 0XFu;
        if (c.V0 != 0u) goto L_800FD434;
        c.V0 = __ram.ReadU16(c.S1 + 130u);
        // +130 grows by 16 per update, and once its sign-extended value reaches 2689 it is
        // negated. Example: 2688 + 16 = 2704 is not below 2689, so -2704 is stored and the climb
        // restarts from there.
        c.V1 = c.V0 + 16u;
        c.V0 = c.V1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 2689) ? 1u : 0u;
        __ram.WriteU16(c.S1 + 130u, (ushort)(c.V1 & 0xFFFFu));
        if (c.V0 != 0u) goto L_800FD414;
        c.V0 = 0u - c.V1;
        __ram.WriteU16(c.S1 + 130u, (ushort)(c.V0 & 0xFFFFu));
    L_800FD414:
        c.V0 = (uint)(short)__ram.ReadU16(c.S1 + 130u);
        // The absolute value shifted right by 8 gives 0..10. For |-2704| >> 8 = 10, +22 becomes
        // the shared base halfword plus 15.
        if ((int)c.V0 >= 0) goto L_800FD418;
        c.V0 = 0u - c.V0;
    L_800FD418:
        c.S0 = (uint)((int)c.V0 >> 8);
        c.V0 = 2149056512u;
        c.V0 = __ram.ReadU16(c.V0 + 3106u);
        c.V1 = c.S0 + 5u;
        c.V0 = c.V0 + c.V1;
        __ram.WriteU16(c.S1 + 22u, (ushort)(c.V0 & 0xFFFFu));
    L_800FD434:
        c.V0 = __ram.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 & 0XFu;
        if (c.V0 != 0u) goto L_800FD540;
        // S2 counts five attempts (0..4). The call by address gets S3 and S3 + 6016 and returns a
        // pointer or zero in V0; zero skips that attempt without ending the loop.
        c.S2 = 0u;
        c.S3 = 2148007936u; // 80080000
        c.S3 = c.S3 - 22184u;
        c.A0 = c.S3;
    L_800FD448:
        Interrupts.Poll(c, m);
        c.A1 = c.S3 + 6016u;
        c.RA = 2149419048u;
        Dispatcher.Call(c, m, 2149376632u);
        c.S0 = c.V0;
        c.A0 = 65u;
        if (c.S0 == 0u) goto L_800FD4E8;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149419072u;
        CreateEntityFromEntity_no4(c, m);
        // Each entity created with 65 gets +36 one above the parent and +2 moved 18 toward the
        // side given by the parent's +20. Its +6 is lowered by 4 plus 0..7, +2 is jittered by
        // -4..+3 and +48 is cleared.
        c.V0 = __ram.ReadU16(c.S1 + 36u);
        c.V0 = c.V0 + 1u;
        __ram.WriteU16(c.S0 + 36u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = __ram.ReadU16(c.S1 + 20u);
        if (c.V0 == 0u) goto L_800FD4D0;
        c.V0 = __ram.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 + 18u;
        goto L_800FD4D8;
    L_800FD4D0:
        c.V0 = __ram.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 - 18u;
    L_800FD4D8:
        __ram.WriteU16(c.S0 + 2u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = __ram.ReadU16(c.S0 + 6u);
        c.V0 = c.V0 - 4u;
        __ram.WriteU16(c.S0 + 6u, (ushort)(c.V0 & 0xFFFFu));
        c.RA = 2149419152u;
        Random_no4(c, m);
        c.V1 = __ram.ReadU16(c.S0 + 6u);
        c.V0 = c.V0 & 0X7u;
        c.V1 = c.V1 - c.V0;
        __ram.WriteU16(c.S0 + 6u, (ushort)(c.V1 & 0xFFFFu));
        c.RA = 2149419172u;
        Random_no4(c, m);
        c.V1 = __ram.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 & 0X7u;
        __ram.WriteU16(c.S0 + 48u, (ushort)(0 & 0xFFFFu));
        c.V1 = c.V1 - 4u;
        c.V1 = c.V1 + c.V0;
        __ram.WriteU16(c.S0 + 2u, (ushort)(c.V1 & 0xFFFFu));
    L_800FD4E8:
        c.S2 = c.S2 + 1u;
        c.V0 = ((int)c.S2 < 5) ? 1u : 0u;
        c.A0 = c.S3;
        if (c.V0 == 0u) goto L_800FD540;
        goto L_800FD448;
    L_800FD540:
        c.V0 = (uint)(short)__ram.ReadU16(c.S1 + 128u);
        c.V1 = c.V0;
        if (c.V0 != 0u) goto L_800FD558;
        c.V0 = __ram.ReadU16(c.S1 + 46u);
        c.V0 = c.V0 + 1u;
        __ram.WriteU16(c.S1 + 46u, (ushort)(c.V0 & 0xFFFFu));
        goto L_800FD880;
    L_800FD558:
        c.V0 = c.V1 - 1u;
        __ram.WriteU16(c.S1 + 128u, (ushort)(c.V0 & 0xFFFFu));
        goto L_800FD880;
    L_800FD56C:
        c.V0 = 2149056512u;
        c.V0 = __ram.ReadU16(c.V0 + 3106u);
        __ram.WriteU16(c.S1 + 22u, (ushort)(c.V0 & 0xFFFFu));
        c.RA = 2149419276u;
        GetSideToPlayer_no4(c, m);
        c.V0 = c.V0 & 1u;
        c.S0 = c.V0 ^ 1u;
        c.RA = 2149419288u;
        GetDistanceToPlayerX_no4(c, m);
        c.V0 = ((int)c.V0 < 72) ? 1u : 0u;
        if (c.V0 == 0u) goto L_800FD5BC;
        c.V0 = 1u;
        __ram.WriteU8(c.S1 + 133u, (byte)(c.V0 & 0xFFu));
        goto L_800FD5C4;
    L_800FD5BC:
        c.V0 = 1u;
        __ram.WriteU8(c.S1 + 133u, (byte)0);
    L_800FD5C4:
        c.A0 = 4u;
        c.RA = 2149419320u;
        SetStep_no4(c, m);
        c.V0 = __ram.ReadU16(c.S1 + 20u);
        if (c.V0 == c.S0) goto L_800FD880;
        c.V0 = __ram.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 & 0X100u;
        if (c.V0 != 0u) goto L_800FD880;
        c.A0 = 3u;
        c.RA = 2149419364u;
        SetStep_no4(c, m);
        goto L_800FD880;
    L_800FD5A4:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10084u;
        c.A1 = c.S1;
        c.RA = 2149419388u;
        AnimateEntity_no4(c, m);
        c.A0 = 2u;
        if (c.V0 != 0u) goto L_800FD880;
        c.V0 = __ram.ReadU16(c.S1 + 20u);
        c.V1 = 2u;
        __ram.WriteU16(c.S1 + 86u, (ushort)(c.V1 & 0xFFFFu));
        c.V0 = c.V0 ^ 1u;
        __ram.WriteU16(c.S1 + 20u, (ushort)(c.V0 & 0xFFFFu));
        c.RA = 2149419420u;
        SetStep_no4(c, m);
        goto L_800FD880;
    L_800FD630:
        c.V0 = __ram.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 0XFu;
        if (c.V0 != 0u) goto L_800FD6AC;
        c.V0 = 2147745792u;
        c.V0 = __ram.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 2u;
        if (c.V0 == 0u) goto L_800FD688;
        c.V0 = 2149056512u;
        c.V0 = __ram.ReadU16(c.V0 + 3106u);
        __ram.WriteU16(c.S1 + 22u, (ushort)(c.V0 & 0xFFFFu));
        goto L_800FD6AC;
    L_800FD688:
        c.V0 = 2149056512u;
        c.V0 = __ram.ReadU16(c.V0 + 3106u);
        c.V0 = c.V0 + 2u;
        __ram.WriteU16(c.S1 + 22u, (ushort)(c.V0 & 0xFFFFu));
    L_800FD6AC:
        c.V1 = __ram.ReadU16(c.S1 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            goto L_800FD728;
        }
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            if (c.V1 != 0u) goto L_800FD880;
            goto L_800FD6C8;
        }
        c.V0 = 2u;
        if (c.V1 != c.V0) goto L_800FD880;
        goto L_800FD6F0;
    L_800FD6C8:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9992u;
        c.A1 = c.S1;
        c.RA = 2149419584u;
        AnimateEntity_no4(c, m);
        if (c.V0 != 0u) goto L_800FD880;
        c.A0 = 1u;
        c.RA = 2149419600u;
        SetSubStep_no4(c, m);
        goto L_800FD880;
    L_800FD6F0:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10060u;
        c.A1 = c.S1;
        c.RA = 2149419920u;
        AnimateEntity_no4(c, m);
        if (c.V0 != 0u) goto L_800FD880;
        c.A0 = 2u;
        c.RA = 2149419936u;
        SetStep_no4(c, m);
        goto L_800FD880;
    L_800FD728:
        c.A0 = 1580u;
        c.RA = 2149419616u;
        PlaySfxPositional_no4(c, m);
        c.A0 = 2148007936u; // 80080000
        c.A0 = c.A0 - 22184u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149419632u;
        Dispatcher.Call(c, m, 2149376632u);
        c.S0 = c.V0;
        if (c.S0 == 0u) goto L_800FD7A0;
        c.V0 = __ram.ReadU8(c.S1 + 133u);
        if (c.V0 != 0u) goto L_800FD76C;
        c.A0 = 64u;
        goto L_800FD774;
    L_800FD76C:
        c.A0 = 64u;
        c.A0 = 67u;
    L_800FD774:
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149419676u;
        CreateEntityFromEntity_no4(c, m);
        // The new entity stores the parent pointer at +156 and copies the parent's +20. Its +2 is
        // moved 14 toward that side and its +6 raised by 1.
        __ram.WriteU32(c.S0 + 156u, c.S1);
        c.V0 = __ram.ReadU16(c.S1 + 20u);
        __ram.WriteU16(c.S0 + 20u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = __ram.ReadU16(c.S1 + 36u);
        c.V0 = c.V0 + 1u;
        __ram.WriteU16(c.S0 + 36u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = __ram.ReadU16(c.S1 + 20u);
        if (c.V0 == 0u) goto L_800FD7C0;
        c.V0 = __ram.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 + 14u;
        goto L_800FD7C8;
    L_800FD7C0:
        c.V0 = __ram.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 - 14u;
    L_800FD7C8:
        __ram.WriteU16(c.S0 + 2u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = __ram.ReadU16(c.S0 + 6u);
        c.V0 = c.V0 + 1u;
        __ram.WriteU16(c.S0 + 6u, (ushort)(c.V0 & 0xFFFFu));
    L_800FD7A0:
        c.A0 = 2148007936u; // 80080000
        c.A0 = c.A0 - 22184u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149419784u;
        Dispatcher.Call(c, m, 2149376632u);
        c.S0 = c.V0;
        c.A0 = 65u;
        if (c.S0 == 0u) goto L_800FD7E0;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149419808u;
        CreateEntityFromEntity_no4(c, m);
        c.V0 = __ram.ReadU16(c.S1 + 36u);
        c.V0 = c.V0 + 1u;
        __ram.WriteU16(c.S0 + 36u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = __ram.ReadU16(c.S1 + 20u);
        if (c.V0 == 0u) goto L_800FD7D0;
        c.V0 = __ram.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 + 18u;
        goto L_800FD7D8;
    L_800FD7D0:
        c.V0 = __ram.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 - 18u;
    L_800FD7D8:
        __ram.WriteU16(c.S0 + 2u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = __ram.ReadU16(c.S0 + 6u);
        c.V1 = 1u;
        __ram.WriteU16(c.S0 + 48u, (ushort)(c.V1 & 0xFFFFu));
        c.V0 = c.V0 - 4u;
        __ram.WriteU16(c.S0 + 6u, (ushort)(c.V0 & 0xFFFFu));
    L_800FD7E0:
        c.V0 = __ram.ReadU16(c.S1 + 46u);
        c.V0 = c.V0 + 1u;
        __ram.WriteU16(c.S1 + 46u, (ushort)(c.V0 & 0xFFFFu));
        goto L_800FD6F0;
    L_800FD7E8:
        c.V0 = 1u;
        __ram.WriteU8(c.S1 + 134u, (byte)(c.V0 & 0xFFu));
        c.S2 = 0u;
        c.S3 = 2148007936u; // 80080000
        c.S3 = c.S3 - 10152u;
        // With S4 = 65532, +36 becomes parent +36 + 4 - index after 16-bit truncation, since
        // subtracting 65532 equals adding 4 modulo 65536. Indices 0, 1 and 2 give parent + 4, + 3
        // and + 2.
        c.S4 = 65532u;
        c.A0 = c.S3;
    L_800FD7F8:
        Interrupts.Poll(c, m);
        c.A1 = c.S3 + 6016u;
        c.RA = 2149419980u;
        Dispatcher.Call(c, m, 2149376632u);
        c.S0 = c.V0;
        c.A0 = 66u;
        if (c.S0 == 0u) goto L_800FD87C;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149420004u;
        CreateEntityFromEntity_no4(c, m);
        // Each of the three entities created with 66 receives its loop index in +48 and the
        // parent's +20.
        __ram.WriteU16(c.S0 + 48u, (ushort)(c.S2 & 0xFFFFu));
        c.V0 = __ram.ReadU16(c.S1 + 20u);
        __ram.WriteU16(c.S0 + 20u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = __ram.ReadU16(c.S1 + 36u);
        c.V1 = c.S2 + c.S4;
        c.V0 = c.V0 - c.V1;
        __ram.WriteU16(c.S0 + 36u, (ushort)(c.V0 & 0xFFFFu));
    L_800FD87C:
        c.S2 = c.S2 + 1u;
        c.V0 = ((int)c.S2 < 3) ? 1u : 0u;
        if (c.V0 == 0u) goto L_800FD934;
        c.A0 = c.S3;
        goto L_800FD7F8;
    L_800FD934:
        c.A0 = c.S3;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149420060u;
        Dispatcher.Call(c, m, 2149376632u);
        c.S0 = c.V0;
        c.A0 = 2u;
        if (c.S0 == 0u) goto L_800FD950;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149420084u;
        CreateEntityFromEntity_no4(c, m);
        c.V0 = 2u;
        __ram.WriteU16(c.S0 + 48u, (ushort)(c.V0 & 0xFFFFu));
    L_800FD950:
        c.A0 = 1621u;
        c.RA = 2149420100u;
        PlaySfxPositional_no4(c, m);
        c.A0 = c.S1;
        c.RA = 2149420108u;
        DestroyEntity_no4(c, m);
        goto L_800FD8D0;
    L_800FD880:
        c.V0 = __ram.ReadU8(c.S1 + 134u);
        // +6 is bumped when +134 is clear and either the earlier slot has bit 0x100 in +52 or its
        // +38 halfword is not 62, the value the spawner passes to CreateEntityFromEntity_no4.
        if (c.V0 != 0u) goto L_800FD3B0;
        c.V0 = __ram.ReadU32(c.S1 - 136u);
        c.V0 = c.V0 & 0X100u;
        if (c.V0 != 0u) goto L_800FD3A4;
        c.V0 = 62u;
        c.V0 = 62u;
        c.V1 = __ram.ReadU16(c.S1 - 150u);
        if (c.V1 == c.V0) goto L_800FD3B0;
    L_800FD3A4:
        c.V0 = __ram.ReadU16(c.S1 + 6u);
        // +6 rises by one per frame and is compared signed with that halfword; once it is no
        // longer below, +134 latches to 1 and the increments stop.
        c.V1 = (uint)(short)__ram.ReadU16(c.S1 - 370u);
        c.V0 = c.V0 + 1u;
        __ram.WriteU16(c.S1 + 6u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 != 0u) goto L_800FD3B0;
        c.V0 = 1u;
        __ram.WriteU8(c.S1 + 134u, (byte)(c.V0 & 0xFFu));
    L_800FD3B0:
        c.V0 = (uint)(short)__ram.ReadU16(c.S1 + 86u);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = __ram.ReadU8(c.At + 10180u);
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 10164u;
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = __ram.ReadU8(c.V1);
        c.V1 = c.V1 + 1u;
        // Sign extension
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        __ram.WriteU16(c.S1 + 16u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = __ram.ReadU8(c.V1);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        __ram.WriteU16(c.S1 + 18u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = __ram.ReadU8(c.V1);
        c.A0 = c.S1;
        __ram.WriteU8(c.A0 + 70u, (byte)(c.V0 & 0xFFu));
        c.A1 = __ram.ReadU8(c.A0 + 70u);
        c.V0 = __ram.ReadU8(c.V1 + 1u);
        c.A3 = 4u;
        __ram.WriteU8(c.A0 + 71u, (byte)(c.V0 & 0xFFu));
        c.A2 = __ram.ReadU8(c.A0 + 71u);
        // The final call by address receives the entity in A0, the +70 byte minus 4 in A1, the +71
        // byte in A2 and 4 in A3. A +70 byte below 4 wraps A1 as unsigned.
        c.A1 = c.A1 - 4u;
        c.RA = 2149420320u;
        Dispatcher.Call(c, m, 2149378748u);
    L_800FD8D0:
        c.RA = __ram.ReadU32(c.SP + 44u);
        c.S4 = __ram.ReadU32(c.SP + 40u);
        c.S3 = __ram.ReadU32(c.SP + 36u);
        c.S2 = __ram.ReadU32(c.SP + 32u);
        c.S1 = __ram.ReadU32(c.SP + 28u);
        c.S0 = __ram.ReadU32(c.SP + 24u);
        c.SP += 48u;
        return;
    L_800FE9BC:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3172u;
        c.RA = 2149424396u;
        InitializeEntity_no4(c, m);
        c.V1 = __ram.ReadU16(c.S3 + 22u);
        c.A0 = __ram.ReadU16(c.S3 + 48u);
        c.V0 = 64u;
        __ram.WriteU8(c.S3 + 108u, (byte)(c.V0 & 0xFFu));
        c.V0 = 48u;
        __ram.WriteU8(c.S3 + 24u, (byte)(c.V0 & 0xFFu));
        c.V0 = 8u;
        __ram.WriteU8(c.S3 + 25u, (byte)(c.V0 & 0xFFu));
        c.V0 = __ram.ReadU32(c.S3 + 0u);
        __ram.WriteU16(c.S3 + 124u, (ushort)(0 & 0xFFFFu));
        c.V1 = c.V1 + c.A0;
        __ram.WriteU16(c.S3 + 22u, (ushort)(c.V1 & 0xFFFFu));
        c.V1 = __ram.ReadU32(c.S2 + 0u);
        Dispatcher.Call(c, m, 2149424452u);
    }

    /// <summary>
    /// Step 0 initializes the fireball and sets the word at +8 from its +20; step 0 and step 1 then
    /// call MoveEntity_no4 and AnimateEntity_no4. Once bit 0x100 of +52 is set, +44 and +48 are
    /// cleared and a computed address is written to +40, while steps above 1 do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFishheadFireball(CpuContext c, IMemory m)
    {
        PSMemory __ram = (PSMemory)m;
        c.SP -= 24u;
        __ram.WriteU32(c.SP + 16u, c.S0);

        c.S0 = c.A0;
        __ram.WriteU32(c.SP + 20u, c.RA);
        c.V1 = __ram.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        // Step 0 goes to initialization, step 1 to movement, and any other value straight to the
        // epilogue.
        if (c.V1 == 0u) goto L_800FE65C;
        if (c.V1 != c.V0) goto L_800FE6E0;
        goto L_800FE6F4;
    L_800FE65C:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3124u;
        c.RA = 2149420420u;
        InitializeEntity_no4(c, m);
        c.V0 = __ram.ReadU16(c.S0 + 20u);
        if (c.V0 == 0u) goto L_800FE690;
        c.V0 = 262144u;
        goto L_800FE698;
    L_800FE690:
        c.V0 = 262144u;
        // The first 262144 load is overwritten here, so +20 == 0 stores 4294705152, which is
        // -262144 as a signed word.
        c.V0 = 4294705152u;
    L_800FE698:
        __ram.WriteU32(c.S0 + 8u, c.V0);
        goto L_800FE6F4;
    L_800FE6F4:
        c.RA = 2149420452u;
        MoveEntity_no4(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10112u;
        c.A1 = c.S0;
        c.RA = 2149420468u;
        AnimateEntity_no4(c, m);
        c.V0 = __ram.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 & 0X100u;
        if (c.V0 == 0u) goto L_800FE6E0;
        // The address stored at +40 is a fixed base minus 868, written together with zeroing the
        // step and +48.
        c.V0 = 2149384192u;
        c.V0 = c.V0 - 868u;
        __ram.WriteU16(c.S0 + 44u, (ushort)(0 & 0xFFFFu));
        __ram.WriteU32(c.S0 + 40u, c.V0);
        __ram.WriteU16(c.S0 + 48u, (ushort)(0 & 0xFFFFu));
    L_800FE6E0:
        c.RA = __ram.ReadU32(c.SP + 20u);
        c.S0 = __ram.ReadU32(c.SP + 16u);
        c.SP += 24u;
        return;
    }
    }
}
