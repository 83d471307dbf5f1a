/*
 * Per-call update routines for stage entities. Each takes a register context and memory, treats A0
 * as the address of an entity record, and reads and writes that record's fields at fixed byte
 * offsets. The four update routines each run a setup branch when the entity's half-word at +44 is
 * zero, calling InitializeEntity_st0 with a table address, and then do their per-call work.
 * Arguments and results pass through the context's registers, with V0 as the return value.
 * PlayerIsWithinHitbox_st0 is the range test used by ST0_EntityLockCamera, while the other
 * routines spawn entities through AllocEntity_st0 and the CreateEntityFrom helpers and remove
 * themselves with DestroyEntity_st0. Routines that make calls save RA and the callee-saved
 * registers they use in a stack frame on entry and restore them before returning.
 */
using global::ZalriVel.Runtime;
using global::ZalriVel.Runtime.Context;
using global::ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_st0
{
    /// <summary>
    /// Looks up a 20-byte record in the table at 0x80180000 + 1592, using the entity's half-word at
    /// +48 as the index. It copies that record's fields into the entity during setup, and on every
    /// call it animates the entity with the word at record offset 16. A0 must hold the entity
    /// address.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ST0_EntityBackgroundBlock(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // Opens a 32-byte frame and saves S1, RA and S0. S1 keeps the entity address across the
        // calls below, since those calls reuse A0.
        c.SP -= 32;
        ps.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 24, c.RA);
        ps.WriteU32(c.SP + 16, c.S0);
        // Multiplies the index by 20 using shifts: (v<<2)+v is 5v, and <<2 makes it 20v. For index
        // 3 the record is 60 bytes into the table.
        c.V1 = ps.ReadU16(c.S1 + 48);
        c.A0 = ps.ReadU16(c.S1 + 44);
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 1592;
        // A non-zero +44 skips setup. S0 is set in both branches because the animation call after
        // the if needs the record address either way.
        if (c.A0 != 0u)
        {
            c.S0 = c.V0 + c.V1;
        }
        else
        {
            c.S0 = c.V0 + c.V1;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1468;
            c.RA = 0x801A7DAC;
            // InitializeEntity_st0 takes its table address in A0. The record copies below run
            // after it returns: half-words 0, 2, 4 and 6 go to entity offsets 84, 36, 90 and 22,
            // and bytes 8 and 10 go to 25 and 24.
            InitializeEntity_st0(c, m);
            c.V0 = ps.ReadU16(c.S0 + 0);
            ps.WriteU16(c.S1 + 84, unchecked((ushort)c.V0));
            c.V0 = ps.ReadU16(c.S0 + 2);
            ps.WriteU16(c.S1 + 36, unchecked((ushort)c.V0));
            c.V0 = ps.ReadU16(c.S0 + 4);
            ps.WriteU16(c.S1 + 90, unchecked((ushort)c.V0));
            c.V0 = ps.ReadU16(c.S0 + 6);
            ps.WriteU16(c.S1 + 22, unchecked((ushort)c.V0));
            c.V0 = ps.ReadU8(c.S0 + 8);
            ps.WriteU8(c.S1 + 25, unchecked((byte)c.V0));
            c.V0 = ps.ReadU8(c.S0 + 10);
            ps.WriteU8(c.S1 + 24, unchecked((byte)c.V0));
            // A zero word at record offset 12 leaves the entity's word at +52 unchanged; any other
            // value replaces it.
            c.V0 = ps.ReadU32(c.S0 + 12);
            if (c.V0 != 0u)
            {
                ps.WriteU32(c.S1 + 52, c.V0);
            }
        }
        // Runs on every call: the record word at 16 goes in A0 and the entity in A1 for
        // AnimateEntity_st0.
        c.A0 = ps.ReadU32(c.S0 + 16);
        c.A1 = c.S1;
        c.RA = 0x801A7E14;
        AnimateEntity_st0(c, m);
        // Restores the saved registers from their frame slots and pops the 32 bytes.
        c.RA = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Returns 1 in V0 when the entity is in range of the two global half-words at 0x80070000 +
    /// 13274 and + 13278, otherwise 0. The first global is compared with the entity half-word at +2
    /// against the byte half-extent at +70. The second is compared with +6 against the byte at +71.
    /// The routine uses no stack frame and changes only V0 and V1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlayerIsWithinHitbox_st0(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = ps.ReadU16(c.V0 + 13274);
        // The difference is truncated to 16 bits, sign-extended and then made non-negative. For
        // example, global 100 and entity 130 give -30, which becomes 30.
        c.V1 = ps.ReadU16(c.A0 + 2);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)(c.V0) < 0)
        {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V1 = ps.ReadU8(c.A0 + 70);
        c.V0 = (uint)((int)c.V0 >> 16);
        // If the half-extent byte is less than the distance, the test fails at once and the second
        // axis is never read. A distance equal to the extent counts as inside.
        c.V1 = (uint)((int)(c.V1) < (int)(c.V0) ? 1 : 0);
        if (c.V1 != 0u)
        {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0u;
        c.V1 = 0x80070000;
        c.V1 = ps.ReadU16(c.V1 + 13278);
        c.V0 = ps.ReadU16(c.A0 + 6);
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        if ((int)(c.V1) < 0)
        {
            c.V1 = 0u - c.V1;
        }
        c.V1 = c.V1 << 16;
        c.V0 = ps.ReadU8(c.A0 + 71);
        c.V1 = (uint)((int)c.V1 >> 16);
        // Set-less-than gives 1 when the entity is outside, and XOR with 1 flips it, so V0 is 1
        // only when both axes pass. For example, distance 12 with extent 20 gives 0, then 1.
        c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
        c.V0 = c.V0 ^ 1u;
    }

    /// <summary>
    /// Uses the entity's byte at +48 as an index. During setup the index picks the shape of a box
    /// for PlayerIsWithinHitbox_st0. On each later call, while that test returns non-zero, four
    /// half-words from the table at 0x80180000 + 1636 are copied into the words at 0x80070000 +
    /// 12480 to 12492. If bit 256 of the half-word at +48 is set, the copy happens without any test
    /// and the entity is destroyed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ST0_EntityLockCamera(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 32;
        ps.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 24, c.RA);
        ps.WriteU32(c.SP + 20, c.S1);
        c.V0 = ps.ReadU16(c.S0 + 44);
        // S1 holds the index byte, which passes the later 0xFFFF masks unchanged. It survives the
        // calls because S1 is saved in the frame.
        c.S1 = ps.ReadU8(c.S0 + 48);
        if (c.V0 == 0u)
        {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1456;
            c.RA = 0x801A7EE4;
            InitializeEntity_st0(c, m);
            // +60 is set to 1 whatever the index.
            c.V0 = 1;
            c.V1 = c.S1 & 0xFFFF;
            ps.WriteU16(c.S0 + 60, unchecked((ushort)c.V0));
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            // The flag byte at 1632 + index chooses the box shape. It is stored at +124 as a
            // half-word in both branches, so later calls can read it back.
            c.V0 = ps.ReadU8(c.At + 1632);
            // With flag zero, +70 (checked against +2) is 20 and +71 comes from the byte table at
            // 1628 + index. A non-zero flag swaps the two, so a table value of 80 gives a 20-by-80
            // or an 80-by-20 half-extent box.
            if (c.V0 == 0u)
            {
                ps.WriteU16(c.S0 + 124, unchecked((ushort)c.V0));
                c.V0 = 20;
                ps.WriteU8(c.S0 + 70, unchecked((byte)c.V0));
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = ps.ReadU8(c.At + 1628);
                ps.WriteU8(c.S0 + 71, unchecked((byte)c.V0));
            }
            else
            {
                ps.WriteU16(c.S0 + 124, unchecked((ushort)c.V0));
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V1 = ps.ReadU8(c.At + 1628);
                c.V0 = 20;
                ps.WriteU8(c.S0 + 71, unchecked((byte)c.V0));
                ps.WriteU8(c.S0 + 70, unchecked((byte)c.V1));
            }
        }
        c.V0 = ps.ReadU16(c.S0 + 48);
        c.V0 = c.V0 & 256;
        // With bit 256 clear, the copy happens only when the range test passes. With it set, the
        // index's first group is copied and the entity is destroyed.
        if (c.V0 == 0u)
        {
            // The range test overwrites V0 with its result; only A0 matters as its argument.
            c.V0 = c.S1 & 0xFFFF;
            c.A0 = c.S0;
            c.RA = 0x801A7FBC;
            PlayerIsWithinHitbox_st0(c, m);
            if (c.V0 != 0u)
            {
                c.RA = 0x801A7FCC;
                // The side result in V0 selects one of two four-entry groups. With the +124 flag
                // set bit 1 is used, otherwise bit 0, and either way it becomes an offset of 0 or
                // 4 entries.
                GetSideToPlayer_st0(c, m);
                c.V1 = ps.ReadU16(c.S0 + 124);
                if (c.V1 != 0u)
                {
                    c.V0 = c.V0 & 2;
                    c.V1 = c.V0 << 1;
                }
                else
                {
                    c.V0 = c.V0 & 1;
                    c.V1 = c.V0 << 2;
                }
                // The table entry is index*8 plus 0 or 4, at 2 bytes per entry. For example, index
                // 1 with the chosen bit set gives entry 12, which is byte offset 24.
                c.V0 = c.S1 << 3;
                c.S1 = c.V1 + c.V0;
                c.V0 = c.S1 & 0xFFFF;
                c.V0 = c.V0 << 1;
                c.V1 = 0x80180000;
                c.V1 = c.V1 + 1636;
                c.V1 = c.V0 + c.V1;
                // Four consecutive half-words are zero-extended into four consecutive 32-bit
                // globals. The last read uses +2 instead of advancing V1.
                c.V0 = ps.ReadU16(c.V1);
                c.V1 = c.V1 + 2;
                c.At = 0x80070000;
                ps.WriteU32(c.At + 12480, c.V0);
                c.V0 = ps.ReadU16(c.V1);
                c.V1 = c.V1 + 2;
                c.At = 0x80070000;
                ps.WriteU32(c.At + 12484, c.V0);
                c.V0 = ps.ReadU16(c.V1);
                c.At = 0x80070000;
                ps.WriteU32(c.At + 12488, c.V0);
                c.V0 = ps.ReadU16(c.V1 + 2);
                c.At = 0x80070000;
                ps.WriteU32(c.At + 12492, c.V0);
            }
        }
        else
        {
            // With bit 256 set the entry is index*4, a different stride from the index*8 above, so
            // index 1 reads entries 4 to 7.
            c.V0 = c.S1 & 0xFFFF;
            c.S1 = c.V0 << 2;
            c.V0 = c.S1 & 0xFFFF;
            c.V0 = c.V0 << 1;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 1636;
            c.V1 = c.V0 + c.V1;
            c.V0 = ps.ReadU16(c.V1);
            c.V1 = c.V1 + 2;
            c.At = 0x80070000;
            ps.WriteU32(c.At + 12480, c.V0);
            c.V0 = ps.ReadU16(c.V1);
            c.V1 = c.V1 + 2;
            c.At = 0x80070000;
            ps.WriteU32(c.At + 12484, c.V0);
            c.V0 = ps.ReadU16(c.V1);
            c.At = 0x80070000;
            ps.WriteU32(c.At + 12488, c.V0);
            c.V0 = ps.ReadU16(c.V1 + 2);
            c.At = 0x80070000;
            ps.WriteU32(c.At + 12492, c.V0);
            // After the copy the entity frees itself; this path runs no range test and no side
            // check.
            c.A0 = c.S0;
            c.RA = 0x801A7FAC;
            DestroyEntity_st0(c, m);
        }
        // Restores RA, S1 and S0 and pops the 32-byte frame.
        c.RA = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Handles an entity whose kind is the top 4 bits of the half-word at +48, a value from 0 to
    /// 15. Setup fills display fields from per-kind tables. Later calls animate the entity, and
    /// once the half-word at +68 is non-zero they spawn children by kind, call the function pointer
    /// stored at 0x80040000 - 14372 with a kind-dependent number, spawn one more child and call the
    /// routine at 0x801B5E38 with the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A805C(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // Opens a 64-byte frame saving RA, FP and S0 to S7. FP keeps the kind across calls.
        c.SP -= 64;
        ps.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 60, c.RA);
        ps.WriteU32(c.SP + 56, c.FP);
        ps.WriteU32(c.SP + 52, c.S7);
        ps.WriteU32(c.SP + 48, c.S6);
        ps.WriteU32(c.SP + 44, c.S5);
        ps.WriteU32(c.SP + 40, c.S4);
        ps.WriteU32(c.SP + 36, c.S3);
        ps.WriteU32(c.SP + 32, c.S2);
        ps.WriteU32(c.SP + 24, c.S0);
        c.V0 = ps.ReadU16(c.S1 + 48);
        // Shifting a zero-extended 16-bit value right by 12 leaves 0 to 15; for example, 0x3100
        // gives 3.
        c.S2 = c.V0 >> 12;
        c.V0 = ps.ReadU16(c.S1 + 44);
        if (c.V0 == 0u)
        {
            c.FP = c.S2;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1396;
            c.RA = 0x801A8264;
            InitializeEntity_st0(c, m);
            // +36 is set 20 below the global half-word at 0x80090000 + 29704.
            c.V0 = 0x80090000;
            c.V0 = ps.ReadU16(c.V0 + 29704);
            c.V0 = c.V0 - 20;
            ps.WriteU16(c.S1 + 36, unchecked((ushort)c.V0));
            // The byte tables at 1868 and 1784 are indexed by kind directly. The half-word tables
            // at 1828, 1848, 1808 and 1880 are indexed by kind*2 bytes.
            c.V0 = c.FP & 0xFFFF;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = ps.ReadU8(c.At + 1868);
            ps.WriteU8(c.S1 + 24, unchecked((byte)c.V1));
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = ps.ReadU8(c.At + 1784);
            c.V0 = c.V0 << 1;
            ps.WriteU8(c.S1 + 71, unchecked((byte)c.V1));
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = ps.ReadU16(c.At + 1828);
            ps.WriteU16(c.S1 + 84, unchecked((ushort)c.V1));
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = ps.ReadU16(c.At + 1848);
            ps.WriteU16(c.S1 + 90, unchecked((ushort)c.V1));
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = ps.ReadU16(c.At + 1808);
            ps.WriteU16(c.S1 + 22, unchecked((ushort)c.V1));
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU16(c.At + 1880);
            ps.WriteU16(c.S1 + 18, unchecked((ushort)c.V0));
        }
        else
        {
            c.FP = c.S2;
            // The word table at 1744, indexed by kind*4, gives the argument for AnimateEntity_st0,
            // which runs on every non-setup call.
            c.S0 = c.FP & 0xFFFF;
            c.V0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A0 = ps.ReadU32(c.At + 1744);
            c.A1 = c.S1;
            c.RA = 0x801A80C4;
            AnimateEntity_st0(c, m);
            // A zero half-word at +68 ends the call after animating.
            c.V0 = ps.ReadU16(c.S1 + 68);
            if (c.V0 == 0u)
            {
                c.V0 = c.S2 - 2;
            }
            else
            {
                // Unsigned (kind - 2) < 2 is true only for kinds 2 and 3. For kinds 0 and 1 the
                // subtraction wraps to a huge value and the test fails.
                c.V0 = c.S2 - 2;
                c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 9;
                    // Among the other kinds, only kind 9 spawns a child here, with argument 38 and
                    // +48 set to 256. It allocates from the range starting at 0x80080000 - 22184,
                    // while the other spawns use 0x80080000 - 10152.
                    if (c.S0 == c.V0)
                    {
                        c.A0 = 0x80080000;
                        c.A0 = c.A0 - 22184;
                        c.A1 = c.A0 + 6016;
                        c.RA = 0x801A81D8;
                        AllocEntity_st0(c, m);
                        c.S0 = c.V0;
                        // A zero return from AllocEntity_st0 skips the child, but the rest of the
                        // sequence still runs.
                        if (c.S0 == 0u)
                        {
                            c.A0 = 38;
                        }
                        else
                        {
                            c.A0 = 38;
                            c.A1 = c.S0;
                            c.RA = 0x801A81EC;
                            CreateEntityFromCurrentEntity_st0(c, m);
                            c.V0 = 256;
                            ps.WriteU16(c.S0 + 48, unchecked((ushort)c.V0));
                        }
                    }
                    // Loads the function pointer for the later Dispatcher.Call with A0 = 1565. The
                    // kind 2 or 3 path loads the same pointer with 1663.
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 14372);
                    c.A0 = 1565;
                }
                else
                {
                    c.V0 = 9;
                    // For kinds 2 and 3, S5 is the pair count (3, or 4 for kind 2) and S3 is the
                    // first child's +6 value, 40 below the entity's +6. The entity's +20 records
                    // bit 0 of the side result, which the children copy.
                    c.S5 = 3;
                    c.RA = 0x801A80E8;
                    GetSideToPlayer_st0(c, m);
                    c.V1 = ps.ReadU16(c.S1 + 6);
                    c.V0 = c.V0 & 1;
                    ps.WriteU16(c.S1 + 20, unchecked((ushort)c.V0));
                    c.V0 = 2;
                    if (c.S0 != c.V0)
                    {
                        c.S3 = c.V1 - 40;
                    }
                    else
                    {
                        c.S3 = c.V1 - 40;
                        c.S5 = 4;
                    }
                    // S4 walks a half-word table at 1904, starting 10 bytes (5 entries) later for
                    // kind 3. Each pair consumes one entry.
                    c.V1 = 0x80180000;
                    c.V1 = c.V1 + 1904;
                    c.V0 = 3;
                    if (c.S0 != c.V0)
                    {
                        c.S2 = 0;
                    }
                    else
                    {
                        c.S2 = 0;
                        c.V1 = c.V1 + 10;
                    }
                    // S5 is 3 or 4 here, so the loop always runs.
                    if (c.S5 == 0u)
                    {
                        c.S4 = c.V1;
                    }
                    else
                    {
                        c.S4 = c.V1;
                        c.S6 = 0x80080000;
                        c.S6 = c.S6 - 10152;
                        c.S7 = c.S6 + 6016;
                        // Each pass spawns up to two children. The first has argument 38, +48 from
                        // the table and the parent's +20; the second has argument 2 and +48 zero;
                        // both get +6 = S3. S3 steps by 16, so kind 2 places pairs at -40, -24, -8
                        // and +8 from the entity's +6, and kind 3 stops after -8.
                        while (true)
                        {
                            // Interrupts are polled once per pass, before allocating.
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A0 = c.S6;
                            c.A1 = c.S7;
                            c.RA = 0x801A813C;
                            AllocEntity_st0(c, m);
                            c.S0 = c.V0;
                            if (c.S0 == 0u)
                            {
                                c.A0 = 38;
                            }
                            else
                            {
                                c.A0 = 38;
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801A8154;
                                CreateEntityFromEntity_st0(c, m);
                                ps.WriteU16(c.S0 + 6, unchecked((ushort)c.S3));
                                c.V0 = ps.ReadU16(c.S4);
                                ps.WriteU16(c.S0 + 48, unchecked((ushort)c.V0));
                                c.V0 = ps.ReadU16(c.S1 + 20);
                                ps.WriteU16(c.S0 + 20, unchecked((ushort)c.V0));
                            }
                            c.A0 = c.S6;
                            c.A1 = c.S7;
                            c.RA = 0x801A817C;
                            AllocEntity_st0(c, m);
                            c.S0 = c.V0;
                            if (c.S0 == 0u)
                            {
                                // S4 advances whether or not the second allocation succeeds, which
                                // keeps the table position matched to the pass count.
                                c.S4 = c.S4 + 2;
                            }
                            else
                            {
                                c.S4 = c.S4 + 2;
                                c.A0 = 2;
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801A8198;
                                CreateEntityFromEntity_st0(c, m);
                                ps.WriteU16(c.S0 + 6, unchecked((ushort)c.S3));
                                ps.WriteU16(c.S0 + 48, unchecked((ushort)0));
                            }
                            // A signed compare of the counter with S5 ends the loop. S3 moves by
                            // 16 only when another pass follows.
                            c.S2 = c.S2 + 1;
                            c.V0 = (uint)((int)(c.S2) < (int)(c.S5) ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                break;
                            }
                            c.S3 = c.S3 + 16;
                        }
                        c.S3 = c.S3 + 16;
                    }
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 14372);
                    c.A0 = 1663;
                }
                c.RA = 0x801A8208;
                // Calls the loaded function pointer with the kind-dependent number in A0.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801A8218;
                // Then spawns one more child with argument 2, whose +48 is the byte at 1796 +
                // kind, and passes the entity to the routine at 0x801B5E38.
                AllocEntity_st0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 2;
                }
                else
                {
                    c.A0 = 2;
                    c.A1 = c.S0;
                    c.RA = 0x801A822C;
                    CreateEntityFromCurrentEntity_st0(c, m);
                    c.V0 = c.FP & 0xFFFF;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = ps.ReadU8(c.At + 1796);
                    ps.WriteU16(c.S0 + 48, unchecked((ushort)c.V0));
                }
                c.A0 = c.S1;
                c.RA = 0x801A824C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B5E38);
            }
        }
        // Restores all ten saved registers and pops the 64-byte frame.
        c.RA = ps.ReadU32(c.SP + 60);
        c.FP = ps.ReadU32(c.SP + 56);
        c.S7 = ps.ReadU32(c.SP + 52);
        c.S6 = ps.ReadU32(c.SP + 48);
        c.S5 = ps.ReadU32(c.SP + 44);
        c.S4 = ps.ReadU32(c.SP + 40);
        c.S3 = ps.ReadU32(c.SP + 36);
        c.S2 = ps.ReadU32(c.SP + 32);
        c.S1 = ps.ReadU32(c.SP + 28);
        c.S0 = ps.ReadU32(c.SP + 24);
        c.SP += 64;
    }

    /// <summary>
    /// Handles a fragment entity. Setup either writes fixed display values (bit 256 of +48 set,
    /// leaving +44 at 256) or obtains a record slot and a random velocity. While it moves, 8192 is
    /// added to +12 on each call, the record follows the entity's position and its +26 steps by 16.
    /// When the call through 0x80040000 - 14404 reports bit 0, a child is spawned and the entity is
    /// destroyed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A8328_st0(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // The two flags merge the branches that end in movement or in DestroyEntity_st0.
        bool moveFragment = false;
        bool destroySelf = false;
        // Opens a 72-byte frame. SP + 16 is passed as A2 to the call through 0x80040000 - 14404
        // and read back after it.
        c.SP -= 72;
        ps.WriteU32(c.SP + 60, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 64, c.RA);
        ps.WriteU32(c.SP + 56, c.S0);
        c.V1 = ps.ReadU16(c.S1 + 44);
        if (c.V1 == 0u)
        {
            c.V0 = 1;
            c.V0 = ps.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            // With bit 256 set, setup writes constants and sets +44 to 256. This method does work
            // only for +44 values 0 and 1, so a call that sees 256 does nothing here.
            if (c.V0 != 0u)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 1492;
                c.RA = 0x801A8380;
                InitializeEntity_st0(c, m);
                // 0xFFFF8004 truncates to the half-word 0x8004.
                c.V0 = 0xFFFF8004;
                ps.WriteU16(c.S1 + 84, unchecked((ushort)c.V0));
                c.V0 = 91;
                ps.WriteU16(c.S1 + 90, unchecked((ushort)c.V0));
                c.V0 = 530;
                ps.WriteU16(c.S1 + 22, unchecked((ushort)c.V0));
                c.V0 = 21;
                ps.WriteU16(c.S1 + 86, unchecked((ushort)c.V0));
                c.V0 = 106;
                ps.WriteU16(c.S1 + 36, unchecked((ushort)c.V0));
                c.V0 = 256;
                ps.WriteU16(c.S1 + 44, unchecked((ushort)c.V0));
            }
            else
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 1420;
                c.RA = 0x801A83C4;
                InitializeEntity_st0(c, m);
                // Calls the pointer at 0x80040000 - 14408 with A0 = 4 and A1 = 2. Its result,
                // sign-extended from 16 bits, is a slot index, and -1 destroys the entity without
                // further setup.
                c.A0 = 4;
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 14408);
                c.A1 = 2;
                c.RA = 0x801A83DC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A1 == c.V0)
                {
                    c.V0 = c.A1 << 1;
                    destroySelf = true;
                }
                else
                {
                    // The record address is 0x80080000 + 28652 + index*52, built with shifts: 2a+a
                    // = 3a, <<2 = 12a, +a = 13a, <<2 = 52a. Index 3 lands 156 bytes in.
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 28652;
                    c.S0 = c.V0 + c.V1;
                    c.A0 = c.S0;
                    c.V0 = ps.ReadU32(c.S1 + 52);
                    c.V1 = 0x800000;
                    // The index is kept at +100 and the record address at +124. The moving branch
                    // reads +124 back and uses it as an address, so it must hold a record by the
                    // time +44 is 1.
                    ps.WriteU32(c.S1 + 100, c.A1);
                    ps.WriteU32(c.S1 + 124, c.S0);
                    // Bit 0x800000 is ORed into the word at +52, leaving its other bits as they
                    // were.
                    c.V0 = c.V0 | c.V1;
                    ps.WriteU32(c.S1 + 52, c.V0);
                    c.RA = 0x801A842C;
                    UnkPolyFunc2_st0(c, m);
                    c.V0 = 22;
                    ps.WriteU16(c.S0 + 26, unchecked((ushort)c.V0));
                    c.V0 = 534;
                    ps.WriteU16(c.S0 + 14, unchecked((ushort)c.V0));
                    c.V0 = 152;
                    ps.WriteU8(c.S0 + 36, unchecked((byte)c.V0));
                    ps.WriteU8(c.S0 + 12, unchecked((byte)c.V0));
                    c.V0 = 167;
                    ps.WriteU8(c.S0 + 48, unchecked((byte)c.V0));
                    ps.WriteU8(c.S0 + 24, unchecked((byte)c.V0));
                    // The bytes derive from the +48 value p. p*16 - 124 goes to record bytes 25
                    // and 13, and that plus 15 goes to bytes 49 and 37. For p = 8 the values are 4
                    // and 19, each truncated to 8 bits.
                    c.V0 = ps.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - 124;
                    c.V1 = c.V0 + 15;
                    ps.WriteU8(c.S0 + 49, unchecked((byte)c.V1));
                    ps.WriteU8(c.S0 + 37, unchecked((byte)c.V1));
                    // The record's first word is used as an address for the writes at +20, +10,
                    // +28, +30 and +42.
                    c.V1 = ps.ReadU32(c.S0 + 0);
                    ps.WriteU8(c.S0 + 25, unchecked((byte)c.V0));
                    ps.WriteU8(c.S0 + 13, unchecked((byte)c.V0));
                    c.V0 = ps.ReadU16(c.S1 + 2);
                    ps.WriteU16(c.V1 + 20, unchecked((ushort)c.V0));
                    c.V1 = ps.ReadU32(c.S0 + 0);
                    c.V0 = ps.ReadU16(c.S1 + 6);
                    ps.WriteU16(c.V1 + 10, unchecked((ushort)c.V0));
                    c.V0 = ps.ReadU32(c.S0 + 0);
                    c.V1 = 16;
                    ps.WriteU16(c.V0 + 28, unchecked((ushort)c.V1));
                    c.V0 = ps.ReadU32(c.S0 + 0);
                    ps.WriteU16(c.V0 + 30, unchecked((ushort)c.V1));
                    c.V1 = ps.ReadU32(c.S0 + 0);
                    c.V0 = 128;
                    ps.WriteU8(c.V1 + 42, unchecked((byte)c.V0));
                    c.V1 = ps.ReadU16(c.S1 + 36);
                    c.V0 = 2;
                    ps.WriteU16(c.S0 + 50, unchecked((ushort)c.V0));
                    ps.WriteU16(c.S0 + 38, unchecked((ushort)c.V1));
                    c.RA = 0x801A84D0;
                    // The word at +8 becomes 0x8000 plus (random & 7) << 12, a value from 0x8000
                    // to 0xF000, and it is negated when +20 is zero.
                    Random_st0(c, m);
                    c.V0 = c.V0 & 7;
                    c.V0 = c.V0 << 12;
                    c.S0 = 32768;
                    c.V1 = ps.ReadU16(c.S1 + 20);
                    c.V0 = c.V0 + c.S0;
                    if (c.V1 != 0u)
                    {
                        ps.WriteU32(c.S1 + 8, c.V0);
                    }
                    else
                    {
                        ps.WriteU32(c.S1 + 8, c.V0);
                        c.V0 = 0u - c.V0;
                        ps.WriteU32(c.S1 + 8, c.V0);
                    }
                    c.RA = 0x801A84FC;
                    // +12 gets (random & 7) << 12 minus 0x8000, a value from -0x8000 to -0x1000.
                    Random_st0(c, m);
                    c.V0 = c.V0 & 7;
                    c.V0 = c.V0 << 12;
                    c.V0 = c.V0 - c.S0;
                    ps.WriteU32(c.S1 + 12, c.V0);
                    moveFragment = true;
                }
            }
        }
        else
        {
            // Any +44 value other than 0 or 1 does nothing here.
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                moveFragment = true;
            }
        }
        if (moveFragment)
        {
            c.RA = 0x801A8514;
            // After MoveEntity_st0, 8192 is added to +12 on each call. Starting from -0x8000 it
            // reaches zero after four calls; starting from -0x1000 it is 0x1000 after one.
            MoveEntity_st0(c, m);
            c.V0 = ps.ReadU32(c.S1 + 12);
            c.S0 = ps.ReadU32(c.S1 + 124);
            c.V0 = c.V0 + 8192;
            ps.WriteU32(c.S1 + 12, c.V0);
            // Copies the entity's +2 and +6 half-words into +20 and +10 at the record's pointed-to
            // address on each call.
            c.V1 = ps.ReadU32(c.S0 + 0);
            c.V0 = ps.ReadU16(c.S1 + 2);
            ps.WriteU16(c.V1 + 20, unchecked((ushort)c.V0));
            c.V1 = ps.ReadU32(c.S0 + 0);
            c.V0 = ps.ReadU16(c.S1 + 6);
            ps.WriteU16(c.V1 + 10, unchecked((ushort)c.V0));
            // The pointed-to +26 half-word changes by 16 per call, rising when +20 is non-zero and
            // falling otherwise; it wraps at 16 bits.
            c.V0 = ps.ReadU16(c.S1 + 20);
            if (c.V0 != 0u)
            {
                c.V1 = ps.ReadU32(c.S0 + 0);
                c.V0 = ps.ReadU16(c.V1 + 26);
                c.V0 = c.V0 + 16;
            }
            else
            {
                c.V1 = ps.ReadU32(c.S0 + 0);
                c.V0 = ps.ReadU16(c.V1 + 26);
                c.V0 = c.V0 - 16;
            }
            ps.WriteU16(c.V1 + 26, unchecked((ushort)c.V0));
            c.A0 = c.S0;
            c.RA = 0x801A8588;
            UnkPrimHelper_st0(c, m);
            // The arguments are +2 sign-extended in A0, +6 plus 8 sign-extended to 16 bits in A1,
            // a pointer to the scratch word in A2, and 0 in A3.
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A1 = ps.ReadU16(c.S1 + 6);
            c.A0 = unchecked((uint)(short)ps.ReadU16(c.S1 + 2));
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 8;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801A85B0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            // Bit 0 of the scratch word triggers the function pointer at 0x80040000 - 14372 with
            // 1681, a child with argument 2 and +48 zero, and destruction of this entity. With the
            // bit clear, the entity keeps moving.
            if (c.V0 != 0u)
            {
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 14372);
                c.A0 = 1681;
                c.RA = 0x801A85D8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801A85E8;
                AllocEntity_st0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 2;
                }
                else
                {
                    c.A0 = 2;
                    c.A1 = c.S0;
                    c.RA = 0x801A85FC;
                    CreateEntityFromCurrentEntity_st0(c, m);
                    ps.WriteU16(c.S0 + 48, unchecked((ushort)0));
                }
                destroySelf = true;
            }
        }
        // Both a -1 slot index and the bit-0 result reach here, and DestroyEntity_st0 gets the
        // entity in A0.
        if (destroySelf)
        {
            c.A0 = c.S1;
            c.RA = 0x801A8608;
            DestroyEntity_st0(c, m);
        }
        // Restores RA, S1 and S0 and pops the 72-byte frame.
        c.RA = ps.ReadU32(c.SP + 64);
        c.S1 = ps.ReadU32(c.SP + 60);
        c.S0 = ps.ReadU32(c.SP + 56);
        c.SP += 72;
    }
}
