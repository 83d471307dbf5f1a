/*
 * Two per-frame routines that work on entity records through a register context and emulated
 * memory. TE3_EntityHuntingGirlAttack initialises its entity once, recomputes the u16 at +0x40 on
 * each call from a base kept at +0xA4, and destroys the entity when another record fails a check.
 * func_801CB060 is a step machine. It takes a step in A0 and a record in A1, and the step picks a
 * handler through a jump table. The handlers grow the u16 at +0x20 of the block that the record's
 * first word points to, and the possibly advanced step comes back in V0. Both routines keep S0
 * (and S1) and RA in their own stack frame and restore them at the end.
 */
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te3
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TE3_EntityHuntingGirlAttack(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
	{
		PSMemory P = (PSMemory)m;
    // Opens a 0x18-byte frame and saves S0 and RA, because the calls below overwrite RA and the
    // entity pointer must survive them in S0.
    c.SP -= 0x18;
    P.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A0;
    P.WriteU32(c.SP + 0x14, c.RA);
    c.V0 = P.ReadU16(c.S0 + 0x2C);
    // A zero u16 at +0x2C marks a record that is not yet initialised, so this block runs once per
    // entity and passes the table at 0x80180950 to TE3_InitializeEntity.
    if (c.V0 == 0)
    {
        c.A0 = 0x80180000;
        c.A0 += 0x950;
        c.RA = 0x801CAFC8;
        TE3_InitializeEntity(c, m);
        // This read comes after initialisation, so +0xA4 keeps the sign-extended value that
        // InitializeEntity left at +0x40, as the base rescaled below.
        c.V1 = (uint)(short)P.ReadU16(c.S0 + 0x40);
        c.V0 = 0x2;
        P.WriteU8(c.S0 + 0x47, (byte)c.V0);
        P.WriteU8(c.S0 + 0x46, (byte)c.V0);
        c.V0 = 0x1;
        P.WriteU16(c.S0 + 0x3C, (ushort)c.V0);
        P.WriteU32(c.S0 + 0xA4, c.V1);
    }
    c.V0 = 0x80070000;
    c.V0 = P.ReadU32(c.V0 + 0x29E0);
    c.V0 = c.V0 & 0x5;
    // If bit 0 or bit 2 of the word at 0x800729E0 is set, the base is doubled, so 0x0180 becomes
    // 0x0300. The ushort store keeps only the low 16 bits.
    if (c.V0 != 0)
    {
        c.V0 = P.ReadU16(c.S0 + 0xA4);
        c.V0 = c.V0 << 1;
    }
    else
    {
        c.V0 = P.ReadU16(c.S0 + 0xA4);
    }
    P.WriteU16(c.S0 + 0x40, (ushort)c.V0);
    c.V1 = P.ReadU16(c.S0 + 0x30);
    // Multiplies the u16 at +0x30 by 0xBC with shifts and adds: ((3n<<4)-n)<<2 = 188n. With n = 2,
    // the record checked starts 0x178 bytes below this one, and n = 0 checks this record itself.
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 4;
    c.V0 = c.V0 - c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.S0 - c.V0;
    c.V1 = P.ReadU16(c.V0 + 0x26);
    c.V0 = 0x26;
    // The entity destroys itself as soon as that record's u16 at +0x26 holds anything other than
    // 0x26.
    if (c.V1 != c.V0)
    {
        c.A0 = c.S0;
        c.RA = 0x801CB04C;
        TE3_DestroyEntity(c, m);
    }
    c.RA = P.ReadU32(c.SP + 0x14);
    c.S0 = P.ReadU32(c.SP + 0x10);
    c.SP += 0x18;
}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801CB060(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
	{
		PSMemory P = (PSMemory)m;
    // Opens a 0x20-byte frame, and S0 (the record) and S1 (the step) keep their values across the
    // calls below.
    c.SP -= 0x20;
    P.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A1;
    P.WriteU32(c.SP + 0x14, c.S1);
    c.S1 = c.A0;
    c.V1 = c.S1 & 0xFF;
    // Only the low byte of the step is tested, as an unsigned value, so steps 5 to 255 just save
    // RA and go to the shared tail.
    c.V0 = (c.V1 < 0x5 ? 1u : 0u);
    if (c.V0 == 0)
    {
        P.WriteU32(c.SP + 0x18, c.RA); // default case
    }
    else
    {
        P.WriteU32(c.SP + 0x18, c.RA);
        c.V0 = c.V1 << 2;
        c.At = 0x801C0000;
        c.At += c.V0;
        // The jump table sits at 0x801B9280 (0x801C0000 - 0x6D80) with one word per step, so step
        // 3 reads 0x801B928C.
        c.V0 = P.ReadU32(c.At - 0x6D80);
        uint target = c.V0;
        // Any table value other than the five handled inline goes to Dispatcher.Call, and this
        // method returns right after that call without running the tail.
        if (target != 0x801CB0A0 && target != 0x801CB178 && target != 0x801CB1D8
            && target != 0x801CB270 && target != 0x801CB2A8)
        {
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        }
        if (target == 0x801CB0A0)
        {
            // Step 0 runs TE3_UnkPolyFunc2 on the record and then writes fixed values into it.
            c.A0 = c.S0;
            c.RA = 0x801CB0A8;
            TE3_UnkPolyFunc2(c, m);
            c.V0 = 0x1A;
            P.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
            c.V0 = 0x19D;
            P.WriteU16(c.S0 + 0xE, (ushort)c.V0);
            c.V0 = 0x3F;
            P.WriteU8(c.S0 + 0x30, (byte)c.V0);
            P.WriteU8(c.S0 + 0x18, (byte)c.V0);
            c.V0 = 0xC0;
            P.WriteU8(c.S0 + 0x19, (byte)c.V0);
            P.WriteU8(c.S0 + 0xD, (byte)c.V0);
            c.V0 = 0xFF;
            P.WriteU8(c.S0 + 0x24, (byte)0);
            P.WriteU8(c.S0 + 0xC, (byte)0);
            P.WriteU8(c.S0 + 0x31, (byte)c.V0);
            P.WriteU8(c.S0 + 0x25, (byte)c.V0);
            c.A0 = 0x80070000;
            // The halfwords at +2, +6 and +0x24 of the structure pointed to by the word at
            // 0x8006C26C seed the block and the record's +0x26.
            c.A0 = P.ReadU32(c.A0 - 0x3D94);
            // The record's first word is the address of the linked block, and it is reloaded
            // before each access.
            c.V1 = P.ReadU32(c.S0);
            c.V0 = P.ReadU16(c.A0 + 0x2);
            P.WriteU16(c.V1 + 0x14, (ushort)c.V0);
            c.V1 = P.ReadU32(c.S0);
            c.V0 = P.ReadU16(c.A0 + 0x6);
            P.WriteU16(c.V1 + 0xA, (ushort)c.V0);
            c.V0 = P.ReadU32(c.S0);
            c.V1 = 0x40;
            P.WriteU16(c.V0 + 0x1C, (ushort)c.V1);
            c.V0 = P.ReadU32(c.S0);
            P.WriteU16(c.V0 + 0x1E, (ushort)c.V1);
            c.V1 = P.ReadU32(c.S0);
            c.V0 = 0x80;
            P.WriteU8(c.V1 + 0x2A, (byte)c.V0);
            c.V0 = P.ReadU8(c.S0 + 0x2B);
            c.V1 = P.ReadU32(c.S0);
            c.V0 = c.V0 | 0x10;
            P.WriteU8(c.S0 + 0x2B, (byte)c.V0);
            P.WriteU16(c.V1 + 0x20, (ushort)0);
            c.V0 = P.ReadU32(c.S0);
            c.A1 = 0x80070000;
            c.A1 = P.ReadU32(c.A1 - 0x3D94);
            c.V1 = P.ReadU16(c.V0 + 0x20);
            // The step becomes 1 here, and after the call to 0x801D289C control falls into the
            // step-1 code, so the first addition of 0x300 happens in the same call.
            c.S1 = c.S1 + 0x1;
            P.WriteU16(c.V0 + 0x22, (ushort)c.V1);
            c.V0 = P.ReadU16(c.A1 + 0x24);
            c.A0 = c.S0;
            c.V0 = c.V0 + 0x3;
            P.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = 0x37;
            P.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.RA = 0x801CB178;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D289C);
        }
        // Step 1 adds 0x300 to block +0x20 and mirrors it to +0x22, using a signed comparison.
        // Starting from 0, the ninth addition gives 0x1B00, the first value not below 0x1801,
        // which moves to step 2 and sets +0xE to 0x19C and block +0x2A to 0x28.
        if (target == 0x801CB0A0 || target == 0x801CB178)
        {
            c.V1 = P.ReadU32(c.S0);
            c.V0 = P.ReadU16(c.V1 + 0x20);
            c.V0 = c.V0 + 0x300;
            P.WriteU16(c.V1 + 0x20, (ushort)c.V0);
            c.V1 = P.ReadU32(c.S0);
            c.V0 = P.ReadU16(c.V1 + 0x20);
            P.WriteU16(c.V1 + 0x22, (ushort)c.V0);
            c.V0 = P.ReadU32(c.S0);
            c.V0 = (uint)(short)P.ReadU16(c.V0 + 0x20);
            c.V0 = ((int)c.V0 < 0x1801 ? 1u : 0u);
            if (c.V0 != 0)
            {
                c.V0 = 0x19C;
            }
            else
            {
                c.V0 = 0x19C;
                c.S1 = c.S1 + 0x1;
                c.V1 = P.ReadU32(c.S0);
                P.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                c.V0 = 0x28;
                P.WriteU8(c.V1 + 0x2A, (byte)c.V0);
            }
        }
        else if (target == 0x801CB1D8)
        {
            // Step 2 adds 0x180 until the value passes 0x2000, which takes four calls from 0x1B00
            // (reaching 0x2100). It then moves to step 3 and rewrites the record's colour-like
            // bytes, bit 0x400 of +0x32 and block +0x2A (set to 0x40).
            c.V1 = P.ReadU32(c.S0);
            c.V0 = P.ReadU16(c.V1 + 0x20);
            c.V0 = c.V0 + 0x180;
            P.WriteU16(c.V1 + 0x20, (ushort)c.V0);
            c.V1 = P.ReadU32(c.S0);
            c.V0 = P.ReadU16(c.V1 + 0x20);
            P.WriteU16(c.V1 + 0x22, (ushort)c.V0);
            c.V0 = P.ReadU32(c.S0);
            c.V0 = (uint)(short)P.ReadU16(c.V0 + 0x20);
            c.V0 = ((int)c.V0 < 0x2001 ? 1u : 0u);
            if (c.V0 != 0)
            {
                c.V0 = 0x19E;
            }
            else
            {
                c.V0 = 0x19E;
                c.S1 = c.S1 + 0x1;
                P.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                c.V0 = 0x7F;
                P.WriteU8(c.S0 + 0x30, (byte)c.V0);
                P.WriteU8(c.S0 + 0x18, (byte)c.V0);
                c.V0 = 0xC0;
                P.WriteU8(c.S0 + 0x19, (byte)c.V0);
                P.WriteU8(c.S0 + 0xD, (byte)c.V0);
                c.V0 = 0xFF;
                P.WriteU8(c.S0 + 0x31, (byte)c.V0);
                P.WriteU8(c.S0 + 0x25, (byte)c.V0);
                c.V0 = P.ReadU16(c.S0 + 0x32);
                c.V1 = P.ReadU32(c.S0);
                c.A0 = 0x40;
                P.WriteU8(c.S0 + 0x24, (byte)c.A0);
                P.WriteU8(c.S0 + 0xC, (byte)c.A0);
                c.V0 = c.V0 | 0x400;
                P.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                P.WriteU8(c.V1 + 0x2A, (byte)c.A0);
            }
        }
        else
        {
            // Step 3 adds an extra 0x40 and advances once the value reaches 0x2801, then falls
            // into the step-4 code. Each call therefore adds 0x80, and the step can advance twice
            // in one call.
            if (target == 0x801CB270)
            {
                c.V1 = P.ReadU32(c.S0);
                c.V0 = P.ReadU16(c.V1 + 0x20);
                c.V0 = c.V0 + 0x40;
                P.WriteU16(c.V1 + 0x20, (ushort)c.V0);
                c.V0 = P.ReadU32(c.S0);
                c.V0 = (uint)(short)P.ReadU16(c.V0 + 0x20);
                c.V0 = ((int)c.V0 < 0x2801 ? 1u : 0u);
                if (c.V0 == 0)
                {
                    c.S1 = c.S1 + 0x1;
                }
            }
            c.V1 = P.ReadU32(c.S0);
            c.V0 = P.ReadU16(c.V1 + 0x20);
            c.V0 = c.V0 + 0x40;
            P.WriteU16(c.V1 + 0x20, (ushort)c.V0);
            c.V1 = P.ReadU32(c.S0);
            c.V0 = P.ReadU16(c.V1 + 0x20);
            P.WriteU16(c.V1 + 0x22, (ushort)c.V0);
            c.V1 = P.ReadU32(c.S0);
            c.V0 = P.ReadU8(c.V1 + 0x2A);
            // Adding 0xFF and storing a byte subtracts one modulo 256, so a count of 0x40 hits
            // zero after 64 decrements and advances the step, while a count of 0 wraps to 0xFF.
            c.V0 = c.V0 + 0xFF;
            P.WriteU8(c.V1 + 0x2A, (byte)c.V0);
            c.V0 = P.ReadU32(c.S0);
            c.V0 = P.ReadU8(c.V0 + 0x2A);
            if (c.V0 == 0)
            {
                c.S1 = c.S1 + 0x1;
            }
        }
    }
    // Every path except the Dispatcher one calls 0x801D289C with the record and returns the low
    // byte of the step in V0.
    c.A0 = c.S0;
    c.RA = 0x801CB310;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D289C);
    c.V0 = c.S1 & 0xFF;
    c.RA = P.ReadU32(c.SP + 0x18);
    c.S1 = P.ReadU32(c.SP + 0x14);
    c.S0 = P.ReadU32(c.SP + 0x10);
    c.SP += 0x20;
}
}
