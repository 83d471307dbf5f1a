/*
 * Runs one entity through a small state machine keyed by the halfword at entity+44, with the
 * entity address arriving in A0 and kept in S2. In state 0 it initializes the entity and calls a
 * function pointer read from a fixed word to get a 16-bit index. An index of -1 destroys the
 * entity. Any other index becomes the start of a chain of 52-byte records linked through their
 * first word; those records are filled and a stack-built parameter block is passed to
 * BO5_StainedGlassBlendPalette. In state 1 it loads a rotation and a per-row translation into the
 * GTE for eight table rows, projects fixed vertices, writes the screen coordinates into
 * consecutive records and then marks every record left in the chain. Any other state does nothing
 * beyond the six byte stores made on every call, and all paths leave through L3, which restores
 * the registers spilled on entry.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo5
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_EntityStainedGlassBackground(CpuContext c, IMemory m)
        {
            // The memory interface is cast to PSMemory for its typed reads and writes, so any
            // other IMemory implementation throws an InvalidCastException here.
            PSMemory ps = (PSMemory) m;
            // Reserves 152 bytes: RA, FP and S0-S7 are saved at SP+112..148, SP+24..107 holds
            // scratch vectors and projected points, and SP+16 carries the fifth argument of a
            // call.
            c.SP = c.SP - 152u;
            ps.WriteU32(c.SP + 120u, c.S2);
            // The entity address stays in S2 for the whole call, and every entity field below is
            // an offset from it.
            c.S2 = c.A0;
            c.V0 = 24u;
            ps.WriteU32(c.SP + 148u, c.RA);
            ps.WriteU32(c.SP + 144u, c.FP);
            ps.WriteU32(c.SP + 140u, c.S7);
            ps.WriteU32(c.SP + 136u, c.S6);
            ps.WriteU32(c.SP + 132u, c.S5);
            ps.WriteU32(c.SP + 128u, c.S4);
            ps.WriteU32(c.SP + 124u, c.S3);
            ps.WriteU32(c.SP + 116u, c.S1);
            ps.WriteU32(c.SP + 112u, c.S0);
            // These six stores of the byte 24 run on every call, before the state is examined, so
            // they happen even for an unrecognized state.
            c.At = 2147745792u;
            ps.WriteU8(c.At - 13531u, (byte)c.V0);
            c.At = 2147745792u;
            ps.WriteU8(c.At - 13530u, (byte)c.V0);
            c.At = 2147745792u;
            ps.WriteU8(c.At - 13529u, (byte)c.V0);
            c.At = 2147811328u;
            ps.WriteU8(c.At + 17177u, (byte)c.V0);
            c.At = 2147811328u;
            ps.WriteU8(c.At + 17178u, (byte)c.V0);
            c.At = 2147811328u;
            ps.WriteU8(c.At + 17179u, (byte)c.V0);
            // State selector: 0 falls into the setup path below, 1 jumps to L1, and any other
            // value jumps straight to L3 and returns.
            c.V1 = ps.ReadU16(c.S2 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto L3;
                }
                goto L1;
            }
            // Setup path: initializes the entity with the argument base+1156, then calls the
            // function pointer loaded from a fixed word, passing A0=4 and A1=19.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1156u;
            // RA is set before each call to the address the callee treats as its return point, and
            // Dispatcher.Call takes its target from the pointer value held in V0.
            c.RA = 2149270044u;
            BO5_InitializeEntity(c, m);
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14408u);
            c.A1 = 19u;
            c.RA = 2149270068u;
            Dispatcher.Call(c, m, c.V0);
            // Only the low 16 bits of the result are kept, sign-extended, so 0xFFFF becomes -1.
            // That value skips all setup and falls through to DestroyEntity_bo5.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // Computes 52*index with shifts and adds, as ((i*2+i)*4+i)*4. Index 2 gives
                // ((4+2)*4+2)*4 = 104, so S0 is the record 104 bytes past the table address built
                // in V1.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                c.V0 = ps.ReadU32(c.S2 + 52u);
                c.V1 = 8388608u;
                // The index is kept at entity+100 and the first record's address at entity+124.
                // Both later walks and all of state 1 start from the address stored at +124.
                ps.WriteU32(c.S2 + 100u, c.A0);
                ps.WriteU32(c.S2 + 124u, c.S0);
                // Bit 23 (0x800000) is OR-ed into the word at entity+52 on both sides of the zero
                // test that follows.
                c.V0 = c.V0 | c.V1;
                // A computed address of zero skips the first walk. Otherwise every record is
                // visited, following the first-word links until a link of zero.
                if (c.S0 == 0)
                {
                    ps.WriteU32(c.S2 + 52u, c.V0);
                }
                else
                {
                    ps.WriteU32(c.S2 + 52u, c.V0);
                    c.T2 = 15u;
                    c.T1 = 35u;
                    c.T0 = 92u;
                    c.A3 = 1u;
                    c.A2 = 62u;
                    c.A1 = 128u;
                    c.T3 = 84u;
                    // Each record is a link word followed by four 12-byte groups starting at +4,
                    // with byte triples at +4, +16, +28 and +40 and the coordinate words that
                    // state 1 fills at +8, +20, +32 and +44.
                    do
                    {
                        Interrupts.Poll(c, m);
                        // The bytes at +4..+6 are set to 128, and the whole word at +4 is then
                        // copied to +16, +28 and +40. All four groups therefore get the same
                        // bytes, including whatever byte sits at +7.
                        ps.WriteU8(c.S0 + 6u, (byte)c.A1);
                        ps.WriteU8(c.S0 + 5u, (byte)c.A1);
                        ps.WriteU8(c.S0 + 4u, (byte)c.A1);
                        c.V0 = ps.ReadU32(c.S0 + 4u);
                        c.V1 = ps.ReadU32(c.S0 + 4u);
                        c.A0 = ps.ReadU32(c.S0 + 4u);
                        // Fixed bytes and halfwords go into the other slots of every record, and
                        // the halfword at +50 is cleared; state 1 later rewrites +50 for each
                        // record it reaches.
                        ps.WriteU16(c.S0 + 26u, (ushort)c.T2);
                        ps.WriteU16(c.S0 + 14u, (ushort)c.T2);
                        ps.WriteU8(c.S0 + 36u, (byte)c.T1);
                        ps.WriteU8(c.S0 + 12u, (byte)c.T1);
                        ps.WriteU8(c.S0 + 48u, (byte)c.T0);
                        ps.WriteU8(c.S0 + 24u, (byte)c.T0);
                        ps.WriteU8(c.S0 + 25u, (byte)c.A3);
                        ps.WriteU8(c.S0 + 13u, (byte)c.A3);
                        ps.WriteU8(c.S0 + 49u, (byte)c.A2);
                        ps.WriteU8(c.S0 + 37u, (byte)c.A2);
                        ps.WriteU16(c.S0 + 38u, (ushort)c.T3);
                        ps.WriteU16(c.S0 + 50u, 0x0);
                        ps.WriteU32(c.S0 + 16u, c.V0);
                        ps.WriteU32(c.S0 + 28u, c.V1);
                        ps.WriteU32(c.S0 + 40u, c.A0);
                        c.S0 = ps.ReadU32(c.S0);
                    }
                    while (c.S0 != 0);
                }
                // The second walk restarts at the stored first record and covers exactly four
                // records. S1 runs 1..4 and the test S1<4 is taken before the increment, so the
                // break comes right after the record written with S1 equal to 4.
                c.S0 = ps.ReadU32(c.S2 + 124u);
                c.S1 = 0u;
                c.T0 = 5u;
                c.A2 = 129u;
                c.A1 = 174u;
                c.A0 = 1u;
                c.V1 = 126u;
                c.A3 = 80u;
                c.S1 = c.S1 + 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (int)c.S1 < (int)4u ? 1u : 0u;
                    ps.WriteU16(c.S0 + 14u, (ushort)c.T0);
                    ps.WriteU8(c.S0 + 36u, (byte)c.A2);
                    ps.WriteU8(c.S0 + 12u, (byte)c.A2);
                    ps.WriteU8(c.S0 + 48u, (byte)c.A1);
                    ps.WriteU8(c.S0 + 24u, (byte)c.A1);
                    ps.WriteU8(c.S0 + 25u, (byte)c.A0);
                    ps.WriteU8(c.S0 + 13u, (byte)c.A0);
                    ps.WriteU8(c.S0 + 49u, (byte)c.V1);
                    ps.WriteU8(c.S0 + 37u, (byte)c.V1);
                    ps.WriteU16(c.S0 + 38u, (ushort)c.A3);
                    c.S0 = ps.ReadU32(c.S0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                // The next five records, continuing from where the four-record walk stopped, are
                // written one at a time with no zero-link check between them.
                c.S1 = c.S1 + 1u;
                c.V0 = 32u;
                c.A0 = 48u;
                c.A1 = 64u;
                c.T0 = 351u;
                c.V1 = 24u;
                c.S0 = ps.ReadU32(c.S2 + 124u);
                c.A3 = 81u;
                // Record 5 gets stepped triples across its groups: 32, 48, 64 and 48.
                ps.WriteU8(c.S0 + 6u, (byte)c.V0);
                ps.WriteU8(c.S0 + 5u, (byte)c.V0);
                ps.WriteU8(c.S0 + 4u, (byte)c.V0);
                ps.WriteU8(c.S0 + 18u, (byte)c.A0);
                ps.WriteU8(c.S0 + 17u, (byte)c.A0);
                ps.WriteU8(c.S0 + 16u, (byte)c.A0);
                ps.WriteU8(c.S0 + 30u, (byte)c.A1);
                ps.WriteU8(c.S0 + 29u, (byte)c.A1);
                ps.WriteU8(c.S0 + 28u, (byte)c.A1);
                ps.WriteU8(c.S0 + 42u, (byte)c.A0);
                ps.WriteU8(c.S0 + 41u, (byte)c.A0);
                ps.WriteU8(c.S0 + 40u, (byte)c.A0);
                // Records 6 and 8 get 24 in every triple, with +14=351, +38=81 and +50=8. Record
                // 7, between them, gets the triples 80, 48, 160 and 48.
                c.S0 = ps.ReadU32(c.S0);
                c.A2 = 8u;
                ps.WriteU16(c.S0 + 14u, (ushort)c.T0);
                ps.WriteU8(c.S0 + 6u, (byte)c.V1);
                ps.WriteU8(c.S0 + 5u, (byte)c.V1);
                ps.WriteU8(c.S0 + 4u, (byte)c.V1);
                ps.WriteU8(c.S0 + 18u, (byte)c.V1);
                ps.WriteU8(c.S0 + 17u, (byte)c.V1);
                ps.WriteU8(c.S0 + 16u, (byte)c.V1);
                ps.WriteU8(c.S0 + 30u, (byte)c.V1);
                ps.WriteU8(c.S0 + 29u, (byte)c.V1);
                ps.WriteU8(c.S0 + 28u, (byte)c.V1);
                ps.WriteU8(c.S0 + 42u, (byte)c.V1);
                ps.WriteU8(c.S0 + 41u, (byte)c.V1);
                ps.WriteU8(c.S0 + 40u, (byte)c.V1);
                ps.WriteU16(c.S0 + 38u, (ushort)c.A3);
                ps.WriteU16(c.S0 + 50u, (ushort)c.A2);
                c.S0 = ps.ReadU32(c.S0);
                c.V0 = 80u;
                ps.WriteU8(c.S0 + 6u, (byte)c.V0);
                ps.WriteU8(c.S0 + 5u, (byte)c.V0);
                ps.WriteU8(c.S0 + 4u, (byte)c.V0);
                c.V0 = 160u;
                ps.WriteU8(c.S0 + 18u, (byte)c.A0);
                ps.WriteU8(c.S0 + 17u, (byte)c.A0);
                ps.WriteU8(c.S0 + 16u, (byte)c.A0);
                ps.WriteU8(c.S0 + 30u, (byte)c.V0);
                ps.WriteU8(c.S0 + 29u, (byte)c.V0);
                ps.WriteU8(c.S0 + 28u, (byte)c.V0);
                ps.WriteU8(c.S0 + 42u, (byte)c.A0);
                ps.WriteU8(c.S0 + 41u, (byte)c.A0);
                ps.WriteU8(c.S0 + 40u, (byte)c.A0);
                c.S0 = ps.ReadU32(c.S0);
                ps.WriteU16(c.S0 + 14u, (ushort)c.T0);
                ps.WriteU8(c.S0 + 4u, (byte)c.V1);
                ps.WriteU8(c.S0 + 5u, (byte)c.V1);
                ps.WriteU8(c.S0 + 6u, (byte)c.V1);
                ps.WriteU8(c.S0 + 28u, (byte)c.V1);
                ps.WriteU8(c.S0 + 29u, (byte)c.V1);
                ps.WriteU8(c.S0 + 30u, (byte)c.V1);
                ps.WriteU8(c.S0 + 18u, (byte)c.V1);
                ps.WriteU8(c.S0 + 17u, (byte)c.V1);
                ps.WriteU8(c.S0 + 16u, (byte)c.V1);
                ps.WriteU8(c.S0 + 42u, (byte)c.V1);
                ps.WriteU8(c.S0 + 41u, (byte)c.V1);
                ps.WriteU8(c.S0 + 40u, (byte)c.V1);
                ps.WriteU16(c.S0 + 38u, (ushort)c.A3);
                ps.WriteU16(c.S0 + 50u, (ushort)c.A2);
                // Record 9 gets 3 at +7 and the triple 64, 24, 72 at +4, copied as a whole word to
                // +16, and then +38=82 and +50=6.
                c.S0 = ps.ReadU32(c.S0);
                c.V0 = 3u;
                ps.WriteU8(c.S0 + 7u, (byte)c.V0);
                c.V0 = 72u;
                ps.WriteU8(c.S0 + 4u, (byte)c.A1);
                ps.WriteU8(c.S0 + 5u, (byte)c.V1);
                ps.WriteU8(c.S0 + 6u, (byte)c.V0);
                c.A0 = ps.ReadU32(c.S0 + 4u);
                c.V0 = 200u;
                ps.WriteU8(c.S0 + 28u, (byte)c.V0);
                c.V0 = 104u;
                ps.WriteU8(c.S0 + 29u, (byte)c.V1);
                ps.WriteU32(c.S0 + 16u, c.A0);
                ps.WriteU8(c.S0 + 30u, (byte)c.V0);
                c.V1 = ps.ReadU32(c.S0 + 40u);
                c.V0 = 82u;
                ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 6u;
                ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                ps.WriteU32(c.S0 + 28u, c.V1);
                goto L0;
            }
            // Reached only when the index was -1: the entity in S2 is handed to DestroyEntity_bo5
            // and the function returns.
            c.A0 = c.S2;
            c.RA = 2149270728u;
            DestroyEntity_bo5(c, m);
            goto L3;
            L0:
            c.A0 = c.SP + 72u;
            c.A1 = 15u;
            c.V0 = 256u;
            ps.WriteU16(c.SP + 74u, (ushort)c.V0);
            c.V0 = 16u;
            ps.WriteU16(c.SP + 76u, (ushort)c.V0);
            c.V0 = 1u;
            ps.WriteU16(c.SP + 78u, (ushort)c.V0);
            c.V0 = 24u;
            ps.WriteU8(c.SP + 80u, (byte)c.V0);
            ps.WriteU8(c.SP + 81u, (byte)c.V0);
            ps.WriteU8(c.SP + 82u, (byte)c.V0);
            c.V0 = c.SP + 80u;
            c.A2 = 517u;
            c.A3 = 16u;
            ps.WriteU16(c.SP + 72u, 0x0);
            // The address of the SP+80 triple goes in the first stack-argument slot, which is
            // where the MIPS calling convention passes a fifth argument.
            ps.WriteU32(c.SP + 16u, c.V0);
            c.RA = 2149270808u;
            BO5_StainedGlassBlendPalette(c, m);
            goto L3;
            L1:
            c.A0 = 1024u;
            c.RA = 2149270824u;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = 128u;
            c.A1 = 160u;
            c.RA = 2149270836u;
            SoTN_main.SetGeomOffset(c, m);
            // Loop state: S0 walks the record chain and S4 walks a translation table at base+7084
            // with 16-byte rows. S1 counts rows 0..7, S6 is the matrix buffer at SP+40, S5 is the
            // projected-point buffer at SP+88, S7=4 and T2=21 are values for +50, FP is the mask
            // 0xFFFF0000, and S3 starts at 517 and rises by 2 per row.
            c.S0 = ps.ReadU32(c.S2 + 124u);
            c.S4 = 2149056512u;
            c.S4 = c.S4 + 7084u;
            c.S1 = 0u;
            c.S6 = c.SP + 40u;
            c.S5 = c.SP + 88u;
            c.S7 = 4u;
            c.T2 = 21u;
            c.FP = 4294901760u;
            c.S3 = 517u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7228u;
                c.A1 = c.S6;
                // T2 is parked at SP+104 around RotMatrix and reloaded afterwards, because the
                // call may overwrite temporaries.
                ps.WriteU32(c.SP + 104u, c.T2);
                c.RA = 2149270896u;
                // RotMatrix reads from the fixed address base+7228 and writes the buffer at SP+40.
                // The input address is the same on every row; only the translation changes.
                SoTN_main.RotMatrix(c, m);
                c.V0 = ps.ReadU32(c.S4);
                c.V1 = ps.ReadU32(c.S4 + 4u);
                c.A0 = ps.ReadU32(c.S4 + 8u);
                c.A1 = ps.ReadU32(c.S4 + 12u);
                ps.WriteU32(c.SP + 24u, c.V0);
                ps.WriteU32(c.SP + 28u, c.V1);
                ps.WriteU32(c.SP + 32u, c.A0);
                ps.WriteU32(c.SP + 36u, c.A1);
                // The current table row is copied to SP+24 and adjusted: x = row.x - 128 + the
                // signed halfword at entity+2, y = row.y - 160 + the signed halfword at entity+6,
                // and z = row.z + 1024. A row x of 200 with an entity+2 value of 40 gives x = 112.
                c.V0 = ps.ReadU32(c.SP + 24u);
                c.V1 = (uint)(short)ps.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 - 128u;
                c.V0 = c.V0 + c.V1;
                c.V1 = ps.ReadU32(c.SP + 28u);
                ps.WriteU32(c.SP + 24u, c.V0);
                c.V0 = ps.ReadU32(c.SP + 32u);
                c.A0 = (uint)(short)ps.ReadU16(c.S2 + 6u);
                c.V0 = c.V0 + 1024u;
                c.V1 = c.V1 - 160u;
                c.V1 = c.V1 + c.A0;
                ps.WriteU32(c.SP + 32u, c.V0);
                ps.WriteU32(c.SP + 28u, c.V1);
                // The five words at SP+40 go into GTE control registers 0-4 (rotation) and the
                // three at SP+24 into 5-7 (translation). Both must be loaded before the
                // projections below.
                c.T4 = ps.ReadU32(c.S6);
                c.T5 = ps.ReadU32(c.S6 + 4u);
                Gte.WriteControl(0, c.T4, 2149270988u);
                Gte.WriteControl(1, c.T5, 2149270992u);
                c.T4 = ps.ReadU32(c.S6 + 8u);
                c.T5 = ps.ReadU32(c.S6 + 12u);
                c.T6 = ps.ReadU32(c.S6 + 16u);
                Gte.WriteControl(2, c.T4, 2149271008u);
                Gte.WriteControl(3, c.T5, 2149271012u);
                Gte.WriteControl(4, c.T6, 2149271016u);
                c.V0 = c.SP + 24u;
                c.T4 = ps.ReadU32(c.V0);
                c.T5 = ps.ReadU32(c.V0 + 4u);
                c.T6 = ps.ReadU32(c.V0 + 8u);
                Gte.WriteControl(5, c.T4, 2149271036u);
                Gte.WriteControl(6, c.T5, 2149271040u);
                Gte.WriteControl(7, c.T6, 2149271044u);
                c.T2 = ps.ReadU32(c.SP + 104u);
                // Row 0 projects one point and lays five records around it. Rows 1-7 each project
                // four points into two records.
                if (c.S1 == 0u)
                {
                    c.T9 = 2149056512u;
                    c.T9 = c.T9 + 7076u;
                    uint Gte_Write_Hack_0 = ps.ReadU32(c.T9);
                    Gte.Write(0, Gte_Write_Hack_0);
                    uint Gte_Write_Hack_1 = ps.ReadU32(c.T9 + 4u);
                    Gte.Write(1, Gte_Write_Hack_1);
                    // Rtps transforms the single vertex in data registers 0-1. Data register 14
                    // then holds the newest screen point, which is stored at SP+88 with x in the
                    // low half and y in the high half.
                    Gte.Rtps(12, lm: false);
                    uint Gte_Read_Hack_0 = Gte.Read(14);
                    ps.WriteU32(c.S5, Gte_Read_Hack_0);
                    ps.WriteU16(c.S0 + 50u, (ushort)c.S7);
                    c.V1 = ps.ReadU16(c.SP + 88u);
                    c.A2 = (uint)(short)ps.ReadU16(c.SP + 90u);
                    // For a projected point (x, y), records 1 and 2 span x-45..x by y-62..y+62,
                    // and records 3 and 4 span x..x+45 over the same rows. For (160, 100) the
                    // first pair covers 115..160 by 38..162. Records 1, 3 and 5 get +50=4, and
                    // records 2 and 4 get +50=21.
                    c.V0 = c.V1 - 45u;
                    c.A0 = c.A2 - 62u;
                    c.A1 = c.A2 + 62u;
                    ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    ps.WriteU16(c.S0 + 20u, (ushort)c.V1);
                    ps.WriteU16(c.S0 + 22u, (ushort)c.A0);
                    ps.WriteU16(c.S0 + 10u, (ushort)c.A0);
                    ps.WriteU16(c.S0 + 46u, (ushort)c.A1);
                    ps.WriteU16(c.S0 + 34u, (ushort)c.A1);
                    c.S0 = ps.ReadU32(c.S0);
                    ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    ps.WriteU16(c.S0 + 20u, (ushort)c.V1);
                    ps.WriteU16(c.S0 + 22u, (ushort)c.A0);
                    ps.WriteU16(c.S0 + 10u, (ushort)c.A0);
                    ps.WriteU16(c.S0 + 46u, (ushort)c.A1);
                    ps.WriteU16(c.S0 + 34u, (ushort)c.A1);
                    ps.WriteU16(c.S0 + 50u, (ushort)c.T2);
                    c.S0 = ps.ReadU32(c.S0);
                    c.V0 = c.V1 + 45u;
                    ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    ps.WriteU16(c.S0 + 20u, (ushort)c.V1);
                    ps.WriteU16(c.S0 + 22u, (ushort)c.A0);
                    ps.WriteU16(c.S0 + 10u, (ushort)c.A0);
                    ps.WriteU16(c.S0 + 46u, (ushort)c.A1);
                    ps.WriteU16(c.S0 + 34u, (ushort)c.A1);
                    ps.WriteU16(c.S0 + 50u, (ushort)c.S7);
                    c.S0 = ps.ReadU32(c.S0);
                    ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    c.V0 = c.V1 - 8u;
                    ps.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    ps.WriteU16(c.S0 + 20u, (ushort)c.V1);
                    ps.WriteU16(c.S0 + 22u, (ushort)c.A0);
                    ps.WriteU16(c.S0 + 10u, (ushort)c.A0);
                    ps.WriteU16(c.S0 + 46u, (ushort)c.A1);
                    ps.WriteU16(c.S0 + 34u, (ushort)c.A1);
                    ps.WriteU16(c.S0 + 50u, (ushort)c.T2);
                    c.S0 = ps.ReadU32(c.S0);
                    // Record 5's top edge runs x-8..x+8 at y+56, while its bottom edge is the
                    // entity+2 value ±24 at the entity+6 value plus 194, mixing projected and
                    // entity coordinates.
                    c.V1 = c.V1 + 8u;
                    ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 20u, (ushort)c.V1);
                    c.V0 = ps.ReadU16(c.S2 + 2u);
                    c.V0 = c.V0 - 24u;
                    ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S2 + 2u);
                    c.A2 = c.A2 + 56u;
                    ps.WriteU16(c.S0 + 22u, (ushort)c.A2);
                    ps.WriteU16(c.S0 + 10u, (ushort)c.A2);
                    c.V0 = c.V0 + 24u;
                    ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S2 + 6u);
                    ps.WriteU16(c.S0 + 50u, (ushort)c.S7);
                    c.V0 = c.V0 + 194u;
                    ps.WriteU16(c.S0 + 46u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 34u, (ushort)c.V0);
                }
                else
                {
                    // Rows 1-7 load three vertices from base+7044, +7052 and +7060 into data
                    // registers 0-5 and project them with a single Rtpt. Registers 12-14 give
                    // their screen points, which are saved at SP+88, +92 and +96.
                    c.T7 = 2149056512u;
                    c.T7 = c.T7 + 7044u;
                    c.T8 = 2149056512u;
                    c.T8 = c.T8 + 7052u;
                    c.T9 = 2149056512u;
                    c.T9 = c.T9 + 7060u;
                    uint Gte_Write_Hack_2 = ps.ReadU32(c.T7);
                    Gte.Write(0, Gte_Write_Hack_2);
                    uint Gte_Write_Hack_3 = ps.ReadU32(c.T7 + 4u);
                    Gte.Write(1, Gte_Write_Hack_3);
                    uint Gte_Write_Hack_4 = ps.ReadU32(c.T8);
                    Gte.Write(2, Gte_Write_Hack_4);
                    uint Gte_Write_Hack_5 = ps.ReadU32(c.T8 + 4u);
                    Gte.Write(3, Gte_Write_Hack_5);
                    uint Gte_Write_Hack_6 = ps.ReadU32(c.T9);
                    Gte.Write(4, Gte_Write_Hack_6);
                    uint Gte_Write_Hack_7 = ps.ReadU32(c.T9 + 4u);
                    Gte.Write(5, Gte_Write_Hack_7);
                    Gte.Rtpt(12, false);
                    c.V0 = c.SP + 92u;
                    c.V1 = c.SP + 96u;
                    uint Gte_Read_Hack_1 = Gte.Read(12);
                    ps.WriteU32(c.S5, Gte_Read_Hack_1);
                    uint Gte_Read_Hack_2 = Gte.Read(13);
                    ps.WriteU32(c.V0, Gte_Read_Hack_2);
                    uint Gte_Read_Hack_3 = Gte.Read(14);
                    ps.WriteU32(c.V1, Gte_Read_Hack_3);
                    // If the third point's y (signed halfword at SP+98) is negative, the row jumps
                    // to L2. It then writes nothing and leaves S0 on the same record, so the next
                    // row reuses that record, while S3 still advances.
                    c.V0 = (uint)(short)ps.ReadU16(c.SP + 98u);
                    if ((int)c.V0 < 0)
                    {
                        goto L2;
                    }
                    // A fourth vertex at base+7068 is projected on its own, and its screen point
                    // is stored at SP+100.
                    c.T7 = 2149056512u;
                    c.T7 = c.T7 + 7068u;
                    uint Gte_Write_Hack_8 = ps.ReadU32(c.T7);
                    Gte.Write(0, Gte_Write_Hack_8);
                    uint Gte_Write_Hack_9 = ps.ReadU32(c.T7 + 4u);
                    Gte.Write(1, Gte_Write_Hack_9);
                    Gte.Rtps(12, lm: false);
                    c.V0 = c.SP + 100u;
                    uint Gte_Read_Hack_4 = Gte.Read(14);
                    ps.WriteU32(c.V0, Gte_Read_Hack_4);
                    c.T0 = ps.ReadU32(c.SP + 88u);
                    c.T1 = ps.ReadU32(c.SP + 92u);
                    // Both records of this row share +14 = S3 and +50 = 0. S3 is 519 on row 1 and
                    // 521 on row 2, and so on.
                    ps.WriteU16(c.S0 + 14u, (ushort)c.S3);
                    ps.WriteU16(c.S0 + 50u, 0x0);
                    c.V1 = (uint)(short)ps.ReadU16(c.SP + 92u);
                    c.A2 = ps.ReadU32(c.SP + 96u);
                    c.A3 = ps.ReadU32(c.SP + 100u);
                    c.A0 = (uint)(short)ps.ReadU16(c.SP + 100u);
                    // A1 packs the midpoint of points 0 and 1. Its high half is the word sum
                    // halved toward zero (the sign bit is added before the arithmetic shift) and
                    // then masked by FP. Its low half is the halved sum of the two signed x
                    // values, so x values of 10 and 21 give 15.
                    c.A1 = c.T0 + c.T1;
                    c.V0 = c.A1 >> 31;
                    c.A1 = c.A1 + c.V0;
                    c.A1 = (uint)((int)c.A1 >> 1);
                    c.V0 = (uint)(short)ps.ReadU16(c.SP + 88u);
                    c.A1 = c.A1 & c.FP;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    c.A1 = c.A1 | c.V0;
                    // V1 is built the same way as the midpoint of points 2 and 3.
                    c.V1 = c.A2 + c.A3;
                    c.V0 = c.V1 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = (uint)(short)ps.ReadU16(c.SP + 96u);
                    c.V1 = c.V1 & c.FP;
                    // The first record uses point 0, mid01, point 2 and mid23. The second uses
                    // point 1, mid01, point 3 and mid23, so the projected quad is split into two
                    // halves along the line through the two midpoints.
                    ps.WriteU32(c.S0 + 8u, c.T0);
                    ps.WriteU32(c.S0 + 20u, c.A1);
                    ps.WriteU32(c.S0 + 32u, c.A2);
                    c.V0 = c.V0 + c.A0;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    c.V1 = c.V1 | c.V0;
                    ps.WriteU32(c.S0 + 44u, c.V1);
                    c.S0 = ps.ReadU32(c.S0);
                    ps.WriteU16(c.S0 + 14u, (ushort)c.S3);
                    ps.WriteU32(c.S0 + 8u, c.T1);
                    ps.WriteU32(c.S0 + 20u, c.A1);
                    ps.WriteU32(c.S0 + 32u, c.A3);
                    ps.WriteU32(c.S0 + 44u, c.V1);
                    ps.WriteU16(c.S0 + 50u, 0x0);
                }
                // Moves past the last record this row wrote. The negative-y jump lands after this
                // step, so it does not advance.
                c.S0 = ps.ReadU32(c.S0);
                L2:
                c.S3 = c.S3 + 2u;
                c.S1 = c.S1 + 1u;
                // Eight rows in all, and S4 steps to the next table row only when the loop
                // continues.
                c.V0 = (int)c.S1 < (int)8u ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.S4 = c.S4 + 16u;
            }
            c.S4 = c.S4 + 16u;
            // After the rows, every record still left in the chain, from the current S0 up to the
            // zero link, gets +50 = 8.
            if (c.S0 == 0)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = ps.ReadU32(c.S0);
                }
                while (c.S0 != 0);
            }
            // Single exit: restores every saved register from the frame and releases the 152
            // bytes.
            L3:
            c.RA = ps.ReadU32(c.SP + 148u);
            c.FP = ps.ReadU32(c.SP + 144u);
            c.S7 = ps.ReadU32(c.SP + 140u);
            c.S6 = ps.ReadU32(c.SP + 136u);
            c.S5 = ps.ReadU32(c.SP + 132u);
            c.S4 = ps.ReadU32(c.SP + 128u);
            c.S3 = ps.ReadU32(c.SP + 124u);
            c.S2 = ps.ReadU32(c.SP + 120u);
            c.S1 = ps.ReadU32(c.SP + 116u);
            c.S0 = ps.ReadU32(c.SP + 112u);
            c.SP = c.SP + 152u;
        }
    }
}
