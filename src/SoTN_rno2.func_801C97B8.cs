/*
 * Runs one update of a step-driven state machine for the entity whose address arrives in A0 and is
 * kept in S1. It prints the step at +0x2C and the substep at +0x2E, and may pass 0xB or 0xF to
 * func_801BAD48 depending on flag bits. It then reads the step again and branches to that step's
 * handler, which either advances the substep itself or hands a new value to func_801BAD48. Many
 * handlers then call func_801C9078, and all but the destroy path copy +0x98, +0x50 and +0x52 to
 * fixed words. The labels from L48 on run a separate machine on the entity in S2, are reached only
 * through the step-0xD table, and return through their own restore.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rno2
{
    /// <summary>
    /// Expects the entity address in A0. S0 to S2 and RA are saved on entry and restored before the
    /// normal return at L47.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C97B8(CpuContext c, IMemory m)
    {
        // Every read and write below goes through p. The cast throws InvalidCastException if m is
        // any other IMemory implementation.
        PSMemory p = (PSMemory)m;
        // Reserves a 0x28-byte frame. S1, RA, S2 and S0 go into its upper slots and come back at
        // L47.
        c.SP -= 0x28;
        p.WriteU32(c.SP + 0x1C, c.S1);
        // S1 holds the entity address for the whole step machine, so every +offset on S1 below is
        // a field of that entity.
        c.S1 = c.A0;
        p.WriteU32(c.SP + 0x24, c.RA);
        p.WriteU32(c.SP + 0x20, c.S2);
        p.WriteU32(c.SP + 0x18, c.S0);
        // FntPrint takes a format address in A0 and one argument in A1. Here it prints the step
        // with the format at 0x801B1FB4, then the substep with the one at 0x801B1FC0.
        c.A1 = p.ReadU16(c.S1 + 0x002C);
        c.A0 = 0x801B0000;
        c.A0 +=  0x1FB4;
        c.RA = 0x801C97E4;
        SoTN_main.FntPrint(c, m);
        c.A1 = p.ReadU16(c.S1 + 0x002E);
        c.A0 = 0x801B0000;
        c.A0 +=  0x1FC0;
        c.RA = 0x801C97F8;
        SoTN_main.FntPrint(c, m);
        // The low two bits of byte +0x48 gate a forced change: when either bit is set and the step
        // is not already 0xB, func_801BAD48 is called with 0xB.
        c.V0 = p.ReadU8(c.S1 + 0x0048);
        c.V0 &= 0x3;
        if (c.V0 != 0)
        {
            c.V0 = 0xB;
            c.V1 = p.ReadU16(c.S1 + 0x002C);
            if (c.V1 != c.V0)
            {
                c.A0 = 0xB;
                c.RA = 0x801C9824;
                func_801BAD48(c, m);
            }
        }
        else
        {
            c.V0 = 0xB;
        }
        // Bit 0x100 of the word at +0x34 together with a step below 0xF passes 0xF to
        // func_801BAD48. Example: step 0xD with the bit set makes the call, while step 0xF or 0xFF
        // does not.
        c.V0 = p.ReadU32(c.S1 + 0x0034);
        c.V0 &= 0x100;
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU16(c.S1 + 0x002C);
            c.V0 = (uint)(c.V0 < 0xF ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = 0xF;
                c.RA = 0x801C9854;
                func_801BAD48(c, m);
            }
        }
        // The step is read again here, after the calls above. Step 0 runs L0 and falls into L1, 1
        // goes to L1, 3 to L2, 4 to L9, 5 to L18, 6 to L20, 8 to the block after L23, 0xA to L16,
        // 0xB to L38, 0xC to L22, 0xD to L25, 0xF to L40 and 0xFF to L44. Steps 2, 7, 9, 0xE and
        // any other value reach L46 with nothing done.
        c.V1 = p.ReadU16(c.S1 + 0x002C);
        c.V0 = 0x8;
        // Step 8 skips the whole else branch and lands on the code after its closing brace.
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
        }
        else
        {
            // For steps other than 8 the value is split at 9: below 9 is handled in this branch,
            // and 9 and above continue from the 0xC check.
            c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0x3;
            }
            else
            {
                c.V0 = 0x3;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                    goto L2;
                }
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                // Steps 0, 1 and 2 remain here. Step 0 initialises at L0, 1 goes straight to L1,
                // and 2 does nothing.
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = 0x1;
                        goto L0;
                    }
                    c.V0 = 0x1;
                    if (c.V1 != c.V0)
                    {
                        goto L46;
                    }
                    goto L1;
                }
                // Steps 4 to 7: 5 goes to L18, 4 to L9, 6 to L20, and 7 falls out to L46.
                c.V0 = 0x5;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                    goto L18;
                }
                c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0x6;
                    goto L9;
                }
                c.V0 = 0x6;
                if (c.V1 != c.V0)
                {
                    goto L46;
                }
                goto L20;
            }
            // Steps 9 and above: 0xC is tested first, then 0xA and 0xB among the values below 13;
            // 9 goes to L46.
            c.V0 = 0xC;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 13 ? 1 : 0);
                goto L22;
            }
            c.V0 = (uint)((int)c.V1 < 13 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0xA;
            }
            else
            {
                c.V0 = 0xA;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0xB;
                    goto L16;
                }
                c.V0 = 0xB;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x1;
                    goto L38;
                }
                c.V0 = 0x1;
                goto L46;
            }
            // Steps 13 and above: 0xF first, then 0xD among values below 16, then 0xFF. Step 14
            // and every other value go to L46.
            c.V0 = 0xF;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
                goto L40;
            }
            c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0xD;
            }
            else
            {
                c.V0 = 0xD;
                if (c.V1 != c.V0)
                {
                    goto L46;
                }
                goto L25;
            }
            c.V0 = 0xFF;
            if (c.V1 != c.V0)
            {
                goto L46;
            }
            goto L44;
        L0:
            ;
            // Step 0 setup runs once, then falls into the step-1 checks at L1 in the same call. It
            // passes 0x8018097C to RNO2_InitializeEntity, sets bytes +0x46 and +0x47 to 0xC,
            // clears +0x3C and puts 0xB8 in +0x24.
            c.A0 = 0x80180000;
            c.A0 +=  0x97C;
            c.RA = 0x801C992C;
            RNO2_InitializeEntity(c, m);
            c.A0 = 0x4;
            c.V0 = 0xC;
            p.WriteU8(c.S1 + 0x0047, (byte)c.V0);
            p.WriteU8(c.S1 + 0x0046, (byte)c.V0);
            c.V0 = 0xB8;
            p.WriteU16(c.S1 + 0x003C, 0);
            p.WriteU16(c.S1 + 0x0024, (ushort)c.V0);
            // A function pointer is loaded from 0x8003C7B8 and called through Dispatcher.Call with
            // A0 = 4 and A1 = 0x20. Its result indexes a block of linked nodes.
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x20;
            c.RA = 0x801C995C;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits, so 0xFFFF counts as -1. That case destroys
            // the entity at L43 and returns without the L46 stores.
            c.V0 <<= 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L43;
            }
            // The shifts and adds compute index * 0x34: 2i, plus i gives 3i, shifting by 2 gives
            // 12i, plus i gives 13i, and shifting by 2 gives 52i. Example: index 3 gives 0x9C, so
            // the first node is 0x80086FEC + 0x9C = 0x80087088.
            c.V0 = c.A0 << 1;
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V1 = 0x80080000;
            c.V1 +=  0x6FEC;
            c.S0 = c.V0 + c.V1;
            c.V0 = p.ReadU32(c.S1 + 0x0034);
            c.V1 = 0x800000;
            // The index is kept at +0x64 and the first node address at +0x7C. Bit 0x800000 is
            // added to the flags word at +0x34 on both branches.
            p.WriteU32(c.S1 + 0x0064, c.A0);
            p.WriteU32(c.S1 + 0x007C, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0)
            {
                p.WriteU32(c.S1 + 0x0034, c.V0);
            }
            else
            {
                p.WriteU32(c.S1 + 0x0034, c.V0);
                c.A1 = 0x14;
                c.A0 = 0x220;
                c.V1 = 0x8;
                // Walks the chain through the next pointer at offset 0 until a zero link. Each
                // node gets 0x14 at +0x1A, 0x220 at +0x0E, 8 at +0x32 and the entity's +0x24 value
                // (0xB8 from above) at +0x26. Interrupts.Poll runs on each pass, as in every loop
                // here.
                do
                {
                    Interrupts.Poll(c, m);
                    p.WriteU16(c.S0 + 0x001A, (ushort)c.A1);
                    p.WriteU16(c.S0 + 0x000E, (ushort)c.A0);
                    c.V0 = p.ReadU16(c.S1 + 0x0024);
                    p.WriteU16(c.S0 + 0x0032, (ushort)c.V1);
                    p.WriteU16(c.S0 + 0x0026, (ushort)c.V0);
                    c.S0 = p.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // The first two nodes get fixed byte pairs at +0x0C/+0x0D, +0x18/+0x19, +0x24/+0x25
            // and +0x30/+0x31: low bytes 0 and 0x28 for the first node, 0x28 and 0x37 for the
            // second, and 0x10 and 0x70 in the high bytes of both. The chain is followed from here
            // without zero checks, so it must hold at least six nodes.
            c.V0 = 0x28;
            c.A0 = 0x10;
            c.S0 = p.ReadU32(c.S1 + 0x007C);
            c.V1 = 0x70;
            p.WriteU8(c.S0 + 0x0024, 0x0);
            p.WriteU8(c.S0 + 0x000C, 0x0);
            p.WriteU8(c.S0 + 0x0030, (byte)c.V0);
            p.WriteU8(c.S0 + 0x0018, (byte)c.V0);
            p.WriteU8(c.S0 + 0x0019, (byte)c.A0);
            p.WriteU8(c.S0 + 0x000D, (byte)c.A0);
            p.WriteU8(c.S0 + 0x0031, (byte)c.V1);
            p.WriteU8(c.S0 + 0x0025, (byte)c.V1);
            c.S0 = p.ReadU32(c.S0);
            p.WriteU8(c.S0 + 0x0024, (byte)c.V0);
            p.WriteU8(c.S0 + 0x000C, (byte)c.V0);
            c.V0 = 0x37;
            p.WriteU8(c.S0 + 0x0030, (byte)c.V0);
            p.WriteU8(c.S0 + 0x0018, (byte)c.V0);
            p.WriteU8(c.S0 + 0x0019, (byte)c.A0);
            p.WriteU8(c.S0 + 0x000D, (byte)c.A0);
            p.WriteU8(c.S0 + 0x0031, (byte)c.V1);
            p.WriteU8(c.S0 + 0x0025, (byte)c.V1);
            // The third node is kept at +0x90 for later steps. Its bytes +4 to +6 become 0x80,
            // then the whole word at +4, including byte +7, is copied to +0x10, +0x1C and +0x28.
            c.S0 = p.ReadU32(c.S0);
            c.V0 = 0x80;
            p.WriteU32(c.S1 + 0x0090, c.S0);
            p.WriteU8(c.S0 + 0x0006, (byte)c.V0);
            p.WriteU8(c.S0 + 0x0005, (byte)c.V0);
            p.WriteU8(c.S0 + 0x0004, (byte)c.V0);
            c.V0 = p.ReadU32(c.S0 + 0x0004);
            c.V1 = p.ReadU32(c.S0 + 0x0004);
            c.A0 = p.ReadU32(c.S0 + 0x0004);
            p.WriteU32(c.S0 + 0x0010, c.V0);
            p.WriteU32(c.S0 + 0x001C, c.V1);
            p.WriteU32(c.S0 + 0x0028, c.A0);
            // Three more links from the third node reach the sixth, which is kept at +0x94 as the
            // starting point of the walk in L41.
            c.S0 = p.ReadU32(c.S0);
            c.S0 = p.ReadU32(c.S0);
            c.S0 = p.ReadU32(c.S0);
            p.WriteU32(c.S1 + 0x0094, c.S0);
        L1:
            ;
            // Step 1: 0x80181FF4 is passed to RNO2_UnkCollisionFunc3, and when bit 0 of its result
            // is set, 3 goes to func_801BAD48. Either way this path skips func_801C9078.
            c.A0 = 0x80180000;
            c.A0 +=  0x1FF4;
            c.RA = 0x801C9A90;
            RNO2_UnkCollisionFunc3(c, m);
            c.V0 &= 0x1;
            if (c.V0 == 0)
            {
                goto L46;
            }
            c.A0 = 0x3;
            c.RA = 0x801C9AA4;
            func_801BAD48(c, m);
            goto L46;
        L2:
            ;
            // Step 3 reads the substep, and 6 or more does nothing this call. Smaller values index
            // a table of code addresses at 0x801B1FE8, four bytes per entry, and the switch maps
            // each stored address to its label.
            c.V1 = p.ReadU16(c.S1 + 0x002E);
            c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L46;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At += c.V0;
            c.V0 = p.ReadU32(c.At + 0x1FE8);
            // An address the switch does not list is run through Dispatcher.Call, and the method
            // returns at once without passing L47.
            switch (c.V0 & 0xFFFFFFFF)
            {
                case 0x801C9AD8:
                    goto L3;
                case 0x801C9B84:
                    goto L4;
                case 0x801C9BAC:
                    goto L5;
                case 0x801C9BC8:
                    goto L6;
                case 0x801C9C14:
                    goto L7;
                case 0x801C9C84:
                    goto L8;
                case 0x801C9D24:
                    goto L10;
                case 0x801C9D60:
                    goto L11;
                case 0x801C9DA0:
                    goto L12;
                case 0x801C9DD0:
                    goto L13;
                case 0x801C9E0C:
                    goto L15;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        L3:
            ;
            // Resets the first node's byte pairs and sets its halfwords from the entity.
            // +0x08/+0x20 get +0x02 minus 0x10 and +0x14/+0x2C get +0x02 plus 0x10. +0x0A/+0x16
            // get +0x06 minus 0x10 and +0x22/+0x2E get +0x06 plus 0x48. Example: +0x02 = 0x80 and
            // +0x06 = 0x60 give 0x70, 0x90, 0x50 and 0xA8.
            c.S0 = p.ReadU32(c.S1 + 0x007C);
            c.V0 = 0x4;
            p.WriteU8(c.S0 + 0x0024, (byte)c.V0);
            p.WriteU8(c.S0 + 0x000C, (byte)c.V0);
            c.V0 = 0x24;
            p.WriteU8(c.S0 + 0x0030, (byte)c.V0);
            p.WriteU8(c.S0 + 0x0018, (byte)c.V0);
            c.V0 = 0x10;
            p.WriteU8(c.S0 + 0x0019, (byte)c.V0);
            p.WriteU8(c.S0 + 0x000D, (byte)c.V0);
            c.V0 = 0x68;
            p.WriteU8(c.S0 + 0x0031, (byte)c.V0);
            p.WriteU8(c.S0 + 0x0025, (byte)c.V0);
            c.V0 = p.ReadU16(c.S1 + 0x0002);
            c.V0 -= 0x10;
            p.WriteU16(c.S0 + 0x0020, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x0008, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 0x0002);
            c.V0 += 0x10;
            p.WriteU16(c.S0 + 0x002C, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x0014, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 0x0006);
            c.A0 = 0x0;
            c.V0 -= 0x10;
            p.WriteU16(c.S0 + 0x0016, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x000A, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 0x0006);
            c.V1 = 0x2;
            p.WriteU16(c.S0 + 0x0032, (ushort)c.V1);
            c.V0 += 0x48;
            p.WriteU16(c.S0 + 0x002E, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x0022, (ushort)c.V0);
            // The entity's +0x06 drops by 0x18 only after the node is set, so the node keeps the
            // old value. RNO2_UpdateBodyDisplay(0, 0) then runs, the substep advances, and control
            // falls into L4 in the same call.
            c.V0 = p.ReadU16(c.S1 + 0x0006);
            c.A1 = 0x0;
            c.V0 -= 0x18;
            p.WriteU16(c.S1 + 0x0006, (ushort)c.V0);
            c.RA = 0x801C9B74;
            RNO2_UpdateBodyDisplay(c, m);
            c.V0 = p.ReadU16(c.S1 + 0x002E);
            c.V0++;
            p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
        L4:
            ;
            // Calls RNO2_UpdateBodyDisplay(0, 1) each time. Once RNO2_GetDistanceToPlayerX returns
            // under 96 as a signed value, the substep advances through L42.
            c.A0 = 0x0;
            c.A1 = 0x1;
            c.RA = 0x801C9B90;
            RNO2_UpdateBodyDisplay(c, m);
            c.RA = 0x801C9B98;
            RNO2_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L42;
            }
            goto L46;
        L5:
            ;
            // Calls RNO2_UpdateBodyDisplay(0, 2) each time, and a nonzero result advances the
            // substep.
            c.A0 = 0x0;
            c.A1 = 0x2;
            c.RA = 0x801C9BB8;
            RNO2_UpdateBodyDisplay(c, m);
            if (c.V0 != 0)
            {
                goto L42;
            }
            goto L46;
        L6:
            ;
            // Each call lowers entity +0x06 and node +0x0A/+0x16 by one and sets byte +0x25 to one
            // more than +0x31. While the new byte stays under 128 it is also stored in +0x31. At
            // 128 both bytes are clamped to 0x7F and the substep advances. Example: +0x31 = 0x7E
            // gives 0x7F and waits; the next call reaches 0x80, clamps, and advances.
            c.V0 = p.ReadU16(c.S1 + 0x0006);
            c.S0 = p.ReadU32(c.S1 + 0x007C);
            c.V0--;
            p.WriteU16(c.S1 + 0x0006, (ushort)c.V0);
            c.A0 = p.ReadU8(c.S0 + 0x0031);
            c.V0 = p.ReadU16(c.S0 + 0x0016);
            c.A0++;
            p.WriteU8(c.S0 + 0x0025, (byte)c.A0);
            c.V1 = p.ReadU8(c.S0 + 0x0025);
            c.V0--;
            p.WriteU16(c.S0 + 0x0016, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x000A, (ushort)c.V0);
            c.V1 = (uint)(c.V1 < 128 ? 1 : 0);
            if (c.V1 != 0)
            {
                p.WriteU8(c.S0 + 0x0031, (byte)c.A0);
                goto L46;
            }
            p.WriteU8(c.S0 + 0x0031, (byte)c.A0);
            c.V0 = 0x7F;
            p.WriteU8(c.S0 + 0x0031, (byte)c.V0);
            p.WriteU8(c.S0 + 0x0025, (byte)c.V0);
            goto L42;
        L7:
            ;
            // Rewrites the first two nodes' byte pairs: low bytes 4 and 0x24 for the first node,
            // 0x28 and 0x37 for the second, and 0x10 and 0x80 in the high bytes of both. It then
            // advances and falls into L8.
            c.V0 = 0x4;
            c.A0 = 0x10;
            c.S0 = p.ReadU32(c.S1 + 0x007C);
            c.V1 = 0x80;
            p.WriteU8(c.S0 + 0x0024, (byte)c.V0);
            p.WriteU8(c.S0 + 0x000C, (byte)c.V0);
            c.V0 = 0x24;
            p.WriteU8(c.S0 + 0x0030, (byte)c.V0);
            p.WriteU8(c.S0 + 0x0018, (byte)c.V0);
            p.WriteU8(c.S0 + 0x0019, (byte)c.A0);
            p.WriteU8(c.S0 + 0x000D, (byte)c.A0);
            p.WriteU8(c.S0 + 0x0031, (byte)c.V1);
            p.WriteU8(c.S0 + 0x0025, (byte)c.V1);
            c.S0 = p.ReadU32(c.S0);
            c.V0 = 0x28;
            p.WriteU8(c.S0 + 0x0024, (byte)c.V0);
            p.WriteU8(c.S0 + 0x000C, (byte)c.V0);
            c.V0 = 0x37;
            p.WriteU8(c.S0 + 0x0030, (byte)c.V0);
            p.WriteU8(c.S0 + 0x0018, (byte)c.V0);
            p.WriteU8(c.S0 + 0x0019, (byte)c.A0);
            p.WriteU8(c.S0 + 0x000D, (byte)c.A0);
            p.WriteU8(c.S0 + 0x0031, (byte)c.V1);
            p.WriteU8(c.S0 + 0x0025, (byte)c.V1);
            c.V0 = p.ReadU16(c.S1 + 0x002E);
            c.V0++;
            p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
        L8:
            ;
            // From the third node to the end of the chain, +0x08/+0x0A get the entity's
            // +0x02/+0x06, and that word is copied to +0x14, +0x20 and +0x2C so all four slots
            // match. Then +0x3C becomes 2 and 0xA goes to func_801BAD48.
            c.S0 = p.ReadU32(c.S1 + 0x007C);
            c.S0 = p.ReadU32(c.S0);
            c.S0 = p.ReadU32(c.S0);
            if (c.S0 == 0)
            {
                c.V0 = 0x2;
            }
            else
            {
                c.V0 = 0x2;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU16(c.S1 + 0x0002);
                    p.WriteU16(c.S0 + 0x0008, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S1 + 0x0006);
                    p.WriteU16(c.S0 + 0x000A, (ushort)c.V0);
                    c.V0 = p.ReadU32(c.S0 + 0x0008);
                    c.V1 = p.ReadU32(c.S0 + 0x0008);
                    c.A0 = p.ReadU32(c.S0 + 0x0008);
                    p.WriteU32(c.S0 + 0x0014, c.V0);
                    p.WriteU32(c.S0 + 0x0020, c.V1);
                    p.WriteU32(c.S0 + 0x002C, c.A0);
                    c.S0 = p.ReadU32(c.S0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.V0 = 0x2;
                }
                c.V0 = 0x2;
            }
            p.WriteU16(c.S1 + 0x003C, (ushort)c.V0);
            c.A0 = 0xA;
            c.RA = 0x801C9CF0;
            func_801BAD48(c, m);
            goto L46;
        L9:
            ;
            // Step 4 uses a five-entry table at 0x801B2000 in the same way. Substeps 5 and up only
            // run func_801C9078 through L45.
            c.V1 = p.ReadU16(c.S1 + 0x002E);
            c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L45;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At += c.V0;
            c.V0 = p.ReadU32(c.At + 0x2000);
            switch (c.V0 & 0xFFFFFFFF)
            {
                case 0x801C9D24:
                    goto L10;
                case 0x801C9D60:
                    goto L11;
                case 0x801C9DA0:
                    goto L12;
                case 0x801C9DD0:
                    goto L13;
                case 0x801C9E0C:
                    goto L15;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        L10:
            ;
            // The helper at 0x801C96A0 is called with 0x80182168, and nothing else happens while
            // it returns nonzero. On zero, +0x50 and +0x52 are cleared, +0x14 takes the inverted
            // low bit of RNO2_GetSideToPlayer (side 0 gives 1), and the substep is set to 1
            // directly.
            c.A0 = 0x80180000;
            c.A0 +=  0x2168;
            c.RA = 0x801C9D34;
            Dispatcher.Call(c, m, 0x801C96A0);
            if (c.V0 != 0)
            {
                goto L45;
            }
            p.WriteU16(c.S1 + 0x0050, 0);
            p.WriteU16(c.S1 + 0x0052, 0);
            c.RA = 0x801C9D48;
            RNO2_GetSideToPlayer(c, m);
            c.V0 &= 0x1;
            c.V0 ^= 0x1;
            p.WriteU16(c.S1 + 0x0014, (ushort)c.V0);
            c.V0 = 0x1;
            p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
            goto L45;
        L11:
            ;
            // Same pattern with 0x80182170, but the substep is incremented rather than set, and
            // +0x14 is refreshed again.
            c.A0 = 0x80180000;
            c.A0 +=  0x2170;
            c.RA = 0x801C9D70;
            Dispatcher.Call(c, m, 0x801C96A0);
            if (c.V0 != 0)
            {
                goto L45;
            }
            p.WriteU16(c.S1 + 0x0050, 0);
            p.WriteU16(c.S1 + 0x0052, 0);
            c.RA = 0x801C9D84;
            RNO2_GetSideToPlayer(c, m);
            c.V0 &= 0x1;
            c.V1 = p.ReadU16(c.S1 + 0x002E);
            c.V0 ^= 0x1;
            p.WriteU16(c.S1 + 0x0014, (ushort)c.V0);
            c.V1++;
            p.WriteU16(c.S1 + 0x002E, (ushort)c.V1);
            goto L45;
        L12:
            ;
            // Uses 0x80182178. On zero, RNO2_UpdateBodyDisplay(3, 0) runs, a countdown of 0x10
            // goes into +0x80, and the substep advances through L14.
            c.A0 = 0x80180000;
            c.A0 +=  0x2178;
            c.RA = 0x801C9DB0;
            Dispatcher.Call(c, m, 0x801C96A0);
            if (c.V0 != 0)
            {
                c.A0 = 0x3;
                goto L45;
            }
            c.A0 = 0x3;
            c.A1 = 0x0;
            c.RA = 0x801C9DC0;
            RNO2_UpdateBodyDisplay(c, m);
            c.V0 = p.ReadU16(c.S1 + 0x002E);
            c.V1 = 0x10;
            p.WriteU16(c.S1 + 0x0080, (ushort)c.V1);
            goto L14;
        L13:
            ;
            // Calls RNO2_UpdateBodyDisplay(3, 1) each time while +0x80 counts down, testing only
            // its low 16 bits. From 0x10 the substep advances on the 16th call. A count of zero
            // would wrap to 0xFFFF and wait that long.
            c.A0 = 0x3;
            c.A1 = 0x1;
            c.RA = 0x801C9DDC;
            RNO2_UpdateBodyDisplay(c, m);
            c.V0 = p.ReadU16(c.S1 + 0x0080);
            c.V0--;
            p.WriteU16(c.S1 + 0x0080, (ushort)c.V0);
            c.V0 <<= 16;
            if (c.V0 != 0)
            {
                goto L45;
            }
            c.V0 = p.ReadU16(c.S1 + 0x002E);
        // Shared tail for the substep advance; V0 already holds the substep read by the code that
        // jumped here.
        L14:
            ;
            c.V0++;
            p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
            goto L45;
        L15:
            ;
            // Waits until RNO2_UpdateBodyDisplay(3, 2) returns nonzero. Then 0x72D is passed to
            // RNO2_PlaySfxPositional, and bit 0 of counter byte +0x8D picks the value for
            // func_801BAD48: 5 when odd, 0xC when even.
            c.A0 = 0x3;
            c.A1 = 0x2;
            c.RA = 0x801C9E18;
            RNO2_UpdateBodyDisplay(c, m);
            if (c.V0 == 0)
            {
                goto L45;
            }
            c.A0 = 0x72D;
            c.RA = 0x801C9E28;
            RNO2_PlaySfxPositional(c, m);
            c.V0 = p.ReadU8(c.S1 + 0x008D);
            c.V0 &= 0x1;
            if (c.V0 == 0)
            {
                c.A0 = 0xC;
            }
            else
            {
                c.A0 = 0xC;
                c.A0 = 0x5;
            }
            c.RA = 0x801C9E48;
            func_801BAD48(c, m);
            // The counter then rises, and when it reaches 4 it resets to 0 and a second call
            // passes 0xD. Example: counts 0, 1, 2, 3 send 0xC, 5, 0xC, 5, and the last of those
            // calls also sends 0xD.
            c.V0 = p.ReadU8(c.S1 + 0x008D);
            c.V0++;
            p.WriteU8(c.S1 + 0x008D, (byte)c.V0);
            c.V0 = p.ReadU8(c.S1 + 0x008D);
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L45;
            }
            p.WriteU8(c.S1 + 0x008D, 0);
            c.A0 = 0xD;
            c.RA = 0x801C9E78;
            func_801BAD48(c, m);
            goto L45;
        L16:
            ;
            // Step 0xA setup happens on substep 0 only: +0x80 = 0x80, the words at +0x08 and +0x0C
            // and byte +0x8E are cleared, and the substep becomes 1. Everything after this runs on
            // every call, including that first one.
            c.V0 = p.ReadU16(c.S1 + 0x002E);
            if (c.V0 != 0)
            {
                c.V0 = 0x80;
            }
            else
            {
                c.V0 = 0x80;
                c.V1 = p.ReadU16(c.S1 + 0x002E);
                p.WriteU16(c.S1 + 0x0080, (ushort)c.V0);
                p.WriteU32(c.S1 + 0x0008, 0);
                p.WriteU32(c.S1 + 0x000C, 0);
                p.WriteU8(c.S1 + 0x008E, 0);
                c.V1++;
                p.WriteU16(c.S1 + 0x002E, (ushort)c.V1);
            }
            // Byte +0x8E picks one of two 8-byte records at 0x80182140, so a value of 1 passes
            // 0x80182148. Whenever the helper returns zero, +0x50/+0x52 are cleared and +0x8E
            // toggles between 0 and 1.
            c.A0 = p.ReadU8(c.S1 + 0x008E);
            c.V0 = 0x80180000;
            c.V0 +=  0x2140;
            c.A0 <<= 3;
            c.A0 += c.V0;
            c.RA = 0x801C9EC4;
            Dispatcher.Call(c, m, 0x801C96A0);
            if (c.V0 == 0)
            {
                c.V0 = p.ReadU8(c.S1 + 0x008E);
                p.WriteU16(c.S1 + 0x0050, 0);
                p.WriteU16(c.S1 + 0x0052, 0);
                c.V0 ^= 0x1;
                p.WriteU8(c.S1 + 0x008E, (byte)c.V0);
            }
            c.RA = 0x801C9EE8;
            // After func_801BA4BC, +0x1E advances by 0x40 and its sign-extended value goes to
            // rsin. The result times 14 (times 8, minus itself, then doubled) is the base for
            // +0x0C.
            func_801BA4BC(c, m);
            c.V0 = p.ReadU16(c.S1 + 0x001E);
            c.V0 += 0x40;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            p.WriteU16(c.S1 + 0x001E, (ushort)c.V0);
            c.RA = 0x801C9F04;
            SoTN_main.rsin(c, m);
            c.A0 = 0x800000;
            c.A0 |= 0x7FFF;
            c.V1 = c.V0 << 3;
            c.V1 -= c.V0;
            c.V0 = p.ReadU32(c.S1 + 0x0004);
            c.V1 <<= 1;
            // The word at +0x04 is compared signed with 0x807FFF. Above it, +0x0C becomes 14*sin -
            // 0x4000; otherwise it becomes 14*sin + 0x4000. Example: rsin 0x100 gives 0xE00,
            // stored as -0x3200 or 0x4E00.
            c.A0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.A0 != 0)
            {
                p.WriteU32(c.S1 + 0x000C, c.V1);
            }
            else
            {
                p.WriteU32(c.S1 + 0x000C, c.V1);
                c.V0 = c.V1 + 0x4000;
                goto L17;
            }
            c.V0 = c.V1 - 0x4000;
        L17:
            ;
            p.WriteU32(c.S1 + 0x000C, c.V0);
            c.RA = 0x801C9F3C;
            // RNO2_GetDistanceToPlayerX is called twice. Under 48 sets +0x08 to 0x8000, 57 or more
            // sets it to 0xFFFF8000, and 48 through 56 leaves it as it was. A nonzero +0x14 then
            // negates whatever +0x08 holds.
            RNO2_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0x8000;
            }
            else
            {
                c.V0 = 0x8000;
                p.WriteU32(c.S1 + 0x0008, c.V0);
            }
            c.RA = 0x801C9F54;
            RNO2_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 57 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0xFFFF8000;
            }
            else
            {
                c.V0 = 0xFFFF8000;
                p.WriteU32(c.S1 + 0x0008, c.V0);
            }
            c.V0 = p.ReadU16(c.S1 + 0x0014);
            if (c.V0 != 0)
            {
                c.V0 = p.ReadU32(c.S1 + 0x0008);
                c.V0 = 0 - c.V0;
                p.WriteU32(c.S1 + 0x0008, c.V0);
            }
            // If +0x14 no longer equals the inverted low bit of RNO2_GetSideToPlayer, 4 is passed
            // to func_801BAD48.
            c.S0 = p.ReadU16(c.S1 + 0x0014);
            c.RA = 0x801C9F90;
            RNO2_GetSideToPlayer(c, m);
            c.V0 &= 0x1;
            c.V0 ^= 0x1;
            if (c.S0 != c.V0)
            {
                c.A0 = 0x4;
                c.RA = 0x801C9FA8;
                func_801BAD48(c, m);
            }
            // +0x80 counts down from 0x80, and when its low 16 bits reach zero, 4 is passed as
            // well, so one call can pass 4 twice.
            c.V0 = p.ReadU16(c.S1 + 0x0080);
            c.V0--;
            p.WriteU16(c.S1 + 0x0080, (ushort)c.V0);
            c.V0 <<= 16;
            if (c.V0 != 0)
            {
                goto L45;
            }
            c.A0 = 0x4;
            c.RA = 0x801C9FCC;
            func_801BAD48(c, m);
            goto L45;
        L18:
            ;
            // Step 5 has two substeps. Substep 0 waits on the helper with 0x80182190, then clears
            // +0x50/+0x52 and advances. Substep 1 (L19) waits with 0x80182198, then passes 6 to
            // func_801BAD48. Other substeps only reach L45.
            c.V1 = p.ReadU16(c.S1 + 0x002E);
            if (c.V1 == 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                if (c.V1 != c.V0)
                {
                    goto L45;
                }
                goto L19;
            }
            c.A0 = 0x80180000;
            c.A0 +=  0x2190;
            c.RA = 0x801CA004;
            Dispatcher.Call(c, m, 0x801C96A0);
            if (c.V0 != 0)
            {
                goto L45;
            }
            c.V0 = p.ReadU16(c.S1 + 0x002E);
            p.WriteU16(c.S1 + 0x0050, 0);
            p.WriteU16(c.S1 + 0x0052, 0);
            c.V0++;
            p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
            goto L45;
        L19:
            ;
            c.A0 = 0x80180000;
            c.A0 +=  0x2198;
            c.RA = 0x801CA034;
            Dispatcher.Call(c, m, 0x801C96A0);
            if (c.V0 != 0)
            {
                goto L45;
            }
            c.A0 = 0x6;
            c.RA = 0x801CA044;
            func_801BAD48(c, m);
            goto L45;
        L20:
            ;
            // Step 6, substep 0, waits on the helper with 0x801821B8. On zero it clears
            // +0x50/+0x52 and +0x0C, sets +0x08 to 0x40000 when +0x14 is nonzero or 0xFFFC0000
            // when zero, and advances.
            c.V1 = p.ReadU16(c.S1 + 0x002E);
            if (c.V1 == 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                if (c.V1 != c.V0)
                {
                    goto L45;
                }
                goto L21;
            }
            c.A0 = 0x80180000;
            c.A0 +=  0x21B8;
            c.RA = 0x801CA07C;
            Dispatcher.Call(c, m, 0x801C96A0);
            if (c.V0 != 0)
            {
                c.V0 = 0xFFFC0000;
                goto L45;
            }
            c.V0 = 0xFFFC0000;
            c.V1 = p.ReadU16(c.S1 + 0x0014);
            p.WriteU16(c.S1 + 0x0050, 0);
            p.WriteU16(c.S1 + 0x0052, 0);
            if (c.V1 == 0)
            {
                p.WriteU32(c.S1 + 0x0008, c.V0);
            }
            else
            {
                p.WriteU32(c.S1 + 0x0008, c.V0);
                c.V0 = 0x40000;
                p.WriteU32(c.S1 + 0x0008, c.V0);
            }
            c.V0 = p.ReadU16(c.S1 + 0x002E);
            p.WriteU32(c.S1 + 0x000C, 0);
            c.V0++;
            p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
            goto L45;
        L21:
            ;
            // After func_801BA4BC, +0x08 loses a sixteenth of itself each call, rounded toward
            // zero because negative values get +0xF before the arithmetic shift. Example: 0x40000
            // becomes 0x3C000, and -0x40000 becomes -0x3C000.
            c.RA = 0x801CA0BC;
            func_801BA4BC(c, m);
            c.V1 = p.ReadU32(c.S1 + 0x0008);
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.V1 + 0xF;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V1 - c.V0;
            c.A0 = 0x80180000;
            c.A0 +=  0x21B0;
            p.WriteU32(c.S1 + 0x0008, c.V0);
            // The helper is checked with 0x801821B0 after the update, and on zero 0xA goes to
            // func_801BAD48.
            c.RA = 0x801CA0E8;
            Dispatcher.Call(c, m, 0x801C96A0);
            if (c.V0 != 0)
            {
                goto L45;
            }
            c.A0 = 0xA;
            c.RA = 0x801CA0F8;
            func_801BAD48(c, m);
            goto L45;
        L22:
            ;
            // Step 0xC repeats step 6 with records 0x801821C0 and 0x801821C8, and ends by passing
            // 8 instead of 0xA.
            c.V1 = p.ReadU16(c.S1 + 0x002E);
            if (c.V1 == 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                if (c.V1 != c.V0)
                {
                    goto L45;
                }
                goto L23;
            }
            c.A0 = 0x80180000;
            c.A0 +=  0x21C0;
            c.RA = 0x801CA130;
            Dispatcher.Call(c, m, 0x801C96A0);
            if (c.V0 != 0)
            {
                c.V0 = 0xFFFC0000;
                goto L45;
            }
            c.V0 = 0xFFFC0000;
            c.V1 = p.ReadU16(c.S1 + 0x0014);
            p.WriteU16(c.S1 + 0x0050, 0);
            p.WriteU16(c.S1 + 0x0052, 0);
            if (c.V1 == 0)
            {
                p.WriteU32(c.S1 + 0x0008, c.V0);
            }
            else
            {
                p.WriteU32(c.S1 + 0x0008, c.V0);
                c.V0 = 0x40000;
                p.WriteU32(c.S1 + 0x0008, c.V0);
            }
            c.V0 = p.ReadU16(c.S1 + 0x002E);
            p.WriteU32(c.S1 + 0x000C, 0);
            c.V0++;
            p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
            goto L45;
        L23:
            ;
            c.RA = 0x801CA170;
            func_801BA4BC(c, m);
            c.V1 = p.ReadU32(c.S1 + 0x0008);
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.V1 + 0xF;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V1 - c.V0;
            c.A0 = 0x80180000;
            c.A0 +=  0x21C8;
            p.WriteU32(c.S1 + 0x0008, c.V0);
            c.RA = 0x801CA19C;
            Dispatcher.Call(c, m, 0x801C96A0);
            if (c.V0 != 0)
            {
                goto L45;
            }
            c.A0 = 0x8;
            c.RA = 0x801CA1AC;
            func_801BAD48(c, m);
            goto L45;
        }
        // Step 8, substep 0, waits on the helper with 0x801821E0, then clears +0x50/+0x52 and
        // advances. Substep 1 (L24) waits with 0x801821E8, then passes 0xA to func_801BAD48.
        c.V1 = p.ReadU16(c.S1 + 0x002E);
        if (c.V1 == 0)
        {
            c.V0 = 0x1;
        }
        else
        {
            c.V0 = 0x1;
            if (c.V1 != c.V0)
            {
                goto L45;
            }
            goto L24;
        }
        c.A0 = 0x80180000;
        c.A0 +=  0x21E0;
        c.RA = 0x801CA1E4;
        Dispatcher.Call(c, m, 0x801C96A0);
        if (c.V0 != 0)
        {
            goto L45;
        }
        c.V0 = p.ReadU16(c.S1 + 0x002E);
        p.WriteU16(c.S1 + 0x0050, 0);
        p.WriteU16(c.S1 + 0x0052, 0);
        c.V0++;
        p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
        goto L45;
    L24:
        ;
        c.A0 = 0x80180000;
        c.A0 +=  0x21E8;
        c.RA = 0x801CA214;
        Dispatcher.Call(c, m, 0x801C96A0);
        if (c.V0 != 0)
        {
            goto L45;
        }
        c.A0 = 0xA;
        c.RA = 0x801CA224;
        func_801BAD48(c, m);
        goto L45;
    L25:
        ;
        // Step 0xD picks an address from the table at 0x801B2018 for substeps below 7. Substeps 7
        // and above only run func_801C9078.
        c.V1 = p.ReadU16(c.S1 + 0x002E);
        c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L45;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801B0000;
        c.At += c.V0;
        c.V0 = p.ReadU32(c.At + 0x2018);
        // This switch also lists labels L48 through L58, which work on the entity in S2 and return
        // through their own restore at L58.
        switch (c.V0 & 0xFFFFFFFF)
        {
            case 0x801CA258:
                goto L26;
            case 0x801CA274:
                goto L27;
            case 0x801CA2AC:
                goto L28;
            case 0x801CA3C4:
                goto L29;
            case 0x801CA52C:
                goto L33;
            case 0x801CA54C:
                goto L34;
            case 0x801CA5BC:
                goto L37;
            case 0x801CAD2C:
                goto L48;
            case 0x801CADC4:
                goto L49;
            case 0x801CADF4:
                goto L50;
            case 0x801CAED8:
                goto L51;
            case 0x801CAF10:
                goto L52;
            case 0x801CB08C:
                goto L57;
            case 0x801CB0FC:
                goto L58;
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
        }
    L26:
        ;
        // Calls RNO2_UpdateBodyDisplay(1, 0) once, advances, and falls into L27 in the same call.
        c.A0 = 0x1;
        c.A1 = 0x0;
        c.RA = 0x801CA264;
        RNO2_UpdateBodyDisplay(c, m);
        c.V0 = p.ReadU16(c.S1 + 0x002E);
        c.V0++;
        p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
    L27:
        ;
        // Calls RNO2_UpdateBodyDisplay(1, 1) every time. When the helper with 0x80182230 returns
        // zero, +0x50/+0x52 and counter +0x80 are cleared and the substep advances through L35;
        // L37 later counts up from this zero.
        c.A0 = 0x1;
        c.A1 = 0x1;
        c.RA = 0x801CA280;
        RNO2_UpdateBodyDisplay(c, m);
        c.A0 = 0x80180000;
        c.A0 +=  0x2230;
        c.RA = 0x801CA290;
        Dispatcher.Call(c, m, 0x801C96A0);
        if (c.V0 != 0)
        {
            goto L45;
        }
        c.V0 = p.ReadU16(c.S1 + 0x002E);
        p.WriteU16(c.S1 + 0x0050, 0);
        p.WriteU16(c.S1 + 0x0052, 0);
        p.WriteU16(c.S1 + 0x0080, 0);
        goto L35;
    L28:
        ;
        // Copies the node kept at +0x90 into each of the next two nodes in its chain. Each copy
        // moves 0x30 bytes in three 16-byte passes plus one more word, 0x34 bytes in all, which
        // matches the node spacing computed at L0.
        c.S0 = p.ReadU32(c.S1 + 0x0090);
        c.T0 = c.S0;
        // T1 keeps the destination's own next pointer and writes it back after the copy, so the
        // chain links survive while the rest of the node is overwritten.
        c.A2 = p.ReadU32(c.S0);
        c.T2 = c.S0 + 0x30;
        c.A3 = c.A2;
        c.T1 = p.ReadU32(c.A2);
        // T0 advances 16 per pass and stops at S0 + 0x30. A3 advances only when another pass
        // follows, so the word at +0x30 is stored after the loop.
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU32(c.T0);
            c.V1 = p.ReadU32(c.T0 + 0x4);
            c.A0 = p.ReadU32(c.T0 + 0x8);
            c.A1 = p.ReadU32(c.T0 + 0xC);
            p.WriteU32(c.A3, c.V0);
            p.WriteU32(c.A3 + 0x4, c.V1);
            p.WriteU32(c.A3 + 0x8, c.A0);
            p.WriteU32(c.A3 + 0xC, c.A1);
            c.T0 += 0x10;
            if (c.T0 == c.T2)
            {
                break;
            }
            c.A3 += 0x10;
        } while (true);
        c.A3 += 0x10;
        c.V0 = p.ReadU32(c.T0);
        p.WriteU32(c.A3, c.V0);
        c.T0 = c.S0;
        // After each copy, the destination's bytes +4 to +6 become 0x80, its word at +4 is copied
        // to +0x10, +0x1C and +0x28, and +0x32 becomes 0x37.
        c.V0 = 0x80;
        p.WriteU8(c.A2 + 0x6, (byte)c.V0);
        p.WriteU8(c.A2 + 0x5, (byte)c.V0);
        p.WriteU8(c.A2 + 0x4, (byte)c.V0);
        c.V1 = p.ReadU32(c.A2 + 0x4);
        c.A0 = p.ReadU32(c.A2 + 0x4);
        c.A1 = p.ReadU32(c.A2 + 0x4);
        c.V0 = 0x37;
        p.WriteU32(c.A2, c.T1);
        p.WriteU16(c.A2 + 0x32, (ushort)c.V0);
        p.WriteU32(c.A2 + 0x10, c.V1);
        p.WriteU32(c.A2 + 0x1C, c.A0);
        p.WriteU32(c.A2 + 0x28, c.A1);
        c.A2 = p.ReadU32(c.A2);
        // The second destination is the node after the first, and T0 is reset to S0 so it receives
        // the same source.
        c.T2 = c.T0 + 0x30;
        c.A3 = c.A2;
        c.T1 = p.ReadU32(c.A2);
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU32(c.T0);
            c.V1 = p.ReadU32(c.T0 + 0x4);
            c.A0 = p.ReadU32(c.T0 + 0x8);
            c.A1 = p.ReadU32(c.T0 + 0xC);
            p.WriteU32(c.A3, c.V0);
            p.WriteU32(c.A3 + 0x4, c.V1);
            p.WriteU32(c.A3 + 0x8, c.A0);
            p.WriteU32(c.A3 + 0xC, c.A1);
            c.T0 += 0x10;
            if (c.T0 == c.T2)
            {
                break;
            }
            c.A3 += 0x10;
        } while (true);
        c.A3 += 0x10;
        c.V0 = p.ReadU32(c.T0);
        p.WriteU32(c.A3, c.V0);
        c.V0 = 0x80;
        p.WriteU8(c.A2 + 0x6, (byte)c.V0);
        p.WriteU8(c.A2 + 0x5, (byte)c.V0);
        p.WriteU8(c.A2 + 0x4, (byte)c.V0);
        c.V1 = p.ReadU32(c.A2 + 0x4);
        c.A0 = p.ReadU32(c.A2 + 0x4);
        c.A1 = p.ReadU32(c.A2 + 0x4);
        c.V0 = 0x37;
        p.WriteU16(c.A2 + 0x32, (ushort)c.V0);
        p.WriteU32(c.A2, c.T1);
        p.WriteU32(c.A2 + 0x10, c.V1);
        p.WriteU32(c.A2 + 0x1C, c.A0);
        p.WriteU32(c.A2 + 0x28, c.A1);
        // The substep advances and control falls into L29 in the same call.
        c.V0 = p.ReadU16(c.S1 + 0x002E);
        c.V0++;
        p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
    L29:
        ;
        // Moves the two copied nodes each call. For the first, +0x20 gains one and +0x2C loses one
        // when +0x14 is nonzero, and the reverse happens when it is zero; these are mirrored into
        // +0x08 and +0x14. +0x16 (and +0x0A) also drops by one and +0x2E (and +0x22) rises by one.
        c.S0 = p.ReadU32(c.S1 + 0x0090);
        c.V0 = p.ReadU16(c.S1 + 0x0014);
        c.S0 = p.ReadU32(c.S0);
        if (c.V0 == 0)
        {
            c.S2 = 0;
        }
        else
        {
            c.S2 = 0;
            c.V0 = p.ReadU16(c.S0 + 0x0020);
            c.V1 = p.ReadU16(c.S0 + 0x002C);
            c.V0++;
            c.V1--;
            goto L30;
        }
        c.V0 = p.ReadU16(c.S0 + 0x0020);
        c.V1 = p.ReadU16(c.S0 + 0x002C);
        c.V0--;
        c.V1++;
    L30:
        ;
        p.WriteU16(c.S0 + 0x0020, (ushort)c.V0);
        p.WriteU16(c.S0 + 0x0008, (ushort)c.V0);
        p.WriteU16(c.S0 + 0x002C, (ushort)c.V1);
        p.WriteU16(c.S0 + 0x0014, (ushort)c.V1);
        c.V0 = p.ReadU16(c.S0 + 0x0016);
        c.V1 = p.ReadU16(c.S0 + 0x002E);
        // Bit 0 of the word at 0x8003C998 picks 0x222 when set or 0x223 when clear for the node's
        // +0x0E.
        c.A0 = 0x80040000;
        c.A0 = p.ReadU32(c.A0 - 0x3668);
        c.V0--;
        c.V1++;
        c.A0 &= 0x1;
        p.WriteU16(c.S0 + 0x0016, (ushort)c.V0);
        p.WriteU16(c.S0 + 0x000A, (ushort)c.V0);
        p.WriteU16(c.S0 + 0x002E, (ushort)c.V1);
        if (c.A0 == 0)
        {
            p.WriteU16(c.S0 + 0x0022, (ushort)c.V1);
        }
        else
        {
            p.WriteU16(c.S0 + 0x0022, (ushort)c.V1);
            c.V0 = 0x222;
            goto L31;
        }
        c.V0 = 0x223;
    L31:
        ;
        p.WriteU16(c.S0 + 0x000E, (ushort)c.V0);
        // Calls RNO2_PrimDecreaseBrightness(node, 7). A zero result sets +0x32 to 8 and counts one
        // in S2, which was cleared at the top of L29.
        c.A0 = c.S0;
        c.A1 = 0x7;
        c.RA = 0x801CA458;
        RNO2_PrimDecreaseBrightness(c, m);
        if (c.V0 != 0)
        {
            c.V0 = 0x8;
        }
        else
        {
            c.V0 = 0x8;
            p.WriteU16(c.S0 + 0x0032, (ushort)c.V0);
            c.S2 = c.S2 + 1;
        }
        // The second node gets the same treatment with steps of 3 instead of 1.
        c.V0 = p.ReadU16(c.S1 + 0x0014);
        c.S0 = p.ReadU32(c.S0);
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU16(c.S0 + 0x0020);
            c.V1 = p.ReadU16(c.S0 + 0x002C);
            c.V0 += 0x3;
            c.V1 -= 0x3;
        }
        else
        {
            c.V0 = p.ReadU16(c.S0 + 0x0020);
            c.V1 = p.ReadU16(c.S0 + 0x002C);
            c.V0 -= 0x3;
            c.V1 += 0x3;
        }
        p.WriteU16(c.S0 + 0x0020, (ushort)c.V0);
        p.WriteU16(c.S0 + 0x0008, (ushort)c.V0);
        p.WriteU16(c.S0 + 0x002C, (ushort)c.V1);
        p.WriteU16(c.S0 + 0x0014, (ushort)c.V1);
        c.V0 = p.ReadU16(c.S0 + 0x0016);
        c.V1 = p.ReadU16(c.S0 + 0x002E);
        c.A0 = 0x80040000;
        c.A0 = p.ReadU32(c.A0 - 0x3668);
        c.V0 -= 0x3;
        c.V1 += 0x3;
        c.A0 &= 0x1;
        p.WriteU16(c.S0 + 0x0016, (ushort)c.V0);
        p.WriteU16(c.S0 + 0x000A, (ushort)c.V0);
        p.WriteU16(c.S0 + 0x002E, (ushort)c.V1);
        if (c.A0 == 0)
        {
            p.WriteU16(c.S0 + 0x0022, (ushort)c.V1);
        }
        else
        {
            p.WriteU16(c.S0 + 0x0022, (ushort)c.V1);
            c.V0 = 0x222;
            goto L32;
        }
        c.V0 = 0x223;
    L32:
        ;
        p.WriteU16(c.S0 + 0x000E, (ushort)c.V0);
        c.A0 = c.S0;
        c.A1 = 0x7;
        c.RA = 0x801CA4F8;
        RNO2_PrimDecreaseBrightness(c, m);
        if (c.V0 != 0)
        {
            c.A0 = 0x1;
        }
        else
        {
            c.A0 = 0x1;
            c.V0 = 0x8;
            p.WriteU16(c.S0 + 0x0032, (ushort)c.V0);
            c.S2 = c.S2 + 1;
        }
        // A0 is 1 on both paths. After RNO2_UpdateBodyDisplay(1, 1), the substep advances only
        // when both brightness calls returned zero this call, making S2 equal 2.
        c.A1 = 0x1;
        c.RA = 0x801CA514;
        RNO2_UpdateBodyDisplay(c, m);
        c.V0 = 0x2;
        if (c.S2 != c.V0)
        {
            goto L45;
        }
        c.V0 = p.ReadU16(c.S1 + 0x002E);
        c.V0++;
        goto L36;
    L33:
        ;
        // Waits until RNO2_UpdateBodyDisplay(1, 2) returns nonzero, then clears +0x8E and advances
        // the substep.
        c.A0 = 0x1;
        c.A1 = 0x2;
        c.RA = 0x801CA538;
        RNO2_UpdateBodyDisplay(c, m);
        if (c.V0 == 0)
        {
            goto L45;
        }
        c.V0 = p.ReadU16(c.S1 + 0x002E);
        p.WriteU8(c.S1 + 0x008E, 0);
        goto L35;
    L34:
        ;
        // Byte +0x8E walks through 8-byte records from 0x80182250, and each zero from the helper
        // clears +0x50/+0x52 and moves to the next record. When +0x8E reaches 9, +0x08 is set to
        // 0x60000 if +0x14 is nonzero or 0xFFFA0000 if zero, +0x0C is cleared, and the substep
        // advances.
        c.V1 = p.ReadU8(c.S1 + 0x008E);
        c.A0 = 0x80180000;
        c.A0 +=  0x2250;
        c.V0 = c.V1 << 3;
        c.A0 = c.V0 + c.A0;
        c.RA = 0x801CA564;
        Dispatcher.Call(c, m, 0x801C96A0);
        if (c.V0 != 0)
        {
            goto L45;
        }
        c.V0 = p.ReadU8(c.S1 + 0x008E);
        p.WriteU16(c.S1 + 0x0050, 0);
        p.WriteU16(c.S1 + 0x0052, 0);
        c.V0++;
        p.WriteU8(c.S1 + 0x008E, (byte)c.V0);
        c.V1 = p.ReadU8(c.S1 + 0x008E);
        c.V0 = 0x9;
        if (c.V1 != c.V0)
        {
            c.V0 = 0xFFFA0000;
            goto L45;
        }
        c.V0 = 0xFFFA0000;
        c.V1 = p.ReadU16(c.S1 + 0x0014);
        if (c.V1 == 0)
        {
            p.WriteU32(c.S1 + 0x0008, c.V0);
        }
        else
        {
            p.WriteU32(c.S1 + 0x0008, c.V0);
            c.V0 = 0x60000;
            p.WriteU32(c.S1 + 0x0008, c.V0);
        }
        c.V0 = p.ReadU16(c.S1 + 0x002E);
        p.WriteU32(c.S1 + 0x000C, 0);
    // L35 increments the substep already loaded in V0, and L36 stores it. Code jumping to L36 has
    // done the increment itself.
    L35:
        ;
        c.V0++;
    L36:
        ;
        p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
        goto L45;
    L37:
        ;
        // After func_801BA4BC, +0x08 loses a sixteenth of itself as in L21, and +0x80 counts up.
        // The test uses the sign-extended value before the increment: starting from 0, old values
        // 0 through 64 keep waiting, and the call that finds 65 stores 66 and passes 0xA to
        // func_801BAD48.
        c.RA = 0x801CA5C4;
        func_801BA4BC(c, m);
        c.A0 = p.ReadU32(c.S1 + 0x0008);
        if ((int)c.A0 >= 0)
        {
            c.V0 = c.A0;
        }
        else
        {
            c.V0 = c.A0;
            c.V0 = c.A0 + 0xF;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = p.ReadU16(c.S1 + 0x0080);
        c.V0 = c.A0 - c.V0;
        p.WriteU32(c.S1 + 0x0008, c.V0);
        c.V0 = c.V1 + 0x1;
        c.V1 <<= 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V1 = (uint)((int)c.V1 < 65 ? 1 : 0);
        if (c.V1 != 0)
        {
            p.WriteU16(c.S1 + 0x0080, (ushort)c.V0);
            goto L45;
        }
        p.WriteU16(c.S1 + 0x0080, (ushort)c.V0);
        c.A0 = 0xA;
        c.RA = 0x801CA608;
        func_801BAD48(c, m);
        goto L45;
    L38:
        ;
        // Step 0xB, with V0 still 1 from the dispatch. Substep 0 sets up, 1 runs the movement
        // below, 2 goes to L39 with A0 = 2, and 3 or more only run func_801C9078.
        c.V1 = p.ReadU16(c.S1 + 0x002E);
        if (c.V1 != c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto L45;
                }
            }
            else
            {
                c.V0 = 0x2;
                if (c.V1 == c.V0)
                {
                    c.A0 = 0x2;
                    goto L39;
                }
                c.A0 = 0x2;
                goto L45;
            }
            // Setup sets +0x08 to 0xFFFC0000 when +0x14 is nonzero or 0x40000 when zero, the
            // reverse of step 6, and sets +0x0C to 0xFFFC0000. The two nodes after the one at
            // +0x90 get 8 at +0x32. Then RNO2_UpdateBodyDisplay(2, 0) and
            // RNO2_PlaySfxPositional(0x72E) run, and the substep advances and falls into the
            // movement code.
            c.V0 = p.ReadU16(c.S1 + 0x0014);
            if (c.V0 != 0)
            {
                c.V0 = 0xFFFC0000;
            }
            else
            {
                c.V0 = 0x40000;
            }
            p.WriteU32(c.S1 + 0x0008, c.V0);
            c.A0 = 0x2;
            c.S0 = p.ReadU32(c.S1 + 0x0090);
            c.V0 = 0xFFFC0000;
            p.WriteU32(c.S1 + 0x000C, c.V0);
            c.S0 = p.ReadU32(c.S0);
            c.V0 = 0x8;
            p.WriteU16(c.S0 + 0x0032, (ushort)c.V0);
            c.S0 = p.ReadU32(c.S0);
            c.A1 = 0x0;
            p.WriteU16(c.S0 + 0x0032, (ushort)c.V0);
            c.RA = 0x801CA69C;
            RNO2_UpdateBodyDisplay(c, m);
            c.A0 = 0x72E;
            c.RA = 0x801CA6A4;
            RNO2_PlaySfxPositional(c, m);
            c.V0 = p.ReadU16(c.S1 + 0x002E);
            c.V0++;
            p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
        }
        c.A0 = 0x80180000;
        c.A0 +=  0x2218;
        c.RA = 0x801CA6C4;
        Dispatcher.Call(c, m, 0x801C96A0);
        c.A0 = 0x2;
        c.A1 = 0x1;
        c.RA = 0x801CA6D0;
        RNO2_UpdateBodyDisplay(c, m);
        c.RA = 0x801CA6D8;
        func_801BA4BC(c, m);
        // After the helper with 0x80182218, RNO2_UpdateBodyDisplay(2, 1) and func_801BA4BC, +0x08
        // loses a thirty-second of itself, with a 0x1F bias for negatives. +0x0C rises by 0x2000,
        // and the substep advances once it exceeds 0x40000. From 0xFFFC0000 that takes 65
        // additions, the first made on the setup call.
        c.A0 = p.ReadU32(c.S1 + 0x0008);
        if ((int)c.A0 >= 0)
        {
            c.V0 = c.A0;
        }
        else
        {
            c.V0 = c.A0;
            c.V0 = c.A0 + 0x1F;
        }
        c.V0 = (uint)((int)c.V0 >> 5);
        c.V1 = p.ReadU32(c.S1 + 0x000C);
        c.V0 = c.A0 - c.V0;
        p.WriteU32(c.S1 + 0x0008, c.V0);
        c.V0 = 0x40000;
        c.V1 += 0x2000;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0)
        {
            p.WriteU32(c.S1 + 0x000C, c.V1);
            goto L45;
        }
        p.WriteU32(c.S1 + 0x000C, c.V1);
        c.V0 = p.ReadU16(c.S1 + 0x002E);
        c.V0++;
        p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
        goto L45;
    L39:
        ;
        // A0 = 2 arrives from L38. Once RNO2_UpdateBodyDisplay(2, 2) returns nonzero, 0xA goes to
        // func_801BAD48.
        c.A1 = 0x2;
        c.RA = 0x801CA72C;
        RNO2_UpdateBodyDisplay(c, m);
        if (c.V0 == 0)
        {
            goto L45;
        }
        c.A0 = 0xA;
        c.RA = 0x801CA73C;
        func_801BAD48(c, m);
        goto L45;
    L40:
        ;
        // Step 0xF mirrors step 0xB but passes 0x72F to RNO2_PlaySfxPositional. Substep 2 runs
        // L41, 3 destroys the entity at L43, and any other value goes straight to L46.
        c.V1 = p.ReadU16(c.S1 + 0x002E);
        c.V0 = 0x1;
        if (c.V1 != c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto L46;
                }
            }
            else
            {
                c.V0 = 0x2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x3;
                    goto L41;
                }
                c.V0 = 0x3;
                if (c.V1 != c.V0)
                {
                    goto L46;
                }
                goto L43;
            }
            c.V0 = p.ReadU16(c.S1 + 0x0014);
            if (c.V0 != 0)
            {
                c.V0 = 0xFFFC0000;
            }
            else
            {
                c.V0 = 0x40000;
            }
            p.WriteU32(c.S1 + 0x0008, c.V0);
            c.A0 = 0x2;
            c.S0 = p.ReadU32(c.S1 + 0x0090);
            c.V0 = 0xFFFC0000;
            p.WriteU32(c.S1 + 0x000C, c.V0);
            c.S0 = p.ReadU32(c.S0);
            c.V0 = 0x8;
            p.WriteU16(c.S0 + 0x0032, (ushort)c.V0);
            c.S0 = p.ReadU32(c.S0);
            c.A1 = 0x0;
            p.WriteU16(c.S0 + 0x0032, (ushort)c.V0);
            c.RA = 0x801CA7D8;
            RNO2_UpdateBodyDisplay(c, m);
            c.A0 = 0x72F;
            c.RA = 0x801CA7E0;
            RNO2_PlaySfxPositional(c, m);
            c.V0 = p.ReadU16(c.S1 + 0x002E);
            c.V0++;
            p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
        }
        c.A0 = 0x80180000;
        c.A0 +=  0x2218;
        c.RA = 0x801CA800;
        Dispatcher.Call(c, m, 0x801C96A0);
        c.A0 = 0x2;
        c.A1 = 0x1;
        c.RA = 0x801CA80C;
        RNO2_UpdateBodyDisplay(c, m);
        c.RA = 0x801CA814;
        func_801BA4BC(c, m);
        c.A0 = p.ReadU32(c.S1 + 0x0008);
        if ((int)c.A0 >= 0)
        {
            c.V0 = c.A0;
        }
        else
        {
            c.V0 = c.A0;
            c.V0 = c.A0 + 0x1F;
        }
        c.V0 = (uint)((int)c.V0 >> 5);
        c.V1 = p.ReadU32(c.S1 + 0x000C);
        c.V0 = c.A0 - c.V0;
        p.WriteU32(c.S1 + 0x0008, c.V0);
        c.V0 = 0x40000;
        c.V1 += 0x2000;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0)
        {
            p.WriteU32(c.S1 + 0x000C, c.V1);
            goto L45;
        }
        // When +0x0C passes 0x40000 here, +0x8E is cleared and +0x80 is set to 4 to prepare L41
        // before the substep advances.
        p.WriteU32(c.S1 + 0x000C, c.V1);
        c.V0 = p.ReadU16(c.S1 + 0x002E);
        c.V1 = 0x4;
        p.WriteU8(c.S1 + 0x008E, 0);
        p.WriteU16(c.S1 + 0x0080, (ushort)c.V1);
        c.V0++;
        p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
        goto L45;
    L41:
        ;
        // Each call dims the node at +0x90 with RNO2_PrimDecreaseBrightness(node, 1) and counts
        // +0x80 down. The rest runs only when the count reaches zero, which is every fourth call
        // after each reload to 4.
        c.A0 = p.ReadU32(c.S1 + 0x0090);
        c.A1 = 0x1;
        c.RA = 0x801CA874;
        RNO2_PrimDecreaseBrightness(c, m);
        c.V0 = p.ReadU16(c.S1 + 0x0080);
        c.V0--;
        p.WriteU16(c.S1 + 0x0080, (ushort)c.V0);
        c.V0 <<= 16;
        if (c.V0 != 0)
        {
            goto L46;
        }
        // On zero, 0x655 goes to RNO2_PlaySfxPositional and +0x80 goes back to 4. Then +0x8E hops
        // from the node at +0x94 select the target node, and its +0x32 becomes 8. Example: +0x8E =
        // 2 takes two hops, and 0 takes none.
        c.A0 = 0x655;
        c.RA = 0x801CA898;
        RNO2_PlaySfxPositional(c, m);
        c.V1 = 0;
        c.S0 = p.ReadU32(c.S1 + 0x0094);
        c.A0 = p.ReadU8(c.S1 + 0x008E);
        c.V0 = 0x4;
        if ((int)c.A0 <= 0)
        {
            p.WriteU16(c.S1 + 0x0080, (ushort)c.V0);
        }
        else
        {
            p.WriteU16(c.S1 + 0x0080, (ushort)c.V0);
            do
            {
                Interrupts.Poll(c, m);
                c.S0 = p.ReadU32(c.S0);
                c.V1++;
                c.V0 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
            } while (c.V0 != 0);
        }
        c.V0 = 0x8;
        p.WriteU16(c.S0 + 0x0032, (ushort)c.V0);
        // RNO2_AllocEntity receives 0x8007D858 and that plus 0x1780. A zero result skips setting
        // up a new entity, but the counter below still advances.
        c.A0 = 0x80080000;
        c.A0 -=  0x27A8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801CA8DC;
        RNO2_AllocEntity(c, m);
        c.S2 = c.V0;
        if (c.S2 == 0)
        {
            c.A0 = 0x2;
        }
        else
        {
            c.A0 = 0x2;
            c.A1 = c.S2;
            c.RA = 0x801CA8F0;
            // RNO2_CreateEntityFromCurrentEntity(2, new) fills the new entity. Its +0x02 becomes
            // the mean of the node's signed halfwords +0x08, +0x14, +0x20 and +0x2C, and its +0x06
            // the mean of +0x0A, +0x16, +0x22 and +0x2E. A negative sum gets +3 so the shift
            // rounds toward zero. Example: 10, 20, 30 and 41 sum to 101 and give 25, while -1, -1,
            // -1 and -2 give -1.
            RNO2_CreateEntityFromCurrentEntity(c, m);
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 0x0008);
            c.V1 = (uint)(short)p.ReadU16(c.S0 + 0x0014);
            c.V0 += c.V1;
            c.V1 = (uint)(short)p.ReadU16(c.S0 + 0x0020);
            c.A0 = (uint)(short)p.ReadU16(c.S0 + 0x002C);
            c.V0 += c.V1;
            c.A1 = c.V0 + c.A0;
            if ((int)c.A1 >= 0)
            {
                c.A0 = c.A1;
            }
            else
            {
                c.A0 = c.A1;
                c.A0 = c.A1 + 0x3;
            }
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 0xA);
            c.V1 = (uint)(short)p.ReadU16(c.S0 + 0x0016);
            c.A1 = (uint)((int)c.A0 >> 2);
            c.V0 = c.V0 + c.V1;
            c.V1 = (uint)(short)p.ReadU16(c.S0 + 0x0022);
            c.A0 = (uint)(short)p.ReadU16(c.S0 + 0x002E);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + c.A0;
            if ((int)c.V0 >= 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V1 = c.V0 + 0x3;
            }
            c.V0 = (uint)((int)c.V1 >> 2);
            p.WriteU16(c.S2 + 0x6, (ushort)c.V0);
            c.V0 = 0x1;
            p.WriteU16(c.S2 + 0x2, (ushort)c.A1);
            p.WriteU16(c.S2 + 0x30, (ushort)c.V0);
        }
        // +0x8E counts the nodes handled. At 8 the substep advances through L42, so the next call
        // on step 0xF destroys the entity; until then the method goes to L46 without
        // func_801C9078.
        c.V0 = p.ReadU8(c.S1 + 0x008E);
        c.V0++;
        p.WriteU8(c.S1 + 0x008E, (byte)c.V0);
        c.V0 = p.ReadU8(c.S1 + 0x008E);
        c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
        if (c.V0 != 0)
        {
            goto L46;
        }
    L42:
        ;
        // Shared substep advance that ends at L46, skipping func_801C9078.
        c.V0 = p.ReadU16(c.S1 + 0x002E);
        c.V0++;
        p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
        goto L46;
    L43:
        ;
        // Calls DestroyEntity_rno2 on the entity, then goes straight to the register restore,
        // skipping the stores at L46.
        c.A0 = c.S1;
        c.RA = 0x801CA99C;
        DestroyEntity_rno2(c, m);
        goto L47;
    L44:
        ;
        // Step 0xFF adjusts three halfwords from the flag halfword at 0x80097498. Bits 0x10/0x40
        // add or subtract 0x10 at +0x9C, 0x20/0x80 do so at +0x9E, and 0x2000/0x8000 at +0xA0. Bit
        // 0x100, tested last, clears all three. Example: flags 0x0110 add 0x10 to +0x9C and then
        // zero it.
        c.V1 = 0x80090000;
        c.V1 +=  0x7498;
        c.V0 = p.ReadU16(c.V1);
        c.V0 &= 0x10;
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU16(c.S1 + 0x009C);
            c.V0 += 0x10;
            p.WriteU16(c.S1 + 0x009C, (ushort)c.V0);
        }
        c.V0 = p.ReadU16(c.V1);
        c.V0 &= 0x40;
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU16(c.S1 + 0x009C);
            c.V0 -= 0x10;
            p.WriteU16(c.S1 + 0x009C, (ushort)c.V0);
        }
        c.V0 = p.ReadU16(c.V1);
        c.V0 &= 0x20;
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU16(c.S1 + 0x009E);
            c.V0 += 0x10;
            p.WriteU16(c.S1 + 0x009E, (ushort)c.V0);
        }
        c.V0 = p.ReadU16(c.V1);
        c.V0 &= 0x80;
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU16(c.S1 + 0x009E);
            c.V0 -= 0x10;
            p.WriteU16(c.S1 + 0x009E, (ushort)c.V0);
        }
        c.V0 = p.ReadU16(c.V1);
        c.V0 &= 0x2000;
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU16(c.S1 + 0x00A0);
            c.V0 += 0x10;
            p.WriteU16(c.S1 + 0x00A0, (ushort)c.V0);
        }
        c.V0 = p.ReadU16(c.V1);
        c.V0 &= 0x8000;
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU16(c.S1 + 0x00A0);
            c.V0 -= 0x10;
            p.WriteU16(c.S1 + 0x00A0, (ushort)c.V0);
        }
        c.V0 = p.ReadU16(c.V1);
        c.V0 &= 0x100;
        if (c.V0 != 0)
        {
            p.WriteU16(c.S1 + 0x009C, 0);
            p.WriteU16(c.S1 + 0x009E, 0);
            p.WriteU16(c.S1 + 0x00A0, 0);
        }
        // The three values are printed signed with the formats at 0x801B1FCC, 0x801B1FD4 and
        // 0x801B1FDC, and control falls into L45.
        c.A1 = (uint)(short)p.ReadU16(c.S1 + 0x009C);
        c.A0 = 0x801B0000;
        c.A0 +=  0x1FCC;
        c.RA = 0x801CAAB8;
        SoTN_main.FntPrint(c, m);
        c.A1 = (uint)(short)p.ReadU16(c.S1 + 0x009E);
        c.A0 = 0x801B0000;
        c.A0 +=  0x1FD4;
        c.RA = 0x801CAACC;
        SoTN_main.FntPrint(c, m);
        c.A1 = (uint)(short)p.ReadU16(c.S1 + 0x00A0);
        c.A0 = 0x801B0000;
        c.A0 +=  0x1FDC;
        c.RA = 0x801CAAE0;
        SoTN_main.FntPrint(c, m);
    L45:
        ;
        // Many handlers end here: func_801C9078 runs with the registers as they stand, then
        // control continues to L46.
        c.RA = 0x801CAAE8;
        func_801C9078(c, m);
    L46:
        ;
        // Copies three entity fields to fixed words: +0x98 to 0x8005C388, +0x50 zero-extended to
        // 0x8005C38C, and +0x52 sign-extended to 0x8005C390. Handlers that clear +0x50/+0x52
        // therefore publish zeros on that call.
        c.V0 = p.ReadU32(c.S1 + 0x0098);
        c.At = 0x80060000;
        p.WriteU32(c.At - 0x3C78, c.V0);
        c.V0 = p.ReadU16(c.S1 + 0x0050);
        c.At = 0x80060000;
        p.WriteU32(c.At - 0x3C74, c.V0);
        c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x0052);
        c.At = 0x80060000;
        p.WriteU32(c.At - 0x3C70, c.V0);
    L47:
        ;
        // Restores RA, S2, S1 and S0 from the frame built at the top and releases its 0x28 bytes.
        c.RA = p.ReadU32(c.SP + 0x24);
        c.S2 = p.ReadU32(c.SP + 0x20);
        c.S1 = p.ReadU32(c.SP + 0x1C);
        c.S0 = p.ReadU32(c.SP + 0x18);
        c.SP += 0x28;
        return;
    L48:
        ;
        // Works on the entity address in S2. It passes 0x80180988 to RNO2_InitializeEntity, sets
        // +0x12 to 2, and adds one to +0x16 when the low bit from Random_rno2 is set.
        c.A0 = 0x80180000;
        c.A0 +=  0x988;
        c.RA = 0x801CAD3C;
        RNO2_InitializeEntity(c, m);
        c.V0 = 0x2;
        p.WriteU16(c.S2 + 0x12, (ushort)c.V0);
        c.RA = 0x801CAD48;
        Random_rno2(c, m);
        c.V0 &= 0x1;
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU16(c.S2 + 0x16);
            c.V0++;
            p.WriteU16(c.S2 + 0x16, (ushort)c.V0);
        }
        // Bit 0x100 of +0x30 chooses the setup. When set: +0x2C = 6, +0x3C = 0, bit 4 is set in
        // byte +0x19, +0x56 = (+0x30 & 0xF) + 0x10, and flags 0x80202000 are added to +0x34. When
        // clear: +0x56 = 1 and +0x80 = 0. Example: +0x30 = 0x103 gives +0x56 = 0x13.
        c.V0 = p.ReadU16(c.S2 + 0x30);
        c.V0 &= 0x100;
        if (c.V0 == 0)
        {
            c.A0 = 0x80200000;
        }
        else
        {
            c.A0 = 0x80200000;
            c.V0 = 0x6;
            p.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            c.V0 = p.ReadU8(c.S2 + 0x19);
            c.V1 = p.ReadU16(c.S2 + 0x30);
            c.A0 |= 0x2000;
            p.WriteU16(c.S2 + 0x3C, 0);
            c.V0 |= 0x4;
            c.V1 &= 0xF;
            p.WriteU8(c.S2 + 0x19, (byte)c.V0);
            c.V0 = p.ReadU32(c.S2 + 0x0034);
            c.V1 += 0x10;
            p.WriteU16(c.S2 + 0x56, (ushort)c.V1);
            c.V0 |= c.A0;
            p.WriteU32(c.S2 + 0x0034, c.V0);
            goto L58;
        }
        c.V0 = 0x1;
        p.WriteU16(c.S2 + 0x56, (ushort)c.V0);
        p.WriteU16(c.S2 + 0x80, 0);
        goto L58;
    L49:
        ;
        // Passes 0x801822A8 to RNO2_UnkCollisionFunc3 and raises +0x2C by one when bit 0 of the
        // result is set.
        c.A0 = 0x80180000;
        c.A0 +=  0x22A8;
        c.RA = 0x801CADD4;
        RNO2_UnkCollisionFunc3(c, m);
        c.V0 &= 0x1;
        if (c.V0 == 0)
        {
            goto L58;
        }
        c.V0 = p.ReadU16(c.S2 + 0x2C);
        c.V0++;
        p.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
        goto L58;
    L50:
        ;
        // +0x08 becomes 0x18000 when +0x14 is nonzero or 0xFFFE8000 when zero, since 0x8000 is
        // OR-ed into either. The function at 0x801BA790 is then called with 0x801822B8: a result
        // of 0x80 passes 4 and 0xFF passes 3 to func_801BAD48.
        c.V0 = p.ReadU16(c.S2 + 0x14);
        if (c.V0 != 0)
        {
            c.V0 = 0x10000;
        }
        else
        {
            c.V0 = 0x10000;
            c.V0 = 0xFFFE0000;
        }
        c.V0 |= 0x8000;
        c.A0 = 0x80180000;
        c.A0 +=  0x22B8;
        p.WriteU32(c.S2 + 0x0008, c.V0);
        c.RA = 0x801CAE1C;
        Dispatcher.Call(c, m, 0x801BA790);
        c.S0 = c.V0;
        c.V0 = 0x80;
        if (c.S0 != c.V0)
        {
            c.V0 = 0xFF;
        }
        else
        {
            c.V0 = 0xFF;
            c.A0 = 0x4;
            c.RA = 0x801CAE34;
            func_801BAD48(c, m);
            c.V0 = 0xFF;
        }
        if (c.S0 == c.V0)
        {
            c.A0 = 0x3;
            c.RA = 0x801CAE48;
            func_801BAD48(c, m);
        }
        // If RNO2_AnimateEntity(0x801822C0, entity) returns zero and +0x14 equals the low bit of
        // RNO2_GetSideToPlayer, 3 is passed.
        c.A0 = 0x80180000;
        c.A0 +=  0x22C0;
        c.A1 = c.S2;
        c.RA = 0x801CAE58;
        RNO2_AnimateEntity(c, m);
        if (c.V0 == 0)
        {
            c.S0 = p.ReadU16(c.S2 + 0x0014);
            c.RA = 0x801CAE6C;
            RNO2_GetSideToPlayer(c, m);
            c.V0 &= 0x1;
            if (c.S0 == c.V0)
            {
                c.A0 = 0x3;
                c.RA = 0x801CAE80;
                func_801BAD48(c, m);
            }
        }
        // A nonzero +0x80, read signed, is counted down by one. At zero, 4 is passed only when
        // +0x14 differs from the side bit and RNO2_GetDistanceToPlayerX is under 64.
        c.V0 = (uint)(short)p.ReadU16(c.S2 + 0x80);
        if (c.V0 != 0)
        {
            c.V1 = c.V0;
        }
        else
        {
            c.V1 = c.V0;
            c.S0 = p.ReadU16(c.S2 + 0x14);
            c.RA = 0x801CAE9C;
            RNO2_GetSideToPlayer(c, m);
            c.V0 &= 0x1;
            if (c.S0 == c.V0)
            {
                goto L58;
            }
            c.RA = 0x801CAEB0;
            RNO2_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto L58;
            }
            c.A0 = 0x4;
            c.RA = 0x801CAEC4;
            func_801BAD48(c, m);
            goto L58;
        }
        c.V0 = c.V1 - 1;
        p.WriteU16(c.S2 + 0x80, (ushort)c.V0);
        goto L58;
    L51:
        ;
        // When RNO2_AnimateEntity(0x801822D0) returns zero, +0x56 becomes 1, +0x14 flips between 0
        // and 1, and 2 goes to func_801BAD48.
        c.A0 = 0x80180000;
        c.A0 +=  0x22D0;
        c.A1 = c.S2;
        c.RA = 0x801CAEE8;
        RNO2_AnimateEntity(c, m);
        if (c.V0 != 0)
        {
            c.A0 = 0x2;
            goto L58;
        }
        c.A0 = 0x2;
        c.V0 = p.ReadU16(c.S2 + 0x14);
        c.V1 = 0x1;
        p.WriteU16(c.S2 + 0x56, (ushort)c.V1);
        c.V0 ^= 0x1;
        p.WriteU16(c.S2 + 0x0014, (ushort)c.V0);
        c.RA = 0x801CAF08;
        func_801BAD48(c, m);
        goto L58;
    L52:
        ;
        // Sub-state at +0x2E: 0 runs L53, 1 runs the block after it, 2 runs L54 and 3 runs L56.
        // Any other value ends at L58.
        c.V1 = p.ReadU16(c.S2 + 0x2E);
        c.V0 = 0x1;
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
                    c.A1 = c.S2;
                    goto L53;
                }
                c.A1 = c.S2;
                goto L58;
            }
            c.V0 = 0x2;
            if (c.V1 == c.V0)
            {
                c.V0 = 0x3;
                goto L54;
            }
            c.V0 = 0x3;
            if (c.V1 != c.V0)
            {
                goto L58;
            }
            goto L56;
        L53:
            ;
            // Sets byte +0x46 to 8, byte +0x47 to 0xF, +0x10 to 0xFFFE and +0x12 to 0xD. It
            // advances +0x2E once RNO2_AnimateEntity(0x801822DC) returns zero.
            c.A0 = 0x80180000;
            c.A0 +=  0x22DC;
            c.V0 = 0x8;
            p.WriteU8(c.S2 + 0x46, (byte)c.V0);
            c.V0 = 0xF;
            p.WriteU8(c.S2 + 0x47, (byte)c.V0);
            c.V0 = 0xFFFFFFFE;
            p.WriteU16(c.S2 + 0x10, (ushort)c.V0);
            c.V0 = 0xD;
            p.WriteU16(c.S2 + 0x12, (ushort)c.V0);
            c.RA = 0x801CAF80;
            RNO2_AnimateEntity(c, m);
            if (c.V0 != 0)
            {
                goto L58;
            }
            c.V0 = p.ReadU16(c.S2 + 0x2E);
            c.V0++;
            goto L55;
        }
        // Sub-state 1 sets +0x08 to 0x20000 or 0xFFFE0000 depending on +0x14, +0x0C to 0xFFF98000,
        // +0x56 to 0xF, +0x1E to 0x200 and +0x12 to 0xFFF8, and sets bit 4 of +0x19. It then
        // advances and falls into L54 in the same call.
        c.V0 = p.ReadU16(c.S2 + 0x14);
        if (c.V0 != 0)
        {
            c.V0 = 0x20000;
        }
        else
        {
            c.V0 = 0x20000;
            c.V0 = 0xFFFE0000;
        }
        p.WriteU32(c.S2 + 0x0008, c.V0);
        c.V0 = 0xFFF90000;
        c.V1 = p.ReadU16(c.S2 + 0x2E);
        c.V0 |= 0x8000;
        p.WriteU32(c.S2 + 0x0C, c.V0);
        c.V0 = 0xF;
        p.WriteU16(c.S2 + 0x56, (ushort)c.V0);
        c.V0 = 0x200;
        p.WriteU16(c.S2 + 0x1E, (ushort)c.V0);
        c.V0 = 0xFFFFFFF8;
        p.WriteU16(c.S2 + 0x12, (ushort)c.V0);
        c.V0 = p.ReadU8(c.S2 + 0x19);
        c.V1++;
        c.V0 |= 0x4;
        p.WriteU8(c.S2 + 0x19, (byte)c.V0);
        p.WriteU16(c.S2 + 0x2E, (ushort)c.V1);
    L54:
        ;
        // +0x1E drops by 0x10 each call, so from 0x200 it reaches 0 after 32 calls. When
        // RNO2_UnkCollisionFunc3(0x801822A8) sets bit 0: 0x648 goes to RNO2_PlaySfxPositional,
        // +0x12 = 0xD, +0x56 = 0xE, byte +0x19 is cleared, +0x80 = 0x10, and +0x2E advances.
        c.V0 = p.ReadU16(c.S2 + 0x1E);
        c.A0 = 0x80180000;
        c.A0 +=  0x22A8;
        c.V0 -= 0x10;
        p.WriteU16(c.S2 + 0x1E, (ushort)c.V0);
        c.RA = 0x801CB000;
        RNO2_UnkCollisionFunc3(c, m);
        c.V0 &= 0x1;
        if (c.V0 == 0)
        {
            goto L58;
        }
        c.A0 = 0x648;
        c.RA = 0x801CB014;
        RNO2_PlaySfxPositional(c, m);
        c.V0 = 0xD;
        p.WriteU16(c.S2 + 0x12, (ushort)c.V0);
        c.V0 = 0xE;
        p.WriteU16(c.S2 + 0x56, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S2 + 0x2E);
        c.V1 = 0x10;
        p.WriteU8(c.S2 + 0x19, (byte)0);
        p.WriteU16(c.S2 + 0x80, (ushort)c.V1);
        c.V0++;
    L55:
        ;
        // Stores the sub-state value prepared in V0.
        p.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
        goto L58;
    L56:
        ;
        // Counts +0x80 down from 0x10. At zero it sets +0x46 = 5, +0x47 = 0x19, +0x12 = 2 and
        // +0x10 = 0, reloads +0x80 with 0x20, and passes 2 to func_801BAD48.
        c.V0 = p.ReadU16(c.S2 + 0x80);
        c.V0--;
        p.WriteU16(c.S2 + 0x80, (ushort)c.V0);
        c.V0 <<= 16;
        if (c.V0 != 0)
        {
            c.A0 = 0x2;
            goto L58;
        }
        c.A0 = 0x2;
        c.V0 = 0x5;
        p.WriteU8(c.S2 + 0x46, (byte)c.V0);
        c.V0 = 0x19;
        p.WriteU8(c.S2 + 0x47, (byte)c.V0);
        c.V0 = 0x2;
        p.WriteU16(c.S2 + 0x12, (ushort)c.V0);
        c.V0 = 0x20;
        p.WriteU16(c.S2 + 0x10, (ushort)0);
        p.WriteU16(c.S2 + 0x80, (ushort)c.V0);
        c.RA = 0x801CB084;
        func_801BAD48(c, m);
        goto L58;
    L57:
        ;
        // Each call runs func_801BA4BC, adds 0x2000 to +0x0C, adds the halfword +0x84 to +0x1E,
        // and counts +0x80 down.
        c.RA = 0x801CB094;
        func_801BA4BC(c, m);
        c.V0 = p.ReadU32(c.S2 + 0x000C);
        c.V1 = p.ReadU16(c.S2 + 0x001E);
        c.A0 = p.ReadU16(c.S2 + 0x0084);
        c.V0 += 0x2000;
        p.WriteU32(c.S2 + 0x000C, c.V0);
        c.V0 = p.ReadU16(c.S2 + 0x0080);
        c.V1 += c.A0;
        p.WriteU16(c.S2 + 0x001E, (ushort)c.V1);
        c.V0--;
        p.WriteU16(c.S2 + 0x80, (ushort)c.V0);
        c.V0 <<= 16;
        // At zero, a new entity is taken into S1 from the same range as L41. When one is found,
        // RNO2_CreateEntityFromEntity(2, S2, S1) fills it and its +0x30 is cleared. The entity in
        // S2 is destroyed either way.
        if (c.V0 == 0)
        {
            c.A0 = 0x80080000;
            c.A0 -=  0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801CB0D8;
            RNO2_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.A0 = 0x2;
            }
            else
            {
                c.A0 = 0x2;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 0x801CB0F0;
                RNO2_CreateEntityFromEntity(c, m);
                p.WriteU16(c.S1 + 0x0030, 0);
            }
            c.A0 = c.S2;
            c.RA = 0x801CB0FC;
            DestroyEntity_rno2(c, m);
        }
    L58:
        ;
        // Restores RA, S3, S2, S1 and S0 from offsets 0x28 down to 0x18 and releases 0x30 bytes of
        // stack before returning. This also brings back S1 after L57 overwrites it.
        c.RA = p.ReadU32(c.SP + 0x28);
        c.S3 = p.ReadU32(c.SP + 0x24);
        c.S2 = p.ReadU32(c.SP + 0x20);
        c.S1 = p.ReadU32(c.SP + 0x1C);
        c.S0 = p.ReadU32(c.SP + 0x18);
        c.SP += 0x30;
        return;
    }
}
