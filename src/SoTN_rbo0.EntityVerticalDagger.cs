/*
 * Three per-frame update routines for records whose address arrives in A0, two of them driven by a
 * step value in the 16-bit field at offset 44. In both dagger routines a global flag can force bit
 * 256 on at offset 52. Step 0 calls InitializeEntity_rbo0 and then falls through into step 1. Step
 * 1 runs MoveEntity_rbo0 until bit 256 is seen, then rewrites the words at offsets 8 and 12 and
 * advances to step 2, which keeps adding fixed increments. func_us_80197764 instead copies fields
 * from the record 188 bytes below its own, and each routine can end by calling DestroyEntity_rbo0
 * on itself.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
public static partial class SoTN_rbo0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityVerticalDagger(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 2149056512u;
        c.V0 = a.ReadU32(c.V0 + 1712u);
        c.SP = c.SP - 24u;
        // S0 and RA are saved because S0 keeps the record pointer across the calls below, and A0
        // is overwritten to pass their arguments.
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = c.V0 & 4u;
        a.WriteU32(c.SP + 20u, c.RA);
        // When bit 4 of the global word is set, bit 256 is forced on at offset 52, so step 1
        // advances on this very frame.
        if (c.V0 == 0u)
        {
            goto L_80196164;
        }
        c.V0 = a.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 | 256u;
        a.WriteU32(c.S0 + 52u, c.V0);
        L_80196164:
        c.V1 = a.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            goto L_80196288;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u)
        {
            if (c.V1 != 0u)
            {
                goto L_801962CC;
            }
        }
        else
        {
            c.V0 = 2u;
            if (c.V1 != c.V0)
            {
                goto L_801962CC;
            }
            goto L_80197528;
        }
        // A0 is overwritten with a fixed table address before initialization, which is why the
        // record pointer was moved to S0 first.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1304u;
        c.RA = 2149151928u;
        InitializeEntity_rbo0(c, m);
        c.V0 = 168u;
        a.WriteU16(c.S0 + 86u, (ushort)c.V0);
        c.V0 = 196608u;
        a.WriteU32(c.S0 + 12u, c.V0);
        c.V0 = 5u;
        a.WriteU16(c.S0 + 18u, (ushort)c.V0);
        L_80196288:
        c.RA = 2149151960u;
        MoveEntity_rbo0(c, m);
        c.V0 = a.ReadU32(c.S0 + 12u);
        c.V1 = a.ReadU32(c.S0 + 52u);
        // Offset 12 grows by 2048 per frame while waiting, and the sum is stored on both branches.
        c.V0 = c.V0 + 2048u;
        c.V1 = c.V1 & 256u;
        if (c.V1 == 0u)
        {
            a.WriteU32(c.S0 + 12u, c.V0);
            goto L_801962CC;
        }
        a.WriteU32(c.S0 + 12u, c.V0);
        c.RA = 2149151992u;
        GetSideToPlayer_rbo0(c, m);
        // If bit 0 of the side result is set, offset 8 becomes +131072, otherwise -131072
        // (4294836224 read as signed).
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u)
        {
            c.V0 = 131072u;
            c.V0 = 4294836224u;
        }
        else
        {
            c.V0 = 131072u;
        }
        a.WriteU32(c.S0 + 8u, c.V0);
        c.V1 = a.ReadU16(c.S0 + 44u);
        // Offset 12 is reset to -131072 whatever it had accumulated, offset 60 is cleared and the
        // step moves from 1 to 2.
        c.V0 = 4294836224u;
        a.WriteU32(c.S0 + 12u, c.V0);
        a.WriteU16(c.S0 + 60u, (ushort)0);
        c.V1 = c.V1 + 1u;
        a.WriteU16(c.S0 + 44u, (ushort)c.V1);
        goto L_801962CC;
        L_80197528:
        c.RA = 2149152048u;
        MoveEntity_rbo0(c, m);
        c.V0 = a.ReadU32(c.S0 + 12u);
        c.V1 = 2147745792u;
        c.V1 = a.ReadU32(c.V1 - 13928u);
        c.V0 = c.V0 + 16384u;
        a.WriteU32(c.S0 + 12u, c.V0);
        c.V0 = a.ReadU16(c.S0 + 30u);
        // In step 2 offset 30 gains 128 each frame, while offset 86 is set to 168 or 0 according
        // to bit 0 of a second global word.
        c.V1 = c.V1 & 1u;
        c.V0 = c.V0 + 128u;
        if (c.V1 != 0u)
        {
            a.WriteU16(c.S0 + 30u, (ushort)c.V0);
            c.V0 = 168u;
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            goto L_801962CC;
        }
        a.WriteU16(c.S0 + 30u, (ushort)c.V0);
        a.WriteU16(c.S0 + 86u, (ushort)0);
        L_801962CC:
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 6u);
        c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
        if (c.V0 != 0u)
        {
            goto L_80196314;
        }
        c.A0 = c.S0;
        c.RA = 2149152132u;
        DestroyEntity_rbo0(c, m);
        L_80196314:
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityHorizontalDagger(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 2149056512u;
        c.V0 = a.ReadU32(c.V0 + 1712u);
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = c.V0 & 4u;
        a.WriteU32(c.SP + 20u, c.RA);
        if (c.V0 == 0u)
        {
            goto L_80196370;
        }
        c.V0 = a.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 | 256u;
        a.WriteU32(c.S0 + 52u, c.V0);
        L_80196370:
        c.V1 = a.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            goto L_80196494;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u)
        {
            if (c.V1 != 0u)
            {
                goto L_801965AC;
            }
        }
        else
        {
            c.V0 = 2u;
            if (c.V1 != c.V0)
            {
                goto L_801965AC;
            }
            goto L_80196500;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1304u;
        c.RA = 2149152276u;
        InitializeEntity_rbo0(c, m);
        // The 16-bit field at offset 20 selects the starting sign: zero gives -327680 (4294639616)
        // at offset 8, anything else +327680; offset 30 gets 1024 either way.
        c.V1 = a.ReadU16(c.S0 + 20u);
        c.V0 = 168u;
        a.WriteU16(c.S0 + 86u, (ushort)c.V0);
        c.V0 = 4u;
        a.WriteU8(c.S0 + 25u, (byte)c.V0);
        c.V0 = 1024u;
        if (c.V1 == 0u)
        {
            a.WriteU16(c.S0 + 30u, (ushort)c.V0);
            c.V0 = 4294639616u;
        }
        else
        {
            a.WriteU16(c.S0 + 30u, (ushort)c.V0);
            c.V0 = 327680u;
        }
        a.WriteU32(c.S0 + 8u, c.V0);
        c.V0 = 2u;
        a.WriteU8(c.S0 + 70u, (byte)c.V0);
        c.V0 = 4u;
        a.WriteU8(c.S0 + 71u, (byte)c.V0);
        L_80196494:
        c.RA = 2149152348u;
        MoveEntity_rbo0(c, m);
        c.V0 = a.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u)
        {
            goto L_801965AC;
        }
        c.V0 = a.ReadU32(c.S0 + 8u);
        // Offset 8 is replaced by its negation divided by 4, rounding toward zero: for +327680 the
        // negation -327680 gets the bias 3, giving -327677, and the arithmetic shift right by 2
        // yields -81920.
        c.V0 = 0u - c.V0;
        if ((int)c.V0 < 0)
        {
            a.WriteU16(c.S0 + 60u, (ushort)0);
            c.V0 = c.V0 + 3u;
        }
        else
        {
            a.WriteU16(c.S0 + 60u, (ushort)0);
        }
        c.V0 = (uint)((int)c.V0 >> 2);
        a.WriteU32(c.S0 + 8u, c.V0);
        // Offset 12 becomes -262144, bit 31 is set at offset 52 and the step advances to 2.
        c.V0 = 4294705152u;
        c.A0 = a.ReadU16(c.S0 + 44u);
        c.V1 = 2147483648u;
        a.WriteU32(c.S0 + 12u, c.V0);
        c.V0 = a.ReadU32(c.S0 + 52u);
        c.A0 = c.A0 + 1u;
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.S0 + 52u, c.V0);
        a.WriteU16(c.S0 + 44u, (ushort)c.A0);
        goto L_801965AC;
        L_80196500:
        c.RA = 2149152448u;
        MoveEntity_rbo0(c, m);
        c.V0 = a.ReadU32(c.S0 + 12u);
        c.V1 = 2147745792u;
        c.V1 = a.ReadU32(c.V1 - 13928u);
        c.V0 = c.V0 + 16384u;
        a.WriteU32(c.S0 + 12u, c.V0);
        c.V0 = a.ReadU16(c.S0 + 30u);
        c.V1 = c.V1 & 1u;
        c.V0 = c.V0 + 128u;
        if (c.V1 == 0u)
        {
            a.WriteU16(c.S0 + 30u, (ushort)c.V0);
            a.WriteU16(c.S0 + 86u, (ushort)0);
            goto L_801965AC;
        }
        a.WriteU16(c.S0 + 30u, (ushort)c.V0);
        c.V0 = 168u;
        a.WriteU16(c.S0 + 86u, (ushort)c.V0);
        L_801965AC:
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 6u);
        c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
        if (c.V0 == 0u)
        {
            goto L_801965EC;
        }
        // The signed sum of offset 2 and a global 16-bit value is checked against a bound chosen
        // by the sign of offset 8: while negative the record survives at -32 or more, otherwise
        // only up to 544, so 545 destroys it.
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 2u);
        c.V1 = 2147942400u;
        c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430u);
        c.A0 = a.ReadU32(c.S0 + 8u);
        if ((int)c.A0 < 0)
        {
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 < -32 ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto L_80196700;
            }
            goto L_801965EC;
        }
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 < 545 ? 1 : 0);
        if (c.V0 != 0u)
        {
            goto L_80196700;
        }
        L_801965EC:
        c.A0 = c.S0;
        c.RA = 2149152592u;
        DestroyEntity_rbo0(c, m);
        L_80196700:
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_80197764(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, c.RA);
        // Initialization runs only while the step is 0, and nothing here changes the step
        // afterward.
        c.V0 = a.ReadU16(c.S0 + 44u);
        if (c.V0 != 0u)
        {
            goto L_80197814;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1316u;
        c.RA = 2149152660u;
        InitializeEntity_rbo0(c, m);
        c.V0 = 16u;
        a.WriteU8(c.S0 + 70u, (byte)c.V0);
        a.WriteU8(c.S0 + 71u, (byte)c.V0);
        a.WriteU16(c.S0 + 60u, (ushort)0);
        L_80197814:
        c.V0 = a.ReadU16(c.S0 - 186u);
        c.V1 = a.ReadU16(c.S0 - 182u);
        a.WriteU16(c.S0 + 2u, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S0 - 102u);
        a.WriteU16(c.S0 + 6u, (ushort)c.V1);
        // The unsigned compare after subtracting 137 accepts exactly 137 and 138 at the
        // neighbour's offset 86, setting offset 60 to 1, and any other value clears it.
        c.V0 = c.V0 - 137u;
        c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V1 = c.S0 - 188u;
            goto L_80197874;
        }
        c.V1 = c.S0 - 188u;
        c.V0 = 1u;
        a.WriteU16(c.S0 + 60u, (ushort)c.V0);
        goto L_8019787C;
        L_80197874:
        a.WriteU16(c.S0 + 60u, (ushort)0);
        L_8019787C:
        c.V1 = a.ReadU16(c.V1 + 38u);
        c.V0 = 28u;
        if (c.V1 == c.V0)
        {
            goto L_801978A4;
        }
        c.A0 = c.S0;
        c.RA = 2149152752u;
        DestroyEntity_rbo0(c, m);
        L_801978A4:
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
