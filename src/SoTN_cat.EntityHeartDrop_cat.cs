/*
 * Two per-frame entity routines that work on a register context and memory, each taking the
 * entity's address in A0 and saving RA (and for the message box S0–S3) in its own stack frame.
 * EntityHeartDrop_cat, on its first step, checks a bit array indexed by the entity's halfword at
 * offset 48 plus 128. If that bit is set it destroys the entity; otherwise it picks a handler
 * address and rewrites the offset-48 value from a table, and on later steps it may set the bit
 * before every frame calls the stored handler. EntityMessageBox_cat is a step machine chosen from
 * a table of code addresses: it sets up the entity and gets a record index, builds a linked chain
 * of drawing nodes around the entity, renders text into a buffer with BlitChar_cat and uploads it,
 * animates the nodes for eight frames, then counts frames and destroys itself. State between
 * frames lives only in entity fields: step at 44, index at 100, text pointer at 124, width and
 * height at 128 and 130, and a frame counter at 134.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_cat
    {
        /// <summary>
        /// The entity pointer arrives in A0 and stays in A2 throughout. Only RA is saved, in a
        /// 24-byte frame, because the body calls out to DestroyEntity_cat or the stored handler.
        /// Step 0 sets the entity up and then falls through to the handler call in the same frame,
        /// unless the flag bit is already set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHeartDrop_cat(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP -= 24u;
            c.A2 = c.A0;
            p.WriteU32(c.SP + 16u, c.RA);
            // The halfword at offset 44 is the step; zero means the entity has not been set up
            // yet.
            c.V0 = (uint)p.ReadU16(c.A2 + 44u);
            if (c.V0 == 0u)
            {
                c.V0 = ((c.V0 < 5u) ? 1u : 0u);
                c.V0 = (uint)p.ReadU16(c.A2 + 48u);
                // The flag index is the offset-48 halfword plus 128. It is kept at offset 180 so
                // later frames can set the same bit without recomputing it.
                c.A0 = c.V0 + 128u;
                c.V0 = c.A0;
                p.WriteU16(c.A2 + 180u, (ushort)c.V0);
                c.V0 &= 65535u;
                // Bit-array lookup: the byte index is index>>3 and the bit is index&7, so index
                // 300 gives byte 37, bit 4. A set bit sends the entity straight to
                // DestroyEntity_cat.
                c.V0 >>= 3;
                c.At = 2147745792u;
                c.At += c.V0;
                c.V0 = p.ReadU8(c.At - 16660u);
                c.V1 = c.A0 & 7u;
                c.V0 = (uint)((int)c.V0 >> (int)(c.V1 & 31));
                c.V0 &= 1u;
                if (c.V0 == 0u)
                {
                    c.V1 = 65408u;
                }
                else
                {
                    c.V1 = 65408u;
                    c.A0 = c.A2;
                    c.RA = 0x801C4654u;
                    // The jump to L1 skips the handler call, so a destroyed entity runs nothing
                    // more this frame.
                    DestroyEntity_cat(c, m);
                    goto L1;
                }
                // 65408 is 65536-128, so A0 becomes the offset-48 value plus 65536. The low 16
                // bits taken next are therefore exactly that original value, used as a halfword
                // index (two bytes per entry) into a table.
                c.A0 += c.V1;
                c.V0 = c.A0 & 65535u;
                c.V0 <<= 1;
                c.At = 2149056512u;
                c.At += c.V0;
                c.A0 = (uint)p.ReadU16(c.At + 5964u);
                // Table values below 128 select the first handler address and are kept as they
                // are. Values of 128 or more select the second handler and have 128 removed,
                // because 65408 is added and the 16-bit store below wraps.
                c.V0 = ((c.A0 < (uint)128) ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.V0 = 2149318656u;
                    c.V0 += 10360u;
                    p.WriteU32(c.A2 + 184u, c.V0);
                }
                else
                {
                    c.V0 = 2149318656u;
                    c.V0 += 12940u;
                    p.WriteU32(c.A2 + 184u, c.V0);
                    c.A0 += c.V1;
                }
                // Adding 32768 sets the top bit of the stored halfword. For example, table value 3
                // stores 32771, and table value 130 stores 130-128+32768 = 32770.
                c.V0 = 32768u;
                c.V0 = c.A0 + c.V0;
                p.WriteU16(c.A2 + 48u, (ushort)c.V0);
            }
            else
            {
                // Steps 1 to 4 may record the bit; step 5 and above only run the handler.
                c.V0 = ((c.V0 < 5u) ? 1u : 0u);
                c.A0 = (uint)p.ReadU16(c.A2 + 180u);
                if (c.V0 != 0u)
                {
                    // A nonzero byte at offset 72 sets the bit saved at offset 180, the same bit
                    // checked at step 0. It also moves the step to 5, so this path runs at most
                    // once per entity, and a later entity with the same index is destroyed at its
                    // step 0.
                    c.V0 = p.ReadU8(c.A2 + 72u);
                    if (c.V0 == 0u)
                    {
                        c.A1 = c.A0 >> 3;
                    }
                    else
                    {
                        c.A1 = c.A0 >> 3;
                        c.A0 &= 7u;
                        c.V0 = 1u;
                        c.At = 2147745792u;
                        c.At += c.A1;
                        c.V1 = p.ReadU8(c.At - 16660u);
                        c.V0 <<= (int)(c.A0 & 31);
                        c.V1 |= c.V0;
                        c.V0 = 5u;
                        c.At = 2147745792u;
                        c.At += c.A1;
                        p.WriteU8(c.At - 16660u, (byte)c.V1);
                        p.WriteU16(c.A2 + 44u, (ushort)c.V0);
                    }
                }
            }
            // Every path except the destroy path ends here, calling the address stored at offset
            // 184 with the entity in A0, including on the frame where step 0 ran.
            c.V0 = (uint)p.ReadU32(c.A2 + 184u);
            c.A0 = c.A2;
            c.RA = 0x801C4710u;
            Dispatcher.Call(c, m, c.V0);
            L1:
            c.RA = (uint)p.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }

        /// <summary>
        /// Saves S0–S3 and RA in an 80-byte frame, keeps the entity in S0, and branches on the step
        /// at offset 44 through a table of code addresses at a fixed base plus step*4. Steps of 5
        /// or more skip straight to the epilogue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_cat(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP -= 80u;
            p.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 72u, c.RA);
            p.WriteU32(c.SP + 68u, c.S3);
            p.WriteU32(c.SP + 64u, c.S2);
            p.WriteU32(c.SP + 60u, c.S1);
            c.V1 = (uint)p.ReadU16(c.S0 + 44u);
            c.V0 = ((c.V1 < 5u) ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(c.V1 << 2);
            }
            else
            {
                c.V0 = (uint)(c.V1 << 2);
                c.At = 2149253120u;
                c.At += c.V0;
                c.V0 = (uint)p.ReadU32(c.At + 26944u);
                // The known table targets are mapped onto local labels by address. Any other
                // address is called through Dispatcher.Call, and the routine returns straight
                // after it.
                switch (c.V0)
                {
                    case 2149336936u:
                    case 2149337164u:
                    case 2149337640u:
                    case 2149337856u:
                    case 2149338116u: goto Dcase_0;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
                Dcase_0:
                switch (c.V0)
                {
                    case 2149336936u: goto Lcase_0;
                    case 2149337164u: goto Lcase_1;
                    case 2149337640u: goto Lcase_3;
                    case 2149337856u: goto Lcase_4;
                    case 2149338116u: goto Lcase_7;
                }

                Lcase_0:
                c.A0 = 2149056512u;
                c.A0 += 4392u;
                c.RA = 0x801C4778u;
                InitializeEntity_cat(c, m);
                c.V1 = 65536u;
                c.V0 = (uint)p.ReadU32(c.S0 + 52u);
                c.A0 = (uint)p.ReadU16(c.S0 + 48u);
                c.V0 |= c.V1;
                c.V1 = 134217728u;
                c.V0 ^= c.V1;
                // A zero halfword at offset 48 is replaced with 96. This value is the frame limit
                // compared against the counter in the final step.
                if (c.A0 != 0u)
                {
                    p.WriteU32(c.S0 + 52u, c.V0);
                }
                else
                {
                    p.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = 96u;
                    p.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
                // Calls the function whose address is stored at a fixed location, with arguments 4
                // and 3. The low 16 bits of the result, sign-extended, are an index, and -1 is
                // handled as a failure.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = (uint)p.ReadU32(c.V0 - 14408u);
                c.A1 = 3u;
                c.RA = 0x801C47B8u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 <<= 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    // On -1 the step is reset to 0 and nothing else is set up this frame.
                    p.WriteU16(c.S0 + 44u, (ushort)0);
                    goto L8;
                }
                // The shift-and-add computes index*52: 2i+i = 3i, times 4 is 12i, plus i is 13i,
                // times 4 is 52i, so index 2 gives 104. A1 is the address of that 52-byte record,
                // and the record's first word links to the next node.
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V1 = 2148007936u;
                c.V1 += 28652u;
                c.A1 = c.V0 + c.V1;
                c.V0 = (uint)p.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                // The index is saved at offset 100 so later steps reach the same record. Bit 23
                // (8388608) is also set in the flags word.
                p.WriteU32(c.S0 + 100u, c.A0);
                c.V0 |= c.V1;
                if (c.A1 == 0u)
                {
                    p.WriteU32(c.S0 + 52u, c.V0);
                }
                else
                {
                    p.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = 8u;
                    // Walks the chain starting at the record itself, writing 8 to offset 50 of
                    // each node until a link of zero.
                    do
                    {
                        Interrupts.Poll(c, m);
                        p.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        c.A1 = (uint)p.ReadU32(c.A1);
                    } while (c.A1 != 0);
                }
                // The text at offset 124 begins with two bytes, width then height, stored as
                // halfwords at 128 and 130. The pointer is then moved past them so it addresses
                // the characters.
                c.A0 = (uint)p.ReadU32(c.S0 + 124u);
                c.V0 = (uint)p.ReadU8(c.A0);
                p.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = (uint)p.ReadU32(c.S0 + 124u);
                c.V1 = (uint)p.ReadU8(c.A0 + 1u);
                c.V0 += 2u;
                p.WriteU32(c.S0 + 124u, c.V0);
                p.WriteU16(c.S0 + 130u, (ushort)c.V1);
                // This path does not advance the step field.
                goto L8;

                Lcase_1:
                c.A0 = c.SP + 32u;
                c.A1 = 0u;
                c.A2 = 0u;
                c.V0 = 384u;
                p.WriteU16(c.SP + 34u, (ushort)c.V0);
                c.V0 = 64u;
                p.WriteU16(c.SP + 32u, (ushort)0);
                p.WriteU16(c.SP + 36u, (ushort)c.V0);
                c.V0 = (uint)p.ReadU16(c.S0 + 130u);
                c.A3 = 0u;
                p.WriteU16(c.SP + 38u, (ushort)c.V0);
                c.RA = 0x801C487Cu;
                SoTN_main.ClearImage(c, m);
                // Recomputes the same 52-byte record address from the index at offset 100.
                c.V1 = (uint)p.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V1 = 2148007936u;
                c.V1 += 28652u;
                c.A1 = c.V0 + c.V1;
                if (c.A1 == 0u)
                {
                    c.A2 = 0u;
                }
                else
                {
                    c.A2 = 0u;
                    c.A0 = (uint)128;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // Node 0 (the record itself) gets the box body: byte 6 at offset 7, and a
                        // corner at offsets 8 and 10 centred on the entity position (offsets 2 and
                        // 6). It also gets the width and height bytes at 24 and 25, plus fixed
                        // values at 14, 26, 38 and 50.
                        if (c.A2 != 0u)
                        {
                            c.V0 = 3u;
                        }
                        else
                        {
                            c.V0 = 3u;
                            c.V0 = (uint)6;
                            p.WriteU8(c.A1 + 7u, (byte)c.V0);
                            c.V0 = (uint)16;
                            p.WriteU16(c.A1 + 26u, (ushort)c.V0);
                            c.V0 = (uint)p.ReadU16(c.S0 + 128u);
                            c.V1 = (uint)p.ReadU16(c.S0 + 2u);
                            c.V0 >>= 1;
                            // For example, entity x of 160 and width 128 give a left edge of
                            // 160-64 = 96.
                            c.V1 -= c.V0;
                            p.WriteU16(c.A1 + 8u, (ushort)c.V1);
                            c.V0 = (uint)p.ReadU16(c.S0 + 130u);
                            c.V1 = (uint)p.ReadU16(c.S0 + 6u);
                            p.WriteU8(c.A1 + 12u, (byte)0);
                            p.WriteU8(c.A1 + 13u, (byte)c.A0);
                            c.V0 >>= 1;
                            c.V1 -= c.V0;
                            p.WriteU16(c.A1 + 10u, (ushort)c.V1);
                            c.V0 = (uint)p.ReadU8(c.S0 + 128u);
                            p.WriteU8(c.A1 + 24u, (byte)c.V0);
                            c.V1 = (uint)p.ReadU8(c.S0 + 130u);
                            c.V0 = (uint)417;
                            p.WriteU16(c.A1 + 14u, (ushort)c.V0);
                            c.V0 = (uint)509;
                            p.WriteU16(c.A1 + 38u, (ushort)c.V0);
                            c.V0 = (uint)8;
                            p.WriteU16(c.A1 + 50u, (ushort)c.V0);
                            p.WriteU8(c.A1 + 25u, (byte)c.V1);
                            goto L2;
                        }

                        // Later nodes get byte 3 at offset 7. They span from 4 left of the box (x
                        // at 8 and 32 is x-w/2-4) to 4 right of it (x at 20 and 44 is x+w/2+4).
                        // All bytes in the triples 4–6, 16–18, 28–30 and 40–42 are zeroed first.
                        p.WriteU8(c.A1 + 7u, (byte)c.V0);
                        c.V1 = (uint)p.ReadU16(c.S0 + 128u);
                        c.V0 = (uint)p.ReadU16(c.S0 + 2u);
                        c.V1 >>= 1;
                        c.V0 -= c.V1;
                        c.V0 -= 4u;
                        p.WriteU16(c.A1 + 32u, (ushort)c.V0);
                        p.WriteU16(c.A1 + 8u, (ushort)c.V0);
                        c.V1 = (uint)p.ReadU16(c.S0 + 128u);
                        c.V0 = (uint)p.ReadU16(c.S0 + 2u);
                        p.WriteU8(c.A1 + 40u, (byte)0);
                        p.WriteU8(c.A1 + 28u, (byte)0);
                        p.WriteU8(c.A1 + 16u, (byte)0);
                        p.WriteU8(c.A1 + 4u, (byte)0);
                        p.WriteU8(c.A1 + 41u, (byte)0);
                        p.WriteU8(c.A1 + 29u, (byte)0);
                        p.WriteU8(c.A1 + 17u, (byte)0);
                        p.WriteU8(c.A1 + 5u, (byte)0);
                        p.WriteU8(c.A1 + 42u, (byte)0);
                        p.WriteU8(c.A1 + 30u, (byte)0);
                        p.WriteU8(c.A1 + 18u, (byte)0);
                        p.WriteU8(c.A1 + 6u, (byte)0);
                        c.V1 >>= 1;
                        c.V0 += c.V1;
                        c.V0 += 4u;
                        p.WriteU16(c.A1 + 44u, (ushort)c.V0);
                        p.WriteU16(c.A1 + 20u, (ushort)c.V0);
                        c.V0 = 1u;
                        // Node 1 sits 4 above the top edge (y-h/2-4) and sets the third byte of
                        // each triple (6, 18, 30, 42) to 128. Every later node sits 4 below the
                        // bottom edge and sets the second byte (5, 17, 29, 41) instead.
                        if (c.A2 == c.V0)
                        {
                            c.V1 = (uint)p.ReadU16(c.S0 + 130u);
                            c.V0 = (uint)p.ReadU16(c.S0 + 6u);
                            p.WriteU8(c.A1 + 42u, (byte)c.A0);
                            p.WriteU8(c.A1 + 30u, (byte)c.A0);
                            p.WriteU8(c.A1 + 18u, (byte)c.A0);
                            p.WriteU8(c.A1 + 6u, (byte)c.A0);
                            c.V1 >>= 1;
                            c.V0 -= c.V1;
                            c.V0 -= 4u;
                        }
                        else
                        {
                            c.V1 = (uint)p.ReadU16(c.S0 + 130u);
                            c.V0 = (uint)p.ReadU16(c.S0 + 6u);
                            p.WriteU8(c.A1 + 41u, (byte)c.A0);
                            p.WriteU8(c.A1 + 29u, (byte)c.A0);
                            p.WriteU8(c.A1 + 17u, (byte)c.A0);
                            p.WriteU8(c.A1 + 5u, (byte)c.A0);
                            c.V1 >>= 1;
                            c.V0 += c.V1;
                            c.V0 += 4u;
                        }
                        // The same y goes to all four coordinate pairs, and each of these nodes
                        // gets 508 at offset 38 and 17 at offset 50.
                        p.WriteU16(c.A1 + 46u, (ushort)c.V0);
                        p.WriteU16(c.A1 + 34u, (ushort)c.V0);
                        p.WriteU16(c.A1 + 22u, (ushort)c.V0);
                        p.WriteU16(c.A1 + 10u, (ushort)c.V0);
                        c.V0 = 508u;
                        p.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V0 = 17u;
                        p.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        L2:
                        c.A1 = (uint)p.ReadU32(c.A1);
                        if (c.A1 == 0u)
                        {
                            break;
                        }
                        c.A2 += 1u;
                    }
                    // A finished walk advances the step by one; L6 is the shared store of the new
                    // step.
                    c.A2 += 1u;
                }
                c.V0 = (uint)p.ReadU16(c.S0 + 44u);
                c.V0 += 1u;
                L6:
                p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L8;

                Lcase_3:
                c.V0 = (uint)p.ReadU16(c.S0 + 128u);
                c.V1 = (uint)p.ReadU16(c.S0 + 130u);
                c.V0 >>= 1;
                c.LO = (uint)((int)c.V0 * (int)c.V1);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                c.S2 = 2148007936u;
                c.S2 -= 4124u;
                c.S1 = c.S2;
                c.A0 = (uint)p.ReadU32(c.S0 + 124u);
                c.A2 = 0u;
                c.V0 = c.LO;
                if ((int)c.V0 <= 0)
                {
                    // The halfword at SP+40 is passed to BlitChar_cat by address and is reset to 0
                    // on each line break.
                    p.WriteU16(c.SP + 40u, (ushort)0);
                }
                else
                {
                    p.WriteU16(c.SP + 40u, (ushort)0);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        p.WriteU8(c.S1, (byte)0);
                        c.V0 = (uint)p.ReadU16(c.S0 + 128u);
                        c.V1 = (uint)p.ReadU16(c.S0 + 130u);
                        c.V0 >>= 1;
                        c.LO = (uint)((int)c.V0 * (int)c.V1);
                        c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                        c.A2 += 1u;
                        c.V0 = c.LO;
                        c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.S1 += 1u;
                    }
                    c.S1 += 1u;
                    c.S1 = c.S2;
                }
                c.S3 = 1u;
                do
                {
                    Interrupts.Poll(c, m);
                    // Byte 0 ends the text. Byte 1 moves the write position to S2 plus width*8,
                    // which is 16 rows of width/2 bytes, always measured from the buffer start
                    // rather than from the current position.
                    c.V0 = (uint)p.ReadU8(c.A0);
                    if (c.V0 == 0u)
                    {
                        c.A1 = 0u;
                        break;
                    }
                    else
                    {
                        c.A1 = 0u;
                        if (c.V0 != c.S3)
                        {
                            c.A1 = c.SP + 40u;
                        }
                        else
                        {
                            c.A1 = c.SP + 40u;
                            c.V0 = (uint)p.ReadU16(c.S0 + 128u);

                            c.A0 += 1u;
                            p.WriteU16(c.SP + 40u, (ushort)0);
                            c.V0 <<= 3;
                            c.S1 = c.S2 + c.V0;
                            continue;
                        }
                    }
                    // Any other byte is drawn by BlitChar_cat, given the text pointer, the SP+40
                    // address, the write position and the row length width/2. Its V0 result
                    // becomes the next text pointer.
                    c.A3 = (uint)p.ReadU16(c.S0 + 128u);
                    c.A2 = c.S1;
                    c.A3 >>= 1;
                    c.RA = 0x801C4AC8u;
                    BlitChar_cat(c, m);
                    c.A0 = c.V0;
                } while (true);
                // Uploads the buffer with A1–A3 zero and the stack arguments y=384, width and
                // height, the same area cleared in the previous step. L5 then clears the counter
                // at 134 and advances the step.
                c.A0 = c.S2;
                c.V0 = 384u;
                p.WriteU32(c.SP + 16u, c.V0);
                c.V0 = (uint)p.ReadU16(c.S0 + 128u);
                c.A2 = 0u;
                p.WriteU32(c.SP + 20u, c.V0);
                c.V0 = (uint)p.ReadU16(c.S0 + 130u);
                c.A3 = 0u;
                p.WriteU32(c.SP + 24u, c.V0);
                c.RA = 0x801C4AF8u;
                SoTN_main.LoadTPage(c, m);
                goto L5;

                Lcase_4:
                c.V0 = (uint)p.ReadU16(c.S0 + 134u);
                c.V1 = (uint)p.ReadU32(c.S0 + 100u);
                c.V0 += 1u;
                p.WriteU16(c.S0 + 134u, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.At = 2148007936u;
                c.At += c.V0;
                c.A1 = (uint)p.ReadU32(c.At + 28652u);
                if (c.A1 == 0u)
                {
                    c.A2 = 0u;
                }
                else
                {
                    c.A2 = 0u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        if (c.A2 == 0u)
                        {
                            // The per-frame offset is ((height+8)*counter)/8, rounded toward zero
                            // by adding 7 before the shift when negative; height 16 on frame 3
                            // gives 24*3/8 = 9. This node's pair at 34 and 46 becomes its y at 10
                            // plus the offset, and bytes 18 and 6 drop by 16.
                            c.V0 = (uint)p.ReadU16(c.S0 + 130u);
                            c.V1 = (uint)p.ReadU16(c.S0 + 134u);
                            c.V0 += 8u;
                            c.LO = (uint)((int)c.V0 * (int)c.V1);
                            c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0)
                            {
                                c.V0 += 7u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            c.V1 = (uint)p.ReadU16(c.A1 + 10u);
                            c.A0 = (uint)p.ReadU8(c.A1 + 18u);
                            c.V1 += c.V0;
                            c.A0 -= 16u;
                            p.WriteU16(c.A1 + 46u, (ushort)c.V1);
                            p.WriteU16(c.A1 + 34u, (ushort)c.V1);
                            p.WriteU8(c.A1 + 18u, (byte)c.A0);
                            p.WriteU8(c.A1 + 6u, (byte)c.A0);
                        }
                        else
                        {
                            // Other nodes set the pair at 10 and 22 to their y at 34 minus the
                            // offset, and bytes 41 and 29 drop by 16.
                            c.V0 = (uint)p.ReadU16(c.S0 + 130u);
                            c.V1 = (uint)p.ReadU16(c.S0 + 134u);
                            c.V0 += 8u;
                            c.LO = (uint)((int)c.V0 * (int)c.V1);
                            c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0)
                            {
                                c.V0 += 7u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            c.V1 = (uint)p.ReadU16(c.A1 + 34u);
                            c.A0 = (uint)p.ReadU8(c.A1 + 41u);
                            c.V1 -= c.V0;
                            c.A0 -= 16u;
                            p.WriteU16(c.A1 + 22u, (ushort)c.V1);
                            p.WriteU16(c.A1 + 10u, (ushort)c.V1);
                            p.WriteU8(c.A1 + 41u, (byte)c.A0);
                            p.WriteU8(c.A1 + 29u, (byte)c.A0);
                        }
                        c.A1 = (uint)p.ReadU32(c.A1);
                        if (c.A1 == 0u)
                        {
                            break;
                        }
                        c.A2 += 1u;
                    }
                    c.A2 += 1u;
                }
                // When the counter reaches 8, it is cleared and the step advances through L5.
                // Before that the routine returns with the step unchanged.
                c.V1 = (uint)p.ReadU16(c.S0 + 134u);
                c.V0 = (uint)8;
                if (c.V1 != c.V0)
                {
                    goto L8;
                }

                L5:
                c.V0 = (uint)p.ReadU16(c.S0 + 44u);
                p.WriteU16(c.S0 + 134u, (ushort)0);
                c.V0 += 1u;
                goto L6;

                Lcase_7:
                c.V1 = (uint)p.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.At = 2148007936u;
                c.At += c.V0;
                p.WriteU16(c.At + 28702u, (ushort)0);
                c.V0 = (uint)p.ReadU16(c.S0 + 134u);
                c.V0 += 1u;
                p.WriteU16(c.S0 + 134u, (ushort)c.V0);
                c.V1 = (uint)p.ReadU16(c.S0 + 134u);
                c.V0 = (uint)p.ReadU16(c.S0 + 48u);
                c.V0 = ((c.V0 < c.V1) ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801C4C2Cu;
                    DestroyEntity_cat(c, m);
                }
            }
            L8:
            c.RA = (uint)p.ReadU32(c.SP + 72u);
            c.S3 = (uint)p.ReadU32(c.SP + 68u);
            c.S2 = (uint)p.ReadU32(c.SP + 64u);
            c.S1 = (uint)p.ReadU32(c.SP + 60u);
            c.S0 = (uint)p.ReadU32(c.SP + 56u);
            c.SP += 80u;
        }
    }
}
