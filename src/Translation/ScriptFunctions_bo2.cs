/*
 * Picks one of five entries in the pointer table at 0x801B6858 by reducing a signed halfword plus
 * the gap between sm.LineCount and DialogueGlyphs.VisibleLines below 5, then adjusts fields in the
 * records those pointers reach. A0 is the amount: the chosen record loses it from one byte and
 * gains it in another, and records at other indices lose its low byte from a halfword. The public
 * entry point checks ScriptMemory.Enabled before running its body.
 */
using System.Numerics;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

public static partial class ScriptFunctions_bo2
{
    private static void BO2_ScaleCutsceneAvatar_Body(CpuContext c, IMemory m)
    {
        ScriptMemory sm = new ScriptMemory(m, "bo2", 0x801B6840, true);
        c.V0 = (uint)0x801B0000;
        c.V0 = (uint)((short)sm.ReadU16(c.V0 + 0x0000684e));
        c.A3 = c.V0 + (uint)(sm.LineCount - DialogueGlyphs.VisibleLines(sm));
        c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
        if (c.V0 == (uint)0)
        {
            // Subtracts 5 until the value is below 5, so 12 becomes 7 then 2; the -5 and +5 after
            // the loop cancel.
            c.A3 = c.A3 - 5;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
                if (c.V0 != 0)
                {
                    break;
                }
                c.A3 = c.A3 - 5;
            }
            c.A3 = c.A3 - 5;
            c.A3 = c.A3 + 5;
        }
        c.V0 = (uint)0x80070000;
        c.V0 = sm.ReadU32(c.V0 - 0x00003c48);
        c.V0 = sm.ReadU16( c.V0 + 0x0000002e);
        // A nonzero halfword at +0x2E of the record pointed to from 0x8006C3B8 skips the
        // chosen-entry update.
        if (c.V0 != 0)
        {
            c.V1 = 0;
        }
        else
        {
            c.V1 = 0;
            c.V0 = c.A3 << 2;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.A1 = sm.ReadU32( c.At + 0x00006858);
            c.V0 = sm.ReadU8( c.A1+ 0x00000019);
            c.V0 = c.V0 - c.A0;
            sm.WriteU8(c.A1 + 0x00000019, (byte)c.V0);
            c.V0 = sm.ReadU8( c.A1+ 0x0000000d);
            c.V1 = sm.ReadU8( c.A1+ 0x00000019);
            c.V0 = c.A0 + c.V0;
            // When the +0x19 byte reaches zero, the shared +0x2E halfword goes from 0 to 1 and
            // +0x32 is set to 8, so later calls skip this block while it stays nonzero.
            if (c.V1 != 0)
            {
                sm.WriteU8(c.A1 + 0x0000000d, (byte)c.V0);
            }
            else
            {
                sm.WriteU8(c.A1 + 0x0000000d, (byte)c.V0);
                c.V0 = (uint)0x80070000;
                c.V0 = sm.ReadU32(c.V0 - 0x00003c48);
                c.V1 = sm.ReadU16( c.V0+ 0x0000002e);
                c.V1 = c.V1 + 1;
                sm.WriteU16(c.V0 + 0x0000002e, (ushort)c.V1);
                c.V0 = 0x00000008;
                sm.WriteU16(c.A1 + 0x00000032, (ushort)c.V0);
            }
            c.V1 = 0;
        }
        // The byte updates above used the full A0, truncated on write; the halfword loop uses only
        // its low byte.
        c.A0 = c.A0 & 0xff;
        c.A2 = (uint)0x801B0000;
        c.A2 = c.A2 + 0x00006858;
        while (true)
        {
            Interrupts.Poll(c, m);
            // V1 counts 0 to 4 while A2 steps through the table 4 bytes at a time, skipping index
            // A3.
            if (c.V1 != c.A3)
            {
                c.A1 = sm.ReadU32( c.A2);
                c.V0 = sm.ReadU16( c.A1+ 0x0000000a);
                c.V0 = c.V0 - c.A0;
                sm.WriteU16(c.A1 + 0x0000000a, (ushort)c.V0);
            }
            c.V1 = c.V1 + 1;
            c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.A2 = c.A2 + 4;
        }
        c.A2 = c.A2 + 4;
        c.V1 = (uint)0x801B0000;
        c.V1 = c.V1 + 0x00006850;
        // Runs on every path, once per call.
        c.V0 = sm.ReadU16( c.V1);
        c.V0 = c.V0 + 1;
        sm.WriteU16(c.V1, (ushort)c.V0);
    }

    public static bool func_801A5DCC(CpuContext c, IMemory m)
    {
        // Returns true without running the body when disabled; otherwise runs it and returns
        // false.
        if (!ScriptMemory.Enabled("bo2", m, true))
        {
            return true;
        }
        func_801A5DCC_Body(c, m);
        return false;
    }
}
