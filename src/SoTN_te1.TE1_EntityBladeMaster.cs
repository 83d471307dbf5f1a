/*
 * Runs one update of a single entity as a state machine keyed on the halfword step at offset 0x2C,
 * with a sub-step at 0x2E. The entity pointer arrives in A0 and stays in S2, because every helper
 * call reuses A0 for its own argument. Each step animates the entity through TE1_AnimateEntity
 * with its own data pointer, may move it with the collision helpers, and sets the words at 0x8 and
 * 0xC. It also plays positional sounds and passes a number in A0 to the routine at 0x801C4578;
 * every number passed is one of the step values the dispatch tests. Unless the entity destroys
 * itself, a shared tail then copies a 4-byte table entry, chosen through the halfword at 0x56,
 * into offsets 0x10, 0x12, 0x46 and 0x47.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_te1
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_EntityBladeMaster(CpuContext c, IMemory m)
    {
        // Reserves 0x28 bytes of emulated stack and saves RA and S0–S3 there. Every path ends at
        // the epilogue that restores them, including the early exit after the entity destroys
        // itself.
        var ps = (PSMemory)m;
        c.SP -= 0x28;
        ps.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = c.A0;
        ps.WriteU32(c.SP + 0x20, c.RA);
        ps.WriteU32(c.SP + 0x1C, c.S3);
        ps.WriteU32(c.SP + 0x14, c.S1);
        ps.WriteU32(c.SP + 0x10, c.S0);
        // Prints the step and the signed halfword at 0x82 through FntPrint, using format addresses
        // built in A0.
        c.A1 = ps.ReadU16(c.S2 + 0x2C);
        c.A0 = 0x801C0000;
        c.A0 = unchecked(c.A0 - 0x147C);
        c.RA = 0x801CF200;
        SoTN_main.FntPrint(c, m);
        c.A1 = (uint)(short)(ps.ReadU16(c.S2 + 0x82));
        c.A0 = 0x801C0000;
        c.A0 = unchecked(c.A0 - 0x146C);
        c.RA = 0x801CF214;
        SoTN_main.FntPrint(c, m);
        // When bit 0x100 of the word at 0x34 is set, the halfword at 0x3C is cleared, the entity
        // stored inline at offset 0xBC is destroyed and 15 is passed, all before the step is read.
        // S1 is 7 on both paths because step 10 later compares against it.
        c.V0 = ps.ReadU32(c.S2 + 0x34);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0)
        {
            c.S1 = 7;
            goto L_TE1_EntityBladeMaster_68;
        }
        c.S1 = 7;
        ps.WriteU16(c.S2 + 0x3C, (ushort)(0));
        c.A0 = c.S2 + 0xBC;
        c.RA = 0x801CF234;
        TE1_DestroyEntity(c, m);
        c.A0 = 0xF;
        c.RA = 0x801CF23C;
        Dispatcher.Call(c, m, 0x801C4578);
        L_TE1_EntityBladeMaster_68:
        c.V1 = ps.ReadU16(c.S2 + 0x2C);
        if (c.V1 == c.S1)
        {
            c.V0 = (uint)(((int)c.V1 < 8) ? 1 : 0);
            goto L_TE1_EntityBladeMaster_4F0;
        }
        c.V0 = (uint)(((int)c.V1 < 8) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 3;
            goto L_TE1_EntityBladeMaster_CC;
        }
        c.V0 = 3;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)(((int)c.V1 < 4) ? 1 : 0);
            goto L_TE1_EntityBladeMaster_1BC;
        }
        c.V0 = (uint)(((int)c.V1 < 4) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 1;
            goto L_TE1_EntityBladeMaster_B0;
        }
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            goto L_TE1_EntityBladeMaster_14C;
        }
        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        if (c.V0 == 0) goto L_TE1_EntityBladeMaster_174;
        if (c.V1 != 0) goto L_TE1_EntityBladeMaster_924;
        goto L_TE1_EntityBladeMaster_128;
        L_TE1_EntityBladeMaster_B0:
        c.V0 = 5;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)(((int)c.V1 < 6) ? 1 : 0);
            goto L_TE1_EntityBladeMaster_438;
        }
        c.V0 = (uint)(((int)c.V1 < 6) ? 1 : 0);
        if (c.V0 != 0)
        {
            goto L_TE1_EntityBladeMaster_270;
        }
        goto L_TE1_EntityBladeMaster_5B0;
        L_TE1_EntityBladeMaster_CC:
        c.S0 = 11;
        if (c.V1 == c.S0)
        {
            c.V0 = (uint)(((int)c.V1 < 12) ? 1 : 0);
            goto L_TE1_EntityBladeMaster_4D0;
        }
        c.V0 = (uint)(((int)c.V1 < 12) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 9;
            goto L_TE1_EntityBladeMaster_F8;
        }
        c.V0 = 9;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)(((int)c.V1 < 10) ? 1 : 0);
            goto L_TE1_EntityBladeMaster_334;
        }
        c.V0 = (uint)(((int)c.V1 < 10) ? 1 : 0);
        if (c.V0 != 0)
        {
            goto L_TE1_EntityBladeMaster_648;
        }
        goto L_TE1_EntityBladeMaster_77C;
        L_TE1_EntityBladeMaster_F8:
        c.V0 = 13;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)(((int)c.V1 < 13) ? 1 : 0);
            goto L_TE1_EntityBladeMaster_374;
        }
        c.V0 = (uint)(((int)c.V1 < 13) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 15;
            goto L_TE1_EntityBladeMaster_730;
        }
        c.V0 = 15;
        if (c.V1 == c.V0)
        {
            c.V0 = 0xFF;
            goto L_TE1_EntityBladeMaster_81C;
        }
        c.V0 = 0xFF;
        if (c.V1 != c.V0) goto L_TE1_EntityBladeMaster_924;
        goto L_TE1_EntityBladeMaster_880;
        L_TE1_EntityBladeMaster_128:
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x0AD0);
        c.RA = 0x801CF308;
        TE1_InitializeEntity(c, m);
        c.A0 = 0x2C;
        c.A1 = c.S2 + 0xBC;
        c.RA = 0x801CF314;
        TE1_CreateEntityFromCurrentEntity(c, m);
        goto L_TE1_EntityBladeMaster_924;
        L_TE1_EntityBladeMaster_14C:
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x21F8);
        c.RA = 0x801CF32C;
        TE1_UnkCollisionFunc3(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) goto L_TE1_EntityBladeMaster_924;
        c.A0 = 2;
        c.RA = 0x801CF340;
        Dispatcher.Call(c, m, 0x801C4578);
        goto L_TE1_EntityBladeMaster_924;
        L_TE1_EntityBladeMaster_174:
        c.RA = 0x801CF350;
        TE1_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        ps.WriteU16(c.S2 + 0x14, (ushort)(c.V0));
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x2318);
        c.A1 = c.S2;
        c.RA = 0x801CF36C;
        TE1_AnimateEntity(c, m);
        c.RA = 0x801CF374;
        Dispatcher.Call(c, m, 0x801C39E4);
        c.V0 = (uint)(((int)c.V0 < 128) ? 1 : 0);
        if (c.V0 == 0) goto L_TE1_EntityBladeMaster_924;
        c.A0 = 3;
        c.RA = 0x801CF388;
        Dispatcher.Call(c, m, 0x801C4578);
        goto L_TE1_EntityBladeMaster_924;
        L_TE1_EntityBladeMaster_1BC:
        c.V0 = ps.ReadU16(c.S2 + 0x2E);
        if (c.V0 == 0)
        {
            c.RA = 0x801CF3A8;
            TE1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            ps.WriteU16(c.S2 + 0x14, (ushort)(c.V0));
            c.V0 = 2;
            ps.WriteU8(c.S2 + 0x84, (byte)(c.V0));
            c.V0 = ps.ReadU16(c.S2 + 0x2E);
            c.V1 = ps.ReadU16(c.S2 + 0x14);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S2 + 0x2E, (ushort)(c.V0));
            if (c.V1 == 0)
            {
                c.V0 = 0xFFFE0000;
            }
            else
            {
                c.V0 = 0xFFFE0000;
                c.V0 = 0x10000;
            }
            c.V0 = c.V0 | 0x8000;
            ps.WriteU32(c.S2 + 0x8, c.V0);
        }
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x2210);
        c.A1 = c.S2;
        c.RA = 0x801CF3F0;
        TE1_AnimateEntity(c, m);
        // The animate result is kept in S0 because the collision helper, called only while the
        // halfword at 0x50 is below 4, overwrites V0.
        c.V1 = ps.ReadU16(c.S2 + 0x50);
        c.V1 = (uint)(((c.V1 < 4)) ? 1 : 0);
        if (c.V1 == 0)
        {
            c.S0 = c.V0;
        }
        else
        {
            c.S0 = c.V0;
            c.A0 = 0x80180000;
            c.A0 = unchecked(c.A0 + 0x2208);
            c.RA = 0x801CF414;
            TE1_UnkCollisionFunc2(c, m);
        }
        // Each zero result from the animate call counts byte 0x84 down. At 0, 4 is passed.
        // TE1_CheckPlayerApproaching runs every frame of steps 3 and 4 either way.
        if (c.S0 == 0)
        {
            c.V0 = ps.ReadU8(c.S2 + 0x84);
            c.V0 = c.V0 - 1;
            ps.WriteU8(c.S2 + 0x84, (byte)(c.V0));
        }
        c.V0 = ps.ReadU8(c.S2 + 0x84);
        if (c.V0 != 0)
        {
            c.A0 = 4;
            goto L_TE1_EntityBladeMaster_324;
        }
        c.A0 = 4;
        goto L_TE1_EntityBladeMaster_31C;
        L_TE1_EntityBladeMaster_270:
        c.V0 = ps.ReadU16(c.S2 + 0x2E);
        if (c.V0 == 0)
        {
            c.RA = 0x801CF45C;
            TE1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            ps.WriteU16(c.S2 + 0x14, (ushort)(c.V0));
            c.V0 = 1;
            ps.WriteU8(c.S2 + 0x84, (byte)(c.V0));
            c.V0 = ps.ReadU16(c.S2 + 0x2E);
            c.V1 = ps.ReadU16(c.S2 + 0x14);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S2 + 0x2E, (ushort)(c.V0));
            if (c.V1 == 0)
            {
                c.V0 = 0x10000;
            }
            else
            {
                c.V0 = 0x10000;
                c.V0 = 0xFFFE0000;
            }
            c.V0 = c.V0 | 0x8000;
            ps.WriteU32(c.S2 + 0x8, c.V0);
        }
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x2220);
        c.A1 = c.S2;
        c.RA = 0x801CF4A4;
        TE1_AnimateEntity(c, m);
        // Here the countdown is handled before the collision helper runs, so the animate result
        // needs no saving.
        if (c.V0 == 0)
        {
            c.V0 = ps.ReadU8(c.S2 + 0x84);
            c.V0 = c.V0 - 1;
            ps.WriteU8(c.S2 + 0x84, (byte)(c.V0));
        }
        c.V0 = ps.ReadU16(c.S2 + 0x50);
        c.V0 = (uint)(((c.V0 < 4)) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = 0x80180000;
            c.A0 = unchecked(c.A0 + 0x2208);
            c.RA = 0x801CF4E0;
            TE1_UnkCollisionFunc2(c, m);
        }
        c.V0 = ps.ReadU8(c.S2 + 0x84);
        // With the countdown at 0, 3 is passed back, so steps 3 and 4 alternate after two and one
        // zero results respectively.
        if (c.V0 != 0)
        {
            c.A0 = 3;
            goto L_TE1_EntityBladeMaster_324;
        }
        c.A0 = 3;
        L_TE1_EntityBladeMaster_31C:
        c.RA = 0x801CF4F8;
        Dispatcher.Call(c, m, 0x801C4578);
        L_TE1_EntityBladeMaster_324:
        c.RA = 0x801CF500;
        TE1_CheckPlayerApproaching(c, m);
        goto L_TE1_EntityBladeMaster_924;
        L_TE1_EntityBladeMaster_334:
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x2254);
        c.A1 = c.S2;
        c.RA = 0x801CF518;
        TE1_AnimateEntity(c, m);
        if (c.V0 == 0)
        {
            c.A0 = 4;
            c.RA = 0x801CF528;
            Dispatcher.Call(c, m, 0x801C4578);
        }
        c.V0 = ps.ReadU32(c.S2 + 0x50);
        if (c.V0 != c.S0) goto L_TE1_EntityBladeMaster_924;
        c.A0 = 0x668;
        c.RA = 0x801CF540;
        TE1_PlaySfxPositional(c, m);
        goto L_TE1_EntityBladeMaster_924;
        L_TE1_EntityBladeMaster_374:
        c.V0 = 10;
        ps.WriteU16(c.S2 + 0x56, (ushort)(c.V0));
        c.V1 = 0x80070000;
        c.V1 = ps.ReadU16(c.V1 + 0x2E9C);
        c.V0 = ps.ReadU16(c.S2 + 0x14);
        if (c.V1 != c.V0)
        {
            c.V0 = 1;
            ps.WriteU16(c.S2 + 0x82, (ushort)(0));
            c.A0 = 8;
            c.RA = 0x801CF574;
            Dispatcher.Call(c, m, 0x801C4578);
            goto L_TE1_EntityBladeMaster_924;
        }
        c.V0 = 1;
        c.V1 = 0x80070000;
        // While the halfword at 0x80072EB4 equals 1, the counter at 0x82 counts up. At 25 it
        // resets and 5 is passed, but the frame continues to the 0x40 check below, so 6 or 7 can
        // also be passed in the same frame.
        c.V1 = ps.ReadU16(c.V1 + 0x2EB4);
        if (c.V1 == c.V0)
        {
            c.V0 = ps.ReadU16(c.S2 + 0x82);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S2 + 0x82, (ushort)(c.V0));
        }
        c.V0 = (uint)(short)(ps.ReadU16(c.S2 + 0x82));
        c.V0 = (uint)(((int)c.V0 < 25) ? 1 : 0);
        if (c.V0 == 0)
        {
            ps.WriteU16(c.S2 + 0x82, (ushort)(0));
            c.A0 = 5;
            c.RA = 0x801CF5C0;
            Dispatcher.Call(c, m, 0x801C4578);
        }
        // With bit 0x40 set in the halfword at 0x80072EB6, 6 is passed when 0x80072EB4 equals 2
        // and 7 otherwise. With the bit clear, nothing more happens this frame.
        c.V0 = 0x80070000;
        c.V0 = ps.ReadU16(c.V0 + 0x2EB6);
        c.V0 = c.V0 & 0x40;
        if (c.V0 == 0)
        {
            c.V0 = 2;
            goto L_TE1_EntityBladeMaster_924;
        }
        c.V0 = 2;
        c.V1 = 0x80070000;
        c.V1 = ps.ReadU16(c.V1 + 0x2EB4);
        if (c.V1 == c.V0)
        {
            c.A0 = 6;
            c.RA = 0x801CF5F4;
            Dispatcher.Call(c, m, 0x801C4578);
            goto L_TE1_EntityBladeMaster_924;
        }
        c.A0 = 7;
        c.RA = 0x801CF604;
        Dispatcher.Call(c, m, 0x801C4578);
        goto L_TE1_EntityBladeMaster_924;
        L_TE1_EntityBladeMaster_438:
        c.V1 = ps.ReadU16(c.S2 + 0x2E);
        if (c.V1 != 0)
        {
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = 0xFFFF0000;
                goto L_TE1_EntityBladeMaster_48C;
            }
            c.V0 = 0xFFFF0000;
            goto L_TE1_EntityBladeMaster_924;
        }
        c.V0 = 1;
        c.V0 = ps.ReadU16(c.S2 + 0x14);
        if (c.V0 != 0)
        {
            c.V0 = 0x20000;
        }
        else
        {
            c.V0 = 0x20000;
            c.V0 = 0xFFFE0000;
        }
        ps.WriteU32(c.S2 + 0x8, c.V0);
        c.V0 = 0xFFF90000;
        ps.WriteU32(c.S2 + 0xC, c.V0);
        c.V0 = ps.ReadU16(c.S2 + 0x2E);
        c.V1 = 0x2D;
        ps.WriteU16(c.S2 + 0x56, (ushort)(c.V1));
        goto L_TE1_EntityBladeMaster_5F8;
        L_TE1_EntityBladeMaster_48C:
        c.V1 = ps.ReadU32(c.S2 + 0xC);
        c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = 0x80180000;
            c.A0 = unchecked(c.A0 + 0x22B0);
            c.A1 = c.S2;
            c.RA = 0x801CF680;
            TE1_AnimateEntity(c, m);
        }
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x21F8);
        c.RA = 0x801CF690;
        TE1_UnkCollisionFunc3(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
            c.A0 = 0x645;
            goto L_TE1_EntityBladeMaster_924;
        }
        c.A0 = 0x645;
        goto L_TE1_EntityBladeMaster_630;
        L_TE1_EntityBladeMaster_4D0:
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x22DC);
        c.A1 = c.S2;
        c.RA = 0x801CF6B4;
        TE1_AnimateEntity(c, m);
        if (c.V0 != 0) goto L_TE1_EntityBladeMaster_924;
        goto L_TE1_EntityBladeMaster_5A0;
        L_TE1_EntityBladeMaster_4F0:
        c.V1 = ps.ReadU16(c.S2 + 0x2E);
        if (c.V1 != 0)
        {
            c.V0 = 1;
            if (c.V1 != c.V0) goto L_TE1_EntityBladeMaster_924;
            goto L_TE1_EntityBladeMaster_548;
        }
        c.V0 = 1;
        c.V0 = ps.ReadU16(c.S2 + 0x14);
        if (c.V0 != 0)
        {
            c.V0 = 0x40000;
        }
        else
        {
            c.V0 = 0xFFFC0000;
        }
        ps.WriteU32(c.S2 + 0x8, c.V0);
        c.A0 = 0x618;
        c.RA = 0x801CF70C;
        TE1_PlaySfxPositional(c, m);
        c.V0 = ps.ReadU16(c.S2 + 0x2E);
        c.V0 = c.V0 + 1;
        ps.WriteU16(c.S2 + 0x2E, (ushort)(c.V0));
        L_TE1_EntityBladeMaster_548:
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x2288);
        c.A1 = c.S2;
        c.RA = 0x801CF72C;
        TE1_AnimateEntity(c, m);
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x2208);
        c.RA = 0x801CF73C;
        TE1_UnkCollisionFunc2(c, m);
        // Slows the word at 0x8 by 1/32 each frame. Adding 31 to a negative value before the
        // arithmetic shift makes the division round toward zero. Example: 0x40000 minus 0x2000
        // gives 0x3E000, and −0x40000 gives −0x3E000. Once the magnitude drops below 24576
        // (0x6000), 4 is passed.
        c.V1 = ps.ReadU32(c.S2 + 0x8);
        if ((int)c.V1 >= 0)
        {
            c.V0 = c.V1;
        }
        else
        {
            c.V0 = c.V1;
            c.V0 = unchecked(c.V1 + 0x1F);
        }
        c.V0 = (uint)((int)c.V0 >> 5);
        c.V0 = unchecked(c.V1 - c.V0);
        ps.WriteU32(c.S2 + 0x8, c.V0);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        c.V0 = (uint)(((int)c.V0 < 24576) ? 1 : 0);
        if (c.V0 == 0) goto L_TE1_EntityBladeMaster_924;
        L_TE1_EntityBladeMaster_5A0:
        c.A0 = 4;
        c.RA = 0x801CF77C;
        Dispatcher.Call(c, m, 0x801C4578);
        goto L_TE1_EntityBladeMaster_924;
        L_TE1_EntityBladeMaster_5B0:
        c.V1 = ps.ReadU16(c.S2 + 0x2E);
        if (c.V1 != 0)
        {
            c.V0 = 1;
            if (c.V1 != c.V0) goto L_TE1_EntityBladeMaster_924;
            goto L_TE1_EntityBladeMaster_604;
        }
        c.V0 = 1;
        c.V0 = ps.ReadU16(c.S2 + 0x14);
        if (c.V0 != 0)
        {
            c.V0 = 0x10000;
        }
        else
        {
            c.V0 = 0x10000;
            c.V0 = 0xFFFE0000;
        }
        c.V0 = c.V0 | 0x8000;
        ps.WriteU32(c.S2 + 0x8, c.V0);
        c.V0 = ps.ReadU16(c.S2 + 0x2E);
        c.V1 = 0xFFFB0000;
        ps.WriteU32(c.S2 + 0xC, c.V1);
        L_TE1_EntityBladeMaster_5F8:
        c.V0 = c.V0 + 1;
        ps.WriteU16(c.S2 + 0x2E, (ushort)(c.V0));
        goto L_TE1_EntityBladeMaster_924;
        L_TE1_EntityBladeMaster_604:
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x22EC);
        c.A1 = c.S2;
        c.RA = 0x801CF7E8;
        TE1_AnimateEntity(c, m);
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x21F8);
        c.RA = 0x801CF7F8;
        TE1_UnkCollisionFunc3(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
            c.A0 = 0x646;
            goto L_TE1_EntityBladeMaster_924;
        }
        c.A0 = 0x646;
        L_TE1_EntityBladeMaster_630:
        c.RA = 0x801CF80C;
        TE1_PlaySfxPositional(c, m);
        c.A0 = 0xB;
        c.RA = 0x801CF814;
        Dispatcher.Call(c, m, 0x801C4578);
        goto L_TE1_EntityBladeMaster_924;
        L_TE1_EntityBladeMaster_648:
        c.V1 = ps.ReadU16(c.S2 + 0x2E);
        if (c.V1 != 0)
        {
            c.V0 = 1;
            if (c.V1 != c.V0) goto L_TE1_EntityBladeMaster_924;
            goto L_TE1_EntityBladeMaster_6A0;
        }
        c.V0 = 1;
        c.V0 = ps.ReadU16(c.S2 + 0x14);
        if (c.V0 != 0)
        {
            c.V0 = 0x20000;
        }
        else
        {
            c.V0 = 0x20000;
            c.V0 = 0xFFFD0000;
        }
        c.V0 = c.V0 | 0x8000;
        ps.WriteU32(c.S2 + 0x8, c.V0);
        c.A0 = 0x6B0;
        ps.WriteU32(c.S2 + 0xC, 0);
        c.RA = 0x801CF864;
        TE1_PlaySfxPositional(c, m);
        c.V0 = ps.ReadU16(c.S2 + 0x2E);
        c.V0 = c.V0 + 1;
        ps.WriteU16(c.S2 + 0x2E, (ushort)(c.V0));
        L_TE1_EntityBladeMaster_6A0:
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x2208);
        c.RA = 0x801CF884;
        TE1_UnkCollisionFunc2(c, m);
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x22FC);
        c.A1 = c.S2;
        c.RA = 0x801CF894;
        TE1_AnimateEntity(c, m);
        // If the flag at 0x14 matches the halfword at 0x80072E9C, 5 is passed. Otherwise the
        // signed halfword at 0x80072E8A is subtracted from the entity's signed halfword at 0x2,
        // and the result is negated when the flag is nonzero. A negative result passes 0xC, one
        // below 48 passes 0xA, and anything else stays in step 8. Example: flag 0, 100 minus 70
        // gives 30, so 0xA is passed.
        c.A0 = ps.ReadU16(c.S2 + 0x14);
        c.V0 = 0x80070000;
        c.V0 = ps.ReadU16(c.V0 + 0x2E9C);
        if (c.A0 == c.V0)
        {
            c.A0 = 5;
            c.RA = 0x801CF8B4;
            Dispatcher.Call(c, m, 0x801C4578);
            goto L_TE1_EntityBladeMaster_924;
        }
        c.V1 = (uint)((short)ps.ReadU16(c.S2 + 0x2));
        c.V0 = 0x80070000;
        c.V0 = (uint)((short)ps.ReadU16(c.V0 + 0x2E8A));
        if (c.A0 == 0)
        {
            c.V0 = unchecked(c.V1 - c.V0);
        }
        else
        {
            c.V0 = unchecked(c.V1 - c.V0);
            c.V0 = 0u - c.V0;
        }
        if ((int)c.V0 >= 0)
        {
            c.V0 = (uint)(((int)c.V0 < 48) ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)(((int)c.V0 < 48) ? 1 : 0);
            c.A0 = 0xC;
            c.RA = 0x801CF8E4;
            Dispatcher.Call(c, m, 0x801C4578);
            goto L_TE1_EntityBladeMaster_924;
        }
        if (c.V0 == 0) goto L_TE1_EntityBladeMaster_924;
        c.A0 = 0xA;
        c.RA = 0x801CF8FC;
        Dispatcher.Call(c, m, 0x801C4578);
        goto L_TE1_EntityBladeMaster_924;
        L_TE1_EntityBladeMaster_730:
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x2304);
        c.A1 = c.S2;
        c.RA = 0x801CF914;
        TE1_AnimateEntity(c, m);
        if (c.V0 == 0)
        {
            c.A0 = 4;
            c.RA = 0x801CF924;
            Dispatcher.Call(c, m, 0x801C4578);
        }
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x2208);
        c.RA = 0x801CF934;
        TE1_UnkCollisionFunc2(c, m);
        c.V1 = ps.ReadU32(c.S2 + 0x8);
        if ((int)c.V1 >= 0)
        {
            c.V0 = c.V1;
        }
        else
        {
            c.V0 = c.V1;
            c.V0 = unchecked(c.V1 + 7);
        }
        c.V0 = (uint)((int)c.V0 >> 3);
        goto L_TE1_EntityBladeMaster_810;
        L_TE1_EntityBladeMaster_77C:
        c.V0 = ps.ReadU16(c.S2 + 0x2E);
        if (c.V0 != 0)
        {
            c.V1 = 1;
        }
        else
        {
            c.V1 = 1;
            c.V0 = ps.ReadU16(c.S2 + 0x2E);
            ps.WriteU8(c.S2 + 0x141, (byte)(c.V1));
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S2 + 0x2E, (ushort)(c.V0));
        }
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x2230);
        c.A1 = c.S2;
        c.RA = 0x801CF980;
        TE1_AnimateEntity(c, m);
        if (c.V0 == 0)
        {
            c.A0 = 4;
            c.RA = 0x801CF990;
            Dispatcher.Call(c, m, 0x801C4578);
        }
        c.V0 = ps.ReadU32(c.S2 + 0x50);
        if (c.V0 == c.S1)
        {
            c.A0 = 0x669;
            c.RA = 0x801CF9A8;
            TE1_PlaySfxPositional(c, m);
        }
        c.V1 = (uint)((short)ps.ReadU16(c.S2 + 0x56));
        c.V0 = 0x15;
        if (c.V1 == c.V0)
        {
            ps.WriteU8(c.S2 + 0x141, (byte)(0));
        }
        c.A0 = 0x80180000;
        c.A0 = unchecked(c.A0 + 0x2208);
        c.RA = 0x801CF9CC;
        TE1_UnkCollisionFunc2(c, m);
        // Slows the word at 0x8 by 1/16; adding 15 to negative values makes the shift round toward
        // zero before the subtraction at label 810.
        c.V1 = ps.ReadU32(c.S2 + 0x8);
        if ((int)c.V1 >= 0)
        {
            c.V0 = c.V1;
        }
        else
        {
            c.V0 = c.V1;
            c.V0 = unchecked(c.V1 + 0xF);
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        L_TE1_EntityBladeMaster_810:
        c.V0 = unchecked(c.V1 - c.V0);
        ps.WriteU32(c.S2 + 0x8, c.V0);
        goto L_TE1_EntityBladeMaster_924;
        L_TE1_EntityBladeMaster_81C:
        c.S1 = 0;
        c.S3 = 0x80080000;
        c.S3 = unchecked(c.S3 - 0x2CF8);
        c.A0 = c.S3;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S3 + 0x1780;
            c.RA = 0x801CFA08;
            TE1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 0x2D;
            }
            else
            {
                c.A0 = 0x2D;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801CFA20;
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = ps.ReadU16(c.S2 + 0x14);
                ps.WriteU16(c.S0 + 0x30, (ushort)(c.S1));
                ps.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
            }
            c.S1 = c.S1 + 1;
            c.V0 = (uint)(((int)c.S1 < 2) ? 1 : 0);
            c.A0 = c.S3;
        }
        while (c.V0 != 0);
        // After sound 0x62C, the entity destroys itself and jumps past the table tail, so nothing
        // more is written to its fields this frame.
        c.A0 = 0x62C;
        c.RA = 0x801CFA44;
        TE1_PlaySfxPositional(c, m);
        c.A0 = c.S2;
        c.RA = 0x801CFA4C;
        TE1_DestroyEntity(c, m);
        goto L_TE1_EntityBladeMaster_984;
        L_TE1_EntityBladeMaster_880:
        c.A1 = (uint)(short)(ps.ReadU16(c.S2 + 0x56));
        c.A0 = 0x801C0000;
        c.A0 = unchecked(c.A0 - 0x1460);
        c.RA = 0x801CFA68;
        SoTN_main.FntPrint(c, m);
        c.V0 = 0x80090000;
        c.V0 = ps.ReadU16(c.V0 + 0x6F48);
        c.V0 = c.V0 & 0x80;
        if (c.V0 != 0)
        {
            // While bit 0x80 stays set with its latch already 1, the frame jumps to the tail, so
            // bit 0x20 is not checked that frame.
            c.V0 = ps.ReadU16(c.S2 + 0x30);
            if (c.V0 != 0) goto L_TE1_EntityBladeMaster_924;
            c.V0 = ps.ReadU16(c.S2 + 0x56);
            c.V1 = ps.ReadU16(c.S2 + 0x30);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 | 1;
            ps.WriteU16(c.S2 + 0x56, (ushort)(c.V0));
            ps.WriteU16(c.S2 + 0x30, (ushort)(c.V1));
        }
        else
        {
            ps.WriteU16(c.S2 + 0x30, (ushort)(0));
        }
        c.V0 = 0x80090000;
        c.V0 = ps.ReadU16(c.V0 + 0x6F48);
        c.V0 = c.V0 & 0x20;
        if (c.V0 != 0)
        {
            c.V0 = ps.ReadU16(c.S2 + 0x2E);
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU16(c.S2 + 0x56);
                c.V1 = ps.ReadU16(c.S2 + 0x2E);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 | 1;
                ps.WriteU16(c.S2 + 0x56, (ushort)(c.V0));
                ps.WriteU16(c.S2 + 0x2E, (ushort)(c.V1));
            }
        }
        else
        {
            ps.WriteU16(c.S2 + 0x2E, (ushort)(0));
        }
        L_TE1_EntityBladeMaster_924:
        c.V0 = (uint)((short)ps.ReadU16(c.S2 + 0x56));
        c.At = 0x80180000;
        c.At = unchecked(c.At + c.V0);
        c.S1 = ps.ReadU8(c.At + 0x2360);
        c.V0 = 0x80180000;
        c.V0 = unchecked(c.V0 + 0x2320);
        c.V1 = c.S1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V0 = ps.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        ps.WriteU16(c.S2 + 0x10, (ushort)(c.V0));
        c.V0 = ps.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        ps.WriteU16(c.S2 + 0x12, (ushort)(c.V0));
        c.V0 = ps.ReadU8(c.V1);
        ps.WriteU8(c.S2 + 0x46, (byte)(c.V0));
        c.V0 = ps.ReadU8(c.V1 + 1);
        ps.WriteU8(c.S2 + 0x47, (byte)(c.V0));
        L_TE1_EntityBladeMaster_984:
        c.RA = ps.ReadU32(c.SP + 0x20);
        c.S3 = ps.ReadU32(c.SP + 0x1C);
        c.S2 = ps.ReadU32(c.SP + 0x18);
        c.S1 = ps.ReadU32(c.SP + 0x14);
        c.S0 = ps.ReadU32(c.SP + 0x10);
        c.SP += 0x28;
    }
}
