/*
 * Runs one update of the entity whose base address arrives in c.A0, as a state machine. The
 * halfword at +44 picks a branch through a jump table, the halfword at +46 tracks progress inside
 * several branches, and the halfword at +130 serves as a countdown. Branches call
 * BO0_AnimateEntity, BO0_UnkCollisionFunc2, func_801C0134, func_801C55AC and Dispatcher.Call
 * targets, steer the signed word at +8 with decay and fixed kicks, and spawn puffs through
 * BO0_EntityGreyPuffSpawner. Most branches end at a shared tail that copies a 4-byte record,
 * chosen by the halfword at +86, into +16, +18, +70 and +71. State is also read and written in the
 * blocks 188 bytes before and after the entity, and the second jump table reaches code that works
 * on c.S2 with a 232-byte frame layout.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo0 {
        /// <summary>
        /// Uses the register convention seen throughout this code: the entity pointer comes in c.A0
        /// and is kept in c.S1, callees return in c.V0, and c.RA is loaded with a constant before
        /// each call. The 48-byte frame holds S0, S1, S2 and RA, which L44 reloads on the normal
        /// exit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_EntityOwlKnight(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Reserves 48 bytes. S0 goes to +32, S1 to +36, S2 to +40 and RA to +44. The slots at
            // SP+16, SP+20 and SP+24 are later used as the extra stack arguments for
            // BO0_EntityGreyPuffSpawner.
            c.SP = c.SP - 48;
            a.WriteU32(c.SP + 36, c.S1);
            // c.S1 holds the entity base for the whole update, and every field is an offset from
            // it. The negative offsets -60, -168 and -186 land on +128, +20 and +2 of the block
            // 188 bytes earlier. That is the same 188-byte stride used when S1 + 188 is passed to
            // DestroyEntity_bo0.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 44, c.RA);
            a.WriteU32(c.SP + 40, c.S2);
            a.WriteU32(c.SP + 32, c.S0);
            // Bit 8 of the halfword at +128 is a one-shot request. When it is set and bit 256 of
            // the word at +52 is clear, func_801C0134 is called with A0 = 13 and the bit is
            // cleared by XOR. XOR clears it here only because the test just proved the bit was
            // set.
            c.V0 = a.ReadU16(c.S1 + 128);
            c.V0 = c.V0 & 8;
            if (c.V0 != 0) {
                // If bit 256 of the word at +52 is also set, the request bit stays in place and
                // control goes straight to L0, skipping the call with 13.
                c.V0 = a.ReadU32(c.S1 + 52);
                c.V0 = c.V0 & 256;
                if (c.V0 != 0) {
                    goto L0;
                }
                c.A0 = 13;
                c.RA = 2149361264;
                func_801C0134(c, m);
                c.V0 = a.ReadU16(c.S1 + 128);
                c.V0 = c.V0 ^ 8;
                a.WriteU16(c.S1 + 128, (ushort)c.V0);
            }
            // Bit 256 of the word at +52 gates the block at L0. With that bit clear, the update
            // goes directly to the step dispatch at L1.
            c.V0 = a.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                goto L1;
            }
        L0:
            c.V0 = a.ReadU16(c.S1 + 44);
            // The block runs only while the step at +44 is below 17; at 17 or higher it is
            // skipped. Control then continues to the dispatch at L1 either way.
            c.V0 = (uint)(c.V0 < 17 ? 1 : 0);
            if (c.V0 != 0) {
                // DestroyEntity_bo0 receives the block at S1 + 188. Then +60 is zeroed and +130 is
                // set to 96. Bit 32 is set in the earlier block's +128, which is read only after
                // the destroy call returns. Finally func_801C55AC runs with 1941, followed by
                // func_801C0134 with 17.
                c.A0 = c.S1 + 188;
                c.RA = 2149361328;
                DestroyEntity_bo0(c, m);
                c.A0 = 1941;
                c.V0 = a.ReadU16(c.S1 - 60);
                c.V1 = 96;
                a.WriteU16(c.S1 + 60, (ushort)0);
                a.WriteU16(c.S1 + 130, (ushort)c.V1);
                c.V0 = c.V0 | 32;
                a.WriteU16(c.S1 - 60, (ushort)c.V0);
                c.RA = 2149361360;
                func_801C55AC(c, m);
                c.A0 = 17;
                c.RA = 2149361368;
                func_801C0134(c, m);
            }
        L1:
            c.V1 = a.ReadU16(c.S1 + 44);
            c.V0 = (uint)(c.V1 < 33 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149253120;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 26312);
                // Each table word is matched against the known values to pick a label. A word with
                // no matching case is handed to Dispatcher.Call, and the method returns right
                // after that call without running L43.
                switch (c.V0) {
                    case 2149361412: goto L2;
                    case 2149361488: goto L3;
                    case 2149361524: goto L4;
                    case 2149361696: goto L6;
                    case 2149361864: goto L7;
                    case 2149361924: goto L8;
                    case 2149362040: goto L9;
                    case 2149362212: goto L11;
                    case 2149362284: goto L13;
                    case 2149362640: goto L14;
                    case 2149362840: goto L15;
                    case 2149363348: goto L19;
                    case 2149363860: goto L22;
                    case 2149364100: goto L23;
                    case 2149364848: goto L32;
                    case 2149364928: goto L33;
                    case 2149365352: goto L40;
                    case 2149365544: goto L41;
                    case 2149365592: goto L42;
                    case 2149365756: goto L43;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
        // Sets the entity up. First BO0_InitializeEntity runs with the base plus 1692. Then
        // Dispatcher target 2149312456 is called with A0 = 66, A1 = S1 and A2 = S1 + 188, giving
        // it both this block and the next one.
        L2:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1692;
                c.RA = 2149361428;
                BO0_InitializeEntity(c, m);
                c.A0 = 66;
                c.A1 = c.S1;
                c.A2 = c.S1 + 188;
                c.RA = 2149361444;
                Dispatcher.Call(c, m, 2149312456);
                c.V0 = a.ReadU16(c.S1 + 36);
                c.V1 = uint.MaxValue;
                // uint.MaxValue truncated to 16 bits stores 65535 at +16. The halfword at +36 is
                // then lowered by 2, wrapping within 16 bits.
                a.WriteU16(c.S1 + 16, (ushort)c.V1);
                c.V0 = c.V0 - 2;
                a.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.RA = 2149361468;
                // The low bit returned by target 2149316708 is inverted and written to +20 and to
                // S1 - 168, which is the earlier block's +20. The same invert-bit-0 pattern
                // refreshes +20 in many branches below.
                Dispatcher.Call(c, m, 2149316708);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                a.WriteU16(c.S1 + 20, (ushort)c.V0);
                a.WriteU16(c.S1 - 168, (ushort)c.V0);
                goto L43;
        // Polls target 2149316868 with the base plus 8852. When bit 0 of its result is set, L12
        // calls func_801C0134 with A0 = 2. Otherwise nothing changes on this call.
        L3:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8852;
                c.RA = 2149361504;
                Dispatcher.Call(c, m, 2149316868);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    goto L12;
                }
                goto L43;
        // Animates with the base plus 8876, then refreshes +20 and the earlier block's +20. The
        // substep at +46 then decides: 0 runs the range checks below, 1 goes to L5, and any other
        // value ends at L43.
        L4:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8876;
                c.A1 = c.S1;
                c.RA = 2149361540;
                BO0_AnimateEntity(c, m);
                c.RA = 2149361548;
                Dispatcher.Call(c, m, 2149316708);
                c.V0 = c.V0 & 1;
                c.V1 = a.ReadU16(c.S1 + 46);
                c.V0 = c.V0 ^ 1;
                a.WriteU16(c.S1 + 20, (ushort)c.V0);
                if (c.V1 == 0) {
                    a.WriteU16(c.S1 - 168, (ushort)c.V0);
                } else {
                    a.WriteU16(c.S1 - 168, (ushort)c.V0);
                    c.V0 = 1;
                    if (c.V1 != c.V0) {
                        goto L43;
                    }
                    goto L5;
                }
                // Substep 0 advances only when two checks pass. The result of target 2149316596,
                // sign-extended from 16 bits, must be below 104. The result of target 2149316656,
                // compared as a full signed word, must be below 128. For example, 100 and 90 pass,
                // while 104 fails the first check. Passing sets bit 1 in S1 - 60 and bumps +46 to
                // 1.
                c.RA = 2149361600;
                Dispatcher.Call(c, m, 2149316596);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 104 ? 1 : 0);
                if (c.V0 == 0) {
                    goto L43;
                }
                c.RA = 2149361628;
                Dispatcher.Call(c, m, 2149316656);
                c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                if (c.V0 == 0) {
                    goto L43;
                }
                c.V1 = a.ReadU16(c.S1 + 46);
                c.V0 = a.ReadU16(c.S1 - 60);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 | 1;
                a.WriteU16(c.S1 - 60, (ushort)c.V0);
                a.WriteU16(c.S1 + 46, (ushort)c.V1);
                goto L43;
        // Substep 1 acts only when bit 2 of +128 is set. In that case L20 stores +128 with the bit
        // cleared and calls func_801C0134 with A0 = 3. When the bit is clear, +128 is left as it
        // is and the update ends.
        L5:
                c.V1 = a.ReadU16(c.S1 + 128);
                c.V0 = c.V1 & 2;
                if (c.V0 == 0) {
                    c.V0 = c.V1 ^ 2;
                    goto L43;
                }
                c.V0 = c.V1 ^ 2;
                goto L20;
        // When BO0_AnimateEntity (base plus 8884) returns 0, func_801C0134 is called with A0 = 12.
        // The rest runs only on substep 0, on a call where the halfword at +80 equals 4.
        L6:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8884;
                c.A1 = c.S1;
                c.RA = 2149361712;
                BO0_AnimateEntity(c, m);
                if (c.V0 == 0) {
                    c.A0 = 12;
                    c.RA = 2149361728;
                    func_801C0134(c, m);
                }
                c.V0 = a.ReadU16(c.S1 + 46);
                if (c.V0 != 0) {
                    c.V0 = 4;
                    goto L43;
                }
                c.V0 = 4;
                c.V1 = a.ReadU16(c.S1 + 80);
                if (c.V1 != c.V0) {
                    goto L43;
                }
                // Compares the earlier block's +2 with the halfword at the fixed address
                // 2147942400 + 13274. The difference is negated when its low 16 bits are negative,
                // then tested as a signed 16-bit value below 81. For example, 100 - 150 gives a
                // magnitude of 50, which sets bit 4 in S1 - 60. A difference of 120 sets bit 2
                // instead.
                c.V0 = a.ReadU16(c.S1 - 186);
                c.V1 = 2147942400;
                c.V1 = a.ReadU16(c.V1 + 13274);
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
                c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16(c.S1 - 60);
                    c.V0 = c.V0 | 2;
                } else {
                    c.V0 = a.ReadU16(c.S1 - 60);
                    c.V0 = c.V0 | 4;
                }
                a.WriteU16(c.S1 - 60, (ushort)c.V0);
                // func_801C55AC runs with 1938 whichever bit was set. L27 then stores +46 + 1, so
                // this block does not run again while +46 stays nonzero.
                c.A0 = 1938;
                c.RA = 2149361852;
                func_801C55AC(c, m);
                c.V0 = a.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 1;
                goto L27;
        // Keeps the sign-extended result of target 2149316596 in S0 across the second call. Below
        // 64, func_801C0134 is called with A0 = 4. At 64 or more, control goes to L10, which calls
        // it with 11. Both paths store the refreshed +20 first.
        L7:
                c.RA = 2149361872;
                Dispatcher.Call(c, m, 2149316596);
                c.S0 = c.V0;
                c.RA = 2149361880;
                Dispatcher.Call(c, m, 2149316708);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.S0 = (uint)((int)c.S0 < 64 ? 1 : 0);
                if (c.S0 == 0) {
                    a.WriteU16(c.S1 + 20, (ushort)c.V0);
                    goto L10;
                }
                a.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.A0 = 4;
                c.RA = 2149361916;
                func_801C0134(c, m);
                goto L43;
        // Substep 0 calls func_801C55AC with 1546 and moves +46 to 1. This means that call is made
        // only while +46 is still 0.
        L8:
                c.V0 = a.ReadU16(c.S1 + 46);
                if (c.V0 == 0) {
                    c.A0 = 1546;
                    c.RA = 2149361948;
                    func_801C55AC(c, m);
                    c.V0 = a.ReadU16(c.S1 + 46);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S1 + 46, (ushort)c.V0);
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8964;
                c.A1 = c.S1;
                c.RA = 2149361980;
                // Nothing more happens until BO0_AnimateEntity (base plus 8964) returns 0. Then
                // the result of target 2149316596 picks the exit: 81 or more goes to L16, which
                // calls func_801C0134 with A0 = 10, and below 81 goes to L18, which calls it with
                // 8.
                BO0_AnimateEntity(c, m);
                if (c.V0 != 0) {
                    goto L43;
                }
                c.RA = 2149361996;
                Dispatcher.Call(c, m, 2149316596);
                c.S0 = c.V0;
                c.RA = 2149362004;
                Dispatcher.Call(c, m, 2149316708);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.S0 = (uint)((int)c.S0 < 81 ? 1 : 0);
                if (c.S0 == 0) {
                    a.WriteU16(c.S1 + 20, (ushort)c.V0);
                    goto L16;
                }
                a.WriteU16(c.S1 + 20, (ushort)c.V0);
                goto L18;
        // Opens like L8: func_801C55AC(1546) runs once while +46 is 0. The branch then waits for
        // BO0_AnimateEntity (base plus 9052) to return 0 before refreshing +20.
        L9:
                c.V0 = a.ReadU16(c.S1 + 46);
                if (c.V0 == 0) {
                    c.A0 = 1546;
                    c.RA = 2149362064;
                    func_801C55AC(c, m);
                    c.V0 = a.ReadU16(c.S1 + 46);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S1 + 46, (ushort)c.V0);
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 9052;
                c.A1 = c.S1;
                c.RA = 2149362096;
                BO0_AnimateEntity(c, m);
                if (c.V0 != 0) {
                    goto L43;
                }
                c.RA = 2149362112;
                Dispatcher.Call(c, m, 2149316708);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                a.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.RA = 2149362128;
                // After the animation ends, a 2149316596 result of 145 or more sets bit 8 in S1 -
                // 60 and calls func_801C0134 with A0 = 6. Below 145, bit 2 of +128 decides. If
                // set, it is cleared and L20 calls with 3. If clear, L10 calls with 11.
                Dispatcher.Call(c, m, 2149316596);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 145 ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 = 6;
                } else {
                    c.A0 = 6;
                    c.V0 = a.ReadU16(c.S1 - 60);
                    c.V0 = c.V0 | 8;
                    a.WriteU16(c.S1 - 60, (ushort)c.V0);
                    c.RA = 2149362168;
                    func_801C0134(c, m);
                    goto L43;
                }
                c.V1 = a.ReadU16(c.S1 + 128);
                c.V0 = c.V1 & 2;
                if (c.V0 != 0) {
                    c.V0 = c.V1 ^ 2;
                    goto L20;
                }
                c.V0 = c.V1 ^ 2;
        L10:
                c.A0 = 11;
                c.RA = 2149362204;
                func_801C0134(c, m);
                goto L43;
        // Animates with the base plus 8900 and refreshes +20. Bit 0 of +128 is then polled, and
        // nothing changes while it is clear. Once it is set, it is cleared by XOR and stored, and
        // L12 calls func_801C0134 with A0 = 2, the same exit L3 uses.
        L11:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8900;
                c.A1 = c.S1;
                c.RA = 2149362228;
                BO0_AnimateEntity(c, m);
                c.RA = 2149362236;
                Dispatcher.Call(c, m, 2149316708);
                c.V0 = c.V0 & 1;
                c.V1 = a.ReadU16(c.S1 + 128);
                c.V0 = c.V0 ^ 1;
                a.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = c.V1 & 1;
                if (c.V0 == 0) {
                    c.V0 = c.V1 ^ 1;
                    goto L43;
                }
                c.V0 = c.V1 ^ 1;
                a.WriteU16(c.S1 + 128, (ushort)c.V0);
        L12:
                c.A0 = 2;
                c.RA = 2149362276;
                func_801C0134(c, m);
                goto L43;
        L13:
                c.V0 = a.ReadU16(c.S1 + 46);
                if (c.V0 == 0) {
                    c.RA = 2149362308;
                    Dispatcher.Call(c, m, 2149316708);
                    c.V0 = c.V0 & 1;
                    c.V1 = a.ReadU16(c.S1 + 46);
                    c.V0 = c.V0 ^ 1;
                    a.WriteU16(c.S1 + 20, (ushort)c.V0);
                    a.WriteU32(c.S1 + 8, 0);
                    c.V1 = c.V1 + 1;
                    a.WriteU16(c.S1 + 46, (ushort)c.V1);
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 9020;
                c.A1 = c.S1;
                c.RA = 2149362352;
                BO0_AnimateEntity(c, m);
                // When the animation (base plus 9020) returns 0, func_801C0134 is called with A0 =
                // 10 if the 2149316596 result is below 73, and with 5 otherwise. If bit 16 of +128
                // is set, it is then called again with 10, so that call comes last.
                if (c.V0 == 0) {
                    c.RA = 2149362368;
                    Dispatcher.Call(c, m, 2149316596);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 73 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.A0 = 10;
                    } else {
                        c.A0 = 10;
                        c.A0 = 5;
                    }
                    c.RA = 2149362400;
                    func_801C0134(c, m);
                    c.V0 = a.ReadU16(c.S1 + 128);
                    c.V0 = c.V0 & 16;
                    if (c.V0 != 0) {
                        c.A0 = 10;
                        c.RA = 2149362428;
                        func_801C0134(c, m);
                    }
                }
                // BO0_UnkCollisionFunc2 runs with the base plus 8868, the same argument every
                // branch here passes it, before the word at +8 is decayed.
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8868;
                c.RA = 2149362444;
                BO0_UnkCollisionFunc2(c, m);
                // Decays the signed word at +8 by one sixteenth. Adding 15 to negative values
                // makes the shift round toward zero. So 131072 becomes 131072 - 8192 = 122880, and
                // -131072 becomes -131072 - (-8192) = -122880.
                c.V0 = a.ReadU32(c.S1 + 8);
                if ((int)c.V0 >= 0) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V1 = c.V0 + 15;
                }
                c.V1 = (uint)((int)c.V1 >> 4);
                c.V1 = c.V0 - c.V1;
                a.WriteU32(c.S1 + 8, c.V1);
                // Only the magnitude is compared. A result whose absolute value is 32767 or less
                // is zeroed, so small leftovers settle at exactly 0 instead of creeping down.
                if ((int)c.V1 < 0) {
                    c.V1 = 0 - c.V1;
                }
                c.V0 = 32767;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0) {
                    a.WriteU32(c.S1 + 8, 0);
                }
                // The word at +80 is read as a full 32 bits and compared with 7. When equal,
                // func_801C55AC runs with 1735 and then 1558. The word at +8 is then reloaded with
                // 4294770688, which is -196608 as a signed word, or with 4294639616 (-327680) when
                // bit 16 of +128 is set.
                c.V1 = a.ReadU32(c.S1 + 80);
                c.V0 = 7;
                if (c.V1 != c.V0) {
                    goto L43;
                }
                c.A0 = 1735;
                c.RA = 2149362532;
                func_801C55AC(c, m);
                c.A0 = 1558;
                c.RA = 2149362540;
                func_801C55AC(c, m);
                c.V0 = a.ReadU16(c.S1 + 128);
                c.V1 = 4294770688;
                c.V0 = c.V0 & 16;
                if (c.V0 == 0) {
                    a.WriteU32(c.S1 + 8, c.V1);
                } else {
                    a.WriteU32(c.S1 + 8, c.V1);
                    c.V0 = 4294639616;
                    a.WriteU32(c.S1 + 8, c.V0);
                }
                // Spawns a puff with A0 = S1, A1 = 5, A2 = 3, SP+16 = 32 and SP+20 = 0. When +20
                // is nonzero, A3 = 12 and SP+24 = -4, and L36 negates +8 after the spawn, so
                // -196608 becomes 196608. When +20 is zero, A3 = -12 and SP+24 = 4, and L39 leaves
                // +8 negative.
                c.V0 = a.ReadU16(c.S1 + 20);
                if (c.V0 == 0) {
                    c.A0 = c.S1;
                } else {
                    c.A0 = c.S1;
                    c.A1 = 5;
                    c.A2 = 3;
                    c.A3 = 12;
                    c.V0 = 32;
                    a.WriteU32(c.SP + 16, c.V0);
                    c.V0 = 4294967292;
                    goto L36;
                }
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 4294967284;
                c.V0 = 32;
                a.WriteU32(c.SP + 16, c.V0);
                c.V0 = 4;
                goto L39;
        // Same shape as L13 but with the base plus 9072 and a faster decay. An animation result of
        // 0 calls func_801C0134 with A0 = 10. The word at +8 loses one eighth per call. When the
        // word at +80 equals 5, the kick is -393216, after func_801C55AC runs with 1735 and 1939.
        L14:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 9072;
                c.A1 = c.S1;
                c.RA = 2149362656;
                BO0_AnimateEntity(c, m);
                if (c.V0 == 0) {
                    c.A0 = 10;
                    c.RA = 2149362672;
                    func_801C0134(c, m);
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8868;
                c.RA = 2149362688;
                BO0_UnkCollisionFunc2(c, m);
                // One-eighth decay with round-toward-zero. For example, 80000 becomes 80000 -
                // 10000 = 70000. For -80000, (-80000 + 7) >> 3 = -10000, giving -70000. The same
                // 32767 cutoff then zeroes small values.
                c.V0 = a.ReadU32(c.S1 + 8);
                if ((int)c.V0 >= 0) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V1 = c.V0 + 7;
                }
                c.V1 = (uint)((int)c.V1 >> 3);
                c.V1 = c.V0 - c.V1;
                a.WriteU32(c.S1 + 8, c.V1);
                if ((int)c.V1 < 0) {
                    c.V1 = 0 - c.V1;
                }
                c.V0 = 32767;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0) {
                    a.WriteU32(c.S1 + 8, 0);
                }
                c.V1 = a.ReadU32(c.S1 + 80);
                c.V0 = 5;
                if (c.V1 != c.V0) {
                    goto L43;
                }
                c.A0 = 1735;
                c.RA = 2149362776;
                func_801C55AC(c, m);
                c.A0 = 1939;
                c.RA = 2149362784;
                func_801C55AC(c, m);
                // With +20 nonzero, A3 = 16 and L35 sets SP+24 = -6 before L36 spawns the puff and
                // negates +8 (-393216 becomes 393216). With +20 zero, A3 = -16 and L38 sets SP+24
                // = 6, keeping +8 negative.
                c.V1 = a.ReadU16(c.S1 + 20);
                c.V0 = 4294574080;
                if (c.V1 == 0) {
                    a.WriteU32(c.S1 + 8, c.V0);
                } else {
                    a.WriteU32(c.S1 + 8, c.V0);
                    c.A0 = c.S1;
                    c.A1 = 5;
                    c.A2 = 3;
                    c.A3 = 16;
                    goto L35;
                }
                c.A0 = c.S1;
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 4294967280;
                goto L38;
        L15:
                c.V0 = a.ReadU16(c.S1 + 46);
                if (c.V0 == 0) {
                    c.RA = 2149362864;
                    Random_bo0(c, m);
                    c.V0 = c.V0 & 3;
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU16(c.At + 9288);
                    a.WriteU16(c.S1 + 130, (ushort)c.V0);
                    c.RA = 2149362892;
                    Dispatcher.Call(c, m, 2149316708);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    a.WriteU16(c.S1 + 20, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 128);
                    c.V1 = 1;
                    c.V0 = c.V0 & 16;
                    if (c.V0 == 0) {
                        a.WriteU8(c.S1 + 140, (byte)c.V1);
                    } else {
                        a.WriteU8(c.S1 + 140, (byte)c.V1);
                        c.V0 = a.ReadU16(c.S1 + 130);
                        a.WriteU8(c.S1 + 140, (byte)0);
                        c.V0 = c.V0 >> 2;
                        a.WriteU16(c.S1 + 130, (ushort)c.V0);
                    }
                    c.V0 = a.ReadU16(c.S1 + 46);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S1 + 46, (ushort)c.V0);
                }
                // The byte at +140 picks the animation argument: the base plus 8980 when it is 0,
                // plus 9000 otherwise. Only the low byte of BO0_AnimateEntity's result is tested,
                // and when it is 0, +20 is refreshed.
                c.V0 = a.ReadU8(c.S1 + 140);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8980;
                if (c.V0 != 0) {
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 9000;
                }
                c.A1 = c.S1;
                c.RA = 2149362992;
                BO0_AnimateEntity(c, m);
                c.A0 = c.V0;
                c.V0 = c.A0 & 255;
                if (c.V0 == 0) {
                    c.RA = 2149363016;
                    Dispatcher.Call(c, m, 2149316708);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    a.WriteU16(c.S1 + 20, (ushort)c.V0);
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8868;
                c.RA = 2149363044;
                BO0_UnkCollisionFunc2(c, m);
                // The word at +8 is set to 32768 when +20 differs from +140, and to -32768
                // (4294934528) when they match. With +140 nonzero it then loses one sixteenth, so
                // 32768 becomes 30720 and -32768 becomes -30720.
                c.V1 = a.ReadU16(c.S1 + 20);
                c.V0 = a.ReadU8(c.S1 + 140);
                if (c.V1 != c.V0) {
                    c.V0 = 32768;
                } else {
                    c.V0 = 32768;
                    c.V0 = 4294934528;
                }
                a.WriteU32(c.S1 + 8, c.V0);
                c.V0 = a.ReadU8(c.S1 + 140);
                if (c.V0 != 0) {
                    c.V1 = a.ReadU32(c.S1 + 8);
                    if ((int)c.V1 >= 0) {
                        c.V0 = c.V1;
                    } else {
                        c.V0 = c.V1;
                        c.V0 = c.V1 + 15;
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = c.V1 - c.V0;
                    a.WriteU32(c.S1 + 8, c.V0);
                }
                // When the 2149316596 result is 129 or more, +140 is cleared. If +140 was set, the
                // halfword at +80 is first replaced by 9 minus itself, so 3 becomes 6.
                c.RA = 2149363128;
                Dispatcher.Call(c, m, 2149316596);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = a.ReadU8(c.S1 + 140);
                    if (c.V0 == 0) {
                        c.V0 = 9;
                    } else {
                        c.V0 = 9;
                        c.V1 = a.ReadU16(c.S1 + 80);
                        c.V0 = c.V0 - c.V1;
                        a.WriteU16(c.S1 + 80, (ushort)c.V0);
                    }
                    a.WriteU8(c.S1 + 140, (byte)0);
                }
                // The countdown at +130 is decremented and masked to 16 bits, and the branch ends
                // while it is nonzero. A countdown of 0 on entry wraps to 65535 rather than firing
                // immediately.
                c.V0 = a.ReadU16(c.S1 + 130);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S1 + 130, (ushort)c.V0);
                c.V0 = c.V0 & 65535;
                if (c.V0 != 0) {
                    goto L43;
                }
                // At zero, func_801C0134 is called with A0 = 8 when the 2149316596 result (kept in
                // S0) is below 73, and with 5 otherwise. If bit 16 of +128 is set, a second call
                // follows using the same S0: below 72 gives 7 (L17), 72 to 112 gives 8 (L18), and
                // 113 or more gives 10 (L16).
                c.RA = 2149363220;
                Dispatcher.Call(c, m, 2149316596);
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 73 ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 = 8;
                } else {
                    c.A0 = 8;
                    c.A0 = 5;
                }
                c.RA = 2149363256;
                func_801C0134(c, m);
                c.V0 = a.ReadU16(c.S1 + 128);
                c.V0 = c.V0 & 16;
                if (c.V0 == 0) {
                    c.V0 = c.S0 << 16;
                    goto L43;
                }
                c.V0 = c.S0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V1 < 113 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = (uint)((int)c.V1 < 72 ? 1 : 0);
                    goto L17;
                }
                c.V0 = (uint)((int)c.V1 < 72 ? 1 : 0);
        L16:
                c.A0 = 10;
                c.RA = 2149363300;
                func_801C0134(c, m);
                goto L43;
        L17:
                if (c.V0 != 0) {
                    c.A0 = 7;
                    c.RA = 2149363324;
                    func_801C0134(c, m);
                    goto L43;
                }
        L18:
                c.A0 = 8;
                c.RA = 2149363340;
                func_801C0134(c, m);
                goto L43;
        L19:
                c.V0 = a.ReadU16(c.S1 + 46);
                if (c.V0 == 0) {
                    c.RA = 2149363372;
                    Random_bo0(c, m);
                    c.V0 = c.V0 & 3;
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU16(c.At + 9288);
                    a.WriteU16(c.S1 + 130, (ushort)c.V0);
                    c.RA = 2149363400;
                    Dispatcher.Call(c, m, 2149316708);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    a.WriteU16(c.S1 + 20, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 46);
                    c.V1 = 1;
                    a.WriteU8(c.S1 + 140, (byte)c.V1);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S1 + 46, (ushort)c.V0);
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8868;
                c.RA = 2149363448;
                BO0_UnkCollisionFunc2(c, m);
                c.V0 = a.ReadU8(c.S1 + 140);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8912;
                if (c.V0 != 0) {
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 8932;
                }
                c.A1 = c.S1;
                c.RA = 2149363484;
                BO0_AnimateEntity(c, m);
                c.A0 = c.V0;
                c.V0 = c.A0 & 255;
                if (c.V0 == 0) {
                    c.RA = 2149363508;
                    Dispatcher.Call(c, m, 2149316708);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    a.WriteU16(c.S1 + 20, (ushort)c.V0);
                }
                // Sets +8 from the comparison of +20 and +140, and applies the one-sixteenth decay
                // when +140 is set, exactly as L15 does.
                c.V1 = a.ReadU16(c.S1 + 20);
                c.V0 = a.ReadU8(c.S1 + 140);
                if (c.V1 != c.V0) {
                    c.V0 = 32768;
                } else {
                    c.V0 = 32768;
                    c.V0 = 4294934528;
                }
                a.WriteU32(c.S1 + 8, c.V0);
                c.V0 = a.ReadU8(c.S1 + 140);
                if (c.V0 != 0) {
                    c.V1 = a.ReadU32(c.S1 + 8);
                    if ((int)c.V1 >= 0) {
                        c.V0 = c.V1;
                    } else {
                        c.V0 = c.V1;
                        c.V0 = c.V1 + 15;
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = c.V1 - c.V0;
                    a.WriteU32(c.S1 + 8, c.V0);
                }
                c.RA = 2149363604;
                // Derives a new +140 from the 2149316596 result in S0: below 64 gives 1, 113 or
                // more gives 0, and 64 to 112 keeps the old value. S2 records whether S0 is below
                // 64, for use after the countdown.
                Dispatcher.Call(c, m, 2149316596);
                c.A0 = a.ReadU8(c.S1 + 140);
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.S0 < 113 ? 1 : 0);
                if (c.V0 != 0) {
                    c.S2 = (uint)((int)c.S0 < 64 ? 1 : 0);
                } else {
                    c.S2 = (uint)((int)c.S0 < 64 ? 1 : 0);
                    c.A0 = 0;
                }
                if (c.S2 != 0) {
                    c.A0 = 1;
                }
                // If the new +140 differs from the old one, +80 is replaced by 9 minus itself. For
                // example, S0 = 40 with an old +140 of 0 turns +80 = 2 into 7. The new +140 is
                // stored before the countdown at +130 is decremented.
                c.V1 = a.ReadU8(c.S1 + 140);
                c.V0 = c.A0 & 255;
                if (c.V1 == c.V0) {
                    c.V0 = 9;
                } else {
                    c.V0 = 9;
                    c.V1 = a.ReadU16(c.S1 + 80);
                    c.V0 = c.V0 - c.V1;
                    a.WriteU16(c.S1 + 80, (ushort)c.V0);
                }
                c.V0 = a.ReadU16(c.S1 + 130);
                a.WriteU8(c.S1 + 140, (byte)c.A0);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S1 + 130, (ushort)c.V0);
                c.V0 = c.V0 & 65535;
                if (c.V0 != 0) {
                    goto L43;
                }
                c.RA = 2149363712;
                // When the countdown reaches 0, +20 is refreshed and S0, from before the
                // countdown, picks the outcome. A value of 161 or more refreshes +20 again, sets
                // bit 8 in S1 - 60 and calls func_801C0134 with A0 = 6. Below 64, it calls with
                // 15. Otherwise bit 2 of +128 chooses between L20 and L21.
                Dispatcher.Call(c, m, 2149316708);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                a.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = (uint)((int)c.S0 < 161 ? 1 : 0);
                if (c.V0 == 0) {
                    c.RA = 2149363744;
                    Dispatcher.Call(c, m, 2149316708);
                    c.A0 = 6;
                    c.V0 = c.V0 & 1;
                    c.V1 = a.ReadU16(c.S1 - 60);
                    c.V0 = c.V0 ^ 1;
                    a.WriteU16(c.S1 + 20, (ushort)c.V0);
                    c.V1 = c.V1 | 8;
                    a.WriteU16(c.S1 - 60, (ushort)c.V1);
                    c.RA = 2149363776;
                    func_801C0134(c, m);
                    goto L43;
                }
                if (c.S2 != 0) {
                    c.A0 = 15;
                    c.RA = 2149363800;
                    func_801C0134(c, m);
                    goto L43;
                }
                c.V1 = a.ReadU16(c.S1 + 128);
                c.V0 = c.V1 & 2;
                if (c.V0 == 0) {
                    c.V0 = c.V1 ^ 2;
                    goto L21;
                }
                c.V0 = c.V1 ^ 2;
        L20:
                a.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.A0 = 3;
                c.RA = 2149363840;
                func_801C0134(c, m);
                goto L43;
        L21:
                c.V0 = 32;
                a.WriteU16(c.S1 + 130, (ushort)c.V0);
                goto L43;
        L22:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 9116;
                c.A1 = c.S1;
                c.RA = 2149363876;
                BO0_AnimateEntity(c, m);
                if (c.V0 == 0) {
                    c.A0 = 10;
                    c.RA = 2149363892;
                    func_801C0134(c, m);
                }
                c.V1 = a.ReadU32(c.S1 + 80);
                c.V0 = 5;
                if (c.V1 == c.V0) {
                    c.A0 = 1546;
                    c.RA = 2149363916;
                    func_801C55AC(c, m);
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8868;
                c.RA = 2149363932;
                BO0_UnkCollisionFunc2(c, m);
                c.V0 = a.ReadU32(c.S1 + 8);
                if ((int)c.V0 >= 0) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V1 = c.V0 + 15;
                }
                c.V1 = (uint)((int)c.V1 >> 4);
                c.V1 = c.V0 - c.V1;
                a.WriteU32(c.S1 + 8, c.V1);
                if ((int)c.V1 < 0) {
                    c.V1 = 0 - c.V1;
                }
                c.V0 = 32767;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0) {
                    a.WriteU32(c.S1 + 8, 0);
                }
                c.V1 = a.ReadU32(c.S1 + 80);
                c.V0 = 11;
                if (c.V1 != c.V0) {
                    goto L43;
                }
                c.A0 = 1939;
                c.RA = 2149364020;
                func_801C55AC(c, m);
                c.V1 = a.ReadU16(c.S1 + 20);
                c.V0 = 4294770688;
                if (c.V1 == 0) {
                    a.WriteU32(c.S1 + 8, c.V0);
                } else {
                    a.WriteU32(c.S1 + 8, c.V0);
                    c.A0 = c.S1;
                    c.A1 = 5;
                    c.A2 = 3;
                    c.A3 = 12;
                    c.V0 = 32;
                    a.WriteU32(c.SP + 16, c.V0);
                    c.V0 = 4294967292;
                    goto L36;
                }
                c.A0 = c.S1;
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 4294967284;
                c.V0 = 32;
                a.WriteU32(c.SP + 16, c.V0);
                c.V0 = 4;
                goto L39;
        L23:
                c.V1 = a.ReadU16(c.S1 + 46);
                c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                    goto L43;
                }
                c.V0 = c.V1 << 2;
                c.At = 2149253120;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 26176);
                // An unmatched word again goes to Dispatcher.Call and returns. The case list also
                // includes L45 to L54, which use c.S2 as their base rather than c.S1.
                switch (c.V0) {
                    case 2149364144: goto L24;
                    case 2149364228: goto L25;
                    case 2149364316: goto L28;
                    case 2149364544: goto L29;
                    case 2149364704: goto L30;
                    case 2149364788: goto L31;
                    case 2149366268: goto L45;
                    case 2149366884: goto L46;
                    case 2149366960: goto L47;
                    case 2149367752: goto L49;
                    case 2149367888: goto L50;
                    case 2149368032: goto L53;
                    case 2149368080: goto L54;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
        L24:
                c.V0 = a.ReadU16(c.S1 + 128);
                c.V0 = c.V0 & 4;
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16(c.S1 + 46);
                    c.V0 = c.V0 + 1;
                    goto L27;
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 9052;
                c.RA = 2149364192;
                BO0_AnimateEntity(c, m);
                if (c.V0 != 0) {
                    goto L43;
                }
                c.V1 = a.ReadU16(c.S1 + 46);
                c.V0 = a.ReadU32(c.S1 + 52);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 ^ 4;
                a.WriteU32(c.S1 + 52, c.V0);
                a.WriteU16(c.S1 + 46, (ushort)c.V1);
                goto L43;
        L25:
                c.V0 = a.ReadU16(c.S1 - 186);
                c.V1 = a.ReadU16(c.S1 + 2);
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= 0) {
                    c.V0 = 65536;
                } else {
                    c.V0 = 65536;
                    c.V0 = 4294836224;
                    c.V0 = c.V0 | 32768;
                    a.WriteU32(c.S1 + 8, c.V0);
                    a.WriteU16(c.S1 + 20, (ushort)0);
                    goto L26;
                }
                c.V0 = c.V0 | 32768;
                a.WriteU32(c.S1 + 8, c.V0);
                c.V0 = 1;
                a.WriteU16(c.S1 + 20, (ushort)c.V0);
        L26:
                c.V0 = a.ReadU16(c.S1 + 46);
                c.V1 = 512;
                a.WriteU16(c.S1 + 130, (ushort)c.V1);
                c.V0 = c.V0 + 1;
        L27:
                a.WriteU16(c.S1 + 46, (ushort)c.V0);
                goto L43;
        L28:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8952;
                c.A1 = c.S1;
                c.RA = 2149364332;
                BO0_AnimateEntity(c, m);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8868;
                c.RA = 2149364348;
                BO0_UnkCollisionFunc2(c, m);
                c.V0 = c.V0 & 128;
                if (c.V0 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    a.WriteU16(c.S1 + 130, (ushort)c.V0);
                }
                c.RA = 2149364372;
                // When +20 already equals the inverted bit 0 of target 2149316708, the 2149316596
                // result is checked. Here it is compared as a full signed word, with no 16-bit
                // sign extension. If it is below 40, +80, +82 and +8 are cleared and +46 moves up
                // by one.
                Dispatcher.Call(c, m, 2149316708);
                c.V0 = c.V0 & 1;
                c.V1 = a.ReadU16(c.S1 + 20);
                c.V0 = c.V0 ^ 1;
                if (c.V1 == c.V0) {
                    c.RA = 2149364400;
                    Dispatcher.Call(c, m, 2149316596);
                    c.V0 = (uint)((int)c.V0 < 40 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU16(c.S1 + 46);
                        a.WriteU16(c.S1 + 80, (ushort)0);
                        a.WriteU16(c.S1 + 82, (ushort)0);
                        a.WriteU32(c.S1 + 8, 0);
                        c.V0 = c.V0 + 1;
                        a.WriteU16(c.S1 + 46, (ushort)c.V0);
                    }
                }
                c.V0 = a.ReadU16(c.S1 + 130);
                // The countdown is decremented and stored, then the earlier block's +2 minus this
                // block's +2 is taken as a signed 16-bit magnitude. A magnitude below 12, or a
                // countdown that has reached 0, resets +130 to 256, sets bit 16 in S1 - 60 and
                // calls target 2149318996 with A0 = 4.
                c.A0 = a.ReadU16(c.S1 - 186);
                c.V1 = a.ReadU16(c.S1 + 2);
                c.V0 = c.V0 - 1;
                c.A0 = c.A0 - c.V1;
                a.WriteU16(c.S1 + 130, (ushort)c.V0);
                c.V0 = c.A0 << 16;
                if ((int)c.V0 >= 0) {
                    c.V1 = c.A0;
                } else {
                    c.V1 = c.A0;
                    c.V1 = 0 - c.A0;
                }
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 12 ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 = 4;
                } else {
                    c.A0 = 4;
                    c.V0 = a.ReadU16(c.S1 + 130);
                    if (c.V0 != 0) {
                        goto L43;
                    }
                }
                c.V0 = a.ReadU16(c.S1 - 60);
                c.V1 = 256;
                a.WriteU16(c.S1 + 130, (ushort)c.V1);
                c.V0 = c.V0 | 16;
                a.WriteU16(c.S1 - 60, (ushort)c.V0);
                c.RA = 2149364536;
                Dispatcher.Call(c, m, 2149318996);
                goto L43;
        L29:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 9096;
                c.A1 = c.S1;
                c.RA = 2149364560;
                BO0_AnimateEntity(c, m);
                if (c.V0 != 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    a.WriteU16(c.S1 + 80, (ushort)0);
                    a.WriteU16(c.S1 + 82, (ushort)0);
                    a.WriteU16(c.S1 + 46, (ushort)c.V0);
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8868;
                c.RA = 2149364596;
                BO0_UnkCollisionFunc2(c, m);
                c.V0 = a.ReadU32(c.S1 + 8);
                if ((int)c.V0 >= 0) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V1 = c.V0 + 7;
                }
                c.V1 = (uint)((int)c.V1 >> 3);
                c.V1 = c.V0 - c.V1;
                a.WriteU32(c.S1 + 8, c.V1);
                if ((int)c.V1 < 0) {
                    c.V1 = 0 - c.V1;
                }
                c.V0 = 32767;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0) {
                    a.WriteU32(c.S1 + 8, 0);
                }
                c.V1 = a.ReadU32(c.S1 + 80);
                c.V0 = 5;
                if (c.V1 != c.V0) {
                    c.V0 = 4294574080;
                    goto L43;
                }
                c.V0 = 4294574080;
                c.V1 = a.ReadU16(c.S1 + 20);
                if (c.V1 == 0) {
                    a.WriteU32(c.S1 + 8, c.V0);
                    goto L43;
                }
                a.WriteU32(c.S1 + 8, c.V0);
                c.V0 = 393216;
                a.WriteU32(c.S1 + 8, c.V0);
                goto L43;
        L30:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 9180;
                c.A1 = c.S1;
                c.RA = 2149364720;
                BO0_AnimateEntity(c, m);
                c.V1 = a.ReadU32(c.S1 + 80);
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.A0 = 1940;
                    c.RA = 2149364744;
                    func_801C55AC(c, m);
                }
                c.V0 = a.ReadU16(c.S1 + 130);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S1 + 130, (ushort)c.V0);
                c.V0 = c.V0 & 65535;
                if (c.V0 != 0) {
                    goto L43;
                }
                c.A0 = 5;
                c.RA = 2149364780;
                Dispatcher.Call(c, m, 2149318996);
                goto L43;
        L31:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 9192;
                c.A1 = c.S1;
                c.RA = 2149364804;
                BO0_AnimateEntity(c, m);
                if (c.V0 != 0) {
                    goto L43;
                }
                c.RA = 2149364820;
                Dispatcher.Call(c, m, 2149316708);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                a.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.A0 = 16;
                c.RA = 2149364840;
                func_801C0134(c, m);
                goto L43;
        L32:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 9072;
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 252);
                c.A1 = c.S1;
                c.V0 = c.V0 << 1;
                a.WriteU16(c.S1 + 252, (ushort)c.V0);
                c.RA = 2149364876;
                BO0_AnimateEntity(c, m);
                if (c.V0 != 0) {
                    c.A0 = 10;
                    goto L43;
                }
                c.A0 = 10;
                // When the animation ends, +252 is halved with rounding toward zero by adding the
                // sign bit before the arithmetic shift: -6 becomes (-6 + 1) >> 1 = -3.
                // func_801C0134 is then called with A0 = 10.
                c.V1 = a.ReadU16(c.S1 + 252);
                c.V1 = c.V1 << 16;
                c.V0 = (uint)((int)c.V1 >> 16);
                c.V1 = c.V1 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU16(c.S1 + 252, (ushort)c.V0);
                c.RA = 2149364920;
                func_801C0134(c, m);
                goto L43;
        L33:
                c.V1 = a.ReadU16(c.S1 + 46);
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
                c.A0 = c.A0 + 8912;
                c.A1 = c.S1;
                c.RA = 2149364976;
                BO0_AnimateEntity(c, m);
                if (c.V0 == 0) {
                    c.RA = 2149364992;
                    Dispatcher.Call(c, m, 2149316708);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    a.WriteU16(c.S1 + 20, (ushort)c.V0);
                }
                c.V0 = a.ReadU16(c.S1 + 20);
                if (c.V0 != 0) {
                    c.V0 = 32768;
                } else {
                    c.V0 = 32768;
                    c.V0 = 4294934528;
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8868;
                a.WriteU32(c.S1 + 8, c.V0);
                c.RA = 2149365040;
                BO0_UnkCollisionFunc2(c, m);
                c.RA = 2149365048;
                Dispatcher.Call(c, m, 2149316596);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
                if (c.V0 == 0) {
                    goto L43;
                }
                c.A0 = 1;
                c.RA = 2149365076;
                Dispatcher.Call(c, m, 2149318996);
                goto L43;
        L34:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 9156;
                c.A1 = c.S1;
                c.RA = 2149365100;
                BO0_AnimateEntity(c, m);
                if (c.V0 == 0) {
                    c.A0 = 10;
                    c.RA = 2149365116;
                    func_801C0134(c, m);
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8868;
                c.RA = 2149365132;
                BO0_UnkCollisionFunc2(c, m);
                c.V0 = a.ReadU32(c.S1 + 8);
                if ((int)c.V0 >= 0) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V1 = c.V0 + 7;
                }
                c.V1 = (uint)((int)c.V1 >> 3);
                c.V1 = c.V0 - c.V1;
                a.WriteU32(c.S1 + 8, c.V1);
                if ((int)c.V1 < 0) {
                    c.V1 = 0 - c.V1;
                }
                c.V0 = 32767;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0) {
                    a.WriteU32(c.S1 + 8, 0);
                }
                c.V1 = a.ReadU32(c.S1 + 80);
                c.V0 = 5;
                if (c.V1 != c.V0) {
                    goto L43;
                }
                c.A0 = 1735;
                c.RA = 2149365220;
                func_801C55AC(c, m);
                c.A0 = 1939;
                c.RA = 2149365228;
                func_801C55AC(c, m);
                c.V1 = a.ReadU16(c.S1 + 20);
                c.V0 = 4294443008;
                if (c.V1 == 0) {
                    a.WriteU32(c.S1 + 8, c.V0);
                    goto L37;
                }
                a.WriteU32(c.S1 + 8, c.V0);
                c.A0 = c.S1;
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 32;
        // These are the shared puff tails. L35 and L38 fill SP+16 = 32 and choose SP+24: -6
        // through L35, 6 through L38. L36 and L39 zero SP+20, store SP+24 and call
        // BO0_EntityGreyPuffSpawner with the A0 to A3 values set by the caller.
        L35:
                c.V0 = 32;
                a.WriteU32(c.SP + 16, c.V0);
                c.V0 = 4294967290;
        L36:
                a.WriteU32(c.SP + 20, 0);
                a.WriteU32(c.SP + 24, c.V0);
                c.RA = 2149365284;
                BO0_EntityGreyPuffSpawner(c, m);
                // Only the L36 path negates +8 after spawning, which is how every branch flips its
                // negative kick positive when +20 is nonzero.
                c.V0 = a.ReadU32(c.S1 + 8);
                c.V0 = 0 - c.V0;
                a.WriteU32(c.S1 + 8, c.V0);
                goto L43;
        L37:
                c.A0 = c.S1;
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 4294967264;
        L38:
                c.V0 = 32;
                a.WriteU32(c.SP + 16, c.V0);
                c.V0 = 6;
        L39:
                a.WriteU32(c.SP + 20, 0);
                a.WriteU32(c.SP + 24, c.V0);
                c.RA = 2149365344;
                BO0_EntityGreyPuffSpawner(c, m);
                goto L43;
        L40:
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 7;
                if (c.V0 == 0) {
                    c.A0 = 1630;
                    c.RA = 2149365384;
                    func_801C55AC(c, m);
                    c.A0 = 2148007936;
                    c.A0 = c.A0 - 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149365400;
                    Dispatcher.Call(c, m, 2149317988);
                    c.S0 = c.V0;
                    if (c.S0 == 0) {
                        c.A0 = 6;
                    } else {
                        // A nonzero S0 is passed with A0 = 6 and A1 = S1 to target 2149312456.
                        // Then S0's +2 and +6 are each moved by (Random_bo0() & 31) - 16, a shift
                        // somewhere from -16 to +15.
                        c.A0 = 6;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149365424;
                        Dispatcher.Call(c, m, 2149312456);
                        c.RA = 2149365432;
                        Random_bo0(c, m);
                        c.V1 = a.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 & 31;
                        c.V1 = c.V1 - 16;
                        c.V1 = c.V1 + c.V0;
                        a.WriteU16(c.S0 + 2, (ushort)c.V1);
                        c.RA = 2149365456;
                        Random_bo0(c, m);
                        c.V1 = a.ReadU16(c.S0 + 6);
                        c.V0 = c.V0 & 31;
                        c.V1 = c.V1 - 16;
                        c.V1 = c.V1 + c.V0;
                        a.WriteU16(c.S0 + 6, (ushort)c.V1);
                    }
                }
                // Animates with the base plus 9180 and counts +130 down. At 0, func_801C55AC runs
                // with 1650, followed by func_801C0134 with A0 = 18.
                c.A0 = 2149056512;
                c.A0 = c.A0 + 9180;
                c.A1 = c.S1;
                c.RA = 2149365492;
                BO0_AnimateEntity(c, m);
                c.V0 = a.ReadU16(c.S1 + 130);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S1 + 130, (ushort)c.V0);
                c.V0 = c.V0 & 65535;
                if (c.V0 != 0) {
                    goto L43;
                }
                c.A0 = 1650;
                c.RA = 2149365528;
                func_801C55AC(c, m);
                c.A0 = 18;
                c.RA = 2149365536;
                func_801C0134(c, m);
                goto L43;
        L41:
                c.RA = 2149365552;
                BO0_OwlKnightDeathAnim(c, m);
                c.V0 = c.V0 & 255;
                if (c.V0 == 0) {
                    c.A0 = c.S1;
                    goto L43;
                }
                c.A0 = c.S1;
                c.V0 = a.ReadU16(c.S1 - 60);
                c.V0 = c.V0 | 64;
                a.WriteU16(c.A0 - 60, (ushort)c.V0);
                c.RA = 2149365584;
                DestroyEntity_bo0(c, m);
                goto L44;
        L42:
                c.A1 = (uint)(short)a.ReadU16(c.S1 + 86);
                c.A0 = 2149253120;
                c.A0 = c.A0 - 26424;
                c.RA = 2149365612;
                SoTN_main.FntPrint(c, m);
                c.V0 = 2148073472;
                c.V0 = a.ReadU16(c.V0 + 29848);
                c.V0 = c.V0 & 128;
                // Each change happens only on the call where the bit turns on. +48 for bit 128 and
                // +46 for bit 32 act as latches: set while the bit is held and zeroed once it is
                // released. So holding a bit over many calls changes +86 only once.
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16(c.S1 + 48);
                    if (c.V0 != 0) {
                        goto L43;
                    }
                    c.V0 = a.ReadU16(c.S1 + 86);
                    c.V1 = a.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 | 1;
                    a.WriteU16(c.S1 + 86, (ushort)c.V0);
                    a.WriteU16(c.S1 + 48, (ushort)c.V1);
                } else {
                    a.WriteU16(c.S1 + 48, (ushort)0);
                }
                c.V0 = 2148073472;
                c.V0 = a.ReadU16(c.V0 + 29848);
                c.V0 = c.V0 & 32;
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16(c.S1 + 46);
                    if (c.V0 == 0) {
                        c.V0 = a.ReadU16(c.S1 + 86);
                        c.V1 = a.ReadU16(c.S1 + 46);
                        c.V0 = c.V0 - 1;
                        c.V1 = c.V1 | 1;
                        a.WriteU16(c.S1 + 86, (ushort)c.V0);
                        a.WriteU16(c.S1 + 46, (ushort)c.V1);
                    }
                } else {
                    a.WriteU16(c.S1 + 46, (ushort)0);
                }
            }
        L43:
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 86);
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 9221);
            c.V1 = 2149056512;
            c.V1 = c.V1 + 9204;
            c.V0 = c.V0 - 7;
            if ((int)c.V0 >= 0) {
                c.V0 = c.V0 << 2;
            } else {
                c.V0 = c.V0 << 2;
                c.V0 = 0;
                c.V0 = c.V0 << 2;
            }
            c.V1 = c.V0 + c.V1;
            // Record bytes 0 and 1 are sign-extended through << 24 >> 24 before being stored as
            // halfwords at +16 and +18, so a byte of 255 is stored as -1. Bytes 2 and 3 are copied
            // unchanged to +70 and +71.
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S1 + 16, (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S1 + 18, (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            a.WriteU8(c.S1 + 70, (byte)c.V0);
            c.V0 = a.ReadU8(c.V1 + 1);
            a.WriteU8(c.S1 + 71, (byte)c.V0);
        L44:
            c.RA = a.ReadU32(c.SP + 44);
            c.S2 = a.ReadU32(c.SP + 40);
            c.S1 = a.ReadU32(c.SP + 36);
            c.S0 = a.ReadU32(c.SP + 32);
            c.SP = c.SP + 48;
            return;
        L45:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1572;
            c.RA = 2149366284;
            BO0_InitializeEntity(c, m);
            c.A0 = 4;
            c.V0 = 2;
            a.WriteU16(c.S2 + 84, (ushort)c.V0);
            a.WriteU16(c.S2 + 86, (ushort)0);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14368);
            c.A1 = 385;
            c.RA = 2149366320;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // A sign-extended result of -1 sets +44 to 6 and ends at L57, leaving +100 and +128
            // untouched.
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.V0 = 6;
                a.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L57;
            }
            // Any other result n is scaled by 52 with shifts and adds: ((n*2 + n)*4 + n)*4 = 52n,
            // so n = 3 gives 156. This is added to 2148007936 + 28652, addressing record n in an
            // array with a 52-byte stride, the same stride the skip loop in L47 walks.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S1 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S2 + 52);
            c.V1 = 8388608;
            // n is stored at +100 for L53 and the record address at +128 for L52. Bit 23 (8388608)
            // is set in the word at +52.
            a.WriteU32(c.S2 + 100, c.A0);
            a.WriteU32(c.S2 + 128, c.S1);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S2 + 52, c.V0);
            c.V0 = 26;
            a.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V0 = 415;
            a.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = 63;
            a.WriteU8(c.S1 + 48, (byte)c.V0);
            a.WriteU8(c.S1 + 24, (byte)c.V0);
            c.V0 = 192;
            a.WriteU8(c.S1 + 25, (byte)c.V0);
            a.WriteU8(c.S1 + 13, (byte)c.V0);
            c.V0 = 255;
            a.WriteU8(c.S1 + 36, (byte)0);
            a.WriteU8(c.S1 + 12, (byte)0);
            a.WriteU8(c.S1 + 49, (byte)c.V0);
            a.WriteU8(c.S1 + 37, (byte)c.V0);
            // The halfword at S2 + 2 is copied into the record's eight halfword slots at +8, +10,
            // +20, +22, +32, +34, +44 and +46, so all four corners start at one value until L52
            // resizes them.
            c.V0 = a.ReadU16(c.S2 + 2);
            c.S0 = 0;
            a.WriteU16(c.S1 + 44, (ushort)c.V0);
            a.WriteU16(c.S1 + 32, (ushort)c.V0);
            a.WriteU16(c.S1 + 20, (ushort)c.V0);
            a.WriteU16(c.S1 + 8, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S2 + 2);
            c.V0 = 192;
            a.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = 51;
            a.WriteU16(c.S1 + 50, (ushort)c.V0);
            a.WriteU16(c.S1 + 46, (ushort)c.V1);
            a.WriteU16(c.S1 + 34, (ushort)c.V1);
            a.WriteU16(c.S1 + 22, (ushort)c.V1);
            a.WriteU16(c.S1 + 10, (ushort)c.V1);
            // The record's leading word is followed as a link. Its target is saved at S2 + 124 and
            // becomes the head of the list used by the setup loops below and by L47.
            c.S1 = a.ReadU32(c.S1);
            c.S3 = 32;
            a.WriteU32(c.S2 + 124, c.S1);
            c.S6 = 0;
            // Three nested loops run 8 × 3 × 8 = 192 inner passes. Each pass fills the current
            // record at S1 and the record its leading word points to, then advances S1 by two
            // links. S2 is reused here as a running value, so it no longer holds the block
            // address; L57 reloads it from the stack.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S2 = 0;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S5 = 0;
                    c.S4 = c.S2;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A0 = c.S1;
                        c.RA = 2149366560;
                        BO0_UnkPolyFunc2(c, m);
                        // V1 is the linked partner record. Its +32 and +34 start at 4096, its +12
                        // at -327680 (4294639616), its +16 at 0 and its +20 at 128. These are the
                        // values L47 later steps and shrinks.
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = 26;
                        a.WriteU16(c.S1 + 26, (ushort)c.V0);
                        c.V0 = 404;
                        a.WriteU16(c.S1 + 14, (ushort)c.V0);
                        c.V0 = 16;
                        a.WriteU8(c.S1 + 48, (byte)c.V0);
                        a.WriteU8(c.S1 + 24, (byte)c.V0);
                        c.V0 = 80;
                        a.WriteU8(c.S1 + 25, (byte)c.V0);
                        a.WriteU8(c.S1 + 13, (byte)c.V0);
                        c.V0 = 96;
                        a.WriteU8(c.S1 + 49, (byte)c.V0);
                        a.WriteU8(c.S1 + 37, (byte)c.V0);
                        c.V0 = 4096;
                        a.WriteU8(c.S1 + 36, (byte)0);
                        a.WriteU8(c.S1 + 12, (byte)0);
                        a.WriteU8(c.S1 + 40, (byte)c.S3);
                        a.WriteU8(c.S1 + 28, (byte)c.S3);
                        a.WriteU8(c.S1 + 16, (byte)c.S3);
                        a.WriteU8(c.S1 + 4, (byte)c.S3);
                        a.WriteU8(c.S1 + 41, (byte)0);
                        a.WriteU8(c.S1 + 29, (byte)0);
                        a.WriteU8(c.S1 + 17, (byte)0);
                        a.WriteU8(c.S1 + 5, (byte)0);
                        a.WriteU8(c.S1 + 42, (byte)0);
                        a.WriteU8(c.S1 + 30, (byte)0);
                        a.WriteU8(c.S1 + 18, (byte)0);
                        a.WriteU8(c.S1 + 6, (byte)0);
                        a.WriteU16(c.V1 + 34, (ushort)c.V0);
                        a.WriteU16(c.V1 + 32, (ushort)c.V0);
                        c.V1 = a.ReadU32(c.S1);
                        // The inner index times 512 (0 to 3584) goes into the partner's +26. S4,
                        // which grows by 1344 per middle pass, goes into its +46, so the 24 middle
                        // passes write 0, 1344 and so on up to 30912.
                        c.V0 = c.S5 << 9;
                        a.WriteU16(c.V1 + 26, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        a.WriteU16(c.V0 + 44, (ushort)0);
                        c.V0 = a.ReadU32(c.S1);
                        a.WriteU16(c.V0 + 46, (ushort)c.S4);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = 4294639616;
                        a.WriteU32(c.V1 + 12, c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        a.WriteU32(c.V0 + 16, 0);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = 128;
                        a.WriteU16(c.V1 + 20, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        a.WriteU16(c.V0 + 10, (ushort)0);
                        c.V0 = 192;
                        a.WriteU16(c.S1 + 38, (ushort)c.V0);
                        c.V0 = 115;
                        a.WriteU16(c.S1 + 50, (ushort)c.V0);
                        // After S1 moves to the partner, bit 1 of the partner's +50 halfword is
                        // cleared by the 65533 mask. S1 then follows one more link, so each pass
                        // consumes two list entries.
                        c.S1 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.S1 + 50);
                        c.S5 = c.S5 + 1;
                        c.V0 = c.V0 & 65533;
                        a.WriteU16(c.S1 + 50, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S5 < 8 ? 1 : 0);
                        c.S1 = a.ReadU32(c.S1);
                    } while (c.V0 != 0);
                    // S6 counts middle passes up to 3, and S0 counts outer passes up to 8. S2
                    // gains 1344 at the end of every middle pass, including the last one of each
                    // outer pass.
                    c.S6 = c.S6 + 1;
                    c.V0 = (uint)((int)c.S6 < 3 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S2 = c.S2 + 1344;
                }
                c.S2 = c.S2 + 1344;
                c.S0 = c.S0 + 1;
                c.V0 = (uint)((int)c.S0 < 8 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S6 = 0;
            }
            // After setup, the function whose address is read from 2147745792 - 14372 is called
            // with A0 = 2002, and L57 releases the 232-byte frame.
            c.S6 = 0;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14372);
            c.A0 = 2002;
            c.RA = 2149366876;
            Dispatcher.Call(c, m, c.V0);
            goto L57;
        L46:
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 134);
            if (c.V0 != 0) {
                c.V1 = 2;
            } else {
                c.V1 = 2;
                c.V0 = a.ReadU16(c.S2 + 136);
                a.WriteU16(c.S2 + 134, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 136, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S2 + 134);
            // Once +136 reaches 8 it is pinned at 7 and +44 advances. The code then falls through
            // into L47.
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 136);
            c.V0 = c.V0 - 1;
            c.V1 = (uint)((int)c.V1 < 8 ? 1 : 0);
            if (c.V1 != 0) {
                a.WriteU16(c.S2 + 134, (ushort)c.V0);
            } else {
                a.WriteU16(c.S2 + 134, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 44);
                c.V1 = 7;
                a.WriteU16(c.S2 + 136, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 44, (ushort)c.V0);
            }
        L47:
            c.A0 = 512;
            c.RA = 2149366968;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 2);
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 6);
            c.S6 = 0;
            a.WriteU32(c.SP + 160, 0);
            c.RA = 2149366988;
            SoTN_main.SetGeomOffset(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 136);
            c.S1 = a.ReadU32(c.S2 + 124);
            c.V0 = c.V0 + 1;
            if ((int)c.V0 <= 0) {
                c.T0 = c.SP + 96;
            } else {
                c.T0 = c.SP + 96;
                c.S3 = c.SP + 112;
                a.WriteU32(c.SP + 168, c.T0);
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Each outer pass advances a 16.16 value in the partner: the signed +20 (high
                    // half) and +22 (low half) are combined, the word at +12 is added, and the sum
                    // is split back. For example, +20 = 100, +22 = 0 and +12 = -327680 give
                    // 6553600 - 327680 = 6225920, so +20 becomes 95 and +22 becomes 0.
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = (uint)(short)a.ReadU16(c.V1 + 20);
                    c.A0 = (uint)(short)a.ReadU16(c.V1 + 22);
                    c.A1 = a.ReadU32(c.V1 + 12);
                    c.V0 = c.V0 << 16;
                    c.S4 = c.A0 + c.V0;
                    c.S4 = c.S4 + c.A1;
                    a.WriteU16(c.V1 + 22, (ushort)c.S4);
                    c.V0 = a.ReadU32(c.S1);
                    c.V1 = (uint)((int)c.S4 >> 16);
                    a.WriteU16(c.V0 + 20, (ushort)c.V1);
                    c.A1 = a.ReadU32(c.S1);
                    c.A0 = a.ReadU32(c.A1 + 12);
                    // A step in +12 below -16384 is then raised by 14336, so -327680 becomes
                    // -313344. The step's magnitude shrinks on each pass until it is no longer
                    // below -16384.
                    c.V0 = (uint)((int)c.A0 < -16384 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.S4 = c.V1;
                    } else {
                        c.S4 = c.V1;
                        c.V0 = c.A0 + 14336;
                        a.WriteU32(c.A1 + 12, c.V0);
                    }
                    // When the new +20 is below 8, the pass adds one to SP+160 and adds 4 to +132.
                    // It then writes 8 into +50 of 48 consecutive 52-byte records starting at S1,
                    // leaving S1 48 × 52 = 2496 bytes further on.
                    c.V0 = a.ReadU32(c.S1);
                    c.V0 = (uint)(short)a.ReadU16(c.V0 + 20);
                    c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V1 = 8;
                    } else {
                        c.V1 = 8;
                        c.T0 = a.ReadU32(c.SP + 160);
                        c.T0 = c.T0 + 1;
                        a.WriteU32(c.SP + 160, c.T0);
                        c.V0 = a.ReadU16(c.S2 + 132);
                        c.S0 = 47;
                        c.V0 = c.V0 + 4;
                        a.WriteU16(c.S2 + 132, (ushort)c.V0);
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            a.WriteU16(c.S1 + 50, (ushort)c.V1);
                            c.S0 = c.S0 - 1;
                            if ((int)c.S0 < 0) {
                                break;
                            }
                            c.S1 = c.S1 + 52;
                        }
                        c.S1 = c.S1 + 52;
                        goto L48;
                    }
                    // Otherwise 24 inner passes project geometry. A rotation is built from the
                    // partner's +44, +46 and +26 and translated by (0, 0, 512), and the point (S4,
                    // 0, 0) is projected with RotTransPers into SP+80.
                    c.S5 = 0;
                    c.FP = c.SP + 152;
                    c.S7 = c.SP + 156;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V0 + 44);
                        a.WriteU16(c.SP + 88, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V0 + 46);
                        a.WriteU16(c.SP + 90, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        c.A0 = c.SP + 88;
                        c.V0 = a.ReadU16(c.V0 + 26);
                        c.A1 = c.S3;
                        a.WriteU16(c.SP + 92, (ushort)c.V0);
                        c.RA = 2149367260;
                        SoTN_main.RotMatrix(c, m);
                        c.A0 = c.S3;
                        c.A1 = a.ReadU32(c.SP + 168);
                        c.V0 = 512;
                        a.WriteU32(c.SP + 96, 0);
                        a.WriteU32(c.SP + 100, 0);
                        a.WriteU32(c.SP + 104, c.V0);
                        c.RA = 2149367288;
                        SoTN_main.TransMatrix(c, m);
                        c.A0 = c.S3;
                        c.RA = 2149367296;
                        SoTN_main.SetRotMatrix(c, m);
                        c.A0 = c.S3;
                        c.RA = 2149367304;
                        SoTN_main.SetTransMatrix(c, m);
                        c.A0 = c.SP + 144;
                        c.A1 = c.SP + 80;
                        c.A2 = c.FP;
                        c.A3 = c.S7;
                        a.WriteU16(c.SP + 144, (ushort)c.S4);
                        a.WriteU16(c.SP + 146, (ushort)0);
                        a.WriteU16(c.SP + 148, (ushort)0);
                        c.RA = 2149367336;
                        SoTN_main.RotTransPers(c, m);
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 9472;
                        c.A1 = c.S3;
                        c.S0 = c.V0;
                        c.RA = 2149367356;
                        SoTN_main.RotMatrix(c, m);
                        c.A0 = c.S3;
                        // The value returned by RotTransPers is sign-extended from 16 bits and
                        // multiplied by 4 through << 16 >> 14. It becomes the third translation
                        // component of the second matrix.
                        c.S0 = c.S0 << 16;
                        c.V0 = (uint)(short)a.ReadU16(c.SP + 80);
                        // The second matrix uses the rotation from the base plus 9472, a
                        // translation of the projected point minus the block's +2 and +6, and a
                        // scale of partner +32, partner +34 and 4096.
                        c.V1 = (uint)(short)a.ReadU16(c.S2 + 2);
                        c.A1 = a.ReadU32(c.SP + 168);
                        c.V0 = c.V0 - c.V1;
                        a.WriteU32(c.SP + 96, c.V0);
                        c.V0 = (uint)(short)a.ReadU16(c.SP + 82);
                        c.V1 = (uint)(short)a.ReadU16(c.S2 + 6);
                        c.S0 = (uint)((int)c.S0 >> 14);
                        a.WriteU32(c.SP + 104, c.S0);
                        c.V0 = c.V0 - c.V1;
                        a.WriteU32(c.SP + 100, c.V0);
                        c.RA = 2149367412;
                        SoTN_main.TransMatrix(c, m);
                        c.V0 = a.ReadU32(c.S1);
                        c.V0 = (uint)(short)a.ReadU16(c.V0 + 32);
                        c.A0 = c.S3;
                        a.WriteU32(c.SP + 96, c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        c.A1 = a.ReadU32(c.SP + 168);
                        c.V1 = (uint)(short)a.ReadU16(c.V0 + 34);
                        c.V0 = 4096;
                        a.WriteU32(c.SP + 104, c.V0);
                        a.WriteU32(c.SP + 100, c.V1);
                        c.RA = 2149367460;
                        SoTN_main.ScaleMatrix(c, m);
                        c.A0 = c.S3;
                        c.RA = 2149367468;
                        SoTN_main.SetRotMatrix(c, m);
                        c.A0 = c.S3;
                        c.RA = 2149367476;
                        SoTN_main.SetTransMatrix(c, m);
                        // RotTransPers4 maps the four vectors at the base plus 9396, 9404, 9412
                        // and 9420 into S1 + 8, +20, +32 and +44. SP+152 and SP+156 receive the
                        // extra outputs, and SP+152 is overwritten again below.
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 9396;
                        c.A1 = 2149056512;
                        c.A1 = c.A1 + 9404;
                        c.A2 = 2149056512;
                        c.A2 = c.A2 + 9412;
                        c.A3 = 2149056512;
                        c.A3 = c.A3 + 9420;
                        c.V0 = c.S1 + 8;
                        a.WriteU32(c.SP + 16, c.V0);
                        c.V0 = c.S1 + 20;
                        a.WriteU32(c.SP + 20, c.V0);
                        c.V0 = c.S1 + 32;
                        a.WriteU32(c.SP + 24, c.V0);
                        c.V0 = c.S1 + 44;
                        a.WriteU32(c.SP + 28, c.V0);
                        a.WriteU32(c.SP + 32, c.FP);
                        a.WriteU32(c.SP + 36, c.S7);
                        c.RA = 2149367552;
                        SoTN_main.RotTransPers4(c, m);
                        // After projection, the partner's +32 and +34 both become the old +34
                        // minus 16, +26 grows by 8, +44 by 16 and +46 by 32. So the values fed to
                        // ScaleMatrix and RotMatrix change on each call. S1 then moves two links.
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V1 + 34);
                        c.V0 = c.V0 - 16;
                        a.WriteU16(c.V1 + 34, (ushort)c.V0);
                        a.WriteU16(c.V1 + 32, (ushort)c.V0);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V1 + 26);
                        c.V0 = c.V0 + 8;
                        a.WriteU16(c.V1 + 26, (ushort)c.V0);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V1 + 44);
                        c.V0 = c.V0 + 16;
                        a.WriteU16(c.V1 + 44, (ushort)c.V0);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V1 + 46);
                        c.S5 = c.S5 + 1;
                        c.V0 = c.V0 + 32;
                        a.WriteU16(c.V1 + 46, (ushort)c.V0);
                        c.S1 = a.ReadU32(c.S1);
                        c.V0 = (uint)((int)c.S5 < 24 ? 1 : 0);
                        c.S1 = a.ReadU32(c.S1);
                    } while (c.V0 != 0);
                L48:
                    c.V0 = (uint)(short)a.ReadU16(c.S2 + 136);
                    c.S6 = c.S6 + 1;
                    c.V0 = c.V0 + 1;
                    c.V0 = (uint)((int)c.S6 < (int)c.V0 ? 1 : 0);
                } while (c.V0 != 0);
            }
            // If exactly 8 outer passes saw the partner's +20 fall below 8, +44 advances. The
            // signed +132 then becomes the half-size stored at SP+152, capped by L52 at 224 when
            // it is 257 or more.
            c.T0 = a.ReadU32(c.SP + 160);
            c.V0 = 8;
            if (c.T0 == c.V0) {
                c.V0 = a.ReadU16(c.S2 + 44);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 44, (ushort)c.V0);
            }
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 132);
            c.S1 = a.ReadU32(c.S2 + 128);
            c.S4 = (uint)(short)a.ReadU16(c.S2 + 2);
            a.WriteU32(c.SP + 152, c.V0);
            c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
            goto L52;
        L49:
            c.RA = 2149367760;
            func_801BF8A8(c, m);
            c.A2 = c.SP + 40;
            c.A3 = 0;
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 2);
            c.V0 = a.ReadU32(c.S2 + 12);
            c.A1 = a.ReadU16(c.S2 + 6);
            c.V0 = c.V0 + 8192;
            c.A1 = c.A1 + 4;
            c.A1 = c.A1 << 16;
            a.WriteU32(c.S2 + 12, c.V0);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14404);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149367816;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 40);
            c.V0 = c.V0 & 1;
            // If bit 0 of the word at SP+40 is set, +12 is zeroed, +6 is moved by the halfword at
            // SP+64, and +132 drops by one. When the low 16 bits of +132 reach 0, +44 becomes 5
            // and the update ends.
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S2 + 6);
                a.WriteU32(c.S2 + 12, 0);
                c.A0 = a.ReadU16(c.SP + 64);
                c.V1 = a.ReadU16(c.S2 + 132);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 - 1;
                a.WriteU16(c.S2 + 132, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                if (c.V1 != 0) {
                    a.WriteU16(c.S2 + 6, (ushort)c.V0);
                } else {
                    a.WriteU16(c.S2 + 6, (ushort)c.V0);
                    c.V0 = 5;
                    a.WriteU16(c.S2 + 44, (ushort)c.V0);
                    goto L57;
                }
            }
        L50:
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 132);
            if ((int)c.V0 <= 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 32;
                a.WriteU16(c.S2 + 132, (ushort)c.V0);
                goto L51;
            }
            c.V0 = 16;
            a.WriteU16(c.S2 + 132, (ushort)c.V0);
            c.V0 = 5;
            a.WriteU16(c.S2 + 44, (ushort)c.V0);
        L51:
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 132);
            c.S1 = a.ReadU32(c.S2 + 128);
            c.S4 = (uint)(short)a.ReadU16(c.S2 + 2);
            a.WriteU32(c.SP + 152, c.V0);
            c.V0 = (uint)((int)c.V0 < 225 ? 1 : 0);
        L52:
            if (c.V0 != 0) {
                c.V0 = 224;
            } else {
                c.V0 = 224;
                a.WriteU32(c.SP + 152, c.V0);
            }
            c.V0 = a.ReadU16(c.SP + 152);
            c.V1 = c.S4 - c.V0;
            c.A0 = c.V0 + c.S4;
            a.WriteU16(c.S1 + 32, (ushort)c.V1);
            a.WriteU16(c.S1 + 8, (ushort)c.V1);
            a.WriteU16(c.S1 + 44, (ushort)c.A0);
            a.WriteU16(c.S1 + 20, (ushort)c.A0);
            c.S4 = (uint)(short)a.ReadU16(c.S2 + 6);
            c.V1 = c.S4 - c.V0;
            c.V0 = c.V0 + c.S4;
            a.WriteU16(c.S1 + 22, (ushort)c.V1);
            a.WriteU16(c.S1 + 10, (ushort)c.V1);
            a.WriteU16(c.S1 + 46, (ushort)c.V0);
            a.WriteU16(c.S1 + 34, (ushort)c.V0);
            goto L57;
        L53:
            c.A0 = a.ReadU32(c.S2 + 100);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14412);
            c.RA = 2149368056;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = a.ReadU16(c.S2 + 44);
            c.V0 = a.ReadU16(c.S2 + 6);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 - 4;
            a.WriteU16(c.S2 + 6, (ushort)c.V0);
            a.WriteU16(c.S2 + 44, (ushort)c.V1);
        L54:
            c.V1 = a.ReadU16(c.S2 + 48);
            c.V0 = (uint)(c.V1 < 17 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.V1 << 1;
            } else {
                c.V0 = c.V1 << 1;
                c.V0 = 2147745792;
                // When +48 is 17 or more, the global word at 2147745792 - 13920 decides. If it is
                // nonzero, +48 becomes 23 with bit 15 set, +38 = 3 and the 3860 value goes to +40.
                // If it is zero, +38 = 11, the 8640 value goes to +40 and +48 takes the table
                // entry at the old +48. Both paths clear +80 and +82 and set +109 = 16 and +44 =
                // 0.
                c.V0 = a.ReadU32(c.V0 - 13920);
                if (c.V0 == 0) {
                    c.V1 = 23;
                } else {
                    c.V1 = 23;
                    a.WriteU16(c.S2 + 48, (ushort)c.V1);
                    a.WriteU16(c.S2 + 48, (ushort)c.V1);
                    c.V1 = a.ReadU16(c.S2 + 48);
                    c.V0 = 3;
                    a.WriteU16(c.S2 + 38, (ushort)c.V0);
                    c.V0 = 2149318656;
                    c.V0 = c.V0 + 3860;
                    a.WriteU32(c.S2 + 40, c.V0);
                    c.V0 = 16;
                    a.WriteU16(c.S2 + 82, (ushort)0);
                    a.WriteU16(c.S2 + 80, (ushort)0);
                    goto L56;
                }
                c.V0 = 11;
                a.WriteU16(c.S2 + 38, (ushort)c.V0);
                c.V0 = 2149318656;
                c.V0 = c.V0 + 8640;
                a.WriteU32(c.S2 + 40, c.V0);
                c.V0 = a.ReadU16(c.S2 + 48);
                c.V1 = 16;
                a.WriteU16(c.S2 + 82, (ushort)0);
                a.WriteU16(c.S2 + 80, (ushort)0);
                a.WriteU8(c.S2 + 109, (byte)c.V1);
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 9428);
                a.WriteU16(c.S2 + 44, (ushort)0);
                a.WriteU16(c.S2 + 48, (ushort)c.V0);
                goto L57;
            }
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 9428);
            c.V1 = c.V0 & 4095;
            a.WriteU16(c.S2 + 48, (ushort)c.V0);
            c.V0 = (uint)((int)c.V1 < 128 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 3;
            } else {
                c.V0 = 3;
                a.WriteU16(c.S2 + 38, (ushort)c.V0);
                c.V0 = 2149318656;
                c.V0 = c.V0 + 3860;
                a.WriteU32(c.S2 + 40, c.V0);
                a.WriteU16(c.S2 + 82, (ushort)0);
                a.WriteU16(c.S2 + 80, (ushort)0);
                goto L55;
            }
            c.V1 = c.V1 - 128;
            c.V0 = 10;
            a.WriteU16(c.S2 + 38, (ushort)c.V0);
            c.V0 = 2149318656;
            c.V0 = c.V0 + 6440;
            a.WriteU32(c.S2 + 40, c.V0);
        L55:
            a.WriteU16(c.S2 + 48, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S2 + 48);
            c.V0 = 16;
        L56:
            a.WriteU8(c.S2 + 109, (byte)c.V0);
            a.WriteU16(c.S2 + 44, (ushort)0);
            c.V1 = c.V1 | 32768;
            a.WriteU16(c.S2 + 48, (ushort)c.V1);
        L57:
            c.RA = a.ReadU32(c.SP + 228);
            c.FP = a.ReadU32(c.SP + 224);
            c.S7 = a.ReadU32(c.SP + 220);
            c.S6 = a.ReadU32(c.SP + 216);
            c.S5 = a.ReadU32(c.SP + 212);
            c.S4 = a.ReadU32(c.SP + 208);
            c.S3 = a.ReadU32(c.SP + 204);
            c.S2 = a.ReadU32(c.SP + 200);
            c.S1 = a.ReadU32(c.SP + 196);
            c.S0 = a.ReadU32(c.SP + 192);
            c.SP = c.SP + 232;
        }
    }
}
