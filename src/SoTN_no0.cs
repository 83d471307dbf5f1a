/*
 * Runs per-call update routines for three kinds of stage entity, plus two helpers that fill paired
 * fields in a structure, all by reading and writing the CpuContext register fields and PSMemory.
 * Each entity handler takes an entity address in A0 and checks the halfword at +44: when it is
 * zero, setup runs once through InitializeEntity_no0 and tables indexed by the parameter halfword
 * at +48; later calls do the ongoing work. NO0_EntityLockCamera combines PlayerIsWithinHitbox_no0
 * and GetSideToPlayer_no0 to choose a row of four targets, then moves four words of the structure
 * at 0x80073084 toward those targets over later calls. The three handlers lower SP by 32, save RA
 * and the S registers they use, and restore them before returning, so callers can rely on those
 * registers surviving. Results come back in V0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public  static void NO0_EntityBackgroundBlock(CpuContext c, IMemory m)
    {
        // Internal calls take the PSMemory, while Dispatcher.Call is still given the IMemory m.
        var mem = (PSMemory)m;
        // This opens a 32-byte frame. S0, S1 and RA are saved at +16, +20 and +24 and read back
        // from the same slots at the end, because the calls below overwrite them.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        // The halfword at +44 is zero until setup has run, so the block below runs once per
        // entity. The parameter at +48 indexes every table here.
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.S1 = mem.ReadU16(c.S0 + 48u);
        if (c.V0 == 0u)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x0ae8u;
            // RA is set to the address the call returns to; the caller's RA is restored from the
            // stack before returning.
            c.RA = 0x801C1888u;
            InitializeEntity_no0(c, mem);
            // The parameter doubled gives the offset into each halfword table. For example,
            // parameter 3 reads the halfword tables at byte offset 6 and the 4-byte-stride tables
            // at offset 12.
            c.A0 = c.S1 & 0xffffu;
            c.V1 = c.A0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 0x0c8cu);
            mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 0x0ce8u);
            mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 0x0d10u);
            mem.WriteU16(c.S0 + 90u, (ushort)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 0x0d38u);
            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            // The byte tables at +0x0d60 and +0x0d88 are read at the same 2-byte stride as the
            // halfword tables.
            c.V0 = mem.ReadU8(c.At + 0x0d60u);
            mem.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU8(c.At + 0x0d88u);
            // A0 switches to a 4-byte stride for the last two tables. The halfword table at
            // +0x0dfc is also read at this stride.
            c.A0 = c.A0 << 2;
            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.V0 = mem.ReadU32(c.At + 0x0db0u);
            // A zero entry leaves +52 unchanged by this step.
            if (c.V0 != 0u)
            {
                mem.WriteU32(c.S0 + 52u, c.V0);
            }
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.V0 = mem.ReadU16(c.At + 0x0dfcu);
            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
        }
        // This runs on every call, whether or not setup ran. The word at 0x80180E48 + parameter*4
        // goes in A0 and the entity in A1 for the routine reached through Dispatcher.Call.
        c.V0 = c.S1 << 2;
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.A0 = mem.ReadU32(c.At + 0x0e48u);
        c.A1 = c.S0;
        c.RA = 0x801C1950u;
        Dispatcher.Call(c, m, 2149349680u);
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public  static void PlayerIsWithinHitbox_no0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // This is a leaf routine with no stack frame. A0 is the entity, and V0 ends as 1 when both
        // distances are within limits, otherwise 0.
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x33dau);
        c.V1 = mem.ReadU16(c.A0 + 2u);
        // The horizontal distance is the halfword at 0x800733DA minus the entity's halfword at +2,
        // truncated to signed 16 bits and made absolute.
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V1 = mem.ReadU8(c.A0 + 70u);
        c.V0 = (uint)((int)c.V0 >> 16);
        // The routine exits with 0 when the distance exceeds the byte at +70; an equal distance
        // counts as inside. For example, 100 against 90 gives 10, which is inside when +70 is at
        // least 10.
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 != 0u)
        {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0u;
        c.V1 = 0x80070000u;
        // The same test applies vertically: the halfword at 0x800733DE minus the entity's +6,
        // checked against the byte at +71.
        c.V1 = mem.ReadU16(c.V1 + 0x33deu);
        c.V0 = mem.ReadU16(c.A0 + 6u);
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        if ((int)c.V1 < 0)
        {
            c.V1 = 0u - c.V1;
        }
        c.V1 = c.V1 << 16;
        c.V0 = mem.ReadU8(c.A0 + 71u);
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        // The comparison result is inverted, so V0 = 1 exactly when the vertical distance is not
        // greater than +71.
        c.V0 = c.V0 ^ 1u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public  static void NO0_EntityLockCamera(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // This opens a 32-byte frame, saving S0, S1, S2 and RA at +16, +20, +24 and +28.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24u, c.S2);
        // S2 holds 0x80073084 for the whole routine. Its words at +60, +64, +68 and +72 are
        // written here, and its halfwords at +10 and +14 are read as current values.
        c.S2 = 0x80070000u;
        c.S2 = c.S2 + 0x3084u;
        mem.WriteU32(c.SP + 28u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.S1 = mem.ReadU16(c.S0 + 48u);
        if (c.V0 == 0u)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x0adcu;
            c.RA = 0x801C1A2Cu;
            InitializeEntity_no0(c, mem);
            c.V0 = 1u;
            c.V1 = c.S1 & 0xffffu;
            mem.WriteU16(c.S0 + 60u, (ushort)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            // The byte table at 0x80180E9C, indexed directly by the parameter, gives the mode
            // stored at +124. The mode decides which of +70/+71 gets the value from table
            // 0x80180E94 (the other becomes 20), and later which entries move gradually.
            c.V0 = mem.ReadU8(c.At + 0x0e9cu);
            mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
            if (c.V0 != 0u)
            {
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V1 = mem.ReadU8(c.At + 0x0e94u);
                c.V0 = 20u;
                mem.WriteU8(c.S0 + 71u, (byte)c.V0);
                mem.WriteU8(c.S0 + 70u, (byte)c.V1);
            }
            else
            {
                c.V0 = 20u;
                mem.WriteU8(c.S0 + 70u, (byte)c.V0);
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU8(c.At + 0x0e94u);
                mem.WriteU8(c.S0 + 71u, (byte)c.V0);
            }
            c.V0 = 2u;
            // Side value 2 never equals the 0 or 4 computed below, so the first check inside the
            // area always applies a row.
            mem.WriteU16(c.S0 + 136u, (ushort)c.V0);
        }
        c.A0 = c.S0;
        c.RA = 0x801C1A98u;
        // The test uses the limits just stored at +70 and +71.
        PlayerIsWithinHitbox_no0(c, mem);
        if (c.V0 == 0u)
        {
            // Outside the area the side resets to 2, so re-entering applies a row again.
            c.V0 = 2u;
            mem.WriteU16(c.S0 + 136u, (ushort)c.V0);
        }
        else
        {
            c.V0 = 2u;
            c.RA = 0x801C1AA8u;
            // The side comes back in V0. With mode nonzero, bit 1 is shifted to give 0 or 4; with
            // mode zero, bit 0 is shifted to give 0 or 4.
            GetSideToPlayer_no0(c, mem);
            c.V1 = mem.ReadU16(c.S0 + 124u);
            if (c.V1 != 0u)
            {
                c.V0 = c.V0 & 2u;
                c.A0 = c.V0 << 1;
            }
            else
            {
                c.V0 = c.V0 & 1u;
                c.A0 = c.V0 << 2;
            }
            c.V1 = mem.ReadU16(c.S0 + 136u);
            c.V0 = c.A0 & 0xffffu;
            // If the side matches the one last applied, no new row is loaded.
            if (c.V0 == c.V1)
            {
                c.V0 = c.S1 << 3;
            }
            else
            {
                // The row index is parameter*8 + side, in halfwords, into the table at 0x80180EA4,
                // so each parameter has two 4-halfword rows. For example, parameter 1 with side 4
                // gives index 12, address 0x80180EBC.
                c.V0 = c.S1 << 3;
                c.S1 = c.A0 + c.V0;
                c.V0 = c.S1 & 0xffffu;
                c.V0 = c.V0 << 1;
                c.V1 = 0x80180000u;
                c.V1 = c.V1 + 0x0ea4u;
                c.V1 = c.V0 + c.V1;
                c.V0 = 16u;
                // +136 records the applied side, +126 starts with no bits set, and +138 starts a
                // 16-call countdown.
                mem.WriteU16(c.S0 + 136u, (ushort)c.A0);
                mem.WriteU16(c.S0 + 126u, (ushort)(0u));
                mem.WriteU16(c.S0 + 138u, (ushort)c.V0);
                // For each of the four entries, the target is copied to +128..+134. If the current
                // value differs and the mode selects that entry, its bit is set in +126 and the
                // word starts from the current value; otherwise the word takes the target at once.
                // Mode nonzero selects entries 0 and 2 (bits 1 and 4); mode zero selects entries 1
                // and 3 (bits 2 and 8).
                c.S1 = mem.ReadU16(c.S2 + 10u);
                c.V0 = mem.ReadU16(c.V1);
                c.A0 = c.S1 & 0xffffu;
                if (c.A0 != c.V0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 124u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 1u;
                        mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                        mem.WriteU32(c.S2 + 60u, c.A0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.V1);
                        mem.WriteU32(c.S2 + 60u, c.V0);
                    }
                }
                else
                {
                    mem.WriteU32(c.S2 + 60u, c.V0);
                }
                c.V0 = mem.ReadU16(c.V1);
                mem.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 14u);
                c.V1 = c.V1 + 2u;
                // Entry 1's current value is the halfword at +14 minus 4.
                c.A0 = c.V0 - 4u;
                c.V0 = mem.ReadU16(c.V1);
                c.A1 = c.A0 & 0xffffu;
                if (c.A1 != c.V0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 124u);
                    if (c.V0 == 0u)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 126u);
                        c.V0 = c.V0 | 2u;
                        mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                        mem.WriteU32(c.S2 + 64u, c.A1);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.V1);
                        mem.WriteU32(c.S2 + 64u, c.V0);
                    }
                }
                else
                {
                    mem.WriteU32(c.S2 + 64u, c.V0);
                }
                c.V0 = mem.ReadU16(c.V1);
                c.V1 = c.V1 + 2u;
                // Entries 2 and 3 compare against the entry 0 and entry 1 current values plus 256.
                c.S1 = c.S1 + 256u;
                mem.WriteU16(c.S0 + 130u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.V1);
                c.A1 = c.S1 & 0xffffu;
                if (c.A1 != c.V0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 124u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 126u);
                        c.V0 = c.V0 | 4u;
                        mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                        mem.WriteU32(c.S2 + 68u, c.A1);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.V1);
                        mem.WriteU32(c.S2 + 68u, c.V0);
                    }
                }
                else
                {
                    mem.WriteU32(c.S2 + 68u, c.V0);
                }
                c.V0 = mem.ReadU16(c.V1);
                c.V1 = c.V1 + 2u;
                c.A0 = c.A0 + 256u;
                mem.WriteU16(c.S0 + 132u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.V1);
                c.A0 = c.A0 & 0xffffu;
                if (c.A0 != c.V0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 124u);
                    if (c.V0 == 0u)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 126u);
                        c.V0 = c.V0 | 8u;
                        mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                        mem.WriteU32(c.S2 + 72u, c.A0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.V1);
                        mem.WriteU32(c.S2 + 72u, c.V0);
                    }
                }
                else
                {
                    mem.WriteU32(c.S2 + 72u, c.V0);
                }
                c.V0 = mem.ReadU16(c.V1);
                mem.WriteU16(c.S0 + 134u, (ushort)c.V0);
            }
        }
        // Parameter 4 sets the countdown to 1 on every call, so any pending move finishes on this
        // call.
        c.V1 = mem.ReadU16(c.S0 + 48u);
        c.V0 = 4u;
        if (c.V1 != c.V0)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            mem.WriteU16(c.S0 + 138u, (ushort)c.V0);
        }
        // This part runs only while some bit in +126 is set. All four words are stepped on each
        // such call; words already at their target just rewrite it.
        c.V0 = mem.ReadU16(c.S0 + 126u);
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU16(c.S0 + 138u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S0 + 138u, (ushort)c.V0);
            c.V0 = c.V0 & 0xffffu;
            // When the countdown reaches 0, all four words snap to their sign-extended targets and
            // the bits clear. Starting from 16, 15 calls step and the 16th snaps, so a word moves
            // at most 30 before snapping.
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 128u);
                mem.WriteU32(c.S2 + 60u, c.V0);
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 130u);
                mem.WriteU32(c.S2 + 64u, c.V0);
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 132u);
                mem.WriteU32(c.S2 + 68u, c.V0);
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 134u);
                mem.WriteU32(c.S2 + 72u, c.V0);
                mem.WriteU16(c.S0 + 126u, (ushort)(0u));
            }
            else
            {
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 128u);
                c.A0 = mem.ReadU32(c.S2 + 60u);
                // The gap is halved toward zero and cut to signed 16 bits by adding 1 when
                // negative, shifting left 15, then shifting right 16. A nonzero half moves the
                // word by 2 toward the target; a gap of -1, 0 or 1 writes the target and clears
                // the bit. For example, 100 toward 107 gives 3, so 102, while 106 gives 0, so 107.
                c.V0 = c.A1 - c.A0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 15;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0u)
                {
                    if ((int)c.V0 > 0)
                    {
                        c.V0 = c.A0 + 2u;
                    }
                    else
                    {
                        c.V0 = c.A0 - 2u;
                    }
                    mem.WriteU32(c.S2 + 60u, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S2 + 60u, c.A1);
                    c.V0 = mem.ReadU16(c.S0 + 126u);
                    c.V0 = c.V0 & 0xfffeu;
                    mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                }
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 130u);
                c.A0 = mem.ReadU32(c.S2 + 64u);
                c.V0 = c.A1 - c.A0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 15;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0u)
                {
                    if ((int)c.V0 > 0)
                    {
                        c.V0 = c.A0 + 2u;
                    }
                    else
                    {
                        c.V0 = c.A0 - 2u;
                    }
                    mem.WriteU32(c.S2 + 64u, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S2 + 64u, c.A1);
                    c.V0 = mem.ReadU16(c.S0 + 126u);
                    c.V0 = c.V0 & 0xfffdu;
                    mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                }
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 132u);
                c.A0 = mem.ReadU32(c.S2 + 68u);
                c.V0 = c.A1 - c.A0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 15;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0u)
                {
                    if ((int)c.V0 > 0)
                    {
                        c.V0 = c.A0 + 2u;
                    }
                    else
                    {
                        c.V0 = c.A0 - 2u;
                    }
                    mem.WriteU32(c.S2 + 68u, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S2 + 68u, c.A1);
                    c.V0 = mem.ReadU16(c.S0 + 126u);
                    c.V0 = c.V0 & 0xfffbu;
                    mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                }
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 134u);
                c.A0 = mem.ReadU32(c.S2 + 72u);
                c.V0 = c.A1 - c.A0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 15;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0u)
                {
                    if ((int)c.V0 > 0)
                    {
                        c.V0 = c.A0 + 2u;
                    }
                    else
                    {
                        c.V0 = c.A0 - 2u;
                    }
                    mem.WriteU32(c.S2 + 72u, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S2 + 72u, c.A1);
                    c.V0 = mem.ReadU16(c.S0 + 126u);
                    c.V0 = c.V0 & 0xfff7u;
                    mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public  static void EntityBreakable_no0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // This opens a 32-byte frame, saving S0, S1, S2 and RA at +16, +20, +24 and +28.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 28u, c.RA);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.V1 = mem.ReadU16(c.S1 + 44u);
        // S2 is the top 4 bits of the parameter (0 to 15) and indexes every table here. For
        // example, parameter 0x1234 gives 1.
        c.S2 = c.V0 >> 12;
        if (c.V1 != 0u)
        {
            c.S0 = c.S2 & 0xffffu;
            c.V0 = c.S0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            // The word at 0x80180F58 + index*4 and the entity go to the same dispatcher target
            // that NO0_EntityBackgroundBlock uses.
            c.A0 = mem.ReadU32(c.At + 0x0f58u);
            c.A1 = c.S1;
            c.RA = 0x801C1E90u;
            Dispatcher.Call(c, m, 2149349680u);
            // A nonzero halfword at +68 starts the break sequence; zero means nothing more happens
            // on this call.
            c.V0 = mem.ReadU16(c.S1 + 68u);
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                // Index 1 passes 1563 and any other index passes 1662 to the function whose
                // address is read from 0x8003C7DC.
                if (c.S0 != c.V0)
                {
                    c.A0 = 1662u;
                }
                else
                {
                    c.A0 = 1563u;
                }
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                c.RA = 0x801C1ECCu;
                Dispatcher.Call(c, m, c.V0);
                // AllocEntity_no0 gets the range 0x8007D858 to 0x8007EFD8 in A0/A1 and returns an
                // entity address, or 0, in V0.
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x27a8u;
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x801C1EDCu;
                AllocEntity_no0(c, mem);
                c.S0 = c.V0;
                c.A0 = 2u;
                // Only when allocation succeeds is the new entity filled from this one (A0 = 2, A1
                // = new entity) and its +48 parameter set from byte table 0x80180F88[index].
                // ReplaceBreakableWithItemDrop_no0 runs either way.
                if (c.S0 != 0u)
                {
                    c.A1 = c.S0;
                    c.RA = 0x801C1EF0u;
                    CreateEntityFromCurrentEntity_no0(c, mem);
                    c.V0 = c.S2 & 0xffffu;
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU8(c.At + 0x0f88u);
                    mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
                c.A0 = c.S1;
                c.RA = 0x801C1F10u;
                ReplaceBreakableWithItemDrop_no0(c, mem);
            }
        }
        else
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x0a64u;
            c.RA = 0x801C1F28u;
            InitializeEntity_no0(c, mem);
            // During setup, +36 becomes the halfword at 0x80097408 minus 20.
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 0x7408u);
            c.V0 = c.V0 - 20u;
            mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
            // The byte tables use the index directly; the halfword table at 0x80180F94 uses
            // index*2.
            c.V0 = c.S2 & 0xffffu;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU8(c.At + 0x0fa8u);
            mem.WriteU8(c.S1 + 24u, (byte)c.V1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU8(c.At + 0x0f7cu);
            c.V0 = c.V0 << 1;
            mem.WriteU8(c.S1 + 71u, (byte)c.V1);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 0x0f94u);
            mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public  static void func_us_801C1F98(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // This is a leaf routine. A0 is a structure and A1 an input value. Every value goes to a
        // pair of offsets 24 bytes apart: 8/32, 10/34, 12/36, 13/37, 20/44, 22/46, 24/48 and
        // 25/49.
        c.A2 = c.A1;
        c.V1 = c.A1 + 32u;
        mem.WriteU16(c.A0 + 32u, (ushort)c.A2);
        mem.WriteU16(c.A0 + 8u, (ushort)c.A2);
        c.A2 = c.V1;
        c.V0 = 2u;
        mem.WriteU16(c.A0 + 50u, (ushort)c.V0);
        c.V0 = 80u;
        mem.WriteU8(c.A0 + 25u, (byte)c.V0);
        mem.WriteU8(c.A0 + 13u, (byte)c.V0);
        c.V0 = 96u;
        mem.WriteU8(c.A0 + 49u, (byte)c.V0);
        mem.WriteU8(c.A0 + 37u, (byte)c.V0);
        c.V0 = 44u;
        mem.WriteU16(c.A0 + 22u, (ushort)c.V0);
        mem.WriteU16(c.A0 + 10u, (ushort)c.V0);
        c.V0 = 60u;
        mem.WriteU16(c.A0 + 46u, (ushort)c.V0);
        mem.WriteU16(c.A0 + 34u, (ushort)c.V0);
        c.V0 = 2u;
        // A1 + 32, as a signed 16-bit value, is compared with 177.
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V1 = (uint)((int)c.V1 < (int)0xb1u ? 1 : 0);
        mem.WriteU8(c.A0 + 36u, (byte)c.V0);
        mem.WriteU8(c.A0 + 12u, (byte)c.V0);
        if (c.V1 != 0u)
        {
            // Below 177, +20/+44 get A1 + 32, bytes +24/+48 get 34, and V0 returns A1 + 32. For
            // example, A1 = 100 gives 132.
            c.V0 = 34u;
            mem.WriteU8(c.A0 + 48u, (byte)c.V0);
            mem.WriteU8(c.A0 + 24u, (byte)c.V0);
            mem.WriteU16(c.A0 + 44u, (ushort)c.A2);
            mem.WriteU16(c.A0 + 20u, (ushort)c.A2);
        }
        else
        {
            // At 177 or more, +20/+44 are set to 176, bytes +24/+48 get the low byte of 178 - A1,
            // and V0 returns 0. For example, A1 = 150 gives 176, 28 and 0.
            c.V0 = 178u;
            c.V0 = c.V0 - c.A1;
            c.A2 = 0u;
            mem.WriteU8(c.A0 + 48u, (byte)c.V0);
            mem.WriteU8(c.A0 + 24u, (byte)c.V0);
            c.V0 = 176u;
            mem.WriteU16(c.A0 + 44u, (ushort)c.V0);
            mem.WriteU16(c.A0 + 20u, (ushort)c.V0);
        }
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public  static void func_us_801C2044(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // This is a leaf routine with the same paired layout as func_us_801C1F98. A0 is the
        // structure, A1 the input, and the result goes in V0.
        c.A2 = c.A0;
        c.T1 = 80u;
        c.T0 = 96u;
        mem.WriteU8(c.A2 + 36u, (byte)c.T1);
        mem.WriteU8(c.A2 + 12u, (byte)c.T1);
        mem.WriteU8(c.A2 + 48u, (byte)c.T0);
        mem.WriteU8(c.A2 + 24u, (byte)c.T0);
        c.V1 = 0x80070000u;
        // The word at 0x8006C3B8 is read as a pointer, and its halfword at +2 is the base. Offsets
        // +8/+32 get base - 8, and +20/+44 get base + 8.
        c.V1 = mem.ReadU32(c.V1 - 0x3c48u);
        c.T2 = 2u;
        mem.WriteU16(c.A2 + 50u, (ushort)c.T2);
        c.V0 = mem.ReadU16(c.V1 + 2u);
        c.A3 = c.A1;
        c.V0 = c.V0 - 8u;
        mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
        mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.V1 + 2u);
        // Offsets +34/+46 take A1. The span A1 - 32 is then compared, signed, with 68.
        c.A0 = c.A1 - 32u;
        mem.WriteU16(c.A2 + 46u, (ushort)c.A3);
        mem.WriteU16(c.A2 + 34u, (ushort)c.A3);
        c.A3 = c.A0;
        c.V0 = 38u;
        mem.WriteU8(c.A2 + 49u, (byte)c.V0);
        mem.WriteU8(c.A2 + 37u, (byte)c.V0);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)0x44u ? 1 : 0);
        c.V1 = c.V1 + 8u;
        mem.WriteU16(c.A2 + 44u, (ushort)c.V1);
        mem.WriteU16(c.A2 + 20u, (ushort)c.V1);
        if (c.V0 != 0u)
        {
            // For a span below 68, the first structure is capped at 68 at +10/+22, and its bytes
            // +13/+25 get (100 - A1) + 6. The shortfall 100 - A1 carries into a second structure.
            c.A1 = 68u;
            c.A1 = c.A1 - c.A0;
            c.A3 = c.A1;
            c.A0 = c.A3;
            c.V0 = c.A0 + 6u;
            mem.WriteU8(c.A2 + 25u, (byte)c.V0);
            mem.WriteU8(c.A2 + 13u, (byte)c.V0);
            c.V0 = 68u;
            c.V1 = 34u;
            c.V1 = c.V1 - c.A0;
            mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
            mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
            // The second structure's address must be stored at offset 0 of the first, in the same
            // layout. It gets +10/+22 = 44, bytes +12/+36 = 34 - shortfall, +8/+32 = base, and
            // +20/+44 = base + shortfall. For example, A1 = 90 gives shortfall 10, bytes 16 and
            // 24, and V0 returns 10.
            c.A2 = mem.ReadU32(c.A2);
            c.V0 = 44u;
            mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
            mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
            c.V0 = 34u;
            mem.WriteU8(c.A2 + 25u, (byte)c.T1);
            mem.WriteU8(c.A2 + 13u, (byte)c.T1);
            mem.WriteU8(c.A2 + 49u, (byte)c.T0);
            mem.WriteU8(c.A2 + 37u, (byte)c.T0);
            mem.WriteU8(c.A2 + 36u, (byte)c.V1);
            mem.WriteU8(c.A2 + 12u, (byte)c.V1);
            mem.WriteU8(c.A2 + 48u, (byte)c.V0);
            mem.WriteU8(c.A2 + 24u, (byte)c.V0);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3c48u);
            c.V0 = 60u;
            mem.WriteU16(c.A2 + 50u, (ushort)c.T2);
            mem.WriteU16(c.A2 + 46u, (ushort)c.V0);
            mem.WriteU16(c.A2 + 34u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 2u);
            mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
            mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 2u);
            c.V0 = c.V0 + c.A1;
            mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
            mem.WriteU16(c.A2 + 20u, (ushort)c.V0);
        }
        else
        {
            // For a span of 68 or more, +10/+22 get the span, bytes +13/+25 get 6, and V0 returns
            // the span. For example, A1 = 120 gives 88.
            c.V0 = 6u;
            mem.WriteU8(c.A2 + 25u, (byte)c.V0);
            mem.WriteU8(c.A2 + 13u, (byte)c.V0);
            mem.WriteU16(c.A2 + 22u, (ushort)c.A3);
            mem.WriteU16(c.A2 + 10u, (ushort)c.A3);
        }
        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
    }
}
