/*
 * Runs one update of the entity whose address arrives in A0, working on a shared CpuContext and
 * PSMemory. It saves RA and S0–S3 in a 40-byte stack frame and keeps the entity in S1. If the step
 * halfword at +44 is below 8 and the entity pointed to by +136 does not hold 0x4A at +38,
 * SetStep_no0(8) runs. The step (0–16) then selects a code address from a word table, and the
 * switch runs the handler keyed by that address; handlers read and write entity fields and call
 * helpers by name or through Dispatch.Call. Most cases end in one of two epilogues chosen by
 * shortFrame, while the default case and two others hand control on and return with the frame
 * still in place.
 */
using Dispatch = ZalriVel.Runtime.Dispatch.Dispatcher;
using Interrupts = ZalriVel.Runtime.Interrupts;

namespace Recompiled
{
    public static partial class SoTN_no0
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityOuijaTableComponent(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // Callers must pass a PSMemory; any other IMemory makes this cast throw
            // InvalidCastException.
            ZalriVel.Runtime.Memory.PSMemory ps = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Set by the cases that address their entity through S0; it selects the shorter
            // epilogue at the end, which restores RA, S1 and S0 from SP+32, SP+28 and SP+24 and
            // leaves S2 and S3 untouched.
            bool shortFrame = false;
            // Reserves 40 bytes; the saves below use offsets 16 to 32 from this SP, and both
            // epilogues read the same offsets, so SP must be unchanged when the switch finishes.
            // Unchecked arithmetic keeps 32-bit wraparound.
            c.SP = unchecked(c.SP - 40);
            ps.WriteU32(c.SP + 20, c.S1);
            // S1 holds the entity for the rest of the call, because every helper call below
            // reloads A0 with its own argument.
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 32, c.RA);
            ps.WriteU32(c.SP + 28, c.S3);
            ps.WriteU32(c.SP + 24, c.S2);
            ps.WriteU32(c.SP + 16, c.S0);
            // The step halfword. Only steps 0–7 are checked against the linked entity; 8 and above
            // skip straight to dispatch.
            c.V0 = ps.ReadU16(c.S1 + 44);
            c.V0 = (c.V0 < 8) ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = 0x4A;
            }
            else
            {
                c.V0 = 0x4A;
                // S0 gets the pointer stored at +136, and that entity's halfword at +38 is
                // compared with 0x4A. Example: step 3 and a value of 0x10 there gives SetStep_no0
                // with A0 = 8.
                c.S0 = ps.ReadU32(c.S1 + 136);
                c.V1 = ps.ReadU16(c.S0 + 38);
                if (c.V1 != c.V0)
                {
                    c.A0 = 0x8;
                    // Each helper call is preceded by loading RA with the address the call returns
                    // to; the same pattern recurs before every named call and Dispatch.Call below.
                    c.RA = 0x801DC1E4;
                    SetStep_no0(c, m);
                }
            }
            // The step is read again rather than reused, so a change SetStep_no0 makes to +44 is
            // acted on in this same call.
            c.V1 = ps.ReadU16(c.S1 + 44);
            // Steps 17 and above match nothing: the switch is skipped and only the full epilogue
            // runs.
            c.V0 = (c.V1 < 0x11) ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = unchecked(c.V1 << 2);
            }
            else
            {
                // Table index is step × 4. Example: step 2 reads the word at 0x801C0000 + 6080 +
                // 8; that word is a code address, and the switch compares it with the case labels.
                c.V0 = unchecked(c.V1 << 2);
                c.At = 0x801C0000;
                c.At += c.V0;
                c.V0 = ps.ReadU32(c.At + 6080);
                uint switchValue = c.V0;
                // A table value equal to none of the labels falls to default, which continues at
                // that address instead of returning normally.
                switch (switchValue)
                {
                    // Setup handler: InitializeEntity_no0 with the descriptor at 0x80180000+3104,
                    // then the halfword at +48 picks the value written to +86. Trace: 0 gives 10,
                    // 1 gives 12, 2 gives 14 and 3 gives 15, and the last two also clear +60 and
                    // set the step to 16. Any value of 4 or more writes nothing.
                    case 2149433872:
                    {
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 3104;
                        c.RA = 0x801DC220;
                        InitializeEntity_no0(c, m);
                        c.V1 = ps.ReadU16(c.S1 + 48);
                        c.V0 = 1;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                            c.V0 = 12;
                            ps.WriteU16(c.S1 + 86, unchecked((ushort)c.V0));
                            break;
                        }
                        // V1 is an unsigned halfword, so this signed test passes only for 0 and 1;
                        // 1 has already left through the branch above.
                        c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                        if (c.V0 != 0)
                        {
                            c.V0 = 10;
                            if (c.V1 == 0)
                            {
                                ps.WriteU16(c.S1 + 86, unchecked((ushort)c.V0));
                            }
                            break;
                        }
                        // Parameters 2 and 3 share one tail through this flag, writing +86,
                        // clearing +60 and jumping to step 16 in that order.
                        bool setup = false;
                        c.V0 = 2;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 3;
                            c.V0 = 14;
                            setup = true;
                        }
                        else
                        {
                            c.V0 = 3;
                            if (c.V1 == c.V0)
                            {
                                c.V0 = 15;
                                setup = true;
                            }
                            else
                            {
                                c.V0 = 15;
                            }
                        }
                        if (setup)
                        {
                            ps.WriteU16(c.S1 + 86, unchecked((ushort)c.V0));
                            c.V0 = 16;
                            ps.WriteU16(c.S1 + 60, unchecked((ushort)0));
                            ps.WriteU16(c.S1 + 44, unchecked((ushort)c.V0));
                        }
                        break;
                    }
                    // Waits: while the word at +132 is zero nothing changes, and the first call
                    // that finds it non-zero sets step 2.
                    case 2149434000:
                        c.V0 = ps.ReadU32(c.S1 + 132);
                        if (c.V0 == 0)
                        {
                            c.V0 = 2;
                            break;
                        }
                        c.V0 = 2;
                        ps.WriteU16(c.S1 + 44, unchecked((ushort)c.V0));
                        break;
                    // Steers toward a point that circles the entity at +136: MoveEntity_no0 moves
                    // first, then a target point is built from the angle at +142 and velocity is
                    // aimed at it.
                    case 2149434024:
                        c.RA = 0x801DC2B0;
                        MoveEntity_no0(c, m);
                        c.S0 = ps.ReadU32(c.S1 + 136);
                        // The angle at +142 is sign-extended and passed to rcos here and again to
                        // rsin below, because A0 is reloaded from the same field.
                        c.A0 = unchecked((uint)(short)ps.ReadU16(c.S1 + 142));
                        c.V0 = unchecked((uint)(short)ps.ReadU16(c.S0 + 6));
                        c.S2 = unchecked((uint)(short)ps.ReadU16(c.S0 + 2));
                        // Centre of the circle: X from the linked entity's +2 in S2, Y from its +6
                        // minus 32 in S3.
                        c.S3 = c.V0 - 32;
                        c.RA = 0x801DC2C8;
                        SoTN_main.rcos(c, m);
                        // rcos and rsin results are treated as fixed point with 4096 as 1.0, as
                        // every >>12 after a product shows. Here ×8 then >>12 gives a vertical
                        // offset of at most 8; angle 0 gives 4096×8>>12 = 8.
                        c.V0 = unchecked(c.V0 << 3);
                        c.V0 = (uint)(((int)c.V0) >> 12);
                        c.A0 = unchecked((uint)(short)ps.ReadU16(c.S1 + 142));
                        c.S3 = c.S3 + c.V0;
                        c.RA = 0x801DC2DC;
                        SoTN_main.rsin(c, m);
                        // Shifts and adds give rsin × 18 (9 × 2), so the horizontal radius is 18.
                        // Angle 1024 gives 4096×18>>12 = 18.
                        c.V1 = unchecked(c.V0 << 3);
                        c.V1 = c.V1 + c.V0;
                        c.V1 = unchecked(c.V1 << 1);
                        c.V1 = (uint)(((int)c.V1) >> 12);
                        c.S2 = c.S2 + c.V1;
                        // Subtracting this entity's own +2 and +6 turns S2 and S3 into the vector
                        // from this entity to the target point.
                        c.V0 = unchecked((uint)(short)ps.ReadU16(c.S1 + 2));
                        c.V1 = unchecked((uint)(short)ps.ReadU16(c.S1 + 6));
                        c.S2 = c.S2 - c.V0;
                        c.S3 = c.S3 - c.V1;
                        // ratan2 takes the Y difference in A0 and the X difference in A1.
                        c.A0 = c.S3;
                        c.A1 = c.S2;
                        c.RA = 0x801DC30C;
                        SoTN_main.ratan2(c, m);
                        // Only the low 16 bits of the angle are kept, sign-extended, and S0 holds
                        // them across both trigonometry calls.
                        c.S0 = unchecked(c.V0 << 16);
                        c.S0 = (uint)(((int)c.S0) >> 16);
                        c.A0 = c.S0;
                        c.RA = 0x801DC31C;
                        SoTN_main.rcos(c, m);
                        c.A0 = c.S0;
                        // cos × 3, then <<15 and >>12, is cos × 24 overall. Angle 0 gives 4096×24
                        // = 98304 (0x18000) in +8; the largest product, 4096×3×32768, still fits
                        // in a signed 32-bit value.
                        c.V1 = unchecked(c.V0 << 1);
                        c.V1 = c.V1 + c.V0;
                        c.V1 = unchecked(c.V1 << 15);
                        c.V1 = (uint)(((int)c.V1) >> 12);
                        ps.WriteU32(c.S1 + 8, c.V1);
                        c.RA = 0x801DC338;
                        SoTN_main.rsin(c, m);
                        c.V1 = unchecked(c.V0 << 1);
                        c.V1 = c.V1 + c.V0;
                        c.V1 = unchecked(c.V1 << 15);
                        // The parameter at +48 picks the direction of travel: 0 lowers the angle
                        // at +142 by 48 per call, any other value raises it by 48, wrapping in 16
                        // bits.
                        c.V0 = ps.ReadU16(c.S1 + 48);
                        c.V1 = (uint)(((int)c.V1) >> 12);
                        if (c.V0 == 0)
                        {
                            ps.WriteU32(c.S1 + 12, c.V1);
                            c.V0 = ps.ReadU16(c.S1 + 142);
                            c.V0 = c.V0 - 48;
                        }
                        else
                        {
                            ps.WriteU32(c.S1 + 12, c.V1);
                            c.V0 = ps.ReadU16(c.S1 + 142);
                            c.V0 = c.V0 + 48;
                        }
                        ps.WriteU16(c.S1 + 142, unchecked((ushort)c.V0));
                        // Step 3 is reached only when both |dx| and |dy| from before ratan2 are
                        // below 2, that is, within 1 unit of the target point on each axis.
                        if ((int)c.S2 >= 0)
                        {
                            c.V0 = c.S2;
                        }
                        else
                        {
                            c.V0 = c.S2;
                            c.V0 = 0u - c.V0;
                        }
                        c.V0 = ((int)c.V0 < 2) ? 1U : 0U;
                        if (c.V0 == 0) break;
                        if ((int)c.S3 >= 0)
                        {
                            c.V0 = c.S3;
                        }
                        else
                        {
                            c.V0 = c.S3;
                            c.V0 = 0u - c.V0;
                        }
                        c.V0 = ((int)c.V0 < 2) ? 1U : 0U;
                        if (c.V0 == 0)
                        {
                            c.V0 = 3;
                            break;
                        }
                        c.V0 = 3;
                        ps.WriteU16(c.S1 + 44, unchecked((ushort)c.V0));
                        break;
                    // Same circling target as the previous handler, but the point is written
                    // straight into +2 and +6 instead of being steered toward, and the angle still
                    // moves by ±48 per call.
                    case 2149434280:
                        c.S0 = ps.ReadU32(c.S1 + 136);
                        c.A0 = unchecked((uint)(short)ps.ReadU16(c.S1 + 142));
                        c.V0 = unchecked((uint)(short)ps.ReadU16(c.S0 + 6));
                        c.S2 = unchecked((uint)(short)ps.ReadU16(c.S0 + 2));
                        c.S3 = c.V0 - 32;
                        c.RA = 0x801DC3C0;
                        SoTN_main.rcos(c, m);
                        c.V0 = unchecked(c.V0 << 3);
                        c.V0 = (uint)(((int)c.V0) >> 12);
                        c.A0 = unchecked((uint)(short)ps.ReadU16(c.S1 + 142));
                        c.S3 = c.S3 + c.V0;
                        c.RA = 0x801DC3D4;
                        SoTN_main.rsin(c, m);
                        c.V1 = unchecked(c.V0 << 3);
                        c.V1 = c.V1 + c.V0;
                        c.V1 = unchecked(c.V1 << 1);
                        c.V1 = (uint)(((int)c.V1) >> 12);
                        c.V0 = ps.ReadU16(c.S1 + 48);
                        c.S2 = c.S2 + c.V1;
                        // X is stored before the +48 test because both branches store Y the same
                        // way; only the angle step differs.
                        ps.WriteU16(c.S1 + 2, unchecked((ushort)c.S2));
                        if (c.V0 == 0)
                        {
                            ps.WriteU16(c.S1 + 6, unchecked((ushort)c.S3));
                            c.V0 = ps.ReadU16(c.S1 + 142);
                            c.V0 = c.V0 - 48;
                        }
                        else
                        {
                            ps.WriteU16(c.S1 + 6, unchecked((ushort)c.S3));
                            c.V0 = ps.ReadU16(c.S1 + 142);
                            c.V0 = c.V0 + 48;
                        }
                        ps.WriteU16(c.S1 + 142, unchecked((ushort)c.V0));
                        // A non-zero word at +144 launches the entity at the entity stored at the
                        // fixed address 0x80070000+13272, using GetAngleBetweenEntities_no0 with
                        // this entity in A0.
                        c.V0 = ps.ReadU32(c.S1 + 144);
                        if (c.V0 == 0) break;
                        c.A1 = 0x80070000;
                        c.A1 = c.A1 + 13272;
                        c.A0 = c.S1;
                        c.RA = 0x801DC434;
                        GetAngleBetweenEntities_no0(c, m);
                        c.S0 = unchecked(c.V0 << 16);
                        c.S0 = (uint)(((int)c.S0) >> 16);
                        c.A0 = c.S0;
                        c.RA = 0x801DC444;
                        SoTN_main.rcos(c, m);
                        c.A0 = c.S0;
                        // <<18 then >>12 is ×64: heading 0 gives 4096×64 = 262144 (0x40000) in +8,
                        // and rsin fills +12 the same way before the step becomes 4.
                        c.V0 = unchecked(c.V0 << 18);
                        c.V0 = (uint)(((int)c.V0) >> 12);
                        ps.WriteU32(c.S1 + 8, c.V0);
                        c.RA = 0x801DC458;
                        SoTN_main.rsin(c, m);
                        c.V0 = unchecked(c.V0 << 18);
                        c.V0 = (uint)(((int)c.V0) >> 12);
                        ps.WriteU32(c.S1 + 12, c.V0);
                        c.V0 = 4;
                        ps.WriteU16(c.S1 + 44, unchecked((ushort)c.V0));
                        break;
                    // Flight handler. With +144 set, bit 7 of the byte at +72 clears +144; any
                    // other non-zero byte stops motion by zeroing both velocity words and leaves
                    // +144 set.
                    case 2149434480:
                        c.V0 = ps.ReadU32(c.S1 + 144);
                        c.V1 = ps.ReadU8(c.S1 + 72);
                        if (c.V0 != 0)
                        {
                            c.V0 = c.V1 & 128;
                            if (c.V0 != 0)
                            {
                                ps.WriteU32(c.S1 + 144, 0);
                            }
                            else if (c.V1 != 0)
                            {
                                ps.WriteU32(c.S1 + 8, 0);
                                ps.WriteU32(c.S1 + 12, 0);
                            }
                        }
                        c.RA = 0x801DC4AC;
                        MoveEntity_no0(c, m);
                        // Damping: each velocity loses 1/32 of itself per call, rounded toward
                        // zero because negatives get +31 before the arithmetic shift. Examples:
                        // 0x40000 becomes 0x3E000, and -100 gives (-69>>5) = -3, so -97.
                        c.V1 = ps.ReadU32(c.S1 + 8);
                        if ((int)c.V1 >= 0)
                        {
                            c.V0 = c.V1;
                        }
                        else
                        {
                            c.V0 = c.V1;
                            c.V0 = c.V1 + 31;
                        }
                        c.V0 = (uint)(((int)c.V0) >> 5);
                        c.A0 = ps.ReadU32(c.S1 + 12);
                        c.V0 = c.V1 - c.V0;
                        ps.WriteU32(c.S1 + 8, c.V0);
                        if ((int)c.A0 >= 0)
                        {
                            c.V1 = c.A0;
                        }
                        else
                        {
                            c.V1 = c.A0;
                            c.V1 = c.A0 + 31;
                        }
                        c.V1 = (uint)(((int)c.V1) >> 5);
                        c.V1 = c.A0 - c.V1;
                        c.V0 = ps.ReadU32(c.S1 + 8);
                        // Both damped speeds are tested against 32767: if |+8| or |+12| is still
                        // above it the handler stops, otherwise +144 is cleared and the step
                        // returns to 2. The new Y speed is stored on both paths first.
                        c.A0 = 32767;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = 0u - c.V0;
                        }
                        c.V0 = ((int)c.A0 < (int)c.V0) ? 1U : 0U;
                        if (c.V0 != 0)
                        {
                            ps.WriteU32(c.S1 + 12, c.V1);
                            break;
                        }
                        ps.WriteU32(c.S1 + 12, c.V1);
                        if ((int)c.V1 >= 0)
                        {
                            c.V0 = c.V1;
                        }
                        else
                        {
                            c.V0 = c.V1;
                            c.V0 = 0u - c.V0;
                        }
                        c.V0 = ((int)c.A0 < (int)c.V0) ? 1U : 0U;
                        if (c.V0 != 0)
                        {
                            c.V0 = 2;
                            break;
                        }
                        c.V0 = 2;
                        ps.WriteU32(c.S1 + 144, 0);
                        ps.WriteU16(c.S1 + 44, unchecked((ushort)c.V0));
                        break;
                    // Spin-then-spawn handler driven by the substep at +46: 0 resets and starts
                    // spinning, 1 spins, 2 counts down, and other values do nothing.
                    case 2149434664:
                    {
                        c.V1 = ps.ReadU16(c.S1 + 46);
                        c.V0 = 1;
                        bool spin = true;
                        bool countdown = false;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                        }
                        else
                        {
                            c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                            if (c.V0 != 0)
                            {
                                // Substep 0 clears +60 and both velocity words, sets byte +25 to 4
                                // and moves to substep 1; spin stays true, so the first spin runs
                                // in this same call.
                                if (c.V1 == 0)
                                {
                                    c.V1 = 4;
                                    c.V0 = ps.ReadU16(c.S1 + 46);
                                    ps.WriteU16(c.S1 + 60, unchecked((ushort)0));
                                    ps.WriteU32(c.S1 + 8, 0);
                                    ps.WriteU32(c.S1 + 12, 0);
                                    ps.WriteU8(c.S1 + 25, unchecked((byte)c.V1));
                                    c.V0 = c.V0 + 1;
                                    ps.WriteU16(c.S1 + 46, unchecked((ushort)c.V0));
                                }
                                else
                                {
                                    c.V1 = 4;
                                    spin = false;
                                }
                            }
                            else
                            {
                                c.V0 = 2;
                                spin = false;
                                countdown = c.V1 == c.V0;
                            }
                        }
                        // Spinning adds 64 to the halfword at +30 each call (16-bit wrap) and
                        // tests bit 0 of UnkCollisionFunc3_no0 with the descriptor at
                        // 0x80180000+9700; while that bit is clear nothing else changes.
                        if (spin)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 30);
                            c.A0 = 0x80180000;
                            c.A0 = c.A0 + 9700;
                            c.V0 = c.V0 + 64;
                            ps.WriteU16(c.S1 + 30, unchecked((ushort)c.V0));
                            c.RA = 0x801DC598;
                            UnkCollisionFunc3_no0(c, m);
                            c.V0 = c.V0 & 1;
                            if (c.V0 == 0)
                            {
                                c.A0 = 0x622;
                                break;
                            }
                            // On bit 0 set: byte +25 is cleared, +128 is loaded with 32 for the
                            // countdown, +86 is incremented, the routine at 2149369432 runs with
                            // A0 = 0x622, and the substep becomes 2.
                            c.A0 = 0x622;
                            c.V0 = ps.ReadU16(c.S1 + 86);
                            c.V1 = 32;
                            ps.WriteU8(c.S1 + 25, unchecked((byte)0));
                            ps.WriteU16(c.S1 + 128, unchecked((ushort)c.V1));
                            c.V0 = c.V0 + 1;
                            ps.WriteU16(c.S1 + 86, unchecked((ushort)c.V0));
                            c.RA = 0x801DC5C0;
                            Dispatch.Call(c, m, 2149369432);
                            c.V0 = ps.ReadU16(c.S1 + 46);
                            c.V0 = c.V0 + 1;
                            ps.WriteU16(c.S1 + 46, unchecked((ushort)c.V0));
                        }
                        else if (countdown)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 128);
                            c.V0 = c.V0 - 1;
                            ps.WriteU16(c.S1 + 128, unchecked((ushort)c.V0));
                            c.V0 = unchecked(c.V0 << 16);
                            if (c.V0 == 0)
                            {
                                c.A0 = 0x80080000;
                                c.A0 = c.A0 - 10152;
                                c.A1 = c.A0 + 6016;
                                c.RA = 0x801DC600;
                                // AllocEntity_no0 gets a range from A0 to A0+6016 and returns 0
                                // when nothing is free; in that case no child is made, but the
                                // call with 0x691 and DestroyEntity_no0 still run.
                                AllocEntity_no0(c, m);
                                c.S0 = c.V0;
                                if (c.S0 == 0)
                                {
                                    c.A0 = 2;
                                }
                                else
                                {
                                    c.A0 = 2;
                                    c.A1 = c.S1;
                                    c.A2 = c.S0;
                                    c.RA = 0x801DC618;
                                    CreateEntityFromEntity_no0(c, m);
                                    // The new entity is filled by CreateEntityFromEntity_no0 from
                                    // this one with A0 = 2, then its +48 is cleared.
                                    ps.WriteU16(c.S0 + 48, unchecked((ushort)0));
                                }
                                c.A0 = 0x691;
                                c.RA = 0x801DC624;
                                Dispatch.Call(c, m, 2149369432);
                                c.A0 = c.S1;
                                c.RA = 0x801DC62C;
                                DestroyEntity_no0(c, m);
                            }
                        }
                        break;
                    }
                    // No work in this state; the full epilogue runs.
                    case 2149434924:
                        break;
                    // This and the next five cases read and write entity fields through S0 instead
                    // of S1 and set shortFrame. Here: InitializeEntity_no0 with 0x80180000+3116,
                    // then +86 = 16.
                    case 2149435424:
                        shortFrame = true;
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 3116;
                        c.RA = 0x801DC830;
                        InitializeEntity_no0(c, m);
                        // Bit 0 of +48 clear gives step 1; set gives +20 = 1, +8 = 320, +12 = 160
                        // and step 2. A non-zero signed halfword at +124 then overrides either
                        // result with step 3.
                        c.V0 = ps.ReadU16(c.S0 + 48);
                        c.V1 = 16;
                        c.V0 = c.V0 & 1;
                        if (c.V0 == 0)
                        {
                            ps.WriteU16(c.S0 + 86, unchecked((ushort)c.V1));
                            c.V0 = 1;
                        }
                        else
                        {
                            ps.WriteU16(c.S0 + 86, unchecked((ushort)c.V1));
                            c.V0 = 1;
                            ps.WriteU16(c.S0 + 20, unchecked((ushort)c.V0));
                            c.V0 = 320;
                            ps.WriteU32(c.S0 + 8, c.V0);
                            c.V0 = 160;
                            ps.WriteU32(c.S0 + 12, c.V0);
                            c.V0 = 2;
                        }
                        ps.WriteU16(c.S0 + 44, unchecked((ushort)c.V0));
                        c.V0 = unchecked((uint)(short)ps.ReadU16(c.S0 + 124));
                        if (c.V0 == 0)
                        {
                            c.V0 = 3;
                            break;
                        }
                        c.V0 = 3;
                        ps.WriteU16(c.S0 + 44, unchecked((ushort)c.V0));
                        break;
                    // Calls 2149349680 with the descriptor at 0x80180000+9792 and the entity in
                    // A1, then UpdateFacingDirection_no0.
                    case 2149435512:
                        shortFrame = true;
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 9792;
                        c.A1 = c.S0;
                        c.RA = 0x801DC888;
                        Dispatch.Call(c, m, 2149349680);
                        c.RA = 0x801DC890;
                        UpdateFacingDirection_no0(c, m);
                        c.RA = 0x801DC898;
                        GetDistanceToPlayerX_no0(c, m);
                        // Signed distance tests: step 3 only when the X distance is below 96 and
                        // the Y distance below 64; otherwise the step stays as it is.
                        c.V0 = ((int)c.V0 < 96) ? 1U : 0U;
                        if (c.V0 == 0) break;
                        c.RA = 0x801DC8AC;
                        GetDistanceToPlayerY_no0(c, m);
                        c.V0 = ((int)c.V0 < 64) ? 1U : 0U;
                        if (c.V0 == 0)
                        {
                            c.V0 = 3;
                            break;
                        }
                        c.V0 = 3;
                        ps.WriteU16(c.S0 + 44, unchecked((ushort)c.V0));
                        break;
                    // Clears the halfword at +36, then MoveEntity_no0.
                    case 2149435584:
                        shortFrame = true;
                        ps.WriteU16(c.S0 + 36, unchecked((ushort)0));
                        c.RA = 0x801DC8C8;
                        MoveEntity_no0(c, m);
                        break;
                    // Jump chooser: picks an index A0 from 0 to 4, uses it to load a velocity pair
                    // and possibly run a call, then advances the step by 1.
                    case 2149435600:
                    {
                        shortFrame = true;
                        c.RA = 0x801DC8D8;
                        UpdateFacingDirection_no0(c, m);
                        // A halfword at +68 from 1 to 3 selects index 2 without using Random_no0;
                        // 0 or 4 and above go through the random choice.
                        c.V0 = ps.ReadU16(c.S0 + 68);
                        bool idle;
                        if (c.V0 == 0)
                        {
                            c.V0 = (c.V0 < 4) ? 1U : 0U;
                            idle = false;
                        }
                        else
                        {
                            c.V0 = (c.V0 < 4) ? 1U : 0U;
                            idle = c.V0 != 0;
                        }
                        if (!idle)
                        {
                            c.RA = 0x801DC900;
                            Random_no0(c, m);
                            // The Random_no0 result masked to 0–7 is kept in S1, which these
                            // S0-based cases do not otherwise use.
                            c.S1 = c.V0 & 7;
                            c.RA = 0x801DC908;
                            GetDistanceToPlayerX_no0(c, m);
                            c.A1 = c.V0;
                            // Unsigned test, so a negative distance counts as far. Near (below
                            // 80): r 0 or 1 gives 3, r 2 gives 2, r 3 gives 1, r 4–7 give 0.
                            c.V0 = (c.A1 < 80) ? 1U : 0U;
                            if (c.V0 != 0)
                            {
                                c.V1 = c.S1 & 255;
                                c.V0 = 2;
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = ((int)c.V1 < 3) ? 1U : 0U;
                                    idle = true;
                                }
                                else
                                {
                                    c.V0 = ((int)c.V1 < 3) ? 1U : 0U;
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = 3;
                                        if ((int)c.V1 < 0)
                                        {
                                            c.A0 = 0;
                                        }
                                        else
                                        {
                                            c.A0 = 0;
                                            c.A0 = 3;
                                        }
                                    }
                                    else
                                    {
                                        c.V0 = 3;
                                        if (c.V1 == c.V0)
                                        {
                                            c.A0 = 1;
                                        }
                                        else
                                        {
                                            c.A0 = 1;
                                            c.A0 = 0;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Far: 128 or more gives 4. From 80 to 127: r 0 gives 3, r 1 gives
                                // 2, r 2 gives 0, and r 3–7 give 1 when +20 equals the halfword at
                                // 0x80070000+13292, else 0.
                                c.V1 = c.S1 & 255;
                                c.V0 = (c.A1 < 128) ? 1U : 0U;
                                if (c.V0 == 0)
                                {
                                    c.V0 = 1;
                                    c.A0 = 4;
                                }
                                else
                                {
                                    c.V0 = 1;
                                    if (c.V1 == c.V0)
                                    {
                                        c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                                        idle = true;
                                    }
                                    else
                                    {
                                        c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                                        bool matched;
                                        if (c.V0 != 0)
                                        {
                                            c.A0 = 3;
                                            matched = c.V1 == 0;
                                        }
                                        else
                                        {
                                            c.V0 = 2;
                                            c.A0 = 0;
                                            matched = c.V1 == c.V0;
                                        }
                                        if (!matched)
                                        {
                                            c.V0 = ps.ReadU16(c.S0 + 20);
                                            c.V1 = 0x80070000;
                                            c.V1 = ps.ReadU16(c.V1 + 13292);
                                            c.V0 = c.V0 ^ c.V1;
                                            c.V0 = (c.V0 < 1) ? 1U : 0U;
                                            c.A0 = c.V0;
                                        }
                                    }
                                }
                            }
                        }
                        // Index 2 is set here, with Interrupts.Poll called first.
                        if (idle)
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = 2;
                        }
                        // X speed is the word at 0x80180000+9752 + 4×index, stored negated when
                        // +20 is non-zero; Y speed comes from 9772 + 4×index and ignores facing.
                        // Index 4 reads 9768 and 9788.
                        c.V0 = unchecked(c.A0 << 2);
                        c.V1 = ps.ReadU16(c.S0 + 20);
                        c.At = 0x80180000;
                        c.At += c.V0;
                        c.A1 = ps.ReadU32(c.At + 9752);
                        if (c.V1 == 0)
                        {
                            c.V0 = 0u - c.A1;
                            ps.WriteU32(c.S0 + 8, c.A1);
                        }
                        else
                        {
                            c.V0 = 0u - c.A1;
                            ps.WriteU32(c.S0 + 8, c.V0);
                        }
                        // Index 1 runs the routine at 2149369432 with 1728, indices 0 and 2 with
                        // 1729, and 3 and 4 skip the call; the step then advances by 1 in all
                        // cases.
                        c.V1 = c.A0 & 255;
                        c.V0 = unchecked(c.V1 << 2);
                        c.At = 0x80180000;
                        c.At += c.V0;
                        c.V0 = ps.ReadU32(c.At + 9772);
                        ps.WriteU32(c.S0 + 12, c.V0);
                        c.V0 = 1;
                        bool playSound = true;
                        if (c.V1 == c.V0)
                        {
                            c.A0 = 1728;
                        }
                        else
                        {
                            c.A0 = 1728;
                            if (c.V1 == 0)
                            {
                                c.A0 = 1729;
                            }
                            else
                            {
                                c.A0 = 1729;
                                c.V0 = 2;
                                playSound = c.V1 == c.V0;
                            }
                        }
                        if (playSound)
                        {
                            c.RA = 0x801DCA14;
                            Dispatch.Call(c, m, 2149369432);
                        }
                        c.V0 = ps.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 1;
                        ps.WriteU16(c.S0 + 44, unchecked((ushort)c.V0));
                        break;
                    }
                    // Picks +86 from the Y speed: adding 16383 and comparing unsigned below 32767
                    // is true only for speeds from -16383 to 16383, giving 0x13. Larger positive
                    // gives 0x12 (0x8000 → 49151, fails), and more negative gives 0x14 (-16384
                    // wraps to 0xFFFFFFFF).
                    case 2149435944:
                        shortFrame = true;
                        c.V1 = ps.ReadU32(c.S0 + 12);
                        c.V0 = c.V1 + 16383;
                        c.V0 = (c.V0 < 32767) ? 1U : 0U;
                        if (c.V0 != 0)
                        {
                            c.A0 = 0x13;
                        }
                        else if ((int)c.V1 >= 0)
                        {
                            c.A0 = 0x12;
                        }
                        else
                        {
                            c.A0 = 0x12;
                            c.A0 = 0x14;
                        }
                        // The result is stored before the landing test, so +86 is updated on every
                        // call.
                        ps.WriteU16(c.S0 + 86, unchecked((ushort)c.A0));
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 9804;
                        c.RA = 0x801DCA68;
                        // Bit 0 from UnkCollisionFunc3_no0 (descriptor 9804) sets step 3, and the
                        // two field-collision checks after it run on every call whatever it
                        // returned.
                        UnkCollisionFunc3_no0(c, m);
                        c.V0 = c.V0 & 1;
                        if (c.V0 == 0)
                        {
                            c.V0 = 3;
                        }
                        else
                        {
                            c.V0 = 3;
                            ps.WriteU16(c.S0 + 44, unchecked((ushort)c.V0));
                        }
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 9820;
                        c.A1 = 3;
                        c.RA = 0x801DCA88;
                        CheckFieldCollisionY_no0(c, m);
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 9832;
                        c.A1 = 2;
                        c.RA = 0x801DCA98;
                        CheckFieldCollision_no0(c, m);
                        break;
                    // InitializeEntity_no0 with 0x80180000+3128, then byte +124 = 80 and bytes
                    // +128 and +132 cleared; +132 is the counter the attack handler below
                    // advances.
                    case 2149436328:
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 3128;
                        c.RA = 0x801DCBB8;
                        InitializeEntity_no0(c, m);
                        c.V0 = 80;
                        ps.WriteU8(c.S1 + 124, unchecked((byte)c.V0));
                        ps.WriteU8(c.S1 + 128, unchecked((byte)0));
                        ps.WriteU8(c.S1 + 132, unchecked((byte)0));
                        break;
                    // Unlike the handlers that test bit 0, any non-zero result from
                    // UnkCollisionFunc3_no0 (descriptor 10060) advances the step by 1.
                    case 2149436364:
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 10060;
                        c.RA = 0x801DCBDC;
                        UnkCollisionFunc3_no0(c, m);
                        if (c.V0 == 0) break;
                        c.V0 = ps.ReadU16(c.S1 + 44);
                        c.V0 = c.V0 + 1;
                        ps.WriteU16(c.S1 + 44, unchecked((ushort)c.V0));
                        break;
                    // Bit 0 of GetSideToPlayer_no0 is inverted into +20, and its low byte is
                    // copied to +128 before calling 2149349680 with the descriptor 9856.
                    case 2149436408:
                        c.RA = 0x801DCC00;
                        GetSideToPlayer_no0(c, m);
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 9856;
                        c.V0 = c.V0 & 1;
                        c.V0 = c.V0 ^ 1;
                        ps.WriteU16(c.S1 + 20, unchecked((ushort)c.V0));
                        c.V0 = ps.ReadU8(c.S1 + 20);
                        c.A1 = c.S1;
                        ps.WriteU8(c.S1 + 128, unchecked((byte)c.V0));
                        c.RA = 0x801DCC24;
                        Dispatch.Call(c, m, 2149349680);
                        c.V0 = ps.ReadU8(c.S1 + 128);
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x8000;
                        }
                        else
                        {
                            c.V0 = 0x8000;
                            c.V0 = 0xFFFF8000;
                        }
                        // +128 is read again after the call: non-zero gives +8 = 0x8000, zero
                        // gives 0xFFFF8000 (-0x8000).
                        ps.WriteU32(c.S1 + 8, c.V0);
                        c.RA = 0x801DCC40;
                        GetDistanceToPlayerX_no0(c, m);
                        // Signed X distance below 76 sets step 3; SkeletonAttackCheck_no0 runs
                        // afterwards either way.
                        c.V0 = ((int)c.V0 < 76) ? 1U : 0U;
                        if (c.V0 == 0)
                        {
                            c.V0 = 3;
                        }
                        else
                        {
                            c.V0 = 3;
                            ps.WriteU16(c.S1 + 44, unchecked((ushort)c.V0));
                        }
                        c.A0 = c.S1;
                        c.RA = 0x801DCCB8;
                        SkeletonAttackCheck_no0(c, m);
                        break;
                    // Mirror of the previous handler with descriptor 9872: here +128 holds the
                    // inverse of +20, so the ±0x8000 speed has the opposite sign for the same
                    // facing.
                    case 2149436500:
                        c.RA = 0x801DCC5C;
                        GetSideToPlayer_no0(c, m);
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 9872;
                        c.V0 = c.V0 & 1;
                        c.V0 = c.V0 ^ 1;
                        ps.WriteU16(c.S1 + 20, unchecked((ushort)c.V0));
                        c.V0 = ps.ReadU8(c.S1 + 20);
                        c.A1 = c.S1;
                        // The XOR makes +128 the opposite of the facing just written to +20.
                        c.V0 = c.V0 ^ 1;
                        ps.WriteU8(c.S1 + 128, unchecked((byte)c.V0));
                        c.RA = 0x801DCC84;
                        Dispatch.Call(c, m, 2149349680);
                        c.V0 = ps.ReadU8(c.S1 + 128);
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x8000;
                        }
                        else
                        {
                            c.V0 = 0x8000;
                            c.V0 = 0xFFFF8000;
                        }
                        ps.WriteU32(c.S1 + 8, c.V0);
                        c.RA = 0x801DCCA0;
                        GetDistanceToPlayerX_no0(c, m);
                        // Here the step changes to 2 only when the X distance is 93 or more, and
                        // SkeletonAttackCheck_no0 still runs.
                        c.V0 = ((int)c.V0 < 93) ? 1U : 0U;
                        if (c.V0 != 0)
                        {
                            c.V0 = 2;
                        }
                        else
                        {
                            c.V0 = 2;
                            ps.WriteU16(c.S1 + 44, unchecked((ushort)c.V0));
                        }
                        c.A0 = c.S1;
                        c.RA = 0x801DCCB8;
                        SkeletonAttackCheck_no0(c, m);
                        break;
                    // Attack handler: the result of 2149349680 (descriptor 9888) is kept in V1,
                    // and its low byte and bit 7 choose between the two paths below.
                    case 2149436608:
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 9888;
                        c.A1 = c.S1;
                        c.RA = 0x801DCCD0;
                        Dispatch.Call(c, m, 2149349680);
                        c.V1 = c.V0;
                        c.V0 = c.V1 & 255;
                        // Low byte zero: SetStep_no0(3), then the counter at +132 is
                        // pre-incremented and the next +124 is the byte at 0x80180000+10020 +
                        // 4×(bit 0 of +48) + (counter & 3). Example: bit 0 set and counter 2→3
                        // reads offset 10027.
                        if (c.V0 == 0)
                        {
                            c.V0 = c.V1 & 128;
                            c.A0 = 3;
                            c.RA = 0x801DCCE8;
                            SetStep_no0(c, m);
                            c.A0 = 0x80180000;
                            c.A0 = c.A0 + 10020;
                            c.V1 = ps.ReadU8(c.S1 + 132);
                            c.V0 = ps.ReadU16(c.S1 + 48);
                            c.V1 = c.V1 + 1;
                            c.V0 = c.V0 & 1;
                            c.V0 = unchecked(c.V0 << 2);
                            c.V0 = c.V0 + c.A0;
                            ps.WriteU8(c.S1 + 132, unchecked((byte)c.V1));
                            c.V1 = c.V1 & 3;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = ps.ReadU8(c.V0);
                            ps.WriteU8(c.S1 + 124, unchecked((byte)c.V0));
                            break;
                        }
                        // Non-zero low byte spawns a child only if bit 7 is set, signed +86 equals
                        // 10, X is on screen and Y is below 241; any failed test ends the handler.
                        c.V0 = c.V1 & 128;
                        if (c.V0 == 0)
                        {
                            c.V0 = 10;
                            break;
                        }
                        c.V0 = 10;
                        c.V1 = unchecked((uint)(short)ps.ReadU16(c.S1 + 86));
                        if (c.V1 != c.V0) break;
                        // (X + 16) & 0xFFFF < 289 admits X from -16 to 272 as 16-bit values:
                        // 0xFFF5 (-11) gives 5 and passes, and 273 gives 289 and fails.
                        c.V0 = ps.ReadU16(c.S1 + 2);
                        c.V0 = c.V0 + 16;
                        c.V0 = c.V0 & 65535;
                        c.V0 = (c.V0 < 289) ? 1U : 0U;
                        if (c.V0 == 0) break;
                        // Y is compared unsigned, so a negative Y (0x8000 and up) fails.
                        c.V0 = ps.ReadU16(c.S1 + 6);
                        c.V0 = (c.V0 < 241) ? 1U : 0U;
                        if (c.V0 == 0) break;
                        c.A0 = 0x80080000;
                        c.A0 = c.A0 - 22184;
                        c.A1 = c.A0 + 6016;
                        c.RA = 0x801DCD78;
                        // Allocation range starts at 0x80080000-22184 and spans 6016; if nothing
                        // is free, the handler ends before the call with 1736.
                        AllocEntity_no0(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0) break;
                        c.A0 = 1736;
                        c.RA = 0x801DCD8C;
                        Dispatch.Call(c, m, 2149369432);
                        c.A0 = 78;
                        c.A1 = c.S0;
                        c.RA = 0x801DCD98;
                        // The child is made with type A0 = 78 from the current entity, then moved
                        // 8 away on X (minus when +20 is non-zero, plus otherwise) and 16 up on Y,
                        // and given this entity's facing.
                        CreateEntityFromCurrentEntity_no0(c, m);
                        // All three child adjustments are read-modify-write on 16-bit fields, so
                        // they wrap rather than saturate.
                        c.V0 = ps.ReadU16(c.S1 + 20);
                        if (c.V0 != 0)
                        {
                            c.V0 = ps.ReadU16(c.S0 + 2);
                            c.V0 = c.V0 - 8;
                        }
                        else
                        {
                            c.V0 = ps.ReadU16(c.S0 + 2);
                            c.V0 = c.V0 + 8;
                        }
                        ps.WriteU16(c.S0 + 2, unchecked((ushort)c.V0));
                        c.V0 = ps.ReadU16(c.S0 + 6);
                        c.V0 = c.V0 - 16;
                        ps.WriteU16(c.S0 + 6, unchecked((ushort)c.V0));
                        c.V0 = ps.ReadU16(c.S1 + 20);
                        ps.WriteU16(c.S0 + 20, unchecked((ushort)c.V0));
                        break;
                    // Leap handler driven by the substep at +46. 1 waits for UnkCollisionFunc3_no0
                    // (10060) to return non-zero while running CheckFieldCollision_no0 (10084, 2)
                    // each call, 2 waits for bit 0 from 2149349680 (9916) and then resets to 0 and
                    // runs SetStep_no0(3), and other values do nothing.
                    case 2149436896:
                        c.V1 = ps.ReadU16(c.S1 + 46);
                        c.V0 = 1;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                            c.A0 = 0x80180000;
                            c.A0 = c.A0 + 10060;
                            c.RA = 0x801DCE98;
                            UnkCollisionFunc3_no0(c, m);
                            if (c.V0 != 0)
                            {
                                c.V0 = ps.ReadU16(c.S1 + 46);
                                c.V0 = c.V0 + 1;
                                ps.WriteU16(c.S1 + 46, unchecked((ushort)c.V0));
                            }
                            c.A0 = 0x80180000;
                            c.A0 = c.A0 + 10084;
                            c.A1 = 2;
                            c.RA = 0x801DCEC0;
                            CheckFieldCollision_no0(c, m);
                            break;
                        }
                        c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                        if (c.V0 == 0)
                        {
                            c.V0 = 2;
                            if (c.V1 != c.V0) break;
                            c.A0 = 0x80180000;
                            c.A0 = c.A0 + 9916;
                            c.A1 = c.S1;
                            c.RA = 0x801DCED8;
                            Dispatch.Call(c, m, 2149349680);
                            c.V0 = c.V0 & 1;
                            if (c.V0 == 0) break;
                            ps.WriteU16(c.S1 + 46, unchecked((ushort)0));
                            c.A0 = 3;
                            c.RA = 0x801DCEF0;
                            SetStep_no0(c, m);
                            break;
                        }
                        // Substep 0 waits while bit 0 of 2149349680 (descriptor 9904) is set and
                        // starts the leap on the first call that finds it clear.
                        if (c.V1 != 0) break;
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 9904;
                        c.A1 = c.S1;
                        c.RA = 0x801DCE2C;
                        Dispatch.Call(c, m, 2149349680);
                        c.V0 = c.V0 & 1;
                        if (c.V0 != 0) break;
                        // The direction byte at +128 is flipped when Random_no0 & 3 is 0, one
                        // value out of 0–3.
                        c.S0 = ps.ReadU8(c.S1 + 128);
                        c.RA = 0x801DCE44;
                        Random_no0(c, m);
                        c.V0 = c.V0 & 3;
                        if (c.V0 != 0)
                        {
                            c.V0 = c.S0 & 255;
                        }
                        else
                        {
                            c.V0 = c.S0 & 255;
                            c.S0 = c.S0 ^ 1;
                            c.V0 = c.S0 & 255;
                        }
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x20000;
                        }
                        else
                        {
                            c.V0 = 0x20000;
                            c.V0 = 0xFFFE0000;
                        }
                        // Leap velocity: ±0x20000 on X by the direction byte and 0xFFFD0000
                        // (-0x30000) on Y; +80 and +82 are cleared before substep 1.
                        ps.WriteU32(c.S1 + 8, c.V0);
                        c.V1 = ps.ReadU16(c.S1 + 46);
                        c.V0 = 0xFFFD0000;
                        ps.WriteU32(c.S1 + 12, c.V0);
                        ps.WriteU16(c.S1 + 80, unchecked((ushort)0));
                        ps.WriteU16(c.S1 + 82, unchecked((ushort)0));
                        c.V1 = c.V1 + 1;
                        ps.WriteU16(c.S1 + 46, unchecked((ushort)c.V1));
                        break;
                    // Burst: runs 2149369432 with 1579, creates up to six children of type 79
                    // indexed 0–5, then destroys this entity.
                    case 2149437176:
                        c.A0 = 1579;
                        c.RA = 0x801DCF00;
                        Dispatch.Call(c, m, 2149369432);
                        c.S2 = 0;
                        c.S3 = 0x80180000;
                        c.S3 = c.S3 + 9996;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = 0x80080000;
                            c.A0 = c.A0 - 10152;
                            c.A1 = c.A0 + 6016;
                            c.RA = 0x801DCF1C;
                            AllocEntity_no0(c, m);
                            c.S0 = c.V0;
                            // On allocation failure this break leaves only the do-while, so the
                            // children already made remain and DestroyEntity_no0 still runs.
                            if (c.S0 == 0)
                            {
                                c.A0 = 79;
                                break;
                            }
                            c.A0 = 79;
                            c.A1 = c.S0;
                            c.RA = 0x801DCF30;
                            CreateEntityFromCurrentEntity_no0(c, m);
                            // Each child gets its index in +48, this entity's facing in +20 and
                            // the byte at 0x80180000+9940 + index in +136.
                            c.V1 = ps.ReadU16(c.S1 + 20);
                            c.V0 = c.S2 & 255;
                            ps.WriteU16(c.S0 + 48, unchecked((ushort)c.V0));
                            ps.WriteU16(c.S0 + 20, unchecked((ushort)c.V1));
                            c.V1 = c.S2 & 255;
                            c.At = 0x80180000;
                            c.At += c.V1;
                            c.V0 = ps.ReadU8(c.At + 9940);
                            ps.WriteU8(c.S0 + 136, unchecked((byte)c.V0));
                            c.V0 = ps.ReadU16(c.S1 + 20);
                            if (c.V0 == 0)
                            {
                                c.V0 = unchecked(c.V1 << 1);
                                c.V0 = c.V0 + c.S3;
                                c.V1 = ps.ReadU16(c.S0 + 2);
                                c.V0 = ps.ReadU16(c.V0);
                                c.V1 = c.V1 + c.V0;
                            }
                            else
                            {
                                c.V0 = unchecked(c.V1 << 1);
                                c.V0 = c.V0 + c.S3;
                                c.V1 = ps.ReadU16(c.S0 + 2);
                                c.V0 = ps.ReadU16(c.V0);
                                c.V1 = c.V1 - c.V0;
                            }
                            ps.WriteU16(c.S0 + 2, unchecked((ushort)c.V1));
                            c.A0 = c.S2 & 255;
                            c.V1 = unchecked(c.A0 << 1);
                            c.V0 = ps.ReadU16(c.S0 + 6);
                            c.At = 0x80180000;
                            c.At += c.V1;
                            // Per-index tables: X offset halfword at 9996 + 2i (added when facing
                            // is 0, subtracted otherwise), Y offset at 10008 + 2i, X speed word at
                            // 9948 + 4i, Y speed at 9972 + 4i. For i = 3 these are 10002, 10014,
                            // 9960 and 9984.
                            c.V1 = ps.ReadU16(c.At + 10008);
                            c.A0 = unchecked(c.A0 << 2);
                            c.V0 = c.V0 + c.V1;
                            ps.WriteU16(c.S0 + 6, unchecked((ushort)c.V0));
                            c.At = 0x80180000;
                            c.At += c.A0;
                            c.V0 = ps.ReadU32(c.At + 9948);
                            ps.WriteU32(c.S0 + 8, c.V0);
                            c.At = 0x80180000;
                            c.At += c.A0;
                            c.V0 = ps.ReadU32(c.At + 9972);
                            c.S2 = c.S2 + 1;
                            ps.WriteU32(c.S0 + 12, c.V0);
                            // The count is tested after the increment, so indices 0 through 5 get
                            // a body each unless allocation fails first.
                            c.V0 = c.S2 & 255;
                            c.V0 = (c.V0 < 6) ? 1U : 0U;
                        } while (c.V0 != 0);
                        c.A0 = c.S1;
                        c.RA = 0x801DCFF8;
                        DestroyEntity_no0(c, m);
                        break;
                    // Setup handler: InitializeEntity_no0 with 0x80180000+2792, then +84 = 0, +86
                    // = 1, +22 = 581 and +20 = 0.
                    case 2149438340:
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 2792;
                        c.RA = 0x801DD394;
                        InitializeEntity_no0(c, m);
                        c.V0 = 1;
                        ps.WriteU16(c.S1 + 84, unchecked((ushort)0));
                        ps.WriteU16(c.S1 + 86, unchecked((ushort)c.V0));
                        c.V1 = 0x80070000;
                        // The halfword at 0x80070000+13308 minus 32 goes to +36 here and is reused
                        // the same way for +38 of each record below.
                        c.V1 = ps.ReadU16(c.V1 + 13308);
                        c.V0 = 581;
                        ps.WriteU16(c.S1 + 22, unchecked((ushort)c.V0));
                        c.V0 = ps.ReadU16(c.S1 + 6);
                        ps.WriteU16(c.S1 + 20, unchecked((ushort)0));
                        c.V1 = c.V1 - 32;
                        ps.WriteU16(c.S1 + 36, unchecked((ushort)c.V1));
                        c.V1 = ps.ReadU16(c.S1 + 48);
                        // Y is raised by 31; the new Y is what the record coordinates below are
                        // built from.
                        c.V0 = c.V0 + 31;
                        c.V1 = c.V1 & 256;
                        if (c.V1 == 0)
                        {
                            ps.WriteU16(c.S1 + 6, unchecked((ushort)c.V0));
                            c.V0 = 4;
                        }
                        else
                        {
                            ps.WriteU16(c.S1 + 6, unchecked((ushort)c.V0));
                            c.V0 = 4294967292;
                        }
                        // Bit 8 (0x100) of +48 picks +134 = 4 or 0xFFFC (-4), and X is then moved
                        // by it in 16 bits. Example: X 100 with the bit set gives 100 + 65532,
                        // stored as 96.
                        ps.WriteU16(c.S1 + 134, unchecked((ushort)c.V0));
                        c.V0 = ps.ReadU16(c.S1 + 2);
                        c.V1 = ps.ReadU16(c.S1 + 134);
                        c.A0 = 4;
                        c.V0 = c.V0 + c.V1;
                        ps.WriteU16(c.S1 + 2, unchecked((ushort)c.V0));
                        // The routine is taken from the word at 0x80040000-14408 and called with
                        // A0 = A1 = 4; its result is sign-extended from 16 bits, and -1 takes the
                        // exit below.
                        c.V0 = 0x80040000;
                        c.V0 = ps.ReadU32(c.V0 - 14408);
                        c.A1 = 4;
                        c.RA = 0x801DD40C;
                        Dispatch.Call(c, m, c.V0);
                        c.V0 = unchecked(c.V0 << 16);
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        c.V1 = uint.MaxValue;
                        // On -1: +100 = -1, DestroyEntity_no0, then func_801DE068, and the method
                        // returns with the 40-byte frame still allocated and the saved registers
                        // not restored.
                        if (c.V0 == c.V1)
                        {
                            ps.WriteU32(c.S1 + 100, c.V0);
                            c.A0 = c.S1;
                            c.RA = 0x801DD428;
                            DestroyEntity_no0(c, m);
                            func_801DE068(c, m);
                            return;
                        }
                        // The index goes to +100, and S0 = 0x80080000+28652 + index×52 by shifts
                        // (3i, then 12i, then 13i, then 52i). Index 2 gives base + 104.
                        ps.WriteU32(c.S1 + 100, c.V0);
                        c.V1 = ps.ReadU32(c.S1 + 100);
                        c.T1 = 0x80180000;
                        c.T1 = c.T1 + 10096;
                        c.V0 = unchecked(c.V1 << 1);
                        c.V0 = c.V0 + c.V1;
                        c.V0 = unchecked(c.V0 << 2);
                        c.V0 = c.V0 + c.V1;
                        c.V0 = unchecked(c.V0 << 2);
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 28652;
                        c.S0 = c.V0 + c.V1;
                        // Sets bit 0x800000 in the word at +52 before the records are filled.
                        c.V0 = ps.ReadU32(c.S1 + 52);
                        c.V1 = 0x800000;
                        c.V0 = c.V0 | c.V1;
                        c.V1 = ps.ReadU16(c.S1 + 6);
                        c.S2 = 0;
                        ps.WriteU32(c.S1 + 52, c.V0);
                        // Each record's first word links to the next. The loop fills every record
                        // whose link is non-zero; the record whose link is 0 gets the fixed values
                        // after the loop, and if the first link is 0 the loop is skipped and the
                        // first record gets them.
                        c.V0 = ps.ReadU32(c.S0);
                        if (c.V0 == 0)
                        {
                            c.T0 = c.V1 - 31;
                        }
                        else
                        {
                            c.T0 = c.V1 - 31;
                            c.A3 = c.V1 + 31;
                            c.T2 = 127;
                            c.A2 = c.T1 + 7;
                            // T1 begins at 0x80180000+10096 and A2 at T1+7; both move 8 per
                            // record, so each record reads one 8-byte row.
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                // Row bytes 0–3 go to +12, +24, +36 and +48, and bytes 4–7 to +13,
                                // +25, +37 and +49; +26 = 21 and +14 = 580.
                                c.V0 = ps.ReadU8(c.T1);
                                ps.WriteU8(c.S0 + 12, unchecked((byte)c.V0));
                                c.V0 = ps.ReadU8(c.A2 - 6);
                                ps.WriteU8(c.S0 + 24, unchecked((byte)c.V0));
                                c.V0 = ps.ReadU8(c.A2 - 5);
                                ps.WriteU8(c.S0 + 36, unchecked((byte)c.V0));
                                c.V0 = ps.ReadU8(c.A2 - 4);
                                ps.WriteU8(c.S0 + 48, unchecked((byte)c.V0));
                                c.V0 = ps.ReadU8(c.A2 - 3);
                                ps.WriteU8(c.S0 + 13, unchecked((byte)c.V0));
                                c.V0 = ps.ReadU8(c.A2 - 2);
                                ps.WriteU8(c.S0 + 25, unchecked((byte)c.V0));
                                c.V0 = ps.ReadU8(c.A2 - 1);
                                ps.WriteU8(c.S0 + 37, unchecked((byte)c.V0));
                                c.V1 = ps.ReadU8(c.A2);
                                c.V0 = 21;
                                ps.WriteU16(c.S0 + 26, unchecked((ushort)c.V0));
                                c.V0 = 580;
                                ps.WriteU16(c.S0 + 14, unchecked((ushort)c.V0));
                                ps.WriteU8(c.S0 + 49, unchecked((byte)c.V1));
                                c.V0 = 0x80070000;
                                c.V0 = ps.ReadU16(c.V0 + 13308);
                                // +10 and +22 get the raised Y minus 31, +34 and +46 get it plus
                                // 31, and +38 gets the global halfword minus 32. S2 counts records
                                // from 0.
                                ps.WriteU16(c.S0 + 22, unchecked((ushort)c.T0));
                                ps.WriteU16(c.S0 + 10, unchecked((ushort)c.T0));
                                ps.WriteU16(c.S0 + 46, unchecked((ushort)c.A3));
                                ps.WriteU16(c.S0 + 34, unchecked((ushort)c.A3));
                                c.V0 = c.V0 - 32;
                                // Record 0 gets the same four coordinates written a second time;
                                // the result is identical on both paths.
                                if (c.S2 != 0)
                                {
                                    ps.WriteU16(c.S0 + 38, unchecked((ushort)c.V0));
                                }
                                else
                                {
                                    ps.WriteU16(c.S0 + 38, unchecked((ushort)c.V0));
                                    ps.WriteU16(c.S0 + 22, unchecked((ushort)c.T0));
                                    ps.WriteU16(c.S0 + 10, unchecked((ushort)c.T0));
                                    ps.WriteU16(c.S0 + 46, unchecked((ushort)c.A3));
                                    ps.WriteU16(c.S0 + 34, unchecked((ushort)c.A3));
                                }
                                // Bytes +4 to +6 are set to 127, then the whole word at +4 is
                                // copied to +16, +28 and +40, so those words also carry this
                                // record's byte +7.
                                ps.WriteU8(c.S0 + 5, unchecked((byte)c.T2));
                                ps.WriteU8(c.S0 + 6, unchecked((byte)c.T2));
                                ps.WriteU8(c.S0 + 4, unchecked((byte)c.T2));
                                c.V1 = ps.ReadU32(c.S0 + 4);
                                c.A0 = ps.ReadU32(c.S0 + 4);
                                c.A1 = ps.ReadU32(c.S0 + 4);
                                // +50 = 6, and bit 8 is OR-ed in for record 2 when bit 8 of +48 is
                                // clear, or for record 1 when it is set.
                                c.V0 = 6;
                                ps.WriteU16(c.S0 + 50, unchecked((ushort)c.V0));
                                c.V0 = 2;
                                ps.WriteU32(c.S0 + 16, c.V1);
                                ps.WriteU32(c.S0 + 28, c.A0);
                                if (c.S2 != c.V0)
                                {
                                    ps.WriteU32(c.S0 + 40, c.A1);
                                }
                                else
                                {
                                    ps.WriteU32(c.S0 + 40, c.A1);
                                    c.V0 = ps.ReadU16(c.S1 + 48);
                                    c.V0 = c.V0 & 256;
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = 1;
                                        c.V0 = ps.ReadU16(c.S0 + 50);
                                        c.V0 = c.V0 | 8;
                                        ps.WriteU16(c.S0 + 50, unchecked((ushort)c.V0));
                                    }
                                }
                                // A2 moves to the next row on both paths; the branch only decides
                                // whether record 1 gets the bit.
                                c.V0 = 1;
                                if (c.S2 != c.V0)
                                {
                                    c.A2 = c.A2 + 8;
                                }
                                else
                                {
                                    c.A2 = c.A2 + 8;
                                    c.V0 = ps.ReadU16(c.S1 + 48);
                                    c.V0 = c.V0 & 256;
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = ps.ReadU16(c.S0 + 50);
                                        c.V0 = c.V0 | 8;
                                        ps.WriteU16(c.S0 + 50, unchecked((ushort)c.V0));
                                    }
                                }
                                c.S2 = c.S2 + 1;
                                // S0 moves to the next record, and that record's link decides
                                // whether the loop fills it or leaves it for the final block.
                                c.S0 = ps.ReadU32(c.S0);
                                c.V0 = ps.ReadU32(c.S0);
                                if (c.V0 == 0) break;
                                c.T1 = c.T1 + 8;
                            }
                            c.T1 = c.T1 + 8;
                        }
                        // Final record: +26 = 21, bytes +12/+36 = 64, +24/+48 = 80, +13/+25 = 0
                        // and +37/+49 = 72.
                        c.V0 = 21;
                        ps.WriteU16(c.S0 + 26, unchecked((ushort)c.V0));
                        c.V1 = ps.ReadU16(c.S1 + 22);
                        c.V0 = 64;
                        ps.WriteU8(c.S0 + 36, unchecked((byte)c.V0));
                        ps.WriteU8(c.S0 + 12, unchecked((byte)c.V0));
                        c.V0 = 80;
                        ps.WriteU8(c.S0 + 48, unchecked((byte)c.V0));
                        ps.WriteU8(c.S0 + 24, unchecked((byte)c.V0));
                        c.V0 = 72;
                        ps.WriteU8(c.S0 + 25, unchecked((byte)0));
                        ps.WriteU8(c.S0 + 13, unchecked((byte)0));
                        ps.WriteU8(c.S0 + 49, unchecked((byte)c.V0));
                        ps.WriteU8(c.S0 + 37, unchecked((byte)c.V0));
                        // +14 takes this entity's +22 (581 as set above); X corners are the entity
                        // X ∓ 8 in +8/+32 and +20/+44.
                        ps.WriteU16(c.S0 + 14, unchecked((ushort)c.V1));
                        // X is re-read for each corner because V0 is overwritten in between.
                        c.V0 = ps.ReadU16(c.S1 + 2);
                        c.V0 = c.V0 - 8;
                        ps.WriteU16(c.S0 + 32, unchecked((ushort)c.V0));
                        ps.WriteU16(c.S0 + 8, unchecked((ushort)c.V0));
                        c.V0 = ps.ReadU16(c.S1 + 2);
                        c.V0 = c.V0 + 8;
                        ps.WriteU16(c.S0 + 44, unchecked((ushort)c.V0));
                        ps.WriteU16(c.S0 + 20, unchecked((ushort)c.V0));
                        c.V0 = ps.ReadU16(c.S1 + 6);
                        c.A0 = c.S1;
                        c.V0 = c.V0 - 36;
                        ps.WriteU16(c.S0 + 22, unchecked((ushort)c.V0));
                        ps.WriteU16(c.S0 + 10, unchecked((ushort)c.V0));
                        // Both Y fields are the entity Y minus 36; control then continues at
                        // 2149439052 with the entity in A0, and this method returns without its
                        // epilogue.
                        Dispatch.Call(c, m, 2149439052);
                        return;
                    default:
                        // Continues at the table address itself and returns without restoring
                        // registers or SP, leaving the frame for the code at that address.
                        Dispatch.Call(c, m, c.V0);
                        return;
                }
            }
            // Short restore for the S0-based cases: RA, S1 and S0 come from SP+32, SP+28 and
            // SP+24, and S2 and S3 keep their current values.
            if (shortFrame)
            {
                c.RA = ps.ReadU32(c.SP + 32);
                c.S1 = ps.ReadU32(c.SP + 28);
                c.S0 = ps.ReadU32(c.SP + 24);
                c.SP = c.SP + 40;
                return;
            }
            // Full restore of every register saved at entry, mirroring the saves, and release of
            // the 40-byte frame.
            c.RA = ps.ReadU32(c.SP + 32);
            c.S3 = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }
    }
}
