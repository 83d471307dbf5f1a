using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
namespace Recompiled {
public static partial class SoTN_lib {
#if false // Left out of the build (see README): needs func_us_801BC814, which nothing defines
/// <summary>
/// Per-frame routine for the entity at A0. Step 0 initialises it, obtains a node chain and lays it
/// out around the entity. Step 1 animates, moves and realigns the head node, then updates flagged
/// nodes.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801BCC10(CpuContext c, IMemory m)
{
    var p = (PSMemory)m;

    // The 32-byte frame keeps the caller's S0, S1, S2 and RA. The epilogue restores them from the
    // same slots, so the offsets must stay in step.
    c.SP = c.SP - 32u;
    p.WriteU32(c.SP + 20u, c.S1);
    c.S1 = c.A0;
    p.WriteU32(c.SP + 28u, c.RA);
    p.WriteU32(c.SP + 24u, c.S2);
    p.WriteU32(c.SP + 16u, c.S0);
    // The 16-bit step at +44 selects setup (0) or per-frame update (1); any other value does
    // nothing.
    c.V1 = p.ReadU16(c.S1 + 44u);
    if (c.V1 == 0u)
    {
        c.V0 = 1u;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2432u;
        c.RA = 0x801BCC58u;
        SoTN_lib.InitializeEntity_lib(c, m);
        c.V0 = 1u;
        p.WriteU8(c.S1 + 25u, (byte)c.V0);
        c.V0 = 384u;
        c.V1 = 2147483648u;
        p.WriteU16(c.S1 + 26u, (ushort)c.V0);
        c.V0 = p.ReadU32(c.S1 + 52u);
        c.A0 = p.ReadU16(c.S1 + 20u);
        c.V0 = c.V0 | c.V1;
        // The value at +20 picks the sign. 4294639616 is -327680 read as signed, so +8 gets
        // -327680 when +20 is zero and 327680 otherwise.
        if (c.A0 == 0u)
        {
            p.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 4294639616u;
        }
        else
        {
            p.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 327680u;
        }
        p.WriteU32(c.S1 + 8u, c.V0);
        c.A0 = 2u;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14408u);
        c.A1 = 60u;
        c.RA = 0x801BCCA8u;
        Dispatcher.Call(c, m, c.V0);
        // The callee's result is taken as a signed 16-bit value. -1 means nothing was obtained,
        // and the entity is destroyed instead of set up.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            c.A0 = c.S1;
            c.RA = 0x801BCD24u;
            SoTN_lib.DestroyEntity_lib(c, m);
        }
        else
        {
            // This multiplies the 16-bit result by 52 using shifts: 2a+a gives 3a, <<2 gives 12a,
            // +a gives 13a, <<2 gives 52a. An index of 3 lands 156 bytes past the base.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = p.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            p.WriteU32(c.S1 + 100u, c.A0);
            p.WriteU32(c.S1 + 124u, c.S0);
            // +52 gains the 8388608 bit after +100 and +124 record the index and its node address.
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0u)
            {
                p.WriteU32(c.S1 + 52u, c.V0);
            }
            else
            {
                p.WriteU32(c.S1 + 52u, c.V0);
                c.V0 = 8u;
                p.WriteU8(c.S0 + 43u, (byte)0);
                // Every node, head included, gets +43 and +12 cleared and +50 set to 8 before the
                // head is rebuilt below. The walk ends at a zero next pointer at +0.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    p.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    p.WriteU8(c.S0 + 12u, (byte)0);
                    c.S0 = p.ReadU32(c.S0 + 0u);
                    if (c.S0 == 0u) break;
                    p.WriteU8(c.S0 + 43u, (byte)0);
                }
            }
            c.S0 = p.ReadU32(c.S1 + 124u);
            c.V0 = 4u;
            p.WriteU8(c.S0 + 43u, (byte)c.V0);
            p.WriteU8(c.S0 + 7u, (byte)c.V0);
            c.V0 = 26u;
            p.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 361u;
            p.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 224u;
            p.WriteU8(c.S0 + 36u, (byte)c.V0);
            p.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.V0 = 255u;
            p.WriteU8(c.S0 + 48u, (byte)c.V0);
            p.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 64u;
            p.WriteU8(c.S0 + 25u, (byte)c.V0);
            p.WriteU8(c.S0 + 13u, (byte)c.V0);
            c.V0 = 95u;
            p.WriteU8(c.S0 + 49u, (byte)c.V0);
            p.WriteU8(c.S0 + 37u, (byte)c.V0);
            // Head corners form a diamond around the entity position (+2, +6): +8/+10 is (x,
            // y+14), +20/+22 is (x+16, y), +32/+34 is (x-16, y), and +46 is y-14. For x=100, y=80
            // that gives (100,94), (116,80) and (84,80).
            c.V0 = p.ReadU16(c.S1 + 2u);
            p.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 8u);
            c.V1 = p.ReadU16(c.S0 + 8u);
            p.WriteU16(c.S0 + 44u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 8u);
            c.V1 = c.V1 - 16u;
            p.WriteU16(c.S0 + 32u, (ushort)c.V1);
            c.V0 = c.V0 + 16u;
            p.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 6u);
            c.A0 = 96u;
            p.WriteU8(c.S0 + 6u, (byte)c.A0);
            p.WriteU8(c.S0 + 5u, (byte)c.A0);
            p.WriteU8(c.S0 + 4u, (byte)c.A0);
            p.WriteU8(c.S0 + 42u, (byte)c.A0);
            p.WriteU8(c.S0 + 41u, (byte)c.A0);
            p.WriteU16(c.S0 + 22u, (ushort)c.V0);
            p.WriteU16(c.S0 + 34u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 22u);
            c.V1 = p.ReadU16(c.S0 + 22u);
            c.V0 = c.V0 + 14u;
            c.V1 = c.V1 - 14u;
            p.WriteU16(c.S0 + 10u, (ushort)c.V0);
            p.WriteU16(c.S0 + 46u, (ushort)c.V1);
            p.WriteU8(c.S0 + 40u, (byte)c.A0);
            c.V0 = p.ReadU16(c.S1 + 20u);
            // Facing swaps the shading. With +20 zero, +16..+18 get 16 and +28..+30 get 192;
            // otherwise the reverse.
            if (c.V0 == 0u)
            {
                c.V0 = 192u;
                c.V0 = 16u;
                p.WriteU8(c.S0 + 18u, (byte)c.V0);
                p.WriteU8(c.S0 + 17u, (byte)c.V0);
                p.WriteU8(c.S0 + 16u, (byte)c.V0);
                c.V0 = 192u;
            }
            else
            {
                c.V0 = 192u;
                p.WriteU8(c.S0 + 18u, (byte)c.V0);
                p.WriteU8(c.S0 + 17u, (byte)c.V0);
                p.WriteU8(c.S0 + 16u, (byte)c.V0);
                c.V0 = 16u;
            }
            p.WriteU8(c.S0 + 30u, (byte)c.V0);
            p.WriteU8(c.S0 + 29u, (byte)c.V0);
            p.WriteU8(c.S0 + 28u, (byte)c.V0);
            c.A0 = 0u;
            c.A3 = 2048u;
            c.A2 = 2u;
            c.V0 = p.ReadU16(c.S1 + 36u);
            c.V1 = 55u;
            // This overwrites the 8 that the walk above left on the head.
            p.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.V0 = c.V0 + 4u;
            // +38 takes the entity's +36 plus 4.
            p.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.S0 = p.ReadU32(c.S1 + 124u);
            c.A1 = 3u;
            c.S0 = p.ReadU32(c.S0 + 0u);
            // This runs exactly three times starting from the second node, with no null check, so
            // the chain must hold at least four nodes. Their +10/+22 become y-2, y, y+2 for passes
            // 0, 1, 2.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u)
                {
                    p.WriteU16(c.S0 + 44u, (ushort)0);
                }
                else
                {
                    p.WriteU16(c.S0 + 44u, (ushort)c.A3);
                }
                p.WriteU16(c.S0 + 46u, (ushort)0);
                c.V0 = p.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = p.ReadU16(c.S1 + 2u);
                    c.V0 = c.V0 - 15u;
                }
                else
                {
                    c.V0 = p.ReadU16(c.S1 + 2u);
                    c.V0 = c.V0 + 15u;
                }
                p.WriteU16(c.S0 + 20u, (ushort)c.V0);
                p.WriteU16(c.S0 + 8u, (ushort)c.V0);
                c.V1 = c.A0 << 1;
                c.V0 = p.ReadU16(c.S1 + 6u);
                c.A0 = c.A0 + 1u;
                p.WriteU8(c.S0 + 43u, (byte)c.A2);
                p.WriteU8(c.S0 + 36u, (byte)c.A1);
                p.WriteU8(c.S0 + 12u, (byte)0);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 - 2u;
                p.WriteU16(c.S0 + 22u, (ushort)c.V0);
                p.WriteU16(c.S0 + 10u, (ushort)c.V0);
                c.V0 = (uint)((int)c.A0 < 3 ? 1 : 0);
                c.S0 = p.ReadU32(c.S0 + 0u);
            } while (c.V0 != 0u);
        }
    }
    else
    {
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7152u;
            c.A1 = c.S1;
            c.RA = 0x801BCEF8u;
            // Animation advances with the data at 2149056512 + 7152 before MoveEntity_lib shifts
            // the position the head is then aligned to.
            SoTN_lib.AnimateEntity_lib(c, m);
            c.RA = 0x801BCF00u;
            SoTN_lib.MoveEntity_lib(c, m);
            c.V0 = p.ReadU16(c.S1 + 20u);
            c.S0 = p.ReadU32(c.S1 + 124u);
            // Only the trailing corner may lag. If x+16 at +20 minus the old +32 reaches 129, +32
            // snaps to x-112, 128 behind. With x=300 and +32 at 100 the gap is 216, so +32 becomes
            // 188.
            if (c.V0 != 0u)
            {
                c.V0 = p.ReadU16(c.S1 + 2u);
                // Signed reads keep the gap test right when a corner is left of zero.
                c.V1 = (uint)(short)p.ReadU16(c.S0 + 32u);
                p.WriteU16(c.S0 + 8u, (ushort)c.V0);
                c.A0 = p.ReadU16(c.S0 + 8u);
                p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                c.V0 = c.A0 + 16u;
                p.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 - c.V1;
                c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.A0 - 112u;
                }
                else
                {
                    c.V0 = c.A0 - 112u;
                    p.WriteU16(c.S0 + 32u, (ushort)c.V0);
                }
            }
            else
            {
                // This is the mirror case. +32 follows at x-16, and +20 snaps to x+112 once it is
                // 129 or more past +32.
                c.V0 = p.ReadU16(c.S1 + 2u);
                p.WriteU16(c.S0 + 8u, (ushort)c.V0);
                c.A0 = p.ReadU16(c.S0 + 8u);
                p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                c.V0 = (uint)(short)p.ReadU16(c.S0 + 20u);
                c.V1 = c.A0 - 16u;
                p.WriteU16(c.S0 + 32u, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.V0 - c.V1;
                c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.A0 + 112u;
                }
                else
                {
                    c.V0 = c.A0 + 112u;
                    p.WriteU16(c.S0 + 20u, (ushort)c.V0);
                }
            }
            c.S0 = p.ReadU32(c.S0 + 0u);
            // Nodes after the head go to func_us_801BC814 only while +43 has the 2 bit set.
            while (c.S0 != 0u)
            {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU8(c.S0 + 43u);
                c.V0 = c.V0 & 2u;
                if (c.V0 != 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801BCFA8u;
                    SoTN_lib.func_us_801BC814(c, m);
                }
                c.S0 = p.ReadU32(c.S0 + 0u);
            }
        }
    }
    c.RA = p.ReadU32(c.SP + 28u);
    c.S2 = p.ReadU32(c.SP + 24u);
    c.S1 = p.ReadU32(c.SP + 20u);
    c.S0 = p.ReadU32(c.SP + 16u);
    c.SP = c.SP + 32u;
}
#endif

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801BCFD4(CpuContext c, IMemory m)
{
    var p = (PSMemory)m;

    c.SP = c.SP - 24u;
    p.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    p.WriteU32(c.SP + 20u, c.RA);
    c.V1 = p.ReadU8(c.S0 + 12u);
    c.V0 = 1u;
    if (c.V1 == c.V0)
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        c.V0 = (uint)(short)p.ReadU16(c.S0 + 22u);
        // This is a signed compare: spawning waits while +22 is 240 or more, and negative values
        // pass.
        c.V0 = (uint)((int)c.V0 < 240 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = 2147942400u;
            c.V0 = p.ReadU32(c.V0 - 15432u);
            c.A0 = p.ReadU32(c.V0 + 124u);
            c.RA = 0x801BD160u;
            // A zero result skips the copy, but the state still advances to 2.
            Dispatcher.Call(c, m, 2149390548u);
            c.A0 = c.V0;
            if (c.A0 == 0u)
            {
                c.V0 = 2u;
            }
            else
            {
                c.V0 = 2u;
                p.WriteU8(c.A0 + 43u, (byte)c.V0);
                c.V0 = p.ReadU16(c.S0 + 8u);
                p.WriteU16(c.A0 + 8u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S0 + 20u);
                p.WriteU16(c.A0 + 20u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S0 + 32u);
                p.WriteU16(c.A0 + 32u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S0 + 44u);
                p.WriteU16(c.A0 + 44u, (ushort)c.V0);
                // The copy is shifted: its +10/+22 take the source's +34/+46, and its +34/+46 are
                // those plus 32.
                c.V0 = p.ReadU16(c.S0 + 34u);
                p.WriteU16(c.A0 + 10u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S0 + 46u);
                p.WriteU16(c.A0 + 22u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.A0 + 10u);
                c.V1 = p.ReadU16(c.A0 + 22u);
                c.V0 = c.V0 + 32u;
                c.V1 = c.V1 + 32u;
                p.WriteU16(c.A0 + 34u, (ushort)c.V0);
                p.WriteU16(c.A0 + 46u, (ushort)c.V1);
                c.V0 = p.ReadU16(c.S0 + 38u);
                p.WriteU16(c.A0 + 38u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S0 + 50u);
                p.WriteU16(c.A0 + 50u, (ushort)c.V0);
                c.V0 = p.ReadU8(c.S0 + 24u);
                p.WriteU8(c.A0 + 24u, (byte)c.V0);
                // The copy's +13 is the source's plus one, wrapping from 7 back to 1, so it cycles
                // 1..6. A source at 6 gives 1.
                c.V0 = p.ReadU8(c.S0 + 13u);
                c.V0 = c.V0 + 1u;
                p.WriteU8(c.A0 + 13u, (byte)c.V0);
                c.V0 = p.ReadU8(c.A0 + 13u);
                c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    p.WriteU8(c.A0 + 13u, (byte)c.V0);
                }
            }
            c.V0 = p.ReadU8(c.S0 + 12u);
            c.V0 = c.V0 + 1u;
            p.WriteU8(c.S0 + 12u, (byte)c.V0);
        }
    }
    else
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u)
        {
            if (c.V1 == 0u)
            {
                // Colours come from 3-byte entries at 2149056512 + 7172. +4..+6 use entry (+13 -
                // 1) and +28..+30 use entry +13, each byte plus 32. With +13 = 3 that is table
                // bytes 6..8 and 9..11. +13 must be at least 1, and sums are stored as bytes, so
                // table values above 223 wrap.
                c.V1 = p.ReadU8(c.S0 + 13u);
                c.V1 = c.V1 - 1u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU8(c.At + 7172u);
                c.V1 = p.ReadU8(c.S0 + 13u);
                c.V0 = c.V0 + 32u;
                c.V1 = c.V1 - 1u;
                p.WriteU8(c.S0 + 4u, (byte)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU8(c.At + 7173u);
                c.V1 = p.ReadU8(c.S0 + 13u);
                c.V0 = c.V0 + 32u;
                c.V1 = c.V1 - 1u;
                p.WriteU8(c.S0 + 5u, (byte)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU8(c.At + 7174u);
                c.V1 = p.ReadU8(c.S0 + 13u);
                c.V0 = c.V0 + 32u;
                p.WriteU8(c.S0 + 6u, (byte)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU8(c.At + 7172u);
                c.V1 = p.ReadU8(c.S0 + 13u);
                c.V0 = c.V0 + 32u;
                p.WriteU8(c.S0 + 28u, (byte)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU8(c.At + 7173u);
                c.V1 = p.ReadU8(c.S0 + 13u);
                c.V0 = c.V0 + 32u;
                p.WriteU8(c.S0 + 29u, (byte)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU8(c.At + 7174u);
                c.V0 = c.V0 + 32u;
                p.WriteU8(c.S0 + 30u, (byte)c.V0);
                c.A0 = p.ReadU8(c.S0 + 4u);
                c.A1 = p.ReadU8(c.S0 + 5u);
                c.A2 = p.ReadU8(c.S0 + 6u);
                c.A3 = p.ReadU8(c.S0 + 28u);
                c.T0 = p.ReadU8(c.S0 + 29u);
                // +16..+18 repeat +4..+6, and +40..+42 repeat +28..+30.
                c.V0 = p.ReadU8(c.S0 + 12u);
                c.V1 = p.ReadU8(c.S0 + 30u);
                c.V0 = c.V0 + 1u;
                p.WriteU8(c.S0 + 16u, (byte)c.A0);
                p.WriteU8(c.S0 + 17u, (byte)c.A1);
                p.WriteU8(c.S0 + 18u, (byte)c.A2);
                p.WriteU8(c.S0 + 40u, (byte)c.A3);
                p.WriteU8(c.S0 + 41u, (byte)c.T0);
                p.WriteU8(c.S0 + 42u, (byte)c.V1);
                p.WriteU8(c.S0 + 12u, (byte)c.V0);
            }
        }
        else
        {
            c.V0 = 2u;
            c.A0 = c.S0;
            if (c.V1 == c.V0)
            {
                // Each pass dims the node by 5. It stays in state 2 until +34 reads negative as
                // signed.
                c.A1 = 5u;
                c.RA = 0x801BD238u;
                SoTN_lib.PrimDecreaseBrightness_lib(c, m);
                c.V0 = (uint)(short)p.ReadU16(c.S0 + 34u);
                if ((int)c.V0 >= 0)
                {
                    c.V0 = 8u;
                }
                else
                {
                    c.V0 = 8u;
                    p.WriteU8(c.S0 + 12u, (byte)0);
                    p.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    p.WriteU8(c.S0 + 43u, (byte)0);
                }
            }
        }
    }
    c.RA = p.ReadU32(c.SP + 20u);
    c.S0 = p.ReadU32(c.SP + 16u);
    c.SP = c.SP + 24u;
}

}
}
