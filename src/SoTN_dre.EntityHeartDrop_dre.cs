/*
 * Per-frame entity update routines and a collision helper, all working on an emulated CPU context
 * and memory. Each takes its entity or list pointer in A0 and reserves a frame below SP for the
 * registers it keeps. The three entity routines choose their work from a step halfword at +44. The
 * drop routine picks a handler and a flag bit once, then forwards every frame through Dispatcher.
 * The message box moves through setup, layout, text rendering, animation and a timed teardown. The
 * spawner tracks another entity's position while emitting children every few calls.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_dre {

        /// <summary>
        /// Runs one frame of an entity that is either removed at once or handed to a handler. On
        /// step 0 it turns the parameter at +48 into a flag index (parameter + 280), kept at +180.
        /// If that bit is already set in a fixed byte array, the entity is destroyed and no handler
        /// is called. Otherwise one of two handler addresses is stored at +184 and called with A0 =
        /// the entity on this and every later frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHeartDrop_dre(CpuContext c, IMemory m) {

            PSMemory a = (PSMemory) m;
            // Only RA is saved: the entity pointer copied to A2 is not needed after any call
            // returns.
            c.SP = c.SP - 24u;
            c.A2 = c.A0;
            a.WriteU32(c.SP + 16u, c.RA);
            // A zero step means the first frame; nonzero steps only read the saved flag index and
            // may mark its bit.
            c.V0 = (a.ReadU16(c.A2 + 44u) & 65535u);
            if (c.V0 != 0u) {
                c.V0 = (uint) (c.V0 < 5u ? 1 : 0);
            } else {
                c.V0 = (uint) (c.V0 < 5u ? 1 : 0);
                c.V0 = (a.ReadU16(c.A2 + 48u) & 65535u);
                // Example: parameter 3 gives flag index 283, stored at +180; its bit is 283 & 7 =
                // 3 of the byte 283 >> 3 = 35 past the array start.
                c.A0 = c.V0 + 280u;
                c.V0 = c.A0;
                a.WriteU16(c.A2 + 180u, (ushort) c.V0);
                c.V0 = (c.V0 & 65535u);
                c.V0 = c.V0 >> 3;
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU8(c.At - 16660u);
                c.V1 = c.A0 & 7u;
                c.V0 = (uint) ((int) c.V0 >> ((int) c.V1 & 31));
                c.V0 = c.V0 & 1u;
                // A set bit ends the entity here: DestroyEntity runs and the jump to L1 skips the
                // handler call entirely.
                if (c.V0 == 0u) {
                    c.A0 = c.A0 - 280u;
                } else {
                    c.A0 = c.A0 - 280u;
                    c.A0 = c.A2;
                    c.RA = 2149178276u;
                    DestroyEntity_dre(c, m);
                    goto L1;
                }
                // The parameter indexes a table of 2-byte entries. Values under 128 select the
                // first handler and are kept as is. Values of 128 or more select the second
                // handler and lose 128.
                c.V0 = c.A0 & 65535u;
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = a.ReadU16(c.At + 1632u);
                c.V0 = (uint) (c.A0 < 128u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 2149187584u;
                    c.V0 = c.V0 - 16952u;
                    a.WriteU32(c.A2 + 184u, c.V0);
                } else {
                    c.V0 = 2149187584u;
                    c.V0 = c.V0 - 14372u;
                    a.WriteU32(c.A2 + 184u, c.V0);
                    c.A0 = c.A0 - 128u;
                }
                // The reduced value goes back into +48 with 32768 added; a table value of 130
                // picks the second handler and leaves 32770 in +48.
                c.V0 = 32768u;
                c.V0 = c.A0 + c.V0;
                a.WriteU16(c.A2 + 48u, (ushort) c.V0);
                goto L0;
            }
            // Only steps 1 to 4 with a nonzero byte at +72 set the bit for the index at +180 and
            // move the step to 5, so the bit is written once. An entity later created with the
            // same parameter would find it set and destroy itself on its first frame. Steps of 5
            // or more just dispatch.
            c.A0 = a.ReadU16(c.A2 + 180u);
            if (c.V0 != 0u) {
                c.V0 = (a.ReadU8(c.A2 + 72u) & 255u);
                if (c.V0 == 0u) {
                    c.A1 = c.A0 >> 3;
                } else {
                    c.A1 = c.A0 >> 3;
                    c.A0 = c.A0 & 7u;
                    c.V0 = 1u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    c.V1 = a.ReadU8(c.At - 16660u);
                    c.V0 = c.V0 << ((int) c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.V0 = 5u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    a.WriteU8(c.At - 16660u, (byte) c.V1);
                    a.WriteU16(c.A2 + 44u, (ushort) c.V0);
                }
            } L0: ;
            // Every path except the destroy path reaches this call, so the handler chosen on step
            // 0 keeps running on later frames.
            c.V0 = a.ReadU32(c.A2 + 184u);
            c.A0 = c.A2;
            c.RA = 2149178460u;
            Dispatcher.Call(c, m, c.V0); L1: ;
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
}

        /// <summary>
        /// PreHook.Run gets the first say with this method's ScriptFunctions entry; when it returns
        /// false the implementation is skipped for this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_dre(CpuContext c, IMemory m) {
            if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_dre.EntityMessageBox_dre, c, m)) {
                return;
            }
            EntityMessageBox_dre_Impl(c, m);
        }

        /// <summary>
        /// Runs a boxed text message through five targets chosen by the step at +44 from a fixed
        /// table (step * 4). Shared fields: +100 indexes 52-byte records at a fixed base, +124 is a
        /// text pointer, +128/+130 hold width and height, +134 is a per-target counter and +48 is a
        /// lifetime. Steps of 5 or more do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_dre_Impl(CpuContext c, IMemory m) {

            PSMemory a = (PSMemory) m;
            // S0 keeps the entity pointer across the many calls below; S1 to S3 serve the
            // text-rendering target.
            c.SP = c.SP - 80u;
            a.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 72u, c.RA);
            a.WriteU32(c.SP + 68u, c.S3);
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 60u, c.S1);
            c.V1 = (a.ReadU16(c.S0 + 44u) & 65535u);
            c.V0 = (uint) (c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149122048u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 6676u);
                // Only the five known targets are handled inline; any other table value goes to
                // Dispatcher, and the method returns straight away.
                switch (c.V0) {
                case 2149178548u: goto L0;
                case 2149178776u: goto L1;
                case 2149179252u: goto L3;
                case 2149179468u: goto L4;
                case 2149179728u: goto L7;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    break;
                }
                return;
            // Initialisation: InitializeEntity runs with a fixed descriptor address. Then bit 16
            // of +52 is set and bit 27 flipped, and a zero lifetime at +48 defaults to 96.
            L0: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1124u;
                c.RA = 2149178564u;
                InitializeEntity_dre(c, m);
                c.V1 = 65536u;
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.A0 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 | c.V1;
                c.V1 = 134217728u;
                c.V0 = c.V0 ^ c.V1;
                if (c.A0 != 0u) {
                    a.WriteU32(c.S0 + 52u, c.V0);
                } else {
                    a.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = 96u;
                    a.WriteU16(c.S0 + 48u, (ushort) c.V0);
                }
                // Calls the routine stored at a fixed address with A0 = 4, A1 = 3. Its low 16
                // bits, sign-extended, are a record index. A result of -1 resets the step to 0, so
                // the same request repeats next frame.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 3u;
                c.RA = 2149178628u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint) ((int) c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.A0 != c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    c.V0 = c.A0 << 1;
                    a.WriteU16(c.S0 + 44u, 0);
                    goto L8;
                }
                // Computes index * 52 as ((i*2 + i) * 4 + i) * 4; for example, i = 2 gives 104
                // bytes past the record base.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                a.WriteU32(c.S0 + 100u, c.A0);
                c.V0 = c.V0 | c.V1;
                // Starting at the record itself, each node in the chain gets 8 at +50. The first
                // word of a node links to the next, and a zero link ends the walk.
                if (c.A1 == 0u) {
                    a.WriteU32(c.S0 + 52u, c.V0);
                } else {
                    a.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = 8u;
                    do {
                        Interrupts.Poll(c, m);
                        a.WriteU16(c.A1 + 50u, (ushort) c.V0);
                        c.A1 = a.ReadU32(c.A1);
                    } while (c.A1 != 0u);
                }
                // The text starts with width and height bytes, copied to +128 and +130; the
                // pointer then moves past them so later reads see only the text.
                c.A0 = a.ReadU32(c.S0 + 124u);
                c.V0 = (a.ReadU8(c.A0) & 255u);
                a.WriteU16(c.S0 + 128u, (ushort) c.V0);
                c.V0 = a.ReadU32(c.S0 + 124u);
                c.V1 = (a.ReadU8(c.A0 + 1u) & 255u);
                c.V0 = c.V0 + 2u;
                a.WriteU32(c.S0 + 124u, c.V0);
                a.WriteU16(c.S0 + 130u, (ushort) c.V1);
                goto L8;
            // Clears a 64-wide area at (0, 384) as tall as the text, with A1 to A3 (the colour)
            // zero. It then lays out the record's node chain around the entity's x at +2 and y at
            // +6.
            L1: ;
                c.A0 = c.SP + 32u;
                c.A1 = 0u;
                c.A2 = 0u;
                c.V0 = 384u;
                a.WriteU16(c.SP + 34u, (ushort) c.V0);
                c.V0 = 64u;
                a.WriteU16(c.SP + 32u, 0);
                a.WriteU16(c.SP + 36u, (ushort) c.V0);
                c.V0 = (a.ReadU16(c.S0 + 130u) & 65535u);
                c.A3 = 0u;
                a.WriteU16(c.SP + 38u, (ushort) c.V0);
                c.RA = 2149178824u;
                SoTN_main.ClearImage(c, m);
                c.V1 = a.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                if (c.A1 == 0u) {
                    c.A2 = 0u;
                } else {
                    c.A2 = 0u;
                    c.A0 = 128u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        // Node 0 is centred: its corner is at x - width/2, y - height/2 and its
                        // size bytes are width and height (x = 128, width 64 gives 96). It gets 8
                        // at +50; later nodes get 17.
                        if (c.A2 != 0u) {
                            c.V0 = 3u;
                        } else {
                            c.V0 = 3u;
                            c.V0 = 6u;
                            a.WriteU8(c.A1 + 7u, (byte) c.V0);
                            c.V0 = 16u;
                            a.WriteU16(c.A1 + 26u, (ushort) c.V0);
                            c.V0 = (a.ReadU16(c.S0 + 128u) & 65535u);
                            c.V1 = a.ReadU16(c.S0 + 2u);
                            c.V0 = c.V0 >> 1;
                            c.V1 = c.V1 - c.V0;
                            a.WriteU16(c.A1 + 8u, (ushort) c.V1);
                            c.V0 = (a.ReadU16(c.S0 + 130u) & 65535u);
                            c.V1 = a.ReadU16(c.S0 + 6u);
                            a.WriteU8(c.A1 + 12u, 0);
                            a.WriteU8(c.A1 + 13u, (byte) c.A0);
                            c.V0 = c.V0 >> 1;
                            c.V1 = c.V1 - c.V0;
                            a.WriteU16(c.A1 + 10u, (ushort) c.V1);
                            c.V0 = a.ReadU8(c.S0 + 128u);
                            a.WriteU8(c.A1 + 24u, (byte) c.V0);
                            c.V1 = a.ReadU8(c.S0 + 130u);
                            c.V0 = 417u;
                            a.WriteU16(c.A1 + 14u, (ushort) c.V0);
                            c.V0 = 509u;
                            a.WriteU16(c.A1 + 38u, (ushort) c.V0);
                            c.V0 = 8u;
                            a.WriteU16(c.A1 + 50u, (ushort) c.V0);
                            a.WriteU8(c.A1 + 25u, (byte) c.V1);
                            goto L2;
                        }
                        // Later nodes span from x - width/2 - 4 to x + width/2 + 4; with x = 128
                        // and width 64 that is 92 to 164, written to +8/+32 and +20/+44.
                        a.WriteU8(c.A1 + 7u, (byte) c.V0);
                        c.V1 = (a.ReadU16(c.S0 + 128u) & 65535u);
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                        a.WriteU16(c.A1 + 32u, (ushort) c.V0);
                        a.WriteU16(c.A1 + 8u, (ushort) c.V0);
                        c.V1 = (a.ReadU16(c.S0 + 128u) & 65535u);
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        a.WriteU8(c.A1 + 40u, 0);
                        a.WriteU8(c.A1 + 28u, 0);
                        a.WriteU8(c.A1 + 16u, 0);
                        a.WriteU8(c.A1 + 4u, 0);
                        a.WriteU8(c.A1 + 41u, 0);
                        a.WriteU8(c.A1 + 29u, 0);
                        a.WriteU8(c.A1 + 17u, 0);
                        a.WriteU8(c.A1 + 5u, 0);
                        a.WriteU8(c.A1 + 42u, 0);
                        a.WriteU8(c.A1 + 30u, 0);
                        a.WriteU8(c.A1 + 18u, 0);
                        a.WriteU8(c.A1 + 6u, 0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                        a.WriteU16(c.A1 + 44u, (ushort) c.V0);
                        a.WriteU16(c.A1 + 20u, (ushort) c.V0);
                        c.V0 = 1u;
                        // Node 1 sits 4 above the top edge and sets +6/+18/+30/+42 to 128. Nodes 2
                        // and later sit 4 below the bottom edge and set +5/+17/+29/+41 instead.
                        // All twelve of these bytes were cleared just above, and the chosen y goes
                        // to all four y slots.
                        if (c.A2 == c.V0) {
                            c.V1 = (a.ReadU16(c.S0 + 130u) & 65535u);
                            c.V0 = a.ReadU16(c.S0 + 6u);
                            a.WriteU8(c.A1 + 42u, (byte) c.A0);
                            a.WriteU8(c.A1 + 30u, (byte) c.A0);
                            a.WriteU8(c.A1 + 18u, (byte) c.A0);
                            a.WriteU8(c.A1 + 6u, (byte) c.A0);
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 - 4u;
                        } else {
                            c.V1 = (a.ReadU16(c.S0 + 130u) & 65535u);
                            c.V0 = a.ReadU16(c.S0 + 6u);
                            a.WriteU8(c.A1 + 41u, (byte) c.A0);
                            a.WriteU8(c.A1 + 29u, (byte) c.A0);
                            a.WriteU8(c.A1 + 17u, (byte) c.A0);
                            a.WriteU8(c.A1 + 5u, (byte) c.A0);
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 + 4u;
                        }
                        a.WriteU16(c.A1 + 46u, (ushort) c.V0);
                        a.WriteU16(c.A1 + 34u, (ushort) c.V0);
                        a.WriteU16(c.A1 + 22u, (ushort) c.V0);
                        a.WriteU16(c.A1 + 10u, (ushort) c.V0);
                        c.V0 = 508u;
                        a.WriteU16(c.A1 + 38u, (ushort) c.V0);
                        c.V0 = 17u;
                        a.WriteU16(c.A1 + 50u, (ushort) c.V0);
                    L2: ;
                        c.A1 = a.ReadU32(c.A1);
                        if (c.A1 == 0u) {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                }
                // The step advances by one once the layout is written.
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                goto L6;
            // Renders the text into a byte buffer at a fixed address. First (width/2) * height
            // bytes are zeroed; width 64 and height 16 clear 512 bytes. A non-positive product
            // skips the clearing.
            L3: ;
                c.V0 = a.ReadU16(c.S0 + 128u);
                c.V1 = a.ReadU16(c.S0 + 130u);
                c.V0 = c.V0 >> 1;
                long e = (long) ((int) c.V0) * ((long) ((int) c.V1));
                c.LO = (uint) e;
                c.HI = (uint) (e >> 32);
                c.S2 = 2148007936u;
                c.S2 = c.S2 - 4124u;
                c.S1 = c.S2;
                c.A0 = a.ReadU32(c.S0 + 124u);
                c.A2 = 0u;
                c.V0 = c.LO;
                if ((int) c.V0 <= 0) {
                    a.WriteU16(c.SP + 40u, 0);
                } else {
                    a.WriteU16(c.SP + 40u, 0);
                    while (true) {
                        Interrupts.Poll(c, m);
                        a.WriteU8(c.S1, 0);
                        c.V0 = (a.ReadU16(c.S0 + 128u) & 65535u);
                        c.V1 = a.ReadU16(c.S0 + 130u);
                        c.V0 = c.V0 >> 1;
                        long f = (long) ((int) c.V0) * ((long) ((int) c.V1));
                        c.LO = (uint) f;
                        c.HI = (uint) (f >> 32);
                        c.A2 = c.A2 + 1u;
                        c.V0 = c.LO;
                        c.V0 = (uint) ((int) c.A2 < (int) c.V0 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.S1 = c.S1 + 1u;
                            break;
                        }
                        c.S1 = c.S1 + 1u;
                    }
                    c.S1 = c.S2;
                }
                // In the text loop, byte 0 ends the text and byte 1 is a line break. A break
                // resets the cursor halfword at SP+40 and sets the row start to buffer + width*8,
                // i.e. 16 rows of width/2 bytes. That is counted from the buffer base, so every
                // break lands on the same row.
                c.S3 = 1u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = (a.ReadU8(c.A0) & 255u);
                    if (c.V0 == 0u) {
                        c.A1 = 0u;
                        break;
                    }
                    c.A1 = 0u;
                    if (c.V0 != c.S3) {
                        c.A1 = c.SP + 40u;
                    } else {
                        c.A1 = c.SP + 40u;
                        c.V0 = (a.ReadU16(c.S0 + 128u) & 65535u);
                        c.A0 = c.A0 + 1u;
                        a.WriteU16(c.SP + 40u, 0);
                        c.V0 = c.V0 << 3;
                        c.S1 = c.S2 + c.V0;
                        continue;
                    }
                    // Other bytes go to BlitChar with the text pointer, cursor address, row start
                    // and row pitch width/2; the V0 it returns becomes the new text pointer.
                    c.A3 = (a.ReadU16(c.S0 + 128u) & 65535u);
                    c.A2 = c.S1;
                    c.A3 = c.A3 >> 1;
                    c.RA = 2149179412u;
                    BlitChar_dre(c, m);
                    c.A0 = c.V0;
                }
                // LoadTPage gets the buffer plus stack arguments 384, width and height, with A1 to
                // A3 zero. Then L5 advances the step and clears the counter at +134.
                c.A0 = c.S2;
                c.V0 = 384u;
                a.WriteU32(c.SP + 16u, c.V0);
                c.V0 = (a.ReadU16(c.S0 + 128u) & 65535u);
                c.A2 = 0u;
                a.WriteU32(c.SP + 20u, c.V0);
                c.V0 = (a.ReadU16(c.S0 + 130u) & 65535u);
                c.A3 = 0u;
                a.WriteU32(c.SP + 24u, c.V0);
                c.RA = 2149179460u;
                SoTN_main.LoadTPage(c, m);
                goto L5;
            // Animates the chain over eight calls: +134 counts calls, and this time the chain
            // starts at the pointer in the record's first word, not at the record's own address.
            L4: ;
                c.V0 = (a.ReadU16(c.S0 + 134u) & 65535u);
                c.V1 = a.ReadU32(c.S0 + 100u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 134u, (ushort) c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936u;
                c.At = c.At + c.V0;
                c.A1 = a.ReadU32(c.At + 28652u);
                if (c.A1 == 0u) {
                    c.A2 = 0u;
                } else {
                    c.A2 = 0u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        if (c.A2 == 0u) {
                            c.V0 = a.ReadU16(c.S0 + 130u);
                            c.V1 = a.ReadU16(c.S0 + 134u);
                            c.V0 = c.V0 + 8u;
                            // Offset = (height + 8) * counter / 8, rounded toward zero by the +7
                            // added to negatives; height 16 and counter 3 give 9. Node 0's +34/+46
                            // become its +10 plus the offset, and other nodes' +10/+22 become
                            // their +34 minus it. One byte per node (node 0's +18, others' +41)
                            // drops by 16 and is copied to a partner byte.
                            long g = (long) ((int) c.V0) * ((long) ((int) c.V1));
                            c.LO = (uint) g;
                            c.HI = (uint) (g >> 32);
                            c.V0 = c.LO;
                            if ((int) c.V0 < 0) {
                                c.V0 = c.V0 + 7u;
                            }
                            c.V0 = (uint) ((int) c.V0 >> 3);
                            c.V1 = (a.ReadU16(c.A1 + 10u) & 65535u);
                            c.A0 = (a.ReadU8(c.A1 + 18u) & 255u);
                            c.V1 = c.V1 + c.V0;
                            c.A0 = c.A0 - 16u;
                            a.WriteU16(c.A1 + 46u, (ushort) c.V1);
                            a.WriteU16(c.A1 + 34u, (ushort) c.V1);
                            a.WriteU8(c.A1 + 18u, (byte) c.A0);
                            a.WriteU8(c.A1 + 6u, (byte) c.A0);
                        } else {
                            c.V0 = a.ReadU16(c.S0 + 130u);
                            c.V1 = a.ReadU16(c.S0 + 134u);
                            c.V0 = c.V0 + 8u;
                            long h = (long) ((int) c.V0) * ((long) ((int) c.V1));
                            c.LO = (uint) h;
                            c.HI = (uint) (h >> 32);
                            c.V0 = c.LO;
                            if ((int) c.V0 < 0) {
                                c.V0 = c.V0 + 7u;
                            }
                            c.V0 = (uint) ((int) c.V0 >> 3);
                            c.V1 = (a.ReadU16(c.A1 + 34u) & 65535u);
                            c.A0 = (a.ReadU8(c.A1 + 41u) & 255u);
                            c.V1 = c.V1 - c.V0;
                            c.A0 = c.A0 - 16u;
                            a.WriteU16(c.A1 + 22u, (ushort) c.V1);
                            a.WriteU16(c.A1 + 10u, (ushort) c.V1);
                            a.WriteU8(c.A1 + 41u, (byte) c.A0);
                            a.WriteU8(c.A1 + 29u, (byte) c.A0);
                        }
                        c.A1 = a.ReadU32(c.A1);
                        if (c.A1 == 0u) {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                }
                // Only a counter of exactly 8 advances the step and resets the counter; any other
                // count leaves the step unchanged.
                c.V1 = (a.ReadU16(c.S0 + 134u) & 65535u);
                c.V0 = 8u;
                if (c.V1 != c.V0) {
                    goto L8;
                }
            L5: ;
                c.V0 = a.ReadU16(c.S0 + 44u);
                a.WriteU16(c.S0 + 134u, 0);
                c.V0 = c.V0 + 1u;
            L6: ;
                a.WriteU16(c.S0 + 44u, (ushort) c.V0);
                goto L8;
            // Clears the record's halfword at +50 (the field set to 8 during initialisation) and
            // counts calls in +134. Once the counter exceeds the lifetime at +48 the entity is
            // destroyed, which is the 97th call with the default 96.
            L7: ;
                c.V1 = a.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936u;
                c.At = c.At + c.V0;
                a.WriteU16(c.At + 28702u, 0);
                c.V0 = a.ReadU16(c.S0 + 134u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 134u, (ushort) c.V0);
                c.V1 = (a.ReadU16(c.S0 + 134u) & 65535u);
                c.V0 = (a.ReadU16(c.S0 + 48u) & 65535u);
                c.V0 = (uint) (c.V0 < c.V1 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = c.S0;
                    c.RA = 2149179816u;
                    DestroyEntity_dre(c, m);
                }
            }
            // Common exit restoring S0 to S3 and RA.
            L8: ;
            c.RA = a.ReadU32(c.SP + 72u);
            c.S3 = a.ReadU32(c.SP + 68u);
            c.S2 = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
}

        /// <summary>
        /// Tests a list of (x, y) halfword offsets against the collision routine whose address sits
        /// at a fixed location, and returns one hit bit per pair in V0. The base position is read
        /// at +2 and +6 of the object another fixed location points to. A1's low byte sets the
        /// direction: nonzero adds each x offset, zero subtracts it. Y offsets are always added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckColliderOffsets_dre(CpuContext c, IMemory m) {

            PSMemory a = (PSMemory) m;
            c.SP = c.SP - 88u;
            a.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 76u, c.S1);
            c.S1 = 0u;
            a.WriteU32(c.SP + 80u, c.S2);
            c.S2 = c.A1;
            c.V0 = 255u;
            a.WriteU32(c.SP + 84u, c.RA);
            // The list ends at the halfword 255, checked before any pair is read, so an empty list
            // returns 0.
            goto L2;
        L0: ;
            Interrupts.Poll(c, m);
            if (c.V0 != 0u) {
                // The result shifts left before each pair, so the first pair lands in the highest
                // bit: hit, miss, hit gives 0b101 = 5. Only the low 8 bits are returned, so only
                // the last eight pairs count.
                c.S1 = c.S1 << 1;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15432u);
                c.V0 = (a.ReadU16(c.V0 + 2u) & 65535u);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 + c.A0;
                goto L1;
            } else {
                c.S1 = c.S1 << 1;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15432u);
                c.V1 = (a.ReadU16(c.S0 + 0u) & 65535u);
                c.V0 = (a.ReadU16(c.V0 + 2u) & 65535u);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 - c.V1;
            } L1: ;
            // Both coordinates are truncated to signed 16 bits before the call.
            c.A0 = c.V0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint) ((int) c.A0 >> 16);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.A2 = c.SP + 16u;
            c.A1 = (a.ReadU16(c.V0 + 6u) & 65535u);
            c.V0 = a.ReadU16(c.S0 + 0u);
            c.A3 = 0u;
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = (uint) ((int) c.A1 >> 16);
            // The collision routine gets A0 = x, A1 = y, A2 = an output area at SP+16 and A3 = 0;
            // bit 0 of the first output word marks a hit.
            c.RA = 2149180012u;
                Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.S0 = c.S0 + 2u;
            } else {
                c.S0 = c.S0 + 2u;
                c.S1 = c.S1 | 1u;
            }
            c.V0 = 255u;
        L2: ;
            c.V1 = ((uint) ((short) a.ReadU16(c.S0 + 0u)));
            c.A0 = (a.ReadU16(c.S0 + 0u) & 65535u);
            if (c.V1 != c.V0) {
                c.V0 = c.S2 & 255u;
                goto L0;
            }
            c.V0 = c.S2 & 255u;
            c.V0 = c.S1 & 255u;
            c.RA = a.ReadU32(c.SP + 84u);
            c.S2 = a.ReadU32(c.SP + 80u);
            c.S1 = a.ReadU32(c.SP + 76u);
            c.S0 = a.ReadU32(c.SP + 72u);
            c.SP = c.SP + 88u;
}

        /// <summary>
        /// Follows the entity pointed to by +128 while spawning children. Step 0 initialises from a
        /// fixed descriptor and saves the followed entity's +38 in +140, then runs the step-1 body
        /// in the same call. Steps above 1 do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityUnkId13_dre(CpuContext c, IMemory m) {

            PSMemory a = (PSMemory) m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            c.V1 = (a.ReadU16(c.S0 + 44u) & 65535u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1172u;
            c.RA = 2149180156u;
            InitializeEntity_dre(c, m);
            c.V0 = a.ReadU32(c.S0 + 128u);
            c.V0 = a.ReadU16(c.V0 + 38u);
            a.WriteU16(c.S0 + 140u, (ushort) c.V0);
            L0: ;
            // The byte counter at +124 runs from 0 to 5. The call that finds 5 allocates a slot in
            // a fixed range (start, start + 6016), so one child is made per six calls. A failed
            // allocation still resets the counter.
            c.V0 = (a.ReadU8(c.S0 + 124u) & 255u);
            c.V1 = c.V0 + 1u;
            c.V0 = (uint) (c.V0 < 5u ? 1 : 0);
            if (c.V0 != 0u) {
                a.WriteU8(c.S0 + 124u, (byte) c.V1);
                goto L3;
            } else {
                a.WriteU8(c.S0 + 124u, (byte) c.V1);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149180216u;
                AllocEntity_dre(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u) {
                    c.A0 = 2u;
                } else {
                    c.A0 = 2u;
                    // The child is built by CreateEntityFromEntity with A0 = 2. It then gets 2 at
                    // +38, a fixed handler address at +40, and this entity's +48.
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 2149180240u;
                    CreateEntityFromEntity_dre(c, m);
                    c.V0 = 2u;
                    a.WriteU16(c.S1 + 38u, (ushort) c.V0);
                    c.V0 = 2149187584u;
                    c.V0 = c.V0 - 14788u;
                    a.WriteU32(c.S1 + 40u, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 48u);
                    a.WriteU16(c.S1 + 48u, (ushort) c.V0);
                }
                a.WriteU8(c.S0 + 124u, 0);
            } L3: ;
            // Position +2 and +6 is copied from the followed entity on every call. Once its +38 no
            // longer matches the value saved at step 0, this entity destroys itself.
            c.V0 = a.ReadU32(c.S0 + 128u);
            c.V1 = a.ReadU32(c.S0 + 128u);
            c.V0 = a.ReadU16(c.V0 + 2u);
            a.WriteU16(c.S0 + 2u, (ushort) c.V0);
            c.V0 = a.ReadU16(c.V1 + 6u);
            c.V1 = a.ReadU32(c.S0 + 128u);
            a.WriteU16(c.S0 + 6u, (ushort) c.V0);
            c.V1 = a.ReadU16(c.V1 + 38u);
            c.V0 = a.ReadU16(c.S0 + 140u);
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
                c.RA = 2149180336u;
                DestroyEntity_dre(c, m);
            } L1: ;
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
}

}
