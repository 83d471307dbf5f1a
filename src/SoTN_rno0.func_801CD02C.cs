/*
 * Runs one update of the entity whose address arrives in A0 and stays in S2 for the whole call. A
 * 16-bit step at +44 is looked up in a 25-entry word table to choose one block, and many blocks
 * also use a sub-step at +46. Before that choice, two flag tests can pass a new step to
 * func_801CA4BC. The setup blocks fill slots 188 bytes apart, counted from S2, and link them back
 * to the parent. Most blocks end in a shared tail that copies the facing at +20 to every slot in a
 * zero-terminated index list and publishes +176 and +180 to two global words. The last sub-step
 * counts +128 down, destroys the entity at zero and returns without running that tail.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CD02C(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            // Reserves a 144-byte frame and saves RA and S0–S4 at +120..+140; L_return restores
            // them. This method keeps the entity pointer, table pointers and loop state in S
            // registers across its many calls, so those registers must come back unchanged from
            // each callee, as they do from this one.
            c.SP = (uint)((uint)c.SP + -144);
            a.WriteU32((uint)((uint)c.SP + 128), c.S2);
            // S2 takes the entity address from A0 and is the base of every field access below. A0
            // is reused for call arguments right away, so only S2 holds the entity.
            c.S2 = (uint)((uint)c.A0 | (uint)0);
            a.WriteU32((uint)((uint)c.SP + 140), c.RA);
            a.WriteU32((uint)((uint)c.SP + 136), c.S4);
            a.WriteU32((uint)((uint)c.SP + 132), c.S3);
            a.WriteU32((uint)((uint)c.SP + 124), c.S1);
            a.WriteU32((uint)((uint)c.SP + 120), c.S0);
            // When the step at +44 is odd and either of the two low bits of the byte at +72 is
            // set, func_801CA4BC is called with 14 in A0. For example, step 7 with byte 2 takes
            // this call, while step 6 never does, whatever the byte holds.
            c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 44)));
            c.V0 = (uint)((uint)c.V0 & (uint)1);
            if (((uint)c.V0 != (uint)(0)))
            {
                c.V0 = (uint)(a.ReadU8((uint)((uint)c.S2 + 72)));
                c.V0 = (uint)((uint)c.V0 & (uint)3);
                if (((uint)c.V0 != (uint)(0)))
                {
                    c.A0 = (uint)((uint)0 + 14);
                    c.RA = 0x801CD07C;
                    func_801CA4BC(c, m);
                }
            }
            // With bit 8 (value 256) of the word at +52 set and a step below 24, a nonzero
            // halfword at +2580 or at +2016 leads to RNO0_PlaySfxPositional with 1872 and then
            // func_801CA4BC with 24. Both offsets are +136 inside slots 13 and 10: 188×13+136 =
            // 2580 and 188×10+136 = 2016. When both halfwords are zero, control goes straight to
            // the step switch.
            c.V0 = (uint)(a.ReadU32((uint)((uint)c.S2 + 52)));
            c.V0 = (uint)((uint)c.V0 & (uint)256);
            if (((uint)c.V0 != (uint)(0)))
            {
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 44)));
                c.V0 = (uint)(((int)c.V0 < (int)24) ? 1u : 0u);
                if (((uint)c.V0 != (uint)(0)))
                {
                    c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 2580)));
                    if (((uint)c.V0 == (uint)(0)))
                    {
                        c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 2016)));
                        if (((uint)c.V0 == (uint)(0)))
                        {
                            goto L_stateSwitch;
                        }
                    }
                    c.A0 = (uint)((uint)0 + 1872);
                    c.RA = 0x801CD0CC;
                    RNO0_PlaySfxPositional(c, m);
                    c.A0 = (uint)((uint)0 + 24);
                    c.RA = 0x801CD0D4;
                    func_801CA4BC(c, m);
                }
            }
// The step is read again here rather than reused, so any change the calls above made to +44 takes
// effect on this call. A step of 25 or more skips the table and runs only the shared tail at
// L_801CDE24. Otherwise the step times 4 indexes a word table at a fixed address, and the word
// read there names the block: step 3 reads the word 12 bytes in.
L_stateSwitch:
            c.V1 = (uint)(a.ReadU16((uint)((uint)c.S2 + 44)));
            c.V0 = (uint)((c.V1 < (uint)25) ? 1u : 0u);
            if (((uint)c.V0 == (uint)(0)))
            {
                c.V0 = (uint)((uint)c.V1 << 2);
            }
            else
            {
                c.V0 = (uint)((uint)c.V1 << 2);
                c.At = (uint)(2149253120);
                c.At = (uint)((uint)c.At + (uint)c.V0);
                c.V0 = (uint)(a.ReadU32((uint)((uint)c.At + 24520)));
                // Each case is a block label inside this method. A table word matching none of
                // them is passed to Dispatcher.Call, and the method returns right after that call.
                switch (c.V0)
                {
                    case 0x801CD100u: goto L_801CD100;
                    case 0x801CD134u: goto L_801CD134;
                    case 0x801CD174u: goto L_801CD174;
                    case 0x801CD298u: goto L_801CD298;
                    case 0x801CD2A8u: goto L_801CD2A8;
                    case 0x801CD3A4u: goto L_801CD3A4;
                    case 0x801CD4E0u: goto L_801CD4E0;
                    case 0x801CD754u: goto L_801CD754;
                    case 0x801CD950u: goto L_801CD950;
                    case 0x801CDA44u: goto L_801CDA44;
                    case 0x801CDAC4u: goto L_801CDAC4;
                    case 0x801CDB90u: goto L_801CDB90;
                    case 0x801CDE24u: goto L_801CDE24;
                    default:
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
// Setup block. After RNO0_InitializeEntity with a fixed address in A0, it clears +86, writes 6 to
// the bytes +70 and +71, seeds the facing at +20 from +48 and adds 8 to the halfword at +36. The
// block has no jump at its end, so L_801CD134 runs on the same call.
L_801CD100:
                c.A0 = (uint)(2149056512);
                c.A0 = (uint)((uint)c.A0 + 2976);
                c.RA = 0x801CD110;
                RNO0_InitializeEntity(c, m);
                c.A0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 48)));
                c.V1 = (uint)(a.ReadU16((uint)((uint)c.S2 + 36)));
                c.V0 = (uint)((uint)0 + 6);
                a.WriteU16((uint)((uint)c.S2 + 86), (ushort)(0));
                a.WriteU8((uint)((uint)c.S2 + 70), (byte)c.V0);
                a.WriteU8((uint)((uint)c.S2 + 71), (byte)c.V0);
                c.V1 = (uint)((uint)c.V1 + 8);
                a.WriteU16((uint)((uint)c.S2 + 20), (ushort)(c.A0));
                a.WriteU16((uint)((uint)c.S2 + 36), (ushort)c.V1);
// While bit 0 of RNO0_UnkCollisionFunc3's result is clear, the step is left unchanged and only the
// tail runs. Once the bit is set, +20 becomes bit 0 of RNO0_GetSideToPlayer's result inverted (0
// gives 1, 1 gives 0), and the step goes up by one.
L_801CD134:
                c.A0 = (uint)(2149056512);
                c.A0 = (uint)((uint)c.A0 + 11152);
                c.RA = 0x801CD144;
                RNO0_UnkCollisionFunc3(c, m);
                c.V0 = (uint)((uint)c.V0 & (uint)1);
                if (((uint)c.V0 == (uint)(0)))
                {
                    goto L_801CDE24;
                }
                c.RA = 0x801CD158;
                RNO0_GetSideToPlayer(c, m);
                c.V0 = (uint)((uint)c.V0 & (uint)1);
                c.V1 = (uint)(a.ReadU16((uint)((uint)c.S2 + 44)));
                c.V0 = (uint)((uint)c.V0 ^ (uint)1);
                a.WriteU16((uint)((uint)c.S2 + 20), (ushort)c.V0);
                c.V1 = (uint)((uint)c.V1 + 1);
                a.WriteU16((uint)((uint)c.S2 + 44), (ushort)c.V1);
                goto L_801CDE24;
// Fills the part slots from a table of 10-byte records at a fixed address. S4 points at the start
// of the record and S1 at record+8. A record's first halfword is a signed slot index, and a zero
// there ends the table. The next halfwords are, in order: a slot index whose address goes to +160,
// a value for +158, a value stored plus 512 at +48, and an offset added to the parent's +36.
L_801CD174:
                c.S4 = (uint)(2149056512);
                c.S4 = (uint)((uint)c.S4 + 11168);
                // Each index is read twice: sign-extended into V0 for the zero test, and raw into
                // V1, which the loop then sign-extends again before using it.
                c.V0 = (uint)((short)a.ReadU16((uint)(int)((int)c.S4 + 0)));
                c.V1 = (uint)(a.ReadU16((uint)(int)((int)c.S4 + 0)));
                if (((uint)c.V0 == (uint)(0)))
                {
                    // S3 starts as the parent itself and then follows the most recently filled
                    // slot. That trailing pointer is how the chain through +96 gets built.
                    c.S3 = (uint)((uint)c.S2 | (uint)0);
                }
                else
                {
                    c.S3 = (uint)((uint)c.S2 | (uint)0);
                    c.S1 = (uint)((uint)c.S4 + 8);
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Slot address is S2 + 188 × index. The 16-bit index is sign-extended,
                        // then 2i+i gives 3i, shifting by 4 gives 48i, subtracting i gives 47i,
                        // and shifting by 2 gives 188i. Index 3 gives S2+564, and a negative index
                        // reaches slots before S2. The same sequence appears wherever a slot is
                        // looked up below.
                        c.V1 = (uint)((uint)c.V1 << 16);
                        c.V1 = (uint)((int)c.V1 >> 16);
                        c.V0 = (uint)((uint)c.V1 << 1);
                        c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
                        c.V0 = (uint)((uint)c.V0 << 4);
                        c.V0 = (uint)((uint)c.V0 - (uint)c.V1);
                        c.V0 = (uint)((uint)c.V0 << 2);
                        c.S0 = (uint)((uint)c.S2 + (uint)c.V0);
                        c.A0 = (uint)((uint)0 + 51);
                        c.A1 = (uint)((uint)c.S0 | (uint)0);
                        c.RA = 0x801CD1BC;
                        // RNO0_CreateEntityFromCurrentEntity gets 51 in A0 and the slot in A1. The
                        // record's values are written only after it returns, so anything that call
                        // puts in +36, +48, +158 or +160 is replaced by them.
                        RNO0_CreateEntityFromCurrentEntity(c, m);
                        c.V0 = (uint)(a.ReadU16((uint)(int)((int)c.S1 + -4)));
                        a.WriteU16((uint)((uint)c.S0 + 158), (ushort)c.V0);
                        c.V1 = (uint)((short)a.ReadU16((uint)(int)((int)c.S1 + -6)));
                        c.V0 = (uint)((uint)c.V1 << 1);
                        c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
                        c.V0 = (uint)((uint)c.V0 << 4);
                        c.V0 = (uint)((uint)c.V0 - (uint)c.V1);
                        c.V0 = (uint)((uint)c.V0 << 2);
                        c.V0 = (uint)((uint)c.S2 + (uint)c.V0);
                        a.WriteU32((uint)((uint)c.S0 + 160), c.V0);
                        c.V0 = (uint)(a.ReadU16((uint)(int)((int)c.S1 + -2)));
                        c.V0 = (uint)((uint)c.V0 + 512);
                        a.WriteU16((uint)((uint)c.S0 + 48), (ushort)c.V0);
                        c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 36)));
                        c.V1 = (uint)(a.ReadU16((uint)((uint)c.S1 + 0)));
                        // S4 moves to the next record before its index is read. Each new slot's
                        // +96 receives the previous slot (the parent for the first one) and its
                        // +92 receives the parent. The slots therefore form a list running from
                        // the last one back to S2.
                        c.S4 = (uint)((uint)c.S4 + 10);
                        a.WriteU32((uint)((uint)c.S0 + 96), c.S3);
                        c.S3 = (uint)((uint)c.S0 | (uint)0);
                        a.WriteU32((uint)((uint)c.S3 + 92), c.S2);
                        c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
                        a.WriteU16((uint)((uint)c.S3 + 36), (ushort)c.V0);
                        c.V0 = (uint)((short)a.ReadU16((uint)(int)((int)c.S4 + 0)));
                        c.V1 = (uint)(a.ReadU16((uint)(int)((int)c.S4 + 0)));
                        // A zero index at the start of the next record ends the loop.
                        if (((uint)c.V0 == (uint)(0)))
                        {
                            break;
                        }
                        c.S1 = (uint)((uint)c.S1 + 10);
                    }
                    c.S1 = (uint)((uint)c.S1 + 10);
                }
                // The parent's +96 takes the last slot filled, or S2 itself when the table begins
                // with zero, and the parent's +92 is cleared. Slots 15 (S2+2820) and 16 (S2+3008)
                // then go through RNO0_CreateEntityFromCurrentEntity with 56 and get the same
                // fields as the table parts. Their +160 points at slot 5 (S2+940) or slot 8
                // (S2+1504), +158 is 12, +48 is 19, and +36 is the parent's +36 plus 3 or minus 4.
                c.A0 = (uint)((uint)0 + 56);
                c.A1 = (uint)((uint)c.S2 + 2820);
                a.WriteU32((uint)((uint)c.S2 + 96), c.S3);
                a.WriteU32((uint)((uint)c.S2 + 92), (uint)(0));
                c.RA = 0x801CD240;
                RNO0_CreateEntityFromCurrentEntity(c, m);
                c.A0 = (uint)((uint)0 + 56);
                c.A1 = (uint)((uint)c.S2 + 3008);
                c.S1 = (uint)((uint)0 + 12);
                c.V0 = (uint)((uint)c.S2 + 940);
                a.WriteU32((uint)((uint)c.S2 + 2980), c.V0);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 36)));
                c.S0 = (uint)((uint)0 + 19);
                a.WriteU16((uint)((uint)c.S2 + 2978), (ushort)c.S1);
                a.WriteU16((uint)((uint)c.S2 + 2868), (ushort)c.S0);
                c.V0 = (uint)((uint)c.V0 + 3);
                a.WriteU16((uint)((uint)c.S2 + 2856), (ushort)c.V0);
                c.RA = 0x801CD270;
                RNO0_CreateEntityFromCurrentEntity(c, m);
                // The step is incremented and stored last, after both extra slots are set up.
                c.V1 = (uint)(a.ReadU16((uint)((uint)c.S2 + 44)));
                c.V0 = (uint)((uint)c.S2 + 1504);
                a.WriteU32((uint)((uint)c.S2 + 3168), c.V0);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 36)));
                a.WriteU16((uint)((uint)c.S2 + 3166), (ushort)c.S1);
                a.WriteU16((uint)((uint)c.S2 + 3056), (ushort)c.S0);
                c.V1 = (uint)((uint)c.V1 + 1);
                c.V0 = (uint)((uint)c.V0 + 4294967292u);
                a.WriteU16((uint)((uint)c.S2 + 3044), (ushort)c.V0);
                a.WriteU16((uint)((uint)c.S2 + 44), (ushort)c.V1);
// Calls func_801CA4FC, then func_801CA4BC with 5, and runs straight on into L_801CD2A8 on the same
// call.
L_801CD298:
                c.RA = 0x801CD2A0;
                func_801CA4FC(c, m);
                c.A0 = (uint)((uint)0 + 5);
                c.RA = 0x801CD2A8;
                func_801CA4BC(c, m);
// The byte at +132 picks the table: base+11484 when it is 1, base+11508 for any other value. The
// byte is flipped with XOR 1 further down, so the choice alternates each time that point is
// passed. The chosen address goes to func_801CA1F0 (with a second fixed address and 0), to
// func_801CA0E4 and to the Dispatcher target. func_801CCE2C and RNO0_polarPlacePartsList then run,
// the latter on the index list the whole method shares.
L_801CD2A8:
                c.S1 = (uint)(2149056512);
                c.S1 = (uint)((uint)c.S1 + 11508);
                c.V1 = (uint)(a.ReadU8((uint)((uint)c.S2 + 132)));
                c.V0 = (uint)((uint)0 + 1);
                if (((uint)c.V1 == (uint)c.V0))
                {
                    c.S1 = (uint)(2149056512);
                    c.S1 = (uint)((uint)c.S1 + 11484);
                }
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.A1 = (uint)(2149056512);
                c.A1 = (uint)((uint)c.A1 + 11692);
                c.A2 = (uint)((uint)0 | (uint)0);
                c.RA = 0x801CD2DC;
                func_801CA1F0(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CD2E4;
                func_801CA0E4(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CD2EC;
                // This routine is reached through Dispatcher.Call with a fixed target address
                // rather than as a C# method; A0 still holds the chosen table.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149371116u);
                c.RA = 0x801CD2F4;
                func_801CCE2C(c, m);
                c.A0 = (uint)(2149056512);
                c.A0 = (uint)((uint)c.A0 + 11328);
                c.RA = 0x801CD304;
                RNO0_polarPlacePartsList(c, m);
                // While +176 is 0 or 1, only the tail runs. From 2 upward, the halfword at +6 of
                // the chosen table names a slot. That slot and a scratch area at SP+16 go to
                // func_801CA320, and if the slot's +136 is then zero, nothing more happens on this
                // call.
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 176)));
                c.V0 = (uint)((c.V0 < (uint)2) ? 1u : 0u);
                if (((uint)c.V0 != (uint)(0)))
                {
                    c.V0 = (uint)((uint)0 + 9);
                    goto L_801CDE24;
                }
                c.V0 = (uint)((uint)0 + 9);
                a.WriteU32((uint)((uint)c.SP + 40), c.V0);
                c.V1 = (uint)((short)a.ReadU16((uint)(int)((int)c.S1 + 6)));
                c.A1 = (uint)((uint)c.SP + 16);
                c.V0 = (uint)((uint)c.V1 << 1);
                c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
                c.V0 = (uint)((uint)c.V0 << 4);
                c.V0 = (uint)((uint)c.V0 - (uint)c.V1);
                c.V0 = (uint)((uint)c.V0 << 2);
                c.S0 = (uint)((uint)c.S2 + (uint)c.V0);
                c.A0 = (uint)((uint)c.S0 | (uint)0);
                c.RA = 0x801CD344;
                func_801CA320(c, m);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S0 + 136)));
                if (((uint)c.V0 == (uint)(0)))
                {
                    goto L_801CDE24;
                }
                // Otherwise the slot's +6 grows by 9, a value stored at SP+40 and read back as a
                // halfword, and +132 flips. func_801CA3F4 gets the slot and the facing, and its
                // result is kept in the parent's +136. A nonzero result from func_801CCE64 on the
                // slot goes through L_setStep; zero leaves the step unchanged.
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S0 + 6)));
                c.V1 = (uint)(a.ReadU16((uint)((uint)c.SP + 40)));
                c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
                a.WriteU16((uint)((uint)c.S0 + 6), (ushort)c.V0);
                c.V0 = (uint)(a.ReadU8((uint)((uint)c.S2 + 132)));
                c.V0 = (uint)((uint)c.V0 ^ (uint)1);
                a.WriteU8((uint)((uint)c.S2 + 132), (byte)c.V0);
                c.RA = 0x801CD37C;
                func_801CA4FC(c, m);
                c.A1 = (uint)(a.ReadU16((uint)((uint)c.S2 + 20)));
                c.A0 = (uint)((uint)c.S0 | (uint)0);
                c.RA = 0x801CD388;
                func_801CA3F4(c, m);
                c.A0 = (uint)((uint)c.S0 | (uint)0);
                a.WriteU16((uint)((uint)c.S2 + 136), (ushort)c.V0);
                c.RA = 0x801CD394;
                func_801CCE64(c, m);
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_setStep;
                }
                goto L_801CDE24;
// Same shape as L_801CD2A8 with other tables, plus first-call setup. When the sub-step at +46 is
// zero, +176 and the sub-step are both set to 1. The slot work below then waits until +176 holds 2
// or more.
L_801CD3A4:
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    c.V1 = (uint)((uint)0 + 1);
                }
                else
                {
                    c.V1 = (uint)((uint)0 + 1);
                    c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                    a.WriteU16((uint)((uint)c.S2 + 176), (ushort)c.V1);
                    c.V0 = (uint)((uint)c.V0 + 1);
                    a.WriteU16((uint)((uint)c.S2 + 46), (ushort)c.V0);
                }
                c.S1 = (uint)(2149056512);
                c.S1 = (uint)((uint)c.S1 + 11548);
                c.V1 = (uint)(a.ReadU8((uint)((uint)c.S2 + 132)));
                c.V0 = (uint)((uint)0 + 1);
                if (((uint)c.V1 == (uint)c.V0))
                {
                    c.S1 = (uint)(2149056512);
                    c.S1 = (uint)((uint)c.S1 + 11532);
                }
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.A1 = (uint)(2149056512);
                c.A1 = (uint)((uint)c.A1 + 11748);
                c.A2 = (uint)((uint)0 | (uint)0);
                c.RA = 0x801CD3F8;
                func_801CA1F0(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CD400;
                func_801CA0E4(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CD408;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149371116u);
                c.RA = 0x801CD410;
                func_801CCE2C(c, m);
                c.A0 = (uint)(2149056512);
                c.A0 = (uint)((uint)c.A0 + 11328);
                c.RA = 0x801CD420;
                RNO0_polarPlacePartsList(c, m);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 176)));
                c.V0 = (uint)((c.V0 < (uint)2) ? 1u : 0u);
                if (((uint)c.V0 != (uint)(0)))
                {
                    c.V0 = (uint)((uint)0 + 9);
                    goto L_801CDE24;
                }
                c.V0 = (uint)((uint)0 + 9);
                a.WriteU32((uint)((uint)c.SP + 40), c.V0);
                c.V1 = (uint)((short)a.ReadU16((uint)(int)((int)c.S1 + 6)));
                c.A1 = (uint)((uint)c.SP + 16);
                c.V0 = (uint)((uint)c.V1 << 1);
                c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
                c.V0 = (uint)((uint)c.V0 << 4);
                c.V0 = (uint)((uint)c.V0 - (uint)c.V1);
                c.V0 = (uint)((uint)c.V0 << 2);
                c.S0 = (uint)((uint)c.S2 + (uint)c.V0);
                c.A0 = (uint)((uint)c.S0 | (uint)0);
                c.RA = 0x801CD460;
                func_801CA320(c, m);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S0 + 136)));
                if (((uint)c.V0 == (uint)(0)))
                {
                    goto L_801CDE24;
                }
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S0 + 6)));
                c.V1 = (uint)(a.ReadU16((uint)((uint)c.SP + 40)));
                c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
                a.WriteU16((uint)((uint)c.S0 + 6), (ushort)c.V0);
                c.V0 = (uint)(a.ReadU8((uint)((uint)c.S2 + 132)));
                c.V0 = (uint)((uint)c.V0 ^ (uint)1);
                a.WriteU8((uint)((uint)c.S2 + 132), (byte)c.V0);
                c.RA = 0x801CD498;
                func_801CA4FC(c, m);
                // Two differences from L_801CD2A8. func_801CA3F4 is first called with the facing
                // inverted, and a nonzero result sends 6 to func_801CA4BC. It is then called again
                // with the actual facing to fill +136. Also, func_801CCE64 gets S2, not the slot,
                // in A0 here.
                c.A1 = (uint)(a.ReadU16((uint)((uint)c.S2 + 20)));
                c.A0 = (uint)((uint)c.S0 | (uint)0);
                c.A1 = (uint)((uint)c.A1 ^ (uint)1);
                c.RA = 0x801CD4A8;
                func_801CA3F4(c, m);
                if (((uint)c.V0 != (uint)(0)))
                {
                    c.A0 = (uint)((uint)0 + 6);
                    c.RA = 0x801CD4B8;
                    func_801CA4BC(c, m);
                }
                c.A1 = (uint)(a.ReadU16((uint)((uint)c.S2 + 20)));
                c.A0 = (uint)((uint)c.S0 | (uint)0);
                c.RA = 0x801CD4C4;
                func_801CA3F4(c, m);
                c.A0 = (uint)((uint)c.S2 | (uint)0);
                a.WriteU16((uint)((uint)c.S2 + 136), (ushort)c.V0);
                c.RA = 0x801CD4D0;
                func_801CCE64(c, m);
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_setStep;
                }
                goto L_801CDE24;
// Sub-step machine at +46, on tables picked by +132. A1 keeps that byte and A0 keeps 1 for the
// tests below. Sub-step 1 goes to the block after the else, 0 runs the block right below, 2 and 3
// jump to their labels, and any larger value only places the parts.
L_801CD4E0:
                c.S1 = (uint)(2149056512);
                c.S1 = (uint)((uint)c.S1 + 11508);
                c.A1 = (uint)(a.ReadU8((uint)((uint)c.S2 + 132)));
                c.A0 = (uint)((uint)0 + 1);
                if (((uint)c.A1 == (uint)c.A0))
                {
                    c.S1 = (uint)(2149056512);
                    c.S1 = (uint)((uint)c.S1 + 11484);
                }
                c.V1 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                if (((uint)c.V1 == (uint)c.A0))
                {
                    c.V0 = (uint)(((int)c.V1 < (int)2) ? 1u : 0u);
                }
                else
                {
                    c.V0 = (uint)(((int)c.V1 < (int)2) ? 1u : 0u);
                    if (((uint)c.V0 != (uint)(0)))
                    {
                        if (((uint)c.V1 != (uint)(0)))
                        {
                            goto L_placeParts;
                        }
                    }
                    else
                    {
                        c.V0 = (uint)((uint)0 + 2);
                        if (((uint)c.V1 == (uint)c.V0))
                        {
                            c.V0 = (uint)((uint)0 + 3);
                            goto L_801CD4E0_step2;
                        }
                        c.V0 = (uint)((uint)0 + 3);
                        if (((uint)c.V1 != (uint)c.V0))
                        {
                            goto L_placeParts;
                        }
                        goto L_801CD4E0_step3;
                    }
                    // Sub-step 0 uses another pair of tables and a third fixed address, with no
                    // slot work. The sub-step then rises by two when +176 and +180 are both zero,
                    // otherwise by one. For example, from 0 with both zero, the inner increment
                    // gives 1 and the store adds another, leaving 2.
                    c.S1 = (uint)(2149056512);
                    c.S1 = (uint)((uint)c.S1 + 11396);
                    if (((uint)c.A1 == (uint)c.A0))
                    {
                        c.S1 = (uint)(2149056512);
                        c.S1 = (uint)((uint)c.S1 + 11364);
                    }
                    c.A0 = (uint)((uint)c.S1 | (uint)0);
                    c.A1 = (uint)(2149056512);
                    c.A1 = (uint)((uint)c.A1 + 12400);
                    c.A2 = (uint)((uint)0 | (uint)0);
                    c.RA = 0x801CD570;
                    func_801CA1F0(c, m);
                    c.A0 = (uint)((uint)c.S1 | (uint)0);
                    c.RA = 0x801CD578;
                    func_801CA0E4(c, m);
                    c.A0 = (uint)((uint)c.S1 | (uint)0);
                    c.RA = 0x801CD580;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149371116u);
                    c.RA = 0x801CD588;
                    func_801CCE2C(c, m);
                    c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 176)));
                    if (((uint)c.V0 == (uint)(0)))
                    {
                        c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 180)));
                        if (((uint)c.V0 == (uint)(0)))
                        {
                            c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                            c.V0 = (uint)((uint)c.V0 + 1);
                            a.WriteU16((uint)((uint)c.S2 + 46), (ushort)c.V0);
                        }
                    }
                    c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                    c.V0 = (uint)((uint)c.V0 + 1);
                    goto L_storeSubStep;
                }
                // Sub-step 1 makes the same call sequence on the first pair of tables. It advances
                // to 2 only when +180 and +176 are both zero; otherwise it just places the parts.
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.A1 = (uint)(2149056512);
                c.A1 = (uint)((uint)c.A1 + 11948);
                c.A2 = (uint)((uint)0 | (uint)0);
                c.RA = 0x801CD5D8;
                func_801CA1F0(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CD5E0;
                func_801CA0E4(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CD5E8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149371116u);
                c.RA = 0x801CD5F0;
                func_801CCE2C(c, m);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 180)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_placeParts;
                }
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 176)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_placeParts;
                }
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                c.V0 = (uint)((uint)c.V0 + 1);
                goto L_storeSubStep;
// Sub-step 2 sets the word at +8 to 163840 (131072|32768) when the facing is nonzero, or to
// -163840 (0xFFFD0000|0x8000) when it is zero. It sets the word at +12 to -65536, calls
// func_801CA4FC, then moves to sub-step 3 and runs it on the same call.
L_801CD4E0_step2:
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 20)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    c.V0 = (uint)(131072);
                }
                else
                {
                    c.V0 = (uint)(131072);
                    c.V0 = (uint)(4294770688u);
                }
                c.V0 = (uint)((uint)c.V0 | (uint)32768);
                a.WriteU32((uint)((uint)c.S2 + 8), c.V0);
                c.V0 = (uint)(4294901760u);
                a.WriteU32((uint)((uint)c.S2 + 12), c.V0);
                c.RA = 0x801CD644;
                func_801CA4FC(c, m);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                c.V0 = (uint)((uint)c.V0 + 1);
                a.WriteU16((uint)((uint)c.S2 + 46), (ushort)c.V0);
// Sub-step 3 calls func_801BAAF0, then adds 5632 to +12 on each pass. Starting from -65536, the
// value is still negative after 11 passes (-3584) and positive after 12 (2048). The chosen tables
// then go through func_801CA6D0 in place of the Dispatcher call.
L_801CD4E0_step3:
                c.RA = 0x801CD65C;
                func_801BAAF0(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.A1 = (uint)(2149056512);
                c.A1 = (uint)((uint)c.A1 + 11980);
                c.V0 = (uint)(a.ReadU32((uint)((uint)c.S2 + 12)));
                c.A2 = (uint)((uint)0 | (uint)0);
                c.V0 = (uint)((uint)c.V0 + 5632);
                a.WriteU32((uint)((uint)c.S2 + 12), c.V0);
                c.RA = 0x801CD67C;
                func_801CA1F0(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CD684;
                func_801CA0E4(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CD68C;
                func_801CA6D0(c, m);
                c.RA = 0x801CD694;
                func_801CCE2C(c, m);
                c.A1 = (uint)((uint)c.SP + 16);
                // The slot named at +6 of the table goes through func_801CA320, and while its +136
                // is zero, the sub-step stays 3. Once it is nonzero, RNO0_PlaySfxPositional gets
                // 1608, the slot's +6 grows by 9, +132 flips and func_801CA3F4 refreshes the
                // parent's +136.
                c.V1 = (uint)((short)a.ReadU16((uint)(int)((int)c.S1 + 6)));
                c.V0 = (uint)((uint)0 + 9);
                a.WriteU32((uint)((uint)c.SP + 40), c.V0);
                c.V0 = (uint)((uint)c.V1 << 1);
                c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
                c.V0 = (uint)((uint)c.V0 << 4);
                c.V0 = (uint)((uint)c.V0 - (uint)c.V1);
                c.V0 = (uint)((uint)c.V0 << 2);
                c.S0 = (uint)((uint)c.S2 + (uint)c.V0);
                c.A0 = (uint)((uint)c.S0 | (uint)0);
                c.RA = 0x801CD6C4;
                func_801CA320(c, m);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S0 + 136)));
                if (((uint)c.V0 == (uint)(0)))
                {
                    goto L_placeParts;
                }
                c.A0 = (uint)((uint)0 + 1608);
                c.RA = 0x801CD6DC;
                RNO0_PlaySfxPositional(c, m);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S0 + 6)));
                c.V1 = (uint)(a.ReadU16((uint)((uint)c.SP + 40)));
                c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
                a.WriteU16((uint)((uint)c.S0 + 6), (ushort)c.V0);
                c.V0 = (uint)(a.ReadU8((uint)((uint)c.S2 + 132)));
                c.V0 = (uint)((uint)c.V0 ^ (uint)1);
                a.WriteU8((uint)((uint)c.S2 + 132), (byte)c.V0);
                c.RA = 0x801CD704;
                func_801CA4FC(c, m);
                c.A1 = (uint)(a.ReadU16((uint)((uint)c.S2 + 20)));
                c.A0 = (uint)((uint)c.S0 | (uint)0);
                c.RA = 0x801CD710;
                func_801CA3F4(c, m);
                c.A0 = (uint)((uint)c.S0 | (uint)0);
                a.WriteU16((uint)((uint)c.S2 + 136), (ushort)c.V0);
                c.RA = 0x801CD71C;
                // A nonzero result from func_801CCE64 on the slot goes to func_801CA4BC, while
                // zero sends the sub-step back to 1. Both paths still place the parts before the
                // tail.
                func_801CCE64(c, m);
                if (((uint)c.V0 != (uint)(0)))
                {
                    c.A0 = (uint)((uint)c.V0 | (uint)0);
                    c.RA = 0x801CD72C;
                    func_801CA4BC(c, m);
                    goto L_placeParts;
                }
                c.V0 = (uint)((uint)0 + 1);
// Shared store of the new sub-step, followed by the shared RNO0_polarPlacePartsList call for
// L_801CD4E0.
L_storeSubStep:
                a.WriteU16((uint)((uint)c.S2 + 46), (ushort)c.V0);
L_placeParts:
                c.A0 = (uint)(2149056512);
                c.A0 = (uint)((uint)c.A0 + 11328);
                c.RA = 0x801CD74C;
                RNO0_polarPlacePartsList(c, m);
                goto L_801CDE24;
// Four sub-steps on tables picked by +132, with S0 holding 1 for the tests. Sub-step 1 runs the
// block after the else, and 0 runs L_801CD754_step0 first and then that block. 2 and 3 jump to
// their labels, and any other value goes straight to the tail.
L_801CD754:
                c.S1 = (uint)(2149056512);
                c.S1 = (uint)((uint)c.S1 + 11396);
                c.V0 = (uint)(a.ReadU8((uint)((uint)c.S2 + 132)));
                c.S0 = (uint)((uint)0 + 1);
                if (((uint)c.V0 == (uint)c.S0))
                {
                    c.S1 = (uint)(2149056512);
                    c.S1 = (uint)((uint)c.S1 + 11364);
                }
                c.V1 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                if (((uint)c.V1 == (uint)c.S0))
                {
                    c.V0 = (uint)(((int)c.V1 < (int)2) ? 1u : 0u);
                }
                else
                {
                    c.V0 = (uint)(((int)c.V1 < (int)2) ? 1u : 0u);
                    if (((uint)c.V0 != (uint)(0)))
                    {
                        if (((uint)c.V1 == (uint)(0)))
                        {
                            c.V0 = (uint)((uint)0 + 1);
                            goto L_801CD754_step0;
                        }
                        c.V0 = (uint)((uint)0 + 1);
                        goto L_801CDE24;
                    }
                    c.V0 = (uint)((uint)0 + 2);
                    if (((uint)c.V1 == (uint)c.V0))
                    {
                        c.V0 = (uint)((uint)0 + 3);
                        goto L_801CD754_step2;
                    }
                    c.V0 = (uint)((uint)0 + 3);
                    if (((uint)c.V1 == (uint)c.V0))
                    {
                        c.A0 = (uint)((uint)c.S1 | (uint)0);
                        goto L_801CD754_step3;
                    }
                    c.A0 = (uint)((uint)c.S1 | (uint)0);
                    goto L_801CDE24;
// Sub-step 0 writes 1 to +141 of slots 15 and 16 (S2+2961, S2+3149), clears the parent's +141 and
// moves to sub-step 1.
L_801CD754_step0:
                    c.V1 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                    a.WriteU8((uint)((uint)c.S2 + 2961), (byte)c.V0);
                    a.WriteU8((uint)((uint)c.S2 + 3149), (byte)c.V0);
                    a.WriteU8((uint)((uint)c.S2 + 141), (byte)(0));
                    c.V1 = (uint)((uint)c.V1 + 1);
                    a.WriteU16((uint)((uint)c.S2 + 46), (ushort)c.V1);
                }
                // Block for sub-steps 0 and 1. A nonzero byte at +72 of slot 16 (S2+3080) sets the
                // parent's +141 to 1, and this block never clears it. Once +176 and +180 are both
                // zero, the sub-step becomes 3 if +141 is set and 2 if not. So one nonzero +3080
                // since sub-step 0 is enough to choose 3.
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.A1 = (uint)(2149056512);
                c.A1 = (uint)((uint)c.A1 + 12312);
                c.A2 = (uint)((uint)0 | (uint)0);
                c.RA = 0x801CD7E4;
                func_801CA1F0(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CD7EC;
                func_801CA0E4(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CD7F4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149371116u);
                c.A0 = (uint)(2149056512);
                c.A0 = (uint)((uint)c.A0 + 11328);
                c.RA = 0x801CD804;
                RNO0_polarPlacePartsList(c, m);
                c.V0 = (uint)(a.ReadU8((uint)((uint)c.S2 + 3080)));
                if (((uint)c.V0 == (uint)(0)))
                {
                    c.V0 = (uint)((uint)0 + 1);
                }
                else
                {
                    c.V0 = (uint)((uint)0 + 1);
                    a.WriteU8((uint)((uint)c.S2 + 141), (byte)c.V0);
                }
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 176)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_801CDE24;
                }
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 180)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_801CDE24;
                }
                c.V0 = (uint)(a.ReadU8((uint)((uint)c.S2 + 141)));
                if (((uint)c.V0 == (uint)(0)))
                {
                    c.V0 = (uint)((uint)0 + 3);
                }
                else
                {
                    c.V0 = (uint)((uint)0 + 3);
                    a.WriteU16((uint)((uint)c.S2 + 46), (ushort)c.V0);
                    goto L_801CDE24;
                }
                c.V0 = (uint)((uint)0 + 2);
                a.WriteU16((uint)((uint)c.S2 + 46), (ushort)c.V0);
                goto L_801CDE24;
// Sub-step 2 calls RNO0_PlaySfxPositional with 1646 on passes where +176 is 1 and +180 is 0. When
// both are zero, +141 of slots 15 and 16 is cleared and the sub-step becomes 3.
L_801CD754_step2:
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.A1 = (uint)(2149056512);
                c.A1 = (uint)((uint)c.A1 + 12360);
                c.A2 = (uint)((uint)0 | (uint)0);
                c.RA = 0x801CD870;
                func_801CA1F0(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CD878;
                func_801CA0E4(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CD880;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149371116u);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 176)));
                if (((uint)c.V0 == (uint)c.S0))
                {
                    c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 180)));
                    if (((uint)c.V0 == (uint)(0)))
                    {
                        c.A0 = (uint)((uint)0 + 1646);
                        c.RA = 0x801CD8A8;
                        RNO0_PlaySfxPositional(c, m);
                    }
                }
                c.A0 = (uint)(2149056512);
                c.A0 = (uint)((uint)c.A0 + 11328);
                c.RA = 0x801CD8B8;
                RNO0_polarPlacePartsList(c, m);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 176)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_801CDE24;
                }
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 180)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_801CDE24;
                }
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                a.WriteU8((uint)((uint)c.S2 + 2961), (byte)(0));
                a.WriteU8((uint)((uint)c.S2 + 3149), (byte)(0));
                goto L_advanceSubStep;
// Sub-step 3: A0 already holds the chosen table. When +176 and +180 are both zero, control leaves
// through L_nextStep with the parent in A0.
L_801CD754_step3:
                c.A1 = (uint)(2149056512);
                c.A1 = (uint)((uint)c.A1 + 11604);
                c.A2 = (uint)((uint)0 | (uint)0);
                c.RA = 0x801CD8F8;
                func_801CA1F0(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CD900;
                func_801CA0E4(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CD908;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149371116u);
                c.A0 = (uint)(2149056512);
                c.A0 = (uint)((uint)c.A0 + 11328);
                c.RA = 0x801CD918;
                RNO0_polarPlacePartsList(c, m);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 176)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_801CDE24;
                }
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 180)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    c.A0 = (uint)((uint)c.S2 | (uint)0);
                    goto L_801CDE24;
                }
                c.A0 = (uint)((uint)c.S2 | (uint)0);
// Shared exit of several blocks. func_801CCE64 with the parent in A0 picks the next step: a
// nonzero result is passed to func_801CA4BC unchanged, and zero is replaced by 5.
L_nextStep:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.RA = 0x801CD940;
                func_801CCE64(c, m);
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_setStep;
                }
                goto L_setStepFive;
// RNO0_PlaySfxPositional gets 1870 once, on the call that finds sub-step 0, which then becomes 1.
// The slot named by the halfword at +10 of the chosen table gets 1 in its +141 on every pass. That
// byte is reset to 0 just before L_nextStep, once +176 and +180 are both zero.
L_801CD950:
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                if (((uint)c.V0 == (uint)(0)))
                {
                    c.A0 = (uint)((uint)0 + 1870);
                    c.RA = 0x801CD968;
                    RNO0_PlaySfxPositional(c, m);
                    c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                    c.V0 = (uint)((uint)c.V0 + 1);
                    a.WriteU16((uint)((uint)c.S2 + 46), (ushort)c.V0);
                }
                c.S1 = (uint)(2149056512);
                c.S1 = (uint)((uint)c.S1 + 11456);
                c.V1 = (uint)(a.ReadU8((uint)((uint)c.S2 + 132)));
                c.V0 = (uint)((uint)0 + 1);
                if (((uint)c.V1 == (uint)c.V0))
                {
                    c.S1 = (uint)(2149056512);
                    c.S1 = (uint)((uint)c.S1 + 11428);
                }
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.A1 = (uint)(2149056512);
                c.A1 = (uint)((uint)c.A1 + 12512);
                c.A2 = (uint)((uint)0 | (uint)0);
                c.RA = 0x801CD9AC;
                func_801CA1F0(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CD9B4;
                func_801CA0E4(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CD9BC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149371116u);
                c.RA = 0x801CD9C4;
                func_801CCE2C(c, m);
                c.A0 = (uint)(2149056512);
                c.A0 = (uint)((uint)c.A0 + 11328);
                c.RA = 0x801CD9D4;
                RNO0_polarPlacePartsList(c, m);
                c.V1 = (uint)((short)a.ReadU16((uint)(int)((int)c.S1 + 10)));
                c.V0 = (uint)((uint)c.V1 << 1);
                c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
                c.V0 = (uint)((uint)c.V0 << 4);
                c.V0 = (uint)((uint)c.V0 - (uint)c.V1);
                c.V0 = (uint)((uint)c.V0 << 2);
                c.S0 = (uint)((uint)c.S2 + (uint)c.V0);
                c.V0 = (uint)((uint)0 + 1);
                a.WriteU8((uint)((uint)c.S0 + 141), (byte)c.V0);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 176)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_801CDE24;
                }
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 180)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    c.A0 = (uint)((uint)c.S2 | (uint)0);
                    goto L_801CDE24;
                }
                c.A0 = (uint)((uint)c.S2 | (uint)0);
                c.V1 = (uint)((short)a.ReadU16((uint)(int)((int)c.S1 + 10)));
                c.V0 = (uint)((uint)c.V1 << 1);
                c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
                c.V0 = (uint)((uint)c.V0 << 4);
                c.V0 = (uint)((uint)c.V0 - (uint)c.V1);
                c.V0 = (uint)((uint)c.V0 << 2);
                c.S0 = (uint)((uint)c.S2 + (uint)c.V0);
                a.WriteU8((uint)((uint)c.S0 + 141), (byte)(0));
                goto L_nextStep;
// Waits on +180 alone, not +176. When it is zero, the parent's +136 is cleared and its facing at
// +20 is inverted before L_nextStep.
L_801CDA44:
                c.S1 = (uint)(2149056512);
                c.S1 = (uint)((uint)c.S1 + 11508);
                c.V1 = (uint)(a.ReadU8((uint)((uint)c.S2 + 132)));
                c.V0 = (uint)((uint)0 + 1);
                if (((uint)c.V1 == (uint)c.V0))
                {
                    c.S1 = (uint)(2149056512);
                    c.S1 = (uint)((uint)c.S1 + 11484);
                }
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.A1 = (uint)(2149056512);
                c.A1 = (uint)((uint)c.A1 + 12044);
                c.A2 = (uint)((uint)0 | (uint)0);
                c.RA = 0x801CDA78;
                func_801CA1F0(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CDA80;
                func_801CA0E4(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CDA88;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149371116u);
                c.RA = 0x801CDA90;
                func_801CCE2C(c, m);
                c.A0 = (uint)(2149056512);
                c.A0 = (uint)((uint)c.A0 + 11328);
                c.RA = 0x801CDAA0;
                RNO0_polarPlacePartsList(c, m);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 180)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    c.A0 = (uint)((uint)c.S2 | (uint)0);
                    goto L_801CDE24;
                }
                c.A0 = (uint)((uint)c.S2 | (uint)0);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 20)));
                a.WriteU16((uint)((uint)c.S2 + 136), (ushort)(0));
                c.V0 = (uint)((uint)c.V0 ^ (uint)1);
                a.WriteU16((uint)((uint)c.S2 + 20), (ushort)c.V0);
                goto L_nextStep;
// RNO0_PlaySfxPositional gets 1871 once, on sub-step 0, and there is no func_801CCE2C call here.
// With +176 and +180 both zero, the next step comes from func_801CCE64 on the parent, or is 5 if
// that returns zero.
L_801CDAC4:
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                if (((uint)c.V0 == (uint)(0)))
                {
                    c.A0 = (uint)((uint)0 + 1871);
                    c.RA = 0x801CDADC;
                    RNO0_PlaySfxPositional(c, m);
                    c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                    c.V0 = (uint)((uint)c.V0 + 1);
                    a.WriteU16((uint)((uint)c.S2 + 46), (ushort)c.V0);
                }
                c.S1 = (uint)(2149056512);
                c.S1 = (uint)((uint)c.S1 + 11396);
                c.V1 = (uint)(a.ReadU8((uint)((uint)c.S2 + 132)));
                c.V0 = (uint)((uint)0 + 1);
                if (((uint)c.V1 == (uint)c.V0))
                {
                    c.S1 = (uint)(2149056512);
                    c.S1 = (uint)((uint)c.S1 + 11364);
                }
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.A1 = (uint)(2149056512);
                c.A1 = (uint)((uint)c.A1 + 12604);
                c.A2 = (uint)((uint)0 | (uint)0);
                c.RA = 0x801CDB20;
                func_801CA1F0(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CDB28;
                func_801CA0E4(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CDB30;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149371116u);
                c.A0 = (uint)(2149056512);
                c.A0 = (uint)((uint)c.A0 + 11328);
                c.RA = 0x801CDB40;
                RNO0_polarPlacePartsList(c, m);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 176)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_801CDE24;
                }
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 180)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_801CDE24;
                }
                c.A0 = (uint)((uint)c.S2 | (uint)0);
                c.RA = 0x801CDB68;
                func_801CCE64(c, m);
                if (((uint)c.V0 == (uint)(0)))
                {
                    goto L_setStepFive;
                }
// Reached with the value to pass already in V0, which becomes A0 for func_801CA4BC; L_setStepFive
// passes 5 instead.
L_setStep:
                c.A0 = (uint)((uint)c.V0 | (uint)0);
                c.RA = 0x801CDB78;
                func_801CA4BC(c, m);
                goto L_801CDE24;
L_setStepFive:
                c.A0 = (uint)((uint)0 + 5);
                c.RA = 0x801CDB88;
                func_801CA4BC(c, m);
                goto L_801CDE24;
// Closing sequence. A sub-step below 6 indexes a second word table 104 bytes after the start of
// the step table, and a sub-step of 6 or more only runs the tail.
L_801CDB90:
                c.V1 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                c.V0 = (uint)((c.V1 < (uint)6) ? 1u : 0u);
                if (((uint)c.V0 == (uint)(0)))
                {
                    c.V0 = (uint)((uint)c.V1 << 2);
                    goto L_801CDE24;
                }
                c.V0 = (uint)((uint)c.V1 << 2);
                c.At = (uint)(2149253120);
                c.At = (uint)((uint)c.At + (uint)c.V0);
                c.V0 = (uint)(a.ReadU32((uint)((uint)c.At + 24624)));
                switch (c.V0)
                {
                    case 0x801CDBBCu: goto L_801CDBBC;
                    case 0x801CDC10u: goto L_801CDC10;
                    case 0x801CDCA8u: goto L_801CDCA8;
                    case 0x801CDD28u: goto L_801CDD28;
                    case 0x801CDD58u: goto L_801CDD58;
                    case 0x801CDDC0u: goto L_801CDDC0;
                    default:
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
// Sub-step 0 walks the index list also passed to RNO0_polarPlacePartsList. It clears +60 of each
// listed slot, then of the parent, and falls into sub-step 1 on the same call. Entries are signed,
// so an entry of 0xFFFF continues the loop and names the slot 188 bytes before S2.
L_801CDBBC:
                c.S1 = (uint)(2149056512);
                c.S1 = (uint)((uint)c.S1 + 11328);
                goto L_clearPartsCheck;
L_clearPartsLoop:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = (uint)((uint)c.V0 << 1);
                c.V1 = (uint)((uint)c.V1 + (uint)c.V0);
                c.V1 = (uint)((uint)c.V1 << 4);
                c.V1 = (uint)((uint)c.V1 - (uint)c.V0);
                c.V1 = (uint)((uint)c.V1 << 2);
                c.S0 = (uint)((uint)c.S2 + (uint)c.V1);
                c.S1 = (uint)((uint)c.S1 + 2);
                a.WriteU16((uint)((uint)c.S0 + 60), (ushort)(0));
L_clearPartsCheck:
                c.V0 = (uint)((short)a.ReadU16((uint)(int)((int)c.S1 + 0)));
                c.V1 = (uint)(a.ReadU16((uint)(int)((int)c.S1 + 0)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    c.V0 = (uint)((uint)c.V1 << 16);
                    goto L_clearPartsLoop;
                }
                c.V0 = (uint)((uint)c.V1 << 16);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                a.WriteU16((uint)((uint)c.S2 + 60), (ushort)(0));
                c.V0 = (uint)((uint)c.V0 + 1);
                a.WriteU16((uint)((uint)c.S2 + 46), (ushort)c.V0);
// Sub-step 1 calls RNO0_PlaySfxPositional with 1606 on passes where +176 is 3 and +180 is 0. It
// advances through L_checkTimer once +176 and then +180 are both zero.
L_801CDC10:
                c.S1 = (uint)(2149056512);
                c.S1 = (uint)((uint)c.S1 + 11396);
                c.V1 = (uint)(a.ReadU8((uint)((uint)c.S2 + 132)));
                c.V0 = (uint)((uint)0 + 1);
                if (((uint)c.V1 == (uint)c.V0))
                {
                    c.S1 = (uint)(2149056512);
                    c.S1 = (uint)((uint)c.S1 + 11364);
                }
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.A1 = (uint)(2149056512);
                c.A1 = (uint)((uint)c.A1 + 12752);
                c.A2 = (uint)((uint)0 | (uint)0);
                c.RA = 0x801CDC44;
                func_801CA1F0(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CDC4C;
                func_801CA0E4(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CDC54;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149371116u);
                c.A0 = (uint)(2149056512);
                c.A0 = (uint)((uint)c.A0 + 11328);
                c.RA = 0x801CDC64;
                RNO0_polarPlacePartsList(c, m);
                c.V1 = (uint)(a.ReadU16((uint)((uint)c.S2 + 176)));
                c.V0 = (uint)((uint)0 + 3);
                if (((uint)c.V1 == (uint)c.V0))
                {
                    c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 180)));
                    if (((uint)c.V0 == (uint)(0)))
                    {
                        c.A0 = (uint)((uint)0 + 1606);
                        c.RA = 0x801CDC8C;
                        RNO0_PlaySfxPositional(c, m);
                    }
                }
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 176)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_801CDE24;
                }
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 180)));
                goto L_checkTimer;
// Sub-step 2 uses one fixed table, not picked by +132, for func_801CA1F0 and
// RNO0_polarPlacePartsWithAngvel. When +176 and +180 are both zero, it calls
// RNO0_PlaySfxPositional with 1573. It then sets byte +140 of slot 15 to 1 and that slot's +156
// and +30 to 1024, loads 32 into the timer at +128, and advances.
L_801CDCA8:
                c.S1 = (uint)(2149056512);
                c.S1 = (uint)((uint)c.S1 + 11564);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.A1 = (uint)(2149056512);
                c.A1 = (uint)((uint)c.A1 + 12792);
                c.A2 = (uint)((uint)0 | (uint)0);
                c.RA = 0x801CDCC4;
                func_801CA1F0(c, m);
                c.A0 = (uint)((uint)c.S1 | (uint)0);
                c.RA = 0x801CDCCC;
                RNO0_polarPlacePartsWithAngvel(c, m);
                c.A0 = (uint)(2149056512);
                c.A0 = (uint)((uint)c.A0 + 11328);
                c.RA = 0x801CDCDC;
                RNO0_polarPlacePartsList(c, m);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 176)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_801CDE24;
                }
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 180)));
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_801CDE24;
                }
                c.A0 = (uint)((uint)0 + 1573);
                c.RA = 0x801CDD04;
                RNO0_PlaySfxPositional(c, m);
                c.V0 = (uint)((uint)0 + 1);
                a.WriteU8((uint)((uint)c.S2 + 2960), (byte)c.V0);
                c.V0 = (uint)((uint)0 + 1024);
                a.WriteU16((uint)((uint)c.S2 + 2976), (ushort)c.V0);
                a.WriteU16((uint)((uint)c.S2 + 2850), (ushort)c.V0);
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                c.V1 = (uint)((uint)0 + 32);
                a.WriteU16((uint)((uint)c.S2 + 128), (ushort)c.V1);
                goto L_advanceSubStep;
// Sub-step 3 counts +128 down and tests only its low 16 bits. From 32 it takes 32 calls to reach
// zero and advance; a timer already at 0 wraps to 65535 and needs that many more calls.
L_801CDD28:
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 128)));
                c.V0 = (uint)((uint)c.V0 + 4294967295u);
                a.WriteU16((uint)((uint)c.S2 + 128), (ushort)c.V0);
                c.V0 = (uint)((uint)c.V0 << 16);
// Shared test. V0 is the shifted timer when arriving from L_801CDD28, or the +180 value when
// arriving from sub-step 1; zero advances the sub-step by one.
L_checkTimer:
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_801CDE24;
                }
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
L_advanceSubStep:
                c.V0 = (uint)((uint)c.V0 + 1);
                a.WriteU16((uint)((uint)c.S2 + 46), (ushort)c.V0);
                goto L_801CDE24;
// Sub-step 4 gives each listed slot 24 at +44 and 0 at +46, the offsets this method reads as its
// own step and sub-step. It then loads 64 into +128, advances and runs sub-step 5 at once.
L_801CDD58:
                c.S1 = (uint)(2149056512);
                c.S1 = (uint)((uint)c.S1 + 11328);
                c.V0 = (uint)((short)a.ReadU16((uint)(int)((int)c.S1 + 0)));
                c.V1 = (uint)(a.ReadU16((uint)(int)((int)c.S1 + 0)));
                if (((uint)c.V0 == (uint)(0)))
                {
                    c.V0 = (uint)((uint)c.V1 << 16);
                }
                else
                {
                    c.V0 = (uint)((uint)c.V1 << 16);
                    c.A0 = (uint)((uint)0 + 24);
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = (uint)((uint)c.V0 << 1);
                        c.V1 = (uint)((uint)c.V1 + (uint)c.V0);
                        c.V1 = (uint)((uint)c.V1 << 4);
                        c.V1 = (uint)((uint)c.V1 - (uint)c.V0);
                        c.V1 = (uint)((uint)c.V1 << 2);
                        c.S0 = (uint)((uint)c.S2 + (uint)c.V1);
                        c.S1 = (uint)((uint)c.S1 + 2);
                        a.WriteU16((uint)((uint)c.S0 + 44), (ushort)c.A0);
                        a.WriteU16((uint)((uint)c.S0 + 46), (ushort)(0));
                        c.V0 = (uint)((short)a.ReadU16((uint)(int)((int)c.S1 + 0)));
                        c.V1 = (uint)(a.ReadU16((uint)(int)((int)c.S1 + 0)));
                        if (((uint)c.V0 == (uint)(0)))
                        {
                            break;
                        }
                        c.V0 = (uint)((uint)c.V1 << 16);
                    }
                    c.V0 = (uint)((uint)c.V1 << 16);
                }
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 46)));
                c.V1 = (uint)((uint)0 + 64);
                a.WriteU16((uint)((uint)c.S2 + 128), (ushort)c.V1);
                c.V0 = (uint)((uint)c.V0 + 1);
                a.WriteU16((uint)((uint)c.S2 + 46), (ushort)c.V0);
// Sub-step 5: when the low three bits of the word at a fixed address are zero, bit 0 of
// Random_rno0 picks 1627 (set) or 1623 (clear) for RNO0_PlaySfxPositional. The timer then drops by
// one. Sub-step 4's call already takes 64 to 63, so DestroyEntity_rno0 runs on the parent on the
// 64th call counting that one. Both outcomes leave through L_return, so this sub-step never runs
// the parts tail.
L_801CDDC0:
                c.V0 = (uint)(2147745792);
                c.V0 = (uint)(a.ReadU32((uint)((uint)c.V0 + 4294953368u)));
                c.V0 = (uint)((uint)c.V0 & (uint)7);
                if (((uint)c.V0 == (uint)(0)))
                {
                    c.RA = 0x801CDDE0;
                    Random_rno0(c, m);
                    c.V0 = (uint)((uint)c.V0 & (uint)1);
                    if (((uint)c.V0 == (uint)(0)))
                    {
                        c.A0 = (uint)((uint)0 + 1623);
                    }
                    else
                    {
                        c.A0 = (uint)((uint)0 + 1623);
                        c.A0 = (uint)((uint)0 + 1627);
                    }
                    c.RA = 0x801CDDF8;
                    RNO0_PlaySfxPositional(c, m);
                }
                c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 128)));
                c.V0 = (uint)((uint)c.V0 + 4294967295u);
                a.WriteU16((uint)((uint)c.S2 + 128), (ushort)c.V0);
                c.V0 = (uint)((uint)c.V0 << 16);
                if (((uint)c.V0 != (uint)(0)))
                {
                    goto L_return;
                }
                c.A0 = (uint)((uint)c.S2 | (uint)0);
                c.RA = 0x801CDE1C;
                DestroyEntity_rno0(c, m);
                goto L_return;
            }
// Shared tail: for every slot in the index list, byte +168 is cleared and the parent's facing at
// +20 is copied in. The parts therefore follow any facing change made earlier in this same call.
L_801CDE24:
            c.S1 = (uint)(2149056512);
            c.S1 = (uint)((uint)c.S1 + 11328);
            goto L_syncPartsCheck;
L_syncPartsLoop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = (uint)((uint)c.V1 << 16);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = (uint)((uint)c.V1 << 1);
            c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
            c.V0 = (uint)((uint)c.V0 << 4);
            c.V0 = (uint)((uint)c.V0 - (uint)c.V1);
            c.V0 = (uint)((uint)c.V0 << 2);
            c.S0 = (uint)((uint)c.S2 + (uint)c.V0);
            c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 20)));
            c.S1 = (uint)((uint)c.S1 + 2);
            a.WriteU8((uint)((uint)c.S0 + 168), (byte)(0));
            a.WriteU16((uint)((uint)c.S0 + 20), (ushort)c.V0);
L_syncPartsCheck:
            c.V0 = (uint)((short)a.ReadU16((uint)(int)((int)c.S1 + 0)));
            c.V1 = (uint)(a.ReadU16((uint)(int)((int)c.S1 + 0)));
            if (((uint)c.V0 != (uint)(0)))
            {
                goto L_syncPartsLoop;
            }
            // After the parts loop, the parent's +176 and +180 are written as 32-bit words to two
            // fixed addresses.
            c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 176)));
            c.At = (uint)(2147942400);
            a.WriteU32((uint)((uint)c.At + 4294951816u), c.V0);
            c.V0 = (uint)(a.ReadU16((uint)((uint)c.S2 + 180)));
            c.At = (uint)(2147942400);
            a.WriteU32((uint)((uint)c.At + 4294951824u), c.V0);
// Restores RA and S0–S4 from the frame and releases its 144 bytes; the shared tail and sub-step 5
// both end here.
L_return:
            c.RA = (uint)(a.ReadU32((uint)((uint)c.SP + 140)));
            c.S4 = (uint)(a.ReadU32((uint)((uint)c.SP + 136)));
            c.S3 = (uint)(a.ReadU32((uint)((uint)c.SP + 132)));
            c.S2 = (uint)(a.ReadU32((uint)((uint)c.SP + 128)));
            c.S1 = (uint)(a.ReadU32((uint)((uint)c.SP + 124)));
            c.S0 = (uint)(a.ReadU32((uint)((uint)c.SP + 120)));
            c.SP = (uint)((uint)c.SP + 144);
        }
    }
}
