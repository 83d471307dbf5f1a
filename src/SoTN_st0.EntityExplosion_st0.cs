/*
 * Per-frame update routines for stage entities, run against an emulated CPU context and memory.
 * Each of the first three takes the entity pointer in A0, keeps it in S0, and branches on the
 * 16-bit step counter at entity offset 44; each one's set-up path calls InitializeEntity_st0 with
 * a fixed data address, and later steps move, animate, fall or destroy the entity. Callee-saved
 * registers and RA are spilled to the emulated stack in a prologue and reloaded in the epilogue,
 * and RA is set before every call. EntityEquipItemDrop_st0 also holds an index, stored at offset
 * 100, into an array of 52-byte records, and rewrites its record each frame once its step is 2 or
 * more. EntityRelicOrb_st0 only forwards to its implementation when a pre-hook lets it.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_st0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosion_st0(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        
        // Prologue
        c.SP = c.SP - 24;
        // S0 is saved before it is reused to hold the entity pointer for the whole method, and RA
        // is saved because the calls below overwrite it; both are reloaded from these stack slots
        // at the end.
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 20, c.RA);
        
        // Step counter: zero means the entity has not been set up yet.
        c.V0 = p.ReadU16(c.S0 + 44);
        if (c.V0 == 0)
        {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x58C;
            c.RA = 0x801B6B90;
            InitializeEntity_st0(c, m);
            c.V0 = 2;
            // After InitializeEntity_st0 has filled the entity from the fixed data block, offset
            // 84 is set to 2 and the halfwords at 80 and 82 are cleared.
            p.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 48);
            c.V1 = 48;
            p.WriteU16(c.S0 + 80, 0);
            p.WriteU16(c.S0 + 82, 0);
            // Bits 4 to 7 of the parameter at offset 48 choose the variant: when any is set,
            // offset 22 gets 0x8195 and byte 24 ends as 0x10, otherwise byte 24 stays 48.
            c.V0 = c.V0 & 240;
            if (c.V0 == 0)
            {
                p.WriteU8(c.S0 + 24, (byte)c.V1);
            }
            else
            {
                p.WriteU8(c.S0 + 24, (byte)c.V1);
                c.V0 = 0x8195;
                p.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 0x10;
                p.WriteU8(c.S0 + 24, (byte)c.V0);
            }
            c.V0 = p.ReadU16(c.S0 + 48);
            // A nonzero high byte of the parameter is shifted down and stored at offset 36; when
            // it is zero, offset 36 is left as InitializeEntity_st0 set it.
            c.V0 = c.V0 & 65280;
            if (c.V0 == 0)
            {
                c.V0 = c.V0 >> 8;
            }
            else
            {
                c.V0 = c.V0 >> 8;
                p.WriteU16(c.S0 + 36, (ushort)c.V0);
            }
            c.V0 = p.ReadU16(c.S0 + 48);
            // The parameter is cut down to its low nibble for good, so later frames index with 0
            // to 15. Example: 0x0312 stores 3 at offset 36 and leaves 2, which reads the word at
            // table base plus 8 into offset 12.
            c.V0 = c.V0 & 15;
            p.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 48);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 0x1D7C);
            p.WriteU32(c.S0 + 12, c.V0);
        }
        else
        {
            // Every later frame adds the word at offset 12 to the word at offset 4, then picks the
            // animation data from a second word table indexed by the same low nibble.
            c.V0 = p.ReadU32(c.S0 + 4);
            c.A0 = p.ReadU32(c.S0 + 12);
            c.V1 = p.ReadU16(c.S0 + 48);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 << 2;
            p.WriteU32(c.S0 + 4, c.V0);
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.A0 = p.ReadU32(c.At + 0x1E28);
            c.A1 = c.S0;
            c.RA = 0x801B6C38;
            AnimateEntity_st0(c, m);
            // AnimateEntity_st0 returns its result in V0; zero ends the entity, and A0 must be
            // reloaded because it was used for the animation data.
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801B6C48;
                DestroyEntity_st0(c, m);
            }
        }
        // Epilogue
        c.RA = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Unreferenced_MAD_ST0_func_st0(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        
        // Prologue
        c.SP = c.SP - 24;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 20, c.RA);
        
        // A nonzero step means the entity is already set up and only needs its per-frame movement.
        c.V0 = p.ReadU16(c.S0 + 44);
        if (c.V0 != 0)
        {
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 6);
            // The signed 16-bit value at offset 6 is compared against 241: at 241 or more the
            // entity is destroyed. A0 still holds the entity pointer from entry, which
            // DestroyEntity_st0 needs.
            c.V0 = (uint)((int)c.V0 < 241 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.RA = 0x801B6C98;
                DestroyEntity_st0(c, m);
            }
            else
            {
                c.RA = 0x801B6CA8;
                // FallEntity_st0 runs before MoveEntity_st0, so the fall step is applied before
                // the move.
                FallEntity_st0(c, m);
                c.RA = 0x801B6CB0;
                MoveEntity_st0(c, m);
            }
        }
        else
        {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x574;
            c.RA = 0x801B6CC8;
            InitializeEntity_st0(c, m);
            // The byte at offset 128 picks a pair of signed halfwords from a 4-byte-stride table;
            // both are sign-extended to 32 bits. Example: index 3 reads the halfwords at table
            // base plus 12 and 14 into offsets 8 and 12.
            c.V0 = p.ReadU8(c.S0 + 128);
            c.V1 = p.ReadU8(c.S0 + 124);
            c.V0 = c.V0 << 2;
            // The byte at offset 124 is widened into the halfword at offset 86.
            p.WriteU16(c.S0 + 86, (ushort)c.V1);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = (uint)(short)p.ReadU16(c.At + 0x1E3C);
            c.V0 = p.ReadU8(c.S0 + 128);
            c.V0 = c.V0 << 2;
            p.WriteU32(c.S0 + 8, c.V1);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)p.ReadU16(c.At + 0x1E3E);
            c.V1 = p.ReadU16(c.S0 + 48);
            // Only when the parameter at offset 48 is nonzero is the halfword at offset 36 lowered
            // by one.
            if (c.V1 == 0)
            {
                p.WriteU32(c.S0 + 12, c.V0);
            }
            else
            {
                p.WriteU32(c.S0 + 12, c.V0);
                c.V0 = p.ReadU16(c.S0 + 36);
                c.V0 = c.V0 - 1;
                p.WriteU16(c.S0 + 36, (ushort)c.V0);
            }
        }
        // Epilogue
        c.RA = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityEquipItemDrop_st0(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        bool entityDestroyed = false;
        
        // Prologue
        c.SP = c.SP - 88;
        // Six saved registers plus RA take the top of the 88-byte frame; SP+16 upward stays free
        // as the result buffer for the probe calls below.
        p.WriteU32(c.SP + 56, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 80, c.RA);
        p.WriteU32(c.SP + 76, c.S5);
        p.WriteU32(c.SP + 72, c.S4);
        p.WriteU32(c.SP + 68, c.S3);
        p.WriteU32(c.SP + 64, c.S2);
        p.WriteU32(c.SP + 60, c.S1);
        
        c.V0 = p.ReadU16(c.S0 + 48);
        c.V1 = p.ReadU16(c.S0 + 44);
        if (c.V1 == 0)
        {
            // S2 keeps the item number: the parameter at offset 48 without its top bit, which is
            // tested on its own in a later step.
            c.S2 = c.V0 & 32767;
            c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
        }
        else
        {
            c.S2 = c.V0 & 32767;
            // While the step is 1 to 4, a nonzero byte at offset 72 forces the step to 5 and the
            // step is read again, so that frame runs the step-5 handler at once.
            c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
                c.V0 = p.ReadU8(c.S0 + 72);
                if (c.V0 == 0)
                {
                    c.V0 = 5;
                }
                else
                {
                    c.V0 = 5;
                    p.WriteU16(c.S0 + 44, (ushort)c.V0);
                    c.V1 = p.ReadU16(c.S0 + 44);
                }
                c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
            }
        }
        // Only steps 0 to 5 go through the jump table of code addresses; any larger step skips
        // straight to the shared tail after the switch.
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 0x7CAC);
            switch (c.V0)
            {
                case 0x801B6DB8:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x580;
                    c.RA = 0x801B6DC8;
                    InitializeEntity_st0(c, m);
                    p.WriteU16(c.S0 + 124, 0);
                    break;
                
                case 0x801B6DD0:
                    // A function pointer read from a fixed memory slot is called with the entity's
                    // signed x and y halfwords, a result buffer at SP+16 and A3 = 0. Any of the
                    // low three bits set in the first result word destroys the entity.
                    c.A2 = c.SP + 16;
                    c.A0 = (uint)(short)p.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(short)p.ReadU16(c.S0 + 6);
                    c.V0 = 0x80040000;
                    c.V0 = p.ReadU32(c.V0 - 14404);
                    c.A3 = 0;
                    c.RA = 0x801B6DF0;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = p.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 7;
                    if (c.V0 != 0)
                    {
                        c.S1 = 0;
                        c.A0 = c.S0;
                        c.RA = 0x801B720C;
                        DestroyEntity_st0(c, m);
                        break;
                    }
                    // Scans up to 32 halfword slots from S5 for the first zero. S1 << 16,
                    // arithmetically shifted right by 15, gives S1 * 2 as a byte offset.
                    // Interrupts.Poll runs once on every pass.
                    c.S1 = 0;
                    c.S5 = 0x801C0000;
                    c.S5 = c.S5 + 0x2584;
                    c.V0 = c.S1 << 16;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.V0 = c.V0 + c.S5;
                        c.V0 = p.ReadU16(c.V0);
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S1 + 1;
                            break;
                        }
                        c.V0 = c.S1 + 1;
                        c.S1 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.V0 = c.S1 << 16;
                    }
                    c.V0 = c.S1 << 16;
                    c.S4 = (uint)((int)c.V0 >> 16);
                    // S4 is the slot found; 32 means none was free. Only then is a second pointer
                    // called with A0 = 4 and A1 = 1, and its 16-bit result, sign-extended into S3,
                    // must not be -1.
                    c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
                    bool slotAllocated = false;
                    c.A0 = 4;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x80040000;
                        c.V0 = p.ReadU32(c.V0 - 14408);
                        c.A1 = 1;
                        c.RA = 0x801B6E68;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.S3 = (uint)((int)c.V0 >> 16);
                        c.V0 = uint.MaxValue;
                        c.V1 = 0x800000;
                        slotAllocated = c.S3 != c.V0;
                    }
                    // With no free slot or a -1 result, the entity is destroyed and flagged, so
                    // the record-update tail is skipped.
                    if (!slotAllocated)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801B6E84;
                        DestroyEntity_st0(c, m);
                        entityDestroyed = true;
                        break;
                    }
                    c.V0 = p.ReadU32(c.S0 + 52);
                    // S3 is kept at offset 100 for later frames, bit 23 (0x800000) is set in the
                    // flags word at offset 52, and the claimed slot is marked by writing 480 into
                    // it.
                    p.WriteU32(c.S0 + 100, c.S3);
                    c.V0 = c.V0 | c.V1;
                    p.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = c.S4 << 1;
                    c.V0 = c.V0 + c.S5;
                    c.V1 = 480;
                    p.WriteU16(c.V0, (ushort)c.V1);
                    c.V1 = c.S2 & 65535;
                    // Items below 169 use 52-byte records, built as ((n * 3) * 4 + n) * 4. Higher
                    // items use 32-byte records indexed by n - 169; for example, 170 reads record
                    // 1 at offset 32. Two halfwords from the record go in A0 and A1, with the slot
                    // index in A2.
                    c.V0 = (uint)(c.V1 < 169 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 << 1;
                        c.S2 = c.S2 - 169;
                        c.V0 = c.S2 & 65535;
                        c.V1 = 0x80040000;
                        c.V1 = p.ReadU32(c.V1 - 14284);
                        c.V0 = c.V0 << 5;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = p.ReadU16(c.V0 + 24);
                        c.A1 = p.ReadU16(c.V0 + 26);
                    }
                    else
                    {
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V1 = 0x80040000;
                        c.V1 = p.ReadU32(c.V1 - 14288);
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = p.ReadU16(c.V0 + 44);
                        c.A1 = p.ReadU16(c.V0 + 46);
                    }
                    c.V0 = 0x80040000;
                    c.V0 = p.ReadU32(c.V0 - 14292);
                    c.A2 = c.S4;
                    c.RA = 0x801B6F1C;
                    Dispatcher.Call(c, m, c.V0);
                    // S3 * 52 selects this entity's record in the array at 0x80086FEC. Example: S3
                    // = 2 gives offset 104.
                    c.V0 = c.S3 << 1;
                    c.V0 = c.V0 + c.S3;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S3;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A3 = c.V0 + c.V1;
                    c.V1 = c.S1;
                    // S1 is split into a column (low 3 bits, times 16) and a row (bits 3 to 4,
                    // times 2). Example: S1 = 9 gives bytes 0x11/0x1F and 145/159, and halfword 14
                    // becomes 464 + 9 = 473.
                    c.A0 = c.V1 & 7;
                    c.A0 = c.A0 << 4;
                    c.A1 = c.A0 | 1;
                    c.A0 = c.A0 | 15;
                    c.V1 = c.V1 & 24;
                    c.V1 = c.V1 << 1;
                    c.A2 = c.V1 | 129;
                    c.V1 = c.V1 | 143;
                    c.V0 = 26;
                    p.WriteU16(c.A3 + 26, (ushort)c.V0);
                    c.V0 = c.S1 + 464;
                    p.WriteU8(c.A3 + 49, (byte)c.V1);
                    p.WriteU8(c.A3 + 37, (byte)c.V1);
                    c.V1 = 128;
                    p.WriteU16(c.A3 + 14, (ushort)c.V0);
                    c.V0 = 6;
                    p.WriteU8(c.A3 + 36, (byte)c.A1);
                    p.WriteU8(c.A3 + 12, (byte)c.A1);
                    p.WriteU8(c.A3 + 48, (byte)c.A0);
                    p.WriteU8(c.A3 + 24, (byte)c.A0);
                    p.WriteU8(c.A3 + 25, (byte)c.A2);
                    p.WriteU8(c.A3 + 13, (byte)c.A2);
                    p.WriteU16(c.A3 + 38, (ushort)c.V1);
                    p.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S0 + 44);
                    // V1 was reset to 128, so both the record halfword at 38 and the countdown at
                    // offset 124 start at 128; the step then advances.
                    p.WriteU16(c.S0 + 124, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    p.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                
                case 0x801B6FAC:
                    c.V0 = p.ReadU32(c.S0 + 8);
                    // When the word at offset 8 is negative, the probe is made 7 units above y,
                    // and a result with bit 0 or 2 set clears the word at offset 12.
                    if ((int)c.V0 >= 0)
                    {
                        c.A2 = c.SP + 16;
                    }
                    else
                    {
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        c.A0 = (uint)(short)p.ReadU16(c.S0 + 2);
                        c.A1 = (uint)(short)p.ReadU16(c.S0 + 6);
                        c.V0 = 0x80040000;
                        c.V0 = p.ReadU32(c.V0 - 14404);
                        c.A1 = c.A1 - 7;
                        c.RA = 0x801B6FDC;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = p.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 5;
                        if (c.V0 != 0)
                        {
                            p.WriteU32(c.S0 + 12, 0);
                        }
                    }
                    c.RA = 0x801B6FFC;
                    MoveEntity_st0(c, m);
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A0 = (uint)(short)p.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(short)p.ReadU16(c.S0 + 6);
                    c.V0 = 0x80040000;
                    c.V0 = p.ReadU32(c.V0 - 14404);
                    // After MoveEntity_st0, a probe 7 units below y decides between falling on
                    // with FallEntity_st0 and landing.
                    c.A1 = c.A1 + 7;
                    c.RA = 0x801B7020;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = p.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 5;
                    if (c.V0 == 0)
                    {
                        c.RA = 0x801B7078;
                        FallEntity_st0(c, m);
                    }
                    else
                    {
                        c.V0 = p.ReadU32(c.S0 + 12);
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = 240;
                            c.RA = 0x801B7078;
                            FallEntity_st0(c, m);
                        }
                        else
                        {
                            // Landing needs a probe hit with a positive word at offset 12. Both
                            // words at 8 and 12 are cleared, y gains the halfword at SP+40 (offset
                            // 24 of the probe buffer), the byte timer at 128 is set to 240, and
                            // the step advances.
                            c.V0 = 240;
                            p.WriteU32(c.S0 + 8, 0);
                            p.WriteU32(c.S0 + 12, 0);
                            c.A0 = p.ReadU16(c.SP + 40);
                            c.V1 = p.ReadU16(c.S0 + 44);
                            p.WriteU8(c.S0 + 128, (byte)c.V0);
                            c.V0 = p.ReadU16(c.S0 + 6);
                            c.V1 = c.V1 + 1;
                            c.V0 = c.V0 + c.A0;
                            p.WriteU16(c.S0 + 6, (ushort)c.V0);
                            p.WriteU16(c.S0 + 44, (ushort)c.V1);
                        }
                    }
                    // CheckFieldCollision_st0 runs on every pass through this step, whether the
                    // entity landed or not.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x1D74;
                    c.A1 = 2;
                    c.RA = 0x801B7088;
                    CheckFieldCollision_st0(c, m);
                    break;
                
                case 0x801B7090:
                    c.A0 = 1;
                    c.RA = 0x801B7098;
                    PrizeDropFall2_st0(c, m);
                    c.V0 = p.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 & 32768;
                    // While bit 15 of the parameter is set, the timer at 128 is not run down, so
                    // this step can last indefinitely.
                    if (c.V0 != 0)
                    {
                        break;
                    }
                    // The byte timer counts down from the 240 set on landing; when it reaches 0 it
                    // is reloaded with 80 and the step advances.
                    c.V0 = p.ReadU8(c.S0 + 128);
                    c.V0 = c.V0 - 1;
                    p.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = c.V0 & 255;
                    if (c.V0 != 0)
                    {
                        c.V1 = 80;
                        break;
                    }
                    c.V1 = 80;
                    c.V0 = p.ReadU16(c.S0 + 44);
                    p.WriteU8(c.S0 + 128, (byte)c.V1);
                    c.V0 = c.V0 + 1;
                    p.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                
                case 0x801B70DC:
                    c.A0 = 1;
                    c.RA = 0x801B70E4;
                    PrizeDropFall2_st0(c, m);
                    c.V0 = p.ReadU8(c.S0 + 128);
                    // Adding 255 and keeping the low byte lowers the timer by one. Reaching zero
                    // destroys the entity.
                    c.A0 = c.V0 + 255;
                    c.V0 = c.A0;
                    p.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = c.V0 & 255;
                    if (c.V0 == 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801B720C;
                        DestroyEntity_st0(c, m);
                        break;
                    }
                    c.V1 = p.ReadU32(c.S0 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A3 = c.V0 + c.V1;
                    // Bit 1 of the new count flips every two frames, switching the record halfword
                    // at 50 between 8 and 2. Example: a count of 79 has bit 1 set and gives 8.
                    c.V0 = c.A0 & 2;
                    if (c.V0 == 0)
                    {
                        c.V0 = 8;
                        c.V0 = 2;
                        p.WriteU16(c.A3 + 50, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = 8;
                        p.WriteU16(c.A3 + 50, (ushort)c.V0);
                    }
                    break;
                
                case 0x801B714C:
                    c.S1 = 0x80090000;
                    c.S1 = c.S1 + 0x7410;
                    // A nonzero word at 0x80097410 causes a call with the word after it as
                    // argument, and the word is then cleared so the call is not repeated.
                    c.V0 = p.ReadU32(c.S1);
                    if (c.V0 != 0)
                    {
                        c.A0 = 0x80090000;
                        c.A0 = p.ReadU32(c.A0 + 0x7414);
                        c.V0 = 0x80040000;
                        c.V0 = p.ReadU32(c.V0 - 14412);
                        c.RA = 0x801B7180;
                        Dispatcher.Call(c, m, c.V0);
                        p.WriteU32(c.S1, 0);
                    }
                    c.V0 = 0x80040000;
                    c.V0 = p.ReadU32(c.V0 - 14372);
                    c.A0 = 0x67C;
                    c.RA = 0x801B7198;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = c.S2 & 65535;
                    c.V0 = (uint)(c.A0 < 169 ? 1 : 0);
                    // The item's record is chosen with the same 52-byte and 32-byte split as
                    // before, with A1 = 0 for the first kind and 2 for the second. Its first word
                    // is kept in S1 for the call to 0x801BA7D8 after the pointer call.
                    if (c.V0 == 0)
                    {
                        c.V0 = c.A0 << 1;
                        c.S2 = c.S2 - 169;
                        c.A0 = c.S2 & 65535;
                        c.A1 = 2;
                        c.V1 = 0x80040000;
                        c.V1 = p.ReadU32(c.V1 - 14284);
                        c.V0 = c.A0 << 5;
                    }
                    else
                    {
                        c.V0 = c.A0 << 1;
                        c.A1 = 0;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V1 = 0x80040000;
                        c.V1 = p.ReadU32(c.V1 - 14288);
                        c.V0 = c.V0 << 2;
                    }
                    c.V0 = c.V0 + c.V1;
                    c.V1 = 0x80040000;
                    c.V1 = p.ReadU32(c.V1 - 14260);
                    c.S1 = p.ReadU32(c.V0);
                    c.RA = 0x801B71F8;
                    Dispatcher.Call(c, m, c.V1);
                    c.A0 = c.S1;
                    c.A1 = 1;
                    c.RA = 0x801B7204;
                    Dispatcher.Call(c, m, 0x801BA7D8);
                    c.A0 = c.S0;
                    c.RA = 0x801B720C;
                    DestroyEntity_st0(c, m);
                    break;
                
                default:
                    // Any other table entry is called through the dispatcher, and the method
                    // returns at once without the shared tail or the register reload.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        
        if (!entityDestroyed)
        {
            c.V0 = p.ReadU16(c.S0 + 44);
            // The record is only touched from step 2 on, when the slot index at offset 100 has
            // been stored.
            c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V1 = p.ReadU32(c.S0 + 100);
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 0x6FEC;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = p.ReadU16(c.S0 + 2);
                c.A3 = c.V0 + c.A0;
                // Four 12-byte groups of the record get a square 14 units wide around the entity's
                // x and y, using halfwords at 8/20/32/44 for x and 10/22/34/46 for y.
                c.V0 = c.V1 - 7;
                c.V1 = c.V1 + 7;
                p.WriteU16(c.A3 + 32, (ushort)c.V0);
                p.WriteU16(c.A3 + 8, (ushort)c.V0);
                p.WriteU16(c.A3 + 44, (ushort)c.V1);
                p.WriteU16(c.A3 + 20, (ushort)c.V1);
                c.V0 = p.ReadU16(c.S0 + 6);
                c.V1 = c.V0 - 7;
                c.V0 = c.V0 + 7;
                p.WriteU16(c.A3 + 22, (ushort)c.V1);
                p.WriteU16(c.A3 + 10, (ushort)c.V1);
                p.WriteU16(c.A3 + 46, (ushort)c.V0);
                p.WriteU16(c.A3 + 34, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S0 + 124);
                if (c.V0 == 0)
                {
                    c.V1 = 65535;
                }
                else
                {
                    c.V1 = 65535;
                    // A nonzero countdown at offset 124 is lowered by one each frame. Bit 1 of the
                    // new value picks 255 or 128 for the three bytes at 4, 16, 28 and 40 onward;
                    // example: 127 and 126 give 255, 125 gives 128. At zero, those bytes are left
                    // unchanged.
                    c.V0 = p.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 + c.V1;
                    p.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = c.V0 & 2;
                    if (c.V0 != 0)
                    {
                        c.V0 = 255;
                    }
                    else
                    {
                        c.V0 = 255;
                        c.V0 = 128;
                    }
                    p.WriteU8(c.A3 + 42, (byte)c.V0);
                    p.WriteU8(c.A3 + 30, (byte)c.V0);
                    p.WriteU8(c.A3 + 18, (byte)c.V0);
                    p.WriteU8(c.A3 + 6, (byte)c.V0);
                    p.WriteU8(c.A3 + 41, (byte)c.V0);
                    p.WriteU8(c.A3 + 29, (byte)c.V0);
                    p.WriteU8(c.A3 + 17, (byte)c.V0);
                    p.WriteU8(c.A3 + 5, (byte)c.V0);
                    p.WriteU8(c.A3 + 40, (byte)c.V0);
                    p.WriteU8(c.A3 + 28, (byte)c.V0);
                    p.WriteU8(c.A3 + 16, (byte)c.V0);
                    p.WriteU8(c.A3 + 4, (byte)c.V0);
                }
            }
        }
        
        // Epilogue
        c.RA = p.ReadU32(c.SP + 80);
        c.S5 = p.ReadU32(c.SP + 76);
        c.S4 = p.ReadU32(c.SP + 72);
        c.S3 = p.ReadU32(c.SP + 68);
        c.S2 = p.ReadU32(c.SP + 64);
        c.S1 = p.ReadU32(c.SP + 60);
        c.S0 = p.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_st0(CpuContext c, IMemory m)
    {
        // PreHook.Run returning false skips EntityRelicOrb_st0_Impl entirely for this call.
        if (!PreHook.Run(Translation.ScriptFunctions_st0.EntityRelicOrb_st0, c, m))
            return;
        EntityRelicOrb_st0_Impl(c, m);
    }
}
