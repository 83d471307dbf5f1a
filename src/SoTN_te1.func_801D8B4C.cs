/*
 * Runs one update step for an entity whose address arrives in A0 and stays in S1. It may first
 * force a transition when bit 0x100 of the word at +0x34 is set, then switches on the halfword at
 * +0x2C to animate the entity, move it, spawn child entities or read debug input. After the switch
 * it copies four fields from small tables into the entity. The halfword at +0x30, read once into
 * S5, picks the 20-byte row of animation words and the offset table used in the tail. Transitions
 * go through the routine at 0x801C4578, each time with a value from 2 to 8 in A0 that matches a
 * case label. It keeps the MIPS calling convention on a stack in ram, saving RA and S0 to S5 in a
 * 0x38-byte frame.
 */
using ZalriVel.Runtime;
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_te1
    {
        /// <summary>
        /// Expects A0 to hold the entity's address and SP to point into ram; results are left in
        /// memory only, not in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D8B4C(CpuContext c, IMemory m)
        {
            // The cast assumes the IMemory passed in is a PSMemory; any other implementation
            // throws InvalidCastException here.
            var ram = (PSMemory)m;
            // Opens a 0x38-byte frame; slots +0x18 to +0x30 hold S0 to S5 and RA, and the epilogue
            // reads them back in the same layout.
            c.SP = c.SP - 0x38U;
            ram.WriteU32(c.SP + 0x1CU, c.S1);
            // S1 keeps the entity pointer across every call below, because A0 is reused for
            // arguments.
            c.S1 = c.A0;
            ram.WriteU32(c.SP + 0x30U, c.RA);
            ram.WriteU32(c.SP + 0x2CU, c.S5);
            ram.WriteU32(c.SP + 0x28U, c.S4);
            ram.WriteU32(c.SP + 0x24U, c.S3);
            ram.WriteU32(c.SP + 0x20U, c.S2);
            ram.WriteU32(c.SP + 0x18U, c.S0);
            // When bit 0x100 is set and the step is below 8, A0 = 0x7D4 goes to
            // TE1_PlaySfxPositional and then 0x801C4578 is called with A0 = 8. Steps 8 and 0xFF
            // (255) fail the test and are left alone.
            c.V0 = ram.ReadU32(c.S1 + 0x34U);
            c.V0 = c.V0 & 0x100U;
            // This 4 matters later: case 6 compares the word at +0x50 against S0, and nothing on
            // that path assigns S0 before the compare.
            c.S0 = 4U;
            if (c.V0 != 0U)
            {
                c.V0 = ram.ReadU16(c.S1 + 0x2CU);
                c.V0 = c.V0 < 8U ? 1U : 0U;
                if (c.V0 != 0U)
                {
                    c.A0 = 0x7D4U;
                    // RA is set to the address after each call site before the call; the saved RA
                    // is reloaded at exit, so these writes do not change the return.
                    c.RA = 0x801D8BA0U;
                    TE1_PlaySfxPositional(c, m);
                    c.A0 = 8U;
                    c.RA = 0x801D8BA8U;
                    Dispatcher.Call(c, m, 0x801C4578U);
                }
            }
            // A1 = 0x80182D54 + S5 * 20, built as ((S5 << 2) + S5) << 2; for example, S5 = 1 gives
            // 0x80182D68. Cases 3 to 7 pass the row's words at offsets 0, 4, 8, 0xC and 0x10 to
            // TE1_AnimateEntity. Case 0xFF can rewrite +0x30, but this call still uses the value
            // read here.
            c.S5 = ram.ReadU16(c.S1 + 0x30U);
            c.V1 = 0x80180000U;
            c.V1 = c.V1 + 0x2D54U;
            c.V0 = c.S5 << 2;
            c.V0 = c.V0 + c.S5;
            c.V0 = c.V0 << 2;
            c.A1 = c.V0 + c.V1;
            c.V1 = ram.ReadU16(c.S1 + 0x2CU);
            // Only case 8 sets this, after destroying the entity, so the table-driven tail does
            // not update it.
            bool skipHitbox = false;
            switch (c.V1)
            {
                // Initialises from the data at 0x80180C98, sets the index at +0x56 to 1, creates a
                // 0x5B entity in the slot at S1+0xBC and copies +0x30 to +0xEC. Only when S5 is
                // zero does it go on to allocate a separate entity.
                case 0:
                    c.V0 = 1U;
                    c.A0 = 0x80180000U;
                    c.A0 = c.A0 + 0xC98U;
                    c.RA = 0x801D8C70U;
                    TE1_InitializeEntity(c, m);
                    c.A0 = 0x5BU;
                    c.A1 = c.S1 + 0xBCU;
                    c.V0 = 1U;
                    ram.WriteU16(c.S1 + 0x56U, (ushort)c.V0);
                    c.RA = 0x801D8C84U;
                    TE1_CreateEntityFromCurrentEntity(c, m);
                    c.V0 = ram.ReadU16(c.S1 + 0x30U);
                    ram.WriteU16(c.S1 + 0xECU, (ushort)c.V0);
                    if (c.S5 != 0U)
                    {
                        break;
                    }
                    // The allocation range is 0x8007D308 to 0x8007EA88 (0x80080000 - 0x2CF8, plus
                    // 0x1780); case 8 uses the same range.
                    c.A0 = 0x80080000U;
                    c.A0 = c.A0 - 0x2CF8U;
                    c.A1 = c.A0 + 0x1780U;
                    c.RA = 0x801D8CA0U;
                    TE1_AllocEntity(c, m);
                    c.S0 = c.V0;
                    c.A0 = 0x58U;
                    // A0 = 0x58 is loaded before the test so the create call has it; a zero from
                    // TE1_AllocEntity just ends the step.
                    if (c.S0 == 0U)
                    {
                        break;
                    }
                    c.A1 = c.S0;
                    c.RA = 0x801D8CB4U;
                    TE1_CreateEntityFromCurrentEntity(c, m);
                    // The child stores its parent at +0x88 and takes the parent's +0x24 plus 1, so
                    // 0x10 becomes 0x11.
                    ram.WriteU32(c.S0 + 0x88U, c.S1);
                    c.V0 = ram.ReadU16(c.S1 + 0x24U);
                    c.V0 = c.V0 + 1U;
                    ram.WriteU16(c.S0 + 0x24U, (ushort)c.V0);
                    break;

                // Moves on with A0 = 2 only when bit 0 of TE1_UnkCollisionFunc3's result is set;
                // otherwise nothing else happens this call.
                case 1:
                    c.V0 = 1U;
                    c.A0 = 0x80180000U;
                    c.A0 = c.A0 + 0x2C20U;
                    c.RA = 0x801D8CDCU;
                    TE1_UnkCollisionFunc3(c, m);
                    c.V0 = c.V0 & 1U;
                    if (c.V0 == 0U)
                    {
                        break;
                    }
                    c.A0 = 2U;
                    c.RA = 0x801D8CF0U;
                    Dispatcher.Call(c, m, 0x801C4578U);
                    break;

                // Proceeds only when the signed result of 0x801C39E4 is below 128. +0x14 gets bit
                // 0 of TE1_GetSideToPlayer inverted: a result of 0 stores 1 and a result of 1
                // stores 0.
                case 2:
                    c.V0 = 3U;
                    c.RA = 0x801D8D00U;
                    Dispatcher.Call(c, m, 0x801C39E4U);
                    c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                    if (c.V0 == 0U)
                    {
                        break;
                    }
                    c.RA = 0x801D8D14U;
                    TE1_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1U;
                    c.V0 = c.V0 ^ 1U;
                    ram.WriteU16(c.S1 + 0x14U, (ushort)c.V0);
                    c.A0 = 3U;
                    c.RA = 0x801D8D28U;
                    Dispatcher.Call(c, m, 0x801C4578U);
                    break;

                case 3:
                    // Runs when +0x2E is zero and sets it to 1, so later calls skip it until it is
                    // cleared. It loads +0x82 from the halfword table at 0x80182EA8 using the byte
                    // at +0x85 times 4, then advances that byte modulo 8. With +0x85 = 7 the entry
                    // comes from 0x80182EC4 and the byte wraps to 0.
                    c.V0 = ram.ReadU16(c.S1 + 0x2EU);
                    if (c.V0 == 0U)
                    {
                        c.A0 = ram.ReadU16(c.S1 + 0x2EU);
                        c.V1 = ram.ReadU8(c.S1 + 0x85U);
                        c.V0 = ram.ReadU8(c.S1 + 0x85U);
                        c.A0 = c.A0 + 1U;
                        c.V1 = c.V1 << 2;
                        c.V0 = c.V0 + 1U;
                        c.At = 0x80180000U;
                        c.At = c.At + c.V1;
                        c.V1 = ram.ReadU16(c.At + 0x2EA8U);
                        c.V0 = c.V0 & 7U;
                        ram.WriteU8(c.S1 + 0x85U, (byte)c.V0);
                        ram.WriteU16(c.S1 + 0x2EU, (ushort)c.A0);
                        ram.WriteU16(c.S1 + 0x82U, (ushort)c.V1);
                    }
                    // A1 still holds the row address, as nothing in this case changes it before
                    // this read.
                    c.A0 = ram.ReadU32(c.A1);
                    c.A1 = c.S1;
                    c.RA = 0x801D8D80U;
                    TE1_AnimateEntity(c, m);
                    // If the facing computed now differs from the stored +0x14, it calls
                    // 0x801C4578 with A0 = 4 and ends the step without moving.
                    c.S0 = ram.ReadU16(c.S1 + 0x14U);
                    c.RA = 0x801D8D8CU;
                    TE1_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1U;
                    c.V0 = c.V0 ^ 1U;
                    if (c.S0 != c.V0)
                    {
                        c.A0 = 4U;
                        c.RA = 0x801D8DA4U;
                        Dispatcher.Call(c, m, 0x801C4578U);
                        break;
                    }
                    c.A0 = 0x80180000U;
                    c.A0 = c.A0 + 0x2C30U;
                    c.RA = 0x801D8DBCU;
                    TE1_UnkCollisionFunc2(c, m);
                    // Word +8 gets 0x6000 when +0x14 differs from the byte at +0x84, and
                    // 0xFFFFA000 (-0x6000) when they match. +0x84 is only rewritten further down,
                    // so this uses the value left by the previous call.
                    c.V1 = ram.ReadU16(c.S1 + 0x14U);
                    c.V0 = ram.ReadU8(c.S1 + 0x84U);
                    c.V0 = c.V1 != c.V0 ? 0x6000U : 0xFFFFA000U;
                    ram.WriteU32(c.S1 + 8U, c.V0);
                    // The counter at +0x82 is read sign-extended and lowered by 1 whenever it is
                    // not zero, so a positive value counts down to 0 and stays there.
                    c.V0 = (uint)(short)ram.ReadU16(c.S1 + 0x82U);
                    c.V1 = c.V0;
                    if (c.V0 != 0U)
                    {
                        c.V0 = c.V1 - 1U;
                        ram.WriteU16(c.S1 + 0x82U, (ushort)c.V0);
                    }
                    // A first result below 64 sets +0x84 to 1. Otherwise a second call decides:
                    // 113 or more clears +0x84. Below 113, once +0x82 has reached 0, a third call
                    // picks A0 = 5 when its result is below 80 and A0 = 6 otherwise.
                    c.RA = 0x801D8DF8U;
                    Dispatcher.Call(c, m, 0x801C39E4U);
                    c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                    if (c.V0 != 0U)
                    {
                        c.V0 = 1U;
                        ram.WriteU8(c.S1 + 0x84U, (byte)c.V0);
                    }
                    else
                    {
                        c.V0 = 1U;
                        c.RA = 0x801D8E14U;
                        Dispatcher.Call(c, m, 0x801C39E4U);
                        c.V0 = (uint)((int)c.V0 < 113 ? 1 : 0);
                        if (c.V0 == 0U)
                        {
                            ram.WriteU8(c.S1 + 0x84U, 0);
                        }
                        else
                        {
                            c.V0 = (uint)(short)ram.ReadU16(c.S1 + 0x82U);
                            if (c.V0 == 0U)
                            {
                                c.RA = 0x801D8E40U;
                                Dispatcher.Call(c, m, 0x801C39E4U);
                                c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
                                c.A0 = c.V0 == 0U ? 6U : 5U;
                                c.RA = 0x801D8E58U;
                                Dispatcher.Call(c, m, 0x801C4578U);
                            }
                        }
                    }
                    // If either of the low two bits of the byte at +0x48 is set, 0x801C4578 is
                    // called with A0 = 7. This happens even if a call with 5 or 6 was made just
                    // before.
                    c.V0 = ram.ReadU8(c.S1 + 0x48U);
                    c.V0 = c.V0 & 3U;
                    if (c.V0 == 0U)
                    {
                        break;
                    }
                    c.A0 = 7U;
                    c.RA = 0x801D8E74U;
                    Dispatcher.Call(c, m, 0x801C4578U);
                    break;

                // Passes row word 1 to TE1_AnimateEntity and does nothing more while it returns
                // nonzero. On 0 it resets +0x56 to 1, flips bit 0 of +0x14 and calls 0x801C4578
                // with the A0 = 3 loaded before the test.
                case 4:
                    c.V0 = 1U;
                    c.A0 = ram.ReadU32(c.A1 + 4U);
                    c.A1 = c.S1;
                    c.RA = 0x801D8E88U;
                    TE1_AnimateEntity(c, m);
                    c.A0 = 3U;
                    if (c.V0 != 0U)
                    {
                        break;
                    }
                    c.V0 = ram.ReadU16(c.S1 + 0x14U);
                    c.V1 = 1U;
                    ram.WriteU16(c.S1 + 0x56U, (ushort)c.V1);
                    c.V0 = c.V0 ^ 1U;
                    ram.WriteU16(c.S1 + 0x14U, (ushort)c.V0);
                    c.RA = 0x801D8EA8U;
                    Dispatcher.Call(c, m, 0x801C4578U);
                    break;

                // Unlike case 4, a 0 from TE1_AnimateEntity calls 0x801C4578 with 3 but does not
                // end the step, so the spawn check still runs.
                case 5:
                    c.V0 = 6U;
                    c.A0 = ram.ReadU32(c.A1 + 8U);
                    c.A1 = c.S1;
                    c.RA = 0x801D8EBCU;
                    TE1_AnimateEntity(c, m);
                    if (c.V0 == 0U)
                    {
                        c.A0 = 3U;
                        c.RA = 0x801D8ECCU;
                        Dispatcher.Call(c, m, 0x801C4578U);
                    }
                    // A child is made only when the word at +0x50 equals 3. This range is
                    // 0x8007A408 to 0x8007BB88 (0x80080000 - 0x5BF8, plus 0x1780).
                    c.V1 = ram.ReadU32(c.S1 + 0x50U);
                    c.V0 = 3U;
                    if (c.V1 != c.V0)
                    {
                        break;
                    }
                    c.A0 = 0x80080000U;
                    c.A0 = c.A0 - 0x5BF8U;
                    c.A1 = c.A0 + 0x1780U;
                    c.RA = 0x801D8EECU;
                    TE1_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0U)
                    {
                        break;
                    }
                    // S5 selects the child kind and the value then passed to
                    // TE1_PlaySfxPositional: 0x59 and 0x7D1 when S5 is nonzero, 0x56 and 0x7D2
                    // when it is zero. The preloaded 0x59 is used only by the nonzero branch.
                    c.A0 = 0x59U;
                    if (c.S5 != 0U)
                    {
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801D8F0CU;
                        TE1_CreateEntityFromEntity(c, m);
                        c.A0 = 0x7D1U;
                    }
                    else
                    {
                        c.A0 = 0x56U;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801D8F24U;
                        TE1_CreateEntityFromEntity(c, m);
                        c.A0 = 0x7D2U;
                    }
                    c.RA = 0x801D8F30U;
                    TE1_PlaySfxPositional(c, m);
                    // The child's +2 moves 8 toward the side in +0x14 (minus when nonzero, plus
                    // when zero), and 0x28 (40) is subtracted from its +6. Halfwords wrap at 16
                    // bits, so 4 at +2 with +0x14 nonzero becomes 0xFFFC.
                    c.V0 = ram.ReadU16(c.S1 + 0x14U);
                    if (c.V0 != 0U)
                    {
                        c.V0 = ram.ReadU16(c.S0 + 2U);
                        c.V0 = c.V0 - 8U;
                    }
                    else
                    {
                        c.V0 = ram.ReadU16(c.S0 + 2U);
                        c.V0 = c.V0 + 8U;
                    }
                    ram.WriteU16(c.S0 + 2U, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.S0 + 6U);
                    c.V0 = c.V0 - 0x28U;
                    ram.WriteU16(c.S0 + 6U, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.S1 + 0x14U);
                    // The child gets +0x30 = 0 here and 1 in case 6, the only difference between
                    // the children the two steps create; it also copies the parent's +0x14.
                    ram.WriteU16(c.S0 + 0x30U, 0);
                    ram.WriteU16(c.S0 + 0x14U, (ushort)c.V0);
                    break;

                // Same as case 5 with three changes: it uses row word 3, the spawn test compares
                // against S0 (still 4 from entry, so +0x50 must be 4), and the child gets +0x30 =
                // 1.
                case 6:
                    c.V0 = 6U;
                    c.A0 = ram.ReadU32(c.A1 + 0xCU);
                    c.A1 = c.S1;
                    c.RA = 0x801D8F88U;
                    TE1_AnimateEntity(c, m);
                    if (c.V0 == 0U)
                    {
                        c.A0 = 3U;
                        c.RA = 0x801D8F98U;
                        Dispatcher.Call(c, m, 0x801C4578U);
                    }
                    c.V0 = ram.ReadU32(c.S1 + 0x50U);
                    if (c.V0 != c.S0)
                    {
                        break;
                    }
                    c.A0 = 0x80080000U;
                    c.A0 = c.A0 - 0x5BF8U;
                    c.A1 = c.A0 + 0x1780U;
                    c.RA = 0x801D8FB8U;
                    TE1_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0U)
                    {
                        break;
                    }
                    c.A0 = 0x59U;
                    if (c.S5 != 0U)
                    {
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801D8FD8U;
                        TE1_CreateEntityFromEntity(c, m);
                        c.A0 = 0x7D1U;
                    }
                    else
                    {
                        c.A0 = 0x56U;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801D8FF0U;
                        TE1_CreateEntityFromEntity(c, m);
                        c.A0 = 0x7D2U;
                    }
                    c.RA = 0x801D8FFCU;
                    TE1_PlaySfxPositional(c, m);
                    c.V0 = ram.ReadU16(c.S1 + 0x14U);
                    if (c.V0 != 0U)
                    {
                        c.V0 = ram.ReadU16(c.S0 + 2U);
                        c.V0 = c.V0 - 8U;
                    }
                    else
                    {
                        c.V0 = ram.ReadU16(c.S0 + 2U);
                        c.V0 = c.V0 + 8U;
                    }
                    ram.WriteU16(c.S0 + 2U, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.S0 + 6U);
                    c.V0 = c.V0 - 0x28U;
                    ram.WriteU16(c.S0 + 6U, (ushort)c.V0);
                    c.V1 = ram.ReadU16(c.S1 + 0x14U);
                    c.V0 = 1U;
                    ram.WriteU16(c.S0 + 0x30U, (ushort)c.V0);
                    ram.WriteU16(c.S0 + 0x14U, (ushort)c.V1);
                    break;

                // Passes row word 4 to TE1_AnimateEntity and calls 0x801C4578 with 3 on a 0
                // result. It then runs TE1_UnkCollisionFunc2 with 0x80182C30 as case 3 does. Word
                // +8 is 0xFFFFD000 (-0x3000) when +0x14 is nonzero and 0x3000 when zero, half the
                // size of case 3's 0x6000.
                case 7:
                    c.V0 = 1U;
                    c.A0 = ram.ReadU32(c.A1 + 0x10U);
                    c.A1 = c.S1;
                    c.RA = 0x801D9058U;
                    TE1_AnimateEntity(c, m);
                    if (c.V0 == 0U)
                    {
                        c.A0 = 3U;
                        c.RA = 0x801D9068U;
                        Dispatcher.Call(c, m, 0x801C4578U);
                    }
                    c.A0 = 0x80180000U;
                    c.A0 = c.A0 + 0x2C30U;
                    c.RA = 0x801D9078U;
                    TE1_UnkCollisionFunc2(c, m);
                    c.V0 = ram.ReadU16(c.S1 + 0x14U);
                    c.V0 = c.V0 != 0U ? 0xFFFFD000U : 0x3000U;
                    ram.WriteU32(c.S1 + 8U, c.V0);
                    break;

                // Spawns up to eleven 0x57 children in one call. S2 counts 0 to 10, S3 walks
                // 16-byte records from 0x80182ED4 (the last at 0x80182F74), and S4 keeps the range
                // base across the calls.
                case 8:
                    c.V0 = 0xFFU;
                    c.S3 = 0x80180000U;
                    c.S3 = c.S3 + 0x2ED4U;
                    c.S2 = 0U;
                    c.S4 = 0x80080000U;
                    c.S4 = c.S4 - 0x2CF8U;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = c.S4;
                        c.A1 = c.S4 + 0x1780U;
                        c.RA = 0x801D90BCU;
                        TE1_AllocEntity(c, m);
                        c.S0 = c.V0;
                        c.A0 = 0x57U;
                        // A failed allocation skips only that slot; S2 and S3 still advance, so
                        // each later child keeps its own record and index.
                        if (c.S0 != 0U)
                        {
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 0x801D90D4U;
                            TE1_CreateEntityFromEntity(c, m);
                            // Each child's +0x30 is its loop index, with 0x100 added when S5 is
                            // nonzero, so index 3 becomes 0x103.
                            ram.WriteU16(c.S0 + 0x30U, (ushort)c.S2);
                            if (c.S5 != 0U)
                            {
                                c.V0 = c.S2 | 0x100U;
                                ram.WriteU16(c.S0 + 0x30U, (ushort)c.V0);
                            }
                            // The record's first halfword is subtracted from the child's +2 when
                            // the parent's +0x14 is nonzero and added when it is zero. Its second
                            // halfword is added to +6 in both cases.
                            c.V0 = ram.ReadU16(c.S1 + 0x14U);
                            ram.WriteU16(c.S0 + 0x14U, (ushort)c.V0);
                            c.V0 = ram.ReadU16(c.S1 + 0x14U);
                            if (c.V0 != 0U)
                            {
                                c.V0 = ram.ReadU16(c.S0 + 2U);
                                c.V1 = ram.ReadU16(c.S3);
                                c.V0 = c.V0 - c.V1;
                            }
                            else
                            {
                                c.V0 = ram.ReadU16(c.S0 + 2U);
                                c.V1 = ram.ReadU16(c.S3);
                                c.V0 = c.V0 + c.V1;
                            }
                            ram.WriteU16(c.S0 + 2U, (ushort)c.V0);
                            c.V0 = ram.ReadU16(c.S0 + 6U);
                            c.V1 = ram.ReadU16(c.S3 + 2U);
                            c.V0 = c.V0 + c.V1;
                            ram.WriteU16(c.S0 + 6U, (ushort)c.V0);
                        }
                        c.S2 = c.S2 + 1U;
                        c.V0 = (uint)((int)c.S2 < 11 ? 1 : 0);
                        c.S3 = c.S3 + 0x10U;
                    }
                    while (c.V0 != 0U);
                    // One more child, of kind 2 (A0 preloaded), gets +0x30 = 3 and the parent's
                    // +0x24 plus 4. The entity then passes 0x657 to TE1_PlaySfxPositional and
                    // hands itself to TE1_DestroyEntity.
                    c.A0 = 0x80080000U;
                    c.A0 = c.A0 - 0x2CF8U;
                    c.A1 = c.A0 + 0x1780U;
                    c.RA = 0x801D9158U;
                    TE1_AllocEntity(c, m);
                    c.S0 = c.V0;
                    c.A0 = 2U;
                    if (c.S0 != 0U)
                    {
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801D9170U;
                        TE1_CreateEntityFromEntity(c, m);
                        c.V0 = 3U;
                        ram.WriteU16(c.S0 + 0x30U, (ushort)c.V0);
                        c.V0 = ram.ReadU16(c.S1 + 0x24U);
                        c.V0 = c.V0 + 4U;
                        ram.WriteU16(c.S0 + 0x24U, (ushort)c.V0);
                    }
                    c.A0 = 0x657U;
                    c.RA = 0x801D9190U;
                    TE1_PlaySfxPositional(c, m);
                    c.A0 = c.S1;
                    c.RA = 0x801D9198U;
                    TE1_DestroyEntity(c, m);
                    skipHitbox = true;
                    break;

                // Calls SoTN_main.FntPrint with the string at 0x801BEE28 and the signed +0x56 in
                // A1. It then treats two bits of the halfword at 0x80096F48 as edge-triggered
                // steps for +0x56.
                case 0xFF:
                    c.V0 = 0xFFU;
                    c.A1 = (uint)(short)ram.ReadU16(c.S1 + 0x56U);
                    c.A0 = 0x801C0000U;
                    c.A0 = c.A0 - 0x11D8U;
                    c.RA = 0x801D91B4U;
                    SoTN_main.FntPrint(c, m);
                    c.V0 = 0x80090000U;
                    c.V0 = ram.ReadU16(c.V0 + 0x6F48U);
                    c.V0 = c.V0 & 0x80U;
                    // Bit 0x80 adds 1 to +0x56 only on the call where it is first seen set, using
                    // +0x30 as a latch: set to 1 then, cleared once the bit is clear. While the
                    // latch stays set the case ends here and skips the 0x20 check. Since +0x30
                    // also feeds S5 at entry, the latch changes S5 on later calls.
                    if (c.V0 != 0U)
                    {
                        c.V0 = ram.ReadU16(c.S1 + 0x30U);
                        if (c.V0 != 0U)
                        {
                            break;
                        }
                        c.V0 = ram.ReadU16(c.S1 + 0x56U);
                        c.V1 = ram.ReadU16(c.S1 + 0x30U);
                        c.V0 = c.V0 + 1U;
                        c.V1 = c.V1 | 1U;
                        ram.WriteU16(c.S1 + 0x56U, (ushort)c.V0);
                        ram.WriteU16(c.S1 + 0x30U, (ushort)c.V1);
                    }
                    else
                    {
                        ram.WriteU16(c.S1 + 0x30U, 0);
                    }
                    c.V0 = 0x80090000U;
                    c.V0 = ram.ReadU16(c.V0 + 0x6F48U);
                    c.V0 = c.V0 & 0x20U;
                    // Bit 0x20 works the same way, with +0x2E as the latch, and subtracts 1 from
                    // +0x56; with +0x56 = 1, one edge leaves it at 0.
                    if (c.V0 != 0U)
                    {
                        c.V0 = ram.ReadU16(c.S1 + 0x2EU);
                        if (c.V0 == 0U)
                        {
                            c.V0 = ram.ReadU16(c.S1 + 0x56U);
                            c.V1 = ram.ReadU16(c.S1 + 0x2EU);
                            c.V0 = c.V0 - 1U;
                            c.V1 = c.V1 | 1U;
                            ram.WriteU16(c.S1 + 0x56U, (ushort)c.V0);
                            ram.WriteU16(c.S1 + 0x2EU, (ushort)c.V1);
                        }
                    }
                    else
                    {
                        ram.WriteU16(c.S1 + 0x2EU, 0);
                    }
                    break;
            }

            // The signed +0x56 indexes a byte table at 0x80182D8C when S5 is nonzero, or
            // 0x80182DB4 when zero. That byte times 4 picks a 4-byte record at 0x80182D7C. For
            // example, +0x56 = 2 with S5 = 0 reads 0x80182DB6, and if that byte is 3 the record
            // starts at 0x80182D88.
            if (!skipHitbox)
            {
                c.V1 = 0x80180000U;
                c.V1 = c.V1 + 0x2D7CU;
                if (c.S5 != 0U)
                {
                    c.V0 = (uint)(short)ram.ReadU16(c.S1 + 0x56U);
                    c.At = 0x80180000U;
                    c.At = c.At + c.V0;
                    c.V0 = ram.ReadU8(c.At + 0x2D8CU);
                    c.V0 = c.V0 << 2;
                }
                else
                {
                    c.V0 = (uint)(short)ram.ReadU16(c.S1 + 0x56U);
                    c.At = 0x80180000U;
                    c.At = c.At + c.V0;
                    c.V0 = ram.ReadU8(c.At + 0x2DB4U);
                    c.V0 = c.V0 << 2;
                }
                c.V1 = c.V1 + c.V0;
                c.V0 = ram.ReadU8(c.V1);
                c.V1 = c.V1 + 1U;
                // The first two record bytes are sign-extended by shifting left 24 and then
                // arithmetic right 24, so 0xF8 is stored as 0xFFF8 (-8) at +0x10 or +0x12. The
                // last two bytes are copied unchanged to +0x46 and +0x47.
                c.V0 = c.V0 << 24;
                c.V0 = (uint)((int)c.V0 >> 24);
                ram.WriteU16(c.S1 + 0x10U, (ushort)c.V0);
                c.V0 = ram.ReadU8(c.V1);
                c.V1 = c.V1 + 1U;
                c.V0 = c.V0 << 24;
                c.V0 = (uint)((int)c.V0 >> 24);
                ram.WriteU16(c.S1 + 0x12U, (ushort)c.V0);
                c.V0 = ram.ReadU8(c.V1);
                ram.WriteU8(c.S1 + 0x46U, (byte)c.V0);
                c.V0 = ram.ReadU8(c.V1 + 1U);
                ram.WriteU8(c.S1 + 0x47U, (byte)c.V0);
            }

            // Reloads RA and S0 to S5 from the slots used at entry and releases the 0x38-byte
            // frame, so the caller gets SP and its saved registers back as they were.
            c.RA = ram.ReadU32(c.SP + 0x30U);
            c.S5 = ram.ReadU32(c.SP + 0x2CU);
            c.S4 = ram.ReadU32(c.SP + 0x28U);
            c.S3 = ram.ReadU32(c.SP + 0x24U);
            c.S2 = ram.ReadU32(c.SP + 0x20U);
            c.S1 = ram.ReadU32(c.SP + 0x1CU);
            c.S0 = ram.ReadU32(c.SP + 0x18U);
            c.SP = c.SP + 0x38U;
        }
    }
}
