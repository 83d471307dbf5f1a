/*
 * Runs a scripted entity through a five-step sequence, and checks whether another record in a
 * fixed block repeats an entity's identifying halfwords. RicEntityMaria takes the entity in A0 and
 * runs one step per call. The step is picked by the halfword at entity+0x2c. Steps use
 * RicSetAnimation, RicCreateEntFactoryFromEntity and a function pointer read from 0x8003C7DC,
 * called with ids in A0. Each step raises +0x2c only once its condition holds. func_80162E9C reads
 * only its A0 entity and the record block, and returns its answer in V0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;
using static Recompiled.SoTN_ric;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_ric {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RicEntityMaria(CpuContext c, IMemory m)
    {
        var M = (PSMemory)m;
        // Builds a 0x18-byte frame holding S0 and RA, because the calls below overwrite RA and S0
        // must keep the entity across them.
        c.SP -= 0x18;
        M.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        M.WriteU32(c.SP + 0x14, c.RA);
        c.V1 = (uint)M.ReadU16(c.S0 + 0x2c);
        // Only steps 0 to 4 have table entries. A step of 5 or more skips the switch and just
        // restores the frame.
        c.V0 = (c.V1 < 0x5) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            // Indexes the word table at 0x801569D0; for example step 2 reads 0x801569D8. Each case
            // label is the target address stored in that entry.
            c.V0 = c.V1 << 2;
            c.At = 0x80150000;
            c.At = (uint)(c.At + c.V0);
            c.V0 = M.ReadU32(c.At + 0x69d0);
            switch (c.V0)
            {
                // Step 0 sets up the entity fields once, starts an animation and advances to step
                // 1.
                case 0x80162CC0:
                    c.A0 = 0x80150000;
                    c.A0 = (uint)(c.A0 + 0x4ed4);
                    c.V0 = 0x0c110000;
                    M.WriteU32(c.S0 + 0x34, c.V0);
                    c.V0 = 0x1;
                    M.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                    c.V0 = 0x66;
                    M.WriteU16(c.S0 + 0x5a, (ushort)c.V0);
                    c.V1 = 0x80070000;
                    c.V1 = (uint)M.ReadU16(c.V1 + 0x33fc);
                    c.V0 = 0x8149;
                    M.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                    c.V0 = 0xffff8013;
                    M.WriteU16(c.S0 + 0x54, (ushort)c.V0);
                    // +0x24 gets the halfword at 0x800733FC minus 8.
                    c.V1 = c.V1 - 0x8;
                    M.WriteU16(c.S0 + 0x24, (ushort)c.V1);
                    c.RA = 0x80162D04;
                    RicSetAnimation(c, m);
                    // 0xFFFE4000 is -0x1C000, the delta that step 1 adds to the word at +0x0 on
                    // every call.
                    c.V0 = 0xfffe0000;
                    c.V1 = M.ReadU16(c.S0 + 0x2c);
                    c.V0 = c.V0 | 0x4000;
                    M.WriteU32(c.S0 + 0x8, c.V0);
                    c.V0 = 0xbb;
                    M.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                    // 0x148 goes into the upper halfword of the +0x0 word. Falling by 1.75 per
                    // call, it drops below 0x100 after roughly 42 calls and below 0xE0 after
                    // roughly 60.
                    c.V0 = 0x148;
                    M.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                    M.WriteU16(c.S0 + 0x7e, (ushort)0);
                    c.V1 = c.V1 + 0x1;
                    M.WriteU16(c.S0 + 0x2c, (ushort)c.V1);
                    break;

                case 0x80162D34:
                    // The word at +0x50 is compared with 0x10000 and then 0x10004. Each match
                    // calls the pointer at 0x8003C7DC, with A0 = 0x882 or 0x883.
                    c.V1 = M.ReadU32(c.S0 + 0x50);
                    c.V0 = 0x10000;
                    if (c.V1 != c.V0)
                    {
                        c.V1 = 0x10000;
                    }
                    else
                    {
                        c.V1 = 0x10000;
                        c.V0 = 0x80040000;
                        c.V0 = M.ReadU32(c.V0 - 0x3824); // lw       $v0, -0x3824($v0)
                        c.A0 = (uint)(short)(0x882);     // addiu    $a0, $zero, 0x882
                        c.RA = 0x80162D58;
                        Call(c, m, c.V0);
                        c.V1 = 0x10000;
                    }
                    c.V0 = M.ReadU32(c.S0 + 0x50);
                    c.V1 = c.V1 | 0x4;
                    if (c.V0 == c.V1)
                    {
                        c.V0 = 0x80040000;
                        c.V0 = M.ReadU32(c.V0 - 0x3824);

                        c.A0 = (uint)(short)(0x883); // addiu    $a0, $zero, 0x883
                        c.RA = 0x80162D80;
                        Call(c, m, c.V0);
                    }
                    c.V0 = M.ReadU32(c.S0 + 0x0);

                    c.V1 = M.ReadU32(c.S0 + 0x8);
                    c.A0 = (uint)(short)M.ReadU16(c.S0 + 0x7e);
                    c.V0 = c.V0 + c.V1;
                    // +0x7E, cleared in step 0, is a once-only latch. The 0x87D call fires on the
                    // first call where +0x2 reads below 0x100, and then +0x7E is raised.
                    if (c.A0 != 0)
                    {
                        M.WriteU32(c.S0 + 0x0, c.V0);
                    }
                    else
                    {
                        M.WriteU32(c.S0 + 0x0, c.V0);
                        c.V0 = (uint)(short)M.ReadU16(c.S0 + 0x2);
                        c.V0 = ((int)c.V0 < 0x100) ? 1u : 0u;

                        if (c.V0 != 0)
                        {
                            c.V0 = 0x80040000;
                            c.V0 = M.ReadU32(c.V0 - 0x3824);

                            c.A0 = (uint)(short)(0x87d); // addiu    $a0, $zero, 0x87d
                            c.RA = 0x80162DC0;
                            Call(c, m, c.V0);

                            c.V0 = (uint)M.ReadU16(c.S0 + 0x7e);
                            c.V0 = c.V0 + 0x1;
                            M.WriteU16(c.S0 + 0x7e, (ushort)c.V0);
                        }
                    }
                    c.V0 = (uint)(short)M.ReadU16(c.S0 + 0x2);
                    c.V0 = ((int)c.V0 < 0xe0) ? 1u : 0u;

                    // Step 1 repeats until +0x2 drops below 0xE0. It then sets a new animation,
                    // zeroes the delta, moves to step 2 and creates a factory with A1 = 0x40000
                    // and A2 = 0.
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A0 = 0x80150000;

                    c.A0 = (uint)(c.A0 + 0x4ef8);
                    c.RA = 0x80162DF4; // jal      RicSetAnimation
                    RicSetAnimation(c, m);

                    // A0 is reloaded from S0 because it held the animation address.
                    c.A0 = c.S0;

                    c.A1 = 0x40000;
                    c.V0 = M.ReadU16(c.A0 + 0x2c);

                    c.A2 = 0x0;
                    M.WriteU32(c.A0 + 0x8, 0x0);
                    c.V0 = c.V0 + 0x1;

                    M.WriteU16(c.A0 + 0x2c, (ushort)c.V0);
                    c.RA = 0x80162E14;
                    RicCreateEntFactoryFromEntity(c, m);

                    break;

                case 0x80162E1C:
                    // Step 2 waits until the halfword at +0x50 equals 0x10. It then calls the
                    // pointer with 0x87E, sets a 0x80 countdown in +0x7C and advances.
                    c.V1 = (uint)M.ReadU16(c.S0 + 0x50);

                    c.V0 = 0x10;
                    if (c.V1 != c.V0)
                    {
                        break;
                    }
                    c.V0 = 0x80040000;
                    c.V0 = M.ReadU32(c.V0 - 0x3824);

                    c.A0 = (uint)(short)(0x87e);
                    c.RA = 0x80162E40;
                    Call(c, m, c.V0);

                    c.V0 = (uint)M.ReadU16(c.S0 + 0x2c);

                    c.V1 = 0x80;

                    M.WriteU16(c.S0 + 0x7c, (ushort)c.V1);
                    c.V0 = c.V0 + 0x1;

                    M.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
                    break;

                case 0x80162E50:
                    c.V0 = (uint)M.ReadU16(c.S0 + 0x7c);

                    c.V0 = c.V0 - 0x1;
                    M.WriteU16(c.S0 + 0x7c, (ushort)c.V0);

                    // Shifting left by 16 tests only the stored low halfword. The 0x80 set in step
                    // 2 therefore reaches zero on the 128th call, and a zero start would wrap to
                    // 0xFFFF.
                    c.V0 = c.V0 << 0x10; // sll      $v0, $v0, 16
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S0;

                        break;
                    }
                    c.A0 = c.S0;
                    c.A1 = 0x1e;
                    c.A2 = 0x0;
                    c.RA = 0x80162E78;
                    // When the countdown expires, a factory is created with A1 = 0x1E and A2 = 0,
                    // and the step advances to 4.
                    RicCreateEntFactoryFromEntity(c, m);
                    c.V0 = (uint)M.ReadU16(c.S0 + 0x2c);
                    c.V0 = c.V0 + 0x1;

                    M.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
                    break;

                // Step 4 does nothing and never advances, so the entity stays here on every later
                // call.
                case 0x80162E88:
                    break;

                default:
                    // Any other table target is called directly, and the function returns at once.
                    Call(c, m, c.V0);
                    return;
            }
        }
        c.RA = M.ReadU32(c.SP + 0x14);
        c.S0 = M.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Returns 1 in V0 if any of 48 records match the entity in A0 and are not that entity,
    /// otherwise 0. The records start at 0x80073F98 with stride 0xBC. A match means the halfwords
    /// at +0x26 and +0x30 compare equal to the entity's.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80162E9C(CpuContext c, IMemory m)
    {
        var M = (PSMemory)m;
        c.A1 = 0x10;
        c.V1 = 0x80070000;
        c.V1 = (uint)(c.V1 + 0x3fc8);
        // A3 keeps the address of the entity's own +0x30 field. A matching record whose +0x30
        // address equals it is the entity itself and does not count.
        c.A3 = c.A0 + 0x30;
        c.A2 = (uint)(short)M.ReadU16(c.A0 + 0x26);

        c.A0 = (uint)(short)M.ReadU16(c.A0 + 0x30);
        // V1 points at each record's +0x30 field, so V1 - 0x0A reaches that record's +0x26.
        do
        {
            // Polls interrupts on every pass of the scan.
            Interrupts.Poll(c, m);
            c.V0 = (uint)M.ReadU16(c.V1 - 0x0A);

            if (c.A2 == c.V0)
            {
                c.V0 = (uint)M.ReadU16(c.V1 + 0x00);
                if (c.A0 == c.V0)
                {
                    if (c.V1 != c.A3)
                    {
                        c.V0 = 0x1;

                        // return from func_80162E9C<C0>.
                        return;
                    }
                    c.V0 = 0x1;
                }
            }

            c.A1 = c.A1 + 0x1;
            // A1 runs from 0x10 to 0x3F, giving 48 passes; V0 is set to 0 once no record matched.
            c.V0 = ((int)c.A1 < 0x40) ? 1u : 0u;

            c.V1 = c.V1 + 0xBC;
        } while (c.V0 != 0);

        // Return from func_80162E9C<C0>
        c.V0 = 0x0;
    }
}
