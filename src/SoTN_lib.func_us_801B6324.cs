/*
 * Runs one frame of an entity that builds and drives a scrolling list, using the register context
 * c and memory m, with S2 pointing at the entity for the whole call. The halfword at entity+44
 * selects one 32-bit word from a fixed ten-slot table, and the switch maps that word to a labelled
 * branch. Two families of branches share the same layout. Setup branches claim a linked list of
 * primitives and fill in their fields. Other branches slide a panel open or shut over 16 frames,
 * or move a cursor (entity+128) and a scroll offset (entity+130) and act on the chosen entry.
 * State carried between frames lives in entity fields +44, +46, +100 and +124 to +134, and in flag
 * words at fixed addresses.
 */
using System.Runtime;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled
{
    public static partial class SoTN_lib
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B6324(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m; // Cast the memory interface to the PlayStation memory object
            c.SP = c.SP - 192u;
            // S2 is saved before it is overwritten, because the next line makes it the entity
            // pointer. RA, FP and S0 to S7 are saved at SP+152 to SP+188.
            mem.WriteU32(c.SP + 160, c.S2);
            // Every field access below is an offset from this saved A0. Callees get the entity
            // through A1 or A0 when they need it.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 188, c.RA);
            mem.WriteU32(c.SP + 184, c.FP);
            mem.WriteU32(c.SP + 180, c.S7);
            mem.WriteU32(c.SP + 176, c.S6);
            mem.WriteU32(c.SP + 172, c.S5);
            mem.WriteU32(c.SP + 168, c.S4);
            mem.WriteU32(c.SP + 164, c.S3);
            mem.WriteU32(c.SP + 156, c.S1);
            mem.WriteU32(c.SP + 152, c.S0);
            // The address is built in two steps. The left/right word pairs then move 8 possibly
            // unaligned bytes from it into SP+128, where the draw-environment setup later copies
            // them back.
            c.A1 = 2149253120u;
            c.A1 = c.A1 - 12044u;
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A1);
            c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4);
            mem.WriteWordLeft(c.SP + 131, c.V0);
            mem.WriteWordRight(c.SP + 128, c.V0);
            mem.WriteWordLeft(c.SP + 135, c.V1);
            mem.WriteWordRight(c.SP + 132, c.V1);
            // The halfword at entity+44 is the slot number. Any value of 10 or more skips every
            // branch and falls straight to the register restore at L19.
            c.V1 = mem.ReadU16(c.S2 + 44);
            c.V0 = (uint)(((uint)(c.V1)) < ((uint)(10))?1:0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // The slot number times 4 indexes a table of 32-bit words at a fixed address. For
                // example, slot 3 reads the word at that table's base plus 12. A word that matches
                // no case is handed to Dispatcher.Call, and the method returns at once without
                // reaching either restore block.
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 11656);
                switch (c.V0) {
                    case 2149278632u: goto L0;
                    case 2149279704u: goto L3;
                    case 2149279868u: goto L5;
                    case 2149280040u: goto L6;
                    case 2149280804u: goto L15;
                    case 2149280860u: goto L16;
                    case 2149281012u: goto L17;
                    case 2149281228u: goto L18;
                    case 2149281260u: goto L19;
                    case 2149281716u: goto L20;
                    case 2149282760u: goto L23;
                    case 2149282828u: goto L24;
                    case 2149283000u: goto L25;
                    case 2149284016u: goto L37;
                    case 2149284280u: goto L39;
                    case 2149284560u: goto L40;
                    case 2149284712u: goto L41;
                    case 2149284928u: goto L42;
                    case 2149284960u: goto L43;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
                // Setup branch. It asks the routine whose pointer sits at a fixed slot for
                // primitives, with A0 = 6 and A1 = 320, and receives an index in V0.
                L0:
                c.A0 = 6u;
                c.S4 = 2147745792u;
                c.S4 = c.S4 - 14408u;
                c.V0 = mem.ReadU32(c.S4 + 0);
                c.A1 = 320u;
                // RA is loaded with the return address before each call, so the callee finds it in
                // the shared context as a real call would.
                c.RA = 2149278660u;
                Dispatcher.Call(c, m, c.V0);
                // The result is sign-extended from 16 bits. A halfword of 0xFFFF becomes -1, which
                // compares equal to 4294967295, so the branch ends at L19 without touching the
                // entity.
                c.V0 = c.V0 << 16;
                c.S3 = (uint)(((int)c.V0) >> 16);
                c.V0 = 4294967295u;
                if (c.S3 == c.V0) goto L19;
                // InitializeEntity_lib gets the entity in S2 (implicitly through the context) and
                // a fixed data address in A0. S1 is cleared here to serve as the list-position
                // counter.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2132u;
                c.S1 = 0u;
                c.RA = 2149278696u;
                InitializeEntity_lib(c, m);
                // The shift-and-add chain multiplies the index by 52. For index 3: 3 shifted left
                // once is 6, plus 3 is 9, shifted left twice is 36, plus 3 is 39, shifted left
                // twice is 156. S0 is then the fixed pool base plus 156, which is the head
                // primitive of the list.
                c.V0 = c.S3 << 1;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S2 + 52);
                // The index is kept at entity+100 so later frames can rebuild the same head
                // pointer with the same times-52 step. Bit 23 (8388608) is set in the word at
                // entity+52. The failure path clears it again with mask 0xFF7FFFFF.
                c.V1 = 8388608u;
                mem.WriteU32(c.S2 + 100, c.S3);
                c.V0 = c.V0 | c.V1;
                // A zero head pointer means no list to fill. The flag word is still stored, and
                // the branch ends.
                if (c.S0 == 0)
                {
                    mem.WriteU32(c.S2 + 52, c.V0);
                    goto L19;
                }
                mem.WriteU32(c.S2 + 52, c.V0);
                // S5 = 8, S3 = 128 and S4 = 16 stay fixed through the loop. S6, FP, S7 and the
                // stack slots 136 and 144 start negative and grow each pass by 8, 92, 92, 96 and
                // 96. The value at position n is therefore start plus n times step. For example,
                // S7 starts at -728, so at position 8 it is -728 + 736 = 8.
                c.S5 = 8u;
                c.S3 = 128u;
                c.S4 = 16u;
                c.T2 = 4294966268u;
                mem.WriteU32(c.SP + 136, c.T2);
                c.T2 = 4294966260u;
                c.S6 = 4294967208u;
                c.FP = 4294966660u;
                c.S7 = 4294966568u;
                mem.WriteU32(c.SP + 144, c.T2);
                // Each pass configures the primitive in S0, chosen by the counter S1. It then
                // follows the link word at offset 0 to the next primitive and stops when that link
                // is zero.
                while (true)
                {
                    // Gives the runtime a chance to poll interrupts on each pass of a loop whose
                    // length depends on list contents.
                    Interrupts.Poll(c, m);
                    // Positions 0 to 5 get 2 in byte 7 and 128 in bytes 4 to 6 and 16 to 18. They
                    // then share the L1 tail with 506 written to +38.
                    c.V0 = (int)c.S1 < 6 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 2u;
                    }
                    else
                    {
                        c.V0 = 2u;
                        mem.WriteU8(c.S0 + 7, (byte)(c.V0));
                        c.V0 = 506u;
                        mem.WriteU8(c.S0 + 16, (byte)(c.S3));
                        mem.WriteU8(c.S0 + 4, (byte)(c.S3));
                        mem.WriteU8(c.S0 + 17, (byte)(c.S3));
                        mem.WriteU8(c.S0 + 5, (byte)(c.S3));
                        mem.WriteU8(c.S0 + 18, (byte)(c.S3));
                        mem.WriteU8(c.S0 + 6, (byte)(c.S3));
                        goto L1;
                    }
                    // Positions 6 and 7 get 3 in byte 7. They get 128 in the four halfwords at +8,
                    // +20, +32 and +44, 22 at +10 and +22, and 122 at +34 and +46.
                    c.V0 = (int)c.S1 < 8 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        mem.WriteU8(c.S0 + 7, (byte)(c.V0));
                        c.V0 = 22u;
                        mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 10, (ushort)(c.V0));
                        c.V0 = 122u;
                        mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
                        c.V0 = 506u;
                        mem.WriteU16(c.S0 + 44, (ushort)(c.S3));
                        mem.WriteU16(c.S0 + 32, (ushort)(c.S3));
                        mem.WriteU16(c.S0 + 20, (ushort)(c.S3));
                        mem.WriteU16(c.S0 + 8, (ushort)(c.S3));
                        goto L1;
                    }
                    // Positions 8 and 9 take their bytes 12 and 36 from S7 and their bytes 24 and
                    // 48 from FP, both truncated to a byte. At position 8 these are 8 and 100. At
                    // position 9 they are 100 and 192, so each step moves them by 92.
                    c.V0 = (int)c.S1 < 10 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 4u;
                    }
                    else
                    {
                        c.V0 = 4u;
                        mem.WriteU8(c.S0 + 7, (byte)(c.V0));
                        c.V0 = 276u;
                        mem.WriteU16(c.S0 + 26, (ushort)(c.V0));
                        c.V0 = c.S7;
                        mem.WriteU8(c.S0 + 36, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 12, (byte)(c.V0));
                        c.V0 = c.FP;
                        mem.WriteU8(c.S0 + 48, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 24, (byte)(c.V0));
                        c.V0 = 13u;
                        mem.WriteU8(c.S0 + 25, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 13, (byte)(c.V0));
                        c.V0 = 97u;
                        c.T2 = 30u;
                        mem.WriteU16(c.S0 + 22, (ushort)(c.T2));
                        mem.WriteU8(c.S0 + 49, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 37, (byte)(c.V0));
                        c.V0 = 114u;
                        mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
                        c.V0 = 508u;
                        mem.WriteU16(c.S0 + 44, (ushort)(c.S3));
                        mem.WriteU16(c.S0 + 32, (ushort)(c.S3));
                        mem.WriteU16(c.S0 + 20, (ushort)(c.S3));
                        mem.WriteU16(c.S0 + 8, (ushort)(c.S3));
                        mem.WriteU16(c.S0 + 10, (ushort)(c.T2));
                        goto L1;
                    }
                    // Position 10 gets fixed values only: 33 and 223 for the paired halfwords, 43
                    // and 55 for the others, 64 in bytes 4, 16, 28 and 40, and 16 in bytes 5, 6,
                    // 17, 18, 29, 30, 41 and 42. It uses 507 for +38.
                    c.V0 = 10u;
                    if (c.S1 != c.V0)
                    {
                        c.V0 = (int)c.S1 < 13 ? 1u : 0u;
                    }
                    else
                    {
                        c.V0 = (int)c.S1 < 13 ? 1u : 0u;
                        c.V0 = 3u;
                        mem.WriteU8(c.S0 + 7, (byte)(c.V0));
                        c.V0 = 33u;
                        mem.WriteU16(c.S0 + 32, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 8, (ushort)(c.V0));
                        c.V0 = 223u;
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
                        c.V0 = 43u;
                        mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 10, (ushort)(c.V0));
                        c.V0 = 55u;
                        mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
                        c.V0 = 64u;
                        mem.WriteU8(c.S0 + 40, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 28, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 16, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 4, (byte)(c.V0));
                        c.V0 = 507u;
                        mem.WriteU8(c.S0 + 41, (byte)(c.S4));
                        mem.WriteU8(c.S0 + 29, (byte)(c.S4));
                        mem.WriteU8(c.S0 + 17, (byte)(c.S4));
                        mem.WriteU8(c.S0 + 5, (byte)(c.S4));
                        mem.WriteU8(c.S0 + 42, (byte)(c.S4));
                        mem.WriteU8(c.S0 + 30, (byte)(c.S4));
                        mem.WriteU8(c.S0 + 18, (byte)(c.S4));
                        mem.WriteU8(c.S0 + 6, (byte)(c.S4));
                        goto L1;
                    }
                    // Positions 11 and 12 derive bytes 13 and 25 from S6 + 112 and bytes 37 and 49
                    // from 120 - S6. At position 11, S6 is -88 + 88 = 0, giving 112 and 120. At
                    // position 12 it is 8, giving 120 and 112. Halfwords +10 and +22 come from
                    // stack slot 144 (20, then 116), and +34 and +46 come from slot 136 (28, then
                    // 124).
                    if (c.V0 == 0)
                    {
                        c.A0 = (uint)(c.S6 + 112);
                    }
                    else
                    {
                        c.A0 = (uint)(c.S6 + 112);
                        c.V1 = 120u;
                        c.V1 = c.V1 - c.S6;
                        c.V0 = 4u;
                        c.T2 = 30u;
                        mem.WriteU8(c.S0 + 7, (byte)(c.V0));
                        c.V0 = 383u;
                        mem.WriteU16(c.S0 + 14, (ushort)(c.V0));
                        c.V0 = 88u;
                        mem.WriteU8(c.S0 + 36, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 12, (byte)(c.V0));
                        c.V0 = 96u;
                        mem.WriteU8(c.S0 + 48, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 24, (byte)(c.V0));
                        c.V0 = 124u;
                        mem.WriteU16(c.S0 + 32, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 8, (ushort)(c.V0));
                        c.V0 = 132u;
                        mem.WriteU16(c.S0 + 26, (ushort)(c.T2));
                        mem.WriteU8(c.S0 + 25, (byte)(c.A0));
                        mem.WriteU8(c.S0 + 13, (byte)(c.A0));
                        mem.WriteU8(c.S0 + 49, (byte)(c.V1));
                        mem.WriteU8(c.S0 + 37, (byte)(c.V1));
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.SP + 144);
                        mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 10, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.SP + 136);
                        mem.WriteU16(c.S0 + 50, (ushort)(c.S5));
                        mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
                        c.V0 = 508u;
                        mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                        // This branch writes +38 and +50 itself, so it jumps to L2 and skips the
                        // shared L1 stores.
                        goto L2;
                    }
                    // Position 13 needs two primitives from the list. Each is passed in A0 to the
                    // routine behind a fixed pointer slot, and both results must be nonzero to
                    // continue.
                    c.V0 = 13u;
                    if (c.S1 != c.V0)
                    {
                        c.V0 = 406u;
                    }
                    else
                    {
                        c.V0 = 406u;
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14340);
                        c.A0 = c.S0;
                        c.RA = 2149279332u;
                        Dispatcher.Call(c, m, c.V0);
                        // T1 keeps the first call's result, because it becomes the first argument
                        // of SetDrawEnv after the block copy below overwrites V0, V1, A0 and A1.
                        c.T1 = c.V0;
                        if (c.T1 == 0)
                        {
                            c.V0 = 7u;
                        }
                        else
                        {
                            c.V0 = 7u;
                            mem.WriteU8(c.S0 + 7, (byte)(c.V0));
                            // The source pointer is read from a fixed address. Copying starts 4
                            // bytes into what it points at, and the stack block at SP+32 receives
                            // the data.
                            c.V0 = 2147942400u;
                            c.V0 = mem.ReadU32(c.V0 - 15492);
                            c.A3 = (uint)(c.SP + 32);
                            mem.WriteU16(c.S0 + 38, (ushort)(c.S4));
                            mem.WriteU16(c.S0 + 50, (ushort)0);
                            c.A2 = c.V0 + 4u;
                            c.T0 = c.V0 + 84u;
                            // Each pass moves 16 bytes, and the loop ends when A2 reaches source +
                            // 84, which is 5 passes or 80 bytes. The 12-byte tail below brings the
                            // total to 92 bytes, filling SP+32 to SP+123.
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU32(c.A2 + 0);
                                c.V1 = mem.ReadU32(c.A2 + 4);
                                c.A0 = mem.ReadU32(c.A2 + 8);
                                c.A1 = mem.ReadU32(c.A2 + 12);
                                mem.WriteU32(c.A3 + 0, c.V0);
                                mem.WriteU32(c.A3 + 4, c.V1);
                                mem.WriteU32(c.A3 + 8, c.A0);
                                mem.WriteU32(c.A3 + 12, c.A1);
                                c.A2 = c.A2 + 16u;
                                if (c.A2 == c.T0) break;
                                c.A3 = c.A3 + 16u;
                            }
                            c.A3 = c.A3 + 16u;
                            c.V0 = mem.ReadU32(c.A2 + 0);
                            c.V1 = mem.ReadU32(c.A2 + 4);
                            c.A0 = mem.ReadU32(c.A2 + 8);
                            mem.WriteU32(c.A3 + 0, c.V0);
                            mem.WriteU32(c.A3 + 4, c.V1);
                            mem.WriteU32(c.A3 + 8, c.A0);
                            // After the copy, byte SP+56 is forced to 1. The 8 bytes saved at
                            // SP+128 on entry replace SP+32 to SP+39, and halfwords SP+40 and
                            // SP+42 are set to 256, before the block goes to SetDrawEnv.
                            c.V0 = 1u;
                            mem.WriteU8(c.SP + 56, (byte)(c.V0));
                            c.V0 = mem.ReadWordLeft(c.V0, c.SP + 131);
                            c.V0 = mem.ReadWordRight(c.V0, c.SP + 128);
                            c.V1 = mem.ReadWordLeft(c.V1, c.SP + 135);
                            c.V1 = mem.ReadWordRight(c.V1, c.SP + 132);
                            mem.WriteWordLeft(c.SP + 35, c.V0);
                            mem.WriteWordRight(c.SP + 32, c.V0);
                            mem.WriteWordLeft(c.SP + 39, c.V1);
                            mem.WriteWordRight(c.SP + 36, c.V1);
                            c.A0 = (uint)(c.T1);
                            c.A1 = (uint)(c.SP + 32);
                            c.V0 = 256u;
                            mem.WriteU16(c.SP + 40, (ushort)(c.V0));
                            mem.WriteU16(c.SP + 42, (ushort)(c.V0));
                            c.RA = 2149279508u;
                            SoTN_main.SetDrawEnv(c, m);
                            // S0 advances to the next primitive for the second call. Because L2
                            // advances S0 once more, from here on S1 is one less than the list
                            // position of the primitive being handled. So S1 = 14 in the next pass
                            // refers to position 15.
                            c.S0 = mem.ReadU32(c.S0 + 0);
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14340);
                            c.A0 = c.S0;
                            c.RA = 2149279532u;
                            Dispatcher.Call(c, m, c.V0);
                            if (c.V0 == 0)
                            {
                                c.V0 = 7u;
                            }
                            else
                            {
                                c.V0 = 7u;
                                mem.WriteU8(c.S0 + 7, (byte)(c.V0));
                                c.V0 = 18u;
                                mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                                c.V0 = 2048u;
                                mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                                goto L2;
                            }
                        }
                        // Reached when either call returns zero. It sets the slot at entity+44
                        // back to 0 and passes the saved index from entity+100 to the routine
                        // behind another fixed slot. It clears bit 23 of entity+52 (4286513152 |
                        // 65535 is 0xFF7FFFFF) and ends the frame.
                        c.A0 = mem.ReadU32(c.S2 + 100);
                        mem.WriteU16(c.S2 + 44, (ushort)0);
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14412);
                        c.RA = 2149279592u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = 4286513152u;
                        c.V0 = mem.ReadU32(c.S2 + 52);
                        c.V1 = c.V1 | 65535u;
                        c.V0 = c.V0 & c.V1;
                        mem.WriteU32(c.S2 + 52, c.V0);
                        goto L19;
                    }
                    // Every primitive past position 14 gets 406 at +14, 30 at +26, 8 in bytes 24
                    // and 25, and then 17 at +38 through L1.
                    c.T2 = 30u;
                    mem.WriteU16(c.S0 + 14, (ushort)(c.V0));
                    c.V0 = 17u;
                    mem.WriteU16(c.S0 + 26, (ushort)(c.T2));
                    mem.WriteU8(c.S0 + 25, (byte)(c.S5));
                    mem.WriteU8(c.S0 + 24, (byte)(c.S5));
                    // Shared tail for most positions: the value chosen above goes to +38, and S5
                    // (8) goes to +50.
                    L1:
                    mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 50, (ushort)(c.S5));
                    L2:
                    c.S6 = c.S6 + 8u;
                    c.FP = c.FP + 92u;
                    c.S7 = c.S7 + 92u;
                    c.T2 = mem.ReadU32(c.SP + 136);
                    c.S0 = mem.ReadU32(c.S0 + 0);
                    c.T2 = c.T2 + 96u;
                    mem.WriteU32(c.SP + 136, c.T2);
                    c.T2 = mem.ReadU32(c.SP + 144);
                    c.S1 = c.S1 + 1u;
                    c.T2 = c.T2 + 96u;
                    if (c.S0 == 0) break;
                    mem.WriteU32(c.SP + 144, c.T2);
                }
                mem.WriteU32(c.SP + 144, c.T2);
                goto L19;
                // Waits for bit 1024 of a flag word at a fixed address and does nothing until it
                // is set. Once it is set, it calls SetStep_lib(2) and counts entries before the
                // panel opens.
                L3:
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 21124);
                c.V0 = c.V0 & 1024u;
                if (c.V0 == 0) goto L19;
                c.A0 = 2u;
                c.RA = 2149279736u;
                SetStep_lib(c, m);
                c.V1 = 0u;
                c.S1 = 0u;
                c.A1 = 2147745792u;
                c.A1 = mem.ReadU32(c.A1 - 13568);
                c.A0 = 0u;
                // Scans 23 table entries 8 bytes apart. Each entry's signed halfword at +5950 is a
                // bit number tested in the word loaded into A1. V1 ends as the index of the last
                // entry whose bit is set, or 0 if none is set.
                do
                {
                    Interrupts.Poll(c, m);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V0 = (uint)(short)mem.ReadU16(c.At + 5950);
                    c.V0 = ((uint)(((int)c.A1) >> (int)c.V0));
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0)
                    {
                        c.A0 = c.A0 + 8u;
                    }
                    else
                    {
                        c.A0 = c.A0 + 8u;
                        c.V1 = c.S1;
                    }
                    c.S1 = c.S1 + 1u;
                    c.V0 = ((int)c.S1 < 23 ? 1u : 0u);
                } while (c.V0 != 0);
                // The count is last index + 1 and is split into a window of at most 7 rows (+132)
                // and an overflow (+134). A last index of 10 gives a count of 11, so +132 = 7 and
                // +134 = 4. A last index of 3 gives +132 = 4 and +134 = 0.
                c.V1 = c.V1 + 1u;
                c.V0 = (int)c.V1 < 8 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 7u;
                }
                else
                {
                    c.V0 = 7u;
                    c.V1 = c.V1 - 7u;
                    mem.WriteU16(c.S2 + 132, (ushort)(c.V0));
                    mem.WriteU16(c.S2 + 134, (ushort)(c.V1));
                    goto L4;
                }
                mem.WriteU16(c.S2 + 132, (ushort)(c.V1));
                mem.WriteU16(c.S2 + 134, (ushort)0);
                // Clears the frame counter +124, the angle-like value +126, the cursor +128 and
                // the scroll +130 so the opening animation and selection start from zero.
                L4:
                mem.WriteU16(c.S2 + 124, (ushort)0);
                mem.WriteU16(c.S2 + 126, (ushort)0);
                mem.WriteU16(c.S2 + 128, (ushort)0);
                mem.WriteU16(c.S2 + 130, (ushort)0);
                goto L19;
                // Opening animation frame: +124 counts up by 1 and +126 by 64. func_us_801B245C
                // gets the head primitive, +126, +124 doubled and masked to an even halfword, A3 =
                // 100, and stack arguments 32, 44 and 1.
                L5:
                c.A3 = 100u;
                c.S1 = 14u;
                c.A1 = mem.ReadU16(c.S2 + 124);
                c.V1 = mem.ReadU32(c.S2 + 100);
                c.A1 = c.A1 + 1u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                c.V0 = mem.ReadU16(c.S2 + 126);
                c.A0 = c.S0;
                mem.WriteU16(c.S2 + 124, (ushort)(c.A1));
                c.A2 = mem.ReadU16(c.S2 + 124);
                c.V0 = c.V0 + 64u;
                mem.WriteU16(c.S2 + 126, (ushort)(c.V0));
                c.A1 = mem.ReadU16(c.S2 + 126);
                c.V0 = 32u;
                mem.WriteU32(c.SP + 16, c.V0);
                c.V0 = 44u;
                mem.WriteU32(c.SP + 20, c.V0);
                c.V0 = 1u;
                c.A2 = c.A2 << 1;
                c.A2 = c.A2 & 65534u;
                mem.WriteU32(c.SP + 24, c.V0);
                c.RA = 2149279984u;
                func_us_801B245C(c, m);
                // Follows 15 links from the head (S1 counts 14 down to -1), so S0 ends at list
                // position 15. That primitive is passed with the entity to func_us_801B6124.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S0 = mem.ReadU32(c.S0 + 0);
                    c.S1 = c.S1 - 1u;
                    if ((int)c.S1 < 0) break;
                    c.A0 = c.S0;
                }
                c.A0 = c.S0;
                c.A1 = c.S2;
                c.RA = 2149280008u;
                func_us_801B6124(c, m);
                // After 16 frames +124 equals 16, and SetStep_lib(3) is called. By then +126 has
                // reached 16 × 64 = 1024.
                c.V1 = mem.ReadU16(c.S2 + 124);
                c.V0 = 16u;
                if (c.V1 != c.V0) goto L19;
                c.A0 = 3u;
                c.RA = 2149280032u;
                SetStep_lib(c, m);
                goto L19;
                // Cursor branch driven by the halfword at a fixed address. Bit 16384 moves the
                // cursor down, or scrolls when the cursor is already at the last visible row (+132
                // - 1). Each change calls the routine behind a fixed slot with 1659.
                L6:
                c.V1 = 2148073472u;
                c.V1 = mem.ReadU16(c.V1 + 29846);
                c.V0 = c.V1 & 16384u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 & 4096u;
                }
                else
                {
                    c.V0 = c.V1 & 4096u;
                    c.V0 = mem.ReadU16(c.S2 + 132);
                    c.V1 = mem.ReadU16(c.S2 + 128);
                    c.V0 = c.V0 - 1u;
                    c.V1 = (uint)(((int)c.V1 < (int)c.V0)?1:0);
                    // The compare is signed against +132 - 1. With a 7-row window, the cursor +128
                    // can rise only to 6 before further presses go to the scroll check.
                    if (c.V1 != 0)
                    {
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 1659u;
                        c.RA = 2149280108u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 128);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S2 + 128, (ushort)(c.V0));
                        goto L8;
                    }
                    // Scrolling down is allowed only while +130 is below the overflow count +134.
                    // That keeps cursor plus scroll within the entries counted earlier.
                    c.V0 = mem.ReadU16(c.S2 + 130);
                    c.V1 = mem.ReadU16(c.S2 + 134);
                    c.V0 = (uint)(((uint)(c.V0)) < ((uint)(c.V1))?1:0);
                    if (c.V0 == 0) goto L8;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1659u;
                    c.RA = 2149280172u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 130);
                    c.V0 = c.V0 + 1u;
                    goto L7;
                }
                // Reached only when bit 16384 was clear. Bit 4096 moves the cursor up, or scrolls
                // up once the cursor is at row 0. Nothing happens when both are already 0.
                if (c.V0 == 0) goto L8;
                c.V0 = mem.ReadU16(c.S2 + 128);
                if (c.V0 != 0)
                {
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1659u;
                    c.RA = 2149280228u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 128);
                    c.V0 = c.V0 - 1u;
                    mem.WriteU16(c.S2 + 128, (ushort)(c.V0));
                    goto L8;
                }
                c.V0 = mem.ReadU16(c.S2 + 130);
                if (c.V0 == 0) goto L8;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1659u;
                c.RA = 2149280284u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 130);
                c.V0 = c.V0 - 1u;
                L7:
                mem.WriteU16(c.S2 + 130, (ushort)(c.V0));
                // A second halfword at a nearby fixed address is checked here. Bit 64 acts on the
                // entry at cursor plus scroll, and otherwise bit 16 leads to SetStep_lib(7).
                L8:
                c.V1 = 2148073472u;
                c.V1 = mem.ReadU16(c.V1 + 29844);
                c.V0 = c.V1 & 64u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 & 16u;
                }
                else
                {
                    c.V0 = c.V1 & 16u;
                    c.V0 = mem.ReadU16(c.S2 + 130);
                    c.V1 = mem.ReadU16(c.S2 + 128);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    // Shifting left by 16 and arithmetically right by 13 sign-extends the sum and
                    // multiplies it by 8, the entry stride. Cursor 2 and scroll 3 give entry 5, at
                    // byte offset 40.
                    c.A1 = (uint)(((int)c.V0) >> 13);
                    c.At = 2149056512u;
                    c.At = c.At + c.A1;
                    c.A2 = mem.ReadU16(c.At + 5948);
                    c.V0 = 1u;
                    // The halfword at entry+5948 is a kind value, read without sign. 0 takes L9. 1
                    // takes the compare path below. 2 and 3 go straight to L11 with step 4. 4 or
                    // more does nothing and skips to L12.
                    if (c.A2 == c.V0)
                    {
                        c.V0 = ((int)c.A2 < 2 ? 1u : 0u);
                    }
                    else
                    {
                        c.V0 = ((int)c.A2 < 2 ? 1u : 0u);
                        if (c.V0 != 0)
                        {
                            if (c.A2 != 0) goto L12;
                            goto L9;
                        }
                        c.V0 = ((int)c.A2 < 4 ? 1u : 0u);
                        if (c.V0 == 0) goto L12;
                        c.A0 = 4u;
                        goto L11;
                    }
                    // Kind 1 compares, unsigned, the word at a fixed address against the entry's
                    // word at +5952. If the stored word is smaller it takes L9. Otherwise the
                    // entry's value is subtracted from it and stored back at L10.
                    c.A3 = 2148073472u;
                    c.A3 = c.A3 + 31728u;
                    c.A0 = mem.ReadU32(c.A3 + 0);
                    c.At = 2149056512u;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU32(c.At + 5952);
                    c.V0 = (uint)(((uint)(c.A0)) < ((uint)(c.V1))?1:0);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.A0 - c.V1;
                        goto L10;
                    }
                    c.V0 = c.A0 - c.V1;
                    // L9 calls the fixed-slot routine with 1670 and goes on to redraw without
                    // changing the step.
                    L9:
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1670u;
                    c.RA = 2149280476u;
                    Dispatcher.Call(c, m, c.V0);
                    goto L12;
                    L10:
                    mem.WriteU32(c.A3 + 0, c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.A1;
                    c.V0 = mem.ReadU16(c.At + 5950);
                    c.A1 = c.V0 << 16;
                    // The entry's halfword at +5950 is split into a byte offset (sign-extended,
                    // divided by 8) and a bit (low 3 bits). For 13 that is byte 1, bit 5. Since A2
                    // is 1 on this path, OR-ing A2 shifted by the bit sets exactly that bit in the
                    // byte table.
                    c.A1 = (uint)(((int)c.A1) >> 19);
                    c.V0 = c.V0 & 7u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU8(c.At - 16532);
                    c.V0 = c.A2 << (int)c.V0;
                    c.V1 = c.V1 | c.V0;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    mem.WriteU8(c.At - 16532, (byte)(c.V1));
                    c.A0 = 4u;
                    // Kinds 2 and 3 join here, as does kind 1 after a successful subtraction. They
                    // call SetStep_lib with 4 and then the fixed-slot routine with 1587.
                    L11:
                    c.RA = 2149280560u;
                    SetStep_lib(c, m);
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1587u;
                    c.RA = 2149280580u;
                    Dispatcher.Call(c, m, c.V0);
                    goto L12;
                }
                // Reached only when bit 64 was clear. Bit 16 calls SetStep_lib(7).
                if (c.V0 != 0)
                {
                    c.A0 = 7u;
                    c.RA = 2149280604u;
                    SetStep_lib(c, m);
                }
                // Rebuilds the head from the index at entity+100 and follows 10 links (S1 from 9
                // to -1) to reach the primitive at list position 10. Later lines update that
                // primitive and its next neighbours.
                L12:
                c.V0 = mem.ReadU32(c.S2 + 100);
                c.S1 = 9u;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652u;
                c.S0 = c.V1 + c.V0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S0 = mem.ReadU32(c.S0 + 0);
                    c.S1 = c.S1 - 1u;
                    if ((int)c.S1 < 0) break;
                    c.V0 = 4u;
                }
                // Position 10 gets 4 at +50 and is moved to the cursor row. Row r gives 12r + 31
                // for +10 and +22 and 12r + 43 for +34 and +46, so row 2 gives 55 and 67.
                c.V0 = 4u;
                c.V1 = mem.ReadU16(c.S2 + 128);
                mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = c.V0 + 31u;
                c.V0 = c.V0 + 43u;
                mem.WriteU16(c.S0 + 22, (ushort)(c.V1));
                mem.WriteU16(c.S0 + 10, (ushort)(c.V1));
                mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
                // Position 11 gets 0 at +50 while the list is scrolled (+130 nonzero), and 8 when
                // the scroll is at the top.
                c.V0 = mem.ReadU16(c.S2 + 130);
                c.S0 = mem.ReadU32(c.S0 + 0);
                if (c.V0 == 0)
                {
                    c.V0 = 8u;
                }
                else
                {
                    c.V0 = 8u;
                    mem.WriteU16(c.S0 + 50, (ushort)0);
                    goto L13;
                }
                mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                // Position 12 gets 0 at +50 while more entries lie below (+130 < +134), and 8 when
                // the scroll is at its end.
                L13:
                c.V0 = mem.ReadU16(c.S2 + 130);
                c.V1 = mem.ReadU16(c.S2 + 134);
                c.S0 = mem.ReadU32(c.S0 + 0);
                c.V0 = (uint)(((uint)(c.V0)) < ((uint)(c.V1))?1:0);
                if (c.V0 == 0)
                {
                    c.V0 = 8u;
                }
                else
                {
                    c.V0 = 8u;
                    mem.WriteU16(c.S0 + 50, (ushort)0);
                    goto L14;
                }
                mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                // Two more links lead from position 12 to 14, and the link word of 14 gives
                // position 15. That primitive and the entity are passed to func_us_801B6124, the
                // same call the opening animation uses.
                L14:
                c.S0 = mem.ReadU32(c.S0 + 0);
                c.S0 = mem.ReadU32(c.S0 + 0);
                c.A0 = mem.ReadU32(c.S0 + 0);
                c.A1 = c.S2;
                c.RA = 2149280796u;
                func_us_801B6124(c, m);
                goto L19;
                // Takes the entry at cursor plus scroll (times 8) and reads its halfword at +5950.
                // The result is stored in a word at a fixed address.
                L15:
                c.V0 = mem.ReadU16(c.S2 + 130);
                c.V1 = mem.ReadU16(c.S2 + 128);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 3;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 5950);
                // Subtracting 2147483648 wraps modulo 2^32, so for any halfword it is the same as
                // adding that amount. For example, 5 becomes 2147483653.
                c.V1 = 2147483648u;
                c.V0 = c.V0 - c.V1;
                c.At = 2148073472u;
                mem.WriteU32(c.At + 31896, c.V0);
                goto L19;
                // Unless bit 512 of the fixed flag word is already set, this branch writes 8 to
                // +50 of list positions 10, 11 and 12. It sets bit 512 and primes the closing
                // animation with +126 = 1024 and +124 = 16. It then advances entity+44 by one
                // directly, not through SetStep_lib.
                L16:
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 21124);
                c.V0 = c.V0 & 512u;
                if (c.V0 != 0)
                {
                    c.S1 = 9u;
                    goto L19;
                }
                c.S1 = 9u;
                c.V0 = mem.ReadU32(c.S2 + 100);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652u;
                c.S0 = c.V1 + c.V0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S0 = mem.ReadU32(c.S0 + 0);
                    c.S1 = c.S1 - 1u;
                    if ((int)c.S1 < 0) break;
                    c.V1 = 8u;
                }
                c.V1 = 8u;
                mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                c.S0 = mem.ReadU32(c.S0 + 0);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 21124);
                mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                c.S0 = mem.ReadU32(c.S0 + 0);
                c.V0 = c.V0 | 512u;
                c.At = 2149384192u;
                mem.WriteU32(c.At + 21124, c.V0);
                c.V0 = 1024u;
                mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                mem.WriteU16(c.S2 + 126, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S2 + 44);
                c.V1 = 16u;
                mem.WriteU16(c.S2 + 124, (ushort)(c.V1));
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 44, (ushort)(c.V0));
                goto L19;
                // Closing animation frame: the reverse of the opening one. +124 drops by 1 and
                // +126 by 64 each frame, with the same func_us_801B245C arguments. From 16 and
                // 1024 it reaches 0 and 0 after 16 frames.
                L17:
                c.A3 = 100u;
                c.S0 = 2148007936u;
                c.S0 = c.S0 + 28652u;
                c.V1 = mem.ReadU16(c.S2 + 124);
                c.V0 = mem.ReadU32(c.S2 + 100);
                c.V1 = c.V1 - 1u;
                c.A0 = c.V0 << 1;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 2;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 2;
                c.V0 = mem.ReadU16(c.S2 + 126);
                c.A0 = c.A0 + c.S0;
                mem.WriteU16(c.S2 + 124, (ushort)(c.V1));
                c.A2 = mem.ReadU16(c.S2 + 124);
                c.V0 = c.V0 - 64u;
                mem.WriteU16(c.S2 + 126, (ushort)(c.V0));
                c.A1 = mem.ReadU16(c.S2 + 126);
                c.V0 = 32u;
                mem.WriteU32(c.SP + 16, c.V0);
                c.V0 = 44u;
                mem.WriteU32(c.SP + 20, c.V0);
                c.V0 = 1u;
                c.A2 = c.A2 << 1;
                c.A2 = c.A2 & 65534u;
                mem.WriteU32(c.SP + 24, c.V0);
                c.RA = 2149281120u;
                func_us_801B245C(c, m);
                c.V0 = mem.ReadU16(c.S2 + 124);
                if (c.V0 != 0)
                {
                    c.S1 = 14u;
                    goto L19;
                }
                // When +124 reaches 0, the branch follows 15 links to position 15 and writes 8 to
                // +50 of that primitive and every one after it until a zero link. It then calls
                // SetStep_lib(9).
                c.S1 = 14u;
                c.V1 = mem.ReadU32(c.S2 + 100);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.V0 + c.S0;
                do
                {
                    Interrupts.Poll(c, m);
                    c.S0 = mem.ReadU32(c.S0 + 0);
                    c.S1 = c.S1 - 1u;
                } while ((int)c.S1 >= 0);
                if (c.S0 == 0)
                {
                    c.V0 = 8u;
                }
                else
                {
                    c.V0 = 8u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                        c.S0 = mem.ReadU32(c.S0 + 0);
                    } while (c.S0 != 0);
                }
                c.A0 = 9u;
                c.RA = 2149281220u;
                SetStep_lib(c, m);
                goto L19;
                // Clears bit 1024 of the fixed flag word (4294966271 is every bit but 1024), which
                // the waiting branches test. It then hands the entity to DestroyEntity_lib and
                // falls into the restore.
                L18:
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 21124);
                c.V1 = 4294966271u;
                c.V0 = c.V0 & c.V1;
                c.At = 2149384192u;
                mem.WriteU32(c.At + 21124, c.V0);
                c.A0 = c.S2;
                c.RA = 2149281260u;
                DestroyEntity_lib(c, m);
            }
            // Reloads RA, FP and S0 to S7 from the offsets they were saved at and releases the
            // 192-byte frame.
            L19:
            c.RA = mem.ReadU32(c.SP + 188);
            c.FP = mem.ReadU32(c.SP + 184);
            c.S7 = mem.ReadU32(c.SP + 180);
            c.S6 = mem.ReadU32(c.SP + 176);
            c.S5 = mem.ReadU32(c.SP + 172);
            c.S4 = mem.ReadU32(c.SP + 168);
            c.S3 = mem.ReadU32(c.SP + 164);
            c.S2 = mem.ReadU32(c.SP + 160);
            c.S1 = mem.ReadU32(c.SP + 156);
            c.S0 = mem.ReadU32(c.SP + 152);
            c.SP = c.SP + 192u;
            return;
            // Setup branch of the second family. It matches the first in structure and request (6
            // and 320), but on failure it goes to L43. It also differs in a few per-position
            // constants.
            L20:
            c.A0 = 6u;
            c.S5 = 2147745792u;
            c.S5 = c.S5 - 14408u;
            c.V0 = mem.ReadU32(c.S5 + 0);
            c.A1 = 320u;
            c.RA = 2149281744u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)(((int)c.V0) >> 16);
            c.V0 = 4294967295u;
            if (c.S3 == c.V0) goto L43;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2132u;
            c.S1 = 0u;
            c.RA = 2149281780u;
            InitializeEntity_lib(c, m);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S2 + 52);
            c.V1 = 8388608u;
            mem.WriteU32(c.S2 + 100, c.S3);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0)
            {
                mem.WriteU32(c.S2 + 52, c.V0);
            }
            else
            {
                mem.WriteU32(c.S2 + 52, c.V0);
                // In this family S4 = 8 is the +50 value and S3 = 128. FP starts at -1036, S5 at
                // -88, S7 at -812 and S6 at -928, growing by 96, 8, 116 and 116 per pass. At
                // position 8, S6 is 0 and S7 is 116. At position 9 they are 116 and 232.
                c.S4 = 8u;
                c.S3 = 128u;
                c.T2 = 4294966268u;
                mem.WriteU32(c.SP + 136, c.T2);
                c.FP = 4294966260u;
                c.S5 = 4294967208u;
                c.S7 = 4294966484u;
                c.S6 = 4294966368u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (int)c.S1 < 6 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 2u;
                    }
                    else
                    {
                        c.V0 = 2u;
                        mem.WriteU8(c.S0 + 7, (byte)(c.V0));
                        c.V0 = 506u;
                        mem.WriteU8(c.S0 + 16, (byte)(c.S3));
                        mem.WriteU8(c.S0 + 4, (byte)(c.S3));
                        mem.WriteU8(c.S0 + 17, (byte)(c.S3));
                        mem.WriteU8(c.S0 + 5, (byte)(c.S3));
                        mem.WriteU8(c.S0 + 18, (byte)(c.S3));
                        mem.WriteU8(c.S0 + 6, (byte)(c.S3));
                        goto L21;
                    }
                    c.V0 = (int)c.S1 < 8 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        mem.WriteU8(c.S0 + 7, (byte)(c.V0));
                        c.V0 = 22u;
                        mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 10, (ushort)(c.V0));
                        c.V0 = 122u;
                        mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
                        c.V0 = 506u;
                        mem.WriteU16(c.S0 + 44, (ushort)(c.S3));
                        mem.WriteU16(c.S0 + 32, (ushort)(c.S3));
                        mem.WriteU16(c.S0 + 20, (ushort)(c.S3));
                        mem.WriteU16(c.S0 + 8, (ushort)(c.S3));
                        goto L21;
                    }
                    c.V0 = (int)c.S1 < 10 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 4u;
                    }
                    else
                    {
                        c.V0 = 4u;
                        mem.WriteU8(c.S0 + 7, (byte)(c.V0));
                        c.V0 = 276u;
                        mem.WriteU16(c.S0 + 26, (ushort)(c.V0));
                        c.V0 = c.S6;
                        mem.WriteU8(c.S0 + 36, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 12, (byte)(c.V0));
                        c.V0 = c.S7;
                        mem.WriteU8(c.S0 + 48, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 24, (byte)(c.V0));
                        c.V0 = 13u;
                        mem.WriteU8(c.S0 + 25, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 13, (byte)(c.V0));
                        c.V0 = 97u;
                        c.T2 = 30u;
                        mem.WriteU16(c.S0 + 22, (ushort)(c.T2));
                        mem.WriteU8(c.S0 + 49, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 37, (byte)(c.V0));
                        c.V0 = 114u;
                        mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
                        c.V0 = 508u;
                        mem.WriteU16(c.S0 + 44, (ushort)(c.S3));
                        mem.WriteU16(c.S0 + 32, (ushort)(c.S3));
                        mem.WriteU16(c.S0 + 20, (ushort)(c.S3));
                        mem.WriteU16(c.S0 + 8, (ushort)(c.S3));
                        mem.WriteU16(c.S0 + 10, (ushort)(c.T2));
                        goto L21;
                    }
                    // Position 10 here sets only +10, +22, +34 and +46 (43 and 55) among the
                    // halfwords. It writes 32 to bytes 5, 17, 29 and 41, 64 to bytes 6, 18, 30 and
                    // 42, and 0 to bytes 4, 16, 28 and 40.
                    c.V0 = 10u;
                    if (c.S1 != c.V0)
                    {
                        c.V0 = (int)c.S1 < 13 ? 1u : 0u;
                    }
                    else
                    {
                        c.V0 = (int)c.S1 < 13 ? 1u : 0u;
                        c.V0 = 3u;
                        mem.WriteU8(c.S0 + 7, (byte)(c.V0));
                        c.V0 = 43u;
                        mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 10, (ushort)(c.V0));
                        c.V0 = 55u;
                        mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
                        c.V0 = 32u;
                        mem.WriteU8(c.S0 + 41, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 29, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 17, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 5, (byte)(c.V0));
                        c.V0 = 64u;
                        mem.WriteU8(c.S0 + 42, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 30, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 18, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 6, (byte)(c.V0));
                        c.V0 = 507u;
                        mem.WriteU8(c.S0 + 40, (byte)(0u));
                        mem.WriteU8(c.S0 + 28, (byte)(0u));
                        mem.WriteU8(c.S0 + 16, (byte)(0u));
                        mem.WriteU8(c.S0 + 4, (byte)(0u));
                        goto L21;
                    }
                    // Positions 11 and 12 use S5 for the byte pair as in the first family (112 and
                    // 120, then 120 and 112). Halfwords +10 and +22 come from FP, which is 20 at
                    // position 11 and 116 at position 12.
                    if (c.V0 == 0)
                    {
                        c.A0 = (uint)(c.S5 + 112);
                    }
                    else
                    {
                        c.A0 = (uint)(c.S5 + 112);
                        c.V1 = 120u;
                        c.V1 = c.V1 - c.S5;
                        c.V0 = 4u;
                        c.T2 = 30u;
                        mem.WriteU8(c.S0 + 7, (byte)(c.V0));
                        c.V0 = 383u;
                        mem.WriteU16(c.S0 + 14, (ushort)(c.V0));
                        c.V0 = 88u;
                        mem.WriteU8(c.S0 + 36, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 12, (byte)(c.V0));
                        c.V0 = 96u;
                        mem.WriteU8(c.S0 + 48, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 24, (byte)(c.V0));
                        c.V0 = 124u;
                        mem.WriteU16(c.S0 + 32, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 8, (ushort)(c.V0));
                        c.V0 = 132u;
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
                        c.V0 = c.FP;
                        mem.WriteU16(c.S0 + 26, (ushort)(c.T2));
                        mem.WriteU8(c.S0 + 25, (byte)(c.A0));
                        mem.WriteU8(c.S0 + 13, (byte)(c.A0));
                        mem.WriteU8(c.S0 + 49, (byte)(c.V1));
                        mem.WriteU8(c.S0 + 37, (byte)(c.V1));
                        mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 10, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.SP + 136);
                        mem.WriteU16(c.S0 + 50, (ushort)(c.S4));
                        mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
                        c.V0 = 508u;
                        mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                        goto L22;
                    }
                    c.V0 = 13u;
                    if (c.S1 != c.V0)
                    {
                        c.V0 = 406u;
                    }
                    else
                    {
                        // Position 13 follows the first family's draw-environment setup, but
                        // writes 16 and then 19 to +38 of the two primitives.
                        c.V0 = 406u;
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14340);
                        c.A0 = c.S0;
                        c.RA = 2149282384u;
                        Dispatcher.Call(c, m, c.V0);
                        c.T1 = c.V0;
                        if (c.T1 == 0)
                        {
                            c.A3 = (uint)(c.SP + 32);
                        }
                        else
                        {
                            c.A3 = (uint)(c.SP + 32);
                            c.V0 = 7u;
                            mem.WriteU8(c.S0 + 7, (byte)(c.V0));
                            c.V1 = 2147942400u;
                            c.V1 = mem.ReadU32(c.V1 - 15492);
                            c.V0 = 16u;
                            mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                            mem.WriteU16(c.S0 + 50, (ushort)0);
                            c.A2 = c.V1 + 4u;
                            c.T0 = c.V1 + 84u;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU32(c.A2 + 0);
                                c.V1 = mem.ReadU32(c.A2 + 4);
                                c.A0 = mem.ReadU32(c.A2 + 8);
                                c.A1 = mem.ReadU32(c.A2 + 12);
                                mem.WriteU32(c.A3 + 0, c.V0);
                                mem.WriteU32(c.A3 + 4, c.V1);
                                mem.WriteU32(c.A3 + 8, c.A0);
                                mem.WriteU32(c.A3 + 12, c.A1);
                                c.A2 = c.A2 + 16u;
                                if (c.A2 == c.T0) break;
                                c.A3 = c.A3 + 16u;
                            }
                            c.A3 = c.A3 + 16u;
                            c.V0 = mem.ReadU32(c.A2 + 0);
                            c.V1 = mem.ReadU32(c.A2 + 4);
                            c.A0 = mem.ReadU32(c.A2 + 8);
                            mem.WriteU32(c.A3 + 0, c.V0);
                            mem.WriteU32(c.A3 + 4, c.V1);
                            mem.WriteU32(c.A3 + 8, c.A0);
                            c.V0 = 1u;
                            mem.WriteU8(c.SP + 56, (byte)(c.V0));
                            c.V0 = mem.ReadWordLeft(c.V0, c.SP + 131);
                            c.V0 = mem.ReadWordRight(c.V0, c.SP + 128);
                            c.V1 = mem.ReadWordLeft(c.V1, c.SP + 135);
                            c.V1 = mem.ReadWordRight(c.V1, c.SP + 132);
                            mem.WriteWordLeft(c.SP + 35, c.V0);
                            mem.WriteWordRight(c.SP + 32, c.V0);
                            mem.WriteWordLeft(c.SP + 39, c.V1);
                            mem.WriteWordRight(c.SP + 36, c.V1);
                            c.A0 = (uint)(c.T1);
                            c.A1 = (uint)(c.SP + 32);
                            c.V0 = 256u;
                            mem.WriteU16(c.SP + 40, (ushort)(c.V0));
                            mem.WriteU16(c.SP + 42, (ushort)(c.V0));
                            c.RA = 2149282564u;
                            SoTN_main.SetDrawEnv(c, m);
                            c.S0 = mem.ReadU32(c.S0 + 0);
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14340);
                            c.A0 = c.S0;
                            c.RA = 2149282588u;
                            Dispatcher.Call(c, m, c.V0);
                            if (c.V0 == 0)
                            {
                                c.V0 = 7u;
                            }
                            else
                            {
                                c.V0 = 7u;
                                mem.WriteU8(c.S0 + 7, (byte)(c.V0));
                                c.V0 = 19u;
                                mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                                c.V0 = 2048u;
                                mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                                goto L22;
                            }
                        }
                        // Failure undoes the claim as in the first family: step 0, release by
                        // saved index, bit 23 cleared. It jumps to L43 and so skips the zeroing
                        // below.
                        c.A0 = mem.ReadU32(c.S2 + 100);
                        mem.WriteU16(c.S2 + 44, (ushort)0);
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14412);
                        c.RA = 2149282648u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = 4286513152u;
                        c.V0 = mem.ReadU32(c.S2 + 52);
                        c.V1 = c.V1 | 65535u;
                        c.V0 = c.V0 & c.V1;
                        mem.WriteU32(c.S2 + 52, c.V0);
                        goto L43;
                    }
                    c.T2 = 30u;
                    mem.WriteU16(c.S0 + 14, (ushort)(c.V0));
                    c.V0 = 17u;
                    mem.WriteU16(c.S0 + 26, (ushort)(c.T2));
                    mem.WriteU8(c.S0 + 25, (byte)(c.S4));
                    mem.WriteU8(c.S0 + 24, (byte)(c.S4));
                    L21:
                    mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 50, (ushort)(c.S4));
                    L22:
                    c.FP = c.FP + 96u;
                    c.S5 = c.S5 + 8u;
                    c.S7 = c.S7 + 116u;
                    c.S6 = c.S6 + 116u;
                    c.S1 = c.S1 + 1u;
                    c.T2 = mem.ReadU32(c.SP + 136);
                    c.S0 = mem.ReadU32(c.S0 + 0);
                    c.T2 = c.T2 + 96u;
                    if (c.S0 == 0) break;
                    mem.WriteU32(c.SP + 136, c.T2);
                }
                mem.WriteU32(c.SP + 136, c.T2);
            }
            // Reached after a filled list or an empty one. It zeroes the cursor, the scroll and
            // the toggle at +132.
            mem.WriteU16(c.S2 + 128, (ushort)0);
            mem.WriteU16(c.S2 + 130, (ushort)0);
            mem.WriteU16(c.S2 + 132, (ushort)0);
            goto L43;
            // Waits for bit 1024 of the fixed flag word and then calls SetStep_lib(2). It zeroes
            // the animation counters and sets bit 0 of a byte at a fixed address.
            L23:
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 21124);
            c.V0 = c.V0 & 1024u;
            if (c.V0 == 0) goto L43;
            c.A0 = 2u;
            c.RA = 2149282792u;
            SetStep_lib(c, m);
            c.V1 = 2147745792u;
            c.V1 = c.V1 - 16516u;
            mem.WriteU16(c.S2 + 124, (ushort)0);
            mem.WriteU16(c.S2 + 126, (ushort)0);
            c.V0 = mem.ReadU8(c.V1 + 0);
            c.V0 = c.V0 | 1u;
            mem.WriteU8(c.V1 + 0, (byte)(c.V0));
            goto L43;
            // Opening animation for the second family. It is the same as the first, except that A3
            // = 124, the second stack argument is 7, and position 15 goes to func_us_801B6E20.
            // Step 3 follows once +124 reaches 16.
            L24:
            c.A3 = 124u;
            c.S1 = 14u;
            c.A1 = mem.ReadU16(c.S2 + 124);
            c.V1 = mem.ReadU32(c.S2 + 100);
            c.A1 = c.A1 + 1u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU16(c.S2 + 126);
            c.A0 = c.S0;
            mem.WriteU16(c.S2 + 124, (ushort)(c.A1));
            c.A2 = mem.ReadU16(c.S2 + 124);
            c.V0 = c.V0 + 64u;
            mem.WriteU16(c.S2 + 126, (ushort)(c.V0));
            c.A1 = mem.ReadU16(c.S2 + 126);
            c.V0 = 32u;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = 7u;
            mem.WriteU32(c.SP + 20, c.V0);
            c.V0 = 1u;
            c.A2 = c.A2 << 1;
            c.A2 = c.A2 & 65534u;
            mem.WriteU32(c.SP + 24, c.V0);
            c.RA = 2149282944u;
            func_us_801B245C(c, m);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S0 = mem.ReadU32(c.S0 + 0);
                c.S1 = c.S1 - 1u;
                if ((int)c.S1 < 0) break;
                c.A0 = c.S0;
            }
            c.A0 = c.S0;
            c.A1 = c.S2;
            c.RA = 2149282968u;
            func_us_801B6E20(c, m);
            c.V1 = mem.ReadU16(c.S2 + 124);
            c.V0 = 16u;
            if (c.V1 != c.V0) goto L43;
            c.A0 = 3u;
            c.RA = 2149282992u;
            SetStep_lib(c, m);
            goto L43;
            // Cursor branch for the second family, with fixed limits: cursor 0 to 6 and scroll 0
            // to 66. Bits 16384 and 4096 of the halfword move one row with the same
            // cursor-then-scroll order as the first family.
            L25:
            c.S0 = 2148073472u;
            c.S0 = mem.ReadU16(c.S0 + 29846);
            c.V0 = c.S0 & 16384u;
            if (c.V0 == 0)
            {
                c.V0 = c.S0 & 4096u;
            }
            else
            {
                c.V0 = c.S0 & 4096u;
                c.V0 = mem.ReadU16(c.S2 + 128);
                c.V0 = (uint)(((uint)(c.V0)) < ((uint)(6))?1:0);
                if (c.V0 != 0)
                {
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1659u;
                    c.RA = 2149283064u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 128);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S2 + 128, (ushort)(c.V0));
                    goto L27;
                }
                c.V0 = mem.ReadU16(c.S2 + 130);
                c.V0 = (uint)(((uint)(c.V0)) < ((uint)(66))?1:0);
                if (c.V0 == 0) goto L27;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1659u;
                c.RA = 2149283124u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 130);
                c.V0 = c.V0 + 1u;
                goto L26;
            }
            // Bit 4096 is checked only when bit 16384 was clear. When both cursor and scroll are 0
            // it falls to the page check at L28.
            if (c.V0 == 0)
            {
                c.V0 = c.S0 & 10u;
                goto L28;
            }
            c.V0 = c.S0 & 10u;
            c.V0 = mem.ReadU16(c.S2 + 128);
            if (c.V0 != 0)
            {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1659u;
                c.RA = 2149283180u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 128);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.S2 + 128, (ushort)(c.V0));
                goto L27;
            }
            c.V0 = mem.ReadU16(c.S2 + 130);
            if (c.V0 == 0)
            {
                c.V0 = c.S0 & 10u;
                goto L28;
            }
            c.V0 = c.S0 & 10u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 1659u;
            c.RA = 2149283236u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 130);
            c.V0 = c.V0 - 1u;
            L26:
            mem.WriteU16(c.S2 + 130, (ushort)(c.V0));
            L27:
            c.V0 = c.S0 & 10u;
            L28:
            if (c.V0 == 0)
            {
                c.V0 = c.S0 & 5u;
            }
            else
            {
                c.V0 = c.S0 & 5u;
                c.V0 = mem.ReadU16(c.S2 + 128);
                c.V0 = (uint)(((uint)(c.V0)) < ((uint)(6))?1:0);
                if (c.V0 != 0)
                {
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1659u;
                    c.RA = 2149283304u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 6u;
                    mem.WriteU16(c.S2 + 128, (ushort)(c.V0));
                    goto L29;
                }
                c.V0 = mem.ReadU16(c.S2 + 130);
                c.V0 = (uint)(((uint)(c.V0)) < ((uint)(66))?1:0);
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 & 40960u;
                    goto L30;
                }
                c.V0 = c.S0 & 40960u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1659u;
                c.RA = 2149283356u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 130);
                // Clamp example: scroll 62 becomes 69, which is not below 67, so it is set to 66.
                // Scroll 59 becomes 66 and is kept.
                c.V0 = c.V0 + 7u;
                mem.WriteU16(c.S2 + 130, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S2 + 130);
                c.V0 = (uint)(((uint)(c.V0)) < ((uint)(67))?1:0);
                if (c.V0 != 0)
                {
                    c.V0 = c.S0 & 40960u;
                    goto L30;
                }
                c.V0 = c.S0 & 40960u;
                c.V0 = 66u;
                mem.WriteU16(c.S2 + 130, (ushort)(c.V0));
                goto L29;
            }
            // Mask 5 (bits 0 and 2) pages the other way. A nonzero cursor is sent to row 0.
            // Otherwise a scroll below 8 becomes 0 and larger values drop by 7, so 10 becomes 3
            // and 5 becomes 0.
            if (c.V0 == 0)
            {
                c.V0 = c.S0 & 40960u;
                goto L30;
            }
            c.V0 = c.S0 & 40960u;
            c.V0 = mem.ReadU16(c.S2 + 128);
            if (c.V0 != 0)
            {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1659u;
                c.RA = 2149283448u;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU16(c.S2 + 128, (ushort)0);
            }
            else
            {
                c.V0 = mem.ReadU16(c.S2 + 130);
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 & 40960u;
                    goto L30;
                }
                c.V0 = c.S0 & 40960u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1659u;
                c.RA = 2149283492u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 130);
                c.V0 = (uint)(((uint)(c.V0)) < ((uint)(8))?1:0);
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S2 + 130);
                    c.V0 = c.V0 - 7u;
                    mem.WriteU16(c.S2 + 130, (ushort)(c.V0));
                }
                else
                {
                    mem.WriteU16(c.S2 + 130, (ushort)0);
                }
            }
            L29:
            c.V0 = c.S0 & 40960u;
            L30:
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 132);
                if (c.V0 == 0)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    mem.WriteU16(c.S2 + 132, (ushort)0);
                    goto L31;
                }
                mem.WriteU16(c.S2 + 132, (ushort)(c.V0));
                L31:
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1659u;
                c.RA = 2149283596u;
                Dispatcher.Call(c, m, c.V0);
            }
            // Bit 64 of the second halfword tests one bit of a byte table at a fixed address. The
            // bit index is (cursor + scroll) × 2 + toggle. Cursor 3, scroll 10 and toggle 1 give
            // 27, which is byte 3, bit 3.
            c.S0 = 2148073472u;
            c.S0 = mem.ReadU16(c.S0 + 29844);
            c.V0 = c.S0 & 64u;
            if (c.V0 == 0)
            {
                c.V0 = c.S0 & 16u;
            }
            else
            {
                c.V0 = c.S0 & 16u;
                c.V1 = mem.ReadU16(c.S2 + 130);
                c.V0 = mem.ReadU16(c.S2 + 128);
                c.V1 = c.V1 + c.V0;
                c.V0 = mem.ReadU16(c.S2 + 132);
                c.V1 = c.V1 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)(((int)c.V0) >> 19);
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU8(c.At - 16516);
                c.V1 = c.V1 & 7u;
                c.V0 = ((uint)(((int)c.V0) >> ((int)c.V1)));
                c.V0 = c.V0 & 1u;
                // A set bit calls the fixed-slot routine with 1587 and then SetStep_lib(4). A
                // clear bit calls it with 1670 and leaves the step unchanged.
                if (c.V0 != 0)
                {
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1587u;
                    c.RA = 2149283708u;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 4u;
                    goto L32;
                }
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1670u;
                c.RA = 2149283736u;
                Dispatcher.Call(c, m, c.V0);
                goto L33;
            }
            // Without bit 64, bit 16 calls SetStep_lib(7). Both paths then continue to the redraw
            // at L33.
            if (c.V0 == 0)
            {
                c.A0 = 7u;
                goto L33;
            }
            c.A0 = 7u;
            L32:
            c.RA = 2149283760u;
            SetStep_lib(c, m);
            // Walks 10 links to list position 10, as in the first family's redraw.
            L33:
            c.V0 = mem.ReadU32(c.S2 + 100);
            c.S1 = 9u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.S0 = mem.ReadU32(c.S0 + 0);
                c.S1 = c.S1 - 1u;
            } while ((int)c.S1 >= 0);
            // The toggle at +132 places position 10 horizontally. With toggle 0, +8 and +32 become
            // 9 and +20 and +44 become 128. With toggle 1 they become 128 and 247.
            c.V0 = mem.ReadU16(c.S2 + 132);
            if (c.V0 != 0)
            {
                c.V0 = 9u;
            }
            else
            {
                c.V0 = 9u;
                mem.WriteU16(c.S0 + 32, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 8, (ushort)(c.V0));
                c.V0 = 128u;
                goto L34;
            }
            c.V0 = 128u;
            mem.WriteU16(c.S0 + 32, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 8, (ushort)(c.V0));
            c.V0 = 247u;
            L34:
            mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
            // Vertical placement uses the same 12r + 31 and 12r + 43 formula as the first family.
            c.V1 = mem.ReadU16(c.S2 + 128);
            c.V0 = 4u;
            mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + 31u;
            c.V0 = c.V0 + 43u;
            mem.WriteU16(c.S0 + 22, (ushort)(c.V1));
            mem.WriteU16(c.S0 + 10, (ushort)(c.V1));
            mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
            // Position 11 gets 0 at +50 when scrolled and 8 at the top. Position 12 gets 0 while
            // the scroll is below the fixed limit 66 and 8 at it.
            c.V0 = mem.ReadU16(c.S2 + 130);
            c.S0 = mem.ReadU32(c.S0 + 0);
            if (c.V0 == 0)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                mem.WriteU16(c.S0 + 50, (ushort)0);
                goto L35;
            }
            mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
            L35:
            c.V0 = mem.ReadU16(c.S2 + 130);
            c.S0 = mem.ReadU32(c.S0 + 0);
            c.V0 = (uint)(((uint)(c.V0)) < ((uint)(66))?1:0);
            if (c.V0 == 0)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                mem.WriteU16(c.S0 + 50, (ushort)0);
                goto L36;
            }
            mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
            // Reaches list position 15 and passes it with the entity to func_us_801B6E20.
            L36:
            c.S0 = mem.ReadU32(c.S0 + 0);
            c.S0 = mem.ReadU32(c.S0 + 0);
            c.A0 = mem.ReadU32(c.S0 + 0);
            c.A1 = c.S2;
            c.RA = 2149284008u;
            func_us_801B6E20(c, m);
            goto L43;
            // Two-phase wait keyed on the halfword at entity+46. Phase 0 calls the routine behind
            // a fixed slot with no arguments set. If that returns nonzero, it calls the other
            // fixed-slot routine with 10. Phase 0 always moves on to phase 1.
            L37:
            c.V1 = mem.ReadU16(c.S2 + 46);
            if (c.V1 == 0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0) goto L43;
                goto L38;
            }
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14344);
            c.RA = 2149284068u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0)
            {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 10u;
                c.RA = 2149284096u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = mem.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 46, (ushort)(c.V0));
            goto L43;
            // Phase 1 waits until that routine returns 0 and bit 512 of the flag word is clear. It
            // then writes 8 to +50 of positions 10 to 12, primes +126 = 1024 and +124 = 16, and
            // calls SetStep_lib(5). Any phase value other than 0 or 1 does nothing.
            L38:
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14344);
            c.RA = 2149284136u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) goto L43;
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 21124);
            c.V0 = c.V0 & 512u;
            if (c.V0 != 0)
            {
                c.S1 = 9u;
                goto L43;
            }
            c.S1 = 9u;
            c.V0 = mem.ReadU32(c.S2 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S0 = mem.ReadU32(c.S0 + 0);
                c.S1 = c.S1 - 1u;
                if ((int)c.S1 < 0) break;
                c.V0 = 8u;
            }
            c.V0 = 8u;
            mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
            c.S0 = mem.ReadU32(c.S0 + 0);
            mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
            c.S0 = mem.ReadU32(c.S0 + 0);
            c.A0 = 5u;
            mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
            c.V0 = 1024u;
            mem.WriteU16(c.S2 + 126, (ushort)(c.V0));
            c.V0 = 16u;
            mem.WriteU16(c.S2 + 124, (ushort)(c.V0));
            c.RA = 2149284272u;
            SetStep_lib(c, m);
            goto L43;
            // Closing animation for the second family. A3 = 116 and stack arguments are 32, 7 and
            // 1. Unlike the other animation branches, A2 here is +124 itself, not doubled.
            L39:
            c.A3 = 116u;
            c.A1 = mem.ReadU16(c.S2 + 124);
            c.V1 = mem.ReadU32(c.S2 + 100);
            c.A1 = c.A1 - 1u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU16(c.S2 + 126);
            c.A0 = c.S0;
            mem.WriteU16(c.S2 + 124, (ushort)(c.A1));
            c.A2 = mem.ReadU16(c.S2 + 124);
            c.V0 = c.V0 - 64u;
            mem.WriteU16(c.S2 + 126, (ushort)(c.V0));
            c.A1 = mem.ReadU16(c.S2 + 126);
            c.V0 = 32u;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = 7u;
            mem.WriteU32(c.SP + 20, c.V0);
            c.V0 = 1u;
            mem.WriteU32(c.SP + 24, c.V0);
            c.RA = 2149284384u;
            func_us_801B245C(c, m);
            c.V0 = mem.ReadU16(c.S2 + 124);
            if (c.V0 != 0)
            {
                c.S1 = 0u;
                goto L43;
            }
            // When +124 reaches 0, the loop writes 8 to +50 of positions 0 to 5. S1 runs 1 to 6
            // and stops after the sixth write, which leaves S0 at position 6. Nine more links then
            // lead to position 15.
            c.S1 = 0u;
            c.V1 = 8u;
            c.S1 = c.S1 + 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (int)c.S1 < 6 ? 1u : 0u;
                mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                c.S0 = mem.ReadU32(c.S0 + 0);
                if (c.V0 == 0) break;
                c.S1 = c.S1 + 1u;
            }
            c.S1 = c.S1 + 1u;
            c.S1 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                c.S0 = mem.ReadU32(c.S0 + 0);
                c.S1 = c.S1 - 1u;
            } while ((int)c.S1 >= 0);
            // From position 15 to the end of the list, +50 is set to 8. A zero S0 skips the fill.
            if (c.S0 == 0)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                    c.S0 = mem.ReadU32(c.S0 + 0);
                } while (c.S0 != 0);
            }
            // CreateEntityFromCurrentEntity_lib gets 47 and entity+188. The chosen entry index,
            // (cursor + scroll) × 2 + toggle, is then stored at entity+236.
            c.A0 = 47u;
            c.A1 = c.S2 + 188u;
            c.RA = 2149284488u;
            CreateEntityFromCurrentEntity_lib(c, m);
            c.V0 = mem.ReadU16(c.S2 + 130);
            c.V1 = mem.ReadU16(c.S2 + 128);
            c.V0 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.S2 + 132);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S2 + 236, (ushort)(c.V0));
            // Bit 1024 of the flag word is cleared and the step is set to 1 through SetStep_lib.
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 21124);
            c.V1 = 4294966271u;
            c.V0 = c.V0 & c.V1;
            c.At = 2149384192u;
            mem.WriteU32(c.At + 21124, c.V0);
            c.A0 = 1u;
            c.RA = 2149284552u;
            SetStep_lib(c, m);
            goto L43;
            // Same as the first family's closing trigger: guard on bit 512, +50 set to 8 on
            // positions 10 to 12, bit 512 set, counters primed, and entity+44 advanced by one. It
            // ends at L43.
            L40:
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 21124);
            c.V0 = c.V0 & 512u;
            if (c.V0 != 0)
            {
                c.S1 = 9u;
                goto L43;
            }
            c.S1 = 9u;
            c.V0 = mem.ReadU32(c.S2 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S0 = mem.ReadU32(c.S0 + 0);
                c.S1 = c.S1 - 1u;
                if ((int)c.S1 < 0) break;
                c.V1 = 8u;
            }
            c.V1 = 8u;
            mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
            c.S0 = mem.ReadU32(c.S0 + 0);
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 21124);
            mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
            c.S0 = mem.ReadU32(c.S0 + 0);
            c.V0 = c.V0 | 512u;
            c.At = 2149384192u;
            mem.WriteU32(c.At + 21124, c.V0);
            c.V0 = 1024u;
            mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
            mem.WriteU16(c.S2 + 126, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V1 = 16u;
            mem.WriteU16(c.S2 + 124, (ushort)(c.V1));
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 44, (ushort)(c.V0));
            goto L43;
            // Closing animation for the second family with the doubled counter. When +124 reaches
            // 0 it fills +50 = 8 from position 15 to the end and calls SetStep_lib(9).
            L41:
            c.A3 = 116u;
            c.S0 = 2148007936u;
            c.S0 = c.S0 + 28652u;
            c.V1 = mem.ReadU16(c.S2 + 124);
            c.V0 = mem.ReadU32(c.S2 + 100);
            c.V1 = c.V1 - 1u;
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = mem.ReadU16(c.S2 + 126);
            c.A0 = c.A0 + c.S0;
            mem.WriteU16(c.S2 + 124, (ushort)(c.V1));
            c.A2 = mem.ReadU16(c.S2 + 124);
            c.V0 = c.V0 - 64u;
            mem.WriteU16(c.S2 + 126, (ushort)(c.V0));
            c.A1 = mem.ReadU16(c.S2 + 126);
            c.V0 = 32u;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = 7u;
            mem.WriteU32(c.SP + 20, c.V0);
            c.V0 = 1u;
            c.A2 = c.A2 << 1;
            c.A2 = c.A2 & 65534u;
            mem.WriteU32(c.SP + 24, c.V0);
            c.RA = 2149284820u;
            func_us_801B245C(c, m);
            c.V0 = mem.ReadU16(c.S2 + 124);
            if (c.V0 != 0)
            {
                c.S1 = 14u;
                goto L43;
            }
            c.S1 = 14u;
            c.V1 = mem.ReadU32(c.S2 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.S0;
            do
            {
                Interrupts.Poll(c, m);
                c.S0 = mem.ReadU32(c.S0 + 0);
                c.S1 = c.S1 - 1u;
            } while ((int)c.S1 >= 0);
            if (c.S0 == 0)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                    c.S0 = mem.ReadU32(c.S0 + 0);
                } while (c.S0 != 0);
            }
            c.A0 = 9u;
            c.RA = 2149284920u;
            SetStep_lib(c, m);
            goto L43;
            // Clears bit 1024 of the fixed flag word and destroys the entity, then falls into the
            // restore below.
            L42:
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 21124);
            c.V1 = 4294966271u;
            c.V0 = c.V0 & c.V1;
            c.At = 2149384192u;
            mem.WriteU32(c.At + 21124, c.V0);
            c.A0 = c.S2;
            c.RA = 2149284960u;
            DestroyEntity_lib(c, m);
            // Restore for the second family's branches. It reloads RA, FP and S0 to S7 from the
            // frame at the offsets listed and pops 184 bytes before the method ends.
            L43:
            c.RA = mem.ReadU32(c.SP + 180);
            c.FP = mem.ReadU32(c.SP + 176);
            c.S7 = mem.ReadU32(c.SP + 172);
            c.S6 = mem.ReadU32(c.SP + 168);
            c.S5 = mem.ReadU32(c.SP + 164);
            c.S4 = mem.ReadU32(c.SP + 160);
            c.S3 = mem.ReadU32(c.SP + 156);
            c.S2 = mem.ReadU32(c.SP + 152);
            c.S1 = mem.ReadU32(c.SP + 148);
            c.S0 = mem.ReadU32(c.SP + 144);
            c.SP = c.SP + 184u;
        }
    }
}
