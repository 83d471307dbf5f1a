/*
 * Advances a script-driven entity by one call. The entity address comes in A0, and its halfword at
 * +0x2C selects one of eight handlers through a table of label addresses; steps of 8 or more do
 * nothing. While the step is nonzero, a reset block may first set the word at 0x801A0000-0x2C8C,
 * release stored handles through a function pointer and force the step to 1, after which
 * CutsceneRun_cen may run. The loop at L3 reads bytes through the persistent pointer at
 * 0x801A0000-0x2C88: bytes below 0x19 index a second table of opcode handlers and larger bytes
 * draw one glyph, and while -0x2C8C is nonzero several opcodes only consume their operands.
 * Handlers either return to L3 within the same call or leave through L51, which restores S0–S4 and
 * RA and frees the 0x48-byte frame, so waits, delays and glyphs spread one script over many calls;
 * labels after L51 work through S0, S1, S3 and A0 and leave through their own restore at L70.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled.Translation;

namespace Recompiled.Translation
{
    public static partial class ScriptFunctions_cen
    {
        /// <summary>
        /// Expects the entity address in A0. It reads and writes entity fields +0x2C (step), +0x2E
        /// (substep), +0x34 (flag bits) and +0x64 (a node index), plus shared words just below
        /// 0x801A0000 that keep their values between calls.
        /// </summary>
        private static void CEN_EntityCutscene_Body(CpuContext c, IMemory m)
        {
            // Every load and store below goes through sm, including the saved registers in the
            // stack frame, while the methods called from here receive m.
            var sm = new ScriptMemory(m, "cen", 0x8019d378u, true);
            // Reserves a 0x48-byte frame. Offsets 0x30–0x44 hold the saved S0–S4 and RA, 0x10–0x18
            // carry the extra values stored before LoadTPage at L26, and 0x20–0x26 hold the four
            // halfwords whose address L31 passes in A0 to the glyph draw.
            c.SP = (uint)((int)c.SP + -0x48);
            sm.WriteU32(c.SP + 0x38, c.S2);
            // S2 keeps the entity address for the rest of the call, because A0 is reused for call
            // arguments below.
            c.S2 = c.A0;
            sm.WriteU32(c.SP + 0x44, c.RA);
            sm.WriteU32(c.SP + 0x40, c.S4);
            sm.WriteU32(c.SP + 0x3c, c.S3);
            sm.WriteU32(c.SP + 0x34, c.S1);
            sm.WriteU32(c.SP + 0x30, c.S0);
            c.V0 = sm.ReadU16(c.S2 + 0x2c);
            if (c.V0 != 0)
            {
                // The reset block runs only when the word at -0x2BD8 is nonzero, which L36
                // arranges and L1 and L28 undo, and the word at -0x2C8C is still zero.
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2bd8u);
                if (c.V0 != 0)
                {
                    c.V0 = 0x801a0000u;
                    c.V0 = sm.ReadU32(c.V0 - 0x2c8cu);
                    if (c.V0 == 0)
                    {
                        // It also needs bit 0x800 of the word at 0x80040000-0x34FC, the bit L49
                        // sets on its way out, or a nonzero word at 0x80040000-0x4220.
                        c.V0 = 0x80040000u;
                        c.V0 = sm.ReadU32(c.V0 - 0x34fcu);
                        c.V0 = (uint)(c.V0 & 0x800);
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x80040000u;
                            c.V0 = sm.ReadU32(c.V0 - 0x4220u);
                            // With neither condition met, control skips to L0 and the step is left
                            // alone.
                            if (c.V0 == 0) goto L0;
                        }
                        c.V0 = 0x80090000u;
                        // Bit 0x800 of the halfword at 0x80097494 gates the rest: when it is
                        // clear, V0 is set to 1 and control falls to L0 with no state changed.
                        c.V0 = sm.ReadU16(c.V0 + 0x7494);
                        c.V0 = (uint)(c.V0 & 0x800);
                        if (c.V0 == 0)
                        {
                            c.V0 = 1;
                        }
                        else
                        {
                            c.V0 = 1;
                            // S0 holds the address of the function-pointer slot, not the pointer,
                            // so each call below rereads the slot before calling through it.
                            c.S0 = 0x80040000u;
                            c.S0 = c.S0 - 0x384cu;
                            // The first call receives the node index kept in entity+0x64, which L1
                            // copies from the word at -0x2C50.
                            c.A0 = sm.ReadU32(c.S2 + 0x64);
                            c.V1 = sm.ReadU32(c.S0);
                            c.At = 0x801a0000u;
                            // Setting -0x2C8C to 1 makes several opcode handlers consume their
                            // operands without acting; L1 and L28 are the places that clear it
                            // again.
                            sm.WriteU32(c.At - 0x2c8cu, c.V0);
                            // S1 holds -1, the value that marks an empty handle slot; L11 and L39
                            // write it back after releasing a slot.
                            c.S1 = 0xffffffffu;
                            c.RA = 0x8018e884u;
                            Dispatcher.Call(c, m, c.V1);
                            c.V0 = sm.ReadU32(c.S2 + 0x34);
                            c.V1 = 0x800000u;
                            {
                                var lhs = c.V0;
                                var rhs = c.V1;
                                // The XOR flips bit 0x800000 of the entity flags. L1 sets that bit
                                // together with 0x2000, so after L1 a pass through here clears it.
                                c.V0 = lhs ^ rhs;
                            }
                            sm.WriteU32(c.S2 + 0x34, c.V0);
                            c.A0 = 0x801a0000u;
                            c.A0 = sm.ReadU32(c.A0 - 0x2c54u);
                            // Each stored handle, first -0x2C54 and then -0x2C58, is passed to the
                            // slot routine only when it is not -1, so a slot already released by
                            // L11 or L39 is skipped.
                            if (c.A0 != c.S1)
                            {
                                c.V0 = sm.ReadU32(c.S0);
                                c.RA = 0x8018e8b8u;
                                Dispatcher.Call(c, m, c.V0);
                            }
                            c.A0 = 0x801a0000u;
                            c.A0 = sm.ReadU32(c.A0 - 0x2c58u);
                            if (c.A0 != c.S1)
                            {
                                c.V0 = sm.ReadU32(c.S0);
                                c.RA = 0x8018e8dcu;
                                Dispatcher.Call(c, m, c.V0);
                            }
                            c.V0 = 0x80040000u;
                            c.V0 = sm.ReadU32(c.V0 - 0x3824u);
                            // The routine whose address is read from 0x80040000-0x3824 is called
                            // with a small code in A0 here (0xA) and also at L27, L59, L62, L64
                            // and L65 (0x60D, 0x64F or packed operands).
                            c.A0 = 0xau;
                            c.RA = 0x8018e8f0u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = 1;
                            // Step 1 and substep 0 are written before falling to L0, so the
                            // dispatch further down runs step 1 in this same call.
                            sm.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
                            sm.WriteU16(c.S2 + 0x2e, (ushort)0);
                        }
                    }
                }
            L0:
                ;
                // The step is read again because the reset block may have just set it to 1.
                c.V0 = sm.ReadU16(c.S2 + 0x2c);
                if (c.V0 != 0)
                {
                    c.V0 = 0x801a0000u;
                    // CutsceneRun_cen runs on each call only while the halfword at -0x2C4C is
                    // nonzero; opcode L25 clears that halfword and so stops these calls.
                    c.V0 = sm.ReadU16(c.V0 - 0x2c4cu);
                    if (c.V0 != 0)
                    {
                        c.RA = 0x8018e928u;
                        SoTN_cen.CutsceneRun_cen(c, m);
                    }
                }
            }
            // Steps 0–7 index the handler table; any larger value skips the whole block and
            // reaches the epilogue at L51 with no work done.
            c.V1 = sm.ReadU16(c.S2 + 0x2c);
            c.V0 = c.V1 < 0x8u ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.V1 << 2);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 << 2);
                // The table word sits at 0x80190000 - 0x2BD4 + step*4; step 3, for example, reads
                // the word at 0x8018D438. The word holds a label address, which the switch maps to
                // a goto.
                c.At = 0x80190000u;
                {
                    var lhs = c.At;
                    var rhs = c.V0;
                    c.At = lhs + rhs;
                }
                c.V0 = sm.ReadU32(c.At - 0x2bd4u);
                // Only the addresses listed here can be reached, and both this table and the
                // opcode table share the labels from L3 on.
                switch (c.V0)
                {
                    case 0x8018e954u:
                        goto L1;
                    case 0x8018e9d4u:
                        goto L2;
                    case 0x8018e9e8u:
                        goto L3;
                    case 0x8018ea4cu:
                        goto L4;
                    case 0x8018ea58u:
                        goto L5;
                    case 0x8018eb04u:
                        goto L6;
                    case 0x8018eb30u:
                        goto L7;
                    case 0x8018eb60u:
                        goto L8;
                    case 0x8018eba0u:
                        goto L9;
                    case 0x8018ecd8u:
                        goto L11;
                    case 0x8018ed50u:
                        goto L12;
                    case 0x8018ede4u:
                        goto L13;
                    case 0x8018ee0cu:
                        goto L14;
                    case 0x8018ee34u:
                        goto L16;
                    case 0x8018ee6cu:
                        goto L17;
                    case 0x8018eeb4u:
                        goto L19;
                    case 0x8018ef10u:
                        goto L20;
                    case 0x8018ef74u:
                        goto L21;
                    case 0x8018efd4u:
                        goto L23;
                    case 0x8018f024u:
                        goto L24;
                    case 0x8018f058u:
                        goto L25;
                    case 0x8018f068u:
                        goto L26;
                    case 0x8018f128u:
                        goto L27;
                    case 0x8018f164u:
                        goto L28;
                    case 0x8018f184u:
                        goto L29;
                    case 0x8018f1c0u:
                        goto L30;
                    case 0x8018f2c4u:
                        goto L32;
                    case 0x8018f2f8u:
                        goto L33;
                    case 0x8018f3bcu:
                        goto L34;
                    case 0x8018f454u:
                        goto L35;
                    case 0x8018f744u:
                        goto L44;
                    case 0x8018f828u:
                        goto L49;
                    case 0x8018f86cu:
                        goto L51;
                    case 0x8018f9fcu:
                        goto L52;
                    case 0x8018faf4u:
                        goto L53;
                    case 0x8018fbf4u:
                        goto L55;
                    case 0x8018fcbcu:
                        goto L58;
                    case 0x8018fd9cu:
                        goto L62;
                    case 0x8018fe60u:
                        goto L63;
                    case 0x8018fec8u:
                        goto L64;
                    case 0x8018ff0cu:
                        goto L65;
                    case 0x8018ffc0u:
                        goto L68;
                    case 0x8018ffe8u:
                        goto L70;
                }
                // A table word that matches no label is handed to Dispatcher.Call as a call
                // target, and the method returns right after it.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            L1:
                ;
                // L1: when the byte at 0x80040000-0x413C is nonzero (L49 writes 1 there), the
                // entity destroys itself through L37 instead of starting.
                c.V0 = 0x80040000u;
                c.V0 = sm.ReadU8(c.V0 - 0x413cu);
                if (c.V0 != 0)
                {
                    goto L37;
                }
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x13f0;
                c.RA = 0x8018e978u;
                // SetCutsceneScript_cen receives the address 0x801813F0 in A0, and only the low
                // byte of its result is tested.
                SoTN_cen.SetCutsceneScript_cen(c, m);
                c.V0 = (uint)(c.V0 & 0xff);
                // A zero result leaves the step unchanged and ends the call, so this handler tries
                // again on the next call.
                if (c.V0 == 0)
                {
                    c.A0 = 0x800000u;
                    goto L51;
                }
                c.A0 = 0x800000u;
                c.V1 = sm.ReadU32(c.S2 + 0x34);
                c.V0 = 1;
                c.At = 0x80040000u;
                // On success the word at 0x80040000-0x38FC is set to 1 (L49 clears it), and the
                // flag word -0x2BDC, -0x2BD8 and -0x2C8C are cleared before the script starts.
                sm.WriteU32(c.At - 0x38fcu, c.V0);
                c.V0 = sm.ReadU16(c.S2 + 0x2c);
                // A0 becomes 0x802000, so the OR below sets both bit 0x800000 and bit 0x2000 in
                // the entity flags at +0x34.
                c.A0 = c.A0 | 0x2000;
                c.At = 0x801a0000u;
                sm.WriteU32(c.At - 0x2bdcu, 0u);
                c.At = 0x801a0000u;
                sm.WriteU32(c.At - 0x2bd8u, 0u);
                c.At = 0x801a0000u;
                sm.WriteU32(c.At - 0x2c8cu, 0u);
                {
                    var lhs = c.V1;
                    var rhs = c.A0;
                    c.V1 = lhs | rhs;
                }
                sm.WriteU32(c.S2 + 0x34, c.V1);
                c.V1 = 0x801a0000u;
                c.V1 = sm.ReadU32(c.V1 - 0x2c50u);
                // The step advances by one, and entity+0x64 takes the word at -0x2C50, the index
                // the reset block later passes to the slot routine.
                c.V0 = (uint)(c.V0 + 1);
                sm.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
                sm.WriteU32(c.S2 + 0x64, c.V1);
                goto L51;
            L2:
                ;
                // L2 sets up pointers into the shared block used by the opcode loop. S4 =
                // 0x801A0000-0x2C72 is a byte counter that delays the next read. The others are
                // fixed offsets from it: S1 = S4-0x16 = -0x2C88 (the read pointer), S0 = S4-0xC =
                // -0x2C7E (a halfword cursor) and S3 = S4-0x12 = -0x2C84.
                c.S4 = 0x801a0000u;
                c.S4 = c.S4 - 0x2c72u;
                c.S1 = c.S4 - 0x16u;
                c.S0 = c.S4 - 0xcu;
                c.S3 = c.S4 - 0x12u;
            // L3 is the script loop. Handlers either come back here to read another byte in this
            // call or end the call. Because the read pointer at -0x2C88 persists, the next call
            // continues from the byte where this one stopped.
            L3:
                ;
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // While the delay byte is nonzero and -0x2C8C is zero, L46 decrements it and ends
                // the call without reading. A delay of 3 therefore costs three calls, and with
                // -0x2C8C set the delay is ignored.
                c.V0 = sm.ReadU8(c.S4);
                if (c.V0 != 0)
                {
                    c.V0 = 0x801a0000u;
                    c.V0 = sm.ReadU32(c.V0 - 0x2c8cu);
                    if (c.V0 == 0)
                    {
                        goto L46;
                    }
                }
                // The read pointer is advanced before the byte is used, so each handler finds its
                // operands at the new pointer value.
                c.V0 = sm.ReadU32(c.S1);
                c.V1 = (uint)(c.V0 + 1);
                sm.WriteU32(c.S1, c.V1);
                c.A2 = sm.ReadU8(c.V0);
                c.V1 = (uint)(c.A2 & 0xffff);
                // Bytes 0x00–0x18 are opcodes, and 0x19 and above go to L31 as glyphs. V1 keeps
                // the byte for L31's space test, and A2 keeps it for the glyph's source position.
                c.V0 = c.V1 < 0x19u ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = (uint)((int)c.V1 << 2);
                    goto L31;
                }
                c.V0 = (uint)((int)c.V1 << 2);
                // The opcode table starts at 0x80190000 - 0x2BB4, which is 0x20 bytes past the
                // step table, right after its eight entries. Opcode 5, for example, reads the word
                // at 0x8018D460.
                c.At = 0x80190000u;
                {
                    var lhs = c.At;
                    var rhs = c.V0;
                    c.At = lhs + rhs;
                }
                c.V0 = sm.ReadU32(c.At - 0x2bb4u);
                switch (c.V0)
                {
                    case 0x8018e9e8u:
                        goto L3;
                    case 0x8018ea4cu:
                        goto L4;
                    case 0x8018ea58u:
                        goto L5;
                    case 0x8018eb04u:
                        goto L6;
                    case 0x8018eb30u:
                        goto L7;
                    case 0x8018eb60u:
                        goto L8;
                    case 0x8018eba0u:
                        goto L9;
                    case 0x8018ecd8u:
                        goto L11;
                    case 0x8018ed50u:
                        goto L12;
                    case 0x8018ede4u:
                        goto L13;
                    case 0x8018ee0cu:
                        goto L14;
                    case 0x8018ee34u:
                        goto L16;
                    case 0x8018ee6cu:
                        goto L17;
                    case 0x8018eeb4u:
                        goto L19;
                    case 0x8018ef10u:
                        goto L20;
                    case 0x8018ef74u:
                        goto L21;
                    case 0x8018efd4u:
                        goto L23;
                    case 0x8018f024u:
                        goto L24;
                    case 0x8018f058u:
                        goto L25;
                    case 0x8018f068u:
                        goto L26;
                    case 0x8018f128u:
                        goto L27;
                    case 0x8018f164u:
                        goto L28;
                    case 0x8018f184u:
                        goto L29;
                    case 0x8018f1c0u:
                        goto L30;
                    case 0x8018f86cu:
                        goto L51;
                    case 0x8018f9fcu:
                        goto L52;
                    case 0x8018faf4u:
                        goto L53;
                    case 0x8018fbf4u:
                        goto L55;
                    case 0x8018fcbcu:
                        goto L58;
                    case 0x8018fd9cu:
                        goto L62;
                    case 0x8018fe60u:
                        goto L63;
                    case 0x8018fec8u:
                        goto L64;
                    case 0x8018ff0cu:
                        goto L65;
                    case 0x8018ffc0u:
                        goto L68;
                    case 0x8018ffe8u:
                        goto L70;
                }
                // As with the step table, a word that matches no label is handed to
                // Dispatcher.Call and the method returns.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            L4:
                ;
                // L4 sets step 7 and ends the call, so the next call dispatches step 7 instead of
                // resuming inside the script loop.
                c.V0 = 7u;
                sm.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
                goto L51;
            L5:
                ;
                // L5 just continues while -0x2C8C is set. Otherwise it starts a new text row and
                // ends the call.
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2c8cu);
                if (c.V0 != 0)
                {
                    goto L3;
                }
                // Because S0 is -0x2C7E here, S0+8 is -0x2C76 (a flag halfword), S0+2 is -0x2C7C
                // (the row start) and S0+4 is -0x2C7A (the row number that L31 uses for the
                // vertical position).
                c.V0 = sm.ReadU16(c.S0 + 0x8);
                c.V1 = sm.ReadU16(c.S0 + 0x2);
                c.V0 = (uint)(c.V0 & 1);
                if (c.V0 != 0)
                {
                    // In both branches the cursor goes back to the row start. Only when bit 0 of
                    // -0x2C76 is clear does the halfword at -0x2C82 also grow by 12.
                    sm.WriteU16(c.S0, (ushort)c.V1);
                }
                else
                {
                    sm.WriteU16(c.S0, (ushort)c.V1);
                    c.V0 = sm.ReadU16(c.S0 - 0x4u);
                    c.V0 = (uint)(c.V0 + 0xc);
                    sm.WriteU16(c.S0 - 0x4u, (ushort)c.V0);
                }
                c.V0 = sm.ReadU16(c.S0 + 0x4);
                // The row number wraps after the sign-extended test against 5, so rows run 0–4.
                // For example, row 4 becomes 5, fails the test and is stored as 0.
                c.V0 = (uint)(c.V0 + 1);
                sm.WriteU16(c.S0 + 0x4, (ushort)c.V0);
                c.V0 = (uint)((int)c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 0x5 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    sm.WriteU16(c.S0 + 0x4, (ushort)0);
                }
                c.RA = 0x8018eac0u;
                // CutsceneUnk4_cen is called after the row update and before bit 0 of -0x2C76 is
                // read again.
                SoTN_cen.CutsceneUnk4_cen(c, m);
                c.V1 = sm.ReadU16(c.S0 + 0x8);
                c.V0 = (uint)(c.V1 & 1);
                // If bit 0 is already set, or once the row reaches 4 and the bit gets set, the
                // handler clears -0x2C78, resets the substep, advances the step and ends the call.
                // With the bit clear and the row below 4, it keeps reading in this call.
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(short)sm.ReadU16(c.S0 + 0x4);
                    c.V0 = (int)c.V0 < 0x4 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)(c.V1 | 1);
                        goto L3;
                    }

                    c.V0 = (uint)(c.V1 | 1);
                    sm.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                }
                sm.WriteU16(c.S0 + 0x6, (ushort)0);
                c.V0 = sm.ReadU16(c.S2 + 0x2c);
                sm.WriteU16(c.S2 + 0x2e, (ushort)0);
                c.V0 = (uint)(c.V0 + 1);
                sm.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
                goto L51;
            L6:
                ;
                // L6 copies the next script byte into -0x2C71. L31 reloads the delay byte from it
                // before every glyph, so this value sets the wait between characters.
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2c88u);
                c.V1 = (uint)(c.V0 + 1);
                c.At = 0x801a0000u;
                sm.WriteU32(c.At - 0x2c88u, c.V1);
                c.V0 = sm.ReadU8(c.V0);
                c.At = 0x801a0000u;
                sm.WriteU8(c.At - 0x2c71u, (byte)c.V0);
                goto L3;
            L7:
                ;
                // L7 loads the delay byte directly from the next operand, S4-0x16 being the read
                // pointer at -0x2C88. Unless -0x2C8C is set, it then ends the call, so the delay
                // starts counting on the next call.
                c.V1 = sm.ReadU32(c.S4 - 0x16u);
                c.V0 = (uint)(c.V1 + 1);
                sm.WriteU32(c.S4 - 0x16u, c.V0);
                c.V0 = sm.ReadU8(c.V1);
                c.V1 = 0x801a0000u;
                c.V1 = sm.ReadU32(c.V1 - 0x2c8cu);
                if (c.V1 != 0)
                {
                    sm.WriteU8(c.S4, (byte)c.V0);
                    goto L3;
                }

                sm.WriteU8(c.S4, (byte)c.V0);
                goto L51;
            L8:
                ;
                // L8: with -0x2C8C set, the loop just continues. Otherwise it walks the list whose
                // head is stored at -0x2C70, writing 8 into each node's +0x32 and following the
                // link word at +0x0.
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2c8cu);
                if (c.V0 != 0)
                {
                    c.V1 = 8u;
                    goto L3;
                }

                c.V1 = 8u;
                c.S1 = 0x801a0000u;
                c.S1 = sm.ReadU32(c.S1 - 0x2c70u);
                c.S0 = 0u;
                c.S0 = (uint)(c.S0 + 1);
                // S0 counts from 1 to 5 and the exit test comes after the write, so exactly five
                // nodes are written.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (int)c.S0 < 0x5 ? 1u : 0u;
                    sm.WriteU16(c.S1 + 0x32, (ushort)c.V1);
                    c.S1 = sm.ReadU32(c.S1);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.S0 = (uint)(c.S0 + 1);
                }
                c.S0 = (uint)(c.S0 + 1);
                goto L51;
            L9:
                ;
                // L9 with -0x2C8C set jumps to L15, which steps the read pointer over this
                // opcode's two operands.
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2c8cu);
                if (c.V0 != 0)
                {
                    goto L15;
                }

                // The first operand (S0) indexes halfword tables at 0x801805E0 and 0x801805EC. Bit
                // 0 of the second operand (T2) picks entries from the byte tables at 0x801805D8
                // and 0x801805DC, and its bit 0x80 mirrors the node's corner bytes.
                c.V1 = sm.ReadU32(c.S1);
                c.V0 = (uint)(c.V1 + 1);
                sm.WriteU32(c.S1, c.V0);
                c.S0 = (uint)sm.ReadU8(c.V1);
                c.V0 = (uint)(c.V1 + 2);
                sm.WriteU32(c.S1, c.V0);
                c.T2 = (uint)sm.ReadU8(c.V1 + 0x1);
                // S1 still holds -0x2C88, so S1+0x2C reads the word at -0x2C5C, the head node that
                // L33, L34 and L41 also edit.
                c.S1 = sm.ReadU32(c.S1 + 0x2c);
                c.V0 = (uint)(c.T2 & 1);
                c.V1 = (uint)((int)c.S0 << 1);
                c.At = 0x80180000u;
                {
                    var lhs = c.At;
                    var rhs = c.V0;
                    c.At = lhs + rhs;
                }
                // The byte-table index is only bit 0 of T2, so each byte table is read at offset 0
                // or 1.
                c.A0 = sm.ReadU8(c.At + 0x5d8);
                c.At = 0x80180000u;
                {
                    var lhs = c.At;
                    var rhs = c.V0;
                    c.At = lhs + rhs;
                }
                c.A1 = sm.ReadU8(c.At + 0x5dc);
                c.At = 0x80180000u;
                {
                    var lhs = c.At;
                    var rhs = c.V1;
                    c.At = lhs + rhs;
                }
                c.V1 = sm.ReadU16(c.At + 0x5e0);
                c.V0 = 0x90u;
                sm.WriteU16(c.S1 + 0x1a, (ushort)c.V0);
                // Bit 0x80 swaps which corners get A0 and which get A0+0x2F. With A0 = 0x10, a
                // clear bit puts 0x10 at +0xC/+0x24 and 0x3F at +0x18/+0x30; a set bit gives the
                // reverse.
                c.V0 = (uint)(c.T2 & 0x80);
                if (c.V0 == 0)
                {
                    sm.WriteU16(c.S1 + 0xe, (ushort)c.V1);
                }
                else
                {
                    sm.WriteU16(c.S1 + 0xe, (ushort)c.V1);
                    c.V1 = c.A0;
                    c.V0 = (uint)(c.V1 + 0x2f);
                    goto L10;
                }

                c.V0 = c.A0;
                c.V1 = (uint)(c.V0 + 0x2f);

            L10:
                ;
                sm.WriteU8(c.S1 + 0x24, (byte)c.V0);
                sm.WriteU8(c.S1 + 0xc, (byte)c.V0);
                sm.WriteU8(c.S1 + 0x30, (byte)c.V1);
                sm.WriteU8(c.S1 + 0x18, (byte)c.V1);
                // The second bytes of the pairs get A1 at +0xD/+0x19 and A1+0x48 at +0x25/+0x31,
                // whichever way the first bytes were mirrored.
                c.V0 = c.A1;
                c.V1 = (uint)(c.V0 + 0x48);
                sm.WriteU8(c.S1 + 0x19, (byte)c.V0);
                sm.WriteU8(c.S1 + 0xd, (byte)c.V0);
                sm.WriteU8(c.S1 + 0x31, (byte)c.V1);
                sm.WriteU8(c.S1 + 0x25, (byte)c.V1);
                // Positions come from the shared halfwords at -0x2C84 and -0x2C80 (S3 and S3+4),
                // offset by -0x1E and +0x24. L12 is the opcode that stores those two halfwords.
                c.V0 = sm.ReadU16(c.S3);
                c.V0 = (uint)(c.V0 - 0x1e);
                sm.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
                sm.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                sm.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                sm.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                c.V0 = sm.ReadU16(c.S3 + 0x4);
                c.V0 = (uint)(c.V0 + 0x24);
                sm.WriteU16(c.S1 + 0x2e, (ushort)c.V0);
                sm.WriteU16(c.S1 + 0x22, (ushort)c.V0);
                sm.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                sm.WriteU16(c.S1 + 0xa, (ushort)c.V0);
                c.V0 = (uint)((int)c.S0 << 1);
                c.At = 0x80180000u;
                {
                    var lhs = c.At;
                    var rhs = c.V0;
                    c.At = lhs + rhs;
                }
                // The halfword from 0x801805EC, indexed by the first operand, is stored at
                // -0x2C74.
                c.V0 = sm.ReadU16(c.At + 0x5ec);
                sm.WriteU16(c.S3 + 0x10, (ushort)c.V0);
                c.RA = 0x8018eca4u;
                // The routine at 0x8018DF0C and then CutsceneUnk4_cen run before the name draw.
                // DrawCutsceneActorName_cen receives the first operand in A0 and the entity in A1.
                Dispatcher.Call(c, m, 0x8018df0cu);
                c.RA = 0x8018ecacu;
                SoTN_cen.CutsceneUnk4_cen(c, m);
                c.A0 = (uint)(c.S0 & 0xffff);
                c.A1 = c.S2;
                c.V0 = 0x1feu;
                sm.WriteU16(c.S1 + 0x26, (ushort)c.V0);
                sm.WriteU16(c.S1 + 0x32, (ushort)0);
                c.RA = 0x8018ecc4u;
                SoTN_cen.DrawCutsceneActorName_cen(c, m);
                // -0x2C78 is set to 6 and the step to 3 before the call ends; L32 compares that
                // counter with 6, and L33 counts it down.
                c.V0 = 6u;
                sm.WriteU16(c.S3 + 0xc, (ushort)c.V0);
                c.V0 = 3u;
                sm.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
                goto L51;
            L11:
                ;
                // L11 repeats L8's five-node walk, then releases the handle at -0x2C54 through the
                // routine at 0x80040000-0x384C and marks the slot with -1.
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2c8cu);
                if (c.V0 != 0)
                {
                    c.V1 = 8u;
                    goto L3;
                }

                c.V1 = 8u;
                c.S1 = 0x801a0000u;
                c.S1 = sm.ReadU32(c.S1 - 0x2c70u);
                c.S0 = 0u;
                c.S0 = (uint)(c.S0 + 1);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (int)c.S0 < 0x5 ? 1u : 0u;
                    sm.WriteU16(c.S1 + 0x32, (ushort)c.V1);
                    c.S1 = sm.ReadU32(c.S1);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.S0 = (uint)(c.S0 + 1);
                }
                c.S0 = (uint)(c.S0 + 1);
                // S0 holds the slot address across the call, so the -1 can be stored after it.
                c.S0 = 0x801a0000u;
                c.S0 = c.S0 - 0x2c54u;
                c.A0 = sm.ReadU32(c.S0);
                c.V0 = 0x80040000u;
                c.V0 = sm.ReadU32(c.V0 - 0x384cu);
                c.RA = 0x8018ed30u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0xffffffffu;
                sm.WriteU32(c.S0, c.V0);
                // -0x2C78 is set to 6 and the step to 4 last, and then the call ends.
                c.V0 = 6u;
                c.At = 0x801a0000u;
                sm.WriteU16(c.At - 0x2c78u, (ushort)c.V0);
                c.V0 = 4u;
                sm.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
                goto L51;
            L12:
                ;
                // L12 with -0x2C8C set skips its two operands through L15.
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2c8cu);
                if (c.V0 != 0)
                {
                    goto L15;
                }

                // S3 is -0x2C84, so S3-4 is the read pointer at -0x2C88, and S3+0x28 is the
                // head-node word at -0x2C5C.
                c.V1 = sm.ReadU32(c.S3 - 0x4u);
                c.S1 = sm.ReadU32(c.S3 + 0x28);
                c.V0 = (uint)(c.V1 + 1);
                sm.WriteU32(c.S3 - 0x4u, c.V0);
                c.A0 = sm.ReadU8(c.V1);
                c.V0 = (uint)(c.V1 + 2);
                sm.WriteU32(c.S3 - 0x4u, c.V0);
                // The two operands are kept at -0x2C84 and -0x2C80 for L9, L34 and L36 to read
                // later.
                sm.WriteU16(c.S3, (ushort)c.A0);
                c.V0 = sm.ReadU8(c.V1 + 0x1);
                sm.WriteU16(c.S3 + 0x4, (ushort)c.V0);
                // The edits go to the second and third nodes of the list, not the head. The second
                // gets operand 2 at +0xA/+0x16 and operand 2 + 0x48 at +0x22/+0x2E. The third gets
                // operand 2 - 1 at +0xA and byte 0xF6 at +0xC.
                c.S1 = sm.ReadU32(c.S1);
                sm.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                sm.WriteU16(c.S1 + 0xa, (ushort)c.V0);
                c.V0 = sm.ReadU16(c.S3 + 0x4);
                c.V0 = (uint)(c.V0 + 0x48);
                sm.WriteU16(c.S1 + 0x2e, (ushort)c.V0);
                sm.WriteU16(c.S1 + 0x22, (ushort)c.V0);
                c.V0 = sm.ReadU16(c.S3 + 0x4);
                c.S1 = sm.ReadU32(c.S1);
                c.V0 = (uint)(c.V0 - 1);
                sm.WriteU16(c.S1 + 0xa, (ushort)c.V0);
                c.V0 = 0xf6u;
                sm.WriteU8(c.S1 + 0xc, (byte)c.V0);
                // The counter at -0x2C78 starts at 0x18 here, with step 5 and substep 0.
                c.V0 = 0x18u;
                sm.WriteU16(c.S3 + 0xc, (ushort)c.V0);
                c.V0 = 5u;
                sm.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
                sm.WriteU16(c.S2 + 0x2e, (ushort)0);
                goto L51;
            L13:
                ;
                // L13 sets the same 0x18 count with step 6 and ends the call, or simply continues
                // when -0x2C8C is set.
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2c8cu);
                if (c.V0 != 0)
                {
                    c.V0 = 0x18u;
                    goto L3;
                }

                c.V0 = 0x18u;
                c.At = 0x801a0000u;
                sm.WriteU16(c.At - 0x2c78u, (ushort)c.V0);
                c.V0 = 6u;
                sm.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
                goto L51;
            L14:
                ;
                // L14 runs L27's two-operand call when -0x2C8C is clear; when it is set, L14 falls
                // into L15.
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2c8cu);
                if (c.V0 == 0)
                {
                    goto L27;
                }

            L15:
                ;
                // L15 moves the read pointer past two operand bytes without reading them; L9 and
                // L12 also arrive here when -0x2C8C is set.
                c.V0 = sm.ReadU32(c.S1);
                c.V0 = (uint)(c.V0 + 2);
                sm.WriteU32(c.S1, c.V0);
                goto L3;
            L16:
                ;
                // L16 waits on the routine at 0x80040000-0x3808. A nonzero result lets the script
                // continue in this call, while zero goes to L18.
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2c8cu);
                if (c.V0 != 0)
                {
                    goto L3;
                }

                c.V0 = 0x80040000u;
                c.V0 = sm.ReadU32(c.V0 - 0x3808u);
                c.RA = 0x8018ee5cu;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0)
                {
                    goto L3;
                }

                goto L18;
            L17:
                ;
                // L17 is the same wait, but it continues only when the result is exactly 1.
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2c8cu);
                if (c.V0 != 0)
                {
                    goto L3;
                }

                c.V0 = 0x80040000u;
                c.V0 = sm.ReadU32(c.V0 - 0x3808u);
                c.RA = 0x8018ee94u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 1;
                if (c.V0 != c.V1)
                {
                    goto L3;
                }

            L18:
                ;
                // L18 moves the read pointer back onto the opcode byte and ends the call, so the
                // next call runs the same wait opcode again.
                c.V0 = sm.ReadU32(c.S1);
                c.V0 = (uint)(c.V0 - 1);
                sm.WriteU32(c.S1, c.V0);
                goto L51;
            L19:
                ;
                // L19 reads four operand bytes and joins them four bits at a time: bytes 1, 2, 3
                // and 4 give 0x1234 in A0 for SetCutsceneEnd_cen. Each byte is ORed in whole, not
                // masked to a nibble.
                c.V1 = sm.ReadU32(c.S1);
                c.V0 = (uint)(c.V1 + 1);
                sm.WriteU32(c.S1, c.V0);
                c.T1 = sm.ReadU8(c.V1);
                c.V0 = (uint)(c.V1 + 2);
                sm.WriteU32(c.S1, c.V0);
                c.A1 = sm.ReadU8(c.V1 + 0x1);
                c.V0 = (uint)(c.V1 + 3);
                sm.WriteU32(c.S1, c.V0);
                c.A0 = sm.ReadU8(c.V1 + 0x2);
                c.V0 = (uint)(c.V1 + 4);
                sm.WriteU32(c.S1, c.V0);
                c.T1 = (uint)((int)c.T1 << 4);

                {
                    var lhs = c.T1;
                    var rhs = c.A1;
                    c.T1 = (uint)(lhs | rhs);
                }

                c.T1 = (uint)((int)c.T1 << 4);

                {
                    var lhs = c.T1;
                    var rhs = c.A0;
                    c.T1 = (uint)(lhs | rhs);
                }
                c.A0 = sm.ReadU8(c.V1 + 0x3);
                c.T1 = (uint)((int)c.T1 << 4);

                {
                    var lhs = c.T1;
                    var rhs = c.A0;
                    c.A0 = (uint)(lhs | rhs);
                }
                c.RA = 0x8018ef08u;
                SoTN_cen.SetCutsceneEnd_cen(c, m);
                goto L3;
            L20:
                ;
                // L20 forms an address from four operand bytes in the same nibble way, reads a
                // halfword there, and uses it to pick a four-byte entry starting just past the
                // operands. L22 then takes the new read pointer from that entry.
                c.V1 = sm.ReadU32(c.S1);
                c.V0 = (uint)(c.V1 + 1);
                sm.WriteU32(c.S1, c.V0);
                c.T1 = sm.ReadU8(c.V1);
                c.V0 = (uint)(c.V1 + 2);
                sm.WriteU32(c.S1, c.V0);
                c.A0 = sm.ReadU8(c.V1 + 0x1);
                c.V0 = (uint)(c.V1 + 3);
                sm.WriteU32(c.S1, c.V0);
                c.V0 = sm.ReadU8(c.V1 + 0x2);
                c.A1 = (uint)(c.V1 + 4);
                sm.WriteU32(c.S1, c.A1);
                c.T1 = (uint)((int)c.T1 << 4);

                {
                    var lhs = c.T1;
                    var rhs = c.A0;
                    c.T1 = (uint)(lhs | rhs);
                }

                c.T1 = (uint)((int)c.T1 << 4);

                {
                    var lhs = c.T1;
                    var rhs = c.V0;
                    c.T1 = (uint)(lhs | rhs);
                }
                c.V0 = sm.ReadU8(c.V1 + 0x3);
                c.T1 = (uint)((int)c.T1 << 4);

                {
                    var lhs = c.T1;
                    var rhs = c.V0;
                    c.T1 = (uint)(lhs | rhs);
                }
                // For example, with the first operand at p and the value 2 at the formed address,
                // V1 = p + 4 + 2*4, which is the third entry.
                c.V1 = sm.ReadU16(c.T1);
                c.V1 = (uint)((int)c.V1 << 2);

                {
                    var lhs = c.V1;
                    var rhs = c.A1;
                    c.V1 = (uint)(lhs + rhs);
                }
                goto L22;
            L21:
                ;
                // L21 is a direct jump whose entry is read at the current read pointer.
                c.V1 = sm.ReadU32(c.S1);
            L22:
                ;
                // L22 reads three bytes at V1 and takes the fourth through the updated
                // read-pointer word, which by then points at V1+3.
                c.V0 = (uint)(c.V1 + 0x1);
                sm.WriteU32(c.S1, c.V0);
                c.T1 = sm.ReadU8(c.V1);
                c.V0 = (uint)(c.V1 + 2);
                sm.WriteU32(c.S1, c.V0);
                c.A0 = sm.ReadU8(c.V1 + 0x1);
                c.V0 = (uint)(c.V1 + 3);
                sm.WriteU32(c.S1, c.V0);
                c.V0 = sm.ReadU8(c.V1 + 0x2);
                c.V1 = 0x801a0000u;
                c.V1 = sm.ReadU32(c.V1 - 0x2c88u);
                c.T1 = (uint)((int)c.T1 << 4);

                {
                    var lhs = c.T1;
                    var rhs = c.A0;
                    c.T1 = (uint)(lhs | rhs);
                }

                c.T1 = (uint)((int)c.T1 << 4);

                {
                    var lhs = c.T1;
                    var rhs = c.V0;
                    c.T1 = (uint)(lhs | rhs);
                }
                c.V0 = sm.ReadU8(c.V1);
                c.T1 = (uint)((int)c.T1 << 4);

                {
                    var lhs = c.T1;
                    var rhs = c.V0;
                    c.T1 = (uint)(lhs | rhs);
                }
                // The nibble value plus 0x100000 becomes the new read pointer; bytes 0x0, 0x1, 0x2
                // and 0x3 give 0x100123.
                c.V0 = 0x100000u;

                {
                    var lhs = c.T1;
                    var rhs = c.V0;
                    c.V0 = (uint)(lhs + rhs);
                }
                sm.WriteU32(c.S1, c.V0);
                goto L3;
            L23:
                ;
                // L23 tests the flag bit named by its operand without consuming the operand yet,
                // and the shift count is masked to 0–31.
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2c88u);
                c.A0 = 0x801a0000u;
                c.A0 = sm.ReadU32(c.A0 - 0x2bdcu);
                c.V1 = sm.ReadU8(c.V0);
                {
                    var shift = c.V1;
                    var flags = c.A0;
                    c.V0 = flags >> ((int)shift & 0x1f);
                }
                c.V0 = (uint)(c.V0 & 1);
                // A clear bit goes to L47, which moves the read pointer back onto the opcode so
                // the wait repeats on the next call.
                if (c.V0 == 0)
                {
                    goto L47;
                }

                // A set bit is cleared and the operand consumed; for example, operand 3 with flags
                // 0x0C leaves 0x04.
                c.V0 = 1u;
                {
                    var shift = c.V1;
                    var bit = c.V0;
                    c.V0 = bit << ((int)shift & 0x1f);
                }
                {
                    var lhs = 0u;
                    var rhs = c.V0;
                    c.V0 = ~(lhs | rhs);
                }
                c.V1 = sm.ReadU32(c.S1);

                {
                    var lhs = c.V0;
                    var rhs = c.A0;
                    c.V0 = lhs & rhs;
                }
                c.At = 0x801a0000u;
                sm.WriteU32(c.At - 0x2bdcu, c.V0);
                c.V1 = (uint)(c.V1 + 1);
                sm.WriteU32(c.S1, c.V1);
                goto L3;
            L24:
                ;
                // L24 sets the flag bit named by its operand, so operand 2 ORs in 0x4. L59 and L62
                // set bits 0 and 2 of this same word, and L63 and L64 wait on bits 3 and 1.
                c.V1 = sm.ReadU32(c.S1);
                c.A0 = 0x801a0000u;
                c.A0 = sm.ReadU32(c.A0 - 0x2bdcu);
                c.V0 = (uint)(c.V1 + 1);
                sm.WriteU32(c.S1, c.V0);
                c.V1 = sm.ReadU8(c.V1);
                c.V0 = 1u;
                {
                    var shift = c.V1;
                    var bit = c.V0;
                    c.V0 = bit << ((int)shift & 0x1f);
                }

                {
                    var lhs = c.V0;
                    var rhs = c.A0;
                    c.V0 = (uint)(lhs | rhs);
                }
                c.At = 0x801a0000u;
                sm.WriteU32(c.At - 0x2bdcu, c.V0);
                goto L3;
            L25:
                ;
                // L25 clears -0x2C4C, which ends the CutsceneRun_cen calls made before dispatch.
                c.At = 0x801a0000u;
                sm.WriteU16(c.At - 0x2c4cu, (ushort)0);
                goto L3;
            L26:
                ;
                // L26 with -0x2C8C set skips all five operands at once.
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2c8cu);
                if (c.V0 == 0)
                {
                    c.A1 = 1u;
                }
                else
                {
                    c.A1 = 1u;
                    c.V0 = sm.ReadU32(c.S1);
                    c.V0 = (uint)(c.V0 + 5);
                    sm.WriteU32(c.S1, c.V0);
                    goto L3;
                }

                // Four bytes form an address in the nibble way plus 0x100000 (A0), and the fifth
                // indexes the halfword table at 0x801805E8 (A3), with A1 = 1 and A2 = 0.
                c.V1 = sm.ReadU32(c.S1);
                c.A2 = 0u;
                c.V0 = (uint)(c.V1 + 1);
                sm.WriteU32(c.S1, c.V0);
                c.T1 = sm.ReadU8(c.V1);
                c.V0 = (uint)(c.V1 + 2);
                sm.WriteU32(c.S1, c.V0);
                c.T0 = sm.ReadU8(c.V1 + 0x1);
                c.V0 = (uint)(c.V1 + 3);
                sm.WriteU32(c.S1, c.V0);
                c.A3 = sm.ReadU8(c.V1 + 0x2);
                c.V0 = (uint)(c.V1 + 4);
                sm.WriteU32(c.S1, c.V0);
                c.A0 = sm.ReadU8(c.V1 + 0x3);
                c.V0 = (uint)(c.V1 + 5);
                sm.WriteU32(c.S1, c.V0);
                c.T2 = sm.ReadU8(c.V1 + 0x4);
                c.T1 = (uint)((int)c.T1 << 4);

                {
                    var lhs = c.T1;
                    var rhs = c.T0;
                    c.T1 = (uint)(lhs | rhs);
                }

                c.T1 = (uint)((int)c.T1 << 4);

                {
                    var lhs = c.T1;
                    var rhs = c.A3;
                    c.T1 = (uint)(lhs | rhs);
                }

                c.T1 = (uint)((int)c.T1 << 4);

                {
                    var lhs = c.T1;
                    var rhs = c.A0;
                    c.T1 = (uint)(lhs | rhs);
                }
                c.A0 = 0x100000u;
                {
                    var lhs = c.T1;
                    var rhs = c.A0;
                    c.A0 = (uint)(lhs + rhs);
                }
                c.V0 = (uint)((int)c.T2 << 1);
                c.At = 0x80180000u;
                {
                    var lhs = c.At;
                    var rhs = c.V0;
                    c.At = lhs + rhs;
                }
                c.A3 = sm.ReadU16(c.At + 0x5e8);
                c.V0 = 0x100u;
                // The values 0x100, 0x30 and 0x48 are stored at SP+0x10, SP+0x14 and SP+0x18 in
                // the outgoing area just before LoadTPage is called.
                sm.WriteU32(c.SP + 0x10, c.V0);
                c.V0 = 0x30u;
                sm.WriteU32(c.SP + 0x14, c.V0);
                c.V0 = 0x48u;
                sm.WriteU32(c.SP + 0x18, c.V0);
                c.RA = 0x8018f120u;
                SoTN_main.LoadTPage(c, m);
                goto L3;
            L27:
                ;
                // L27 packs two operand bytes as (first << 4) | second, so 0x06 and 0x0D give
                // 0x6D, and calls the routine at 0x80040000-0x3824 with that value.
                c.V1 = sm.ReadU32(c.S1);
                c.V0 = (uint)(c.V1 + 1);
                sm.WriteU32(c.S1, c.V0);
                c.A2 = sm.ReadU8(c.V1);
                c.V0 = (uint)(c.V1 + 2);
                sm.WriteU32(c.S1, c.V0);
                c.A0 = sm.ReadU8(c.V1 + 0x1);
                c.V0 = 0x80040000u;
                c.V0 = sm.ReadU32(c.V0 - 0x3824u);
                c.A1 = (uint)((int)c.A2 << 4);

                {
                    var lhs = c.A0;
                    var rhs = c.A1;
                    c.A0 = (uint)(lhs | rhs);
                }
                c.RA = 0x8018f15cu;
                Dispatcher.Call(c, m, c.V0);
                goto L3;
            L28:
                ;
                // L28 clears the flag word, -0x2C8C and -0x2BD8 together, the same three words L1
                // clears.
                c.At = 0x801a0000u;
                sm.WriteU32(c.At - 0x2bdcu, 0u);
                c.At = 0x801a0000u;
                sm.WriteU32(c.At - 0x2c8cu, 0u);
                c.At = 0x801a0000u;
                sm.WriteU32(c.At - 0x2bd8u, 0u);
                goto L3;
            L29:
                ;
                // L29 clears the flag bit named by its operand; operand 0 with flags 0x5 leaves
                // 0x4.
                c.V1 = sm.ReadU32(c.S1);
                c.V0 = (uint)(c.V1 + 1);
                sm.WriteU32(c.S1, c.V0);
                c.V1 = sm.ReadU8(c.V1);
                c.V0 = 1u;
                {
                    var shift = c.V1;
                    var bit = c.V0;
                    c.V0 = bit << ((int)shift & 0x1f);
                }
                c.V1 = 0x801a0000u;
                c.V1 = sm.ReadU32(c.V1 - 0x2bdcu);
                {
                    var lhs = 0u;
                    var rhs = c.V0;
                    c.V0 = ~(lhs | rhs);
                }

                {
                    var lhs = c.V0;
                    var rhs = c.V1;
                    c.V0 = lhs & rhs;
                }
                c.At = 0x801a0000u;
                sm.WriteU32(c.At - 0x2bdcu, c.V0);
                goto L3;
            L30:
                ;
                // L30 waits for the named bit like L23 but leaves it set once seen, and a clear
                // bit rewinds through L48.
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2c88u);
                c.V1 = sm.ReadU8(c.V0);
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2bdcu);

                {
                    var shift = c.V1;
                    var flags = c.V0;
                    c.V0 = flags >> ((int)shift & 0x1f);
                }
                c.V0 = (uint)(c.V0 & 1);
                if (c.V0 == 0)
                {
                    goto L48;
                }

                c.V0 = sm.ReadU32(c.S1);
                c.V0 = (uint)(c.V0 + 1);
                sm.WriteU32(c.S1, c.V0);
                goto L3;
            L31:
                ;
                // L31 handles a glyph byte; with -0x2C8C set, the byte is dropped and reading
                // continues.
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2c8cu);
                if (c.V0 != 0)
                {
                    goto L3;
                }

                // Each glyph reloads the delay byte at -0x2C72 from -0x2C71, so the value L6
                // stored paces every character, and the next read waits that many calls.
                c.V0 = sm.ReadU8(c.S1 + 0x17);
                sm.WriteU8(c.S1 + 0x16, (byte)c.V0);
                c.V0 = 0x20u;
                // Byte 0x20 draws nothing: it only moves the cursor at -0x2C7E by 2 and ends the
                // call.
                if (c.V1 != c.V0)
                {
                    c.A0 = (uint)(c.SP + 0x20);
                }
                else
                {
                    c.A0 = (uint)(c.SP + 0x20);
                    c.V1 = 0x801a0000u;
                    c.V1 = c.V1 - 0x2c7eu;
                    c.V0 = sm.ReadU16(c.V1);
                    c.V0 = (uint)(c.V0 + 0x2);
                    sm.WriteU16(c.V1, (ushort)c.V0);
                    goto L51;
                }

                // A0 points at four halfwords at SP+0x20: x = 0x380 + 2 × (low nibble), y = 0xF0 +
                // (high nibble bits >> 1), then 2 and 8. Byte 0x41, for example, gives x 0x382 and
                // y 0x110.
                c.V0 = c.A2 & 0xf;
                c.V0 = (uint)((int)c.V0 << 1);
                c.V0 = (uint)(c.V0 + 0x380);
                sm.WriteU16(c.SP + 0x20, (ushort)c.V0);
                c.V0 = c.A2 & 0xf0;
                c.V0 = c.V0 >> 1;
                // A1 is the cursor from -0x2C7E, and A2 = 0x180 + 12 × row, using the row at
                // -0x2C7A; row 2 gives 0x198.
                c.A1 = 0x801a0000u;
                c.A1 = (uint)(short)sm.ReadU16(c.A1 - 0x2c7eu);
                c.V1 = 0x801a0000u;
                c.V1 = (uint)(short)sm.ReadU16(c.V1 - 0x2c7au);
                c.V0 = (uint)(c.V0 + 0xf0);
                sm.WriteU16(c.SP + 0x22, (ushort)c.V0);
                c.V0 = 0x2u;
                sm.WriteU16(c.SP + 0x24, (ushort)c.V0);
                c.V0 = 0x8u;
                sm.WriteU16(c.SP + 0x26, (ushort)c.V0);
                // The code doubles the row, adds it once more, then multiplies by 4, which makes
                // 12 × row before the 16-bit sign extension.
                c.A2 = (uint)((int)c.V1 << 1);
                {
                    var lhs = c.A2;
                    var rhs = c.V1;
                    c.A2 = (uint)(lhs + rhs);
                }
                c.A2 = (uint)((int)c.A2 << 2);
                c.A2 = (uint)(c.A2 + 0x180);
                c.A2 = (uint)((int)c.A2 << 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x8018f2a4u;
                // DialogueGlyphs.Draw gets the first chance with sm, and MoveImage runs only when
                // it returns false.
                if (!DialogueGlyphs.Draw(c, sm))
                {
                    SoTN_main.MoveImage(c, m);
                }
                // The cursor moves 2 per glyph and the call ends, so at most one character is
                // drawn per call.
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU16(c.V0 - 0x2c7eu);
                c.V0 = (uint)(c.V0 + 2);
                c.At = 0x801a0000u;
                sm.WriteU16(c.At - 0x2c7eu, (ushort)c.V0);
                goto L51;
            L32:
                ;
                // L32 calls ScaleCutsceneAvatar_cen with 2 on each call. Once -0x2C78 is 6 or
                // more, the step drops by one, so the previous step runs on the next call.
                c.A0 = 2u;
                c.RA = 0x8018f2ccu;
                SoTN_cen.ScaleCutsceneAvatar_cen(c, m);
                c.V0 = 0x801a0000u;
                c.V0 = (uint)(short)sm.ReadU16(c.V0 - 0x2c78u);
                c.V0 = (int)c.V0 < 0x6 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    goto L51;
                }
                c.V0 = sm.ReadU16(c.S2 + 0x2c);
                c.V0 = (uint)(c.V0 - 1);
                sm.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
                goto L51;
            L33:
                ;
                // L33 spreads the head node once per call while -0x2C78 counts down. The
                // +0x8/+0x20 and +0xA/+0x16 pairs drop by 4 and 6, while +0x14/+0x2C and
                // +0x22/+0x2E rise by 4 and 6.
                c.S1 = 0x801a0000u;
                c.S1 = sm.ReadU32(c.S1 - 0x2c5cu);
                c.V0 = sm.ReadU16(c.S1 + 0x20);
                c.A0 = sm.ReadU16(c.S1 + 0x2c);
                c.V1 = sm.ReadU16(c.S1 + 0x16);
                c.A1 = sm.ReadU16(c.S1 + 0x2e);
                c.V0 = (uint)(c.V0 - 0x4);
                c.A0 = (uint)(c.A0 + 0x4);
                c.V1 = (uint)(c.V1 - 0x6);
                c.A1 = (uint)(c.A1 + 0x6);
                sm.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                sm.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                sm.WriteU16(c.S1 + 0x2c, (ushort)c.A0);
                sm.WriteU16(c.S1 + 0x14, (ushort)c.A0);
                sm.WriteU16(c.S1 + 0x16, (ushort)c.V1);
                sm.WriteU16(c.S1 + 0xa, (ushort)c.V1);
                sm.WriteU16(c.S1 + 0x2e, (ushort)c.A1);
                sm.WriteU16(c.S1 + 0x22, (ushort)c.A1);
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU16(c.V0 - 0x2c78u);
                c.V0 = (uint)(c.V0 - 1);
                c.At = 0x801a0000u;
                sm.WriteU16(c.At - 0x2c78u, (ushort)c.V0);
                // Only the low 16 bits of the counter are tested; from 0x18 this takes 24 calls
                // and widens the first span by 192.
                c.V0 = (uint)((int)c.V0 << 16);
                if (c.V0 != 0)
                {
                    c.V0 = 1u;
                    goto L51;
                }

                c.V0 = 1u;
                // At zero the step returns to 1, and every node on the list of handle -0x2C54 has
                // its +0x32 cleared.
                sm.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
                c.V1 = 0x801a0000u;
                c.V1 = sm.ReadU32(c.V1 - 0x2c54u);
                // Node address = handle × 0x34 + 0x80086FEC, built as ((h×3)×4 + h)×4; handle 2
                // gives 0x80087054.
                c.V0 = (uint)((int)c.V1 << 1);

                {
                    var lhs = c.V0;
                    var rhs = c.V1;
                    c.V0 = (uint)(lhs + rhs);
                }
                c.V0 = (uint)((int)c.V0 << 2);

                {
                    var lhs = c.V0;
                    var rhs = c.V1;
                    c.V0 = (uint)(lhs + rhs);
                }
                c.V0 = (uint)((int)c.V0 << 2);
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6fec;
                {
                    var lhs = c.V0;
                    var rhs = c.V1;
                    c.S1 = lhs + rhs;
                }
                // A zero node address ends the handler with no node touched.
                if (c.S1 == 0)
                {
                    goto L51;
                }

                sm.WriteU16(c.S1 + 0x32, (ushort)0);
                // The walk follows the +0x0 links until it reaches a zero link.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S1 = sm.ReadU32(c.S1);
                    if (c.S1 == 0)
                    {
                        goto L51;
                    }

                    sm.WriteU16(c.S1 + 0x32, (ushort)0);
                }
            L34:
                ;
                // L34 is the reverse of L33, shrinking the head node by the same 4 and 6 per call.
                c.S1 = 0x801a0000u;
                c.S1 = sm.ReadU32(c.S1 - 0x2c5cu);
                c.V0 = sm.ReadU16(c.S1 + 0x20);
                c.A0 = sm.ReadU16(c.S1 + 0x2c);
                c.V1 = sm.ReadU16(c.S1 + 0x16);
                c.A1 = sm.ReadU16(c.S1 + 0x2e);
                c.V0 = (uint)(c.V0 + 0x4);
                c.A0 = (uint)(c.A0 - 0x4);
                c.V1 = (uint)(c.V1 + 0x6);
                c.A1 = (uint)(c.A1 - 0x6);
                sm.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                sm.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                sm.WriteU16(c.S1 + 0x2c, (ushort)c.A0);
                sm.WriteU16(c.S1 + 0x14, (ushort)c.A0);
                sm.WriteU16(c.S1 + 0x16, (ushort)c.V1);
                sm.WriteU16(c.S1 + 0xa, (ushort)c.V1);
                sm.WriteU16(c.S1 + 0x2e, (ushort)c.A1);
                sm.WriteU16(c.S1 + 0x22, (ushort)c.A1);
                c.V1 = 0x801a0000u;
                // After shrinking, any +0x14 at or above -0x2C84 - 2 is pulled to -0x2C84 - 3 at
                // both +0x14 and +0x2C. With -0x2C84 = 0x40, a value of 0x3E becomes 0x3D.
                c.V1 = (uint)(short)sm.ReadU16(c.V1 - 0x2c84u);
                c.V0 = (uint)(short)sm.ReadU16(c.S1 + 0x14);
                c.A0 = c.V1;
                c.V1 = (uint)(c.V1 - 0x2);
                {
                    var lhs = c.V0;
                    var rhs = c.V1;
                    c.V0 = (int)lhs < (int)rhs ? 1u : 0u;
                }
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(c.A0 - 0x3);
                    sm.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
                    sm.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                }
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU16(c.V0 - 0x2c78u);
                c.V0 = (uint)(c.V0 - 1);
                c.At = 0x801a0000u;
                sm.WriteU16(c.At - 0x2c78u, (ushort)c.V0);
                // When the counter reaches zero, L43 sets the step back to 1.
                c.V0 = (uint)((int)c.V0 << 16);
                goto L43;
            L35:
                ;
                // L35 branches on the substep at entity+0x2E: 0 goes to L36, 1 to L39, 2 to L41,
                // and any other value just ends the call.
                c.V1 = sm.ReadU16(c.S2 + 0x2e);
                c.A2 = 0x1u;
                if (c.V1 == c.A2)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1u : 0u);
                    goto L39;
                }

                c.V0 = (uint)((int)c.V1 < 2 ? 1u : 0u);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = 0x2u;
                        goto L36;
                    }

                    c.A0 = 0x2u;
                    goto L51;
                }

                c.V0 = 0x2u;
                if (c.V1 != c.V0)
                {
                    goto L51;
                }

                goto L41;
            L36:
                ;
                // L36 sets -0x2BD8 to 1, which arms the reset block at the top of the method, and
                // asks the routine at 0x80040000-0x3848 for a handle with A0 = 2 and A1 = 0x48.
                c.V0 = 0x80040000u;
                c.V0 = sm.ReadU32(c.V0 - 0x3848u);
                c.At = 0x801a0000u;
                sm.WriteU32(c.At - 0x2bd8u, c.A2);
                c.A1 = 0x48u;
                c.RA = 0x8018f4a8u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xffffffffu;
                // A result of -1, after sign extension from 16 bits, destroys the entity through
                // L37.
                if (c.V1 != c.V0)
                {
                    c.V0 = c.V1 << 1;
                    goto L38;
                }
                c.V0 = c.V1 << 1;
            L37:
                ;
                // L37 destroys this entity and ends the call; L1 also arrives here.
                c.A0 = c.S2;
                c.RA = 0x8018f4c4u;
                SoTN_cen.DestroyEntity_cen(c, m);
                goto L51;
            L38:
                ;
                // The handle goes into slot -0x2C58, which L39 and the reset block later release.
                c.A2 = 0x801a0000u;
                c.A2 = c.A2 - 0x2c58u;
                sm.WriteU32(c.A2, c.V1);

                {
                    var lhs = c.V0;
                    var rhs = c.V1;
                    c.V0 = (uint)(lhs + rhs);
                }
                c.V0 = (uint)((int)c.V0 << 2);

                {
                    var lhs = c.V0;
                    var rhs = c.V1;
                    c.V0 = (uint)(lhs + rhs);
                }
                c.V0 = (uint)((int)c.V0 << 2);
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6fec;
                {
                    var lhs = c.V0;
                    var rhs = c.V1;
                    c.S1 = lhs + rhs;
                }
                if (c.S1 == 0)
                {
                    c.A0 = 0x0u;
                    goto L40;
                }

                c.A0 = 0x0u;
                c.A1 = 0x7fu;
                c.V1 = 0xf7u;
                // T1 = -0x2C58 - 0x28 = -0x2C80, the halfword L12 stores; each node's +0xA/+0x16
                // gets that value plus the node's index.
                c.T1 = (uint)(c.A2 - 0x28);
                c.T0 = 0x1feu;
                c.A3 = 0x80180000u;
                c.A3 = c.A3 + 0x5f4;
                c.A2 = 0xf70u;
                // Each node on the list is initialised: bytes +0x4/+0x10 get 0x7F, bytes
                // +0x5/+0x6/+0x11/+0x12 get zero, +0x8/+0x14 get 0xF7, +0x26 gets 0x1FE and +0x32
                // gets 0.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    sm.WriteU8(c.S1 + 0x10, (byte)c.A1);
                    sm.WriteU8(c.S1 + 0x4, (byte)c.A1);
                    sm.WriteU8(c.S1 + 0x11, (byte)0);
                    sm.WriteU8(c.S1 + 0x5, (byte)0);
                    sm.WriteU8(c.S1 + 0x12, (byte)0);
                    sm.WriteU8(c.S1 + 0x6, (byte)0);
                    sm.WriteU16(c.S1 + 0x14, (ushort)c.V1);
                    sm.WriteU16(c.S1 + 0x8, (ushort)c.V1);
                    c.V0 = sm.ReadU16(c.T1);
                    sm.WriteU16(c.S1 + 0x26, (ushort)c.T0);
                    sm.WriteU16(c.S1 + 0x32, (ushort)0);

                    {
                        var lhs = c.A0;
                        var rhs = c.V0;
                        c.V0 = (uint)(lhs + rhs);
                    }
                    sm.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                    sm.WriteU16(c.S1 + 0xa, (ushort)c.V0);
                    // (index << 16) >> 15 is index × 2 after 16-bit sign extension. It is the
                    // offset into the halfword table at 0x801805F4 that seeds +0x20, so index 3
                    // reads offset 6.
                    c.V0 = (uint)((int)c.A0 << 16);
                    c.V0 = (uint)((int)c.V0 >> 15);
                    {
                        var lhs = c.V0;
                        var rhs = c.A3;
                        c.V0 = (uint)(lhs + rhs);
                    }
                    c.V0 = sm.ReadU16(c.V0);
                    // +0x2C starts at 0xF70, sixteen times the 0xF7 put in +0x8, which matches L39
                    // deriving +0x8 as +0x2C / 16.
                    sm.WriteU16(c.S1 + 0x2c, (ushort)c.A2);
                    sm.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                    c.S1 = sm.ReadU32(c.S1);
                    if (c.S1 == 0)
                    {
                        break;
                    }

                    c.A0 = (uint)(c.A0 + 0x1);
                }
                c.A0 = (uint)(c.A0 + 0x1);
                goto L40;
            L39:
                ;
                // L39 moves every node of handle -0x2C58 on each call: +0x2C falls by +0x20, +0x20
                // grows by 2, and +0x8 becomes +0x2C / 16, never below 4.
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2c58u);
                c.V1 = (uint)((int)c.V0 << 1);
                {
                    var lhs = c.V1;
                    var rhs = c.V0;
                    c.V1 = (uint)(lhs + rhs);
                }
                c.V1 = (uint)((int)c.V1 << 2);

                {
                    var lhs = c.V1;
                    var rhs = c.V0;
                    c.V1 = (uint)(lhs + rhs);
                }
                c.V1 = (uint)((int)c.V1 << 2);
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 0x6fec;

                {
                    var lhs = c.V1;
                    var rhs = c.V0;
                    c.S1 = lhs + rhs;
                }
                if (c.S1 == 0)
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
                        // For example, +0x2C = 0x100 with +0x20 = 0x10 becomes 0xF0, +0x20 becomes
                        // 0x12 and +0x8 becomes 0xF.
                        c.V0 = sm.ReadU16(c.S1 + 0x2c);
                        c.V1 = sm.ReadU16(c.S1 + 0x20);
                        {
                            var lhs = c.V0;
                            var rhs = c.V1;
                            c.V0 = lhs - rhs;
                        }
                        sm.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
                        c.V0 = sm.ReadU16(c.S1 + 0x20);
                        c.V1 = (uint)(short)sm.ReadU16(c.S1 + 0x2c);
                        c.V0 = (uint)(c.V0 + 0x2);
                        // Adding 15 before the arithmetic shift makes negative values round toward
                        // zero like a signed divide: -20 gives -1, not -2.
                        if ((int)c.V1 >= 0)
                        {
                            sm.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                        }
                        else
                        {
                            sm.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                            c.V1 = (uint)(c.V1 + 0xf);
                        }
                        c.V0 = (uint)((int)c.V1 >> 4);
                        sm.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                        // A quotient under 5 is replaced by 4. Any node still at 5 or more sets
                        // A0, so the movement continues until every node is held at 4.
                        c.V0 = (int)c.V0 < 0x5 ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            sm.WriteU16(c.S1 + 0x8, (ushort)c.A1);
                        }
                        else
                        {
                            c.A0 = 0x1u;
                        }

                        c.S1 = sm.ReadU32(c.S1);
                    } while (c.S1 != 0);
                }
                // A nonzero low half of A0 keeps this substep for another call.
                c.V0 = (uint)(c.A0 << 0x10);
                if (c.V0 != 0)
                {
                    goto L51;
                }

                // Once all nodes have settled, the handle is released and slot -0x2C58 set to -1.
                // Then the second and third nodes of the -0x2C5C list get 0x11 and 0x51 in +0x32.
                c.S0 = 0x801a0000u;
                c.S0 = c.S0 - 0x2c58u;
                c.A0 = sm.ReadU32(c.S0);
                c.V0 = 0x80040000u;
                c.V0 = sm.ReadU32(c.V0 - 0x384cu);
                c.RA = 0x8018f640u;
                Dispatcher.Call(c, m, c.V0);
                c.S1 = 0x801a0000u;
                c.S1 = sm.ReadU32(c.S1 - 0x2c5cu);
                c.V0 = 0xffffffffu;
                sm.WriteU32(c.S0, c.V0);
                c.S1 = sm.ReadU32(c.S1);
                c.V0 = 0x11u;
                sm.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                c.S1 = sm.ReadU32(c.S1);
                c.V0 = 0x51u;
                sm.WriteU16(c.S1 + 0x32, (ushort)c.V0);
            L40:
                ;
                // L40 advances the substep and ends the call; L36 reaches it whether or not it
                // found a node.
                c.V0 = sm.ReadU16(c.S2 + 0x2e);
                c.V0 = (uint)(c.V0 + 1);
                sm.WriteU16(c.S2 + 0x2e, (ushort)c.V0);
                goto L51;
            L41:
                ;
                // L41 works on the second and third nodes of the -0x2C5C list and keeps A0 at 1
                // while any of their bytes still changes. The step goes back to 1 only after all
                // of them settle.
                c.S1 = 0x801a0000u;
                c.S1 = sm.ReadU32(c.S1 - 0x2c5cu);
                c.S1 = sm.ReadU32(c.S1);
                c.V0 = sm.ReadU8(c.S1 + 0x4);
                c.V0 = c.V0 < 0x10u ? 1u : 0u;
                // The second node's bytes at +0x4/+0x10/+0x1C/+0x28 drop by 0x10 per call, using
                // +0x28 as the source, and go to 0 once +0x4 is below 0x10. Starting from 0x30
                // they become 0x20, 0x10, 0x00.
                if (c.V0 == 0)
                {
                    c.A0 = 0x0u;
                }
                else
                {
                    c.A0 = 0x0u;
                    sm.WriteU8(c.S1 + 0x28, (byte)0);
                    sm.WriteU8(c.S1 + 0x1c, (byte)0);
                    sm.WriteU8(c.S1 + 0x10, (byte)0);
                    sm.WriteU8(c.S1 + 0x4, (byte)0);
                    goto L42;
                }

                c.V0 = sm.ReadU8(c.S1 + 0x28);
                c.A0 = 0x1u;
                c.V0 = (uint)(c.V0 - 0x10);
                sm.WriteU8(c.S1 + 0x28, (byte)c.V0);
                sm.WriteU8(c.S1 + 0x1c, (byte)c.V0);
                sm.WriteU8(c.S1 + 0x10, (byte)c.V0);
                sm.WriteU8(c.S1 + 0x4, (byte)c.V0);

            L42:
                ;
                // Bytes +0x6/+0x12 rise by 8, taken from +0x12, until +0x6 reaches 0x7F, and are
                // then held there. For example, 0x78 becomes 0x80 and the next call writes 0x7F.
                c.V0 = sm.ReadU8(c.S1 + 0x6);
                c.V0 = c.V0 < 0x7fu ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 0x7fu;
                }
                else
                {
                    c.V0 = 0x7fu;
                    c.V0 = sm.ReadU8(c.S1 + 0x12);
                    c.A0 = 0x1u;
                    c.V0 = (uint)(c.V0 + 0x8);
                }

                sm.WriteU8(c.S1 + 0x12, (byte)c.V0);
                sm.WriteU8(c.S1 + 0x6, (byte)c.V0);
                // The third node's +0x4/+0x5/+0x6 are set to +0x6 - 0xF while +0x4 is at least
                // 0x10, and to 0x10 once it is below that.
                c.S1 = sm.ReadU32(c.S1);
                c.V0 = sm.ReadU8(c.S1 + 0x4);
                c.V0 = c.V0 < 0x10u ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 0x10u;
                }
                else
                {
                    c.V0 = 0x10u;
                    c.V0 = sm.ReadU8(c.S1 + 0x6);
                    c.A0 = 0x1u;
                    c.V0 = (uint)(c.V0 - 0xf);
                }

                sm.WriteU8(c.S1 + 0x6, (byte)c.V0);
                sm.WriteU8(c.S1 + 0x5, (byte)c.V0);
                sm.WriteU8(c.S1 + 0x4, (byte)c.V0);
                c.V0 = (uint)(c.A0 << 0x10);

            L43:
                ;
                // L43 is shared by L34 and L41: a nonzero high half of V0 means more calls are
                // needed, while zero sets the step to 1.
                if (c.V0 != 0)
                {
                    c.V0 = 0x1u;
                    goto L51;
                }

                c.V0 = 0x1u;
                sm.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
                goto L51;
            L44:
                ;
                // L44 counts -0x2C78 down once per call. While the count is 0xC or more, byte +0xC
                // of the third node falls by 0x14 on even counts and 0x15 on odd ones: 0xF6
                // becomes 0xE1 at count 0x17, then 0xCD at 0x16.
                c.S1 = 0x801a0000u;
                c.S1 = sm.ReadU32(c.S1 - 0x2c5cu);
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU16(c.V0 - 0x2c78u);
                c.S1 = sm.ReadU32(c.S1);
                c.V0 = (uint)(c.V0 - 1);
                c.At = 0x801a0000u;
                sm.WriteU16(c.At - 0x2c78u, (ushort)c.V0);
                c.V0 = (uint)((int)c.V0 << 16);
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V1 < 0xc ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.S1 = sm.ReadU32(c.S1);
                    c.V1 = sm.ReadU8(c.S1 + 0xc);
                    c.V0 = (uint)(c.V1 + 0xec);
                    sm.WriteU8(c.S1 + 0xc, (byte)c.V0);
                    c.V0 = 0x801a0000u;
                    c.V0 = sm.ReadU16(c.V0 - 0x2c78u);
                    c.V0 = (uint)(c.V0 & 1);
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)(c.V1 - 0x15);
                        goto L51;
                    }

                    c.V0 = (uint)(c.V1 - 0x15);
                    sm.WriteU8(c.S1 + 0xc, (byte)c.V0);
                    goto L51;
                }

                // Below 0xC, the second node's +0x22/+0x2E fall by 6 per call. At zero the step
                // returns to 1 and the second node's +0x32 is set to 8 instead.
                if (c.V1 != 0)
                {
                    c.V0 = 0x1u;
                }
                else
                {
                    c.V0 = 0x1u;
                    sm.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
                    c.V0 = 0x8u;
                    sm.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                    goto L45;
                }

                c.V0 = sm.ReadU16(c.S1 + 0x2e);
                c.V0 = (uint)(c.V0 - 0x6);
                sm.WriteU16(c.S1 + 0x2e, (ushort)c.V0);
                sm.WriteU16(c.S1 + 0x22, (ushort)c.V0);
            L45:
                ;
                // Both paths also set the third node's +0x32 to 8.
                c.S1 = sm.ReadU32(c.S1);
                c.V0 = 0x8u;
                sm.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                goto L51;
            L46:
                ;
                // L46 counts the delay byte down by one and ends the call without reading the
                // script.
                c.V0 = sm.ReadU8(c.S4);
                c.V0 = (uint)(c.V0 - 1);
                sm.WriteU8(c.S4, (byte)c.V0);
                goto L51;
            L47:
                ;
                // L47 and L48 both move the read pointer at -0x2C88 back by one. The store happens
                // at L50, after which control leaves through L51.
                c.V1 = 0x801a0000u;
                c.V1 = c.V1 - 0x2c88u;
                c.V0 = sm.ReadU32(c.V1);
                c.V0 = (uint)(c.V0 - 1);
                goto L50;
            L48:
                ;
                c.V1 = 0x801a0000u;
                c.V1 = c.V1 - 0x2c88u;
                c.V0 = sm.ReadU32(c.V1);
                c.V0 = (uint)(c.V0 - 1);
                goto L50;
            L49:
                ;
                // L49 destroys the entity, then sets byte 0x80040000-0x413C to 1 so L1 in any
                // later run goes straight to L37. It also calls the routine at 0x80040000-0x37C0
                // with 0x18 and 1, clears 0x80040000-0x38FC and sets bit 0x800 of
                // 0x80040000-0x34FC.
                c.A0 = c.S2;
                c.RA = 0x8018f830u;
                SoTN_cen.DestroyEntity_cen(c, m);
                c.A0 = 0x18u;
                c.V1 = 0x80040000u;
                c.V1 = sm.ReadU32(c.V1 - 0x37c0u);
                c.V0 = 1u;
                c.At = 0x80040000u;
                sm.WriteU8(c.At - 0x413cu, (byte)c.V0);
                c.A1 = 1u;
                c.RA = 0x8018f850u;
                Dispatcher.Call(c, m, c.V1);
                c.V1 = 0x80040000u;
                c.V1 = c.V1 - 0x34fcu;
                c.V0 = sm.ReadU32(c.V1);
                c.At = 0x80040000u;
                sm.WriteU32(c.At - 0x38fcu, 0u);
                c.V0 = (uint)(c.V0 | 0x800);
            L50:
                ;
                // On each path into L50, V1 holds the target address and V0 the value to store.
                sm.WriteU32(c.V1, c.V0);
            }
        L51:
            ;
            // L51 restores RA and S0–S4 from the 0x48-byte frame and frees it; the handlers above
            // that end the call come here.
            c.RA = sm.ReadU32(c.SP + 0x44);
            c.S4 = sm.ReadU32(c.SP + 0x40);
            c.S3 = sm.ReadU32(c.SP + 0x3c);
            c.S2 = sm.ReadU32(c.SP + 0x38);
            c.S1 = sm.ReadU32(c.SP + 0x34);
            c.S0 = sm.ReadU32(c.SP + 0x30);
            c.SP = (uint)((int)c.SP + 0x48);
            return;
        L52:
            ;
            // L52 asks the routine at 0x80040000-0x3848 for a handle with A0 = 4 and A1 = 1, and a
            // result of -1 skips straight to L70.
            c.A0 = 0x4u;
            c.V0 = 0x80040000u;
            c.V0 = sm.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x1u;
            c.RA = 0x8018fa14u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.S1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffffu;
            if (c.S1 == c.V0)
            {
                goto L70;
            }

            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x434;
            c.RA = 0x8018fa38u;
            // InitializeEntity_cen receives the address 0x80180434, and the entity fields written
            // afterwards are addressed through S0.
            SoTN_cen.InitializeEntity_cen(c, m);
            c.V0 = 0xffff8002u;
            c.V1 = 0x9u;
            sm.WriteU16(c.S0 + 0x54, (ushort)c.V0);
            c.V0 = 0x80u;
            sm.WriteU16(c.S0 + 0x56, (ushort)c.V1);
            sm.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = sm.ReadU8(c.V0 - 0x413cu);
            // When byte 0x80040000-0x413C is set, S0+0x2C takes the 9 held in V1.
            if (c.V0 != 0)
            {
                sm.WriteU16(c.S0 + 0x2c, (ushort)c.V1);
            }
            c.A0 = 0u;
            c.RA = 0x8018fa70u;
            SoTN_cen.func_8018F8EC(c, m);
            // The node for the handle (handle × 0x34 + 0x80086FEC) gets corner bytes 0xA0/0xB0 and
            // 0xA1/0xA7, +0x1A 0xF, +0xE 2, +0x26 0x7F and +0x32 2; L70 then positions it.
            c.V0 = (uint)((int)c.S1 << 1);

            {
                var lhs = c.V0;
                var rhs = c.S1;
                c.V0 = (uint)(lhs + rhs);
            }
            c.V0 = (uint)((int)c.V0 << 2);

            {
                var lhs = c.V0;
                var rhs = c.S1;
                c.V0 = (uint)(lhs + rhs);
            }
            c.V0 = (uint)((int)c.V0 << 2);
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6fec;

            {
                var lhs = c.V0;
                var rhs = c.V1;
                c.A1 = (uint)(lhs + rhs);
            }
            c.V0 = sm.ReadU32(c.S0 + 0x34);
            // The handle is kept in S0+0x64, and bit 0x800000 is set in S0+0x34, the same bit L1
            // sets in its entity flags.
            c.V1 = 0x800000u;
            sm.WriteU32(c.S0 + 0x64, c.S1);
            {
                var lhs = c.V0;
                var rhs = c.V1;
                c.V0 = (uint)(lhs | rhs);
            }
            sm.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = 0xfu;
            c.V1 = 0x2u;
            sm.WriteU16(c.A1 + 0x1a, (ushort)c.V0);
            c.V0 = 0xa0u;
            sm.WriteU8(c.A1 + 0x24, (byte)c.V0);
            sm.WriteU8(c.A1 + 0xc, (byte)c.V0);
            c.V0 = 0xb0u;
            sm.WriteU8(c.A1 + 0x30, (byte)c.V0);
            sm.WriteU8(c.A1 + 0x18, (byte)c.V0);
            c.V0 = 0xa1u;
            sm.WriteU8(c.A1 + 0x19, (byte)c.V0);
            sm.WriteU8(c.A1 + 0xd, (byte)c.V0);
            c.V0 = 0xa7u;
            sm.WriteU8(c.A1 + 0x31, (byte)c.V0);
            sm.WriteU8(c.A1 + 0x25, (byte)c.V0);
            c.V0 = 0x7fu;
            sm.WriteU16(c.A1 + 0xe, (ushort)c.V1);
            sm.WriteU16(c.A1 + 0x26, (ushort)c.V0);
            sm.WriteU16(c.A1 + 0x32, (ushort)c.V1);
            goto L70;
        L53:
            ;
            // L53 acts only when GetDistanceToPlayerX_cen returns less than 0x20 and the signed
            // difference S0+0x6 minus S2+0x6 is under 0x50; otherwise it goes to L70.
            c.RA = 0x8018fafcu;
            SoTN_cen.GetDistanceToPlayerX_cen(c, m);
            c.V0 = (int)c.V0 < 0x20 ? 1u : 0u;
            if (c.V0 == 0) goto L70;
            c.V0 = (uint)(short)sm.ReadU16(c.S0 + 0x6);
            c.V1 = (uint)(short)sm.ReadU16(c.S2 + 0x6);
            {
                var lhs = c.V0;
                var rhs = c.V1;
                c.V0 = lhs - rhs;
            }
            c.V0 = (int)c.V0 < 0x50 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 0x1u;
                goto L70;
            }
            c.V0 = 0x1u;
            c.V1 = 0x80070000u;
            // It then clears 0x80040000-0x3748 and sets 0x80097400 to 1. It chooses the word at
            // 0x80072EF4 from bits of 0x80072F2C, checked in order: bit 0 gives 8, bit 1 gives 4
            // and bit 2 gives 2.
            c.V1 = sm.ReadU32(c.V1 + 0x2f2c);
            c.At = 0x80040000u;
            sm.WriteU32(c.At - 0x3748u, 0u);
            c.At = 0x80090000u;
            sm.WriteU32(c.At + 0x7400, c.V0);
            c.V0 = c.V1 & 1;
            if (c.V0 == 0)
            {
                c.V0 = 0x8u;
            }
            else
            {
                c.V0 = 0x8u;
                c.At = 0x80070000u;
                sm.WriteU32(c.At + 0x2ef4, c.V0);
                c.V0 = 0x1u;
                goto L54;
            }

            c.V0 = c.V1 & 2;
            if (c.V0 == 0)
            {
                c.V0 = 0x4u;
            }
            else
            {
                c.V0 = 0x4u;
                c.At = 0x80070000u;
                sm.WriteU32(c.At + 0x2ef4, c.V0);
                c.V0 = 0x1u;
                goto L54;
            }

            c.V0 = (uint)(c.V1 & 4);
            if (c.V0 == 0)
            {
                c.V0 = 0x2u;
            }
            else
            {
                c.V0 = 0x2u;
                c.At = 0x80070000u;
                sm.WriteU32(c.At + 0x2ef4, c.V0);
                c.V0 = 0x1u;
                goto L54;
            }

            // Without any of those bits, S1 taken as a signed 16-bit value decides. Above 0x180
            // gives 0x8000, below gives 0x2000, and exactly 0x180 gives 0; for example, 0x100
            // gives 0x2000.
            c.V0 = c.S1 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < 0x181 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = (int)c.V1 < 0x180 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 0x180 ? 1u : 0u;
                c.V0 = 0x8000u;
                c.At = 0x80070000u;
                sm.WriteU32(c.At + 0x2ef4, c.V0);
                c.V0 = 0x1u;
                goto L54;
            }

            if (c.V0 == 0)
            {
                c.V0 = 0x2000u;
            }
            else
            {
                c.V0 = 0x2000u;
                c.At = 0x80070000u;
                sm.WriteU32(c.At + 0x2ef4, c.V0);
                c.V0 = 0x1u;
                goto L54;
            }

            c.At = 0x80070000u;
            sm.WriteU32(c.At + 0x2ef4, 0u);
            c.V0 = 0x1u;
        L54:
            ;
            // L54 clears byte 0x80073510, stores V0 (1 on every path here) at 0x80072EFC, then
            // advances S0+0x2C through L69.
            c.At = 0x80070000u;
            sm.WriteU8(c.At + 0x3510, (byte)0);
            c.At = 0x80070000u;
            sm.WriteU32(c.At + 0x2efc, c.V0);
            goto L69;
        L55:
            ;
            // L55 clears 0x80072EF4 first. With any of bits 0–2 of 0x80072F2C set, it writes 8, 4
            // or 2 there as L53 does, but only when bit 0 of 0x80040000-0x3668 is set, and it ends
            // at L60.
            c.V1 = 0x80070000u;
            c.V1 = sm.ReadU32(c.V1 + 0x2f2c);
            c.A0 = 0x80070000u;
            c.A0 = c.A0 + 0x2ef4;
            c.V0 = c.V1 & 7;
            if (c.V0 == 0)
            {
                sm.WriteU32(c.A0, 0u);
            }
            else
            {
                sm.WriteU32(c.A0, 0u);
                c.V0 = 0x80040000u;
                c.V0 = sm.ReadU32(c.V0 - 0x3668u);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 & 1;
                    goto L60;
                }

                c.V0 = c.V1 & 1;
                if (c.V0 == 0)
                {
                    c.V0 = 0x8u;
                }
                else
                {
                    c.V0 = 0x8u;
                    sm.WriteU32(c.A0, c.V0);
                    goto L60;
                }

                c.V0 = c.V1 & 2;
                if (c.V0 == 0)
                {
                    c.V0 = 0x4u;
                }
                else
                {
                    c.V0 = 0x4u;
                    sm.WriteU32(c.A0, c.V0);
                    goto L60;
                }

                c.V0 = c.V1 & 4;
                if (c.V0 == 0)
                {
                    c.V0 = 0x2u;
                    goto L60;
                }

                c.V0 = 0x2u;
                sm.WriteU32(c.A0, c.V0);
                goto L60;
            }
            // When none of those bits is set, the S1 test runs only if the low half of A1 is
            // nonzero or bit 0 of 0x80072F20 is set.
            c.V0 = (uint)(c.A1 & 0xffff);
            if (c.V0 != 0)
            {
                c.V0 = (uint)(c.S1 << 0x10);
            }
            else
            {
                c.V0 = (uint)(c.S1 << 0x10);
                c.V0 = 0x80070000u;
                c.V0 = sm.ReadU32(c.V0 + 0x2f20);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(c.S1 << 0x10);
                    goto L60;
                }

                c.V0 = (uint)(c.S1 << 0x10);
            }

            // These are the same S1 thresholds as in L53. Above and below 0x180 the word is
            // written before S0+0x2C advances, while exactly 0x180 leaves it at 0 and still
            // advances.
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < 0x181 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = (int)c.V1 < 0x180 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 0x180 ? 1u : 0u;
                c.V0 = 0x8000u;
                goto L56;
            }

            if (c.V0 == 0)
            {
                c.V0 = 0x2000u;
                goto L57;
            }

            c.V0 = 0x2000u;

        L56:
            ;
            sm.WriteU32(c.A0, c.V0);

        L57:
            ;
            c.V0 = sm.ReadU16(c.S0 + 0x2c);
            c.V0 = (uint)(c.V0 + 1);
            sm.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
            goto L60;
        L58:
            ;
            // L58 clears 0x80072EF4 when it holds 0x8000 while signed S1 is at most 0x180, or when
            // it holds 0x2000 while signed S1 is at least 0x180.
            c.A0 = 0x80070000u;
            c.A0 = c.A0 + 0x2ef4;
            c.V1 = sm.ReadU32(c.A0);
            c.V0 = 0x8000u;
            if (c.V1 != c.V0)
            {
                c.V0 = 0x2000u;
            }
            else
            {
                c.V0 = 0x2000u;
                c.V0 = (uint)(c.S1 << 0x10);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 0x181 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    goto L59;
                }

                sm.WriteU32(c.A0, 0u);
                goto L59;
            }

            if (c.V1 != c.V0)
            {
                c.V0 = (uint)(c.S1 << 0x10);
            }
            else
            {
                c.V0 = (uint)(c.S1 << 0x10);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 0x180 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    sm.WriteU32(c.A0, 0u);
                }
            }

        L59:
            ;
            // At L59, a nonzero word ends at L61 with 1 stored at 0x80072EFC. A zero word is set
            // to 0x8000; then S2+0x2 = 0x180 - S3+0xA, S0+0x2C advances, the -0x3824 routine gets
            // 0x60D, flag bit 0 is set, S3+0x48 = signed S3+0xE + 0x100, and func_8018F8EC runs
            // with A0 = 0.
            c.V1 = 0x80070000u;
            c.V1 = c.V1 + 0x2ef4;
            c.V0 = sm.ReadU32(c.V1);
            if (c.V0 != 0)
            {
                c.V0 = 0x1u;
                goto L61;
            }
            c.V0 = 0x1u;
            c.V0 = 0x8000u;
            sm.WriteU32(c.V1, c.V0);
            c.V1 = sm.ReadU16(c.S3 + 0xa);
            c.V0 = 0x180u;

            {
                var lhs = c.V0;
                var rhs = c.V1;
                c.V0 = (uint)(lhs - rhs);
            }
            sm.WriteU16(c.S2 + 0x2, (ushort)c.V0);
            c.V0 = sm.ReadU16(c.S0 + 0x2c);
            c.V0 = (uint)(c.V0 + 1);
            sm.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = sm.ReadU32(c.V0 - 0x3824u);
            c.A0 = 0x60du;
            c.RA = 0x8018fd60u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x0u;
            c.V0 = 0x801a0000u;
            c.V0 = sm.ReadU32(c.V0 - 0x2bdcu);
            c.V1 = (uint)(short)sm.ReadU16(c.S3 + 0xe);
            c.V0 = (uint)(c.V0 | 0x1);
            c.V1 = (uint)(c.V1 + 0x100);
            c.At = 0x801a0000u;
            sm.WriteU32(c.At - 0x2bdcu, c.V0);
            sm.WriteU32(c.S3 + 0x48, c.V1);
            c.RA = 0x8018fd88u;
            SoTN_cen.func_8018F8EC(c, m);
        L60:
            ;
            // L60 stores 1 at 0x80072EFC, while L61 stores whatever V0 holds, and both then go to
            // L70.
            c.V0 = 0x1u;
        L61:
            ;
            c.At = 0x80070000u;
            sm.WriteU32(c.At + 0x2efc, c.V0);
            goto L70;
        L62:
            ;
            // L62 clears 0x80072EF4, stores 1 at 0x80072EFC and sets S2+0x2 as L59 does. While
            // signed A0 is 0x1F1 or more, it lowers S0+0x6, S2+0x6 and the halfword at 0x8009748E
            // by 1 on each call.
            c.S1 = 0x80070000u;
            c.S1 = c.S1 + 0x2ef4;
            c.V0 = 0x1u;
            sm.WriteU32(c.S1, 0u);
            c.At = 0x80070000u;
            sm.WriteU32(c.At + 0x2efc, c.V0);
            c.V1 = sm.ReadU16(c.S3 + 0xa);
            c.V0 = 0x180u;

            {
                var lhs = c.V0;
                var rhs = c.V1;
                c.V0 = (uint)(lhs - rhs);
            }
            sm.WriteU16(c.S2 + 0x2, (ushort)c.V0);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x1f1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = sm.ReadU16(c.S0 + 0x6);
                c.A0 = 0x80090000u;
                c.A0 = c.A0 + 0x748e;
                c.V0 = (uint)(c.V0 - 0x1);
                sm.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                c.V0 = sm.ReadU16(c.S2 + 0x6);
                c.V1 = sm.ReadU16(c.A0);
                c.V0 = (uint)(c.V0 - 0x1);
                c.V1 = (uint)(c.V1 - 0x1);
                sm.WriteU16(c.S2 + 0x6, (ushort)c.V0);
                sm.WriteU16(c.A0, (ushort)c.V1);
            }
            else
            {
                // Below 0x1F1, it calls the -0x3824 routine with 0x64F, puts 0x8000 back in
                // 0x80072EF4 when S2+0x14 is zero, sets flag bit 2 and advances S0+0x2C.
                // CEN_CutsceneCameraPan(0x200) follows in both cases.
                c.V0 = 0x80040000u;
                c.V0 = sm.ReadU32(c.V0 - 0x3824u);
                c.A0 = 0x64fu;
                c.RA = 0x8018fe1cu;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = sm.ReadU16(c.S2 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = 0x8000u;
                }
                else
                {
                    c.V0 = 0x8000u;
                    sm.WriteU32(c.S1, c.V0);
                }
                c.V1 = sm.ReadU16(c.S0 + 0x2c);
                c.V0 = 0x801a0000u;
                c.V0 = sm.ReadU32(c.V0 - 0x2bdcu);
                c.V1 = (uint)(c.V1 + 1);
                c.V0 = (uint)(c.V0 | 0x4);
                c.At = 0x801a0000u;
                sm.WriteU32(c.At - 0x2bdcu, c.V0);
                sm.WriteU16(c.S0 + 0x2c, (ushort)c.V1);
            }
            c.A0 = 0x200u;
            c.RA = 0x8018fe58u;
            SoTN_cen.CEN_CutsceneCameraPan(c, m);
            goto L70;
        L63:
            ;
            // On every call L63 pans with 0x200, clears 0x80072EF4 and stores 1 at 0x80072EFC.
            // Once flag bit 3 is set, for example by L24 with operand 3, it calls 0x801934C4 with
            // A0 = 0xA and A1 = 0x8007C9A8. It then writes 0xCB at 0x8007C9D8, 5 at 0x8007C9D4 and
            // a zero word at 0x8007C9DC, and advances S0+0x2C.
            c.A0 = 0x200u;
            c.RA = 0x8018fe68u;
            SoTN_cen.CEN_CutsceneCameraPan(c, m);
            c.V0 = 0x801a0000u;
            c.V0 = sm.ReadU32(c.V0 - 0x2bdcu);
            c.V1 = 0x1u;
            c.At = 0x80070000u;
            sm.WriteU32(c.At + 0x2ef4, 0u);
            c.At = 0x80070000u;
            sm.WriteU32(c.At + 0x2efc, c.V1);
            c.V0 = c.V0 & 8;
            if (c.V0 == 0)
            {
                goto L70;
            }

            c.A1 = 0x80080000u;
            c.A1 = c.A1 - 0x3658u;
            c.A0 = 0xau;
            c.RA = 0x8018fea0u;
            Dispatcher.Call(c, m, 0x801934c4u);
            c.V0 = 0xcbu;
            c.At = 0x80080000u;
            sm.WriteU16(c.At - 0x3628u, (ushort)c.V0);
            c.V0 = 0x5u;
            c.At = 0x80080000u;
            sm.WriteU16(c.At - 0x362cu, (ushort)c.V0);
            c.At = 0x80080000u;
            sm.WriteU32(c.At - 0x3624u, 0u);
            goto L69;
        L64:
            ;
            // L64 waits for flag bit 1; once it is set, L64 advances S0+0x2C and calls the -0x3824
            // routine with 0x60D. Either way, L67 clears 0x80072EF4 and stores 1 at 0x80072EFC.
            c.V0 = 0x801a0000u;
            c.V0 = sm.ReadU32(c.V0 - 0x2bdcu);
            c.V0 = (uint)(c.V0 & 2);
            if (c.V0 == 0)
            {
                c.V0 = 0x1u;
                goto L67;
            }

            c.V0 = 0x1u;
            c.V0 = sm.ReadU16(c.S0 + 0x2c);
            c.V0 = (uint)(c.V0 + 1);
            sm.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = sm.ReadU32(c.V0 - 0x3824u);
            c.A0 = 0x60du;
            c.RA = 0x8018ff04u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x1u;
            goto L67;
        L65:
            ;
            // L65 raises S0+0x6, S2+0x6 and the halfword at 0x8009748A by 1 per call while signed
            // A0 is below 0x250, and it pans with 0x300 in both cases.
            c.V0 = (uint)(c.A0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 0x250 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                c.V0 = sm.ReadU16(c.S0 + 0x6);
                c.A0 = 0x80090000u;
                c.A0 = c.A0 + 0x748a;
                c.V0 = (uint)(c.V0 + 0x1);
                sm.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                c.V0 = sm.ReadU16(c.S2 + 0x6);
                c.V1 = sm.ReadU16(c.A0);
                c.V0 = (uint)(c.V0 + 1);
                c.V1 = (uint)(c.V1 + 1);
                sm.WriteU16(c.S2 + 0x6, (ushort)c.V0);
                sm.WriteU16(c.A0, (ushort)c.V1);
                goto L66;
            }

            // At 0x250 or more it reverses L53's changes: 0x80040000-0x3748 goes back to 1,
            // 0x80097400 is cleared if set and byte 0x80073510 becomes 1. It then advances S0+0x2C
            // and calls the -0x3824 routine with 0x64F.
            c.A0 = 0x80090000u;
            c.A0 = c.A0 + 0x7400;
            c.V1 = sm.ReadU32(c.A0);
            c.At = 0x80040000u;
            sm.WriteU32(c.At - 0x3748u, c.V0);
            if (c.V1 == 0)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                sm.WriteU32(c.A0, 0u);
            }

            c.At = 0x80070000u;
            sm.WriteU8(c.At + 0x3510, (byte)c.V0);
            c.V0 = sm.ReadU16(c.S0 + 0x2c);
            c.V0 = (uint)(c.V0 + 1);
            sm.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = sm.ReadU32(c.V0 - 0x3824u);
            c.A0 = 0x64fu;
            c.RA = 0x8018ff9cu;
            Dispatcher.Call(c, m, c.V0);
        L66:
            ;
            c.A0 = 0x300u;
            c.RA = 0x8018ffa4u;
            SoTN_cen.CEN_CutsceneCameraPan(c, m);
            c.V0 = 0x1u;
        L67:
            ;
            c.At = 0x80070000u;
            sm.WriteU32(c.At + 0x2ef4, 0u);
            c.At = 0x80070000u;
            sm.WriteU32(c.At + 0x2efc, c.V0);
            goto L70;
        L68:
            ;
            // L68 pans with 0x300 on each call and advances S0+0x2C only once S3+0x48 equals
            // exactly 0x300.
            c.A0 = 0x300u;
            c.RA = 0x8018ffc8u;
            SoTN_cen.CEN_CutsceneCameraPan(c, m);
            c.V1 = sm.ReadU32(c.S3 + 0x48);
            c.V0 = 0x300u;
            if (c.V1 != c.V0)
            {
                goto L70;
            }
        L69:
            ;
            c.V0 = sm.ReadU16(c.S0 + 0x2c);
            c.V0 = (uint)(c.V0 + 1);
            sm.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
        L70:
            ;
            // L70 places the node of handle S0+0x64 around the S0 entity: +0x8/+0x20 at S0+0x2 - 8
            // and +0x14/+0x2C at S0+0x2 + 8, so 0x80 gives 0x78 and 0x88.
            c.V1 = sm.ReadU32(c.S0 + 0x64);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 + 0x6fec;
            c.V0 = (uint)((int)c.V1 << 1);
            {
                var lhs = c.V0;
                var rhs = c.V1;
                c.V0 = (uint)(lhs + rhs);
            }
            c.V0 = (uint)((int)c.V0 << 2);

            {
                var lhs = c.V0;
                var rhs = c.V1;
                c.V0 = (uint)(lhs + rhs);
            }
            c.V0 = (uint)((int)c.V0 << 2);
            {
                var lhs = c.V0;
                var rhs = c.A0;
                c.A1 = lhs + rhs;
            }
            // S0+0x6 is raised by 8 and stored back before use, so +0xA/+0x16 get the raised value
            // plus 0xF.
            c.V1 = sm.ReadU16(c.S0 + 0x2);
            c.V0 = sm.ReadU16(c.S0 + 0x6);
            c.A0 = c.V1 - 0x8u;
            c.V1 = c.V1 + 0x8u;
            c.V0 = c.V0 + 0x8u;
            sm.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            sm.WriteU16(c.A1 + 0x20, (ushort)c.A0);
            sm.WriteU16(c.A1 + 0x8, (ushort)c.A0);
            sm.WriteU16(c.A1 + 0x2c, (ushort)c.V1);
            sm.WriteU16(c.A1 + 0x14, (ushort)c.V1);
            c.V0 = sm.ReadU16(c.S0 + 0x6);
            c.V0 = (uint)(c.V0 + 0xf);
            sm.WriteU16(c.A1 + 0x16, (ushort)c.V0);
            sm.WriteU16(c.A1 + 0xa, (ushort)c.V0);
            // +0x22/+0x2E get 0x268 minus S3+0xE.
            c.V1 = sm.ReadU16(c.S3 + 0xe);
            c.V0 = 0x268u;

            {
                var lhs = c.V0;
                var rhs = c.V1;
                c.V0 = (uint)(lhs - rhs);
            }
            sm.WriteU16(c.A1 + 0x2e, (ushort)c.V0);
            sm.WriteU16(c.A1 + 0x22, (ushort)c.V0);
            // This exit restores RA and S0–S3 from SP+0x10..0x20 and releases 0x28 bytes of stack.
            c.RA = sm.ReadU32(c.SP + 0x20);
            c.S3 = sm.ReadU32(c.SP + 0x1c);
            c.S2 = sm.ReadU32(c.SP + 0x18);
            c.S1 = sm.ReadU32(c.SP + 0x14);
            c.S0 = sm.ReadU32(c.SP + 0x10);
            c.SP = (uint)((int)c.SP + 0x28);
        }
    }
}
