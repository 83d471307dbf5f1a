/*
 * Runs a per-frame update for an entity whose record starts at the address in S3, using CpuContext
 * registers and PSMemory reads and writes at fixed byte offsets. func_801D1234 does the work in
 * this order: it steps two halfwords toward targets, then moves the object pointed to at offset
 * 136 by the same amount this entity's word at offset 0 changed, and nudges that object when the
 * two are close. It then counts down a timer that picks the next value at offset 44. Last, it runs
 * func_us_801D2424_are twice for each of two 20-byte records, marking four nodes of a chain.
 * func_801D1308, func_801D130C, func_801D2138 and func_801D2208 repeat ever shorter tails of that
 * method and need the same registers and 152-byte stack frame. func_us_801D4324_are is a separate
 * handler with its own frame that branches on offset 44 of the entity in A0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
namespace Recompiled {
    public static partial class SoTN_are {
        /// <summary>
        /// Has no prologue: it uses a 152-byte frame already on the stack, with RA and S0–S7 saved
        /// at SP+112 to SP+144. S3 and S5 must already hold the entity and the argument for
        /// func_us_801D26CC_are. The restore at the end pops that frame, so it also finishes the
        /// frame's owner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D1234(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.S6 = c.S3 + 136u;
            c.A0 = c.S3 + 160u;
            // 4294966976u is -320 as a signed 32-bit value, passed with A0 = S3+160 and 16; the
            // result in V0 starts the count kept in S1.
            c.A1 = 4294966976u;
            // The word at S3 is sampled before the next three calls so that its change across them
            // can be measured.
            c.S0 = a.ReadU32(c.S3);
            c.A2 = 16u;
            // The byte at offset 132 is cleared on every run, before the toggle further down can
            // set it.
            a.WriteU8(c.S3 + 132u, (byte)0);
            c.RA = 2149388880u;
            StepTowards_are(c, m);
            c.S1 = c.V0;
            c.A0 = c.S3 + 162u;
            // 4294967168u is -128 as a signed value; this second result is added, so S1 sums both
            // step results.
            c.A1 = 4294967168u;
            c.A2 = 16u;
            c.RA = 2149388900u;
            StepTowards_are(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S5;
            c.RA = 2149388912u;
            func_us_801D26CC_are(c, m);
            // S2 is the object linked at offset 136, and S0 becomes the change in the word at S3
            // since it was sampled. That delta is added to the linked object's word, e.g. 1000
            // before and 1300 after adds 300 to it.
            c.S2 = a.ReadU32(c.S3 + 136u);
            c.V0 = a.ReadU32(c.S3);
            c.V1 = a.ReadU32(c.S2);
            c.S0 = c.V0 - c.S0;
            c.A0 = c.S0 + c.V1;
            a.WriteU32(c.S2, c.A0);
            // The signed gap between the offset-2 halfwords of this entity and the linked object
            // is negated when offset 20 is nonzero, so it is measured along that side.
            c.V1 = (uint)(short)a.ReadU16(c.S3 + 2u);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.A1 = a.ReadU16(c.S3 + 20u);
            c.S0 = c.V1 - c.V0;
            if (c.A1 != 0u) {
                c.S0 = 0u - c.S0;
            }
            // Signed compare: a gap under 22, including any negative gap, adds 0xFFFE8000 (-98304)
            // to the linked word when offset 20 is zero, or 0x18000 (+98304) otherwise. E.g. 100 -
            // 90 = 10 with offset 20 zero subtracts 98304. A gap of 22 or more instead adds 1 to
            // the count in S1.
            c.V0 = (uint)((int)c.S0 < 22 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.A1 == 0u) {
                    c.V0 = 4294836224u;
                } else {
                    c.V0 = 65536u;
                }
                c.V0 = c.V0 | 32768u;
                c.V0 = c.A0 + c.V0;
                a.WriteU32(c.S2, c.V0);
            } else {
                c.S1 = c.S1 + 1u;
            }
            // Called with the first record's address and 0, after the linked word has its final
            // value.
            c.A0 = c.S6;
            c.A1 = 0u;
            c.RA = 2149389020u;
            func_us_801D27C4_are(c, m);
            // A0 is loaded with 1913 before the test so that PlaySfxPositional_are receives it.
            // The branch runs only when the count is exactly 3, e.g. if both steps returned 1 and
            // the gap was 22 or more.
            c.V0 = 3u;
            c.A0 = 1913u;
            if (c.S1 == c.V0) {
                // Flips bit 0 of the byte cleared at the start, and lowers the halfword at offset
                // 46 by one, wrapping within 16 bits.
                c.V0 = a.ReadU8(c.S3 + 132u);
                c.V0 = c.V0 ^ 1u;
                a.WriteU8(c.S3 + 132u, (byte)c.V0);
                c.RA = 2149389052u;
                PlaySfxPositional_are(c, m);
                c.V0 = a.ReadU16(c.S3 + 46u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S3 + 46u, (ushort)c.V0);
            }
            // The timer at offset 128 is read sign-extended and decremented whenever it is
            // nonzero. A negative value therefore keeps falling and wraps through 16 bits before
            // it can reach zero.
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 128u);
            c.V1 = c.V0;
            if (c.V0 != 0u) {
                c.V0 = c.V1 - 1u;
                a.WriteU16(c.S3 + 128u, (ushort)c.V0);
            } else {
                // At zero, offset 46 is cleared and offset 44 becomes 4 when the low bit from
                // GetSideToPlayer_are equals the halfword at offset 20, else 9. Because only bit 0
                // is kept, any offset-20 value other than 0 or 1 always picks 9.
                c.S0 = a.ReadU16(c.S3 + 20u);
                a.WriteU16(c.S3 + 46u, (ushort)0);
                c.RA = 2149389096u;
                GetSideToPlayer_are(c, m);
                c.V0 = c.V0 & 1u;
                if (c.S0 == c.V0) {
                    c.V0 = 4u;
                } else {
                    c.V0 = 9u;
                }
                a.WriteU16(c.S3 + 44u, (ushort)c.V0);
            }
            // S1 starts at the node pointed to by offset 124 and follows the word at offset 0 of
            // each node; each pass writes two nodes, so four are touched. S7 walks the records at
            // S3+136 and S3+156, and S6 tracks each record's offset 6.
            c.S1 = a.ReadU32(c.S3 + 124u);
            c.S7 = c.S3 + 136u;
            c.S4 = 0u;
            c.S6 = c.S3 + 142u;
            // Runs exactly twice, with S4 counting 0 and then 1.
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S3;
                c.S2 = a.ReadU32(c.S7);
                // S5 is the pointer at record offset 16; its halfwords at offsets 2 and 6 feed the
                // two func_us_801D2424_are calls.
                c.S5 = a.ReadU32(c.S6 + 10u);
                c.A1 = (uint)(short)a.ReadU16(c.S6 - 2u);
                c.A2 = (uint)(short)a.ReadU16(c.S5 + 2u);
                c.S0 = c.S7 + 8u;
                // Arguments beyond A3 go on the stack: SP+16 gets the record's offset-4 halfword,
                // SP+20 the S5 offset-2 halfword and SP+24 the current node.
                a.WriteU32(c.SP + 16u, c.A1);
                c.V0 = (uint)(short)a.ReadU16(c.S5 + 2u);
                c.A3 = c.S0;
                a.WriteU32(c.SP + 24u, c.S1);
                a.WriteU32(c.SP + 20u, c.V0);
                c.RA = 2149392760u;
                func_us_801D2424_are(c, m);
                // If bit 15 of the halfword at offset 22 is set, its low 12 bits go to the node's
                // offset 14 (0x8123 gives 0x123); otherwise the first node of the pair gets 551.
                c.V1 = a.ReadU16(c.S3 + 22u);
                c.V0 = c.V1 & 32768u;
                if (c.V0 != 0u) {
                    c.V0 = c.V1 & 4095u;
                } else {
                    c.V0 = 551u;
                }
                a.WriteU16(c.S1 + 14u, (ushort)c.V0);
                // func_801CD78C_are gets record+8, -4, the record's offset-6 halfword and the
                // buffer at SP+32. That buffer then becomes A0 of the second func_us_801D2424_are
                // call, whose A3 is the record's offset-0 pointer.
                c.A0 = c.S0;
                c.A1 = 4294967292u;
                c.A3 = c.SP + 32u;
                // S0 keeps the offset-6 halfword across the call because it is passed again at
                // SP+16.
                c.S0 = (uint)(short)a.ReadU16(c.S6);
                c.S1 = a.ReadU32(c.S1);
                c.A2 = c.S0;
                c.RA = 2149392816u;
                func_801CD78C_are(c, m);
                c.A0 = c.SP + 32u;
                c.A2 = (uint)(short)a.ReadU16(c.S5 + 6u);
                c.A1 = c.S0;
                a.WriteU32(c.SP + 16u, c.A1);
                c.V0 = (uint)(short)a.ReadU16(c.S5 + 6u);
                c.A3 = c.S2;
                a.WriteU32(c.SP + 24u, c.S1);
                a.WriteU32(c.SP + 20u, c.V0);
                c.RA = 2149392852u;
                func_us_801D2424_are(c, m);
                // Same choice as above, but with 550 as the default, for the second node of the
                // pair.
                c.V1 = a.ReadU16(c.S3 + 22u);
                c.V0 = c.V1 & 32768u;
                if (c.V0 != 0u) {
                    c.V0 = c.V1 & 4095u;
                } else {
                    c.V0 = 550u;
                }
                a.WriteU16(c.S1 + 14u, (ushort)c.V0);
                c.S1 = a.ReadU32(c.S1);
                c.S4 = c.S4 + 1u;
                c.S6 = c.S6 + 20u;
                // Signed compare ends the loop after the second record; S6 has already advanced,
                // while S7 advances only when another pass follows.
                c.V0 = (uint)((int)c.S4 < 2 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S7 = c.S7 + 20u;
            }
            c.S7 = c.S7 + 20u;
            // Restores RA and S0–S7 from the caller's frame and pops 152 bytes; this is the same
            // sequence that forms func_801D2208.
            c.RA = a.ReadU32(c.SP + 144u);
            c.S7 = a.ReadU32(c.SP + 140u);
            c.S6 = a.ReadU32(c.SP + 136u);
            c.S5 = a.ReadU32(c.SP + 132u);
            c.S4 = a.ReadU32(c.SP + 128u);
            c.S3 = a.ReadU32(c.SP + 124u);
            c.S2 = a.ReadU32(c.SP + 120u);
            c.S1 = a.ReadU32(c.SP + 116u);
            c.S0 = a.ReadU32(c.SP + 112u);
            c.SP = c.SP + 152u;
            return;
        }
        /// <summary>
        /// Writes V0 to offset 46, then runs the same timer, record loop and frame restore as the
        /// end of func_801D1234. V0 must therefore hold the new offset-46 value, and S3, SP and the
        /// saved frame must be set up as that method has them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D1308(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            a.WriteU16(c.S3 + 46u, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 128u);
            c.V1 = c.V0;
            if (c.V0 != 0u) {
                c.V0 = c.V1 - 1u;
                a.WriteU16(c.S3 + 128u, (ushort)c.V0);
            } else {
                c.S0 = a.ReadU16(c.S3 + 20u);
                a.WriteU16(c.S3 + 46u, (ushort)0);
                c.RA = 2149389096u;
                GetSideToPlayer_are(c, m);
                c.V0 = c.V0 & 1u;
                if (c.S0 == c.V0) {
                    c.V0 = 4u;
                } else {
                    c.V0 = 9u;
                }
                a.WriteU16(c.S3 + 44u, (ushort)c.V0);
            }
            c.S1 = a.ReadU32(c.S3 + 124u);
            c.S7 = c.S3 + 136u;
            c.S4 = 0u;
            c.S6 = c.S3 + 142u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S3;
                c.S2 = a.ReadU32(c.S7);
                c.S5 = a.ReadU32(c.S6 + 10u);
                c.A1 = (uint)(short)a.ReadU16(c.S6 - 2u);
                c.A2 = (uint)(short)a.ReadU16(c.S5 + 2u);
                c.S0 = c.S7 + 8u;
                a.WriteU32(c.SP + 16u, c.A1);
                c.V0 = (uint)(short)a.ReadU16(c.S5 + 2u);
                c.A3 = c.S0;
                a.WriteU32(c.SP + 24u, c.S1);
                a.WriteU32(c.SP + 20u, c.V0);
                c.RA = 2149392760u;
                func_us_801D2424_are(c, m);
                c.V1 = a.ReadU16(c.S3 + 22u);
                c.V0 = c.V1 & 32768u;
                if (c.V0 != 0u) {
                    c.V0 = c.V1 & 4095u;
                } else {
                    c.V0 = 551u;
                }
                a.WriteU16(c.S1 + 14u, (ushort)c.V0);
                c.A0 = c.S0;
                c.A1 = 4294967292u;
                c.A3 = c.SP + 32u;
                c.S0 = (uint)(short)a.ReadU16(c.S6);
                c.S1 = a.ReadU32(c.S1);
                c.A2 = c.S0;
                c.RA = 2149392816u;
                func_801CD78C_are(c, m);
                c.A0 = c.SP + 32u;
                c.A2 = (uint)(short)a.ReadU16(c.S5 + 6u);
                c.A1 = c.S0;
                a.WriteU32(c.SP + 16u, c.A1);
                c.V0 = (uint)(short)a.ReadU16(c.S5 + 6u);
                c.A3 = c.S2;
                a.WriteU32(c.SP + 24u, c.S1);
                a.WriteU32(c.SP + 20u, c.V0);
                c.RA = 2149392852u;
                func_us_801D2424_are(c, m);
                c.V1 = a.ReadU16(c.S3 + 22u);
                c.V0 = c.V1 & 32768u;
                if (c.V0 != 0u) {
                    c.V0 = c.V1 & 4095u;
                } else {
                    c.V0 = 550u;
                }
                a.WriteU16(c.S1 + 14u, (ushort)c.V0);
                c.S1 = a.ReadU32(c.S1);
                c.S4 = c.S4 + 1u;
                c.S6 = c.S6 + 20u;
                c.V0 = (uint)((int)c.S4 < 2 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S7 = c.S7 + 20u;
            }
            c.S7 = c.S7 + 20u;
            c.RA = a.ReadU32(c.SP + 144u);
            c.S7 = a.ReadU32(c.SP + 140u);
            c.S6 = a.ReadU32(c.SP + 136u);
            c.S5 = a.ReadU32(c.SP + 132u);
            c.S4 = a.ReadU32(c.SP + 128u);
            c.S3 = a.ReadU32(c.SP + 124u);
            c.S2 = a.ReadU32(c.SP + 120u);
            c.S1 = a.ReadU32(c.SP + 116u);
            c.S0 = a.ReadU32(c.SP + 112u);
            c.SP = c.SP + 152u;
            return;
        }
        /// <summary>
        /// Starts at the offset-128 timer step and then matches the rest of func_801D1234, with the
        /// same register and frame requirements.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D130C(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 128u);
            c.V1 = c.V0;
            if (c.V0 != 0u) {
                c.V0 = c.V1 - 1u;
                a.WriteU16(c.S3 + 128u, (ushort)c.V0);
            } else {
                c.S0 = a.ReadU16(c.S3 + 20u);
                a.WriteU16(c.S3 + 46u, (ushort)0);
                c.RA = 2149389096u;
                GetSideToPlayer_are(c, m);
                c.V0 = c.V0 & 1u;
                if (c.S0 == c.V0) {
                    c.V0 = 4u;
                } else {
                    c.V0 = 9u;
                }
                a.WriteU16(c.S3 + 44u, (ushort)c.V0);
            }
            c.S1 = a.ReadU32(c.S3 + 124u);
            c.S7 = c.S3 + 136u;
            c.S4 = 0u;
            c.S6 = c.S3 + 142u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S3;
                c.S2 = a.ReadU32(c.S7);
                c.S5 = a.ReadU32(c.S6 + 10u);
                c.A1 = (uint)(short)a.ReadU16(c.S6 - 2u);
                c.A2 = (uint)(short)a.ReadU16(c.S5 + 2u);
                c.S0 = c.S7 + 8u;
                a.WriteU32(c.SP + 16u, c.A1);
                c.V0 = (uint)(short)a.ReadU16(c.S5 + 2u);
                c.A3 = c.S0;
                a.WriteU32(c.SP + 24u, c.S1);
                a.WriteU32(c.SP + 20u, c.V0);
                c.RA = 2149392760u;
                func_us_801D2424_are(c, m);
                c.V1 = a.ReadU16(c.S3 + 22u);
                c.V0 = c.V1 & 32768u;
                if (c.V0 != 0u) {
                    c.V0 = c.V1 & 4095u;
                } else {
                    c.V0 = 551u;
                }
                a.WriteU16(c.S1 + 14u, (ushort)c.V0);
                c.A0 = c.S0;
                c.A1 = 4294967292u;
                c.A3 = c.SP + 32u;
                c.S0 = (uint)(short)a.ReadU16(c.S6);
                c.S1 = a.ReadU32(c.S1);
                c.A2 = c.S0;
                c.RA = 2149392816u;
                func_801CD78C_are(c, m);
                c.A0 = c.SP + 32u;
                c.A2 = (uint)(short)a.ReadU16(c.S5 + 6u);
                c.A1 = c.S0;
                a.WriteU32(c.SP + 16u, c.A1);
                c.V0 = (uint)(short)a.ReadU16(c.S5 + 6u);
                c.A3 = c.S2;
                a.WriteU32(c.SP + 24u, c.S1);
                a.WriteU32(c.SP + 20u, c.V0);
                c.RA = 2149392852u;
                func_us_801D2424_are(c, m);
                c.V1 = a.ReadU16(c.S3 + 22u);
                c.V0 = c.V1 & 32768u;
                if (c.V0 != 0u) {
                    c.V0 = c.V1 & 4095u;
                } else {
                    c.V0 = 550u;
                }
                a.WriteU16(c.S1 + 14u, (ushort)c.V0);
                c.S1 = a.ReadU32(c.S1);
                c.S4 = c.S4 + 1u;
                c.S6 = c.S6 + 20u;
                c.V0 = (uint)((int)c.S4 < 2 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S7 = c.S7 + 20u;
            }
            c.S7 = c.S7 + 20u;
            c.RA = a.ReadU32(c.SP + 144u);
            c.S7 = a.ReadU32(c.SP + 140u);
            c.S6 = a.ReadU32(c.SP + 136u);
            c.S5 = a.ReadU32(c.SP + 132u);
            c.S4 = a.ReadU32(c.SP + 128u);
            c.S3 = a.ReadU32(c.SP + 124u);
            c.S2 = a.ReadU32(c.SP + 120u);
            c.S1 = a.ReadU32(c.SP + 116u);
            c.S0 = a.ReadU32(c.SP + 112u);
            c.SP = c.SP + 152u;
            return;
        }
        /// <summary>
        /// Only the two-record loop and the restore; needs S3 and the 152-byte frame in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D2138(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.S1 = a.ReadU32(c.S3 + 124u);
            c.S7 = c.S3 + 136u;
            c.S4 = 0u;
            c.S6 = c.S3 + 142u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S3;
                c.S2 = a.ReadU32(c.S7);
                c.S5 = a.ReadU32(c.S6 + 10u);
                c.A1 = (uint)(short)a.ReadU16(c.S6 - 2u);
                c.A2 = (uint)(short)a.ReadU16(c.S5 + 2u);
                c.S0 = c.S7 + 8u;
                a.WriteU32(c.SP + 16u, c.A1);
                c.V0 = (uint)(short)a.ReadU16(c.S5 + 2u);
                c.A3 = c.S0;
                a.WriteU32(c.SP + 24u, c.S1);
                a.WriteU32(c.SP + 20u, c.V0);
                c.RA = 2149392760u;
                func_us_801D2424_are(c, m);
                c.V1 = a.ReadU16(c.S3 + 22u);
                c.V0 = c.V1 & 32768u;
                if (c.V0 != 0u) {
                    c.V0 = c.V1 & 4095u;
                } else {
                    c.V0 = 551u;
                }
                a.WriteU16(c.S1 + 14u, (ushort)c.V0);
                c.A0 = c.S0;
                c.A1 = 4294967292u;
                c.A3 = c.SP + 32u;
                c.S0 = (uint)(short)a.ReadU16(c.S6);
                c.S1 = a.ReadU32(c.S1);
                c.A2 = c.S0;
                c.RA = 2149392816u;
                func_801CD78C_are(c, m);
                c.A0 = c.SP + 32u;
                c.A2 = (uint)(short)a.ReadU16(c.S5 + 6u);
                c.A1 = c.S0;
                a.WriteU32(c.SP + 16u, c.A1);
                c.V0 = (uint)(short)a.ReadU16(c.S5 + 6u);
                c.A3 = c.S2;
                a.WriteU32(c.SP + 24u, c.S1);
                a.WriteU32(c.SP + 20u, c.V0);
                c.RA = 2149392852u;
                func_us_801D2424_are(c, m);
                c.V1 = a.ReadU16(c.S3 + 22u);
                c.V0 = c.V1 & 32768u;
                if (c.V0 != 0u) {
                    c.V0 = c.V1 & 4095u;
                } else {
                    c.V0 = 550u;
                }
                a.WriteU16(c.S1 + 14u, (ushort)c.V0);
                c.S1 = a.ReadU32(c.S1);
                c.S4 = c.S4 + 1u;
                c.S6 = c.S6 + 20u;
                c.V0 = (uint)((int)c.S4 < 2 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S7 = c.S7 + 20u;
            }
            c.S7 = c.S7 + 20u;
            c.RA = a.ReadU32(c.SP + 144u);
            c.S7 = a.ReadU32(c.SP + 140u);
            c.S6 = a.ReadU32(c.SP + 136u);
            c.S5 = a.ReadU32(c.SP + 132u);
            c.S4 = a.ReadU32(c.SP + 128u);
            c.S3 = a.ReadU32(c.SP + 124u);
            c.S2 = a.ReadU32(c.SP + 120u);
            c.S1 = a.ReadU32(c.SP + 116u);
            c.S0 = a.ReadU32(c.SP + 112u);
            c.SP = c.SP + 152u;
            return;
        }
        /// <summary>
        /// Restores RA and S0–S7 from SP+112 to SP+144 and drops the 152-byte frame, so SP must
        /// point at a frame laid out that way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D2208(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.RA = a.ReadU32(c.SP + 144u);
            c.S7 = a.ReadU32(c.SP + 140u);
            c.S6 = a.ReadU32(c.SP + 136u);
            c.S5 = a.ReadU32(c.SP + 132u);
            c.S4 = a.ReadU32(c.SP + 128u);
            c.S3 = a.ReadU32(c.SP + 124u);
            c.S2 = a.ReadU32(c.SP + 120u);
            c.S1 = a.ReadU32(c.SP + 116u);
            c.S0 = a.ReadU32(c.SP + 112u);
            c.SP = c.SP + 152u;
            return;
        }
        /// <summary>
        /// Handles the entity passed in A0 under its own 72-byte frame, saving S0, S1 and RA. It
        /// copies offset 20 from a related entity, then acts on offset 44. A value of 1 calls a
        /// function read from a fixed address and may move offset 6; 0 initializes the entity; 16
        /// spawns a copy and destroys this one. Any other value does nothing more.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D4324_are(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 72u;
            a.WriteU32(c.SP + 60u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 64u, c.RA);
            a.WriteU32(c.SP + 56u, c.S0);
            // When offset 48 is nonzero the source entity lies 376 bytes below A0, else 188 bytes
            // below; its offset-20 halfword is copied here.
            c.V0 = a.ReadU16(c.S1 + 48u);
            if (c.V0 != 0u) {
                c.S0 = c.S1 - 376u;
            } else {
                c.S0 = c.S1 - 188u;
            }
            c.V0 = a.ReadU16(c.S0 + 20u);
            c.V1 = a.ReadU16(c.S1 + 44u);
            a.WriteU16(c.S1 + 20u, (ushort)c.V0);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                // The call target is the word read from a fixed address, run through
                // Dispatcher.Call. Its arguments are the signed offset-2 halfword, the signed
                // offset-6 halfword plus 4, the result buffer at SP+16, and 0.
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A1 = (uint)(short)a.ReadU16(c.S1 + 6u);
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 2u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 + 4u;
                c.RA = 2149393184u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // If bit 0 of the buffer's first word is set, the byte at offset 133 becomes 1 and
                // the halfword at SP+40 is added to offset 6; if clear, the byte becomes 0 and
                // offset 6 stays.
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
                c.V1 = 1u;
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S1 + 6u);
                    c.A0 = a.ReadU16(c.SP + 40u);
                    a.WriteU8(c.S1 + 133u, (byte)c.V1);
                    c.V0 = c.V0 + c.A0;
                    a.WriteU16(c.S1 + 6u, (ushort)c.V0);
                } else {
                    a.WriteU8(c.S1 + 133u, (byte)0);
                }
            } else if (c.V1 == 0u) {
                // InitializeEntity_are gets a fixed address; afterwards offset 62 is 32766 and the
                // bytes at offsets 70 and 71 are 4 and 8.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3156u;
                c.RA = 2149393076u;
                InitializeEntity_are(c, m);
                // Offset 48 is read after initialization. Zero picks 16 and 174 for offsets 86 and
                // 36; nonzero picks 13 and 177.
                c.V1 = a.ReadU16(c.S1 + 48u);
                c.V0 = 32766u;
                a.WriteU16(c.S1 + 62u, (ushort)c.V0);
                c.V0 = 4u;
                a.WriteU8(c.S1 + 70u, (byte)c.V0);
                c.V0 = 8u;
                a.WriteU8(c.S1 + 71u, (byte)c.V0);
                if (c.V1 == 0u) {
                    c.V0 = 16u;
                    a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                    c.V0 = 174u;
                    a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                } else {
                    c.V0 = 13u;
                    a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                    c.V0 = 177u;
                    a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                }
            } else {
                c.V0 = 16u;
                if (c.V1 == c.V0) {
                    // AllocEntity_are gets two fixed addresses 6016 bytes apart; a zero result
                    // skips the setup of the new entity.
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149393252u;
                    AllocEntity_are(c, m);
                    c.S0 = c.V0;
                    // A0 is 2 for CreateEntityFromEntity_are, with this entity as source and the
                    // new one as target. The new entity gets offset 48 = 1 and offset 36 four
                    // above this one's, e.g. 174 gives 178.
                    c.A0 = 2u;
                    if (c.S0 != 0u) {
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149393276u;
                        CreateEntityFromEntity_are(c, m);
                        c.V0 = 1u;
                        a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 36u);
                        c.V0 = c.V0 + 4u;
                        a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                    }
                    // This entity is destroyed whether or not the allocation succeeded.
                    c.A0 = c.S1;
                    c.RA = 2149393308u;
                    DestroyEntity_are(c, m);
                }
            }
            // Restores S0, S1 and RA and drops the 72-byte frame.
            c.RA = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
            return;
        }
    }
}
