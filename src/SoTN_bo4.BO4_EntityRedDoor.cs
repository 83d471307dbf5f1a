/*
 * Runs one update of the entity whose record pointer arrives in A0. A step number at offset +44
 * picks one of six blocks through an address table, and each block may change the entity, a few
 * globals and the step. After the step, a shared tail uses rcos and rsin of the value at +132 to
 * rebuild the vertices and shades of a linked chain of records. It then copies four halfwords into
 * a buffer whose address comes from globals. Bit 256 of the halfword at +48 selects the mirrored
 * variant of almost every branch.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo4
{
    /// <summary>
    /// Keeps all state between calls in the entity record. That state is the step (+44), the swing
    /// value (+132), the offset (+134), the chain index (+100) and the table half selector (+86).
    /// The chain index is set only by the first step. Every other step and the shared tail rebuild
    /// the chain head as base + 52 * index, so a maintainer who changes the record size must change
    /// all five copies of that arithmetic.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO4_EntityRedDoor(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Opens a 64-byte frame and saves RA, FP and S0 to S7. Every path that reaches Exit
        // restores them in the same slots. SP+16 is used further down as a spill slot for one
        // flag.
        c.SP = c.SP - 64;
        mem.WriteU32(c.SP + 28, c.S1);
        // S1 holds the entity pointer for the whole method, because the callee-saved register
        // survives every call below.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 60, c.RA);
        mem.WriteU32(c.SP + 56, c.FP);
        mem.WriteU32(c.SP + 52, c.S7);
        mem.WriteU32(c.SP + 48, c.S6);
        mem.WriteU32(c.SP + 44, c.S5);
        mem.WriteU32(c.SP + 40, c.S4);
        mem.WriteU32(c.SP + 36, c.S3);
        mem.WriteU32(c.SP + 32, c.S2);
        mem.WriteU32(c.SP + 24, c.S0);
        // Only steps 0 to 5 go through the table. A larger step skips all step code and reaches
        // the shared tail with V1 still holding the step.
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // Each table entry is 4 bytes at base + 16808 + step * 4. For example, step 3 reads
            // the word at base + 16820.
            c.At = 2149253120;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 16808);
            var jmpTarget0 = c.V0;
            // Each known table value jumps to one of the six step blocks below.
            switch (jmpTarget0)
            {
                case 2149290488:
                    goto StateInit;
                case 2149291332:
                    goto StateWaitPlayer;
                case 2149291728:
                    goto StateSwing;
                case 2149291904:
                    goto StateLockInput;
                case 2149291980:
                    goto StateWalkThrough;
                case 2149292052:
                    goto StateClose;
                // Any table value that is not one of the six is handed to Dispatcher.Call, and the
                // method returns at once.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // Calls InitializeEntity_bo4 with a fixed A0, then seeds +84 = 7 and +86 = 1. The
            // value 1 in +86 makes the tail copy the first half of the table entry.
            StateInit:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1016;
            c.RA = 2149290504;
            InitializeEntity_bo4(c, m);
            c.V0 = 7;
            mem.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V0 = 1;
            mem.WriteU16(c.S1 + 86, (ushort)c.V0);
            // +36 is set to the global halfword at +13308 minus 32. The init loop writes the same
            // expression into each record's +38.
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 13308);
            c.V1 = mem.ReadU16(c.S1 + 48);
            mem.WriteU16(c.S1 + 20, (ushort)0);
            c.V0 = c.V0 - 32;
            mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 6);
            // +6 grows by 31 on both branches. Only the value stored into +134 differs.
            c.V1 = c.V1 & 256;
            c.V0 = c.V0 + 31;
            if (c.V1 == 0)
            {
                mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 6, (ushort)c.V0);
                // 4294967292 truncates to the halfword 0xFFFC, so with bit 256 set the offset is
                // -4; otherwise it is 4. For example, +2 = 100 becomes 96 or 104.
                c.V0 = 4294967292u;
                goto StoreDoorOffset;
            }
            c.V0 = 4;
            StoreDoorOffset:
            mem.WriteU16(c.S1 + 134, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 2);
            c.V1 = mem.ReadU16(c.S1 + 134);
            c.A0 = 4;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            // Calls the function whose address is stored at 2147745792 - 14408, with A0 = 4 and A1
            // = 3.
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 3;
            c.RA = 2149290620;
            Dispatcher.Call(c, m, c.V0);
            // The shift pair sign-extends the low 16 bits of the result. This makes 0xFFFF compare
            // equal to -1.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295u;
            if (c.V0 != c.V1)
            {
                mem.WriteU32(c.S1 + 100, c.V0);
            }
            else
            {
                // A result of -1 is still stored in +100. The code then calls the fixed routine at
                // 2149293524 with the entity and jumps straight to Exit, which skips the shared
                // tail.
                mem.WriteU32(c.S1 + 100, c.V0);
                c.A0 = c.S1;
                c.RA = 2149290648;
                Dispatcher.Call(c, m, 2149293524);
                goto Exit;
            }
            c.T0 = 2149056512;
            c.T0 = c.T0 + 2716;
            c.S2 = 0;
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.A0 = mem.ReadU16(c.S1 + 6);
            // Multiplies the index by 52 through shifts and adds: 3v, 12v, 13v, 52v. For example,
            // index 2 gives base + 104. The same sequence appears in every later step.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            // A3 and A2 are the new +6 minus 31 and plus 31. For example, +6 = 231 gives 200 and
            // 262. These become the two vertical bounds written into each record.
            c.A3 = c.A0 - 31;
            c.V0 = mem.ReadU32(c.S1 + 52);
            // Sets bit 0x800000 in the entity word at +52 whether or not a chain exists.
            c.V1 = 8388608;
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0)
            {
                mem.WriteU32(c.S1 + 52, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 52, c.V0);
                c.A2 = c.A0 + 31;
                c.A1 = 127;
                c.A0 = c.T0 + 7;
                // Walks the chain through the next pointer at offset 0 until it reads 0. T0 and A0
                // both step by 8 per record, so record n reads bytes n*8 to n*8+7 of the table at
                // the constant + 2716.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The eight bytes go to record offsets 12, 24, 36, 48, 13, 25, 37 and 49, in
                    // that order.
                    c.V0 = mem.ReadU8(c.T0);
                    mem.WriteU8(c.S0 + 12, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 6);
                    mem.WriteU8(c.S0 + 24, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 5);
                    mem.WriteU8(c.S0 + 36, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 4);
                    mem.WriteU8(c.S0 + 48, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 3);
                    mem.WriteU8(c.S0 + 13, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 2);
                    mem.WriteU8(c.S0 + 25, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 1);
                    mem.WriteU8(c.S0 + 37, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.A0);
                    c.V0 = 31;
                    mem.WriteU16(c.S0 + 26, (ushort)c.V0);
                    c.V0 = 408;
                    mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                    mem.WriteU8(c.S0 + 49, (byte)c.V1);
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU16(c.V0 + 13308);
                    mem.WriteU16(c.S0 + 22, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 10, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 46, (ushort)c.A2);
                    mem.WriteU16(c.S0 + 34, (ushort)c.A2);
                    c.V0 = c.V0 - 32;
                    // Both branches write the same four bounds, so every record gets A3 at +22 and
                    // +10 and A2 at +46 and +34.
                    if (c.S2 != 0)
                    {
                        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 22, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 10, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 46, (ushort)c.A2);
                        mem.WriteU16(c.S0 + 34, (ushort)c.A2);
                    }
                    // +50 starts at 6 with bit 8 clear. The twelve bytes at 4-6, 16-18, 28-30 and
                    // 40-42 all start at 127.
                    c.V0 = 6;
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V0 = 2;
                    mem.WriteU8(c.S0 + 5, (byte)c.A1);
                    mem.WriteU8(c.S0 + 6, (byte)c.A1);
                    mem.WriteU8(c.S0 + 4, (byte)c.A1);
                    mem.WriteU8(c.S0 + 17, (byte)c.A1);
                    mem.WriteU8(c.S0 + 18, (byte)c.A1);
                    mem.WriteU8(c.S0 + 16, (byte)c.A1);
                    mem.WriteU8(c.S0 + 29, (byte)c.A1);
                    mem.WriteU8(c.S0 + 30, (byte)c.A1);
                    mem.WriteU8(c.S0 + 28, (byte)c.A1);
                    mem.WriteU8(c.S0 + 41, (byte)c.A1);
                    mem.WriteU8(c.S0 + 42, (byte)c.A1);
                    // Record 2 gets bit 8 in +50 when bit 256 is clear. The check at
                    // CheckSecondPart gives record 1 bit 8 when bit 256 is set. The tail skips any
                    // record with bit 8 set.
                    if (c.S2 != c.V0)
                    {
                        mem.WriteU8(c.S0 + 40, (byte)c.A1);
                    }
                    else
                    {
                        mem.WriteU8(c.S0 + 40, (byte)c.A1);
                        c.V0 = mem.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 != 0)
                        {
                            c.V0 = 1;
                            goto CheckSecondPart;
                        }
                        c.V0 = 1;
                        c.V0 = mem.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 | 8;
                        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                    c.V0 = 1;
                    // V0 is 1 here on every path, so this compares the record counter with 1.
                    CheckSecondPart:
                    if (c.S2 != c.V0)
                    {
                        c.A0 = c.A0 + 8;
                    }
                    else
                    {
                        c.A0 = c.A0 + 8;
                        c.V0 = mem.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 != 0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 8;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }
                    c.S2 = c.S2 + 1;
                    // Reads the next-record pointer. A zero ends the walk after S2 + 1 records.
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.T0 = c.T0 + 8;
                }
                c.T0 = c.T0 + 8;
            }
            // Whether or not the chain was built, init finishes by asking EntityIsNearPlayer_bo4
            // about this entity. A zero result takes the path that keeps +132 at 3072.
            c.A0 = c.S1;
            c.RA = 2149291080;
            EntityIsNearPlayer_bo4(c, m);
            if (c.V0 == 0)
            {
                c.V0 = 3072;
            }
            else
            {
                c.V0 = 3072;
                // When bit 256 is clear, calls the function stored at 2147745792 - 14248 with A0 =
                // 1602, A1 = 96 and A2 = -6, and sets +132 = 4096. When bit 256 is set, the call
                // uses A2 = 6 and sets +132 = 2048. Those are the two end values that the swing
                // step clamps to.
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256;
                if (c.V0 != 0)
                {
                    c.A0 = 1602;
                }
                else
                {
                    c.A0 = 1602;
                    c.A1 = 96;
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14248);
                    c.A2 = 4294967290u;
                    c.RA = 2149291132;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 48);
                    c.V1 = 4096;
                    c.V0 = c.V0 & 256;
                    if (c.V0 == 0)
                    {
                        mem.WriteU16(c.S1 + 132, (ushort)c.V1);
                        goto OpenSoundDone;
                    }
                    mem.WriteU16(c.S1 + 132, (ushort)c.V1);
                    c.A0 = 1602;
                }
                c.A1 = 96;
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14248);
                c.A2 = 6;
                c.RA = 2149291180;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2048;
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                OpenSoundDone:
                c.V0 = 4;
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                c.V0 = 24;
                mem.WriteU16(c.S1 + 86, (ushort)0);
                c.At = 2147942400;
                mem.WriteU32(c.At + 13284, 0);
                c.At = 2147942400;
                mem.WriteU32(c.At + 12020, 0);
                c.At = 2147942400;
                mem.WriteU32(c.At + 12028, c.V0);
                goto StepDone;
            }
            // On the not-near path, +132 is set to 3072 and the step at +44 is left as it is.
            c.V1 = mem.ReadU32(c.S1 + 100);
            mem.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            if (c.S0 == 0)
            {
                c.S2 = 0;
                goto StepDone;
            }
            c.S2 = 0;
            // Sets bit 8 on at most the first three records, stopping early if the chain is
            // shorter. The tail then leaves them untouched this call.
            c.V1 = 3;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.S2 = c.S2 + 1;
                c.V0 = c.V0 | 8;
                if (c.S2 == c.V1)
                {
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    goto StepDone;
                }
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0);
            goto StepDone;
            // Compares the global halfword at +13292 with the result of the routine at 2149294404.
            // If they match, the step does nothing.
            StateWaitPlayer:
            c.S0 = 2147942400;
            c.S0 = mem.ReadU16(c.S0 + 13292);
            c.RA = 2149291348;
            Dispatcher.Call(c, m, 2149294404);
            if (c.S0 == c.V0)
            {
                c.V0 = 25;
                goto StepDone;
            }
            // Goes on when the global halfword at +13316 is 1. It also goes on when that halfword
            // is 25 and the word at 2147745792 - 13920 is nonzero. Any other value ends the step.
            c.V0 = 25;
            c.V1 = 2147942400;
            c.V1 = mem.ReadU16(c.V1 + 13316);
            if (c.V1 != c.V0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 13920);
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                    goto PlayerInRange;
                }
                c.V0 = 1;
            }
            if (c.V1 != c.V0)
            {
                goto StepDone;
            }
            PlayerInRange:
            c.A0 = c.S1;
            c.RA = 2149291412;
            // The same calls with A0 = 1602 as in init run only when the entity is near, but this
            // step leaves +132 unchanged.
            EntityIsNearPlayer_bo4(c, m);
            if (c.V0 == 0)
            {
                goto StepDone;
            }
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                c.A0 = 1602;
            }
            else
            {
                c.A0 = 1602;
                c.A1 = 96;
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14248);
                c.A2 = 4294967290u;
                c.RA = 2149291464;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256;
                if (c.V0 == 0)
                {
                    c.A0 = 1602;
                    goto OpenSoundsPlayed;
                }
                c.A0 = 1602;
            }
            c.A1 = 96;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14248);
            c.A2 = 6;
            c.RA = 2149291508;
            Dispatcher.Call(c, m, c.V0);
            OpenSoundsPlayed:
            c.V0 = mem.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.A0 = 1;
                c.V1 = 2;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.S2 == c.A0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 == 0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 65527;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == c.V1)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 != 0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 65527;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 & 65527;
                        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            // Clears +86, writes the globals +12020 = 0 and +12028 = 2, and advances the step by
            // one.
            c.V0 = 2;
            mem.WriteU16(c.S1 + 86, (ushort)0);
            c.At = 2147942400;
            mem.WriteU32(c.At + 12020, 0);
            c.At = 2147942400;
            mem.WriteU32(c.At + 12028, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto StoreStep;
            // Moves +132 by 32 per call toward 4096 when bit 256 is clear, or toward 2048 when it
            // is set. Each overshoot is clamped, and the step advances on the call that lands
            // exactly on the end value. For example, starting from 3072 takes 32 calls.
            StateSwing:
            c.V0 = 24;
            c.At = 2147942400;
            mem.WriteU32(c.At + 12020, 0);
            c.At = 2147942400;
            mem.WriteU32(c.At + 12028, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 132);
                c.V0 = c.V0 + 32;
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                // The stored halfword is sign-extended before the signed compare, so values of
                // 32768 and above would read as negative.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 4096 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 4096;
                }
                else
                {
                    c.V0 = 4096;
                    mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
                c.V0 = 4096;
                if (c.V1 != c.V0)
                {
                    goto StepDone;
                }
                c.V0 = mem.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                goto StoreStep;
            }
            c.V0 = mem.ReadU16(c.S1 + 132);
            c.V0 = c.V0 - 32;
            mem.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 2048;
            }
            else
            {
                c.V0 = 2048;
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
            }
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
            c.V0 = 2048;
            if (c.V1 != c.V0)
            {
                goto StepDone;
            }
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto StoreStep;
            // If the global word at +12028 is 4 or more, this jumps to Exit and skips the shared
            // tail. Otherwise it writes 8192 (bit 256 set) or 32768 (clear) to global +12020 and 3
            // to global +12028. This step never changes the step number.
            StateLockInput:
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 12028);
            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto Exit;
            }
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                c.V0 = 8192;
            }
            else
            {
                c.V0 = 8192;
                c.V0 = 32768;
            }
            c.At = 2147942400;
            mem.WriteU32(c.At + 12020, c.V0);
            c.V0 = 3;
            c.At = 2147942400;
            mem.WriteU32(c.At + 12028, c.V0);
            goto StepDone;
            // Writes the opposite pairing to StateLockInput, 32768 when bit 256 is set and 8192
            // when clear, and sets global +12028 to 4. The step advances only once
            // EntityIsNearPlayer_bo4 returns zero.
            StateWalkThrough:
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                c.V0 = 32768;
            }
            else
            {
                c.V0 = 32768;
                c.V0 = 8192;
            }
            c.At = 2147942400;
            mem.WriteU32(c.At + 12020, c.V0);
            c.V0 = 4;
            c.At = 2147942400;
            mem.WriteU32(c.At + 12028, c.V0);
            c.A0 = c.S1;
            c.RA = 2149292032;
            EntityIsNearPlayer_bo4(c, m);
            if (c.V0 != 0)
            {
                goto StepDone;
            }
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto StoreStep;
            // Moves +132 back toward 3072 by 32 per call, downward when bit 256 is clear and
            // upward when it is set. From 4096 this takes 32 calls.
            StateClose:
            c.V0 = 4;
            c.At = 2147942400;
            mem.WriteU32(c.At + 12020, 0);
            c.At = 2147942400;
            mem.WriteU32(c.At + 12028, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 132);
                c.V0 = c.V0 - 32;
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // When bit 256 is clear, a result below 3073 falls through to store 3072. When bit
                // 256 is set, only a result of 3072 or more is clamped, so both directions stop
                // exactly on 3072.
                c.V0 = (uint)((int)c.V0 < 3073 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 3072;
                    goto CloseCheck;
                }
                c.V0 = 3072;
            }
            else
            {
                c.V0 = mem.ReadU16(c.S1 + 132);
                c.V0 = c.V0 + 32;
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 3072 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 3072;
                    goto CloseCheck;
                }
                c.V0 = 3072;
            }
            mem.WriteU16(c.S1 + 132, (ushort)c.V0);
            CloseCheck:
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
            c.V0 = 3072;
            if (c.V1 != c.V0)
            {
                goto StepDone;
            }
            // On reaching 3072, sets bit 8 on every record in the chain, so the tail stops
            // updating all of them.
            c.V0 = mem.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            if (c.S0 != 0)
            {
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 | 8;
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // Calls the same function as in the other steps, with A0 = 1615. It passes A2 = -6
            // when bit 256 is clear and 6 when it is set.
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                c.A0 = 1615;
            }
            else
            {
                c.A0 = 1615;
                c.A1 = 96;
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14248);
                c.A2 = 4294967290u;
                c.RA = 2149292316;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256;
                if (c.V0 == 0)
                {
                    c.A0 = 1615;
                    goto CloseSoundsPlayed;
                }
                c.A0 = 1615;
            }
            c.A1 = 96;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14248);
            c.A2 = 6;
            c.RA = 2149292360;
            Dispatcher.Call(c, m, c.V0);
            CloseSoundsPlayed:
            c.V0 = 1;
            mem.WriteU16(c.S1 + 86, (ushort)c.V0);
            StoreStep:
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            // V1 is refreshed from +44 so the tail sees the step as stored after any change above.
            StepDone:
            c.V1 = mem.ReadU16(c.S1 + 44);
        }
        c.V0 = 1;
        // Unless the step is 1, calls the function at 2147745792 - 14304 with A0 = 1 and A1 = 32,
        // then the one at -14300 with A0 = 1 and A1 = 1.
        if (c.V1 == c.V0)
        {
            c.A0 = 1;
        }
        else
        {
            c.A0 = 1;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14304);
            c.A1 = 32;
            c.RA = 2149292408;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14300);
            c.A1 = 1;
            c.RA = 2149292432;
            Dispatcher.Call(c, m, c.V0);
        }
        // Subtracting +134 undoes the offset added to +2 during init. S4 is then that value minus
        // 1 when bit 256 is set, or plus 1 when clear. For example, +2 = 104 with offset 4 gives
        // S4 = 101.
        c.A0 = mem.ReadU16(c.S1 + 2);
        c.V1 = mem.ReadU16(c.S1 + 134);
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0)
        {
            c.A0 = c.A0 - c.V1;
        }
        else
        {
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 1;
            goto BaseXReady;
        }
        c.S4 = c.A0 + 1;
        BaseXReady:
        c.V0 = mem.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936;
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        c.V1 = mem.ReadU16(c.S1 + 132);
        if (c.S0 == 0)
        {
            c.S2 = 0;
        }
        else
        {
            c.S2 = 0;
            c.V0 = c.V1 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            // The flag S3 < 3585 is kept in the stack slot at SP+16. It is read back after the
            // rcos and rsin calls to pick record 0's colours.
            c.T1 = (uint)((int)c.S3 < 3585 ? 1 : 0);
            mem.WriteU32(c.SP + 16, c.T1);
            // FP is the low 10 bits of +132 divided by 16, so it ranges from 0 to 63. S5 = FP + 63
            // and S6 = FP serve as shade bytes. For example, 3584 gives 512 / 16 = 32, while 2048,
            // 3072 and 4096 all give 0.
            c.V0 = c.V1 & 1023;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 63;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Records with bit 8 set in +50 are skipped, so the steps above choose which
                // records this pass reshapes.
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.V0 = c.V0 & 8;
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256;
                    if (c.V0 == 0)
                    {
                        if (c.S2 != 0)
                        {
                            c.V0 = 4096;
                        }
                        else
                        {
                            // For record 0, S7 = S4 + 2 * (rcos(S3) >> 8) becomes the shared edge
                            // x. For example, an rcos result of 4096 gives S4 + 32. The other edge
                            // is pulled in by (3 * (rsin(S3) >> 4)) >> 7; a result of 4096 gives
                            // 768 >> 7 = 6.
                            c.V0 = 4096;
                            c.A0 = c.S3;
                            c.RA = 2149292612;
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            mem.WriteU16(c.S0 + 32, (ushort)c.S7);
                            mem.WriteU16(c.S0 + 8, (ushort)c.S7);
                            c.RA = 2149292644;
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = mem.ReadU16(c.S0 + 8);
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                            // From 3969 upward, the second edge is forced to one past the first
                            // instead.
                            c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 8);
                                c.V0 = c.V0 + 1;
                                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                            }
                            // Record 0's colour bytes at 12/36 and 24/48 are 177/183 while S3 is
                            // below 3585, and 178/182 otherwise.
                            c.T1 = mem.ReadU32(c.SP + 16);
                            if (c.T1 != 0)
                            {
                                c.V0 = 178;
                            }
                            else
                            {
                                c.V0 = 178;
                                mem.WriteU8(c.S0 + 36, (byte)c.V0);
                                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 182;
                                goto StoreRightColors;
                            }
                            c.V0 = 177;
                            mem.WriteU8(c.S0 + 36, (byte)c.V0);
                            mem.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 183;
                            StoreRightColors:
                            mem.WriteU8(c.S0 + 48, (byte)c.V0);
                            mem.WriteU8(c.S0 + 24, (byte)c.V0);
                            c.V0 = 4096;
                            // Record 0's shade bytes at 16-18 and 40-42 are 127 - FP. At S3 = 4096
                            // they are 63 instead.
                            if (c.S3 != c.V0)
                            {
                                c.V0 = 127;
                                goto SubtractFade;
                            }
                            c.V0 = 127;
                            c.V0 = 63;
                            goto StoreShade;
                        }
                        // Later records on this side span from S4 to the S7 computed for record 0.
                        // Their shade bytes at 4-6 and 28-30 are FP, or 63 at S3 = 4096.
                        mem.WriteU16(c.S0 + 32, (ushort)c.S4);
                        mem.WriteU16(c.S0 + 8, (ushort)c.S4);
                        mem.WriteU16(c.S0 + 44, (ushort)c.S7);
                        if (c.S3 != c.V0)
                        {
                            mem.WriteU16(c.S0 + 20, (ushort)c.S7);
                        }
                        else
                        {
                            mem.WriteU16(c.S0 + 20, (ushort)c.S7);
                            c.V0 = 63;
                            goto StoreFullShade;
                        }
                        mem.WriteU8(c.S0 + 5, (byte)c.S6);
                        mem.WriteU8(c.S0 + 6, (byte)c.S6);
                        mem.WriteU8(c.S0 + 4, (byte)c.S6);
                        mem.WriteU8(c.S0 + 29, (byte)c.S6);
                        mem.WriteU8(c.S0 + 30, (byte)c.S6);
                        mem.WriteU8(c.S0 + 28, (byte)c.S6);
                        goto NextPart;
                    }
                    // Mirrored side: later records span from S7 - 1 to S4. Their bytes at 16-18
                    // and 40-42 are 63 - FP, or 63 at S3 = 2048.
                    if (c.S2 != 0)
                    {
                        c.V0 = c.S7 - 1;
                        goto LeftPanelOpen;
                    }
                    // Mirrored record 0 keeps S7 on +44/+20 and adds the rsin term to reach
                    // +32/+8. Below 2176 it is forced to one less than the first edge.
                    c.V0 = c.S7 - 1;
                    c.A0 = c.S3;
                    c.RA = 2149292856;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    mem.WriteU16(c.S0 + 44, (ushort)c.S7);
                    mem.WriteU16(c.S0 + 20, (ushort)c.S7);
                    c.RA = 2149292888;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = mem.ReadU16(c.S0 + 20);
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                    // Mirrored colours are 178/182 below 2560 and 177/183 above 2560.
                    c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                        c.V0 = mem.ReadU16(c.S0 + 20);
                        c.V0 = c.V0 - 1;
                        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                    }
                    if (c.V0 == 0)
                    {
                        c.V0 = 178;
                    }
                    else
                    {
                        c.V0 = 178;
                        mem.WriteU8(c.S0 + 36, (byte)c.V0);
                        mem.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 182;
                        mem.WriteU8(c.S0 + 48, (byte)c.V0);
                        mem.WriteU8(c.S0 + 24, (byte)c.V0);
                    }
                    c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 2048;
                    }
                    else
                    {
                        c.V0 = 2048;
                        c.V0 = 177;
                        mem.WriteU8(c.S0 + 36, (byte)c.V0);
                        mem.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 183;
                        mem.WriteU8(c.S0 + 48, (byte)c.V0);
                        mem.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = 2048;
                    }
                    // Mirrored record 0 shades bytes 4-6 and 28-30 with FP + 63, or with 127 at S3
                    // = 2048.
                    if (c.S3 != c.V0)
                    {
                        c.V0 = 127;
                        goto StoreEdgeShade;
                    }
                    c.V0 = 127;
                    StoreFullShade:
                    mem.WriteU8(c.S0 + 5, (byte)c.V0);
                    mem.WriteU8(c.S0 + 6, (byte)c.V0);
                    mem.WriteU8(c.S0 + 4, (byte)c.V0);
                    mem.WriteU8(c.S0 + 29, (byte)c.V0);
                    mem.WriteU8(c.S0 + 30, (byte)c.V0);
                    mem.WriteU8(c.S0 + 28, (byte)c.V0);
                    goto NextPart;
                    StoreEdgeShade:
                    mem.WriteU8(c.S0 + 5, (byte)c.S5);
                    mem.WriteU8(c.S0 + 6, (byte)c.S5);
                    mem.WriteU8(c.S0 + 4, (byte)c.S5);
                    mem.WriteU8(c.S0 + 29, (byte)c.S5);
                    mem.WriteU8(c.S0 + 30, (byte)c.S5);
                    mem.WriteU8(c.S0 + 28, (byte)c.S5);
                    goto NextPart;
                    LeftPanelOpen:
                    mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                    c.V0 = 2048;
                    mem.WriteU16(c.S0 + 44, (ushort)c.S4);
                    if (c.S3 != c.V0)
                    {
                        mem.WriteU16(c.S0 + 20, (ushort)c.S4);
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 20, (ushort)c.S4);
                        c.V0 = 63;
                        goto StoreShade;
                    }
                    c.V0 = 63;
                    SubtractFade:
                    c.V0 = c.V0 - c.FP;
                    StoreShade:
                    mem.WriteU8(c.S0 + 17, (byte)c.V0);
                    mem.WriteU8(c.S0 + 18, (byte)c.V0);
                    mem.WriteU8(c.S0 + 16, (byte)c.V0);
                    mem.WriteU8(c.S0 + 41, (byte)c.V0);
                    mem.WriteU8(c.S0 + 42, (byte)c.V0);
                    mem.WriteU8(c.S0 + 40, (byte)c.V0);
                }
                NextPart:
                c.S0 = mem.ReadU32(c.S0);
                if (c.S0 == 0)
                {
                    break;
                }
                c.S2 = c.S2 + 1;
            }
            c.S2 = c.S2 + 1;
        }
        // +86 selects the table half: a nonzero value copies the four halfwords at entry + 0 to 6,
        // and zero copies those at entry + 8 to 14. The entry is 16 bytes, indexed by the low byte
        // of +48.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
        c.A0 = mem.ReadU8(c.S1 + 48);
        if (c.V0 == 0)
        {
            c.S2 = 0;
        }
        else
        {
            c.S2 = 0;
            c.A3 = 2147942400;
            // A3 points at a global block. +0 and +4 are halfwords added to x and y, +22 is a word
            // used as a row multiplier, and the word at +12420 is the buffer base.
            c.A3 = c.A3 + 12430;
            c.V1 = 2149056512;
            c.V1 = c.V1 + 1180;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            // A1 starts at -24 and rises by 16, so the four rows sit at +6 offsets of -24, -8, 8
            // and 24.
            c.A1 = 4294967272u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 6);
                c.V1 = mem.ReadU16(c.A3 + 4);
                // Each row is ((+6 + A1 + global y) as a signed 16-bit value) >> 4. It is
                // multiplied by the word at A3 + 22 and then by 16. The column ((+2 + global x) as
                // a signed 16-bit value) >> 4 is added, and the halfword index is doubled into the
                // byte offset from the buffer base. For example, y = 176 gives row 11.
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = mem.ReadU32(c.A3 + 22);
                c.V0 = (uint)((int)c.V0 >> 20);
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                c.HI = (uint)(((ulong)((long)(int)c.V0 * (long)(int)c.V1)) >> 32);
                c.A0 = mem.ReadU16(c.A2);
                c.A2 = c.A2 + 2;
                c.S2 = c.S2 + 1;
                c.S4 = mem.ReadU16(c.S1 + 2);
                c.V1 = mem.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 2147942400;
                c.V1 = mem.ReadU32(c.V1 + 12420);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.V0, (ushort)c.A0);
                // The loop writes exactly four halfwords, then jumps to Exit.
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A1 = c.A1 + 16;
            }
            c.A1 = c.A1 + 16;
            goto Exit;
        }
        c.A3 = 2147942400;
        c.A3 = c.A3 + 12430;
        c.V1 = 2149056512;
        c.V1 = c.V1 + 1180;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 4294967272u;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S1 + 6);
            c.V1 = mem.ReadU16(c.A3 + 4);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = mem.ReadU32(c.A3 + 22);
            c.V0 = (uint)((int)c.V0 >> 20);
            c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
            c.HI = (uint)(((ulong)((long)(int)c.V0 * (long)(int)c.V1)) >> 32);
            // This loop is the same except that it reads from entry + 8, the second half.
            c.A0 = mem.ReadU16(c.A2 + 8);
            c.A2 = c.A2 + 2;
            c.S2 = c.S2 + 1;
            c.S4 = mem.ReadU16(c.S1 + 2);
            c.V1 = mem.ReadU16(c.A3);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 + 12420);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.A1 = c.A1 + 16;
        }
        c.A1 = c.A1 + 16;
        // Restores every saved register and releases the 64-byte frame. Every path except the
        // unmatched-table return ends here.
        Exit:
        c.RA = mem.ReadU32(c.SP + 60);
        c.FP = mem.ReadU32(c.SP + 56);
        c.S7 = mem.ReadU32(c.SP + 52);
        c.S6 = mem.ReadU32(c.SP + 48);
        c.S5 = mem.ReadU32(c.SP + 44);
        c.S4 = mem.ReadU32(c.SP + 40);
        c.S3 = mem.ReadU32(c.SP + 36);
        c.S2 = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
    }
}
