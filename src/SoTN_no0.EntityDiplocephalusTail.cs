/*
 * Drives one head entity and a chain of six segments stored in consecutive 188-byte slots after
 * it, as a step machine keyed by the halfword at +0x2C. Each pass may first print the step with
 * FntPrint and adjust +0x3C, can force the step up to 8, and then, for steps below 12, reads a
 * handler address from a memory table and jumps to the matching block. The set-up block creates
 * the segments, links them through +0x8C (previous) and +0x90 (next), stores the last one at
 * +0x80, and falls into the per-pass block. That block smooths two angles at +0x84 and places
 * every segment with rcos and rsin. Other blocks change the step, spawn entities, or move the
 * chain end back.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no0 
{
    /// <summary>
    /// Takes the entity address in c.A0 and works on emulated memory through m, which must be a
    /// PSMemory or the cast below throws; results are left in memory and in c rather than returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDiplocephalusTail(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Reserves 0x60 bytes of the emulated stack and saves RA, FP and S0 to S7 so label_L18 can
        // restore them; S2 keeps the entity address for the whole pass, because the calls below
        // overwrite A0.
        c.SP -= 0x60;
        mem.WriteU32(c.SP + 0x40, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0x5C, c.RA);
        mem.WriteU32(c.SP + 0x58, c.FP);
        mem.WriteU32(c.SP + 0x54, c.S7);
        mem.WriteU32(c.SP + 0x50, c.S6);
        mem.WriteU32(c.SP + 0x4C, c.S5);
        mem.WriteU32(c.SP + 0x48, c.S4);
        mem.WriteU32(c.SP + 0x44, c.S3);
        mem.WriteU32(c.SP + 0x3C, c.S1);
        mem.WriteU32(c.SP + 0x38, c.S0);
        // A zero previous link at +0x8C prints the step through FntPrint, with a format address
        // built in A0.
        c.V0 = mem.ReadU32(c.S2 + 0x8C);
        if (c.V0 == 0)
        {
            c.A1 = mem.ReadU16(c.S2 + 0x2C);
            c.A0 = 2149318656u;
            c.A0 = (uint)((int)c.A0 + 5476);
            c.RA = 0x801D0ED0;
            SoTN_main.FntPrint(c, m);
        }
        // With no next link at +0x90 the step is printed as well; if the link is still zero after
        // the call, byte +0x44 is copied to +0xAC of the entity held at +0x7C, and the +0x3C
        // handling below is skipped.
        c.V0 = mem.ReadU32(c.S2 + 0x90);
        if (c.V0 == 0)
        {
            c.A1 = mem.ReadU16(c.S2 + 0x2C);
            c.A0 = 2149318656u;
            c.A0 = (uint)((int)c.A0 + 5492);
            c.RA = 0x801D0EF4;
            SoTN_main.FntPrint(c, m);
            c.V0 = mem.ReadU32(c.S2 + 0x90);
            if (c.V0 == 0)
            {
                c.V1 = mem.ReadU32(c.S2 + 0x7C);
                c.V0 = mem.ReadU8(c.S2 + 0x44);
                mem.WriteU8(c.V1 + 0xAC, (byte)c.V0);
                goto label_L0;
            }
        }
        // A nonzero +0x3C is cleared here. An entity with a previous link then writes 1 to the
        // halfword 128 bytes before itself and skips ahead, while an unlinked one writes 1 at
        // +0x3E8.
        c.V0 = mem.ReadU16(c.S2 + 0x3C);
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU32(c.S2 + 0x8C);
            if (c.V0 == 0)
            {
                mem.WriteU16(c.S2 + 0x3C, (ushort)(0u & 0xFF));
            }
            else
            {
                mem.WriteU16(c.S2 + 0x3C, (ushort)(0u & 0xFF));
                c.V0 = 1;
                mem.WriteU16(c.S2 - 128, (ushort)c.V0);
                goto label_L0;
            }
            c.V0 = 1;
            mem.WriteU16(c.S2 + 0x3E8, (ushort)c.V0);
        }
        // When the +0x7C entity's +0x26 is not 33 and this entity has no previous link, a step
        // below 8 is raised to 8, so a step of 3 becomes 8 while 9 stays 9.
        label_L0:
        c.V0 = mem.ReadU32(c.S2 + 0x7C);
        c.V1 = mem.ReadU16(c.V0 + 0x26);
        c.V0 = 33;
        if (c.V1 != c.V0)
        {
            c.V0 = mem.ReadU32(c.S2 + 0x8C);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 0x2C);
                c.V0 = (c.V0 < 8) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 8;
                }
                else
                {
                    c.V0 = 8;
                    mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                }
            }
        }
        // Steps of 12 and above skip every handler and go straight to the restore; for smaller
        // steps, the table word at step times 4 past the built base is read.
        c.V1 = mem.ReadU16(c.S2 + 0x2C);
        c.V0 = (c.V1 < 12) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149318656;
            c.At = (uint)((int)c.At + c.V0);
            c.V0 = mem.ReadU32(c.At + 5512);
            // The nested range checks only narrow the search. An entry matching none of the listed
            // addresses is run through Dispatcher.Call, and the method returns right after it.
            uint switchGuard = c.V0;
            if (switchGuard <= 0x801D1660)
            {
                if (switchGuard <= 0x801D1180)
                {
                    if (switchGuard == 0x801D0FB4)
                    {
                        goto label_L1;
                    }
                    if (switchGuard == 0x801D1180)
                    {
                        goto label_L2;
                    }
                }
                else
                {
                    if (switchGuard == 0x801D15E8)
                    {
                        goto label_L6;
                    }
                    if (switchGuard == 0x801D1608)
                    {
                        goto label_L7;
                    }
                    if (switchGuard == 0x801D1660)
                    {
                        goto label_L8;
                    }
                }
            }
            else if (switchGuard <= 0x801D1788)
            {
                if (switchGuard == 0x801D1690)
                {
                    goto label_L9;
                }
                if (switchGuard == 0x801D1704)
                {
                    goto label_L10;
                }
                if (switchGuard == 0x801D1788)
                {
                    goto label_L11;
                }
            }
            else
            {
                if (switchGuard == 0x801D17F0)
                {
                    goto label_L12;
                }
                if (switchGuard == 0x801D1818)
                {
                    goto label_L14;
                }
                if (switchGuard == 0x801D18E8)
                {
                    goto label_L18;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // Set-up block: after InitializeEntity_no0, +0x3C is set to 1 and byte +0x19 to 4, and
            // the angle at +0x84, both counters +0x9C and +0x9D, and the previous link +0x8C are
            // cleared. S0 starts at S2 + 0x11C, which stays 0x60 past the slot S1 is about to move
            // to, so S0-relative writes land in the new segment.
            label_L1:
            c.A0 = 2149056512u;
            c.A0 = (uint)((int)c.A0 + 2888);
            c.S1 = c.S2;
            c.RA = 0x801D0FC4;
            InitializeEntity_no0(c, m);
            c.S3 = 0;
            c.S0 = c.S2 + 0x60;
            c.V0 = 1;
            mem.WriteU16(c.S2 + 0x3C, (ushort)c.V0);
            c.V0 = 4;
            mem.WriteU8(c.S2 + 0x19, (byte)(c.V0 & 0xFF));
            mem.WriteU16(c.S2 + 0x84, (ushort)(0u & 0xFF));
            mem.WriteU8(c.S2 + 0x9C, (byte)(0u & 0xFF));
            mem.WriteU8(c.S2 + 0x9D, (byte)(0u & 0xFF));
            mem.WriteU32(c.S2 + 0x8C, 0x00000000u);
            c.S0 = (uint)((int)c.S0 + 188);
            // Each pass moves S1 one 188-byte slot on and creates an entity there with 36 in A0.
            // S0 + 0x2C is the new segment's +0x8C back link, S0 - 0x8C is the previous slot's
            // +0x90 forward link, and S0 - 0x34 is its step, set to 3.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S1 = (uint)((int)c.S1 + 188);
                c.A0 = 36;
                c.A1 = c.S1;
                c.RA = 0x801D1000;
                CreateEntityFromCurrentEntity_no0(c, m);
                c.V0 = (uint)((int)c.S1 - 188);
                c.A0 = 3;
                mem.WriteU32(c.S0 + 0x2C, c.V0);
                mem.WriteU32(c.S0 - 0x8C, c.S1);
                mem.WriteU16(c.S0 - 0x34, (ushort)c.A0);
                // The other fields are copied from this entity or its +0x7C entity. +0x14 is that
                // entity's value with bit 0 flipped, and +0x24 is its +0x24 minus the count so far
                // minus one, so a value of 64 gives the six segments 63 down to 58.
                c.V1 = mem.ReadU16(c.S2 + 0x54);
                c.V0 = 19;
                mem.WriteU16(c.S0 - 0xA, (ushort)c.V0);
                mem.WriteU16(c.S0 - 0xC, (ushort)c.V1);
                c.V0 = mem.ReadU32(c.S2 + 0x7C);
                c.V0 = mem.ReadU16(c.V0 + 0x14);
                c.V0 = c.V0 ^ 1u;
                mem.WriteU16(c.S0 - 0x4C, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S2 + 0x7C);
                c.V0 = mem.ReadU16(c.V0 + 0x24);
                c.V0 = (uint)((int)c.V0 - (int)c.S3);
                c.V0 = (uint)((int)c.V0 - 1);
                mem.WriteU16(c.S0 - 0x3C, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 0x42);
                mem.WriteU16(c.S0 - 0x1E, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 0x40);
                mem.WriteU16(c.S0 - 0x20, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 0x3E);
                mem.WriteU16(c.S0 - 0x22, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 0x3A);
                mem.WriteU16(c.S0 - 0x24, (ushort)(0u & 0xFF));
                mem.WriteU16(c.S0 - 0x26, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S2 + 0x46);
                mem.WriteU8(c.S0 - 0x1A, (byte)(c.V0 & 0xFF));
                c.V0 = mem.ReadU8(c.S2 + 0x47);
                mem.WriteU8(c.S0 - 0x19, (byte)(c.V0 & 0xFF));
                c.V0 = mem.ReadU32(c.S2 + 0x34);
                mem.WriteU32(c.S0 - 0x2C, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 0x5A);
                mem.WriteU16(c.S0 - 0x6, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 0x16);
                mem.WriteU16(c.S0 - 0x4A, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S2 + 0x7C);
                // S3 counts the segments made; +0x60 points at the following slot, and the loop
                // stops after the sixth segment with S1 still on it.
                c.S3 = (uint)((int)c.S3 + 1);
                mem.WriteU32(c.S0 + 0x1C, c.V0);
                c.V0 = 4;
                mem.WriteU8(c.S0 - 0x47, (byte)(c.V0 & 0xFF));
                c.V0 = (uint)((int)c.S1 + 188);
                mem.WriteU32(c.S0 + 0x0, c.V0);
                c.V0 = ((int)c.S3 < 6) ? 1u : 0u;
                if (c.V0 == 0)
                    break;
                c.S0 = (uint)((int)c.S0 + 188);
            }
            // The two S0 updates cancel out. The write at S1 - 0x1D lands at +0x9F of the fifth
            // slot. The sixth slot gets +0x3C set to 3 from A0, +0x60 and +0x90 cleared so the
            // forward chain ends there, and bit 0x20000000 set in +0x34.
            c.S0 = (uint)((int)c.S0 + 188);
            c.S0 = (uint)((int)c.S0 - 188);
            c.V0 = 1;
            mem.WriteU8(c.S1 - 0x1D, (byte)(c.V0 & 0xFF));
            c.V0 = 8;
            mem.WriteU8(c.S1 + 0x46, (byte)(c.V0 & 0xFF));
            c.V0 = 13;
            mem.WriteU8(c.S1 + 0x47, (byte)(c.V0 & 0xFF));
            c.V0 = 4294967288u;
            mem.WriteU16(c.S1 + 0x12, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S1 + 0x34);
            c.V1 = 536870912u;
            mem.WriteU32(c.S1 + 0x60, 0x00000000u);
            mem.WriteU16(c.S1 + 0x3C, (ushort)c.A0);
            mem.WriteU32(c.S1 + 0x90, 0x00000000u);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 0x34, c.V0);
            c.V0 = 23;
            // The sixth segment is stored at +0x80 as the chain end. It takes this entity's +0x24,
            // step 5, a +0x19 of 0 and a starting +0x84 of 1280, while the segment before it gets
            // a +0x56 of 22. Control then falls into the per-pass block.
            mem.WriteU32(c.S2 + 0x80, c.S1);
            mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S2 + 0x80);
            c.V0 = mem.ReadU16(c.S2 + 0x24);
            mem.WriteU16(c.V1 + 0x24, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S2 + 0x80);
            c.V0 = 5;
            mem.WriteU16(c.V1 + 0x2C, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S2 + 0x80);
            mem.WriteU8(c.V0 + 0x19, (byte)(0u & 0xFF));
            c.V1 = mem.ReadU32(c.S2 + 0x80);
            c.V0 = 1280;
            mem.WriteU16(c.V1 + 0x84, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S2 + 0x80);
            c.V1 = mem.ReadU32(c.V0 + 0x8C);
            c.V0 = 22;
            mem.WriteU16(c.V1 + 0x56, (ushort)c.V0);
            // Per-pass block: this entity's +0x0 is placed 0x1D0000 from the +0x7C entity's +0x0.
            // The offset is subtracted when the +0x14 flag is set (0xFFE30000 is -0x1D0000) and
            // added otherwise, and +0x4 is copied across.
            label_L2:
            c.V0 = mem.ReadU16(c.S2 + 0x14);
            if (c.V0 == 0)
            {
                c.V1 = 4293066752u;
            }
            else
            {
                c.V1 = 4293066752u;
                c.V0 = mem.ReadU32(c.S2 + 0x7C);
                c.V0 = mem.ReadU32(c.V0 + 0x0);
                c.V0 = c.V0 + c.V1;
                goto label_L3;
            }
            c.V0 = mem.ReadU32(c.S2 + 0x7C);
            c.V0 = mem.ReadU32(c.V0 + 0x0);
            c.V1 = 0x1D0000;
            c.V0 = c.V0 + c.V1;
            label_L3:
            mem.WriteU32(c.S2 + 0x0, c.V0);
            c.V1 = mem.ReadU32(c.S2 + 0x7C);
            // A0 is this entity's +0xC minus the value saved at +0x98 on the last pass. Its sign
            // nudges the head angle at +0x84 by 16 either way, and a zero difference leaves the
            // angle alone.
            c.A0 = mem.ReadU32(c.S2 + 0xC);
            c.V0 = mem.ReadU32(c.S2 + 0x98);
            c.V1 = mem.ReadU32(c.V1 + 0x4);
            c.A0 = c.A0 - c.V0;
            if ((int)c.A0 <= 0)
            {
                mem.WriteU32(c.S2 + 0x4, c.V1);
            }
            else
            {
                mem.WriteU32(c.S2 + 0x4, c.V1);
                c.V0 = mem.ReadU16(c.S2 + 0x84);
                c.V0 = c.V0 + 0x10;
                mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
            }
            if ((int)c.A0 < 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 0x84);
                c.V0 = c.V0 - 0x10;
                mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
            }
            // The angle then moves 8 toward zero and is clamped to -256..256. For example, 250
            // with a rise becomes 266, then 258 after the step toward zero, then 256 after the
            // clamp; 20 becomes 12.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x84);
            if ((int)c.V0 <= 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 8;
                mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x84);
            }
            if ((int)c.V0 >= 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 + 8;
                mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x84);
            c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 256;
            }
            else
            {
                c.V0 = 256;
                mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x84);
            c.V0 = ((int)c.V0 < -256) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 4294967040u;
            }
            else
            {
                c.V0 = 4294967040u;
                mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
            }
            // The second difference is +0x8 minus +0x94, negated unless +0x14 is exactly 1, and it
            // nudges the chain end's +0x84 by 16 in the same way.
            c.V1 = mem.ReadU32(c.S2 + 0x8);
            c.V0 = mem.ReadU32(c.S2 + 0x94);
            c.A0 = c.V1 - c.V0;
            c.V1 = mem.ReadU16(c.S2 + 0x14);
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                c.A0 = (uint)(0 - (int)c.A0);
            }
            if ((int)c.A0 > 0)
            {
                c.V1 = mem.ReadU32(c.S2 + 0x80);
                c.V0 = mem.ReadU16(c.V1 + 0x84);
                c.V0 = c.V0 + 0x10;
                mem.WriteU16(c.V1 + 0x84, (ushort)c.V0);
            }
            if ((int)c.A0 < 0)
            {
                c.V1 = mem.ReadU32(c.S2 + 0x80);
                c.V0 = mem.ReadU16(c.V1 + 0x84);
                c.V0 = c.V0 - 0x10;
                mem.WriteU16(c.V1 + 0x84, (ushort)c.V0);
            }
            // The end angle is then moved 8 toward 1280, so 1300 becomes 1292 and 1000 becomes
            // 1008, and clamped to 768..1792. FP is set to 3 as the first loop's last index.
            c.A0 = mem.ReadU32(c.S2 + 0x80);
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0x84);
            c.V1 = c.V0;
            c.V0 = ((int)c.V0 < 1281) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = c.V1 - 8;
            }
            else
            {
                c.V0 = c.V1 - 8;
                mem.WriteU16(c.A0 + 0x84, (ushort)c.V0);
                c.A0 = mem.ReadU32(c.S2 + 0x80);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0x84);
            c.V1 = c.V0;
            c.V0 = ((int)c.V0 < 1280) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 + 8;
            }
            else
            {
                c.V0 = c.V1 + 8;
                mem.WriteU16(c.A0 + 0x84, (ushort)c.V0);
            }
            c.V1 = mem.ReadU32(c.S2 + 0x80);
            c.V0 = (uint)(short)mem.ReadU16(c.V1 + 0x84);
            c.V0 = ((int)c.V0 < 1793) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 1792;
            }
            else
            {
                c.V0 = 1792;
                mem.WriteU16(c.V1 + 0x84, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S2 + 0x80);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.V1 + 0x84);
            c.V0 = ((int)c.V0 < 768) ? 1u : 0u;
            c.FP = 3;
            if (c.V0 != 0)
            {
                c.V0 = 768;
                mem.WriteU16(c.V1 + 0x84, (ushort)c.V0);
            }
            // A2 is the end angle minus the head angle. V0 becomes that difference minus the head
            // angle, divided by 3, and A0 becomes the head angle, recovered as end minus
            // difference, divided by 3, both on sign-extended 16-bit values. With head 16 and end
            // 1280, A2 is 1264, V0 is 416 and A0 is 5.
            c.V0 = mem.ReadU32(c.S2 + 0x80);
            c.A0 = mem.ReadU16(c.V0 + 0x84);
            c.V0 = mem.ReadU16(c.S2 + 0x84);
            c.V1 = 3;
            c.A2 = c.A0 - c.V0;
            c.A1 = c.A2 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = c.A1 - c.V0;
            // The divisions fill LO and HI, with a guard for the one overflowing pair; the divisor
            // is fixed at 3, so neither Bios.Break check can fire here.
            if (c.V1 != 0)
            {
                if (c.V0 == 0x80000000 && c.V1 == 0xFFFFFFFF)
                {
                    c.LO = 0x80000000;
                    c.HI = 0;
                }
                else
                {
                    c.LO = (uint)((int)c.V0 / (int)c.V1);
                    c.HI = (uint)((int)c.V0 % (int)c.V1);
                }
            }
            if (c.V1 == 0)
            {
                Bios.Break(c, m);
            }
            c.At = 0xFFFFFFFF;
            if (c.V1 != c.At)
            {
                c.At = 0x80000000;
            }
            else
            {
                c.At = 0x80000000;
                if (c.V0 == c.At)
                {
                    Bios.Break(c, m);
                }
            }
            c.V0 = c.LO;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A0 = c.A0 - c.A1;
            if (c.V1 != 0)
            {
                if (c.A0 == 0x80000000 && c.V1 == 0xFFFFFFFF)
                {
                    c.LO = 0x80000000;
                    c.HI = 0;
                }
                else
                {
                    c.LO = (uint)((int)c.A0 / (int)c.V1);
                    c.HI = (uint)((int)c.A0 % (int)c.V1);
                }
            }
            if (c.V1 == 0)
            {
                Bios.Break(c, m);
            }
            c.At = 0xFFFFFFFF;
            if (c.V1 != c.At)
            {
                c.At = 0x80000000;
            }
            else
            {
                c.At = 0x80000000;
                if (c.A0 == c.At)
                {
                    Bios.Break(c, m);
                }
            }
            // S7 keeps the difference, S6 one third of the head angle, and S5 the sign-extended
            // step between angles; S1 starts at this entity, and S4 is the running angle offset.
            c.A0 = c.LO;
            c.S1 = c.S2;
            c.S3 = 0;
            c.S4 = 0;
            c.S7 = c.A2;
            c.S6 = c.A0;
            c.V0 = c.V0 << 16;
            c.S5 = (uint)((int)c.V0 >> 16);
            // First loop: each entity's angle is the head angle plus S4, stored on it. rcos and
            // rsin of that angle, shifted left 7, offset the next entity's +0x0 and +0x4, and
            // +0x1E gets the negated angle. With the example values the angles are 16, 432, 848
            // and 1264.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S2 + 0x84);
                c.V0 = c.V0 + c.S4;
                c.A0 = c.V0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.RA = 0x801D1418;
                SoTN_main.rcos(c, m);
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
                c.S0 = c.V0 << 7;
                c.RA = 0x801D1424;
                SoTN_main.rsin(c, m);
                c.V1 = mem.ReadU16(c.S2 + 0x14);
                // The +0x14 flag picks the horizontal sign: when it is set the cosine term is
                // subtracted, and the sine term is subtracted in both cases.
                if (c.V1 == 0)
                {
                    c.A0 = c.V0 << 7;
                } else
                {
                    c.A0 = c.V0 << 7;
                    c.V0 = mem.ReadU32(c.S1 + 0x0);
                    c.V1 = mem.ReadU32(c.S1 + 0x90);
                    c.V0 = c.V0 - c.S0;
                    goto label_L4;
                }
                c.V0 = mem.ReadU32(c.S1 + 0x0);
                c.V1 = mem.ReadU32(c.S1 + 0x90);
                c.V0 = c.S0 + c.V0;
                label_L4:
                mem.WriteU32(c.V1 + 0x0, c.V0);
                c.V0 = mem.ReadU32(c.S1 + 0x4);
                c.V1 = mem.ReadU32(c.S1 + 0x90);
                c.V0 = c.V0 - c.A0;
                mem.WriteU32(c.V1 + 0x4, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x84);
                c.S3 = c.S3 + 1;
                c.V0 = 0 - c.V0;
                mem.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                // The loop stops once S3 passes FP, after four entities, leaving S1 on the fourth
                // segment.
                c.V0 = ((int)c.FP < (int)c.S3) ? 1u : 0u;
                c.S1 = mem.ReadU32(c.S1 + 0x90);
                if (c.V0 != 0) {
                    break;
                }
                c.S4 = c.S4 + c.S5;
            }
            // Second loop, run when the fourth segment has a forward link: angles start at S7 and
            // grow by S6, placing the fifth and sixth segments and stopping at the entity whose
            // +0x90 is zero. With the example values the angles are 1264, then 1269.
            c.S4 = c.S4 + c.S5;
            c.V0 = mem.ReadU32(c.S1 + 0x90);
            if (c.V0 == 0)
            {
                c.V0 = c.S6 << 16;
            }
            else
            {
                c.V0 = c.S6 << 16;
                c.S4 = (uint)((int)c.V0 >> 16);
                c.S3 = c.S7;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = (uint)(c.S3 << 16);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    mem.WriteU16(c.S1 + 0x84, (ushort)c.S3);
                    c.RA = 0x801D14AC;
                    SoTN_main.rcos(c, m);
                    c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
                    c.S0 = c.V0 << 7;
                    c.RA = 0x801D14B8;
                    SoTN_main.rsin(c, m);
                    c.V1 = mem.ReadU16(c.S2 + 0x14);
                    if (c.V1 == 0)
                    {
                        c.A0 = c.V0 << 7;
                    }
                    else
                    {
                        c.A0 = c.V0 << 7;
                        c.V0 = mem.ReadU32(c.S1 + 0x0);
                        c.V1 = mem.ReadU32(c.S1 + 0x90);
                        c.V0 = c.V0 - c.S0;
                        goto label_L5;
                    }
                    c.V0 = mem.ReadU32(c.S1 + 0x0);
                    c.V1 = mem.ReadU32(c.S1 + 0x90);
                    c.V0 = c.S0 + c.V0;
                    label_L5:
                    mem.WriteU32(c.V1 + 0x0, c.V0);
                    c.V0 = mem.ReadU32(c.S1 + 0x4);
                    c.V1 = mem.ReadU32(c.S1 + 0x90);
                    c.V0 = c.V0 - c.A0;
                    mem.WriteU32(c.V1 + 0x4, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x84);
                    c.V0 = 0 - c.V0;
                    mem.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                    c.S1 = mem.ReadU32(c.S1 + 0x90);
                    c.V0 = mem.ReadU32(c.S1 + 0x90);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S3 = c.S3 + c.S4;
                }
                c.S3 = c.S3 + c.S4;
            }
            // The chain end's +0x2 rises by 1 and its +0x6 falls by 2 each pass, after its
            // position was written above.
            c.V1 = mem.ReadU32(c.S2 + 0x80);
            c.V0 = mem.ReadU16(c.V1 + 0x2);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.V1 + 0x2, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S2 + 0x80);
            c.V0 = mem.ReadU16(c.V1 + 0x6);
            c.V0 = c.V0 - 2;
            mem.WriteU16(c.V1 + 0x6, (ushort)c.V0);
            // +0x98 and +0x94 store the +0x7C entity's +0xC and +0x8, which the next pass
            // subtracts from this entity's +0xC and +0x8.
            c.V0 = mem.ReadU32(c.S2 + 0x7C);
            c.V1 = mem.ReadU32(c.S2 + 0x7C);
            c.V0 = mem.ReadU32(c.V0 + 0xC);
            mem.WriteU32(c.S2 + 0x98, c.V0);
            // Byte +0x9C counts passes. When it reaches 33, the segment found by following +0x9D
            // links past the first gets step 4 with +0x50 and +0x52 cleared, the counter resets,
            // and +0x9D advances, wrapping to 0 at 4. With +0x9D at 2, the walk lands on the third
            // segment.
            c.V0 = mem.ReadU8(c.S2 + 0x9C);
            c.V1 = mem.ReadU32(c.V1 + 0x8);
            c.V0 = c.V0 + 1;
            mem.WriteU8(c.S2 + 0x9C, (byte)(c.V0 & 0xFF));
            c.V0 = mem.ReadU8(c.S2 + 0x9C);
            c.V0 = (c.V0 < 33) ? 1u : 0u;
            if (c.V0 != 0)
            {
                mem.WriteU32(c.S2 + 0x94, c.V1);
            }
            else
            {
                mem.WriteU32(c.S2 + 0x94, c.V1);
                c.V1 = mem.ReadU8(c.S2 + 0x9D);
                c.S1 = mem.ReadU32(c.S2 + 0x90);
                if ((int)c.V1 <= 0)
                {
                    c.S3 = 0;
                }
                else
                {
                    c.S3 = 0;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.S1 = mem.ReadU32(c.S1 + 0x90);
                        c.S3 = c.S3 + 1;
                        c.V0 = ((int)c.S3 < (int)c.V1) ? 1u : 0u;
                    } while (c.V0 != 0);
                }
                c.V0 = 4;
                mem.WriteU16(c.S1 + 0x52, (ushort)(0u & 0xFF));
                mem.WriteU16(c.S1 + 0x50, (ushort)(0u & 0xFF));
                mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S2 + 0x9D);
                mem.WriteU8(c.S2 + 0x9C, (byte)(0u & 0xFF));
                c.V0 = c.V0 + 1;
                mem.WriteU8(c.S2 + 0x9D, (byte)(c.V0 & 0xFF));
            }
            c.V0 = mem.ReadU8(c.S2 + 0x9D);
            c.V0 = (c.V0 < 4) ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto label_L18;
            }
            else
            {
                mem.WriteU8(c.S2 + 0x9D, (byte)(0u & 0xFF));
                goto label_L18;
            }
            // In the L6, L8, L9 and L14 handlers, a call to 0x801C7930 with a built address and
            // this entity comes first, and a nonzero result ends the pass with the step unchanged.
            // Here a zero result clears +0x52 and +0x50 and sets step 3.
            label_L6:
            c.A0 = 2149056512u;
            c.A0 = (uint)((int)c.A0 + 7728);
            c.A1 = c.S2;
            c.RA = 0x801D15F8;
            Dispatcher.Call(c, m, 0x801C7930);
            if (c.V0 != 0)
            {
                c.V0 = 3;
                goto label_L18;
            }
            c.V0 = 3;
            mem.WriteU16(c.S2 + 0x52, (ushort)(0u & 0xFF));
            goto label_L16;
            // After the call, a nonzero +0xAD on the +0x7C entity calls 0x801CC658 with 1911 and
            // moves to step 6. Otherwise Random_no0 decides, and only when its low seven bits are
            // zero is +0x30 set to 1 and the step set to 11.
            label_L7:
            c.A0 = 2149056512u;
            c.A0 = (uint)((int)c.A0 + 7612);
            c.A1 = c.S2;
            c.RA = 0x801D1618;
            Dispatcher.Call(c, m, 0x801C7930);
            c.V0 = mem.ReadU32(c.S2 + 0x7C);
            c.V0 = mem.ReadU8(c.V0 + 0xAD);
            if (c.V0 != 0)
            {
                c.A0 = 1911;
                c.RA = 0x801D1638;
                Dispatcher.Call(c, m, 0x801CC658);
                c.V0 = 6;
                goto label_L15;
            }
            c.RA = 0x801D1648;
            Random_no0(c, m);
            c.V0 = c.V0 & 127u;
            if (c.V0 != 0)
            {
                c.V0 = 1;
                goto label_L18;
            }
            c.V0 = 1;
            mem.WriteU16(c.S2 + 0x30, (ushort)c.V0);
            c.V0 = 11;
            goto label_L15;
            // A zero result clears +0x52 and +0x50 and moves back one step.
            label_L8:
            c.A0 = 2149056512u;
            c.A0 = (uint)((int)c.A0 + 7644);
            c.A1 = c.S2;
            c.RA = 0x801D1670;
            Dispatcher.Call(c, m, 0x801C7930);
            if (c.V0 != 0)
            {
                goto label_L18;
            }
            c.V0 = mem.ReadU16(c.S2 + 0x2C);
            mem.WriteU16(c.S2 + 0x52, (ushort)(0u & 0xFF));
            mem.WriteU16(c.S2 + 0x50, (ushort)(0u & 0xFF));
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            goto label_L18;
            // On a zero result, AllocEntity_no0 gets a built address and the address 6016 bytes
            // past it. If it returns an entity, CreateEntityFromEntity_no0 fills it with 2 in A0,
            // and it gets a +0x30 of 3 and this entity's +0x24 plus 9. The step is left as it is.
            label_L9:
            c.A0 = 2149056512u;
            c.A0 = (uint)((int)c.A0 + 7660);
            c.A1 = c.S2;
            c.RA = 0x801D16A0;
            Dispatcher.Call(c, m, 0x801C7930);
            if (c.V0 != 0)
            {
                goto label_L18;
            }
            c.A0 = 2148007936u;
            c.A0 = (uint)((int)c.A0 - 22184);
            c.A1 = (uint)((int)c.A0 + 6016);
            c.RA = 0x801D16B8;
            AllocEntity_no0(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 0x801D16D0;
                CreateEntityFromEntity_no0(c, m);
                c.V0 = 3;
                mem.WriteU16(c.S1 + 0x30, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 0x24);
                c.V0 = c.V0 + 9;
                mem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
            }
            // The function pointer is read from memory at each pass, so the value stored there
            // when this runs is what gets called, with 1 in A0; an explosion with both arguments
            // zero follows.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14400);
            c.A0 = 1;
            c.RA = 0x801D16FC;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0;
            goto label_L13;
            // Handler: +0x9D becomes 1 and +0x9C 0, the chain end gets step 7 and loses bit
            // 0x20000000 of +0x34 (A1 ends as 0xDFFFFFFF), and 0x801CC658 is called with 1912.
            label_L10:
            c.A1 = 0xDFFF0000;
            c.V1 = mem.ReadU32(c.S2 + 0x80);
            c.V0 = 1;
            mem.WriteU8(c.S2 + 0x9D, (byte)(c.V0 & 0xFF));
            c.V0 = 7;
            mem.WriteU8(c.S2 + 0x9C, (byte)(0u & 0xFF));
            mem.WriteU16(c.V1 + 0x2C, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S2 + 0x80);
            c.A1 = c.A1 | 0xFFFF;
            c.V0 = mem.ReadU32(c.V1 + 0x34);
            c.A0 = 1912;
            c.V0 = c.V0 & c.A1;
            mem.WriteU32(c.V1 + 0x34, c.V0);
            c.RA = 0x801D173C;
            Dispatcher.Call(c, m, 0x801CC658);
            // The clearing walk steps by the 188-byte slot size rather than by links. Starting at
            // this entity, it writes 0 to +0x3C, found 0x54 before the +0x90 word, of each slot
            // whose +0x90 is nonzero.
            c.V0 = mem.ReadU32(c.S2 + 0x90);
            if (c.V0 == 0)
            {
                c.V1 = c.S2 + 0x90;
            }
            else
            {
                c.V1 = c.S2 + 0x90;
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.V1 - 0x54, (ushort)(0u & 0xFF));
                    c.V1 = (uint)((int)c.V1 + 188);
                    c.V0 = mem.ReadU32(c.V1 + 0x0);
                } while (c.V0 != 0);
            }
            // The end's +0x3C is cleared separately, since the walk stops at the slot whose +0x90
            // is zero; 0x801CC658 is called with 1688, and the step advances by one.
            c.V0 = mem.ReadU32(c.S2 + 0x80);
            c.A0 = 1688;
            mem.WriteU16(c.V0 + 0x3C, (ushort)(0u & 0xFF));
            c.RA = 0x801D1774;
            Dispatcher.Call(c, m, 0x801CC658);
            c.V0 = mem.ReadU16(c.S2 + 0x2C);
            c.V0 = (uint)((int)c.V0 + 1);
            mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            goto label_L18;
            // While the chain end has a forward link, or its +0x26 is not 36, +0x9C counts up. On
            // the pass that finds it at 7, it resets, +0x9D grows, +0x80 moves back one slot, and
            // that slot's step (0x90 before the old end) becomes 10, so the end moves back once
            // every eight passes.
            label_L11:
            c.V1 = mem.ReadU32(c.S2 + 0x80);
            c.V0 = mem.ReadU32(c.V1 + 0x90);
            if (c.V0 != 0)
            {
                c.V0 = 36u;
            }
            else
            {
                c.V0 = 36u;
                c.V1 = mem.ReadU16(c.V1 + 0x26);
                if (c.V1 == c.V0)
                {
                    goto label_L18;
                }
            }
            c.V0 = mem.ReadU8(c.S2 + 0x9C);
            c.V1 = c.V0 + 1;
            c.V0 = (c.V0 < 7) ? 1u : 0u;
            if (c.V0 != 0)
            {
                mem.WriteU8(c.S2 + 0x9C, (byte)(c.V1 & 0xFF));
                goto label_L18;
            }
            mem.WriteU8(c.S2 + 0x9C, (byte)(c.V1 & 0xFF));
            c.V0 = mem.ReadU8(c.S2 + 0x9D);
            c.V1 = mem.ReadU32(c.S2 + 0x80);
            mem.WriteU8(c.S2 + 0x9C, (byte)(0u & 0xFF));
            c.V0 = c.V0 + 1;
            mem.WriteU8(c.S2 + 0x9D, (byte)(c.V0 & 0xFF));
            c.V0 = c.V1 - 188;
            mem.WriteU32(c.S2 + 0x80, c.V0);
            c.V0 = 10;
            mem.WriteU16(c.V1 - 0x90, (ushort)c.V0);
            goto label_L18;
            // Handler: +0x4 rises by 0x4000 each pass, 0x801CC658 is called with 1618, and the
            // code joins the explosion spawn with A0 and A1 zero.
            label_L12:
            c.V0 = mem.ReadU32(c.S2 + 0x4);
            c.A0 = 1618;
            c.V0 = c.V0 + 0x4000;
            mem.WriteU32(c.S2 + 0x4, c.V0);
            c.RA = 0x801D1804;
            Dispatcher.Call(c, m, 0x801CC658);
            c.A0 = 0;
            label_L13:
            c.A1 = 0;
            c.RA = 0x801D1810;
            EntityExplosionSpawn_no0(c, m);
            goto label_L18;
            // A zero result moves to step 5 through the shared clear of +0x52 and +0x50; a nonzero
            // one compares +0x50 with 8 instead.
            label_L14:
            c.A0 = 2149056512u;
            c.A0 = (uint)((int)c.A0 + 7692);
            c.A1 = c.S2;
            c.RA = 0x801D1828;
            Dispatcher.Call(c, m, 0x801C7930);
            if (c.V0 != 0)
            {
                c.V0 = 8;
                goto label_L17;
            }
            c.V0 = 8;
            c.V0 = 5;
            // Shared tail: L15 clears +0x52, L16 clears +0x50, and the step takes the value in V0.
            label_L15:
            mem.WriteU16(c.S2 + 0x52, (ushort)(0u & 0xFF));
            label_L16:
            mem.WriteU16(c.S2 + 0x50, (ushort)(0u & 0xFF));
            mem.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            goto label_L18;
            // When +0x50 equals 8 and +0x30 is set, 0x801CC658 is called with 1910 and a new
            // entity is requested. On success the routine is called again with 1680, and the new
            // entity, made with 37 in A0, takes this entity's +0x14, moves 12 along +0x2 by that
            // flag, and has +0x6 lowered by 16. +0x30 is cleared only on success, so a failed
            // request is retried on a later pass while +0x50 is still 8.
            label_L17:
            c.V1 = mem.ReadU16(c.S2 + 0x50);
            if (c.V1 == c.V0)
            {
                c.V0 = mem.ReadU16(c.S2 + 0x30);
                if (c.V0 != 0)
                {
                    c.A0 = 1910;
                    c.RA = 0x801D186C;
                    Dispatcher.Call(c, m, 0x801CC658);
                    c.A0 = 2148007936;
                    c.A0 = (uint)((int)c.A0 - 22184);
                    c.A1 = (uint)((int)c.A0 + 6016);
                    c.RA = 0x801D187C;
                    AllocEntity_no0(c, m);
                    c.S1 = c.V0;
                    if (c.S1 != 0)
                    {
                        c.A0 = 1680;
                        c.RA = 0x801D1890;
                        Dispatcher.Call(c, m, 0x801CC658);
                        c.A0 = 37;
                        c.A1 = c.S1;
                        c.RA = 0x801D189C;
                        CreateEntityFromCurrentEntity_no0(c, m);
                        c.V0 = mem.ReadU16(c.S2 + 0x14);
                        mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 0x14);
                        if (c.V0 != 0)
                        {
                            c.V0 = mem.ReadU16(c.S1 + 0x2);
                            c.V0 = c.V0 + 12;
                        } else
                        {
                            c.V0 = mem.ReadU16(c.S1 + 0x2);
                            c.V0 = c.V0 - 12;
                        }
                        mem.WriteU16(c.S1 + 0x2, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 0x6);
                        c.V0 = c.V0 - 16;
                        mem.WriteU16(c.S1 + 0x6, (ushort)c.V0);
                        mem.WriteU16(c.S2 + 0x30, (ushort)(0u & 0xFF));
                    }
                }
            }
        }
        // Restores the saved registers and releases the 0x60-byte frame; every handler except an
        // unmatched table entry ends here.
        label_L18:
        c.RA = mem.ReadU32(c.SP + 0x5C);
        c.FP = mem.ReadU32(c.SP + 0x58);
        c.S7 = mem.ReadU32(c.SP + 0x54);
        c.S6 = mem.ReadU32(c.SP + 0x50);
        c.S5 = mem.ReadU32(c.SP + 0x4C);
        c.S4 = mem.ReadU32(c.SP + 0x48);
        c.S3 = mem.ReadU32(c.SP + 0x44);
        c.S2 = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3C);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x60;
    }
}
