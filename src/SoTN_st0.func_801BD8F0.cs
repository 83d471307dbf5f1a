/*
 * Runs one frame of a step machine for the object whose pointer arrives in A0 and stays in FP. The
 * halfword step at +44 picks one handler through a word table. Handlers can fall through into the
 * next one, so a single call may run several of them. Taken together they reserve a linked list of
 * 225 nodes, lay the nodes out as a 15×15 grid, and give each node a 24-byte record with velocity,
 * delay and depth. Each later frame projects those records through the Gte and advances them. When
 * every record has run out, the method spawns a follow-up object and destroys itself. The node
 * pointer at +124 and the flag byte at +156 carry state between calls.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_st0
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801BD8F0(CpuContext c, IMemory m)
        {
            // Every memory access below goes through the PSMemory view of m, so passing any other
            // IMemory makes this cast throw.
            PSMemory a = (PSMemory)m;
            // Reserves a 176-byte frame and saves RA, FP and S0–S7 at offsets 136–172. The same
            // slots are read back at label_after_block.
            c.SP -= 176u;
            a.WriteU32(c.SP + 168u, c.FP);
            c.FP = c.A0;
            a.WriteU32(c.SP + 172u, c.RA);
            a.WriteU32(c.SP + 164u, c.S7);
            a.WriteU32(c.SP + 160u, c.S6);
            a.WriteU32(c.SP + 156u, c.S5);
            a.WriteU32(c.SP + 152u, c.S4);
            a.WriteU32(c.SP + 148u, c.S3);
            a.WriteU32(c.SP + 144u, c.S2);
            a.WriteU32(c.SP + 140u, c.S1);
            a.WriteU32(c.SP + 136u, c.S0);
            // Only step values 0–7 have table entries. A step of 8 or more skips every handler and
            // only restores registers.
            c.V1 = a.ReadU16(c.FP + 44u);
            c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The handler address is a word from a table indexed by step×4. For example, step
                // 3 reads the word 12 bytes after base+32068.
                c.At = 2149187584u;
                c.At += c.V0;
                c.V0 = a.ReadU32(c.At + 32068u);
                uint b = c.V0;
                // Compares the table word against the eight handler addresses handled inline and
                // jumps to the matching label.
                if (b <= 2149308964u) { if (b <= 2149308812u) { if (b == 2149308748u) { goto L_Dispatch_801BD9BC; } if (b == 2149308812u) { goto L_Dispatch_801BD9F8; } } else { if (b == 2149308824u) { goto L_Dispatch_801BDA08; } if (b == 2149308964u) { goto L_Dispatch_801BDAB4; } } }
                else if (b <= 2149309696u) { if (b == 2149309408u) { goto L_Dispatch_801BDB58; } if (b == 2149309696u) { goto L_Dispatch_801BDC58; } }
                else { if (b == 2149310112u) { goto L_Dispatch_801BE0C0; } if (b == 2149310828u) { goto L_Dispatch_801BE13C; } }
                // A table word that matches none of the eight goes to Dispatcher.Call, and the
                // method returns right after it.
                Dispatcher.Call(c, m, c.V0);
                return;
                // Init handler: calls InitializeEntity_st0 with a fixed argument, then zeroes
                // three consecutive bytes at each of two fixed addresses. It then falls into the
                // step-advance code.
                L_Dispatch_801BD9BC:
                c.A0 = 2149056512u;
                c.A0 += 1492u;
                c.RA = 2149308764u;
                InitializeEntity_st0(c, m);
                c.At = 2147745792u;
                a.WriteU8(c.At - 13531u, 0);
                c.At = 2147745792u;
                a.WriteU8(c.At - 13530u, 0);
                c.At = 2147745792u;
                a.WriteU8(c.At - 13529u, 0);
                c.At = 2147811328u;
                a.WriteU8(c.At + 17177u, 0);
                c.At = 2147811328u;
                a.WriteU8(c.At + 17178u, 0);
                c.At = 2147811328u;
                a.WriteU8(c.At + 17179u, 0);
                // Adds one to the step. The shared store at L_Dispatch_801BE144 writes it back.
                L_Dispatch_801BD9F8:
                c.V0 = a.ReadU16(c.FP + 44u);
                c.V0 += 1u;
                goto L_Dispatch_801BE144;
                // Calls the function whose pointer sits at a fixed address, with A0 = 4 and A1 =
                // 225. Only the low 16 bits of the result are kept, sign-extended.
                L_Dispatch_801BDA08:
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14368u);
                c.A1 = 225u;
                c.RA = 2149308848u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                // A result of -1 takes the failure path, which calls SetStep_st0(7).
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto L_Dispatch_801BDAA0;
                }
                // Turns the index into a byte offset of index×52: (2i+i)<<2 = 12i, +i = 13i, <<2 =
                // 52i. Index 3 gives 156 bytes past the base.
                c.V0 = c.A0 << 1;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 += 28652u;
                c.S1 = c.V0 + c.V1;
                // Stores the index at +100 and the first node pointer at +124, and sets bit 23
                // (8388608) in the flag word at +52.
                c.V0 = a.ReadU32(c.FP + 52u);
                c.V1 = 8388608u;
                a.WriteU32(c.FP + 100u, c.A0);
                a.WriteU32(c.FP + 124u, c.S1);
                c.V0 = c.V0 | c.V1;
                if (c.S1 == 0u)
                {
                    a.WriteU32(c.FP + 52u, c.V0);
                }
                else
                {
                    a.WriteU32(c.FP + 52u, c.V0);
                    c.V0 = 8u;
                    // Walks the chain through each node's first word until it reads zero, setting
                    // halfword +50 to 8 on every node. S1 is nonzero here, so at least one node is
                    // touched.
                    do
                    {
                        Interrupts.Poll(c, m);
                        a.WriteU16(c.S1 + 50u, (ushort)c.V0);
                        c.S1 = a.ReadU32(c.S1);
                    }
                    while (c.S1 != 0u);
                }
                // Stores step+1 and falls into the next handler in the same call. On success, that
                // handler reads this new value and adds one more.
                c.V0 = a.ReadU16(c.FP + 44u);
                c.V0 += 1u;
                a.WriteU16(c.FP + 44u, (ushort)c.V0);
                L_Dispatch_801BDAB4:
                c.A3 = c.SP + 16u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15492u);
                c.S1 = a.ReadU32(c.FP + 124u);
                c.A2 = c.V0 + 4u;
                c.T0 = c.V0 + 84u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU32(c.A2);
                    c.V1 = a.ReadU32(c.A2 + 4u);
                    c.A0 = a.ReadU32(c.A2 + 8u);
                    c.A1 = a.ReadU32(c.A2 + 12u);
                    a.WriteU32(c.A3, c.V0);
                    a.WriteU32(c.A3 + 4u, c.V1);
                    a.WriteU32(c.A3 + 8u, c.A0);
                    a.WriteU32(c.A3 + 12u, c.A1);
                    c.A2 += 16u;
                    if (c.A2 == c.T0) break;
                    c.A3 += 16u;
                }
                c.A3 += 16u;
                c.V0 = a.ReadU32(c.A2);
                c.V1 = a.ReadU32(c.A2 + 4u);
                c.A0 = a.ReadU32(c.A2 + 8u);
                a.WriteU32(c.A3, c.V0);
                a.WriteU32(c.A3 + 4u, c.V1);
                a.WriteU32(c.A3 + 8u, c.A0);
                // SP+24 holds the halfword from source offset +12. If it is nonzero the first
                // node's +26 gets 260, otherwise 256.
                c.V0 = (uint)(short)a.ReadU16(c.SP + 24u);
                if (c.V0 != 0u)
                {
                    c.V0 = 260u;
                }
                else
                {
                    c.V0 = 260u;
                    c.V0 = 256u;
                }
                // Sets up the first node. The x/y halfword pairs at 8/10, 20/22, 32/34 and 44/46
                // get the corners (0,0), (255,0), (0,239) and (255,239). The byte pairs at 12/13,
                // 24/25, 36/37 and 48/49 get the same corners. Byte +7 becomes 4.
                a.WriteU16(c.S1 + 26u, (ushort)c.V0);
                c.V0 = 4u;
                a.WriteU8(c.S1 + 7u, (byte)c.V0);
                c.V0 = 255u;
                a.WriteU8(c.S1 + 48u, (byte)c.V0);
                a.WriteU8(c.S1 + 24u, (byte)c.V0);
                c.V0 = 239u;
                a.WriteU8(c.S1 + 49u, (byte)c.V0);
                a.WriteU8(c.S1 + 37u, (byte)c.V0);
                c.V0 = 255u;
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V0 = 239u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                a.WriteU16(c.S1 + 34u, (ushort)c.V0);
                c.V0 = 105u;
                c.S2 = 2147745792u;
                c.S2 -= 14340u;
                a.WriteU8(c.S1 + 36u, 0);
                a.WriteU8(c.S1 + 12u, 0);
                a.WriteU8(c.S1 + 25u, 0);
                a.WriteU8(c.S1 + 13u, 0);
                a.WriteU16(c.S1 + 32u, (ushort)0);
                a.WriteU16(c.S1 + 8u, (ushort)0);
                a.WriteU16(c.S1 + 22u, (ushort)0);
                a.WriteU16(c.S1 + 10u, (ushort)0);
                // Marks the first node with 105 at +38 and clears +50.
                a.WriteU16(c.S1 + 38u, (ushort)c.V0);
                a.WriteU16(c.S1 + 50u, (ushort)0);
                // Passes the second node to the function whose pointer is at S2. A zero result
                // falls to SetStep_st0(7).
                c.S1 = a.ReadU32(c.S1);
                c.V0 = a.ReadU32(c.S2);
                c.A0 = c.S1;
                c.RA = 2149309208u;
                Dispatcher.Call(c, m, c.V0);
                c.A3 = c.V0;
                if (c.A3 == 0u)
                {
                    c.S0 = 7u;
                }
                else
                {
                    // On a nonzero result, sets the second node's +7 to 7 and builds a block in
                    // the frame for SetDrawEnv. The halfwords at SP+112..119 are 768, 0, 256, 256,
                    // byte SP+40 is 1 and the bytes around it are cleared.
                    c.S0 = 7u;
                    c.V0 = 1u;
                    c.V1 = 768u;
                    a.WriteU8(c.S1 + 7u, (byte)c.S0);
                    a.WriteU8(c.SP + 40u, (byte)c.V0);
                    c.V0 = 256u;
                    a.WriteU8(c.SP + 41u, 0);
                    a.WriteU8(c.SP + 42u, 0);
                    a.WriteU8(c.SP + 43u, 0);
                    a.WriteU8(c.SP + 38u, 0);
                    a.WriteU16(c.SP + 112u, (ushort)c.V1);
                    a.WriteU16(c.SP + 114u, (ushort)0);
                    a.WriteU16(c.SP + 116u, (ushort)c.V0);
                    a.WriteU16(c.SP + 118u, (ushort)c.V0);
                    // The left/right word pairs move the 8 bytes at SP+112 to SP+16 even if the
                    // addresses are unaligned. SP+24/26 then get 768 and 0, overwriting the
                    // halfword tested earlier.
                    c.V0 = a.ReadWordLeft(c.V0, c.SP + 115u);
                    c.V0 = a.ReadWordRight(c.V0, c.SP + 112u);
                    c.A0 = a.ReadWordLeft(c.A0, c.SP + 119u);
                    c.A0 = a.ReadWordRight(c.A0, c.SP + 116u);
                    a.WriteWordLeft(c.SP + 19u, c.V0);
                    a.WriteWordRight(c.SP + 16u, c.V0);
                    a.WriteWordLeft(c.SP + 23u, c.A0);
                    a.WriteWordRight(c.SP + 20u, c.A0);
                    // SetDrawEnv takes the second call's result in A0 and the frame block at SP+16
                    // in A1.
                    c.A0 = c.A3;
                    c.A1 = c.SP + 16u;
                    a.WriteU16(c.SP + 24u, (ushort)c.V1);
                    a.WriteU16(c.SP + 26u, (ushort)0);
                    c.RA = 2149309324u;
                    SoTN_main.SetDrawEnv(c, m);
                    // Gives the second node 104 at +38, then passes the third node to the same
                    // function. Nonzero continues at L_Dispatch_801BDC44, and zero falls to
                    // SetStep_st0(7).
                    c.V0 = 104u;
                    a.WriteU16(c.S1 + 38u, (ushort)c.V0);
                    a.WriteU16(c.S1 + 50u, (ushort)0);
                    c.S1 = a.ReadU32(c.S1);
                    c.V0 = a.ReadU32(c.S2);
                    c.A0 = c.S1;
                    c.RA = 2149309356u;
                    Dispatcher.Call(c, m, c.V0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 106u;
                        goto L_Dispatch_801BDC44;
                    }
                    c.V0 = 106u;
                }
                L_Dispatch_801BDAA0:
                c.A0 = 7u;
                c.RA = 2149309372u;
                SetStep_st0(c, m);
                goto label_after_block;
                L_Dispatch_801BDC44:
                a.WriteU16(c.S1 + 38u, (ushort)c.V0);
                c.V0 = 2048u;
                a.WriteU8(c.S1 + 7u, (byte)c.S0);
                a.WriteU16(c.S1 + 50u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.FP + 44u);
                c.V0 += 1u;
                goto L_Dispatch_801BE144;
                L_Dispatch_801BDB58:
                c.S5 = 0u;
                c.S1 = a.ReadU32(c.FP + 124u);
                c.V1 = 4u;
                c.S1 = a.ReadU32(c.S1);
                c.S5 += 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A3 = a.ReadU32(c.S1 + 16u);
                    c.V0 = (uint)((int)c.S5 < 2 ? 1 : 0);
                    a.WriteU32(c.A3, 0u);
                    a.WriteU8(c.S1 + 7u, (byte)c.V1);
                    c.S1 = a.ReadU32(c.S1);
                    if (c.V0 == 0u) break;
                    c.S5 += 1u;
                }
                c.S5 += 1u;
                // Lays out 225 nodes from the head as 15 rows of 15 cells, each 17 wide and 16
                // tall. For example, row 2, column 3 spans x 51–68 and y 32–48 in both the
                // halfword and byte corner pairs.
                c.S1 = a.ReadU32(c.FP + 124u);
                c.S5 = 0u;
                c.T7 = 268u;
                c.T6 = 48u;
                c.T5 = 16u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.T0 = 0u;
                    c.S0 = c.S5 << 4;
                    c.T4 = c.S0;
                    c.T3 = c.T5;
                    c.T2 = c.S0;
                    c.T1 = c.T5;
                    c.A3 = 17u;
                    c.A2 = 0u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V1 = c.A3;
                        c.A1 = c.A3;
                        c.A3 += 17u;
                        c.V0 = c.A2;
                        c.A0 = c.A2;
                        a.WriteU8(c.S1 + 36u, (byte)c.V0);
                        a.WriteU8(c.S1 + 12u, (byte)c.V0);
                        c.V0 = 64u;
                        a.WriteU8(c.S1 + 48u, (byte)c.V1);
                        a.WriteU8(c.S1 + 24u, (byte)c.V1);
                        // Writes bytes +4 = 64 and +5/+6 = 48, then rereads the whole word at +4,
                        // including byte +7, and copies it into +16, +28 and +40.
                        a.WriteU8(c.S1 + 4u, (byte)c.V0);
                        a.WriteU8(c.S1 + 6u, (byte)c.T6);
                        a.WriteU8(c.S1 + 5u, (byte)c.T6);
                        c.V1 = a.ReadU32(c.S1 + 4u);
                        a.WriteU16(c.S1 + 32u, (ushort)c.A0);
                        a.WriteU16(c.S1 + 8u, (ushort)c.A0);
                        c.A0 = a.ReadU32(c.S1 + 4u);
                        c.T0 += 1u;
                        a.WriteU16(c.S1 + 44u, (ushort)c.A1);
                        a.WriteU16(c.S1 + 20u, (ushort)c.A1);
                        c.A1 = a.ReadU32(c.S1 + 4u);
                        // Every grid node gets 108 at +38, 268 at +26 and 0 at +50.
                        c.V0 = 108u;
                        a.WriteU16(c.S1 + 38u, (ushort)c.V0);
                        c.V0 = (uint)((int)c.T0 < 15 ? 1 : 0);
                        a.WriteU16(c.S1 + 26u, (ushort)c.T7);
                        a.WriteU8(c.S1 + 25u, (byte)c.T4);
                        a.WriteU8(c.S1 + 13u, (byte)c.T4);
                        a.WriteU8(c.S1 + 49u, (byte)c.T3);
                        a.WriteU8(c.S1 + 37u, (byte)c.T3);
                        a.WriteU16(c.S1 + 22u, (ushort)c.T2);
                        a.WriteU16(c.S1 + 10u, (ushort)c.T2);
                        a.WriteU16(c.S1 + 46u, (ushort)c.T1);
                        a.WriteU16(c.S1 + 34u, (ushort)c.T1);
                        a.WriteU16(c.S1 + 50u, (ushort)0);
                        a.WriteU32(c.S1 + 16u, c.V1);
                        a.WriteU32(c.S1 + 28u, c.A0);
                        a.WriteU32(c.S1 + 40u, c.A1);
                        c.S1 = a.ReadU32(c.S1);
                        if (c.V0 == 0u) break;
                        c.A2 += 17u;
                    }
                    c.A2 += 17u;
                    c.S5 += 1u;
                    c.V0 = (uint)((int)c.S5 < 15 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.T5 += 16u;
                }
                c.T5 += 16u;
                c.V0 = a.ReadU16(c.FP + 44u);
                c.V0 += 1u;
                goto L_Dispatch_801BE144;
                L_Dispatch_801BDC58:
                c.S7 = 2149318656u;
                c.S7 += 1712u;
                c.S5 = 0u;
                // This multiplier is saved at SP+120 and reloaded after the calls below. Together
                // with the later shifts it divides by 192.
                c.T8 = 715784192u;
                c.T8 = c.T8 | 43691u;
                c.S3 = c.S7 + 6u;
                c.A0 = 2147942400u;
                c.A0 += 12448u;
                c.A1 = 2147942400u;
                c.A1 += 12532u;
                a.WriteU32(c.SP + 120u, c.T8);
                c.V0 = a.ReadU32(c.A0);
                c.V1 = a.ReadU32(c.A1);
                // Clears bit 0 of the words at two fixed addresses before the record loop.
                c.V0 = c.V0 & 65534u;
                c.V1 = c.V1 & 65534u;
                a.WriteU32(c.A0, c.V0);
                a.WriteU32(c.A1, c.V1);
                c.S1 = a.ReadU32(c.FP + 124u);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Reads the node's grid x and y sign-extended, and turns them into offsets dx
                    // and dy from 120.
                    c.V1 = (uint)(short)a.ReadU16(c.S1 + 8u);
                    c.A0 = (uint)(short)a.ReadU16(c.S1 + 10u);
                    c.V0 = 128u;
                    a.WriteU32(c.S3 + 10u, c.V0);
                    c.S2 = c.V1 - 120u;
                    c.S0 = c.A0 - 120u;
                    c.A0 = c.S0;
                    c.A1 = c.S2;
                    a.WriteU16(c.S3 + 4u, (ushort)c.S2);
                    a.WriteU16(c.S3 + 8u, (ushort)c.S0);
                    c.RA = 2149309816u;
                    // ratan2 gets A0 = dy and A1 = dx. Its result is cut to 16 bits and
                    // sign-extended to give the angle used for rsin and rcos.
                    SoTN_main.ratan2(c, m);
                    {
                        // Squares dx and dy through HI/LO. Only LO is used, so S4 holds dx²+dy².
                        long _prod = (long)(int)c.S2 * (long)(int)c.S2;
                        c.LO = (uint)(_prod);
                        c.HI = (uint)((_prod) >> 32);
                    }
                    c.V1 = c.LO;
                    {
                        long _prod = (long)(int)c.S0 * (long)(int)c.S0;
                        c.LO = (uint)(_prod);
                        c.HI = (uint)((_prod) >> 32);
                    }
                    c.S0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    c.S4 = c.V1 + c.V0;
                    c.RA = 2149309860u;
                    SoTN_main.rsin(c, m);
                    // Multiplies the rsin result by 36 as ((x<<3)+x)<<2. The same is done for rcos
                    // below.
                    c.V1 = c.V0 << 3;
                    c.V1 += c.V0;
                    c.S2 = c.V1 << 2;
                    c.A0 = c.S0;
                    c.RA = 2149309880u;
                    SoTN_main.rcos(c, m);
                    c.V1 = c.V0 << 3;
                    c.V1 += c.V0;
                    c.S0 = c.V1 << 2;
                    c.A0 = c.S4;
                    c.RA = 2149309900u;
                    // d is the square root of dx²+dy², and S6 = 192 − d. A node 192 or more away
                    // from the centre gets zero or reversed speed.
                    SoTN_main.SquareRoot0(c, m);
                    c.S4 = c.V0;
                    c.V0 = 192u;
                    c.S6 = c.V0 - c.S4;
                    {
                        // Velocity = (trig×36×(192−d)) / 192, rounded toward zero, then >>12. The
                        // quotient is HI of the product with the multiplier, >>5, minus the
                        // product's sign. For example, a product of 384 gives HI 64, then 2, which
                        // equals 384/192.
                        long _prod = (long)(int)c.S2 * (long)(int)c.S6;
                        c.LO = (uint)(_prod);
                        c.HI = (uint)((_prod) >> 32);
                    }
                    c.V1 = c.LO;
                    c.T8 = a.ReadU32(c.SP + 120u);
                    {
                        long _prod = (long)(int)c.V1 * (long)(int)c.T8;
                        c.LO = (uint)(_prod);
                        c.HI = (uint)((_prod) >> 32);
                    }
                    c.V0 = c.HI;
                    {
                        long _prod = (long)(int)c.S0 * (long)(int)c.S6;
                        c.LO = (uint)(_prod);
                        c.HI = (uint)((_prod) >> 32);
                    }
                    c.A0 = c.LO;
                    {
                        long _prod = (long)(int)c.A0 * (long)(int)c.T8;
                        c.LO = (uint)(_prod);
                        c.HI = (uint)((_prod) >> 32);
                    }
                    c.V1 = (uint)((int)c.V1 >> 31);
                    c.V0 = (uint)((int)c.V0 >> 5);
                    c.S2 = c.V0 - c.V1;
                    c.S2 = (uint)((int)c.S2 >> 12);
                    // The x velocity goes to record +0 and the y velocity to +2.
                    a.WriteU16(c.S7, (ushort)c.S2);
                    c.A0 = (uint)((int)c.A0 >> 31);
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 >> 5);
                    c.S0 = c.V0 - c.A0;
                    c.S0 = (uint)((int)c.S0 >> 12);
                    a.WriteU16(c.S3 - 4u, (ushort)c.S0);
                    c.RA = 2149310012u;
                    Random_st0(c, m);
                    // Delay = 3d/2, rounded toward zero by adding the sign bit before the shift,
                    // minus (Random_st0 & 31). For example, d = 100 gives a delay of 119 to 150. A
                    // result that is negative as a 16-bit value is clamped to 0.
                    c.V1 = c.S4 << 1;
                    c.V1 += c.S4;
                    c.A0 = c.V1 >> 31;
                    c.V1 += c.A0;
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = c.V0 & 31u;
                    c.V1 -= c.V0;
                    a.WriteU16(c.S3 + 14u, (ushort)c.V1);
                    c.V1 = c.V1 << 16;
                    if ((int)c.V1 >= 0)
                    {
                        c.S5 += 1u;
                    }
                    else
                    {
                        c.S5 += 1u;
                        a.WriteU16(c.S3 + 14u, (ushort)0);
                    }
                    // Clears both angles at +4 and +6 and moves to the next record. The loop runs
                    // for all 225 nodes.
                    a.WriteU16(c.S3 - 2u, (ushort)0);
                    a.WriteU16(c.S3, (ushort)0);
                    c.S3 += 24u;
                    c.V0 = (uint)((int)c.S5 < 225 ? 1 : 0);
                    c.S1 = a.ReadU32(c.S1);
                    if (c.V0 == 0u) break;
                    c.S7 += 24u;
                }
                c.S7 += 24u;
                // Sets the spawn flag at +156 and advances the step.
                c.V0 = a.ReadU16(c.FP + 44u);
                c.V1 = 1u;
                a.WriteU8(c.FP + 156u, (byte)c.V1);
                c.V0 += 1u;
                L_Dispatch_801BE144:
                a.WriteU16(c.FP + 44u, (ushort)c.V0);
                goto label_after_block;
                L_Dispatch_801BE0C0:
                c.A0 = 128u;
                c.RA = 2149310120u;
                SoTN_main.SetGeomScreen(c, m);
                c.A0 = 128u;
                c.A1 = 128u;
                c.RA = 2149310132u;
                SoTN_main.SetGeomOffset(c, m);
                c.S6 = 528482304u;
                c.S3 = 528482304u;
                c.S3 = c.S3 | 32u;
                c.S2 = 528482304u;
                c.S2 = c.S2 | 40u;
                c.S4 = 528482304u;
                c.S4 = c.S4 | 56u;
                c.A1 = 2149056512u;
                c.A1 += 9872u;
                c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3u);
                c.V0 = a.ReadWordRight(c.V0, c.A1);
                c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7u);
                c.V1 = a.ReadWordRight(c.V1, c.A1 + 4u);
                a.WriteWordLeft(c.S4 + 3u, c.V0);
                a.WriteWordRight(c.S4 + 0u, c.V0);
                a.WriteWordLeft(c.S4 + 7u, c.V1);
                a.WriteWordRight(c.S4 + 4u, c.V1);
                c.A1 = 2149056512u;
                c.A1 += 9880u;
                c.A0 = 528482304u;
                c.A0 = c.A0 | 64u;
                c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3u);
                c.V0 = a.ReadWordRight(c.V0, c.A1);
                c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7u);
                c.V1 = a.ReadWordRight(c.V1, c.A1 + 4u);
                a.WriteWordLeft(c.A0 + 3u, c.V0);
                a.WriteWordRight(c.A0 + 0u, c.V0);
                a.WriteWordLeft(c.A0 + 7u, c.V1);
                a.WriteWordRight(c.A0 + 4u, c.V1);
                c.A1 = 2149056512u;
                c.A1 += 9888u;
                c.A0 = 528482304u;
                c.A0 = c.A0 | 72u;
                c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3u);
                c.V0 = a.ReadWordRight(c.V0, c.A1);
                c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7u);
                c.V1 = a.ReadWordRight(c.V1, c.A1 + 4u);
                a.WriteWordLeft(c.A0 + 3u, c.V0);
                a.WriteWordRight(c.A0 + 0u, c.V0);
                a.WriteWordLeft(c.A0 + 7u, c.V1);
                a.WriteWordRight(c.A0 + 4u, c.V1);
                c.A1 = 2149056512u;
                c.A1 += 9896u;
                c.A0 = 528482304u;
                c.A0 = c.A0 | 80u;
                c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3u);
                c.V0 = a.ReadWordRight(c.V0, c.A1);
                c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7u);
                c.V1 = a.ReadWordRight(c.V1, c.A1 + 4u);
                a.WriteWordLeft(c.A0 + 3u, c.V0);
                a.WriteWordRight(c.A0 + 0u, c.V0);
                a.WriteWordLeft(c.A0 + 7u, c.V1);
                a.WriteWordRight(c.A0 + 4u, c.V1);
                // S0 points at record+16 (the depth word). A node is projected only when its delay
                // at +20 is zero and its depth is below 385. Other nodes keep their last screen
                // positions.
                c.S1 = a.ReadU32(c.FP + 124u);
                c.S5 = 0u;
                c.S0 = 2149318656u;
                c.S0 += 1728u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 4u);
                    if (c.V0 != 0u)
                    {
                        c.S5 += 1u;
                    }
                    else
                    {
                        c.S5 += 1u;
                        c.V0 = a.ReadU32(c.S0);
                        c.V0 = (uint)((int)c.V0 < 385 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.A0 = c.S3;
                        }
                        else
                        {
                            // The record angles at +4 and +6, with a third angle of 0, go to
                            // RotMatrixYXZ, which fills the matrix block at S6.
                            c.A0 = c.S3;
                            c.V0 = a.ReadU16(c.S0 - 12u);
                            a.WriteU16(c.S3, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S0 - 10u);
                            c.A1 = c.S6;
                            a.WriteU16(c.S3 + 4u, (ushort)0);
                            a.WriteU16(c.S3 + 2u, (ushort)c.V0);
                            c.RA = 2149310428u;
                            SoTN_main.RotMatrixYXZ(c, m);
                            // Loads the five matrix words into Gte control registers 0–4. The
                            // translation (dx, dy, depth) goes into registers 5–7.
                            c.T4 = a.ReadU32(c.S6);
                            c.T5 = a.ReadU32(c.S6 + 4u);
                            Gte.WriteControl(0, c.T4, 2149310436u);
                            Gte.WriteControl(1, c.T5, 2149310440u);
                            c.T4 = a.ReadU32(c.S6 + 8u);
                            c.T5 = a.ReadU32(c.S6 + 12u);
                            c.T6 = a.ReadU32(c.S6 + 16u);
                            Gte.WriteControl(2, c.T4, 2149310456u);
                            Gte.WriteControl(3, c.T5, 2149310460u);
                            Gte.WriteControl(4, c.T6, 2149310464u);
                            c.V0 = (uint)(short)a.ReadU16(c.S0 - 6u);
                            a.WriteU32(c.S2, c.V0);
                            c.V0 = (uint)(short)a.ReadU16(c.S0 - 2u);
                            a.WriteU32(c.S2 + 4u, c.V0);
                            c.V0 = a.ReadU32(c.S0);
                            a.WriteU32(c.S2 + 8u, c.V0);
                            c.T4 = a.ReadU32(c.S2);
                            c.T5 = a.ReadU32(c.S2 + 4u);
                            c.T6 = a.ReadU32(c.S2 + 8u);
                            Gte.WriteControl(5, c.T4, 2149310516u);
                            Gte.WriteControl(6, c.T5, 2149310520u);
                            Gte.WriteControl(7, c.T6, 2149310524u);
                            // Feeds three vertices (six words) from the scratch block into data
                            // registers 0–5 and runs Rtpt. The results in registers 12–14 go to
                            // the node's +8, +20 and +32.
                            uint vertexWord0 = a.ReadU32(c.S4);
                            Gte.Write(0, vertexWord0);
                            uint vertexWord1 = a.ReadU32(c.S4 + 4u);
                            Gte.Write(1, vertexWord1);
                            uint vertexWord2 = a.ReadU32(c.S4 + 8u);
                            Gte.Write(2, vertexWord2);
                            uint vertexWord3 = a.ReadU32(c.S4 + 12u);
                            Gte.Write(3, vertexWord3);
                            uint vertexWord4 = a.ReadU32(c.S4 + 16u);
                            Gte.Write(4, vertexWord4);
                            uint vertexWord5 = a.ReadU32(c.S4 + 20u);
                            Gte.Write(5, vertexWord5);
                            Gte.Rtpt(12, false);
                            uint screenXy0 = Gte.Read(12);
                            a.WriteU32(c.S1 + 8u, screenXy0);
                            uint screenXy1 = Gte.Read(13);
                            a.WriteU32(c.S1 + 20u, screenXy1);
                            uint screenXy2 = Gte.Read(14);
                            a.WriteU32(c.S1 + 32u, screenXy2);
                            // Runs the fourth vertex alone through Rtps. Its result, read from
                            // register 14, goes to +44, and +50 is cleared.
                            c.V0 = c.S4 + 24u;
                            uint lastVertexWord0 = a.ReadU32(c.V0);
                            Gte.Write(0, lastVertexWord0);
                            uint lastVertexWord1 = a.ReadU32(c.V0 + 4u);
                            Gte.Write(1, lastVertexWord1);
                            Gte.Rtps(12, false);
                            c.V0 = c.S1 + 44u;
                            uint lastScreenXy = Gte.Read(14);
                            a.WriteU32(c.V0, lastScreenXy);
                            a.WriteU16(c.S1 + 50u, (ushort)0);
                        }
                    }
                    c.S1 = a.ReadU32(c.S1);
                    c.V0 = (uint)((int)c.S5 < 225 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.S0 += 24u;
                }
                c.S0 += 24u;
                // Second pass over all 225 records. A nonzero delay is just decremented. Otherwise
                // each angle gains its velocity and the depth gains 3.
                c.S7 = 2149318656u;
                c.S7 += 1712u;
                c.S1 = a.ReadU32(c.FP + 124u);
                c.S6 = 0u;
                c.S5 = 0u;
                c.A2 = 8u;
                c.A1 = c.S7 + 16u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)(short)a.ReadU16(c.A1 + 4u);
                    if (c.V0 == 0u)
                    {
                        c.V1 = c.V0;
                    }
                    else
                    {
                        c.V1 = c.V0;
                        c.V0 = c.V1 - 1u;
                        a.WriteU16(c.A1 + 4u, (ushort)c.V0);
                        goto L_Dispatch_801BE644;
                    }
                    c.V0 = a.ReadU16(c.A1 - 12u);
                    c.V1 = a.ReadU16(c.S7);
                    c.A0 = a.ReadU16(c.A1 - 14u);
                    c.V0 = c.V0 + c.V1;
                    c.V1 = a.ReadU16(c.A1 - 10u);
                    a.WriteU16(c.A1 - 12u, (ushort)c.V0);
                    c.V0 = a.ReadU32(c.A1);
                    c.V1 = c.V1 + c.A0;
                    c.V0 = c.V0 + 3u;
                    a.WriteU32(c.A1, c.V0);
                    // Each record whose depth is now 385 or more is counted in S6 and gets 8 at
                    // its node's +50. Starting from 128, that takes 86 moving frames (128 + 3×86 =
                    // 386). Finished records keep being counted on every later call.
                    c.V0 = (uint)((int)c.V0 < 385 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        a.WriteU16(c.A1 - 10u, (ushort)c.V1);
                    }
                    else
                    {
                        a.WriteU16(c.A1 - 10u, (ushort)c.V1);
                        c.S6 += 1u;
                        a.WriteU16(c.S1 + 50u, (ushort)c.A2);
                    }
                    L_Dispatch_801BE644:
                    c.S1 = a.ReadU32(c.S1);
                    c.S5 += 1u;
                    c.A1 += 24u;
                    c.V0 = (uint)((int)c.S5 < 225 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.S7 += 24u;
                }
                c.S7 += 24u;
                // When the flag at +156 is set and at least 15 records are finished, clears the
                // flag and spawns object 36 from this one (A1 = +188), so this happens once.
                c.V0 = a.ReadU8(c.FP + 156u);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)((int)c.S6 < 15 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.S6 < 15 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 225u;
                        goto L_Dispatch_801BE690;
                    }
                    c.V0 = 225u;
                    a.WriteU8(c.FP + 156u, 0);
                    c.A0 = 36u;
                    c.A1 = c.FP + 188u;
                    c.RA = 2149310808u;
                    CreateEntityFromCurrentEntity_st0(c, m);
                }
                c.V0 = 225u;
                // Once all 225 records are finished, the method destroys this object. Otherwise it
                // just returns.
                L_Dispatch_801BE690:
                if (c.S6 != c.V0) goto label_after_block;
                goto L_Dispatch_801BE71C;
                L_Dispatch_801BE13C:
                c.A0 = 36u;
                c.A1 = c.FP + 188u;
                c.RA = 2149310840u;
                CreateEntityFromCurrentEntity_st0(c, m);
                L_Dispatch_801BE71C:
                c.A0 = c.FP;
                c.RA = 2149310848u;
                DestroyEntity_st0(c, m);
            }
            label_after_block:
            c.RA = a.ReadU32(c.SP + 172u);
            c.FP = a.ReadU32(c.SP + 168u);
            c.S7 = a.ReadU32(c.SP + 164u);
            c.S6 = a.ReadU32(c.SP + 160u);
            c.S5 = a.ReadU32(c.SP + 156u);
            c.S4 = a.ReadU32(c.SP + 152u);
            c.S3 = a.ReadU32(c.SP + 148u);
            c.S2 = a.ReadU32(c.SP + 144u);
            c.S1 = a.ReadU32(c.SP + 140u);
            c.S0 = a.ReadU32(c.SP + 136u);
            c.SP += 176u;
        }
    }
}
