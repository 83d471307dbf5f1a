/*
 * Splits one four-vertex primitive into a row-major 3x3 grid of averaged colours, positions and
 * texture coordinates, then fills the primitive's four sub-quads from that grid. Arguments arrive
 * in A0–A3: the source primitive, the depth, the next free primitive and a scratch buffer. The
 * grids and a working primitive live in the scratch buffer. While depth is above one, each
 * sub-quad is passed to a recursive call with depth minus one and the scratch space past this
 * level's own. At depth one, sub-quads are written into the linked chain of free primitives, and
 * V0 returns the next unused one, or zero.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_rbo5
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc2_rbo5(CpuContext ctx, IMemory rdram)
    {
        var mem = (PSMemory)rdram;

        // Stack frame of 0x40 bytes holding the callee-saved registers.
        ctx.SP -= 0x40u;
        // S0–S7 are restored at the end, so after a recursive call the loop below still has its
        // grid pointers, index pointer and counter; offset 0x10 stays free for the spilled depth.
        mem.WriteU32(ctx.SP + 0x3Cu, ctx.RA);
        mem.WriteU32(ctx.SP + 0x38u, ctx.FP);
        mem.WriteU32(ctx.SP + 0x34u, ctx.S7);
        mem.WriteU32(ctx.SP + 0x30u, ctx.S6);
        mem.WriteU32(ctx.SP + 0x2Cu, ctx.S5);
        mem.WriteU32(ctx.SP + 0x28u, ctx.S4);
        mem.WriteU32(ctx.SP + 0x24u, ctx.S3);
        mem.WriteU32(ctx.SP + 0x20u, ctx.S2);
        mem.WriteU32(ctx.SP + 0x1Cu, ctx.S1);
        mem.WriteU32(ctx.SP + 0x18u, ctx.S0);

        ctx.S5 = ctx.A0; // source primitive
        ctx.T4 = ctx.A1; // remaining subdivision depth
        ctx.T3 = ctx.A2; // next free primitive
        ctx.S7 = ctx.A3; // scratch buffer

        // A zero free pointer returns zero at once. Once a deeper level has used up the chain,
        // later recursive calls hit this and write nothing.
        if (ctx.T3 != 0u)
        {
            // Each level takes 0xA8 bytes of scratch: 0x34 for the working primitive, 0x24 for
            // nine 4-byte colours, 0x24 for nine 4-byte positions and 0x14 for nine 2-byte texture
            // coordinates. S7 then points past them for the next level.
            ctx.S4 = ctx.S7;      // working primitive
            ctx.S7 += 0x34u;
            ctx.S2 = ctx.S7;      // 3x3 grid of colours
            ctx.S7 += 0x24u;
            ctx.S3 = ctx.S7;      // 3x3 grid of positions
            ctx.S7 += 0x24u;
            ctx.S1 = ctx.S7;      // 3x3 grid of texture coordinates
            ctx.S7 += 0x14u;

            // Corner colours, then edge midpoints and centre.
            CopyWord(mem, ctx.S5 + 0x04u, ctx.S2 + 0x00u);
            // Corners go to cells 0, 2, 6 and 8. With 4-byte cells, those are offsets 0x00, 0x08,
            // 0x18 and 0x20.
            CopyWord(mem, ctx.S5 + 0x10u, ctx.S2 + 0x08u);
            CopyWord(mem, ctx.S5 + 0x1Cu, ctx.S2 + 0x18u);
            CopyWord(mem, ctx.S5 + 0x28u, ctx.S2 + 0x20u);
            // Cells 1 and 7 average the top and bottom corner pairs, and cells 3 and 5 the left
            // and right pairs. Centre cell 4 averages cells 3 and 5, so it depends on those two
            // being written first.
            AverageColor(mem, ctx.S2 + 0x04u, ctx.S2 + 0x00u, ctx.S2 + 0x08u);
            AverageColor(mem, ctx.S2 + 0x1Cu, ctx.S2 + 0x18u, ctx.S2 + 0x20u);
            AverageColor(mem, ctx.S2 + 0x0Cu, ctx.S2 + 0x00u, ctx.S2 + 0x18u);
            AverageColor(mem, ctx.S2 + 0x14u, ctx.S2 + 0x08u, ctx.S2 + 0x20u);
            AverageColor(mem, ctx.S2 + 0x10u, ctx.S2 + 0x0Cu, ctx.S2 + 0x14u);

            // Corner texture coordinates, then edge midpoints and centre.
            CopyUv(mem, ctx.S5 + 0x0Cu, ctx.S1 + 0x00u);
            // Texture-coordinate cells are 2 bytes, so the corners land at 0x00, 0x04, 0x0C and
            // 0x10, and the centre lands at 0x08.
            CopyUv(mem, ctx.S5 + 0x18u, ctx.S1 + 0x04u);
            CopyUv(mem, ctx.S5 + 0x24u, ctx.S1 + 0x0Cu);
            CopyUv(mem, ctx.S5 + 0x30u, ctx.S1 + 0x10u);
            AverageUv(mem, ctx.S1 + 0x02u, ctx.S1 + 0x00u, ctx.S1 + 0x04u);
            AverageUv(mem, ctx.S1 + 0x0Eu, ctx.S1 + 0x0Cu, ctx.S1 + 0x10u);
            AverageUv(mem, ctx.S1 + 0x06u, ctx.S1 + 0x00u, ctx.S1 + 0x0Cu);
            AverageUv(mem, ctx.S1 + 0x0Au, ctx.S1 + 0x04u, ctx.S1 + 0x10u);
            AverageUv(mem, ctx.S1 + 0x08u, ctx.S1 + 0x06u, ctx.S1 + 0x0Au);

            // Corner positions, then edge midpoints and centre.
            CopyWord(mem, ctx.S5 + 0x08u, ctx.S3 + 0x00u);
            CopyWord(mem, ctx.S5 + 0x14u, ctx.S3 + 0x08u);
            CopyWord(mem, ctx.S5 + 0x20u, ctx.S3 + 0x18u);
            CopyWord(mem, ctx.S5 + 0x2Cu, ctx.S3 + 0x20u);
            AveragePoint(mem, ctx.S3 + 0x04u, ctx.S3 + 0x00u, ctx.S3 + 0x08u);
            AveragePoint(mem, ctx.S3 + 0x1Cu, ctx.S3 + 0x18u, ctx.S3 + 0x20u);
            AveragePoint(mem, ctx.S3 + 0x0Cu, ctx.S3 + 0x00u, ctx.S3 + 0x18u);
            AveragePoint(mem, ctx.S3 + 0x14u, ctx.S3 + 0x08u, ctx.S3 + 0x20u);
            AveragePoint(mem, ctx.S3 + 0x10u, ctx.S3 + 0x0Cu, ctx.S3 + 0x14u);

            // Seeding the working primitive from the source keeps every byte the loop never sets,
            // such as the first word and the two bytes after each texture coordinate.
            CopyPrimitive(ctx, rdram, mem, ctx.S5, ctx.S4);

            ctx.S0 = 0x80181128u; // grid indices, four per sub-quad
            ctx.S6 = 0u;
            do
            {
                Interrupts.Poll(ctx, rdram);
                // Each table entry is a sign-extended cell number. It is doubled for texture
                // coordinates and multiplied by four for colours and positions; for example, cell
                // 4 reads S1+0x08 and S3+0x10.
                uint i0 = (uint)(short)mem.ReadU16(ctx.S0);
                uint i1 = (uint)(short)mem.ReadU16(ctx.S0 + 2u);
                uint i2 = (uint)(short)mem.ReadU16(ctx.S0 + 4u);
                uint i3 = (uint)(short)mem.ReadU16(ctx.S0 + 6u);

                CopyUv(mem, ctx.S1 + (i0 << 1), ctx.S4 + 0x0Cu);
                CopyUv(mem, ctx.S1 + (i1 << 1), ctx.S4 + 0x18u);
                CopyUv(mem, ctx.S1 + (i2 << 1), ctx.S4 + 0x24u);
                CopyUv(mem, ctx.S1 + (i3 << 1), ctx.S4 + 0x30u);

                CopyWord(mem, ctx.S3 + (i0 << 2), ctx.S4 + 0x08u);
                CopyWord(mem, ctx.S3 + (i1 << 2), ctx.S4 + 0x14u);
                CopyWord(mem, ctx.S3 + (i2 << 2), ctx.S4 + 0x20u);
                CopyWord(mem, ctx.S3 + (i3 << 2), ctx.S4 + 0x2Cu);

                CopyWord(mem, ctx.S2 + (i0 << 2), ctx.S4 + 0x04u);
                CopyWord(mem, ctx.S2 + (i1 << 2), ctx.S4 + 0x10u);
                CopyWord(mem, ctx.S2 + (i2 << 2), ctx.S4 + 0x1Cu);
                CopyWord(mem, ctx.S2 + (i3 << 2), ctx.S4 + 0x28u);

                // The colour copy overwrote the primitive code byte.
                mem.WriteU8(ctx.S4 + 7u, (byte)mem.ReadU8(ctx.S5 + 7u));
                ctx.S0 += 8u;

                if (ctx.T4 == 1u)
                {
                    // The first word of a free primitive links to the next one. It is saved before
                    // the 0x34-byte copy and written back afterwards, so only the link survives,
                    // and T3 then follows it.
                    uint link = mem.ReadU32(ctx.T3);
                    CopyPrimitive(ctx, rdram, mem, ctx.S4, ctx.T3);
                    mem.WriteU32(ctx.T3, link);
                    ctx.T3 = link;
                    ctx.S6++;
                    // A zero link ends the chain. The remaining sub-quads are dropped, and zero is
                    // returned.
                    if (ctx.T3 == 0u)
                    {
                        break;
                    }
                }
                else
                {
                    // Deeper levels use S7 as scratch, so they never touch this level's grids.
                    ctx.A0 = ctx.S4;
                    ctx.A1 = ctx.T4 - 1u;
                    ctx.A2 = ctx.T3;
                    ctx.A3 = ctx.S7;
                    // The callee overwrites T4 without restoring it, so the depth is kept in the
                    // frame across the call.
                    mem.WriteU32(ctx.SP + 0x10u, ctx.T4);
                    ctx.RA = 0x801BEB7Cu;
                    UnkRecursivePrimFunc2_rbo5(ctx, rdram);
                    // The callee returns the free primitive that follows whatever it wrote.
                    ctx.T3 = ctx.V0;
                    ctx.T4 = mem.ReadU32(ctx.SP + 0x10u);
                    ctx.S6++;
                }
            } while ((int)ctx.S6 < 4);
        }

        ctx.V0 = ctx.T3;

        ctx.RA = mem.ReadU32(ctx.SP + 0x3Cu);
        ctx.FP = mem.ReadU32(ctx.SP + 0x38u);
        ctx.S7 = mem.ReadU32(ctx.SP + 0x34u);
        ctx.S6 = mem.ReadU32(ctx.SP + 0x30u);
        ctx.S5 = mem.ReadU32(ctx.SP + 0x2Cu);
        ctx.S4 = mem.ReadU32(ctx.SP + 0x28u);
        ctx.S3 = mem.ReadU32(ctx.SP + 0x24u);
        ctx.S2 = mem.ReadU32(ctx.SP + 0x20u);
        ctx.S1 = mem.ReadU32(ctx.SP + 0x1Cu);
        ctx.S0 = mem.ReadU32(ctx.SP + 0x18u);
        ctx.SP += 0x40u;

        // Copies the word through the left/right partial-word accessors, in the manner of the MIPS
        // unaligned load and store pairs, for both read and write.
        static void CopyWord(PSMemory mem, uint src, uint dst)
        {
            uint value = mem.ReadWordLeft(0u, src + 3u);
            value = mem.ReadWordRight(value, src);
            mem.WriteWordLeft(dst + 3u, value);
            mem.WriteWordRight(dst, value);
        }

        static void CopyUv(PSMemory mem, uint src, uint dst)
        {
            byte u = (byte)mem.ReadU8(src);
            byte v = (byte)mem.ReadU8(src + 1u);
            mem.WriteU8(dst, u);
            mem.WriteU8(dst + 1u, v);
        }

        // Adding one before halving rounds halves up; for example, 10 and 13 give 24 >> 1 = 12.
        // The result always fits in a byte.
        static void AverageByte(PSMemory mem, uint dst, uint left, uint right)
        {
            uint sum = (uint)mem.ReadU8(left) + (uint)mem.ReadU8(right) + 1u;
            // Only the low three bytes of each colour are averaged. The fourth byte of a midpoint
            // cell keeps whatever the scratch held.
            mem.WriteU8(dst, (byte)((int)sum >> 1));
        }

        static void AverageColor(PSMemory mem, uint dst, uint left, uint right)
        {
            AverageByte(mem, dst, left, right);
            AverageByte(mem, dst + 1u, left + 1u, right + 1u);
            AverageByte(mem, dst + 2u, left + 2u, right + 2u);
        }

        static void AverageUv(PSMemory mem, uint dst, uint left, uint right)
        {
            AverageByte(mem, dst, left, right);
            AverageByte(mem, dst + 1u, left + 1u, right + 1u);
        }

        // The values are signed and the arithmetic shift floors. For example, -3 and 4 give 2 >> 1
        // = 1, while -5 and -2 give -6 >> 1 = -3.
        static void AverageShort(PSMemory mem, uint dst, uint left, uint right)
        {
            int sum = (short)mem.ReadU16(left) + (short)mem.ReadU16(right) + 1;
            mem.WriteU16(dst, (ushort)(sum >> 1));
        }

        static void AveragePoint(PSMemory mem, uint dst, uint left, uint right)
        {
            AverageShort(mem, dst, left, right);
            AverageShort(mem, dst + 2u, left + 2u, right + 2u);
        }

        // Copies 0x34 bytes: three 16-byte blocks, checking for interrupts before each, then the
        // last word at 0x30.
        static void CopyPrimitive(CpuContext ctx, IMemory rdram, PSMemory mem, uint src, uint dst)
        {
            for (uint offset = 0u; offset < 0x30u; offset += 0x10u)
            {
                Interrupts.Poll(ctx, rdram);
                uint w0 = mem.ReadU32(src + offset);
                uint w1 = mem.ReadU32(src + offset + 4u);
                uint w2 = mem.ReadU32(src + offset + 8u);
                uint w3 = mem.ReadU32(src + offset + 12u);
                mem.WriteU32(dst + offset, w0);
                mem.WriteU32(dst + offset + 4u, w1);
                mem.WriteU32(dst + offset + 8u, w2);
                mem.WriteU32(dst + offset + 12u, w3);
            }
            mem.WriteU32(dst + 0x30u, mem.ReadU32(src + 0x30u));
        }
    }
}
