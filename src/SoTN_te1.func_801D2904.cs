/*
 * Runs one update of a state machine for the entity whose address arrives in A0. That address
 * stays in S3 for the whole call, registers live in CpuContext, and entity fields are read and
 * written through PSMemory at fixed offsets from it. The halfword at +44 selects the step (0, 1,
 * 2, 3, 4, 5, 8 or 255), and the halfword at +46 selects a sub-step within it. Step 0 creates
 * sixteen child entities in the 188-byte slots directly after this one, and later steps count,
 * move or destroy those same slots. Most paths end in a shared tail that, while flag bit 0x100 at
 * +52 is clear, turns the angle at +30, places the children on two rings with rcos and rsin, and
 * may create one more entity.
 */
namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;

public static partial class SoTN_te1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D2904(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Reserves a 56-byte frame. Offsets 16 to 48 hold S0 to S7 and RA, and the common epilogue
        // restores them from the same slots.
        c.SP = c.SP - 56;
        mem.WriteU32(address: c.SP + 28, value: c.S3);
        // S3 keeps the entity address from here on, so every +N below is relative to it unless
        // another base is named.
        c.S3 = c.A0;
        mem.WriteU32(address: c.SP + 48, value: c.RA);
        mem.WriteU32(address: c.SP + 44, value: c.S7);
        mem.WriteU32(address: c.SP + 40, value: c.S6);
        mem.WriteU32(address: c.SP + 36, value: c.S5);
        mem.WriteU32(address: c.SP + 32, value: c.S4);
        mem.WriteU32(address: c.SP + 24, value: c.S2);
        mem.WriteU32(address: c.SP + 20, value: c.S1);
        mem.WriteU32(address: c.SP + 16, value: c.S0);
        // If flag bit 0x100 is set while the step is below 8, the routine at the fixed address is
        // dispatched with A0 = 8. Steps 8 and 255 skip this check.
        c.V0 = mem.ReadU32(address: c.S3 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(address: c.S3 + 44);
            c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = 8;
                // RA gets a fixed value before each call. The caller's RA was saved at entry and
                // is reloaded at the end, so these writes do not escape the method.
                c.RA = 2149394784u;
                Dispatcher.Call(context: c, memory: m, func: 2149336440u);
            }
        }
        // The step is read again here, so any value the dispatched call left at +44 is the one the
        // branches below see.
        c.V1 = mem.ReadU16(address: c.S3 + 44);
        c.A0 = 3;
        // Step 3 goes to the block after the init code, 1 to L0, 2 to L1, 0 into the init code, 4
        // to L5, 5 to L8, 8 to L15 and 255 to L21. Any other value goes straight to the tail L22.
        // L5 compares its sub-step against the V0 = 1 set just before its jump.
        if (c.V1 == c.A0)
        {
            c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = 1;
                if (c.V1 == c.A0)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    goto L0;
                }
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L1;
                }
                if (c.V1 != 0)
                {
                    goto L22;
                }
            }
            else
            {
                c.V0 = 5;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                    goto L8;
                }
                c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                    goto L5;
                }
                c.V0 = 1;
                c.V0 = 8;
                if (c.V1 == c.V0)
                {
                    c.V0 = 255;
                    goto L15;
                }
                c.V0 = 255;
                if (c.V1 != c.V0)
                {
                    goto L22;
                }
                goto L21;
            }
            // Step 0: TE1_InitializeEntity gets a fixed table address in A0, then fields +86, +24,
            // +16 and +18 are set.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2912u;
            c.RA = 2149394908u;
            TE1_InitializeEntity(c, m);
            c.A0 = 1;
            c.V0 = 1;
            mem.WriteU16(address: c.S3 + 86, value: (ushort)c.V0);
            c.V0 = 48;
            mem.WriteU8(address: c.S3 + 24, value: (byte)c.V0);
            c.V0 = 4;
            mem.WriteU16(address: c.S3 + 16, value: (ushort)0);
            mem.WriteU16(address: c.S3 + 18, value: (ushort)c.V0);
            // Calls through a function pointer read from a fixed global slot, with A0 = A1 = 1.
            // The result is sign-extended from 16 bits and used as an index. A result of -1
            // destroys this entity and exits through the epilogue, skipping the tail.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(address: c.V0 - 14668);
            c.A1 = 1;
            c.RA = 2149394960u;
            Dispatcher.Call(context: c, memory: m, func: c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 != c.V0)
            {
                c.V0 = c.A1 << 1;
            }
            else
            {
                c.V0 = c.A1 << 1;
                c.A0 = c.S3;
                c.RA = 2149394988u;
                TE1_DestroyEntity(c, m);
                goto L24;
            }
            // Converts the index to a byte offset: ((i*2 + i)*4 + i)*4 = 52*i, so index 2 gives
            // 104. This is added to a fixed base to form a record pointer.
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 27292u;
            c.A0 = c.V0 + c.V1;
            c.S2 = c.S3 + 188u;
            c.S0 = 0u;
            c.V0 = mem.ReadU32(address: c.S3 + 52);
            c.V1 = 8388608;
            // The index goes to +100 and the record pointer to +124. Steps 4 and 5 reach the
            // record through +124, and flag bit 0x800000 is set.
            mem.WriteU32(address: c.S3 + 100, value: c.A1);
            mem.WriteU32(address: c.S3 + 124, value: c.A0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(address: c.S3 + 52, value: c.V0);
            c.V0 = 2;
            // Fills fixed record fields: bytes +12 and +13 get 2, bytes +4 to +6 get 192, and
            // halfwords +38 and +50 get 192 and 10.
            mem.WriteU8(address: c.A0 + 13, value: (byte)c.V0);
            mem.WriteU8(address: c.A0 + 12, value: (byte)c.V0);
            c.V0 = 192;
            mem.WriteU8(address: c.A0 + 6, value: (byte)c.V0);
            mem.WriteU8(address: c.A0 + 5, value: (byte)c.V0);
            mem.WriteU8(address: c.A0 + 4, value: (byte)c.V0);
            c.V0 = 192;
            mem.WriteU16(address: c.A0 + 38, value: (ushort)c.V0);
            c.V0 = 10;
            mem.WriteU16(address: c.A0 + 50, value: (ushort)c.V0);
            // Creates 12 children with A0 = 63 in the slots at +188, +376 and so on, each with +48
            // = 0. S2 advances once more after the loop, because the in-loop advance is skipped on
            // the last pass, so the next loop starts at slot 13.
            do
            {
                // Each pass of this and every other loop in the method calls Interrupts.Poll
                // before doing its work.
                Interrupts.Poll(c, m);
                c.A0 = 63;
                c.A1 = c.S3;
                c.A2 = c.S2;
                c.RA = 2149395116u;
                TE1_CreateEntityFromEntity(c, m);
                mem.WriteU16(address: c.S2 + 48, value: (ushort)0);
                c.S0 = c.S0 + 1;
                c.V0 = (uint)((int)c.S0 < 12 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S2 = c.S2 + 188;
            } while (true);
            c.S2 = c.S2 + 188;
            c.S0 = 0;
            c.S1 = 1;
            // Creates four more children in slots 13 to 16 with +48 = 1. The 16 consecutive slots
            // are what the counting, ring and destroy loops later walk.
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = 63;
                c.A1 = c.S3;
                c.A2 = c.S2;
                c.RA = 2149395160u;
                TE1_CreateEntityFromEntity(c, m);
                mem.WriteU16(address: c.S2 + 48, value: (ushort)c.S1);
                c.S0 = c.S0 + 1;
                c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S2 = c.S2 + 188;
            } while (true);
            c.S2 = c.S2 + 188;
            // Moves to step 1 by writing +44 directly. It sets the ring size +162 to 48 and +130
            // to 16, and clears +132 so the tail does not yet turn the angle or place children.
            c.V0 = 1;
            mem.WriteU16(address: c.S3 + 44, value: (ushort)c.V0);
            c.V0 = 48;
            mem.WriteU16(address: c.S3 + 162, value: (ushort)c.V0);
            c.V0 = 16;
            mem.WriteU16(address: c.S3 + 132, value: (ushort)0);
            mem.WriteU16(address: c.S3 + 130, value: (ushort)c.V0);
            goto L22;
        // Step 1: dispatches the routine at a second fixed address. When its signed result is
        // below 64, the first routine is dispatched with A0 = 2; otherwise nothing changes this
        // call.
        L0:
            c.RA = 2149395220u;
            Dispatcher.Call(context: c, memory: m, func: 2149333476u);
            c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto L22;
            }
            c.A0 = 2;
            c.RA = 2149395240u;
            Dispatcher.Call(context: c, memory: m, func: 2149336440u);
            goto L22;
        // Step 2, sub-step 0: sets +128 = 128 and +132 = 1, writes 2 to +44 of all 16 children
        // (the counter runs 15 down to -1), bumps the sub-step, and falls into the count below in
        // the same call. Sub-step 1 jumps straight to the count, comparing against A0, which still
        // holds 1 from the step branches.
        L1:
            c.V0 = mem.ReadU16(address: c.S3 + 46);
            if (c.V0 == 0)
            {
                c.S2 = c.S3 + 188;
            }
            else
            {
                c.S2 = c.S3 + 188;
                if (c.V0 == c.A0)
                {
                    c.S1 = 0;
                    goto L2;
                }
                c.S1 = 0;
                goto L22;
            }
            c.V1 = 2;
            c.S0 = 15;
            c.V0 = 128;
            mem.WriteU16(address: c.S3 + 128, value: (ushort)c.V0);
            c.V0 = 1;
            mem.WriteU16(address: c.S3 + 132, value: (ushort)c.V0);
            do
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(address: c.S2 + 44, value: (ushort)c.V1);
                c.S0 = c.S0 - 1;
                if ((int)c.S0 < 0)
                {
                    break;
                }
                c.S2 = c.S2 + 188;
            } while (true);
            c.S2 = c.S2 + 188;
            c.V0 = mem.ReadU16(address: c.S3 + 46);
            c.V0 = c.V0 + 1;
            mem.WriteU16(address: c.S3 + 46, value: (ushort)c.V0);
            c.S1 = 0;
        // Counts children whose +44 is 4 or whose flag bit 0x100 is set. V1 walks the children's
        // flag words at +240, which is slot offset +52, so V1 - 8 is that child's +44.
        L2:
            c.S0 = 0;
            c.A0 = 4;
            c.V1 = c.S3 + 240;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(address: c.V1 - 8);
                if (c.V0 != c.A0)
                {
                    c.V0 = mem.ReadU32(address: c.V1);
                    c.V0 = c.V0 & 256;
                    if (c.V0 == 0)
                    {
                        goto L3;
                    }
                }
                c.S1 = c.S1 + 1;
            L3:
                c.S0 = c.S0 + 1;
                c.V0 = (uint)((int)c.S0 < 16 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.V1 + 188;
            } while (true);
            c.V1 = c.V1 + 188;
            c.V0 = 16;
            // Only when all 16 children qualify does it write 3 to every child's +60 and dispatch
            // with A0 = 3. With 15 or fewer, it waits for a later call.
            if (c.S1 != c.V0)
            {
                c.S2 = c.S3 + 188;
                goto L22;
            }
            c.S2 = c.S3 + 188;
            c.V0 = 3;
            c.S0 = 15;
            do
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(address: c.S2 + 60, value: (ushort)c.V0);
                c.S0 = c.S0 - 1;
                if ((int)c.S0 < 0)
                {
                    break;
                }
                c.S2 = c.S2 + 188;
            } while (true);
            c.S2 = c.S2 + 188;
            c.A0 = 3;
            c.RA = 2149395452u;
            Dispatcher.Call(context: c, memory: m, func: 2149336440u);
            goto L22;
        }
        // Step 3, sub-step 0: loads a countdown of 16 into +128, clears +158, moves to sub-step 1
        // and falls into the countdown. Sub-steps other than 0 and 1 do nothing.
        c.V1 = mem.ReadU16(address: c.S3 + 46);
        if (c.V1 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                goto L22;
            }
            goto L4;
        }
        c.V1 = mem.ReadU16(address: c.S3 + 46);
        c.V0 = 16;
        mem.WriteU16(address: c.S3 + 128, value: (ushort)c.V0);
        mem.WriteU16(address: c.S3 + 158, value: (ushort)0);
        c.V1 = c.V1 + 1;
        mem.WriteU16(address: c.S3 + 46, value: (ushort)c.V1);
    // Decrements +128 and tests only its low 16 bits. Starting from 16, the dispatch with A0 = 4
    // at L14 happens on the 16th pass, counting the first.
    L4:
        c.V0 = mem.ReadU16(address: c.S3 + 128);
        c.V0 = c.V0 - 1;
        mem.WriteU16(address: c.S3 + 128, value: (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            goto L22;
        }
        goto L14;
    // Step 4: sub-steps 0 and 1 reach the target pick below, with sub-step 0 first running its
    // setup. Sub-step 2 goes to L6, and sub-step 3 to L7, matched against A0, which still holds 3
    // from before the step branches.
    L5:
        c.V1 = mem.ReadU16(address: c.S3 + 46);
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto L22;
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    goto L6;
                }
                if (c.V1 != c.A0)
                {
                    goto L22;
                }
                goto L7;
            }
            // Random_te1 masked to 0..3, plus 3, gives 3 to 6. This is the number of near passes
            // L7 counts down in +148.
            c.RA = 2149395628u;
            Random_te1(c, m);
            c.V0 = c.V0 & 3;
            c.V0 = c.V0 + 3;
            mem.WriteU16(address: c.S3 + 148, value: (ushort)c.V0);
            c.V0 = mem.ReadU16(address: c.S3 + 46);
            c.V1 = 1;
            mem.WriteU16(address: c.S3 + 132, value: (ushort)c.V1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(address: c.S3 + 46, value: (ushort)c.V0);
        }
        // Picks the angle 512 + 4*random and an offset of 96 along it. Each rcos or rsin result x
        // becomes ((x*3) << 5) >> 12, so a result of 4096 gives 96.
        c.RA = 2149395668u;
        Random_te1(c, m);
        c.V0 = c.V0 << 2;
        c.S5 = c.V0 + 512;
        c.A0 = c.S5;
        c.RA = 2149395684u;
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        c.S6 = (uint)((int)c.V1 >> 12);
        c.A0 = c.S5;
        c.RA = 2149395708u;
        SoTN_main.rsin(c, m);
        long product0 = (long)(int)c.S6 * (long)(int)c.S6;
        c.LO = (uint)product0;
        c.HI = (uint)(product0 >> 32);
        // The sine term is negated before the shift, so S4 has the opposite sign to rsin's result.
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        c.A1 = c.LO;
        c.V1 = 0u - c.V1;
        c.S4 = (uint)((int)c.V1 >> 12);
        long product1 = (long)(int)c.S4 * (long)(int)c.S4;
        c.LO = (uint)product1;
        c.HI = (uint)(product1 >> 32);
        // The record's target point, at +8 and +10, is a pair of fixed global halfwords plus this
        // offset.
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(address: c.V0 + 11914);
        c.A0 = mem.ReadU32(address: c.S3 + 124);
        c.V0 = c.V0 + c.S6;
        mem.WriteU16(address: c.A0 + 8, value: (ushort)c.V0);
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(address: c.V0 + 11918);
        c.V0 = c.V0 + c.S4;
        mem.WriteU16(address: c.A0 + 10, value: (ushort)c.V0);
        // The square root of S6² + S4² from SquareRoot0 becomes the target at +156, negated when
        // S6 is negative. Then +128 gets 128, and the sub-step moves to 2 in the same call.
        c.A0 = c.LO;
        c.A0 = c.A1 + c.A0;
        c.RA = 2149395792u;
        SoTN_main.SquareRoot0(c, m);
        if ((int)c.S6 >= 0)
        {
            c.S1 = c.V0;
        }
        else
        {
            c.S1 = c.V0;
            c.S1 = 0u - c.S1;
        }
        c.V0 = mem.ReadU16(address: c.S3 + 46);
        c.V1 = 128;
        mem.WriteU16(address: c.S3 + 156, value: (ushort)c.S1);
        mem.WriteU16(address: c.S3 + 128, value: (ushort)c.V1);
        c.V0 = c.V0 + 1;
        mem.WriteU16(address: c.S3 + 46, value: (ushort)c.V0);
    // Sub-step 2: TE1_StepTowards moves +158 toward the signed +156 with A2 = 4. A non-zero return
    // advances to sub-step 3 through L18.
    L6:
        c.A0 = c.S3 + 158;
        c.A1 = (uint)(short)mem.ReadU16(address: c.S3 + 156);
        c.A2 = 4;
        c.RA = 2149395844u;
        TE1_StepTowards(c, m);
        if (c.V0 != 0)
        {
            goto L18;
        }
        goto L22;
    // Sub-step 3: after func_801C3A98, +128 counts down. At zero, the sub-step returns to 1 so a
    // new target is picked next call, while the rest of this block still runs now.
    L7:
        c.RA = 2149395868u;
        func_801C3A98(c, m);
        c.V0 = mem.ReadU16(address: c.S3 + 128);
        c.V0 = c.V0 - 1;
        mem.WriteU16(address: c.S3 + 128, value: (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            mem.WriteU16(address: c.S3 + 46, value: (ushort)c.V0);
        }
        // S6 is the record's +8 minus the entity halfword +2, and S4 is the record's +10 minus +6,
        // both read as signed values.
        c.A0 = mem.ReadU32(address: c.S3 + 124);
        c.V0 = (uint)(short)mem.ReadU16(address: c.S3 + 2);
        c.V1 = (uint)(short)mem.ReadU16(address: c.A0 + 8);
        c.S6 = c.V1 - c.V0;
        long product3 = (long)(int)c.S6 * (long)(int)c.S6;
        c.LO = (uint)product3;
        c.HI = (uint)(product3 >> 32);
        c.V1 = (uint)(short)mem.ReadU16(address: c.A0 + 10);
        c.V0 = (uint)(short)mem.ReadU16(address: c.S3 + 6);
        c.A1 = c.LO;
        c.S4 = c.V1 - c.V0;
        long product4 = (long)(int)c.S4 * (long)(int)c.S4;
        c.LO = (uint)product4;
        c.HI = (uint)(product4 >> 32);
        c.A0 = c.LO;
        c.A0 = c.A1 + c.A0;
        c.RA = 2149395960u;
        SoTN_main.SquareRoot0(c, m);
        // Halves the distance, rounding toward zero (the sign bit is added before the arithmetic
        // shift, so -3 gives -1), then caps it at 48. A distance of 130 gives 65, then 48.
        c.V1 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.S1 = (uint)((int)c.V1 >> 1);
        c.V0 = (uint)((int)c.S1 < 49 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = c.S4;
        }
        else
        {
            c.A0 = c.S4;
            c.S1 = 48;
        }
        // ratan2(S4, S6) gives the heading. The velocity words +8 and +12 become S1 times its rcos
        // and rsin, so speed falls as the gap closes.
        c.A1 = c.S6;
        c.RA = 2149395996u;
        SoTN_main.ratan2(c, m);
        c.S5 = c.V0;
        c.A0 = c.S5;
        c.RA = 2149396008u;
        SoTN_main.rcos(c, m);
        long product5 = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)product5;
        c.HI = (uint)(product5 >> 32);
        c.A0 = c.S5;
        c.V0 = c.LO;
        mem.WriteU32(address: c.S3 + 8, value: c.V0);
        c.RA = 2149396028u;
        SoTN_main.rsin(c, m);
        long product6 = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)product6;
        c.HI = (uint)(product6 >> 32);
        c.V0 = c.LO;
        mem.WriteU32(address: c.S3 + 12, value: c.V0);
        // Once S1 is below 6, the sub-step returns to 1 and +148 is decremented. When +148 reaches
        // zero, after the 3 to 6 passes chosen at sub-step 0, the routine is dispatched with A0 =
        // 5.
        c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V1 = 1;
        }
        else
        {
            c.V1 = 1;
            c.V0 = mem.ReadU16(address: c.S3 + 148);
            mem.WriteU16(address: c.S3 + 46, value: (ushort)c.V1);
            c.V0 = c.V0 - 1;
            mem.WriteU16(address: c.S3 + 148, value: (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0)
            {
                c.A0 = 5;
                c.RA = 2149396088u;
                Dispatcher.Call(context: c, memory: m, func: 2149336440u);
            }
        }
        // Each call also steps +158 toward S1, negated when the x difference S6 is negative, with
        // A2 = 4.
        if ((int)c.S6 >= 0)
        {
            c.A0 = c.S3 + 158;
        }
        else
        {
            c.A0 = c.S3 + 158;
            c.S1 = 0u - c.S1;
        }
        c.A1 = c.S1;
        c.A2 = 4;
        c.RA = 2149396112u;
        TE1_StepTowards(c, m);
        goto L22;
    // Step 5: sub-steps 0 to 4 index a table of five block addresses at a fixed location. Each
    // entry is compared with the addresses of L9 to L13. Sub-steps 5 and above only run the tail.
    L8:
        c.V1 = mem.ReadU16(address: c.S3 + 46);
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L22;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149318656u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(address: c.At - 5016);
        uint jumpAddr = c.V0;
        if (jumpAddr <= 2149396196u)
        {
            if (jumpAddr == 2149396164u) goto L9;
            if (jumpAddr == 2149396196u) goto L10;
        }
        else
        {
            if (jumpAddr == 2149396232u) goto L11;
            if (jumpAddr == 2149396268u) goto L12;
            if (jumpAddr == 2149396300u) goto L13;
        }
        // An entry matching none of the five blocks is called through the dispatcher, and the
        // method returns at once.
        Dispatcher.Call(context: c, memory: m, func: c.V0);
        return;
    // Steps +158 toward 128 with A2 = 2, and advances the sub-step once TE1_StepTowards returns
    // non-zero.
    L9:
        c.A0 = c.S3 + 158;
        c.A1 = 128;
        c.A2 = 2;
        c.RA = 2149396180u;
        TE1_StepTowards(c, m);
        if (c.V0 != 0)
        {
            goto L18;
        }
        goto L22;
    // Steps +158 back toward 0. When done, it sets a 32-call wait in +128 and advances through
    // L19, using the sub-step already loaded into V0.
    L10:
        c.A0 = c.S3 + 158;
        c.A1 = 0;
        c.A2 = 2;
        c.RA = 2149396212u;
        TE1_StepTowards(c, m);
        if (c.V0 == 0)
        {
            c.V1 = 32;
            goto L22;
        }
        c.V1 = 32;
        c.V0 = mem.ReadU16(address: c.S3 + 46);
        mem.WriteU16(address: c.S3 + 128, value: (ushort)c.V1);
        goto L19;
    // Counts +128 down and advances the sub-step when its low 16 bits reach zero.
    L11:
        c.V0 = mem.ReadU16(address: c.S3 + 128);
        c.V0 = c.V0 - 1;
        mem.WriteU16(address: c.S3 + 128, value: (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            goto L22;
        }
        goto L18;
    // Adds 8 to +162 per call and advances once the signed value passes 160. From 48, that takes
    // 15 calls (48 + 15*8 = 168).
    L12:
        c.V0 = mem.ReadU16(address: c.S3 + 162);
        c.V0 = c.V0 + 8;
        mem.WriteU16(address: c.S3 + 162, value: (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 161 ? 1 : 0);
        goto L17;
    // Steps +162 toward 48 with A2 = 1. When done, it falls into L14, which dispatches with A0 =
    // 4.
    L13:
        c.A0 = c.S3 + 162;
        c.A1 = 48;
        c.A2 = 1;
        c.RA = 2149396316u;
        TE1_StepTowards(c, m);
        if (c.V0 == 0)
        {
            goto L22;
        }
    L14:
        c.A0 = 4;
        c.RA = 2149396332u;
        Dispatcher.Call(context: c, memory: m, func: 2149336440u);
        goto L22;
    // Step 8: sub-step 0 goes to L16, 1 to the block after L16, and 2 to L20. Other sub-steps only
    // reach the tail.
    L15:
        c.V1 = mem.ReadU16(address: c.S3 + 46);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.S0 = 0;
                    goto L16;
                }
                c.S0 = 0;
                goto L22;
            }
            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                c.S1 = 0;
                goto L20;
            }
            c.S1 = 0;
            goto L22;
        // Sets flag bit 0x100 on all 16 children, which makes the tail's ring loops stop writing
        // their +136 and +140. It then clears +60 and +30, sets bit 4 of byte +25, and moves to
        // sub-step 1.
        L16:
            mem.WriteU16(address: c.S3 + 60, value: (ushort)0);
            c.V1 = c.S3 + 240;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(address: c.V1);
                c.S0 = c.S0 + 1;
                c.V0 = c.V0 | 256;
                mem.WriteU32(address: c.V1, value: c.V0);
                c.V0 = (uint)((int)c.S0 < 16 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.V1 + 188;
            } while (true);
            c.V1 = c.V1 + 188;
            c.V1 = mem.ReadU16(address: c.S3 + 46);
            c.V0 = mem.ReadU8(address: c.S3 + 25);
            mem.WriteU16(address: c.S3 + 30, value: (ushort)0);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 | 4;
            mem.WriteU8(address: c.S3 + 25, value: (byte)c.V0);
            mem.WriteU16(address: c.S3 + 46, value: (ushort)c.V1);
            goto L22;
        }
        // Sub-step 1: after func_801C3A98, adds 6144 to the velocity word +12 each call and lowers
        // +30 by 4.
        c.RA = 2149396476u;
        func_801C3A98(c, m);
        c.V0 = mem.ReadU32(address: c.S3 + 12);
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(address: c.V1 - 14252);
        c.V0 = c.V0 + 6144;
        mem.WriteU32(address: c.S3 + 12, value: c.V0);
        c.V0 = mem.ReadU16(address: c.S3 + 30);
        c.V1 = c.V1 & 7;
        c.V0 = c.V0 - 4;
        // When the global word's low three bits are zero, TE1_PlaySfxPositional is called with A0
        // = 1617. TE1_AllocEntity then searches a range of 6016 bytes (32 slots of 188) from a
        // fixed base. A zero result skips creation; otherwise a child is made with A0 = 2 and +48
        // = 3.
        if (c.V1 != 0)
        {
            mem.WriteU16(address: c.S3 + 30, value: (ushort)c.V0);
        }
        else
        {
            mem.WriteU16(address: c.S3 + 30, value: (ushort)c.V0);
            c.A0 = 1617;
            c.RA = 2149396524u;
            TE1_PlaySfxPositional(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 11512;
            c.A1 = c.A0 + 6016;
            c.RA = 2149396540u;
            TE1_AllocEntity(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S3;
                c.A2 = c.S2;
                c.RA = 2149396564u;
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = 3;
                mem.WriteU16(address: c.S2 + 48, value: (ushort)c.V0);
            }
        }
        // Advances the sub-step once the signed halfword +6 reaches 353. L17 also receives L12's
        // comparison, so both share the advance-or-wait test.
        c.V0 = (uint)(short)mem.ReadU16(address: c.S3 + 6);
        c.V0 = (uint)((int)c.V0 < 353 ? 1 : 0);
    L17:
        if (c.V0 != 0)
        {
            goto L22;
        }
    L18:
        c.V0 = mem.ReadU16(address: c.S3 + 46);
    L19:
        c.V0 = c.V0 + 1;
        mem.WriteU16(address: c.S3 + 46, value: (ushort)c.V0);
        goto L22;
    // Sub-step 2: counts children whose signed +86 is zero. Only when all 16 are does
    // TE1_DestroyEntity run on this entity and its 16 children (17 slots from S3), and the method
    // then exits without the tail.
    L20:
        c.S2 = c.S3 + 188;
        c.S0 = 15;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)(short)mem.ReadU16(address: c.S2 + 86);
            if (c.V0 != 0)
            {
                c.S0 = c.S0 - 1;
            }
            else
            {
                c.S0 = c.S0 - 1;
                c.S1 = c.S1 + 1;
            }
            if ((int)c.S0 < 0)
            {
                break;
            }
            c.S2 = c.S2 + 188;
        } while (true);
        c.S2 = c.S2 + 188;
        c.S0 = 16;
        if (c.S1 != c.S0)
        {
            c.S2 = c.S3;
            goto L22;
        }
        c.S2 = c.S3;
        c.S0 = 0;
        do
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S2;
            c.RA = 2149396672u;
            TE1_DestroyEntity(c, m);
            c.S0 = c.S0 + 1;
            c.V0 = (uint)((int)c.S0 < 17 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.S2 = c.S2 + 188;
        } while (true);
        c.S2 = c.S2 + 188;
        goto L24;
    // Step 255: FntPrint prints +86 using the format string at a fixed address, then two bits of a
    // global halfword adjust +86.
    L21:
        c.A1 = (uint)(short)mem.ReadU16(address: c.S3 + 86);
        c.A0 = 2149318656u;
        c.A0 = c.A0 - 5032;
        c.RA = 2149396716u;
        SoTN_main.FntPrint(c, m);
        // Bit 128 adds one to +86 only on the call where it is first seen set; +48 is the latch
        // and is cleared while the bit is clear. Bit 32 subtracts one the same way, using +46 as
        // its latch.
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU16(address: c.V0 + 28488);
        c.V0 = c.V0 & 128;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(address: c.S3 + 48);
            if (c.V0 != 0)
            {
                goto L22;
            }
            c.V0 = mem.ReadU16(address: c.S3 + 86);
            c.V1 = mem.ReadU16(address: c.S3 + 48);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 | 1;
            mem.WriteU16(address: c.S3 + 86, value: (ushort)c.V0);
            mem.WriteU16(address: c.S3 + 48, value: (ushort)c.V1);
        }
        else
        {
            mem.WriteU16(address: c.S3 + 48, value: (ushort)0);
        }
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU16(address: c.V0 + 28488);
        c.V0 = c.V0 & 32;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(address: c.S3 + 46);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(address: c.S3 + 86);
                c.V1 = mem.ReadU16(address: c.S3 + 46);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 | 1;
                mem.WriteU16(address: c.S3 + 86, value: (ushort)c.V0);
                mem.WriteU16(address: c.S3 + 46, value: (ushort)c.V1);
            }
        }
        else
        {
            mem.WriteU16(address: c.S3 + 46, value: (ushort)0);
        }
    // Shared tail, skipped entirely while flag bit 0x100 is set. A zero +130 clears +132, and a
    // zero +132 skips the angle turn and both ring loops.
    L22:
        c.V0 = mem.ReadU32(address: c.S3 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0)
        {
            c.V0 = (uint)(short)mem.ReadU16(address: c.S3 + 130);
            if (c.V0 == 0)
            {
                mem.WriteU16(address: c.S3 + 132, value: (ushort)0);
            }
            c.V0 = mem.ReadU16(address: c.S3 + 132);
            if (c.V0 == 0)
            {
                c.V0 = 16;
            }
            else
            {
                // Adds +158 to the angle +30, plus 2*(16 - +130) when +158 is positive or minus it
                // otherwise. With +130 at 16, as step 0 sets it, +30 = 100 and +158 = 4 give 104.
                c.V0 = 16;
                c.V1 = (uint)(short)mem.ReadU16(address: c.S3 + 130);
                c.S1 = c.V0 - c.V1;
                c.V1 = mem.ReadU16(address: c.S3 + 30);
                c.V0 = mem.ReadU16(address: c.S3 + 158);
                c.A0 = (uint)(short)mem.ReadU16(address: c.S3 + 158);
                c.V1 = c.V1 + c.V0;
                if ((int)c.A0 <= 0)
                {
                    mem.WriteU16(address: c.S3 + 30, value: (ushort)c.V1);
                }
                else
                {
                    mem.WriteU16(address: c.S3 + 30, value: (ushort)c.V1);
                    c.V0 = c.S1 << 1;
                    c.V0 = c.V1 + c.V0;
                    goto L23;
                }
                c.V0 = c.S1 << 1;
                c.V0 = c.V1 - c.V0;
            L23:
                mem.WriteU16(address: c.S3 + 30, value: (ushort)c.V0);
                // Multiplying 2*(+162) by 0x55555556, then taking the high word minus the sign
                // bit, divides by 3 toward zero. With +162 = 48, the inner ring radius is 96/3 =
                // 32.
                c.V0 = 1431633920;
                c.V1 = (uint)(short)mem.ReadU16(address: c.S3 + 162);
                c.V0 = c.V0 | 21846;
                c.V1 = c.V1 << 1;
                long product2 = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)product2;
                c.HI = (uint)(product2 >> 32);
                // S1 points 140 bytes into child 1, so S1 - 4, S1, S1 - 88 and S1 - 110 are that
                // child's +136, +140, flags +52 and angle +30.
                c.S2 = c.S3 + 188;
                c.S0 = 0;
                c.S1 = c.S3 + 328;
                c.S5 = (uint)(short)mem.ReadU16(address: c.S3 + 30);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 = c.HI;
                c.S7 = c.V0 - c.V1;
                // Places the 12 inner children on a ring. The angle starts at +30 and steps by 341
                // (12*341 = 4092, just under rcos's 4096 full turn), and each child's +30 gets its
                // angle minus 1024.
                do
                {
                    Interrupts.Poll(c, m);
                    c.S6 = mem.ReadU32(address: c.S3);
                    c.S4 = mem.ReadU32(address: c.S3 + 4);
                    c.A0 = c.S5;
                    c.RA = 2149397040u;
                    SoTN_main.rcos(c, m);
                    long product8 = (long)(int)c.S7 * (long)(int)c.V0;
                    c.LO = (uint)product8;
                    c.HI = (uint)(product8 >> 32);
                    c.A0 = c.S5;
                    c.V0 = c.LO;
                    // The product is shifted left 4. With a cosine of 4096 and radius 32, that
                    // adds 32*4096*16, which is 32 << 16, to the entity's +0 word.
                    c.V0 = c.V0 << 4;
                    c.S6 = c.S6 + c.V0;
                    c.RA = 2149397064u;
                    SoTN_main.rsin(c, m);
                    long product9 = (long)(int)c.S7 * (long)(int)c.V0;
                    c.LO = (uint)product9;
                    c.HI = (uint)(product9 >> 32);
                    c.V0 = c.S5 - 1024u;
                    c.V1 = mem.ReadU32(address: c.S1 - 88);
                    c.S5 = c.S5 + 341;
                    mem.WriteU16(address: c.S1 - 110, value: (ushort)c.V0);
                    c.V1 = c.V1 & 256;
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    // Children with flag bit 0x100 set keep their stored words; the others get the
                    // computed values at +136 and +140.
                    if (c.V1 != 0)
                    {
                        c.S4 = c.S4 + c.V0;
                    }
                    else
                    {
                        c.S4 = c.S4 + c.V0;
                        mem.WriteU32(address: c.S1 - 4, value: c.S6);
                        mem.WriteU32(address: c.S1, value: c.S4);
                    }
                    c.S0 = c.S0 + 1;
                    c.S1 = c.S1 + 188;
                    c.V0 = (uint)((int)c.S0 < 12 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S2 = c.S2 + 188;
                } while (true);
                // The outer ring covers the four children in slots 13 to 16. It uses the full +162
                // as radius, starts at half of +30 (rounded toward zero), and steps 1024, a
                // quarter turn.
                c.S2 = c.S2 + 188;
                c.S0 = 0;
                c.S1 = c.S2 + 140;
                c.V0 = mem.ReadU16(address: c.S3 + 30);
                c.S7 = (uint)(short)mem.ReadU16(address: c.S3 + 162);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = c.V1 + c.V0;
                c.S5 = (uint)((int)c.V1 >> 1);
                do
                {
                    Interrupts.Poll(c, m);
                    c.S6 = mem.ReadU32(address: c.S3);
                    c.S4 = mem.ReadU32(address: c.S3 + 4);
                    c.A0 = c.S5;
                    c.RA = 2149397184u;
                    SoTN_main.rcos(c, m);
                    long product10 = (long)(int)c.S7 * (long)(int)c.V0;
                    c.LO = (uint)product10;
                    c.HI = (uint)(product10 >> 32);
                    c.A0 = c.S5;
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.S6 = c.S6 + c.V0;
                    c.RA = 2149397208u;
                    SoTN_main.rsin(c, m);
                    long product11 = (long)(int)c.S7 * (long)(int)c.V0;
                    c.LO = (uint)product11;
                    c.HI = (uint)(product11 >> 32);
                    c.V0 = c.S5 - 1024u;
                    c.V1 = mem.ReadU32(address: c.S1 - 88);
                    c.S5 = c.S5 + 1024;
                    mem.WriteU16(address: c.S1 - 110, value: (ushort)c.V0);
                    c.V1 = c.V1 & 256;
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    if (c.V1 != 0)
                    {
                        c.S4 = c.S4 + c.V0;
                    }
                    else
                    {
                        c.S4 = c.S4 + c.V0;
                        mem.WriteU32(address: c.S1 - 4, value: c.S6);
                        mem.WriteU32(address: c.S1, value: c.S4);
                    }
                    c.S0 = c.S0 + 1;
                    c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 188;
                } while (true);
                c.S1 = c.S1 + 188;
            }
            // When the low four flag bits are zero, +22 is set from the global word's low bit: 543
            // when it is odd, 544 when it is even.
            c.V0 = mem.ReadU32(address: c.S3 + 52);
            c.V0 = c.V0 & 15;
            if (c.V0 == 0)
            {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(address: c.V0 - 14252);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.V0 = 543;
                }
                else
                {
                    c.V0 = 543;
                    c.V0 = 544;
                }
                mem.WriteU16(address: c.S3 + 22, value: (ushort)c.V0);
            }
            // When the global word's low four bits are zero, TE1_AllocEntity searches the same
            // 32-slot range. On success, an entity is created with A0 = 62, and this entity's
            // address is stored at its +128.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(address: c.V0 - 14252);
            c.V0 = c.V0 & 15;
            if (c.V0 == 0)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512;
                c.A1 = c.A0 + 6016;
                c.RA = 2149397364u;
                TE1_AllocEntity(c, m);
                c.S2 = c.V0;
                if (c.S2 == 0)
                {
                    c.A0 = 62;
                }
                else
                {
                    c.A0 = 62;
                    c.A1 = c.S3;
                    c.A2 = c.S2;
                    c.RA = 2149397388u;
                    TE1_CreateEntityFromEntity(c, m);
                    mem.WriteU32(address: c.S2 + 128, value: c.S3);
                }
            }
        }
    // Common epilogue: restores RA and S0 to S7 from the frame and releases the 56 bytes.
    L24:
        c.RA = mem.ReadU32(address: c.SP + 48);
        c.S7 = mem.ReadU32(address: c.SP + 44);
        c.S6 = mem.ReadU32(address: c.SP + 40);
        c.S5 = mem.ReadU32(address: c.SP + 36);
        c.S4 = mem.ReadU32(address: c.SP + 32);
        c.S3 = mem.ReadU32(address: c.SP + 28);
        c.S2 = mem.ReadU32(address: c.SP + 24);
        c.S1 = mem.ReadU32(address: c.SP + 20);
        c.S0 = mem.ReadU32(address: c.SP + 16);
        c.SP = c.SP + 56;
    }
}
