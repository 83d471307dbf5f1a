/*
 * Advances one entity by one update. The record's address arrives in A0 and stays in S1, and the
 * halfword at +44 selects a branch through a table of 32-bit entries. Branches animate through
 * AnimateEntity_are, read the player's side and distance, run UnkCollisionFunc2_are and shape the
 * signed word at +8. They pick a later branch by calling SetStep_are, or SetSubStep_are inside the
 * branch keyed by the halfword at +46. Flag bits at +128, +52 and in the halfword at S1-60 carry
 * signals to and from other code. Branches that neither destroy the entity nor leave through a
 * default dispatch end at a shared tail that writes per-frame bytes chosen by +86.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_are {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityOwlKnight_are(CpuContext c, IMemory m) {
            // The memory interface is cast to PSMemory for its typed reads and writes. Every field
            // access below goes through it as an offset from S1 or from SP.
            PSMemory p = (PSMemory)m;
            // Reserves a 48-byte frame. S0, S1, S2 and RA are saved at SP+32 to SP+44 and restored
            // from the same slots at L44, while SP+16, SP+20 and SP+24 hold the extra arguments
            // for the dispatched call at L36 and L39.
            c.SP -= 48;
            p.WriteU32((uint)(c.SP + 36), c.S1);
            // S1 keeps the record address for the whole method, and later calls receive it in A0
            // or A1.
            c.S1 = c.A0;
            p.WriteU32((uint)(c.SP + 44), c.RA);
            p.WriteU32((uint)(c.SP + 40), c.S2);
            p.WriteU32((uint)(c.SP + 32), c.S0);
            // Bit 8 of the halfword at +128 is checked first. When it is set and bit 256 of the
            // word at +52 is clear, SetStep_are gets 13 and bit 8 is cleared, so the request is
            // taken only once.
            c.V0 = p.ReadU16((uint)(c.S1 + 128));
            c.V0 &= 8;
            if (c.V0 != 0) {
                c.V0 = p.ReadU32((uint)(c.S1 + 52));
                c.V0 &= 256;
                if (c.V0 != 0) {
                    goto L0;
                }
                c.A0 = 13;
                c.RA = 2149346616;
                SetStep_are(c, m);
                c.V0 = p.ReadU16((uint)(c.S1 + 128));
                // XOR clears bit 8 here because this line is only reached with that bit set; for
                // example 0x000A becomes 0x0002.
                c.V0 ^= 8;
                p.WriteU16((uint)(c.S1 + 128), (ushort)c.V0);
            }
            // Bit 256 of +52 is tested again, so it leads to L0 whether or not bit 8 of +128 was
            // set. When it is clear, control goes to the step dispatch at L1.
            c.V0 = p.ReadU32((uint)(c.S1 + 52));
            c.V0 &= 256;
            if (c.V0 == 0) {
                goto L1;
            }
            L0:
            c.V0 = p.ReadU16((uint)(c.S1 + 44));
            // This block runs only while +44 is below 17 and ends with SetStep_are(17). It passes
            // S1+188 to DestroyEntity_are, zeroes the halfword at +60, sets +130 to 96, sets bit
            // 32 in the halfword at S1-60 and passes 1941 to PlaySfxPositional_are.
            c.V0 = (c.V0 < 17) ? 1U : 0U;
            if (c.V0 != 0) {
                c.A0 = c.S1 + 188;
                c.RA = 2149346680;
                DestroyEntity_are(c, m);
                c.A0 = 1941;
                // S1-60 is read before the other stores so that the OR below keeps its other bits.
                c.V0 = p.ReadU16((uint)(c.S1 - 60));
                c.V1 = 96;
                p.WriteU16((uint)(c.S1 + 60), (ushort)0);
                p.WriteU16((uint)(c.S1 + 130), (ushort)c.V1);
                c.V0 |= 32;
                p.WriteU16((uint)(c.S1 - 60), (ushort)c.V0);
                c.RA = 2149346712;
                PlaySfxPositional_are(c, m);
                c.A0 = 17;
                c.RA = 2149346720;
                SetStep_are(c, m);
            }
            L1:
            c.V1 = p.ReadU16((uint)(c.S1 + 44));
            c.V0 = (c.V1 < 33) ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Each table entry sits at the fixed base plus 21804 plus four times the index.
                // The switch maps the entry's value to a label, and a value not listed is passed
                // to Dispatcher.Call, after which the method returns at once.
                c.At = 2149253120;
                c.At += c.V0;
                c.V0 = p.ReadU32((uint)(c.At + 21804));
                switch (c.V0) {
                    case 2149346764u: goto L2;
                    case 2149346840u: goto L3;
                    case 2149346876u: goto L4;
                    case 2149347048u: goto L6;
                    case 2149347216u: goto L7;
                    case 2149347276u: goto L8;
                    case 2149347392u: goto L9;
                    case 2149347564u: goto L11;
                    case 2149347636u: goto L13;
                    case 2149347992u: goto L14;
                    case 2149348192u: goto L15;
                    case 2149348700u: goto L19;
                    case 2149349212u: goto L22;
                    case 2149349452u: goto L23;
                    case 2149350200u: goto L32;
                    case 2149350280u: goto L33;
                    case 2149350704u: goto L40;
                    case 2149350896u: goto L41;
                    case 2149350944u: goto L42;
                    case 2149351108u: goto L43;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
                // Set-up branch. It passes a fixed address to InitializeEntity_are, then calls
                // CreateEntityFromEntity_are with 45, this record and S1+188, lowers +36 by 2, and
                // writes the side flag to both +20 and S1-168.
                L2:
                c.A0 = 2149056512;
                c.A0 += 2904;
                c.RA = 2149346780;
                InitializeEntity_are(c, m);
                c.A0 = 45;
                c.A1 = c.S1;
                c.A2 = c.S1 + 188;
                c.RA = 2149346796;
                CreateEntityFromEntity_are(c, m);
                c.V0 = p.ReadU16((uint)(c.S1 + 36));
                c.V1 = 0xffffffff;
                p.WriteU16((uint)(c.S1 + 16), (ushort)c.V1);
                c.V0 -= 2;
                p.WriteU16((uint)(c.S1 + 36), (ushort)c.V0);
                c.RA = 2149346820;
                // Bit 0 of GetSideToPlayer_are's result is inverted, so 0 gives 1 at +20 and 1
                // gives 0. Every branch that refreshes +20 uses the same pattern.
                GetSideToPlayer_are(c, m);
                c.V0 &= 1;
                c.V0 ^= 1;
                p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                p.WriteU16((uint)(c.S1 - 168), (ushort)c.V0);
                goto L43;
                // Calls a routine at a fixed address through the dispatcher with A0 set. When bit
                // 0 of its result is set, L12 calls SetStep_are(2); otherwise nothing changes this
                // update.
                L3:
                c.A0 = 2149056512;
                c.A0 += 8188;
                c.RA = 2149346856;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149302012);
                c.V0 &= 1;
                if (c.V0 != 0) {
                    goto L12;
                }
                goto L43;
                // Waiting branch keyed by +46. A value of 0 checks the player's range, 1 waits for
                // bit 2 of +128, and any other value only animates and updates the side flag.
                L4:
                c.A0 = 2149056512;
                c.A0 += 8212;
                c.A1 = c.S1;
                c.RA = 2149346892;
                AnimateEntity_are(c, m);
                c.RA = 2149346900;
                GetSideToPlayer_are(c, m);
                c.V0 &= 1;
                c.V1 = p.ReadU16((uint)(c.S1 + 46));
                c.V0 ^= 1;
                p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                if (c.V1 == 0) {
                    p.WriteU16((uint)(c.S1 - 168), (ushort)c.V0);
                } else {
                    p.WriteU16((uint)(c.S1 - 168), (ushort)c.V0);
                    c.V0 = 1;
                    if (c.V1 != c.V0) {
                        goto L43;
                    }
                    goto L5;
                }
                // The horizontal distance is cut to its low 16 bits and sign-extended before it is
                // compared with 104. The vertical distance below is compared as a full signed
                // 32-bit value, and both tests must pass.
                c.RA = 2149346952;
                GetDistanceToPlayerX_are(c, m);
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 104) ? 1U : 0U;
                if (c.V0 == 0) {
                    goto L43;
                }
                c.RA = 2149346980;
                GetDistanceToPlayerY_are(c, m);
                c.V0 = ((int)c.V0 < 128) ? 1U : 0U;
                if (c.V0 == 0) {
                    goto L43;
                }
                // Once in range, bit 1 is set in the halfword at S1-60 and +46 moves from 0 to 1,
                // so the next update takes the L5 path.
                c.V1 = p.ReadU16((uint)(c.S1 + 46));
                c.V0 = p.ReadU16((uint)(c.S1 - 60));
                c.V1 += 1;
                c.V0 |= 1;
                p.WriteU16((uint)(c.S1 - 60), (ushort)c.V0);
                p.WriteU16((uint)(c.S1 + 46), (ushort)c.V1);
                goto L43;
                // When bit 2 of +128 is set, it is cleared through L20, which stores the value and
                // calls SetStep_are(3). When the bit is clear, nothing is written and the branch
                // keeps waiting.
                L5:
                c.V1 = p.ReadU16((uint)(c.S1 + 128));
                c.V0 = c.V1 & 2;
                if (c.V0 == 0) {
                    c.V0 = c.V1 ^ 2;
                    goto L43;
                }
                c.V0 = c.V1 ^ 2;
                goto L20;
                // AnimateEntity_are returning 0 leads to SetStep_are(12). The rest of this branch
                // runs only while +46 is 0 and the halfword at +80 equals 4, and it sets +46 to 1
                // at its end, so its effects happen once.
                L6:
                c.A0 = 2149056512;
                c.A0 += 8220;
                c.A1 = c.S1;
                c.RA = 2149347064;
                AnimateEntity_are(c, m);
                if (c.V0 == 0) {
                    c.A0 = 12;
                    c.RA = 2149347080;
                    SetStep_are(c, m);
                }
                c.V0 = p.ReadU16((uint)(c.S1 + 46));
                if (c.V0 != 0) {
                    c.V0 = 4;
                    goto L43;
                }
                c.V0 = 4;
                c.V1 = p.ReadU16((uint)(c.S1 + 80));
                if (c.V1 != c.V0) {
                    goto L43;
                }
                // Subtracts a halfword at a fixed global address from the halfword at S1-186 and
                // tests the sign of the low 16 bits, which gives a 16-bit absolute difference. For
                // example, 100 - 300 leaves 0xFF38 in the low bits, which is negative, so S0
                // becomes 200.
                c.V0 = p.ReadU16((uint)(c.S1 - 186));
                c.V1 = 0x80070000;
                c.V1 = p.ReadU16((uint)(c.V1 + 13274));
                c.V1 = c.V0 - c.V1;
                c.V0 = c.V1 << 16;
                if ((int)c.V0 >= 0) {
                    c.S0 = c.V1;
                } else {
                    c.S0 = c.V1;
                    c.S0 = 0 - c.V1;
                }
                c.V0 = c.S0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 81) ? 1U : 0U;
                // A difference under 81 sets bit 4 in S1-60; anything larger sets bit 2. The 200
                // from the example sets bit 2.
                if (c.V0 == 0) {
                    c.V0 = p.ReadU16((uint)(c.S1 - 60));
                    c.V0 |= 2;
                } else {
                    c.V0 = p.ReadU16((uint)(c.S1 - 60));
                    c.V0 |= 4;
                }
                p.WriteU16((uint)(c.S1 - 60), (ushort)c.V0);
                c.A0 = 1938;
                c.RA = 2149347204;
                PlaySfxPositional_are(c, m);
                // +46 becomes 1 through the shared store at L27, which keeps this part from
                // running again.
                c.V0 = p.ReadU16((uint)(c.S1 + 46));
                c.V0 += 1;
                goto L27;
                // Chooses by horizontal distance alone. Under 64 calls SetStep_are(4); otherwise
                // L10 calls SetStep_are(11). The side flag is written on both paths.
                L7:
                c.RA = 2149347224;
                GetDistanceToPlayerX_are(c, m);
                c.S0 = c.V0;
                c.RA = 2149347232;
                GetSideToPlayer_are(c, m);
                c.V0 &= 1;
                c.V0 ^= 1;
                c.S0 <<= 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                // The distance is sign-extended from 16 bits, so a word of 0x0000FFC0 counts as
                // -64 and passes the under-64 test.
                c.S0 = ((int)c.S0 < 64) ? 1U : 0U;
                if (c.S0 == 0) {
                    p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                    goto L10;
                }
                p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                c.A0 = 4;
                c.RA = 2149347268;
                SetStep_are(c, m);
                goto L43;
                // +46 acts as a one-shot latch. The first update with it at 0 passes 1546 to
                // PlaySfxPositional_are and sets it to 1, so the call is not repeated while this
                // branch stays selected.
                L8:
                c.V0 = p.ReadU16((uint)(c.S1 + 46));
                if (c.V0 == 0) {
                    c.A0 = 1546;
                    c.RA = 2149347300;
                    PlaySfxPositional_are(c, m);
                    c.V0 = p.ReadU16((uint)(c.S1 + 46));
                    c.V0 += 1;
                    p.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
                }
                c.A0 = 2149056512;
                c.A0 += 8300;
                c.A1 = c.S1;
                c.RA = 2149347332;
                AnimateEntity_are(c, m);
                if (c.V0 != 0) {
                    goto L43;
                }
                // Decisions wait until AnimateEntity_are returns 0. A distance under 81 then leads
                // to SetStep_are(8) via L18, and anything farther leads to SetStep_are(10) via
                // L16.
                c.RA = 2149347348;
                GetDistanceToPlayerX_are(c, m);
                c.S0 = c.V0;
                c.RA = 2149347356;
                GetSideToPlayer_are(c, m);
                c.V0 &= 1;
                c.V0 ^= 1;
                c.S0 <<= 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.S0 = ((int)c.S0 < 81) ? 1U : 0U;
                if (c.S0 == 0) {
                    p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                    goto L16;
                }
                p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                goto L18;
                // Uses the same one-shot call as the previous branch with a different animation
                // address, and then checks three ranges once the animation ends.
                L9:
                c.V0 = p.ReadU16((uint)(c.S1 + 46));
                if (c.V0 == 0) {
                    c.A0 = 1546;
                    c.RA = 2149347416;
                    PlaySfxPositional_are(c, m);
                    c.V0 = p.ReadU16((uint)(c.S1 + 46));
                    c.V0 += 1;
                    p.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
                }
                c.A0 = 2149056512;
                c.A0 += 8388;
                c.A1 = c.S1;
                c.RA = 2149347448;
                AnimateEntity_are(c, m);
                if (c.V0 != 0) {
                    goto L43;
                }
                c.RA = 2149347464;
                GetSideToPlayer_are(c, m);
                c.V0 &= 1;
                c.V0 ^= 1;
                p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                c.RA = 2149347480;
                GetDistanceToPlayerX_are(c, m);
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // A distance of 145 or more sets bit 8 in S1-60 and calls SetStep_are(6). Closer
                // distances go to SetStep_are(3) when bit 2 of +128 is set, clearing that bit, and
                // to SetStep_are(11) otherwise.
                c.V0 = ((int)c.V0 < 145) ? 1U : 0U;
                if (c.V0 != 0) {
                    c.A0 = 6;
                } else {
                    c.A0 = 6;
                    c.V0 = p.ReadU16((uint)(c.S1 - 60));
                    c.V0 |= 8;
                    p.WriteU16((uint)(c.S1 - 60), (ushort)c.V0);
                    c.RA = 2149347520;
                    SetStep_are(c, m);
                    goto L43;
                }
                c.V1 = p.ReadU16((uint)(c.S1 + 128));
                c.V0 = c.V1 & 2;
                if (c.V0 != 0) {
                    c.V0 = c.V1 ^ 2;
                    goto L20;
                }
                c.V0 = c.V1 ^ 2;
                // L10 is also the target of the far side of the distance-64 choice in the branch
                // above.
                L10:
                c.A0 = 11;
                c.RA = 2149347556;
                SetStep_are(c, m);
                goto L43;
                // Animates and updates the side flag on every update. When bit 0 of +128 is set,
                // it is cleared and SetStep_are(2) is called through L12; otherwise the branch
                // continues next update.
                L11:
                c.A0 = 2149056512;
                c.A0 += 8236;
                c.A1 = c.S1;
                c.RA = 2149347580;
                AnimateEntity_are(c, m);
                c.RA = 2149347588;
                GetSideToPlayer_are(c, m);
                c.V0 &= 1;
                c.V1 = p.ReadU16((uint)(c.S1 + 128));
                c.V0 ^= 1;
                p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                c.V0 = c.V1 & 1;
                if (c.V0 == 0) {
                    c.V0 = c.V1 ^ 1;
                    goto L43;
                }
                c.V0 = c.V1 ^ 1;
                p.WriteU16((uint)(c.S1 + 128), (ushort)c.V0);
                L12:
                c.A0 = 2;
                c.RA = 2149347628;
                SetStep_are(c, m);
                goto L43;
                // On entry, with +46 at 0, this branch refreshes the side flag, zeroes the word at
                // +8 and sets +46 to 1, so these steps run once per entry.
                L13:
                c.V0 = p.ReadU16((uint)(c.S1 + 46));
                if (c.V0 == 0) {
                    c.RA = 2149347660;
                    GetSideToPlayer_are(c, m);
                    c.V0 &= 1;
                    c.V1 = p.ReadU16((uint)(c.S1 + 46));
                    c.V0 ^= 1;
                    p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                    p.WriteU32((uint)(c.S1 + 8), 0);
                    c.V1 += 1;
                    p.WriteU16((uint)(c.S1 + 46), (ushort)c.V1);
                }
                c.A0 = 2149056512;
                c.A0 += 8356;
                c.A1 = c.S1;
                c.RA = 2149347704;
                AnimateEntity_are(c, m);
                // When the animation ends, SetStep_are gets 10 for a distance under 73 and 5
                // otherwise. If bit 16 of +128 is set, a second call with 10 follows the first.
                if (c.V0 == 0) {
                    c.RA = 2149347720;
                    GetDistanceToPlayerX_are(c, m);
                    c.V0 <<= 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 73) ? 1U : 0U;
                    if (c.V0 != 0) {
                        c.A0 = 10;
                    } else {
                        c.A0 = 10;
                        c.A0 = 5;
                    }
                    c.RA = 2149347752;
                    SetStep_are(c, m);
                    c.V0 = p.ReadU16((uint)(c.S1 + 128));
                    c.V0 &= 16;
                    if (c.V0 != 0) {
                        c.A0 = 10;
                        c.RA = 2149347780;
                        SetStep_are(c, m);
                    }
                }
                // UnkCollisionFunc2_are runs with a fixed address in A0 before the word at +8 is
                // damped.
                c.A0 = 2149056512;
                c.A0 += 8204;
                c.RA = 2149347796;
                UnkCollisionFunc2_are(c, m);
                // Damps +8 by a sixteenth rounded toward zero; adding 15 before the arithmetic
                // shift makes negative values round the same way as positive ones. For 65536 the
                // result is 61440, and for -65536 it is -61440.
                c.V0 = p.ReadU32((uint)(c.S1 + 8));
                if ((int)c.V0 >= 0) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V1 = c.V0 + 15;
                }
                c.V1 = (uint)((int)c.V1 >> 4);
                c.V1 = c.V0 - c.V1;
                p.WriteU32((uint)(c.S1 + 8), c.V1);
                if ((int)c.V1 < 0) {
                    c.V1 = 0 - c.V1;
                }
                // A magnitude of 32767 or less is snapped to 0. So 30000 and -30000 both become 0,
                // while 40000 is kept at its damped value of 37500.
                c.V0 = 32767;
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
                if (c.V0 == 0) {
                    p.WriteU32((uint)(c.S1 + 8), 0);
                }
                // When +80, read here as a 32-bit word, equals 7, the branch passes 1735 and then
                // 1558 to PlaySfxPositional_are and writes a new value to +8.
                c.V1 = p.ReadU32((uint)(c.S1 + 80));
                c.V0 = 7;
                if (c.V1 != c.V0) {
                    goto L43;
                }
                c.A0 = 1735;
                c.RA = 2149347884;
                PlaySfxPositional_are(c, m);
                c.A0 = 1558;
                c.RA = 2149347892;
                PlaySfxPositional_are(c, m);
                // Bit 16 of +128 selects 0xFFFB0000 (-327680) instead of 0xFFFD0000 (-196608);
                // when the bit is set, the second store replaces the first.
                c.V0 = p.ReadU16((uint)(c.S1 + 128));
                c.V1 = 0xfffd0000;
                c.V0 &= 16;
                if (c.V0 == 0) {
                    p.WriteU32((uint)(c.S1 + 8), c.V1);
                } else {
                    p.WriteU32((uint)(c.S1 + 8), c.V1);
                    c.V0 = 0xfffb0000;
                    p.WriteU32((uint)(c.S1 + 8), c.V0);
                }
                // Sets up the dispatched call with A0 as this record, A1 as 5, A2 as 3, SP+16 as
                // 32, and V0 to be stored at SP+24. With +20 nonzero, A3 is 12, V0 is -4, and L36
                // also negates +8, so -196608 becomes 196608. With +20 zero, A3 is -12, V0 is 4,
                // and L39 leaves +8 as written.
                c.V0 = p.ReadU16((uint)(c.S1 + 20));
                if (c.V0 == 0) {
                    c.A0 = c.S1;
                } else {
                    c.A0 = c.S1;
                    c.A1 = 5;
                    c.A2 = 3;
                    c.A3 = 12;
                    c.V0 = 32;
                    p.WriteU32((uint)(c.SP + 16), c.V0);
                    c.V0 = 0xfffffffc;
                    goto L36;
                }
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 0xfffffff4;
                c.V0 = 32;
                p.WriteU32((uint)(c.SP + 16), c.V0);
                c.V0 = 4;
                goto L39;
                // Follows the same pattern as the previous branch but damps by an eighth and
                // launches when +80 equals 5. +8 gets -393216, and the call uses A3 of 16 or -16
                // with V0 of -6 or 6, through L35 or L38.
                L14:
                c.A0 = 2149056512;
                c.A0 += 8408;
                c.A1 = c.S1;
                c.RA = 2149348008;
                AnimateEntity_are(c, m);
                if (c.V0 == 0) {
                    c.A0 = 10;
                    c.RA = 2149348024;
                    SetStep_are(c, m);
                }
                c.A0 = 2149056512;
                c.A0 += 8204;
                c.RA = 2149348040;
                UnkCollisionFunc2_are(c, m);
                // Damps by an eighth rounded toward zero by adding 7 before the 3-bit shift. For
                // -80000 the step is -10000, giving -70000.
                c.V0 = p.ReadU32((uint)(c.S1 + 8));
                if ((int)c.V0 >= 0) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V1 = c.V0 + 7;
                }
                c.V1 = (uint)((int)c.V1 >> 3);
                c.V1 = c.V0 - c.V1;
                p.WriteU32((uint)(c.S1 + 8), c.V1);
                if ((int)c.V1 < 0) {
                    c.V1 = 0 - c.V1;
                }
                c.V0 = 32767;
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
                if (c.V0 == 0) {
                    p.WriteU32((uint)(c.S1 + 8), 0);
                }
                c.V1 = p.ReadU32((uint)(c.S1 + 80));
                c.V0 = 5;
                if (c.V1 != c.V0) {
                    goto L43;
                }
                c.A0 = 1735;
                c.RA = 2149348128;
                PlaySfxPositional_are(c, m);
                c.A0 = 1939;
                c.RA = 2149348136;
                PlaySfxPositional_are(c, m);
                c.V1 = p.ReadU16((uint)(c.S1 + 20));
                c.V0 = 0xfffa0000;
                if (c.V1 == 0) {
                    p.WriteU32((uint)(c.S1 + 8), c.V0);
                } else {
                    p.WriteU32((uint)(c.S1 + 8), c.V0);
                    c.A0 = c.S1;
                    c.A1 = 5;
                    c.A2 = 3;
                    c.A3 = 16;
                    goto L35;
                }
                c.A0 = c.S1;
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 0xfffffff0;
                goto L38;
                // Pacing branch. On entry, with +46 at 0, it loads a countdown into +130 from a
                // four-entry halfword table and sets the side flag and +140.
                L15:
                c.V0 = p.ReadU16((uint)(c.S1 + 46));
                if (c.V0 == 0) {
                    c.RA = 2149348216;
                    // Random_are & 3 gives 0 to 3, which is doubled into a byte offset of 0, 2, 4
                    // or 6 from base+8624.
                    Random_are(c, m);
                    c.V0 &= 3;
                    c.V0 <<= 1;
                    c.At = 2149056512;
                    c.At += c.V0;
                    c.V0 = p.ReadU16((uint)(c.At + 8624));
                    p.WriteU16((uint)(c.S1 + 130), (ushort)c.V0);
                    c.RA = 2149348244;
                    GetSideToPlayer_are(c, m);
                    c.V0 &= 1;
                    c.V0 ^= 1;
                    p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                    // +140 starts at 1, but bit 16 of +128 resets it to 0 and quarters the
                    // countdown; for example, 40 becomes 10.
                    c.V0 = p.ReadU16((uint)(c.S1 + 128));
                    c.V1 = 1;
                    c.V0 &= 16;
                    if (c.V0 == 0) {
                        p.WriteU8((uint)(c.S1 + 140), (byte)c.V1);
                    } else {
                        p.WriteU8((uint)(c.S1 + 140), (byte)c.V1);
                        c.V0 = p.ReadU16((uint)(c.S1 + 130));
                        p.WriteU8((uint)(c.S1 + 140), 0);
                        c.V0 = c.V0 >> 2;
                        p.WriteU16((uint)(c.S1 + 130), (ushort)c.V0);
                    }
                    c.V0 = p.ReadU16((uint)(c.S1 + 46));
                    c.V0 += 1;
                    p.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
                }
                // +140 selects the animation: 8336 past the base when it is nonzero, 8316 when it
                // is zero.
                c.V0 = p.ReadU8((uint)(c.S1 + 140));
                c.A0 = 2149056512;
                c.A0 += 8316;
                if (c.V0 != 0) {
                    c.A0 = 2149056512;
                    c.A0 += 8336;
                }
                c.A1 = c.S1;
                c.RA = 2149348344;
                AnimateEntity_are(c, m);
                // Only the low byte of AnimateEntity_are's result is tested, and 0 refreshes the
                // side flag.
                c.A0 = c.V0;
                c.V0 = c.A0 & 0xff;
                if (c.V0 == 0) {
                    c.RA = 2149348368;
                    GetSideToPlayer_are(c, m);
                    c.V0 &= 1;
                    c.V0 ^= 1;
                    p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                }
                c.A0 = 2149056512;
                c.A0 += 8204;
                c.RA = 2149348396;
                UnkCollisionFunc2_are(c, m);
                // +8 is rewritten on every update: 32768 when +20 differs from +140, and -32768
                // when they match. For example, +20 of 1 with +140 of 1 gives -32768.
                c.V1 = p.ReadU16((uint)(c.S1 + 20));
                c.V0 = p.ReadU8((uint)(c.S1 + 140));
                if (c.V1 != c.V0) {
                    c.V0 = 0x8000;
                } else {
                    c.V0 = 0x8000;
                    c.V0 = 0xffff8000;
                }
                p.WriteU32((uint)(c.S1 + 8), c.V0);
                // With +140 set, the value is cut by a sixteenth, so 32768 becomes 30720 and
                // -32768 becomes -30720. Because +8 is rewritten each update, the cut does not
                // compound.
                c.V0 = p.ReadU8((uint)(c.S1 + 140));
                if (c.V0 != 0) {
                    c.V1 = p.ReadU32((uint)(c.S1 + 8));
                    if ((int)c.V1 >= 0) {
                        c.V0 = c.V1;
                    } else {
                        c.V0 = c.V1;
                        c.V0 = c.V1 + 15;
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = c.V1 - c.V0;
                    p.WriteU32((uint)(c.S1 + 8), c.V0);
                }
                // At a distance of 129 or more, +140 is cleared. If it was set, the halfword at
                // +80 is mirrored to 9 minus itself, so 3 becomes 6.
                c.RA = 2149348480;
                GetDistanceToPlayerX_are(c, m);
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 129) ? 1U : 0U;
                if (c.V0 == 0) {
                    c.V0 = p.ReadU8((uint)(c.S1 + 140));
                    if (c.V0 == 0) {
                        c.V0 = 9;
                    } else {
                        c.V0 = 9;
                        c.V1 = p.ReadU16((uint)(c.S1 + 80));
                        c.V0 = c.V0 - c.V1;
                        p.WriteU16((uint)(c.S1 + 80), (ushort)c.V0);
                    }
                    p.WriteU8((uint)(c.S1 + 140), 0);
                }
                // The countdown at +130 drops by one each update and wraps in 16 bits, so a count
                // of 0 becomes 65535. The choice below happens only on the update where it reaches
                // 0.
                c.V0 = p.ReadU16((uint)(c.S1 + 130));
                c.V0 -= 1;
                p.WriteU16((uint)(c.S1 + 130), (ushort)c.V0);
                c.V0 = c.V0 & 0xffff;
                if (c.V0 != 0) {
                    goto L43;
                }
                // The distance is kept in S0 for a second choice. SetStep_are first gets 8 under
                // 73 and 5 otherwise. When bit 16 of +128 is set, a further call follows: 7 under
                // 72, 8 from 72 to 112, and 10 from 113 up.
                c.RA = 2149348572;
                GetDistanceToPlayerX_are(c, m);
                c.S0 = c.V0;
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 73) ? 1U : 0U;
                if (c.V0 != 0) {
                    c.A0 = 8;
                } else {
                    c.A0 = 8;
                    c.A0 = 5;
                }
                c.RA = 2149348608;
                SetStep_are(c, m);
                c.V0 = p.ReadU16((uint)(c.S1 + 128));
                c.V0 &= 16;
                if (c.V0 == 0) {
                    c.V0 = c.S0 << 16;
                    goto L43;
                }
                c.V0 = c.S0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V1 < 113) ? 1U : 0U;
                if (c.V0 != 0) {
                    c.V0 = ((int)c.V1 < 72) ? 1U : 0U;
                    goto L17;
                }
                c.V0 = ((int)c.V1 < 72) ? 1U : 0U;
                L16:
                c.A0 = 10;
                c.RA = 2149348652;
                SetStep_are(c, m);
                goto L43;
                L17:
                if (c.V0 != 0) {
                    c.A0 = 7;
                    c.RA = 2149348676;
                    SetStep_are(c, m);
                    goto L43;
                }
                L18:
                c.A0 = 8;
                c.RA = 2149348692;
                SetStep_are(c, m);
                goto L43;
                // Pacing branch like the one before it, except that +140 is always set to 1 on
                // entry and then follows distance each update, and the collision call comes before
                // the animation.
                L19:
                c.V0 = p.ReadU16((uint)(c.S1 + 46));
                if (c.V0 == 0) {
                    c.RA = 2149348724;
                    Random_are(c, m);
                    c.V0 &= 3;
                    c.V0 <<= 1;
                    c.At = 2149056512;
                    c.At += c.V0;
                    c.V0 = p.ReadU16((uint)(c.At + 8624));
                    p.WriteU16((uint)(c.S1 + 130), (ushort)c.V0);
                    c.RA = 2149348752;
                    GetSideToPlayer_are(c, m);
                    c.V0 &= 1;
                    c.V0 ^= 1;
                    p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                    c.V0 = p.ReadU16((uint)(c.S1 + 46));
                    c.V1 = 1;
                    p.WriteU8((uint)(c.S1 + 140), (byte)c.V1);
                    c.V0 += 1;
                    p.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
                }
                c.A0 = 2149056512;
                c.A0 += 8204;
                c.RA = 2149348800;
                UnkCollisionFunc2_are(c, m);
                c.V0 = p.ReadU8((uint)(c.S1 + 140));
                c.A0 = 2149056512;
                c.A0 += 8248;
                if (c.V0 != 0) {
                    c.A0 = 2149056512;
                    c.A0 += 8268;
                }
                c.A1 = c.S1;
                c.RA = 2149348836;
                AnimateEntity_are(c, m);
                c.A0 = c.V0;
                c.V0 = c.A0 & 0xff;
                if (c.V0 == 0) {
                    c.RA = 2149348860;
                    GetSideToPlayer_are(c, m);
                    c.V0 &= 1;
                    c.V0 ^= 1;
                    p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                }
                c.V1 = p.ReadU16((uint)(c.S1 + 20));
                c.V0 = p.ReadU8((uint)(c.S1 + 140));
                if (c.V1 != c.V0) {
                    c.V0 = 0x8000;
                } else {
                    c.V0 = 0x8000;
                    c.V0 = 0xffff8000;
                }
                p.WriteU32((uint)(c.S1 + 8), c.V0);
                c.V0 = p.ReadU8((uint)(c.S1 + 140));
                if (c.V0 != 0) {
                    c.V1 = p.ReadU32((uint)(c.S1 + 8));
                    if ((int)c.V1 >= 0) {
                        c.V0 = c.V1;
                    } else {
                        c.V0 = c.V1;
                        c.V0 = c.V1 + 15;
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = c.V1 - c.V0;
                    p.WriteU32((uint)(c.S1 + 8), c.V0);
                }
                // +140 follows distance with a gap between the two thresholds. Under 64 sets it to
                // 1, 113 or more sets it to 0, and 64 to 112 keeps the old value. S2 keeps the
                // under-64 result for use after the countdown.
                c.RA = 2149348956;
                GetDistanceToPlayerX_are(c, m);
                c.A0 = p.ReadU8((uint)(c.S1 + 140));
                c.V0 <<= 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.S0 < 113) ? 1U : 0U;
                if (c.V0 != 0) {
                    c.S2 = ((int)c.S0 < 64) ? 1U : 0U;
                } else {
                    c.S2 = ((int)c.S0 < 64) ? 1U : 0U;
                    c.A0 = 0;
                }
                if (c.S2 != 0) {
                    c.A0 = 1;
                }
                // Whenever +140 changes, +80 is mirrored to 9 minus itself as in the previous
                // branch; an unchanged +140 leaves +80 alone.
                c.V1 = p.ReadU8((uint)(c.S1 + 140));
                c.V0 = c.A0 & 0xff;
                if (c.V1 == c.V0) {
                    c.V0 = 9;
                } else {
                    c.V0 = 9;
                    c.V1 = p.ReadU16((uint)(c.S1 + 80));
                    c.V0 = c.V0 - c.V1;
                    p.WriteU16((uint)(c.S1 + 80), (ushort)c.V0);
                }
                c.V0 = p.ReadU16((uint)(c.S1 + 130));
                p.WriteU8((uint)(c.S1 + 140), (byte)c.A0);
                c.V0 -= 1;
                p.WriteU16((uint)(c.S1 + 130), (ushort)c.V0);
                c.V0 = c.V0 & 0xffff;
                if (c.V0 != 0) {
                    goto L43;
                }
                // At the end of the countdown, 161 or more sets bit 8 in S1-60 and calls
                // SetStep_are(6), and under 64 calls SetStep_are(15). Otherwise, bit 2 of +128
                // leads to SetStep_are(3) after it is cleared; without that bit, +130 is reloaded
                // with 32 and pacing continues.
                c.RA = 2149349064;
                GetSideToPlayer_are(c, m);
                c.V0 &= 1;
                c.V0 ^= 1;
                p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                c.V0 = ((int)c.S0 < 161) ? 1U : 0U;
                if (c.V0 == 0) {
                    c.RA = 2149349096;
                    GetSideToPlayer_are(c, m);
                    c.A0 = 6;
                    c.V0 &= 1;
                    c.V1 = p.ReadU16((uint)(c.S1 - 60));
                    c.V0 ^= 1;
                    p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                    c.V1 |= 8;
                    p.WriteU16((uint)(c.S1 - 60), (ushort)c.V1);
                    c.RA = 2149349128;
                    SetStep_are(c, m);
                    goto L43;
                }
                if (c.S2 != 0) {
                    c.A0 = 15;
                    c.RA = 2149349152;
                    SetStep_are(c, m);
                    goto L43;
                }
                c.V1 = p.ReadU16((uint)(c.S1 + 128));
                c.V0 = c.V1 & 2;
                if (c.V0 == 0) {
                    c.V0 = c.V1 ^ 2;
                    goto L21;
                }
                c.V0 = c.V1 ^ 2;
                // L20 is shared. It stores +128 with bit 2 already cleared by the XOR at each jump
                // site, then calls SetStep_are(3).
                L20:
                p.WriteU16((uint)(c.S1 + 128), (ushort)c.V0);
                c.A0 = 3;
                c.RA = 2149349192;
                SetStep_are(c, m);
                goto L43;
                // Restarts the countdown at 32 without calling SetStep_are.
                L21:
                c.V0 = 32;
                p.WriteU16((uint)(c.S1 + 130), (ushort)c.V0);
                goto L43;
                // Calls SetStep_are(10) when the animation ends and passes 1546 to
                // PlaySfxPositional_are when +80 equals 5. At 11 it writes -196608 to +8 and makes
                // the dispatched call with A3 of 12 or -12 and V0 of -4 or 4.
                L22:
                c.A0 = 2149056512;
                c.A0 += 8452;
                c.A1 = c.S1;
                c.RA = 2149349228;
                AnimateEntity_are(c, m);
                if (c.V0 == 0) {
                    c.A0 = 10;
                    c.RA = 2149349244;
                    SetStep_are(c, m);
                }
                c.V1 = p.ReadU32((uint)(c.S1 + 80));
                c.V0 = 5;
                if (c.V1 == c.V0) {
                    c.A0 = 1546;
                    c.RA = 2149349268;
                    PlaySfxPositional_are(c, m);
                }
                c.A0 = 2149056512;
                c.A0 += 8204;
                c.RA = 2149349284;
                UnkCollisionFunc2_are(c, m);
                c.V0 = p.ReadU32((uint)(c.S1 + 8));
                if ((int)c.V0 >= 0) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V1 = c.V0 + 15;
                }
                c.V1 = (uint)((int)c.V1 >> 4);
                c.V1 = c.V0 - c.V1;
                p.WriteU32((uint)(c.S1 + 8), c.V1);
                if ((int)c.V1 < 0) {
                    c.V1 = 0 - c.V1;
                }
                c.V0 = 32767;
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
                if (c.V0 == 0) {
                    p.WriteU32((uint)(c.S1 + 8), 0);
                }
                c.V1 = p.ReadU32((uint)(c.S1 + 80));
                c.V0 = 11;
                if (c.V1 != c.V0) {
                    goto L43;
                }
                c.A0 = 1939;
                c.RA = 2149349372;
                PlaySfxPositional_are(c, m);
                c.V1 = p.ReadU16((uint)(c.S1 + 20));
                c.V0 = 0xfffd0000;
                if (c.V1 == 0) {
                    p.WriteU32((uint)(c.S1 + 8), c.V0);
                } else {
                    p.WriteU32((uint)(c.S1 + 8), c.V0);
                    c.A0 = c.S1;
                    c.A1 = 5;
                    c.A2 = 3;
                    c.A3 = 12;
                    c.V0 = 32;
                    p.WriteU32((uint)(c.SP + 16), c.V0);
                    c.V0 = 0xfffffffc;
                    goto L36;
                }
                c.A0 = c.S1;
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 0xfffffff4;
                c.V0 = 32;
                p.WriteU32((uint)(c.SP + 16), c.V0);
                c.V0 = 4;
                goto L39;
                // A second table, at base+21940, handles +46 values 0 to 5, again sending unlisted
                // entries to Dispatcher.Call and returning. A value of 6 or more goes to L43.
                L23:
                c.V1 = p.ReadU16((uint)(c.S1 + 46));
                c.V0 = (c.V1 < 6) ? 1U : 0U;
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                    goto L43;
                }
                c.V0 = c.V1 << 2;
                c.At = 2149253120;
                c.At += c.V0;
                c.V0 = p.ReadU32((uint)(c.At + 21940));
                switch (c.V0) {
                    case 2149349496u: goto L24;
                    case 2149349580u: goto L25;
                    case 2149349668u: goto L28;
                    case 2149349896u: goto L29;
                    case 2149350056u: goto L30;
                    case 2149350140u: goto L31;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
                // Sub 0. With bit 4 of +128 clear, it moves straight to 1 through L27. With the
                // bit set, it waits for the animation to end, then toggles bit 4 of the word at
                // +52 and advances +46.
                L24:
                c.V0 = p.ReadU16((uint)(c.S1 + 128));
                c.V0 &= 4;
                if (c.V0 == 0) {
                    c.V0 = p.ReadU16((uint)(c.S1 + 46));
                    c.V0 += 1;
                    goto L27;
                }
                c.A0 = 2149056512;
                c.A0 += 8388;
                c.RA = 2149349544;
                AnimateEntity_are(c, m);
                if (c.V0 != 0) {
                    goto L43;
                }
                c.V1 = p.ReadU16((uint)(c.S1 + 46));
                c.V0 = p.ReadU32((uint)(c.S1 + 52));
                c.V1 += 1;
                c.V0 ^= 4;
                p.WriteU32((uint)(c.S1 + 52), c.V0);
                p.WriteU16((uint)(c.S1 + 46), (ushort)c.V1);
                goto L43;
                // Sub 1 picks a direction from the sign of the 16-bit difference between the
                // halfword at S1-186 and the halfword at +2. Not negative gives +8 = 0x18000
                // (98304) and +20 = 1; negative gives 0xFFFE8000 (-98304) and +20 = 0. It then
                // sets +130 to 512 and advances +46.
                L25:
                c.V0 = p.ReadU16((uint)(c.S1 - 186));
                c.V1 = p.ReadU16((uint)(c.S1 + 2));
                c.V0 = c.V0 - c.V1;
                c.V0 <<= 16;
                if ((int)c.V0 >= 0) {
                    c.V0 = (uint)0x00010000;
                } else {
                    c.V0 = (uint)0x00010000;
                    c.V0 = 0xfffe0000;
                    c.V0 = c.V0 | 0x8000;
                    p.WriteU32((uint)(c.S1 + 8), c.V0);
                    p.WriteU16((uint)(c.S1 + 20), 0);
                    goto L26;
                }
                c.V0 = c.V0 | 0x8000;
                p.WriteU32((uint)(c.S1 + 8), c.V0);
                c.V0 = 1;
                p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                L26:
                c.V0 = p.ReadU16((uint)(c.S1 + 46));
                c.V1 = 512;
                p.WriteU16((uint)(c.S1 + 130), (ushort)c.V1);
                c.V0 += 1;
                // L27 is the shared store of a new +46 value used by several branches.
                L27:
                p.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
                goto L43;
                // Sub 2 animates and runs UnkCollisionFunc2_are. When bit 128 of that result is
                // set, +130 becomes 1, so the decrement below brings it to 0 on this update.
                L28:
                c.A0 = 2149056512;
                c.A0 += 8288;
                c.A1 = c.S1;
                c.RA = 2149349684;
                AnimateEntity_are(c, m);
                c.A0 = 2149056512;
                c.A0 += 8204;
                c.RA = 2149349700;
                UnkCollisionFunc2_are(c, m);
                c.V0 &= 128;
                if (c.V0 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    p.WriteU16((uint)(c.S1 + 130), (ushort)c.V0);
                }
                c.RA = 2149349724;
                GetSideToPlayer_are(c, m);
                c.V0 &= 1;
                c.V1 = p.ReadU16((uint)(c.S1 + 20));
                c.V0 ^= 1;
                // When +20 already matches the inverted side and the horizontal distance, compared
                // as a full signed word, is under 40, the branch clears +80, +82 and +8 and
                // advances +46.
                if (c.V1 == c.V0) {
                    c.RA = 2149349752;
                    GetDistanceToPlayerX_are(c, m);
                    c.V0 = ((int)c.V0 < 40) ? 1U : 0U;
                    if (c.V0 != 0) {
                        c.V0 = p.ReadU16((uint)(c.S1 + 46));
                        p.WriteU16((uint)(c.S1 + 80), 0);
                        p.WriteU16((uint)(c.S1 + 82), 0);
                        p.WriteU32((uint)(c.S1 + 8), 0);
                        c.V0 += 1;
                        p.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
                    }
                }
                // Decrements +130 and measures the 16-bit absolute difference between S1-186 and
                // +2. Under 12, or a countdown that has reached 0, sets +130 to 256, sets bit 16
                // in S1-60 and calls SetSubStep_are(4). For example, 0x0005 minus 0x000F gives
                // 0xFFF6 in the low bits, which negates to 10, under 12.
                c.V0 = p.ReadU16((uint)(c.S1 + 130));
                c.A0 = p.ReadU16((uint)(c.S1 - 186));
                c.V1 = p.ReadU16((uint)(c.S1 + 2));
                c.V0 -= 1;
                c.A0 = c.A0 - c.V1;
                p.WriteU16((uint)(c.S1 + 130), (ushort)c.V0);
                c.V0 = c.A0 << 16;
                if ((int)c.V0 >= 0) {
                    c.V1 = c.A0;
                } else {
                    c.V1 = c.A0;
                    c.V1 = 0 - c.A0;
                }
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 12) ? 1U : 0U;
                if (c.V0 != 0) {
                    c.A0 = 4;
                } else {
                    c.A0 = 4;
                    c.V0 = p.ReadU16((uint)(c.S1 + 130));
                    if (c.V0 != 0) {
                        goto L43;
                    }
                }
                c.V0 = p.ReadU16((uint)(c.S1 - 60));
                c.V1 = 256;
                p.WriteU16((uint)(c.S1 + 130), (ushort)c.V1);
                c.V0 |= 16;
                p.WriteU16((uint)(c.S1 - 60), (ushort)c.V0);
                c.RA = 2149349888;
                SetSubStep_are(c, m);
                goto L43;
                // Sub 3 clears +80 and +82 and sets +46 back to 1 when the animation ends.
                // Meanwhile it damps +8 by an eighth, and when +80 equals 5 it sets +8 to -393216
                // if +20 is zero and 393216 otherwise.
                L29:
                c.A0 = 2149056512;
                c.A0 += 8432;
                c.A1 = c.S1;
                c.RA = 2149349912;
                AnimateEntity_are(c, m);
                if (c.V0 != 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    p.WriteU16((uint)(c.S1 + 80), (ushort)0);
                    p.WriteU16((uint)(c.S1 + 82), (ushort)0);
                    p.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
                }
                c.A0 = 2149056512;
                c.A0 += 8204;
                c.RA = 2149349948;
                UnkCollisionFunc2_are(c, m);
                c.V0 = p.ReadU32((uint)(c.S1 + 8));
                if ((int)c.V0 >= 0) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V1 = c.V0 + 7;
                }
                c.V1 = (uint)((int)c.V1 >> 3);
                c.V1 = c.V0 - c.V1;
                p.WriteU32((uint)(c.S1 + 8), c.V1);
                if ((int)c.V1 < 0) {
                    c.V1 = 0 - c.V1;
                }
                c.V0 = 32767;
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
                if (c.V0 == 0) {
                    p.WriteU32((uint)(c.S1 + 8), 0);
                }
                c.V1 = p.ReadU32((uint)(c.S1 + 80));
                c.V0 = 5;
                if (c.V1 != c.V0) {
                    c.V0 = 0xfffa0000;
                    goto L43;
                }
                c.V0 = 0xfffa0000;
                c.V1 = p.ReadU16((uint)(c.S1 + 20));
                if (c.V1 == 0) {
                    p.WriteU32((uint)(c.S1 + 8), c.V0);
                    goto L43;
                }
                p.WriteU32((uint)(c.S1 + 8), c.V0);
                c.V0 = 0x00060000;
                p.WriteU32((uint)(c.S1 + 8), c.V0);
                goto L43;
                // Sub 4 counts +130 down from the 256 set in sub 2 and passes 1940 to
                // PlaySfxPositional_are when the word at +80 is 2. At 0 it calls
                // SetSubStep_are(5).
                L30:
                c.A0 = 2149056512;
                c.A0 += 8516;
                c.A1 = c.S1;
                c.RA = 2149350072;
                AnimateEntity_are(c, m);
                c.V1 = p.ReadU32((uint)(c.S1 + 80));
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.A0 = 1940;
                    c.RA = 2149350096;
                    PlaySfxPositional_are(c, m);
                }
                c.V0 = p.ReadU16((uint)(c.S1 + 130));
                c.V0 -= 1;
                p.WriteU16((uint)(c.S1 + 130), (ushort)c.V0);
                c.V0 = c.V0 & 0xffff;
                if (c.V0 != 0) {
                    goto L43;
                }
                c.A0 = 5;
                c.RA = 2149350132;
                SetSubStep_are(c, m);
                goto L43;
                // Sub 5 refreshes the side flag and calls SetStep_are(16) once the animation ends.
                L31:
                c.A0 = 2149056512;
                c.A0 += 8528;
                c.A1 = c.S1;
                c.RA = 2149350156;
                AnimateEntity_are(c, m);
                if (c.V0 != 0) {
                    goto L43;
                }
                c.RA = 2149350172;
                GetSideToPlayer_are(c, m);
                c.V0 &= 1;
                c.V0 ^= 1;
                p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                c.A0 = 16;
                c.RA = 2149350192;
                SetStep_are(c, m);
                goto L43;
                // Doubles the signed halfword at +252 on each update until the animation ends,
                // then halves it once and calls SetStep_are(10). Doubling wraps in 16 bits: 20000
                // becomes 40000, stored as 0x9C40, which reads back as -25536.
                L32:
                c.A0 = 2149056512;
                c.A0 += 8408;
                c.V0 = (uint)(short)p.ReadU16((uint)(c.S1 + 252));
                c.A1 = c.S1;
                c.V0 = c.V0 << 1;
                p.WriteU16((uint)(c.S1 + 252), (ushort)c.V0);
                c.RA = 2149350228;
                AnimateEntity_are(c, m);
                if (c.V0 != 0) {
                    c.A0 = 10;
                    goto L43;
                }
                c.A0 = 10;
                // The halving adds the sign bit before the arithmetic shift so it rounds toward
                // zero; -7 becomes -3 rather than -4.
                c.V1 = p.ReadU16((uint)(c.S1 + 252));
                c.V1 <<= 16;
                c.V0 = (uint)((int)c.V1 >> 16);
                c.V1 >>= 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU16((uint)(c.S1 + 252), (ushort)c.V0);
                c.RA = 2149350272;
                SetStep_are(c, m);
                goto L43;
                // Sub 0 moves with +8 at 32768 or -32768 and calls SetSubStep_are(1) when the
                // distance is under 80. Sub 1 is handled at L34, and other values only run the
                // tail.
                L33:
                c.V1 = p.ReadU16((uint)(c.S1 + 46));
                if (c.V1 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    if (c.V1 != c.V0) {
                        goto L43;
                    }
                    goto L34;
                }
                c.A0 = 2149056512;
                c.A0 += 8248;
                c.A1 = c.S1;
                c.RA = 2149350328;
                AnimateEntity_are(c, m);
                if (c.V0 == 0) {
                    c.RA = 2149350344;
                    GetSideToPlayer_are(c, m);
                    c.V0 &= 1;
                    c.V0 ^= 1;
                    p.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
                }
                // Here the sign follows +20 alone, with nonzero giving 32768 and zero giving
                // -32768. +8 is written before UnkCollisionFunc2_are runs.
                c.V0 = p.ReadU16((uint)(c.S1 + 20));
                if (c.V0 != 0) {
                    c.V0 = 0x8000;
                } else {
                    c.V0 = 0x8000;
                    c.V0 = 0xffff8000;
                }
                c.A0 = 2149056512;
                c.A0 += 8204;
                p.WriteU32((uint)(c.S1 + 8), c.V0);
                c.RA = 2149350392;
                UnkCollisionFunc2_are(c, m);
                c.RA = 2149350400;
                GetDistanceToPlayerX_are(c, m);
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 80) ? 1U : 0U;
                if (c.V0 == 0) {
                    goto L43;
                }
                c.A0 = 1;
                c.RA = 2149350428;
                SetSubStep_are(c, m);
                goto L43;
                // Calls SetStep_are(10) when the animation ends and damps by an eighth. When +80
                // equals 5 it writes -524288 to +8 and makes the dispatched call with A3 of 32 or
                // -32.
                L34:
                c.A0 = 2149056512;
                c.A0 += 8492;
                c.A1 = c.S1;
                c.RA = 2149350452;
                AnimateEntity_are(c, m);
                if (c.V0 == 0) {
                    c.A0 = 10;
                    c.RA = 2149350468;
                    SetStep_are(c, m);
                }
                c.A0 = 2149056512;
                c.A0 += 8204;
                c.RA = 2149350484;
                UnkCollisionFunc2_are(c, m);
                c.V0 = p.ReadU32((uint)(c.S1 + 8));
                if ((int)c.V0 >= 0) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V1 = c.V0 + 7;
                }
                c.V1 = (uint)((int)c.V1 >> 3);
                c.V1 = c.V0 - c.V1;
                p.WriteU32((uint)(c.S1 + 8), c.V1);
                if ((int)c.V1 < 0) {
                    c.V1 = 0 - c.V1;
                }
                c.V0 = 32767;
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
                if (c.V0 == 0) {
                    p.WriteU32((uint)(c.S1 + 8), 0);
                }
                c.V1 = p.ReadU32((uint)(c.S1 + 80));
                c.V0 = 5;
                if (c.V1 != c.V0) {
                    goto L43;
                }
                c.A0 = 1735;
                c.RA = 2149350572;
                PlaySfxPositional_are(c, m);
                c.A0 = 1939;
                c.RA = 2149350580;
                PlaySfxPositional_are(c, m);
                c.V1 = p.ReadU16((uint)(c.S1 + 20));
                c.V0 = 0xfff80000;
                if (c.V1 == 0) {
                    p.WriteU32((uint)(c.S1 + 8), c.V0);
                    goto L37;
                }
                p.WriteU32((uint)(c.S1 + 8), c.V0);
                c.A0 = c.S1;
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 32;
                // Shared launch tail. L35 sets SP+16 to 32 and V0 to -6, and L38 does the same
                // with 6. L36 and L39 then store 0 at SP+20 and V0 at SP+24 and call a routine at
                // a fixed address through the dispatcher.
                L35:
                c.V0 = 32;
                p.WriteU32((uint)(c.SP + 16), c.V0);
                c.V0 = 0xfffffffa;
                L36:
                p.WriteU32((uint)(c.SP + 20), 0);
                p.WriteU32((uint)(c.SP + 24), c.V0);
                c.RA = 2149350636;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149317692);
                // Only the L36 path negates +8 after the call, so -393216 becomes 393216. The L39
                // path keeps the sign written before the call.
                c.V0 = p.ReadU32((uint)(c.S1 + 8));
                c.V0 = 0 - c.V0;
                p.WriteU32((uint)(c.S1 + 8), c.V0);
                goto L43;
                L37:
                c.A0 = c.S1;
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 0xffffffe0;
                L38:
                c.V0 = 32;
                p.WriteU32((uint)(c.SP + 16), c.V0);
                c.V0 = 6;
                L39:
                p.WriteU32((uint)(c.SP + 20), 0);
                p.WriteU32((uint)(c.SP + 24), c.V0);
                c.RA = 2149350696;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149317692);
                goto L43;
                // When the low 3 bits of a global word are all zero, one value in eight, the
                // branch passes 1630 to PlaySfxPositional_are and calls AllocEntity_are with A1
                // set 6016 past A0.
                L40:
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32((uint)(c.V0 - 13928));
                c.V0 &= 7;
                if (c.V0 == 0) {
                    c.A0 = 1630;
                    c.RA = 2149350736;
                    PlaySfxPositional_are(c, m);
                    c.A0 = 2148007936;
                    c.A0 -= 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149350752;
                    AllocEntity_are(c, m);
                    c.S0 = c.V0;
                    // A zero result skips the child set-up. Otherwise CreateEntityFromEntity_are
                    // gets 6, this record and the new one.
                    if (c.S0 == 0) {
                        c.A0 = 6;
                    } else {
                        c.A0 = 6;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149350776;
                        CreateEntityFromEntity_are(c, m);
                        c.RA = 2149350784;
                        // Random_are & 31, minus 16, shifts the child's halfwords at +2 and +6 by
                        // -16 to 15; a random 5 gives -11.
                        Random_are(c, m);
                        c.V1 = p.ReadU16((uint)(c.S0 + 2));
                        c.V0 &= 31;
                        c.V1 = c.V1 - 16;
                        c.V1 += c.V0;
                        p.WriteU16((uint)(c.S0 + 2), (ushort)c.V1);
                        c.RA = 2149350808;
                        Random_are(c, m);
                        c.V1 = p.ReadU16((uint)(c.S0 + 6));
                        c.V0 &= 31;
                        c.V1 = c.V1 - 16;
                        c.V1 += c.V0;
                        p.WriteU16((uint)(c.S0 + 6), (ushort)c.V1);
                    }
                }
                c.A0 = 2149056512;
                c.A0 += 8516;
                c.A1 = c.S1;
                c.RA = 2149350844;
                AnimateEntity_are(c, m);
                // Counts down at +130. At 0 it passes 1650 to PlaySfxPositional_are and calls
                // SetStep_are(18).
                c.V0 = p.ReadU16((uint)(c.S1 + 130));
                c.V0 -= 1;
                p.WriteU16((uint)(c.S1 + 130), (ushort)c.V0);
                c.V0 = c.V0 & 0xffff;
                if (c.V0 != 0) {
                    goto L43;
                }
                c.A0 = 1650;
                c.RA = 2149350880;
                PlaySfxPositional_are(c, m);
                c.A0 = 18;
                c.RA = 2149350888;
                SetStep_are(c, m);
                goto L43;
                // Calls a routine at a fixed address. A nonzero low byte in its result sets bit 64
                // in S1-60, destroys this record and jumps to L44, skipping the tail so no
                // per-frame data is written into it.
                L41:
                c.RA = 2149350904;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149345576);
                c.V0 = c.V0 & 0xff;
                if (c.V0 == 0) {
                    c.A0 = c.S1;
                    goto L43;
                }
                c.A0 = c.S1;
                c.V0 = p.ReadU16((uint)(c.S1 - 60));
                c.V0 |= 64;
                p.WriteU16((uint)(c.A0 - 60), (ushort)c.V0);
                c.RA = 2149350936;
                DestroyEntity_are(c, m);
                goto L44;
                // Prints through SoTN_main.FntPrint with the signed +86 in A1, then uses two bits
                // of a global halfword to step +86.
                L42:
                c.A1 = (uint)(short)p.ReadU16((uint)(c.S1 + 86));
                c.A0 = 2149253120;
                c.A0 += 21692;
                c.RA = 2149350964;
                SoTN_main.FntPrint(c, m);
                // Bit 128 raises +86 by one only while the latch at +48 is 0, and then sets the
                // latch. The latch is cleared once the bit is off, so a held bit counts once.
                // While the latch holds, the update jumps to L43 and skips the bit-32 check.
                c.V0 = 0x80090000;
                c.V0 = p.ReadU16((uint)(c.V0 + 29848));
                c.V0 &= 128;
                if (c.V0 != 0) {
                    c.V0 = p.ReadU16((uint)(c.S1 + 48));
                    if (c.V0 != 0) {
                        goto L43;
                    }
                    c.V0 = p.ReadU16((uint)(c.S1 + 86));
                    c.V1 = p.ReadU16((uint)(c.S1 + 48));
                    c.V0 += 1;
                    c.V1 |= 1;
                    p.WriteU16((uint)(c.S1 + 86), (ushort)c.V0);
                    p.WriteU16((uint)(c.S1 + 48), (ushort)c.V1);
                } else {
                    p.WriteU16((uint)(c.S1 + 48), (ushort)0);
                }
                // Bit 32 lowers +86 in the same way, using +46 as its latch.
                c.V0 = 0x80090000;
                c.V0 = p.ReadU16((uint)(c.V0 + 29848));
                c.V0 &= 32;
                if (c.V0 != 0) {
                    c.V0 = p.ReadU16((uint)(c.S1 + 46));
                    if (c.V0 == 0) {
                        c.V0 = p.ReadU16((uint)(c.S1 + 86));
                        c.V1 = p.ReadU16((uint)(c.S1 + 46));
                        c.V0 -= 1;
                        c.V1 |= 1;
                        p.WriteU16((uint)(c.S1 + 86), (ushort)c.V0);
                        p.WriteU16((uint)(c.S1 + 46), (ushort)c.V1);
                    }
                } else {
                    p.WriteU16((uint)(c.S1 + 46), (ushort)0);
                }
            }
            // Per-frame tail. The signed halfword at +86 indexes a byte at base+8557; that byte
            // minus 7, floored at 0, selects a 4-byte row starting at base+8540.
            L43:
            c.V0 = (uint)(short)p.ReadU16((uint)(c.S1 + 86));
            c.At = 2149056512;
            c.At += c.V0;
            c.V0 = p.ReadU8((uint)(c.At + 8557));
            c.V1 = 2149056512;
            c.V1 += 8540;
            // A byte of 9 gives 2 and a row offset of 8. A byte of 5 gives -2, which is replaced
            // by 0 and reads the first row.
            c.V0 -= 7;
            if ((int)c.V0 >= 0) {
                c.V0 = c.V0 << 2;
            } else {
                c.V0 = c.V0 << 2;
                c.V0 = 0;
                c.V0 = c.V0 << 2;
            }
            c.V1 = c.V0 + c.V1;
            c.V0 = p.ReadU8((uint)c.V1);
            c.V1 += 1;
            // The first two row bytes are sign-extended into the halfwords at +16 and +18, so 0xF0
            // is stored as 0xFFF0. The last two are copied unchanged to the bytes at +70 and +71.
            c.V0 <<= 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            p.WriteU16((uint)(c.S1 + 16), (ushort)c.V0);
            c.V0 = p.ReadU8((uint)c.V1);
            c.V1 += 1;
            c.V0 <<= 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            p.WriteU16((uint)(c.S1 + 18), (ushort)c.V0);
            c.V0 = p.ReadU8((uint)c.V1);
            p.WriteU8((uint)(c.S1 + 70), (byte)c.V0);
            c.V0 = p.ReadU8((uint)(c.V1 + 1));
            p.WriteU8((uint)(c.S1 + 71), (byte)c.V0);
            // Restores the saved registers from the slots written at entry and releases the
            // 48-byte frame. L41 also arrives here.
            L44:
            c.RA = p.ReadU32((uint)(c.SP + 44));
            c.S2 = p.ReadU32((uint)(c.SP + 40));
            c.S1 = p.ReadU32((uint)(c.SP + 36));
            c.S0 = p.ReadU32((uint)(c.SP + 32));
            c.SP += 48;
        }
    }
}
