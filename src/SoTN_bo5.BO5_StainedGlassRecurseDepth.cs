/*
 * Recursively splits a four-vertex textured primitive into two halves, projects each half with the
 * GTE, and writes finished copies into a chain of output buffers. Register arguments A0..A3 point
 * to the four corner vertices. Stack arguments give the template primitive, the remaining depth,
 * the output chain head and a scratch area. Each call builds a vertex grid and UV table in
 * scratch, copies the template, then for each half either recurses with one less depth or, at
 * depth 1, emits into the next output buffer. The return value is the next unused output buffer,
 * or 0 when the chain was empty or ran out.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo5
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_StainedGlassRecurseDepth(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // The 72-byte frame is allocated here, so SP+88..SP+100 are the caller's SP+16..SP+28,
            // the four stack arguments beyond A0..A3.
            c.SP = c.SP - 72u;
            // T2 is the output chain head; it is tested at the branch below and also becomes the
            // return value.
            c.T2 = p.ReadU32(c.SP + 96u);
            p.WriteU32(c.SP + 48u, c.S4);
            // S4 is saved before it is reloaded with the scratch pointer, so the caller's S4 comes
            // back on exit.
            c.S4 = p.ReadU32(c.SP + 100u);
            c.T3 = p.ReadU32(c.SP + 88u);
            c.T0 = c.A0;
            p.WriteU32(c.SP + 60u, c.S7);
            c.S7 = p.ReadU32(c.SP + 92u);
            c.T1 = c.A1;
            p.WriteU32(c.SP + 64u, c.RA);
            p.WriteU32(c.SP + 56u, c.S6);
            p.WriteU32(c.SP + 52u, c.S5);
            p.WriteU32(c.SP + 44u, c.S3);
            p.WriteU32(c.SP + 40u, c.S2);
            p.WriteU32(c.SP + 36u, c.S1);
            // With an empty chain the call returns 0 at once and touches neither the scratch area
            // nor any vertex.
            if (c.T2 == 0u)
            {
                p.WriteU32(c.SP + 32u, c.S0);
                c.V0 = 0u;
            }
            else
            {
                p.WriteU32(c.SP + 32u, c.S0);
                // Scratch layout: S3 holds a 52-byte primitive copy at +0, S1 holds nine 8-byte
                // vertex slots at +52, and S2 holds nine 2-byte UV pairs at +124. S4 moves to +144
                // and becomes the child's scratch, so each depth level uses 144 more bytes.
                c.S3 = c.S4;
                c.S4 = c.S4 + 52u;
                c.S1 = c.S4;
                c.S4 = c.S4 + 72u;
                c.S2 = c.S4;
                c.S4 = c.S4 + 20u;
                // Each left/right pair performs an unaligned 32-bit load or store, so the corner
                // pointers need no alignment; A0 is copied into vertex slot 0.
                c.V0 = p.ReadWordLeft(c.V0, c.T0 + 3u);
                c.V0 = p.ReadWordRight(c.V0, c.T0);
                c.V1 = p.ReadWordLeft(c.V1, c.T0 + 7u);
                c.V1 = p.ReadWordRight(c.V1, c.T0 + 4u);
                p.WriteWordLeft(c.S1 + 3u, c.V0);
                p.WriteWordRight(c.S1, c.V0);
                p.WriteWordLeft(c.S1 + 7u, c.V1);
                p.WriteWordRight(c.S1 + 4u, c.V1);
                // A1 goes to slot 2 (offset 16), A2 to slot 6 (offset 48) and A3 to slot 8 (offset
                // 64).
                c.V0 = p.ReadWordLeft(c.V0, c.T1 + 3u);
                c.V0 = p.ReadWordRight(c.V0, c.T1);
                c.V1 = p.ReadWordLeft(c.V1, c.T1 + 7u);
                c.V1 = p.ReadWordRight(c.V1, c.T1 + 4u);
                p.WriteWordLeft(c.S1 + 19u, c.V0);
                p.WriteWordRight(c.S1 + 16u, c.V0);
                p.WriteWordLeft(c.S1 + 23u, c.V1);
                p.WriteWordRight(c.S1 + 20u, c.V1);
                c.V0 = p.ReadWordLeft(c.V0, c.A2 + 3u);
                c.V0 = p.ReadWordRight(c.V0, c.A2);
                c.V1 = p.ReadWordLeft(c.V1, c.A2 + 7u);
                c.V1 = p.ReadWordRight(c.V1, c.A2 + 4u);
                p.WriteWordLeft(c.S1 + 51u, c.V0);
                p.WriteWordRight(c.S1 + 48u, c.V0);
                p.WriteWordLeft(c.S1 + 55u, c.V1);
                p.WriteWordRight(c.S1 + 52u, c.V1);
                c.V0 = p.ReadWordLeft(c.V0, c.A3 + 3u);
                c.V0 = p.ReadWordRight(c.V0, c.A3);
                c.V1 = p.ReadWordLeft(c.V1, c.A3 + 7u);
                c.V1 = p.ReadWordRight(c.V1, c.A3 + 4u);
                p.WriteWordLeft(c.S1 + 67u, c.V0);
                p.WriteWordRight(c.S1 + 64u, c.V0);
                p.WriteWordLeft(c.S1 + 71u, c.V1);
                p.WriteWordRight(c.S1 + 68u, c.V1);
                // A2 and A3 are free once the corners are copied, so they are set up as source
                // (template) and destination (S3) for the 52-byte copy loop further down.
                c.A3 = c.S3;
                c.A2 = c.T3;
                // Slot 3 becomes the component-wise midpoint of slots 0 and 6, computed as
                // (a+b+1)>>1 with an arithmetic shift. For example, 10 and 15 give 13, and -3 and
                // 0 give -1. Slots 1, 4 and 7 are not written here.
                c.V0 = (uint)(short)p.ReadU16(c.S1);
                c.V1 = (uint)(short)p.ReadU16(c.S1 + 48u);
                c.A0 = (uint)(short)p.ReadU16(c.S1 + 50u);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1u;
                c.V1 = (uint)(short)p.ReadU16(c.S1 + 2u);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU16(c.S1 + 24u, (ushort)c.V0);
                c.V0 = (uint)(short)p.ReadU16(c.S1 + 4u);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1u;
                c.A0 = (uint)(short)p.ReadU16(c.S1 + 52u);
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU16(c.S1 + 26u, (ushort)c.V1);
                // From here the loads are interleaved: slot 5 (offsets 40..44) becomes the
                // midpoint of slot 2 (16..20) and slot 8 (64..68).
                c.V1 = (uint)(short)p.ReadU16(c.S1 + 16u);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1u;
                c.A0 = (uint)(short)p.ReadU16(c.S1 + 64u);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU16(c.S1 + 28u, (ushort)c.V0);
                c.V0 = (uint)(short)p.ReadU16(c.S1 + 66u);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1u;
                c.A0 = (uint)(short)p.ReadU16(c.S1 + 18u);
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU16(c.S1 + 40u, (ushort)c.V1);
                c.V1 = (uint)(short)p.ReadU16(c.S1 + 68u);
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 + 1u;
                c.V0 = (uint)(short)p.ReadU16(c.S1 + 20u);
                c.A0 = (uint)((int)c.A0 >> 1);
                p.WriteU16(c.S1 + 42u, (ushort)c.A0);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1u;
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU16(c.S1 + 44u, (ushort)c.V0);
                // Template bytes at +12/13, +24/25, +36/37 and +48/49 become UV pairs for grid
                // slots 0, 2, 6 and 8.
                c.V0 = (uint)(sbyte)p.ReadU8(c.T3 + 12u);
                c.V1 = (uint)(sbyte)p.ReadU8(c.T3 + 13u);
                p.WriteU8(c.S2, (byte)c.V0);
                p.WriteU8(c.S2 + 1u, (byte)c.V1);
                c.V0 = (uint)(sbyte)p.ReadU8(c.T3 + 24u);
                c.V1 = (uint)(sbyte)p.ReadU8(c.T3 + 25u);
                p.WriteU8(c.S2 + 4u, (byte)c.V0);
                p.WriteU8(c.S2 + 5u, (byte)c.V1);
                c.V0 = (uint)(sbyte)p.ReadU8(c.T3 + 36u);
                c.V1 = (uint)(sbyte)p.ReadU8(c.T3 + 37u);
                p.WriteU8(c.S2 + 12u, (byte)c.V0);
                p.WriteU8(c.S2 + 13u, (byte)c.V1);
                c.V0 = (uint)(sbyte)p.ReadU8(c.T3 + 48u);
                c.V1 = (uint)(sbyte)p.ReadU8(c.T3 + 49u);
                p.WriteU8(c.S2 + 16u, (byte)c.V0);
                p.WriteU8(c.S2 + 17u, (byte)c.V1);
                // UV pairs for slots 3 and 5 use the same rounding but on unsigned bytes, so sums
                // stay positive; 255 and 0 give 128.
                c.V0 = p.ReadU8(c.S2);
                c.V1 = p.ReadU8(c.S2 + 12u);
                // T0 marks the template address plus 48, where the 16-byte copy loop stops.
                c.T0 = c.A2 + 48u;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1u;
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8(c.S2 + 6u, (byte)c.V0);
                c.V0 = p.ReadU8(c.S2 + 1u);
                c.V1 = p.ReadU8(c.S2 + 13u);
                c.A0 = p.ReadU8(c.S2 + 16u);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1u;
                c.V1 = p.ReadU8(c.S2 + 4u);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8(c.S2 + 7u, (byte)c.V0);
                c.V0 = p.ReadU8(c.S2 + 5u);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1u;
                c.A0 = p.ReadU8(c.S2 + 17u);
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU8(c.S2 + 10u, (byte)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1u;
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8(c.S2 + 11u, (byte)c.V0);
                // Three 16-byte passes are made, and the trailing word after the loop completes
                // the 52-byte copy of the template into S3.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU32(c.A2);
                    c.V1 = p.ReadU32(c.A2 + 4u);
                    c.A0 = p.ReadU32(c.A2 + 8u);
                    c.A1 = p.ReadU32(c.A2 + 12u);
                    p.WriteU32(c.A3, c.V0);
                    p.WriteU32(c.A3 + 4u, c.V1);
                    p.WriteU32(c.A3 + 8u, c.A0);
                    p.WriteU32(c.A3 + 12u, c.A1);
                    c.A2 = c.A2 + 16u;
                    if (c.A2 == c.T0) break;
                    c.A3 = c.A3 + 16u;
                }
                c.A3 = c.A3 + 16u;
                c.V0 = p.ReadU32(c.A2);
                p.WriteU32(c.A3, c.V0);
                // S0 walks a table of halfword grid indices, four per half, advancing 8 bytes per
                // pass. S5 counts the halves, and S6 is the end marker for the leaf copy.
                c.S0 = 2149056512u;
                c.S0 = c.S0 + 6692u;
                c.S5 = 0u;
                c.S6 = c.S3 + 48u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Each index i selects vertex S1+i*8 and UV pair S2+i*2.
                    c.V1 = (uint)(short)p.ReadU16(c.S0);
                    c.S0 = c.S0 + 2u;
                    c.A0 = (uint)(short)p.ReadU16(c.S0);
                    c.S0 = c.S0 + 2u;
                    c.A1 = (uint)(short)p.ReadU16(c.S0);
                    c.S0 = c.S0 + 2u;
                    c.A2 = (uint)(short)p.ReadU16(c.S0);
                    c.S0 = c.S0 + 2u;
                    // The fourth vertex is projected alone first, and its screen word is read from
                    // GTE register 14 and stored at +44 before RTPT overwrites registers 12-14.
                    c.V0 = c.A2 << 3;
                    c.T6 = c.S1 + c.V0;
                    Gte.Write(0, p.ReadU32(c.T6));
                    Gte.Write(1, p.ReadU32(c.T6 + 4u));
                    Gte.Rtps(12, false);
                    c.V0 = c.S3 + 44u;
                    p.WriteU32(c.V0, Gte.Read(14));
                    c.V0 = c.V1 << 3;
                    c.T5 = c.S1 + c.V0;
                    c.V0 = c.A0 << 3;
                    c.T4 = c.S1 + c.V0;
                    c.V0 = c.A1 << 3;
                    c.T3 = c.S1 + c.V0;
                    Gte.Write(0, p.ReadU32(c.T5));
                    Gte.Write(1, p.ReadU32(c.T5 + 4u));
                    Gte.Write(2, p.ReadU32(c.T4));
                    Gte.Write(3, p.ReadU32(c.T4 + 4u));
                    Gte.Write(4, p.ReadU32(c.T3));
                    Gte.Write(5, p.ReadU32(c.T3 + 4u));
                    // RTPT projects the first three vertices; their screen words go to +8, +20 and
                    // +32.
                    Gte.Rtpt(12, false);
                    p.WriteU32(c.S3 + 8u, Gte.Read(12));
                    p.WriteU32(c.S3 + 20u, Gte.Read(13));
                    p.WriteU32(c.S3 + 32u, Gte.Read(14));
                    // The four UV pairs are copied next to their screen words at +12, +24, +36 and
                    // +48.
                    c.V1 = c.V1 << 1;
                    c.V1 = c.V1 + c.S2;
                    c.V0 = (uint)(sbyte)p.ReadU8(c.V1);
                    c.A3 = (uint)(sbyte)p.ReadU8(c.V1 + 1u);
                    p.WriteU8(c.S3 + 12u, (byte)c.V0);
                    p.WriteU8(c.S3 + 13u, (byte)c.A3);
                    c.A0 = c.A0 << 1;
                    c.A0 = c.A0 + c.S2;
                    c.V0 = (uint)(sbyte)p.ReadU8(c.A0);
                    c.V1 = (uint)(sbyte)p.ReadU8(c.A0 + 1u);
                    p.WriteU8(c.S3 + 24u, (byte)c.V0);
                    p.WriteU8(c.S3 + 25u, (byte)c.V1);
                    c.A1 = c.A1 << 1;
                    c.A1 = c.A1 + c.S2;
                    c.V0 = (uint)(sbyte)p.ReadU8(c.A1);
                    c.V1 = (uint)(sbyte)p.ReadU8(c.A1 + 1u);
                    p.WriteU8(c.S3 + 36u, (byte)c.V0);
                    p.WriteU8(c.S3 + 37u, (byte)c.V1);
                    c.A2 = c.A2 << 1;
                    c.A2 = c.A2 + c.S2;
                    c.V0 = (uint)(sbyte)p.ReadU8(c.A2);
                    c.V1 = (uint)(sbyte)p.ReadU8(c.A2 + 1u);
                    p.WriteU8(c.S3 + 48u, (byte)c.V0);
                    p.WriteU8(c.S3 + 49u, (byte)c.V1);
                    // The low halfword of a screen word is X. The half is dropped, with neither
                    // recursion nor output, when X at +20 is negative or X at +8 exceeds 256, so
                    // T2 stays unchanged.
                    c.V0 = (uint)(short)p.ReadU16(c.S3 + 20u);
                    if ((int)c.V0 >= 0)
                    {
                        c.V0 = (uint)(short)p.ReadU16(c.S3 + 8u);
                        c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = 1u;
                        }
                        else
                        {
                            c.V0 = 1u;
                            // Above depth 1 the half recurses. Each level doubles the count, so
                            // depth d can emit up to 2^d primitives: depth 2 runs two depth-1
                            // calls that emit two each.
                            if (c.S7 != c.V0)
                            {
                                c.V0 = c.S7 - 1u;
                                c.A0 = c.T5;
                                c.A1 = c.T4;
                                c.A2 = c.T3;
                                c.A3 = c.T6;
                                // The child's stack arguments are the just-projected primitive as
                                // its template, depth-1, the current chain head, and the scratch
                                // past this level. That keeps this level's grid intact for the
                                // second half.
                                p.WriteU32(c.SP + 16u, c.S3);
                                p.WriteU32(c.SP + 20u, c.V0);
                                p.WriteU32(c.SP + 24u, c.T2);
                                p.WriteU32(c.SP + 28u, c.S4);
                                c.RA = 2149267896u;
                                BO5_StainedGlassRecurseDepth(c, m);
                                // The child's result becomes the new head; if it is 0, later
                                // halves here recurse straight into the empty-chain return.
                                c.T2 = c.V0;
                            }
                            else
                            {
                                c.V0 = c.S7 - 1u;
                                // Leaf: the output buffer's first word is saved, the 52-byte
                                // primitive is copied over the buffer, and the word is put back.
                                // That word then serves as the next chain head.
                                c.T0 = p.ReadU32(c.T2);
                                c.A3 = c.T2;
                                c.A2 = c.S3;
                                while (true)
                                {
                                    Interrupts.Poll(c, m);
                                    c.V0 = p.ReadU32(c.A2);
                                    c.V1 = p.ReadU32(c.A2 + 4u);
                                    c.A0 = p.ReadU32(c.A2 + 8u);
                                    c.A1 = p.ReadU32(c.A2 + 12u);
                                    p.WriteU32(c.A3, c.V0);
                                    p.WriteU32(c.A3 + 4u, c.V1);
                                    p.WriteU32(c.A3 + 8u, c.A0);
                                    p.WriteU32(c.A3 + 12u, c.A1);
                                    c.A2 = c.A2 + 16u;
                                    if (c.A2 == c.S6) break;
                                    c.A3 = c.A3 + 16u;
                                }
                                c.A3 = c.A3 + 16u;
                                c.V0 = p.ReadU32(c.A2);
                                p.WriteU32(c.A3, c.V0);
                                p.WriteU32(c.T2, c.T0);
                                c.T2 = c.T0;
                                // An exhausted chain ends the call with 0 right away, even if the
                                // second half is still pending.
                                if (c.T2 == 0u)
                                {
                                    c.S5 = c.S5 + 1u;
                                    c.V0 = 0u;
                                    break;
                                }
                            }
                        }
                    }
                    // After the second half the loop ends and the current chain head is returned.
                    c.S5 = c.S5 + 1u;
                    c.V0 = (uint)((int)c.S5 < 2 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.T2;
                        break;
                    }
                    c.V0 = c.T2;
                }
            }
            // The saved registers are reloaded from the frame in both exit paths, so the caller's
            // S0-S7 and RA survive any depth of recursion.
            c.RA = p.ReadU32(c.SP + 64u);
            c.S7 = p.ReadU32(c.SP + 60u);
            c.S6 = p.ReadU32(c.SP + 56u);
            c.S5 = p.ReadU32(c.SP + 52u);
            c.S4 = p.ReadU32(c.SP + 48u);
            c.S3 = p.ReadU32(c.SP + 44u);
            c.S2 = p.ReadU32(c.SP + 40u);
            c.S1 = p.ReadU32(c.SP + 36u);
            c.S0 = p.ReadU32(c.SP + 32u);
            c.SP = c.SP + 72u;
        }
    }
}
