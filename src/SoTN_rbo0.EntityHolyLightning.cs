using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled
{
    public static partial class SoTN_rbo0
    {
        /// <summary>
        /// Runs once per frame for the entity whose address arrives in A0 (kept in S3). The step
        /// number at +44 picks the work. Step 0 sets the bolt up, then runs step 1 in the same
        /// frame. Step 1 steers it for 64 frames. Step 2 flies it straight until it leaves the
        /// visible window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHolyLightning(CpuContext c, IMemory m)
        {
            // Saves S0–S7, FP and RA in a 64-byte stack frame. The epilogue restores them from the
            // same offsets, so both must change together.
            var p = (PSMemory)m;
            c.V0 = 2149056512u;
            // LW r2, $6B0 (r2)
            c.V0 = p.ReadU32(c.V0 + 1712u);
            // ADDIU r29, r29, -$40
            c.SP = c.SP - 64u;
            // SW r19, $24 (r29)
            p.WriteU32(c.SP + 36u, c.S3);
            // ADDU r19, r4, r0
            c.S3 = c.A0;
            // SW r31, $3C (r29)
            p.WriteU32(c.SP + 60u, c.RA);
            // SW r30, $38 (r29)
            p.WriteU32(c.SP + 56u, c.FP);
            // SW r23, $34 (r29)
            p.WriteU32(c.SP + 52u, c.S7);
            // SW r22, $30 (r29)
            p.WriteU32(c.SP + 48u, c.S6);
            // SW r21, $2C (r29)
            p.WriteU32(c.SP + 44u, c.S5);
            // SW r20, $28 (r29)
            p.WriteU32(c.SP + 40u, c.S4);
            // SW r18, $20 (r29)
            p.WriteU32(c.SP + 32u, c.S2);
            // SW r17, $1C (r29)
            p.WriteU32(c.SP + 28u, c.S1);
            // ANDI r2, r2, $4
            c.V0 = c.V0 & 4u;
            // When bit 2 of the word read above is set, no step runs and the entity is destroyed
            // at once.
            if (c.V0 == 0u) 
            {
                // SW r16, $18 (r29)
                p.WriteU32(c.SP + 24u, c.S0);
                // LHU r3, $2C (r19)
                c.V1 = p.ReadU16(c.S3 + 44u);
                // ADDIU r2, r0, $1
                c.V0 = 1u;
                // These flags stand in for jumps between blocks. Initialize can lead into update,
                // or into destroy when it fails. Check-bounds can lead only into destroy. Update
                // and check-bounds never run in the same frame.
                bool initialize = false;
                bool update = false;
                bool checkBounds = false;
                bool destroy = false;
                // Step 1 updates and step 0 initializes. Step 2 checks bounds. Any other step sets
                // no flag, so only the trail and polygons are redrawn.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    update = true;
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        initialize = c.V1 == 0u;
                        // ADDIU r22, r19, $B8
                        c.S6 = c.S3 + 184u;
                    }
                    else
                    {
                        // ADDIU r2, r0, $2
                        c.V0 = 2u;
                        checkBounds = c.V1 == c.V0;
                        // ADDIU r22, r19, $B8
                        c.S6 = c.S3 + 184u;
                    }
                }

                // The table at the fixed address is passed to InitializeEntity before the fields
                // below are set, so these writes override whatever it puts there.
                if (initialize)
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 1352u;
                    c.RA = 2149158604u;
                    InitializeEntity_rbo0(c, m);
                    // ADDIU r4, r0, $4
                    c.A0 = 4u;
                    // ADDIU r2, r0, $4
                    c.V0 = 4u;
                    p.WriteU8(c.S3 + 71u, (byte)c.V0);
                    p.WriteU8(c.S3 + 70u, (byte)c.V0);
                    // ADDIU r2, r0, $80
                    c.V0 = 128u;
                    // SH r2, $1C (r19)
                    p.WriteU16(c.S3 + 28u, (ushort)c.V0);
                    // SH r2, $1A (r19)
                    p.WriteU16(c.S3 + 26u, (ushort)c.V0);
                    // ADDIU r2, r0, $C0
                    c.V0 = 192u;
                    // SB r2, $6C (r19)
                    p.WriteU8(c.S3 + 108u, (byte)c.V0);
                    // LBU r2, $19 (r19)
                    c.V0 = p.ReadU8(c.S3 + 25u);
                    // ADDIU r3, r0, $30
                    c.V1 = 48u;
                    // SB r3, $18 (r19)
                    p.WriteU8(c.S3 + 24u, (byte)c.V1);
                    // ORI r2, r2, $7
                    c.V0 = c.V0 | 7u;
                    // SB r2, $19 (r19)
                    p.WriteU8(c.S3 + 25u, (byte)c.V0);
                    // Makes an indirect call through a function pointer read from a fixed address,
                    // with A0 = 4 and A1 = 13. The result is treated as an index into a block of
                    // 52-byte polygons.
                    c.V0 = 2147745792u;
                    c.V0 = p.ReadU32(c.V0 - 14408u);
                    // ADDIU r5, r0, $D
                    c.A1 = 13u;
                    c.RA = 2149158680u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // SLL r2, r2, $10
                    c.V0 = c.V0 << 16;
                    // Only the low 16 bits of the result count and are sign-extended. A value of
                    // -1 means no polygons were obtained, and the entity is destroyed before it
                    // ever moves.
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = uint.MaxValue;
                    if (c.A0 == c.V0)
                    {
                        c.V0 = c.A0 << 1;
                        destroy = true;
                    }
                    else
                    {
                        // Multiplies the index by 52 using shifts and adds: ((a*3)*4 + a)*4. For
                        // example, index 3 gives 156 bytes past the base.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.S2 = c.V0 + c.V1;
                        // ADDU r21, r0, r0
                        c.S5 = 0u;
                        // Constants for the loop below. The halfword at +26 gets 26 and the one at
                        // +50 gets 55. U is 192 on one side and 224 on the other, and T1 starts at
                        // -64.
                        c.T5 = 26u;
                        // ADDIU r11, r0, $C0
                        c.T3 = 192u;
                        // ADDIU r10, r0, $E0
                        c.T2 = 224u;
                        c.T4 = 55u;
                        c.T1 = 4294967232u;
                        c.T0 = 2u;
                        // LW r2, $34 (r19)
                        c.V0 = p.ReadU32(c.S3 + 52u);
                        // LUI r3, $80
                        c.V1 = 8388608u;
                        // The index is kept at +100 and the first polygon at +124. Both the trail
                        // drawing and the flicker later walk the chain from +124.
                        p.WriteU32(c.S3 + 100u, c.A0);
                        // SW r18, $7C (r19)
                        p.WriteU32(c.S3 + 124u, c.S2);
                        // OR r2, r2, r3
                        c.V0 = c.V0 | c.V1;
                        // SW r2, $34 (r19)
                        p.WriteU32(c.S3 + 52u, c.V0);
                        // Sets up 13 linked polygons. The word at offset 0 of each one points to
                        // the next. The loop follows that link 12 times, so the chain must hold at
                        // least 13 entries.
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V1 = c.S5 << 1;
                            // The shade byte is T1 truncated: -64 gives 192, then each polygon
                            // drops by 16. That gives 192, 176, down to 0 on the thirteenth, so
                            // the bolt fades along its length.
                            c.V0 = c.T1;
                            p.WriteU16(c.S2 + 26u, (ushort)c.T5);
                            // LHU r7, $16 (r19)
                            c.A3 = p.ReadU16(c.S3 + 22u);
                            c.T1 = c.T1 - 16u;
                            // SB r2, $6 (r18)
                            p.WriteU8(c.S2 + 6u, (byte)c.V0);
                            // SB r2, $5 (r18)
                            p.WriteU8(c.S2 + 5u, (byte)c.V0);
                            // SB r2, $4 (r18)
                            p.WriteU8(c.S2 + 4u, (byte)c.V0);
                            c.V0 = c.T0;
                            // LW r4, $4 (r18)
                            c.A0 = p.ReadU32(c.S2 + 4u);
                            // LW r5, $4 (r18)
                            c.A1 = p.ReadU32(c.S2 + 4u);
                            // LW r6, $4 (r18)
                            c.A2 = p.ReadU32(c.S2 + 4u);
                            // SB r11, $24 (r18)
                            p.WriteU8(c.S2 + 36u, (byte)c.T3);
                            // SB r11, $C (r18)
                            p.WriteU8(c.S2 + 12u, (byte)c.T3);
                            // SB r10, $30 (r18)
                            p.WriteU8(c.S2 + 48u, (byte)c.T2);
                            // SB r10, $18 (r18)
                            p.WriteU8(c.S2 + 24u, (byte)c.T2);
                            // Each polygon maps a strip two rows tall. V runs from 2*i at the top
                            // to 2*i + 2 at the bottom, with i from 0 to 12.
                            p.WriteU8(c.S2 + 25u, (byte)c.V1);
                            p.WriteU8(c.S2 + 13u, (byte)c.V1);
                            p.WriteU8(c.S2 + 49u, (byte)c.V0);
                            p.WriteU8(c.S2 + 37u, (byte)c.V0);
                            // SH r7, $E (r18)
                            p.WriteU16(c.S2 + 14u, (ushort)c.A3);
                            // SW r4, $10 (r18)
                            p.WriteU32(c.S2 + 16u, c.A0);
                            // SW r5, $1C (r18)
                            p.WriteU32(c.S2 + 28u, c.A1);
                            // SW r6, $28 (r18)
                            p.WriteU32(c.S2 + 40u, c.A2);
                            // LHU r2, $24 (r19)
                            c.V0 = p.ReadU16(c.S3 + 36u);
                            // ADDIU r21, r21, $1
                            c.S5 = c.S5 + 1u;
                            // One field is set just above the entity's own value at +36. The trail
                            // drawing copies +36 into the same spot again each frame.
                            p.WriteU16(c.S2 + 50u, (ushort)c.T4);
                            // ADDIU r2, r2, $1
                            c.V0 = c.V0 + 1u;
                            // SH r2, $26 (r18)
                            p.WriteU16(c.S2 + 38u, (ushort)c.V0);
                            // SLTI r2, r21, $D
                            c.V0 = (uint)((int)c.S5 < 13 ? 1 : 0);
                            // LW r18, $0 (r18)
                            c.S2 = p.ReadU32(c.S2);
                            // Leaves before the increment, so T0 has stepped only 12 times inside
                            // the loop.
                            if (c.V0 == 0u) break;
                            c.T0 = c.T0 + 2u;
                        }
                        c.T0 = c.T0 + 2u;
                        c.S6 = c.S3 + 132u;
                        // ADDU r21, r0, r0
                        c.S5 = 0u;
                        // Fills all 14 trail points (+132 to +184, four bytes each) with the
                        // current position. This keeps the first frame from drawing a trail back
                        // to stale points.
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            // LH r2, $2 (r19)
                            c.V0 = p.ReadU16(c.S3 + 2u);
                            // SH r2, $0 (r22)
                            p.WriteU16(c.S6, (ushort)c.V0);
                            // LH r2, $6 (r19)
                            c.V0 = p.ReadU16(c.S3 + 6u);
                            // ADDIU r21, r21, $1
                            c.S5 = c.S5 + 1u;
                            // SH r2, $2 (r22)
                            p.WriteU16(c.S6 + 2u, (ushort)c.V0);
                            // SLTI r2, r21, $E
                            c.V0 = (uint)((int)c.S5 < 14 ? 1 : 0);
                            if (c.V0 == 0u) break;
                            // ADDIU r22, r22, $4
                            c.S6 = c.S6 + 4u;
                        }
                        // ADDIU r22, r22, $4
                        c.S6 = c.S6 + 4u;
                        // LH r16, $1E (r19)
                        c.S0 = (uint)(short)p.ReadU16(c.S3 + 30u);
                        // ADDU r17, r16, r0
                        c.S1 = c.S0;
                        // Sets the starting velocity from the signed angle at +30: cos and sin
                        // scaled by 64, stored at +8 and +12. The angle is kept at +130 and the
                        // steering timer at +128 starts at 64.
                        c.A0 = c.S0;
                        c.RA = 2149158976u;
                        rcos(c, m);
                        // ADDU r4, r16, r0
                        c.A0 = c.S0;
                        // SLL r2, r2, $6
                        c.V0 = c.V0 << 6;
                        // SW r2, $8 (r19)
                        p.WriteU32(c.S3 + 8u, c.V0);
                        c.RA = 2149158992u;
                        rsin(c, m);
                        // SLL r2, r2, $6
                        c.V0 = c.V0 << 6;
                        // SW r2, $C (r19)
                        p.WriteU32(c.S3 + 12u, c.V0);
                        c.V0 = 64u;
                        // SH r17, $82 (r19)
                        p.WriteU16(c.S3 + 130u, (ushort)c.S1);
                        p.WriteU16(c.S3 + 128u, (ushort)c.V0);
                        update = true;
                    }
                }

                if (update)
                {
                    c.RA = 2149159020u;
                    MoveEntity_rbo0(c, m);
                    c.A0 = 2149056512u;
                    // ADDIU r4, r4, $D10
                    c.A0 = c.A0 + 3344u;
                    // ADDU r5, r19, r0
                    c.A1 = c.S3;
                    c.RA = 2149159036u;
                    AnimateEntity_rbo0(c, m);
                    // LUI r5, $8007
                    c.A1 = 2147942400u;
                    // ADDIU r5, r5, $33D8
                    c.A1 = c.A1 + 13272u;
                    // ADDU r4, r19, r0
                    c.A0 = c.S3;
                    c.RA = 2149159052u;
                    // Aims at the entity at the fixed address loaded into A1. The new angle comes
                    // from GetNormalizedAngle given 16, the current angle at +130 and the target
                    // angle. It then replaces the velocity and the stored angle.
                    GetAngleBetweenEntities_rbo0(c, m);
                    // ADDIU r4, r0, $10
                    c.A0 = 16u;
                    // SLL r2, r2, $10
                    c.V0 = c.V0 << 16;
                    // LH r5, $82 (r19)
                    c.A1 = (uint)(short)p.ReadU16(c.S3 + 130u);
                    // SRA r6, r2, $10
                    c.A2 = (uint)((int)c.V0 >> 16);
                    c.RA = 2149159072u;
                    GetNormalizedAngle_rbo0(c, m);
                    // ADDU r16, r2, r0
                    c.S0 = c.V0;
                    // ADDU r17, r16, r0
                    c.S1 = c.S0;
                    // SLL r16, r16, $10
                    c.S0 = c.S0 << 16;
                    // SRA r16, r16, $10
                    c.S0 = (uint)((int)c.S0 >> 16);
                    // ADDU r4, r16, r0
                    c.A0 = c.S0;
                    c.RA = 2149159096u;
                    rcos(c, m);
                    // ADDU r4, r16, r0
                    c.A0 = c.S0;
                    // SLL r2, r2, $6
                    c.V0 = c.V0 << 6;
                    // SW r2, $8 (r19)
                    p.WriteU32(c.S3 + 8u, c.V0);
                    c.RA = 2149159112u;
                    rsin(c, m);
                    // LHU r3, $80 (r19)
                    c.V1 = p.ReadU16(c.S3 + 128u);
                    // SLL r2, r2, $6
                    c.V0 = c.V0 << 6;
                    // SH r17, $82 (r19)
                    p.WriteU16(c.S3 + 130u, (ushort)c.S1);
                    // SW r2, $C (r19)
                    p.WriteU32(c.S3 + 12u, c.V0);
                    // ADDIU r3, r3, -$1
                    c.V1 = c.V1 - 1u;
                    // SH r3, $80 (r19)
                    p.WriteU16(c.S3 + 128u, (ushort)c.V1);
                    // The timer is a halfword, so only its low 16 bits are tested. After 64
                    // steering frames the step moves to 2 and the bolt stops turning.
                    c.V1 = c.V1 << 16;
                    if (c.V1 != 0u) 
                    {
                        // ADDIU r22, r19, $B8
                        c.S6 = c.S3 + 184u;
                    }
                    else
                    {
                        // ADDIU r22, r19, $B8
                        c.S6 = c.S3 + 184u;
                        // LHU r2, $2C (r19)
                        c.V0 = p.ReadU16(c.S3 + 44u);
                        // ADDIU r2, r2, $1
                        c.V0 = c.V0 + 1u;
                        // SH r2, $2C (r19)
                        p.WriteU16(c.S3 + 44u, (ushort)c.V0);
                    }
                }

                if (checkBounds)
                {
                    c.RA = 2149159176u;
                    MoveEntity_rbo0(c, m);
                    c.A0 = 2149056512u;
                    // ADDIU r4, r4, $D10
                    c.A0 = c.A0 + 3344u;
                    // ADDU r5, r19, r0
                    c.A1 = c.S3;
                    c.RA = 2149159192u;
                    AnimateEntity_rbo0(c, m);
                    // LHU r5, $2 (r19)
                    c.A1 = (uint)(short)p.ReadU16(c.S3 + 2u);
                    // LUI r3, $8007
                    c.V1 = 2147942400u;
                    // The screen position is the entity position plus the signed halfwords at
                    // these two fixed addresses.
                    c.V1 = (uint)(short)p.ReadU16(c.V1 + 12430u);
                    // LHU r4, $6 (r19)
                    c.A0 = (uint)(short)p.ReadU16(c.S3 + 6u);
                    // LUI r2, $8007
                    c.V0 = 2147942400u;
                    c.V0 = (uint)(short)p.ReadU16(c.V0 + 12434u);
                    // ADDU r17, r5, r3
                    c.S1 = c.A1 + c.V1;
                    // ADDU r4, r4, r2
                    c.A0 = c.A0 + c.V0;
                    // SLTI r2, r17, -$40
                    c.V0 = (uint)((int)c.S1 < -64 ? 1 : 0);
                    // The bolt survives only while x is within -64..576 and y is within -64..320,
                    // inclusive. Outside either range it is destroyed. The comparison computed
                    // alongside each destroy is left unused.
                    if (c.V0 != 0u) 
                    {
                        // SLTI r2, r4, -$40
                        c.V0 = (uint)((int)c.A0 < -64 ? 1 : 0);
                        destroy = true;
                    }
                    else
                    {
                        // SLTI r2, r4, -$40
                        c.V0 = (uint)((int)c.A0 < -64 ? 1 : 0);
                        if (c.V0 != 0u) 
                        {
                            // SLTI r2, r17, $241
                            c.V0 = (uint)((int)c.S1 < 577 ? 1 : 0);
                            destroy = true;
                        }
                        else
                        {
                            // SLTI r2, r17, $241
                            c.V0 = (uint)((int)c.S1 < 577 ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                // SLTI r2, r4, $141
                                c.V0 = (uint)((int)c.A0 < 321 ? 1 : 0);
                                destroy = true;
                            }
                            else
                            {
                                // SLTI r2, r4, $141
                                c.V0 = (uint)((int)c.A0 < 321 ? 1 : 0);
                                if (c.V0 != 0u)
                                {
                                    // ADDIU r22, r19, $B8
                                    c.S6 = c.S3 + 184u;
                                }
                                else
                                {
                                    // ADDIU r22, r19, $B8
                                    c.S6 = c.S3 + 184u;
                                    destroy = true;
                                }
                            }
                        }
                    }
                }

                // A destroyed bolt does not redraw its polygons this frame.
                if (destroy)
                {
                    // ADDU r4, r19, r0
                    c.A0 = c.S3;
                    c.RA = 2149159268u;
                    DestroyEntity_rbo0(c, m);
                }
                else
                {
                    // ADDU r21, r0, r0
                    c.S5 = 0u;
                    c.A2 = 2148073472u;
                    c.A2 = c.A2 + 30984u;
                    c.A1 = 2148073472u;
                    c.A1 = c.A1 + 30988u;
                    c.A0 = c.S3 + 186u;
                    // Shifts the trail by one point, from point 13 back toward point 1. Each point
                    // becomes the previous point minus the halfwords at the two fixed addresses.
                    // Working from the end means every point is read before it is overwritten.
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = p.ReadU16(c.A0 - 6u);
                        c.V1 = p.ReadU16(c.A2);
                        // ADDIU r21, r21, $1
                        c.S5 = c.S5 + 1u;
                        // SUB r2, r2, r3
                        c.V0 = c.V0 - c.V1;
                        // SH r2, $0 (r22)
                        p.WriteU16(c.S6, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.A0 - 4u);
                        c.V1 = p.ReadU16(c.A1);
                        // ADDIU r22, r22, -$4
                        c.S6 = c.S6 - 4u;
                        // SUB r2, r2, r3
                        c.V0 = c.V0 - c.V1;
                        p.WriteU16(c.A0, (ushort)c.V0);
                        // SLTI r2, r21, $D
                        c.V0 = (uint)((int)c.S5 < 13 ? 1 : 0);
                        if (c.V0 == 0u) break;
                        c.A0 = c.A0 - 4u;
                    }
                    c.A0 = c.A0 - 4u;
                    // Point 0 becomes the current position. Point 1 (+136, +138) gives the head
                    // direction.
                    c.S6 = c.S3 + 136u;
                    // ADDU r21, r0, r0
                    c.S5 = 0u;
                    c.A2 = p.ReadU16(c.S3 + 6u);
                    // LW r18, $7C (r19)
                    c.S2 = p.ReadU32(c.S3 + 124u);
                    // LH r3, $2 (r19)
                    c.V1 = p.ReadU16(c.S3 + 2u);
                    // LHU r4, $8A (r19)
                    c.A0 = (uint)(short)p.ReadU16(c.S3 + 138u);
                    // LHU r5, $88 (r19)
                    c.A1 = (uint)(short)p.ReadU16(c.S3 + 136u);
                    c.V0 = c.A2 << 16;
                    // SRA r23, r2, $10
                    c.S7 = (uint)((int)c.V0 >> 16);
                    // SH r3, $84 (r19)
                    p.WriteU16(c.S3 + 132u, (ushort)c.V1);
                    // LH r20, $84 (r19)
                    c.S4 = (uint)(short)p.ReadU16(c.S3 + 132u);
                    // SUBU r4, r4, r23
                    c.A0 = c.A0 - c.S7;
                    p.WriteU16(c.S3 + 134u, (ushort)c.A2);
                    // SUBU r5, r5, r20
                    c.A1 = c.A1 - c.S4;
                    c.RA = 2149159412u;
                    // The angle from the head to point 1, minus 1024, gives a direction across the
                    // trail. The head vertices sit 5*cos>>12 and 5*sin>>12 to either side. At cos
                    // = 4096 that is 5 pixels.
                    ratan2(c, m);
                    // ADDIU r16, r2, -$400
                    c.S0 = c.V0 - 1024u;
                    // SLL r16, r16, $10
                    c.S0 = c.S0 << 16;
                    // SRA r16, r16, $10
                    c.S0 = (uint)((int)c.S0 >> 16);
                    // ADDU r4, r16, r0
                    c.A0 = c.S0;
                    c.RA = 2149159432u;
                    rcos(c, m);
                    // SLL r3, r2, $2
                    c.V1 = c.V0 << 2;
                    // ADDU r3, r3, r2
                    c.V1 = c.V1 + c.V0;
                    // SRA r17, r3, $C
                    c.S1 = (uint)((int)c.V1 >> 12);
                    // ADDU r4, r16, r0
                    c.A0 = c.S0;
                    c.RA = 2149159452u;
                    rsin(c, m);
                    // SLL r3, r2, $2
                    c.V1 = c.V0 << 2;
                    // ADDU r3, r3, r2
                    c.V1 = c.V1 + c.V0;
                    // SRA r4, r3, $C
                    c.A0 = (uint)((int)c.V1 >> 12);
                    // ADDU r2, r20, r17
                    c.V0 = c.S4 + c.S1;
                    // SH r2, $8 (r18)
                    p.WriteU16(c.S2 + 8u, (ushort)c.V0);
                    // ADDU r2, r23, r4
                    c.V0 = c.S7 + c.A0;
                    // SH r2, $A (r18)
                    p.WriteU16(c.S2 + 10u, (ushort)c.V0);
                    // SUBU r2, r20, r17
                    c.V0 = c.S4 - c.S1;
                    // SH r2, $14 (r18)
                    p.WriteU16(c.S2 + 20u, (ushort)c.V0);
                    // SUBU r2, r23, r4
                    c.V0 = c.S7 - c.A0;
                    // SH r2, $16 (r18)
                    p.WriteU16(c.S2 + 22u, (ushort)c.V0);
                    // LHU r2, $24 (r19)
                    c.V0 = p.ReadU16(c.S3 + 36u);
                    // ADDIU r30, r19, $8A
                    c.FP = c.S3 + 138u;
                    // SH r2, $26 (r18)
                    p.WriteU16(c.S2 + 38u, (ushort)c.V0);
                    // Goes through 11 segments, i from 0 to 10. Each edge is centred on the
                    // midpoint of two neighbouring points and turned across the segment. Its
                    // half-width is (12 - i)*cos>>12, so the width narrows from 12 to 2 toward the
                    // tail.
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A0 = (uint)(short)p.ReadU16(c.FP);
                        c.A1 = (uint)(short)p.ReadU16(c.S6);
                        c.A0 = c.A0 - c.S7;
                        c.A1 = c.A1 - c.S4;
                        c.RA = 2149159528u;
                        ratan2(c, m);
                        // ADDIU r17, r2, -$400
                        c.S1 = c.V0 - 1024u;
                        // SLL r17, r17, $10
                        c.S1 = c.S1 << 16;
                        // SRA r17, r17, $10
                        c.S1 = (uint)((int)c.S1 >> 16);
                        c.V1 = (uint)(short)p.ReadU16(c.S6);
                        c.A0 = c.S1;
                        c.V1 = c.V1 + c.S4;
                        // The midpoint rounds toward zero. Adding the sign bit before the shift
                        // turns -5 into -2, not -3.
                        c.V0 = c.V1 >> 31;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = (uint)(short)p.ReadU16(c.FP);
                        c.S4 = (uint)((int)c.V1 >> 1);
                        c.V0 = c.V0 + c.S7;
                        c.V1 = c.V0 >> 31;
                        c.V0 = c.V0 + c.V1;
                        c.S7 = (uint)((int)c.V0 >> 1);
                        c.RA = 2149159588u;
                        rcos(c, m);
                        c.S0 = 12u;
                        c.S0 = c.S0 - c.S5;
                        // A 64-bit product fills HI and LO. Only the low word is used, shifted
                        // right by 12.
                        long cosProduct = (long)(int)c.S0 * (long)(int)c.V0;
                        c.LO = (uint)cosProduct;
                        c.HI = (uint)(cosProduct >> 32);
                        c.A0 = c.S1;
                        c.V0 = c.LO;
                        c.S1 = (uint)((int)c.V0 >> 12);
                        c.RA = 2149159616u;
                        rsin(c, m);
                        long sinProduct = (long)(int)c.S0 * (long)(int)c.V0;
                        c.LO = (uint)sinProduct;
                        c.HI = (uint)(sinProduct >> 32);
                        c.A1 = c.S4 + c.S1;
                        c.A2 = c.S4 - c.S1;
                        p.WriteU16(c.S2 + 32u, (ushort)c.A1);
                        p.WriteU16(c.S2 + 44u, (ushort)c.A2);
                        c.V0 = c.LO;
                        c.A0 = (uint)((int)c.V0 >> 12);
                        c.V1 = c.S7 + c.A0;
                        c.A0 = c.S7 - c.A0;
                        p.WriteU16(c.S2 + 34u, (ushort)c.V1);
                        p.WriteU16(c.S2 + 46u, (ushort)c.A0);
                        c.V0 = p.ReadU16(c.S3 + 36u);
                        c.S5 = c.S5 + 1u;
                        p.WriteU16(c.S2 + 38u, (ushort)c.V0);
                        // Moves to the next polygon and gives it the same two coordinates as its
                        // near edge, so neighbouring quads share an edge with no gap. There is no
                        // null check, so the chain must hold at least 12 polygons.
                        c.S2 = p.ReadU32(c.S2);
                        c.V0 = (uint)((int)c.S5 < 11 ? 1 : 0);
                        p.WriteU16(c.S2 + 8u, (ushort)c.A1);
                        p.WriteU16(c.S2 + 10u, (ushort)c.V1);
                        p.WriteU16(c.S2 + 20u, (ushort)c.A2);
                        p.WriteU16(c.S2 + 22u, (ushort)c.A0);
                        c.S7 = (uint)(short)p.ReadU16(c.FP);
                        c.FP = c.FP + 4u;
                        c.S4 = (uint)(short)p.ReadU16(c.S6);
                        if (c.V0 == 0u) break;
                        c.S6 = c.S6 + 4u;
                    }
                    // S6 now points at trail point 12. The last polygon's far edge collapses onto
                    // it, so the tail ends in a point.
                    c.S6 = c.S6 + 4u;
                    c.V0 = p.ReadU16(c.S6);
                    p.WriteU16(c.S2 + 32u, (ushort)c.V0);
                    p.WriteU16(c.S2 + 20u, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S6 + 2u);
                    p.WriteU16(c.S2 + 46u, (ushort)c.V0);
                    p.WriteU16(c.S2 + 34u, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S3 + 36u);
                    if (c.S2 == 0u)
                    {
                        p.WriteU16(c.S2 + 38u, (ushort)c.V0);
                    }
                    else
                    {
                        p.WriteU16(c.S2 + 38u, (ushort)c.V0);
                        c.V0 = 8u;
                        // The twelfth polygon and every one after it, up to the null link, get 8
                        // in the field that held 55 at creation.
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            p.WriteU16(c.S2 + 50u, (ushort)c.V0);
                            c.S2 = p.ReadU32(c.S2);
                        } while (c.S2 != 0u);
                    }
                    c.S2 = p.ReadU32(c.S3 + 124u);
                    if (c.S2 == 0u)
                    {
                        c.A0 = 192u;
                    }
                    else
                    {
                        c.A0 = 192u;
                        c.V1 = 224u;
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = 2147745792u;
                            c.V0 = p.ReadU32(c.V0 - 13928u);
                            c.V0 = c.V0 & 1u;
                            // Bit 0 of the word at the fixed address picks which side of every
                            // polygon gets U 192 and which gets 224. Swapping them mirrors each
                            // strip, which makes the bolt flicker.
                            if (c.V0 != 0u)
                            {
                                p.WriteU8(c.S2 + 36u, (byte)c.A0);
                                p.WriteU8(c.S2 + 12u, (byte)c.A0);
                                p.WriteU8(c.S2 + 48u, (byte)c.V1);
                                p.WriteU8(c.S2 + 24u, (byte)c.V1);
                            }
                            else
                            {
                                p.WriteU8(c.S2 + 36u, (byte)c.V1);
                                p.WriteU8(c.S2 + 12u, (byte)c.V1);
                                p.WriteU8(c.S2 + 48u, (byte)c.A0);
                                p.WriteU8(c.S2 + 24u, (byte)c.A0);
                            }
                            c.S2 = p.ReadU32(c.S2);
                        } while (c.S2 != 0u);
                    }
                }
            }
            else
            {
                // SW r16, $18 (r29)
                p.WriteU32(c.SP + 24u, c.S0);
                // JAL DestroyEntity
                c.RA = 2149158520u;
                // The same callee-saved layout is kept here, so the shared epilogue restores S0
                // correctly.
                DestroyEntity_rbo0(c, m);
            }
            // LW r31, $3C (r29)
            c.RA = p.ReadU32(c.SP + 60u);
            // LW r30, $38 (r29)
            c.FP = p.ReadU32(c.SP + 56u);
            // LW r23, $34 (r29)
            c.S7 = p.ReadU32(c.SP + 52u);
            // LW r22, $30 (r29)
            c.S6 = p.ReadU32(c.SP + 48u);
            // LW r21, $2C (r29)
            c.S5 = p.ReadU32(c.SP + 44u);
            // LW r20, $28 (r29)
            c.S4 = p.ReadU32(c.SP + 40u);
            // LW r19, $24 (r29)
            c.S3 = p.ReadU32(c.SP + 36u);
            // LW r18, $20 (r29)
            c.S2 = p.ReadU32(c.SP + 32u);
            // LW r17, $1C (r29)
            c.S1 = p.ReadU32(c.SP + 28u);
            // LW r16, $18 (r29)
            c.S0 = p.ReadU32(c.SP + 24u);
            // JR r31
            // ADDIU r29, r29, $40
            c.SP = c.SP + 64u;
        }
    }
}
