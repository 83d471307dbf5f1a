/*
 * Updates one entity, passed in A0 and kept in S0, so that it chases a target point held in shared
 * globals and steers two angles toward it. After CheckSwordLevel runs, a global byte flag or a
 * nonzero halfword can put the entity into state 213 or 212 and end the call early. Otherwise a
 * phase counter advances, and a target X and Y are chosen from one of two sources by bit 32 of a
 * halfword. When the entity's halfword at +44 is 1, its position moves by a fraction of the
 * distance to that target and its angles turn. The words at 2149056512 minus 31388 through minus
 * 31416 pass values between these steps and into the called helpers, so the order of the steps
 * matters.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_tt_004
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TT_004_UpdateServantDefault(CpuContext c, IMemory m)
        {
            // All memory access goes through this PSMemory cast, so the IMemory passed in must be
            // a PSMemory or the cast throws.
            PSMemory v0 = (PSMemory)m;
            // Opens a 32-byte stack frame and saves S0, RA and S1 in it; the epilogue restores
            // them, so callers keep their values even though S0 and S1 are reused below.
            c.SP = c.SP - 32;
            v0.WriteU32((c.SP + 16), c.S0);
            // S0 holds the entity pointer for the whole function, because A0 is overwritten as an
            // argument for later calls.
            c.S0 = c.A0;
            v0.WriteU32((c.SP + 24), c.RA);
            v0.WriteU32((c.SP + 20), c.S1);
            // RA is set to a fixed value before each call, matching what a callee may read or save
            // as its return address.
            c.RA = 2149007752;
            CheckSwordLevel(c, m);
            // The byte at 2147745792 minus 16452 is a one-shot trigger: when it equals 1 the
            // entity gets state 213, its step at +44 is cleared and the byte becomes 2, so the
            // next call no longer matches and takes the other branch.
            c.V1 = 2147745792;
            c.V1 = c.V1 - 16452;
            c.V0 = v0.ReadU8(c.V1);
            // S1 holds the constant 1 for this compare and again for the ServantUnk0_tt_004 result
            // below, until it is reloaded as a pointer.
            c.S1 = 1;
            bool t_0 = (c.V0 != c.S1);
            if (!t_0)
            {
                c.V0 = 213;
                v0.WriteU16((c.S0 + 38), (ushort)c.V0);
                c.V0 = 2;
                v0.WriteU16((c.S0 + 44), (ushort)0);
                v0.WriteU8(c.V1, (byte)c.V0);
            }
            else
            {
                c.V0 = 213;
                c.V0 = 2147942400;
                // A nonzero halfword at 2147942400 plus 12176 sends the entity to state 212 with
                // step 0 and skips all movement.
                c.V0 = v0.ReadU16((c.V0 + 12176));
                bool t_1 = (c.V0 == 0);
                if (!t_1)
                {
                    c.V0 = 212;
                    v0.WriteU16((c.S0 + 38), (ushort)c.V0);
                    v0.WriteU16((c.S0 + 44), (ushort)0);
                }
                else
                {
                    c.V0 = 212;
                    c.V0 = 2149056512;
                    // The phase counter at minus 31388 advances by 16 each call and is masked to
                    // 0..4095, so it wraps every 256 calls; for example 4088 becomes 4104, which
                    // masks to 8. A0 keeps the masked value as the rcos argument in both target
                    // branches.
                    c.V0 = v0.ReadU32(c.V0 - 31388);
                    c.V1 = 2147745792;
                    c.V1 = v0.ReadU16(c.V1 - 14584);
                    c.V0 = c.V0 + 16;
                    c.A0 = c.V0 & 4095;
                    // Bit 32 of the halfword at 2147745792 minus 14584 picks the target source:
                    // when set, X comes from ServantUnk0_tt_004 and fixed values; when clear, X
                    // and Y follow the words at 2147942400 plus 13272 and 13276.
                    c.V1 = c.V1 & 32;
                    c.At = 2149056512;
                    v0.WriteU32(c.At - 31388, c.A0);
                    bool t_2 = (c.V1 != 0);
                    if (t_2)
                    {
                        c.RA = 2149007880;
                        // ServantUnk0_tt_004 returns its selector in V0, which is copied to V1 for
                        // the compares.
                        ServantUnk0_tt_004(c, m);
                        c.V1 = c.V0;
                        // A result of 1 sets target X to 12582912 and 0 sets 4194304. A result of
                        // 2 chooses between those two values by the entity's signed halfword at
                        // +2. Negative results and results above 2 leave the previous target X in
                        // place.
                        bool t_3 = (c.V1 == c.S1);
                        if (t_3)
                        {
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            c.V0 = 12582912;
                            c.At = 2149056512;
                            v0.WriteU32(c.At - 31416, c.V0);
                        }
                        else
                        {
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            bool t_4 = (c.V0 != 0);
                            if (t_4)
                            {
                                bool t_5 = (c.V1 == 0);
                                c.V0 = 4194304;
                                if (t_5)
                                {
                                    c.At = 2149056512;
                                    v0.WriteU32(c.At - 31416, c.V0);
                                }
                            }
                            else
                            {
                                c.V0 = 2;
                                bool t_6 = (c.V1 != c.V0);
                                if (!t_6)
                                {
                                    c.V0 = (uint)(short)v0.ReadU16((c.S0 + 2));
                                    // Example: a halfword of 100 gives 4194304, while 129 or more
                                    // gives 12582912.
                                    c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
                                    bool t_7 = (c.V0 != 0);
                                    if (t_7)
                                    {
                                        c.V1 = 4194304;
                                    }
                                    else
                                    {
                                        c.V1 = 4194304;
                                        c.V1 = 12582912;
                                    }
                                    c.At = 2149056512;
                                    v0.WriteU32(c.At - 31416, c.V1);
                                }
                            }
                        }
                        c.A0 = 2149056512;
                        c.A0 = v0.ReadU32(c.A0 - 31388);
                        c.RA = 2149008020;
                        SoTN_main.rcos(c, m);
                        // Target Y swings around 9437184 by the rcos of the phase, shifted left 8;
                        // an rcos result of 4096 would give 1048576 + 9437184 = 10485760.
                        c.V0 = c.V0 << 8;
                        c.V1 = 9437184;
                        c.V0 = c.V0 + c.V1;
                        c.At = 2149056512;
                        v0.WriteU32(c.At - 31412, c.V0);
                    }
                    else
                    {
                        c.V0 = 2147942400;
                        c.V0 = v0.ReadU16((c.V0 + 13292));
                        // 4293132288 is -1835008 as a signed word, so A1 is an X offset of
                        // -1835008 when the halfword at 2147942400 plus 13292 is zero and +1835008
                        // otherwise. That offset is stored at minus 31408 and 1835008 at minus
                        // 31404 before either is used.
                        bool t_8 = (c.V0 == 0);
                        if (t_8)
                        {
                            c.A1 = 4293132288;
                        }
                        else
                        {
                            c.A1 = 4293132288;
                            c.A1 = 1835008;
                        }
                        c.V0 = 2147942400;
                        c.V0 = v0.ReadU32((c.V0 + 13272));
                        c.V1 = 1835008;
                        c.At = 2149056512;
                        v0.WriteU32(c.At - 31408, c.A1);
                        c.At = 2149056512;
                        v0.WriteU32(c.At - 31404, c.V1);
                        // Target X is the word at 2147942400 plus 13272 moved by that offset.
                        c.V0 = c.V0 + c.A1;
                        c.At = 2149056512;
                        v0.WriteU32(c.At - 31416, c.V0);
                        c.RA = 2149008120;
                        SoTN_main.rcos(c, m);
                        c.V0 = c.V0 << 8;
                        c.A0 = 2149056512;
                        c.A0 = v0.ReadU32(c.A0 - 31404);
                        c.V1 = 2147942400;
                        c.V1 = v0.ReadU32((c.V1 + 13276));
                        c.V0 = c.V0 + c.A0;
                        // Target Y is the word at 2147942400 plus 13276 minus 1835008 minus the
                        // rcos term shifted left 8; with an rcos result of 0 it is exactly 1835008
                        // less than that word.
                        c.V1 = c.V1 - c.V0;
                        c.At = 2149056512;
                        v0.WriteU32(c.At - 31412, c.V1);
                    }
                    // The halfword at +44 is a step within the current state. At 0,
                    // func_us_80172940 runs and the phase resets; at 1, the chase runs; any other
                    // value goes straight to the shared tail.
                    c.V1 = v0.ReadU16((c.S0 + 44));
                    bool t_9 = (c.V1 == 0);
                    if (t_9)
                    {
                        c.V0 = 1;
                        c.A0 = c.S0;
                        c.RA = 2149008196;
                        // func_us_80172940 gets the entity in A0 and 1 in V0; afterwards the phase
                        // counter is reset to 0, so the rcos swing of the target restarts.
                        func_us_80172940(c, m);
                        c.At = 2149056512;
                        v0.WriteU32(c.At - 31388, 0);
                        c.A0 = c.S0;
                    }
                    else
                    {
                        c.V0 = 1;
                        bool t_10 = (c.V1 == c.V0);
                        if (!t_10)
                        {
                            c.A0 = c.S0;
                        }
                        else
                        {
                            // dx and dy are the signed differences between the target and the
                            // entity's position words at +0 and +4, shifted right 16 to whole
                            // units. They are stored at minus 31408 and minus 31404 for ratan2 and
                            // the speed choice below.
                            c.V1 = 2149056512;
                            c.V1 = v0.ReadU32(c.V1 - 31416);
                            c.V0 = v0.ReadU32(c.S0);
                            c.V1 = c.V1 - c.V0;
                            c.V1 = (uint)((int)c.V1 >> 16);
                            long t_11 = (long)(int)c.V1 * (long)(int)c.V1;
                            c.LO = (uint)t_11;
                            c.HI = (uint)(t_11 >> 32);
                            c.A1 = v0.ReadU32((c.S0 + 4));
                            c.V0 = 2149056512;
                            c.V0 = v0.ReadU32(c.V0 - 31412);
                            c.A0 = c.LO;
                            c.V0 = c.V0 - c.A1;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            long t_12 = (long)(int)c.V0 * (long)(int)c.V0;
                            c.LO = (uint)t_12;
                            c.HI = (uint)(t_12 >> 32);
                            c.At = 2149056512;
                            v0.WriteU32(c.At - 31408, c.V1);
                            c.At = 2149056512;
                            v0.WriteU32(c.At - 31404, c.V0);
                            c.V0 = c.LO;
                            // LO of dx*dx plus LO of dy*dy, so a 32-bit sum, is shifted left 12
                            // for SquareRoot12; the result shifted right 12 is kept as the
                            // distance d at minus 31392. Example: dx 48 and dy 0 give 2304, then
                            // 9437184 as the argument.
                            c.A0 = c.A0 + c.V0;
                            c.A0 = c.A0 << 12;
                            c.RA = 2149008300;
                            SoTN_main.SquareRoot12(c, m);
                            c.V1 = (uint)((int)c.V0 >> 12);
                            c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
                            c.At = 2149056512;
                            v0.WriteU32(c.At - 31392, c.V1);
                            bool t_13 = (c.V0 == 0);
                            // Step size depends on d: below 16 the entity moves 1/64 of the
                            // full-precision difference per call, 16..63 moves 1/32, 64..255 moves
                            // 1/16, and 256 or more moves 1/4. Arithmetic right shifts keep the
                            // sign. Example: an X difference of 3145728 (d 48) gives an X velocity
                            // of 98304.
                            if (t_13)
                            {
                                c.V0 = (uint)((int)c.V1 < 64 ? 1 : 0);
                                bool t_14 = (c.V0 == 0);
                                if (t_14)
                                {
                                    c.V0 = (uint)((int)c.V1 < 256 ? 1 : 0);
                                    bool t_15 = (c.V0 != 0);
                                    if (t_15)
                                    {
                                        c.V0 = 2149056512;
                                        c.V0 = v0.ReadU32(c.V0 - 31416);
                                        c.V1 = v0.ReadU32(c.S0);
                                        c.A0 = v0.ReadU32((c.S0 + 4));
                                        c.V0 = c.V0 - c.V1;
                                        c.V1 = 2149056512;
                                        c.V1 = v0.ReadU32(c.V1 - 31412);
                                        c.V0 = (uint)((int)c.V0 >> 4);
                                        v0.WriteU32((c.S0 + 8), c.V0);
                                        c.V1 = c.V1 - c.A0;
                                        c.V1 = (uint)((int)c.V1 >> 4);
                                    }
                                    else
                                    {
                                        c.V0 = 2149056512;
                                        c.V0 = v0.ReadU32(c.V0 - 31416);
                                        c.V1 = v0.ReadU32(c.S0);
                                        c.A0 = v0.ReadU32((c.S0 + 4));
                                        c.V0 = c.V0 - c.V1;
                                        c.V1 = 2149056512;
                                        c.V1 = v0.ReadU32(c.V1 - 31412);
                                        c.V0 = (uint)((int)c.V0 >> 2);
                                        v0.WriteU32((c.S0 + 8), c.V0);
                                        c.V1 = c.V1 - c.A0;
                                        c.V1 = (uint)((int)c.V1 >> 2);
                                    }
                                }
                                else
                                {
                                    c.V0 = (uint)((int)c.V1 < 256 ? 1 : 0);
                                    c.V0 = 2149056512;
                                    c.V0 = v0.ReadU32(c.V0 - 31416);
                                    c.V1 = v0.ReadU32(c.S0);
                                    c.A0 = v0.ReadU32((c.S0 + 4));
                                    c.V0 = c.V0 - c.V1;
                                    c.V1 = 2149056512;
                                    c.V1 = v0.ReadU32(c.V1 - 31412);
                                    c.V0 = (uint)((int)c.V0 >> 5);
                                    v0.WriteU32((c.S0 + 8), c.V0);
                                    c.V1 = c.V1 - c.A0;
                                    c.V1 = (uint)((int)c.V1 >> 5);
                                }
                            }
                            else
                            {
                                c.V0 = (uint)((int)c.V1 < 64 ? 1 : 0);
                                c.V0 = 2149056512;
                                c.V0 = v0.ReadU32(c.V0 - 31416);
                                c.V1 = v0.ReadU32(c.S0);
                                c.A0 = v0.ReadU32((c.S0 + 4));
                                c.V0 = c.V0 - c.V1;
                                c.V1 = 2149056512;
                                c.V1 = v0.ReadU32(c.V1 - 31412);
                                c.V0 = (uint)((int)c.V0 >> 6);
                                v0.WriteU32((c.S0 + 8), c.V0);
                                c.V1 = c.V1 - c.A0;
                                c.V1 = (uint)((int)c.V1 >> 6);
                            }
                            // The velocities are stored at +8 and +12 and then added to the
                            // position words at +0 and +4.
                            v0.WriteU32((c.S0 + 12), c.V1);
                            c.V0 = v0.ReadU32(c.S0);
                            c.V1 = v0.ReadU32((c.S0 + 8));
                            c.A0 = v0.ReadU32((c.S0 + 12));
                            c.V0 = c.V0 + c.V1;
                            v0.WriteU32(c.S0, c.V0);
                            c.V0 = v0.ReadU32((c.S0 + 4));
                            c.V1 = 2149056512;
                            c.V1 = v0.ReadU32(c.V1 - 31392);
                            c.V0 = c.V0 + c.A0;
                            // Within distance 16 the heading target is fixed at 1024 and +132 is
                            // left unchanged; from 17 on, the target is ratan2 of dy and dx,
                            // masked to 0..4095 and stored at +132.
                            c.V1 = (uint)((int)c.V1 < 17 ? 1 : 0);
                            bool t_16 = (c.V1 != 0);
                            if (t_16)
                            {
                                v0.WriteU32((c.S0 + 4), c.V0);
                                c.A0 = 1024;
                                c.A1 = (uint)(short)v0.ReadU16((c.S0 + 136));
                                c.A2 = 8;
                            }
                            else
                            {
                                v0.WriteU32((c.S0 + 4), c.V0);
                                c.A0 = 2149056512;
                                c.A0 = v0.ReadU32(c.A0 - 31404);
                                c.A1 = 2149056512;
                                c.A1 = v0.ReadU32(c.A1 - 31408);
                                c.RA = 2149008604;
                                // ratan2 takes dy in A0 and dx in A1, read back from the globals
                                // written above.
                                SoTN_main.ratan2(c, m);
                                c.A0 = c.V0 & 4095;
                                c.A1 = (uint)(short)v0.ReadU16((c.S0 + 136));
                                c.A2 = 8;
                                v0.WriteU16((c.S0 + 132), (ushort)c.A0);
                            }
                            c.RA = 2149008644;
                            // StepAngleTowards_tt_004 receives the target in A0, the current
                            // heading from +136 in A1 and a step of 8 in A2; its result becomes
                            // the new heading at +134.
                            StepAngleTowards_tt_004(c, m);
                            v0.WriteU16((c.S0 + 134), (ushort)c.V0);
                            // S1 now points at the word at 2148990976 plus 136, which feeds the
                            // second ratan2 and is then adjusted by the rsin term below.
                            c.S1 = 2148990976;
                            c.S1 = c.S1 + 136;
                            c.V0 = 2149056512;
                            c.V0 = v0.ReadU32(c.V0 - 31408);
                            c.A0 = v0.ReadU16((c.S0 + 134));
                            c.V1 = v0.ReadU16((c.S0 + 134));
                            // The absolute values of dx and dy, each shifted left 5, replace the
                            // signed values at minus 31408 and minus 31404, and the negated word
                            // at S1 is stored at minus 31400.
                            bool t_17 = ((int)c.V0 < 0);
                            if (t_17)
                            {
                                c.V0 = 0 - c.V0;
                            }
                            c.V0 = c.V0 << 5;
                            c.A1 = c.V0;
                            c.V0 = 2149056512;
                            c.V0 = v0.ReadU32(c.V0 - 31404);
                            // The new heading minus 1024 is written to 2148990976 plus 124, and
                            // +136 takes the new heading, so the next call steps from it.
                            c.V1 = c.V1 - 1024;
                            v0.WriteU16((c.S0 + 136), (ushort)c.A0);
                            c.At = 2148990976;
                            v0.WriteU16(c.At + 124, (ushort)c.V1);
                            c.V1 = v0.ReadU32(c.S1);
                            c.At = 2149056512;
                            v0.WriteU32(c.At - 31408, c.A1);
                            bool t_18 = ((int)c.V0 < 0);
                            if (t_18)
                            {
                                c.V0 = 0 - c.V0;
                            }
                            c.A2 = c.V0 << 5;
                            c.A0 = 0 - c.V1;
                            // The larger of the two scaled axis values, by signed compare, goes to
                            // minus 31396 and becomes the second ratan2 argument.
                            c.V0 = (uint)((int)c.A1 < (int)c.A2 ? 1 : 0);
                            c.At = 2149056512;
                            v0.WriteU32(c.At - 31404, c.A2);
                            c.At = 2149056512;
                            v0.WriteU32(c.At - 31400, c.A0);
                            bool t_19 = (c.V0 != 0);
                            if (t_19)
                            {
                                c.A1 = c.A2;
                            }
                            c.At = 2149056512;
                            v0.WriteU32(c.At - 31396, c.A1);
                            c.RA = 2149008796;
                            // Second angle: ratan2 of the negated word at S1 and the larger axis
                            // value, masked to 0..4095, is stored at +138, then stepped by 32 from
                            // +142 into both +140 and +142.
                            SoTN_main.ratan2(c, m);
                            c.A0 = c.V0 & 4095;
                            c.A1 = (uint)(short)v0.ReadU16((c.S0 + 142));
                            c.A2 = 32;
                            v0.WriteU16((c.S0 + 138), (ushort)c.A0);
                            c.RA = 2149008816;
                            StepAngleTowards_tt_004(c, m);
                            v0.WriteU16((c.S0 + 140), (ushort)c.V0);
                            c.A0 = (uint)(short)v0.ReadU16((c.S0 + 140));
                            v0.WriteU16((c.S0 + 142), (ushort)c.V0);
                            c.RA = 2149008832;
                            // rsin of that angle is multiplied by 96, shifted right 12 and added
                            // to the word at S1; an rsin result of 4096 adds 96. This changes the
                            // input to the next call's second ratan2.
                            SoTN_main.rsin(c, m);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 5;
                            c.V0 = v0.ReadU32(c.S1);
                            c.V1 = (uint)((int)c.V1 >> 12);
                            c.V1 = c.V1 + c.V0;
                            v0.WriteU32(c.S1, c.V1);
                            c.V0 = v0.ReadU16((c.S0 + 140));
                            c.V1 = 2147745792;
                            // Only when the word at 2147745792 minus 14588 is zero does
                            // func_us_80173AA0 run; its result is saved at +180, and a nonzero
                            // result changes the entity's state.
                            c.V1 = v0.ReadU32(c.V1 - 14588);
                            c.At = 2148990976;
                            v0.WriteU16(c.At + 120, (ushort)c.V0);
                            bool t_20 = (c.V1 != 0);
                            if (t_20)
                            {
                                c.A0 = c.S0;
                            }
                            else
                            {
                                c.A0 = c.S0;
                                c.A0 = c.S0;
                                c.RA = 2149008896;
                                func_us_80173AA0(c, m);
                                bool t_21 = (c.V0 == 0);
                                if (t_21)
                                {
                                    v0.WriteU32((c.S0 + 180), c.V0);
                                }
                                else
                                {
                                    v0.WriteU32((c.S0 + 180), c.V0);
                                    // Multiplying by 1717986919, taking HI shifted right 2 and
                                    // subtracting the sign bit gives the word at 2149056512 minus
                                    // 31156 divided by 10, truncated toward zero. Times 12, it
                                    // indexes 12-byte records. Example: 37 gives 3, so the word at
                                    // 2148990976 plus 36 plus 160 is read.
                                    c.V1 = 1717960704;
                                    c.V0 = 2149056512;
                                    c.V0 = v0.ReadU32(c.V0 - 31156);
                                    c.V1 = c.V1 | 26215;
                                    long t_22 = (long)(int)c.V0 * (long)(int)c.V1;
                                    c.LO = (uint)t_22;
                                    c.HI = (uint)(t_22 >> 32);
                                    c.V0 = (uint)((int)c.V0 >> 31);
                                    c.V1 = c.HI;
                                    c.V1 = (uint)((int)c.V1 >> 2);
                                    c.V1 = c.V1 - c.V0;
                                    c.V0 = c.V1 << 1;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 << 2;
                                    c.At = 2148990976;
                                    c.At = c.At + c.V0;
                                    // A nonzero word there selects state 211 and zero selects 210;
                                    // either way the step at +44 restarts at 0.
                                    c.V0 = v0.ReadU32(c.At + 160);
                                    bool t_23 = (c.V0 != 0);
                                    if (t_23)
                                    {
                                        c.V0 = 211;
                                    }
                                    else
                                    {
                                        c.V0 = 211;
                                        c.V0 = 210;
                                    }
                                    v0.WriteU16((c.S0 + 38), (ushort)c.V0);
                                    v0.WriteU16((c.S0 + 44), (ushort)0);
                                }
                                c.A0 = c.S0;
                            }
                        }
                    }
                    c.A1 = 0;
                    c.RA = 2149009000;
                    // Every path that did not exit early reaches ProcessEvent_tt_004 with the
                    // entity in A0 and 0 in A1.
                    ProcessEvent_tt_004(c, m);
                    // The entity's signed halfwords at +2 and +6, minus 128 and shifted left 5,
                    // are written as words to 2148990976 plus 128 and plus 132; a halfword of 160
                    // gives 1024.
                    c.V0 = (uint)(short)v0.ReadU16((c.S0 + 2));
                    c.V0 = c.V0 - 128;
                    c.V0 = c.V0 << 5;
                    c.At = 2148990976;
                    v0.WriteU32(c.At + 128, c.V0);
                    c.V0 = (uint)(short)v0.ReadU16((c.S0 + 6));
                    c.V0 = c.V0 - 128;
                    c.V0 = c.V0 << 5;
                    c.At = 2148990976;
                    v0.WriteU32(c.At + 132, c.V0);
                    // func_us_80172E84 receives the entity and its signed halfword at +128.
                    c.A1 = (uint)(short)v0.ReadU16((c.S0 + 128));
                    c.A0 = c.S0;
                    c.RA = 2149009060;
                    func_us_80172E84(c, m);
                }
            }
            // Restores the saved registers and releases the 32-byte frame; both early-state
            // branches also exit through here.
            c.RA = v0.ReadU32((c.SP + 24));
            c.S1 = v0.ReadU32((c.SP + 20));
            c.S0 = v0.ReadU32((c.SP + 16));
            c.SP = c.SP + 32;
        }
    }
}
