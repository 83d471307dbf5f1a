/*
 * Runs one frame of a dropped-item entity whose pointer arrives in A0, using CpuContext as a
 * MIPS-style register set and PSMemory as memory, with a stack frame at SP. The step halfword at
 * +0x2C selects a handler through an eight-entry address table. The item id is the low 15 bits of
 * the halfword at +0x30. Handlers share the entity fields, the stack buffer at SP+0x10 filled by
 * the probe call, and a 0x34-byte record at 0x80086FEC selected by the index at +0x64; most
 * handlers advance +0x2C or the sub-step at +0x2E, so the next call runs the next stage. Handlers
 * 0x801AC84C to 0x801ACBFC leave through _LabelBo1_Return, while handlers from 0x801AD208 on reach
 * _LabelBo1_Epilogue, most of them after the blink step at _LabelBo1_Blink.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;
namespace Recompiled;
public static partial class SoTN_bo1
{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801AC774_bo1(CpuContext c, IMemory m)
        {
            // All reads and writes go through PSMemory, and addresses are the 32-bit values held
            // in the registers.
            PSMemory sb = (PSMemory)m;
            // Opens a 0x58-byte frame and saves S0, S1 and RA at SP+0x48, +0x4C and +0x50;
            // _LabelBo1_Return restores exactly these three.
            c.SP -= 0x58;
            sb.WriteU32(c.SP + 0x48, c.S0);
            // S0 holds the entity pointer for the whole routine, and every entity field below is
            // addressed from it.
            c.S0 = c.A0;
            sb.WriteU32(c.SP + 0x50, c.RA);
            sb.WriteU32(c.SP + 0x4C, c.S1);
            // Bits 0–14 of the +0x30 halfword become the id in S1; bit 15 stays in memory and is
            // tested by later handlers.
            c.V0 = sb.ReadU16(c.S0 + 0x30);
            c.V1 = sb.ReadU16(c.S0 + 0x2C);
            // Step 0 skips animation; any later step animates with a per-id word from the table at
            // 0x801818BC, four bytes per id. For id 3 the word is read from 0x80180000 + 12 +
            // 0x18BC = 0x801818C8.
            if (c.V1 == 0)
            {
                c.S1 = c.V0 & 0x7FFF;
            }
            else
            {
                c.S1 = c.V0 & 0x7FFF;
                c.V0 = c.S1 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A0 = sb.ReadU32(c.At + 0x18BC);
                c.A1 = c.S0;
                c.RA = 0x801AC7B4;
                BO1_AnimateEntity(c, m);
            }
            // Steps 2, 3 and 4 jump to step 5 when the byte at +0x48 is nonzero; for steps 0 and 1
            // the subtraction wraps to a huge unsigned value, so the < 3 test fails.
            c.V0 = sb.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 - 2;
            c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = sb.ReadU8(c.S0 + 0x48);
                if (c.V0 == 0)
                {
                    c.V0 = 5;
                }
                else
                {
                    c.V0 = 5;
                    sb.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                }
            }
            // The halfword at +0x16 is cleared every frame. It is then set to 0x815F only when the
            // byte at +0x6D is at least 24, bit 1 of the global word at 0x80040000 - 0x373C is
            // clear, and the raw +0x30 halfword is not 1.
            c.V0 = sb.ReadU8(c.S0 + 0x6D);
            c.V0 = (uint)(c.V0 < 24 ? 1 : 0);
            if (c.V0 != 0)
            {
                sb.WriteU16(c.S0 + 0x16, (ushort)0);
            }
            else
            {
                sb.WriteU16(c.S0 + 0x16, (ushort)0);
                c.V0 = 0x80040000;
                c.V0 = sb.ReadU32(c.V0 - 0x373C);
                c.V0 = c.V0 & 2;
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    c.V1 = sb.ReadU16(c.S0 + 0x30);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x815F;
                    }
                    else
                    {
                        c.V0 = 0x815F;
                        sb.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                    }
                }
            }
            // Steps 8 and above match no table entry and fall straight to _LabelBo1_Return without
            // running a handler.
            c.V1 = sb.ReadU16(c.S0 + 0x2C);
            c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The jump table at 0x801A0C00 holds one 32-bit handler address per step; the
                // comparisons below turn the loaded address into a local goto.
                c.At = 0x801A0000;
                c.At = c.At + c.V0;
                c.V0 = sb.ReadU32(c.At + 0xC00);
                var dispatchPointer1 = c.V0;
                if (dispatchPointer1 <= 0x801ACB54)
                {
                    if (dispatchPointer1 <= 0x801AC988)
                    {
                        if (dispatchPointer1 == 0x801AC84C) goto _LabelBo1_801AC84C;
                        if (dispatchPointer1 == 0x801AC8E0) goto _LabelBo1_801AC8E0;
                        if (dispatchPointer1 == 0x801AC988) goto _LabelBo1_801AC988;
                    }
                    else
                    {
                        if (dispatchPointer1 == 0x801ACABC) goto _LabelBo1_801ACABC;
                        if (dispatchPointer1 == 0x801ACB1C) goto _LabelBo1_801ACB1C;
                        if (dispatchPointer1 == 0x801ACB54) goto _LabelBo1_801ACB54;
                    }
                }
                else if (dispatchPointer1 <= 0x801AD260)
                {
                    if (dispatchPointer1 == 0x801ACBFC) goto _LabelBo1_801ACBFC;
                    if (dispatchPointer1 == 0x801AD208) goto _LabelBo1_801AD208;
                    if (dispatchPointer1 == 0x801AD260) goto _LabelBo1_801AD260;
                }
                else if (dispatchPointer1 <= 0x801AD56C)
                {
                    if (dispatchPointer1 == 0x801AD488) goto _LabelBo1_801AD488;
                    if (dispatchPointer1 == 0x801AD56C) goto _LabelBo1_801AD56C;
                }
                else
                {
                    if (dispatchPointer1 == 0x801AD5D8) goto _LabelBo1_801AD5D8;
                    if (dispatchPointer1 == 0x801AD648) goto _LabelBo1_801AD648;
                }
                // A table value that matches none of the labels is handed to the runtime
                // dispatcher, and the routine returns at once from here.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            _LabelBo1_801AC84C:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xA98;
                c.RA = 0x801AC85C;
                BO1_InitializeEntity(c, m);
                c.V0 = 0x80090000;
                c.V0 = sb.ReadU16(c.V0 + 0x7408);
                sb.WriteU8(c.S0 + 0x18, (byte)0);
                c.V0 = c.V0 - 0x14;
                sb.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                // An id of 0x18 or above is reset to 0 in both S1 and the +0x30 halfword.
                c.V0 = (uint)(c.S1 < 0x18 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.S1 - 0xE;
                }
                else
                {
                    c.V0 = c.S1 - 0xE;
                    sb.WriteU16(c.S0 + 0x30, (ushort)0);
                    c.S1 = 0;
                    c.V0 = c.S1 - 0xE;
                }
                // For ids 14 to 22 (S1 - 0xE < 9 unsigned), the id is compared with the halfword
                // at 0x80181858 indexed by the word at 0x80097BFC; on a match, +0x30 and A0 become
                // 1. Example: id 0x1A first becomes 0, then 0 - 0xE wraps, the test fails, and A0
                // stays 0.
                c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A0 = c.S1 & 0xFFFF;
                }
                else
                {
                    c.A0 = c.S1 & 0xFFFF;
                    c.V0 = 0x80090000;
                    c.V0 = sb.ReadU32(c.V0 + 0x7BFC);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = sb.ReadU16(c.At + 0x1858);
                    // S1 is set to 1 on both paths, but only A0 is read below, and A0 keeps the
                    // original id when there is no match.
                    if (c.S1 != c.V0)
                    {
                        c.S1 = 1;
                    }
                    else
                    {
                        c.S1 = 1;
                        sb.WriteU16(c.S0 + 0x30, (ushort)c.S1);
                        c.A0 = c.S1 & 0xFFFF;
                    }
                }
                // Ids 0 and 2, after the substitutions above, set the byte at +0x46 to 4; every
                // other id leaves it unchanged.
                if (c.A0 == 0)
                {
                    c.V0 = 2;
                }
                else
                {
                    c.V0 = 2;
                    if (c.A0 != c.V0) goto _LabelBo1_Return;
                }
                c.V0 = 4;
                sb.WriteU8(c.S0 + 0x46, (byte)c.V0);
                goto _LabelBo1_Return;
            _LabelBo1_801AC8E0:
                c.A2 = c.SP + 0x10;
                // Both position halfwords are sign-extended before the call.
                c.A0 = (uint)(short)sb.ReadU16(c.S0 + 0x2);
                c.A1 = (uint)(short)sb.ReadU16(c.S0 + 0x6);
                c.V0 = 0x80040000;
                c.V0 = sb.ReadU32(c.V0 - 0x3844);
                c.A3 = 0;
                c.RA = 0x801AC900;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = sb.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 7;
                // If any of the low three bits of the probe word is set, the entity is destroyed;
                // otherwise the step advances by one.
                if (c.V0 != 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801AC91C;
                    DestroyEntity_bo1(c, m);
                }
                else
                {
                    c.V0 = sb.ReadU16(c.S0 + 0x2C);
                    c.V1 = (uint)(short)sb.ReadU16(c.S0 + 0x94);
                    c.V0 = c.V0 + 1;
                    c.A2 = c.V1;
                    // A nonzero signed +0x94 value n sets bit (n-1)&7 of byte (n-1)>>3 in the byte
                    // array at 0x80040000 - 0x4064. Example: n = 10 gives 9, so bit 1 (0x02) of
                    // byte 1 is ORed in.
                    if (c.V1 == 0)
                    {
                        sb.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                    }
                    else
                    {
                        sb.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                        c.A0 = c.A2 - 1;
                        // Shifting left 16 and then arithmetically right 19 sign-extends the low
                        // 16 bits of n-1 and divides by 8 in one step.
                        c.A1 = c.A0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 19);
                        c.A0 = c.A0 & 7;
                        c.V0 = 1;
                        c.At = 0x80040000;
                        c.At = c.At + c.A1;
                        c.V1 = sb.ReadU8(c.At - 0x4064);
                        c.V0 = c.V0 << ((int)c.A0 & 31);
                        c.V1 = c.V1 | c.V0;
                        c.At = 0x80040000;
                        c.At = c.At + c.A1;
                        sb.WriteU8(c.At - 0x4064, (byte)c.V1);
                    }
                }
                // This point is reached after either branch above, including after
                // DestroyEntity_bo1; id 0 then gets 0xFFFF0000 at +0x84 and 0x800 at +0x88.
                if (c.S1 != 0)
                {
                    c.V0 = 0xFFFF0000;
                    goto _LabelBo1_Return;
                }
                c.V0 = 0xFFFF0000;
                sb.WriteU32(c.S0 + 0x84, c.V0);
                c.V0 = 0x800;
                sb.WriteU16(c.S0 + 0x88, (ushort)c.V0);
                goto _LabelBo1_Return;
            _LabelBo1_801AC988:
                c.V0 = sb.ReadU32(c.S0 + 0xC);
                if ((int)c.V0 >= 0)
                {
                    c.A2 = c.SP + 0x10;
                }
                else
                {
                    c.A2 = c.SP + 0x10;
                    c.A3 = 0;
                    c.A0 = (uint)(short)sb.ReadU16(c.S0 + 0x2);
                    c.A1 = (uint)(short)sb.ReadU16(c.S0 + 0x6);
                    c.V0 = 0x80040000;
                    c.V0 = sb.ReadU32(c.V0 - 0x3844);
                    c.A1 = c.A1 - 7;
                    c.RA = 0x801AC9B8;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = sb.ReadU32(c.SP + 0x10);
                    c.V0 = c.V0 & 5;
                    if (c.V0 != 0)
                    {
                        sb.WriteU32(c.S0 + 0xC, 0);
                    }
                }
                // Calls 0x801A8D6C, then probes 7 units below the entity; the buffer word and the
                // halfword at SP+0x28 from this probe feed the landing test.
                c.RA = 0x801AC9D8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A8D6C);
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.A0 = (uint)(short)sb.ReadU16(c.S0 + 0x2);
                c.A1 = (uint)(short)sb.ReadU16(c.S0 + 0x6);
                c.V0 = 0x80040000;
                c.V0 = sb.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 + 7;
                c.RA = 0x801AC9FC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // A nonzero id lands only when probe bit 0 or 2 is set and +0xC is positive.
                // Landing zeroes +0x8 and +0xC, sets the byte at +0x80 to 0xF0, adds the SP+0x28
                // halfword to +0x6, and advances the step.
                if (c.S1 != 0)
                {
                    c.V0 = sb.ReadU32(c.SP + 0x10);
                    c.V0 = c.V0 & 5;
                    if (c.V0 != 0)
                    {
                        c.V0 = sb.ReadU32(c.S0 + 0xC);
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = 0xF0;
                        }
                        else
                        {
                            c.V0 = 0xF0;
                            sb.WriteU32(c.S0 + 0x8, 0);
                            sb.WriteU32(c.S0 + 0xC, 0);
                            c.A0 = sb.ReadU16(c.SP + 0x28);
                            c.V1 = sb.ReadU16(c.S0 + 0x2C);
                            sb.WriteU8(c.S0 + 0x80, (byte)c.V0);
                            c.V0 = sb.ReadU16(c.S0 + 0x6);
                            c.V1 = c.V1 + 1;
                            c.V0 = c.V0 + c.A0;
                            sb.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                            sb.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
                            goto _LabelBo1_Animate1;
                        }
                    }
                    // 0x801A8D9C runs only when the entity did not land this frame; 0x801A9914
                    // runs in both cases, with 0x8018191C and 2.
                    c.RA = 0x801ACA5C;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A8D9C);
                _LabelBo1_Animate1:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x191C;
                    c.A1 = 2;
                    c.RA = 0x801ACA6C;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A9914);
                    goto _LabelBo1_Return;
                }
                // Id 0 skips the +0xC sign test: any probe hit on bit 0 or 2 lands it with 0x60 in
                // +0x80, and otherwise BO1_PrizeDropFall runs.
                c.V0 = sb.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 5;
                if (c.V0 == 0)
                {
                    c.V0 = 0x60;
                }
                else
                {
                    c.V0 = 0x60;
                    c.A0 = sb.ReadU16(c.SP + 0x28);
                    c.V1 = sb.ReadU16(c.S0 + 0x2C);
                    sb.WriteU8(c.S0 + 0x80, (byte)c.V0);
                    c.V0 = sb.ReadU16(c.S0 + 0x6);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    sb.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                    sb.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
                    goto _LabelBo1_Return;
                }
                c.RA = 0x801ACAB4;
                BO1_PrizeDropFall(c, m);
                goto _LabelBo1_Return;
            _LabelBo1_801ACABC:
                c.S1 = c.S1 & 0xFFFF;
                c.A0 = c.S1;
                c.RA = 0x801ACAC8;
                BO1_PrizeDropFall2(c, m);
                c.V0 = sb.ReadU16(c.S0 + 0x30);
                c.V0 = c.V0 & 0x8000;
                if (c.V0 != 0) goto _LabelBo1_Return;
                c.V0 = sb.ReadU8(c.S0 + 0x80);
                c.V0 = c.V0 - 1;
                sb.WriteU8(c.S0 + 0x80, (byte)c.V0);
                c.V0 = c.V0 & 0xFF;
                if (c.V0 != 0) goto _LabelBo1_Return;
                // When the countdown reaches 0, it reloads with 0x50 for a nonzero id or 0x40 for
                // id 0, and the step advances. Example: 1 decrements to 0, and id 0 reloads 0x40.
                if (c.S1 != 0)
                {
                    c.V0 = 0x50;
                }
                else
                {
                    c.V0 = 0x50;
                    c.V0 = 0x40;
                }
                sb.WriteU8(c.S0 + 0x80, (byte)c.V0);
                c.V0 = sb.ReadU16(c.S0 + 0x2C);
                c.V0 = c.V0 + 1;
                sb.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                goto _LabelBo1_Return;
            _LabelBo1_801ACB1C:
                c.A0 = c.S1;
                c.RA = 0x801ACB24;
                BO1_PrizeDropFall2(c, m);
                c.V0 = sb.ReadU8(c.S0 + 0x80);
                c.V1 = c.V0 + 0xFF;
                c.V0 = c.V1;
                sb.WriteU8(c.S0 + 0x80, (byte)c.V0);
                c.V0 = c.V0 & 0xFF;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 & 2;
                    goto _LabelBo1_Destroy;
                }
                // V1 shares its low eight bits with the new count, so +0x56 is cleared whenever
                // bit 1 of the count is set. For example, 7 becomes 6 and clears it, while 5
                // becomes 4 and does not.
                c.V0 = c.V1 & 2;
                if (c.V0 == 0) goto _LabelBo1_Return;
                sb.WriteU16(c.S0 + 0x56, (ushort)0);
                goto _LabelBo1_Return;
            _LabelBo1_801ACB54:
                c.A0 = c.S1 & 0xFFFF;
                c.V0 = (uint)(c.A0 < 2 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(c.A0 < 12 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(c.A0 < 12 ? 1 : 0);
                    c.RA = 0x801ACB6C;
                    BO1_CollectHeart(c, m);
                    goto _LabelBo1_Return;
                }
                if (c.V0 == 0)
                {
                    c.V0 = 0xC;
                }
                else
                {
                    c.V0 = 0xC;
                    c.RA = 0x801ACB84;
                    BO1_CollectGold(c, m);
                    goto _LabelBo1_Return;
                }
                if (c.A0 != c.V0)
                {
                    c.V0 = (uint)(c.A0 < 14 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(c.A0 < 14 ? 1 : 0);
                    c.RA = 0x801ACB9C;
                    BO1_CollectHeartVessel(c, m);
                    goto _LabelBo1_Return;
                }
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(c.A0 < 23 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(c.A0 < 23 ? 1 : 0);
                    c.RA = 0x801ACBB4;
                    func_801AC74C(c, m);
                    goto _LabelBo1_Return;
                }
                if (c.V0 == 0)
                {
                    c.V0 = 0x17;
                }
                else
                {
                    c.V0 = 0x17;
                    c.RA = 0x801ACBCC;
                    BO1_CollectSubweapon(c, m);
                    goto _LabelBo1_Return;
                }
                if (c.A0 == c.V0)
                {
                    c.RA = 0x801ACBE4;
                    BO1_CollectLifeVessel(c, m);
                    goto _LabelBo1_Return;
                }
            // Handler 0x801ACB1C also jumps here when its countdown expires.
            _LabelBo1_Destroy:
                c.A0 = c.S0;
                c.RA = 0x801ACBF4;
                DestroyEntity_bo1(c, m);
                goto _LabelBo1_Return;
            _LabelBo1_801ACBFC:
                c.V1 = sb.ReadU16(c.S0 + 0x2E);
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
                            c.V0 = c.S1 - 0xE;
                            goto _LabelBo1_CheckSpecialItem;
                        }
                        c.V0 = c.S1 - 0xE;
                        goto _LabelBo1_Return;
                    }
                    c.V0 = 2;
                    if (c.V1 != c.V0) goto _LabelBo1_Return;
                    goto _LabelBo1_GrowPrimitive;
                _LabelBo1_CheckSpecialItem:
                    c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        sb.WriteU16(c.S0 + 0x56, (ushort)0);
                    }
                    else
                    {
                        sb.WriteU16(c.S0 + 0x56, (ushort)0);
                        c.V0 = 0x80090000;
                        c.V0 = sb.ReadU32(c.V0 + 0x7BFC);
                        c.V0 = c.V0 << 1;
                        c.At = 0x80180000;
                        c.At = c.At + c.V0;
                        c.V0 = sb.ReadU16(c.At + 0x1858);
                        if (c.S1 != c.V0)
                        {
                            c.A0 = 4;
                            goto _LabelBo1_AllocPrimitive;
                        }
                        c.A0 = 4;
                        c.S1 = 1;
                        sb.WriteU16(c.S0 + 0x30, (ushort)c.S1);
                    }
                    c.A0 = 4;
                _LabelBo1_AllocPrimitive:
                    c.V0 = 0x80040000;
                    c.V0 = sb.ReadU32(c.V0 - 0x3848);
                    c.A1 = 1;
                    c.RA = 0x801ACC8C;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    if (c.A0 == c.V0)
                    {
                        c.V0 = c.A0 << 1;
                        goto _LabelBo1_Return;
                    }
                    // Multiplies the index by 52 with shifts and adds (3n, 12n, 13n, 52n) to get
                    // the offset of a 0x34-byte record from 0x80086FEC. Example: index 2 gives
                    // 0x80086FEC + 104 = 0x80087054.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A1 = c.V0 + c.V1;
                    c.V0 = sb.ReadU32(c.S0 + 0x34);
                    c.V1 = 0x800000;
                    // The index is kept at +0x64 and bit 23 (0x800000) of the +0x34 word is set;
                    // at the end of sub-step 2 that bit is cleared and the index is passed to the
                    // function at 0x80040000 - 0x384C.
                    sb.WriteU32(c.S0 + 0x64, c.A0);
                    c.V0 = c.V0 | c.V1;
                    sb.WriteU32(c.S0 + 0x34, c.V0);
                    c.V0 = 0x1A;
                    sb.WriteU16(c.A1 + 0x1A, (ushort)c.V0);
                    c.V0 = 0x170;
                    sb.WriteU16(c.A1 + 0xE, (ushort)c.V0);
                    c.V0 = 0x20;
                    sb.WriteU8(c.A1 + 0x31, (byte)c.V0);
                    sb.WriteU8(c.A1 + 0x25, (byte)c.V0);
                    sb.WriteU8(c.A1 + 0x30, (byte)c.V0);
                    sb.WriteU8(c.A1 + 0x18, (byte)c.V0);
                    // The three-byte groups at +0x4, +0x10, +0x1C and +0x28 of the record all
                    // start at 0x80; sub-step 2 later lowers them by 8 per frame.
                    c.V0 = 0x80;
                    sb.WriteU8(c.A1 + 0x2A, (byte)c.V0);
                    sb.WriteU8(c.A1 + 0x1E, (byte)c.V0);
                    sb.WriteU8(c.A1 + 0x12, (byte)c.V0);
                    sb.WriteU8(c.A1 + 0x6, (byte)c.V0);
                    sb.WriteU8(c.A1 + 0x29, (byte)c.V0);
                    sb.WriteU8(c.A1 + 0x1D, (byte)c.V0);
                    sb.WriteU8(c.A1 + 0x11, (byte)c.V0);
                    sb.WriteU8(c.A1 + 0x5, (byte)c.V0);
                    sb.WriteU8(c.A1 + 0x28, (byte)c.V0);
                    sb.WriteU8(c.A1 + 0x1C, (byte)c.V0);
                    sb.WriteU8(c.A1 + 0x10, (byte)c.V0);
                    sb.WriteU8(c.A1 + 0x4, (byte)c.V0);
                    c.V0 = 8;
                    sb.WriteU8(c.A1 + 0x19, (byte)0);
                    sb.WriteU8(c.A1 + 0xD, (byte)0);
                    sb.WriteU8(c.A1 + 0x24, (byte)0);
                    sb.WriteU8(c.A1 + 0xC, (byte)0);
                    sb.WriteU16(c.A1 + 0x32, (ushort)c.V0);
                    c.V0 = sb.ReadU16(c.S0 + 0x24);
                    c.V0 = c.V0 + 1;
                    sb.WriteU16(c.A1 + 0x26, (ushort)c.V0);
                    // Moves the entity from sub-step 0 to sub-step 1.
                    c.V0 = sb.ReadU16(c.S0 + 0x2E);
                    c.V0 = c.V0 + 1;
                    sb.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
                    goto _LabelBo1_Return;
                }
                // Sub-step 1 uses the same fall and landing test as the main fall handlers, but
                // landing advances +0x2E instead of +0x2C and leaves +0x80 untouched.
                c.RA = 0x801ACD6C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A8D6C);
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.A0 = (uint)(short)sb.ReadU16(c.S0 + 0x2);
                c.A1 = (uint)(short)sb.ReadU16(c.S0 + 0x6);
                c.V0 = 0x80040000;
                c.V0 = sb.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 + 7;
                c.RA = 0x801ACD90;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = sb.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0)
                {
                    c.V0 = sb.ReadU32(c.S0 + 0xC);
                    if ((int)c.V0 > 0)
                    {
                        c.V0 = sb.ReadU16(c.S0 + 0x6);
                        c.V1 = sb.ReadU16(c.S0 + 0x2E);
                        sb.WriteU32(c.S0 + 0x8, 0);
                        sb.WriteU32(c.S0 + 0xC, 0);
                        c.A0 = sb.ReadU16(c.SP + 0x28);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 + c.A0;
                        sb.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                        sb.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
                        goto _LabelBo1_Animate2;
                    }
                }
                c.RA = 0x801ACDE4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A8D9C);
            _LabelBo1_Animate2:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x191C;
                c.A1 = 2;
                c.RA = 0x801ACDF4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A9914);
                // The signed halfword at +0x8A acts as a delay: while it is nonzero it only counts
                // down. Once it is 0, the record's four coordinate pairs are placed around (+0x2,
                // +0x6) and +0x32 gets 0x37.
                c.V0 = (uint)(short)sb.ReadU16(c.S0 + 0x8A);
                sb.WriteU16(c.S0 + 0x56, (ushort)0);
                if (c.V0 == 0)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1;
                    sb.WriteU16(c.S0 + 0x8A, (ushort)c.V0);
                    goto _LabelBo1_Return;
                }
                c.V1 = sb.ReadU32(c.S0 + 0x64);
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 0x6FEC;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                // The corners are (x-1, y-1) at +0x8/+0xA, (x+1, y-1) at +0x14/+0x16, (x-1, y+1)
                // at +0x20/+0x22 and (x+1, y+1) at +0x2C/+0x2E of the record.
                c.V1 = sb.ReadU16(c.S0 + 0x2);
                c.A1 = c.V0 + c.A0;
                c.V1 = c.V1 - 1;
                sb.WriteU16(c.A1 + 0x20, (ushort)c.V1);
                sb.WriteU16(c.A1 + 0x8, (ushort)c.V1);
                c.V0 = sb.ReadU16(c.S0 + 0x2);
                c.V0 = c.V0 + 1;
                sb.WriteU16(c.A1 + 0x2C, (ushort)c.V0);
                sb.WriteU16(c.A1 + 0x14, (ushort)c.V0);
                c.V0 = sb.ReadU16(c.S0 + 0x6);
                c.V0 = c.V0 - 1;
                sb.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                sb.WriteU16(c.A1 + 0xA, (ushort)c.V0);
                c.V0 = sb.ReadU16(c.S0 + 0x6);
                c.V1 = 0x37;
                sb.WriteU16(c.A1 + 0x32, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                sb.WriteU16(c.A1 + 0x2E, (ushort)c.V0);
                sb.WriteU16(c.A1 + 0x22, (ushort)c.V0);
                goto _LabelBo1_Return;
            _LabelBo1_GrowPrimitive:
                c.A0 = c.S1;
                c.RA = 0x801ACE90;
                BO1_PrizeDropFall2(c, m);
                c.V1 = sb.ReadU32(c.S0 + 0x64);
                c.A0 = sb.ReadU16(c.S0 + 0x8A);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.A1 = c.V0 + c.V1;
                c.A0 = c.A0 + 1;
                c.V1 = c.A0;
                // The count is compared as a signed 16-bit value. Example: count 20 gives
                // half-size 0x20 - 20 = 12, and count 32 gives 0.
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
                if (c.V0 == 0)
                {
                    sb.WriteU16(c.S0 + 0x8A, (ushort)c.V1);
                }
                else
                {
                    sb.WriteU16(c.S0 + 0x8A, (ushort)c.V1);
                    c.A2 = c.V1;
                    sb.WriteU16(c.S0 + 0x56, (ushort)0);
                    goto _LabelBo1_SetPrimitiveBounds;
                }
                c.V1 = 0x20;
                c.A2 = c.V1 - c.A0;
                c.V0 = sb.ReadU8(c.A1 + 0x28);
                c.V1 = sb.ReadU8(c.A1 + 0x29);
                c.A0 = sb.ReadU8(c.A1 + 0x2A);
                c.V0 = c.V0 - 8;
                c.V1 = c.V1 - 8;
                c.A0 = c.A0 - 8;
                sb.WriteU8(c.A1 + 0x28, (byte)c.V0);
                sb.WriteU8(c.A1 + 0x1C, (byte)c.V0);
                sb.WriteU8(c.A1 + 0x10, (byte)c.V0);
                sb.WriteU8(c.A1 + 0x4, (byte)c.V0);
                sb.WriteU8(c.A1 + 0x29, (byte)c.V1);
                sb.WriteU8(c.A1 + 0x1D, (byte)c.V1);
                sb.WriteU8(c.A1 + 0x11, (byte)c.V1);
                sb.WriteU8(c.A1 + 0x5, (byte)c.V1);
                sb.WriteU8(c.A1 + 0x2A, (byte)c.A0);
                sb.WriteU8(c.A1 + 0x1E, (byte)c.A0);
                sb.WriteU8(c.A1 + 0x12, (byte)c.A0);
                sb.WriteU8(c.A1 + 0x6, (byte)c.A0);
            // Writes a square of half-size A2 around (+0x2, +0x6) into the same four coordinate
            // pairs as sub-step 1.
            _LabelBo1_SetPrimitiveBounds:
                c.V0 = sb.ReadU16(c.S0 + 0x2);
                c.V0 = c.V0 - c.A2;
                sb.WriteU16(c.A1 + 0x20, (ushort)c.V0);
                sb.WriteU16(c.A1 + 0x8, (ushort)c.V0);
                c.V0 = sb.ReadU16(c.S0 + 0x2);
                c.V0 = c.A2 + c.V0;
                sb.WriteU16(c.A1 + 0x2C, (ushort)c.V0);
                sb.WriteU16(c.A1 + 0x14, (ushort)c.V0);
                c.V0 = sb.ReadU16(c.S0 + 0x6);
                c.V0 = c.V0 - c.A2;
                sb.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                sb.WriteU16(c.A1 + 0xA, (ushort)c.V0);
                c.V0 = sb.ReadU16(c.S0 + 0x6);
                c.V0 = c.A2 + c.V0;
                sb.WriteU16(c.A1 + 0x2E, (ushort)c.V0);
                sb.WriteU16(c.A1 + 0x22, (ushort)c.V0);
                // At count 0x20, the record index from +0x64 goes to the function at 0x80040000 -
                // 0x384C and bit 23 of +0x34 is cleared with mask 0xFF7FFFFF. The entity then gets
                // 0xD0 in +0x80, step 3 and sub-step 0.
                c.V1 = (uint)(short)sb.ReadU16(c.S0 + 0x8A);
                c.V0 = 0x20;
                if (c.V1 == c.V0)
                {
                    c.A0 = sb.ReadU32(c.S0 + 0x64);
                    c.V0 = 0x80040000;
                    c.V0 = sb.ReadU32(c.V0 - 0x384C);
                    c.RA = 0x801ACFA8;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = 0xFF7F0000;
                    c.A0 = c.A0 | 0xFFFF;
                    c.V1 = sb.ReadU32(c.S0 + 0x34);
                    c.V0 = 0xD0;
                    sb.WriteU8(c.S0 + 0x80, (byte)c.V0);
                    c.V0 = 3;
                    sb.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                    sb.WriteU16(c.S0 + 0x2E, (ushort)0);
                    c.V1 = c.V1 & c.A0;
                    sb.WriteU32(c.S0 + 0x34, c.V1);
                }
            }
        _LabelBo1_Return:
            c.RA = sb.ReadU32(c.SP + 0x50);
            c.S1 = sb.ReadU32(c.SP + 0x4C);
            c.S0 = sb.ReadU32(c.SP + 0x48);
            c.SP += 0x58;
            return;
        _LabelBo1_801AD208:
            c.V0 = 0x80040000;
            c.V0 = sb.ReadU32(c.V0 - 0x3660);
            if (c.V0 == 0)
            {
                c.A0 = 0;
            }
            else
            {
                c.A0 = 0;
                c.V0 = 0x801B0000;
                c.V0 = c.V0 - 0x388C;
                sb.WriteU32(c.S0 + 0x28, c.V0);
                c.V0 = 3;
                sb.WriteU16(c.S0 + 0x30, (ushort)0);
                sb.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.RA = 0x801AD238;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A95F8);
                c.A0 = c.S0;
                c.RA = 0x801AD240;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AC774);
                goto _LabelBo1_Epilogue;
            }
            // Otherwise the entity is set up from 0x80180A98, and the +0x7C halfword, later passed
            // to BO1_BlinkItem, starts at 0.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xA98;
            c.RA = 0x801AD258;
            BO1_InitializeEntity(c, m);
            sb.WriteU16(c.S0 + 0x7C, (ushort)0);
            goto _LabelBo1_Blink;
        _LabelBo1_801AD260:
            c.A2 = c.SP + 0x10;
            c.A0 = (uint)(short)sb.ReadU16(c.S0 + 0x2);
            c.A1 = (uint)(short)sb.ReadU16(c.S0 + 0x6);
            c.V0 = 0x80040000;
            c.V0 = sb.ReadU32(c.V0 - 0x3844);
            c.A3 = 0;
            c.RA = 0x801AD280;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = sb.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 7;
            if (c.V0 != 0)
            {
                c.S1 = 0;
                goto _LabelBo1_DestroyRelic;
            }
            c.S1 = 0;
            // Scans the 32 halfword cells at 0x801B237C for the first zero; S1 ends as that index,
            // or 32 when every cell is nonzero. The <<16 then >>15 pair sign-extends the index and
            // doubles it into a byte offset.
            c.S5 = 0x801B0000;
            c.S5 = c.S5 + 0x237C;
            c.V0 = c.S1 << 16;
            while (true)
            {
                // Polls the runtime's interrupt handling once per pass of the scan.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = sb.ReadU16(c.V0);
                if (c.V0 == 0)
                {
                    c.V0 = c.S1 + 1;
                    goto _LabelBo1_SlotFound;
                }
                c.V0 = c.S1 + 1;
                c.S1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 == 0) break;
                c.V0 = c.S1 << 16;
            }
            c.V0 = c.S1 << 16;
        _LabelBo1_SlotFound:
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((int)c.V0 >> 16);
            // With a free cell, the +0x94 bit is set as in handler 0x801AC8E0 and a record is
            // allocated as in sub-step 0. If there is no free cell, or the allocation returns -1,
            // the entity is destroyed and the routine leaves through _LabelBo1_Epilogue.
            c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = (uint)(short)sb.ReadU16(c.S0 + 0x94);
                if (c.V0 == 0)
                {
                    c.A0 = c.V0;
                }
                else
                {
                    c.A0 = c.V0;
                    c.A0 = c.A0 - 1;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 7;
                    c.V0 = 1;
                    c.At = 0x80040000;
                    c.At = c.At + c.A1;
                    c.V1 = sb.ReadU8(c.At - 0x4064);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.At = 0x80040000;
                    c.At = c.At + c.A1;
                    sb.WriteU8(c.At - 0x4064, (byte)c.V1);
                }
                c.A0 = 4;
                c.V0 = 0x80040000;
                c.V0 = sb.ReadU32(c.V0 - 0x3848);
                c.A1 = 1;
                c.RA = 0x801AD340;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.S3 != c.V0)
                {
                    c.V1 = 0x800000;
                    goto _LabelBo1_PrimitiveAllocated;
                }
                c.V1 = 0x800000;
            }
            c.A0 = c.S0;
            c.RA = 0x801AD35C;
            DestroyEntity_bo1(c, m);
            goto _LabelBo1_Epilogue;
        _LabelBo1_PrimitiveAllocated:
            c.V0 = sb.ReadU32(c.S0 + 0x34);
            // The claimed cell is set to 0x1E0 so later scans pass over it; +0x8C keeps the cell
            // index so _LabelBo1_ClearSlot can later write 0x10 into it.
            sb.WriteU32(c.S0 + 0x64, c.S3);
            c.V0 = c.V0 | c.V1;
            sb.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 0x1E0;
            sb.WriteU16(c.V0, (ushort)c.V1);
            // S2 is used as it stands on entry. Values below 0xA9 index the table whose address is
            // at 0x80040000 - 0x37D0, 52 bytes per entry, reading halfwords +0x2C and +0x2E.
            // Larger values index the table at 0x80040000 - 0x37CC by S2 - 0xA9, 32 bytes per
            // entry, reading +0x18 and +0x1A.
            c.V1 = c.S2 & 0xFFFF;
            c.V0 = (uint)(c.V1 < 0xA9 ? 1 : 0);
            if (c.V0 == 0)
            {
                sb.WriteU16(c.S0 + 0x8C, (ushort)c.S1);
            }
            else
            {
                sb.WriteU16(c.S0 + 0x8C, (ushort)c.S1);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 0x80040000;
                c.V1 = sb.ReadU32(c.V1 - 0x37D0);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = sb.ReadU16(c.V0 + 0x2C);
                c.A1 = sb.ReadU16(c.V0 + 0x2E);
                goto _LabelBo1_LoadSprite;
            }
            c.S2 = c.S2 - 0xA9;
            c.V0 = c.S2 & 0xFFFF;
            c.V1 = 0x80040000;
            c.V1 = sb.ReadU32(c.V1 - 0x37CC);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = sb.ReadU16(c.V0 + 0x18);
            c.A1 = sb.ReadU16(c.V0 + 0x1A);
        _LabelBo1_LoadSprite:
            c.V0 = 0x80040000;
            c.V0 = sb.ReadU32(c.V0 - 0x37D4);
            c.A2 = c.S4;
            c.RA = 0x801AD3F8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A3 = c.V0 + c.V1;
            // Derives record bytes from the cell index: bits 0–2 set 0x10 steps in A0/A1, and bits
            // 3–4 set 0x10 steps in A2/V1. Example: cell 10 gives A1 = 0x21, A0 = 0x2F, A2 = 0x91
            // and V1 = 0x9F.
            c.V1 = c.S1;
            c.A0 = c.V1 & 0x7;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1;
            c.A0 = c.A0 | 0xF;
            c.V1 = c.V1 & 0x18;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 0x81;
            c.V1 = c.V1 | 0x8F;
            c.V0 = 0x1A;
            sb.WriteU16(c.A3 + 0x1A, (ushort)c.V0);
            // Halfword +0xE gets 0x1D0 plus the cell index, so each cell gets its own value there.
            c.V0 = c.S1 + 0x1D0;
            sb.WriteU8(c.A3 + 0x31, (byte)c.V1);
            sb.WriteU8(c.A3 + 0x25, (byte)c.V1);
            c.V1 = 0x80;
            sb.WriteU16(c.A3 + 0xE, (ushort)c.V0);
            c.V0 = 6;
            sb.WriteU8(c.A3 + 0x24, (byte)c.A1);
            sb.WriteU8(c.A3 + 0xC, (byte)c.A1);
            sb.WriteU8(c.A3 + 0x30, (byte)c.A0);
            sb.WriteU8(c.A3 + 0x18, (byte)c.A0);
            sb.WriteU8(c.A3 + 0x19, (byte)c.A2);
            sb.WriteU8(c.A3 + 0xD, (byte)c.A2);
            sb.WriteU16(c.A3 + 0x26, (ushort)c.V1);
            sb.WriteU16(c.A3 + 0x32, (ushort)c.V0);
            c.V0 = sb.ReadU16(c.S0 + 0x2C);
            // Starts +0x7C at 0x80, then advances the step through _LabelBo1_NextStep.
            sb.WriteU16(c.S0 + 0x7C, (ushort)c.V1);
            goto _LabelBo1_NextStep;
        _LabelBo1_801AD488:
            c.V0 = sb.ReadU32(c.S0 + 0xC);
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.SP + 0x10;
            }
            else
            {
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.A0 = (uint)(short)sb.ReadU16(c.S0 + 0x2);
                c.A1 = (uint)(short)sb.ReadU16(c.S0 + 0x6);
                c.V0 = 0x80040000;
                c.V0 = sb.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 - 7;
                c.RA = 0x801AD4B8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = sb.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0)
                {
                    sb.WriteU32(c.S0 + 0xC, 0);
                }
            }
            c.RA = 0x801AD4D8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A8D6C);
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.A0 = (uint)(short)sb.ReadU16(c.S0 + 0x2);
            c.A1 = (uint)(short)sb.ReadU16(c.S0 + 0x6);
            c.V0 = 0x80040000;
            c.V0 = sb.ReadU32(c.V0 - 0x3844);
            c.A1 = c.A1 + 7;
            c.RA = 0x801AD4FC;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = sb.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0)
            {
                c.V0 = sb.ReadU32(c.S0 + 0xC);
                if ((int)c.V0 <= 0)
                {
                    c.V0 = 0xF0;
                }
                else
                {
                    c.V0 = 0xF0;
                    sb.WriteU32(c.S0 + 0x8, 0);
                    sb.WriteU32(c.S0 + 0xC, 0);
                    c.A0 = sb.ReadU16(c.SP + 0x28);
                    c.V1 = sb.ReadU16(c.S0 + 0x2C);
                    sb.WriteU8(c.S0 + 0x80, (byte)c.V0);
                    c.V0 = sb.ReadU16(c.S0 + 0x6);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    sb.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                    sb.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
                    goto _LabelBo1_Animate3;
                }
            }
            c.RA = 0x801AD554;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A8D9C);
        _LabelBo1_Animate3:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x191C;
            c.A1 = 2;
            c.RA = 0x801AD564;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A9914);
            goto _LabelBo1_Blink;
        _LabelBo1_801AD56C:
            c.A0 = 1;
            c.RA = 0x801AD574;
            BO1_PrizeDropFall2(c, m);
            c.V0 = sb.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 & 0x8000;
            if (c.V0 != 0)
            {
                c.V1 = 0x10;
                goto _LabelBo1_ClearSlot;
            }
            c.V1 = 0x10;
            c.V0 = sb.ReadU8(c.S0 + 0x80);
            c.V0 = c.V0 - 1;
            sb.WriteU8(c.S0 + 0x80, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0)
            {
                c.V1 = 0x50;
                goto _LabelBo1_Blink;
            }
            c.V1 = 0x50;
            c.V0 = sb.ReadU16(c.S0 + 0x2C);
            sb.WriteU8(c.S0 + 0x80, (byte)c.V1);
        // Shared tail: V0 must hold the current step on arrival here.
        _LabelBo1_NextStep:
            c.V0 = c.V0 + 1;
            sb.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto _LabelBo1_Blink;
        _LabelBo1_ClearSlot:
            c.V0 = (uint)(short)sb.ReadU16(c.S0 + 0x8C);
            c.V0 = c.V0 << 1;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            sb.WriteU16(c.At + 0x237C, (ushort)c.V1);
            goto _LabelBo1_Blink;
        _LabelBo1_801AD5D8:
            c.A0 = 1;
            c.RA = 0x801AD5E0;
            BO1_PrizeDropFall2(c, m);
            c.V0 = sb.ReadU8(c.S0 + 0x80);
            c.A0 = c.V0 + 0xFF;
            c.V0 = c.A0;
            sb.WriteU8(c.S0 + 0x80, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 == 0) goto _LabelBo1_DestroyRelic;
            // Finds the record again from the index at +0x64, using the same 52-byte stride.
            c.V1 = sb.ReadU32(c.S0 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A3 = c.V0 + c.V1;
            c.V0 = c.A0 & 2;
            if (c.V0 == 0)
            {
                c.V0 = 8;
            }
            else
            {
                c.V0 = 8;
                sb.WriteU16(c.A3 + 0x32, (ushort)c.V0);
                goto _LabelBo1_Blink;
            }
            c.V0 = 2;
            sb.WriteU16(c.A3 + 0x32, (ushort)c.V0);
            goto _LabelBo1_Blink;
        _LabelBo1_801AD648:
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 0x7410;
            c.V0 = sb.ReadU32(c.S1);
            if (c.V0 != 0)
            {
                c.A0 = 0x80090000;
                c.A0 = sb.ReadU32(c.A0 + 0x7414);
                c.V0 = 0x80040000;
                c.V0 = sb.ReadU32(c.V0 - 0x384C);
                c.RA = 0x801AD67C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                sb.WriteU32(c.S1, 0);
            }
            c.V0 = 0x80040000;
            c.V0 = sb.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x67C;
            c.RA = 0x801AD694;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Uses the same S2 split at 0xA9 as handler 0x801AD260 to pick a table entry and set
            // A1 to 0 or 2; A0 holds S2 or S2 - 0xA9.
            c.A0 = c.S2 & 0xFFFF;
            c.V0 = (uint)(c.A0 < 0xA9 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                c.A1 = 0;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = 0x80040000;
                c.V1 = sb.ReadU32(c.V1 - 0x37D0);
                c.V0 = c.V0 << 2;
                goto _LabelBo1_ShowName;
            }
            c.S2 = c.S2 - 0xA9;
            c.A0 = c.S2 & 0xFFFF;
            c.A1 = 2;
            c.V1 = 0x80040000;
            c.V1 = sb.ReadU32(c.V1 - 0x37CC);
            c.V0 = c.A0 << 5;
        _LabelBo1_ShowName:
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000;
            c.V1 = sb.ReadU32(c.V1 - 0x37B4);
            c.S1 = sb.ReadU32(c.V0);
            c.RA = 0x801AD6F4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1;
            c.RA = 0x801AD700;
            BO1_BottomCornerText(c, m);
        _LabelBo1_DestroyRelic:
            c.A0 = c.S0;
            c.RA = 0x801AD708;
            DestroyEntity_bo1(c, m);
        _LabelBo1_Blink:
            c.V0 = sb.ReadU16(c.S0 + 0x2C);
            c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = sb.ReadU16(c.S0 + 0x7C);
                if (c.V0 != 0)
                {
                    c.V0 = sb.ReadU16(c.S0 + 0x7C);
                    c.V0 = c.V0 - 1;
                    sb.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
                }
                c.A1 = sb.ReadU16(c.S0 + 0x7C);
                c.A0 = c.S0;
                c.RA = 0x801AD748;
                BO1_BlinkItem(c, m);
            }
        _LabelBo1_Epilogue:
            c.RA = sb.ReadU32(c.SP + 0x58);
            c.S5 = sb.ReadU32(c.SP + 0x54);
            c.S4 = sb.ReadU32(c.SP + 0x50);
            c.S3 = sb.ReadU32(c.SP + 0x4C);
            c.S2 = sb.ReadU32(c.SP + 0x48);
            c.S1 = sb.ReadU32(c.SP + 0x44);
            c.S0 = sb.ReadU32(c.SP + 0x40);
            c.SP += 0x60;
        }
}
