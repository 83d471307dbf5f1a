/*
 * Two routines work on a CpuContext register set and emulated memory, taking arguments in A0/A1,
 * reading results from V0, and saving S0, S1 and RA in a stack frame around their work.
 * func_801C1BA0_te4 unpacks a 0xFF-escaped byte string into a zeroed stack buffer and gets an
 * index from a function whose address sits in a fixed global word. When that index is not -1, it
 * fills the 52-byte node at a fixed table base plus index*52 and the nodes linked after it with
 * coordinates and bytes derived from the string. TE4_EntitySoulStealOrb is one step of an entity's
 * state machine. Setup gets an index the same way and picks a randomized heading, and the update
 * grows several fields, turns the heading and copies table-driven offsets into that same node.
 * Both methods share the table base and the global function slot, so an index from that function
 * always names the node at base + index*52.
 */
namespace Recompiled
{
    public static partial class SoTN_te4
    {
        /// <summary>
        /// Takes a source byte address in A0 and a flag in A1, of which only the low byte is
        /// tested. It decodes the source into a stack buffer, then calls the global function with a
        /// count derived from the decoded bytes. A result of -1 skips all node writes and the final
        /// 304 store, and the method only restores its registers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C1BA0_te4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The IMemory argument is cast to PSMemory for the typed reads and writes, so any
            // other implementation makes the cast throw.
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Reserves a 96-byte frame. RA, S1 and S0 go at +88, +84 and +80 and are reloaded at
            // the end, and +16..+79 serves as the 64-byte work buffer.
            c.SP = (uint)((int)c.SP - 96);
            a.WriteU32((uint)((int)c.SP + 88), c.RA);
            a.WriteU32((uint)((int)c.SP + 84), c.S1);
            // S1 keeps the caller's flag for the whole method, because A1 is reused as the buffer
            // cursor.
            c.S1 = c.A1;
            c.A1 = (uint)((int)c.SP + 16);
            a.WriteU32((uint)((int)c.SP + 80), c.S0);
            // S0 counts decoded units and T5 counts non-zero bytes stored. Both must start at zero
            // before decoding.
            c.S0 = 0;
            c.T5 = 0;
            // The counter starts at 63 and the loop exits once it goes negative, so exactly 64
            // bytes (SP+16 to SP+79) are zeroed. The zeros matter because slots the decoder skips
            // must read as empty in the glyph loop.
            c.V0 = 63;
            while (true)
            {
                // Lets the runtime poll interrupts on every pass, as the other loops here also do.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                a.WriteU8((uint)((int)c.A1), (byte)0);
                c.V0 = (uint)((int)c.V0 - 1);
                if ((int)c.V0 < 0)
                {
                    break;
                }
                c.A1 = (uint)((int)c.A1 + 1);
            }
            // This increment has no effect because A1 is overwritten on the next line.
            c.A1 = (uint)((int)c.A1 + 1);
            c.A1 = (uint)((int)c.SP + 16);
            c.A3 = 255;
            // Decodes the source two buffer slots per unit. 0xFF 0x00 ends the string, and 0xFF
            // followed by any other byte yields that byte. A unit's first byte goes to the even
            // slot. If the next source bytes are 0xFF xx, with xx neither 0 nor 0xFF, xx fills the
            // odd slot; otherwise the odd slot stays zero. Example: 41 FF 05 42 FF 00 gives buffer
            // 41 05 42 00 with S0 = 2 and T5 = 3.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = a.ReadU8((uint)((int)c.A0));
                if (c.V1 != c.A3)
                {
                    // A plain byte is consumed and stored as it is.
                    c.A0 = (uint)((int)c.A0 + 1);
                }
                else
                {
                    c.A0 = (uint)((int)c.A0 + 1);
                    c.V1 = a.ReadU8((uint)((int)c.A0));
                    // 0xFF 0x00 in first-byte position stops decoding before anything is stored
                    // for the unit, leaving A0 just past the terminator.
                    if (c.V1 == 0)
                    {
                        c.A0 = (uint)((int)c.A0 + 1);
                        break;
                    }
                    c.A0 = (uint)((int)c.A0 + 1);
                }
                a.WriteU8((uint)((int)c.A1), (byte)c.V1);
                c.A1 = (uint)((int)c.A1 + 1);
                // Every unit counts toward S0, but a stored 0x00 byte does not count toward T5.
                if (c.V1 == 0)
                {
                    c.S0 = (uint)((int)c.S0 + 1);
                }
                else
                {
                    c.S0 = (uint)((int)c.S0 + 1);
                    c.T5 = (uint)((int)c.T5 + 1);
                }
                // Peeks at the next source byte and only consumes it when it is 0xFF.
                c.A2 = a.ReadU8((uint)((int)c.A0));
                if (c.A2 == c.A3)
                {
                    c.A0 = (uint)((int)c.A0 + 1);
                    c.V1 = a.ReadU8((uint)((int)c.A0));
                    c.V0 = c.V1 & 255;
                    if (c.V0 == 0)
                    {
                        c.A0 = (uint)((int)c.A0 + 1);
                        break;
                    }
                    c.A0 = (uint)((int)c.A0 + 1);
                    // 0xFF 0xFF cannot fill the odd slot. A0 steps back two bytes so the next pass
                    // reads the pair as an escaped first byte of a new unit, and this unit's odd
                    // slot stays zero.
                    if (c.V0 != c.A2)
                    {
                        a.WriteU8((uint)((int)c.A1), (byte)c.V1);
                        c.T5 = (uint)((int)c.T5 + 1);
                    }
                    else
                    {
                        c.A0 = (uint)((int)c.A0 - 2);
                    }
                }
                // Always moves to the next unit's even slot, whether or not the odd slot was
                // filled.
                c.A1 = (uint)((int)c.A1 + 1);
            }
            // The called function gets 6 in A0 and the non-zero byte count plus 4, truncated to 16
            // bits, in A1. For the example above that is 3 + 4 = 7.
            c.A1 = c.T5 & 65535;
            c.A0 = 6;
            c.V0 = unchecked((uint)((int)-2147221504));
            // Reads a function address from a fixed global word and runs it through the
            // dispatcher. RA is loaded first with the fixed return address the callee sees.
            c.V0 = a.ReadU32((uint)((int)c.V0 - 14668));
            c.A1 = (uint)((int)c.A1 + 4);
            c.RA = 2149325940;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Sign-extends the low 16 bits of the result, so 0xFFFF becomes -1. The value is
            // stored to a global word before the test, so a -1 result is recorded there too.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            c.At = 2148073472;
            a.WriteU32((uint)((int)c.At + 28356), c.V1);
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                // Multiplies the index by 52 with shifts and adds: ((i*2+i)*4+i)*4. For example,
                // index 3 gives 156, so T4 is the node at base + 156.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = (uint)((int)c.V1 + 27292);
                c.T4 = c.V0 + c.V1;
                c.V0 = 3;
                // The first node gets 3 in byte +7, and eleven bytes in the groups at +4, +16, +28
                // and +40 are cleared before the flag decides which of them to set.
                a.WriteU8((uint)((int)c.T4 + 7), (byte)c.V0);
                c.V0 = c.S1 & 255;
                a.WriteU8((uint)((int)c.T4 + 40), (byte)0);
                a.WriteU8((uint)((int)c.T4 + 28), (byte)0);
                a.WriteU8((uint)((int)c.T4 + 16), (byte)0);
                a.WriteU8((uint)((int)c.T4 + 4), (byte)0);
                a.WriteU8((uint)((int)c.T4 + 41), (byte)0);
                a.WriteU8((uint)((int)c.T4 + 29), (byte)0);
                a.WriteU8((uint)((int)c.T4 + 17), (byte)0);
                a.WriteU8((uint)((int)c.T4 + 5), (byte)0);
                a.WriteU8((uint)((int)c.T4 + 42), (byte)0);
                a.WriteU8((uint)((int)c.T4 + 30), (byte)0);
                a.WriteU8((uint)((int)c.T4 + 18), (byte)0);
                // A zero flag byte puts 95 into bytes +5 and +17, and any other value puts 175
                // into +6 and +18. Byte +6 is cleared in both branches, so in the non-zero branch
                // the clear is immediately overwritten.
                if (c.V0 == 0)
                {
                    a.WriteU8((uint)((int)c.T4 + 6), (byte)0);
                    c.V0 = 95;
                    a.WriteU8((uint)((int)c.T4 + 17), (byte)c.V0);
                    a.WriteU8((uint)((int)c.T4 + 5), (byte)c.V0);
                }
                else
                {
                    a.WriteU8((uint)((int)c.T4 + 6), (byte)0);
                    c.V0 = 175;
                    a.WriteU8((uint)((int)c.T4 + 18), (byte)c.V0);
                    a.WriteU8((uint)((int)c.T4 + 6), (byte)c.V0);
                }
                // The width is units*8. With a zero flag, the start T5 is 212 minus the width, so
                // the span always ends at 212. Otherwise the start is fixed at 7 and the width
                // gets 4 added. With 5 units, a zero flag gives T5 = 172 and end V1 = 212, and a
                // non-zero flag gives S0 = 44, T5 = 7 and V1 = 51.
                c.V1 = c.S0 << 3;
                c.V0 = c.S1 & 255;
                if (c.V0 == 0)
                {
                    c.S0 = c.V1;
                    c.V0 = 212;
                    c.T5 = (uint)((int)c.V0 - (int)c.V1);
                }
                else
                {
                    c.S0 = c.V1;
                    c.S0 = (uint)((int)c.V1 | 4);
                    c.T5 = 7;
                }
                // V1 is start + width. The first node's +20/+44 get end+32, and T2 = start+10 and
                // T3 = end+24 are kept for the fourth node.
                c.V1 = (uint)((int)c.T5 + (int)c.S0);
                c.V0 = (uint)((int)c.V1 + 32);
                c.T2 = (uint)((int)c.T5 + 10);
                c.T3 = (uint)((int)c.V1 + 24);
                a.WriteU16((uint)((int)c.T4 + 44), (ushort)c.V0);
                a.WriteU16((uint)((int)c.T4 + 20), (ushort)c.V0);
                c.V0 = 208;
                a.WriteU16((uint)((int)c.T4 + 22), (ushort)c.V0);
                a.WriteU16((uint)((int)c.T4 + 10), (ushort)c.V0);
                c.V0 = 223;
                a.WriteU16((uint)((int)c.T4 + 46), (ushort)c.V0);
                a.WriteU16((uint)((int)c.T4 + 34), (ushort)c.V0);
                c.V0 = 494;
                a.WriteU16((uint)((int)c.T4 + 38), (ushort)c.V0);
                c.V0 = 17;
                c.A1 = 31;
                c.A0 = 407;
                a.WriteU16((uint)((int)c.T4 + 50), (ushort)c.V0);
                // The second node's +8 uses the start minus 6, computed before T5 is moved below.
                c.V0 = (uint)((int)c.T5 - 6);
                c.T1 = 203;
                c.T0 = 16;
                c.A2 = 24;
                c.A3 = 495;
                a.WriteU16((uint)((int)c.T4 + 32), (ushort)c.T5);
                a.WriteU16((uint)((int)c.T4 + 8), (ushort)c.T5);
                // Glyph placement begins 16 past the start, while the first node's +8/+32 keep the
                // unshifted start.
                c.T5 = (uint)((int)c.T5 + 16);
                // Each node's first word is read as the address of the next node, so the fixed
                // nodes are the first one and the three reached by following it.
                c.T4 = a.ReadU32((uint)((int)c.T4));
                c.V1 = (uint)((int)c.V1 + 22);
                // The second and third nodes get identical fields except +8 (start-6 versus
                // end+22) and byte +12 (128 versus 168).
                a.WriteU16((uint)((int)c.T4 + 8), (ushort)c.V0);
                c.V0 = 128;
                a.WriteU16((uint)((int)c.T4 + 26), (ushort)c.A1);
                a.WriteU16((uint)((int)c.T4 + 14), (ushort)c.A0);
                a.WriteU16((uint)((int)c.T4 + 10), (ushort)c.T1);
                a.WriteU8((uint)((int)c.T4 + 12), (byte)c.V0);
                a.WriteU8((uint)((int)c.T4 + 13), (byte)0);
                a.WriteU8((uint)((int)c.T4 + 24), (byte)c.T0);
                a.WriteU8((uint)((int)c.T4 + 25), (byte)c.A2);
                a.WriteU16((uint)((int)c.T4 + 38), (ushort)c.A3);
                a.WriteU16((uint)((int)c.T4 + 50), (ushort)0);
                c.T4 = a.ReadU32((uint)((int)c.T4));
                c.V0 = 168;
                a.WriteU16((uint)((int)c.T4 + 26), (ushort)c.A1);
                a.WriteU16((uint)((int)c.T4 + 14), (ushort)c.A0);
                a.WriteU16((uint)((int)c.T4 + 8), (ushort)c.V1);
                a.WriteU16((uint)((int)c.T4 + 10), (ushort)c.T1);
                a.WriteU8((uint)((int)c.T4 + 12), (byte)c.V0);
                a.WriteU8((uint)((int)c.T4 + 13), (byte)0);
                a.WriteU8((uint)((int)c.T4 + 24), (byte)c.T0);
                a.WriteU8((uint)((int)c.T4 + 25), (byte)c.A2);
                a.WriteU16((uint)((int)c.T4 + 38), (ushort)c.A3);
                a.WriteU16((uint)((int)c.T4 + 50), (ushort)0);
                c.T4 = a.ReadU32((uint)((int)c.T4));
                c.V0 = 4;
                // The fourth node gets 4 in +7, spans start+10 in +8/+32 to end+24 in +20/+44, and
                // takes fixed values in its other fields.
                a.WriteU8((uint)((int)c.T4 + 7), (byte)c.V0);
                c.V0 = 205;
                a.WriteU16((uint)((int)c.T4 + 22), (ushort)c.V0);
                a.WriteU16((uint)((int)c.T4 + 10), (ushort)c.V0);
                c.V0 = 225;
                a.WriteU16((uint)((int)c.T4 + 46), (ushort)c.V0);
                a.WriteU16((uint)((int)c.T4 + 34), (ushort)c.V0);
                c.V0 = 152;
                a.WriteU8((uint)((int)c.T4 + 36), (byte)c.V0);
                a.WriteU8((uint)((int)c.T4 + 12), (byte)c.V0);
                c.V0 = 156;
                a.WriteU8((uint)((int)c.T4 + 48), (byte)c.V0);
                a.WriteU8((uint)((int)c.T4 + 24), (byte)c.V0);
                c.V0 = 2;
                a.WriteU8((uint)((int)c.T4 + 25), (byte)c.V0);
                a.WriteU8((uint)((int)c.T4 + 13), (byte)c.V0);
                c.V0 = 22;
                a.WriteU16((uint)((int)c.T4 + 26), (ushort)c.A1);
                a.WriteU16((uint)((int)c.T4 + 14), (ushort)c.A0);
                a.WriteU16((uint)((int)c.T4 + 32), (ushort)c.T2);
                a.WriteU16((uint)((int)c.T4 + 8), (ushort)c.T2);
                a.WriteU16((uint)((int)c.T4 + 44), (ushort)c.T3);
                a.WriteU16((uint)((int)c.T4 + 20), (ushort)c.T3);
                a.WriteU8((uint)((int)c.T4 + 49), (byte)c.V0);
                a.WriteU8((uint)((int)c.T4 + 37), (byte)c.V0);
                a.WriteU16((uint)((int)c.T4 + 38), (ushort)c.A3);
                a.WriteU16((uint)((int)c.T4 + 50), (ushort)0);
                // The nodes after the fourth take one glyph each. If the fourth node has no
                // successor, the glyph loop is skipped.
                c.T4 = a.ReadU32((uint)((int)c.T4));
                if (c.T4 == 0)
                {
                    c.A1 = (uint)((int)c.SP + 16);
                }
                else
                {
                    c.A1 = (uint)((int)c.SP + 16);
                    c.T0 = 30;
                    c.A3 = 406;
                    c.A0 = 8;
                    c.A2 = 496;
                    // Walks the buffer two slots per pass. Each non-zero byte fills the current
                    // node and moves on to the next one. Its low nibble*8 goes to +12 and its high
                    // nibble*8 to +13, so 0x23 gives 24 and 16. Even slots write 212 into +10 and
                    // odd slots 204, both at +8 = T5. The loop ends only when a next-node pointer
                    // is zero, not at the end of the buffer.
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = a.ReadU8((uint)((int)c.A1));
                        if (c.V1 == 0)
                        {
                            // A zero slot consumes no node, though the cursor still advances.
                            c.A1 = (uint)((int)c.A1 + 1);
                        }
                        else
                        {
                            c.A1 = (uint)((int)c.A1 + 1);
                            c.V0 = c.V1 & 15;
                            c.V0 = c.V0 << 3;
                            a.WriteU8((uint)((int)c.T4 + 12), (byte)c.V0);
                            c.V0 = c.V1 & 240;
                            c.V0 = c.V0 >> 1;
                            a.WriteU8((uint)((int)c.T4 + 13), (byte)c.V0);
                            c.V0 = 212;
                            a.WriteU16((uint)((int)c.T4 + 26), (ushort)c.T0);
                            a.WriteU16((uint)((int)c.T4 + 14), (ushort)c.A3);
                            a.WriteU8((uint)((int)c.T4 + 25), (byte)c.A0);
                            a.WriteU8((uint)((int)c.T4 + 24), (byte)c.A0);
                            a.WriteU16((uint)((int)c.T4 + 38), (ushort)c.A2);
                            a.WriteU16((uint)((int)c.T4 + 50), (ushort)0);
                            a.WriteU16((uint)((int)c.T4 + 8), (ushort)c.T5);
                            a.WriteU16((uint)((int)c.T4 + 10), (ushort)c.V0);
                            c.T4 = a.ReadU32((uint)((int)c.T4));
                        }
                        c.V1 = a.ReadU8((uint)((int)c.A1));
                        if (c.V1 == 0)
                        {
                            c.A1 = (uint)((int)c.A1 + 1);
                        }
                        else
                        {
                            c.A1 = (uint)((int)c.A1 + 1);
                            c.V0 = c.V1 & 15;
                            c.V0 = c.V0 << 3;
                            a.WriteU8((uint)((int)c.T4 + 12), (byte)c.V0);
                            c.V0 = c.V1 & 240;
                            c.V0 = c.V0 >> 1;
                            a.WriteU8((uint)((int)c.T4 + 13), (byte)c.V0);
                            c.V0 = 204;
                            a.WriteU16((uint)((int)c.T4 + 26), (ushort)c.T0);
                            a.WriteU16((uint)((int)c.T4 + 14), (ushort)c.A3);
                            a.WriteU8((uint)((int)c.T4 + 25), (byte)c.A0);
                            a.WriteU8((uint)((int)c.T4 + 24), (byte)c.A0);
                            a.WriteU16((uint)((int)c.T4 + 38), (ushort)c.A2);
                            a.WriteU16((uint)((int)c.T4 + 50), (ushort)0);
                            a.WriteU16((uint)((int)c.T4 + 8), (ushort)c.T5);
                            a.WriteU16((uint)((int)c.T4 + 10), (ushort)c.V0);
                            c.T4 = a.ReadU32((uint)((int)c.T4));
                        }
                        // The advance depends on the odd-slot byte in V1, which is zero if that
                        // slot was empty. (V1+16)&255 < 13 holds only for 240..252, which advance
                        // T5 by 12. Every other value, including empty, advances it by 8.
                        c.V0 = (uint)((int)c.V1 + 16);
                        c.V0 = c.V0 & 255;
                        c.V0 = c.V0 < 13 ? (uint)1 : (uint)0;
                        if (c.V0 != 0)
                        {
                            c.T5 = (uint)((int)c.T5 + 12);
                        }
                        else
                        {
                            c.T5 = (uint)((int)c.T5 + 8);
                        }
                    } while (c.T4 != 0);
                }
                // Stores 304 into the global word just below the one holding the index (+28352
                // versus +28356), and only when the index was not -1.
                c.V0 = 304;
                c.At = 2148073472;
                a.WriteU32((uint)((int)c.At + 28352), c.V0);
            }
            // Restores S0, S1 and RA from the frame and releases it. This is the only exit path,
            // taken after both the -1 and the normal case.
            c.RA = a.ReadU32((uint)((int)c.SP + 88));
            c.S1 = a.ReadU32((uint)((int)c.SP + 84));
            c.S0 = a.ReadU32((uint)((int)c.SP + 80));
            c.SP = (uint)((int)c.SP + 96);
        }

        /// <summary>
        /// Runs one step for the entity whose address arrives in A0 and stays in S1. The halfword
        /// at +44 selects the step: 0 sets up, 1 updates, and any other value does nothing. The
        /// entity keeps its node index at +100, a heading at +124, two growing values at +126 and
        /// +128, and a tick counter at +130.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE4_EntitySoulStealOrb(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = (uint)((int)c.SP - 32);
            a.WriteU32((uint)((int)c.SP + 24), c.RA);
            a.WriteU32((uint)((int)c.SP + 20), c.S1);
            c.S1 = c.A0;
            a.WriteU32((uint)((int)c.SP + 16), c.S0);
            c.V1 = a.ReadU16((uint)((int)c.S1 + 44));
            if (c.V1 == 0)
            {
                // Asks the same global function for an index with A0 = 4 and A1 = 1. A
                // sign-extended -1 means the entity is destroyed instead of set up.
                c.V0 = 1;
                c.A0 = 4;
                c.V0 = unchecked((uint)((int)-2147221504));
                c.V0 = a.ReadU32((uint)((int)c.V0 - 14668));
                c.A1 = 1;
                c.RA = 2149326788;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295;
                if (c.S0 == c.V0)
                {
                    c.A0 = c.S1;
                    c.RA = 2149327152;
                    TE4_DestroyEntity(c, m);
                }
                else
                {
                    // Passes a fixed address to TE4_InitializeEntity, then writes 8 to +50 of the
                    // node at base + index*52 (27342 - 27292 = 50).
                    c.A0 = 2149056512;
                    c.A0 = (uint)((int)c.A0 + 2216);
                    c.RA = 2149326824;
                    TE4_InitializeEntity(c, m);
                    c.A0 = c.S1;
                    c.A1 = 2147942400;
                    c.A1 = (uint)((int)c.A1 + 11912);
                    c.V0 = c.S0 << 1;
                    c.V0 = c.V0 + c.S0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 8;
                    c.At = 2148007936;
                    c.At = c.At + c.V0;
                    a.WriteU16((uint)((int)c.At + 27342), (ushort)c.V1);
                    c.V0 = a.ReadU32((uint)((int)c.S1 + 52));
                    c.V1 = 8388608;
                    // Stores the index at +100 so the update step finds the same node, clears +84
                    // and sets bit 23 (0x800000) in the word at +52.
                    a.WriteU32((uint)((int)c.S1 + 100), c.S0);
                    a.WriteU16((uint)((int)c.S1 + 84), (ushort)0);
                    c.V0 = c.V0 | c.V1;
                    a.WriteU32((uint)((int)c.S1 + 52), c.V0);
                    c.RA = 2149326900;
                    // Gets the angle from this entity to the record at the fixed address in A1,
                    // and keeps it in S0 across the Random_te4 call.
                    TE4_GetAngleBetweenEntities(c, m);
                    c.S0 = c.V0;
                    c.V1 = (uint)(short)a.ReadU16((uint)((int)c.S1 + 6));
                    c.A0 = 2147942400;
                    c.A0 = (uint)(short)a.ReadU16((uint)((int)c.A0 + 11914));
                    // A2 is 1 when the entity's signed +6 is below 113. A1 equals A2 if the
                    // entity's +2 is below the target's +2, and its inverse otherwise. For
                    // example, +6 = 100 with +2 below the target's gives A1 = 1, so the table
                    // offset is subtracted.
                    c.A2 = (int)c.V1 < 113 ? (uint)1 : (uint)0;
                    c.V1 = (uint)(short)a.ReadU16((uint)((int)c.S1 + 2));
                    c.V1 = (int)c.V1 < (int)c.A0 ? (uint)1 : (uint)0;
                    if (c.V1 == 0)
                    {
                        c.A1 = c.A2 ^ 1;
                    }
                    else
                    {
                        c.A1 = c.A2 ^ 1;
                        c.A1 = c.A2;
                    }
                    c.V0 = c.A1 & 65535;
                    if (c.V0 != 0)
                    {
                        c.RA = 2149326964;
                        // The low three bits of Random_te4's result pick one of eight halfwords in
                        // a fixed table. The heading at +124 is the angle minus or plus that
                        // entry, and only the low 16 bits are stored.
                        Random_te4(c, m);
                        c.V0 = c.V0 & 7;
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU16((uint)((int)c.At + 4292));
                        c.V0 = c.S0 - c.V0;
                    }
                    else
                    {
                        c.RA = 2149327000;
                        Random_te4(c, m);
                        c.V0 = c.V0 & 7;
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU16((uint)((int)c.At + 4292));
                        c.V0 = c.V0 + c.S0;
                    }
                    a.WriteU16((uint)((int)c.S1 + 124), (ushort)c.V0);
                    // Sets +128 to 1024 and clears +126 and +60, the values the update step starts
                    // from.
                    c.V0 = 1024;
                    a.WriteU16((uint)((int)c.S1 + 128), (ushort)c.V0);
                    a.WriteU16((uint)((int)c.S1 + 126), (ushort)0);
                    a.WriteU16((uint)((int)c.S1 + 60), (ushort)0);
                }
            }
            else
            {
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    // The tick counter at +130 is compared signed with 16 after incrementing. +60
                    // is set to 1 only on the pass where the counter equals exactly 16.
                    c.V1 = 16;
                    c.V0 = a.ReadU16((uint)((int)c.S1 + 130));
                    c.V0 = c.V0 + 1;
                    a.WriteU16((uint)((int)c.S1 + 130), (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != c.V1)
                    {
                        c.V0 = 1;
                    }
                    else
                    {
                        c.V0 = 1;
                        a.WriteU16((uint)((int)c.S1 + 60), (ushort)c.V0);
                    }
                    // A non-zero byte at +72 ends the entity. If the halfword at a fixed global
                    // address is still 0, it becomes 1 and the halfword 2 bytes on becomes 8; then
                    // the entity is destroyed.
                    c.V0 = a.ReadU8((uint)((int)c.S1 + 72));
                    if (c.V0 != 0)
                    {
                        c.V1 = 2147942400;
                        c.V1 = (uint)((int)c.V1 + 10794);
                        c.V0 = a.ReadU16((uint)((int)c.V1));
                        if (c.V0 != 0)
                        {
                            c.V0 = 1;
                        }
                        else
                        {
                            c.V0 = 1;
                            a.WriteU16((uint)((int)c.V1), (ushort)c.V0);
                            c.V0 = 8;
                            c.At = 2147942400;
                            a.WriteU16((uint)((int)c.At + 10796), (ushort)c.V0);
                        }
                        c.A0 = c.S1;
                        c.RA = 2149327152;
                        TE4_DestroyEntity(c, m);
                    }
                    else
                    {
                        // While signed +26 is below 256, both +26 and +28 are set to +28 plus 16,
                        // so after the first pass they hold the same value.
                        c.V0 = (uint)(short)a.ReadU16((uint)((int)c.S1 + 26));
                        c.V0 = (int)c.V0 < 256 ? (uint)1 : (uint)0;
                        if (c.V0 != 0)
                        {
                            c.V0 = a.ReadU16((uint)((int)c.S1 + 28));
                            c.V0 = c.V0 + 16;
                            a.WriteU16((uint)((int)c.S1 + 28), (ushort)c.V0);
                            a.WriteU16((uint)((int)c.S1 + 26), (ushort)c.V0);
                        }
                        // +126 grows by 2 while below 512, and +128 grows by 4 while below 2048.
                        // Each stops at the first value at or past its cap; for example, 510
                        // becomes 512 and then stays.
                        c.V0 = a.ReadU16((uint)((int)c.S1 + 126));
                        c.V0 = c.V0 < 512 ? (uint)1 : (uint)0;
                        if (c.V0 != 0)
                        {
                            c.V0 = a.ReadU16((uint)((int)c.S1 + 126));
                            c.V0 = c.V0 + 2;
                            a.WriteU16((uint)((int)c.S1 + 126), (ushort)c.V0);
                        }
                        c.V0 = a.ReadU16((uint)((int)c.S1 + 128));
                        c.V0 = c.V0 < 2048 ? (uint)1 : (uint)0;
                        if (c.V0 != 0)
                        {
                            c.V0 = a.ReadU16((uint)((int)c.S1 + 128));
                            c.V0 = c.V0 + 4;
                            a.WriteU16((uint)((int)c.S1 + 128), (ushort)c.V0);
                        }
                        c.A1 = 2147942400;
                        c.A1 = (uint)((int)c.A1 + 11912);
                        c.A0 = c.S1;
                        c.RA = 2149327288;
                        // Recomputes the angle to the fixed target. TE4_GetNormalizedAngle then
                        // gets +126 in A0, the current heading in A1 and that angle in A2, and its
                        // result becomes the new heading.
                        TE4_GetAngleBetweenEntities(c, m);
                        c.A0 = a.ReadU16((uint)((int)c.S1 + 126));
                        c.A1 = a.ReadU16((uint)((int)c.S1 + 124));
                        c.A2 = c.V0 & 65535;
                        c.RA = 2149327304;
                        TE4_GetNormalizedAngle(c, m);
                        c.A1 = a.ReadU16((uint)((int)c.S1 + 128));
                        c.A0 = c.V0 & 65535;
                        a.WriteU16((uint)((int)c.S1 + 124), (ushort)c.V0);
                        c.RA = 2149327320;
                        // TE4_UnkEntityFunc0 receives the new heading and +128. After it,
                        // func_801C2B70 and TE4_AnimateEntity run on the entity, the latter with a
                        // fixed table address in A0.
                        TE4_UnkEntityFunc0(c, m);
                        c.A0 = c.S1;
                        c.RA = 2149327328;
                        func_801C2B70(c, m);
                        c.A0 = 2149056512;
                        c.A0 = (uint)((int)c.A0 + 4404);
                        c.V1 = a.ReadU32((uint)((int)c.S1 + 100));
                        c.A1 = c.S1;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936;
                        c.V1 = (uint)((int)c.V1 + 27292);
                        // S0 becomes the entity's node at base + index*52, using the index saved
                        // at +100 during setup.
                        c.S0 = c.V0 + c.V1;
                        c.RA = 2149327380;
                        TE4_AnimateEntity(c, m);
                        c.V0 = 24;
                        a.WriteU16((uint)((int)c.S0 + 26), (ushort)c.V0);
                        c.V0 = 404;
                        a.WriteU16((uint)((int)c.S0 + 14), (ushort)c.V0);
                        // The frame number at +86 selects eight halfwords at byte offset (frame*8
                        // - 8)*2. Frame 1 reads entries 0–7, and frame 3 reads entries 16–23.
                        c.V0 = a.ReadU16((uint)((int)c.S1 + 86));
                        c.V1 = 2149056512;
                        c.V1 = (uint)((int)c.V1 + 4308);
                        c.V0 = c.V0 << 3;
                        c.V0 = (uint)((int)c.V0 - 8);
                        c.V0 = c.V0 & 65535;
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.V1;
                        // The first two entries offset the entity's +2 and +6 into the node's
                        // +8/+32 and +10/+22. The next two offset those node values again into
                        // +20/+44 and +34/+46, so each pair builds on the one before.
                        c.V1 = a.ReadU16((uint)((int)c.S1 + 2));
                        c.A0 = a.ReadU16((uint)((int)c.V0));
                        c.V0 = (uint)((int)c.V0 + 2);
                        c.V1 = c.V1 + c.A0;
                        a.WriteU16((uint)((int)c.S0 + 32), (ushort)c.V1);
                        a.WriteU16((uint)((int)c.S0 + 8), (ushort)c.V1);
                        c.V1 = a.ReadU16((uint)((int)c.S1 + 6));
                        c.A0 = a.ReadU16((uint)((int)c.V0));
                        c.V0 = (uint)((int)c.V0 + 2);
                        c.V1 = c.V1 + c.A0;
                        a.WriteU16((uint)((int)c.S0 + 22), (ushort)c.V1);
                        a.WriteU16((uint)((int)c.S0 + 10), (ushort)c.V1);
                        c.V1 = a.ReadU16((uint)((int)c.S0 + 8));
                        c.A0 = a.ReadU16((uint)((int)c.V0));
                        c.V0 = (uint)((int)c.V0 + 2);
                        c.V1 = c.V1 + c.A0;
                        a.WriteU16((uint)((int)c.S0 + 44), (ushort)c.V1);
                        a.WriteU16((uint)((int)c.S0 + 20), (ushort)c.V1);
                        c.V1 = a.ReadU16((uint)((int)c.S0 + 10));
                        c.A0 = a.ReadU16((uint)((int)c.V0));
                        c.V0 = (uint)((int)c.V0 + 2);
                        c.V1 = c.V1 + c.A0;
                        a.WriteU16((uint)((int)c.S0 + 46), (ushort)c.V1);
                        a.WriteU16((uint)((int)c.S0 + 34), (ushort)c.V1);
                        // The last four entries are read as single bytes at each entry's own
                        // address, filling the node byte pairs +12/+36, +13/+25, +24/+48 and
                        // +37/+49.
                        c.V1 = a.ReadU8((uint)((int)c.V0));
                        c.V0 = (uint)((int)c.V0 + 2);
                        a.WriteU8((uint)((int)c.S0 + 36), (byte)c.V1);
                        a.WriteU8((uint)((int)c.S0 + 12), (byte)c.V1);
                        c.V1 = a.ReadU8((uint)((int)c.V0));
                        c.V0 = (uint)((int)c.V0 + 2);
                        a.WriteU8((uint)((int)c.S0 + 25), (byte)c.V1);
                        a.WriteU8((uint)((int)c.S0 + 13), (byte)c.V1);
                        c.V1 = a.ReadU8((uint)((int)c.V0));
                        a.WriteU8((uint)((int)c.S0 + 48), (byte)c.V1);
                        a.WriteU8((uint)((int)c.S0 + 24), (byte)c.V1);
                        c.V0 = a.ReadU8((uint)((int)c.V0 + 2));
                        a.WriteU8((uint)((int)c.S0 + 49), (byte)c.V0);
                        a.WriteU8((uint)((int)c.S0 + 37), (byte)c.V0);
                        // Copies the entity's +36 into node +38 and clears node +50, which setup
                        // had set to 8.
                        c.V0 = a.ReadU16((uint)((int)c.S1 + 36));
                        a.WriteU16((uint)((int)c.S0 + 38), (ushort)c.V0);
                        a.WriteU16((uint)((int)c.S0 + 50), (ushort)0);
                    }
                }
                else
                {
                    // Any step value other than 0 or 1 leaves the entity and its node untouched.
                    c.V1 = 16;
                }
            }
            c.RA = a.ReadU32((uint)((int)c.SP + 24));
            c.S1 = a.ReadU32((uint)((int)c.SP + 20));
            c.S0 = a.ReadU32((uint)((int)c.SP + 16));
            c.SP = (uint)((int)c.SP + 32);
        }
    }
}
