/*
 * Runs one update of the entity whose record address arrives in A0, choosing its work by the state
 * halfword at +44. State 0 sets the entity up and moves it to state 1, state 1 probes along the
 * direction taken from the +124 halfword and then moves the entity, state 2 counts a timer down,
 * and any other value only refreshes the linked records. State 0 gets an index from a routine read
 * from a table, stores it at +100, and fills every record in the list that starts at a fixed base
 * plus 52 times that index. States 1 and 2 and the final refresh all walk that same list again.
 * The halfword at +130 is zeroed on entry; if it becomes nonzero during the probe, the probe stops
 * early. The method saves S0–S7, FP and RA in its own 104-byte frame and restores them on every
 * exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {

public static partial class SoTN_rbo5 {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySubwpnReboundStone_rbo5(CpuContext c, IMemory m) {
        // The cast gives the sized ReadU8/ReadU16/WriteU16 accessors used throughout. It throws if
        // a different IMemory is passed.
        var ps = (PSMemory)m;
        // Frame layout: offsets 64 to 100 hold the saved registers. The word at SP+16 is the
        // buffer that the probe routine fills with flags.
        c.SP = c.SP - 104;
        ps.WriteU32(c.SP + 68, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 100, c.RA);
        ps.WriteU32(c.SP + 96, c.FP);
        ps.WriteU32(c.SP + 92, c.S7);
        ps.WriteU32(c.SP + 88, c.S6);
        ps.WriteU32(c.SP + 84, c.S5);
        ps.WriteU32(c.SP + 80, c.S4);
        ps.WriteU32(c.SP + 76, c.S3);
        ps.WriteU32(c.SP + 72, c.S2);
        ps.WriteU32(c.SP + 64, c.S0);
        // Dispatches on the state halfword. 1 falls through to the probe after this block, 0 goes
        // to label_0, 2 goes to label_10, and 3 and above go to label_14. ReadU16 is unsigned, so
        // the 'less than 2' test admits only 0 and 1.
        c.V1 = ps.ReadU16(c.S1 + 44);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            // +130 is cleared in every state. Any nonzero value seen later in this call was
            // therefore written by code that runs during this call.
            ps.WriteU16(c.S1 + 130, 0);
        } else {
            ps.WriteU16(c.S1 + 130, 0);
            c.V0 = ((int)c.V1 < 2 ? 1u : 0u);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.S2 = 0;
                    goto label_0;
                };
                c.S2 = 0;
                goto label_14;
            };
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.S2 = 0;
                goto label_10;
            };
            c.S2 = 0;
            goto label_14;
        label_0:;
            // State 0 setup starts by calling InitializeEntity_rbo5 with a fixed address in A0.
            // The entity itself stays in S1.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 1072);
            c.RA = 2149385228;
            InitializeEntity_rbo5(c, m);
            c.V0 = 2149384192;
            c.V0 = ps.ReadU32(c.V0 + 17228);
            // If bit 16384 of that global word is set, the signed halfword at +64 is halved with
            // rounding toward zero. Adding the sign bit before the arithmetic shift turns -5 into
            // (-5+1)>>1 = -2 rather than -3, while 5 gives 2.
            c.V0 = (uint)(c.V0 & 16384);
            if (c.V0 == 0) {
                c.A0 = 2;
            } else {
                c.A0 = 2;
                c.V0 = ps.ReadU16(c.S1 + 64);
                c.V0 = (uint)(c.V0 << 16);
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(c.V0 >> 31);
                c.V1 = (uint)(c.V1 + c.V0);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU16(c.S1 + 64, (ushort)(c.V1));
            };
            // Calls the routine whose address sits in a fixed table slot, with A0 = 2 and A1 = 8.
            // Its V0 result is sign-extended from 16 bits and kept at +100 as the list index.
            c.V0 = 2147745792;
            c.V0 = (uint)(c.V0 - 14408);
            c.V0 = ps.ReadU32(c.V0 + 0);
            c.A1 = 8;
            c.RA = 2149385304;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            // A result of -1 is still stored, but the entity then goes straight to
            // DestroyEntity_rbo5 at label_11 and no record is filled.
            if (c.V0 == c.V1) {
                ps.WriteU32(c.S1 + 100, c.V0);
                goto label_11;
            };
            ps.WriteU32(c.S1 + 100, c.V0);
            c.S2 = 0;
            // FP becomes the entity's +2 halfword and S7 its +6 halfword minus 12. Both are copied
            // into each record below, and +6 itself is written back with the 12 subtracted.
            c.A0 = ps.ReadU16(c.S1 + 6);
            c.FP = ps.ReadU16(c.S1 + 2);
            c.V1 = ps.ReadU32(c.S1 + 100);
            c.A0 = (uint)(c.A0 - 12);
            c.S7 = c.A0;
            // Address of the first record is base + index × 52, computed as ((v×2+v)×4+v)×4 = 52v.
            // For example, index 3 gives base+156. The same formula is repeated at label_12 and
            // label_14.
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 2148007936;
            c.V1 = (uint)(c.V1 + 28652);
            c.A1 = (uint)(c.V0 + c.V1);
            // The walk runs only when that address is nonzero. Each record's word at +0 links to
            // the next record, and a zero link ends the list.
            if (c.A1 == 0) {
                ps.WriteU16(c.S1 + 6, (ushort)(c.A0));
            } else {
                ps.WriteU16(c.S1 + 6, (ushort)(c.A0));
                c.A0 = 255;
                c.V1 = 127;
                c.T1 = 2147942400;
                c.T1 = (uint)(c.T1 + 25340);
                c.T0 = 51;
                c.A3 = 59;
                c.A2 = 20;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Each record starts with bytes 255 at +16 and +4, and 127 at +17 and +5. The
                    // refresh at label_14 later lowers the +16/+17 pair and copies them into
                    // +4/+5.
                    ps.WriteU8(c.A1 + 16, (byte)(c.A0));
                    ps.WriteU8(c.A1 + 4, (byte)(c.A0));
                    ps.WriteU8(c.A1 + 17, (byte)(c.V1));
                    ps.WriteU8(c.A1 + 5, (byte)(c.V1));
                    // +38 gets a global halfword plus 2 and +48 gets a delay of 20. +50 gets 51
                    // for the first record (S2 == 0) and 59 for every later record. 51 has bit 8
                    // clear and 59 has it set, which matters for the refresh.
                    c.V0 = ps.ReadU16(c.T1 + 0);
                    ps.WriteU16(c.A1 + 50, (ushort)(c.T0));
                    c.V0 = (uint)(c.V0 + 2);
                    if (c.S2 == 0) {
                        ps.WriteU16(c.A1 + 38, (ushort)(c.V0));
                    } else {
                        ps.WriteU16(c.A1 + 38, (ushort)(c.V0));
                        ps.WriteU16(c.A1 + 50, (ushort)(c.A3));
                    };
                    ps.WriteU16(c.A1 + 20, (ushort)(c.FP));
                    ps.WriteU16(c.A1 + 8, (ushort)(c.FP));
                    ps.WriteU16(c.A1 + 22, (ushort)(c.S7));
                    ps.WriteU16(c.A1 + 10, (ushort)(c.S7));
                    ps.WriteU16(c.A1 + 48, (ushort)(c.A2));
                    c.A1 = ps.ReadU32(c.A1 + 0);
                    if (c.A1 == 0) break;
                    c.S2 = (uint)(c.S2 + 1);
                }
                c.S2 = (uint)(c.S2 + 1);
            };
            // ORs fixed flag bits into the word at +52, keeping any bits already set.
            c.V0 = ps.ReadU32(c.S1 + 52);
            c.V1 = 411041792;
            c.V0 = (uint)(c.V0 | c.V1);
            ps.WriteU32(c.S1 + 52, (uint)(c.V0));
            // +36 gets the same global halfword plus 2 that every record received at +38.
            c.V0 = 2147942400;
            c.V0 = ps.ReadU16(c.V0 + 25340);
            c.V0 = (uint)(c.V0 + 2);
            ps.WriteU16(c.S1 + 36, (ushort)(c.V0));
            // The base value of +124 is 2432 when the global halfword at +25324 is nonzero, and
            // 3712 otherwise.
            c.V0 = 2147942400;
            c.V0 = ps.ReadU16(c.V0 + 25324);
            if (c.V0 != 0) {
                c.V0 = 2432;
            } else {
                c.V0 = 2432;
                c.V0 = 3712;
            };
            ps.WriteU16(c.S1 + 124, (ushort)(c.V0));
            c.RA = 2149385560;
            SoTN_main.rand(c, m);
            // +126 starts at 64 and is the countdown that state 2 uses. +44 is set to 1, so the
            // next call runs the probe.
            c.V1 = 64;
            c.A0 = 1;
            ps.WriteU16(c.S1 + 126, (ushort)(c.V1));
            c.V1 = ps.ReadU16(c.S1 + 124);
            // Shifts +124 by (rand & 127) − 64, a range of −64 to +63. A base of 2432 therefore
            // yields 2368 to 2495.
            c.V0 = (uint)(c.V0 & 127);
            ps.WriteU16(c.S1 + 44, (ushort)(c.A0));
            c.V1 = (uint)(c.V1 - 64);
            c.V1 = (uint)(c.V1 + c.V0);
            ps.WriteU16(c.S1 + 124, (ushort)(c.V1));
            // Passes 1548 to the routine in a second table slot, then joins the shared refresh at
            // label_14 with S2 = 0.
            c.V0 = 2147745792;
            c.V0 = (uint)(c.V0 - 14372);
            c.V0 = ps.ReadU32(c.V0 + 0);
            c.A0 = 1548;
            c.RA = 2149385616;
            Dispatcher.Call(c, m, c.V0);
            c.S2 = 0;
            goto label_14;
        };
        // If bit 256 of +52 is set, state 1 skips the probe. It calls
        // CreateEntFactoryFromEntity_rbo5 with the entity, 10 and 0, passes 1700 to the table
        // routine, and sets state 2 through label_8.
        c.V0 = ps.ReadU32(c.S1 + 52);
        c.V0 = (uint)(c.V0 & 256);
        if (c.V0 == 0) {
            c.A0 = c.S1;
        } else {
            c.A0 = c.S1;
            c.A1 = 10;
            c.A2 = 0;
            c.RA = 2149385656;
            CreateEntFactoryFromEntity_rbo5(c, m);
            c.V0 = 2147745792;
            c.V0 = (uint)(c.V0 - 14372);
            c.V0 = ps.ReadU32(c.V0 + 0);
            c.A0 = 1700;
            c.RA = 2149385676;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2;
            goto label_8;
        };
        // FP and S7 capture the current +2 and +6 halfwords for the refresh. S4 =
        // SoTN_main.rcos(+124) × 16 and S3 = −SoTN_main.rsin(+124) × 16 are the per-step deltas.
        c.FP = ps.ReadU16(c.S1 + 2);
        c.A0 = (uint)((short)(ps.ReadU16(c.S1 + 124)));
        c.S7 = ps.ReadU16(c.S1 + 6);
        c.S2 = 0;
        c.RA = 2149385704;
        SoTN_main.rcos(c, m);
        c.A0 = (uint)((short)(ps.ReadU16(c.S1 + 124)));
        c.S4 = (uint)(c.V0 << 4);
        c.RA = 2149385716;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)(0 - c.V0);
        c.S3 = (uint)(c.V0 << 4);
        // S6 and S5 are local copies of words +0 and +4. Only these copies advance in the loop;
        // the entity's own words are not written here.
        c.S6 = ps.ReadU32(c.S1 + 0);
        c.S5 = ps.ReadU32(c.S1 + 4);
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // First probe of each step: the table routine gets the upper 16 bits of S6 and of
            // S5+S3 (arithmetic shifts keep the sign), A2 = SP+16 to receive the flags, and A3 =
            // 0.
            c.A0 = (uint)((int)c.S6 >> 16);
            c.A1 = (uint)(c.S5 + c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = (uint)(c.SP + 16);
            c.V0 = 2147745792;
            c.V0 = (uint)(c.V0 - 14404);
            c.V0 = ps.ReadU32(c.V0 + 0);
            c.A3 = 0;
            c.RA = 2149385768;
            Dispatcher.Call(c, m, c.V0);
            // Bit 0 of the returned flags gates every reaction. When it is clear, only A0 is
            // prepared for the second probe.
            c.V1 = ps.ReadU32(c.SP + 16);
            c.V0 = (uint)(c.V1 & 1);
            if (c.V0 == 0) {
                c.A0 = (uint)(c.S6 + c.S4);
            } else {
                c.A0 = (uint)(c.S6 + c.S4);
                // S0 keeps the flag bits under mask 63488 whatever the sign of S3. For S3 > 0,
                // ReboundStoneBounce1_rbo5 gets 2048 when S0 is zero or flag bit 2048 is set. S0
                // is then compared with 32768 through 57344, and each match calls the routine at a
                // fixed address with its own A0.
                if ((int)c.S3 <= 0) {
                    c.S0 = (uint)(c.V1 & 63488);
                } else {
                    c.S0 = (uint)(c.V1 & 63488);
                    if (c.S0 == 0) {
                        c.V0 = (uint)(c.V1 & 2048);
                    } else {
                        c.V0 = (uint)(c.V1 & 2048);
                        if (c.V0 == 0) {
                            c.T2 = 32768;
                            goto label_1;
                        };
                        c.T2 = 32768;
                    };
                    c.A0 = 2048;
                    c.RA = 2149385820;
                    ReboundStoneBounce1_rbo5(c, m);
                    c.T2 = 32768;
                label_1:;
                    // Each comparison constant is loaded in both arms and reloaded after the call.
                    // That keeps it ready on either path even if the call changes V0 or T2.
                    if (c.S0 != c.T2) {
                        c.V0 = 36864;
                    } else {
                        c.V0 = 36864;
                        c.A0 = 512;
                        c.RA = 2149385840;
                        Dispatcher.Call(c, m, 2149385020);
                        c.V0 = 36864;
                    };
                    if (c.S0 != c.V0) {
                        c.V0 = 40960;
                    } else {
                        c.V0 = 40960;
                        c.A0 = 302;
                        c.RA = 2149385860;
                        Dispatcher.Call(c, m, 2149385020);
                        c.V0 = 40960;
                    };
                    if (c.S0 != c.V0) {
                        c.T2 = 49152;
                    } else {
                        c.T2 = 49152;
                        c.A0 = 160;
                        c.RA = 2149385880;
                        Dispatcher.Call(c, m, 2149385020);
                        c.T2 = 49152;
                    };
                    if (c.S0 != c.T2) {
                        c.V0 = 53248;
                    } else {
                        c.V0 = 53248;
                        c.A0 = 1536;
                        c.RA = 2149385900;
                        Dispatcher.Call(c, m, 2149385020);
                        c.V0 = 53248;
                    };
                    if (c.S0 != c.V0) {
                        c.V0 = 57344;
                    } else {
                        c.V0 = 57344;
                        c.A0 = 1746;
                        c.RA = 2149385920;
                        Dispatcher.Call(c, m, 2149385020);
                        c.V0 = 57344;
                    };
                    if (c.S0 == c.V0) {
                        c.A0 = 1888;
                        c.RA = 2149385940;
                        Dispatcher.Call(c, m, 2149385020);
                    };
                };
                // For S3 < 0, ReboundStoneBounce1_rbo5(2048) runs when S0 is zero or has bit
                // 32768. Matches for 2048 through 26624 then pass 3584, 3794, 3936, 2560, 2350 and
                // 2208 in order. When S3 is zero, neither block runs.
                if ((int)c.S3 < 0) {
                    if (c.S0 == 0) {
                        c.V0 = (uint)(c.S0 & 32768);
                    } else {
                        c.V0 = (uint)(c.S0 & 32768);
                        if (c.V0 == 0) {
                            c.T2 = 2048;
                            goto label_2;
                        };
                        c.T2 = 2048;
                    };
                    c.A0 = 2048;
                    c.RA = 2149385972;
                    ReboundStoneBounce1_rbo5(c, m);
                    c.T2 = 2048;
                label_2:;
                    if (c.S0 != c.T2) {
                        c.V0 = 6144;
                    } else {
                        c.V0 = 6144;
                        c.A0 = 3584;
                        c.RA = 2149385992;
                        Dispatcher.Call(c, m, 2149385020);
                        c.V0 = 6144;
                    };
                    if (c.S0 != c.V0) {
                        c.V0 = 10240;
                    } else {
                        c.V0 = 10240;
                        c.A0 = 3794;
                        c.RA = 2149386012;
                        Dispatcher.Call(c, m, 2149385020);
                        c.V0 = 10240;
                    };
                    if (c.S0 != c.V0) {
                        c.V0 = 18432;
                    } else {
                        c.V0 = 18432;
                        c.A0 = 3936;
                        c.RA = 2149386032;
                        Dispatcher.Call(c, m, 2149385020);
                        c.V0 = 18432;
                    };
                    if (c.S0 != c.V0) {
                        c.V0 = 22528;
                    } else {
                        c.V0 = 22528;
                        c.A0 = 2560;
                        c.RA = 2149386052;
                        Dispatcher.Call(c, m, 2149385020);
                        c.V0 = 22528;
                    };
                    if (c.S0 != c.V0) {
                        c.V0 = 26624;
                    } else {
                        c.V0 = 26624;
                        c.A0 = 2350;
                        c.RA = 2149386072;
                        Dispatcher.Call(c, m, 2149385020);
                        c.V0 = 26624;
                    };
                    if (c.S0 != c.V0) {
                        c.A0 = (uint)(c.S6 + c.S4);
                        goto label_3;
                    };
                    c.A0 = (uint)(c.S6 + c.S4);
                    c.A0 = 2208;
                    c.RA = 2149386092;
                    Dispatcher.Call(c, m, 2149385020);
                };
                // Every branch leaves A0 = S6+S4 for the second probe.
                c.A0 = (uint)(c.S6 + c.S4);
            };
        label_3:;
            // The second probe pairs the advanced S6 with the unadvanced S5, so each delta is
            // tested on its own.
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.S5 >> 16);
            c.A2 = (uint)(c.SP + 16);
            c.V0 = 2147745792;
            c.V0 = (uint)(c.V0 - 14404);
            c.V0 = ps.ReadU32(c.V0 + 0);
            c.A3 = 0;
            c.RA = 2149386128;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = ps.ReadU32(c.SP + 16);
            c.V0 = (uint)(c.A0 & 1);
            if (c.V0 != 0) {
                // For S4 > 0, ReboundStoneBounce1_rbo5 gets 1024 when S0 is zero, when both flag
                // bits of 18432 are set, or when both bits of 49152 are set. Matches for 2048 to
                // 40960 then pick their A0.
                if ((int)c.S4 <= 0) {
                    c.S0 = (uint)(c.A0 & 63488);
                } else {
                    c.S0 = (uint)(c.A0 & 63488);
                    if (c.S0 == 0) {
                        c.V1 = (uint)(c.A0 & 18432);
                    } else {
                        c.V1 = (uint)(c.A0 & 18432);
                        c.V0 = 18432;
                        if (c.V1 == c.V0) {
                            c.V0 = (uint)(c.A0 & 49152);
                        } else {
                            c.V0 = (uint)(c.A0 & 49152);
                            c.T2 = 49152;
                            if (c.V0 != c.T2) {
                                c.T2 = 2048;
                                goto label_4;
                            };
                            c.T2 = 2048;
                        };
                    };
                    c.A0 = 1024;
                    c.RA = 2149386196;
                    ReboundStoneBounce1_rbo5(c, m);
                    c.T2 = 2048;
                label_4:;
                    if (c.S0 != c.T2) {
                        c.V0 = 6144;
                    } else {
                        c.V0 = 6144;
                        c.A0 = 3584;
                        c.RA = 2149386216;
                        Dispatcher.Call(c, m, 2149385020);
                        c.V0 = 6144;
                    };
                    if (c.S0 != c.V0) {
                        c.V0 = 10240;
                    } else {
                        c.V0 = 10240;
                        c.A0 = 3794;
                        c.RA = 2149386236;
                        Dispatcher.Call(c, m, 2149385020);
                        c.V0 = 10240;
                    };
                    if (c.S0 != c.V0) {
                        c.T2 = 32768;
                    } else {
                        c.T2 = 32768;
                        c.A0 = 3936;
                        c.RA = 2149386256;
                        Dispatcher.Call(c, m, 2149385020);
                        c.T2 = 32768;
                    };
                    if (c.S0 != c.T2) {
                        c.V0 = 36864;
                    } else {
                        c.V0 = 36864;
                        c.A0 = 512;
                        c.RA = 2149386276;
                        Dispatcher.Call(c, m, 2149385020);
                        c.V0 = 36864;
                    };
                    if (c.S0 != c.V0) {
                        c.V0 = 40960;
                    } else {
                        c.V0 = 40960;
                        c.A0 = 302;
                        c.RA = 2149386296;
                        Dispatcher.Call(c, m, 2149385020);
                        c.V0 = 40960;
                    };
                    if (c.S0 == c.V0) {
                        c.A0 = 160;
                        c.RA = 2149386316;
                        Dispatcher.Call(c, m, 2149385020);
                    };
                };
                // For S4 < 0, the bounce with 1024 runs when S0 is zero, when S0 & 18432 equals
                // 2048, or when S0 & 49152 equals 32768. These tests use the masked S0, not the
                // raw flags.
                if ((int)c.S4 < 0) {
                    if (c.S0 == 0) {
                        c.V0 = (uint)(c.S0 & 18432);
                    } else {
                        c.V0 = (uint)(c.S0 & 18432);
                        c.T2 = 2048;
                        if (c.V0 == c.T2) {
                            c.V0 = (uint)(c.S0 & 49152);
                        } else {
                            c.V0 = (uint)(c.S0 & 49152);
                            c.T2 = 32768;
                            if (c.V0 != c.T2) {
                                c.V0 = 18432;
                                goto label_5;
                            };
                            c.V0 = 18432;
                        };
                    };
                    c.A0 = 1024;
                    c.RA = 2149386364;
                    ReboundStoneBounce1_rbo5(c, m);
                    c.V0 = 18432;
                label_5:;
                    if (c.S0 != c.V0) {
                        c.V0 = 22528;
                    } else {
                        c.V0 = 22528;
                        c.A0 = 2560;
                        c.RA = 2149386384;
                        Dispatcher.Call(c, m, 2149385020);
                        c.V0 = 22528;
                    };
                    if (c.S0 != c.V0) {
                        c.V0 = 26624;
                    } else {
                        c.V0 = 26624;
                        c.A0 = 2350;
                        c.RA = 2149386404;
                        Dispatcher.Call(c, m, 2149385020);
                        c.V0 = 26624;
                    };
                    if (c.S0 != c.V0) {
                        c.T2 = 49152;
                    } else {
                        c.T2 = 49152;
                        c.A0 = 2208;
                        c.RA = 2149386424;
                        Dispatcher.Call(c, m, 2149385020);
                        c.T2 = 49152;
                    };
                    if (c.S0 != c.T2) {
                        c.V0 = 53248;
                    } else {
                        c.V0 = 53248;
                        c.A0 = 1536;
                        c.RA = 2149386444;
                        Dispatcher.Call(c, m, 2149385020);
                        c.V0 = 53248;
                    };
                    if (c.S0 != c.V0) {
                        c.V0 = 57344;
                    } else {
                        c.V0 = 57344;
                        c.A0 = 1746;
                        c.RA = 2149386464;
                        Dispatcher.Call(c, m, 2149385020);
                        c.V0 = 57344;
                    };
                    if (c.S0 == c.V0) {
                        c.A0 = 1888;
                        c.RA = 2149386484;
                        Dispatcher.Call(c, m, 2149385020);
                    };
                };
            };
            // A nonzero +130 advances S6 once more and leaves for label_6. Otherwise the loop runs
            // up to six steps, counted in S2, advancing S5 between steps.
            c.V0 = (uint)((short)(ps.ReadU16(c.S1 + 130)));
            if (c.V0 != 0) {
                c.S6 = (uint)(c.S6 + c.S4);
                goto label_6;
            };
            c.S6 = (uint)(c.S6 + c.S4);
            c.S2 = (uint)(c.S2 + 1);
            c.V0 = ((int)c.S2 < 6 ? 1u : 0u);
            if (c.V0 == 0) break;
            c.S5 = (uint)(c.S5 + c.S3);
        }
        c.S5 = (uint)(c.S5 + c.S3);
        goto label_7;
    label_6:;
        // This early end makes the same factory call and 1700 call as the bit-256 path. The new
        // state is then chosen by the bounds test at label_7.
        c.A0 = c.S1;
        c.A1 = 10;
        c.A2 = 0;
        c.RA = 2149386540;
        CreateEntFactoryFromEntity_rbo5(c, m);
        c.V0 = 2147745792;
        c.V0 = (uint)(c.V0 - 14372);
        c.V0 = ps.ReadU32(c.V0 + 0);
        c.A0 = 1700;
        c.RA = 2149386560;
        Dispatcher.Call(c, m, c.V0);
    label_7:;
        // Bounds test: (h + 64) & 0xFFFF < 385 accepts signed halfwords from −64 to 320. For
        // example, 320 gives 384 and passes; 321 gives 385, and −65 wraps to 65535, so both fail.
        // +2 is tested first, then +6.
        c.V0 = ps.ReadU16(c.S1 + 2);
        c.V0 = (uint)(c.V0 + 64);
        c.V0 = (uint)(c.V0 & 65535);
        c.V0 = (c.V0 < 385 ? 1u : 0u);
        if (c.V0 == 0) {
            c.V0 = 2;
        } else {
            c.V0 = 2;
            c.V0 = ps.ReadU16(c.S1 + 6);
            c.V0 = (uint)(c.V0 + 64);
            c.V0 = (uint)(c.V0 & 65535);
            c.V0 = (c.V0 < 385 ? 1u : 0u);
            // Leaving either range, or +128 being 5, sets state 2. Only an entity that is in range
            // with +128 not equal to 5 moves at label_9.
            if (c.V0 == 0) {
                c.V0 = 5;
            } else {
                c.V0 = 5;
                c.V1 = (uint)((short)(ps.ReadU16(c.S1 + 128)));
                if (c.V1 != c.V0) goto label_9;
            };
            c.V0 = 2;
        };
    label_8:;
        // Stores the chosen state, then clears S2 at label_13 before the refresh.
        ps.WriteU16(c.S1 + 44, (ushort)(c.V0));
        goto label_13;
    label_9:;
        // Word +0 gains (rcos result × 16 × 1024) >> 8, which is 64 times the rcos result. For
        // example, 4096 gives 65536 × 1024 >> 8 = 262144. The product is formed in 64 bits, and
        // only its low 32 bits (LO) are shifted.
        c.A0 = (uint)((short)(ps.ReadU16(c.S1 + 124)));
        c.S2 = 0;
        c.RA = 2149386656;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)(c.V0 << 4);
        c.T2 = 1024;
        {
            long i = (long)(int)c.V0 * (long)(int)c.T2;
            c.LO = (uint)i;
            c.HI = (uint)(i >> 32);
        }
        c.A0 = (uint)((short)(ps.ReadU16(c.S1 + 124)));
        c.V0 = ps.ReadU32(c.S1 + 0);
        c.V1 = (uint)c.LO;
        c.S4 = (uint)((int)c.V1 >> 8);
        c.V0 = (uint)(c.S4 + c.V0);
        ps.WriteU32(c.S1 + 0, c.V0);
        c.RA = 2149386696;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)(c.V0 << 4);
        c.T2 = 1024;
        {
            long i = (long)(int)c.V0 * (long)(int)c.T2;
            c.LO = (uint)i;
            c.HI = (uint)(i >> 32);
        }
        // Word +4 moves by the negated rsin result scaled the same way, so its sign matches S3 in
        // the probe.
        c.V1 = ps.ReadU32(c.S1 + 4);
        c.V0 = (uint)c.LO;
        c.V0 = (uint)(0 - c.V0);
        c.S3 = (uint)((int)c.V0 >> 8);
        c.V1 = (uint)(c.S3 + c.V1);
        ps.WriteU32(c.S1 + 4, c.V1);
        goto label_14;
    label_10:;
        // State 2 decrements +126 and reads it back signed. Reaching 0 destroys the entity, and
        // reaching 32 clears +60.
        c.FP = ps.ReadU16(c.S1 + 2);
        c.V0 = ps.ReadU16(c.S1 + 126);
        c.S7 = ps.ReadU16(c.S1 + 6);
        c.V0 = (uint)(c.V0 - 1);
        ps.WriteU16(c.S1 + 126, (ushort)(c.V0));
        c.V0 = (uint)(c.V0 << 16);
        c.V1 = (uint)((int)c.V0 >> 16);
        if (c.V1 != 0) {
            c.V0 = 32;
            goto label_12;
        };
        c.V0 = 32;
    label_11:;
        c.A0 = c.S1;
        c.RA = 2149386780;
        // This is the one path that skips the record refresh and goes straight to the register
        // restore.
        DestroyEntity_rbo5(c, m);
        goto label_17;
    label_12:;
        if (c.V1 == c.V0) {
            ps.WriteU16(c.S1 + 60, 0);
        };
        // Every record gets +48 = 0, so the refresh below lowers values on this same pass with no
        // delay.
        c.V0 = ps.ReadU32(c.S1 + 100);
        c.V1 = (uint)(c.V0 << 1);
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = (uint)(c.V1 << 2);
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = (uint)(c.V1 << 2);
        c.V0 = 2148007936;
        c.V0 = (uint)(c.V0 + 28652);
        c.A1 = (uint)(c.V1 + c.V0);
        if (c.A1 == 0) {
            c.S2 = 0;
            goto label_14;
        };
        c.S2 = 0;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ps.WriteU16(c.A1 + 48, (ushort)(0));
            c.A1 = ps.ReadU32(c.A1 + 0);
        } while (c.A1 != 0);
    label_13:;
        c.S2 = 0;
    label_14:;
        // Refresh of all records: the step S0 for +16 is 2, or 4 when the state is now 2. A0 = S0
        // >> 1 gives the +17 step of 1 or 2.
        c.S0 = 2;
        c.V1 = ps.ReadU32(c.S1 + 100);
        c.A0 = ps.ReadU16(c.S1 + 44);
        c.V0 = (uint)(c.V1 << 1);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << 2);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 << 2);
        c.V1 = 2148007936;
        c.V1 = (uint)(c.V1 + 28652);
        if (c.A0 != c.S0) {
            c.A1 = (uint)(c.V0 + c.V1);
        } else {
            c.A1 = (uint)(c.V0 + c.V1);
            c.S0 = 4;
        };
        if (c.A1 == 0) {
            c.A0 = (uint)(c.S0 >> 1);
        } else {
            c.A0 = (uint)(c.S0 >> 1);
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)((short)(ps.ReadU16(c.S1 + 130)));
                // While +130 is nonzero, only the record whose index S2 equals +128 is updated
                // here. Its +8/+10 take FP/S7 and bit 8 of +50 is cleared (65527 masks it out).
                // Other records skip ahead to label_15.
                if (c.V0 != 0) {
                    c.V0 = (uint)((short)(ps.ReadU16(c.S1 + 128)));
                    if (c.S2 != c.V0) goto label_15;
                    c.V0 = ps.ReadU16(c.A1 + 50);
                    ps.WriteU16(c.A1 + 8, (ushort)(c.FP));
                    ps.WriteU16(c.A1 + 10, (ushort)(c.S7));
                    c.V0 = (uint)(c.V0 & 65527);
                    ps.WriteU16(c.A1 + 50, (ushort)(c.V0));
                };
                c.V0 = (uint)((short)(ps.ReadU16(c.S1 + 128)));
                // The record at index +128 copies the entity's current +2 and +6 halfwords into
                // its +20 and +22.
                if (c.S2 == c.V0) {
                    c.V0 = ps.ReadU16(c.S1 + 2);
                    ps.WriteU16(c.A1 + 20, (ushort)(c.V0));
                    c.V0 = ps.ReadU16(c.S1 + 6);
                    ps.WriteU16(c.A1 + 22, (ushort)(c.V0));
                };
            label_15:;
                // Records with bit 8 of +50 set are left unchanged, and in this method only the
                // +130 path clears that bit. Otherwise a nonzero signed delay at +48 is
                // decremented instead. At zero delay, +16 drops by S0 only while it is above S0,
                // and +17 drops by A0 only while it is above A0; +4/+5 mirror them. With step 2,
                // 255 runs 253, 251 … 3, 1 and stays at 1; with step 4 it stops at 3.
                c.V0 = ps.ReadU16(c.A1 + 50);
                c.V0 = (uint)(c.V0 & 8);
                if (c.V0 == 0) {
                    c.V0 = (uint)((short)(ps.ReadU16(c.A1 + 48)));
                    if (c.V0 == 0) {
                        c.V1 = c.V0;
                    } else {
                        c.V1 = c.V0;
                        c.V0 = (uint)(c.V1 - 1);
                        ps.WriteU16(c.A1 + 48, (ushort)(c.V0));
                        goto label_16;
                    };
                    c.V0 = ps.ReadU8(c.A1 + 16);
                    c.V0 = ((int)c.S0 < (int)c.V0 ? 1u : 0u);
                    if (c.V0 != 0) {
                        c.V0 = ps.ReadU8(c.A1 + 16);
                        c.V0 = (uint)(c.V0 - c.S0);
                        ps.WriteU8(c.A1 + 16, (byte)(c.V0));
                    };
                    c.V0 = ps.ReadU8(c.A1 + 17);
                    c.V1 = ps.ReadU8(c.A1 + 16);
                    c.V0 = ((int)c.A0 < (int)c.V0 ? 1u : 0u);
                    if (c.V0 == 0) {
                        ps.WriteU8(c.A1 + 4, (byte)(c.V1));
                    } else {
                        ps.WriteU8(c.A1 + 4, (byte)(c.V1));
                        c.V0 = ps.ReadU8(c.A1 + 17);
                        c.V0 = (uint)(c.V0 - c.A0);
                        ps.WriteU8(c.A1 + 17, (byte)(c.V0));
                    };
                    c.V0 = ps.ReadU8(c.A1 + 17);
                    ps.WriteU8(c.A1 + 5, (byte)(c.V0));
                };
            label_16:;
                c.A1 = ps.ReadU32(c.A1 + 0);
                if (c.A1 == 0) break;
                c.S2 = (uint)(c.S2 + 1);
            }
            c.S2 = (uint)(c.S2 + 1);
        };
    label_17:;
        // Restores the saved registers and releases the frame. Every path, including the destroy
        // path, ends here.
        c.RA = ps.ReadU32(c.SP + 100);
        c.FP = ps.ReadU32(c.SP + 96);
        c.S7 = ps.ReadU32(c.SP + 92);
        c.S6 = ps.ReadU32(c.SP + 88);
        c.S5 = ps.ReadU32(c.SP + 84);
        c.S4 = ps.ReadU32(c.SP + 80);
        c.S3 = ps.ReadU32(c.SP + 76);
        c.S2 = ps.ReadU32(c.SP + 72);
        c.S1 = ps.ReadU32(c.SP + 68);
        c.S0 = ps.ReadU32(c.SP + 64);
        c.SP = (uint)(c.SP + 104);
        return;
    }

}

}
