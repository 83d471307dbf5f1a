/*
 * Runs one per-frame update of an entity whose address arrives in A0, picking the behavior from
 * the halfword at entity offset 0x2C as a step number through a word table in emulated memory.
 * Step 0 sets the entity up from a 12-byte table row chosen by the low four bits of the halfword
 * at 0x30, then sets the step to that index plus one, so later frames run steps 1 to 4. Steps 1 to
 * 4 each end in RBO6_AnimateEntity and call DestroyEntity_rbo6 on the entity when it returns zero.
 * Before that, steps 2 to 4 change the word at 0xC, and step 3 also changes 0x8. All work goes
 * through CpuContext registers and PSMemory, with S0, S1 and RA kept in a 32-byte stack frame and
 * restored at L6.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo6
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019D894(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is not a PSMemory, so callers must pass that
        // memory type.
        var p = (PSMemory)m;

        // Opens a 32-byte frame and saves S0, S1 and RA. S1 then holds the entity address from A0,
        // so it survives every call below until L6 restores the saved values.
        c.SP -= 32u;
        p.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        p.WriteU32(c.SP + 24u, c.RA);
        p.WriteU32(c.SP + 16u, c.S0);
        // Step number at entity offset 0x2C. Values of 5 or more take the first branch, which
        // stores nothing and falls through to L6.
        c.V1 = p.ReadU16(c.S1 + 44u);
        c.V0 = c.V1 < 5u ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The table word is read from 0x801A0000 + step*4 - 0x32CC. For step 2 that is
            // 0x8019CD3C.
            c.At = 0x801A0000u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At - 0x32CCu);
            switch (c.V0)
            {
                case 0x8019D8D4u:
                    goto angularindex_0;
                case 0x8019D988u:
                    goto angularindex_1;
                case 0x8019D994u:
                    goto angularindex_2;
                case 0x8019D9B0u:
                    goto angularindex_3;
                case 0x8019DAD8u:
                    goto angularindex_4;
                default:
                    // A table word that matches none of the five labels is run through
                    // Dispatcher.Call, and the method returns right after it.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }

        angularindex_0:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x4E0u;
            c.RA = 0x8019D8E4u;
            RBO6_InitializeEntity(c, m);
            c.A0 = p.ReadU16(c.S1 + 0x30u);
            c.V0 = 0x80180000u;
            c.V0 = c.V0 + 0x6B4u;
            // The low four bits of the 0x30 halfword pick a row. V1 = index*3*4 gives a 12-byte
            // stride, so index 2 reads the row at 0x801806B4 + 24 = 0x801806CC.
            c.A0 = c.A0 & 0xFu;
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            // Row fields used here: halfword +4 plus 0x2E0 goes to 0x16, byte +6 to 0x18,
            // halfwords +0 and +2 to 0x54 and 0x5A, and word +8 to 0x80.
            c.V0 = p.ReadU16(c.V1 + 0x4u);
            c.V0 = c.V0 + 0x2E0u;
            p.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
            c.V0 = p.ReadU8(c.V1 + 0x6u);
            p.WriteU8(c.S1 + 0x18u, (byte)c.V0);
            c.V0 = p.ReadU16(c.V1);
            p.WriteU16(c.S1 + 0x54u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.V1 + 0x2u);
            p.WriteU16(c.S1 + 0x5Au, (ushort)c.V0);
            c.V0 = p.ReadU32(c.V1 + 0x8u);
            c.V1 = p.ReadU16(c.S1 + 0x30u);
            // The next step is the row index plus one, so index 0 leads to step 1 and index 3 to
            // step 4. Indexes above 3 give a step of 5 or more, which later frames skip.
            c.A0 = c.A0 + 1u;
            p.WriteU16(c.S1 + 0x2Cu, (ushort)c.A0);
            p.WriteU32(c.S1 + 0x80u, c.V0);
            // A nonzero high byte of the 0x30 halfword is copied down to 0x24. For 0x0312 the
            // halfword at 0x24 becomes 3.
            c.V0 = c.V1 & 0xFF00u;
            if (c.V0 == 0)
            {
                c.V0 = c.V0 >> 8;
            }
            else
            {
                c.V0 = c.V0 >> 8;
                p.WriteU16(c.S1 + 0x24u, (ushort)c.V0);
            }

            c.V0 = p.ReadU16(c.S1 + 0x30u);
            // If any of bits 4 to 7 of 0x30 are set, 0x16, 0x18 and 0x14 are overwritten with
            // fixed values. Either way step 0 jumps to L6 and does not animate this frame.
            c.V0 = c.V0 & 0xF0u;
            if (c.V0 == 0)
            {
                c.V0 = 0x819Fu;
                goto L6;
            }

            c.V0 = 0x819Fu;
            p.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
            c.V0 = 0x10u;
            p.WriteU8(c.S1 + 0x18u, (byte)c.V0);
            c.V0 = 0x1u;
            p.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            goto L6;
        angularindex_1:
            c.A0 = p.ReadU32(c.S1 + 0x80u);
            c.A1 = c.S1;
            goto L5;
        angularindex_2:
            c.RA = 0x8019D99Cu;
            // Step 2 calls func_801A8C88 and then sets the word at 0xC to 0xFFFF0000 before
            // animating.
            func_801A8C88(c, m);
            c.A1 = c.S1;
            c.A0 = p.ReadU32(c.S1 + 0x80u);
            c.V0 = 0xFFFF0000u;
            p.WriteU32(c.S1 + 0xCu, c.V0);
            goto L5;
        angularindex_3:
            c.V0 = p.ReadU16(c.S1 + 0x2Eu);
            if (c.V0 != 0)
            {
                c.V0 = 0xCu;
            }
            else
            {
                c.V0 = 0xCu;
                p.WriteU8(c.S1 + 0x19u, (byte)c.V0);
                c.V0 = 0x80u;
                p.WriteU8(c.S1 + 0x6Cu, (byte)c.V0);
                c.RA = 0x8019D9D0u;
                Dispatcher.Call(c, m, 0x801A54BCu);
                // Bit 0 of the 0x801A54BC result becomes the flag at 0x14, which later selects a
                // negated angle.
                c.V0 = c.V0 & 1u;
                p.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
                c.RA = 0x8019D9DCu;
                SoTN_main.rand(c, m);
                // rand is masked to 0..0xFFF and stored unnegated at 0x1E. The working angle in S0
                // is negated when 0x14 is set.
                c.V1 = c.V0 & 0xFFFu;
                c.V0 = p.ReadU16(c.S1 + 0x14u);
                c.S0 = c.V1;
                if (c.V0 == 0)
                {
                    p.WriteU16(c.S1 + 0x1Eu, (ushort)c.V1);
                }
                else
                {
                    p.WriteU16(c.S1 + 0x1Eu, (ushort)c.V1);
                    c.S0 = 0u - c.V1;
                }

                // Shifting left and then arithmetic-right by 16 sign-extends the angle, so a
                // negated 0xF00 stays -0xF00 (0xFFFFF100).
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x8019DA04u;
                SoTN_main.rsin(c, m);
                c.A0 = c.S0;
                // Multiplies by 40 as (v*4+v)*8. The rsin result goes to 0x8, and the negated rcos
                // result goes to 0xC.
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 3;
                p.WriteU32(c.S1 + 0x8u, c.V1);
                c.RA = 0x8019DA1Cu;
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 3;
                c.V1 = 0u - c.V1;
                p.WriteU32(c.S1 + 0xCu, c.V1);
                c.RA = 0x8019DA34u;
                Dispatcher.Call(c, m, 0x801A54BCu);
                // Another 0x801A54BC result, shifted left 4 plus 0x1000, is stored at 0x8C as the
                // scale used on every later frame.
                c.V0 = c.V0 << 4;
                c.V1 = p.ReadU16(c.S1 + 0x2Eu);
                c.V0 = c.V0 + 0x1000u;
                p.WriteU32(c.S1 + 0x8Cu, c.V0);
                c.V1 = c.V1 + 1u;
                p.WriteU16(c.S1 + 0x2Eu, (ushort)c.V1);
            }

            c.RA = 0x8019DA54u;
            func_801A8C88(c, m);
            // Every frame of step 3 rebuilds the same angle from 0x1E and the 0x14 flag. It also
            // decrements byte 0x6C, because adding 0xFF to a byte wraps to one less (0x80 becomes
            // 0x7F).
            c.S0 = p.ReadU16(c.S1 + 0x1Eu);
            c.V0 = p.ReadU8(c.S1 + 0x6Cu);
            c.V1 = p.ReadU16(c.S1 + 0x14u);
            c.V0 = c.V0 + 0xFFu;
            if (c.V1 == 0)
            {
                p.WriteU8(c.S1 + 0x6Cu, (byte)c.V0);
            }
            else
            {
                p.WriteU8(c.S1 + 0x6Cu, (byte)c.V0);
                c.S0 = 0u - c.S0;
            }

            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x8019DA80u;
            SoTN_main.rsin(c, m);
            c.V1 = p.ReadU32(c.S1 + 0x8Cu);
            // Only the low word of the signed product is used, shifted right 12. An rsin of 0x800
            // times a 0x8C value of 0x1000 adds 0x800 to the word at 0x8.
            long mult_signed = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mult_signed;
            c.HI = (uint)(mult_signed >> 32);
            c.A0 = c.S0;
            c.V1 = p.ReadU32(c.S1 + 0x8u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + c.V1;
            p.WriteU32(c.S1 + 0x8u, c.V0);
            c.RA = 0x8019DAA8u;
            SoTN_main.rcos(c, m);
            c.V1 = p.ReadU32(c.S1 + 0x8Cu);
            // Negating 0x8C before multiplying by rcos flips the sign of the 0xC update, matching
            // the negated rcos used when seeding.
            c.V1 = 0u - c.V1;
            long mult_signed2 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)mult_signed2;
            c.HI = (uint)(mult_signed2 >> 32);
            c.A1 = c.S1;
            c.A0 = p.ReadU32(c.S1 + 0x80u);
            c.V1 = p.ReadU32(c.S1 + 0xCu);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + c.V1;
            p.WriteU32(c.S1 + 0xCu, c.V0);
            goto L5;
        angularindex_4:
            c.V0 = p.ReadU16(c.S1 + 0x2Eu);
            if (c.V0 != 0)
            {
                c.V0 = 0x8u;
            }
            else
            {
                // First frame of step 4: byte 0x19 becomes 8, byte 0x6C becomes 0x80, and bit 0 of
                // a 0x801A54BC result goes to the 0x14 flag.
                c.V0 = 0x8u;
                p.WriteU8(c.S1 + 0x19u, (byte)c.V0);
                c.V0 = 0x80u;
                p.WriteU8(c.S1 + 0x6Cu, (byte)c.V0);
                c.RA = 0x8019DAF8u;
                Dispatcher.Call(c, m, 0x801A54BCu);
                c.V0 = c.V0 & 1u;
                p.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
                c.RA = 0x8019DB04u;
                Dispatcher.Call(c, m, 0x801A54BCu);
                // A0 builds 0xFFFD8000 for 0xC. The word at 0x8 becomes the next 0x801A54BC result
                // shifted left 9 plus 0xFFFF0000, so a result of 0 stores 0xFFFF0000.
                c.A0 = 0xFFFD0000u;
                c.A0 = c.A0 | 0x8000u;
                c.V0 = c.V0 << 9;
                c.V1 = 0xFFFF0000u;
                c.V0 = c.V0 + c.V1;
                p.WriteU32(c.S1 + 0x8u, c.V0);
                p.WriteU32(c.S1 + 0xCu, c.A0);
                c.RA = 0x8019DB24u;
                Dispatcher.Call(c, m, 0x801A54BCu);
                // The per-frame step at 0x90 is -(result << 4) - 0x1000. For a result of 1 that is
                // -0x1010.
                c.V0 = c.V0 << 4;
                c.V0 = 0u - c.V0;
                c.V1 = p.ReadU16(c.S1 + 0x2Eu);
                c.V0 = c.V0 - 0x1000u;
                p.WriteU32(c.S1 + 0x90u, c.V0);
                c.V1 = c.V1 + 1u;
                p.WriteU16(c.S1 + 0x2Eu, (ushort)c.V1);
            }

            // Each frame of step 4 adds the word at 0x90 to 0xC and decrements byte 0x6C before
            // animating.
            c.RA = 0x8019DB48u;
            func_801A8C88(c, m);
            c.A1 = c.S1;
            c.A0 = p.ReadU32(c.S1 + 0x80u);
            c.V0 = p.ReadU32(c.S1 + 0xCu);
            c.A2 = p.ReadU32(c.S1 + 0x90u);
            c.V1 = p.ReadU8(c.S1 + 0x6Cu);
            c.V0 = c.V0 + c.A2;
            c.V1 = c.V1 + 0xFFu;
            p.WriteU32(c.S1 + 0xCu, c.V0);
            p.WriteU8(c.S1 + 0x6Cu, (byte)c.V1);
        L5:
            c.RA = 0x8019DB74u;
            // A zero return from RBO6_AnimateEntity makes DestroyEntity_rbo6 run with the entity
            // in A0.
            RBO6_AnimateEntity(c, m);
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
                c.RA = 0x8019DB84u;
                DestroyEntity_rbo6(c, m);
            }
        }

    L6:
        c.RA = p.ReadU32(c.SP + 24u);
        c.S1 = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
