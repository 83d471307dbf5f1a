/*
 * Runs one update of the entity whose record is passed in A0, driven by a step counter in the u16
 * at offset 44 that picks one of six cases through a jump table. Step 0 initializes the entity,
 * gets a record index from a function-pointer call (destroying the entity on -1) and fills a
 * linked list of 52-byte records from a byte table. Steps 1 to 5 wait on TE1_GetSideToPlayer,
 * TE1_EntityIsNearPlayer and globals, move the u16 at offset 132 (later fed to rcos and rsin) by
 * 32 per call toward 0x1000, 0x800 or 0xC00, and write the globals at 0x80070000+10664 and +10672.
 * A shared tail then reshapes the list and writes four u16 values into a grid. Bit 0x100 of the
 * u16 at offset 48 selects mirrored signs, constants and record indices throughout, and the index
 * stored at offset 100 by step 0 is read again by later steps and the tail.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled;

public static unsafe partial class SoTN_te1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_EntityRedDoor(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory)m;
        // Builds a 0x40-byte frame and saves RA, FP and S0–S7 at SP+24..60, which the exit block
        // reloads. SP+16 is left free as scratch for the tail's loop. The entity pointer moves
        // from A0 into S1 so it survives every call below, and all entity fields are offsets from
        // S1.
        c.SP -= 0x40;
        pm.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A0;
        pm.WriteU32(c.SP + 60, c.RA);
        pm.WriteU32(c.SP + 56, c.FP);
        pm.WriteU32(c.SP + 52, c.S7);
        pm.WriteU32(c.SP + 48, c.S6);
        pm.WriteU32(c.SP + 44, c.S5);
        pm.WriteU32(c.SP + 40, c.S4);
        pm.WriteU32(c.SP + 36, c.S3);
        pm.WriteU32(c.SP + 32, c.S2);
        pm.WriteU32(c.SP + 24, c.S0);
        // The unsigned compare sends every step value of 6 or more straight to the shared tail,
        // with V1 still holding the step.
        c.V1 = pm.ReadU16(c.S1 + 44);
        c.V0 = (c.V1 < 6) ? 1U : 0U;
        if (c.V0 != 0) goto L_801C1E10;
        c.V0 = c.V1 << 2;
        goto L_801C2588;
        L_801C1E10:
        c.V0 = c.V1 << 2;
        // Table entries are 4 bytes, so step 2 reads the word at 0x801C0000 + 8 - 5876. The loaded
        // word is matched against the six known case addresses.
        c.At = 0x801C0000u;
        c.At += c.V0;
        c.V0 = pm.ReadU32(c.At - 5876);
        switch(c.V0){
            case 0x801C1E40: goto L_801C1E40; 
            case 0x801C218C: goto L_801C218C; 
            case 0x801C22FC: goto L_801C22FC; 
            case 0x801C23AC: goto L_801C23AC; 
            case 0x801C23F8: goto L_801C23F8; 
            case 0x801C2440: goto L_801C2440; 
            // A table word that matches no case is handed to Dispatcher.Call, and the method
            // returns right after it, without running the exit block.
            default: Dispatcher.Call(c, m, c.V0);return;
        }
        // Step 0: initializes the entity from the descriptor at 0x80180000+2516, then sets +84 to
        // 7, +86 to 1, +20 to 0 and +36 to the global u16 at 0x80070000+11948 minus 32.
        L_801C1E40:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 2516;
        c.RA = 0x801C1E50;
        TE1_InitializeEntity(c, m);
        c.V0 = 7;
        pm.WriteU16(c.S1 + 84, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 1;
        pm.WriteU16(c.S1 + 86, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x80070000u;
        c.V0 = pm.ReadU16(c.V0 + 11948);
        c.V1 = pm.ReadU16(c.S1 + 48);
        pm.WriteU16(c.S1 + 20, (ushort)(0 & 0xFFFF));
        c.V0 = c.V0 - 32;
        pm.WriteU16(c.S1 + 36, (ushort)(c.V0 & 0xFFFF));
        // Raises +6 by 31. The record loop below recovers the old value as +6 - 31 and the old
        // value plus 62 as +6 + 31.
        c.V0 = pm.ReadU16(c.S1 + 6);
        c.V1 &= 0x100;
        c.V0 = c.V0 + 31;
        pm.WriteU16(c.S1 + 6, (ushort)(c.V0 & 0xFFFF));
        // +134 becomes -4 when bit 0x100 of +48 is set and 4 otherwise, and is added to +2 at
        // once. The tail subtracts it again, so it sees the original +2.
        if (c.V1 == 0) goto L_801C1E98;
        c.V0 = 0xFFFFFFFC;
        goto L_801C1E9C;
        L_801C1E98:
        c.V0 = 0x00000004;
        L_801C1E9C:
        pm.WriteU16(c.S1 + 134, (ushort)(c.V0 & 0xFFFF));
        c.V0 = pm.ReadU16(c.S1 + 2);
        c.V1 = pm.ReadU16(c.S1 + 134);
        c.A0 = 4;
        c.V0 = c.V0 + c.V1;
        pm.WriteU16(c.S1 + 2, (ushort)(c.V0 & 0xFFFF));
        // Calls the pointer stored at 0x80040000-14668 with A0=4 and A1=3. The low 16 bits of the
        // result are sign-extended and kept at +100. A result of -1 destroys the entity and jumps
        // straight to the exit block.
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14668);
        c.A1 = 3;
        c.RA = 0x801C1EC4;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        pm.WriteU32(c.S1 + 100, c.V0);
        if (c.V0 != c.V1) goto L_801C1EE8;
        c.A0 = c.S1;
        c.RA = 0x801C1EE0;
        TE1_DestroyEntity(c, m);
        goto L_801C2A3C;
        L_801C1EE8:
        c.T0 = 0x80180000u;
        c.T0 = c.T0 + 4616;
        c.S2 = 0;
        c.V1 = pm.ReadU32(c.S1 + 100);
        c.A0 = pm.ReadU16(c.S1 + 6);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 27292;
        c.S0 = c.V0 + c.V1;
        c.A3 = c.A0 - 31;
        // Sets bit 0x00800000 in the u32 at +52 before the list is filled.
        c.V0 = pm.ReadU32(c.S1 + 52);
        c.V1 = 0x00800000;
        c.V0 = c.V0 | c.V1;
        pm.WriteU32(c.S1 + 52, c.V0);
        if (c.S0 == 0) goto L_801C2088;
        c.A2 = c.A0 + 31;
        c.A1 = 0x0000007F;
        c.A0 = c.T0 + 7;
        L_801C1F7C:
{Poll(c, m);}
        // Each record takes 8 bytes from the table, read in order into offsets 12, 24, 36, 48, 13,
        // 25, 37 and 49. Both T0 and A0 advance by 8 per record.
        c.V0 = pm.ReadU8(c.T0);
        pm.WriteU8(c.S0 + 12, (byte)(c.V0 & 0xFF));
        c.V0 = pm.ReadU8(c.A0 - 6);
        pm.WriteU8(c.S0 + 24, (byte)(c.V0 & 0xFF));
        c.V0 = pm.ReadU8(c.A0 - 5);
        pm.WriteU8(c.S0 + 36, (byte)(c.V0 & 0xFF));
        c.V0 = pm.ReadU8(c.A0 - 4);
        pm.WriteU8(c.S0 + 48, (byte)(c.V0 & 0xFF));
        c.V0 = pm.ReadU8(c.A0 - 3);
        pm.WriteU8(c.S0 + 13, (byte)(c.V0 & 0xFF));
        c.V0 = pm.ReadU8(c.A0 - 2);
        pm.WriteU8(c.S0 + 25, (byte)(c.V0 & 0xFF));
        c.V0 = pm.ReadU8(c.A0 - 1);
        pm.WriteU8(c.S0 + 37, (byte)(c.V0 & 0xFF));
        c.V1 = pm.ReadU8(c.A0);
        c.V0 = 0x1F;
        pm.WriteU16(c.S0 + 26, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x198;
        pm.WriteU16(c.S0 + 14, (ushort)(c.V0 & 0xFFFF));
        pm.WriteU8(c.S0 + 49, (byte)(c.V1 & 0xFF));
        c.V0 = 0x80070000u;
        c.V0 = pm.ReadU16(c.V0 + 11948);
        // A3 (old +6) goes into the u16s at 10 and 22, A2 (old +6 plus 62) into 34 and 46, and +38
        // gets the same global-minus-32 value written to the entity's +36.
        pm.WriteU16(c.S0 + 22, (ushort)(c.A3 & 0xFFFF));
        pm.WriteU16(c.S0 + 10, (ushort)(c.A3 & 0xFFFF));
        pm.WriteU16(c.S0 + 46, (ushort)(c.A2 & 0xFFFF));
        pm.WriteU16(c.S0 + 34, (ushort)(c.A2 & 0xFFFF));
        c.V0 = c.V0 - 32;
        pm.WriteU16(c.S0 + 38, (ushort)(c.V0 & 0xFFFF));
        if (c.S2 != 0) goto L_801C1FF8;
        pm.WriteU16(c.S0 + 22, (ushort)(c.A3 & 0xFFFF));
        pm.WriteU16(c.S0 + 10, (ushort)(c.A3 & 0xFFFF));
        pm.WriteU16(c.S0 + 46, (ushort)(c.A2 & 0xFFFF));
        pm.WriteU16(c.S0 + 34, (ushort)(c.A2 & 0xFFFF));
        L_801C1FF8:
        c.V0 = 6;
        pm.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 2;
        pm.WriteU8(c.S0 + 5, (byte)(c.A1 & 0xFF));
        pm.WriteU8(c.S0 + 6, (byte)(c.A1 & 0xFF));
        pm.WriteU8(c.S0 + 4, (byte)(c.A1 & 0xFF));
        pm.WriteU8(c.S0 + 17, (byte)(c.A1 & 0xFF));
        pm.WriteU8(c.S0 + 18, (byte)(c.A1 & 0xFF));
        pm.WriteU8(c.S0 + 16, (byte)(c.A1 & 0xFF));
        pm.WriteU8(c.S0 + 29, (byte)(c.A1 & 0xFF));
        pm.WriteU8(c.S0 + 30, (byte)(c.A1 & 0xFF));
        pm.WriteU8(c.S0 + 28, (byte)(c.A1 & 0xFF));
        pm.WriteU8(c.S0 + 41, (byte)(c.A1 & 0xFF));
        pm.WriteU8(c.S0 + 42, (byte)(c.A1 & 0xFF));
        pm.WriteU8(c.S0 + 40, (byte)(c.A1 & 0xFF));
        // Flag 8 goes on record 2 when bit 0x100 is clear and on record 1 when it is set. The tail
        // skips records that carry this flag.
        if (c.S2 != c.V0) goto L_801C2050;
        c.V0 = pm.ReadU16(c.S1 + 48);
        c.V0 &= 0x100;
        if (c.V0 != 0) goto L_801C2050;
        c.V0 = 1;
        c.V0 = pm.ReadU16(c.S0 + 50);
        c.V0 = c.V0 | 8;
        pm.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
        L_801C2050:
        c.V0 = 1;
        c.A0 = c.A0 + 8;
        if (c.S2 != c.V0) goto L_801C2070;
        c.V0 = pm.ReadU16(c.S1 + 48);
        c.V0 &= 0x100;
        if (c.V0 == 0) goto L_801C2070;
        c.V0 = pm.ReadU16(c.S0 + 50);
        c.V0 = c.V0 | 8;
        pm.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
        L_801C2070:
        c.S2 = c.S2 + 1;
        // The first word of each record is the link to the next one. A zero link ends the walk,
        // and S2 counts the records visited.
        c.S0 = pm.ReadU32(c.S0);
        if (c.S0 == 0) goto L_801C2084;
        c.T0 = c.T0 + 8;
        goto L_801C1F7C;
        L_801C2084:
        c.T0 = c.T0 + 8;
        L_801C2088:
        c.A0 = c.S1;
        c.RA = 0x801C2090;
        TE1_EntityIsNearPlayer(c, m);
        if (c.V0 != 0) goto L_801C2098;
        c.V0 = 0xC00;
        goto L_801C2124;
        L_801C2098:
        c.V0 = 0xC00;
        c.V0 = pm.ReadU16(c.S1 + 48);
        c.V0 &= 0x100;
        c.A0 = 0x640;
        // When near, the pointer at 0x80040000-14508 is called with 0x640, 0x60 and -6 when bit
        // 0x100 is clear (+132 becomes 0x1000), or with 6 when set (+132 becomes 0x800). Bit 0x100
        // is re-read after the first call, so the second call runs only if it was set.
        if (c.V0 != 0) goto L_801C20D8;
        c.A1 = 0x60;
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14508);
        c.A2 = 0xFFFFFFFA;
        c.RA = 0x801C20C4;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = pm.ReadU16(c.S1 + 48);
        c.V1 = 0x1000;
        c.V0 &= 0x100;
        pm.WriteU16(c.S1 + 132, (ushort)(c.V1 & 0xFFFF));
        if (c.V0 == 0) goto L_801C20FC;
        c.A0 = 0x640;
        L_801C20D8:
        c.A1 = 0x60;
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14508);
        c.A2 = 0x00000006;
        c.RA = 0x801C20F4;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x800;
        pm.WriteU16(c.S1 + 132, (ushort)(c.V0 & 0xFFFF));
        // Sets step 4, clears +86 and the globals at +11924 and +10664, and writes 0x18 to the
        // global at +10672.
        L_801C20FC:
        c.V0 = 4;
        pm.WriteU16(c.S1 + 44, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x18;
        pm.WriteU16(c.S1 + 86, (ushort)(0 & 0xFFFF));
        c.At = 0x80070000u;
        pm.WriteU32(c.At + 11924, 0);
        c.At = 0x80070000u;
        pm.WriteU32(c.At + 10664, 0);
        c.At = 0x80070000u;
        pm.WriteU32(c.At + 10672, c.V0);
        goto L_801C2584;
        L_801C2124:
        c.V1 = pm.ReadU32(c.S1 + 100);
        pm.WriteU16(c.S1 + 132, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 27292;
        c.S0 = c.V0 + c.V1;
        c.S2 = 0;
        if (c.S0 == 0) goto L_801C2584;
        c.V1 = 3;
        L_801C2164:
{Poll(c, m);}
        c.V0 = pm.ReadU16(c.S0 + 50);
        c.S2 = c.S2 + 1;
        c.V0 = c.V0 | 8;
        pm.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
        if (c.S2 == c.V1) goto L_801C2584;
        c.S0 = pm.ReadU32(c.S0);
        if (c.S0 != 0) goto L_801C2164;
        goto L_801C2584;
        L_801C218C:
        c.V1 = 0x80070000u;
        c.V1 = pm.ReadU16(c.V1 + 11956);
        c.V0 = 1;
        if (c.V1 != c.V0) goto L_801C2584;
        c.S0 = 0x80070000u;
        c.S0 = pm.ReadU16(c.S0 + 11932);
        c.RA = 0x801C21B0;
        TE1_GetSideToPlayer(c, m);
        if (c.S0 == c.V0) goto L_801C2584;
        c.A0 = c.S1;
        c.RA = 0x801C21C0;
        TE1_EntityIsNearPlayer(c, m);
        if (c.V0 == 0) goto L_801C2584;
        c.V0 = pm.ReadU16(c.S1 + 48);
        c.V0 &= 0x100;
        c.A0 = 0x640;
        if (c.V0 != 0) goto L_801C2200;
        c.A1 = 0x60;
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14508);
        c.A2 = 0xFFFFFFFA;
        c.RA = 0x801C21F4;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = pm.ReadU16(c.S1 + 48);
        c.V0 &= 0x100;
        c.A0 = 0x640;
        if (c.V0 == 0) goto L_801C2224;
        L_801C2200:
        c.A1 = 0x60;
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14508);
        c.A2 = 0x00000006;
        c.RA = 0x801C2220;
        Dispatcher.Call(c, m, c.V0);
        // Clears flag 8 on record 0 always, on record 1 only when bit 0x100 is clear, and on
        // record 2 only when it is set. This undoes the flags step 0 set.
        L_801C2224:
        c.V0 = pm.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 27292;
        c.S0 = c.V1 + c.V0;
        c.S2 = 0;
        if (c.S0 == 0) goto L_801C22D4;
        c.A0 = 1;
        c.V1 = 2;
        L_801C2254:
{Poll(c, m);}
        if (c.S2 != c.A0) goto L_801C2278;
        c.V0 = pm.ReadU16(c.S1 + 48);
        c.V0 &= 0x100;
        if (c.V0 != 0) goto L_801C2278;
        c.V0 = pm.ReadU16(c.S0 + 50);
        c.V0 &= 0xFFF7;
        pm.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
        L_801C2278:
        if (c.S2 != c.V1) goto L_801C229C;
        c.V0 = pm.ReadU16(c.S1 + 48);
        c.V0 &= 0x100;
        if (c.V0 == 0) goto L_801C229C;
        c.V0 = pm.ReadU16(c.S0 + 50);
        c.V0 &= 0xFFF7;
        pm.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
        L_801C229C:
        if (c.S2 != 0) goto L_801C22B8;
        c.V0 = pm.ReadU16(c.S0 + 50);
        c.V0 &= 0xFFF7;
        pm.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
        L_801C22B8:
        c.S0 = pm.ReadU32(c.S0);
        if (c.S0 == 0) goto L_801C22D0;
        c.S2 = c.S2 + 1;
        goto L_801C2254;
        L_801C22D0:
        c.S2 = c.S2 + 1;
        L_801C22D4:
        c.V0 = 2;
        pm.WriteU16(c.S1 + 86, (ushort)(0 & 0xFFFF));
        c.At = 0x80070000u;
        pm.WriteU32(c.At + 10664, 0);
        c.At = 0x80070000u;
        pm.WriteU32(c.At + 10672, c.V0);
        c.V0 = pm.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto L_801C2580;
        L_801C22FC:
        c.V0 = 0x18;
        c.At = 0x80070000u;
        pm.WriteU32(c.At + 10664, 0);
        c.At = 0x80070000u;
        pm.WriteU32(c.At + 10672, c.V0);
        c.V0 = pm.ReadU16(c.S1 + 48);
        c.V0 &= 0x100;
        if (c.V0 != 0) goto L_801C2370;
        c.V0 = pm.ReadU16(c.S1 + 132);
        c.V0 = c.V0 + 32;
        pm.WriteU16(c.S1 + 132, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 4096) ? 1U : 0U;
        if (c.V0 != 0) goto L_801C2348;
        c.V0 = 0x1000;
        pm.WriteU16(c.S1 + 132, (ushort)(c.V0 & 0xFFFF));
        L_801C2348:
        c.V1 = (uint)((short)pm.ReadU16(c.S1 + 132));
        c.V0 = 0x1000;
        if (c.V1 != c.V0) goto L_801C2584;
        c.V0 = pm.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto L_801C2580;
        L_801C2370:
        c.V0 = pm.ReadU16(c.S1 + 132);
        c.V0 = c.V0 - 32;
        pm.WriteU16(c.S1 + 132, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 2049) ? 1U : 0U;
        if (c.V0 == 0) goto L_801C2394;
        c.V0 = 0x800;
        pm.WriteU16(c.S1 + 132, (ushort)(c.V0 & 0xFFFF));
        L_801C2394:
        c.V1 = (uint)((short)pm.ReadU16(c.S1 + 132));
        c.V0 = 0x800;
        if (c.V1 != c.V0) goto L_801C2584;
        c.V0 = pm.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto L_801C2580;
        L_801C23AC:
        c.V0 = 0x80070000u;
        c.V0 = pm.ReadU32(c.V0 + 10672);
        c.V0 = ((int)c.V0 < 4) ? 1U : 0U;
        if (c.V0 == 0) goto L_801C2A3C;
        c.V0 = pm.ReadU16(c.S1 + 48);
        c.V0 &= 0x100;
        if (c.V0 != 0) goto L_801C23D8;
        c.V0 = 0x2000;
        c.V0 = 0x8000;
        goto L_801C23DC;
        L_801C23D8:
        c.V0 = 0x2000;
        L_801C23DC:
        c.At = 0x80070000u;
        pm.WriteU32(c.At + 10664, c.V0);
        c.V0 = 3;
        c.At = 0x80070000u;
        pm.WriteU32(c.At + 10672, c.V0);
        goto L_801C2584;
        L_801C23F8:
        c.V0 = pm.ReadU16(c.S1 + 48);
        c.V0 &= 0x100;
        if (c.V0 != 0) goto L_801C2410;
        c.V0 = 0x8000;
        c.V0 = 0x2000;
        goto L_801C2414;
        L_801C2410:
        c.V0 = 0x8000;
        L_801C2414:
        c.At = 0x80070000u;
        pm.WriteU32(c.At + 10664, c.V0);
        c.V0 = 4;
        c.At = 0x80070000u;
        pm.WriteU32(c.At + 10672, c.V0);
        c.A0 = c.S1;
        c.RA = 0x801C242C;
        TE1_EntityIsNearPlayer(c, m);
        if (c.V0 != 0) goto L_801C2584;
        c.V0 = pm.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto L_801C2580;
        L_801C2440:
        c.V0 = 4;
        c.At = 0x80070000u;
        pm.WriteU32(c.At + 10664, 0);
        c.At = 0x80070000u;
        pm.WriteU32(c.At + 10672, c.V0);
        c.V0 = pm.ReadU16(c.S1 + 48);
        c.V0 &= 0x100;
        if (c.V0 != 0) goto L_801C2490;
        c.V0 = pm.ReadU16(c.S1 + 132);
        c.V0 = c.V0 - 32;
        pm.WriteU16(c.S1 + 132, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 3073) ? 1U : 0U;
        if (c.V0 != 0) goto L_801C2488;
        c.V0 = 0xC00;
        goto L_801C24B8;
        L_801C2488:
        c.V0 = 0xC00;
        goto L_801C24B4;
        L_801C2490:
        c.V0 = pm.ReadU16(c.S1 + 132);
        c.V0 = c.V0 + 32;
        pm.WriteU16(c.S1 + 132, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 3072) ? 1U : 0U;
        if (c.V0 == 0) goto L_801C24B0;
        c.V0 = 0xC00;
        goto L_801C24B8;
        L_801C24B0:
        c.V0 = 0xC00;
        L_801C24B4:
        pm.WriteU16(c.S1 + 132, (ushort)(c.V0 & 0xFFFF));
        L_801C24B8:
        c.V1 = (uint)((short)pm.ReadU16(c.S1 + 132));
        c.V0 = 0xC00;
        if (c.V1 != c.V0) goto L_801C2584;
        // On reaching 0xC00 every record gets flag 8, so the tail reshapes none of them.
        c.V0 = pm.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 27292;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0) goto L_801C2510;
        L_801C24F0:
{Poll(c, m);}
        c.V0 = pm.ReadU16(c.S0 + 50);
        c.V0 = c.V0 | 8;
        pm.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
        c.S0 = pm.ReadU32(c.S0);
        if (c.S0 != 0) goto L_801C24F0;
        L_801C2510:
        c.V0 = pm.ReadU16(c.S1 + 48);
        c.V0 &= 0x100;
        c.A0 = 0x64D;
        if (c.V0 != 0) goto L_801C2550;
        c.A1 = 0x60;
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14508);
        c.A2 = 0xFFFFFFFA;
        c.RA = 0x801C2548;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = pm.ReadU16(c.S1 + 48);
        c.V0 &= 0x100;
        c.A0 = 0x64D;
        if (c.V0 == 0) goto L_801C2578;
        L_801C2550:
        c.A1 = 0x60;
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14508);
        c.A2 = 0x00000006;
        c.RA = 0x801C2574;
        Dispatcher.Call(c, m, c.V0);
        L_801C2578:
        c.V0 = 0x00000001;
        pm.WriteU16(c.S1 + 86, (ushort)(c.V0 & 0xFFFF));
        L_801C2580:
        pm.WriteU16(c.S1 + 44, (ushort)(c.V0 & 0xFFFF));
        L_801C2584:
        c.V1 = pm.ReadU16(c.S1 + 44);
        // Shared tail. Unless the step is 1, it first calls the pointers at 0x80040000-14564 with
        // (1, 0x20) and at -14560 with (1, 1).
        L_801C2588:
        c.V0 = 1;
        c.A0 = 1;
        if (c.V1 == c.V0) goto L_801C25C0;
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14564);
        c.A1 = 0x20;
        c.RA = 0x801C25A4;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 1;
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14560);
        c.A1 = 0x00000001;
        c.RA = 0x801C25BC;
        Dispatcher.Call(c, m, c.V0);
        L_801C25C0:
        c.A0 = pm.ReadU16(c.S1 + 2);
        c.V1 = pm.ReadU16(c.S1 + 134);
        c.V0 = pm.ReadU16(c.S1 + 48);
        c.V0 &= 0x100;
        c.A0 = c.A0 - c.V1;
        if (c.V0 == 0) goto L_801C25E0;
        c.S4 = c.A0 - 1;
        goto L_801C25E4;
        L_801C25E0:
        c.S4 = c.A0 + 1;
        L_801C25E4:
        c.V0 = pm.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 27292;
        c.S0 = c.V1 + c.V0;
        // S3 is +132 sign-extended. T1 records whether S3 < 3585 and is parked at SP+16, since it
        // is not among the saved registers and the rcos and rsin calls may change it. FP = (+132 &
        // 0x3FF) >> 4 ranges over 0..63, with S6 = FP and S5 = FP+63. For example, 0xE00 gives
        // 0x200 >> 4 = 32, while 0xC00 and 0x1000 both give 0.
        c.V1 = pm.ReadU16(c.S1 + 132);
        c.S2 = 0;
        if (c.S0 == 0) goto L_801C28B8;
        c.V0 = c.V1 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        c.T1 = ((int)c.S3 < 3585) ? 1U : 0U;
        pm.WriteU32(c.SP + 16, c.T1);
        c.V0 = c.V1 & 0x3FF;
        c.FP = c.V0 >> 4;
        c.S6 = c.FP;
        c.S5 = c.FP + 63;
        L_801C2634:
{Poll(c, m);}
        // Records carrying flag 8 are left untouched and the loop moves to the next link.
        c.V0 = pm.ReadU16(c.S0 + 50);
        c.V0 &= 0x8;
        if (c.V0 != 0) goto L_801C28A0;
        c.V0 = pm.ReadU16(c.S1 + 48);
        c.V0 &= 0x100;
        if (c.V0 != 0) goto L_801C2758;
        c.V0 = 0x1000;
        if (c.S2 != 0) goto L_801C2730;
        // Bit clear, record 0: S7 = S4 + 2*(rcos(S3)>>8) goes to +8 and +32. A cosine result of
        // 4096 gives 16, doubled to 32. +20 and +44 get +8 minus (3*(rsin>>4))>>7; for example
        // -4096 gives -256, then -768, then -6, so they end up at +8+6. S7 is set only on this
        // pass, and later records reuse it.
        c.A0 = c.S3;
        c.RA = 0x801C2670;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.V0 << 1;
        c.V0 = c.S4 + c.V0;
        c.S7 = c.V0;
        c.A0 = c.S3;
        pm.WriteU16(c.S0 + 32, (ushort)(c.S7 & 0xFFFF));
        pm.WriteU16(c.S0 + 8, (ushort)(c.S7 & 0xFFFF));
        c.RA = 0x801C2690;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V0 = pm.ReadU16(c.S0 + 8);
        c.V1 = (uint)((int)c.V1 >> 7);
        c.V0 = c.V0 - c.V1;
        pm.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
        pm.WriteU16(c.S0 + 20, (ushort)(c.V0 & 0xFFFF));
        // From S3 = 3969 upward, +20 and +44 are forced to +8 + 1 instead of the sine offset.
        c.V0 = ((int)c.S3 < 3969) ? 1U : 0U;
        if (c.V0 != 0) goto L_801C26D0;
        c.V0 = pm.ReadU16(c.S0 + 8);
        c.V0 = c.V0 + 1;
        pm.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
        pm.WriteU16(c.S0 + 20, (ushort)(c.V0 & 0xFFFF));
        L_801C26D0:
        c.T1 = pm.ReadU32(c.SP + 16);
        c.V0 = 0xB2;
        if (c.T1 != 0) goto L_801C26F0;
        pm.WriteU8(c.S0 + 36, (byte)(c.V0 & 0xFF));
        pm.WriteU8(c.S0 + 12, (byte)(c.V0 & 0xFF));
        c.V0 = 0xB6;
        goto L_801C2700;
        L_801C26F0:
        c.V0 = 0xB1;
        pm.WriteU8(c.S0 + 36, (byte)(c.V0 & 0xFF));
        pm.WriteU8(c.S0 + 12, (byte)(c.V0 & 0xFF));
        c.V0 = 0xB7;
        L_801C2700:
        pm.WriteU8(c.S0 + 48, (byte)(c.V0 & 0xFF));
        pm.WriteU8(c.S0 + 24, (byte)(c.V0 & 0xFF));
        c.V0 = 0x1000;
        // At exactly 0x1000 the bytes at 16–18 and 40–42 become 0x3F; otherwise they become 0x7F -
        // FP.
        if (c.S3 != c.V0) goto L_801C2724;
        c.V0 = 0x7F;
        c.V0 = 0x3F;
        goto L_801C2888;
        L_801C2724:
        c.V0 = 0x7F;
        goto L_801C2884;
        L_801C2730:
        pm.WriteU16(c.S0 + 32, (ushort)(c.S4 & 0xFFFF));
        pm.WriteU16(c.S0 + 8, (ushort)(c.S4 & 0xFFFF));
        pm.WriteU16(c.S0 + 44, (ushort)(c.S7 & 0xFFFF));
        pm.WriteU16(c.S0 + 20, (ushort)(c.S7 & 0xFFFF));
        if (c.S3 != c.V0) goto L_801C2750;
        c.V0 = 0x3F;
        goto L_801C2818;
        L_801C2750:
        pm.WriteU8(c.S0 + 5, (byte)(c.S6 & 0xFF));
        pm.WriteU8(c.S0 + 6, (byte)(c.S6 & 0xFF));
        pm.WriteU8(c.S0 + 4, (byte)(c.S6 & 0xFF));
        pm.WriteU8(c.S0 + 29, (byte)(c.S6 & 0xFF));
        pm.WriteU8(c.S0 + 30, (byte)(c.S6 & 0xFF));
        pm.WriteU8(c.S0 + 28, (byte)(c.S6 & 0xFF));
        goto L_801C28A0;
        L_801C2758:
        c.V0 = c.S7 - 1;
        if (c.S2 != 0) goto L_801C2858;
        c.A0 = c.S3;
        c.RA = 0x801C2764;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.V0 << 1;
        c.V0 = c.S4 + c.V0;
        c.S7 = c.V0;
        c.A0 = c.S3;
        pm.WriteU16(c.S0 + 44, (ushort)(c.S7 & 0xFFFF));
        pm.WriteU16(c.S0 + 20, (ushort)(c.S7 & 0xFFFF));
        c.RA = 0x801C2784;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V0 = pm.ReadU16(c.S0 + 20);
        c.V1 = (uint)((int)c.V1 >> 7);
        c.V0 = c.V0 + c.V1;
        pm.WriteU16(c.S0 + 32, (ushort)(c.V0 & 0xFFFF));
        pm.WriteU16(c.S0 + 8, (ushort)(c.V0 & 0xFFFF));
        // Below 2176, +8 and +32 become +20 - 1. The extra comparison against 2560 here is
        // overwritten before any use.
        c.V0 = ((int)c.S3 < 2176) ? 1U : 0U;
        if (c.V0 == 0) goto L_801C27C0;
        c.V0 = ((int)c.S3 < 2560) ? 1U : 0U;
        c.V0 = pm.ReadU16(c.S0 + 20);
        c.V0 = c.V0 - 1;
        pm.WriteU16(c.S0 + 32, (ushort)(c.V0 & 0xFFFF));
        pm.WriteU16(c.S0 + 8, (ushort)(c.V0 & 0xFFFF));
        L_801C27C0:
        c.V0 = ((int)c.S3 < 2560) ? 1U : 0U;
        if (c.V0 == 0) goto L_801C27E4;
        c.V0 = 0xB2;
        pm.WriteU8(c.S0 + 36, (byte)(c.V0 & 0xFF));
        pm.WriteU8(c.S0 + 12, (byte)(c.V0 & 0xFF));
        c.V0 = 0xB6;
        pm.WriteU8(c.S0 + 48, (byte)(c.V0 & 0xFF));
        pm.WriteU8(c.S0 + 24, (byte)(c.V0 & 0xFF));
        L_801C27E4:
        c.V0 = ((int)c.S3 < 2561) ? 1U : 0U;
        if (c.V0 != 0) goto L_801C2808;
        c.V0 = 0xB1;
        pm.WriteU8(c.S0 + 36, (byte)(c.V0 & 0xFF));
        pm.WriteU8(c.S0 + 12, (byte)(c.V0 & 0xFF));
        c.V0 = 0xB7;
        pm.WriteU8(c.S0 + 48, (byte)(c.V0 & 0xFF));
        pm.WriteU8(c.S0 + 24, (byte)(c.V0 & 0xFF));
        L_801C2808:
        c.V0 = 0x800;
        if (c.S3 != c.V0) goto L_801C2834;
        c.V0 = 0x7F;
        L_801C2818:
        pm.WriteU8(c.S0 + 5, (byte)(c.V0 & 0xFF));
        pm.WriteU8(c.S0 + 6, (byte)(c.V0 & 0xFF));
        pm.WriteU8(c.S0 + 4, (byte)(c.V0 & 0xFF));
        pm.WriteU8(c.S0 + 29, (byte)(c.V0 & 0xFF));
        pm.WriteU8(c.S0 + 30, (byte)(c.V0 & 0xFF));
        pm.WriteU8(c.S0 + 28, (byte)(c.V0 & 0xFF));
        goto L_801C28A0;
        L_801C2834:
        c.V0 = 0x7F;
        pm.WriteU8(c.S0 + 5, (byte)(c.S5 & 0xFF));
        pm.WriteU8(c.S0 + 6, (byte)(c.S5 & 0xFF));
        pm.WriteU8(c.S0 + 4, (byte)(c.S5 & 0xFF));
        pm.WriteU8(c.S0 + 29, (byte)(c.S5 & 0xFF));
        pm.WriteU8(c.S0 + 30, (byte)(c.S5 & 0xFF));
        pm.WriteU8(c.S0 + 28, (byte)(c.S5 & 0xFF));
        goto L_801C28A0;
        L_801C2858:
        pm.WriteU16(c.S0 + 32, (ushort)(c.V0 & 0xFFFF));
        pm.WriteU16(c.S0 + 8, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x800;
        pm.WriteU16(c.S0 + 44, (ushort)(c.S4 & 0xFFFF));
        pm.WriteU16(c.S0 + 20, (ushort)(c.S4 & 0xFFFF));
        if (c.S3 != c.V0) goto L_801C2880;
        c.V0 = 0x3F;
        goto L_801C2888;
        L_801C2880:
        c.V0 = 0x3F;
        L_801C2884:
        c.V0 -= c.FP;
        L_801C2888:
        pm.WriteU8(c.S0 + 17, (byte)(c.V0 & 0xFF));
        pm.WriteU8(c.S0 + 18, (byte)(c.V0 & 0xFF));
        pm.WriteU8(c.S0 + 16, (byte)(c.V0 & 0xFF));
        pm.WriteU8(c.S0 + 41, (byte)(c.V0 & 0xFF));
        pm.WriteU8(c.S0 + 42, (byte)(c.V0 & 0xFF));
        pm.WriteU8(c.S0 + 40, (byte)(c.V0 & 0xFF));
        L_801C28A0:
        c.S0 = pm.ReadU32(c.S0);
        if (c.S0 == 0) goto L_801C28B4;
        c.S2 = c.S2 + 1;
        goto L_801C2634;
        L_801C28B4:
        c.S2 = c.S2 + 1;
        L_801C28B8:
        c.V0 = (uint)((short)pm.ReadU16(c.S1 + 86));
        c.A0 = pm.ReadU8(c.S1 + 48);
        c.S2 = 0;
        if (c.V0 == 0) goto L_801C2980;
        c.A3 = 0x80070000u;
        c.A3 = c.A3 + 11070;
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 3272;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        // A1 runs -24, -8, 8, 24 around +6, one step of 16 per pass, so S2 counts exactly four
        // writes.
        c.A1 = 0xFFFFFFE8;
        L_801C28F0:
{Poll(c, m);}
        c.V0 = pm.ReadU16(c.S1 + 6);
        c.V1 = pm.ReadU16(c.A3 + 4);
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 + c.V1;
        // Shifting left 16 and then arithmetically right 20 sign-extends the 16-bit sum and
        // divides it by 16, rounding down. For example, 76 gives 4 and -8 gives -1.
        c.V0 = c.V0 << 16;
        c.V1 = pm.ReadU32(c.A3 + 22);
        c.V0 = (uint)((int)c.V0 >> 20);
        { long r = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)r; c.HI = (uint)(r>>32);};
        c.A0 = pm.ReadU16(c.A2);
        c.A2 = c.A2 + 2;
        c.S2 = c.S2 + 1;
        c.S4 = pm.ReadU16(c.S1 + 2);
        c.V1 = pm.ReadU16(c.A3);
        c.V1 = c.S4 + c.V1;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 20);
        // The cell index is (row * the u32 at A3+22) << 4 plus the column, where the column is (+2
        // plus the u16 at A3) handled the same way. It is doubled for u16 entries and added to the
        // pointer stored at 0x80070000+11060.
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V1 + c.V0;
        c.V1 = 0x80070000u;
        c.V1 = pm.ReadU32(c.V1 + 11060);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        pm.WriteU16(c.V0, (ushort)(c.A0 & 0xFFFF));
        c.V0 = ((int)c.S2 < 4) ? 1U : 0U;
        if (c.V0 == 0) goto L_801C2978;
        c.A1 = c.A1 + 16;
        goto L_801C28F0;
        L_801C2978:
        c.A1 = c.A1 + 16;
        goto L_801C2A3C;
        L_801C2980:
        c.A3 = 0x80070000u;
        c.A3 = c.A3 + 11070;
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 3272;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 0xFFFFFFE8;
        L_801C29B0:
{Poll(c, m);}
        c.V0 = pm.ReadU16(c.S1 + 6);
        c.V1 = pm.ReadU16(c.A3 + 4);
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 16;
        c.V1 = pm.ReadU32(c.A3 + 22);
        c.V0 = (uint)((int)c.V0 >> 20);
        { long r = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)r; c.HI = (uint)(r>>32);};
        // Same grid walk as above, reading the second half of the table row.
        c.A0 = pm.ReadU16(c.A2 + 8);
        c.A2 = c.A2 + 2;
        c.S2 = c.S2 + 1;
        c.S4 = pm.ReadU16(c.S1 + 2);
        c.V1 = pm.ReadU16(c.A3);
        c.V1 = c.S4 + c.V1;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 20);
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V1 + c.V0;
        c.V1 = 0x80070000u;
        c.V1 = pm.ReadU32(c.V1 + 11060);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        pm.WriteU16(c.V0, (ushort)(c.A0 & 0xFFFF));
        c.V0 = ((int)c.S2 < 4) ? 1U : 0U;
        if (c.V0 == 0) goto L_801C2A38;
        c.A1 = c.A1 + 16;
        goto L_801C29B0;
        L_801C2A38:
        c.A1 = c.A1 + 16;
        L_801C2A3C:
        c.RA = pm.ReadU32(c.SP + 60);
        c.FP = pm.ReadU32(c.SP + 56);
        c.S7 = pm.ReadU32(c.SP + 52);
        c.S6 = pm.ReadU32(c.SP + 48);
        c.S5 = pm.ReadU32(c.SP + 44);
        c.S4 = pm.ReadU32(c.SP + 40);
        c.S3 = pm.ReadU32(c.SP + 36);
        c.S2 = pm.ReadU32(c.SP + 32);
        c.S1 = pm.ReadU32(c.SP + 28);
        c.S0 = pm.ReadU32(c.SP + 24);
        c.SP = c.SP + 0x40;
        return;
    }
}
