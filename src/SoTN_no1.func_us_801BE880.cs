/*
 * Drives three kinds of entity records, each passed in A0, through the step counter at +0x2C,
 * working on the register values in CpuContext and on memory through PSMemory. func_us_801BE880
 * sets up its record and spawns child records into free slots. It picks its next step from the
 * counter at +0x82 and the bit mask at +0x84, and on each normal call it copies six halfwords from
 * a row chosen by the byte at +0x56 into a table reached through the pointer at 0x80073084.
 * func_us_801BEB54 finds another record by stepping back (+0x30) × 0xBC bytes from its own. It
 * adds drops in its +0x3E field to that record's +0x82 and ORs its +0x30 byte into that record's
 * +0x84. func_us_801BEE00 fills a 0x34-byte block and moves it along with its record until a
 * collision call returns non-zero, and then destroys the record.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled;

public static partial class SoTN_no1
{
    /// <summary>
    /// Advances the record at A0 by one step per call. For steps 0 to 4, the step indexes a 4-byte
    /// jump table at 0x801B4810, and the loaded entry is matched against fixed addresses in the
    /// switch below. Steps of 5 or more skip the table, pin +0x56 to 0x50 and go straight to the
    /// shared tail.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801BE880(CpuContext c, IMemory m)
    {
        // The frame is 0x30 bytes: S0–S3 and RA are stored at +0x18..+0x28 and reloaded from the
        // same slots at the end. S2 keeps the record pointer for the whole routine because the
        // calls below reuse A0.
        PSMemory ps = (PSMemory)m;
        c.SP -= 0x30;
        ps.WriteU32(c.SP + 0x20, c.S2);
        c.S2 = c.A0;
        ps.WriteU32(c.SP + 0x28, c.RA);
        ps.WriteU32(c.SP + 0x24, c.S3);
        ps.WriteU32(c.SP + 0x1C, c.S1);
        ps.WriteU32(c.SP + 0x18, c.S0);
        c.V1 = ps.ReadU16(c.S2 + 44);
        // The compare is unsigned, so every step from 5 upward takes the first branch, and the
        // table is only indexed with 0 to 4.
        c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            c.V0 = 0x50;
            ps.WriteU16(c.S2 + 0x56, (ushort)c.V0);
            // S1 is the tail loop's counter, and every path that reaches the tail sets it to zero
            // first.
            c.S1 = 0;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At += c.V0;
            // Example: step 3 reads the word at 0x801B4810 + 12 = 0x801B481C.
            c.V0 = ps.ReadU32(c.At + 0x4810);
            uint jumpTarget = c.V0;
            switch (jumpTarget)
            {
                case 0x801BE8C8:
                    c.A0 = 0x80180000;
                    c.A0 += 0x9C8;
                    c.RA = 0x801BE8D8;
                    InitializeEntity_no1(c, m);
                    c.V0 = 0x70;
                    ps.WriteU16(c.S2 + 36, (ushort)c.V0);
                    c.V0 = 0x7FFF;
                    ps.WriteU16(c.S2 + 62, (ushort)c.V0);
                    // +0x82 starts at zero here; it is the counter the spawn case compares against
                    // 9.
                    ps.WriteU16(c.S2 + 60, (ushort)0);
                    ps.WriteU16(c.S2 + 130, (ushort)0);
                    c.V0 = 0x80040000;
                    // 0x80040000 plus sign-extended 0xBDFE is 0x8003BDFE, the same byte the case
                    // at 0x801BEA6C sets to 1. When that byte is non-zero, no children are made
                    // and the step jumps to 5.
                    c.V0 = ps.ReadU8(c.V0 + unchecked((uint)(short)0xBDFE));
                    if (c.V0 != 0)
                    {
                        c.V0 = 5;
                        ps.WriteU16(c.S2 + 44, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = 5;
                        c.A0 = 0x25;
                        // Two type 0x25 children are built into the slots 0x178 and 0xBC bytes
                        // past this record, the same 0xBC stride func_us_801BEB54 uses to step
                        // back.
                        c.A1 = c.S2;
                        c.A2 = c.S2 + 0x178;
                        c.RA = 0x801BE91C;
                        CreateEntityFromEntity_no1(c, m);
                        c.A0 = 0x25;
                        c.A1 = c.S2;
                        c.A2 = c.S2 + 0xBC;
                        c.V0 = ps.ReadU16(c.S2 + 0x17E);
                        c.V1 = 2;
                        // Each child's +0x30 gets its distance from this record in 0xBC units:
                        // 0x178 is 2 × 0xBC, so this slot gets 2 and the slot at +0xBC gets 1.
                        // Each child's +6 is read after its create call, then lowered by 0x18 here
                        // and by 0x30 for the other child.
                        ps.WriteU16(c.S2 + 0x1A8, (ushort)c.V1);
                        c.V0 = c.V0 - 0x18;
                        ps.WriteU16(c.S2 + 0x17E, (ushort)c.V0);
                        c.RA = 0x801BE940;
                        CreateEntityFromEntity_no1(c, m);
                        c.V0 = ps.ReadU16(c.S2 + 0xC2);
                        c.V1 = 1;
                        ps.WriteU16(c.S2 + 0xEC, (ushort)c.V1);
                        c.V0 = c.V0 - 0x30;
                        ps.WriteU16(c.S2 + 0xC2, (ushort)c.V0);
                    }
                    c.S1 = 0;
                    break;
                case 0x801BE958:
                    // Signed read of the counter at +0x82; below 9 the spawn burst is skipped and
                    // only the +0x84 check runs.
                    c.V0 = unchecked((uint)(short)ps.ReadU16(c.S2 + 0x82));
                    c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        ps.WriteU16(c.S2 + 0x82, 0);
                        c.S1 = 0;
                        // 0x80080000 plus sign-extended 0xD858 gives 0x8007D858. A1 is passed as
                        // A0 + 0x1780, which spans 32 strides of 0xBC.
                        c.S3 = 0x80080000;
                        c.S3 += unchecked((uint)(short)0xD858);
                        c.A0 = c.S3;
                        // Five tries with S1 = 0..4. Each non-zero AllocEntity_no1 result becomes
                        // a type 0x26 child with +0x30 = S1, +2 raised by 0x10 and +6 lowered by
                        // 0x30. A zero result skips that index but the count still advances, so
                        // fewer than five may appear.
                        while (true)
                        {
                            // Interrupts are polled once per pass of every loop in these routines.
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A1 = c.S3 + 0x1780;
                            c.RA = 0x801BE988;
                            AllocEntity_no1(c, m);
                            c.S0 = c.V0;
                            c.A0 = 0x26;
                            if (c.S0 != 0)
                            {
                                c.A1 = c.S2;
                                c.A2 = c.S0;
                                c.RA = 0x801BE9A0;
                                CreateEntityFromEntity_no1(c, m);
                                c.V0 = ps.ReadU16(c.S0 + 0x2);
                                c.V1 = ps.ReadU16(c.S0 + 0x6);
                                ps.WriteU16(c.S0 + 0x30, (ushort)c.S1);
                                c.V0 = c.V0 + 0x10;
                                c.V1 = c.V1 - 0x30;
                                ps.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                                ps.WriteU16(c.S0 + 0x6, (ushort)c.V1);
                            }
                            c.S1 = c.S1 + 1;
                            c.V0 = (uint)((int)c.S1 < 5 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                break;
                            }
                            c.A0 = c.S3;
                        }
                        c.A0 = c.S3;
                        // +0x56 rises by one per burst but stops at 77 (0x4D): a value of 76
                        // becomes 77, while 77 or more is left unchanged.
                        c.V0 = unchecked((uint)(short)ps.ReadU16(c.S2 + 0x56));
                        c.V1 = c.V0;
                        c.V0 = (uint)((int)c.V0 < 77 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = c.V1 + 1;
                            ps.WriteU16(c.S2 + 0x56, (ushort)c.V0);
                        }
                        else
                        {
                            c.V0 = c.V1 + 1;
                        }
                    }
                    // +0x84 is the mask that func_us_801BEB54 ORs child indices into; a non-zero
                    // value leads to a step change.
                    c.V0 = ps.ReadU8(c.S2 + 0x84);
                    if (c.V0 != 0)
                    {
                        c.A0 = 0x644;
                        c.RA = 0x801BEA00;
                        Call(c, m, 0x801CA21C);
                        c.V0 = ps.ReadU8(c.S2 + 0x84);
                        c.V1 = ps.ReadU8(c.S2 + 0x84);
                        // The next step is the mask plus one, with +0x2E cleared: mask 1 gives
                        // step 2 and mask 2 gives step 3. Mask 3 would give 4 but is overridden to
                        // 2. Both reads of +0x84 come after the call to 0x801CA21C.
                        ps.WriteU16(c.S2 + 0x2E, (ushort)0);
                        c.V0 = c.V0 + 1;
                        ps.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                        c.V0 = 3;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 2;
                            ps.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                        }
                    }
                    c.S1 = 0;
                    break;
                // Two entries share this code. 0x801BEA2C sets +0x56 to 0x4F and tests mask bit 2,
                // while 0x801BEA40 sets 0x4E and tests bit 1. When the tested bit is set,
                // 0x801CA21C is called with 0x644 and the step becomes 4.
                case 0x801BEA2C:
                case 0x801BEA40:
                    c.V0 = ps.ReadU8(c.S2 + 0x84);
                    if (jumpTarget == 0x801BEA2C)
                    {
                        c.V1 = 0x4F;
                        ps.WriteU16(c.S2 + 0x56, (ushort)c.V1);
                        c.V0 = c.V0 & 2;
                    }
                    else
                    {
                        c.V1 = 0x4E;
                        ps.WriteU16(c.S2 + 0x56, (ushort)c.V1);
                        c.V0 = c.V0 & 1;
                    }
                    c.S1 = 0;
                    if (c.V0 != 0)
                    {
                        c.A0 = 0x644;
                        c.RA = 0x801BEA60;
                        Call(c, m, 0x801CA21C);
                        c.V0 = 4;
                        ps.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                        c.S1 = 0;
                    }
                    break;
                case 0x801BEA6C:
                    // 0x80080000 plus sign-extended 0xA958 is 0x8007A958, a different search start
                    // from the 0x8007D858 used by the spawn burst.
                    c.A0 = 0x80080000;
                    c.A0 += unchecked((uint)(short)0xA958);
                    c.V0 = 0x50;
                    ps.WriteU16(c.S2 + 0x56, (ushort)c.V0);
                    // Setting the byte at 0x8003BDFE to 1 makes any later run of the init case
                    // skip spawning and go to step 5.
                    c.V0 = 1;
                    c.At = 0x80040000;
                    ps.WriteU8(c.At + unchecked((uint)(short)0xBDFE), (byte)c.V0);
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801BEA90;
                    AllocEntity_no1(c, m);
                    c.S0 = c.V0;
                    c.S1 = 0;
                    // The step advances by one whether or not a slot was found. When a type 0xA
                    // child is made, it gets +0x30 = 0x43 and its +6 lowered by 0x30.
                    if (c.S0 != 0)
                    {
                        c.A0 = 0xA;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 0x801BEAAC;
                        CreateEntityFromEntity_no1(c, m);
                        c.V0 = ps.ReadU16(c.S0 + 0x6);
                        c.V1 = 0x43;
                        ps.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                        c.V0 = c.V0 - 0x30;
                        ps.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                    }
                    c.V0 = ps.ReadU16(c.S2 + 0x2C);
                    c.V0 = c.V0 + 1;
                    ps.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                    break;
                default:
                    // Any other table entry is passed to Call, and the routine returns at once,
                    // skipping the tail copy and the register reload below.
                    Call(c, m, c.V0);
                    return;
            }
        }
        // Shared tail: row = (byte at +0x56 − 0x4B) & 0xFF, and the row starts at 0x80181604 + row
        // × 16. Example: 0x50 gives row 5 and A1 = 0x80181654, while 0x4E gives 0x80181634.
        c.V0 = ps.ReadU8(c.S2 + 0x56);
        c.A2 = 0x80180000;
        c.A2 += 0x15F4;
        c.V1 = 0x80180000;
        c.V1 += 0x1604;
        c.V0 = c.V0 - 0x4B;
        c.V0 = c.V0 & 0xFF;
        c.V0 = c.V0 << 4;
        c.A1 = c.V0 + c.V1;
        // Six passes, S1 = 0 to 5: the n-th halfword of the row is stored at the pointer read from
        // 0x80073084 plus twice the n-th halfword of the index list at 0x801815F4. Only 12 bytes
        // of each 16-byte row are read, and the pointer is reloaded on every pass.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = ps.ReadU16(c.A1);
            c.A1 = c.A1 + 0x2;
            c.V0 = ps.ReadU16(c.A2);
            c.S1 = c.S1 + 1;
            c.V1 = 0x80070000;
            c.V1 = ps.ReadU32(c.V1 + 0x3084);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            ps.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.A2 = c.A2 + 0x2;
        }
        c.A2 = c.A2 + 0x2;
        c.RA = ps.ReadU32(c.SP + 0x28);
        c.S3 = ps.ReadU32(c.SP + 0x24);
        c.S2 = ps.ReadU32(c.SP + 0x20);
        c.S1 = ps.ReadU32(c.SP + 0x1C);
        c.S0 = ps.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x30;
    }

    /// <summary>
    /// Runs one step of a record whose +0x2C is 0, 1 or 2; other steps do nothing beyond the call
    /// made when +0x44 is non-zero. Step 1 works on the record lying (+0x30) × 0xBC bytes before
    /// this one.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801BEB54(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 0x38;
        ps.WriteU32(c.SP + 0x28, c.S2);
        c.S2 = c.A0;
        ps.WriteU32(c.SP + 0x34, c.RA);
        ps.WriteU32(c.SP + 0x30, c.S4);
        ps.WriteU32(c.SP + 0x2C, c.S3);
        ps.WriteU32(c.SP + 0x24, c.S1);
        ps.WriteU32(c.SP + 0x20, c.S0);
        c.V0 = ps.ReadU16(c.S2 + 0x44);
        // On every call, a non-zero halfword at +0x44 leads to a call to 0x801CA21C with A0 =
        // 0x653 before the step is examined.
        if (c.V0 != 0)
        {
            c.A0 = 0x653;
            c.RA = 0x801BEB8C;
            Call(c, m, 0x801CA21C);
        }
        c.V1 = ps.ReadU16(c.S2 + 0x2C);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            // Step 1: +0x80 holds the last seen value of +0x3E, and both are compared as signed
            // 16-bit values.
            c.V1 = ps.ReadU16(c.S2 + 0x3E);
            c.V1 = unchecked((uint)(short)c.V1);
            c.V0 = ps.ReadU16(c.S2 + 0x80);
            c.V0 = unchecked((uint)(short)c.V0);
            c.A1 = c.V1;
            c.A0 = c.V0;
            if (c.V1 != c.V0)
            {
                // The shifts compute ((v × 3) << 4 − v) << 2 = v × 188 = v × 0xBC, so V0 is the
                // record +0x30 strides back. Its +0x82 gains old − new: with +0x80 = 0x18 and
                // +0x3E = 0x12 it rises by 6. Then +0x80 is set to 0x12 so the same drop is not
                // counted twice.
                c.V1 = ps.ReadU16(c.S2 + 0x30);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.S2 - c.V0;
                c.V1 = ps.ReadU16(c.V0 + 0x82);
                c.A0 = c.A0 - c.A1;
                c.V1 = c.V1 + c.A0;
                ps.WriteU16(c.V0 + 0x82, (ushort)c.V1);
                c.V0 = ps.ReadU16(c.S2 + 0x3E);
                ps.WriteU16(c.S2 + 0x80, (ushort)c.V0);
            }
            // Bit 0x100 of the flags word at +0x34 makes this record OR the low byte of its +0x30
            // into that record's +0x84 and move to the next step. Records with +0x30 = 1 or 2
            // contribute the values that func_us_801BE880 tests with & 1 and & 2.
            c.V0 = ps.ReadU32(c.S2 + 0x34);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0)
            {
                c.V1 = ps.ReadU16(c.S2 + 0x30);
                c.A0 = ps.ReadU8(c.S2 + 0x30);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.S2 - c.V0;
                c.V1 = ps.ReadU8(c.V0 + 0x84);
                c.V1 = c.V1 | c.A0;
                ps.WriteU8(c.V0 + 0x84, (byte)c.V1);
                c.V0 = ps.ReadU16(c.S2 + 0x2C);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            }
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    // Step 0: after InitializeEntity_no1 with 0x801809D4, +0x3E is set to 0x18 and
                    // read back, so +0x80 starts equal to it and step 1 sees no change until +0x3E
                    // moves.
                    c.A0 = 0x80180000;
                    c.A0 += 0x9D4;
                    c.RA = 0x801BEBD8;
                    InitializeEntity_no1(c, m);
                    c.V0 = 0x18;
                    ps.WriteU16(c.S2 + 0x3E, (ushort)c.V0);
                    c.V1 = ps.ReadU16(c.S2 + 0x3E);
                    c.V0 = 0x10;
                    ps.WriteU8(c.S2 + 0x46, (byte)c.V0);
                    c.V0 = 0xC;
                    ps.WriteU8(c.S2 + 0x47, (byte)c.V0);
                    c.V0 = 2;
                    ps.WriteU16(c.S2 + 0x3C, (ushort)c.V0);
                    // 0xFFFFFFF4 stored as a halfword leaves 0xFFF4, which is −12 when read as
                    // signed.
                    c.V0 = 0xFFFFFFF4;
                    ps.WriteU16(c.S2 + 0x12, (ushort)c.V0);
                    ps.WriteU16(c.S2 + 0x80, (ushort)c.V1);
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    // Step 2 spawns only while +0x2E is zero, and the increment at its end turns
                    // the spawn into a one-time burst until something clears +0x2E.
                    c.V0 = ps.ReadU16(c.S2 + 0x2E);
                    if (c.V0 == 0)
                    {
                        // One type 2 child from the 0x8007D858 search gets +0x30 = 0x13 and its +6
                        // lowered by 8. S1 is reset afterwards whether or not that child was made.
                        c.S3 = 0x80080000;
                        c.S3 += unchecked((uint)(short)0xD858);
                        c.A0 = c.S3;
                        c.A1 = c.S3 + 0x1780;
                        c.RA = 0x801BECD8;
                        AllocEntity_no1(c, m);
                        c.S0 = c.V0;
                        c.S1 = 0;
                        if (c.S0 != 0)
                        {
                            c.A0 = 2;
                            c.A1 = c.S2;
                            c.A2 = c.S0;
                            c.RA = 0x801BECF4;
                            CreateEntityFromEntity_no1(c, m);
                            c.V0 = ps.ReadU16(c.S0 + 0x6);
                            c.V1 = 0x13;
                            ps.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                            c.V0 = c.V0 - 8;
                            ps.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                        }
                        // Three type 6 children, all with +0x30 = 0x10, are placed at +2 offsets
                        // of −0x10, 0 and +0x10 (S1 × 16 − 16).
                        c.S4 = 0x10;
                        c.A0 = c.S3;
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A1 = c.S3 + 0x1780;
                            c.RA = 0x801BED18;
                            AllocEntity_no1(c, m);
                            c.S0 = c.V0;
                            c.A0 = 6;
                            if (c.S0 != 0)
                            {
                                c.A1 = c.S2;
                                c.A2 = c.S0;
                                c.RA = 0x801BED30;
                                CreateEntityFromEntity_no1(c, m);
                                c.V1 = ps.ReadU16(c.S0 + 0x2);
                                c.V0 = c.S1 << 4;
                                ps.WriteU16(c.S0 + 0x30, (ushort)c.S4);
                                c.V1 = c.V1 - 0x10;
                                c.V1 = c.V1 + c.V0;
                                ps.WriteU16(c.S0 + 0x2, (ushort)c.V1);
                            }
                            c.S1 = c.S1 + 1;
                            c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                break;
                            }
                            c.A0 = c.S3;
                        }
                        c.A0 = c.S3;
                        c.S1 = 0;
                        // Five type 0x27 children, each calling 0x801C19F0 twice: the first result
                        // is masked with 3 for +2 and the second with 7 for +6. Example: S1 = 2
                        // with a first result ending in binary 01 shifts +2 by 16 + 1 − 16 = +1.
                        // Each +6 drops by 0x14 plus the second masked value, and +0x30 gets S1.
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A1 = c.S3 + 0x1780;
                            c.RA = 0x801BED64;
                            AllocEntity_no1(c, m);
                            c.S0 = c.V0;
                            c.A0 = 0x27;
                            if (c.S0 != 0)
                            {
                                c.A1 = c.S2;
                                c.A2 = c.S0;
                                c.RA = 0x801BED7C;
                                CreateEntityFromEntity_no1(c, m);
                                c.RA = 0x801BED84;
                                Call(c, m, 0x801C19F0);
                                c.A0 = c.S1 << 3;
                                c.V0 = c.V0 & 3;
                                c.V0 = c.V0 - 0x10;
                                c.V1 = ps.ReadU16(c.S0 + 0x2);
                                c.A0 = c.A0 + c.V0;
                                c.V1 = c.V1 + c.A0;
                                ps.WriteU16(c.S0 + 0x2, (ushort)c.V1);
                                c.RA = 0x801BEDA4;
                                Call(c, m, 0x801C19F0);
                                c.V1 = ps.ReadU16(c.S0 + 0x6);
                                c.V0 = c.V0 & 7;
                                ps.WriteU16(c.S0 + 0x30, (ushort)c.S1);
                                c.V1 = c.V1 - 0x14;
                                c.V1 = c.V1 - c.V0;
                                ps.WriteU16(c.S0 + 0x6, (ushort)c.V1);
                            }
                            c.S1 = c.S1 + 1;
                            c.V0 = (uint)((int)c.S1 < 5 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                break;
                            }
                            c.A0 = c.S3;
                        }
                        c.A0 = c.S3;
                        c.V0 = ps.ReadU16(c.S2 + 0x2E);
                        c.V0 = c.V0 + 1;
                        ps.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
                    }
                }
            }
        }
        c.RA = ps.ReadU32(c.SP + 0x34);
        c.S4 = ps.ReadU32(c.SP + 0x30);
        c.S3 = ps.ReadU32(c.SP + 0x2C);
        c.S2 = ps.ReadU32(c.SP + 0x28);
        c.S1 = ps.ReadU32(c.SP + 0x24);
        c.S0 = ps.ReadU32(c.SP + 0x20);
        c.SP = c.SP + 0x38;
    }

    /// <summary>
    /// Steps a record that owns a 0x34-byte block from the array at 0x80086FEC. Step 0 sets fixed
    /// fields, step 1 gets an index and fills the block, and step 2 moves the block with the record
    /// until UnkCollisionFunc5_no1 returns non-zero.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801BEE00(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 0x20;
        ps.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 0x18, c.RA);
        ps.WriteU32(c.SP + 0x10, c.S0);
        c.V1 = ps.ReadU16(c.S1 + 0x2C);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            c.A0 = 4;
            // The routine called is the address stored at 0x8003C7B8 (0x80040000 plus
            // sign-extended 0xC7B8), with A0 = 4 and A1 = 2. Its result is sign-extended from 16
            // bits, and −1 makes the record destroy itself instead of filling a block.
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 + unchecked((uint)(short)0xC7B8));
            c.A1 = 2;
            c.RA = 0x801BEE94;
            Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                c.A0 = c.S1;
                c.RA = 0x801BF044;
                DestroyEntity_no1(c, m);
            }
            else
            {
                // ((i × 3) << 2 + i) << 2 = i × 52 = i × 0x34; for example, i = 2 gives S0 =
                // 0x80086FEC + 0x68 = 0x80087054. The index goes to +0x64, the block address to
                // +0x7C for step 2, and bit 0x00800000 is set in the flags word at +0x34.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 += 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.A0 = c.S0;
                c.V0 = ps.ReadU32(c.S1 + 0x34);
                c.V1 = 0x00800000;
                ps.WriteU32(c.S1 + 0x64, c.A1);
                ps.WriteU32(c.S1 + 0x7C, c.S0);
                c.V0 = c.V0 | c.V1;
                ps.WriteU32(c.S1 + 0x34, c.V0);
                c.RA = 0x801BEEE4;
                UnkPolyFunc2_no1(c, m);
                // After UnkPolyFunc2_no1 runs on the block, fixed bytes and halfwords are written
                // into it. +0x24 and +0x30 copy the values just stored at +0xC and +0x18, and
                // +0x26 takes the record's +0x24.
                c.V0 = 0xE;
                c.A1 = 2;
                ps.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                c.V0 = 0x70;
                ps.WriteU8(c.S0 + 0xC, (byte)c.V0);
                c.V1 = ps.ReadU8(c.S0 + 0xC);
                c.V0 = 0x78;
                ps.WriteU8(c.S0 + 0x18, (byte)c.V0);
                c.A0 = ps.ReadU8(c.S0 + 0x18);
                c.V0 = 0xF6;
                ps.WriteU8(c.S0 + 0xD, (byte)c.V0);
                ps.WriteU8(c.S0 + 0x19, (byte)c.V0);
                c.V0 = 0xFD;
                ps.WriteU16(c.S0 + 0xE, (ushort)c.A1);
                ps.WriteU8(c.S0 + 0x25, (byte)c.V0);
                ps.WriteU8(c.S0 + 0x31, (byte)c.V0);
                ps.WriteU8(c.S0 + 0x24, (byte)c.V1);
                ps.WriteU8(c.S0 + 0x30, (byte)c.A0);
                c.V0 = ps.ReadU16(c.S1 + 0x24);
                // The word at block +0 is used as a pointer and reloaded before each store: the
                // record's +2 and +6 go to its +0x14 and +0xA, 4 goes to +0x1C and +0x1E, and 0x80
                // goes to byte +0x2A.
                c.V1 = ps.ReadU32(c.S0 + 0x0);
                ps.WriteU16(c.S0 + 0x32, (ushort)c.A1);
                ps.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 0x2);
                ps.WriteU16(c.V1 + 0x14, (ushort)c.V0);
                c.V1 = ps.ReadU32(c.S0 + 0x0);
                c.V0 = ps.ReadU16(c.S1 + 0x6);
                ps.WriteU16(c.V1 + 0xA, (ushort)c.V0);
                c.V0 = ps.ReadU32(c.S0 + 0x0);
                c.V1 = 4;
                ps.WriteU16(c.V0 + 0x1C, (ushort)c.V1);
                c.V0 = ps.ReadU32(c.S0 + 0x0);
                ps.WriteU16(c.V0 + 0x1E, (ushort)c.V1);
                c.V1 = ps.ReadU32(c.S0 + 0x0);
                c.V0 = 0x80;
                ps.WriteU8(c.V1 + 0x2A, (byte)c.V0);
                // The words at +8 and +0xC come from an 8-byte row indexed by +0x30, at 0x80181678
                // + i × 8 and the word after it. Example: +0x30 = 3 reads 0x80181690 and
                // 0x80181694.
                c.V0 = ps.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 << 3;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V1 = ps.ReadU32(c.At + 0x1678);
                c.V0 = ps.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 << 3;
                ps.WriteU32(c.S1 + 0x8, c.V1);
                c.V1 = ps.ReadU16(c.S1 + 0x2C);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At + 0x167C);
                c.V1 = c.V1 + 1;
                ps.WriteU32(c.S1 + 0xC, c.V0);
                ps.WriteU16(c.S1 + 0x2C, (ushort)c.V1);
            }
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.A0 = 0x80180000;
                    c.A0 += 0x950;
                    c.RA = 0x801BEE60;
                    InitializeEntity_no1(c, m);
                    c.V0 = 8;
                    ps.WriteU16(c.S1 + 0x54, (ushort)c.V0);
                    c.V0 = 1;
                    ps.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                    c.V0 = 0x8004;
                    ps.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    // Step 2 uses the block address saved at +0x7C in step 1. Through the block's
                    // pointer, +0x1A grows by 0x180 per call, and +0x14/+0xA follow the record's
                    // +2/+6.
                    c.S0 = ps.ReadU32(c.S1 + 0x7C);
                    c.V1 = ps.ReadU32(c.S0 + 0x0);
                    c.V0 = ps.ReadU16(c.V1 + 0x1A);
                    c.V0 = c.V0 + 0x180;
                    ps.WriteU16(c.V1 + 0x1A, (ushort)c.V0);
                    c.V1 = ps.ReadU32(c.S0 + 0x0);
                    c.V0 = ps.ReadU16(c.S1 + 0x2);
                    ps.WriteU16(c.V1 + 0x14, (ushort)c.V0);
                    c.V1 = ps.ReadU32(c.S0 + 0x0);
                    c.V0 = ps.ReadU16(c.S1 + 0x6);
                    c.A0 = c.S0;
                    ps.WriteU16(c.V1 + 0xA, (ushort)c.V0);
                    c.RA = 0x801BF008;
                    UnkPrimHelper_no1(c, m);
                    c.A0 = 0x80180000;
                    c.A0 += 0x16E8;
                    c.A1 = c.S1;
                    c.RA = 0x801BF018;
                    AnimateEntity_no1(c, m);
                    // A zero result from AnimateEntity_no1, called with 0x801816E8, clears +0x56.
                    if (c.V0 == 0)
                    {
                        ps.WriteU16(c.S1 + 0x56, (ushort)0);
                    }
                    c.A0 = 0x80180000;
                    c.A0 += 0x1668;
                    c.RA = 0x801BF034;
                    UnkCollisionFunc5_no1(c, m);
                    // A non-zero result from UnkCollisionFunc5_no1, given 0x80181668, destroys the
                    // record. Otherwise the word at +0xC, loaded in step 1, drops by 0x1000 on
                    // each surviving call.
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S1;
                        c.RA = 0x801BF044;
                        DestroyEntity_no1(c, m);
                    }
                    else
                    {
                        c.V0 = ps.ReadU32(c.S1 + 0xC);
                        c.V0 = c.V0 - 0x1000;
                        ps.WriteU32(c.S1 + 0xC, c.V0);
                    }
                }
            }
        }
        c.RA = ps.ReadU32(c.SP + 0x18);
        c.S1 = ps.ReadU32(c.SP + 0x14);
        c.S0 = ps.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
    }
}
