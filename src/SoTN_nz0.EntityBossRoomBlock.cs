/*
 * Runs two entity routines over guest memory through a CpuContext register file, each saving S0
 * and RA in a stack frame. EntityBossRoomBlock branches through an address table on a step
 * halfword at offset 44 and advances the step on global flag bits or when a countdown at offset
 * 128 runs out. EntitySlograSpecialCollision moves an entity, then clamps a record reached through
 * a global pointer and reports in V0 whether its vertical limit was hit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_nz0
{
    /// <summary>
    /// The entity pointer arrives in A0 and stays in S0 across calls; the shared exit label
    /// restores S0, RA and the 24-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBossRoomBlock(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V1 = mem.ReadU16(c.S0 + 44);
        // Only steps 0 to 4 have handlers; a step of 5 or more goes straight to the exit.
        c.V0 = c.V1 < 5u ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The handler address comes from a table of 4-byte entries indexed by step. Known
            // addresses jump to local labels, and any other goes through Dispatcher.Call and
            // returns at once.
            c.At = 2149253120;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 1512);
            switch (c.V0)
            {
                case 2149270868:
                    goto L_80118F14;
                case 2149270892:
                    goto L_80118F2C;
                case 2149270928:
                    goto L_80118F50;
                case 2149271056:
                    goto L_80118FB0;
                case 2149271120:
                    goto L_80118FF0;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            L_80118F14:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 3328;
            c.RA = 2149270884;
            InitializeEntity_nz0(c, m);
            c.V0 = 8;
            mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            L_80118F2C:
            c.V0 = 2149056512;
            c.V0 = mem.ReadU32(c.V0 + 4112);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0)
            {
                c.V1 = 16;
                goto L_8011902C;
            }
            c.V1 = 16;
            c.V0 = mem.ReadU16(c.S0 + 44);
            mem.WriteU16(c.S0 + 128, (ushort)c.V1);
            goto L_80118FF8;
            L_80118F50:
            c.V0 = mem.ReadU16(c.S0 + 48);
            if (c.V0 != 0)
            {
                c.V0 = 4294901760;
            }
            else
            {
                c.V0 = 4294901760;
                c.V0 = 65536;
            }
            mem.WriteU32(c.S0 + 8, c.V0);
            c.RA = 2149270956;
            MoveEntity_nz0(c, m);
            c.A0 = c.S0;
            c.A1 = 8;
            c.A2 = 8;
            c.A3 = 5;
            c.RA = 2149270976;
            GetPlayerCollisionWith_nz0(c, m);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 13928);
            // The function-pointer call with 1544 happens only when the low two bits of that
            // global are zero.
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0)
            {
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1544;
                c.RA = 2149271020;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S0 + 128, (ushort)c.V0);
            // The shift keeps only the low 16 bits for the zero test. Starting from 16, the
            // sixteenth pass reaches 0 and advances the step.
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                goto L_8011902C;
            }
            goto L_80118FEC;
            L_80118FB0:
            c.A0 = c.S0;
            c.A1 = 8;
            c.A2 = 8;
            c.A3 = 5;
            c.RA = 2149271076;
            GetPlayerCollisionWith_nz0(c, m);
            c.V0 = 2149056512;
            c.V0 = mem.ReadU32(c.V0 + 4112);
            // Advances the step only once bit 1 of the same flag word is set.
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0)
            {
                goto L_8011902C;
            }
            L_80118FEC:
            c.V0 = mem.ReadU16(c.S0 + 44);
            L_80118FF8:
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_8011902C;
            L_80118FF0:
            c.V0 = 2147483648;
            c.V1 = mem.ReadU32(c.S0 + 52);
            c.A0 = mem.ReadU16(c.S0 + 48);
            c.V1 = c.V1 | c.V0;
            if (c.A0 == 0)
            {
                mem.WriteU32(c.S0 + 52, c.V1);
            }
            else
            {
                mem.WriteU32(c.S0 + 52, c.V1);
                c.V0 = 65536;
                goto L_80119018;
            }
            c.V0 = 4294901760;
            L_80119018:
            mem.WriteU32(c.S0 + 8, c.V0);
            c.RA = 2149271164;
            MoveEntity_nz0(c, m);
        }
        L_8011902C:
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
    /// <summary>
    /// After MoveEntity_nz0, clamps the record behind a global pointer. Offset 2 plus a global
    /// offset is kept within 64 to 896, checked by the sign at offset 8, and offset 6 plus another
    /// offset is capped at 416. V0 is 1 only when that cap was hit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySlograSpecialCollision(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 40;
        mem.WriteU32(c.SP + 36, c.RA);
        mem.WriteU32(c.SP + 32, c.S0);
        c.RA = 2149271200;
        MoveEntity_nz0(c, m);
        c.A1 = 2147942400;
        c.A1 = mem.ReadU32(c.A1 - 15432);
        c.S0 = 0;
        c.V0 = mem.ReadU32(c.A1 + 12);
        c.V1 = mem.ReadU32(c.A1 + 8);
        // Adds 16384 to offset 12 on every call, before any clamping.
        c.V0 = c.V0 + 16384;
        mem.WriteU32(c.A1 + 12, c.V0);
        c.A0 = 2147942400;
        c.A0 = (uint)(int)(short)mem.ReadU16(c.A0 + 12430);
        c.V0 = (uint)(int)(short)mem.ReadU16(c.A1 + 2);
        c.A2 = c.A0;
        // The right limit applies only when offset 8 is positive. With offset 100 and a halfword
        // of 800, the sum is 900, so the halfword becomes 796. A3 keeps the unclamped sum.
        if ((int)c.V1 <= 0)
        {
            c.A3 = c.V0 + c.A0;
        }
        else
        {
            c.A3 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.A3 < 897 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 896;
            }
            else
            {
                c.V0 = 896;
                c.V0 = c.V0 - c.A2;
                mem.WriteU16(c.A1 + 2, (ushort)c.V0);
            }
        }
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32(c.A0 - 15432);
        c.V0 = mem.ReadU32(c.A0 + 8);
        // The left limit applies only when offset 8 is negative and that sum is below 64.
        if ((int)c.V0 >= 0)
        {
            c.V0 = (uint)((int)c.A3 < 64 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.A3 < 64 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 64;
            }
            else
            {
                c.V0 = 64;
                c.V1 = 2147942400;
                c.V1 = mem.ReadU16(c.V1 + 12430);
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.A0 + 2, (ushort)c.V0);
                c.A0 = 2147942400;
                c.A0 = mem.ReadU32(c.A0 - 15432);
            }
        }
        c.V1 = 2147942400;
        c.V1 = (uint)(int)(short)mem.ReadU16(c.V1 + 12434);
        c.V0 = (uint)(int)(short)mem.ReadU16(c.A0 + 6);
        c.V0 = c.V0 + c.V1;
        // If 400 plus 20 gives 420, offset 6 becomes 396, offsets 8 and 12 are zeroed and S0
        // becomes 1.
        c.V0 = (uint)((int)c.V0 < 417 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A1 = c.V1;
        }
        else
        {
            c.A1 = c.V1;
            c.S0 = 1;
            c.V0 = 416;
            c.V0 = c.V0 - c.A1;
            mem.WriteU16(c.A0 + 6, (ushort)c.V0);
            mem.WriteU32(c.A0 + 8, 0);
            mem.WriteU32(c.A0 + 12, 0);
        }
        c.V0 = c.S0;
        c.RA = mem.ReadU32(c.SP + 36);
        c.S0 = mem.ReadU32(c.SP + 32);
        c.SP = c.SP + 40;
    }
}
