using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_dra
    {
#if false // Left out of the build (see README): needs func_8010A234, which nothing defines
        /// <summary>
        /// Per-call update that changes the guest memory behind m and the registers in c. The frame
        /// is 72 bytes. SP+32..68 hold the saved RA, FP and S0-S7. SP+16..28 receive the four words
        /// HandleDamage fills through A0 = SP+16. Offsets written as +N are from 2147942400 unless
        /// another base is named.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityAlucard_Impl(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException for any other IMemory implementation.
            var ps = (PSMemory)m;
            // The epilogue at block_116 reverses these saves and adds the 72 back; any new exit
            // path has to pass through it.
            c.SP = c.SP - 72;
            // The timer at 2148204544-12732 counts down by one per call and stops at zero.
            c.V0 = 2148204544;
            c.V0 = ps.ReadU32(c.V0 - 12732);
            // A0 = 2147942400+13272 is stored at 2147942400-15432 before any branch. It is the
            // entity pointer later passed to CreateEntFactoryFromEntity_dra, and its byte +73
            // gates speed scaling.
            c.A0 = 2147942400;
            c.A0 = c.A0 + 13272;
            ps.WriteU32(c.SP + 68, c.RA);
            ps.WriteU32(c.SP + 64, c.FP);
            ps.WriteU32(c.SP + 60, c.S7);
            ps.WriteU32(c.SP + 56, c.S6);
            ps.WriteU32(c.SP + 52, c.S5);
            ps.WriteU32(c.SP + 48, c.S4);
            ps.WriteU32(c.SP + 44, c.S3);
            ps.WriteU32(c.SP + 40, c.S2);
            ps.WriteU32(c.SP + 36, c.S1);
            ps.WriteU32(c.SP + 32, c.S0);
            c.At = 2147942400;
            ps.WriteU32(c.At - 15432, c.A0);
            if (c.V0 == 0)
            {
                goto skip_0;
            }
            c.V0 = c.V0 - 1;
            c.At = 2148204544;
            ps.WriteU32(c.At - 12732, c.V0);
            skip_0:
            c.V0 = 2148073472;
            c.V0 = ps.ReadU32(c.V0 + 29692);
            if (c.V0 == 0)
            {
                // FP starts at 0 on every path through the top of the method.
                c.FP = 0;
            }
            else
            {
                c.FP = 0;
                c.V0 = 2148728832;
                c.V0 = ps.ReadU32(c.V0 + 32696);
                if (c.V0 != 0)
                {
                    c.S6 = 0;
                    goto skip_1;
                }
                c.S6 = 0;
                c.A1 = 120;
                c.A2 = 0;
                c.RA = 2148574788;
                // A0 still holds the entity pointer set at the top; nothing in between reloads it.
                CreateEntFactoryFromEntity_dra(c, m);
            }
            c.S6 = 0;
            skip_1:
            c.V0 = 2148073472;
            c.V0 = ps.ReadU32(c.V0 + 29692);
            // Per-call resets: +12140, byte +13297, +12088 and +12176.
            c.At = 2147942400;
            ps.WriteU16(c.At + 12140, (ushort)(0));
            c.At = 2147942400;
            ps.WriteU8(c.At + 13297, (byte)(0));
            c.At = 2147942400;
            ps.WriteU32(c.At + 12088, 0);
            c.At = 2147942400;
            ps.WriteU16(c.At + 12176, (ushort)(0));
            c.At = 2148728832;
            ps.WriteU32(c.At + 32696, c.V0);
            // S7 and S6 are 0 unless the +12160 == 1 path or the damage path loads them.
            c.S7 = 0;
            c.RA = 2148574848;
            // func_80110394's result is kept in +12178.
            func_80110394(c, m);
            c.At = 2147942400;
            ps.WriteU16(c.At + 12178, (ushort)(c.V0));
            // Gate on bit 262144 of the flag word +12076. That word is rebuilt near the end of
            // each call, so this test sees the previous call's flags. When the bit is set,
            // teleport, the pending add, level-up, status timers, pad reading, damage and shape
            // changes are all skipped; only the step handler and what follows run.
            c.V0 = 2147942400;
            c.V0 = ps.ReadU32(c.V0 + 12076);
            c.V1 = 262144;
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0)
            {
                c.RA = 2148574888;
                // A nonzero GetTeleportToOtherCastle_dra result is passed on as the argument of
                // func_8010E42C.
                GetTeleportToOtherCastle_dra(c, m);
                c.S0 = c.V0;
                if (c.S0 != 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2148574908;
                    func_8010E42C(c, m);
                }
                c.V1 = 2147942400;
                // Step 18 skips the same block as the flag gate above.
                c.V1 = ps.ReadU16(c.V1 + 13316);
                c.V0 = 18;
                if (c.V1 != c.V0)
                {
                    c.A0 = 0;
                    c.RA = 2148574936;
                    func_8010A234(c, m);
                    c.RA = 2148574944;
                    func_8010A3F0(c, m);
                    c.RA = 2148574952;
                    func_80109990(c, m);
                    c.V0 = 2147942400;
                    // Pending add: +12150 selects the kind (1 or 2), and +12152 is the amount
                    // added to the word at 2148073472+31648. +12150 is zeroed afterwards.
                    c.V0 = ps.ReadU16(c.V0 + 12150);
                    if (c.V0 != 0)
                    {
                        c.A0 = 2148073472;
                        c.A0 = c.A0 + 31648;
                        c.V0 = 2147942400;
                        c.V0 = ps.ReadU16(c.V0 + 12152);
                        c.V1 = ps.ReadU32(c.A0);
                        c.V0 = c.V0 + c.V1;
                        ps.WriteU32(c.A0, c.V0);
                        c.RA = 2148575008;
                        func_800FE8F0(c, m);
                        c.A0 = 2147942400;
                        c.A0 = ps.ReadU16(c.A0 + 12152);
                        c.A1 = 1;
                        c.RA = 2148575024;
                        // CreateHPNumMove shows the amount with 1 as its second argument.
                        CreateHPNumMove(c, m);
                        c.V1 = 2147942400;
                        c.V1 = ps.ReadU16(c.V1 + 12150);
                        // Kind 1 plays sound 1678 and, unless flag 128 is set, spawns factories
                        // 4718592|44 and 4456448|44.
                        c.V0 = 1;
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 2;
                        }
                        else
                        {
                            c.V0 = 2;
                            c.A0 = 1678;
                            c.RA = 2148575052;
                            PlaySfx(c, m);    // PlaySfx
                            c.V0 = 2147942400;
                            c.V0 = ps.ReadU32(c.V0 + 12076);
                            c.V0 = c.V0 & 128;
                            if (c.V0 != 0)
                            {
                                c.A1 = 4718592;
                            }
                            else
                            {
                                c.A1 = 4718592;
                                c.A1 = c.A1 | 44;
                                c.A0 = 2147942400;
                                c.A0 = ps.ReadU32(c.A0 - 15432);
                                c.A2 = 0;
                                c.RA = 2148575096;
                                CreateEntFactoryFromEntity_dra(c, m);
                                c.A1 = 4456448;
                                c.A1 = c.A1 | 44;
                                c.A0 = 2147942400;
                                c.A0 = ps.ReadU32(c.A0 - 15432);
                                c.A2 = 0;
                                c.RA = 2148575120;
                                CreateEntFactoryFromEntity_dra(c, m);
                            }
                            // +12150 is read again, so a value changed to 2 by the calls above
                            // also runs the kind-2 spawn.
                            c.V1 = 2147942400;
                            c.V1 = ps.ReadU16(c.V1 + 12150);
                            c.V0 = 2;
                        }
                        // Kind 2 spawns factory 4718592|44 only, and only while flag 128 is clear.
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 2147942400;
                            c.V0 = ps.ReadU32(c.V0 + 12076);
                            c.V0 = c.V0 & 128;
                            if (c.V0 != 0)
                            {
                                c.A1 = 4718592;
                            }
                            else
                            {
                                c.A1 = 4718592;
                                c.A0 = 2147942400;
                                c.A0 = ps.ReadU32(c.A0 - 15432);
                                c.A1 = c.A1 | 44;
                                c.A2 = 0;
                                c.RA = 2148575184;
                                CreateEntFactoryFromEntity_dra(c, m);
                            }
                        }
                        // Signed clamp so the word at +31648 never ends above the one at +31652.
                        // For example, 90 plus 20 with a limit of 100 gives 110, stored back as
                        // 100.
                        c.V1 = 2148073472;
                        c.V1 = ps.ReadU32(c.V1 + 31652);
                        c.V0 = 2148073472;
                        c.V0 = ps.ReadU32(c.V0 + 31648);
                        c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.At = 2148073472;
                            ps.WriteU32(c.At + 31648, c.V1);
                        }
                        c.At = 2147942400;
                        ps.WriteU16(c.At + 12150, (ushort)(0));
                    }
                    c.RA = 2148575240;
                    // A nonzero level-up result n spawns factory ((n-1)<<16)|25; n = 3 gives
                    // 131097 (0x20019).
                    CheckAndDoLevelUp(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        // S4 = 12 is the value timer cases below write into counters +12040 and
                        // +12062.
                        c.S4 = 12;
                    }
                    else
                    {
                        c.S4 = 12;
                        c.A0 = 2147942400;
                        c.A0 = ps.ReadU32(c.A0 - 15432);
                        c.A1 = c.S0 - 1;
                        c.A1 = c.A1 << 16;
                        c.A1 = c.A1 | 25;
                        c.A2 = 0;
                        c.RA = 2148575280;
                        CreateEntFactoryFromEntity_dra(c, m);
                    }
                    // Status timer loop over 16 signed halfword counters, +12032 through +12062,
                    // walked by S3. S2 is +12076, the flag word. For each nonzero counter, the
                    // table at 2148401152+3656 picks a per-tick case. The counter is then
                    // decremented, and if it has just reached zero the table at +3720 picks an
                    // expiry case. Zero counters only cost the test.
                    c.S0 = 0;
                    c.V0 = 2147942400;
                    c.V0 = c.V0 + 12032;
                    c.S2 = c.V0 + 44;
                    c.S3 = c.V0;
                    do
                    {
                        // Interrupts.Poll runs on every pass, as in every loop in this method.
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)(short)ps.ReadU16(c.S3);
                        if (c.V0 == 0)
                        {
                            // The S0 < 16 tests cannot fail inside the loop; they only guard the
                            // table index.
                            c.V0 = c.S0 < 16 ? 1u : 0u;
                        }
                        else
                        {
                            c.V0 = c.S0 < 16 ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S0 << 2;
                            }
                            else
                            {
                                c.V0 = c.S0 << 2;
                                c.At = 2148401152;
                                c.At = c.At + c.V0;
                                c.V0 = ps.ReadU32(c.At + 3656);
                                // The case list names every label in this method, so a table entry
                                // may land in a later stage (damage outcome or step handler)
                                // instead of a timer case. An address not listed goes to
                                // Dispatcher.Call, and the method returns at once, skipping
                                // everything after it.
                                switch (c.V0)
                                {
                                    case 0x8010A874: goto block_1;
                                    case 0x8010A88C: goto block_2;
                                    case 0x8010A8AC: goto block_3;
                                    case 0x8010A9CC: goto block_4;
                                    case 0x8010A9E0: goto block_5;
                                    case 0x8010A9FC: goto block_6;
                                    case 0x8010AA38: goto block_7;
                                    case 0x8010AA54: goto block_8;
                                    case 0x8010AA70: goto block_9;
                                    case 0x8010AA84: goto block_10;
                                    case 0x8010AABC: goto block_12;
                                    case 0x8010AAC4: goto block_13;
                                    case 0x8010AB10: goto block_14;
                                    case 0x8010AB24: goto block_15;
                                    case 0x8010AB34: goto block_16;
                                    case 0x8010AB3C: goto block_17;
                                    case 0x8010AE90: goto block_23;
                                    case 0x8010AEE0: goto block_24;
                                    case 0x8010AF20: goto block_25;
                                    case 0x8010AF84: goto block_26;
                                    case 0x8010AF90: goto block_27;
                                    case 0x8010AFAC: goto block_28;
                                    case 0x8010B000: goto block_30;
                                    case 0x8010B010: goto block_31;
                                    case 0x8010B03C: goto block_34;
                                    case 0x8010B060: goto block_35;
                                    case 0x8010B3BC: goto block_44;
                                    case 0x8010B3CC: goto block_45;
                                    case 0x8010B3DC: goto block_46;
                                    case 0x8010B3EC: goto block_47;
                                    case 0x8010B3FC: goto block_48;
                                    case 0x8010B40C: goto block_49;
                                    case 0x8010B41C: goto block_50;
                                    case 0x8010B42C: goto block_51;
                                    case 0x8010B43C: goto block_52;
                                    case 0x8010B44C: goto block_53;
                                    case 0x8010B45C: goto block_54;
                                    case 0x8010B46C: goto block_55;
                                    case 0x8010B47C: goto block_56;
                                    case 0x8010B48C: goto block_57;
                                    case 0x8010B4AC: goto block_58;
                                    case 0x8010B4BC: goto block_59;
                                    case 0x8010B4CC: goto block_60;
                                    case 0x8010B4EC: goto block_61;
                                    case 0x8010B4FC: goto block_62;
                                    case 0x8010B50C: goto block_63;
                                    case 0x8010B51C: goto block_64;
                                    case 0x8010B52C: goto block_65;
                                    case 0x8010B53C: goto block_66;
                                    case 0x8010B54C: goto block_67;
                                    case 0x8010B55C: goto block_68;
                                    case 0x8010B56C: goto block_69;
                                    case 0x8010B57C: goto block_70;
                                    case 0x8010B58C: goto block_71;
                                    case 0x8010B59C: goto block_72;
                                    case 0x8010B5AC: goto block_73;
                                    case 0x8010B5BC: goto block_74;
                                    case 0x8010B5CC: goto block_75;
                                    case 0x8010B5E0: goto block_77;
                                    default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                                }
                                // Per-tick cases copy +12128 or +12130 into +13294; block_2 also
                                // reloads counter +12062 with 12.
                                block_1:
                                c.V0 = 2147942400;
                                c.V0 = ps.ReadU16(c.V0 + 12128);
                                c.At = 2147942400;
                                ps.WriteU16(c.At + 13294, (ushort)(c.V0));
                                goto block_6;
                                block_2:
                                c.V0 = 2147942400;
                                c.V0 = ps.ReadU16(c.V0 + 12130);
                                c.At = 2147942400;
                                ps.WriteU16(c.At + 12062, (ushort)(c.S4));
                                c.At = 2147942400;
                                ps.WriteU16(c.At + 13294, (ushort)(c.V0));
                                goto block_6;
                                // The phase is the low 4 bits of 2147745792-14140 times 256, so
                                // rsin is sampled at phase, +512, +1024 and +1536. Each result r
                                // (-4096..4096) maps to (r+4096)/64+96: r = 0 gives 160, 4096
                                // gives 224 and -4096 gives 96. The four samples fill three bytes
                                // of the 4-byte groups at 2148073472+32052, +32056, +32064 and
                                // +32060, in that order. Byte 32055 is set to 1.
                                block_3:
                                c.V0 = 2147745792;
                                c.V0 = ps.ReadU32(c.V0 - 14140);
                                c.V0 = c.V0 & 15;
                                c.A0 = c.V0 << 8;
                                c.S1 = c.V0 << 8;
                                c.RA = 2148575432;
                                SoTN_main.rsin(c, m);
                                c.V1 = c.V0;
                                c.V0 = c.V1 + 4096;
                                // S5 is set only here; block_12 writes through S5+27.
                                c.S5 = 2148073472;
                                c.S5 = c.S5 + 32028;
                                if ((int)c.V0 >= 0)
                                {
                                    c.V0 = (uint)((int)c.V0 >> 6);
                                }
                                else
                                {
                                    // Adding 63 before the arithmetic shift makes a negative sum
                                    // round toward zero, the same as a signed divide by 64.
                                    c.V0 = (uint)((int)c.V0 >> 6);
                                    c.V0 = c.V1 + 4159;
                                    c.V0 = (uint)((int)c.V0 >> 6);
                                }
                                c.V0 = c.V0 + 96;
                                c.At = 2148073472;
                                ps.WriteU8(c.At + 32053, (byte)(c.V0));
                                c.At = 2148073472;
                                ps.WriteU8(c.At + 32054, (byte)(c.V0));
                                c.At = 2148073472;
                                ps.WriteU8(c.At + 32052, (byte)(c.V0));
                                c.A0 = c.S1 + 512;
                                c.RA = 2148575500;
                                SoTN_main.rsin(c, m);
                                c.V1 = c.V0;
                                c.V0 = c.V1 + 4096;
                                if ((int)c.V0 >= 0)
                                {
                                    c.V0 = (uint)((int)c.V0 >> 6);
                                }
                                else
                                {
                                    c.V0 = (uint)((int)c.V0 >> 6);
                                    c.V0 = c.V1 + 4159;
                                    c.V0 = (uint)((int)c.V0 >> 6);
                                }
                                c.V0 = c.V0 + 96;
                                c.At = 2148073472;
                                ps.WriteU8(c.At + 32057, (byte)(c.V0));
                                c.At = 2148073472;
                                ps.WriteU8(c.At + 32058, (byte)(c.V0));
                                c.At = 2148073472;
                                ps.WriteU8(c.At + 32056, (byte)(c.V0));
                                c.A0 = c.S1 + 1024;
                                c.RA = 2148575560;
                                SoTN_main.rsin(c, m);
                                c.V1 = c.V0;
                                c.V0 = c.V1 + 4096;
                                if ((int)c.V0 >= 0)
                                {
                                    c.V0 = (uint)((int)c.V0 >> 6);
                                }
                                else
                                {
                                    c.V0 = (uint)((int)c.V0 >> 6);
                                    c.V0 = c.V1 + 4159;
                                    c.V0 = (uint)((int)c.V0 >> 6);
                                }
                                c.V0 = c.V0 + 96;
                                c.At = 2148073472;
                                ps.WriteU8(c.At + 32065, (byte)(c.V0));
                                c.At = 2148073472;
                                ps.WriteU8(c.At + 32066, (byte)(c.V0));
                                c.At = 2148073472;
                                ps.WriteU8(c.At + 32064, (byte)(c.V0));
                                c.A0 = c.S1 + 1536;
                                c.RA = 2148575620;
                                SoTN_main.rsin(c, m);
                                c.V1 = c.V0;
                                c.V0 = c.V1 + 4096;
                                if ((int)c.V0 >= 0)
                                {
                                    c.V0 = (uint)((int)c.V0 >> 6);
                                }
                                else
                                {
                                    c.V0 = (uint)((int)c.V0 >> 6);
                                    c.V0 = c.V1 + 4159;
                                    c.V0 = (uint)((int)c.V0 >> 6);
                                }
                                c.V0 = c.V0 + 96;
                                c.At = 2148073472;
                                ps.WriteU8(c.At + 32061, (byte)(c.V0));
                                c.At = 2148073472;
                                ps.WriteU8(c.At + 32062, (byte)(c.V0));
                                c.At = 2148073472;
                                ps.WriteU8(c.At + 32060, (byte)(c.V0));
                                c.V0 = 1;
                                c.At = 2148073472;
                                ps.WriteU8(c.At + 32055, (byte)(c.V0));
                                goto block_6;
                                block_4:
                                c.A0 = 0;
                                c.A1 = 0;
                                c.RA = 2148575704;
                                func_8010DFF0(c, m);
                                goto block_6;
                                // This case reads the copy of counter +12054 at 2148204544-12808,
                                // made on the previous call and refreshed after this section.
                                // func_801092E8(1) runs only when that copy is zero.
                                block_5:
                                c.V0 = 2148204544;
                                c.V0 = ps.ReadU32(c.V0 - 12808);
                                if (c.V0 == 0)
                                {
                                    c.A0 = 1;
                                    c.RA = 2148575740;
                                    func_801092E8(c, m);
                                }
                            }
                            // The decrement is 16-bit. The counter was nonzero here, so it cannot
                            // wrap from zero. The shift leaves only the low 16 bits for the zero
                            // test.
                            block_6:
                            c.V0 = ps.ReadU16(c.S3);
                            c.V0 = c.V0 - 1;
                            ps.WriteU16(c.S3, (ushort)(c.V0));
                            c.V0 = c.V0 << 16;
                            if (c.V0 != 0)
                            {
                                c.V0 = c.S0 < 16 ? 1u : 0u;
                                goto block_17;
                            }
                            c.V0 = c.S0 < 16 ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S0 << 2;
                                goto block_17;
                            }
                            // Expiry table at 2148401152+3720, reached once per counter, on the
                            // call where it hits zero.
                            c.V0 = c.S0 << 2;
                            c.At = 2148401152;
                            c.At = c.At + c.V0;
                            c.V0 = ps.ReadU32(c.At + 3720);
                            switch (c.V0)
                            {
                                case 0x8010AA38: goto block_7;
                                case 0x8010AA54: goto block_8;
                                case 0x8010AA70: goto block_9;
                                case 0x8010AA84: goto block_10;
                                case 0x8010AABC: goto block_12;
                                case 0x8010AAC4: goto block_13;
                                case 0x8010AB10: goto block_14;
                                case 0x8010AB24: goto block_15;
                                case 0x8010AB34: goto block_16;
                                case 0x8010AB3C: goto block_17;
                                case 0x8010AE90: goto block_23;
                                case 0x8010AEE0: goto block_24;
                                case 0x8010AF20: goto block_25;
                                case 0x8010AF84: goto block_26;
                                case 0x8010AF90: goto block_27;
                                case 0x8010AFAC: goto block_28;
                                case 0x8010B000: goto block_30;
                                case 0x8010B010: goto block_31;
                                case 0x8010B03C: goto block_34;
                                case 0x8010B060: goto block_35;
                                case 0x8010B3BC: goto block_44;
                                case 0x8010B3CC: goto block_45;
                                case 0x8010B3DC: goto block_46;
                                case 0x8010B3EC: goto block_47;
                                case 0x8010B3FC: goto block_48;
                                case 0x8010B40C: goto block_49;
                                case 0x8010B41C: goto block_50;
                                case 0x8010B42C: goto block_51;
                                case 0x8010B43C: goto block_52;
                                case 0x8010B44C: goto block_53;
                                case 0x8010B45C: goto block_54;
                                case 0x8010B46C: goto block_55;
                                case 0x8010B47C: goto block_56;
                                case 0x8010B48C: goto block_57;
                                case 0x8010B4AC: goto block_58;
                                case 0x8010B4BC: goto block_59;
                                case 0x8010B4CC: goto block_60;
                                case 0x8010B4EC: goto block_61;
                                case 0x8010B4FC: goto block_62;
                                case 0x8010B50C: goto block_63;
                                case 0x8010B51C: goto block_64;
                                case 0x8010B52C: goto block_65;
                                case 0x8010B53C: goto block_66;
                                case 0x8010B54C: goto block_67;
                                case 0x8010B55C: goto block_68;
                                case 0x8010B56C: goto block_69;
                                case 0x8010B57C: goto block_70;
                                case 0x8010B58C: goto block_71;
                                case 0x8010B59C: goto block_72;
                                case 0x8010B5AC: goto block_73;
                                case 0x8010B5BC: goto block_74;
                                case 0x8010B5CC: goto block_75;
                                case 0x8010B5E0: goto block_77;
                                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                            }
                            // Expiry cases block_7, block_8 and block_10 do nothing while flag
                            // bits 32896 (49280 for block_10) are set; otherwise they fall into
                            // block_11.
                            block_7:
                            c.V0 = ps.ReadU32(c.S2);
                            c.V0 = c.V0 & 32896;
                            if (c.V0 != 0)
                            {
                                goto block_17;
                            }
                            c.A0 = 1;
                            goto block_11;
                            block_8:
                            c.V0 = ps.ReadU32(c.S2);
                            c.V0 = c.V0 & 32896;
                            if (c.V0 != 0)
                            {
                                goto block_17;
                            }
                            c.A0 = 1;
                            goto block_11;
                            block_9:
                            c.V0 = 33024;
                            c.At = 2147942400;
                            ps.WriteU16(c.At + 13294, (ushort)(c.V0));
                            c.S3 = c.S3 + 2;
                            goto block_18;
                            // block_9 and block_10 write 33024 to +13294 first.
                            block_10:
                            c.V1 = ps.ReadU32(c.S2);
                            c.V0 = 33024;
                            c.At = 2147942400;
                            ps.WriteU16(c.At + 13294, (ushort)(c.V0));
                            c.V1 = c.V1 & 49280;
                            if (c.V1 != 0)
                            {
                                goto block_17;
                            }
                            c.A0 = 1;
                            // block_11 reloads counters +12040 (S2-36) and +12062 (S2-14) with 12
                            // and calls func_8010E168(A0, 12). These cases advance S3 themselves
                            // and skip the common increment.
                            block_11:
                            c.A1 = 12;
                            ps.WriteU16(c.S2 - 36, (ushort)(c.S4));
                            ps.WriteU16(c.S2 - 14, (ushort)(c.S4));
                            c.RA = 2148575924;
                            func_8010E168(c, m);
                            c.S3 = c.S3 + 2;
                            goto block_18;
                            block_12:
                            ps.WriteU8(c.S5 + 27, (byte)(0));
                            goto block_17;
                            // Only in step 3, and only if byte +13444 is not already 28: switch to
                            // animation 28 and clear bit 16 of +12132 (mask 65519).
                            block_13:
                            c.V1 = 2147942400;
                            c.V1 = ps.ReadU16(c.V1 + 13316);
                            c.V0 = 3;
                            if (c.V1 != c.V0)
                            {
                                c.V0 = 28;
                                goto block_17;
                            }
                            c.V0 = 28;
                            c.V1 = 2147942400;
                            c.V1 = ps.ReadU8(c.V1 + 13444);
                            if (c.V1 == c.V0)
                            {
                                goto block_17;
                            }
                            c.A0 = 28;
                            c.RA = 2148575988;
                            SetPlayerAnim(c, m);
                            c.V1 = 2147942400;
                            c.V1 = c.V1 + 12132;
                            c.V0 = ps.ReadU16(c.V1);
                            c.V0 = c.V0 & 65519;
                            ps.WriteU16(c.V1, (ushort)(c.V0));
                            goto block_17;
                            block_14:
                            c.A0 = 1;
                            c.A1 = 16;
                            c.RA = 2148576028;
                            func_8010E168(c, m);
                            c.S3 = c.S3 + 2;
                            goto block_18;
                            // Advances both S3 and S0 itself, then re-enters at the loop test.
                            block_15:
                            c.S3 = c.S3 + 2;
                            c.RA = 2148576044;
                            EnableAfterImage_dra(c, m);
                            c.S0 = c.S0 + 1;
                            goto block_19;
                            block_16:
                            c.A0 = 0;
                            c.RA = 2148576060;
                            func_801092E8(c, m);
                        }
                        block_17:
                        c.S3 = c.S3 + 2;
                        block_18:
                        c.S0 = c.S0 + 1;
                        block_19:
                        c.V0 = (int)c.S0 < 16 ? 1u : 0u;
                    } while (c.V0 != 0);
                    // The countdown at 2148204544-12804 stops at zero. Damage case block_35
                    // reloads it to 32 and treats zero as the condition for sound 1771.
                    c.V0 = 2148204544;
                    c.V0 = ps.ReadU32(c.V0 - 12804);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V0 - 1;
                    }
                    else
                    {
                        c.V0 = c.V0 - 1;
                        c.At = 2148204544;
                        ps.WriteU32(c.At - 12804, c.V0);
                    }
                    // Pad handling. +12008 is the current pad word; it is saved into +12016 as the
                    // previous one before anything changes it. While the countdown at +12028 is
                    // nonzero, input comes from +12020 instead of the pad: its low 16 bits become
                    // the current pad and its high 16 bits request a step.
                    c.V0 = 2147942400;
                    c.V0 = ps.ReadU32(c.V0 + 12008);
                    c.V1 = 2147942400;
                    c.V1 = ps.ReadU32(c.V1 + 12028);
                    c.A0 = 2147942400;
                    c.A0 = c.A0 + 12016;
                    if (c.V1 == 0)
                    {
                        ps.WriteU32(c.A0, c.V0);
                    }
                    else
                    {
                        ps.WriteU32(c.A0, c.V0);
                        c.V0 = c.V1 - 1;
                        c.At = 2147942400;
                        ps.WriteU32(c.At + 12028, c.V0);
                        // When the countdown reaches zero, 2148728832+32700 is set. On the next
                        // call the previous pad is overwritten with the freshly read one, so the
                        // first real read produces no new presses.
                        if (c.V0 != 0)
                        {
                            c.V0 = 1;
                        }
                        else
                        {
                            c.V0 = 1;
                            c.At = 2148728832;
                            ps.WriteU32(c.At + 32700, c.V0);
                        }
                        c.V0 = 2147942400;
                        c.V0 = ps.ReadU32(c.V0 + 12020);
                        c.V1 = c.V0 & 65535;
                        c.S0 = c.V0 >> 16;
                        c.V0 = 1;
                        c.At = 2147942400;
                        ps.WriteU32(c.At + 12008, c.V1);
                        // High half 1: unless already in step 48, calls func_8010E168(1,4) and
                        // SetPlayerStep(48). High half 2: calls func_8010E168(1,4) and
                        // SetPlayerStep(49), or 50 while flag 0x1000000 is set. Both write 1 to
                        // 2148073472+29696; any other value changes nothing.
                        if (c.S0 == c.V0)
                        {
                            c.V0 = 2;
                        }
                        else
                        {
                            c.V0 = 2;
                            if (c.S0 == c.V0)
                            {
                                c.A0 = 1;
                                goto block_20;
                            }
                            c.A0 = 1;
                            goto block_21;
                        }
                        c.V1 = 2147942400;
                        c.V1 = ps.ReadU16(c.V1 + 13316);
                        c.V0 = 48;
                        if (c.V1 == c.V0)
                        {
                            c.A0 = 1;
                            goto block_21;
                        }
                        c.A0 = 1;
                        c.A1 = 4;
                        c.RA = 2148576252;
                        func_8010E168(c, m);
                        c.A0 = 48;
                        c.RA = 2148576260;
                        SetPlayerStep(c, m);
                        c.At = 2148073472;
                        ps.WriteU32(c.At + 29696, c.S0);
                        goto block_21;
                        block_20:
                        c.A1 = 4;
                        c.RA = 2148576284;
                        func_8010E168(c, m);
                        c.V0 = 2147942400;
                        c.V0 = ps.ReadU32(c.V0 + 12076);
                        c.V1 = 16777216;
                        c.V0 = c.V0 & c.V1;
                        if (c.V0 == 0)
                        {
                            c.A0 = 49;
                        }
                        else
                        {
                            c.A0 = 49;
                            c.A0 = 50;
                        }
                        c.RA = 2148576320;
                        SetPlayerStep(c, m);
                        c.V0 = 1;
                        c.At = 2148073472;
                        ps.WriteU32(c.At + 29696, c.V0);
                        goto block_21;
                    }
                    // Real pad. The raw halfword at 2148073472+29840 keeps only bits 8-15 (mask
                    // 65280) as the current pad. Each of 8 halfword masks at 2147745792-13800 that
                    // matches the raw value ORs the matching word from 2148204544-12800 into the
                    // current pad, so several rows may add bits at once.
                    c.S0 = 0;
                    // A0 is +12016 only on this path, so A2 is +12008, the current pad word.
                    c.A2 = c.A0 - 8;
                    c.A1 = 2148204544;
                    c.A1 = c.A1 - 12800;
                    c.A0 = 2147745792;
                    c.A0 = c.A0 - 13800;
                    c.V1 = 2148073472;
                    c.V1 = c.V1 + 29840;
                    c.V0 = ps.ReadU16(c.V1);
                    c.A3 = ps.ReadU16(c.V1);
                    c.V0 = c.V0 & 65280;
                    c.At = 2147942400;
                    ps.WriteU32(c.At + 12008, c.V0);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = ps.ReadU16(c.A0);
                        c.V0 = c.A3 & c.V0;
                        if (c.V0 == 0)
                        {
                            c.A0 = c.A0 + 2;
                        }
                        else
                        {
                            c.A0 = c.A0 + 2;
                            c.V0 = ps.ReadU32(c.A2);
                            c.V1 = ps.ReadU32(c.A1);
                            c.V0 = c.V0 | c.V1;
                            ps.WriteU32(c.A2, c.V0);
                        }
                        c.S0 = c.S0 + 1;
                        c.V0 = (int)c.S0 < 8 ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.A1 = c.A1 + 4;
                    }
                    // A1 is not read again after this.
                    c.A1 = c.A1 + 4;
                    c.V0 = 2148728832;
                    c.V0 = ps.ReadU32(c.V0 + 32700);
                    if (c.V0 != 0)
                    {
                        c.V0 = 2147942400;
                        c.V0 = ps.ReadU32(c.V0 + 12008);
                        c.At = 2148728832;
                        ps.WriteU32(c.At + 32700, 0);
                        c.At = 2147942400;
                        ps.WriteU32(c.At + 12016, c.V0);
                    }
                    // Newly pressed bits are (previous ^ current) & current, stored at +12012. For
                    // example, previous 0x05 and current 0x06 give 0x02.
                    block_21:
                    c.A1 = 2147942400;
                    c.A1 = c.A1 + 12012;
                    c.V1 = 2147942400;
                    c.V1 = ps.ReadU32(c.V1 + 12016);
                    c.A0 = 2147942400;
                    c.A0 = ps.ReadU32(c.A0 + 12008);
                    c.V0 = 2147942400;
                    c.V0 = ps.ReadU32(c.V0 + 12076);
                    c.V1 = c.V1 ^ c.A0;
                    c.V1 = c.V1 & c.A0;
                    c.V0 = c.V0 & 8;
                    if (c.V0 == 0)
                    {
                        ps.WriteU32(c.A1, c.V1);
                    }
                    else
                    {
                        // While flag 8 is set, bits 32 and 128 are removed from both the new-press
                        // word and the current pad (mask 4294967135 = 0xFFFFFF5F).
                        ps.WriteU32(c.A1, c.V1);
                        c.V0 = 4294967135;
                        c.V1 = c.V1 & c.V0;
                        c.V0 = c.A0 & c.V0;
                        ps.WriteU32(c.A1, c.V1);
                        c.At = 2147942400;
                        ps.WriteU32(c.At + 12008, c.V0);
                    }
                    // When the word at 2148138976 (2148139008-30640) is nonzero and func_801119C4
                    // returns nonzero, everything down to the debug print is skipped: no step
                    // handler, flags, animation or collision this call.
                    c.V0 = 2148139008;
                    c.V0 = ps.ReadU32(c.V0 - 30640);
                    if (c.V0 != 0)
                    {
                        c.RA = 2148576596;
                        func_801119C4(c, m);
                        if (c.V0 != 0)
                        {
                            goto block_115;
                        }
                    }
                    // When 2148073472+29772 is nonzero and relic 14 is not active, the halfword
                    // +13340 is set to 6 if its low five bits are all zero.
                    c.V0 = 2148073472;
                    c.V0 = ps.ReadU32(c.V0 + 29772);
                    if (c.V0 != 0)
                    {
                        c.A0 = 14;
                        c.RA = 2148576632;
                        IsRelicActive(c, m);
                        if (c.V0 == 0)
                        {
                            c.V1 = 2147942400;
                            c.V1 = c.V1 + 13340;
                            c.V0 = ps.ReadU16(c.V1);
                            c.V0 = c.V0 & 31;
                            if (c.V0 != 0)
                            {
                                c.V0 = 6;
                            }
                            else
                            {
                                c.V0 = 6;
                                ps.WriteU16(c.V1, (ushort)(c.V0));
                            }
                        }
                    }
                    // +12160 at 2 or more skips damage and shape changes. At 1 it records the step
                    // and +13318 in S6/S7 and enters step 12. At 0 the code goes on to damage.
                    c.V1 = 2147942400;
                    c.V1 = ps.ReadU16(c.V1 + 12160);
                    c.V0 = c.V1 < 2 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.S1 = 1;
                        goto block_43;
                    }
                    c.S1 = 1;
                    if (c.V1 == c.S1)
                    {
                        // S6 and S7 are passed later, narrowed to signed 16 bits, to
                        // AlucardHandleDamage and PlayerStepKill. They are 0 unless set here or
                        // just before HandleDamage.
                        c.S6 = 2147942400;
                        c.S6 = ps.ReadU16(c.S6 + 13316);
                        c.S7 = 2147942400;
                        c.S7 = ps.ReadU16(c.S7 + 13318);
                        c.A0 = 12;
                        c.RA = 2148576728;
                        SetPlayerStep(c, m);
                        goto block_43;
                    }
                    // Damage is taken only when counters +12058 and +12060 are both zero and
                    // +13340 is nonzero.
                    c.V0 = 2147942400;
                    c.V0 = ps.ReadU16(c.V0 + 12058);
                    c.V1 = 2147942400;
                    c.V1 = ps.ReadU16(c.V1 + 12060);
                    c.V0 = c.V0 | c.V1;
                    if (c.V0 != 0)
                    {
                        goto block_36;
                    }
                    c.A1 = 2147942400;
                    c.A1 = ps.ReadU16(c.A1 + 13340);
                    if (c.A1 == 0)
                    {
                        c.A0 = c.SP + 16;
                        goto block_36;
                    }
                    c.A0 = c.SP + 16;
                    c.S6 = 2147942400;
                    c.S6 = ps.ReadU16(c.S6 + 13316);
                    c.A2 = 2147942400;
                    c.A2 = (uint)(short)ps.ReadU16(c.A2 + 13334);
                    c.S7 = 2147942400;
                    c.S7 = ps.ReadU16(c.S7 + 13318);
                    c.A3 = 0;
                    c.RA = 2148576820;
                    // HandleDamage(SP+16, +13340, signed +13334, 0) fills the record at SP+16..28.
                    // The outcome cases read the words at +16, +24 and +28. The step and +13318
                    // are kept in S6/S7 for the handlers below.
                    HandleDamage(c, m);
                    c.S0 = c.V0;
                    c.V0 = 2147942400;
                    c.V0 = ps.ReadU32(c.V0 + 12076);
                    c.V1 = 16777216;
                    c.V0 = c.V0 & c.V1;
                    // With flag 0x1000000 set, outcomes 1, 7 and 8 become 3 and SP+20 is set to 1.
                    // S1 is 1 here, and the unsigned test (S0-7) < 2 matches only 7 and 8.
                    if (c.V0 != 0)
                    {
                        if (c.S0 == c.S1)
                        {
                            c.V0 = c.S0 - 7;
                        }
                        else
                        {
                            c.V0 = c.S0 - 7;
                            c.V0 = c.V0 < 2 ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S0 < 10 ? 1u : 0u;
                                goto block_22;
                            }
                            c.V0 = c.S0 < 10 ? 1u : 0u;
                        }
                        c.S0 = 3;
                        ps.WriteU32(c.SP + 20, c.S1);
                    }
                    c.V0 = c.S0 < 10 ? 1u : 0u;
                    // Outcomes 10 and above take no case; the rest index the table at
                    // 2148401152+3784.
                    block_22:
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S0 << 2;
                        goto block_36;
                    }
                    c.V0 = c.S0 << 2;
                    c.At = 2148401152;
                    c.At = c.At + c.V0;
                    c.V0 = ps.ReadU32(c.At + 3784);
                    switch (c.V0)
                    {
                        case 0x8010AE90: goto block_23;
                        case 0x8010AEE0: goto block_24;
                        case 0x8010AF20: goto block_25;
                        case 0x8010AF84: goto block_26;
                        case 0x8010AF90: goto block_27;
                        case 0x8010AFAC: goto block_28;
                        case 0x8010B000: goto block_30;
                        case 0x8010B010: goto block_31;
                        case 0x8010B03C: goto block_34;
                        case 0x8010B060: goto block_35;
                        case 0x8010B3BC: goto block_44;
                        case 0x8010B3CC: goto block_45;
                        case 0x8010B3DC: goto block_46;
                        case 0x8010B3EC: goto block_47;
                        case 0x8010B3FC: goto block_48;
                        case 0x8010B40C: goto block_49;
                        case 0x8010B41C: goto block_50;
                        case 0x8010B42C: goto block_51;
                        case 0x8010B43C: goto block_52;
                        case 0x8010B44C: goto block_53;
                        case 0x8010B45C: goto block_54;
                        case 0x8010B46C: goto block_55;
                        case 0x8010B47C: goto block_56;
                        case 0x8010B48C: goto block_57;
                        case 0x8010B4AC: goto block_58;
                        case 0x8010B4BC: goto block_59;
                        case 0x8010B4CC: goto block_60;
                        case 0x8010B4EC: goto block_61;
                        case 0x8010B4FC: goto block_62;
                        case 0x8010B50C: goto block_63;
                        case 0x8010B51C: goto block_64;
                        case 0x8010B52C: goto block_65;
                        case 0x8010B53C: goto block_66;
                        case 0x8010B54C: goto block_67;
                        case 0x8010B55C: goto block_68;
                        case 0x8010B56C: goto block_69;
                        case 0x8010B57C: goto block_70;
                        case 0x8010B58C: goto block_71;
                        case 0x8010B59C: goto block_72;
                        case 0x8010B5AC: goto block_73;
                        case 0x8010B5BC: goto block_74;
                        case 0x8010B5CC: goto block_75;
                        case 0x8010B5E0: goto block_77;
                        default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                    }
                    // Outcome cases spawn factories from the entity pointer, copy the record word
                    // at SP+16 into +12088, show SP+24 or SP+28 through CreateHPNumMove, and set a
                    // step or call func_8010E168. All of them end at block_36.
                    block_23:
                    c.A1 = 47;
                    c.A0 = 2147942400;
                    c.A0 = ps.ReadU32(c.A0 - 15432);
                    c.A2 = 0;
                    c.RA = 2148576932;
                    CreateEntFactoryFromEntity_dra(c, m);
                    c.A1 = 4390912;
                    c.A1 = c.A1 | 44;
                    c.A0 = 2147942400;
                    c.A0 = ps.ReadU32(c.A0 - 15432);
                    c.A2 = 0;
                    c.RA = 2148576956;
                    CreateEntFactoryFromEntity_dra(c, m);
                    c.A1 = 5308416;
                    c.A1 = c.A1 | 44;
                    c.A0 = 2147942400;
                    c.A0 = ps.ReadU32(c.A0 - 15432);
                    c.A2 = 0;
                    c.RA = 2148576980;
                    CreateEntFactoryFromEntity_dra(c, m);
                    c.A0 = 0;
                    c.A1 = 0;
                    goto block_29;
                    // block_24 and block_25 set +12130 to 33126 and reload counter +12038 with 6.
                    block_24:
                    c.A0 = 1;
                    c.V0 = ps.ReadU32(c.SP + 16);
                    c.V1 = 33126;
                    c.At = 2147942400;
                    ps.WriteU16(c.At + 12130, (ushort)(c.V1));
                    c.At = 2147942400;
                    ps.WriteU32(c.At + 12088, c.V0);
                    c.A1 = 12;
                    c.RA = 2148577028;
                    func_8010E168(c, m);
                    c.V0 = 6;
                    c.At = 2147942400;
                    ps.WriteU16(c.At + 12038, (ushort)(c.V0));
                    c.A0 = 1767;
                    c.RA = 2148577048;
                    PlaySfx(c, m);
                    c.A0 = 1;
                    goto block_33;
                    block_25:
                    c.A1 = 115;
                    c.A0 = 2147942400;
                    c.A0 = ps.ReadU32(c.A0 - 15432);
                    c.V0 = ps.ReadU32(c.SP + 16);
                    c.At = 2147942400;
                    ps.WriteU32(c.At + 12088, c.V0);
                    c.A2 = 0;
                    c.RA = 2148577088;
                    CreateEntFactoryFromEntity_dra(c, m);
                    c.A1 = 5767168;
                    c.A1 = c.A1 | 44;
                    c.A0 = 2147942400;
                    c.A0 = ps.ReadU32(c.A0 - 15432);
                    c.A2 = 0;
                    c.RA = 2148577112;
                    CreateEntFactoryFromEntity_dra(c, m);
                    c.A0 = 1;
                    c.V0 = 33126;
                    c.At = 2147942400;
                    ps.WriteU16(c.At + 12130, (ushort)(c.V0));
                    c.A1 = 12;
                    c.RA = 2148577136;
                    func_8010E168(c, m);
                    c.V0 = 6;
                    c.At = 2147942400;
                    ps.WriteU16(c.At + 12038, (ushort)(c.V0));
                    goto block_36;
                    block_26:
                    c.V0 = ps.ReadU32(c.SP + 16);
                    c.A0 = 10;
                    goto block_32;
                    block_27:
                    c.A0 = ps.ReadU32(c.SP + 24);
                    c.A1 = 0;
                    c.RA = 2148577180;
                    CreateHPNumMove(c, m);
                    c.A0 = 16;
                    c.RA = 2148577188;
                    SetPlayerStep(c, m);
                    goto block_36;
                    block_28:
                    c.A1 = 4456448;
                    c.A1 = c.A1 | 44;
                    c.A0 = 2147942400;
                    c.A0 = ps.ReadU32(c.A0 - 15432);
                    c.A2 = 0;
                    c.RA = 2148577220;
                    CreateEntFactoryFromEntity_dra(c, m);
                    c.A1 = 4718592;
                    c.A1 = c.A1 | 44;
                    c.A0 = 2147942400;
                    c.A0 = ps.ReadU32(c.A0 - 15432);
                    c.A2 = 0;
                    c.RA = 2148577244;
                    CreateEntFactoryFromEntity_dra(c, m);
                    c.A0 = ps.ReadU32(c.SP + 28);
                    c.A1 = 1;
                    block_29:
                    c.RA = 2148577260;
                    CreateHPNumMove(c, m);
                    c.A0 = 1;
                    c.A1 = 12;
                    c.RA = 2148577272;
                    func_8010E168(c, m);
                    goto block_36;
                    block_30:
                    c.A0 = 13;
                    c.RA = 2148577288;
                    SetPlayerStep(c, m);
                    goto block_36;
                    block_31:
                    c.V0 = ps.ReadU32(c.SP + 16);
                    c.A0 = 11;
                    block_32:
                    c.At = 2147942400;
                    ps.WriteU32(c.At + 12088, c.V0);
                    c.RA = 2148577320;
                    SetPlayerStep(c, m);
                    c.A0 = ps.ReadU32(c.SP + 24);
                    block_33:
                    c.A1 = 0;
                    c.RA = 2148577332;
                    CreateHPNumMove(c, m);
                    goto block_36;
                    // FP = 1 here is the only nonzero value FP ever gets. It becomes the argument
                    // of PlayerStepStoned in block_58.
                    block_34:
                    c.A1 = 0;
                    c.A0 = ps.ReadU32(c.SP + 24);
                    c.V0 = ps.ReadU32(c.SP + 16);
                    c.At = 2147942400;
                    ps.WriteU32(c.At + 12088, c.V0);
                    c.FP = 1;
                    c.RA = 2148577368;
                    CreateHPNumMove(c, m);
                    goto block_36;
                    block_35:
                    c.A1 = 5111808;
                    c.A1 = c.A1 | 44;
                    c.A0 = 2147942400;
                    c.A0 = ps.ReadU32(c.A0 - 15432);
                    c.A2 = 0;
                    c.RA = 2148577400;
                    CreateEntFactoryFromEntity_dra(c, m);
                    // Sound 1771 plays only when that countdown has run out; it is then reloaded
                    // to 32 whatever its value. A nonzero SP+24 adds sound 1699.
                    c.V0 = 2148204544;
                    c.V0 = ps.ReadU32(c.V0 - 12804);
                    if (c.V0 == 0)
                    {
                        c.A0 = 1771;
                        c.RA = 2148577428;
                        PlaySfx(c, m);
                    }
                    c.V1 = ps.ReadU32(c.SP + 24);
                    c.V0 = 32;
                    c.At = 2148204544;
                    ps.WriteU32(c.At - 12804, c.V0);
                    if (c.V1 != 0)
                    {
                        c.A0 = 1699;
                        c.RA = 2148577460;
                        PlaySfx(c, m);
                    }
                    // CheckSpecialMoveInputs runs before the shape changes. The countdown at
                    // +12096 then blocks the shape changes on every call except when it is already
                    // zero or reaches zero now.
                    block_36:
                    c.RA = 2148577468;
                    CheckSpecialMoveInputs(c, m);
                    c.V1 = 2147942400;
                    c.V1 = c.V1 + 12096;
                    c.V0 = ps.ReadU32(c.V1);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V0 - 1;
                    }
                    else
                    {
                        c.V0 = c.V0 - 1;
                        if (c.V0 != 0)
                        {
                            ps.WriteU32(c.V1, c.V0);
                            goto block_43;
                        }
                        ps.WriteU32(c.V1, c.V0);
                    }
                    // Shape changes are driven by newly pressed bits, tried in the order 4, 8, 2.
                    // A nonzero HandleTransformationMP result skips that change and moves on to
                    // the next. Bits 4 and 8 are not tried while 2148073472+29772 is nonzero.
                    c.V0 = 2148073472;
                    c.V0 = ps.ReadU32(c.V0 + 29772);
                    if (c.V0 == 0)
                    {
                        c.V0 = 2147942400;
                        c.V0 = ps.ReadU32(c.V0 + 12012);
                        c.V0 = c.V0 & 4;
                        if (c.V0 == 0)
                        {
                            c.A0 = 1;
                        }
                        else
                        {
                            c.A0 = 1;
                            c.A1 = 0;
                            c.RA = 2148577552;
                            HandleTransformationMP(c, m);
                            // Bit 4 is honoured in steps 0-4, 6 and 8, in step 5 when +13318 is
                            // nonzero, and in step 24 when +13318 is neither 0 nor 8. It calls
                            // func_80109328, enters step 7 and plays sound 1696.
                            if (c.V0 == 0)
                            {
                                c.A0 = 2147942400;
                                c.A0 = c.A0 + 13316;
                                c.V1 = ps.ReadU16(c.A0);
                                c.V0 = c.V1 < 2 ? 1u : 0u;
                                if (c.V0 != 0)
                                {
                                    c.V0 = c.V1 - 2;
                                }
                                else
                                {
                                    c.V0 = c.V1 - 2;
                                    c.V0 = c.V0 < 2 ? 1u : 0u;
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = 4;
                                    }
                                    else
                                    {
                                        c.V0 = 4;
                                        c.V1 = ps.ReadU16(c.A0);
                                        if (c.V1 == c.V0)
                                        {
                                            c.V0 = 6;
                                        }
                                        else
                                        {
                                            c.V0 = 6;
                                            if (c.V1 == c.V0)
                                            {
                                                c.A0 = 8;
                                            }
                                            else
                                            {
                                                c.A0 = 8;
                                                if (c.V1 == c.A0)
                                                {
                                                    c.V0 = 5;
                                                }
                                                else
                                                {
                                                    c.V0 = 5;
                                                    if (c.V1 != c.V0)
                                                    {
                                                        c.V0 = 24;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = 24;
                                                        c.V0 = 2147942400;
                                                        c.V0 = ps.ReadU16(c.V0 + 13318);
                                                        if (c.V0 != 0)
                                                        {
                                                            c.V0 = 24;
                                                            goto block_37;
                                                        }
                                                        c.V0 = 24;
                                                    }
                                                    if (c.V1 != c.V0)
                                                    {
                                                        goto block_38;
                                                    }
                                                    c.V0 = 2147942400;
                                                    c.V0 = ps.ReadU16(c.V0 + 13318);
                                                    if (c.V0 == 0 || c.V0 == c.A0)
                                                    {
                                                        goto block_38;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                block_37:
                                c.RA = 2148577704;
                                func_80109328(c, m);
                                c.A0 = 7;
                                c.RA = 2148577712;
                                SetPlayerStep(c, m);
                                c.A0 = 1696;
                                goto block_42;
                            }
                        }
                        block_38:
                        c.V0 = 2147942400;
                        c.V0 = ps.ReadU32(c.V0 + 12012);
                        c.V0 = c.V0 & 8;
                        if (c.V0 == 0)
                        {
                            c.A0 = 0;
                        }
                        else
                        {
                            c.A0 = 0;
                            c.A1 = 0;
                            c.RA = 2148577752;
                            HandleTransformationMP(c, m);
                            // Bit 8 is honoured in steps 0-4 and 6-8, and in step 24 when +13318
                            // is neither 0 nor 8. From steps 2 and 6 it also writes 12 to
                            // 2148794368-20788. It then calls func_80109328, enters step 5 and
                            // plays sound 1696.
                            if (c.V0 == 0)
                            {
                                c.V1 = 2147942400;
                                c.V1 = c.V1 + 13316;
                                c.A0 = ps.ReadU16(c.V1);
                                c.V0 = c.A0 < 2 ? 1u : 0u;
                                if (c.V0 != 0)
                                {
                                    c.V0 = c.A0 - 2;
                                }
                                else
                                {
                                    c.V0 = c.A0 - 2;
                                    c.V0 = c.V0 < 2 ? 1u : 0u;
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = 4;
                                    }
                                    else
                                    {
                                        c.V0 = 4;
                                        c.V1 = ps.ReadU16(c.V1);
                                        if (c.V1 == c.V0)
                                        {
                                            c.V0 = 6;
                                        }
                                        else
                                        {
                                            c.V0 = 6;
                                            if (c.V1 == c.V0)
                                            {
                                                c.V0 = c.A0 - 7;
                                                goto block_39;
                                            }
                                            c.V0 = c.A0 - 7;
                                            c.V0 = c.V0 < 2 ? 1u : 0u;
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = 24;
                                            }
                                            else
                                            {
                                                c.V0 = 24;
                                                if (c.V1 != c.V0)
                                                {
                                                    goto block_41;
                                                }
                                                c.V1 = 2147942400;
                                                c.V1 = ps.ReadU16(c.V1 + 13318);
                                                if (c.V1 == 0)
                                                {
                                                    c.V0 = 8;
                                                    goto block_41;
                                                }
                                                c.V0 = 8;
                                                if (c.V1 == c.V0)
                                                {
                                                    goto block_41;
                                                }
                                            }
                                        }
                                    }
                                }
                                c.V1 = 2147942400;
                                c.V1 = ps.ReadU16(c.V1 + 13316);
                                c.V0 = 6;
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = 2;
                                }
                                else
                                {
                                    c.V0 = 2;
                                    if (c.V1 != c.V0)
                                    {
                                        goto block_40;
                                    }
                                }
                                block_39:
                                c.V0 = 12;
                                c.At = 2148794368;
                                ps.WriteU32(c.At - 20788, c.V0);
                                block_40:
                                c.RA = 2148577920;
                                func_80109328(c, m);
                                c.A0 = 5;
                                c.RA = 2148577928;
                                SetPlayerStep(c, m);
                                c.A0 = 1696;
                                goto block_42;
                            }
                        }
                    }
                    // Bit 2 needs relic 14 active whenever 2148073472+29772 is nonzero. It is
                    // honoured in steps 0-4 and 6-8, and in step 5 when +13318 is nonzero. It
                    // calls func_80109328, enters step 24 and plays sound 1640.
                    block_41:
                    c.V0 = 2147942400;
                    c.V0 = ps.ReadU32(c.V0 + 12012);
                    c.V0 = c.V0 & 2;
                    if (c.V0 == 0)
                    {
                        c.A0 = 2;
                        goto block_43;
                    }
                    c.A0 = 2;
                    c.A1 = 0;
                    c.RA = 2148577968;
                    HandleTransformationMP(c, m);
                    if (c.V0 != 0)
                    {
                        goto block_43;
                    }
                    c.V0 = 2148073472;
                    c.V0 = ps.ReadU32(c.V0 + 29772);
                    if (c.V0 != 0)
                    {
                        c.A0 = 14;
                        c.RA = 2148578004;
                        IsRelicActive(c, m);
                        if (c.V0 == 0)
                        {
                            goto block_43;
                        }
                    }
                    c.V1 = 2147942400;
                    c.V1 = c.V1 + 13316;
                    c.A0 = ps.ReadU16(c.V1);
                    c.V0 = c.A0 < 2 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.A0 - 2;
                    }
                    else
                    {
                        c.V0 = c.A0 - 2;
                        c.V0 = c.V0 < 2 ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.V0 = 4;
                        }
                        else
                        {
                            c.V0 = 4;
                            c.V1 = ps.ReadU16(c.V1);
                            if (c.V1 == c.V0)
                            {
                                c.V0 = 6;
                            }
                            else
                            {
                                c.V0 = 6;
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = c.A0 - 7;
                                }
                                else
                                {
                                    c.V0 = c.A0 - 7;
                                    c.V0 = c.V0 < 2 ? 1u : 0u;
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = 5;
                                    }
                                    else
                                    {
                                        c.V0 = 5;
                                        if (c.V1 != c.V0)
                                        {
                                            goto block_43;
                                        }
                                        c.V0 = 2147942400;
                                        c.V0 = ps.ReadU16(c.V0 + 13318);
                                        if (c.V0 == 0)
                                        {
                                            goto block_43;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    c.RA = 2148578124;
                    func_80109328(c, m);
                    c.A0 = 24;
                    c.RA = 2148578132;
                    SetPlayerStep(c, m);
                    c.A0 = 1640;
                    block_42:
                    c.RA = 2148578144;
                    PlaySfx(c, m);
                }
            }
            // Keeps this call's step and +13318 at +12144/+12146 before the step handler runs, and
            // copies counter +12054 for the next call's timer case.
            block_43:
            c.V0 = 2147942400;
            c.V0 = c.V0 + 13316;
            c.V1 = ps.ReadU16(c.V0);
            c.A0 = 2147942400;
            c.A0 = ps.ReadU16(c.A0 + 13318);
            c.A2 = ps.ReadU16(c.V0);
            c.A1 = 2147942400;
            c.A1 = (uint)(short)ps.ReadU16(c.A1 + 12054);
            c.V0 = c.A2 < 51 ? 1u : 0u;
            c.At = 2147942400;
            ps.WriteU16(c.At + 12144, (ushort)(c.V1));
            c.At = 2147942400;
            ps.WriteU16(c.At + 12146, (ushort)(c.A0));
            c.At = 2148204544;
            ps.WriteU32(c.At - 12808, c.A1);
            // Steps 51 and up run no handler. S0 is 0 on every path into the flag build, so it
            // starts empty.
            if (c.V0 == 0)
            {
                c.V0 = c.A2 << 2;
                goto block_77;
            }
            c.V0 = c.A2 << 2;
            c.At = 2148401152;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At + 3824);
            switch (c.V0)
            {
                case 0x8010B3BC: goto block_44;
                case 0x8010B3CC: goto block_45;
                case 0x8010B3DC: goto block_46;
                case 0x8010B3EC: goto block_47;
                case 0x8010B3FC: goto block_48;
                case 0x8010B40C: goto block_49;
                case 0x8010B41C: goto block_50;
                case 0x8010B42C: goto block_51;
                case 0x8010B43C: goto block_52;
                case 0x8010B44C: goto block_53;
                case 0x8010B45C: goto block_54;
                case 0x8010B46C: goto block_55;
                case 0x8010B47C: goto block_56;
                case 0x8010B48C: goto block_57;
                case 0x8010B4AC: goto block_58;
                case 0x8010B4BC: goto block_59;
                case 0x8010B4CC: goto block_60;
                case 0x8010B4EC: goto block_61;
                case 0x8010B4FC: goto block_62;
                case 0x8010B50C: goto block_63;
                case 0x8010B51C: goto block_64;
                case 0x8010B52C: goto block_65;
                case 0x8010B53C: goto block_66;
                case 0x8010B54C: goto block_67;
                case 0x8010B55C: goto block_68;
                case 0x8010B56C: goto block_69;
                case 0x8010B57C: goto block_70;
                case 0x8010B58C: goto block_71;
                case 0x8010B59C: goto block_72;
                case 0x8010B5AC: goto block_73;
                case 0x8010B5BC: goto block_74;
                case 0x8010B5CC: goto block_75;
                case 0x8010B5E0: goto block_77;
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
            block_44:
            c.S0 = 0;
            c.RA = 2148578244;
            PlayerStepStand(c, m);
            goto block_78;
            block_45:
            c.S0 = 0;
            c.RA = 2148578260;
            PlayerStepWalk(c, m);
            goto block_78;
            block_46:
            c.S0 = 0;
            c.RA = 2148578276;
            PlayerStepCrouch(c, m);
            goto block_78;
            block_47:
            c.S0 = 0;
            c.RA = 2148578292;
            PlayerStepFall(c, m);
            goto block_78;
            block_48:
            c.S0 = 0;
            c.RA = 2148578308;
            PlayerStepJump(c, m);
            goto block_78;
            block_49:
            c.S0 = 0;
            c.RA = 2148578324;
            ControlBatForm_dra(c, m);
            goto block_78;
            block_50:
            c.S0 = 0;
            c.RA = 2148578340;
            PlayerStepUnmorphBat(c, m);
            goto block_78;
            block_51:
            c.S0 = 0;
            c.RA = 2148578356;
            ControlMistForm_dra(c, m);
            goto block_78;
            block_52:
            c.S0 = 0;
            c.RA = 2148578372;
            PlayerStepUnmorphMist(c, m);
            goto block_78;
            block_53:
            c.S0 = 0;
            c.RA = 2148578388;
            PlayerStepMorphWolf(c, m);
            goto block_78;
            block_54:
            c.S0 = 0;
            c.RA = 2148578404;
            PlayerStepUnmorphWolf(c, m);
            goto block_78;
            block_55:
            c.S0 = 0;
            c.RA = 2148578420;
            PlayerStepHighJump(c, m);
            goto block_78;
            block_56:
            c.S0 = 0;
            c.RA = 2148578436;
            PlayerStepSwordWarp(c, m);
            goto block_78;
            // block_57 and block_60 take the damage record at SP+16 and S6/S7 narrowed to signed
            // 16 bits.
            block_57:
            c.A0 = c.SP + 16;
            c.A1 = c.S6 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.S7 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2148578468;
            AlucardHandleDamage(c, m);
            c.S0 = 0;
            goto block_78;
            block_58:
            c.A0 = c.FP;
            c.RA = 2148578484;
            PlayerStepStoned(c, m);
            c.S0 = 0;
            goto block_78;
            block_59:
            c.S0 = 0;
            c.RA = 2148578500;
            PlayerStepBossGrab(c, m);
            goto block_78;
            block_60:
            c.A0 = c.SP + 16;
            c.A1 = c.S6 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.S7 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2148578532;
            PlayerStepKill(c, m);
            c.S0 = 0;
            goto block_78;
            block_61:
            c.S0 = 0;
            c.RA = 2148578548;
            PlayerStepUnk17(c, m);
            goto block_78;
            block_62:
            c.S0 = 0;
            c.RA = 2148578564;
            PlayerStepTeleport(c, m);
            goto block_78;
            block_63:
            c.S0 = 0;
            c.RA = 2148578580;
            PlayerStepDarkMetamorphosis(c, m);
            goto block_78;
            block_64:
            c.S0 = 0;
            c.RA = 2148578596;
            PlayerStepHellfire(c, m);
            goto block_78;
            block_65:
            c.S0 = 0;
            c.RA = 2148578612;
            PlayerStepSoulSteal(c, m);
            goto block_78;
            block_66:
            c.S0 = 0;
            c.RA = 2148578628;
            PlayerStepSummonSpells(c, m);
            goto block_78;
            block_67:
            c.S0 = 0;
            c.RA = 2148578644;
            PlayerStepUnk48(c, m);
            goto block_78;
            block_68:
            c.S0 = 0;
            c.RA = 2148578660;
            PlayerStepUnk49(c, m);
            goto block_78;
            block_69:
            c.S0 = 0;
            c.RA = 2148578676;
            PlayerStepUnk50(c, m);
            goto block_78;
            block_70:
            c.S0 = 0;
            c.RA = 2148578692;
            PlayerStepKillWater(c, m);
            goto block_78;
            block_71:
            c.S0 = 0;
            c.RA = 2148578708;
            PlayerStepStuck(c, m);
            goto block_78;
            // These steps call through the function pointers stored at 2149056512-24572 to -24560,
            // then fall into block_77.
            block_72:
            c.V0 = 2149056512;
            c.V0 = ps.ReadU32(c.V0 - 24572);
            goto block_76;
            block_73:
            c.V0 = 2149056512;
            c.V0 = ps.ReadU32(c.V0 - 24568);
            goto block_76;
            block_74:
            c.V0 = 2149056512;
            c.V0 = ps.ReadU32(c.V0 - 24564);
            goto block_76;
            block_75:
            c.V0 = 2149056512;
            c.V0 = ps.ReadU32(c.V0 - 24560);
            block_76:
            c.RA = 2148578784;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            block_77:
            c.S0 = 0;
            // Clears bit 2 of 2148073472+29724, bit 8 of +12076 and bit 1 of 2148073472+31736. The
            // flag word minus bit 8 is kept at +12072 as the previous flags used below.
            block_78:
            c.A0 = 2148073472;
            c.A0 = c.A0 + 29724;
            c.V0 = ps.ReadU32(c.A0);
            c.V1 = 4294967293;
            c.V0 = c.V0 & c.V1;
            ps.WriteU32(c.A0, c.V0);
            c.A0 = 2147942400;
            c.A0 = c.A0 + 12076;
            c.V0 = ps.ReadU32(c.A0);
            c.V1 = 4294967287;
            c.V0 = c.V0 & c.V1;
            ps.WriteU32(c.A0, c.V0);
            c.A0 = 2148073472;
            c.A0 = c.A0 + 31736;
            c.V1 = 4294967294;
            c.At = 2147942400;
            ps.WriteU32(c.At + 12072, c.V0);
            c.V0 = ps.ReadU32(c.A0);
            c.A1 = 2147942400;
            c.A1 = ps.ReadU16(c.A1 + 13316);
            c.V0 = c.V0 & c.V1;
            ps.WriteU32(c.A0, c.V0);
            // The table at 2148401152+4032 picks per-step bits into S0. Some cases also call
            // func_8010E168, reload counters or write +13294. Steps 51 and up add none.
            c.V0 = c.A1 < 51 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.A1 << 2;
            }
            else
            {
                c.V0 = c.A1 << 2;
                c.At = 2148401152;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At + 4032);
                switch (c.V0)
                {
                    case 0x8010B660: goto block_79;
                    case 0x8010B680: goto block_80;
                    case 0x8010B684: goto block_81;
                    case 0x8010B6A8: goto block_82;
                    case 0x8010B6B4: goto block_83;
                    case 0x8010B6F4: goto block_84;
                    case 0x8010B70C: goto block_85;
                    case 0x8010B724: goto block_86;
                    case 0x8010B73C: goto block_87;
                    case 0x8010B770: goto block_88;
                    case 0x8010B784: goto block_89;
                    case 0x8010B794: goto block_90;
                    case 0x8010B7A0: goto block_91;
                    case 0x8010B7B4: goto block_92;
                    case 0x8010B7D8: goto block_93;
                    case 0x8010B7E8: goto block_94;
                    case 0x8010B7F8: goto block_95;
                    case 0x8010B810: goto block_96;
                    case 0x8010B828: goto block_97;
                    case 0x8010B834: goto block_98;
                    case 0x8010B848: goto block_99;
                    case 0x8010B86C: goto block_101;
                    case 0x8010B8F4: goto block_103;
                    case 0x8010B908: goto block_107;
                    default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                }
                // With +13318 == 2, bit 32 is left out.
                block_79:
                c.V1 = 2147942400;
                c.V1 = ps.ReadU16(c.V1 + 13318);
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 268435456;
                }
                else
                {
                    c.V0 = 268435456;
                    c.S0 = 32;
                }
                c.S0 = c.S0 | c.V0;
                goto block_107;
                block_80:
                c.S0 = 67108864;
                block_81:
                c.V0 = 268435456;
                c.S0 = c.S0 | c.V0;
                c.V1 = 2147942400;
                c.V1 = ps.ReadU16(c.V1 + 13318);
                c.V0 = 4;
                if (c.V1 != c.V0)
                {
                    c.V0 = 135266304;
                    goto block_107;
                }
                c.V0 = 135266304;
                c.S0 = c.S0 | c.V0;
                goto block_107;
                block_82:
                c.S0 = 268435456;
                c.S0 = c.S0 | 8192;
                goto block_107;
                // With +13318 == 3, this also calls func_8010E168(1,4) and sets bit 2 of
                // 2148073472+29724, which the clear at block_78 drops again on the next call.
                block_83:
                c.V1 = 2147942400;
                c.V1 = ps.ReadU16(c.V1 + 13318);
                c.V0 = 3;
                if (c.V1 != c.V0)
                {
                    c.S0 = 672137216;
                }
                else
                {
                    c.S0 = 672137216;
                    c.A0 = 1;
                    c.A1 = 4;
                    c.RA = 2148579028;
                    func_8010E168(c, m);
                    c.V1 = 2148073472;
                    c.V1 = c.V1 + 29724;
                    c.V0 = ps.ReadU32(c.V1);
                    c.V0 = c.V0 | 2;
                    ps.WriteU32(c.V1, c.V0);
                }
                c.S0 = c.S0 | 1;
                goto block_107;
                block_84:
                c.A0 = 1;
                c.A1 = 4;
                c.RA = 2148579072;
                func_8010E168(c, m);
                c.S0 = 672137216;
                c.S0 = c.S0 | 2;
                goto block_100;
                block_85:
                c.S0 = 680525824;
                c.V0 = 33037;
                c.At = 2147942400;
                ps.WriteU16(c.At + 13294, (ushort)(c.V0));
                c.S0 = c.S0 | 2;
                goto block_104;
                block_86:
                c.A0 = 1;
                c.A1 = 4;
                c.RA = 2148579120;
                func_8010E168(c, m);
                c.S0 = 403701760;
                c.S0 = c.S0 | 48;
                goto block_107;
                block_87:
                c.S0 = 676331520;
                c.V0 = 2147942400;
                c.V0 = ps.ReadU16(c.V0 + 13318);
                if (c.V0 != 0)
                {
                    c.S0 = c.S0 | 1;
                    goto block_104;
                }
                c.S0 = c.S0 | 1;
                c.V0 = 13;
                c.At = 2147942400;
                ps.WriteU16(c.At + 13356, (ushort)(c.V0));
                c.At = 2147942400;
                ps.WriteU16(c.At + 13362, (ushort)(0));
                c.A0 = 1;
                goto block_105;
                block_88:
                c.A0 = 1;
                c.A1 = 4;
                c.RA = 2148579196;
                func_8010E168(c, m);
                c.S0 = 939524096;
                goto block_107;
                block_89:
                c.S0 = 940638208;
                c.A0 = 1;
                c.A1 = 12;
                goto block_106;
                block_90:
                c.S0 = 940638208;
                c.S0 = c.S0 | 128;
                goto block_107;
                block_91:
                c.S0 = 940638208;
                c.S0 = c.S0 | 64;
                c.A0 = 1;
                c.A1 = 12;
                goto block_106;
                block_92:
                c.V1 = 2147942400;
                c.V1 = ps.ReadU16(c.V1 + 13318);
                c.V0 = 128;
                if (c.V1 != c.V0)
                {
                    c.S0 = 404029440;
                }
                else
                {
                    c.S0 = 404029440;
                    c.S0 = 404553728;
                }
                c.A0 = 1;
                c.A1 = 12;
                goto block_106;
                block_93:
                c.S0 = 404029440;
                c.A0 = 1;
                c.A1 = 12;
                goto block_106;
                block_94:
                c.S0 = 403701760;
                c.A0 = 1;
                c.A1 = 12;
                goto block_106;
                block_95:
                c.A0 = 1;
                c.A1 = 16;
                c.RA = 2148579332;
                func_8010E168(c, m);
                c.S0 = 939524096;
                c.S0 = c.S0 | 544;
                goto block_107;
                block_96:
                c.A0 = 1;
                c.A1 = 16;
                c.RA = 2148579356;
                func_8010E168(c, m);
                c.S0 = 939524096;
                c.S0 = c.S0 | 512;
                goto block_107;
                block_97:
                c.A0 = 1;
                c.A1 = 20;
                c.RA = 2148579380;
                func_8010E168(c, m);
                block_98:
                c.V0 = 100;
                c.At = 2147942400;
                ps.WriteU16(c.At + 13362, (ushort)(c.V0));
                c.S0 = 688914432;
                goto block_107;
                block_99:
                c.S0 = 403701760;
                c.A0 = 4;
                c.A1 = 12;
                c.RA = 2148579416;
                func_8010E168(c, m);
                block_100:
                c.V0 = 33037;
                c.At = 2147942400;
                ps.WriteU16(c.At + 13294, (ushort)(c.V0));
                goto block_107;
                // Sets bit 2 of 29724 and calls func_8010E168(1,4) only when |+13280| exceeds
                // 196608. For +13318 of 0 or 8 the base value becomes 1812987904|516; otherwise
                // +13318 == 3 adds 32.
                block_101:
                c.A0 = 2148073472;
                c.A0 = c.A0 + 29724;
                c.V0 = ps.ReadU32(c.A0);
                c.V1 = 2147942400;
                c.V1 = ps.ReadU32(c.V1 + 13280);
                c.V0 = c.V0 | 2;
                if ((int)c.V1 < 0)
                {
                    c.V1 = 0 - c.V1;
                }
                ps.WriteU32(c.A0, c.V0);
                c.V0 = 196608;
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.S0 = 739246080;
                }
                else
                {
                    c.S0 = 739246080;
                    c.A0 = 1;
                    c.A1 = 4;
                    c.RA = 2148579504;
                    func_8010E168(c, m);
                }
                c.V1 = 2147942400;
                c.V1 = ps.ReadU16(c.V1 + 13318);
                if (c.V1 == 0)
                {
                    c.S0 = c.S0 | 516;
                }
                else
                {
                    c.S0 = c.S0 | 516;
                    c.V0 = 8;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 3;
                        goto block_102;
                    }
                    c.V0 = 3;
                }
                c.S0 = 1812987904;
                c.S0 = c.S0 | 516;
                c.V1 = 2147942400;
                c.V1 = ps.ReadU16(c.V1 + 13318);
                c.V0 = 3;
                block_102:
                if (c.V1 != c.V0)
                {
                    goto block_107;
                }
                c.S0 = c.S0 | 32;
                goto block_107;
                block_103:
                c.S0 = 1745879040;
                block_104:
                c.A0 = 1;
                block_105:
                c.A1 = 4;
                block_106:
                c.RA = 2148579592;
                func_8010E168(c, m);
            }
            // Timer counters add flag bits: +12050 adds 1024, +12052 adds 2048, +12056 adds 4096,
            // +12032 adds 0x28104000, +12034 adds 0x28108000 and +12054 adds 0x2000000. A nonzero
            // 2148073472+29768 adds 134348800. The result replaces +12076 wholesale, so any bit
            // put into it earlier this call is lost.
            block_107:
            c.V0 = 2147942400;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 12050);
            if (c.V0 != 0)
            {
                c.S0 = c.S0 | 1024;
            }
            c.V0 = 2147942400;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 12052);
            if (c.V0 != 0)
            {
                c.S0 = c.S0 | 2048;
            }
            c.V0 = 2147942400;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 12056);
            if (c.V0 != 0)
            {
                c.S0 = c.S0 | 4096;
            }
            c.V0 = 2147942400;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 12032);
            if (c.V0 == 0)
            {
                c.V0 = 672137216;
            }
            else
            {
                c.V0 = 672137216;
                c.V0 = c.V0 | 16384;
                c.S0 = c.S0 | c.V0;
            }
            c.V0 = 2147942400;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 12034);
            if (c.V0 == 0)
            {
                c.V0 = 672137216;
            }
            else
            {
                c.V0 = 672137216;
                c.V0 = c.V0 | 32768;
                c.S0 = c.S0 | c.V0;
            }
            c.V0 = 2148073472;
            c.V0 = ps.ReadU32(c.V0 + 29768);
            if (c.V0 == 0)
            {
                c.V0 = 134348800;
            }
            else
            {
                c.V0 = 134348800;
                c.S0 = c.S0 | c.V0;
            }
            c.V0 = 2147942400;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 12054);
            if (c.V0 == 0)
            {
                c.V0 = 33554432;
            }
            else
            {
                c.V0 = 33554432;
                c.S0 = c.S0 | c.V0;
            }
            c.At = 2147942400;
            ps.WriteU32(c.At + 12076, c.S0);
            // func_8010DFF0(1,1) runs when bit 0x8000000 is set or 2148073472+29692 is nonzero.
            c.V0 = 134217728;
            c.V0 = c.S0 & c.V0;
            if (c.V0 != 0)
            {
                c.A0 = 1;
            }
            else
            {
                c.A0 = 1;
                c.V0 = 2148073472;
                c.V0 = ps.ReadU32(c.V0 + 29692);
                if (c.V0 == 0)
                {
                    c.V0 = 268435456;
                    goto block_108;
                }
                c.V0 = 268435456;
            }
            c.A1 = 1;
            c.RA = 2148579820;
            func_8010DFF0(c, m);
            c.V0 = 268435456;
            // Bit 0x10000000 writes 1 to +13356 and 0 to +13362; bit 0x20000000 sets bit 1 of
            // 2148073472+31736.
            block_108:
            c.V0 = c.S0 & c.V0;
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.At = 2147942400;
                ps.WriteU16(c.At + 13356, (ushort)(c.V0));
                c.At = 2147942400;
                ps.WriteU16(c.At + 13362, (ushort)(0));
            }
            c.V0 = 536870912;
            c.V0 = c.S0 & c.V0;
            if (c.V0 != 0)
            {
                c.V1 = 2148073472;
                c.V1 = c.V1 + 31736;
                c.V0 = ps.ReadU32(c.V1);
                c.V0 = c.V0 | 1;
                ps.WriteU32(c.V1, c.V0);
            }
            // Bit 256 is added after the wholesale write, so it survives into the checks below.
            c.V0 = 2147942400;
            c.V0 = ps.ReadU16(c.V0 + 12058);
            c.V1 = 2147942400;
            c.V1 = ps.ReadU16(c.V1 + 12060);
            c.V0 = c.V0 | c.V1;
            if (c.V0 == 0)
            {
                c.V1 = 65536;
            }
            else
            {
                c.V1 = 65536;
                c.V0 = 2147942400;
                c.V0 = ps.ReadU32(c.V0 + 12076);
                c.V0 = c.V0 | 256;
                c.At = 2147942400;
                ps.WriteU32(c.At + 12076, c.V0);
            }
            // Falling edge of bit 65536: it was set on the previous call, but neither 65536 nor
            // 262144 (mask 327680) is set now. This calls func_8010E168(1,12). Unless bits 49152
            // are set, counter +12040 then reloads with 12, +12062 with 4, and +13294 gets 33024.
            c.V0 = 2147942400;
            c.V0 = ps.ReadU32(c.V0 + 12072);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0)
            {
                c.V1 = 327680;
            }
            else
            {
                c.V1 = 327680;
                c.V0 = 2147942400;
                c.V0 = ps.ReadU32(c.V0 + 12076);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0)
                {
                    c.A0 = 1;
                }
                else
                {
                    c.A0 = 1;
                    c.A1 = 12;
                    c.RA = 2148580004;
                    func_8010E168(c, m);
                    c.V0 = 2147942400;
                    c.V0 = ps.ReadU32(c.V0 + 12076);
                    c.V0 = c.V0 & 49152;
                    if (c.V0 != 0)
                    {
                        c.V0 = 12;
                    }
                    else
                    {
                        c.V0 = 12;
                        c.At = 2147942400;
                        ps.WriteU16(c.At + 12040, (ushort)(c.V0));
                        c.V0 = 4;
                        c.At = 2147942400;
                        ps.WriteU16(c.At + 12062, (ushort)(c.V0));
                        c.V0 = 33024;
                        c.At = 2147942400;
                        ps.WriteU16(c.At + 13294, (ushort)(c.V0));
                    }
                }
            }
            c.A0 = 2148204544;
            c.A0 = c.A0 + 304;
            c.A1 = 2148204544;
            c.A1 = c.A1 + 440;
            c.RA = 2148580084;
            PlayAnimation(c, m);
            // With bit 262144 set, a negative +13354 sets the top bit of +13358, and +13340 and
            // +13332 are zeroed. Otherwise +13332 becomes 1 and +13340 and +13334 are zeroed.
            // Either way the HandleDamage input at +13340 lasts one call.
            c.V0 = 2147942400;
            c.V0 = ps.ReadU32(c.V0 + 12076);
            c.V1 = 262144;
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.V0 = 2147942400;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 13354);
                if ((int)c.V0 < 0)
                {
                    c.V0 = 2147942400;
                    c.V0 = ps.ReadU16(c.V0 + 13358);
                    c.V0 = c.V0 | 32768;
                    c.At = 2147942400;
                    ps.WriteU16(c.At + 13358, (ushort)(c.V0));
                }
                c.At = 2147942400;
                ps.WriteU16(c.At + 13340, (ushort)(0));
                c.At = 2147942400;
                ps.WriteU16(c.At + 13332, (ushort)(0));
                goto block_109;
            }
            c.At = 2147942400;
            ps.WriteU16(c.At + 13332, (ushort)(c.V0));
            c.At = 2147942400;
            ps.WriteU16(c.At + 13340, (ushort)(0));
            c.At = 2147942400;
            ps.WriteU16(c.At + 13334, (ushort)(0));
            block_109:
            c.At = 2147942400;
            ps.WriteU32(c.At + 12084, 0);
            c.At = 2147942400;
            ps.WriteU16(c.At + 12186, (ushort)(0));
            c.RA = 2148580224;
            func_801093C4(c, m);
            c.V0 = 2147942400;
            c.V0 = ps.ReadU32(c.V0 + 12076);
            // Flag bits 16 or 64 end the call here: no afterimage, speed scaling, collision or
            // debug print.
            c.V0 = c.V0 & 80;
            if (c.V0 != 0)
            {
                c.A0 = 88;
                goto block_116;
            }
            c.A0 = 88;
            c.A1 = 4;
            c.RA = 2148580256;
            // When CheckEquipmentItemCount(88,4) is nonzero and none of flag bits 0x1050017 is
            // set, this adds bit 2 to byte +13297 and writes 272 at +13300 and 24 at +13306,
            // unless bit 2 or 4 of that byte is already set. The byte was cleared at the top of
            // this call.
            CheckEquipmentItemCount(c, m);
            if (c.V0 == 0)
            {
                c.V1 = 17104896;
            }
            else
            {
                c.V1 = 17104896;
                c.V0 = 2147942400;
                c.V0 = ps.ReadU32(c.V0 + 12076);
                c.V1 = c.V1 | 23;
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0)
                {
                    c.A0 = 2147942400;
                    c.A0 = c.A0 + 13297;
                    c.V1 = ps.ReadU8(c.A0);
                    c.V0 = c.V1 & 6;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.V1 | 2;
                    }
                    else
                    {
                        c.V0 = c.V1 | 2;
                        ps.WriteU8(c.A0, (byte)(c.V0));
                        c.V0 = 272;
                        c.At = 2147942400;
                        ps.WriteU16(c.At + 13300, (ushort)(c.V0));
                        c.V0 = 24;
                        c.At = 2147942400;
                        ps.WriteU16(c.At + 13306, (ushort)(c.V0));
                    }
                }
            }
            // Scaling rule shared with the restore after collision. When 2148073472+29768 is 41 or
            // more, or flag bit 4 is set and it is 13 or more, both speed words +13280 and +13284
            // are cut to 3/4 before collision and raised by 4/3 after. This is skipped while byte
            // +73 of the entity is nonzero.
            c.RA = 2148580352;
            InitPlayerAfterImage(c, m);
            c.V1 = 2148073472;
            c.V1 = ps.ReadU32(c.V1 + 29768);
            c.V0 = (int)c.V1 < 41 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 2147942400;
                c.V0 = ps.ReadU32(c.V0 + 12076);
                c.V0 = c.V0 & 4;
                if (c.V0 == 0)
                {
                    c.V0 = (int)c.V1 < 13 ? 1u : 0u;
                    goto block_110;
                }
                c.V0 = (int)c.V1 < 13 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 1077936128;
                    goto block_111;
                }
                c.V0 = 1077936128;
            }
            c.V0 = 2147942400;
            c.V0 = ps.ReadU32(c.V0 - 15432);
            c.V0 = ps.ReadU8(c.V0 + 73);
            if (c.V0 != 0)
            {
                c.V0 = 1077936128;
                goto block_111;
            }
            c.V0 = 1077936128;
            // x*3/4 rounded toward zero: adding 3 to a negative product corrects the arithmetic
            // shift. For example, 131072 gives 98304 and -5 gives -3.
            c.A0 = 2147942400;
            c.A0 = c.A0 + 13284;
            c.V1 = ps.ReadU32(c.A0);
            c.V0 = c.V1 << 1;
            c.V1 = c.V0 + c.V1;
            if ((int)c.V1 < 0)
            {
                c.V1 = c.V1 + 3;
            }
            c.V0 = 2147942400;
            c.V0 = ps.ReadU32(c.V0 + 13280);
            c.V1 = (uint)((int)c.V1 >> 2);
            ps.WriteU32(c.A0, c.V1);
            c.V1 = c.V0 << 1;
            c.V0 = c.V1 + c.V0;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 3;
            }
            c.V0 = (uint)((int)c.V0 >> 2);
            c.At = 2147942400;
            ps.WriteU32(c.At + 13280, c.V0);
            block_110:
            c.V0 = 1077936128;
            // Collision mode. When none of flag bits 0x40400005 is set, |+13280| is at most 131071
            // and the step is not 8, block_112 runs one CheckStageCollision_dra pass. Otherwise
            // the speeds are split into eighths for up to eight passes.
            block_111:
            c.V0 = c.V0 | 5;
            c.A0 = 2147942400;
            c.A0 = ps.ReadU32(c.A0 + 12076);
            // S1 keeps +12064 from before collision; it is stored at +12068 afterwards.
            c.S1 = 2147942400;
            c.S1 = ps.ReadU32(c.S1 + 12064);
            c.V0 = c.A0 & c.V0;
            if (c.V0 != 0)
            {
                c.V1 = 65536;
            }
            else
            {
                c.V1 = 65536;
                c.V0 = 2147942400;
                c.V0 = ps.ReadU32(c.V0 + 13280);
                c.V1 = c.V1 | 65535;
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0 - c.V0;
                }
                c.V1 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                if (c.V1 != 0)
                {
                    c.V0 = 8;
                }
                else
                {
                    c.V0 = 8;
                    c.V1 = 2147942400;
                    c.V1 = ps.ReadU16(c.V1 + 13316);
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 8388608;
                        goto block_112;
                    }
                    c.V0 = 8388608;
                }
            }
            // Both speeds are shifted right by 3 (arithmetic) and shifted back after the passes,
            // so their low three bits are dropped: 163847 comes back as 163840 and -9 as -16.
            c.V1 = 2147942400;
            c.V1 = c.V1 + 13280;
            c.V0 = ps.ReadU32(c.V1);
            c.V0 = (uint)((int)c.V0 >> 3);
            ps.WriteU32(c.V1, c.V0);
            c.V0 = 2147942400;
            c.V0 = ps.ReadU32(c.V0 + 13284);
            c.V1 = 2147942400;
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 13278);
            c.V0 = (uint)((int)c.V0 >> 3);
            c.At = 2147942400;
            ps.WriteU32(c.At + 13284, c.V0);
            // The first pass uses argument 1 unless flag bits 0x40400000 are set; all later passes
            // use 0. A negative halfword at +13278 skips any remaining pass.
            if ((int)c.V1 < 0)
            {
                c.V1 = 1077936128;
            }
            else
            {
                c.V1 = 1077936128;
                c.V0 = 2147942400;
                c.V0 = ps.ReadU32(c.V0 + 12076);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0)
                {
                    c.A0 = 1;
                }
                else
                {
                    c.A0 = 1;
                    c.A0 = 0;
                }
                c.RA = 2148580708;
                CheckStageCollision_dra(c, m);
            }
            c.S0 = 0;
            // Seven passes follow the first, eight in total, each moving by the eighth computed
            // above.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = 2147942400;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 13278);
                if ((int)c.V0 < 0)
                {
                    c.S0 = c.S0 + 1;
                }
                else
                {
                    c.S0 = c.S0 + 1;
                    c.A0 = 0;
                    c.RA = 2148580740;
                    CheckStageCollision_dra(c, m);
                }
                c.V0 = (int)c.S0 < 7 ? 1u : 0u;
            } while (c.V0 != 0);
            // If +13278 ended negative, the word +13276 is set to 4294901760.
            c.V0 = 2147942400;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 13278);
            if ((int)c.V0 >= 0)
            {
                c.V0 = 4294901760;
            }
            else
            {
                c.V0 = 4294901760;
                c.At = 2147942400;
                ps.WriteU32(c.At + 13276, c.V0);
            }
            c.V0 = 2147942400;
            c.V0 = ps.ReadU32(c.V0 + 13280);
            c.V1 = 2147942400;
            c.V1 = ps.ReadU32(c.V1 + 13284);
            c.V0 = c.V0 << 3;
            c.V1 = c.V1 << 3;
            c.At = 2147942400;
            ps.WriteU32(c.At + 13280, c.V0);
            c.At = 2147942400;
            ps.WriteU32(c.At + 13284, c.V1);
            goto block_113;
            // Single pass, with argument 0 when flag bit 0x800000 is set and 1 otherwise.
            block_112:
            c.V0 = c.A0 & c.V0;
            if (c.V0 == 0)
            {
                c.A0 = 1;
            }
            else
            {
                c.A0 = 1;
                c.A0 = 0;
            }
            c.RA = 2148580852;
            CheckStageCollision_dra(c, m);
            block_113:
            c.V1 = 2148073472;
            c.V1 = ps.ReadU32(c.V1 + 29768);
            c.At = 2147942400;
            ps.WriteU32(c.At + 12068, c.S1);
            c.V0 = (int)c.V1 < 41 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 2147942400;
                c.V0 = ps.ReadU32(c.V0 + 12076);
                c.V0 = c.V0 & 4;
                if (c.V0 == 0)
                {
                    c.V0 = (int)c.V1 < 13 ? 1u : 0u;
                    goto block_114;
                }
                c.V0 = (int)c.V1 < 13 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    goto block_114;
                }
            }
            // Restore by 4/3. Multiplying 4x by 1431655766 (0x55555556) leaves x*4/3 in the high
            // word, and subtracting the sign bit rounds toward zero. For example, 98304 gives
            // 131072 and 3 gives 4, so a value such as 5 comes back as 4, not 5.
            c.V0 = 2147942400;
            c.V0 = ps.ReadU32(c.V0 - 15432);
            c.V0 = ps.ReadU8(c.V0 + 73);
            if (c.V0 != 0)
            {
                c.A1 = 1431633920;
            }
            else
            {
                c.A1 = 1431633920;
                c.A2 = 2147942400;
                c.A2 = c.A2 + 13284;
                c.V1 = ps.ReadU32(c.A2);
                c.A1 = c.A1 | 21846;
                c.V1 = c.V1 << 2;
                long firstProduct = (long)(int)c.V1 * (int)c.A1;
                c.LO = unchecked((uint)firstProduct);
                c.HI = (uint)(firstProduct >> 32);
                c.A0 = 2147942400;
                c.A0 = ps.ReadU32(c.A0 + 13280);
                c.V0 = c.HI;
                c.A0 = c.A0 << 2;
                long secondProduct = (long)(int)c.A0 * (int)c.A1;
                c.LO = unchecked((uint)secondProduct);
                c.HI = (uint)(secondProduct >> 32);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 = c.V0 - c.V1;
                c.A0 = (uint)((int)c.A0 >> 31);
                ps.WriteU32(c.A2, c.V0);
                c.V0 = c.HI;
                c.V0 = c.V0 - c.A0;
                c.At = 2147942400;
                ps.WriteU32(c.At + 13280, c.V0);
            }
            // Byte +73 of the entity is cleared every call, so only a value set since the previous
            // call affects the scaling.
            block_114:
            c.V0 = 2147942400;
            c.V0 = ps.ReadU32(c.V0 - 15432);
            ps.WriteU8(c.V0 + 73, (byte)(0));
            c.RA = 2148581036;
            DrawPlayerAfterImage(c, m);
            // When +13356 equals 13, the halfword +13358 yields two indexes. Its low 15 bits times
            // 4 pick a pointer from 2148335616-440. The whole value, taken as signed and times 2,
            // picks a halfword from 2148204544-12768. That halfword is added to the one at
            // 2148794368-20788 and stored at pointer+4. For example, 0x0003 gives offsets 12 and
            // 6, and 0x8003 gives 12 and -65530.
            c.V1 = 2147942400;
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 13356);
            c.V0 = 13;
            if (c.V1 == c.V0)
            {
                c.V0 = 2147942400;
                c.V0 = ps.ReadU16(c.V0 + 13358);
                c.V1 = 2148794368;
                c.V1 = ps.ReadU16(c.V1 - 20788);
                c.A0 = c.V0 & 32767;
                c.A0 = c.A0 << 2;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 15);
                c.At = 2148204544;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU16(c.At - 12768);
                c.At = 2148335616;
                c.At = c.At + c.A0;
                c.A0 = ps.ReadU32(c.At - 440);
                c.V1 = c.V1 + c.V0;
                ps.WriteU16(c.A0 + 4, (ushort)(c.V1));
            }
            // Debug print of the step and +12166 through FntPrint, using the format strings at
            // 2148401152+3624 and +3636.
            block_115:
            c.A1 = 2147942400;
            c.A1 = ps.ReadU16(c.A1 + 13316);
            c.A0 = 2148401152;
            c.A0 = c.A0 + 3624;
            c.RA = 2148581144;
            SoTN_main.FntPrint(c, m);
            c.A1 = 2147942400;
            c.A1 = ps.ReadU16(c.A1 + 12166);
            c.A0 = 2148401152;
            c.A0 = c.A0 + 3636;
            c.RA = 2148581168;
            SoTN_main.FntPrint(c, m);
            // The epilogue mirrors the prologue; it is also the target of the early exit on flag
            // bits 16 and 64.
            block_116:
            c.RA = ps.ReadU32(c.SP + 68);
            c.FP = ps.ReadU32(c.SP + 64);
            c.S7 = ps.ReadU32(c.SP + 60);
            c.S6 = ps.ReadU32(c.SP + 56);
            c.S5 = ps.ReadU32(c.SP + 52);
            c.S4 = ps.ReadU32(c.SP + 48);
            c.S3 = ps.ReadU32(c.SP + 44);
            c.S2 = ps.ReadU32(c.SP + 40);
            c.S1 = ps.ReadU32(c.SP + 36);
            c.S0 = ps.ReadU32(c.SP + 32);
            c.SP = c.SP + 72;
        }
#endif
    }
}
