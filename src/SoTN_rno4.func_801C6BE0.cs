/*
 * Three per-frame update routines run on an emulated CPU: register values live in CpuContext,
 * guest memory is reached through PSMemory, and each routine spills and restores its callee-saved
 * registers in its own stack frame. Each routine receives an entity address in A0. When the
 * entity's halfword at +44 is zero, the routine first sets the entity up. It then asks a function,
 * reached through the word at 0x80040000-14408, for a node index, and stores that index at +100
 * and the address of the 52-byte node at +124. If the index is -1, it destroys the entity instead.
 * The first two routines then start nodes whose halfword +50 is 8 and advance every other node in
 * 16.16 fixed point until a countdown or fading byte runs out; the third configures one node from
 * the signed halfwords at 0x80070000+12430 and +12434.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rno4
    {
        /// <summary>
        /// Updates the entity whose address arrives in A0 and drives its node chain. On the first
        /// call it sets the entity up and claims nodes; each call may then start one or four nodes,
        /// chosen by the halfword at +48, and advance all active ones. The entity address stays in
        /// S4 throughout, so offsets not applied to S1 are relative to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C6BE0(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory) m;
            // Set when the entity is destroyed during setup, so the update part is skipped while
            // the saved registers are still restored at the end.
            bool destroyed = false;
            // Allocates a 72-byte frame and spills RA, FP and S0–S7 at offsets 32–71; the epilogue
            // reads the same slots back, and SP+16 is separately used to hold the +48 halfword.
            c.SP = c.SP - 72u;
            a.WriteU32(c.SP + 48, c.S4);
            c.S4 = c.A0;
            a.WriteU32(c.SP + 68, c.RA);
            a.WriteU32(c.SP + 64, c.FP);
            a.WriteU32(c.SP + 60, c.S7);
            a.WriteU32(c.SP + 56, c.S6);
            a.WriteU32(c.SP + 52, c.S5);
            a.WriteU32(c.SP + 44, c.S3);
            a.WriteU32(c.SP + 40, c.S2);
            a.WriteU32(c.SP + 36, c.S1);
            a.WriteU32(c.SP + 32, c.S0);
            // T2 keeps the halfword at +48, which picks between the two start styles; it is parked
            // at SP+16 on both branches because T2 is not preserved across the calls below.
            c.T2 = a.ReadU16(c.S4 + 48u);
            // A zero halfword at +44 means the entity has not been set up yet.
            c.V0 = a.ReadU16(c.S4 + 44u);
            if (c.V0 != 0u)
            {
                a.WriteU16(c.SP + 16, (ushort) (c.T2));
            }
            else
            {
                a.WriteU16(c.SP + 16, (ushort) (c.T2));
                // The setup call receives 0x80180000+2828 in A0, the same argument the other two
                // routines pass.
                c.A0 = 2149056512u /* 0x80180000 */;
                c.A0 = c.A0 + 2828u;
                // RA is loaded with the guest return address before each call so the callee sees
                // the usual calling convention.
                c.RA = 2149346356u /* 0x801C6C34 */;
                RNO4_InitializeEntity(c, m);
                a.WriteU16(c.S4 + 84u, (ushort) (0u));
                c.T2 = a.ReadU16(c.SP + 16u);
                // The second argument depends on the +48 halfword: 8 when it is nonzero and 128
                // when it is zero; A0 is 1 in both cases.
                if (c.T2 != 0u)
                {
                    c.A0 = 1u;
                    c.V0 = 2147745792u /* 0x80040000 */;
                    // The target address is read from the word at 0x80040000-14408 and invoked
                    // through Dispatcher.Call; the value it returns in V0 is used as a node index.
                    c.V0 = a.ReadU32(c.V0 - 14408u);
                    c.A1 = 8u;
                }
                else
                {
                    c.A0 = 1u;
                    c.V0 = 2147745792u /* 0x80040000 */;
                    c.V0 = a.ReadU32(c.V0 - 14408u);
                    c.A1 = 128u;
                }
                c.RA = 2149346412u /* 0x801C6C6C */;
                Dispatcher.Call(c, m, c.V0);
                // Shifting left and then arithmetically right by 16 sign-extends the low halfword,
                // so a returned 0xFFFF becomes 0xFFFFFFFF and matches the -1 test.
                c.V0 = c.V0 << 16;
                c.A0 = (uint) (((int) c.V0) >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 != c.V0)
                {
                    // Multiplies the index by 52 with shifts and adds: A+2A = 3A, a shift gives
                    // 12A, +A gives 13A, and a shift gives 52A. For index 3 the node sits 156
                    // bytes past 0x80080000+28652.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u /* 0x80080000 */;
                    c.V1 = c.V1 + 28652u;
                    c.S1 = c.V0 + c.V1;
                    // Stores the index at +100 and the node pointer at +124, and ORs 0x800000 into
                    // the word at +52; both branches write +52 because that store precedes the
                    // empty-chain test.
                    c.V0 = a.ReadU32(c.S4 + 52u);
                    c.V1 = 8388608u /* 0x800000 */;
                    a.WriteU32(c.S4 + 100, c.A0);
                    a.WriteU32(c.S4 + 124, c.S1);
                    c.V0 = c.V0 | c.V1;
                    if (c.S1 == 0u)
                    {
                        a.WriteU32(c.S4 + 52u, c.V0);
                    }
                    else
                    {
                        a.WriteU32(c.S4 + 52u, c.V0);
                        c.V1 = 108u;
                        // Walks the chain through the link word at offset 0 of each node until a
                        // zero link. Each node gets 108 at +38 and 8 at +50, the value the start
                        // loop below searches for.
                        c.V0 = 8u;
                        do
                        {
                            // Polls emulated interrupts on every loop pass so that walking a long
                            // chain does not hold them off.
                            Interrupts.Poll(c, m);
                            a.WriteU16(c.S1 + 38u, (ushort) (c.V1));
                            a.WriteU16(c.S1 + 50u, (ushort) (c.V0));
                            c.S1 = a.ReadU32(c.S1 + 0u);
                        }
                        while (c.S1 != 0u);
                    }
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S4;
                    c.RA = 2149346440u /* 0x801C6C88 */;
                    // A -1 index destroys the entity, and nothing else about it is touched
                    // afterwards.
                    DestroyEntity_rno4(c, m);
                    destroyed = true;
                }
            }
            if (!destroyed)
            {
                // S6 and V1 are signed halfwords read from 0x80070000+12430 and +12434. S6 is
                // subtracted from the values written to node +8, and V1 from the base for node
                // +10.
                c.S6 = 2147942400u /* 0x80070000 */;
                c.S6 = (uint) (short) a.ReadU16(c.S6 + 12430u);
                c.V0 = a.ReadU16(c.S4 + 128u);
                c.V1 = 2147942400u /* 0x80070000 */;
                c.V1 = (uint) (short) a.ReadU16(c.V1 + 12434u);
                // The halfword at +128 counts updates and wraps at 16 bits.
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S4 + 128u, (ushort) c.V0);
                c.V0 = 2147942400u /* 0x80070000 */;
                c.V0 = a.ReadU32(c.V0 + 12492u);
                c.S1 = a.ReadU32(c.S4 + 124u);
                // Nodes are started only while V1 is below the word at 0x80070000+12492 minus 240,
                // compared as signed ints; with that word at 400, V1 must be under 160.
                c.V0 = c.V0 - 240u;
                c.V0 = (int) c.V1 < (int) c.V0 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.T2 = a.ReadU16(c.SP + 16u);
                    if (c.T2 != 0u)
                    {
                        // S7 is the number of start passes: one pass with base 298 when +48 is
                        // nonzero, and four passes with base 1360 when it is zero.
                        c.S7 = 1u;
                        c.V0 = 298u;
                    }
                    else
                    {
                        c.S7 = 1u;
                        c.S7 = 4u;
                        c.V0 = 1360u;
                    }
                    // S3 = base - V1 is the starting value for +10 before random jitter; base 1360
                    // with V1 100 gives 1260.
                    c.S3 = c.V0 - c.V1;
                    if (c.S7 == 0u)
                    {
                        c.S2 = 0u;
                    }
                    else
                    {
                        // FP holds the free marker 8. S5 holds 2, the active marker, which is also
                        // the value written to bytes +12 and +13 in the zero-flag style.
                        c.S2 = 0u;
                        c.FP = 8u;
                        c.S5 = 2u;
                        do
                        {
                            Interrupts.Poll(c, m);
                            // S1 is not reset to the chain head between passes. Each pass resumes
                            // from the node just started, which is now marked 2 and skipped; once
                            // a pass reaches the chain end, the remaining passes start nothing.
                            if (c.S1 != 0u)
                            {
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    c.V0 = a.ReadU16(c.S1 + 50u);
                                    // Only the first node whose +50 halfword is 8 is used in a
                                    // pass, and the break after the shared setup ends the search.
                                    if (c.V0 == c.FP)
                                    {
                                        c.T2 = a.ReadU16(c.SP + 16u);
                                        if (c.T2 == 0u)
                                        {
                                            // Zero +48 flag: S0 = rand & 31 (0..31) is subtracted
                                            // from +10 and later added to +8, so both fields share
                                            // one offset.
                                            c.RA = 2149346692u /* 0x801C6D84 */;
                                            SoTN_main.rand(c, m);
                                            c.S0 = c.V0 & 31u;
                                            c.V0 = c.S3 - c.S0;
                                            a.WriteU16(c.S1 + 10u, (ushort) c.V0);
                                            c.RA = 2149346708u /* 0x801C6D94 */;
                                            SoTN_main.rand(c, m);
                                            // Multiplying by 0x66666667, taking HI, shifting right
                                            // by 4 and subtracting the sign bit yields the signed
                                            // quotient by 40. Multiplying it back by 40 (q*5, then
                                            // shifted left 3) and subtracting gives rand % 40; for
                                            // rand 123 the quotient is 3 and the remainder 3.
                                            c.V1 = 1717960704u /* 0x66660000 */;
                                            c.V1 = c.V1 | 26215u;
                                            long product = (long) (int) c.V0 * (long) (int) c.V1;
                                            c.LO = (uint) product;
                                            c.HI = (uint) (product >> 32);
                                            // Word +24 becomes 0x20000, so the update loop adds 2
                                            // to the upper halfword of +16 each pass; +28 starts
                                            // at 0.
                                            c.V1 = 131072u /* 0x20000 */;
                                            a.WriteU32(c.S1 + 24, c.V1);
                                            // The countdown at +14 starts at 16 here, and the
                                            // update loop frees the node when it reaches zero.
                                            c.V1 = 16u;
                                            a.WriteU16(c.S1 + 14, (ushort) (c.V1));
                                            c.V1 = (uint) ((int) c.V0 >> 31);
                                            a.WriteU8(c.S1 + 13u, (byte) (c.S5));
                                            a.WriteU8(c.S1 + 12u, (byte) c.S5);
                                            a.WriteU32(c.S1 + 28u, 0u);
                                            c.A0 = c.HI;
                                            c.A0 = (uint) ((int) c.A0 >> 4);
                                            c.A0 = c.A0 - c.V1;
                                            c.V1 = c.A0 << 2;
                                            c.V1 = c.V1 + c.A0;
                                            c.V1 = c.V1 << 3;
                                            c.V0 = c.V0 - c.V1;
                                            // +8 = rand % 40 + S0 + 256 - S6; a remainder of 3, S0
                                            // of 10 and S6 of 200 give 69.
                                            c.V1 = c.S6 - 256u;
                                            c.V0 = c.V0 - c.V1;
                                            c.V0 = c.V0 + c.S0;
                                            a.WriteU16(c.S1 + 8u, (ushort) (c.V0));
                                        }
                                        else
                                        {
                                            // Nonzero +48 flag: +10 = S3 - (rand & 3), and +8 =
                                            // 498 - (rand & 3) - S6, using a fresh random value
                                            // for each.
                                            c.RA = 2149346808u /* 0x801C6DF8 */;
                                            SoTN_main.rand(c, m);
                                            c.V0 = c.V0 & 3u;
                                            c.V0 = c.S3 - c.V0;
                                            a.WriteU16(c.S1 + 10u, (ushort) c.V0);
                                            c.RA = 2149346824u /* 0x801C6E08 */;
                                            SoTN_main.rand(c, m);
                                            // 0xFFFE0000 | 0xC000 = 0xFFFEC000, which is -0x14000
                                            // as a signed word and becomes the per-update step for
                                            // +16. +28 gets (rand & 31) << 11, a value from 0 to
                                            // 63488.
                                            c.A0 = 4294836224u /* 0xFFFE0000 */;
                                            c.A0 = c.A0 | 49152u;
                                            c.V0 = c.V0 & 3u;
                                            c.V1 = 498u;
                                            c.V1 = c.V1 - c.V0;
                                            c.V1 = c.V1 - c.S6;
                                            a.WriteU16(c.S1 + 8u, (ushort) (c.V1));
                                            a.WriteU32(c.S1 + 24, c.A0);
                                            c.RA = 2149346860u /* 0x801C6E2C */;
                                            SoTN_main.rand(c, m);
                                            c.V0 = c.V0 & 31u;
                                            c.V0 = c.V0 << 11;
                                            a.WriteU32(c.S1 + 28u, c.V0);
                                            c.V0 = 1u;
                                            // In this style bytes +12 and +13 are 1, and the
                                            // countdown at +14 is 8, taken from FP.
                                            a.WriteU8(c.S1 + 13u, (byte) (c.V0));
                                            a.WriteU8(c.S1 + 12u, (byte) c.V0);
                                            a.WriteU16(c.S1 + 14, (ushort) (c.FP));
                                        }
                                        // Shared start: bytes +4/+5/+6 get 128 and the low
                                        // halfwords of words +16 and +20 are cleared. Word +44
                                        // gets 16384, which is added to +28 on each update, word
                                        // +40 is cleared, and +50 = 2 marks the node active.
                                        c.V0 = 128u;
                                        a.WriteU8(c.S1 + 5, (byte) (c.V0));
                                        a.WriteU8(c.S1 + 6u, (byte) c.V0);
                                        a.WriteU8(c.S1 + 4u, (byte) c.V0);
                                        c.V0 = 16384u;
                                        a.WriteU16(c.S1 + 20u, (ushort) (0u));
                                        a.WriteU16(c.S1 + 16u, (ushort) (0u));
                                        a.WriteU32(c.S1 + 44u, c.V0);
                                        a.WriteU32(c.S1 + 40u, 0u);
                                        a.WriteU16(c.S1 + 50u, (ushort) c.S5);
                                        break;
                                    }
                                    c.S1 = a.ReadU32(c.S1 + 0u);
                                }
                                while (c.S1 != 0u);
                            }
                            c.S2 = c.S2 + 1u;
                            c.V0 = (int) c.S2 < (int) c.S7 ? 1u : 0u;
                        }
                        while (c.V0 != 0u);
                    }
                    // Reloads the chain head, because the start passes may have left S1 at a later
                    // node or at zero.
                    c.S1 = a.ReadU32(c.S4 + 124u);
                }
                if (c.S1 == 0u)
                {
                    c.T0 = 8u;
                }
                else
                {
                    // T0 = 8 is the free marker; adding T1 = 0xFFFF to +14 acts as a 16-bit
                    // decrement.
                    c.T0 = 8u;
                    c.T1 = 65535u /* 0xFFFF */;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU16(c.S1 + 50u);
                        // Nodes marked 8 are skipped, and every other node is advanced.
                        if (c.V0 != c.T0)
                        {
                            // The halfwords +18 and +22 are the upper halves of the words at +16
                            // and +20. Copying +8 and +10 into them before the word arithmetic
                            // turns those words into 16.16 values seeded from the current integer
                            // fields, so anything written to +8/+10 since the last update is kept.
                            c.V0 = a.ReadU16(c.S1 + 10u);
                            c.A3 = a.ReadU8(c.S1 + 5u);
                            c.V1 = a.ReadU16(c.S1 + 8u);
                            c.A2 = a.ReadU16(c.S1 + 14u);
                            c.A0 = a.ReadU32(c.S1 + 28u);
                            c.A1 = a.ReadU32(c.S1 + 24u);
                            a.WriteU16(c.S1 + 22u, (ushort) c.V0);
                            c.V0 = a.ReadU32(c.S1 + 20u);
                            // Byte +5 minus 8 is written to bytes +4, +5 and +6; starting from
                            // 128, the bytes reach 0 after 16 updates.
                            c.A3 = c.A3 - 8u;
                            a.WriteU16(c.S1 + 18u, (ushort) c.V1);
                            c.V1 = a.ReadU32(c.S1 + 16u);
                            // Adding 0xFFFF and masking subtracts 1 in 16 bits: 16 becomes 15, and
                            // 1 becomes 0, which frees the node below.
                            c.A2 = c.A2 + c.T1;
                            a.WriteU16(c.S1 + 14u, (ushort) c.A2);
                            c.A2 = c.A2 & 65535u;
                            a.WriteU8(c.S1 + 5u, (byte) c.A3);
                            a.WriteU8(c.S1 + 6u, (byte) c.A3);
                            a.WriteU8(c.S1 + 4u, (byte) c.A3);
                            // Word +16 grows by the step at +24 and word +20 shrinks by +28, after
                            // which +28 grows by +44. With +44 at 16384, the amount taken from +20
                            // rises by 0x4000 on each update.
                            c.V1 = c.V1 + c.A1;
                            a.WriteU32(c.S1 + 16u, c.V1);
                            c.A1 = a.ReadU16(c.S1 + 18u);
                            c.V0 = c.V0 - c.A0;
                            a.WriteU32(c.S1 + 20u, c.V0);
                            c.V0 = a.ReadU32(c.S1 + 28u);
                            c.V1 = a.ReadU32(c.S1 + 44u);
                            c.A0 = a.ReadU16(c.S1 + 22u);
                            c.V0 = c.V0 + c.V1;
                            a.WriteU32(c.S1 + 28u, c.V0);
                            // The new integer parts at +18 and +22 are copied back to +8 and +10.
                            a.WriteU16(c.S1 + 8u, (ushort) c.A1);
                            if (c.A2 != 0u)
                            {
                                a.WriteU16(c.S1 + 10u, (ushort) c.A0);
                            }
                            else
                            {
                                a.WriteU16(c.S1 + 10u, (ushort) c.A0);
                                // A countdown that reaches zero writes 8 to +50, returning the
                                // node to the pool for later starts.
                                a.WriteU16(c.S1 + 50u, (ushort) (c.T0));
                            }
                        }
                        c.S1 = a.ReadU32(c.S1 + 0u);
                    }
                    while (c.S1 != 0u);
                }
            }
            // The epilogue restores every register spilled in the prologue, on the destroyed path
            // as well.
            c.RA = a.ReadU32(c.SP + 68u);
            c.FP = a.ReadU32(c.SP + 64u);
            c.S7 = a.ReadU32(c.SP + 60u);
            c.S6 = a.ReadU32(c.SP + 56u);
            c.S5 = a.ReadU32(c.SP + 52u);
            c.S4 = a.ReadU32(c.SP + 48u);
            c.S3 = a.ReadU32(c.SP + 44u);
            c.S2 = a.ReadU32(c.SP + 40u);
            c.S1 = a.ReadU32(c.SP + 36u);
            c.S0 = a.ReadU32(c.SP + 32u);
            c.SP = c.SP + 72u;
        }


        /// <summary>
        /// Follows the same setup and destroy path as the routine above, but starts at most one
        /// node per update from a five-halfword parameter row chosen by the entity's +48 halfword.
        /// Its nodes move only through word +16 while their bytes fade. The entity address is held
        /// in S1 and the current node in S0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C6F78(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory) m;
            bool destroyed = false;
            // Uses a 56-byte frame with RA and S0–S7 saved at offsets 16–48.
            c.SP = c.SP - 56u;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 48, c.RA);
            a.WriteU32(c.SP + 44, c.S7);
            a.WriteU32(c.SP + 40, c.S6);
            a.WriteU32(c.SP + 36, c.S5);
            a.WriteU32(c.SP + 32, c.S4);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 16, c.S0);
            c.V0 = a.ReadU16(c.S1 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u /* 0x80180000 */;
                c.A0 = c.A0 + 2828u;
                c.RA = 2149347268u /* 0x801C6FC4 */;
                RNO4_InitializeEntity(c, m);
                c.A0 = 1u;
                a.WriteU16(c.S1 + 84u, (ushort) (0u));
                c.V0 = 2147745792u /* 0x80040000 */;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                // The chain request here passes A0 = 1 and A1 = 64.
                c.A1 = 64u;
                c.RA = 2149347296u /* 0x801C6FE0 */;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint) (((int) c.V0) >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u /* 0x80080000 */;
                    c.V1 = c.V1 + 28652u;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = a.ReadU32(c.S1 + 52u);
                    c.V1 = 8388608u /* 0x800000 */;
                    a.WriteU32(c.S1 + 100, c.A0);
                    a.WriteU32(c.S1 + 124, c.S0);
                    c.V0 = c.V0 | c.V1;
                    if (c.S0 == 0u)
                    {
                        a.WriteU32(c.S1 + 52u, c.V0);
                    }
                    else
                    {
                        a.WriteU32(c.S1 + 52u, c.V0);
                        // Each chain node gets 155 at +38 and the free marker 8 at +50.
                        c.V1 = 155u;
                        c.V0 = 8u;
                        do
                        {
                            Interrupts.Poll(c, m);
                            a.WriteU16(c.S0 + 38u, (ushort) (c.V1));
                            a.WriteU16(c.S0 + 50u, (ushort) (c.V0));
                            c.S0 = a.ReadU32(c.S0 + 0u);
                        }
                        while (c.S0 != 0u);
                    }
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S1;
                    c.RA = 2149347324u /* 0x801C6FFC */;
                    DestroyEntity_rno4(c, m);
                    destroyed = true;
                }
            }
            if (!destroyed)
            {
                c.V1 = a.ReadU16(c.S1 + 48u);
                c.S0 = a.ReadU32(c.S1 + 124u);
                c.S6 = 2147942400u /* 0x80070000 */;
                c.S6 = (uint) (short) a.ReadU16(c.S6 + 12430u);
                // Row address = 0x80180000+5268 + param*10 (param<<2 = 4p, +p = 5p, <<1 = 10p);
                // for param 2 the row starts 20 bytes in. S7, S4, S2 (sign-extended), S3 and S5
                // take its five halfwords in that order.
                c.V0 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.V1 = 2149056512u /* 0x80180000 */;
                c.V1 = c.V1 + 5268u;
                c.V0 = c.V0 + c.V1;
                c.S7 = a.ReadU16(c.V0);
                c.V0 = c.V0 + 2u;
                c.S4 = a.ReadU16(c.V0);
                c.V0 = c.V0 + 2u;
                c.S2 = (uint) (short) a.ReadU16(c.V0);
                c.V0 = c.V0 + 2u;
                c.S3 = a.ReadU16(c.V0);
                c.S5 = a.ReadU16(c.V0 + 2u);
                c.V0 = a.ReadU16(c.S1 + 128u);
                c.V1 = 2147942400u /* 0x80070000 */;
                c.V1 = (uint) (short) a.ReadU16(c.V1 + 12434u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 128u, (ushort) c.V0);
                // A node is started only while the signed halfword at 0x80070000+12434 is below
                // 240. S2 is reduced by that value first, even when the chain is empty.
                c.V0 = (int) c.V1 < 240 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.S0 == 0u)
                    {
                        c.S2 = c.S2 - c.V1;
                    }
                    else
                    {
                        c.S2 = c.S2 - c.V1;
                        c.V1 = 8u;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = a.ReadU16(c.S0 + 50u);
                            // Uses the first node marked 8 and stops at the break, so at most one
                            // node starts per update.
                            if (c.V0 == c.V1)
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = 128u;
                                a.WriteU8(c.S0 + 5u, (byte) c.V0);
                                a.WriteU8(c.S0 + 6u, (byte) c.V0);
                                a.WriteU8(c.S0 + 4u, (byte) c.V0);
                                // +10 = S2 + rand % S3, with S3 sign-extended as the divisor and
                                // the remainder taken from HI; for rand 1000 and S3 48 the
                                // remainder is 40.
                                c.RA = 2149347352u /* 0x801C7018 */;
                                SoTN_main.rand(c, m);
                                c.V1 = c.S3 << 16;
                                c.V1 = (uint) (((int) c.V1) >> 16);
                                DivideSigned(c, m);
                                c.V1 = c.HI;
                                c.V1 = c.S2 + c.V1;
                                a.WriteU16(c.S0 + 10u, (ushort) c.V1);
                                c.RA = 2149347420u /* 0x801C705C */;
                                // A second random value gives rand % S4, which is added to S7 - S6
                                // for +8.
                                SoTN_main.rand(c, m);
                                c.V1 = c.S4 << 16;
                                c.V1 = (uint) (((int) c.V1) >> 16);
                                DivideSigned(c, m);
                                c.V1 = c.HI;
                                c.V0 = 2u;
                                a.WriteU8(c.S0 + 13u, (byte) c.V0);
                                a.WriteU8(c.S0 + 12u, (byte) c.V0);
                                c.V0 = 2u;
                                a.WriteU16(c.S0 + 50u, (ushort) c.V0);
                                c.V0 = c.S7 - c.S6;
                                a.WriteU16(c.S0 + 20u, (ushort) (0u));
                                a.WriteU16(c.S0 + 16u, (ushort) (0u));
                                // Word +24 is cleared and then its upper halfword +26 is set to
                                // S5, so the per-update step for +16 is S5 whole units with no
                                // fraction.
                                a.WriteU32(c.S0 + 24u, 0u);
                                a.WriteU16(c.S0 + 26u, (ushort) c.S5);
                                c.V0 = c.V0 + c.V1;
                                // +8 = S7 - S6 + rand % S4; S7 of 300, S6 of 100 and a remainder
                                // of 7 give 207.
                                a.WriteU16(c.S0 + 8u, (ushort) c.V0);
                                break;
                            }
                            c.S0 = a.ReadU32(c.S0 + 0u);
                        }
                        while (c.S0 != 0u);
                    }
                }
                // Reloads the chain head, because the start loop may have moved S0.
                c.S0 = a.ReadU32(c.S1 + 124u);
                if (c.S0 == 0u)
                {
                    c.A1 = 8u;
                }
                else
                {
                    c.A1 = 8u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU16(c.S0 + 50u);
                        if (c.V0 != c.A1)
                        {
                            // The integer part at +8 is copied into +18, the upper half of word
                            // +16; the step at +24 is added, and the new upper half is copied back
                            // to +8.
                            c.V0 = a.ReadU16(c.S0 + 8u);
                            c.A0 = a.ReadU32(c.S0 + 24u);
                            a.WriteU16(c.S0 + 18u, (ushort) c.V0);
                            c.V1 = a.ReadU32(c.S0 + 16u);
                            c.V0 = a.ReadU8(c.S0 + 4u);
                            c.V1 = c.V1 + c.A0;
                            a.WriteU32(c.S0 + 16u, c.V1);
                            c.A0 = a.ReadU16(c.S0 + 18u);
                            // Adding 248 and keeping the low byte subtracts 8 from byte +4; the
                            // result is written to bytes +4, +5 and +6.
                            c.V0 = c.V0 + 248u;
                            a.WriteU8(c.S0 + 4u, (byte) c.V0);
                            c.V1 = a.ReadU8(c.S0 + 4u);
                            a.WriteU8(c.S0 + 5u, (byte) c.V0);
                            a.WriteU8(c.S0 + 6u, (byte) c.V0);
                            // The stored byte is read back, and a value below 8 frees the node.
                            // Starting from 128, it is 8 after 15 updates and 0 on the 16th, which
                            // frees the node.
                            c.V1 = (c.V1 < 8u) ? 1u : 0u;
                            if (c.V1 == 0u)
                            {
                                a.WriteU16(c.S0 + 8u, (ushort) (c.A0));
                            }
                            else
                            {
                                a.WriteU16(c.S0 + 8u, (ushort) (c.A0));
                                a.WriteU16(c.S0 + 50u, (ushort) (c.A1));
                            }
                        }
                        c.S0 = a.ReadU32(c.S0 + 0u);
                    }
                    while (c.S0 != 0u);
                }
            }
            // The epilogue restores every register spilled in the prologue, on the destroyed path
            // as well.
            c.RA = a.ReadU32(c.SP + 48u);
            c.S7 = a.ReadU32(c.SP + 44u);
            c.S6 = a.ReadU32(c.SP + 40u);
            c.S5 = a.ReadU32(c.SP + 36u);
            c.S4 = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 56u;

            // Performs a signed divide with V0 as the dividend and V1 as the divisor, leaving the
            // quotient in LO and the remainder in HI. The result truncates toward zero, and the
            // remainder takes the dividend's sign.
            static void DivideSigned(CpuContext c, IMemory m)
            {
                if (c.V1 != 0u)
                {
                    // 0x80000000 / -1 overflows int and would throw in .NET, so the result is set
                    // directly to LO = 0x80000000 and HI = 0.
                    if (c.V0 == 2147483648u && c.V1 == uint.MaxValue)
                    {
                        c.LO = 2147483648u;
                        c.HI = 0u;
                    }
                    else
                    {
                        c.LO = (uint) ((int) c.V0 / (int) c.V1);
                        c.HI = (uint) ((int) c.V0 % (int) c.V1);
                    }
                }
                // A zero divisor leaves LO and HI unchanged and calls Bios.Break; the overflow
                // case also calls Bios.Break after setting its result. At is left holding
                // 0x80000000.
                if (c.V1 == 0u)
                {
                    Bios.Break(c, m);
                }
                c.At = 2147483648u;
                if (c.V1 == uint.MaxValue && c.V0 == c.At)
                {
                    Bios.Break(c, m);
                }
            }
        }


        /// <summary>
        /// Configures a single node rather than a chain. On every update it rewrites six halfwords
        /// in a block at 0x80180000 using one shared random value, and places the node relative to
        /// the signed halfwords at 0x80070000+12430 and +12434. The entity address is kept in S0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C7254(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory) m;
            bool destroyed = false;
            // Uses a 24-byte frame holding only S0 and RA.
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u /* 0x80180000 */;
                c.A0 = c.A0 + 2828u;
                c.RA = 2149347972u /* 0x801C7284 */;
                RNO4_InitializeEntity(c, m);
                // The chain request here passes A0 = 4 and A1 = 1.
                c.A0 = 4u;
                a.WriteU16(c.S0 + 84u, (ushort) (0u));
                c.V0 = 2147745792u /* 0x80040000 */;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149348000u /* 0x801C72A0 */;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint) (((int) c.V0) >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u /* 0x80080000 */;
                    c.V1 = c.V1 + 28652u;
                    c.A2 = c.V0 + c.V1;
                    c.V0 = a.ReadU32(c.S0 + 52u);
                    c.V1 = 8388608u /* 0x800000 */;
                    // The cycling counter in word +132 starts at 0.
                    a.WriteU32(c.S0 + 132u, 0u);
                    a.WriteU32(c.S0 + 100, c.A0);
                    a.WriteU32(c.S0 + 124, c.A2);
                    c.V0 = c.V0 | c.V1;
                    a.WriteU32(c.S0 + 52u, c.V0);
                    // Fields are written directly into the one node at A2: halfword +26 = 15,
                    // bytes +25 and +13 = 127, bytes +49 and +37 = 1, halfword +38 = 156 and
                    // halfword +50 = 8.
                    c.V0 = 15u;
                    a.WriteU16(c.A2 + 26, (ushort) (c.V0));
                    c.V0 = 127u;
                    a.WriteU8(c.A2 + 25, (byte) (c.V0));
                    a.WriteU8(c.A2 + 13u, (byte) c.V0);
                    c.V0 = 1u;
                    a.WriteU8(c.A2 + 49, (byte) (c.V0));
                    a.WriteU8(c.A2 + 37u, (byte) c.V0);
                    c.V0 = 156u;
                    a.WriteU16(c.A2 + 38, (ushort) (c.V0));
                    c.V0 = 8u;
                    a.WriteU16(c.A2 + 50, (ushort) (c.V0));
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S0;
                    c.RA = 2149348028u /* 0x801C72BC */;
                    DestroyEntity_rno4(c, m);
                    destroyed = true;
                }
            }
            if (!destroyed)
            {
                c.RA = 2149348148u /* 0x801C7334 */;
                SoTN_main.rand(c, m);
                // V0 = rand & 31 (0..31) and A0 = V0 - 16 (-16..15); the added values use V0 and
                // the two subtracted ones use A0. For V0 = 5, offsets 4324, 4326, 4316, 4294, 4296
                // and 4286 from 0x80180000 get 2853, 395, 65, 1973, 123 and 677.
                c.V0 = c.V0 & 31u;
                c.A0 = c.V0 - 16u;
                c.V1 = c.V0 + 2848u;
                c.At = 2149056512u /* 0x80180000 */;
                a.WriteU16(c.At + 4324u, (ushort) (c.V1));
                c.V1 = 384u;
                c.V1 = c.V1 - c.A0;
                c.At = 2149056512u /* 0x80180000 */;
                a.WriteU16(c.At + 4326u, (ushort) (c.V1));
                c.V1 = c.V0 + 60u;
                c.At = 2149056512u /* 0x80180000 */;
                a.WriteU16(c.At + 4316u, (ushort) (c.V1));
                c.V1 = c.V0 + 1968u;
                c.At = 2149056512u /* 0x80180000 */;
                a.WriteU16(c.At + 4294u, (ushort) (c.V1));
                c.V1 = 112u;
                c.V1 = c.V1 - c.A0;
                c.V0 = c.V0 + 672u;
                c.At = 2149056512u /* 0x80180000 */;
                a.WriteU16(c.At + 4296u, (ushort) (c.V1));
                c.At = 2149056512u /* 0x80180000 */;
                a.WriteU16(c.At + 4286u, (ushort) (c.V0));
                // Word +132 steps through 0..13, resetting to 0 when it reaches 14. A3 = counter +
                // 160, a value from 160 to 173, is later written to +14.
                c.V0 = a.ReadU32(c.S0 + 132u);
                c.V0 = c.V0 + 1u;
                a.WriteU32(c.S0 + 132u, c.V0);
                c.V0 = (int) c.V0 < 14 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    a.WriteU32(c.S0 + 132u, 0u);
                }
                c.A2 = a.ReadU32(c.S0 + 124u);
                c.V0 = a.ReadU32(c.S0 + 132u);
                c.A0 = 2147942400u /* 0x80070000 */;
                c.A0 = (uint) (short) a.ReadU16(c.A0 + 12430u);
                c.A1 = 2147942400u /* 0x80070000 */;
                c.A1 = (uint) (short) a.ReadU16(c.A1 + 12434u);
                c.A3 = c.V0 + 160u;
                // Tests the signed A0 against two windows. Below 2200 the reference is 2088, from
                // 2200 to 2791 it is 2680, and from 2792 up nothing qualifies. V1 = reference - A0
                // must be below 256, so the windows are 1833..2199 and 2425..2791, and V1 goes
                // negative once A0 passes the reference.
                c.V0 = (int) c.A0 < 2200 ? 1u : 0u;
                bool inRange;
                if (c.V0 == 0u)
                {
                    c.V0 = 2088u;
                    c.V0 = (int) c.A0 < 2792 ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        // The out-of-range paths leave V0 = 8 for the final write to +50.
                        c.V0 = 2680u;
                        c.V0 = 8u;
                        inRange = false;
                    }
                    else
                    {
                        c.V0 = 2680u;
                        c.V1 = c.V0 - c.A0;
                        c.V0 = (int) c.V1 < 256 ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = 128u;
                            c.V0 = 8u;
                            inRange = false;
                        }
                        else
                        {
                            // In the second window, bytes +36 and +12 get 128, and V0 = 17 is
                            // later written to bytes +48 and +24; the first window swaps those two
                            // values.
                            c.V0 = 128u;
                            a.WriteU8(c.A2 + 36u, (byte) c.V0);
                            a.WriteU8(c.A2 + 12u, (byte) c.V0);
                            c.V0 = 17u;
                            inRange = true;
                        }
                    }
                }
                else
                {
                    c.V0 = 2088u;
                    c.V1 = c.V0 - c.A0;
                    c.V0 = (int) c.V1 < 256 ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 17u;
                        c.V0 = 8u;
                        inRange = false;
                    }
                    else
                    {
                        c.V0 = 17u;
                        a.WriteU8(c.A2 + 36u, (byte) c.V0);
                        a.WriteU8(c.A2 + 12u, (byte) c.V0);
                        c.V0 = 128u;
                        inRange = true;
                    }
                }
                if (inRange)
                {
                    // The pairs (+8,+10), (+20,+22), (+32,+34) and (+44,+46) form a box with x
                    // from V1 to V1+111 and y from 209-A1 to 336-A1. For A0 = 2000 and A1 = 50, V1
                    // is 88, x spans 88..199 and y spans 159..286.
                    a.WriteU8(c.A2 + 48u, (byte) c.V0);
                    a.WriteU8(c.A2 + 24u, (byte) c.V0);
                    c.A0 = c.V1 + 111u;
                    c.V0 = 209u;
                    c.V0 = c.V0 - c.A1;
                    c.A1 = c.V0 + 127u;
                    a.WriteU16(c.A2 + 22u, (ushort) c.V0);
                    a.WriteU16(c.A2 + 10u, (ushort) c.V0);
                    // An in-range node gets 19 at +50.
                    c.V0 = 19u;
                    a.WriteU16(c.A2 + 14u, (ushort) c.A3);
                    a.WriteU16(c.A2 + 32u, (ushort) c.V1);
                    a.WriteU16(c.A2 + 8u, (ushort) c.V1);
                    a.WriteU16(c.A2 + 44u, (ushort) c.A0);
                    a.WriteU16(c.A2 + 20u, (ushort) c.A0);
                    a.WriteU16(c.A2 + 46u, (ushort) c.A1);
                    a.WriteU16(c.A2 + 34u, (ushort) c.A1);
                }
                // Written on every update: 19 when in range, and otherwise 8, the marker the other
                // two routines treat as free.
                a.WriteU16(c.A2 + 50u, (ushort) (c.V0));
            }
            // Restores S0 and RA and releases the frame.
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
