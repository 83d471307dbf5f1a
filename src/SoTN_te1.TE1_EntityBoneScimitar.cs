/*
 * Runs one update of an entity whose record address arrives in A0, choosing what to do from the
 * step halfword at +44 through an address table and labeled blocks. Registers live in CpuContext
 * and every record field is read and written through PSMemory. Each helper call loads A0–A3 and
 * reads V0 afterwards, and the record pointer is kept in S1 so it survives those calls. Steps pass
 * control to one another only by writing new step (+44) and substep (+46) values, which the next
 * call reads. The blocks from L_8007BFE0 on work on S1 or S0 and leave through their own
 * epilogues, L_8007C310 and L_8007C9A0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_te1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_EntityBoneScimitar(CpuContext c, IMemory m)
    {
        // The cast needs the runtime to pass a PSMemory; any other IMemory implementation throws
        // InvalidCastException here, before any state is touched.
        var mem = (PSMemory)m;
        // Reserves 40 bytes of stack and saves S0–S4 and RA at offsets 16–36. The L_8007B8E4
        // epilogue reloads them from the same offsets and adds 40 back, so the two must change
        // together.
        c.SP = c.SP - 40u;
        mem.WriteU32(c.SP + 20u, c.S1);
        // S1 holds the record pointer for the rest of the routine because A0 is overwritten before
        // nearly every helper call.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 36u, c.RA);
        mem.WriteU32(c.SP + 32u, c.S4);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 16u, c.S0);
        // When the bit with value 256 in the word at +52 is set, the step at +44 is forced to 7
        // before dispatch, replacing whatever step was running. Both branches load 7 into V0, but
        // only the set-bit branch stores it.
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u)
        {
            c.V0 = 7u;
        }
        else
        {
            c.V0 = 7u;
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        }
        // The step is read unsigned, so the below-8 test also rejects values that would be
        // negative as a signed halfword. Steps 8 and above skip the table and fall straight into
        // the epilogue, doing nothing on this call.
        c.V1 = mem.ReadU16(c.S1 + 44u);
        c.V0 = (c.V1 < 8u ? 1u : 0u);
        if (c.V0 == 0u)
        {
            c.V0 = (c.V1 << 2);
        }
        else
        {
            c.V0 = (c.V1 << 2);
            // The table entry address is the fixed value plus step × 4, and adding 4294961688
            // wraps modulo 2^32 into subtracting 5608. For example, step 3 gives an offset of 12,
            // so the word at fixed value + 12 − 5608 is read and matched against the label
            // addresses below.
            c.At = 2149318656u;
            c.At = (c.At + c.V0);
            c.V0 = mem.ReadU32(c.At + 4294961688u);
            // Each listed table value jumps to its label. A value not listed is handed to
            // Dispatcher.Call, and the method returns at once without running an epilogue here.
            switch (c.V0)
            {
                case 2149360208u: goto L_8007B910;
                case 2149360332u: goto L_8007B98C;
                case 2149360376u: goto L_8007BA20;
                case 2149360480u: goto L_8007BA60;
                case 2149360600u: goto L_8007BA98;
                case 2149360820u: goto L_8007BB84;
                case 2149361092u: goto L_8007BC44;
                case 2149361424u: goto L_8007BD90;
                case 2149362272u: goto L_8007BFE0;
                case 2149362348u: goto L_8007C02C;
                case 2149362428u: goto L_8007C13C;
                case 2149362652u: goto L_8007C1DC;
                case 2149363216u: goto L_8007C2C0;
                case 2149363564u: goto L_8007C394;
                case 2149363620u: goto L_8007C310;
                case 2149364316u: goto L_8007C4F8;
                case 2149364380u: goto L_8007C530;
                case 2149364444u: goto L_8007C588;
                case 2149364604u: goto L_8007C614;
                case 2149364808u: goto L_8007C6E4;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        }
// Shared epilogue for the S1-based steps: it reloads the saved registers and pops the 40-byte
// frame.
L_8007B8E4:;
        c.RA = mem.ReadU32(c.SP + 36u);
        c.S4 = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = (c.SP + 40u);
        return;
L_8007B910:;
        // Offsets written as base + n below are relative to the fixed value 2149056512, which is
        // loaded first in each of these address pairs. Step 0 initialises the record from the data
        // at base + 2552 and then applies the spawn parameter at +48.
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 2552u);
        // Before every call, RA is set to that call site's return address, which matches the slot
        // the prologue saves.
        c.RA = 2149360224u;
        TE1_InitializeEntity(c, m);
        c.V0 = mem.ReadU16(c.S1 + 48u);
        // With a nonzero parameter, the parameter is added to +22, and bits of the +52 flags word
        // are cleared by the mask built in A1. Then +156 receives the sum of a global signed
        // halfword and the signed +2 field, and step 6 later measures its offsets from this stored
        // sum.
        if (c.V0 == 0u)
        {
            c.A1 = 1073676288u;
        }
        else
        {
            c.A1 = 1073676288u;
            c.A1 = (c.A1 | 62463u);
            c.V0 = mem.ReadU16(c.S1 + 22u);
            c.A0 = mem.ReadU16(c.S1 + 48u);
            c.V1 = mem.ReadU32(c.S1 + 52u);
            c.V0 = (c.V0 + c.A0);
            c.V1 = (c.V1 & c.A1);
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
            mem.WriteU32(c.S1 + 52u, c.V1);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 11070);
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
            c.V1 = mem.ReadU16(c.S1 + 48u);
            // The parameter is ANDed with the global word at base + 6548, and any overlapping bit
            // destroys the entity at once through L_8007BF98. Step 7 ORs its own parameter into
            // that same word, so a parameter already recorded there stops a later copy from
            // initialising.
            c.A1 = 2149056512u;
            c.A1 = mem.ReadU32(c.A1 + 6548u);
            c.V0 = (c.V0 + c.A0);
            c.V1 = (c.V1 & c.A1);
            if (c.V1 != 0u)
            {
                mem.WriteU32(c.S1 + 156u, c.V0);
                goto L_8007BF98;
            }
            mem.WriteU32(c.S1 + 156u, c.V0);
        }
        // Both parameter paths that survive end here. +124 becomes an 80-call countdown that
        // L_8007BD30 consumes, and the bytes at +128 and +132 start from zero.
        c.V0 = 80u;
        mem.WriteU8(c.S1 + 124u, (byte)c.V0);
        mem.WriteU8(c.S1 + 128u, (byte)0u);
        mem.WriteU8(c.S1 + 132u, (byte)0u);
        goto L_8007B8E4;
// Step 1 waits until TE1_UnkCollisionFunc3, given the data at base + 6756, returns nonzero, and
// then moves to step 2. V1 carries the parameter to L_8007BC2C, which calls the routine at
// 2149336440 with A0 = 6 only when the parameter is nonzero.
L_8007B98C:;
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6756u);
        c.RA = 2149360348u;
        TE1_UnkCollisionFunc3(c, m);
        if (c.V0 == 0u)
        {
            goto L_8007B8E4;
        }
        c.V0 = mem.ReadU16(c.S1 + 44u);
        c.V1 = mem.ReadU16(c.S1 + 48u);
        c.V0 = (c.V0 + 1u);
        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L_8007BC2C;
L_8007BA20:;
        // Step 2 animates with the data at base + 6552. When TE1_AnimateEntity returns zero, the
        // facing at +20 is refreshed as the low bit of TE1_GetSideToPlayer, inverted; for example,
        // side 0 gives facing 1.
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6552u);
        c.A1 = c.S1;
        c.RA = 2149360392u;
        TE1_AnimateEntity(c, m);
        if (c.V0 == 0u)
        {
            c.RA = 2149360408u;
            TE1_GetSideToPlayer(c, m);
            c.V0 = (c.V0 & 1u);
            c.V0 = (c.V0 ^ 1u);
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
        }
        // The low byte of the facing is copied to +128, and it selects the horizontal velocity at
        // +8. Nonzero gives 32768; zero gives 4294934528, which is −32768 as a signed word.
        c.V0 = mem.ReadU8(c.S1 + 20u);
        mem.WriteU8(c.S1 + 128u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 128u);
        if (c.V0 != 0u)
        {
            c.V0 = 32768u;
        }
        else
        {
            c.V0 = 32768u;
            c.V0 = 4294934528u;
        }
        mem.WriteU32(c.S1 + 8u, c.V0);
        c.RA = 2149360460u;
        // The value returned by the routine at 2149333476 is compared signed, and a value below 76
        // switches to step 3. Step 3 returns to step 2 only at 93 or above, so values from 76 to
        // 92 leave either step unchanged; for example, 80 keeps step 2 in step 2 and step 3 in
        // step 3.
        Dispatcher.Call(c, m, 2149333476u);
        c.V0 = ((int)(c.V0) < 76 ? 1u : 0u);
        if (c.V0 == 0u)
        {
            c.V0 = 3u;
            goto L_8007BA78;
        }
        c.V0 = 3u;
        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L_8007BA78;
L_8007BA60:;
        // Step 3 works like step 2, but uses the data at base + 6568 and sets +128 to the inverted
        // facing. For the same facing, its velocity sign is therefore the opposite of step 2's.
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6568u);
        c.A1 = c.S1;
        c.RA = 2149360496u;
        TE1_AnimateEntity(c, m);
        if (c.V0 == 0u)
        {
            c.RA = 2149360512u;
            TE1_GetSideToPlayer(c, m);
            c.V0 = (c.V0 & 1u);
            c.V0 = (c.V0 ^ 1u);
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
        }
        c.V0 = mem.ReadU8(c.S1 + 20u);
        c.V0 = (c.V0 ^ 1u);
        mem.WriteU8(c.S1 + 128u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 128u);
        if (c.V0 != 0u)
        {
            c.V0 = 32768u;
        }
        else
        {
            c.V0 = 32768u;
            c.V0 = 4294934528u;
        }
        mem.WriteU32(c.S1 + 8u, c.V0);
        c.RA = 2149360568u;
        Dispatcher.Call(c, m, 2149333476u);
        c.V0 = ((int)(c.V0) < 93 ? 1u : 0u);
        if (c.V0 != 0u)
        {
            c.V0 = 2u;
        }
        else
        {
            c.V0 = 2u;
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        }
L_8007BA78:;
        // Steps 2 and 3 both end by calling TE1_BoneScimitarAttackCheck, which runs on every call
        // whether or not the step changed.
        c.RA = 2149360592u;
        TE1_BoneScimitarAttackCheck(c, m);
        goto L_8007B8E4;
L_8007BA98:;
        // Step 4 keeps the animation result in S0 across the calls that follow. The signed
        // halfword at +86 picks the box fields. A value of 12 gives +70 = 20, +71 = 17, +16 = −11
        // and +18 = −14, the large constants being cut to 16 bits. Any other value gives 8, 18, −1
        // and 0.
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6584u);
        c.A1 = c.S1;
        c.RA = 2149360616u;
        TE1_AnimateEntity(c, m);
        c.S0 = c.V0;
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 86u);
        c.V0 = 12u;
        if (c.V1 != c.V0)
        {
            c.V0 = 8u;
        }
        else
        {
            c.V0 = 8u;
            c.V0 = 20u;
            mem.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = 17u;
            mem.WriteU8(c.S1 + 71u, (byte)c.V0);
            c.V0 = 4294967285u;
            mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
            c.V0 = 4294967282u;
            mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
            goto L_8007BB0C;
        }
        mem.WriteU8(c.S1 + 70u, (byte)c.V0);
        c.V0 = 18u;
        mem.WriteU8(c.S1 + 71u, (byte)c.V0);
        c.V0 = 65535u;
        mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
        mem.WriteU16(c.S1 + 18u, (ushort)0u);
L_8007BB0C:;
        // When the word at +80 equals 7, the positional sound 1641 plays. The animation result in
        // S0 is re-masked on both paths, so the test below sees the same value either way.
        c.V1 = mem.ReadU32(c.S1 + 80u);
        c.V0 = 7u;
        if (c.V1 != c.V0)
        {
            c.V0 = (c.S0 & 255u);
        }
        else
        {
            c.V0 = (c.S0 & 255u);
            c.A0 = 1641u;
            c.RA = 2149360720u;
            TE1_PlaySfxPositional(c, m);
            c.V0 = (c.S0 & 255u);
        }
        // While the low byte of the animation result is nonzero, the step carries on at the next
        // call. At zero, the routine at 2149336440 is called with A0 = 3 and the +124 countdown is
        // reloaded.
        if (c.V0 != 0u)
        {
            goto L_8007B8E4;
        }
        c.A0 = 3u;
        c.RA = 2149360740u;
        Dispatcher.Call(c, m, 2149336440u);
        // The new countdown comes from a byte table at base + 6748, using row (parameter & 1) × 4
        // and column (+132 + 1) & 3, and the incremented +132 is stored back. For example,
        // parameter 1 with +132 = 2 gives +132 = 3 and reads the byte at base + 6748 + 7.
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6748u);
        c.V1 = mem.ReadU8(c.S1 + 132u);
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.V1 = (c.V1 + 1u);
        c.V0 = (c.V0 & 1u);
        c.V0 = (c.V0 << 2);
        c.V0 = (c.V0 + c.A0);
        mem.WriteU8(c.S1 + 132u, (byte)c.V1);
        c.V1 = (c.V1 & 3u);
        c.V0 = (c.V0 + c.V1);
        c.V0 = mem.ReadU8(c.V0);
        c.V1 = mem.ReadU16(c.S1 + 48u);
        mem.WriteU8(c.S1 + 124u, (byte)c.V0);
L_8007BC2C:;
        // Shared tail for steps 1 and 4: V1 holds the spawn parameter, and only a nonzero
        // parameter triggers the call with A0 = 6.
        if (c.V1 == 0u)
        {
            goto L_8007B8E4;
        }
        c.A0 = 6u;
        c.RA = 2149360812u;
        Dispatcher.Call(c, m, 2149336440u);
        goto L_8007B8E4;
L_8007BB84:;
        // Step 5 branches on the substep at +46. Substep 0 plays the data at base + 6612 and sets
        // the velocities, 1 runs collision checks, 2 plays the data at base + 6624, and any other
        // value does nothing.
        c.V1 = mem.ReadU16(c.S1 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)(c.V1) < 2 ? 1u : 0u);
        }
        else
        {
            c.V0 = ((int)(c.V1) < 2 ? 1u : 0u);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L_8007B8E4;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto L_8007B8E4;
                }
                goto L_8007BC60;
            }
            // In substep 0, once bit 0 of the animation result is clear, the direction byte from
            // +128 is kept. It is flipped instead when the low two bits of Random_te1 are zero,
            // which happens for one value in four.
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 6612u);
            c.A1 = c.S1;
            c.RA = 2149360896u;
            TE1_AnimateEntity(c, m);
            c.V0 = (c.V0 & 1u);
            if (c.V0 != 0u)
            {
                goto L_8007B8E4;
            }
            c.S0 = mem.ReadU8(c.S1 + 128u);
            c.RA = 2149360920u;
            Random_te1(c, m);
            c.V0 = (c.V0 & 3u);
            if (c.V0 != 0u)
            {
                c.V0 = (c.S0 & 255u);
            }
            else
            {
                c.V0 = (c.S0 & 255u);
                c.S0 = (c.S0 ^ 1u);
                c.V0 = (c.S0 & 255u);
            }
            // A nonzero direction gives +8 = 131072 and zero gives −131072. +12 gets 4294770688,
            // which is −196608 as a signed word. +80 and +82 are cleared and the substep moves to
            // 1.
            if (c.V0 != 0u)
            {
                c.V0 = 131072u;
            }
            else
            {
                c.V0 = 131072u;
                c.V0 = 4294836224u;
            }
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.V1 = mem.ReadU16(c.S1 + 46u);
            c.V0 = 4294770688u;
            mem.WriteU32(c.S1 + 12u, c.V0);
            mem.WriteU16(c.S1 + 80u, (ushort)0u);
            mem.WriteU16(c.S1 + 82u, (ushort)0u);
            c.V1 = (c.V1 + 1u);
            mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
            goto L_8007B8E4;
        }
        // In substep 1, a nonzero result from TE1_UnkCollisionFunc3 with the data at base + 6756
        // moves to substep 2. TE1_CheckFieldCollision with A1 = 2 then runs on every pass, whether
        // or not the substep changed.
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6756u);
        c.RA = 2149361004u;
        TE1_UnkCollisionFunc3(c, m);
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU16(c.S1 + 46u);
            c.V0 = (c.V0 + 1u);
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
        }
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6780u);
        c.A1 = 2u;
        c.RA = 2149361044u;
        TE1_CheckFieldCollision(c, m);
        goto L_8007B8E4;
L_8007BC60:;
        // In substep 2, when the animation at base + 6624 returns zero, the routine at 2149336440
        // is called with A0 = 3.
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6624u);
        c.A1 = c.S1;
        c.RA = 2149361068u;
        TE1_AnimateEntity(c, m);
        if (c.V0 != 0u)
        {
            goto L_8007B8E4;
        }
        c.A0 = 3u;
        c.RA = 2149361084u;
        Dispatcher.Call(c, m, 2149336440u);
        goto L_8007B8E4;
L_8007BC44:;
        // Step 6 refreshes the facing on every call and then runs TE1_UnkCollisionFunc2. The
        // animation is chosen by the sign bit of +8 XOR the facing: equal values use base + 6568,
        // and differing values use base + 6552.
        c.RA = 2149361100u;
        TE1_GetSideToPlayer(c, m);
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6772u);
        c.V0 = (c.V0 & 1u);
        c.V0 = (c.V0 ^ 1u);
        mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
        c.RA = 2149361124u;
        TE1_UnkCollisionFunc2(c, m);
        c.V0 = mem.ReadU32(c.S1 + 8u);
        c.V1 = mem.ReadU16(c.S1 + 20u);
        c.V0 = (c.V0 >> 31);
        c.V0 = (c.V0 ^ c.V1);
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6568u);
        if (c.V0 != 0u)
        {
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 6552u);
        }
        c.A1 = c.S1;
        c.RA = 2149361172u;
        TE1_AnimateEntity(c, m);
        // Substep 0 moves with +8 = 32768 and substep 1 with −32768. Any other substep only runs
        // the countdown further down.
        c.V1 = mem.ReadU16(c.S1 + 46u);
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = 4294934528u;
                goto L_8007BCC8;
            }
            c.V0 = 4294934528u;
            goto L_8007BD30;
        }
        c.V0 = 32768u;
        mem.WriteU32(c.S1 + 8u, c.V0);
        // The offset is the global halfword plus the +2 field minus +156, cut to 16 bits and
        // sign-extended. Substep 0 turns to 1 once the offset is 33 or more, and substep 1 turns
        // back to 0 once it is below −32. For example, an offset of 40 switches 0 to 1, and an
        // offset of −40 switches 1 back to 0.
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 11070);
        c.V1 = mem.ReadU16(c.S1 + 2u);
        c.A0 = mem.ReadU16(c.S1 + 156u);
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 - c.A0);
        c.V0 = (c.V0 << 16);
        c.V0 = (uint)((int)(c.V0) >> 16);
        c.V0 = ((int)(c.V0) < 33 ? 1u : 0u);
        if (c.V0 != 0u)
        {
            goto L_8007BD30;
        }
        c.V0 = mem.ReadU16(c.S1 + 46u);
        c.V0 = (c.V0 + 1u);
        goto L_8007BD26;
L_8007BCC8:;
        mem.WriteU32(c.S1 + 8u, c.V0);
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 11070);
        c.V1 = mem.ReadU16(c.S1 + 2u);
        c.A0 = mem.ReadU16(c.S1 + 156u);
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 - c.A0);
        c.V0 = (c.V0 << 16);
        c.V0 = (uint)((int)(c.V0) >> 16);
        c.V0 = ((int)(c.V0) < -32 ? 1u : 0u);
        if (c.V0 == 0u)
        {
            goto L_8007BD30;
        }
        c.V0 = mem.ReadU16(c.S1 + 46u);
        c.V0 = (c.V0 - 1u);
L_8007BD26:;
        // Shared write of the new substep for both turn-around cases.
        mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
L_8007BD30:;
        // While the +124 countdown is nonzero, it is decremented and nothing else happens. At
        // zero, the routine at 2149333476 must return below 48 and func_801C3A20 below 32 (both
        // signed) before the routine at 2149336440 is called with A0 = 4.
        c.V0 = mem.ReadU8(c.S1 + 124u);
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU8(c.S1 + 124u);
            c.V0 = (c.V0 - 1u);
            mem.WriteU8(c.S1 + 124u, (byte)c.V0);
            goto L_8007B8E4;
        }
        c.RA = 2149361376u;
        Dispatcher.Call(c, m, 2149333476u);
        c.V0 = ((int)(c.V0) < 48 ? 1u : 0u);
        if (c.V0 == 0u)
        {
            goto L_8007B8E4;
        }
        c.RA = 2149361396u;
        func_801C3A20(c, m);
        c.V0 = ((int)(c.V0) < 32 ? 1u : 0u);
        if (c.V0 == 0u)
        {
            goto L_8007B8E4;
        }
        c.A0 = 4u;
        c.RA = 2149361416u;
        Dispatcher.Call(c, m, 2149336440u);
        goto L_8007B8E4;
L_8007BD90:;
        // Step 7 first calls the function whose address is stored at a fixed global, with A0 =
        // 1581, and then spawns up to seven children. S2 is the child index. S3 walks a halfword
        // table at base + 6716, and S4 is a halfword offset into the table at base + 6732; both
        // advance by 2 per child.
        c.A0 = 1581u;
        c.S2 = 0u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 + 4294952664u);
        c.S3 = 2149056512u;
        c.S3 = (c.S3 + 6716u);
        c.S4 = 0u;
        c.RA = 2149361456u;
        Dispatcher.Call(c, m, c.V0);
        while (true)
        {
            // Interrupts.Poll runs at the top of each pass of the spawn loop.
            Interrupts.Poll(c, m);
            c.A0 = 2148007936u;
            c.A0 = (c.A0 - 11512u);
            c.A1 = (c.A0 + 6016u);
            c.RA = 2149361472u;
            // TE1_AllocEntity searches the range from A0 to A0 + 6016. A zero result ends spawning
            // early and jumps past the loop, so the remaining children are not created.
            TE1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 24u;
                goto L_8007BE88;
            }
            c.A0 = 24u;
            c.A1 = c.S0;
            c.RA = 2149361492u;
            TE1_CreateEntityFromCurrentEntity(c, m);
            // Each child takes index S2 in +48, the parent's facing, and a byte from base + 6652 +
            // index in +136. It also gets an x shift from S3's table, subtracted when the facing
            // is nonzero and added otherwise.
            c.V0 = mem.ReadU16(c.S1 + 20u);
            mem.WriteU16(c.S0 + 48u, (ushort)c.S2);
            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.At = 2149056512u;
            c.At = (c.At + c.S2);
            c.V0 = mem.ReadU8(c.At + 6652u);
            mem.WriteU8(c.S0 + 136u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16(c.S0 + 2u);
                c.V1 = mem.ReadU16(c.S3 + 0u);
                c.V0 = (c.V0 - c.V1);
            }
            else
            {
                c.V0 = mem.ReadU16(c.S0 + 2u);
                c.V1 = mem.ReadU16(c.S3 + 0u);
                c.V0 = (c.V0 + c.V1);
            }
            mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
            // The child's +6 is offset by the S4 table entry, and its +8 and +12 are copied from
            // the word tables at base + 6660 and base + 6688, at index × 4.
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.At = 2149056512u;
            c.At = (c.At + c.S4);
            c.V1 = mem.ReadU16(c.At + 6732u);
            c.S4 = (c.S4 + 2u);
            c.V0 = (c.V0 + c.V1);
            c.V1 = (c.S2 << 2);
            mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.At = 2149056512u;
            c.At = (c.At + c.V1);
            c.V0 = mem.ReadU32(c.At + 6660u);
            c.S3 = (c.S3 + 2u);
            mem.WriteU32(c.S0 + 8u, c.V0);
            c.At = 2149056512u;
            c.At = (c.At + c.V1);
            c.V0 = mem.ReadU32(c.At + 6688u);
            c.S2 = (c.S2 + 1u);
            mem.WriteU32(c.S0 + 12u, c.V0);
            // +48 is rewritten as index | parameter << 8; for example, parameter 2 and index 3
            // give 515. S2 has already been incremented, so the loop stops after index 6, and both
            // the continue and the exit path store this value.
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V1 = mem.ReadU16(c.S0 + 48u);
            c.V0 = (c.V0 << 8);
            c.V1 = (c.V1 | c.V0);
            c.V0 = ((int)(c.S2) < 7 ? 1u : 0u);
            if (c.V0 == 0u)
            {
                break;
            }
            mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
        }
        mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
L_8007BE88:;
        // With a nonzero parameter, one more entity is built into the slot at S1 + 188. S1 + 236
        // is that slot's +48 field: it first gets 19 for an odd parameter or 26 for an even one,
        // and then bit 32768 is ORed in, so parameter 1 leaves 32787.
        c.V0 = mem.ReadU16(c.S1 + 48u);
        if (c.V0 == 0u)
        {
            c.S0 = (c.S1 + 188u);
        }
        else
        {
            c.S0 = (c.S1 + 188u);
            c.A0 = 10u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149361708u;
            TE1_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = (c.V0 & 1u);
            if (c.V0 != 0u)
            {
                c.V0 = 19u;
            }
            else
            {
                c.V0 = 19u;
                c.V0 = 26u;
            }
            mem.WriteU16(c.S1 + 236u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            // The parameter is ORed into the global word at base + 6548, the same word step 0
            // tests, and then the entity itself is destroyed.
            c.V1 = 2149056512u;
            c.V1 = mem.ReadU32(c.V1 + 6548u);
            c.V0 = (c.V0 | 32768u);
            mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = (c.V0 | c.V1);
            c.At = 2149056512u;
            mem.WriteU32(c.At + 6548u, c.V0);
        }
// Reached from step 7, and from step 0 when its parameter is already recorded in the global word.
L_8007BF98:;
        c.A0 = c.S1;
        c.RA = 2149361784u;
        TE1_DestroyEntity(c, m);
        goto L_8007B8E4;
L_8007BFE0:;
        // Initialises from the data at base + 2576. With a nonzero parameter it also sets +71 = 3,
        // +18 = −1, +62 = 32767, +60 = 1, step 6 and +86 = 0. This block and those after it leave
        // through L_8007C310.
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 2576u);
        c.RA = 2149362288u;
        TE1_InitializeEntity(c, m);
        c.V0 = mem.ReadU16(c.S1 + 48u);
        if (c.V0 == 0u)
        {
            c.V0 = 3u;
            goto L_8007C310;
        }
        c.V0 = 3u;
        mem.WriteU8(c.S1 + 71u, (byte)c.V0);
        c.V0 = 65535u;
        mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
        c.V0 = 32767u;
        mem.WriteU16(c.S1 + 62u, (ushort)c.V0);
        c.V0 = 1u;
        mem.WriteU16(c.S1 + 60u, (ushort)c.V0);
        c.V0 = 6u;
        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        mem.WriteU16(c.S1 + 86u, (ushort)0u);
        goto L_8007C310;
L_8007C02C:;
        // When bit 0 of TE1_UnkCollisionFunc3 with the data at base + 6872 is set, the entity
        // faces the player, the counters are loaded with +130 = 32 and +128 = 64, and the step
        // advances by one.
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6872u);
        c.RA = 2149362364u;
        TE1_UnkCollisionFunc3(c, m);
        c.V0 = (c.V0 & 1u);
        if (c.V0 == 0u)
        {
            goto L_8007C310;
        }
        c.RA = 2149362384u;
        TE1_GetSideToPlayer(c, m);
        c.V0 = (c.V0 & 1u);
        c.V0 = (c.V0 ^ 1u);
        mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
        c.V0 = 32u;
        mem.WriteU16(c.S1 + 130u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 44u);
        c.V1 = 64u;
        mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
        c.V0 = (c.V0 + 1u);
        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L_8007C310;
L_8007C13C:;
        // Substep 0 sets +86 = 1. It advances to substep 1, clearing +80 and +82, only when
        // Random_te1 returns exactly zero, and the rest of the pass still runs either way.
        c.V1 = mem.ReadU16(c.S1 + 46u);
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto L_8007C310;
            }
            goto L_8007C1B0;
        }
        c.V0 = 1u;
        mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
        c.RA = 2149362472u;
        Random_te1(c, m);
        if (c.V0 == 0u)
        {
            c.V0 = mem.ReadU16(c.S1 + 46u);
            mem.WriteU16(c.S1 + 82u, (ushort)0u);
            mem.WriteU16(c.S1 + 80u, (ushort)0u);
            c.V0 = (c.V0 + 1u);
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
        }
        // Both counters are signed halfwords, decremented together with +130 first. An empty +130
        // calls the routine at 2149336440 with A0 = 3, and an empty +128 uses A0 = 4; otherwise
        // +128 is decremented and sound 1938 plays. Starting from 32 and 64 with the substep
        // unchanged, +130 empties first, so the A0 = 3 call happens on the 33rd pass.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 130u);
        if (c.V0 != 0u)
        {
            c.A0 = c.V0;
        }
        else
        {
            c.A0 = c.V0;
            c.A0 = 3u;
            c.RA = 2149362524u;
            Dispatcher.Call(c, m, 2149336440u);
            goto L_8007C310;
        }
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 128u);
        c.V0 = (c.A0 - 1u);
        mem.WriteU16(c.S1 + 130u, (ushort)c.V0);
        if (c.V1 != 0u)
        {
            c.V0 = c.V1;
        }
        else
        {
            c.V0 = c.V1;
            c.A0 = 4u;
            c.RA = 2149362560u;
            Dispatcher.Call(c, m, 2149336440u);
            goto L_8007C310;
        }
        c.V0 = (c.V0 - 1u);
        mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.A0 = 1938u;
        c.RA = 2149362584u;
        TE1_PlaySfxPositional(c, m);
        goto L_8007C310;
L_8007C1B0:;
        // Substep 1: once the animation at base + 6792 returns zero, the entity faces the player
        // and returns to substep 0.
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6792u);
        c.A1 = c.S1;
        c.RA = 2149362608u;
        TE1_AnimateEntity(c, m);
        if (c.V0 != 0u)
        {
            goto L_8007C310;
        }
        c.RA = 2149362624u;
        TE1_GetSideToPlayer(c, m);
        c.V0 = (c.V0 & 1u);
        c.V1 = mem.ReadU16(c.S1 + 46u);
        c.V0 = (c.V0 ^ 1u);
        mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
        c.V1 = (c.V1 - 1u);
        mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
        goto L_8007C310;
L_8007C1DC:;
        // Substep 0 picks a launch, 1 moves with collision checks, and 2 jumps to L_8007C318 with
        // A1 already holding the entity; other values exit.
        c.V1 = mem.ReadU16(c.S1 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)(c.V1) < 2 ? 1u : 0u);
        }
        else
        {
            c.V0 = ((int)(c.V1) < 2 ? 1u : 0u);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L_8007C310;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.A1 = c.S1;
                    goto L_8007C318;
                }
                c.A1 = c.S1;
                goto L_8007C310;
            }
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 6804u);
            c.A1 = c.S1;
            c.RA = 2149362728u;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                goto L_8007C310;
            }
            c.RA = 2149362744u;
            // Random_te1 & 3 selects an 8-byte row at base + 6948. The row's first word becomes +8
            // (negated when the facing is zero), and its second word becomes +12. For example, a
            // random value of 6 gives row 2, at offset 16. The box fields and sound 1713 follow,
            // and the substep advances.
            Random_te1(c, m);
            c.V0 = (c.V0 & 3u);
            c.V1 = (c.V0 << 3);
            c.At = 2149056512u;
            c.At = (c.At + c.V1);
            c.A0 = mem.ReadU32(c.At + 6948u);
            c.V0 = mem.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u)
            {
                mem.WriteU32(c.S1 + 8u, c.A0);
            }
            else
            {
                mem.WriteU32(c.S1 + 8u, c.A0);
                c.V0 = (0u - c.A0);
                mem.WriteU32(c.S1 + 8u, c.V0);
            }
            c.A0 = 1713u;
            c.At = 2149056512u;
            c.At = (c.At + c.V1);
            c.V1 = mem.ReadU32(c.At + 6952u);
            c.V0 = 1u;
            mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
            c.V0 = 4294967289u;
            mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
            c.V0 = 7u;
            mem.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = 12u;
            mem.WriteU8(c.S1 + 71u, (byte)c.V0);
            mem.WriteU32(c.S1 + 12u, c.V1);
            c.RA = 2149362844u;
            TE1_PlaySfxPositional(c, m);
            c.V0 = mem.ReadU16(c.S1 + 46u);
            c.V0 = (c.V0 + 1u);
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            goto L_8007C310;
        }
        // Substep 1: the probe x is the signed +2 shifted 16 in the direction of +8, and it stays
        // unchanged when +8 is zero.
        c.V0 = mem.ReadU32(c.S1 + 8u);
        c.S2 = (uint)(short)mem.ReadU16(c.S1 + 2u);
        if ((int)(c.V0) > 0)
        {
            c.S2 = (c.S2 + 16u);
        }
        if ((int)(c.V0) >= 0)
        {
            c.A2 = (c.SP + 16u);
        }
        else
        {
            c.A2 = (c.SP + 16u);
            c.S2 = (c.S2 - 16u);
        }
        // The function whose address is stored at the fixed global held in S3 is called with this
        // x, the signed +6 and an out-word at SP + 16. Bit 0 of that word zeroes the horizontal
        // velocity.
        c.A0 = c.S2;
        c.A3 = 0u;
        c.S3 = 2147745792u;
        c.S3 = (c.S3 - 14664u);
        c.S0 = (uint)(short)mem.ReadU16(c.S1 + 6u);
        c.V0 = mem.ReadU32(c.S3 + 0u);
        c.A1 = c.S0;
        c.RA = 2149362932u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = (c.V0 & 1u);
        if (c.V0 != 0u)
        {
            mem.WriteU32(c.S1 + 8u, 0u);
        }
        // A second probe is made 16 above the entity only while +12 is negative, and a hit there
        // zeroes +12.
        c.V0 = mem.ReadU32(c.S1 + 12u);
        if ((int)(c.V0) >= 0)
        {
            c.A0 = c.S2;
        }
        else
        {
            c.A0 = c.S2;
            c.A1 = (c.S0 - 16u);
            c.A2 = (c.SP + 16u);
            c.V0 = mem.ReadU32(c.S3 + 0u);
            c.A3 = 0u;
            c.RA = 2149362996u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = (c.V0 & 1u);
            if (c.V0 != 0u)
            {
                mem.WriteU32(c.S1 + 12u, 0u);
            }
        }
        // When bit 0 from TE1_UnkCollisionFunc3 is set, func_801C4598 is called with 2. Then +86
        // becomes 4 while +12 is negative; otherwise it becomes 5 and the box fields are set to
        // −4, −4, 8 and 10.
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6872u);
        c.RA = 2149363036u;
        TE1_UnkCollisionFunc3(c, m);
        c.V0 = (c.V0 & 1u);
        if (c.V0 != 0u)
        {
            c.A0 = 2u;
            c.RA = 2149363056u;
            func_801C4598(c, m);
        }
        c.V0 = mem.ReadU32(c.S1 + 12u);
        if ((int)(c.V0) >= 0)
        {
            c.V0 = 5u;
        }
        else
        {
            c.V0 = 5u;
            c.V0 = 4u;
            mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
            goto L_8007C310;
        }
        mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
        c.V0 = 4294967292u;
        mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
        mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
        c.V0 = 8u;
        mem.WriteU8(c.S1 + 70u, (byte)c.V0);
        c.V0 = 10u;
        mem.WriteU8(c.S1 + 71u, (byte)c.V0);
        goto L_8007C310;
L_8007C318:;
        // Sets the box fields and plays the data at base + 6820. When that returns zero, +130 is
        // loaded from one of eight halfwords at base + 6916, chosen by Random_te1 & 7, and the
        // routine at 2149336440 is called with A0 = 2.
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6820u);
        c.V0 = 2u;
        mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
        c.V0 = 9u;
        mem.WriteU8(c.S1 + 70u, (byte)c.V0);
        c.V0 = 10u;
        mem.WriteU16(c.S1 + 16u, (ushort)0u);
        mem.WriteU8(c.S1 + 71u, (byte)c.V0);
        c.RA = 2149363160u;
        TE1_AnimateEntity(c, m);
        if (c.V0 != 0u)
        {
            goto L_8007C310;
        }
        c.RA = 2149363176u;
        Random_te1(c, m);
        c.V0 = (c.V0 & 7u);
        c.V0 = (c.V0 << 1);
        c.At = 2149056512u;
        c.At = (c.At + c.V0);
        c.V0 = mem.ReadU16(c.At + 6916u);
        c.A0 = 2u;
        mem.WriteU16(c.S1 + 130u, (ushort)c.V0);
        c.RA = 2149363208u;
        Dispatcher.Call(c, m, 2149336440u);
        goto L_8007C310;
L_8007C2C0:;
        // Substeps 0 to 3 spawn a child, wait, animate the child and finish; other values exit.
        c.V1 = mem.ReadU16(c.S1 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)(c.V1) < 2 ? 1u : 0u);
        }
        else
        {
            c.V0 = ((int)(c.V1) < 2 ? 1u : 0u);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L_8007C310;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto L_8007C2F8;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0)
                {
                    goto L_8007C310;
                }
                goto L_8007C324;
            }
            // Substep 0 advances the substep first and then allocates. On success, the child is
            // built with 25 and gets +48 = 1, the parent's facing and a +36 one above the
            // parent's, and its address is kept at +136. On failure, the routine at 2149336440
            // gets A0 = 2 and +136 is cleared.
            c.A0 = 2148007936u;
            c.A0 = (c.A0 - 23544u);
            c.V0 = mem.ReadU16(c.S1 + 46u);
            c.A1 = (c.A0 + 6016u);
            c.V0 = (c.V0 + 1u);
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            c.RA = 2149363312u;
            TE1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 25u;
            }
            else
            {
                c.A0 = 25u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149363336u;
                TE1_CreateEntityFromEntity(c, m);
                c.V1 = mem.ReadU16(c.S1 + 20u);
                c.V0 = 1u;
                mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 20u, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S1 + 36u);
                c.V0 = (c.V0 + 1u);
                mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                mem.WriteU32(c.S1 + 136u, c.S0);
                goto L_8007C310;
            }
            c.A0 = 2u;
            c.RA = 2149363384u;
            Dispatcher.Call(c, m, 2149336440u);
            mem.WriteU32(c.S1 + 136u, 0u);
            goto L_8007C310;
        }
        // Substep 1: when the animation at base + 6824 returns zero, sound 1647 plays and
        // func_801C4598 gets 2.
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6824u);
        c.A1 = c.S1;
        c.RA = 2149363408u;
        TE1_AnimateEntity(c, m);
        if (c.V0 != 0u)
        {
            goto L_8007C310;
        }
        c.A0 = 1647u;
        c.RA = 2149363424u;
        TE1_PlaySfxPositional(c, m);
        c.A0 = 2u;
        c.RA = 2149363432u;
        func_801C4598(c, m);
        goto L_8007C310;
L_8007C2F8:;
        // Substep 2 animates the child stored at +136 rather than the entity itself. When that
        // returns zero, the child is destroyed, the pointer is cleared and func_801C4598 gets 3.
        c.S0 = mem.ReadU32(c.S1 + 136u);
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6844u);
        c.A1 = c.S0;
        c.RA = 2149363460u;
        TE1_AnimateEntity(c, m);
        if (c.V0 != 0u)
        {
            goto L_8007C310;
        }
        c.A0 = c.S0;
        c.RA = 2149363476u;
        TE1_DestroyEntity(c, m);
        mem.WriteU32(c.S1 + 136u, 0u);
        c.A0 = 3u;
        c.RA = 2149363488u;
        func_801C4598(c, m);
        goto L_8007C310;
L_8007C324:;
        // Substep 3: when the animation at base + 6836 returns zero, the routine at 2149336440 is
        // called with A0 = 2, and +128 is loaded from one of eight halfwords at base + 6932,
        // picked by Random_te1 & 7.
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6836u);
        c.A1 = c.S1;
        c.RA = 2149363512u;
        TE1_AnimateEntity(c, m);
        if (c.V0 != 0u)
        {
            goto L_8007C310;
        }
        c.A0 = 2u;
        c.RA = 2149363528u;
        Dispatcher.Call(c, m, 2149336440u);
        c.RA = 2149363536u;
        Random_te1(c, m);
        c.V0 = (c.V0 & 7u);
        c.V0 = (c.V0 << 1);
        c.At = 2149056512u;
        c.At = (c.At + c.V0);
        c.V0 = mem.ReadU16(c.At + 6932u);
        mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
        goto L_8007C310;
L_8007C394:;
        // Uses the signed +86 minus 9 as a row of a 4-byte table at base + 6888; the halfword goes
        // to +16 and the byte two bytes later goes to +70. For example, +86 = 10 gives row 1,
        // reading base + 6892 and base + 6894.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
        c.V0 = (c.V0 - 9u);
        c.V1 = (c.V0 << 2);
        c.At = 2149056512u;
        c.At = (c.At + c.V1);
        c.V0 = mem.ReadU16(c.At + 6888u);
        mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
        c.At = 2149056512u;
        c.At = (c.At + c.V1);
        c.V0 = mem.ReadU8(c.At + 6890u);
        mem.WriteU8(c.S1 + 70u, (byte)c.V0);
L_8007C310:;
        // Epilogue for the blocks from L_8007BFE0 on: it reloads RA and S0–S3 from offsets 72 to
        // 88 and releases 96 bytes.
        c.RA = mem.ReadU32(c.SP + 88u);
        c.S3 = mem.ReadU32(c.SP + 84u);
        c.S2 = mem.ReadU32(c.SP + 80u);
        c.S1 = mem.ReadU32(c.SP + 76u);
        c.S0 = mem.ReadU32(c.SP + 72u);
        c.SP = (c.SP + 96u);
        return;
L_8007C4F8:;
        // From here the entity is addressed through S0, and the blocks leave through L_8007C9A0.
        // Initialisation uses the data at base + 2588 and sets +86 = 16, the box fields to 1, 1, 8
        // and 7, and the +128 countdown to 128.
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 2588u);
        c.RA = 2149364332u;
        TE1_InitializeEntity(c, m);
        c.V0 = 16u;
        mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
        c.V0 = 1u;
        mem.WriteU16(c.S0 + 16u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 18u, (ushort)c.V0);
        c.V0 = 8u;
        mem.WriteU8(c.S0 + 70u, (byte)c.V0);
        c.V0 = 7u;
        mem.WriteU8(c.S0 + 71u, (byte)c.V0);
        c.V0 = 128u;
        mem.WriteU16(c.S0 + 128u, (ushort)c.V0);
        goto L_8007C9A0;
L_8007C530:;
        // Faces the player on every call, and advances the step once bit 0 of
        // TE1_UnkCollisionFunc3 with the data at base + 7044 is set.
        c.RA = 2149364388u;
        TE1_GetSideToPlayer(c, m);
        c.V0 = (c.V0 & 1u);
        c.V0 = (c.V0 ^ 1u);
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 7044u);
        mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.RA = 2149364412u;
        TE1_UnkCollisionFunc3(c, m);
        c.V0 = (c.V0 & 1u);
        if (c.V0 == 0u)
        {
            goto L_8007C9A0;
        }
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = (c.V0 + 1u);
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L_8007C9A0;
L_8007C588:;
        // Each time the animation at base + 6980 returns zero, the entity faces the player and
        // sound 1939 plays.
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6980u);
        c.A1 = c.S0;
        c.RA = 2149364460u;
        TE1_AnimateEntity(c, m);
        if (c.V0 == 0u)
        {
            c.RA = 2149364476u;
            TE1_GetSideToPlayer(c, m);
            c.V0 = (c.V0 & 1u);
            c.V0 = (c.V0 ^ 1u);
            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.A0 = 1939u;
            c.RA = 2149364496u;
            TE1_PlaySfxPositional(c, m);
        }
        // While +128 is nonzero, it is decremented and the checks are skipped. At zero, the
        // routine at 2149336440 is called with A0 = 4 when the routine at 2149333476 returns below
        // 64 and the low side bit differs from +20. When +20 still holds the inverted bit written
        // above, that test passes unless the player's side has changed since.
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 128u);
        if (c.V0 == 0u)
        {
            c.V1 = c.V0;
        }
        else
        {
            c.V1 = c.V0;
            c.V0 = (c.V1 - 1u);
            mem.WriteU16(c.S0 + 128u, (ushort)c.V0);
            goto L_8007C5E0;
        }
        c.RA = 2149364532u;
        Dispatcher.Call(c, m, 2149333476u);
        c.V0 = ((int)(c.V0) < 64 ? 1u : 0u);
        if (c.V0 != 0u)
        {
            c.RA = 2149364552u;
            TE1_GetSideToPlayer(c, m);
            c.V1 = mem.ReadU16(c.S0 + 20u);
            c.V0 = (c.V0 & 1u);
            if (c.V0 != c.V1)
            {
                c.A0 = 4u;
                c.RA = 2149364576u;
                Dispatcher.Call(c, m, 2149336440u);
            }
        }
L_8007C5E0:;
        // On every pass, a Random_te1 value whose low seven bits are zero (one in 128) calls the
        // routine at 2149336440 with A0 = 3 through L_8007C8CC.
        c.RA = 2149364584u;
        Random_te1(c, m);
        c.V0 = (c.V0 & 127u);
        if (c.V0 != 0u)
        {
            c.A0 = 3u;
            goto L_8007C9A0;
        }
        c.A0 = 3u;
        goto L_8007C8CC;
L_8007C614:;
        // When the animation at base + 6992 returns zero, +128 is reset to 128 and the routine at
        // 2149336440 gets A0 = 2. A word at +80 equal to 9 plays sound 1647.
        c.A0 = 2149056512u;
        c.A0 = (c.A0 + 6992u);
        c.A1 = c.S0;
        c.RA = 2149364620u;
        TE1_AnimateEntity(c, m);
        if (c.V0 != 0u)
        {
            c.V0 = 128u;
        }
        else
        {
            c.V0 = 128u;
            mem.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.A0 = 2u;
            c.RA = 2149364640u;
            Dispatcher.Call(c, m, 2149336440u);
        }
        c.V1 = mem.ReadU32(c.S0 + 80u);
        c.V0 = 9u;
        if (c.V1 == c.V0)
        {
            c.A0 = 1647u;
            c.RA = 2149364664u;
            TE1_PlaySfxPositional(c, m);
        }
        // The signed +86 selects +16 and +70. A value of 23 gives −15 and 20, 24 gives −21 and 27,
        // and 25 gives −32 and 32, each with +18 = 0 and +71 = 4. Any other value gives 1, 1, 8
        // and 7 through L_8007C6DC.
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 86u);
        c.V0 = 24u;
        if (c.V1 == c.V0)
        {
            c.V0 = 4294967275u;
        }
        else
        {
            c.V0 = 4294967275u;
            c.V0 = ((int)(c.V1) < 25 ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = 23u;
            }
            else
            {
                c.V0 = 23u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 4294967281u;
                    goto L_8007C6B4;
                }
                c.V0 = 4294967281u;
                c.V0 = 1u;
                goto L_8007C6DC;
            }
            c.V0 = 25u;
            if (c.V1 == c.V0)
            {
                c.V0 = 4294967264u;
                goto L_8007C6D0;
            }
            c.V0 = 4294967264u;
            c.V0 = 1u;
            goto L_8007C6DC;
L_8007C6B4:;
            mem.WriteU16(c.S0 + 16u, (ushort)c.V0);
            c.V0 = 20u;
            goto L_8007C6D8;
        }
        mem.WriteU16(c.S0 + 16u, (ushort)c.V0);
        c.V0 = 27u;
        goto L_8007C6D8;
L_8007C6D0:;
        mem.WriteU16(c.S0 + 16u, (ushort)c.V0);
        c.V0 = 32u;
L_8007C6D8:;
        mem.WriteU8(c.S0 + 70u, (byte)c.V0);
        c.V0 = 4u;
        mem.WriteU16(c.S0 + 18u, (ushort)0u);
        mem.WriteU8(c.S0 + 71u, (byte)c.V0);
        goto L_8007C9A0;
L_8007C6DC:;
        mem.WriteU16(c.S0 + 16u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 18u, (ushort)c.V0);
        c.V0 = 8u;
        mem.WriteU8(c.S0 + 70u, (byte)c.V0);
        c.V0 = 7u;
        mem.WriteU8(c.S0 + 71u, (byte)c.V0);
        goto L_8007C9A0;
L_8007C6E4:;
        // Substeps 0 to 4 go through a second address table at the fixed value + substep × 4 −
        // 5524 (the constant wraps modulo 2^32), and 5 and above exit. Table words that are not
        // listed are handed to Dispatcher.Call, as with the first table.
        c.V1 = mem.ReadU16(c.S0 + 46u);
        c.V0 = (c.V1 < 5u ? 1u : 0u);
        if (c.V0 == 0u)
        {
            c.V0 = (c.V1 << 2);
            goto L_8007C9A0;
        }
        else
        {
            c.V0 = (c.V1 << 2);
            c.At = 2149318656u;
            c.At = (c.At + c.V0);
            c.V0 = mem.ReadU32(c.At + 4294961772u);
            switch (c.V0)
            {
                case 2149364852u: goto L_8007C734;
                case 2149364912u: goto L_8007C7EC;
                case 2149364956u: goto L_8007C840;
                case 2149365004u: goto L_8007C894;
                case 2149365064u: goto L_8007C908;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        }
L_8007C8CC:;
        // Shared call to the routine at 2149336440 with whatever A0 the jumping block set,
        // followed by the epilogue.
        c.RA = 2149365148u;
        Dispatcher.Call(c, m, 2149336440u);
        goto L_8007C9A0;
L_8007C734:;
        // Random_te1 & 3 picks a 2-byte row at base + 7092. The first byte becomes the substep and
        // the second the counter at +133, and +132 is cleared. For example, random 5 gives row 1,
        // reading bytes at base + 7094 and 7095.
        c.RA = 2149364860u;
        Random_te1(c, m);
        c.A0 = (c.V0 & 3u);
        c.V0 = (c.A0 << 1);
        mem.WriteU8(c.S0 + 132u, (byte)0u);
        c.At = 2149056512u;
        c.At = (c.At + c.V0);
        c.V1 = mem.ReadU8(c.At + 7092u);
        mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
        c.At = 2149056512u;
        c.At = (c.At + c.V0);
        c.V0 = mem.ReadU8(c.At + 7093u);
        mem.WriteU8(c.S0 + 133u, (byte)c.V0);
        goto L_8007C9A0;
L_8007C7EC:;
        // Calls TE1_FrogJump with 0, and each nonzero result clears +132 and raises +133. Through
        // L_8007C95C, +133 reaching 9 calls the routine at 2149336440 with A0 = 2.
        c.A0 = 0u;
        c.RA = 2149364920u;
        TE1_FrogJump(c, m);
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU8(c.S0 + 133u);
            mem.WriteU8(c.S0 + 132u, (byte)0u);
            c.V0 = (c.V0 + 1u);
            mem.WriteU8(c.S0 + 133u, (byte)c.V0);
        }
        c.V0 = mem.ReadU8(c.S0 + 133u);
        c.V0 = (c.V0 < 9 ? 1u : 0u);
        goto L_8007C95C;
L_8007C840:;
        // Same as the previous substep, but it passes +133 to TE1_FrogJump and finishes when +133
        // reaches 4.
        c.A0 = mem.ReadU8(c.S0 + 133u);
        c.RA = 2149364968u;
        TE1_FrogJump(c, m);
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU8(c.S0 + 133u);
            mem.WriteU8(c.S0 + 132u, (byte)0u);
            c.V0 = (c.V0 + 1u);
            mem.WriteU8(c.S0 + 133u, (byte)c.V0);
        }
        c.V0 = mem.ReadU8(c.S0 + 133u);
        c.V0 = (c.V0 < 4 ? 1u : 0u);
        goto L_8007C95C;
L_8007C894:;
        // Counts +133 down on each nonzero TE1_FrogJump result, and finishes with A0 = 2 when it
        // reaches zero.
        c.A0 = mem.ReadU8(c.S0 + 133u);
        c.RA = 2149365016u;
        TE1_FrogJump(c, m);
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU8(c.S0 + 133u);
            mem.WriteU8(c.S0 + 132u, (byte)0u);
            c.V0 = (c.V0 - 1u);
            mem.WriteU8(c.S0 + 133u, (byte)c.V0);
        }
        c.V0 = mem.ReadU8(c.S0 + 133u);
        if (c.V0 != 0u)
        {
            c.A0 = 2u;
            goto L_8007C9A0;
        }
        c.A0 = 2u;
        goto L_8007C8CC;
L_8007C908:;
        // Passes 1 to TE1_FrogJump while +133 is below 2, and 3 after that. Each success raises
        // +133 and clears +132, and the substep finishes at 3. For example, +133 = 1 passes 1,
        // becomes 2 and continues; the next pass uses 3, and reaching 3 finishes.
        c.V0 = mem.ReadU8(c.S0 + 133u);
        c.V0 = (c.V0 < 2 ? 1u : 0u);
        if (c.V0 == 0u)
        {
            c.A0 = 3u;
        }
        else
        {
            c.A0 = 3u;
            c.A0 = 1u;
        }
        c.RA = 2149365096u;
        TE1_FrogJump(c, m);
        if (c.V0 == 0u)
        {
            goto L_8007C9A0;
        }
        c.V0 = mem.ReadU8(c.S0 + 133u);
        c.V0 = (c.V0 + 1u);
        mem.WriteU8(c.S0 + 133u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S0 + 133u);
        mem.WriteU8(c.S0 + 132u, (byte)0u);
        c.V0 = (c.V0 < 3 ? 1u : 0u);
L_8007C95C:;
        // A nonzero V0 means the counter is still under its limit and the substep continues; zero
        // takes L_8007C8CC with A0 = 2.
        if (c.V0 != 0u)
        {
            c.A0 = 2u;
            goto L_8007C9A0;
        }
        c.A0 = 2u;
        goto L_8007C8CC;
L_8007C9A0:;
        // Epilogue for the S0-based blocks: it reloads RA, S1 and S0 from offsets 32, 28 and 24
        // and releases 40 bytes.
        c.RA = mem.ReadU32(c.SP + 32u);
        c.S1 = mem.ReadU32(c.SP + 28u);
        c.S0 = mem.ReadU32(c.SP + 24u);
        c.SP = (c.SP + 40u);
        return;
    }
}
