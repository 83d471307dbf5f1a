/*
 * Runs one scripted routine against the "cen" overlay memory: the public entry checks
 * ScriptMemory.Enabled and returns true without doing anything when it is off, otherwise runs the
 * body and returns false. The body works only through CpuContext registers and IMemory, and
 * expects S2 to point at an object and SP at a 72-byte stack frame that holds saved registers. It
 * may set a one-time flag, make several dispatched calls and reset the object's step fields. Then
 * it either jumps through an eight-entry table chosen by the object's step value or restores the
 * frame.
 */
namespace Recompiled.Translation;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

public static partial class ScriptFunctions_cen
{
    /// <summary>
    /// Scripted decompilation of func_8018E810.
    /// </summary>
    public static bool func_8018E810_cen(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("cen", m, true))
        {
            return true;
        }

        func_8018E810_cen_Body(c, m);
        return false;
    }

    static void func_8018E810_cen_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "cen", 0x8019D378u, true);

        // The address is taken relative to the V0 value the caller left; a zero word lets the
        // setup branch run.
        c.V0 = mem.ReadU32(c.V0 - 11404);
        if (c.V0 == 0)
        {
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 13564);
            // Only bit 2048 of this word matters; if it is clear, a second global word decides
            // instead.
            c.V0 = c.V0 & 2048;
            if (c.V0 == 0)
            {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 16928);
            }
            if (c.V0 != 0)
            {
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU16(c.V0 + 29844);
                c.V0 = c.V0 & 2048;
                if (c.V0 == 0)
                {
                    c.V0 = 0x00000001;
                }
                else
                {
                    c.V0 = 0x00000001;
                    c.S0 = 0x80040000;
                    c.S0 -= 14412;
                    c.A0 = mem.ReadU32(c.S2 + 100);
                    c.V1 = mem.ReadU32(c.S0);
                    c.At = 0x801A0000;
                    // Storing 1 here makes the setup branch run at most once while the flag stays
                    // set.
                    mem.WriteU32(c.At - 11404, c.V0);
                    // All ones marks an empty slot, so the two slot checks below skip a call for
                    // it.
                    c.S1 = uint.MaxValue;
                    c.RA = 0x8018E884;
                    Dispatcher.Call(c, m, c.V1);
                    c.V0 = mem.ReadU32(c.S2 + 52);
                    c.V1 = 0x00800000;
                    // XOR with 0x00800000 flips that one bit of the object's word at offset 52 and
                    // leaves the other bits alone.
                    c.V0 = c.V0 ^ c.V1;
                    mem.WriteU32(c.S2 + 52, c.V0);
                    c.A0 = 0x801A0000;
                    c.A0 = mem.ReadU32(c.A0 - 11348);
                    if (c.A0 != c.S1)
                    {
                        // The function pointer is read again through S0 before each call rather
                        // than reused from V1.
                        c.V0 = mem.ReadU32(c.S0);
                        c.RA = 0x8018E8B8;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    c.A0 = 0x801A0000;
                    c.A0 = mem.ReadU32(c.A0 - 11352);
                    if (c.A0 != c.S1)
                    {
                        c.V0 = mem.ReadU32(c.S0);
                        c.RA = 0x8018E8DC;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 0x0000000A;
                    c.RA = 0x8018E8F0;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 0x00000001;
                    // The step value at offset 44 is set to 1 and the counter at offset 46 to 0,
                    // so the table below starts at entry 1.
                    mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                    mem.WriteU16(c.S2 + 46, 0);
                }
            }
        }

        c.V0 = mem.ReadU16(c.S2 + 44);
        if (c.V0 != 0)
        {
            c.V0 = 0x801A0000;
            c.V0 = mem.ReadU16(c.V0 - 11340);
            if (c.V0 != 0)
            {
                c.RA = 0x8018E928;
                SoTN_cen.CutsceneRun_cen(c, m);
            }
        }

        c.V1 = mem.ReadU16(c.S2 + 44);
        // Step values from 0 to 7 index the table; for step 3 the offset is 12, so the entry is
        // read at 0x80190000 + 12 - 11220 = 0x8018D438.
        c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x80190000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 11220);
            Dispatcher.Call(c, m, c.V0);
            // This path returns without the register restore below.
            return;
        }

        // This restores S0 to S4 and RA from the frame and then releases all 72 bytes.
        c.RA = mem.ReadU32(c.SP + 68);
        c.S4 = mem.ReadU32(c.SP + 64);
        c.S3 = mem.ReadU32(c.SP + 60);
        c.S2 = mem.ReadU32(c.SP + 56);
        c.S1 = mem.ReadU32(c.SP + 52);
        c.S0 = mem.ReadU32(c.SP + 48);
        c.SP = c.SP + 72;
    }

    /// <summary>
    /// Has the same gate as above, but passes false instead of true to Enabled.
    /// </summary>
    public static bool EntityRelicOrb_cen(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("cen", m, false))
        {
            return true;
        }

        EntityRelicOrb_cen_Body(c, m);
        return false;
    }
}
