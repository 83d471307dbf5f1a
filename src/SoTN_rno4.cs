using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rno4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80182580(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80183C44(CpuContext c, IMemory m)
    {
        // A0 is the call target, so callers must load it with a code address first.
        uint t0 = c.A0;
        Dispatcher.Call(c, m, t0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80183C6C(CpuContext c, IMemory m)
    {
        uint t0 = c.A0;
        Dispatcher.Call(c, m, t0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C4274(CpuContext c, IMemory m)
    {
        uint t0 = c.A0;
        Dispatcher.Call(c, m, t0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C4888(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException unless m is a PSMemory.
        var pm = (PSMemory)(object)m;
        c.SP = c.SP - 32; // ADDIU SP, SP, 0xFFE0
        pm.WriteU32(c.SP + 20, c.S1); // SW S1, 0x14(SP)
        c.S1 = c.A0;
        pm.WriteU32(c.SP + 24, c.RA); // SW RA, 0x18(SP)
        pm.WriteU32(c.SP + 16, c.S0); // SW S0, 0x10(SP)
        c.V1 = pm.ReadU16(c.S1 + 48); // LHU V1, 0x30(S1)
        c.A0 = pm.ReadU16(c.S1 + 44); // LHU A0, 0x2C(S1)
        // Entry address = 0x80180C78 + 20 × params, built as (p × 4 + p) × 4. Example: params 3
        // gives 0x80180CB4.
        c.V0 = c.V1 << 2; // SLL V0, V1, 2
        c.V0 = c.V0 + c.V1; // ADDU V0, V0, V1
        c.V0 = c.V0 << 2; // SLL V0, V0, 2
        c.V1 = 0x80180000; // LUI V1, 0x8018
        c.V1 = c.V1 + 0xC78; // ADDIU V1, V1, 0xC78
        if (c.A0 != 0)
        {
            // S0 is set on both paths because the step-0 path still needs it after
            // InitializeEntity, and S0 is callee-saved across that call.
            c.S0 = c.V0 + c.V1; // ADDU S0, V0, V1
        }
        else
        {
            c.S0 = c.V0 + c.V1; // ADDU S0, V0, V1
            c.A0 = 0x80180000; // LUI A0, 0x8018 [load delay]
            c.A0 = c.A0 + 0xB30; // ADDIU A0, A0, 0xB30
            c.RA = 0x801C48D0; // JAL InitializeEntity
            RNO4_InitializeEntity(c, m);

            c.V0 = pm.ReadU16(c.S0 + 0); // LHU V0, 0x0(S0)
            pm.WriteU16(c.S1 + 84, (ushort)c.V0);

            c.V0 = pm.ReadU16(c.S0 + 2); // LHU V0, 0x2(S0)
            pm.WriteU16(c.S1 + 36, (ushort)c.V0);

            c.V0 = pm.ReadU16(c.S0 + 4); // LHU V0, 0x4(S0)
            pm.WriteU16(c.S1 + 90, (ushort)c.V0);

            c.V0 = pm.ReadU16(c.S0 + 6); // LHU V0, 0x6(S0)
            pm.WriteU16(c.S1 + 22, (ushort)c.V0);

            c.V0 = pm.ReadU8(c.S0 + 8); // LBU V0, 0x8(S0)
            pm.WriteU8(c.S1 + 25, (byte)c.V0);

            c.V0 = pm.ReadU8(c.S0 + 10); // LBU V0, 0xA(S0)
            pm.WriteU8(c.S1 + 24, (byte)c.V0);

            // The word at +12 replaces 0x34 only when it is nonzero, so a zero entry keeps what
            // InitializeEntity left there.
            c.V0 = pm.ReadU32(c.S0 + 12); // LW V0, 0xC(S0)
            if (c.V0 != 0)
            {
                pm.WriteU32(c.S1 + 52, c.V0); // SW V0, 0x34(S1)
            }
        }
        // The script pointer at +16 is animated on every call, including the first.
        c.A0 = pm.ReadU32(c.S0 + 16); // LW A0, 0x10(S0)
        c.A1 = c.S1; // OR A1, S1, ZERO
        c.RA = 0x801C4938; // JAL AnimateEntity
        RNO4_AnimateEntity(c, m); // AnimateEntity

        // RESTORE
        c.RA = pm.ReadU32(c.SP + 24); // LW RA, 0x18(SP)
        c.S1 = pm.ReadU32(c.SP + 20); // LW S1, 0x14(SP)
        c.S0 = pm.ReadU32(c.SP + 16); // LW S0, 0x10(SP)
        c.SP = c.SP + 32; // ADDIU SP, SP, 0x20
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_EntityLockCamera(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)(object)m;
        // SP -= 32, Save registers
        c.SP = c.SP - 32; // ADDIU SP, SP, 0xFFE0
        pm.WriteU32(c.SP + 16, c.S0); // SW S0, 0x10(SP)
        c.S0 = c.A0; // OR S0, A0, ZERO
        pm.WriteU32(c.SP + 24, c.RA); // SW RA, 0x18(SP)
        pm.WriteU32(c.SP + 20, c.S1); // SW S1, 0x14(SP)
        c.S1 = pm.ReadU16(c.S0 + 48); // LHU S1, 0x30(S0)
        c.V0 = pm.ReadU16(c.S0 + 44); // LHU V0, 0x2C(S0)
        if (c.V0 == 0)
        {
            pm.WriteU8(c.S0 + 109, (byte)0);
        }
        else
        {
            pm.WriteU8(c.S0 + 109, (byte)0);
            c.V1 = c.S1 & 0xFFFF; // ANDI V1, S1, 0xFFFF [load delay]
            // With a nonzero step, params below 4 or above 6 go straight to the check at 0x44.
            // Params 4 and 5 go there only while the word at 0x800730C0 is zero, and params 6 is
            // handled separately.
            c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0); // SLTI V0, V1, 0x4
            if (c.V0 != 0)
            {
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0); // SLTI V0, V1, 0x6
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0); // SLTI V0, V1, 0x6
                if (c.V0 != 0)
                {
                    c.V0 = 6; // ADDIU V0, ZERO, 0x6
                }
                else
                {
                    c.V0 = 6; // ADDIU V0, ZERO, 0x6 [load delay]
                    if (c.V1 != c.V0)
                    {
                        goto L_801C4B00;
                    }
                    goto L_801C4B00_06;
                }
                c.V0 = 0x80070000; // LUI V0, 0x8007
                c.V0 = pm.ReadU32(c.V0 + 0x30C0); // LW V0, 0x30C0(V0) [load delay]
                if (c.V0 != 0)
                {
                    goto L_801C4B08_05;
                }
                goto L_801C4B00;
// For params 6, when bit 0x10 of the halfword at 0x80097490 is set, the word at 0x800730C0 is
// cleared, 0x500 is stored at 0x800730C8 and the step is advanced. While the bit is clear it falls
// through to the check at 0x44.
L_801C4B00_06:
                c.V0 = 0x80090000; // LUI V0, 0x8009
                c.V0 = pm.ReadU16(c.V0 + 0x7490); // LHU V0, 0x7490(V0) [load delay]
                c.V0 = c.V0 & 16; // ANDI V0, V0, 0x10
                if (c.V0 == 0)
                {
                    c.V0 = 0x500; // ADDIU V0, ZERO, 0x500
                }
                else
                {
                    c.V0 = 0x500; // ADDIU V0, ZERO, 0x500 [load delay]
                    c.At = 0x80070000; // LUI AT, 0x8007
                    pm.WriteU32(c.At + 0x30C0, 0);
                    c.At = 0x80070000; // LUI AT, 0x8007
                    pm.WriteU32(c.At + 0x30C8, c.V0);
                    c.V0 = pm.ReadU16(c.S0 + 44); // LHU V0, 0x2C(S0) [load delay]
                    c.V0 = c.V0 + 1; // ADDIU V0, V0, 0x1
                    pm.WriteU16(c.S0 + 44, (ushort)c.V0);
                    goto L_801C4B08_05;
                }
            }
L_801C4B00:
            c.V0 = pm.ReadU16(c.S0 + 68); // LHU V0, 0x44(S0) [load delay]
            // A zero halfword at 0x44 leaves the four stored words untouched on this call.
            if (c.V0 == 0)
            {
                goto L_801C4B08_05;
            }
            c.RA = 0x801C4A10; // JAL GetSideToPlayer
            RNO4_GetSideToPlayer(c, m); // GetSideToPlayer
            c.V1 = pm.ReadU16(c.S0 + 124); // LHU V1, 0x7C(S0)
            if (c.V1 != 0)
            {
                c.V0 = c.V0 & 2;
                c.V1 = c.V0 << 1; // SLL V1, V0, 1
            }
            else
            {
                c.V0 = c.V0 & 1;
                c.V1 = c.V0 << 2; // SLL V1, V0, 2
            }
            // Each params value owns two four-halfword entries at 0x80180CE0, and the side result
            // adds 0 or 4 halfwords to pick one. The tested bit is bit 1 when the halfword at 0x7C
            // is nonzero, and bit 0 otherwise. Example: params 2 with the bit set gives index 20,
            // which is 0x80180D08.
            c.V0 = c.S1 << 3; // SLL V0, S1, 3
            c.S1 = c.V1 + c.V0;
            c.V0 = c.S1 & 0xFFFF;
            c.V0 = c.V0 << 1; // SLL V0, V0, 1
            c.V1 = 0x80180000; // LUI V1, 0x8018
            c.V1 = c.V1 + 0xCE0; // ADDIU V1, V1, 0xCE0
            c.V0 = c.V0 + c.V1;
            // The four halfwords are widened into the words at 0x800730C0, 0x800730C4, 0x800730C8
            // and 0x800730CC, in that order.
            c.V1 = pm.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.At = 0x80070000; // LUI AT, 0x8007
            pm.WriteU32(c.At + 0x30C0, c.V1);
            c.V1 = pm.ReadU16(c.V0); // LHU V1, 0x0(V0)
            c.V0 = c.V0 + 2;
            c.At = 0x80070000; // LUI AT, 0x8007
            pm.WriteU32(c.At + 0x30C4, c.V1);
            c.V1 = pm.ReadU16(c.V0);
            c.At = 0x80070000; // LUI AT, 0x8007
            pm.WriteU32(c.At + 0x30C8, c.V1);
            c.V0 = pm.ReadU16(c.V0 + 2);
            c.At = 0x80070000; // LUI AT, 0x8007
            pm.WriteU32(c.At + 0x30CC, c.V0);
            goto L_801C4B08_05;
        }
        // Step 0 only sets up the entity; the side check and table copy start on a later call.
        c.A0 = 0x80180000; // LUI A0, 0x8018
        c.A0 = c.A0 + 0xB24; // ADDIU A0, A0, 0xB24
        c.RA = 0x801C4AA0; // JAL InitializeEntity
        RNO4_InitializeEntity(c, m); // InitializeEntity
        c.V1 = c.S1 & 0xFFFF; // ANDI V1, S1, 0xFFFF
        c.At = 0x80180000; // LUI AT, 0x8018
        c.At = c.At + c.V1;
        c.V0 = pm.ReadU8(c.At + 0xCD8); // LBU V0, 0xCD8(AT)
        // Step 0 stores the byte from 0x80180CD8 + params at 0x7C. This decides which side bit is
        // tested later and which of 0x46 and 0x47 gets the fixed 16. Nonzero puts 16 in 0x47 and
        // the 0x80180CD0 byte in 0x46; zero does the reverse.
        if (c.V0 == 0)
        {
            pm.WriteU16(c.S0 + 124, (ushort)c.V0); // SH V0, 0x7C(S0)
        }
        else
        {
            pm.WriteU16(c.S0 + 124, (ushort)c.V0); // SH V0, 0x7C(S0) [load delay]
            c.At = 0x80180000; // LUI AT, 0x8018
            c.At = c.At + c.V1;
            c.V1 = pm.ReadU8(c.At + 0xCD0);
            c.V0 = 16; // ADDIU V0, ZERO, 0x10
            pm.WriteU8(c.S0 + 71, (byte)c.V0); // SB V0, 0x47(S0)
            pm.WriteU8(c.S0 + 70, (byte)c.V1); // SB V1, 0x46(S0)
            goto L_801C4B08_05;
        }
        c.V0 = 16; // ADDIU V0, ZERO, 0x10
        pm.WriteU8(c.S0 + 70, (byte)c.V0); // SB V0, 0x46(S0)
        c.At = 0x80180000; // LUI AT, 0x8018
        c.At = c.At + c.V1;
        c.V0 = pm.ReadU8(c.At + 0xCD0); // LBU V0, 0xCD0(AT)
        pm.WriteU8(c.S0 + 71, (byte)c.V0); // SB V0, 0x47(S0)
// Every path, the step-0 one included, ends here so that RA, S0, S1 and SP are restored to match
// the 32-byte prologue.
L_801C4B08_05:
        c.RA = pm.ReadU32(c.SP + 24); // LW RA, 0x18(SP)
        c.S1 = pm.ReadU32(c.SP + 20); // LW S1, 0x14(SP)
        c.S0 = pm.ReadU32(c.SP + 16); // LW S0, 0x10(SP)
        c.SP = c.SP + 32; // ADDIU SP, SP, 0x20
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C4B0C(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)(object)m;
        //SP += 0xFFD8; Stack allocation 40 bytes
        c.SP = c.SP - 40; // ADDIU SP, SP, 0xFFD8
        // Save entity to S1
        pm.WriteU32(c.SP + 20, c.S1); // SW S1, 0x14(SP)
        c.S1 = c.A0; // ENTITY REG | OR S1, A0, ZERO
        pm.WriteU32(c.SP + 32, c.RA); // SW RA, 0x20(SP)
        pm.WriteU32(c.SP + 28, c.S3); // SW S3, 0x1C(SP)
        pm.WriteU32(c.SP + 24, c.S2); // SW S2, 0x18(SP)
        pm.WriteU32(c.SP + 16, c.S0); // SW S0, 0x10(SP)
        c.V0 = pm.ReadU16(c.S1 + 48); // LHU V0, 0x30(S1)
        c.V1 = pm.ReadU16(c.S1 + 44); // LHU V1, 0x2C(S1)
        if (c.V1 != 0)
        {
            // Type = params >> 12, so only the top four bits select the row in each per-type
            // table. Byte tables are indexed by type, halfword tables by type × 2, and word tables
            // by type × 4.
            c.S0 = c.V0 >> 12; // SRL S0, V0, 12
        }
        else
        {
            c.S0 = c.V0 >> 12; // SRL S0, V0, 12
            c.A0 = 0x80180000; // LUI A0, 0x8018
            c.A0 = c.A0 + 0xADC; // ADDIU A0, A0, 0xADC
            c.RA = 0x801C4B4C; // JAL InitializeEntity
            RNO4_InitializeEntity(c, m); // InitializeEntity
            c.V0 = 0x80090000; // LUI V0, 0x8009
            c.V0 = pm.ReadU16(c.V0 + 0x7408); // LHU V0, 0x7408(V0)
            c.A0 = c.S0 & 0xFFFF; // ANDI A0, S0, 0xFFFF
            // 0x24 starts 0x14 below the halfword at 0x80097408.
            c.V0 = c.V0 - 0x14; // ADDIU V0, V0, 0xFFEC
            pm.WriteU16(c.S1 + 36, (ushort)c.V0); // SH V0, 0x24(S1)
            c.At = 0x80180000; // LUI AT, 0x8018
            c.At = c.At + c.A0;
            c.V0 = pm.ReadU8(c.At + 0xE20); // LBU V0, 0xE20(AT)
            pm.WriteU8(c.S1 + 24, (byte)c.V0); // SB V0, 0x18(S1)
            c.At = 0x80180000; // LUI AT, 0x8018
            c.At = c.At + c.A0;
            c.V0 = pm.ReadU8(c.At + 0xDCC); // LBU V0, 0xDCC(AT)
            c.V1 = c.A0 << 1; // SLL V1, A0, 1
            pm.WriteU8(c.S1 + 71, (byte)c.V0); // SB V0, 0x47(S1)
            c.At = 0x80180000; // LUI AT, 0x8018
            c.At = c.At + c.V1;
            c.V0 = pm.ReadU16(c.At + 0xDF8); // LHU V0, 0xDF8(AT)
            pm.WriteU16(c.S1 + 84, (ushort)c.V0); // SH V0, 0x54(S1)
            c.At = 0x80180000; // LUI AT, 0x8018
            c.At = c.At + c.V1;
            c.V0 = pm.ReadU16(c.At + 0xE0C); // LHU V0, 0xE0C(AT)
            pm.WriteU16(c.S1 + 90, (ushort)c.V0); // SH V0, 0x5A(S1)
            c.At = 0x80180000; // LUI AT, 0x8018
            c.At = c.At + c.V1;
            c.V0 = pm.ReadU16(c.At + 0xDE4); // LHU V0, 0xDE4(AT)
            pm.WriteU16(c.S1 + 22, (ushort)c.V0); // SH V0, 0x16(S1)
            c.At = 0x80180000; // LUI AT, 0x8018
            c.At = c.At + c.V1;
            c.V0 = pm.ReadU16(c.At + 0xE2C); // LHU V0, 0xE2C(AT)
            if (c.A0 != 0)
            {
                pm.WriteU16(c.S1 + 18, (ushort)c.V0); // SH V0, 0x12(S1)
            }
            else
            {
                // Only type 0 also gets 4 at 0x19 and 0x800 at 0x1E.
                pm.WriteU16(c.S1 + 18, (ushort)c.V0); // SH V0, 0x12(S1)
                c.V0 = 4; // ADDIU V0, ZERO, 0x4
                pm.WriteU8(c.S1 + 25, (byte)c.V0); // SB V0, 0x19(S1)
                c.V0 = 0x800; // ADDIU V0, ZERO, 0x800
                pm.WriteU16(c.S1 + 30, (ushort)c.V0); // SH V0, 0x1E(S1)
            }
        }
        c.S2 = c.S0 & 0xFFFF; // ANDI S2, S0, 0xFFFF
        c.S3 = c.S2 << 2; // SLL S3, S2, 2
        c.At = 0x80180000; // LUI AT, 0x8018
        c.At = c.At + c.S3;
        c.A0 = pm.ReadU32(c.At + 0xDA4); // LW A0, 0xDA4(AT)
        c.A1 = c.S1; // OR A1, S1, ZERO
        c.RA = 0x801C4C04; // JAL AnimateEntity
        RNO4_AnimateEntity(c, m); // AnimateEntity
        c.V0 = pm.ReadU16(c.S1 + 68); // LHU V0, 0x44(S1)
        // A nonzero halfword at 0x44 starts the break; otherwise only the animation runs.
        if (c.V0 != 0)
        {
            c.A0 = 0x80080000; // LUI A0, 0x8008
            c.A0 = c.A0 - 0x27A8; // ADDIU A0, A0, 0xD858
            // AllocEntity is given the range A0 to A0 + 0x1780. A zero result skips setting up the
            // child, but the break still goes on.
            c.A1 = c.A0 + 0x1780; // ADDIU A1, A0, 0x1780
            c.RA = 0x801C4C24; // JAL AllocEntity
            RNO4_AllocEntity(c, m); // AllocEntity
            c.S0 = c.V0; // OR S0, V0, ZERO
            if (c.S0 == 0)
            {
                c.A0 = 2; // ADDIU A0, ZERO, 0x2 [load delay]
            }
            else
            {
                c.A0 = 2; // ADDIU A0, ZERO, 0x2 [load delay]
                c.A1 = c.S0; // OR A1, S0, ZERO
                c.RA = 0x801C4C38; // JAL CreateEntityFromCurrentEntity
                RNO4_CreateEntityFromCurrentEntity(c, m); // CreateEntityFromCurrentEntity
                c.At = 0x80180000; // LUI AT, 0x8018
                c.At = c.At + c.S2;
                c.V0 = pm.ReadU8(c.At + 0xDD8); // LBU V0, 0xDD8(AT)
                pm.WriteU16(c.S0 + 48, (ushort)c.V0); // SH V0, 0x30(S0)
            }
            // Types 0 to 9 take a handler from the word table at 0x801C4474. Types 10 and up fall
            // through to the call with 0x634 and then the item drop.
            c.V0 = (uint)(c.S2 < 10 ? 1 : 0); // SLTIU V0, S2, 0xA
            if (c.V0 != 0)
            {
                c.At = 0x801C0000; // LUI AT, 0x801C
                c.At = c.At + c.S3;
                c.V0 = pm.ReadU32(c.At + 0x4474); // LW V0, 0x4474(AT)
                switch (c.V0)
                {
                    case 0x801C4C70: goto L_801C4C70;
                    case 0x801C4C7C: goto L_801C4C7C;
                    case 0x801C4CBC: goto L_801C4CBC;
                    case 0x801C4D20: goto L_801C4D20;
                    case 0x801C4D34: goto L_801C4D34;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
// Clears 0x19 and 0x1E, then shares the 0x634 call and the item drop.
L_801C4C70:
                pm.WriteU8(c.S1 + 25, (byte)0); // SB ZERO, 0x19(S1) [load delay]
                pm.WriteU16(c.S1 + 30, (ushort)0); // SH ZERO, 0x1E(S1)
                goto L_801C4D20;
// Spawns with argument 0x3C and child params 0x100 from the second range, then calls with 0x61D
// before the item drop.
L_801C4C7C:
                c.A0 = 0x80080000; // LUI A0, 0x8008
                c.A0 = c.A0 - 0x56A8; // ADDIU A0, A0, 0xA958
                c.A1 = c.A0 + 0x1780; // ADDIU A1, A0, 0x1780
                c.RA = 0x801C4C8C; // JAL AllocEntity
                RNO4_AllocEntity(c, m); // AllocEntity
                c.S0 = c.V0; // OR S0, V0, ZERO
                if (c.S0 != 0)
                {
                    c.A0 = 0x3C; // ADDIU A0, ZERO, 0x3C
                    c.A1 = c.S0; // OR A1, S0, ZERO
                    c.RA = 0x801C4CA4; // JAL CreateEntityFromCurrentEntity
                    RNO4_CreateEntityFromCurrentEntity(c, m); // CreateEntityFromCurrentEntity
                    c.V0 = 0x100; // ADDIU V0, ZERO, 0x100
                    pm.WriteU16(c.S0 + 48, (ushort)c.V0); // SH V0, 0x30(S0)
                }
                c.V0 = 0x80040000; // LUI V0, 0x8004
                c.V0 = pm.ReadU32(c.V0 - 0x3824); // LW V0, 0xC7DC(V0)
                c.A0 = 0x61D; // ADDIU A0, ZERO, 0x61D
                goto L_801C4D2C;
// This type takes the place of the item drop. It spawns with argument 12, passing on the low nine
// bits of params, marks the entity not to respawn, destroys it and exits without
// ReplaceBreakableWithItemDrop.
L_801C4CBC:
                c.V0 = 0x80040000; // LUI V0, 0x8004
                c.V0 = pm.ReadU32(c.V0 - 0x3824); // LW V0, 0xC7DC(V0)
                c.A0 = 0x61D; // ADDIU A0, ZERO, 0x61D [load delay]
                c.RA = 0x801C4CD0; // JAL v0
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x80080000; // LUI A0, 0x8008
                c.A0 = c.A0 - 0x56A8; // ADDIU A0, A0, 0xA958
                c.A1 = c.A0 + 0x1780; // ADDIU A1, A0, 0x1780
                c.RA = 0x801C4CE0; // JAL AllocEntity
                RNO4_AllocEntity(c, m); // AllocEntity
                c.S0 = c.V0; // OR S0, V0, ZERO
                if (c.S0 == 0)
                {
                    c.A0 = 12; // ADDIU A0, ZERO, 0xC
                }
                else
                {
                    c.A0 = 12; // ADDIU A0, ZERO, 0xC [load delay]
                    c.A1 = c.S1; // OR A1, S1, ZERO
                    c.A2 = c.S0; // OR A2, S0, ZERO
                    c.RA = 0x801C4CF8; // JAL CreateEntityFromEntity
                    RNO4_CreateEntityFromEntity(c, m); // CreateEntityFromEntity
                    c.V0 = pm.ReadU16(c.S1 + 48); // LHU V0, 0x30(S1)
                    c.V0 = c.V0 & 0x1FF; // ANDI V0, V0, 0x1FF
                    pm.WriteU16(c.S0 + 48, (ushort)c.V0); // SH V0, 0x30(S0)
                }
                c.A0 = c.S1; // OR A0, S1, ZERO
                c.RA = 0x801C4D10; // JAL PreventEntityFromRespawning
                RNO4_PreventEntityFromRespawning(c, m); // PreventEntityFromRespawning
                // Destroy Entity
                c.A0 = c.S1;
                c.RA = 0x801C4D18; // JAL DestroyEntity
                DestroyEntity_rno4(c, m); // DestroyEntity
                goto L_801C4D3C;
            }
L_801C4D20:
            c.V0 = 0x80040000; // LUI V0, 0x8004
            c.V0 = pm.ReadU32(c.V0 - 0x3824); // LW V0, 0xC7DC(V0)
            c.A0 = 0x634; // ADDIU A0, ZERO, 0x634
L_801C4D2C:
            c.RA = 0x801C4D34; // JAL v0
            Dispatcher.Call(c, m, c.V0);
L_801C4D34:
            c.A0 = c.S1; // OR A0, S1, ZERO
            c.RA = 0x801C4D3C; // JAL ReplaceBreakableWithItemDrop
            RNO4_ReplaceBreakableWithItemDrop(c, m); // ReplaceBreakableWithItemDrop
        }
// This is reached both normally and after DestroyEntity. The restore offsets must match the
// 40-byte prologue.
L_801C4D3C:
        // Restore & return
        c.RA = pm.ReadU32(c.SP + 32); // LW RA, 0x20(SP)
        c.S3 = pm.ReadU32(c.SP + 28); // LW S3, 0x1C(SP)
        c.S2 = pm.ReadU32(c.SP + 24); // LW S2, 0x18(SP)
        c.S1 = pm.ReadU32(c.SP + 20); // LW S1, 0x14(SP)
        c.S0 = pm.ReadU32(c.SP + 16); // LW S0, 0x10(SP)
        c.SP = c.SP + 40; // ADDIU SP, SP, 0x28
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C4D5C(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)(object)m;
        c.SP = c.SP - 64; // ADDIU SP, SP, 0xFFC0
        pm.WriteU32(c.SP + 56, c.S0); // SW S0, 0x38(SP)
        c.S0 = c.A0; // Entity
        pm.WriteU32(c.SP + 60, c.RA); // SW RA, 0x3C(SP)
        c.V0 = pm.ReadU16(c.S0 + 44); // LHU V0, 0x2C(S0)
        if (c.V0 == 0)
        {
            c.A0 = 0x80180000; // LUI A0, 0x8018
            c.A0 = c.A0 + 0xB0C; // ADDIU A0, A0, 0xB0C
            c.RA = 0x801C4D8C; // JAL InitializeEntity
            RNO4_InitializeEntity(c, m); // InitializeEntity
            // Only the low 16 bits, 0x8009, are stored.
            c.V0 = 0xFFFF8009;
            pm.WriteU16(c.S0 + 84, (ushort)c.V0); // SH V0, 0x54(S0)
            c.V0 = 0x5B; // ADDIU V0, ZERO, 0x5B
            pm.WriteU16(c.S0 + 90, (ushort)c.V0); // SH V0, 0x5A(S0)
            c.V0 = 0x25D; // ADDIU V0, ZERO, 0x25D
            pm.WriteU16(c.S0 + 22, (ushort)c.V0); // SH V0, 0x16(S0)
            c.V0 = 0x15; // ADDIU V0, ZERO, 0x15
            pm.WriteU16(c.S0 + 86, (ushort)c.V0); // SH V0, 0x56(S0)
            c.V0 = 0x6A; // ADDIU V0, ZERO, 0x6A
            pm.WriteU16(c.S0 + 36, (ushort)c.V0); // SH V0, 0x24(S0)
            // The step becomes 0x100, not 1, so this block runs only on the first call; later
            // calls change nothing.
            c.V0 = 0x100; // ADDIU V0, ZERO, 0x100
            pm.WriteU16(c.S0 + 44, (ushort)c.V0); // SH V0, 0x2C(S0)
        }
        c.RA = pm.ReadU32(c.SP + 60); // LW RA, 0x3C(SP)
        c.S0 = pm.ReadU32(c.SP + 56); // LW S0, 0x38(SP)
        c.SP = c.SP + 64; // ADDIU SP, SP, 0x40
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C4DD0(CpuContext c, IMemory m)
    {
        // A false result from the widescreen hook skips the original body entirely; true runs it.
        if (!PreHook.Run((Func<CpuContext, IMemory, bool>)WidescreenPatch.WaterSurface801C4DD0Wide_rno4Hook, c, m))
        {
            return;
        }
        func_801C4DD0_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C4DD0_Impl(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)(object)m;
        // Water surface
        c.SP = c.SP - 32; // ADDIU SP, SP, 0xFFE0
        pm.WriteU32(c.SP + 20, c.S1); // SW S1, 0x14(SP)
        c.S1 = c.A0; // Entity
        pm.WriteU32(c.SP + 28, c.RA); // SW RA, 0x1C(SP)
        pm.WriteU32(c.SP + 24, c.S2); // SW S2, 0x18(SP)
        pm.WriteU32(c.SP + 16, c.S0); // SW S0, 0x10(SP)
        c.V0 = pm.ReadU16(c.S1 + 44); // LHU V0, 0x2C(S1)
        if (c.V0 == 0)
        {
            c.A0 = 0x80180000; // LUI A0, 0x8018
            c.A0 = c.A0 + 0xB0C; // ADDIU A0, A0, 0xB0C
            c.RA = 0x801C4E08; // JAL InitializeEntity
            RNO4_InitializeEntity(c, m); // InitializeEntity
            c.A0 = 4; // ADDIU A0, ZERO, 0x4
            c.V0 = 4; // ADDIU V0, ZERO, 0x4 [load delay]
            pm.WriteU16(c.S1 + 84, (ushort)0); // SH ZERO, 0x54(S1)
            pm.WriteU16(c.S1 + 128, (ushort)c.V0); // SH V0, 0x80(S1)
            c.V0 = 0x80040000; // LUI V0, 0x8004
            c.V0 = pm.ReadU32(c.V0 - 0x3848); // LW V0, 0xC7B8(V0)
            c.A1 = 0x10; // ADDIU A1, ZERO, 0x10
            c.RA = 0x801C4E2C; // JAL v0
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits so that 0xFFFF compares equal to -1. That
            // value destroys the entity and skips the per-call drawing.
            c.V0 = c.V0 << 16; // SLL V0, V0, 16
            c.A0 = (uint)((int)c.V0 >> 16); // SRA A0, V0, 16
            c.V0 = 0xFFFFFFFF; // ADDIU V0, ZERO, 0xFFFF
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1; // SLL V0, A0, 1
            }
            else
            {
                c.V0 = c.A0 << 1; // SLL V0, A0, 1
                c.A0 = c.S1; // OR A0, S1, ZERO
                c.RA = 0x801C4E48; // JAL DestroyEntity
                DestroyEntity_rno4(c, m); // DestroyEntity
                goto LAB_801C5048;
            }
            // Primitive address = 0x80086FEC + 52 × index, built as (2i + i) × 4 + i, then × 4.
            // Example: index 5 gives 0x800870F0.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2; // SLL V0, V0, 2
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2; // SLL V0, V0, 2
            c.V1 = 0x80080000; // LUI V1, 0x8008
            c.V1 = c.V1 + 0x6FEC; // ADDIU V1, V1, 0x6FEC
            c.S0 = c.V0 + c.V1;
            c.V0 = pm.ReadU32(c.S1 + 52); // LW V0, 0x34(S1)
            c.V1 = 0x800000; // LUI V1, 0x80
            // The index is kept at 0x64 and the chain head at 0x7C. The phase at 0x82 starts at 0,
            // and bit 0x800000 is set in the word at 0x34.
            pm.WriteU32(c.S1 + 100, c.A0); // SW A0, 0x64(S1)
            pm.WriteU32(c.S1 + 124, c.S0); // SW S0, 0x7C(S1)
            pm.WriteU16(c.S1 + 130, (ushort)0); // SH ZERO, 0x82(S1)
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0)
            {
                pm.WriteU32(c.S1 + 52, c.V0); // SW V0, 0x34(S1)
            }
            else
            {
                pm.WriteU32(c.S1 + 52, c.V0); // SW V0, 0x34(S1)
                c.A1 = 0xF; // ADDIU A1, ZERO, 0xF
                c.A0 = 0x5E; // ADDIU A0, ZERO, 0x5E
                c.V1 = 0x9E; // ADDIU V1, ZERO, 0x9E [load delay]
                c.V0 = 8; // ADDIU V0, ZERO, 0x8
                // Walks the chain through the next pointer at offset 0 until it reads 0, giving
                // every primitive the same starting fields.
                do
                {
                    Interrupts.Poll(c, m);
                    pm.WriteU16(c.S0 + 0x1A, (ushort)c.A1); // SH A1, 0x1A(S0)
                    pm.WriteU16(c.S0 + 14, (ushort)c.A0); // SH A0, 0xE(S0)
                    pm.WriteU16(c.S0 + 38, (ushort)c.V1); // SH V1, 0x26(S0)
                    pm.WriteU16(c.S0 + 50, (ushort)c.V0); // SH V0, 0x32(S0)
                    c.S0 = pm.ReadU32(c.S0); // LW S0, 0x0(S0)
                } while (c.S0 != 0);
            }
        }
        c.A0 = 0x80180000; // LUI A0, 0x8018
        c.A0 = c.A0 + 0x1088; // ADDIU A0, A0, 0x1088
        c.S0 = pm.ReadU32(c.S1 + 124); // LW S0, 0x7C(S1)
        c.A1 = c.S1; // OR A1, S1, ZERO
        c.RA = 0x801C4ED0; // JAL AnimateEntity
        RNO4_AnimateEntity(c, m); // AnimateEntity
        c.V0 = pm.ReadU16(c.S1 + 48); // LHU V0, 0x30(S1)
        c.V1 = pm.ReadU8(c.S1 + 48); // LBU V1, 0x30(S1)
        c.A0 = 0x80070000; // LUI A0, 0x8007
        c.A0 = (uint)(short)pm.ReadU16(c.A0 + 0x308E); // LH A0, 0x308E(A0)
        c.T7 = 0x80070000; // LUI T7, 0x8007
        c.T7 = (uint)(short)pm.ReadU16(c.T7 + 0x3092); // LH T7, 0x3092(T7)
        c.T4 = c.V0 >> 8; // SRL T4, V0, 8
        c.V0 = c.V1 << 2; // SLL V0, V1, 2
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1; // SLL V0, V0, 1
        c.V1 = 0x80180000; // LUI V1, 0x8018
        c.V1 = c.V1 + 0x1094; // ADDIU V1, V1, 0x1094
        c.A2 = c.V0 + c.V1;
        c.T3 = c.A0 - 0x10; // ADDIU T3, A0, 0xFFF0
        c.V0 = (uint)(short)pm.ReadU16(c.S1 + 0x56); // LH V0, 0x56(S1)
        c.V1 = 0x80180000; // LUI V1, 0x8018
        c.V1 = c.V1 + 0x1070; // ADDIU V1, V1, 0x1070
        c.V0 = c.V0 << 2; // SLL V0, V0, 2
        // The signed halfword at 0x56 picks a 4-byte entry. Byte 0 is added to every u, byte 1 is
        // the top v, and byte 1 plus 1 is the bottom v.
        c.T2 = c.V0 + c.V1;
        c.V0 = pm.ReadU8(c.T2 + 0x1); // LBU V0, 0x1(T2)
        // The high byte of params is the number of 10-byte segment records and the low byte picks
        // the first one, at 0x80181094 + 10 × low byte. Example: params 0x0302 draws three records
        // starting at 0x801810A8. A count of zero skips the loop.
        if ((int)c.T4 <= 0)
        {
            c.T8 = c.A0 + 0x110; // ADDIU T8, A0, 0x110
        }
        else
        {
            c.T8 = c.A0 + 0x110; // ADDIU T8, A0, 0x110
            c.T9 = 0x82080000; // LUI T9, 0x8208
            c.T9 = c.T9 | 0x2083; // ORI T9, T9, 0x2083
            c.S2 = 0x7E; // ADDIU S2, ZERO, 0x7E
            c.T6 = c.V0; // OR T6, V0, ZERO
            c.T5 = c.V0 + 1; // ADDIU T5, V0, 0x1
            do
            {
                Interrupts.Poll(c, m);
                // Records are read as +0 left x, +2 width, +4 y and +8 speed; the halfword at +6
                // is not read here. Every path leaves A2 at the next record, 10 bytes on, whether
                // the segment is drawn or skipped.
                c.A1 = (uint)(short)pm.ReadU16(c.A2); // LH A1, 0x0(A2)
                c.A2 = c.A2 + 2; // ADDIU A2, A2, 0x2
                c.V0 = (uint)(short)pm.ReadU16(c.A2); // LH V0, 0x2(A2)
                c.A3 = c.A1 + c.V0; // ADDU A3, A1, V0
                // A segment is drawn only if it overlaps x from the 0x8007308E value minus 0x10 to
                // plus 0x110, and its y lies from the 0x80073092 value minus 4 to plus 0xE0. Both
                // x edges are clipped to that range below.
                c.V0 = (uint)((int)c.T3 < (int)c.A3 ? 1 : 0); // SLT V0, T3, A3
                if (c.V0 == 0)
                {
                    c.A2 = c.A2 + 2; // ADDIU A2, A2, 0x2
                }
                else
                {
                    c.A2 = c.A2 + 2; // ADDIU A2, A2, 0x2
                    c.V0 = (uint)((int)c.T8 < (int)c.A1 ? 1 : 0); // SLT V0, T8, A1
                    if (c.V0 == 0)
                    {
                        c.V0 = c.T7 - 0x4; // ADDIU V0, T7, 0xFFFC
                        goto LAB_801C5014;
                    }
                    c.V0 = c.T7 - 0x4; // ADDIU V0, T7, 0xFFFC
                }
                c.A2 = c.A2 + 6; // ADDIU A2, A2, 0x6
                goto LAB_801C5098;
LAB_801C5014:
                c.T0 = (uint)(short)pm.ReadU16(c.A2); // LH T0, 0x0(A2)
                c.V0 = (uint)((int)c.T0 < (int)c.V0 ? 1 : 0); // SLT V0, T0, V0
                if (c.V0 != 0)
                {
                    c.A2 = c.A2 + 2; // ADDIU A2, A2, 0x2
                }
                else
                {
                    c.A2 = c.A2 + 2; // ADDIU A2, A2, 0x2
                    c.V0 = c.T7 + 0xE0; // ADDIU V0, T7, 0xE0
                    c.V0 = (uint)((int)c.V0 < (int)c.T0 ? 1 : 0); // SLT V0, V0, T0
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)((int)c.A1 < (int)c.T3 ? 1 : 0); // SLT V0, A1, T3
                        goto LAB_801C5040;
                    }
                    c.V0 = (uint)((int)c.A1 < (int)c.T3 ? 1 : 0); // SLT V0, A1, T3
                }
                c.A2 = c.A2 + 4; // ADDIU A2, A2, 0x4
                goto LAB_801C5098;
LAB_801C5040:
                c.A2 = c.A2 + 2; // ADDIU A2, A2, 0x2
                c.A0 = (uint)(short)pm.ReadU16(c.A2); // LH A0, 0x0(A2)
                c.A2 = c.A2 + 2; // ADDIU A2, A2, 0x2
                if (c.V0 == 0)
                {
                    c.T0 = c.T0 - c.T7; // SUBU T0, T0, T7
                }
                else
                {
                    c.T0 = c.T0 - c.T7; // SUBU T0, T0, T7 [load delay]
                    c.A1 = c.T3;
                }
                c.V0 = (uint)((int)c.T8 < (int)c.A3 ? 1 : 0); // SLT V0, T8, A3 [load delay]
                if (c.V0 != 0)
                {
                    c.A3 = c.T8; // OR A3, T8, ZERO
                }
                if (c.A0 == 0)
                {
                    c.V0 = c.A1 >> 1; // SRA V0, A1, 1
                }
                else
                {
                    c.V0 = c.A1 >> 1; // SRA V0, A1, 1
                    // The scroll phase at 0x82 grows by the record's speed on each call and is
                    // stored back cut to 16 bits. It is subtracted from the left edge before the
                    // modulo, which shifts the texture. Example: left edge 300 with phase 10 gives
                    // 290, and 290 minus 252 leaves 38.
                    c.V1 = pm.ReadU16(c.S1 + 130); // LHU V1, 0x82(S1)
                    c.V1 = c.V1 + c.A0; // ADDU V1, V1, A0
                    c.A0 = c.V1 << 16; // SLL A0, V1, 16
                    c.A0 = (uint)((int)c.A0 >> 16); // SRA A0, A0, 16
                    c.A0 = c.A1 - c.A0; // SUBU A0, A1, A0
                    c.V0 = c.A0 >> 1; // SRA V0, A0, 1
                    // The multiply by 0x82082083 keeps only HI, and HI shifted right by 5 is the
                    // halved x divided by 63. The next lines subtract 126 times that quotient from
                    // x, which gives x modulo 126. Example: 300 halved is 150, 150/63 is 2, and
                    // 300 minus 252 leaves 48.
                    ulong t = (ulong)c.V0 * (ulong)c.T9;
                    c.LO = (uint)t;
                    c.HI = (uint)(t >> 32);
                    pm.WriteU16(c.S1 + 130, (ushort)c.V1); // SH V1, 0x82(S1)
                    c.V0 = c.HI; // MFHI V0
                    c.V1 = c.V0 >> 5; // SRA V1, V0, 5 [load delay]
                    c.V0 = c.V1 << 6; // SLL V0, V1, 6
                    c.V0 = c.V0 - c.V1; // SUBU V0, V0, V1
                    c.V0 = c.V0 << 1; // SLL V0, V0, 1
                    c.V1 = c.A0 - c.V0; // SUBU V1, A0, V0
                    goto LAB_801C50B8;
                }
                ulong u = (ulong)c.V0 * (ulong)c.T9;
                c.LO = (uint)u;
                c.HI = (uint)(u >> 32);
                c.V0 = c.HI; // MFHI V0
                c.V1 = c.V0 >> 5; // SRA V1, V0, 5 [load delay]
                c.V0 = c.V1 << 6; // SLL V0, V1, 6
                c.V0 = c.V0 - c.V1; // SUBU V0, V0, V1
                c.V0 = c.V0 << 1; // SLL V0, V0, 1
                c.V1 = c.A1 - c.V0; // SUBU V1, A1, V0
// From here A3 is the clipped width. A1 becomes the left edge relative to the halfword at
// 0x8007308E, since x minus 0x10 minus (that value minus 0x10) is x minus that value. T1 and T0 =
// T1 + 1 are the top and bottom rows, so each strip is one row high.
LAB_801C50B8:
                c.A3 = c.A3 - c.A1;
                c.V0 = c.A1 - 0x10;
                c.A1 = c.V0 - c.T3;
                c.T1 = c.T0; // OR T1, T0, ZERO
                c.V0 = pm.ReadU8(c.T2 + 0x0); // LBU V0, 0x0(T2)
                c.T0 = c.T0 + 1; // ADDIU T0, T0, 0x1 [load delay]
                c.V1 = c.V1 + c.V0; // ADDU V1, V1, V0
                c.V0 = c.V1; // OR V0, V1, ZERO
                // Each pass fills one primitive covering at most the rest of the 126-wide tile.
                // The step is 126 minus the current u offset, cut down to the remaining width.
                // After the first pass the offset falls back to the base u, so later pieces start
                // at the tile's left edge. The loop ends only when A3 reaches exactly 0, and it
                // fills at least one primitive even when the clipped width is zero.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Corners sit 0xC apart from 0x8, with x, y, u and v at +0, +2, +4 and +5. The
                    // left corners are at 0x8 and 0x20, and the right corners at 0x14 and 0x2C.
                    // Top rows take T1 and v = T6; bottom rows take T0 and v = T5.
                    pm.WriteU8(c.S0 + 0x24, (byte)c.V0); // SB V0, 0x24(S0) [load delay]
                    pm.WriteU8(c.S0 + 0xC, (byte)c.V0); // SB V0, 0xC(S0)
                    c.V0 = pm.ReadU8(c.T2 + 0x0); // LBU V0, 0x0(T2)
                    c.V0 = c.V1 - c.V0;
                    c.A0 = c.S2 - c.V0;
                    c.V0 = (uint)((int)c.A3 < (int)c.A0 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 + c.A0;
                    }
                    else
                    {
                        c.V0 = c.V1 + c.A0;
                        c.A0 = c.A3; // OR A0, A3, ZERO
                        c.V0 = c.V1 + c.A0;
                    }
                    c.V1 = c.A1;
                    c.A1 = c.A1 + c.A0;
                    pm.WriteU8(c.S0 + 48, (byte)c.V0);
                    pm.WriteU8(c.S0 + 24, (byte)c.V0); // SB V0, 0x18(S0)
                    c.V0 = c.A1; // OR V0, A1, ZERO
                    c.A3 = c.A3 - c.A0;
                    pm.WriteU8(c.S0 + 25, (byte)c.T6); // SB T6, 0x19(S0) [load delay]
                    pm.WriteU8(c.S0 + 13, (byte)c.T6); // SB T6, 0xD(S0)
                    pm.WriteU8(c.S0 + 49, (byte)c.T5); // SB T5, 0x31(S0)
                    pm.WriteU8(c.S0 + 37, (byte)c.T5); // SB T5, 0x25(S0)
                    pm.WriteU16(c.S0 + 32, (ushort)c.V1); // SH V1, 0x20(S0)
                    pm.WriteU16(c.S0 + 8, (ushort)c.V1); // SH V1, 0x8(S0)
                    pm.WriteU16(c.S0 + 44, (ushort)c.V0); // SH V0, 0x2C(S0)
                    pm.WriteU16(c.S0 + 20, (ushort)c.V0); // SH V0, 0x14(S0)
                    c.V1 = pm.ReadU8(c.T2 + 0x0); // LBU V1, 0x0(T2)
                    c.V0 = 0x13; // ADDIU V0, ZERO, 0x13
                    pm.WriteU16(c.S0 + 22, (ushort)c.T1); // SH T1, 0x16(S0)
                    pm.WriteU16(c.S0 + 10, (ushort)c.T1); // SH T1, 0xA(S0)
                    pm.WriteU16(c.S0 + 46, (ushort)c.T0); // SH T0, 0x2E(S0)
                    pm.WriteU16(c.S0 + 34, (ushort)c.T0); // SH T0, 0x22(S0)
                    pm.WriteU16(c.S0 + 50, (ushort)c.V0); // SH V0, 0x32(S0) [load delay]
                    c.S0 = pm.ReadU32(c.S0);
                    if (c.A3 == 0)
                    {
                        break;
                    }
                    c.V0 = c.V1; // OR V0, V1, ZERO
                }
                c.V0 = c.V1; // OR V0, V1, ZERO
LAB_801C5098:
                c.T4 = c.T4 - 1; // ADDIU T4, T4, 0xFFFF
            } while ((int)c.T4 > 0); // BGTZ T4
        }
        // Primitives not filled on this call get 0x32 = 8, the value set in step 0, while filled
        // ones got 0x13. Without this, leftovers from a call that drew more strips would keep
        // 0x13.
        if (c.S0 == 0)
        {
            // BEQZ S0
            c.V0 = 8; // ADDIU V0, ZERO, 0x8
        }
        else
        {
            c.V0 = 8; // ADDIU V0, ZERO, 0x8
            do
            {
                Interrupts.Poll(c, m);
                pm.WriteU16(c.S0 + 0x32, (ushort)c.V0); // SH V0, 0x32(S0)
                c.S0 = pm.ReadU32(c.S0); // LW S0, 0x0(S0)
            } while (c.S0 != 0);
        }
LAB_801C5048:
        // RESTORE
        c.RA = pm.ReadU32(c.SP + 28); // LW RA, 0x1C(SP)
        c.S2 = pm.ReadU32(c.SP + 24); // LW S2, 0x18(SP)
        c.S1 = pm.ReadU32(c.SP + 20); // LW S1, 0x14(SP)
        c.S0 = pm.ReadU32(c.SP + 16); // LW S0, 0x10(SP)
        c.SP = c.SP + 32; // ADDIU SP, SP, 0x20
    }
}
