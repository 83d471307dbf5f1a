using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using Recompiled;

namespace Recompiled;

public static partial class SoTN_dra
{
#if false // Left out of the build (see README): needs RunPlayerStep, itself left out
    // func_8012D3E8 — player step (main wrapper)
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8012D3E8(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;

        // load globals
        c.V1 = a.ReadU32(0x80072EE8u);
        c.V0 = a.ReadU32(0x80072EECu);

        c.SP = c.SP - 72u;
        a.WriteU32(c.SP + 64u, c.RA);
        a.WriteU32(c.SP + 60u, c.S1);
        a.WriteU32(c.SP + 56u, c.S0);

        // When the step returns false, RA, S1, S0 and SP are left as they are and the 72-byte
        // frame is not popped.
        if (!RunPlayerStep(c, m, a))
            return;

        c.RA = a.ReadU32(c.SP + 64u);
        c.S1 = a.ReadU32(c.SP + 60u);
        c.S0 = a.ReadU32(c.SP + 56u);
        c.SP = c.SP + 72u;
    }
#endif

#if false // Left out of the build (see README): needs func_8012CCE4, which nothing defines
    // Returns false when control was handed to a jump table target outside this step
    static bool RunPlayerStep(CpuContext c, IMemory m, PSMemory a)
    {
        // This relies on the caller having loaded V1 from 0x80072EE8 and V0 from 0x80072EEC. S1
        // keeps the 0xF000 bits of the first global for every Dispatch method.
        c.V0 = c.V0 & 0x00000040u;
        c.S1 = c.V1 & 0x0000F000u;
        if (c.V0 != 0u)
        {
            c.V1 = a.ReadU32(0x800B0914u);
            c.V0 = 0x00000004u;
            if (c.V1 != c.V0)
            {
                c.RA = 0x8012D430u;
                func_8012CCE4(c, m);
                return true;
            }
        }

        c.V0 = a.ReadU32(0x80072F20u);
        c.V0 = c.V0 & 1u;
        bool flagClear = c.V0 == 0u;
        c.V0 = 0x00000004u;
        if (flagClear)
        {
            c.V1 = a.ReadU32(0x800B0914u);
            if (c.V1 != c.V0)
            {
                c.RA = 0x8012D46Cu;
                func_8012CED4(c, m);
                return true;
            }
        }

        c.V0 = a.ReadU32(0x80072EE8u);
        c.V0 = c.V0 & 0x00004000u;
        bool held = c.V0 != 0u;
        c.V0 = 0x00000004u;
        c.V1 = a.ReadU32(0x800B0914u);
        bool otherStep = c.V1 != c.V0;
        // The compare is unsigned, so any state of 5 or more, however large, counts as out of
        // range.
        c.V0 = c.V1 < 5u ? 1u : 0u;
        if (held && otherStep)
        {
            c.RA = 0x8012D4A8u;
            func_8012CFF0(c, m);
            return true;
        }

        // States of 5 or more skip the table and leave only the scaled index in V0.
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            return true;
        }

        c.V0 = c.V1 << 2;
        c.At = 0x800E0000u;
        c.At = c.At + c.V0;
        // The table at 0x800E1EB0 holds one word per state. For example, state 2 reads 0x800E1EB8.
        // Only the listed targets run locally; any other goes to the dispatcher.
        c.V0 = a.ReadU32(c.At + 0x00001EB0u);

        switch (c.V0)
        {
            case 0x8012D4E0u:
                Dispatch1(c, m, a);
                return true;
            case 0x8012D598u:
                Dispatch2(c, m, a);
                return true;
            case 0x8012D614u:
                Dispatch5(c, m, a);
                return true;
            case 0x8012D9C4u:
                Dispatch14(c, m, a);
                return true;
            case 0x8012DAB8u:
                Dispatch19(c, m, a);
                return true;
            default:
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return false;
        }
    }
#endif

#if false // Left out of the build (see README): needs func_8012CC30, which nothing defines
    static void CancelStep(CpuContext c, IMemory m)
    {
        // All cancel paths share one return address and pass 0 in A0.
        c.A0 = 0u;
        c.RA = 0x8012DA08u;
        func_8012CC30(c, m);
    }
#endif

