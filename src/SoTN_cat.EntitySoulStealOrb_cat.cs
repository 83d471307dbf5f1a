/*
 * Per-frame routines for three entity kinds, each working on a register context and a memory
 * object that is cast to PSMemory: the entity address arrives in A0, and callee-saved registers
 * are stored in a stack frame on entry and reloaded before the single return. The orb and blood
 * routines branch on the halfword at entity+44: 0 runs setup, 1 runs the moving phase, and any
 * other value returns without work. Their setup calls a routine through a stored pointer; a 16-bit
 * result of -1 destroys the entity, and any other value is kept at +100 and indexes 52-byte
 * records at 0x80086fec that the moving phase rewrites each frame. Both can also set the halfword
 * at 0x80072f76 to 1 and the one at 0x80072f78 to 8 when the first is still 0. The third routine
 * copies settings from a 20-byte table row on first use and then animates.
 */
using System.Runtime.CompilerServices;
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using C   = ZalriVel.Runtime.Context.CpuContext;
using M   = ZalriVel.Runtime.Memory.IMemory;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;
using B   = System.Byte;

namespace Recompiled;

public static partial class SoTN_cat
{
    /// <summary>
    /// Drives one orb entity whose address arrives in A0 and is kept in S1. The halfword at +44
    /// selects setup (0), homing flight (1) or an immediate return. Every path leaves through L_d3,
    /// which reloads S0, S1 and RA from the same frame offsets used on entry and pops the 32-byte
    /// frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySoulStealOrb_cat(C c, M m)
    {
        var sp = (PSMemory)m;
        c.SP -= 32;
        sp.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        sp.WriteU32(c.SP + 24, c.RA);
        sp.WriteU32(c.SP + 16, c.S0);
        c.V1 = sp.ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            // V1 is loaded with 16 before either jump because L_i0 compares the incremented frame
            // counter against it.
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V1 = 16;
                goto L_i0;
            }
            c.V1 = 16;
            goto L_d3;
        }
        c.A0 = 4;
        // Setup calls the routine whose address is stored at 0x8004_0000 - 0x3848, with A0 = 4 and
        // A1 = 1. Only the low 16 bits of its V0 are kept, sign-extended, so 0xFFFF becomes -1 and
        // sends the entity straight to DestroyEntity_cat at L_d0.
        c.V0 = 0x8004_0000u;
        c.V0 = sp.ReadU32(c.V0 - 0x3848);
        c.A1 = 1;
        c.RA = 0x801c_e274;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xffff_ffff;
        if (c.S0 != c.V0)
        {
            c.A0 = 0x8018_0000;
            c.A0 = c.A0 + 0x1128;
            c.RA = 0x801c_e298;
            InitializeEntity_cat(c, m);  // InitializeEntity_cat
            // A0 and A1 are set here for the GetAngleBetweenEntities_cat call further down. The
            // lines in between only touch V0, V1 and At, so both values survive to that call.
            c.A0 = c.S1;
            c.A1 = 0x8007_0000;
            c.A1 = c.A1 + 0x33d8;
            // This computes S0 * 52 by shifts and adds, ((S0*2 + S0)*4 + S0)*4; for index 3 that
            // is ((6+3)*4+3)*4 = 156. The halfword at 0x8008701e + 156 is offset 50 of the same
            // 52-byte record that flight rebuilds from 0x80086fec, and flight writes 0 there.
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = 8;
            c.At = 0x8008_0000u;
            c.At = c.At + c.V0;
            sp.WriteU16(c.At + 0x701e, (ushort)c.V1);
            c.V0 = sp.ReadU32(c.S1 + 52);
            c.V1 = 0x0080_0000;
            // The index is saved at +100 so later frames can find their record again. Bit
            // 0x0080_0000 is ORed into the word at +52 without disturbing its other bits.
            sp.WriteU32(c.S1 + 100, c.S0);
            sp.WriteU16(c.S1 + 84, (ushort)(0));
            c.V0 = c.V0 | c.V1;
            sp.WriteU32(c.S1 + 52, c.V0);
            c.RA = 0x801c_e2e4;
            GetAngleBetweenEntities_cat(c, m);  // GetAngleBetweenEntities_cat
            c.S0 = c.V0;
            c.V1 = (uint)(short)sp.ReadU16(c.S1 + 6);
            c.A0 = 0x8007_0000;
            c.A0 = (uint)(short)sp.ReadU16(c.A0 + 0x33da);
            // A2 = (signed +6 < 113) and V1 = (signed +2 < signed halfword at 0x800733da). The
            // branches leave A1 = A2 when V1 is 1 and A1 = A2 ^ 1 when V1 is 0, so A1 is 1 exactly
            // when both tests agree. Example: +2 = 50 against 100, and +6 = 80, both hold, so A1 =
            // 1 and the random offset is subtracted.
            c.A2 = ((int)c.V1 < 113 ? 1u : 0);
            c.V1 = (uint)(short)sp.ReadU16(c.S1 + 2);
            c.V1 = ((int)c.V1 < (int)c.A0 ? 1u : 0);
            if (c.V1 == 0)
            {
                c.A1 = c.A2 ^ 1;
            }
            else
            {
                c.A1 = c.A2 ^ 1;
                c.A1 = c.A2;
            }
            c.V0 = c.A1 & 0xffff;
            if (c.V0 != 0)
            {
                c.RA = 0x801c_e324;
                Random_cat(c, m);  // Random_cat
                // Random_cat's result is masked to 0..7 and doubled to pick one of eight halfwords
                // at 0x801824c8. The chosen value is subtracted from or added to the angle kept in
                // S0, and the result, truncated to 16 bits, becomes the heading at +124.
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 1;
                c.At = 0x8018_0000u;
                c.At = c.At + c.V0;
                c.V0 = sp.ReadU16(c.At + 0x24c8);
                c.V0 = c.S0 - c.V0;
            }
            else
            {
                c.RA = 0x801c_e348;
                Random_cat(c, m);  // Random_cat
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 1;
                c.At = 0x8018_0000u;
                c.At = c.At + c.V0;
                c.V0 = sp.ReadU16(c.At + 0x24c8);
                c.V0 = c.V0 + c.S0;
            }
            // These are the starting values for flight: +128 = 0x400 and +126 = 0 both rise toward
            // caps later, and +60 stays cleared until the frame counter reaches 16.
            sp.WriteU16(c.S1 + 124, (ushort)(c.V0));
            c.V0 = 0x0400;
            sp.WriteU16(c.S1 + 128, (ushort)(c.V0));
            sp.WriteU16(c.S1 + 126, (ushort)(0));
            sp.WriteU16(c.S1 + 60, (ushort)(0));
        }
        else
        {
            goto L_d0;
        }
        goto L_d3;
    L_i0:
        c.V0 = sp.ReadU16(c.S1 + 130);
        c.V0 = c.V0 + 1;
        sp.WriteU16(c.S1 + 130, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != c.V1)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            sp.WriteU16(c.S1 + 60, (ushort)(c.V0));
        }
        // A nonzero byte at +72 ends the orb. If the halfword at 0x80072f76 is still 0, it becomes
        // 1 and 0x80072f78 becomes 8; either way execution falls into L_d0 and DestroyEntity_cat.
        // While 0x80072f76 stays nonzero, later orbs skip those two writes.
        c.V0 = sp.ReadU8(c.S1 + 72);
        if (c.V0 == 0)
        {
            goto L_f8;
        }
        c.V1 = 0x8007_0000;
        c.V1 = c.V1 + 0x2f76;
        c.V0 = sp.ReadU16(c.V1);
        if (c.V0 != (uint)0)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1;
            sp.WriteU16(c.V1, (ushort)(c.V0));
            c.V0 = 8;
            c.At = 0x8007_0000u;
            sp.WriteU16(c.At + 0x2f78, (ushort)(c.V0));
        }
    L_d0:
        c.A0 = c.S1;
        c.RA = 0x801c_e3e0;
        DestroyEntity_cat(c, m);  // DestroyEntity_cat
        goto L_d3;
    L_f8:
        c.V0 = (uint)(short)sp.ReadU16(c.S1 + 26);
        c.V0 = ((int)c.V0 < 256 ? 1u : 0);
        if (c.V0 != 0)
        {
            c.V0 = sp.ReadU16(c.S1 + 28);
            c.V0 = c.V0 + 16;
            sp.WriteU16(c.S1 + 28, (ushort)(c.V0));
            sp.WriteU16(c.S1 + 26, (ushort)(c.V0));
        }
        // +126 climbs by 2 per frame while below 512, and +128 by 4 while below 2048, both
        // compared as unsigned halfwords. From the setup values 0 and 0x400, each reaches its cap
        // after 256 frames.
        c.V0 = sp.ReadU16(c.S1 + 126);
        c.V0 = (c.V0 < 512 ? 1u : 0);
        if (c.V0 != 0)
        {
            c.V0 = sp.ReadU16(c.S1 + 126);
            c.V0 = c.V0 + 2;
            sp.WriteU16(c.S1 + 126, (ushort)(c.V0));
        }
        c.V0 = sp.ReadU16(c.S1 + 128);
        c.V0 = (c.V0 < 2048 ? 1u : 0);
        if (c.V0 != 0)
        {
            c.V0 = sp.ReadU16(c.S1 + 128);
            c.V0 = c.V0 + 4;
            sp.WriteU16(c.S1 + 128, (ushort)(c.V0));
        }
        c.A1 = 0x8007_0000;
        c.A1 = c.A1 + 0x33d8;
        c.A0 = c.S1;
        c.RA = 0x801c_e468;
        // The heading is steered each frame. GetNormalizedAngle_cat receives +126 in A0, the old
        // heading +124 in A1, and the low 16 bits of the new angle to the entity at 0x800733d8 in
        // A2; its result is stored back as +124.
        GetAngleBetweenEntities_cat(c, m);  // GetAngleBetweenEntities_cat
        c.A0 = sp.ReadU16(c.S1 + 126);
        c.A1 = sp.ReadU16(c.S1 + 124);
        c.A2 = c.V0 & 0xffff;
        c.RA = 0x801c_e478;
        GetNormalizedAngle_cat(c, m);  // GetNormalizedAngle_cat
        c.A1 = sp.ReadU16(c.S1 + 128);
        c.A0 = c.V0 & 0xffff;
        sp.WriteU16(c.S1 + 124, (ushort)(c.V0));
        c.RA = 0x801c_e488;
        // The fixed routine at 0x801b_f560 receives the new heading in A0 and +128 in A1 before
        // MoveEntity_cat runs on the entity.
        Dispatcher.Call(c, m, 0x801b_f560);
        c.A0 = c.S1;
        c.RA = 0x801c_e490;
        MoveEntity_cat(c, m);  // MoveEntity_cat
        c.A0 = 0x8018_0000;
        c.A0 = c.A0 + 0x2538;
        // S0 becomes 0x80086fec + 52 * (word at +100), the record chosen at setup. It is used as
        // the record base after AnimateEntity_cat returns.
        c.V1 = sp.ReadU32(c.S1 + 100);
        c.A1 = c.S1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x8008_0000;
        c.V1 = c.V1 + 0x6fec;
        c.S0 = c.V0 + c.V1;
        c.RA = 0x801c_e4c4;
        AnimateEntity_cat(c, m);  // AnimateEntity_cat
        c.V0 = 24;
        sp.WriteU16(c.S0 + 26, (ushort)(c.V0));
        c.V0 = 404;
        sp.WriteU16(c.S0 + 14, (ushort)(c.V0));
        // The halfword at +86 selects a 16-byte row at 0x801824d8 at offset ((+86 * 8 - 8) &
        // 0xffff) * 2, so +86 = 1 gives offset 0 and +86 = 3 gives 32. V0 then walks the row in
        // 2-byte steps: four halfwords, then four bytes, each byte read from the low address of
        // its slot.
        c.V0 = sp.ReadU16(c.S1 + 86);
        c.V1 = 0x8018_0000;
        c.V1 = c.V1 + 0x24d8;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 - 8;
        c.V0 = c.V0 & 0xffff;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        // With x0 = +2 + row[0], y0 = +6 + row[1], x1 = x0 + row[2] and y1 = y0 + row[3], the
        // record gets (x0,y0) at +8/+10, (x1,y0) at +20/+22, (x0,y1) at +32/+34 and (x1,y1) at
        // +44/+46. Each value is written twice.
        c.V1 = sp.ReadU16(c.S1 + 2);
        c.A0 = sp.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        sp.WriteU16(c.S0 + 32, (ushort)(c.V1));
        sp.WriteU16(c.S0 + 8, (ushort)(c.V1));
        c.V1 = sp.ReadU16(c.S1 + 6);
        c.A0 = sp.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        sp.WriteU16(c.S0 + 22, (ushort)(c.V1));
        sp.WriteU16(c.S0 + 10, (ushort)(c.V1));
        c.V1 = sp.ReadU16(c.S0 + 8);
        c.A0 = sp.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        sp.WriteU16(c.S0 + 44, (ushort)(c.V1));
        sp.WriteU16(c.S0 + 20, (ushort)(c.V1));
        c.V1 = sp.ReadU16(c.S0 + 10);
        c.A0 = sp.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        sp.WriteU16(c.S0 + 46, (ushort)(c.V1));
        sp.WriteU16(c.S0 + 34, (ushort)(c.V1));
        // The four bytes b0..b3 follow the same corner pattern: +12/+13 get (b0,b1), +24/+25 get
        // (b2,b1), +36/+37 get (b0,b3), and +48/+49 get (b2,b3).
        c.V1 = sp.ReadU8(c.V0);
        c.V0 = c.V0 + 2;
        sp.WriteU8(c.S0 + 36, (byte)(c.V1));
        sp.WriteU8(c.S0 + 12, (byte)(c.V1));
        c.V1 = sp.ReadU8(c.V0);
        c.V0 = c.V0 + 2;
        sp.WriteU8(c.S0 + 25, (byte)(c.V1));
        sp.WriteU8(c.S0 + 13, (byte)(c.V1));
        c.V1 = sp.ReadU8(c.V0);
        sp.WriteU8(c.S0 + 48, (byte)(c.V1));
        sp.WriteU8(c.S0 + 24, (byte)(c.V1));
        c.V0 = sp.ReadU8(c.V0 + 2);
        sp.WriteU8(c.S0 + 49, (byte)(c.V0));
        sp.WriteU8(c.S0 + 37, (byte)(c.V0));
        // +38 copies the entity's +36, and +50 is cleared, replacing the 8 that setup stored
        // there.
        c.V0 = sp.ReadU16(c.S1 + 36);
        sp.WriteU16(c.S0 + 38, (ushort)(c.V0));
        sp.WriteU16(c.S0 + 50, (ushort)(0));
    L_d3:
        c.RA = sp.ReadU32(c.SP + 24);
        c.S1 = sp.ReadU32(c.SP + 20);
        c.S0 = sp.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Drives a blood entity that owns twelve consecutive 52-byte records. State +44 = 0 sets up
    /// the entity and all twelve records, 1 counts down +124 and advances every record each frame,
    /// and any other value returns. The 40-byte frame preserves S0 to S4 and RA, which are restored
    /// at L_3e0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityEnemyBlood_cat(C c, M m)
    {
        var sp = (PSMemory)m;
        c.SP -= 40;
        sp.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        sp.WriteU32(c.SP + 36, c.RA);
        sp.WriteU32(c.SP + 32, c.S4);
        sp.WriteU32(c.SP + 28, c.S3);
        sp.WriteU32(c.SP + 24, c.S2);
        sp.WriteU32(c.SP + 16, c.S0);
        c.V1 = sp.ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                goto L_3e0;
            }
            goto L_260;
        }
        // Setup calls the routine whose address is stored at 0x8004_0000 - 0x3820, with A0 = 17
        // and A1 = 12. A sign-extended 16-bit result of -1 sends the entity to DestroyEntity_cat
        // via L_2ac.
        c.A0 = 17;
        c.V0 = 0x8004_0000u;
        c.V0 = sp.ReadU32(c.V0 - 0x3820);
        c.A1 = 12;
        c.RA = 0x801c_e614;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xffff_ffff;
        if (c.S2 == c.V0)
        {
            goto L_2ac;
        }
        c.A0 = 0x8018_0000;
        c.A0 = c.A0 + 0x1128;
        // S3 and S2 are loaded around InitializeEntity_cat and read in the loop. S3 drops by 64
        // per record: 768, 704, and so on down to 64 for the twelfth.
        c.S3 = 768;
        c.RA = 0x801c_e638;
        InitializeEntity_cat(c, m);  // InitializeEntity_cat
        c.A0 = 0x8008_0000;
        c.A0 = c.A0 + 0x701e;
        // S0 = 0x8008701e + 52 * index, which is offset 50 of the first record. The loop reaches
        // other fields through negative offsets, so S0 - 42 is record +8 and S0 - 26 is record
        // +24.
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        sp.WriteU32(c.S1 + 100, c.S2);
        c.S2 = 12;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A0;
        // The halfword at +48, kept in S4 for the whole loop, picks one of two mirrored setups.
        // +124 = 48 is the number of moving frames before destruction.
        c.S4 = sp.ReadU16(c.S1 + 48);
        c.V0 = 1;
        sp.WriteU16(c.S1 + 60, (ushort)(c.V0));
        c.V0 = 48;
        sp.WriteU16(c.S1 + 124, (ushort)(c.V0));
        c.V0 = 8;
        sp.WriteU8(c.S1 + 71, (byte)(c.V0));
        c.V0 = 192;
        sp.WriteU16(c.S1 + 36, (ushort)(c.V0));
        c.V0 = sp.ReadU32(c.S1 + 52);
        c.V1 = 0x0080_0000;
        sp.WriteU16(c.S1 + 84, (ushort)(0));
        sp.WriteU8(c.S1 + 70, (byte)(0));
        c.V0 = c.V0 | c.V1;
        sp.WriteU32(c.S1 + 52, c.V0);
    L_210:
        Interrupts.Poll(c, m);
        c.RA = 0x801c_e6a4;
        // Each record starts at the entity's +2 and +6 plus (Random & 7) - 5, an offset between -5
        // and +2. Words +16 and +20 are zeroed, and bytes +12 and +13 are set to 4.
        Random_cat(c, m);  // Random_cat
        c.V0 = c.V0 & 7;
        c.V1 = sp.ReadU16(c.S1 + 2);
        c.V0 = c.V0 - 5;
        c.V1 = c.V1 + c.V0;
        sp.WriteU16(c.S0 - 42, (ushort)(c.V1));
        c.RA = 0x801c_e6bc;
        Random_cat(c, m);  // Random_cat
        c.V1 = 4;
        c.V0 = c.V0 & 7;
        c.A0 = sp.ReadU16(c.S1 + 6);
        c.V0 = c.V0 - 5;
        sp.WriteU32(c.S0 - 34, (uint)0);
        sp.WriteU32(c.S0 - 30, (uint)0);
        sp.WriteU8(c.S0 - 38, (byte)(c.V1));
        sp.WriteU8(c.S0 - 37, (byte)(c.V1));
        c.A0 = c.A0 + c.V0;
        // With S4 nonzero, A0 = S3 + 3264 (4032 on the first record, 3328 on the last); with S4
        // zero, A0 = 2880 - S3 (2112 up to 2816). A1 = (Random & 15) * 16 + 384, ranging from 384
        // to 624. After the call, the entity's words at +8 and +12 are copied into record +24 and
        // +28.
        if (c.S4 == 0)
        {
            sp.WriteU16(c.S0 - 40, (ushort)(c.A0));
        }
        else
        {
            sp.WriteU16(c.S0 - 40, (ushort)(c.A0));
            c.RA = 0x801c_e6f0;
            Random_cat(c, m);  // Random_cat
            c.A0 = c.S3 + 3264;
            goto L_cf8;
        }
        c.RA = 0x801c_e700;
        Random_cat(c, m);  // Random_cat
        c.A0 = 2880;
        c.A0 = c.A0 - c.S3;
    L_cf8:
        c.V0 = c.V0 & 15;
        c.V0 = c.V0 << 4;
        c.A1 = c.V0 + 384;
        c.RA = 0x801c_e718;
        Dispatcher.Call(c, m, 0x801b_f560);
        c.V0 = sp.ReadU32(c.S1 + 8);
        sp.WriteU32(c.S0 - 26, c.V0);
        c.V0 = sp.ReadU32(c.S1 + 12);
        c.A0 = sp.ReadU32(c.S0 - 26);
        // Record +40 = -(record +24 / 64). Adding 63 to a negative value before the arithmetic
        // shift makes the division round toward zero, so -100 gives -1, not -2.
        if ((int)c.A0 >= 0)
        {
            sp.WriteU32(c.S0 - 22, c.V0);
        }
        else
        {
            sp.WriteU32(c.S0 - 22, c.V0);
            c.A0 = c.A0 + 63;
        }
        // Record +44 = 3072 - record +28 / 48. Multiplying by 0x2aaaaaab and taking HI >> 3
        // divides by 48, and subtracting the sign bit rounds negatives toward zero. For +28 = 96,
        // HI is 16 and 16 >> 3 = 2, giving 3070.
        c.V0 = 0x2aaa_0000;
        c.V1 = sp.ReadU32(c.S0 - 22);
        c.V0 = c.V0 | 43691;
        long p = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)p;
        c.HI = (uint)(p >> 32);
        c.S3 = c.S3 - 64;
        c.S2 = c.S2 - 1;
        c.V0 = (uint)((int)c.A0 >> 6);
        c.V0 = (uint)0 - c.V0;
        c.V1 = (uint)((int)c.V1 >> 31);
        sp.WriteU32(c.S0 - 10, c.V0);
        c.V0 = c.HI;
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V0 = c.V0 - c.V1;
        c.V0 = (uint)0 - c.V0;
        c.V0 = c.V0 + 3072;
        sp.WriteU32(c.S0 - 6, c.V0);
        c.RA = 0x801c_e780;
        Random_cat(c, m);  // Random_cat
        // Each record gets a period of 7..14 frames, stored as the current count at +32 and the
        // reload value at +34. +50 = 2, and +38 copies the entity's +36, which setup made 192.
        c.V0 = c.V0 & 7;
        c.V0 = c.V0 + 7;
        sp.WriteU16(c.S0 - 16, (ushort)(c.V0));
        sp.WriteU16(c.S0 - 18, (ushort)(c.V0));
        c.V0 = 128;
        sp.WriteU8(c.S0 - 46, (byte)(c.V0));
        c.V0 = 16;
        sp.WriteU8(c.S0 - 44, (byte)(c.V0));
        sp.WriteU8(c.S0 - 45, (byte)(0));
        c.V1 = sp.ReadU16(c.S1 + 36);
        c.V0 = 2;
        sp.WriteU16(c.S0, (ushort)(c.V0));
        // S2 counts down from 12; while records remain, S0 steps 52 bytes to the next one. The
        // store to S0 - 12 happens on both paths.
        if (c.S2 != 0)
        {
            sp.WriteU16(c.S0 - 12, (ushort)(c.V1));
            c.S0 = c.S0 + 52;
            goto L_210;
        }
        sp.WriteU16(c.S0 - 12, (ushort)(c.V1));
        // After the loop, the entity's +8 becomes 0x00014000 with +128 = -512 when S4 is nonzero,
        // or 0xfffec000 (-0x14000) with +128 = 512 otherwise, and +12 is cleared. The records
        // already hold the earlier +8 and +12 values.
        if (c.S4 == 0)
        {
            c.V0 = 0x0001_0000;
        }
        else
        {
            c.V0 = 0x0001_0000;
            c.V0 = c.V0 | 16384;
            sp.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 0xffff_fe00;
            goto L_2bc;
        }
        c.V0 = 0xfffe_0000;
        c.V0 = c.V0 | 49152;
        sp.WriteU32(c.S1 + 8, c.V0);
        c.V0 = 512;
    L_2bc:
        sp.WriteU32(c.S1 + 128, c.V0);
        sp.WriteU32(c.S1 + 12, (uint)0);
        goto L_3e0;
    L_260:
        c.V0 = sp.ReadU16(c.S1 + 124);
        c.V0 = c.V0 - 1;
        sp.WriteU16(c.S1 + 124, (ushort)(c.V0));
        c.V0 = c.V0 & 0xffff;
        if (c.V0 != 0)
        {
            goto L_320;
        }
    L_2ac:
        c.A0 = c.S1;
        c.RA = 0x801c_e818;
        DestroyEntity_cat(c, m);  // DestroyEntity_cat
        goto L_3e0;
    L_320:
        c.V0 = sp.ReadU16(c.S1 + 60);
        if (c.V0 == (uint)0)
        {
            c.V1 = 0x0200_0000;
        }
        else
        {
            c.V1 = 0x0200_0000;
            c.V0 = 0x8007_0000;
            c.V0 = sp.ReadU32(c.V0 + 0x2f2c);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == (uint)0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                // The word at +128 is added to +8 before MoveEntity_cat. The change in the
                // halfword at +2 is then made absolute using only its low 16 bits: old 100 with
                // new 94 gives 6, and new 106 gives -6, negated to 6.
                c.V0 = sp.ReadU32(c.S1 + 8);
                c.V1 = sp.ReadU32(c.S1 + 128);
                c.S0 = sp.ReadU16(c.S1 + 2);
                c.V0 = c.V0 + c.V1;
                sp.WriteU32(c.S1 + 8, c.V0);
                c.RA = 0x801c_e860;
                MoveEntity_cat(c, m);  // MoveEntity_cat
                c.V0 = sp.ReadU16(c.S1 + 2);
                c.V1 = c.S0 - c.V0;
                c.V0 = c.V1 << 16;
                if ((int)c.V0 >= 0)
                {
                    c.S0 = c.V1;
                }
                else
                {
                    c.S0 = c.V1;
                    c.S0 = (uint)0 - c.V1;
                }
                // While +124 is at least 17, the distance accumulates into +126, and bytes +70 and
                // +71 become +126 / 2 and +126 / 4 + 8; for example, +126 = 40 gives 20 and 18.
                // Once +124 drops below 17, +60 is cleared.
                c.V0 = sp.ReadU16(c.S1 + 124);
                c.V0 = (c.V0 < 17 ? 1u : 0);
                if (c.V0 == 0)
                {
                    c.V0 = sp.ReadU16(c.S1 + 126);
                    c.V0 = c.S0 + c.V0;
                    sp.WriteU16(c.S1 + 126, (ushort)(c.V0));
                    c.V0 = sp.ReadU16(c.S1 + 126);
                    c.V1 = sp.ReadU16(c.S1 + 126);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 >> 2;
                    c.V1 = c.V1 + 8;
                    sp.WriteU8(c.S1 + 70, (byte)(c.V0));
                    sp.WriteU8(c.S1 + 71, (byte)(c.V1));
                }
                else
                {
                    sp.WriteU16(c.S1 + 60, (ushort)(0));
                }
                // When byte +72 is nonzero, this does the same first-time writes as the orb, plus
                // a call through the pointer at 0x8004_0000 - 0x379c with A0 = 60 and A1 = 4; a
                // nonzero result doubles 0x80072f78 to 16. The word at 0x80072f30 is then
                // incremented and +60 cleared. A zero byte jumps to L_3d8 and skips that clearing.
                c.V0 = sp.ReadU8(c.S1 + 72);
                if (c.V0 == 0)
                {
                    goto L_3d8;
                }
                c.V1 = 0x8007_0000;
                c.V1 = c.V1 + 0x2f76;
                c.V0 = sp.ReadU16(c.V1);
                if (c.V0 != (uint)0)
                {
                    c.A0 = 60;
                }
                else
                {
                    c.A0 = 60;
                    c.V0 = 1;
                    sp.WriteU16(c.V1, (ushort)(c.V0));
                    c.V1 = 0x8004_0000u;
                    c.V1 = sp.ReadU32(c.V1 - 0x379c);
                    c.V0 = 8;
                    c.At = 0x8007_0000u;
                    sp.WriteU16(c.At + 0x2f78, (ushort)(c.V0));
                    c.A1 = 4;
                    c.RA = 0x801c_e910;
                    Dispatcher.Call(c, m, c.V1);
                    if (c.V0 != (uint)0)
                    {
                        c.V0 = 0x8007_0000;
                        c.V0 = sp.ReadU16(c.V0 + 0x2f78);
                        c.V0 = c.V0 << 1;
                        c.At = 0x8007_0000u;
                        sp.WriteU16(c.At + 0x2f78, (ushort)(c.V0));
                    }
                }
                c.V1 = 0x8007_0000;
                c.V1 = c.V1 + 0x2f30;
                c.V0 = sp.ReadU32(c.V1);
                c.V0 = c.V0 + 1;
                sp.WriteU32(c.V1, c.V0);
            }
            sp.WriteU16(c.S1 + 60, (ushort)(0));
        }
    L_3d8:
        c.A0 = 0x8008_0000;
        c.A0 = c.A0 + 0x700c;
        c.V1 = sp.ReadU32(c.S1 + 100);
        c.S2 = 12;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.A2 = c.V0 + c.A0;
    L_428:
        Interrupts.Poll(c, m);
        // For each record, +8 and +10 are copied to +18 and +22. Words +24 and +28 grow by +40 and
        // +44, then +16 and +20 grow by the updated +24 and +28, so the per-frame steps themselves
        // change. The countdown at +32 drops by 1.
        c.V0 = sp.ReadU16(c.A2 - 24);
        c.V1 = sp.ReadU16(c.A2 - 22);
        c.A0 = sp.ReadU32(c.A2 + 8);
        c.A1 = sp.ReadU32(c.A2 + 12);
        sp.WriteU16(c.A2 - 14, (ushort)(c.V0));
        c.V0 = sp.ReadU32(c.A2 - 8);
        sp.WriteU16(c.A2 - 10, (ushort)(c.V1));
        c.V1 = sp.ReadU32(c.A2 - 4);
        c.V0 = c.V0 + c.A0;
        sp.WriteU32(c.A2 - 8, c.V0);
        c.V0 = sp.ReadU32(c.A2 - 16);
        c.A0 = sp.ReadU32(c.A2 - 8);
        c.V1 = c.V1 + c.A1;
        sp.WriteU32(c.A2 - 4, c.V1);
        c.V1 = sp.ReadU32(c.A2 - 12);
        c.A1 = sp.ReadU32(c.A2 - 4);
        c.V0 = c.V0 + c.A0;
        sp.WriteU32(c.A2 - 16, c.V0);
        c.A0 = sp.ReadU16(c.A2 - 14);
        c.V0 = sp.ReadU16(c.A2);
        c.V1 = c.V1 + c.A1;
        sp.WriteU32(c.A2 - 12, c.V1);
        c.V1 = sp.ReadU16(c.A2 - 10);
        c.V0 = c.V0 - 1;
        sp.WriteU16(c.A2, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        sp.WriteU16(c.A2 - 24, (ushort)(c.A0));
        // When the low 16 bits of +32 reach 0 and byte +12 is nonzero, bytes +12 and +13 drop by 1
        // (adding 255 wraps to minus one) and +32 reloads from +34. +8 and +10 grow by 1 only when
        // the new +12 is even, so from 4 the sequence 3, 2, 1, 0 shifts them by 2 in total.
        if (c.V0 != (uint)0)
        {
            sp.WriteU16(c.A2 - 22, (ushort)(c.V1));
        }
        else
        {
            sp.WriteU16(c.A2 - 22, (ushort)(c.V1));
            c.V0 = sp.ReadU8(c.A2 - 20);
            if (c.V0 != (uint)0)
            {
                c.V0 = sp.ReadU8(c.A2 - 19);
                c.V1 = sp.ReadU8(c.A2 - 20);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 + 255;
                sp.WriteU8(c.A2 - 20, (byte)(c.V1));
                c.V1 = c.V1 & 1;
                if (c.V1 != (uint)0)
                {
                    sp.WriteU8(c.A2 - 19, (byte)(c.V0));
                }
                else
                {
                    sp.WriteU8(c.A2 - 19, (byte)(c.V0));
                    c.V0 = sp.ReadU16(c.A2 - 24);
                    c.V1 = sp.ReadU16(c.A2 - 22);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 + 1;
                    sp.WriteU16(c.A2 - 24, (ushort)(c.V0));
                    sp.WriteU16(c.A2 - 22, (ushort)(c.V1));
                }
                c.V0 = sp.ReadU16(c.A2 + 2);
                sp.WriteU16(c.A2, (ushort)(c.V0));
            }
        }
        // The loop covers twelve records, 52 bytes apart. L_3e0 then restores S0 to S4 and RA and
        // pops the 40-byte frame.
        c.S2 = c.S2 - 1;
        if (c.S2 != 0)
        {
            c.A2 = c.A2 + 52;
            goto L_428;
        }
        c.A2 = c.A2 + 52;
    L_3e0:
        c.RA = sp.ReadU32(c.SP + 36);
        c.S4 = sp.ReadU32(c.SP + 32);
        c.S3 = sp.ReadU32(c.SP + 28);
        c.S2 = sp.ReadU32(c.SP + 24);
        c.S1 = sp.ReadU32(c.SP + 20);
        c.S0 = sp.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
        return;
    }

    /// <summary>
    /// Sets up and animates an entity from a 20-byte row at 0x8018255c chosen by the halfword at
    /// +48, computed as (x*4 + x)*4 = 20x, so +48 = 3 selects offset 60. The row address is
    /// computed on every call because the final AnimateEntity_cat call needs it whether or not
    /// setup runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRoomForeground_cat(C c, M m)
    {
        var sp = (PSMemory)m;
        c.SP -= 32;
        sp.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        sp.WriteU32(c.SP + 24, c.RA);
        sp.WriteU32(c.SP + 20, c.S1);
        c.V1 = sp.ReadU16(c.S0 + 48);
        c.A0 = sp.ReadU16(c.S0 + 44);
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x8018_0000;
        c.V1 = c.V1 + 0x255c;
        // Setup runs only while +44 is 0. After InitializeEntity_cat, the row's halfwords +0, +2,
        // +4 and +6 go to entity +84, +36, +90 and +22, and its bytes at +8 and +10 go to +25 and
        // +24. This routine does not write +44 itself.
        if (c.A0 != 0)
        {
            c.S1 = c.V0 + c.V1;
        }
        else
        {
            c.S1 = c.V0 + c.V1;
            c.A0 = 0x8018_0000;
            c.A0 = c.A0 + 0x1170;
            c.RA = 0x801c_eab4;
            InitializeEntity_cat(c, m);  // InitializeEntity_cat
            c.V0 = sp.ReadU16(c.S1);
            sp.WriteU16(c.S0 + 84, (ushort)(c.V0));
            c.V0 = sp.ReadU16(c.S1 + 2);
            sp.WriteU16(c.S0 + 36, (ushort)(c.V0));
            c.V0 = sp.ReadU16(c.S1 + 4);
            sp.WriteU16(c.S0 + 90, (ushort)(c.V0));
            c.V0 = sp.ReadU16(c.S1 + 6);
            sp.WriteU16(c.S0 + 22, (ushort)(c.V0));
            c.V0 = sp.ReadU8(c.S1 + 8);
            sp.WriteU8(c.S0 + 25, (byte)(c.V0));
            c.V0 = sp.ReadU8(c.S1 + 10);
            sp.WriteU8(c.S0 + 24, (byte)(c.V0));
            // The row's word at +12 replaces entity +52 only when it is nonzero; a zero leaves +52
            // holding whatever it already had.
            c.V0 = sp.ReadU32(c.S1 + 12);
            if (c.V0 != (uint)0)
            {
                sp.WriteU32(c.S0 + 52, c.V0);
            }
            // Rows with +48 of 5 or more also set +30 = 2048 and bit 4 in byte +25, after the
            // row's byte was copied there. For values 0..4, both are left as they are.
            c.V0 = sp.ReadU16(c.S0 + 48);
            c.V0 = (c.V0 < 5 ? 1u : 0);
            if (c.V0 != 0)
            {
                c.V1 = 2048;
            }
            else
            {
                c.V1 = 2048;
                c.V0 = sp.ReadU8(c.S0 + 25);
                sp.WriteU16(c.S0 + 30, (ushort)(c.V1));
                c.V0 = c.V0 | 4;
                sp.WriteU8(c.S0 + 25, (byte)(c.V0));
            }
        }
        // Every call ends by passing the row's word at +16 in A0 and the entity in A1 to
        // AnimateEntity_cat.
        c.A0 = sp.ReadU32(c.S1 + 16);
        c.A1 = c.S0;
        c.RA = 0x801c_eb40;
        AnimateEntity_cat(c, m);  // AnimateEntity_cat
        c.RA = sp.ReadU32(c.SP + 24);
        c.S1 = sp.ReadU32(c.SP + 20);
        c.S0 = sp.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }
}
