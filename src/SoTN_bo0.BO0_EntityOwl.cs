/*
 * Advances one entity's behaviour by one call, working directly on a CpuContext register set and
 * PSMemory. The entity address arrives in A0 and stays in S1, and every field is a fixed offset
 * from it. BO0_EntityOwl saves registers in a 0x48-byte stack frame and runs checks on the state
 * halfword at +0x2C and the flags at +0x80 and +0x34. It then reads a 32-bit handler address from
 * a table indexed by that state, and OwlRunState maps known addresses to the private Owl methods;
 * OwlRunFlight does the same one level down with the sub-step at +0x2E. Any other address goes to
 * Dispatcher.Call. The handlers share S0, S2, A2 and the stack frame, so they must run inside
 * BO0_EntityOwl before its epilogue; many of them place the entity relative to a second record at
 * +0xBC.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static Recompiled.SoTN_main;

namespace Recompiled
{
    public static partial class SoTN_bo0
    {
        /// <summary>
        /// Takes the entity address in A0 and copies it to S1, where every handler below expects
        /// it. It runs the per-call checks and then dispatches on the halfword at +0x2C. The
        /// epilogue at the end restores S0, S1, S2 and RA and pops 0x48 bytes, but only on paths
        /// where no handler was handed to Dispatcher.Call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO0_EntityOwl(CpuContext c, IMemory m)
        {
            // The cast throws unless m is a PSMemory. The stores that follow open a 0x48-byte
            // frame with S0, S1, S2 and RA saved at SP+0x38 to SP+0x44, leaving SP+0x10 to SP+0x37
            // free for callees such as OwlDescendToGround.
            PSMemory mem = (PSMemory)m;
            // SP -= 0x48
            c.SP -= 0x48u;
            // SW S1, 0x3C(SP)
            mem.WriteU32(c.SP + 0x3Cu, c.S1);
            // SW RA, 0x44(SP)
            mem.WriteU32(c.SP + 0x44u, c.RA);
            // SW S2, 0x40(SP)
            mem.WriteU32(c.SP + 0x40u, c.S2);
            // SW S0, 0x38(SP)
            mem.WriteU32(c.SP + 0x38u, c.S0);
            // ADDIU S1, A0, 0x0
            c.S1 = c.A0 + 0x0u;
            // LHU V0, 0x2C(S1)
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x2Cu);
            // ADDIU V0, V0, -0x2
            c.V0 = c.V0 - 0x2u;
            // SLTIU V0, V0, 0x7
            c.V0 = (c.V0 < ((uint)0x7)) ? 1u : 0u;
            // V0 held the state minus 2, compared unsigned below 7, so only states 2 to 8 pass.
            // States 0 and 1 wrap to huge values and fail, e.g. 1 - 2 = 0xFFFFFFFF.
            if (c.V0 != 0u)
            {
                c.V0 = 0x80040000u;
                // Reads the 32-bit word at 0x8003C998 (0x80040000 - 0x3668); OwlDescend tests the
                // same word.
                c.V0 = mem.ReadU32(c.V0 - 0x3668u);
                // ANDI V0, V0, 0xF
                c.V0 = c.V0 & 0xFu;
                // func_801C55AC runs with 0x68C only when the low four bits of that word are zero,
                // e.g. 0x120 passes and 0x121 does not, so a value that counts up by one would
                // trigger once in every 16.
                if (c.V0 == 0u)
                {
                    c.A0 = 0x68Cu;
                    // Each call site loads RA with its own address before the call; keep each
                    // value paired with its call when moving code.
                    c.RA = 0x801C93B0u;
                    func_801C55AC(c, m);
                }
            }

            // flagSet ends up as bit 0x100 of the word at +0x34. When bit 0x20 of +0x80 is set, it
            // is tested inside the block below; otherwise it is tested in the check after that
            // block.
            bool flagSet = false;
            // LHU V0, 0x80(S1)
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x80u);
            // ANDI V0, V0, 0x20
            c.V0 = c.V0 & 0x20u;
            if (c.V0 != 0u)
            {
                // LW V0, 0x34(S1)
                c.V0 = mem.ReadU32(c.S1 + 0x34u);
                // ANDI V0, V0, 0x100
                c.V0 = c.V0 & 0x100u;
                // If bit 0x100 is clear while bit 0x20 is set, func_801C0134 runs with 8 and the
                // XOR clears bit 0x20, which is known to be set here, so this branch fires once
                // for each setting of that bit.
                flagSet = c.V0 != 0u;
                if (!flagSet)
                {
                    // ADDIU A0, R0, 0x8
                    c.A0 = 0u + 0x8u;
                    c.RA = 0x801C93E0u;
                    func_801C0134(c, m);

                    // LHU V0, 0x80(S1)
                    c.V0 = (uint)mem.ReadU16(c.S1 + 0x80u);
                    // XORI V0, V0, 0x20
                    c.V0 = c.V0 ^ 0x20u;
                    // SH V0, 0x80(S1)
                    mem.WriteU16(c.S1 + 0x80u, (ushort)(c.V0));
                }
            }
            // Reads +0x34 again, so any change func_801C0134 made to bit 0x100 above still counts
            // on this same call.
            if (!flagSet)
            {
                // LW V0, 0x34(S1)
                c.V0 = mem.ReadU32(c.S1 + 0x34u);
                // ANDI V0, V0, 0x100
                c.V0 = c.V0 & 0x100u;
                flagSet = c.V0 != 0u;
            }

            // With bit 0x100 set, states 0 to 8 zero +0x3C and the words at +0x8 and +0xC, store
            // 0xC at +0x56, call func_801C55AC with 0x796 and func_801C0134 with 9, and set bit
            // 0x8 of +0x13C. For states 9 and above only V0 changes.
            if (flagSet)
            {
                // LHU V0, 0x2C(S1)
                c.V0 = (uint)mem.ReadU16(c.S1 + 0x2Cu);
                // SLTIU V0, V0, 0x9
                c.V0 = (c.V0 < ((uint)0x9)) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = 0u + 0xCu;
                }
                else
                {
                    // ADDIU V0, R0, 0xC
                    c.V0 = 0u + 0xCu;
                    // ADDIU A0, R0, 0x796
                    c.A0 = 0u + 0x796u;
                    // SH R0, 0x3C(S1)
                    mem.WriteU16(c.S1 + 0x3Cu, (ushort)(0x0u));
                    // SH V0, 0x56(S1)
                    mem.WriteU16(c.S1 + 0x56u, (ushort)(c.V0));
                    // SW R0, 0x8(S1)
                    mem.WriteU32(c.S1 + 0x8u, 0u);
                    // SW R0, 0xC(S1)
                    mem.WriteU32(c.S1 + 0xCu, 0u);
                    c.RA = 0x801C9430u;
                    func_801C55AC(c, m);

                    // ADDIU A0, R0, 0x9
                    c.A0 = 0u + 0x9u;
                    c.RA = 0x801C9438u;
                    func_801C0134(c, m);

                    // LHU V0, 0x13C(S1)
                    c.V0 = (uint)mem.ReadU16(c.S1 + 0x13Cu);
                    // ORI V0, V0, 0x8
                    c.V0 = c.V0 | 0x8u;
                    // SH V0, 0x13C(S1)
                    mem.WriteU16(c.S1 + 0x13Cu, (ushort)(c.V0));
                }
            }

            // LHU V1, 0x2C(S1)
            c.V1 = (uint)mem.ReadU16(c.S1 + 0x2Cu);
            // SLTIU V0, V1, 0x11
            c.V0 = (c.V1 < ((uint)0x11)) ? 1u : 0u;
            // States above 0x10 skip dispatch and go straight to the epilogue. Otherwise the
            // handler address is the 32-bit entry at 0x801A98D8 + state * 4, e.g. state 3 reads
            // 0x801A98E4.
            if (c.V0 == 0u)
            {
                // SLL V0, V1, 0x2
                c.V0 = c.V1 << 2;
            }
            else
            {
                // SLL V0, V1, 0x2
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000u;
                // ADDU AT, AT, V0
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 0x6728u);
                // A false result means Dispatcher.Call ran the entry, so the method returns at
                // once, without the register restore and SP adjustment below.
                if (!OwlRunState(c, m, mem))
                {
                    return;
                }
            }

            // Restores the saved registers and pops the frame. Handlers above rely on S0, S2 and
            // the frame staying live until this point.
            c.RA = mem.ReadU32(c.SP + 0x44u);
            c.S2 = mem.ReadU32(c.SP + 0x40u);
            c.S1 = mem.ReadU32(c.SP + 0x3Cu);
            c.S0 = mem.ReadU32(c.SP + 0x38u);
            c.SP += 0x48u;
        }

        // Returns false when the jump went to an address handled by the dispatcher.
        private static bool OwlRunState(CpuContext c, IMemory m, PSMemory mem)
        {
            // Compares the table entry in V0 with the known handler addresses. 0x801CA244 is
            // accepted as a no-op, and any unlisted address is executed through Dispatcher.Call
            // with V0 as the target.
            switch (c.V0)
            {
                case 0x801C9474u:
                    OwlInit(c, m, mem);
                    return true;
                case 0x801C94ACu:
                    OwlFollowOwner(c, m, mem);
                    return true;
                case 0x801C954Cu:
                    OwlPlayAnimation(c, m, mem);
                    return true;
                case 0x801C9574u:
                    OwlFlapStep(c, m, mem);
                    return true;
                case 0x801C95F0u:
                    OwlHover(c, m, mem);
                    return true;
                case 0x801C98A4u:
                    OwlSwoop(c, m, mem);
                    return true;
                case 0x801C9A24u:
                    // The flight result is passed straight through, so a dispatch at the second
                    // level also makes BO0_EntityOwl skip its epilogue.
                    return OwlRunFlight(c, m, mem);
                case 0x801C9C2Cu:
                    OwlReturnToOwner(c, m, mem);
                    return true;
                case 0x801C9E6Cu:
                    OwlDescend(c, m, mem);
                    return true;
                case 0x801CA058u:
                    OwlFallState(c, m, mem);
                    return true;
                case 0x801CA114u:
                    OwlVanish(c, m, mem);
                    return true;
                case 0x801CA1A0u:
                    OwlDebug(c, m, mem);
                    return true;
                case 0x801CA244u:
                    return true;
                default:
                    // Returning false tells BO0_EntityOwl that control went elsewhere and that it
                    // must not restore its frame.
                    Dispatcher.Call(c, m, c.V0);
                    return false;
            }
        }

        /// <summary>
        /// Second-level dispatch on the sub-step at +0x2E. Values 0 to 4 read a 32-bit entry at
        /// 0x801A9920 + step * 4 and map it to one of five flight handlers; values 5 and above do
        /// nothing and return true. The flight handlers step forward by incrementing +0x2E
        /// themselves.
        /// </summary>
        private static bool OwlRunFlight(CpuContext c, IMemory m, PSMemory mem)
        {
            c.V1 = (uint)mem.ReadU16(c.S1 + 0x2Eu);
            c.V0 = (c.V1 < 0x5u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                return true;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 0x66E0u);
            switch (c.V0)
            {
                case 0x801C9A50u:
                    OwlFlightRise(c, m, mem);
                    return true;
                case 0x801C9ACCu:
                    OwlFlightAim(c, m, mem);
                    return true;
                case 0x801C9B64u:
                    OwlFlightClimb(c, m, mem);
                    return true;
                case 0x801C9B88u:
                    OwlFlightBrake(c, m, mem);
                    return true;
                case 0x801C9BCCu:
                    OwlFlightDrop(c, m, mem);
                    return true;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return false;
            }
        }

        /// <summary>
        /// Increments the halfword sub-step at +0x2E. Only 16 bits are written back, so 0xFFFF
        /// wraps to 0.
        /// </summary>
        private static void OwlAdvanceStep(CpuContext c, PSMemory mem)
        {
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 + 0x1u;
            mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
        }

        /// <summary>
        /// Polls interrupts, calls func_801C55AC with 0x60C, then advances the sub-step.
        /// OwlFlightRise and the first step of OwlDescend both end with this sequence.
        /// </summary>
        private static void OwlSignalAndAdvance(CpuContext c, IMemory m, PSMemory mem)
        {
            Interrupts.Poll(c, m);
            c.A0 = 0x60Cu;
            c.RA = 0x801C9AC4u;
            func_801C55AC(c, m);
            OwlAdvanceStep(c, mem);
        }

        /// <summary>
        /// Calls func_801C0134 with 7 when bit 0x40 of +0x80 is set. Unlike the bit checks in
        /// OwlHover, it leaves the bit unchanged.
        /// </summary>
        private static void OwlCheckFlag40(CpuContext c, IMemory m, PSMemory mem)
        {
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 & 0x40u;
            if (c.V0 == 0u)
            {
                return;
            }
            c.A0 = 0x7u;
            c.RA = 0x801CA050u;
            func_801C0134(c, m);
        }

        /// <summary>
        /// Calls BO0_InitializeEntity with 0x801806B4. It then calls the routine at 0x801BE7C8
        /// twice with the entity in A1: first with 0x40 and the record at +0xBC, then with 0x43 and
        /// the record at +0x234. Later handlers read the +0xBC record at the same offsets the
        /// entity uses for itself (+0x2, +0x6, +0x14, +0x26, +0x44, +0x56). They write target
        /// coordinates into +0x236 and +0x23A of the +0x234 record.
        /// </summary>
        private static void OwlInit(CpuContext c, IMemory m, PSMemory mem)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x6B4u;
            c.RA = 0x801C9484u;
            BO0_InitializeEntity(c, m);
            c.A0 = 0x40u;
            c.A1 = c.S1;
            c.A2 = c.S1 + 0xBCu;
            c.RA = 0x801C9494u;
            Dispatcher.Call(c, m, 0x801BE7C8u);
            c.A0 = 0x43u;
            c.A1 = c.S1;
            c.A2 = c.A1 + 0x234u;
            c.RA = 0x801C94A4u;
            Dispatcher.Call(c, m, 0x801BE7C8u);
        }

        /// <summary>
        /// Pins the entity beside the +0xBC record. The x at +0x2 becomes the record's x at +0xBE
        /// plus 10 when the entity's own +0x14 is zero, and minus 10 otherwise. The y becomes the
        /// record's y at +0xC2 minus 0x20, or minus 0x21 when the record's signed +0x56 equals
        /// 0x10. Example: record x 0x80 with +0x14 zero gives x 0x8A.
        /// </summary>
        private static void OwlFollowOwner(CpuContext c, IMemory m, PSMemory mem)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2228u;
            c.A1 = c.S1;
            c.RA = 0x801C94BCu;
            BO0_AnimateEntity(c, m);
            c.V1 = (uint)mem.ReadU16(c.S1 + 0xBEu);
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x14u);
            c.S0 = c.S1 + 0xBCu;
            mem.WriteU16(c.S1 + 0x2u, (ushort)c.V1);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 + 0xAu;
            }
            else
            {
                c.V0 = c.V1 - 0xAu;
            }
            mem.WriteU16(c.S1 + 0x2u, (ushort)c.V0);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x56u);
            c.V0 = 0x10u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)mem.ReadU16(c.S0 + 0x6u);
                c.V0 = c.V0 - 0x21u;
            }
            else
            {
                c.V0 = (uint)mem.ReadU16(c.S0 + 0x6u);
                c.V0 = c.V0 - 0x20u;
            }
            mem.WriteU16(c.S1 + 0x6u, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.S0 + 0x44u);
            // A nonzero halfword at the record's +0x44 calls func_801C0134 with 2 before the flag
            // check below.
            if (c.V0 != 0u)
            {
                c.A0 = 0x2u;
                c.RA = 0x801C9524u;
                func_801C0134(c, m);
            }
            // Bit 0x1 of +0x80 is consumed here. When it is set, the XOR clears it and
            // func_801C0134 runs with 3; when it is clear, nothing is written.
            c.V1 = (uint)mem.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V1 & 0x1u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 ^ 0x1u;
                return;
            }
            c.V0 = c.V1 ^ 0x1u;
            mem.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            c.A0 = 0x3u;
            c.RA = 0x801C9544u;
            func_801C0134(c, m);
        }

        /// <summary>
        /// Calls BO0_AnimateEntity with 0x80182234 and the entity, and calls func_801C0134 with 1
        /// only when V0 comes back zero.
        /// </summary>
        private static void OwlPlayAnimation(CpuContext c, IMemory m, PSMemory mem)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2234u;
            c.A1 = c.S1;
            c.RA = 0x801C955Cu;
            BO0_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                return;
            }
            c.A0 = 0x1u;
            c.RA = 0x801C956Cu;
            func_801C0134(c, m);
        }

        /// <summary>
        /// Runs BO0_AnimateEntity with 0x8018225C. A zero result sets bit 0x2 of +0x13C and calls
        /// func_801C0134 with 4, which is loaded into A0 before the test.
        /// </summary>
        private static void OwlFlapStep(CpuContext c, IMemory m, PSMemory mem)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x225Cu;
            c.A1 = c.S1;
            c.RA = 0x801C9584u;
            BO0_AnimateEntity(c, m);
            c.A0 = 0x4u;
            if (c.V0 == 0u)
            {
                c.V0 = (uint)mem.ReadU16(c.S1 + 0x13Cu);
                c.V0 = c.V0 | 0x2u;
                mem.WriteU16(c.S1 + 0x13Cu, (ushort)c.V0);
                c.RA = 0x801C95A0u;
                func_801C0134(c, m);
            }
            c.RA = 0x801C95A8u;
            func_801BF8A8(c, m);
            // After func_801BF8A8, the halfword at +0x50 adjusts the word at +0xC: 6 subtracts
            // 0x1800, 7 or more adds 0x1000, and 0 to 5 leave it as is.
            c.V1 = (uint)mem.ReadU16(c.S1 + 0x50u);
            c.V0 = 0x6u;
            if (c.V1 == c.V0)
            {
                c.V0 = mem.ReadU32(c.S1 + 0xCu);
                c.V0 = c.V0 - 0x1800u;
                mem.WriteU32(c.S1 + 0xCu, c.V0);
            }
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x50u);
            c.V0 = (c.V0 < 0x7u) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                return;
            }
            c.V0 = mem.ReadU32(c.S1 + 0xCu);
            c.V0 = c.V0 + 0x1000u;
            mem.WriteU32(c.S1 + 0xCu, c.V0);
        }

        /// <summary>
        /// Keeps the entity near the +0xBC record. First it sets +0x14 to the inverted bit 0 of the
        /// value returned by the routine at 0x801BF864, and it animates with 0x80182270. S0 gets
        /// the x gap to a point 0x20 to one side of the record's x (plus 0x20 when the record's
        /// +0xD0 is zero, minus 0x20 otherwise). S2 and A2 get the y gap to the record's y minus
        /// 0x40. These registers are the inputs that OwlHoverAim, OwlHoverApproach and
        /// OwlHoverSettle read.
        /// </summary>
        private static void OwlHover(CpuContext c, IMemory m, PSMemory mem)
        {
            c.RA = 0x801C95F8u;
            func_801BF8A8(c, m);
            c.RA = 0x801C9600u;
            Dispatcher.Call(c, m, 0x801BF864u);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2270u;
            c.A1 = c.S1;
            c.V0 = c.V0 & 0x1u;
            c.V0 = c.V0 ^ 0x1u;
            mem.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            c.RA = 0x801C961Cu;
            BO0_AnimateEntity(c, m);
            c.V0 = (uint)mem.ReadU16(c.S1 + 0xC2u);
            c.V1 = (uint)mem.ReadU16(c.S1 + 0x6u);
            c.A0 = (uint)mem.ReadU16(c.S1 + 0xBEu);
            c.V0 = c.V0 - c.V1;
            c.S2 = c.V0;
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x2u);
            c.V1 = (uint)mem.ReadU16(c.S1 + 0xD0u);
            c.A0 = c.A0 - c.V0;
            // Example: a record at x 0x100, y 0x80 and an entity at x 0xE0, y 0x50 with +0xD0 zero
            // give S0 = 0x20 + 0x20 = 0x40 and S2 = A2 = 0x30 - 0x40 = -0x10.
            if (c.V1 == 0u)
            {
                c.S0 = c.A0 + 0x20u;
            }
            else
            {
                c.S0 = c.A0 - 0x20u;
            }
            c.A2 = c.S2 - 0x40u;
            c.V1 = (uint)mem.ReadU16(c.S1 + 0x2Eu);
            c.V0 = 0x1u;
            c.S2 = c.A2;
            // Sub-step 1 approaches, 0 aims, and 2 settles. Any higher value runs none of them but
            // still reaches the flag checks below.
            if (c.V1 == c.V0)
            {
                OwlHoverApproach(c, m, mem);
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        OwlHoverAim(c, m, mem);
                    }
                }
                else
                {
                    c.V0 = 0x2u;
                    bool settling = c.V1 == c.V0;
                    // OwlHoverSettle expects S0 << 16 in V0 on entry, so this assignment must stay
                    // before that call.
                    c.V0 = c.S0 << 16;
                    if (settling)
                    {
                        OwlHoverSettle(c, m, mem);
                    }
                }
            }

            // Three bits of +0x80 are handled in order. Bit 0x8 calls func_801C0134 with 6 and
            // stays set; bit 0x2 calls it with 5 and is cleared; bit 0x4 calls it with 7 and is
            // cleared. Each test re-reads +0x80, so a bit set by an earlier call in this sequence
            // is acted on in the same pass.
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 & 0x8u;
            if (c.V0 != 0u)
            {
                c.A0 = 0x6u;
                c.RA = 0x801C9848u;
                func_801C0134(c, m);
            }
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 & 0x2u;
            if (c.V0 != 0u)
            {
                c.A0 = 0x5u;
                c.RA = 0x801C9864u;
                func_801C0134(c, m);
                c.V0 = (uint)mem.ReadU16(c.S1 + 0x80u);
                c.V0 = c.V0 ^ 0x2u;
                mem.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            }
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 & 0x4u;
            if (c.V0 == 0u)
            {
                return;
            }
            c.A0 = 0x7u;
            c.RA = 0x801C9890u;
            func_801C0134(c, m);
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 ^ 0x4u;
            mem.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
        }

        /// <summary>
        /// Divides the words at +0x8 and +0xC by 16, rounding toward zero by adding 15 to a
        /// negative value before the arithmetic shift. It keeps the low 16 bits sign-extended and
        /// passes the two results as A0 and A1 to BO0_Ratan2Shifted. Example: +0x8 of -33 becomes
        /// (-33 + 15) &gt;&gt; 4 = -2. The result is stored at +0x84, and the sub-step moves from 0
        /// to 1.
        /// </summary>
        private static void OwlHoverAim(CpuContext c, IMemory m, PSMemory mem)
        {
            c.A0 = mem.ReadU32(c.S1 + 0x8u);
            if ((int)c.A0 < 0)
            {
                c.A0 = c.A0 + 0xFu;
            }
            c.A1 = mem.ReadU32(c.S1 + 0xCu);
            c.A0 = (uint)((int)c.A0 >> 4);
            if ((int)c.A1 < 0)
            {
                c.A1 = c.A1 + 0xFu;
            }
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // Shifting left by 12 and then arithmetic right by 16 equals a signed shift right by 4
            // that keeps 16 bits, matching the A0 path. For example, 0x1800 becomes 0x180.
            c.A1 = c.A1 << 12;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C96D0u;
            BO0_Ratan2Shifted(c, m);
            c.V1 = (uint)mem.ReadU16(c.S1 + 0x2Eu);
            mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
            c.V1 = c.V1 + 0x1u;
            mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V1);
        }

        /// <summary>
        /// Writes a target into the +0x234 record: x = own x + S0 and y = own y + A2, which is the
        /// point OwlHover chose. It gets the angle to that point from
        /// BO0_GetAngleBetweenEntitiesShifted and turns +0x84 toward it through
        /// BO0_AdjustValueWithinThreshold with 6 in A0. It stores the new angle and calls
        /// BO0_SetEntityVelocityFromAngle with 0x20. +0x14 becomes 1 only when the word at +0x8 is
        /// positive.
        /// </summary>
        private static void OwlHoverApproach(CpuContext c, IMemory m, PSMemory mem)
        {
            c.A0 = c.S1;
            c.A1 = c.S1 + 0x234u;
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x2u);
            c.V1 = (uint)mem.ReadU16(c.S1 + 0x6u);
            c.V0 = c.S0 + c.V0;
            c.V1 = c.A2 + c.V1;
            mem.WriteU16(c.S1 + 0x236u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x23Au, (ushort)c.V1);
            c.RA = 0x801C9708u;
            BO0_GetAngleBetweenEntitiesShifted(c, m);
            c.A0 = 0x6u;
            c.V0 = c.V0 << 16;
            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 0x84u);
            c.A2 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801C971Cu;
            BO0_AdjustValueWithinThreshold(c, m);
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = 0x20u;
            mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
            c.RA = 0x801C9730u;
            BO0_SetEntityVelocityFromAngle(c, m);
            c.V0 = mem.ReadU32(c.S1 + 0x8u);
            if ((int)c.V0 <= 0)
            {
                c.V0 = 0x1u;
                mem.WriteU16(c.S1 + 0x14u, (ushort)0);
            }
            else
            {
                c.V0 = 0x1u;
                mem.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            }
            // Moves to sub-step 2 and stores 0x20 at +0x88 only when both |S0| and |S2| are below
            // 16, each taken as a signed 16-bit value. For example, S0 = 12 with S2 = -20 stays in
            // sub-step 1.
            c.V0 = c.S0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V1 = c.S2 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            if ((int)c.V1 < 0)
            {
                c.V1 = 0u - c.V1;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 16) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 16;
                return;
            }
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 16) ? 1u : 0u;
            c.V1 = 0x20u;
            if (c.V0 == 0u)
            {
                return;
            }
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x2Eu);
            mem.WriteU16(c.S1 + 0x88u, (ushort)c.V1);
            c.V0 = c.V0 + 0x1u;
            mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
        }

        /// <summary>
        /// Keeps moving along the angle at +0x84 at the speed in +0x88, then lowers +0x88 by one
        /// per call and writes 0 once it would go negative, so 0x20 reaches 0 after 32 calls. S0
        /// and S2 become the absolute 16-bit gaps from OwlHover. If either gap is 41 or more, the
        /// sub-step drops back to 1, leaving a band between the 16 needed to settle and the 41 that
        /// ends settling.
        /// </summary>
        private static void OwlHoverSettle(CpuContext c, IMemory m, PSMemory mem)
        {
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S0 = c.V0;
            if ((int)c.V0 < 0)
            {
                c.S0 = 0u - c.S0;
            }
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x84u);
            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 0x88u);
            c.S2 = c.V0;
            if ((int)c.V0 < 0)
            {
                c.S2 = 0u - c.S2;
            }
            c.RA = 0x801C97DCu;
            BO0_SetEntityVelocityFromAngle(c, m);
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x88u);
            c.V0 = c.V0 - 0x1u;
            mem.WriteU16(c.S1 + 0x88u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            bool negative = (int)c.V0 < 0;
            c.V0 = c.S0 << 16;
            if (negative)
            {
                mem.WriteU16(c.S1 + 0x88u, (ushort)0);
            }
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 41) ? 1u : 0u;
            bool close = c.V0 != 0u;
            c.V0 = c.S2 << 16;
            if (close)
            {
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 41) ? 1u : 0u;
                close = c.V0 != 0u;
            }
            if (close)
            {
                return;
            }
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 - 0x1u;
            mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
        }

        /// <summary>
        /// Every sub-step first runs BO0_AnimateEntity with 0x80182288 and then func_801BF8A8.
        /// Sub-step 0 launches the entity, sub-step 1 counts +0x82 down and advances when it
        /// reaches zero, and sub-step 2 hands off through func_801C0134. Higher values do nothing
        /// further.
        /// </summary>
        private static void OwlSwoop(CpuContext c, IMemory m, PSMemory mem)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2288u;
            c.A1 = c.S1;
            c.RA = 0x801C98B4u;
            BO0_AnimateEntity(c, m);
            c.RA = 0x801C98BCu;
            func_801BF8A8(c, m);
            c.V1 = (uint)mem.ReadU16(c.S1 + 0x2Eu);
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                c.V0 = (uint)mem.ReadU16(c.S1 + 0x82u);
                // While +0x82 is below 0x30, the word at +0xC drops by 0x1800 per call. Starting
                // from 0x60, the counter runs 96 calls, and the last 47 of them (values 0x2F down
                // to 1) apply the drop.
                c.V0 = (c.V0 < 0x30u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU32(c.S1 + 0xCu);
                    c.V0 = c.V0 - 0x1800u;
                    mem.WriteU32(c.S1 + 0xCu, c.V0);
                }
                c.V0 = (uint)mem.ReadU16(c.S1 + 0x82u);
                c.V0 = c.V0 - 0x1u;
                mem.WriteU16(c.S1 + 0x82u, (ushort)c.V0);
                c.V0 = c.V0 & 0xFFFFu;
                if (c.V0 != 0u)
                {
                    return;
                }
                OwlAdvanceStep(c, mem);
                return;
            }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 0x2u;
                if (c.V1 != c.V0)
                {
                    return;
                }
                c.V0 = (uint)mem.ReadU16(c.S1 + 0x80u);
                c.V0 = c.V0 & 0x8u;
                c.A0 = 0x4u;
                // With bit 0x8 of +0x80 set, func_801C0134 runs with 6; otherwise bit 0x2 of
                // +0x13C is set first and it runs with 4.
                if (c.V0 != 0u)
                {
                    c.A0 = 0x6u;
                    c.RA = 0x801C9A00u;
                    func_801C0134(c, m);
                    return;
                }
                c.V0 = (uint)mem.ReadU16(c.S1 + 0x13Cu);
                c.V0 = c.V0 | 0x2u;
                mem.WriteU16(c.S1 + 0x13Cu, (ushort)c.V0);
                c.RA = 0x801C9A1Cu;
                func_801C0134(c, m);
                return;
            }
            if (c.V1 != 0u)
            {
                return;
            }
            c.RA = 0x801C9900u;
            Dispatcher.Call(c, m, 0x801BF864u);
            c.V0 = c.V0 & 0x1u;
            c.V0 = c.V0 ^ 0x1u;
            mem.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            // A0 is -(halfword at 0x800733DE - own y - 0x10) and A1 is the halfword at 0x800733DA
            // - own x. Both are sign-extended to 16 bits before ratan2.
            c.A0 = 0x80070000u;
            c.A0 = (uint)mem.ReadU16(c.A0 + 0x33DEu);
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x6u);
            c.A1 = 0x80070000u;
            c.A1 = (uint)mem.ReadU16(c.A1 + 0x33DAu);
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 - 0x10u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x2u);
            c.A0 = 0u - c.A0;
            c.A1 = c.A1 - c.V0;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C9948u;
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801C9958u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // (V0 << 1) + V0, then << 4, multiplies by 48; for example, an rcos result of 0x800
            // stores 0x18000 at +0x8. The rsin result is negated and scaled the same way for +0xC.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            mem.WriteU32(c.S1 + 0x8u, c.V1);
            c.RA = 0x801C9970u;
            SoTN_main.rsin(c, m);
            c.A0 = 0x60Cu;
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.V0 = 0x60u;
            mem.WriteU32(c.S1 + 0xCu, c.V1);
            // +0x82 = 0x60 seeds the sub-step 1 countdown.
            mem.WriteU16(c.S1 + 0x82u, (ushort)c.V0);
            c.RA = 0x801C9994u;
            func_801C55AC(c, m);
            OwlAdvanceStep(c, mem);
        }

        /// <summary>
        /// Each call sets +0xC to 0xFFFE8000 (-0x18000) and +0x8 to 0x2000, or to -0x2000 when
        /// +0x14 is zero. The facing at +0x14 is refreshed only when BO0_AnimateEntity returns
        /// zero. Once the signed y at +0x6 is below 0x30, the step ends through
        /// OwlSignalAndAdvance.
        /// </summary>
        private static void OwlFlightRise(CpuContext c, IMemory m, PSMemory mem)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2270u;
            c.A1 = c.S1;
            c.RA = 0x801C9A60u;
            BO0_AnimateEntity(c, m);
            if (c.V0 == 0u)
            {
                c.RA = 0x801C9A70u;
                Dispatcher.Call(c, m, 0x801BF864u);
                c.V0 = c.V0 & 0x1u;
                c.V0 = c.V0 ^ 0x1u;
                mem.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            }
            c.RA = 0x801C9A84u;
            func_801BF8A8(c, m);
            c.V0 = 0xFFFE0000u;
            c.V1 = (uint)mem.ReadU16(c.S1 + 0x14u);
            c.V0 = c.V0 | 0x8000u;
            mem.WriteU32(c.S1 + 0xCu, c.V0);
            if (c.V1 == 0u)
            {
                c.V0 = 0xFFFFE000u;
            }
            else
            {
                c.V0 = 0x2000u;
            }
            mem.WriteU32(c.S1 + 0x8u, c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x6u);
            c.V0 = ((int)c.V0 < 0x30) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                return;
            }
            OwlSignalAndAdvance(c, m, mem);
        }

        /// <summary>
        /// Aims at the point given by the halfwords at 0x800733DA and 0x800733DE, without the 0x10
        /// offset OwlSwoop uses. It stores 64 × rcos into +0x8 and -64 × rsin into +0xC, sets +0x56
        /// to 4 and clears +0x50 and +0x52. It then calls func_801C55AC with 0x60C and advances.
        /// </summary>
        private static void OwlFlightAim(CpuContext c, IMemory m, PSMemory mem)
        {
            c.RA = 0x801C9AD4u;
            Dispatcher.Call(c, m, 0x801BF864u);
            c.V0 = c.V0 & 0x1u;
            c.V0 = c.V0 ^ 0x1u;
            mem.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            c.A0 = 0x80070000u;
            c.A0 = (uint)mem.ReadU16(c.A0 + 0x33DEu);
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x6u);
            c.A1 = 0x80070000u;
            c.A1 = (uint)mem.ReadU16(c.A1 + 0x33DAu);
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x2u);
            c.A0 = 0u - c.A0;
            c.A1 = c.A1 - c.V0;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C9B18u;
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801C9B28u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 6;
            mem.WriteU32(c.S1 + 0x8u, c.V0);
            c.RA = 0x801C9B38u;
            SoTN_main.rsin(c, m);
            c.A0 = 0x60Cu;
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 << 6;
            mem.WriteU32(c.S1 + 0xCu, c.V0);
            c.V0 = 0x4u;
            mem.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x50u, (ushort)0);
            mem.WriteU16(c.S1 + 0x52u, (ushort)0);
            c.RA = 0x801C9B5Cu;
            func_801C55AC(c, m);
            OwlAdvanceStep(c, mem);
        }

        /// <summary>
        /// Advances once the signed y at +0x6 exceeds 0x90; until then, only func_801BF8A8 runs.
        /// </summary>
        private static void OwlFlightClimb(CpuContext c, IMemory m, PSMemory mem)
        {
            c.RA = 0x801C9B6Cu;
            func_801BF8A8(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x6u);
            c.V0 = ((int)c.V0 < 0x91) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                return;
            }
            OwlAdvanceStep(c, mem);
        }

        /// <summary>
        /// Lowers +0xC by 0x3800 per call. Once the signed value falls below -0x20000, it clears
        /// +0x50 and +0x52 and advances. From 0 that takes 10 calls: after 9 it is -0x1F800, and
        /// after 10 it is -0x23000.
        /// </summary>
        private static void OwlFlightBrake(CpuContext c, IMemory m, PSMemory mem)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x227Cu;
            c.A1 = c.S1;
            c.RA = 0x801C9B98u;
            BO0_AnimateEntity(c, m);
            c.RA = 0x801C9BA0u;
            func_801BF8A8(c, m);
            c.V0 = mem.ReadU32(c.S1 + 0xCu);
            c.V1 = 0xFFFE0000u;
            c.V0 = c.V0 - 0x3800u;
            mem.WriteU32(c.S1 + 0xCu, c.V0);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                return;
            }
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x2Eu);
            mem.WriteU16(c.S1 + 0x50u, (ushort)0);
            mem.WriteU16(c.S1 + 0x52u, (ushort)0);
            c.V0 = c.V0 + 0x1u;
            mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
        }

        /// <summary>
        /// Waits until the signed y at +0x6 is below 0x60. Then it makes the same choice as
        /// OwlSwoop's sub-step 2: 6 when bit 0x8 of +0x80 is set, otherwise bit 0x2 of +0x13C plus
        /// 4. After that it runs OwlCheckFlag40.
        /// </summary>
        private static void OwlFlightDrop(CpuContext c, IMemory m, PSMemory mem)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2270u;
            c.A1 = c.S1;
            c.RA = 0x801C9BDCu;
            BO0_AnimateEntity(c, m);
            c.RA = 0x801C9BE4u;
            func_801BF8A8(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x6u);
            c.V0 = ((int)c.V0 < 0x60) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                return;
            }
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 & 0x8u;
            c.A0 = 0x6u;
            if (c.V0 == 0u)
            {
                c.V0 = (uint)mem.ReadU16(c.S1 + 0x13Cu);
                c.A0 = 0x4u;
                c.V0 = c.V0 | 0x2u;
                mem.WriteU16(c.S1 + 0x13Cu, (ushort)c.V0);
            }
            c.RA = 0x801C9C24u;
            func_801C0134(c, m);
            OwlCheckFlag40(c, m, mem);
        }

        /// <summary>
        /// Sub-step 1 runs BO0_AnimateEntity with 0x80182288 and func_801BF8A8 until the x gap to
        /// the +0xBC record is under 8. It then stores 0x400 at +0x84, the angle OwlReturnLand
        /// starts turning from, and advances. Sub-step 2 is OwlReturnLand, and higher values do
        /// nothing.
        /// </summary>
        private static void OwlReturnToOwner(CpuContext c, IMemory m, PSMemory mem)
        {
            c.V1 = (uint)mem.ReadU16(c.S1 + 0x2Eu);
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2288u;
                c.A1 = c.S1;
                c.RA = 0x801C9CF8u;
                BO0_AnimateEntity(c, m);
                c.RA = 0x801C9D00u;
                func_801BF8A8(c, m);
                c.V0 = (uint)mem.ReadU16(c.S1 + 0xBEu);
                c.V1 = (uint)mem.ReadU16(c.S1 + 0x2u);
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Example: record x 0x105 and own x 0x100 give a gap of 5, which is below 8, so
                // the step ends.
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0u - c.V0;
                }
                c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
                c.V1 = 0x400u;
                if (c.V0 == 0u)
                {
                    return;
                }
                c.V0 = (uint)mem.ReadU16(c.S1 + 0x2Eu);
                mem.WriteU16(c.S1 + 0x84u, (ushort)c.V1);
                c.V0 = c.V0 + 0x1u;
                mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                return;
            }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 0x2u;
                if (c.V1 != c.V0)
                {
                    return;
                }
                OwlReturnLand(c, m, mem);
                return;
            }
            if (c.V1 != 0u)
            {
                return;
            }
            // Sub-step 0 aims at the record's x and its y minus 0x40, passing A0 = -(dy - 0x40)
            // and A1 = dx to ratan2.
            c.A0 = (uint)mem.ReadU16(c.S1 + 0xC2u);
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x6u);
            c.A1 = (uint)mem.ReadU16(c.S1 + 0xBEu);
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 - 0x40u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x2u);
            c.A0 = 0u - c.A0;
            c.A1 = c.A1 - c.V0;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C9C9Cu;
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801C9CACu;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // Shift by 2, add, then shift by 3 multiplies by 40; for example, an rcos of 0x1000
            // gives 0x28000. +0x14 then follows the sign of +0x8, and the sub-step advances.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            mem.WriteU32(c.S1 + 0x8u, c.V1);
            c.RA = 0x801C9CC4u;
            SoTN_main.rsin(c, m);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V0 = mem.ReadU32(c.S1 + 0x8u);
            c.V1 = c.V1 << 3;
            mem.WriteU32(c.S1 + 0xCu, c.V1);
            if ((int)c.V0 > 0)
            {
                c.V0 = 0x1u;
                mem.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 0x14u, (ushort)0);
            }
            OwlAdvanceStep(c, mem);
        }

        /// <summary>
        /// Homes in on a point 10 to one side of the record's x (minus 10 when the record's +0xD0
        /// is nonzero, plus 10 otherwise) and 0x20 less than its y. It turns +0x84 with 4 as the
        /// threshold argument and moves at speed 0x10.
        /// </summary>
        private static void OwlReturnLand(CpuContext c, IMemory m, PSMemory mem)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2270u;
            c.A1 = c.S1;
            c.RA = 0x801C9D4Cu;
            BO0_AnimateEntity(c, m);
            c.RA = 0x801C9D54u;
            func_801BF8A8(c, m);
            c.V0 = (uint)mem.ReadU16(c.S1 + 0xD0u);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)mem.ReadU16(c.S1 + 0xBEu);
                c.V0 = c.V0 - 0xAu;
            }
            else
            {
                c.V0 = (uint)mem.ReadU16(c.S1 + 0xBEu);
                c.V0 = c.V0 + 0xAu;
            }
            mem.WriteU16(c.S1 + 0x236u, (ushort)c.V0);
            c.A0 = c.S1;
            c.V0 = (uint)mem.ReadU16(c.S1 + 0xC2u);
            c.A1 = c.S1 + 0x234u;
            c.V0 = c.V0 - 0x20u;
            mem.WriteU16(c.S1 + 0x23Au, (ushort)c.V0);
            c.RA = 0x801C9D98u;
            BO0_GetAngleBetweenEntitiesShifted(c, m);
            c.A0 = 0x4u;
            c.V0 = c.V0 << 16;
            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 0x84u);
            c.A2 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801C9DACu;
            BO0_AdjustValueWithinThreshold(c, m);
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = 0x10u;
            mem.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
            c.RA = 0x801C9DC0u;
            BO0_SetEntityVelocityFromAngle(c, m);
            // The gaps are measured after BO0_SetEntityVelocityFromAngle returns, from the target
            // halfwords at +0x236 and +0x23A. +0x14 becomes 1 only when the signed x gap is
            // positive.
            c.V1 = (uint)mem.ReadU16(c.S1 + 0x236u);
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x2u);
            c.A0 = (uint)mem.ReadU16(c.S1 + 0x6u);
            c.V1 = c.V1 - c.V0;
            c.S0 = c.V1;
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x23Au);
            c.V1 = c.V1 << 16;
            c.V0 = c.V0 - c.A0;
            c.S2 = c.V0;
            if ((int)c.V1 <= 0)
            {
                mem.WriteU16(c.S1 + 0x14u, (ushort)0);
            }
            else
            {
                c.V0 = 0x1u;
                mem.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            }
            c.V0 = c.S0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V1 = c.S2 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            if ((int)c.V1 < 0)
            {
                c.V1 = 0u - c.V1;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 6) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 16;
                return;
            }
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 6) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                return;
            }
            // When both gaps are under 6, func_801C0134 runs with 1, the words at +0x8 and +0xC
            // and the flags at +0x80 are zeroed, and +0x14 takes the record's +0xD0.
            c.A0 = 0x1u;
            c.RA = 0x801C9E4Cu;
            func_801C0134(c, m);
            c.V1 = (uint)mem.ReadU16(c.S1 + 0xD0u);
            c.V0 = 0x1u;
            mem.WriteU32(c.S1 + 0x8u, 0u);
            mem.WriteU32(c.S1 + 0xCu, 0u);
            mem.WriteU16(c.S1 + 0x80u, (ushort)0);
            // This store replaces the whole +0x13C halfword with 1, clearing bits such as 0x2, 0x8
            // and 0x10 that are set elsewhere.
            mem.WriteU16(c.S1 + 0x13Cu, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x14u, (ushort)c.V1);
        }

        /// <summary>
        /// Sub-step 1 is OwlDescendToGround. Sub-step 2 runs BO0_AnimateEntity with 0x8018224C,
        /// calls func_801C55AC with 0x66D when the low three bits of the word at 0x8003C998 are all
        /// set, and then runs OwlCheckFlag40. Values above 2 do nothing.
        /// </summary>
        private static void OwlDescend(CpuContext c, IMemory m, PSMemory mem)
        {
            c.V1 = (uint)mem.ReadU16(c.S1 + 0x2Eu);
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                OwlDescendToGround(c, m, mem);
                return;
            }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 0x2u;
                if (c.V1 != c.V0)
                {
                    return;
                }
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x224Cu;
                c.A1 = c.S1;
                c.RA = 0x801CA014u;
                BO0_AnimateEntity(c, m);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3668u);
                c.V1 = 0x7u;
                c.V0 = c.V0 & 0x7u;
                // Example: 0x17 and 0x1F pass and 0x18 does not, so a value counting up by one
                // matches once in 8.
                if (c.V0 == c.V1)
                {
                    c.A0 = 0x66Du;
                    c.RA = 0x801CA034u;
                    func_801C55AC(c, m);
                }
                OwlCheckFlag40(c, m, mem);
                return;
            }
            if (c.V1 != 0u)
            {
                return;
            }
            // Sub-step 0 aims 0x20 to the side of the record opposite to OwlHover's choice (minus
            // 0x20 when +0xD0 is zero) and at the record's y plus 0x1A, since A0 = -(S2 + 0x1A).
            // It then stores 48 × rcos and -48 × rsin.
            c.V0 = (uint)mem.ReadU16(c.S1 + 0xC2u);
            c.V1 = (uint)mem.ReadU16(c.S1 + 0x6u);
            c.A0 = (uint)mem.ReadU16(c.S1 + 0xBEu);
            c.V0 = c.V0 - c.V1;
            c.S2 = c.V0;
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x2u);
            c.V1 = (uint)mem.ReadU16(c.S1 + 0xD0u);
            c.A0 = c.A0 - c.V0;
            if (c.V1 == 0u)
            {
                c.S0 = c.A0 - 0x20u;
            }
            else
            {
                c.S0 = c.A0 + 0x20u;
            }
            c.A0 = c.S2 + 0x1Au;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A0 = 0u - c.A0;
            c.A1 = c.S0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C9EF8u;
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801C9F08u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            mem.WriteU32(c.S1 + 0x8u, c.V1);
            c.RA = 0x801C9F20u;
            SoTN_main.rsin(c, m);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = mem.ReadU32(c.S1 + 0x8u);
            c.V1 = c.V1 << 4;
            mem.WriteU32(c.S1 + 0xCu, c.V1);
            if ((int)c.V0 <= 0)
            {
                mem.WriteU16(c.S1 + 0x14u, (ushort)0);
            }
            else
            {
                c.V0 = 0x1u;
                mem.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            }
            // +0x14 follows the sign of +0x8 above, and the step ends through OwlSignalAndAdvance.
            OwlSignalAndAdvance(c, m, mem);
        }

        /// <summary>
        /// After func_801BF8A8 and animation with 0x80182270, this does nothing until the record's
        /// y minus the entity's y, as a signed 16-bit value, is at most 0x40.
        /// </summary>
        private static void OwlDescendToGround(CpuContext c, IMemory m, PSMemory mem)
        {
            c.RA = 0x801C9F58u;
            func_801BF8A8(c, m);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2270u;
            c.A1 = c.S1;
            c.RA = 0x801C9F68u;
            BO0_AnimateEntity(c, m);
            c.V0 = (uint)mem.ReadU16(c.S1 + 0xC2u);
            c.A1 = (uint)mem.ReadU16(c.S1 + 0x6u);
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 0x41) ? 1u : 0u;
            c.A1 = c.A1 + 0x10u;
            if (c.V0 == 0u)
            {
                return;
            }
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            // Calls the function whose address is stored at 0x8003C7BC with A0 = own x, A1 = own y
            // + 0x10, A2 = SP + 0x10 and A3 = 0. The buffer at SP + 0x10 lies in BO0_EntityOwl's
            // frame, below the saved registers at SP + 0x38.
            c.A2 = c.SP + 0x10u;
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x2u);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3844u);
            c.A3 = 0u;
            c.RA = 0x801C9FB0u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10u);
            c.V0 = c.V0 & 0x1u;
            // If bit 0 of the buffer's first word is set, the halfword 0x18 bytes into it (SP +
            // 0x28) is added to y. For example, y 0x90 plus 0xFFFC stores 0x8C. The sub-step then
            // advances, and +0x14 becomes 1 when the entity's signed x is less than the record's
            // x.
            if (c.V0 == 0u)
            {
                return;
            }
            c.A0 = (uint)mem.ReadU16(c.S1 + 0x2Eu);
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x6u);
            c.A1 = (uint)mem.ReadU16(c.SP + 0x28u);
            c.A2 = (uint)(short)mem.ReadU16(c.S1 + 0xBEu);
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x2u);
            c.A0 = c.A0 + 0x1u;
            c.V0 = c.V0 + c.A1;
            c.V1 = ((int)c.V1 < (int)c.A2) ? 1u : 0u;
            mem.WriteU16(c.S1 + 0x6u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.A0);
            if (c.V1 == 0u)
            {
                mem.WriteU16(c.S1 + 0x14u, (ushort)0);
            }
            else
            {
                c.V0 = 0x1u;
                mem.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            }
        }

        /// <summary>
        /// Sub-step 0 calls the routine at 0x801BF904 with 0x80182208. While bit 0 of its result is
        /// clear, the word at +0xC drops by 0x2000 per call. Once the bit is set, func_801C55AC
        /// runs with 0x647, +0x56 becomes 0xD, +0x14 becomes 1 when the record's x is less than the
        /// entity's x, and the sub-step advances.
        /// </summary>
        private static void OwlFallState(CpuContext c, IMemory m, PSMemory mem)
        {
            c.V1 = (uint)mem.ReadU16(c.S1 + 0x2Eu);
            c.V0 = 0x1u;
            if (c.V1 != 0u)
            {
                if (c.V1 != c.V0)
                {
                    return;
                }
                // Sub-step 1 reads 32 bits at +0x80, where other code reads a halfword. It waits
                // for bit 0x10 or 0x40 (mask 0x50), then sets +0x82 to 0x80 and increments the
                // state at +0x2C directly instead of the sub-step.
                c.V0 = mem.ReadU32(c.S1 + 0x80u);
                c.V0 = c.V0 & 0x50u;
                c.V1 = 0x80u;
                if (c.V0 == 0u)
                {
                    return;
                }
                c.V0 = (uint)mem.ReadU16(c.S1 + 0x2Cu);
                mem.WriteU16(c.S1 + 0x82u, (ushort)c.V1);
                c.V0 = c.V0 + 0x1u;
                mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                return;
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2208u;
            c.RA = 0x801CA088u;
            Dispatcher.Call(c, m, 0x801BF904u);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU32(c.S1 + 0xCu);
                c.V0 = c.V0 - 0x2000u;
                mem.WriteU32(c.S1 + 0xCu, c.V0);
                return;
            }
            c.A0 = 0x647u;
            c.RA = 0x801CA09Cu;
            func_801C55AC(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x2u);
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0xBEu);
            c.A0 = 0xDu;
            c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            mem.WriteU16(c.S1 + 0x56u, (ushort)c.A0);
            if (c.V1 == 0u)
            {
                mem.WriteU16(c.S1 + 0x14u, (ushort)0);
            }
            else
            {
                c.V0 = 0x1u;
                mem.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
            }
            OwlAdvanceStep(c, mem);
        }

        /// <summary>
        /// Counts +0x82 down by one per call and returns while the count is nonzero and the
        /// record's +0x26 (read at +0xE2) is nonzero. When either reaches zero, the teardown below
        /// runs. If +0x82 starts at 0x80, as OwlFallState sets it, the teardown comes by the 128th
        /// call.
        /// </summary>
        private static void OwlVanish(CpuContext c, IMemory m, PSMemory mem)
        {
            c.V0 = (uint)mem.ReadU16(c.S1 + 0x82u);
            c.V0 = c.V0 - 0x1u;
            mem.WriteU16(c.S1 + 0x82u, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFFu;
            if (c.V0 != 0u)
            {
                c.V0 = (uint)mem.ReadU16(c.S1 + 0xE2u);
                if (c.V0 != 0u)
                {
                    return;
                }
            }
            c.A0 = 0x683u;
            c.RA = 0x801CA148u;
            func_801C55AC(c, m);
            // Calls the routine at 0x801BFD64 with A0 = 0x8007D858 and A1 = 0x8007EFD8. A nonzero
            // V0 is passed as A2, with 2 in A0 and the entity in A1, to the same 0x801BE7C8
            // routine OwlInit uses, and its +0x30 is set to 2. A zero result skips both steps.
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 0x27A8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801CA158u;
            Dispatcher.Call(c, m, 0x801BFD64u);
            c.S0 = c.V0;
            c.A0 = 0x2u;
            if (c.S0 != 0u)
            {
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801CA170u;
                Dispatcher.Call(c, m, 0x801BE7C8u);
                c.V0 = 0x2u;
                mem.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
            }
            // The entity then gets +0x56 = 0 and state 0x18, which lies outside the 0 to 0x10
            // range BO0_EntityOwl dispatches on. Bit 0x10 is set in +0x13C before the entity is
            // passed to DestroyEntity_bo0 in A0.
            c.A0 = c.S1;
            c.V0 = (uint)mem.ReadU16(c.A0 + 0x13Cu);
            c.V1 = 0x18u;
            mem.WriteU16(c.A0 + 0x56u, (ushort)0);
            mem.WriteU16(c.A0 + 0x2Cu, (ushort)c.V1);
            c.V0 = c.V0 | 0x10u;
            mem.WriteU16(c.A0 + 0x13Cu, (ushort)c.V0);
            c.RA = 0x801CA198u;
            DestroyEntity_bo0(c, m);
        }

        /// <summary>
        /// Passes the string at 0x801A98C8 and the signed +0x56 to FntPrint. Bits 0x80 and 0x20 of
        /// the halfword at 0x80097498 then step +0x56 up or down by one. Each change fires only on
        /// the call where its bit is first seen set: +0x30 latches bit 0x80, and each latch clears
        /// while its bit is clear. Example: bit 0x80 held for five calls raises +0x56 once.
        /// </summary>
        private static void OwlDebug(CpuContext c, IMemory m, PSMemory mem)
        {
            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 0x56u);
            c.A0 = 0x801B0000u;
            c.A0 = c.A0 - 0x6738u;
            c.RA = 0x801CA1B4u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000u;
            c.V0 = (uint)mem.ReadU16(c.V0 + 0x7498u);
            c.V0 = c.V0 & 0x80u;
            if (c.V0 != 0u)
            {
                c.V0 = (uint)mem.ReadU16(c.S1 + 0x30u);
                if (c.V0 != 0u)
                {
                    return;
                }
                c.V0 = (uint)mem.ReadU16(c.S1 + 0x56u);
                c.V1 = (uint)mem.ReadU16(c.S1 + 0x30u);
                c.V0 = c.V0 + 0x1u;
                c.V1 = c.V1 | 0x1u;
                mem.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 0x30u, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S1 + 0x30u, (ushort)0);
            }
            c.V0 = 0x80090000u;
            c.V0 = (uint)mem.ReadU16(c.V0 + 0x7498u);
            c.V0 = c.V0 & 0x20u;
            if (c.V0 != 0u)
            {
                // The sub-step field at +0x2E is reused as the latch for bit 0x20, so each press
                // leaves it at 1 and each release resets it to 0.
                c.V0 = (uint)mem.ReadU16(c.S1 + 0x2Eu);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)mem.ReadU16(c.S1 + 0x56u);
                    c.V1 = (uint)mem.ReadU16(c.S1 + 0x2Eu);
                    c.V0 = c.V0 - 0x1u;
                    c.V1 = c.V1 | 0x1u;
                    mem.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V1);
                }
            }
            else
            {
                mem.WriteU16(c.S1 + 0x2Eu, (ushort)0);
            }
        }
    }
}
