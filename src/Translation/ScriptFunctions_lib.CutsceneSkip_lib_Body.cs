using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

public static partial class ScriptFunctions_lib
{
    private static void CutsceneSkip_lib_Body(CpuContext c, IMemory m)
    {
        ScriptMemory script = new ScriptMemory(m, "lib", 0x801D_51D8u, true);
        c.SP -= 0x20;
        script.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.V1 = 0x8009_0000;
        c.V1 = script.ReadU16(c.V1 + 29844);
        c.V0 = 0x800;
        script.WriteU32(c.SP + 0x1C, c.RA);
        script.WriteU32(c.SP + 0x18, c.S2);
        // The skip runs only when the halfword at 0x80090000+29844 equals 0x800. Otherwise only
        // the saved registers are restored.
        if (c.V1 != c.V0)
        {
            script.WriteU32(c.SP + 0x14, c.S1);
        }
        else
        {
            script.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = 0x8004_0000;
            c.S1 = c.S1 - 14412;
            c.A0 = script.ReadU32(c.S0 + 100);
            c.V1 = script.ReadU32(c.S1);
            c.V0 = 0x1;
            c.At = 0x801D_0000;
            script.WriteU32(c.At + 20948, c.V0);
            // -1 marks an empty handler slot. S2 is saved in the frame, so the value holds across
            // the dispatched calls below.
            c.S2 = 0xFFFF_FFFF;
            // RA gets the return address before each dispatch, matching the call convention the
            // dispatched code expects.
            c.RA = 0x801B_9DC0;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = script.ReadU32(c.S0 + 52);
            c.V1 = 0x80_0000;
            uint flags = c.V0;
            uint mask = c.V1;
            // XOR toggles bit 0x800000 rather than setting it, so a second skip clears it again.
            c.V0 = flags ^ mask;
            script.WriteU32(c.S0 + 52, c.V0);
            c.A0 = 0x801D_0000;
            c.A0 = script.ReadU32(c.A0 + 21004);
            if (c.A0 != c.S2)
            {
                c.V0 = script.ReadU32(c.S1);
                c.RA = 0x801B_9DF4;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = 0x801D_0000;
            c.A0 = script.ReadU32(c.A0 + 21000);
            if (c.A0 != c.S2)
            {
                c.V0 = script.ReadU32(c.S1);
                c.RA = 0x801B_9E18;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = 0x8004_0000;
            c.V0 = script.ReadU32(c.V0 - 14372);
            c.A0 = 0xA;
            c.RA = 0x801B_9E2C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x1;
            script.WriteU16(c.S0 + 44, (ushort)c.V0);
            script.WriteU16(c.S0 + 46, 0);
        }
        c.RA = script.ReadU32(c.SP + 0x1C);
        c.S2 = script.ReadU32(c.SP + 0x18);
        c.S1 = script.ReadU32(c.SP + 0x14);
        c.S0 = script.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }

    public static bool ScaleCutsceneAvatar_lib(CpuContext c, IMemory m) 
    { 
        if (!ScriptMemory.Enabled("lib", m, true)) return true;
        ScaleCutsceneAvatar_lib_Body(c, m);
        return false;
    }

    private static void ScaleCutsceneAvatar_lib_Body(CpuContext c, IMemory m)
    {
        ScriptMemory script = new ScriptMemory(m, "lib", 0x801D_51D8u, true);

        c.V0 = 0x801D_0000;
        c.V0 = (uint)(short)script.ReadU16(c.V0 + 20966);
        c.A3 = c.V0 + (uint)(script.LineCount - DialogueGlyphs.VisibleLines(script));
        c.V0 = (int)c.A3 < 0x5 ? 1u : 0;
        // Nonnegative A3 is reduced modulo 5, e.g. 12 -> 7 -> 2. A negative A3 is left as it is.
        if (c.V0 == 0)
        {
            c.A3 -= 0x5;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (int)c.A3 < 0x5 ? 1u : 0;
                if (c.V0 != 0) break;
                c.A3 -= 0x5;
            }
            // The -5 and +5 cancel out. A3 leaves this block at its loop value.
            c.A3 -= 0x5;
            c.A3 += 0x5;
        }

        c.V0 = 0x8007_0000;
        c.V0 = script.ReadU32(c.V0 - 15432);
        c.V0 = script.ReadU16(c.V0 + 46);
        if (c.V0 != 0)
        {
            c.V1 = 0;
        }
        else
        {
            c.V1 = 0;
            // Each slot in the table at 0x801D0000+20976 is 4 bytes wide. A3 of 0..4 picks one of
            // five entries.
            c.V0 = c.A3 << 2;
            c.At = 0x801D_0000;
            uint tableBase = c.At;
            uint tableOffset = c.V0;
            c.At = tableBase + tableOffset;
            c.A1 = script.ReadU32(c.At + 20976);
            c.V0 = script.ReadU8(c.A1 + 25);
            uint counter = c.V0;
            uint step = c.A0;
            c.V0 = counter - step;
            script.WriteU8(c.A1 + 25, (byte)c.V0);
            c.V0 = script.ReadU8(c.A1 + 13);
            c.V1 = script.ReadU8(c.A1 + 25);
            uint addend = c.A0;
            uint scale = c.V0;
            c.V0 = addend + scale;
            // Byte +13 is written on both paths. Only when counter +25 wraps to exactly zero is
            // the halfword at +46 bumped and 8 written at +50.
            if (c.V1 != 0)
            {
                script.WriteU8(c.A1 + 13, (byte)c.V0);
            }
            else
            {
                script.WriteU8(c.A1 + 13, (byte)c.V0);
                c.V0 = 0x8007_0000;
                c.V0 = script.ReadU32(c.V0 - 15432);
                c.V1 = script.ReadU16(c.V0 + 46);
                c.V1 = c.V1 + 1;
                script.WriteU16(c.V0 + 46, (ushort)c.V1);
                c.V0 = 0x8;
                script.WriteU16(c.A1 + 50, (ushort)c.V0);
            }
            c.V1 = 0;
        }

        // A0 is masked to a byte only from here on, for the width shrink.
        c.A0 = c.A0 & 0xFF;
        c.A2 = 0x801D_0000;
        c.A2 = c.A2 + 20976u;
        while (true)
        {
            Interrupts.Poll(c, m);
            // Every slot except index A3 shrinks. If A3 is outside 0..4, all five shrink.
            if (c.V1 != c.A3)
            {
                c.A1 = script.ReadU32(c.A2);
                c.V0 = script.ReadU16(c.A1 + 10);
                uint width = c.V0;
                uint shrink = c.A0;
                c.V0 = width - shrink;
                script.WriteU16(c.A1 + 10, (ushort)c.V0);
            }
            c.V1 = c.V1 + 1;
            c.V0 = (int)c.V1 < 0x5 ? 1u : 0;
            if (c.V0 == 0) break;
            c.A2 += 0x4;
        }
        c.A2 += 0x4;
        c.V1 = 0x801D_0000;
        c.V1 = c.V1 + 20968u;
        c.V0 = script.ReadU16(c.V1);
        c.V0 = c.V0 + 1;
        script.WriteU16(c.V1, (ushort)c.V0);
    }

    public static bool LIB_EntityCutscene(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("lib", m, true)) return true;
        LIB_EntityCutscene_Body(c, m);
        return false;
    }
}
