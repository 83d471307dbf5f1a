/*
 * Runs one update call for an entity whose record address arrives in A0 and stays in S1
 * throughout. Two flags are handled first: a one-shot spawn when the signed halfword at +62 drops
 * below 8, and a forced move to step 8 when bit 256 of the word at +52 is set. Step +44 then
 * indexes a nine-entry address table to pick a branch. The branches drive AnimateEntity,
 * GetSideToPlayer, GetDistanceToPlayerX and SetStep, adjust the word at +8 and spawn children.
 * Most paths end at L29, which refreshes four record fields from two data tables keyed by +86.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
/// <summary>Auto-generated static recompiled functions.</summary>
public static partial class SoTN_top
{
    /// <summary>
    /// Saves S0 to S3 and RA in a 56-byte stack frame on entry and restores them at L30, so the
    /// normal exits hand those registers back unchanged. S0 holds the most recently allocated child
    /// record and S2 a loop counter or countdown value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityAxeKnightBlue_top(CpuContext c, IMemory m) {
        // The cast requires the IMemory argument to be a PSMemory; any other implementation throws
        // InvalidCastException here.
        PSMemory _m = (PSMemory)m;
        // Frame layout: S0 at +32, S1 at +36, S2 at +40, S3 at +44, RA at +48.
        c.SP = c.SP - 56;
        _m.WriteU32(c.SP + 36, (uint)c.S1);
        c.S1 = c.A0;
        _m.WriteU32(c.SP + 48, (uint)c.RA);
        _m.WriteU32(c.SP + 44, (uint)c.S3);
        _m.WriteU32(c.SP + 40, (uint)c.S2);
        _m.WriteU32(c.SP + 32, (uint)c.S0);
        // Reads +62 as a signed halfword, so negative values also pass the below-8 test. The byte
        // at +125 must be nonzero as well. It is cleared before the allocation, which makes this
        // spawn fire once per arming. L2 is where it gets set to 1.
        c.V0 = (uint)(short)_m.ReadU16((c.S1 + 62));
        c.V0 = ((int)c.V0 < 8 ? 1U : 0);
        if (c.V0 != 0) {
            c.V0 = (uint)_m.ReadU8((c.S1 + 125));
            if (c.V0 != 0) {
                // AllocEntity gets two addresses 6016 bytes apart in A0 and A1 and returns a
                // record in V0, or zero. On zero the spawn is skipped, but +125 and +86 have
                // already been changed.
                c.A0 = 2148007936;
                c.A0 = (uint)(c.A0 - 10152);
                c.V0 = (uint)_m.ReadU16((c.S1 + 86));
                c.A1 = (uint)(c.A0 + 6016);
                _m.WriteU8((c.S1 + 125), (byte)0);
                // +86 is the index L29 uses into its byte table. Adding 23 moves it to another
                // entry until a step branch rewrites it.
                c.V0 = (uint)(c.V0 + 23);
                _m.WriteU16((c.S1 + 86), (ushort)c.V0);
                c.RA = 2149291784;
                   AllocEntity_top(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 2;
                } else {
                    // The loop runs with S2 = 0 and then 1 against the record in S0. On each pass
                    // it calls CreateEntityFromEntity with A0 = 2, moves the halfword at +2 by 12
                    // (plus when this record's +20 is nonzero, minus when it is zero) and sets +48
                    // to S3 = 2.
                    c.A0 = 2;
                    c.S2 = 0;
                    c.S3 = 2;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149291816;
                           CreateEntityFromEntity_top(c, m);
                        c.V0 = _m.ReadU16((c.S1 + 20));
                        if (c.V0 != 0) {
                            c.V0 = (uint)_m.ReadU16((c.S0 + 2));
                            c.V0 = (uint)(c.V0 + 12);
                        } else {
                            c.V0 = (uint)_m.ReadU16((c.S0 + 2));
                            c.V0 = (uint)(c.V0 - 12);
                        }
                        _m.WriteU16((c.S0 + 2), (ushort)c.V0);
                        // V1 = S2 * 8 is taken before S2 is incremented. The first pass therefore
                        // sets +6 to its value minus 8, and the second to its value minus 8 plus
                        // 8.
                        c.V1 = (uint)((int)c.S2 << 3);
                        c.V0 = (uint)_m.ReadU16((c.S0 + 6));
                        c.S2 = (uint)(c.S2 + 1);
                        _m.WriteU16((c.S0 + 48), (ushort)c.S3);
                        c.V0 = (uint)(c.V0 - 8);
                        c.V0 = (uint)(c.V0 + c.V1);
                        _m.WriteU16((c.S0 + 6), (ushort)c.V0);
                        // Leaves the loop once S2 reaches 2.
                        c.V0 = ((int)c.S2 < 2 ? 1U : 0);
                        if (c.V0 == 0) {
                            break;
                        }
                        c.A0 = 2;
                    }
                    c.A0 = 2;
                }
            }
        }
        // Bit 256 of the word at +52 forces step 8. If +44 already equals 8, the block is skipped
        // and the step table is used directly.
        c.V0 = (uint)_m.ReadU32((c.S1 + 52));
        c.V0 = (uint)(c.V0 & 256);
        if (c.V0 == 0) {
            c.V0 = 8;
        } else {
            c.V0 = 8;
            c.V1 = (uint)_m.ReadU16((c.S1 + 44));
            if (c.V1 == c.V0) {
                c.V0 = (c.V1 < 9 ? 1U : 0);
                goto L1;
            }
            c.V0 = (c.V1 < 9 ? 1U : 0);
            // Entering step 8: plays sound 1895, clears +60, loads the counter at +128 with 65 and
            // lowers +36 by 16 before SetStep(8).
            c.A0 = 1895;
            c.RA = 2149291944;
               PlaySfxPositional_top(c, m);
            c.A0 = 8;
            c.V0 = (uint)_m.ReadU16((c.S1 + 36));
            c.V1 = 65;
            _m.WriteU16((c.S1 + 60), (ushort)0);
            _m.WriteU16((c.S1 + 128), (ushort)c.V1);
            c.V0 = (uint)(c.V0 - 16);
            _m.WriteU16((c.S1 + 36), (ushort)c.V0);
            c.RA = 2149291976;
               SetStep_top(c, m);
            c.RA = 2149291984;
               // The low bit of Random picks the substep. Odd sets +46 to 16 and zeroes +128, and
               // a zero +128 makes L28 skip its spawn countdown. Even sets +46 to 0 and keeps +128
               // at 65.
               Random_top(c, m);
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 == 0) {
                c.V0 = 16;
            } else {
                c.V0 = 16;
                _m.WriteU16((c.S1 + 46), (ushort)c.V0);
                _m.WriteU16((c.S1 + 128), (ushort)0);
                goto L0;
            }
            _m.WriteU16((c.S1 + 46), (ushort)0);
            L0: ;
        }
        L1: ;
        // Values 0 to 8 index the address table. A value of 9 or more skips every step branch and
        // goes straight to L29.
        c.V1 = (uint)_m.ReadU16((c.S1 + 44));
        c.V0 = (c.V1 < 9 ? 1U : 0);
        if (c.V0 == 0) {
            c.V0 = (uint)((int)c.V1 << 2);
        } else {
            c.V0 = (uint)((int)c.V1 << 2);
            c.At = 2149253120;
            c.At = (uint)(c.At + c.V0);
            // Entries are 32-bit, hence the shift by 2. Each table word is matched against the
            // known branch labels.
            c.V0 = (uint)_m.ReadU32((c.At - 29684));
            switch (c.V0) {
                case 2149292056:goto L2;
                case 2149292164:goto L3;
                case 2149292228:goto L4;
                case 2149292504:goto L7;
                case 2149292840:goto L11;
                case 2149293036:goto L14;
                case 2149293240:goto L17;
                case 2149293700:goto L24;
                case 2149293960:goto L28;
                // A table word with no local label is called through Dispatcher.Call, and the
                // method returns from there.
                default: Dispatcher.Call(c, m, c.V0);
                    return;
            }
            L2: ;
            // InitializeEntity runs with a data pointer. +20 is then set from bit 0 of
            // GetSideToPlayer, inverted, so 0 gives 1 and 1 gives 0; higher bits are ignored.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 2584);
            c.RA = 2149292072;
               InitializeEntity_top(c, m);
            c.RA = 2149292080;
               GetSideToPlayer_top(c, m);
            c.V0 = (uint)(c.V0 & 1);
            c.V1 = (uint)_m.ReadU16((c.S1 + 48));
            c.V0 = (uint)(c.V0 ^ 1);
            _m.WriteU16((c.S1 + 20), (ushort)c.V0);
            c.V0 = 10;
            // A nonzero +48 additionally adds 2 to +22.
            if (c.V1 == 0) {
                _m.WriteU16((c.S1 + 18), (ushort)c.V0);
            } else {
                _m.WriteU16((c.S1 + 18), (ushort)c.V0);
                c.V0 = (uint)_m.ReadU16((c.S1 + 22));
                c.V0 = (uint)(c.V0 + 2);
                _m.WriteU16((c.S1 + 22), (ushort)c.V0);
            }
            // The child is created with A0 = 42, this record as source and, as target, the address
            // 188 bytes past this record's start.
            c.A0 = 42;
            c.A1 = c.S1;
            c.A2 = (uint)(c.S1 + 188);
            // Setting +125 to 1 arms the one-shot spawn at the top. It also makes each later
            // AnimateEntity call take the alternate pointer of its pair.
            c.V0 = 1;
            _m.WriteU8((c.S1 + 125), (byte)c.V0);
            c.V0 = 512;
            _m.WriteU16((c.S1 + 130), (ushort)c.V0);
            c.RA = 2149292156;
               CreateEntityFromEntity_top(c, m);
            goto L29;
            L3: ;
            // Waits until bit 0 of UnkCollisionFunc3's result is set. Then it refreshes +20 the
            // same way as L2 and moves to step 2.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6596);
            c.RA = 2149292180;
               UnkCollisionFunc3_top(c, m);
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 == 0) {
                goto L29;
            }
            c.RA = 2149292200;
               GetSideToPlayer_top(c, m);
            c.V0 = (uint)(c.V0 & 1);
            c.V0 = (uint)(c.V0 ^ 1);
            _m.WriteU16((c.S1 + 20), (ushort)c.V0);
            c.A0 = 2;
            c.RA = 2149292220;
               SetStep_top(c, m);
            goto L29;
            L4: ;
            // +46 == 0 marks the first call in this step. +8 becomes 20480 when +20 is nonzero and
            // -20480 (4294946816) when it is zero. +46 is then raised to 1, so this runs once.
            c.V0 = (uint)_m.ReadU16((c.S1 + 46));
            if (c.V0 == 0) {
                c.V0 = (uint)_m.ReadU16((c.S1 + 20));
                if (c.V0 != 0) {
                    c.V0 = 20480;
                } else {
                    c.V0 = 20480;
                    c.V0 = 4294946816u;
                }
                _m.WriteU32((c.S1 + 8), c.V0);
                c.V0 = (uint)_m.ReadU16((c.S1 + 46));
                c.V0 = (uint)(c.V0 + 1);
                _m.WriteU16((c.S1 + 46), (ushort)c.V0);
            }
            // +125 chooses between two animation pointers, 6732 by default and 6644 when set. Each
            // animated branch repeats this pattern with its own pair.
            c.V0 = (uint)_m.ReadU8((c.S1 + 125));
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6732);
            if (c.V0 != 0) {
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 6644);
            }
            c.A1 = c.S1;
            c.RA = 2149292320;
               AnimateEntity_top(c, m);
            // Only the low byte of AnimateEntity's result is tested. Zero there refreshes +20 and
            // +8 and runs the distance check.
            c.V1 = c.V0;
            c.V0 = (uint)(c.V1 & 255);
            if (c.V0 == 0) {
                c.RA = 2149292344;
                   GetSideToPlayer_top(c, m);
                c.V0 = (uint)(c.V0 & 1);
                c.V0 = (uint)(c.V0 ^ 1);
                _m.WriteU16((c.S1 + 20), (ushort)c.V0);
                c.V0 = (uint)_m.ReadU16((c.S1 + 20));
                if (c.V0 != 0) {
                    c.V0 = 20480;
                } else {
                    c.V0 = 20480;
                    c.V0 = 4294946816u;
                }
                _m.WriteU32((c.S1 + 8), c.V0);
                c.RA = 2149292384;
                   GetDistanceToPlayerX_top(c, m);
                // A signed distance below 96 (negative included) switches to step 3 and sets +124
                // to 1.
                c.V0 = ((int)c.V0 < 96 ? 1U : 0);
                if (c.V0 != 0) {
                    c.A0 = 3;
                    c.RA = 2149292404;
                       SetStep_top(c, m);
                    c.V0 = 1;
                    _m.WriteU8((c.S1 + 124), (byte)c.V0);
                }
            }
            // With +80 equal to 1 or 4, 1536 is added when +20 is nonzero and subtracted when it
            // is zero; other +80 values do the opposite. Example: +20 = 1 and +8 = 20480 give
            // 22016 for +80 = 1 and 18944 for +80 = 2.
            c.V1 = (uint)_m.ReadU16((c.S1 + 80));
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = 4;
            } else {
                c.V0 = 4;
                if (c.V1 != c.V0) {
                    goto L5;
                }
            }
            c.V0 = (uint)_m.ReadU16((c.S1 + 20));
            if (c.V0 != 0) {
                goto L6;
            }
            c.V0 = (uint)_m.ReadU32((c.S1 + 8));
            c.V0 = (uint)(c.V0 - 1536);
            goto L10;
            L5: ;
            c.V0 = (uint)_m.ReadU16((c.S1 + 20));
            if (c.V0 != 0) {
                c.V0 = (uint)_m.ReadU32((c.S1 + 8));
                c.V0 = (uint)(c.V0 - 1536);
                goto L10;
            }
            L6: ;
            c.V0 = (uint)_m.ReadU32((c.S1 + 8));
            c.V0 = (uint)(c.V0 + 1536);
            goto L10;
            L7: ;
            // Same shape as L4, but the first-call speed is 24576 with the opposite sign: +20
            // nonzero gives -24576 (4294942720) and zero gives 24576.
            c.V0 = (uint)_m.ReadU16((c.S1 + 46));
            if (c.V0 == 0) {
                c.V0 = (uint)_m.ReadU16((c.S1 + 20));
                if (c.V0 != 0) {
                    c.V0 = 4294942720u;
                } else {
                    c.V0 = 4294942720u;
                    c.V0 = 24576;
                }
                _m.WriteU32((c.S1 + 8), c.V0);
                c.V0 = (uint)_m.ReadU16((c.S1 + 46));
                c.V0 = (uint)(c.V0 + 1);
                _m.WriteU16((c.S1 + 46), (ushort)c.V0);
            }
            c.V0 = (uint)_m.ReadU8((c.S1 + 125));
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6732);
            if (c.V0 != 0) {
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 6644);
            }
            c.A1 = c.S1;
            c.RA = 2149292596;
               AnimateEntity_top(c, m);
            c.V1 = c.V0;
            c.V0 = (uint)(c.V1 & 255);
            if (c.V0 == 0) {
                c.RA = 2149292620;
                   GetSideToPlayer_top(c, m);
                c.V0 = (uint)(c.V0 & 1);
                c.V0 = (uint)(c.V0 ^ 1);
                _m.WriteU16((c.S1 + 20), (ushort)c.V0);
                c.V0 = (uint)_m.ReadU16((c.S1 + 20));
                if (c.V0 != 0) {
                    c.V0 = 4294942720u;
                } else {
                    c.V0 = 4294942720u;
                    c.V0 = 24576;
                }
                _m.WriteU32((c.S1 + 8), c.V0);
                c.RA = 2149292660;
                   GetDistanceToPlayerX_top(c, m);
                // The test is reversed here: a distance of 81 or more returns to step 2 and clears
                // +124.
                c.V0 = ((int)c.V0 < 81 ? 1U : 0);
                if (c.V0 == 0) {
                    c.A0 = 2;
                    c.RA = 2149292680;
                       SetStep_top(c, m);
                    _m.WriteU8((c.S1 + 124), (byte)0);
                }
            }
            // With +80 equal to 1 or 4, 1024 is subtracted when +20 is nonzero and added when it
            // is zero; other values do the opposite. Example: -24576 with +20 = 1 and +80 = 4
            // becomes -25600.
            c.V1 = (uint)_m.ReadU16((c.S1 + 80));
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = 4;
            } else {
                c.V0 = 4;
                if (c.V1 != c.V0) {
                    goto L8;
                }
            }
            c.V0 = (uint)_m.ReadU16((c.S1 + 20));
            if (c.V0 != 0) {
                goto L9;
            }
            c.V0 = (uint)_m.ReadU32((c.S1 + 8));
            c.V0 = (uint)(c.V0 + 1024);
            goto L10;
            L8: ;
            c.V0 = (uint)_m.ReadU16((c.S1 + 20));
            if (c.V0 != 0) {
                c.V0 = (uint)_m.ReadU32((c.S1 + 8));
                c.V0 = (uint)(c.V0 + 1024);
                goto L10;
            }
            L9: ;
            c.V0 = (uint)_m.ReadU32((c.S1 + 8));
            c.V0 = (uint)(c.V0 - 1024);
            L10: ;
            // Shared tail of L4 and L7. It stores the new +8, then calls the routine at a fixed
            // address through Dispatcher.Call with a data pointer in A0. If bit 5 or 6 (mask 96)
            // of the result is set, +8 is subtracted from the word at +0 and +8 is zeroed.
            // func_us_801CAD20 follows on every pass.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6588);
            _m.WriteU32((c.S1 + 8), c.V0);
            c.RA = 2149292792;
            Dispatcher.Call(c, m, 2149257424);
            c.V0 = (uint)(c.V0 & 96);
            if (c.V0 != 0) {
                c.V0 = (uint)_m.ReadU32((c.S1 + 0));
                c.V1 = (uint)_m.ReadU32((c.S1 + 8));
                _m.WriteU32((c.S1 + 8), 0);
                c.V0 = (uint)(c.V0 - c.V1);
                _m.WriteU32((c.S1 + 0), c.V0);
            }
            c.RA = 2149292832;
               func_us_801CAD20_top(c, m);
            goto L29;
            L11: ;
            // Animation pointers 6784 or 6660. A zero low byte goes to L12; a nonzero one goes to
            // L13 with bit 7 of the result in V0.
            c.V0 = (uint)_m.ReadU8((c.S1 + 125));
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6784);
            if (c.V0 != 0) {
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 6660);
            }
            c.A1 = c.S1;
            c.RA = 2149292876;
               AnimateEntity_top(c, m);
            c.V1 = c.V0;
            c.V0 = (uint)(c.V1 & 255);
            if (c.V0 != 0) {
                c.V0 = (uint)(c.V1 & 128);
                goto L13;
            }
            c.V0 = (uint)(c.V1 & 128);
            // L12 is also entered by backward jumps from L14 and L22, and Interrupts.Poll runs on
            // each entry. A signed distance below 89 leads to step 3 via L26, anything else to
            // step 2 via L25.
            L12: ;
            Interrupts.Poll(c, m);
            c.RA = 2149292900;
               GetDistanceToPlayerX_top(c, m);
            c.V0 = ((int)c.V0 < 89 ? 1U : 0);
            if (c.V0 != 0) {
                goto L26;
            }
            goto L25;
            L13: ;
            // A child is spawned only when bit 7 of the animation result is set and +80 equals 7.
            // Otherwise this call ends at L29.
            if (c.V0 == 0) {
                c.V0 = 7;
                goto L29;
            }
            c.V0 = 7;
            c.V1 = (uint)_m.ReadU16((c.S1 + 80));
            if (c.V1 != c.V0) {
                goto L29;
            }
            // Plays sounds 1894 and 1735, then allocates from a second address pair, also 6016
            // bytes apart.
            c.A0 = 1894;
            c.RA = 2149292952;
               PlaySfxPositional_top(c, m);
            c.A0 = 1735;
            c.RA = 2149292960;
               PlaySfxPositional_top(c, m);
            c.A0 = 2148007936;
            c.A0 = (uint)(c.A0 - 22184);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = 2149292976;
               AllocEntity_top(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 41;
                goto L29;
            }
            // CreateEntityFromCurrentEntity with A0 = 41 fills the child. Its +20 is copied from
            // this record and its +6 is lowered by 12. Its +2 moves by 8 following that copied
            // +20: L15 adds and L16 subtracts.
            c.A0 = 41;
            c.A1 = c.S0;
            c.RA = 2149292996;
               CreateEntityFromCurrentEntity_top(c, m);
            c.V0 = (uint)_m.ReadU16((c.S1 + 20));
            _m.WriteU16((c.S0 + 20), (ushort)c.V0);
            c.V0 = (uint)_m.ReadU16((c.S0 + 6));
            c.V1 = (uint)_m.ReadU16((c.S0 + 20));
            c.V0 = (uint)(c.V0 - 12);
            if (c.V1 != 0) {
                _m.WriteU16((c.S0 + 6), (ushort)c.V0);
                goto L15;
            }
            _m.WriteU16((c.S0 + 6), (ushort)c.V0);
            goto L16;
            L14: ;
            // Same shape as L11 with pointers 6748/6684, except that a zero low byte jumps back to
            // L12. The spawn needs +80 equal to 6, sets the child's +48 to 1 and raises its +6 by
            // 12 instead of lowering it.
            c.V0 = (uint)_m.ReadU8((c.S1 + 125));
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6748);
            if (c.V0 != 0) {
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 6684);
            }
            c.A1 = c.S1;
            c.RA = 2149293072;
               AnimateEntity_top(c, m);
            c.V1 = c.V0;
            c.V0 = (uint)(c.V1 & 255);
            if (c.V0 == 0) {
                c.V0 = (uint)(c.V1 & 128);
                goto L12;
            }
            c.V0 = (uint)(c.V1 & 128);
            if (c.V0 == 0) {
                c.V0 = 6;
                goto L29;
            }
            c.V0 = 6;
            c.V1 = (uint)_m.ReadU16((c.S1 + 80));
            if (c.V1 != c.V0) {
                goto L29;
            }
            c.A0 = 1894;
            c.RA = 2149293120;
               PlaySfxPositional_top(c, m);
            c.A0 = 1735;
            c.RA = 2149293128;
               PlaySfxPositional_top(c, m);
            c.A0 = 2148007936;
            c.A0 = (uint)(c.A0 - 22184);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = 2149293144;
               AllocEntity_top(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 41;
                goto L29;
            }
            c.A0 = 41;
            c.A1 = c.S0;
            c.RA = 2149293164;
               CreateEntityFromCurrentEntity_top(c, m);
            c.V1 = (uint)_m.ReadU16((c.S1 + 20));
            c.V0 = 1;
            _m.WriteU16((c.S0 + 48), (ushort)c.V0);
            c.V0 = (uint)_m.ReadU16((c.S0 + 6));
            _m.WriteU16((c.S0 + 20), (ushort)c.V1);
            c.V1 = (uint)_m.ReadU16((c.S0 + 20));
            c.V0 = (uint)(c.V0 + 12);
            if (c.V1 == 0) {
                _m.WriteU16((c.S0 + 6), (ushort)c.V0);
                goto L16;
            }
            _m.WriteU16((c.S0 + 6), (ushort)c.V0);
            L15: ;
            c.V0 = (uint)_m.ReadU16((c.S0 + 2));
            c.V0 = (uint)(c.V0 + 8);
            _m.WriteU16((c.S0 + 2), (ushort)c.V0);
            goto L29;
            L16: ;
            c.V0 = (uint)_m.ReadU16((c.S0 + 2));
            c.V0 = (uint)(c.V0 - 8);
            _m.WriteU16((c.S0 + 2), (ushort)c.V0);
            goto L29;
            L17: ;
            // Substep machine on +46: 0 goes to L18, 1 runs a countdown, 2 goes to L20 and 3 to
            // L22. Any other value does nothing this call.
            c.V1 = (uint)_m.ReadU16((c.S1 + 46));
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2 ? 1U : 0);
            } else {
                c.V0 = ((int)c.V1 < 2 ? 1U : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = 32;
                        goto L18;
                    }
                    c.V0 = 32;
                    goto L29;
                }
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto L20;
                }
                c.V0 = 3;
                if (c.V1 != c.V0) {
                    goto L29;
                }
                goto L22;
                // Substep 0 loads +128 with 32, sets +86 to 4 and advances +46 to 1 through L19.
                L18: ;
                _m.WriteU16((c.S1 + 128), (ushort)c.V0);
                c.V0 = (uint)_m.ReadU16((c.S1 + 46));
                c.V1 = 4;
                _m.WriteU16((c.S1 + 86), (ushort)c.V1);
                goto L19;
            }
            // Substep 1 decrements the signed +128 once per call while it is nonzero. Starting
            // from 32, that means 32 decrementing calls before the one that acts. That call
            // reloads +128 with 64, sets +8 and advances to substep 2.
            c.V0 = (uint)(short)_m.ReadU16((c.S1 + 128));
            if (c.V0 == 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = (uint)(c.V1 - 1);
                _m.WriteU16((c.S1 + 128), (ushort)c.V0);
                goto L29;
            }
            c.V1 = (uint)_m.ReadU16((c.S1 + 20));
            c.V0 = 64;
            _m.WriteU16((c.S1 + 128), (ushort)c.V0);
            // Starts from 131072 or -196608 and ORs in 32768. This gives 163840 when +20 is
            // nonzero and -163840 when it is zero (0xFFFD0000 | 0x8000 = 0xFFFD8000).
            if (c.V1 == 0) {
                c.V0 = 4294770688u;
            } else {
                c.V0 = 4294770688u;
                c.V0 = 131072;
            }
            c.V0 = (uint)(c.V0 | 32768);
            _m.WriteU32((c.S1 + 8), c.V0);
            c.V0 = (uint)_m.ReadU16((c.S1 + 46));
            L19: ;
            c.V0 = (uint)(c.V0 + 1);
            _m.WriteU16((c.S1 + 46), (ushort)c.V0);
            goto L29;
            L20: ;
            // Substep 2, animated with 6808/6704, ends when +128 is zero or the signed distance is
            // below 32. It then plays sound 1894, clears +80 and +82 and advances to substep 3.
            // Otherwise +128 counts down by one. Both paths continue to L23.
            c.V0 = (uint)_m.ReadU8((c.S1 + 125));
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6808);
            if (c.V0 != 0) {
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 6704);
            }
            c.A1 = c.S1;
            c.RA = 2149293444;
               AnimateEntity_top(c, m);
            c.V0 = (uint)(short)_m.ReadU16((c.S1 + 128));
            if (c.V0 != 0) {
                c.RA = 2149293468;
                   GetDistanceToPlayerX_top(c, m);
                c.V0 = ((int)c.V0 < 32 ? 1U : 0);
                if (c.V0 == 0) {
                    goto L21;
                }
            }
            c.A0 = 1894;
            c.RA = 2149293488;
               PlaySfxPositional_top(c, m);
            c.V0 = (uint)_m.ReadU16((c.S1 + 46));
            _m.WriteU16((c.S1 + 80), (ushort)0);
            _m.WriteU16((c.S1 + 82), (ushort)0);
            c.V0 = (uint)(c.V0 + 1);
            _m.WriteU16((c.S1 + 46), (ushort)c.V0);
            goto L23;
            L21: ;
            c.V0 = (uint)_m.ReadU16((c.S1 + 128));
            c.V0 = (uint)(c.V0 - 1);
            _m.WriteU16((c.S1 + 128), (ushort)c.V0);
            goto L23;
            L22: ;
            // Substep 3, animated with 6768/6716. While the low byte is nonzero, +8 moves 16384
            // toward zero per call, so 163840 reaches 0 after ten calls. From then on the call
            // stops at L29. A zero low byte refreshes +20 and falls into the L12 range check.
            c.V0 = (uint)_m.ReadU8((c.S1 + 125));
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6768);
            if (c.V0 != 0) {
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 6716);
            }
            c.A1 = c.S1;
            c.RA = 2149293568;
               AnimateEntity_top(c, m);
            c.V1 = c.V0;
            c.V0 = (uint)(c.V1 & 255);
            if (c.V0 == 0) {
                c.RA = 2149293592;
                   GetSideToPlayer_top(c, m);
                c.V0 = (uint)(c.V0 & 1);
                c.V0 = (uint)(c.V0 ^ 1);
                _m.WriteU16((c.S1 + 20), (ushort)c.V0);
                goto L12;
            }
            c.V0 = (uint)_m.ReadU32((c.S1 + 8));
            if (c.V0 == 0) {
                goto L29;
            }
            // The signed test keeps the step pointed at zero: -163840 becomes -147456 and 163840
            // becomes 147456.
            if ((int)c.V0 < 0) {
                c.V0 = (uint)(c.V0 + 16384);
            } else {
                c.V0 = (uint)(c.V0 - 16384);
            }
            _m.WriteU32((c.S1 + 8), c.V0);
            L23: ;
            // Same call and mask-96 check as L10, without the func_us_801CAD20 call afterward.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6588);
            c.RA = 2149293664;
            Dispatcher.Call(c, m, 2149257424);
            c.V0 = (uint)(c.V0 & 96);
            if (c.V0 == 0) {
                goto L29;
            }
            c.V0 = (uint)_m.ReadU32((c.S1 + 0));
            c.V1 = (uint)_m.ReadU32((c.S1 + 8));
            _m.WriteU32((c.S1 + 8), 0);
            c.V0 = (uint)(c.V0 - c.V1);
            _m.WriteU32((c.S1 + 0), c.V0);
            goto L29;
            L24: ;
            // Uses the same pointers as L11. A zero low byte runs the distance check directly,
            // without the Interrupts.Poll that L12 does; 89 or more falls into L25.
            c.V0 = (uint)_m.ReadU8((c.S1 + 125));
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6784);
            if (c.V0 != 0) {
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 6660);
            }
            c.A1 = c.S1;
            c.RA = 2149293736;
               AnimateEntity_top(c, m);
            c.V1 = c.V0;
            c.V0 = (uint)(c.V1 & 255);
            if (c.V0 != 0) {
                c.V0 = (uint)(c.V1 & 128);
                goto L27;
            }
            c.V0 = (uint)(c.V1 & 128);
            c.RA = 2149293760;
               GetDistanceToPlayerX_top(c, m);
            c.V0 = ((int)c.V0 < 89 ? 1U : 0);
            if (c.V0 != 0) {
                goto L26;
            }
            L25: ;
            // L25 and L26 are the two outcomes of the distance checks: step 2 with +124 cleared,
            // or step 3 with +124 set to 1.
            c.A0 = 2;
            c.RA = 2149293780;
               SetStep_top(c, m);
            _m.WriteU8((c.S1 + 124), (byte)0);
            goto L29;
            L26: ;
            c.A0 = 3;
            c.RA = 2149293796;
               SetStep_top(c, m);
            c.V0 = 1;
            _m.WriteU8((c.S1 + 124), (byte)c.V0);
            goto L29;
            L27: ;
            // Like L13, this spawns on bit 7 with +80 equal to 7. The child here gets +48 = 2, +6
            // lowered by 40 and +2 moved by 16.
            if (c.V0 == 0) {
                c.V0 = 7;
                goto L29;
            }
            c.V0 = 7;
            c.V1 = (uint)_m.ReadU16((c.S1 + 80));
            if (c.V1 != c.V0) {
                goto L29;
            }
            c.A0 = 1894;
            c.RA = 2149293840;
               PlaySfxPositional_top(c, m);
            c.A0 = 1735;
            c.RA = 2149293848;
               PlaySfxPositional_top(c, m);
            c.A0 = 2148007936;
            c.A0 = (uint)(c.A0 - 22184);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = 2149293864;
               AllocEntity_top(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 41;
                goto L29;
            }
            c.A0 = 41;
            c.A1 = c.S0;
            c.RA = 2149293884;
               CreateEntityFromCurrentEntity_top(c, m);
            c.V1 = (uint)_m.ReadU16((c.S1 + 20));
            c.V0 = 2;
            _m.WriteU16((c.S0 + 48), (ushort)c.V0);
            c.V0 = (uint)_m.ReadU16((c.S0 + 6));
            _m.WriteU16((c.S0 + 20), (ushort)c.V1);
            c.V1 = (uint)_m.ReadU16((c.S0 + 20));
            c.V0 = (uint)(c.V0 - 40);
            if (c.V1 == 0) {
                _m.WriteU16((c.S0 + 6), (ushort)c.V0);
            } else {
                _m.WriteU16((c.S0 + 6), (ushort)c.V0);
                c.V0 = (uint)_m.ReadU16((c.S0 + 2));
                c.V0 = (uint)(c.V0 + 16);
                _m.WriteU16((c.S0 + 2), (ushort)c.V0);
                goto L29;
            }
            c.V0 = (uint)_m.ReadU16((c.S0 + 2));
            c.V0 = (uint)(c.V0 - 16);
            _m.WriteU16((c.S0 + 2), (ushort)c.V0);
            goto L29;
            L28: ;
            // Countdown on the signed +128, lowered by one per call. Each time the new value is a
            // multiple of 8, a child is created with A0 = 2 and its +48 set to 2. Starting from 65
            // this tries to spawn at 64, 56, ..., 0, nine attempts in all, after which +128 stays
            // 0.
            c.V0 = (uint)(short)_m.ReadU16((c.S1 + 128));
            if (c.V0 == 0) {
                c.A0 = c.V0;
            } else {
                c.A0 = c.V0;
                c.S2 = (uint)(c.A0 - 1);
                c.V0 = (uint)(c.S2 & 7);
                if (c.V0 != 0) {
                    _m.WriteU16((c.S1 + 128), (ushort)c.S2);
                } else {
                    _m.WriteU16((c.S1 + 128), (ushort)c.S2);
                    c.A0 = 2148007936;
                    c.A0 = (uint)(c.A0 - 10152);
                    c.A1 = (uint)(c.A0 + 6016);
                    c.RA = 2149294008;
                       AllocEntity_top(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0) {
                        c.A0 = 2;
                    } else {
                        c.A0 = 2;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149294032;
                           CreateEntityFromEntity_top(c, m);
                        c.V0 = 2;
                        // Row index is S2 as a signed 16-bit value shifted right by 3, times 4
                        // bytes per row. For S2 = 64 that is 32, so the child's +2 and +6 get the
                        // halfwords at 6612 + 32 and 6614 + 32 added.
                        c.A0 = (uint)((int)c.S2 << 16);
                        c.A0 = (uint)((int)c.A0 >> 19);
                        c.A0 = (uint)(c.A0 << 2);
                        _m.WriteU16((c.S0 + 48), (ushort)c.V0);
                        c.V0 = (uint)_m.ReadU16((c.S0 + 2));
                        c.At = 2149056512;
                        c.At = (uint)(c.At + c.A0);
                        c.V1 = (uint)_m.ReadU16((c.At + 6612));
                        c.V0 = (uint)(c.V0 + c.V1);
                        _m.WriteU16((c.S0 + 2), (ushort)c.V0);
                        c.V0 = (uint)_m.ReadU16((c.S0 + 6));
                        c.At = 2149056512;
                        c.At = (uint)(c.At + c.A0);
                        c.V1 = (uint)_m.ReadU16((c.At + 6614));
                        c.V0 = (uint)(c.V0 + c.V1);
                        _m.WriteU16((c.S0 + 6), (ushort)c.V0);
                    }
                }
            }
            // AnimateEntity runs with pointer 6820, and here the whole result is tested, not just
            // its low byte. On zero, func_us_801CA51C is called; a nonzero return destroys this
            // entity and jumps to L30, skipping the refresh at L29.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 6820);
            c.A1 = c.S1;
            c.RA = 2149294124;
               AnimateEntity_top(c, m);
            if (c.V0 == 0) {
                c.A0 = c.S1;
                c.RA = 2149294140;
                   func_us_801CA51C_top(c, m);
                if (c.V0 != 0) {
                    c.A0 = c.S1;
                    c.RA = 2149294156;
                       DestroyEntity_top(c, m);
                    goto L30;
                }
                // Otherwise +86 is reset to 0 while +46 is below 16. The 16 set by the odd Random
                // outcome leaves +86 unchanged.
                c.V0 = (uint)_m.ReadU16((c.S1 + 46));
                c.V0 = ((int)c.V0 < 16 ? 1U : 0);
                if (c.V0 != 0) {
                    _m.WriteU16((c.S1 + 86), (ushort)0);
                }
            }
        }
        L29: ;
        // The signed +86 indexes a byte table at offset 6848, and that byte times 4 selects a
        // 4-byte record at 6832. Example: a table byte of 3 reads the record at 6832 + 12.
        c.V0 = (uint)(short)_m.ReadU16((c.S1 + 86));
        c.At = 2149056512;
        c.At = (uint)(c.At + c.V0);
        c.V0 = (uint)_m.ReadU8((c.At + 6848));
        c.V1 = 2149056512;
        c.V1 = (uint)(c.V1 + 6832);
        c.V0 = (uint)((int)c.V0 << 2);
        c.V1 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)_m.ReadU8(c.V1);
        c.V1 = (uint)(c.V1 + 1);
        // Shifting left and then arithmetically right by 24 sign-extends the byte, so 0xF8 is
        // stored in the halfword as -8 (0xFFF8).
        c.V0 = (uint)((int)c.V0 << 24);
        c.V0 = (uint)((int)c.V0 >> 24);
        _m.WriteU16((c.S1 + 16), (ushort)c.V0);
        c.V0 = (uint)_m.ReadU8(c.V1);
        c.V1 = (uint)(c.V1 + 1);
        c.V0 = (uint)((int)c.V0 << 24);
        c.V0 = (uint)((int)c.V0 >> 24);
        _m.WriteU16((c.S1 + 18), (ushort)c.V0);
        c.V0 = (uint)_m.ReadU8(c.V1);
        // The third and fourth bytes are copied unchanged into +70 and +71. The fourth is read at
        // V1 + 1 without advancing V1.
        _m.WriteU8((c.S1 + 70), (byte)c.V0);
        c.V0 = (uint)_m.ReadU8((c.V1 + 1));
        _m.WriteU8((c.S1 + 71), (byte)c.V0);
        L30: ;
        // Restores the saved registers and releases the 56-byte frame. It is reached after L29 and
        // from the destroy path.
        c.RA = (uint)_m.ReadU32((c.SP + 48));
        c.S3 = (uint)_m.ReadU32((c.SP + 44));
        c.S2 = (uint)_m.ReadU32((c.SP + 40));
        c.S1 = (uint)_m.ReadU32((c.SP + 36));
        c.S0 = (uint)_m.ReadU32((c.SP + 32));
        c.SP = c.SP + 56;
    }
}
}