#if false // Left out of the build (see README): needs func_8012CB4C, which nothing defines
    static void Dispatch1(CpuContext c, IMemory m, PSMemory a)
    {
        c.V0 = a.ReadU32(0x80072EECu);
        c.V0 = c.V0 & 128u;
        if (c.V0 != 0u)
        {
            CancelStep(c, m);
            return;
        }
        c.A0 = 0x80073428u;
        c.V0 = a.ReadU16(c.A0);
        c.V0 = c.V0 < 3u ? 1u : 0u;
        c.V1 = 0x00010000u;
        if (c.V0 == 0u)
        {
            c.V0 = (uint)(short)a.ReadU16(0x8007342Au);
            if ((int)c.V0 < 0)
            {
                c.RA = 0x8012D530u;
                func_8012CB4C(c, m);
                // When neither 0x8000 nor 0x2000 is held, func_8012CA64 runs and the speed is not
                // set.
                c.V0 = c.S1 & 0x0000A000u;
                if (c.V0 == 0u)
                {
                    c.A0 = 0u;
                    c.RA = 0x8012D544u;
                    func_8012CA64(c, m);
                    return;
                }
            }
            c.A0 = 0x00010000u;
            c.RA = 0x8012D554u;
            SetSpeedX_dra(c, m);
            return;
        }
        c.V0 = a.ReadU32(c.A0);
        c.V1 = c.V1 | 2u;
        // The facing at 0x800733EC toggles between 0 and 1 only when the word at 0x80073428 equals
        // 0x10002.
        if (c.V0 == c.V1)
        {
            c.V0 = a.ReadU16(0x800733ECu);
            c.V0 = c.V0 + 1u;
            c.V0 = c.V0 & 1u;
            c.At = 0x80070000u;
            a.WriteU16(c.At + 0x000033ECu, (ushort)c.V0);
        }
        c.A0 = 0xFFFF0000u;
        c.RA = 0x8012D590u;
        SetSpeedX_dra(c, m);
    }
#endif

#if false // Left out of the build (see README): needs func_8012CA64, which nothing defines
    static void Dispatch2(CpuContext c, IMemory m, PSMemory a)
    {
        c.V0 = a.ReadU32(0x80072EECu);
        c.V0 = c.V0 & 128u;
        if (c.V0 != 0u)
        {
            CancelStep(c, m);
            return;
        }
        c.A0 = 0x00010000u;
        c.RA = 0x8012D5B8u;
        SetSpeedX_dra(c, m);
        c.V0 = a.ReadU16(0x800733ECu);
        // Facing 0 tests bit 0x8000 and any other facing tests bit 0x2000. A set bit resets the
        // state to 0 with animation 0xE1.
        c.V0 = c.V0 == 0u ? c.S1 & 0x00008000u : c.S1 & 0x00002000u;
        bool turn = c.V0 != 0u;
        c.V0 = c.S1 & 0x0000A000u;
        if (turn)
        {
            c.At = 0x800B0000u;
            a.WriteU32(c.At + 0x00000914u, 0u);
            c.A0 = 0x000000E1u;
            c.RA = 0x8012D5F8u;
            SetPlayerAnim(c, m);
            c.V0 = c.S1 & 0x0000A000u;
        }
        if (c.V0 != 0u)
            return;
        c.RA = 0x8012D60Cu;
        func_8012CA64(c, m);
    }
#endif

