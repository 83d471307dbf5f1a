/*
 * Advances an entity's state machine by one call, working on an emulated CPU context and memory.
 * The entity base arrives in A0 and stays in S2. The halfword at +0x2C picks a handler through a
 * code-address table in memory, and the halfword at +0x2E is a sub-step counter inside several
 * handlers. Handlers create child entities in slots spaced 0xBC bytes from the parent, call shared
 * helpers with one of two data tables chosen by the byte at +0x84, and advance their counters once
 * the halfwords at +0xB0 and +0xB4 read zero. Most paths finish in a shared tail that copies the
 * parent's +0x14 to every slot in the halfword list at 0x80182244 and writes +0xB0 and +0xB4 to
 * two global words.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_no2
    {
        /// <summary>
        /// Takes the register file and memory and returns nothing. Every result is a write to
        /// memory or to the context's registers. A0 must hold the entity base on entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHammer_no2(CpuContext c, IMemory m)
        {
            // The code below needs the concrete PSMemory type, so passing any other IMemory makes
            // this cast throw InvalidCastException before any register changes.
            PSMemory pm = (PSMemory)m;

            // Opens a 0x80-byte stack frame. S0–S4 and RA are saved at SP+0x68 to SP+0x7C and
            // restored at L_Return. SP+0x10 and the word at SP+0x28 serve as scratch for the
            // func_801CE04C calls.
            c.SP = c.SP - 0x80u;
            pm.WriteU32(c.SP + 0x70, (uint)c.S2);
            // S2 holds the entity base for the rest of the method, because A0 is reused for every
            // call argument.
            c.S2 = c.A0;
            pm.WriteU32(c.SP + 0x7C, (uint)c.RA);
            pm.WriteU32(c.SP + 0x78, (uint)c.S4);
            pm.WriteU32(c.SP + 0x74, (uint)c.S3);
            pm.WriteU32(c.SP + 0x6C, (uint)c.S1);
            pm.WriteU32(c.SP + 0x68, (uint)c.S0);
            // Runs only when the step at +0x2C is odd and the low two bits of the byte at +0x48
            // are not both zero. For example, step 3 with +0x48 = 2 calls func_801CE1E8 with 12,
            // while step 4 never does.
            c.V0 = pm.ReadU16(c.S2 + 0x2C);
            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0u)
            {
                c.V0 = pm.ReadU8(c.S2 + 0x48);
                c.V0 = c.V0 & 3;
                if (c.V0 != 0u)
                {
                    c.A0 = 12;
                    c.RA = 0x801C9D0Cu;
                    func_801CE1E8_no2(c, m);
                }
            }
            // When bit 0x100 of the word at +0x34 is set and the step is below 0x18, sound 0x745
            // plays first and then func_801CE1E8 runs with 24. Steps 0x18 and above skip both
            // calls.
            c.V0 = pm.ReadU32(c.S2 + 0x34);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0u)
            {
                c.V0 = pm.ReadU16(c.S2 + 0x2C);
                c.V0 = c.V0 < 0x18 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A0 = 0x745;
                    c.RA = 0x801C9D3Cu;
                    PlaySfxPositional_no2(c, m);
                    c.A0 = 24;
                    c.RA = 0x801C9D44u;
                    func_801CE1E8_no2(c, m);
                }
            }
            // Steps 0 to 0x18 index the word table at 0x801B3244. Any larger step skips every
            // handler and goes straight to the tail at L_801CA7E8.
            c.V1 = pm.ReadU16(c.S2 + 0x2C);
            c.V0 = c.V1 < 0x19 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The entry address is 0x801B3244 + step*4, so step 5 reads the word at
                // 0x801B3258. Each entry is a code address matched against the labels below.
                c.At = 0x801B0000u;
                c.At = c.At + c.V0;
                c.V0 = pm.ReadU32(c.At + 0x3244);
                switch (c.V0)
                {
                    case 0x801C9D70u: goto L_801C9D70;
                    case 0x801C9D94u: goto L_801C9D94;
                    case 0x801C9DD4u: goto L_801C9DD4;
                    case 0x801C9ECCu: goto L_801C9ECC;
                    case 0x801C9EF4u: goto L_801C9EF4;
                    case 0x801CA000u: goto L_801CA000;
                    case 0x801CA0F4u: goto L_801CA0F4;
                    case 0x801CA310u: goto L_801CA310;
                    case 0x801CA5C4u: goto L_801CA5C4;
                    case 0x801CA644u: goto L_801CA644;
                    case 0x801CA6F0u: goto L_801CA6F0;
                    case 0x801CA7E8u: goto L_801CA7E8;
                    // A table value with no matching label is handed to Dispatcher.Call, and this
                    // method returns right after that call, without the tail.
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
            // Initializes the entity from data at 0x80180928, then sets +0x56 to 3 and both bytes
            // +0x46 and +0x47 to 6. There is no jump at the end, so the L_801C9D94 handler also
            // runs in the same call.
            L_801C9D70:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x928;
                c.RA = 0x801C9D80u;
                InitializeEntity_no2(c, m);
                c.V0 = 3;
                pm.WriteU16(c.S2 + 0x56, (ushort)c.V0);
                c.V0 = 6;
                pm.WriteU8(c.S2 + 0x46, (byte)c.V0);
                pm.WriteU8(c.S2 + 0x47, (byte)c.V0);
            L_801C9D94:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x219C;
                c.RA = 0x801C9DA4u;
                // The step stays unchanged until bit 0 of UnkCollisionFunc3's result (data
                // 0x8018219C) is set. Until then only the tail runs.
                UnkCollisionFunc3_no2(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0u)
                {
                    goto L_801CA7E8;
                }
                c.RA = 0x801C9DB8u;
                // Stores the inverse of bit 0 of GetSideToPlayer's result at +0x14. A result of 1
                // gives 0 and a result of 0 gives 1. The step then advances by one.
                GetSideToPlayer_no2(c, m);
                c.V0 = c.V0 & 1;
                c.V1 = pm.ReadU16(c.S2 + 0x2C);
                c.V0 = c.V0 ^ 1;
                pm.WriteU16(c.S2 + 0x14, (ushort)c.V0);
                c.V1 = c.V1 + 1u;
                pm.WriteU16(c.S2 + 0x2C, (ushort)c.V1);
                goto L_801CA7E8;
            // Walks 10-byte records starting at 0x801821AC. Each holds a slot index at +0, a
            // parent slot index at +2, a value for the child's +0x9E at +4, a value for the
            // child's +0x30 at +6, and an offset added to the parent's +0x24 at +8. A slot index
            // of zero ends the list. S1 runs 8 bytes ahead of S4, so S1-6, S1-4 and S1-2 reach the
            // fields at +2, +4 and +6.
            L_801C9DD4:
                c.S4 = 0x80180000u;
                c.S4 = c.S4 + 0x21AC;
                // The signed copy in V0 is only tested against zero. The unsigned copy in V1 is
                // sign-extended again inside the loop, so 0xFFFF becomes -1 and gives an offset of
                // -0xBC.
                c.V0 = (uint)(short)pm.ReadU16(c.S4);
                c.V1 = pm.ReadU16(c.S4);
                if (c.V0 == 0u)
                {
                    c.S3 = c.S2;
                }
                else
                {
                    c.S3 = c.S2;
                    c.S1 = c.S4 + 8;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        // Computes ((v*3)<<4 - v)<<2, which equals v*188, that is v*0xBC. Index 5
                        // gives offset 0x3AC from the parent, and index 15 gives 0xB04.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.S0 = c.S2 + c.V0;
                        c.A0 = 0x38;
                        c.A1 = c.S0;
                        c.RA = 0x801C9E1Cu;
                        // Creates a type 0x38 entity at the slot address. The record fields below
                        // are written only after creation.
                        CreateEntityFromCurrentEntity_no2(c, m);
                        c.V0 = pm.ReadU16(c.S1 - 4);
                        pm.WriteU16(c.S0 + 0x9E, (ushort)c.V0);
                        c.V1 = (uint)(short)pm.ReadU16(c.S1 - 6);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.S2 + c.V0;
                        // The child's +0xA0 gets the address of the slot named by the record's
                        // parent index, computed with the same 0xBC stride.
                        pm.WriteU32(c.S0 + 0xA0, (uint)c.V0);
                        c.V0 = pm.ReadU16(c.S1 - 2);
                        pm.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                        c.V0 = pm.ReadU16(c.S2 + 0x24);
                        c.V1 = pm.ReadU16(c.S1);
                        c.S4 = c.S4 + 10;
                        // Builds a back-linked chain. Each child's +0x60 points to the child made
                        // before it, with the first child pointing to the parent, and every
                        // child's +0x5C points to the parent. S3 then becomes the newest child.
                        pm.WriteU32(c.S0 + 0x60, (uint)c.S3);
                        c.S3 = c.S0;
                        pm.WriteU32(c.S3 + 0x5C, (uint)c.S2);
                        c.V0 = c.V0 + c.V1;
                        pm.WriteU16(c.S3 + 0x24, (ushort)c.V0);
                        // S4 moves to the next record before its index is read. S1 is advanced
                        // only when the loop continues, which keeps S1 equal to S4+8.
                        c.V0 = (uint)(short)pm.ReadU16(c.S4);
                        c.V1 = pm.ReadU16(c.S4);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.S1 = c.S1 + 10;
                    }
                    c.S1 = c.S1 + 10;
                }
                c.A0 = 0x39;
                c.A1 = c.S2 + 0xB04;
                // The parent's +0x60 gets the last child, or the parent itself when the first
                // record's index is zero. The parent's +0x5C is cleared.
                pm.WriteU32(c.S2 + 0x60, (uint)c.S3);
                pm.WriteU32(c.S2 + 0x5C, 0u);
                c.RA = 0x801C9E9Cu;
                // Creates a type 0x39 entity in slot 15 (0xB04 = 15*0xBC). Its +0x9E (0xBA2) is
                // set to 12, its +0xA0 (0xBA4) to slot 5 at 0x3AC, its +0x30 (0xB34) to 18, and
                // its +0x24 (0xB28) to the parent's +0x24 plus 3.
                CreateEntityFromCurrentEntity_no2(c, m);
                c.V1 = pm.ReadU16(c.S2 + 0x2C);
                c.V0 = 12;
                pm.WriteU16(c.S2 + 0xBA2, (ushort)c.V0);
                c.V0 = c.S2 + 0x3AC;
                pm.WriteU32(c.S2 + 0xBA4, (uint)c.V0);
                c.V0 = 18;
                pm.WriteU16(c.S2 + 0xB34, (ushort)c.V0);
                c.V0 = pm.ReadU16(c.S2 + 0x24);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 + 3u;
                pm.WriteU16(c.S2 + 0xB28, (ushort)c.V0);
                // Advances the step and falls into L_801C9ECC, so the follow-up setup runs in the
                // same call.
                pm.WriteU16(c.S2 + 0x2C, (ushort)c.V1);
            L_801C9ECC:
                c.RA = 0x801C9ED4u;
                // After func_801CE228, writes field +0x9C of three slots. Slot 4 gets 0x100 at
                // 0x2F0+0x9C = 0x38C, slot 5 gets 0x680 at 0x3AC+0x9C = 0x448, and slot 15 gets
                // 0x2C0 at 0xB04+0x9C = 0xBA0. func_801CE1E8 then runs with 5 before execution
                // falls into L_801C9EF4.
                func_801CE228_no2(c, m);
                c.A0 = 5;
                c.V0 = 0x100;
                pm.WriteU16(c.S2 + 0x38C, (ushort)c.V0);
                c.V0 = 0x680;
                pm.WriteU16(c.S2 + 0x448, (ushort)c.V0);
                c.V0 = 0x2C0;
                pm.WriteU16(c.S2 + 0xBA0, (ushort)c.V0);
                c.RA = 0x801C9EF4u;
                func_801CE1E8_no2(c, m);
            L_801C9EF4:
                c.S1 = 0x80180000u;
                c.S1 = c.S1 + 0x22F4;
                c.V0 = pm.ReadU8(c.S2 + 0x84);
                c.S3 = 1;
                if (c.V0 == c.S3)
                {
                    c.S1 = 0x80180000u;
                    c.S1 = c.S1 + 0x22DC;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000u;
                c.A1 = c.A1 + 0x23D8;
                c.A2 = 0;
                c.RA = 0x801C9F28u;
                // Calls 0x801C953C with the chosen table, 0x801823D8 and 0, then func_801CDE10 and
                // func_801CE2CC with the same table, then places the parts listed at 0x80182244.
                // The same four-call pattern recurs in the handlers below, with different second
                // arguments.
                Dispatcher.Call(c, m, 0x801C953Cu);
                c.A0 = c.S1;
                c.RA = 0x801C9F30u;
                func_801CDE10_no2(c, m);
                c.A0 = c.S1;
                c.RA = 0x801C9F38u;
                func_801CE2CC_no2(c, m);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2244;
                c.RA = 0x801C9F48u;
                polarPlacePartsList_no2(c, m);
                // While +0xB0 is 0 or 1, the handler stops here and only the tail runs.
                c.V0 = pm.ReadU16(c.S2 + 0xB0);
                c.V0 = c.V0 < 2u
                      ? 1u
                      : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 9;
                    goto L_801CA7E8;
                }
                // Stores 9 at SP+0x28 and passes the scratch block at SP+0x10 to func_801CE04C.
                // The slot comes from the signed halfword at the chosen table's offset 6.
                c.V0 = 9u;
                pm.WriteU32(c.SP + 0x28, c.V0);
                c.V1 = (uint)(short)pm.ReadU16(c.S1 + 6);
                c.A1 = c.SP + 16u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.A0 = c.S0;
                c.RA = 0x801C9F88u;
                func_801CE04C_no2(c, m);
                // When the slot's +0x88 is non-zero, the value read back from SP+0x28 is added to
                // the slot's +6, so 0x20 becomes 0x29. The byte at +0x84 is then flipped, which
                // switches the table used on the next call, and func_801CE228 and func_801CE4CC
                // run on that slot.
                c.V0 = pm.ReadU16(c.S0 + 0x88);
                if (c.V0 == 0u)
                {
                    c.V0 = 2u;
                }
                else
                {
                    c.V0 = 2u;
                    c.V0 = pm.ReadU16(c.S0 + 6);
                    c.V1 = pm.ReadU16(c.SP + 0x28);
                    c.V0 = c.V0 + c.V1;
                    pm.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V0 = pm.ReadU8(c.S2 + 0x84);
                    c.V0 = c.V0 ^ 1;
                    pm.WriteU8(c.S2 + 0x84, (byte)c.V0);
                    c.RA = 0x801C9FC0u;
                    func_801CE228_no2(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801C9FC8u;
                    func_801CE4CC_no2(c, m);
                    goto L_801CA7E8;
                }
                // V0 still holds 2 here, so func_801CE1E8 runs with 8 only when +0xB0 is exactly 2
                // and +0xB4 is exactly 1.
                c.V1 = pm.ReadU16(c.S2 + 0xB0);
                if (c.V1 != c.V0)
                {
                    goto L_801CA7E8;
                }
                c.V0 = pm.ReadU16(c.S2 + 0xB4);
                if (c.V0 != c.S3)
                {
                    goto L_801CA7E8;
                }
                c.A0 = 8;
                c.RA = 0x801C9FF8u;
                func_801CE1E8_no2(c, m);
                goto L_801CA7E8;
            // Follows the same flow as L_801C9EF4 with 0x80182410. On a slot hit, the handler also
            // calls func_801CE120 with the slot and the inverse of +0x14. A zero result goes to
            // L_801CA6E0 and a non-zero result calls func_801CE1E8 with 5.
            L_801CA000:
                c.S1 = 0x80180000u;
                c.S1 = c.S1 + 0x22F4;
                c.V1 = pm.ReadU8(c.S2 + 0x84);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.S1 = 0x80180000u;
                    c.S1 = c.S1 + 0x22DC;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000u;
                c.A1 = c.A1 + 0x2410;
                c.A2 = 0;
                c.RA = 0x801CA034u;
                Dispatcher.Call(c, m, 0x801C953Cu);
                c.A0 = c.S1;
                c.RA = 0x801CA03Cu;
                func_801CDE10_no2(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CA044u;
                func_801CE2CC_no2(c, m);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2244;
                c.RA = 0x801CA054u;
                polarPlacePartsList_no2(c, m);
                c.V0 = pm.ReadU16(c.S2 + 0xB0);
                c.V0 = c.V0 < 2u
                      ? 1u
                      : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 9;
                    goto L_801CA7E8;
                }
                c.V0 = 9u;
                pm.WriteU32(c.SP + 0x28, c.V0);
                c.V1 = (uint)(short)pm.ReadU16(c.S1 + 6);
                c.A1 = c.SP + 16u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.A0 = c.S0;
                c.RA = 0x801CA094u;
                func_801CE04C_no2(c, m);
                c.V0 = pm.ReadU16(c.S0 + 0x88);
                if (c.V0 == 0u)
                {
                    goto L_801CA7E8;
                }
                c.V0 = pm.ReadU16(c.S0 + 6);
                c.V1 = pm.ReadU16(c.SP + 0x28);
                c.V0 = c.V0 + c.V1;
                pm.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = pm.ReadU8(c.S2 + 0x84);
                c.V0 = c.V0 ^ 1;
                pm.WriteU8(c.S2 + 0x84, (byte)c.V0);
                c.RA = 0x801CA0CCu;
                func_801CE228_no2(c, m);
                c.A1 = pm.ReadU16(c.S2 + 0x14);
                c.A0 = c.S0;
                c.A1 = c.A1 ^ 1;
                c.RA = 0x801CA0DCu;
                func_801CE120_no2(c, m);
                if (c.V0 == 0u)
                {
                    goto L_801CA6E0;
                }
                c.A0 = 5;
                c.RA = 0x801CA0ECu;
                func_801CE1E8_no2(c, m);
                goto L_801CA7E8;
            L_801CA0F4:
                c.S1 = 0x80180000u;
                c.S1 = c.S1 + 0x22F4;
                // A1 keeps the +0x84 byte and A0 keeps the constant 1, because the sub-step 0
                // branch repeats this comparison to choose between 0x80182280 and 0x80182264.
                c.A1 = pm.ReadU8(c.S2 + 0x84);
                c.A0 = 1;
                if (c.A1 == c.A0)
                {
                    c.S1 = 0x80180000u;
                    c.S1 = c.S1 + 0x22DC;
                }
                // Routes on the sub-step at +0x2E. Sub-step 1 runs the block at the end of this
                // if, 0 falls into the block just after the else below, 2 goes to L_StartJump and
                // 3 goes to L_801CA240. Any other value, such as 4, only places the parts.
                c.V1 = pm.ReadU16(c.S2 + 0x2E);
                if (c.V1 == c.A0)
                {
                    c.V0 = (int)c.V1 < 2
                        ? 1u
                        : 0u;
                }
                else
                {
                    c.V0 = (int)c.V1 < 2
                        ? 1u
                        : 0u;
                    if (c.V0 != 0u)
                    {
                        if (c.V1 != 0u)
                        {
                            goto L_801CA2E8;
                        }
                    }
                    else
                    {
                        c.V0 = 2;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 3;
                            goto L_StartJump;
                        }
                        c.V0 = 3;
                        if (c.V1 != c.V0)
                        {
                            goto L_801CA2E8;
                        }
                        goto L_801CA240;
                    }
                    // For sub-step 0 the helpers use 0x80182280, or 0x80182264 when +0x84 is 1,
                    // together with 0x80182378. The sub-step advances only when +0xB0 and then
                    // +0xB4 both read zero.
                    c.S1 = 0x80180000u;
                    c.S1 = c.S1 + 0x2280;
                    if (c.A1 == c.A0)
                    {
                        c.S1 = 0x80180000u;
                        c.S1 = c.S1 + 0x2264;
                    }
                    c.A0 = c.S1;
                    c.A1 = 0x80180000u;
                    c.A1 = c.A1 + 0x2378;
                    c.A2 = 0;
                    c.RA = 0x801CA184u;
                    Dispatcher.Call(c, m, 0x801C953Cu);
                    c.A0 = c.S1;
                    c.RA = 0x801CA18Cu;
                    func_801CDE10_no2(c, m);
                    c.A0 = c.S1;
                    c.RA = 0x801CA194u;
                    func_801CE2CC_no2(c, m);
                    c.V0 = pm.ReadU16(c.S2 + 0xB0);
                    if (c.V0 != 0u)
                    {
                        goto L_801CA2E8;
                    }
                    c.V0 = pm.ReadU16(c.S2 + 0xB4);
                    goto L_CheckAnimDone;
                }
                // For sub-step 1 the helpers use 0x801824C0 with the table chosen at the top. Here
                // +0xB4 is tested before +0xB0, and both must be zero for the shared check to
                // advance the sub-step.
                c.A0 = c.S1;
                c.A1 = 0x80180000u;
                c.A1 = c.A1 + 0x24C0;
                c.A2 = 0;
                c.RA = 0x801CA1C4u;
                Dispatcher.Call(c, m, 0x801C953Cu);
                c.A0 = c.S1;
                c.RA = 0x801CA1CCu;
                func_801CDE10_no2(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CA1D4u;
                func_801CE2CC_no2(c, m);
                c.V0 = pm.ReadU16(c.S2 + 0xB4);
                if (c.V0 != 0u)
                {
                    goto L_801CA2E8;
                }
                c.V0 = pm.ReadU16(c.S2 + 0xB0);
            L_CheckAnimDone:
                if (c.V0 != 0u)
                {
                    goto L_801CA2E8;
                }
                c.V0 = pm.ReadU16(c.S2 + 0x2E);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
                goto L_801CA2E8;
            // Sets +0x8 to 0x20000 when +0x14 is non-zero, or to 0xFFFE0000 (-0x20000) when it is
            // zero, and sets +0xC to 0xFFFF4000 (-0xC000). It then moves to sub-step 3 and falls
            // through, so L_801CA240 also runs in this call.
            L_StartJump:
                c.V0 = pm.ReadU16(c.S2 + 0x14);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x20000;
                }
                else
                {
                    c.V0 = 0x20000u;
                    c.V0 = 0xFFFE0000u;
                }
                pm.WriteU32(c.S2 + 0x8, c.V0);
                c.V0 = 0xFFFF0000u;
                c.V0 = c.V0 | 0x4000;
                pm.WriteU32(c.S2 + 0xC, c.V0);
                c.RA = 0x801CA230u;
                func_801CE228_no2(c, m);
                c.V0 = pm.ReadU16(c.S2 + 0x2E);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
            L_801CA240:
                c.RA = 0x801CA248u;
                // After MoveEntity, each pass adds 0x6000 to +0xC. Starting from -0xC000 it reads
                // -0x6000, then 0, then 0x6000. This path calls func_801CE3FC where the other
                // paths call func_801CE2CC.
                MoveEntity_no2(c, m);
                c.A0 = c.S1;
                c.A1 = 0x80180000u;
                c.A1 = c.A1 + 0x24E8;
                c.V0 = pm.ReadU32(c.S2 + 0xC);
                c.A2 = 0;
                c.V0 = c.V0 + 0x6000;
                pm.WriteU32(c.S2 + 0xC, c.V0);
                c.RA = 0x801CA268u;
                Dispatcher.Call(c, m, 0x801C953Cu);
                c.A0 = c.S1;
                c.RA = 0x801CA270u;
                func_801CDE10_no2(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CA278u;
                func_801CE3FC_no2(c, m);
                c.A1 = c.SP + 0x10;
                c.V1 = (uint)(short)pm.ReadU16(c.S1 + 6);
                c.V0 = 10;
                // Uses 10 as the added amount this time. On a slot hit, sound 0x648 plays and the
                // slot's +6 grows by 1+10, so 0x40 becomes 0x4B. The +0x84 byte flips, and the
                // sub-step returns to 1 before func_801CE4CC runs on the slot.
                pm.WriteU32(c.SP + 0x28, c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.A0 = c.S0;
                c.RA = 0x801CA298u;
                func_801CE04C_no2(c, m);
                c.V0 = pm.ReadU16(c.S0 + 0x88);
                if (c.V0 != 0u)
                {
                    c.A0 = 0x648;
                    c.RA = 0x801CA2B0u;
                    PlaySfxPositional_no2(c, m);
                    c.V0 = pm.ReadU16(c.S0 + 6);
                    c.V1 = pm.ReadU16(c.SP + 0x28);
                    c.V0 = c.V0 + 1u;
                    c.V0 = c.V0 + c.V1;
                    pm.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V0 = pm.ReadU8(c.S2 + 0x84);
                    c.V0 = c.V0 ^ 1;
                    pm.WriteU8(c.S2 + 0x84, (byte)c.V0);
                    c.RA = 0x801CA2D8u;
                    func_801CE228_no2(c, m);
                    c.A0 = c.S0;
                    c.V0 = 1;
                    pm.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
                    c.RA = 0x801CA2E8u;
                    func_801CE4CC_no2(c, m);
                }
            L_801CA2E8:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2244;
                c.RA = 0x801CA2F8u;
                polarPlacePartsList_no2(c, m);
                goto L_801CA7E8;
            L_801CA310:
                c.V1 = pm.ReadU16(c.S2 + 0x2E);
                c.V0 = c.V1 < 5
                      ? 1u
                      : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 << 2;
                    goto L_801CA7E8;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000u;
                c.At = c.At + c.V0;
                c.V0 = pm.ReadU32(c.At + 0x32AC);
                switch (c.V0)
                {
                    case 0x801CA33Cu: goto L_801CA33C;
                    case 0x801CA34Cu: goto L_801CA34C;
                    case 0x801CA408u: goto L_801CA408;
                    case 0x801CA53Cu: goto L_801CA53C;
                    case 0x801CA6E0u: goto L_801CA6E0;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
            // Increments the sub-step and falls into L_801CA34C, so both run in the same call.
            L_801CA33C:
                c.V0 = pm.ReadU16(c.S2 + 0x2E);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
            L_801CA34C:
                c.S1 = 0x80180000u;
                c.S1 = c.S1 + 0x2324;
                c.V1 = pm.ReadU8(c.S2 + 0x84);
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    c.S3 = c.S2 + 0x5E0;
                }
                else
                {
                    c.S3 = c.S2 + 0x5E0;
                    c.S1 = 0x80180000u;
                    c.S1 = c.S1 + 0x230C;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000u;
                c.A1 = c.A1 + 0x265C;
                c.A2 = 0;
                c.RA = 0x801CA380u;
                Dispatcher.Call(c, m, 0x801C953Cu);
                c.A0 = c.S1;
                c.RA = 0x801CA388u;
                func_801CDE10_no2(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CA390u;
                func_801CE2CC_no2(c, m);
                c.S0 = c.S2 + 0x524;
                c.A0 = c.S0;
                // Copies the first eight bytes of slot 15 into slot 8 before 0x801C90E8 runs with
                // slots 7 and 8. func_801CDFD8 then runs on each of the two slots with 16.
                c.V0 = pm.ReadU32(c.S2 + 0xB04);
                c.V1 = pm.ReadU32(c.S2 + 0xB08);
                c.A1 = c.S3;
                pm.WriteU32(c.S2 + 0x5E0, c.V0);
                pm.WriteU32(c.S2 + 0x5E4, c.V1);
                c.RA = 0x801CA3B0u;
                Dispatcher.Call(c, m, 0x801C90E8u);
                c.A0 = c.S0;
                c.A1 = 0x10;
                c.RA = 0x801CA3BCu;
                func_801CDFD8_no2(c, m);
                c.A0 = c.S3;
                c.A1 = 0x10;
                c.RA = 0x801CA3C8u;
                func_801CDFD8_no2(c, m);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2244;
                c.RA = 0x801CA3D8u;
                polarPlacePartsList_no2(c, m);
                // The handler moves on only once +0xB0 and +0xB4 are both zero. Sound 0x743 plays
                // first, then the shared sub-step increment runs.
                c.V0 = pm.ReadU16(c.S2 + 0xB0);
                if (c.V0 != 0u)
                {
                    goto L_801CA7E8;
                }
                c.V0 = pm.ReadU16(c.S2 + 0xB4);
                if (c.V0 != 0u)
                {
                    goto L_801CA7E8;
                }
                c.A0 = 0x743u;
                c.RA = 0x801CA400u;
                PlaySfxPositional_no2(c, m);
                goto L_NextSubStep;
            L_801CA408:
                c.S1 = 0x80180000u;
                c.S1 = c.S1 + 0x2324;
                c.V1 = pm.ReadU8(c.S2 + 0x84);
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    c.S3 = c.S2 + 0x5E0;
                }
                else
                {
                    c.S3 = c.S2 + 0x5E0;
                    c.S1 = 0x80180000u;
                    c.S1 = c.S1 + 0x230C;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000u;
                c.A1 = c.A1 + 0x266C;
                c.A2 = 0;
                c.RA = 0x801CA43Cu;
                Dispatcher.Call(c, m, 0x801C953Cu);
                c.A0 = c.S1;
                c.RA = 0x801CA444u;
                func_801CDE10_no2(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CA44Cu;
                func_801CE2CC_no2(c, m);
                c.S0 = c.S2 + 0x524;
                c.A0 = c.S0;
                c.V0 = pm.ReadU32(c.S2 + 0xB04);
                c.V1 = pm.ReadU32(c.S2 + 0xB08);
                c.A1 = c.S3;
                pm.WriteU32(c.S2 + 0x5E0, c.V0);
                pm.WriteU32(c.S2 + 0x5E4, c.V1);
                c.RA = 0x801CA46Cu;
                Dispatcher.Call(c, m, 0x801C90E8u);
                c.A0 = c.S0;
                c.A1 = 2;
                c.RA = 0x801CA478u;
                func_801CDFD8_no2(c, m);
                c.A0 = c.S3;
                c.A1 = 2;
                c.RA = 0x801CA484u;
                func_801CDFD8_no2(c, m);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2244;
                c.RA = 0x801CA494u;
                polarPlacePartsList_no2(c, m);
                // When +0xB0 is 4 and +0xB4 is 0, the +0x84 byte flips and +0xB0 is read again. V0
                // is 6 on every branch, ready for the next test.
                c.V1 = pm.ReadU16(c.S2 + 0xB0);
                c.V0 = 4;
                if (c.V1 != c.V0)
                {
                    c.V0 = 6;
                }
                else
                {
                    c.V0 = 6;
                    c.V0 = pm.ReadU16(c.S2 + 0xB4);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 6;
                    }
                    else
                    {
                        c.V0 = 6;
                        c.V0 = pm.ReadU8(c.S2 + 0x84);
                        c.V0 = c.V0 ^ 1;
                        pm.WriteU8(c.S2 + 0x84, (byte)c.V0);
                        c.V1 = pm.ReadU16(c.S2 + 0xB0);
                        c.V0 = 6;
                    }
                }
                // When +0xB0 is 6 and +0xB4 is 0, sound 0x65D plays and the routine whose address
                // is stored at 0x8003C7C0 (0x80040000 - 0x3840) is called with A0 = 1.
                if (c.V1 == c.V0)
                {
                    c.V0 = pm.ReadU16(c.S2 + 0xB4);
                    if (c.V0 == 0u)
                    {
                        c.A0 = 0x65D;
                        c.RA = 0x801CA4ECu;
                        PlaySfxPositional_no2(c, m);
                        c.V0 = 0x80040000u;
                        c.V0 = pm.ReadU32(c.V0 - 0x3840);
                        c.A0 = 1;
                        c.RA = 0x801CA500u;
                        Dispatcher.Call(c, m, c.V0);
                    }
                }
                // Once both halfwords are zero, the +0x84 byte flips again and the sub-step
                // advances.
                c.V0 = pm.ReadU16(c.S2 + 0xB0);
                if (c.V0 != 0u)
                {
                    goto L_801CA7E8;
                }
                c.V0 = pm.ReadU16(c.S2 + 0xB4);
                if (c.V0 != 0u)
                {
                    goto L_801CA7E8;
                }
                c.V1 = pm.ReadU16(c.S2 + 0x2E);
                c.V0 = pm.ReadU8(c.S2 + 0x84);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 ^ 1;
                pm.WriteU8(c.S2 + 0x84, (byte)c.V0);
                pm.WriteU16(c.S2 + 0x2E, (ushort)c.V1);
                goto L_801CA7E8;
            L_801CA53C:
                c.S1 = 0x80180000u;
                c.S1 = c.S1 + 0x2324;
                c.V1 = pm.ReadU8(c.S2 + 0x84);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.S1 = 0x80180000u;
                    c.S1 = c.S1 + 0x230C;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000u;
                c.A1 = c.A1 + 0x265C;
                c.A2 = 0;
                c.RA = 0x801CA570u;
                Dispatcher.Call(c, m, 0x801C953Cu);
                c.A0 = c.S1;
                c.RA = 0x801CA578u;
                func_801CDE10_no2(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CA580u;
                func_801CE2CC_no2(c, m);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2244;
                c.RA = 0x801CA590u;
                polarPlacePartsList_no2(c, m);
                c.V0 = pm.ReadU16(c.S2 + 0xB0);
                if (c.V0 != 0u)
                {
                    goto L_801CA7E8;
                }
                c.V0 = pm.ReadU16(c.S2 + 0xB4);
                if (c.V0 != 0u)
                {
                    goto L_801CA7E8;
                }
            L_NextSubStep:
                c.V0 = pm.ReadU16(c.S2 + 0x2E);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
                goto L_801CA7E8;
            L_801CA5C4:
                c.S1 = 0x80180000u;
                c.S1 = c.S1 + 0x22F4;
                c.V1 = pm.ReadU8(c.S2 + 0x84);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.S1 = 0x80180000u;
                    c.S1 = c.S1 + 0x22DC;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000u;
                c.A1 = c.A1 + 0x2520;
                c.A2 = 0;
                c.RA = 0x801CA5F8u;
                Dispatcher.Call(c, m, 0x801C953Cu);
                c.A0 = c.S1;
                c.RA = 0x801CA600u;
                func_801CDE10_no2(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CA608u;
                func_801CE2CC_no2(c, m);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2244;
                c.RA = 0x801CA618u;
                polarPlacePartsList_no2(c, m);
                c.V0 = pm.ReadU16(c.S2 + 0xB4);
                if (c.V0 != 0u)
                {
                    c.A0 = c.S2;
                    goto L_801CA7E8;
                }
                c.A0 = c.S2;
                c.V0 = pm.ReadU16(c.S2 + 0x14);
                c.V0 = c.V0 ^ 1;
                pm.WriteU16(c.S2 + 0x14, (ushort)c.V0);
                c.RA = 0x801CA63Cu;
                func_801CE4CC_no2(c, m);
                goto L_801CA7E8;
            L_801CA644:
                c.V0 = pm.ReadU16(c.S2 + 0x2E);
                if (c.V0 == 0u)
                {
                    c.A0 = 0x744;
                    c.RA = 0x801CA65Cu;
                    PlaySfxPositional_no2(c, m);
                    c.V0 = pm.ReadU16(c.S2 + 0x2E);
                    c.V0 = c.V0 + 1u;
                    pm.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
                }
                c.S1 = 0x80180000u;
                // Uses 0x80182280, or 0x80182264 when +0x84 is 1, with 0x80182700. When +0xB0 and
                // +0xB4 both read zero, execution falls into L_801CA6E0.
                c.S1 = c.S1 + 0x2280;
                c.V1 = pm.ReadU8(c.S2 + 0x84);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.S1 = 0x80180000u;
                    c.S1 = c.S1 + 0x2264;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000u;
                c.A1 = c.A1 + 0x2700;
                c.A2 = 0;
                c.RA = 0x801CA6A0u;
                Dispatcher.Call(c, m, 0x801C953Cu);
                c.A0 = c.S1;
                c.RA = 0x801CA6A8u;
                func_801CDE10_no2(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CA6B0u;
                func_801CE2CC_no2(c, m);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2244;
                c.RA = 0x801CA6C0u;
                polarPlacePartsList_no2(c, m);
                c.V0 = pm.ReadU16(c.S2 + 0xB0);
                if (c.V0 != 0u)
                {
                    goto L_801CA7E8;
                }
                c.V0 = pm.ReadU16(c.S2 + 0xB4);
                if (c.V0 != 0u)
                {
                    goto L_801CA7E8;
                }
            L_801CA6E0:
                c.A0 = c.S2;
                c.RA = 0x801CA6E8u;
                func_801CE4CC_no2(c, m);
                goto L_801CA7E8;
            L_801CA6F0:
                c.V1 = pm.ReadU16(c.S2 + 0x2E);
                if (c.V1 == 0u)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1u;
                    if (c.V1 != c.V0)
                    {
                        goto L_801CA7E8;
                    }
                    goto L_801CA790;
                }
                c.S1 = 0x80180000u;
                c.S1 = c.S1 + 0x2244;
                c.V0 = (uint)(short)pm.ReadU16(c.S1);
                c.V1 = pm.ReadU16(c.S1);
                if (c.V0 == 0u)
                {
                    c.A0 = 0x18u;
                }
                else
                {
                    c.A0 = 0x18u;
                    c.V0 = c.V1 << 16;
                    while (true)
                    {
                        // For each slot index in the 0x80182244 list, clears the slot's +0x3C and
                        // +0x2E and sets its step +0x2C to 0x18. The walk stops at the first zero
                        // entry, so an empty list changes no slot.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 4;
                        c.V1 = c.V1 - c.V0;
                        c.V1 = c.V1 << 2;
                        c.S0 = c.S2 + c.V1;
                        c.S1 = c.S1 + 2;
                        pm.WriteU16(c.S0 + 0x3C, (ushort)0);
                        pm.WriteU16(c.S0 + 0x2C, (ushort)c.A0);
                        pm.WriteU16(c.S0 + 0x2E, (ushort)0);
                        c.V0 = (uint)(short)pm.ReadU16(c.S1);
                        c.V1 = pm.ReadU16(c.S1);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V0 = c.V1 << 16;
                    }
                    c.V0 = c.V1 << 16;
                }
                // The parent's +0xC becomes 0xFFFE0000 and its +0x3C is cleared. Bit 31 of +0x34
                // is set, and the sub-step becomes its old value plus one, which is 1 when coming
                // from sub-step 0.
                c.A0 = pm.ReadU16(c.S2 + 0x2E);
                c.V0 = 0xFFFE0000u;
                pm.WriteU32(c.S2 + 0xC, c.V0);
                c.V0 = pm.ReadU32(c.S2 + 0x34);
                c.V1 = 0x80000000u;
                pm.WriteU16(c.S2 + 0x3C, (ushort)0);
                c.A0 = c.A0 + 1u;
                c.V0 = c.V0 | c.V1;
                pm.WriteU32(c.S2 + 0x34, c.V0);
                pm.WriteU16(c.S2 + 0x2E, (ushort)c.A0);
            L_801CA790:
                c.RA = 0x801CA798u;
                // After MoveEntity, +0xC grows by 0x3000 on every pass. The word at 0x8003C998
                // (0x80040000 - 0x3668) is tested, and only when its low three bits are all zero
                // (8 or 16, for example, but not 9) is 0x801B8714 called. Bit 0 of its result then
                // chooses sound 0x65B or 0x657.
                MoveEntity_no2(c, m);
                c.V0 = pm.ReadU32(c.S2 + 0xC);
                c.V1 = 0x80040000u;
                c.V1 = pm.ReadU32(c.V1 - 0x3668);
                c.V0 = c.V0 + 0x3000;
                c.V1 = c.V1 & 7;
                if (c.V1 != 0u)
                {
                    pm.WriteU32(c.S2 + 0xC, c.V0);
                    // Every exit of L_801CA790 jumps to L_Return, so this step skips the part sync
                    // and the two global writes.
                    goto L_Return;
                }
                pm.WriteU32(c.S2 + 0xC, c.V0);
                c.RA = 0x801CA7BCu;
                Dispatcher.Call(c, m, 0x801B8714u);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0u)
                {
                    c.A0 = 0x65B;
                    c.RA = 0x801CA7D0u;
                    PlaySfxPositional_no2(c, m);
                    goto L_Return;
                }
                c.A0 = 0x657;
                c.RA = 0x801CA7E0u;
                PlaySfxPositional_no2(c, m);
                goto L_Return;
            }
        L_801CA7E8:
            c.S1 = 0x80180000u;
            c.S1 = c.S1 + 0x2244;
            goto L_SyncPartsCheck;
        L_SyncPartsLoop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = c.V1 << 16;
            // Sign-extends the list entry and scales it by 0xBC with the same shift-and-subtract
            // sequence used in the spawn loop.
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.S2 + c.V0;
            c.V0 = pm.ReadU16(c.S2 + 0x14);
            c.S1 = c.S1 + 2;
            pm.WriteU8(c.S0 + 0xA8, (byte)0);
            pm.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        L_SyncPartsCheck:
            c.V0 = (uint)(short)pm.ReadU16(c.S1);
            c.V1 = pm.ReadU16(c.S1);
            if (c.V0 != 0u)
            {
                goto L_SyncPartsLoop;
            }
            // Writes +0xB0 and +0xB4, zero-extended to 32 bits, to the words at 0x8006C388 and
            // 0x8006C390 (0x80070000 - 0x3C78 and - 0x3C70).
            c.V0 = pm.ReadU16(c.S2 + 0xB0);
            c.At = 0x80070000u;
            pm.WriteU32(c.At - 0x3C78, c.V0);
            c.V0 = pm.ReadU16(c.S2 + 0xB4);
            c.At = 0x80070000u;
            pm.WriteU32(c.At - 0x3C70, c.V0);
        L_Return:
            c.RA = pm.ReadU32(c.SP + 0x7C);
            c.S4 = pm.ReadU32(c.SP + 0x78);
            c.S3 = pm.ReadU32(c.SP + 0x74);
            c.S2 = pm.ReadU32(c.SP + 0x70);
            c.S1 = pm.ReadU32(c.SP + 0x6C);
            c.S0 = pm.ReadU32(c.SP + 0x68);
            c.SP = c.SP + 0x80;
        }
    }
}
