/*
 * Updates one 188-byte record whose address arrives in A0 and is kept in S2; the halfword at +44
 * selects the branch and, for two branches, the halfword at +46 selects a sub-branch. Each
 * selection reads a word from a table in emulated memory and matches it against a fixed set of
 * values; any value outside that set is passed to Dispatcher.Call instead. Besides its own fields,
 * the code writes fields of the record 188 bytes before S2 and of the ten records after it. It
 * also spawns child records through TE1_AllocEntity and TE1_CreateEntityFromEntity and, in its
 * last branch, calls TE1_DestroyEntity on itself. Calls that reach label L20 restore the saved
 * registers and stack pointer before returning.
 */
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_te1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_EntityVenusWeedFlower(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The cast requires m to be a PSMemory; any other IMemory implementation throws
            // InvalidCastException here.
            var psm = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Reserves 48 bytes of emulated stack and saves RA and S0 to S6 into it; L20 reads
            // them back from the same offsets and releases the frame.
            c.SP = c.SP - 48u;
            psm.WriteU32(c.SP + 24u, c.S2);
            // S2 keeps the record base for the rest of the method, because later calls reuse A0 to
            // pass their own arguments.
            c.S2 = c.A0;
            psm.WriteU32(c.SP + 44u, c.RA);
            psm.WriteU32(c.SP + 40u, c.S6);
            psm.WriteU32(c.SP + 36u, c.S5);
            psm.WriteU32(c.SP + 32u, c.S4);
            psm.WriteU32(c.SP + 28u, c.S3);
            psm.WriteU32(c.SP + 20u, c.S1);
            psm.WriteU32(c.SP + 16u, c.S0);
            // If either of the low two bits of byte +72 is set, the code calls
            // TE1_PlaySfxPositional with 1927 and stores 64 in a halfword of the preceding record.
            c.V0 = psm.ReadU8(c.S2 + 72u);
            c.V0 = c.V0 & 3u;
            if (c.V0 != 0u)
            {
                c.A0 = 1927u;
                c.RA = 2149415704u;
                TE1_PlaySfxPositional(c, m);
                c.V0 = 64u;
                // S2 - 46 is the same as (S2 - 188) + 142, so this write lands at offset +142 of
                // the record 188 bytes earlier.
                psm.WriteU16(c.S2 - 46u, (ushort)(c.V0 & 0xFFFFu));
            }
            // Bit 256 of word +52 is the same bit that the L19 branch sets on the ten records
            // after this one and on the one before it.
            c.V0 = psm.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                c.V0 = psm.ReadU16(c.S2 + 44u);
                // The extra sound (1928) and the Dispatcher call with A0 = 8 happen only while the
                // selector at +44 is below 8.
                c.V0 = (uint)c.V0 < 8u ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A0 = 1928u;
                    c.RA = 2149415760u;
                    TE1_PlaySfxPositional(c, m);
                    c.A0 = 8u;
                    c.RA = 2149415768u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4578u);
                }
            }
            // Selector values of 9 and above skip every branch and go straight to L20.
            c.V1 = psm.ReadU16(c.S2 + 44u);
            c.V0 = (uint)c.V1 < 9u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L20;
            }
            c.V0 = c.V1 << 2;
            // The table entry is at 2149318656 - 4692 + 4 * selector; for example, selector 2
            // reads the word at 2149313972.
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = psm.ReadU32(c.At - 4692u);
            uint labelTmp0 = c.V0;
            // This nested comparison chooses a label from the table word. Selector 0 through 8
            // each map to one of the listed values.
            if (labelTmp0 <= 2149416016u)
            {
                if (labelTmp0 <= 2149415892u)
                {
                    if (labelTmp0 == 2149415812u) goto L0;
                    if (labelTmp0 == 2149415892u) goto L1;
                }
                else
                {
                    if (labelTmp0 == 2149415968u) goto L2;
                    if (labelTmp0 == 2149416016u) goto L3;
                }
            }
            else
            {
                if (labelTmp0 <= 2149416628u)
                {
                    if (labelTmp0 == 2149416176u) goto L4;
                    if (labelTmp0 == 2149416628u) goto L12;
                }
                else
                {
                    if (labelTmp0 == 2149417200u) goto L19;
                    if (labelTmp0 == 2149417316u) goto L20;
                }
            }
            // A table word outside the matched set is handed to Dispatcher.Call as its target, and
            // the method then returns at once.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        // L0 calls TE1_InitializeEntity with 2149059700 (2149056512 + 3188), then writes a fixed
        // set of starting values into the record.
        L0: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3188u;
            c.RA = 2149415828u;
            TE1_InitializeEntity(c, m);
            c.V1 = psm.ReadU8(c.S2 + 25u);
            c.V0 = 6u;
            psm.WriteU16(c.S2 + 16u, (ushort)(c.V0 & 0xFFFFu));
            // Only the low 16 bits are stored, so the halfword at +18 becomes 0xFFF0, which is -16
            // when read as a signed value.
            c.V0 = 4294967280u;
            psm.WriteU16(c.S2 + 18u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 14u;
            psm.WriteU8(c.S2 + 70u, (byte)c.V0);
            psm.WriteU8(c.S2 + 71u, (byte)c.V0);
            c.V0 = 1u;
            psm.WriteU16(c.S2 + 86u, (ushort)(c.V0 & 0xFFFFu));
            // These writes clear +28, +26 and +60; +28 is the counter that the L1 branch steps by
            // 6.
            psm.WriteU16(c.S2 + 28u, 0);
            psm.WriteU16(c.S2 + 26u, 0);
            psm.WriteU16(c.S2 + 60u, 0);
            c.V1 = c.V1 | 3u;
            psm.WriteU8(c.S2 + 25u, (byte)c.V1);
            goto L20;
        L1: ;
            // L1 adds 6 to the halfword at +28 and copies the new value to +26. Starting from the
            // 0 written by L0, the counter passes through 6 to 252, and the 43rd call reaches 258,
            // which triggers the transition below.
            c.V0 = psm.ReadU16(c.S2 + 28u);
            c.V0 = (uint)((ulong)c.V0 + 6ul);
            c.V1 = c.V0;
            c.V0 = c.V0 << 16;
            // The shift pair sign-extends bit 15. Any counter value of 0x8000 or more therefore
            // counts as negative and stays below 256.
            c.V0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            psm.WriteU16(c.S2 + 28u, (ushort)(c.V1 & 0xFFFFu));
            if (c.V0 != 0u)
            {
                psm.WriteU16(c.S2 + 26u, (ushort)(c.V1 & 0xFFFFu));
                goto L20;
            }
            // Once the value reaches 256, the code clears byte +25, sets +60 to 3, plays sound
            // 1637 and makes the Dispatcher call with A0 = 2.
            psm.WriteU16(c.S2 + 26u, (ushort)(c.V1 & 0xFFFFu));
            c.A0 = 1637u;
            c.V0 = 3u;
            psm.WriteU8(c.S2 + 25u, 0);
            psm.WriteU16(c.S2 + 60u, (ushort)(c.V0 & 0xFFFFu));
            c.RA = 2149415952u;
            TE1_PlaySfxPositional(c, m);
            c.A0 = 2u;
            c.RA = 2149415960u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4578u);
            goto L20;
        // L2 waits until TE1_AnimateEntity returns 0 for the data at 2149067476. On that call it
        // writes to the preceding record and makes the Dispatcher call with A0 = 3.
        L2: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10964u;
            c.A1 = c.S2;
            c.RA = 2149415984u;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                c.A0 = 3u;
                goto L20;
            }
            c.A0 = 3u;
            c.V0 = 4u;
            // S2 - 144 and S2 - 142 are offsets +44 and +46 of the record 188 bytes earlier, so
            // this sets that record's selector to 4 and its sub-selector to 0.
            psm.WriteU16(c.S2 - 144u, (ushort)(c.V0 & 0xFFFFu));
            psm.WriteU16(c.S2 - 142u, 0);
            c.RA = 2149416008u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4578u);
            goto L20;
        L3: ;
            // Only the first call with +46 still at 0 seeds the countdown at +140 with 1 and moves
            // +46 to 1. Later calls skip the seeding.
            c.V0 = psm.ReadU16(c.S2 + 46u);
            if (c.V0 != 0u)
            {
                c.V1 = 1u;
            }
            else
            {
                c.V1 = 1u;
                c.V0 = psm.ReadU16(c.S2 + 46u);
                psm.WriteU16(c.S2 + 140u, (ushort)(c.V1 & 0xFFFFu));
                c.V0 = (uint)((ulong)c.V0 + 1ul);
                psm.WriteU16(c.S2 + 46u, (ushort)(c.V0 & 0xFFFFu));
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11036u;
            c.A1 = c.S2;
            c.RA = 2149416064u;
            TE1_AnimateEntity(c, m);
            // While the animation call returns 0, the halfword at +20 is refreshed from bit 0 of
            // the TE1_GetSideToPlayer result.
            if (c.V0 == 0u)
            {
                c.RA = 2149416080u;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                psm.WriteU16(c.S2 + 20u, (ushort)(c.V0 & 0xFFFFu));
            }
            // The countdown at +140 is decremented each call. After the seed of 1 it reaches 0 on
            // that same call, so the code below runs on the first pass.
            c.V0 = psm.ReadU16(c.S2 + 140u);
            c.V0 = (uint)((ulong)c.V0 - 1ul);
            psm.WriteU16(c.S2 + 140u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto L20;
            c.RA = 2149416124u;
            TE1_GetSideToPlayer(c, m);
            c.V1 = psm.ReadU8(c.S2 + 146u);
            c.V0 = c.V0 & 1u;
            psm.WriteU16(c.S2 + 20u, (ushort)(c.V0 & 0xFFFFu));
            if (c.V1 == 0u)
            {
                c.A0 = 4u;
            }
            else
            {
                c.A0 = 4u;
                c.A0 = 5u;
            }
            c.RA = 2149416156u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4578u);
            c.V0 = psm.ReadU8(c.S2 + 146u);
            c.V0 = c.V0 ^ 1u;
            psm.WriteU8(c.S2 + 146u, (byte)c.V0);
            goto L20;
        L4: ;
            // L4 selects on the sub-selector at +46. Values of 6 or more, or a return from a
            // sub-branch, continue at L11.
            c.V1 = psm.ReadU16(c.S2 + 46u);
            c.V0 = (uint)c.V1 < 6u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L11;
            }
            c.V0 = c.V1 << 2;
            // The sub-table starts at 2149318656 - 4652. Its words can also lead to L13 to L18,
            // which L12 shares.
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = psm.ReadU32(c.At - 4652u);
            labelTmp0 = c.V0;
            if (labelTmp0 <= 2149416488u)
            {
                if (labelTmp0 <= 2149416284u)
                {
                    if (labelTmp0 == 2149416220u) goto L5;
                    if (labelTmp0 == 2149416284u) goto L6;
                }
                else
                {
                    if (labelTmp0 == 2149416324u) goto L7;
                    if (labelTmp0 == 2149416400u) goto L8;
                    if (labelTmp0 == 2149416488u) goto L9;
                }
            }
            else
            {
                if (labelTmp0 <= 2149416696u)
                {
                    if (labelTmp0 == 2149416528u) goto L10;
                    if (labelTmp0 == 2149416672u) goto L13;
                    if (labelTmp0 == 2149416696u) goto L14;
                }
                else
                {
                    if (labelTmp0 == 2149416736u) goto L15;
                    if (labelTmp0 == 2149416812u) goto L16;
                    if (labelTmp0 == 2149417176u) goto L18;
                }
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        // L5 sets the preceding record's selector to 5 and its sub-selector to 0. It then loops
        // over the ten records that follow, at S2 + 188 * k for k = 1 to 10.
        L5: ;
            c.S1 = 0u;
            c.A0 = 3u;
            c.V1 = c.S2 + 234u;
            c.V0 = 5u;
            psm.WriteU16(c.S2 - 144u, (ushort)(c.V0 & 0xFFFFu));
            psm.WriteU16(c.S2 - 142u, 0);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S1 = c.S1 + 1u;
                // V1 starts at S2 + 234, so V1 - 2 and V1 are offsets +44 and +46 of the next
                // record. Each of the ten records gets selector 3 and sub-selector 0.
                psm.WriteU16(c.V1 - 2u, (ushort)(c.A0 & 0xFFFFu));
                psm.WriteU16(c.V1, 0);
                c.V0 = (int)c.S1 < 10 ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.V1 = c.V1 + 188u;
            }
            // This extra 188 added to V1 after the loop has no later reader in this method.
            c.V1 = c.V1 + 188u;
            c.V0 = psm.ReadU16(c.S2 + 46u);
            c.V0 = (uint)((ulong)c.V0 + 1ul);
            psm.WriteU16(c.S2 + 46u, (ushort)(c.V0 & 0xFFFFu));
        // L6 is reached from the sub-table or by falling through from L5. It calls func_801C4598
        // with 2 when the animation call returns 0.
        L6: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10988u;
            c.A1 = c.S2;
            c.RA = 2149416300u;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0u) goto L11;
            c.A0 = 2u;
            c.RA = 2149416316u;
            func_801C4598(c, m);
            goto L11;
        L7: ;
            // L7 plays sound 1699 and asks TE1_AllocEntity for a slot in the range 2147996424 to
            // 2148002440.
            c.A0 = 1699u;
            c.RA = 2149416332u;
            TE1_PlaySfxPositional(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149416348u;
            TE1_AllocEntity(c, m);
            c.S0 = c.V0;
            // A zero result means no slot was found. In that case the child setup is skipped, but
            // +46 still advances.
            if (c.S0 == 0u)
            {
                c.A0 = 84u;
            }
            else
            {
                c.A0 = 84u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149416372u;
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = psm.ReadU16(c.S2 + 20u);
                // The child stores the parent's address at its +164 and copies the parent's +20
                // value.
                psm.WriteU32(c.S0 + 164u, c.S2);
                psm.WriteU16(c.S0 + 20u, (ushort)(c.V0 & 0xFFFFu));
            }
            c.V0 = psm.ReadU16(c.S2 + 46u);
            c.V0 = (uint)((ulong)c.V0 + 1ul);
            psm.WriteU16(c.S2 + 46u, (ushort)(c.V0 & 0xFFFFu));
        L8: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11000u;
            c.A1 = c.S2;
            c.RA = 2149416416u;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                c.S0 = c.S2 + 188u;
                goto L11;
            }
            c.S0 = c.S2 + 188u;
            // L8 seeds V0 with 4 when bit 0 of the word at 2147731540 is clear, and with 0 when it
            // is set.
            c.V0 = 2147745792u;
            c.V0 = psm.ReadU32(c.V0 - 14252u);
            c.S1 = 9u;
            c.V0 = c.V0 & 1u;
            c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
            c.V0 = c.V0 << 2;
            // The loop writes increasing values into byte +144 of each of the ten following
            // records, wrapping through the & 7 mask. From seed 4 the bytes are 5, 6, 7, 8, 1, 2,
            // 3, 4, 5, 6; from seed 0 they are 1 to 8, then 1 and 2.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)((ulong)c.V0 + 1ul);
                psm.WriteU8(c.S0 + 144u, (byte)c.V0);
                c.V0 = c.V0 & 7u;
                c.S1 = (uint)((ulong)c.S1 - 1ul);
                if ((int)c.S1 < 0) break;
                c.S0 = c.S0 + 188u;
            }
            c.S0 = c.S0 + 188u;
            c.A0 = 4u;
            c.RA = 2149416480u;
            func_801C4598(c, m);
            goto L11;
        // L9 calls func_801C4598 with 5 once TE1_AnimateEntity returns 0 for the data at
        // 2149067520.
        L9: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11008u;
            c.A1 = c.S2;
            c.RA = 2149416504u;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0u) goto L11;
            c.A0 = 5u;
            c.RA = 2149416520u;
            func_801C4598(c, m);
            goto L11;
        // L10 sets the preceding record's selector to 4 and makes the Dispatcher call with A0 = 3.
        // Unlike L2, it leaves that record's +46 unchanged, then falls into L11.
        L10: ;
            c.V0 = 4u;
            psm.WriteU16(c.S2 - 144u, (ushort)(c.V0 & 0xFFFFu));
            c.A0 = 3u;
            c.RA = 2149416544u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4578u);
        // L11 applies a pending amount held in byte +145. A zero byte means nothing is pending.
        L11: ;
            c.V0 = psm.ReadU8(c.S2 + 145u);
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                goto L20;
            }
            c.V0 = 1u;
            c.V1 = psm.ReadU16(c.S2 + 22u);
            // S2 - 43 is +145 of the preceding record, which is set to 1 whenever this record has
            // a pending amount.
            psm.WriteU8(c.S2 - 43u, (byte)c.V0);
            c.V0 = c.V1 & 32768u;
            // If bit 15 of +22 is set, the code returns without adding and leaves +145 pending.
            if (c.V0 != 0u) goto L20;
            c.V0 = psm.ReadU8(c.S2 + 145u);
            // The sum is clamped to at most 591. For example, 585 + 10 = 595 is stored as 591.
            // Byte +145 is then cleared.
            c.V0 = (uint)((ulong)c.V0 + c.V1);
            psm.WriteU16(c.S2 + 22u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = psm.ReadU16(c.S2 + 22u);
            c.V0 = (uint)(c.V0 < 592u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 591u;
            }
            else
            {
                c.V0 = 591u;
                psm.WriteU16(c.S2 + 22u, (ushort)(c.V0 & 0xFFFFu));
            }
            psm.WriteU8(c.S2 + 145u, 0);
            goto L20;
        // L12 selects on +46 through the table at 2149318656 - 4628. Sub-selector values of 5 or
        // more go to L20.
        L12: ;
            c.V1 = psm.ReadU16(c.S2 + 46u);
            c.V0 = (uint)c.V1 < 5u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L20;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = psm.ReadU32(c.At - 4628u);
            labelTmp0 = c.V0;
            if (labelTmp0 <= 2149416696u)
            {
                if (labelTmp0 == 2149416672u) goto L13;
                if (labelTmp0 == 2149416696u) goto L14;
            }
            else
            {
                if (labelTmp0 == 2149416736u) goto L15;
                if (labelTmp0 == 2149416812u) goto L16;
                if (labelTmp0 == 2149417176u) goto L18;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        // L13 sets the preceding record's selector to 6 and its sub-selector to 0, advances +46,
        // and falls into L14.
        L13: ;
            c.V1 = psm.ReadU16(c.S2 + 46u);
            c.V0 = 6u;
            psm.WriteU16(c.S2 - 144u, (ushort)(c.V0 & 0xFFFFu));
            psm.WriteU16(c.S2 - 142u, 0);
            c.V1 = (uint)((ulong)c.V1 + 1ul);
            psm.WriteU16(c.S2 + 46u, (ushort)(c.V1 & 0xFFFFu));
        // L14 calls func_801C4598 with 2 once the animation call for the data at 2149067560
        // returns 0.
        L14: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11048u;
            c.A1 = c.S2;
            c.RA = 2149416712u;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0u) goto L20;
            c.A0 = 2u;
            c.RA = 2149416728u;
            func_801C4598(c, m);
            goto L20;
        // L15 repeats the L7 child spawn with type 84, then falls into L16.
        L15: ;
            c.A0 = 1699u;
            c.RA = 2149416744u;
            TE1_PlaySfxPositional(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149416760u;
            TE1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 84u;
            }
            else
            {
                c.A0 = 84u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149416784u;
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = psm.ReadU16(c.S2 + 20u);
                psm.WriteU32(c.S0 + 164u, c.S2);
                psm.WriteU16(c.S0 + 20u, (ushort)(c.V0 & 0xFFFFu));
            }
            c.V0 = psm.ReadU16(c.S2 + 46u);
            c.V0 = (uint)((ulong)c.V0 + 1ul);
            psm.WriteU16(c.S2 + 46u, (ushort)(c.V0 & 0xFFFFu));
        L16: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11064u;
            c.A1 = c.S2;
            c.RA = 2149416828u;
            TE1_AnimateEntity(c, m);
            // +46 advances only when the animation call returns 0.
            if (c.V0 == 0u)
            {
                c.V0 = psm.ReadU16(c.S2 + 46u);
                c.V0 = (uint)((ulong)c.V0 + 1ul);
                psm.WriteU16(c.S2 + 46u, (ushort)(c.V0 & 0xFFFFu));
            }
            // The burst below runs only on calls where word +80 equals 3.
            c.V1 = psm.ReadU32(c.S2 + 80u);
            c.V0 = 3u;
            if (c.V1 != c.V0) goto L20;
            c.A0 = 1641u;
            c.RA = 2149416876u;
            TE1_PlaySfxPositional(c, m);
            c.V0 = psm.ReadU16(c.S2 + 20u);
            // S6 is the record's signed X at +2, shifted by 24: minus 24 when +20 is nonzero, plus
            // 24 otherwise.
            if (c.V0 != 0u)
            {
                c.V0 = unchecked((uint)((short)psm.ReadU16(c.S2 + 2u)));
                c.S6 = c.V0 - 24u;
            }
            else
            {
                c.V0 = unchecked((uint)((short)psm.ReadU16(c.S2 + 2u)));
                c.S6 = (uint)((ulong)c.V0 + 24ul);
            }
            // A0 becomes the signed halfword at 2147954318 minus (Y at +6 - 24). A1 becomes the
            // signed halfword at 2147954314 minus S6. Both are passed to ratan2.
            c.A0 = unchecked((uint)((short)psm.ReadU16(c.S2 + 6u)));
            c.V0 = 2147942400u;
            c.V0 = unchecked((uint)((short)psm.ReadU16(c.V0 + 11918u)));
            c.A1 = 2147942400u;
            c.A1 = unchecked((uint)((short)psm.ReadU16(c.A1 + 11914u)));
            c.A0 = c.A0 - 24u;
            c.A0 = c.V0 - c.A0;
            c.A1 = c.A1 - c.S6;
            c.RA = 2149416952u;
            SoTN_main.ratan2(c, m);
            c.V1 = c.V0;
            c.V0 = psm.ReadU16(c.S2 + 20u);
            // When +20 is nonzero, the angle step S4 is -96 for negative angles and 96 otherwise.
            // Negative angles from -1151 to -1 are pushed to -1152, and angles 0 to 1279 are
            // raised to 1280.
            if (c.V0 != 0u)
            {
                c.S3 = c.V1;
                c.V0 = c.V1 << 16;
                c.V0 = unchecked((uint)((int)c.V0 >> 16));
                if ((int)c.V0 < 0)
                {
                    c.V0 = (uint)((int)c.V0 < -1151 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.S4 = 4294967200u;
                        goto L17;
                    }
                    c.S4 = 4294967200u;
                    c.S3 = 4294966144u;
                    goto L17;
                }
                c.V0 = (uint)((int)c.V0 < 1280 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.S4 = 96u;
                    goto L17;
                }
                c.S4 = 96u;
                c.S3 = 1280u;
                goto L17;
            }
            // When +20 is 0, negative angles below -896 are limited to -896 with step 96. Angles
            // above 768 are limited to 768 with step -96.
            c.S3 = c.V1;
            c.V0 = c.V1 << 16;
            c.V0 = unchecked((uint)((int)c.V0 >> 16));
            if ((int)c.V0 < 0)
            {
                c.V0 = (uint)((int)c.V0 < -896 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.S4 = 96u;
                }
                else
                {
                    c.S4 = 96u;
                    c.S3 = 4294966400u;
                }
            }
            else
            {
                c.V0 = (uint)((int)c.V0 < 769 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.S4 = 4294967200u;
                }
                else
                {
                    c.S4 = 4294967200u;
                    c.S3 = 768u;
                }
            }
        // The loop makes five attempts to spawn a type-83 child from the slot range 2147984392 to
        // 2147990408. Each child gets the current angle at +30, its index 0 to 4 at +48, X = S6,
        // and its own Y moved up by 24.
        L17: ;
            c.S1 = 0u;
            c.S5 = 2148007936u;
            c.S5 = c.S5 - 23544u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 6016u;
                c.RA = 2149417104u;
                TE1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 83u;
                }
                else
                {
                    c.A0 = 83u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149417128u;
                    TE1_CreateEntityFromEntity(c, m);
                    c.V0 = psm.ReadU16(c.S0 + 6u);
                    psm.WriteU16(c.S0 + 30u, (ushort)(c.S3 & 0xFFFFu));
                    psm.WriteU16(c.S0 + 48u, (ushort)(c.S1 & 0xFFFFu));
                    psm.WriteU16(c.S0 + 2u, (ushort)(c.S6 & 0xFFFFu));
                    c.V0 = c.V0 - 24u;
                    psm.WriteU16(c.S0 + 6u, (ushort)(c.V0 & 0xFFFFu));
                }
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)((int)c.S1 < 5 ? 1 : 0);
                if (c.V0 == 0u) break;
                // The angle advances even when allocation fails. For example, 768 with step -96
                // gives 768, 672, 576, 480 and 384 for the five children.
                c.S3 = c.S3 + c.S4;
            }
            c.S3 = c.S3 + c.S4;
            goto L20;
        // L18 sets the preceding record's selector to 4 and makes the Dispatcher call with A0 = 3.
        L18: ;
            c.V0 = 4u;
            psm.WriteU16(c.S2 - 144u, (ushort)(c.V0 & 0xFFFFu));
            c.A0 = 3u;
            c.RA = 2149417192u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4578u);
            goto L20;
        // L19 sets bit 256 of word +52 on each of the ten following records (S2 + 240 = S2 + 188 +
        // 52), plays sound 1623 and clears +60.
        L19: ;
            c.S1 = 0u;
            c.V1 = c.S2 + 240u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = psm.ReadU32(c.V1);
                c.S1 = (uint)((ulong)c.S1 + 1ul);
                c.V0 = c.V0 | 256u;
                psm.WriteU32(c.V1, c.V0);
                c.V0 = (uint)((int)c.S1 < 10 ? 1 : 0);
                if (c.V0 == 0u) break;
                c.V1 = c.V1 + 188u;
            }
            c.V1 = c.V1 + 188u;
            c.A0 = 1623u;
            c.RA = 2149417244u;
            TE1_PlaySfxPositional(c, m);
            psm.WriteU16(c.S2 + 60u, 0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149417264u;
            TE1_AllocEntity(c, m);
            c.S0 = c.V0;
            // When allocation succeeds, a type-2 child is created and given 3 at +48.
            if (c.S0 == 0u)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149417288u;
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = 3u;
                psm.WriteU16(c.S0 + 48u, (ushort)(c.V0 & 0xFFFFu));
            }
            // S2 - 136 is +52 of the preceding record, which gets the same bit 256 before this
            // record is passed to TE1_DestroyEntity.
            c.V0 = psm.ReadU32(c.S2 - 136u);
            c.A0 = c.S2;
            c.V0 = c.V0 | 256u;
            psm.WriteU32(c.A0 - 136u, c.V0);
            c.RA = 2149417316u;
            TE1_DestroyEntity(c, m);
        // L20 reloads RA and S0 to S6 from the frame saved at entry and adds 48 back to SP.
        L20:
            c.RA = psm.ReadU32(c.SP + 44u);
            c.S6 = psm.ReadU32(c.SP + 40u);
            c.S5 = psm.ReadU32(c.SP + 36u);
            c.S4 = psm.ReadU32(c.SP + 32u);
            c.S3 = psm.ReadU32(c.SP + 28u);
            c.S2 = psm.ReadU32(c.SP + 24u);
            c.S1 = psm.ReadU32(c.SP + 20u);
            c.S0 = psm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }
    }
}
