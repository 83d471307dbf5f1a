/*
 * Updates an object's position and angle, optionally runs a self-damping swing, and rebuilds the
 * four corner positions of every node in a linked chain from them. The object pointer arrives in
 * A0 and a working X/Y in A2/A3. When enabled, the swing keeps three words in the object, each
 * added into the next, and damps them whenever the last one changes sign. A 52-byte record chosen
 * by the object's word at +100 then heads a linked list. For each node, a per-index jump table
 * picks a rotation angle and pivot shift, and four signed offset pairs from a shared table are
 * rotated in 4.12 fixed point and written as vertices. Finally, movement deltas may be added to
 * global halfwords, and the working position and angle are stored back into the object.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no4
    {
        // MoveBoatElevator
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MoveBoatElevator(CpuContext c, IMemory m)
        {
            // The cast requires the memory passed in to be a PSMemory; every read and write below
            // goes through it.
            PSMemory memory = (PSMemory)m;
            // Reserves a 104-byte frame, so SP+120 is the caller's own SP+16 slot; that halfword
            // is an extra argument, kept at SP+40 and tested after the loop.
            c.SP = c.SP - 104;
            c.T0 = (uint)(int)memory.ReadU16(c.SP + 120);
            // S0–S7, FP and RA are saved at SP+64..100 and restored before returning; S6 holds the
            // object pointer from A0 for the whole method.
            memory.WriteU32(c.SP + 88, c.S6);
            c.S6 = c.A0;
            memory.WriteU32(c.SP + 100, c.RA);
            memory.WriteU32(c.SP + 96, c.FP);
            memory.WriteU32(c.SP + 92, c.S7);
            memory.WriteU32(c.SP + 84, c.S5);
            memory.WriteU32(c.SP + 80, c.S4);
            memory.WriteU32(c.SP + 76, c.S3);
            memory.WriteU32(c.SP + 72, c.S2);
            memory.WriteU32(c.SP + 68, c.S1);
            memory.WriteU32(c.SP + 64, c.S0);
            // A1 is kept as a word flag at SP+16, and A2/A3 as the working X and Y at SP+24 and
            // SP+32; those two slots are what end up written into the object.
            memory.WriteU32(c.SP + 16, c.A1);
            memory.WriteU16(c.SP + 24, (ushort)c.A2);
            memory.WriteU16(c.SP + 32, (ushort)c.A3);
            // When the halfword at object+124 is zero, the flag at SP+16 is forced to 0, so the
            // later OR into the linked block's word +148 adds nothing and the offset placement
            // there is skipped.
            c.V0 = (uint)(int)memory.ReadU16(c.S6 + 124);
            if (c.V0 != 0u)
            {
                memory.WriteU16(c.SP + 40, (ushort)c.T0);
            }
            else
            {
                memory.WriteU16(c.SP + 40, (ushort)c.T0);
                memory.WriteU32(c.SP + 16, 0u);
            }
            // The swing step runs only while halfword +126 is nonzero: word +140 is added into
            // +136, then the new +136 into +132; S0 keeps the old +132 so a sign change can be
            // detected.
            c.V0 = (uint)(int)memory.ReadU16(c.S6 + 126);
            if (c.V0 != 0u)
            {
                c.V0 = memory.ReadU32(c.S6 + 136);
                c.V1 = memory.ReadU32(c.S6 + 140);
                c.S0 = memory.ReadU32(c.S6 + 132);
                c.V0 = c.V0 + c.V1;
                memory.WriteU32(c.S6 + 136, c.V0);
                c.V0 = c.S0 + c.V0;
                // Damping runs only when +132 crosses zero, either from negative to zero or above,
                // or from positive to zero or below; staying on one side, or starting at zero,
                // jumps straight to the table stage.
                if ((int)c.S0 >= 0)
                {
                    memory.WriteU32(c.S6 + 132, c.V0);
                }
                else
                {
                    memory.WriteU32(c.S6 + 132, c.V0);
                    if ((int)c.V0 >= 0)
                    {
                        c.A1 = 65536u;
                        goto BeforeSoTN_general2;
                    }
                    c.A1 = 65536u;
                }
                if ((int)c.S0 <= 0)
                {
                    goto BeforeSoTN_general9;
                }
                if ((int)c.V0 > 0)
                {
                    c.A1 = 65536u;
                    goto BeforeSoTN_general9;
                }
                c.A1 = 65536u;
                // A1 becomes 131071 and A0 becomes 262142 here; both feed a single unsigned range
                // test below.
                BeforeSoTN_general2:
                c.A1 = c.A1 | 65535;
                c.A0 = 196608u;
                c.V0 = memory.ReadU32(c.S6 + 136);
                c.A0 = c.A0 | 65534;
                // Adding the sign bit before the arithmetic shift halves +136 rounding toward
                // zero, so -5 becomes -2 rather than -3.
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                memory.WriteU32(c.S6 + 136, c.V0);
                c.V0 = c.V0 + c.A1;
                // The unsigned compare 262142 < halved+131071 is false only when the halved value
                // lies in -131071..131071; for example, 100000 gives 231071 and the swing stops,
                // while 200000 gives 331071 and it continues.
                c.A0 = (uint)((c.A0 < c.V0) ? 1L : 0L);
                if (c.A0 == 0u)
                {
                    // Stopping clears +132 and the +126 enable, so later calls skip the swing step
                    // until +126 is set again.
                    memory.WriteU32(c.S6 + 132, 0u);
                    memory.WriteU16(c.S6 + 126, (ushort)0);
                }
                else
                {
                    // Otherwise word +140 is negated and halved toward zero, so 300 becomes -150
                    // and each crossing reverses and weakens it.
                    c.V0 = memory.ReadU32(c.S6 + 140);
                    c.V0 = 0u - c.V0;
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    memory.WriteU32(c.S6 + 140, c.V0);
                }
            }
            BeforeSoTN_general9:
            c.S3 = (uint)(int)memory.ReadU16(c.SP + 24);
            c.S4 = (uint)(int)memory.ReadU16(c.SP + 32);
            c.V0 = memory.ReadU32(c.S6 + 100);
            // S2 walks a table of signed 16-bit offset pairs at 16 bytes per node; the node index
            // counter at SP+48 starts at 0.
            c.S2 = 2149056512u;
            c.S2 = c.S2 + 6024;
            memory.WriteU32(c.SP + 48, 0u);
            // T0 is the angle halfword at object+134, saved at SP+56 and written back to object+30
            // at the end.
            c.T0 = (uint)(int)memory.ReadU16(c.S6 + 134);
            // The shift/add chain multiplies word +100 by 52 (2v, 3v, 12v, 13v, 52v); for example,
            // v=2 selects the record 104 bytes past the base constant.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652;
            c.S5 = c.V1 + c.V0;
            // S5 is zero only if the sum wraps; in that case no node is updated.
            if (c.S5 == 0u)
            {
                memory.WriteU16(c.SP + 56, (ushort)c.T0);
            }
            else
            {
                memory.WriteU16(c.SP + 56, (ushort)c.T0);
                // FP holds the angle and S7 holds half of it (shifted right once); each case below
                // feeds one or the other to rsin/rcos.
                c.FP = (uint)(int)memory.ReadU16(c.SP + 56);
                c.S7 = c.FP >> 1;
                while (true)
                {
                    // Interrupts are polled once per node.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.T0 = memory.ReadU32(c.SP + 48);
                    // Only indices 0..4 go through the jump table; from index 5 on, the sine S0,
                    // cosine S1 and pivot S3/S4 left by the previous node are reused unchanged.
                    c.V0 = (uint)((c.T0 < 5u) ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.T0 << 2;
                    }
                    else
                    {
                        c.V0 = c.T0 << 2;
                        // The table at this base plus 2552 holds one code address per index; each
                        // recognized address maps to a label below, and any other value is handed
                        // to Dispatcher.Call, after which this method returns at once.
                        c.At = 2149318656u;
                        c.At = c.At + c.V0;
                        c.V0 = memory.ReadU32(c.At + 2552);
                        switch (c.V0)
                        {
                            case 2149348316u: goto BeforeSoTN_general23;
                            case 2149348328u: goto BeforeSoTN_general24;
                            case 2149348356u: goto BeforeSoTN_general31;
                            case 2149348384u: goto BeforeSoTN_general38;
                            case 2149348444u: goto BeforeSoTN_general45;
                            default: Dispatcher.Call(c, m, c.V0); return;
                        }
                        // Identity case: sine 0 and cosine 4096 (1.0 in the 4.12 scale the >>12
                        // shifts assume), so the offsets are used unrotated and the pivot does not
                        // move.
                        BeforeSoTN_general23:
                        c.S0 = 0u;
                        c.S1 = 4096u;
                        goto BeforeSoTN_general63;
                        // Rotates by half the angle without moving the pivot; each RA load sets
                        // the return address the helper sees, and its result comes back in V0.
                        BeforeSoTN_general24:
                        c.A0 = c.S7;
                        c.RA = 2149348336u;
                        SoTN_main.rsin(c, m);
                        c.S0 = c.V0;
                        c.A0 = c.S7;
                        c.RA = 2149348348u;
                        SoTN_main.rcos(c, m);
                        c.S1 = c.V0;
                        goto BeforeSoTN_general63;
                        // Rotates by half the angle, then moves the pivot 22 units along the
                        // rotated axis at label 52.
                        BeforeSoTN_general31:
                        c.A0 = c.S7;
                        c.RA = 2149348364u;
                        SoTN_main.rsin(c, m);
                        c.S0 = c.V0;
                        c.A0 = c.S7;
                        c.RA = 2149348376u;
                        SoTN_main.rcos(c, m);
                        c.S1 = c.V0;
                        goto BeforeSoTN_general52;
                        // Rotates by the full angle but moves the pivot 8 units along the
                        // half-angle direction: X -= (sin(half)*8)>>12 and Y += (cos(half)*8)>>12.
                        BeforeSoTN_general38:
                        c.A0 = c.FP;
                        c.RA = 2149348392u;
                        SoTN_main.rsin(c, m);
                        c.S0 = c.V0;
                        c.A0 = c.FP;
                        c.RA = 2149348404u;
                        SoTN_main.rcos(c, m);
                        c.S1 = c.V0;
                        c.A0 = c.S7;
                        c.RA = 2149348416u;
                        SoTN_main.rsin(c, m);
                        c.V0 = c.V0 << 3;
                        c.V0 = (uint)((int)c.V0 >> 12);
                        c.S3 = c.S3 - c.V0;
                        c.A0 = c.S7;
                        c.RA = 2149348436u;
                        SoTN_main.rcos(c, m);
                        c.V0 = c.V0 << 3;
                        goto BeforeSoTN_general57;
                        // Full-angle rotation that also rewrites the working position: X = S3 -
                        // (sin*4)>>12 and Y = S4 + (cos*4)>>12, so the object's stored position
                        // follows this node.
                        BeforeSoTN_general45:
                        c.A0 = c.FP;
                        c.RA = 2149348452u;
                        SoTN_main.rsin(c, m);
                        c.S0 = c.V0;
                        c.A0 = c.FP;
                        c.RA = 2149348464u;
                        SoTN_main.rcos(c, m);
                        c.S1 = c.V0;
                        c.V0 = c.S0 << 2;
                        c.V0 = (uint)((int)c.V0 >> 12);
                        c.V0 = c.S3 - c.V0;
                        memory.WriteU16(c.SP + 24, (ushort)c.V0);
                        c.V0 = c.S1 << 2;
                        c.V0 = (uint)((int)c.V0 >> 12);
                        c.V1 = (uint)(int)memory.ReadU16(c.S6 + 48);
                        c.V0 = c.S4 + c.V0;
                        // The halfword at object+48 picks which embedded block to update: +564
                        // when nonzero, +752 when zero.
                        if (c.V1 == 0u)
                        {
                            memory.WriteU16(c.SP + 32, (ushort)c.V0);
                        }
                        else
                        {
                            memory.WriteU16(c.SP + 32, (ushort)c.V0);
                            c.A0 = c.S6 + 564;
                            goto BeforeSoTN_general55;
                        }
                        c.A0 = c.S6 + 752;
                        BeforeSoTN_general55:
                        c.V0 = memory.ReadU32(c.A0 + 148);
                        c.T0 = memory.ReadU32(c.SP + 16);
                        c.V0 = c.T0 | c.V0;
                        if (c.T0 == 0u)
                        {
                            memory.WriteU32(c.A0 + 148, c.V0);
                        }
                        else
                        {
                            memory.WriteU32(c.A0 + 148, c.V0);
                            // When the block's halfword +20 is nonzero, its angle +30 becomes
                            // (-angle)&4095 and its position +152/+154 becomes the pivot plus
                            // offset (2,34) rotated: X += (2c-34s)>>12 and Y += (2s+34c)>>12; at
                            // angle 0 (c=4096, s=0) that adds 2 and 34.
                            c.V0 = (uint)(int)memory.ReadU16(c.A0 + 20);
                            if (c.V0 == 0u)
                            {
                                c.V1 = c.S1 << 1;
                            }
                            else
                            {
                                c.V1 = c.S1 << 1;
                                c.T0 = (uint)(int)memory.ReadU16(c.SP + 56);
                                c.V0 = 0u - c.T0;
                                c.V0 = c.V0 & 4095;
                                memory.WriteU16(c.A0 + 30, (ushort)c.V0);
                                c.V0 = c.S0 << 4;
                                c.V0 = c.V0 + c.S0;
                                c.V0 = c.S1 - c.V0;
                                c.V0 = c.V0 << 1;
                                c.V0 = (uint)((int)c.V0 >> 12);
                                c.V0 = c.S3 + c.V0;
                                memory.WriteU16(c.A0 + 152, (ushort)c.V0);
                                c.V0 = c.S1 << 4;
                                c.V0 = c.V0 + c.S1;
                                c.V0 = c.V0 + c.S0;
                                c.V0 = c.V0 << 1;
                                c.V0 = (uint)((int)c.V0 >> 12);
                                c.V0 = c.S4 + c.V0;
                                memory.WriteU16(c.A0 + 154, (ushort)c.V0);
                                goto BeforeSoTN_general52;
                            }
                            // When +20 is zero, the offset is (-3,34): X += (-3c-34s)>>12 and Y +=
                            // (34c-3s)>>12, and the block's angle +30 receives the angle without
                            // negation.
                            c.V1 = c.V1 + c.S1;
                            c.V1 = 0u - c.V1;
                            c.V0 = c.S0 << 4;
                            c.V0 = c.V0 + c.S0;
                            c.V0 = c.V0 << 1;
                            c.V1 = c.V1 - c.V0;
                            c.V1 = (uint)((int)c.V1 >> 12);
                            c.T0 = (uint)(int)memory.ReadU16(c.SP + 56);
                            c.V1 = c.S3 + c.V1;
                            memory.WriteU16(c.A0 + 152, (ushort)c.V1);
                            c.V1 = c.S0 << 1;
                            c.V1 = c.V1 + c.S0;
                            c.V0 = c.S1 << 4;
                            c.V0 = c.V0 + c.S1;
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = (uint)((int)c.V0 >> 12);
                            c.V0 = c.S4 + c.V0;
                            memory.WriteU16(c.A0 + 154, (ushort)c.V0);
                            memory.WriteU16(c.A0 + 30, (ushort)c.T0);
                        }
                        // Advances the pivot 22 units along the rotated axis, with 22 built as
                        // ((3s*4)-s)*2; this gives X -= (22s)>>12 and Y += (22c)>>12, so s=4096
                        // and c=0 moves X by -22.
                        BeforeSoTN_general52:
                        c.V0 = c.S0 << 1;
                        c.V0 = c.V0 + c.S0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 - c.S0;
                        c.V0 = c.V0 << 1;
                        c.V0 = (uint)((int)c.V0 >> 12);
                        c.S3 = c.S3 - c.V0;
                        c.V0 = c.S1 << 1;
                        c.V0 = c.V0 + c.S1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 - c.S1;
                        c.V0 = c.V0 << 1;
                        // Shared tail: shifts back from the 4.12 scale and adds the result to the
                        // pivot Y.
                        BeforeSoTN_general57:
                        c.V0 = (uint)((int)c.V0 >> 12);
                        c.S4 = c.S4 + c.V0;
                    }
                    // Each vertex takes a signed pair (px,py) from S2 and stores X = S3 + ((px*c -
                    // py*s)>>12) and Y = S4 + ((px*s + py*c)>>12), a 2D rotation about the pivot;
                    // the <<16 then >>16 pair sign-extends each halfword.
                    BeforeSoTN_general63:
                    c.V1 = (uint)(int)memory.ReadU16(c.S2);
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    // The 64-bit product fills the LO/HI register pair, but only the low 32 bits
                    // in LO are read, so the math is effectively 32-bit.
                    long product_0 = (long)(int)c.V1 * (long)(int)c.S1;
                    c.LO = (uint)product_0;
                    c.HI = (uint)(product_0 >> 32);
                    c.S2 = c.S2 + 2;
                    c.A0 = (uint)(int)memory.ReadU16(c.S2);
                    c.V0 = c.LO;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    long product_1 = (long)(int)c.A0 * (long)(int)c.S0;
                    c.LO = (uint)product_1;
                    c.HI = (uint)(product_1 >> 32);
                    c.A1 = c.LO;
                    long product_2 = (long)(int)c.V1 * (long)(int)c.S0;
                    c.LO = (uint)product_2;
                    c.HI = (uint)(product_2 >> 32);
                    c.V1 = c.LO;
                    long product_3 = (long)(int)c.A0 * (long)(int)c.S1;
                    c.LO = (uint)product_3;
                    c.HI = (uint)(product_3 >> 32);
                    c.S2 = c.S2 + 2;
                    c.V0 = c.V0 - c.A1;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V0 = c.S3 + c.V0;
                    // The first vertex goes to node+8/+10; the next three go to +20/+22, +32/+34
                    // and +44/+46, 12 bytes apart.
                    memory.WriteU16(c.S5 + 8, (ushort)c.V0);
                    c.V0 = c.LO;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.V1 = c.S4 + c.V1;
                    memory.WriteU16(c.S5 + 10, (ushort)c.V1);
                    c.V1 = (uint)(int)memory.ReadU16(c.S2);
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    long product_4 = (long)(int)c.V1 * (long)(int)c.S1;
                    c.LO = (uint)product_4;
                    c.HI = (uint)(product_4 >> 32);
                    c.S2 = c.S2 + 2;
                    c.A0 = (uint)(int)memory.ReadU16(c.S2);
                    c.V0 = c.LO;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    long product_5 = (long)(int)c.A0 * (long)(int)c.S0;
                    c.LO = (uint)product_5;
                    c.HI = (uint)(product_5 >> 32);
                    c.A1 = c.LO;
                    long product_6 = (long)(int)c.V1 * (long)(int)c.S0;
                    c.LO = (uint)product_6;
                    c.HI = (uint)(product_6 >> 32);
                    c.V1 = c.LO;
                    long product_7 = (long)(int)c.A0 * (long)(int)c.S1;
                    c.LO = (uint)product_7;
                    c.HI = (uint)(product_7 >> 32);
                    c.S2 = c.S2 + 2;
                    c.V0 = c.V0 - c.A1;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V0 = c.S3 + c.V0;
                    memory.WriteU16(c.S5 + 20, (ushort)c.V0);
                    c.V0 = c.LO;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.V1 = c.S4 + c.V1;
                    memory.WriteU16(c.S5 + 22, (ushort)c.V1);
                    c.V1 = (uint)(int)memory.ReadU16(c.S2);
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    long product_8 = (long)(int)c.V1 * (long)(int)c.S1;
                    c.LO = (uint)product_8;
                    c.HI = (uint)(product_8 >> 32);
                    c.S2 = c.S2 + 2;
                    c.A0 = (uint)(int)memory.ReadU16(c.S2);
                    c.V0 = c.LO;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    long product_9 = (long)(int)c.A0 * (long)(int)c.S0;
                    c.LO = (uint)product_9;
                    c.HI = (uint)(product_9 >> 32);
                    c.A1 = c.LO;
                    long product_10 = (long)(int)c.V1 * (long)(int)c.S0;
                    c.LO = (uint)product_10;
                    c.HI = (uint)(product_10 >> 32);
                    c.V1 = c.LO;
                    long product_11 = (long)(int)c.A0 * (long)(int)c.S1;
                    c.LO = (uint)product_11;
                    c.HI = (uint)(product_11 >> 32);
                    c.S2 = c.S2 + 2;
                    c.V0 = c.V0 - c.A1;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V0 = c.S3 + c.V0;
                    memory.WriteU16(c.S5 + 32, (ushort)c.V0);
                    c.V0 = c.LO;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.V1 = c.S4 + c.V1;
                    memory.WriteU16(c.S5 + 34, (ushort)c.V1);
                    c.V1 = (uint)(int)memory.ReadU16(c.S2);
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    long product_12 = (long)(int)c.V1 * (long)(int)c.S1;
                    c.LO = (uint)product_12;
                    c.HI = (uint)(product_12 >> 32);
                    c.S2 = c.S2 + 2;
                    c.A0 = (uint)(int)memory.ReadU16(c.S2);
                    c.V0 = c.LO;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    long product_13 = (long)(int)c.A0 * (long)(int)c.S0;
                    c.LO = (uint)product_13;
                    c.HI = (uint)(product_13 >> 32);
                    c.A1 = c.LO;
                    long product_14 = (long)(int)c.V1 * (long)(int)c.S0;
                    c.LO = (uint)product_14;
                    c.HI = (uint)(product_14 >> 32);
                    c.V1 = c.LO;
                    long product_15 = (long)(int)c.A0 * (long)(int)c.S1;
                    c.LO = (uint)product_15;
                    c.HI = (uint)(product_15 >> 32);
                    // The index counter is bumped only after all four pairs are used, so the
                    // jump-table index equals the node's position in the list.
                    c.T0 = memory.ReadU32(c.SP + 48);
                    c.T0 = c.T0 + 1;
                    memory.WriteU32(c.SP + 48, c.T0);
                    c.V0 = c.V0 - c.A1;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V0 = c.S3 + c.V0;
                    memory.WriteU16(c.S5 + 44, (ushort)c.V0);
                    c.V0 = c.LO;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.V1 = c.S4 + c.V1;
                    memory.WriteU16(c.S5 + 46, (ushort)c.V1);
                    // The node's first word links to the next node; a zero link ends the loop.
                    c.S5 = memory.ReadU32(c.S5);
                    if (c.S5 == 0u)
                    {
                        break;
                    }
                    // Completes the 16-byte step so the next node starts at the following group of
                    // four pairs.
                    c.S2 = c.S2 + 2;
                }
                c.S2 = c.S2 + 2;
            }
            // When the extra argument is nonzero, the movement since the last call is taken as dx
            // = X - object+2 and dy = Y - object+6, in 16-bit arithmetic.
            c.T0 = (uint)(int)memory.ReadU16(c.SP + 40);
            if (c.T0 != 0u)
            {
                c.V0 = (uint)(int)memory.ReadU16(c.S6 + 6);
                c.T0 = (uint)(int)memory.ReadU16(c.SP + 32);
                c.V1 = (uint)(int)memory.ReadU16(c.S6 + 2);
                c.V0 = c.T0 - c.V0;
                c.T0 = (uint)(int)memory.ReadU16(c.SP + 24);
                c.S4 = c.V0;
                c.A1 = c.T0 - c.V1;
                // Shifting dx left by 16 tests its 16-bit sign; for example, X 100 after 98 gives
                // dx 2, which is positive, so bit 4 of the global word is checked, while a zero or
                // negative dx checks bit 8.
                c.V0 = c.A1 << 16;
                if ((int)c.V0 > 0)
                {
                    c.V0 = 2147942400u;
                    c.V0 = memory.ReadU32(c.V0 + 12064);
                    c.V0 = c.V0 & 4;
                }
                else
                {
                    c.V0 = 2147942400u;
                    c.V0 = memory.ReadU32(c.V0 + 12064);
                    c.V0 = c.V0 & 8;
                }
                // dx is added to the two X-side halfwords only when the checked bit is clear; dy
                // is always added to the two Y-side halfwords.
                if (c.V0 == 0u)
                {
                    c.V0 = 2148073472u;
                    c.V0 = c.V0 + 29834;
                    c.V1 = 2147942400u;
                    c.V1 = (uint)(int)memory.ReadU16(c.V1 + 13274);
                    c.A0 = (uint)(int)memory.ReadU16(c.V0);
                    c.V1 = c.A1 + c.V1;
                    c.A0 = c.A1 + c.A0;
                    c.At = 2147942400u;
                    memory.WriteU16(c.At + 13274, (ushort)c.V1);
                    memory.WriteU16(c.V0, (ushort)c.A0);
                }
                c.V0 = 2148073472u;
                c.V0 = c.V0 + 29838;
                c.V1 = 2147942400u;
                c.V1 = (uint)(int)memory.ReadU16(c.V1 + 13278);
                c.A0 = (uint)(int)memory.ReadU16(c.V0);
                c.V1 = c.S4 + c.V1;
                c.A0 = c.S4 + c.A0;
                c.At = 2147942400u;
                memory.WriteU16(c.At + 13278, (ushort)c.V1);
                memory.WriteU16(c.V0, (ushort)c.A0);
            }
            // The working X/Y (A2/A3 unless the position-rewriting case changed them) and the
            // angle are stored into the object, so the next call measures its deltas from here.
            c.T0 = (uint)(int)memory.ReadU16(c.SP + 24);
            memory.WriteU16(c.S6 + 2, (ushort)c.T0);
            c.T0 = (uint)(int)memory.ReadU16(c.SP + 32);
            memory.WriteU16(c.S6 + 6, (ushort)c.T0);
            c.T0 = (uint)(int)memory.ReadU16(c.SP + 56);
            memory.WriteU16(c.S6 + 30, (ushort)c.T0);
            // Restores the saved registers and releases the frame, mirroring the prologue.
            c.RA = memory.ReadU32(c.SP + 100);
            c.FP = memory.ReadU32(c.SP + 96);
            c.S7 = memory.ReadU32(c.SP + 92);
            c.S6 = memory.ReadU32(c.SP + 88);
            c.S5 = memory.ReadU32(c.SP + 84);
            c.S4 = memory.ReadU32(c.SP + 80);
            c.S3 = memory.ReadU32(c.SP + 76);
            c.S2 = memory.ReadU32(c.SP + 72);
            c.S1 = memory.ReadU32(c.SP + 68);
            c.S0 = memory.ReadU32(c.SP + 64);
            c.SP = c.SP + 104;
            return;
        }
    }
}
