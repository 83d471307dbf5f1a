/*
 * Three register-level routines share one calling pattern: each saves S0, S1 and RA in its own
 * stack frame, takes its main argument in A0, and restores the registers before returning.
 * func_801C5074 indexes a 20-byte record table by the entity's u16 at +48, copies the record into
 * the entity when the u16 at +44 is zero, and then animates it. TE2_BottomCornerText unpacks an
 * 0xFF-escaped byte string into a stack buffer, obtains a chain of 52-byte nodes in the array at
 * 0x80086A9C through the function pointer stored at 0x8003C6B4, and fills four fixed nodes plus
 * one node per nonzero buffer byte. TE2_EntitySoulStealOrb uses the same pointer to claim a node
 * in that array, keeps its index at entity +100, and each later call re-aims the entity and copies
 * one frame record into the node. Both dispatch users treat a sign-extended result of -1 as
 * failure.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
#region SotN_te2
    public static partial class SoTN_te2
    {
        /// <summary>
        /// Takes an entity pointer in A0, kept in S1 throughout so it outlives both calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C5074(CpuContext c, IMemory m)
        {
            var op = (PSMemory)m;
            // 32-byte frame: S0 at +16, S1 at +20, RA at +24, all reloaded before returning.
            c.SP -= 32;
            op.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            op.WriteU32(c.SP + 24, c.RA);
            op.WriteU32(c.SP + 16, c.S0);
            // The u16 at +48 selects the table record and the u16 at +44 picks the branch below.
            c.V1 = op.ReadU16(c.S1 + 48);
            c.A0 = op.ReadU16(c.S1 + 44);
            // These shifts and adds give index * 20, the record size: index 3 gives 12 + 3 = 15,
            // then 60, so the record starts at 0x801810B4 + 60 = 0x801810F0.
            c.V0 = c.V1 << 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 0x8018_0000;
            c.V1 += 0x10B4;
            // Both arms set S0 to the record address; it is set before TE2_InitializeEntity
            // because S0 is callee-saved and survives the call, while V0 and V1 do not.
            if (c.A0 != 0)
            {
                c.S0 = c.V0 + c.V1;
            }
            else
            {
                c.S0 = c.V0 + c.V1;
                // Only when +44 is zero is the entity initialized with the pointer 0x80180958 and
                // then filled from the record.
                c.A0 = 0x8018_0000;
                c.A0 += 0x958;
                c.RA = 0x801C_50BC;
                TE2_InitializeEntity(c, m);
                // Copies record halfwords 0, 2, 4 and 6 to entity +84, +36, +90 and +22, and bytes
                // 8 and 10 to +25 and +24.
                c.V0 = op.ReadU16(c.S0);
                op.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = op.ReadU16(c.S0 + 2);
                op.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.V0 = op.ReadU16(c.S0 + 4);
                op.WriteU16(c.S1 + 90, (ushort)c.V0);
                c.V0 = op.ReadU16(c.S0 + 6);
                op.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = op.ReadU8(c.S0 + 8);
                op.WriteU8(c.S1 + 25, (byte)c.V0);
                c.V0 = op.ReadU8(c.S0 + 10);
                op.WriteU8(c.S1 + 24, (byte)c.V0);
                // The u32 at record +12 replaces entity +52 only when nonzero; a zero keeps
                // whatever initialization left there.
                c.V0 = op.ReadU32(c.S0 + 12);
                if (c.V0 != 0)
                {
                    op.WriteU32(c.S1 + 52, c.V0);
                }
            }
            // Both paths animate with the u32 at record +16 as the first argument and the entity
            // as the second.
            c.A0 = op.ReadU32(c.S0 + 16);
            c.A1 = c.S1;
            c.RA = 0x801C_5124;
            TE2_AnimateEntity(c, m);
            c.RA = op.ReadU32(c.SP + 24);
            c.S1 = op.ReadU32(c.SP + 20);
            c.S0 = op.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }

        /// <summary>
        /// Takes a byte string in A0 and a flag in A1; the low byte of the flag chooses between two
        /// layouts for the nodes built below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_BottomCornerText(CpuContext c, IMemory m)
        {
            var op = (PSMemory)m;
            // 96-byte frame: a 64-byte buffer at SP+16..SP+79, then S0, S1 and RA at +80, +84 and
            // +88.
            c.SP -= 96;
            op.WriteU32(c.SP + 84, c.S1);
            c.S1 = c.A1;
            c.A1 = c.SP + 16;
            op.WriteU32(c.SP + 80, c.S0);
            // S0 will count decode iterations (each uses two buffer slots) and T5 the nonzero
            // bytes written; V0 starts at 63 so the loop below clears 64 bytes.
            c.S0 = 0x0;
            c.T5 = 0x0;
            c.V0 = 0x3F;
            op.WriteU32(c.SP + 88, c.RA);
            while (true)
            {
                Interrupts.Poll(c, m);
                // The write happens before the test, so V0 running from 63 down to -1 clears 64
                // bytes, SP+16 through SP+79.
                op.WriteU8(c.A1, 0);
                c.V0 -= 1;
                if ((int)c.V0 < 0)
                {
                    break;
                }
                c.A1 += 1;
            }
            c.A1 += 0x1;
            // Rewinds to the buffer start; the increment just above has no effect.
            c.A1 = c.SP + 16;
            c.A3 = 0xFF;
            // Decodes the string: a plain byte is copied, 0xFF followed by a nonzero byte copies
            // that byte, and 0xFF 0x00 ends decoding. Each pass fills a first slot and may fill
            // the slot after it.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = op.ReadU8(c.A0);
                if (c.V1 != c.A3)
                {
                    c.A0 += 1;
                }
                else
                {
                    // The escape consumes two source bytes; the byte after 0xFF is what gets
                    // stored.
                    c.A0 += 1;
                    c.V1 = op.ReadU8(c.A0);
                    if (c.V1 == 0)
                    {
                        c.A0 += 1;
                        break;
                    }
                    c.A0 += 1;
                }
                // The first slot is always written, even with a raw zero byte, which counts toward
                // S0 but not T5.
                op.WriteU8(c.A1, (byte)c.V1);
                c.A1 += 1;
                if (c.V1 == 0)
                {
                    c.S0 += 1;
                }
                else
                {
                    c.S0 += 1;
                    c.T5 += 1;
                }
                // Lookahead: if the next source byte is 0xFF, the pair may end decoding or supply
                // a second byte for this pass.
                c.A2 = op.ReadU8(c.A0);
                if (c.A2 == c.A3)
                {
                    c.A0 += 1;
                    c.V1 = op.ReadU8(c.A0);
                    c.V0 = c.V1 & 0xFF;
                    if (c.V0 == 0)
                    {
                        c.A0 += 1;
                        break;
                    }
                    c.A0 += 1;
                    // 0xFF X with X neither 0 nor 0xFF fills the second slot with X. For 0xFF
                    // 0xFF, A0 steps back two so the next pass sees the pair as an escaped 0xFF in
                    // a first slot.
                    if (c.V0 != c.A2)
                    {
                        op.WriteU8(c.A1, (byte)c.V1);
                        c.T5 += 1;
                    }
                    else
                    {
                        c.A0 -= 2;
                    }
                }
                // Skips past the second slot whether or not it was written; an unwritten slot
                // keeps the zero from the clear loop.
                c.A1 += 1;
            }
            // A1 = nonzero bytes + 4, which equals the nodes filled below: the head, three fixed
            // nodes and one per nonzero byte. A0 is 6.
            c.A1 = c.T5 & 0xFFFF;
            c.A0 = 0x6;
            c.V0 = 0x8004_0000;
            c.V0 = op.ReadU32(c.V0 - 0x394C);
            c.A1 = c.A1 + 4;
            c.RA = 0x801C_5210;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits and stored at 0x80096EC4 even when it is
            // -1.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            c.At = 0x8009_0000;
            op.WriteU32(c.At + 0x6EC4, c.V1);
            // -1 skips all node setup and leaves 0x80096EC0 unchanged.
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                // Builds index * 52, the node size: 12 * 13 = 156 for index 3, then 4 * 39, giving
                // 0x80086A9C + 156.
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V1 = 0x8008_0000;
                c.V1 = c.V1 + 0x6A9C;
                c.T4 = c.V0 + c.V1;
                c.V0 = 0x3;
                // Head node: byte +7 becomes 3 and nine bytes from +4 to +0x2A are cleared. Each
                // flag arm then clears +6 and sets two of the cleared bytes to 0x5F or 0xAF.
                op.WriteU8(c.T4 + 0x7, (byte)c.V0);
                c.V0 = c.S1 & 0xFF;
                op.WriteU8(c.T4 + 0x28, 0);
                op.WriteU8(c.T4 + 0x1C, 0);
                op.WriteU8(c.T4 + 0x10, 0);
                op.WriteU8(c.T4 + 0x4, 0);
                op.WriteU8(c.T4 + 0x29, 0);
                op.WriteU8(c.T4 + 0x1D, 0);
                op.WriteU8(c.T4 + 0x11, 0);
                op.WriteU8(c.T4 + 0x5, 0);
                op.WriteU8(c.T4 + 0x2A, 0);
                op.WriteU8(c.T4 + 0x1E, 0);
                op.WriteU8(c.T4 + 0x12, 0);
                if (c.V0 == 0)
                {
                    op.WriteU8(c.T4 + 0x6, 0);
                    c.V0 = 0x5F;
                    op.WriteU8(c.T4 + 0x11, (byte)c.V0);
                    op.WriteU8(c.T4 + 0x5, (byte)c.V0);
                }
                else
                {
                    op.WriteU8(c.T4 + 0x6, 0x0);
                    c.V0 = 0xAF;
                    op.WriteU8(c.T4 + 0x12, (byte)c.V0);
                    op.WriteU8(c.T4 + 0x6, (byte)c.V0);
                }
                // With n passes, flag zero gives S0 = 8n and T5 = 0xD4 - 8n, so T5 + S0 is always
                // 0xD4. A nonzero flag gives S0 = 8n | 4 and T5 = 7. Example n = 5: 172 and 40, or
                // 7 and 44.
                c.V1 = c.S0 << 3;
                c.V0 = c.S1 & 0xFF;
                if (c.V0 == 0)
                {
                    c.S0 = c.V1;
                    c.V0 = 0xD4;
                    c.T5 = c.V0 - c.V1;
                }
                else
                {
                    c.S0 = c.V1;
                    c.S0 = c.V1 | 0x4;
                    c.T5 = 0x7;
                }
                // V1 = T5 + S0, V0 = V1 + 0x20, T2 = T5 + 10, T3 = V1 + 0x18. For 172/40 these are
                // 212, 244, 182 and 236.
                c.V1 = c.T5 + c.S0;
                c.V0 = c.V1 + 0x20;
                c.T2 = c.T5 + 0xA;
                c.T3 = c.V1 + 0x18;
                op.WriteU16(c.T4 + 44, (ushort)c.V0);
                op.WriteU16(c.T4 + 20, (ushort)c.V0);
                c.V0 = 0xD0;
                op.WriteU16(c.T4 + 22, (ushort)c.V0);
                op.WriteU16(c.T4 + 10, (ushort)c.V0);
                c.V0 = 0xDF;
                op.WriteU16(c.T4 + 46, (ushort)c.V0);
                op.WriteU16(c.T4 + 34, (ushort)c.V0);
                c.V0 = 0x1EE;
                op.WriteU16(c.T4 + 38, (ushort)c.V0);
                c.V0 = 0x11;
                c.A1 = 0x1F;
                c.A0 = 0x197;
                op.WriteU16(c.T4 + 50, (ushort)c.V0);
                c.V0 = c.T5 - 0x6;
                c.T1 = 0xCB;
                c.T0 = 0x10;
                c.A2 = 0x18;
                c.A3 = 0x1EF;
                // The head gets T5 at +8 and +32. T5 then moves 16 further, where the per-byte
                // nodes begin (188 in the example), and the u32 at +0 links to the next node.
                op.WriteU16(c.T4 + 32, (ushort)c.T5);
                op.WriteU16(c.T4 + 8, (ushort)c.T5);
                c.T5 = c.T5 + 0x10;
                c.T4 = op.ReadU32(c.T4);
                // Second node: +8 = T5 - 6 (166 in the example). Third node: +8 = T5 + S0 + 0x16
                // (234). Both share the other constants and differ only in byte +12 (0x80 vs
                // 0xA8).
                c.V1 = c.V1 + 0x16;
                op.WriteU16(c.T4 + 8, (ushort)c.V0);
                c.V0 = 0x80;
                op.WriteU16(c.T4 + 0x1A, (ushort)c.A1);
                op.WriteU16(c.T4 + 14, (ushort)c.A0);
                op.WriteU16(c.T4 + 10, (ushort)c.T1);
                op.WriteU8(c.T4 + 12, (byte)c.V0);
                op.WriteU8(c.T4 + 13, (byte)0x0);
                op.WriteU8(c.T4 + 24, (byte)c.T0);
                op.WriteU8(c.T4 + 25, (byte)c.A2);
                op.WriteU16(c.T4 + 38, (ushort)c.A3);
                op.WriteU16(c.T4 + 50, (ushort)0x0);
                c.T4 = op.ReadU32(c.T4);
                c.V0 = 0xA8;
                op.WriteU16(c.T4 + 0x1A, (ushort)c.A1);
                op.WriteU16(c.T4 + 14, (ushort)c.A0);
                op.WriteU16(c.T4 + 8, (ushort)c.V1);
                op.WriteU16(c.T4 + 10, (ushort)c.T1);
                op.WriteU8(c.T4 + 12, (byte)c.V0);
                op.WriteU8(c.T4 + 13, (byte)0x0);
                op.WriteU8(c.T4 + 24, (byte)c.T0);
                op.WriteU8(c.T4 + 25, (byte)c.A2);
                op.WriteU16(c.T4 + 38, (ushort)c.A3);
                op.WriteU16(c.T4 + 50, (ushort)0x0);
                // Fourth node: +7 = 4, +8/+32 from T2, +20/+44 from T3, and fixed halfwords and
                // bytes elsewhere.
                c.T4 = op.ReadU32(c.T4);
                c.V0 = 0x4;
                op.WriteU8(c.T4 + 0x7, (byte)c.V0);
                c.V0 = 0xCD;
                op.WriteU16(c.T4 + 22, (ushort)c.V0);
                op.WriteU16(c.T4 + 10, (ushort)c.V0);
                c.V0 = 0xE1;
                op.WriteU16(c.T4 + 46, (ushort)c.V0);
                op.WriteU16(c.T4 + 34, (ushort)c.V0);
                c.V0 = 0x98;
                op.WriteU8(c.T4 + 36, (byte)c.V0);
                op.WriteU8(c.T4 + 12, (byte)c.V0);
                c.V0 = 0x9C;
                op.WriteU8(c.T4 + 48, (byte)c.V0);
                op.WriteU8(c.T4 + 24, (byte)c.V0);
                c.V0 = 0x2;
                op.WriteU8(c.T4 + 25, (byte)c.V0);
                op.WriteU8(c.T4 + 13, (byte)c.V0);
                c.V0 = 0x16;
                op.WriteU16(c.T4 + 0x1A, (ushort)c.A1);
                op.WriteU16(c.T4 + 14, (ushort)c.A0);
                op.WriteU16(c.T4 + 32, (ushort)c.T2);
                op.WriteU16(c.T4 + 8, (ushort)c.T2);
                op.WriteU16(c.T4 + 44, (ushort)c.T3);
                op.WriteU16(c.T4 + 20, (ushort)c.T3);
                op.WriteU8(c.T4 + 49, (byte)c.V0);
                op.WriteU8(c.T4 + 37, (byte)c.V0);
                op.WriteU16(c.T4 + 38, (ushort)c.A3);
                op.WriteU16(c.T4 + 50, (ushort)0x0);
                c.T4 = op.ReadU32(c.T4);
                // The per-byte loop runs only if the fourth node links onward; it then continues
                // until a link read back is zero.
                if (c.T4 == 0)
                {
                    c.A1 = c.SP + 16;
                }
                else
                {
                    c.A1 = c.SP + 16;
                    // Constants shared by every per-byte node: 0x1E at +0x1A, 0x196 at +14, 8 at
                    // +24 and +25, 0x1F0 at +38.
                    c.T0 = 0x1E;
                    c.A3 = 0x196;
                    c.A0 = 0x8;
                    c.A2 = 0x1F0;
                    do
                    {
                        Interrupts.Poll(c, m);
                        // A zero byte produces no node and only advances the buffer pointer.
                        c.V1 = op.ReadU8(c.A1);
                        if (c.V1 == 0)
                        {
                            c.A1 += 1;
                        }
                        else
                        {
                            c.A1 += 1;
                            // The low nibble times 8 goes to +12 and the high nibble halved goes
                            // to +13: byte 0x5A gives 80 and 40.
                            c.V0 = c.V1 & 0xF;
                            c.V0 = c.V0 << 3;
                            op.WriteU8(c.T4 + 12, (byte)c.V0);
                            c.V0 = c.V1 & 0xF0;
                            c.V0 = c.V0 >> 1;
                            op.WriteU8(c.T4 + 13, (byte)c.V0);
                            c.V0 = 0xD4;
                            op.WriteU16(c.T4 + 0x1A, (ushort)c.T0);
                            op.WriteU16(c.T4 + 14, (ushort)c.A3);
                            op.WriteU8(c.T4 + 25, (byte)c.A0);
                            op.WriteU8(c.T4 + 24, (byte)c.A0);
                            op.WriteU16(c.T4 + 38, (ushort)c.A2);
                            op.WriteU16(c.T4 + 50, (ushort)0x0);
                            op.WriteU16(c.T4 + 8, (ushort)c.T5);
                            op.WriteU16(c.T4 + 10, (ushort)c.V0);
                            c.T4 = op.ReadU32(c.T4);
                        }
                        // The second slot of each pair is handled the same way but gets 0xCC at
                        // +10 instead of 0xD4; both share the x value in T5.
                        c.V1 = op.ReadU8(c.A1);
                        if (c.V1 == 0)
                        {
                            c.A1 += 1;
                        }
                        else
                        {
                            c.A1 += 1;
                            c.V0 = c.V1 & 0xF;
                            c.V0 = c.V0 << 3;
                            op.WriteU8(c.T4 + 12, (byte)c.V0);
                            c.V0 = c.V1 & 0xF0;
                            c.V0 = c.V0 >> 1;
                            op.WriteU8(c.T4 + 13, (byte)c.V0);
                            c.V0 = 0xCC;
                            op.WriteU16(c.T4 + 0x1A, (ushort)c.T0);
                            op.WriteU16(c.T4 + 14, (ushort)c.A3);
                            op.WriteU8(c.T4 + 25, (byte)c.A0);
                            op.WriteU8(c.T4 + 24, (byte)c.A0);
                            op.WriteU16(c.T4 + 38, (ushort)c.A2);
                            op.WriteU16(c.T4 + 50, (ushort)0x0);
                            op.WriteU16(c.T4 + 8, (ushort)c.T5);
                            op.WriteU16(c.T4 + 10, (ushort)c.V0);
                            c.T4 = op.ReadU32(c.T4);
                        }
                        // Only a second byte from 0xF0 to 0xFC makes (b + 0x10) & 0xFF less than
                        // 13 and advances T5 by 12. Any other value, including zero, advances it
                        // by 8: 0xF3 wraps to 3 and gives 12.
                        c.V0 = c.V1 + 0x10;
                        c.V0 = c.V0 & 0xFF;
                        c.V0 = (uint)(c.V0 < 13 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.T5 = c.T5 + 0xC;
                        }
                        else
                        {
                            c.T5 = c.T5 + 0x8;
                        }
                    } while (c.T4 != 0);
                }
                // 0x130 is stored at 0x80096EC0 only after a successful dispatch.
                c.V0 = 0x130;
                c.At = 0x8009_0000;
                op.WriteU32(c.At + 0x6EC0, c.V0);
            }
            c.RA = op.ReadU32(c.SP + 88);
            c.S1 = op.ReadU32(c.SP + 84);
            c.S0 = op.ReadU32(c.SP + 80);
            c.SP += 96;
            return;
        }

        /// <summary>
        /// Takes an entity in A0 and acts on its u16 at +44: 0 sets up, 1 updates each call, and
        /// any other value does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_EntitySoulStealOrb(CpuContext c, IMemory m)
        {
            var op = (PSMemory)m;
            c.SP -= 32;
            op.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            op.WriteU32(c.SP + 24, c.RA);
            op.WriteU32(c.SP + 16, c.S0);
            c.V1 = op.ReadU16(c.S1 + 44);
            if (c.V1 == 0)
            {
                c.V0 = 0x1;
                // Dispatches the pointer at 0x8003C6B4 with A0 = 4 and A1 = 1. A -1 result
                // destroys this entity at once; any other value is a node index in the 52-byte
                // array.
                c.A0 = 0x4;
                c.V0 = 0x8004_0000;
                c.V0 = op.ReadU32(c.V0 - 0x394C);
                c.A1 = 0x1;
                c.RA = 0x801C_5560;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.S0 == c.V0)
                {
                    c.A0 = c.S1;
                    c.RA = 0x801C_56CC;
                    TE2_DestroyEntity(c, m);
                }
                else
                {
                    // Initializes with the pointer 0x801808E0, then loads A0 and A1 for the angle
                    // call below.
                    c.A0 = 0x8018_0000;
                    c.A0 += 0x8E0;
                    c.RA = 0x801C_5584;
                    TE2_InitializeEntity(c, m);
                    c.A0 = c.S1;
                    c.A1 = 0x8007_0000;
                    c.A1 += 0x2E88;
                    // 0x80086ACE is the array base 0x80086A9C plus 0x32, so this writes 8 into
                    // halfword +50 of the claimed node (index * 52 as in TE2_BottomCornerText).
                    c.V0 = c.S0 << 1;
                    c.V0 += c.S0;
                    c.V0 <<= 2;
                    c.V0 += c.S0;
                    c.V0 <<= 2;
                    c.V1 = 0x8;
                    c.At = 0x8008_0000;
                    c.At += c.V0;
                    op.WriteU16(c.At + 0x6ACE, (ushort)c.V1);
                    // Saves the node index at +100 before S0 is reused, clears +84, and sets bit
                    // 0x800000 in the flags at +52.
                    c.V0 = op.ReadU32(c.S1 + 52);
                    c.V1 = 0x80_0000;
                    op.WriteU32(c.S1 + 100, c.S0);
                    op.WriteU16(c.S1 + 84, (ushort)0);
                    c.V0 = c.V0 | c.V1;
                    op.WriteU32(c.S1 + 52, c.V0);
                    c.RA = 0x801C_55D0;
                    // The angle from this entity to the object at 0x80072E88 goes into S0,
                    // replacing the node index.
                    TE2_GetAngleBetweenEntities(c, m);
                    c.S0 = c.V0;
                    // A1 is 1 when (+2 < the s16 at 0x80072E8A and +6 < 113) or when (+2 is not
                    // less and +6 is not less than 113). Otherwise it is 0.
                    c.V1 = (uint)(short)op.ReadU16(c.S1 + 6);
                    c.A0 = 0x8007_0000;
                    c.A0 = (uint)(short)op.ReadU16(c.A0 + 0x2E8A);
                    c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
                    c.V1 = (uint)(short)op.ReadU16(c.S1 + 2);
                    c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                    if (c.V1 == 0)
                    {
                        c.A1 = c.A2 ^ 0x1;
                    }
                    else
                    {
                        c.A1 = c.A2 ^ 0x1;
                        c.A1 = c.A2;
                    }
                    c.V0 = c.A1 & 0xFFFF;
                    // A1 = 1 subtracts one of eight u16 offsets at 0x801810F0, picked by the low 3
                    // bits of Random_te2; A1 = 0 adds it. Random value 5 reads the halfword at
                    // 0x801810FA.
                    if (c.V0 != 0)
                    {
                        c.RA = 0x801C_5610;
                        Random_te2(c, m);
                        c.V0 = c.V0 & 0x7;
                        c.V0 = c.V0 << 1;
                        c.At = 0x8018_0000;
                        c.At += c.V0;
                        c.V0 = op.ReadU16(c.At + 0x10F0);
                        c.V0 = c.S0 - c.V0;
                    }
                    else
                    {
                        c.RA = 0x801C_5634;
                        Random_te2(c, m);
                        c.V0 = c.V0 & 0x7;
                        c.V0 = c.V0 << 1;
                        c.At = 0x8018_0000;
                        c.At += c.V0;
                        c.V0 = op.ReadU16(c.At + 0x10F0);
                        c.V0 = c.V0 + c.S0;
                    }
                    // The result is stored at +124, with +128 = 0x400 and both +126 and +60
                    // cleared; +126 and +128 are raised on later calls.
                    op.WriteU16(c.S1 + 124, (ushort)c.V0);
                    c.V0 = 0x400;
                    op.WriteU16(c.S1 + 128, (ushort)c.V0);
                    op.WriteU16(c.S1 + 126, (ushort)0);
                    op.WriteU16(c.S1 + 60, (ushort)0);
                }
            }
            else
            {
                c.V0 = 0x1;
                if (c.V1 == c.V0)
                {
                    c.V1 = 0x10;
                    // Counts calls in +130. +60 becomes 1 only on the call where the sign-extended
                    // count equals 16.
                    c.V0 = op.ReadU16(c.S1 + 130);
                    c.V0 = c.V0 + 0x1;
                    op.WriteU16(c.S1 + 130, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != c.V1)
                    {
                        c.V0 = 0x1;
                    }
                    else
                    {
                        c.V0 = 0x1;
                        op.WriteU16(c.S1 + 60, (ushort)c.V0);
                    }
                    // A nonzero byte at +72 ends the entity. If the halfword at 0x80072A2A is
                    // still zero, it is set to 1 and 0x80072A2C to 8 first, so a second such event
                    // leaves both unchanged.
                    c.V0 = op.ReadU8(c.S1 + 72);
                    if (c.V0 != 0)
                    {
                        c.V1 = 0x8007_0000;
                        c.V1 = c.V1 + 0x2A2A;
                        c.V0 = op.ReadU16(c.V1);
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x1;
                        }
                        else
                        {
                            c.V0 = 0x1;
                            op.WriteU16(c.V1, (ushort)c.V0);
                            c.V0 = 0x8;
                            c.At = 0x8007_0000;
                            op.WriteU16(c.At + 0x2A2C, (ushort)c.V0);
                        }
                        c.A0 = c.S1;
                        c.RA = 0x801C_56CC;
                        TE2_DestroyEntity(c, m);
                    }
                    else
                    {
                        // While s16 +26 is below 256, +28 grows by 16 and +26 is set to that new
                        // +28 value.
                        c.V0 = (uint)(short)op.ReadU16(c.S1 + 26);
                        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = op.ReadU16(c.S1 + 28);
                            c.V0 = c.V0 + 0x10;
                            op.WriteU16(c.S1 + 28, (ushort)c.V0);
                            op.WriteU16(c.S1 + 26, (ushort)c.V0);
                        }
                        // +126 grows by 2 up to 512 and +128 by 4 up to 2048; each test runs
                        // before its increment.
                        c.V0 = op.ReadU16(c.S1 + 126);
                        c.V0 = (uint)(c.V0 < 512 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = op.ReadU16(c.S1 + 126);
                            c.V0 = c.V0 + 0x2;
                            op.WriteU16(c.S1 + 126, (ushort)c.V0);
                        }
                        c.V0 = op.ReadU16(c.S1 + 128);
                        c.V0 = (uint)(c.V0 < 2048 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = op.ReadU16(c.S1 + 128);
                            c.V0 = c.V0 + 0x4;
                            op.WriteU16(c.S1 + 128, (ushort)c.V0);
                        }
                        c.A1 = 0x8007_0000;
                        c.A1 += 0x2E88;
                        c.A0 = c.S1;
                        c.RA = 0x801C_5754;
                        // The fresh angle, the stored heading at +124 and the step at +126 go to
                        // TE2_GetNormalizedAngle. Its result replaces +124 and is passed with +128
                        // to TE2_UnkEntityFunc0.
                        TE2_GetAngleBetweenEntities(c, m);
                        c.A0 = op.ReadU16(c.S1 + 126);
                        c.A1 = op.ReadU16(c.S1 + 124);
                        c.A2 = c.V0 & 0xFFFF;
                        c.RA = 0x801C_5764;
                        TE2_GetNormalizedAngle(c, m);
                        c.A1 = op.ReadU16(c.S1 + 128);
                        c.A0 = c.V0 & 0xFFFF;
                        op.WriteU16(c.S1 + 124, (ushort)c.V0);
                        c.RA = 0x801C_5774;
                        TE2_UnkEntityFunc0(c, m);
                        c.A0 = c.S1;
                        c.RA = 0x801C_577C;
                        func_801C610C(c, m);
                        // Animates with the pointer 0x80181160. S0 is first reset to the node
                        // whose index was saved at +100, because the writes below target that
                        // node.
                        c.A0 = 0x8018_0000;
                        c.A0 += 0x1160;
                        c.V1 = op.ReadU32(c.S1 + 100);
                        c.A1 = c.S1;
                        c.V0 = c.V1 << 1;
                        c.V0 += c.V1;
                        c.V0 <<= 2;
                        c.V0 += c.V1;
                        c.V0 <<= 2;
                        c.V1 = 0x8008_0000;
                        c.V1 = c.V1 + 0x6A9C;
                        c.S0 = c.V0 + c.V1;
                        c.RA = 0x801C_57B0;
                        TE2_AnimateEntity(c, m);
                        c.V0 = 0x18;
                        op.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                        c.V0 = 0x194;
                        op.WriteU16(c.S0 + 14, (ushort)c.V0);
                        // The frame record address is 0x80181100 + 2 * ((8 * f - 8) & 0xFFFF) for
                        // f at +86, so f = 1 selects the first 16-byte record and f = 3 the one at
                        // 0x80181120.
                        c.V0 = op.ReadU16(c.S1 + 86);
                        c.V1 = 0x8018_0000;
                        c.V1 = c.V1 + 0x1100;
                        c.V0 <<= 3;
                        c.V0 = c.V0 - 0x8;
                        c.V0 = c.V0 & 0xFFFF;
                        c.V0 <<= 1;
                        c.V0 = c.V0 + c.V1;
                        // Record halfwords 0 and 1 offset the entity's +2 and +6 into node +8/+32
                        // and +10/+22. Halfwords 2 and 3 are added to those results for +20/+44
                        // and +34/+46.
                        c.V1 = op.ReadU16(c.S1 + 2);
                        c.A0 = op.ReadU16(c.V0);
                        c.V0 = c.V0 + 0x2;
                        c.V1 = c.V1 + c.A0;
                        op.WriteU16(c.S0 + 32, (ushort)c.V1);
                        op.WriteU16(c.S0 + 8, (ushort)c.V1);
                        c.V1 = op.ReadU16(c.S1 + 6);
                        c.A0 = op.ReadU16(c.V0);
                        c.V0 = c.V0 + 0x2;
                        c.V1 = c.V1 + c.A0;
                        op.WriteU16(c.S0 + 22, (ushort)c.V1);
                        op.WriteU16(c.S0 + 10, (ushort)c.V1);
                        c.V1 = op.ReadU16(c.S0 + 8);
                        c.A0 = op.ReadU16(c.V0);
                        c.V0 = c.V0 + 0x2;
                        c.V1 = c.V1 + c.A0;
                        op.WriteU16(c.S0 + 44, (ushort)c.V1);
                        op.WriteU16(c.S0 + 20, (ushort)c.V1);
                        c.V1 = op.ReadU16(c.S0 + 10);
                        c.A0 = op.ReadU16(c.V0);
                        c.V0 = c.V0 + 0x2;
                        c.V1 = c.V1 + c.A0;
                        op.WriteU16(c.S0 + 46, (ushort)c.V1);
                        op.WriteU16(c.S0 + 34, (ushort)c.V1);
                        // Record bytes 8, 10, 12 and 14 are copied in pairs to node +12/+36,
                        // +13/+25, +24/+48 and +37/+49.
                        c.V1 = op.ReadU8(c.V0);
                        c.V0 = c.V0 + 0x2;
                        op.WriteU8(c.S0 + 36, (byte)c.V1);
                        op.WriteU8(c.S0 + 12, (byte)c.V1);
                        c.V1 = op.ReadU8(c.V0);
                        c.V0 = c.V0 + 0x2;
                        op.WriteU8(c.S0 + 25, (byte)c.V1);
                        op.WriteU8(c.S0 + 13, (byte)c.V1);
                        c.V1 = op.ReadU8(c.V0);
                        op.WriteU8(c.S0 + 48, (byte)c.V1);
                        op.WriteU8(c.S0 + 24, (byte)c.V1);
                        c.V0 = op.ReadU8(c.V0 + 0x2);
                        op.WriteU8(c.S0 + 49, (byte)c.V0);
                        op.WriteU8(c.S0 + 37, (byte)c.V0);
                        // Node +38 takes the entity's halfword at +36, and +50 is cleared,
                        // replacing the 8 written during setup.
                        c.V0 = op.ReadU16(c.S1 + 36);
                        op.WriteU16(c.S0 + 38, (ushort)c.V0);
                        op.WriteU16(c.S0 + 50, (ushort)0x0);
                    }
                }
                else
                {
                    // States other than 0 and 1 return with no memory writes.
                    c.V1 = 0x10;
                }
            }
            c.RA = op.ReadU32(c.SP + 24);
            c.S1 = op.ReadU32(c.SP + 20);
            c.S0 = op.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }
    }
#endregion
}
