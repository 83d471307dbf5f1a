/*
 * These routines run the pickup handlers of an emulated MIPS program by updating its register file
 * (CpuContext) and RAM (PSMemory). Most of them save RA and whatever S registers they use on the
 * emulated stack, then make an indirect call through the pointer stored at 0x80040000-14372 with a
 * constant in A0. They then update a counter or entity fields in RAM and pass the entity pointer
 * stored at 0x80070000-15432 to DestroyEntity_rwrp. Registers carry values across calls, so S
 * registers hold anything needed after a call, and each routine restores them from the same slots
 * it saved them to.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rwrp
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectHeart_rwrp(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;

        // S0 is saved because it keeps the caller's A0 alive across the indirect call, which
        // reuses A0 for its own argument.
        c.SP -= 24;
        ram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 14372);
        ram.WriteU32(c.SP + 20, c.RA);
        c.A0 = 0x67A;
        c.RA = 0x8018EC30;
        Dispatcher.Call(c, m, c.V0);
        c.A1 = 0x80090000;
        c.A1 += 0x7BA8;
        // Only the low 16 bits of the incoming A0 index the byte table at 0x80180EC0. The byte is
        // sign-extended, so an entry of 0xFB adds -5.
        c.S0 &= 0xFFFF;
        c.At = 0x80180000;
        c.At += c.S0;
        c.V0 = (uint)(sbyte)ram.ReadU8(c.At + 0xEC0);
        c.V1 = ram.ReadU32(c.A1);
        c.A0 = 0x80090000;
        c.A0 = ram.ReadU32(c.A0 + 0x7BAC);
        c.V0 = c.V0 + c.V1;
        // The unclamped sum is stored first and then replaced if it is too large. For example, a
        // count of 95 plus 10 against a limit of 99 writes 105 and then 99. The comparison is
        // signed.
        ram.WriteU32(c.A1, c.V0);
        c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
        if (c.V0 != 0)
        {
            ram.WriteU32(c.A1, c.A0);
        }
        c.A0 = 0x80070000;
        c.A0 = ram.ReadU32(c.A0 - 15432);
        c.RA = 0x8018EC7C;
        DestroyEntity_rwrp(c, m);
        c.RA = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectGold_rwrp(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;

        // The frame is 32 bytes because S1 is also saved, keeping the table index across the later
        // calls.
        c.SP -= 32;
        ram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 14372);
        c.A0 = 0x6A9;
        ram.WriteU32(c.SP + 24, c.RA);
        ram.WriteU32(c.SP + 20, c.S1);
        c.RA = 0x8018ECB4;
        Dispatcher.Call(c, m, c.V0);
        // The index is A0-2 masked to 16 bits, scaled by 4 for a word table, so A0=2 reads entry
        // 0. If A0 is 1, the subtraction wraps and gives index 0xFFFF, which is a byte offset of
        // 0x3FFFC.
        c.S0 -= 2;
        c.A1 = 0xF0000;
        c.A0 = 0x80090000;
        c.A0 += 0x7BF0;
        c.S0 &= 0xFFFF;
        c.S1 = c.S0 << 2;
        c.V0 = ram.ReadU32(c.A0);
        c.At = 0x80180000;
        c.At += c.S1;
        c.V1 = ram.ReadU32(c.At + 0xE30);
        // A1 becomes 0xF423F (999999), the cap for the counter at 0x80097BF0.
        c.A1 |= 0x423F;
        c.V0 += c.V1;
        ram.WriteU32(c.A0, c.V0);
        c.V0 = (int)c.A1 < (int)c.V0 ? 1u : 0u;
        if (c.V0 != 0)
        {
            ram.WriteU32(c.A0, c.A1);
        }
        c.S0 = 0x80090000;
        c.S0 += 0x7410;
        c.V0 = ram.ReadU32(c.S0);
        // When the word at 0x80097410 is nonzero, the routine at 0x80040000-14412 is called with
        // the word at 0x80097414, and the flag is then cleared. A second pickup therefore skips
        // that call unless something sets the flag again.
        if (c.V0 != 0)
        {
            c.A0 = 0x80090000;
            c.A0 = ram.ReadU32(c.A0 + 0x7414);
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 14412);
            c.RA = 0x8018ED2C;
            Dispatcher.Call(c, m, c.V0);
            ram.WriteU32(c.S0, 0);
        }
        c.At = 0x80180000;
        c.At += c.S1;
        // The same S1 offset selects a word from a second table at 0x80180E08. That word goes to
        // BottomCornerText_rwrp with A1=1.
        c.A0 = ram.ReadU32(c.At + 0xE08);
        c.A1 = 1;
        c.RA = 0x8018ED44;
        BottomCornerText_rwrp(c, m);
        c.A0 = 0x80070000;
        c.A0 = ram.ReadU32(c.A0 - 15432);
        c.RA = 0x8018ED54;
        DestroyEntity_rwrp(c, m);
        c.RA = ram.ReadU32(c.SP + 24);
        c.S1 = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectSubweapon_rwrp(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;

        c.SP -= 24;
        ram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 14372);
        ram.WriteU32(c.SP + 20, c.RA);
        c.A0 = 0x67C;
        c.RA = 0x8018ED8C;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = 0x80090000;
        c.V1 += 0x7BFC;
        // The index is doubled for halfword tables. The previous value at 0x80097BFC is read
        // before the new table value is written over it as a full word.
        c.S0 &= 0xFFFF;
        c.S0 <<= 1;
        c.A0 = ram.ReadU16(c.V1);
        c.At = 0x80180000;
        c.At += c.S0;
        c.V0 = ram.ReadU16(c.At + 0xDC4);
        c.S0 = 0x80070000;
        c.S0 += 0x33D8;
        ram.WriteU32(c.V1, c.V0);
        c.V1 = c.A0 & 0xFFFF;
        // If the previous value differs from the new one, A0 takes a halfword from the table at
        // 0x80180DF4, looked up by the previous value, and byte 0x60 is prepared. Otherwise A0 is
        // 1 and the byte is 0x10.
        if (c.V1 != c.V0)
        {
            c.V0 = c.V1 << 1;
            c.At = 0x80180000;
            c.At += c.V0;
            c.A0 = ram.ReadU16(c.At + 0xDF4);
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU32(c.V1 - 15432);
            c.V0 = 0x60;
        }
        else
        {
            c.A0 = 1;
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU32(c.V1 - 15432);
            c.V0 = 0x10;
        }
        // Both branches write the prepared byte to entity+0x6D. Only a zero A0 destroys the
        // entity; a nonzero A0 keeps it alive and reinitializes it.
        if (c.A0 == 0)
        {
            ram.WriteU8(c.V1 + 0x6D, (byte)c.V0);
            c.A0 = 0x80070000;
            c.A0 = ram.ReadU32(c.A0 - 15432);
            c.RA = 0x8018EE70;
            DestroyEntity_rwrp(c, m);
        }
        else
        {
            ram.WriteU8(c.V1 + 0x6D, (byte)c.V0);
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU32(c.V1 - 15432);
            ram.WriteU16(c.V1 + 0x30, (ushort)c.A0);
            // S0 now holds 0x800733D8, so this reads the halfword at 0x800733DE and adds 12 before
            // storing it at entity+6.
            c.V0 = ram.ReadU16(c.S0 + 0x6);
            c.A0 = 7;
            c.V0 += 0xC;
            ram.WriteU16(c.V1 + 6, (ushort)c.V0);
            c.RA = 0x8018EE1C;
            SetStep_rwrp(c, m);
            // The word written to entity+0xC is 0xFFFD8000, which is -0x28000 as a signed 32-bit
            // value.
            c.V0 = 0xFFFD0000;
            c.A0 = 0x80070000;
            c.A0 = ram.ReadU32(c.A0 - 15432);
            c.V0 |= 0x8000;
            ram.WriteU32(c.A0 + 0xC, c.V0);
            c.V0 = 5;
            ram.WriteU16(c.A0 + 0x56, 0);
            ram.WriteU16(c.A0 + 0x8A, (ushort)c.V0);
            c.V1 = ram.ReadU16(c.S0 + 0x14);
            c.V0 = 1;
            // The halfword at 0x800733EC picks the sign of the word at entity+8. A value of 1
            // stores 0x20000, and anything else stores 0xFFFE0000 (-0x20000).
            if (c.V1 == c.V0)
            {
                c.V0 = 0x20000;
                ram.WriteU32(c.A0 + 8, c.V0);
            }
            else
            {
                c.V0 = 0xFFFE0000;
                ram.WriteU32(c.A0 + 8, c.V0);
            }
        }
        c.RA = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectHeartVessel_rwrp(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;

        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 13920);
        // The stack is adjusted before the branch, and RA is saved inside each branch. Both paths
        // then share the same epilogue.
        c.SP -= 24;
        // A zero word at 0x80040000-14372 is not tested here. The test is on 0x80040000-13920, and
        // a zero value selects two indirect calls instead of the counter update.
        if (c.V0 == 0)
        {
            ram.WriteU32(c.SP + 16, c.RA);
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 14372);
            c.A0 = 0x67A;
            c.RA = 0x8018EEF0;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5;
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 14264);
            c.A1 = 0x4000;
            c.RA = 0x8018EF08;
            Dispatcher.Call(c, m, c.V0);
        }
        else
        {
            ram.WriteU32(c.SP + 16, c.RA);
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 14372);
            c.A0 = 0x67A;
            c.RA = 0x8018EEAC;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x80090000;
            c.V1 += 0x7BA8;
            c.V0 = ram.ReadU32(c.V1);
            c.A0 = 0x80090000;
            c.A0 = ram.ReadU32(c.A0 + 0x7BAC);
            // A fixed 30 is added to the counter at 0x80097BA8, clamped against 0x80097BAC in the
            // same way as CollectHeart_rwrp.
            c.V0 = c.V0 + 30;
            ram.WriteU32(c.V1, c.V0);
            c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0)
            {
                ram.WriteU32(c.V1, c.A0);
            }
        }
        c.A0 = 0x80070000;
        c.A0 = ram.ReadU32(c.A0 - 15432);
        c.RA = 0x8018EF18;
        DestroyEntity_rwrp(c, m);
        c.RA = ram.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectLifeVessel_rwrp(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;

        c.SP -= 24;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 14372);
        ram.WriteU32(c.SP + 16, c.RA);
        c.A0 = 0x67A;
        c.RA = 0x8018EF40;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 5;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 14264);
        // These are the same two calls as the zero branch of CollectHeartVessel_rwrp, but with A1
        // set to 0x8000 instead of 0x4000.
        c.A1 = 0x8000;
        c.RA = 0x8018EF58;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x80070000;
        c.A0 = ram.ReadU32(c.A0 - 15432);
        c.RA = 0x8018EF68;
        DestroyEntity_rwrp(c, m);
        c.RA = ram.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectDummy_rwrp(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;

        // This routine performs no update and only destroys the current entity.
        c.A0 = 0x80070000;
        c.A0 = ram.ReadU32(c.A0 - 15432);
        c.SP -= 24;
        ram.WriteU32(c.SP + 16, c.RA);
        c.RA = 0x8018EF90;
        DestroyEntity_rwrp(c, m);
        c.RA = ram.ReadU32(c.SP + 16);
        c.SP += 24;
    }
}
