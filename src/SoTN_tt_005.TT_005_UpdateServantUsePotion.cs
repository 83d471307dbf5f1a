/*
 * Runs one update of a step-driven routine for the record whose address arrives in A0. Each call
 * first works out a target point from two global halfwords and keeps it in scratch words. It then
 * uses the halfword step at offset 44 to pick a case through a jump table. The cases steer the
 * record toward the target, choose between two table entries by a byte counter, wait for the
 * halfword at offset 80 to match a value before calling stored function pointers, or count calls
 * at offset 140. Except where offset 38 gets 209 and the step is zeroed, or where the jump target
 * is unknown, control ends in a common tail of two calls.
 */
using System.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_tt_005
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void TT_005_UpdateServantUsePotion(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Reserve a 40-byte frame; S0 and RA are kept at SP+32 and SP+36 and reloaded at
            // L_801964c0.
            c.SP -= (uint)(40);
            mem.WriteU32((c.SP + 32u), c.S0);
            c.V1 = (uint)(2147942400u);
            c.V1 = mem.ReadU16((c.V1 + 13292u));
            // 4294967272 is -24 as a uint, so the halfword stored below reads back as -24 when
            // sign-extended; it is replaced by +24 only when the global halfword just read is
            // zero.
            c.V0 = (uint)(4294967272u);
            mem.WriteU32((c.SP + 36u), c.RA);
            c.At = (uint)(2149056512u);
            mem.WriteU16(c.At - 27828u, (ushort)(c.V0));
            // Both branches copy A0 into S0, which holds the record address for the rest of the
            // routine and across every call it makes.
            if (c.V1 != 0u)
            {
                c.S0 = (uint)(c.A0);
            } else
            {
                c.S0 = (uint)(c.A0);
                c.V0 = (uint)(24u);
                c.At = (uint)(2149056512u);
                mem.WriteU16(c.At - 27828u, (ushort)(c.V0));
            }
            // Target X is a signed global halfword plus the ±24 offset: a halfword of 100 gives
            // 124 when the flag is zero and 76 otherwise. It is kept as a word at At-27856 for the
            // steering case.
            c.V0 = (uint)(2147942400u);
            c.V0 = (uint)((int)(short)(mem.ReadU16((c.V0 + 13274u))));
            c.V1 = (uint)(2149056512u);
            c.V1 = (uint)((int)(short)(mem.ReadU16((c.V1 - 27828u))));
            c.V0 = (uint)(c.V0 + c.V1);
            c.At = (uint)(2149056512u);
            mem.WriteU32((c.At - 27856u), c.V0);
            c.V0 = (uint)(2147942400u);
            c.V0 = (uint)((int)(short)(mem.ReadU16((c.V0 + 13278u))));
            c.V1 = mem.ReadU16((c.S0 + 44u));
            // Target Y is another global halfword minus 24, kept as a word at At-27852.
            c.V0 = (uint)(c.V0 - 24u);
            c.At = (uint)(2149056512u);
            mem.WriteU32((c.At - 27852u), c.V0);
            // Steps 7 and above have no table entry and go straight to the common tail, leaving
            // the step unchanged.
            c.V0 = (uint)((c.V1 < 7u) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(c.V1 << 2);
                goto L_80196440;
            }
            c.V0 = (uint)(c.V1 << 2);
            // Table entries are four bytes wide, so step 3 reads the word at table+12; that word
            // is a code address matched against the case labels below.
            c.At = (uint)(2148990976u);
            c.At += (uint)(c.V0);
            c.V0 = mem.ReadU32((c.At + 14492u));
            switch (c.V0)
            {
                case 0x80196214u: goto L_80196214;
                case 0x80196230u: goto L_80196230;
                case 0x8019630cu: goto L_8019630c;
                case 0x801963b0u: goto L_801963b0;
                case 0x80196468u: goto L_80196468;
                case 0x80196498u: goto L_80196498;
            }
            // A table address that matches no label is passed to the dispatcher, and the routine
            // returns at once without running the common tail.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Case: call TT_005_ExecuteAbilityInitialize_tt_002 and then func_801739A0 with 14, both
        // on the record; this case does not write the step itself.
        L_80196214:
            c.A0 = (uint)(c.S0);
            c.RA = (uint)(0x8019621cu);
            TT_005_ExecuteAbilityInitialize_tt_002(c, m);
            c.A0 = (uint)(c.S0);
            c.A1 = (uint)(14u);
            c.RA = (uint)(0x80196228u);
            func_801739A0(c, m);
            goto L_80196440;
        // Case: steer toward the target. func_80178934 gets the record and the low halfwords of
        // target X and Y; its result is sign-extended to 16 bits and kept at At-27840.
        L_80196230:
            c.A1 = (uint)(2149056512u);
            c.A1 = (uint)((int)(short)(mem.ReadU16((c.A1 - 27856u))));
            c.A2 = (uint)(2149056512u);
            c.A2 = (uint)((int)(short)(mem.ReadU16((c.A2 - 27852u))));
            c.A0 = (uint)(c.S0);
            c.RA = (uint)(0x80196248u);
            func_80178934(c, m);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.At = (uint)(2149056512u);
            mem.WriteU32((c.At - 27840u), c.V0);
            // func_80178978 receives that value, the record's current halfword at offset 134 and
            // 384; its sign-extended result becomes both the scratch word at At-27836 and the new
            // halfword at 134.
            c.A0 = (uint)(2149056512u);
            c.A0 = (uint)((int)(short)(mem.ReadU16((c.A0 - 27840u))));
            c.A1 = (uint)((int)(short)(mem.ReadU16((c.S0 + 134u))));
            c.A2 = (uint)(384u);
            c.RA = (uint)(0x8019626cu);
            func_80178978(c, m);
            c.A0 = (uint)(c.V0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.At = (uint)(2149056512u);
            mem.WriteU32((c.At - 27836u), c.A0);
            c.V0 = (uint)(2149056512u);
            c.V0 = mem.ReadU16((c.V0 - 27836u));
            mem.WriteU16((c.S0 + 134u), (ushort)(c.V0));
            // rsin takes A0, which still holds that result; the sine is shifted left by 5 and
            // negated into the word at offset 12, while rcos of the same value, shifted by 5, goes
            // to offset 8.
            c.RA = (uint)(0x8019628cu);
            SoTN_main.rsin(c, m);
            c.V0 = (uint)(c.V0 << 5);
            c.A0 = (uint)(2149056512u);
            c.A0 = mem.ReadU32((c.A0 - 27836u));
            c.V0 = (uint)(0u - c.V0);
            mem.WriteU32((c.S0 + 12u), c.V0);
            c.RA = (uint)(0x801962a4u);
            SoTN_main.rcos(c, m);
            c.A0 = (uint)(c.S0);
            c.V0 = (uint)(c.V0 << 5);
            mem.WriteU32((c.S0 + 8u), c.V0);
            c.RA = (uint)(0x801962b4u);
            TT_005_SelectAnimationFrame(c, m);
            c.A0 = (uint)(c.S0);
            c.A1 = (uint)(2149056512u);
            c.A1 = mem.ReadU32((c.A1 - 27856u));
            c.A2 = (uint)(2149056512u);
            c.A2 = mem.ReadU32((c.A2 - 27852u));
            // After the frame is selected, the words at offsets 0 and 4 are advanced by the words
            // at 8 and 12 just computed.
            c.V0 = mem.ReadU32((c.S0 + 0u));
            c.A3 = mem.ReadU32((c.S0 + 8u));
            c.V1 = mem.ReadU32((c.S0 + 4u));
            c.T0 = mem.ReadU32((c.S0 + 12u));
            c.V0 = (uint)(c.V0 + c.A3);
            c.V1 = (uint)(c.V1 + c.T0);
            mem.WriteU32((c.S0 + 0u), c.V0);
            mem.WriteU32((c.S0 + 4u), c.V1);
            c.RA = (uint)(0x801962ecu);
            // func_801789EC gets the record and the target; its result is saved at At-27832. A
            // signed result below 2, negatives included, advances the step; otherwise this case
            // runs again on the next call.
            func_801789EC(c, m);
            c.At = (uint)(2149056512u);
            mem.WriteU32((c.At - 27832u), c.V0);
            c.V0 = (uint)(((int)c.V0 < (int)2u) ? 1 : 0);
            if (c.V0 == 0u) goto L_80196440;
            c.V0 = (uint)mem.ReadU16((c.S0 + 44u));
            c.V0 = (uint)(c.V0 + 1u);
            goto L_80196480;
        // Case: the halfword at offset 48 indexes four-byte table entries. Each entry's first
        // signed halfword is an offset into a byte array, and a nonzero byte there keeps the
        // current index.
        L_8019630c:
            c.V1 = (uint)mem.ReadU16((c.S0 + 48u));
            c.V0 = (uint)(c.V1 << 2);
            c.At = (uint)(2148990976u);
            c.At += (uint)(c.V0);
            c.V0 = (uint)((int)(short)(mem.ReadU16((c.At + 9412u))));
            c.At = (uint)(2148073472u);
            c.At += (uint)(c.V0);
            c.V0 = mem.ReadU8((c.At + 31114u));
            c.A0 = (uint)(2148990976u);
            c.A0 = (uint)(c.A0 + 9412u);
            if (c.V0 != 0u)
            {
                // V0 is set before the branch so both paths carry it. The index flips: 0 becomes 1
                // and any other value becomes 0.
                c.V0 = (uint)((c.V1 < 1u) ? 1 : 0);
                goto L_80196384;
            }
            c.V0 = (uint)((c.V1 < 1u) ? 1 : 0);
            // When the current entry's byte is zero, the flipped index is stored and its byte
            // checked. If that byte is zero too, func_801739A0 gets 20 and the step jumps straight
            // to 5.
            mem.WriteU16((c.S0 + 48u), (ushort)(c.V0));
            c.V0 = (uint)mem.ReadU16((c.S0 + 48u));
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)((int)(short)(mem.ReadU16((c.V0 + 0u))));
            c.At = (uint)(2148073472u);
            c.At += (uint)(c.V0);
            c.V0 = mem.ReadU8((c.At + 31114u));
            if (c.V0 != 0u) goto L_80196384;
            c.A0 = (uint)(1u);
            c.A0 = (uint)(c.S0);
            c.A1 = (uint)(20u);
            c.RA = (uint)(0x8019637cu);
            func_801739A0(c, m);
            c.V0 = (uint)(5u);
            goto L_80196480;
        // func_801788B4 gets 1 and 39. A nonzero result writes 209 to offset 38, zeroes the step
        // and leaves without the common tail; otherwise func_801739A0 gets 18 and the step
        // advances by one.
        L_80196384:
            c.A0 = (uint)(1u);
            c.A1 = (uint)(39u);
            c.RA = (uint)(0x80196390u);
            func_801788B4(c, m);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(209u);
                goto L_801964a0;
            }
            c.V0 = (uint)(209u);
            c.A0 = (uint)(c.S0);
            c.A1 = (uint)(18u);
            c.RA = (uint)(0x801963a4u);
            func_801739A0(c, m);
            c.V0 = (uint)mem.ReadU16((c.S0 + 44u));
            c.V0 = (uint)(c.V0 + 1u);
            goto L_80196480;
        // Case: offset 20 gets 1 when the global halfword is zero and 0 otherwise. Nothing more
        // happens until the halfword at offset 80 equals 11.
        L_801963b0:
            c.V0 = (uint)(2147942400u);
            c.V0 = mem.ReadU16((c.V0 + 13292u));
            c.V1 = mem.ReadU16((c.S0 + 80u));
            c.V0 = (uint)((c.V0 < 1u) ? 1 : 0);
            mem.WriteU16((c.S0 + 20u), (ushort)(c.V0));
            c.V0 = (uint)(11u);
            if (c.V1 != c.V0) goto L_80196440;
            // Calls the function pointer read into V0, with a shared word as A0; the dispatcher
            // resolves the address.
            c.A0 = (uint)(2148990976u);
            c.A0 = mem.ReadU32((c.A0 + 11248u));
            c.V0 = (uint)(2147745792u);
            c.V0 = mem.ReadU32((c.V0 - 14372u));
            c.RA = (uint)(0x801963ecu);
            Dispatcher.Call(c, m, c.V0);
            // The byte counter for the entry selected by offset 48 is decremented in place; a byte
            // of 0 wraps to 255 when written back.
            c.V0 = (uint)mem.ReadU16((c.S0 + 48u));
            c.V0 = (uint)(c.V0 << 2);
            c.At = (uint)(2148990976u);
            c.At += (uint)(c.V0);
            c.V1 = (uint)((int)(short)(mem.ReadU16((c.At + 9412u))));
            c.At = (uint)(2148073472u);
            c.At += (uint)(c.V1);
            c.V0 = mem.ReadU8((c.At + 31114u));
            c.A0 = (uint)(c.S0);
            c.V0 = (uint)(c.V0 - 1u);
            c.At = (uint)(2148073472u);
            c.At += (uint)(c.V1);
            mem.WriteU8((c.At + 31114u), (byte)(c.V0));
            // A second pointer call gets the record, A2 of zero, and A1 built from the entry's
            // second halfword in the upper 16 bits with 55 below; a halfword of 3 gives 0x30037.
            c.V0 = (uint)mem.ReadU16((c.S0 + 48u));
            c.A2 = (uint)(0u);
            c.V0 = (uint)(c.V0 << 2);
            c.At = (uint)(2148990976u);
            c.At += (uint)(c.V0);
            c.A1 = (uint)((int)(short)(mem.ReadU16((c.At + 9414u))));
            c.V0 = (uint)(2147745792u);
            c.V0 = mem.ReadU32((c.V0 - 14348u));
            c.A1 = (uint)(c.A1 << 16);
            c.A1 = (uint)(c.A1 | 55u);
            c.RA = (uint)(0x80196450u);
            Dispatcher.Call(c, m, c.V0);
            c.A0 = (uint)(c.S0);
            c.A1 = (uint)(223u);
            c.A2 = (uint)(2u);
            c.RA = (uint)(0x80196460u);
            // func_80173B20 gets 223 and 2, then the shared advance code runs.
            func_80173B20(c, m);
            goto L_80196478;
        // Case: counts calls in the halfword at offset 140. A signed count below 61 after the
        // increment goes to the tail, so starting from 0 the 61st call writes 209 to offset 38 and
        // zeroes the step.
        L_80196468:
            c.V0 = (uint)mem.ReadU16((c.S0 + 140u));
            c.V0 = (uint)(c.V0 + 1u);
            mem.WriteU16((c.S0 + 140u), (ushort)(c.V0));
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < (int)61u) ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(209u);
                goto L_80196440;
            }
            c.V0 = (uint)(209u);
        L_801964a0:
            mem.WriteU16((c.S0 + 38u), (ushort)(c.V0));
            mem.WriteU16((c.S0 + 44u), (ushort)(0u));
            goto L_801964c0;
        // Case: copies the global halfword into offset 20 unchanged and waits for offset 80 to
        // equal 32. It then calls the pointer with a different shared word and falls into the
        // advance code.
        L_80196498:
            c.V0 = (uint)(2147942400u);
            c.V0 = mem.ReadU16((c.V0 + 13292u));
            c.V1 = mem.ReadU16((c.S0 + 80u));
            mem.WriteU16((c.S0 + 20u), (ushort)(c.V0));
            c.V0 = (uint)(32u);
            if (c.V1 != c.V0) goto L_80196440;
            c.A0 = (uint)(2148990976u);
            c.A0 = mem.ReadU32((c.A0 + 11256u));
            c.V0 = (uint)(2147745792u);
            c.V0 = mem.ReadU32((c.V0 - 14372u));
            c.RA = (uint)(0x801964d0u);
            Dispatcher.Call(c, m, c.V0);
        // Shared advance: clear the counter at 140 so the counting case starts from zero, and add
        // one to the step.
        L_80196478:
            c.V0 = (uint)mem.ReadU16((c.S0 + 44u));
            mem.WriteU16((c.S0 + 140u), (ushort)(0u));
            c.V0 = (uint)(c.V0 + 1u);
        // Every step change except the 209 reset is stored here, before the common tail runs.
        L_80196480:
            mem.WriteU16((c.S0 + 44u), (ushort)(c.V0));
        // Common tail: TT_005_CheckForValidAbility on the record, then func_80178668 with A1 zero
        // and A2 pointing into the shared data area.
        L_80196440:
            c.A0 = (uint)(c.S0);
            c.RA = (uint)(0x801964e8u);
            TT_005_CheckForValidAbility(c, m);
            c.A0 = (uint)(c.S0);
            c.A2 = (uint)(2148990976u);
            c.A2 = (uint)(c.A2 + 11060u);
            c.A1 = (uint)(0u);
            c.RA = (uint)(0x801964fcu);
            func_80178668(c, m);
        // Restore RA and S0 from the frame and release the 40 bytes.
        L_801964c0:
            c.RA = mem.ReadU32((c.SP + 36u));
            c.S0 = mem.ReadU32((c.SP + 32u));
            c.SP = (uint)(c.SP + 0x28u);
        }
    }

}
