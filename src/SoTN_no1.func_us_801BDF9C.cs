using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no1
{
    // ============================================================
    // func_us_801BDF9C
    // ============================================================
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801BDF9C(CpuContext ctx, IMemory memory)
    {
        // Reserves a 32-byte stack frame and saves S1, RA and S0 at offsets 20, 24 and 16. The
        // block at goto_done restores them, so every path that finishes normally must reach that
        // label.
        PSMemory mem = (PSMemory)memory;
        ctx.SP = ctx.SP - 32u;
        mem.WriteU32(ctx.SP + 20u, ctx.S1);
        // From here on S1 holds the object pointer passed in A0. All per-object state used below
        // is read and written at fixed offsets from it.
        ctx.S1 = ctx.A0;
        mem.WriteU32(ctx.SP + 24u, ctx.RA);
        mem.WriteU32(ctx.SP + 16u, ctx.S0);
        // The halfword at +44 is the step number that selects the work for this call. Steps 6 and
        // above take the first branch and fall straight to goto_done, so nothing happens and the
        // step is never advanced.
        ctx.V1 = mem.ReadU16(ctx.S1 + 44u);
        ctx.V0 = (uint)(ctx.V1 < 6u ? 1 : 0);
        if (ctx.V0 == 0u) // beqz
        {
            ctx.V0 = ctx.V1 << 2;
        }
        else // else
        {
            ctx.V0 = ctx.V1 << 2;
            // Reads a 32-bit code address from a table of words at 0x801A47F0 indexed by step, so
            // step 2 reads the word at 0x801A47F8. The address is compared with six known targets,
            // steps 0 to 5 in ascending order.
            ctx.At = 2149253120u;
            ctx.At = ctx.At + ctx.V0;
            ctx.V0 = mem.ReadU32(ctx.At + 18416u);
            uint g1 = ctx.V0;
            // The range split only narrows the search. Any table word that matches none of the six
            // targets is handed to Dispatcher.Call instead.
            if (g1 <= 2149310480u)
            {
                if (g1 == 2149310428u) goto goto0;
                if (g1 == 2149310452u) goto goto1;
                if (g1 == 2149310480u) goto goto2;
            }
            else
            {
                if (g1 == 2149310656u) goto goto3;
                if (g1 == 2149310912u) goto goto4;
                if (g1 == 2149311012u) goto goto5;
            }
            // Possible jump target;
            Dispatcher.Call(ctx, memory, ctx.V0);
            return;
        // Step 0 calls InitializeEntity_no1 with A0 pointing at 0x801C0968. This path does not
        // advance the step itself.
        goto0:
            ctx.A0 = 2149056512u; // lui $a0, 0x801c
            ctx.A0 = ctx.A0 + 2408u; // addiu $a0, $a0, 2408
            ctx.RA = 2149310444u; // jal 0x801b5eb0
            InitializeEntity_no1(ctx, memory);
            goto goto_done;
        // Step 1 waits until the byte flag at +132 is set. It then clears the flag and advances to
        // step 2. Until then it leaves the step unchanged.
        goto1:
            ctx.V0 = mem.ReadU8(ctx.S1 + 132u);
            if (ctx.V0 == 0u) goto goto_done; // beqz
            ctx.V0 = mem.ReadU16(ctx.S1 + 44u);
            mem.WriteU8(ctx.S1 + 132u, (byte)0);
            // goto10 adds one to V0 and stores the result as the step, so every path that jumps
            // there loads the current step into V0 first.
            goto goto10;
        // Step 2 calls the function whose address is stored at 0x8006C7E0, passing A0 = 17 and A1
        // = 48. It treats the low 16 bits of the result, sign-extended, as an index, and -1 means
        // failure.
        goto2:
            ctx.A0 = 17u; // addiu $a0, $zero, 17
            ctx.V0 = 2147745792u; // lui $v0, 0x8007
            ctx.V0 = mem.ReadU32(ctx.V0 - 14368u);
            ctx.A1 = 48u; // addiu $a1, $zero, 48
            ctx.RA = 2149310504u; // jal 0x80075400
            Dispatcher.Call(ctx, memory, ctx.V0);
            ctx.V0 = ctx.V0 << 16;
            ctx.A1 = (uint)((int)ctx.V0 >> 16);
            ctx.V0 = 4294967295u; // addiu $v0, $zero, -1
            // On -1 the object is passed to DestroyEntity_no1 instead of being set up.
            if (ctx.A1 == ctx.V0) // bne
            {
                ctx.V0 = ctx.A1 << 1;
            }
            else // else
            {
                // These shifts and adds compute index * 52: ((2i + i) * 4 + i) * 4. Adding the
                // base 0x80086FEC gives the first node of a record list, so index 2 gives
                // 0x80087054.
                ctx.V0 = ctx.A1 << 1;
                ctx.V0 = ctx.V0 + ctx.A1;
                ctx.V0 = ctx.V0 << 2;
                ctx.V0 = ctx.V0 + ctx.A1;
                ctx.V0 = ctx.V0 << 2;
                ctx.V1 = 2148007936u; // lui $v1, 0x8008
                ctx.V1 = ctx.V1 + 28652u;
                ctx.A0 = ctx.V0 + ctx.V1;
                ctx.V0 = mem.ReadU32(ctx.S1 + 52u);
                ctx.V1 = 8388608u; // lui $v1, 0x80
                // Stores the index at +100 and the head node at +124, and sets bit 0x800000 in the
                // word at +52.
                mem.WriteU32(ctx.S1 + 100u, ctx.A1);
                mem.WriteU32(ctx.S1 + 124u, ctx.A0);
                ctx.V0 = ctx.V0 | ctx.V1;
                if (ctx.A0 == 0u) // bnez
                {
                    mem.WriteU32(ctx.S1 + 52u, ctx.V0);
                }
                else // else
                {
                    mem.WriteU32(ctx.S1 + 52u, ctx.V0);
                    ctx.V0 = 8u; // addiu $v0, $zero, 8
                    ctx.A1 = 208u; // addiu $a1, $zero, 208
                    ctx.V1 = 51u; // addiu $v1, $zero, 51
                    // Walks the list through the link word at offset 0 of each node until the link
                    // is zero. Each node gets bytes 4 to 6 set to 8, halfword +38 set to 208 and
                    // halfword +50 set to 51.
                    do
                    {
                        Interrupts.Poll(ctx, memory);
                        ctx.S0 = ctx.A0;
                        mem.WriteU8(ctx.A0 + 6u, (byte)ctx.V0);
                        mem.WriteU8(ctx.A0 + 5u, (byte)ctx.V0);
                        mem.WriteU8(ctx.A0 + 4u, (byte)ctx.V0);
                        mem.WriteU16(ctx.A0 + 38u, (ushort)ctx.A1);
                        mem.WriteU16(ctx.A0 + 50u, (ushort)ctx.V1);
                        ctx.A0 = mem.ReadU32(ctx.A0);
                    } while (ctx.A0 != 0u);
                }
                // S0 is the last node visited. It is kept at +128 because steps 3, 4 and 5 treat
                // that tail node separately.
                mem.WriteU32(ctx.S1 + 128u, ctx.S0);
                goto goto8;
            }
            ctx.A0 = ctx.S1;
            ctx.RA = 2149310648u; // jal 0x801b5fb4
            DestroyEntity_no1(ctx, memory);
            goto goto_done;
        // Step 3 lays the nodes out on a diagonal from a signed value taken from the word 60 bytes
        // before the object. It first divides that word by 65536, rounding toward zero.
        goto3:
            ctx.V1 = mem.ReadU32(ctx.S1 - 60u);
            if ((int)ctx.V1 >= 0) // bgez
            {
                ctx.V0 = (uint)((int)ctx.V1 >> 16);
            }
            else // else
            {
                // Adding 65535 before the arithmetic shift makes negative values round toward
                // zero. For example, -98304 becomes -32769, which shifts to -1, whereas -98304
                // shifted directly gives -2.
                ctx.V0 = (uint)((int)ctx.V1 >> 16);
                ctx.V0 = 65535u; // addiu $v0, $zero, 65535
                ctx.V1 = ctx.V1 + ctx.V0;
                ctx.V0 = (uint)((int)ctx.V1 >> 16);
            }
            if ((int)ctx.V0 >= 0) // bgez
            {
                ctx.T0 = ctx.V0;
            }
            else // else
            {
                // T0 becomes the absolute value of that quotient.
                ctx.T0 = ctx.V0;
                ctx.T0 = 0u - ctx.V0;
            }
            ctx.A1 = 0u; // addiu $a1, $zero, 0
            ctx.A3 = 4294967188u; // addiu $a3, $zero, -108
            // A2 = 2 * T0 + 64, using T0 sign-extended from 16 bits, so T0 = 3 gives 70. A3 starts
            // at -108, which is stored as the byte 148.
            ctx.V0 = ctx.T0 << 16;
            ctx.V0 = (uint)((int)ctx.V0 >> 15);
            ctx.A2 = ctx.V0 + 64u;
            ctx.A0 = mem.ReadU32(ctx.S1 + 124u);
            // T1 = halfword +6 minus 40, and T2 = halfword +2 minus T0. These are the origins of
            // the diagonal.
            ctx.V0 = mem.ReadU16(ctx.S1 + 6u);
            ctx.T3 = mem.ReadU16(ctx.S1 + 2u);
            ctx.T1 = ctx.V0 - 40u;
            ctx.T2 = ctx.T3 - ctx.T0;
            // Handles exactly 32 nodes, i = 0 to 31. Halfword +8 = T2 + i - 32 and halfword +10 =
            // T1 + i - 32. Byte 12 = A2 - 2i and byte 13 = (148 - 2i) mod 256, so i = 31 gives
            // byte 13 = 86.
            while (true)
            {
                Interrupts.Poll(ctx, memory);
                mem.WriteU8(ctx.A0 + 13u, (byte)ctx.A3);
                ctx.A3 = ctx.A3 - 2u;
                mem.WriteU8(ctx.A0 + 12u, (byte)ctx.A2);
                ctx.V0 = ctx.A1 - 32u;
                ctx.A1 = ctx.A1 + 1u;
                ctx.V1 = ctx.T2 + ctx.V0;
                ctx.V0 = ctx.T1 + ctx.V0;
                mem.WriteU16(ctx.A0 + 10u, (ushort)ctx.V0);
                ctx.V0 = (uint)((int)ctx.A1 < 32 ? 1 : 0);
                mem.WriteU16(ctx.A0 + 8u, (ushort)ctx.V1);
                ctx.A0 = mem.ReadU32(ctx.A0);
                // The loop stops only on the count, not on a zero link, so the list must already
                // hold at least 32 nodes.
                if (ctx.V0 == 0u) // bnez — inverted
                {
                    break;
                }
                ctx.A2 = ctx.A2 - 2u;
            }
            ctx.A2 = ctx.A2 - 2u;
            // Any nodes after the 32nd all share one position: halfword +8 = halfword +2 minus T0,
            // and halfword +10 = T1. Byte 12 is set to 2 * T0 and byte 13 to 84.
            if (ctx.A0 == 0u) // bnez
            {
                ctx.V0 = ctx.T0 << 16;
            }
            else // else
            {
                ctx.V0 = ctx.T0 << 16;
                ctx.V1 = ctx.T3 - ctx.T0;
                ctx.V0 = (uint)((int)ctx.V0 >> 15);
                ctx.A1 = 84u; // addiu $a1, $zero, 84
                do
                {
                    Interrupts.Poll(ctx, memory);
                    mem.WriteU16(ctx.A0 + 8u, (ushort)ctx.V1);
                    mem.WriteU16(ctx.A0 + 10u, (ushort)ctx.T1);
                    mem.WriteU8(ctx.A0 + 12u, (byte)ctx.V0);
                    mem.WriteU8(ctx.A0 + 13u, (byte)ctx.A1);
                    ctx.A0 = mem.ReadU32(ctx.A0);
                } while (ctx.A0 != 0u);
            }
            // If the flag at +132 is clear, step 3 only repositions the nodes. Otherwise it also
            // fades in the tail node saved at +128.
            ctx.V0 = mem.ReadU8(ctx.S1 + 132u);
            ctx.S0 = mem.ReadU32(ctx.S1 + 128u);
            if (ctx.V0 == 0u) // beqz
            {
                ctx.V1 = 255u; // addiu $v1, $zero, 255
                goto goto_done;
            }
            ctx.V1 = 255u; // addiu $v1, $zero, 255
            ctx.V0 = mem.ReadU8(ctx.S0 + 4u);
            // The tail node is given position 0,0 with bytes 12 and 13 set to 255.
            mem.WriteU16(ctx.S0 + 8u, (ushort)0);
            mem.WriteU16(ctx.S0 + 10u, (ushort)0);
            mem.WriteU8(ctx.S0 + 12u, (byte)ctx.V1);
            // While byte 4 of the tail is below 248, the call adds 8 to it and copies the result
            // to bytes 4 to 6, then returns without advancing. Starting from the 8 set in step 2,
            // the value reaches 248 after 30 such calls.
            ctx.V0 = (uint)(ctx.V0 < 248u ? 1 : 0);
            if (ctx.V0 == 0u) // bnez
            {
                mem.WriteU8(ctx.S0 + 13u, (byte)ctx.V1);
            }
            else // else
            {
                mem.WriteU8(ctx.S0 + 13u, (byte)ctx.V1);
                ctx.V0 = mem.ReadU8(ctx.S0 + 4u);
                ctx.V0 = ctx.V0 + 8u;
                goto gotoJoin_6; // goto join
            gotoJoin_6:
                mem.WriteU8(ctx.S0 + 4u, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 6u, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 5u, (byte)ctx.V0);
                goto goto_done; // j
            }
            // Once byte 4 is 248 or more, the byte at +320 is set to 1 and the step moves to 4.
            ctx.V0 = mem.ReadU16(ctx.S1 + 44u);
            ctx.V1 = 1u; // addiu $v1, $zero, 1
            mem.WriteU8(ctx.S1 + 320u, (byte)ctx.V1);
            goto goto10;
        // Step 4 sets the head node's byte 7 to 1, its bytes 4 to 6 to 255 and its halfword +38 to
        // 64.
        goto4:
            ctx.A0 = mem.ReadU32(ctx.S1 + 124u);
            ctx.V0 = 1u; // addiu $v0, $zero, 1
            mem.WriteU8(ctx.A0 + 7u, (byte)ctx.V0);
            ctx.V0 = 255u; // addiu $v0, $zero, 255
            mem.WriteU8(ctx.A0 + 5u, (byte)ctx.V0);
            mem.WriteU8(ctx.A0 + 6u, (byte)ctx.V0);
            mem.WriteU8(ctx.A0 + 4u, (byte)ctx.V0);
            ctx.V0 = 64u; // addiu $v0, $zero, 64
            mem.WriteU16(ctx.A0 + 38u, (ushort)ctx.V0);
            // Starting with the second node, halfword +50 becomes 8. The head keeps its own +50
            // value.
            ctx.A0 = mem.ReadU32(ctx.A0);
            if (ctx.A0 == 0u) // bnez
            {
                ctx.V0 = 8u;
            }
            else // else
            {
                ctx.V0 = 8u; // addiu $v0, $zero, 8
                do
                {
                    Interrupts.Poll(ctx, memory);
                    mem.WriteU16(ctx.A0 + 50u, (ushort)ctx.V0);
                    ctx.A0 = mem.ReadU32(ctx.A0);
                } while (ctx.A0 != 0u);
            }
            // The tail node saved at +128 gets 49 at +50, set after the walk so it overrides the
            // 8.
            ctx.A0 = mem.ReadU32(ctx.S1 + 128u);
            ctx.V0 = 49u; // addiu $v0, $zero, 49
            mem.WriteU16(ctx.A0 + 50u, (ushort)ctx.V0);
            ctx.V0 = mem.ReadU16(ctx.S1 + 44u);
            ctx.V1 = 1u; // addiu $v1, $zero, 1
            mem.WriteU8(ctx.S1 + 320u, (byte)ctx.V1);
            goto goto10;
        // Step 5 fades out the tail node. While byte 4 is 9 or more, it adds 248, which subtracts
        // 8 modulo 256, and copies the result to bytes 4 to 6. For example, 255 becomes 247.
        goto5:
            ctx.S0 = mem.ReadU32(ctx.S1 + 128u);
            ctx.V0 = mem.ReadU8(ctx.S0 + 4u);
            ctx.V0 = (uint)(ctx.V0 < 9u ? 1 : 0);
            if (ctx.V0 != 0u) // beqz
            {
                ctx.V1 = 3303800832u; // lui $v1, 0xc51f
                goto goto7;
            }
            ctx.V1 = 3303800832u; // lui $v1, 0xc51f
            ctx.V0 = mem.ReadU8(ctx.S0 + 4u);
            ctx.V0 = ctx.V0 + 248u;
            goto gotoJoin_4; // goto join
        gotoJoin_4:
            mem.WriteU8(ctx.S0 + 4u, (byte)ctx.V0);
            mem.WriteU8(ctx.S0 + 6u, (byte)ctx.V0);
            mem.WriteU8(ctx.S0 + 5u, (byte)ctx.V0);
            goto goto_done; // j
        // Once byte 4 drops below 9, the byte at +320 is set to 1 and the tail of the list after
        // the head is released.
        goto7:
            ctx.V1 = ctx.V1 | 20165u;
            ctx.A0 = mem.ReadU32(ctx.S1 + 124u);
            ctx.V0 = 1u; // addiu $v0, $zero, 1
            mem.WriteU8(ctx.S1 + 320u, (byte)ctx.V0);
            ctx.A0 = mem.ReadU32(ctx.A0);
            ctx.V0 = 2148007936u; // lui $v0, 0x8008
            ctx.V0 = ctx.V0 + 28652u;
            // Takes the second node's offset from the list base, multiplies it as a signed value
            // by 0xC51F4EC5, and arithmetically shifts the low 32 bits right by 2. The result is
            // passed in A0 to the function whose address is stored at 0x8006C7B4.
            ctx.V0 = ctx.A0 - ctx.V0;
            long mult_res = (long)(int)ctx.V0 * (long)(int)ctx.V1;
            ctx.LO = (uint)(mult_res);
            ctx.HI = (uint)(mult_res >> 32);
            ctx.V0 = 2147745792u; // lui $v0, 0x8007
            ctx.V0 = mem.ReadU32(ctx.V0 - 14412u);
            ctx.A0 = ctx.LO;
            ctx.A0 = (uint)((int)ctx.A0 >> 2);
            ctx.RA = 2149311124u; // jal 0x80075430
            Dispatcher.Call(ctx, memory, ctx.V0);
            // Zeroing the head's link word cuts the list down to the head node alone.
            ctx.A0 = mem.ReadU32(ctx.S1 + 124u);
            mem.WriteU32(ctx.A0, 0u);
        // goto8 reloads the step for paths that reach here without it in V0.
        goto8:
            ctx.V0 = mem.ReadU16(ctx.S1 + 44u);
        goto10:
            ctx.V0 = ctx.V0 + 1u;
            mem.WriteU16(ctx.S1 + 44u, (ushort)ctx.V0);
        }
    // Restores the saved registers and releases the 32-byte frame.
    goto_done: // function end
        ctx.RA = mem.ReadU32(ctx.SP + 24u);
        ctx.S1 = mem.ReadU32(ctx.SP + 20u);
        ctx.S0 = mem.ReadU32(ctx.SP + 16u);
        ctx.SP = ctx.SP + 32u;
    }

    // ============================================================
    // func_us_801BE2C8
    // ============================================================
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801BE2C8(CpuContext ctx, IMemory memory)
    {
        // Reserves a 192-byte frame and saves S0 to S7, FP and RA. Stack space 40 to 147 is used
        // as scratch for vectors, matrices and call arguments.
        PSMemory mem = (PSMemory)memory;
        ctx.SP = ctx.SP - 192u;
        mem.WriteU32(ctx.SP + 168u, ctx.S4);
        // S4 holds the object pointer passed in A0 for the whole call.
        ctx.S4 = ctx.A0;
        mem.WriteU32(ctx.SP + 188u, ctx.RA);
        mem.WriteU32(ctx.SP + 184u, ctx.FP);
        mem.WriteU32(ctx.SP + 180u, ctx.S7);
        mem.WriteU32(ctx.SP + 176u, ctx.S6);
        mem.WriteU32(ctx.SP + 172u, ctx.S5);
        mem.WriteU32(ctx.SP + 164u, ctx.S3);
        mem.WriteU32(ctx.SP + 160u, ctx.S2);
        mem.WriteU32(ctx.SP + 156u, ctx.S1);
        mem.WriteU32(ctx.SP + 152u, ctx.S0);
        // Copies 8 bytes from 0x801A4808 to SP+128 using paired left and right word accesses, so
        // neither address has to be word-aligned. This block is the vector passed to RotMatrix in
        // step 3.
        ctx.A1 = 2149253120u;
        ctx.A1 = ctx.A1 + 18440u;
        ctx.V0 = mem.ReadWordLeft(ctx.V0, ctx.A1 + 3u);
        ctx.V0 = mem.ReadWordRight(ctx.V0, ctx.A1 + 0u);
        ctx.V1 = mem.ReadWordLeft(ctx.V1, ctx.A1 + 7u);
        ctx.V1 = mem.ReadWordRight(ctx.V1, ctx.A1 + 4u);
        mem.WriteWordLeft(ctx.SP + 131u, ctx.V0);
        mem.WriteWordRight(ctx.SP + 128u, ctx.V0);
        mem.WriteWordLeft(ctx.SP + 135u, ctx.V1);
        mem.WriteWordRight(ctx.SP + 132u, ctx.V1);
        // Dispatches on the step at +44. Step 1 waits for the flag, step 0 initialises, step 2
        // builds the list and step 3 draws. Any other value returns.
        ctx.V1 = mem.ReadU16(ctx.S4 + 44u);
        ctx.V0 = 1u; // addiu $v0, $zero, 1
        if (ctx.V1 == ctx.V0) // bne
        {
            ctx.V0 = (uint)((int)ctx.V1 < 2 ? 1 : 0);
        }
        else // else
        {
            // The step is read as an unsigned halfword, so a value below 2 that is not 1 can only
            // be 0. Any other value under 2 would fall to goto_done.
            ctx.V0 = (uint)((int)ctx.V1 < 2 ? 1 : 0);
            if (ctx.V0 != 0u) // bnez
            {
                if (ctx.V1 != 0u) // bnez
                {
                    goto goto_done;
                }
            }
            else // else
            {
                ctx.V0 = 2u; // addiu $v0, $zero, 2
                if (ctx.V1 == ctx.V0) // beq
                {
                    ctx.V0 = 3u; // addiu $v0, $zero, 3
                    goto goto0;
                }
                ctx.V0 = 3u; // addiu $v0, $zero, 3
                if (ctx.V1 == ctx.V0) // beq
                {
                    ctx.S7 = 0u;
                    goto goto2;
                }
                ctx.S7 = 0u;
                goto goto_done;
            }
            // Step 0 calls InitializeEntity_no1 with the same argument address, 0x801C0968, and
            // does not advance the step here.
            ctx.A0 = 2149056512u; // lui $a0, 0x801c
            ctx.A0 = ctx.A0 + 2408u; // addiu $a0, $a0, 2408
            ctx.RA = 2149311348u; // jal 0x801b5eb0
            InitializeEntity_no1(ctx, memory);
            goto goto_done;
        }
        // Step 1 advances only when the flag at +132 is non-zero. Unlike the previous method, it
        // does not clear the flag; step 2 clears it instead.
        ctx.V0 = mem.ReadU8(ctx.S4 + 132u);
        if (ctx.V0 != 0u) // bnez
        {
            goto goto1;
        }
        goto goto_done;
    // Step 2 clears the flag and requests a list by calling the function stored at 0x8006C7E0 with
    // A0 = 4 and A1 = 384. A result of -1 sends the object to DestroyEntity_no1.
    goto0:
        ctx.A0 = 4u; // addiu $a0, $zero, 4
        mem.WriteU8(ctx.S4 + 132u, (byte)0);
        ctx.V0 = 2147745792u; // lui $v0, 0x8007
        ctx.V0 = mem.ReadU32(ctx.V0 - 14368u);
        ctx.A1 = 384u; // addiu $a1, $zero, 384
        ctx.RA = 2149311408u; // jal 0x80075400
        Dispatcher.Call(ctx, memory, ctx.V0);
        ctx.V0 = ctx.V0 << 16;
        ctx.A0 = (uint)((int)ctx.V0 >> 16);
        ctx.V0 = 4294967295u; // addiu $v0, $zero, -1
        if (ctx.A0 == ctx.V0) // bne
        {
            ctx.V0 = ctx.A0 << 1;
            goto goto4;
        }
        // As above, head = 0x80086FEC + index * 52. The index is stored at +100, the head at +124,
        // and bit 0x800000 is set at +52.
        ctx.V0 = ctx.A0 << 1;
        ctx.V0 = ctx.V0 + ctx.A0;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.A0;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 2148007936u; // lui $v1, 0x8008
        ctx.V1 = ctx.V1 + 28652u;
        ctx.S1 = ctx.V0 + ctx.V1;
        ctx.V0 = mem.ReadU32(ctx.S4 + 52u);
        ctx.V1 = 8388608u; // lui $v1, 0x80
        mem.WriteU32(ctx.S4 + 100u, ctx.A0);
        mem.WriteU32(ctx.S4 + 124u, ctx.S1);
        ctx.V0 = ctx.V0 | ctx.V1;
        if (ctx.S1 == 0u) // beqz
        {
            mem.WriteU32(ctx.S4 + 52u, ctx.V0);
        }
        else // else
        {
            mem.WriteU32(ctx.S4 + 52u, ctx.V0);
            ctx.T4 = 26u; // addiu $t4, $zero, 26
            ctx.T3 = 351u; // addiu $t3, $zero, 351
            ctx.T2 = 32u; // addiu $t2, $zero, 32
            ctx.T1 = 40u; // addiu $t1, $zero, 40
            ctx.T0 = 160u; // addiu $t0, $zero, 160
            ctx.A3 = 168u; // addiu $a3, $zero, 168
            ctx.A2 = 16u; // addiu $a2, $zero, 16
            ctx.V0 = 208u; // addiu $v0, $zero, 208
            // Gives each node the same fixed layout: colour bytes 4 to 6 set to 16, texture-like
            // byte pairs at 12/13, 24/25, 36/37 and 48/49, and halfwords 14 = 351, 26 = 26, 38 =
            // 208 and 50 = 55.
            while (true)
            {
                Interrupts.Poll(ctx, memory);
                mem.WriteU16(ctx.S1 + 38u, (ushort)ctx.V0);
                ctx.V0 = 55u; // addiu $v0, $zero, 55
                mem.WriteU8(ctx.S1 + 6u, (byte)ctx.A2);
                mem.WriteU8(ctx.S1 + 5u, (byte)ctx.A2);
                mem.WriteU8(ctx.S1 + 4u, (byte)ctx.A2);
                // The whole word at +4 (bytes 4 to 7) is copied to +16, +28 and +40, so all four
                // colour slots match the first.
                ctx.V1 = mem.ReadU32(ctx.S1 + 4u);
                ctx.A0 = mem.ReadU32(ctx.S1 + 4u);
                ctx.A1 = mem.ReadU32(ctx.S1 + 4u);
                ctx.S0 = ctx.S1;
                mem.WriteU16(ctx.S1 + 26u, (ushort)ctx.T4);
                mem.WriteU16(ctx.S1 + 14u, (ushort)ctx.T3);
                mem.WriteU8(ctx.S1 + 36u, (byte)ctx.T2);
                mem.WriteU8(ctx.S1 + 12u, (byte)ctx.T2);
                mem.WriteU8(ctx.S1 + 48u, (byte)ctx.T1);
                mem.WriteU8(ctx.S1 + 24u, (byte)ctx.T1);
                mem.WriteU8(ctx.S1 + 25u, (byte)ctx.T0);
                mem.WriteU8(ctx.S1 + 13u, (byte)ctx.T0);
                mem.WriteU8(ctx.S1 + 49u, (byte)ctx.A3);
                mem.WriteU8(ctx.S1 + 37u, (byte)ctx.A3);
                mem.WriteU16(ctx.S1 + 50u, (ushort)ctx.V0);
                mem.WriteU32(ctx.S1 + 16u, ctx.V1);
                mem.WriteU32(ctx.S1 + 28u, ctx.A0);
                mem.WriteU32(ctx.S1 + 40u, ctx.A1);
                ctx.S1 = mem.ReadU32(ctx.S1);
                if (ctx.S1 == 0u) // bnez — inverted
                {
                    break;
                }
                // V0 is reset to 208 because it was reused to hold 55 within the iteration.
                ctx.V0 = 208u; // addiu $v0, $zero, 208
            }
            ctx.V0 = 208u; // addiu $v0, $zero, 208
        }
        // The last node is then overridden with colour 255 in all four slots and all eight vertex
        // halfwords (+8, +10, +20, +22, +32, +34, +44 and +46) set to 0. It is saved at +128.
        ctx.V0 = 255u; // addiu $v0, $zero, 255
        mem.WriteU32(ctx.S4 + 128u, ctx.S0);
        mem.WriteU8(ctx.S0 + 6u, (byte)ctx.V0);
        mem.WriteU8(ctx.S0 + 5u, (byte)ctx.V0);
        mem.WriteU8(ctx.S0 + 4u, (byte)ctx.V0);
        ctx.V1 = mem.ReadU32(ctx.S0 + 4u);
        ctx.A0 = mem.ReadU32(ctx.S0 + 4u);
        ctx.A1 = mem.ReadU32(ctx.S0 + 4u);
        ctx.V0 = 55u; // addiu $v0, $zero, 55
        mem.WriteU16(ctx.S0 + 32u, (ushort)0);
        mem.WriteU16(ctx.S0 + 8u, (ushort)0);
        mem.WriteU16(ctx.S0 + 44u, (ushort)0);
        mem.WriteU16(ctx.S0 + 20u, (ushort)0);
        mem.WriteU16(ctx.S0 + 22u, (ushort)0);
        mem.WriteU16(ctx.S0 + 10u, (ushort)0);
        mem.WriteU16(ctx.S0 + 46u, (ushort)0);
        mem.WriteU16(ctx.S0 + 34u, (ushort)0);
        mem.WriteU16(ctx.S0 + 50u, (ushort)ctx.V0);
        mem.WriteU32(ctx.S0 + 16u, ctx.V1);
        mem.WriteU32(ctx.S0 + 28u, ctx.A0);
        mem.WriteU32(ctx.S0 + 40u, ctx.A1);
        // Copies eight halfwords from the table at 0x801C15B8 into +136 to +150. These are the
        // per-group Z angles that step 3 reads and advances.
        ctx.S3 = ctx.S4 + 136u;
        ctx.S2 = 0u;
        ctx.V1 = 2149056512u; // lui $v1, 0x801c
        ctx.V1 = ctx.V1 + 5560u;
        while (true)
        {
            Interrupts.Poll(ctx, memory);
            ctx.V0 = mem.ReadU16(ctx.V1 + 0u);
            ctx.V1 = ctx.V1 + 2u;
            ctx.S2 = ctx.S2 + 1u;
            mem.WriteU16(ctx.S3 + 0u, (ushort)ctx.V0);
            ctx.V0 = (uint)((int)ctx.S2 < 8 ? 1 : 0);
            if (ctx.V0 == 0u) // bnez — inverted
            {
                break;
            }
            ctx.S3 = ctx.S3 + 2u;
        }
        ctx.S3 = ctx.S3 + 2u;
        // Resets the shrink counter at +160. Step 3 subtracts one sixteenth of it from every
        // radius.
        mem.WriteU16(ctx.S4 + 160u, (ushort)0);
        ctx.V0 = 2147745792u; // lui $v0, 0x8007
        // Calls the function stored at 0x8006C7DC with A0 = 1966, then falls into goto1 to move to
        // step 3.
        ctx.V0 = mem.ReadU32(ctx.V0 - 14372u);
        ctx.A0 = 1966u; // addiu $a0, $zero, 1966
        ctx.RA = 2149311776u; // jal 0x80075454
        Dispatcher.Call(ctx, memory, ctx.V0);
    goto1:
        ctx.V0 = mem.ReadU16(ctx.S4 + 44u);
        ctx.V0 = ctx.V0 + 1u;
        mem.WriteU16(ctx.S4 + 44u, (ushort)ctx.V0);
        goto goto_done;
    // Step 3 runs on every call until the shrink counter passes 512. It projects eight groups of
    // diamond-shaped quads into the node list.
    goto2:
        ctx.S3 = ctx.S4 + 136u;
        ctx.S1 = mem.ReadU32(ctx.S4 + 124u);
        ctx.A0 = 256u; // addiu $a0, $zero, 256
        ctx.RA = 2149311812u; // jal 0x801c41c0
        SoTN_main.SetGeomScreen(ctx, memory);
        // 0x55555556 is spilled to SP+144 because T5 is reused as the constant 32 later in each
        // group.
        ctx.S2 = 0u;
        ctx.T5 = 1431633920u; // lui $t5, 0x5555
        ctx.T5 = ctx.T5 | 21846u;
        mem.WriteU32(ctx.SP + 144u, ctx.T5);
        // The projection offset is taken from halfwords +2 and +6, sign-extended.
        ctx.A0 = (uint)(short)mem.ReadU16(ctx.S4 + 2u);
        ctx.A1 = (uint)(short)mem.ReadU16(ctx.S4 + 6u);
        ctx.S6 = ctx.SP + 96u;
        ctx.RA = 2149311844u; // jal 0x801c4180
        SoTN_main.SetGeomOffset(ctx, memory);
        // For group S2 = 0 to 7, builds the current rotation and translation in the buffer at
        // SP+96. It starts from the vector at SP+128, applies Y by 640 and Z by the group's angle,
        // then translates by (0, 0, 320).
        while (true)
        {
            Interrupts.Poll(ctx, memory);
            ctx.A0 = ctx.SP + 128u;
            ctx.S0 = mem.ReadU16(ctx.S3 + 0u);
            ctx.A1 = ctx.S6;
            ctx.RA = 2149311860u; // jal 0x801c4080
            SoTN_main.RotMatrix(ctx, memory);
            ctx.A0 = 640u; // addiu $a0, $zero, 640
            ctx.A1 = ctx.S6;
            ctx.RA = 2149311872u; // jal 0x801c40a8
            SoTN_main.RotMatrixY(ctx, memory);
            ctx.A1 = ctx.S6;
            ctx.S0 = ctx.S0 << 16;
            ctx.A0 = (uint)((int)ctx.S0 >> 16);
            ctx.RA = 2149311888u; // jal 0x801c40dc
            SoTN_main.RotMatrixZ(ctx, memory);
            ctx.A0 = ctx.S6;
            ctx.A1 = ctx.SP + 80u;
            ctx.V0 = 320u; // addiu $v0, $zero, 320
            mem.WriteU32(ctx.SP + 80u, 0u);
            mem.WriteU32(ctx.SP + 84u, 0u);
            mem.WriteU32(ctx.SP + 88u, ctx.V0);
            ctx.RA = 2149311916u; // jal 0x801c4164
            SoTN_main.TransMatrix(ctx, memory);
            ctx.A0 = ctx.S6;
            ctx.RA = 2149311924u; // jal 0x801c412c
            SoTN_main.SetRotMatrix(ctx, memory);
            ctx.A0 = ctx.S6;
            ctx.RA = 2149311932u; // jal 0x801c4144
            SoTN_main.SetTransMatrix(ctx, memory);
            // The radius r for the group is taken from the halfword table at 0x801C15E0.
            ctx.V1 = 2149056512u; // lui $v1, 0x801c
            ctx.V1 = ctx.V1 + 5600u;
            ctx.V0 = ctx.S2 << 1;
            ctx.A0 = (uint)(short)mem.ReadU16(ctx.S4 + 160u);
            // Subtracts the shrink counter divided by 16, rounding toward zero through the +15
            // bias. For example, table 100 and counter 40 give r = 98, and a counter of -20 gives
            // -1 rather than -2.
            if ((int)ctx.A0 >= 0) // bgez
            {
                ctx.V0 = ctx.V0 + ctx.V1;
            }
            else // else
            {
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.A0 = ctx.A0 + 15u;
            }
            ctx.V0 = mem.ReadU16(ctx.V0 + 0u);
            ctx.V1 = (uint)((int)ctx.A0 >> 4);
            ctx.V0 = ctx.V0 - ctx.V1;
            ctx.A0 = ctx.V0;
            ctx.V0 = ctx.V0 << 16;
            // A radius that goes negative as a 16-bit value is clamped to 0.
            if ((int)ctx.V0 >= 0) // bgez
            {
                ctx.S0 = 0u;
            }
            else // else
            {
                ctx.S0 = 0u;
                ctx.A0 = 0u;
            }
            // FP = 32 - 8 * (S2 mod 2), computed with a sign-corrected halving. For example, S2 =
            // 5 gives 24.
            ctx.V1 = (uint)((int)ctx.S2 >> 31);
            ctx.V0 = ctx.S2 - ctx.V1;
            ctx.V0 = (uint)((int)ctx.V0 >> 1);
            ctx.V0 = ctx.V0 << 1;
            ctx.V0 = ctx.S2 - ctx.V0;
            ctx.V0 = ctx.V0 << 3;
            ctx.T5 = 32u; // addiu $t5, $zero, 32
            ctx.FP = ctx.T5 - ctx.V0;
            ctx.T5 = mem.ReadU32(ctx.SP + 144u);
            // Builds the four vertices at SP+40, 48, 56 and 64 as (0,-r,0), (r,0,0), (-r,0,0) and
            // (0,r,0), forming a diamond in the XY plane.
            ctx.V0 = 0u - ctx.A0;
            mem.WriteU16(ctx.SP + 40u, (ushort)0);
            long mult_res = (long)(int)ctx.S2 * (long)(int)ctx.T5;
            ctx.LO = (uint)(mult_res);
            ctx.HI = (uint)(mult_res >> 32);
            mem.WriteU16(ctx.SP + 42u, (ushort)ctx.V0);
            mem.WriteU16(ctx.SP + 44u, (ushort)0);
            mem.WriteU16(ctx.SP + 48u, (ushort)ctx.A0);
            mem.WriteU16(ctx.SP + 50u, (ushort)0);
            mem.WriteU16(ctx.SP + 52u, (ushort)0);
            mem.WriteU16(ctx.SP + 56u, (ushort)ctx.V0);
            mem.WriteU16(ctx.SP + 58u, (ushort)0);
            mem.WriteU16(ctx.SP + 60u, (ushort)0);
            mem.WriteU16(ctx.SP + 64u, (ushort)0);
            mem.WriteU16(ctx.SP + 66u, (ushort)ctx.A0);
            mem.WriteU16(ctx.SP + 68u, (ushort)0);
            // S5 is the high word of S2 * 0x55555556 minus S2's sign bit. For S2 from 0 to 7 this
            // is S2 / 3 rounded down, so 5 gives 1.
            ctx.V0 = ctx.HI;
            ctx.S5 = ctx.V0 - ctx.V1;
            while (true)
            {
                Interrupts.Poll(ctx, memory);
                // S7 counts nodes written during this call. Once it reaches 369, the remaining
                // nodes of this group and of every later group are skipped, and only their angles
                // still advance.
                ctx.V0 = ctx.S7 << 16;
                ctx.V0 = (uint)((int)ctx.V0 >> 16);
                ctx.V0 = (uint)((int)ctx.V0 < 369 ? 1 : 0);
                if (ctx.V0 == 0u) // beqz
                {
                    ctx.A0 = ctx.SP + 40u;
                    goto gotoJoin_3; // goto join
                }
                ctx.A0 = ctx.SP + 40u;
                // RotAverage4 writes the four projected screen points into the node at +8, +20,
                // +32 and +44. Its depth and flag results go to SP+136 and SP+140.
                ctx.A1 = ctx.SP + 48u;
                ctx.V0 = ctx.S1 + 8u;
                mem.WriteU32(ctx.SP + 16u, ctx.V0);
                ctx.V0 = ctx.S1 + 20u;
                mem.WriteU32(ctx.SP + 20u, ctx.V0);
                ctx.V0 = ctx.S1 + 32u;
                mem.WriteU32(ctx.SP + 24u, ctx.V0);
                ctx.V0 = ctx.S1 + 44u;
                mem.WriteU32(ctx.SP + 28u, ctx.V0);
                ctx.V0 = ctx.SP + 136u;
                mem.WriteU32(ctx.SP + 32u, ctx.V0);
                ctx.V0 = ctx.SP + 140u;
                ctx.A2 = ctx.SP + 56u;
                ctx.A3 = ctx.SP + 64u;
                mem.WriteU32(ctx.SP + 36u, ctx.V0);
                ctx.RA = 2149312180u; // jal 0x801c41e4
                SoTN_main.RotAverage4(ctx, memory);
                ctx.V1 = ctx.S0;
                // The red value is 32 - 8 * (S2 mod 3) - S0 / 4, where S0 is the node's index
                // within the group.
                ctx.V0 = ctx.S5 << 1;
                ctx.V0 = ctx.V0 + ctx.S5;
                ctx.V0 = ctx.S2 - ctx.V0;
                ctx.V0 = ctx.V0 << 3;
                ctx.T5 = 32u; // addiu $t5, $zero, 32
                if ((int)ctx.S0 >= 0) // bgez
                {
                    ctx.V0 = ctx.T5 - ctx.V0;
                }
                else // else
                {
                    ctx.V0 = ctx.T5 - ctx.V0;
                    ctx.V1 = ctx.S0 + 3u;
                }
                ctx.V1 = (uint)((int)ctx.V1 >> 2);
                ctx.V0 = ctx.V0 - ctx.V1;
                mem.WriteU8(ctx.S1 + 4u, (byte)ctx.V0);
                ctx.V0 = mem.ReadU8(ctx.S1 + 4u);
                // A stored byte of 129 or more means the subtraction went below zero, so it is
                // forced to 0. For example, -7 stores as 249 and becomes 0.
                ctx.V0 = (uint)(ctx.V0 < 129u ? 1 : 0);
                if (ctx.V0 != 0u) // beqz
                {
                    ctx.V0 = ctx.FP - ctx.V1;
                }
                else // else
                {
                    ctx.V0 = ctx.FP - ctx.V1;
                    mem.WriteU8(ctx.S1 + 4u, (byte)0);
                }
                // The green value is FP - S0 / 4, with the same clamp.
                mem.WriteU8(ctx.S1 + 5u, (byte)ctx.V0);
                ctx.V0 = mem.ReadU8(ctx.S1 + 5u);
                ctx.V0 = (uint)(ctx.V0 < 129u ? 1 : 0);
                if (ctx.V0 == 0u) // bnez
                {
                    mem.WriteU8(ctx.S1 + 5u, (byte)0);
                }
                if ((int)ctx.S2 >= 0) // bgez
                {
                    ctx.V0 = ctx.S2;
                }
                else // else
                {
                    ctx.V0 = ctx.S2;
                    ctx.V0 = ctx.S2 + 3u;
                }
                // The blue value is 32 - 8 * (S2 mod 4) - S0 / 4, clamped. For S2 = 5 and S0 = 20,
                // this gives 11 for red, 19 for green and 19 for blue.
                ctx.V0 = (uint)((int)ctx.V0 >> 2);
                ctx.V0 = ctx.V0 << 2;
                ctx.V0 = ctx.S2 - ctx.V0;
                ctx.V0 = ctx.V0 << 3;
                ctx.T5 = 32u; // addiu $t5, $zero, 32
                ctx.V0 = ctx.T5 - ctx.V0;
                ctx.V0 = ctx.V0 - ctx.V1;
                mem.WriteU8(ctx.S1 + 6u, (byte)ctx.V0);
                ctx.V0 = mem.ReadU8(ctx.S1 + 6u);
                ctx.V0 = (uint)(ctx.V0 < 129u ? 1 : 0);
                if (ctx.V0 != 0u) // beqz
                {
                    ctx.S7 = ctx.S7 + 1u;
                }
                else // else
                {
                    ctx.S7 = ctx.S7 + 1u;
                    mem.WriteU8(ctx.S1 + 6u, (byte)0);
                }
                // The word at +4 is copied into the other three colour slots, as in step 2.
                ctx.V0 = mem.ReadU32(ctx.S1 + 4u);
                ctx.V1 = mem.ReadU32(ctx.S1 + 4u);
                ctx.A0 = mem.ReadU32(ctx.S1 + 4u);
                mem.WriteU32(ctx.S1 + 16u, ctx.V0);
                mem.WriteU32(ctx.S1 + 28u, ctx.V1);
                mem.WriteU32(ctx.S1 + 40u, ctx.A0);
                // Every x coordinate moves by 3 per node. The group ends when v0's x reaches 192,
                // which gives 64 nodes per group and at most 512 over the eight groups.
                ctx.V1 = mem.ReadU16(ctx.SP + 40u);
                ctx.V0 = mem.ReadU16(ctx.SP + 48u);
                ctx.A0 = mem.ReadU16(ctx.SP + 64u);
                ctx.V1 = ctx.V1 + 3u;
                ctx.V0 = ctx.V0 + 3u;
                ctx.A0 = ctx.A0 + 3u;
                mem.WriteU16(ctx.SP + 40u, (ushort)ctx.V1);
                ctx.V1 = ctx.V1 << 16;
                ctx.V1 = (uint)((int)ctx.V1 >> 16);
                mem.WriteU16(ctx.SP + 48u, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.SP + 56u);
                ctx.V1 = (uint)((int)ctx.V1 < 192 ? 1 : 0);
                mem.WriteU16(ctx.SP + 64u, (ushort)ctx.A0);
                ctx.V0 = ctx.V0 + 3u;
                mem.WriteU16(ctx.SP + 56u, (ushort)ctx.V0);
                ctx.S1 = mem.ReadU32(ctx.S1);
                // The inner loop does not test for a zero link, so the list is expected to hold
                // enough nodes for the work done.
                if (ctx.V1 == 0u) // bnez — inverted
                {
                    break;
                }
                ctx.S0 = ctx.S0 + 1u;
            }
            ctx.S0 = ctx.S0 + 1u;
        // Advances this group's angle by the halfword at 0x801C15CC + 2 * S2. This runs even when
        // the node cap skipped the group.
        gotoJoin_3: // goto join
            ctx.V1 = ctx.S2 << 1;
            ctx.V0 = mem.ReadU16(ctx.S3 + 0u);
            ctx.At = 2149056512u; // lui $at, 0x801c
            ctx.At = ctx.At + ctx.V1;
            ctx.V1 = mem.ReadU16(ctx.At + 5580u);
            ctx.S2 = ctx.S2 + 1u;
            ctx.V0 = ctx.V0 + ctx.V1;
            mem.WriteU16(ctx.S3 + 0u, (ushort)ctx.V0);
            ctx.V0 = (uint)((int)ctx.S2 < 8 ? 1 : 0);
            if (ctx.V0 == 0u) // bnez — inverted
            {
                break;
            }
            ctx.S3 = ctx.S3 + 2u;
        }
        ctx.S3 = ctx.S3 + 2u;
        // Nodes left unused after the groups get 8 at +50.
        if (ctx.S1 == 0u) // bnez
        {
            ctx.V0 = 8u; // addiu $v0, $zero, 8
        }
        else // else
        {
            ctx.V0 = 8u; // addiu $v0, $zero, 8
            do
            {
                Interrupts.Poll(ctx, memory);
                mem.WriteU16(ctx.S1 + 50u, (ushort)ctx.V0);
                ctx.S1 = mem.ReadU32(ctx.S1);
            } while (ctx.S1 != 0u);
        }
        // The tail node saved at +128 always gets 51 at +50, even if the cap stopped the groups
        // before reaching it.
        ctx.S1 = mem.ReadU32(ctx.S4 + 128u);
        ctx.V0 = 51u; // addiu $v0, $zero, 51
        mem.WriteU16(ctx.S1 + 50u, (ushort)ctx.V0);
        // While the flag at +132 is set, the shrink counter grows by 4 per call. From 0 it reaches
        // 512 after 128 calls, and the 129th call makes it 516, which reaches goto4 and
        // DestroyEntity_no1.
        ctx.V0 = mem.ReadU8(ctx.S4 + 132u);
        if (ctx.V0 != 0u) // bnez
        {
            ctx.V0 = mem.ReadU16(ctx.S4 + 160u);
            ctx.V0 = ctx.V0 + 4u;
            mem.WriteU16(ctx.S4 + 160u, (ushort)ctx.V0);
        }
        ctx.V0 = (uint)(short)mem.ReadU16(ctx.S4 + 160u);
        ctx.V0 = (uint)((int)ctx.V0 < 513 ? 1 : 0);
        if (ctx.V0 != 0u) // bnez
        {
            goto goto_done;
        }
    // Both failure in step 2 and the end of step 3 release the object through DestroyEntity_no1.
    goto4:
        ctx.A0 = ctx.S4;
        ctx.RA = 2149312588u; // jal 0x801b5fb4
        DestroyEntity_no1(ctx, memory);
    // Restores every saved register and releases the 192-byte frame.
    goto_done: // function end
        ctx.RA = mem.ReadU32(ctx.SP + 188u);
        ctx.FP = mem.ReadU32(ctx.SP + 184u);
        ctx.S7 = mem.ReadU32(ctx.SP + 180u);
        ctx.S6 = mem.ReadU32(ctx.SP + 176u);
        ctx.S5 = mem.ReadU32(ctx.SP + 172u);
        ctx.S4 = mem.ReadU32(ctx.SP + 168u);
        ctx.S3 = mem.ReadU32(ctx.SP + 164u);
        ctx.S2 = mem.ReadU32(ctx.SP + 160u);
        ctx.S1 = mem.ReadU32(ctx.SP + 156u);
        ctx.S0 = mem.ReadU32(ctx.SP + 152u);
        ctx.SP = ctx.SP + 192u;
    }
}
