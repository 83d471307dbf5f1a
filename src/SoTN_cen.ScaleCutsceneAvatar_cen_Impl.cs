using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_cen
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ScaleCutsceneAvatar_cen_Impl(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 2149187584u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 - 11386u); // lh         $v0, -0x2CFA($v0)
        c.A3 = c.V0 + 1u; // addiu      $a3, $v0, 0x1
        // Reduces counter+1 to a slot 0..4 by repeated subtraction of 5; counter 11 gives 12, 7,
        // then 2. A negative value passes the signed test and stays as it is.
        c.V0 = (int)c.A3 < 5 ? 1u : 0u; // slti       $v0, $a3, 0x5
        if (c.V0 == 0u)
        {
            c.A3 = c.A3 - 5u; // addiu      $a3, $a3, -0x5
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (int)c.A3 < 5 ? 1u : 0u; // slti       $v0, $a3, 0x5
                if (c.V0 != 0u)
                {
                    break;
                }
                c.A3 = c.A3 - 5u; // addiu      $a3, $a3, -0x5
            }
            // These two steps cancel, so the slot stays below 5.
            c.A3 = c.A3 - 5u; // addiu      $a3, $a3, -0x5
            c.A3 = c.A3 + 5u; // addiu      $a3, $a3, 0x5
        }

        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u); // lw         $v0, -0x3C48($v0)
        c.V0 = mem.ReadU16(c.V0 + 46u); // lhu        $v0, 0x2E($v0)
        // A nonzero word at 0x2E skips the fade, but the other avatars still shift.
        if (c.V0 != 0u)
        {
            c.V1 = 0u; // move       $v1, $zero
        }
        else
        {
            c.V1 = 0u; // move       $v1, $zero
            c.V0 = c.A3 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU32(c.At - 11376u); // lw         $a1, -0x2CF0($at)
            c.V0 = mem.ReadU8(c.A1 + 25u); // lbu        $v0, 0x19($a1)
            // The fade lowers byte 0x19 by A0 and raises byte 0x0D by A0, both wrapping at 8 bits.
            c.V0 = c.V0 - c.A0; // subu       $v0, $v0, $a0
            mem.WriteU8(c.A1 + 25u, (byte)c.V0); // sb         $v0, 0x19($a1)
            c.V0 = mem.ReadU8(c.A1 + 13u); // lbu        $v0, 0xD($a1)
            c.V1 = mem.ReadU8(c.A1 + 25u); // lbu        $v1, 0x19($a1)
            c.V0 = c.A0 + c.V0;
            // Only an exact zero at 0x19 ends the step. Then the word at 0x2E goes from 0 to 1, so
            // later calls skip the fade, and 0x32 is set to 8.
            if (c.V1 != 0u)
            {
                mem.WriteU8(c.A1 + 13u, (byte)c.V0); // sb         $v0, 0xD($a1)
            }
            else
            {
                mem.WriteU8(c.A1 + 13u, (byte)c.V0); // sb         $v0, 0xD($a1)
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 - 15432u); // lw         $v0, -0x3C48($v0)
                c.V1 = mem.ReadU16(c.V0 + 46u); // lhu        $v1, 0x2E($v0)
                c.V1 = c.V1 + 1u; // addiu      $v1, $v1, 0x1
                mem.WriteU16(c.V0 + 46u, (ushort)c.V1); // sh         $v1, 0x2E($v0)
                c.V0 = 8u; // ori        $v0, $zero, 0x8
                mem.WriteU16(c.A1 + 50u, (ushort)c.V0); // sh         $v0, 0x32($a1)
            }
            c.V1 = 0u; // move       $v1, $zero
        }

        // Only the low 8 bits of A0 are subtracted from the 16-bit field 0xA.
        c.A0 = c.A0 & 255u; // andi       $a0, $a0, 0xFF
        c.A2 = 2149187584u;
        c.A2 = c.A2 - 11376u; // addiu      $a2, $a2, -0x2CF0

        while (true)
        {
            Interrupts.Poll(c, m);
            // The picked slot is skipped, so only the other four of the five table entries shift.
            if (c.V1 != c.A3)
            {
                c.A1 = mem.ReadU32(c.A2); // lw         $a1, 0x0($a2)
                c.V0 = mem.ReadU16(c.A1 + 10u); // lhu        $v0, 0xA($a1)
                c.V0 = c.V0 - c.A0; // subu       $v0, $v0, $a0
                mem.WriteU16(c.A1 + 10u, (ushort)c.V0); // sh         $v0, 0xA($a1)
            }
            c.V1 = c.V1 + 1u; // addiu      $v1, $v1, 0x1
            c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0); // slti       $v0, $v1, 0x5
            if (c.V0 == 0u)
            {
                break;
            }
            c.A2 = c.A2 + 4u; // addiu      $a2, $a2, 0x4
        }
        c.A2 = c.A2 + 4u; // addiu      $a2, $a2, 0x4
        c.V1 = 2149187584u;
        c.V1 = c.V1 - 11384u; // addiu      $v1, $v1, -0x2CF8
        // The shared counter advances once per call and wraps at 16 bits.
        c.V0 = mem.ReadU16(c.V1); // lh         $v0, 0x0($v1)
        c.V0 = c.V0 + 1u; // addiu      $v0, $v0, 0x1
        mem.WriteU16(c.V1, (ushort)c.V0); // sh         $v0, 0x0($v1)
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CEN_EntityCutscene(CpuContext c, IMemory m)
    {
        // If the pre-hook returns false, the scene handler does not run.
        if (!PreHook.Run(Translation.ScriptFunctions_cen.CEN_EntityCutscene, c, m))
        {
            return;
        }
        CEN_EntityCutscene_Impl(c, m);
    }
}
