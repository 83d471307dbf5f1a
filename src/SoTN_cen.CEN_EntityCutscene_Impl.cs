using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_cen
    {
        /// <summary>
        /// Cutscene entity of the CEN stage: interprets the cutscene script,
        /// animates the dialog box and actor portrait, and drives scripted input and camera.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CEN_EntityCutscene_Impl(CpuContext c, IMemory m)
        {
            // Offsets written as -N in these comments are relative to 0x801A0000 unless another
            // base is named. S2 holds the entity for the whole call. Its halfword at +44 is the
            // state, +46 is a sub-step inside a state, +52 is a flag word, and +100 is an index
            // passed to the release call.
            PSMemory mm = (PSMemory)m;

            // Reserves a 72-byte frame and saves RA and S0-S4. The exit label restores the same
            // slots and pops the same 72 bytes, so any new path out of the state code must leave
            // through that label.
            c.SP = c.SP - 72;
            mm.WriteU32(c.SP + 56, c.S2);
            c.S2 = c.A0;
            mm.WriteU32(c.SP + 68, c.RA);
            mm.WriteU32(c.SP + 64, c.S4);
            mm.WriteU32(c.SP + 60, c.S3);
            mm.WriteU32(c.SP + 52, c.S1);
            mm.WriteU32(c.SP + 48, c.S0);

            // The skip check and the per-frame run call wait until init has loaded a script and
            // moved past state 0.
            c.V0 = mm.ReadU16(c.S2 + 44);
            if (c.V0 != 0)
            {
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11224);
                // -11224 is cleared at init and by the reset opcode. It is set to 1 only when the
                // portrait box opens, so a skip can start only after that.
                if (c.V0 != 0)
                {
                    c.V0 = 0x801A0000u;
                    c.V0 = mm.ReadU32(c.V0 - 11404);
                    // A nonzero -11404 means a skip is already in progress, so the request is not
                    // taken twice.
                    if (c.V0 == 0)
                    {
                        // The skip request is considered only if bit 0x800 of the word at
                        // 0x80040000-13564 is set or the word at 0x80040000-16928 is nonzero. With
                        // neither, control jumps past it.
                        c.V0 = 0x80040000u;
                        c.V0 = mm.ReadU32(c.V0 - 13564);
                        c.V0 = c.V0 & 0x800u;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x80040000u;
                            c.V0 = mm.ReadU32(c.V0 - 16928);
                            if (c.V0 == 0)
                            {
                                goto skipCheckDone;
                            }
                        }
                        c.V0 = 0x80090000u;
                        c.V0 = mm.ReadU16(c.V0 + 29844);
                        c.V0 = c.V0 & 0x800u;
                        // The halfword at 0x80090000+29844 must have bit 0x800 set for the skip to
                        // start. Otherwise nothing changes this frame.
                        if (c.V0 == 0)
                        {
                            c.V0 = 1u;
                        }
                        else
                        {
                            // The state is set to 1 below and is dispatched later in this same
                            // call. The skip flag is written first, so the interpreter runs in
                            // skip mode straight away.
                            c.V0 = 1u;
                            c.S0 = 0x80040000u;
                            c.S0 = c.S0 - 14412;
                            // Releases the index at entity +100 through the function pointer at
                            // 0x80040000-14412. The two slots below use the same pointer.
                            c.A0 = mm.ReadU32(c.S2 + 100);
                            c.V1 = mm.ReadU32(c.S0);
                            c.At = 0x801A0000u;
                            mm.WriteU32(c.At - 11404, c.V0);
                            c.S1 = 0xFFFFFFFFu;
                            c.RA = 0x8018E884;
                            Dispatcher.Call(c, m, c.V1);
                            c.V0 = mm.ReadU32(c.S2 + 52);
                            c.V1 = 0x800000u;
                            c.V0 = c.V0 ^ c.V1;
                            // XOR toggles bit 0x800000 of the flag word. Init set it with an OR,
                            // so after a skip it is clear.
                            mm.WriteU32(c.S2 + 52, c.V0);
                            c.A0 = 0x801A0000u;
                            c.A0 = mm.ReadU32(c.A0 - 11348);
                            // -11348 and -11352 hold -1 when empty, and only a real index is
                            // passed to the release call. The portrait code writes -1 back into
                            // each slot after freeing it.
                            if (c.A0 != c.S1)
                            {
                                c.V0 = mm.ReadU32(c.S0);
                                c.RA = 0x8018E8B8;
                                Dispatcher.Call(c, m, c.V0);
                            }
                            c.A0 = 0x801A0000u;
                            c.A0 = mm.ReadU32(c.A0 - 11352);
                            if (c.A0 != c.S1)
                            {
                                c.V0 = mm.ReadU32(c.S0);
                                c.RA = 0x8018E8DC;
                                Dispatcher.Call(c, m, c.V0);
                            }
                            c.V0 = 0x80040000u;
                            c.V0 = mm.ReadU32(c.V0 - 14372);
                            c.A0 = 10;
                            c.RA = 0x8018E8F0;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = 1u;
                            // Forces state 1 with sub-step 0, so the interpreter takes over from
                            // whatever animation state was running.
                            mm.WriteU16(c.S2 + 44, (ushort)c.V0);
                            mm.WriteU16(c.S2 + 46, 0);
                        }
                    }
                }
                skipCheckDone:
                c.V0 = mm.ReadU16(c.S2 + 44);
                // The state is read again because the skip branch may have just changed it.
                if (c.V0 != 0)
                {
                    c.V0 = 0x801A0000u;
                    // CutsceneRun_cen runs every frame while the halfword at -11340 is nonzero.
                    // One script opcode clears it to stop these calls.
                    c.V0 = mm.ReadU16(c.V0 - 11340);
                    if (c.V0 != 0)
                    {
                        c.RA = 0x8018E928;
                        CutsceneRun_cen(c, m);
                    }
                }
            }

            // ---- State dispatch ----
            c.V1 = mm.ReadU16(c.S2 + 44);
            // Only states 0-7 have table entries. A larger state goes straight to the exit and
            // does nothing each frame.
            c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x80190000u;
                c.At = c.At + c.V0;
                // The state table is eight words at 0x80190000-11220. It ends exactly where the
                // opcode table at -11188 begins (11220 - 8*4 = 11188).
                c.V0 = mm.ReadU32(c.At - 11220);
                uint target = c.V0;
                switch (target)
                {
                    case 0x8018E954u: goto loc_8018E954;
                    case 0x8018E9D4u: goto loc_8018E9D4;
                    case 0x8018E9E8u: goto loc_8018E9E8;
                    case 0x8018EA4Cu: goto loc_8018EA4C;
                    case 0x8018EA58u: goto loc_8018EA58;
                    case 0x8018EB04u: goto loc_8018EB04;
                    case 0x8018EB30u: goto loc_8018EB30;
                    case 0x8018EB60u: goto loc_8018EB60;
                    case 0x8018EBA0u: goto loc_8018EBA0;
                    case 0x8018ECD8u: goto loc_8018ECD8;
                    case 0x8018ED50u: goto loc_8018ED50;
                    case 0x8018EDE4u: goto loc_8018EDE4;
                    case 0x8018EE0Cu: goto loc_8018EE0C;
                    case 0x8018EE34u: goto loc_8018EE34;
                    case 0x8018EE6Cu: goto loc_8018EE6C;
                    case 0x8018EEB4u: goto loc_8018EEB4;
                    case 0x8018EF10u: goto loc_8018EF10;
                    case 0x8018EF74u: goto loc_8018EF74;
                    case 0x8018EFD4u: goto loc_8018EFD4;
                    case 0x8018F024u: goto loc_8018F024;
                    case 0x8018F058u: goto loc_8018F058;
                    case 0x8018F068u: goto loc_8018F068;
                    case 0x8018F128u: goto loc_8018F128;
                    case 0x8018F164u: goto loc_8018F164;
                    case 0x8018F184u: goto loc_8018F184;
                    case 0x8018F1C0u: goto loc_8018F1C0;
                    case 0x8018F2C4u: goto loc_8018F2C4;
                    case 0x8018F2F8u: goto loc_8018F2F8;
                    case 0x8018F3BCu: goto loc_8018F3BC;
                    case 0x8018F454u: goto loc_8018F454;
                    case 0x8018F744u: goto loc_8018F744;
                    case 0x8018F828u: goto loc_8018F828;
                    case 0x8018F86Cu: goto loc_8018F86C;
                    case 0x8018F9FCu: goto loc_8018F9FC;
                    case 0x8018FAF4u: goto loc_8018FAF4;
                    case 0x8018FBF4u: goto loc_8018FBF4;
                    case 0x8018FCBCu: goto loc_8018FCBC;
                    case 0x8018FD9Cu: goto loc_8018FD9C;
                    case 0x8018FE60u: goto loc_8018FE60;
                    case 0x8018FEC8u: goto loc_8018FEC8;
                    case 0x8018FF0Cu: goto loc_8018FF0C;
                    case 0x8018FFC0u: goto loc_8018FFC0;
                    case 0x8018FFE8u: goto loc_8018FFE8;
                }
                Dispatcher.Call(c, m, c.V0);
                return;

                // ---- State 0: init ----
                loc_8018E954:
                c.V0 = 0x80040000u;
                // A nonzero byte at 0x80040000-16700 means the scene has already played; the end
                // step writes 1 there. A new entity then removes itself instead of replaying.
                c.V0 = mm.ReadU8(c.V0 - 16700);
                if (c.V0 != 0)
                {
                    goto destroySelf;
                }
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 5104;
                c.RA = 0x8018E978;
                // A zero result from SetCutsceneScript_cen leaves the state at 0, so loading is
                // retried on the next frame.
                SetCutsceneScript_cen(c, m);
                c.V0 = c.V0 & 255;
                if (c.V0 == 0)
                {
                    c.A0 = 0x800000u;
                    goto loc_8018F86C;
                }
                c.A0 = 0x800000u;
                c.V1 = mm.ReadU32(c.S2 + 52);
                c.V0 = 1u;
                c.At = 0x80040000u;
                // The word at 0x80040000-14588 stays 1 for the length of the scene. The end step
                // sets it back to 0.
                mm.WriteU32(c.At - 14588, c.V0);
                c.V0 = mm.ReadU16(c.S2 + 44);
                c.A0 = c.A0 | 0x2000u;
                c.At = 0x801A0000u;
                // Clears the script flag word (-11228), the box-open marker (-11224) and the skip
                // flag (-11404), so nothing from an earlier scene carries over.
                mm.WriteU32(c.At - 11228, 0);
                c.At = 0x801A0000u;
                mm.WriteU32(c.At - 11224, 0);
                c.At = 0x801A0000u;
                mm.WriteU32(c.At - 11404, 0);
                c.V1 = c.V1 | c.A0;
                mm.WriteU32(c.S2 + 52, c.V1);
                c.V1 = 0x801A0000u;
                c.V1 = mm.ReadU32(c.V1 - 11344);
                c.V0 = c.V0 + 1;
                mm.WriteU16(c.S2 + 44, (ushort)c.V0);
                // Entity +100 takes the index stored at -11344. The skip path passes this value to
                // the release call.
                mm.WriteU32(c.S2 + 100, c.V1);
                goto loc_8018F86C;

                // ---- State 1: script interpreter loop ----
                loc_8018E9D4:
                c.S4 = 0x801A0000u;
                c.S4 = c.S4 - 11378;
                c.S1 = c.S4 - 22;
                c.S0 = c.S4 - 12;
                c.S3 = c.S4 - 18;
                loc_8018E9E8:
                Interrupts.Poll(c, m);
                // While the delay counter is nonzero and no skip is in progress, the frame ends
                // after one decrement. Each glyph reloads the counter from -11377, and that reload
                // sets the text speed.
                c.V0 = mm.ReadU8(c.S4);
                if (c.V0 != 0)
                {
                    c.V0 = 0x801A0000u;
                    c.V0 = mm.ReadU32(c.V0 - 11404);
                    if (c.V0 == 0)
                    {
                        goto endScriptWait;
                    }
                }
                // The opcode byte is consumed before dispatch, so operand reads start at the new
                // cursor. Stepping back one byte re-runs an opcode that has no operands.
                c.V0 = mm.ReadU32(c.S1);
                c.V1 = c.V0 + 1;
                mm.WriteU32(c.S1, c.V1);
                c.A2 = mm.ReadU8(c.V0);
                c.V1 = c.A2 & 0xFFFF;
                // Bytes 0-24 are opcodes, looked up in the 25-word table at 0x80190000-11188.
                // Every byte from 25 up is drawn as a text glyph.
                c.V0 = (uint)(c.V1 < 25 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 << 2;
                    goto drawScriptGlyph;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x80190000u;
                c.At = c.At + c.V0;
                c.V0 = mm.ReadU32(c.At - 11188);
                target = c.V0;
                switch (target)
                {
                    case 0x8018E9E8u: goto loc_8018E9E8;
                    case 0x8018EA4Cu: goto loc_8018EA4C;
                    case 0x8018EA58u: goto loc_8018EA58;
                    case 0x8018EB04u: goto loc_8018EB04;
                    case 0x8018EB30u: goto loc_8018EB30;
                    case 0x8018EB60u: goto loc_8018EB60;
                    case 0x8018EBA0u: goto loc_8018EBA0;
                    case 0x8018ECD8u: goto loc_8018ECD8;
                    case 0x8018ED50u: goto loc_8018ED50;
                    case 0x8018EDE4u: goto loc_8018EDE4;
                    case 0x8018EE0Cu: goto loc_8018EE0C;
                    case 0x8018EE34u: goto loc_8018EE34;
                    case 0x8018EE6Cu: goto loc_8018EE6C;
                    case 0x8018EEB4u: goto loc_8018EEB4;
                    case 0x8018EF10u: goto loc_8018EF10;
                    case 0x8018EF74u: goto loc_8018EF74;
                    case 0x8018EFD4u: goto loc_8018EFD4;
                    case 0x8018F024u: goto loc_8018F024;
                    case 0x8018F058u: goto loc_8018F058;
                    case 0x8018F068u: goto loc_8018F068;
                    case 0x8018F128u: goto loc_8018F128;
                    case 0x8018F164u: goto loc_8018F164;
                    case 0x8018F184u: goto loc_8018F184;
                    case 0x8018F1C0u: goto loc_8018F1C0;
                    case 0x8018F86Cu: goto loc_8018F86C;
                    case 0x8018F9FCu: goto loc_8018F9FC;
                    case 0x8018FAF4u: goto loc_8018FAF4;
                    case 0x8018FBF4u: goto loc_8018FBF4;
                    case 0x8018FCBCu: goto loc_8018FCBC;
                    case 0x8018FD9Cu: goto loc_8018FD9C;
                    case 0x8018FE60u: goto loc_8018FE60;
                    case 0x8018FEC8u: goto loc_8018FEC8;
                    case 0x8018FF0Cu: goto loc_8018FF0C;
                    case 0x8018FFC0u: goto loc_8018FFC0;
                    case 0x8018FFE8u: goto loc_8018FFE8;
                }
                Dispatcher.Call(c, m, c.V0);
                return;

                loc_8018EA4C:
                c.V0 = 7;
                mm.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto loc_8018F86C;

                // Moves the pen x back to the line start at -11388. While bit 0 of -11382 is
                // clear, -11394 grows by 12 per line, the same 12-pixel step the glyph copy uses
                // for y. The line counter at -11386 wraps to 0 when it reaches 5.
                loc_8018EA58:
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11404);
                if (c.V0 != 0)
                {
                    goto loc_8018E9E8;
                }
                c.V0 = mm.ReadU16(c.S0 + 8);
                c.V1 = mm.ReadU16(c.S0 + 2);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0)
                {
                    mm.WriteU16(c.S0, (ushort)c.V1);
                }
                else
                {
                    mm.WriteU16(c.S0, (ushort)c.V1);
                    c.V0 = mm.ReadU16(c.S0 - 4);
                    c.V0 = c.V0 + 12;
                    mm.WriteU16(c.S0 - 4, (ushort)c.V0);
                }
                c.V0 = mm.ReadU16(c.S0 + 4);
                c.V0 = c.V0 + 1;
                mm.WriteU16(c.S0 + 4, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                if (c.V0 == 0)
                {
                    mm.WriteU16(c.S0 + 4, 0);
                }
                c.RA = 0x8018EAC0;
                CutsceneUnk4_cen(c, m);
                c.V1 = mm.ReadU16(c.S0 + 8);
                c.V0 = c.V1 & 1u;
                // While bit 0 of -11382 is clear, lines below count 4 just keep interpreting. At
                // count 4 the bit is set. From then on, every newline clears -11384 and the
                // sub-step, advances the state by one, and ends the frame.
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(short)mm.ReadU16(c.S0 + 4);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = c.V1 | 1u;
                        goto loc_8018E9E8;
                    }
                    c.V0 = c.V1 | 1u;
                    mm.WriteU16(c.S0 + 8, (ushort)c.V0);
                }
                mm.WriteU16(c.S0 + 6, 0);
                c.V0 = mm.ReadU16(c.S2 + 44);
                mm.WriteU16(c.S2 + 46, 0);
                c.V0 = c.V0 + 1;
                mm.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto loc_8018F86C;

                // Stores the next script byte at -11377, the value each glyph reloads into the
                // delay counter. This opcode does not wait by itself.
                loc_8018EB04:
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11400);
                c.V1 = c.V0 + 1;
                c.At = 0x801A0000u;
                mm.WriteU32(c.At - 11400, c.V1);
                c.V0 = mm.ReadU8(c.V0);
                c.At = 0x801A0000u;
                mm.WriteU8(c.At - 11377, (byte)c.V0);
                goto loc_8018E9E8;

                // Loads the next script byte straight into the delay counter. Outside skip mode
                // the frame ends here, so the wait starts counting on the next frame.
                loc_8018EB30:
                c.V1 = mm.ReadU32(c.S4 - 22);
                c.V0 = c.V1 + 1;
                mm.WriteU32(c.S4 - 22, c.V0);
                c.V0 = mm.ReadU8(c.V1);
                c.V1 = 0x801A0000u;
                c.V1 = mm.ReadU32(c.V1 - 11404);
                if (c.V1 != 0)
                {
                    mm.WriteU8(c.S4, (byte)c.V0);
                    goto loc_8018E9E8;
                }
                mm.WriteU8(c.S4, (byte)c.V0);
                goto loc_8018F86C;

                // Writes 8 to field +50 of five list entries, starting at the pointer in -11376
                // and following the next pointer in each entry's first word. S0 runs from 1 to 5
                // and each write comes before the test, which gives five writes.
                loc_8018EB60:
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11404);
                if (c.V0 != 0)
                {
                    c.V1 = 8;
                    goto loc_8018E9E8;
                }
                c.V1 = 8;
                c.S1 = 0x801A0000u;
                c.S1 = mm.ReadU32(c.S1 - 11376);
                c.S0 = 0;
                c.S0 = c.S0 + 1;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                    mm.WriteU16(c.S1 + 50, (ushort)c.V1);
                    c.S1 = mm.ReadU32(c.S1);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 1;
                }
                c.S0 = c.S0 + 1;
                goto loc_8018F86C;

                // Portrait opcode with two operands: an actor index and a flag byte. Bit 0 of the
                // flag byte picks u and v bases from the byte tables at 0x80180000+1496 and +1500.
                // The actor index picks halfwords from 0x80180000+1504 and +1516. During a skip,
                // both operand bytes are stepped over.
                loc_8018EBA0:
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11404);
                if (c.V0 != 0)
                {
                    goto skipTwoScriptBytes;
                }
                c.V1 = mm.ReadU32(c.S1);
                c.V0 = c.V1 + 1;
                mm.WriteU32(c.S1, c.V0);
                c.S0 = mm.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                mm.WriteU32(c.S1, c.V0);
                c.T2 = mm.ReadU8(c.V1 + 1);
                // S1 now holds the list head at -11356, because the cursor word at -11400 plus 44
                // is -11356.
                c.S1 = mm.ReadU32(c.S1 + 44);
                c.V0 = c.T2 & 1u;
                c.V1 = c.S0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.A0 = mm.ReadU8(c.At + 1496);
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.A1 = mm.ReadU8(c.At + 1500);
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V1 = mm.ReadU16(c.At + 1504);
                c.V0 = 144;
                mm.WriteU16(c.S1 + 26, (ushort)c.V0);
                // Bit 7 of the flag byte mirrors the texture: the left corners get u+47 and the
                // right corners get u, so the 48-texel span is read backwards.
                c.V0 = c.T2 & 128u;
                if (c.V0 == 0)
                {
                    mm.WriteU16(c.S1 + 14, (ushort)c.V1);
                }
                else
                {
                    mm.WriteU16(c.S1 + 14, (ushort)c.V1);
                    c.V1 = c.A0;
                    c.V0 = c.V1 + 47;
                    goto glyphUvReady;
                }
                c.V0 = c.A0;
                c.V1 = c.V0 + 47;
                glyphUvReady:
                mm.WriteU8(c.S1 + 36, (byte)c.V0);
                mm.WriteU8(c.S1 + 12, (byte)c.V0);
                mm.WriteU8(c.S1 + 48, (byte)c.V1);
                mm.WriteU8(c.S1 + 24, (byte)c.V1);
                c.V0 = c.A1;
                c.V1 = c.V0 + 72;
                mm.WriteU8(c.S1 + 25, (byte)c.V0);
                mm.WriteU8(c.S1 + 13, (byte)c.V0);
                mm.WriteU8(c.S1 + 49, (byte)c.V1);
                mm.WriteU8(c.S1 + 37, (byte)c.V1);
                // All four corners start on one point: x is -11396 minus 30 and y is -11392 plus
                // 36.
                c.V0 = mm.ReadU16(c.S3);
                c.V0 = c.V0 - 30;
                mm.WriteU16(c.S1 + 44, (ushort)c.V0);
                mm.WriteU16(c.S1 + 32, (ushort)c.V0);
                mm.WriteU16(c.S1 + 20, (ushort)c.V0);
                mm.WriteU16(c.S1 + 8, (ushort)c.V0);
                c.V0 = mm.ReadU16(c.S3 + 4);
                c.V0 = c.V0 + 36;
                mm.WriteU16(c.S1 + 46, (ushort)c.V0);
                mm.WriteU16(c.S1 + 34, (ushort)c.V0);
                mm.WriteU16(c.S1 + 22, (ushort)c.V0);
                mm.WriteU16(c.S1 + 10, (ushort)c.V0);
                c.V0 = c.S0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = mm.ReadU16(c.At + 1516);
                mm.WriteU16(c.S3 + 16, (ushort)c.V0);
                c.RA = 0x8018ECA4;
                Dispatcher.Call(c, m, 0x8018DF0C);
                c.RA = 0x8018ECAC;
                CutsceneUnk4_cen(c, m);
                c.A0 = c.S0 & 0xFFFF;
                c.A1 = c.S2;
                c.V0 = 510;
                mm.WriteU16(c.S1 + 38, (ushort)c.V0);
                mm.WriteU16(c.S1 + 50, 0);
                c.RA = 0x8018ECC4;
                DrawCutsceneActorName_cen(c, m);
                c.V0 = 6;
                // The counter at -11384 starts at 6 for the grow step, and state 3 follows.
                mm.WriteU16(c.S3 + 12, (ushort)c.V0);
                c.V0 = 3;
                mm.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto loc_8018F86C;

                // Writes 8 to field +50 of the same five entries, releases the slot at -11348
                // through the pointer at 0x80040000-14412 and marks it -1. It then sets the
                // counter to 6 and moves to state 4.
                loc_8018ECD8:
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11404);
                if (c.V0 != 0)
                {
                    c.V1 = 8;
                    goto loc_8018E9E8;
                }
                c.V1 = 8;
                c.S1 = 0x801A0000u;
                c.S1 = mm.ReadU32(c.S1 - 11376);
                c.S0 = 0;
                c.S0 = c.S0 + 1;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                    mm.WriteU16(c.S1 + 50, (ushort)c.V1);
                    c.S1 = mm.ReadU32(c.S1);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 1;
                }
                c.S0 = c.S0 + 1;
                c.S0 = 0x801A0000u;
                c.S0 = c.S0 - 11348;
                c.A0 = mm.ReadU32(c.S0);
                c.V0 = 0x80040000u;
                c.V0 = mm.ReadU32(c.V0 - 14412);
                c.RA = 0x8018ED30;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0xFFFFFFFFu;
                mm.WriteU32(c.S0, c.V0);
                c.V0 = 6;
                c.At = 0x801A0000u;
                mm.WriteU16(c.At - 11384, (ushort)c.V0);
                c.V0 = 4;
                mm.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto loc_8018F86C;

                // Box-position opcode. Its two bytes become the box x at -11396 and the box y at
                // -11392. The second list entry spans y to y+72. The third starts one line above
                // y, with byte +12 set to 246. The counter is set to 24 for state 5.
                loc_8018ED50:
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11404);
                if (c.V0 != 0)
                {
                    goto skipTwoScriptBytes;
                }
                c.V1 = mm.ReadU32(c.S3 - 4);
                c.S1 = mm.ReadU32(c.S3 + 40);
                c.V0 = c.V1 + 1;
                mm.WriteU32(c.S3 - 4, c.V0);
                c.A0 = mm.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                mm.WriteU32(c.S3 - 4, c.V0);
                mm.WriteU16(c.S3, (ushort)c.A0);
                c.V0 = mm.ReadU8(c.V1 + 1);
                mm.WriteU16(c.S3 + 4, (ushort)c.V0);
                c.S1 = mm.ReadU32(c.S1);
                mm.WriteU16(c.S1 + 22, (ushort)c.V0);
                mm.WriteU16(c.S1 + 10, (ushort)c.V0);
                c.V0 = mm.ReadU16(c.S3 + 4);
                c.V0 = c.V0 + 72;
                mm.WriteU16(c.S1 + 46, (ushort)c.V0);
                mm.WriteU16(c.S1 + 34, (ushort)c.V0);
                c.V0 = mm.ReadU16(c.S3 + 4);
                c.S1 = mm.ReadU32(c.S1);
                c.V0 = c.V0 - 1;
                mm.WriteU16(c.S1 + 10, (ushort)c.V0);
                c.V0 = 246;
                mm.WriteU8(c.S1 + 12, (byte)c.V0);
                c.V0 = 24;
                mm.WriteU16(c.S3 + 12, (ushort)c.V0);
                c.V0 = 5;
                mm.WriteU16(c.S2 + 44, (ushort)c.V0);
                mm.WriteU16(c.S2 + 46, 0);
                goto loc_8018F86C;

                // Sets the counter to 24 and moves to state 6 without reading operands.
                loc_8018EDE4:
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11404);
                if (c.V0 != 0)
                {
                    c.V0 = 24;
                    goto loc_8018E9E8;
                }
                c.V0 = 24;
                c.At = 0x801A0000u;
                mm.WriteU16(c.At - 11384, (ushort)c.V0);
                c.V0 = 6;
                mm.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto loc_8018F86C;

                // Outside skip mode, this opcode becomes the two-operand call at loc_8018F128.
                // During a skip it only steps over the two bytes.
                loc_8018EE0C:
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11404);
                if (c.V0 == 0)
                {
                    goto loc_8018F128;
                }
                skipTwoScriptBytes:
                c.V0 = mm.ReadU32(c.S1);
                c.V0 = c.V0 + 2;
                mm.WriteU32(c.S1, c.V0);
                goto loc_8018E9E8;

                loc_8018EE34:
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11404);
                if (c.V0 != 0)
                {
                    goto loc_8018E9E8;
                }
                // Blocks until the call through 0x80040000-14344 returns nonzero. On zero, the
                // cursor steps back onto the opcode and the frame ends, so the opcode runs again
                // next frame.
                c.V0 = 0x80040000u;
                c.V0 = mm.ReadU32(c.V0 - 14344);
                c.RA = 0x8018EE5C;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0)
                {
                    goto loc_8018E9E8;
                }
                goto rewindScriptByte;

                loc_8018EE6C:
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11404);
                if (c.V0 != 0)
                {
                    goto loc_8018E9E8;
                }
                // Blocks the other way: the script waits while the same call returns exactly 1 and
                // moves on for any other value.
                c.V0 = 0x80040000u;
                c.V0 = mm.ReadU32(c.V0 - 14344);
                c.RA = 0x8018EE94;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 1;
                if (c.V0 != c.V1)
                {
                    goto loc_8018E9E8;
                }
                rewindScriptByte:
                c.V0 = mm.ReadU32(c.S1);
                c.V0 = c.V0 - 1;
                mm.WriteU32(c.S1, c.V0);
                goto loc_8018F86C;

                // The four operand bytes are packed four bits apart as ((b0<<4|b1)<<4|b2)<<4|b3,
                // so bytes 1,2,3,4 give 0x1234. A byte above 15 overlaps the bits of the byte
                // before it. The packed value goes to SetCutsceneEnd_cen.
                loc_8018EEB4:
                c.V1 = mm.ReadU32(c.S1);
                c.V0 = c.V1 + 1;
                mm.WriteU32(c.S1, c.V0);
                c.T1 = mm.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                mm.WriteU32(c.S1, c.V0);
                c.A1 = mm.ReadU8(c.V1 + 1);
                c.V0 = c.V1 + 3;
                mm.WriteU32(c.S1, c.V0);
                c.A0 = mm.ReadU8(c.V1 + 2);
                c.V0 = c.V1 + 4;
                mm.WriteU32(c.S1, c.V0);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A1;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = mm.ReadU8(c.V1 + 3);
                c.T1 = c.T1 << 4;
                c.A0 = c.T1 | c.A0;
                c.RA = 0x8018EF08;
                SetCutsceneEnd_cen(c, m);
                goto loc_8018E9E8;

                // Table jump. The first four bytes give an address by the same packing, with no
                // base added. The halfword at that address picks an entry, and each entry is four
                // bytes placed right after the operands. A halfword of 2 reads the new address
                // from operand end + 8.
                loc_8018EF10:
                c.V1 = mm.ReadU32(c.S1);
                c.V0 = c.V1 + 1;
                mm.WriteU32(c.S1, c.V0);
                c.T1 = mm.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                mm.WriteU32(c.S1, c.V0);
                c.A0 = mm.ReadU8(c.V1 + 1);
                c.V0 = c.V1 + 3;
                mm.WriteU32(c.S1, c.V0);
                c.V0 = mm.ReadU8(c.V1 + 2);
                c.A1 = c.V1 + 4;
                mm.WriteU32(c.S1, c.A1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = mm.ReadU8(c.V1 + 3);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V1 = mm.ReadU16(c.T1);
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.A1;
                goto readScriptAddress;

                // Plain jump. The four bytes are packed like the other opcodes and 0x100000 is
                // added, so bytes 1,2,3,4 move the cursor to 0x101234.
                loc_8018EF74:
                c.V1 = mm.ReadU32(c.S1);
                readScriptAddress:
                c.V0 = c.V1 + 1;
                mm.WriteU32(c.S1, c.V0);
                c.T1 = mm.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                mm.WriteU32(c.S1, c.V0);
                c.A0 = mm.ReadU8(c.V1 + 1);
                c.V0 = c.V1 + 3;
                mm.WriteU32(c.S1, c.V0);
                c.V0 = mm.ReadU8(c.V1 + 2);
                c.V1 = 0x801A0000u;
                c.V1 = mm.ReadU32(c.V1 - 11400);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                // The fourth byte is read through the cursor word just stored. At this point that
                // word holds the address of the fourth byte.
                c.V0 = mm.ReadU8(c.V1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = 0x100000u;
                c.V0 = c.T1 + c.V0;
                mm.WriteU32(c.S1, c.V0);
                goto loc_8018E9E8;

                // Waits on a script flag. The flag number is the byte at the cursor, and it is
                // tested in the 32-bit word at -11228. If the bit is clear, the cursor steps back
                // onto the opcode and the frame ends, so the test repeats next frame. If it is
                // set, the bit is cleared and the operand is consumed. The shift count is masked
                // to 5 bits, so flag 33 tests bit 1.
                loc_8018EFD4:
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11400);
                c.A0 = 0x801A0000u;
                c.A0 = mm.ReadU32(c.A0 - 11228);
                c.V1 = mm.ReadU8(c.V0);
                c.V0 = c.A0 >> (int)(c.V1 & 31);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0)
                {
                    goto rewindFlagCursor;
                }
                c.V0 = 1;
                c.V0 = c.V0 << (int)(c.V1 & 31);
                c.V0 = ~c.V0;
                c.V1 = mm.ReadU32(c.S1);
                c.V0 = c.V0 & c.A0;
                c.At = 0x801A0000u;
                mm.WriteU32(c.At - 11228, c.V0);
                c.V1 = c.V1 + 1;
                mm.WriteU32(c.S1, c.V1);
                goto loc_8018E9E8;

                // Sets script flag n, given by the operand byte, in -11228. The shift count is
                // masked to 5 bits.
                loc_8018F024:
                c.V1 = mm.ReadU32(c.S1);
                c.A0 = 0x801A0000u;
                c.A0 = mm.ReadU32(c.A0 - 11228);
                c.V0 = c.V1 + 1;
                mm.WriteU32(c.S1, c.V0);
                c.V1 = mm.ReadU8(c.V1);
                c.V0 = 1;
                c.V0 = c.V0 << (int)(c.V1 & 31);
                c.V0 = c.V0 | c.A0;
                c.At = 0x801A0000u;
                mm.WriteU32(c.At - 11228, c.V0);
                goto loc_8018E9E8;

                // Clears -11340, which stops the CutsceneRun_cen call made at the top of each
                // frame.
                loc_8018F058:
                c.At = 0x801A0000u;
                mm.WriteU16(c.At - 11340, 0);
                goto loc_8018E9E8;

                // Five operand bytes, all stepped over during a skip. The first four give a source
                // address by nibble packing plus 0x100000. The fifth indexes the halfword table at
                // 0x80180000+1512.
                loc_8018F068:
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11404);
                if (c.V0 == 0)
                {
                    c.A1 = 1;
                }
                else
                {
                    c.A1 = 1;
                    c.V0 = mm.ReadU32(c.S1);
                    c.V0 = c.V0 + 5;
                    mm.WriteU32(c.S1, c.V0);
                    goto loc_8018E9E8;
                }
                c.V1 = mm.ReadU32(c.S1);
                c.A2 = 0;
                c.V0 = c.V1 + 1;
                mm.WriteU32(c.S1, c.V0);
                c.T1 = mm.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                mm.WriteU32(c.S1, c.V0);
                c.T0 = mm.ReadU8(c.V1 + 1);
                c.V0 = c.V1 + 3;
                mm.WriteU32(c.S1, c.V0);
                c.A3 = mm.ReadU8(c.V1 + 2);
                c.V0 = c.V1 + 4;
                mm.WriteU32(c.S1, c.V0);
                c.A0 = mm.ReadU8(c.V1 + 3);
                c.V0 = c.V1 + 5;
                mm.WriteU32(c.S1, c.V0);
                c.T2 = mm.ReadU8(c.V1 + 4);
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
                c.A3 = mm.ReadU16(c.At + 1512);
                // Arguments five to seven go in the MIPS stack slots at SP+16, +20 and +24 as 256,
                // 48 and 72. 48 by 72 is the size the portrait quad grows to.
                c.V0 = 256;
                mm.WriteU32(c.SP + 16, c.V0);
                c.V0 = 48;
                mm.WriteU32(c.SP + 20, c.V0);
                c.V0 = 72;
                mm.WriteU32(c.SP + 24, c.V0);
                c.RA = 0x8018F120;
                SoTN_main.LoadTPage(c, m);
                goto loc_8018E9E8;

                // The two operand bytes are combined as (b0<<4)|b1 and passed to the pointer at
                // 0x80040000-14372. The skip path calls the same pointer with 10.
                loc_8018F128:
                c.V1 = mm.ReadU32(c.S1);
                c.V0 = c.V1 + 1;
                mm.WriteU32(c.S1, c.V0);
                c.A2 = mm.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                mm.WriteU32(c.S1, c.V0);
                c.A0 = mm.ReadU8(c.V1 + 1);
                c.V0 = 0x80040000u;
                c.V0 = mm.ReadU32(c.V0 - 14372);
                c.A1 = c.A2 << 4;
                c.A0 = c.A0 | c.A1;
                c.RA = 0x8018F15C;
                Dispatcher.Call(c, m, c.V0);
                goto loc_8018E9E8;

                // Clears the flag word, the skip flag and the box-open marker together.
                loc_8018F164:
                c.At = 0x801A0000u;
                mm.WriteU32(c.At - 11228, 0);
                c.At = 0x801A0000u;
                mm.WriteU32(c.At - 11404, 0);
                c.At = 0x801A0000u;
                mm.WriteU32(c.At - 11224, 0);
                goto loc_8018E9E8;

                loc_8018F184:
                c.V1 = mm.ReadU32(c.S1);
                c.V0 = c.V1 + 1;
                mm.WriteU32(c.S1, c.V0);
                c.V1 = mm.ReadU8(c.V1);
                c.V0 = 1;
                c.V0 = c.V0 << (int)(c.V1 & 31);
                c.V1 = 0x801A0000u;
                c.V1 = mm.ReadU32(c.V1 - 11228);
                c.V0 = ~c.V0;
                c.V0 = c.V0 & c.V1;
                c.At = 0x801A0000u;
                mm.WriteU32(c.At - 11228, c.V0);
                goto loc_8018E9E8;

                // Same wait as the flag-wait opcode, except that the flag stays set once seen.
                loc_8018F1C0:
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11400);
                c.V1 = mm.ReadU8(c.V0);
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11228);
                c.V0 = c.V0 >> (int)(c.V1 & 31);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0)
                {
                    goto rewindFlagCursor2;
                }
                c.V0 = mm.ReadU32(c.S1);
                c.V0 = c.V0 + 1;
                mm.WriteU32(c.S1, c.V0);
                goto loc_8018E9E8;

                // plain text character
                drawScriptGlyph:
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11404);
                if (c.V0 != 0)
                {
                    goto loc_8018E9E8;
                }
                // The delay counter at -11378 is reloaded from -11377 before every glyph, spaces
                // included, so every character costs the same number of frames.
                c.V0 = mm.ReadU8(c.S1 + 23);
                mm.WriteU8(c.S1 + 22, (byte)c.V0);
                c.V0 = 32;
                // A space (32) draws nothing and only moves the pen 2 to the right. Either way the
                // frame ends, so at most one character is shown per frame.
                if (c.V1 != c.V0)
                {
                    c.A0 = c.SP + 32;
                }
                else
                {
                    c.A0 = c.SP + 32;
                    c.V1 = 0x801A0000u;
                    c.V1 = c.V1 - 11390;
                    c.V0 = mm.ReadU16(c.V1);
                    c.V0 = c.V0 + 2;
                    mm.WriteU16(c.V1, (ushort)c.V0);
                    goto loc_8018F86C;
                }
                // Copies a 2 by 8 cell from the glyph sheet. The low nibble of the byte picks x =
                // 896 + 2n and the high nibble picks y = 240 + 8n, so byte 0x41 gives x 898, y
                // 272.
                c.V0 = c.A2 & 15u;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + 896;
                mm.WriteU16(c.SP + 32, (ushort)c.V0);
                c.V0 = c.A2 & 240u;
                c.V0 = c.V0 >> 1;
                c.A1 = 0x801A0000u;
                c.A1 = (uint)(short)mm.ReadU16(c.A1 - 11390);
                c.V1 = 0x801A0000u;
                c.V1 = (uint)(short)mm.ReadU16(c.V1 - 11386);
                c.V0 = c.V0 + 240;
                mm.WriteU16(c.SP + 34, (ushort)c.V0);
                c.V0 = 2;
                mm.WriteU16(c.SP + 36, (ushort)c.V0);
                c.V0 = 8;
                mm.WriteU16(c.SP + 38, (ushort)c.V0);
                c.A2 = c.V1 << 1;
                c.A2 = c.A2 + c.V1;
                c.A2 = c.A2 << 2;
                c.A2 = c.A2 + 384;
                c.A2 = c.A2 << 16;
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x8018F2A4;
                SoTN_main.MoveImage(c, m);
                // The pen advances 2 per glyph, the width of one cell.
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU16(c.V0 - 11390);
                c.V0 = c.V0 + 2;
                c.At = 0x801A0000u;
                mm.WriteU16(c.At - 11390, (ushort)c.V0);
                goto loc_8018F86C;

                // Calls ScaleCutsceneAvatar_cen with 2 every frame. While the counter at -11384 is
                // below 6 the state is kept; otherwise the state steps back by one.
                loc_8018F2C4:
                c.A0 = 2;
                c.RA = 0x8018F2CC;
                ScaleCutsceneAvatar_cen(c, m);
                c.V0 = 0x801A0000u;
                c.V0 = (uint)(short)mm.ReadU16(c.V0 - 11384);
                c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
                if (c.V0 != 0)
                {
                    goto loc_8018F86C;
                }
                c.V0 = mm.ReadU16(c.S2 + 44);
                c.V0 = c.V0 - 1;
                mm.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto loc_8018F86C;

                // Grows the quad at the head of -11356 each frame: left x -4, right x +4, top y
                // -6, bottom y +6, each written to both corners on that side. Starting from the
                // single point set by the portrait opcode, a counter of 6 gives a 48 by 72 quad.
                // That size matches the u span of 47 and the v span of 72.
                loc_8018F2F8:
                c.S1 = 0x801A0000u;
                c.S1 = mm.ReadU32(c.S1 - 11356);
                c.V0 = mm.ReadU16(c.S1 + 32);
                c.A0 = mm.ReadU16(c.S1 + 44);
                c.V1 = mm.ReadU16(c.S1 + 22);
                c.A1 = mm.ReadU16(c.S1 + 46);
                c.V0 = c.V0 - 4;
                c.A0 = c.A0 + 4;
                c.V1 = c.V1 - 6;
                c.A1 = c.A1 + 6;
                mm.WriteU16(c.S1 + 32, (ushort)c.V0);
                mm.WriteU16(c.S1 + 8, (ushort)c.V0);
                mm.WriteU16(c.S1 + 44, (ushort)c.A0);
                mm.WriteU16(c.S1 + 20, (ushort)c.A0);
                mm.WriteU16(c.S1 + 22, (ushort)c.V1);
                mm.WriteU16(c.S1 + 10, (ushort)c.V1);
                mm.WriteU16(c.S1 + 46, (ushort)c.A1);
                mm.WriteU16(c.S1 + 34, (ushort)c.A1);
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU16(c.V0 - 11384);
                c.V0 = c.V0 - 1;
                c.At = 0x801A0000u;
                mm.WriteU16(c.At - 11384, (ushort)c.V0);
                // Only the low 16 bits of the counter are tested. At zero the state returns to 1.
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                    goto loc_8018F86C;
                }
                c.V0 = 1;
                mm.WriteU16(c.S2 + 44, (ushort)c.V0);
                // List entries lie 52 bytes apart from 0x80080000+28652, since ((i*3)<<2 + i)<<2 =
                // 52i; index 3 is base+156. Field +50 is cleared on the entry held in -11348 and
                // on every entry linked after it.
                c.V1 = 0x801A0000u;
                c.V1 = mm.ReadU32(c.V1 - 11348);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 28652;
                c.S1 = c.V0 + c.V1;
                if (c.S1 == 0)
                {
                    goto loc_8018F86C;
                }
                mm.WriteU16(c.S1 + 50, 0);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S1 = mm.ReadU32(c.S1);
                    if (c.S1 == 0)
                    {
                        goto loc_8018F86C;
                    }
                    mm.WriteU16(c.S1 + 50, 0);
                }

                // Shrinks the same quad by the reverse steps. If the right x at +20 is at or above
                // -11396 minus 2, it is set to -11396 minus 3 on both right corners. When the
                // counter reaches zero the state returns to 1.
                loc_8018F3BC:
                c.S1 = 0x801A0000u;
                c.S1 = mm.ReadU32(c.S1 - 11356);
                c.V0 = mm.ReadU16(c.S1 + 32);
                c.A0 = mm.ReadU16(c.S1 + 44);
                c.V1 = mm.ReadU16(c.S1 + 22);
                c.A1 = mm.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 4;
                c.A0 = c.A0 - 4;
                c.V1 = c.V1 + 6;
                c.A1 = c.A1 - 6;
                mm.WriteU16(c.S1 + 32, (ushort)c.V0);
                mm.WriteU16(c.S1 + 8, (ushort)c.V0);
                mm.WriteU16(c.S1 + 44, (ushort)c.A0);
                mm.WriteU16(c.S1 + 20, (ushort)c.A0);
                mm.WriteU16(c.S1 + 22, (ushort)c.V1);
                mm.WriteU16(c.S1 + 10, (ushort)c.V1);
                mm.WriteU16(c.S1 + 46, (ushort)c.A1);
                mm.WriteU16(c.S1 + 34, (ushort)c.A1);
                c.V1 = 0x801A0000u;
                c.V1 = (uint)(short)mm.ReadU16(c.V1 - 11396);
                c.V0 = (uint)(short)mm.ReadU16(c.S1 + 20);
                c.A0 = c.V1;
                c.V1 = c.V1 - 2;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.A0 - 3;
                    mm.WriteU16(c.S1 + 44, (ushort)c.V0);
                    mm.WriteU16(c.S1 + 20, (ushort)c.V0);
                }
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU16(c.V0 - 11384);
                c.V0 = c.V0 - 1;
                c.At = 0x801A0000u;
                mm.WriteU16(c.At - 11384, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                goto checkBoxDone;

                // The sub-step at entity +46 drives the box: 0 allocates and lays out rows, 1
                // slides them, and 2 fades. Any other value does nothing.
                loc_8018F454:
                c.V1 = mm.ReadU16(c.S2 + 46);
                c.A2 = 1;
                if (c.V1 == c.A2)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    goto shrinkPortraitBox;
                }
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = 2;
                        goto openPortraitBox;
                    }
                    c.A0 = 2;
                    goto loc_8018F86C;
                }
                c.V0 = 2;
                if (c.V1 != c.V0)
                {
                    goto loc_8018F86C;
                }
                goto fadePortraitBox;

                openPortraitBox:
                c.V0 = 0x80040000u;
                // Marks the box open in -11224, which the skip check at the top needs. It then
                // asks the pointer at 0x80040000-14408 for entries, with arguments 2 and 72. The
                // result is read as a signed 16-bit index, and -1 makes the entity remove itself.
                c.V0 = mm.ReadU32(c.V0 - 14408);
                c.At = 0x801A0000u;
                mm.WriteU32(c.At - 11224, c.A2);
                c.A1 = 72;
                c.RA = 0x8018F4A8;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.V1 != c.V0)
                {
                    c.V0 = c.V1 << 1;
                    goto initPortraitBox;
                }
                c.V0 = c.V1 << 1;
                // Init also reaches this point when the scene has already played.
                destroySelf:
                c.A0 = c.S2;
                c.RA = 0x8018F4C4;
                DestroyEntity_cen(c, m);
                goto loc_8018F86C;

                initPortraitBox:
                c.A2 = 0x801A0000u;
                c.A2 = c.A2 - 11352;
                // The index is kept in -11352 so that the slide step and the skip path can find
                // and release it.
                mm.WriteU32(c.A2, c.V1);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 28652;
                c.S1 = c.V0 + c.V1;
                if (c.S1 == 0)
                {
                    c.A0 = 0;
                    goto nextBoxStep;
                }
                c.A0 = 0;
                c.A1 = 127;
                c.V1 = 247;
                // T1 points at -11392, the box y. Row i is placed at box y + i, so each entry
                // covers one line of the box.
                c.T1 = c.A2 - 40;
                c.T0 = 510;
                c.A3 = 0x80180000u;
                c.A3 = c.A3 + 1524;
                c.A2 = 3952;
                // Each row starts with bytes +4..+6 at 127,0,0 and with x 247 on both left
                // corners. +44 starts at 3952, which the slide step divides by 16 to get back 247
                // (247 * 16 = 3952). +32 takes a per-row halfword from the table at
                // 0x80180000+1524.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mm.WriteU8(c.S1 + 16, (byte)c.A1);
                    mm.WriteU8(c.S1 + 4, (byte)c.A1);
                    mm.WriteU8(c.S1 + 17, 0);
                    mm.WriteU8(c.S1 + 5, 0);
                    mm.WriteU8(c.S1 + 18, 0);
                    mm.WriteU8(c.S1 + 6, 0);
                    mm.WriteU16(c.S1 + 20, (ushort)c.V1);
                    mm.WriteU16(c.S1 + 8, (ushort)c.V1);
                    c.V0 = mm.ReadU16(c.T1);
                    mm.WriteU16(c.S1 + 38, (ushort)c.T0);
                    mm.WriteU16(c.S1 + 50, 0);
                    c.V0 = c.A0 + c.V0;
                    mm.WriteU16(c.S1 + 22, (ushort)c.V0);
                    mm.WriteU16(c.S1 + 10, (ushort)c.V0);
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 15);
                    c.V0 = c.V0 + c.A3;
                    c.V0 = mm.ReadU16(c.V0);
                    mm.WriteU16(c.S1 + 44, (ushort)c.A2);
                    mm.WriteU16(c.S1 + 32, (ushort)c.V0);
                    c.S1 = mm.ReadU32(c.S1);
                    if (c.S1 == 0)
                    {
                        break;
                    }
                    c.A0 = c.A0 + 1;
                }
                c.A0 = c.A0 + 1;
                goto nextBoxStep;

                // For each row and frame, +44 drops by +32 and then +32 grows by 2. +8 becomes +44
                // / 16, rounded toward zero; the +15 before the shift handles negative values. A
                // row that drops below 5 is pinned at 4. A0 stays 0 only when every row is pinned.
                shrinkPortraitBox:
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11352);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 28652;
                c.S1 = c.V1 + c.V0;
                if (c.S1 == 0)
                {
                    c.A0 = 0;
                }
                else
                {
                    c.A0 = 0;
                    c.A1 = 4;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mm.ReadU16(c.S1 + 44);
                        c.V1 = mm.ReadU16(c.S1 + 32);
                        c.V0 = c.V0 - c.V1;
                        mm.WriteU16(c.S1 + 44, (ushort)c.V0);
                        c.V0 = mm.ReadU16(c.S1 + 32);
                        c.V1 = (uint)(short)mm.ReadU16(c.S1 + 44);
                        c.V0 = c.V0 + 2;
                        if ((int)c.V1 >= 0)
                        {
                            mm.WriteU16(c.S1 + 32, (ushort)c.V0);
                        }
                        else
                        {
                            mm.WriteU16(c.S1 + 32, (ushort)c.V0);
                            c.V1 = c.V1 + 15;
                        }
                        c.V0 = (uint)((int)c.V1 >> 4);
                        mm.WriteU16(c.S1 + 8, (ushort)c.V0);
                        c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            mm.WriteU16(c.S1 + 8, (ushort)c.A1);
                        }
                        else
                        {
                            c.A0 = 1;
                        }
                        c.S1 = mm.ReadU32(c.S1);
                    } while (c.S1 != 0);
                }
                // At least one row is still moving, so the sub-step stays the same and the test
                // repeats next frame.
                c.V0 = c.A0 << 16;
                if (c.V0 != 0)
                {
                    goto loc_8018F86C;
                }
                // All rows are pinned. The rows are released through 0x80040000-14412 and -11352
                // is marked -1. Field +50 of the second and third entries of -11356 is then set to
                // 17 and 81.
                c.S0 = 0x801A0000u;
                c.S0 = c.S0 - 11352;
                c.A0 = mm.ReadU32(c.S0);
                c.V0 = 0x80040000u;
                c.V0 = mm.ReadU32(c.V0 - 14412);
                c.RA = 0x8018F640;
                Dispatcher.Call(c, m, c.V0);
                c.S1 = 0x801A0000u;
                c.S1 = mm.ReadU32(c.S1 - 11356);
                c.V0 = 0xFFFFFFFFu;
                mm.WriteU32(c.S0, c.V0);
                c.S1 = mm.ReadU32(c.S1);
                c.V0 = 17;
                mm.WriteU16(c.S1 + 50, (ushort)c.V0);
                c.S1 = mm.ReadU32(c.S1);
                c.V0 = 81;
                mm.WriteU16(c.S1 + 50, (ushort)c.V0);
                nextBoxStep:
                c.V0 = mm.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                mm.WriteU16(c.S2 + 46, (ushort)c.V0);
                goto loc_8018F86C;

                // Fade for the second entry: bytes +4/+16/+28/+40 drop by 16 while +4 is 16 or
                // more, and are then set to 0. Bytes +6/+18 rise by 8 while +6 is below 127, and
                // are then set to 127. On the third entry, bytes +4..+6 take +6 minus 15 while +4
                // is 16 or more, and are then set to 16. The state returns to 1 on the first frame
                // in which nothing changed.
                fadePortraitBox:
                c.S1 = 0x801A0000u;
                c.S1 = mm.ReadU32(c.S1 - 11356);
                c.S1 = mm.ReadU32(c.S1);
                c.V0 = mm.ReadU8(c.S1 + 4);
                c.V0 = (uint)(c.V0 < 16 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A0 = 0;
                }
                else
                {
                    c.A0 = 0;
                    mm.WriteU8(c.S1 + 40, 0);
                    mm.WriteU8(c.S1 + 28, 0);
                    mm.WriteU8(c.S1 + 16, 0);
                    mm.WriteU8(c.S1 + 4, 0);
                    goto fadePortraitBlue;
                }
                c.V0 = mm.ReadU8(c.S1 + 40);
                c.A0 = 1;
                c.V0 = c.V0 - 16;
                mm.WriteU8(c.S1 + 40, (byte)c.V0);
                mm.WriteU8(c.S1 + 28, (byte)c.V0);
                mm.WriteU8(c.S1 + 16, (byte)c.V0);
                mm.WriteU8(c.S1 + 4, (byte)c.V0);
                fadePortraitBlue:
                c.V0 = mm.ReadU8(c.S1 + 6);
                c.V0 = (uint)(c.V0 < 127 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 127;
                }
                else
                {
                    c.V0 = 127;
                    c.V0 = mm.ReadU8(c.S1 + 18);
                    c.A0 = 1;
                    c.V0 = c.V0 + 8;
                }
                mm.WriteU8(c.S1 + 18, (byte)c.V0);
                mm.WriteU8(c.S1 + 6, (byte)c.V0);
                c.S1 = mm.ReadU32(c.S1);
                c.V0 = mm.ReadU8(c.S1 + 4);
                c.V0 = (uint)(c.V0 < 16 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 16;
                }
                else
                {
                    c.V0 = 16;
                    c.V0 = mm.ReadU8(c.S1 + 6);
                    c.A0 = 1;
                    c.V0 = c.V0 - 15;
                }
                mm.WriteU8(c.S1 + 6, (byte)c.V0);
                mm.WriteU8(c.S1 + 5, (byte)c.V0);
                mm.WriteU8(c.S1 + 4, (byte)c.V0);
                c.V0 = c.A0 << 16;
                checkBoxDone:
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                    goto loc_8018F86C;
                }
                c.V0 = 1;
                mm.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto loc_8018F86C;

                // Counts -11384 down by one each frame. While it stays at 12 or above, byte +12 of
                // the third entry drops by 20 on even counts and by 21 on odd ones (adding 236 to
                // a byte subtracts 20). From 24 that is six steps of each: 246 - 6*21 - 6*20 = 0,
                // which matches the 246 written by the box-position opcode.
                loc_8018F744:
                c.S1 = 0x801A0000u;
                c.S1 = mm.ReadU32(c.S1 - 11356);
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU16(c.V0 - 11384);
                c.S1 = mm.ReadU32(c.S1);
                c.V0 = c.V0 - 1;
                c.At = 0x801A0000u;
                mm.WriteU16(c.At - 11384, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.S1 = mm.ReadU32(c.S1);
                    c.V1 = mm.ReadU8(c.S1 + 12);
                    c.V0 = c.V1 + 236;
                    mm.WriteU8(c.S1 + 12, (byte)c.V0);
                    c.V0 = 0x801A0000u;
                    c.V0 = mm.ReadU16(c.V0 - 11384);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 - 21;
                        goto loc_8018F86C;
                    }
                    c.V0 = c.V1 - 21;
                    mm.WriteU8(c.S1 + 12, (byte)c.V0);
                    goto loc_8018F86C;
                }
                // Below 12, the second entry's bottom y moves up by 6 each frame and the third
                // entry's field +50 is set to 8. At zero, both entries get 8 in field +50 and the
                // state returns to 1.
                if (c.V1 != 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    mm.WriteU16(c.S2 + 44, (ushort)c.V0);
                    c.V0 = 8;
                    mm.WriteU16(c.S1 + 50, (ushort)c.V0);
                    goto hideNextPrim;
                }
                c.V0 = mm.ReadU16(c.S1 + 46);
                c.V0 = c.V0 - 6;
                mm.WriteU16(c.S1 + 46, (ushort)c.V0);
                mm.WriteU16(c.S1 + 34, (ushort)c.V0);
                hideNextPrim:
                c.S1 = mm.ReadU32(c.S1);
                c.V0 = 8;
                mm.WriteU16(c.S1 + 50, (ushort)c.V0);
                goto loc_8018F86C;

                // Decrements the delay counter and ends the frame without reading a byte.
                endScriptWait:
                c.V0 = mm.ReadU8(c.S4);
                c.V0 = c.V0 - 1;
                mm.WriteU8(c.S4, (byte)c.V0);
                goto loc_8018F86C;

                // Steps the cursor back onto the flag-wait opcode. storeWord writes the new cursor
                // and the frame ends.
                rewindFlagCursor:
                c.V1 = 0x801A0000u;
                c.V1 = c.V1 - 11400;
                c.V0 = mm.ReadU32(c.V1);
                c.V0 = c.V0 - 1;
                goto storeWord;

                rewindFlagCursor2:
                c.V1 = 0x801A0000u;
                c.V1 = c.V1 - 11400;
                c.V0 = mm.ReadU32(c.V1);
                c.V0 = c.V0 - 1;
                goto storeWord;

                // End of scene. Removes the entity and writes 1 to the played byte at
                // 0x80040000-16700. Calls the pointer at 0x80040000-14272 with 24 and 1, clears
                // the word at 0x80040000-14588, and sets bit 0x800 in the word at
                // 0x80040000-13564, one of the two conditions the skip check tests.
                loc_8018F828:
                c.A0 = c.S2;
                c.RA = 0x8018F830;
                DestroyEntity_cen(c, m);
                c.A0 = 24;
                c.V1 = 0x80040000u;
                c.V1 = mm.ReadU32(c.V1 - 14272);
                c.V0 = 1;
                c.At = 0x80040000u;
                mm.WriteU8(c.At - 16700, (byte)c.V0);
                c.A1 = 1;
                c.RA = 0x8018F850;
                Dispatcher.Call(c, m, c.V1);
                c.V1 = 0x80040000u;
                c.V1 = c.V1 - 13564;
                c.V0 = mm.ReadU32(c.V1);
                c.At = 0x80040000u;
                mm.WriteU32(c.At - 14588, 0);
                c.V0 = c.V0 | 0x800u;
                storeWord:
                mm.WriteU32(c.V1, c.V0);
            }

            // ---- Exit ----
            loc_8018F86C:
            c.RA = mm.ReadU32(c.SP + 68);
            c.S4 = mm.ReadU32(c.SP + 64);
            c.S3 = mm.ReadU32(c.SP + 60);
            c.S2 = mm.ReadU32(c.SP + 56);
            c.S1 = mm.ReadU32(c.SP + 52);
            c.S0 = mm.ReadU32(c.SP + 48);
            c.SP = c.SP + 72;
            return;

            loc_8018F9FC:
            c.A0 = 4;
            c.V0 = 0x80040000u;
            c.V0 = mm.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 0x8018FA14;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.S1 == c.V0)
            {
                goto loc_8018FFE8;
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1076;
            c.RA = 0x8018FA38;
            InitializeEntity_cen(c, m);
            c.V0 = 0xFFFF8002u;
            c.V1 = 9;
            mm.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 128;
            mm.WriteU16(c.S0 + 86, (ushort)c.V1);
            mm.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = mm.ReadU8(c.V0 - 16700);
            if (c.V0 != 0)
            {
                mm.WriteU16(c.S0 + 44, (ushort)c.V1);
            }
            c.A0 = 0;
            c.RA = 0x8018FA70;
            func_8018F8EC(c, m);
            c.V0 = c.S1 << 1;
            c.V0 = c.V0 + c.S1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652;
            c.A1 = c.V0 + c.V1;
            c.V0 = mm.ReadU32(c.S0 + 52);
            c.V1 = 0x800000u;
            mm.WriteU32(c.S0 + 100, c.S1);
            c.V0 = c.V0 | c.V1;
            mm.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 15;
            c.V1 = 2;
            mm.WriteU16(c.A1 + 26, (ushort)c.V0);
            c.V0 = 160;
            mm.WriteU8(c.A1 + 36, (byte)c.V0);
            mm.WriteU8(c.A1 + 12, (byte)c.V0);
            c.V0 = 176;
            mm.WriteU8(c.A1 + 48, (byte)c.V0);
            mm.WriteU8(c.A1 + 24, (byte)c.V0);
            c.V0 = 161;
            mm.WriteU8(c.A1 + 25, (byte)c.V0);
            mm.WriteU8(c.A1 + 13, (byte)c.V0);
            c.V0 = 167;
            mm.WriteU8(c.A1 + 49, (byte)c.V0);
            mm.WriteU8(c.A1 + 37, (byte)c.V0);
            c.V0 = 127;
            mm.WriteU16(c.A1 + 14, (ushort)c.V1);
            mm.WriteU16(c.A1 + 38, (ushort)c.V0);
            mm.WriteU16(c.A1 + 50, (ushort)c.V1);
            goto loc_8018FFE8;

            loc_8018FAF4:
            c.RA = 0x8018FAFC;
            GetDistanceToPlayerX_cen(c, m);
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto loc_8018FFE8;
            }
            c.V0 = (uint)(short)mm.ReadU16(c.S0 + 6);
            c.V1 = (uint)(short)mm.ReadU16(c.S2 + 6);
            c.V0 = c.V0 - c.V1;
            c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 1;
                goto loc_8018FFE8;
            }
            c.V0 = 1;
            c.V1 = 0x80070000u;
            c.V1 = mm.ReadU32(c.V1 + 12076);
            c.At = 0x80040000u;
            mm.WriteU32(c.At - 14152, 0);
            c.At = 0x80090000u;
            mm.WriteU32(c.At + 29696, c.V0);
            c.V0 = c.V1 & 1u;
            if (c.V0 == 0)
            {
                c.V0 = 8;
            }
            else
            {
                c.V0 = 8;
                c.At = 0x80070000u;
                mm.WriteU32(c.At + 12020, c.V0);
                c.V0 = 1;
                goto storeScriptedInput;
            }
            c.V0 = c.V1 & 2u;
            if (c.V0 == 0)
            {
                c.V0 = 4;
            }
            else
            {
                c.V0 = 4;
                c.At = 0x80070000u;
                mm.WriteU32(c.At + 12020, c.V0);
                c.V0 = 1;
                goto storeScriptedInput;
            }
            c.V0 = c.V1 & 4u;
            if (c.V0 == 0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                c.At = 0x80070000u;
                mm.WriteU32(c.At + 12020, c.V0);
                c.V0 = 1;
                goto storeScriptedInput;
            }
            c.V0 = c.S1 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < 385 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = (uint)((int)c.V1 < 384 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 384 ? 1 : 0);
                c.V0 = 0x8000u;
                c.At = 0x80070000u;
                mm.WriteU32(c.At + 12020, c.V0);
                c.V0 = 1;
                goto storeScriptedInput;
            }
            if (c.V0 == 0)
            {
                c.V0 = 0x2000u;
            }
            else
            {
                c.V0 = 0x2000u;
                c.At = 0x80070000u;
                mm.WriteU32(c.At + 12020, c.V0);
                c.V0 = 1;
                goto storeScriptedInput;
            }
            c.At = 0x80070000u;
            mm.WriteU32(c.At + 12020, 0);
            c.V0 = 1;
            storeScriptedInput:
            c.At = 0x80070000u;
            mm.WriteU8(c.At + 13584, 0);
            c.At = 0x80070000u;
            mm.WriteU32(c.At + 12028, c.V0);
            goto advanceStep;

            loc_8018FBF4:
            c.V1 = 0x80070000u;
            c.V1 = mm.ReadU32(c.V1 + 12076);
            c.A0 = 0x80070000u;
            c.A0 = c.A0 + 12020;
            c.V0 = c.V1 & 7u;
            if (c.V0 == 0)
            {
                mm.WriteU32(c.A0, 0);
            }
            else
            {
                mm.WriteU32(c.A0, 0);
                c.V0 = 0x80040000u;
                c.V0 = mm.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 & 1u;
                    goto setInputFrames;
                }
                c.V0 = c.V1 & 1u;
                if (c.V0 == 0)
                {
                    c.V0 = 8;
                }
                else
                {
                    c.V0 = 8;
                    mm.WriteU32(c.A0, c.V0);
                    goto setInputFrames;
                }
                c.V0 = c.V1 & 2u;
                if (c.V0 == 0)
                {
                    c.V0 = 4;
                }
                else
                {
                    c.V0 = 4;
                    mm.WriteU32(c.A0, c.V0);
                    goto setInputFrames;
                }
                c.V0 = c.V1 & 4u;
                if (c.V0 == 0)
                {
                    c.V0 = 2;
                    goto setInputFrames;
                }
                c.V0 = 2;
                mm.WriteU32(c.A0, c.V0);
                goto setInputFrames;
            }
            c.V0 = c.A1 & 0xFFFF;
            if (c.V0 != 0)
            {
                c.V0 = c.S1 << 16;
            }
            else
            {
                c.V0 = c.S1 << 16;
                c.V0 = 0x80070000u;
                c.V0 = mm.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0)
                {
                    c.V0 = c.S1 << 16;
                    goto setInputFrames;
                }
                c.V0 = c.S1 << 16;
            }
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < 385 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = (uint)((int)c.V1 < 384 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 384 ? 1 : 0);
                c.V0 = 0x8000u;
                goto storePadState;
            }
            if (c.V0 == 0)
            {
                c.V0 = 0x2000u;
                goto countPadStep;
            }
            c.V0 = 0x2000u;
            storePadState:
            mm.WriteU32(c.A0, c.V0);
            countPadStep:
            c.V0 = mm.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mm.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto setInputFrames;

            loc_8018FCBC:
            c.A0 = 0x80070000u;
            c.A0 = c.A0 + 12020;
            c.V1 = mm.ReadU32(c.A0);
            c.V0 = 0x8000u;
            if (c.V1 != c.V0)
            {
                c.V0 = 0x2000u;
            }
            else
            {
                c.V0 = 0x2000u;
                c.V0 = c.S1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 385 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto checkPadState;
                }
                mm.WriteU32(c.A0, 0);
                goto checkPadState;
            }
            if (c.V1 != c.V0)
            {
                c.V0 = c.S1 << 16;
            }
            else
            {
                c.V0 = c.S1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 384 ? 1 : 0);
                if (c.V0 == 0)
                {
                    mm.WriteU32(c.A0, 0);
                }
            }
            checkPadState:
            c.V1 = 0x80070000u;
            c.V1 = c.V1 + 12020;
            c.V0 = mm.ReadU32(c.V1);
            if (c.V0 != 0)
            {
                c.V0 = 1;
                goto storeInputFrames;
            }
            c.V0 = 1;
            c.V0 = 0x8000u;
            mm.WriteU32(c.V1, c.V0);
            c.V1 = mm.ReadU16(c.S3 + 10);
            c.V0 = 384;
            c.V0 = c.V0 - c.V1;
            mm.WriteU16(c.S2 + 2, (ushort)c.V0);
            c.V0 = mm.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mm.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = mm.ReadU32(c.V0 - 14372);
            c.A0 = 1549;
            c.RA = 0x8018FD60;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0;
            c.V0 = 0x801A0000u;
            c.V0 = mm.ReadU32(c.V0 - 11228);
            c.V1 = (uint)(short)mm.ReadU16(c.S3 + 14);
            c.V0 = c.V0 | 1u;
            c.V1 = c.V1 + 256;
            c.At = 0x801A0000u;
            mm.WriteU32(c.At - 11228, c.V0);
            mm.WriteU32(c.S3 + 72, c.V1);
            c.RA = 0x8018FD88;
            func_8018F8EC(c, m);
            setInputFrames:
            c.V0 = 1;
            storeInputFrames:
            c.At = 0x80070000u;
            mm.WriteU32(c.At + 12028, c.V0);
            goto loc_8018FFE8;

            loc_8018FD9C:
            c.S1 = 0x80070000u;
            c.S1 = c.S1 + 12020;
            c.V0 = 1;
            mm.WriteU32(c.S1, 0);
            c.At = 0x80070000u;
            mm.WriteU32(c.At + 12028, c.V0);
            c.V1 = mm.ReadU16(c.S3 + 10);
            c.V0 = 384;
            c.V0 = c.V0 - c.V1;
            mm.WriteU16(c.S2 + 2, (ushort)c.V0);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 497 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = mm.ReadU16(c.S0 + 6);
                c.A0 = 0x80090000u;
                c.A0 = c.A0 + 29838;
                c.V0 = c.V0 - 1;
                mm.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = mm.ReadU16(c.S2 + 6);
                c.V1 = mm.ReadU16(c.A0);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 - 1;
                mm.WriteU16(c.S2 + 6, (ushort)c.V0);
                mm.WriteU16(c.A0, (ushort)c.V1);
            }
            else
            {
                c.V0 = 0x80040000u;
                c.V0 = mm.ReadU32(c.V0 - 14372);
                c.A0 = 1615;
                c.RA = 0x8018FE1C;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mm.ReadU16(c.S2 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = 0x8000u;
                }
                else
                {
                    c.V0 = 0x8000u;
                    mm.WriteU32(c.S1, c.V0);
                }
                c.V1 = mm.ReadU16(c.S0 + 44);
                c.V0 = 0x801A0000u;
                c.V0 = mm.ReadU32(c.V0 - 11228);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 | 4u;
                c.At = 0x801A0000u;
                mm.WriteU32(c.At - 11228, c.V0);
                mm.WriteU16(c.S0 + 44, (ushort)c.V1);
            }
            c.A0 = 512;
            c.RA = 0x8018FE58;
            CEN_CutsceneCameraPan(c, m);
            goto loc_8018FFE8;

            loc_8018FE60:
            c.A0 = 512;
            c.RA = 0x8018FE68;
            CEN_CutsceneCameraPan(c, m);
            c.V0 = 0x801A0000u;
            c.V0 = mm.ReadU32(c.V0 - 11228);
            c.V1 = 1;
            c.At = 0x80070000u;
            mm.WriteU32(c.At + 12020, 0);
            c.At = 0x80070000u;
            mm.WriteU32(c.At + 12028, c.V1);
            c.V0 = c.V0 & 8u;
            if (c.V0 == 0)
            {
                goto loc_8018FFE8;
            }
            c.A1 = 0x80080000u;
            c.A1 = c.A1 - 13912;
            c.A0 = 10;
            c.RA = 0x8018FEA0;
            Dispatcher.Call(c, m, 0x801934C4);
            c.V0 = 203;
            c.At = 0x80080000u;
            mm.WriteU16(c.At - 13864, (ushort)c.V0);
            c.V0 = 5;
            c.At = 0x80080000u;
            mm.WriteU16(c.At - 13868, (ushort)c.V0);
            c.At = 0x80080000u;
            mm.WriteU32(c.At - 13860, 0);
            goto advanceStep;

            loc_8018FEC8:
            c.V0 = 0x801A0000u;
            c.V0 = mm.ReadU32(c.V0 - 11228);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0)
            {
                c.V0 = 1;
                goto clearScriptedInput;
            }
            c.V0 = 1;
            c.V0 = mm.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mm.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = mm.ReadU32(c.V0 - 14372);
            c.A0 = 1549;
            c.RA = 0x8018FF04;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 1;
            goto clearScriptedInput;

            loc_8018FF0C:
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 592 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.V0 = mm.ReadU16(c.S0 + 6);
                c.A0 = 0x80090000u;
                c.A0 = c.A0 + 29834;
                c.V0 = c.V0 + 1;
                mm.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = mm.ReadU16(c.S2 + 6);
                c.V1 = mm.ReadU16(c.A0);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 + 1;
                mm.WriteU16(c.S2 + 6, (ushort)c.V0);
                mm.WriteU16(c.A0, (ushort)c.V1);
                goto panCamera;
            }
            c.A0 = 0x80090000u;
            c.A0 = c.A0 + 29696;
            c.V1 = mm.ReadU32(c.A0);
            c.At = 0x80040000u;
            mm.WriteU32(c.At - 14152, c.V0);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                mm.WriteU32(c.A0, 0);
            }
            c.At = 0x80070000u;
            mm.WriteU8(c.At + 13584, (byte)c.V0);
            c.V0 = mm.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mm.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = mm.ReadU32(c.V0 - 14372);
            c.A0 = 1615;
            c.RA = 0x8018FF9C;
            Dispatcher.Call(c, m, c.V0);
            panCamera:
            c.A0 = 768;
            c.RA = 0x8018FFA4;
            CEN_CutsceneCameraPan(c, m);
            c.V0 = 1;
            clearScriptedInput:
            c.At = 0x80070000u;
            mm.WriteU32(c.At + 12020, 0);
            c.At = 0x80070000u;
            mm.WriteU32(c.At + 12028, c.V0);
            goto loc_8018FFE8;

            loc_8018FFC0:
            c.A0 = 768;
            c.RA = 0x8018FFC8;
            CEN_CutsceneCameraPan(c, m);
            c.V1 = mm.ReadU32(c.S3 + 72);
            c.V0 = 768;
            if (c.V1 != c.V0)
            {
                goto loc_8018FFE8;
            }
            advanceStep:
            c.V0 = mm.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mm.WriteU16(c.S0 + 44, (ushort)c.V0);

            loc_8018FFE8:
            c.V1 = mm.ReadU32(c.S0 + 100);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 + 28652;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A1 = c.V0 + c.A0;
            c.V1 = mm.ReadU16(c.S0 + 2);
            c.V0 = mm.ReadU16(c.S0 + 6);
            c.A0 = c.V1 - 8;
            c.V1 = c.V1 + 8;
            c.V0 = c.V0 + 8;
            mm.WriteU16(c.S0 + 6, (ushort)c.V0);
            mm.WriteU16(c.A1 + 32, (ushort)c.A0);
            mm.WriteU16(c.A1 + 8, (ushort)c.A0);
            mm.WriteU16(c.A1 + 44, (ushort)c.V1);
            mm.WriteU16(c.A1 + 20, (ushort)c.V1);
            c.V0 = mm.ReadU16(c.S0 + 6);
            c.V0 = c.V0 + 15;
            mm.WriteU16(c.A1 + 22, (ushort)c.V0);
            mm.WriteU16(c.A1 + 10, (ushort)c.V0);
            c.V1 = mm.ReadU16(c.S3 + 14);
            c.V0 = 616;
            c.V0 = c.V0 - c.V1;
            mm.WriteU16(c.A1 + 46, (ushort)c.V0);
            mm.WriteU16(c.A1 + 34, (ushort)c.V0);
            c.RA = mm.ReadU32(c.SP + 32);
            c.S3 = mm.ReadU32(c.SP + 28);
            c.S2 = mm.ReadU32(c.SP + 24);
            c.S1 = mm.ReadU32(c.SP + 20);
            c.S0 = mm.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }
    }
}
