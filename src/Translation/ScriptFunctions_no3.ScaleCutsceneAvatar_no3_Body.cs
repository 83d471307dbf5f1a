using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

public static partial class ScriptFunctions_no3
{
    private static void ScaleCutsceneAvatar_no3_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "no3", 0x801D7D24u, true);

        // Slot index of the speaking avatar, wrapped into the 5-slot table.
        c.V0 = (uint)(short)mem.ReadU16(0x801D0000u + 32050u);
        c.A3 = c.V0 + (uint)(mem.LineCount - DialogueGlyphs.VisibleLines(mem));
        c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
        if (c.V0 == 0u)
        {
            do
            {
                // Signed compare. For example, slot 3 plus 4 extra lines gives 7, which is reduced
                // once to 2.
                c.A3 -= 5u;
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
            } while (c.V0 == 0u);
        }

        c.V0 = mem.ReadU32(0x80070000u - 15432u);
        c.V0 = mem.ReadU16(c.V0 + 46u);
        c.V1 = 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.A3 << 2;
            c.At = 0x801D0000u + c.V0;
            c.A1 = mem.ReadU32(c.At + 32060u);

            c.V0 = mem.ReadU8(c.A1 + 25u);
            c.V0 -= c.A0;
            mem.WriteU8(c.A1 + 25u, (byte)c.V0);

            c.V0 = mem.ReadU8(c.A1 + 13u);
            // Reads back the byte just written, so the zero test sees the wrapped 8-bit result.
            // Only then is the halfword at +46 bumped, which makes the check above skip this block
            // afterwards.
            c.V1 = mem.ReadU8(c.A1 + 25u);
            c.V0 += c.A0;
            mem.WriteU8(c.A1 + 13u, (byte)c.V0);

            if (c.V1 == 0u)
            {
                c.V0 = mem.ReadU32(0x80070000u - 15432u);
                c.V1 = mem.ReadU16(c.V0 + 46u);
                c.V1 += 1u;
                mem.WriteU16(c.V0 + 46u, (ushort)c.V1);
                c.V0 = 8u;
                mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
            }
            // V1 is the slot index below and must start at 0 on both paths.
            c.V1 = 0u;
        }

        // Shift every other avatar slot.
        c.A0 &= 255u;
        c.A2 = 0x801D0000u + 32060u;
        do
        {
            Interrupts.Poll(c, m);
            // The speaker's slot is left alone. The other four pointers in the 4-byte table are
            // adjusted.
            if (c.V1 != c.A3)
            {
                c.A1 = mem.ReadU32(c.A2);
                c.V0 = mem.ReadU16(c.A1 + 10u);
                c.V0 -= c.A0;
                mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
            }
            c.V1 += 1u;
            c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
            c.A2 += 4u;
        } while (c.V0 != 0u);

        c.V1 = 0x801D0000u + 32052u;
        c.V0 = mem.ReadU16(c.V1);
        c.V0 += 1u;
        mem.WriteU16(c.V1, (ushort)c.V0);
    }

#if false // Left out of the build (see README): needs NO3_EntityCutscene_Body, itself left out
    public static bool NO3_EntityCutscene(CpuContext c, IMemory m)
    {
        // When the replacement is disabled, true is returned and the body never runs.
        if (!ScriptMemory.Enabled("no3", m, true)) return true;

        NO3_EntityCutscene_Body(c, m);
        return false;
    }
#endif
}
