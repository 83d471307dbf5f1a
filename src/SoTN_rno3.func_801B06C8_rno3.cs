/*
 * Both methods are per-call update and draw routines for an entity record whose address arrives in
 * A0. Each runs a small state machine on the halfword at offset 44 of that record. During setup it
 * claims a block of 52-byte records linked through their first word, stores that block's index and
 * address in the entity, and fills in record fields. It then moves the rotation and counter fields
 * at offsets 128–132 from call to call. Each call ends by building rotation, translation and
 * lighting matrices through the geometry calls and projecting each linked record's four vertices.
 * All state passes through CpuContext registers and the shared memory object, with saved registers
 * kept in a stack frame.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        // Address: 0x801B06C8
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B06C8_rno3(CpuContext c, IMemory m)
        {
            // The 208-byte frame is carved from SP first. RA and S0–S6 are stored in its top slots
            // and read back from the same slots at the end.
            var rdram = (PSMemory)m;
            c.SP -= 208U;
            rdram.WriteU32(c.SP + 184U, c.S2);
            // S2 holds the entity pointer until the draw loop, which reuses S2 for each record's
            // colour field. Any entity read added inside that loop must not go through S2.
            c.S2 = c.A0;
            rdram.WriteU32(c.SP + 204U, c.RA);
            rdram.WriteU32(c.SP + 200U, c.S6);
            rdram.WriteU32(c.SP + 196U, c.S5);
            rdram.WriteU32(c.SP + 192U, c.S4);
            rdram.WriteU32(c.SP + 188U, c.S3);
            rdram.WriteU32(c.SP + 180U, c.S1);
            rdram.WriteU32(c.SP + 176U, c.S0);
            // Eight bytes at 0x801AFF60 are copied to SP+152 using left/right word pairs, so
            // neither address has to be 4-byte aligned. The copy is the input to the first
            // RotMatrix call below.
            c.A1 = 0x801B0000U;
            c.A1 -= 0x00A0U;
            c.V0 = rdram.ReadWordLeft(c.V0, c.A1 + 3U);
            c.V0 = rdram.ReadWordRight(c.V0, c.A1 + 0U);
            c.V1 = rdram.ReadWordLeft(c.V1, c.A1 + 7U);
            c.V1 = rdram.ReadWordRight(c.V1, c.A1 + 4U);
            rdram.WriteWordLeft(c.SP + 155U, c.V0);
            rdram.WriteWordRight(c.SP + 152U, c.V0);
            rdram.WriteWordLeft(c.SP + 159U, c.V1);
            rdram.WriteWordRight(c.SP + 156U, c.V1);
            // State values 0–5 select one of six table words at 0x801AFF68. Any larger state skips
            // the update and goes straight to drawing.
            c.V1 = rdram.ReadU16(c.S2 + 44U);
            c.V0 = (c.V1 < 6) ? 1U : 0U;
            bool render = true;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The table entry is read from 0x801AFF68 plus state times 4. For example, state 2
                // reads the word at 0x801AFF70, and the switch jumps on that stored address.
                c.At = 0x801B0000U;
                c.At = c.At + c.V0;
                c.V0 = rdram.ReadU32(c.At - 152U);
                switch (c.V0)
                {
                    case 0x801B0744U:
                        // Setup case: RNO3_InitializeEntity receives 0x801808FC in A0. Afterwards
                        // the screen offsets at +2 and +6 become 0x1A8 and 0x5F minus the
                        // halfwords at 0x8007308E and 0x80073092. For example, a halfword of 0x100
                        // gives 0xA8 at +2.
                        c.A0 = 0x80180000U;
                        c.A0 = c.A0 + 0x08FCU;
                        c.RA = 0x801B0754U;
                        RNO3_InitializeEntity(c, m);
                        c.A0 = 4U;
                        c.V1 = 0x80070000U;
                        c.V1 = rdram.ReadU16(c.V1 + 0x308EU);
                        c.V0 = 0x0000_01A8U;
                        c.V0 = c.V0 - c.V1;
                        rdram.WriteU16(c.S2 + 2U, (ushort)c.V0);
                        c.V1 = 0x80070000U;
                        c.V1 = rdram.ReadU16(c.V1 + 0x3092U);
                        c.V0 = 0x0000_005FU;
                        c.V0 = c.V0 - c.V1;
                        rdram.WriteU16(c.S2 + 6U, (ushort)c.V0);
                        c.V0 = 0x80040000U;
                        // Calls the routine whose address is stored at 0x8003C7B8, with A0=4 and
                        // A1=3. Only the low 16 bits of its result are kept, sign-extended, so -1
                        // can be told apart from valid indexes.
                        c.V0 = rdram.ReadU32(c.V0 - 0x3848U);
                        c.A1 = 3U;
                        c.RA = 0x801B0794U;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A1 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFFU;
                        if (c.A1 == c.V0)
                        {
                            // On -1 the entity is passed to 0x801B72C8 and drawing is skipped for
                            // this call. No record fields are touched on this path.
                            c.V0 = c.A1 << 1;
                            c.A0 = c.S2;
                            c.RA = 0x801B07B0U;
                            Dispatcher.Call(c, m, 0x801B72C8U);
                            render = false;
                            break;
                        }
                        // Multiplies the index by 52 using shifts and adds: ((i*2+i)*4+i)*4. For
                        // i=2 the steps give 4, 6, 24, 26 and 104. S0 becomes 0x80086FEC plus that
                        // offset, the start of one 52-byte record.
                        c.V0 = c.A1 << 1;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000U;
                        c.V1 = c.V1 + 0x6FECU;
                        c.S0 = c.V0 + c.V1;
                        // A0 walks a byte table at 0x80180DD0, two bytes per record. The first
                        // byte goes to +12 and +36, the second to +24 and +48. The constants in
                        // T0–T3, A2 and A3 fill the same fields in every record.
                        c.A0 = 0x80180000U;
                        c.A0 = c.A0 + 0x0DD0U;
                        c.S1 = 0U;
                        c.T3 = 0x0000_000FU;
                        c.T2 = 0x0000_0041U;
                        c.T1 = 0x0000_006AU;
                        c.T0 = 2U;
                        c.A3 = 1U;
                        c.A2 = 0x0000_0081U;
                        // The index goes to +100 and the record pointer to +124, which the draw
                        // loop reads later. Bit 0x00800000 is ORed into the word at +52, keeping
                        // its other bits.
                        c.V0 = rdram.ReadU32(c.S2 + 52U);
                        c.V1 = 0x00800000U;
                        rdram.WriteU32(c.S2 + 100U, c.A1);
                        rdram.WriteU32(c.S2 + 124U, c.S0);
                        c.V0 = c.V0 | c.V1;
                        rdram.WriteU32(c.S2 + 52U, c.V0);
                        // Fills exactly three records, following the word at offset 0 of each to
                        // reach the next. The first two links are assumed to be non-zero.
                        do
                        {
                            // Poll runs once per iteration here, as in every loop in both methods.
                            Poll(c, m);
                            rdram.WriteU16(c.S0 + 26U, (ushort)c.T3);
                            rdram.WriteU16(c.S0 + 14U, (ushort)c.T2);
                            rdram.WriteU16(c.S0 + 38U, (ushort)c.T1);
                            rdram.WriteU16(c.S0 + 50U, (ushort)c.T0);
                            c.V0 = rdram.ReadU8(c.A0 + 0U);
                            c.A0 = c.A0 + 1U;
                            c.S1 = c.S1 + 1U;
                            rdram.WriteU8(c.S0 + 36U, (byte)c.V0);
                            rdram.WriteU8(c.S0 + 12U, (byte)c.V0);
                            c.V0 = rdram.ReadU8(c.A0 + 0U);
                            rdram.WriteU8(c.S0 + 25U, (byte)c.A3);
                            rdram.WriteU8(c.S0 + 13U, (byte)c.A3);
                            rdram.WriteU8(c.S0 + 49U, (byte)c.A2);
                            rdram.WriteU8(c.S0 + 37U, (byte)c.A2);
                            rdram.WriteU8(c.S0 + 48U, (byte)c.V0);
                            rdram.WriteU8(c.S0 + 24U, (byte)c.V0);
                            // S1 counts 1, 2, 3 and the loop exits after the third record. The
                            // link has already been followed by then, so S0 ends on a fourth
                            // address that is never used.
                            c.V0 = ((int)c.S1 < 3) ? 1U : 0U;
                            c.S0 = rdram.ReadU32(c.S0 + 0U);
                            if (c.V0 == 0) break;
                            // This increment is skipped on the last pass but repeated after the
                            // loop. Each record therefore takes two bytes: 0xDD0/0xDD1,
                            // 0xDD2/0xDD3 and 0xDD4/0xDD5.
                            c.A0 = c.A0 + 1U;
                        } while (true);
                        c.A0 = c.A0 + 1U;
                        // Setup ends by setting the state to 5 and clearing the Y rotation value
                        // at +132.
                        c.V0 = 5U;
                        rdram.WriteU16(c.S2 + 132U, (ushort)0);
                        rdram.WriteU16(c.S2 + 44U, (ushort)c.V0);
                        break;
                    case 0x801B0870U:
                        // Copies eight halfwords from 0x80180DD8 into the halfword array whose
                        // base is the word at 0x80073084. The index starts at 0x1BA and drops by
                        // 0x20 each pass, giving byte offsets 0x374, 0x334 and so on down to
                        // 0x1B4.
                        c.A1 = 0x000001BAU;
                        c.S1 = 0U;
                        c.A2 = 0x80180000U;
                        c.A2 = c.A2 + 0x0DD8U;
                        do
                        {
                            Poll(c, m);
                            c.V1 = c.A1 << 1;
                            c.A1 = c.A1 - 0x20U;
                            c.A0 = rdram.ReadU16(c.A2 + 0U);
                            c.A2 = c.A2 + 2U;
                            c.V0 = 0x80070000U;
                            c.V0 = rdram.ReadU32(c.V0 + 0x3084U);
                            c.S1 = c.S1 + 1U;
                            c.V1 = c.V1 + c.V0;
                            // The exit test comes before the store, and the eighth store is done
                            // after the loop with the same V1 and A0. All eight values are
                            // therefore written.
                            c.V0 = ((int)c.S1 < 8) ? 1U : 0U;
                            if (c.V0 == 0) break;
                            rdram.WriteU16(c.V1 + 0U, (ushort)c.A0);
                        } while (true);
                        rdram.WriteU16(c.V1 + 0U, (ushort)c.A0);
                        // Sets +132 to -896 (0xFC80 as a 16-bit value) and the counter at +128 to
                        // 32, then moves to state 4.
                        c.V0 = 0xFFFFFC80U;
                        rdram.WriteU16(c.S2 + 132U, (ushort)c.V0);
                        c.V0 = 0x20U;
                        rdram.WriteU16(c.S2 + 128U, (ushort)c.V0);
                        c.V0 = 4U;
                        rdram.WriteU16(c.S2 + 44U, (ushort)c.V0);
                        break;
                    case 0x801B08C8U:
                        // Subtracts 8 from +132 and compares the result as a signed 16-bit value.
                        // While it is at least -896 nothing else happens. Once it drops below, it
                        // is clamped to -896, +128 is set to 0x80 and the state advances by one.
                        // Starting from -896, the first call gives -904 and clamps at once.
                        c.V0 = rdram.ReadU16(c.S2 + 132U);
                        c.V0 = c.V0 - 8U;
                        rdram.WriteU16(c.S2 + 132U, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < -896) ? 1U : 0U;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0xFFFFFC80U;
                            break;
                        }
                        c.V0 = 0xFFFFFC80U;
                        rdram.WriteU16(c.S2 + 132U, (ushort)c.V0);
                        c.V0 = rdram.ReadU16(c.S2 + 44U);
                        c.V1 = 0x80U;
                        rdram.WriteU16(c.S2 + 128U, (ushort)c.V1);
                        c.V0 = c.V0 + 1U;
                        rdram.WriteU16(c.S2 + 44U, (ushort)c.V0);
                        break;
                    case 0x801B0900U:
                        // Counts +128 down, testing only its low 16 bits through the shift. From
                        // 0x80 it reaches zero on the 128th call, and only then does the state
                        // advance.
                        c.V0 = rdram.ReadU16(c.S2 + 128U);
                        c.V0 = c.V0 - 1U;
                        rdram.WriteU16(c.S2 + 128U, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0)
                        {
                            break;
                        }
                        c.V0 = rdram.ReadU16(c.S2 + 44U);
                        c.V0 = c.V0 + 1U;
                        rdram.WriteU16(c.S2 + 44U, (ushort)c.V0);
                        break;
                    case 0x801B0930U:
                        // Adds 16 to +132 until its signed 16-bit value is above zero. From -896,
                        // 56 calls reach exactly 0, which still waits, and the 57th gives 16.
                        c.V0 = rdram.ReadU16(c.S2 + 132U);
                        c.V0 = c.V0 + 0x0010U;
                        rdram.WriteU16(c.S2 + 132U, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if ((int)c.V0 <= 0)
                        {
                            break;
                        }
                        c.V0 = rdram.ReadU16(c.S2 + 44U);
                        // On that call +132 is reset to 0 and the state jumps by two. The routine
                        // stored at 0x8003C7DC is called with A0=0x63D. Eight halfwords from
                        // 0x80180DE8 are then copied into the same array and slots as the earlier
                        // copy case.
                        c.A0 = 0x0000_063DU;
                        rdram.WriteU16(c.S2 + 132U, (ushort)0);
                        c.V0 = c.V0 + 2U;
                        rdram.WriteU16(c.S2 + 44U, (ushort)c.V0);
                        c.V0 = 0x80040000U;
                        c.V0 = rdram.ReadU32(c.V0 - 0x3824U);
                        c.S1 = 0U;
                        c.RA = 0x801B0974U;
                        Dispatcher.Call(c, m, c.V0);
                        c.A1 = 0x000001BAU;
                        c.A2 = 0x80180000U;
                        c.A2 = c.A2 + 0x0DE8U;
                        do
                        {
                            Poll(c, m);
                            c.V1 = c.A1 << 1;
                            c.A1 = c.A1 - 0x20U;
                            c.A0 = rdram.ReadU16(c.A2 + 0U);
                            c.A2 = c.A2 + 2U;
                            c.V0 = 0x80070000U;
                            c.V0 = rdram.ReadU32(c.V0 + 0x3084U);
                            c.S1 = c.S1 + 1U;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = ((int)c.S1 < 8) ? 1U : 0U;
                            if (c.V0 == 0) break;
                            rdram.WriteU16(c.V1 + 0U, (ushort)c.A0);
                        } while (true);
                        rdram.WriteU16(c.V1 + 0U, (ushort)c.A0);
                        break;
                    case 0x801B09B4U:
                        c.A1 = 0x000001BAU;
                        c.S1 = 0U;
                        // Advances the state by one with no condition, then does the same
                        // eight-halfword copy from 0x80180DE8.
                        c.V0 = rdram.ReadU16(c.S2 + 44U);
                        c.A2 = 0x80180000U;
                        c.A2 = c.A2 + 0x0DE8U;
                        c.V0 = c.V0 + 1U;
                        rdram.WriteU16(c.S2 + 44U, (ushort)c.V0);
                        do
                        {
                            Poll(c, m);
                            c.V1 = c.A1 << 1;
                            c.A1 = c.A1 - 0x20U;
                            c.A0 = rdram.ReadU16(c.A2 + 0U);
                            c.A2 = c.A2 + 2U;
                            c.V0 = 0x80070000U;
                            c.V0 = rdram.ReadU32(c.V0 + 0x3084U);
                            c.S1 = c.S1 + 1U;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = ((int)c.S1 < 8) ? 1U : 0U;
                            if (c.V0 == 0) break;
                            rdram.WriteU16(c.V1 + 0U, (ushort)c.A0);
                        } while (true);
                        rdram.WriteU16(c.V1 + 0U, (ushort)c.A0);
                        break;
                    default:
                        // A table entry that matches none of the case addresses is called through
                        // Dispatcher with the same context, and the method returns at once without
                        // drawing.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Drawing runs for states 6 and above and after every case except the -1 result.
            if (render)
            {
                // Sets the projection distance to 0x300. The screen offset comes from +2 and +6,
                // each read as a signed halfword.
                c.A0 = 0x00000300U;
                c.RA = 0x801B0A04U;
                SoTN_main.SetGeomScreen(c, m);
                // S6 walks a table at 0x80180D5C of four vertex pointers per record, and S4 points
                // at the fourth pointer of the current group. S5 walks a table at 0x80180DC4
                // holding one normal pointer per record.
                c.S6 = 0x80180000U;
                c.S6 = c.S6 + 0x0D5CU;
                c.S5 = 0x80180000U;
                c.S5 = c.S5 + 0x0DC4U;
                c.S1 = 0U;
                c.A0 = (uint)(short)rdram.ReadU16(c.S2 + 2U);
                c.A1 = (uint)(short)rdram.ReadU16(c.S2 + 6U);
                c.S4 = c.S6 + 12U;
                c.RA = 0x801B0A28U;
                SoTN_main.SetGeomOffset(c, m);
                c.A0 = c.SP + 152U;
                c.S0 = c.SP + 72U;
                c.A1 = c.S0;
                // The angle vector at SP+48 is x=0, y=the value at +132, z=0x800. RotMatrix builds
                // SP+72 from the copied vector at SP+152. RotMatrixZ by 0x800 and RotMatrixY by
                // the +132 value are then applied to that same matrix.
                rdram.WriteU16(c.SP + 48U, (ushort)0);
                c.V1 = rdram.ReadU16(c.S2 + 132U);
                c.V0 = 0x00000800U;
                rdram.WriteU16(c.SP + 52U, (ushort)c.V0);
                rdram.WriteU16(c.SP + 50U, (ushort)c.V1);
                c.RA = 0x801B0A4CU;
                SoTN_main.RotMatrix(c, m);
                c.A0 = (uint)(short)rdram.ReadU16(c.SP + 52U);
                c.A1 = c.S0;
                c.RA = 0x801B0A58U;
                SoTN_main.RotMatrixZ(c, m);
                c.A0 = (uint)(short)rdram.ReadU16(c.SP + 50U);
                c.A1 = c.S0;
                c.RA = 0x801B0A64U;
                SoTN_main.RotMatrixY(c, m);
                c.A0 = c.S0;
                c.A1 = c.SP + 56U;
                // The translation (0, 0, 0x334) at SP+56 is put into the matrix. The result is
                // then loaded as both the current rotation and the current translation.
                c.V0 = 0x0000_0334U;
                rdram.WriteU32(c.SP + 56U, 0U);
                rdram.WriteU32(c.SP + 60U, 0U);
                rdram.WriteU32(c.SP + 64U, c.V0);
                c.RA = 0x801B0A80U;
                SoTN_main.TransMatrix(c, m);
                c.A0 = c.S0;
                c.RA = 0x801B0A88U;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S0;
                c.RA = 0x801B0A90U;
                SoTN_main.SetTransMatrix(c, m);
                // Sets a back colour of 0x80 on each channel. Two colour vectors follow: SP+136
                // holds 0x80 per channel and SP+144 holds 0x40 per channel, each with code byte 4.
                c.A0 = 0x00000080U;
                c.A1 = 0x00000080U;
                c.A2 = 0x00000080U;
                c.RA = 0x801B0AA0U;
                SoTN_main.SetBackColor(c, m);
                // The light matrix is built by RotMatrix from the SP+48 angles into SP+104. The
                // colour matrix is loaded from 0x80180D8C.
                c.A0 = c.SP + 48U;
                c.S0 = c.SP + 104U;
                c.A1 = c.S0;
                c.V0 = 0x00000080U;
                c.V1 = 4U;
                rdram.WriteU8(c.SP + 136U, (byte)c.V0);
                rdram.WriteU8(c.SP + 137U, (byte)c.V0);
                rdram.WriteU8(c.SP + 138U, (byte)c.V0);
                c.V0 = 0x00000040U;
                rdram.WriteU8(c.SP + 139U, (byte)c.V1);
                rdram.WriteU8(c.SP + 144U, (byte)c.V0);
                rdram.WriteU8(c.SP + 145U, (byte)c.V0);
                rdram.WriteU8(c.SP + 146U, (byte)c.V0);
                rdram.WriteU8(c.SP + 147U, (byte)c.V1);
                c.RA = 0x801B0ADCU;
                SoTN_main.RotMatrix(c, m);
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x0D8CU;
                c.RA = 0x801B0AECU;
                SoTN_main.SetColorMatrix(c, m);
                c.A0 = c.S0;
                c.RA = 0x801B0AF4U;
                SoTN_main.SetLightMatrix(c, m);
                // Draws the three records linked from +124, the same records the setup case
                // filled.
                c.S0 = rdram.ReadU32(c.S2 + 124U);
                do
                {
                    Poll(c, m);
                    // Stack arguments are the record's four screen-coordinate fields at +8, +20,
                    // +32 and +44, plus three scratch words at SP+160 to SP+168. A0–A3 are the
                    // four vertex pointers of the current group.
                    c.V0 = c.S0 + 8U;
                    rdram.WriteU32(c.SP + 16U, c.V0);
                    c.V0 = c.S0 + 20U;
                    rdram.WriteU32(c.SP + 20U, c.V0);
                    c.V0 = c.S0 + 32U;
                    rdram.WriteU32(c.SP + 24U, c.V0);
                    c.V0 = c.S0 + 44U;
                    rdram.WriteU32(c.SP + 28U, c.V0);
                    c.V0 = c.SP + 160U;
                    rdram.WriteU32(c.SP + 32U, c.V0);
                    c.V0 = c.SP + 164U;
                    rdram.WriteU32(c.SP + 36U, c.V0);
                    c.V0 = c.SP + 168U;
                    rdram.WriteU32(c.SP + 40U, c.V0);
                    c.A0 = rdram.ReadU32(c.S6 + 0U);
                    c.A1 = rdram.ReadU32(c.S4 - 8U);
                    c.A2 = rdram.ReadU32(c.S4 - 4U);
                    c.A3 = rdram.ReadU32(c.S4 + 0U);
                    c.S2 = c.S0 + 4U;
                    c.RA = 0x801B0B4CU;
                    SoTN_main.RotAverageNclip4(c, m);
                    c.A1 = c.SP + 136U;
                    c.A2 = c.S2;
                    c.A0 = rdram.ReadU32(c.S5 + 0U);
                    // The value returned by RotAverageNclip4 is kept in S3 for the field written
                    // at +50.
                    c.S3 = c.V0;
                    c.RA = 0x801B0B60U;
                    SoTN_main.NormalColorCol(c, m);
                    // The first lighting pass, using SP+136, writes a colour into +4. That word is
                    // then copied into +16, +28 and +40.
                    c.V0 = rdram.ReadU32(c.S0 + 4U);
                    c.V1 = rdram.ReadU32(c.S0 + 4U);
                    c.A0 = rdram.ReadU32(c.S0 + 4U);
                    rdram.WriteU32(c.S0 + 16U, c.V0);
                    rdram.WriteU32(c.S0 + 28U, c.V1);
                    // The first record keeps the bright colour in all four slots. Later records
                    // get a second pass with the darker SP+144 colour, which overwrites +4 and is
                    // copied into +28. Those records end with +4 and +28 dark and +16 and +40
                    // bright.
                    if (c.S1 == 0)
                    {
                        rdram.WriteU32(c.S0 + 40U, c.A0);
                    }
                    else
                    {
                        rdram.WriteU32(c.S0 + 40U, c.A0);
                        c.A1 = c.SP + 144U;
                        c.A0 = rdram.ReadU32(c.S5 + 0U);
                        c.A2 = c.S2;
                        c.RA = 0x801B0B8CU;
                        SoTN_main.NormalColorCol(c, m);
                        c.V0 = rdram.ReadU32(c.S0 + 4U);
                        rdram.WriteU32(c.S0 + 28U, c.V0);
                    }
                    // Writes 6 to +50 when the returned value is positive and 8 otherwise.
                    if ((int)c.S3 > 0)
                    {
                        c.V0 = 6U;
                    }
                    else
                    {
                        c.V0 = 6U;
                        c.V0 = 8U;
                    }
                    rdram.WriteU16(c.S0 + 50U, (ushort)c.V0);
                    // Moves to the next linked record and advances both tables. S1 runs 1 to 3, so
                    // exactly three records are drawn.
                    c.S0 = rdram.ReadU32(c.S0 + 0U);
                    c.S4 = c.S4 + 16U;
                    c.S6 = c.S6 + 16U;
                    c.S1 = c.S1 + 1U;
                    c.V0 = ((int)c.S1 < 3) ? 1U : 0U;
                    if (c.V0 == 0) break;
                    c.S5 = c.S5 + 4U;
                } while (true);
                c.S5 = c.S5 + 4U;
            }
            // Restores RA, S0–S6 and SP from the slots they were saved in.
            c.RA = rdram.ReadU32(c.SP + 204U);
            c.S6 = rdram.ReadU32(c.SP + 200U);
            c.S5 = rdram.ReadU32(c.SP + 196U);
            c.S4 = rdram.ReadU32(c.SP + 192U);
            c.S3 = rdram.ReadU32(c.SP + 188U);
            c.S2 = rdram.ReadU32(c.SP + 184U);
            c.S1 = rdram.ReadU32(c.SP + 180U);
            c.S0 = rdram.ReadU32(c.SP + 176U);
            c.SP = c.SP + 208;
        }

        // Address: 0x801B0BF0
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B0BF0(CpuContext c, IMemory m)
        {
            // This method uses a 144-byte frame. S1 keeps the entity pointer for the whole method,
            // including the draw loop.
            var rdram = (PSMemory)m;
            c.SP -= 144U;
            rdram.WriteU32(c.SP + 116U, c.S1);
            c.S1 = c.A0;
            rdram.WriteU32(c.SP + 136U, c.RA);
            rdram.WriteU32(c.SP + 132U, c.S5);
            rdram.WriteU32(c.SP + 128U, c.S4);
            rdram.WriteU32(c.SP + 124U, c.S3);
            rdram.WriteU32(c.SP + 120U, c.S2);
            rdram.WriteU32(c.SP + 112U, c.S0);
            // Eight bytes at 0x801AFF80 are copied to SP+96 with unaligned word pairs. Each draw
            // pass starts its matrix from this copy.
            c.A1 = 0x801B0000U;
            c.A1 -= 0x0080U;
            c.V0 = rdram.ReadWordLeft(c.V0, c.A1 + 3U);
            c.V0 = rdram.ReadWordRight(c.V0, c.A1 + 0U);
            c.V1 = rdram.ReadWordLeft(c.V1, c.A1 + 7U);
            c.V1 = rdram.ReadWordRight(c.V1, c.A1 + 4U);
            rdram.WriteWordLeft(c.SP + 99U, c.V0);
            rdram.WriteWordRight(c.SP + 96U, c.V0);
            rdram.WriteWordLeft(c.SP + 103U, c.V1);
            rdram.WriteWordRight(c.SP + 100U, c.V1);
            // State 1 only grows +128. State 0 runs setup and then grows. States 2 and 3 move the
            // values described below, and any other state only draws.
            c.V1 = rdram.ReadU16(c.S1 + 44U);
            c.V0 = 1U;
            bool render = true;
            bool grow = false;
            if (c.V1 == c.V0)
            {
                c.V0 = (c.V1 < 2) ? 1U : 0U;
                grow = true;
            }
            else
            {
                c.V0 = (c.V1 < 2) ? 1U : 0U;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        // Setup passes 0x801808E4 to RNO3_InitializeEntity. It then calls the
                        // routine stored at 0x8003C7B8 with A0=4 and A1=2, and sign-extends the
                        // low 16 bits of the result.
                        c.A0 = 0x80180000U;
                        c.A0 = c.A0 + 0x08E4U;
                        c.RA = 0x801B0C90U;
                        RNO3_InitializeEntity(c, m);
                        c.A0 = 4U;
                        c.V0 = 0x80040000U;
                        c.V0 = rdram.ReadU32(c.V0 - 0x3848U);
                        c.A1 = 2U;
                        c.RA = 0x801B0CA8U;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFFU;
                        if (c.A0 == c.V0)
                        {
                            // On -1 the entity goes to 0x801B72C8, and this call neither grows nor
                            // draws.
                            c.V0 = c.A0 << 1;
                            c.A0 = c.S1;
                            c.RA = 0x801B0CC4U;
                            Dispatcher.Call(c, m, 0x801B72C8U);
                            render = false;
                        }
                        else
                        {
                            // Same multiply by 52 as the first method. For index 3 the steps give
                            // 6, 9, 36, 39 and 156, added to 0x80086FEC.
                            c.V0 = c.A0 << 1;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V1 = 0x80080000U;
                            c.V1 = c.V1 + 0x6FECU;
                            c.S0 = c.V0 + c.V1;
                            c.V0 = rdram.ReadU32(c.S1 + 52U);
                            c.V1 = 0x00800000U;
                            rdram.WriteU32(c.S1 + 100U, c.A0);
                            rdram.WriteU32(c.S1 + 124U, c.S0);
                            c.V0 = c.V0 | c.V1;
                            // The flags word at +52 gets bit 0x00800000 either way. A zero record
                            // pointer only skips the field fill.
                            if (c.S0 == 0)
                            {
                                rdram.WriteU32(c.S1 + 52U, c.V0);
                            }
                            else
                            {
                                rdram.WriteU32(c.S1 + 52U, c.V0);
                                c.T1 = 0x0000_000FU;
                                c.T0 = 0x0000_000DU;
                                c.A1 = 0x0000_009CU;
                                c.A0 = 0x00000084U;
                                c.V1 = 4U;
                                c.V0 = 0x0000_007CU;
                                c.A3 = 0x0000_005FU;
                                c.A2 = 2U;
                                // Walks the list until a link of zero, so it fills however many
                                // records are chained, writing the same constants into each.
                                do
                                {
                                    Poll(c, m);
                                    rdram.WriteU16(c.S0 + 26U, (ushort)c.T1);
                                    rdram.WriteU16(c.S0 + 14U, (ushort)c.T0);
                                    rdram.WriteU8(c.S0 + 36U, (byte)c.A1);
                                    rdram.WriteU8(c.S0 + 12U, (byte)c.A1);
                                    rdram.WriteU8(c.S0 + 48U, (byte)c.A0);
                                    rdram.WriteU8(c.S0 + 24U, (byte)c.A0);
                                    rdram.WriteU8(c.S0 + 25U, (byte)c.V1);
                                    rdram.WriteU8(c.S0 + 13U, (byte)c.V1);
                                    rdram.WriteU8(c.S0 + 49U, (byte)c.V0);
                                    rdram.WriteU8(c.S0 + 37U, (byte)c.V0);
                                    rdram.WriteU16(c.S0 + 38U, (ushort)c.A3);
                                    rdram.WriteU16(c.S0 + 50U, (ushort)c.A2);
                                    c.S0 = rdram.ReadU32(c.S0 + 0U);
                                } while (c.S0 != 0);
                            }
                            // Setup falls into the growth step in the same call.
                            grow = true;
                        }
                    }
                }
                else
                {
                    c.V0 = 2U;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3U;
                        // State 2 adds the halfword at +130 to +128, then lowers +130 by 4, so
                        // +128 falls by ever larger steps. Starting from 768 and 0, after k calls
                        // +128 is 768-2k(k-1). Twenty calls leave 8 and the 21st gives -72.
                        c.V0 = rdram.ReadU16(c.S1 + 128U);
                        c.V1 = rdram.ReadU16(c.S1 + 130U);
                        c.V0 = c.V0 + c.V1;
                        rdram.WriteU16(c.S1 + 128U, (ushort)c.V0);
                        c.V0 = rdram.ReadU16(c.S1 + 130U);
                        c.V1 = (uint)(short)rdram.ReadU16(c.S1 + 128U);
                        c.V0 = c.V0 - 4U;
                        // Once +128 goes negative, the routine stored at 0x8003C7DC is called with
                        // A0=0x79D. Then +128 is reset to 0, +132 is set to 32 and the state
                        // advances to 3.
                        if ((int)c.V1 >= 0)
                        {
                            rdram.WriteU16(c.S1 + 130U, (ushort)c.V0);
                        }
                        else
                        {
                            rdram.WriteU16(c.S1 + 130U, (ushort)c.V0);
                            c.V0 = 0x80040000U;
                            c.V0 = rdram.ReadU32(c.V0 - 0x3824U);
                            c.A0 = 0x0000_079DU;
                            c.RA = 0x801B0DDCU;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = rdram.ReadU16(c.S1 + 44U);
                            c.V1 = 0x00000020U;
                            rdram.WriteU16(c.S1 + 128U, (ushort)0);
                            rdram.WriteU16(c.S1 + 132U, (ushort)c.V1);
                            c.V0 = c.V0 + 1U;
                            rdram.WriteU16(c.S1 + 44U, (ushort)c.V0);
                        }
                    }
                    else
                    {
                        c.V0 = 3U;
                        if (c.V1 == c.V0)
                        {
                            // State 3 counts +132 down. When it reaches zero the state returns to
                            // 1, so growth restarts from +128 = 0 after 32 calls.
                            c.V0 = rdram.ReadU16(c.S1 + 132U);
                            c.V0 = c.V0 - 1U;
                            rdram.WriteU16(c.S1 + 132U, (ushort)c.V0);
                            c.V0 = c.V0 << 16;
                            if (c.V0 != 0)
                            {
                                c.V0 = 1U;
                            }
                            else
                            {
                                c.V0 = 1U;
                                rdram.WriteU16(c.S1 + 44U, (ushort)c.V0);
                            }
                        }
                    }
                }
            }
            if (grow)
            {
                // Growth adds 8 to +128 and compares it as signed. From 0, 96 calls reach exactly
                // 768, which is still allowed. The 97th gives 776, which is clamped to 768, with
                // +130 cleared and the state advanced.
                c.V0 = rdram.ReadU16(c.S1 + 128U);
                c.V0 = c.V0 + 8U;
                rdram.WriteU16(c.S1 + 128U, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 769) ? 1U : 0U;
                if (c.V0 != 0)
                {
                    c.V0 = 0x00000300U;
                }
                else
                {
                    c.V0 = 0x00000300U;
                    c.V1 = rdram.ReadU16(c.S1 + 44U);
                    rdram.WriteU16(c.S1 + 128U, (ushort)c.V0);
                    rdram.WriteU16(c.S1 + 130U, (ushort)0);
                    c.V1 = c.V1 + 1U;
                    rdram.WriteU16(c.S1 + 44U, (ushort)c.V1);
                }
            }
            if (render)
            {
                // Sets the projection distance to 0x400 and the screen offset from +2 and +6. S5
                // walks four-pointer vertex groups at 0x80180E38, S3 points at the fourth pointer
                // of each group, and SP+64 is the working matrix.
                c.A0 = 0x00000400U;
                c.RA = 0x801B0E1CU;
                SoTN_main.SetGeomScreen(c, m);
                c.S5 = 0x80180000U;
                c.S5 = c.S5 + 0x0E38U;
                c.S4 = 0U;
                c.S2 = c.SP + 64U;
                c.A0 = (uint)(short)rdram.ReadU16(c.S1 + 2U);
                c.A1 = (uint)(short)rdram.ReadU16(c.S1 + 6U);
                c.S3 = c.S5 + 12U;
                c.RA = 0x801B0E3CU;
                SoTN_main.SetGeomOffset(c, m);
                c.S0 = rdram.ReadU32(c.S1 + 124U);
                do
                {
                    Poll(c, m);
                    // The pass for the first record uses the negated +128 as its Y rotation and
                    // the second uses it unchanged. For example, 768 gives -768 and 768 as 16-bit
                    // values.
                    if (c.S4 == 0)
                    {
                        rdram.WriteU16(c.SP + 40U, (ushort)0);
                        c.V0 = rdram.ReadU16(c.S1 + 128U);
                        c.V0 = 0U - c.V0;
                        rdram.WriteU16(c.SP + 42U, (ushort)c.V0);
                    }
                    else
                    {
                        rdram.WriteU16(c.SP + 40U, (ushort)0);
                        c.V0 = rdram.ReadU16(c.S1 + 128U);
                        rdram.WriteU16(c.SP + 42U, (ushort)c.V0);
                    }
                    // The matrix starts from RotMatrix on the SP+96 copy, then is rotated about Z
                    // by 0x800 and about Y by this pass's angle.
                    c.A0 = c.SP + 96U;
                    c.A1 = c.S2;
                    c.V0 = 0x00000800U;
                    rdram.WriteU16(c.SP + 44U, (ushort)c.V0);
                    c.RA = 0x801B0E78U;
                    SoTN_main.RotMatrix(c, m);
                    c.A0 = (uint)(short)rdram.ReadU16(c.SP + 44U);
                    c.A1 = c.S2;
                    c.RA = 0x801B0E84U;
                    SoTN_main.RotMatrixZ(c, m);
                    c.A0 = (uint)(short)rdram.ReadU16(c.SP + 42U);
                    c.A1 = c.S2;
                    c.RA = 0x801B0E90U;
                    SoTN_main.RotMatrixY(c, m);
                    // The translation x is 23 for the first record and -26 (0xFFFFFFE6) for the
                    // second, with y 0 and z 0x400.
                    if (c.S4 != 0)
                    {
                        c.V0 = 0xFFFFFFE6U;
                    }
                    else
                    {
                        c.V0 = 0xFFFFFFE6U;
                        c.V0 = 0x00000017U;
                    }
                    rdram.WriteU32(c.SP + 48U, c.V0);
                    c.A0 = c.S2;
                    c.A1 = c.SP + 48U;
                    c.V0 = 0x00000400U;
                    rdram.WriteU32(c.SP + 52U, 0U);
                    rdram.WriteU32(c.SP + 56U, c.V0);
                    c.RA = 0x801B0EB8U;
                    SoTN_main.TransMatrix(c, m);
                    c.A0 = c.S2;
                    c.RA = 0x801B0EC0U;
                    SoTN_main.SetRotMatrix(c, m);
                    c.A0 = c.S2;
                    c.RA = 0x801B0EC8U;
                    SoTN_main.SetTransMatrix(c, m);
                    // RotTransPers4 gets the record's four screen fields and two scratch words at
                    // SP+104 and SP+108. S3 and S5 advance before the call because the four vertex
                    // pointers are already loaded into A0–A3.
                    c.V0 = c.S0 + 8U;
                    rdram.WriteU32(c.SP + 16U, c.V0);
                    c.V0 = c.S0 + 20U;
                    rdram.WriteU32(c.SP + 20U, c.V0);
                    c.V0 = c.S0 + 32U;
                    rdram.WriteU32(c.SP + 24U, c.V0);
                    c.V0 = c.S0 + 44U;
                    rdram.WriteU32(c.SP + 28U, c.V0);
                    c.V0 = c.SP + 104U;
                    rdram.WriteU32(c.SP + 32U, c.V0);
                    c.V0 = c.SP + 108U;
                    rdram.WriteU32(c.SP + 36U, c.V0);
                    c.A1 = rdram.ReadU32(c.S3 - 8U);
                    c.A2 = rdram.ReadU32(c.S3 - 4U);
                    c.A3 = rdram.ReadU32(c.S3 + 0U);
                    c.S3 = c.S3 + 16U;
                    c.A0 = rdram.ReadU32(c.S5 + 0U);
                    c.S5 = c.S5 + 16U;
                    c.S4 = c.S4 + 1U;
                    c.RA = 0x801B0F18U;
                    SoTN_main.RotTransPers4(c, m);
                    // S4 becomes 1 and then 2, so exactly two linked records are projected. The
                    // next link is read after each call.
                    c.V0 = ((int)c.S4 < 2) ? 1U : 0U;
                    c.S0 = rdram.ReadU32(c.S0 + 0U);
                } while (c.V0 != 0);
            }
            // Restores RA, S0–S5 and SP from their saved slots.
            c.RA = rdram.ReadU32(c.SP + 136U);
            c.S5 = rdram.ReadU32(c.SP + 132U);
            c.S4 = rdram.ReadU32(c.SP + 128U);
            c.S3 = rdram.ReadU32(c.SP + 124U);
            c.S2 = rdram.ReadU32(c.SP + 120U);
            c.S1 = rdram.ReadU32(c.SP + 116U);
            c.S0 = rdram.ReadU32(c.SP + 112U);
            c.SP = c.SP + 144;
        }
    }
}
