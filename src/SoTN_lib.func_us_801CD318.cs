/*
 * Advances one entity by a single update. It works on the CpuContext registers and on PSMemory,
 * and the entity record's address arrives in A0. Before dispatch, flags in the byte at +72 can
 * force the step at +44 to 3 or 4 and play a positional sound; when the step is forced to 3, the
 * interrupted step is saved in +46. The step then selects a code address from a 4-byte jump table
 * in memory. Most branches of the first group end in a shared tail that calls a function pointer,
 * counts updates in +130 and places the entity on an ellipse around the anchor record whose index
 * is stored at +100. The second group works on the address in S1, changes step through SetStep_lib
 * and ends by copying four table bytes chosen by +86.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_lib
    {
        /// <summary>
        /// S2 holds the entity address for the whole first group. S0, S1, S2 and RA are saved in a
        /// 48-byte stack frame and restored at loc_801CDC80, so SP must stay where it is set below
        /// until that epilogue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801CD318(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 48u;
            mem.WriteU32(c.SP + 40u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 44u, c.RA);
            mem.WriteU32(c.SP + 36u, c.S1);
            mem.WriteU32(c.SP + 32u, c.S0);
            // Bit 16 of the halfword at +48, together with bit 2 of a global word, arms a forced
            // transition. Setting both low bits of +72 and bit 256 of +52 makes the reaction below
            // take its step-4 branch on this same call, as long as the step is still below 4.
            c.V0 = (uint)mem.ReadU16(c.S2 + 48u);
            c.V0 = c.V0 & 16;
            if (c.V0 == 0u) goto loc_801CD4C0;
            c.V0 = (uint)2149056512u;
            c.V0 = mem.ReadU32(c.V0 + 6860u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u) goto loc_801CD4C0;
            c.V0 = mem.ReadU8(c.S2 + 72u);
            c.V1 = mem.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 | 3u;
            c.V1 = c.V1 | 256u;
            mem.WriteU8(c.S2 + 72u, (byte)c.V0);
            mem.WriteU32(c.S2 + 52u, c.V1);
            loc_801CD4C0:
            c.V0 = (uint)mem.ReadU8(c.S2 + 72u);
            c.V0 = c.V0 & 3;
            if (c.V0 == 0u) goto loc_801CD540;
            c.V1 = (uint)mem.ReadU16(c.S2 + 44u);
            c.V0 = (c.V1 < 4u) ? 1u : 0u;
            if (c.V0 != 0u) goto loc_801CD4E8;
            c.V0 = (c.V1 < 33u) ? 1u : 0u;
            goto loc_801CD4F4;
            loc_801CD4E8:
            c.V0 = (c.V1 < 33u) ? 1u : 0u;
            // Bit 256 of +52 chooses the step-4 branch; without it the step-3 branch runs. The
            // step-4 branch clears the counters at +60, +144 and +130 and resets the scale base
            // +150 to 256, so the counter and angles start from zero.
            c.V0 = (uint)mem.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0u) goto loc_801CD518;
            c.V0 = 3u;
            c.A0 = 1851u;
            c.RA = 2149372856u;
            PlaySfxPositional_lib(c, m);
            c.V1 = (uint)mem.ReadU8(c.S2 + 24u);
            c.V0 = 256u;
            mem.WriteU16(c.S2 + 150u, (ushort)c.V0);
            c.V0 = 4u;
            mem.WriteU16(c.S2 + 60u, (ushort)0);
            mem.WriteU16(c.S2 + 144u, (ushort)0);
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 130u, (ushort)0);
            c.V1 = c.V1 | 16u;
            mem.WriteU8(c.S2 + 24u, (byte)c.V1);
            goto loc_801CD540;
            loc_801CD518:
            c.V0 = 3u;
            // A step that is already 3 is left alone. Otherwise the saved step in +46 would be
            // overwritten with 3, and the restore at loc_801CD814 would keep the entity in step 3.
            if (c.V1 == c.V0) goto loc_801CD540;
            c.A0 = 1850u;
            c.RA = 2149372916u;
            PlaySfxPositional_lib(c, m);
            c.V1 = (uint)mem.ReadU16(c.S2 + 44u);
            c.V0 = 3u;
            mem.WriteU16(c.S2 + 144u, (ushort)0);
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            // The step that was interrupted is kept in +46. The loc_801CD814 branch copies it back
            // into +44 once +144 reaches 4096; +144 is zeroed here, so that takes 32 updates of
            // 128 each.
            mem.WriteU16(c.S2 + 46u, (ushort)c.V1);
            loc_801CD540:
            c.V1 = (uint)mem.ReadU16(c.S2 + 44u);
            // Steps of 33 or more have no table slot and go straight to the shared tail at
            // loc_801CDA30.
            c.V0 = (c.V1 < 33u) ? 1u : 0u;
            loc_801CD4F4:
            if (c.V0 != 0u) goto loc_801CD560;
            c.V0 = c.V1 << 2;
            goto loc_801CDA30;
            loc_801CD560:
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 9276);
            switch (c.V0)
            {
                case 2149372980u: goto loc_801CD5C8;
                case 2149373304u: goto loc_801CD660;
                case 2149373320u: goto loc_801CD67C;
                case 2149373468u: goto loc_801CD778;
                case 2149373684u: goto loc_801CD814;
                case 2149373812u: goto loc_801CD91C;
                case 2149374164u: goto loc_801CDA30;
                case 2149375036u: goto loc_801CDF6C;
                case 2149375088u: goto loc_801CDF88;
                case 2149375132u: goto loc_801CDF9C;
                case 2149375168u: goto loc_801CDFC0;
                case 2149375228u: goto loc_801CE028;
                case 2149375404u: goto loc_801CE0E8;
                case 2149375588u: goto loc_801CE0C0;
            }
            // An address that is not listed in the switch is handed to Dispatcher.Call, and this
            // method returns right after that call.
            Dispatcher.Call(c, m, c.V0);
            return;
            loc_801CD5C8:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2240u;
            c.RA = 2149372996u;
            InitializeEntity_lib(c, m);
            c.V0 = (uint)mem.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) goto loc_801CD60C;
            c.V0 = (uint)2149056512u;
            c.V0 = c.V0 + 11064u;
            mem.WriteU32(c.S2 + 76u, c.V0);
            goto loc_801CD620;
            loc_801CD60C:
            c.V0 = (uint)2149056512u;
            c.V0 = c.V0 + 10992u;
            mem.WriteU32(c.S2 + 76u, c.V0);
            loc_801CD620:
            c.A0 = 1u;
            c.V0 = (uint)2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149373064u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295u;
            mem.WriteU32(c.S2 + 100u, c.V0);
            if (c.V0 == c.V1) goto loc_801CDA2C;
            c.V1 = (uint)mem.ReadU32(c.S2 + 100u);
            c.A0 = (uint)mem.ReadU16(c.S2 + 2u);
            c.V0 = 3u;
            mem.WriteU8(c.S2 + 25u, (byte)c.V0);
            c.V0 = 256u;
            mem.WriteU16(c.S2 + 28u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 26u, (ushort)c.V0);
            // These shifts and adds compute index × 52: 2×, plus one gives 3×, ×4 gives 12×, plus
            // one gives 13×, and ×4 gives 52×. So index 2 addresses the record 104 bytes past the
            // base. The same arithmetic in the shared tail finds this record again on every
            // update.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = (uint)mem.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 52u, c.V0);
            // The anchor record takes the entity's current halfwords at +2 and +6 into its offsets
            // 8 and 10, and the value 10 into offset 50. Later placement adds the ellipse offset
            // to offsets 8 and 10.
            mem.WriteU16(c.A1 + 8, (ushort)c.A0);
            c.V0 = (uint)mem.ReadU16(c.S2 + 6u);
            c.V1 = 10u;
            mem.WriteU16(c.A1 + 50, (ushort)c.V1);
            mem.WriteU16(c.A1 + 10, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.S2 + 48u);
            // When +48 is zero, the radii +132 and +136 are 14336 and 8192, and both the angle
            // speed +146 and its floor +148 are 8. Otherwise the radii are 16384 and 6144, the
            // speed is -10 and the floor is 10; V1 still holds 10 from the anchor setup.
            if (c.V0 != 0u) goto loc_801CD8B0;
            c.V0 = 16384u;
            c.V0 = 14336u;
            mem.WriteU32(c.S2 + 132u, c.V0);
            c.V0 = 8192u;
            mem.WriteU32(c.S2 + 136u, c.V0);
            c.V0 = 8u;
            mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 148u, (ushort)c.V0);
            goto loc_801CD908;
            loc_801CD8B0:
            c.V0 = 16384u;
            mem.WriteU32(c.S2 + 132u, c.V0);
            c.V0 = 6144u;
            mem.WriteU32(c.S2 + 136u, c.V0);
            c.V0 = 4294967286u;
            mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 148u, (ushort)c.V1);
            loc_801CD908:
            c.V0 = (uint)mem.ReadU16(c.S2 + 48u);
            c.V0 = c.V0 & 16;
            c.V1 = 32u;
            if (c.V0 == 0u) goto loc_801CDA30;
            c.V0 = (uint)mem.ReadU32(c.S2 + 52u);
            mem.WriteU32(c.S2 + 132u, 0u);
            mem.WriteU16(c.S2 + 60u, (ushort)0);
            mem.WriteU16(c.S2 + 86u, (ushort)0);
            mem.WriteU16(c.S2 + 44u, (ushort)c.V1);
            c.V0 = c.V0 | 8192u;
            mem.WriteU32(c.S2 + 52u, c.V0);
            goto loc_801CDA30;
            loc_801CD660:
            c.A0 = 0u;
            c.RA = 2149373312u;
            func_us_801BB8DC(c, m);
            c.A0 = 0u;
            goto loc_801CDA38;
            loc_801CD67C:
            c.V0 = (uint)mem.ReadU16(c.S2 + 124u);
            c.A0 = (uint)mem.ReadU16(c.S2 + 146u);
            c.V1 = (uint)mem.ReadU16(c.S2 + 126u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + 64u;
            mem.WriteU16(c.S2 + 124u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 126u, (ushort)c.V1);
            // When bit 128 of a global halfword is set, the step advances by one, the phase +128
            // used by the next branch restarts at 0, and the speed doubles; for example, 8 becomes
            // 16.
            c.V0 = (uint)2148073472u;
            c.V0 = mem.ReadU16(c.V0 + 29844);
            c.V0 = c.V0 & 128;
            if (c.V0 == 0u) goto loc_801CD750;
            c.V0 = (uint)mem.ReadU16(c.S2 + 44u);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 146u);
            mem.WriteU16(c.S2 + 128u, (ushort)0);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 << 1;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 146u, (ushort)c.V1);
            loc_801CD750:
            c.A1 = (uint)(short)mem.ReadU16(c.S2 + 146u);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 148u);
            c.V0 = c.A1;
            if ((int)c.A1 >= 0) goto loc_801CD768;
            c.V0 = 0u - c.V0;
            loc_801CD768:
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            c.A0 = c.A1;
            if (c.V1 == 0u) goto loc_801CDA30;
            c.V0 = c.A0 - 1u;
            if ((int)c.A1 <= 0) goto loc_801CD79C;
            mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
            goto loc_801CDA30;
            loc_801CD79C:
            c.V0 = c.A0 + 1u;
            mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
            goto loc_801CDA30;
            loc_801CD778:
            c.V0 = (uint)mem.ReadU16(c.S2 + 124u);
            c.V1 = (uint)mem.ReadU16(c.S2 + 146u);
            c.S0 = (uint)(short)mem.ReadU16(c.S2 + 128u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S2 + 124u, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.S2 + 126u);
            c.V1 = (uint)mem.ReadU16(c.S2 + 128u);
            c.V0 = c.V0 + 64u;
            mem.WriteU16(c.S2 + 126u, (ushort)c.V0);
            // Below phase 4096, both radii grow by the sine of the old phase shifted right by 4;
            // from 4096 on they shrink by that sine shifted right by 5. A0 is reloaded from S0
            // before each rsin call.
            c.V0 = ((int)c.S0 < 4096) ? 1u : 0u;
            if (c.V0 == 0u) goto loc_801CD7E8;
            c.A0 = c.S0;
            c.V0 = c.V1 + 32u;
            mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.RA = 2149373528u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V1 = (uint)mem.ReadU32(c.S2 + 132u);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S2 + 132u, c.V0);
            c.RA = 2149373552u;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)mem.ReadU32(c.S2 + 136u);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S2 + 136u, c.V0);
            goto loc_801CD808;
            loc_801CD7E8:
            c.A0 = c.S0;
            c.V0 = c.V1 + 64u;
            mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.RA = 2149373584u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V1 = (uint)mem.ReadU32(c.S2 + 132u);
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V1 = c.V1 - c.V0;
            mem.WriteU32(c.S2 + 132u, c.V1);
            c.RA = 2149373608u;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)mem.ReadU32(c.S2 + 136u);
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V1 = c.V1 - c.V0;
            mem.WriteU32(c.S2 + 136u, c.V1);
            loc_801CD808:
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 128u);
            c.V0 = 8192u;
            c.A0 = 0u;
            // When the phase lands exactly on 8192, the step goes back by one and the speed is
            // halved toward zero. Adding the sign bit before the arithmetic shift turns -15 into
            // -7 rather than -8, and 15 into 7.
            if (c.V1 != c.V0) goto loc_801CDA38;
            c.V0 = (uint)mem.ReadU16(c.S2 + 44u);
            c.V1 = (uint)mem.ReadU16(c.S2 + 146u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V1 << 16;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
            goto loc_801CDA38;
            loc_801CD814:
            c.S0 = (uint)mem.ReadU16(c.S2 + 144u);
            c.S0 = c.S0 & 2047;
            c.A0 = c.S0;
            c.RA = 2149373704u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 + 256u;
            mem.WriteU16(c.S2 + 28u, (ushort)c.V0);
            c.RA = 2149373724u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 6);
            c.A0 = 256u;
            c.A0 = c.A0 - c.V0;
            c.V1 = (uint)mem.ReadU16(c.S2 + 144u);
            c.V0 = 4096u;
            mem.WriteU16(c.S2 + 26u, (ushort)c.A0);
            c.V1 = c.V1 + 128u;
            mem.WriteU16(c.S2 + 144u, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.A0 = 0u;
            // When +144 reaches 4096, both scales return to 256 and the step saved in +46 is
            // restored. The speed is also reversed and doubled; for example, 8 becomes -16.
            if (c.V1 != c.V0) goto loc_801CDA38;
            c.V0 = (uint)mem.ReadU16(c.S2 + 46u);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 146u);
            c.A0 = 256u;
            mem.WriteU16(c.S2 + 28u, (ushort)c.A0);
            mem.WriteU16(c.S2 + 26u, (ushort)c.A0);
            c.V1 = 0u - c.V1;
            c.V1 = c.V1 << 1;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 146u, (ushort)c.V1);
            goto loc_801CDA30;
            loc_801CD91C:
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 130u);
            c.V0 = 32u;
            if (c.V1 != c.V0) goto loc_801CD934;
            c.A0 = 1650u;
            c.RA = 2149373836u;
            PlaySfxPositional_lib(c, m);
            loc_801CD934:
            c.S0 = (uint)mem.ReadU16(c.S2 + 144u);
            c.S0 = c.S0 & 2047;
            c.A0 = c.S0;
            c.RA = 2149373856u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V1 = (uint)mem.ReadU16(c.S2 + 150u);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S2 + 28u, (ushort)c.V1);
            c.RA = 2149373880u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 6);
            c.V1 = (uint)mem.ReadU16(c.S2 + 150u);
            c.A0 = (uint)mem.ReadU32(c.S2 + 12u);
            c.V1 = c.V1 - c.V0;
            mem.WriteU16(c.S2 + 26u, (ushort)c.V1);
            // The 32-bit value at +4 moves by the velocity at +12, which grows by 1024 per update,
            // so the movement accelerates. The halfword at +6, read later, shares bytes 6 and 7
            // with that word.
            c.V1 = (uint)mem.ReadU32(c.S2 + 4u);
            c.V0 = (uint)mem.ReadU16(c.S2 + 144u);
            c.V1 = c.V1 + c.A0;
            mem.WriteU32(c.S2 + 4u, c.V1);
            c.V1 = (uint)mem.ReadU32(c.S2 + 12u);
            c.V0 = c.V0 + 128u;
            mem.WriteU16(c.S2 + 144u, (ushort)c.V0);
            // The base +150 drops by 1 per update but never goes below 96; starting from 256, it
            // reaches 96 after 160 updates.
            c.V0 = (uint)mem.ReadU16(c.S2 + 150u);
            c.V1 = c.V1 + 1024u;
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S2 + 150u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 96) ? 1u : 0u;
            mem.WriteU32(c.S2 + 12u, c.V1);
            if (c.V0 == 0u) goto loc_801CDA20;
            c.V0 = 96u;
            mem.WriteU16(c.S2 + 150u, (ushort)c.V0);
            loc_801CDA20:
            c.V0 = (uint)mem.ReadU16(c.S2 + 130u);
            c.V0 = c.V0 & 1u;
            c.A0 = 224u;
            if (c.V0 != 0u) goto loc_801CDAB4;
            c.V0 = (uint)2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14388u);
            c.A1 = 256u;
            c.RA = 2149374012u;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = c.V0;
            if (c.S0 == 0u) goto loc_801CDAB4;
            c.A0 = c.S0;
            c.RA = 2149374032u;
            // The new record goes through DestroyEntity_lib before its fields are set. It then
            // gets +38 = 2, a global word at +40, +48 = 0, the byte 16 at +24 and a +36 two above
            // this entity's. Its position is scattered around this entity, because (rand & 31) -
            // 16 spans -16 to 15 on each axis.
            DestroyEntity_lib(c, m);
            c.V0 = 2u;
            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = (uint)2149056512u;
            c.V0 = mem.ReadU32(c.V0 + 1740u);
            mem.WriteU16(c.S0 + 48u, (ushort)0);
            mem.WriteU32(c.S0 + 40u, c.V0);
            c.V0 = (uint)mem.ReadU16(c.S2 + 36u);
            c.V0 = c.V0 + 2u;
            mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.RA = 2149374076u;
            SoTN_main.rand(c, m);
            c.V1 = (uint)mem.ReadU16(c.S2 + 2u);
            c.V0 = c.V0 & 31u;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 - 16u;
            mem.WriteU16(c.S0 + 2u, (ushort)c.V1);
            c.RA = 2149374100u;
            SoTN_main.rand(c, m);
            c.A0 = 16u;
            c.V1 = (uint)mem.ReadU16(c.S2 + 6u);
            c.V0 = c.V0 & 31u;
            mem.WriteU8(c.S0 + 24u, (byte)c.A0);
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 - 16u;
            mem.WriteU16(c.S0 + 6u, (ushort)c.V1);
            loc_801CDAB4:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
            c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
            c.A0 = 0u;
            if (c.V0 != 0u) goto loc_801CDA38;
            loc_801CDA2C:
            c.A0 = c.S2;
            c.RA = 2149374156u;
            DestroyEntity_lib(c, m);
            goto loc_801CDC80;
            loc_801CDA30:
            c.A0 = 0u;
            loc_801CDA38:
            c.V0 = (uint)2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14396u);
            c.A1 = 0u;
            c.RA = 2149374188u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)mem.ReadU16(c.S2 + 130u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 130u, (ushort)c.V0);
            // On every eighth update, when the incremented counter's low three bits are zero,
            // func_us_801CCED0 is called. It gets A0 = 1 if +48 is nonzero and 0 otherwise.
            c.V0 = c.V0 & 7;
            if (c.V0 != 0u) goto loc_801CDB28;
            c.V0 = (uint)mem.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) goto loc_801CDB00;
            c.A0 = 1u;
            goto loc_801CDB04;
            loc_801CDB00:
            c.A0 = 1u;
            c.A0 = 0u;
            loc_801CDB04:
            c.RA = 2149374244u;
            func_us_801CCED0(c, m);
            loc_801CDB28:
            c.V1 = (uint)mem.ReadU16(c.S2 + 44u);
            c.V0 = 4u;
            if (c.V1 == c.V0) goto loc_801CDC80;
            // Places the entity around its anchor. x = anchor offset 8 + (((rcos(+124) × +132) >>
            // 8 << 4) >> 16), and y = anchor offset 10 + ((-((rsin(+124) × +136) >> 8 << 4) -
            // (rsin(+126) << 5)) >> 16). Only the low 32 bits (LO) of each product are used.
            c.S0 = (uint)(short)mem.ReadU16(c.S2 + 124u);
            c.A0 = c.S0;
            c.RA = 2149374272u;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)mem.ReadU32(c.S2 + 132u);
            // For example, if rcos returns 4096 and +132 is 16384, the product is 67108864; >> 8
            // gives 262144, << 4 gives 4194304, and the final >> 16 yields an x offset of 64.
            long var_v0v1 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)(int)var_v0v1;
            c.HI = (uint)(var_v0v1 >> 32);
            c.A0 = c.S0;
            c.S1 = c.LO;
            c.S1 = (uint)((int)c.S1 >> 8);
            c.S1 = c.S1 << 4;
            c.RA = 2149374304u;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)mem.ReadU32(c.S2 + 136u);
            long var_v0v1_2 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)(int)var_v0v1_2;
            c.HI = (uint)(var_v0v1_2 >> 32);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 126u);
            c.S0 = c.LO;
            c.S0 = (uint)((int)c.S0 >> 8);
            c.S0 = 0u - c.S0;
            c.S0 = c.S0 << 4;
            c.RA = 2149374340u;
            SoTN_main.rsin(c, m);
            // For example, a sine of 4096 here gives 4096 << 5 = 131072, which removes 2 from the
            // y offset after the final >> 16.
            c.V0 = c.V0 << 5;
            c.V1 = (uint)mem.ReadU32(c.S2 + 100u);
            c.S0 = c.S0 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = (uint)mem.ReadU16(c.A1 + 8);
            // The offsets are taken from the upper 16 bits with arithmetic shifts, so negative
            // offsets keep their sign.
            c.S1 = (uint)((int)c.S1 >> 16);
            c.V0 = c.V0 + c.S1;
            mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.A1 + 10);
            c.S0 = (uint)((int)c.S0 >> 16);
            c.V0 = c.V0 + c.S0;
            mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
            loc_801CDC80:
            c.RA = (uint)mem.ReadU32(c.SP + 44u);
            c.S2 = (uint)mem.ReadU32(c.SP + 40u);
            c.S1 = (uint)mem.ReadU32(c.SP + 36u);
            c.S0 = (uint)mem.ReadU32(c.SP + 32u);
            c.SP = c.SP + 48u;
            return;
            loc_801CDF6C:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2252u;
            c.RA = 2149375052u;
            InitializeEntity_lib(c, m);
            c.V0 = (uint)mem.ReadU16(c.S1 + 48u);
            if (c.V0 == 0u) goto loc_801CDFAC;
            c.V0 = 9u;
            mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
            goto loc_801CE0C0;
            loc_801CDFAC:
            c.V0 = 1u;
            mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
            goto loc_801CE0C0;
            loc_801CDF88:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11136u;
            c.RA = 2149375104u;
            UnkCollisionFunc3_lib(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto loc_801CE0C0;
            c.A0 = 2u;
            c.RA = 2149375124u;
            SetStep_lib(c, m);
            goto loc_801CE0C0;
            loc_801CDF9C:
            c.RA = 2149375140u;
            GetDistanceToPlayerX_lib(c, m);
            c.V0 = ((int)c.V0 < 80) ? 1u : 0u;
            if (c.V0 == 0u) goto loc_801CE0C0;
            c.A0 = 3u;
            c.RA = 2149375160u;
            SetStep_lib(c, m);
            goto loc_801CE0C0;
            loc_801CDFC0:
            c.V0 = (uint)mem.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 << 2;
            c.At = (uint)2149056512u;
            c.At = c.At + c.V0;
            c.A0 = (uint)mem.ReadU32(c.At + 11228);
            c.A1 = c.S1;
            c.RA = 2149375200u;
            AnimateEntity_lib(c, m);
            if (c.V0 != 0u) goto loc_801CE0C0;
            c.V0 = 64u;
            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.A0 = 4u;
            c.RA = 2149375220u;
            SetStep_lib(c, m);
            goto loc_801CE0C0;
            loc_801CE028:
            c.V0 = (uint)mem.ReadU16(c.S1 + 46u);
            if (c.V0 != 0u) goto loc_801CE0A4;
            c.V0 = (uint)mem.ReadU16(c.S1 + 48u);
            if (c.V0 == 0u) goto loc_801CE0CC;
            c.V0 = (uint)mem.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto loc_801CE0A4;
            c.A0 = 59u;
            c.A1 = c.S1;
            c.V0 = (uint)mem.ReadU16(c.S1 + 46u);
            c.A2 = c.S1 + 188u;
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            c.RA = 2149375312u;
            CreateEntityFromEntity_lib(c, m);
            c.RA = 2149375320u;
            Dispatcher.Call(c, m, 2149329316u);
            c.V0 = c.V0 & 1u;
            mem.WriteU16(c.S1 + 208u, (ushort)c.V0);
            c.V0 = 158u;
            mem.WriteU16(c.S1 + 58u, (ushort)c.V0);
            c.V0 = 1u;
            mem.WriteU8(c.S1 + 134u, (byte)c.V0);
            goto loc_801CE0A4;
            loc_801CE0CC:
            c.V0 = (uint)mem.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            loc_801CE0A4:
            c.V0 = (uint)mem.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 << 2;
            c.At = (uint)2149056512u;
            c.At = c.At + c.V0;
            c.A0 = (uint)mem.ReadU32(c.At + 11236);
            c.A1 = c.S1;
            c.RA = 2149375396u;
            AnimateEntity_lib(c, m);
            goto loc_801CE0C0;
            loc_801CE0E8:
            c.V0 = (uint)mem.ReadU16(c.S1 + 46u);
            if (c.V0 != 0u) goto loc_801CE0FC;
            c.V0 = 128u;
            c.A0 = (uint)mem.ReadU16(c.S1 + 46u);
            mem.WriteU8(c.S1 + 108u, (byte)c.V0);
            c.V0 = (uint)mem.ReadU32(c.S1 + 240u);
            c.V1 = (uint)mem.ReadU8(c.S1 + 25u);
            mem.WriteU16(c.S1 + 60u, (ushort)0);
            c.A0 = c.A0 + 1u;
            c.V0 = c.V0 | 256u;
            c.V1 = c.V1 | 8u;
            mem.WriteU32(c.S1 + 240u, c.V0);
            mem.WriteU8(c.S1 + 25u, (byte)c.V1);
            mem.WriteU16(c.S1 + 46u, (ushort)c.A0);
            loc_801CE0FC:
            c.V0 = (uint)mem.ReadU8(c.S1 + 108u);
            c.V0 = c.V0 - 1u;
            mem.WriteU8(c.S1 + 108u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u) goto loc_801CE0C0;
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149375508u;
            AllocEntity_lib(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) goto loc_801CE1B0;
            c.A0 = 2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149375532u;
            CreateEntityFromEntity_lib(c, m);
            c.V0 = (uint)mem.ReadU16(c.S0 + 6u);
            c.V1 = 2u;
            mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
            c.V0 = c.V0 - 12u;
            mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
            goto loc_801CE1E8;
            loc_801CE1B0:
            c.A0 = 2u;
            loc_801CE1E8:
            c.V0 = (uint)2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1681u;
            c.RA = 2149375572u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 2149375580u;
            DestroyEntity_lib(c, m);
            goto loc_801CE2D8;
            loc_801CE0C0:
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
            c.At = (uint)2149056512u;
            c.At = c.At + c.V0;
            c.V0 = (uint)mem.ReadU8(c.At + 11288);
            c.V1 = (uint)2149056512u;
            c.V1 = c.V1 + 11244u;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = (uint)mem.ReadU8(c.V1);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU8(c.V1);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU8(c.V1);
            mem.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = (uint)mem.ReadU8(c.V1 + 1u);
            mem.WriteU8(c.S1 + 71u, (byte)c.V0);
            loc_801CE2D8:
            c.RA = (uint)mem.ReadU32(c.SP + 24u);
            c.S1 = (uint)mem.ReadU32(c.SP + 20u);
            c.S0 = (uint)mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
