/*
 * Runs a state machine for one entity whose pointer arrives in A0, plus a helper that creates an
 * entity from the current one and bumps the same state halfword. func_us_801B56E4 reads the u16 at
 * entity+0x2C and, for values 0–4, looks up a code address in a table and runs the matching one of
 * five branches; larger values do nothing. The branches share a 52-byte record chosen by the index
 * stored at entity+0x64 and walk that record's linked list, where each node's first word points to
 * the next node. They write halfwords and bytes into each node and hand groups of nodes to
 * func_us_801B1064, func_us_801B3EC8 and func_us_801B3FB4. The row branches read back the index
 * that the setup branch stores at +0x64. func_us_801B5F18 creates an entity, increments
 * entity+0x2C and sets the byte at 0x80183F64 from the word at 0x8003C730.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_lib
    {
        /// <summary>
        /// Takes A0 = entity pointer and emulated MIPS registers in c. The pointer is parked at
        /// SP+0x80 and reloaded into T2 after each call, because A0 and T2 are not preserved across
        /// calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B56E4(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory) m;
            // The 0xB0-byte frame holds the saved registers at 0x88–0xAC, the entity pointer at
            // 0x80 and an 8-byte constant at 0x78. It also holds a 92-byte scratch buffer at
            // 0x18–0x73 and the stack argument at 0x10 for func_us_801B1064.
            c.SP -= 0xB0;
            p.WriteU32(c.SP + 0xAC, c.RA);
            p.WriteU32(c.SP + 0xA8, c.FP);
            p.WriteU32(c.SP + 0xA4, c.S7);
            p.WriteU32(c.SP + 0xA0, c.S6);
            p.WriteU32(c.SP + 0x9C, c.S5);
            p.WriteU32(c.SP + 0x98, c.S4);
            p.WriteU32(c.SP + 0x94, c.S3);
            p.WriteU32(c.SP + 0x90, c.S2);
            p.WriteU32(c.SP + 0x8C, c.S1);
            p.WriteU32(c.SP + 0x88, c.S0);
            p.WriteU32(c.SP + 0x80, c.A0);
            // Copies the 8 bytes at 0x801AD0F4 (0x801B0000 − 0x2F0C) to SP+0x78. Each left/right
            // read or write pair moves one 4-byte word whatever its alignment. The setup branch
            // later copies these bytes over the head of the scratch buffer.
            c.A1 = 0x801B0000u;
            c.A1 -= 0x2F0Cu;
            c.V0 = p.ReadWordLeft(c.V0, c.A1 + 0x3);
            c.V0 = p.ReadWordRight(c.V0, c.A1);
            c.V1 = p.ReadWordLeft(c.V1, c.A1 + 0x7);
            c.V1 = p.ReadWordRight(c.V1, c.A1 + 0x4);
            p.WriteWordLeft(c.SP + 0x7B, c.V0);
            p.WriteWordRight(c.SP + 0x78, c.V0);
            p.WriteWordLeft(c.SP + 0x7F, c.V1);
            p.WriteWordRight(c.SP + 0x7C, c.V1);
            c.T2 = p.ReadU32(c.SP + 0x80);
            // The u16 at entity+0x2C selects the branch. Only values 0–4 have table entries; any
            // larger value falls straight to the epilogue.
            c.V1 = p.ReadU16(c.T2 + 0x2C);
            c.V0 = (c.V1 < 0x5u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.FP = c.T2 - 0x234;
            }
            else
            {
                // FP points 0x234 bytes before the entity. Its offsets +0x30, +0x82 and +0x84
                // (entity −0x204, −0x1B2 and −0x1B0) choose a table, the starting row index and
                // whether an eighth row is filled.
                c.FP = c.T2 - 0x234;
                // The table at 0x801AD100 holds one code address per state, 4 bytes apart, and the
                // switch matches that address against the five branch starts. Example: state 2
                // reads the word at 0x801AD108.
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000u;
                c.At += c.V0;
                c.V0 = p.ReadU32(c.At - 0x2F00);
                switch (c.V0)
                {
                    // Setup branch. It calls the function whose address is stored at 0x8003C7B8
                    // with A0 = 6 and A1 = 0x13A, and takes the result as a record index.
                    case 0x801B5774u:
                        c.A0 = 0x6u;
                        c.V0 = 0x80040000u;
                        c.V0 = p.ReadU32(c.V0 - 0x3848);
                        c.A1 = 0x13Au;
                        c.RA = 0x801B578Cu;
                        Dispatcher.Call(c, m, c.V0);
                        // Shifting left and then arithmetically right by 16 sign-extends the low
                        // half. A result of 0xFFFF therefore becomes 0xFFFFFFFF, matches the −1
                        // test and leaves the switch with nothing changed.
                        c.V0 = c.V0 << 16;
                        c.S0 = (uint)((int)c.V0 >> 16);
                        c.V0 = uint.MaxValue;
                        if (c.S0 == c.V0)
                        {
                            break;
                        }
                        // InitializeEntity_lib receives A0 = 0x80180854. It runs only after a
                        // usable index has been obtained.
                        c.A0 = 0x80180000u;
                        c.A0 += 0x854u;
                        c.RA = 0x801B57B0u;
                        InitializeEntity_lib(c, m);
                        // The shifts and adds build index × 52 in steps: 2x, 3x, 12x, 13x, 52x.
                        // Example: index 2 gives 104 (0x68), so S1 = 0x80086FEC + 0x68 =
                        // 0x80087054, the start of that 52-byte record.
                        c.V0 = c.S0 << 1;
                        c.V0 = c.V0 + c.S0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.S0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000u;
                        c.V1 += 0x6FECu;
                        c.T2 = p.ReadU32(c.SP + 0x80);
                        c.S1 = c.V0 + c.V1;
                        c.V0 = p.ReadU32(c.T2 + 0x34);
                        c.V1 = 0x800000u;
                        // The index goes to entity+0x64 so the row branches can rebuild the same
                        // record address. Bit 0x800000 is then ORed into the word at entity+0x34.
                        p.WriteU32(c.T2 + 0x64, c.S0);
                        c.V0 = c.V0 | c.V1;
                        p.WriteU32(c.T2 + 0x34, c.V0);
                        // Calls the function whose address is stored at 0x8003C7FC with A0 = the
                        // record address. Its result, kept in T0, decides whether the record is
                        // set up and becomes SetDrawEnv's A0 later.
                        c.V0 = 0x80040000u;
                        c.V0 = p.ReadU32(c.V0 - 0x3804);
                        c.A0 = c.S1;
                        c.RA = 0x801B57FCu;
                        Dispatcher.Call(c, m, c.V0);
                        c.T0 = c.V0;
                        // A zero result skips all setup and reaches the write that clears
                        // entity+0x2C to 0.
                        if (c.T0 == 0u)
                        {
                            c.A3 = c.SP + 0x18;
                        }
                        else
                        {
                            // A3 is set on both paths because the block copy below writes through
                            // it.
                            c.A3 = c.SP + 0x18;
                            c.V0 = 0x7u;
                            // The record is written as a node: byte 7 = 7, halfword 0x26 = 0x10
                            // and halfword 0x32 = 0.
                            p.WriteU8(c.S1 + 0x7, (byte)c.V0);
                            c.V1 = 0x80070000u;
                            c.V1 = p.ReadU32(c.V1 - 0x3C84);
                            c.V0 = 0x10u;
                            p.WriteU16(c.S1 + 0x26, (ushort)c.V0);
                            p.WriteU16(c.S1 + 0x32, (ushort)0);
                            // A2 runs from (word at 0x8006C37C)+4 up to +0x54 in 16-byte steps.
                            // Five passes copy 0x50 bytes into SP+0x18..0x67, and the tail after
                            // the loop copies 12 more into SP+0x68..0x73, for 92 bytes in all.
                            c.A2 = c.V1 + 0x4u;
                            c.T1 = c.V1 + 0x54u;
                            do
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = p.ReadU32(c.A2);
                                c.V1 = p.ReadU32(c.A2 + 0x4);
                                c.A0 = p.ReadU32(c.A2 + 0x8);
                                c.A1 = p.ReadU32(c.A2 + 0xC);
                                p.WriteU32(c.A3, c.V0);
                                p.WriteU32(c.A3 + 0x4, c.V1);
                                p.WriteU32(c.A3 + 0x8, c.A0);
                                p.WriteU32(c.A3 + 0xC, c.A1);
                                c.A2 = c.A2 + 0x10;
                                if (c.A2 == c.T1)
                                {
                                    break;
                                }
                                c.A3 = c.A3 + 0x10;
                            } while (true);
                            // The loop exits before its own A3 increment on the last pass, so A3
                            // is advanced here before the 12-byte tail is written.
                            c.A3 = c.A3 + 0x10;
                            c.V0 = p.ReadU32(c.A2);
                            c.V1 = p.ReadU32(c.A2 + 0x4);
                            c.A0 = p.ReadU32(c.A2 + 0x8);
                            p.WriteU32(c.A3, c.V0);
                            p.WriteU32(c.A3 + 0x4, c.V1);
                            p.WriteU32(c.A3 + 0x8, c.A0);
                            // Patches the copied buffer. Offset 0x18 (SP+0x30) gets byte 1, the
                            // first 8 bytes are replaced by the constant saved at SP+0x78, and the
                            // halfwords at offsets 8 and 0xA both get 0x100.
                            c.V0 = 0x1u;
                            p.WriteU8(c.SP + 0x30, (byte)c.V0);
                            c.V0 = p.ReadWordLeft(c.V0, c.SP + 0x7B);
                            c.V0 = p.ReadWordRight(c.V0, c.SP + 0x78);
                            c.V1 = p.ReadWordLeft(c.V1, c.SP + 0x7F);
                            c.V1 = p.ReadWordRight(c.V1, c.SP + 0x7C);
                            p.WriteWordLeft(c.SP + 0x1B, c.V0);
                            p.WriteWordRight(c.SP + 0x18, c.V0);
                            p.WriteWordLeft(c.SP + 0x1F, c.V1);
                            p.WriteWordRight(c.SP + 0x1C, c.V1);
                            // SetDrawEnv is called with A0 = the non-zero pointer kept in T0 and
                            // A1 = the patched buffer at SP+0x18. All patches are made before this
                            // call.
                            c.A0 = c.T0;
                            c.A1 = c.SP + 0x18;
                            c.V0 = 0x100u;
                            p.WriteU16(c.SP + 0x20, (ushort)c.V0);
                            p.WriteU16(c.SP + 0x22, (ushort)c.V0);
                            c.RA = 0x801B58B0u;
                            SoTN_main.SetDrawEnv(c, m);
                            // Moves to the node linked from the record and calls the same
                            // 0x8003C7FC function on it. A zero result also ends in the write that
                            // clears entity+0x2C.
                            c.S1 = p.ReadU32(c.S1);
                            c.V0 = 0x80040000u;
                            c.V0 = p.ReadU32(c.V0 - 0x3804);
                            c.A0 = c.S1;
                            c.RA = 0x801B58C8u;
                            Dispatcher.Call(c, m, c.V0);
                            // On success this node gets byte 7 = 7, halfword 0x26 = 0x12 and
                            // halfword 0x32 = 0x800. Every later node in its list then receives
                            // the fixed values written in the loop below.
                            if (c.V0 != 0u)
                            {
                                c.V0 = 0x7u;
                                p.WriteU8(c.S1 + 0x7, (byte)c.V0);
                                c.V0 = 0x12u;
                                p.WriteU16(c.S1 + 0x26, (ushort)c.V0);
                                c.V0 = 0x800u;
                                p.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                                c.S1 = p.ReadU32(c.S1);
                                // With no further node the switch is left at once. Like the break
                                // after the loop, this skips the clearing of entity+0x2C, so a
                                // fully set-up record leaves the state value unchanged here.
                                if (c.S1 == 0u)
                                {
                                    c.A1 = 0x196u;
                                    break;
                                }
                                c.A1 = 0x196u;
                                c.A0 = 0x1Eu;
                                c.V1 = 0x11u;
                                c.V0 = 0x8u;
                                // 0x196 is written to +0xE of the first tail node before the loop,
                                // and of each next node at the bottom of the loop, so every node
                                // gets it. The loop also sets +0x1A = 0x1E, bytes +0x18 and +0x19
                                // = 8, +0x26 = 0x11 and +0x32 = 8.
                                p.WriteU16(c.S1 + 0xE, (ushort)c.A1);
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    p.WriteU16(c.S1 + 0x1A, (ushort)c.A0);
                                    p.WriteU8(c.S1 + 0x19, (byte)c.V0);
                                    p.WriteU8(c.S1 + 0x18, (byte)c.V0);
                                    p.WriteU16(c.S1 + 0x26, (ushort)c.V1);
                                    p.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                                    c.S1 = p.ReadU32(c.S1);
                                    if (c.S1 == 0u)
                                    {
                                        break;
                                    }
                                    p.WriteU16(c.S1 + 0xE, (ushort)c.A1);
                                } while (true);
                                break;
                            }
                            c.V0 = 0x7u;
                        }
                        // Reached only when one of the two 0x8003C7FC calls returned zero. The
                        // state halfword is reset to 0.
                        c.T2 = p.ReadU32(c.SP + 0x80);
                        p.WriteU16(c.T2 + 0x2C, (ushort)0);
                        break;

                    // Acts only while bit 0x400 of the word at 0x801D5284 is set. SetStep_lib then
                    // receives 2 when the u16 at FP+0x30 is zero and 4 otherwise; while the bit is
                    // clear nothing changes.
                    case 0x801B593Cu:
                        c.V0 = 0x801D0000u;
                        c.V0 = p.ReadU32(c.V0 + 0x5284);
                        c.V0 = c.V0 & 0x400u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V0 = p.ReadU16(c.FP + 0x30);
                        if (c.V0 == 0u)
                        {
                            c.A0 = 0x2u;
                        }
                        else
                        {
                            c.A0 = 0x2u;
                            c.A0 = 0x4u;
                        }
                        c.RA = 0x801B5EE4u;
                        SetStep_lib(c, m);
                        break;

                    // Row branch. It rebuilds the record address from the index at entity+0x64
                    // with the same 52-byte stride as setup. It starts at the node after the one
                    // given 0x12/0x800 in setup, which is two links past the record.
                    case 0x801B596Cu:
                        // S4 starts at 0x10 and grows by 0xC per row; it goes to func_us_801B1064
                        // as A2 and into each node's +0xA. S3 = 0x196 is the default +0xE value,
                        // S6 the row index from FP+0x82 and S7 the row count.
                        c.S4 = 0x10u;
                        c.T2 = p.ReadU32(c.SP + 0x80);
                        c.S7 = 0u;
                        c.V1 = p.ReadU32(c.T2 + 0x64);
                        c.S3 = 0x196u;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.At = 0x80080000u;
                        c.At += c.V0;
                        c.S1 = p.ReadU32(c.At + 0x6FEC);
                        c.S6 = p.ReadU16(c.FP + 0x82);
                        c.S1 = p.ReadU32(c.S1);
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = 0x7u;
                            // An eighth row (S7 == 7) is filled only when the signed halfword at
                            // FP+0x84 is non-zero. Otherwise the loop ends after seven rows.
                            if (c.S7 == c.V0)
                            {
                                c.V0 = (uint)(short)p.ReadU16(c.FP + 0x84);
                                if (c.V0 == 0u)
                                {
                                    break;
                                }
                            }
                            // The u16 at FP+0x30 chooses the row table: 0x801D4364 when it is
                            // zero, 0x801814D8 otherwise. Shifting left 16 and right 13
                            // sign-extends S6 and multiplies it by 8. Example: S6 = 3 reads the
                            // 8-byte entry at offset 0x18.
                            c.V0 = p.ReadU16(c.FP + 0x30);
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.S6 << 16;
                                c.V0 = (uint)((int)c.V0 >> 13);
                                c.V1 = 0x801D0000u;
                                c.V1 += 0x4364u;
                            }
                            else
                            {
                                c.V0 = c.S6 << 16;
                                c.V1 = 0x80180000u;
                                c.V1 += 0x14D8u;
                                c.V0 = (uint)((int)c.V0 >> 13);
                            }
                            c.S5 = c.V0 + c.V1;
                            // Each entry holds a kind halfword at +0, a parameter halfword at +2
                            // and a word at +4 that is used later as a multiplier.
                            c.V1 = p.ReadU16(c.S5);
                            c.S2 = p.ReadU16(c.S5 + 0x2);
                            // Kinds 0–6 pick a code address from the table at 0x801AD118. Kinds 7
                            // and up use the word at 0x80181528 as A3.
                            c.V0 = (c.V1 < 0x7u) ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.V1 << 2;
                                c.A3 = 0x80180000u;
                                c.A3 = p.ReadU32(c.A3 + 0x1528);
                                c.A0 = c.S1;
                            }
                            else
                            {
                                c.V0 = c.V1 << 2;
                                c.At = 0x801B0000u;
                                c.At += c.V0;
                                c.V0 = p.ReadU32(c.At - 0x2EE8);
                                switch (c.V0)
                                {
                                    // A3 becomes the first word of entry (s16)param in an array
                                    // with a 52-byte stride, whose base is the word at 0x8003C830.
                                    // The index is scaled with the same 13 × 4 shift-and-add
                                    // pattern used in setup.
                                    case 0x801B5A20u:
                                        c.V0 = c.S2 << 16;
                                        c.V0 = (uint)((int)c.V0 >> 16);
                                        c.V1 = c.V0 << 1;
                                        c.V1 = c.V1 + c.V0;
                                        c.V1 = c.V1 << 2;
                                        c.V1 = c.V1 + c.V0;
                                        c.V0 = 0x80040000u;
                                        c.V0 = p.ReadU32(c.V0 - 0x37D0);
                                        c.V1 = c.V1 << 2;
                                        c.V1 = c.V1 + c.V0;
                                        c.A3 = p.ReadU32(c.V1);
                                        c.A0 = c.S1;
                                        break;
                                    // A3 = word at (base word at 0x8003C834) + param × 32.
                                    // Shifting left 16 and then right 11 sign-extends the
                                    // parameter and scales it in one go.
                                    case 0x801B5A54u:
                                        c.V0 = c.S2 << 16;
                                        c.V1 = 0x80040000u;
                                        c.V1 = p.ReadU32(c.V1 - 0x37CC);
                                        c.V0 = (uint)((int)c.V0 >> 11);
                                        c.V0 = c.V0 + c.V1;
                                        c.A3 = p.ReadU32(c.V0);
                                        c.A0 = c.S1;
                                        break;
                                    // A3 = word at 0x801816AC + (s16)param × 4.
                                    case 0x801B5A74u:
                                        c.V0 = c.S2 << 16;
                                        c.V0 = (uint)((int)c.V0 >> 14);
                                        c.At = 0x80180000u;
                                        c.At += c.V0;
                                        c.A3 = p.ReadU32(c.At + 0x16AC);
                                        c.A0 = c.S1;
                                        break;
                                    // Same as the previous kind but based 4 bytes further on, so
                                    // the same parameter picks the next word.
                                    case 0x801B5A90u:
                                        c.V0 = c.S2 << 16;
                                        c.V0 = (uint)((int)c.V0 >> 14);
                                        c.At = 0x80180000u;
                                        c.At += c.V0;
                                        c.A3 = p.ReadU32(c.At + 0x16B0);
                                        c.A0 = c.S1;
                                        break;
                                    // A table address other than the four handled is called
                                    // through Dispatcher.Call, and the method returns from here.
                                    default:
                                        Dispatcher.Call(c, m, c.V0);
                                        return;
                                }
                            }
                            // func_us_801B1064 receives A0 = current node, A1 = 8, A2 =
                            // sign-extended S4, A3 from above and S3 at SP+0x10. The node it
                            // returns in V0 becomes S1 for the rest of the row.
                            c.A1 = 0x8u;
                            c.A2 = c.S4 << 16;
                            c.A2 = (uint)((int)c.A2 >> 16);
                            p.WriteU32(c.SP + 0x10, c.S3);
                            c.RA = 0x801B5ACCu;
                            func_us_801B1064(c, m);
                            // The word at 0x801D415C + S6 × 4 sets the row layout. Zero gives one
                            // run of 8 nodes for func_us_801B3FB4; non-zero gives a lead node, 2
                            // nodes and 8 nodes, handed to func_us_801B3EC8 twice.
                            c.V1 = c.S6 << 16;
                            c.V1 = (uint)((int)c.V1 >> 14);
                            c.T2 = 0x801D0000u;
                            c.T2 += 0x415Cu;
                            c.V1 = c.V1 + c.T2;
                            c.V1 = p.ReadU32(c.V1);
                            if (c.V1 == 0u)
                            {
                                c.S1 = c.V0;
                                // Eight nodes get +8 = 0x96, 0x9E … 0xCE, with +0xE = S3 and +0xA
                                // = S4. A0 stays on the first of them for the call.
                                c.A2 = 0x96u;
                                c.A0 = c.S1;
                                c.V1 = 0u;
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    p.WriteU16(c.S1 + 0x8, (ushort)c.A2);
                                    c.V1 = c.V1 + 1;
                                    c.V0 = ((int)c.V1 < 8) ? 1u : 0u;
                                    p.WriteU16(c.S1 + 0xE, (ushort)c.S3);
                                    p.WriteU16(c.S1 + 0xA, (ushort)c.S4);
                                    c.S1 = p.ReadU32(c.S1);
                                    if (c.V0 == 0u)
                                    {
                                        break;
                                    }
                                    c.A2 = c.A2 + 0x8;
                                } while (true);
                                c.A2 = c.A2 + 0x8;
                                // func_us_801B3FB4 receives the 8-node run with A1 = 0x801816A4,
                                // A2 = 8 and A3 = 1. S4 then moves 0xC further for the next row.
                                c.A1 = 0x80180000u;
                                c.A1 = c.A1 + 0x16A4;
                                c.A2 = 0x8u;
                                c.A3 = 0x1u;
                                c.RA = 0x801B5C1Cu;
                                func_us_801B3FB4(c, m);
                                c.S4 = c.S4 + 0xC;
                            }
                            else
                            {
                                // Lead node: +8 = 0x7E, byte +0xC = 0x40, byte +0xD = 0x28, +0xE =
                                // S3, +0x32 = 0 and +0xA = S4.
                                c.S1 = c.V0;
                                c.A2 = 0x7Eu;
                                p.WriteU16(c.S1 + 0x8, (ushort)c.A2);
                                c.A2 = 0x86u;
                                c.V0 = 0x40u;
                                p.WriteU8(c.S1 + 0xC, (byte)c.V0);
                                c.V0 = 0x28u;
                                p.WriteU16(c.S1 + 0xE, (ushort)c.S3);
                                p.WriteU8(c.S1 + 0xD, (byte)c.V0);
                                p.WriteU16(c.S1 + 0x32, (ushort)0);
                                p.WriteU16(c.S1 + 0xA, (ushort)c.S4);
                                c.S1 = p.ReadU32(c.S1);
                                c.V1 = 0u;
                                c.A0 = c.S1;
                                // Two nodes get +8 = 0x86 and 0x8E. S2 runs 8 ahead of A2, so
                                // after the loop A2 = S2 = 0x96.
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    c.S2 = c.A2 + 0x8;
                                    p.WriteU16(c.S1 + 0x8, (ushort)c.A2);
                                    c.V1 = c.V1 + 1;
                                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                                    p.WriteU16(c.S1 + 0xE, (ushort)c.S3);
                                    p.WriteU16(c.S1 + 0xA, (ushort)c.S4);
                                    c.S1 = p.ReadU32(c.S1);
                                    if (c.V0 == 0u)
                                    {
                                        break;
                                    }
                                    c.A2 = c.S2;
                                } while (true);
                                c.A2 = c.S2;
                                // S0 keeps the address of this row's 0x801D415C word so it can be
                                // read again after the call. func_us_801B3EC8 receives the two
                                // nodes in A0, that word in A1 and count 2.
                                c.S0 = c.S6 << 16;
                                c.S0 = (uint)((int)c.S0 >> 14);
                                c.T2 = 0x801D0000u;
                                c.T2 += 0x415Cu;
                                c.S0 = c.S0 + c.T2;
                                c.A1 = p.ReadU32(c.S0);
                                c.A2 = 0x2u;
                                c.RA = 0x801B5B68u;
                                func_us_801B3EC8(c, m);
                                // The signed 32×32 product of the entry's word at +4 and the
                                // 0x801D415C word goes into HI:LO, and only LO is used, as A1
                                // below. Example: 3 and 100 give A1 = 300.
                                c.V1 = p.ReadU32(c.S5 + 0x4);
                                c.V0 = p.ReadU32(c.S0);
                                unchecked
                                {
                                    long v = (long)((int)c.V1) * (long)((int)c.V0);
                                    c.LO = (uint)v;
                                    c.HI = (uint)(v >> 32);
                                }

                                // Eight nodes get +8 = S2 + 0xA, that is 0xA0, 0xA8 … 0xD8. A0
                                // keeps the first of them for the second func_us_801B3EC8 call.
                                c.A2 = c.S2 + 0xA;
                                c.A0 = c.S1;
                                c.A3 = 0x191u;
                                c.V1 = 0u;
                                c.A1 = c.LO;
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    // Unsigned compare: +0xE gets 0x191 when the word at
                                    // 0x80097BF0 is below the product, else S3. With A1 = 300 and
                                    // that word at 250, all eight nodes get 0x191.
                                    c.V0 = 0x80090000u;
                                    c.V0 = p.ReadU32(c.V0 + 0x7BF0);
                                    c.V0 = (c.V0 < c.A1) ? 1u : 0u;
                                    if (c.V0 != 0u)
                                    {
                                        p.WriteU16(c.S1 + 0xE, (ushort)c.A3);
                                    }
                                    else
                                    {
                                        p.WriteU16(c.S1 + 0xE, (ushort)c.S3);
                                    }
                                    p.WriteU16(c.S1 + 0x8, (ushort)c.A2);
                                    c.V1 = c.V1 + 1;
                                    c.V0 = ((int)c.V1 < 8) ? 1u : 0u;
                                    p.WriteU16(c.S1 + 0xA, (ushort)c.S4);
                                    c.S1 = p.ReadU32(c.S1);
                                    if (c.V0 == 0u)
                                    {
                                        break;
                                    }
                                    c.A2 = c.A2 + 0x8;
                                } while (true);
                                c.A2 = c.A2 + 0x8;
                                // func_us_801B3EC8 is called again with the 8 nodes, A1 = the
                                // product and A2 = 8.
                                c.A2 = 0x8u;
                                c.RA = 0x801B5BD4u;
                                func_us_801B3EC8(c, m);
                                c.S4 = c.S4 + 0xC;
                            }
                            // S7 counts finished rows, and S6 moves to the next table entry on
                            // both the continue and the exit path.
                            c.S7 = c.S7 + 1;
                            c.V0 = ((int)c.S7 < 8) ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                c.S6 = c.S6 + 0x1;
                                break;
                            }
                            c.S6 = c.S6 + 0x1;
                        } while (true);
                        // Every node left after the last row gets +0x32 = 8.
                        if (c.S1 == 0u)
                        {
                            c.V0 = 0x8u;
                        }
                        else
                        {
                            c.V0 = 0x8u;
                            do
                            {
                                Interrupts.Poll(c, m);
                                p.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                                c.S1 = p.ReadU32(c.S1);
                            } while (c.S1 != 0u);
                        }
                        // If bit 0x400 at 0x801D5284 is set, the branch ends here with the state
                        // value unchanged. Otherwise every node from the row start gets +0x32 = 8
                        // again and SetStep_lib is called with 3.
                        c.V0 = 0x801D0000u;
                        c.V0 = p.ReadU32(c.V0 + 0x5284);
                        c.V0 = c.V0 & 0x400u;
                        if (c.V0 != 0u)
                        {
                            break;
                        }
                        // The start node is rebuilt exactly as at the top of the branch, because
                        // S1 has run to the end of the list.
                        c.T2 = p.ReadU32(c.SP + 0x80);
                        c.V1 = p.ReadU32(c.T2 + 0x64);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.At = 0x80080000u;
                        c.At += c.V0;
                        c.S1 = p.ReadU32(c.At + 0x6FEC);
                        c.S1 = p.ReadU32(c.S1);
                        if (c.S1 == 0u)
                        {
                            c.V0 = 0x8u;
                        }
                        else
                        {
                            c.V0 = 0x8u;
                            do
                            {
                                Interrupts.Poll(c, m);
                                p.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                                c.S1 = p.ReadU32(c.S1);
                                if (c.S1 == 0u)
                                {
                                    break;
                                }
                                c.A0 = 0x3u;
                            } while (true);
                        }
                        c.A0 = 0x3u;
                        c.RA = 0x801B5EE4u;
                        SetStep_lib(c, m);
                        break;

                    // Calls DestroyEntity_lib on the entity pointer reloaded from the frame.
                    case 0x801B5CC4u:
                        c.A0 = p.ReadU32(c.SP + 0x80);
                        c.RA = 0x801B5CD0u;
                        DestroyEntity_lib(c, m);
                        break;

                    // A fixed form of the row branch. It always reads the 0x801814D8 table, always
                    // takes A3 from the 32-byte array at the word at 0x8003C834, fills exactly
                    // seven rows and has no per-node threshold test.
                    case 0x801B5CD8u:
                        c.T2 = p.ReadU32(c.SP + 0x80);
                        c.S4 = 0x10u;
                        c.V1 = p.ReadU32(c.T2 + 0x64);
                        c.S7 = 0u;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.At = 0x80080000u;
                        c.At += c.V0;
                        c.S1 = p.ReadU32(c.At + 0x6FEC);
                        c.S6 = p.ReadU16(c.FP + 0x82);
                        c.S1 = p.ReadU32(c.S1);
                        do
                        {
                            Interrupts.Poll(c, m);
                            // (s16)S6 × 8 locates the 8-byte row entry, and A0 = S6 × 4 indexes
                            // the per-row word table at 0x801D425C.
                            c.A0 = c.S6 << 16;
                            c.A0 = (uint)((int)c.A0 >> 16);
                            c.V1 = c.A0 << 3;
                            c.V0 = 0x80180000u;
                            c.V0 += 0x14D8u;
                            c.S5 = c.V1 + c.V0;
                            c.A0 = c.A0 << 2;
                            c.V0 = p.ReadU16(c.S5 + 0x2);
                            c.V1 = 0x80040000u;
                            c.V1 = p.ReadU32(c.V1 - 0x37CC);
                            // The parameter halfword is zero-extended here before the × 32
                            // scaling, where the row branch sign-extends it.
                            c.V0 = c.V0 << 5;
                            c.V0 = c.V0 + c.V1;
                            c.At = 0x801D0000u;
                            c.At += c.A0;
                            c.V1 = p.ReadU32(c.At + 0x425C);
                            c.A3 = p.ReadU32(c.V0);
                            // S2 is 0x196 when the word at 0x801D425C + S6 × 4 is non-zero and
                            // 0x191 otherwise. It serves as the stack argument and as +0xE for
                            // every node in the row.
                            if (c.V1 == 0u)
                            {
                                c.S2 = 0x191u;
                            }
                            else
                            {
                                c.S2 = 0x191u;
                                c.S2 = 0x196u;
                            }
                            c.A0 = c.S1;
                            c.A1 = 0x8u;
                            c.A2 = c.S4 << 16;
                            c.A2 = (uint)((int)c.A2 >> 16);
                            p.WriteU32(c.SP + 0x10, c.S2);
                            c.RA = 0x801B5D74u;
                            func_us_801B1064(c, m);
                            // Same layout as the row branch: a lead node with 0x7E, 0x40, 0x28 and
                            // 0x32 = 0, then two nodes at 0x86 and 0x8E, with S3 tracking A2 + 8.
                            c.S1 = c.V0;
                            c.A2 = 0x7Eu;
                            p.WriteU16(c.S1 + 0x8, (ushort)c.A2);
                            c.A2 = 0x86u;
                            c.V0 = 0x40u;
                            p.WriteU8(c.S1 + 0xC, (byte)c.V0);
                            c.V0 = 0x28u;
                            p.WriteU16(c.S1 + 0xE, (ushort)c.S2);
                            p.WriteU8(c.S1 + 0xD, (byte)c.V0);
                            p.WriteU16(c.S1 + 0x32, (ushort)0);
                            p.WriteU16(c.S1 + 0xA, (ushort)c.S4);
                            c.S1 = p.ReadU32(c.S1);
                            c.V1 = 0u;
                            c.A0 = c.S1;
                            do
                            {
                                Interrupts.Poll(c, m);
                                c.S3 = c.A2 + 0x8;
                                p.WriteU16(c.S1 + 0x8, (ushort)c.A2);
                                c.V1 = c.V1 + 1;
                                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                                p.WriteU16(c.S1 + 0xE, (ushort)c.S2);
                                p.WriteU16(c.S1 + 0xA, (ushort)c.S4);
                                c.S1 = p.ReadU32(c.S1);
                                if (c.V0 == 0u)
                                {
                                    break;
                                }
                                c.A2 = c.S3;
                            } while (true);
                            c.A2 = c.S3;
                            // func_us_801B3EC8 receives the two nodes, this row's 0x801D415C word
                            // and count 2. S0 keeps that word's address for the multiply that
                            // follows.
                            c.S0 = c.S6 << 16;
                            c.V0 = 0x801D0000u;
                            c.V0 += 0x415Cu;
                            c.S0 = (uint)((int)c.S0 >> 14);
                            c.S0 = c.S0 + c.V0;
                            c.A1 = p.ReadU32(c.S0);
                            c.A2 = 0x2u;
                            c.RA = 0x801B5DF0u;
                            func_us_801B3EC8(c, m);
                            c.V1 = p.ReadU32(c.S5 + 0x4);
                            c.V0 = p.ReadU32(c.S0);
                            unchecked
                            {
                                // The signed product of the entry's word at +4 and the 0x801D415C
                                // word is taken, and its low half becomes A1 for the second call.
                                long v = (long)((int)c.V1) * (long)((int)c.V0);
                                c.LO = (uint)v;
                                c.HI = (uint)(v >> 32);
                            }

                            // Eight nodes get +8 = 0xA0 … 0xD8 and +0xE = S2 unconditionally, then
                            // are passed to func_us_801B3EC8 with count 8.
                            c.A2 = c.S3 + 0xA;
                            c.A0 = c.S1;
                            c.V1 = 0u;
                            c.A1 = c.LO;
                            do
                            {
                                Interrupts.Poll(c, m);
                                p.WriteU16(c.S1 + 0x8, (ushort)c.A2);
                                c.V1 = c.V1 + 1;
                                c.V0 = ((int)c.V1 < 8) ? 1u : 0u;
                                p.WriteU16(c.S1 + 0xE, (ushort)c.S2);
                                p.WriteU16(c.S1 + 0xA, (ushort)c.S4);
                                c.S1 = p.ReadU32(c.S1);
                                if (c.V0 == 0u)
                                {
                                    break;
                                }
                                c.A2 = c.A2 + 0x8;
                            } while (true);
                            c.A2 = c.A2 + 0x8;
                            c.A2 = 0x8u;
                            c.RA = 0x801B5E38u;
                            func_us_801B3EC8(c, m);
                            c.S4 = c.S4 + 0xC;
                            c.S7 = c.S7 + 1;
                            // Exactly seven rows: the loop stops once S7 reaches 7, and S6 is
                            // still advanced after the exit.
                            c.V0 = ((int)c.S7 < 7) ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                break;
                            }
                            c.S6 = c.S6 + 0x1;
                        } while (true);
                        c.S6 = c.S6 + 0x1;
                        // Same ending as the row branch. Leftover nodes get +0x32 = 8; then, if
                        // bit 0x400 is clear, every node from the start gets 8 and SetStep_lib is
                        // called with 3.
                        if (c.S1 == 0u)
                        {
                            c.V0 = 0x8u;
                        }
                        else
                        {
                            c.V0 = 0x8u;
                            do
                            {
                                Interrupts.Poll(c, m);
                                p.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                                c.S1 = p.ReadU32(c.S1);
                            } while (c.S1 != 0u);
                        }
                        c.V0 = 0x801D0000u;
                        c.V0 = p.ReadU32(c.V0 + 0x5284);
                        c.V0 = c.V0 & 0x400u;
                        if (c.V0 != 0u)
                        {
                            break;
                        }
                        c.T2 = p.ReadU32(c.SP + 0x80);
                        c.V1 = p.ReadU32(c.T2 + 0x64);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.At = 0x80080000u;
                        c.At += c.V0;
                        c.S1 = p.ReadU32(c.At + 0x6FEC);
                        c.S1 = p.ReadU32(c.S1);
                        if (c.S1 == 0u)
                        {
                            c.V0 = 0x8u;
                        }
                        else
                        {
                            c.V0 = 0x8u;
                            do
                            {
                                Interrupts.Poll(c, m);
                                p.WriteU16(c.S1 + 0x32, (ushort)c.V0);
                                c.S1 = p.ReadU32(c.S1);
                            } while (c.S1 != 0u);
                        }
                        c.A0 = 0x3u;
                        c.RA = 0x801B5EE4u;
                        SetStep_lib(c, m);
                        break;

                    // A table address other than the five branches is called through
                    // Dispatcher.Call, and the method returns from here.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Restores the saved registers and frame from the prologue offsets. Each branch that
            // breaks out of the switch, and each state value of 5 or more, ends here.
            c.RA = p.ReadU32(c.SP + 0xAC);
            c.FP = p.ReadU32(c.SP + 0xA8);
            c.S7 = p.ReadU32(c.SP + 0xA4);
            c.S6 = p.ReadU32(c.SP + 0xA0);
            c.S5 = p.ReadU32(c.SP + 0x9C);
            c.S4 = p.ReadU32(c.SP + 0x98);
            c.S3 = p.ReadU32(c.SP + 0x94);
            c.S2 = p.ReadU32(c.SP + 0x90);
            c.S1 = p.ReadU32(c.SP + 0x8C);
            c.S0 = p.ReadU32(c.SP + 0x88);
            c.SP = c.SP + 0xB0;
        }

        /// <summary>
        /// Takes A0 = entity and keeps it in S0 across the create call, so S0 and RA are saved in a
        /// 0x18-byte frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B5F18(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory) m;
            c.SP = c.SP - 0x18;
            p.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.A1 = 0x80080000u;
            c.A1 = c.A1 - 0x3F28;
            p.WriteU32(c.SP + 0x14, c.RA);
            // CreateEntityFromCurrentEntity_lib receives A0 = 0x25 and A1 = 0x8007C0D8 (0x80080000
            // − 0x3F28).
            c.A0 = 0x25u;
            c.RA = 0x801B5F38u;
            CreateEntityFromCurrentEntity_lib(c, m);
            // The u16 at entity+0x2C is incremented after the create call. The 16-bit store wraps
            // 0xFFFF to 0.
            c.V0 = p.ReadU16(c.S0 + 0x2C);
            c.V1 = 0x80040000u;
            // The word at 0x8003C730 is read before the byte at 0x80183F64 is cleared to 0.
            c.V1 = p.ReadU32(c.V1 - 0x38D0);
            c.At = 0x80180000u;
            p.WriteU8(c.At + 0x3F64, (byte)0);
            c.V0 = c.V0 + 0x1;
            p.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            c.V0 = 0x2u;
            // Only when that word equals 2 is it reset to 0 and the byte at 0x80183F64 set to 1.
            // V0 ends as 1 on both paths.
            if (c.V1 != c.V0)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                c.At = 0x80040000u;
                p.WriteU32(c.At - 0x38D0, 0u);
                c.At = 0x80180000u;
                p.WriteU8(c.At + 0x3F64, (byte)c.V0);
            }
            c.RA = p.ReadU32(c.SP + 0x14);
            c.S0 = p.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }
    }

}
