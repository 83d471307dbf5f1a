/*
 * Two per-frame entity routines that work on entity records in emulated memory through a register
 * context, and each keeps the callee-saved register convention with a stack frame. The first sets
 * its record up on first entry, when the step field at 0x2C is zero. After that, every call copies
 * two words from a record linked at 0x80, grows 0x1A and 0x1C by 6, and lowers the byte at 0x6C by
 * 4, destroying the entity once that byte is below 32. The second jumps on its step through an
 * address table in memory to one of several phases: setup, steering toward the point at 0x8A/0x8E,
 * snapping to it, or a sub-stepped phase that spawns children. Every phase that returns to this
 * method then goes through a shared tail that fills 0x10 and 0x12 from the angle at 0x1E.
 */
namespace Recompiled;
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_te1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_EntitySpectralSwordAura(CpuContext c, IMemory m)
    {
        // The cast needs m to be a PSMemory, or it throws InvalidCastException.
        PSMemory psm = (PSMemory)m;

        // Reserves 24 bytes and saves S0 and RA at +16 and +20; each path restores them before
        // returning.
        c.SP = c.SP - 24;
        psm.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        psm.WriteU32((c.SP + 20), c.RA);
        // A nonzero step means setup is already done, so only the per-frame part runs.
        c.V0 = psm.ReadU16(c.S0 + 0x2C);
        if (c.V0 != 0)
        {
            goto L_801D350C;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 2924;
        c.RA = 0x801D33F0;
        // The code relies on S0 still holding the entity pointer after this call.
        TE1_InitializeEntity(c, m);
        c.V0 = 1;
        psm.WriteU16((c.S0 + 0x56), (ushort)c.V0);
        c.V0 = 48;
        psm.WriteU8((c.S0 + 0x18), (byte)c.V0);
        // Both 0x1A and 0x1C start at 256 and grow by 6 on every call from here on.
        c.V0 = 256;
        psm.WriteU16((c.S0 + 0x1C), (ushort)c.V0);
        psm.WriteU16((c.S0 + 0x1A), (ushort)c.V0);
        c.V0 = 128;
        psm.WriteU8((c.S0 + 0x6C), (byte)c.V0);
        c.V0 = psm.ReadU16(c.S0 + 0x16);
        c.V1 = psm.ReadU8(c.S0 + 0x19);
        psm.WriteU16((c.S0 + 0x3C), (ushort)0);
        // Adds 13 to the halfword at 0x16 and ORs 0xB into the byte at 0x19.
        c.V0 = c.V0 + 13;
        c.V1 = c.V1 | 0xB;
        psm.WriteU16((c.S0 + 0x16), (ushort)c.V0);
        psm.WriteU8((c.S0 + 0x19), (byte)c.V1);
    L_801D350C:
        c.V1 = psm.ReadU32(c.S0 + 0x80);
        c.V0 = psm.ReadU32(c.V1 + 0);
        psm.WriteU32((c.S0 + 0), c.V0);
        c.A0 = psm.ReadU32(c.V1 + 4);
        c.V0 = psm.ReadU16(c.S0 + 0x1A);
        c.V1 = psm.ReadU8(c.S0 + 0x6C);
        c.V0 = c.V0 + 6;
        psm.WriteU16((c.S0 + 0x1A), (ushort)c.V0);
        c.V0 = psm.ReadU16(c.S0 + 0x1C);
        // Adding 252 and truncating to a byte subtracts 4. Setup sets 128 and falls through, so
        // the first call leaves 124. After 24 calls the byte is 32, which is not below 32; the
        // 25th call leaves 28 and destroys the entity.
        c.V1 = c.V1 + 252;
        psm.WriteU8((c.S0 + 0x6C), (byte)c.V1);
        c.V1 = psm.ReadU8(c.S0 + 0x6C);
        psm.WriteU32((c.S0 + 4), c.A0);
        // The new 0x1C value is computed before the test and stored on both branches, so it still
        // grows on the frame the entity is destroyed.
        c.V0 = c.V0 + 6;
        c.V1 = (uint)(c.V1 < 32 ? 1 : 0);
        if (c.V1 == 0)
        {
            goto L_801D35E8;
        }
        psm.WriteU16((c.S0 + 0x1C), (ushort)c.V0);
        c.A0 = c.S0;
        c.RA = 0x801D3484;
        TE1_DestroyEntity(c, m);
        goto L_801D363C;
    L_801D35E8:
        psm.WriteU16((c.S0 + 0x1C), (ushort)c.V0);
    L_801D363C:
        c.RA = psm.ReadU32(c.SP + 20);
        c.S0 = psm.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D3498(CpuContext c, IMemory m)
    {
        // Temporary variables for 64 bit ops
        ulong mult;
        PSMemory psm = (PSMemory)m;

        // A 40-byte frame saves S0 to S3 and RA, and the block at the end restores them.
        c.SP = c.SP - 40;
        psm.WriteU32((c.SP + 24), c.S2);
        c.S2 = c.A0;
        psm.WriteU32((c.SP + 32), c.RA);
        psm.WriteU32((c.SP + 28), c.S3);
        psm.WriteU32((c.SP + 20), c.S1);
        psm.WriteU32((c.SP + 16), c.S0);
        // A nonzero byte at 0xB0 gives 0x16 the value 0x16B; zero gives 0x21F.
        c.V0 = psm.ReadU8(c.S2 + 0xB0);
        if (c.V0 == 0)
        {
            goto L_801D34E0;
        }
        c.V0 = 0x16B;
        goto L_801D34E8;
    L_801D34E0:
        c.V0 = 0x16B;
        c.V0 = 0x21F;
    L_801D34E8:
        psm.WriteU16((c.S2 + 0x16), (ushort)c.V0);
        // The call to 0x801C4578 with A0 = 16 is made only when bit 0x100 of the word at 0x34 is
        // set and the step is below 16.
        c.V0 = psm.ReadU32(c.S2 + 0x34);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0)
        {
            goto L_801D3564;
        }
        c.V0 = psm.ReadU16(c.S2 + 0x2C);
        c.V0 = (uint)(c.V0 < 16 ? 1 : 0);
        if (c.V0 == 0)
        {
            goto L_801D3564;
        }
        c.A0 = 0x10;
        c.RA = 0x801D34FC;
        Dispatcher.Call(c, m, 0x801C4578);
    L_801D3564:
        c.V1 = psm.ReadU16(c.S2 + 0x2C);
        c.V0 = (uint)(c.V1 < 17 ? 1 : 0);
        if (c.V0 == 0)
        {
            goto L_801D35B8;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801C0000;
        c.At = c.At + c.V0;
        c.V0 = psm.ReadU32(c.At - 4992);
        switch (c.V0)
        {
            case 0x801D3528: goto L_801D35AC;
            case 0x801D3588: goto L_801D3608;
            case 0x801D3630: goto L_801D3628;
            case 0x801D3644: goto L_801D3654;
            case 0x801D3718: goto L_801D363C;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    // Steps of 17 or more skip every phase and go straight to the shared tail.
    L_801D35B8:
        c.V0 = c.V1 << 2;
        goto L_801D363C;
    L_801D35AC:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 2936;
        c.RA = 0x801D3538;
        TE1_InitializeEntity(c, m);
        c.V0 = psm.ReadU16(c.S2 + 0x30);
        if (c.V0 == 0)
        {
            goto L_801D35FC;
        }
        psm.WriteU16((c.S2 + 0x3C), (ushort)0);
        c.V0 = psm.ReadU16(c.S2 + 0x24);
        c.V1 = 2;
        psm.WriteU16((c.S2 + 0x56), (ushort)c.V1);
        c.V0 = c.V0 + 1;
        goto L_801D3614;
    L_801D35FC:
        psm.WriteU16((c.S2 + 0x3C), (ushort)0);
        c.V0 = psm.ReadU16(c.S2 + 0x24);
        c.V1 = 3;
        psm.WriteU16((c.S2 + 0x56), (ushort)c.V1);
        c.V0 = c.V0 - 1;
    L_801D3614:
        psm.WriteU16((c.S2 + 0x24), (ushort)c.V0);
        c.V0 = psm.ReadU8(c.S2 + 0x19);
        c.V1 = 1;
        psm.WriteU16((c.S2 + 0x2C), (ushort)c.V1);
        c.V0 = c.V0 | 4;
        psm.WriteU8((c.S2 + 0x19), (byte)c.V0);
        goto L_801D363C;
    L_801D3608:
        c.RA = 0x801D3590;
        func_801C3A98(c, m);
        // dx = 0x8A - 0x2 and dy = 0x8E - 0x6, each sign-extended from 16 bits. For dx = 30 and dy
        // = 40, the squares sum to 2500 and SquareRoot0 returns 50.
        c.V1 = (uint)(short)psm.ReadU16(c.S2 + 0x8A);
        c.V0 = (uint)(short)psm.ReadU16(c.S2 + 2);
        c.S3 = (uint)((int)c.V1 - (int)c.V0);
        mult = (ulong)(long)(int)c.S3 * (ulong)(long)(int)c.S3;
        c.LO = (uint)mult;
        c.HI = (uint)(mult >> 32);
        c.V1 = (uint)(short)psm.ReadU16(c.S2 + 0x8E);
        c.V0 = (uint)(short)psm.ReadU16(c.S2 + 6);
        c.A1 = c.LO;
        c.S0 = (uint)((int)c.V1 - (int)c.V0);
        mult = (ulong)(long)(int)c.S0 * (ulong)(long)(int)c.S0;
        c.LO = (uint)mult;
        c.HI = (uint)(mult >> 32);
        c.A0 = c.LO;
        c.A0 = c.A1 + c.A0;
        c.RA = 0x801D35C8;
        SoTN_main.SquareRoot0(c, m);
        c.S1 = c.V0;
        // The distance is clamped to 56 before the below-4 test, so a distance of 100 becomes 56.
        // Only distances of 0 to 3 trigger the call to 0x801C4578 with A0 = 4.
        c.V0 = (uint)((int)c.S1 < 57 ? 1 : 0);
        if (c.V0 == 0)
        {
            goto L_801D3604;
        }
        c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
        goto L_801D3618;
    L_801D3604:
        c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
        c.S1 = 56;
        c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
    L_801D3618:
        if (c.V0 != 0)
        {
            goto L_801D3620;
        }
        c.A0 = c.S0;
        goto L_801D3630;
    L_801D3620:
        c.A0 = c.S0;
        c.A0 = 4;
        c.RA = 0x801D35F0;
        Dispatcher.Call(c, m, 0x801C4578);
        c.A0 = c.S0;
    L_801D3630:
        c.A1 = c.S3;
        c.RA = 0x801D35FC;
        // ratan2 gets dy in A0 and dx in A1. Its result is sign-extended from 16 bits, and rcos
        // and rsin of that angle, times the clamped distance, become the words at 8 and 0xC.
        SoTN_main.ratan2(c, m);
        c.S0 = c.V0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x801D360C;
        SoTN_main.rcos(c, m);
        mult = (ulong)(long)(int)c.S1 * (ulong)(long)(int)c.V0;
        c.LO = (uint)mult;
        c.HI = (uint)(mult >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        psm.WriteU32((c.S2 + 8), c.V0);
        c.RA = 0x801D3620;
        SoTN_main.rsin(c, m);
        mult = (ulong)(long)(int)c.S1 * (ulong)(long)(int)c.V0;
        c.LO = (uint)mult;
        c.HI = (uint)(mult >> 32);
        c.V0 = c.LO;
        psm.WriteU32((c.S2 + 12), c.V0);
        goto L_801D363C;
    L_801D3628:
        c.V0 = psm.ReadU16(c.S2 + 0x8A);
        c.V1 = psm.ReadU16(c.S2 + 0x8E);
        psm.WriteU16((c.S2 + 2), (ushort)c.V0);
        psm.WriteU16((c.S2 + 6), (ushort)c.V1);
        goto L_801D363C;
    L_801D3654:
        c.V1 = psm.ReadU16(c.S2 + 0x2E);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            goto L_801D36F8;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0)
        {
            goto L_801D36B0;
        }
    L_801D3698:
        if (c.V1 != 0)
        {
            goto L_801D363C;
        }
        goto L_801D36B8;
    L_801D36B0:
        c.V0 = 2;
        if (c.V1 != c.V0)
        {
            goto L_801D363C;
        }
        goto L_801D37B0;
    L_801D36B8:
        c.V0 = psm.ReadU16(c.S2 + 0x2E);
        psm.WriteU16((c.S2 + 0x3C), (ushort)0);
        c.V0 = c.V0 + 1;
        psm.WriteU16((c.S2 + 0x2E), (ushort)c.V0);
    L_801D36F8:
        c.RA = 0x801D3698;
        func_801C3A98(c, m);
        c.V0 = psm.ReadU32(c.S2 + 0xC);
        c.V1 = 0x80040000;
        c.V1 = psm.ReadU32(c.V1 - 0x37AC);
        // Adds 8192 to the word at 0xC on every phase-1 call; both branches store the result.
        c.V0 = c.V0 + 8192;
        c.V1 = c.V1 & 7;
        // The spawn block runs only when the low 3 bits of the global word at 0x80040000 - 0x37AC
        // are zero.
        if (c.V1 == 0)
        {
            goto L_801D3718;
        }
        psm.WriteU32((c.S2 + 0xC), c.V0);
        goto L_801D3774;
    L_801D3718:
        psm.WriteU32((c.S2 + 0xC), c.V0);
        c.A0 = 0x64F;
        c.RA = 0x801D36BC;
        TE1_PlaySfxPositional(c, m);
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 11512;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801D36CC;
        TE1_AllocEntity(c, m);
        c.S0 = c.V0;
        // If TE1_AllocEntity returns 0, no child is built. Otherwise the child is built from this
        // entity with A0 = 2, and the child's 0x30 is set to 1.
        if (c.S0 == 0)
        {
            c.A0 = 2;
            goto L_801D3774;
        }
        c.A0 = 2;
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.RA = 0x801D36E4;
        TE1_CreateEntityFromEntity(c, m);
        c.V0 = 1;
        psm.WriteU16((c.S0 + 0x30), (ushort)c.V0);
    L_801D3774:
        c.V0 = (uint)(short)psm.ReadU16(c.S2 + 6);
        // Once the signed halfword at 0x6 reaches 321, 0x56 is cleared and the sub-step moves to
        // 2.
        c.V0 = (uint)((int)c.V0 < 321 ? 1 : 0);
        if (c.V0 != 0)
        {
            goto L_801D363C;
        }
        c.V0 = psm.ReadU16(c.S2 + 0x2E);
        psm.WriteU16((c.S2 + 0x56), (ushort)0);
        c.V0 = c.V0 + 1;
        psm.WriteU16((c.S2 + 0x2E), (ushort)c.V0);
        goto L_801D363C;
    L_801D37B0:
        psm.WriteU16((c.S2 + 0x56), (ushort)0);
        goto L_801D363C;
    L_801D363C:
        c.V0 = (uint)(short)psm.ReadU16(c.S2 + 0x1E);
        if (c.V0 == 0)
        {
            goto L_801D3778;
        }
        c.V0 = psm.ReadU8(c.S2 + 0x19);
        c.V0 = c.V0 | 4;
        psm.WriteU8((c.S2 + 0x19), (byte)c.V0);
        goto L_801D37E0;
    L_801D3778:
        psm.WriteU8((c.S2 + 0x19), (byte)0);
    L_801D37E0:
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 10268;
        c.V0 = (uint)(short)psm.ReadU16(c.S2 + 0x56);
        c.S0 = psm.ReadU16(c.S2 + 0x1E);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        // The angle is 0x1E + 1024, sign-extended from 16 bits.
        c.S0 = c.S0 + 1024;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.S1 = (uint)(sbyte)psm.ReadU8(c.V0 + 0);
        c.V0 = psm.ReadU8(c.V0 + 1);
        c.A0 = c.S0;
        psm.WriteU8((c.S2 + 0x47), (byte)c.V0);
        psm.WriteU8((c.S2 + 0x46), (byte)c.V0);
        c.RA = 0x801D377C;
        SoTN_main.rcos(c, m);
        mult = (ulong)(long)(int)c.S1 * (ulong)(long)(int)c.V0;
        c.LO = (uint)mult;
        c.HI = (uint)(mult >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        // Each product of the magnitude and rcos or rsin is shifted right by 12 before being
        // stored. With magnitude 10 and a cosine of 4096, 0x10 gets 10.
        c.V0 = (uint)((int)c.V0 >> 12);
        psm.WriteU16((c.S2 + 0x10), (ushort)c.V0);
        c.RA = 0x801D3794;
        SoTN_main.rsin(c, m);
        mult = (ulong)(long)(int)c.S1 * (ulong)(long)(int)c.V0;
        c.LO = (uint)mult;
        c.HI = (uint)(mult >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        psm.WriteU16((c.S2 + 0x12), (ushort)c.V0);
        c.RA = psm.ReadU32(c.SP + 32);
        c.S3 = psm.ReadU32(c.SP + 28);
        c.S2 = psm.ReadU32(c.SP + 24);
        c.S1 = psm.ReadU32(c.SP + 20);
        c.S0 = psm.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }
}