#if false // Left out of the build (see README): needs func_8012CCE4, which nothing defines
    static void Dispatch5(CpuContext c, IMemory m, PSMemory a)
    {
        c.V0 = a.ReadU32(0x80072EECu);
        c.V0 = c.V0 & 128u;
        c.V1 = 0x00020000u;
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU32(0x800733E0u);
            c.V1 = c.V1 | 0x0000FFFFu;
            if ((int)c.V0 < 0)
                c.V0 = 0u - c.V0;
            // Cancel unless the absolute speed exceeds 0x2FFFF. Negating 0x80000000 leaves it
            // negative, so that speed also cancels.
            c.V1 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
            if (c.V1 == 0u)
            {
                CancelStep(c, m);
                return;
            }
        }

        // spawn an effect when the counter is a multiple of 6
        c.V0 = 0xAAAA0000u;
        c.A0 = a.ReadU32(0x8003C8C4u);
        c.V0 = c.V0 | 0x0000AAABu;
        ulong product = (ulong)c.A0 * (ulong)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = c.HI;
        c.V1 = c.V1 >> 2;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        c.A1 = 0x00010000u;
        if (c.A0 == c.V0)
        {
            c.A0 = a.ReadU32(0x8006C3B8u);
            c.A1 = c.A1 | 0x00000045u;
            c.A2 = 0x00000000u;
            c.RA = 0x8012D694u;
            CreateEntFactoryFromEntity_dra(c, m);
        }

        // accelerate to the right
        c.S0 = 0x800733E0u;
        c.V0 = a.ReadU32(c.S0);
        // Speed is raised and stored only when it is already positive. It is capped at 0x90000,
        // and at 0x30000 when relic 5 is inactive.
        if ((int)c.V0 <= 0)
        {
            c.V0 = c.V0 + 0x600u;
        }
        else
        {
            c.V0 = c.V0 + 0x600u;
            a.WriteU32(c.S0, c.V0);
            c.V1 = 0x00090000u;
            c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0u)
                a.WriteU32(c.S0, c.V1);
            c.A0 = 5u;
            c.RA = 0x8012D6CCu;
            IsRelicActive(c, m);
            c.V1 = 0x00030000u;
            if (c.V0 == 0u)
            {
                c.V0 = a.ReadU32(c.S0);
                c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                if (c.V0 != 0u)
                    a.WriteU32(c.S0, c.V1);
            }
            c.S0 = 0x800733E0u;
        }

        // accelerate to the left
        c.V0 = a.ReadU32(c.S0);
        // Speed is lowered and stored only when it is already negative, with a cap of -0x90000.
        if ((int)c.V0 >= 0)
        {
            c.V0 = c.V0 - 0x600u;
        }
        else
        {
            c.V0 = c.V0 - 0x600u;
            a.WriteU32(c.S0, c.V0);
            c.V1 = 0xFFF70000u;
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 != 0u)
                a.WriteU32(c.S0, c.V1);
            c.A0 = 5u;
            c.RA = 0x8012D724u;
            IsRelicActive(c, m);
            bool active = c.V0 != 0u;
            c.V0 = 0x00020000u;
            if (!active)
            {
                c.V1 = a.ReadU32(c.S0);
                c.V0 = c.V0 | 0x0000FFFFu;
                c.V0 = (int)c.V1 < -0x00030000 ? 1u : 0u;
                bool over = c.V0 != 0u;
                c.V0 = 0xFFFD0000u;
                if (over)
                    a.WriteU32(c.S0, c.V0);
            }
        }

        // With bit 4 set, speed above 0x58000 counts as past. With bit 8 set, speed below -0x58000
        // (0xFFFA8000) counts as past.
        c.A0 = a.ReadU32(0x80072F20u);
        c.V0 = 0x00050000u;
        bool past = false;
        if ((c.A0 & 4u) != 0u)
        {
            c.V1 = a.ReadU32(0x800733E0u);
            c.V0 = c.V0 | 0x00008000u;
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            past = c.V0 != 0u;
        }
        if (!past)
        {
            c.V0 = c.A0 & 8u;
            c.V1 = 0xFFFA0000u;
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU32(0x800733E0u);
                c.V1 = c.V1 | 0x00008000u;
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                past = c.V0 != 0u;
            }
        }
        if (past)
        {
            c.A0 = 1u;
            c.RA = 0x8012D7A0u;
            func_8012D28C(c, m);
            return;
        }

        // The second check uses 0x40000 to the right and still -0x58000 to the left, and passes 0
        // instead of 1.
        c.A0 = a.ReadU32(0x80072F20u);
        c.V0 = 0x00040000u;
        past = false;
        if ((c.A0 & 4u) != 0u)
        {
            c.V1 = a.ReadU32(0x800733E0u);
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            past = c.V0 != 0u;
        }
        if (!past)
        {
            c.V0 = c.A0 & 8u;
            c.V1 = 0xFFFA0000u;
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU32(0x800733E0u);
                c.V1 = c.V1 | 0x00008000u;
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                past = c.V0 != 0u;
            }
        }
        if (past)
        {
            c.A0 = 0u;
            c.RA = 0x8012D804u;
            func_8012D28C(c, m);
            return;
        }

        c.V1 = a.ReadU32(0x80072F20u);
        bool stop = ((c.V1 & 4u) != 0u && (int)a.ReadU32(0x800733E0u) > 0)
            || ((c.V1 & 8u) != 0u && (int)a.ReadU32(0x800733E0u) < 0)
            || (c.S1 & 0x0000A000u) == 0u;
        c.V0 = c.S1 & 0x0000A000u;
        // Enter state 3 with a 0x18 countdown at 0x800B091C, which Dispatch14 counts down.
        if (stop)
        {
            c.V0 = 0x000000E0u;
            c.At = 0x80070000u;
            a.WriteU8(c.At + 0x00003484u, (byte)c.V0);
            c.V0 = 3u;
            c.At = 0x800B0000u;
            a.WriteU32(c.At + 0x00000914u, c.V0);
            c.V0 = 0x00000018u;
            c.At = 0x800B0000u;
            a.WriteU32(c.At + 0x0000091Cu, c.V0);
            return;
        }

        // slow down on slopes
        c.V0 = a.ReadU16(0x800733ECu);
        // The facing value picks which pairing of 0x80072F24 and 0x80138438 quarters the speed at
        // 0x800733E4. The reverse pairing halves it.
        if (c.V0 == 0u)
        {
            QuarterVelocityOnSlope(c, m, a, 0x00008001u, 0x8012D944u);
            // QuarterVelocityOnSlope overwrites V0 and V1, so the flags are read again here.
            c.V0 = a.ReadU32(0x80072F24u);
            c.V1 = 0x0000C001u;
        }
        else
        {
            QuarterVelocityOnSlope(c, m, a, 0x0000C001u, 0x8012D8D8u);
            c.V0 = a.ReadU32(0x80072F24u);
            c.V1 = 0x00008001u;
        }
        c.V0 = c.V0 & 0x0000F001u;
        bool match = c.V0 == c.V1;
        c.V1 = 1u;
        if (!match)
            return;
        c.V0 = a.ReadU32(0x80138438u);
        c.V0 = c.V0 & 0x0000F001u;
        if (c.V0 != c.V1)
            return;
        c.RA = 0x8012D9A0u;
        func_8012CCE4(c, m);
        c.V0 = 0x800733E4u;
        c.V1 = a.ReadU32(c.V0);
        // Adding the sign bit before the shift halves the value rounding toward zero. For example,
        // -3 becomes -1 and 3 becomes 1.
        c.A0 = c.V1 >> 31;
        c.V1 = c.V1 + c.A0;
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU32(c.V0, c.V1);
    }
