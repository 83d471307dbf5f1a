/*
 * Runs one frame of an entity's state machine. The entity pointer arrives in A0 and is kept in S2,
 * and the state halfword at offset 44 picks a branch through a jump table. The init step obtains a
 * record index from an indirect call, fills 192 pairs of linked 52-byte records, and stores the
 * chain head at offset 124 and a square record at offset 128. Later states draw expanding rings
 * through the geometry routines, resize the square from the counter at offset 132, and finally
 * reset the state to 0 with new values at offsets 38, 40 and 48. Most states advance by
 * incrementing offset 44; some set it directly to 6, 5 or 0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class RandoPatch
{
    /// <summary>
    /// Takes the entity pointer in A0. The 232-byte frame keeps saved registers at SP+192..228,
    /// with scratch below for vectors, matrices and the stacked arguments at SP+16..36 passed to
    /// RotTransPers4.
    /// </summary>
    public static void func_801BE578(CpuContext c, IMemory m)
    {
        c.SP = c.SP - 232u;
        m.WriteU32(c.SP + 200u, c.S2);
        // S2 addresses every entity field below, except inside the init fill loops, which reuse S2
        // as a counter.
        c.S2 = c.A0;
        m.WriteU32(c.SP + 228u, c.RA);
        m.WriteU32(c.SP + 224u, c.FP);
        m.WriteU32(c.SP + 220u, c.S7);
        m.WriteU32(c.SP + 216u, c.S6);
        m.WriteU32(c.SP + 212u, c.S5);
        m.WriteU32(c.SP + 208u, c.S4);
        m.WriteU32(c.SP + 204u, c.S3);
        m.WriteU32(c.SP + 196u, c.S1);
        m.WriteU32(c.SP + 192u, c.S0);
        // Only states 0 to 6 are handled; a state of 7 or more skips straight to the restore block
        // and changes nothing.
        c.V1 = m.ReadU16(c.S2 + 44u);
        c.V0 = (c.V1 < 7u) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto L12;
        }

        // Table entries are 4 bytes each, so state 3 reads the word 12 bytes past the table start.
        c.V0 = c.V1 << 2;
        c.At = 2149187584u;
        c.At = c.At + c.V0;
        c.V0 = m.ReadU32(c.At + 25264u);
        uint jumpTarget = c.V0;
        // The loaded entry is compared with the seven known case addresses, split into three
        // ranges; each match jumps to its local label.
        if (jumpTarget <= 2149312648u)
        {
            if (jumpTarget == 2149311956u)
            {
                goto L0;
            }

            if (jumpTarget == 2149312572u)
            {
                goto L1;
            }

            if (jumpTarget == 2149312648u)
            {
                goto L2;
            }
        }
        else if (jumpTarget <= 2149313576u)
        {
            if (jumpTarget == 2149313440u)
            {
                goto L4;
            }

            if (jumpTarget == 2149313576u)
            {
                goto L5;
            }
        }
        else
        {
            if (jumpTarget == 2149313720u)
            {
                goto L8;
            }

            if (jumpTarget == 2149313768u)
            {
                goto L9;
            }
        }

        // An address not listed is handed to the dispatcher, and the method returns at once
        // without running the restore block.
        Dispatcher.Call(c, m, c.V0);
        return;
        L0:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2880u;
        c.RA = 2149311972u;
        SoTN_rnz1.RNZ1_InitializeEntity(c, m);
        c.A0 = 4u;
        c.V0 = 2u;
        m.WriteU16(c.S2 + 84u, (ushort)c.V0);
        m.WriteU16(c.S2 + 86u, (ushort)0);
        // Indirect call through a fixed function-pointer slot with A0=4 and A1=385. Its 16-bit
        // result is sign-extended, so 0xFFFF becomes -1.
        c.V0 = 2147745792u;
        c.V0 = m.ReadU32(c.V0 - 14368u);
        c.A1 = 385u;
        c.RA = 2149312008u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)(((int)c.V0) >> 16);
        c.V0 = 4294967295u;
        // A result of -1 means no index was obtained: the state jumps to 6 and the frame ends with
        // nothing else set up.
        if (c.A0 != c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            c.V0 = 6u;
            m.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L12;
        }

        // Turns the index into a byte offset of index*52: i+2i = 3i, shifted to 12i, plus i = 13i,
        // shifted to 52i. For example, index 3 gives 156.
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        // S1 is the first record. It is stored at offset 128, together with the index at 100; the
        // L8 state later passes that index to its indirect call.
        c.S1 = c.V0 + c.V1;
        c.V0 = m.ReadU32(c.S2 + 52u);
        c.V1 = 8388608u;
        m.WriteU32(c.S2 + 100u, c.A0);
        m.WriteU32(c.S2 + 128u, c.S1);
        // Sets bit 0x800000 in the flag word at offset 52 before writing it back.
        c.V0 = c.V0 | c.V1;
        m.WriteU32(c.S2 + 52u, c.V0);
        c.V0 = 26u;
        m.WriteU16(c.S1 + 26u, (ushort)c.V0);
        c.V0 = 415u;
        m.WriteU16(c.S1 + 14u, (ushort)c.V0);
        c.V0 = 63u;
        m.WriteU8(c.S1 + 48u, (byte)c.V0);
        m.WriteU8(c.S1 + 24u, (byte)c.V0);
        c.V0 = 192u;
        m.WriteU8(c.S1 + 25u, (byte)c.V0);
        m.WriteU8(c.S1 + 13u, (byte)c.V0);
        c.V0 = 255u;
        m.WriteU8(c.S1 + 36u, (byte)0);
        m.WriteU8(c.S1 + 12u, (byte)0);
        m.WriteU8(c.S1 + 49u, (byte)c.V0);
        m.WriteU8(c.S1 + 37u, (byte)c.V0);
        // The entity halfword at offset 2 fills the coordinate halfwords +8, +20, +32 and +44
        // here, and +10, +22, +34 and +46 below.
        c.V0 = m.ReadU16(c.S2 + 2u);
        c.S0 = 0u;
        m.WriteU16(c.S1 + 44u, (ushort)c.V0);
        m.WriteU16(c.S1 + 32u, (ushort)c.V0);
        m.WriteU16(c.S1 + 20u, (ushort)c.V0);
        m.WriteU16(c.S1 + 8u, (ushort)c.V0);
        c.V1 = m.ReadU16(c.S2 + 2u);
        c.V0 = 192u;
        m.WriteU16(c.S1 + 38u, (ushort)c.V0);
        c.V0 = 51u;
        m.WriteU16(c.S1 + 50u, (ushort)c.V0);
        m.WriteU16(c.S1 + 46u, (ushort)c.V1);
        m.WriteU16(c.S1 + 34u, (ushort)c.V1);
        m.WriteU16(c.S1 + 22u, (ushort)c.V1);
        m.WriteU16(c.S1 + 10u, (ushort)c.V1);
        // The word at offset 0 of each record links to the next. The first linked record becomes
        // the chain head saved at offset 124, which the ring state walks.
        c.S1 = m.ReadU32(c.S1);
        c.S3 = 32u;
        m.WriteU32(c.S2 + 124u, c.S1);
        // The three nested loops run 8 x 3 x 8 = 192 passes, each touching one pair of linked
        // records. S6 counts the middle loop and S0 the outer one.
        c.S6 = 0u;

        while (true)
        {
            // S2 is reused here as a 0, 1344, 2688 counter, overwriting the entity pointer. This
            // path goes only to the restore block afterwards, and that block reloads S2 from the
            // stack.
            c.S2 = 0u;
            while (true)
            {
                c.S5 = 0u;
                // S4 keeps the current middle-loop value, which is written into each parameter
                // record's offset 46.
                c.S4 = c.S2;
                do
                {
                    // Each pass calls RNZ1_UnkPolyFunc2 on the current record and fills that
                    // record's bytes and halfwords. It also reads the record linked at offset 0
                    // into V1 as its parameter record.
                    c.A0 = c.S1;
                    c.RA = 2149312248u;
                    SoTN_rnz1.RNZ1_UnkPolyFunc2(c, m);
                    c.V1 = m.ReadU32(c.S1);
                    c.V0 = 26u;
                    m.WriteU16(c.S1 + 26u, (ushort)c.V0);
                    c.V0 = 404u;
                    m.WriteU16(c.S1 + 14u, (ushort)c.V0);
                    c.V0 = 16u;
                    m.WriteU8(c.S1 + 48u, (byte)c.V0);
                    m.WriteU8(c.S1 + 24u, (byte)c.V0);
                    c.V0 = 80u;
                    m.WriteU8(c.S1 + 25u, (byte)c.V0);
                    m.WriteU8(c.S1 + 13u, (byte)c.V0);
                    c.V0 = 96u;
                    m.WriteU8(c.S1 + 49u, (byte)c.V0);
                    m.WriteU8(c.S1 + 37u, (byte)c.V0);
                    c.V0 = 4096u;
                    m.WriteU8(c.S1 + 36u, (byte)0);
                    m.WriteU8(c.S1 + 12u, (byte)0);
                    m.WriteU8(c.S1 + 40u, (byte)c.S3);
                    m.WriteU8(c.S1 + 28u, (byte)c.S3);
                    m.WriteU8(c.S1 + 16u, (byte)c.S3);
                    m.WriteU8(c.S1 + 4u, (byte)c.S3);
                    m.WriteU8(c.S1 + 41u, (byte)0);
                    m.WriteU8(c.S1 + 29u, (byte)0);
                    m.WriteU8(c.S1 + 17u, (byte)0);
                    m.WriteU8(c.S1 + 5u, (byte)0);
                    m.WriteU8(c.S1 + 42u, (byte)0);
                    m.WriteU8(c.S1 + 30u, (byte)0);
                    m.WriteU8(c.S1 + 18u, (byte)0);
                    m.WriteU8(c.S1 + 6u, (byte)0);
                    // Parameter record setup: scales at 32 and 34 start at 4096, and the angle at
                    // 26 is S5*512, so the eight passes cover 0 to 3584. The velocity word at 12
                    // starts at 0xFFFB0000 (-327680), and the halfword at 20 starts at 128.
                    m.WriteU16(c.V1 + 34u, (ushort)c.V0);
                    m.WriteU16(c.V1 + 32u, (ushort)c.V0);
                    c.V1 = m.ReadU32(c.S1);
                    c.V0 = c.S5 << 9;
                    m.WriteU16(c.V1 + 26u, (ushort)c.V0);
                    c.V0 = m.ReadU32(c.S1);
                    m.WriteU16(c.V0 + 44u, (ushort)0);
                    c.V0 = m.ReadU32(c.S1);
                    m.WriteU16(c.V0 + 46u, (ushort)c.S4);
                    c.V1 = m.ReadU32(c.S1);
                    c.V0 = 4294639616u;
                    m.WriteU32(c.V1 + 12u, c.V0);
                    c.V0 = m.ReadU32(c.S1);
                    m.WriteU32(c.V0 + 16u, 0u);
                    c.V1 = m.ReadU32(c.S1);
                    c.V0 = 128u;
                    m.WriteU16(c.V1 + 20u, (ushort)c.V0);
                    c.V0 = m.ReadU32(c.S1);
                    m.WriteU16(c.V0 + 10u, (ushort)0);
                    c.V0 = 192u;
                    m.WriteU16(c.S1 + 38u, (ushort)c.V0);
                    c.V0 = 115u;
                    m.WriteU16(c.S1 + 50u, (ushort)c.V0);
                    // S1 moves to the parameter record and clears the bit worth 2 in its halfword
                    // at 50 (mask 0xFFFD). It then moves on to the next drawn record, so each pass
                    // advances two links.
                    c.S1 = m.ReadU32(c.S1);
                    c.V0 = m.ReadU16(c.S1 + 50u);
                    c.S5 = c.S5 + 1u;
                    c.V0 = c.V0 & 65533u;
                    m.WriteU16(c.S1 + 50u, (ushort)c.V0);
                    c.V0 = ((int)c.S5 < 8) ? 1u : 0u;
                    c.S1 = m.ReadU32(c.S1);
                } while (c.V0 != 0u);

                // After eight passes the middle loop steps S2 by 1344. After three such steps it
                // breaks, and the outer loop restarts with S2 back at 0.
                c.S6 = c.S6 + 1u;
                c.V0 = ((int)c.S6 < 3) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }

                c.S2 = c.S2 + 1344u;
            }

            c.S2 = c.S2 + 1344u;
            c.S0 = c.S0 + 1u;
            c.V0 = ((int)c.S0 < 8) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }

            c.S6 = 0u;
        }

        // Once all groups are filled, an indirect call through another function-pointer slot runs
        // with A0=2002, and the frame ends.
        c.S6 = 0u;
        c.V0 = 2147745792u;
        c.V0 = m.ReadU32(c.V0 - 14372u);
        c.A0 = 2002u;
        c.RA = 2149312564u;
        Dispatcher.Call(c, m, c.V0);
        goto L12;
        L1:
        c.V0 = (uint)(short)m.ReadU16(c.S2 + 134u);
        if (c.V0 != 0u)
        {
            c.V1 = 2u;
        }
        else
        {
            c.V1 = 2u;
            c.V0 = m.ReadU16(c.S2 + 136u);
            m.WriteU16(c.S2 + 134u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S2 + 136u, (ushort)c.V0);
        }

        c.V0 = m.ReadU16(c.S2 + 134u);
        c.V1 = (uint)(short)m.ReadU16(c.S2 + 136u);
        c.V0 = c.V0 - 1u;
        // While offset 136 is below 8, the rings are drawn at once. Reaching 8 clamps it to 7 and
        // advances the state, but this frame still draws.
        c.V1 = ((int)c.V1 < 8) ? 1u : 0u;
        if (c.V1 != 0u)
        {
            m.WriteU16(c.S2 + 134u, (ushort)c.V0);
            goto L2;
        }

        m.WriteU16(c.S2 + 134u, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S2 + 44u);
        c.V1 = 7u;
        m.WriteU16(c.S2 + 136u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        m.WriteU16(c.S2 + 44u, (ushort)c.V0);
        L2:
        c.A0 = 512u;
        c.RA = 2149312656u;
        SoTN_main.SetGeomScreen(c, m);
        c.A0 = (uint)(short)m.ReadU16(c.S2 + 2u);
        c.A1 = (uint)(short)m.ReadU16(c.S2 + 6u);
        // S6 counts the rings handled, and SP+160 counts the rings that collapsed this frame; both
        // start at 0.
        c.S6 = 0u;
        m.WriteU32(c.SP + 160u, 0u);
        c.RA = 2149312676u;
        SoTN_main.SetGeomOffset(c, m);
        // The number of rings handled is offset 136 plus one; a count of zero or less skips the
        // loop.
        c.V0 = (uint)(short)m.ReadU16(c.S2 + 136u);
        c.S1 = m.ReadU32(c.S2 + 124u);
        c.V0 = c.V0 + 1u;
        if ((int)c.V0 <= 0)
        {
            c.T0 = c.SP + 96u;
        }
        else
        {
            c.T0 = c.SP + 96u;
            // S3 addresses the matrix built at SP+112. SP+168 holds a pointer to the vector at
            // SP+96, which is used for translations and scales.
            c.S3 = c.SP + 112u;
            m.WriteU32(c.SP + 168u, c.T0);

            do
            {
                // The parameter record's halfwords at 20 (high) and 22 (low) form a 16.16 value,
                // and the velocity at 12 is added to it. The sum is split back, and its integer
                // part is kept in S4 as the x offset used below.
                c.V1 = m.ReadU32(c.S1);
                c.V0 = (uint)(short)m.ReadU16(c.V1 + 20u);
                c.A0 = (uint)(short)m.ReadU16(c.V1 + 22u);
                c.A1 = m.ReadU32(c.V1 + 12u);
                c.V0 = c.V0 << 16;
                c.S4 = c.A0 + c.V0;
                c.S4 = c.S4 + c.A1;
                m.WriteU16(c.V1 + 22u, (ushort)c.S4);
                c.V0 = m.ReadU32(c.S1);
                c.V1 = (uint)(((int)c.S4) >> 16);
                m.WriteU16(c.V0 + 20u, (ushort)c.V1);
                c.A1 = m.ReadU32(c.S1);
                c.A0 = m.ReadU32(c.A1 + 12u);
                // A velocity below -16384 gets 14336 added each call, so -327680 becomes -313344.
                // The ring slows until the velocity is -16384 or above.
                c.V0 = ((int)c.A0 < -16384) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.S4 = c.V1;
                }
                else
                {
                    c.S4 = c.V1;
                    c.V0 = c.A0 + 14336u;
                    m.WriteU32(c.A1 + 12u, c.V0);
                }

                c.V0 = m.ReadU32(c.S1);
                c.V0 = (uint)(short)m.ReadU16(c.V0 + 20u);
                // Once the integer part drops below 8 the ring collapses: SP+160 grows by one and
                // offset 132 grows by 4.
                c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V1 = 8u;
                }
                else
                {
                    c.V1 = 8u;
                    c.T0 = m.ReadU32(c.SP + 160u);
                    c.T0 = c.T0 + 1u;
                    m.WriteU32(c.SP + 160u, c.T0);
                    c.V0 = m.ReadU16(c.S2 + 132u);
                    // S0 runs from 47 down to 0, giving 48 writes of 8 to the halfword at 50 of
                    // consecutive 52-byte records. S1 ends 2496 bytes further on, since these
                    // records are walked back to back rather than by link.
                    c.S0 = 47u;
                    c.V0 = c.V0 + 4u;
                    m.WriteU16(c.S2 + 132u, (ushort)c.V0);

                    while (true)
                    {
                        m.WriteU16(c.S1 + 50u, (ushort)c.V1);
                        c.S0 = c.S0 - 1u;
                        if ((int)c.S0 < 0)
                        {
                            break;
                        }

                        c.S1 = c.S1 + 52u;
                    }

                    c.S1 = c.S1 + 52u;
                    goto L3;
                }

                // Otherwise each of the ring's 24 pairs is transformed. FP and S7 point at SP+152
                // and SP+156, the extra output slots of RotTransPers and RotTransPers4.
                c.S5 = 0u;
                c.FP = c.SP + 152u;
                c.S7 = c.SP + 156u;

                do
                {
                    // The halfwords at 44, 46 and 26 of the parameter record form the rotation
                    // vector at SP+88. The matrix is built from it and translated by (0, 0, 512).
                    c.V0 = m.ReadU32(c.S1);
                    c.V0 = m.ReadU16(c.V0 + 44u);
                    m.WriteU16(c.SP + 88u, (ushort)c.V0);
                    c.V0 = m.ReadU32(c.S1);
                    c.V0 = m.ReadU16(c.V0 + 46u);
                    m.WriteU16(c.SP + 90u, (ushort)c.V0);
                    c.V0 = m.ReadU32(c.S1);
                    c.A0 = c.SP + 88u;
                    c.V0 = m.ReadU16(c.V0 + 26u);
                    c.A1 = c.S3;
                    m.WriteU16(c.SP + 92u, (ushort)c.V0);
                    c.RA = 2149312948u;
                    SoTN_main.RotMatrix(c, m);
                    c.A0 = c.S3;
                    c.A1 = m.ReadU32(c.SP + 168u);
                    c.V0 = 512u;
                    m.WriteU32(c.SP + 96u, 0u);
                    m.WriteU32(c.SP + 100u, 0u);
                    m.WriteU32(c.SP + 104u, c.V0);
                    c.RA = 2149312976u;
                    SoTN_main.TransMatrix(c, m);
                    c.A0 = c.S3;
                    c.RA = 2149312984u;
                    SoTN_main.SetRotMatrix(c, m);
                    c.A0 = c.S3;
                    c.RA = 2149312992u;
                    SoTN_main.SetTransMatrix(c, m);
                    // Projects the point (S4, 0, 0). The screen xy lands at SP+80 and the returned
                    // value goes to S0.
                    c.A0 = c.SP + 144u;
                    c.A1 = c.SP + 80u;
                    c.A2 = c.FP;
                    c.A3 = c.S7;
                    m.WriteU16(c.SP + 144u, (ushort)c.S4);
                    m.WriteU16(c.SP + 146u, (ushort)0);
                    m.WriteU16(c.SP + 148u, (ushort)0);
                    c.RA = 2149313024u;
                    SoTN_main.RotTransPers(c, m);
                    // A second matrix is built from a fixed rotation vector. Its translation is
                    // the screen point minus the entity position, with z set to the returned value
                    // times 4 after sign-extending from 16 bits; 100 gives 400.
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 9628u;
                    c.A1 = c.S3;
                    c.S0 = c.V0;
                    c.RA = 2149313044u;
                    SoTN_main.RotMatrix(c, m);
                    c.A0 = c.S3;
                    c.S0 = c.S0 << 16;
                    c.V0 = (uint)(short)m.ReadU16(c.SP + 80u);
                    c.V1 = (uint)(short)m.ReadU16(c.S2 + 2u);
                    c.A1 = m.ReadU32(c.SP + 168u);
                    c.V0 = c.V0 - c.V1;
                    m.WriteU32(c.SP + 96u, c.V0);
                    c.V0 = (uint)(short)m.ReadU16(c.SP + 82u);
                    c.V1 = (uint)(short)m.ReadU16(c.S2 + 6u);
                    c.S0 = (uint)(((int)c.S0) >> 14);
                    m.WriteU32(c.SP + 104u, c.S0);
                    c.V0 = c.V0 - c.V1;
                    m.WriteU32(c.SP + 100u, c.V0);
                    c.RA = 2149313100u;
                    SoTN_main.TransMatrix(c, m);
                    // Scales x and y by the parameter halfwords at 32 and 34 with z at 4096, then
                    // loads the matrix for the four-vertex projection.
                    c.V0 = m.ReadU32(c.S1);
                    c.V0 = (uint)(short)m.ReadU16(c.V0 + 32u);
                    c.A0 = c.S3;
                    m.WriteU32(c.SP + 96u, c.V0);
                    c.V0 = m.ReadU32(c.S1);
                    c.A1 = m.ReadU32(c.SP + 168u);
                    c.V1 = (uint)(short)m.ReadU16(c.V0 + 34u);
                    c.V0 = 4096u;
                    m.WriteU32(c.SP + 104u, c.V0);
                    m.WriteU32(c.SP + 100u, c.V1);
                    c.RA = 2149313148u;
                    SoTN_main.ScaleMatrix(c, m);
                    c.A0 = c.S3;
                    c.RA = 2149313156u;
                    SoTN_main.SetRotMatrix(c, m);
                    c.A0 = c.S3;
                    c.RA = 2149313164u;
                    SoTN_main.SetTransMatrix(c, m);
                    // Projects four fixed vertices into the drawn record's xy slots at 8, 20, 32
                    // and 44.
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 9552u;
                    c.A1 = 2149056512u;
                    c.A1 = c.A1 + 9560u;
                    c.A2 = 2149056512u;
                    c.A2 = c.A2 + 9568u;
                    c.A3 = 2149056512u;
                    c.A3 = c.A3 + 9576u;
                    c.V0 = c.S1 + 8u;
                    m.WriteU32(c.SP + 16u, c.V0);
                    c.V0 = c.S1 + 20u;
                    m.WriteU32(c.SP + 20u, c.V0);
                    c.V0 = c.S1 + 32u;
                    m.WriteU32(c.SP + 24u, c.V0);
                    c.V0 = c.S1 + 44u;
                    m.WriteU32(c.SP + 28u, c.V0);
                    m.WriteU32(c.SP + 32u, c.FP);
                    m.WriteU32(c.SP + 36u, c.S7);
                    c.RA = 2149313240u;
                    SoTN_main.RotTransPers4(c, m);
                    // On each call the parameter scale at 34, copied to 32, drops by 16, and the
                    // angles at 26, 44 and 46 grow by 8, 16 and 32. The halfword stores wrap on
                    // overflow.
                    c.V1 = m.ReadU32(c.S1);
                    c.V0 = m.ReadU16(c.V1 + 34u);
                    c.V0 = c.V0 - 16u;
                    m.WriteU16(c.V1 + 34u, (ushort)c.V0);
                    m.WriteU16(c.V1 + 32u, (ushort)c.V0);
                    c.V1 = m.ReadU32(c.S1);
                    c.V0 = m.ReadU16(c.V1 + 26u);
                    c.V0 = c.V0 + 8u;
                    m.WriteU16(c.V1 + 26u, (ushort)c.V0);
                    c.V1 = m.ReadU32(c.S1);
                    c.V0 = m.ReadU16(c.V1 + 44u);
                    c.V0 = c.V0 + 16u;
                    m.WriteU16(c.V1 + 44u, (ushort)c.V0);
                    c.V1 = m.ReadU32(c.S1);
                    c.V0 = m.ReadU16(c.V1 + 46u);
                    c.S5 = c.S5 + 1u;
                    c.V0 = c.V0 + 32u;
                    m.WriteU16(c.V1 + 46u, (ushort)c.V0);
                    // Two link hops move S1 past the parameter record to the next drawn record.
                    c.S1 = m.ReadU32(c.S1);
                    c.V0 = ((int)c.S5 < 24) ? 1u : 0u;
                    c.S1 = m.ReadU32(c.S1);
                } while (c.V0 != 0u);

                L3:
                c.V0 = (uint)(short)m.ReadU16(c.S2 + 136u);
                c.S6 = c.S6 + 1u;
                c.V0 = c.V0 + 1u;
                c.V0 = ((int)c.S6 < (int)c.V0) ? 1u : 0u;
            } while (c.V0 != 0u);
        }

        // The state advances only when all eight rings collapsed in this frame.
        c.T0 = m.ReadU32(c.SP + 160u);
        c.V0 = 8u;
        if (c.T0 == c.V0)
        {
            c.V0 = m.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S2 + 44u, (ushort)c.V0);
        }

        // The square size comes from offset 132. On this path only values of 257 or more become
        // 224, so sizes from 225 to 256 pass through unchanged.
        c.V0 = (uint)(short)m.ReadU16(c.S2 + 132u);
        c.S1 = m.ReadU32(c.S2 + 128u);
        c.S4 = (uint)(short)m.ReadU16(c.S2 + 2u);
        m.WriteU32(c.SP + 152u, c.V0);
        c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
        goto L7;

        L4:
        c.RA = 2149313448u;
        SoTN_rnz1.func_801B066C(c, m);
        c.A2 = c.SP + 40u;
        c.A3 = 0u;
        c.A0 = (uint)(short)m.ReadU16(c.S2 + 2u);
        c.V0 = m.ReadU32(c.S2 + 12u);
        c.A1 = m.ReadU16(c.S2 + 6u);
        c.V0 = c.V0 + 8192u;
        c.A1 = c.A1 + 4u;
        c.A1 = c.A1 << 16;
        m.WriteU32(c.S2 + 12u, c.V0);
        c.V0 = 2147745792u;
        c.V0 = m.ReadU32(c.V0 - 14404u);
        c.A1 = (uint)(((int)c.A1) >> 16);
        c.RA = 2149313504u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = m.ReadU32(c.SP + 40u);
        c.V0 = c.V0 & 1u;
        // If bit 0 of the result word is set, y gains the halfword at SP+64, the velocity clears
        // and offset 132 drops by one. When its low 16 bits reach 0, the state becomes 5 and the
        // frame ends; otherwise control falls into the shrink step.
        if (c.V0 != 0u)
        {
            c.V0 = m.ReadU16(c.S2 + 6u);
            m.WriteU32(c.S2 + 12u, 0u);
            c.A0 = m.ReadU16(c.SP + 64u);
            c.V1 = m.ReadU16(c.S2 + 132u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - 1u;
            m.WriteU16(c.S2 + 132u, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0u)
            {
                m.WriteU16(c.S2 + 6u, (ushort)c.V0);
            }
            else
            {
                m.WriteU16(c.S2 + 6u, (ushort)c.V0);
                c.V0 = 5u;
                m.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L12;
            }
        }

        L5:
        c.V0 = (uint)(short)m.ReadU16(c.S2 + 132u);
        if ((int)c.V0 <= 0)
        {
            c.V1 = c.V0;
        }
        else
        {
            c.V1 = c.V0;
            c.V0 = c.V1 - 32u;
            m.WriteU16(c.S2 + 132u, (ushort)c.V0);
            goto L6;
        }

        c.V0 = 16u;
        m.WriteU16(c.S2 + 132u, (ushort)c.V0);
        c.V0 = 5u;
        m.WriteU16(c.S2 + 44u, (ushort)c.V0);
        L6:
        c.V0 = (uint)(short)m.ReadU16(c.S2 + 132u);
        c.S1 = m.ReadU32(c.S2 + 128u);
        c.S4 = (uint)(short)m.ReadU16(c.S2 + 2u);
        m.WriteU32(c.SP + 152u, c.V0);
        c.V0 = ((int)c.V0 < 225) ? 1u : 0u;
        L7:
        if (c.V0 != 0u)
        {
            c.V0 = 224u;
        }
        else
        {
            c.V0 = 224u;
            m.WriteU32(c.SP + 152u, c.V0);
        }

        // Writes a square of half-size r around the entity: (x-r, y-r) at 8/10, (x+r, y-r) at
        // 20/22, (x-r, y+r) at 32/34 and (x+r, y+r) at 44/46. With x at 128 and r at 16, x spans
        // 112 to 144.
        c.V0 = m.ReadU16(c.SP + 152u);
        c.V1 = c.S4 - c.V0;
        c.A0 = c.V0 + c.S4;
        m.WriteU16(c.S1 + 32u, (ushort)c.V1);
        m.WriteU16(c.S1 + 8u, (ushort)c.V1);
        m.WriteU16(c.S1 + 44u, (ushort)c.A0);
        m.WriteU16(c.S1 + 20u, (ushort)c.A0);
        c.S4 = (uint)(short)m.ReadU16(c.S2 + 6u);
        c.V1 = c.S4 - c.V0;
        c.V0 = c.V0 + c.S4;
        m.WriteU16(c.S1 + 22u, (ushort)c.V1);
        m.WriteU16(c.S1 + 10u, (ushort)c.V1);
        m.WriteU16(c.S1 + 46u, (ushort)c.V0);
        m.WriteU16(c.S1 + 34u, (ushort)c.V0);
        goto L12;

        L8:
        c.A0 = m.ReadU32(c.S2 + 100u);
        c.V0 = 2147745792u;
        c.V0 = m.ReadU32(c.V0 - 14412u);
        c.RA = 2149313744u;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = m.ReadU16(c.S2 + 44u);
        c.V0 = m.ReadU16(c.S2 + 6u);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 - 4u;
        m.WriteU16(c.S2 + 6u, (ushort)c.V0);
        m.WriteU16(c.S2 + 44u, (ushort)c.V1);

        L9:
        c.V1 = m.ReadU16(c.S2 + 48u);
        c.V0 = (c.V1 < 17u) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            c.V0 = c.V1 << 1;
            c.V0 = 2147745792u;
            // For 17 or more, a nonzero global word sets 48 to 23, with 3 and a fixed pointer at
            // 38/40. Otherwise 38/40 get 11 and another pointer, 48 gets a table entry, and the
            // frame ends early.
            c.V0 = m.ReadU32(c.V0 - 13920u);
            if (c.V0 == 0u)
            {
                c.V1 = 23u;
            }
            else
            {
                c.V1 = 23u;
                m.WriteU16(c.S2 + 48u, (ushort)c.V1);
                m.WriteU16(c.S2 + 48u, (ushort)c.V1);
                c.V1 = m.ReadU16(c.S2 + 48u);
                c.V0 = 3u;
                m.WriteU16(c.S2 + 38u, (ushort)c.V0);
                c.V0 = 2149253120u;
                c.V0 = c.V0 + 7384u;
                m.WriteU32(c.S2 + 40u, c.V0);
                c.V0 = 16u;
                m.WriteU16(c.S2 + 82u, (ushort)0);
                m.WriteU16(c.S2 + 80u, (ushort)0);
                goto L11;
            }

            c.V0 = 11u;
            m.WriteU16(c.S2 + 38u, (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = c.V0 + 12164u;
            m.WriteU32(c.S2 + 40u, c.V0);
            c.V0 = m.ReadU16(c.S2 + 48u);
            c.V1 = 16u;
            m.WriteU16(c.S2 + 82u, (ushort)0);
            m.WriteU16(c.S2 + 80u, (ushort)0);
            // Offset 109 gets 16 and the state returns to 0 on this branch as well.
            m.WriteU8(c.S2 + 109u, (byte)c.V1);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = m.ReadU16(c.At + 9584u);
            m.WriteU16(c.S2 + 44u, (ushort)0);
            m.WriteU16(c.S2 + 48u, (ushort)c.V0);
            goto L12;
        }

        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = m.ReadU16(c.At + 9584u);
        c.V1 = c.V0 & 4095;
        m.WriteU16(c.S2 + 48u, (ushort)c.V0);
        // For example, an entry of 133 keeps 133 & 4095 = 133, which is 128 or more, so offset 48
        // ends as 5 with bit 0x8000 set: 32773.
        c.V0 = ((int)c.V1 < 128) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = 3u;
        }
        else
        {
            c.V0 = 3u;
            m.WriteU16(c.S2 + 38u, (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = c.V0 + 7384u;
            m.WriteU32(c.S2 + 40u, c.V0);
            m.WriteU16(c.S2 + 82u, (ushort)0);
            m.WriteU16(c.S2 + 80u, (ushort)0);
            goto L10;
        }

        c.V1 = c.V1 - 128u;
        c.V0 = 10u;
        m.WriteU16(c.S2 + 38u, (ushort)c.V0);
        c.V0 = 2149253120u;
        c.V0 = c.V0 + 9964u;
        // When the word at the fixed address equals the constant, the pointer stored at offset 40
        // is swapped for another fixed value.
        if (m.ReadU32(2149238860u) == 608320084u)
        {
            c.V0 = 2149268052u;
        }

        m.WriteU32(c.S2 + 40u, c.V0);

        L10:
        m.WriteU16(c.S2 + 48u, (ushort)c.V1);
        c.V1 = m.ReadU16(c.S2 + 48u);
        c.V0 = 16u;

        L11:
        m.WriteU8(c.S2 + 109u, (byte)c.V0);
        m.WriteU16(c.S2 + 44u, (ushort)0);
        c.V1 = c.V1 | 32768u;
        if (m.ReadU32(2149238860u) == 608320084u)
        {
            c.V1 = 4u;
        }

        m.WriteU16(c.S2 + 48u, (ushort)c.V1);

        L12:
        c.RA = m.ReadU32(c.SP + 228u);
        c.FP = m.ReadU32(c.SP + 224u);
        c.S7 = m.ReadU32(c.SP + 220u);
        c.S6 = m.ReadU32(c.SP + 216u);
        c.S5 = m.ReadU32(c.SP + 212u);
        c.S4 = m.ReadU32(c.SP + 208u);
        c.S3 = m.ReadU32(c.SP + 204u);
        c.S2 = m.ReadU32(c.SP + 200u);
        c.S1 = m.ReadU32(c.SP + 196u);
        c.S0 = m.ReadU32(c.SP + 192u);
        c.SP = c.SP + 232u;
    }
}
