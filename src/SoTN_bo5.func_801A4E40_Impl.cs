/*
 * Runs one frame of an entity's state machine using a MIPS-style register context and emulated
 * memory. The entity address arrives in A0 and is kept in S2. Its 16-bit step at offset 0x2C
 * selects a handler through a jump table read from memory. Before that dispatch, global flags can
 * force the entity back to step 1, and a global halfword can trigger BO5_CutsceneRun. One handler
 * interprets a byte-coded script whose read pointer is a global word: some opcodes fetch the next
 * byte at once, others end the frame. A bitmask word at 0x801B55E8 is set, cleared and tested by
 * script opcodes and waited on by later handlers. Paths ending at L50 pop the 72-byte frame pushed
 * on entry, while the handlers after L50 read the entity from S0 and pop 24- or 32-byte frames
 * instead.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo5
    {
        /// <summary>
        /// Takes the entity address in c.A0 and works only through registers and memory. The cast
        /// to PSMemory throws InvalidCastException if any other IMemory implementation is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A4E40_Impl(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // Pushes a 72-byte frame. Saved registers sit at offsets 48–68. Offsets 0x10–0x18
            // later hold stack arguments for LoadTPage, and offsets 0x20–0x26 hold the rectangle
            // passed to MoveImage.
            c.SP = c.SP - 72u;
            ps.WriteU32(c.SP + 56u, c.S2);
            // S2 is saved before it is overwritten, and from here on it holds the entity address
            // for every path that ends at L50.
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 68u, c.RA);
            ps.WriteU32(c.SP + 64u, c.S4);
            ps.WriteU32(c.SP + 60u, c.S3);
            ps.WriteU32(c.SP + 52u, c.S1);
            ps.WriteU32(c.SP + 48u, c.S0);
            // Offset 44 (0x2C) is the step. Step 0 skips both the reset check and the cutscene
            // call and goes straight to table entry 0.
            c.V0 = ps.ReadU16(c.S2 + 44u);
            if (c.V0 != 0x0u)
            {
                // The reset below needs the word at 0x801B55EC to be nonzero and the word at
                // 0x801B5538 to be zero. The reset itself writes 1 to 0x801B5538, so it cannot
                // fire again until a path such as L2 or L29 writes 0 there.
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x55ECu);
                if (c.V0 != 0x0u)
                {
                    c.V0 = 0x801B0000u;
                    c.V0 = ps.ReadU32(c.V0 + 0x5538u);
                    if (c.V0 == 0x0u)
                    {
                        // Either bit 0x200 of the word at 0x8003CB04 or a nonzero word at
                        // 0x8003BDE0 lets the check continue. With neither, control jumps to L0
                        // and only the cutscene test remains.
                        c.V0 = 0x80040000u;
                        c.V0 = ps.ReadU32(c.V0 - 0x34FCu);
                        c.V0 = c.V0 & 0x200u;
                        if (c.V0 == 0x0u)
                        {
                            c.V0 = 0x80040000u;
                            c.V0 = ps.ReadU32(c.V0 - 0x4220u);
                            if (c.V0 == 0x0u) goto L0;
                        }
                        // The halfword at 0x80097494 must equal exactly 0x800. Any other value
                        // leaves the entity untouched and continues at L0.
                        c.V1 = 0x80090000u;
                        c.V1 = ps.ReadU16(c.V1 + 0x7494u);
                        c.V0 = 0x800u;
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 0x1u;
                        }
                        else
                        {
                            c.V0 = 0x1u;
                            // S0 points at the function-pointer slot 0x8003C7B4, and S1 holds -1
                            // as the empty-handle value. Both are reused by the two guarded calls
                            // below.
                            c.S0 = 0x80040000u;
                            c.S0 = c.S0 - 0x384Cu;
                            // The entity's word at offset 0x64 is the argument for the routine in
                            // that slot. The store of 1 to 0x801B5538 happens before the call, so
                            // the gating test above already fails if anything re-enters this
                            // method.
                            c.A0 = ps.ReadU32(c.S2 + 0x64u);
                            c.V1 = ps.ReadU32(c.S0);
                            c.At = 0x801B0000u;
                            ps.WriteU32(c.At + 0x5538u, c.V0);
                            c.S1 = 0xFFFFFFFFu;
                            c.RA = 0x801A4EF8u;
                            Dispatcher.Call(c, m, c.V1);
                            // XOR toggles bit 0x800000 of the entity's flags word at 0x34 rather
                            // than setting it, so two resets leave the bit as it was.
                            c.V0 = ps.ReadU32(c.S2 + 0x34u);
                            c.V1 = 0x800000u;
                            c.V0 = c.V0 ^ c.V1;
                            ps.WriteU32(c.S2 + 0x34u, c.V0);
                            // Each handle, at 0x801B5570 and then 0x801B556C, is passed to the
                            // 0x8003C7B4 routine only when it is not -1. The handles keep their
                            // values afterwards.
                            c.A0 = 0x801B0000u;
                            c.A0 = ps.ReadU32(c.A0 + 0x5570u);
                            if (c.A0 != c.S1)
                            {
                                c.V0 = ps.ReadU32(c.S0);
                                c.RA = 0x801A4F2Cu;
                                Dispatcher.Call(c, m, c.V0);
                            }
                            c.A0 = 0x801B0000u;
                            c.A0 = ps.ReadU32(c.A0 + 0x556Cu);
                            if (c.A0 != c.S1)
                            {
                                c.V0 = ps.ReadU32(c.S0);
                                c.RA = 0x801A4F50u;
                                Dispatcher.Call(c, m, c.V0);
                            }
                            // The routine at 0x8003C7DC is called with 10, the same routine opcode
                            // L28 calls. The entity is then forced to step 1 with sub-step 0.
                            c.V0 = 0x80040000u;
                            c.V0 = ps.ReadU32(c.V0 - 0x3824u);
                            c.A0 = 0xAu;
                            c.RA = 0x801A4F64u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = 0x1u;
                            ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                            ps.WriteU16(c.S2 + 0x2Eu, (ushort)0u);
                        }
                    }
                }
                // Every path above reaches here unless the step was 0. BO5_CutsceneRun runs only
                // while both the step and the halfword at 0x801B5578 are nonzero. Opcode L26
                // writes 0 to that halfword, which stops these calls.
                L0:
                c.V0 = ps.ReadU16(c.S2 + 0x2Cu);
                if (c.V0 != 0x0u)
                {
                    c.V0 = 0x801B0000u;
                    c.V0 = ps.ReadU16(c.V0 + 0x5578u);
                    if (c.V0 != 0x0u)
                    {
                        c.RA = 0x801A4F9Cu;
                        BO5_CutsceneRun(c, m);
                    }
                }
            }
            // The step is read again because the reset and BO5_CutsceneRun can change it. Steps 8
            // and above fall out of the if-block straight to L50, so the frame does nothing more.
            c.V1 = ps.ReadU16(c.S2 + 0x2Cu);
            c.V0 = (uint)(c.V1 < 0x8u ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // The table word for step n is read at 0x8019F864 + 4*n, so step 3 reads
                // 0x8019F870. The word is a code address that the switch maps to a label.
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At - 0x79Cu);
                // The switch accepts every handler address that either table may hold, including
                // labels deep in the script interpreter and past L50. Which of them a step
                // actually reaches depends only on the table contents in memory.
                switch (c.V0)
                {
                    case 0x801A4FC8u: goto L1;
                    case 0x801A5080u: goto L3;
                    case 0x801A5094u: goto L4;
                    case 0x801A50F8u: goto L5;
                    case 0x801A5104u: goto L6;
                    case 0x801A51B0u: goto L7;
                    case 0x801A51DCu: goto L8;
                    case 0x801A520Cu: goto L9;
                    case 0x801A524Cu: goto L10;
                    case 0x801A5384u: goto L12;
                    case 0x801A53FCu: goto L13;
                    case 0x801A5490u: goto L14;
                    case 0x801A54B8u: goto L15;
                    case 0x801A54E0u: goto L17;
                    case 0x801A5518u: goto L18;
                    case 0x801A5560u: goto L20;
                    case 0x801A55BCu: goto L21;
                    case 0x801A5620u: goto L22;
                    case 0x801A5680u: goto L24;
                    case 0x801A56CCu: goto L25;
                    case 0x801A5700u: goto L26;
                    case 0x801A5710u: goto L27;
                    case 0x801A57D0u: goto L28;
                    case 0x801A580Cu: goto L29;
                    case 0x801A582Cu: goto L30;
                    case 0x801A5868u: goto L31;
                    case 0x801A596Cu: goto L33;
                    case 0x801A59A0u: goto L34;
                    case 0x801A5A64u: goto L35;
                    case 0x801A5AFCu: goto L36;
                    case 0x801A5DECu: goto L45;
                    case 0x801A5EC4u: goto L49;
                    case 0x801A5F04u: goto L50;
                    case 0x801A5FD0u: goto L51;
                    case 0x801A5FE8u: goto L52;
                    case 0x801A60CCu: goto L54;
                    case 0x801A6124u: goto L55;
                    case 0x801A6214u: goto L57;
                    case 0x801A6248u: goto L58;
                    case 0x801A6324u: goto L63;
                    case 0x801A636Cu: goto L64;
                    case 0x801A637Cu: goto L65;
                    case 0x801A63ACu: goto L67;
                    case 0x801A63E4u: goto L68;
                    case 0x801A641Cu: goto L69;
                    case 0x801A6454u: goto L70;
                    case 0x801A648Cu: goto L71;
                    case 0x801A64C4u: goto L72;
                    case 0x801A64FCu: goto L73;
                    case 0x801A6534u: goto L74;
                    case 0x801A656Cu: goto L75;
                    case 0x801A65A4u: goto L76;
                    case 0x801A65DCu: goto L77;
                    case 0x801A6608u: goto L78;
                }
                // A table value the switch does not list is called through Dispatcher.Call. The
                // method then returns at once, without running the L50 restore.
                Dispatcher.Call(c, m, c.V0);
                return;
                // The entity is destroyed through L38 when the byte at 0x8003BE4E is nonzero, or
                // when that byte is zero but the word at 0x80097914 or the word at 0x8003C9A0 is
                // nonzero. On that path the word at 0x801806DC is cleared first. L2 runs only when
                // all three values are zero.
                L1:
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU8(c.V0 - 0x41B2u);
                if (c.V0 == 0x0u)
                {
                    c.V0 = 0x80090000u;
                    c.V0 = ps.ReadU32(c.V0 + 0x7914u);
                    if (c.V0 == 0x0u)
                    {
                        c.V0 = 0x80040000u;
                        c.V0 = ps.ReadU32(c.V0 - 0x3660u);
                        if (c.V0 == 0x0u) goto L2;
                    }
                }
                c.At = 0x80180000u;
                ps.WriteU32(c.At + 0x6DCu, 0u);
                goto L38;
                // BO5_SetCutsceneScript is called with 0x80181D5C. If the low byte of its result
                // is zero, nothing changes and the same call is retried on the next frame.
                L2:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x1D5Cu;
                c.RA = 0x801A5024u;
                BO5_SetCutsceneScript(c, m);
                c.V0 = c.V0 & 0xFFu;
                if (c.V0 == 0x0u)
                {
                    c.A0 = 0x800000u;
                    goto L50;
                }
                // On success, the mask at 0x801B55E8 and the words at 0x801B55EC and 0x801B5538
                // are cleared, and 1 is stored at 0x8003C704. Bits 0x802000 are ORed into the
                // entity flags and the step advances by one. The word at 0x801B5574 is copied to
                // the entity's offset 0x64, where the reset path later reads it.
                c.A0 = 0x800000u;
                c.A0 = c.A0 | 0x2000u;
                c.V0 = ps.ReadU32(c.S2 + 0x34u);
                c.V1 = 0x1u;
                c.At = 0x801B0000u;
                ps.WriteU32(c.At + 0x55E8u, 0u);
                c.At = 0x801B0000u;
                ps.WriteU32(c.At + 0x55ECu, 0u);
                c.At = 0x801B0000u;
                ps.WriteU32(c.At + 0x5538u, 0u);
                c.At = 0x80040000u;
                ps.WriteU32(c.At - 0x38FCu, c.V1);
                c.V0 = c.V0 | c.A0;
                ps.WriteU32(c.S2 + 0x34u, c.V0);
                c.V0 = ps.ReadU16(c.S2 + 0x2Cu);
                c.V1 = 0x801B0000u;
                c.V1 = ps.ReadU32(c.V1 + 0x5574u);
                c.V0 = c.V0 + 0x1u;
                ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                ps.WriteU32(c.S2 + 0x64u, c.V1);
                goto L50;
                // Sets up the interpreter registers relative to S4 = 0x801B5552. S1 = 0x801B553C
                // is the cell holding the script read pointer. S0 = 0x801B5546 and S3 = 0x801B5540
                // address halfword fields used by the opcodes. The handlers jump back to L4 and
                // rely on these registers still holding these values.
                L3:
                c.S4 = 0x801B0000u;
                c.S4 = c.S4 + 0x5552u;
                c.S1 = c.S4 - 0x16u;
                c.S0 = c.S4 - 0xCu;
                c.S3 = c.S4 - 0x12u;
                // Fetches one opcode. If the byte at 0x801B5552 is nonzero and 0x801B5538 is zero,
                // L47 decrements that byte and the frame ends, so the byte works as a wait counted
                // down once per frame. Interrupts.Poll runs on every fetch and on every pass of
                // the list loops below.
                L4:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8(c.S4);
                if (c.V0 != 0x0u)
                {
                    c.V0 = 0x801B0000u;
                    c.V0 = ps.ReadU32(c.V0 + 0x5538u);
                    if (c.V0 == 0x0u) goto L47;
                }
                // The read pointer is advanced before the opcode byte is read. Handlers therefore
                // find the pointer already on their first operand byte, and rewinding by one
                // re-selects the opcode.
                c.V0 = ps.ReadU32(c.S1);
                c.V1 = c.V0 + 0x1u;
                ps.WriteU32(c.S1, c.V1);
                c.A2 = ps.ReadU8(c.V0);
                c.V1 = c.A2 & 0xFFFFu;
                // Opcodes 0–24 go through the second table. Bytes of 25 and above go to L32, with
                // the byte still in A2 and V1.
                c.V0 = (uint)(c.V1 < 0x19u ? 1 : 0);
                if (c.V0 == 0x0u)
                {
                    c.V0 = c.V1 << 2;
                    goto L32;
                }
                // The handler address for opcode n is read at 0x8019F884 + 4*n, so opcode 2 reads
                // 0x8019F88C.
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At - 0x77Cu);
                switch (c.V0)
                {
                    case 0x801A5094u: goto L4;
                    case 0x801A50F8u: goto L5;
                    case 0x801A5104u: goto L6;
                    case 0x801A51B0u: goto L7;
                    case 0x801A51DCu: goto L8;
                    case 0x801A520Cu: goto L9;
                    case 0x801A524Cu: goto L10;
                    case 0x801A5384u: goto L12;
                    case 0x801A53FCu: goto L13;
                    case 0x801A5490u: goto L14;
                    case 0x801A54B8u: goto L15;
                    case 0x801A54E0u: goto L17;
                    case 0x801A5518u: goto L18;
                    case 0x801A5560u: goto L20;
                    case 0x801A55BCu: goto L21;
                    case 0x801A5620u: goto L22;
                    case 0x801A5680u: goto L24;
                    case 0x801A56CCu: goto L25;
                    case 0x801A5700u: goto L26;
                    case 0x801A5710u: goto L27;
                    case 0x801A57D0u: goto L28;
                    case 0x801A580Cu: goto L29;
                    case 0x801A582Cu: goto L30;
                    case 0x801A5868u: goto L31;
                    case 0x801A5F04u: goto L50;
                    case 0x801A5FD0u: goto L51;
                    case 0x801A5FE8u: goto L52;
                    case 0x801A60CCu: goto L54;
                    case 0x801A6124u: goto L55;
                    case 0x801A6214u: goto L57;
                    case 0x801A6248u: goto L58;
                    case 0x801A6324u: goto L63;
                    case 0x801A636Cu: goto L64;
                    case 0x801A637Cu: goto L65;
                    case 0x801A63ACu: goto L67;
                    case 0x801A63E4u: goto L68;
                    case 0x801A641Cu: goto L69;
                    case 0x801A6454u: goto L70;
                    case 0x801A648Cu: goto L71;
                    case 0x801A64C4u: goto L72;
                    case 0x801A64FCu: goto L73;
                    case 0x801A6534u: goto L74;
                    case 0x801A656Cu: goto L75;
                    case 0x801A65A4u: goto L76;
                    case 0x801A65DCu: goto L77;
                    case 0x801A6608u: goto L78;
                }
                // As with the step table, an unlisted value is called directly and the method
                // returns without the L50 restore.
                Dispatcher.Call(c, m, c.V0);
                return;
                // Forces step 7 and ends the frame.
                L5:
                c.V0 = 0x7u;
                ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                goto L50;
                // While 0x801B5538 is nonzero this opcode is ignored and the next one is fetched.
                // Otherwise the halfword at 0x801B5548 is copied to 0x801B5546. When bit 0 of
                // 0x801B554E is clear, 12 is also added to 0x801B5542.
                L6:
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x5538u);
                if (c.V0 != 0x0u) goto L4;
                c.V0 = ps.ReadU16(c.S0 + 0x8u);
                c.V1 = ps.ReadU16(c.S0 + 0x2u);
                c.V0 = c.V0 & 0x1u;
                if (c.V0 != 0x0u)
                {
                    ps.WriteU16(c.S0, (ushort)c.V1);
                }
                else
                {
                    ps.WriteU16(c.S0, (ushort)c.V1);
                    c.V0 = ps.ReadU16(c.S0 - 0x4u);
                    c.V0 = c.V0 + 0xCu;
                    ps.WriteU16(c.S0 - 0x4u, (ushort)c.V0);
                }
                // The counter at 0x801B554A is incremented and compared as a signed 16-bit value,
                // so it cycles 0 to 4. For example, 4 becomes 5, fails the < 5 test and is stored
                // as 0.
                c.V0 = ps.ReadU16(c.S0 + 0x4u);
                c.V0 = c.V0 + 0x1u;
                ps.WriteU16(c.S0 + 0x4u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)(c.V0) >> 16);
                c.V0 = (uint)((int)(c.V0) < 0x5 ? 1 : 0);
                if (c.V0 == 0x0u)
                {
                    ps.WriteU16(c.S0 + 0x4u, (ushort)0u);
                }
                c.RA = 0x801A516Cu;
                BO5_CutsceneUnk4(c, m);
                // If bit 0 of 0x801B554E is clear and the counter is below 4, control returns to
                // L4 without storing the bit or advancing the step. At a count of 4 the bit is
                // stored, so later passes skip the +12 adjustment.
                c.V1 = ps.ReadU16(c.S0 + 0x8u);
                c.V0 = c.V1 & 0x1u;
                if (c.V0 == 0x0u)
                {
                    c.V0 = (uint)(short)ps.ReadU16(c.S0 + 0x4u);
                    c.V0 = (uint)((int)(c.V0) < 0x4 ? 1 : 0);
                    if (c.V0 != 0x0u)
                    {
                        c.V0 = c.V1 | 0x1u;
                        goto L4;
                    }
                    c.V0 = c.V1 | 0x1u;
                    ps.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                }
                // Clears the halfword at 0x801B554C, resets the sub-step, advances the step and
                // ends the frame.
                ps.WriteU16(c.S0 + 0x6u, (ushort)0u);
                c.V0 = ps.ReadU16(c.S2 + 0x2Cu);
                ps.WriteU16(c.S2 + 0x2Eu, (ushort)0u);
                c.V0 = c.V0 + 0x1u;
                ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                goto L50;
                // Copies the next operand byte into 0x801B5553 and continues. L32 later copies
                // that byte into the wait counter after each byte it handles.
                L7:
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x553Cu);
                c.V1 = c.V0 + 0x1u;
                c.At = 0x801B0000u;
                ps.WriteU32(c.At + 0x553Cu, c.V1);
                c.V0 = ps.ReadU8(c.V0);
                c.At = 0x801B0000u;
                ps.WriteU8(c.At + 0x5553u, (byte)c.V0);
                goto L4;
                // Reads one operand byte into the wait counter at 0x801B5552. While 0x801B5538 is
                // nonzero the script keeps running. Otherwise the frame ends here, and L4 counts
                // the value down on the following frames.
                L8:
                c.V1 = ps.ReadU32(c.S4 - 0x16u);
                c.V0 = c.V1 + 0x1u;
                ps.WriteU32(c.S4 - 0x16u, c.V0);
                c.V0 = ps.ReadU8(c.V1);
                c.V1 = 0x801B0000u;
                c.V1 = ps.ReadU32(c.V1 + 0x5538u);
                if (c.V1 != 0x0u)
                {
                    ps.WriteU8(c.S4, (byte)c.V0);
                    goto L4;
                }
                ps.WriteU8(c.S4, (byte)c.V0);
                goto L50;
                // Walks a linked list that starts at the pointer stored at 0x801B5554; each node's
                // first word is the next node. Offset 0x32 of exactly five nodes receives 8: S0
                // counts 1 to 5 and the loop breaks after writing the node where S0 is 5. The next
                // pointer is never tested for null, so the list needs at least five nodes.
                L9:
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x5538u);
                if (c.V0 != 0x0u)
                {
                    c.V1 = 0x8u;
                    goto L4;
                }
                c.V1 = 0x8u;
                c.S1 = 0x801B0000u;
                c.S1 = ps.ReadU32(c.S1 + 0x5554u);
                c.S0 = 0u;
                c.S0 = c.S0 + 0x1u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)(c.S0) < 0x5 ? 1 : 0);
                    ps.WriteU16(c.S1 + 0x32u, (ushort)c.V1);
                    c.S1 = ps.ReadU32(c.S1);
                    if (c.V0 == 0x0u) break;
                    c.S0 = c.S0 + 0x1u;
                }
                c.S0 = c.S0 + 0x1u;
                goto L50;
                // When 0x801B5538 is nonzero, L16 skips the two operand bytes. Otherwise an index
                // byte goes to S0 and a flags byte to T2. S1 is then reloaded from the word at
                // 0x801B5568, which the following writes treat as a record address.
                L10:
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x5538u);
                if (c.V0 != 0x0u) goto L16;
                c.V1 = ps.ReadU32(c.S1);
                c.V0 = c.V1 + 0x1u;
                ps.WriteU32(c.S1, c.V0);
                c.S0 = ps.ReadU8(c.V1);
                c.V0 = c.V1 + 0x2u;
                ps.WriteU32(c.S1, c.V0);
                c.T2 = ps.ReadU8(c.V1 + 0x1u);
                c.S1 = ps.ReadU32(c.S1 + 0x2Cu);
                // Bit 0 of the flags indexes two byte tables, at 0x80180B78 and 0x80180B7C. The
                // index selects a halfword at 0x80180B80 + 2*index. For example, index 1 with
                // flags 0x81 reads 0x80180B79, 0x80180B7D and 0x80180B82.
                c.V0 = c.T2 & 0x1u;
                c.V1 = c.S0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.A0 = ps.ReadU8(c.At + 0xB78u);
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.A1 = ps.ReadU8(c.At + 0xB7Cu);
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V1 = ps.ReadU16(c.At + 0xB80u);
                c.V0 = 0x90u;
                ps.WriteU16(c.S1 + 0x1Au, (ushort)c.V0);
                // Bit 0x80 of the flags swaps two byte values. When it is clear, offsets 0x0C and
                // 0x24 get A0 and offsets 0x18 and 0x30 get A0+0x2F. When it is set, the two pairs
                // trade values.
                c.V0 = c.T2 & 0x80u;
                if (c.V0 == 0x0u)
                {
                    ps.WriteU16(c.S1 + 0xEu, (ushort)c.V1);
                }
                else
                {
                    ps.WriteU16(c.S1 + 0xEu, (ushort)c.V1);
                    c.V1 = c.A0;
                    c.V0 = c.V1 + 0x2Fu;
                    goto L11;
                }
                c.V0 = c.A0;
                c.V1 = c.V0 + 0x2Fu;
                L11:
                ps.WriteU8(c.S1 + 0x24u, (byte)c.V0);
                ps.WriteU8(c.S1 + 0xCu, (byte)c.V0);
                ps.WriteU8(c.S1 + 0x30u, (byte)c.V1);
                ps.WriteU8(c.S1 + 0x18u, (byte)c.V1);
                // A1 goes to offsets 0x0D and 0x19, and A1+0x48 to 0x25 and 0x31. The halfword at
                // 0x801B5540 minus 0x1E fills four 16-bit slots. The halfword at 0x801B5544 plus
                // 0x24 fills four more.
                c.V0 = c.A1;
                c.V1 = c.V0 + 0x48u;
                ps.WriteU8(c.S1 + 0x19u, (byte)c.V0);
                ps.WriteU8(c.S1 + 0xDu, (byte)c.V0);
                ps.WriteU8(c.S1 + 0x31u, (byte)c.V1);
                ps.WriteU8(c.S1 + 0x25u, (byte)c.V1);
                c.V0 = ps.ReadU16(c.S3);
                c.V0 = c.V0 - 0x1Eu;
                ps.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0x8u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S3 + 0x4u);
                c.V0 = c.V0 + 0x24u;
                ps.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0x22u, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0xAu, (ushort)c.V0);
                // The index also selects a halfword at 0x80180B88 + 2*index, which is stored at
                // 0x801B5550.
                c.V0 = c.S0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU16(c.At + 0xB88u);
                ps.WriteU16(c.S3 + 0x10u, (ushort)c.V0);
                c.RA = 0x801A5350u;
                BO5_CutsceneUnk1(c, m);
                c.RA = 0x801A5358u;
                BO5_CutsceneUnk4(c, m);
                // BO5_DrawCutsceneActorName gets the index in A0 and the entity in A1. Afterwards
                // 6 is stored at 0x801B554C and the step is set to exactly 3, not incremented.
                c.A0 = c.S0 & 0xFFFFu;
                c.A1 = c.S2;
                c.V0 = 0x1FEu;
                ps.WriteU16(c.S1 + 0x26u, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0x32u, (ushort)0u);
                c.RA = 0x801A5370u;
                BO5_DrawCutsceneActorName(c, m);
                c.V0 = 0x6u;
                ps.WriteU16(c.S3 + 0xCu, (ushort)c.V0);
                c.V0 = 0x3u;
                ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                goto L50;
                // Performs the same five-node walk as L9. Then the handle at 0x801B5570 is passed
                // to the 0x8003C7B4 routine without the -1 test the reset path uses, and is
                // replaced with -1. Finally 6 goes to 0x801B554C and the step becomes 4.
                L12:
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x5538u);
                if (c.V0 != 0x0u)
                {
                    c.V1 = 0x8u;
                    goto L4;
                }
                c.V1 = 0x8u;
                c.S1 = 0x801B0000u;
                c.S1 = ps.ReadU32(c.S1 + 0x5554u);
                c.S0 = 0u;
                c.S0 = c.S0 + 0x1u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)(c.S0) < 0x5 ? 1 : 0);
                    ps.WriteU16(c.S1 + 0x32u, (ushort)c.V1);
                    c.S1 = ps.ReadU32(c.S1);
                    if (c.V0 == 0x0u) break;
                    c.S0 = c.S0 + 0x1u;
                }
                c.S0 = c.S0 + 0x1u;
                c.S0 = 0x801B0000u;
                c.S0 = c.S0 + 0x5570u;
                c.A0 = ps.ReadU32(c.S0);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x384Cu);
                c.RA = 0x801A53DCu;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0xFFFFFFFFu;
                ps.WriteU32(c.S0, c.V0);
                c.V0 = 0x6u;
                c.At = 0x801B0000u;
                ps.WriteU16(c.At + 0x554Cu, (ushort)c.V0);
                c.V0 = 0x4u;
                ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                goto L50;
                // Reads two operand bytes through the read pointer at S3-4 and stores them at
                // 0x801B5540 and 0x801B5544. The node linked from the record at 0x801B5568 gets
                // the second byte at 0x0A and 0x16, and that byte plus 0x48 at 0x22 and 0x2E. The
                // node after it gets the second byte minus 1 at 0x0A and the byte 0xF6 at 0x0C.
                // Then 24 goes to 0x801B554C and the entity moves to step 5, sub-step 0.
                L13:
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x5538u);
                if (c.V0 != 0x0u) goto L16;
                c.V1 = ps.ReadU32(c.S3 - 0x4u);
                c.S1 = ps.ReadU32(c.S3 + 0x28u);
                c.V0 = c.V1 + 0x1u;
                ps.WriteU32(c.S3 - 0x4u, c.V0);
                c.A0 = ps.ReadU8(c.V1);
                c.V0 = c.V1 + 0x2u;
                ps.WriteU32(c.S3 - 0x4u, c.V0);
                ps.WriteU16(c.S3, (ushort)c.A0);
                c.V0 = ps.ReadU8(c.V1 + 0x1u);
                ps.WriteU16(c.S3 + 0x4u, (ushort)c.V0);
                c.S1 = ps.ReadU32(c.S1);
                ps.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0xAu, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S3 + 0x4u);
                c.V0 = c.V0 + 0x48u;
                ps.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0x22u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S3 + 0x4u);
                c.S1 = ps.ReadU32(c.S1);
                c.V0 = c.V0 - 0x1u;
                ps.WriteU16(c.S1 + 0xAu, (ushort)c.V0);
                c.V0 = 0xF6u;
                ps.WriteU8(c.S1 + 0xCu, (byte)c.V0);
                c.V0 = 0x18u;
                ps.WriteU16(c.S3 + 0xCu, (ushort)c.V0);
                c.V0 = 0x5u;
                ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                ps.WriteU16(c.S2 + 0x2Eu, (ushort)0u);
                goto L50;
                // Stores 24 at 0x801B554C and forces step 6. While 0x801B5538 is nonzero it only
                // continues the script.
                L14:
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x5538u);
                if (c.V0 != 0x0u)
                {
                    c.V0 = 0x18u;
                    goto L4;
                }
                c.V0 = 0x18u;
                c.At = 0x801B0000u;
                ps.WriteU16(c.At + 0x554Cu, (ushort)c.V0);
                c.V0 = 0x6u;
                ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                goto L50;
                // With 0x801B5538 zero this runs L28. Otherwise it falls into L16, which skips two
                // operand bytes and continues.
                L15:
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x5538u);
                if (c.V0 == 0x0u) goto L28;
                L16:
                c.V0 = ps.ReadU32(c.S1);
                c.V0 = c.V0 + 0x2u;
                ps.WriteU32(c.S1, c.V0);
                goto L4;
                // Calls the routine at 0x8003C7F8 and keeps running the script while it returns
                // nonzero. A zero result goes to L19, which moves the read pointer back onto this
                // opcode so the opcode runs again next frame.
                L17:
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x5538u);
                if (c.V0 != 0x0u) goto L4;
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3808u);
                c.RA = 0x801A5508u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0x0u) goto L4;
                goto L19;
                // Makes the same call, but continues only when the result is exactly 1. Any other
                // result repeats the opcode next frame.
                L18:
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x5538u);
                if (c.V0 != 0x0u) goto L4;
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3808u);
                c.RA = 0x801A5540u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 0x1u;
                if (c.V0 != c.V1) goto L4;
                L19:
                c.V0 = ps.ReadU32(c.S1);
                c.V0 = c.V0 - 0x1u;
                ps.WriteU32(c.S1, c.V0);
                goto L50;
                // Packs four operand bytes a, b, c, d as ((a<<4|b)<<4|c)<<4|d, so 1, 2, 3, 4 gives
                // 0x1234. The bytes are ORed, so a value above 15 spills into the next field. The
                // result is passed to func_801A4A4C in A0.
                L20:
                c.V1 = ps.ReadU32(c.S1);
                c.V0 = c.V1 + 0x1u;
                ps.WriteU32(c.S1, c.V0);
                c.T1 = ps.ReadU8(c.V1);
                c.V0 = c.V1 + 0x2u;
                ps.WriteU32(c.S1, c.V0);
                c.A1 = ps.ReadU8(c.V1 + 0x1u);
                c.V0 = c.V1 + 0x3u;
                ps.WriteU32(c.S1, c.V0);
                c.A0 = ps.ReadU8(c.V1 + 0x2u);
                c.V0 = c.V1 + 0x4u;
                ps.WriteU32(c.S1, c.V0);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A1;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = ps.ReadU8(c.V1 + 0x3u);
                c.T1 = c.T1 << 4;
                c.A0 = c.T1 | c.A0;
                c.RA = 0x801A55B4u;
                func_801A4A4C(c, m);
                goto L4;
                // Packs four operand bytes the same way into an address and reads a halfword n
                // there. The read pointer is then placed 4*n bytes past the operands, and L23
                // reads a jump target from that position. For example, n = 2 skips 8 bytes.
                L21:
                c.V1 = ps.ReadU32(c.S1);
                c.V0 = c.V1 + 0x1u;
                ps.WriteU32(c.S1, c.V0);
                c.T1 = ps.ReadU8(c.V1);
                c.V0 = c.V1 + 0x2u;
                ps.WriteU32(c.S1, c.V0);
                c.A0 = ps.ReadU8(c.V1 + 0x1u);
                c.V0 = c.V1 + 0x3u;
                ps.WriteU32(c.S1, c.V0);
                c.V0 = ps.ReadU8(c.V1 + 0x2u);
                c.A1 = c.V1 + 0x4u;
                ps.WriteU32(c.S1, c.A1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = ps.ReadU8(c.V1 + 0x3u);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V1 = ps.ReadU16(c.T1);
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.A1;
                goto L23;
                // Jumps by replacing the read pointer with the packed value of the next four bytes
                // plus 0x100000, so 1, 2, 3, 4 gives 0x101234. The fourth byte is read through the
                // pointer word, which at that moment holds the fourth byte's address.
                L22:
                c.V1 = ps.ReadU32(c.S1);
                L23:
                c.V0 = c.V1 + 0x1u;
                ps.WriteU32(c.S1, c.V0);
                c.T1 = ps.ReadU8(c.V1);
                c.V0 = c.V1 + 0x2u;
                ps.WriteU32(c.S1, c.V0);
                c.A0 = ps.ReadU8(c.V1 + 0x1u);
                c.V0 = c.V1 + 0x3u;
                ps.WriteU32(c.S1, c.V0);
                c.V0 = ps.ReadU8(c.V1 + 0x2u);
                c.V1 = 0x801B0000u;
                c.V1 = ps.ReadU32(c.V1 + 0x553Cu);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = ps.ReadU8(c.V1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = 0x100000u;
                c.V0 = c.T1 + c.V0;
                ps.WriteU32(c.S1, c.V0);
                goto L4;
                // Tests bit n of the mask at 0x801B55E8, where n is the operand byte and only its
                // low 5 bits count. A clear bit goes to L48, which rewinds onto the opcode so it
                // waits until a later frame. A set bit is cleared, the operand is consumed and the
                // script continues.
                L24:
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x553Cu);
                c.A0 = 0x801B0000u;
                c.A0 = ps.ReadU32(c.A0 + 0x55E8u);
                c.V1 = ps.ReadU8(c.V0);
                c.V0 = c.A0 >> ((int)c.V1 & 31);
                c.V0 = c.V0 & 0x1u;
                if (c.V0 == 0x0u)
                {
                    c.V0 = 0x1u;
                    goto L48;
                }
                c.V0 = 0x1u;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V0 = ~(0x0u | c.V0);
                c.V1 = ps.ReadU32(c.S1);
                c.V0 = c.V0 & c.A0;
                c.At = 0x801B0000u;
                ps.WriteU32(c.At + 0x55E8u, c.V0);
                c.V1 = c.V1 + 0x1u;
                ps.WriteU32(c.S1, c.V1);
                goto L4;
                // Sets bit n of the mask and continues; an operand of 4, for example, ORs in 0x10.
                L25:
                c.V1 = ps.ReadU32(c.S1);
                c.A0 = 0x801B0000u;
                c.A0 = ps.ReadU32(c.A0 + 0x55E8u);
                c.V0 = c.V1 + 0x1u;
                ps.WriteU32(c.S1, c.V0);
                c.V1 = ps.ReadU8(c.V1);
                c.V0 = 0x1u;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V0 = c.V0 | c.A0;
                c.At = 0x801B0000u;
                ps.WriteU32(c.At + 0x55E8u, c.V0);
                goto L4;
                // Clears the halfword at 0x801B5578 that enables the BO5_CutsceneRun call made
                // before step dispatch.
                L26:
                c.At = 0x801B0000u;
                ps.WriteU16(c.At + 0x5578u, (ushort)0u);
                goto L4;
                // When 0x801B5538 is nonzero, the five operand bytes are skipped. Otherwise four
                // bytes are packed as in L20 plus 0x100000 to form A0, and the fifth selects the
                // halfword at 0x80180B84 + 2*n for A3. A1 is 1, A2 is 0, and 0x100, 0x30 and 0x48
                // go to the stack slots at SP+0x10 to 0x18 before SoTN_main.LoadTPage runs.
                L27:
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x5538u);
                if (c.V0 == 0x0u)
                {
                    c.A1 = 0x1u;
                }
                else
                {
                    c.A1 = 0x1u;
                    c.V0 = ps.ReadU32(c.S1);
                    c.V0 = c.V0 + 0x5u;
                    ps.WriteU32(c.S1, c.V0);
                    goto L4;
                }
                c.V1 = ps.ReadU32(c.S1);
                c.A2 = 0x0u;
                c.V0 = c.V1 + 0x1u;
                ps.WriteU32(c.S1, c.V0);
                c.T1 = ps.ReadU8(c.V1);
                c.V0 = c.V1 + 0x2u;
                ps.WriteU32(c.S1, c.V0);
                c.T0 = ps.ReadU8(c.V1 + 0x1u);
                c.V0 = c.V1 + 0x3u;
                ps.WriteU32(c.S1, c.V0);
                c.A3 = ps.ReadU8(c.V1 + 0x2u);
                c.V0 = c.V1 + 0x4u;
                ps.WriteU32(c.S1, c.V0);
                c.A0 = ps.ReadU8(c.V1 + 0x3u);
                c.V0 = c.V1 + 0x5u;
                ps.WriteU32(c.S1, c.V0);
                c.T2 = ps.ReadU8(c.V1 + 0x4u);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.T0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A3;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = 0x100000u;
                c.A0 = c.T1 + c.A0;
                c.V0 = c.T2 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.A3 = ps.ReadU16(c.At + 0xB84u);
                c.V0 = 0x100u;
                ps.WriteU32(c.SP + 0x10u, c.V0);
                c.V0 = 0x30u;
                ps.WriteU32(c.SP + 0x14u, c.V0);
                c.V0 = 0x48u;
                ps.WriteU32(c.SP + 0x18u, c.V0);
                c.RA = 0x801A57C8u;
                SoTN_main.LoadTPage(c, m);
                goto L4;
                // Forms (a<<4)|b from two operand bytes, so 3 and 5 give 0x35. That value goes to
                // the routine at 0x8003C7DC, the same routine the reset path calls with 10.
                L28:
                c.V1 = ps.ReadU32(c.S1);
                c.V0 = c.V1 + 0x1u;
                ps.WriteU32(c.S1, c.V0);
                c.A2 = ps.ReadU8(c.V1);
                c.V0 = c.V1 + 0x2u;
                ps.WriteU32(c.S1, c.V0);
                c.A0 = ps.ReadU8(c.V1 + 0x1u);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3824u);
                c.A1 = c.A2 << 4;
                c.A0 = c.A0 | c.A1;
                c.RA = 0x801A5804u;
                Dispatcher.Call(c, m, c.V0);
                goto L4;
                // Clears the mask and the words at 0x801B5538 and 0x801B55EC, which re-arms the
                // reset check's second condition, then continues.
                L29:
                c.At = 0x801B0000u;
                ps.WriteU32(c.At + 0x55E8u, 0u);
                c.At = 0x801B0000u;
                ps.WriteU32(c.At + 0x5538u, 0u);
                c.At = 0x801B0000u;
                ps.WriteU32(c.At + 0x55ECu, 0u);
                goto L4;
                // Clears bit n of the mask without waiting, unlike L24.
                L30:
                c.V1 = ps.ReadU32(c.S1);
                c.V0 = c.V1 + 0x1u;
                ps.WriteU32(c.S1, c.V0);
                c.V1 = ps.ReadU8(c.V1);
                c.V0 = 0x1u;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V1 = 0x801B0000u;
                c.V1 = ps.ReadU32(c.V1 + 0x55E8u);
                c.V0 = ~(0x0u | c.V0);
                c.V0 = c.V0 & c.V1;
                c.At = 0x801B0000u;
                ps.WriteU32(c.At + 0x55E8u, c.V0);
                goto L4;
                // Waits for bit n without clearing it. When the bit is set, the operand is skipped
                // and the script continues. When it is clear, L48 rewinds onto the opcode.
                L31:
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x553Cu);
                c.V1 = ps.ReadU8(c.V0);
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
                c.V0 = c.V0 >> ((int)c.V1 & 31);
                c.V0 = c.V0 & 0x1u;
                if (c.V0 == 0x0u) goto L48;
                c.V0 = ps.ReadU32(c.S1);
                c.V0 = c.V0 + 0x1u;
                ps.WriteU32(c.S1, c.V0);
                goto L4;
                // Handles bytes 25 and above. While 0x801B5538 is nonzero they are ignored.
                // Otherwise the byte at 0x801B5553, set by opcode L7, is copied into the wait
                // counter at 0x801B5552, so every such byte is followed by that many frames of
                // waiting.
                L32:
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x5538u);
                if (c.V0 != 0x0u) goto L4;
                c.V0 = ps.ReadU8(c.S1 + 0x17u);
                ps.WriteU8(c.S1 + 0x16u, (byte)c.V0);
                c.V0 = 0x20u;
                // The byte 0x20 only advances the halfword at 0x801B5546 by 2 and ends the frame.
                if (c.V1 != c.V0)
                {
                    c.A0 = c.SP + 0x20u;
                }
                else
                {
                    c.A0 = c.SP + 0x20u;
                    c.V1 = 0x801B0000u;
                    c.V1 = c.V1 + 0x5546u;
                    c.V0 = ps.ReadU16(c.V1);
                    c.V0 = c.V0 + 0x2u;
                    ps.WriteU16(c.V1, (ushort)c.V0);
                    goto L50;
                }
                // Builds a 2-by-8 source rectangle at SP+0x20: x is 0x380 plus twice the low
                // nibble, and y is 0xF0 plus eight times the high nibble. The byte 0x41 gives x =
                // 0x382 and y = 0x110. The destination x comes from 0x801B5546, and y is 12 times
                // the halfword at 0x801B554A plus 0x180, so a value of 2 gives 0x198. Afterwards
                // the x advances by 2.
                c.V0 = c.A2 & 0xFu;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + 0x380u;
                ps.WriteU16(c.SP + 0x20u, (ushort)c.V0);
                c.V0 = c.A2 & 0xF0u;
                c.V0 = c.V0 >> 1;
                c.A1 = 0x801B0000u;
                c.A1 = (uint)(short)ps.ReadU16(c.A1 + 0x5546u);
                c.V1 = 0x801B0000u;
                c.V1 = (uint)(short)ps.ReadU16(c.V1 + 0x554Au);
                c.V0 = c.V0 + 0xF0u;
                ps.WriteU16(c.SP + 0x22u, (ushort)c.V0);
                c.V0 = 0x2u;
                ps.WriteU16(c.SP + 0x24u, (ushort)c.V0);
                c.V0 = 0x8u;
                ps.WriteU16(c.SP + 0x26u, (ushort)c.V0);
                c.A2 = c.V1 << 1;
                c.A2 = c.A2 + c.V1;
                c.A2 = c.A2 << 2;
                c.A2 = c.A2 + 0x180u;
                c.A2 = c.A2 << 16;
                c.A2 = (uint)((int)(c.A2) >> 16);
                c.RA = 0x801A594Cu;
                SoTN_main.MoveImage(c, m);
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU16(c.V0 + 0x5546u);
                c.V0 = c.V0 + 0x2u;
                c.At = 0x801B0000u;
                ps.WriteU16(c.At + 0x5546u, (ushort)c.V0);
                goto L50;
                // Calls BO5_ScaleCutsceneAvatar with 2. Once the signed halfword at 0x801B554C is
                // 6 or more, the step moves back by one; below 6 the step is kept.
                L33:
                c.A0 = 0x2u;
                c.RA = 0x801A5974u;
                BO5_ScaleCutsceneAvatar(c, m);
                c.V0 = 0x801B0000u;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x554Cu);
                c.V0 = (uint)((int)(c.V0) < 0x6 ? 1 : 0);
                if (c.V0 != 0x0u) goto L50;
                c.V0 = ps.ReadU16(c.S2 + 0x2Cu);
                c.V0 = c.V0 - 0x1u;
                ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                goto L50;
                // Each frame, two halfwords of the record at 0x801B5568 drop by 4 and 6, two
                // others rise by 4 and 6, and each is copied to its paired offset. The countdown
                // at 0x801B554C is decremented, and only when it reaches zero does the entity
                // return to step 1.
                L34:
                c.S1 = 0x801B0000u;
                c.S1 = ps.ReadU32(c.S1 + 0x5568u);
                c.V0 = ps.ReadU16(c.S1 + 0x20u);
                c.A0 = ps.ReadU16(c.S1 + 0x2Cu);
                c.V1 = ps.ReadU16(c.S1 + 0x16u);
                c.A1 = ps.ReadU16(c.S1 + 0x2Eu);
                c.V0 = c.V0 - 0x4u;
                c.A0 = c.A0 + 0x4u;
                c.V1 = c.V1 - 0x6u;
                c.A1 = c.A1 + 0x6u;
                ps.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0x8u, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0x2Cu, (ushort)c.A0);
                ps.WriteU16(c.S1 + 0x14u, (ushort)c.A0);
                ps.WriteU16(c.S1 + 0x16u, (ushort)c.V1);
                ps.WriteU16(c.S1 + 0xAu, (ushort)c.V1);
                ps.WriteU16(c.S1 + 0x2Eu, (ushort)c.A1);
                ps.WriteU16(c.S1 + 0x22u, (ushort)c.A1);
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU16(c.V0 + 0x554Cu);
                c.V0 = c.V0 - 0x1u;
                c.At = 0x801B0000u;
                ps.WriteU16(c.At + 0x554Cu, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0x0u)
                {
                    c.V0 = 0x1u;
                    goto L50;
                }
                // The list address is 0x80086FEC + 52*h, where h is the handle at 0x801B5570; h =
                // 2 gives 0x80087054. Offset 0x32 is cleared on every node until a null next
                // pointer. The walk is skipped only if the computed address itself is zero.
                c.V0 = 0x1u;
                ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                c.V1 = 0x801B0000u;
                c.V1 = ps.ReadU32(c.V1 + 0x5570u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FECu;
                c.S1 = c.V0 + c.V1;
                if (c.S1 == 0x0u) goto L50;
                ps.WriteU16(c.S1 + 0x32u, (ushort)0u);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S1 = ps.ReadU32(c.S1);
                    if (c.S1 == 0x0u) goto L50;
                    ps.WriteU16(c.S1 + 0x32u, (ushort)0u);
                }
                // Reverses L34 on the same record, moving each value back by 4 and 6. Offset 0x14
                // is then clamped: if it is not below the signed halfword at 0x801B5540 minus 2,
                // offsets 0x14 and 0x2C become that halfword minus 3. With 100 stored there, 98 or
                // more is replaced by 97.
                L35:
                c.S1 = 0x801B0000u;
                c.S1 = ps.ReadU32(c.S1 + 0x5568u);
                c.V0 = ps.ReadU16(c.S1 + 0x20u);
                c.A0 = ps.ReadU16(c.S1 + 0x2Cu);
                c.V1 = ps.ReadU16(c.S1 + 0x16u);
                c.A1 = ps.ReadU16(c.S1 + 0x2Eu);
                c.V0 = c.V0 + 0x4u;
                c.A0 = c.A0 - 0x4u;
                c.V1 = c.V1 + 0x6u;
                c.A1 = c.A1 - 0x6u;
                ps.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0x8u, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0x2Cu, (ushort)c.A0);
                ps.WriteU16(c.S1 + 0x14u, (ushort)c.A0);
                ps.WriteU16(c.S1 + 0x16u, (ushort)c.V1);
                ps.WriteU16(c.S1 + 0xAu, (ushort)c.V1);
                ps.WriteU16(c.S1 + 0x2Eu, (ushort)c.A1);
                ps.WriteU16(c.S1 + 0x22u, (ushort)c.A1);
                c.V1 = 0x801B0000u;
                c.V1 = (uint)(short)ps.ReadU16(c.V1 + 0x5540u);
                c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x14u);
                c.A0 = c.V1;
                c.V1 = c.V1 - 0x2u;
                c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
                if (c.V0 == 0x0u)
                {
                    c.V0 = c.A0 - 0x3u;
                    ps.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                    ps.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
                }
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU16(c.V0 + 0x554Cu);
                c.V0 = c.V0 - 0x1u;
                c.At = 0x801B0000u;
                ps.WriteU16(c.At + 0x554Cu, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                goto L44;
                // Runs a sub-state machine on offset 0x2E: 0 goes to L37, 1 to L40 and 2 to L42.
                // Any other value ends the frame with nothing done.
                L36:
                c.V1 = ps.ReadU16(c.S2 + 0x2Eu);
                c.A2 = 0x1u;
                if (c.V1 == c.A2)
                {
                    c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                    goto L40;
                }
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                if (c.V0 != 0x0u)
                {
                    if (c.V1 == 0x0u)
                    {
                        c.A0 = 0x2u;
                        goto L37;
                    }
                    c.A0 = 0x2u;
                    goto L50;
                }
                c.V0 = 0x2u;
                if (c.V1 != c.V0) goto L50;
                goto L42;
                // Writes 1 to 0x801B55EC and calls the routine at 0x8003C7B8 with A0 = 2 and A1 =
                // 0x48.
                L37:
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3848u);
                c.At = 0x801B0000u;
                ps.WriteU32(c.At + 0x55ECu, c.A2);
                c.A1 = 0x48u;
                c.RA = 0x801A5B50u;
                Dispatcher.Call(c, m, c.V0);
                // The result is sign-extended from 16 bits, so 0xFFFF counts as -1 and destroys
                // the entity at L38. Any other value is kept as a handle.
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)(c.V0) >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.V1 != c.V0)
                {
                    c.V0 = c.V1 << 1;
                    goto L39;
                }
                c.V0 = c.V1 << 1;
                // Shared exit that passes the entity to DestroyEntity_bo5; L1 also arrives here.
                L38:
                c.A0 = c.S2;
                c.RA = 0x801A5B6Cu;
                DestroyEntity_bo5(c, m);
                goto L50;
                // Stores the handle at 0x801B556C and walks the list at 0x80086FEC + 52*h, with A0
                // counting node positions from 0. Each node gets 0x7F, 0, 0 at bytes 0x04 to 0x06
                // and 0x10 to 0x12, 0xF7 at 0x08 and 0x14, 0x1FE at 0x26, 0 at 0x32 and 0xF70 at
                // 0x2C. It also gets the halfword at 0x801B5544 plus its position at 0x0A and
                // 0x16, and the table halfword at 0x80180B8C + 2*position at 0x20.
                L39:
                c.A2 = 0x801B0000u;
                c.A2 = c.A2 + 0x556Cu;
                ps.WriteU32(c.A2, c.V1);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FECu;
                c.S1 = c.V0 + c.V1;
                if (c.S1 == 0x0u)
                {
                    c.A0 = 0x0u;
                    goto L41;
                }
                c.A0 = 0x0u;
                c.A1 = 0x7Fu;
                c.V1 = 0xF7u;
                c.T1 = c.A2 - 0x28u;
                c.T0 = 0x1FEu;
                c.A3 = 0x80180000u;
                c.A3 = c.A3 + 0xB8Cu;
                c.A2 = 0xF70u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    ps.WriteU8(c.S1 + 0x10u, (byte)c.A1);
                    ps.WriteU8(c.S1 + 0x4u, (byte)c.A1);
                    ps.WriteU8(c.S1 + 0x11u, (byte)0u);
                    ps.WriteU8(c.S1 + 0x5u, (byte)0u);
                    ps.WriteU8(c.S1 + 0x12u, (byte)0u);
                    ps.WriteU8(c.S1 + 0x6u, (byte)0u);
                    ps.WriteU16(c.S1 + 0x14u, (ushort)c.V1);
                    ps.WriteU16(c.S1 + 0x8u, (ushort)c.V1);
                    c.V0 = ps.ReadU16(c.T1);
                    ps.WriteU16(c.S1 + 0x26u, (ushort)c.T0);
                    ps.WriteU16(c.S1 + 0x32u, (ushort)0u);
                    c.V0 = c.A0 + c.V0;
                    ps.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
                    ps.WriteU16(c.S1 + 0xAu, (ushort)c.V0);
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)(c.V0) >> 15);
                    c.V0 = c.V0 + c.A3;
                    c.V0 = ps.ReadU16(c.V0);
                    ps.WriteU16(c.S1 + 0x2Cu, (ushort)c.A2);
                    ps.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
                    c.S1 = ps.ReadU32(c.S1);
                    if (c.S1 == 0x0u) break;
                    c.A0 = c.A0 + 0x1u;
                }
                c.A0 = c.A0 + 0x1u;
                goto L41;
                // For each node of the list for handle 0x801B556C, the halfword at 0x20 is
                // subtracted from 0x2C and then grows by 2. Offset 0x08 gets 0x2C divided by 16,
                // rounding toward zero because 15 is added before shifting negative values; -17
                // gives -1. A quotient below 5 is stored as 4. A0 becomes 1 while any node's
                // quotient is still 5 or more.
                L40:
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x556Cu);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 0x6FECu;
                c.S1 = c.V1 + c.V0;
                if (c.S1 == 0x0u)
                {
                    c.A0 = 0x0u;
                }
                else
                {
                    c.A0 = 0x0u;
                    c.A1 = 0x4u;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = ps.ReadU16(c.S1 + 0x2Cu);
                        c.V1 = ps.ReadU16(c.S1 + 0x20u);
                        c.V0 = c.V0 - c.V1;
                        ps.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.S1 + 0x20u);
                        c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x2Cu);
                        c.V0 = c.V0 + 0x2u;
                        if ((int)(c.V1) >= 0)
                        {
                            ps.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
                        }
                        else
                        {
                            ps.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
                            c.V1 = c.V1 + 0xFu;
                        }
                        c.V0 = (uint)((int)(c.V1) >> 4);
                        ps.WriteU16(c.S1 + 0x8u, (ushort)c.V0);
                        c.V0 = (uint)((int)(c.V0) < 0x5 ? 1 : 0);
                        if (c.V0 != 0x0u)
                        {
                            ps.WriteU16(c.S1 + 0x8u, (ushort)c.A1);
                        }
                        else
                        {
                            c.A0 = 0x1u;
                        }
                        c.S1 = ps.ReadU32(c.S1);
                    } while (c.S1 != 0x0u);
                }
                // Once every node is clamped (A0 still 0), the handle goes to the 0x8003C7B4
                // routine and is reset to -1. The first and second nodes linked from the record at
                // 0x801B5568 get 0x11 and 0x51 at offset 0x32, and the sub-state advances.
                // Otherwise the frame ends with the sub-state unchanged.
                c.V0 = c.A0 << 16;
                if (c.V0 != 0x0u) goto L50;
                c.S0 = 0x801B0000u;
                c.S0 = c.S0 + 0x556Cu;
                c.A0 = ps.ReadU32(c.S0);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x384Cu);
                c.RA = 0x801A5CE8u;
                Dispatcher.Call(c, m, c.V0);
                c.S1 = 0x801B0000u;
                c.S1 = ps.ReadU32(c.S1 + 0x5568u);
                c.V0 = 0xFFFFFFFFu;
                ps.WriteU32(c.S0, c.V0);
                c.S1 = ps.ReadU32(c.S1);
                c.V0 = 0x11u;
                ps.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                c.S1 = ps.ReadU32(c.S1);
                c.V0 = 0x51u;
                ps.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                // Advances the sub-state at offset 0x2E and ends the frame.
                L41:
                c.V0 = ps.ReadU16(c.S2 + 0x2Eu);
                c.V0 = c.V0 + 0x1u;
                ps.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
                goto L50;
                // The first node linked from the record at 0x801B5568 has its byte at 0x04, and
                // copies at 0x10, 0x1C and 0x28, lowered by 16 per frame. Once the byte at 0x04 is
                // below 16, all four are set to 0. A0 records whether anything is still changing.
                L42:
                c.S1 = 0x801B0000u;
                c.S1 = ps.ReadU32(c.S1 + 0x5568u);
                c.S1 = ps.ReadU32(c.S1);
                c.V0 = ps.ReadU8(c.S1 + 0x4u);
                c.V0 = (uint)(c.V0 < 0x10u ? 1 : 0);
                if (c.V0 == 0x0u)
                {
                    c.A0 = 0x0u;
                }
                else
                {
                    c.A0 = 0x0u;
                    ps.WriteU8(c.S1 + 0x28u, (byte)0u);
                    ps.WriteU8(c.S1 + 0x1Cu, (byte)0u);
                    ps.WriteU8(c.S1 + 0x10u, (byte)0u);
                    ps.WriteU8(c.S1 + 0x4u, (byte)0u);
                    goto L43;
                }
                c.V0 = ps.ReadU8(c.S1 + 0x28u);
                c.A0 = 0x1u;
                c.V0 = c.V0 - 0x10u;
                ps.WriteU8(c.S1 + 0x28u, (byte)c.V0);
                ps.WriteU8(c.S1 + 0x1Cu, (byte)c.V0);
                ps.WriteU8(c.S1 + 0x10u, (byte)c.V0);
                ps.WriteU8(c.S1 + 0x4u, (byte)c.V0);
                // The byte at 0x12 rises by 8 per frame while the byte at 0x06 is below 0x7F, and
                // is written to both offsets. It can pass 0x7F by up to 7 for one frame, then is
                // pinned at 0x7F.
                L43:
                c.V0 = ps.ReadU8(c.S1 + 0x6u);
                c.V0 = (uint)(c.V0 < 0x7Fu ? 1 : 0);
                if (c.V0 == 0x0u)
                {
                    c.V0 = 0x7Fu;
                }
                else
                {
                    c.V0 = 0x7Fu;
                    c.V0 = ps.ReadU8(c.S1 + 0x12u);
                    c.A0 = 0x1u;
                    c.V0 = c.V0 + 0x8u;
                }
                ps.WriteU8(c.S1 + 0x12u, (byte)c.V0);
                ps.WriteU8(c.S1 + 0x6u, (byte)c.V0);
                // On the next node, while the byte at 0x04 is 16 or more, the byte at 0x06 minus
                // 15 is written to 0x04, 0x05 and 0x06. Once 0x04 is below 16, all three become
                // 16.
                c.S1 = ps.ReadU32(c.S1);
                c.V0 = ps.ReadU8(c.S1 + 0x4u);
                c.V0 = (uint)(c.V0 < 0x10u ? 1 : 0);
                if (c.V0 != 0x0u)
                {
                    c.V0 = 0x10u;
                }
                else
                {
                    c.V0 = 0x10u;
                    c.V0 = ps.ReadU8(c.S1 + 0x6u);
                    c.A0 = 0x1u;
                    c.V0 = c.V0 - 0xFu;
                }
                ps.WriteU8(c.S1 + 0x6u, (byte)c.V0);
                ps.WriteU8(c.S1 + 0x5u, (byte)c.V0);
                ps.WriteU8(c.S1 + 0x4u, (byte)c.V0);
                c.V0 = c.A0 << 16;
                // Shared tail for L35 and L42. A nonzero V0, holding the countdown or the A0 flag
                // in its upper half, keeps the current step. Zero sets step 1.
                L44:
                if (c.V0 != 0x0u)
                {
                    c.V0 = 0x1u;
                    goto L50;
                }
                c.V0 = 0x1u;
                ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                goto L50;
                // Counts down 0x801B554C. While the signed count stays 12 or more, the byte at
                // 0x0C of the second node linked from the record at 0x801B5568 changes. On even
                // counts it drops by 20, because adding 0xEC wraps in a byte; on odd counts it
                // drops by 21 from the value read. For example, 0x80 becomes 0x6C on an even count
                // and 0x6B on an odd one.
                L45:
                c.S1 = 0x801B0000u;
                c.S1 = ps.ReadU32(c.S1 + 0x5568u);
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU16(c.V0 + 0x554Cu);
                c.S1 = ps.ReadU32(c.S1);
                c.V0 = c.V0 - 0x1u;
                c.At = 0x801B0000u;
                ps.WriteU16(c.At + 0x554Cu, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)(c.V0) >> 16);
                c.V0 = (uint)((int)(c.V1) < 0xC ? 1 : 0);
                if (c.V0 == 0x0u)
                {
                    c.S1 = ps.ReadU32(c.S1);
                    c.V1 = ps.ReadU8(c.S1 + 0xCu);
                    c.V0 = c.V1 + 0xECu;
                    ps.WriteU8(c.S1 + 0xCu, (byte)c.V0);
                    c.V0 = 0x801B0000u;
                    c.V0 = ps.ReadU16(c.V0 + 0x554Cu);
                    c.V0 = c.V0 & 0x1u;
                    if (c.V0 == 0x0u)
                    {
                        c.V0 = c.V1 - 0x15u;
                        goto L50;
                    }
                    c.V0 = c.V1 - 0x15u;
                    ps.WriteU8(c.S1 + 0xCu, (byte)c.V0);
                    goto L50;
                }
                // Below 12, the first linked node's halfword at 0x2E, and its copy at 0x22, drops
                // by 6 each frame. At exactly zero the entity returns to step 1 and that node gets
                // 8 at 0x32. In both cases the node after it also gets 8 at 0x32.
                if (c.V1 != 0x0u)
                {
                    c.V0 = 0x1u;
                }
                else
                {
                    c.V0 = 0x1u;
                    ps.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                    c.V0 = 0x8u;
                    ps.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                    goto L46;
                }
                c.V0 = ps.ReadU16(c.S1 + 0x2Eu);
                c.V0 = c.V0 - 0x6u;
                ps.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0x22u, (ushort)c.V0);
                L46:
                c.S1 = ps.ReadU32(c.S1);
                c.V0 = 0x8u;
                ps.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                goto L50;
                // Decrements the wait counter at 0x801B5552 and ends the frame without reading the
                // script.
                L47:
                c.V0 = ps.ReadU8(c.S4);
                c.V0 = c.V0 - 0x1u;
                ps.WriteU8(c.S4, (byte)c.V0);
                goto L50;
                // Moves the read pointer back one byte, so the opcode that jumped here is fetched
                // again next frame.
                L48:
                c.V1 = 0x801B0000u;
                c.V1 = c.V1 + 0x553Cu;
                c.V0 = ps.ReadU32(c.V1);
                c.V0 = c.V0 - 0x1u;
                ps.WriteU32(c.V1, c.V0);
                goto L50;
                // Destroys the entity, then sets the bytes at 0x8003BE4E (the byte L1 tests) and
                // 0x8003BE71 to 1 and clears 0x8003C704. The word at 0x8003CB04 is written twice,
                // first ORed with 0x200 and then with 0x300, so only the second value remains.
                L49:
                c.A0 = c.S2;
                c.RA = 0x801A5ECCu;
                DestroyEntity_bo5(c, m);
                c.A0 = 0x80040000u;
                c.A0 = c.A0 - 0x34FCu;
                c.V1 = ps.ReadU32(c.A0);
                c.V0 = 0x1u;
                c.At = 0x80040000u;
                ps.WriteU8(c.At - 0x41B2u, (byte)c.V0);
                c.At = 0x80040000u;
                ps.WriteU8(c.At - 0x418Fu, (byte)c.V0);
                c.At = 0x80040000u;
                ps.WriteU32(c.At - 0x38FCu, 0u);
                c.V0 = c.V1 | 0x200u;
                c.V1 = c.V1 | 0x300u;
                ps.WriteU32(c.A0, c.V0);
                ps.WriteU32(c.A0, c.V1);
            }
            // Common exit for the step handlers: restores the registers saved on entry and pops
            // the 72-byte frame.
            L50:
            c.RA = ps.ReadU32(c.SP + 68u);
            c.S4 = ps.ReadU32(c.SP + 64u);
            c.S3 = ps.ReadU32(c.SP + 60u);
            c.S2 = ps.ReadU32(c.SP + 56u);
            c.S1 = ps.ReadU32(c.SP + 52u);
            c.S0 = ps.ReadU32(c.SP + 48u);
            c.SP = c.SP + 72u;
            return;
            // The labels from here through L62 use S0 as the entity and end at L62, which reads RA
            // from SP+20 and S0 from SP+16 and pops 24 bytes. L51 passes 0x80180478 to
            // BO5_InitializeEntity.
            L51:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x478u;
            c.RA = 0x801A5FE0u;
            BO5_InitializeEntity(c, m);
            goto L62;
            // Runs a sub-state machine on S0's halfword at 0x2E: 0 scans, 1 waits, and 2 calls
            // func_801AAC0C with 2. Any other value does nothing.
            L52:
            c.V1 = ps.ReadU16(c.S0 + 0x2Eu);
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                if (c.V0 != 0x0u)
                {
                    if (c.V1 != 0x0u) goto L62;
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 != c.V0) goto L62;
                    goto L53;
                }
                // Scans 32 entries of 0xBC bytes each, starting at 0x8007A958 and covering 0x1780
                // bytes. For each entry whose halfword at 0x26 equals 3, its address is stored at
                // S0+0x7C and the sub-state advances. Several matches advance it several times and
                // keep the last address.
                c.A1 = 0x80080000u;
                c.A1 = c.A1 - 0x56A8u;
                c.V1 = c.A1 + 0x1780u;
                c.V0 = (uint)(c.A1 < c.V1 ? 1 : 0);
                if (c.V0 == 0x0u)
                {
                    c.A0 = 0x3u;
                    goto L62;
                }
                c.A0 = 0x3u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16(c.A1 + 0x26u);
                    if (c.V0 == c.A0)
                    {
                        c.V0 = ps.ReadU16(c.S0 + 0x2Eu);
                        ps.WriteU32(c.S0 + 0x7Cu, c.A1);
                        c.V0 = c.V0 + 0x1u;
                        ps.WriteU16(c.S0 + 0x2Eu, (ushort)c.V0);
                    }
                    c.A1 = c.A1 + 0xBCu;
                    c.V0 = (uint)(c.A1 < c.V1 ? 1 : 0);
                } while (c.V0 != 0x0u);
                goto L62;
            }
            // Waits until the entry saved at S0+0x7C no longer has 3 at offset 0x26. Then the word
            // at 0x801806DC is cleared, bit 0x8000 is set in the mask and the sub-state advances.
            c.A1 = ps.ReadU32(c.S0 + 0x7Cu);
            c.V1 = ps.ReadU16(c.A1 + 0x26u);
            c.V0 = 0x3u;
            if (c.V1 == c.V0) goto L62;
            c.V0 = ps.ReadU16(c.S0 + 0x2Eu);
            c.V1 = 0x801B0000u;
            c.V1 = ps.ReadU32(c.V1 + 0x55E8u);
            c.At = 0x80180000u;
            ps.WriteU32(c.At + 0x6DCu, 0u);
            c.V0 = c.V0 + 0x1u;
            c.V1 = c.V1 | 0x8000u;
            ps.WriteU16(c.S0 + 0x2Eu, (ushort)c.V0);
            c.At = 0x801B0000u;
            ps.WriteU32(c.At + 0x55E8u, c.V1);
            goto L62;
            L53:
            c.A0 = 0x2u;
            c.RA = 0x801A60C4u;
            func_801AAC0C(c, m);
            goto L62;
            // Writes 0 to 0x8003C8B8 and 1 to both 0x80097400 and 0x80072EFC. The word at
            // 0x80072EF4 gets 0x2000, overwritten with 2 when bit 0x4 of the word at 0x80072F2C is
            // set. Finally S0's step advances.
            L54:
            c.A1 = 0x1u;
            c.A0 = 0x80070000u;
            c.A0 = c.A0 + 0x2EF4u;
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32(c.V0 + 0x2F2Cu);
            c.V1 = 0x2000u;
            c.At = 0x80040000u;
            ps.WriteU32(c.At - 0x3748u, 0u);
            c.At = 0x80090000u;
            ps.WriteU32(c.At + 0x7400u, c.A1);
            c.V0 = c.V0 & 0x4u;
            if (c.V0 == 0x0u)
            {
                ps.WriteU32(c.A0, c.V1);
            }
            else
            {
                ps.WriteU32(c.A0, c.V1);
                c.V0 = 0x2u;
                ps.WriteU32(c.A0, c.V0);
            }
            c.At = 0x80070000u;
            ps.WriteU32(c.At + 0x2EFCu, c.A1);
            c.V0 = ps.ReadU16(c.S0 + 0x2Cu);
            c.V0 = c.V0 + 0x1u;
            ps.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            goto L62;
            // When bit 0x4 of 0x80072F2C is set, 0x80072EF4 becomes 2 if bit 0 of 0x8003C998 is
            // set and 0 otherwise, and the handler leaves through L56. When the bit is clear,
            // 0x2000 is written there. The sum of the halfwords at A1+2 and A3+0x0A is then
            // checked, with A1 and A3 used as they arrive.
            L55:
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32(c.V0 + 0x2F2Cu);
            c.V1 = 0x80070000u;
            c.V1 = c.V1 + 0x2EF4u;
            c.V0 = c.V0 & 0x4u;
            if (c.V0 == 0x0u)
            {
                ps.WriteU32(c.V1, 0u);
            }
            else
            {
                ps.WriteU32(c.V1, 0u);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3668u);
                c.V0 = c.V0 & 0x1u;
                if (c.V0 == 0x0u)
                {
                    c.V0 = 0x2u;
                    goto L56;
                }
                c.V0 = 0x2u;
                ps.WriteU32(c.V1, c.V0);
                goto L56;
            }
            c.V0 = 0x2000u;
            ps.WriteU32(c.V1, c.V0);
            c.V0 = ps.ReadU16(c.A1 + 0x2u);
            c.V1 = ps.ReadU16(c.A3 + 0xAu);
            c.V0 = c.V0 + c.V1;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            c.V0 = (uint)((int)(c.V0) < 0x121 ? 1 : 0);
            // A sum of 0x121 or more sets bit 0 of the mask. A sum of 0x141 or more also clears
            // 0x80072EF4, rewrites A1+2 so the sum becomes exactly 0x140, and advances the step.
            // func_801A5F28 then gets the original sum, raised to 0x100 when lower, so 0xF0 passes
            // 0x100 and 0x150 passes 0x150.
            if (c.V0 != 0x0u)
            {
                c.V0 = c.A0 << 16;
            }
            else
            {
                c.V0 = c.A0 << 16;
                c.V1 = 0x801B0000u;
                c.V1 = ps.ReadU32(c.V1 + 0x55E8u);
                c.V0 = c.V1 & 0x1u;
                if (c.V0 != 0x0u)
                {
                    c.V0 = c.A0 << 16;
                }
                else
                {
                    c.V0 = c.A0 << 16;
                    c.V0 = c.V1 | 0x1u;
                    c.At = 0x801B0000u;
                    ps.WriteU32(c.At + 0x55E8u, c.V0);
                    c.V0 = c.A0 << 16;
                }
            }
            c.A2 = (uint)((int)(c.V0) >> 16);
            c.V0 = (uint)((int)(c.A2) < 0x141 ? 1 : 0);
            if (c.V0 != 0x0u)
            {
                c.V0 = (uint)((int)(c.A2) < 0x100 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)(c.A2) < 0x100 ? 1 : 0);
                c.At = 0x80070000u;
                ps.WriteU32(c.At + 0x2EF4u, 0u);
                c.V0 = ps.ReadU16(c.A3 + 0xAu);
                c.V1 = 0x140u;
                c.V1 = c.V1 - c.V0;
                ps.WriteU16(c.A1 + 0x2u, (ushort)c.V1);
                c.V0 = ps.ReadU16(c.S0 + 0x2Cu);
                c.V0 = c.V0 + 0x1u;
                ps.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                c.V0 = (uint)((int)(c.A2) < 0x100 ? 1 : 0);
            }
            if (c.V0 != 0x0u)
            {
                c.A0 = 0x100u;
            }
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)(c.A0) >> 16);
            c.RA = 0x801A620Cu;
            func_801A5F28(c, m);
            // Every path into L61 arrives with V0 = 1, so 0x80072EFC always receives 1.
            L56:
            c.V0 = 0x1u;
            goto L61;
            // Calls func_801A5F28 with 0x140 and advances the step once bit 0x2 of the mask is
            // set; L78 sets that bit. Both outcomes clear 0x80072EF4 and store 1 at 0x80072EFC.
            L57:
            c.A0 = 0x140u;
            c.RA = 0x801A621Cu;
            func_801A5F28(c, m);
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
            c.V0 = c.V0 & 0x2u;
            if (c.V0 == 0x0u)
            {
                c.V0 = 0x1u;
                goto L60;
            }
            c.V0 = 0x1u;
            c.V0 = ps.ReadU16(c.S0 + 0x2Cu);
            c.V0 = c.V0 + 0x1u;
            ps.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            goto L59;
            // Calls func_801A5F28 with 0x100 and waits for the word at 0x8009740C to equal 0x80.
            // Then 1 goes to 0x8003C8B8, 0x80097400 is cleared if nonzero, and S0 is destroyed
            // before the shared writes at L59.
            L58:
            c.A0 = 0x100u;
            c.RA = 0x801A6250u;
            func_801A5F28(c, m);
            c.V1 = 0x80090000u;
            c.V1 = ps.ReadU32(c.V1 + 0x740Cu);
            c.V0 = 0x80u;
            if (c.V1 != c.V0)
            {
                c.V0 = 0x1u;
                goto L60;
            }
            c.V0 = 0x1u;
            c.V1 = 0x80090000u;
            c.V1 = ps.ReadU32(c.V1 + 0x7400u);
            c.At = 0x80040000u;
            ps.WriteU32(c.At - 0x3748u, c.V0);
            if (c.V1 != 0x0u)
            {
                c.At = 0x80090000u;
                ps.WriteU32(c.At + 0x7400u, 0u);
            }
            c.A0 = c.S0;
            c.RA = 0x801A628Cu;
            DestroyEntity_bo5(c, m);
            L59:
            c.V0 = 0x1u;
            L60:
            c.At = 0x80070000u;
            ps.WriteU32(c.At + 0x2EF4u, 0u);
            L61:
            c.At = 0x80070000u;
            ps.WriteU32(c.At + 0x2EFCu, c.V0);
            // Restores RA and S0 and pops the 24-byte frame these handlers use.
            L62:
            c.RA = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
            // The labels from here through L79 pop a 32-byte frame and restore S1 as well. L63
            // initializes S0 with 0x80180460, then stores halfwords on it: 0x8004 at 0x54, 1 at
            // 0x56, 0x50 at 0x5A, 0x220 at 0x16, 0 at 0x3C, and 0x1C0 minus S1's halfword at 0x0A
            // at offset 2.
            L63:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x460u;
            c.RA = 0x801A6334u;
            BO5_InitializeEntity(c, m);
            c.V0 = 0xFFFF8004u;
            ps.WriteU16(c.S0 + 0x54u, (ushort)c.V0);
            c.V0 = 0x1u;
            ps.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
            c.V0 = 0x50u;
            ps.WriteU16(c.S0 + 0x5Au, (ushort)c.V0);
            c.V0 = 0x220u;
            ps.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 0x3Cu, (ushort)0u);
            c.V1 = ps.ReadU16(c.S1 + 0xAu);
            c.V0 = 0x1C0u;
            c.V0 = c.V0 - c.V1;
            ps.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
            goto L79;
            // Advances S0's step once bit 0x4 of the mask is set. L65 does the same for bit 0x8,
            // after storing 2 at offset 0x56 on every pass.
            L64:
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
            c.V0 = c.V0 & 0x4u;
            goto L66;
            L65:
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
            c.V1 = 0x2u;
            ps.WriteU16(c.S0 + 0x56u, (ushort)c.V1);
            c.V0 = c.V0 & 0x8u;
            L66:
            if (c.V0 == 0x0u) goto L79;
            c.V0 = ps.ReadU16(c.S0 + 0x2Cu);
            c.V0 = c.V0 + 0x1u;
            ps.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            goto L79;
            // Each handler from L67 to L76 animates S0 with its own table address. Once its mask
            // bit is set, it calls func_801AAC0C. The bit starts at 0x10 in L67 and doubles per
            // handler up to 0x2000 in L76, while the argument rises from 4 to 13.
            L67:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xC24u;
            c.A1 = c.S0;
            c.RA = 0x801A63BCu;
            BO5_AnimateEntity(c, m);
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
            c.V0 = c.V0 & 0x10u;
            if (c.V0 == 0x0u) goto L79;
            c.A0 = 0x4u;
            c.RA = 0x801A63DCu;
            func_801AAC0C(c, m);
            goto L79;
            L68:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xC48u;
            c.A1 = c.S0;
            c.RA = 0x801A63F4u;
            BO5_AnimateEntity(c, m);
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
            c.V0 = c.V0 & 0x20u;
            if (c.V0 == 0x0u) goto L79;
            c.A0 = 0x5u;
            c.RA = 0x801A6414u;
            func_801AAC0C(c, m);
            goto L79;
            L69:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xC5Cu;
            c.A1 = c.S0;
            c.RA = 0x801A642Cu;
            BO5_AnimateEntity(c, m);
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
            c.V0 = c.V0 & 0x40u;
            if (c.V0 == 0x0u) goto L79;
            c.A0 = 0x6u;
            c.RA = 0x801A644Cu;
            func_801AAC0C(c, m);
            goto L79;
            L70:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xC6Cu;
            c.A1 = c.S0;
            c.RA = 0x801A6464u;
            BO5_AnimateEntity(c, m);
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
            c.V0 = c.V0 & 0x80u;
            if (c.V0 == 0x0u) goto L79;
            c.A0 = 0x7u;
            c.RA = 0x801A6484u;
            func_801AAC0C(c, m);
            goto L79;
            L71:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xC74u;
            c.A1 = c.S0;
            c.RA = 0x801A649Cu;
            BO5_AnimateEntity(c, m);
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
            c.V0 = c.V0 & 0x100u;
            if (c.V0 == 0x0u) goto L79;
            c.A0 = 0x8u;
            c.RA = 0x801A64BCu;
            func_801AAC0C(c, m);
            goto L79;
            L72:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xC84u;
            c.A1 = c.S0;
            c.RA = 0x801A64D4u;
            BO5_AnimateEntity(c, m);
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
            c.V0 = c.V0 & 0x200u;
            if (c.V0 == 0x0u) goto L79;
            c.A0 = 0x9u;
            c.RA = 0x801A64F4u;
            func_801AAC0C(c, m);
            goto L79;
            L73:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xC90u;
            c.A1 = c.S0;
            c.RA = 0x801A650Cu;
            BO5_AnimateEntity(c, m);
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
            c.V0 = c.V0 & 0x400u;
            if (c.V0 == 0x0u) goto L79;
            c.A0 = 0xAu;
            c.RA = 0x801A652Cu;
            func_801AAC0C(c, m);
            goto L79;
            L74:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xC98u;
            c.A1 = c.S0;
            c.RA = 0x801A6544u;
            BO5_AnimateEntity(c, m);
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
            c.V0 = c.V0 & 0x800u;
            if (c.V0 == 0x0u) goto L79;
            c.A0 = 0xBu;
            c.RA = 0x801A6564u;
            func_801AAC0C(c, m);
            goto L79;
            L75:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xCA8u;
            c.A1 = c.S0;
            c.RA = 0x801A657Cu;
            BO5_AnimateEntity(c, m);
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
            c.V0 = c.V0 & 0x1000u;
            if (c.V0 == 0x0u) goto L79;
            c.A0 = 0xCu;
            c.RA = 0x801A659Cu;
            func_801AAC0C(c, m);
            goto L79;
            L76:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xCC0u;
            c.A1 = c.S0;
            c.RA = 0x801A65B4u;
            BO5_AnimateEntity(c, m);
            c.V0 = 0x801B0000u;
            c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
            c.V0 = c.V0 & 0x2000u;
            if (c.V0 == 0x0u) goto L79;
            c.A0 = 0xDu;
            c.RA = 0x801A65D4u;
            func_801AAC0C(c, m);
            goto L79;
            // When BO5_AnimateEntity returns 0, the word at S0+8 gets 0xC000 and func_801AAC0C is
            // called with 14. A nonzero result only ends the frame.
            L77:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xCCCu;
            c.A1 = c.S0;
            c.RA = 0x801A65ECu;
            BO5_AnimateEntity(c, m);
            if (c.V0 != 0x0u)
            {
                c.V0 = 0xC000u;
                goto L79;
            }
            c.V0 = 0xC000u;
            ps.WriteU32(c.S0 + 0x8u, c.V0);
            c.A0 = 0xEu;
            c.RA = 0x801A6600u;
            func_801AAC0C(c, m);
            goto L79;
            // Animates S0 and calls func_801AA380. Once the signed halfword at offset 2 reaches
            // 0x111, bit 0x2 of the mask is set (the bit L57 waits for) and S0 is destroyed.
            L78:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xCD4u;
            c.A1 = c.S0;
            c.RA = 0x801A6618u;
            BO5_AnimateEntity(c, m);
            c.RA = 0x801A6620u;
            func_801AA380(c, m);
            c.V0 = (uint)(short)ps.ReadU16(c.S0 + 0x2u);
            c.V0 = (uint)((int)(c.V0) < 0x111 ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                c.V0 = 0x801B0000u;
                c.V0 = ps.ReadU32(c.V0 + 0x55E8u);
                c.V0 = c.V0 | 0x2u;
                c.At = 0x801B0000u;
                ps.WriteU32(c.At + 0x55E8u, c.V0);
                c.A0 = c.S0;
                c.RA = 0x801A6654u;
                DestroyEntity_bo5(c, m);
            }
            // Restores RA, S1 and S0 and pops the 32-byte frame these handlers use.
            L79:
            c.RA = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
