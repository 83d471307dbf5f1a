/*
 * Runs one update of an object whose address arrives in A0 and is kept in S2. It picks a block of
 * work from the step halfword at the object's offset 44, using a table of code addresses read from
 * memory. The blocks get a record index from a routine reached through a stored function pointer
 * and turn it into a 52-byte record address as base + index * 52. They then fill or animate those
 * records by following the link word at each record's offset 0 until it is zero. State between
 * updates lives in the object's own fields and in fixed halfwords and words, so each block relies
 * on what an earlier step left there. The blocks from l13 onward advance a word at 2147942400 +
 * 12384 instead and share the closing sequence at l38.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_st0
{
    /// <summary>
    /// Arguments and results travel only through the CpuContext registers and the memory object,
    /// and m must be a PSMemory because it is cast on entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AF774_Impl(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Reserves 152 bytes. S0 to S5 and RA are saved at SP+120..144 and restored at l12, while
        // SP+16..115 is scratch space for the rectangle and the 92-byte copy handed to SetDrawEnv.
        c.SP -= 152;
        mem.WriteU32(c.SP + 128, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 144, c.RA);
        mem.WriteU32(c.SP + 140, c.S5);
        mem.WriteU32(c.SP + 136, c.S4);
        mem.WriteU32(c.SP + 132, c.S3);
        mem.WriteU32(c.SP + 124, c.S1);
        mem.WriteU32(c.SP + 120, c.S0);
        // This is the step halfword. A value of 8 or more skips the table and goes straight to the
        // restore at l12, so such an update does nothing else.
        c.V1 = mem.ReadU16(c.S2 + 44);
        c.V0 = c.V1 < 8 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // Each table entry is a 4-byte code address, so step 3 reads the word at 2149187584 +
            // 31740 + 12.
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 31740);
            uint jtarget = c.V0;
            // The comparison tree only matches the loaded address against the known labels; which
            // step lands on which label depends on the table contents in memory.
            if (jtarget <= 2149255332u)
            {
                if (jtarget <= 2149252976u)
                {
                    if (jtarget <= 2149251616u)
                    {
                        if (jtarget == 2149251012u) { goto l0; }
                        if (jtarget == 2149251616u) { goto l3; }
                    }
                    else
                    {
                        if (jtarget == 2149251844u) { goto l5; }
                        if (jtarget == 2149252096u) { goto l6; }
                        if (jtarget == 2149252976u) { goto l7; }
                    }
                }
                else if (jtarget <= 2149253092u)
                {
                    if (jtarget == 2149253044u) { goto l8; }
                    if (jtarget == 2149253072u) { goto l9; }
                    if (jtarget == 2149253092u) { goto l11; }
                }
                else
                {
                    if (jtarget == 2149254308u) { goto l13; }
                    if (jtarget == 2149255132u) { goto l15; }
                    if (jtarget == 2149255332u) { goto l16; }
                }
            }
            else if (jtarget <= 2149256100u)
            {
                if (jtarget <= 2149255496u)
                {
                    if (jtarget == 2149255452u) { goto l17; }
                    if (jtarget == 2149255496u) { goto l18; }
                }
                else
                {
                    if (jtarget == 2149255532u) { goto l19; }
                    if (jtarget == 2149255904u) { goto l20; }
                    if (jtarget == 2149256100u) { goto l21; }
                }
            }
            else if (jtarget <= 2149256744u)
            {
                if (jtarget == 2149256348u) { goto l24; }
                if (jtarget == 2149256468u) { goto l28; }
                if (jtarget == 2149256744u) { goto l30; }
            }
            else
            {
                if (jtarget == 2149256984u) { goto l31; }
                if (jtarget == 2149257056u) { goto l32; }
                if (jtarget == 2149257224u) { goto l38; }
            }
            // An address not listed above is run through the dispatcher, and the method returns
            // right after that call.
            Dispatcher.Call(c, m, c.V0);
            return;
// Setup block. It calls InitializeEntity_st0 with a fixed data address in A0, then adjusts the
// object's flags and fields before requesting records.
l0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1504;
            c.RA = 2149251028u;
            InitializeEntity_st0(c, m);
            // A1 becomes 0xF7FFFFFF, so the AND below clears only bit 27 of the flag word at
            // offset 52.
            c.A1 = 4160684032u; // 0xF7FF0000
            c.A1 = c.A1 | 0xFFFF;
            c.V0 = mem.ReadU8(c.S2 + 24);
            c.V1 = mem.ReadU32(c.S2 + 52);
            c.A0 = 4u;
            mem.WriteU16(c.S2 + 60, (ushort)(0));
            mem.WriteU16(c.S2 + 86, (ushort)(0));
            // ORs 0x30 into byte 24 and leaves its other bits as they were.
            c.V0 = c.V0 | 0x30;
            c.V1 = c.V1 & c.A1;
            mem.WriteU8(c.S2 + 24, (byte)c.V0);
            c.V0 = 1;
            // Raises the shared word at 2149318656 + 9592; l7 later sets it back to 0.
            c.At = 2149318656u;
            mem.WriteU32(c.At + 9592, c.V0);
            c.V0 = 1;
            mem.WriteU32(c.S2 + 52, c.V1);
            // Arms the one-shot flag at offset 144, which l6 clears when it creates the child
            // object.
            mem.WriteU8(c.S2 + 144, (byte)c.V0);
            // Calls the routine whose address is stored at 2147745792 - 14408, with A0 = 4 and A1
            // = 0x5C. Its result is used as a signed 16-bit record index.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 0x5C;
            c.RA = 2149251112u;
            Dispatcher.Call(c, m, c.V0);
            // Shifting left and then arithmetically right by 16 sign-extends the low halfword. A
            // return of 0xFFFF therefore becomes 0xFFFFFFFF and matches the failure test below.
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S0 == c.V0)
            {
                c.V0 = c.S0 << 1;
            }
            else
            {
                // Computes index * 52 with shifts and adds, as ((i*2 + i)*4 + i)*4. For example, i
                // = 5 gives ((10 + 5)*4 + 5)*4 = 260, which is then added to the record array
                // base.
                c.V0 = c.S0 << 1;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.S1 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S2 + 52);
                c.V1 = 0x800000;
                // Keeps the index at offset 100 and the first record at offset 132, and sets bit
                // 23 (0x800000) of the flag word. The release path below clears the same bit with
                // 0xFF7FFFFF.
                mem.WriteU32(c.S2 + 100, c.S0);
                mem.WriteU32(c.S2 + 132, c.S1);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S2 + 52, c.V0);
                c.V0 = 0x110;
                mem.WriteU16(c.S1 + 26, (ushort)(c.V0));
                // Halfword 20 chooses between two byte patterns. When it is nonzero, bytes 12 and
                // 36 get 0x7F and bytes 24 and 48 get 0. When it is zero, bytes 12 and 36 get 0
                // and bytes 24 and 48 get 0x80.
                c.V0 = mem.ReadU16(c.S2 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = 0x7F;
                }
                else
                {
                    c.V0 = 0x7F;
                    c.V0 = 0x80;
                    mem.WriteU8(c.S1 + 36, (byte)(0));
                    mem.WriteU8(c.S1 + 12, (byte)(0));
                    mem.WriteU8(c.S1 + 48, (byte)(c.V0));
                    mem.WriteU8(c.S1 + 24, (byte)(c.V0));
                    goto l1;
                }
                mem.WriteU8(c.S1 + 48, (byte)(0));
                mem.WriteU8(c.S1 + 24, (byte)(0));
                mem.WriteU8(c.S1 + 36, (byte)(c.V0));
                mem.WriteU8(c.S1 + 12, (byte)(c.V0));
                c.V0 = 0x80;
// Both branches arrive here with V0 = 0x80, so bytes 13 and 25 become 0 and bytes 37 and 49 become
// 0x80.
l1:
                mem.WriteU8(c.S1 + 25, (byte)(0));
                mem.WriteU8(c.S1 + 13, (byte)(0));
                mem.WriteU8(c.S1 + 49, (byte)(c.V0));
                mem.WriteU8(c.S1 + 37, (byte)(c.V0));
                // Places the four halfword pairs (8,10), (20,22), (32,34) and (44,46) around the
                // object's halfwords at offsets 2 and 6. For example, 2 = 0x80 and 6 = 0x60 give
                // 0x40 and 0xC0 across and 0x3B and 0xBB down. Results wrap within 16 bits when
                // stored.
                c.V0 = mem.ReadU16(c.S2 + 2);
                c.V0 = c.V0 - 0x40;
                mem.WriteU16(c.S1 + 32, (ushort)(c.V0));
                mem.WriteU16(c.S1 + 8, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S2 + 2);
                c.V0 = c.V0 + 0x40;
                mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
                mem.WriteU16(c.S1 + 20, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S2 + 6);
                c.V0 = c.V0 - 0x25;
                mem.WriteU16(c.S1 + 22, (ushort)(c.V0));
                mem.WriteU16(c.S1 + 10, (ushort)(c.V0));
                c.V1 = mem.ReadU16(c.S2 + 6);
                // Sets bytes 4 to 6 to 0x80, halfword 50 to 0xA and halfword 38 to 0xA8. It then
                // copies the whole word at offset 4, byte 7 included, to offsets 16, 28 and 40, so
                // all four 4-byte slots match.
                c.V0 = 0x80;
                mem.WriteU8(c.S1 + 6, (byte)(c.V0));
                mem.WriteU8(c.S1 + 5, (byte)(c.V0));
                mem.WriteU8(c.S1 + 4, (byte)(c.V0));
                c.V0 = 0xA;
                mem.WriteU16(c.S1 + 50, (ushort)(c.V0));
                c.V0 = 0xA8;
                mem.WriteU16(c.S1 + 38, (ushort)(c.V0));
                c.V0 = mem.ReadU32(c.S1 + 4);
                c.A0 = mem.ReadU32(c.S1 + 4);
                c.A1 = mem.ReadU32(c.S1 + 4);
                c.V1 = c.V1 + 0x5B;
                mem.WriteU16(c.S1 + 46, (ushort)(c.V1));
                mem.WriteU16(c.S1 + 34, (ushort)(c.V1));
                mem.WriteU32(c.S1 + 16, c.V0);
                mem.WriteU32(c.S1 + 28, c.A0);
                mem.WriteU32(c.S1 + 40, c.A1);
                // Moves to the second record through the link word and keeps it at offset 136,
                // then passes it to the routine stored at 2147745792 - 14340. S5 holds that slot's
                // address so the routine can be reloaded for the next record.
                c.S1 = mem.ReadU32(c.S1);
                c.S5 = 2147745792u;
                c.S5 = c.S5 - 14340;
                mem.WriteU32(c.S2 + 136, c.S1);
                c.V0 = mem.ReadU32(c.S5);
                c.A0 = c.S1;
                c.RA = 2149251432u;
                Dispatcher.Call(c, m, c.V0);
                // A zero result goes to the release block. A nonzero one marks the record with
                // byte 7 = 7 and halfword 50 = 8, then tests the following record with the same
                // routine.
                if (c.V0 == 0)
                {
                    c.S4 = 7u;
                }
                else
                {
                    c.S4 = 7u;
                    c.S3 = 8u;
                    mem.WriteU8(c.S1 + 7, (byte)(c.S4));
                    mem.WriteU16(c.S1 + 50, (ushort)(c.S3));
                    c.S1 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU32(c.S5);
                    c.A0 = c.S1;
                    c.RA = 2149251472u;
                    Dispatcher.Call(c, m, c.V0);
                    // This test uses the link just read into S1, not the routine's return value.
                    // If the chain ends after the second record, control goes to the release
                    // block.
                    if (c.S1 != 0)
                    {
                        goto l2;
                    }
                }
                // Release path. It hands the index back through the routine at 2147745792 - 14412,
                // clears bit 23 of the flag word, writes 0 to the step halfword and leaves through
                // l12.
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14412);
                c.A0 = c.S0;
                c.RA = 2149251500u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 4286513152u; // 0xFF7F0000
                c.V0 = mem.ReadU32(c.S2 + 52);
                c.V1 = c.V1 | 0xFFFF;
                mem.WriteU16(c.S2 + 44, (ushort)(0));
                c.V0 = c.V0 & c.V1;
                mem.WriteU32(c.S2 + 52, c.V0);
                goto l12;
// Gives the third record the same marks as the second. The record after it, if any, is stored at
// offset 124 as the start of the chain that l6 animates.
l2:
                mem.WriteU8(c.S1 + 7, (byte)(c.S4));
                mem.WriteU16(c.S1 + 50, (ushort)(c.S3));
                c.S1 = mem.ReadU32(c.S1);
                if (c.S1 == 0)
                {
                    mem.WriteU32(c.S2 + 124, c.S1);
                    goto l3;
                }
                mem.WriteU32(c.S2 + 124, c.S1);
                c.V1 = 0xA0;
                c.V0 = 8u;
                // Every record from the fourth to the end of the chain gets halfword 38 = 0xA0 and
                // halfword 50 = 8.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S1 + 38, (ushort)(c.V1));
                    mem.WriteU16(c.S1 + 50, (ushort)(c.V0));
                    c.S1 = mem.ReadU32(c.S1);
                    if (c.S1 == 0)
                    {
                        break;
                    }
                    c.A3 = c.SP + 24;
                }
                c.A3 = c.SP + 24;
                goto l4;
            }
            // Reached only when the index routine returned -1. The step is reset to 0, FntPrint is
            // called with the fixed address in A0, and the method exits through l12.
            c.A0 = 2149187584u;
            c.A0 = c.A0 + 31708;
            mem.WriteU16(c.S2 + 44, (ushort)(0));
            c.RA = 2149251608u;
            SoTN_main.FntPrint(c, m);
            goto l12;
// Entry point reached from the table, or from the setup block when no fourth record exists. A3 is
// pointed at the scratch buffer at SP+24 before the shared copy at l4.
l3:
            c.A3 = c.SP + 24;
// Copies 92 bytes, starting 4 bytes into the block whose address is stored at 2147942400 - 15492.
// Five 16-byte passes end when A2 reaches base + 84, and the last 12 bytes are copied after the
// loop, filling SP+24 through SP+115.
l4:
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15492);
            c.S1 = mem.ReadU32(c.S2 + 136);
            c.A2 = c.V0 + 4;
            c.T0 = c.V0 + 84;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A2);
                c.V1 = mem.ReadU32(c.A2 + 4);
                c.A0 = mem.ReadU32(c.A2 + 8);
                c.A1 = mem.ReadU32(c.A2 + 12);
                mem.WriteU32(c.A3, c.V0);
                mem.WriteU32(c.A3 + 4, c.V1);
                mem.WriteU32(c.A3 + 8, c.A0);
                mem.WriteU32(c.A3 + 12, c.A1);
                c.A2 = c.A2 + 16;
                if (c.A2 == c.T0)
                {
                    break;
                }
                c.A3 = c.A3 + 16;
            }
            c.A3 = c.A3 + 16;
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4);
            c.A0 = mem.ReadU32(c.A2 + 8);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4, c.V1);
            mem.WriteU32(c.A3 + 8, c.A0);
            // Builds the rectangle (0, 0x100, 0x7F, 0xFF) at SP+16. It also sets byte 48 to 1 and
            // bytes 49 to 51 to 0 inside the copy; in the libgpu DRAWENV layout these are the
            // background-clear flag and its colour.
            c.V0 = 1u;
            c.V1 = 0x100;
            mem.WriteU8(c.SP + 48, (byte)(c.V0));
            c.V0 = 0x7F;
            mem.WriteU16(c.SP + 20, (ushort)(c.V0));
            c.V0 = 0xFF;
            mem.WriteU8(c.SP + 49, (byte)(0));
            mem.WriteU8(c.SP + 50, (byte)(0));
            mem.WriteU8(c.SP + 51, (byte)(0));
            mem.WriteU16(c.SP + 16, (ushort)(0));
            mem.WriteU16(c.SP + 18, (ushort)(c.V1));
            mem.WriteU16(c.SP + 22, (ushort)(c.V0));
            // The left/right word loads and stores move the two words at SP+16 and SP+20 to SP+24
            // and SP+28, so the rectangle replaces the first 8 bytes of the copy, which is the
            // DRAWENV clip area.
            c.V0 = mem.ReadWordLeft(c.V0, c.SP + 19);
            c.V0 = mem.ReadWordRight(c.V0, c.SP + 16);
            c.A0 = mem.ReadWordLeft(c.A0, c.SP + 23);
            c.A0 = mem.ReadWordRight(c.A0, c.SP + 20);
            mem.WriteWordLeft(c.SP + 27, c.V0);
            mem.WriteWordRight(c.SP + 24, c.V0);
            mem.WriteWordLeft(c.SP + 31, c.A0);
            mem.WriteWordRight(c.SP + 28, c.A0);
            // The halfwords at SP+32 and SP+34 (the drawing offset) become 0 and 0x100. SetDrawEnv
            // then receives the word at offset 16 of the record kept at offset 136, plus the
            // edited copy.
            mem.WriteU16(c.SP + 32, (ushort)(0));
            mem.WriteU16(c.SP + 34, (ushort)(c.V1));
            c.A0 = mem.ReadU32(c.S1 + 16);
            c.A1 = c.SP + 24;
            c.RA = 2149251808u;
            SoTN_main.SetDrawEnv(c, m);
            // The record at offset 136 gets halfword 38 = 0x9F and halfword 50 = 0, and the record
            // after it gets 0xA1 and 0x800. The step then advances by one through l9.
            c.V0 = 0x9F;
            mem.WriteU16(c.S1 + 38, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 50, (ushort)(0));
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 0xA1;
            mem.WriteU16(c.S1 + 38, (ushort)(c.V0));
            c.V0 = 0x800;
            mem.WriteU16(c.S1 + 50, (ushort)(c.V0));
            goto l9;
// Calls func_801AF380 first, then builds the same 92-byte copy. T0 keeps the word at offset 16 of
// the record at 136 to pass to SetDrawEnv.
l5:
            c.RA = 2149251852u;
            func_801AF380(c, m);
            c.A3 = c.SP + 24;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15492);
            c.S1 = mem.ReadU32(c.S2 + 136);
            c.A2 = c.V0 + 4;
            c.T1 = c.V0 + 84;
            c.T0 = mem.ReadU32(c.S1 + 16);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A2);
                c.V1 = mem.ReadU32(c.A2 + 4);
                c.A0 = mem.ReadU32(c.A2 + 8);
                c.A1 = mem.ReadU32(c.A2 + 12);
                mem.WriteU32(c.A3, c.V0);
                mem.WriteU32(c.A3 + 4, c.V1);
                mem.WriteU32(c.A3 + 8, c.A0);
                mem.WriteU32(c.A3 + 12, c.A1);
                c.A2 = c.A2 + 16;
                if (c.A2 == c.T1)
                {
                    break;
                }
                c.A3 = c.A3 + 16;
            }
            c.A3 = c.A3 + 16;
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4);
            c.A0 = mem.ReadU32(c.A2 + 8);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4, c.V1);
            mem.WriteU32(c.A3 + 8, c.A0);
            // This time the rectangle is (0, 0x100, 0x80, 0x80). Byte 48 of the copy is 0, and so
            // is byte 46, which is offset 22 within the copy.
            c.V0 = 0x100;
            c.S0 = 0x80;
            mem.WriteU8(c.SP + 48, (byte)(0));
            mem.WriteU8(c.SP + 46, (byte)(0));
            mem.WriteU16(c.SP + 16, (ushort)(0));
            mem.WriteU16(c.SP + 18, (ushort)(c.V0));
            mem.WriteU16(c.SP + 20, (ushort)(c.S0));
            mem.WriteU16(c.SP + 22, (ushort)(c.S0));
            c.V1 = mem.ReadWordLeft(c.V1, c.SP + 19);
            c.V1 = mem.ReadWordRight(c.V1, c.SP + 16);
            c.A0 = mem.ReadWordLeft(c.A0, c.SP + 23);
            c.A0 = mem.ReadWordRight(c.A0, c.SP + 20);
            mem.WriteWordLeft(c.SP + 27, c.V1);
            mem.WriteWordRight(c.SP + 24, c.V1);
            mem.WriteWordLeft(c.SP + 31, c.A0);
            mem.WriteWordRight(c.SP + 28, c.A0);
            c.A0 = c.T0;
            c.A1 = c.SP + 24;
            mem.WriteU16(c.SP + 32, (ushort)(0));
            mem.WriteU16(c.SP + 34, (ushort)(c.V0));
            c.RA = 2149252032u;
            SoTN_main.SetDrawEnv(c, m);
            c.V0 = 0x9F;
            mem.WriteU16(c.S1 + 38, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 50, (ushort)(0));
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 0xA1;
            mem.WriteU16(c.S1 + 38, (ushort)(c.V0));
            c.V0 = 0x800;
            mem.WriteU16(c.S1 + 50, (ushort)(c.V0));
            // Starts the blend that l6 runs. The counter at offset 142 is set to 0x80 and the
            // level at 140 to 0x8000 (the low half of 0xFFFF8000); halfword 46 is cleared and the
            // step advances.
            c.V1 = mem.ReadU16(c.S2 + 44);
            c.V0 = 4294934528u; // 0xFFFF8000
            mem.WriteU16(c.S2 + 142, (ushort)(c.S0));
            mem.WriteU16(c.S2 + 140, (ushort)(c.V0));
            mem.WriteU16(c.S2 + 46, (ushort)(0));
            c.V1 = c.V1 + 1;
            mem.WriteU16(c.S2 + 44, (ushort)(c.V1));
            goto l12;
// Marks the first record with 50 = 0x37. It calls func_801AF6D0 only while the signed counter at
// offset 142 is above 0.
l6:
            c.S1 = mem.ReadU32(c.S2 + 132);
            c.V0 = 0x37;
            mem.WriteU16(c.S1 + 50, (ushort)(c.V0));
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S2 + 142);
            if ((int)c.V0 > 0)
            {
                c.RA = 2149252132u;
                func_801AF6D0(c, m);
            }
            // Takes the high byte of the level at offset 140, caps it at 0x80 and divides by 8,
            // giving 0 to 16. For example, a level of 0x8000 gives 16 and a level of 0x3F00 gives
            // 0x3F / 8 = 7.
            c.V0 = mem.ReadU16(c.S2 + 140);
            c.T0 = c.V0 >> 8;
            c.V0 = c.T0 < 0x81 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.T2 = 0x40;
            }
            else
            {
                c.T2 = 0x40;
                c.T0 = 0x80;
            }
            c.V0 = c.T0 & 0xff;
            c.T0 = c.V0 >> 3;
            // Walks the chain stored at offset 124. A2 reads one-byte entry numbers from
            // 2149056512 + 5096, and A3 points at a table of 8-byte entries whose signed halfwords
            // at +2 and +6 are added to 0x40 and 0x70.
            c.S1 = mem.ReadU32(c.S2 + 124);
            c.T1 = 0x70;
            c.A3 = 2149318656u;
            c.A3 = c.A3 - 5276;
            c.A2 = 2149056512u;
            c.A2 = c.A2 + 5096;
            c.T3 = 0;
            // Each record uses four entry bytes, one for each halfword pair (8,10), (20,22),
            // (32,34) and (44,46). An entry byte of 3 reads from A3 + 24. The loop stops after 47
            // records (T3 < 0x2F), having used 188 entry bytes.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 2);
                c.V0 = c.T2 + c.V0;
                mem.WriteU16(c.S1 + 8, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 6);
                c.A2 = c.A2 + 1;
                c.V0 = c.T1 + c.V0;
                mem.WriteU16(c.S1 + 10, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 2);
                c.V0 = c.T2 + c.V0;
                mem.WriteU16(c.S1 + 20, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 6);
                c.A2 = c.A2 + 1;
                c.V0 = c.T1 + c.V0;
                mem.WriteU16(c.S1 + 22, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 2);
                c.V0 = c.T2 + c.V0;
                mem.WriteU16(c.S1 + 32, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 6);
                c.A2 = c.A2 + 1;
                c.V0 = c.T1 + c.V0;
                mem.WriteU16(c.S1 + 34, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 2);
                c.V0 = c.T2 + c.V0;
                mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2);
                c.T3 = c.T3 + 1;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 6);
                // Writes the computed level into bytes 4 to 6 and copies the word at offset 4 to
                // 16, 28 and 40, as the setup block does.
                mem.WriteU8(c.S1 + 6, (byte)(c.T0));
                mem.WriteU8(c.S1 + 5, (byte)(c.T0));
                mem.WriteU8(c.S1 + 4, (byte)(c.T0));
                c.V1 = mem.ReadU32(c.S1 + 4);
                c.A0 = mem.ReadU32(c.S1 + 4);
                c.A1 = mem.ReadU32(c.S1 + 4);
                c.V0 = c.T1 + c.V0;
                mem.WriteU16(c.S1 + 46, (ushort)(c.V0));
                c.V0 = (uint)((int) c.T3 < 0x2F ? 1 : 0);
                mem.WriteU32(c.S1 + 16, c.V1);
                mem.WriteU32(c.S1 + 28, c.A0);
                mem.WriteU32(c.S1 + 40, c.A1);
                c.S1 = mem.ReadU32(c.S1);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
            // The second set uses 0x80 minus the capped level, so the two sets move in opposite
            // directions. A capped level of 0x80 gives 16 above and 0 here, and a level of 0 gives
            // the reverse.
            c.V0 = mem.ReadU16(c.S2 + 140);
            c.T0 = c.V0 >> 8;
            c.V0 = c.T0 < 0x81 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.T2 = 0x40;
            }
            else
            {
                c.T2 = 0x40;
                c.T0 = 0x80;
            }
            c.V0 = 0x80;
            c.T0 = c.V0 - c.T0;
            c.V0 = c.T0 & 0xff;
            c.T0 = c.V0 >> 3;
            // This set starts at the chain stored at offset 128, reads its entry bytes from
            // 2149056512 + 5288 and covers 42 records (T3 < 0x2A). It shares the same 8-byte table
            // and the same 0x40 and 0x70 offsets.
            c.S1 = mem.ReadU32(c.S2 + 128);
            c.A3 = 2149318656u;
            c.A3 = c.A3 - 5276;
            c.A2 = 2149056512u;
            c.A2 = c.A2 + 5288;
            c.T1 = 0x70;
            c.T3 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 2);
                c.V0 = c.T2 + c.V0;
                mem.WriteU16(c.S1 + 8, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 6);
                c.A2 = c.A2 + 1;
                c.V0 = c.T1 + c.V0;
                mem.WriteU16(c.S1 + 10, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 2);
                c.V0 = c.T2 + c.V0;
                mem.WriteU16(c.S1 + 20, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 6);
                c.A2 = c.A2 + 1;
                c.V0 = c.T1 + c.V0;
                mem.WriteU16(c.S1 + 22, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 2);
                c.V0 = c.T2 + c.V0;
                mem.WriteU16(c.S1 + 32, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 6);
                c.A2 = c.A2 + 1;
                c.V0 = c.T1 + c.V0;
                mem.WriteU16(c.S1 + 34, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2);
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 2);
                c.V0 = c.T2 + c.V0;
                mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.A2);
                c.T3 = c.T3 + 1;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A3;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 6);
                mem.WriteU8(c.S1 + 6, (byte)(c.T0));
                mem.WriteU8(c.S1 + 5, (byte)(c.T0));
                mem.WriteU8(c.S1 + 4, (byte)(c.T0));
                c.V1 = mem.ReadU32(c.S1 + 4);
                c.A0 = mem.ReadU32(c.S1 + 4);
                c.A1 = mem.ReadU32(c.S1 + 4);
                c.V0 = c.T1 + c.V0;
                mem.WriteU16(c.S1 + 46, (ushort)(c.V0));
                c.V0 = (uint)((int) c.T3 < 0x2A ? 1 : 0);
                mem.WriteU32(c.S1 + 16, c.V1);
                mem.WriteU32(c.S1 + 28, c.A0);
                mem.WriteU32(c.S1 + 40, c.A1);
                c.S1 = mem.ReadU32(c.S1);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
            // Decrements the counter at offset 142 and rebuilds the level as counter * 256 within
            // 16 bits. For example, a counter of 0x80 becomes 0x7F and the level becomes 0x7F00.
            c.V0 = mem.ReadU16(c.S2 + 142);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S2 + 142, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V1 = (uint)(int)(short)mem.ReadU16(c.S2 + 142);
            c.V0 = (uint)((int)c.V0 >> 8);
            // When the counter drops below 0, the level written is 0xFF00 and the step halfword is
            // set to 4 directly instead of being incremented.
            if ((int)c.V1 >= 0)
            {
                mem.WriteU16(c.S2 + 140, (ushort)(c.V0));
            }
            else
            {
                mem.WriteU16(c.S2 + 140, (ushort)(c.V0));
                c.V0 = 4u;
                mem.WriteU16(c.S2 + 44, (ushort)(c.V0));
            }
            // One-shot spawn. While byte 144 is still set and the counter has fallen below 0x10,
            // the flag is cleared and CreateEntityFromCurrentEntity_st0 is called with A0 = 0x23
            // and A1 = the object address + 188.
            c.V0 = mem.ReadU8(c.S2 + 144);
            if (c.V0 == 0) goto l12;
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S2 + 142);
            c.V0 = (uint)((int)c.V0 < 0x10 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = 0x23u;
                goto l12;
            }
            c.A0 = 0x23u;
            mem.WriteU8(c.S2 + 144, (byte)(0));
            c.A1 = c.S2 + 188;
            c.RA = 2149252968u;
            CreateEntityFromCurrentEntity_st0(c, m);
            goto l12;
// Sets the first record's halfword 50 to 0x37 and gives halfword 50 = 8 to every record after it.
// It also clears the shared word raised in the setup block, loads 0x10 into the counter at offset
// 142 and advances the step.
l7:
            c.S1 = mem.ReadU32(c.S2 + 132);
            c.V0 = 0x37;
            mem.WriteU16(c.S1 + 50, (ushort)(c.V0));
            c.S1 = mem.ReadU32(c.S1);
            c.At = 2149318656u;
            mem.WriteU32(c.At + 9592, 0u);
            if (c.S1 == 0)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S1 + 50, (ushort)(c.V0));
                    c.S1 = mem.ReadU32(c.S1);
                } while (c.S1 != 0);
            }
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V1 = 0x10;
            mem.WriteU16(c.S2 + 142, (ushort)(c.V1));
            goto l10;
// Counts the halfword at offset 142 down and falls into l9 only when its low 16 bits reach 0. The
// 0x10 set by l7 therefore lasts 16 updates.
l8:
            c.V0 = mem.ReadU16(c.S2 + 142);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S2 + 142, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) goto l12;
// Shared exit that adds 1 to the step halfword and then restores the registers.
l9:
            c.V0 = mem.ReadU16(c.S2 + 44);
l10:
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 44, (ushort)(c.V0));
            goto l12;
// Calls PrimDecreaseBrightness_st0 with the first record and 7. While it returns nonzero, nothing
// else happens. On a zero result, 1 is stored at 2149056512 + 2320 and the object is removed with
// DestroyEntity_st0.
l11:
            c.A0 = mem.ReadU32(c.S2 + 132);
            c.A1 = 7u;
            c.RA = 2149253104u;
            PrimDecreaseBrightness_st0(c, m);
            if (c.V0 != 0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.At = 2149056512u;
                mem.WriteU32(c.At + 2320, c.V0);
                c.A0 = c.S2;
                c.RA = 2149253128u;
                DestroyEntity_st0(c, m);
            }
        }
// Restores RA and S0 to S5 from the 152-byte frame set up on entry, then releases it.
l12:
        c.RA = mem.ReadU32(c.SP + 144);
        c.S5 = mem.ReadU32(c.SP + 140);
        c.S4 = mem.ReadU32(c.SP + 136);
        c.S3 = mem.ReadU32(c.SP + 132);
        c.S2 = mem.ReadU32(c.SP + 128);
        c.S1 = mem.ReadU32(c.SP + 124);
        c.S0 = mem.ReadU32(c.SP + 120);
        c.SP = c.SP + 152;
        return;
// Reads the word at 2148073472 + 30892. If it is nonzero, a nonzero word at 2147942400 - 15440
// ends the update at once; otherwise 1 and 6 are stored at 2147942400 - 15464 and 2147942400 -
// 17668 before continuing.
l13:
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32(c.V0 + 30892);
        if (c.V0 == 0)
        {
            c.A0 = 6u;
        }
        else
        {
            c.A0 = 6u;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15440);
            if (c.V0 != 0)
            {
                c.V0 = 1u;
                goto l38;
            }
            c.V0 = 1u;
            c.At = 2147942400u;
            mem.WriteU32(c.At - 15464, c.V0);
            c.V0 = 6u;
            c.At = 2147942400u;
            mem.WriteU32(c.At - 17668, c.V0);
        }
        // Requests 0x10 records with A0 = 6. The raw returned halfword is saved at 2149318656 -
        // 4600, and later blocks rebuild this first chain from it with the same index * 52
        // arithmetic.
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = 0x10;
        c.RA = 2149254388u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V1 = c.A0 << 1;
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 << 2;
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28652;
        c.A1 = c.V1 + c.A0;
        c.A0 = 0u;
        c.T3 = 0x15;
        c.T2 = 0x50;
        c.T1 = 0x20;
        c.A2 = 0xB0;
        c.T0 = 0x210;
        c.A3 = 0x8;
        c.V1 = 0x50;
        c.At = 2149318656u;
        mem.WriteU16(c.At - 4600, (ushort)(c.V0));
        // Sets up the first two records. Halfword 8 is 0x50 and then 0x100 (0x50 + 0xB0), halfword
        // 10 is 0x15, byte 12 is 0x20 for record 0 and 0x50 for record 1, and halfword 26 is 0x8D
        // plus the record number.
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU16(c.A1 + 8, (ushort)(c.V1));
            if (c.A0 == 0)
            {
                mem.WriteU16(c.A1 + 10, (ushort)(c.T3));
            }
            else
            {
                mem.WriteU16(c.A1 + 10, (ushort)(c.T3));
                mem.WriteU8(c.A1 + 12, (byte)(c.T2));
                goto l14;
            }
            mem.WriteU8(c.A1 + 12, (byte)(c.T1));
l14:
            c.V0 = c.A0 + 0x8D;
            c.A0 = c.A0 + 1;
            mem.WriteU16(c.A1 + 26, (ushort)(c.V0));
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            mem.WriteU8(c.A1 + 13, (byte)(0));
            mem.WriteU8(c.A1 + 24, (byte)(c.A2));
            mem.WriteU8(c.A1 + 25, (byte)(c.A2));
            mem.WriteU16(c.A1 + 14, (ushort)(c.T0));
            mem.WriteU16(c.A1 + 38, (ushort)(0));
            mem.WriteU16(c.A1 + 50, (ushort)(c.A3));
            c.A1 = mem.ReadU32(c.A1);
            if (c.V0 == 0)
            {
                break;
            }
            c.V1 = c.V1 + 0xB0;
        }
        c.V1 = c.V1 + 0xB0;
        // Copies the next ten records from 10-byte rows at 2149056512 + 5480. Row bytes 0 to 3 go
        // to 12, 13, 24 and 25, and row halfwords 4, 6 and 8 go to 8, 10 and 26. V1 runs 8 ahead
        // of A2, so V1 - 7 is row byte 1.
        c.A2 = 2149056512u;
        c.A2 = c.A2 + 5480;
        c.A0 = 0u;
        c.T1 = 0x200;
        c.T0 = 1u;
        c.A3 = 0x8;
        c.V1 = c.A2 + 8;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A2);
            mem.WriteU8(c.A1 + 12, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.V1 - 7);
            mem.WriteU8(c.A1 + 13, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.V1 - 6);
            mem.WriteU8(c.A1 + 24, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.V1 - 5);
            mem.WriteU8(c.A1 + 25, (byte)(c.V0));
            c.V0 = mem.ReadU16(c.V1 - 4);
            c.A2 = c.A2 + 0xa;
            mem.WriteU16(c.A1 + 8, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.V1 - 2);
            c.A0 = c.A0 + 1;
            mem.WriteU16(c.A1 + 10, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.V1);
            mem.WriteU16(c.A1 + 14, (ushort)(c.T1));
            mem.WriteU16(c.A1 + 38, (ushort)(c.T0));
            mem.WriteU16(c.A1 + 50, (ushort)(c.A3));
            mem.WriteU16(c.A1 + 26, (ushort)(c.V0));
            c.V0 = (uint)((int)c.A0 < 0xa ? 1 : 0);
            c.A1 = mem.ReadU32(c.A1);
            if (c.V0 == 0)
            {
                break;
            }
            c.V1 = c.V1 + 0xa;
        }
        c.V1 = c.V1 + 0xa;
        // Sets up the last four records (2 + 10 + 4 = 0x10, the count requested). Byte pairs 13/25
        // get i * 32 and 37/49 get (i + 1) * 32. The left edge is 0x20 + i * 0x80 and the right
        // edge 0xA0 + i * 0x80, so i = 2 spans 0x120 to 0x1A0. For i = 3, bytes 24 and 48 drop to
        // 0x40 and the right edge becomes left + 0x40 = 0x1E0.
        c.A0 = 0u;
        c.T4 = 0x80;
        c.T3 = 3u;
        c.T2 = 0x40;
        c.T1 = 0x68;
        c.T0 = 0x88;
        c.A3 = 0xa0;
        c.A2 = 0x20;
        c.V1 = 0x20;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = 4u;
            mem.WriteU8(c.A1 + 7, (byte)(c.V0));
            mem.WriteU8(c.A1 + 36, (byte)(0));
            mem.WriteU8(c.A1 + 12, (byte)(0));
            mem.WriteU8(c.A1 + 48, (byte)(c.T4));
            if (c.A0 != c.T3)
            {
                mem.WriteU8(c.A1 + 24, (byte)(c.T4));
            }
            else
            {
                mem.WriteU8(c.A1 + 24, (byte)(c.T4));
                mem.WriteU8(c.A1 + 48, (byte)(c.T2));
                mem.WriteU8(c.A1 + 24, (byte)(c.T2));
            }
            c.V0 = c.A0 << 5;
            mem.WriteU8(c.A1 + 25, (byte)(c.V0));
            mem.WriteU8(c.A1 + 13, (byte)(c.V0));
            c.V0 = c.V1;
            mem.WriteU8(c.A1 + 49, (byte)(c.V0));
            mem.WriteU8(c.A1 + 37, (byte)(c.V0));
            c.V0 = c.A2;
            mem.WriteU16(c.A1 + 32, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 8, (ushort)(c.V0));
            c.V0 = c.A3;
            mem.WriteU16(c.A1 + 44, (ushort)(c.V0));
            if (c.A0 != c.T3)
            {
                mem.WriteU16(c.A1 + 20, (ushort)(c.V0));
            }
            else
            {
                mem.WriteU16(c.A1 + 20, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.A1 + 8);
                c.V0 = c.V0 + 0x40;
                mem.WriteU16(c.A1 + 44, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 20, (ushort)(c.V0));
            }
            c.A3 = c.A3 + 0x80;
            c.A2 = c.A2 + 0x80;
            c.A0 = c.A0 + 1;
            c.V0 = 0xB;
            mem.WriteU16(c.A1 + 26, (ushort)(c.V0));
            c.V0 = 0x220;
            mem.WriteU16(c.A1 + 14, (ushort)(c.V0));
            c.V0 = 0x2;
            mem.WriteU16(c.A1 + 38, (ushort)(c.V0));
            c.V0 = 0x8;
            mem.WriteU16(c.A1 + 50, (ushort)(c.V0));
            c.V0 = (uint)((int)c.A0 < 4 ? 1 : 0);
            // All four of these records get halfwords 10/22 = 0x68 and 34/46 = 0x88, and bytes 4
            // to 6, 16 to 18, 28 to 30 and 40 to 42 are zeroed; l20 and l21 later step those
            // bytes.
            mem.WriteU16(c.A1 + 22, (ushort)(c.T1));
            mem.WriteU16(c.A1 + 10, (ushort)(c.T1));
            mem.WriteU16(c.A1 + 46, (ushort)(c.T0));
            mem.WriteU16(c.A1 + 34, (ushort)(c.T0));
            mem.WriteU8(c.A1 + 40, (byte)(0));
            mem.WriteU8(c.A1 + 28, (byte)(0));
            mem.WriteU8(c.A1 + 16, (byte)(0));
            mem.WriteU8(c.A1 + 4, (byte)(0));
            mem.WriteU8(c.A1 + 41, (byte)(0));
            mem.WriteU8(c.A1 + 29, (byte)(0));
            mem.WriteU8(c.A1 + 17, (byte)(0));
            mem.WriteU8(c.A1 + 5, (byte)(0));
            mem.WriteU8(c.A1 + 42, (byte)(0));
            mem.WriteU8(c.A1 + 30, (byte)(0));
            mem.WriteU8(c.A1 + 18, (byte)(0));
            mem.WriteU8(c.A1 + 6, (byte)(0));
            c.A1 = mem.ReadU32(c.A1);
            if (c.V0 == 0)
            {
                break;
            }
            c.V1 = c.V1 + 0x20;
        }
        c.V1 = c.V1 + 0x20;
        // Makes a second request with A0 = 1 and A1 = 3. Its halfword goes to 2149318656 - 4596,
        // which l16 and l33 read back.
        c.A0 = 0x1;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = 0x3;
        c.RA = 2149254972u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V1 = c.A0 << 1;
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 << 2;
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28652;
        c.A1 = c.V1 + c.A0;
        c.At = 2149318656u;
        mem.WriteU16(c.At - 4596, (ushort)(c.V0));
        if (c.A1 == 0)
        {
            c.A0 = 0u;
            goto l35;
        }
        // Lays out each record of the second chain with halfword 8 = i * 0xC0 and halfword 10 = 0.
        // Byte 12 is 0xC0, except 0x80 for the third record; byte 13 is 0xFF, bytes 4 to 6 are
        // 0xFC, halfword 38 is 4 and halfword 50 is 0x35.
        c.A0 = 0u;
        c.T3 = 0xC0;
        c.T2 = 0x2;
        c.T1 = 0x80;
        c.T0 = 0xFF;
        c.V1 = 0xFC;
        c.A3 = 0x4;
        c.A2 = 0x35;
        c.V0 = 0u;
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU16(c.A1 + 8, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 10, (ushort)(0));
            if (c.A0 != c.T2)
            {
                mem.WriteU8(c.A1 + 12, (byte)(c.T3));
            }
            else
            {
                mem.WriteU8(c.A1 + 12, (byte)(c.T3));
                mem.WriteU8(c.A1 + 12, (byte)(c.T1));
            }
            c.V0 = c.V0 + 0xC0;
            mem.WriteU8(c.A1 + 13, (byte)(c.T0));
            mem.WriteU8(c.A1 + 5, (byte)(c.V1));
            mem.WriteU8(c.A1 + 6, (byte)(c.V1));
            mem.WriteU8(c.A1 + 4, (byte)(c.V1));
            mem.WriteU16(c.A1 + 38, (ushort)(c.A3));
            mem.WriteU16(c.A1 + 50, (ushort)(c.A2));
            c.A1 = mem.ReadU32(c.A1);
            if (c.A1 == 0)
            {
                break;
            }
            c.A0 = c.A0 + 1;
        }
        c.A0 = c.A0 + 1;
        goto l35;
// Calls the fixed routine at 2149253924, then walks the twelve records of the first chain. It sets
// halfword 50 to 0 wherever halfword 10 plus 0x10 stays below 0x100 in 16 bits: 0xF0 gives 0x100
// and is left alone, while 0xFFF8 gives 8 and is set.
l15:
        c.RA = 2149255140u;
        Dispatcher.Call(c, m, 2149253924u);
        c.V0 = 2149318656u;
        c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 - 4600);
        c.A0 = 0u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.A1 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.A1 + 10);
            c.V0 = c.V0 + 0x10;
            c.V0 = c.V0 & 0xffff;
            c.V0 = c.V0 < 0x100 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.A0 = c.A0 + 1;
            }
            else
            {
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.A1 + 50, (ushort)(0));
            }
            c.A1 = mem.ReadU32(c.A1);
            c.V0 = (uint)((int)c.A0 < 0xC ? 1 : 0);
        } while (c.V0 != 0);
        c.A0 = c.S0;
        c.RA = 2149255240u;
        DestroyEntity_st0(c, m);
        // After DestroyEntity_st0 runs with S0, clears the halfwords at 2149318656 - 4604, - 4608
        // and - 4612. It writes 0, 0, 0x18 to two byte triplets and stores the step word plus one
        // through l36.
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 + 12384);
        c.V1 = 0x18;
        c.At = 2149318656u;
        mem.WriteU16(c.At - 4604, (ushort)(0));
        c.At = 2149318656u;
        mem.WriteU16(c.At - 4608, (ushort)(0));
        c.At = 2149318656u;
        mem.WriteU16(c.At - 4612, (ushort)(0));
        c.At = 2147745792u;
        mem.WriteU8(c.At - 13531, (byte)(0));
        c.At = 2147745792u;
        mem.WriteU8(c.At - 13530, (byte)(0));
        c.At = 2147745792u;
        mem.WriteU8(c.At - 13529, (byte)(c.V1));
        c.At = 2147811328u;
        mem.WriteU8(c.At + 17177, (byte)(0));
        c.At = 2147811328u;
        mem.WriteU8(c.At + 17178, (byte)(0));
        c.At = 2147811328u;
        mem.WriteU8(c.At + 17179, (byte)(c.V1));
        c.V0 = c.V0 + 1;
        goto l36;
// Lowers byte 5 of each record in the second chain by 4 and copies the result to bytes 4 and 6.
// Starting from 0xFC, the first record reaches 0 after 63 updates, and l33 then returns this
// chain's index and advances the step word.
l16:
        c.V0 = 2149318656u;
        c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 - 4596);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.A1 = c.V1 + c.V0;
        if (c.A1 == 0)
        {
            c.A0 = 0u;
            goto l38;
        }
        c.A0 = 0u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A1 + 5);
            c.V0 = c.V0 - 4;
            mem.WriteU8(c.A1 + 5, (byte)(c.V0));
            mem.WriteU8(c.A1 + 6, (byte)(c.V0));
            if (c.A0 != 0)
            {
                mem.WriteU8(c.A1 + 4, (byte)(c.V0));
            }
            else
            {
                mem.WriteU8(c.A1 + 4, (byte)(c.V0));
                c.V0 = mem.ReadU8(c.A1 + 4);
                if (c.V0 == 0) goto l33;
            }
            c.A1 = mem.ReadU32(c.A1);
            if (c.A1 == 0)
            {
                break;
            }
            c.A0 = c.A0 + 1;
        }
        c.A0 = c.A0 + 1;
        goto l38;
// Calls the routine at 2147745792 - 14344. A nonzero result ends the update; otherwise the routine
// at - 14372 is called with A0 = 0x340 through l34 and the step word advances.
l17:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14344);
        c.RA = 2149255472u;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 != 0)
        {
            c.A0 = 0x340;
            goto l38;
        }
        c.A0 = 0x340;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        goto l34;
// Makes the same call, but with the opposite outcome: the step word advances only when the result
// is nonzero.
l18:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14344);
        c.RA = 2149255516u;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 != 0) goto l35;
        goto l38;
// Calls 2149257880 with A0 = S0, then adds 1 to the halfwords at - 4612 and - 4604. The latter is
// compared with 0x14B1 further down.
l19:
        c.A0 = c.S0;
        c.RA = 2149255540u;
        Dispatcher.Call(c, m, 2149257880u);
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU16(c.V0 - 4612);
        c.V1 = 2149318656u;
        c.V1 = mem.ReadU16(c.V1 - 4604);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 + 1;
        c.At = 2149318656u;
        mem.WriteU16(c.At - 4612, (ushort)(c.V0));
        c.At = 2149318656u;
        mem.WriteU16(c.At - 4604, (ushort)(c.V1));
        c.V1 = 2149318656u;
        c.V1 = mem.ReadU16(c.V1 - 4612);
        c.V0 = 11u;
        // When - 4612 reaches 11 and - 4608 is still below 0x1C0, - 4612 is cleared, - 4608 is
        // incremented and the first chain is moved. Once - 4608 has reached 0x1C0, - 4612 is no
        // longer cleared here.
        if (c.V1 == c.V0)
        {
            c.V1 = 2149318656u;
            c.V1 = mem.ReadU16(c.V1 - 4608);
            c.V0 = c.V1 < 0x1C0 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 + 1;
            }
            else
            {
                c.V0 = c.V1 + 1;
                c.A0 = 0u;
                c.V1 = 2149318656u;
                c.V1 = (uint)(int)(short)mem.ReadU16(c.V1 - 4600);
                c.A2 = 8u;
                c.At = 2149318656u;
                mem.WriteU16(c.At - 4612, (ushort)(0));
                c.At = 2149318656u;
                mem.WriteU16(c.At - 4608, (ushort)(c.V0));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.A1 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                // Records 2 to 11 get 1 added to halfword 10, while records 0 and 1 stay put. Each
                // of the twelve then gets halfword 50 = 0 if halfword 10 plus 0x90 is below 0x181
                // in 16 bits (from -0x90 to 0xF0), and 8 otherwise.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16(c.A1 + 10);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.A1 + 10, (ushort)(c.V0));
                    }
                    c.V0 = mem.ReadU16(c.A1 + 10);
                    c.V0 = c.V0 + 0x90;
                    c.V0 = c.V0 & 0xffff;
                    c.V0 = c.V0 < 0x181 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        mem.WriteU16(c.A1 + 50, (ushort)(c.A2));
                    }
                    else
                    {
                        mem.WriteU16(c.A1 + 50, (ushort)(0));
                    }
                    c.A1 = mem.ReadU32(c.A1);
                    c.A0 = c.A0 + 1;
                    c.V0 = (uint)((int)c.A0 < 0xC ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                }
                c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            }
        }
        // Until - 4604 reaches 0x14B1, control goes to the skip check at l25. After that, every
        // record past the first twelve gets halfword 50 = 0x35, DestroyEntity_st0 runs with S0,
        // and l23 advances the step word.
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU16(c.V0 - 4604);
        c.V0 = c.V0 < 0x14B1 ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A0 = 0xB;
            goto l25;
        }
        c.A0 = 0xB;
        c.V0 = 2149318656u;
        c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 - 4600);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.A1 = c.V1 + c.V0;
        // A0 starts at 11 and the loop stops once it goes negative. It therefore follows 12 links
        // and leaves A1 on the 13th record.
        do
        {
            Interrupts.Poll(c, m);
            c.A1 = mem.ReadU32(c.A1);
            c.A0 = c.A0 - 1;
        } while ((int)c.A0 >= 0);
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
                mem.WriteU16(c.A1 + 50, (ushort)(c.V0));
                c.A1 = mem.ReadU32(c.A1);
            } while (c.A1 != 0);
        }
        c.A0 = c.S0;
        c.RA = 2149255896u;
        DestroyEntity_st0(c, m);
        goto l23;
// Skips the same twelve records. For each later record, it copies bytes 40, 41 and 42 into slots
// 4/16/28, 5/17/29 and 6/18/30, then raises bytes 40 to 42 by 1, so the earlier slots trail by one
// update.
l20:
        c.V0 = 2149318656u;
        c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 - 4600);
        c.A0 = 0xB;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.A1 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A1 = mem.ReadU32(c.A1);
            c.A0 = c.A0 - 1;
        } while ((int)c.A0 >= 0);
        if (c.A1 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.A1 + 40);
                c.A0 = mem.ReadU8(c.A1 + 42);
                c.V0 = c.V1 + 1;
                mem.WriteU8(c.A1 + 28, (byte)(c.V1));
                mem.WriteU8(c.A1 + 16, (byte)(c.V1));
                mem.WriteU8(c.A1 + 4, (byte)(c.V1));
                c.V1 = mem.ReadU8(c.A1 + 41);
                mem.WriteU8(c.A1 + 40, (byte)(c.V0));
                mem.WriteU8(c.A1 + 30, (byte)(c.A0));
                mem.WriteU8(c.A1 + 18, (byte)(c.A0));
                mem.WriteU8(c.A1 + 6, (byte)(c.A0));
                c.V0 = c.V1 + 1;
                mem.WriteU8(c.A1 + 41, (byte)(c.V0));
                c.V0 = c.A0 + 1;
                mem.WriteU8(c.A1 + 29, (byte)(c.V1));
                mem.WriteU8(c.A1 + 17, (byte)(c.V1));
                mem.WriteU8(c.A1 + 5, (byte)(c.V1));
                mem.WriteU8(c.A1 + 42, (byte)(c.V0));
                c.A1 = mem.ReadU32(c.A1);
            } while (c.A1 != 0);
        }
        // Counts - 4608 up. While it is at most 0xC0, the update ends at the skip check; on
        // reaching 0xC1, l23 clears it and advances the step word.
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU16(c.V0 - 4608);
        c.V0 = c.V0 + 1;
        c.At = 2149318656u;
        mem.WriteU16(c.At - 4608, (ushort)(c.V0));
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU16(c.V0 - 4608);
        c.V0 = c.V0 < 0xC1 ? 1u : 0u;
        goto l22;
// Works like l20 in reverse. Adding 0xFF and keeping the low byte lowers bytes 40 to 42 by 1 per
// update, so 0 wraps to 0xFF; each record also gets halfword 50 = 4. The step advances when - 4608
// reaches 0x41.
l21:
        c.V0 = 2149318656u;
        c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 - 4600);
        c.A0 = 0xB;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.A1 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A1 = mem.ReadU32(c.A1);
            c.A0 = c.A0 - 1;
        } while ((int)c.A0 >= 0);
        if (c.A1 != 0)
        {
            c.A2 = 4u;
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.A1 + 40);
                c.A0 = mem.ReadU8(c.A1 + 42);
                c.V0 = c.V1 + 0xFF;
                mem.WriteU8(c.A1 + 28, (byte)(c.V1));
                mem.WriteU8(c.A1 + 16, (byte)(c.V1));
                mem.WriteU8(c.A1 + 4, (byte)(c.V1));
                c.V1 = mem.ReadU8(c.A1 + 41);
                mem.WriteU16(c.A1 + 50, (ushort)(c.A2));
                mem.WriteU8(c.A1 + 40, (byte)(c.V0));
                mem.WriteU8(c.A1 + 30, (byte)(c.A0));
                mem.WriteU8(c.A1 + 18, (byte)(c.A0));
                mem.WriteU8(c.A1 + 6, (byte)(c.A0));
                c.V0 = c.V1 + 0xFF;
                mem.WriteU8(c.A1 + 41, (byte)(c.V0));
                c.V0 = c.A0 + 0xFF;
                mem.WriteU8(c.A1 + 29, (byte)(c.V1));
                mem.WriteU8(c.A1 + 17, (byte)(c.V1));
                mem.WriteU8(c.A1 + 5, (byte)(c.V1));
                mem.WriteU8(c.A1 + 42, (byte)(c.V0));
                c.A1 = mem.ReadU32(c.A1);
            } while (c.A1 != 0);
        }
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU16(c.V0 - 4608);
        c.V0 = c.V0 + 1;
        c.At = 2149318656u;
        mem.WriteU16(c.At - 4608, (ushort)(c.V0));
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU16(c.V0 - 4608);
        c.V0 = c.V0 < 0x41 ? 1u : 0u;
// Shared test for l20 and l21: a nonzero V0 means the counter is still within its limit.
l22:
        if (c.V0 != 0) goto l25;
// Clears - 4608 and stores the step word plus one. Unlike l36, it still runs the skip check
// afterwards.
l23:
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 + 12384);
        c.At = 2149318656u;
        mem.WriteU16(c.At - 4608, (ushort)(0));
        c.V0 = c.V0 + 1;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12384, c.V0);
        goto l25;
// Waits for - 4608 to reach 0x231. At that point the step word is set straight to 0x10 through
// l26.
l24:
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU16(c.V0 - 4608);
        c.V0 = c.V0 + 1;
        c.At = 2149318656u;
        mem.WriteU16(c.At - 4608, (ushort)(c.V0));
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU16(c.V0 - 4608);
        c.V0 = c.V0 < 0x231 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = 0x10;
            goto l26;
        }
        c.V0 = 0x10;
// If IsSkipRequested returns nonzero, the step word is also set to 0x10; a zero result ends the
// update.
l25:
        c.RA = 2149256404u;
        IsSkipRequested(c, m);
        if (c.V0 == 0)
        {
            c.V0 = 0x10;
            goto l38;
        }
        c.V0 = 0x10;
l26:
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12384, c.V0);
        goto l38;
// Reached from l28 at the last record of the first chain. It stores the new chain's first record
// address (new index * 52 + base) into that record's link word, joining the two chains.
l27:
        Interrupts.Poll(c, m);
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.A1, c.V0);
        goto l29;
// Calls the routine at - 14372 with A0 = 0x82, requests 3 records with A0 = 1, then walks the
// first chain to its end so the new records can be appended.
l28:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.A0 = 0x82;
        c.RA = 2149256488u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 1u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = 0x3;
        c.RA = 2149256512u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 2149318656u;
        c.A0 = (uint)(int)(short)mem.ReadU16(c.A0 - 4600);
        c.V0 = c.V0 << 16;
        c.V1 = c.A0 << 1;
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 << 2;
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28652;
        c.A1 = c.V1 + c.A0;
        // If the computed chain address is 0, the append is skipped and control goes to l29 with
        // the new index still in A0.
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
                c.V0 = mem.ReadU32(c.A1);
                if (c.V0 == 0)
                {
                    goto l27;
                }
                c.A1 = c.V0;
            }
        }
// Lays out the appended records like the second chain of l13, except bytes 4 to 6 start at 0 and
// halfword 50 is 0x55.
l29:
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0)
        {
            c.A0 = 0u;
        }
        else
        {
            c.A0 = 0u;
            c.T2 = 0xC0;
            c.T1 = 0x2;
            c.T0 = 0x80;
            c.A3 = 0xFF;
            c.A2 = 0x4;
            c.V1 = 0x55;
            c.V0 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.A1 + 8, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 10, (ushort)(0));
                if (c.A0 != c.T1)
                {
                    mem.WriteU8(c.A1 + 12, (byte)(c.T2));
                }
                else
                {
                    mem.WriteU8(c.A1 + 12, (byte)(c.T2));
                    mem.WriteU8(c.A1 + 12, (byte)(c.T0));
                }
                c.V0 = c.V0 + 0xc0;
                mem.WriteU8(c.A1 + 13, (byte)(c.A3));
                mem.WriteU8(c.A1 + 5, (byte)(0));
                mem.WriteU8(c.A1 + 6, (byte)(0));
                mem.WriteU8(c.A1 + 4, (byte)(0));
                mem.WriteU16(c.A1 + 38, (ushort)(c.A2));
                mem.WriteU16(c.A1 + 50, (ushort)(c.V1));
                c.A1 = mem.ReadU32(c.A1);
                if (c.A1 == 0)
                {
                    break;
                }
                c.A0 = c.A0 + 1;
            }
            c.A0 = c.A0 + 1;
        }
        // Clears - 4608 for the next block's timer and stores the step word plus one.
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 + 12384);
        c.At = 2149318656u;
        mem.WriteU16(c.At - 4608, (ushort)(0));
        c.V0 = c.V0 + 1;
        goto l36;
// Skips 16 records (A0 runs from 15 down past 0) to reach the appended ones. While byte 4 is below
// 0xF8, it adds 8 to byte 5 and copies the result to bytes 4 and 6; a start of 0 reaches 0xF8
// after 31 updates.
l30:
        c.V0 = 2149318656u;
        c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 - 4600);
        c.A0 = 0xf;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.A1 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A1 = mem.ReadU32(c.A1);
            c.A0 = c.A0 - 1;
        } while ((int)c.A0 >= 0);
        if (c.A1 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A1 + 4);
                c.V0 = c.V0 < 0xF8 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU8(c.A1 + 5);
                    c.V0 = c.V0 + 8;
                    mem.WriteU8(c.A1 + 5, (byte)(c.V0));
                    mem.WriteU8(c.A1 + 6, (byte)(c.V0));
                    mem.WriteU8(c.A1 + 4, (byte)(c.V0));
                }
                c.A1 = mem.ReadU32(c.A1);
            } while (c.A1 != 0);
        }
        // The step word advances on the update where - 4608 reaches 0x21. Both byte triplets are
        // cleared to 0 first.
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU16(c.V0 - 4608);
        c.V0 = c.V0 + 1;
        c.At = 2149318656u;
        mem.WriteU16(c.At - 4608, (ushort)(c.V0));
        c.V0 = 2149318656u;
        c.V0 = mem.ReadU16(c.V0 - 4608);
        c.V0 = c.V0 < 0x21 ? 1u : 0u;
        if (c.V0 != 0)
        {
            goto l38;
        }
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 + 12384);
        c.At = 2147745792u;
        mem.WriteU8(c.At - 13531, (byte)(0));
        c.At = 2147745792u;
        mem.WriteU8(c.At - 13530, (byte)(0));
        c.At = 2147745792u;
        mem.WriteU8(c.At - 13529, (byte)(0));
        c.At = 2147811328u;
        mem.WriteU8(c.At + 17177, (byte)(0));
        c.At = 2147811328u;
        mem.WriteU8(c.At + 17178, (byte)(0));
        c.At = 2147811328u;
        mem.WriteU8(c.At + 17179, (byte)(0));
        c.V0 = c.V0 + 1;
        goto l36;
// Sets bit 1 of the word at 2147745792 - 13564 and calls InitClutIndices. It returns the first
// chain's index through the routine at - 14412, calls DestroyEntitiesFromIndex_st0 with A0 = 0 and
// advances the step word.
l31:
        c.V1 = 2147745792u;
        c.V1 = c.V1 - 13564;
        c.V0 = mem.ReadU32(c.V1);
        c.V0 = c.V0 | 0x2;
        mem.WriteU32(c.V1, c.V0);
        c.RA = 2149257012u;
        InitClutIndices(c, m);
        c.A0 = 2149318656u;
        c.A0 = (uint)(int)(short)mem.ReadU16(c.A0 - 4600);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14412);
        c.RA = 2149257040u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0u;
        c.RA = 2149257048u;
        DestroyEntitiesFromIndex_st0(c, m);
        goto l35;
// Ends the update until the routine at - 14344 returns 0, then calls SetStageDisplayBuffer_st0 and
// ClearScreen. If the word at 2148073472 + 29856 is 0x1F, it becomes 0x41, SetGameState_st0 gets 4
// and the step word is set to 2; otherwise SetGameState_st0 gets 1.
l32:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14344);
        c.RA = 2149257076u;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 != 0)
        {
            goto l38;
        }
        c.RA = 2149257092u;
        SetStageDisplayBuffer_st0(c, m);
        c.RA = 2149257100u;
        ClearScreen(c, m);
        c.V1 = 2148073472u;
        c.V1 = mem.ReadU32(c.V1 + 29856);
        c.V0 = 0x1F;
        if (c.V1 != c.V0)
        {
            c.V0 = 0x41;
            goto l37;
        }
        c.V0 = 0x41;
        c.At = 2148073472u;
        mem.WriteU32(c.At + 29856, c.V0);
        c.A0 = 0x4;
        c.RA = 2149257136u;
        SetGameState_st0(c, m);
        c.V0 = 2u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12384, c.V0);
        goto l38;
// Loads the second chain's index from - 4596 and the routine at - 14412 for the shared call at
// l34.
l33:
        c.A0 = 2149318656u;
        c.A0 = (uint)(int)(short)mem.ReadU16(c.A0 - 4596);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14412);
// Calls whichever routine l17 or l33 loaded into V0, with A0 as they set it, then falls into l35.
l34:
        c.RA = 2149257184u;
        Dispatcher.Call(c, m, c.V0);
// Reads the step word and adds 1. l36 stores whatever V0 holds, so blocks that computed their own
// value jump straight there.
l35:
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 + 12384);
        c.V0 = c.V0 + 1;
l36:
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12384, c.V0);
        goto l38;
// Calls SetGameState_st0 with 1 and leaves the step word unchanged.
l37:
        c.A0 = 1u;
        c.RA = 2149257224u;
        SetGameState_st0(c, m);
// Closing sequence for the blocks from l13 onward. It reloads RA and S0 from SP+20 and SP+16 and
// releases 24 bytes of stack.
l38:
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
