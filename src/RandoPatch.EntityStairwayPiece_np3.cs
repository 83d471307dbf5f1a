using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class RandoPatch
{
#if false // Left out of the build (see README): needs UnkPrimHelper_np3, which nothing defines
    public static void EntityStairwayPiece_np3(CpuContext c, IMemory m)
    {
        // 88-byte frame. Callee-saved registers go at SP+64..87, and the epilogue reads them back
        // from the same offsets.
        c.SP -= 88u;
        m.WriteU32(c.SP + 68u, (c.S1)); //sw?
        c.S1 = c.A0; // move?
        m.WriteU32(c.SP + 84u, (c.RA)); //sw?
        m.WriteU32(c.SP + 80u, (c.S4)); //sw?
        m.WriteU32(c.SP + 76u, (c.S3)); //sw?
        m.WriteU32(c.SP + 72u, (c.S2)); //sw?
        m.WriteU32(c.SP + 64u, (c.S0)); //sw?
        // The step halfword at offset 44 selects a 4-byte jump-table entry. Values of 5 or more do
        // nothing this frame.
        c.V1 = m.ReadU16(c.S1 + 44u);
        c.V0 = c.V1 < 5u ? 1u : 0;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = m.ReadU32(c.At + 7848u); // lw?
            // Each known table entry maps to one step. An unknown target is handed to the
            // dispatcher and returns from there.
            uint jumpTarget = c.V0;
            if (jumpTarget == 2149275612u)
            {
                c.A0 = 2149056512u; // lui
                c.A0 = c.A0 + 2668u; // addiu?
                // RA is set to the return address the original call would have left, for callees
                // that read it.
                c.RA = 2149275628u;
                SoTN_np3.InitializeEntity_np3(c, m); // jal?
                c.V0 = 8u; // ori
                m.WriteU8(c.S1 + 70u, (byte)c.V0); // sb?
                m.WriteU8(c.S1 + 71u, (byte)c.V0); // sb?
                c.V1 = 2147942400u; // lui
                c.V1 = m.ReadU16(c.V1 + 12430u); // lhu?
                c.V0 = 1432u; // ori
                // The result is truncated to 16 bits. A read value of 1000 stores 432, and values
                // above 1432 wrap.
                c.V0 = c.V0 - c.V1;
                m.WriteU16(c.S1 + 2u, (ushort)c.V0); // sh?
                c.V1 = 2147942400u; // lui
                c.V1 = m.ReadU16(c.V1 + 12434u); // lhu?
                c.V0 = 16u; // ori
                m.WriteU16(c.S1 + 62u, (ushort)c.V0); // sh?
                c.V0 = 200u; // ori
                // Same 16-bit truncation. A read value of 50 stores 150.
                c.V0 = c.V0 - c.V1;
                m.WriteU16(c.S1 + 6u, (ushort)c.V0); // sh?
                c.V0 = 2147745792u; // lui
                // This flag byte picks between two setups. Each one writes a different pair of
                // halfwords into the structure pointed to from the global word.
                c.V0 = m.ReadU8(c.V0 - 16860u); // lbu?
                if (c.V0 == 0u)
                {
                    c.V0 = 1006u; // ori
                    c.V0 = 2u; // ori
                    m.WriteU16(c.S1 + 60u, (ushort)c.V0); // sh?
                    c.V1 = 2147942400u; // lui
                    c.V1 = m.ReadU32(c.V1 + 12420u); // lw?
                    c.V0 = 1032u; // ori
                    m.WriteU16(c.V1 + 2482u, (ushort)c.V0); // sh?
                    c.V1 = 2147942400u; // lui
                    c.V1 = m.ReadU32(c.V1 + 12420u); // lw?
                    c.V0 = 1037u; // ori
                    m.WriteU16(c.V1 + 2674u, (ushort)c.V0); // sh?
                }
                else
                {
                    c.V0 = 1006u; // ori
                    m.WriteU16(c.S1 + 60u, (ushort)0); // sh?
                    c.V1 = 2147942400u; // lui
                    c.V1 = m.ReadU32(c.V1 + 12420u); // lw?
                    m.WriteU16(c.V1 + 2482u, (ushort)c.V0); // sh?
                    c.V1 = 2147942400u; // lui
                    c.V1 = m.ReadU32(c.V1 + 12420u); // lw?
                    c.V0 = 978u; // ori
                    m.WriteU16(c.V1 + 2674u, (ushort)c.V0); // sh?
                    c.V0 = 32u; // ori
                    // Step 32 is not below 5, so every later call skips straight to the epilogue
                    // and the entity stays inert.
                    m.WriteU16(c.S1 + 44u, (ushort)c.V0); // sh?
                }
            }
            else if (jumpTarget == 2149275800u)
            {
                c.V0 = m.ReadU8(c.S1 + 72u);
                if (c.V0 != 0u)
                {
                    c.V0 = 2147745792u; // lui
                    c.V0 = m.ReadU32(c.V0 - 14372u); // lw?
                    c.A0 = 1611u; // ori
                    c.RA = 2149275836u;
                    Dispatcher.Call(c, m, c.V0); // jalr?
                }
                c.V0 = m.ReadU32(c.S1 + 52u);
                c.V0 = c.V0 & 256u; // andi?
                // Bit 0x100 of the flags at 52 advances to the next step. Until it is set, the
                // entity stays in this wait step.
                if (c.V0 != 0u)
                {
                    c.V0 = m.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 1u; // addiu?
                    m.WriteU16(c.S1 + 44u, (ushort)c.V0); // sh?
                }
            }
            else if (jumpTarget == 2149275868u || jumpTarget == 2149276384u)
            {
                // Step 2 runs its setup and then drops into the step-3 per-frame work in the same
                // call, unless the lookup failed. Step 3 runs only the per-frame work.
                bool destroySelf = false;
                if (jumpTarget == 2149275868u)
                {
                    c.V0 = 2147745792u; // lui
                    c.V0 = m.ReadU32(c.V0 - 14372u); // lw?
                    c.A0 = 1604u; // ori
                    c.RA = 2149275888u;
                    Dispatcher.Call(c, m, c.V0); // jalr?
                    c.S2 = 2148007936u; // lui
                    c.S2 = c.S2 - 22184u; // addiu?
                    c.A0 = c.S2; // move?
                    c.V1 = 2147942400u; // lui
                    c.V1 = m.ReadU32(c.V1 + 12420u); // lw?
                    c.V0 = 1006u; // ori
                    m.WriteU16(c.V1 + 2482u, (ushort)c.V0); // sh?
                    c.V1 = 2147942400u; // lui
                    c.V1 = m.ReadU32(c.V1 + 12420u); // lw?
                    c.V0 = 978u; // ori
                    m.WriteU16(c.V1 + 2674u, (ushort)c.V0); // sh?
                    c.V0 = 1u; // ori
                    c.At = 2147745792u;
                    // Setting this flag makes any later step-0 run take the nonzero branch. That
                    // branch writes the same 1006 and 978 values and parks the step at 32.
                    m.WriteU8(c.At - 16860u, (byte)c.V0); // sb?
                    c.A1 = c.S2 + 6016u; // addiu?
                    c.RA = 2149275952u; // jal?
                    SoTN_np3.AllocEntity_np3(c, m); // jal?
                    c.S0 = c.V0; // move?
                    // AllocEntity returns 0 when no slot in the range is free. The child is then
                    // skipped and the code carries on.
                    if (c.S0 == 0u)
                        c.A0 = 10u; // ori
                    else
                    {
                        c.A0 = 10u; // ori
                        c.A1 = c.S1; // move?
                        c.A2 = c.S0; // move?
                        c.RA = 2149275976u; // jal?
                        SoTN_np3.CreateEntityFromEntity_np3(c, m); // jal?
                        c.V0 = 0u | m.ReadU16(2149275976u); // lhu?
                        m.WriteU16(c.S0 + 48u, (ushort)c.V0); // sh?
                    }
                    c.A0 = c.S2 + 12032u; // addiu?
                    c.A1 = c.S2 + 18048u; // addiu?
                    c.RA = 2149275996u; // jal?
                    SoTN_np3.AllocEntity_np3(c, m); // jal?
                    c.S0 = c.V0; // move?
                    if (c.S0 == 0u)
                        c.A0 = 6u; // ori
                    else
                    {
                        c.A0 = 6u; // ori
                        c.A1 = c.S1; // move?
                        c.A2 = c.S0; // move?
                        c.RA = 2149276020u; // jal?
                        SoTN_np3.CreateEntityFromEntity_np3(c, m); // jal?
                        c.V0 = 16u; // ori
                        m.WriteU16(c.S0 + 48u, (ushort)c.V0); // sh?
                        c.V0 = m.ReadU16(c.S1 + 36u);
                        c.V1 = m.ReadU16(c.S0 + 6u);
                        c.V0 = c.V0 + 1u; // addiu?
                        m.WriteU16(c.S0 + 36u, (ushort)c.V0); // sh?
                        c.V0 = m.ReadU16(c.S0 + 2u);
                        c.V1 = c.V1 + 8u; // addiu?
                        m.WriteU16(c.S0 + 6u, (ushort)c.V1); // sh?
                        c.V0 = c.V0 + 8u; // addiu?
                        m.WriteU16(c.S0 + 2u, (ushort)c.V0); // sh?
                    }
                    c.A0 = 4u; // ori
                    c.V0 = 2147745792u; // lui
                    c.V0 = m.ReadU32(c.V0 - 14408u); // lw?
                    c.A1 = 16u; // ori
                    c.RA = 2149276088u;
                    Dispatcher.Call(c, m, c.V0); // jalr?
                    c.V0 = c.V0 << 16; // sll?
                    c.A1 = (uint)((int)c.V0 >> 16); // sra?
                    c.V0 = uint.MaxValue;
                    // A1 was sign-extended from 16 bits, so a result whose low half is 0xFFFF
                    // matches uint.MaxValue. That case destroys this entity instead of setting up
                    // the falling piece.
                    if (c.A1 == c.V0)
                    {
                        c.V0 = c.A1 << 1; // sll?
                        destroySelf = true;
                    }
                    else
                    {
                        // ((a1*2 + a1)*4 + a1)*4 equals a1*52, so S0 becomes the base plus 52
                        // bytes per index. For example, index 2 gives an offset of 104.
                        c.V0 = c.A1 << 1; // sll?
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2; // sll?
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2; // sll?
                        c.V1 = 2148007936u; // lui
                        c.V1 = c.V1 + 28652u; // addiu?
                        c.S0 = c.V0 + c.V1;
                        c.A0 = c.S0; // move?
                        c.V0 = m.ReadU32(c.S1 + 52u);
                        c.V1 = 8388608u; // lui
                        m.WriteU32(c.S1 + 100u, (c.A1)); // sw?
                        m.WriteU32(c.S1 + 124u, (c.S0)); // sw?
                        // Bit 0x800000 is added to the flags without clearing any other bits.
                        c.V0 = c.V0 | c.V1;
                        m.WriteU32(c.S1 + 52u, c.V0); // sw?
                        c.RA = 2149276168u; // jal?
                        SoTN_np3.UnkPolyFunc2_np3(c, m); // jal?
                        c.A0 = 2147942400u; // lui
                        c.A0 = m.ReadU32(c.A0 + 12424u); // lw?
                        // The same byte at +1033 of each of three pointed-to structures is read.
                        // For the first one, v = 0x35 gives corner bytes 0x50 and 0x5F from v<<4,
                        // and 0x30 and 0x3F from v & 0xF0.
                        c.V0 = m.ReadU32(c.A0 + 4u);
                        c.V1 = m.ReadU8(c.V0 + 1033u);
                        c.V0 = m.ReadU32(c.A0);
                        c.A0 = m.ReadU32(c.A0 + 8u);
                        c.A1 = c.V1 << 4; // sll?
                        c.A3 = c.A1 | 15u;
                        c.V1 = c.V1 & 240u; // andi?
                        c.A2 = c.V1 | 15u;
                        c.V0 = m.ReadU8(c.V0 + 1033u);
                        c.A0 = m.ReadU8(c.A0 + 1033u);
                        m.WriteU8(c.S0 + 25u, (byte)c.V1); // sb?
                        m.WriteU8(c.S0 + 13u, (byte)c.V1); // sb?
                        c.V1 = m.ReadU32(c.S0);
                        m.WriteU8(c.S0 + 36u, (byte)c.A1); // sb?
                        m.WriteU8(c.S0 + 12u, (byte)c.A1); // sb?
                        m.WriteU8(c.S0 + 48u, (byte)c.A3); // sb?
                        m.WriteU8(c.S0 + 24u, (byte)c.A3); // sb?
                        m.WriteU8(c.S0 + 49u, (byte)c.A2); // sb?
                        m.WriteU8(c.S0 + 37u, (byte)c.A2); // sb?
                        c.V0 = c.V0 + 8u; // addiu?
                        m.WriteU16(c.S0 + 14u, (ushort)c.A0); // sh?
                        m.WriteU16(c.S0 + 26u, (ushort)c.V0); // sh?
                        c.V0 = m.ReadU16(c.S1 + 2u); // lhu?
                        m.WriteU16(c.V1 + 20u, (ushort)c.V0); // sh?
                        c.V1 = m.ReadU32(c.S0);
                        c.V0 = m.ReadU16(c.S1 + 6u);
                        m.WriteU16(c.V1 + 10u, (ushort)c.V0); // sh?
                        c.V0 = m.ReadU32(c.S0);
                        c.V1 = 4294901760u; // lui
                        m.WriteU32(c.V0 + 12u, c.V1); // sw?
                        c.V0 = m.ReadU32(c.S0);
                        m.WriteU32(c.V0 + 16u, (c.V1)); // sw?
                        c.V0 = m.ReadU32(c.S0);
                        c.V1 = 16u; // ori
                        m.WriteU16(c.V0 + 28u, (ushort)c.V1); // sh?
                        c.V0 = m.ReadU32(c.S0);
                        m.WriteU16(c.V0 + 30u, (ushort)c.V1); // sh?
                        c.V0 = m.ReadU16(c.S1 + 36u);
                        m.WriteU16(c.S0 + 38u, (ushort)c.V0); // sh?
                        c.V0 = 2u; // ori
                        m.WriteU16(c.S0 + 50u, (ushort)c.V0); // sh?
                        c.V0 = m.ReadU16(c.S1 + 44u);
                        c.V0 = c.V0 + 1u; // addiu?
                        m.WriteU16(c.S1 + 44u, (ushort)c.V0); // sh?
                    }
                }
                if (destroySelf)
                {
                    c.A0 = c.S1; // move?
                    c.RA = 2149276728u; // jal?
                    SoTN_np3.DestroyEntity_np3(c, m); // jal?
                }
                else
                {
                    // The record from offset 124 is set by step 2. Each frame the halfword at +26
                    // drops by 32, and the word at +16 grows by 8192. Starting from 0xFFFF0000,
                    // eight frames bring it to 0.
                    c.S0 = m.ReadU32(c.S1 + 124u);
                    c.V1 = m.ReadU32(c.S0);
                    c.V0 = m.ReadU16(c.V1 + 26u);
                    c.V0 = c.V0 - 32u; // addiu?
                    m.WriteU16(c.V1 + 26u, (ushort)c.V0); // sh?
                    c.V1 = m.ReadU32(c.S0);
                    c.V0 = m.ReadU32(c.V1 + 16u);
                    c.A0 = c.S0; // move?
                    c.V0 = c.V0 + 8192u; // addiu?
                    m.WriteU32(c.V1 + 16u, (c.V0)); // sw?
                    c.RA = 2149276444u; // jal?
                    SoTN_np3.UnkPrimHelper_np3(c, m); // jal?
                    // The call gets A0 = x, A1 = y + 8 truncated to 16 bits and sign-extended, A3
                    // = 0, and A2 = a result buffer at SP+16. That buffer must stay below the
                    // saved registers at SP+64..87.
                    c.A2 = c.SP + 16u; // addiu?
                    c.V0 = m.ReadU32(c.S0);
                    c.A3 = 0u; // move?
                    c.A0 = (uint)(short)m.ReadU16(c.V0 + 20u);
                    c.S2 = m.ReadU16(c.V0 + 10u);
                    c.V0 = 2147745792u; // lui
                    c.V0 = m.ReadU32(c.V0 - 14404u); // lw?
                    c.A1 = c.S2 + 8u; // addiu?
                    c.A1 = c.A1 << 16; // sll?
                    c.A1 = (uint)((int)c.A1 >> 16); // sra?
                    c.S0 = c.A0; // move?
                    c.RA = 2149276492u;
                    Dispatcher.Call(c, m, c.V0); // jalr?
                    c.V0 = m.ReadU32(c.SP + 16u); // lw?
                    c.V0 = c.V0 & 1u; // andi?
                    // Bit 0 of the first result word ends the fall. The entity snaps to the probed
                    // x and y - 4 and advances its step. Otherwise it keeps falling next frame.
                    if (c.V0 == 0u)
                    {
                        c.V1 = c.S2 - 4u; // addiu?
                    }
                    else
                    {
                        c.V1 = c.S2 - 4u; // addiu?
                        c.V0 = m.ReadU16(c.S1 + 44u);
                        m.WriteU16(c.S1 + 2u, (ushort)c.S0); // sh?
                        m.WriteU16(c.S1 + 6u, (ushort)c.V1); // sh?
                        c.V0 = c.V0 + 1u; // addiu?
                        m.WriteU16(c.S1 + 44u, (ushort)c.V0); // sh?
                    }
                }
            }
            else if (jumpTarget == 2149276536u)
            {
                c.V0 = 2147745792u; // lui
                c.V0 = m.ReadU32(c.V0 - 14372u); // lw?
                c.A0 = 1604u; // ori
                c.RA = 2149276556u;
                Dispatcher.Call(c, m, c.V0); // jalr?
                c.S3 = 2148007936u; // lui
                c.S3 = c.S3 - 10152u; // addiu?
                c.A0 = c.S3; // move?
                c.A1 = c.S3 + 6016u; // addiu?
                c.RA = 2149276576u; // jal?
                SoTN_np3.AllocEntity_np3(c, m); // jal?
                c.S0 = c.V0; // move?
                if (c.S0 == 0u)
                    c.S2 = 0u; // move?
                else
                {
                    c.S2 = 0u; // move?
                    c.A0 = 2u; // ori
                    c.A1 = c.S1; // move?
                    c.A2 = c.S0; // move?
                    c.RA = 2149276604u; // jal?
                    SoTN_np3.CreateEntityFromEntity_np3(c, m); // jal?
                    c.V0 = 17u; // ori
                    m.WriteU16(c.S0 + 48u, (ushort)c.V0); // sh?
                    c.V0 = m.ReadU16(c.S1 + 36u);
                    c.V0 = c.V0 + 1u; // addiu?
                    m.WriteU16(c.S0 + 36u, (ushort)c.V0); // sh?
                }
                c.S4 = 3u; // ori
                c.A0 = c.S3; // move?
                while (true)
                {
                    c.A1 = c.S3 + 6016u; // addiu?
                    c.RA = 2149276644u; // jal?
                    SoTN_np3.AllocEntity_np3(c, m); // jal?
                    c.S0 = c.V0; // move?
                    // S2 counts attempts, including failed allocations. The loop therefore always
                    // runs six times, whatever number of children is actually made.
                    if (c.S0 == 0u)
                    {
                        c.S2 = c.S2 + 1u; // addiu?
                        c.V0 = (uint)((int)c.S2 < 6 ? 1 : 0); // slti?
                    }
                    else
                    {
                        c.S2 = c.S2 + 1u; // addiu?
                        c.A0 = 76u; // ori
                        c.A1 = c.S1; // move?
                        c.A2 = c.S0; // move?
                        c.RA = 2149276672u; // jal?
                        SoTN_np3.CreateEntityFromEntity_np3(c, m); // jal?
                        c.RA = 2149276680u; // jal?
                        Dispatcher.Call(c, m, 2149290172u); // jal?
                        // Only the low two bits are kept. Value 3 is replaced by 0 below, so
                        // children end up with 0, 1 or 2.
                        c.V0 = c.V0 & 3u; // andi?
                        m.WriteU16(c.S0 + 48u, (ushort)c.V0); // sh?
                        c.V0 = m.ReadU16(c.S0 + 48u);
                        if (c.V0 != c.S4)
                            c.V0 = (uint)((int)c.S2 < 6 ? 1 : 0); // slti?
                        else
                        {
                            c.V0 = (uint)((int)c.S2 < 6 ? 1 : 0); // slti?
                            m.WriteU16(c.S0 + 48u, (ushort)0); // sh?
                            c.V0 = (uint)((int)c.S2 < 6 ? 1 : 0); // slti?
                        }
                    }
                    if (c.V0 == 0u)
                        break;
                    c.A0 = c.S3; // move?
                }
                // A0 is reloaded twice, and only the entity pointer in S1 reaches DestroyEntity.
                c.A0 = c.S3; // move?
                c.A0 = c.S1; // move?
                c.RA = 2149276728u; // jal?
                SoTN_np3.DestroyEntity_np3(c, m); // jal?
            }
            else
            {
                Dispatcher.Call(c, m, c.V0); // jr?
                return;
            }
        }
        // Restores mirror the prologue offsets and must change together with them.
        c.RA = m.ReadU32((c.SP + 84u)); //lw?
        c.S4 = m.ReadU32((c.SP + 80u)); //lw?
        c.S3 = m.ReadU32((c.SP + 76u)); //lw?
        c.S2 = m.ReadU32((c.SP + 72u)); //lw?
        c.S1 = m.ReadU32((c.SP + 68u)); //lw?
        c.S0 = m.ReadU32((c.SP + 64u)); //lw?
        c.SP += 88u;
    }
#endif
}
