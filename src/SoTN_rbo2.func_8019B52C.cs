/*
 * Runs one update of a state machine for a record whose address arrives in A0 and stays in S2 for
 * the whole routine. The halfword at offset 44 picks the branch (0 through 9, plus 255), and the
 * halfword at offset 46 acts as a sub-step inside most branches. The branches drive velocities at
 * offsets 8 and 12 toward targets using ratan2, rcos and rsin in 12-bit fixed point, and they edit
 * a linked list of nodes hung from offset 124. Branches request changes by passing a number in A0
 * to func_801A5AD8 or func_801A5AF8. Except for the two jump-table fallbacks, every path ends in a
 * shared tail that clamps the position at offsets 2 and 6 against bounds shifted by global
 * offsets, then restores the saved registers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019B52C(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is not a PSMemory, so this routine only works
        // with that memory type.
        var mem = (PSMemory)m;
        // Each of these holds the full 64-bit result of a signed 32×32 multiply before it is split
        // into the LO and HI registers.
        long cosProduct, sinProduct, scaledProduct, orbitCosProduct, orbitSinProduct, dxSquared, dySquared;
        // Holds the word loaded from a jump table so it can be matched against the known branch
        // addresses below.
        uint jumpTarget;
        // Reserves a 48-byte frame. S0 through S3 and RA are saved at offsets 24 to 40 and
        // restored by the epilogue before SP is raised again.
        c.SP -= 48u;
        mem.WriteU32(c.SP + 32u, c.S2);
        // From here on S2 is the record pointer, and A0 is reused for call arguments.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 40u, c.RA);
        mem.WriteU32(c.SP + 36u, c.S3);
        mem.WriteU32(c.SP + 28u, c.S1);
        mem.WriteU32(c.SP + 24u, c.S0);
        // Tests bit 8 (value 256) of the 32-bit flags word at offset 52. When the bit is clear,
        // control goes straight to reading the state.
        c.V0 = mem.ReadU32(c.S2 + 52u);
        c.V0 &= 256u;
        if (c.V0 == 0u)
        {
            c.V0 = 9u;
        }
        else
        {
            // If the state is already 9, the call is skipped. V0 is preloaded with 5 because the
            // comparison at L0 tests against V0.
            c.V0 = 9u;
            c.V1 = mem.ReadU16(c.S2 + 44u);
            if (c.V1 == c.V0)
            {
                c.V0 = 5u;
                goto L0;
            }
            c.V0 = 5u;
            // Passes 9 to func_801A5AD8 only when the flag is set and the state is not yet 9.
            c.A0 = 9u;
            c.RA = 2149168500u;
            func_801A5AD8(c, m);
        }
        // The state is read again after the call, so anything the call wrote at offset 44 takes
        // effect in this same frame.
        c.V1 = mem.ReadU16(c.S2 + 44u);
        c.V0 = 5u;
    // Splits on the state value in V1. A value of 5 runs the block after this if/else. Values
    // below 6 go to L3 (2), L1 (0), L2 (1), L5 (3) or L11 (4). Larger values go to L22 (8), L16
    // (6), L18 (7), L25 (9) or L35 (255). Any other value goes to the L36 tail. For example, 7 is
    // not 5, is not below 6, is not 8, is below 9, is not 6 and equals 7, so it reaches L18.
    L0:
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
            if (c.V0 == 0u)
            {
                // A0 is set to 2 on both arms because L11 later compares the sub-step against A0
                // and relies on this value.
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                if (c.V1 == c.A0)
                {
                    c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                    goto L3;
                }
                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.V0 = 1u;
                        goto L1;
                    }
                    c.V0 = 1u;
                    if (c.V1 != c.V0)
                    {
                        goto L36;
                    }
                    goto L2;
                }
                c.V0 = 3u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 4u;
                    goto L5;
                }
                c.V0 = 4u;
                if (c.V1 == c.V0)
                {
                    // V0 is set to 1 before the jump because L11 compares the sub-step against V0.
                    c.V0 = 1u;
                    goto L11;
                }
                c.V0 = 1u;
                goto L36;
            }
            c.V0 = 8u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
                goto L22;
            }
            c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 6u;
            }
            else
            {
                c.V0 = 6u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 7u;
                    goto L16;
                }
                c.V0 = 7u;
                if (c.V1 == c.V0)
                {
                    // L18 also compares the sub-step against the 1 left in V0.
                    c.V0 = 1u;
                    goto L18;
                }
                c.V0 = 1u;
                goto L36;
            }
            c.V0 = 9u;
            if (c.V1 == c.V0)
            {
                c.V0 = 255u;
                goto L25;
            }
            c.V0 = 255u;
            if (c.V1 != c.V0)
            {
                goto L36;
            }
            goto L35;
        // State 0 does one-time setup: it calls RBO2_InitializeEntity with a table address, stores
        // -5 at offset 18 and 2 at offset 60, then calls the function pointer loaded from a global
        // through the dispatcher with A0 = 1 and A1 = 3.
        L1:
            c.A0 = 2149056512u;
            c.A0 += 1172u;
            c.RA = 2149168680u;
            RBO2_InitializeEntity(c, m);
            c.A0 = 1u;
            c.V0 = 4294967291u;
            mem.WriteU16(c.S2 + 18u, (ushort)c.V0);
            c.V0 = 2u;
            mem.WriteU16(c.S2 + 60u, (ushort)c.V0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149168720u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            // The call's result is sign-extended from 16 bits. A result of -1 resets offset 44 to
            // 0 and leaves through the tail, so setup is retried on the next frame.
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                mem.WriteU16(c.S2 + 44u, (ushort)0u);
                goto L36;
            }
            // These shifts and adds compute the index times 52, since ((i*2+i)*4+i)*4 = 52i. For
            // example, index 2 gives 104, so T1 = base + 104.
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V1 = 2148007936u;
            c.V1 += 28652u;
            c.T1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            // The index is kept at offset 100 and the node address at offset 124. Every later
            // branch that walks or edits the node list starts from offset 124.
            mem.WriteU32(c.S2 + 100u, c.A0);
            mem.WriteU32(c.S2 + 124u, c.T1);
            // Sets bit 23 (value 0x800000) in the flags word at offset 52.
            c.V0 |= c.V1;
            if (c.T1 == 0u)
            {
                mem.WriteU32(c.S2 + 52u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S2 + 52u, c.V0);
                c.V1 = 10u;
                // Walks the list, whose first word in each node is the next pointer, until it
                // reaches a zero link. For each node it clears bytes 12 and 13, writes 10 at +50
                // and copies the record's halfword at offset 36 to +38. Interrupts are polled on
                // each pass.
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.T1 + 13u, (byte)0u);
                    mem.WriteU8(c.T1 + 12u, (byte)0u);
                    c.V0 = mem.ReadU16(c.S2 + 36u);
                    mem.WriteU16(c.T1 + 50u, (ushort)c.V1);
                    mem.WriteU16(c.T1 + 38u, (ushort)c.V0);
                    c.T1 = mem.ReadU32(c.T1);
                } while (c.T1 != 0u);
            }
            c.A0 = 1u;
            c.RA = 2149168852u;
            // After requesting 1, setup falls straight into the state-1 code, so that code also
            // runs in the setup frame.
            func_801A5AD8(c, m);
        // State 1 steps RBO2_AnimateEntity. It then stores bit 0 of RBO2_GetSideToPlayer's result,
        // inverted, at offset 20. For example, a result of 1 stores 0.
        L2:
            c.A0 = 2149056512u;
            c.A0 += 1644u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149168872u;
            RBO2_AnimateEntity(c, m);
            c.RA = 2149168880u;
            RBO2_GetSideToPlayer(c, m);
            c.V0 &= 1u;
            c.V1 = 2149056512u;
            c.V1 = mem.ReadU32(c.V1 + 2908u);
            c.V0 ^= 1u;
            mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
            // Bit 1 (value 2) of the global word at 2908 decides the outcome. If the bit is clear,
            // offset 60 is set to 0 and nothing else happens. If it is set, offset 60 is set to 2
            // and L24 requests 2.
            c.V1 &= 2u;
            if (c.V1 == 0u)
            {
                mem.WriteU16(c.S2 + 60u, (ushort)0u);
                goto L36;
            }
            mem.WriteU16(c.S2 + 60u, (ushort)0u);
            c.V0 = 2u;
            mem.WriteU16(c.S2 + 60u, (ushort)c.V0);
            goto L24;
        // State 2 first checks the low two bits of the byte at offset 72. If either is set, it
        // requests 8 and skips everything else.
        L3:
            c.V0 = mem.ReadU8(c.S2 + 72u);
            c.V0 &= 3u;
            if (c.V0 != 0u)
            {
                c.A0 = 8u;
                c.RA = 2149168952u;
                func_801A5AD8(c, m);
                goto L36;
            }
            c.V1 = mem.ReadU16(c.S2 + 46u);
            // Sub-step 0 picks a new target, sub-step 1 jumps to L4 to steer toward it, and any
            // other value does nothing this frame.
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto L36;
                }
                goto L4;
            }
            c.RA = 2149169000u;
            Random_rbo2(c, m);
            // (Random & 3) << 5 plus 32 gives a frame counter of 32, 64, 96 or 128, stored at
            // offset 128.
            c.V0 &= 3u;
            c.V0 <<= 5;
            c.V0 += 32u;
            // S0 keeps this address so it can be passed as the third argument to
            // RBO2_AnimateEntity at L4.
            c.S0 = 2147942400u;
            c.S0 += 13272u;
            mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.S1 = 2147942400u;
            c.S1 = (uint)(short)mem.ReadU16(c.S1 + 13274u);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
            c.S3 = 2147942400u;
            c.S3 = (uint)(short)mem.ReadU16(c.S3 + 13278u);
            // The target X is placed 96 units beyond the global point, on the side away from the
            // record. For example, a global X of 200 and a record X of 250 give a target of 104.
            c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.S1 -= 96u;
            }
            else
            {
                c.S1 += 96u;
            }
            c.RA = 2149169076u;
            Random_rbo2(c, m);
            // The target Y is the global Y raised by a random amount from 0 to 63.
            c.V0 &= 63u;
            c.S3 -= c.V0;
            c.T1 = mem.ReadU32(c.S2 + 124u);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 6u);
            // The node at offset 124 stores the target minus the record's current position, as a
            // pair of halfwords at +8 and +10.
            c.S1 -= c.V0;
            c.S3 -= c.V1;
            mem.WriteU16(c.T1 + 8u, (ushort)c.S1);
            mem.WriteU16(c.T1 + 10u, (ushort)c.S3);
            c.RA = 2149169116u;
            SoTN_main.rand(c, m);
            c.A0 = 65536u;
            c.A0 |= 49152u;
            c.V1 = mem.ReadU16(c.S2 + 46u);
            // The heading at offset 130 starts as a random angle from 0 to 4095. The speed at
            // offset 132 is set to 0x1C000 (114688).
            c.V0 &= 4095u;
            mem.WriteU16(c.S2 + 130u, (ushort)c.V0);
            mem.WriteU32(c.S2 + 132u, c.A0);
            c.V1 += 1u;
            mem.WriteU16(c.S2 + 46u, (ushort)c.V1);
        // Steers toward the stored point. ratan2 takes the Y difference in A0 and the X difference
        // in A1. func_8019B3B8 receives 48, the current heading and the wanted angle, and its
        // result becomes the new heading written back to offset 130.
        L4:
            c.A0 = 2149056512u;
            c.A0 += 1644u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149169168u;
            RBO2_AnimateEntity(c, m);
            c.RA = 2149169176u;
            Dispatcher.Call(c, m, 2149208652u);
            c.T1 = mem.ReadU32(c.S2 + 124u);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
            c.A1 = (uint)(short)mem.ReadU16(c.S2 + 2u);
            c.S3 = (uint)(short)mem.ReadU16(c.T1 + 10u);
            c.S1 = (uint)(short)mem.ReadU16(c.T1 + 8u);
            c.A0 = c.S3 - c.A0;
            c.A1 = c.S1 - c.A1;
            c.RA = 2149169208u;
            SoTN_main.ratan2(c, m);
            c.A0 = 48u;
            c.V0 <<= 16;
            c.A1 = (uint)(short)mem.ReadU16(c.S2 + 130u);
            c.A2 = (uint)((int)c.V0 >> 16);
            c.RA = 2149169228u;
            func_8019B3B8(c, m);
            c.S1 = c.V0;
            c.S0 = c.S1 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149169248u;
            SoTN_main.rcos(c, m);
            c.V1 = mem.ReadU32(c.S2 + 132u);
            // Velocity is speed × rcos (or rsin) >> 12, so the trig results are treated as having
            // 4096 as one. For example, rcos = 4096 with speed 114688 gives an X velocity of
            // 114688.
            cosProduct = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)cosProduct;
            c.HI = (uint)(cosProduct >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            mem.WriteU32(c.S2 + 8u, c.V0);
            c.RA = 2149169280u;
            SoTN_main.rsin(c, m);
            c.V1 = mem.ReadU32(c.S2 + 132u);
            sinProduct = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)sinProduct;
            c.HI = (uint)(sinProduct >> 32);
            mem.WriteU16(c.S2 + 130u, (ushort)c.S1);
            c.V1 = mem.ReadU32(c.S2 + 132u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            mem.WriteU32(c.S2 + 12u, c.V0);
            // While the speed is above 57344, it loses 1/16 of itself each frame. For example,
            // 114688 drops to 107520. Once it is at or below 57344, it stops changing.
            c.V0 = 57344u;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)((int)c.V1 >> 4);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 >> 4);
                c.V0 = c.V1 - c.V0;
                mem.WriteU32(c.S2 + 132u, c.V0);
            }
            c.RA = 2149169344u;
            func_8019B430(c, m);
            c.V0 = mem.ReadU16(c.S2 + 128u);
            // When the low 16 bits of the counter reach zero, the sub-step drops back to 0, so a
            // fresh target is chosen on the next frame.
            c.V0 -= 1u;
            mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 <<= 16;
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.S2 + 46u);
                c.V0 -= 1u;
                mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            // The byte at offset 136 picks the threshold. With the byte at zero, the threshold is
            // V1 - V1/4, where adding 3 first makes the division round toward zero for negative
            // values. For example, V1 = 100 gives 75, so a value of 74 at offset 62 requests 3.
            c.V0 = mem.ReadU8(c.S2 + 136u);
            if (c.V0 == 0u)
            {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14328u);
                c.V1 = (uint)(short)mem.ReadU16(c.V0 + 14244u);
                c.A0 = (uint)(short)mem.ReadU16(c.S2 + 62u);
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 3u;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.V1 - c.V0;
                c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    goto L36;
                }
                c.A0 = 3u;
                c.RA = 2149169464u;
                func_801A5AD8(c, m);
                goto L36;
            }
            // With byte 136 set, the threshold is half of V1, where adding the sign bit rounds it
            // toward zero. For example, 100 gives 50, and a value below 50 at offset 62 requests
            // 4.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14328u);
            c.V0 = mem.ReadU16(c.V0 + 14244u);
            c.V0 <<= 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 >>= 31;
            c.V1 += c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 62u);
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto L36;
            }
            c.A0 = 4u;
            c.RA = 2149169536u;
            func_801A5AD8(c, m);
            goto L36;
        // State 3 looks up sub-steps 0 to 4 in a table of words. The unsigned comparison sends
        // larger sub-steps to the tail.
        L5:
            c.V1 = mem.ReadU16(c.S2 + 46u);
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L36;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At - 21296u);
            jumpTarget = c.V0;
            if (jumpTarget <= 2149169628u)
            {
                if (jumpTarget == 2149169588u)
                {
                    goto L6;
                }
                if (jumpTarget == 2149169628u)
                {
                    goto L7;
                }
            }
            else
            {
                if (jumpTarget == 2149169772u)
                {
                    goto L8;
                }
                if (jumpTarget == 2149169860u)
                {
                    goto L9;
                }
                if (jumpTarget == 2149169908u)
                {
                    goto L10;
                }
            }
            // KNOWN INDIRECT TAIL CALL (jump table)
            Dispatcher.Call(c, m, c.V0);
            // This return skips the clamping tail and the register restore for this path.
            return;
        // The record waits on RBO2_AnimateEntity with this table. A nonzero result keeps it
        // waiting, and a zero result passes 1 to func_801A5AF8.
        L6:
            c.A0 = 2149056512u;
            c.A0 += 1660u;
            c.A1 = c.S2;
            c.RA = 2149169604u;
            RBO2_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                goto L36;
            }
            c.A0 = 1u;
            c.RA = 2149169620u;
            func_801A5AF8(c, m);
            goto L36;
        // Creates two records of type 24 in the slots 188 and 376 bytes past this record, so each
        // slot is 188 bytes. Each child gets this record's address at its +156, and 1 plus this
        // record's halfword at 36 at its +36. Each child's position at +2/+6 is offset by -40/-28
        // for the first and +40/-28 for the second.
        L7:
            c.A0 = 24u;
            c.A1 = c.S2;
            c.A2 = c.S2 + 188u;
            c.RA = 2149169644u;
            RBO2_CreateEntityFromEntity(c, m);
            c.A0 = 24u;
            c.A1 = c.S2;
            c.V0 = mem.ReadU16(c.S2 + 190u);
            c.V1 = mem.ReadU16(c.S2 + 36u);
            c.A2 = c.S2 + 376u;
            // The children's +48 halfwords are set to 0 for the first and 1 for the second, which
            // tells them apart.
            mem.WriteU16(c.S2 + 236u, (ushort)0u);
            mem.WriteU32(c.S2 + 344u, c.S2);
            c.V0 -= 40u;
            mem.WriteU16(c.S2 + 190u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 194u);
            c.V1 += 1u;
            mem.WriteU16(c.S2 + 224u, (ushort)c.V1);
            c.V0 -= 28u;
            mem.WriteU16(c.S2 + 194u, (ushort)c.V0);
            c.RA = 2149169704u;
            RBO2_CreateEntityFromEntity(c, m);
            c.A0 = mem.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            mem.WriteU16(c.S2 + 424u, (ushort)c.V0);
            c.V0 = 128u;
            // The counter is set to 128 and the sub-step is advanced, then execution falls into L8
            // in the same frame.
            mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 378u);
            c.V1 = mem.ReadU16(c.S2 + 36u);
            mem.WriteU32(c.S2 + 532u, c.S2);
            c.A0 += 1u;
            c.V0 += 40u;
            mem.WriteU16(c.S2 + 378u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 382u);
            c.V1 += 1u;
            mem.WriteU16(c.S2 + 412u, (ushort)c.V1);
            mem.WriteU16(c.S2 + 46u, (ushort)c.A0);
            c.V0 -= 28u;
            mem.WriteU16(c.S2 + 382u, (ushort)c.V0);
        L8:
            c.V0 = mem.ReadU16(c.S2 + 128u);
            c.V0 &= 15u;
            if (c.V0 == 0u)
            {
                c.A0 = 1762u;
                c.RA = 2149169800u;
                RBO2_PlaySfxPositional(c, m);
            }
            c.A0 = 2149056512u;
            c.A0 += 1704u;
            c.A1 = c.S2;
            c.RA = 2149169816u;
            RBO2_AnimateEntity(c, m);
            c.V0 = mem.ReadU16(c.S2 + 128u);
            c.V0 -= 1u;
            mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 <<= 16;
            if (c.V0 != 0u)
            {
                goto L36;
            }
            c.A0 = 3u;
            c.RA = 2149169852u;
            func_801A5AF8(c, m);
            goto L36;
        // When RBO2_AnimateEntity returns zero, this plays sound 2034 and sets byte 136. That byte
        // switches state 2 to its half-value threshold. The sub-step then advances through L33
        // using the value already in V0.
        L9:
            c.A0 = 2149056512u;
            c.A0 += 1684u;
            c.A1 = c.S2;
            c.RA = 2149169876u;
            RBO2_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                goto L36;
            }
            c.A0 = 2034u;
            c.RA = 2149169892u;
            RBO2_PlaySfxPositional(c, m);
            c.V0 = mem.ReadU16(c.S2 + 46u);
            c.V1 = 1u;
            mem.WriteU8(c.S2 + 136u, (byte)c.V1);
            goto L33;
        // The result of RBO2_AnimateEntity stays in V0, and L23 tests it. A zero result requests 2
        // through L24.
        L10:
            c.A0 = 2149056512u;
            c.A0 += 1712u;
            c.A1 = c.S2;
            c.RA = 2149169924u;
            RBO2_AnimateEntity(c, m);
            goto L23;
        // State 4 compares the sub-step with V0 = 1 and A0 = 2, both set before the jump. Sub-step
        // 0 runs L12, 1 runs the block after it and 2 runs L13.
        L11:
            c.V1 = mem.ReadU16(c.S2 + 46u);
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.V0 = 1u;
                        goto L12;
                    }
                    c.V0 = 1u;
                    goto L36;
                }
                if (c.V1 != c.A0)
                {
                    goto L36;
                }
                goto L13;
            // Sets byte 137, zeroes both velocities and advances to sub-step 1, then falls through
            // into the wait below in the same frame.
            L12:
                c.V1 = mem.ReadU16(c.S2 + 46u);
                mem.WriteU8(c.S2 + 137u, (byte)c.V0);
                mem.WriteU32(c.S2 + 8u, 0u);
                mem.WriteU32(c.S2 + 12u, 0u);
                c.V1 += 1u;
                mem.WriteU16(c.S2 + 46u, (ushort)c.V1);
            }
            // A zero result from RBO2_AnimateEntity plays sound 2031 and passes 2 to
            // func_801A5AF8.
            c.A0 = 2149056512u;
            c.A0 += 1660u;
            c.A1 = c.S2;
            c.RA = 2149170028u;
            RBO2_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                goto L36;
            }
            c.A0 = 2031u;
            c.RA = 2149170044u;
            RBO2_PlaySfxPositional(c, m);
            c.A0 = 2u;
            c.RA = 2149170052u;
            func_801A5AF8(c, m);
            goto L36;
        // Bytes 326 and 514 sit at +138 in the two child slots (188 + 138 and 376 + 138). Only
        // when both are nonzero does it set byte 139 and request 5.
        L13:
            c.A0 = 2149056512u;
            c.A0 += 1704u;
            c.A1 = c.S2;
            c.RA = 2149170076u;
            RBO2_AnimateEntity(c, m);
            c.V0 = mem.ReadU8(c.S2 + 326u);
            if (c.V0 == 0u)
            {
                goto L36;
            }
            c.V0 = mem.ReadU8(c.S2 + 514u);
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                goto L36;
            }
            c.V0 = 1u;
            mem.WriteU8(c.S2 + 139u, (byte)c.V0);
            c.A0 = 5u;
            c.RA = 2149170120u;
            func_801A5AD8(c, m);
            goto L36;
        }
        // State 5 advances the phase at offset 148 by 64 each frame and sets the Y velocity to 12
        // × rsin. The value is (3·sin << 14) >> 12, so a sine of 4096 gives 49152.
        c.A0 = 2149056512u;
        c.A0 += 1704u;
        c.A1 = c.S2;
        c.RA = 2149170144u;
        RBO2_AnimateEntity(c, m);
        c.RA = 2149170152u;
        Dispatcher.Call(c, m, 2149208652u);
        c.V0 = mem.ReadU16(c.S2 + 148u);
        c.V0 += 64u;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        mem.WriteU16(c.S2 + 148u, (ushort)c.V0);
        c.RA = 2149170180u;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 14;
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V0 = (uint)((int)c.V0 < 104 ? 1 : 0);
        // The Y velocity gets a bias of +4096 while Y is above 104 and -4096 otherwise. For
        // example, Y = 90 with a sine of 2048 gives 24576 + 4096 = 28672.
        if (c.V0 == 0u)
        {
            mem.WriteU32(c.S2 + 12u, c.V1);
        }
        else
        {
            mem.WriteU32(c.S2 + 12u, c.V1);
            c.V0 = c.V1 + 4096u;
            goto L14;
        }
        c.V0 = c.V1 - 4096u;
    L14:
        mem.WriteU32(c.S2 + 12u, c.V0);
        // Left of 128, the X velocity gains 2048 per frame only while it is at most 57343.
        // Otherwise it loses 2048 per frame only while it is above -57344 (0xFFFF2000).
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = 57343u;
        }
        else
        {
            c.V0 = 57343u;
            c.V1 = mem.ReadU32(c.S2 + 8u);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 + 2048u;
                goto L15;
            }
            c.V0 = c.V1 + 2048u;
            mem.WriteU32(c.S2 + 8u, c.V0);
            goto L15;
        }
        c.V0 = 4294901760u;
        c.V1 = mem.ReadU32(c.S2 + 8u);
        c.V0 |= 8192u;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 - 2048u;
        }
        else
        {
            c.V0 = c.V1 - 2048u;
            mem.WriteU32(c.S2 + 8u, c.V0);
        }
    L15:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14328u);
        c.A0 = 1431633920u;
        c.V1 = mem.ReadU16(c.V0 + 14244u);
        c.A0 |= 21846u;
        c.V1 <<= 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        scaledProduct = (long)(int)c.V0 * (long)(int)c.A0;
        c.LO = (uint)scaledProduct;
        c.HI = (uint)(scaledProduct >> 32);
        c.V1 = (uint)((int)c.V1 >> 31);
        c.V0 = c.HI;
        c.V0 -= c.V1;
        c.V0 <<= 16;
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 62u);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 == 0u)
        {
            goto L36;
        }
        c.A0 = 6u;
        c.RA = 2149170380u;
        func_801A5AD8(c, m);
        goto L36;
    // State 6 uses sub-step 0 for setup, 1 to wait and 2 to count down. Any other value goes to
    // the tail.
    L16:
        c.V1 = mem.ReadU16(c.S2 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L36;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto L36;
                }
                goto L17;
            }
            // Setup advances the sub-step and sets bit 2 (value 4) in the global word at 2908,
            // then falls into the wait in the same frame.
            c.V1 = mem.ReadU16(c.S2 + 46u);
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 + 2908u);
            c.V1 += 1u;
            c.V0 |= 4u;
            c.At = 2149056512u;
            mem.WriteU32(c.At + 2908u, c.V0);
            mem.WriteU16(c.S2 + 46u, (ushort)c.V1);
        }
        c.A0 = 2149056512u;
        c.A0 += 1704u;
        c.A1 = c.S2;
        c.RA = 2149170496u;
        RBO2_AnimateEntity(c, m);
        // When both child bytes are set, this sets byte 140, loads the counter with 64, plays
        // sound 2033 and advances the sub-step through L32.
        c.V0 = mem.ReadU8(c.S2 + 326u);
        if (c.V0 == 0u)
        {
            goto L36;
        }
        c.V0 = mem.ReadU8(c.S2 + 514u);
        if (c.V0 == 0u)
        {
            c.A0 = 2033u;
            goto L36;
        }
        c.A0 = 2033u;
        c.V0 = 1u;
        mem.WriteU8(c.S2 + 140u, (byte)c.V0);
        c.V0 = 64u;
        mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
        c.RA = 2149170548u;
        RBO2_PlaySfxPositional(c, m);
        goto L32;
    // After 64 frames, offset 148 is set to 512 as the starting phase for state 7, and 7 is
    // requested.
    L17:
        c.A0 = 2149056512u;
        c.A0 += 1704u;
        c.A1 = c.S2;
        c.RA = 2149170572u;
        RBO2_AnimateEntity(c, m);
        c.V0 = mem.ReadU16(c.S2 + 128u);
        c.V0 -= 1u;
        mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
        c.V0 <<= 16;
        if (c.V0 != 0u)
        {
            c.V0 = 512u;
            goto L36;
        }
        c.V0 = 512u;
        mem.WriteU16(c.S2 + 148u, (ushort)c.V0);
        c.A0 = 7u;
        c.RA = 2149170612u;
        func_801A5AD8(c, m);
        goto L36;
    // State 7 runs one sub-step handler, then always reaches L21 to steer. Sub-steps other than 0
    // to 2 go straight to L21.
    L18:
        c.V1 = mem.ReadU16(c.S2 + 46u);
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L21;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto L21;
                }
                goto L19;
            }
            // Sub-step 0 passes 1 to func_801A5AF8 through L20 once both child bytes are set.
            c.A0 = 2149056512u;
            c.A0 += 1644u;
            c.A1 = c.S2;
            c.RA = 2149170696u;
            RBO2_AnimateEntity(c, m);
            c.V0 = mem.ReadU8(c.S2 + 326u);
            if (c.V0 == 0u)
            {
                goto L21;
            }
            c.V0 = mem.ReadU8(c.S2 + 514u);
            if (c.V0 == 0u)
            {
                goto L21;
            }
            c.A0 = 1u;
            goto L20;
        }
        // Sub-step 1 handles a zero result from RBO2_AnimateEntity by setting byte 141, loading
        // the counter with 16 and passing 2 to func_801A5AF8. Sound 2032 plays on any frame where
        // the word at offset 80 equals 4.
        c.A0 = 2149056512u;
        c.A0 += 1720u;
        c.A1 = c.S2;
        c.RA = 2149170752u;
        RBO2_AnimateEntity(c, m);
        if (c.V0 != 0u)
        {
            c.A0 = 2u;
        }
        else
        {
            c.A0 = 2u;
            c.V0 = 1u;
            mem.WriteU8(c.S2 + 141u, (byte)c.V0);
            c.V0 = 16u;
            mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.RA = 2149170780u;
            func_801A5AF8(c, m);
        }
        c.V1 = mem.ReadU32(c.S2 + 80u);
        c.V0 = 4u;
        if (c.V1 != c.V0)
        {
            goto L21;
        }
        c.A0 = 2032u;
        c.RA = 2149170804u;
        RBO2_PlaySfxPositional(c, m);
        goto L21;
    // Sub-step 2 clears byte 141 and counts down. At zero it passes 0 to func_801A5AF8 through
    // L20.
    L19:
        c.V0 = mem.ReadU16(c.S2 + 128u);
        mem.WriteU8(c.S2 + 141u, (byte)0u);
        c.V0 -= 1u;
        mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
        c.V0 <<= 16;
        if (c.V0 != 0u)
        {
            goto L21;
        }
        c.A0 = 0u;
    L20:
        c.RA = 2149170852u;
        func_801A5AF8(c, m);
    L21:
        c.RA = 2149170860u;
        Dispatcher.Call(c, m, 2149208652u);
        // The target is the global point plus a radius of 96 at the phase angle at offset 148. The
        // value (3·cos << 5) >> 12 equals 96·cos/4096, so cos = 4096 gives +96 on X. Y is
        // subtracted, so sine moves the target upward.
        c.S0 = (uint)(short)mem.ReadU16(c.S2 + 148u);
        c.A0 = c.S0;
        c.RA = 2149170872u;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 5;
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274u);
        c.V1 = (uint)((int)c.V1 >> 12);
        c.S1 = c.V0 + c.V1;
        c.RA = 2149170908u;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 5;
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278u);
        c.A0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
        c.A1 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        c.S3 = c.V0 - c.V1;
        c.A0 = c.S3 - c.A0;
        c.A1 = c.S1 - c.A1;
        c.RA = 2149170956u;
        SoTN_main.ratan2(c, m);
        // Unlike state 2, the speed is reset to 0x1C000 every frame, so no slowdown builds up.
        c.V1 = 65536u;
        c.V1 |= 49152u;
        c.A0 = 48u;
        c.V0 <<= 16;
        c.A1 = (uint)(short)mem.ReadU16(c.S2 + 130u);
        c.A2 = (uint)((int)c.V0 >> 16);
        mem.WriteU32(c.S2 + 132u, c.V1);
        c.RA = 2149170988u;
        func_8019B3B8(c, m);
        c.S1 = c.V0;
        c.S0 = c.S1 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149171008u;
        SoTN_main.rcos(c, m);
        c.V1 = mem.ReadU32(c.S2 + 132u);
        orbitCosProduct = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)orbitCosProduct;
        c.HI = (uint)(orbitCosProduct >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        mem.WriteU32(c.S2 + 8u, c.V0);
        c.RA = 2149171040u;
        SoTN_main.rsin(c, m);
        c.V1 = mem.ReadU32(c.S2 + 132u);
        orbitSinProduct = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)orbitSinProduct;
        c.HI = (uint)(orbitSinProduct >> 32);
        mem.WriteU16(c.S2 + 130u, (ushort)c.S1);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        mem.WriteU32(c.S2 + 12u, c.V0);
        // The phase at offset 148 is forced to 1536 when X plus the global offset at 12430 reaches
        // 385 or more, and to 512 when it is below 128. For example, X = 300 with an offset of 100
        // gives 400, which selects 1536.
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12430u);
        c.S1 = c.V1 + c.V0;
        c.V0 = (uint)((int)c.S1 < 385 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = (uint)((int)c.S1 < 128 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.S1 < 128 ? 1 : 0);
            c.V0 = 1536u;
            mem.WriteU16(c.S2 + 148u, (ushort)c.V0);
            c.V0 = (uint)((int)c.S1 < 128 ? 1 : 0);
        }
        if (c.V0 == 0u)
        {
            c.V0 = 512u;
            goto L36;
        }
        c.V0 = 512u;
        mem.WriteU16(c.S2 + 148u, (ushort)c.V0);
        goto L36;
    // State 8 uses sub-step 0 for setup: a 64-frame counter, an X velocity of ±0x40000 depending
    // on bit 0 of RBO2_GetSideToPlayer, a Y velocity of -0x40000, and sound 2040 or 2039 picked at
    // random.
    L22:
        c.V0 = mem.ReadU16(c.S2 + 46u);
        if (c.V0 != 0u)
        {
            c.V0 = 64u;
        }
        else
        {
            c.V0 = 64u;
            mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.RA = 2149171152u;
            RBO2_GetSideToPlayer(c, m);
            c.V0 &= 1u;
            if (c.V0 != 0u)
            {
                c.V0 = 262144u;
            }
            else
            {
                c.V0 = 262144u;
                c.V0 = 4294705152u;
            }
            mem.WriteU32(c.S2 + 8u, c.V0);
            c.V0 = 4294705152u;
            mem.WriteU32(c.S2 + 12u, c.V0);
            c.RA = 2149171184u;
            Random_rbo2(c, m);
            c.V0 &= 1u;
            if (c.V0 == 0u)
            {
                c.A0 = 2040u;
            }
            else
            {
                c.A0 = 2040u;
                c.A0 = 2039u;
            }
            c.RA = 2149171208u;
            RBO2_PlaySfxPositional(c, m);
            // Near the bounds the X velocity is overridden to point inward: -458752 when X plus
            // the offset is 385 or more, and +458752 when it is below 128.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12430u);
            c.S1 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.S1 < 385 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)((int)c.S1 < 128 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.S1 < 128 ? 1 : 0);
                c.V0 = 4294508544u;
                mem.WriteU32(c.S2 + 8u, c.V0);
                c.V0 = (uint)((int)c.S1 < 128 ? 1 : 0);
            }
            if (c.V0 == 0u)
            {
                c.V0 = 458752u;
            }
            else
            {
                c.V0 = 458752u;
                mem.WriteU32(c.S2 + 8u, c.V0);
            }
            c.V0 = mem.ReadU16(c.S2 + 46u);
            c.V0 += 1u;
            mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }
        c.A0 = 2149056512u;
        c.A0 += 1744u;
        c.A1 = c.S2;
        c.RA = 2149171296u;
        RBO2_AnimateEntity(c, m);
        c.RA = 2149171304u;
        Dispatcher.Call(c, m, 2149208652u);
        // Each frame both velocities lose 1/32 of themselves, and Y gains 4096. For example, a Y
        // velocity of -262144 becomes -262144 + 8192 + 4096 = -249856.
        c.V0 = mem.ReadU32(c.S2 + 8u);
        c.V1 = mem.ReadU32(c.S2 + 12u);
        c.A0 = (uint)((int)c.V0 >> 5);
        c.V0 -= c.A0;
        mem.WriteU32(c.S2 + 8u, c.V0);
        c.V0 = (uint)((int)c.V1 >> 5);
        c.V1 -= c.V0;
        c.V0 = mem.ReadU16(c.S2 + 128u);
        c.V1 += 4096u;
        mem.WriteU32(c.S2 + 12u, c.V1);
        c.V0 -= 1u;
        mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
        c.V0 <<= 16;
    // Shared zero test. On the paths that arrive here, a nonzero V0 means there is nothing more to
    // do this frame.
    L23:
        if (c.V0 != 0u)
        {
            goto L36;
        }
    L24:
        c.A0 = 2u;
        c.RA = 2149171372u;
        func_801A5AD8(c, m);
        goto L36;
    // State 9 looks up sub-steps 0 to 6 in a second table. The unsigned comparison sends larger
    // sub-steps to the tail.
    L25:
        c.V1 = mem.ReadU16(c.S2 + 46u);
        c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto L36;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149187584u;
        c.At += c.V0;
        c.V0 = mem.ReadU32(c.At - 21272u);
        jumpTarget = c.V0;
        if (jumpTarget <= 2149171648u)
        {
            if (jumpTarget == 2149171424u)
            {
                goto L26;
            }
            if (jumpTarget == 2149171492u)
            {
                goto L27;
            }
            if (jumpTarget == 2149171648u)
            {
                goto L28;
            }
        }
        else if (jumpTarget <= 2149172160u)
        {
            if (jumpTarget == 2149172052u)
            {
                goto L29;
            }
            if (jumpTarget == 2149172160u)
            {
                goto L30;
            }
        }
        else
        {
            if (jumpTarget == 2149172576u)
            {
                goto L31;
            }
            if (jumpTarget == 2149172652u)
            {
                goto L34;
            }
        }
        // KNOWN INDIRECT TAIL CALL (jump table)
        Dispatcher.Call(c, m, c.V0);
        // As in state 3, this return skips the clamping tail and the register restore.
        return;
    // Sets bit 3 (value 8) in the global word at 2908, clears offset 60, points the head node at
    // (144, 104), plays sound 2035 and advances the sub-step.
    L26:
        c.T1 = mem.ReadU32(c.S2 + 124u);
        c.V0 = 2149056512u;
        c.V0 = mem.ReadU32(c.V0 + 2908u);
        c.A0 = 2035u;
        mem.WriteU16(c.S2 + 60u, (ushort)0u);
        c.V0 |= 8u;
        c.At = 2149056512u;
        mem.WriteU32(c.At + 2908u, c.V0);
        c.V0 = 144u;
        mem.WriteU16(c.T1 + 8u, (ushort)c.V0);
        c.V0 = 104u;
        mem.WriteU16(c.T1 + 10u, (ushort)c.V0);
        c.RA = 2149171476u;
        RBO2_PlaySfxPositional(c, m);
        c.V0 = mem.ReadU16(c.S2 + 46u);
        c.V0 += 1u;
        mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
    // Moves at 16 × the unit direction, since rcos and rsin are shifted left by 4. The sum dx² +
    // dy² goes to SquareRoot0. For example, dx = 3 and dy = 4 give 25, whose root 5 is below 8, so
    // the sub-step advances.
    L27:
        c.A0 = 2149056512u;
        c.A0 += 1644u;
        c.A1 = c.S2;
        c.RA = 2149171508u;
        RBO2_AnimateEntity(c, m);
        c.RA = 2149171516u;
        Dispatcher.Call(c, m, 2149208652u);
        c.T1 = mem.ReadU32(c.S2 + 124u);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
        c.A1 = (uint)(short)mem.ReadU16(c.T1 + 8u);
        c.A0 = (uint)(short)mem.ReadU16(c.T1 + 10u);
        c.S1 = c.A1 - c.V1;
        c.S3 = c.A0 - c.V0;
        c.A0 = c.S3;
        c.A1 = c.S1;
        c.RA = 2149171556u;
        SoTN_main.ratan2(c, m);
        c.S0 = c.V0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149171572u;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        c.V0 <<= 4;
        mem.WriteU32(c.S2 + 8u, c.V0);
        c.RA = 2149171588u;
        SoTN_main.rsin(c, m);
        dxSquared = (long)(int)c.S1 * (long)(int)c.S1;
        c.LO = (uint)dxSquared;
        c.HI = (uint)(dxSquared >> 32);
        c.V1 = c.LO;
        dySquared = (long)(int)c.S3 * (long)(int)c.S3;
        c.LO = (uint)dySquared;
        c.HI = (uint)(dySquared >> 32);
        c.V0 <<= 4;
        mem.WriteU32(c.S2 + 12u, c.V0);
        c.A0 = c.LO;
        c.A0 = c.V1 + c.A0;
        c.RA = 2149171628u;
        SoTN_main.SquareRoot0(c, m);
        c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
        if (c.V0 != 0u)
        {
            goto L32;
        }
        goto L36;
    // Sets byte 144 to 64, byte 108 to 128 and offset 152 to 0, and sets bit 3 of byte 25. It then
    // fills the first three nodes of the list. Each node gets byte +7 = 3, the record's X in +8,
    // +20, +32 and +44, 0 in +10 and +22, 256 in +34 and +46, 192 in +38 and 51 in +50.
    L28:
        c.V0 = 64u;
        c.T1 = mem.ReadU32(c.S2 + 124u);
        c.V1 = 128u;
        mem.WriteU8(c.S2 + 144u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 25u);
        c.A2 = 3u;
        mem.WriteU16(c.S2 + 152u, (ushort)0u);
        mem.WriteU8(c.S2 + 108u, (byte)c.V1);
        c.V0 |= 8u;
        mem.WriteU8(c.S2 + 25u, (byte)c.V0);
        mem.WriteU8(c.T1 + 7u, (byte)c.A2);
        c.V0 = mem.ReadU16(c.S2 + 2u);
        mem.WriteU16(c.T1 + 32u, (ushort)c.V0);
        mem.WriteU16(c.T1 + 8u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 2u);
        c.A1 = 256u;
        mem.WriteU16(c.T1 + 22u, (ushort)0u);
        mem.WriteU16(c.T1 + 10u, (ushort)0u);
        mem.WriteU16(c.T1 + 46u, (ushort)c.A1);
        mem.WriteU16(c.T1 + 34u, (ushort)c.A1);
        mem.WriteU16(c.T1 + 44u, (ushort)c.V0);
        mem.WriteU16(c.T1 + 20u, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 144u);
        c.T0 = 192u;
        // Three equal bytes are packed into the word at +4 and copied into the +16, +28 and +40
        // words. In the first node all four words carry the byte 144 value. The second and third
        // nodes get zeros in different slots, as written below.
        mem.WriteU8(c.T1 + 6u, (byte)c.V0);
        mem.WriteU8(c.T1 + 5u, (byte)c.V0);
        mem.WriteU8(c.T1 + 4u, (byte)c.V0);
        c.V0 = mem.ReadU32(c.T1 + 4u);
        c.V1 = mem.ReadU32(c.T1 + 4u);
        c.A0 = mem.ReadU32(c.T1 + 4u);
        c.A3 = 51u;
        mem.WriteU16(c.T1 + 38u, (ushort)c.T0);
        mem.WriteU16(c.T1 + 50u, (ushort)c.A3);
        mem.WriteU32(c.T1 + 16u, c.V0);
        mem.WriteU32(c.T1 + 28u, c.V1);
        mem.WriteU32(c.T1 + 40u, c.A0);
        c.T1 = mem.ReadU32(c.T1);
        mem.WriteU8(c.T1 + 7u, (byte)c.A2);
        c.V0 = mem.ReadU16(c.S2 + 2u);
        mem.WriteU16(c.T1 + 32u, (ushort)c.V0);
        mem.WriteU16(c.T1 + 8u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 2u);
        mem.WriteU8(c.T1 + 6u, (byte)0u);
        mem.WriteU8(c.T1 + 5u, (byte)0u);
        mem.WriteU8(c.T1 + 4u, (byte)0u);
        c.V1 = mem.ReadU32(c.T1 + 4u);
        mem.WriteU16(c.T1 + 22u, (ushort)0u);
        mem.WriteU16(c.T1 + 10u, (ushort)0u);
        mem.WriteU16(c.T1 + 46u, (ushort)c.A1);
        mem.WriteU16(c.T1 + 34u, (ushort)c.A1);
        mem.WriteU16(c.T1 + 44u, (ushort)c.V0);
        mem.WriteU16(c.T1 + 20u, (ushort)c.V0);
        mem.WriteU32(c.T1 + 28u, c.V1);
        c.V0 = mem.ReadU8(c.S2 + 144u);
        mem.WriteU8(c.T1 + 18u, (byte)c.V0);
        mem.WriteU8(c.T1 + 17u, (byte)c.V0);
        mem.WriteU8(c.T1 + 16u, (byte)c.V0);
        c.V0 = mem.ReadU32(c.T1 + 16u);
        mem.WriteU16(c.T1 + 38u, (ushort)c.T0);
        mem.WriteU16(c.T1 + 50u, (ushort)c.A3);
        mem.WriteU32(c.T1 + 40u, c.V0);
        c.T1 = mem.ReadU32(c.T1);
        mem.WriteU8(c.T1 + 7u, (byte)c.A2);
        c.V0 = mem.ReadU16(c.S2 + 2u);
        mem.WriteU16(c.T1 + 32u, (ushort)c.V0);
        mem.WriteU16(c.T1 + 8u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 2u);
        mem.WriteU16(c.T1 + 22u, (ushort)0u);
        mem.WriteU16(c.T1 + 10u, (ushort)0u);
        mem.WriteU16(c.T1 + 46u, (ushort)c.A1);
        mem.WriteU16(c.T1 + 34u, (ushort)c.A1);
        mem.WriteU16(c.T1 + 44u, (ushort)c.V0);
        mem.WriteU16(c.T1 + 20u, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 144u);
        mem.WriteU8(c.T1 + 6u, (byte)c.V0);
        mem.WriteU8(c.T1 + 5u, (byte)c.V0);
        mem.WriteU8(c.T1 + 4u, (byte)c.V0);
        c.V0 = mem.ReadU32(c.T1 + 4u);
        mem.WriteU8(c.T1 + 18u, (byte)0u);
        mem.WriteU8(c.T1 + 17u, (byte)0u);
        mem.WriteU8(c.T1 + 16u, (byte)0u);
        c.V1 = mem.ReadU32(c.T1 + 16u);
        c.A0 = 1590u;
        mem.WriteU16(c.T1 + 38u, (ushort)c.T0);
        mem.WriteU16(c.T1 + 50u, (ushort)c.A3);
        mem.WriteU32(c.T1 + 28u, c.V0);
        c.V0 = 32u;
        mem.WriteU32(c.T1 + 40u, c.V1);
        // Loads the counter with 32, plays sound 1590 and advances to L29 in the same frame.
        mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
        c.RA = 2149172036u;
        RBO2_PlaySfxPositional(c, m);
        c.V0 = mem.ReadU16(c.S2 + 46u);
        c.V0 += 1u;
        mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
    // Each frame the second node's left edge moves 2 left and the third node's right edge moves 2
    // right. Once the right edge is 48 past the record's X, which takes 24 frames, sound 2036
    // plays and the sub-step advances.
    L29:
        c.T1 = mem.ReadU32(c.S2 + 124u);
        c.T1 = mem.ReadU32(c.T1);
        c.V0 = mem.ReadU16(c.T1 + 32u);
        c.V0 -= 2u;
        mem.WriteU16(c.T1 + 32u, (ushort)c.V0);
        mem.WriteU16(c.T1 + 8u, (ushort)c.V0);
        c.T1 = mem.ReadU32(c.T1);
        c.V0 = mem.ReadU16(c.T1 + 44u);
        c.V0 += 2u;
        c.V1 = c.V0;
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        mem.WriteU16(c.T1 + 44u, (ushort)c.V1);
        mem.WriteU16(c.T1 + 20u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        c.V0 -= 48u;
        if (c.V1 != c.V0)
        {
            goto L36;
        }
        c.A0 = 2036u;
        c.RA = 2149172152u;
        RBO2_PlaySfxPositional(c, m);
        goto L32;
    L30:
        c.A1 = 0u;
        c.V0 = mem.ReadU16(c.S2 + 152u);
        c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        c.V0 += 4u;
        c.V1 = c.V0 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.S1 = c.A0 - c.V1;
        if ((int)c.S1 >= 0)
        {
            mem.WriteU16(c.S2 + 152u, (ushort)c.V0);
        }
        else
        {
            mem.WriteU16(c.S2 + 152u, (ushort)c.V0);
            c.A1 = 1u;
            c.S1 = 0u;
        }
        c.T1 = mem.ReadU32(c.S2 + 124u);
        // The inner nodes span from the left to the right edge. The outer nodes trail each edge by
        // 48 units.
        c.V1 = c.S1;
        mem.WriteU16(c.T1 + 32u, (ushort)c.V1);
        mem.WriteU16(c.T1 + 8u, (ushort)c.V1);
        c.T1 = mem.ReadU32(c.T1);
        c.V0 = c.S1 - 48u;
        mem.WriteU16(c.T1 + 32u, (ushort)c.V0);
        mem.WriteU16(c.T1 + 8u, (ushort)c.V0);
        mem.WriteU16(c.T1 + 44u, (ushort)c.V1);
        mem.WriteU16(c.T1 + 20u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 152u);
        c.S1 = c.V1 + c.V0;
        c.V0 = (uint)((int)c.S1 < 257 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.A1 += 1u;
            c.S1 = 256u;
        }
        c.T1 = mem.ReadU32(c.S2 + 124u);
        c.V0 = c.S1;
        mem.WriteU16(c.T1 + 44u, (ushort)c.V0);
        mem.WriteU16(c.T1 + 20u, (ushort)c.V0);
        c.T1 = mem.ReadU32(c.T1);
        c.T1 = mem.ReadU32(c.T1);
        c.V1 = c.S1 + 48u;
        mem.WriteU16(c.T1 + 32u, (ushort)c.V0);
        mem.WriteU16(c.T1 + 8u, (ushort)c.V0);
        mem.WriteU16(c.T1 + 44u, (ushort)c.V1);
        mem.WriteU16(c.T1 + 20u, (ushort)c.V1);
        // Byte 108 drops by 8 per frame (adding 248 wraps within the byte) until it reaches 0,
        // which takes 16 frames from 128. Byte 144 rises by 8 while it is below 240, ending at 240
        // from a start of 64.
        c.V0 = mem.ReadU8(c.S2 + 108u);
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU8(c.S2 + 108u);
            c.V0 += 248u;
            mem.WriteU8(c.S2 + 108u, (byte)c.V0);
        }
        c.V0 = mem.ReadU8(c.S2 + 144u);
        c.V0 = (uint)(c.V0 < 240u ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU8(c.S2 + 144u);
            c.V0 += 8u;
            mem.WriteU8(c.S2 + 144u, (byte)c.V0);
        }
        c.T1 = mem.ReadU32(c.S2 + 124u);
        c.V0 = mem.ReadU8(c.S2 + 144u);
        mem.WriteU8(c.T1 + 6u, (byte)c.V0);
        mem.WriteU8(c.T1 + 5u, (byte)c.V0);
        mem.WriteU8(c.T1 + 4u, (byte)c.V0);
        c.V0 = mem.ReadU32(c.T1 + 4u);
        c.V1 = mem.ReadU32(c.T1 + 4u);
        c.A0 = mem.ReadU32(c.T1 + 4u);
        mem.WriteU32(c.T1 + 16u, c.V0);
        mem.WriteU32(c.T1 + 28u, c.V1);
        mem.WriteU32(c.T1 + 40u, c.A0);
        c.T1 = mem.ReadU32(c.T1);
        mem.WriteU8(c.T1 + 6u, (byte)0u);
        mem.WriteU8(c.T1 + 5u, (byte)0u);
        mem.WriteU8(c.T1 + 4u, (byte)0u);
        c.V0 = mem.ReadU32(c.T1 + 4u);
        mem.WriteU32(c.T1 + 28u, c.V0);
        c.V0 = mem.ReadU8(c.S2 + 144u);
        mem.WriteU8(c.T1 + 18u, (byte)c.V0);
        mem.WriteU8(c.T1 + 17u, (byte)c.V0);
        mem.WriteU8(c.T1 + 16u, (byte)c.V0);
        c.V0 = mem.ReadU32(c.T1 + 16u);
        mem.WriteU32(c.T1 + 40u, c.V0);
        c.T1 = mem.ReadU32(c.T1);
        c.V0 = mem.ReadU8(c.S2 + 144u);
        mem.WriteU8(c.T1 + 6u, (byte)c.V0);
        mem.WriteU8(c.T1 + 5u, (byte)c.V0);
        mem.WriteU8(c.T1 + 4u, (byte)c.V0);
        c.V0 = mem.ReadU32(c.T1 + 4u);
        mem.WriteU8(c.T1 + 18u, (byte)0u);
        mem.WriteU8(c.T1 + 17u, (byte)0u);
        mem.WriteU8(c.T1 + 16u, (byte)0u);
        c.V1 = mem.ReadU32(c.T1 + 16u);
        mem.WriteU32(c.T1 + 28u, c.V0);
        // The sub-step advances only when both edges are clamped in the same frame. For example, X
        // = 128 with a spread of 132 gives -4 and 260, so A1 = 2.
        c.V0 = 2u;
        if (c.A1 != c.V0)
        {
            mem.WriteU32(c.T1 + 40u, c.V1);
            goto L36;
        }
        mem.WriteU32(c.T1 + 40u, c.V1);
        goto L32;
    // Writes 8 at +50 in every node in the list, then creates a type-27 record from this one and
    // advances the sub-step.
    L31:
        c.T1 = mem.ReadU32(c.S2 + 124u);
        if (c.T1 == 0u)
        {
            c.V0 = 8u;
        }
        else
        {
            c.V0 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.T1 + 50u, (ushort)c.V0);
                c.T1 = mem.ReadU32(c.T1);
            } while (c.T1 != 0u);
        }
        c.A0 = 27u;
        c.A2 = 2147942400u;
        c.A2 += 31320u;
        c.A1 = c.S2;
        c.RA = 2149172632u;
        RBO2_CreateEntityFromEntity(c, m);
    // L32 loads the sub-step and L33 increments it. L9 enters at L33 with V0 already loaded.
    L32:
        c.V0 = mem.ReadU16(c.S2 + 46u);
    L33:
        c.V0 += 1u;
        mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
        goto L36;
    L34:
        mem.WriteU16(c.S2 + 86u, (ushort)0u);
        goto L36;
    // State 255 prints the value at offset 86 with FntPrint. The global input halfword at 29848
    // then adjusts it: bit 7 (value 128) increments it and bit 5 (value 32) decrements it.
    L35:
        c.A1 = (uint)(short)mem.ReadU16(c.S2 + 86u);
        c.A0 = 2149187584u;
        c.A0 -= 21312u;
        c.RA = 2149172680u;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU16(c.V0 + 29848u);
        c.V0 &= 128u;
        if (c.V0 != 0u)
        {
            // Offsets 48 and 46 latch each bit, so a held bit changes the value only once. For
            // example, holding bit 7 for three frames adds 1. The latch clears on the first frame
            // the bit is off.
            c.V0 = mem.ReadU16(c.S2 + 48u);
            if (c.V0 != 0u)
            {
                goto L36;
            }
            c.V0 = mem.ReadU16(c.S2 + 86u);
            c.V1 = mem.ReadU16(c.S2 + 48u);
            c.V0 += 1u;
            c.V1 |= 1u;
            mem.WriteU16(c.S2 + 86u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 48u, (ushort)c.V1);
        }
        else
        {
            mem.WriteU16(c.S2 + 48u, (ushort)0u);
        }
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU16(c.V0 + 29848u);
        c.V0 &= 32u;
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU16(c.S2 + 46u);
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.S2 + 86u);
                c.V1 = mem.ReadU16(c.S2 + 46u);
                c.V0 -= 1u;
                c.V1 |= 1u;
                mem.WriteU16(c.S2 + 86u, (ushort)c.V0);
                mem.WriteU16(c.S2 + 46u, (ushort)c.V1);
            }
        }
        else
        {
            mem.WriteU16(c.S2 + 46u, (ushort)0u);
        }
    // Shared tail. The screen position is the record's position plus the global offsets at 12430
    // (X) and 12434 (Y). Only the edge the velocity is heading toward is checked: X is kept within
    // 32 to 480 and Y within 80 to 224.
    L36:
        c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        c.A1 = 2147942400u;
        c.A1 = (uint)(short)mem.ReadU16(c.A1 + 12430u);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 6u);
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12434u);
        c.S3 = c.V1 + c.V0;
        c.V0 = mem.ReadU32(c.S2 + 8u);
        // For example, with an offset of 100, X = 400 and a positive X velocity give 500, which is
        // 481 or more, so X is rewritten to 480 - 100 = 380.
        if ((int)c.V0 >= 0)
        {
            c.S1 = c.A0 + c.A1;
        }
        else
        {
            c.S1 = c.A0 + c.A1;
            c.V0 = (uint)((int)c.S1 < 32 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 32u;
                goto L38;
            }
            c.V0 = 32u;
            c.V0 -= c.A1;
            goto L37;
        }
        c.V0 = (uint)((int)c.S1 < 481 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = 480u;
            goto L38;
        }
        c.V0 = 480u;
        c.V0 -= c.A1;
    L37:
        mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
    L38:
        c.V0 = mem.ReadU32(c.S2 + 12u);
        // A negative Y velocity with a screen Y below 80 sets Y to 80 minus the offset. A
        // non-negative Y velocity with a screen Y of 225 or more sets Y to 224 minus the offset.
        if ((int)c.V0 >= 0)
        {
            c.V0 = (uint)((int)c.S3 < 225 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.S3 < 225 ? 1 : 0);
            c.V0 = (uint)((int)c.S3 < 80 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 80u;
                goto L40;
            }
            c.V0 = 80u;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 12434u);
            c.V0 -= c.V1;
            goto L39;
        }
        if (c.V0 != 0u)
        {
            c.V0 = 224u;
            goto L40;
        }
        c.V0 = 224u;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU16(c.V1 + 12434u);
        c.V0 -= c.V1;
    L39:
        mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
    L40:
        c.RA = mem.ReadU32(c.SP + 40u);
        c.S3 = mem.ReadU32(c.SP + 36u);
        c.S2 = mem.ReadU32(c.SP + 32u);
        c.S1 = mem.ReadU32(c.SP + 28u);
        c.S0 = mem.ReadU32(c.SP + 24u);
        c.SP += 48u;
    }
}
