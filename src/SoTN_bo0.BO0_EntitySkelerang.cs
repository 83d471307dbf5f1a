/*
 * Runs one update of an entity state machine whose record pointer comes in A0 and stays in S1 for
 * the whole call. The halfword at +44 picks one of up to 17 handlers through a table of words.
 * Handlers play animation data, compare helper results with thresholds, spawn or destroy records
 * and pass a new number to func_801C0134. Three sub-records 188 bytes apart (+188, +376, +564) are
 * set up by the first handler and later read and written by fixed offsets. Before the dispatch,
 * bit 0 of the state and bit 256 of the flags at +52 can each lead to a func_801C0134 call. After
 * it, every path except the table's default writes the fields at +16, +18, +70 and +71 based on
 * whether +86 is below 40.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_EntitySkelerang(CpuContext c, IMemory m)
        {
            // The IMemory passed in is cast to PSMemory for typed reads and writes; the cast
            // throws if m is any other implementation.
            PSMemory p = (PSMemory)m;
            // Reserves a 40-byte frame and saves S0–S3 and RA at +16..+32 so the epilogue can
            // restore them. S1 takes the entity pointer from A0 because it must survive every call
            // below.
            c.SP = (c.SP - 40u);
            p.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 32u, c.RA);
            p.WriteU32(c.SP + 28u, c.S3);
            p.WriteU32(c.SP + 24u, c.S2);
            p.WriteU32(c.SP + 16u, c.S0);
            // Odd states (bit 0 of the state at +44) run an extra check before the dispatch; even
            // states skip it.
            c.V0 = p.ReadU16(c.S1 + 44u);
            c.V0 = (c.V0 & 1u);
            if (c.V0 != 0u)
            {
                // RA is loaded with the address just past each call, as the callee would see it
                // after a jump-and-link; the same pattern comes before every call below.
                c.RA = 0x801C6530;
                Dispatcher.Call(c, m, 0x801BF830u);
                // Only when the first helper's result is below 32 (signed) and the second's is
                // below 80 is 8 passed to func_801C0134. For example, results of 20 and 90 skip
                // the call.
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.RA = 0x801C6544;
                    Dispatcher.Call(c, m, 0x801BF7F4u);
                    c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.A0 = 8u;
                        c.RA = 0x801C6558;
                        func_801C0134(c, m);
                    }
                }
            }
            // Bit 256 of the 32-bit flags at +52 is acted on only while the state is below 10, so
            // states 10–16 ignore it.
            c.V0 = p.ReadU32(c.S1 + 52u);
            c.V0 = (c.V0 & 256u);
            if (c.V0 != 0u)
            {
                c.V0 = p.ReadU16(c.S1 + 44u);
                c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A0 = 1579u;
                }
                else
                {
                    c.A0 = 1579u;
                    // Clears +60, calls func_801C55AC with 1579 and destroys the first sub-record
                    // at +188. It then sets the +44 field of the other two sub-records (+420,
                    // +608) to 4 before choosing the next number.
                    p.WriteU16(c.S1 + 60u, (ushort)(0));
                    c.RA = 0x801C6588;
                    func_801C55AC(c, m);
                    c.A0 = (c.S1 + 188u);
                    c.RA = 0x801C6590;
                    DestroyEntity_bo0(c, m);
                    c.V0 = (uint)((short)p.ReadU16(c.S1 + 86u));
                    c.V1 = 4u;
                    p.WriteU16(c.S1 + 420u, (ushort)(c.V1));
                    p.WriteU16(c.S1 + 608u, (ushort)(c.V1));
                    // +86, read as signed, chooses the argument: below 40 gives 12, otherwise 10.
                    // For example, 39 gives 12 and 40 gives 10.
                    c.V0 = (uint)((int)c.V0 < 40 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.A0 = 12u;
                    }
                    else
                    {
                        c.A0 = 12u;
                        c.A0 = 10u;
                    }
                    c.RA = 0x801C65B8;
                    func_801C0134(c, m);
                }
            }
            // States of 17 or more skip the table and go straight to the common tail. Otherwise
            // the state times 4 indexes a table of words, so state 5 reads the word 20 bytes into
            // it.
            c.V1 = p.ReadU16(c.S1 + 44u);
            c.V0 = (uint)(c.V1 < 17u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (c.V1 << 2);
                goto updateHitbox;
            }
            c.V0 = (c.V1 << 2);
            c.At = 0x801B0000u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = p.ReadU32(c.At - 26600u);
            // Each table word is matched to a local label, and the last case sends its state
            // straight to updateHitbox. Any unmatched word is called through the dispatcher, and
            // this method then returns at once, skipping updateHitbox.
            switch (c.V0)
            {
            case 0x801C65E4u:
                {
                    goto loc_801C65E4;
                }
            case 0x801C664Cu:
                {
                    goto loc_801C664C;
                }
            case 0x801C6670u:
                {
                    goto loc_801C6670;
                }
            case 0x801C66C4u:
                {
                    goto loc_801C66C4;
                }
            case 0x801C66E4u:
                {
                    goto loc_801C66E4;
                }
            case 0x801C6790u:
                {
                    goto loc_801C6790;
                }
            case 0x801C6828u:
                {
                    goto loc_801C6828;
                }
            case 0x801C6860u:
                {
                    goto loc_801C6860;
                }
            case 0x801C68ACu:
                {
                    goto loc_801C68AC;
                }
            case 0x801C6980u:
                {
                    goto loc_801C6980;
                }
            case 0x801C69C0u:
                {
                    goto loc_801C69C0;
                }
            case 0x801C6AB0u:
                {
                    goto loc_801C6AB0;
                }
            case 0x801C6B74u:
                {
                    goto loc_801C6B74;
                }
            case 0x801C6C18u:
                {
                    goto updateHitbox;
                }
            default:
                {
                    Dispatcher.Call(c, m, c.V0);
                    return;
                }
            }
            // Runs once at setup: BO0_InitializeEntity is called with a data pointer. Then
            // 0x801BE7C8 is called once per sub-record at +188, +376 and +564, with 24 for the
            // first and 23 for the other two.
            loc_801C65E4:
            c.A0 = (2149056512u + 1632u);
            c.RA = 0x801C65F4;
            BO0_InitializeEntity(c, m);
            c.A0 = 24u;
            c.A1 = c.S1;
            c.A2 = (c.S1 + 188u);
            c.RA = 0x801C6604;
            Dispatcher.Call(c, m, 0x801BE7C8u);
            c.A0 = 23u;
            c.A1 = c.S1;
            c.A2 = (c.S1 + 376u);
            c.RA = 0x801C6614;
            Dispatcher.Call(c, m, 0x801BE7C8u);
            c.A0 = 23u;
            c.A1 = c.S1;
            // The value at +48 is copied to +20 of this record and of the sub-records at +376 and
            // +564 (+396, +584). Their +48 fields get 0 and 1 (+424, +612).
            c.V0 = p.ReadU16(c.S1 + 48u);
            c.A2 = (c.S1 +  564u);
            p.WriteU16(c.S1 + 424u, (ushort)(0));
            p.WriteU16(c.S1 + 396u, (ushort)(c.V0));
            c.RA = 0x801C6630;
            Dispatcher.Call(c, m, 0x801BE7C8u);
            c.V1 = p.ReadU16(c.S1 + 48u);
            c.A0 = p.ReadU16(c.S1 + 48u);
            c.V0 = 1u;
            p.WriteU16(c.S1 + 612u, (ushort)(c.V0));
            p.WriteU16(c.S1 + 584u, (ushort)(c.V1));
            p.WriteU16(c.S1 + 20u, (ushort)(c.A0));
            goto updateHitbox;
            // Bit 0 of the result from 0x801BF904 decides whether 3 goes to func_801C0134;
            // otherwise nothing else happens this call.
            loc_801C664C:
            c.A0 = (2149056512u + 7816u);
            c.RA = 0x801C665C;
            Dispatcher.Call(c, m, 0x801BF904u);
            c.V0 = (c.V0 & 1u);
            if (c.V0 != 0u) goto changeState3;
            goto updateHitbox;
            // +86 is set to 1 on both paths; when bit 256 of +6 is set, nothing else happens.
            loc_801C6670:
            c.V0 = p.ReadU16(c.S1 + 6u);
            c.V1 = 1u;
            c.V0 = (c.V0 & 256u);
            if (c.V0 != 0u)
            {
                p.WriteU16(c.S1 + 86u, (ushort)(c.V1));
                goto updateHitbox;
            }
            p.WriteU16(c.S1 + 86u, (ushort)(c.V1));
            c.RA = 0x801C668C;
            Dispatcher.Call(c, m, 0x801BF7F4u);
            // Needs the 0x801BF7F4 result below 128, and bit 0 of the 0x801BF864 result, inverted,
            // must equal +20. For example, a result with bit 0 = 1 matches only +20 = 0. Then 5
            // goes to func_801C0134.
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 == 0u) goto updateHitbox;
            c.RA = 0x801C66A0;
            Dispatcher.Call(c, m, 0x801BF864u);
            c.V0 = (c.V0 & 1u);
            c.V1 = p.ReadU16(c.S1 + 20u);
            c.V0 = (c.V0 ^ 1u);
            if (c.V0 != c.V1) goto updateHitbox;
            c.A0 = 5u;
            c.RA = 0x801C66BC;
            func_801C0134(c, m);
            goto updateHitbox;
            // Plays the animation data; a 0 return from BO0_AnimateEntity goes to changeState4,
            // and any other value waits for a later call.
            loc_801C66C4:
            c.A0 = (2149056512u + 7868u);
            c.A1 = c.S1;
            c.RA = 0x801C66D4;
            BO0_AnimateEntity(c, m);
            if (c.V0 != 0u) goto updateHitbox;
            goto changeState4;
            // Sub-step +46 at 0 resets the counter at +132 and moves to 1, so the counter starts
            // from zero only on the first call in this state.
            loc_801C66E4:
            c.V0 = p.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u)
            {
                c.V0 = p.ReadU16(c.S1 + 46u);
                p.WriteU16(c.S1 + 132u, (ushort)(0));
                c.V0 = (c.V0 + 1u);
                p.WriteU16(c.S1 + 46u, (ushort)(c.V0));
            }
            c.A0 = (2149056512u + 7888u);
            c.A1 = c.S1;
            c.RA = 0x801C6714;
            BO0_AnimateEntity(c, m);
            // +132 counts the zero returns from BO0_AnimateEntity. At 3 (signed) it resets to 0,
            // and the two helpers and the side check are consulted.
            if (c.V0 == 0u)
            {
                c.V0 = p.ReadU16(c.S1 + 132u);
                c.V0 = (c.V0 + 1u);
                p.WriteU16(c.S1 + 132u, (ushort)(c.V0));
            }
            c.V1 = (uint)((short)p.ReadU16(c.S1 + 132u));
            c.V0 = 3u;
            if (c.V1 != c.V0) goto updateHitbox;
            p.WriteU16(c.S1 + 132u, (ushort)(0));
            c.RA = 0x801C6744;
            Dispatcher.Call(c, m, 0x801BF7F4u);
            // Goes to changeState4 only when both helper results are below 144 and the inverted
            // bit 0 of the 0x801BF864 result equals +20. Any failed test falls through to
            // changeState3.
            c.V0 = (uint)((int)c.V0 < 144 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.RA = 0x801C6758;
                Dispatcher.Call(c, m, 0x801BF830u);
                c.V0 = (uint)((int)c.V0 < 144 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.RA = 0x801C676C;
                    Dispatcher.Call(c, m, 0x801BF864u);
                    c.V0 = (c.V0 & 1u);
                    c.V1 = p.ReadU16(c.S1 + 20u);
                    c.V0 = (c.V0 ^ 1u);
                    if (c.V0 == c.V1) goto changeState4;
                }
            }
            changeState3:
            c.A0 = 3u;
            c.RA = 0x801C6788;
            func_801C0134(c, m);
            goto updateHitbox;
            loc_801C6790:
            c.A0 = 2149056512u + 7924u;
            c.A1 = c.S1;
            c.RA = 0x801C67A0;
            BO0_AnimateEntity(c, m);
            // A 0 return passes 6 to func_801C0134, yet the +86 check below still runs on the same
            // call.
            if (c.V0 == 0u)
            {
                c.A0 = 6u;
                c.RA = 0x801C67B0;
                func_801C0134(c, m);
            }
            // Acts only when +86 is exactly 30. It calls func_801C55AC with 1694 and copies two
            // global halfwords into +2 and +6 of the first sub-record (+190, +194). It copies this
            // record's +2 and +6 into the other two sub-records (+378/+382, +566/+570). It then
            // increments their +44 fields (+420, +608) and writes 43 to their +86 fields (+462,
            // +650).
            c.V1 = (uint)((short)p.ReadU16(c.S1 + 86u));
            c.V0 = 30u;
            if (c.V1 != c.V0) goto updateHitbox;
            c.A0 = 1694u;
            c.RA = 0x801C67C8;
            func_801C55AC(c, m);
            c.V0 = 2147942400u;
            c.V0 = p.ReadU16(c.V0 + 13274u);
            c.A0 = p.ReadU16(c.S1 + 420u);
            c.A1 = p.ReadU16(c.S1 + 2u);
            c.V1 = p.ReadU16(c.S1 + 608u);
            c.A2 = p.ReadU16(c.S1 + 6u);
            p.WriteU16(c.S1 + 190u, (ushort)(c.V0));
            c.A3 = 2147942400u;
            c.A3 = p.ReadU16(c.A3 + 13278u);
            c.V0 = p.ReadU16(c.S1 + 6u);
            c.A0 = (c.A0 + 1u);
            p.WriteU16(c.S1 + 378u, (ushort)(c.A1));
            c.A1 = p.ReadU16(c.S1 + 2u);
            c.V1 = (c.V1 + 1u);
            p.WriteU16(c.S1 + 420u, (ushort)(c.A0));
            p.WriteU16(c.S1 + 570u, (ushort)(c.A2));
            p.WriteU16(c.S1 + 608u, (ushort)(c.V1));
            p.WriteU16(c.S1 + 382u, (ushort)(c.V0));
            c.V0 = 43u;
            p.WriteU16(c.S1 + 462u, (ushort)(c.V0));
            p.WriteU16(c.S1 + 566u, (ushort)(c.A1));
            p.WriteU16(c.S1 + 650u, (ushort)(c.V0));
            p.WriteU16(c.S1 + 194u, (ushort)(c.A3));
            goto updateHitbox;
            // Waits until the +44 fields of both the second and third sub-records (+420, +608) are
            // 3. It then sets both to 1 and passes 7 to func_801C0134.
            loc_801C6828:
            c.V1 = p.ReadU16(c.S1 + 420u);
            c.V0 = 3u;
            if (c.V1 != c.V0) goto updateHitbox;
            c.V0 = p.ReadU16(c.S1 + 608u);
            if (c.V0 != c.V1)
            {
                c.A0 = 7u;
                goto updateHitbox;
            }
            c.A0 = 7u;
            c.V0 = 1u;
            p.WriteU16(c.S1 + 420u, (ushort)(c.V0));
            p.WriteU16(c.S1 + 608u, (ushort)(c.V0));
            c.RA = 0x801C6858;
            func_801C0134(c, m);
            goto updateHitbox;
            loc_801C6860:
            c.A0 = (2149056512u + 7976u);
            c.A1 = c.S1;
            c.RA = 0x801C6870;
            BO0_AnimateEntity(c, m);
            if (c.V0 != 0u) goto updateHitbox;
            // Each zero return increments +132, and the shift pair sign-extends the value. Below 3
            // goes to changeState4, and 3 or more goes to changeState9. For example, 2 gives state
            // 4 and 3 gives state 9.
            c.V0 = p.ReadU16(c.S1 + 132u);
            c.V0 = (c.V0 + 1u);
            p.WriteU16(c.S1 + 132u, (ushort)(c.V0));
            c.V0 = (c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
            if (c.V0 == 0u) goto changeState9;
            changeState4:
            c.A0 = 4u;
            c.RA = 0x801C68A4;
            func_801C0134(c, m);
            goto updateHitbox;
            loc_801C68AC:
            c.V1 = p.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto updateHitbox;
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) goto updateHitbox;
                    goto substep2;
                }
                c.A0 = (2149056512u + 7980u);
                c.A1 = c.S1;
                c.RA = 0x801C68F8;
                BO0_AnimateEntity(c, m);
                if (c.V0 != 0u) goto updateHitbox;
                goto nextSubstep;
            }
            c.A0 = (2149056512u + 8020u);
            c.A1 = c.S1;
            c.RA = 0x801C6918;
            BO0_AnimateEntity(c, m);
            c.RA = 0x801C6920;
            Dispatcher.Call(c, m, 0x801BF7F4u);
            // Staying in sub-step 1 needs the 0x801BF7F4 result below 81 and the 0x801BF830 result
            // below 49. For example, 60 and 30 stays, while 60 and 50 advances.
            c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.RA = 0x801C6934;
                Dispatcher.Call(c, m, 0x801BF830u);
                c.V0 = (uint)((int)c.V0 < 49 ? 1 : 0);
                if (c.V0 != 0u) goto updateHitbox;
            }
            nextSubstep:
            c.V0 = p.ReadU16(c.S1 + 46u);
            p.WriteU16(c.S1 + 80u, (ushort)(0));
            p.WriteU16(c.S1 + 82u, (ushort)(0));
            c.V0 = (c.V0 + 1u);
            p.WriteU16(c.S1 + 46u, (ushort)(c.V0));
            goto updateHitbox;
            substep2:
            c.A0 = (2149056512u + 8000u);
            c.A1 = c.S1;
            c.RA = 0x801C6968;
            BO0_AnimateEntity(c, m);
            if (c.V0 != 0u) goto updateHitbox;
            changeState9:
            c.A0 = 9u;
            c.RA = 0x801C6978;
            func_801C0134(c, m);
            goto updateHitbox;
            loc_801C6980:
            c.A0 = (2148007936u - 10152u);
            c.A1 = (c.A0 + 6016u);
            c.RA = 0x801C6990;
            Dispatcher.Call(c, m, 0x801BFD64u);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 2u;
                goto destroySelf;
            }
            c.A0 = 2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801C69A8;
            // The found record is set up with 2 by 0x801BE7C8, then gets 2 at +48 and has 24 added
            // to its +6.
            Dispatcher.Call(c, m, 0x801BE7C8u);
            c.V0 = p.ReadU16(c.S0 + 6u);
            c.V1 = 2u;
            p.WriteU16(c.S0 + 48u, (ushort)(c.V1));
            c.V0 = (c.V0 + 24u);
            p.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            goto destroySelf;
            loc_801C69C0:
            c.S2 = 0u;
            c.S3 = (2148007936u - 10152u);
            c.A0 = c.S3;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = (c.S3 + 6016u);
                c.RA = 0x801C69D8;
                Dispatcher.Call(c, m, 0x801BFD64u);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 22u;
                }
                else
                {
                    c.A0 = 22u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801C69F0;
                    // Each found record is set up with 22 and given the flag word at +52, 0 at
                    // +60, 44+i at +86, i at +48 and this record's +20. For example, index 3 gives
                    // 47 and 3.
                    Dispatcher.Call(c, m, 0x801C437Cu);
                    c.V0 = 2281701376u;
                    c.V0 = (c.V0 | 8192u);
                    p.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = (c.S2 + 44u);
                    p.WriteU16(c.S0 + 60u, (ushort)(0));
                    p.WriteU16(c.S0 + 86u, (ushort)(c.V0));
                    p.WriteU16(c.S0 + 48u, (ushort)(c.S2));
                    c.V0 = p.ReadU16(c.S1 + 20u);
                    p.WriteU16(c.S0 + 20u, (ushort)(c.V0));
                    c.RA = 0x801C6A18;
                    // +10 gets rand&3 when bit 0 of the 0x801BF864 result is 1, and its negation
                    // otherwise, so values run from -3 to 3 depending on the side.
                    Dispatcher.Call(c, m, 0x801BF864u);
                    c.V0 = (c.V0 & 1u);
                    if (c.V0 == 0u)
                    {
                        c.RA = 0x801C6A2C;
                        Random_bo0(c, m);
                        c.V0 = (c.V0 & 3u);
                        c.V0 = (0u - c.V0);
                    }
                    else
                    {
                        c.RA = 0x801C6A40;
                        Random_bo0(c, m);
                        c.V0 = (c.V0 & 3u);
                    }
                    p.WriteU16(c.S0 + 10u, (ushort)(c.V0));
                    c.RA = 0x801C6A4C;
                    // +14 gets -2 minus rand&3, so values run from -2 to -5; 4294967294 is -2 as a
                    // uint. +132 gets 16 and +44 gets 14.
                    Random_bo0(c, m);
                    c.V0 = (c.V0 & 3u);
                    c.V1 = 4294967294u;
                    c.V1 = (c.V1 - c.V0);
                    c.V0 = 16u;
                    p.WriteU16(c.S0 + 132u, (ushort)(c.V0));
                    c.V0 = 14u;
                    p.WriteU16(c.S0 + 14u, (ushort)(c.V1));
                    p.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                }
                c.S2 = (c.S2 + 1u);
                c.V0 = (uint)((int)c.S2 < 8 ? 1 : 0);
                if (c.V0 == 0u) break;
                c.A0 = c.S3;
            }
            c.A0 = c.S3;
            // After the loop, one more record is requested and set up with 2, with +48 = 2. This
            // record is destroyed whether or not one was found.
            c.A0 = (2148007936u - 10152u);
            c.A1 = (c.A0 + 6016u);
            c.RA = 0x801C6A8C;
            Dispatcher.Call(c, m, 0x801BFD64u);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 2u;
                goto destroySelf;
            }
            c.A0 = 2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801C6AA4;
            Dispatcher.Call(c, m, 0x801BE7C8u);
            c.V0 = 2u;
            p.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            goto destroySelf;
            loc_801C6AB0:
            c.RA = 0x801C6AB8;
            func_801BF8A8(c, m);
            c.V0 = p.ReadU32(c.S1 + 12u);
            c.V1 = p.ReadU16(c.S1 + 132u);
            c.V0 = (c.V0 + 12288u);
            c.V1 = (c.V1 - 1u);
            p.WriteU16(c.S1 + 132u, (ushort)(c.V1));
            c.V1 = (c.V1 << 16);
            if (c.V1 != 0u)
            {
                p.WriteU32(c.S1 + 12u, (c.V0));
                goto updateHitbox;
            }
            p.WriteU32(c.S1 + 12u, (c.V0));
            c.A0 = (2148007936u - 10152u);
            c.A1 = (c.A0 + 6016u);
            c.RA = 0x801C6AE8;
            Dispatcher.Call(c, m, 0x801BFD64u);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801C6B00;
                Dispatcher.Call(c, m, 0x801BE7C8u);
                // The spawned record's +2 and +6 are shifted by a pair of halfwords from a table
                // indexed by this record's +48 byte times 4. The +2 offset is added when +20 is 0
                // and subtracted otherwise; for example, index 2 reads 8 bytes in.
                c.V0 = p.ReadU16(c.S1 + 20u);
                c.A0 = p.ReadU8(c.S1 + 48u);
                if (c.V0 == 0u)
                {
                    c.V0 = (c.A0 << 2);
                    c.V1 = p.ReadU16(c.S0 + 2u);
                    c.At = 2149056512u;
                    c.At = (uint)(c.At + c.V0);
                    c.V0 = p.ReadU16(c.At + 7832u);
                    c.V1 = (c.V1 + c.V0);
                }
                else
                {
                    c.V0 = (c.A0 << 2);
                    c.V1 = p.ReadU16(c.S0 + 2u);
                    c.At = 2149056512u;
                    c.At = (uint)(c.At + c.V0);
                    c.V0 = p.ReadU16(c.At + 7832u);
                    c.V1 = (c.V1 - c.V0);
                }
                p.WriteU16(c.S0 + 2u, (ushort)(c.V1));
                c.V0 = (c.A0 << 2);
                c.V1 = p.ReadU16(c.S0 + 6u);
                c.At = 2149056512u;
                c.At = (uint)(c.At + c.V0);
                c.V0 = p.ReadU16(c.At + 7834u);
                c.V1 = (c.V1 + c.V0);
                p.WriteU16(c.S0 + 6u, (ushort)(c.V1));
            }
            destroySelf:
            c.A0 = c.S1;
            c.RA = 0x801C6B6C;
            DestroyEntity_bo0(c, m);
            goto updateHitbox;
            loc_801C6B74:
            c.A1 = (uint)((short)p.ReadU16(c.S1 + 86u));
            c.A0 = (2149253120u - 26616u);
            c.RA = 0x801C6B88;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472u;
            c.V0 = p.ReadU16(c.V0 + 29848u);
            c.V0 = (c.V0 & 128u);
            if (c.V0 != 0u)
            {
                // +48 and +46 latch each step, so it happens only on the first call that sees its
                // bit set. The latch clears on a call where the bit is clear, so a bit that stays
                // set steps +86 only once.
                c.V0 = p.ReadU16(c.S1 + 48u);
                if (c.V0 != 0u) goto updateHitbox;
                c.V0 = p.ReadU16(c.S1 + 86u);
                c.V1 = p.ReadU16(c.S1 + 48u);
                c.V0 = (c.V0 + 1u);
                c.V1 = (c.V1 | 1u);
                p.WriteU16(c.S1 + 86u, (ushort)(c.V0));
                p.WriteU16(c.S1 + 48u, (ushort)(c.V1));
            }
            else
            {
                p.WriteU16(c.S1 + 48u, (ushort)(0));
            }
            c.V0 = 2148073472u;
            c.V0 = p.ReadU16(c.V0 + 29848u);
            c.V0 = (c.V0 & 32u);
            if (c.V0 != 0u)
            {
                c.V0 = p.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u)
                {
                    c.V0 = p.ReadU16(c.S1 + 86u);
                    c.V1 = p.ReadU16(c.S1 + 46u);
                    c.V0 = (c.V0 - 1u);
                    c.V1 = (c.V1 | 1u);
                    p.WriteU16(c.S1 + 86u, (ushort)(c.V0));
                    p.WriteU16(c.S1 + 46u, (ushort)(c.V1));
                }
            }
            else
            {
                p.WriteU16(c.S1 + 46u, (ushort)(0));
            }
            updateHitbox:
            c.V0 = (uint)((short)p.ReadU16(c.S1 + 86u));
            c.V0 = (uint)((int)c.V0 < 40 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 2u;
                p.WriteU16(c.S1 + 18u, (ushort)(c.V0));
                c.V0 = 5u;
                p.WriteU8(c.S1 + 70u, (byte)(c.V0));
                c.V0 = 21u;
                p.WriteU16(c.S1 + 16u, (ushort)(0));
            }
            else
            {
                c.V0 = 2u;
                c.V0 = 0xFFFFFFFF;
                p.WriteU16(c.S1 + 16u, (ushort)(c.V0));
                c.V0 = 16u;
                p.WriteU16(c.S1 + 18u, (ushort)(c.V0));
                c.V0 = 8u;
                p.WriteU8(c.S1 + 70u, (byte)(c.V0));
            }
            p.WriteU8(c.S1 + 71u, (byte)(c.V0));
            // Restores RA and S0–S3 and releases the 40-byte frame, matching the prologue.
            c.RA = p.ReadU32(c.SP + 32u);
            c.S3 = p.ReadU32(c.SP + 28u);
            c.S2 = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = (c.SP + 40u);
        }
    }
}
