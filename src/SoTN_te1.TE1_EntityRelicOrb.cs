/*
 * Runs one update of an entity whose address arrives in A0, working on guest registers in a
 * CpuContext and guest memory through PSMemory. The halfword at entity +0x2C is a step number.
 * Steps below 10 index a word table, and the word read is matched against eight known values to
 * pick a handler. The handlers claim a slot and a chain of 52-byte records linked through their
 * first word, fill and animate fields of those records, and then advance the step or destroy the
 * entity. Most handlers then fall into a shared tail that reuses one record every fifth call while
 * the step is below 2, and that fades every live record on each pass.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te1
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_EntityRelicOrb(CpuContext c, IMemory m)
    {
        // Every access goes through PSMemory, so the IMemory passed in must be one; otherwise the
        // cast throws.
        var p = (PSMemory)m;
        // Opens a 0x48-byte frame and saves RA and S0 to S6 in it; L_L25 reloads them and closes
        // the frame on the paths that reach it.
        c.SP -= 0x48;
        p.WriteU32(c.SP + 0x2C, c.S1);
        // S1 holds the entity address for the whole call, and every +offset below is relative to
        // it.
        c.S1 = c.A0;
        p.WriteU32(c.SP + 0x44, c.RA);
        p.WriteU32(c.SP + 0x40, c.S6);
        p.WriteU32(c.SP + 0x3C, c.S5);
        p.WriteU32(c.SP + 0x38, c.S4);
        p.WriteU32(c.SP + 0x34, c.S3);
        p.WriteU32(c.SP + 0x30, c.S2);
        p.WriteU32(c.SP + 0x28, c.S0);
        // S5 is the low 15 bits of the halfword at +0x30. It selects a 12-byte entry of the table
        // whose address is the word at 0x80040000-0x38B4, and several callees receive it.
        c.V0 = p.ReadU16(c.S1 + 0x30);
        c.V1 = p.ReadU16(c.S1 + 0x2C);
        // Steps 1 to 4 jump to step 5 when the byte at +0x48 is nonzero. Step 0, steps of 5 or
        // more, and a zero byte leave the step as read.
        if (c.V1 == 0)
        {
            c.S5 = c.V0 & 0x7FFF;
        }
        else
        {
            c.S5 = c.V0 & 0x7FFF;
            c.V0 = (c.V1 < 5) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = (c.V1 < 10) ? 1u : 0u;
                goto L_L0;
            }
            c.V0 = (c.V1 < 10) ? 1u : 0u;
            c.V0 = p.ReadU8(c.S1 + 0x48);
            if (c.V0 == 0)
            {
                c.V0 = 5;
            }
            else
            {
                c.V0 = 5;
                // The step is read back so that V1 carries 5 into the range check and table index
                // below.
                p.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                c.V1 = p.ReadU16(c.S1 + 0x2C);
            }
        }
        // Steps of 10 or more skip every handler and go straight to the shared tail at L_L18; step
        // 12, for example, gives V0 = 0.
        c.V0 = (c.V1 < 10) ? 1u : 0u;
        L_L0:
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // Each step owns a 4-byte word in the table at 0x801C0000-0x163C, so step 3 reads the
            // word 12 bytes past its start.
            c.At = 0x801C0000u;
            c.At += c.V0;
            c.V0 = p.ReadU32(c.At - 0x163C);
            // The table word is compared against eight fixed values, and each value is tied to one
            // label below. Which label serves which step depends on the table's contents.
            var switch_L1 = c.V0;
            if (switch_L1 <= 0x801C67A0u)
            {
                if (switch_L1 <= 0x801C65B8u)
                {
                    if (switch_L1 == 0x801C63F0u) goto L_L1;
                    if (switch_L1 == 0x801C65B8u) goto L_L5;
                }
                else
                {
                    if (switch_L1 == 0x801C6618u) goto L_L6;
                    if (switch_L1 == 0x801C67A0u) goto L_L9;
                }
            }
            else if (switch_L1 <= 0x801C6964u)
            {
                if (switch_L1 == 0x801C68B4u) goto L_L10;
                if (switch_L1 == 0x801C6964u) goto L_L11;
            }
            else
            {
                if (switch_L1 == 0x801C6ADCu) goto L_L16;
                if (switch_L1 == 0x801C6B54u) goto L_L18;
            }
            // A word that matches none of the eight is called through Dispatcher.Call, and the
            // method returns right after without passing through L_L25.
            Dispatcher.Call(c, m, c.V0);
            return;
            L_L1:
            c.V0 = c.S5 & 0xFFFF;
            c.At = 0x80090000u;
            c.At += c.V0;
            c.V0 = p.ReadU8(c.At + 0x7410);
            c.V0 = (uint)((int)(c.V0 & 0x1));
            if (c.V0 != 0)
            {
                goto L_L17;
            }
            // TE1_InitializeEntity receives A0 = 0x8018095C. S0 then starts the slot search at 0.
            c.A0 = 0x80180000u;
            c.A0 += 0x95C;
            c.S0 = 0;
            c.RA = 0x801C6420u;
            TE1_InitializeEntity(c, m);
            c.V1 = 0x801E0000u;
            c.V1 -= 0x2B20;
            c.V0 = c.S0 << 16;
            // Scans the 32 halfwords at 0x801DD4E0 for the first zero and leaves S0 at that index,
            // or at 32 when every entry is nonzero. Shifting left 16 and then arithmetically right
            // 15 turns the signed 16-bit index into a byte offset, so index 5 reads offset 10.
            // Interrupts.Poll runs once per iteration in this loop and in every other loop of the
            // method.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 += c.V1;
                c.V0 = p.ReadU16(c.V0);
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 + 0x1;
                    goto L_L2;
                }
                c.V0 = c.S0 + 0x1;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)((int)c.V0 >> 16) < 32 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
            L_L2:
            c.V0 = c.S0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.S3 < 32 ? 1 : 0);
            // A slot index of 32 or more skips the call. A result of -1 from the function at
            // 0x80040000-0x394C, called with A0 = 4 and A1 = 7, takes the same exit.
            if (c.V0 == 0)
            {
                c.A0 = 0x4;
            }
            else
            {
                c.A0 = 0x4;
                c.V0 = 0x80040000u;
                c.V0 = p.ReadU32(c.V0 - 0x394C);
                c.A1 = 0x7;
                c.RA = 0x801C6484u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                // The callee's result is sign-extended from 16 bits into S2, which becomes the
                // record index stored at +0x64.
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.S2 != c.V0)
                {
                    c.V1 = 0x800000u;
                    goto L_L3;
                }
                c.V1 = 0x800000u;
            }
            // Failure path: the step goes back to 0 and the tail is skipped.
            p.WriteU16(c.S1 + 0x2C, (ushort)0);
            goto L_L25;
            L_L3:
            c.V0 = p.ReadU32(c.S1 + 0x34);
            p.WriteU32(c.S1 + 0x64, c.S2);
            p.WriteU16(c.S1 + 0x8C, (ushort)c.S0);
            c.V0 = c.V0 | c.V1;
            p.WriteU32(c.S1 + 0x34, c.V0);
            // S5*12 picks the table entry. Its halfwords at +8 and +0xA, together with the slot
            // index in A2, go to the function at 0x80040000-0x38D8.
            c.V0 = c.S5 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 0x80040000u;
            c.V1 = p.ReadU32(c.V1 - 0x38B4);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = p.ReadU16(c.V0 + 0x8);
            c.A1 = p.ReadU16(c.V0 + 0xA);
            c.V0 = 0x80040000u;
            c.V0 = p.ReadU32(c.V0 - 0x38D8);
            c.A2 = c.S3;
            c.RA = 0x801C64E8u;
            Dispatcher.Call(c, m, c.V0);
            // A record's address is 0x80086A9C + index*52, built as ((3*i)*4 + i)*4, so index 2
            // gives 0x80086B04. The same formula recurs in the other handlers and in the tail.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6A9C;
            c.A2 = c.V0 + c.V1;
            if (c.A2 == 0)
            {
                c.A3 = 0;
            }
            else
            {
                c.A3 = 0;
                // The lead record's fields come from the slot number. Bits 0-2 of S0 are scaled by
                // 16 and bits 3-4 by 2, and each result is ORed with fixed low bits. For slot 10
                // this gives T0 = 0x21, A1 = 0x2F, A0 = 0x91, V1 = 0x9F and T1 = 0x1DA.
                c.T3 = 0x8;
                c.T2 = 0x1A;
                c.T1 = c.S0 + 0x1D0;
                c.V1 = c.S0;
                c.V0 = c.V1 & 0x7;
                c.V0 = c.V0 << 4;
                c.T0 = c.V0 | 0x1;
                c.A1 = c.V0 | 0xF;
                c.V1 = c.V1 & 0x18;
                c.V1 = c.V1 << 1;
                c.A0 = c.V1 | 0x81;
                c.V1 = c.V1 | 0x8F;
                // Walks the chain until a link word of 0. Only the lead record (A3 = 0) gets the
                // slot-based fields and 6 at +0x32. Every later record gets 8 at +0x32, and all of
                // them get 0x7E at +0x26.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A3 == 0)
                    {
                        c.V0 = 0x6;
                    }
                    else
                    {
                        c.V0 = 0x6;
                        p.WriteU16(c.A2 + 0x32, (ushort)c.T3);
                        goto L_L4;
                    }
                    p.WriteU16(c.A2 + 0x1A, (ushort)c.T2);
                    p.WriteU16(c.A2 + 0xE, (ushort)c.T1);
                    p.WriteU8(c.A2 + 0x24, (byte)c.T0);
                    p.WriteU8(c.A2 + 0xC, (byte)c.T0);
                    p.WriteU8(c.A2 + 0x30, (byte)c.A1);
                    p.WriteU8(c.A2 + 0x18, (byte)c.A1);
                    p.WriteU8(c.A2 + 0x19, (byte)c.A0);
                    p.WriteU8(c.A2 + 0xD, (byte)c.A0);
                    p.WriteU8(c.A2 + 0x31, (byte)c.V1);
                    p.WriteU8(c.A2 + 0x25, (byte)c.V1);
                    p.WriteU16(c.A2 + 0x32, (ushort)c.V0);
                    L_L4:
                    c.V0 = 0x7E;
                    p.WriteU16(c.A2 + 0x26, (ushort)c.V0);
                    // The first word of each record links to the next, and 0 ends the chain.
                    c.A2 = p.ReadU32(c.A2);
                    if (c.A2 == 0)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 0x1;
                }
                c.A3 = c.A3 + 0x1;
            }
            // Seeds the swing run by L_L5: 0x4000 at +0xC, a step of -0x200 at +0x94, and 0x40
            // calls before the step flips.
            c.V0 = 0xFFFF8000;
            p.WriteU16(c.S1 + 0x4, (ushort)c.V0);
            c.V0 = 0x4000;
            p.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = 0x40;
            p.WriteU16(c.S1 + 0x90, (ushort)c.V0);
            c.V0 = 0xFFFFFE00;
            p.WriteU32(c.S1 + 0x94, c.V0);
            goto L_L18;
            L_L5:
            c.V0 = p.ReadU32(c.S1 + 0xC);
            c.V1 = p.ReadU16(c.S1 + 0x90);
            c.A0 = p.ReadU32(c.S1 + 0x94);
            c.V1 = c.V1 - 1;
            c.V0 = c.V0 + c.A0;
            p.WriteU16(c.S1 + 0x90, (ushort)c.V1);
            c.V1 = c.V1 & 0xFFFF;
            if (c.V1 != 0)
            {
                p.WriteU32(c.S1 + 0xC, c.V0);
            }
            else
            {
                p.WriteU32(c.S1 + 0xC, c.V0);
                c.V0 = p.ReadU32(c.S1 + 0x94);
                c.V1 = 0x40;
                p.WriteU16(c.S1 + 0x90, (ushort)c.V1);
                c.V0 = 0 - c.V0;
                p.WriteU32(c.S1 + 0x94, c.V0);
            }
            c.RA = 0x801C65F8u;
            func_801C3A98(c, m);
            // Writes 0x10 into this entity's entry of the 32-slot array on every call, keeping it
            // nonzero so that the slot search skips it.
            c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x8C);
            c.V1 = 0x10;
            c.V0 = c.V0 << 1;
            c.At = 0x801E0000u;
            c.At += c.V0;
            p.WriteU16(c.At - 0x2B20, (ushort)c.V1);
            goto L_L18;
            L_L6:
            c.A0 = c.S5;
            c.V0 = 0x80040000u;
            c.V0 = p.ReadU32(c.V0 - 0x38BC);
            c.A1 = 0x2000;
            c.RA = 0x801C6630u;
            Dispatcher.Call(c, m, c.V0);
            // SoTN_main.ClearImage receives A0 pointing at four halfwords on the stack, holding 0,
            // 0x100, 0x40 and 0x10 in order, plus zeros in A1 to A3. The stores before the call
            // fill that block.
            c.A0 = c.SP + 0x20;
            c.A1 = 0;
            c.A2 = 0;
            c.A3 = 0;
            c.V0 = p.ReadU32(c.S1 + 0x34);
            c.V1 = 0x10000u;
            c.V0 = c.V0 | c.V1;
            p.WriteU32(c.S1 + 0x34, c.V0);
            c.V0 = 0x100;
            p.WriteU16(c.SP + 0x22, (ushort)c.V0);
            c.V0 = 0x40;
            p.WriteU16(c.SP + 0x24, (ushort)c.V0);
            c.V0 = 0x10;
            p.WriteU16(c.SP + 0x20, (ushort)0);
            p.WriteU16(c.SP + 0x26, (ushort)c.V0);
            c.RA = 0x801C6670u;
            SoTN_main.ClearImage(c, m);
            c.A3 = 0;
            c.T0 = 0x10;
            c.A0 = 0x80;
            c.V1 = p.ReadU32(c.S1 + 0x64);
            c.A1 = 0xA7;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6A9C;
            c.A2 = c.V0 + c.V1;
            // Sets three records, starting with the lead. The lead gets fixed fields, 0x1FE at
            // +0x26 and 8 at +0x32. The next two get 3 at +7, 0x80 in the halfwords +8, +0x14,
            // +0x20 and +0x2C, 0xA7 in +0xA, +0x16, +0x22 and +0x2E, and zeroed bytes. Record one
            // then gets 0x80 in its +6 byte group and record two in its +5 group, and both get
            // 0x1FD at +0x26 and 0x11 at +0x32.
            do
            {
                Interrupts.Poll(c, m);
                if (c.A3 != 0)
                {
                    c.V0 = 0x3;
                }
                else
                {
                    c.V0 = 0x3;
                    c.V0 = 0x6;
                    p.WriteU8(c.A2 + 0x7, (byte)c.V0);
                    c.V0 = 0xA0;
                    p.WriteU16(c.A2 + 0xA, (ushort)c.V0);
                    c.V0 = 0xF0;
                    p.WriteU8(c.A2 + 0x18, (byte)c.V0);
                    c.V0 = 0x1A1;
                    p.WriteU16(c.A2 + 0xE, (ushort)c.V0);
                    c.V0 = 0x1FE;
                    p.WriteU16(c.A2 + 0x26, (ushort)c.V0);
                    c.V0 = 0x8;
                    p.WriteU16(c.A2 + 0x1A, (ushort)c.T0);
                    p.WriteU16(c.A2 + 0x8, (ushort)c.T0);
                    p.WriteU8(c.A2 + 0xC, (byte)0);
                    p.WriteU8(c.A2 + 0xD, (byte)0);
                    p.WriteU8(c.A2 + 0x19, (byte)c.T0);
                    goto L_L8;
                }
                p.WriteU8(c.A2 + 0x7, (byte)c.V0);
                c.V0 = 0x1;
                p.WriteU16(c.A2 + 0x2C, (ushort)c.A0);
                p.WriteU16(c.A2 + 0x20, (ushort)c.A0);
                p.WriteU16(c.A2 + 0x14, (ushort)c.A0);
                p.WriteU16(c.A2 + 0x8, (ushort)c.A0);
                p.WriteU16(c.A2 + 0x2E, (ushort)c.A1);
                p.WriteU16(c.A2 + 0x22, (ushort)c.A1);
                p.WriteU16(c.A2 + 0x16, (ushort)c.A1);
                p.WriteU16(c.A2 + 0xA, (ushort)c.A1);
                p.WriteU8(c.A2 + 0x28, (byte)0);
                p.WriteU8(c.A2 + 0x1C, (byte)0);
                p.WriteU8(c.A2 + 0x10, (byte)0);
                p.WriteU8(c.A2 + 0x4, (byte)0);
                p.WriteU8(c.A2 + 0x29, (byte)0);
                p.WriteU8(c.A2 + 0x1D, (byte)0);
                p.WriteU8(c.A2 + 0x11, (byte)0);
                p.WriteU8(c.A2 + 0x5, (byte)0);
                p.WriteU8(c.A2 + 0x2A, (byte)0);
                p.WriteU8(c.A2 + 0x1E, (byte)0);
                p.WriteU8(c.A2 + 0x12, (byte)0);
                if (c.A3 != c.V0)
                {
                    p.WriteU8(c.A2 + 0x6, (byte)0);
                }
                else
                {
                    p.WriteU8(c.A2 + 0x6, (byte)0);
                    p.WriteU8(c.A2 + 0x2A, (byte)c.A0);
                    p.WriteU8(c.A2 + 0x1E, (byte)c.A0);
                    p.WriteU8(c.A2 + 0x12, (byte)c.A0);
                    p.WriteU8(c.A2 + 0x6, (byte)c.A0);
                    goto L_L7;
                }
                p.WriteU8(c.A2 + 0x29, (byte)c.A0);
                p.WriteU8(c.A2 + 0x1D, (byte)c.A0);
                p.WriteU8(c.A2 + 0x11, (byte)c.A0);
                p.WriteU8(c.A2 + 0x5, (byte)c.A0);
                L_L7:
                c.V0 = 0x1FD;
                p.WriteU16(c.A2 + 0x26, (ushort)c.V0);
                c.V0 = 0x11;
                L_L8:
                p.WriteU16(c.A2 + 0x32, (ushort)c.V0);
                c.A2 = p.ReadU32(c.A2);
                c.A3 = c.A3 + 1;
                c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
            } while (c.V0 != 0);
            // The step advances by one and is stored at L_L15.
            c.V0 = p.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 0x1;
            goto L_L15;
            L_L9:
            c.S2 = 0;
            c.S4 = 0;
            c.S3 = 0;
            c.S6 = 0x801E0000u;
            c.S6 -= 0x318C;
            c.V0 = c.S5 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 0x80040000u;
            c.V1 = p.ReadU32(c.V1 - 0x38B4);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            // S0 takes the word at +0 of the S5 table entry and reads it as a byte string.
            c.S0 = p.ReadU32(c.V0);
            while (true)
            {
                Interrupts.Poll(c, m);
                // A zero byte ends a string. The first zero switches S0 to the pointer stored at
                // 0x801817F4, and the second ends the loop, so exactly two zero-terminated strings
                // are consumed.
                c.V1 = p.ReadU8(c.S0);
                if (c.V1 != 0)
                {
                    c.S0 = c.S0 + 0x1;
                }
                else
                {
                    c.S0 = c.S0 + 0x1;
                    if (c.S4 != 0)
                    {
                        c.S4 = 1;
                        break;
                    }
                    c.S4 = 1;
                    c.S0 = 0x80180000u;
                    c.S0 = p.ReadU32(c.S0 + 0x17F4);
                    continue;
                }
                // Two bytes form one 16-bit code with the high byte first, so bytes 0x12 and 0x34
                // give 0x1234. The code goes in A0, with A1 = 1, to the function at
                // 0x80040000-0x3904, and the address it returns is the source block.
                c.V0 = p.ReadU8(c.S0);
                c.S0 = c.S0 + 0x1;
                c.A1 = 0x1;
                c.V1 = c.V1 << 8;
                c.V1 = c.V0 | c.V1;
                c.V0 = 0x80040000u;
                c.V0 = p.ReadU32(c.V0 - 0x3904);
                c.A0 = c.V1 & 0xFFFF;
                c.RA = 0x801C6824u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.V0;
                // A null result skips the block and leaves S2 and S3 unchanged.
                if (c.A0 == 0)
                {
                    c.V1 = c.S2 & 0xFFFF;
                }
                else
                {
                    // Copies 48 halfwords (96 bytes) from the returned address to S6 + S2*96; with
                    // S2 = 2 the copy starts at 0x801DCF34.
                    c.V1 = c.S2 & 0xFFFF;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 5;
                    c.V1 = c.V0 + c.S6;
                    c.A3 = 0;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = p.ReadU16(c.A0);
                        c.A0 = c.A0 + 0x2;
                        c.A3 = c.A3 + 0x1;
                        p.WriteU16(c.V1, (ushort)c.V0);
                        c.V0 = (uint)((int)c.A3 < 48 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.V1 = c.V1 + 0x2;
                    }
                    c.V1 = c.V1 + 0x2;
                    c.V0 = c.S2 & 0xFFFF;
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 5;
                    c.A0 = c.A0 + c.S6;
                    c.A1 = 0;
                    c.A2 = 0;
                    c.A3 = c.S3 & 0xFFFF;
                    // LoadTPage receives that buffer entry, A1 = A2 = 0, A3 = S3, and the stack
                    // words 0x100, 0xC and 0x10 at SP+0x10 to SP+0x18.
                    c.V0 = 0x100;
                    p.WriteU32(c.SP + 0x10, c.V0);
                    c.V0 = 0xC;
                    p.WriteU32(c.SP + 0x14, c.V0);
                    c.V0 = 0x10;
                    p.WriteU32(c.SP + 0x18, c.V0);
                    c.RA = 0x801C689Cu;
                    SoTN_main.LoadTPage(c, m);
                    c.S3 = c.S3 + 0x3;
                    c.S2 = c.S2 + 0x1;
                }
            }
            // The block count goes to +0x7E, which L_L16 uses later. L_L14 then clears +0x7C and
            // advances the step.
            c.V0 = p.ReadU16(c.S1 + 0x2C);
            p.WriteU16(c.S1 + 0x7E, (ushort)c.S2);
            goto L_L14;
            L_L10:
            c.V1 = p.ReadU32(c.S1 + 0x64);
            c.A3 = 0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            // Here the first word of the lead record is read, so A2 starts at the second record,
            // and two records are adjusted.
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A2 = p.ReadU32(c.At + 0x6A9C);
            do
            {
                Interrupts.Poll(c, m);
                // The second record has 3 taken from +0x20 and added to +0x2C, 4 taken from +0x16
                // and 2 added to +0x2E. The third has 3 taken from +0x8 and added to +0x14, 2
                // taken from +0x16 and 4 added to +0x2E. Both then copy +0x16 to +0xA and +0x2E to
                // +0x22.
                if (c.A3 == 0)
                {
                    c.A0 = p.ReadU16(c.A2 + 0x16);
                    c.A1 = p.ReadU16(c.A2 + 0x2E);
                    c.V0 = p.ReadU16(c.A2 + 0x20);
                    c.V1 = p.ReadU16(c.A2 + 0x2C);
                    c.A0 = c.A0 - 0x4;
                    c.A1 = c.A1 + 0x2;
                    c.V0 = c.V0 - 0x3;
                    c.V1 = c.V1 + 0x3;
                    p.WriteU16(c.A2 + 0x20, (ushort)c.V0);
                    p.WriteU16(c.A2 + 0x2C, (ushort)c.V1);
                }
                else
                {
                    c.A0 = p.ReadU16(c.A2 + 0x16);
                    c.A1 = p.ReadU16(c.A2 + 0x2E);
                    c.V0 = p.ReadU16(c.A2 + 0x8);
                    c.V1 = p.ReadU16(c.A2 + 0x14);
                    c.A0 = c.A0 - 0x2;
                    c.A1 = c.A1 + 0x4;
                    c.V0 = c.V0 - 0x3;
                    c.V1 = c.V1 + 0x3;
                    p.WriteU16(c.A2 + 0x8, (ushort)c.V0);
                    p.WriteU16(c.A2 + 0x14, (ushort)c.V1);
                }
                p.WriteU16(c.A2 + 0x16, (ushort)c.A0);
                p.WriteU16(c.A2 + 0xA, (ushort)c.A0);
                p.WriteU16(c.A2 + 0x2E, (ushort)c.A1);
                p.WriteU16(c.A2 + 0x22, (ushort)c.A1);
                c.A2 = p.ReadU32(c.A2);
                c.A3 = c.A3 + 0x1;
                c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
            } while (c.V0 != 0);
            goto L_L13;
            L_L11:
            c.A3 = 0;
            c.A2 = 0x92490000u;
            c.A1 = p.ReadU16(c.S1 + 0x7C);
            c.A2 = c.A2 | 0x2493;
            c.V0 = c.A1 + 0x1;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.A0 = c.A1 << 4;
            c.A0 = c.A0 - c.A1;
            c.A0 = c.A0 << 3;
            System.Runtime.CompilerServices.Unsafe.SkipInit(out long widemul_t8_t5);
            // The full signed 64-bit product is kept, and its high word in HI feeds A0 below.
            widemul_t8_t5 = (long)(int)c.A0 * (long)(int)c.A2;
            c.LO = (uint)widemul_t8_t5;
            c.HI = (uint)((ulong)widemul_t8_t5 >> 32);
            c.V0 = 0x80;
            c.T1 = c.V0 - c.V1;
            c.T0 = c.V1 + 0x80;
            c.V1 = p.ReadU32(c.S1 + 0x64);
            // A1 becomes n*2, the byte offset into four halfword tables at 0x801817F8, 0x80181808,
            // 0x80181818 and 0x80181828.
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A2 = p.ReadU32(c.At + 0x6A9C);
            // HI + A0, shifted right arithmetically by 2, minus the sign bit of A0, gives the new
            // A0. For n = 1, 120 times 0x92492493 as signed has high word -52, so (120-52)>>2 =
            // 17.
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = (uint)((int)c.A0 >> 31);
            c.A0 = c.V0 - c.A0;
            do
            {
                Interrupts.Poll(c, m);
                // Starting at the second record, the first pass sets +0x20 = A0+0x68, +0x2C =
                // 0x98-A0, +0x14 = T1 and +0x8 = T0. The third and fourth records get the same
                // values in the other corner order; for n = 1 these are 121, 135, 104 and 152.
                // Each pass subtracts 0x10 from one colour byte and adds 0xA7 to the table values
                // it stores.
                if (c.A3 != 0)
                {
                    c.V0 = c.A0 + 0x68;
                }
                else
                {
                    c.V0 = c.A0 + 0x68;
                    p.WriteU16(c.A2 + 0x20, (ushort)c.V0);
                    c.V0 = 0x98;
                    c.V0 = c.V0 - c.A0;
                    p.WriteU16(c.A2 + 0x14, (ushort)c.T1);
                    p.WriteU16(c.A2 + 0x8, (ushort)c.T0);
                    p.WriteU16(c.A2 + 0x2C, (ushort)c.V0);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    c.V0 = p.ReadU16(c.At + 0x1808);
                    c.V0 = c.V0 + 0xA7;
                    p.WriteU16(c.A2 + 0x16, (ushort)c.V0);
                    p.WriteU16(c.A2 + 0xA, (ushort)c.V0);
                    c.V0 = p.ReadU8(c.A2 + 0x2A);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    c.V1 = p.ReadU16(c.At + 0x17F8);
                    c.V0 = c.V0 - 0x10;
                    c.V1 = c.V1 + 0xA7;
                    p.WriteU8(c.A2 + 0x2A, (byte)c.V0);
                    p.WriteU8(c.A2 + 0x1E, (byte)c.V0);
                    goto L_L12;
                }
                p.WriteU16(c.A2 + 0x8, (ushort)c.V0);
                c.V0 = 0x98;
                c.V0 = c.V0 - c.A0;
                p.WriteU16(c.A2 + 0x14, (ushort)c.V0);
                p.WriteU16(c.A2 + 0x2C, (ushort)c.T1);
                p.WriteU16(c.A2 + 0x20, (ushort)c.T0);
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V0 = p.ReadU16(c.At + 0x1818);
                c.V0 = c.V0 + 0xA7;
                p.WriteU16(c.A2 + 0x16, (ushort)c.V0);
                p.WriteU16(c.A2 + 0xA, (ushort)c.V0);
                c.V0 = p.ReadU8(c.A2 + 0x11);
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V1 = p.ReadU16(c.At + 0x1828);
                c.V0 = c.V0 - 0x10;
                c.V1 = c.V1 + 0xA7;
                p.WriteU8(c.A2 + 0x11, (byte)c.V0);
                p.WriteU8(c.A2 + 0x5, (byte)c.V0);
                L_L12:
                p.WriteU16(c.A2 + 0x2E, (ushort)c.V1);
                p.WriteU16(c.A2 + 0x22, (ushort)c.V1);
                c.A2 = p.ReadU32(c.A2);
                c.A3 = c.A3 + 0x1;
                c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
            } while (c.V0 != 0);
            L_L13:
            c.V0 = p.ReadU16(c.S1 + 0x7C);
            c.V1 = 0x8;
            c.V0 = c.V0 + 0x1;
            p.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != c.V1)
            {
                goto L_L18;
            }
            c.V0 = p.ReadU16(c.S1 + 0x2C);
            L_L14:
            p.WriteU16(c.S1 + 0x7C, (ushort)0);
            c.V0 = c.V0 + 0x1;
            L_L15:
            p.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            goto L_L18;
            L_L16:
            c.V1 = p.ReadU32(c.S1 + 0x64);
            c.A0 = p.ReadU16(c.S1 + 0x7E);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6A9C;
            c.A2 = c.V0 + c.V1;
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 1;
            c.V0 = 0x80;
            c.V0 = c.V0 - c.V1;
            p.WriteU16(c.A2 + 0x8, (ushort)c.V0);
            p.WriteU16(c.A2 + 0x32, (ushort)0);
            c.V0 = p.ReadU16(c.S1 + 0x7C);
            c.V0 = c.V0 + 0x1;
            p.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 0x7C);
            c.V0 = (uint)(c.V0 < 97 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L_L18;
            }
            L_L17:
            c.A0 = c.S1;
            c.RA = 0x801C6B4Cu;
            TE1_DestroyEntity(c, m);
            goto L_L25;
        }
        L_L18:
        c.V0 = p.ReadU16(c.S1 + 0x2C);
        c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V1 = p.ReadU32(c.S1 + 0x64);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 + 0x6A9C;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            // Centres the lead record's corners on the halfwords at +2 and +6 with a half-size of
            // 7: +2 = 100 puts 93 at +0x8 and +0x20 and 107 at +0x14 and +0x2C.
            c.V1 = p.ReadU16(c.S1 + 0x2);
            c.A2 = c.V0 + c.A0;
            c.V0 = c.V1 - 0x7;
            c.V1 = c.V1 + 0x7;
            p.WriteU16(c.A2 + 0x20, (ushort)c.V0);
            p.WriteU16(c.A2 + 0x8, (ushort)c.V0);
            p.WriteU16(c.A2 + 0x2C, (ushort)c.V1);
            p.WriteU16(c.A2 + 0x14, (ushort)c.V1);
            c.V0 = p.ReadU16(c.S1 + 0x6);
            c.V1 = 0x80040000u;
            c.V1 = p.ReadU32(c.V1 - 0x37AC);
            c.A0 = c.V0 - 0x7;
            c.V0 = c.V0 + 0x7;
            // Bit 1 of the word at 0x8003C854 selects 0xFF instead of 0x80 for the lead record's
            // twelve colour bytes.
            c.V1 = c.V1 & 0x2;
            p.WriteU16(c.A2 + 0x16, (ushort)c.A0);
            p.WriteU16(c.A2 + 0xA, (ushort)c.A0);
            p.WriteU16(c.A2 + 0x2E, (ushort)c.V0);
            if (c.V1 == 0)
            {
                p.WriteU16(c.A2 + 0x22, (ushort)c.V0);
                goto L_L20;
            }
            p.WriteU16(c.A2 + 0x22, (ushort)c.V0);
            c.V0 = 0xFF;
            goto L_L21;
            L_L19:
            Interrupts.Poll(c, m);
            c.V0 = 0x1A;
            p.WriteU16(c.A2 + 0x1A, (ushort)c.V0);
            c.V0 = 0x1B1;
            p.WriteU16(c.A2 + 0xE, (ushort)c.V0);
            c.V0 = 0x10;
            p.WriteU8(c.A2 + 0x30, (byte)c.V0);
            p.WriteU8(c.A2 + 0x18, (byte)c.V0);
            c.V0 = 0x50;
            p.WriteU8(c.A2 + 0x19, (byte)c.V0);
            p.WriteU8(c.A2 + 0xD, (byte)c.V0);
            c.V0 = 0x60;
            p.WriteU8(c.A2 + 0x24, (byte)0);
            p.WriteU8(c.A2 + 0xC, (byte)0);
            p.WriteU8(c.A2 + 0x31, (byte)c.V0);
            p.WriteU8(c.A2 + 0x25, (byte)c.V0);
            c.V1 = p.ReadU16(c.S1 + 0x82);
            c.S0 = p.ReadU16(c.S1 + 0x2);
            c.V1 = c.V1 & 0x7;
            c.V1 = c.V1 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            // The low 3 bits of +0x82 index the halfword tables at 0x80181838 and 0x80181848, and
            // the entries offset the corners from +2 and +6 with a half-size of 6.
            c.V0 = p.ReadU16(c.At + 0x1838);
            c.V0 = c.S0 + c.V0;
            c.A0 = c.V0 - 0x6;
            c.V0 = c.V0 + 0x6;
            p.WriteU16(c.A2 + 0x20, (ushort)c.A0);
            p.WriteU16(c.A2 + 0x8, (ushort)c.A0);
            p.WriteU16(c.A2 + 0x2C, (ushort)c.V0);
            p.WriteU16(c.A2 + 0x14, (ushort)c.V0);
            c.S0 = p.ReadU16(c.S1 + 0x6);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V1 = p.ReadU16(c.At + 0x1848);
            c.V0 = 0x80;
            p.WriteU8(c.A2 + 0x28, (byte)c.V0);
            p.WriteU8(c.A2 + 0x1C, (byte)c.V0);
            p.WriteU8(c.A2 + 0x10, (byte)c.V0);
            p.WriteU8(c.A2 + 0x4, (byte)c.V0);
            p.WriteU8(c.A2 + 0x29, (byte)c.V0);
            p.WriteU8(c.A2 + 0x1D, (byte)c.V0);
            p.WriteU8(c.A2 + 0x11, (byte)c.V0);
            p.WriteU8(c.A2 + 0x5, (byte)c.V0);
            p.WriteU8(c.A2 + 0x2A, (byte)c.V0);
            p.WriteU8(c.A2 + 0x1E, (byte)c.V0);
            c.V1 = c.S0 + c.V1;
            c.A0 = c.V1 - 0x6;
            c.V1 = c.V1 + 0x6;
            p.WriteU16(c.A2 + 0x16, (ushort)c.A0);
            p.WriteU16(c.A2 + 0xA, (ushort)c.A0);
            p.WriteU16(c.A2 + 0x2E, (ushort)c.V1);
            p.WriteU16(c.A2 + 0x22, (ushort)c.V1);
            p.WriteU8(c.A2 + 0x12, (byte)c.V0);
            p.WriteU8(c.A2 + 0x6, (byte)c.V0);
            c.V0 = 0x7F;
            p.WriteU16(c.A2 + 0x26, (ushort)c.V0);
            c.V0 = 0x37;
            p.WriteU8(c.A2 + 0x13, (byte)0);
            p.WriteU16(c.A2 + 0x32, (ushort)c.V0);
            goto L_L22;
            L_L20:
            c.V0 = 0x80;
            L_L21:
            p.WriteU8(c.A2 + 0x2A, (byte)c.V0);
            p.WriteU8(c.A2 + 0x1E, (byte)c.V0);
            p.WriteU8(c.A2 + 0x12, (byte)c.V0);
            p.WriteU8(c.A2 + 0x6, (byte)c.V0);
            p.WriteU8(c.A2 + 0x29, (byte)c.V0);
            p.WriteU8(c.A2 + 0x1D, (byte)c.V0);
            p.WriteU8(c.A2 + 0x11, (byte)c.V0);
            p.WriteU8(c.A2 + 0x5, (byte)c.V0);
            p.WriteU8(c.A2 + 0x28, (byte)c.V0);
            p.WriteU8(c.A2 + 0x1C, (byte)c.V0);
            p.WriteU8(c.A2 + 0x10, (byte)c.V0);
            p.WriteU8(c.A2 + 0x4, (byte)c.V0);
            // Steps three links forward (A3 = 2, 1, 0), so A2 points at the fourth record.
            c.A3 = 0x2;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = p.ReadU32(c.A2);
                c.A3 = c.A3 - 0x1;
            } while ((int)c.A3 >= 0);
            // +0x80 is a countdown; while it is nonzero it is only decremented, at L_L23.
            c.V0 = p.ReadU16(c.S1 + 0x80);
            if (c.V0 != 0)
            {
                c.A3 = 0;
                goto L_L23;
            }
            c.A3 = 0;
            // Searches at most four records, from the fourth on, for one whose +0x32 is 8, the
            // mark that L_L3 and the fading pass leave on unused records. The first match is set
            // up at L_L19.
            c.V1 = 0x8;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.A2 + 0x32);
                if (c.V0 == c.V1)
                {
                    c.A3 = c.A3 + 0x1;
                    goto L_L19;
                }
                else
                {
                    c.A3 = c.A3 + 0x1;
                    c.A2 = p.ReadU32(c.A2);
                    c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
                }
            } while (c.V0 != 0);
            L_L22:
            c.V0 = p.ReadU16(c.S1 + 0x82);
            c.V1 = 0x4;
            p.WriteU16(c.S1 + 0x80, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            p.WriteU16(c.S1 + 0x82, (ushort)c.V0);
            goto L_L24;
            L_L23:
            c.V0 = p.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 - 0x1;
            p.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        }
        L_L24:
        c.V0 = p.ReadU32(c.S1 + 0x64);
        c.A3 = 0x2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 0x6A9C;
        c.A2 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = p.ReadU32(c.A2);
            c.A3 = c.A3 - 0x1;
        } while ((int)c.A3 >= 0);
        // A null fourth link skips the pass.
        if (c.A2 == 0)
        {
            c.A3 = 0x8;
        }
        else
        {
            c.A3 = 0x8;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.A2 + 0x32);
                // Records marked 8 are skipped. The others shrink each call in a shape chosen by
                // bits 0-1 of the age byte at +0x13, and the paired fields receive the values held
                // before the change.
                if (c.V0 != c.A3)
                {
                    c.V0 = p.ReadU8(c.A2 + 0x13);
                    c.V0 = c.V0 & 3;
                    if (c.V0 != 0)
                    {
                        c.V1 = p.ReadU16(c.A2 + 0x16);
                        c.A0 = p.ReadU16(c.A2 + 0x2E);
                        c.V0 = c.V1 - 1;
                        p.WriteU16(c.A2 + 0x16, (ushort)c.V0);
                        c.V0 = c.A0 - 1;
                        p.WriteU16(c.A2 + 0xA, (ushort)c.V1);
                        p.WriteU16(c.A2 + 0x2E, (ushort)c.V0);
                        p.WriteU16(c.A2 + 0x22, (ushort)c.A0);
                    }
                    else
                    {
                        c.V0 = p.ReadU16(c.A2 + 0x2E);
                        c.V1 = p.ReadU16(c.A2 + 0x20);
                        c.A0 = p.ReadU16(c.A2 + 0x2C);
                        c.V0 = c.V0 - 2;
                        p.WriteU16(c.A2 + 0x2E, (ushort)c.V0);
                        p.WriteU16(c.A2 + 0x22, (ushort)c.V0);
                        c.V0 = c.V1 + 1;
                        p.WriteU16(c.A2 + 0x20, (ushort)c.V0);
                        c.V0 = c.A0 - 1;
                        p.WriteU16(c.A2 + 0x8, (ushort)c.V1);
                        p.WriteU16(c.A2 + 0x2C, (ushort)c.V0);
                        p.WriteU16(c.A2 + 0x14, (ushort)c.A0);
                    }
                    // Subtracts 6 from each of the three colour bytes, storing with byte wrap, and
                    // copies them to the sibling groups; the record then ages by one. When the new
                    // age reaches 17, the record is marked 8, so one set up at L_L19 with 0x80
                    // fades for 17 calls down to 26.
                    c.V1 = p.ReadU8(c.A2 + 0x28);
                    c.A0 = p.ReadU8(c.A2 + 0x29);
                    c.V0 = p.ReadU8(c.A2 + 0x13);
                    c.V1 = c.V1 - 0x6;
                    c.V0 = c.V0 + 0x1;
                    p.WriteU8(c.A2 + 0x13, (byte)c.V0);
                    c.V0 = p.ReadU8(c.A2 + 0x2A);
                    c.A1 = p.ReadU8(c.A2 + 0x13);
                    c.A0 = c.A0 - 0x6;
                    p.WriteU8(c.A2 + 0x28, (byte)c.V1);
                    p.WriteU8(c.A2 + 0x1C, (byte)c.V1);
                    p.WriteU8(c.A2 + 0x10, (byte)c.V1);
                    p.WriteU8(c.A2 + 0x4, (byte)c.V1);
                    p.WriteU8(c.A2 + 0x29, (byte)c.A0);
                    p.WriteU8(c.A2 + 0x1D, (byte)c.A0);
                    p.WriteU8(c.A2 + 0x11, (byte)c.A0);
                    p.WriteU8(c.A2 + 0x5, (byte)c.A0);
                    c.V0 = c.V0 - 0x6;
                    c.A1 = (uint)(c.A1 < 17 ? 1 : 0);
                    p.WriteU8(c.A2 + 0x2A, (byte)c.V0);
                    p.WriteU8(c.A2 + 0x1E, (byte)c.V0);
                    p.WriteU8(c.A2 + 0x12, (byte)c.V0);
                    if (c.A1 != 0)
                    {
                        p.WriteU8(c.A2 + 0x6, (byte)c.V0);
                    }
                    else
                    {
                        p.WriteU8(c.A2 + 0x6, (byte)c.V0);
                        p.WriteU16(c.A2 + 0x32, (ushort)c.A3);
                    }
                }
                c.A2 = p.ReadU32(c.A2);
            } while (c.A2 != 0);
        }
        L_L25:
        c.RA = p.ReadU32(c.SP + 0x44);
        c.S6 = p.ReadU32(c.SP + 0x40);
        c.S5 = p.ReadU32(c.SP + 0x3C);
        c.S4 = p.ReadU32(c.SP + 0x38);
        c.S3 = p.ReadU32(c.SP + 0x34);
        c.S2 = p.ReadU32(c.SP + 0x30);
        c.S1 = p.ReadU32(c.SP + 0x2C);
        c.S0 = p.ReadU32(c.SP + 0x28);
        c.SP += 0x48;
    }
}
