/*
 * Runs one update of an entity record whose address arrives in A0. The update is a state machine:
 * the halfword at +44 is the step, the low 15 bits of +48 are the kind, and the halfword at +46 is
 * a substep. The step indexes a table of code addresses, and each address is matched to one of the
 * labelled handlers below. Most handlers work from a probe routine reached through a global
 * pointer, which fills a buffer at SP+16, and from countdown bytes in the entity. One group of
 * handlers owns a 52-byte record in a shared array and keeps its index at +100. Another group
 * claims one slot in a 32-entry halfword table.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Loader;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno0
    {
        /// <summary>
        /// Takes the CPU register file and memory, and reads the entity pointer from A0. No value
        /// is returned through a C# result. All effects are writes to the entity, to globals and to
        /// the register fields of c.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BC15C_rno0(CpuContext c, IMemory m)
        {
            // The byte, halfword and word accessors used below belong to PSMemory. If m is any
            // other IMemory implementation, the cast throws an InvalidCastException.
            PSMemory a = (PSMemory)m;
            // Reserves 88 bytes of stack. S0, S1 and RA are saved at offsets 72, 76 and 80, and
            // L_801BC570 reads them back. The area from SP+16 is the out-buffer that the probe
            // calls fill.
            c.SP = c.SP - 88u;
            a.WriteU32(c.SP + 72u, c.S0);
            // S0 keeps the entity pointer for the rest of the method, so every field offset below
            // is relative to it. The original A0 is free to be reused as a call argument.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 80u, c.RA);
            a.WriteU32(c.SP + 76u, c.S1);
            // V0 holds the kind halfword from +48 and V1 the step from +44. Both are read before
            // anything else changes them.
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V1 = a.ReadU16(c.S0 + 44u);
            // Both arms derive S1 the same way. The pre-handler call runs only when the step is
            // not zero.
            if (c.V1 == 0u)
            {
                // Masking with 32767 drops bit 15 of the kind, which is tested separately later.
                // For example, 0x8005 gives kind 5.
                c.S1 = c.V0 & 32767u;
            }
            else
            {
                c.S1 = c.V0 & 32767u;
                // Scales the kind by 4 to index a table of words at a fixed base plus 6192. The
                // word found there goes in A0 and the entity in A1, and both are passed to the
                // routine at the fixed code address given to Dispatcher.Call.
                c.V0 = c.S1 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = a.ReadU32(c.At + 6192u);
                c.A1 = c.S0;
                c.RA = 2149302684u;
                Dispatcher.Call(c, m, 2149296236u);
            }
            // Subtracting 2 and then comparing unsigned with 3 accepts only steps 2, 3 and 4. For
            // step 1, the subtraction wraps to 0xFFFFFFFF, which fails the test.
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 - 2u;
            c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
            if (c.V0 != 0u)
            {
                // When the byte at +72 is nonzero during steps 2 to 4, the step is forced to 5
                // before the dispatch below reads it. Both arms load 5, but only the nonzero arm
                // stores it.
                c.V0 = a.ReadU8(c.S0 + 72u);
                if (c.V0 == 0u)
                {
                    c.V0 = 5u;
                }
                else
                {
                    c.V0 = 5u;
                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
            }
            // The halfword at +22 is cleared on every frame. It becomes 33119 only when the byte
            // at +109 is at least 24, bit value 2 of a global word is clear, and the full +48
            // halfword (bit 15 included) is not 1. For example, +109 = 30, flag clear and +48 = 5
            // gives 33119.
            c.V0 = a.ReadU8(c.S0 + 109u);
            c.V0 = (uint)(c.V0 < 24u ? 1 : 0);
            if (c.V0 != 0u)
            {
                a.WriteU16(c.S0 + 22u, (ushort)0);
            }
            else
            {
                a.WriteU16(c.S0 + 22u, (ushort)0);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14140u);
                c.V0 = c.V0 & 2u;
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.V1 = a.ReadU16(c.S0 + 48u);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 33119u;
                    }
                    else
                    {
                        c.V0 = 33119u;
                        a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    }
                }
            }
            // Only steps 0 to 7 are dispatched. Any larger step skips every handler and goes
            // straight to the exit at L_801BC570.
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // Reads the handler word for this step from a fixed base plus 23400 plus step
                // times 4. For example, step 3 reads offset 23412.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 23400u);
                uint switchVar1 = c.V0;
                // A comparison tree maps the table word to one of 14 local labels. The nesting
                // only narrows the range before the equality tests.
                if (switchVar1 <= 2149303612u) {
                    if (switchVar1 <= 2149303152u) {
                        if (switchVar1 == 2149302836u) { goto L_801BC2A0_rno0; }
                        if (switchVar1 == 2149302984u) { goto L_801BC3E8_rno0; }
                        if (switchVar1 == 2149303152u) { goto L_801BC488_rno0; }
                    } else {
                        if (switchVar1 == 2149303460u) { goto L_801BC8B0_rno0; }
                        if (switchVar1 == 2149303556u) { goto L_801BC91C_rno0; }
                        if (switchVar1 == 2149303612u) { goto L_801BC970_rno0; }
                    }
                }
                else if (switchVar1 <= 2149305416u) {
                    if (switchVar1 == 2149303780u) { goto L_801BCA50_rno0; }
                    if (switchVar1 == 2149305328u) { goto L_801BD900_rno0; }
                    if (switchVar1 == 2149305416u) { goto L_801BD8C0_rno0; }
                }
                else if (switchVar1 <= 2149306196u) {
                    if (switchVar1 == 2149305968u) { goto L_801BDDA8_rno0; }
                    if (switchVar1 == 2149306196u) { goto L_801BDFD8_rno0; }
                }
                else {
                    if (switchVar1 == 2149306304u) { goto L_801BE100_rno0; }
                    if (switchVar1 == 2149306416u) { goto L_801BE13C_rno0; }
                }
                // A table word that matches none of the listed targets is handed to
                // Dispatcher.Call as a code address. The method returns as soon as that call
                // finishes.
                Dispatcher.Call(c, m, c.V0);
                return;
                // Step handler that calls RNO0_InitializeEntity with a fixed table address. It
                // then stores a global halfword minus 20 into +36 and clears the byte at +24.
                L_801BC2A0_rno0:;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2628u;
                c.RA = 2149302852u;
                RNO0_InitializeEntity(c, m);
                c.V0 = 2148073472u;
                c.V0 = a.ReadU16(c.V0 + 29704u);
                a.WriteU8(c.S0 + 24u, (byte)0);
                c.V0 = c.V0 - 20u;
                a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                // Kinds of 24 or more are reset to 0, both in S1 and in +48. Every later kind test
                // then sees kind 0.
                c.V0 = (uint)(c.S1 < 24u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.S1 - 14u;
                }
                else
                {
                    c.V0 = c.S1 - 14u;
                    a.WriteU16(c.S0 + 48u, (ushort)0);
                    c.S1 = 0u;
                    c.V0 = c.S1 - 14u;
                }
                // V0 is kind minus 14, and the unsigned test below is true only for kinds 14 to
                // 22. A kind below 14 wraps to a large value and fails.
                c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A0 = c.S1 & 65535u;
                }
                else
                {
                    c.A0 = c.S1 & 65535u;
                    // For kinds 14 to 22, a global word is doubled to index a halfword table at a
                    // fixed base plus 6092. If that entry equals the kind, the kind is replaced by
                    // 1 in S1 and in +48.
                    c.V0 = 2148073472u;
                    c.V0 = a.ReadU32(c.V0 + 31740u);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU16(c.At + 6092u);
                    if (c.S1 != c.V0)
                    {
                        c.S1 = 1u;
                    }
                    else
                    {
                        c.S1 = 1u;
                        a.WriteU16(c.S0 + 48u, (ushort)c.S1);
                        c.A0 = c.S1 & 65535u;
                    }
                }
                // Kinds 0 and 2 store 4 into the byte at +70. Every other kind leaves +70
                // unchanged. In both cases the handler leaves through the common exit.
                if (c.A0 == 0u)
                {
                    c.V0 = 2u;
                }
                else
                {
                    c.V0 = 2u;
                    if (c.A0 != c.V0)
                    {
                        goto L_801BC570_rno0;
                    }
                }
                c.V0 = 4u;
                a.WriteU8(c.S0 + 70u, (byte)c.V0);
                goto L_801BC570_rno0;
                // Step handler that calls the probe pointer stored at a global word. It passes x
                // from +2 and y from +6, both sign-extended, with A2 pointing to the SP+16 buffer
                // and A3 set to 0.
                L_801BC3E8_rno0:;
                c.A2 = c.SP + 16u;
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A3 = 0u;
                c.RA = 2149303016u;
                Dispatcher.Call(c, m, c.V0);
                // If any of the low three bits of the first result word are set, the entity is
                // destroyed. Otherwise the step advances.
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 7u;
                if (c.V0 != 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 2149303044u;
                    DestroyEntity_rno0(c, m);
                }
                else
                {
                    c.V0 = a.ReadU16(c.S0 + 44u);
                    // A nonzero halfword at +148 is treated as a 1-based bit number and sets one
                    // bit in a global byte array. The byte index is (n-1)>>3 and the bit is
                    // (n-1)&7. For example, n = 10 gives 9, which is byte 1, bit 1.
                    c.V1 = (uint)(short)a.ReadU16(c.S0 + 148u);
                    c.V0 = c.V0 + 1u;
                    c.A2 = c.V1;
                    if (c.V1 == 0u)
                    {
                        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    }
                    else
                    {
                        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        c.A0 = c.A2 - 1u;
                        c.A1 = c.A0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 19);
                        c.A0 = c.A0 & 7u;
                        c.V0 = 1u;
                        c.At = 2147745792u;
                        c.At = c.At + c.A1;
                        c.V1 = a.ReadU8(c.At - 16484u);
                        c.V0 = c.V0 << ((int)c.A0 & 31);
                        c.V1 = c.V1 | c.V0;
                        c.At = 2147745792u;
                        c.At = c.At + c.A1;
                        a.WriteU8(c.At - 16484u, (byte)c.V1);
                    }
                }
                // This check runs after both arms above, including after DestroyEntity_rno0. Only
                // kind 0 gets 4294901760 written to the word at +132 and 2048 to the halfword at
                // +136.
                if (c.S1 != 0u)
                {
                    c.V0 = 4294901760u;
                    goto L_801BC570_rno0;
                }
                c.V0 = 4294901760u;
                a.WriteU32(c.S0 + 132u, c.V0);
                c.V0 = 2048u;
                a.WriteU16(c.S0 + 136u, (ushort)c.V0);
                goto L_801BC570_rno0;
                L_801BC488_rno0:;
                // A negative word at +12 triggers an extra probe at y-7. If that probe's result
                // has bits of mask 5 set, +12 is cleared. A zero or positive +12 skips this probe.
                c.V0 = a.ReadU32(c.S0 + 12u);
                if ((int)c.V0 >= 0)
                {
                    c.A2 = c.SP + 16u;
                }
                else
                {
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                    c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14404u);
                    c.A1 = c.A1 - 7u;
                    c.RA = 2149303200u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 5u;
                    if (c.V0 != 0u)
                    {
                        a.WriteU32(c.S0 + 12u, 0u);
                    }
                }
                // func_801BAAF0 runs between the two probes. A second probe is then made at y+7,
                // and both branches below examine its result.
                c.RA = 2149303232u;
                func_801BAAF0(c, m);
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 + 7u;
                c.RA = 2149303268u;
                Dispatcher.Call(c, m, c.V0);
                // For a nonzero kind, a hit with a positive +12 counts as a landing. The landing
                // zeroes the words at +8 and +12, sets the countdown byte at +128 to 240, adds the
                // halfword at SP+40 to y, and advances the step.
                if (c.S1 != 0u)
                {
                    c.V0 = a.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 5u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = a.ReadU32(c.S0 + 12u);
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = 240u;
                        }
                        else
                        {
                            c.V0 = 240u;
                            a.WriteU32(c.S0 + 8u, 0u);
                            a.WriteU32(c.S0 + 12u, 0u);
                            // SP+40 lies 24 bytes into the probe buffer at SP+16. The probe call
                            // is what fills this halfword.
                            c.A0 = a.ReadU16(c.SP + 40u);
                            c.V1 = a.ReadU16(c.S0 + 44u);
                            a.WriteU8(c.S0 + 128u, (byte)c.V0);
                            c.V0 = a.ReadU16(c.S0 + 6u);
                            c.V1 = c.V1 + 1u;
                            c.V0 = c.V0 + c.A0;
                            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                            goto L_801BC458_rno0;
                        }
                    }
                    // This call is reached when there is no landing, and a landing skips it.
                    // CheckFieldCollision is then called with a fixed table address and 2 on
                    // either path.
                    c.RA = 2149303364u;
                    Dispatcher.Call(c, m, 2149296928u);
                    L_801BC458_rno0:;
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 6288u;
                    c.A1 = 2u;
                    c.RA = 2149303380u;
                    RNO0_CheckFieldCollision(c, m);
                    goto L_801BC570_rno0;
                }
                // For kind 0, +12 is not checked. Any hit with bits of mask 5 set lands the entity
                // with a countdown of 96. A miss calls RNO0_PrizeDropFall instead.
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0u)
                {
                    c.V0 = 96u;
                }
                else
                {
                    c.V0 = 96u;
                    c.A0 = a.ReadU16(c.SP + 40u);
                    c.V1 = a.ReadU16(c.S0 + 44u);
                    a.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    c.V1 = c.V1 + 1u;
                    c.V0 = c.V0 + c.A0;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    goto L_801BC570_rno0;
                }
                c.RA = 2149303452u;
                RNO0_PrizeDropFall(c, m);
                goto L_801BC570_rno0;
                // Step handler that calls RNO0_PrizeDropFall2 with the 16-bit kind. Countdown +128
                // is not touched while bit 15 of +48 is set.
                L_801BC8B0_rno0:;
                c.S1 = c.S1 & 65535u;
                c.A0 = c.S1;
                c.RA = 2149303472u;
                RNO0_PrizeDropFall2(c, m);
                c.V0 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 & 32768u;
                if (c.V0 != 0u)
                {
                    goto L_801BC570_rno0;
                }
                // Counts +128 down as a byte. When it reaches 0, it reloads with 80 for a nonzero
                // kind or 64 for kind 0, and the step advances.
                c.V0 = a.ReadU8(c.S0 + 128u);
                c.V0 = c.V0 - 1u;
                a.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = c.V0 & 255u;
                if (c.V0 != 0u)
                {
                    goto L_801BC570_rno0;
                }
                if (c.S1 != 0u)
                {
                    c.V0 = 80u;
                }
                else
                {
                    c.V0 = 80u;
                    c.V0 = 64u;
                }
                a.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L_801BC570_rno0;
                // Step handler with the same fall call. Adding 255 decrements the byte at +128
                // modulo 256, and reaching 0 destroys the entity.
                L_801BC91C_rno0:;
                c.A0 = c.S1;
                c.RA = 2149303564u;
                RNO0_PrizeDropFall2(c, m);
                c.V0 = a.ReadU8(c.S0 + 128u);
                c.V1 = c.V0 + 255u;
                c.V0 = c.V1;
                a.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = c.V0 & 255u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 & 2u;
                    goto L_801BCA40_rno0;
                }
                // V1 keeps the unmasked sum, and its bit 1 equals bit 1 of the new count. So +86
                // is cleared whenever the count has bit value 2 set. For example, counts 2, 3, 6
                // and 7 clear it, while 4 and 5 do not.
                c.V0 = c.V1 & 2u;
                if (c.V0 == 0u)
                {
                    goto L_801BC570_rno0;
                }
                a.WriteU16(c.S0 + 86u, (ushort)0);
                goto L_801BC570_rno0;
                // Step handler that picks a handler by kind range. Kinds 0–1 go to CollectHeart,
                // 2–11 to CollectGold, 12 to CollectHeartVessel, 13 to func_801BC134, 14–22 to
                // CollectSubweapon, and 23 to CollectLifeVessel. Kinds above 23 fall through to
                // DestroyEntity_rno0.
                L_801BC970_rno0:;
                c.A0 = c.S1 & 65535u;
                c.V0 = (uint)(c.A0 < 2u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(c.A0 < 12u ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(c.A0 < 12u ? 1 : 0);
                    c.RA = 2149303636u;
                    RNO0_CollectHeart(c, m);
                    goto L_801BC570_rno0;
                }
                if (c.V0 == 0u)
                {
                    c.V0 = 12u;
                }
                else
                {
                    c.V0 = 12u;
                    c.RA = 2149303660u;
                    RNO0_CollectGold(c, m);
                    goto L_801BC570_rno0;
                }
                if (c.A0 != c.V0)
                {
                    c.V0 = (uint)(c.A0 < 14u ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(c.A0 < 14u ? 1 : 0);
                    c.RA = 2149303684u;
                    RNO0_CollectHeartVessel(c, m);
                    goto L_801BC570_rno0;
                }
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(c.A0 < 23u ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(c.A0 < 23u ? 1 : 0);
                    c.RA = 2149303708u;
                    func_801BC134(c, m);
                    goto L_801BC570_rno0;
                }
                if (c.V0 == 0u)
                {
                    c.V0 = 23u;
                }
                else
                {
                    c.V0 = 23u;
                    c.RA = 2149303732u;
                    RNO0_CollectSubweapon(c, m);
                    goto L_801BC570_rno0;
                }
                if (c.A0 == c.V0)
                {
                    c.RA = 2149303756u;
                    RNO0_CollectLifeVessel(c, m);
                    goto L_801BC570_rno0;
                }
                // Shared destroy point. The countdown at L_801BC91C reaches it when the count hits
                // 0, and the kind switch reaches it for kinds above 23.
                L_801BCA40_rno0:;
                c.A0 = c.S0;
                c.RA = 2149303772u;
                DestroyEntity_rno0(c, m);
                goto L_801BC570_rno0;
                // Step handler that branches on the substep at +46. Substep 1 skips this block and
                // continues after it. Substep 0 jumps to L_801BCAE0, substep 2 to L_801BD390, and
                // any other value, negative ones included, exits.
                L_801BCA50_rno0:;
                c.V1 = a.ReadU16(c.S0 + 46u);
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
                        if (c.V1 == 0u)
                        {
                            c.V0 = c.S1 - 14u;
                            goto L_801BCAE0_rno0;
                        }
                        c.V0 = c.S1 - 14u;
                        goto L_801BC570_rno0;
                    }
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto L_801BC570_rno0;
                    }
                    goto L_801BD390_rno0;
                    L_801BCAE0_rno0:;
                    // Repeats the kind 14–22 table match done in the init step, replacing a
                    // matching kind with 1. The halfword at +86 is cleared on both paths.
                    c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        a.WriteU16(c.S0 + 86u, (ushort)0);
                    }
                    else
                    {
                        a.WriteU16(c.S0 + 86u, (ushort)0);
                        c.V0 = 2148073472u;
                        c.V0 = a.ReadU32(c.V0 + 31740u);
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU16(c.At + 6092u);
                        if (c.S1 != c.V0)
                        {
                            c.A0 = 4u;
                            goto L_801BCB00_rno0;
                        }
                        c.A0 = 4u;
                        c.S1 = 1u;
                        a.WriteU16(c.S0 + 48u, (ushort)c.S1);
                    }
                    c.A0 = 4u;
                    L_801BCB00_rno0:;
                    // Calls the global pointer with A0 = 4 and A1 = 1. The low 16 bits of the
                    // result are sign-extended. A result of -1 exits with no change, and any other
                    // value is used as a record index.
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14408u);
                    c.A1 = 1u;
                    c.RA = 2149303924u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = uint.MaxValue;
                    if (c.A0 == c.V0)
                    {
                        c.V0 = c.A0 << 1;
                        goto L_801BC570_rno0;
                    }
                    // The shifts and adds compute index times 52: ((i*3)*4 + i)*4. For example, i
                    // = 3 gives 156. Adding the fixed base plus 28652 gives the record address in
                    // A1.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    c.A1 = c.V0 + c.V1;
                    c.V0 = a.ReadU32(c.S0 + 52u);
                    c.V1 = 8388608u;
                    // The entity remembers the record index at +100 and sets bit 8388608 in +52.
                    // Both are undone together when the substep 2 animation ends.
                    a.WriteU32(c.S0 + 100u, c.A0);
                    c.V0 = c.V0 | c.V1;
                    a.WriteU32(c.S0 + 52u, c.V0);
                    // Fills the record with fixed values. The halfword at +26 gets 26 and +14 gets
                    // 368. The byte pairs at 12/13, 24/25, 36/37 and 48/49 get 0 or 32. The byte
                    // triples at 4–6, 16–18, 28–30 and 40–42 get 128, and the halfword at +50 gets
                    // 8.
                    c.V0 = 26u;
                    a.WriteU16(c.A1 + 26u, (ushort)c.V0);
                    c.V0 = 368u;
                    a.WriteU16(c.A1 + 14u, (ushort)c.V0);
                    c.V0 = 32u;
                    a.WriteU8(c.A1 + 49u, (byte)c.V0);
                    a.WriteU8(c.A1 + 37u, (byte)c.V0);
                    a.WriteU8(c.A1 + 48u, (byte)c.V0);
                    a.WriteU8(c.A1 + 24u, (byte)c.V0);
                    c.V0 = 128u;
                    a.WriteU8(c.A1 + 42u, (byte)c.V0);
                    a.WriteU8(c.A1 + 30u, (byte)c.V0);
                    a.WriteU8(c.A1 + 18u, (byte)c.V0);
                    a.WriteU8(c.A1 + 6u, (byte)c.V0);
                    a.WriteU8(c.A1 + 41u, (byte)c.V0);
                    a.WriteU8(c.A1 + 29u, (byte)c.V0);
                    a.WriteU8(c.A1 + 17u, (byte)c.V0);
                    a.WriteU8(c.A1 + 5u, (byte)c.V0);
                    a.WriteU8(c.A1 + 40u, (byte)c.V0);
                    a.WriteU8(c.A1 + 28u, (byte)c.V0);
                    a.WriteU8(c.A1 + 16u, (byte)c.V0);
                    a.WriteU8(c.A1 + 4u, (byte)c.V0);
                    c.V0 = 8u;
                    a.WriteU8(c.A1 + 25u, (byte)0);
                    a.WriteU8(c.A1 + 13u, (byte)0);
                    a.WriteU8(c.A1 + 36u, (byte)0);
                    a.WriteU8(c.A1 + 12u, (byte)0);
                    a.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    // The record's halfword at +38 is one more than the entity's +36, which the
                    // init step set. The substep then advances to 1.
                    c.V0 = a.ReadU16(c.S0 + 36u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 46u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 46u, (ushort)c.V0);
                    goto L_801BC570_rno0;
                }
                // Substep 1 repeats the y+7 probe and landing test from the fall step. A landing
                // here advances the substep instead of the step and leaves +128 unchanged.
                c.RA = 2149304148u;
                func_801BAAF0(c, m);
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 + 7u;
                c.RA = 2149304184u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 != 0u)
                {
                    c.V0 = a.ReadU32(c.S0 + 12u);
                    if ((int)c.V0 > 0)
                    {
                        c.V0 = a.ReadU16(c.S0 + 6u);
                        c.V1 = a.ReadU16(c.S0 + 46u);
                        a.WriteU32(c.S0 + 8u, 0u);
                        a.WriteU32(c.S0 + 12u, 0u);
                        c.A0 = a.ReadU16(c.SP + 40u);
                        c.V1 = c.V1 + 1u;
                        c.V0 = c.V0 + c.A0;
                        a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        a.WriteU16(c.S0 + 46u, (ushort)c.V1);
                        goto L_801BD3A8_rno0;
                    }
                }
                c.RA = 2149304268u;
                Dispatcher.Call(c, m, 2149296928u);
                L_801BD3A8_rno0:;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6288u;
                c.A1 = 2u;
                c.RA = 2149304284u;
                RNO0_CheckFieldCollision(c, m);
                // The signed halfword at +138 acts as a delay. While it is nonzero it is
                // decremented and the record is not updated. Once it reaches 0, the record is
                // rewritten each frame.
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 138u);
                a.WriteU16(c.S0 + 86u, (ushort)0);
                if (c.V0 == 0u)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1u;
                    a.WriteU16(c.S0 + 138u, (ushort)c.V0);
                    goto L_801BC570_rno0;
                }
                // Reloads the record address from the index at +100 and sets four coordinate
                // pairs: (x-1,y-1) at 8/10, (x+1,y-1) at 20/22, (x-1,y+1) at 32/34 and (x+1,y+1)
                // at 44/46. The halfword at +50 becomes 55.
                c.V1 = a.ReadU32(c.S0 + 100u);
                c.A0 = 2148007936u;
                c.A0 = c.A0 + 28652u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = a.ReadU16(c.S0 + 2u);
                c.A1 = c.V0 + c.A0;
                c.V1 = c.V1 - 1u;
                a.WriteU16(c.A1 + 32u, (ushort)c.V1);
                a.WriteU16(c.A1 + 8u, (ushort)c.V1);
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                a.WriteU16(c.A1 + 20u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.A1 + 22u, (ushort)c.V0);
                a.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V1 = 55u;
                a.WriteU16(c.A1 + 50u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A1 + 46u, (ushort)c.V0);
                a.WriteU16(c.A1 + 34u, (ushort)c.V0);
                goto L_801BC570_rno0;
                // Substep 2 increments +138 each frame. Up to 16, the half-size A2 equals the
                // count. Above 16, A2 is 32 minus the count, and each of the three bytes at 40–42
                // drops by 8 and is copied to all four corners.
                L_801BD390_rno0:;
                c.A0 = c.S1;
                c.RA = 2149304440u;
                RNO0_PrizeDropFall2(c, m);
                c.V1 = a.ReadU32(c.S0 + 100u);
                c.A0 = a.ReadU16(c.S0 + 138u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                c.A0 = c.A0 + 1u;
                c.V1 = c.A0;
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    a.WriteU16(c.S0 + 138u, (ushort)c.V1);
                }
                else
                {
                    a.WriteU16(c.S0 + 138u, (ushort)c.V1);
                    c.A2 = c.V1;
                    a.WriteU16(c.S0 + 86u, (ushort)0);
                    goto L_801BD6E0_rno0;
                }
                // For example, at count 20, A2 = 12. At count 32, A2 = 0 and the four coordinate
                // pairs collapse onto the entity position.
                c.V1 = 32u;
                c.A2 = c.V1 - c.A0;
                c.V0 = a.ReadU8(c.A1 + 40u);
                c.V1 = a.ReadU8(c.A1 + 41u);
                c.A0 = a.ReadU8(c.A1 + 42u);
                c.V0 = c.V0 - 8u;
                c.V1 = c.V1 - 8u;
                c.A0 = c.A0 - 8u;
                a.WriteU8(c.A1 + 40u, (byte)c.V0);
                a.WriteU8(c.A1 + 28u, (byte)c.V0);
                a.WriteU8(c.A1 + 16u, (byte)c.V0);
                a.WriteU8(c.A1 + 4u, (byte)c.V0);
                a.WriteU8(c.A1 + 41u, (byte)c.V1);
                a.WriteU8(c.A1 + 29u, (byte)c.V1);
                a.WriteU8(c.A1 + 17u, (byte)c.V1);
                a.WriteU8(c.A1 + 5u, (byte)c.V1);
                a.WriteU8(c.A1 + 42u, (byte)c.A0);
                a.WriteU8(c.A1 + 30u, (byte)c.A0);
                a.WriteU8(c.A1 + 18u, (byte)c.A0);
                a.WriteU8(c.A1 + 6u, (byte)c.A0);
                L_801BD6E0_rno0:;
                // The four corners are set to x±A2 and y±A2, in the same layout substep 1 used
                // with a half-size of 1.
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 - c.A2;
                a.WriteU16(c.A1 + 32u, (ushort)c.V0);
                a.WriteU16(c.A1 + 8u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V0 = c.A2 + c.V0;
                a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                a.WriteU16(c.A1 + 20u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 - c.A2;
                a.WriteU16(c.A1 + 22u, (ushort)c.V0);
                a.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V0 = c.A2 + c.V0;
                a.WriteU16(c.A1 + 46u, (ushort)c.V0);
                a.WriteU16(c.A1 + 34u, (ushort)c.V0);
                // When the count reaches 32, the record index is passed to the global pointer. The
                // entity then gets countdown 208, step 3, substep 0, and +52 with bit 8388608
                // cleared. The mask 4286513152 | 65535 keeps every bit of +52 except that one.
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 138u);
                c.V0 = 32u;
                if (c.V1 == c.V0)
                {
                    c.A0 = a.ReadU32(c.S0 + 100u);
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14412u);
                    c.RA = 2149304720u;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 4286513152u;
                    c.A0 = c.A0 | 65535u;
                    c.V1 = a.ReadU32(c.S0 + 52u);
                    c.V0 = 208u;
                    a.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 = 3u;
                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 46u, (ushort)0);
                    c.V1 = c.V1 & c.A0;
                    a.WriteU32(c.S0 + 52u, c.V1);
                }
            }
            // Common exit for the handlers above. It restores RA, S1 and S0 from the slots the
            // prologue used and releases the 88-byte frame.
            L_801BC570_rno0:;
            c.RA = a.ReadU32(c.SP + 80u);
            c.S1 = a.ReadU32(c.SP + 76u);
            c.S0 = a.ReadU32(c.SP + 72u);
            c.SP = c.SP + 88u;
            return;
            // Handler that tests a global word. If the word is nonzero, it writes a code address
            // to +40, clears +48, sets +38 to 3, runs func_801BB37C, and calls a fixed routine
            // with the entity. If the word is zero, it initialises the entity with a fixed table
            // and clears the timer at +124.
            L_801BD900_rno0:;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13920u);
            if (c.V0 == 0u)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                c.V0 = 2149318656u;
                c.V0 = c.V0 - 16036u;
                a.WriteU32(c.S0 + 40u, c.V0);
                c.V0 = 3u;
                a.WriteU16(c.S0 + 48u, (ushort)0);
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.RA = 2149305376u;
                func_801BB37C(c, m);
                c.A0 = c.S0;
                c.RA = 2149305384u;
                Dispatcher.Call(c, m, 2149302620u);
                goto L_801BDFC8_rno0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2628u;
            c.RA = 2149305408u;
            RNO0_InitializeEntity(c, m);
            a.WriteU16(c.S0 + 124u, (ushort)0);
            goto L_801BDED4_rno0;
            // Handler that probes at the entity position. A hit on any of the low three bits
            // destroys the entity. Otherwise it searches a 32-entry halfword table at a fixed base
            // plus 19276 for a zero entry.
            L_801BD8C0_rno0:;
            c.A2 = c.SP + 16u;
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A3 = 0u;
            c.RA = 2149305448u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0u)
            {
                c.S1 = 0u;
                goto L_801BDEAC_rno0;
            }
            c.S1 = 0u;
            c.S5 = 2149384192u;
            c.S5 = c.S5 + 19276u;
            c.V0 = c.S1 << 16;
            // Interrupts.Poll is called on each pass. V0 holds the index shifted left by 16, so an
            // arithmetic shift right by 15 yields index times 2, the byte offset of a halfword.
            // For example, index 3 gives 6.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = a.ReadU16(c.V0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.S1 + 1u;
                    goto L_801BD8FC_rno0;
                }
                // The index is kept to 16 bits and sign-extended before the < 32 test. All 32
                // entries nonzero ends the loop with index 32.
                c.V0 = c.S1 + 1u;
                c.S1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = c.S1 << 16;
            }
            c.V0 = c.S1 << 16;
            L_801BD8FC_rno0:;
            c.V0 = c.S1 << 16;
            // S4 is the free slot index. The value 32 means no slot was found, and the entity is
            // destroyed.
            c.S4 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
            if (c.V0 != 0u)
            {
                // Same 1-based bit set from +148 as in the earlier probe step. It is done only
                // once a free slot exists.
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 148u);
                if (c.V0 == 0u)
                {
                    c.A0 = c.V0;
                }
                else
                {
                    c.A0 = c.V0;
                    c.A0 = c.A0 - 1u;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 7u;
                    c.V0 = 1u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    c.V1 = a.ReadU8(c.At - 16484u);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    a.WriteU8(c.At - 16484u, (byte)c.V1);
                }
                // Requests a record index as in substep 0. A -1 result destroys the entity before
                // the slot is claimed.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149305640u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.S3 != c.V0)
                {
                    c.V1 = 8388608u;
                    goto L_801BD9C8_rno0;
                }
                c.V1 = 8388608u;
            }
            c.A0 = c.S0;
            c.RA = 2149305668u;
            DestroyEntity_rno0(c, m);
            goto L_801BDFC8_rno0;
            L_801BD9C8_rno0:;
            // Stores the record index at +100, sets bit 8388608 in +52, and marks the slot used by
            // writing 480 to it. Slot index S1 is also saved at +140.
            c.V0 = a.ReadU32(c.S0 + 52u);
            a.WriteU32(c.S0 + 100u, c.S3);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 480u;
            a.WriteU16(c.V0, (ushort)c.V1);
            // The low 16 bits of S2 choose the source table. Values below 169 index 52-byte
            // entries through one global pointer and read halfwords at +44/+46. Other values index
            // 32-byte entries through another pointer, using value minus 169, and read halfwords
            // at +24/+26.
            c.V1 = c.S2 & 65535u;
            c.V0 = (uint)(c.V1 < 169u ? 1 : 0);
            if (c.V0 == 0u)
            {
                a.WriteU16(c.S0 + 140u, (ushort)c.S1);
            }
            else
            {
                a.WriteU16(c.S0 + 140u, (ushort)c.S1);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 2147745792u;
                c.V1 = a.ReadU32(c.V1 - 14288u);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = a.ReadU16(c.V0 + 44u);
                c.A1 = a.ReadU16(c.V0 + 46u);
                goto L_801BDA98_rno0;
            }
            c.S2 = c.S2 - 169u;
            c.V0 = c.S2 & 65535u;
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14284u);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = a.ReadU16(c.V0 + 24u);
            c.A1 = a.ReadU16(c.V0 + 26u);
            L_801BDA98_rno0:;
            // The global pointer called here receives the two halfwords just read and the slot
            // index in A2.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14292u);
            c.A2 = c.S4;
            c.RA = 2149305824u;
            Dispatcher.Call(c, m, c.V0);
            // Record address is index S3 times 52 plus the fixed base plus 28652, the same formula
            // used in substep 0.
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            // Derives byte values from the slot index. The low three bits times 16 give the 1/15
            // pair, and bits 3–4 times 2 give the 129/143 pair. For example, slot 9 gives 17 and
            // 31, then 145 and 159.
            c.V1 = c.S1;
            c.A0 = c.V1 & 7u;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1u;
            c.A0 = c.A0 | 15u;
            c.V1 = c.V1 & 24u;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 129u;
            c.V1 = c.V1 | 143u;
            c.V0 = 26u;
            a.WriteU16(c.A3 + 26u, (ushort)c.V0);
            // The halfword at +14 is 464 plus the slot index, +38 is 128 and +50 is 6. The timer
            // at +124 starts at 128, and the step read into V0 is incremented at L_801BDEC0.
            c.V0 = c.S1 + 464u;
            a.WriteU8(c.A3 + 49u, (byte)c.V1);
            a.WriteU8(c.A3 + 37u, (byte)c.V1);
            c.V1 = 128u;
            a.WriteU16(c.A3 + 14u, (ushort)c.V0);
            c.V0 = 6u;
            a.WriteU8(c.A3 + 36u, (byte)c.A1);
            a.WriteU8(c.A3 + 12u, (byte)c.A1);
            a.WriteU8(c.A3 + 48u, (byte)c.A0);
            a.WriteU8(c.A3 + 24u, (byte)c.A0);
            a.WriteU8(c.A3 + 25u, (byte)c.A2);
            a.WriteU8(c.A3 + 13u, (byte)c.A2);
            a.WriteU16(c.A3 + 38u, (ushort)c.V1);
            a.WriteU16(c.A3 + 50u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 44u);
            a.WriteU16(c.S0 + 124u, (ushort)c.V1);
            goto L_801BDEC0_rno0;
            L_801BDDA8_rno0:;
            // Same fall and landing logic as the earlier fall step. A landing advances the step
            // and sets countdown 240, and the path ends at the shared blink tail.
            c.V0 = a.ReadU32(c.S0 + 12u);
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.SP + 16u;
            }
            else
            {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 - 7u;
                c.RA = 2149306016u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 != 0u)
                {
                    a.WriteU32(c.S0 + 12u, 0u);
                }
            }
            c.RA = 2149306048u;
            func_801BAAF0(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 7u;
            c.RA = 2149306084u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU32(c.S0 + 12u);
                if ((int)c.V0 <= 0)
                {
                    c.V0 = 240u;
                }
                else
                {
                    c.V0 = 240u;
                    a.WriteU32(c.S0 + 8u, 0u);
                    a.WriteU32(c.S0 + 12u, 0u);
                    c.A0 = a.ReadU16(c.SP + 40u);
                    c.V1 = a.ReadU16(c.S0 + 44u);
                    a.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    c.V1 = c.V1 + 1u;
                    c.V0 = c.V0 + c.A0;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    goto L_801BDE74_rno0;
                }
            }
            c.RA = 2149306172u;
            Dispatcher.Call(c, m, 2149296928u);
            L_801BDE74_rno0:;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6288u;
            c.A1 = 2u;
            c.RA = 2149306188u;
            RNO0_CheckFieldCollision(c, m);
            goto L_801BDED4_rno0;
            // Calls the fall routine with 1. While bit 15 of +48 is set, 16 is written to this
            // entity's slot, whose index is at +140. Otherwise +128 counts down and, on reaching
            // 0, reloads 80 and advances the step.
            L_801BDFD8_rno0:;
            c.A0 = 1u;
            c.RA = 2149306204u;
            RNO0_PrizeDropFall2(c, m);
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 32768u;
            if (c.V0 != 0u)
            {
                c.V1 = 16u;
                goto L_801BDFEC_rno0;
            }
            c.V1 = 16u;
            c.V0 = a.ReadU8(c.S0 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u)
            {
                c.V1 = 80u;
                goto L_801BDED4_rno0;
            }
            c.V1 = 80u;
            c.V0 = a.ReadU16(c.S0 + 44u);
            a.WriteU8(c.S0 + 128u, (byte)c.V1);
            L_801BDEC0_rno0:;
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_801BDED4_rno0;
            L_801BDFEC_rno0:;
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 140u);
            c.V0 = c.V0 << 1;
            c.At = 2149384192u;
            c.At = c.At + c.V0;
            a.WriteU16(c.At + 19276u, (ushort)c.V1);
            goto L_801BDED4_rno0;
            // Calls the fall routine with 1 and counts +128 down modulo 256, destroying the entity
            // at 0. On other frames, the record's +50 is 8 when the count has bit value 2 set and
            // 2 otherwise.
            L_801BE100_rno0:;
            c.A0 = 1u;
            c.RA = 2149306312u;
            RNO0_PrizeDropFall2(c, m);
            c.V0 = a.ReadU8(c.S0 + 128u);
            c.A0 = c.V0 + 255u;
            c.V0 = c.A0;
            a.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0u)
            {
                goto L_801BDEAC_rno0;
            }
            c.V1 = a.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V0 = c.A0 & 2u;
            if (c.V0 == 0u)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                a.WriteU16(c.A3 + 50u, (ushort)c.V0);
                goto L_801BDED4_rno0;
            }
            c.V0 = 2u;
            a.WriteU16(c.A3 + 50u, (ushort)c.V0);
            goto L_801BDED4_rno0;
            // If the global word at a fixed address is nonzero, the word beside it is passed to
            // the global pointer, and the word is then cleared. After that, 1660 is passed to
            // another global pointer.
            L_801BE13C_rno0:;
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29712u;
            c.V0 = a.ReadU32(c.S1);
            if (c.V0 != 0u)
            {
                c.A0 = 2148073472u;
                c.A0 = a.ReadU32(c.A0 + 29716u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14412u);
                c.RA = 2149306468u;
                Dispatcher.Call(c, m, c.V0);
                a.WriteU32(c.S1, 0u);
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1660u;
            c.RA = 2149306492u;
            Dispatcher.Call(c, m, c.V0);
            // Chooses between the same two tables by S2 as the slot handler does. A1 is 0 for the
            // 52-byte table and 2 for the 32-byte one. The first word of the chosen entry is kept
            // in S1.
            c.A0 = c.S2 & 65535u;
            c.V0 = (uint)(c.A0 < 169u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                c.A1 = 0u;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = 2147745792u;
                c.V1 = a.ReadU32(c.V1 - 14288u);
                c.V0 = c.V0 << 2;
                goto L_801BE250_rno0;
            }
            c.S2 = c.S2 - 169u;
            c.A0 = c.S2 & 65535u;
            c.A1 = 2u;
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14284u);
            c.V0 = c.A0 << 5;
            L_801BE250_rno0:;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14260u);
            c.S1 = a.ReadU32(c.V0);
            c.RA = 2149306588u;
            // Calls a global pointer with the table value and A1. The saved entry word and 1 are
            // then passed to RNO0_BottomCornerText before the entity is destroyed.
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1u;
            c.RA = 2149306600u;
            RNO0_BottomCornerText(c, m);
            // Destroy point shared by the probe hit, the failed slot or record searches, the
            // countdown and the step 7 handler.
            L_801BDEAC_rno0:;
            c.A0 = c.S0;
            c.RA = 2149306608u;
            DestroyEntity_rno0(c, m);
            // From step 2 onward, the timer at +124 is decremented until it reaches 0.
            // RNO0_BlinkItem then receives the entity and the updated timer.
            L_801BDED4_rno0:;
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = a.ReadU16(c.S0 + 124u);
                if (c.V0 != 0u)
                {
                    c.V0 = a.ReadU16(c.S0 + 124u);
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S0 + 124u, (ushort)c.V0);
                }
                c.A1 = a.ReadU16(c.S0 + 124u);
                c.A0 = c.S0;
                c.RA = 2149306672u;
                RNO0_BlinkItem(c, m);
            }
            L_801BDFC8_rno0:;
            c.RA = a.ReadU32(c.SP + 88u);
            c.S5 = a.ReadU32(c.SP + 84u);
            c.S4 = a.ReadU32(c.SP + 80u);
            c.S3 = a.ReadU32(c.SP + 76u);
            c.S2 = a.ReadU32(c.SP + 72u);
            c.S1 = a.ReadU32(c.SP + 68u);
            c.S0 = a.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }
    }
}
