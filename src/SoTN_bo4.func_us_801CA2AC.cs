/*
 * Runs one update of the record whose address arrives in A0 and stays in S1; its halfword at 0x2C
 * serves as a step number. On step 0 it unpacks a 6-byte table entry chosen by 0x30 into fields
 * 0x90 through 0xA4, then advances the step. A nibble at 0xA4 picks a handler address from an
 * 8-entry table, and the switch maps each known address to a label; an unknown address goes to
 * Dispatcher.Call. The main path counts down a delay at 0x9A and then obtains up to 0x96 new
 * records, passing each one to the routine at 0x801B9DD4 and copying fields into it. The remaining
 * labels form further step handlers, ending in func_801CC670 or a hand-off to 0x801CB748; only the
 * branch8 exit restores the saved registers and frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

#pragma warning disable 8981, 0164, 0219

namespace Recompiled
{
    public static partial class SoTN_bo4
    {
        /// <summary>
        /// Expects c.SP, c.RA and c.A0 to be set by the caller; every field offset below is
        /// relative to the record address taken from A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801CA2AC(CpuContext c, IMemory m) {
            // The memory object must actually be a PSMemory, otherwise this cast throws
            // InvalidCastException.
            var r = (PSMemory)m;
    // Reserves 0x38 bytes and saves RA and S0 through S4 at offsets 0x20 to 0x34, which the
    // branch8 exit reads back.
    c.SP -= 0x38;
    r.WriteU32(c.SP + 36, c.S1);
    c.S1 = c.A0;
    r.WriteU32(c.SP + 52, c.RA);
    r.WriteU32(c.SP + 48, c.S4);
    r.WriteU32(c.SP + 44, c.S3);
    r.WriteU32(c.SP + 40, c.S2);
    r.WriteU32(c.SP + 32, c.S0);
    // A zero step means the record is unconfigured, so the else block unpacks its parameters
    // first.
    c.V0 = r.ReadU16(c.S1 + 0x2C);
    if (c.V0 != 0) 
    {
        c.A0 = 0x10000000;
    }
    else 
    {
        c.A0 = 0x10000000;
        // Entries are 6 bytes wide (index times 3, doubled); for example, index 2 reads from
        // 0x801814BC.
        c.V1 = r.ReadU16(c.S1 + 0x30);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0x14B0;
        c.A1 = c.V0 + c.V1;
        c.V0 = r.ReadU8(c.A1 + 0x0);
        c.A1 = c.A1 + 1;
        r.WriteU16(c.S1 + 0x90, (ushort)(c.V0));
        c.V0 = r.ReadU8(c.A1 + 0x0);
        c.A1 = c.A1 + 1;
        r.WriteU16(c.S1 + 0x94, (ushort)(c.V0));
        // Byte 2 packs three fields: its low 6 bits give the batch size at 0x96, bit 7 goes to
        // 0x9E and bit 6 to 0xA2; for example, 0xC5 gives 5, 1 and 1.
        c.V0 = r.ReadU8(c.A1 + 0x0);
        c.V0 = c.V0 & 0x3F;
        r.WriteU16(c.S1 + 0x96, (ushort)(c.V0));
        c.V0 = r.ReadU8(c.A1 + 0x0);
        c.V0 = c.V0 >> 7;
        r.WriteU16(c.S1 + 0x9E, (ushort)(c.V0));
        c.V0 = r.ReadU8(c.A1 + 0x0);
        c.A1 = c.A1 + 1;
        c.V0 = c.V0 >> 6;
        c.V0 = c.V0 & 0x1;
        r.WriteU16(c.S1 + 0xA2, (ushort)(c.V0));
        // Byte 3 is the reload value for the countdown at 0x9A.
        c.V0 = r.ReadU8(c.A1 + 0x0);
        c.A1 = c.A1 + 1;
        r.WriteU16(c.S1 + 0x98, (ushort)(c.V0));
        // Byte 4 is split into a low nibble (kind, at 0x9C) and a high nibble (handler index, at
        // 0xA4); for example, 0x31 gives kind 1 and index 3.
        c.V0 = r.ReadU8(c.A1 + 0x0);
        c.V0 = c.V0 & 0xF;
        r.WriteU16(c.S1 + 0x9C, (ushort)(c.V0));
        c.V0 = r.ReadU8(c.A1 + 0x0);
        c.V1 = r.ReadU16(c.S1 + 0x2C);
        c.V0 = c.V0 >> 4;
        r.WriteU16(c.S1 + 0xA4, (ushort)(c.V0));
        // Byte 5 becomes the first countdown value; both arms of the test below store it at 0x9A.
        c.A1 = r.ReadU8(c.A1 + 0x1);
        c.V0 = r.ReadU32(c.S1 + 0x34);
        c.A2 = (uint)(short)r.ReadU16(c.S1 + 0xA4);
        // Setting the step to 1 makes later calls skip this unpacking; bit 0x10000000 is also set
        // in the word at 0x34.
        c.V1 = c.V1 + 1;
        r.WriteU16(c.S1 + 0x2C, (ushort)(c.V1));
        c.V0 = c.V0 | c.A0;
        r.WriteU32(c.S1 + 0x34, c.V0);
        // The compare is unsigned on a sign-extended value, so only indexes 0 to 7 use the table;
        // 8 to 15 go straight to the countdown.
        c.V0 = (uint)(c.A2 < 8 ? 1 : 0);
        if (c.V0 == 0) 
        {
            r.WriteU16(c.S1 + 0x9A, (ushort)(c.A1));
            goto branch6;
        }
        r.WriteU16(c.S1 + 0x9A, (ushort)(c.A1));
        // Each table entry is 4 bytes; for example, index 3 reads the word at 0x801B456C.
        c.V0 = c.A2 << 2;
        c.At = 0x801B0000;
        c.At = c.At + c.V0;
        c.V0 = r.ReadU32(c.At + 0x4560);
        // A table value with no matching label goes to Dispatcher.Call, after which this method
        // returns without restoring registers.
        switch (c.V0) 
        {
            case 0x801CA3B8: goto branch0;
            case 0x801CA3F8: goto branch1;
            case 0x801CA418: goto branch2;
            case 0x801CA448: goto branch3;
            case 0x801CA484: goto branch6;
            case 0x801CB304: goto branch9;
            case 0x801CB460: goto branch10;
            case 0x801CB4CC: goto branch11;
            case 0x801CB51C: goto branch12;
            case 0x801CB538: goto branch13;
            case 0x801CB548: goto branch14;
            case 0x801CB558: goto branch15;
            case 0x801CB578: goto branch16;
            case 0x801CB5A0: goto branch19;
            case 0x801CB5C4: goto branch20;
            case 0x801CB5F0: goto branch22;
            case 0x801CB63C: goto branch23;
            case 0x801CB6DC: goto branch24;
            case 0x801CB738: goto branch27;
            default: Dispatcher.Call(c, m, c.V0); return;
        }
        branch0: 
        c.V0 = r.ReadU32(c.S1 + 0x34);
        c.V1 = 0x8000000;
        c.V0 = c.V0 | c.V1;
        r.WriteU32(c.S1 + 0x34, c.V0);
        goto branch6;
    }
    // On steps after 0, the same index selects from a second table at 0x801B4580 instead.
    c.V1 = (uint)(short)r.ReadU16(c.S1 + 0xA4);
    c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
    if (c.V0 == 0) 
    {
        c.V0 = c.V1 << 2;
        goto branch6;
    }
    c.V0 = c.V1 << 2;
    c.At = 0x801B0000;
    c.At = c.At + c.V0;
    c.V0 = r.ReadU32(c.At + 0x4580);
    switch (c.V0) 
    {
        case 0x801CA3F8: goto branch1;
        case 0x801CA418: goto branch2;
        case 0x801CA448: goto branch3;
        case 0x801CA484: goto branch6;
        case 0x801CB304: goto branch9;
        case 0x801CB460: goto branch10;
        case 0x801CB4CC: goto branch11;
        case 0x801CB51C: goto branch12;
        case 0x801CB538: goto branch13;
        case 0x801CB548: goto branch14;
        case 0x801CB558: goto branch15;
        case 0x801CB578: goto branch16;
        case 0x801CB5A0: goto branch19;
        case 0x801CB5C4: goto branch20;
        case 0x801CB5F0: goto branch22;
        case 0x801CB63C: goto branch23;
        case 0x801CB6DC: goto branch24;
        case 0x801CB738: goto branch27;
        default: Dispatcher.Call(c, m, c.V0); return;
    }
    branch1: 
    c.V0 = 0x80070000;
    c.V0 = r.ReadU32(c.V0 + 0x62D8);
    r.WriteU32(c.S1, c.V0);
    c.V0 = 0x80070000;
    c.V0 = r.ReadU32(c.V0 + 0x62DC);
    r.WriteU32(c.S1 + 4, c.V0);
    goto branch6;
    branch2: 
    c.V0 = 0x80070000;
    c.V0 = r.ReadU32(c.V0 + 0x62D8);
    r.WriteU32(c.S1, c.V0);
    c.V0 = 0x80070000;
    c.V0 = r.ReadU32(c.V0 + 0x62DC);
    r.WriteU32(c.S1 + 4, c.V0);
    c.V1 = 0x80070000;
    c.V1 = r.ReadU16(c.V1 + 0x6304);
    c.V0 = 0x2;
    goto branch4;
    branch3: 
    c.V0 = 0x80070000;
    c.V0 = r.ReadU32(c.V0 + 0x62D8);
    r.WriteU32(c.S1, c.V0);
    c.V0 = 0x80070000;
    c.V0 = r.ReadU32(c.V0 + 0x62DC);
    r.WriteU32(c.S1 + 4, c.V0);
    c.V1 = 0x80070000;
    c.V1 = r.ReadU16(c.V1 + 0x6304);
    c.V0 = 0xB;
    branch4: 
    if (c.V1 == c.V0) 
    {
        goto branch6;
    }
    branch5: 
    Interrupts.Poll(c, m); 
    r.WriteU16(c.S1 + 0x26, (ushort)0);
    goto branch8;
    branch6: 
    c.V0 = (uint)(short)r.ReadU16(c.S1 + 0x9A);
    if (c.V0 == 0) 
    {
        c.V1 = c.V0;
    }
    else 
    {
        c.V1 = c.V0;
        c.V0 = c.V1 - 1;
        r.WriteU16(c.S1 + 0x9A, (ushort)(c.V0));
        // The shift tests only the low halfword of the decremented value.
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) 
        {
            goto branch8;
        }
        c.V0 = r.ReadU16(c.S1 + 0x98);
        r.WriteU16(c.S1 + 0x9A, (ushort)(c.V0));
    }
    // S4 holds the batch size and S3 the loop index; a size of 0 or less skips straight to
    // reloading the delay.
    c.V0 = (uint)(short)r.ReadU16(c.S1 + 0x96);
    c.S3 = 0;
    if ((int)c.V0 <= 0) 
    {
        c.S4 = c.V0;
    }
    else 
    {
        c.S4 = c.V0;
        // The constant 0x55555556 lets the multiply-high below compute the remainder after
        // division by 3.
        c.S2 = 0x55550000;
        c.S2 = c.S2 | 0x5556;
        do 
        {
            Interrupts.Poll(c, m); 
            // The kind at 0x9C selects a 2-byte pair from 0x80181764, giving A0 and A1; for
            // example, kind 2 reads 0x80181768.
            c.V1 = (uint)(short)r.ReadU16(c.S1 + 0x9C);
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 0x1764;
            c.V0 = c.V1 << 1;
            c.A1 = c.V0 + c.A1;
            c.V0 = 3;
            c.A0 = r.ReadU8(c.A1 + 0x0);
            c.A1 = r.ReadU8(c.A1 + 0x1);
            if (c.V1 != c.V0) 
            {
                c.V0 = c.A0;
            }
            else 
            {
                c.V0 = c.A0;
                // Kind 3 takes no new record: S0 becomes A0*188 + 0x800733D8 (for example, A0=2
                // adds 376). That address goes to 0x801B9DD4, and the halfword at 0x801D4DB8 is
                // cleared.
                c.S0 = c.V0 << 1;
                c.S0 = c.S0 + c.V0;
                c.S0 = c.S0 << 4;
                c.S0 = c.S0 - c.V0;
                c.S0 = c.S0 << 2;
                c.V0 = 0x80070000;
                c.V0 = c.V0 + 0x33D8;
                c.S0 = c.S0 + c.V0;
                c.A0 = c.S0;
                c.RA = 0x801CA51C;
                Dispatcher.Call(c, m, 0x801B9DD4);
                c.At = 0x801D0000;
                r.WriteU16(c.At + 0x4DB8, (ushort)0);
                goto branch7;
            }
            if (c.V1 != 0) 
            {
                c.V0 = 8;
            }
            else 
            {
                c.V0 = 8;
                // Kind 0 passes the first byte and the second byte plus one to
                // GetFreeEntityReverse_bo4.
                c.A1 = c.A1 + 1;
                c.RA = 0x801CA53C;
                GetFreeEntityReverse_bo4(c, m);
                c.S0 = c.V0;
                goto branch7;
            }
            // Kind 8 uses the running counter at 0xA6 modulo 3 to pick one range pair: remainder 0
            // gives (0x51,0x60), 1 gives (0x60,0x70) and 2 gives (0x70,0x80).
            if (c.V1 == c.V0) 
            {
                c.V0 = r.ReadU16(c.S1 + 0xA6);
                c.V0 <<= 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                // Tracing 7: the high word is 2 and the sign term is 0, so the remainder is 7-6=1.
                // Each of the three checks recomputes this remainder from 0xA6.
                long signed_64_temp = (long)(int)c.A0 * (int)c.S2;
                c.LO = (uint)signed_64_temp;
                c.HI = (uint)(signed_64_temp >> 32);
                c.V0 = (uint)((int)c.V0 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 16;
                if (c.A0 != 0) 
                {
                    c.A0 = 0x51;
                }
                else 
                {
                    c.A0 = 0x51;
                    c.A1 = 0x60;
                    c.RA = 0x801CA58C;
                    GetFreeEntity_bo4(c, m);
                    c.S0 = c.V0;
                }
                c.V0 = r.ReadU16(c.S1 + 0xA6);
                c.V0 <<= 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                long signed_64_temp2 = (long)(int)c.A0 * (int)c.S2;
                c.LO = (uint)signed_64_temp2;
                c.HI = (uint)(signed_64_temp2 >> 32);
                c.V0 = (uint)((int)c.V0 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 1;
                // Each check matches a different remainder, so at most one GetFreeEntity_bo4 call
                // happens per pass.
                if (c.A0 != c.V0) 
                {
                    c.A0 = 0x60;
                }
                else 
                {
                    c.A0 = 0x60;
                    c.A1 = 0x70;
                    c.RA = 0x801CA5D8;
                    GetFreeEntity_bo4(c, m);
                    c.S0 = c.V0;
                }
                c.V0 = r.ReadU16(c.S1 + 0xA6);
                c.V0 <<= 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                long signed_64_temp3 = (long)(int)c.A0 * (int)c.S2;
                c.LO = (uint)signed_64_temp3;
                c.HI = (uint)(signed_64_temp3 >> 32);
                c.V0 = (uint)((int)c.V0 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 2;
                if (c.A0 != c.V0) 
                {
                    c.A0 = 0x70;
                    goto branch7;
                }
                c.A0 = 0x70;
                c.A1 = 0x80;
            }
            else 
            {
                c.A1 = c.A1 + 1;
            }
            c.RA = 0x801CA630;
            GetFreeEntity_bo4(c, m);
            c.S0 = c.V0;
            branch7: 
            if (c.S0 != 0) 
            {
                c.V0 = 1;
            }
            else 
            {
                c.V0 = 1;
                c.V1 = (uint)(short)r.ReadU16(c.S1 + 0x9E);
                if (c.V1 != c.V0) 
                {
                    break;
                }
                goto branch5;
            }
            // The new record goes to 0x801B9DD4 first; the parent's fields are copied into it
            // after that call.
            c.A0 = c.S0;
            c.RA = 0x801CA65C;
            Dispatcher.Call(c, m, 0x801B9DD4);
            c.V0 = r.ReadU16(c.S1 + 0x90);
            r.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = r.ReadU16(c.S1 + 0xA0);
            r.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            c.V0 = r.ReadU32(c.S1 + 0x8C);
            r.WriteU32(c.S0 + 0x8C, c.V0);
            c.V0 = r.ReadU32(c.S1 + 0x0);
            r.WriteU32(c.S0 + 0x0, c.V0);
            c.V0 = r.ReadU32(c.S1 + 0x4);
            r.WriteU32(c.S0 + 0x4, c.V0);
            c.V0 = r.ReadU16(c.S1 + 0x14);
            r.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            c.V0 = r.ReadU16(c.S1 + 0x24);
            r.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            // When 0xA2 is set, the child's 0x30 is raised by the running counter 0xA6; otherwise
            // by the loop index. For example, 0xA0=0x10 and S3=2 give 0x12.
            c.V0 = (uint)(short)r.ReadU16(c.S1 + 0xA2);
            if (c.V0 != 0) 
            {
                c.V0 = r.ReadU16(c.S0 + 0x30);
                c.V1 = r.ReadU16(c.S1 + 0xA6);
                c.V0 = c.V0 + c.V1;
            }
            else 
            {
                c.V0 = r.ReadU16(c.S0 + 0x30);
                c.V0 = c.S3 + c.V0;
            }
            r.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            // 0xA6 counts records across calls, and reaching the total at 0x94 ends creation. For
            // example, a total of 6 with batch size 2 takes three batches.
            c.V0 = r.ReadU16(c.S1 + 0xA6);
            c.V1 = (uint)(short)r.ReadU16(c.S1 + 0x94);
            c.V0 = c.V0 + 1;
            r.WriteU16(c.S1 + 0xA6, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 == c.V1) 
            {
                c.V0 = c.S3 + 1;
                goto branch5;
            }
            // The loop index is compared as a sign-extended halfword against the batch size.
            c.V0 = c.S3 + 1;
            c.S3 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.S4 ? 1 : 0);
        } while (c.V0 != 0);
    }
    // After a full batch, or a break when no record was obtained, the delay restarts from 0x98.
    c.V0 = r.ReadU16(c.S1 + 0x98);
    r.WriteU16(c.S1 + 0x9A, (ushort)(c.V0));
    branch8: 
    c.RA = r.ReadU32(c.SP + 0x34);
    c.S4 = r.ReadU32(c.SP + 0x30);
    c.S3 = r.ReadU32(c.SP + 0x2C);
    c.S2 = r.ReadU32(c.SP + 0x28);
    c.S1 = r.ReadU32(c.SP + 0x24);
    c.S0 = r.ReadU32(c.SP + 0x20);
    c.SP += 0x38;
    return;
    branch9: 
    c.A0 = c.S1;
    c.RA = 0x801CB30C;
    func_8011BD48_bo4(c, m);
    if (c.V0 != 0) 
    {
        c.A0 = 0x4;
        goto branch21;
    }
    c.A0 = 0x4;
    // Calls the routine whose address is stored at 0x8003C7B8 with A0=4 and A1=8. The result,
    // sign-extended from 16 bits, is stored at 0x64, and a result of -1 leads to branch21.
    c.V0 = 0x80040000;
    c.V0 = r.ReadU32(c.V0 - 0x3848);
    c.A1 = 0x8;
    c.RA = 0x801CB328;
    Dispatcher.Call(c, m, c.V0);
    c.V0 <<= 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V1 = 0xFFFFFFFF;
    if (c.V0 == c.V1) 
    {
        r.WriteU32(c.S1 + 0x64, c.V0);
        goto branch21;
    }
    r.WriteU32(c.S1 + 0x64, c.V0);
    // SP+80 serves as a node counter and SP+112 holds a pointer loaded into T2. The word at 0x34
    // is replaced whole with 0x10800000.
    c.A3 = 0x10;
    c.A0 = 0x80;
    c.A2 = 0x80070000;
    c.A2 = c.A2 + 0x62FC;
    c.A1 = 0x80180000;
    c.A1 = c.A1 + 0x1860;
    r.WriteU32(c.SP + 80, 0u);
    c.V1 = r.ReadU32(c.S1 + 0x64);
    c.V0 = 0x10800000;
    r.WriteU32(c.S1 + 0x34, c.V0);
    // The node chain starts at 0x64*52 + 0x80086FEC; for example, 2 gives 0x80087054.
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80080000;
    c.V1 = c.V1 + 0x6FEC;
    c.S0 = c.V0 + c.V1;
    while (true) 
    {
        Interrupts.Poll(c, m); 
        c.T3 = r.ReadU32(c.SP + 80);
        c.V0 = c.T3 << 9;
        r.WriteU32(c.A1, c.V0);
        r.WriteU16(c.S0 + 0x1A, (ushort)(c.A3));
        c.T2 = r.ReadU32(c.SP + 112);
        c.V0 = r.ReadU16(c.T2 + 0x6);
        r.WriteU8(c.S0 + 0x29, (byte)(c.A0));
        r.WriteU8(c.S0 + 0x2A, (byte)(c.A0));
        r.WriteU8(c.S0 + 0x28, (byte)(c.A0));
        r.WriteU8(c.S0 + 0x1D, (byte)(c.A0));
        r.WriteU8(c.S0 + 0x1E, (byte)(c.A0));
        r.WriteU8(c.S0 + 0x1C, (byte)(c.A0));
        r.WriteU8(c.S0 + 0x11, (byte)(c.A0));
        r.WriteU8(c.S0 + 0x12, (byte)(c.A0));
        r.WriteU8(c.S0 + 0x10, (byte)(c.A0));
        r.WriteU8(c.S0 + 0x5, (byte)(c.A0));
        r.WriteU8(c.S0 + 0x6, (byte)(c.A0));
        r.WriteU8(c.S0 + 0x4, (byte)(c.A0));
        r.WriteU16(c.S0 + 0xE, (ushort)(c.V0));
        c.V0 = r.ReadU16(c.A2);
        c.V0 = c.V0 + 0x2;
        r.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
        c.V0 = r.ReadU16(c.T2 + 0x10);
        c.T3 = c.T3 + 1;
        r.WriteU32(c.SP + 80, c.T3);
        c.V0 = c.V0 + 0x6;
        r.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
        c.V0 = (uint)((int)c.T3 < 8 ? 1 : 0);
        c.S0 = r.ReadU32(c.S0 + 0x0);
        if (c.V0 == 0) 
        {
            break;
        }
        c.A1 = c.A1 + 4;
    }
    // Takes 0x8A from T2+0x12, zeroes 0x90 and 0x98, sets the delay 0x9A to 0x100 and advances the
    // step.
    c.A1 = c.A1 + 4;
    c.A0 = r.ReadU16(c.T2 + 0x12);
    c.V1 = r.ReadU16(c.S1 + 0x2C);
    c.V0 = 0x100;
    r.WriteU16(c.S1 + 0x90, (ushort)(0));
    r.WriteU16(c.S1 + 0x98, (ushort)(0));
    r.WriteU16(c.S1 + 0x9A, (ushort)(c.V0));
    c.V1 = c.V1 + 1;
    r.WriteU16(c.S1 + 0x8A, (ushort)(c.A0));
    r.WriteU16(c.S1 + 0x2C, (ushort)(c.V1));
    // The halfword at SP+104 can override the step: 0x20 forces step 8, and 0x21 forces step 0xA
    // through branch26.
    c.T3 = r.ReadU16(c.SP + 104);
    c.V0 = 0x20;
    c.V1 = c.T3;
    if (c.V1 != c.V0) 
    {
        c.V0 = 0x21;
    }
    else 
    {
        c.V0 = 0x21;
        c.V0 = 0x8;
        r.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
        c.V0 = 0x21;
    }
    if (c.V1 != c.V0) 
    {
        c.T2 = 3;
        goto branch28;
    }
    c.T2 = 3;
    c.V0 = 0xA;
    goto branch26;
    branch10: 
    c.T2 = r.ReadU32(c.SP + 112);
    c.V1 = (uint)(short)r.ReadU16(c.T2 + 0xE);
    c.V0 = 0x7008;
    if (c.V1 == c.V0) 
    {
        c.V0 = r.ReadU16(c.S1 + 0x90);
        c.V0 = c.V0 + 0x50;
    }
    else 
    {
        c.V0 = r.ReadU16(c.S1 + 0x90);
        c.V0 = c.V0 + 0xA;
    }
    r.WriteU16(c.S1 + 0x90, (ushort)(c.V0));
    c.V0 = (uint)(short)r.ReadU16(c.S1 + 0x90);
    c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
    if (c.V0 != 0) 
    {
        c.T2 = 3;
        goto branch28;
    }
    c.T2 = 3;
    c.V0 = 0x100;
    r.WriteU16(c.S1 + 0x90, (ushort)(c.V0));
    c.T3 = r.ReadU32(c.SP + 112);
    c.V0 = r.ReadU16(c.S1 + 0x2C);
    c.V1 = r.ReadU16(c.T3 + 0xE);
    c.V0 = c.V0 + 1;
    r.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
    r.WriteU16(c.S1 + 0x80, (ushort)(c.V1));
    goto branch28;
    branch11: 
    c.T2 = r.ReadU32(c.SP + 112);
    c.V0 = (uint)(short)r.ReadU16(c.T2 + 0xE);
    c.V0 = (uint)((int)c.V0 < 0x7000 ? 1 : 0);
    if (c.V0 != 0) 
    {
        c.V0 = 8;
        goto branch19;
    }
    c.V0 = 8;
    r.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
    c.V0 = (uint)(short)r.ReadU16(c.T2 + 0xE);
    c.V1 = c.V0 - 0x7000;
    c.V0 = (uint)(c.V1 < 10 ? 1 : 0);
    if (c.V0 == 0) 
    {
        c.V0 = c.V1 << 2;
        goto branch19;
    }
    c.V0 = c.V1 << 2;
    c.At = 0x801B0000;
    c.At = c.At + c.V0;
    c.V0 = r.ReadU32(c.At + 0x45D0);
    switch (c.V0) 
    {
        case 0x801CB51C: goto branch12;
        case 0x801CB538: goto branch13;
        case 0x801CB548: goto branch14;
        case 0x801CB558: goto branch15;
        case 0x801CB578: goto branch16;
        case 0x801CB5A0: goto branch19;
        default: Dispatcher.Call(c, m, c.V0); return;
    }
    branch12: 
    c.V0 = 0x801D0000;
    c.V0 = (uint)(short)r.ReadU16(c.V0 + 0x4D52);
    if (c.V0 != 0) 
    {
        goto branch19;
    }
    goto branch18;
    branch13: 
    c.V1 = 0x80070000;
    c.V1 = r.ReadU16(c.V1 + 0x6304);
    c.V0 = 0xB;
    goto branch17;
    branch14: 
    c.V1 = 0x80070000;
    c.V1 = r.ReadU8(c.V1 + 0x6384);
    c.V0 = 0xC0;
    goto branch17;
    branch15: 
    c.V0 = 0x801D0000;
    c.V0 = r.ReadU32(c.V0 + 0x4D7C);
    c.V1 = 0x400000;
    c.V0 = c.V0 & c.V1;
    if (c.V0 != 0) 
    {
        goto branch19;
    }
    goto branch18;
    branch16: 
    c.V1 = 0x30000;
    c.V0 = 0x80070000;
    c.V0 = r.ReadU32(c.V0 + 0x6304);
    c.V1 = c.V1 | 0x6;
    branch17: 
    if (c.V0 == c.V1) 
    {
        goto branch19;
    }
    branch18: 
    c.V0 = r.ReadU16(c.S1 + 0x2C);
    c.V0 = c.V0 + 1;
    r.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
    branch19: 
    c.V0 = r.ReadU16(c.S1 + 0x80);
    c.V0 = c.V0 - 1;
    r.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    if (c.V0 != 0) 
    {
        c.T2 = 3;
        goto branch28;
    }
    c.T2 = 3;
    goto branch25;
    branch20: 
    c.V0 = r.ReadU16(c.S1 + 0x90);
    c.V0 = c.V0 - 0xA;
    r.WriteU16(c.S1 + 0x90, (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    if ((int)c.V0 >= 0) 
    {
        c.T2 = 3;
        goto branch28;
    }
    c.T2 = 3;
    branch21: 
    c.A0 = c.S1;
    c.RA = 0x801CB5E8;
    Dispatcher.Call(c, m, 0x801B9DD4);
    func_801CC670(c, m);
    return;
    branch22: 
    c.V0 = r.ReadU16(c.S1 + 0x98);
    c.V1 = 1;
    c.At = 0x80180000;
    r.WriteU32(c.At + 0x1B70, c.V1);
    c.V0 = c.V0 + 0x8;
    r.WriteU16(c.S1 + 0x98, (ushort)(c.V0));
    c.V0 = r.ReadU16(c.S1 + 0x9C);
    c.V1 = (uint)(short)r.ReadU16(c.S1 + 0x98);
    c.V0 = c.V0 + 0x100;
    c.V1 = (uint)((int)c.V1 < 129 ? 1 : 0);
    if (c.V1 != 0) 
    {
        r.WriteU16(c.S1 + 0x9C, (ushort)(c.V0));
        goto branch27;
    }
    r.WriteU16(c.S1 + 0x9C, (ushort)(c.V0));
    c.V0 = 0x80;
    r.WriteU16(c.S1 + 0x98, (ushort)(c.V0));
    c.V0 = 2;
    c.At = 0x801D0000;
    r.WriteU16(c.At + 0x4DD6, (ushort)(c.V0));
    goto branch25;
    branch23: 
    c.V0 = r.ReadU16(c.S1 + 0x98);
    c.V0 = c.V0 - 8;
    r.WriteU16(c.S1 + 0x98, (ushort)(c.V0));
    c.V0 = r.ReadU16(c.S1 + 0x9C);
    c.V1 = (uint)(short)r.ReadU16(c.S1 + 0x98);
    c.V0 = c.V0 + 0x100;
    if ((int)c.V1 >= 0) 
    {
        r.WriteU16(c.S1 + 0x9C, (ushort)(c.V0));
        goto branch27;
    }
    r.WriteU16(c.S1 + 0x9C, (ushort)(c.V0));
    c.A0 = 0x15F;
    c.V0 = 3;
    r.WriteU32(c.SP + 80, 0u);
    c.At = 0x801D0000;
    r.WriteU16(c.At + 0x4DD6, (ushort)(c.V0));
    c.V1 = r.ReadU32(c.S1 + 0x64);
    c.V0 = 0x1B00;
    r.WriteU16(c.S1 + 0x30, (ushort)(c.V0));
    c.V0 = 0x1;
    r.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80080000;
    c.V1 = c.V1 + 0x6FEC;
    c.S0 = c.V0 + c.V1;
    do 
    {
        Interrupts.Poll(c, m); 
        c.T3 = r.ReadU32(c.SP + 80);
        c.T3 = c.T3 + 1;
        c.V0 = (uint)((int)c.T3 < 8 ? 1 : 0);
        r.WriteU32(c.SP + 80, c.T3);
        r.WriteU16(c.S0 + 0xE, (ushort)(c.A0));
        c.S0 = r.ReadU32(c.S0);
    } while (c.V0 != 0);
    c.At = 0x80180000;
    r.WriteU32(c.At + 0x1B70, 0u);
    func_801CC670(c, m);
    return;
    branch24: 
    c.V0 = r.ReadU16(c.S1 + 0x98);
    c.A0 = 0x1;
    c.At = 0x80180000;
    r.WriteU32(c.At + 0x1B70, c.A0);
    c.V0 = c.V0 + 0x8;
    r.WriteU16(c.S1 + 0x98, (ushort)(c.V0));
    c.V0 = r.ReadU16(c.S1 + 0x9C);
    c.V1 = (uint)(short)r.ReadU16(c.S1 + 0x98);
    c.V0 = c.V0 + 0x100;
    c.V1 = (uint)((int)c.V1 < 129 ? 1 : 0);
    if (c.V1 != 0) 
    {
        r.WriteU16(c.S1 + 0x9C, (ushort)(c.V0));
    }
    else 
    {
        r.WriteU16(c.S1 + 0x9C, (ushort)(c.V0));
        c.V0 = 0x80;
        r.WriteU16(c.S1 + 0x98, (ushort)(c.V0));
    }
    c.V0 = 0x801D0000;
    c.V0 = r.ReadU16(c.V0 + 0x4DD6);
    if (c.V0 != c.A0) 
    {
        c.T2 = 3;
        goto branch28;
    }
    c.T2 = 3;
    branch25: 
    c.V0 = r.ReadU16(c.S1 + 0x2C);
    c.V0 = c.V0 + 1;
    branch26: 
    r.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
    branch27: 
    c.T2 = 3;
    branch28: 
    c.T3 = 6;
    r.WriteU32(c.SP + 88, c.T2);
    r.WriteU32(c.SP + 96, c.T3);
    Dispatcher.Call(c, m, 0x801CB748);
}

    }
}
