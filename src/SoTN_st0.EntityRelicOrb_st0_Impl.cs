/*
 * Runs one entity a step per call, using a step counter in its 16-bit field at +0x2C, and provides
 * a probe that tests a list of points against a shared object. The step picks a jump-table target.
 * Targets claim a free slot and a chain of 52-byte draw records, clear an area and reset those
 * records, and load texture blocks named by byte pairs. Others run two eight-call shape animations
 * timed by +0x7C, or hold a layout for 256 calls and then destroy the entity. The record index at
 * +0x64 is written when resources are claimed and read by every other handler, and the block count
 * stored at +0x7E sets the layout of the last handler. CheckColliderOffsets_st0 returns one hit
 * bit per offset pair.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;
public static partial class SoTN_st0
{
    /// <summary>
    /// Original symbol: EntityRelicOrb
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_st0_Impl(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Reserves a 0x48-byte frame. RA and S0–S6 are saved because the handlers keep loop state
        // in them across InitializeEntity_st0, Dispatcher.Call, ClearImage and LoadTPage, and L17
        // restores them all.
        c.SP -= 0x48u;
        a.WriteU32(c.SP + 0x30u, c.S2);
        // S2 holds the entity pointer for the whole call, and every +offset field below is
        // relative to it.
        c.S2 = c.A0;
        a.WriteU32(c.SP + 0x44u, c.RA);
        a.WriteU32(c.SP + 0x40u, c.S6);
        a.WriteU32(c.SP + 0x3Cu, c.S5);
        a.WriteU32(c.SP + 0x38u, c.S4);
        a.WriteU32(c.SP + 0x34u, c.S3);
        a.WriteU32(c.SP + 0x2Cu, c.S1);
        a.WriteU32(c.SP + 0x28u, c.S0);
        // S5 is the entity's +0x30 field with bit 15 cleared. It indexes the 52-byte descriptor
        // table read in L3, the byte table written in L5 and the 16-byte list table in L8.
        c.V0 = a.ReadU16(c.S2 + 0x30u);
        c.V1 = a.ReadU16(c.S2 + 0x2Cu);
        // Step 0 goes straight to the table. For steps 1–4, a nonzero byte at +0x48 first forces
        // the step to 5 and reloads it, so those steps are skipped. Steps 5–9, and steps 1–4 with
        // a zero byte, dispatch unchanged.
        if (c.V1 == 0u)
        {
            c.S5 = c.V0 & 0xFFFFu & 0x7FFFu;
        }
        else
        {
            c.S5 = c.V0 & 0xFFFFu & 0x7FFFu;
            c.V0 = c.V1 < 5u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 < 0xAu ? 1u : 0u;
                goto L0;
            }
            c.V0 = c.V1 < 0xAu ? 1u : 0u;
            c.V0 = a.ReadU8(c.S2 + 0x48u);
            if (c.V0 != 0u)
            {
                c.V0 = 5u;
                a.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                c.V1 = a.ReadU16(c.S2 + 0x2Cu);
            }
            else
            {
                c.V0 = 5u;
            }
        }
        // V0 is 1 only for steps below 10, the size of the jump table. A step of 10 or more takes
        // no handler, and because it is not below 2 the tail at L16 does nothing either.
        c.V0 = c.V1 < 0xAu ? 1u : 0u;
        L0:
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // Each table entry is 4 bytes, so the step times 4 selects its word; e.g. step 3 reads
            // base + 12 + 0x7CD4. The word is compared with seven known targets, and any other
            // value is passed to Dispatcher.Call.
            c.At = 2149187584u;
            c.At += c.V0;
            c.V0 = a.ReadU32(c.At + 0x7CD4);
            uint Switch0_cond = c.V0;
            if (Switch0_cond == 2149282704u) goto L1;
            if (Switch0_cond == 2149283116u) goto L5;
            if (Switch0_cond == 2149283504u) goto L8;
            if (Switch0_cond == 2149283772u) goto L9;
            if (Switch0_cond == 2149283956u) goto L10;
            if (Switch0_cond == 2149284340u) goto L15;
            if (Switch0_cond == 2149284460u) goto L16;
            Dispatcher.Call(c, m, c.V0);
            return;
            // Claims resources. A0 points InitializeEntity_st0 at a fixed block; afterwards S0
            // scans 32 halfwords for the first zero entry.
            L1:
            c.A0 = 2149056512u;
            c.A0 += 0x580u;
            c.S0 = 0u;
            c.RA = 2149282720u;
            InitializeEntity_st0(c, m);
            c.V1 = 2149318656u;
            c.V1 += 0x2584u;
            c.V0 = c.S0 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                // S0 shifted left 16 and then arithmetically right 15 gives the sign-extended
                // index times 2, the byte offset of halfword S0; e.g. S0 = 5 reads base + 10.
                c.V0 = (uint)(((int)c.V0) >> 15);
                c.V0 += c.V1;
                c.V0 = a.ReadU16(c.V0);
                // A zero halfword marks a free slot, and leaving through L2 keeps S0 at its index.
                // If none of the 32 entries is zero, the loop ends with S0 = 32.
                if (c.V0 == 0u)
                {
                    c.V0 = c.S0 + 1u;
                    goto L2;
                }
                c.V0 = c.S0 + 1u;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
            L2:
            c.V0 = c.S0 << 16;
            c.S3 = (uint)(((int)c.V0) >> 16);
            // S3 is the slot index as a signed 16-bit value. A value of 32 means the scan found
            // nothing, so the step is reset to 0 without asking for records.
            c.V0 = ((int)c.S3 < 32) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A0 = 4u;
            }
            else
            {
                // Requests records through a function pointer read from memory, with A0 = 4 and A1
                // = 3. The 16-bit result is sign-extended into S1, and -1 is treated as failure.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 0x3848);
                c.A1 = 3u;
                c.RA = 2149282820u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S1 = (uint)(((int)c.V0) >> 16);
                c.V0 = 4294967295u;
                if (c.S1 != c.V0)
                {
                    c.V1 = 8388608u;
                    goto L3;
                }
                c.V1 = 8388608u;
            }
            // On either failure the step returns to 0, so the claim is tried again on the next
            // call. The frame is then left through L17 without touching any record.
            a.WriteU16(c.S2 + 0x2Cu, (ushort)0);
            goto L17;
            L3:
            c.V0 = a.ReadU32(c.S2 + 0x34u);
            a.WriteU32(c.S2 + 0x64u, c.S1);
            c.V0 |= c.V1;
            c.V1 = c.S5 & 0xFFFFu;
            a.WriteU32(c.S2 + 0x34u, c.V0);
            // V0 = S5 × 52, built as ((3·S5)·4 + S5)·4; e.g. S5 = 2 gives 104. The halfwords at
            // +0x2C and +0x2E of that 52-byte entry, together with the slot index in A2, are
            // passed to the function pointer read next.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 0x37D0);
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.A0 = a.ReadU16(c.V0 + 0x2C);
            c.A1 = a.ReadU16(c.V0 + 0x2E);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 0x37D4);
            c.A2 = c.S3;
            c.RA = 2149282928u;
            Dispatcher.Call(c, m, c.V0);
            // Applies the same ×52 to the record index, because records are 52 bytes from a fixed
            // base. A2 is the first record, each record's first word links to the next, and a zero
            // link ends the chain.
            c.V0 = c.S1 << 1;
            c.V0 += c.S1;
            c.V0 = c.V0 << 2;
            c.V0 += c.S1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 += 0x6FECu;
            c.A2 = c.V0 + c.V1;
            if (c.A2 != 0u)
            {
                c.A3 = 0u;
                c.T4 = 3u;
                c.T3 = 8u;
                c.T2 = 0x1Au;
                // The slot index S0 supplies per-record bytes: its low 3 bits times 16, and its
                // bits 3–4 times 2, each ORed with fixed values. E.g. S0 = 10 gives T0 = 0x21, A1
                // = 0x2F, A0 = 0x91, V1 = 0x9F and T1 = 0x1DA.
                c.T1 = c.S0 + 0x1D0u;
                c.V1 = c.S0;
                c.V0 = c.V1 & 7u;
                c.V0 = c.V0 << 4;
                c.T0 = c.V0 | 1u;
                c.A1 = c.V0 | 15u;
                c.V1 = c.V1 & 24u;
                c.V1 = c.V1 << 1;
                c.A0 = c.V1 | 129u;
                c.V1 = c.V1 | 143u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // A3 counts the records walked. Only the first (A3 = 0) receives the
                    // slot-derived fields and 2 at +0x32; every later record gets 3 at +7 and 8 at
                    // +0x32. All of them get 0xC0 at +0x26.
                    if (c.A3 == 0u)
                    {
                        c.V0 = 2u;
                    }
                    else
                    {
                        c.V0 = 2u;
                        a.WriteU8(c.A2 + 7u, (byte)c.T4);
                        a.WriteU16(c.A2 + 0x32u, (ushort)c.T3);
                        goto L4;
                    }
                    a.WriteU16(c.A2 + 0x1Au, (ushort)c.T2);
                    a.WriteU16(c.A2 + 0xEu, (ushort)c.T1);
                    a.WriteU8(c.A2 + 0x24u, (byte)c.T0);
                    a.WriteU8(c.A2 + 0xCu, (byte)c.T0);
                    a.WriteU8(c.A2 + 0x30u, (byte)c.A1);
                    a.WriteU8(c.A2 + 0x18u, (byte)c.A1);
                    a.WriteU8(c.A2 + 0x19u, (byte)c.A0);
                    a.WriteU8(c.A2 + 0xDu, (byte)c.A0);
                    a.WriteU8(c.A2 + 0x31u, (byte)c.V1);
                    a.WriteU8(c.A2 + 0x25u, (byte)c.V1);
                    a.WriteU16(c.A2 + 0x32u, (ushort)c.V0);
                    L4:
                    c.V0 = 0xC0u;
                    a.WriteU16(c.A2 + 0x26u, (ushort)c.V0);
                    c.A2 = a.ReadU32(c.A2);
                    if (c.A2 == 0u)
                    {
                        break;
                    }
                    c.A3 += 1u;
                }
                c.A3 += 1u;
            }
            else
            {
                c.A3 = 0u;
            }
            goto L16;
            // Calls a function pointer with A0 = 0x618, stores 3 into this entity's S5 entry of a
            // byte table, and clears a rectangle built on the stack.
            L5:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x618u;
            c.RA = 2149283136u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.SP + 0x20u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.V1 = c.S5 & 0xFFFFu;
            c.V0 = 3u;
            c.At = 2148073472u;
            c.At += c.V1;
            a.WriteU8(c.At + 0x7964, (byte)c.V0);
            // The four halfwords at SP+0x20 form the rectangle: x 0, y 0x100, width 0x40, height
            // 0x10. A1–A3 = 0 are the colour given to ClearImage.
            c.V0 = 0x100u;
            a.WriteU16(c.SP + 0x22u, (ushort)c.V0);
            c.V0 = 0x40u;
            a.WriteU16(c.SP + 0x24u, (ushort)c.V0);
            c.V0 = 0x10u;
            a.WriteU16(c.SP + 0x20u, (ushort)0);
            a.WriteU16(c.SP + 0x26u, (ushort)c.V0);
            c.RA = 2149283204u;
            SoTN_main.ClearImage(c, m);
            // Walks the chain starting at the +0x64 record. The first record gets fixed values.
            // Later records have the coordinate pairs at +8/+0xA, +0x14/+0x16, +0x20/+0x22 and
            // +0x2C/+0x2E all set to (0x80, 0xA7), and their byte fields zeroed.
            c.V1 = a.ReadU32(c.S2 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 += 0x6FECu;
            c.A2 = c.V0 + c.V1;
            if (c.A2 != 0u)
            {
                c.A3 = 0u;
                c.A1 = 0x10u;
                c.V1 = 0x80u;
                c.A0 = 0xA7u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A3 != 0u)
                    {
                        c.V0 = 1u;
                    }
                    else
                    {
                        c.V0 = 1u;
                        c.V0 = 6u;
                        a.WriteU8(c.A2 + 7u, (byte)c.V0);
                        c.V0 = 0xA0u;
                        a.WriteU16(c.A2 + 0xAu, (ushort)c.V0);
                        c.V0 = 0xF0u;
                        a.WriteU8(c.A2 + 0x18u, (byte)c.V0);
                        c.V0 = 0x1F8u;
                        a.WriteU16(c.A2 + 0xEu, (ushort)c.V0);
                        c.V0 = 0x1FEu;
                        a.WriteU16(c.A2 + 0x26u, (ushort)c.V0);
                        c.V0 = 8u;
                        a.WriteU16(c.A2 + 0x1Au, (ushort)c.A1);
                        a.WriteU16(c.A2 + 8u, (ushort)c.A1);
                        a.WriteU8(c.A2 + 0xCu, (byte)0);
                        a.WriteU8(c.A2 + 0xDu, (byte)0);
                        a.WriteU8(c.A2 + 0x19u, (byte)c.A1);
                        goto L7;
                    }
                    a.WriteU16(c.A2 + 0x2Cu, (ushort)c.V1);
                    a.WriteU16(c.A2 + 0x20u, (ushort)c.V1);
                    a.WriteU16(c.A2 + 0x14u, (ushort)c.V1);
                    a.WriteU16(c.A2 + 8u, (ushort)c.V1);
                    a.WriteU16(c.A2 + 0x2Eu, (ushort)c.A0);
                    a.WriteU16(c.A2 + 0x22u, (ushort)c.A0);
                    a.WriteU16(c.A2 + 0x16u, (ushort)c.A0);
                    a.WriteU16(c.A2 + 0xAu, (ushort)c.A0);
                    a.WriteU8(c.A2 + 0x28u, (byte)0);
                    a.WriteU8(c.A2 + 0x1Cu, (byte)0);
                    a.WriteU8(c.A2 + 0x10u, (byte)0);
                    a.WriteU8(c.A2 + 4u, (byte)0);
                    a.WriteU8(c.A2 + 0x29u, (byte)0);
                    a.WriteU8(c.A2 + 0x1Du, (byte)0);
                    a.WriteU8(c.A2 + 0x11u, (byte)0);
                    a.WriteU8(c.A2 + 5u, (byte)0);
                    a.WriteU8(c.A2 + 0x2Au, (byte)0);
                    a.WriteU8(c.A2 + 0x1Eu, (byte)0);
                    a.WriteU8(c.A2 + 0x12u, (byte)0);
                    // V0 is 1 here. The second record therefore sets the bytes at +6, +0x12, +0x1E
                    // and +0x2A to 0x80, while the third and later records set +5, +0x11, +0x1D
                    // and +0x29 instead.
                    if (c.A3 != c.V0)
                    {
                        a.WriteU8(c.A2 + 6u, (byte)0);
                    }
                    else
                    {
                        a.WriteU8(c.A2 + 6u, (byte)0);
                        a.WriteU8(c.A2 + 0x2Au, (byte)c.V1);
                        a.WriteU8(c.A2 + 0x1Eu, (byte)c.V1);
                        a.WriteU8(c.A2 + 0x12u, (byte)c.V1);
                        a.WriteU8(c.A2 + 6u, (byte)c.V1);
                        goto L6;
                    }
                    a.WriteU8(c.A2 + 0x29u, (byte)c.V1);
                    a.WriteU8(c.A2 + 0x1Du, (byte)c.V1);
                    a.WriteU8(c.A2 + 0x11u, (byte)c.V1);
                    a.WriteU8(c.A2 + 5u, (byte)c.V1);
                    L6:
                    c.V0 = 0x1FDu;
                    a.WriteU16(c.A2 + 0x26u, (ushort)c.V0);
                    c.V0 = 0x11u;
                    L7:
                    a.WriteU16(c.A2 + 0x32u, (ushort)c.V0);
                    c.A2 = a.ReadU32(c.A2);
                    if (c.A2 == 0u)
                    {
                        break;
                    }
                    c.A3 += 1u;
                }
                c.A3 += 1u;
            }
            else
            {
                c.A3 = 0u;
            }
            // Advances the step by one and leaves through the common tail.
            c.V0 = a.ReadU16(c.S2 + 0x2Cu);
            c.V0 += 1u;
            goto L14;
            // Loads texture blocks named by byte pairs. S0 starts at a list taken from a table
            // read from memory at index S5 × 16 bytes, S6 is the destination buffer, S1 counts
            // loaded blocks, and S3 is the x position for the next block.
            L8:
            c.S1 = 0u;
            c.S4 = 0u;
            c.S3 = 0u;
            c.S6 = 2149318656u;
            c.S6 += 0xB0u;
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 0x37B0);
            c.V0 = c.S5 << 4;
            c.V0 += c.V1;
            c.S0 = a.ReadU32(c.V0 + 0x0);
            while (true)
            {
                Interrupts.Poll(c, m);
                // A zero first byte ends a list. The first time this happens, S4 becomes 1 and
                // scanning moves to a second list whose pointer is read from memory; the second
                // zero stops the loop.
                c.V1 = a.ReadU8(c.S0 + 0x0);
                if (c.V1 == 0u)
                {
                    c.S0 += 1u;
                    if (c.S4 != 0u)
                    {
                        c.S4 = 1u;
                        break;
                    }
                    else
                    {
                        c.S4 = 1u;
                        c.S0 = 2149056512u;
                        c.S0 = a.ReadU32(c.S0 + 0x1E5C);
                        continue;
                    }
                }
                else
                {
                    c.S0 += 1u;
                }
                c.V0 = a.ReadU8(c.S0 + 0x0);
                c.S0 += 1u;
                c.A1 = 1u;
                // The two bytes form a big-endian 16-bit id (e.g. 0x12, 0x34 gives 0x1234), which
                // is passed with A1 = 1 to the function pointer. A zero result skips the entry
                // without counting it.
                c.V1 = c.V1 << 8;
                c.V1 = c.V0 | c.V1;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 0x3800);
                c.A0 = c.V1 & 0xFFFFu;
                c.RA = 2149283628u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.V0;
                if (c.A0 != 0u)
                {
                    // Copies the 48 returned halfwords (96 bytes) to S6 + S1 × 96, with the ×96
                    // built as (3·S1) << 5, so each loaded block has its own slot in the buffer.
                    c.V1 = c.S1 & 0xFFFFu;
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 = c.V0 << 5;
                    c.V1 = c.V0 + c.S6;
                    c.A3 = 0u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU16(c.A0 + 0x0);
                        c.A0 += 2u;
                        c.A3 += 1u;
                        a.WriteU16(c.V1 + 0x0, (ushort)c.V0);
                        c.V0 = ((int)c.A3 < 48) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V1 += 2u;
                    }
                    c.V1 += 2u;
                    c.V0 = c.S1 & 0xFFFFu;
                    c.A0 = c.V0 << 1;
                    c.A0 += c.V0;
                    c.A0 = c.A0 << 5;
                    c.A0 += c.S6;
                    c.A1 = 0u;
                    c.A2 = 0u;
                    c.A3 = c.S3 & 0xFFFFu;
                    // LoadTPage gets the copy with A1 = A2 = 0 and x = S3, plus y 0x100, width 0xC
                    // and height 0x10 from the stack words at SP+0x10 to SP+0x18. S3 then advances
                    // by 3 so the blocks sit side by side.
                    c.V0 = 0x100u;
                    a.WriteU32(c.SP + 0x10u, c.V0);
                    c.V0 = 0xCu;
                    a.WriteU32(c.SP + 0x14u, c.V0);
                    c.V0 = 0x10u;
                    a.WriteU32(c.SP + 0x18u, c.V0);
                    c.RA = 2149283748u;
                    SoTN_main.LoadTPage(c, m);
                    c.S3 += 3u;
                    c.S1 = c.S1 + 1u;
                }
                else
                {
                    c.V1 = c.S1 & 0xFFFFu;
                }
            }
            // Stores the loaded count at +0x7E for the L15 handler. L13 then clears the call
            // counter at +0x7C and advances the step.
            c.V0 = a.ReadU16(c.S2 + 0x2Cu);
            a.WriteU16(c.S2 + 0x7Eu, (ushort)c.S1);
            goto L13;
            // A2 here is the word loaded from the start of the +0x64 record, not the record's
            // address as in L5. Each call widens the chain: x values move 3 apart each way, and
            // the y pair at +0x16/+0x2E moves apart, with the first node using different offsets
            // from the rest.
            L9:
            c.V1 = a.ReadU32(c.S2 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At += c.V0;
            c.A2 = a.ReadU32(c.At + 0x6FEC);
            if (c.A2 != 0u)
            {
                c.A3 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A3 != 0u)
                    {
                        c.A0 = a.ReadU16(c.A2 + 0x16u);
                        c.A1 = a.ReadU16(c.A2 + 0x2Eu);
                        c.V0 = a.ReadU16(c.A2 + 0x8u);
                        c.V1 = a.ReadU16(c.A2 + 0x14u);
                        c.A0 -= 2u;
                        c.A1 += 4u;
                        c.V0 -= 3u;
                        c.V1 = c.V1 + 3u;
                        a.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
                        a.WriteU16(c.A2 + 0x14u, (ushort)c.V1);
                    }
                    else
                    {
                        c.A0 = a.ReadU16(c.A2 + 0x16u);
                        c.A1 = a.ReadU16(c.A2 + 0x2Eu);
                        c.V0 = a.ReadU16(c.A2 + 0x20u);
                        c.V1 = a.ReadU16(c.A2 + 0x2Cu);
                        c.A0 -= 4u;
                        c.A1 = c.A1 + 2u;
                        c.V0 -= 3u;
                        c.V1 = c.V1 + 3u;
                        a.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
                        a.WriteU16(c.A2 + 0x2Cu, (ushort)c.V1);
                    }
                    // The new y values are also copied to +0xA and +0x22, so the pairs at
                    // +0xA/+0x16 and +0x22/+0x2E stay equal.
                    a.WriteU16(c.A2 + 0x16u, (ushort)c.A0);
                    a.WriteU16(c.A2 + 0xAu, (ushort)c.A0);
                    a.WriteU16(c.A2 + 0x2Eu, (ushort)c.A1);
                    a.WriteU16(c.A2 + 0x22u, (ushort)c.A1);
                    c.A2 = a.ReadU32(c.A2);
                    if (c.A2 == 0u)
                    {
                        break;
                    }
                    c.A3 += 1u;
                }
                c.A3 += 1u;
            }
            else
            {
                c.A3 = 0u;
            }
            goto L12;
            // S4 is the call counter from +0x7C, read before L12 increments it. It therefore runs
            // from 0 to 7 and indexes 8-entry halfword tables.
            L10:
            c.V1 = a.ReadU32(c.S2 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At += c.V0;
            c.A2 = a.ReadU32(c.At + 0x6FEC);
            c.S4 = a.ReadU16(c.S2 + 0x7Cu);
            if (c.A2 != 0u)
            {
                c.A3 = 0u;
                // Divides A0 = S4 × 120 by 7: multiply by 0x92492493, add A0 to the high word,
                // shift right by 2 and subtract the sign bit. E.g. S4 = 7 gives 840, and A0
                // becomes 120.
                c.V0 = 2454257664u;
                c.V0 |= 0x2493u;
                c.A1 = c.S4 & 0xFFFFu;
                c.A0 = c.A1 << 4;
                c.A0 = c.A0 - c.A1;
                c.A0 = c.A0 << 3;
                long Mult0 = (long)((int)c.A0) * (long)((int)c.V0);
                c.LO = (uint)Mult0;
                c.HI = (uint)(Mult0 >> 32);
                // Sets T1 = 0x80 − 12(S4+1) and T0 = 0x80 + 12(S4+1). At S4 = 0 these are 0x74 and
                // 0x8C; at S4 = 7 they are 0x20 and 0xE0.
                c.V1 = c.A1 + 1u;
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80u;
                c.T1 = c.V1 - c.V0;
                c.T0 = c.V0 + 0x80u;
                c.A1 = c.A1 << 1;
                c.V0 = c.HI;
                c.V0 = c.V0 + c.A0;
                c.V0 = (uint)(((int)c.V0) >> 2);
                c.A0 = (uint)(((int)c.A0) >> 31);
                c.A0 = c.V0 - c.A0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // The first node gets A0-based x values at +0x20 and +0x2C, T1 and T0 at +0x14
                    // and +8, and y values from the halfword tables at offsets 0x1E70 and 0x1E60.
                    // Later nodes swap those roles and use 0x1E80 and 0x1E90. Each call also
                    // lowers one byte pair by 0x10.
                    if (c.A3 != 0u)
                    {
                        c.V0 = c.A0 + 0x68u;
                    }
                    else
                    {
                        c.V0 = c.A0 + 0x68u;
                        a.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
                        c.V0 = 0x98u;
                        c.V0 = c.V0 - c.A0;
                        a.WriteU16(c.A2 + 0x14u, (ushort)c.T1);
                        a.WriteU16(c.A2 + 0x8u, (ushort)c.T0);
                        a.WriteU16(c.A2 + 0x2Cu, (ushort)c.V0);
                        c.At = 2149056512u;
                        c.At += c.A1;
                        c.V0 = a.ReadU16(c.At + 0x1E70);
                        c.V0 += 0xA7u;
                        a.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
                        a.WriteU16(c.A2 + 0xAu, (ushort)c.V0);
                        c.V0 = a.ReadU8(c.A2 + 0x2Au);
                        c.At = 2149056512u;
                        c.At += c.A1;
                        c.V1 = a.ReadU16(c.At + 0x1E60);
                        c.V0 -= 0x10u;
                        c.V1 = c.V1 + 0xA7u;
                        a.WriteU8(c.A2 + 0x2Au, (byte)c.V0);
                        a.WriteU8(c.A2 + 0x1Eu, (byte)c.V0);
                        goto L11;
                    }
                    a.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
                    c.V0 = 0x98u;
                    c.V0 = c.V0 - c.A0;
                    a.WriteU16(c.A2 + 0x14u, (ushort)c.V0);
                    a.WriteU16(c.A2 + 0x2Cu, (ushort)c.T1);
                    a.WriteU16(c.A2 + 0x20u, (ushort)c.T0);
                    c.At = 2149056512u;
                    c.At += c.A1;
                    c.V0 = a.ReadU16(c.At + 0x1E80);
                    c.V0 = c.V0 + 0xA7u;
                    a.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
                    a.WriteU16(c.A2 + 0xAu, (ushort)c.V0);
                    c.V0 = a.ReadU8(c.A2 + 0x11u);
                    c.At = 2149056512u;
                    c.At += c.A1;
                    c.V1 = a.ReadU16(c.At + 0x1E90);
                    c.V0 -= 0x10u;
                    c.V1 = c.V1 + 0xA7u;
                    a.WriteU8(c.A2 + 0x11u, (byte)c.V0);
                    a.WriteU8(c.A2 + 0x5u, (byte)c.V0);
                    L11:
                    a.WriteU16(c.A2 + 0x2Eu, (ushort)c.V1);
                    a.WriteU16(c.A2 + 0x22u, (ushort)c.V1);
                    c.A2 = a.ReadU32(c.A2);
                    if (c.A2 == 0u)
                    {
                        break;
                    }
                    c.A3 += 1u;
                }
                c.A3 += 1u;
            }
            else
            {
                c.A3 = 0u;
            }
            // Shared by both animation handlers. The counter at +0x7C counts calls, and only when
            // it reaches 8 does L13 reset it and advance the step, so each animation lasts 8
            // calls.
            L12:
            c.V0 = a.ReadU16(c.S2 + 0x7Cu);
            c.V1 = 8u;
            c.V0 += 1u;
            a.WriteU16(c.S2 + 0x7Cu, (ushort)c.V0);
            c.V0 &= 0xFFFFu;
            if (c.V0 != c.V1)
            {
                goto L16;
            }
            c.V0 = a.ReadU16(c.S2 + 0x2Cu);
            L13:
            a.WriteU16(c.S2 + 0x7Cu, (ushort)0);
            c.V0 += 1u;
            L14:
            a.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
            goto L16;
            // Sets the +0x64 record's x at +8 to 0x80 − 6 × the count from +0x7E (e.g. count 3
            // gives 0x6E) and zeroes +0x32.
            L15:
            c.V1 = a.ReadU32(c.S2 + 0x64u);
            c.A0 = a.ReadU16(c.S2 + 0x7Eu);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 += 0x6FECu;
            c.A2 = c.V0 + c.V1;
            c.V1 = c.A0 << 1;
            c.V1 += c.A0;
            c.V1 = c.V1 << 1;
            c.V0 = 0x80u;
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
            a.WriteU16(c.A2 + 0x32u, (ushort)0);
            // Counts calls in +0x7C. On the call that brings it to 0x101, the entity is passed to
            // DestroyEntity_st0 and the method exits through L17, skipping the tail.
            c.V0 = a.ReadU16(c.S2 + 0x7Cu);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 0x7Cu, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 0x7Cu);
            c.V0 = (c.V0 < 0x101u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A0 = c.S2;
                c.RA = 2149284452u;
                DestroyEntity_st0(c, m);
                goto L17;
            }
        }
        // While the step is below 2, the +0x64 record follows the entity. Its x values at +8/+0x20
        // and +0x14/+0x2C become the +2 field minus and plus 7, and its y values become the +6
        // field minus and plus 7; e.g. +2 = 100 gives 93 and 107.
        L16:
        c.V0 = a.ReadU16(c.S2 + 0x2Cu);
        c.V0 = (c.V0 < 0x2u) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V1 = a.ReadU32(c.S2 + 0x64u);
            c.A0 = 2148007936u;
            c.A0 += 0x6FECu;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = a.ReadU16(c.S2 + 0x2u);
            c.A2 = c.V0 + c.A0;
            c.V0 = c.V1 - 7u;
            c.V1 = c.V1 + 7u;
            a.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
            a.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
            a.WriteU16(c.A2 + 0x2Cu, (ushort)c.V1);
            a.WriteU16(c.A2 + 0x14u, (ushort)c.V1);
            c.V0 = a.ReadU16(c.S2 + 0x06u);
            c.V1 = c.V0 - 7u;
            c.V0 = c.V0 + 7u;
            a.WriteU16(c.A2 + 0x16u, (ushort)c.V1);
            a.WriteU16(c.A2 + 0xAu, (ushort)c.V1);
            a.WriteU16(c.A2 + 0x2Eu, (ushort)c.V0);
            a.WriteU16(c.A2 + 0x22u, (ushort)c.V0);
        }
        // Restores RA and S0–S6 from the frame and pops the 0x48 bytes.
        L17:
        c.RA = a.ReadU32(c.SP + 0x44u);
        c.S6 = a.ReadU32(c.SP + 0x40u);
        c.S5 = a.ReadU32(c.SP + 0x3Cu);
        c.S4 = a.ReadU32(c.SP + 0x38u);
        c.S3 = a.ReadU32(c.SP + 0x34u);
        c.S2 = a.ReadU32(c.SP + 0x30u);
        c.S1 = a.ReadU32(c.SP + 0x2Cu);
        c.S0 = a.ReadU32(c.SP + 0x28u);
        c.SP += 0x48u;
    }

    /// <summary>
    /// Original symbol: CheckColliderOffsets
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckColliderOffsets_st0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // S0 walks the offset list from A0, S1 collects hit bits, and S2 keeps the flag from A1.
        // These registers are saved in the 0x58-byte frame and restored at the end.
        c.SP -= 0x58u;
        a.WriteU32(c.SP + 0x48u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x4Cu, c.S1);
        c.S1 = 0u;
        a.WriteU32(c.SP + 0x50u, c.S2);
        c.S2 = c.A1;
        // V0 = 0xFF is the terminator tested at the top of the loop. It is set again at the end of
        // each pass because the body reuses V0.
        c.V0 = 0xFFu;
        a.WriteU32(c.SP + 0x54u, c.RA);
        while (true)
        {
            // The first halfword is sign-extended for the terminator test, so only 0x00FF ends the
            // list; 0xFFFF becomes 0xFFFFFFFF and does not match.
            c.V1 = (uint)(short)a.ReadU16(c.S0);
            c.A0 = a.ReadU16(c.S0 + 0x0);
            if (c.V1 == c.V0)
            {
                break;
            }
            // When the flag's low byte is zero, the x offset is subtracted from the 16-bit field
            // at +2 of the object whose pointer is read from memory; otherwise it is added. S1 is
            // shifted left first to make room for this pair's bit.
            c.V0 = c.S2 & 0xFFu;
            Interrupts.Poll(c, m);
            if (c.V0 == 0u)
            {
                c.S1 = c.S1 << 1;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 0x3C48);
                c.V1 = a.ReadU16(c.S0 + 0x0);
                c.V0 = a.ReadU16(c.V0 + 0x2);
                c.S0 += 2u;
                c.V0 = c.V0 - c.V1;
            }
            else
            {
                c.S1 = c.S1 << 1;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 0x3C48);
                c.V0 = a.ReadU16(c.V0 + 0x2);
                c.S0 += 2u;
                c.V0 = c.V0 + c.A0;
            }
            // Both coordinates are truncated to signed 16 bits, and y is the object's +6 field
            // plus the second halfword. They are passed to the function pointer with A2 = SP+0x10
            // as an output word and A3 = 0.
            c.A0 = c.V0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 0x3C48);
            c.A2 = c.SP + 0x10u;
            c.A1 = a.ReadU16(c.V0 + 0x6);
            c.V0 = a.ReadU16(c.S0 + 0x0);
            c.A3 = 0u;
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 0x3844);
            c.A1 = (uint)(((int)c.A1) >> 16);
            c.RA = 2149284784u;
            Dispatcher.Call(c, m, c.V0);
            // Bit 0 of the output word marks a hit and sets S1's low bit. S0 then moves past the
            // second halfword, so each pair occupies 4 bytes.
            c.V0 = a.ReadU32(c.SP + 0x10u);
            c.V0 &= 1u;
            if (c.V0 == 0u)
            {
                c.S0 += 2u;
            }
            else
            {
                c.S0 += 2u;
                c.S1 = c.S1 | 1u;
            }
            c.V0 = 0xFFu;
        }
        c.V0 = c.S2 & 0xFFu;
        // The result is S1's low byte, with the first pair in the highest used bit; e.g. hits on
        // pairs 1 and 3 of 3 give 0b101 = 5. An empty list returns 0, and with more than 8 pairs
        // the earliest bits are dropped.
        c.V0 = c.S1 & 0xFFu;
        c.RA = a.ReadU32(c.SP + 0x54u);
        c.S2 = a.ReadU32(c.SP + 0x50u);
        c.S1 = a.ReadU32(c.SP + 0x4Cu);
        c.S0 = a.ReadU32(c.SP + 0x48u);
        c.SP += 0x58u;
        return;
    }
}
