/*
 * Runs one update of an entity whose pointer arrives in A0. It picks a routine from a jump table
 * by the step halfword at entity+44, and a step of 7 or more leaves at once. The setup path gets a
 * record index from a function pointer and fills a run of linked 52-byte records as one quad
 * followed by 192 pieces in eight rings of 24. Later paths show one more ring every second update,
 * move each piece's 16.16 radius under a growing velocity and project the pieces through the
 * matrix calls, or size a square quad around the entity. A final path loads animation fields from
 * a halfword table and resets the step to 0. Several cases fall through into the next one, so
 * their order below matters.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;
public static partial class SoTN_bo6 {
    /// <summary>
    /// Keeps the entity pointer in S2 for the whole update, except inside the setup loops, which
    /// reuse S2 as a counter until the exit reloads it from the frame. Other routines are reached
    /// either directly or through Dispatcher.Call with an address read from memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityLifeUpSpawn_bo6(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // The 232-byte frame keeps the saved registers at SP+192 through SP+228. Lower offsets are
        // scratch: SP+16 to SP+36 carry the extra RotTransPers4 arguments, and SP+80 to SP+168
        // hold vectors, a matrix, the ring counter and the clamped size.
        c.SP = c.SP - 232u;
        a.WriteU32(c.SP + 200u, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 228u, c.RA);
        a.WriteU32(c.SP + 224u, c.FP);
        a.WriteU32(c.SP + 220u, c.S7);
        a.WriteU32(c.SP + 216u, c.S6);
        a.WriteU32(c.SP + 212u, c.S5);
        a.WriteU32(c.SP + 208u, c.S4);
        a.WriteU32(c.SP + 204u, c.S3);
        a.WriteU32(c.SP + 196u, c.S1);
        a.WriteU32(c.SP + 192u, c.S0);
        // Only steps 0 to 6 go through the table; any larger step jumps straight to the restoring
        // exit.
        c.V1 = a.ReadU16(c.S2 + 44u);
        c.V0 = (c.V1 < 7u ? 1u : 0u);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // Each table entry is a 4-byte code address at 0x801A0000 + 28748 + step*4. The
            // comparisons map the known addresses onto the labels below, searching in three
            // ranges.
            c.At = 0x801A0000u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 28748u);
            uint target = c.V0;
            if (target <= 0x801CE1B4u) {
                if (target == 0x801CDF00u) goto L_L0000;
                if (target == 0x801CE168u) goto L_L0001;
                if (target == 0x801CE1B4u) goto L_L0002;
            } else if (target <= 0x801CE554u) {
                if (target == 0x801CE4CCu) goto L_L0004;
                if (target == 0x801CE554u) goto L_L0005;
            } else {
                if (target == 0x801CE5E4u) goto L_L0008;
                if (target == 0x801CE614u) goto L_L0009;
            }
            // An address not in the list is called through the dispatcher, and the method returns
            // right after that call.
            Dispatcher.Call(c, m, c.V0); return;
        L_L0000:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x3C4u;
            c.RA = 0x801CDF10u;
            InitializeEntity_bo6(c, m);
            c.A0 = 4u;
            c.V0 = 2u;
            a.WriteU16(c.S2 + 84u, (ushort)c.V0);
            a.WriteU16(c.S2 + 86u, (ushort)0);
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 14368u);
            c.A1 = 0x181u;
            c.RA = 0x801CDF34u;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits. A value of -1 means no index, so the step
            // is set to 6 and no record is touched.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.V0 = 6u;
                a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L_L000C;
            }
            // Multiplies the index by 52 with shifts and adds: ((i*2+i)*4+i)*4 = 52*i. With index
            // 3, the first record is at 0x80086FEC + 156.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            // The index goes to entity+100 and the record pointer to entity+128 for later steps,
            // and bit 0x800000 is set in the word at entity+52.
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V1 = 0x800000u;
            a.WriteU32(c.S2 + 100u, c.A0);
            a.WriteU32(c.S2 + 128u, c.S1);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S2 + 52u, c.V0);
            // The first record is the quad whose corners the square steps rewrite later.
            c.V0 = 0x1Au;
            a.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.V0 = 0x19Fu;
            a.WriteU16(c.S1 + 14u, (ushort)c.V0);
            c.V0 = 0x3Fu;
            a.WriteU8(c.S1 + 48u, (byte)c.V0);
            a.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = 0xC0u;
            a.WriteU8(c.S1 + 25u, (byte)c.V0);
            a.WriteU8(c.S1 + 13u, (byte)c.V0);
            c.V0 = 0xFFu;
            a.WriteU8(c.S1 + 36u, (byte)0);
            a.WriteU8(c.S1 + 12u, (byte)0);
            a.WriteU8(c.S1 + 49u, (byte)c.V0);
            a.WriteU8(c.S1 + 37u, (byte)c.V0);
            // The x slots (8, 20, 32, 44) and the y slots (10, 22, 34, 46) are both filled from
            // the same entity halfword at +2.
            c.V0 = a.ReadU16(c.S2 + 2u);
            c.S0 = 0u;
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            a.WriteU16(c.S1 + 32u, (ushort)c.V0);
            a.WriteU16(c.S1 + 20u, (ushort)c.V0);
            a.WriteU16(c.S1 + 8u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S2 + 2u);
            c.V0 = 0xC0u;
            a.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V0 = 0x33u;
            a.WriteU16(c.S1 + 50u, (ushort)c.V0);
            a.WriteU16(c.S1 + 46u, (ushort)c.V1);
            a.WriteU16(c.S1 + 34u, (ushort)c.V1);
            a.WriteU16(c.S1 + 22u, (ushort)c.V1);
            a.WriteU16(c.S1 + 10u, (ushort)c.V1);
            // The word at offset 0 of each record links to the next one. The record after the quad
            // becomes the first piece, and its address is kept at entity+124 for the ring loop.
            c.S1 = a.ReadU32(c.S1);
            // S3 = 0x20 goes into four byte fields of every piece. S0 counts eight rings, S6
            // counts three groups per ring and S5 counts eight pieces per group.
            c.S3 = 0x20u;
            a.WriteU32(c.S2 + 124u, c.S1);
            c.S6 = 0u;
        L_L0044:
            Interrupts.Poll(c, m);
            // S2 now serves as a group offset. It restarts at 0 for each ring and grows by 1344
            // per group, so the groups get 0, 1344 and 2688 in their +46 field.
            c.S2 = 0u;
        L_L0048:
            Interrupts.Poll(c, m);
            c.S5 = 0u;
            c.S4 = c.S2;
        L_L0050:
            Interrupts.Poll(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CE024u;
            // Each piece uses two linked records: S1 is its primary record set up here, and the
            // record its link points to (V1) holds the piece's motion parameters.
            UnkPolyFunc2_bo6(c, m);
            c.V1 = a.ReadU32(c.S1);
            c.V0 = 0x1Au;
            a.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.V0 = 0x194u;
            a.WriteU16(c.S1 + 14u, (ushort)c.V0);
            c.V0 = 0x10u;
            a.WriteU8(c.S1 + 48u, (byte)c.V0);
            a.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = 0x50u;
            a.WriteU8(c.S1 + 25u, (byte)c.V0);
            a.WriteU8(c.S1 + 13u, (byte)c.V0);
            c.V0 = 0x60u;
            a.WriteU8(c.S1 + 49u, (byte)c.V0);
            a.WriteU8(c.S1 + 37u, (byte)c.V0);
            c.V0 = 0x1000u;
            a.WriteU8(c.S1 + 36u, (byte)0);
            a.WriteU8(c.S1 + 12u, (byte)0);
            a.WriteU8(c.S1 + 40u, (byte)c.S3);
            a.WriteU8(c.S1 + 28u, (byte)c.S3);
            a.WriteU8(c.S1 + 16u, (byte)c.S3);
            a.WriteU8(c.S1 + 4u, (byte)c.S3);
            a.WriteU8(c.S1 + 41u, (byte)0);
            a.WriteU8(c.S1 + 29u, (byte)0);
            a.WriteU8(c.S1 + 17u, (byte)0);
            a.WriteU8(c.S1 + 5u, (byte)0);
            a.WriteU8(c.S1 + 42u, (byte)0);
            a.WriteU8(c.S1 + 30u, (byte)0);
            a.WriteU8(c.S1 + 18u, (byte)0);
            a.WriteU8(c.S1 + 6u, (byte)0);
            // The parameter record gets scales of 0x1000 at +32 and +34, and an angle at +26 of
            // piece*512 (0, 512, up to 3584). It also gets 0 at +44, the group offset at +46, a
            // velocity of 0xFFFB0000 (-5.0 in 16.16) at +12, and a radius of 0x80 at +20.
            a.WriteU16(c.V1 + 34u, (ushort)c.V0);
            a.WriteU16(c.V1 + 32u, (ushort)c.V0);
            c.V1 = a.ReadU32(c.S1);
            c.V0 = c.S5 << 9;
            a.WriteU16(c.V1 + 26u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S1);
            a.WriteU16(c.V0 + 44u, (ushort)0);
            c.V0 = a.ReadU32(c.S1);
            a.WriteU16(c.V0 + 46u, (ushort)c.S4);
            c.V1 = a.ReadU32(c.S1);
            c.V0 = 0xFFFB0000u;
            a.WriteU32(c.V1 + 12u, c.V0);
            c.V0 = a.ReadU32(c.S1);
            a.WriteU32(c.V0 + 16u, 0u);
            c.V1 = a.ReadU32(c.S1);
            c.V0 = 0x80u;
            a.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S1);
            a.WriteU16(c.V0 + 10u, (ushort)0);
            c.V0 = 0xC0u;
            a.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V0 = 0x73u;
            a.WriteU16(c.S1 + 50u, (ushort)c.V0);
            // Clears bit 1 of the parameter record's +50 field, then follows its link so the next
            // pass starts on the next primary record.
            c.S1 = a.ReadU32(c.S1);
            c.V0 = a.ReadU16(c.S1 + 50u);
            c.S5 = c.S5 + 1u;
            c.V0 = c.V0 & 0xFFFDu;
            a.WriteU16(c.S1 + 50u, (ushort)c.V0);
            // With 8 pieces per group, 3 groups per ring and 8 rings, the loops touch 192 pieces
            // and walk 384 records.
            c.V0 = ((int)c.S5 < 8 ? 1u : 0u);
            c.S1 = a.ReadU32(c.S1);
            if (c.V0 != 0u) goto L_L0050;
            c.S6 = c.S6 + 1u;
            c.V0 = ((int)c.S6 < 3 ? 1u : 0u);
            if (c.V0 == 0u) goto L_L006F;
            c.S2 = c.S2 + 1344u;
            goto L_L0048;
        L_L006F:
            c.S2 = c.S2 + 1344u;
            c.S0 = c.S0 + 1u;
            c.V0 = ((int)c.S0 < 8 ? 1u : 0u);
            if (c.V0 == 0u) goto L_L007E;
            c.S6 = 0u;
            goto L_L0044;
        L_L007E:
            c.S6 = 0u;
            // After all rings are filled, calls the function pointer at 0x80040000 - 14372 with
            // 0x7D2 and leaves without changing the step.
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 0x7D2u;
            c.RA = 0x801CE160u;
            Dispatcher.Call(c, m, c.V0);
            goto L_L000C;
        L_L0001:
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 134u);
            if (c.V0 != 0u) {
                c.V1 = 2u;
            } else {
                c.V1 = 2u;
                c.V0 = a.ReadU16(c.S2 + 136u);
                a.WriteU16(c.S2 + 134u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 136u, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S2 + 134u);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 136u);
            c.V0 = c.V0 - 1u;
            // When +136 reaches 8 it is stored back as 7 and the step advances. Control then falls
            // into the ring step below.
            c.V1 = ((int)c.V1 < 8 ? 1u : 0u);
            if (c.V1 != 0u) {
                a.WriteU16(c.S2 + 134u, (ushort)c.V0);
            } else {
                a.WriteU16(c.S2 + 134u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 44u);
                c.V1 = 7u;
                a.WriteU16(c.S2 + 136u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 44u, (ushort)c.V0);
            }
        L_L0002:
            c.A0 = 0x200u;
            c.RA = 0x801CE1BCu;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.S6 = 0u;
            // SP+160 counts the rings whose radius dropped below 8 during this update.
            a.WriteU32(c.SP + 160u, 0u);
            c.RA = 0x801CE1D0u;
            SoTN_main.SetGeomOffset(c, m);
            // Rings 0 through +136 are processed, so h136+1 rings in all, and a count of 0 or less
            // skips the loop. S1 walks from the first piece kept at entity+124.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 136u);
            c.S1 = a.ReadU32(c.S2 + 124u);
            c.V0 = c.V0 + 1u;
            if ((int)c.V0 <= 0) {
                c.T0 = c.SP + 96u;
            } else {
                c.T0 = c.SP + 96u;
                c.S3 = c.SP + 112u;
                a.WriteU32(c.SP + 168u, c.T0);
            L_L00C8:
                Interrupts.Poll(c, m);
                // Radius update in 16.16: S4 = (h20<<16) + signed h22 + velocity. The low half
                // goes back to +22 and the integer part to +20.
                c.V1 = a.ReadU32(c.S1);
                c.V0 = (uint)(short)a.ReadU16(c.V1 + 20u);
                c.A0 = (uint)(short)a.ReadU16(c.V1 + 22u);
                c.A1 = a.ReadU32(c.V1 + 12u);
                c.V0 = c.V0 << 16;
                c.S4 = c.A0 + c.V0;
                c.S4 = c.S4 + c.A1;
                a.WriteU16(c.V1 + 22u, (ushort)c.S4);
                c.V0 = a.ReadU32(c.S1);
                c.V1 = (uint)((int)c.S4 >> 16);
                a.WriteU16(c.V0 + 20u, (ushort)c.V1);
                c.A1 = a.ReadU32(c.S1);
                c.A0 = a.ReadU32(c.A1 + 12u);
                // A velocity below -16384 gains 0x3800 per update. From the initial -327680 it
                // takes 22 additions to reach -12288, after which this code no longer changes it.
                c.V0 = ((int)c.A0 < -16384 ? 1u : 0u);
                if (c.V0 == 0u) {
                    c.S4 = c.V1;
                } else {
                    c.S4 = c.V1;
                    c.V0 = c.A0 + 0x3800u;
                    a.WriteU32(c.A1 + 12u, c.V0);
                }
                c.V0 = a.ReadU32(c.S1);
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 20u);
                // Once a ring's radius falls below 8, the ring is counted and entity+132 grows by
                // 4. All 48 of its records (S0 runs from 47 down to -1) then get 8 in +50, with S1
                // stepping by the 52-byte size rather than by links, so the ring's records must be
                // contiguous.
                c.V0 = ((int)c.V0 < 8 ? 1u : 0u);
                if (c.V0 == 0u) {
                    c.V1 = 8u;
                } else {
                    c.V1 = 8u;
                    c.T0 = a.ReadU32(c.SP + 160u);
                    c.T0 = c.T0 + 1u;
                    a.WriteU32(c.SP + 160u, c.T0);
                    c.V0 = a.ReadU16(c.S2 + 132u);
                    c.S0 = 0x2Fu;
                    c.V0 = c.V0 + 4u;
                    a.WriteU16(c.S2 + 132u, (ushort)c.V0);
                L_L00E0:
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.S1 + 50u, (ushort)c.V1);
                    c.S0 = c.S0 - 1u;
                    if ((int)c.S0 < 0) {
                        c.S1 = c.S1 + 52u;
                        goto L_L0003;
                    }
                    c.S1 = c.S1 + 52u;
                    goto L_L00E0;
                }
                // Otherwise each of the ring's 24 pieces is projected. FP and S7 point at SP+152
                // and SP+156, the two extra outputs of the projection calls.
                c.S5 = 0u;
                c.FP = c.SP + 152u;
                c.S7 = c.SP + 156u;
            L_L0123:
                Interrupts.Poll(c, m);
                // Builds a rotation from the piece's three angles (+44, +46, +26) with the
                // translation (0, 0, 0x200).
                c.V0 = a.ReadU32(c.S1);
                c.V0 = a.ReadU16(c.V0 + 44u);
                a.WriteU16(c.SP + 88u, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S1);
                c.V0 = a.ReadU16(c.V0 + 46u);
                a.WriteU16(c.SP + 90u, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S1);
                c.A0 = c.SP + 88u;
                c.V0 = a.ReadU16(c.V0 + 26u);
                c.A1 = c.S3;
                a.WriteU16(c.SP + 92u, (ushort)c.V0);
                c.RA = 0x801CE2E0u;
                SoTN_main.RotMatrix(c, m);
                c.A0 = c.S3;
                c.A1 = a.ReadU32(c.SP + 168u);
                c.V0 = 0x200u;
                a.WriteU32(c.SP + 96u, 0u);
                a.WriteU32(c.SP + 100u, 0u);
                a.WriteU32(c.SP + 104u, c.V0);
                c.RA = 0x801CE2FCu;
                SoTN_main.TransMatrix(c, m);
                c.A0 = c.S3;
                c.RA = 0x801CE304u;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S3;
                c.RA = 0x801CE30Cu;
                SoTN_main.SetTransMatrix(c, m);
                c.A0 = c.SP + 144u;
                c.A1 = c.SP + 80u;
                c.A2 = c.FP;
                c.A3 = c.S7;
                // Projects the point (radius, 0, 0). The screen position lands at SP+80, and the
                // return value is kept in S0.
                a.WriteU16(c.SP + 144u, (ushort)c.S4);
                a.WriteU16(c.SP + 146u, (ushort)0);
                a.WriteU16(c.SP + 148u, (ushort)0);
                c.RA = 0x801CE32Cu;
                SoTN_main.RotTransPers(c, m);
                // A second matrix uses the fixed angles at 0x80182FBC. Its translation is the
                // projected point relative to the entity position, plus a depth of the return
                // value's low 16 bits times 4, done with <<16 then >>14.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2FBCu;
                c.A1 = c.S3;
                c.S0 = c.V0;
                c.RA = 0x801CE340u;
                SoTN_main.RotMatrix(c, m);
                c.A0 = c.S3;
                c.S0 = c.S0 << 16;
                c.V0 = (uint)(short)a.ReadU16(c.SP + 80u);
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.A1 = a.ReadU32(c.SP + 168u);
                c.V0 = c.V0 - c.V1;
                a.WriteU32(c.SP + 96u, c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.SP + 82u);
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 6u);
                c.S0 = (uint)((int)c.S0 >> 14);
                a.WriteU32(c.SP + 104u, c.S0);
                c.V0 = c.V0 - c.V1;
                a.WriteU32(c.SP + 100u, c.V0);
                c.RA = 0x801CE378u;
                SoTN_main.TransMatrix(c, m);
                // The piece's +32 and +34 give the x and y scale, with z at 0x1000. The four model
                // corners at 0x80182F70, 78, 80 and 88 are projected into the primary record's
                // corner slots at +8, +20, +32 and +44.
                c.V0 = a.ReadU32(c.S1);
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 32u);
                c.A0 = c.S3;
                a.WriteU32(c.SP + 96u, c.V0);
                c.V0 = a.ReadU32(c.S1);
                c.A1 = a.ReadU32(c.SP + 168u);
                c.V1 = (uint)(short)a.ReadU16(c.V0 + 34u);
                c.V0 = 0x1000u;
                a.WriteU32(c.SP + 104u, c.V0);
                a.WriteU32(c.SP + 100u, c.V1);
                c.RA = 0x801CE3A8u;
                SoTN_main.ScaleMatrix(c, m);
                c.A0 = c.S3;
                c.RA = 0x801CE3B0u;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S3;
                c.RA = 0x801CE3B8u;
                SoTN_main.SetTransMatrix(c, m);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2F70u;
                c.A1 = 0x80180000u;
                c.A1 = c.A1 + 0x2F78u;
                c.A2 = 0x80180000u;
                c.A2 = c.A2 + 0x2F80u;
                c.A3 = 0x80180000u;
                c.A3 = c.A3 + 0x2F88u;
                // Arguments after the fourth are passed on the stack from SP+16 onward.
                c.V0 = c.S1 + 8u;
                a.WriteU32(c.SP + 16u, c.V0);
                c.V0 = c.S1 + 20u;
                a.WriteU32(c.SP + 20u, c.V0);
                c.V0 = c.S1 + 32u;
                a.WriteU32(c.SP + 24u, c.V0);
                c.V0 = c.S1 + 44u;
                a.WriteU32(c.SP + 28u, c.V0);
                a.WriteU32(c.SP + 32u, c.FP);
                a.WriteU32(c.SP + 36u, c.S7);
                c.RA = 0x801CE3F4u;
                SoTN_main.RotTransPers4(c, m);
                // Per-update motion: both scales become +34 minus 16, the angle at +26 grows by 8,
                // +44 grows by 16 and +46 grows by 32.
                c.V1 = a.ReadU32(c.S1);
                c.V0 = a.ReadU16(c.V1 + 34u);
                c.V0 = c.V0 - 16u;
                a.WriteU16(c.V1 + 34u, (ushort)c.V0);
                a.WriteU16(c.V1 + 32u, (ushort)c.V0);
                c.V1 = a.ReadU32(c.S1);
                c.V0 = a.ReadU16(c.V1 + 26u);
                c.V0 = c.V0 + 8u;
                a.WriteU16(c.V1 + 26u, (ushort)c.V0);
                c.V1 = a.ReadU32(c.S1);
                c.V0 = a.ReadU16(c.V1 + 44u);
                c.V0 = c.V0 + 16u;
                a.WriteU16(c.V1 + 44u, (ushort)c.V0);
                c.V1 = a.ReadU32(c.S1);
                c.V0 = a.ReadU16(c.V1 + 46u);
                c.S5 = c.S5 + 1u;
                c.V0 = c.V0 + 32u;
                a.WriteU16(c.V1 + 46u, (ushort)c.V0);
                // Two link hops move from this parameter record to the next piece's primary
                // record, 24 pieces per ring.
                c.S1 = a.ReadU32(c.S1);
                c.V0 = ((int)c.S5 < 24 ? 1u : 0u);
                c.S1 = a.ReadU32(c.S1);
                if (c.V0 != 0u) goto L_L0123;
            L_L0003:
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 136u);
                c.S6 = c.S6 + 1u;
                c.V0 = c.V0 + 1u;
                c.V0 = ((int)c.S6 < (int)c.V0 ? 1u : 0u);
                if (c.V0 != 0u) goto L_L00C8;
            }
            // When all eight rings shrank below 8 in this update, the step advances.
            c.T0 = a.ReadU32(c.SP + 160u);
            c.V0 = 8u;
            if (c.T0 == c.V0) {
                c.V0 = a.ReadU16(c.S2 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 44u, (ushort)c.V0);
            }
            // Sizes the quad from entity+132. On this path it is clamped to 224 only when it is
            // 257 or more, so 240 stays 240.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 132u);
            c.S1 = a.ReadU32(c.S2 + 128u);
            c.S4 = (uint)(short)a.ReadU16(c.S2 + 2u);
            a.WriteU32(c.SP + 152u, c.V0);
            c.V0 = ((int)c.V0 < 0x101 ? 1u : 0u);
            goto L_L0007;
        L_L0004:
            c.RA = 0x801CE4D4u;
            // Calls the fixed address 0x801AD320 first, then adds 8192 to the entity's word at
            // +12.
            Dispatcher.Call(c, m, 0x801AD320u);
            c.A2 = c.SP + 40u;
            c.A3 = 0u;
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.V0 = a.ReadU32(c.S2 + 12u);
            c.A1 = a.ReadU16(c.S2 + 6u);
            c.V0 = c.V0 + 8192u;
            c.A1 = c.A1 + 4u;
            c.A1 = c.A1 << 16;
            a.WriteU32(c.S2 + 12u, c.V0);
            // Calls the function pointer at 0x80040000 - 14404 with x, y+4 (sign-extended), a
            // result buffer at SP+40, and 0.
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801CE50Cu;
            Dispatcher.Call(c, m, c.V0);
            // If bit 0 of the first result word is set, word +12 is zeroed, the halfword at SP+64
            // is added to y, and +132 drops by one. Reaching 0 in its low 16 bits sets step 5 and
            // leaves; otherwise control falls into the next case.
            c.V0 = a.ReadU32(c.SP + 40u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S2 + 6u);
                a.WriteU32(c.S2 + 12u, 0u);
                c.A0 = a.ReadU16(c.SP + 64u);
                c.V1 = a.ReadU16(c.S2 + 132u);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 - 1u;
                a.WriteU16(c.S2 + 132u, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                if (c.V1 != 0u) {
                    a.WriteU16(c.S2 + 6u, (ushort)c.V0);
                } else {
                    a.WriteU16(c.S2 + 6u, (ushort)c.V0);
                    c.V0 = 5u;
                    a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                    goto L_L000C;
                }
            }
        L_L0005:
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 132u);
            if ((int)c.V0 <= 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 32u;
                a.WriteU16(c.S2 + 132u, (ushort)c.V0);
                goto L_L0006;
            }
            c.V0 = 0x10u;
            a.WriteU16(c.S2 + 132u, (ushort)c.V0);
            c.V0 = 5u;
            a.WriteU16(c.S2 + 44u, (ushort)c.V0);
        L_L0006:
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 132u);
            c.S1 = a.ReadU32(c.S2 + 128u);
            c.S4 = (uint)(short)a.ReadU16(c.S2 + 2u);
            a.WriteU32(c.SP + 152u, c.V0);
            c.V0 = ((int)c.V0 < 0xE1 ? 1u : 0u);
        L_L0007:
            if (c.V0 != 0u) {
                c.V0 = 0xE0u;
            } else {
                c.V0 = 0xE0u;
                a.WriteU32(c.SP + 152u, c.V0);
            }
            // Corners of a square of half-size w around the entity: (x-w,y-w) at +8/+10, (x+w,y-w)
            // at +20/+22, (x-w,y+w) at +32/+34 and (x+w,y+w) at +44/+46. With x=100, y=80 and
            // w=20, x spans 80 to 120 and y spans 60 to 100.
            c.V0 = a.ReadU16(c.SP + 152u);
            c.V1 = c.S4 - c.V0;
            c.A0 = c.V0 + c.S4;
            a.WriteU16(c.S1 + 32u, (ushort)c.V1);
            a.WriteU16(c.S1 + 8u, (ushort)c.V1);
            a.WriteU16(c.S1 + 44u, (ushort)c.A0);
            a.WriteU16(c.S1 + 20u, (ushort)c.A0);
            c.S4 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.V1 = c.S4 - c.V0;
            c.V0 = c.V0 + c.S4;
            a.WriteU16(c.S1 + 22u, (ushort)c.V1);
            a.WriteU16(c.S1 + 10u, (ushort)c.V1);
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            a.WriteU16(c.S1 + 34u, (ushort)c.V0);
            goto L_L000C;
        L_L0008:
            c.A0 = a.ReadU32(c.S2 + 100u);
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 14412u);
            c.RA = 0x801CE5FCu;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = a.ReadU16(c.S2 + 44u);
            c.V0 = a.ReadU16(c.S2 + 6u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 - 4u;
            a.WriteU16(c.S2 + 6u, (ushort)c.V0);
            a.WriteU16(c.S2 + 44u, (ushort)c.V1);
        L_L0009:
            c.V1 = a.ReadU16(c.S2 + 48u);
            c.V0 = (c.V1 < 17u ? 1u : 0u);
            if (c.V0 != 0u) {
                c.V0 = c.V1 << 1;
            } else {
                c.V0 = c.V1 << 1;
                // From 17 up, the word at 0x80040000 - 13920 decides the path. If it is nonzero,
                // +48 becomes 23 with 3 and 0x801B0000 - 0x1674. If it is zero, the code uses 11
                // and 0x801B0000 - 0x3C8 and takes +48 straight from the table without the 0x8000
                // bit.
                c.V0 = 0x80040000u;
                c.V0 = a.ReadU32(c.V0 - 13920u);
                if (c.V0 == 0u) {
                    c.V1 = 23u;
                } else {
                    c.V1 = 23u;
                    a.WriteU16(c.S2 + 48u, (ushort)c.V1);
                    a.WriteU16(c.S2 + 48u, (ushort)c.V1);
                    c.V1 = a.ReadU16(c.S2 + 48u);
                    c.V0 = 3u;
                    a.WriteU16(c.S2 + 38u, (ushort)c.V0);
                    c.V0 = 0x801B0000u;
                    c.V0 = c.V0 - 0x1674u;
                    a.WriteU32(c.S2 + 40u, c.V0);
                    c.V0 = 0x10u;
                    a.WriteU16(c.S2 + 82u, (ushort)0);
                    a.WriteU16(c.S2 + 80u, (ushort)0);
                    goto L_L000B;
                }
                c.V0 = 0xBu;
                a.WriteU16(c.S2 + 38u, (ushort)c.V0);
                c.V0 = 0x801B0000u;
                c.V0 = c.V0 - 0x3C8u;
                a.WriteU32(c.S2 + 40u, c.V0);
                c.V0 = a.ReadU16(c.S2 + 48u);
                c.V1 = 0x10u;
                a.WriteU16(c.S2 + 82u, (ushort)0);
                a.WriteU16(c.S2 + 80u, (ushort)0);
                a.WriteU8(c.S2 + 109u, (byte)c.V1);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 12176u);
                a.WriteU16(c.S2 + 44u, (ushort)0);
                a.WriteU16(c.S2 + 48u, (ushort)c.V0);
                goto L_L000C;
            }
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 12176u);
            // Only the low 12 bits are kept as the new +48 value. Values below 128 select 3 and
            // 0x801B0000 - 0x1674 at +38 and +40 and clear +80 and +82; otherwise 128 is
            // subtracted and 10 with 0x801B0000 - 0xC60 is used. For example, 0x0085 gives 5 with
            // 10, and 0x0042 gives 66 with 3.
            c.V1 = c.V0 & 0xFFFu;
            a.WriteU16(c.S2 + 48u, (ushort)c.V0);
            c.V0 = ((int)c.V1 < 128 ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = 3u;
            } else {
                c.V0 = 3u;
                a.WriteU16(c.S2 + 38u, (ushort)c.V0);
                c.V0 = 0x801B0000u;
                c.V0 = c.V0 - 0x1674u;
                a.WriteU32(c.S2 + 40u, c.V0);
                a.WriteU16(c.S2 + 82u, (ushort)0);
                a.WriteU16(c.S2 + 80u, (ushort)0);
                goto L_L000A;
            }
            c.V1 = c.V1 - 128u;
            c.V0 = 0xAu;
            a.WriteU16(c.S2 + 38u, (ushort)c.V0);
            c.V0 = 0x801B0000u;
            c.V0 = c.V0 - 0xC60u;
            a.WriteU32(c.S2 + 40u, c.V0);
        L_L000A:
            a.WriteU16(c.S2 + 48u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S2 + 48u);
            c.V0 = 0x10u;
        L_L000B:
            a.WriteU8(c.S2 + 109u, (byte)c.V0);
            a.WriteU16(c.S2 + 44u, (ushort)0);
            c.V1 = c.V1 | 0x8000u;
            a.WriteU16(c.S2 + 48u, (ushort)c.V1);
        }
    L_L000C:
        c.RA = a.ReadU32(c.SP + 228u);
        c.FP = a.ReadU32(c.SP + 224u);
        c.S7 = a.ReadU32(c.SP + 220u);
        c.S6 = a.ReadU32(c.SP + 216u);
        c.S5 = a.ReadU32(c.SP + 212u);
        c.S4 = a.ReadU32(c.SP + 208u);
        c.S3 = a.ReadU32(c.SP + 204u);
        c.S2 = a.ReadU32(c.SP + 200u);
        c.S1 = a.ReadU32(c.SP + 196u);
        c.S0 = a.ReadU32(c.SP + 192u);
        c.SP = c.SP + 232u;
    }
}