#endif

#if false // Left out of the build (see README): needs func_8012CCE4, which nothing defines
    static void QuarterVelocityOnSlope(CpuContext c, IMemory m, PSMemory a, uint other, uint returnAddress)
    {
        c.V1 = 1u;
        c.V0 = a.ReadU32(0x80072F24u);
        c.V0 = c.V0 & 0x0000F001u;
        bool match = c.V0 == c.V1;
        c.V1 = other;
        if (!match)
            return;
        c.V0 = a.ReadU32(0x80138438u);
        c.V0 = c.V0 & 0x0000F001u;
        if (c.V0 != c.V1)
            return;
        c.RA = returnAddress;
        func_8012CCE4(c, m);
        c.V0 = a.ReadU32(0x800733E4u);
        if ((int)c.V0 < 0)
        {
            // Adding 3 before the arithmetic shift makes the divide by 4 round toward zero for
            // negative values. For example, -5 becomes -1; without the bias it would become -2.
            c.V0 = c.V0 + 3u;
        }
        c.V0 = (uint)((int)c.V0 >> 2);
        c.At = 0x80070000u;
        a.WriteU32(c.At + 0x000033E4u, c.V0);
    }
#endif

#if false // Left out of the build (see README): needs CancelStep, itself left out
    static void Dispatch14(CpuContext c, IMemory m, PSMemory a)
    {
        c.V0 = a.ReadU32(0x80072EECu);
        c.V0 = c.V0 & 128u;
        c.V1 = 0x00020000u;
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU32(0x800733E0u);
            c.V1 = c.V1 | 0x0000FFFFu;
            if ((int)c.V0 < 0)
                c.V0 = 0u - c.V0;
            c.V1 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
            if (c.V1 == 0u)
            {
                CancelStep(c, m);
                return;
            }
        }

        c.V1 = a.ReadU32(0x800733E0u);
        c.V0 = 0x00010000u;
        if ((int)c.V1 < 0)
            c.V1 = 0u - c.V1;
        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        // Braking by 0x2000 applies only while the absolute speed exceeds 0x10000.
        if (c.V0 != 0u)
        {
            c.A0 = 0x00002000u;
            c.RA = 0x8012DA3Cu;
            DecelerateX_dra(c, m);
        }

        c.V0 = a.ReadU16(0x800733ECu);
        c.V0 = c.V0 == 0u ? c.S1 & 0x00008000u : c.S1 & 0x00002000u;
        if (c.V0 != 0u)
        {
            c.At = 0x800B0000u;
            a.WriteU32(c.At + 0x00000914u, 0u);
            c.A0 = 0x000000E1u;
            c.RA = 0x8012DA7Cu;
            SetPlayerAnim(c, m);
        }

        // Reaching zero ends the countdown. A counter that was already 0 wraps to 0xFFFFFFFF and
        // keeps running.
        c.V0 = a.ReadU32(0x800B091Cu);
        c.V0 = c.V0 - 1u;
        c.At = 0x800B0000u;
        a.WriteU32(c.At + 0x0000091Cu, c.V0);
        bool running = c.V0 != 0u;
        c.V0 = 1u;
        if (running)
            return;
        c.At = 0x800B0000u;
        // State 1 is entered and 0xC is stored at 0x8013842C (0x80140000 - 0x7BD4).
        a.WriteU32(c.At + 0x00000914u, c.V0);
        c.V0 = 0x0000000Cu;
        c.At = 0x80140000u;
        a.WriteU32(c.At - 0x00007BD4u, c.V0);
    }
