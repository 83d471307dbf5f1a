/*
 * Runs one frame of a stepped sequence for the entity passed in A0, which is kept in S2, with the
 * step index stored as a halfword at +0x2c. Steps 0 to 7 pick a code address from a four-byte
 * table at 0x801a7bfc, and that address is matched against the labels below; any other address
 * goes to Dispatcher.Call. The S2 path allocates a chain of 0x34-byte blocks through a routine
 * pointer, builds two drawing environments, cross-fades two quad lists with a countdown at +0x8e,
 * and ends by dimming the chain and destroying the entity. The targets from L_0x801b04a4 on form a
 * second sequence that uses S0 as its entity and advances a word at 0x80073060 instead of +0x2c.
 * That sequence shares chain indices through the halfwords at 0x801bee08 and 0x801bee0c and leaves
 * through a smaller 0x18-byte frame.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

public static partial class ScriptFunctions_st0
{
    private static void func_801AF774_Body(CpuContext c, IMemory m)
    {
        // Every memory access in the method goes through em, using full 32-bit addresses such as
        // 0x801c2578 rather than offsets into one buffer.
        ScriptMemory em = new(m, "st0", 0x801c24cc, true);
        // Opens a 0x98-byte frame. S0 to S5 and RA are saved at SP+0x78..0x90 and restored at
        // L_0x801b0008. SP+0x10..0x73 is scratch space for the drawing-environment copy built at
        // L_0x801afa24 and L_0x801afb04.
        c.SP -= 0x98;
        em.WriteU32(c.SP + 0x80, c.S2);
        // S2 holds the entity pointer for the whole S2 path, so every +offset on S2 below is a
        // field of that entity.
        c.S2 = c.A0;
        em.WriteU32(c.SP + 0x90, c.RA);
        em.WriteU32(c.SP + 0x8c, c.S5);
        em.WriteU32(c.SP + 0x88, c.S4);
        em.WriteU32(c.SP + 0x84, c.S3);
        em.WriteU32(c.SP + 0x7c, c.S1);
        em.WriteU32(c.SP + 0x78, c.S0);
        // Step index. Values 0 to 7 are dispatched through the table. Any larger value skips the
        // else block, reaches the restore code at L_0x801b0008, and the frame does nothing.
        c.V1 = em.ReadU16(c.S2 + 0x2c);
        c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            // Each table entry is four bytes, so the step is scaled by 4. Step 3, for example,
            // reads the word at 0x801a7bfc + 12 = 0x801a7c08.
            c.V0 = c.V1 << 2;
            c.At = 0x801a0000;
            c.At += c.V0;
            c.V0 = em.ReadU32(c.At + 0x7bfc);
            // The loaded word is a code address. The comparison tree below is a binary search over
            // the label addresses that turns it into a local goto.
            uint r0 = c.V0;
            if (r0 <= 0x801b08a4u)
            {
                if (r0 <= 0x801aff70u)
                {
                    if (r0 <= 0x801afa20u)
                    {
                        if (r0 == 0x801af7c4u) goto L_0x801af7c4;
                        if (r0 == 0x801afa20u) goto L_0x801afa20;
                    }
                    else
                    {
                        if (r0 == 0x801afb04u) goto L_0x801afb04;
                        if (r0 == 0x801afc00u) goto L_0x801afc00;
                        if (r0 == 0x801aff70u) goto L_0x801aff70;
                    }
                }
                else if (r0 <= 0x801affe4u)
                {
                    if (r0 == 0x801affb4u) goto L_0x801affb4;
                    if (r0 == 0x801affd0u) goto L_0x801affd0;
                    if (r0 == 0x801affe4u) goto L_0x801affe4;
                }
                else
                {
                    if (r0 == 0x801b04a4u) goto L_0x801b04a4;
                    if (r0 == 0x801b07dcu) goto L_0x801b07dc;
                    if (r0 == 0x801b08a4u) goto L_0x801b08a4;
                }
            }
            else if (r0 <= 0x801b0ba4u)
            {
                if (r0 <= 0x801b0948u)
                {
                    if (r0 == 0x801b091cu) goto L_0x801b091c;
                    if (r0 == 0x801b0948u) goto L_0x801b0948;
                }
                else
                {
                    if (r0 == 0x801b096cu) goto L_0x801b096c;
                    if (r0 == 0x801b0ae0u) goto L_0x801b0ae0;
                    if (r0 == 0x801b0ba4u) goto L_0x801b0ba4;
                }
            }
            else if (r0 <= 0x801b0e28u)
            {
                if (r0 == 0x801b0c9cu) goto L_0x801b0c9c;
                if (r0 == 0x801b0d14u) goto L_0x801b0d14;
                if (r0 == 0x801b0e28u) goto L_0x801b0e28;
            }
            else
            {
                if (r0 == 0x801b0f18u) goto L_0x801b0f18;
                if (r0 == 0x801b0f60u) goto L_0x801b0f60;
                if (r0 == 0x801b1008u) goto L_0x801b1008;
            }
            // A table value that matches no label is run through Dispatcher.Call, and the method
            // returns at once without the frame restore at L_0x801b0008.
            Dispatcher.Call(c, m, c.V0);
            return;

        L_0x801af7c4:
            c.A0 = 0x80180000;
            c.A0 += 0x5e0;
            c.RA = 0x801af7d4;
            SoTN_st0.InitializeEntity_st0(c, m);
            // The mask 0xf7ffffff clears only bit 27 of the flag word at +0x34.
            c.A1 = 0xf7ff0000;
            c.A1 |= 0xffff;
            c.V0 = em.ReadU8(c.S2 + 0x18);
            c.V1 = em.ReadU32(c.S2 + 0x34);
            c.A0 = 4;
            em.WriteU16(c.S2 + 0x3c, 0);
            em.WriteU16(c.S2 + 0x56, 0);
            // Sets bits 4 and 5 of the byte at +0x18 and keeps its other bits.
            c.V0 |= 0x30;
            c.V1 &= c.A1;
            em.WriteU8(c.S2 + 0x18, (byte)c.V0);
            c.V0 = 1;
            c.At = 0x801c0000;
            // The global word at 0x801c2578 is set to 1 here and cleared again at L_0x801aff70.
            em.WriteU32(c.At + 0x2578, c.V0);
            c.V0 = 1;
            em.WriteU32(c.S2 + 0x34, c.V1);
            // The byte at +0x90 is a one-shot flag. L_0x801afc00 spawns entity 0x23 once while it
            // is set and the countdown is below 16, then clears it.
            em.WriteU8(c.S2 + 0x90, (byte)c.V0);
            c.V0 = 0x80040000;
            // Loads a routine address from 0x8003c7b8 and calls it with A0 = 4 and A1 = 0x5c. The
            // same routine is called at L_0x801b04a4 and L_0x801b0d14, and its 16-bit result
            // indexes the 0x34-byte block array at 0x80086fec.
            c.V0 = em.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x5c;
            c.RA = 0x801af828;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            // Sign-extends the low 16 bits of the result, so 0xffff becomes -1, the value the
            // comparison below treats as failure.
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffff;
            // On -1 the setup is skipped and control reaches the FntPrint branch after this if,
            // which resets the step to 0 so the setup is tried again on the next call.
            if (c.S0 == c.V0)
            {
                c.V0 = c.S0 << 1;
            }
            else
            {
                // Multiplies the index by 0x34 using shifts and adds: ((S0*2 + S0) << 2 + S0) << 2
                // = 52*S0. Index 2 gives 104 = 0x68, so S1 = 0x80086fec + 0x68 = 0x80087054.
                c.V0 = c.S0 << 1;
                c.V0 += c.S0;
                c.V0 = c.V0 << 2;
                c.V0 += c.S0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 += 0x6fec;
                c.S1 = c.V0 + c.V1;
                c.V0 = em.ReadU32(c.S2 + 0x34);
                c.V1 = 0x800000;
                // The index is kept at +0x64 and the first block's address at +0x84. L_0x801afc00,
                // L_0x801aff70 and L_0x801affe4 read +0x84 back.
                em.WriteU32(c.S2 + 0x64, c.S0);
                em.WriteU32(c.S2 + 0x84, c.S1);
                // Sets bit 23 of +0x34. It is cleared again with the mask 0xff7fffff if the chain
                // turns out too short.
                c.V0 |= c.V1;
                em.WriteU32(c.S2 + 0x34, c.V0);
                c.V0 = 0x110;
                em.WriteU16(c.S1 + 0x1a, (ushort)c.V0);
                // The halfword at +0x14 chooses the horizontal layout. When it is nonzero, the
                // bytes at +0x30 and +0x18 get 0 and those at +0x24 and +0xc get 0x7f. When it is
                // zero, the pairs swap and get 0 and 0x80.
                c.V0 = em.ReadU16(c.S2 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = 0x7f;
                }
                else
                {
                    c.V0 = 0x7f;
                    c.V0 = 0x80;
                    em.WriteU8(c.S1 + 0x24, (byte)0);
                    em.WriteU8(c.S1 + 0xc, (byte)0);
                    em.WriteU8(c.S1 + 0x30, (byte)c.V0);
                    em.WriteU8(c.S1 + 0x18, (byte)c.V0);
                    goto L_0x801af8b0;
                }
                em.WriteU8(c.S1 + 0x30, (byte)0);
                em.WriteU8(c.S1 + 0x18, (byte)0);
                em.WriteU8(c.S1 + 0x24, (byte)c.V0);
                em.WriteU8(c.S1 + 0xc, (byte)c.V0);
                c.V0 = 0x80;
            // Both branches arrive here with V0 = 0x80, which is written to the bytes at +0x31 and
            // +0x25.
            L_0x801af8b0:
                em.WriteU8(c.S1 + 0x19, (byte)0);
                em.WriteU8(c.S1 + 0xd, (byte)0);
                em.WriteU8(c.S1 + 0x31, (byte)c.V0);
                em.WriteU8(c.S1 + 0x25, (byte)c.V0);
                // Vertex x values come from the entity x at +0x2. The pair at +0x8 and +0x20 gets
                // x - 0x40, and the pair at +0x14 and +0x2c gets x + 0x40. With x = 0x80 these are
                // 0x40 and 0xc0.
                c.V0 = em.ReadU16(c.S2 + 0x2);
                c.V0 -= 0x40;
                em.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                em.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                c.V0 = em.ReadU16(c.S2 + 0x2);
                c.V0 += 0x40;
                em.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
                em.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                // Vertex y values come from the entity y at +0x6. The pair at +0xa and +0x16 gets
                // y - 0x25, and the pair at +0x22 and +0x2e gets y + 0x5b (added to V1 further
                // down), giving a height of 0x80.
                c.V0 = em.ReadU16(c.S2 + 0x6);
                c.V0 -= 0x25;
                em.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                em.WriteU16(c.S1 + 0xa, (ushort)c.V0);
                c.V1 = em.ReadU16(c.S2 + 0x6);
                c.V0 = 0x80;
                // Sets the three colour bytes at +0x4..+0x6 to 0x80, then copies the word at +0x4
                // to +0x10, +0x1c and +0x28 so all four colour slots match. The byte at +0x7 is
                // carried along in that word.
                em.WriteU8(c.S1 + 0x6, (byte)c.V0);
                em.WriteU8(c.S1 + 0x5, (byte)c.V0);
                em.WriteU8(c.S1 + 0x4, (byte)c.V0);
                c.V0 = 0xa;
                em.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                c.V0 = 0xa8;
                em.WriteU16(c.S1 + 0x26, (ushort)c.V0);
                c.V0 = em.ReadU32(c.S1 + 0x4);
                c.A0 = em.ReadU32(c.S1 + 0x4);
                c.A1 = em.ReadU32(c.S1 + 0x4);
                c.V1 += 0x5b;
                em.WriteU16(c.S1 + 0x2e, (ushort)c.V1);
                em.WriteU16(c.S1 + 0x22, (ushort)c.V1);
                em.WriteU32(c.S1 + 0x10, c.V0);
                em.WriteU32(c.S1 + 0x1c, c.A0);
                em.WriteU32(c.S1 + 0x28, c.A1);
                // The first word of each block links to the next block. The block after the first
                // is saved at +0x88 and used by the drawing-environment steps.
                c.S1 = em.ReadU32(c.S1);
                // S5 holds 0x8003c7fc, a slot whose routine pointer is called below with a block
                // in A0.
                c.S5 = 0x80040000u;
                c.S5 -= 0x3804;
                em.WriteU32(c.S2 + 0x88, c.S1);
                c.V0 = em.ReadU32(c.S5);
                c.A0 = c.S1;
                c.RA = 0x801af968;
                Dispatcher.Call(c, m, c.V0);
                // If the call returns 0 for the second block, the setup stops and is undone below.
                // Otherwise that block gets byte +0x7 = 7 and +0x32 = 8, and the third block is
                // passed to the same routine. Setup then continues only if the third block is
                // non-null; the return value of that second call is not tested.
                if (c.V0 == 0)
                {
                    c.S4 = 7;
                }
                else
                {
                    c.S4 = 7;
                    c.S3 = 8;
                    em.WriteU8(c.S1 + 0x7, (byte)c.S4);
                    em.WriteU16(c.S1 + 0x32, (ushort)c.S3);
                    c.S1 = em.ReadU32(c.S1);
                    c.V0 = em.ReadU32(c.S5);
                    c.A0 = c.S1;
                    c.RA = 0x801af990;
                    Dispatcher.Call(c, m, c.V0);
                    if (c.S1 != 0)
                    {
                        goto L_0x801af9c8;
                    }
                }
                // Undo path: passes the block index in A0 to the routine stored at 0x8003c7b4,
                // resets the step to 0 and clears bit 23 of +0x34, so the next call starts the
                // setup again.
                c.V0 = 0x80040000;
                c.V0 = em.ReadU32(c.V0 - 0x384c);
                c.A0 = c.S0;
                c.RA = 0x801af9ac;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 0xff7f0000;
                c.V0 = em.ReadU32(c.S2 + 0x34);
                c.V1 |= 0xffff;
                em.WriteU16(c.S2 + 0x2c, 0);
                c.V0 &= c.V1;
                em.WriteU32(c.S2 + 0x34, c.V0);
                goto L_0x801b0008;
            // The third block gets the same +0x7 and +0x32 values as the second. The block after
            // it is stored at +0x7c, even when null, as the head of the first quad list used by
            // L_0x801afc00.
            L_0x801af9c8:
                em.WriteU8(c.S1 + 0x7, (byte)c.S4);
                em.WriteU16(c.S1 + 0x32, (ushort)c.S3);
                c.S1 = em.ReadU32(c.S1);
                if (c.S1 == 0)
                {
                    em.WriteU32(c.S2 + 0x7c, c.S1);
                    goto L_0x801afa20;
                }
                em.WriteU32(c.S2 + 0x7c, c.S1);
                c.V1 = 0xa0;
                c.V0 = 8;
                // Every remaining block in the chain gets +0x26 = 0xa0 and +0x32 = 8. The walk
                // ends on the first null link.
                while (true)
                {
                    // Interrupts.Poll is called at the top of every pass of this loop, and of
                    // every other loop in the method.
                    Interrupts.Poll(c, m);
                    em.WriteU16(c.S1 + 0x26, (ushort)c.V1);
                    em.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                    c.S1 = em.ReadU32(c.S1);
                    if (c.S1 == 0)
                    {
                        break;
                    }
                    c.A3 = c.SP + 0x18;
                }
                c.A3 = c.SP + 0x18;
                goto L_0x801afa24;
            }
            // Reached only when the allocation result is -1. It prints the text at 0x801a7bdc with
            // FntPrint and sets the step back to 0, so the allocation is retried on the next call.
            c.A0 = 0x801a0000;
            c.A0 += 0x7bdc;
            em.WriteU16(c.S2 + 0x2c, 0);
            c.RA = 0x801afa18;
            SoTN_main.FntPrint(c, m);
            goto L_0x801b0008;

        L_0x801afa20:
            c.A3 = c.SP + 0x18;
        L_0x801afa24:
            c.V0 = 0x80070000;
            c.V0 = em.ReadU32(c.V0 - 0x3c84);
            c.S1 = em.ReadU32(c.S2 + 0x88);
            c.A2 = c.V0 + 4;
            c.T0 = c.V0 + 0x54;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = em.ReadU32(c.A2);
                c.V1 = em.ReadU32(c.A2 + 4);
                c.A0 = em.ReadU32(c.A2 + 8);
                c.A1 = em.ReadU32(c.A2 + 12);
                em.WriteU32(c.A3, c.V0);
                em.WriteU32(c.A3 + 4, c.V1);
                em.WriteU32(c.A3 + 8, c.A0);
                em.WriteU32(c.A3 + 12, c.A1);
                c.A2 += 0x10;
                if (c.A2 == c.T0)
                {
                    break;
                }
                c.A3 += 0x10;
            }
            c.A3 += 0x10;
            c.V0 = em.ReadU32(c.A2);
            c.V1 = em.ReadU32(c.A2 + 4);
            c.A0 = em.ReadU32(c.A2 + 8);
            em.WriteU32(c.A3, c.V0);
            em.WriteU32(c.A3 + 4, c.V1);
            em.WriteU32(c.A3 + 8, c.A0);
            // Edits the copy before passing it to SetDrawEnv, following that call's environment
            // layout. SP+0x18 is the clip rectangle, SP+0x20 the drawing offset, SP+0x30 the
            // background-clear flag and SP+0x31..0x33 the clear colour. Here the flag is 1 and the
            // colour is 0.
            c.V0 = 0x1;
            c.V1 = 0x100;
            em.WriteU8(c.SP + 0x30, (byte)c.V0);
            c.V0 = 0x7f;
            em.WriteU16(c.SP + 0x14, (ushort)c.V0);
            c.V0 = 0xff;
            em.WriteU8(c.SP + 0x31, (byte)0);
            em.WriteU8(c.SP + 0x32, (byte)0);
            em.WriteU8(c.SP + 0x33, (byte)0);
            // The rectangle x = 0, y = 0x100, w = 0x7f, h = 0xff is first built at SP+0x10..0x17.
            // The unaligned left/right word pairs then move those eight bytes into the clip
            // rectangle at SP+0x18.
            em.WriteU16(c.SP + 0x10, (ushort)0);
            em.WriteU16(c.SP + 0x12, (ushort)c.V1);
            em.WriteU16(c.SP + 0x16, (ushort)c.V0);
            c.V0 = em.ReadWordLeft(c.V0, c.SP + 0x13);
            c.V0 = em.ReadWordRight(c.V0, c.SP + 0x10);
            c.A0 = em.ReadWordLeft(c.A0, c.SP + 0x17);
            c.A0 = em.ReadWordRight(c.A0, c.SP + 0x14);
            em.WriteWordLeft(c.SP + 0x1b, c.V0);
            em.WriteWordRight(c.SP + 0x18, c.V0);
            em.WriteWordLeft(c.SP + 0x1f, c.A0);
            em.WriteWordRight(c.SP + 0x1c, c.A0);
            // The drawing offset becomes (0, 0x100), the same as the clip rectangle's origin.
            em.WriteU16(c.SP + 0x20, (ushort)0);
            em.WriteU16(c.SP + 0x22, (ushort)c.V1);
            // SetDrawEnv receives the word at +0x10 of the block saved at +0x88 as its first
            // argument and the local copy as its second.
            c.A0 = em.ReadU32(c.S1 + 0x10);
            c.A1 = c.SP + 0x18;
            c.RA = 0x801afae0;
            SoTN_main.SetDrawEnv(c, m);
            // After the environment is set, that block gets +0x26 = 0x9f and +0x32 = 0. The next
            // block gets +0x26 = 0xa1 and +0x32 = 0x800, and the step then advances by one through
            // L_0x801affd0.
            c.V0 = 0x9f;
            em.WriteU16(c.S1 + 0x26, (ushort)c.V0);
            em.WriteU16(c.S1 + 0x32, (ushort)0);
            c.S1 = em.ReadU32(c.S1);
            c.V0 = 0xa1;
            em.WriteU16(c.S1 + 0x26, (ushort)c.V0);
            c.V0 = 0x800;
            em.WriteU16(c.S1 + 0x32, (ushort)c.V0);
            goto L_0x801affd0;

        L_0x801afb04:
            c.RA = 0x801afb0c;
            // Calls func_801AF380 first, then builds a second environment from the same source
            // pointer in the same way as L_0x801afa24, differing only in the fields set below.
            SoTN_st0.func_801AF380(c, m);
            c.A3 = c.SP + 0x18;
            c.V0 = 0x80070000;
            c.V0 = em.ReadU32(c.V0 - 0x3c84);
            c.S1 = em.ReadU32(c.S2 + 0x88);
            c.A2 = c.V0 + 4;
            c.T1 = c.V0 + 0x54;
            // T0 holds the block's +0x10 word across the copy loop, because A0 is reused as a copy
            // register inside it.
            c.T0 = em.ReadU32(c.S1 + 0x10);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = em.ReadU32(c.A2);
                c.V1 = em.ReadU32(c.A2 + 4);
                c.A0 = em.ReadU32(c.A2 + 8);
                c.A1 = em.ReadU32(c.A2 + 12);
                em.WriteU32(c.A3, c.V0);
                em.WriteU32(c.A3 + 4, c.V1);
                em.WriteU32(c.A3 + 8, c.A0);
                em.WriteU32(c.A3 + 12, c.A1);
                c.A2 += 0x10;
                if (c.A2 == c.T1)
                {
                    break;
                }
                c.A3 += 0x10;
            }
            c.A3 += 0x10;
            c.V0 = em.ReadU32(c.A2);
            c.V1 = em.ReadU32(c.A2 + 4);
            c.A0 = em.ReadU32(c.A2 + 8);
            em.WriteU32(c.A3, c.V0);
            em.WriteU32(c.A3 + 4, c.V1);
            em.WriteU32(c.A3 + 8, c.A0);
            // This variant clears the background flag at SP+0x30 and the byte at SP+0x2e, and uses
            // a 0x80 by 0x80 clip rectangle at (0, 0x100).
            c.V0 = 0x100;
            c.S0 = 0x80;
            em.WriteU8(c.SP + 0x30, (byte)0);
            em.WriteU8(c.SP + 0x2e, (byte)0);
            em.WriteU16(c.SP + 0x10, (ushort)0);
            em.WriteU16(c.SP + 0x12, (ushort)c.V0);
            em.WriteU16(c.SP + 0x14, (ushort)c.S0);
            em.WriteU16(c.SP + 0x16, (ushort)c.S0);
            c.V1 = em.ReadWordLeft(c.V1, c.SP + 0x13);
            c.V1 = em.ReadWordRight(c.V1, c.SP + 0x10);
            c.A0 = em.ReadWordLeft(c.A0, c.SP + 0x17);
            c.A0 = em.ReadWordRight(c.A0, c.SP + 0x14);
            em.WriteWordLeft(c.SP + 0x1b, c.V1);
            em.WriteWordRight(c.SP + 0x18, c.V1);
            em.WriteWordLeft(c.SP + 0x1f, c.A0);
            em.WriteWordRight(c.SP + 0x1c, c.A0);
            c.A0 = c.T0;
            c.A1 = c.SP + 0x18;
            em.WriteU16(c.SP + 0x20, (ushort)0);
            em.WriteU16(c.SP + 0x22, (ushort)c.V0);
            c.RA = 0x801afbc0;
            SoTN_main.SetDrawEnv(c, m);
            c.V0 = 0x9f;
            em.WriteU16(c.S1 + 0x26, (ushort)c.V0);
            em.WriteU16(c.S1 + 0x32, (ushort)0);
            c.S1 = em.ReadU32(c.S1);
            c.V0 = 0xa1;
            em.WriteU16(c.S1 + 0x26, (ushort)c.V0);
            c.V0 = 0x800;
            em.WriteU16(c.S1 + 0x32, (ushort)c.V0);
            // Starts the cross-fade state: countdown +0x8e = 0x80 and level +0x8c = 0x8000, whose
            // high byte 0x80 is the capped maximum. +0x2e is cleared and the step advances by one.
            c.V1 = em.ReadU16(c.S2 + 0x2c);
            c.V0 = 0xffff8000;
            em.WriteU16(c.S2 + 0x8e, (ushort)c.S0);
            em.WriteU16(c.S2 + 0x8c, (ushort)c.V0);
            em.WriteU16(c.S2 + 0x2e, (ushort)0);
            c.V1 += 1;
            em.WriteU16(c.S2 + 0x2c, (ushort)c.V1);
            goto L_0x801b0008;

        L_0x801afc00:
            c.S1 = em.ReadU32(c.S2 + 0x84);
            // Each call runs one frame of the cross-fade between the quad lists headed at +0x7c
            // and +0x80.
            c.V0 = 0x37;
            em.WriteU16(c.S1 + 0x32, (ushort)c.V0);
            // func_801AF6D0 is called only while the signed countdown at +0x8e is above zero.
            c.V0 = (uint)(int)(short)em.ReadU16(c.S2 + 0x8e);
            if ((int)c.V0 > 0)
            {
                c.RA = 0x801afc24;
                SoTN_st0.func_801AF6D0(c, m);
            }
            // Brightness for the first list is the high byte of +0x8c, capped at 0x80 and divided
            // by 8, giving 0 to 16. With +0x8c = 0x7f00 the high byte is 0x7f and the brightness
            // is 15.
            c.V0 = em.ReadU16(c.S2 + 0x8c);
            c.T0 = c.V0 >> 8;
            c.V0 = (uint)(c.T0 < 129 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.T2 = 0x40;
            }
            else
            {
                c.T2 = 0x40;
                c.T0 = 0x80;
            }
            c.V0 = c.T0 & 255;
            c.T0 = c.V0 >> 3;
            // Loop setup. S1 walks the list from +0x7c, and A2 reads four index bytes per quad
            // from 0x801813e8. A3 points to 8-byte entries at 0x801beb64. T2 = 0x40 and T1 = 0x70
            // are the x and y offsets added to every vertex.
            c.S1 = em.ReadU32(c.S2 + 0x7c);
            c.T1 = 0x70;
            c.A3 = 0x801c0000;
            c.A3 -= 0x149c;
            c.A2 = 0x80180000;
            c.A2 += 0x13e8;
            c.T3 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Each vertex reads one index byte, multiplies it by 8 to pick an entry, and takes
                // the signed halfwords at +2 as x and +6 as y. Index 5 reads x from 0x801beb64 +
                // 40 + 2 and adds 0x40.
                c.V0 = em.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 += c.A3;
                c.V0 = (uint)(int)(short)em.ReadU16(c.V0 + 0x2);
                c.V0 = c.T2 + c.V0;
                em.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                c.V0 = em.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 += c.A3;
                c.V0 = (uint)(int)(short)em.ReadU16(c.V0 + 0x6);
                c.A2 = c.A2 + 1;
                c.V0 = c.T1 + c.V0;
                em.WriteU16(c.S1 + 0xa, (ushort)c.V0);
                c.V0 = em.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 += c.A3;
                c.V0 = (uint)(int)(short)em.ReadU16(c.V0 + 0x2);
                c.V0 = c.T2 + c.V0;
                em.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.V0 = em.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 += c.A3;
                c.V0 = (uint)(int)(short)em.ReadU16(c.V0 + 0x6);
                c.A2 = c.A2 + 1;
                c.V0 = c.T1 + c.V0;
                em.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                c.V0 = em.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 += c.A3;
                c.V0 = (uint)(int)(short)em.ReadU16(c.V0 + 0x2);
                c.V0 = c.T2 + c.V0;
                em.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                c.V0 = em.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 += c.A3;
                c.V0 = (uint)(int)(short)em.ReadU16(c.V0 + 0x6);
                c.A2 = c.A2 + 1;
                c.V0 = c.T1 + c.V0;
                em.WriteU16(c.S1 + 0x22, (ushort)c.V0);
                c.V0 = em.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 += c.A3;
                c.V0 = (uint)(int)(short)em.ReadU16(c.V0 + 0x2);
                c.V0 = c.T2 + c.V0;
                em.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
                c.V0 = em.ReadU8(c.A2);
                c.T3 = c.T3 + 1;
                c.V0 = c.V0 << 3;
                c.V0 += c.A3;
                c.V0 = (uint)(int)(short)em.ReadU16(c.V0 + 0x6);
                // The brightness goes into all three colour bytes at +0x4..+0x6 and is copied as a
                // word to the other three colour slots, so the quad is shaded evenly.
                em.WriteU8(c.S1 + 0x6, (byte)c.T0);
                em.WriteU8(c.S1 + 0x5, (byte)c.T0);
                em.WriteU8(c.S1 + 0x4, (byte)c.T0);
                c.V1 = em.ReadU32(c.S1 + 0x4);
                c.A0 = em.ReadU32(c.S1 + 0x4);
                c.A1 = em.ReadU32(c.S1 + 0x4);
                c.V0 = c.T1 + c.V0;
                em.WriteU16(c.S1 + 0x2e, (ushort)c.V0);
                // T3 counts quads and the loop runs exactly 47 times, so the list at +0x7c must
                // hold at least 47 blocks.
                c.V0 = (uint)((int)c.T3 < 47 ? 1 : 0);
                em.WriteU32(c.S1 + 0x10, c.V1);
                em.WriteU32(c.S1 + 0x1c, c.A0);
                em.WriteU32(c.S1 + 0x28, c.A1);
                c.S1 = em.ReadU32(c.S1);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
            c.V0 = em.ReadU16(c.S2 + 0x8c);
            c.T0 = c.V0 >> 8;
            c.V0 = (uint)(c.T0 < 129 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.T2 = 0x40;
            }
            else
            {
                c.T2 = 0x40;
                c.T0 = 0x80;
            }
            // The second list gets the complementary brightness, (0x80 - capped high byte) / 8, so
            // it brightens as the first dims. A high byte of 0x80 gives 16 and 0; a high byte of
            // 0x40 gives 8 and 8.
            c.V0 = 0x80;
            c.T0 = c.V0 - c.T0;
            c.V0 = c.T0 & 255;
            c.T0 = c.V0 >> 3;
            // Same walk over the list at +0x80, with index bytes from 0x801814a8 and exactly 42
            // quads.
            c.S1 = em.ReadU32(c.S2 + 0x80);
            c.A3 = 0x801c0000;
            c.A3 -= 0x149c;
            c.A2 = 0x80180000;
            c.A2 += 0x14a8;
            c.T1 = 0x70;
            c.T3 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = em.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 += c.A3;
                c.V0 = (uint)(int)(short)em.ReadU16(c.V0 + 0x2);
                c.V0 = c.T2 + c.V0;
                em.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                c.V0 = em.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 += c.A3;
                c.V0 = (uint)(int)(short)em.ReadU16(c.V0 + 0x6);
                c.A2 = c.A2 + 1;
                c.V0 = c.T1 + c.V0;
                em.WriteU16(c.S1 + 0xa, (ushort)c.V0);
                c.V0 = em.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 += c.A3;
                c.V0 = (uint)(int)(short)em.ReadU16(c.V0 + 0x2);
                c.V0 = c.T2 + c.V0;
                em.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.V0 = em.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 += c.A3;
                c.V0 = (uint)(int)(short)em.ReadU16(c.V0 + 0x6);
                c.A2 = c.A2 + 1;
                c.V0 = c.T1 + c.V0;
                em.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                c.V0 = em.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 += c.A3;
                c.V0 = (uint)(int)(short)em.ReadU16(c.V0 + 0x2);
                c.V0 = c.T2 + c.V0;
                em.WriteU16(c.S1 + 0x20, (ushort)c.V0);
                c.V0 = em.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 += c.A3;
                c.V0 = (uint)(int)(short)em.ReadU16(c.V0 + 0x6);
                c.A2 = c.A2 + 1;
                c.V0 = c.T1 + c.V0;
                em.WriteU16(c.S1 + 0x22, (ushort)c.V0);
                c.V0 = em.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 += c.A3;
                c.V0 = (uint)(int)(short)em.ReadU16(c.V0 + 0x2);
                c.V0 = c.T2 + c.V0;
                em.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
                c.V0 = em.ReadU8(c.A2);
                c.T3 = c.T3 + 1;
                c.V0 = c.V0 << 3;
                c.V0 += c.A3;
                c.V0 = (uint)(int)(short)em.ReadU16(c.V0 + 0x6);
                em.WriteU8(c.S1 + 0x6, (byte)c.T0);
                em.WriteU8(c.S1 + 0x5, (byte)c.T0);
                em.WriteU8(c.S1 + 0x4, (byte)c.T0);
                c.V1 = em.ReadU32(c.S1 + 0x4);
                c.A0 = em.ReadU32(c.S1 + 0x4);
                c.A1 = em.ReadU32(c.S1 + 0x4);
                c.V0 = c.T1 + c.V0;
                em.WriteU16(c.S1 + 0x2e, (ushort)c.V0);
                c.V0 = (uint)((int)c.T3 < 42 ? 1 : 0);
                em.WriteU32(c.S1 + 0x10, c.V1);
                em.WriteU32(c.S1 + 0x1c, c.A0);
                em.WriteU32(c.S1 + 0x28, c.A1);
                c.S1 = em.ReadU32(c.S1);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
            // Counts +0x8e down and rebuilds the level as the new count shifted left by 8, within
            // 16 bits. A count of 0x7f gives 0x7f00, and a count of -1 gives 0xff00.
            c.V0 = em.ReadU16(c.S2 + 0x8e);
            c.V0 = c.V0 - 1;
            em.WriteU16(c.S2 + 0x8e, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)(int)(short)em.ReadU16(c.S2 + 0x8e);
            c.V0 = (uint)((int)c.V0 >> 8);
            // When the count goes negative, the step is set directly to 4 instead of being
            // incremented.
            if ((int)c.V1 >= 0)
            {
                em.WriteU16(c.S2 + 0x8c, (ushort)c.V0);
            }
            else
            {
                em.WriteU16(c.S2 + 0x8c, (ushort)c.V0);
                c.V0 = 0x4;
                em.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
            }
            // One-shot spawn: if +0x90 is still set and the count is below 16, the flag is cleared
            // and CreateEntityFromCurrentEntity_st0 is called with A0 = 0x23 and A1 = S2 + 0xbc.
            // Starting from 0x80, this happens when the count reaches 15.
            c.V0 = em.ReadU8(c.S2 + 0x90);
            if (c.V0 == 0)
            {
                goto L_0x801b0008;
            }
            c.V0 = (uint)(int)(short)em.ReadU16(c.S2 + 0x8e);
            c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = 0x23;
                goto L_0x801b0008;
            }
            c.A0 = 0x23;
            em.WriteU8(c.S2 + 0x90, (byte)0);
            c.A1 = c.S2 + 0xbc;
            c.RA = 0x801aff68;
            SoTN_st0.CreateEntityFromCurrentEntity_st0(c, m);
            goto L_0x801b0008;

        L_0x801aff70:
            c.S1 = em.ReadU32(c.S2 + 0x84);
            c.V0 = 0x37;
            em.WriteU16(c.S1 + 0x32, (ushort)c.V0);
            c.S1 = em.ReadU32(c.S1);
            c.At = 0x801c0000;
            em.WriteU32(c.At + 0x2578, 0);
            if (c.S1 == 0)
            {
                c.V0 = 8;
            }
            else
            {
                c.V0 = 8;
                do
                {
                    Interrupts.Poll(c, m);
                    em.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                    c.S1 = em.ReadU32(c.S1);
                }
                while (c.S1 != 0);
            }
            c.V0 = em.ReadU16(c.S2 + 0x2c);
            c.V1 = 0x10;
            em.WriteU16(c.S2 + 0x8e, (ushort)c.V1);
            goto L_0x801affd4;

        L_0x801affb4:
            c.V0 = em.ReadU16(c.S2 + 0x8e);
            c.V0 = c.V0 - 1;
            em.WriteU16(c.S2 + 0x8e, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                goto L_0x801b0008;
            }
        L_0x801affd0:
            c.V0 = em.ReadU16(c.S2 + 0x2c);
        L_0x801affd4:
            c.V0 += 1;
            em.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
            goto L_0x801b0008;

        L_0x801affe4:
            c.A0 = em.ReadU32(c.S2 + 0x84);
            c.A1 = 7;
            c.RA = 0x801afff0;
            SoTN_st0.PrimDecreaseBrightness_st0(c, m);
            if (c.V0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.At = 0x80180000;
                em.WriteU32(c.At + 0x910, c.V0);
                c.A0 = c.S2;
                c.RA = 0x801b0008;
                SoTN_st0.DestroyEntity_st0(c, m);
            }
        }
    L_0x801b0008:
        c.RA = em.ReadU32(c.SP + 0x90);
        c.S5 = em.ReadU32(c.SP + 0x8c);
        c.S4 = em.ReadU32(c.SP + 0x88);
        c.S3 = em.ReadU32(c.SP + 0x84);
        c.S2 = em.ReadU32(c.SP + 0x80);
        c.S1 = em.ReadU32(c.SP + 0x7c);
        c.S0 = em.ReadU32(c.SP + 0x78);
        c.SP += 0x98;
        return;

    L_0x801b04a4:
        c.V0 = 0x80090000;
        c.V0 = em.ReadU32(c.V0 + 0x78ac);
        if (c.V0 == 0)
        {
            c.A0 = 6;
        }
        else
        {
            c.A0 = 6;
            c.V0 = 0x80070000;
            c.V0 = em.ReadU32(c.V0 - 0x3c50);
            if (c.V0 != 0)
            {
                c.V0 = 1;
                goto L_0x801b1008;
            }
            c.V0 = 1;
            c.At = 0x80070000;
            em.WriteU32(c.At - 0x3c68, c.V0);
            c.V0 = 6;
            c.At = 0x80070000;
            em.WriteU32(c.At - 0x4504, c.V0);
        }
        c.V0 = 0x80040000;
        // Allocates a chain of 16 blocks (A0 = 6, A1 = 0x10) through the routine at 0x8003c7b8.
        // The low 16 bits of the raw result are stored at 0x801bee08, and later steps turn them
        // back into the chain address with the same multiply by 52.
        c.V0 = em.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x10;
        c.RA = 0x801b04f4;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V1 = c.A0 << 1;
        c.V1 += c.A0;
        c.V1 = c.V1 << 2;
        c.V1 += c.A0;
        c.V1 = c.V1 << 2;
        c.A0 = 0x80080000;
        c.A0 += 0x6fec;
        c.A1 = c.V1 + c.A0;
        // First two blocks: x at +0x8 is 0x50 and then 0x100, y at +0xa is 0x15, and byte +0xc is
        // 0x20 for the first block and 0x50 for the second. +0x1a is 0x8d plus the block number,
        // +0x18 and +0x19 are 0xb0, and both blocks get +0xe = 0x210, +0x26 = 0 and +0x32 = 8.
        c.A0 = 0;
        c.T3 = 0x15;
        c.T2 = 0x50;
        c.T1 = 0x20;
        c.A2 = 0xb0;
        c.T0 = 0x210;
        c.A3 = 0x8;
        c.V1 = 0x50;
        c.At = 0x801c0000;
        em.WriteU16(c.At - 0x11f8, (ushort)c.V0);
        while (true)
        {
            Interrupts.Poll(c, m);
            em.WriteU16(c.A1 + 0x8, (ushort)c.V1);
            if (c.A0 == 0)
            {
                em.WriteU16(c.A1 + 0xa, (ushort)c.T3);
            }
            else
            {
                em.WriteU16(c.A1 + 0xa, (ushort)c.T3);
                em.WriteU8(c.A1 + 0xc, (byte)c.T2);
                goto L_0x801b055c;
            }
            em.WriteU8(c.A1 + 0xc, (byte)c.T1);
        L_0x801b055c:
            c.V0 = c.A0 + 0x8d;
            c.A0 = c.A0 + 1;
            em.WriteU16(c.A1 + 0x1a, (ushort)c.V0);
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            em.WriteU8(c.A1 + 0xd, (byte)0);
            em.WriteU8(c.A1 + 0x18, (byte)c.A2);
            em.WriteU8(c.A1 + 0x19, (byte)c.A2);
            em.WriteU16(c.A1 + 0xe, (ushort)c.T0);
            em.WriteU16(c.A1 + 0x26, (ushort)0);
            em.WriteU16(c.A1 + 0x32, (ushort)c.A3);
            c.A1 = em.ReadU32(c.A1);
            if (c.V0 == 0)
            {
                break;
            }
            c.V1 = c.V1 + 0xb0;
        }
        c.V1 = c.V1 + 0xb0;
        // The next ten blocks are filled from 10-byte records at 0x80181568: four bytes go to
        // +0xc, +0xd, +0x18 and +0x19, then halfwords to +0x8, +0xa and +0x1a. V1 runs 8 bytes
        // ahead of A2 so both address the same record, and each block also gets +0xe = 0x200,
        // +0x26 = 1 and +0x32 = 8.
        c.A2 = 0x80180000;
        c.A2 += 0x1568;
        c.A0 = 0;
        c.T1 = 0x200;
        c.T0 = 1;
        c.A3 = 0x8;
        c.V1 = c.A2 + 0x8;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = em.ReadU8(c.A2);
            em.WriteU8(c.A1 + 0xc, (byte)c.V0);
            c.V0 = em.ReadU8(c.V1 - 0x7);
            em.WriteU8(c.A1 + 0xd, (byte)c.V0);
            c.V0 = em.ReadU8(c.V1 - 0x6);
            em.WriteU8(c.A1 + 0x18, (byte)c.V0);
            c.V0 = em.ReadU8(c.V1 - 0x5);
            em.WriteU8(c.A1 + 0x19, (byte)c.V0);
            c.V0 = em.ReadU16(c.V1 - 0x4);
            c.A2 = c.A2 + 0xa;
            em.WriteU16(c.A1 + 0x8, (ushort)c.V0);
            c.V0 = em.ReadU16(c.V1 - 0x2);
            c.A0 = c.A0 + 1;
            em.WriteU16(c.A1 + 0xa, (ushort)c.V0);
            c.V0 = em.ReadU16(c.V1);
            em.WriteU16(c.A1 + 0xe, (ushort)c.T1);
            em.WriteU16(c.A1 + 0x26, (ushort)c.T0);
            em.WriteU16(c.A1 + 0x32, (ushort)c.A3);
            em.WriteU16(c.A1 + 0x1a, (ushort)c.V0);
            c.V0 = (uint)((int)c.A0 < 0xa ? 1 : 0);
            c.A1 = em.ReadU32(c.A1);
            if (c.V0 == 0)
            {
                break;
            }
            c.V1 = c.V1 + 0xa;
        }
        c.V1 = c.V1 + 0xa;
        // The last four blocks become side-by-side quads starting at x = 0x20, each 0x80 wide and
        // spanning y 0x68 to 0x88. All colours are zeroed and byte +0x7 is 4. The bytes at
        // +0x31/+0x25 step through 0x20, 0x40, 0x60 and 0x80, and +0xd/+0x19 get the block number
        // times 32.
        c.A0 = 0;
        c.T4 = 0x80;
        c.T3 = 3;
        c.T2 = 0x40;
        c.T1 = 0x68;
        c.T0 = 0x88;
        c.A3 = 0xa0;
        c.A2 = 0x20;
        c.V1 = 0x20;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = 0x4;
            em.WriteU8(c.A1 + 0x7, (byte)c.V0);
            em.WriteU8(c.A1 + 0x24, (byte)0);
            em.WriteU8(c.A1 + 0xc, (byte)0);
            em.WriteU8(c.A1 + 0x30, (byte)c.T4);
            // The fourth quad (A0 = 3) is narrower: its right edge is left + 0x40 = 0x1e0 instead
            // of 0x220, and its +0x30/+0x18 bytes are 0x40 instead of 0x80.
            if (c.A0 != c.T3)
            {
                em.WriteU8(c.A1 + 0x18, (byte)c.T4);
            }
            else
            {
                em.WriteU8(c.A1 + 0x18, (byte)c.T4);
                em.WriteU8(c.A1 + 0x30, (byte)c.T2);
                em.WriteU8(c.A1 + 0x18, (byte)c.T2);
            }
            c.V0 = c.A0 << 5;
            em.WriteU8(c.A1 + 0x19, (byte)c.V0);
            em.WriteU8(c.A1 + 0xd, (byte)c.V0);
            c.V0 = c.V1;
            em.WriteU8(c.A1 + 0x31, (byte)c.V0);
            em.WriteU8(c.A1 + 0x25, (byte)c.V0);
            c.V0 = c.A2;
            em.WriteU16(c.A1 + 0x20, (ushort)c.V0);
            em.WriteU16(c.A1 + 0x8, (ushort)c.V0);
            c.V0 = c.A3;
            em.WriteU16(c.A1 + 0x2c, (ushort)c.V0);
            if (c.A0 != c.T3)
            {
                em.WriteU16(c.A1 + 0x14, (ushort)c.V0);
            }
            else
            {
                em.WriteU16(c.A1 + 0x14, (ushort)c.V0);
                c.V0 = em.ReadU16(c.A1 + 0x8);
                c.V0 = c.V0 + 0x40;
                em.WriteU16(c.A1 + 0x2c, (ushort)c.V0);
                em.WriteU16(c.A1 + 0x14, (ushort)c.V0);
            }
            c.A3 = c.A3 + 0x80;
            c.A2 = c.A2 + 0x80;
            c.A0 = c.A0 + 1;
            c.V0 = 0xb;
            em.WriteU16(c.A1 + 0x1a, (ushort)c.V0);
            c.V0 = 0x220;
            em.WriteU16(c.A1 + 0xe, (ushort)c.V0);
            c.V0 = 0x2;
            em.WriteU16(c.A1 + 0x26, (ushort)c.V0);
            c.V0 = 0x8;
            em.WriteU16(c.A1 + 0x32, (ushort)c.V0);
            c.V0 = (uint)((int)c.A0 < 4 ? 1 : 0);
            em.WriteU16(c.A1 + 0x16, (ushort)c.T1);
            em.WriteU16(c.A1 + 0xa, (ushort)c.T1);
            em.WriteU16(c.A1 + 0x2e, (ushort)c.T0);
            em.WriteU16(c.A1 + 0x22, (ushort)c.T0);
            em.WriteU8(c.A1 + 0x28, (byte)0);
            em.WriteU8(c.A1 + 0x1c, (byte)0);
            em.WriteU8(c.A1 + 0x10, (byte)0);
            em.WriteU8(c.A1 + 0x4, (byte)0);
            em.WriteU8(c.A1 + 0x29, (byte)0);
            em.WriteU8(c.A1 + 0x1d, (byte)0);
            em.WriteU8(c.A1 + 0x11, (byte)0);
            em.WriteU8(c.A1 + 0x5, (byte)0);
            em.WriteU8(c.A1 + 0x2a, (byte)0);
            em.WriteU8(c.A1 + 0x1e, (byte)0);
            em.WriteU8(c.A1 + 0x12, (byte)0);
            em.WriteU8(c.A1 + 0x6, (byte)0);
            c.A1 = em.ReadU32(c.A1);
            if (c.V0 == 0)
            {
                break;
            }
            c.V1 = c.V1 + 0x20;
        }
        c.V1 = c.V1 + 0x20;
        c.A0 = 0x1;
        // Allocates a second chain with A0 = 1 and A1 = 3, and stores its index at 0x801bee0c.
        c.V0 = 0x80040000;
        c.V0 = em.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x3;
        c.RA = 0x801b073c;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V1 = c.A0 << 1;
        c.V1 += c.A0;
        c.V1 = c.V1 << 2;
        c.V1 += c.A0;
        c.V1 = c.V1 << 2;
        c.A0 = 0x80080000;
        c.A0 += 0x6fec;
        c.A1 = c.V1 + c.A0;
        c.At = 0x801c0000;
        em.WriteU16(c.At - 0x11f4, (ushort)c.V0);
        if (c.A1 == 0)
        {
            c.A0 = 0;
            goto L_0x801b0fe0;
        }
        // Fills that chain up to its null link. Successive blocks get x = 0, 0xc0, 0x180 and y =
        // 0, and byte +0xc = 0xc0, except 0x80 for the third block. Every block gets +0xd = 0xff,
        // colour 0xfc in all three channels, +0x26 = 4 and +0x32 = 0x35.
        c.A0 = 0;
        c.T3 = 0xc0;
        c.T2 = 2;
        c.T1 = 0x80;
        c.T0 = 0xff;
        c.V1 = 0xfc;
        c.A3 = 0x4;
        c.A2 = 0x35;
        c.V0 = 0;
        while (true)
        {
            Interrupts.Poll(c, m);
            em.WriteU16(c.A1 + 0x8, (ushort)c.V0);
            em.WriteU16(c.A1 + 0xa, (ushort)0);
            if (c.A0 != c.T2)
            {
                em.WriteU8(c.A1 + 0xc, (byte)c.T3);
            }
            else
            {
                em.WriteU8(c.A1 + 0xc, (byte)c.T3);
                em.WriteU8(c.A1 + 0xc, (byte)c.T1);
            }
            c.V0 = c.V0 + 0xc0;
            em.WriteU8(c.A1 + 0xd, (byte)c.T0);
            em.WriteU8(c.A1 + 0x5, (byte)c.V1);
            em.WriteU8(c.A1 + 0x6, (byte)c.V1);
            em.WriteU8(c.A1 + 0x4, (byte)c.V1);
            em.WriteU16(c.A1 + 0x26, (ushort)c.A3);
            em.WriteU16(c.A1 + 0x32, (ushort)c.A2);
            c.A1 = em.ReadU32(c.A1);
            if (c.A1 == 0)
            {
                break;
            }
            c.A0 = c.A0 + 1;
        }
        c.A0 = c.A0 + 1;
        goto L_0x801b0fe0;

    L_0x801b07dc:
        c.RA = 0x801b07e4;
        // Calls the routine at 0x801b0324 first, then checks the first 12 blocks of the chain
        // indexed by 0x801bee08.
        Dispatcher.Call(c, m, 0x801b0324);
        c.V0 = 0x801c0000;
        c.V0 = (uint)(int)(short)em.ReadU16(c.V0 - 0x11f8);
        c.A0 = 0;
        // Recomputes the chain address from the stored index. Index 5 gives 5*52 = 0x104, and the
        // address 0x80086fec + 0x104 = 0x800870f0.
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 += 0x6fec;
        c.A1 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            // Adding 0x10 and masking to 16 bits turns the signed test -16 <= y < 240 into one
            // unsigned compare. y = 0xfff8 (-8) becomes 8 and passes, and each block that passes
            // has +0x32 cleared.
            c.V0 = em.ReadU16(c.A1 + 0xa);
            c.V0 = c.V0 + 0x10;
            c.V0 = c.V0 & 65535;
            c.V0 = (uint)(c.V0 < 256 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.A0 + 1;
            }
            else
            {
                c.A0 = c.A0 + 1;
                em.WriteU16(c.A1 + 0x32, (ushort)0);
            }
            c.A1 = em.ReadU32(c.A1);
            c.V0 = (uint)((int)c.A0 < 12 ? 1 : 0);
        }
        while (c.V0 != 0);
        // Destroys the entity in S0 and clears the counters at 0x801bedfc, 0x801bee00 and
        // 0x801bee04. It sets the byte triples at 0x8003cb25..27 and 0x80054319..1b to 0, 0, 0x18,
        // then advances the word step at 0x80073060 through L_0x801b0fec.
        c.A0 = c.S0;
        c.RA = 0x801b0848;
        SoTN_st0.DestroyEntity_st0(c, m);
        c.V0 = 0x80070000;
        c.V0 = em.ReadU32(c.V0 + 0x3060);
        c.V1 = 0x18;
        c.At = 0x801c0000;
        em.WriteU16(c.At - 0x11fc, (ushort)0);
        c.At = 0x801c0000;
        em.WriteU16(c.At - 0x1200, (ushort)0);
        c.At = 0x801c0000;
        em.WriteU16(c.At - 0x1204, (ushort)0);
        c.At = 0x80040000;
        em.WriteU8(c.At - 0x34db, (byte)0);
        c.At = 0x80040000;
        em.WriteU8(c.At - 0x34da, (byte)0);
        c.At = 0x80040000;
        em.WriteU8(c.At - 0x34d9, (byte)c.V1);
        c.At = 0x80050000;
        em.WriteU8(c.At + 0x4319, (byte)0);
        c.At = 0x80050000;
        em.WriteU8(c.At + 0x431a, (byte)0);
        c.At = 0x80050000;
        em.WriteU8(c.At + 0x431b, (byte)c.V1);
        c.V0 = c.V0 + 0x1;
        goto L_0x801b0fec;

    L_0x801b08a4:
        c.V0 = 0x801c0000;
        c.V0 = (uint)(int)(short)em.ReadU16(c.V0 - 0x11f4);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 += 0x6fec;
        c.A1 = c.V1 + c.V0;
        if (c.A1 == 0)
        {
            c.A0 = 0;
            goto L_0x801b1008;
        }
        c.A0 = 0;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = em.ReadU8(c.A1 + 0x5);
            c.V0 -= 4;
            em.WriteU8(c.A1 + 0x5, (byte)c.V0);
            em.WriteU8(c.A1 + 0x6, (byte)c.V0);
            if (c.A0 != 0)
            {
                em.WriteU8(c.A1 + 0x4, (byte)c.V0);
            }
            else
            {
                em.WriteU8(c.A1 + 0x4, (byte)c.V0);
                c.V0 = em.ReadU8(c.A1 + 0x4);
                if (c.V0 == 0)
                {
                    goto L_0x801b0fc8;
                }
            }
            c.A1 = em.ReadU32(c.A1);
            if (c.A1 == 0)
            {
                break;
            }
            c.A0 = c.A0 + 1;
        }
        c.A0 = c.A0 + 1;
        goto L_0x801b1008;

    L_0x801b091c:
        c.V0 = 0x80040000;
        c.V0 = em.ReadU32(c.V0 - 0x3808);
        c.RA = 0x801b0930;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 != 0)
        {
            c.A0 = 0x340;
            goto L_0x801b1008;
        }
        c.A0 = 0x340;
        c.V0 = 0x80040000;
        c.V0 = em.ReadU32(c.V0 - 0x3824);
        goto L_0x801b0fd8;

    L_0x801b0948:
        c.V0 = 0x80040000;
        c.V0 = em.ReadU32(c.V0 - 0x3808);
        c.RA = 0x801b095c;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 != 0)
        {
            goto L_0x801b0fe0;
        }
        goto L_0x801b1008;

    L_0x801b096c:
        c.A0 = c.S0;
        c.RA = 0x801b0974;
        Dispatcher.Call(c, m, 0x801b1298);
        c.V0 = 0x801c0000;
        c.V0 = em.ReadU16(c.V0 - 0x1204);
        c.V1 = 0x801c0000;
        c.V1 = em.ReadU16(c.V1 - 0x11fc);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 + 1;
        c.At = 0x801c0000;
        em.WriteU16(c.At - 0x1204, (ushort)c.V0);
        c.At = 0x801c0000;
        em.WriteU16(c.At - 0x11fc, (ushort)c.V1);
        c.V1 = 0x801c0000;
        c.V1 = em.ReadU16(c.V1 - 0x1204);
        c.V0 = 0xb;
        // Every 11th frame, while the scroll count at 0x801bee00 is below 448, the frame counter
        // is reset, the scroll count rises by one and blocks 2 to 11 move down one pixel; the
        // first two blocks stay put. Once the count reaches 448, the counter at 0x801bedfc is no
        // longer reset and climbs past 11.
        if (c.V1 == c.V0)
        {
            c.V1 = 0x801c0000;
            c.V1 = em.ReadU16(c.V1 - 0x1200);
            c.V0 = (uint)(c.V1 < 448 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 + 1;
            }
            else
            {
                c.V0 = c.V1 + 1;
                c.A0 = 0;
                c.V1 = 0x801c0000;
                c.V1 = (uint)(int)(short)em.ReadU16(c.V1 - 0x11f8);
                c.A2 = 8;
                c.At = 0x801c0000;
                em.WriteU16(c.At - 0x1204, (ushort)0);
                c.At = 0x801c0000;
                em.WriteU16(c.At - 0x1200, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 += 0x6fec;
                c.A1 = c.V0 + c.V1;
                // V0 starts as the "block number below 2" flag, and the loop refreshes it at the
                // end of each pass, so blocks 0 and 1 skip the move.
                c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.V0 == 0)
                    {
                        c.V0 = em.ReadU16(c.A1 + 0xa);
                        c.V0 = c.V0 + 1;
                        em.WriteU16(c.A1 + 0xa, (ushort)c.V0);
                    }
                    // Visibility test per block: y + 0x90, masked to 16 bits, below 385 means -144
                    // <= y <= 240. A visible block gets +0x32 = 0; any other gets 8.
                    c.V0 = em.ReadU16(c.A1 + 0xa);
                    c.V0 = c.V0 + 0x90;
                    c.V0 = c.V0 & 65535;
                    c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        em.WriteU16(c.A1 + 0x32, (ushort)c.A2);
                    }
                    else
                    {
                        em.WriteU16(c.A1 + 0x32, (ushort)0);
                    }
                    c.A1 = em.ReadU32(c.A1);
                    c.A0 = c.A0 + 1;
                    c.V0 = (uint)((int)c.A0 < 12 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                }
                c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            }
        }
        // Once the total count at 0x801bee04 reaches 5297, the blocks from index 12 on get +0x32 =
        // 0x35, the entity is destroyed, the scroll count is reset and the step advances. Before
        // that, control goes straight to the skip check.
        c.V0 = 0x801c0000;
        c.V0 = em.ReadU16(c.V0 - 0x11fc);
        c.V0 = (uint)(c.V0 < 5297 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = 0xb;
            goto L_0x801b0cc8;
        }
        c.A0 = 0xb;
        c.V0 = 0x801c0000;
        c.V0 = (uint)(int)(short)em.ReadU16(c.V0 - 0x11f8);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 += 0x6fec;
        c.A1 = c.V1 + c.V0;
        // Counting down from 11 to -1 follows 12 links, leaving A1 on block 12, the first of the
        // four quads.
        do
        {
            Interrupts.Poll(c, m);
            c.A1 = em.ReadU32(c.A1);
            c.A0 = c.A0 - 1;
        }
        while ((int)c.A0 >= 0);
        if (c.A1 == 0)
        {
            c.V0 = 0x35;
        }
        else
        {
            c.V0 = 0x35;
            do
            {
                Interrupts.Poll(c, m);
                em.WriteU16(c.A1 + 0x32, (ushort)c.V0);
                c.A1 = em.ReadU32(c.A1);
            }
            while (c.A1 != 0);
        }
        c.A0 = c.S0;
        c.RA = 0x801b0ad8;
        SoTN_st0.DestroyEntity_st0(c, m);
        goto L_0x801b0c7c;

    // Fades the four quads in. Each call copies the colour at +0x28..+0x2a into the other three
    // colour slots, then raises it by one per channel, so those slots trail the +0x28 slot by one
    // frame. The step advances when the count at 0x801bee00 reaches 193.
    L_0x801b0ae0:
        c.V0 = 0x801c0000;
        c.V0 = (uint)(int)(short)em.ReadU16(c.V0 - 0x11f8);
        c.A0 = 0xb;
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 += 0x6fec;
        c.A1 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A1 = em.ReadU32(c.A1);
            c.A0 = c.A0 - 1;
        }
        while ((int)c.A0 >= 0);
        if (c.A1 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = em.ReadU8(c.A1 + 0x28);
                c.A0 = em.ReadU8(c.A1 + 0x2a);
                c.V0 = c.V1 + 1;
                em.WriteU8(c.A1 + 0x1c, (byte)c.V1);
                em.WriteU8(c.A1 + 0x10, (byte)c.V1);
                em.WriteU8(c.A1 + 0x4, (byte)c.V1);
                c.V1 = em.ReadU8(c.A1 + 0x29);
                em.WriteU8(c.A1 + 0x28, (byte)c.V0);
                em.WriteU8(c.A1 + 0x1e, (byte)c.A0);
                em.WriteU8(c.A1 + 0x12, (byte)c.A0);
                em.WriteU8(c.A1 + 0x6, (byte)c.A0);
                c.V0 = c.V1 + 1;
                em.WriteU8(c.A1 + 0x29, (byte)c.V0);
                c.V0 = c.A0 + 1;
                em.WriteU8(c.A1 + 0x1d, (byte)c.V1);
                em.WriteU8(c.A1 + 0x11, (byte)c.V1);
                em.WriteU8(c.A1 + 0x5, (byte)c.V1);
                em.WriteU8(c.A1 + 0x2a, (byte)c.V0);
                c.A1 = em.ReadU32(c.A1);
            }
            while (c.A1 != 0);
        }
        c.V0 = 0x801c0000;
        c.V0 = em.ReadU16(c.V0 - 0x1200);
        c.V0 = c.V0 + 0x1;
        c.At = 0x801c0000;
        em.WriteU16(c.At - 0x1200, (ushort)c.V0);
        c.V0 = 0x801c0000;
        c.V0 = em.ReadU16(c.V0 - 0x1200);
        c.V0 = (uint)(c.V0 < 193 ? 1 : 0);
        goto L_0x801b0c74;

    // The same walk in reverse: adding 0xff within a byte subtracts one per channel, and each quad
    // also gets +0x32 = 4. The step advances after 65 calls.
    L_0x801b0ba4:
        c.V0 = 0x801c0000;
        c.V0 = (uint)(int)(short)em.ReadU16(c.V0 - 0x11f8);
        c.A0 = 0xb;
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 += 0x6fec;
        c.A1 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A1 = em.ReadU32(c.A1);
            c.A0 = c.A0 - 1;
        }
        while ((int)c.A0 >= 0);
        if (c.A1 != 0)
        {
            c.A2 = 4;
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = em.ReadU8(c.A1 + 0x28);
                c.A0 = em.ReadU8(c.A1 + 0x2a);
                c.V0 = c.V1 + 0xff;
                em.WriteU8(c.A1 + 0x1c, (byte)c.V1);
                em.WriteU8(c.A1 + 0x10, (byte)c.V1);
                em.WriteU8(c.A1 + 0x4, (byte)c.V1);
                c.V1 = em.ReadU8(c.A1 + 0x29);
                em.WriteU16(c.A1 + 0x32, (ushort)c.A2);
                em.WriteU8(c.A1 + 0x28, (byte)c.V0);
                em.WriteU8(c.A1 + 0x1e, (byte)c.A0);
                em.WriteU8(c.A1 + 0x12, (byte)c.A0);
                em.WriteU8(c.A1 + 0x6, (byte)c.A0);
                c.V0 = c.V1 + 0xff;
                em.WriteU8(c.A1 + 0x29, (byte)c.V0);
                c.V0 = c.A0 + 0xff;
                em.WriteU8(c.A1 + 0x1d, (byte)c.V1);
                em.WriteU8(c.A1 + 0x11, (byte)c.V1);
                em.WriteU8(c.A1 + 0x5, (byte)c.V1);
                em.WriteU8(c.A1 + 0x2a, (byte)c.V0);
                c.A1 = em.ReadU32(c.A1);
            }
            while (c.A1 != 0);
        }
        c.V0 = 0x801c0000;
        c.V0 = em.ReadU16(c.V0 - 0x1200);
        c.V0 = c.V0 + 0x1;
        c.At = 0x801c0000;
        em.WriteU16(c.At - 0x1200, (ushort)c.V0);
        c.V0 = 0x801c0000;
        c.V0 = em.ReadU16(c.V0 - 0x1200);
        c.V0 = (uint)(c.V0 < 65 ? 1 : 0);
    // Shared end of the two fade steps. A set V0 means the count is still below its limit, so only
    // the skip check runs.
    L_0x801b0c74:
        if (c.V0 != 0)
        {
            goto L_0x801b0cc8;
        }
    L_0x801b0c7c:
        c.V0 = 0x80070000;
        c.V0 = em.ReadU32(c.V0 + 0x3060);
        c.At = 0x801c0000;
        em.WriteU16(c.At - 0x1200, (ushort)0);
        c.V0 = c.V0 + 0x1;
        c.At = 0x80070000;
        em.WriteU32(c.At + 0x3060, c.V0);
        goto L_0x801b0cc8;

    L_0x801b0c9c:
        c.V0 = 0x801c0000;
        c.V0 = em.ReadU16(c.V0 - 0x1200);
        c.V0 = c.V0 + 0x1;
        c.At = 0x801c0000;
        em.WriteU16(c.At - 0x1200, (ushort)c.V0);
        c.V0 = 0x801c0000;
        c.V0 = em.ReadU16(c.V0 - 0x1200);
        c.V0 = (uint)(c.V0 < 561 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 0x10;
            goto L_0x801b0cdc;
        }
        c.V0 = 0x10;
    // Skip check used by the later steps: when IsSkipRequested returns nonzero, the step word
    // jumps to 0x10; otherwise the call ends unchanged.
    L_0x801b0cc8:
        c.RA = 0x801b0cd4;
        SoTN_st0.IsSkipRequested(c, m);
        if (c.V0 == 0)
        {
            c.V0 = 0x10;
            goto L_0x801b1008;
        }
        c.V0 = 0x10;
    L_0x801b0cdc:
        c.At = 0x80070000;
        em.WriteU32(c.At + 0x3060, c.V0);
        goto L_0x801b1008;

    L_0x801b0ce8:
        Interrupts.Poll(c, m);
        c.V0 = c.A0 << 1;
        c.V0 += c.A0;
        c.V0 = c.V0 << 2;
        c.V0 += c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6fec;
        c.V0 = c.V0 + c.V1;
        em.WriteU32(c.A1, c.V0);
        goto L_0x801b0d88;

    L_0x801b0d14:
        c.V0 = 0x80040000;
        c.V0 = em.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x82;
        c.RA = 0x801b0d28;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x1;
        c.V0 = 0x80040000;
        c.V0 = em.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x3;
        c.RA = 0x801b0d40;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x801c0000;
        c.A0 = (uint)(int)(short)em.ReadU16(c.A0 - 0x11f8);
        c.V0 = c.V0 << 16;
        c.V1 = c.A0 << 1;
        c.V1 += c.A0;
        c.V1 = c.V1 << 2;
        c.V1 += c.A0;
        c.V1 = c.V1 << 2;
        c.A0 = 0x80080000;
        c.A0 += 0x6fec;
        c.A1 = c.V1 + c.A0;
        if (c.A1 == 0)
        {
            c.A0 = (uint)((int)c.V0 >> 16);
        }
        else
        {
            c.A0 = (uint)((int)c.V0 >> 16);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = em.ReadU32(c.A1);
                if (c.V0 == 0)
                {
                    goto L_0x801b0ce8;
                }
                c.A1 = c.V0;
            }
        }
    L_0x801b0d88:
        c.V0 = c.A0 << 1;
        c.V0 += c.A0;
        c.V0 = c.V0 << 2;
        c.V0 += c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6fec;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0)
        {
            c.A0 = 0;
        }
        else
        {
            c.A0 = 0;
            c.T2 = 0xc0;
            c.T1 = 2;
            c.T0 = 0x80;
            c.A3 = 0xff;
            c.A2 = 0x4;
            c.V1 = 0x55;
            c.V0 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                em.WriteU16(c.A1 + 0x8, (ushort)c.V0);
                em.WriteU16(c.A1 + 0xa, (ushort)0);
                if (c.A0 != c.T1)
                {
                    em.WriteU8(c.A1 + 0xc, (byte)c.T2);
                }
                else
                {
                    em.WriteU8(c.A1 + 0xc, (byte)c.T2);
                    em.WriteU8(c.A1 + 0xc, (byte)c.T0);
                }
                c.V0 = c.V0 + 0xc0;
                em.WriteU8(c.A1 + 0xd, (byte)c.A3);
                em.WriteU8(c.A1 + 0x5, (byte)0);
                em.WriteU8(c.A1 + 0x6, (byte)0);
                em.WriteU8(c.A1 + 0x4, (byte)0);
                em.WriteU16(c.A1 + 0x26, (ushort)c.A2);
                em.WriteU16(c.A1 + 0x32, (ushort)c.V1);
                c.A1 = em.ReadU32(c.A1);
                if (c.A1 == 0)
                {
                    break;
                }
                c.A0 = c.A0 + 1;
            }
            c.A0 = c.A0 + 1;
        }
        c.V0 = 0x80070000;
        c.V0 = em.ReadU32(c.V0 + 0x3060);
        c.At = 0x801c0000;
        em.WriteU16(c.At - 0x1200, (ushort)0);
        c.V0 = c.V0 + 0x1;
        goto L_0x801b0fec;

    L_0x801b0e28:
        c.V0 = 0x801c0000;
        c.V0 = (uint)(int)(short)em.ReadU16(c.V0 - 0x11f8);
        c.A0 = 0xf;
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V1 += c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 += 0x6fec;
        c.A1 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A1 = em.ReadU32(c.A1);
            c.A0 = c.A0 - 1;
        }
        while ((int)c.A0 >= 0);
        if (c.A1 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = em.ReadU8(c.A1 + 0x4);
                c.V0 = (uint)(c.V0 < 248 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = em.ReadU8(c.A1 + 0x5);
                    c.V0 = c.V0 + 0x8;
                    em.WriteU8(c.A1 + 0x5, (byte)c.V0);
                    em.WriteU8(c.A1 + 0x6, (byte)c.V0);
                    em.WriteU8(c.A1 + 0x4, (byte)c.V0);
                }
                c.A1 = em.ReadU32(c.A1);
            }
            while (c.A1 != 0);
        }
        // After 33 calls, the two byte triples set at L_0x801b07dc are cleared to zero and the
        // step advances.
        c.V0 = 0x801c0000;
        c.V0 = em.ReadU16(c.V0 - 0x1200);
        c.V0 = c.V0 + 0x1;
        c.At = 0x801c0000;
        em.WriteU16(c.At - 0x1200, (ushort)c.V0);
        c.V0 = 0x801c0000;
        c.V0 = em.ReadU16(c.V0 - 0x1200);
        c.V0 = (uint)(c.V0 < 33 ? 1 : 0);
        if (c.V0 != 0)
        {
            goto L_0x801b1008;
        }
        c.V0 = 0x80070000;
        c.V0 = em.ReadU32(c.V0 + 0x3060);
        c.At = 0x80040000;
        em.WriteU8(c.At - 0x34db, (byte)0);
        c.At = 0x80040000;
        em.WriteU8(c.At - 0x34da, (byte)0);
        c.At = 0x80040000;
        em.WriteU8(c.At - 0x34d9, (byte)0);
        c.At = 0x80050000;
        em.WriteU8(c.At + 0x4319, (byte)0);
        c.At = 0x80050000;
        em.WriteU8(c.At + 0x431a, (byte)0);
        c.At = 0x80050000;
        em.WriteU8(c.At + 0x431b, (byte)0);
        c.V0 = c.V0 + 0x1;
        goto L_0x801b0fec;

    L_0x801b0f18:
        c.V1 = 0x80040000;
        c.V1 -= 0x34fc;
        c.V0 = em.ReadU32(c.V1);
        c.V0 |= 0x2;
        em.WriteU32(c.V1, c.V0);
        c.RA = 0x801b0f34;
        SoTN_st0.InitClutIndices(c, m);
        c.A0 = 0x801c0000;
        c.A0 = (uint)(int)(short)em.ReadU16(c.A0 - 0x11f8);
        c.V0 = 0x80040000;
        c.V0 = em.ReadU32(c.V0 - 0x384c);
        c.RA = 0x801b0f50;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0;
        c.RA = 0x801b0f58;
        SoTN_st0.DestroyEntitiesFromIndex_st0(c, m);
        goto L_0x801b0fe0;

    L_0x801b0f60:
        c.V0 = 0x80040000;
        c.V0 = em.ReadU32(c.V0 - 0x3808);
        c.RA = 0x801b0f74;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 != 0)
        {
            goto L_0x801b1008;
        }
        c.RA = 0x801b0f84;
        SoTN_st0.SetStageDisplayBuffer_st0(c, m);
        c.RA = 0x801b0f8c;
        SoTN_st0.ClearScreen(c, m);
        // If the word at 0x800974a0 is 0x1f, it becomes 0x41, SetGameState_st0 is called with 4
        // and the step word is set to 2. Any other value calls SetGameState_st0 with 1 at
        // L_0x801b0ff8 and leaves the step word unchanged.
        c.V1 = 0x80090000;
        c.V1 = em.ReadU32(c.V1 + 0x74a0);
        c.V0 = 0x1f;
        if (c.V1 != c.V0)
        {
            c.V0 = 0x41;
            goto L_0x801b0ff8;
        }
        c.V0 = 0x41;
        c.At = 0x80090000;
        em.WriteU32(c.At + 0x74a0, c.V0);
        c.A0 = 0x4;
        c.RA = 0x801b0fb0;
        SoTN_st0.SetGameState_st0(c, m);
        c.V0 = 0x2;
        c.At = 0x80070000;
        em.WriteU32(c.At + 0x3060, c.V0);
        goto L_0x801b1008;

    L_0x801b0fc8:
        c.A0 = 0x801c0000;
        c.A0 = (uint)(int)(short)em.ReadU16(c.A0 - 0x11f4);
        c.V0 = 0x80040000;
        c.V0 = em.ReadU32(c.V0 - 0x384c);
    L_0x801b0fd8:
        c.RA = 0x801b0fe0;
        Dispatcher.Call(c, m, c.V0);
    L_0x801b0fe0:
        c.V0 = 0x80070000;
        c.V0 = em.ReadU32(c.V0 + 0x3060);
        c.V0 = c.V0 + 0x1;
    L_0x801b0fec:
        c.At = 0x80070000;
        em.WriteU32(c.At + 0x3060, c.V0);
        goto L_0x801b1008;

    L_0x801b0ff8:
        c.A0 = 0x1;
        c.RA = 0x801b1008;
        SoTN_st0.SetGameState_st0(c, m);
    L_0x801b1008:
        c.RA = em.ReadU32(c.SP + 0x14);
        c.S0 = em.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }
}
