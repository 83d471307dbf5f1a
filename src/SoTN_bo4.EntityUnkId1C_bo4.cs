/*
 * Runs one update of the entity record passed in A0, choosing its work by the 16-bit step field at
 * offset 44. Step 0 sets up the record and then continues into the step 1 code in the same call.
 * Step 1 moves and animates the entity until its position crosses 256, and step 2 fixes the
 * position. Bit 0 at offset 48 selects one of two value sets throughout. S0 holds the entity
 * pointer across the calls, so S0 and RA are kept in a 24-byte stack frame and restored at the
 * shared exit.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityUnkId1C_bo4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        PSMemory PS = (PSMemory)m;
        c.SP = c.SP - 24u;
        PS.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        PS.WriteU32(c.SP + 20u, c.RA);
        c.V1 = (uint)PS.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        // Step 1 skips setup, step 0 runs setup first, and any step above 2 returns with no
        // change.
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto __block_121;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    // Step 2 enters the pinning code with 256 already in V0.
                    c.V0 = 256u;
                    goto __block_73;
                }
                c.V0 = 256u;
                goto __block_121;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1112u;
            c.RA = 2149275192u;
            InitializeEntity_bo4(c, m);
            // The low 16 bits stored are 0xFC00, which is -1024 when read as signed.
            c.V0 = 4294966272u;
            PS.WriteU16(c.S0 + 30u, (ushort)c.V0);
            c.V0 = PS.ReadU8(c.S0 + 25u);
            c.V1 = (uint)PS.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 | 4u;
            c.V1 = c.V1 & 1u;
            // When bit 0 is set, offset 8 gets -32768 and offset 86 gets 100; when it is clear,
            // they get +32768 and 98.
            if (c.V1 == 0u)
            {
                PS.WriteU8(c.S0 + 25u, (byte)c.V0);
            }
            else
            {
                PS.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = 100u;
                PS.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = 4294934528u;
                goto __block_72;
            }
            c.V0 = 98u;
            PS.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = 32768u;
        __block_72:;
            PS.WriteU32(c.S0 + 8u, c.V0);
            c.V0 = 94u;
            PS.WriteU16(c.S0 + 36u, (ushort)c.V0);
        }
        c.RA = 2149275272u;
        MoveEntity_bo4(c, m);
        c.V0 = (uint)PS.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 & 1u;
        // The two animation arguments are 8 bytes apart and chosen by the same bit.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1484u;
        if (c.V0 != 0u)
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1492u;
        }
        c.A1 = c.S0;
        c.RA = 2149275316u;
        AnimateEntity_bo4(c, m);
        c.V0 = (uint)(short)PS.ReadU16(c.S0 + 2u);
        c.V1 = 2147942400u;
        c.V1 = (uint)(short)PS.ReadU16(c.V1 + 12430u);
        c.A0 = PS.ReadU32(c.S0 + 8u);
        // A positive value at offset 8 advances the step once the sum exceeds 256, and any other
        // value advances it once the sum drops below 256. For example, 200 + 60 = 260 with a
        // positive value increments offset 44.
        if ((int)c.A0 <= 0)
        {
            c.V0 = c.V0 + c.V1;
        }
        else
        {
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)(((int)c.V0 < 257) ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto __block_115;
            }
            goto __block_114;
        }
        c.V0 = (uint)(((int)c.V0 < 256) ? 1 : 0);
        if (c.V0 == 0u)
        {
            goto __block_115;
        }
        __block_114:;
        c.V0 = (uint)PS.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        PS.WriteU16(c.S0 + 44u, (ushort)c.V0);
        __block_115:;
        c.V0 = 2147745792u;
        // The call through the stored pointer, given 1544, runs only when the low four bits of
        // this global word are all zero.
        c.V0 = PS.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 15u;
        if (c.V0 != 0u)
        {
            goto __block_121;
        }
        c.V0 = 2147745792u;
        c.V0 = PS.ReadU32(c.V0 - 14372u);
        c.A0 = 1544u;
        c.RA = 2149275436u;
        Dispatcher.Call(c, m, c.V0);
        goto __block_121;
        __block_73:;
        c.A0 = 2147942400u;
        c.A0 = (uint)PS.ReadU16(c.A0 + 12430u);
        c.V1 = (uint)PS.ReadU16(c.S0 + 48u);
        // Adding the global offset back to the position at offset 2 gives 256, modulo 65536.
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 & 1u;
        if (c.V1 == 0u)
        {
            PS.WriteU16(c.S0 + 2u, (ushort)c.V0);
        }
        else
        {
            PS.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = 100u;
            goto __block_75;
        }
        c.V0 = 98u;
        __block_75:;
        PS.WriteU16(c.S0 + 86u, (ushort)c.V0);
        __block_121:;
        // This is the single exit for every step, which restores the caller's S0, RA and stack.
        c.RA = PS.ReadU32(c.SP + 20u);
        c.S0 = PS.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
