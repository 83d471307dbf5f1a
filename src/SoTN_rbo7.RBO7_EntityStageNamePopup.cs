/*
 * Runs one step of a popup entity's state machine on each call. The entity pointer comes in
 * through A0 and is kept in S2. The entity's state is the 16-bit field at +0x2C and its sub-step
 * is the field at +0x2E. State 0 fills a chain of linked records, where each record's first word
 * points to the next, and stores four entry points into that chain at +0x7C, +0x84, +0x88 and
 * +0x8C. State 1 runs five steps picked through a jump table, and state 2 counts down into state
 * 3, which fades, scatters and dissolves the records until the entity is destroyed. The counters
 * at +0x80, +0x90 and +0x92 carry progress from one call to the next, and most paths end by
 * printing the state and step before the saved registers are restored.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo7
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_EntityStageNamePopup(CpuContext c, IMemory m)
    {
        // The cast requires m to be a PSMemory; every read and write below goes through it.
        var psm = (PSMemory)m;
        // Reserves 0xA8 bytes of stack and saves RA and S0–S4 at SP+0x90..0xA4. L_Restore reloads
        // them from the same slots, so these offsets must stay in step with it.
        c.SP -= 0xA8u;
        psm.WriteU32(c.SP + 0x98u, c.S2);
        // S2 holds the entity pointer for the whole method; every +0x2C..+0x92 field below is
        // relative to it.
        c.S2 = c.A0;
        psm.WriteU32(c.SP + 0xA4u, c.RA);
        psm.WriteU32(c.SP + 0xA0u, c.S4);
        psm.WriteU32(c.SP + 0x9Cu, c.S3);
        psm.WriteU32(c.SP + 0x94u, c.S1);
        psm.WriteU32(c.SP + 0x90u, c.S0);
        // State decode: 1 skips the init block and goes to the step dispatch, 0 goes to L_Init and
        // then also reaches the step dispatch, 2 goes to L_State2, 3 goes to L_State3, and any
        // other value only prints.
        c.A0 = psm.ReadU16(c.S2 + 0x002Cu);
        c.A2 = 0x1u;
        if (c.A0 == c.A2)
        {
            c.V0 = ((c.A0 < 0x2u) ? 1u : 0u);
        }
        else
        {
            c.V0 = ((c.A0 < 0x2u) ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.A1 = 0x2u;
            }
            else
            {
                c.A1 = 0x2u;
                if (c.A0 != 0) goto L_Print;
                goto L_Init;
            }
            if (c.A0 == c.A1)
            {
                c.V0 = 0x3u;
                goto L_State2;
            }
            c.V0 = 0x3u;
            if (c.A0 != c.V0) goto L_Print;
            goto L_State3;
        L_Init:
            c.V0 = 0x80090000u;
            c.V0 = psm.ReadU32(c.V0 + 0x7914u);
            if (c.V0 != 0) goto L_Destroy;
            c.V0 = 0x80040000u;
            c.V0 = psm.ReadU8(c.V0 - 0x4212u);
            if (c.V0 != 0) goto L_Destroy;
            // Calls RBO7_InitializeEntity with A0 = 0x801803E4.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x3E4u;
            c.RA = 0x8019F704u;
            RBO7_InitializeEntity(c, m);
            // Calls the function whose address is stored at 0x8003C7B8 with A0 = 4 and A1 = 0x57.
            // The result is sign-extended from 16 bits and used as an index, and -1 sends the
            // entity to L_Destroy.
            c.A0 = 4;
            c.V0 = 0x80040000u;
            c.V0 = psm.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x57u;
            c.RA = 0x8019F71Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L_Destroy;
            }
            // Multiplies the index by 0x34 with shifts and adds: ((2i + i) << 2 + i) << 2 = 52i.
            // For i = 2 that is 104, so S0 = 0x80086FEC + 104 = 0x80087054, the head of the record
            // chain.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.S0 = c.V0 + c.V1;
            // The index is kept at +0x64 and the chain head at +0x7C, and bit 0x800000 is ORed
            // into the flags word at +0x34 on both branches.
            c.V0 = psm.ReadU32(c.S2 + 0x0034u);
            c.V1 = 0x800000u;
            psm.WriteU32(c.S2 + 0x0064u, c.A0);
            psm.WriteU32(c.S2 + 0x007Cu, c.S0);
            c.V0 = c.V0 | c.V1;
            // Walks the chain through the link word at +0x00 until it reads 0, setting +0x32 to 8
            // in each record; a zero head skips the walk.
            if (c.S0 == 0)
            {
                psm.WriteU32(c.S2 + 0x0034u, c.V0);
            }
            else
            {
                psm.WriteU32(c.S2 + 0x0034u, c.V0);
                c.V0 = 0x8u;
                do
                {
                    // Interrupts.Poll is called once per pass in every loop of this method.
                    Interrupts.Poll(c, m);
                    psm.WriteU16(c.S0 + 0x0032u, (ushort)c.V0);
                    c.S0 = psm.ReadU32(c.S0 + 0x0000u);
                } while (c.S0 != 0);
            }
            // From here records are filled in chain order: 4 in the next loop, 2 starting at the
            // +0x88 entry, 1 at the +0x84 entry and 40 + 40 starting at the +0x8C entry, 87 in
            // all.
            c.S0 = psm.ReadU32(c.S2 + 0x007Cu);
            c.S1 = 0;
            c.S3 = 0x11u;
            c.T7 = 0x19Fu;
            c.T2 = 0x4u;
            c.T1 = 0x78u;
            c.T0 = 0x28u;
            c.A3 = 0xCu;
            c.A2 = 0x9Du;
            c.A1 = 0x80u;
            c.A0 = 0xC5u;
            c.V1 = 0x8u;
            c.V0 = 0xC0u;
            // Runs twice and fills two records per pass. The value at +0x26 is 0xC0 minus the pass
            // index taken before S1 is bumped, giving 0xC0 on the first pass and 0xBF on the
            // second, because V0 is reset to 0xC0 between passes. The first record of a pass gets
            // +0x08 = 0xC and +0x14 = 0x80; the second gets +0x08 = 0x80 and +0x14 = 0xF4.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                // T4, T6, T3 and T5 are set inside the loop, and their last values (0x7C, 0x40,
                // 0x68, 0xF4) are read again when the sixth and seventh records are filled after
                // the loop.
                c.T4 = 0x7Cu;
                c.T6 = 0x40u;
                c.T3 = 0x68u;
                psm.WriteU16(c.S0 + 0x001Au, (ushort)c.S3);
                psm.WriteU16(c.S0 + 0x000Eu, (ushort)c.T7);
                psm.WriteU8(c.S0 + 0x0024u, (byte)c.T2);
                psm.WriteU8(c.S0 + 0x000Cu, (byte)c.T2);
                psm.WriteU8(c.S0 + 0x0030u, (byte)c.T1);
                psm.WriteU8(c.S0 + 0x0018u, (byte)c.T1);
                psm.WriteU8(c.S0 + 0x0019u, (byte)0x0);
                psm.WriteU8(c.S0 + 0x000Du, (byte)0x0);
                psm.WriteU8(c.S0 + 0x0031u, (byte)c.T0);
                psm.WriteU8(c.S0 + 0x0025u, (byte)c.T0);
                psm.WriteU16(c.S0 + 0x0008u, (ushort)c.A3);
                psm.WriteU16(c.S0 + 0x0020u, (ushort)c.A3);
                psm.WriteU16(c.S0 + 0x000Au, (ushort)c.A2);
                psm.WriteU16(c.S0 + 0x0016u, (ushort)c.A2);
                psm.WriteU16(c.S0 + 0x0014u, (ushort)c.A1);
                psm.WriteU16(c.S0 + 0x002Cu, (ushort)c.A1);
                psm.WriteU16(c.S0 + 0x0022u, (ushort)c.A0);
                psm.WriteU16(c.S0 + 0x002Eu, (ushort)c.A0);
                psm.WriteU16(c.S0 + 0x0026u, (ushort)c.V0);
                psm.WriteU16(c.S0 + 0x0032u, (ushort)c.V1);
                c.S0 = psm.ReadU32(c.S0 + 0x0000u);
                c.T5 = 0xF4u;
                psm.WriteU16(c.S0 + 0x001Au, (ushort)c.S3);
                psm.WriteU16(c.S0 + 0x000Eu, (ushort)c.T7);
                psm.WriteU8(c.S0 + 0x0024u, (byte)c.V1);
                psm.WriteU8(c.S0 + 0x000Cu, (byte)c.V1);
                psm.WriteU8(c.S0 + 0x0030u, (byte)c.T4);
                psm.WriteU8(c.S0 + 0x0018u, (byte)c.T4);
                psm.WriteU8(c.S0 + 0x0019u, (byte)c.T6);
                psm.WriteU8(c.S0 + 0x000Du, (byte)c.T6);
                psm.WriteU8(c.S0 + 0x0031u, (byte)c.T3);
                psm.WriteU8(c.S0 + 0x0025u, (byte)c.T3);
                psm.WriteU16(c.S0 + 0x0008u, (ushort)c.A1);
                psm.WriteU16(c.S0 + 0x0020u, (ushort)c.A1);
                psm.WriteU16(c.S0 + 0x000Au, (ushort)c.A2);
                psm.WriteU16(c.S0 + 0x0026u, (ushort)c.V0);
                c.V0 = ((c.S1 < 0x2u) ? 1u : 0u);
                psm.WriteU16(c.S0 + 0x0016u, (ushort)c.A2);
                psm.WriteU16(c.S0 + 0x0014u, (ushort)c.T5);
                psm.WriteU16(c.S0 + 0x002Cu, (ushort)c.T5);
                psm.WriteU16(c.S0 + 0x0022u, (ushort)c.A0);
                psm.WriteU16(c.S0 + 0x002Eu, (ushort)c.A0);
                psm.WriteU16(c.S0 + 0x0032u, (ushort)c.V1);
                c.S0 = psm.ReadU32(c.S0 + 0x0000u);
                if (c.V0 == 0) break;
                c.V0 = 0xC0u;
            }
            c.V0 = 0xC0u;
            c.S1 = 0;
            c.T8 = 0x11u;
            c.S4 = 0x19Fu;
            c.T2 = 0x11u;
            c.A2 = 0x19Du;
            c.V0 = 0x4u;
            // Record 5 becomes the +0x88 entry. It and record 6 are filled like a pair from the
            // loop above, but with +0x0E = 0x19D, +0x26 = 0xBF and +0x32 = 8.
            psm.WriteU32(c.S2 + 0x0088u, c.S0);
            psm.WriteU8(c.S0 + 0x0024u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x000Cu, (byte)c.V0);
            c.V0 = 0x78u;
            c.T1 = 0x28u;
            c.A1 = 0xCu;
            c.A0 = 0x9Du;
            psm.WriteU8(c.S0 + 0x0030u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0018u, (byte)c.V0);
            c.V0 = 0x80u;
            c.V1 = 0xC5u;
            c.T0 = 0xBFu;
            c.A3 = 0x8u;
            psm.WriteU16(c.S0 + 0x001Au, (ushort)c.T2);
            psm.WriteU16(c.S0 + 0x000Eu, (ushort)c.A2);
            psm.WriteU8(c.S0 + 0x0019u, (byte)0x0);
            psm.WriteU8(c.S0 + 0x000Du, (byte)0x0);
            psm.WriteU8(c.S0 + 0x0031u, (byte)c.T1);
            psm.WriteU8(c.S0 + 0x0025u, (byte)c.T1);
            psm.WriteU16(c.S0 + 0x0008u, (ushort)c.A1);
            psm.WriteU16(c.S0 + 0x0020u, (ushort)c.A1);
            psm.WriteU16(c.S0 + 0x000Au, (ushort)c.A0);
            psm.WriteU16(c.S0 + 0x0016u, (ushort)c.A0);
            psm.WriteU16(c.S0 + 0x0014u, (ushort)c.V0);
            psm.WriteU16(c.S0 + 0x002Cu, (ushort)c.V0);
            psm.WriteU16(c.S0 + 0x0022u, (ushort)c.V1);
            psm.WriteU16(c.S0 + 0x002Eu, (ushort)c.V1);
            psm.WriteU16(c.S0 + 0x0026u, (ushort)c.T0);
            psm.WriteU16(c.S0 + 0x0032u, (ushort)c.A3);
            c.S0 = psm.ReadU32(c.S0 + 0x0000u);
            c.T7 = 0xCu;
            psm.WriteU16(c.S0 + 0x000Eu, (ushort)c.A2);
            c.A2 = 0x8u;
            psm.WriteU16(c.S0 + 0x001Au, (ushort)c.T2);
            psm.WriteU8(c.S0 + 0x0024u, (byte)c.A2);
            psm.WriteU8(c.S0 + 0x000Cu, (byte)c.A2);
            psm.WriteU8(c.S0 + 0x0030u, (byte)c.T4);
            psm.WriteU8(c.S0 + 0x0018u, (byte)c.T4);
            psm.WriteU8(c.S0 + 0x0019u, (byte)c.T6);
            psm.WriteU8(c.S0 + 0x000Du, (byte)c.T6);
            psm.WriteU8(c.S0 + 0x0031u, (byte)c.T3);
            psm.WriteU8(c.S0 + 0x0025u, (byte)c.T3);
            psm.WriteU16(c.S0 + 0x0008u, (ushort)c.V0);
            psm.WriteU16(c.S0 + 0x0020u, (ushort)c.V0);
            psm.WriteU16(c.S0 + 0x000Au, (ushort)c.A0);
            psm.WriteU16(c.S0 + 0x0016u, (ushort)c.A0);
            psm.WriteU16(c.S0 + 0x0014u, (ushort)c.T5);
            psm.WriteU16(c.S0 + 0x002Cu, (ushort)c.T5);
            psm.WriteU16(c.S0 + 0x0022u, (ushort)c.V1);
            psm.WriteU16(c.S0 + 0x002Eu, (ushort)c.V1);
            psm.WriteU16(c.S0 + 0x0026u, (ushort)c.T0);
            psm.WriteU16(c.S0 + 0x0032u, (ushort)c.A3);
            c.S0 = psm.ReadU32(c.S0 + 0x0000u);
            c.S3 = 0x80u;
            // Record 7 becomes the +0x84 entry. Its +0x08/+0x20, +0x0A/+0x16, +0x14/+0x2C and
            // +0x22/+0x2E pairs are later reset by state 1 step 0 and moved by state 1 step 1 and
            // state 3 step 3.
            psm.WriteU32(c.S2 + 0x0084u, c.S0);
            // Writing a byte and reading it straight back only loads a known value: V1 becomes 0
            // and A0 becomes 0x40, and these are stored at +0x24 and +0x30 further down.
            psm.WriteU8(c.S0 + 0x000Cu, (byte)0x0);
            c.V1 = psm.ReadU8(c.S0 + 0x000Cu);
            c.A3 = 0x4u;
            psm.WriteU8(c.S0 + 0x0018u, (byte)c.T6);
            c.A0 = psm.ReadU8(c.S0 + 0x0018u);
            c.V0 = 0x3u;
            psm.WriteU8(c.S0 + 0x0007u, (byte)c.V0);
            c.V0 = 0x1Au;
            psm.WriteU16(c.S0 + 0x001Au, (ushort)c.V0);
            c.V0 = 0x15Fu;
            psm.WriteU16(c.S0 + 0x000Eu, (ushort)c.V0);
            c.V0 = 0xC0u;
            psm.WriteU8(c.S0 + 0x000Du, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0019u, (byte)c.V0);
            c.V0 = 0xFFu;
            psm.WriteU8(c.S0 + 0x0025u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0031u, (byte)c.V0);
            c.V0 = 0x9Bu;
            psm.WriteU16(c.S0 + 0x000Au, (ushort)c.V0);
            psm.WriteU16(c.S0 + 0x0016u, (ushort)c.V0);
            c.V0 = 0xC7u;
            psm.WriteU16(c.S0 + 0x0022u, (ushort)c.V0);
            psm.WriteU16(c.S0 + 0x002Eu, (ushort)c.V0);
            c.V0 = 0x10u;
            psm.WriteU16(c.S0 + 0x0008u, (ushort)c.A1);
            psm.WriteU16(c.S0 + 0x0020u, (ushort)c.A1);
            psm.WriteU16(c.S0 + 0x0014u, (ushort)c.T5);
            psm.WriteU16(c.S0 + 0x002Cu, (ushort)c.T5);
            // Bytes +0x04..+0x06 are written and the word at +0x04 is read back, so +0x10 receives
            // those three bytes plus the byte at +0x07 set to 3 above. The bytes at +0x1C..+0x1E
            // reach +0x28 the same way.
            psm.WriteU8(c.S0 + 0x0004u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0005u, (byte)c.T1);
            psm.WriteU8(c.S0 + 0x0024u, (byte)c.V1);
            psm.WriteU8(c.S0 + 0x0030u, (byte)c.A0);
            psm.WriteU8(c.S0 + 0x0006u, (byte)0x0);
            c.V1 = psm.ReadU32(c.S0 + 0x0004u);
            c.V0 = 0x38u;
            psm.WriteU8(c.S0 + 0x001Cu, (byte)c.A2);
            psm.WriteU8(c.S0 + 0x001Du, (byte)0x0);
            psm.WriteU8(c.S0 + 0x001Eu, (byte)c.V0);
            c.A0 = psm.ReadU32(c.S0 + 0x001Cu);
            c.V0 = 0xB0u;
            psm.WriteU16(c.S0 + 0x0026u, (ushort)c.V0);
            c.V0 = 0x1Du;
            psm.WriteU16(c.S0 + 0x0032u, (ushort)c.V0);
            psm.WriteU32(c.S0 + 0x0010u, c.V1);
            psm.WriteU32(c.S0 + 0x0028u, c.A0);
            c.S0 = psm.ReadU32(c.S0 + 0x0000u);
            c.A2 = 0x78u;
            // Record 8 becomes the +0x8C entry. The next two loops fill 40 records each from it,
            // and the state 3 loops and RBO7_StageNamePopupDissolver later walk the same records.
            psm.WriteU32(c.S2 + 0x008Cu, c.S0);
            c.V1 = c.S1 + 0x9Du;
            // For pass i (0..39): +0x0A/+0x16 = 0x9D + i, +0x22/+0x2E = 0x9E + i, bytes
            // +0x0D/+0x19 = i and +0x25/+0x31 = i + 1. V1, A0 and A1 are each stored before being
            // reused to carry the word at +0x04 into +0x10, +0x1C and +0x28, so the order of these
            // lines matters.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 0x9Eu;
                c.A1 = c.S1;
                c.V0 = c.S1 + 0x1u;
                c.S1 = c.V0;
                c.V0 = c.S1;
                psm.WriteU8(c.S0 + 0x0031u, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x0025u, (byte)c.V0);
                c.V0 = 0xA8u;
                psm.WriteU16(c.S0 + 0x000Au, (ushort)c.V1);
                psm.WriteU16(c.S0 + 0x0016u, (ushort)c.V1);
                psm.WriteU8(c.S0 + 0x0004u, (byte)c.A2);
                psm.WriteU8(c.S0 + 0x0005u, (byte)c.A2);
                psm.WriteU8(c.S0 + 0x0006u, (byte)c.V0);
                c.V1 = psm.ReadU32(c.S0 + 0x0004u);
                psm.WriteU16(c.S0 + 0x0022u, (ushort)c.A0);
                psm.WriteU16(c.S0 + 0x002Eu, (ushort)c.A0);
                c.A0 = psm.ReadU32(c.S0 + 0x0004u);
                psm.WriteU8(c.S0 + 0x0019u, (byte)c.A1);
                psm.WriteU8(c.S0 + 0x000Du, (byte)c.A1);
                c.A1 = psm.ReadU32(c.S0 + 0x0004u);
                c.V0 = 0xC0u;
                psm.WriteU16(c.S0 + 0x0026u, (ushort)c.V0);
                c.V0 = ((c.S1 < 0x28u) ? 1u : 0u);
                psm.WriteU16(c.S0 + 0x001Au, (ushort)c.T8);
                psm.WriteU16(c.S0 + 0x000Eu, (ushort)c.S4);
                psm.WriteU16(c.S0 + 0x0008u, (ushort)c.T7);
                psm.WriteU16(c.S0 + 0x0020u, (ushort)c.T7);
                psm.WriteU16(c.S0 + 0x0014u, (ushort)c.S3);
                psm.WriteU16(c.S0 + 0x002Cu, (ushort)c.S3);
                psm.WriteU8(c.S0 + 0x000Cu, (byte)c.A3);
                psm.WriteU8(c.S0 + 0x0024u, (byte)c.A3);
                psm.WriteU8(c.S0 + 0x0030u, (byte)c.A2);
                psm.WriteU8(c.S0 + 0x0018u, (byte)c.A2);
                psm.WriteU16(c.S0 + 0x0032u, (ushort)c.T7);
                psm.WriteU32(c.S0 + 0x0010u, c.V1);
                psm.WriteU32(c.S0 + 0x001Cu, c.A0);
                psm.WriteU32(c.S0 + 0x0028u, c.A1);
                c.S0 = psm.ReadU32(c.S0 + 0x0000u);
                if (c.V0 == 0) break;
                c.V1 = c.S1 + 0x9Du;
            }
            c.V1 = c.S1 + 0x9Du;
            c.S1 = 0;
            c.T4 = 0x11u;
            c.T3 = 0x80u;
            c.T2 = 0xF4u;
            c.T1 = 0x8u;
            c.T0 = 0x7Cu;
            c.A3 = 0x78u;
            c.V1 = c.S1 + 0x9Du;
            // Same layout as the previous loop, except that bytes +0x0D/+0x19 run 0x40 + i and
            // +0x25/+0x31 run 0x41 + i. It also sets +0x08/+0x20 = 0x80, +0x14/+0x2C = 0xF4, bytes
            // +0x0C/+0x24 = 8 and +0x18/+0x30 = 0x7C.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 0x9Eu;
                c.A1 = c.S1 + 0x40u;
                c.V0 = 0x19Fu;
                psm.WriteU16(c.S0 + 0x000Eu, (ushort)c.V0);
                c.V0 = 0xA8u;
                psm.WriteU16(c.S0 + 0x000Au, (ushort)c.V1);
                psm.WriteU16(c.S0 + 0x0016u, (ushort)c.V1);
                psm.WriteU8(c.S0 + 0x0004u, (byte)c.A3);
                psm.WriteU8(c.S0 + 0x0005u, (byte)c.A3);
                psm.WriteU8(c.S0 + 0x0006u, (byte)c.V0);
                c.V1 = psm.ReadU32(c.S0 + 0x0004u);
                c.A2 = c.S1 + 0x41u;
                psm.WriteU16(c.S0 + 0x0022u, (ushort)c.A0);
                psm.WriteU16(c.S0 + 0x002Eu, (ushort)c.A0);
                c.A0 = psm.ReadU32(c.S0 + 0x0004u);
                c.S1 = c.S1 + 0x1u;
                psm.WriteU8(c.S0 + 0x0019u, (byte)c.A1);
                psm.WriteU8(c.S0 + 0x000Du, (byte)c.A1);
                c.A1 = psm.ReadU32(c.S0 + 0x0004u);
                c.V0 = 0xC0u;
                psm.WriteU16(c.S0 + 0x0026u, (ushort)c.V0);
                c.V0 = 0xCu;
                psm.WriteU16(c.S0 + 0x0032u, (ushort)c.V0);
                c.V0 = ((c.S1 < 0x28u) ? 1u : 0u);
                psm.WriteU16(c.S0 + 0x001Au, (ushort)c.T4);
                psm.WriteU16(c.S0 + 0x0008u, (ushort)c.T3);
                psm.WriteU16(c.S0 + 0x0020u, (ushort)c.T3);
                psm.WriteU16(c.S0 + 0x0014u, (ushort)c.T2);
                psm.WriteU16(c.S0 + 0x002Cu, (ushort)c.T2);
                psm.WriteU8(c.S0 + 0x000Cu, (byte)c.T1);
                psm.WriteU8(c.S0 + 0x0024u, (byte)c.T1);
                psm.WriteU8(c.S0 + 0x0030u, (byte)c.T0);
                psm.WriteU8(c.S0 + 0x0018u, (byte)c.T0);
                psm.WriteU8(c.S0 + 0x0031u, (byte)c.A2);
                psm.WriteU8(c.S0 + 0x0025u, (byte)c.A2);
                psm.WriteU32(c.S0 + 0x0010u, c.V1);
                psm.WriteU32(c.S0 + 0x001Cu, c.A0);
                psm.WriteU32(c.S0 + 0x0028u, c.A1);
                c.S0 = psm.ReadU32(c.S0 + 0x0000u);
                if (c.V0 == 0) break;
                c.V1 = c.S1 + 0x9Du;
            }
            c.V1 = c.S1 + 0x9Du;
            c.V0 = 0x20u;
            // +0x80 = 0x20 is the count state 1 step 0 waits out; init then falls straight into
            // the step dispatch in the same call.
            psm.WriteU32(c.S2 + 0x0080u, c.V0);
        }
        // Step dispatch: the step at +0x2E indexes a table of words at 0x801935E4, so step 3 reads
        // 0x801935F0. A step of 5 or more only prints.
        c.V1 = psm.ReadU16(c.S2 + 0x002Eu);
        c.V0 = ((c.V1 < 0x5u) ? 1u : 0u);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L_Print;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x80190000u;
        c.At = c.At + c.V0;
        c.V0 = psm.ReadU32(c.At + 0x35E4u);
        // An entry equal to one of the five listed addresses jumps to L_Step0..L_Step4. Any other
        // entry is called through Dispatcher.Call, and the method returns right after that call.
        uint target = c.V0;
        if (target <= 0x8019FC20u)
        {
            if (target == 0x8019FBD0u) goto L_Step0;
            if (target == 0x8019FC20u) goto L_Step1;
        }
        else
        {
            if (target == 0x8019FCB8u) goto L_Step2;
            if (target == 0x8019FD48u) goto L_Step3;
            if (target == 0x8019FEC0u) goto L_Step4;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    L_Step0:
        c.V0 = psm.ReadU32(c.S2 + 0x0080u);
        if (c.V0 == 0)
        {
            c.V0 = c.V0 - 0x1u;
        }
        else
        {
            c.V0 = c.V0 - 0x1u;
            psm.WriteU32(c.S2 + 0x0080u, c.V0);
            goto L_Print;
        }
        c.S0 = psm.ReadU32(c.S2 + 0x0084u);
        c.V0 = 0x80u;
        psm.WriteU16(c.S0 + 0x0020u, (ushort)c.V0);
        psm.WriteU16(c.S0 + 0x0008u, (ushort)c.V0);
        psm.WriteU16(c.S0 + 0x002Cu, (ushort)c.V0);
        psm.WriteU16(c.S0 + 0x0014u, (ushort)c.V0);
        c.V0 = 0xB1u;
        psm.WriteU16(c.S0 + 0x0016u, (ushort)c.V0);
        psm.WriteU16(c.S0 + 0x000Au, (ushort)c.V0);
        psm.WriteU16(c.S0 + 0x002Eu, (ushort)c.V0);
        psm.WriteU16(c.S0 + 0x0022u, (ushort)c.V0);
        c.V0 = 0x15u;
        psm.WriteU16(c.S0 + 0x0032u, (ushort)c.V0);
        goto L_ReadStep;
    L_Step1:
        c.S0 = psm.ReadU32(c.S2 + 0x0084u);
        c.V0 = (uint)(short)psm.ReadU16(c.S0 + 0x000Au);
        c.V1 = c.V0;
        c.V0 = ((int)c.V0 < 0x9C ? 1u : 0u);
        // A0 records whether either pair moved on this call. The step advances only on a call
        // where neither moved, after clearing +0x80, +0x90 and +0x92.
        if (c.V0 != 0)
        {
            c.A0 = 0u;
        }
        else
        {
            c.A0 = 0u;
            c.A0 = 0x1u;
            c.V0 = psm.ReadU16(c.S0 + 0x0022u);
            c.V1 = c.V1 - 0x4u;
            psm.WriteU16(c.S0 + 0x000Au, (ushort)c.V1);
            psm.WriteU16(c.S0 + 0x0016u, (ushort)c.V1);
            c.V0 = c.V0 + 0x4u;
            psm.WriteU16(c.S0 + 0x0022u, (ushort)c.V0);
            psm.WriteU16(c.S0 + 0x002Eu, (ushort)c.V0);
        }
        c.V0 = (uint)(short)psm.ReadU16(c.S0 + 0x0008u);
        c.V1 = c.V0;
        c.V0 = ((int)c.V0 < 0xD ? 1u : 0u);
        if (c.V0 != 0)
        {
            c.V0 = c.A0 & 0xFFu;
        }
        else
        {
            c.V0 = c.A0 & 0xFFu;
            c.A0 = c.A0 | 0x1u;
            c.V0 = psm.ReadU16(c.S0 + 0x0014u);
            c.V1 = c.V1 - 0x8u;
            psm.WriteU16(c.S0 + 0x0008u, (ushort)c.V1);
            psm.WriteU16(c.S0 + 0x0020u, (ushort)c.V1);
            c.V0 = c.V0 + 0x8u;
            psm.WriteU16(c.S0 + 0x0014u, (ushort)c.V0);
            psm.WriteU16(c.S0 + 0x002Cu, (ushort)c.V0);
            c.V0 = c.A0 & 0xFFu;
        }
        if (c.V0 != 0) goto L_Print;
        c.V0 = psm.ReadU16(c.S2 + 0x002Eu);
        psm.WriteU32(c.S2 + 0x0080u, 0x0);
        psm.WriteU16(c.S2 + 0x0090u, (ushort)0x0);
        psm.WriteU16(c.S2 + 0x0092u, (ushort)0x0);
        goto L_IncrementStep;
    L_Step2:
        c.V0 = psm.ReadU16(c.S2 + 0x0090u);
        c.V0 = c.V0 + 0x3u;
        psm.WriteU16(c.S2 + 0x0090u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 0x80 ? 1u : 0u);
        if (c.V0 != 0)
        {
            c.S1 = 0;
        }
        else
        {
            c.S1 = 0;
            c.V0 = psm.ReadU16(c.S2 + 0x002Eu);
            c.V0 = c.V0 + 0x1u;
            psm.WriteU16(c.S2 + 0x002Eu, (ushort)c.V0);
        }
        c.S0 = psm.ReadU32(c.S2 + 0x0088u);
        c.V1 = 0x75u;
        psm.WriteU16(c.S0 + 0x0032u, (ushort)c.V1);
        // +0x32 is written for the first record before the loop and for the next record only when
        // the loop continues, so exactly two records are touched.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = psm.ReadU8(c.S2 + 0x0090u);
            c.S1 = c.S1 + 0x1u;
            psm.WriteU8(c.S0 + 0x002Au, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0029u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0028u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x001Eu, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x001Du, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x001Cu, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0012u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0011u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0010u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0006u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0005u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0004u, (byte)c.V0);
            c.V0 = ((c.S1 < 0x2u) ? 1u : 0u);
            c.S0 = psm.ReadU32(c.S0 + 0x0000u);
            if (c.V0 == 0) goto L_Print;
            psm.WriteU16(c.S0 + 0x0032u, (ushort)c.V1);
        }
    L_Step3:
        c.V0 = psm.ReadU16(c.S2 + 0x0090u);
        c.V0 = c.V0 - 0x2u;
        psm.WriteU16(c.S2 + 0x0090u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            c.S1 = 0;
        }
        else
        {
            c.S1 = 0;
            psm.WriteU16(c.S2 + 0x0090u, (ushort)0x0);
        }
        c.S0 = psm.ReadU32(c.S2 + 0x0088u);
        c.V1 = 0x35u;
        do
        {
            Interrupts.Poll(c, m);
            psm.WriteU16(c.S0 + 0x0032u, (ushort)c.V1);
            c.V0 = psm.ReadU8(c.S2 + 0x0090u);
            c.S1 = c.S1 + 0x1u;
            psm.WriteU8(c.S0 + 0x002Au, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0029u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0028u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x001Eu, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x001Du, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x001Cu, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0012u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0011u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0010u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0006u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0005u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0004u, (byte)c.V0);
            c.V0 = ((c.S1 < 0x2u) ? 1u : 0u);
            c.S0 = psm.ReadU32(c.S0 + 0x0000u);
        } while (c.V0 != 0);
        // While +0x90 is nonzero, +0x92 is set to 0x80 minus +0x90; after that it rises by 4 per
        // call. At 0x80 or more it is clamped to 0x80 and the step advances. From 129, +0x90 = 1
        // gives +0x92 = 127; on the next call +0x90 clamps to 0 and +0x92 becomes 131, which is
        // clamped to 0x80.
        c.V0 = (uint)(short)psm.ReadU16(c.S2 + 0x0090u);
        if (c.V0 == 0)
        {
            c.V1 = c.V0;
        }
        else
        {
            c.V1 = c.V0;
            c.V0 = 0x80u;
            c.V0 = c.V0 - c.V1;
            goto L_StoreFade;
        }
        c.V0 = psm.ReadU16(c.S2 + 0x0092u);
        c.V0 = c.V0 + 0x4u;
    L_StoreFade:
        psm.WriteU16(c.S2 + 0x0092u, (ushort)c.V0);
        c.V0 = (uint)(short)psm.ReadU16(c.S2 + 0x0092u);
        c.V0 = ((int)c.V0 < 0x80 ? 1u : 0u);
        if (c.V0 != 0)
        {
            c.S1 = 0;
        }
        else
        {
            c.S1 = 0;
            c.V0 = psm.ReadU16(c.S2 + 0x002Eu);
            c.V1 = 0x80u;
            psm.WriteU16(c.S2 + 0x0092u, (ushort)c.V1);
            c.V0 = c.V0 + 0x1u;
            psm.WriteU16(c.S2 + 0x002Eu, (ushort)c.V0);
        }
        // +0x92 is written into the first two records of the +0x7C chain with +0x32 = 0x35, then
        // into records 3 and 4 with +0x32 = 0x15.
        c.S0 = psm.ReadU32(c.S2 + 0x007Cu);
        c.V1 = 0x35u;
        do
        {
            Interrupts.Poll(c, m);
            psm.WriteU16(c.S0 + 0x0032u, (ushort)c.V1);
            c.V0 = psm.ReadU8(c.S2 + 0x0092u);
            c.S1 = c.S1 + 0x1u;
            psm.WriteU8(c.S0 + 0x002Au, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0029u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0028u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x001Eu, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x001Du, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x001Cu, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0012u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0011u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0010u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0006u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0005u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0004u, (byte)c.V0);
            c.V0 = ((c.S1 < 0x2u) ? 1u : 0u);
            c.S0 = psm.ReadU32(c.S0 + 0x0000u);
        } while (c.V0 != 0);
        c.S1 = 0;
        c.V1 = 0x15u;
        psm.WriteU16(c.S0 + 0x0032u, (ushort)c.V1);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = psm.ReadU8(c.S2 + 0x0092u);
            c.S1 = c.S1 + 0x1u;
            psm.WriteU8(c.S0 + 0x002Au, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0029u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0028u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x001Eu, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x001Du, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x001Cu, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0012u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0011u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0010u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0006u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0005u, (byte)c.V0);
            psm.WriteU8(c.S0 + 0x0004u, (byte)c.V0);
            c.V0 = ((c.S1 < 0x2u) ? 1u : 0u);
            c.S0 = psm.ReadU32(c.S0 + 0x0000u);
            if (c.V0 == 0) goto L_Print;
            psm.WriteU16(c.S0 + 0x0032u, (ushort)c.V1);
        }
    L_Step4:
        c.S0 = psm.ReadU32(c.S2 + 0x0088u);
        c.V0 = 0x8u;
        psm.WriteU16(c.S0 + 0x0032u, (ushort)c.V0);
        c.V0 = 0x40u;
        psm.WriteU32(c.S2 + 0x0080u, c.V0);
        c.V0 = 0x2u;
        psm.WriteU16(c.S2 + 0x002Cu, (ushort)c.V0);
        c.V0 = 0x1u;
        psm.WriteU16(c.S2 + 0x002Eu, (ushort)0x0);
        c.At = 0x80040000u;
        psm.WriteU8(c.At - 0x4212u, (byte)c.V0);
        goto L_Print;
    L_State2:
        c.V0 = psm.ReadU32(c.S2 + 0x0080u);
        c.V0 = c.V0 - 0x1u;
        if (c.V0 != 0)
        {
            psm.WriteU32(c.S2 + 0x0080u, c.V0);
            goto L_Print;
        }
        psm.WriteU32(c.S2 + 0x0080u, c.V0);
        c.V0 = 0x3u;
        psm.WriteU16(c.S2 + 0x002Eu, (ushort)0x0);
        psm.WriteU16(c.S2 + 0x002Cu, (ushort)c.V0);
        goto L_Print;
    L_State3:
        c.V1 = psm.ReadU16(c.S2 + 0x002Eu);
        if (c.V1 == c.A2)
        {
            c.V0 = ((c.V1 < 0x2u) ? 1u : 0u);
        }
        else
        {
            c.V0 = ((c.V1 < 0x2u) ? 1u : 0u);
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.S1 = 0;
                    goto L_State3Step0;
                }
                c.S1 = 0;
                goto L_Print;
            }
            if (c.V1 == c.A1) goto L_State3Step2;
            if (c.V1 != c.A0) goto L_Print;
            goto L_State3Step3;
        L_State3Step0:
            c.S0 = psm.ReadU32(c.S2 + 0x007Cu);
            c.S0 = psm.ReadU32(c.S0 + 0x0000u);
            c.V1 = 0x15u;
            c.S0 = psm.ReadU32(c.S0 + 0x0000u);
            do
            {
                Interrupts.Poll(c, m);
                psm.WriteU16(c.S0 + 0x0032u, (ushort)c.V1);
                c.V0 = psm.ReadU8(c.S2 + 0x0092u);
                c.S1 = c.S1 + 0x1u;
                psm.WriteU8(c.S0 + 0x002Au, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x0029u, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x0028u, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x001Eu, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x001Du, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x001Cu, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x0012u, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x0011u, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x0010u, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x0006u, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x0005u, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x0004u, (byte)c.V0);
                c.V0 = ((c.S1 < 0x2u) ? 1u : 0u);
                c.S0 = psm.ReadU32(c.S0 + 0x0000u);
            } while (c.V0 != 0);
            c.V0 = psm.ReadU16(c.S2 + 0x0092u);
            c.V0 = c.V0 - 0x4u;
            psm.WriteU16(c.S2 + 0x0092u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) goto L_Print;
            c.V0 = psm.ReadU16(c.S2 + 0x002Eu);
            psm.WriteU16(c.S2 + 0x0092u, (ushort)0x0);
            goto L_IncrementStep;
        }
        // Step 1 sets +0x32 = 8 on four records of the +0x7C chain. The bound is tested on S1
        // before it is bumped, so passes run with S1 = 1, 2, 3, 4 and the loop breaks after the
        // fourth write.
        c.S0 = psm.ReadU32(c.S2 + 0x007Cu);
        c.S1 = 0;
        c.V1 = 0x8u;
        c.S1 = c.S1 + 0x1u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = ((c.S1 < 0x4u) ? 1u : 0u);
            psm.WriteU16(c.S0 + 0x0032u, (ushort)c.V1);
            c.S0 = psm.ReadU32(c.S0 + 0x0000u);
            if (c.V0 == 0) break;
            c.S1 = c.S1 + 0x1u;
        }
        c.S1 = c.S1 + 0x1u;
        // The next four loops walk 20 records each, 80 in all, from the +0x8C entry. Each record
        // gets 0x80 in bytes +0x04..06, copied as words into +0x10, +0x1C and +0x28; it also gets
        // +0x2B = 0, +0x32 = 0x35 and a value 0..3 from Random_rbo7 in +0x1F.
        c.S0 = psm.ReadU32(c.S2 + 0x008Cu);
        c.S1 = 0;
        c.S3 = 0x80u;
        c.S4 = 0x35u;
        c.A1 = c.S1 << 2;
        while (true)
        {
            Interrupts.Poll(c, m);
            psm.WriteU8(c.S0 + 0x0004u, (byte)c.S3);
            psm.WriteU8(c.S0 + 0x0005u, (byte)c.S3);
            psm.WriteU8(c.S0 + 0x0006u, (byte)c.S3);
            c.V0 = psm.ReadU32(c.S0 + 0x0004u);
            c.V1 = psm.ReadU32(c.S0 + 0x0004u);
            c.A0 = psm.ReadU32(c.S0 + 0x0004u);
            c.S1 = c.S1 + 0x1u;
            psm.WriteU32(c.S0 + 0x0010u, c.V0);
            psm.WriteU32(c.S0 + 0x001Cu, c.V1);
            psm.WriteU32(c.S0 + 0x0028u, c.A0);
            // +0x13 is written after the word copy into +0x10 so that the copy does not overwrite
            // it. In this loop and the third, it is 4i for pass i (0, 4, … 76).
            psm.WriteU8(c.S0 + 0x0013u, (byte)c.A1);
            c.RA = 0x801A004Cu;
            Random_rbo7(c, m);
            c.V0 = c.V0 & 0x3u;
            psm.WriteU8(c.S0 + 0x001Fu, (byte)c.V0);
            c.V0 = ((c.S1 < 0x14u) ? 1u : 0u);
            psm.WriteU8(c.S0 + 0x002Bu, (byte)0x0);
            psm.WriteU16(c.S0 + 0x0032u, (ushort)c.S4);
            c.S0 = psm.ReadU32(c.S0 + 0x0000u);
            if (c.V0 == 0) break;
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = 0;
        c.S3 = 0x80u;
        c.V0 = 0x14u;
        while (true)
        {
            Interrupts.Poll(c, m);
            // In the second and fourth loops +0x13 is -(4 × (20 - i)): pass 0 gives -80 (byte
            // 0xB0) and pass 19 gives -4 (0xFC).
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 0x1u;
            c.V0 = c.V0 << 2;
            psm.WriteU8(c.S0 + 0x0004u, (byte)c.S3);
            psm.WriteU8(c.S0 + 0x0005u, (byte)c.S3);
            psm.WriteU8(c.S0 + 0x0006u, (byte)c.S3);
            c.V1 = psm.ReadU32(c.S0 + 0x0004u);
            c.A0 = psm.ReadU32(c.S0 + 0x0004u);
            c.A1 = psm.ReadU32(c.S0 + 0x0004u);
            c.V0 = 0x0 - c.V0;
            psm.WriteU32(c.S0 + 0x0010u, c.V1);
            psm.WriteU32(c.S0 + 0x001Cu, c.A0);
            psm.WriteU32(c.S0 + 0x0028u, c.A1);
            psm.WriteU8(c.S0 + 0x0013u, (byte)c.V0);
            c.RA = 0x801A00B4u;
            Random_rbo7(c, m);
            c.V0 = c.V0 & 0x3u;
            psm.WriteU8(c.S0 + 0x001Fu, (byte)c.V0);
            c.V0 = 0x35u;
            psm.WriteU16(c.S0 + 0x0032u, (ushort)c.V0);
            c.V0 = ((c.S1 < 0x14u) ? 1u : 0u);
            psm.WriteU8(c.S0 + 0x002Bu, (byte)0x0);
            c.S0 = psm.ReadU32(c.S0 + 0x0000u);
            if (c.V0 == 0) break;
            c.V0 = 0x14u;
        }
        c.V0 = 0x14u;
        c.S1 = 0;
        c.S3 = 0x80u;
        c.S4 = 0x35u;
        c.A1 = c.S1 << 2;
        while (true)
        {
            Interrupts.Poll(c, m);
            psm.WriteU8(c.S0 + 0x0004u, (byte)c.S3);
            psm.WriteU8(c.S0 + 0x0005u, (byte)c.S3);
            psm.WriteU8(c.S0 + 0x0006u, (byte)c.S3);
            c.V0 = psm.ReadU32(c.S0 + 0x0004u);
            c.V1 = psm.ReadU32(c.S0 + 0x0004u);
            c.A0 = psm.ReadU32(c.S0 + 0x0004u);
            c.S1 = c.S1 + 0x1u;
            psm.WriteU32(c.S0 + 0x0010u, c.V0);
            psm.WriteU32(c.S0 + 0x001Cu, c.V1);
            psm.WriteU32(c.S0 + 0x0028u, c.A0);
            psm.WriteU8(c.S0 + 0x0013u, (byte)c.A1);
            c.RA = 0x801A0118u;
            Random_rbo7(c, m);
            c.V0 = c.V0 & 0x3u;
            psm.WriteU8(c.S0 + 0x001Fu, (byte)c.V0);
            c.V0 = ((c.S1 < 0x14u) ? 1u : 0u);
            psm.WriteU8(c.S0 + 0x002Bu, (byte)0x0);
            psm.WriteU16(c.S0 + 0x0032u, (ushort)c.S4);
            c.S0 = psm.ReadU32(c.S0 + 0x0000u);
            if (c.V0 == 0) break;
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = 0;
        c.S3 = 0x80u;
        c.V0 = 0x14u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 0x1u;
            c.V0 = c.V0 << 2;
            psm.WriteU8(c.S0 + 0x0004u, (byte)c.S3);
            psm.WriteU8(c.S0 + 0x0005u, (byte)c.S3);
            psm.WriteU8(c.S0 + 0x0006u, (byte)c.S3);
            c.V1 = psm.ReadU32(c.S0 + 0x0004u);
            c.A0 = psm.ReadU32(c.S0 + 0x0004u);
            c.A1 = psm.ReadU32(c.S0 + 0x0004u);
            c.V0 = 0x0 - c.V0;
            psm.WriteU32(c.S0 + 0x0010u, c.V1);
            psm.WriteU32(c.S0 + 0x001Cu, c.A0);
            psm.WriteU32(c.S0 + 0x0028u, c.A1);
            psm.WriteU8(c.S0 + 0x0013u, (byte)c.V0);
            c.RA = 0x801A0180u;
            Random_rbo7(c, m);
            c.V0 = c.V0 & 0x3u;
            psm.WriteU8(c.S0 + 0x001Fu, (byte)c.V0);
            c.V0 = 0x35u;
            psm.WriteU16(c.S0 + 0x0032u, (ushort)c.V0);
            c.V0 = ((c.S1 < 0x14u) ? 1u : 0u);
            psm.WriteU8(c.S0 + 0x002Bu, (byte)0x0);
            c.S0 = psm.ReadU32(c.S0 + 0x0000u);
            if (c.V0 == 0) break;
            c.V0 = 0x14u;
        }
        c.V0 = 0x14u;
        // +0x80 = 0x70 makes step 2 run the dissolver for 112 calls before moving on.
        c.V0 = psm.ReadU16(c.S2 + 0x002Eu);
        c.V1 = 0x70u;
        psm.WriteU32(c.S2 + 0x0080u, c.V1);
        goto L_IncrementStep;
    L_State3Step2:
        c.S0 = psm.ReadU32(c.S2 + 0x008Cu);
        if (c.S0 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801A01CCu;
                RBO7_StageNamePopupDissolver(c, m);
                c.S0 = psm.ReadU32(c.S0 + 0x0000u);
            } while (c.S0 != 0);
        }
        c.V0 = psm.ReadU32(c.S2 + 0x0080u);
        c.V0 = c.V0 - 0x1u;
        if (c.V0 != 0)
        {
            psm.WriteU32(c.S2 + 0x0080u, c.V0);
            goto L_Print;
        }
        psm.WriteU32(c.S2 + 0x0080u, c.V0);
    // L_ReadStep reloads the step. L_IncrementStep adds 1 to whatever V0 holds and stores it, so
    // any jump straight to L_IncrementStep must load the step into V0 first.
    L_ReadStep:
        c.V0 = psm.ReadU16(c.S2 + 0x002Eu);
    L_IncrementStep:
        c.V0 = c.V0 + 0x1u;
        psm.WriteU16(c.S2 + 0x002Eu, (ushort)c.V0);
        goto L_Print;
    L_State3Step3:
        c.S0 = psm.ReadU32(c.S2 + 0x008Cu);
        if (c.S0 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801A021Cu;
                RBO7_StageNamePopupDissolver(c, m);
                c.S0 = psm.ReadU32(c.S0 + 0x0000u);
            } while (c.S0 != 0);
        }
        c.S0 = psm.ReadU32(c.S2 + 0x0084u);
        c.V0 = psm.ReadU16(c.S0 + 0x000Au);
        c.V1 = psm.ReadU16(c.S0 + 0x0008u);
        c.V0 = c.V0 + 0x2u;
        psm.WriteU16(c.S0 + 0x000Au, (ushort)c.V0);
        psm.WriteU16(c.S0 + 0x0016u, (ushort)c.V0);
        c.V0 = psm.ReadU16(c.S0 + 0x0022u);
        c.V1 = c.V1 - 0x2u;
        psm.WriteU16(c.S0 + 0x0008u, (ushort)c.V1);
        c.V1 = psm.ReadU16(c.S0 + 0x0020u);
        c.A0 = (uint)(short)psm.ReadU16(c.S0 + 0x000Au);
        c.V0 = c.V0 - 0x2u;
        psm.WriteU16(c.S0 + 0x0022u, (ushort)c.V0);
        psm.WriteU16(c.S0 + 0x002Eu, (ushort)c.V0);
        c.V0 = psm.ReadU16(c.S0 + 0x0014u);
        c.V1 = c.V1 - 0x2u;
        psm.WriteU16(c.S0 + 0x0020u, (ushort)c.V1);
        c.V1 = (uint)(short)psm.ReadU16(c.S0 + 0x0022u);
        c.V0 = c.V0 + 0x2u;
        psm.WriteU16(c.S0 + 0x0014u, (ushort)c.V0);
        c.V0 = psm.ReadU16(c.S0 + 0x002Cu);
        c.V1 = ((int)c.V1 < (int)c.A0 ? 1u : 0u);
        c.V0 = c.V0 + 0x2u;
        if (c.V1 == 0)
        {
            psm.WriteU16(c.S0 + 0x002Cu, (ushort)c.V0);
            goto L_Print;
        }
        psm.WriteU16(c.S0 + 0x002Cu, (ushort)c.V0);
    L_Destroy:
        c.A0 = c.S2;
        c.RA = 0x801A029Cu;
        Dispatcher.Call(c, m, 0x801992ECu);
        goto L_Restore;
    L_Print:
        c.A1 = psm.ReadU16(c.S2 + 0x002Cu);
        c.A0 = 0x80190000u;
        c.A0 = c.A0 + 0x35C4u;
        c.RA = 0x801A02B8u;
        SoTN_main.FntPrint(c, m);
        c.A1 = psm.ReadU16(c.S2 + 0x002Eu);
        c.A0 = 0x80190000u;
        c.A0 = c.A0 + 0x35D4u;
        c.RA = 0x801A02CCu;
        SoTN_main.FntPrint(c, m);
    L_Restore:
        c.RA = (psm.ReadU32(c.SP + 0x00A4u));
        c.S4 = (psm.ReadU32(c.SP + 0x00A0u));
        c.S3 = (psm.ReadU32(c.SP + 0x9Cu));
        c.S2 = (psm.ReadU32(c.SP + 0x98u));
        c.S1 = (psm.ReadU32(c.SP + 0x94u));
        c.S0 = (psm.ReadU32(c.SP + 0x90u));
        c.SP = c.SP + 0xA8u;
    }
}
