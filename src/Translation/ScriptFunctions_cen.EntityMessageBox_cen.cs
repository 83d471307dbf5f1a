/*
 * Runs one stage per call of a five-stage state machine for the entity whose address arrives in
 * A0, working on the emulated registers and stack in CpuContext and on memory through
 * ScriptMemory. The public entry runs the body only when ScriptMemory.Enabled reports cen script
 * memory as on. The body saves S0–S3 and RA in a 0x50-byte frame and restores them at L_Exit. The
 * stage number is the entity halfword at 0x2C. The stages share several entity fields: the record
 * index at 0x64, the two bytes copied to 0x80 and 0x82, the data pointer at 0x7C and the counter
 * at 0x86. Each stage relies on what earlier stages wrote, so they must run in order from stage 0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled.Translation;

public static partial class ScriptFunctions_cen
{
    /// <summary>
    /// EntityMessageBox in cen.
    /// </summary>
    /// <param name="c">CPU context</param>
    /// <param name="m">Memory context</param>
    /// <returns>True if the script memory for cen is not enabled and nothing was run, otherwise false.</returns>
    public static bool EntityMessageBox_cen(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("cen", m, false)) return true;
        EntityMessageBox_cen_Body(c, m);
        return false;
    }

    /// <summary>
    /// S0 keeps the entity address for the whole body, because it is saved first and only restored
    /// at L_Exit.
    /// </summary>
    private static void EntityMessageBox_cen_Body(CpuContext c, IMemory raw)
    {
        var m = new ScriptMemory(raw, "cen", 0x8019D378u, true);
        // Opens a 0x50-byte stack frame. Offsets 0x38–0x48 hold the saved registers, 0x10–0x18
        // carry extra call arguments, 0x20–0x27 hold a rectangle and 0x28 holds a halfword
        // counter.
        c.SP = c.SP - 0x00000050u;
        m.WriteU32(c.SP + 0x00000038u, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 0x00000048u, c.RA);
        m.WriteU32(c.SP + 0x00000044u, c.S3);
        m.WriteU32(c.SP + 0x00000040u, c.S2);
        m.WriteU32(c.SP + 0x0000003Cu, c.S1);
        c.V1 = m.ReadU16(c.S0 + 0x0000002Cu);
        // Only stages 0 to 4 have handlers. A stage of 5 or more skips the whole else block and
        // falls straight to L_Exit, so the call does nothing.
        c.V0 = (uint)(c.V1 < 0x00000005u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // Reads the handler address from a table of 32-bit entries at 0x80190000 - 0x2A50 plus
            // stage*4. For example, stage 2 reads the word at 0x8018D5B8.
            c.At = 0x80190000u;
            c.At += c.V0;
            c.V0 = m.ReadU32(c.At - 0x00002A50u);
            switch (c.V0)
            {
                case 0x80197B70u: goto L_80197B70;
                case 0x80197C54u: goto L_80197C54;
                case 0x80197E30u: goto L_80197E30;
                case 0x80197F08u: goto L_80197F08;
                case 0x8019800Cu: goto L_8019800C;
            }
            // A table entry matching none of the five handled targets goes to Dispatcher.Call, and
            // the method then returns at once without running L_Exit.
            Dispatcher.Call(c, raw, c.V0);
            return;
        // Stage 0 initializes the entity and fetches a record index. It then attaches the record,
        // copies two size bytes from the data stream and falls to L_Exit without changing the
        // stage number.
        L_80197B70:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x00000410u;
            c.RA = 0x80197B80u;
            SoTN_cen.InitializeEntity_cen(c, raw);
            c.V1 = 0x00010000u;
            c.V0 = m.ReadU32(c.S0 + 0x00000034u);
            c.A0 = m.ReadU16(c.S0 + 0x00000030u);
            // Sets bit 0x10000 and toggles bit 0x08000000 in the flags word at entity 0x34.
            c.V0 = c.V0 | c.V1;
            c.V1 = 0x08000000u;
            c.V0 = c.V0 ^ c.V1;
            // A zero halfword at 0x30 gets the default 0x60. Stage 4 compares its counter against
            // this value, so it must be set before stage 4 runs.
            if (c.A0 != 0u)
            {
                m.WriteU32(c.S0 + 0x00000034u, c.V0);
            }
            else
            {
                m.WriteU32(c.S0 + 0x00000034u, c.V0);
                c.V0 = 0x00000060u;
                m.WriteU16(c.S0 + 0x00000030u, (ushort)c.V0);
            }
            c.A0 = 0x00000004u;
            c.V0 = 0x80040000u;
            // Calls through a function pointer loaded from 0x8003C7B8, with A0 = 4 and A1 = 3.
            c.V0 = m.ReadU32(c.V0 - 0x00003848u);
            c.A1 = 0x00000003u;
            c.RA = 0x80197BC0u;
            Dispatcher.Call(c, raw, c.V0);
            // Sign-extends the low 16 bits of the result, so a return of 0xFFFF becomes -1
            // (0xFFFFFFFF).
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            // A result of -1 resets the stage to 0, so the next call runs stage 0 again.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                m.WriteU16(c.S0 + 0x0000002Cu, 0x0000);
                goto L_Exit;
            }
            // Multiplies the index by 52 through shifts and adds: 2a, 3a, 12a, 13a, 52a. Index 2
            // gives 104 (0x68), so A1 = 0x80086FEC + 0x68 = 0x80087054.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x00006FECu;
            c.A1 = c.V0 + c.V1;
            c.V0 = m.ReadU32(c.S0 + 0x00000034u);
            c.V1 = 0x00800000u;
            // Stores the index at 0x64. Stages 1, 3 and 4 recompute the same 52-byte record
            // address from it.
            m.WriteU32(c.S0 + 0x00000064u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0u)
            {
                m.WriteU32(c.S0 + 0x00000034u, c.V0);
            }
            else
            {
                // Walks the chain starting at the record itself, following the first word of each
                // node until it reads 0. Each node gets 8 in its halfword at 0x32.
                m.WriteU32(c.S0 + 0x00000034u, c.V0);
                c.V0 = 0x00000008u;
                do
                {
                    Interrupts.Poll(c, raw);
                    m.WriteU16(c.A1 + 0x00000032u, (ushort)c.V0);
                    c.A1 = m.ReadU32(c.A1);
                } while (c.A1 != 0u);
            }
            // Copies the next two bytes of the stream at 0x7C into the halfwords at 0x80 and 0x82,
            // then advances the pointer by 2. Stage 2 then reads text from the advanced pointer.
            c.A0 = m.ReadU32(c.S0 + 0x0000007Cu);
            c.V0 = m.ReadU8(c.A0);
            m.WriteU16(c.S0 + 0x00000080u, (ushort)c.V0);
            c.V0 = m.ReadU32(c.S0 + 0x0000007Cu);
            c.V1 = m.ReadU8(c.A0 + 0x00000001u);
            c.V0 = c.V0 + 0x00000002u;
            m.WriteU32(c.S0 + 0x0000007Cu, c.V0);
            m.WriteU16(c.S0 + 0x00000082u, (ushort)c.V1);
            goto L_Exit;
        // Stage 1 clears an area described by a rectangle on the stack at SP+0x20. It then fills
        // the fields of every node in the record's chain and advances to stage 2.
        L_80197C54:
            c.A0 = c.SP + 0x00000020u;
            c.A1 = 0x00000000u;
            c.A2 = 0x00000000u;
            c.V0 = 0x00000180u;
            // Builds the rectangle as halfwords 0, 0x180, 0x40 and the value at 0x82, stored at
            // offsets 0x20, 0x22, 0x24 and 0x26, and passes its address in A0.
            m.WriteU16(c.SP + 0x00000022u, (ushort)c.V0);
            c.V0 = 0x00000040u;
            m.WriteU16(c.SP + 0x00000020u, (ushort)0);
            m.WriteU16(c.SP + 0x00000024u, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S0 + 0x00000082u);
            c.A3 = 0x00000000u;
            m.WriteU16(c.SP + 0x00000026u, (ushort)c.V0);
            c.RA = 0x80197C84u;
            DialogueGlyphs.Clear(c, m);
            c.V1 = m.ReadU32(c.S0 + 0x00000064u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x00006FECu;
            c.A1 = c.V0 + c.V1;
            // A2 counts nodes from 0. The first node, the second node and all later nodes each get
            // a different layout.
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                c.A0 = 0x00000080u;
                while (true)
                {
                    Interrupts.Poll(c, raw);
                    if (c.A2 != 0u)
                    {
                        // This 3 is written to byte 7 of every node after the first.
                        c.V0 = 0x00000003u;
                    }
                    else
                    {
                        c.V0 = 0x00000003u;
                        // The first node gets 6 in byte 7. Its halfwords 0x08 and 0x0A become the
                        // values at entity 0x02 and 0x06, each minus half of 0x80 and 0x82
                        // respectively. Its bytes 0x18 and 0x19 take the low bytes of 0x80 and
                        // 0x82.
                        c.V0 = 0x00000006u;
                        m.WriteU8(c.A1 + 0x00000007u, (byte)c.V0);
                        c.V0 = 0x00000010u;
                        m.WriteU16(c.A1 + 0x0000001Au, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.S0 + 0x00000080u);
                        c.V1 = m.ReadU16(c.S0 + 0x00000002u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        m.WriteU16(c.A1 + 0x00000008u, (ushort)c.V1);
                        c.V0 = m.ReadU16(c.S0 + 0x00000082u);
                        c.V1 = m.ReadU16(c.S0 + 0x00000006u);
                        m.WriteU8(c.A1 + 0x0000000Cu, 0);
                        m.WriteU8(c.A1 + 0x0000000Du, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        m.WriteU16(c.A1 + 0x0000000Au, (ushort)c.V1);
                        c.V0 = m.ReadU8(c.S0 + 0x00000080u);
                        m.WriteU8(c.A1 + 0x00000018u, (byte)c.V0);
                        c.V1 = m.ReadU8(c.S0 + 0x00000082u);
                        c.V0 = 0x000001A1u;
                        m.WriteU16(c.A1 + 0x0000000Eu, (ushort)c.V0);
                        c.V0 = 0x000001FDu;
                        m.WriteU16(c.A1 + 0x00000026u, (ushort)c.V0);
                        c.V0 = 0x00000008u;
                        m.WriteU16(c.A1 + 0x00000032u, (ushort)c.V0);
                        m.WriteU8(c.A1 + 0x00000019u, (byte)c.V1);
                        // Only the first node gets 0x32 = 8. The other nodes fall through to the
                        // block below and get 0x11.
                        goto L_NextPrim;
                    }
                    m.WriteU8(c.A1 + 0x00000007u, (byte)c.V0);
                    // Horizontal bounds are entity 0x02 minus and plus (half of 0x80 plus 4). With
                    // 0x02 = 100 and 0x80 = 64 this gives 64 (written at 0x08 and 0x20) and 136
                    // (written at 0x14 and 0x2C).
                    c.V1 = m.ReadU16(c.S0 + 0x00000080u);
                    c.V0 = m.ReadU16(c.S0 + 0x00000002u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 0x00000004u;
                    m.WriteU16(c.A1 + 0x00000020u, (ushort)c.V0);
                    m.WriteU16(c.A1 + 0x00000008u, (ushort)c.V0);
                    c.V1 = m.ReadU16(c.S0 + 0x00000080u);
                    c.V0 = m.ReadU16(c.S0 + 0x00000002u);
                    // Zeroes the three bytes after each of the four halfword pairs. The branch
                    // below then sets one byte of each group to 0x80.
                    m.WriteU8(c.A1 + 0x00000028u, 0);
                    m.WriteU8(c.A1 + 0x0000001Cu, 0);
                    m.WriteU8(c.A1 + 0x00000010u, 0);
                    m.WriteU8(c.A1 + 0x00000004u, 0);
                    m.WriteU8(c.A1 + 0x00000029u, 0);
                    m.WriteU8(c.A1 + 0x0000001Du, 0);
                    m.WriteU8(c.A1 + 0x00000011u, 0);
                    m.WriteU8(c.A1 + 0x00000005u, 0);
                    m.WriteU8(c.A1 + 0x0000002Au, 0);
                    m.WriteU8(c.A1 + 0x0000001Eu, 0);
                    m.WriteU8(c.A1 + 0x00000012u, 0);
                    m.WriteU8(c.A1 + 0x00000006u, 0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 0x00000004u;
                    m.WriteU16(c.A1 + 0x0000002Cu, (ushort)c.V0);
                    m.WriteU16(c.A1 + 0x00000014u, (ushort)c.V0);
                    c.V0 = 0x00000001u;
                    // For the second node, bytes 0x06, 0x12, 0x1E and 0x2A get 0x80, and the
                    // vertical value is entity 0x06 minus (half of 0x82 plus 4). Later nodes
                    // instead get 0x80 in bytes 0x05, 0x11, 0x1D and 0x29, with entity 0x06 plus
                    // that amount.
                    if (c.A2 == c.V0)
                    {
                        c.V1 = m.ReadU16(c.S0 + 0x00000082u);
                        c.V0 = m.ReadU16(c.S0 + 0x00000006u);
                        m.WriteU8(c.A1 + 0x0000002Au, (byte)c.A0);
                        m.WriteU8(c.A1 + 0x0000001Eu, (byte)c.A0);
                        m.WriteU8(c.A1 + 0x00000012u, (byte)c.A0);
                        m.WriteU8(c.A1 + 0x00000006u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 0x00000004u;
                    }
                    else
                    {
                        c.V1 = m.ReadU16(c.S0 + 0x00000082u);
                        c.V0 = m.ReadU16(c.S0 + 0x00000006u);
                        m.WriteU8(c.A1 + 0x00000029u, (byte)c.A0);
                        m.WriteU8(c.A1 + 0x0000001Du, (byte)c.A0);
                        m.WriteU8(c.A1 + 0x00000011u, (byte)c.A0);
                        m.WriteU8(c.A1 + 0x00000005u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 0x00000004u;
                    }
                    m.WriteU16(c.A1 + 0x0000002Eu, (ushort)c.V0);
                    m.WriteU16(c.A1 + 0x00000022u, (ushort)c.V0);
                    m.WriteU16(c.A1 + 0x00000016u, (ushort)c.V0);
                    m.WriteU16(c.A1 + 0x0000000Au, (ushort)c.V0);
                    c.V0 = 0x000001FCu;
                    m.WriteU16(c.A1 + 0x00000026u, (ushort)c.V0);
                    c.V0 = 0x00000011u;
                    m.WriteU16(c.A1 + 0x00000032u, (ushort)c.V0);
                L_NextPrim:
                    c.A1 = m.ReadU32(c.A1);
                    if (c.A1 == 0u) break;
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // Stage 1 always moves on to stage 2 within the same call.
            c.V0 = m.ReadU16(c.S0 + 0x0000002Cu);
            c.V0 = c.V0 + 1u;
            goto L_SetStep;
        // Stage 2 clears a byte buffer at 0x8007EFE4 and draws the text from the stream into it
        // character by character. It then passes the buffer to LoadTPage and advances to stage 3
        // with the counter at 0x86 reset.
        L_80197E30:
            c.V0 = m.ReadU16(c.S0 + 0x00000080u);
            c.V1 = m.ReadU16(c.S0 + 0x00000082u);
            c.V0 = c.V0 >> 1;
            uint mulret0 = c.V0;
            uint mulret1 = c.V1;
            // The buffer size is (0x80 / 2) * 0x82, computed as a signed product. For example, 64
            // and 16 give 32 * 16 = 512 bytes.
            long muldo0 = (long)(int)mulret0 * (long)(int)mulret1;
            c.LO = (uint)muldo0;
            c.HI = (uint)(muldo0 >> 32);
            c.S2 = 0x80080000u;
            c.S2 = c.S2 - 0x0000101Cu;
            c.S1 = c.S2;
            c.A0 = m.ReadU32(c.S0 + 0x0000007Cu);
            c.A2 = 0x00000000u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0)
            {
                m.WriteU16(c.SP + 0x00000028u, (ushort)0);
            }
            else
            {
                m.WriteU16(c.SP + 0x00000028u, (ushort)0);
                // The loop writes one zero byte before each test, so it clears exactly the
                // product's number of bytes. A product of zero or less skips the loop.
                while (true)
                {
                    Interrupts.Poll(c, raw);
                    m.WriteU8(c.S1, 0);
                    c.V0 = m.ReadU16(c.S0 + 0x00000080u);
                    c.V1 = m.ReadU16(c.S0 + 0x00000082u);
                    c.V0 = c.V0 >> 1;
                    uint mulret2 = c.V0;
                    uint mulret3 = c.V1;
                    long muldo1 = (long)(int)mulret2 * (long)(int)mulret3;
                    c.LO = (uint)muldo1;
                    c.HI = (uint)(muldo1 >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    uint sltCmp0 = c.A2;
                    uint sltCmp1 = c.V0;
                    c.V0 = (uint)((int)sltCmp0 < (int)sltCmp1 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            c.S3 = 0x00000001u;
            while (true)
            {
                Interrupts.Poll(c, raw);
                // Reads the text one byte at a time from the pointer taken from 0x7C. A zero byte
                // ends the text.
                c.V0 = m.ReadU8(c.A0);
                if (c.V0 == 0u)
                {
                    c.A1 = 0x00000000u;
                    break;
                }
                c.A1 = 0x00000000u;
                // Byte 1 skips itself, zeroes the counter at SP+0x28 and moves the write position
                // to buffer start + 0x80 * 8 (512 bytes when 0x80 is 64). The offset is measured
                // from the buffer start, not from the current row.
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 0x00000028u;
                }
                else
                {
                    c.A1 = c.SP + 0x00000028u;
                    c.V0 = m.ReadU16(c.S0 + 0x00000080u);
                    c.A0 = c.A0 + 1u;
                    m.WriteU16(c.SP + 0x00000028u, (ushort)0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                // Every other byte goes to BlitChar_cen with the text pointer, the counter at
                // SP+0x28, the write position and half of 0x80. The pointer it returns in V0 is
                // where reading continues.
                c.A3 = m.ReadU16(c.S0 + 0x00000080u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 0x80197ED0u;
                SoTN_cen.BlitChar_cen(c, raw);
                c.A0 = c.V0;
            }
            // Passes the buffer with A1–A3 set to 0, plus the stack arguments 0x180, the value at
            // 0x80 and the value at 0x82 at SP+0x10, 0x14 and 0x18.
            c.A0 = c.S2;
            c.V0 = 0x00000180u;
            m.WriteU32(c.SP + 0x00000010u, c.V0);
            c.V0 = m.ReadU16(c.S0 + 0x00000080u);
            c.A2 = 0x00000000u;
            m.WriteU32(c.SP + 0x00000014u, c.V0);
            c.V0 = m.ReadU16(c.S0 + 0x00000082u);
            c.A3 = 0x00000000u;
            m.WriteU32(c.SP + 0x00000018u, c.V0);
            c.RA = 0x80197F00u;
            SoTN_main.LoadTPage(c, raw);
            goto L_NextStep;
        // Stage 3 runs once per call. It raises the counter at 0x86 and moves node fields by an
        // offset that grows with the counter. After eight calls it resets the counter and advances
        // to stage 4.
        L_80197F08:
            c.V0 = m.ReadU16(c.S0 + 0x00000086u);
            c.V1 = m.ReadU32(c.S0 + 0x00000064u);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S0 + 0x00000086u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At += c.V0;
            // The chain head here is the word stored at the start of the record, not the record
            // address that stages 0 and 1 walk from.
            c.A1 = m.ReadU32(c.At + 0x00006FECu);
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, raw);
                    if (c.A2 == 0u)
                    {
                        c.V0 = m.ReadU16(c.S0 + 0x00000082u);
                        c.V1 = m.ReadU16(c.S0 + 0x00000086u);
                        c.V0 = c.V0 + 0x00000008u;
                        uint mulret4 = c.V0;
                        uint mulret5 = c.V1;
                        // The offset is ((0x82 + 8) * counter) / 8, rounded toward zero. The +7
                        // corrects the shift when the product is negative. For example, 0x82 = 16
                        // and counter 3 give 24 * 3 = 72, and 72 / 8 = 9.
                        long muldo2 = (long)(int)mulret4 * (long)(int)mulret5;
                        c.LO = (uint)muldo2;
                        c.HI = (uint)(muldo2 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) c.V0 = c.V0 + 0x00000007u;
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = m.ReadU16(c.A1 + 0x0000000Au);
                        c.A0 = m.ReadU8(c.A1 + 0x00000012u);
                        // The first node gets its 0x0A value plus the offset at 0x22 and 0x2E, and
                        // its bytes 0x06 and 0x12 are lowered by 0x10. The other nodes get their
                        // 0x22 value minus the offset at 0x0A and 0x16, and their bytes 0x1D and
                        // 0x29 are lowered by 0x10.
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 0x00000010u;
                        m.WriteU16(c.A1 + 0x0000002Eu, (ushort)c.V1);
                        m.WriteU16(c.A1 + 0x00000022u, (ushort)c.V1);
                        m.WriteU8(c.A1 + 0x00000012u, (byte)c.A0);
                        m.WriteU8(c.A1 + 0x00000006u, (byte)c.A0);
                    }
                    else
                    {
                        c.V0 = m.ReadU16(c.S0 + 0x00000082u);
                        c.V1 = m.ReadU16(c.S0 + 0x00000086u);
                        c.V0 = c.V0 + 0x00000008u;
                        uint mulret6 = c.V0;
                        uint mulret7 = c.V1;
                        long muldo3 = (long)(int)mulret6 * (long)(int)mulret7;
                        c.LO = (uint)muldo3;
                        c.HI = (uint)(muldo3 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) c.V0 = c.V0 + 0x00000007u;
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = m.ReadU16(c.A1 + 0x00000022u);
                        c.A0 = m.ReadU8(c.A1 + 0x00000029u);
                        c.V1 = c.V1 - c.V0;
                        // A byte set to 0x80 in stage 1 reaches 0 after eight decrements of 0x10.
                        // This matches the counter limit checked below.
                        c.A0 = c.A0 - 0x00000010u;
                        m.WriteU16(c.A1 + 0x00000016u, (ushort)c.V1);
                        m.WriteU16(c.A1 + 0x0000000Au, (ushort)c.V1);
                        m.WriteU8(c.A1 + 0x00000029u, (byte)c.A0);
                        m.WriteU8(c.A1 + 0x0000001Du, (byte)c.A0);
                    }
                    c.A1 = m.ReadU32(c.A1);
                    if (c.A1 == 0u) break;
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V1 = m.ReadU16(c.S0 + 0x00000086u);
            c.V0 = 0x00000008u;
            // Until the counter reaches 8, the call ends with the stage unchanged, so stage 3
            // repeats on the next call.
            if (c.V1 != c.V0) goto L_Exit;
        L_NextStep:
            c.V0 = m.ReadU16(c.S0 + 0x0000002Cu);
            m.WriteU16(c.S0 + 0x00000086u, (ushort)0);
            c.V0 = c.V0 + 1u;
        L_SetStep:
            m.WriteU16(c.S0 + 0x0000002Cu, (ushort)c.V0);
            goto L_Exit;
        // Stage 4 zeroes the halfword at offset 0x32 of the index record, then counts calls in
        // 0x86. It destroys the entity once the count exceeds the value at 0x30.
        L_8019800C:
            c.V1 = m.ReadU32(c.S0 + 0x00000064u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At += c.V0;
            // 0x8008701E is the record base 0x80086FEC plus 0x32, so this clears the same field
            // that stage 0 set to 8 on each node.
            m.WriteU16(c.At + 0x0000701Eu, (ushort)0);
            c.V0 = m.ReadU16(c.S0 + 0x00000086u);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S0 + 0x00000086u, (ushort)c.V0);
            c.V1 = m.ReadU16(c.S0 + 0x00000086u);
            c.V0 = m.ReadU16(c.S0 + 0x00000030u);
            // The test is strictly less-than. With the default of 0x60 (96) from stage 0, the
            // entity is destroyed on the 97th call to stage 4.
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                c.RA = 0x80198064u;
                SoTN_cen.DestroyEntity_cen(c, raw);
            }
        }
    // Every path except the Dispatcher.Call return ends here. The saved registers are reloaded
    // from the frame and SP is moved back by the same 0x50 bytes.
    L_Exit:
        c.RA = m.ReadU32(c.SP + 0x00000048u);
        c.S3 = m.ReadU32(c.SP + 0x00000044u);
        c.S2 = m.ReadU32(c.SP + 0x00000040u);
        c.S1 = m.ReadU32(c.SP + 0x0000003Cu);
        c.S0 = m.ReadU32(c.SP + 0x00000038u);
        c.SP = c.SP + 0x00000050u;
    }
}
