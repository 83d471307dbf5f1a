/*
 * Runs per-frame step handlers for entities stored as 188-byte records, where the halfword at +44
 * of each record picks the handler for the current frame. The first method reads that step through
 * a table of code addresses. One branch places a new entity on another entity a fixed number of
 * slots earlier, then moves and spins it each frame while steering its angle toward a target slot.
 * When it reaches the target twice, the step advances. Other branches spawn a replacement entity
 * and destroy the current one, or set up and drive a parent that owns nine child slots. The last
 * method offsets a copied position pair by a rotated radius.
 */
using System;

namespace Recompiled;

public static partial class SoTN_no0
    {
        /// <summary>
        /// Each call handles one frame for the entity whose address arrives in A0. S0 keeps that
        /// address for the whole method, so every +N offset below is a field of that entity unless
        /// another base register is named.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySkelerangBoomerang_no0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Reserves a 40-byte frame and saves S0, S1 and RA. The shared epilogue at L_801CD3C4
            // restores them, so every branch that returns normally must end there.
            c.SP = c.SP - 40u;
            mem.WriteU32(c.SP + 24u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 32u, c.RA);
            mem.WriteU32(c.SP + 28u, c.S1);
            // Step values of 5 or more fail the unsigned compare and go straight to the epilogue,
            // so such an entity does nothing this frame.
            c.V1 = mem.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0u) { c.V0 = c.V1 << 2; goto L_801CD3C4; }
            c.V0 = c.V1 << 2;
            // Table entries are four bytes each, so step 2 reads the word at base + 5648 + 8.
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 5648u);
            uint targetC5 = c.V0;
            // Known table targets are matched through a small comparison tree and jump to local
            // labels; the tree only speeds up the search and does not change which label is
            // chosen.
            if (targetC5 <= 2149393080u)
            {
                if (targetC5 <= 2149392652u)
                {
                    if (targetC5 == 2149392612u) { goto L_801CD3CC; }
                    if (targetC5 == 2149392652u) { goto L_801CD3E4; }
                }
                else
                {
                    if (targetC5 == 2149392752u) { goto L_801CD3EC; }
                    if (targetC5 == 2149393080u) { goto L_801CD4F4; }
                }
            }
            else if (targetC5 <= 2149395320u)
            {
                if (targetC5 == 2149393096u) { goto L_801CD4FC; }
                if (targetC5 == 2149395320u) { goto L_801CD5B8; }
            }
            else
            {
                if (targetC5 == 2149396144u) { goto L_801CD640; }
                if (targetC5 == 2149396204u) { goto L_801CD66C; }
            }
            // A target that matches no label is handed to the runtime dispatcher, and the method
            // returns without running the epilogue.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        L_801CD3CC:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2936u;
            c.RA = 2149392628u;
            InitializeEntity_no0(c, m);
            c.V0 = mem.ReadU8(c.S0 + 25u);
            mem.WriteU16(c.S0 + 86u, (ushort)0);
            mem.WriteU16(c.S0 + 60u, (ushort)0);
            c.V0 = c.V0 | 4u;
            mem.WriteU8(c.S0 + 25u, (byte)c.V0);
            goto L_801CD668;
        L_801CD3E4:
            c.V1 = mem.ReadU16(c.S0 + 48u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 376u;
            c.S1 = c.S0 - c.V0;
            c.V0 = mem.ReadU16(c.S1 + 2u);
            c.V1 = mem.ReadU16(c.S0 + 48u);
            // Copies the halfwords at +2 and +6 from that earlier entity, so the new entity starts
            // at the same spot.
            mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.A0 = mem.ReadU16(c.S1 + 6u);
            c.V0 = 48u;
            mem.WriteU16(c.S0 + 60u, (ushort)0);
            mem.WriteU16(c.S0 + 86u, (ushort)0);
            mem.WriteU16(c.S0 + 46u, (ushort)0);
            // The 48 stored at +132 is the countdown used by the moving step. The substep at +46
            // starts at 0.
            mem.WriteU16(c.S0 + 132u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 6u, (ushort)c.A0);
            // The start angle byte at +128 is 128 when +48 is 0 and 0 otherwise.
            if (c.V1 == 0u) goto L_801CD44C;
            mem.WriteU8(c.S0 + 128u, (byte)0);
            goto L_801CD668;
        L_801CD44C:
            c.V0 = 128u;
            mem.WriteU8(c.S0 + 128u, (byte)c.V0);
            goto L_801CD668;
        L_801CD3EC:
            c.S1 = 1u;
            mem.WriteU16(c.S0 + 60u, (ushort)c.S1);
            c.RA = 2149392764u;
            MoveEntity_no0(c, m);
            c.V0 = mem.ReadU16(c.S0 + 30u);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 132u);
            c.V0 = c.V0 + 256u;
            mem.WriteU16(c.S0 + 30u, (ushort)c.V0);
            // While the signed countdown at +132 is nonzero it drops by one each frame. Once it
            // reads 0 the substep at +46 is forced to 1, and the countdown stays at 0.
            if (c.V1 != 0u) goto L_801CD534;
            mem.WriteU16(c.S0 + 46u, (ushort)c.S1);
            goto L_801CD548;
        L_801CD534:
            c.V0 = c.V1 - 1u;
            mem.WriteU16(c.S0 + 132u, (ushort)c.V0);
        L_801CD548:
            c.A0 = c.S0;
            // The target is S0 - 188 * (p + 1 + s), with p from +48 and s from +46. For p = 0, s =
            // 0 it is the slot just before; for s = 1 it is two slots before.
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.A1 = mem.ReadU16(c.S0 + 46u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + 188u;
            c.V1 = c.S0 - c.V1;
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.S1 = c.V1 - c.V0;
            c.A1 = c.S1;
            c.RA = 2149392876u;
            // Calls a fixed routine with this entity in A0 and the target in A1. Its result,
            // sign-extended from 16 bits, becomes the third argument of the angle adjustment.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149351868u);
            c.V0 = c.V0 << 16;
            c.A2 = (uint)((int)c.V0 >> 16);
            // The first argument is (substep + 3) masked to a byte, and the second is the current
            // angle byte at +128.
            c.A0 = mem.ReadU8(c.S0 + 46u);
            c.A1 = mem.ReadU8(c.S0 + 128u);
            c.A0 = c.A0 + 3u;
            c.A0 = c.A0 & 255u;
            c.RA = 2149392904u;
            AdjustValueWithinThreshold_no0(c, m);
            // The adjusted angle is stored back as a byte, then turned into a velocity with
            // magnitude argument 48.
            mem.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.A0 = mem.ReadU8(c.S0 + 128u);
            c.A1 = 48u;
            c.RA = 2149392920u;
            SetEntityVelocityFromAngle_no0(c, m);
            c.V0 = mem.ReadU16(c.S1 + 2u);
            c.A1 = mem.ReadU16(c.S0 + 2u);
            c.V1 = mem.ReadU16(c.S1 + 6u);
            c.A0 = mem.ReadU16(c.S0 + 6u);
            // Differences of the +2 and +6 halfwords between target and self are taken as signed
            // 16-bit values, and negative ones are negated.
            c.V0 = c.V0 - c.A1;
            c.V1 = c.V1 - c.A0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 >= 0) goto L_801CD5E0;
            c.V0 = 0u - c.V0;
        L_801CD5E0:
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            if ((int)c.V1 >= 0) goto L_801CD600;
            c.V1 = 0u - c.V1;
        L_801CD600:
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
            // Only when both absolute differences are below 6 does the entity count as having
            // reached the target.
            if (c.V0 == 0u) goto L_801CD62C;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
            if (c.V0 == 0u) goto L_801CD62C;
            c.A0 = 1724u;
            c.RA = 2149393028u;
            // On arrival a fixed routine is called with 1724 in A0, and the substep is
            // incremented. That makes the next frame aim one slot further back.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149369432u);
            c.V0 = mem.ReadU16(c.S0 + 46u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
        L_801CD62C:
            c.V1 = mem.ReadU16(c.S0 + 46u);
            c.V0 = 2u;
            if (c.V1 != c.V0) goto L_801CD668;
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_801CD668;
        L_801CD4F4:
            c.V0 = 512u;
            mem.WriteU16(c.S0 + 60u, (ushort)0);
            mem.WriteU16(c.S0 + 30u, (ushort)c.V0);
            goto L_801CD668;
        L_801CD4FC:
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149393112u;
            AllocEntity_no0(c, m);
            c.S1 = c.V0;
            // If no entity is free, nothing is spawned, but the current entity is still destroyed
            // below.
            if (c.S1 == 0u) goto L_801CD6A8;
            c.A0 = 2u;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 2149393136u;
            // The new entity is created as type 2 from this one, and its +48 is set to 1. For that
            // type, +48 selects a start slot three records back instead of two.
            CreateEntityFromEntity_no0(c, m);
            c.V0 = 1u;
            mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
            goto L_801CD6AC;
        L_801CD6A8:
            c.A0 = 2u;
        L_801CD6AC:
            c.A0 = c.S0;
            c.RA = 2149393152u;
            DestroyEntity_no0(c, m);
        L_801CD668:
        L_801CD3C4:
            c.RA = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 40u;
            return;
        L_801CD5B8:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2948u;
            c.RA = 2149395336u;
            InitializeEntity_no0(c, m);
            c.RA = 2149395344u;
            GetSideToPlayer_no0(c, m);
            c.A0 = 4u;
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
            c.V0 = 3u;
            mem.WriteU16(c.S3 + 86u, (ushort)c.V0);
            c.V0 = 176u;
            mem.WriteU16(c.S3 + 36u, (ushort)c.V0);
            c.V0 = 12u;
            mem.WriteU8(c.S3 + 70u, (byte)c.V0);
            c.V0 = 20u;
            mem.WriteU8(c.S3 + 71u, (byte)c.V0);
            c.V0 = 20u;
            mem.WriteU16(c.S3 + 18u, (ushort)c.V0);
            // Calls a function pointer read from a fixed address with A0 = 4 and A1 = 4. The
            // result is sign-extended from 16 bits and used as an index.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 4u;
            c.RA = 2149395420u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            // V0 becomes all ones, so this tests for an index of -1. In that case the entity is
            // destroyed and control passes to func_801D42F4.
            c.V0 = 2147483647u;
            c.V0 = c.V0 | 4294967295u;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                c.A0 = c.S3;
                c.RA = 2149395448u;
                DestroyEntity_no0(c, m);
                func_801D42F4(c, m);
                return;
            }
            // The shifts compute index times 52: 3i, then 12i, then 13i, then 52i. That gives the
            // address of a 52-byte record from the base.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            c.V1 = 8388608u;
            // Stores the index at +100 and the record address at +124. It also sets bit 23
            // (8388608) in the word at +52, leaving the other bits unchanged.
            mem.WriteU32(c.S3 + 100u, c.A0);
            c.A0 = 556u;
            c.A2 = 122u;
            c.V0 = mem.ReadU32(c.S3 + 52u);
            c.A1 = 130u;
            mem.WriteU32(c.S3 + 124u, c.S1);
            c.V0 = c.V0 | c.V1;
            c.V1 = 175u;
            mem.WriteU32(c.S3 + 52u, c.V0);
            c.V0 = 25u;
            // Fills four records. Each record's first word points to the next one, which is why S1
            // is reloaded from offset 0 between groups. A0, A1, A2 and V1 hold values shared by
            // several records.
            mem.WriteU8(c.S1 + 13u, (byte)c.V0);
            c.V0 = 34u;
            mem.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = 109u;
            mem.WriteU8(c.S1 + 36u, (byte)c.V0);
            c.V0 = 37u;
            mem.WriteU8(c.S1 + 37u, (byte)c.V0);
            c.V0 = 119u;
            mem.WriteU8(c.S1 + 48u, (byte)c.V0);
            c.V0 = 46u;
            mem.WriteU16(c.S1 + 14u, (ushort)c.A0);
            mem.WriteU16(c.S1 + 38u, (ushort)c.V1);
            mem.WriteU8(c.S1 + 12u, (byte)c.A2);
            mem.WriteU8(c.S1 + 24u, (byte)c.A1);
            mem.WriteU8(c.S1 + 49u, (byte)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 557u;
            mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
            c.V0 = 36u;
            mem.WriteU8(c.S1 + 36u, (byte)c.V0);
            mem.WriteU8(c.S1 + 12u, (byte)c.V0);
            c.V0 = 52u;
            mem.WriteU8(c.S1 + 48u, (byte)c.V0);
            mem.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = 57u;
            mem.WriteU8(c.S1 + 25u, (byte)c.V0);
            mem.WriteU8(c.S1 + 13u, (byte)c.V0);
            c.V0 = 87u;
            mem.WriteU16(c.S1 + 38u, (ushort)c.V1);
            mem.WriteU8(c.S1 + 49u, (byte)c.V0);
            mem.WriteU8(c.S1 + 37u, (byte)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 177u;
            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V0 = 107u;
            mem.WriteU8(c.S1 + 12u, (byte)c.V0);
            c.V0 = 115u;
            mem.WriteU8(c.S1 + 36u, (byte)c.V0);
            c.V0 = 2u;
            mem.WriteU16(c.S1 + 14u, (ushort)c.A0);
            mem.WriteU8(c.S1 + 24u, (byte)c.A2);
            mem.WriteU8(c.S1 + 48u, (byte)c.A1);
            mem.WriteU8(c.S1 + 25u, (byte)c.V0);
            mem.WriteU8(c.S1 + 13u, (byte)c.V0);
            c.V0 = 15u;
            mem.WriteU8(c.S1 + 49u, (byte)c.V0);
            mem.WriteU8(c.S1 + 37u, (byte)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 555u;
            mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
            c.V0 = 178u;
            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V0 = 54u;
            mem.WriteU8(c.S1 + 12u, (byte)c.V0);
            c.V0 = 71u;
            mem.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = 63u;
            mem.WriteU8(c.S1 + 36u, (byte)c.V0);
            c.V0 = 79u;
            mem.WriteU8(c.S1 + 48u, (byte)c.V0);
            c.V0 = 59u;
            mem.WriteU8(c.S1 + 25u, (byte)c.V0);
            mem.WriteU8(c.S1 + 13u, (byte)c.V0);
            c.V0 = 89u;
            mem.WriteU8(c.S1 + 49u, (byte)c.V0);
            mem.WriteU8(c.S1 + 37u, (byte)c.V0);
            // Walks the same chain from +124 until a null link, setting +26 to 19 and +50 to 2 in
            // every node. If the first pointer is null the loop is skipped.
            c.S1 = mem.ReadU32(c.S3 + 124u);
            c.V1 = 19u;
            if (c.S1 == 0u) goto L_801CD960;
            c.V0 = 2u;
        L_801CD948:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            mem.WriteU16(c.S1 + 26u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            if (c.S1 != 0u) goto L_801CD948;
        L_801CD960:
            c.S2 = c.S3 + 188u;
            c.A0 = 50u;
            c.A1 = c.S3;
            c.A2 = c.S2;
            c.S0 = 2149056512u;
            c.S0 = c.S0 + 8064u;
            mem.WriteU32(c.S3 + 136u, c.A2);
            mem.WriteU32(c.S3 + 152u, c.S0);
            c.RA = 2149395872u;
            CreateEntityFromEntity_no0(c, m);
            c.S2 = c.S3 + 376u;
            c.A0 = 50u;
            c.A1 = c.S3;
            c.A2 = c.S2;
            c.S0 = c.S0 + 8u;
            // These stores set the child's +48 field, which is 188 * k + 48 from S3. Slot 1 gets
            // 0, slot 2 gets 1, slot 4 gets 0, slot 6 gets 1, slot 7 gets 2 and slot 8 gets 3.
            mem.WriteU16(c.S3 + 236u, (ushort)0);
            mem.WriteU32(c.S3 + 156u, c.A2);
            mem.WriteU32(c.S3 + 172u, c.S0);
            c.RA = 2149395908u;
            CreateEntityFromEntity_no0(c, m);
            c.A0 = 51u;
            c.A1 = c.S3;
            c.A2 = c.S3 + 564u;
            c.S0 = 1u;
            mem.WriteU16(c.S3 + 424u, (ushort)c.S0);
            c.RA = 2149395932u;
            CreateEntityFromEntity_no0(c, m);
            c.A0 = 52u;
            c.A1 = c.S3;
            c.A2 = c.S3 + 752u;
            c.RA = 2149395948u;
            CreateEntityFromEntity_no0(c, m);
            c.A0 = 53u;
            c.A1 = c.S3;
            c.A2 = c.S3 + 940u;
            mem.WriteU16(c.S3 + 800u, (ushort)0);
            c.RA = 2149395968u;
            CreateEntityFromEntity_no0(c, m);
            c.A0 = 52u;
            c.A1 = c.S3;
            c.A2 = c.S3 + 1128u;
            c.RA = 2149395984u;
            CreateEntityFromEntity_no0(c, m);
            c.A0 = 52u;
            c.A1 = c.S3;
            c.A2 = c.S3 + 1316u;
            mem.WriteU16(c.S3 + 1176u, (ushort)c.S0);
            c.RA = 2149396004u;
            CreateEntityFromEntity_no0(c, m);
            c.A0 = 52u;
            c.A1 = c.S3;
            c.A2 = c.S3 + 1504u;
            c.V0 = 2u;
            mem.WriteU16(c.S3 + 1364u, (ushort)c.V0);
            c.RA = 2149396028u;
            CreateEntityFromEntity_no0(c, m);
            c.A0 = 54u;
            c.A1 = c.S3;
            c.A2 = c.S3 + 1692u;
            c.V0 = 3u;
            mem.WriteU16(c.S3 + 1552u, (ushort)c.V0);
            c.RA = 2149396052u;
            CreateEntityFromEntity_no0(c, m);
            // Links the parent and slots 1 to 8 in a ring. Each record's +96 points to the next
            // record and each +92 points to the parent.
            c.S2 = c.S3;
            c.S4 = 0u;
            c.S4 = c.S4 + 1u;
        L_801CDA04:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.S2 + 188u;
            mem.WriteU32(c.S2 + 96u, c.V0);
            mem.WriteU32(c.S2 + 92u, c.S3);
            c.S2 = c.V0;
            // S4 runs from 1 to 8, so the body runs eight times and S2 ends on slot 8.
            c.V0 = (uint)((int)c.S4 < 8 ? 1 : 0);
            if (c.V0 == 0u) goto L_801CDA2C;
            c.S4 = c.S4 + 1u;
            goto L_801CDA04;
        // Slot 8's next link points back to the parent. The parent's own +92 is then cleared, and
        // slot 9 stays outside the ring.
        L_801CDA2C:
            c.S4 = c.S4 + 1u;
            c.S4 = c.S4 - 1u;
            c.V0 = 4294967040u;
            mem.WriteU32(c.S2 + 96u, c.S3);
            mem.WriteU32(c.S2 + 92u, c.S3);
            // The constants are cut to halfwords and read as signed values: -256 at +160, -224 at
            // +162, 448 at +140 and -64 at +142.
            mem.WriteU16(c.S3 + 160u, (ushort)c.V0);
            c.V0 = 4294967072u;
            mem.WriteU16(c.S3 + 162u, (ushort)c.V0);
            c.V0 = 448u;
            mem.WriteU16(c.S3 + 140u, (ushort)c.V0);
            c.V0 = 4294967232u;
            mem.WriteU32(c.S3 + 92u, (ushort)0);
            mem.WriteU8(c.S3 + 132u, (byte)0);
            mem.WriteU16(c.S3 + 142u, (ushort)c.V0);
        L_801CD640:
            c.V0 = mem.ReadU8(c.S3 + 132u);
            if (c.V0 != 0u) { c.S5 = c.S3 + 136u; }
            else { c.S5 = c.S3 + 136u; c.S5 = c.S3 + 156u; c.S6 = c.S3 + 136u; goto L_801CDB08; } c.S6 = c.S3 + 156u; 
        L_801CDB08:
            c.A0 = c.S5;
            c.RA = 2149396184u;
            func_us_801D26CC_no0(c, m);
            c.A0 = c.S6;
            c.RA = 2149396192u;
            func_us_801D274C_no0(c, m);
            // After both records are updated, the step is set to 2 and control passes to
            // func_801D4224.
            c.V0 = 2u;
            mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
            func_801D4224(c, m);
            return;
        L_801CD66C:
            c.V0 = mem.ReadU8(c.S3 + 132u);
            if (c.V0 != 0u) { c.S5 = c.S3 + 136u; }
            else { c.S5 = c.S3 + 136u; c.S5 = c.S3 + 156u; } 
            c.V1 = mem.ReadU16(c.S3 + 46u);
            // A substep of 0 or 1 runs the vertical-follow logic. Any other value skips straight
            // to the record updates.
            if (c.V1 == 0) { c.V0 = 1u; }
            else { c.V0 = 1u; if (c.V1 == c.V0) { c.A0 = c.S3 + 136u; goto L_801CDBA0; } c.A0 = c.S3 + 136u; goto L_801CDBF4; } 
            c.S2 = mem.ReadU32(c.S5);
            // S1 is the tracked entity's +6 minus this entity's +6, as signed 16-bit values.
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 6u);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
            c.S1 = c.V0 - c.V1;
            c.V0 = (uint)((int)c.S1 < 46 ? 1 : 0);
            if (c.V0 == 0u) goto L_801CDBDC;
            // The word at +4 holds +6 as its high half. Subtracting 8192 therefore moves +6 by one
            // eighth of a unit per frame.
            c.V0 = mem.ReadU32(c.S3 + 4u);
            c.V0 = c.V0 - 8192u;
            mem.WriteU32(c.S3 + 4u, c.V0);
            goto L_801CDBF0;
        L_801CDBA0:
            c.S2 = mem.ReadU32(c.S5);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 6u);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
            c.S1 = c.V0 - c.V1;
            c.V0 = (uint)((int)c.S1 < 44 ? 1 : 0);
            if (c.V0 != 0u) goto L_801CDBE4;
            c.V0 = mem.ReadU32(c.S3 + 4u);
            c.V0 = c.V0 + 8192u;
            mem.WriteU32(c.S3 + 4u, c.V0);
            goto L_801CDBF0;
        // Substep 0 moves until the difference reaches 46 and then switches to 1. Substep 1 moves
        // the other way until the difference drops below 44 and then switches back. The gap
        // between 44 and 46 stops it from flipping every frame.
        L_801CDBDC:
            c.V0 = mem.ReadU16(c.S3 + 46u);
            c.V0 = c.V0 + 1u;
            goto L_801CDBE8;
        L_801CDBE4:
            c.V0 = mem.ReadU16(c.S3 + 46u);
            c.V0 = c.V0 - 1u;
        L_801CDBE8:
            mem.WriteU16(c.S3 + 46u, (ushort)c.V0);
        L_801CDBF0:
            c.A0 = c.S3 + 136u;
        L_801CDBF4:
            c.A1 = 0u;
            c.RA = 2149396400u;
            func_us_801D27C4_no0(c, m);
            c.A0 = c.S3 + 156u;
            c.A1 = 1u;
            c.RA = 2149396412u;
            func_us_801D27C4_no0(c, m);
            // The horizontal trigger range is 128 while the step is 2, and 256 otherwise.
            c.V1 = mem.ReadU16(c.S3 + 44u);
            c.V0 = 2u;
            if (c.V1 == c.V0) goto L_801CDC34;
            c.S1 = 256u;
            goto L_801CDC3C;
        L_801CDC34:
            c.S1 = 256u;
            c.S1 = 128u;
        L_801CDC3C:
            c.RA = 2149396440u;
            // A vertical distance of 64 or more leaves the step unchanged.
            GetDistanceToPlayerY_no0(c, m);
            c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
            if (c.V0 != 0u) goto L_801CDC60;
            func_801D4224(c, m);
            return;
        L_801CDC60:
            c.RA = 2149396460u;
            // A horizontal distance at or beyond the range also leaves the step unchanged.
            GetDistanceToPlayerX_no0(c, m);
            c.S0 = c.V0;
            c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
            if (c.V0 != 0u) goto L_801CDCB0;
            c.V0 = 128u;
            func_801D4224(c, m);
            return;
        L_801CDCB0:
            c.V0 = 128u;
            // When in range, the halfword at +128 is set to 128 and the substep is cleared. The
            // step becomes 6 if the horizontal distance is under 96, for example 80, and 5
            // otherwise, for example 100.
            mem.WriteU16(c.S3 + 128u, (ushort)c.V0);
            c.V0 = (uint)((int)c.S0 < 96 ? 1 : 0);
            if (c.V0 == 0u) { mem.WriteU16(c.S3 + 46u, (ushort)0); }
            else { mem.WriteU16(c.S3 + 46u, (ushort)0); c.V0 = 6u; goto L_801CDD14; }
            c.V0 = 5u;
        L_801CDD14:
            mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
            // If bit 0 of the current side equals the stored +20, the step is replaced by 4.
            // Otherwise the 5 or 6 chosen above stays.
            c.S0 = mem.ReadU16(c.S3 + 20u);
            c.RA = 2149396520u;
            GetSideToPlayer_no0(c, m);
            c.V0 = c.V0 & 1u;
            if (c.S0 == c.V0) goto L_801CDD4C;
            c.V0 = 4u;
            func_801D4224(c, m);
            return;
        L_801CDD4C:
            c.V0 = 4u;
            mem.WriteU16(c.S3 + 46u, (ushort)0);
            mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
            func_801D4224(c, m);
            return;
        }

        /// <summary>
        /// Initialises the entity only on step 0. On every frame it reads the halfword at +38 of
        /// the slot 188 bytes earlier (S0 - 150) and destroys itself unless that value is 46.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySkelerangUnknown_no0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            if (c.V0 != 0u) goto L_801CE520;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2708u;
            c.RA = 2149393224u;
            InitializeEntity_no0(c, m);
        L_801CE520:
            c.V1 = mem.ReadU16(c.S0 - 150u);
            c.V0 = 46u;
            if (c.V1 == c.V0) goto L_801CE544;
            c.A0 = c.S0;
            c.RA = 2149393248u;
            DestroyEntity_no0(c, m);
        L_801CE544:
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CD78C_no0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 32u;
            // A halfword at +20 of a record reached through a fixed global pointer decides the
            // angle's sign: if it is nonzero, the angle in A2 is negated.
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.T0 = c.A0;
            mem.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A3;
            mem.WriteU32(c.SP + 28u, c.RA);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.V0 = mem.ReadU16(c.V0 + 20u);
            if (c.V0 == 0u) { c.S0 = c.A2; }
            else { c.S0 = c.A2; c.S0 = 0u - c.A2; }
            // The two words at A0 are copied to the output at A3 first. The sine and cosine terms
            // are then applied to the copy.
            c.V0 = mem.ReadU32(c.T0);
            c.V1 = mem.ReadU32(c.T0 + 4u);
            mem.WriteU32(c.S1, c.V0);
            mem.WriteU32(c.S1 + 4u, c.V1);
            // The angle is cut to a signed 16-bit value before rsin and rcos.
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149393360u;
            SoTN_main.rsin(c, m);
            // Only the low 32 bits of radius times sine are used. That value is shifted left by 4
            // and subtracted from the first output word.
            c.LO = (uint)((Int64)(Int32)c.S2 * (Int64)(Int32)c.V0);
            c.HI = (uint)(((Int64)(Int32)c.S2 * (Int64)(Int32)c.V0) >> 32);
            c.A0 = c.S0;
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V1 = c.V1 - c.V0;
            mem.WriteU32(c.S1, c.V1);
            c.RA = 2149393392u;
            SoTN_main.rcos(c, m);
            // Radius times cosine, shifted left by 4, is added to the second word. For radius 10
            // at angle 0, rcos gives 4096, and 10 * 4096 * 16 = 655360, which is 10 in the word's
            // high half.
            c.LO = (uint)((Int64)(Int32)c.S2 * (Int64)(Int32)c.V0);
            c.HI = (uint)(((Int64)(Int32)c.S2 * (Int64)(Int32)c.V0) >> 32);
            c.V1 = mem.ReadU32(c.S1 + 4u);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S1 + 4u, c.V0);
            c.RA = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }
    }
