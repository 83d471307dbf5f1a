/*
 * Runs one update of an entity whose address arrives in A0 and stays in S3. It works through the
 * register fields of CpuContext and reads and writes memory through PSMemory. A countdown at +0xB0
 * and two flag checks can first force the state halfword at +0x2C to 7 or 0x10. The state then
 * indexes an address table whose entries are matched to handlers inside the method, and each
 * handler steps through a substep halfword at +0x2E. The setup handler creates nine child entities
 * at 0xBC-byte steps after the parent, links eight of them with the parent in a ring, and fills
 * four records of a linked list whose head is kept at +0x7C. Two 0x14-byte records at +0x88 and
 * +0x9C, assigned to S5 and S6 by the byte at +0x84, feed helper routines, and most paths end in a
 * shared tail that writes into that list.
 */
using System.IO.Compression;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Text.Json;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Numerics;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static unsafe partial class SoTN_are
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityPlateLord_are(CpuContext c, IMemory m)
    {
        // An IMemory that is not a PSMemory throws InvalidCastException here, before any register
        // is touched.
        PSMemory ps = (PSMemory)m;
        // The stores that follow fill the top of the new frame (SP+0x70 to SP+0x90); the matching
        // loads at L64 must use the same offsets.
        c.SP -= 0x98;
        ps.WriteU32(c.SP + 0x7C, c.S3);
        c.S3 = c.A0;
        ps.WriteU32(c.SP + 0x90, c.RA);
        ps.WriteU32(c.SP + 0x8C, c.S7);
        ps.WriteU32(c.SP + 0x88, c.S6);
        ps.WriteU32(c.SP + 0x84, c.S5);
        ps.WriteU32(c.SP + 0x80, c.S4);
        ps.WriteU32(c.SP + 0x78, c.S2);
        ps.WriteU32(c.SP + 0x74, c.S1);
        ps.WriteU32(c.SP + 0x70, c.S0);
        // Signed countdown at +0xB0. While it is nonzero, it loses one per call and the state-5/6
        // check below is skipped. The handler at L30 loads it with 0x50, so that check stays off
        // for the next 0x50 calls.
        c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0xB0);
        if (c.V0 == 0)
        {
            c.V1 = c.V0;
        }
        else
        {
            c.V1 = c.V0;
            c.V0 = c.V1 - 0x1;
            ps.WriteU16(c.S3 + 0xB0, (ushort)c.V0);
            goto L0;
        }
        // Only states 5 and 6 pass. Subtracting 5 turns them into 0 and 1, and any smaller state
        // wraps to a large unsigned value. Example: state 4 gives 0xFFFFFFFF, which is not below
        // 2.
        c.V0 = ps.ReadU16(c.S3 + 0x2C);
        c.V0 = c.V0 - 0x5;
        c.V0 = (uint)(c.V0 < 0x2 ? 1 : 0);
        if (c.V0 != 0)
        {
            // In state 5 or 6, a nonzero value in the low two bits of byte +0x48 plays sound 0x75F
            // and switches to state 7 with the substep cleared.
            c.V0 = ps.ReadU8(c.S3 + 0x48);
            c.V0 = c.V0 & 0x3;
            if (c.V0 != 0)
            {
                c.A0 = 0x75F;
                // Every call in this method is preceded by loading RA with a fixed return address,
                // so the register state seen by the callee includes it.
                c.RA = 0x801D09F4;
                PlaySfxPositional_are(c, m);
                c.V0 = 0x7;
                ps.WriteU16(c.S3 + 0x2E, (ushort)0);
                ps.WriteU16(c.S3 + 0x2C, (ushort)c.V0);
            }
        }
        L0: ;
        // Bit 0x100 of the word at +0x34 forces state 0x10 from any state below 0x10. A state
        // already at 0x10 or above is left alone, so the switch does not repeat while the state
        // stays there.
        c.V0 = ps.ReadU32(c.S3 + 0x34);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0)
        {
            c.V0 = ps.ReadU16(c.S3 + 0x2C);
            c.V0 = (uint)(c.V0 < 0x10 ? 1 : 0);
            if (c.V0 != 0)
            {
                // Byte +0x87 records where the forced switch came from: 0 when the state was 5 or
                // 6, and 1 otherwise. The handler at L56 reads it to decide whether to advance its
                // substep.
                c.V0 = ps.ReadU16(c.S3 + 0x2C);
                c.V0 = c.V0 - 0x5;
                c.V0 = (uint)(c.V0 < 0x2 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0x1;
                }
                else
                {
                    c.V0 = 0x1;
                    ps.WriteU8(c.S3 + 0x87, (byte)0);
                    goto L1;
                }
                ps.WriteU8(c.S3 + 0x87, (byte)c.V0);
                L1: ;
                // The new state and substep are written before sound 0x760 is played.
                c.A0 = 0x760;
                c.V0 = 0x10;
                ps.WriteU16(c.S3 + 0x2E, (ushort)0);
                ps.WriteU16(c.S3 + 0x2C, (ushort)c.V0);
                c.RA = 0x801D0A60;
                PlaySfxPositional_are(c, m);
            }
        }
        // States 0 through 0x10 index the four-byte address table at 0x801B5804. A state of 0x11
        // or more skips the whole dispatch and runs only the shared tail at L63. Example: state 2
        // reads the entry at 0x801B580C.
        c.V1 = ps.ReadU16(c.S3 + 0x2C);
        c.V0 = (uint)(c.V1 < 0x11 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At + 0x5804);
            uint b = c.V0;
            // Each table entry is compared with the known handler addresses by a two-level split,
            // and a match jumps to the label inside this method. The entry 0x801D2138 goes
            // straight to the shared tail.
            if (b <= 0x801D1720)
            {
                if (b <= 0x801D0E00)
                {
                    if (b == 0x801D0A8C) { goto L2; }
                    if (b == 0x801D0DC4) { goto L3; }
                    if (b == 0x801D0E00) { goto L5; }
                }
                else
                {
                    if (b == 0x801D0F54) { goto L11; }
                    if (b == 0x801D133C) { goto L18; }
                    if (b == 0x801D1720) { goto L30; }
                }
            }
            else if (b <= 0x801D1C70)
            {
                if (b == 0x801D1838) { goto L36; }
                if (b == 0x801D1ABC) { goto L43; }
                if (b == 0x801D1C70) { goto L47; }
            }
            else
            {
                if (b == 0x801D1DD8) { goto L49; }
                if (b == 0x801D1E90) { goto L52; }
                if (b == 0x801D2138) { goto L63; }
            }
            // An entry that matches none of the known addresses is run through Dispatcher.Call.
            // The method then returns at once, without the shared tail and without the register
            // restore at L64.
            Dispatcher.Call(c, m, c.V0);
            return;
            L2: ;
            // Setup handler. InitializeEntity_are receives the address 0x80180C54. Then the
            // halfword at +0x14 is set to the inverse of bit 0 of GetSideToPlayer_are's result: a
            // result with bit 0 set stores 0, and a clear bit stores 1.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xC54;
            c.RA = 0x801D0A9C;
            InitializeEntity_are(c, m);
            c.RA = 0x801D0AA4;
            GetSideToPlayer_are(c, m);
            c.A0 = 0x4;
            c.V0 = c.V0 & 0x1;
            c.V0 = c.V0 ^ 0x1;
            ps.WriteU16(c.S3 + 0x14, (ushort)c.V0);
            // Fixed starting values: +0x56 = 3, +0x24 = 0xB0, byte +0x46 = 0xC, byte +0x47 = 0x14,
            // and +0x12 = 0x14. A0 is already 4 for the indirect call below.
            c.V0 = 0x3;
            ps.WriteU16(c.S3 + 0x56, (ushort)c.V0);
            c.V0 = 0xB0;
            ps.WriteU16(c.S3 + 0x24, (ushort)c.V0);
            c.V0 = 0xC;
            ps.WriteU8(c.S3 + 0x46, (byte)c.V0);
            c.V0 = 0x14;
            ps.WriteU8(c.S3 + 0x47, (byte)c.V0);
            c.V0 = 0x14;
            ps.WriteU16(c.S3 + 0x12, (ushort)c.V0);
            // The routine whose address is stored at 0x8003C7B8 is called through Dispatcher.Call
            // with A0 = A1 = 4. Its result is sign-extended from 16 bits and used as an index, and
            // -1 marks the failure case.
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x4;
            c.RA = 0x801D0AF0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            // On -1, the entity passes itself to DestroyEntity_are and jumps straight to the
            // register restore, skipping all child creation and the shared tail.
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                c.A0 = c.S3;
                c.RA = 0x801D0B0C;
                DestroyEntity_are(c, m);
                goto L64;
            }
            // The index is scaled by 52 with shifts and adds: ((i*2+i)*4+i)*4 = 52i, so S1 =
            // 0x80086FEC + 52i. Example: index 2 gives 0x80086FEC + 0x68 = 0x80087054.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S1 = c.V0 + c.V1;
            c.V1 = 0x800000;
            // The index is kept at +0x64, the record address at +0x7C, and bit 0x800000 is set in
            // the word at +0x34. A0, A1, A2 and V1 are loaded with 0x227, 0x82, 0x7A and 0xAF so
            // that several records below can reuse them.
            ps.WriteU32(c.S3 + 0x64, c.A0);
            c.A0 = 0x227;
            c.A2 = 0x7A;
            c.V0 = ps.ReadU32(c.S3 + 0x34);
            c.A1 = 0x82;
            ps.WriteU32(c.S3 + 0x7C, c.S1);
            c.V0 = c.V0 | c.V1;
            c.V1 = 0xAF;
            ps.WriteU32(c.S3 + 0x34, c.V0);
            // Four records are filled in turn. After each one, its first word is read as the
            // address of the next, so the list starting here must already hold at least four
            // linked records.
            c.V0 = 0x19;
            ps.WriteU8(c.S1 + 0xD, (byte)c.V0);
            c.V0 = 0x22;
            ps.WriteU8(c.S1 + 0x19, (byte)c.V0);
            c.V0 = 0x6D;
            ps.WriteU8(c.S1 + 0x24, (byte)c.V0);
            c.V0 = 0x25;
            ps.WriteU8(c.S1 + 0x25, (byte)c.V0);
            c.V0 = 0x77;
            ps.WriteU8(c.S1 + 0x30, (byte)c.V0);
            c.V0 = 0x2E;
            ps.WriteU16(c.S1 + 0xE, (ushort)c.A0);
            ps.WriteU16(c.S1 + 0x26, (ushort)c.V1);
            ps.WriteU8(c.S1 + 0xC, (byte)c.A2);
            ps.WriteU8(c.S1 + 0x18, (byte)c.A1);
            ps.WriteU8(c.S1 + 0x31, (byte)c.V0);
            // Moves to the second record by following the link in the first word. Its +0xE gets
            // 0x228, and pairs of bytes receive the same value: 0x24 at +0x24 and +0xC, and 0x34
            // at +0x30 and +0x18.
            c.S1 = ps.ReadU32(c.S1);
            c.V0 = 0x228;
            ps.WriteU16(c.S1 + 0xE, (ushort)c.V0);
            c.V0 = 0x24;
            ps.WriteU8(c.S1 + 0x24, (byte)c.V0);
            ps.WriteU8(c.S1 + 0xC, (byte)c.V0);
            c.V0 = 0x34;
            ps.WriteU8(c.S1 + 0x30, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x18, (byte)c.V0);
            c.V0 = 0x39;
            ps.WriteU8(c.S1 + 0x19, (byte)c.V0);
            ps.WriteU8(c.S1 + 0xD, (byte)c.V0);
            c.V0 = 0x57;
            ps.WriteU16(c.S1 + 0x26, (ushort)c.V1);
            ps.WriteU8(c.S1 + 0x31, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x25, (byte)c.V0);
            // Third record. It reuses A0 (0x227) at +0xE, V1 (0xAF) was already written to the
            // second record's +0x26, and A2 and A1 supply bytes +0x18 and +0x30.
            c.S1 = ps.ReadU32(c.S1);
            c.V0 = 0xB1;
            ps.WriteU16(c.S1 + 0x26, (ushort)c.V0);
            c.V0 = 0x6B;
            ps.WriteU8(c.S1 + 0xC, (byte)c.V0);
            c.V0 = 0x73;
            ps.WriteU8(c.S1 + 0x24, (byte)c.V0);
            c.V0 = 0x2;
            ps.WriteU16(c.S1 + 0xE, (ushort)c.A0);
            ps.WriteU8(c.S1 + 0x18, (byte)c.A2);
            ps.WriteU8(c.S1 + 0x30, (byte)c.A1);
            ps.WriteU8(c.S1 + 0x19, (byte)c.V0);
            ps.WriteU8(c.S1 + 0xD, (byte)c.V0);
            c.V0 = 0xF;
            ps.WriteU8(c.S1 + 0x31, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x25, (byte)c.V0);
            // Fourth record. Its +0xE gets 0x226, and the same values go into the byte pairs
            // +0x19/+0xD and +0x31/+0x25.
            c.S1 = ps.ReadU32(c.S1);
            c.V0 = 0x226;
            ps.WriteU16(c.S1 + 0xE, (ushort)c.V0);
            c.V0 = 0xB2;
            ps.WriteU16(c.S1 + 0x26, (ushort)c.V0);
            c.V0 = 0x36;
            ps.WriteU8(c.S1 + 0xC, (byte)c.V0);
            c.V0 = 0x47;
            ps.WriteU8(c.S1 + 0x18, (byte)c.V0);
            c.V0 = 0x3F;
            ps.WriteU8(c.S1 + 0x24, (byte)c.V0);
            c.V0 = 0x4F;
            ps.WriteU8(c.S1 + 0x30, (byte)c.V0);
            c.V0 = 0x3B;
            ps.WriteU8(c.S1 + 0x19, (byte)c.V0);
            ps.WriteU8(c.S1 + 0xD, (byte)c.V0);
            c.V0 = 0x59;
            ps.WriteU8(c.S1 + 0x31, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x25, (byte)c.V0);
            // Walks the whole list from +0x7C until a null link, writing 0x13 to +0x1A and 2 to
            // +0x32 of every record. A null head skips the loop entirely.
            c.S1 = ps.ReadU32(c.S3 + 0x7C);
            if (c.S1 == 0)
            {
                c.V1 = 0x13;
            }
            else
            {
                c.V1 = 0x13;
                c.V0 = 0x2;
                do
                {
                    // Interrupts.Poll is called once in every iteration of each loop in this
                    // method.
                    Interrupts.Poll(c, m);
                    ps.WriteU16(c.S1 + 0x1A, (ushort)c.V1);
                    ps.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                    c.S1 = ps.ReadU32(c.S1);
                } while (c.S1 != 0);
            }
            // Creates nine child entities at self+0xBC through self+0x69C in 0xBC steps. A0
            // carries the types 0x46, 0x46, 0x47, 0x48, 0x49, 0x48, 0x48, 0x48 and 0x4A in that
            // order, A1 carries the parent, and A2 the child's address.
            c.S2 = c.S3 + 0xBC;
            c.A0 = 0x46;
            c.A1 = c.S3;
            c.A2 = c.S2;
            c.S0 = 0x80180000;
            c.S0 = c.S0 + 0x2D20;
            // +0x88 and +0x9C begin two 0x14-byte records. The first word holds a child's address,
            // +4 and +6 hold halfword values, and +0x10 holds a table address: 0x80182D20 for the
            // first record and 0x80182D28, eight bytes on, for the second.
            ps.WriteU32(c.S3 + 0x88, c.A2);
            ps.WriteU32(c.S3 + 0x98, c.S0);
            c.RA = 0x801D0CB4;
            CreateEntityFromEntity_are(c, m);
            c.S2 = c.S3 + 0x178;
            c.A0 = 0x46;
            c.A1 = c.S3;
            c.A2 = c.S2;
            c.S0 = c.S0 + 0x8;
            // Each halfword write at child+0x30 comes after that child's create call. The first
            // two children get 0 and 1, and the type-0x48 children at +0x2F0, +0x468, +0x524 and
            // +0x5E0 get 0, 1, 2 and 3.
            ps.WriteU16(c.S3 + 0xEC, (ushort)0);
            ps.WriteU32(c.S3 + 0x9C, c.A2);
            ps.WriteU32(c.S3 + 0xAC, c.S0);
            c.RA = 0x801D0CD8;
            CreateEntityFromEntity_are(c, m);
            c.A0 = 0x47;
            c.A1 = c.S3;
            c.A2 = c.S3 + 0x234;
            c.S0 = 0x1;
            ps.WriteU16(c.S3 + 0x1A8, (ushort)c.S0);
            c.RA = 0x801D0CF0;
            CreateEntityFromEntity_are(c, m);
            c.A0 = 0x48;
            c.A1 = c.S3;
            c.A2 = c.S3 + 0x2F0;
            c.RA = 0x801D0D00;
            CreateEntityFromEntity_are(c, m);
            c.A0 = 0x49;
            c.A1 = c.S3;
            c.A2 = c.S3 + 0x3AC;
            ps.WriteU16(c.S3 + 0x320, (ushort)0);
            c.RA = 0x801D0D14;
            CreateEntityFromEntity_are(c, m);
            c.A0 = 0x48;
            c.A1 = c.S3;
            c.A2 = c.S3 + 0x468;
            c.RA = 0x801D0D24;
            CreateEntityFromEntity_are(c, m);
            c.A0 = 0x48;
            c.A1 = c.S3;
            c.A2 = c.S3 + 0x524;
            ps.WriteU16(c.S3 + 0x498, (ushort)c.S0);
            c.RA = 0x801D0D38;
            CreateEntityFromEntity_are(c, m);
            c.A0 = 0x48;
            c.A1 = c.S3;
            c.A2 = c.S3 + 0x5E0;
            c.V0 = 0x2;
            ps.WriteU16(c.S3 + 0x554, (ushort)c.V0);
            c.RA = 0x801D0D50;
            CreateEntityFromEntity_are(c, m);
            c.A0 = 0x4A;
            c.A1 = c.S3;
            c.A2 = c.S3 + 0x69C;
            c.V0 = 0x3;
            ps.WriteU16(c.S3 + 0x60C, (ushort)c.V0);
            c.RA = 0x801D0D68;
            CreateEntityFromEntity_are(c, m);
            // Links the parent and the first seven children. Each block gets its successor (0xBC
            // ahead) at +0x60 and the parent at +0x5C. S4 runs from 1 to 8, so eight blocks are
            // written and S2 ends at self+0x5E0.
            c.S2 = c.S3;
            c.S4 = 0;
            c.S4 = c.S4 + 0x1;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.S2 + 0xBC;
                ps.WriteU32(c.S2 + 0x60, c.V0);
                ps.WriteU32(c.S2 + 0x5C, c.S3);
                c.S2 = c.V0;
                c.V0 = (uint)((int)c.S4 < 8 ? 1 : 0);
                if (c.V0 == 0) { break; }
                c.S4 = c.S4 + 0x1;
            }
            // Adding and then subtracting 1 leaves S4 at 8.
            c.S4 = c.S4 + 0x1;
            c.S4 = c.S4 - 0x1;
            c.V0 = 0xFFFFFF00;
            // The eighth child points back to the parent at +0x60, closing a ring of nine blocks;
            // the ninth child at +0x69C is not part of it. The parent's own +0x5C is then set to
            // 0.
            ps.WriteU32(c.S2 + 0x60, c.S3);
            ps.WriteU32(c.S2 + 0x5C, c.S3);
            // Starting halfwords for the two records: +0xA0 = -0x100, +0xA2 = -0xE0, +0x8C = 0x1C0
            // and +0x8E = -0x40. The selector byte at +0x84 starts at 0.
            ps.WriteU16(c.S3 + 0xA0, (ushort)c.V0);
            c.V0 = 0xFFFFFF20;
            ps.WriteU16(c.S3 + 0xA2, (ushort)c.V0);
            c.V0 = 0x1C0;
            ps.WriteU16(c.S3 + 0x8C, (ushort)c.V0);
            c.V0 = 0xFFFFFFC0;
            ps.WriteU32(c.S3 + 0x5C, 0);
            ps.WriteU8(c.S3 + 0x84, 0);
            ps.WriteU16(c.S3 + 0x8E, (ushort)c.V0);
            // Handler that setup also falls into. A set +0x84 puts the +0x88 record in S5 and the
            // +0x9C record in S6, and a clear one swaps them; this choice recurs in most handlers
            // below. S5 goes to func_us_801D26CC_are and S6 to func_us_801D274C_are, and the state
            // becomes 2.
            L3: ;
            c.V0 = ps.ReadU8(c.S3 + 0x84);
            if (c.V0 != 0)
            {
                c.S5 = c.S3 + 0x88;
            }
            else
            {
                c.S5 = c.S3 + 0x88;
                c.S5 = c.S3 + 0x9C;
                c.S6 = c.S3 + 0x88;
                goto L4;
            }
            c.S6 = c.S3 + 0x9C;
            L4: ;
            c.A0 = c.S5;
            c.RA = 0x801D0DEC;
            func_us_801D26CC_are(c, m);
            c.A0 = c.S6;
            c.RA = 0x801D0DF4;
            func_us_801D274C_are(c, m);
            c.V0 = 0x2;
            ps.WriteU16(c.S3 + 0x2C, (ushort)c.V0);
            goto L63;
            // Two-substep handler. S5 follows +0x84 as above. Substeps 0 and 1 adjust the word at
            // +0x4, and any other substep jumps straight to the two func_us_801D27C4_are calls.
            L5: ;
            c.V0 = ps.ReadU8(c.S3 + 0x84);
            if (c.V0 != 0)
            {
                c.S5 = c.S3 + 0x88;
            }
            else
            {
                c.S5 = c.S3 + 0x88;
                c.S5 = c.S3 + 0x9C;
            }
            c.V1 = ps.ReadU16(c.S3 + 0x2E);
            if (c.V1 == 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                if (c.V1 == c.V0)
                {
                    c.A0 = c.S3 + 0x88;
                    goto L6;
                }
                c.A0 = c.S3 + 0x88;
                goto L9;
            }
            // Substep 0 computes the S5 child's +0x6 minus self's +0x6 as signed halfwords. While
            // the gap is under 0x2E, it takes 0x2000 from self's word at +0x4; at 0x2E or more, it
            // moves to substep 1. Example: a gap of 0x30 moves to substep 1 without touching +0x4.
            c.S2 = ps.ReadU32(c.S5);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x6);
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 0x6);
            c.S1 = c.V0 - c.V1;
            c.V0 = (uint)((int)c.S1 < 0x2E ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU32(c.S3 + 0x4);
                c.V0 = c.V0 - 0x2000;
                ps.WriteU32(c.S3 + 0x4, c.V0);
                goto L8;
            }
            c.V0 = ps.ReadU16(c.S3 + 0x2E);
            c.V0 = c.V0 + 0x1;
            goto L7;
            // Substep 1 adds 0x2000 to +0x4 while the gap is 0x2C or more and returns to substep 0
            // below that. The two limits, 0x2E and 0x2C, differ by 2.
            L6: ;
            c.S2 = ps.ReadU32(c.S5);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x6);
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 0x6);
            c.S1 = c.V0 - c.V1;
            c.V0 = (uint)((int)c.S1 < 0x2C ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU32(c.S3 + 0x4);
                c.V0 = c.V0 + 0x2000;
                ps.WriteU32(c.S3 + 0x4, c.V0);
                goto L8;
            }
            c.V0 = ps.ReadU16(c.S3 + 0x2E);
            c.V0 = c.V0 - 0x1;
            L7: ;
            ps.WriteU16(c.S3 + 0x2E, (ushort)c.V0);
            L8: ;
            // Both records then go through func_us_801D27C4_are: +0x88 with A1 = 0 and +0x9C with
            // A1 = 1.
            c.A0 = c.S3 + 0x88;
            L9: ;
            c.A1 = 0;
            c.RA = 0x801D0EC4;
            func_us_801D27C4_are(c, m);
            c.A0 = c.S3 + 0x9C;
            c.A1 = 0x1;
            c.RA = 0x801D0ED0;
            func_us_801D27C4_are(c, m);
            // The horizontal range is 0x100, narrowed to 0x80 when this handler runs while the
            // state is 2.
            c.V1 = ps.ReadU16(c.S3 + 0x2C);
            c.V0 = 0x2;
            if (c.V1 != c.V0)
            {
                c.S1 = 0x100;
            }
            else
            {
                c.S1 = 0x100;
                c.S1 = 0x80;
            }
            // Both distance results are compared as signed values. The handler ends unless the
            // vertical distance is under 0x40 and the horizontal one is under the range. On a hit,
            // +0x80 = 0x80, the substep is cleared, and the state becomes 6 under 0x60 or 5
            // otherwise. Example: 0x50 gives 6; 0x70 with range 0x100 gives 5.
            c.RA = 0x801D0EEC;
            GetDistanceToPlayerY_are(c, m);
            c.V0 = (uint)((int)c.V0 < 0x40 ? 1 : 0);
            if (c.V0 == 0) { goto L63; }
            c.RA = 0x801D0F00;
            GetDistanceToPlayerX_are(c, m);
            c.S0 = c.V0;
            c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0x80;
                goto L63;
            }
            c.V0 = 0x80;
            ps.WriteU16(c.S3 + 0x80, (ushort)c.V0);
            c.V0 = (uint)((int)c.S0 < 0x60 ? 1 : 0);
            if (c.V0 == 0)
            {
                ps.WriteU16(c.S3 + 0x2E, (ushort)0);
            }
            else
            {
                ps.WriteU16(c.S3 + 0x2E, (ushort)0);
                c.V0 = 0x6;
                goto L10;
            }
            c.V0 = 0x5;
            L10: ;
            ps.WriteU16(c.S3 + 0x2C, (ushort)c.V0);
            // If the stored +0x14 equals bit 0 of a fresh GetSideToPlayer_are result, state 4
            // replaces the 5 or 6 just written.
            c.S0 = ps.ReadU16(c.S3 + 0x14);
            c.RA = 0x801D0F3C;
            GetSideToPlayer_are(c, m);
            c.V0 = c.V0 & 0x1;
            if (c.S0 != c.V0)
            {
                c.V0 = 0x4;
                goto L63;
            }
            c.V0 = 0x4;
            ps.WriteU16(c.S3 + 0x2E, (ushort)0);
            ps.WriteU16(c.S3 + 0x2C, (ushort)c.V0);
            goto L63;
            L11: ;
            // Handler paired with L18, which has the same layout but different constants. It first
            // calls StepTowards_are with the address self+0x2E4, the value 0x7C0 and the amount
            // 0x20.
            c.A0 = c.S3 + 0x2E4;
            c.A1 = 0x7C0;
            c.A2 = 0x20;
            c.RA = 0x801D0F64;
            StepTowards_are(c, m);
            // Byte +0x86 is a direction flag for the halfword at +0x2CC (the third child's +0x98).
            // While the flag is set, the halfword falls by 4 until it is below 0x200; while clear,
            // it rises by 4 until it reaches 0x241 or more. Example: 0x23C steps to 0x240 and
            // keeps rising; the next step to 0x244 sets the flag.
            c.V0 = ps.ReadU8(c.S3 + 0x86);
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU16(c.S3 + 0x2CC);
                c.V0 = c.V0 - 0x4;
                ps.WriteU16(c.S3 + 0x2CC, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 0x200 ? 1 : 0);
                if (c.V0 != 0)
                {
                    ps.WriteU8(c.S3 + 0x86, (byte)0);
                }
            }
            else
            {
                c.V0 = ps.ReadU16(c.S3 + 0x2CC);
                c.V0 = c.V0 + 0x4;
                ps.WriteU16(c.S3 + 0x2CC, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 0x241 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0x1;
                    ps.WriteU8(c.S3 + 0x86, (byte)c.V0);
                }
            }
            // S0 is the signed halfword at 0x8007308E plus self's signed +0x2. The halfword pair
            // at 0x80182D30 + 4 * (+0x30) supplies two limits. With +0x14 clear, the test is S0
            // below the first; with it set, the second below S0. Passing sets substep 1 and state
            // 6 and ends the handler.
            c.A0 = 0x80070000;
            c.A0 = (uint)(short)ps.ReadU16(c.A0 + 0x308E);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x2);
            c.V0 = ps.ReadU16(c.S3 + 0x30);
            c.S0 = c.A0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x2D30;
            c.A0 = ps.ReadU16(c.S3 + 0x14);
            if (c.A0 == 0)
            {
                c.V0 = c.V0 + c.V1;
            }
            else
            {
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x2);
                c.V0 = (uint)((int)c.V0 < (int)c.S0 ? 1 : 0);
                goto L12;
            }
            c.V0 = (uint)(short)ps.ReadU16(c.V0);
            c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
            L12: ;
            if (c.V0 == 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                ps.WriteU16(c.S3 + 0x2E, (ushort)c.V0);
                c.V0 = 0x6;
                ps.WriteU16(c.S3 + 0x2C, (ushort)c.V0);
                goto L63;
            }
            // Substep 0 loads +0x80 with 0x40 and continues as substep 1 in the same call.
            // Substeps 2 and 3 go to L14 and L15, and anything higher goes straight to the +0x80
            // check at L17.
            c.V1 = ps.ReadU16(c.S3 + 0x2E);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0) { goto L17; }
                }
                else
                {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x3;
                        goto L14;
                    }
                    c.V0 = 0x3;
                    if (c.V1 == c.V0)
                    {
                        c.S5 = c.S3 + 0x9C;
                        goto L15;
                    }
                    c.S5 = c.S3 + 0x9C;
                    goto L17;
                }
                c.V0 = ps.ReadU16(c.S3 + 0x2E);
                c.V1 = 0x40;
                ps.WriteU16(c.S3 + 0x80, (ushort)c.V1);
                c.V0 = c.V0 + 0x1;
                ps.WriteU16(c.S3 + 0x2E, (ushort)c.V0);
            }
            // Substep 1. When the S6 child's byte +0x85 is set, the S5 child's is checked too.
            // Both set moves to substep 2; only S6's set flips +0x84. S5 and S6 were chosen before
            // the flip, so the new assignment takes effect on the next call.
            c.V0 = ps.ReadU8(c.S3 + 0x84);
            if (c.V0 != 0)
            {
                c.S5 = c.S3 + 0x88;
            }
            else
            {
                c.S5 = c.S3 + 0x88;
                c.S5 = c.S3 + 0x9C;
                c.S6 = c.S3 + 0x88;
                goto L13;
            }
            c.S6 = c.S3 + 0x9C;
            L13: ;
            c.S2 = ps.ReadU32(c.S6);
            c.V0 = ps.ReadU8(c.S2 + 0x85);
            if (c.V0 != 0)
            {
                c.S2 = ps.ReadU32(c.S5);
                c.V0 = ps.ReadU8(c.S2 + 0x85);
                if (c.V0 != 0)
                {
                    c.V0 = ps.ReadU16(c.S3 + 0x2E);
                    c.V0 = c.V0 + 0x1;
                    goto L16;
                }
                c.V0 = ps.ReadU8(c.S3 + 0x84);
                c.V0 = c.V0 ^ 0x1;
                ps.WriteU8(c.S3 + 0x84, (byte)c.V0);
            }
            // While +0x84 is 1, the S5 record's +4 and +6 are stepped toward 0x200 and 0x100 by 8.
            // The S6 record's +4 and +6 are stepped toward 0 by 0x10 in either case, and then each
            // record goes to its helper.
            c.V1 = ps.ReadU8(c.S3 + 0x84);
            c.V0 = 0x1;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S6 + 0x4;
            }
            else
            {
                c.A0 = c.S6 + 0x4;
                c.A0 = c.S5 + 0x4;
                c.A1 = 0x200;
                c.A2 = 0x8;
                c.RA = 0x801D1110;
                StepTowards_are(c, m);
                c.A0 = c.S5 + 0x6;
                c.A1 = 0x100;
                c.A2 = 0x8;
                c.RA = 0x801D1120;
                StepTowards_are(c, m);
                c.A0 = c.S6 + 0x4;
            }
            c.A1 = 0;
            c.A2 = 0x10;
            c.RA = 0x801D1130;
            StepTowards_are(c, m);
            c.A0 = c.S6 + 0x6;
            c.A1 = 0;
            c.A2 = 0x10;
            c.RA = 0x801D1140;
            StepTowards_are(c, m);
            c.A0 = c.S5;
            c.RA = 0x801D1148;
            func_us_801D26CC_are(c, m);
            c.A0 = c.S6;
            c.RA = 0x801D1150;
            func_us_801D274C_are(c, m);
            goto L17;
            L14: ;
            // Substep 2 sets +0x84 to 1 and steps +0x8C toward 0xE0 and +0x8E toward -0x100 by
            // 0x18, summing the two returns in S1. The word at self+0x0 is saved before
            // func_us_801D26CC_are so that any change the call makes can be measured.
            c.S5 = c.S3 + 0x88;
            c.S6 = c.S3 + 0x9C;
            c.A0 = c.S3 + 0x8C;
            c.A1 = 0xE0;
            c.A2 = 0x18;
            c.S0 = ps.ReadU32(c.S3 + 0x0);
            c.V0 = 0x1;
            ps.WriteU8(c.S3 + 0x84, (byte)c.V0);
            c.RA = 0x801D117C;
            StepTowards_are(c, m);
            c.S1 = c.V0;
            c.A0 = c.S3 + 0x8E;
            c.A1 = 0xFFFFFF00;
            c.A2 = 0x18;
            c.RA = 0x801D1190;
            StepTowards_are(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S5;
            c.RA = 0x801D119C;
            func_us_801D26CC_are(c, m);
            // The +0x9C record's child gets the same change added to its own word at +0x0 that
            // self's +0x0 just received.
            c.S2 = ps.ReadU32(c.S3 + 0x9C);
            c.V0 = ps.ReadU32(c.S3 + 0x0);
            c.V1 = ps.ReadU32(c.S2 + 0x0);
            c.S0 = c.V0 - c.S0;
            c.A0 = c.S0 + c.V1;
            ps.WriteU32(c.S2 + 0x0, c.A0);
            // The gap (child +0x2 minus self +0x2) is negated when +0x14 is set, so one test
            // serves both values of +0x14. At 7 or more, the child's +0x0 changes by -0x20000, or
            // by +0x20000 when +0x14 is set. Under 7, S1 gains one instead.
            c.V1 = (uint)(short)ps.ReadU16(c.S2 + 0x2);
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x2);
            c.A1 = ps.ReadU16(c.S3 + 0x14);
            if (c.A1 == 0)
            {
                c.S0 = c.V1 - c.V0;
            }
            else
            {
                c.S0 = c.V1 - c.V0;
                c.S0 = 0 - c.S0;
            }
            c.V0 = (uint)((int)c.S0 < 0x7 ? 1 : 0);
            if (c.V0 == 0)
            {
                if (c.A1 == 0)
                {
                    c.V0 = 0xFFFE0000;
                }
                else
                {
                    c.V0 = 0xFFFE0000;
                    c.V0 = 0x20000;
                }
                c.V0 = c.A0 + c.V0;
                ps.WriteU32(c.S2 + 0x0, c.V0);
            }
            else
            {
                c.S1 = c.S1 + 0x1;
            }
            c.A0 = c.S6;
            c.A1 = 0x1;
            c.RA = 0x801D1204;
            func_us_801D27C4_are(c, m);
            // S1 is 3 only when the two step returns sum to 2 and the gap test passed. Then sound
            // 0x647 plays, +0x84 flips and the substep advances to 3.
            c.V0 = 0x3;
            if (c.S1 != c.V0) { goto L17; }
            c.A0 = 0x647;
            c.RA = 0x801D1218;
            PlaySfxPositional_are(c, m);
            c.V1 = ps.ReadU16(c.S3 + 0x2E);
            c.V0 = ps.ReadU8(c.S3 + 0x84);
            c.V1 = c.V1 + 0x1;
            c.V0 = c.V0 ^ 0x1;
            ps.WriteU8(c.S3 + 0x84, (byte)c.V0);
            ps.WriteU16(c.S3 + 0x2E, (ushort)c.V1);
            goto L17;
            L15: ;
            // Substep 3 mirrors substep 2 for the +0x88 child. It clears +0x84, steps +0xA0 toward
            // -0x140 and +0xA2 toward -0x80 by 0x10, and passes self's +0x0 change on to the
            // child.
            c.S6 = c.S3 + 0x88;
            c.A0 = c.S3 + 0xA0;
            c.A1 = 0xFFFFFEC0;
            c.S0 = ps.ReadU32(c.S3 + 0x0);
            c.A2 = 0x10;
            ps.WriteU8(c.S3 + 0x84, (byte)0);
            c.RA = 0x801D1250;
            StepTowards_are(c, m);
            c.S1 = c.V0;
            c.A0 = c.S3 + 0xA2;
            c.A1 = 0xFFFFFF80;
            c.A2 = 0x10;
            c.RA = 0x801D1264;
            StepTowards_are(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S5;
            c.RA = 0x801D1270;
            func_us_801D26CC_are(c, m);
            c.S2 = ps.ReadU32(c.S3 + 0x88);
            c.V0 = ps.ReadU32(c.S3 + 0x0);
            c.V1 = ps.ReadU32(c.S2 + 0x0);
            c.S0 = c.V0 - c.S0;
            c.A0 = c.S0 + c.V1;
            ps.WriteU32(c.S2 + 0x0, c.A0);
            // Here the gap is self +0x2 minus child +0x2. Under 0x16, the child's +0x0 changes by
            // 0xFFFE8000 (that is, -0x18000), or by +0x18000 when +0x14 is set; both values come
            // from OR-ing 0x8000 into 0xFFFE0000 or 0x10000.
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x2);
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 0x2);
            c.A1 = ps.ReadU16(c.S3 + 0x14);
            if (c.A1 == 0)
            {
                c.S0 = c.V1 - c.V0;
            }
            else
            {
                c.S0 = c.V1 - c.V0;
                c.S0 = 0 - c.S0;
            }
            c.V0 = (uint)((int)c.S0 < 0x16 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.A1 == 0)
                {
                    c.V0 = 0xFFFE0000;
                }
                else
                {
                    c.V0 = 0xFFFE0000;
                    c.V0 = 0x10000;
                }
                c.V0 = c.V0 | 0x8000;
                c.V0 = c.A0 + c.V0;
                ps.WriteU32(c.S2 + 0x0, c.V0);
            }
            else
            {
                c.S1 = c.S1 + 0x1;
            }
            c.A0 = c.S6;
            c.A1 = 0;
            c.RA = 0x801D12DC;
            func_us_801D27C4_are(c, m);
            // On a count of 3, +0x84 flips, sound 0x779 plays and the substep drops back to 2.
            // Substeps 2 and 3 keep alternating until the +0x80 count runs out.
            c.V0 = 0x3;
            if (c.S1 != c.V0)
            {
                c.A0 = 0x779;
                goto L17;
            }
            c.A0 = 0x779;
            c.V0 = ps.ReadU8(c.S3 + 0x84);
            c.V0 = c.V0 ^ 0x1;
            ps.WriteU8(c.S3 + 0x84, (byte)c.V0);
            c.RA = 0x801D12FC;
            PlaySfxPositional_are(c, m);
            c.V0 = ps.ReadU16(c.S3 + 0x2E);
            c.V0 = c.V0 - 0x1;
            L16: ;
            ps.WriteU16(c.S3 + 0x2E, (ushort)c.V0);
            L17: ;
            // Every substep of this handler ends here. A nonzero +0x80 loses one and the handler
            // ends. At zero, the substep is cleared and the state becomes 4 when +0x14 equals
            // GetSideToPlayer_are's bit 0, and 9 otherwise. Example: 0x40 loaded in substep 0 is
            // used up after 0x40 decrements.
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x80);
            if (c.V0 != 0)
            {
                c.V1 = c.V0;
                goto L26;
            }
            c.V1 = c.V0;
            c.S0 = ps.ReadU16(c.S3 + 0x14);
            ps.WriteU16(c.S3 + 0x2E, (ushort)0);
            c.RA = 0x801D1328;
            GetSideToPlayer_are(c, m);
            c.V0 = c.V0 & 0x1;
            if (c.S0 == c.V0)
            {
                c.V0 = 0x4;
                goto L28;
            }
            c.V0 = 0x4;
            c.V0 = 0x9;
            goto L29;
            L18: ;
            // Counterpart of the L11 handler. +0x2E4 steps toward 0x800. The +0x2CC swing uses
            // steps of 8 between below 0x180 and 0x201 or more. The limit test uses the opposite
            // comparison for each value of +0x14 and leads to state 5, and substeps 2 and 3 go to
            // L21 and L23.
            c.A0 = c.S3 + 0x2E4;
            c.A1 = 0x800;
            c.A2 = 0x20;
            c.RA = 0x801D134C;
            StepTowards_are(c, m);
            c.V0 = ps.ReadU8(c.S3 + 0x86);
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU16(c.S3 + 0x2CC);
                c.V0 = c.V0 - 0x8;
                ps.WriteU16(c.S3 + 0x2CC, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 0x180 ? 1 : 0);
                if (c.V0 != 0)
                {
                    ps.WriteU8(c.S3 + 0x86, (byte)0);
                }
            }
            else
            {
                c.V0 = ps.ReadU16(c.S3 + 0x2CC);
                c.V0 = c.V0 + 0x8;
                ps.WriteU16(c.S3 + 0x2CC, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 0x201 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0x1;
                    ps.WriteU8(c.S3 + 0x86, (byte)c.V0);
                }
            }
            // With +0x14 clear, the test is the pair's second limit below S0; with it set, S0
            // below the first limit. Passing sets substep 1 and state 5 and ends the handler.
            c.A0 = 0x80070000;
            c.A0 = (uint)(short)ps.ReadU16(c.A0 + 0x308E);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x2);
            c.V0 = ps.ReadU16(c.S3 + 0x30);
            c.S0 = c.A0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x2D30;
            c.A0 = ps.ReadU16(c.S3 + 0x14);
            if (c.A0 == 0)
            {
                c.V0 = c.V0 + c.V1;
            }
            else
            {
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)(short)ps.ReadU16(c.V0);
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                goto L19;
            }
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x2);
            c.V0 = (uint)((int)c.V0 < (int)c.S0 ? 1 : 0);
            L19: ;
            if (c.V0 == 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                ps.WriteU16(c.S3 + 0x2E, (ushort)c.V0);
                c.V0 = 0x5;
                ps.WriteU16(c.S3 + 0x2C, (ushort)c.V0);
                goto L63;
            }
            c.V1 = ps.ReadU16(c.S3 + 0x2E);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0) { goto L25; }
                }
                else
                {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x3;
                        goto L21;
                    }
                    c.V0 = 0x3;
                    if (c.V1 == c.V0)
                    {
                        c.S5 = c.S3 + 0x88;
                        goto L23;
                    }
                    c.S5 = c.S3 + 0x88;
                    goto L25;
                }
                // As in L11, substep 0 loads +0x80 with 0x40 and continues as substep 1 in the
                // same call.
                c.V0 = ps.ReadU16(c.S3 + 0x2E);
                c.V1 = 0x40;
                ps.WriteU16(c.S3 + 0x80, (ushort)c.V1);
                c.V0 = c.V0 + 0x1;
                ps.WriteU16(c.S3 + 0x2E, (ushort)c.V0);
            }
            c.V0 = ps.ReadU8(c.S3 + 0x84);
            if (c.V0 != 0)
            {
                c.S5 = c.S3 + 0x88;
            }
            else
            {
                c.S5 = c.S3 + 0x88;
                c.S5 = c.S3 + 0x9C;
                c.S6 = c.S3 + 0x88;
                goto L20;
            }
            c.S6 = c.S3 + 0x9C;
            L20: ;
            c.S2 = ps.ReadU32(c.S6);
            c.V0 = ps.ReadU8(c.S2 + 0x85);
            if (c.V0 != 0)
            {
                c.S2 = ps.ReadU32(c.S5);
                c.V0 = ps.ReadU8(c.S2 + 0x85);
                if (c.V0 != 0)
                {
                    c.V0 = ps.ReadU16(c.S3 + 0x2E);
                    c.V0 = c.V0 + 0x1;
                    goto L24;
                }
                c.V0 = ps.ReadU8(c.S3 + 0x84);
                c.V0 = c.V0 ^ 0x1;
                ps.WriteU8(c.S3 + 0x84, (byte)c.V0);
            }
            // Only the S5 record is stepped toward 0x200 and 0x100, and only while +0x84 is 1. The
            // S6 record is always stepped toward 0 by 0x10.
            c.V1 = ps.ReadU8(c.S3 + 0x84);
            c.V0 = 0x1;
            if (c.V1 != c.V0)
            {
                c.A1 = 0x200;
            }
            else
            {
                c.A1 = 0x200;
                c.A0 = c.S5 + 0x4;
                c.A2 = 0x8;
                c.RA = 0x801D14F4;
                StepTowards_are(c, m);
                c.A0 = c.S5 + 0x6;
                c.A1 = 0x100;
                c.A2 = 0x8;
                c.RA = 0x801D1504;
                StepTowards_are(c, m);
            }
            c.A0 = c.S6 + 0x4;
            c.A1 = 0;
            c.A2 = 0x10;
            c.RA = 0x801D1514;
            StepTowards_are(c, m);
            c.A0 = c.S6 + 0x6;
            c.A1 = 0;
            c.A2 = 0x10;
            c.RA = 0x801D1524;
            StepTowards_are(c, m);
            c.A0 = c.S5;
            c.RA = 0x801D152C;
            func_us_801D26CC_are(c, m);
            c.A0 = c.S6;
            c.RA = 0x801D1534;
            func_us_801D274C_are(c, m);
            goto L25;
            L21: ;
            // Substep 2 clears +0x84, steps +0xA0 and +0xA2 toward 0 by 0x20, and passes self's
            // +0x0 change on to the +0x88 child.
            c.S5 = c.S3 + 0x9C;
            c.S6 = c.S3 + 0x88;
            c.A0 = c.S3 + 0xA0;
            c.A1 = 0;
            c.S0 = ps.ReadU32(c.S3 + 0x0);
            c.A2 = 0x20;
            ps.WriteU8(c.S3 + 0x84, (byte)0);
            c.RA = 0x801D155C;
            StepTowards_are(c, m);
            c.S1 = c.V0;
            c.A0 = c.S3 + 0xA2;
            c.A1 = 0;
            c.A2 = 0x20;
            c.RA = 0x801D1570;
            StepTowards_are(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S5;
            c.RA = 0x801D157C;
            func_us_801D26CC_are(c, m);
            c.S2 = ps.ReadU32(c.S3 + 0x88);
            c.V0 = ps.ReadU32(c.S3 + 0x0);
            c.V1 = ps.ReadU32(c.S2 + 0x0);
            c.S0 = c.V0 - c.S0;
            c.A0 = c.S0 + c.V1;
            ps.WriteU32(c.S2 + 0x0, c.A0);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x2);
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 0x2);
            c.A1 = ps.ReadU16(c.S3 + 0x14);
            if (c.A1 == 0)
            {
                c.S0 = c.V1 - c.V0;
            }
            else
            {
                c.S0 = c.V1 - c.V0;
                c.S0 = 0 - c.S0;
            }
            // At a gap of 0x11 or more, the child's +0x0 changes by 0xC000, or by 0xFFFF4000
            // (-0xC000) when +0x14 is set; otherwise S1 gains one. A count of 3 plays sound 0x779
            // and moves to substep 3.
            c.V0 = (uint)((int)c.S0 < 0x11 ? 1 : 0);
            if (c.V0 == 0)
            {
                if (c.A1 == 0)
                {
                    c.V0 = 0xFFFF0000;
                }
                else
                {
                    c.V0 = 0xFFFF0000;
                    c.V0 = c.V0 | 0x4000;
                    goto L22;
                }
                c.V0 = 0xC000;
                L22: ;
                c.V0 = c.A0 + c.V0;
                ps.WriteU32(c.S2 + 0x0, c.V0);
            }
            else
            {
                c.S1 = c.S1 + 0x1;
            }
            c.A0 = c.S6;
            c.A1 = 0;
            c.RA = 0x801D15EC;
            func_us_801D27C4_are(c, m);
            c.V0 = 0x3;
            if (c.S1 != c.V0) { goto L25; }
            c.A0 = 0x779;
            c.RA = 0x801D1600;
            PlaySfxPositional_are(c, m);
            c.V0 = ps.ReadU16(c.S3 + 0x2E);
            c.V0 = c.V0 + 0x1;
            goto L24;
            L23: ;
            // Substep 3 sets +0x84 to 1, steps +0x8C toward 0x1C0 and +0x8E toward 0x180 by 0x18,
            // and passes self's +0x0 change on to the +0x9C child. The gap is child +0x2 minus
            // self +0x2.
            c.S6 = c.S3 + 0x9C;
            c.A0 = c.S3 + 0x8C;
            c.A1 = 0x1C0;
            c.A2 = 0x18;
            c.S0 = ps.ReadU32(c.S3 + 0x0);
            c.V0 = 0x1;
            ps.WriteU8(c.S3 + 0x84, (byte)c.V0);
            c.RA = 0x801D162C;
            StepTowards_are(c, m);
            c.S1 = c.V0;
            c.A0 = c.S3 + 0x8E;
            c.A1 = 0x180;
            c.A2 = 0x18;
            c.RA = 0x801D1640;
            StepTowards_are(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S5;
            c.RA = 0x801D164C;
            func_us_801D26CC_are(c, m);
            c.S2 = ps.ReadU32(c.S3 + 0x9C);
            c.V0 = ps.ReadU32(c.S3 + 0x0);
            c.V1 = ps.ReadU32(c.S2 + 0x0);
            c.S0 = c.V0 - c.S0;
            c.A0 = c.S0 + c.V1;
            ps.WriteU32(c.S2 + 0x0, c.A0);
            c.V1 = (uint)(short)ps.ReadU16(c.S2 + 0x2);
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x2);
            c.A1 = ps.ReadU16(c.S3 + 0x14);
            if (c.A1 == 0)
            {
                c.S0 = c.V1 - c.V0;
            }
            else
            {
                c.S0 = c.V1 - c.V0;
                c.S0 = 0 - c.S0;
            }
            // Under 0xC, the child's +0x0 changes by 0x10000, or by 0xFFFF0000 when +0x14 is set.
            // A count of 3 plays sound 0x779 and returns to substep 2.
            c.V0 = (uint)((int)c.S0 < 0xC ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.A1 == 0)
                {
                    c.V0 = 0x10000;
                }
                else
                {
                    c.V0 = 0x10000;
                    c.V0 = 0xFFFF0000;
                }
                c.V0 = c.A0 + c.V0;
                ps.WriteU32(c.S2 + 0x0, c.V0);
            }
            else
            {
                c.S1 = c.S1 + 0x1;
            }
            c.A0 = c.S6;
            c.A1 = 0x1;
            c.RA = 0x801D16B4;
            func_us_801D27C4_are(c, m);
            c.V0 = 0x3;
            if (c.S1 != c.V0) { goto L25; }
            c.A0 = 0x779;
            c.RA = 0x801D16C8;
            PlaySfxPositional_are(c, m);
            c.V0 = ps.ReadU16(c.S3 + 0x2E);
            c.V0 = c.V0 - 0x1;
            L24: ;
            ps.WriteU16(c.S3 + 0x2E, (ushort)c.V0);
            L25: ;
            // Same ending as L17. A nonzero +0x80 loses one; at zero, the substep is cleared and
            // the state becomes 9 when +0x14 differs from the side bit and 4 when it matches.
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x80);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
                goto L27;
            }
            c.V1 = c.V0;
            L26: ;
            c.V0 = c.V1 - 0x1;
            ps.WriteU16(c.S3 + 0x80, (ushort)c.V0);
            goto L63;
            L27: ;
            c.S0 = ps.ReadU16(c.S3 + 0x14);
            ps.WriteU16(c.S3 + 0x2E, (ushort)0);
            c.RA = 0x801D1700;
            GetSideToPlayer_are(c, m);
            c.V0 = c.V0 & 0x1;
            if (c.S0 != c.V0)
            {
                c.V0 = 0x9;
                goto L29;
            }
            c.V0 = 0x9;
            c.V0 = 0x4;
            L28: ;
            ps.WriteU16(c.S3 + 0x2C, (ushort)c.V0);
            goto L63;
            L29: ;
            ps.WriteU16(c.S3 + 0x2C, (ushort)c.V0);
            goto L63;
            L30: ;
            // Handler that moves self by its own step words. Substep 0 seeds them, substep 1
            // applies them on each call, and higher substeps only step +0x2E4 toward 0x8C0 by
            // 0x30.
            c.V0 = ps.ReadU8(c.S3 + 0x84);
            if (c.V0 != 0)
            {
                c.S5 = c.S3 + 0x88;
            }
            else
            {
                c.S5 = c.S3 + 0x88;
                c.S5 = c.S3 + 0x9C;
                c.S6 = c.S3 + 0x88;
                goto L31;
            }
            c.S6 = c.S3 + 0x9C;
            L31: ;
            c.V1 = ps.ReadU16(c.S3 + 0x2E);
            if (c.V1 == 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                if (c.V1 == c.V0)
                {
                    c.A0 = c.S3 + 0x2E4;
                    goto L33;
                }
                c.A0 = c.S3 + 0x2E4;
                goto L35;
            }
            // +0x8 starts at 0xC000 with +0x14 clear and at 0xFFFF4000 (-0xC000) with it set. +0xC
            // starts at 0x8000 and the countdown at +0xB0 is loaded with 0x50. Substep 1 then runs
            // in the same call.
            c.V0 = ps.ReadU16(c.S3 + 0x14);
            if (c.V0 == 0)
            {
                c.V0 = 0xFFFF0000;
            }
            else
            {
                c.V0 = 0xFFFF0000;
                c.V0 = c.V0 | 0x4000;
                goto L32;
            }
            c.V0 = 0xC000;
            L32: ;
            ps.WriteU32(c.S3 + 0x8, c.V0);
            c.V0 = 0x8000;
            ps.WriteU32(c.S3 + 0xC, c.V0);
            c.V0 = ps.ReadU16(c.S3 + 0x2E);
            c.V1 = 0x50;
            ps.WriteU16(c.S3 + 0xB0, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            ps.WriteU16(c.S3 + 0x2E, (ushort)c.V0);
            L33: ;
            // +0x0 gains +0x8 and +0x4 gains the old +0xC. Then +0xC loses 1/256 of itself through
            // an arithmetic shift. Example: 0x8000 becomes 0x7F80 on the first pass.
            c.V0 = ps.ReadU32(c.S3 + 0x0);
            c.V1 = ps.ReadU32(c.S3 + 0x8);
            c.A0 = ps.ReadU32(c.S3 + 0xC);
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.S3 + 0x0, c.V0);
            c.V0 = ps.ReadU32(c.S3 + 0x4);
            c.V1 = ps.ReadU32(c.S3 + 0xC);
            c.V0 = c.V0 + c.A0;
            ps.WriteU32(c.S3 + 0x4, c.V0);
            c.V0 = (uint)((int)c.V1 >> 8);
            // +0x8 moves by 0x2000 per call, up when +0x14 is set and down when clear. From 0xC000
            // it reaches -0xC000 after 12 steps, where its absolute value equals 0xC000 again; the
            // state then becomes 6 with substep 0.
            c.A0 = ps.ReadU16(c.S3 + 0x14);
            c.V1 = c.V1 - c.V0;
            if (c.A0 == 0)
            {
                ps.WriteU32(c.S3 + 0xC, c.V1);
            }
            else
            {
                ps.WriteU32(c.S3 + 0xC, c.V1);
                c.V0 = ps.ReadU32(c.S3 + 0x8);
                c.V0 = c.V0 + 0x2000;
                goto L34;
            }
            c.V0 = ps.ReadU32(c.S3 + 0x8);
            c.V0 = c.V0 - 0x2000;
            L34: ;
            ps.WriteU32(c.S3 + 0x8, c.V0);
            c.V0 = ps.ReadU32(c.S3 + 0x8);
            c.V1 = 0xC000;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
            if (c.V0 != c.V1)
            {
                c.A0 = c.S5;
            }
            else
            {
                c.A0 = c.S5;
                c.V0 = 0x6;
                ps.WriteU16(c.S3 + 0x2E, (ushort)0);
                ps.WriteU16(c.S3 + 0x2C, (ushort)c.V0);
            }
            // Both records then go through func_us_801D27C4_are with A1 = 0. After that, +0x2E4 is
            // stepped toward 0x8C0 through the shared call at L46.
            c.A1 = 0;
            c.RA = 0x801D1820;
            func_us_801D27C4_are(c, m);
            c.A0 = c.S6;
            c.A1 = 0;
            c.RA = 0x801D182C;
            func_us_801D27C4_are(c, m);
            c.A0 = c.S3 + 0x2E4;
            L35: ;
            c.A1 = 0x8C0;
            goto L46;
            L36: ;
            // Four-substep handler that works on the third child (at +0x234) and the fifth (at
            // +0x3AC). S0 holds 1 for the comparisons.
            c.V0 = ps.ReadU8(c.S3 + 0x84);
            if (c.V0 != 0)
            {
                c.S5 = c.S3 + 0x88;
            }
            else
            {
                c.S5 = c.S3 + 0x88;
                c.S5 = c.S3 + 0x9C;
                c.S6 = c.S3 + 0x88;
                goto L37;
            }
            c.S6 = c.S3 + 0x9C;
            L37: ;
            c.V1 = ps.ReadU16(c.S3 + 0x2E);
            c.S0 = 0x1;
            if (c.V1 == c.S0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0) { goto L41; }
                }
                else
                {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x3;
                        goto L38;
                    }
                    c.V0 = 0x3;
                    if (c.V1 != c.V0) { goto L41; }
                    goto L40;
                }
                // Substep 0. While the S6 child's +0x85 is clear, the S6 record is stepped toward
                // 0 by 0xC and, if +0x84 is 1, the S5 record toward 0x200 and 0x100 by 8. When
                // S6's flag is set and S5's is too, +0x3D8 (the fifth child's +0x2C) becomes 8,
                // +0x84 is cleared and the substep becomes 1. When only S6's flag is set, +0x84
                // flips.
                c.S2 = ps.ReadU32(c.S6);
                c.V0 = ps.ReadU8(c.S2 + 0x85);
                if (c.V0 == 0)
                {
                    c.A0 = c.S6 + 0x4;
                }
                else
                {
                    c.A0 = c.S6 + 0x4;
                    c.S2 = ps.ReadU32(c.S5);
                    c.V0 = ps.ReadU8(c.S2 + 0x85);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x8;
                    }
                    else
                    {
                        c.V0 = 0x8;
                        ps.WriteU16(c.S3 + 0x3D8, (ushort)c.V0);
                        c.V0 = 0x1;
                        ps.WriteU8(c.S3 + 0x84, (byte)0);
                        ps.WriteU16(c.S3 + 0x2E, (ushort)c.V0);
                        goto L41;
                    }
                    c.V0 = ps.ReadU8(c.S3 + 0x84);
                    ps.WriteU16(c.S3 + 0x2E, (ushort)0);
                    c.V0 = c.V0 ^ 0x1;
                    ps.WriteU8(c.S3 + 0x84, (byte)c.V0);
                    goto L41;
                }
                c.A1 = 0;
                c.A2 = 0xC;
                c.RA = 0x801D1900;
                StepTowards_are(c, m);
                c.A0 = c.S6 + 0x6;
                c.A1 = 0;
                c.A2 = 0xC;
                c.RA = 0x801D1910;
                StepTowards_are(c, m);
                c.V0 = ps.ReadU8(c.S3 + 0x84);
                // When +0x84 is not 1, the code jumps to the selection at L42 with that byte
                // already in V0.
                if (c.V0 != c.S0)
                {
                    c.A1 = 0x200;
                    goto L42;
                }
                c.A1 = 0x200;
                c.A0 = c.S5 + 0x4;
                c.A2 = 0x8;
                c.RA = 0x801D192C;
                StepTowards_are(c, m);
                c.A0 = c.S5 + 0x6;
                c.A1 = 0x100;
                c.A2 = 0x8;
                c.RA = 0x801D193C;
                StepTowards_are(c, m);
                goto L41;
            }
            // Substep 1 steps four of the third child's halfwords: +0x80, +0x96, +0x94 and +0x98.
            // Only the first three returns are summed, so the +0x98 step does not hold back the
            // move to substep 2.
            c.A0 = c.S3 + 0x2B4;
            c.A1 = 0x880;
            c.A2 = 0x3C;
            c.RA = 0x801D1954;
            StepTowards_are(c, m);
            c.S1 = c.V0;
            c.A0 = c.S3 + 0x2CA;
            c.A1 = 0x900;
            c.A2 = 0x48;
            c.RA = 0x801D1968;
            StepTowards_are(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S3 + 0x2C8;
            c.A1 = 0x280;
            c.A2 = 0x20;
            c.RA = 0x801D197C;
            StepTowards_are(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S3 + 0x2CC;
            c.A1 = 0x300;
            c.A2 = 0x20;
            c.RA = 0x801D1990;
            StepTowards_are(c, m);
            c.V0 = 0x3;
            if (c.S1 != c.V0) { goto L41; }
            c.V0 = ps.ReadU16(c.S3 + 0x2E);
            c.V0 = c.V0 + 0x1;
            goto L39;
            L38: ;
            // Substep 2 sets the third child's +0x82 to 0xC00 and +0x86 to 0xC0, writes 9 to the
            // +0x2C of both the third and fifth children, and advances to substep 3.
            c.V0 = 0xC00;
            ps.WriteU16(c.S3 + 0x2B6, (ushort)c.V0);
            c.V0 = 0xC0;
            ps.WriteU16(c.S3 + 0x2BA, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S3 + 0x2E);
            c.V1 = 0x9;
            ps.WriteU16(c.S3 + 0x260, (ushort)c.V1);
            ps.WriteU16(c.S3 + 0x3D8, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            L39: ;
            ps.WriteU16(c.S3 + 0x2E, (ushort)c.V0);
            goto L41;
            L40: ;
            // Substep 3 swings the third child's +0x98 by 2, falling until below 0x2F0 and rising
            // until 0x311 or more, with +0x86 as the direction flag as in L11.
            c.V0 = ps.ReadU8(c.S3 + 0x86);
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU16(c.S3 + 0x2CC);
                c.V0 = c.V0 - 0x2;
                ps.WriteU16(c.S3 + 0x2CC, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 0x2F0 ? 1 : 0);
                if (c.V0 != 0)
                {
                    ps.WriteU8(c.S3 + 0x86, (byte)0);
                }
            }
            else
            {
                c.V0 = ps.ReadU16(c.S3 + 0x2CC);
                c.V0 = c.V0 + 0x2;
                ps.WriteU16(c.S3 + 0x2CC, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 0x311 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0x1;
                }
                else
                {
                    c.V0 = 0x1;
                    ps.WriteU8(c.S3 + 0x86, (byte)c.V0);
                }
            }
            // Once the third child's signed +0x84 reaches 0xE9, the S5 record is stepped toward
            // 0x80 and 0 by 0x18, and the S6 record toward 0x340 and 0x40 by 0x10. Each is
            // followed by its helper, and both helpers run again at L58 in the same call.
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x2B8);
            c.V0 = (uint)((int)c.V0 < 0xE9 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A1 = 0x80;
            }
            else
            {
                c.A1 = 0x80;
                c.A0 = c.S5 + 0x4;
                c.A2 = 0x18;
                c.RA = 0x801D1A58;
                StepTowards_are(c, m);
                c.A0 = c.S5 + 0x6;
                c.A1 = 0;
                c.A2 = 0x18;
                c.RA = 0x801D1A68;
                StepTowards_are(c, m);
                c.A0 = c.S5;
                c.RA = 0x801D1A70;
                func_us_801D26CC_are(c, m);
                c.A0 = c.S6 + 0x4;
                c.A1 = 0x340;
                c.A2 = 0x10;
                c.RA = 0x801D1A80;
                StepTowards_are(c, m);
                c.A0 = c.S6 + 0x6;
                c.A1 = 0x40;
                c.A2 = 0x10;
                c.RA = 0x801D1A90;
                StepTowards_are(c, m);
                c.A0 = c.S6;
                c.RA = 0x801D1A98;
                func_us_801D274C_are(c, m);
            }
            L41: ;
            // S5 and S6 are chosen again from +0x84, which this call may have flipped, before the
            // helper pair at L58.
            c.V0 = ps.ReadU8(c.S3 + 0x84);
            L42: ;
            if (c.V0 != 0)
            {
                c.S5 = c.S3 + 0x88;
            }
            else
            {
                c.S5 = c.S3 + 0x88;
                c.S5 = c.S3 + 0x9C;
                c.S6 = c.S3 + 0x88;
                goto L58;
            }
            c.S6 = c.S3 + 0x9C;
            goto L58;
            L43: ;
            // Handler with fixed roles: +0x9C in S5 and +0x88 in S6. It acts on the third child in
            // S2. Substep 0 is handled below, substep 1 only runs the helpers at L58, and higher
            // substeps go to the shared tail.
            c.S5 = c.S3 + 0x9C;
            c.S6 = c.S3 + 0x88;
            c.V1 = ps.ReadU16(c.S3 + 0x2E);
            if (c.V1 == 0)
            {
                c.S2 = c.S3 + 0x234;
            }
            else
            {
                c.S2 = c.S3 + 0x234;
                c.V0 = 0x1;
                if (c.V1 != c.V0) { goto L63; }
                goto L58;
            }
            // The check on the child's +0x96 uses its value from before this call's reduction.
            // Below 0x500, +0x94 loses 0x40 and is set to 0 whenever the result is 0 or lower.
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x2CA);
            c.V0 = (uint)((int)c.V0 < 0x500 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU16(c.S3 + 0x2C8);
                c.V0 = c.V0 - 0x40;
                ps.WriteU16(c.S3 + 0x2C8, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 <= 0)
                {
                    ps.WriteU16(c.S3 + 0x2C8, (ushort)0);
                }
            }
            // +0x96 then loses 0xA0. Under 0x580, the child's +0x56 is set to 0x12 and its +0x80
            // loses 0xE8; an +0x80 below 0x380 advances the substep. Example: 0x620 drops to
            // 0x580, which is not under 0x580, so +0x80 is left alone on that call.
            c.V0 = ps.ReadU16(c.S2 + 0x96);
            c.V0 = c.V0 - 0xA0;
            ps.WriteU16(c.S2 + 0x96, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x580 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V1 = 0x12;
            }
            else
            {
                c.V1 = 0x12;
                c.V0 = ps.ReadU16(c.S2 + 0x80);
                ps.WriteU16(c.S2 + 0x56, (ushort)c.V1);
                c.V0 = c.V0 - 0xE8;
                ps.WriteU16(c.S2 + 0x80, (ushort)c.V0);
            }
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 0x80);
            c.V0 = (uint)((int)c.V0 < 0x380 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.S5 + 0x4;
            }
            else
            {
                c.A0 = c.S5 + 0x4;
                c.V0 = ps.ReadU16(c.S3 + 0x2E);
                c.V0 = c.V0 + 0x1;
                ps.WriteU16(c.S3 + 0x2E, (ushort)c.V0);
            }
            // Both halfwords of the S5 record are stepped toward -0x280 by 0x40. Self's +0x0 is
            // saved around func_us_801D26CC_are so that its change can be measured.
            c.A1 = 0xFFFFFD80;
            c.A2 = 0x40;
            c.RA = 0x801D1B80;
            StepTowards_are(c, m);
            c.A0 = c.S5 + 0x6;
            c.A1 = 0xFFFFFD80;
            c.A2 = 0x40;
            c.RA = 0x801D1B90;
            StepTowards_are(c, m);
            c.S0 = ps.ReadU32(c.S3 + 0x0);
            c.A0 = c.S5;
            c.RA = 0x801D1B9C;
            func_us_801D26CC_are(c, m);
            // If the S6 child's +0x85 is set, the change is added to that child's +0x0 and the S6
            // record goes through func_us_801D27C4_are. If the flag is clear, the record goes
            // through func_us_801D274C_are instead and +0x80 is reset to 0.
            c.S2 = ps.ReadU32(c.S6);
            c.V0 = ps.ReadU32(c.S3 + 0x0);
            c.V1 = ps.ReadU8(c.S2 + 0x85);
            if (c.V1 == 0)
            {
                c.S0 = c.V0 - c.S0;
            }
            else
            {
                c.S0 = c.V0 - c.S0;
                // +0x80 acts as a once-flag here. When it is zero, it becomes 1 and the routine at
                // 0x801BFC3C is called with the child in A0 and 3 in A1 and A2. With +0x14 set, A3
                // = 0xC and the stack words are 4, 3, -4; with it clear, A3 = -0xC and the stack
                // words are 4, 3, 4.
                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x80);
                if (c.V0 != 0)
                {
                    c.A0 = c.V0;
                }
                else
                {
                    c.A0 = c.V0;
                    c.V1 = ps.ReadU16(c.S3 + 0x14);
                    c.V0 = c.A0 + 0x1;
                    if (c.V1 == 0)
                    {
                        ps.WriteU16(c.S3 + 0x80, (ushort)c.V0);
                    }
                    else
                    {
                        ps.WriteU16(c.S3 + 0x80, (ushort)c.V0);
                        c.A0 = c.S2;
                        c.A1 = 0x3;
                        c.A2 = 0x3;
                        c.A3 = 0xC;
                        c.V0 = 0x4;
                        ps.WriteU32(c.SP + 0x10, c.V0);
                        c.V0 = 0x3;
                        ps.WriteU32(c.SP + 0x14, c.V0);
                        c.V0 = 0xFFFFFFFC;
                        ps.WriteU32(c.SP + 0x18, c.V0);
                        goto L44;
                    }
                    c.A0 = c.S2;
                    c.A1 = 0x3;
                    c.A2 = 0x3;
                    c.A3 = 0xFFFFFFF4;
                    c.V1 = 0x4;
                    c.V0 = 0x3;
                    ps.WriteU32(c.SP + 0x10, c.V1);
                    ps.WriteU32(c.SP + 0x14, c.V0);
                    ps.WriteU32(c.SP + 0x18, c.V1);
                    L44: ;
                    c.RA = 0x801D1C2C;
                    Dispatcher.Call(c, m, 0x801BFC3C);
                }
                c.A0 = c.S6;
                c.V0 = ps.ReadU32(c.S2 + 0x0);
                c.A1 = 0;
                c.V0 = c.S0 + c.V0;
                ps.WriteU32(c.S2 + 0x0, c.V0);
                c.RA = 0x801D1C44;
                func_us_801D27C4_are(c, m);
                c.A0 = c.S3 + 0x2E4;
                goto L45;
            }
            c.A0 = c.S6;
            c.RA = 0x801D1C54;
            func_us_801D274C_are(c, m);
            ps.WriteU16(c.S3 + 0x80, (ushort)0);
            c.A0 = c.S3 + 0x2E4;
            // +0x2E4 is stepped by 0x30 toward 0x600 here, or toward 0x8C0 when the jump comes
            // from L35.
            L45: ;
            c.A1 = 0x600;
            L46: ;
            c.A2 = 0x30;
            c.RA = 0x801D1C68;
            StepTowards_are(c, m);
            goto L63;
            L47: ;
            // Handler that first eases the records' halfwords (+0xA0 to 0, +0xA2 to -0x40, +0x8C
            // to 0x100, +0x8E to 0) and +0x2E4 toward 0x7C0, then runs both helpers before looking
            // at the substep.
            c.S5 = c.S3 + 0x9C;
            c.S6 = c.S3 + 0x88;
            c.A0 = c.S3 + 0xA0;
            c.A1 = 0;
            c.A2 = 0x20;
            c.RA = 0x801D1C88;
            StepTowards_are(c, m);
            c.A0 = c.S3 + 0xA2;
            c.A1 = 0xFFFFFFC0;
            c.A2 = 0x20;
            c.RA = 0x801D1C98;
            StepTowards_are(c, m);
            c.A0 = c.S3 + 0x8C;
            c.A1 = 0x100;
            c.A2 = 0x10;
            c.RA = 0x801D1CA8;
            StepTowards_are(c, m);
            c.A0 = c.S3 + 0x8E;
            c.A1 = 0;
            c.A2 = 0x10;
            c.RA = 0x801D1CB8;
            StepTowards_are(c, m);
            c.A0 = c.S3 + 0x2E4;
            c.A1 = 0x7C0;
            c.A2 = 0x20;
            c.RA = 0x801D1CC8;
            StepTowards_are(c, m);
            c.A0 = c.S5;
            c.RA = 0x801D1CD0;
            func_us_801D26CC_are(c, m);
            c.A0 = c.S6;
            c.RA = 0x801D1CD8;
            func_us_801D274C_are(c, m);
            c.V1 = ps.ReadU16(c.S3 + 0x2E);
            if (c.V1 == 0)
            {
                c.S2 = c.S3 + 0x234;
            }
            else
            {
                c.S2 = c.S3 + 0x234;
                c.V0 = 0x1;
                if (c.V1 == c.V0)
                {
                    c.A0 = c.S3 + 0x2B4;
                    goto L48;
                }
                c.A0 = c.S3 + 0x2B4;
                goto L63;
            }
            // Substep 0 steps the third child's +0x94 toward 0x600 by 0x40. The first time the
            // step returns nonzero while the child's +0x56 is not 2, +0x56 becomes 2, +0x94
            // restarts at 0x400 and S1 is cleared, so completion has to wait for a later call.
            c.A0 = c.S3 + 0x2C8;
            c.A1 = 0x600;
            c.A2 = 0x40;
            c.RA = 0x801D1D0C;
            StepTowards_are(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.A0 = c.S2 + 0x96;
            }
            else
            {
                c.A0 = c.S2 + 0x96;
                c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x28A);
                c.V0 = 0x2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x2;
                }
                else
                {
                    c.V0 = 0x2;
                    c.S1 = 0;
                    ps.WriteU16(c.S3 + 0x28A, (ushort)c.V0);
                    c.V0 = 0x400;
                    ps.WriteU16(c.S3 + 0x2C8, (ushort)c.V0);
                }
            }
            // When the +0x94 and +0x96 step returns sum to 2 in one call, +0x94 is set to 0x200,
            // +0x96 to -0x200, and the substep advances.
            c.A1 = 0x600;
            c.A2 = 0x20;
            c.RA = 0x801D1D44;
            StepTowards_are(c, m);
            c.S1 = c.S1 + c.V0;
            c.V0 = 0x2;
            if (c.S1 != c.V0)
            {
                c.V0 = 0x200;
                goto L63;
            }
            c.V0 = 0x200;
            ps.WriteU16(c.S2 + 0x94, (ushort)c.V0);
            c.V0 = 0xFFFFFE00;
            ps.WriteU16(c.S2 + 0x96, (ushort)c.V0);
            goto L61;
            L48: ;
            // Substep 1 steps the third child's +0x80, +0x94, +0x96 and +0x98, summing only the
            // first three returns. A sum of 3 sets state 3 with substep 0, sets +0x14 from the
            // inverted side bit, and writes 3 to the fifth child's +0x2C.
            c.A1 = 0x180;
            c.A2 = 0x20;
            c.RA = 0x801D1D70;
            StepTowards_are(c, m);
            c.S1 = c.V0;
            c.A0 = c.S3 + 0x2C8;
            c.A1 = 0x100;
            c.A2 = 8;
            c.RA = 0x801D1D84;
            StepTowards_are(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S3 + 0x2CA;
            c.A1 = 0xFFFFFE40;
            c.A2 = 0x10;
            c.RA = 0x801D1D98;
            StepTowards_are(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S3 + 0x2CC;
            c.A1 = 0x180;
            c.A2 = 0x10;
            c.RA = 0x801D1DAC;
            StepTowards_are(c, m);
            c.V0 = 0x3;
            if (c.S1 != c.V0)
            {
                c.S0 = 0x3;
                goto L63;
            }
            c.S0 = 0x3;
            ps.WriteU16(c.S3 + 0x2C, (ushort)c.S0);
            ps.WriteU16(c.S3 + 0x2E, (ushort)0);
            c.RA = 0x801D1DC4;
            GetSideToPlayer_are(c, m);
            c.V0 = c.V0 & 0x1;
            c.V0 = c.V0 ^ 0x1;
            ps.WriteU16(c.S3 + 0x14, (ushort)c.V0);
            ps.WriteU16(c.S3 + 0x3D8, (ushort)c.S0);
            goto L63;
            L49: ;
            // Substep 0 flips +0x14 and moves the S5 child's +0x2 by 0x20: down when the new +0x14
            // differs from +0x84 and up when they match. It then loads +0x80 with 0x10 and
            // advances the substep.
            c.V0 = ps.ReadU8(c.S3 + 0x84);
            if (c.V0 != 0)
            {
                c.S5 = c.S3 + 0x88;
            }
            else
            {
                c.S5 = c.S3 + 0x88;
                c.S5 = c.S3 + 0x9C;
                c.S6 = c.S3 + 0x88;
                goto L50;
            }
            c.S6 = c.S3 + 0x9C;
            L50: ;
            c.V1 = ps.ReadU16(c.S3 + 0x2E);
            if (c.V1 == 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                if (c.V1 != c.V0) { goto L58; }
                goto L51;
            }
            c.V0 = ps.ReadU16(c.S3 + 0x14);
            c.V0 = c.V0 ^ 0x1;
            ps.WriteU16(c.S3 + 0x14, (ushort)c.V0);
            c.V1 = ps.ReadU16(c.S3 + 0x14);
            c.V0 = ps.ReadU8(c.S3 + 0x84);
            c.S2 = ps.ReadU32(c.S5);
            if (c.V1 != c.V0)
            {
                c.V0 = ps.ReadU16(c.S2 + 0x2);
                c.V0 = c.V0 - 0x20;
            }
            else
            {
                c.V0 = ps.ReadU16(c.S2 + 0x2);
                c.V0 = c.V0 + 0x20;
            }
            ps.WriteU16(c.S2 + 0x2, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S3 + 0x2E);
            c.V1 = 0x10;
            ps.WriteU16(c.S3 + 0x80, (ushort)c.V1);
            goto L57;
            L51: ;
            // Substep 1 counts +0x80 down. When its low 16 bits reach zero, the state becomes 3
            // with substep 0; from 0x10 this takes 16 calls. Both outcomes end with the helpers at
            // L58.
            c.V0 = ps.ReadU16(c.S3 + 0x80);
            c.V0 = c.V0 - 0x1;
            ps.WriteU16(c.S3 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.V0 = 0x3;
                goto L58;
            }
            c.V0 = 0x3;
            ps.WriteU16(c.S3 + 0x2E, (ushort)0);
            ps.WriteU16(c.S3 + 0x2C, (ushort)c.V0);
            goto L58;
            L52: ;
            // Final-stage handler. Substeps 0 to 5 index a second address table at 0x801B584C,
            // matched the same way as the first. A substep of 6 or more goes straight to the
            // shared tail, and an unknown entry is passed to Dispatcher.Call with an immediate
            // return.
            c.V0 = ps.ReadU8(c.S3 + 0x84);
            if (c.V0 != 0)
            {
                c.S5 = c.S3 + 0x88;
            }
            else
            {
                c.S5 = c.S3 + 0x88;
                c.S5 = c.S3 + 0x9C;
                c.S6 = c.S3 + 0x88;
                goto L53;
            }
            c.S6 = c.S3 + 0x9C;
            L53: ;
            c.V1 = ps.ReadU16(c.S3 + 0x2E);
            c.V0 = (uint)(c.V1 < 0x6 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L63;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At + 0x584C);
            b = c.V0;
            if (b <= 0x801D1F74)
            {
                if (b == 0x801D1EDC) { goto L54; }
                if (b == 0x801D1F0C) { goto L55; }
                if (b == 0x801D1F74) { goto L56; }
            }
            else
            {
                if (b == 0x801D1FAC) { goto L59; }
                if (b == 0x801D202C) { goto L60; }
                if (b == 0x801D2080) { goto L62; }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L54: ;
            // Clears +0x3C on self and on all nine children. S4 counts from 9 down to 0, so ten
            // blocks are written at 0xBC steps.
            c.S2 = c.S3;
            c.S4 = 0x9;
            while (true)
            {
                Interrupts.Poll(c, m);
                ps.WriteU16(c.S2 + 0x3C, (ushort)0);
                c.S4 = c.S4 - 0x1;
                if ((int)c.S4 < 0) { break; }
                c.S2 = c.S2 + 0xBC;
            }
            c.S2 = c.S2 + 0xBC;
            // Writes 3 to the +0x2C of the third and fifth children and to the substep, then
            // writes 0x12 over the fifth child's +0x2C, and continues into L55 within the same
            // call.
            c.V1 = 0x3;
            ps.WriteU16(c.S3 + 0x260, (ushort)c.V1);
            ps.WriteU16(c.S3 + 0x3D8, (ushort)c.V1);
            c.V0 = 0x12;
            ps.WriteU16(c.S3 + 0x2E, (ushort)c.V1);
            ps.WriteU16(c.S3 + 0x3D8, (ushort)c.V0);
            L55: ;
            // Steps the third child's +0x80 and +0x96 toward 0x800 by 0xA0 and its +0x94 toward 0
            // by 0x80. When the three returns sum to 3, the fifth child's +0x2C becomes 0x10 and
            // the substep is set to 2.
            c.A0 = c.S3 + 0x2B4;
            c.A1 = 0x800;
            c.A2 = 0xA0;
            c.RA = 0x801D1F1C;
            StepTowards_are(c, m);
            c.S1 = c.V0;
            c.A0 = c.S3 + 0x2CA;
            c.A1 = 0x800;
            c.A2 = 0xA0;
            c.RA = 0x801D1F30;
            StepTowards_are(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S3 + 0x2C8;
            c.A1 = 0;
            c.A2 = 0x80;
            c.RA = 0x801D1F44;
            StepTowards_are(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S5;
            c.RA = 0x801D1F50;
            func_us_801D26CC_are(c, m);
            c.A0 = c.S6;
            c.RA = 0x801D1F58;
            func_us_801D274C_are(c, m);
            c.V0 = 0x3;
            if (c.S1 != c.V0)
            {
                c.V0 = 0x10;
                goto L63;
            }
            c.V0 = 0x10;
            ps.WriteU16(c.S3 + 0x3D8, (ushort)c.V0);
            c.V0 = 0x2;
            ps.WriteU16(c.S3 + 0x2E, (ushort)c.V0);
            goto L63;
            L56: ;
            // Waits on byte +0x87, which the top of the method sets to 1 when bit 0x100 forced
            // state 0x10 from a state other than 5 or 6. While the byte is 0, only the helpers
            // run.
            c.V0 = ps.ReadU8(c.S3 + 0x87);
            if (c.V0 == 0) { goto L58; }
            c.V0 = ps.ReadU16(c.S3 + 0x2E);
            L57: ;
            c.V0 = c.V0 + 0x1;
            ps.WriteU16(c.S3 + 0x2E, (ushort)c.V0);
            L58: ;
            // Common helper pair: the S5 record goes to func_us_801D26CC_are and the S6 record to
            // func_us_801D274C_are, followed by the shared tail.
            c.A0 = c.S5;
            c.RA = 0x801D1F9C;
            func_us_801D26CC_are(c, m);
            c.A0 = c.S6;
            c.RA = 0x801D1FA4;
            func_us_801D274C_are(c, m);
            goto L63;
            L59: ;
            // Adds +0xC to the word at +0x4, then raises +0xC by 0x400. It calls the routine
            // stored at 0x8003C7BC with self's +0x2, the updated +0x6 plus 0x10, the buffer at
            // SP+0x28 and 0. If bit 0 of the word at SP+0x28 is set after the call, the substep
            // advances.
            c.A2 = c.SP + 0x28;
            c.A3 = 0;
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 0x2);
            c.V0 = ps.ReadU32(c.S3 + 0x4);
            c.A1 = ps.ReadU32(c.S3 + 0xC);
            c.V1 = ps.ReadU32(c.S3 + 0xC);
            c.V0 = c.V0 + c.A1;
            ps.WriteU32(c.S3 + 0x4, c.V0);
            c.A1 = (uint)(short)ps.ReadU16(c.S3 + 0x6);
            c.V1 = c.V1 + 0x400;
            ps.WriteU32(c.S3 + 0xC, c.V1);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3844);
            c.A1 = c.A1 + 0x10;
            c.RA = 0x801D1FEC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 0x28);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0)
            {
                c.A0 = c.S5;
            }
            else
            {
                c.A0 = c.S5;
                c.V0 = ps.ReadU16(c.S3 + 0x2E);
                c.V0 = c.V0 + 0x1;
                ps.WriteU16(c.S3 + 0x2E, (ushort)c.V0);
            }
            c.A1 = 0;
            c.RA = 0x801D2018;
            func_us_801D27C4_are(c, m);
            c.A0 = c.S6;
            c.A1 = 0;
            c.RA = 0x801D2024;
            func_us_801D27C4_are(c, m);
            goto L63;
            L60: ;
            // Writes 8 to +0x32 of every record in the +0x7C list and 0x10 to the +0x2C of the
            // first two children. It loads +0x80 with 0x30, plays sound 0x694 and advances the
            // substep.
            c.S1 = ps.ReadU32(c.S3 + 0x7C);
            if (c.S1 == 0)
            {
                c.V0 = 0x8;
            }
            else
            {
                c.V0 = 0x8;
                do
                {
                    Interrupts.Poll(c, m);
                    ps.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                    c.S1 = ps.ReadU32(c.S1);
                } while (c.S1 != 0);
            }
            c.A0 = 0x694;
            c.V0 = 0x10;
            ps.WriteU16(c.S3 + 0x1A4, (ushort)c.V0);
            ps.WriteU16(c.S3 + 0xE8, (ushort)c.V0);
            c.V0 = 0x30;
            ps.WriteU16(c.S3 + 0x80, (ushort)c.V0);
            c.RA = 0x801D206C;
            PlaySfxPositional_are(c, m);
            L61: ;
            c.V0 = ps.ReadU16(c.S3 + 0x2E);
            c.V0 = c.V0 + 0x1;
            ps.WriteU16(c.S3 + 0x2E, (ushort)c.V0);
            goto L63;
            L62: ;
            // Counts +0x80 down. When its low 16 bits reach zero, self and the first eight
            // children are destroyed (S4 runs from 0 to 8, nine calls) and the method jumps to the
            // register restore without running the shared tail. The ninth child at +0x69C is not
            // passed to DestroyEntity_are here.
            c.V0 = ps.ReadU16(c.S3 + 0x80);
            c.V1 = c.V0 - 0x1;
            c.V0 = c.V1 << 16;
            if (c.V0 != 0)
            {
                ps.WriteU16(c.S3 + 0x80, (ushort)c.V1);
            }
            else
            {
                ps.WriteU16(c.S3 + 0x80, (ushort)c.V1);
                c.S2 = c.S3;
                c.S4 = 0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S2;
                    c.RA = 0x801D20A8;
                    DestroyEntity_are(c, m);
                    c.S4 = c.S4 + 0x1;
                    c.V0 = (uint)((int)c.S4 < 9 ? 1 : 0);
                    if (c.V0 == 0) { break; }
                    c.S2 = c.S2 + 0xBC;
                }
                c.S2 = c.S2 + 0xBC;
                goto L64;
            }
            // Otherwise, every count whose low two bits are zero spawns one entity. Starting from
            // the 0x30 loaded by L60, the counts 0x2C, 0x28 and so on down to 0x4 give 11 spawns
            // before the final zero.
            c.V0 = c.V1 & 3;
            if (c.V0 == 0)
            {
                // Each coordinate is self's signed +0x2 or +0x6, minus 0x10, plus the low five
                // bits of a Random_are result, so it lands from 16 below to 15 above. Example:
                // +0x2 of 0x80 and a random value ending in 0x07 give 0x77.
                c.S0 = (uint)(short)ps.ReadU16(c.S3 + 0x2);
                c.S1 = (uint)(short)ps.ReadU16(c.S3 + 0x6);
                c.RA = 0x801D20DC;
                Random_are(c, m);
                c.V0 = c.V0 & 0x1F;
                c.V1 = c.S0 - 0x10;
                c.S0 = c.V1 + c.V0;
                c.RA = 0x801D20EC;
                Random_are(c, m);
                c.V1 = c.S1 - 0x10;
                c.V0 = c.V0 & 0x1F;
                c.S1 = c.V1 + c.V0;
                // AllocEntity_are receives 0x8007D858 and 0x8007EFD8 (the first plus 0x1780). A
                // null result skips the spawn for this call.
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 0x27A8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801D2108;
                AllocEntity_are(c, m);
                c.S2 = c.V0;
                if (c.S2 == 0)
                {
                    c.A0 = 0x2;
                }
                else
                {
                    c.A0 = 0x2;
                    c.A1 = c.S2;
                    c.RA = 0x801D211C;
                    // The new entity is set up through CreateEntityFromCurrentEntity_are with type
                    // 2. It then gets +0x30 = 1, the random coordinates at +0x2 and +0x6, and a
                    // +0x24 eight more than self's.
                    CreateEntityFromCurrentEntity_are(c, m);
                    c.V0 = 0x1;
                    ps.WriteU16(c.S2 + 0x30, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S3 + 0x24);
                    ps.WriteU16(c.S2 + 0x2, (ushort)c.S0);
                    ps.WriteU16(c.S2 + 0x6, (ushort)c.S1);
                    c.V0 = c.V0 + 0x8;
                    ps.WriteU16(c.S2 + 0x24, (ushort)c.V0);
                }
            }
        }
        L63: ;
        // Shared tail reached by most handlers. It makes two passes, one for the record at +0x88
        // and one for +0x9C, with S7 and S6 advancing 0x14 per pass. Each pass uses two records of
        // the +0x7C list, so the four records filled at setup are all covered.
        c.S1 = ps.ReadU32(c.S3 + 0x7C);
        c.S7 = c.S3 + 0x88;
        c.S4 = 0;
        c.S6 = c.S3 + 0x8E;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S3;
            // S2 is the record's child, S5 the table address at record+0x10 (read as S6 + 0xA),
            // and S0 the address record+8. The first func_us_801D2424_are call gets self, the
            // record's +4 value, the table halfword at +2 as both register and stack argument, the
            // current list record on the stack, and record+8 in A3.
            c.S2 = ps.ReadU32(c.S7);
            c.S5 = ps.ReadU32(c.S6 + 0xA);
            c.A1 = (uint)(short)ps.ReadU16(c.S6 - 0x2);
            c.A2 = (uint)(short)ps.ReadU16(c.S5 + 0x2);
            c.S0 = c.S7 + 0x8;
            ps.WriteU32(c.SP + 0x10, c.A1);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x2);
            c.A3 = c.S0;
            ps.WriteU32(c.SP + 0x18, c.S1);
            ps.WriteU32(c.SP + 0x14, c.V0);
            c.RA = 0x801D2178;
            func_us_801D2424_are(c, m);
            // If bit 15 of self's +0x16 is set, its low 12 bits are written to the list record's
            // +0xE; otherwise 0x227 is written, and 0x226 in the second half of each pass.
            c.V1 = ps.ReadU16(c.S3 + 0x16);
            c.V0 = c.V1 & 0x8000;
            if (c.V0 != 0)
            {
                c.V0 = c.V1 & 0xFFF;
            }
            else
            {
                c.V0 = c.V1 & 0xFFF;
                c.V0 = 0x227;
            }
            ps.WriteU16(c.S1 + 0xE, (ushort)c.V0);
            // func_801CD78C_are gets record+8, the value -4, the record's signed +6 value, and the
            // buffer at SP+0x20. S1 moves on to the next list record before the call.
            c.A0 = c.S0;
            c.A1 = 0xFFFFFFFC;
            c.A3 = c.SP + 0x20;
            c.S0 = (uint)(short)ps.ReadU16(c.S6);
            c.S1 = ps.ReadU32(c.S1);
            c.A2 = c.S0;
            c.RA = 0x801D21B0;
            func_801CD78C_are(c, m);
            // The second func_us_801D2424_are call takes the SP+0x20 buffer in A0, the record's +6
            // value, the table halfword at +6 as both register and stack argument, the child in
            // A3, and the next list record on the stack.
            c.A0 = c.SP + 0x20;
            c.A2 = (uint)(short)ps.ReadU16(c.S5 + 0x6);
            c.A1 = c.S0;
            ps.WriteU32(c.SP + 0x10, c.A1);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x6);
            c.A3 = c.S2;
            ps.WriteU32(c.SP + 0x18, c.S1);
            ps.WriteU32(c.SP + 0x14, c.V0);
            c.RA = 0x801D21D4;
            func_us_801D2424_are(c, m);
            c.V1 = ps.ReadU16(c.S3 + 0x16);
            c.V0 = c.V1 & 0x8000;
            if (c.V0 != 0)
            {
                c.V0 = c.V1 & 0xFFF;
            }
            else
            {
                c.V0 = c.V1 & 0xFFF;
                c.V0 = 0x226;
            }
            ps.WriteU16(c.S1 + 0xE, (ushort)c.V0);
            c.S1 = ps.ReadU32(c.S1);
            // S1 has now advanced twice in this pass. Over two passes it uses four list records,
            // so a list shorter than four would reach a null address here.
            c.S4 = c.S4 + 0x1;
            c.S6 = c.S6 + 0x14;
            c.V0 = (uint)((int)c.S4 < 2 ? 1 : 0);
            if (c.V0 == 0) { break; }
            c.S7 = c.S7 + 0x14;
        }
        c.S7 = c.S7 + 0x14;
        // Restores RA and S0–S7 and releases the 0x98-byte frame. The destroy paths in the setup
        // and final-stage handlers jump straight here.
        L64: ;
        c.RA = (uint)ps.ReadU32(c.SP + 0x90);
        c.S7 = (uint)ps.ReadU32(c.SP + 0x8C);
        c.S6 = (uint)ps.ReadU32(c.SP + 0x88);
        c.S5 = (uint)ps.ReadU32(c.SP + 0x84);
        c.S4 = (uint)ps.ReadU32(c.SP + 0x80);
        c.S3 = (uint)ps.ReadU32(c.SP + 0x7C);
        c.S2 = (uint)ps.ReadU32(c.SP + 0x78);
        c.S1 = (uint)ps.ReadU32(c.SP + 0x74);
        c.S0 = (uint)ps.ReadU32(c.SP + 0x70);
        c.SP = c.SP + 0x98;
    }
}