#endif

#if false // Left out of the build (see README): needs func_8012CA64, which nothing defines
    static void Dispatch19(CpuContext c, IMemory m, PSMemory a)
    {
        c.A0 = 0x00000400u;
        c.RA = 0x8012DAC0u;
        DecelerateX_dra(c, m);
        // An effect is spawned on even counter values, so every second frame.
        c.V0 = a.ReadU32(0x8003C8C4u);
        c.V0 = c.V0 & 1u;
        c.A1 = 0x00010000u;
        if (c.V0 == 0u)
        {
            c.A0 = a.ReadU32(0x8006C3B8u);
            c.A1 = c.A1 | 0x00000045u;
            c.A2 = 0x00000000u;
            c.RA = 0x8012DAECu;
            CreateEntFactoryFromEntity_dra(c, m);
        }

        c.V0 = (uint)(short)a.ReadU16(0x8007342Au);
        if ((int)c.V0 >= 0)
            return;

        c.V1 = a.ReadU32(0x80072EE8u);
        // Dispatch19 reads input from 0x80072EE8 directly instead of S1.
        bool turn = ((c.V1 & 0x00002000u) != 0u && a.ReadU16(0x800733ECu) == 0u)
            || ((c.V1 & 0x00008000u) != 0u && a.ReadU16(0x800733ECu) != 0u);
        if (turn)
        {
            c.A0 = 0x000000E2u;
            c.RA = 0x8012DB50u;
            SetPlayerAnim(c, m);
            c.V0 = 0x00010000u;
            c.V0 = c.V0 | 0x0000FFFFu;
            c.V1 = a.ReadU32(0x800733E0u);
            c.A0 = 0x00000002u;
            c.At = 0x800B0000u;
            a.WriteU32(c.At + 0x00000914u, c.A0);
            if ((int)c.V1 < 0)
            {
                c.V1 = 0u - c.V1;
            }
            // On a turn, speed is raised to 0x20000 only when its absolute value is at most
            // 0x1FFFF.
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 != 0u)
                return;
            c.A0 = 0x00020000u;
            c.RA = 0x8012DB8Cu;
            SetSpeedX_dra(c, m);
            return;
        }

        c.RA = 0x8012DB9Cu;
        func_8012CA64(c, m);
        c.At = 0x80070000u;
        // With no turn, horizontal speed is zeroed after func_8012CA64.
        a.WriteU32(c.At + 0x000033E0u, 0u);
    }
#endif
}
