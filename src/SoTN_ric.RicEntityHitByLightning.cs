/*
 * Advances one entity record, pointed to by A0, through a small state machine kept in its halfword
 * at +0x2C. It works on a CPU register context and memory. State 0 gets an index from an indirect
 * call, destroys the entity when the call returns -1, and otherwise seeds angle and phase fields
 * and stamps a linked chain of 52-byte nodes found from that index. States 1 and 2 set the
 * position words at +0 and +4 from base coordinates plus products of rsin and rcos results, and
 * state 2 counts a timer at +0x90 down to destruction. Whenever the entity survives, the first six
 * nodes of the chain shift down by one and the sixth is rebuilt from the current position, angle
 * and phase. Callee-saved registers are stored in a 0x38-byte frame at entry and restored at the
 * end on every path.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_ric
{
[MethodImpl(MethodImplOptions.NoInlining)]
    public static void RicEntityHitByLightning(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        long product;
        bool destroy = false;
        // Opens a 0x38-byte stack frame holding RA and S0–S6; the reads at the end restore them,
        // so using another saved register would need a new slot here and there.
        c.SP -= 0x38U;
        mem.WriteU32(c.SP + 0x24U, c.S3);
        // S3 keeps the entity pointer for the whole call, because A0 is reused as the argument to
        // rand, rsin, rcos and the indirect call.
        c.S3 = c.A0;
        mem.WriteU32(c.SP + 0x34U, c.RA);
        mem.WriteU32(c.SP + 0x30U, c.S6);
        mem.WriteU32(c.SP + 0x2CU, c.S5);
        mem.WriteU32(c.SP + 0x28U, c.S4);
        mem.WriteU32(c.SP + 0x20U, c.S2);
        mem.WriteU32(c.SP + 0x1CU, c.S1);
        mem.WriteU32(c.SP + 0x18U, c.S0);
        // The high byte of the halfword at +0x30 picks how S0, the flag that ends state 1, is
        // computed; the low four bits of the same halfword later choose the band for the angle at
        // +0x7C.
        c.V0 = (uint)mem.ReadU16(c.S3 + 0x30U);
        c.V1 = c.V0 & 0xFF00U;
        c.V0 = 0X100U;
        c.S0 = 0U;
        // For mode 0x100, the counter at +0x9C is incremented and compared in the upper half of
        // the word, signed, against 0xA8 << 16. A new count of 169 gives 0xA90000 > 0xA80000 and
        // sets S0, while counts of 0x8000 and up turn negative and do not.
        if (c.V1 == c.V0) {
            c.V0 = (uint)mem.ReadU16(c.S3 + 0x9CU);
            c.V1 = 0XA8U << 16;
            c.V0 = c.V0 + 1U;
            c.A0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V1 < (int)c.A0 ? 1U : 0U);
            mem.WriteU16(c.S3 + 0x9CU, (ushort)c.V0);
        } else {
            c.V0 = 0X200U;
            // For mode 0x200, the same counter is compared as a signed 16-bit value, so S0 is set
            // once the new count reaches 145.
            if (c.V1 == c.V0) {
                c.V0 = (uint)mem.ReadU16(c.S3 + 0x9CU);
                c.V0 = c.V0 + 1U;
                mem.WriteU16(c.S3 + 0x9CU, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 145 ? 1U : 0U);
                if (c.V0 == 0U) {
                    c.S0 = 1U;
                }
            } else {
                // Any other mode sets S0 whenever the halfword at 0x80073404 is not 0xA, with no
                // counting.
                c.V0 = 0XAU;
                c.V1 = 0X8007U << 16;
                c.V1 = (uint)mem.ReadU16(c.V1 + 0X3404U);
                if (c.V1 != c.V0) {
                    c.S0 = 1U;
                }
            }
        }

        // Dispatches on the state at +0x2C: 1 moves, 0 initialises and 2 counts down, while 3 and
        // up fall straight through to the node update. V0 holds V1 < 2, so the else-if arm is
        // reached only for state 0.
        c.V1 = (uint)mem.ReadU16(c.S3 + 0x2CU);
        c.V0 = (uint)((int)c.V1 < 2 ? 1U : 0U);
        if (c.V1 == 1U) {
            // The angle at +0x7C is (mode & 0xF) << 9 plus a random 0..0x1FF, so each low mode
            // value owns its own 0x200-wide band; for example, low bits 3 give 0x600..0x7FF.
            c.RA = 0x80165928U;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 0X1FFU;
            c.V1 = (uint)mem.ReadU16(c.S3 + 0x30U);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0x80U);
            c.V1 = c.V1 & 0XFU;
            c.V1 = c.V1 << 9;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S3 + 0x7CU, (ushort)c.V1);
            c.RA = 0x80165948U;
            // rsin is fed the phase at +0x80 before it advances by the step at +0x82, and its
            // result stays in S2 as the amplitude for both axes.
            SoTN_main.rsin(c, m);
            c.S2 = c.V0;
            c.V0 = (uint)mem.ReadU16(c.S3 + 0x80U);
            c.V1 = (uint)mem.ReadU16(c.S3 + 0x82U);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0x7CU);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S3 + 0x80U, (ushort)c.V0);
            c.RA = 0x80165964U;
            SoTN_main.rcos(c, m);
            // The X offset is (rcos(angle) * S2) >> 7, then times 12 through ((v*2 + v) << 2). For
            // example, a product of 0x1000 gives 32 and then 384.
            product = (long)(int)c.V0 * (int)c.S2;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0x7CU);
            c.V1 = c.LO;
            c.V1 = (uint)((int)c.V1 >> 7);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.S1 = c.V0 << 2;
            c.RA = 0x80165984U;
            SoTN_main.rsin(c, m);
            // The Y offset is (rsin(angle) * S2) >> 7 times -14, built as (v - 8v) << 1, so 32
            // becomes -448.
            product = (long)(int)c.V0 * (int)c.S2;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = 0X8007U << 16;
            // Both offsets are added to the base words at 0x800733D8 and 0x800733DC, and the sums
            // overwrite +0 and +4 rather than accumulating.
            c.V0 = mem.ReadU32(c.V0 + 0X33D8U);
            c.V0 = c.S1 + c.V0;
            mem.WriteU32(c.S3, c.V0);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 7);
            c.V1 = c.V0 << 3;
            c.V0 = c.V0 - c.V1;
            c.A0 = c.V0 << 1;
            c.V0 = 0X8007U << 16;
            c.V0 = mem.ReadU32(c.V0 + 0X33DCU);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0x92U);
            c.V0 = c.A0 + c.V0;
            mem.WriteU32(c.S3 + 4U, c.V0);
            // A non-zero +0x92 also forces the transition when any of bits 1–3 of the word at
            // 0x80072F20 is set, whatever the mode test gave.
            if (c.V1 != 0U) {
                c.V0 = 0X8007U << 16;
                c.V0 = mem.ReadU32(c.V0 + 0X2F20U);
                c.V0 = c.V0 & 0XEU;
                if (c.V0 != 0U) {
                    c.S0 = 1U;
                }
            }
            // On transition, the timer at +0x90 gets 16 to 31 for state 2 to count down, and the
            // state becomes 2.
            if (c.S0 != 0U) {
                c.RA = 0x801659F4U;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 0XFU;
                c.V1 = (uint)mem.ReadU16(c.S3 + 0x2CU);
                c.V0 = c.V0 + 0X10U;
                mem.WriteU16(c.S3 + 0x90U, (ushort)c.V0);
                c.V1 = c.V1 + 1U;
                mem.WriteU16(c.S3 + 0x2CU, (ushort)c.V1);
            }
        } else if (c.V0 != 0U) {
            // A0 = 4 and A1 = 6 are the arguments to a call whose target address is read from a
            // fixed word. Its result is sign-extended from 16 bits and stored at +0x64, and -1
            // sends the entity to DestroyEntity_ric with no further setup.
            c.A0 = 4U;
            if (c.V1 == 0U) {
                c.V0 = 0X8004U << 16;
                c.V0 = mem.ReadU32(c.V0 - 0X3848U);
                c.A1 = 6U;
                c.RA = 0x801657ACU;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 0XFFFFFFFFU;
                mem.WriteU32(c.S3 + 0x64U, c.V0);
                if (c.V0 == c.V1) {
                    destroy = true;
                } else {
                    c.V0 = 0X882U << 16;
                    mem.WriteU32(c.S3 + 0x34U, c.V0);
                    c.RA = 0x801657CCU;
                    SoTN_main.rand(c, m);
                    // The initial angle uses the same mode band but only a random 0..0x3F. The
                    // phase at +0x80 is fully random and the step at +0x82 is 0x100..0x2FF.
                    c.V1 = (uint)mem.ReadU16(c.S3 + 0x30U);
                    c.V0 = c.V0 & 0X3FU;
                    c.V1 = c.V1 & 0XFU;
                    c.V1 = c.V1 << 9;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S3 + 0x7CU, (ushort)c.V1);
                    c.RA = 0x801657E8U;
                    SoTN_main.rand(c, m);
                    mem.WriteU16(c.S3 + 0x80U, (ushort)c.V0);
                    c.RA = 0x801657F0U;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 0X1FFU;
                    c.V1 = mem.ReadU32(c.S3 + 0x64U);
                    c.V0 = c.V0 + 0X100U;
                    mem.WriteU16(c.S3 + 0x82U, (ushort)c.V0);
                    // The node address is index * 52 + 0x80086FEC, since ((i*2 + i) << 2 + i) << 2
                    // = 52i; index 2 gives 0x80087054.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0X8008U << 16;
                    c.V1 = c.V1 + 0X6FECU;
                    c.S2 = c.V0 + c.V1;
                    // Walks the chain through each node's first word until a zero link. Every node
                    // gets the entity's halfwords at +2 and +6 in four coordinate slots, 0x80 in
                    // twelve bytes, 0x1A, 0x133, and the halfword at 0x800733FC minus 2.
                    if (c.S2 != 0U) {
                        c.S1 = 0X8015U << 16;
                        c.S1 = c.S1 + 0X5364U;
                        c.S0 = 0X80U;
                        do {
                            Interrupts.Poll(c, m);
                            c.V0 = (uint)mem.ReadU16(c.S3 + 0X2U);
                            mem.WriteU16(c.S2 + 0X2CU, (ushort)c.V0);
                            mem.WriteU16(c.S2 + 0X20U, (ushort)c.V0);
                            mem.WriteU16(c.S2 + 0X14U, (ushort)c.V0);
                            mem.WriteU16(c.S2 + 0X8U, (ushort)c.V0);
                            c.V1 = (uint)mem.ReadU16(c.S3 + 0X6U);
                            c.V0 = 0X1AU;
                            mem.WriteU16(c.S2 + 0X1AU, (ushort)c.V0);
                            mem.WriteU16(c.S2 + 0X2EU, (ushort)c.V1);
                            mem.WriteU16(c.S2 + 0X22U, (ushort)c.V1);
                            mem.WriteU16(c.S2 + 0X16U, (ushort)c.V1);
                            mem.WriteU16(c.S2 + 0XAU, (ushort)c.V1);
                            c.RA = 0x8016586CU;
                            // rand & 1, doubled, picks one of the two halfwords in the table at
                            // 0x80155364.
                            SoTN_main.rand(c, m);
                            c.V0 = c.V0 & 1U;
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 + c.S1;
                            c.V0 = (uint)mem.ReadU16(c.V0);
                            mem.WriteU16(c.S2 + 0XEU, (ushort)c.V0);
                            c.V1 = 0X8007U << 16;
                            c.V1 = (uint)mem.ReadU16(c.V1 + 0X33FCU);
                            c.V0 = 0X133U;
                            mem.WriteU8(c.S2 + 0X2AU, (byte)c.S0);
                            mem.WriteU8(c.S2 + 0X29U, (byte)c.S0);
                            mem.WriteU8(c.S2 + 0X28U, (byte)c.S0);
                            mem.WriteU8(c.S2 + 0X1EU, (byte)c.S0);
                            mem.WriteU8(c.S2 + 0X1DU, (byte)c.S0);
                            mem.WriteU8(c.S2 + 0X1CU, (byte)c.S0);
                            mem.WriteU8(c.S2 + 0X12U, (byte)c.S0);
                            mem.WriteU8(c.S2 + 0X11U, (byte)c.S0);
                            mem.WriteU8(c.S2 + 0X10U, (byte)c.S0);
                            mem.WriteU8(c.S2 + 0X6U, (byte)c.S0);
                            mem.WriteU8(c.S2 + 0X5U, (byte)c.S0);
                            mem.WriteU8(c.S2 + 0X4U, (byte)c.S0);
                            mem.WriteU16(c.S2 + 0X32U, (ushort)c.V0);
                            c.V1 = c.V1 - 2U;
                            mem.WriteU16(c.S2 + 0X26U, (ushort)c.V1);
                            c.S2 = mem.ReadU32(c.S2);
                        } while (c.S2 != 0U);
                    }
                    // +0x92 is set to 1 only when the word at 0x800733E4 is non-zero and the
                    // halfword at 0x80073404 is not 0x10; this arms the extra exit test in state
                    // 1.
                    c.V0 = 0X8007U << 16;
                    c.V0 = mem.ReadU32(c.V0 + 0X33E4U);
                    if (c.V0 == 0U) {
                        c.V0 = 0X10U;
                    } else {
                        c.V0 = 0X10U;
                        c.V1 = 0X8007U << 16;
                        c.V1 = (uint)mem.ReadU16(c.V1 + 0X3404U);
                        if (c.V1 == c.V0) {
                            c.V0 = 1U;
                        } else {
                            c.V0 = 1U;
                            mem.WriteU16(c.S3 + 0X92U, (ushort)c.V0);
                        }
                    }
                    // +0x94 starts at 16 and the state advances to 1.
                    c.V0 = (uint)mem.ReadU16(c.S3 + 0X2CU);
                    c.V1 = 0X10U;
                    mem.WriteU16(c.S3 + 0X94U, (ushort)c.V1);
                    c.V0 = c.V0 + 1U;
                    mem.WriteU16(c.S3 + 0X2CU, (ushort)c.V0);
                }
            }
        } else {
            c.V0 = 2U;
            if (c.V1 == c.V0) {
                // The timer is tested in its low 16 bits after decrementing, so a timer of 1
                // destroys the entity this frame, while one already at 0 wraps to 0xFFFF and keeps
                // running.
                c.V0 = (uint)mem.ReadU16(c.S3 + 0X90U);
                c.V0 = c.V0 - 1U;
                mem.WriteU16(c.S3 + 0X90U, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0U) {
                    destroy = true;
                } else {
                    // +0x94 drops by one per frame while positive as a signed halfword, then stays
                    // at 0; it scales the node spread further down.
                    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0X94U);
                    c.V1 = c.V0;
                    if ((int)c.V0 > 0) {
                        c.V0 = c.V1 - 1U;
                        mem.WriteU16(c.S3 + 0X94U, (ushort)c.V0);
                    }
                    c.RA = 0x80165A5CU;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 0XFFU;
                    c.V1 = (uint)mem.ReadU16(c.S3 + 0X30U);
                    c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0X80U);
                    c.V1 = c.V1 & 0XFU;
                    c.V1 = c.V1 << 9;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S3 + 0X7CU, (ushort)c.V1);
                    c.RA = 0x80165A7CU;
                    SoTN_main.rsin(c, m);
                    c.S2 = c.V0;
                    c.V0 = (uint)mem.ReadU16(c.S3 + 0X80U);
                    c.V1 = (uint)mem.ReadU16(c.S3 + 0X82U);
                    c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0X7CU);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S3 + 0X80U, (ushort)c.V0);
                    c.RA = 0x80165A98U;
                    SoTN_main.rcos(c, m);
                    c.S0 = c.V0;
                    c.RA = 0x80165AA0U;
                    SoTN_main.rand(c, m);
                    // The X multiplier is r % 8, truncated toward zero by adding 7 before the
                    // arithmetic shift when r is negative, plus 8. For example, r = 13 gives 5 + 8
                    // = 13 applied to (rcos * S2) >> 7.
                    product = (long)(int)c.S0 * (int)c.S2;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V1 = c.V0;
                    c.A0 = c.V1;
                    c.V0 = c.LO;
                    c.A1 = (uint)((int)c.V0 >> 7);
                    if ((int)c.V1 < 0) {
                        c.A0 = c.V1 + 7U;
                    }
                    c.V0 = (uint)((int)c.A0 >> 3);
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V1 - c.V0;
                    c.V0 = c.V0 + 8U;
                    product = (long)(int)c.A1 * (int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0X7CU);
                    c.S1 = c.LO;
                    c.RA = 0x80165AE0U;
                    SoTN_main.rsin(c, m);
                    c.S0 = c.V0;
                    c.RA = 0x80165AE8U;
                    SoTN_main.rand(c, m);
                    // Y uses a fresh random r with r % 8 + 10, applied to the negated -(rsin * S2)
                    // >> 7; for example, r = 3 gives a factor of 13.
                    product = (long)(int)c.S0 * (int)c.S2;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V1 = c.V0;
                    c.A0 = c.V1;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 7);
                    c.A1 = 0U - c.V0;
                    if ((int)c.V1 < 0) {
                        c.A0 = c.V1 + 7U;
                    }
                    c.V0 = (uint)((int)c.A0 >> 3);
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V1 - c.V0;
                    c.V0 = c.V0 + 0XAU;
                    product = (long)(int)c.A1 * (int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    // The word at +0x98 is read before it is lowered by 0x8000 (adding
                    // 0xFFFF8000), so Y uses the value from before this frame. Successive frames
                    // therefore add 0, -0x8000, -0x10000 and so on.
                    c.A0 = 0XFFFF8000U;
                    c.V0 = 0X8007U << 16;
                    c.V0 = mem.ReadU32(c.V0 + 0X33D8U);
                    c.A1 = mem.ReadU32(c.S3 + 0X98U);
                    c.V0 = c.S1 + c.V0;
                    mem.WriteU32(c.S3, c.V0);
                    c.V0 = mem.ReadU32(c.S3 + 0X98U);
                    c.V1 = 0X8007U << 16;
                    c.V1 = mem.ReadU32(c.V1 + 0X33DCU);
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU32(c.S3 + 0X98U, c.V0);
                    c.V0 = c.LO;
                    c.A0 = c.V0 + c.A1;
                    c.V1 = c.A0 + c.V1;
                    mem.WriteU32(c.S3 + 4U, c.V1);
                }
            }
        }

        if (destroy) {
            c.A0 = c.S3;
            c.RA = 0x80165A34U;
            DestroyEntity_ric(c, m);
        } else {
            // S5 and S6 are jittered centres: the halfword at +2 plus -4..+3, and the halfword at
            // +6 plus -24..+7.
            c.S4 = 0U;
            c.RA = 0x80165B60U;
            SoTN_main.rand(c, m);
            c.V1 = (uint)mem.ReadU16(c.S3 + 0X2U);
            c.V0 = c.V0 & 7U;
            c.V1 = c.V1 + c.V0;
            c.S5 = c.V1 - 4U;
            c.RA = 0x80165B74U;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 0X1FU;
            c.S1 = (uint)mem.ReadU16(c.S3 + 0X94U);
            c.V1 = (uint)mem.ReadU16(c.S3 + 0X6U);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 0X80U);
            c.V1 = c.V1 + c.V0;
            c.S6 = c.V1 - 0X18U;
            c.RA = 0x80165B90U;
            // The spread radius is rsin(phase) times +0x94 as a signed halfword, shifted right 12
            // bits logically into S1. Only its low 16 bits count, because S1 is sign-extended from
            // 16 bits before use.
            SoTN_main.rsin(c, m);
            c.V1 = c.S1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            product = (long)(int)c.V1 * (int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.T3 = 0XC0U;
            c.V1 = mem.ReadU32(c.S3 + 0X64U);
            c.T2 = 0XCFU;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0X8008U << 16;
            c.V1 = c.V1 + 0X6FECU;
            c.S2 = c.V0 + c.V1;
            c.V0 = c.LO;
            c.S1 = c.V0 >> 12;
            // Each of five passes copies the next node's 52 bytes into the current node T0 (three
            // 16-byte blocks, then one word). It then rewrites T0's link to that next node, since
            // the copy brought in the following link. Links are followed without a zero test, so
            // the chain must hold at least six nodes.
            do {
                Interrupts.Poll(c, m);
                c.T0 = c.S2;
                c.S2 = mem.ReadU32(c.S2);
                c.A3 = c.T0;
                c.A2 = c.S2;
                c.T1 = c.S2 + 0X30U;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.A2);
                    c.V1 = mem.ReadU32(c.A2 + 4U);
                    c.A0 = mem.ReadU32(c.A2 + 8U);
                    c.A1 = mem.ReadU32(c.A2 + 0XCU);
                    mem.WriteU32(c.A3, c.V0);
                    mem.WriteU32(c.A3 + 4U, c.V1);
                    mem.WriteU32(c.A3 + 8U, c.A0);
                    mem.WriteU32(c.A3 + 0XCU, c.A1);
                    c.A2 = c.A2 + 0X10U;
                    c.A3 = c.A3 + 0X10U;
                } while (c.A2 != c.T1);
                c.V0 = mem.ReadU32(c.A2);
                mem.WriteU32(c.A3, c.V0);
                // Pass n writes n*16 - 0x70 to +0xC and +0x24, and (n+1)*16 - 0x70 to +0x18 and
                // +0x30. Pass 0 gives bytes 0x90 and 0xA0; pass 4 gives 0xD0 and 0xE0.
                c.A0 = c.S4 << 4;
                c.A0 = c.A0 - 0X70U;
                c.V1 = c.S4 + 1U;
                c.V0 = c.V1 << 4;
                c.V0 = c.V0 - 0X70U;
                c.S4 = c.V1;
                mem.WriteU8(c.T0 + 0X30U, (byte)c.V0);
                mem.WriteU8(c.T0 + 0X18U, (byte)c.V0);
                c.V0 = (uint)((int)c.S4 < 5 ? 1U : 0U);
                mem.WriteU32(c.T0, c.S2);
                mem.WriteU8(c.T0 + 0X24U, (byte)c.A0);
                mem.WriteU8(c.T0 + 0XCU, (byte)c.A0);
                mem.WriteU8(c.T0 + 0X19U, (byte)c.T3);
                mem.WriteU8(c.T0 + 0XDU, (byte)c.T3);
                mem.WriteU8(c.T0 + 0X31U, (byte)c.T2);
                mem.WriteU8(c.T0 + 0X25U, (byte)c.T2);
            } while (c.V0 != 0U);
            // S2 now points at the sixth node; its previous points at +0x14/+0x16 and +0x2C/+0x2E
            // move to +0x8/+0xA and +0x20/+0x22 before new ones are computed.
            c.V0 = (uint)mem.ReadU16(c.S2 + 0X14U);
            c.V1 = (uint)mem.ReadU16(c.S2 + 0X16U);
            c.A0 = (uint)mem.ReadU16(c.S2 + 0X2CU);
            c.A1 = (uint)mem.ReadU16(c.S2 + 0X2EU);
            mem.WriteU16(c.S2 + 0X8U, (ushort)c.V0);
            mem.WriteU16(c.S2 + 0XAU, (ushort)c.V1);
            mem.WriteU16(c.S2 + 0X20U, (ushort)c.A0);
            mem.WriteU16(c.S2 + 0X22U, (ushort)c.A1);
            // The two new points use the angle at +0x7C plus and minus 0x400, sign-extended from
            // 16 bits. x is S5 + (((rcos >> 4) * S1) >> 8) and y is S6 - (((rsin >> 4) * S1) >>
            // 8); for example, rcos 0x800 with S1 = 16 gives an x step of (0x80 * 16) >> 8 = 8.
            c.S0 = (uint)mem.ReadU16(c.S3 + 0X7CU);
            c.S0 = c.S0 + 0X400U;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x80165C9CU;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.S1 = c.S1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            product = (long)(int)c.V0 * (int)c.S1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S5 + c.V0;
            mem.WriteU16(c.S2 + 0X14U, (ushort)c.V0);
            c.RA = 0x80165CC4U;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            product = (long)(int)c.V0 * (int)c.S1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 - c.V0;
            mem.WriteU16(c.S2 + 0X16U, (ushort)c.V0);
            c.S0 = (uint)mem.ReadU16(c.S3 + 0X7CU);
            c.S0 = c.S0 - 0X400U;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x80165CF8U;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            product = (long)(int)c.V0 * (int)c.S1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S5 + c.V0;
            mem.WriteU16(c.S2 + 0X2CU, (ushort)c.V0);
            c.RA = 0x80165D18U;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            product = (long)(int)c.V0 * (int)c.S1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 - c.V0;
            mem.WriteU16(c.S2 + 0X2EU, (ushort)c.V0);
            // +0x26 gets the halfword at 0x800733FC minus 2 when the phase's low 12 bits lie in
            // 0x400..0xBFF, and plus 2 otherwise. For example, phase 0x1500 has low bits 0x500 and
            // gets minus 2.
            c.V0 = (uint)mem.ReadU16(c.S3 + 0X80U);
            c.V1 = c.V0 & 0XFFFU;
            c.V0 = (uint)((int)c.V1 < 0x400 ? 1U : 0U);
            if (c.V0 == 0U && (int)c.V1 < 0xC00) {
                c.V0 = 0X8007U << 16;
                c.V0 = (uint)mem.ReadU16(c.V0 + 0X33FCU);
                c.V0 = c.V0 - 2U;
            } else {
                c.V0 = 0X8007U << 16;
                c.V0 = (uint)mem.ReadU16(c.V0 + 0X33FCU);
                c.V0 = c.V0 + 2U;
            }
            mem.WriteU16(c.S2 + 0X26U, (ushort)c.V0);
            // With S4 now 5, the sixth node continues the pass sequence with 0xE0 at +0xC/+0x24
            // and 0xF0 at +0x18/+0x30, plus the same 0xC0 and 0xCF bytes.
            c.V0 = c.S4 << 4;
            c.V0 = c.V0 - 0X70U;
            c.V1 = c.S4 << 4;
            c.V1 = c.V1 - 0X60U;
            mem.WriteU8(c.S2 + 0X24U, (byte)c.V0);
            mem.WriteU8(c.S2 + 0XCU, (byte)c.V0);
            c.V0 = 0XC0U;
            mem.WriteU8(c.S2 + 0X19U, (byte)c.V0);
            mem.WriteU8(c.S2 + 0XDU, (byte)c.V0);
            c.V0 = 0XCFU;
            mem.WriteU8(c.S2 + 0X30U, (byte)c.V1);
            mem.WriteU8(c.S2 + 0X18U, (byte)c.V1);
            mem.WriteU8(c.S2 + 0X31U, (byte)c.V0);
            mem.WriteU8(c.S2 + 0X25U, (byte)c.V0);
        }

        // Restores RA and S0–S6 and releases the frame; this is reached after DestroyEntity_ric as
        // well.
        c.RA = mem.ReadU32(c.SP + 0x34U);
        c.S6 = mem.ReadU32(c.SP + 0x30U);
        c.S5 = mem.ReadU32(c.SP + 0x2CU);
        c.S4 = mem.ReadU32(c.SP + 0x28U);
        c.S3 = mem.ReadU32(c.SP + 0x24U);
        c.S2 = mem.ReadU32(c.SP + 0x20U);
        c.S1 = mem.ReadU32(c.SP + 0x1CU);
        c.S0 = mem.ReadU32(c.SP + 0x18U);
        c.SP += 0x38U;
    }
}
