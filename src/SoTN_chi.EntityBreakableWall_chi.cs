/*
 * Runs one update of the wall entity whose address arrives in A0 and is kept in S2, as a step
 * machine. The halfword at entity+0x2C indexes a table of handler addresses, and each handler
 * edits entity fields, the halfword array whose base is the word at 0x80073084, chains of 52-byte
 * records from 0x80086FEC, and child entities in the 0xBC-byte slots after the entity. Handlers
 * share state through entity fields (+0x84 hit count, +0x94 countdown, +0x7C record chain, +0x2E
 * sub-step) and through global bytes at 0x80040000−16835 and −16834, which later handlers set and
 * the initialisers test. Arguments go in A0–A3 and results return in V0. Handlers leave through
 * exits that restore registers from frames of 0x30, 0x50 or 0x38 bytes.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_chi
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBreakableWall_chi(CpuContext c, IMemory m)
    {
        // The cast needs m to be a PSMemory; any other IMemory makes it throw InvalidCastException
        // before any state changes.
        PSMemory mem = (PSMemory)m;

        // Opens a 0x30-byte frame and saves RA and S0–S5 in it; l_8019CB80 reads the same slots
        // back, so the offsets in both places must change together.
        c.SP = c.SP - 0x30u;
        mem.WriteU32(c.SP + 0x18u, c.S2);
        // S2 holds the entity address for the rest of the call; the callees below may change
        // argument registers, but the code relies on S2 still holding it afterwards.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0x28u, c.RA);
        mem.WriteU32(c.SP + 0x24u, c.S5);
        mem.WriteU32(c.SP + 0x20u, c.S4);
        mem.WriteU32(c.SP + 0x1Cu, c.S3);
        mem.WriteU32(c.SP + 0x14u, c.S1);
        mem.WriteU32(c.SP + 0x10u, c.S0);
        // The step is an unsigned halfword, so the single unsigned compare below also sends every
        // value of 9 or more straight to the exit with no change.
        c.V1 = mem.ReadU16(c.S2 + 0x2Cu);
        c.V0 = c.V1 < 9u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            // The shift runs on both branches, so V0 holds step×4 whether or not the table is
            // used.
            c.V0 = c.V1 << 2;
            goto l_8019CB80;
        }
        c.V0 = c.V1 << 2;

        // Jump table lookup on the entity step
        c.At = 0x801A0000u;
        // The table entry for a step is the word at 0x801A0000 + step×4 − 20156; for step 3 that
        // is 0x801A0000 + 12 − 20156.
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At - 20156u);
        switch (c.V0)
        {
            case 0x8019C61Cu: goto l_8019C61C;
            case 0x8019C8A8u: goto l_8019C8A8;
            case 0x8019CA7Cu: goto l_8019CA7C;
            case 0x8019CA9Cu: goto l_8019CA9C;
            case 0x8019CB24u: goto l_8019CB24;
            case 0x8019CB60u: goto l_8019CB60;
            case 0x8019CB80u: goto l_8019CB80;
            case 0x8019CBE8u: goto l_8019CBE8;
            case 0x8019CDC0u: goto l_8019CDC0;
            case 0x8019CDE0u: goto l_8019CDE0;
            case 0x8019CEF8u: goto l_8019CEF8;
            case 0x8019CF48u: goto l_8019CF48;
            case 0x8019D03Cu: goto l_8019D03C;
            case 0x8019D1FCu: goto l_8019D1FC;
            case 0x8019D314u: goto l_8019D314;
            case 0x8019D378u: goto l_8019D378;
            case 0x8019D558u: goto l_8019D558;
            case 0x8019D8B8u: goto l_8019D8B8;
        }
        // A table word that matches none of the listed addresses is passed to Dispatcher.Call as a
        // target, and the method returns as soon as that call ends.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;

    l_8019C61C:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x67Cu;
        c.RA = 0x8019C62Cu;
        InitializeEntity_chi(c, m);
        // Fixed setup values: +0x3E=0x20, bytes +0x46=0x18 and +0x47=0x20, +0x3C=2, +0x56 cleared,
        // and bit 0x400000 set in the flag word at +0x34 with its other bits kept.
        c.V0 = 0x20u;
        mem.WriteU16(c.S2 + 0x3Eu, (ushort)c.V0);
        c.V0 = 0x18u;
        mem.WriteU8(c.S2 + 0x46u, (byte)c.V0);
        c.V0 = 0x20u;
        mem.WriteU8(c.S2 + 0x47u, (byte)c.V0);
        c.V0 = 2u;
        mem.WriteU16(c.S2 + 0x3Cu, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S2 + 0x34u);
        c.V1 = 0x400000u;
        mem.WriteU16(c.S2 + 0x56u, 0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S2 + 0x34u, c.V0);
        c.V0 = 0x80040000u;
        // The byte at 0x80040000−16835 is set to 1 by l_8019CB24; when it is already set, the
        // source pointer moves 0x18 bytes (12 halfwords) into the table at 0x801808CC, and the
        // entity is then destroyed a few lines below.
        c.V0 = mem.ReadU8(c.V0 - 16835u);
        c.S0 = 0x80180000u;
        c.S0 = c.S0 + 0x8CCu;
        c.A2 = 0x160u;
        if (c.V0 != 0u)
        {
            c.S0 = c.S0 + 0x18u;
        }
        c.S4 = 0u;
        // The outer loop runs three times for columns 0x160–0x162, and the inner loop runs four
        // times, 32 bytes apart. The first write goes to base+0x2C0, then base+0x2E0, +0x300 and
        // +0x320, and the next column starts at base+0x2C2. The source advances 2 bytes per write,
        // so 12 halfwords are consumed.
        for (;;)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = 0u;
            c.A3 = c.A2 << 1;
            for (;;)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = c.A1 << 5;
                c.A1 = c.A1 + 1u;
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(c.V0 + 0x3084u);
                c.A0 = mem.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                c.V0 = c.A3 + c.V0;
                c.V1 = c.V1 + c.V0;
                c.V0 = (int)c.A1 < 4 ? 1u : 0u;
                mem.WriteU16(c.V1, (ushort)c.A0);
                if (c.V0 == 0u) break;
            }
            c.S4 = c.S4 + 1u;
            c.V0 = (int)c.S4 < 3 ? 1u : 0u;
            c.A2 = c.A2 + 1u;
            if (c.V0 == 0u) break;
        }
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU8(c.V0 - 16835u);
        c.A0 = 4u;
        // A0 is set to 4 here, but l_DestroySelf overwrites it with S2. With the flag set, the
        // tile block above is still written before the entity removes itself.
        if (c.V0 != 0u) goto l_DestroySelf;
        c.V0 = 0x80040000u;
        // Calls the function whose address is stored at 0x80040000−14408, with A0=4 and A1=2. V0
        // is truncated to a signed 16-bit index, and −1 means nothing was reserved, so the entity
        // is destroyed.
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = 2u;
        c.RA = 0x8019C6ECu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto l_DestroySelf;
        }
        // The shift-and-add chain computes index×52: ((a·3)·4 + a)·4 = 52a. Index 3 gives 156, so
        // the record is at 0x80086FEC + 156.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.T4 = c.V0 + c.V1;
        c.S0 = 0x80180000u;
        c.S0 = c.S0 + 0x8FCu;
        c.S1 = c.S2 + 0xBCu;
        c.S4 = 0u;
        c.S3 = c.S2 + 0xDAu;
        c.V1 = 0x800000u;
        c.T3 = 0xFu;
        // x is read from +2 and y from +6, both sign-extended. The derived values are x−23, x+9,
        // x+25, y−31 and y+33; the first record gets the span x−23..x+9 and the second gets
        // x+9..x+25, both over y−31..y+33.
        c.A2 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        c.A1 = 0x84u;
        // The record index goes to +0x64 and the record address to +0x7C. Later handlers find the
        // chain through +0x7C, and bit 0x800000 is set in +0x34 alongside the other flags.
        mem.WriteU32(c.S2 + 0x64u, c.A0);
        c.A0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
        c.V0 = mem.ReadU32(c.S2 + 0x34u);
        c.T2 = 0x6Au;
        mem.WriteU32(c.S2 + 0x7Cu, c.T4);
        c.T1 = c.A2 - 23u;
        c.A3 = c.A2 + 9u;
        c.T0 = c.A0 - 31u;
        c.A0 = c.A0 + 33u;
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S2 + 0x34u, c.V0);
        c.V0 = 7u;
        mem.WriteU16(c.T4 + 0xEu, (ushort)c.V0);
        c.V0 = 0x94u;
        mem.WriteU8(c.T4 + 0x24u, (byte)c.V0);
        mem.WriteU8(c.T4 + 0xCu, (byte)c.V0);
        c.V0 = 0xB4u;
        c.V1 = 0xC4u;
        // Each coordinate is written twice, at 8/0x20 and 0x14/0x2C for x and 0xA/0x16 and
        // 0x22/0x2E for y, so paired fields share edges. Byte pairs 0xC/0x24, 0x18/0x30, 0xD/0x19
        // and 0x25/0x31 take fixed values the same way.
        mem.WriteU16(c.T4 + 0x20u, (ushort)c.T1);
        mem.WriteU16(c.T4 + 8u, (ushort)c.T1);
        c.T1 = 2u;
        c.A2 = c.A2 + 25u;
        mem.WriteU16(c.T4 + 0x1Au, (ushort)c.T3);
        mem.WriteU8(c.T4 + 0x30u, (byte)c.V0);
        mem.WriteU8(c.T4 + 0x18u, (byte)c.V0);
        mem.WriteU8(c.T4 + 0x19u, (byte)c.A1);
        mem.WriteU8(c.T4 + 0xDu, (byte)c.A1);
        mem.WriteU8(c.T4 + 0x31u, (byte)c.V1);
        mem.WriteU8(c.T4 + 0x25u, (byte)c.V1);
        mem.WriteU16(c.T4 + 0x2Cu, (ushort)c.A3);
        mem.WriteU16(c.T4 + 0x14u, (ushort)c.A3);
        mem.WriteU16(c.T4 + 0x16u, (ushort)c.T0);
        mem.WriteU16(c.T4 + 0xAu, (ushort)c.T0);
        mem.WriteU16(c.T4 + 0x2Eu, (ushort)c.A0);
        mem.WriteU16(c.T4 + 0x22u, (ushort)c.A0);
        mem.WriteU16(c.T4 + 0x26u, (ushort)c.T2);
        mem.WriteU16(c.T4 + 0x32u, (ushort)c.T1);
        // The second record is the one whose address sits in the first word of the first. It gets
        // the same layout with 8 at +0xE, bytes 0xBC/0xCC, and x span x+9..x+25.
        c.T4 = mem.ReadU32(c.T4);
        c.V0 = 8u;
        mem.WriteU16(c.T4 + 0xEu, (ushort)c.V0);
        c.V0 = 0xBCu;
        mem.WriteU8(c.T4 + 0x24u, (byte)c.V0);
        mem.WriteU8(c.T4 + 0xCu, (byte)c.V0);
        c.V0 = 0xCCu;
        mem.WriteU16(c.T4 + 0x1Au, (ushort)c.T3);
        mem.WriteU8(c.T4 + 0x30u, (byte)c.V0);
        mem.WriteU8(c.T4 + 0x18u, (byte)c.V0);
        mem.WriteU8(c.T4 + 0x19u, (byte)c.A1);
        mem.WriteU8(c.T4 + 0xDu, (byte)c.A1);
        mem.WriteU8(c.T4 + 0x31u, (byte)c.V1);
        mem.WriteU8(c.T4 + 0x25u, (byte)c.V1);
        mem.WriteU16(c.T4 + 0x20u, (ushort)c.A3);
        mem.WriteU16(c.T4 + 8u, (ushort)c.A3);
        mem.WriteU16(c.T4 + 0x2Cu, (ushort)c.A2);
        mem.WriteU16(c.T4 + 0x14u, (ushort)c.A2);
        mem.WriteU16(c.T4 + 0x16u, (ushort)c.T0);
        mem.WriteU16(c.T4 + 0xAu, (ushort)c.T0);
        mem.WriteU16(c.T4 + 0x2Eu, (ushort)c.A0);
        mem.WriteU16(c.T4 + 0x22u, (ushort)c.A0);
        mem.WriteU16(c.T4 + 0x26u, (ushort)c.T2);
        mem.WriteU16(c.T4 + 0x32u, (ushort)c.T1);
        // The loop runs 15 times, once per 0xBC-byte slot starting at entity+0xBC. Each slot is
        // destroyed and then recreated from this entity with type 25, so stale contents are
        // replaced each time this step runs.
        for (;;)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // S3 starts at entity+0xDA, which is slot+0x1E. That makes S3+0x12 the slot's +0x30,
            // S3−28 its +2, and S3−24 its +6.
            c.A0 = c.S1;
            c.RA = 0x8019C83Cu;
            DestroyEntity_chi(c, m);
            c.A0 = 25u;
            c.A1 = c.S2;
            c.A2 = c.S1;
            c.RA = 0x8019C84Cu;
            CreateEntityFromEntity_chi(c, m);
            // Each child consumes four halfwords from the table at 0x801808FC: a value for +0x30,
            // an x offset added to +2, a y offset added to +6, and a value for +0x1E. Fifteen
            // children use 120 bytes.
            c.V0 = mem.ReadU16(c.S0);
            c.S0 = c.S0 + 2u;
            c.S4 = c.S4 + 1u;
            c.S1 = c.S1 + 0xBCu;
            mem.WriteU16(c.S3 + 0x12u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 - 28u);
            c.V1 = mem.ReadU16(c.S0);
            c.S0 = c.S0 + 2u;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S3 - 28u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 - 24u);
            c.V1 = mem.ReadU16(c.S0);
            c.S0 = c.S0 + 2u;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S3 - 24u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0);
            c.S0 = c.S0 + 2u;
            mem.WriteU16(c.S3, (ushort)c.V0);
            c.V0 = (int)c.S4 < 15 ? 1u : 0u;
            c.S3 = c.S3 + 0xBCu;
            if (c.V0 == 0u) break;
        }
        goto l_8019CB80;

    l_8019C8A8:
        c.V0 = mem.ReadU32(c.S2 + 0x34u);
        c.V0 = c.V0 & 0x100u;
        if (c.V0 == 0u) goto l_8019CB80;
        c.V0 = 0x80040000u;
        // Calls the routine stored at 0x80040000−14372 with A0=0x644. The same pointer is called
        // with 0x644 or 0x655 in other handlers.
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.S0 = 0x80180000u;
        c.S0 = c.S0 + 0x8CCu;
        c.A0 = 0x644u;
        c.RA = 0x8019C8D4u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A1 = 0u;
        c.V1 = 0x20u;
        // The hit counter at +0x84 is incremented. Byte +0x46 gets 0xF8 added, which lowers it by
        // 8 modulo 256; +0x10 drops by 8 and +0x3E is reset to 0x20.
        c.V0 = mem.ReadU16(c.S2 + 0x84u);
        c.A0 = 0xFFFFFEFFu;
        mem.WriteU16(c.S2 + 0x3Eu, (ushort)c.V1);
        c.V1 = mem.ReadU8(c.S2 + 0x46u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S2 + 0x84u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S2 + 0x34u);
        c.V1 = c.V1 + 0xF8u;
        mem.WriteU8(c.S2 + 0x46u, (byte)c.V1);
        c.V0 = c.V0 & c.A0;
        mem.WriteU32(c.S2 + 0x34u, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x10u);
        // The column of four halfwords is picked by the counter k: the source is 0x801808CC + (24
        // − 4k)·2 and the target column is 0x163 − k. For k=1 the source is at +40 bytes and the
        // column is 0x162, so the writes start at base+0x2C4.
        c.A0 = (uint)(short)mem.ReadU16(c.S2 + 0x84u);
        c.V0 = c.V0 - 8u;
        c.V1 = c.A0 << 2;
        mem.WriteU16(c.S2 + 0x10u, (ushort)c.V0);
        c.V0 = 0x18u;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 1;
        c.S0 = c.V0 + c.S0;
        c.V0 = 0x163u;
        c.A2 = c.V0 - c.A0;
        c.A2 = c.A2 << 1;
        for (;;)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = c.A1 << 5;
            c.A1 = c.A1 + 1u;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 + 0x3084u);
            c.A0 = mem.ReadU16(c.S0);
            c.S0 = c.S0 + 2u;
            c.V0 = c.A2 + c.V0;
            c.V1 = c.V1 + c.V0;
            c.V0 = (int)c.A1 < 4 ? 1u : 0u;
            mem.WriteU16(c.V1, (ushort)c.A0);
            if (c.V0 == 0u) break;
        }
        // The chain computes ((((15v)·4 − v)·4 − v)·4) = 940v with v = k−1, and 940 is five slots
        // of 0xBC. A0 = +0xE8 is the step field (+0x2C) of the first child slot, so each hit
        // advances the steps of the next five children; k=2 covers children 6–10.
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x84u);
        c.S4 = 0u;
        c.V1 = c.V1 - 1u;
        c.V0 = c.V1 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.S1 = c.S2 + c.V0;
        c.A0 = c.S1 + 0xE8u;
        for (;;)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.A0);
            c.S4 = c.S4 + 1u;
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V0 = (int)c.S4 < 5 ? 1u : 0u;
            c.A0 = c.A0 + 0xBCu;
            if (c.V0 == 0u) break;
        }
        // The entity pool used for new spawns spans 0x1780 bytes from 0x80080000−10152.
        // AllocEntity_chi takes the start in A0 and the end in A1 and returns 0 in V0 when nothing
        // is free.
        c.S5 = 0x80080000u;
        c.S5 = c.S5 - 10152u;
        c.A0 = c.S5;
        c.A1 = c.S5 + 0x1780u;
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x84u);
        c.S3 = (uint)(short)mem.ReadU16(c.S2 + 6u);
        // The spawn x is the wall x + 0x20 − 12k, so successive hits move it 12 units left. S3
        // keeps the wall y.
        c.S0 = c.V0 + 0x20u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.S0 = c.S0 - c.V0;
        c.RA = 0x8019C9E4u;
        AllocEntity_chi(c, m);
        c.S1 = c.V0;
        c.S4 = 0u;
        if (c.S1 != 0u)
        {
            c.A0 = 2u;
            c.A1 = c.S2;
            c.A2 = c.S1;
            c.RA = 0x8019CA00u;
            CreateEntityFromEntity_chi(c, m);
            // The type 2 spawn is placed 0x10 below the wall y and gets 0xC013 in +0x30.
            c.V0 = c.S3 + 0x10u;
            mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.V0 = 0xC013u;
            mem.WriteU16(c.S1 + 2u, (ushort)c.S0);
            mem.WriteU16(c.S1 + 0x30u, (ushort)c.V0);
        }
        c.A0 = c.S5;
        // Three type 6 spawns follow, each rolled separately. The y value is y − ((r&3)·8 − 0x20),
        // which gives y+32, y+24, y+16 or y+8; for r&3 = 2 it is y+16. Each gets 0xC010 in +0x30.
        // A failed allocation still counts toward the three.
        for (;;)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S5 + 0x1780u;
            c.RA = 0x8019CA20u;
            AllocEntity_chi(c, m);
            c.S1 = c.V0;
            c.S4 = c.S4 + 1u;
            if (c.S1 != 0u)
            {
                c.A0 = 6u;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 0x8019CA3Cu;
                CreateEntityFromEntity_chi(c, m);
                mem.WriteU16(c.S1 + 2u, (ushort)c.S0);
                c.RA = 0x8019CA44u;
                Random_chi(c, m);
                c.V0 = c.V0 & 3u;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 - 0x20u;
                c.V0 = c.S3 - c.V0;
                mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
                c.V0 = 0xC010u;
                mem.WriteU16(c.S1 + 0x30u, (ushort)c.V0);
            }
            c.V0 = (int)c.S4 < 3 ? 1u : 0u;
            c.A0 = c.S5;
            if (c.V0 == 0u) break;
        }
        // The next step is the current step plus the new hit count. For step 1 with k=1 the next
        // step is 2.
        c.V0 = mem.ReadU16(c.S2 + 0x2Cu);
        c.V1 = mem.ReadU16(c.S2 + 0x84u);
        c.V0 = c.V0 + c.V1;
        goto l_SetStep;

    l_8019CA7C:
        c.T4 = mem.ReadU32(c.S2 + 0x7Cu);
        c.V1 = 8u;
        c.T4 = mem.ReadU32(c.T4);
        c.V0 = 0x14u;
        mem.WriteU16(c.T4 + 0x32u, (ushort)c.V1);
        mem.WriteU16(c.S2 + 0x94u, (ushort)c.V0);
        mem.WriteU16(c.S2 + 0x2Cu, (ushort)c.V1);
        goto l_8019CB80;

    l_8019CA9C:
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 22184u;
        // Moves the edge bytes 0x18/0x30 and edge halfwords 0x14/0x2C of the first record back by
        // 0x10, keeping each written pair equal.
        c.T4 = mem.ReadU32(c.S2 + 0x7Cu);
        // This allocation uses a pool starting at 0x80080000−22184, also 0x1780 bytes long, rather
        // than the one at −10152 used elsewhere.
        c.A1 = c.A0 + 0x1780u;
        c.V0 = mem.ReadU8(c.T4 + 0x30u);
        c.V1 = mem.ReadU16(c.T4 + 0x2Cu);
        c.V0 = c.V0 - 0x10u;
        c.V1 = c.V1 - 0x10u;
        mem.WriteU8(c.T4 + 0x30u, (byte)c.V0);
        mem.WriteU8(c.T4 + 0x18u, (byte)c.V0);
        mem.WriteU16(c.T4 + 0x2Cu, (ushort)c.V1);
        mem.WriteU16(c.T4 + 0x14u, (ushort)c.V1);
        c.RA = 0x8019CAD0u;
        AllocEntity_chi(c, m);
        c.S1 = c.V0;
        c.A0 = 0xCu;
        if (c.S1 != 0u)
        {
            c.A1 = c.S1;
            c.RA = 0x8019CAE4u;
            CreateEntityFromCurrentEntity_chi(c, m);
            c.V1 = 0x80070000u;
            // The new type 0xC entity is placed at 0x20 − [0x8007308E], 0x188 − [0x80073092] and
            // gets 3 in +0x30; those two global halfwords are subtracted from fixed positions the
            // same way in other handlers.
            c.V1 = mem.ReadU16(c.V1 + 0x308Eu);
            c.V0 = 0x20u;
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 0x3092u);
            c.V0 = 3u;
            mem.WriteU16(c.S1 + 0x30u, (ushort)c.V0);
            c.V0 = 0x188u;
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
        }
        c.V0 = 0x14u;
        mem.WriteU16(c.S2 + 0x94u, (ushort)c.V0);
        c.V0 = 8u;
        goto l_SetStep;

    l_8019CB24:
        c.T4 = mem.ReadU32(c.S2 + 0x7Cu);
        c.V0 = 8u;
        mem.WriteU16(c.T4 + 0x32u, (ushort)c.V0);
        mem.WriteU16(c.S2 + 0x3Cu, 0);
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32(c.V1 - 14228u);
        c.V0 = 1u;
        c.At = 0x80040000u;
        mem.WriteU8(c.At - 16835u, (byte)c.V0);
        c.A0 = 0x51u;
        c.RA = 0x8019CB50u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
    l_DestroySelf:
        c.A0 = c.S2;
        c.RA = 0x8019CB58u;
        DestroyEntity_chi(c, m);
        goto l_8019CB80;

    l_8019CB60:
        c.V0 = mem.ReadU16(c.S2 + 0x94u);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S2 + 0x94u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u)
        {
            c.V0 = 1u;
            goto l_8019CB80;
        }
        c.V0 = 1u;
    l_SetStep:
        mem.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
    l_8019CB80:
        c.RA = mem.ReadU32(c.SP + 0x28u);
        c.S5 = mem.ReadU32(c.SP + 0x24u);
        c.S4 = mem.ReadU32(c.SP + 0x20u);
        c.S3 = mem.ReadU32(c.SP + 0x1Cu);
        c.S2 = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x30u;
        return;

    l_8019CBE8:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x67Cu;
        c.RA = 0x8019CBF8u;
        InitializeEntity_chi(c, m);
        c.V1 = mem.ReadU16(c.S1 + 0x30u);
        c.V0 = 0x6Au;
        mem.WriteU16(c.S1 + 0x24u, (ushort)c.V0);
        if (c.V1 != 0u)
        {
            c.V0 = 6u;
            mem.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
            c.A1 = 0xDFu;
        }
        else
        {
            c.V0 = 5u;
            mem.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
            c.A1 = 0xC0u;
        }
        c.A2 = 0x32Eu;
        c.A0 = 3u;
        // A0 counts from 3 down to −1, giving four writes of 0x32E at index A1, A1+0x20, A1+0x40
        // and A1+0x60 of the 0x80073084 array. The index is doubled for the halfword byte offset.
        for (;;)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.A1 << 1;
            c.A1 = c.A1 + 0x20u;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 + 0x3084u);
            c.A0 = c.A0 - 1u;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0, (ushort)c.A2);
            if ((int)c.A0 < 0) break;
        }
        c.A0 = 4u;
        c.V0 = 0x80040000u;
        // The record request uses A0=4 and A1=0x10, and the same 52-byte indexing as the wall. A
        // result of −1 leaves the entity untouched apart from the tiles.
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = 0x10u;
        c.RA = 0x8019CC64u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto l_DebrisReturn;
        }
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.S0 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S1 + 0x34u);
        c.V1 = 0x800000u;
        mem.WriteU32(c.S1 + 0x64u, c.A0);
        mem.WriteU32(c.S1 + 0x7Cu, c.S0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 0x34u, c.V0);
        c.V0 = 0xFu;
        mem.WriteU16(c.S0 + 0x1Au, (ushort)c.V0);
        c.V0 = 0x1Bu;
        mem.WriteU16(c.S0 + 0xEu, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x30u);
        if (c.V0 != 0u)
        {
            c.V0 = 0xE3u;
            mem.WriteU8(c.S0 + 0x24u, (byte)c.V0);
            mem.WriteU8(c.S0 + 0xCu, (byte)c.V0);
            c.V0 = 0xD3u;
        }
        else
        {
            c.V0 = 0xD4u;
            mem.WriteU8(c.S0 + 0x24u, (byte)c.V0);
            mem.WriteU8(c.S0 + 0xCu, (byte)c.V0);
            c.V0 = 0xE4u;
        }
        mem.WriteU8(c.S0 + 0x30u, (byte)c.V0);
        mem.WriteU8(c.S0 + 0x18u, (byte)c.V0);
        c.V0 = 0x9Cu;
        mem.WriteU8(c.S0 + 0x19u, (byte)c.V0);
        mem.WriteU8(c.S0 + 0xDu, (byte)c.V0);
        c.V0 = 0xDCu;
        mem.WriteU8(c.S0 + 0x31u, (byte)c.V0);
        mem.WriteU8(c.S0 + 0x25u, (byte)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x30u);
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU16(c.A0 + 0x308Eu);
        c.V1 = 0x1Cu;
        mem.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
        mem.WriteU16(c.S0 + 0xAu, (ushort)c.V1);
        c.V1 = 0x5Cu;
        mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.V1);
        mem.WriteU16(c.S0 + 0x22u, (ushort)c.V1);
        c.V1 = 0x6Bu;
        mem.WriteU16(c.S0 + 0x26u, (ushort)c.V1);
        c.V1 = 2u;
        mem.WriteU16(c.S0 + 0x32u, (ushort)c.V1);
        // The mask trick yields 0x1F0 when +0x30 is nonzero and 0 otherwise, and [0x8007308E] is
        // then subtracted. With parameter set and the global at 0x100, the left edge is 0xF0 and
        // the right edge is 0x100.
        c.V0 = c.V0 != 0u ? 1u : 0u;
        c.V0 = 0u - c.V0;
        c.V0 = c.V0 & 0x1F0u;
        c.V0 = c.V0 - c.A0;
        c.A2 = c.V0;
        c.V0 = c.V0 + 0x10u;
        mem.WriteU16(c.S0 + 0x20u, (ushort)c.A2);
        mem.WriteU16(c.S0 + 8u, (ushort)c.A2);
        mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
        // Walks the chained records after the first. Each one gets byte 7 = 1 before its loop
        // pass, then bytes 0xC/0xD = 1, 4 and 6 = 0x20, 5 = 0x40, 0x26 = 0x6C and 0x32 = 8, until
        // a zero link ends the walk.
        c.S0 = mem.ReadU32(c.S0);
        c.V0 = 1u;
        if (c.S0 == 0u) goto l_DebrisReturn;
        c.V1 = 0x20u;
        c.A2 = 0x40u;
        c.A1 = 0x6Cu;
        c.A0 = 8u;
        mem.WriteU8(c.S0 + 7u, (byte)c.V0);
        for (;;)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            mem.WriteU8(c.S0 + 0xDu, (byte)c.V0);
            mem.WriteU8(c.S0 + 0xCu, (byte)c.V0);
            mem.WriteU8(c.S0 + 4u, (byte)c.V1);
            mem.WriteU8(c.S0 + 5u, (byte)c.A2);
            mem.WriteU8(c.S0 + 6u, (byte)c.V1);
            mem.WriteU16(c.S0 + 0x26u, (ushort)c.A1);
            mem.WriteU16(c.S0 + 0x32u, (ushort)c.A0);
            c.S0 = mem.ReadU32(c.S0);
            if (c.S0 == 0u) goto l_DebrisReturn;
            mem.WriteU8(c.S0 + 7u, (byte)c.V0);
        }

    l_8019CDC0:
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU16(c.V0 + 0x7490u);
        c.V0 = c.V0 & 0x1000u;
        if (c.V0 != 0u) goto l_DebrisNextStep;
        goto l_DebrisReturn;

    l_8019CDE0:
        c.V0 = mem.ReadU32(c.S1 + 4u);
        c.V1 = mem.ReadU32(c.S1 + 0xCu);
        c.A2 = mem.ReadU16(c.S1 + 2u);
        c.V0 = c.V0 + c.V1;
        c.V1 = mem.ReadU32(c.S1 + 0xCu);
        c.A0 = 0x8000u;
        mem.WriteU32(c.S1 + 4u, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 6u);
        c.V1 = c.V1 + c.A0;
        c.A1 = c.V0 + 0x22u;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 97 ? 1u : 0u;
        mem.WriteU32(c.S1 + 0xCu, c.V1);
        if (c.V0 != 0u) goto l_DebrisReturn;
        c.A0 = c.A2 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.A2 = c.SP + 0x10u;
        c.V0 = 0x80040000u;
        // Calls the routine stored at −14404 with x, y+0x22, a result buffer at SP+0x10 and A3=0.
        // A zero first word means no hit. Otherwise the halfword at buffer offset 0x18 corrects y.
        c.V0 = mem.ReadU32(c.V0 - 14404u);
        c.A3 = 0u;
        c.RA = 0x8019CE44u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x10u);
        if (c.V0 == 0u) goto l_DebrisReturn;
        c.V0 = mem.ReadU32(c.S1 + 0xCu);
        c.V1 = mem.ReadU16(c.S1 + 6u);
        c.A0 = mem.ReadU16(c.SP + 0x28u);
        // On a hit the speed is negated and divided by 4, rounding toward zero because 3 is added
        // before the arithmetic shift. A speed of 0x20000 becomes −0x8000.
        c.V0 = 0u - c.V0;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.S1 + 6u, (ushort)c.V1);
        mem.WriteU32(c.S1 + 0xCu, c.V0);
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 3u;
        }
        c.V0 = (uint)((int)c.V0 >> 2);
        mem.WriteU32(c.S1 + 0xCu, c.V0);
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x8019CE90u;
        AllocEntity_chi(c, m);
        c.S0 = c.V0;
        c.A0 = 6u;
        // Each bounce spawns a type 6 entity at x−8 + (r&7)·2, which falls between x−8 and x+6,
        // and 0x20 below, with 0x10 in +0x30.
        if (c.S0 != 0u)
        {
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x8019CEA8u;
            CreateEntityFromEntity_chi(c, m);
            c.RA = 0x8019CEB0u;
            Random_chi(c, m);
            c.V1 = 0x10u;
            c.V0 = c.V0 & 7u;
            c.A0 = mem.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 << 1;
            mem.WriteU16(c.S0 + 0x30u, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 6u);
            c.A0 = c.A0 - 8u;
            c.A0 = c.A0 + c.V0;
            c.V1 = c.V1 + 0x20u;
            mem.WriteU16(c.S0 + 2u, (ushort)c.A0);
            mem.WriteU16(c.S0 + 6u, (ushort)c.V1);
        }
        c.V0 = mem.ReadU32(c.S1 + 0xCu);
        // While the reduced speed is below −8191 the bounce step repeats; a weaker rebound
        // advances the step. −0x8000 repeats, while −0x1000 advances.
        c.V0 = (int)c.V0 < -8191 ? 1u : 0u;
        if (c.V0 != 0u) goto l_DebrisReturn;
        goto l_DebrisNextStep;

    l_8019CEF8:
        c.V0 = mem.ReadU16(c.S1 + 0x30u);
        c.A1 = c.V0 == 0u ? 0xC0u : 0xDFu;
        c.A2 = 0x3A1u;
        c.A0 = 3u;
        for (;;)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.A1 << 1;
            c.A1 = c.A1 + 0x20u;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 + 0x3084u);
            c.A0 = c.A0 - 1u;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0, (ushort)c.A2);
            if ((int)c.A0 < 0) break;
        }
    l_DebrisNextStep:
        c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
        goto l_DebrisReturn;

    l_8019CF48:
        c.V0 = mem.ReadU32(c.S1 + 4u);
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32(c.V1 - 13928u);
        c.V0 = c.V0 - 0x4000u;
        mem.WriteU32(c.S1 + 4u, c.V0);
        c.V0 = c.V1 & 7u;
        c.A1 = 0x120u;
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 6u);
        c.V1 = 0x7Au;
        c.V1 = c.V1 - c.V0;
        c.V0 = mem.ReadU16(c.S1 + 0x30u);
        c.V1 = (uint)((int)c.V1 >> 4);
        if (c.V0 != 0u)
        {
            c.A1 = 0x13Fu;
        }
        c.A0 = 0u;
        if ((int)c.V1 > 0)
        {
            c.A3 = 0x32Eu;
            c.A2 = c.V1;
            for (;;)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.A1 << 1;
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 + 0x3084u);
                c.A0 = c.A0 + 1u;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.V0, (ushort)c.A3);
                c.V0 = (int)c.A0 < (int)c.A2 ? 1u : 0u;
                c.A1 = c.A1 - 0x20u;
                if (c.V0 == 0u) break;
            }
        }
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 6u);
        c.V1 = 0x20u;
        c.V0 = (int)c.V0 < 58 ? 1u : 0u;
        // +0x80 is reloaded with 0x20 on every call here, so the countdown below can only reach
        // zero when l_8019D03C is the entry point. Once y drops below 58 the step advances.
        mem.WriteU16(c.S1 + 0x80u, (ushort)c.V1);
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
        }
    l_8019D03C:
        c.S0 = mem.ReadU32(c.S1 + 0x7Cu);
        if (c.S0 != 0u)
        {
            c.V1 = 8u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.S0 + 0x2Bu);
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU16(c.S0 + 0xAu);
                    c.V0 = c.V0 + 2u;
                    mem.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 161 ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        mem.WriteU16(c.S0 + 0x32u, (ushort)c.V1);
                        mem.WriteU8(c.S0 + 0x2Bu, 0);
                    }
                }
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        // Counts +0x80 down by one per call; the call that brings it to zero destroys the entity
        // in S1.
        c.V0 = mem.ReadU16(c.S1 + 0x80u);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0u)
        {
            c.A0 = c.S1;
            c.RA = 0x8019D0C0u;
            DestroyEntity_chi(c, m);
        }
    l_DebrisReturn:
        c.RA = mem.ReadU32(c.SP + 0x48u);
        c.S1 = mem.ReadU32(c.SP + 0x44u);
        c.S0 = mem.ReadU32(c.SP + 0x40u);
        c.SP = c.SP + 0x50u;
        return;

    l_8019D1FC:
        c.V0 = 0x80040000u;
        // The global byte at −16834 is set to 1 by l_8019D8B8. Once it is set, this initialiser
        // only destroys the entity.
        c.V0 = mem.ReadU8(c.V0 - 16834u);
        c.S1 = 0u;
        if (c.V0 != 0u)
        {
            c.A0 = c.S2;
            c.RA = 0x8019D218u;
            DestroyEntity_chi(c, m);
            goto l_Return56;
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x67Cu;
        c.V1 = 0x80070000u;
        // Places the entity at 0xCF − [0x8007308E], 0x23F − [0x80073092] before
        // InitializeEntity_chi runs with the descriptor at 0x8018067C. It clears +0x56 and sets
        // bit 4 of byte +0x19.
        c.V1 = mem.ReadU16(c.V1 + 0x308Eu);
        c.V0 = 0xCFu;
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x3092u);
        c.V0 = 0x23Fu;
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
        c.RA = 0x8019D254u;
        InitializeEntity_chi(c, m);
        c.A1 = 0x80180000u;
        c.A1 = c.A1 + 0x974u;
        c.V0 = mem.ReadU8(c.S2 + 0x19u);
        c.A2 = 0x80180000u;
        c.A2 = c.A2 + 0x9BCu;
        mem.WriteU16(c.S2 + 0x56u, 0);
        c.V0 = c.V0 | 4u;
        mem.WriteU8(c.S2 + 0x19u, (byte)c.V0);
        // Three passes over index tables. First, 17 entries whose signed indices come from
        // 0x80180974 get values from 0x801809BC. Next, 15 entries indexed from 0x80180998 are
        // cleared. Last, the next 2 indices in that table get values from 0x801809E0. Each index
        // is doubled onto the 0x80073084 base.
        for (;;)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)(short)mem.ReadU16(c.A1);
            c.A1 = c.A1 + 2u;
            c.A0 = mem.ReadU16(c.A2);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 + 0x3084u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (int)c.S1 < 17 ? 1u : 0u;
            c.A2 = c.A2 + 2u;
            if (c.V0 == 0u) break;
        }
        c.A1 = 0x80180000u;
        c.A1 = c.A1 + 0x998u;
        c.A2 = 0x80180000u;
        c.A2 = c.A2 + 0x9E0u;
        c.S1 = 0u;
        for (;;)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)(short)mem.ReadU16(c.A1);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 + 0x3084u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0, 0);
            c.V0 = (int)c.S1 < 15 ? 1u : 0u;
            c.A1 = c.A1 + 2u;
            if (c.V0 == 0u) break;
        }
        c.S1 = 0u;
        for (;;)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)(short)mem.ReadU16(c.A1);
            c.A1 = c.A1 + 2u;
            c.A0 = mem.ReadU16(c.A2);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 + 0x3084u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (int)c.S1 < 2 ? 1u : 0u;
            c.A2 = c.A2 + 2u;
            if (c.V0 == 0u) break;
        }
    l_8019D314:
        c.S4 = 0x80070000u;
        c.S4 = (uint)(short)mem.ReadU16(c.S4 + 0x33DAu);
        c.S3 = 0x80070000u;
        c.S3 = (uint)(short)mem.ReadU16(c.S3 + 0x33DEu);
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x308Eu);
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x3092u);
        c.V0 = c.S4 + c.V0;
        c.S5 = c.S3 + c.V1;
        c.V0 = c.V0 - 0x50u;
        c.V0 = c.V0 < 0x70u ? 1u : 0u;
        c.S5 = c.S5 - 0x200u;
        if (c.V0 == 0u) goto l_UpdateParticles;
        c.V0 = c.S5 < 0x40u ? 1u : 0u;
        if (c.V0 == 0u) goto l_UpdateParticles;
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 + 0x2F20u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u) goto l_NextStep;
        goto l_UpdateParticles;

    l_8019D378:
        c.V0 = 0x23u;
        mem.WriteU16(c.S2 + 0x56u, (ushort)c.V0);
        c.A1 = 0x80180000u;
        c.A1 = c.A1 + 0x974u;
        c.S1 = 0u;
        for (;;)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)(short)mem.ReadU16(c.A1);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 + 0x3084u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0, 0);
            c.V0 = (int)c.S1 < 17 ? 1u : 0u;
            c.A1 = c.A1 + 2u;
            if (c.V0 == 0u) break;
        }
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 14400u);
        c.A0 = 1u;
        c.RA = 0x8019D3C8u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 0x644u;
        c.RA = 0x8019D3DCu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x8019D3ECu;
        AllocEntity_chi(c, m);
        c.S0 = c.V0;
        c.A0 = 2u;
        if (c.S0 != 0u)
        {
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x8019D404u;
            CreateEntityFromEntity_chi(c, m);
            c.V0 = 0xC013u;
            mem.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
        }
        c.A0 = 0x11u;
        c.V0 = 0x80040000u;
        // Here the record request uses the routine at −14368 with A0=0x11 and A1=0x60. On failure
        // +0x7C is zeroed, so the later chain walks are skipped, and the step still advances.
        c.V0 = mem.ReadU32(c.V0 - 14368u);
        c.A1 = 0x60u;
        c.RA = 0x8019D424u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            mem.WriteU32(c.S2 + 0x7Cu, 0u);
            goto l_NextStep;
        }
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.S0 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S2 + 0x34u);
        mem.WriteU32(c.S2 + 0x64u, c.A0);
        c.A0 = mem.ReadU16(c.S2 + 2u);
        c.V1 = 0x800000u;
        mem.WriteU32(c.S2 + 0x7Cu, c.S0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S2 + 0x34u, c.V0);
        // The head record gets x in +8, y−0x18 in +0xA and 10 in +0x32. Each chained record is
        // reset and switched off (0x2B = 0), and its address is stored in +0x88, so +0x88 ends up
        // holding the last one.
        mem.WriteU16(c.S0 + 8u, (ushort)c.A0);
        c.V0 = mem.ReadU16(c.S2 + 6u);
        c.V1 = 0xAu;
        mem.WriteU16(c.S0 + 0x32u, (ushort)c.V1);
        c.V0 = c.V0 - 0x18u;
        mem.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
        c.S0 = mem.ReadU32(c.S0);
        c.V1 = 0x60u;
        if (c.S0 != 0u)
        {
            c.A2 = 0x20u;
            c.V0 = 1u;
            c.A1 = 0xC0u;
            c.A0 = 8u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU8(c.S0 + 0x2Bu, 0);
                mem.WriteU8(c.S0 + 4u, (byte)c.V1);
                mem.WriteU8(c.S0 + 5u, (byte)c.V1);
                mem.WriteU8(c.S0 + 6u, (byte)c.A2);
                mem.WriteU8(c.S0 + 0xDu, (byte)c.V0);
                mem.WriteU8(c.S0 + 0xCu, (byte)c.V0);
                mem.WriteU16(c.S0 + 0x26u, (ushort)c.A1);
                mem.WriteU16(c.S0 + 0x32u, (ushort)c.A0);
                mem.WriteU32(c.S2 + 0x88u, c.S0);
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        c.S1 = 0u;
        c.S0 = mem.ReadU32(c.S2 + 0x7Cu);
        c.S5 = 1u;
        // Eight tries to switch on a free record from the chain after the head.
        // FindFirstUnkPrim_chi takes the start in A0 and returns 0 when none qualifies. A found
        // one gets x ± 2, from (r&4) − 2, and y + 0..31 from r&0x1F, relative to the head record.
        c.S4 = (uint)(short)mem.ReadU16(c.S0 + 8u);
        c.S3 = (uint)(short)mem.ReadU16(c.S0 + 0xAu);
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S0 = mem.ReadU32(c.S2 + 0x7Cu);
            c.A0 = mem.ReadU32(c.S0);
            c.RA = 0x8019D504u;
            FindFirstUnkPrim_chi(c, m);
            c.S0 = c.V0;
            c.S1 = c.S1 + 1u;
            if (c.S0 != 0u)
            {
                mem.WriteU8(c.S0 + 0x2Bu, (byte)c.S5);
                mem.WriteU8(c.S0 + 0x1Fu, 0);
                c.RA = 0x8019D51Cu;
                Random_chi(c, m);
                c.V0 = c.V0 & 4u;
                c.V0 = c.S4 + c.V0;
                c.V0 = c.V0 - 2u;
                mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                c.RA = 0x8019D530u;
                Random_chi(c, m);
                c.V0 = c.V0 & 0x1Fu;
                c.V0 = c.S3 + c.V0;
                mem.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
            }
            c.V0 = (int)c.S1 < 8 ? 1u : 0u;
        } while (c.V0 != 0u);
        goto l_NextStep;

    l_8019D558:
        c.V1 = mem.ReadU16(c.S2 + 0x2Eu);
        c.V0 = 1u;
        if (c.V1 != 0u)
        {
            if (c.V1 != c.V0) goto l_CheckPlayer;
            goto l_Step1;
        }
        c.RA = 0x8019D580u;
        // While falling, MoveEntity_chi runs, +0xC gains 0x4000 per call, and the angle at +0x1E
        // grows by 0x12. Three records per call are scattered at x−3..x+4, y+0..31 around the head
        // record.
        MoveEntity_chi(c, m);
        c.V1 = mem.ReadU32(c.S2 + 0xCu);
        c.V0 = mem.ReadU16(c.S2 + 0x1Eu);
        c.V1 = c.V1 + 0x4000u;
        mem.WriteU32(c.S2 + 0xCu, c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 6u);
        c.V0 = c.V0 + 0x12u;
        mem.WriteU16(c.S2 + 0x1Eu, (ushort)c.V0);
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x3092u);
        c.A0 = mem.ReadU32(c.S2 + 0x7Cu);
        c.S5 = c.V1 + c.V0;
        if (c.A0 != 0u)
        {
            c.S0 = c.A0;
            c.S1 = 0u;
            c.S6 = 1u;
            c.S4 = (uint)(short)mem.ReadU16(c.S0 + 8u);
            c.S3 = (uint)(short)mem.ReadU16(c.S0 + 0xAu);
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S0 = mem.ReadU32(c.S2 + 0x7Cu);
                c.A0 = mem.ReadU32(c.S0);
                c.RA = 0x8019D5DCu;
                FindFirstUnkPrim_chi(c, m);
                c.S0 = c.V0;
                c.S1 = c.S1 + 1u;
                if (c.S0 != 0u)
                {
                    mem.WriteU8(c.S0 + 0x2Bu, (byte)c.S6);
                    mem.WriteU8(c.S0 + 0x1Fu, 0);
                    c.RA = 0x8019D5F4u;
                    Random_chi(c, m);
                    c.V0 = c.V0 & 7u;
                    c.V0 = c.S4 + c.V0;
                    c.V0 = c.V0 - 3u;
                    mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    c.RA = 0x8019D608u;
                    Random_chi(c, m);
                    c.V0 = c.V0 & 0x1Fu;
                    c.V0 = c.S3 + c.V0;
                    mem.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
                }
                c.V0 = (int)c.S1 < 3 ? 1u : 0u;
            } while (c.V0 != 0u);
        }
        // Once y plus [0x80073092] reaches 0x2A0, y is pinned so the sum is 0x29F. The sound-style
        // call with 0x655 runs, a type 2 entity with 0xC011 is spawned, and eight records are
        // scattered at x−3..x+4, y..y+3. The sub-step then becomes 1.
        c.V0 = (int)c.S5 < 0x2A0 ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = 0x29Fu;
            goto l_CheckPlayer;
        }
        c.V0 = 0x29Fu;
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x3092u);
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 0x655u;
        c.RA = 0x8019D654u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x8019D664u;
        AllocEntity_chi(c, m);
        c.S0 = c.V0;
        c.A0 = 2u;
        if (c.S0 != 0u)
        {
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x8019D67Cu;
            CreateEntityFromEntity_chi(c, m);
            c.V0 = 0xC011u;
            mem.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
        }
        c.V0 = mem.ReadU32(c.S2 + 0x7Cu);
        if (c.V0 != 0u)
        {
            c.S1 = 0u;
            c.S5 = 1u;
            c.S4 = (uint)(short)mem.ReadU16(c.S2 + 2u);
            c.S3 = (uint)(short)mem.ReadU16(c.S2 + 6u);
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S0 = mem.ReadU32(c.S2 + 0x7Cu);
                c.A0 = mem.ReadU32(c.S0);
                c.RA = 0x8019D6B8u;
                FindFirstUnkPrim_chi(c, m);
                c.S0 = c.V0;
                c.S1 = c.S1 + 1u;
                if (c.S0 != 0u)
                {
                    mem.WriteU8(c.S0 + 0x2Bu, (byte)c.S5);
                    mem.WriteU8(c.S0 + 0x1Fu, 0);
                    c.RA = 0x8019D6D0u;
                    Random_chi(c, m);
                    c.V0 = c.V0 & 7u;
                    c.V0 = c.S4 + c.V0;
                    c.V0 = c.V0 - 3u;
                    mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    c.RA = 0x8019D6E4u;
                    Random_chi(c, m);
                    c.V0 = c.V0 & 3u;
                    c.V0 = c.S3 + c.V0;
                    mem.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
                }
                c.V0 = (int)c.S1 < 8 ? 1u : 0u;
            } while (c.V0 != 0u);
        }
        c.V0 = mem.ReadU16(c.S2 + 0x2Eu);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
        goto l_CheckPlayer;

    l_Step1:
        c.V0 = mem.ReadU16(c.S2 + 0x1Eu);
        c.A0 = mem.ReadU16(c.S2 + 0x84u);
        c.V1 = mem.ReadU16(c.S2 + 0x84u);
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 + 1u;
        mem.WriteU16(c.S2 + 0x1Eu, (ushort)c.V0);
        c.V0 = 0x74u;
        mem.WriteU16(c.S2 + 0x84u, (ushort)c.V1);
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x308Eu);
        c.A0 = 0x2C0u;
        c.S4 = c.V0 - c.V1;
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x3092u);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x1Eu);
        c.S3 = c.A0 - c.V0;
        // On that clamp it calls the 0x655 and −14400 routines and spawns a type 6 entity with
        // 0xC010 at 0x74 − [0x8007308E], 0x2C0 − [0x80073092]. It scatters eight records around
        // that point and advances the main step.
        if ((int)c.V1 < 0)
        {
            mem.WriteU16(c.S2 + 0x1Eu, 0);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 0x655u;
            c.RA = 0x8019D770u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14400u);
            c.A0 = 1u;
            c.RA = 0x8019D784u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x8019D794u;
            AllocEntity_chi(c, m);
            c.S0 = c.V0;
            c.A0 = 6u;
            if (c.S0 != 0u)
            {
                c.A1 = c.S0;
                c.RA = 0x8019D7A8u;
                CreateEntityFromCurrentEntity_chi(c, m);
                c.V0 = 0xC010u;
                mem.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 2u, (ushort)c.S4);
                mem.WriteU16(c.S0 + 6u, (ushort)c.S3);
            }
            c.V0 = mem.ReadU32(c.S2 + 0x7Cu);
            if (c.V0 != 0u)
            {
                c.S1 = 0u;
                c.S5 = 1u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S0 = mem.ReadU32(c.S2 + 0x7Cu);
                    c.A0 = mem.ReadU32(c.S0);
                    c.RA = 0x8019D7E4u;
                    FindFirstUnkPrim_chi(c, m);
                    c.S0 = c.V0;
                    c.S1 = c.S1 + 1u;
                    if (c.S0 != 0u)
                    {
                        mem.WriteU8(c.S0 + 0x2Bu, (byte)c.S5);
                        mem.WriteU8(c.S0 + 0x1Fu, 0);
                        c.RA = 0x8019D7FCu;
                        Random_chi(c, m);
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.S4 + c.V0;
                        c.V0 = c.V0 - 3u;
                        mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        c.RA = 0x8019D810u;
                        Random_chi(c, m);
                        c.V0 = c.V0 & 3u;
                        c.V0 = c.S3 + c.V0;
                        mem.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
                    }
                    c.V0 = (int)c.S1 < 8 ? 1u : 0u;
                } while (c.V0 != 0u);
            }
            c.V0 = mem.ReadU16(c.S2 + 0x2Cu);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
        }
    l_CheckPlayer:
        c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DAu);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 6u);
        c.S4 = c.A0 - c.V0;
        c.V0 = c.S4 < 0x80u ? 1u : 0u;
        c.S0 = c.V1 - 0x1Fu;
        if (c.V0 == 0u) goto l_UpdateParticles;
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x1Eu);
        c.A0 = 0x100u;
        c.A0 = c.A0 - c.V0;
        c.RA = 0x8019D868u;
        SoTN_main.rsin(c, m);
        long product = (long)(int)c.S4 * (int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x33DEu);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = c.S0 + c.V0;
        c.V0 = c.V0 - 0x18u;
        // S3 is the line minus the global y at 0x800733DE. When S3 ≤ 0 that global is rewritten to
        // line+1, and bits 0x41 are set in the word at 0x80072F20.
        c.S3 = c.V0 - c.V1;
        c.V0 = c.V1;
        if ((int)c.S3 > 0) goto l_UpdateParticles;
        c.V0 = c.V0 + 1u;
        c.A0 = 0x80070000u;
        c.A0 = c.A0 + 0x2F20u;
        c.V1 = mem.ReadU32(c.A0);
        c.V0 = c.V0 + c.S3;
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 0x33DEu, (ushort)c.V0);
        c.V1 = c.V1 | 0x41u;
        mem.WriteU32(c.A0, c.V1);
        goto l_UpdateParticles;

    l_8019D8B8:
        c.A1 = 0x80180000u;
        c.A1 = c.A1 + 0x998u;
        c.A2 = 0x80180000u;
        c.A2 = c.A2 + 0x9BCu;
        c.S1 = 0u;
        for (;;)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)(short)mem.ReadU16(c.A1);
            c.A1 = c.A1 + 2u;
            c.A0 = mem.ReadU16(c.A2);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 + 0x3084u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (int)c.S1 < 16 ? 1u : 0u;
            c.A2 = c.A2 + 2u;
            if (c.V0 == 0u) break;
        }
        c.V0 = (uint)(short)mem.ReadU16(c.A1);
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 + 0x3084u);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        c.V1 = 0x1BAu;
        mem.WriteU16(c.V0, (ushort)c.V1);
        c.V0 = 1u;
        mem.WriteU16(c.S2 + 0x56u, 0);
        c.At = 0x80040000u;
        mem.WriteU8(c.At - 16834u, (byte)c.V0);
    l_NextStep:
        c.V0 = mem.ReadU16(c.S2 + 0x2Cu);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
    l_UpdateParticles:
        c.V0 = mem.ReadU32(c.S2 + 0x7Cu);
        if (c.V0 != 0u)
        {
            c.S0 = mem.ReadU32(c.V0);
            while (c.S0 != 0u)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.S0 + 0x2Bu);
                if (c.V0 != 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x8019D970u;
                    UpdateDustParticles(c, m);
                }
                c.S0 = mem.ReadU32(c.S0);
            }
            c.S0 = mem.ReadU32(c.S2 + 0x88u);
            c.V0 = 2u;
            mem.WriteU8(c.S0 + 0xDu, 0);
            mem.WriteU8(c.S0 + 0xCu, 0);
            mem.WriteU16(c.S0 + 0xAu, 0);
            mem.WriteU16(c.S0 + 8u, 0);
            mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
        }
    l_Return56:
        c.RA = mem.ReadU32(c.SP + 0x34u);
        c.S6 = mem.ReadU32(c.SP + 0x30u);
        c.S5 = mem.ReadU32(c.SP + 0x2Cu);
        c.S4 = mem.ReadU32(c.SP + 0x28u);
        c.S3 = mem.ReadU32(c.SP + 0x24u);
        c.S2 = mem.ReadU32(c.SP + 0x20u);
        c.S1 = mem.ReadU32(c.SP + 0x1Cu);
        c.S0 = mem.ReadU32(c.SP + 0x18u);
        c.SP = c.SP + 0x38u;
    }
}
