/*
 * Turns a 14-bit number into a row of up to four decimal digit glyphs that pop up above an entity
 * and animate for 64 frames, and spawns entities from layout records that lie in a vertical
 * window. BO7_EntityDamageDisplay keeps its state in the entity's fields: a step at +44, an
 * attempt counter at +46, the packed parameter at +48 and a countdown at +132. It also keeps the
 * digit bytes at +128..+131 and digit and node counts at +126 and +124. The two range wrappers run
 * a widescreen pre-hook before their _Impl bodies. BO7_CreateEntityWhenInVerticalRange_Impl
 * filters a record by position and mode, then hands it to BO7_CreateEntityFromLayout to fill the
 * target entity slot.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo7
    {
        /// <summary>
        /// Per-frame update for the entity passed in A0. Step 0 builds the digits and a chain of
        /// 52-byte records, retrying until the chain is obtained. Step 1 counts down from 64,
        /// reshapes each record's quad and moves the entity up, then destroys it at zero. Any other
        /// step value returns at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_EntityDamageDisplay(CpuContext c, IMemory m)
        {
            var ms = (PSMemory)m;
            // The frame saves S0, S1, S2 and RA, and L13 restores them. S0 holds the entity
            // throughout and must survive the calls below. S1 holds the +48 parameter and S2
            // points at the digit count at +126.
            c.SP = (uint)(c.SP - 32);
            ms.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            ms.WriteU32((uint)(c.SP + 28), c.RA);
            ms.WriteU32((uint)(c.SP + 24), c.S2);
            ms.WriteU32((uint)(c.SP + 20), c.S1);
            // While +136 is nonzero, the entity's two position words are copied each frame from
            // globals at 0x800733D8 and 0x800733DC.
            c.V0 = (uint)ms.ReadU16((uint)(c.S0 + 136));
            if (c.V0 == 0u)
            {
                c.V1 = 4293918720u;
            }
            else
            {
                c.V1 = 4293918720u;
                c.V0 = 2147942400u;
                c.V0 = ms.ReadU32((uint)(c.V0 + 13272));
                ms.WriteU32((uint)(c.S0 + 0), c.V0);
                c.V0 = 2147942400u;
                c.V0 = ms.ReadU32((uint)(c.V0 + 13276));
                // Adding 0xFFF00000 subtracts 0x100000 from the 32-bit word, so its upper halfword
                // (read later at +6) ends up 16 lower than the global's.
                c.V0 = (uint)(c.V0 + c.V1);
                ms.WriteU32((uint)(c.S0 + 4), c.V0);
            }
            // The step at +44 selects the path. 0 falls through to setup, 1 jumps to L7 with V0 =
            // 0xFFFF as the decrement, and anything else returns.
            c.V1 = (uint)ms.ReadU16((uint)(c.S0 + 44));
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 65535u;
                    goto L7;
                }
                c.V0 = 65535u;
                goto L13;
            }
            // The attempt counter at +46 reaches 9 only after nine setup tries without a chain,
            // and then the entity is destroyed. With a nonzero count, setup is skipped and only
            // the request at L2 is retried.
            c.V1 = (uint)ms.ReadU16((uint)(c.S0 + 46));
            c.V0 = 9u;
            if (c.V1 == c.V0)
                goto L8;
            c.S1 = (uint)ms.ReadU16((uint)(c.S0 + 48));
            if (c.V1 != 0u)
            {
                c.S2 = (uint)(c.S0 + 126);
            }
            else
            {
                c.S2 = (uint)(c.S0 + 126);
                // The init table pointer 0x80190448 goes in A0. S0, S1 and S2 must still hold the
                // entity, the parameter and the +126 pointer afterwards.
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 1096);
                c.RA = 2149153836u;
                BO7_InitializeEntity(c, m);
                c.V1 = (uint)(c.S1 & 65535);
                c.V0 = 49152u;
                // A parameter of exactly 0xC000 carries no number. No digits are built, and only
                // the extra node for the leading glyph is counted at +124.
                if (c.V1 == c.V0)
                {
                    ms.WriteU16((uint)(c.S0 + 44), (ushort)0);
                }
                else
                {
                    ms.WriteU16((uint)(c.S0 + 44), (ushort)0);
                    // Multiplying by 0x10624DD3 and shifting HI right by 6 divides by 1000. The
                    // low 14 bits (0..16383) give the thousands value, for example 1234 gives 1.
                    c.V0 = 274857984u;
                    c.V0 = c.V0 | 19923u;
                    c.A2 = (uint)(c.S1 & 16383);
                    ulong d = (ulong)c.A2 * (ulong)c.V0;
                    c.LO = (uint)d;
                    c.HI = (uint)(d >> 32);
                    c.V0 = c.HI;
                    c.A0 = (uint)c.V0 >> 6;
                    c.A1 = (uint)c.A0 & 65535u;
                    // A nonzero thousands value counts one digit at +126 and one node at +124. A
                    // zero is treated as a leading zero and is not counted.
                    if (c.A1 == 0u)
                    {
                        c.V0 = (uint)(c.A1 << 5);
                    }
                    else
                    {
                        c.V0 = (uint)(c.A1 << 5);
                        c.V0 = (uint)ms.ReadU16((uint)(c.S0 + 124));
                        c.V1 = (uint)ms.ReadU16((uint)(c.S0 + 126));
                        c.V0 = (uint)(c.V0 + 1);
                        c.V1 = (uint)(c.V1 + 1);
                        ms.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                        ms.WriteU16((uint)(c.S0 + 126), (ushort)c.V1);
                        c.V0 = (uint)(c.A1 << 5);
                    }
                    // Computes 1000 times the thousands value as ((32a−a)·4+a)·8, so T0 keeps the
                    // remainder. For 1234 that remainder is 234.
                    c.V0 = (uint)(c.V0 - c.A1);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)(c.V0 + c.A1);
                    c.V0 = (uint)(c.V0 << 3);
                    c.T0 = (uint)(c.A2 - c.V0);
                    // 0x51EB851F with HI shifted right by 5 divides by 100, so 234 gives hundreds
                    // 2.
                    c.V1 = 1374355456u;
                    c.V1 = c.V1 | 34079u;
                    c.V0 = (uint)(c.T0 & 65535);
                    ulong e = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)e;
                    c.HI = (uint)(e >> 32);
                    ms.WriteU8((uint)(c.S0 + 128), (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = (uint)c.V0 >> 5;
                    c.V0 = (uint)(c.A0 & 65535);
                    // A zero hundreds digit is skipped only if no digit has been counted yet,
                    // which suppresses leading zeros. For 57, thousands and hundreds are both
                    // skipped.
                    if (c.V0 == 0u)
                    {
                        c.V0 = (uint)ms.ReadU16((uint)(c.S0 + 126));
                        if (c.V0 == 0u)
                        {
                            c.V1 = (uint)(c.A0 & 65535);
                            goto L0;
                        }
                        c.V1 = (uint)(c.A0 & 65535);
                    }
                    c.V0 = (uint)ms.ReadU16((uint)(c.S0 + 124));
                    c.V1 = (uint)ms.ReadU16((uint)(c.S0 + 126));
                    c.V0 = (uint)(c.V0 + 1);
                    c.V1 = (uint)(c.V1 + 1);
                    ms.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                    ms.WriteU16((uint)(c.S0 + 126), (ushort)c.V1);
                    c.V1 = (uint)(c.A0 & 65535);
                    // ((2h+h)·8+h)·4 = 100h is removed from the remainder, leaving the tens and
                    // ones, for example 34.
                    L0:
                    c.V0 = (uint)(c.V1 << 1);
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.V0 = (uint)(c.V0 << 3);
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.V0 = (uint)(c.V0 << 2);
                    c.T0 = (uint)(c.T0 - c.V0);
                    // 0xCCCCCCCD with HI shifted right by 3 divides by 10, so 34 gives tens 3.
                    c.V1 = 3435921408u;
                    c.V1 = c.V1 | 52429u;
                    c.V0 = (uint)(c.T0 & 65535);
                    ulong f = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)f;
                    c.HI = (uint)(f >> 32);
                    ms.WriteU8((uint)(c.S0 + 129), (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = (uint)c.V0 >> 3;
                    c.V0 = (uint)(c.A0 & 65535);
                    // The tens digit uses the same leading-zero rule. For 7, both +126 and the
                    // tens value are zero, so it is not counted.
                    if (c.V0 == 0u)
                    {
                        c.V0 = (uint)ms.ReadU16((uint)(c.S2));
                        if (c.V0 == 0u)
                        {
                            goto L1;
                        }
                    }
                    c.V0 = (uint)ms.ReadU16((uint)(c.S0 + 124));
                    c.V0 = (uint)(c.V0 + 1);
                    ms.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                    c.V0 = (uint)ms.ReadU16((uint)(c.S2));
                    c.V0 = (uint)(c.V0 + 1);
                    ms.WriteU16((uint)(c.S2), (ushort)c.V0);
                    // The ones digit is always counted, so +126 ends between 1 and 4. For 1234 it
                    // is 4, and for 57 it is 2.
                    L1:
                    c.V0 = (uint)ms.ReadU16((uint)(c.S0 + 124));
                    c.V1 = (uint)(c.A0 & 65535);
                    ms.WriteU8((uint)(c.S0 + 130), (byte)c.A0);
                    c.V0 = (uint)(c.V0 + 1);
                    ms.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                    c.V0 = (uint)(c.V1 << 2);
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.V0 = (uint)(c.V0 << 1);
                    // (4t+t)·2 = 10t is subtracted, leaving the ones digit, which is stored at
                    // +131.
                    c.T0 = (uint)(c.T0 - c.V0);
                    c.V1 = (uint)ms.ReadU16((uint)(c.S2));
                    c.V0 = (uint)(c.S1 & 16384);
                    c.V1 = (uint)(c.V1 + 1);
                    ms.WriteU16((uint)(c.S2), (ushort)c.V1);
                    // With bit 0x4000 set, +124 gains one more node for the leading glyph that the
                    // drawing loop places in the first record.
                    if (c.V0 == 0u)
                    {
                        ms.WriteU8((uint)(c.S0 + 131), (byte)c.T0);
                        goto L2;
                    }
                    ms.WriteU8((uint)(c.S0 + 131), (byte)c.T0);
                }
                c.V0 = (uint)ms.ReadU16((uint)(c.S0 + 124));
                c.V0 = (uint)(c.V0 + 1);
                ms.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
            }
            L2:
            c.V0 = 2147745792u;
            c.V0 = ms.ReadU32((uint)(c.V0 + unchecked((uint)-14408)));
            c.A1 = (uint)ms.ReadU16((uint)(c.S0 + 124));
            c.A0 = 4u;
            c.RA = 2149154228u;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits and used as an index. Zero means no chain
            // was obtained: only +46 advances, and the call is retried next frame.
            c.V0 = (uint)(c.V0 << 16);
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0u)
            {
                c.V0 = (uint)(c.A0 << 1);
            }
            else
            {
                // The index is scaled by ((2i+i)·4+i)·4 = 52 and added to 0x80086FEC to address
                // one 52-byte record. For index 3 that is 0x80087090.
                c.V0 = (uint)(c.A0 << 1);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 << 2);
                c.V1 = 2148007936u;
                c.V1 = (uint)(c.V1 + 28652);
                c.A3 = (uint)(c.V0 + c.V1);
                c.T2 = 0u;
                // The index is saved at +100 so step 1 can find the same record, and bit 0x800000
                // is set in the word at +52.
                c.V0 = ms.ReadU32((uint)(c.S0 + 52));
                c.V1 = 8388608u;
                ms.WriteU32((uint)(c.S0 + 100), c.A0);
                c.A0 = 4u;
                c.V0 = (uint)(c.V0 | c.V1);
                ms.WriteU32((uint)(c.S0 + 52), c.V0);
                // A0 = 4 − digit count is the first used slot in +128..+131, and T0 = −2·count is
                // the first x offset. For 57, A0 = 2 (tens at +130) and T0 = −4.
                c.V1 = (uint)ms.ReadU16((uint)(c.S2));
                c.V0 = (uint)ms.ReadU16((uint)(c.S2));
                c.A0 = (uint)(c.A0 - c.V1);
                c.V0 = (uint)(c.V0 << 1);
                if (c.A3 == 0u)
                {
                    c.T0 = unchecked((uint)(0 - c.V0));
                }
                else
                {
                    c.T0 = unchecked((uint)(0 - c.V0));
                    // T5 and V1 hold the parameter's top two bits. T1/A2 (74/82), T3 (5) and T4
                    // (−16) are values shared by the glyph writes below.
                    c.T5 = (uint)(c.S1 & 49152);
                    c.T1 = 74u;
                    c.A2 = 82u;
                    c.T3 = 5u;
                    c.T4 = unchecked((uint)(-16));
                    c.V1 = (uint)(c.S1 & 16384);
                    c.V0 = (uint)(c.T2 & 65535);
                    // Walks the records through the pointer in each record's first word until it
                    // reads zero. T2 counts passes, so V0 is zero only on the first pass.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 49152u;
                        }
                        else
                        {
                            c.V0 = 49152u;
                            // With both top bits set, the first record gets a 22×9 texture
                            // rectangle at u 67..89, v 74..82, half sizes 11 and 5, and offset (0,
                            // −16).
                            if (c.T5 != c.V0)
                            {
                                c.T2 = (uint)(c.T2 + 1);
                            }
                            else
                            {
                                c.T2 = (uint)(c.T2 + 1);
                                c.V0 = 67u;
                                ms.WriteU8((uint)(c.A3 + 36), (byte)c.V0);
                                ms.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
                                c.V0 = 89u;
                                ms.WriteU8((uint)(c.A3 + 48), (byte)c.V0);
                                ms.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
                                c.V0 = 11u;
                                ms.WriteU8((uint)(c.A3 + 25), (byte)c.T1);
                                ms.WriteU8((uint)(c.A3 + 13), (byte)c.T1);
                                ms.WriteU8((uint)(c.A3 + 49), (byte)c.A2);
                                ms.WriteU8((uint)(c.A3 + 37), (byte)c.A2);
                                ms.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                                ms.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);
                                ms.WriteU16((uint)(c.A3 + 16), (ushort)0);
                                ms.WriteU16((uint)(c.A3 + 18), (ushort)c.T4);
                                goto L5;
                            }
                            // With neither prefix bit set, the first pass writes nothing and does
                            // not advance A3. The next pass, where T2 is now 1, draws a digit into
                            // that same record.
                            if (c.V1 == 0u)
                            {
                                c.V0 = 32u;
                                goto L6;
                            }
                            // With only bit 0x4000 set, the leading glyph uses u 32..66, half
                            // width 17, half height 5 and y offset −24.
                            c.V0 = 32u;
                            ms.WriteU8((uint)(c.A3 + 36), (byte)c.V0);
                            ms.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
                            c.V0 = 66u;
                            ms.WriteU8((uint)(c.A3 + 48), (byte)c.V0);
                            ms.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
                            c.V0 = 17u;
                            ms.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                            c.V0 = unchecked((uint)(-24));
                            ms.WriteU8((uint)(c.A3 + 25), (byte)c.T1);
                            ms.WriteU8((uint)(c.A3 + 13), (byte)c.T1);
                            ms.WriteU8((uint)(c.A3 + 49), (byte)c.A2);
                            ms.WriteU8((uint)(c.A3 + 37), (byte)c.A2);
                            ms.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);
                            ms.WriteU16((uint)(c.A3 + 16), (ushort)0);
                            ms.WriteU16((uint)(c.A3 + 18), (ushort)c.V0);
                            goto L5;
                        }
                        // Digit records share x offset T0 and y offset −16. Their half sizes are
                        // 3×5 with bit 0x4000 set, or 23×0 without it, and step 1 animates them
                        // from these starting values.
                        ms.WriteU16((uint)(c.A3 + 16), (ushort)c.T0);
                        if (c.V1 == 0u)
                        {
                            ms.WriteU16((uint)(c.A3 + 18), (ushort)c.T4);
                        }
                        else
                        {
                            ms.WriteU16((uint)(c.A3 + 18), (ushort)c.T4);
                            c.V0 = 3u;
                            ms.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                            ms.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);
                            goto L3;
                        }
                        c.V0 = 23u;
                        ms.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                        ms.WriteU16((uint)(c.A3 + 30), (ushort)0);
                        L3:
                        c.V0 = (uint)(c.A0 & 65535);
                        c.V0 = (uint)(c.S0 + c.V0);
                        c.V0 = (uint)ms.ReadU8((uint)(c.V0 + 128));
                        if (c.V0 == 0u)
                        {
                            c.V0 = (uint)(c.V0 << 3);
                        }
                        else
                        {
                            // Digit d uses u 8d+24 to 8d+30. For example, 3 uses 48..54.
                            c.V0 = (uint)(c.V0 << 3);
                            c.A1 = (uint)(c.V0 + 24);
                            c.V0 = (uint)(c.V0 + 30);
                            ms.WriteU8((uint)(c.A3 + 36), (byte)c.A1);
                            ms.WriteU8((uint)(c.A3 + 12), (byte)c.A1);
                            goto L4;
                        }
                        // Zero uses u 104..110, which is the same formula with d = 10.
                        c.V0 = 104u;
                        ms.WriteU8((uint)(c.A3 + 36), (byte)c.V0);
                        ms.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
                        c.V0 = 110u;
                        L4:
                        ms.WriteU8((uint)(c.A3 + 48), (byte)c.V0);
                        ms.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
                        // Each digit moves 4 units right and the slot index advances. All digits
                        // use v 64..73.
                        c.T0 = (uint)(c.T0 + 4);
                        c.A0 = (uint)(c.A0 + 1);
                        c.V0 = 64u;
                        ms.WriteU8((uint)(c.A3 + 25), (byte)c.V0);
                        ms.WriteU8((uint)(c.A3 + 13), (byte)c.V0);
                        c.V0 = 73u;
                        ms.WriteU8((uint)(c.A3 + 49), (byte)c.V0);
                        ms.WriteU8((uint)(c.A3 + 37), (byte)c.V0);
                        L5:
                        c.V0 = 26u;
                        ms.WriteU16((uint)(c.A3 + 26), (ushort)c.V0);
                        c.V0 = 504u;
                        ms.WriteU16((uint)(c.A3 + 38), (ushort)c.V0);
                        c.V0 = 8u;
                        ms.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
                        c.A3 = ms.ReadU32((uint)(c.A3));
                        L6:
                        if (c.A3 == 0u)
                        {
                            break;
                        }
                        c.V0 = (uint)(c.T2 & 65535);
                    }
                    c.V0 = (uint)(c.T2 & 65535);
                }
                // On success, the attempt counter is cleared and the countdown is set to 64. The
                // step moves to 1, and the increment below then leaves +46 at 1.
                c.V0 = (uint)ms.ReadU16((uint)(c.S0 + 44));
                c.V1 = 64u;
                ms.WriteU16((uint)(c.S0 + 46), (ushort)0);
                ms.WriteU16((uint)(c.S0 + 132), (ushort)c.V1);
                c.V0 = (uint)(c.V0 + 1);
                ms.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
            }
            c.V0 = (uint)ms.ReadU16((uint)(c.S0 + 46));
            c.V0 = (uint)(c.V0 + 1);
            ms.WriteU16((uint)(c.S0 + 46), (ushort)c.V0);
            goto L13;
            // The countdown at +132 drops by one (adding 0xFFFF as a halfword). The entity is
            // destroyed on the frame it reaches zero, which is the 64th step-1 frame.
            L7:
            c.V1 = (uint)ms.ReadU16((uint)(c.S0 + 132));
            c.A0 = (uint)(c.V1 + c.V0);
            c.V0 = (uint)c.A0;
            ms.WriteU16((uint)(c.S0 + 132), (ushort)c.V0);
            c.V0 = (uint)(c.V0 & 65535);
            if (c.V0 != 0u)
            {
                goto L9;
            }
            L8:
            c.A0 = (uint)c.S0;
            c.RA = 2149154768u;
            SoTN_bo7.DestroyEntity_bo7(c, m);
            goto L13;
            L9:
            c.V1 = (uint)ms.ReadU32((uint)(c.S0 + 100));
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652);
            c.A3 = (uint)(c.V0 + c.V1);
            // Bits 14–15 of +48 become 0, 2, 4 or 6. Or-ing in the countdown's low bit picks one
            // of eight halfwords at 0x80190CC4, so the value written to +14 alternates every
            // frame.
            c.V1 = (uint)ms.ReadU16((uint)(c.S0 + 48));
            c.V0 = (uint)(c.A0 & 1u);
            c.V1 = (uint)c.V1 >> 13;
            c.V1 = (uint)(c.V1 & 6u);
            c.V0 = (uint)(c.V1 | c.V0);
            c.V0 = (uint)(c.V0 << 1);
            c.At = 2149056512u;
            c.At = (uint)(c.At + c.V0);
            c.T0 = (uint)ms.ReadU16((uint)(c.At + 3268));
            // When bit 14 is set (values 2 or 6), the first loop runs and then returns. Values 0
            // and 4 run the second loop and always reach L12.
            if (c.V1 == 0u)
            {
                c.V0 = 4u;
            }
            else
            {
                c.V0 = 4u;
                if (c.V1 != c.V0)
                {
                    if (c.A3 != 0u)
                    {
                        c.T1 = 65535u;
                        do
                        {
                            Interrupts.Poll(c, m);
                            // Half sizes +28 and +30 grow by 1 while the countdown is 60..63,
                            // shrink by 1 while it is 56..59, and stay fixed below 56.
                            c.V1 = (uint)ms.ReadU16((uint)(c.S0 + 132));
                            c.V0 = (uint)(c.V1 < 60u ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                            }
                            else
                            {
                                c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                                c.V0 = (uint)ms.ReadU16((uint)(c.A3 + 28));
                                c.V1 = (uint)ms.ReadU16((uint)(c.A3 + 30));
                                c.V0 = (uint)(c.V0 + 1);
                                c.V1 = (uint)(c.V1 + 1);
                                goto L10;
                            }
                            if (c.V0 != 0u)
                            {
                                goto L11;
                            }
                            c.V0 = (uint)ms.ReadU16((uint)(c.A3 + 28));
                            c.V1 = (uint)ms.ReadU16((uint)(c.A3 + 30));
                            c.V0 = (uint)(c.V0 + c.T1);
                            c.V1 = (uint)(c.V1 + c.T1);
                            L10:
                            ms.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                            ms.WriteU16((uint)(c.A3 + 30), (ushort)c.V1);
                            L11:
                            c.V1 = (uint)ms.ReadU16((uint)(c.S0 + 2));
                            c.A2 = (uint)ms.ReadU16((uint)(c.S0 + 6));
                            c.V0 = (uint)ms.ReadU16((uint)(c.A3 + 16));
                            c.A1 = (uint)ms.ReadU16((uint)(c.A3 + 28));
                            c.A0 = (uint)ms.ReadU16((uint)(c.A3 + 28));
                            c.V1 = (uint)(c.V1 + c.V0);
                            c.A1 = (uint)(c.V1 - c.A1);
                            c.A0 = (uint)(c.A0 + c.V1);
                            c.V0 = (uint)ms.ReadU16((uint)(c.A3 + 18));
                            c.V1 = (uint)ms.ReadU16((uint)(c.A3 + 30));
                            ms.WriteU16((uint)(c.A3 + 14), (ushort)c.T0);
                            ms.WriteU16((uint)(c.A3 + 32), (ushort)c.A1);
                            ms.WriteU16((uint)(c.A3 + 8), (ushort)c.A1);
                            ms.WriteU16((uint)(c.A3 + 44), (ushort)c.A0);
                            ms.WriteU16((uint)(c.A3 + 20), (ushort)c.A0);
                            c.A2 = (uint)(c.A2 + c.V0);
                            c.V0 = (uint)ms.ReadU16((uint)(c.A3 + 30));
                            c.V1 = (uint)(c.V1 + c.A2);
                            ms.WriteU16((uint)(c.A3 + 46), (ushort)c.V1);
                            ms.WriteU16((uint)(c.A3 + 34), (ushort)c.V1);
                            c.V0 = (uint)(c.A2 - c.V0);
                            ms.WriteU16((uint)(c.A3 + 22), (ushort)c.V0);
                            ms.WriteU16((uint)(c.A3 + 10), (ushort)c.V0);
                            c.V0 = (uint)ms.ReadU16((uint)(c.S0 + 132));
                            // +50 becomes 19 for the last five frames (countdown below 6) and 2
                            // before that.
                            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.V0 = 19u;
                            }
                            else
                            {
                                c.V0 = 19u;
                                c.V0 = 2u;
                            }
                            ms.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
                            c.A3 = ms.ReadU32((uint)(c.A3));
                        } while (c.A3 != 0u);
                    }
                    // While +136 is nonzero, the upward move at L12 is skipped, since the position
                    // is already copied from the globals.
                    c.V0 = (uint)ms.ReadU16((uint)(c.S0 + 136));
                    if (c.V0 != 0u)
                    {
                        goto L13;
                    }
                    goto L12;
                }
            }
            if (c.A3 != 0u)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    // Half width shrinks by 1 until it reaches 3, and half height grows by 1 until
                    // it reaches 10. Starting from 23 and 0, both settle within 20 frames.
                    c.V0 = (uint)ms.ReadU16((uint)(c.A3 + 28));
                    c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = (uint)ms.ReadU16((uint)(c.A3 + 28));
                        c.V0 = (uint)(c.V0 - 1);
                        ms.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                    }
                    c.V0 = (uint)ms.ReadU16((uint)(c.A3 + 30));
                    c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = (uint)ms.ReadU16((uint)(c.A3 + 30));
                        c.V0 = (uint)(c.V0 + 1);
                        ms.WriteU16((uint)(c.A3 + 30), (ushort)c.V0);
                    }
                    // Top y is base − (h − 5) and bottom y is top + h, so h = 10 gives
                    // base−5..base+5. The top edge spans ±half width, and the bottom edge is
                    // always ±3 around the x position.
                    c.A1 = (uint)ms.ReadU16((uint)(c.S0 + 2));
                    c.A0 = (uint)ms.ReadU16((uint)(c.S0 + 6));
                    c.V1 = (uint)ms.ReadU16((uint)(c.A3 + 18));
                    c.V0 = (uint)ms.ReadU16((uint)(c.A3 + 30));
                    c.A2 = (uint)ms.ReadU16((uint)(c.A3 + 30));
                    ms.WriteU16((uint)(c.A3 + 14), (ushort)c.T0);
                    c.A0 = (uint)(c.A0 + c.V1);
                    c.V0 = (uint)(c.V0 - 5);
                    c.A0 = (uint)(c.A0 - c.V0);
                    c.A2 = (uint)(c.A2 + c.A0);
                    c.V0 = (uint)ms.ReadU16((uint)(c.A3 + 16));
                    c.V1 = (uint)ms.ReadU16((uint)(c.A3 + 28));
                    ms.WriteU16((uint)(c.A3 + 22), (ushort)c.A0);
                    ms.WriteU16((uint)(c.A3 + 10), (ushort)c.A0);
                    ms.WriteU16((uint)(c.A3 + 46), (ushort)c.A2);
                    ms.WriteU16((uint)(c.A3 + 34), (ushort)c.A2);
                    c.A1 = (uint)(c.A1 + c.V0);
                    c.V0 = (uint)ms.ReadU16((uint)(c.A3 + 28));
                    c.V1 = (uint)(c.A1 + c.V1);
                    ms.WriteU16((uint)(c.A3 + 20), (ushort)c.V1);
                    c.V0 = (uint)(c.A1 - c.V0);
                    ms.WriteU16((uint)(c.A3 + 8), (ushort)c.V0);
                    c.V0 = (uint)(c.A1 - 3);
                    c.A1 = (uint)(c.A1 + 3);
                    ms.WriteU16((uint)(c.A3 + 32), (ushort)c.V0);
                    ms.WriteU16((uint)(c.A3 + 44), (ushort)c.A1);
                    c.V0 = (uint)ms.ReadU16((uint)(c.S0 + 132));
                    c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 19u;
                    }
                    else
                    {
                        c.V0 = 19u;
                        c.V0 = 2u;
                    }
                    ms.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
                    c.A3 = ms.ReadU32((uint)(c.A3));
                } while (c.A3 != 0u);
            }
            L12:
            c.V0 = (uint)ms.ReadU32((uint)(c.S0 + 4));
            c.V1 = 4294934528u;
            c.V0 = (uint)(c.V0 + c.V1);
            ms.WriteU32((uint)(c.S0 + 4), c.V0);
            L13:
            c.RA = (uint)ms.ReadU32((uint)(c.SP + 28));
            c.S2 = (uint)ms.ReadU32((uint)(c.SP + 24));
            c.S1 = (uint)ms.ReadU32((uint)(c.SP + 20));
            c.S0 = (uint)ms.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 32);
            return;
        }

        /// <summary>
        /// Fills the entity in A0 from the layout record in A1. The entity is passed to
        /// DestroyEntity_bo7 first, then the fields copied from the record are written. S1 keeps
        /// the record across that call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_CreateEntityFromLayout(CpuContext c, IMemory m)
        {
            var ms = (PSMemory)m;
            c.SP = (uint)(c.SP - 32);
            ms.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            ms.WriteU32((uint)(c.SP + 20), c.S1);
            ms.WriteU32((uint)(c.SP + 24), c.RA);
            c.S1 = c.A1;
            c.RA = 2149155412u;
            SoTN_bo7.DestroyEntity_bo7(c, m);
            // The low 10 bits of record+4 are stored at +38. They index a word table at
            // 0x80190360, and the word read there is stored at +40.
            c.V0 = (uint)ms.ReadU16((uint)(c.S1 + 4));
            c.V0 = (uint)(c.V0 & 1023);
            ms.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
            c.V0 = (uint)ms.ReadU16((uint)(c.S0 + 38));
            c.V0 = (uint)(c.V0 << 2);
            c.At = 2149056512u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = (uint)ms.ReadU32((uint)(c.At + 864));
            ms.WriteU32((uint)(c.S0 + 40), c.V0);
            // The record's x and y halfwords have the globals at 0x8007308E and 0x80073092
            // subtracted before being stored at +2 and +6.
            c.V0 = (uint)ms.ReadU16((uint)(c.S1));
            c.V1 = 2147942400u;
            c.V1 = (uint)ms.ReadU16((uint)(c.V1 + 12430));
            c.V0 = (uint)(c.V0 - c.V1);
            ms.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
            c.V0 = (uint)ms.ReadU16((uint)(c.S1 + 2));
            c.V1 = 2147942400u;
            c.V1 = (uint)ms.ReadU16((uint)(c.V1 + 12434));
            c.V0 = (uint)(c.V0 - c.V1);
            ms.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
            // +48 takes record+8 unchanged, +50 takes the high byte of record+6, and +104 takes
            // bits 10–12 of record+4.
            c.V0 = (uint)ms.ReadU16((uint)(c.S1 + 8));
            ms.WriteU16((uint)(c.S0 + 48), (ushort)c.V0);
            c.V0 = (uint)ms.ReadU16((uint)(c.S1 + 6));
            c.V0 = (uint)c.V0 >> 8;
            ms.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            c.V0 = (uint)ms.ReadU16((uint)(c.S1 + 4));
            c.V0 = (uint)c.V0 >> 10;
            c.V0 = (uint)(c.V0 & 7);
            ms.WriteU16((uint)(c.S0 + 104), (ushort)c.V0);
            c.RA = (uint)ms.ReadU32((uint)(c.SP + 24));
            c.S1 = (uint)ms.ReadU32((uint)(c.SP + 20));
            c.S0 = (uint)ms.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 32);
            return;
        }

        /// <summary>
        /// Runs the widescreen pre-hook. The original body runs only when the hook returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m))
            {
                return;
            }
            BO7_CreateEntityWhenInVerticalRange_Impl(c, m);
        }

        /// <summary>
        /// Takes a layout record in A0 and creates an entity from it only when its y lies in the
        /// window around the global at 0x80073092 and its mode allows it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m)
        {
            var ms = (PSMemory)m;
            c.SP = (uint)(c.SP - 24);
            c.V1 = 2147942400u;
            c.V1 = (uint)ms.ReadU16((uint)(c.V1 + 12434));
            c.A1 = c.A0;
            ms.WriteU32((uint)(c.SP + 16), c.RA);
            // The window is [g−64, g+288], with a lower bound below zero clamped to 0. For g = 40
            // it is [0, 328], and a record y of 330 is skipped.
            c.V0 = (uint)(c.V1 - 64);
            c.A0 = (uint)c.V0;
            c.V0 = (uint)(c.V0 << 16);
            if ((int)c.V0 >= 0)
            {
                c.A2 = (uint)(c.V1 + 288);
            }
            else
            {
                c.A2 = (uint)(c.V1 + 288);
                c.A0 = 0u;
            }
            // The record's y at +2 is compared as a signed 16-bit value, and both bounds are
            // inclusive.
            c.V1 = (uint)(short)ms.ReadU16((uint)(c.A1 + 2));
            c.V0 = (uint)(c.A0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(c.A2 << 16);
            }
            else
            {
                c.V0 = (uint)(c.A2 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    // The top three bits of record+4 pick the mode. 0 creates only into a free
                    // slot, 0xA000 always creates, and 0x8000 or any other value creates nothing.
                    c.V0 = (uint)ms.ReadU16((uint)(c.A1 + 4));
                    c.V1 = (uint)(c.V0 & 57344);
                    c.V0 = 32768u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        goto L2;
                    }
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        if (c.V1 != 0u)
                        {
                            goto L2;
                        }
                    }
                    else
                    {
                        c.V0 = 40960u;
                        if (c.V1 != c.V0)
                        {
                            goto L2;
                        }
                        goto L0;
                    }
                    // The slot is 0x800762D8 + 188·b, where b is the byte at record+6. The scale
                    // is computed as ((2b+b)·16−b)·4, so b = 3 gives +564.
                    c.V1 = (uint)ms.ReadU8((uint)(c.A1 + 6));
                    c.V0 = (uint)(c.V1 << 1);
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.V0 = (uint)(c.V0 << 4);
                    c.V0 = (uint)(c.V0 - c.V1);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V1 = 2147942400u;
                    c.V1 = (uint)(c.V1 + 25304);
                    c.A0 = (uint)(c.V0 + c.V1);
                    // Mode 0 requires the halfword at +38 of the slot to be zero. This is the
                    // field BO7_CreateEntityFromLayout fills from the record's low 10 bits.
                    c.V0 = (uint)ms.ReadU16((uint)(c.A0 + 38));
                    if (c.V0 != 0u)
                    {
                        goto L2;
                    }
                    goto L1;
                    L0:
                    c.V0 = (uint)ms.ReadU8((uint)(c.A1 + 6));
                    c.A0 = (uint)(c.V0 << 1);
                    c.A0 = (uint)(c.A0 + c.V0);
                    c.A0 = (uint)(c.A0 << 4);
                    c.A0 = (uint)(c.A0 - c.V0);
                    c.A0 = (uint)(c.A0 << 2);
                    c.V0 = 2147942400u;
                    c.V0 = (uint)(c.V0 + 25304);
                    c.A0 = (uint)(c.A0 + c.V0);
                    L1:
                    c.RA = 2149155844u;
                    SoTN_bo7.BO7_CreateEntityFromLayout(c, m);
                }
            }
            L2:
            c.RA = (uint)ms.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 24);
            return;
        }

        /// <summary>
        /// Runs the horizontal-range widescreen pre-hook.
        /// BO7_CreateEntityWhenInHorizontalRange_Impl runs only when the hook returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m))
            {
                return;
            }
            BO7_CreateEntityWhenInHorizontalRange_Impl(c, m);
        }
    }
}
