/*
 * Runs one frame of an entity whose step, the halfword at offset 44, picks a handler address from
 * a 17-entry table. The fetched address is compared with known handler addresses rather than
 * jumped to, and each match runs a local helper. Sword steps set the entity up, steer it toward
 * the point at offsets 138/142, snap onto that point, or move while adding 8192 to offset 12 each
 * frame. They then share a tail that sets byte 25 and places offsets 16/18 on a circle whose
 * radius comes from a table. Door steps run a state machine over an angle at offset 132 that
 * swings a linked list of draw nodes between 2048, 3072 and 4096, with the helpers sharing S0
 * (current node), S1 (door entity), S2 (node index) and S3–S7/FP (swing values). Any other table
 * address runs through the dispatcher.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dai
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySpectralSwordWeapon(CpuContext c, IMemory m)
        {
            // Step handlers reached through the step jump table.
            const uint SwordInit = 0x801D7130u;
            // Each constant is only compared with the word fetched from the step table and is
            // never jumped to, so a table entry matching none of them falls to the dispatcher.
            const uint SwordChase = 0x801D7190u;
            const uint SwordSnap = 0x801D7238u;
            const uint SwordDrop = 0x801D724Cu;
            const uint SwordIdle = 0x801D7338u;
            const uint DoorInit = 0x801D74B8u;
            const uint DoorClosed = 0x801D7804u;
            const uint DoorOpening = 0x801D7A68u;
            const uint DoorWaitControl = 0x801D7B18u;
            const uint DoorPassThrough = 0x801D7B6Cu;
            const uint DoorClosing = 0x801D7BD4u;
            // Base of an array of 52-byte node records. A door's first node is DoorPrims + 52 ×
            // (word at entity offset 100), and each node's first word links to the next node.
            const uint DoorPrims = 0x80086FECu;

            // The cast assumes m is a PSMemory; any other IMemory makes it throw
            // InvalidCastException.
            PSMemory ps = (PSMemory)m;

            // Opens a 40-byte stack frame saving S0–S3 and RA. The entity pointer from A0 stays in
            // S2 for the whole sword path, and every sword helper addresses its fields relative to
            // S2.
            c.SP = c.SP - 40u;
            ps.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 32u, c.RA);
            ps.WriteU32(c.SP + 28u, c.S3);
            ps.WriteU32(c.SP + 20u, c.S1);
            ps.WriteU32(c.SP + 16u, c.S0);

            c.V0 = ps.ReadU8(c.S2 + 176u) != 0 ? 363u : 565u;
            ps.WriteU16(c.S2 + 22u, (ushort)c.V0);
            // When bit 256 of the word at offset 52 is set, any step below 16 is forced to 16
            // before the table lookup, so that same frame already runs step 16's handler; steps of
            // 16 and above are left alone.
            c.V0 = ps.ReadU32(c.S2 + 52u) & 256u;
            if (c.V0 != 0u)
            {
                c.V0 = ps.ReadU16(c.S2 + 44u) < 16u ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A0 = 16u;
                    c.RA = 2149413124u;
                    SetStep_dai(c, m);
                }
            }

            // The step indexes a table of 32-bit handler addresses at 0x801C0000 + 652, and steps
            // of 17 and above skip the lookup and go straight to the shared tail. Example: step 3
            // reads the word at 0x801C0000 + 652 + 12.
            c.V1 = ps.ReadU16(c.S2 + 44u);
            c.V0 = c.V1 << 2;
            if (c.V1 < 17u)
            {
                c.At = 0x801C0000u + c.V0;
                c.V0 = ps.ReadU32(c.At + 652u);
                // Sword cases break into the shared tail, and SwordIdle adds nothing before it.
                // The door cases and the dispatcher call return straight from here, so they skip
                // both the tail and the frame restore below.
                switch (c.V0)
                {
                    case SwordInit:
                        InitSword();
                        break;
                    case SwordChase:
                        ChaseTarget();
                        break;
                    case SwordSnap:
                        SnapToTarget();
                        break;
                    case SwordDrop:
                        DropSword();
                        break;
                    case SwordIdle:
                        break;
                    case DoorInit:
                    case DoorClosed:
                    case DoorOpening:
                    case DoorWaitControl:
                    case DoorPassThrough:
                    case DoorClosing:
                        // The door path works on its entity through S1, not S2, and does its own
                        // register reload before returning.
                        UpdateSealedDoor(c.V0);
                        return;
                    default:
                        // A table address that matches none of the listed handlers is run as guest
                        // code through the dispatcher.
                        Call(c.V0);
                        return;
                }
            }

            // Bit 4 of byte 25 is set while the signed halfword at offset 30 is nonzero; when that
            // halfword is zero the whole byte is cleared, not just that bit.
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 30u);
            if (c.V0 != 0u)
            {
                c.V0 = ps.ReadU8(c.S2 + 25u) | 4u;
                ps.WriteU8(c.S2 + 25u, (byte)c.V0);
            }
            else
            {
                ps.WriteU8(c.S2 + 25u, 0);
            }
            // The halfword at offset 86 selects a 2-byte row of the table at 0x80182294. The first
            // byte, sign-extended, is a radius kept in S1, and the second byte is copied to bytes
            // 70 and 71. InitSword sets offset 86 to 2 or 3, and DropSword clears it to 0.
            c.V1 = 0x80182294u;
            c.V0 = ((uint)(short)ps.ReadU16(c.S2 + 86u) << 1) + c.V1;
            // The angle is offset 30 plus 1024, a quarter of the 4096-unit circle that rcos and
            // rsin use. It stays in S0 so that both calls get the same argument.
            c.S0 = (uint)(short)(ps.ReadU16(c.S2 + 30u) + 1024u);
            c.S1 = (uint)(sbyte)ps.ReadU8(c.V0);
            c.V0 = ps.ReadU8(c.V0 + 1u);
            c.A0 = c.S0;
            ps.WriteU8(c.S2 + 71u, (byte)c.V0);
            ps.WriteU8(c.S2 + 70u, (byte)c.V0);
            c.RA = 2149413788u;
            // Offset 16 becomes radius × rcos(angle) >> 12 and offset 18 becomes radius ×
            // rsin(angle) >> 12, the shift removing the 4096 fixed-point scale. Example: radius 16
            // and offset 30 of 3072 give angle 4096, where rcos is 4096 and rsin is 0, so offsets
            // 16 and 18 become 16 and 0.
            SoTN_main.rcos(c, m);
            Multiply(c.S1, c.V0);
            c.A0 = c.S0;
            c.V0 = (uint)((int)c.LO >> 12);
            ps.WriteU16(c.S2 + 16u, (ushort)c.V0);
            c.RA = 2149413812u;
            SoTN_main.rsin(c, m);
            Multiply(c.S1, c.V0);
            c.V0 = (uint)((int)c.LO >> 12);
            ps.WriteU16(c.S2 + 18u, (ushort)c.V0);

            // Restores the registers saved in the prologue and pops the 40-byte frame; only sword
            // steps and steps of 17 or above reach this point.
            c.RA = ps.ReadU32(c.SP + 32u);
            c.S3 = ps.ReadU32(c.SP + 28u);
            c.S2 = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;

            // Signed 32×32 multiply into the 64-bit LO/HI pair. Callers here read only LO, so a
            // product wider than 32 bits keeps just its low word.
            void Multiply(uint x, uint y)
            {
                long product = (long)(int)x * (int)y;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }

            // Runs guest code at target through the runtime dispatcher. As the calls in this
            // method use it, arguments go in A0–A3 and the result comes back in V0.
            void Call(uint target)
            {
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, target);
            }

            // Services pending interrupts; every node-walking loop and the tile loop call it once
            // per iteration.
            void Poll()
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
            }

            // First-frame handler: initialises the entity from the data at 0x80180AB8, then picks
            // the radius row and nudges offset 36 according to offset 48. Example: offset 48
            // nonzero gives row 2 and offset 36 + 1; zero gives row 3 and offset 36 − 1.
            void InitSword()
            {
                c.A0 = 0x80180AB8u;
                c.RA = 2149413184u;
                InitializeEntity_dai(c, m);
                c.V0 = ps.ReadU16(c.S2 + 48u);
                ps.WriteU16(c.S2 + 60u, 0);
                bool flipped = c.V0 != 0u;
                c.V0 = ps.ReadU16(c.S2 + 36u);
                c.V1 = flipped ? 2u : 3u;
                ps.WriteU16(c.S2 + 86u, (ushort)c.V1);
                c.V0 = flipped ? c.V0 + 1u : c.V0 - 1u;
                ps.WriteU16(c.S2 + 36u, (ushort)c.V0);
                c.V0 = ps.ReadU8(c.S2 + 25u);
                c.V1 = 1u;
                // Step 1 makes the next frame's lookup use table entry 1 instead of repeating this
                // setup. The shared tail rewrites byte 25 from offset 30 in this same frame, so
                // the bit 4 set here survives only if offset 30 is nonzero.
                ps.WriteU16(c.S2 + 44u, (ushort)c.V1);
                c.V0 = c.V0 | 4u;
                ps.WriteU8(c.S2 + 25u, (byte)c.V0);
            }

            // Moves by the velocity from the last frame, then aims a new velocity at the point at
            // offsets 138/142. dx and dy are signed halfword differences, and the result of
            // SquareRoot0 on dx²+dy² is clamped to 56 to become the speed. Example: dx 30 and dy
            // 40 give 2500, whose root 50 is the speed; dx 100 and dy 0 give speed 56.
            void ChaseTarget()
            {
                c.RA = 2149413272u;
                MoveEntity_dai(c, m);
                c.V1 = (uint)(short)ps.ReadU16(c.S2 + 138u);
                c.V0 = (uint)(short)ps.ReadU16(c.S2 + 2u);
                c.S3 = c.V1 - c.V0;
                Multiply(c.S3, c.S3);
                c.V1 = (uint)(short)ps.ReadU16(c.S2 + 142u);
                c.V0 = (uint)(short)ps.ReadU16(c.S2 + 6u);
                c.A1 = c.LO;
                c.S0 = c.V1 - c.V0;
                Multiply(c.S0, c.S0);
                c.A0 = c.A1 + c.LO;
                c.RA = 2149413328u;
                SoTN_main.SquareRoot0(c, m);
                c.S1 = c.V0;
                if ((int)c.S1 >= 57)
                {
                    c.S1 = 56u;
                }
                // The switch to step 4 happens once the clamped distance is under 4, but the
                // velocity below is still written this frame. SetStep_dai receives the new step in
                // A0.
                c.V0 = (int)c.S1 < 4 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A0 = 4u;
                    c.RA = 2149413368u;
                    SetStep_dai(c, m);
                }
                // ratan2 gets dy in A0 and dx in A1. Its result is sign-extended to a 16-bit angle
                // and reused for both rcos and rsin.
                c.A0 = c.S0;
                c.A1 = c.S3;
                c.RA = 2149413380u;
                SoTN_main.ratan2(c, m);
                c.S0 = (uint)(short)c.V0;
                c.A0 = c.S0;
                c.RA = 2149413396u;
                SoTN_main.rcos(c, m);
                // Unlike the tail, these products are stored unshifted as 32-bit words at offsets
                // 8 and 12. Example: speed 50 at angle 0, where rcos is 4096, stores 204800 at
                // offset 8.
                Multiply(c.S1, c.V0);
                c.A0 = c.S0;
                c.V0 = c.LO;
                ps.WriteU32(c.S2 + 8u, c.V0);
                c.RA = 2149413416u;
                SoTN_main.rsin(c, m);
                Multiply(c.S1, c.V0);
                c.V0 = c.LO;
                ps.WriteU32(c.S2 + 12u, c.V0);
            }

            // Places the entity exactly on the target point. It does not change the step, so it
            // repeats on every frame this step stays selected.
            void SnapToTarget()
            {
                c.V0 = ps.ReadU16(c.S2 + 138u);
                c.V1 = ps.ReadU16(c.S2 + 142u);
                ps.WriteU16(c.S2 + 2u, (ushort)c.V0);
                ps.WriteU16(c.S2 + 6u, (ushort)c.V1);
            }

            // Runs a substate kept at offset 46. Substate 0 runs once: through the pointer at
            // offset 172 it decrements that entity's halfword 130, clears offset 60, advances to
            // 1, and falls into the movement code in the same frame. Substate 1 only moves.
            // Substate 2 clears offset 86 and returns, and any higher value returns with no
            // effect.
            void DropSword()
            {
                c.V1 = ps.ReadU16(c.S2 + 46u);
                c.V0 = 1u;
                if (c.V1 != 1u)
                {
                    if (c.V1 != 0u)
                    {
                        c.V0 = 2u;
                        if (c.V1 == 2u)
                        {
                            ps.WriteU16(c.S2 + 86u, 0);
                        }
                        return;
                    }
                    c.S0 = ps.ReadU32(c.S2 + 172u);
                    ps.WriteU16(c.S2 + 60u, 0);
                    c.V0 = ps.ReadU16(c.S0 + 130u) - 1u;
                    ps.WriteU16(c.S0 + 130u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S2 + 46u) + 1u;
                    ps.WriteU16(c.S2 + 46u, (ushort)c.V0);
                }

                c.RA = 2149413560u;
                MoveEntity_dai(c, m);
                // Adds 8192 to the 32-bit value at offset 12 after MoveEntity_dai has already used
                // the old value, so the change shows up in motion from the next frame.
                c.V0 = ps.ReadU32(c.S2 + 12u) + 8192u;
                // Spawning happens only when the low three bits of the word at 0x8003C998 are
                // zero. Each time, PlaySfxPositional_dai gets 1618 and an entity is allocated from
                // the range 0x8007D858–0x8007EFD8. That entity is then built from this one with A0
                // = 2 and marked with 1 at its offset 48; a null allocation skips the build.
                c.V1 = ps.ReadU32(0x8003C998u) & 7u;
                ps.WriteU32(c.S2 + 12u, c.V0);
                if (c.V1 == 0u)
                {
                    c.A0 = 1618u;
                    c.RA = 2149413596u;
                    PlaySfxPositional_dai(c, m);
                    c.A0 = 0x8007D858u;
                    c.A1 = 0x8007EFD8u;
                    c.RA = 2149413612u;
                    AllocEntity_dai(c, m);
                    c.S0 = c.V0;
                    c.A0 = 2u;
                    if (c.S0 != 0u)
                    {
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 2149413636u;
                        CreateEntityFromEntity_dai(c, m);
                        c.V0 = 1u;
                        ps.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    }
                }
                // Once the signed Y at offset 6 reaches 321 or more, offset 86 is cleared and the
                // substate advances. From 1 it lands on 2, which on the next frame clears offset
                // 86 again and stops moving.
                c.V0 = (int)(short)ps.ReadU16(c.S2 + 6u) < 321 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = ps.ReadU16(c.S2 + 46u) + 1u;
                    ps.WriteU16(c.S2 + 86u, 0);
                    ps.WriteU16(c.S2 + 46u, (ushort)c.V0);
                }
            }

            // Sets bit 8 of the halfword at offset 50 of the node in S0, and DrawSealedDoor skips
            // nodes with this bit set. ShowPrim clears the same bit.
            void HidePrim()
            {
                c.V0 = ps.ReadU16(c.S0 + 50u) | 8u;
                ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
            }

            void ShowPrim()
            {
                c.V0 = ps.ReadU16(c.S0 + 50u) & 65527u;
                ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
            }

            // Writes one value to the three bytes at +4..+6 and +28..+30 of the node in S0;
            // ShadeVertices13 does the same at +16..+18 and +40..+42.
            void ShadeVertices02(uint value)
            {
                ps.WriteU8(c.S0 + 5u, (byte)value);
                ps.WriteU8(c.S0 + 6u, (byte)value);
                ps.WriteU8(c.S0 + 4u, (byte)value);
                ps.WriteU8(c.S0 + 29u, (byte)value);
                ps.WriteU8(c.S0 + 30u, (byte)value);
                ps.WriteU8(c.S0 + 28u, (byte)value);
            }

            void ShadeVertices13(uint value)
            {
                ps.WriteU8(c.S0 + 17u, (byte)value);
                ps.WriteU8(c.S0 + 18u, (byte)value);
                ps.WriteU8(c.S0 + 16u, (byte)value);
                ps.WriteU8(c.S0 + 41u, (byte)value);
                ps.WriteU8(c.S0 + 42u, (byte)value);
                ps.WriteU8(c.S0 + 40u, (byte)value);
            }

            // Reloads RA, FP and S0–S7 from a 64-byte frame at SP and pops it; every exit from
            // UpdateSealedDoor goes through here.
            void RestoreDoorFrame()
            {
                c.RA = ps.ReadU32(c.SP + 60u);
                c.FP = ps.ReadU32(c.SP + 56u);
                c.S7 = ps.ReadU32(c.SP + 52u);
                c.S6 = ps.ReadU32(c.SP + 48u);
                c.S5 = ps.ReadU32(c.SP + 44u);
                c.S4 = ps.ReadU32(c.SP + 40u);
                c.S3 = ps.ReadU32(c.SP + 36u);
                c.S2 = ps.ReadU32(c.SP + 32u);
                c.S1 = ps.ReadU32(c.SP + 28u);
                c.S0 = ps.ReadU32(c.SP + 24u);
                c.SP = c.SP + 64u;
            }

            // State is the handler address from the step table, and DoorInit can fall through into
            // the closed-door logic in the same frame. Branches that change the step leave the new
            // value in V0 and set storeStep, and that value is written to offset 44 just before
            // drawing. DoorPassThrough instead writes its step itself.
            void UpdateSealedDoor(uint state)
            {
                bool storeStep = false;

                if (state == DoorInit)
                {
                    // Sets offset 22 to 581 and offset 36 to the halfword at 0x800733FC minus 32,
                    // and adds 31 to Y at offset 6. It also stores an X shift of −4 or 4 at offset
                    // 134, chosen by bit 256 of offset 48, and adds that shift to X.
                    c.A0 = 0x8018098Cu;
                    c.RA = 2149414088u;
                    InitializeEntity_dai(c, m);
                    c.V0 = 1u;
                    ps.WriteU16(c.S1 + 84u, 0);
                    ps.WriteU16(c.S1 + 86u, (ushort)c.V0);
                    c.V1 = ps.ReadU16(0x800733FCu);
                    c.V0 = 581u;
                    ps.WriteU16(c.S1 + 22u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 6u);
                    ps.WriteU16(c.S1 + 20u, 0);
                    c.V1 = c.V1 - 32u;
                    ps.WriteU16(c.S1 + 36u, (ushort)c.V1);
                    c.V1 = ps.ReadU16(c.S1 + 48u) & 256u;
                    c.V0 = c.V0 + 31u;
                    ps.WriteU16(c.S1 + 6u, (ushort)c.V0);
                    c.V0 = c.V1 != 0u ? 0xFFFFFFFCu : 4u;
                    ps.WriteU16(c.S1 + 134u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 2u);
                    c.V1 = ps.ReadU16(c.S1 + 134u);
                    c.A0 = 4u;
                    c.V0 = c.V0 + c.V1;
                    ps.WriteU16(c.S1 + 2u, (ushort)c.V0);
                    // Calls the function pointer held at 0x8003C7B8 with A0 = A1 = 4 and keeps its
                    // sign-extended result at offset 100 as the node index. On −1 the entity is
                    // passed to the guest routine at 0x801C93A0 and the frame ends without
                    // drawing.
                    c.V0 = ps.ReadU32(0x8003C7B8u);
                    c.A1 = 4u;
                    c.RA = 2149414208u;
                    Call(c.V0);
                    c.V0 = (uint)(short)c.V0;
                    c.V1 = uint.MaxValue;
                    ps.WriteU32(c.S1 + 100u, c.V0);
                    if (c.V0 == c.V1)
                    {
                        c.A0 = c.S1;
                        c.RA = 2149414236u;
                        Call(0x801C93A0u);
                        RestoreDoorFrame();
                        return;
                    }

                    // The first node is DoorPrims + 52 × index, and bit 0x800000 of offset 52 is
                    // set. T0 and A3 bound a vertical span around the Y from before the +31.
                    // Example: a Y of 100 becomes 131, which gives T0 = 100 and A3 = 162.
                    c.V1 = ps.ReadU32(c.S1 + 100u);
                    c.T1 = 0x801822A8u;
                    c.V0 = c.V1 * 52u;
                    c.V1 = DoorPrims;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = ps.ReadU32(c.S1 + 52u) | 0x800000u;
                    c.V1 = ps.ReadU16(c.S1 + 6u);
                    c.S2 = 0u;
                    ps.WriteU32(c.S1 + 52u, c.V0);
                    c.V0 = ps.ReadU32(c.S0);
                    c.T0 = c.V1 - 31u;
                    if (c.V0 != 0u)
                    {
                        c.A3 = c.V1 + 31u;
                        c.T2 = 127u;
                        c.A2 = c.T1 + 7u;
                        // Loops over every node whose link word is nonzero, so the last node (link
                        // 0) is left for the separate setup after the loop. Each pass copies one
                        // 8-byte row of the table at 0x801822A8 into the node's bytes 12/24/36/48
                        // and 13/25/37/49, with T1 and A2 both advancing by 8 per node.
                        while (true)
                        {
                            Poll();
                            c.V0 = ps.ReadU8(c.T1);
                            ps.WriteU8(c.S0 + 12u, (byte)c.V0);
                            c.V0 = ps.ReadU8(c.A2 - 6u);
                            ps.WriteU8(c.S0 + 24u, (byte)c.V0);
                            c.V0 = ps.ReadU8(c.A2 - 5u);
                            ps.WriteU8(c.S0 + 36u, (byte)c.V0);
                            c.V0 = ps.ReadU8(c.A2 - 4u);
                            ps.WriteU8(c.S0 + 48u, (byte)c.V0);
                            c.V0 = ps.ReadU8(c.A2 - 3u);
                            ps.WriteU8(c.S0 + 13u, (byte)c.V0);
                            c.V0 = ps.ReadU8(c.A2 - 2u);
                            ps.WriteU8(c.S0 + 25u, (byte)c.V0);
                            c.V0 = ps.ReadU8(c.A2 - 1u);
                            ps.WriteU8(c.S0 + 37u, (byte)c.V0);
                            c.V1 = ps.ReadU8(c.A2);
                            ps.WriteU16(c.S0 + 26u, 21);
                            ps.WriteU16(c.S0 + 14u, 580);
                            ps.WriteU8(c.S0 + 49u, (byte)c.V1);
                            c.V0 = ps.ReadU16(0x800733FCu);
                            ps.WriteU16(c.S0 + 22u, (ushort)c.T0);
                            ps.WriteU16(c.S0 + 10u, (ushort)c.T0);
                            ps.WriteU16(c.S0 + 46u, (ushort)c.A3);
                            ps.WriteU16(c.S0 + 34u, (ushort)c.A3);
                            c.V0 = c.V0 - 32u;
                            ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
                            // Puts 127 in bytes 4–6, then copies that whole word to +16, +28 and
                            // +40 so all four byte groups match. Setting +50 to 6 leaves bit 8
                            // clear, so the node starts visible.
                            ps.WriteU8(c.S0 + 5u, (byte)c.T2);
                            ps.WriteU8(c.S0 + 6u, (byte)c.T2);
                            ps.WriteU8(c.S0 + 4u, (byte)c.T2);
                            c.V1 = ps.ReadU32(c.S0 + 4u);
                            c.A0 = ps.ReadU32(c.S0 + 4u);
                            c.A1 = ps.ReadU32(c.S0 + 4u);
                            ps.WriteU16(c.S0 + 50u, 6);
                            ps.WriteU32(c.S0 + 16u, c.V1);
                            ps.WriteU32(c.S0 + 28u, c.A0);
                            ps.WriteU32(c.S0 + 40u, c.A1);
                            // Node 2 is hidden when bit 256 of offset 48 is clear and node 1 when
                            // it is set, so only one of the two stays visible for a given flag.
                            if (c.S2 == 2u)
                            {
                                c.V0 = ps.ReadU16(c.S1 + 48u) & 256u;
                                if (c.V0 == 0u)
                                {
                                    HidePrim();
                                }
                            }
                            c.V0 = 1u;
                            c.A2 = c.A2 + 8u;
                            if (c.S2 == c.V0)
                            {
                                c.V0 = ps.ReadU16(c.S1 + 48u) & 256u;
                                if (c.V0 != 0u)
                                {
                                    HidePrim();
                                }
                            }
                            c.S2 = c.S2 + 1u;
                            c.S0 = ps.ReadU32(c.S0);
                            c.V0 = ps.ReadU32(c.S0);
                            if (c.V0 == 0u)
                            {
                                break;
                            }
                            c.T1 = c.T1 + 8u;
                        }
                        c.T1 = c.T1 + 8u;
                    }

                    // The last node is set up on its own: fixed bytes 64/80/0/72, offset 14 taken
                    // from the entity's offset 22, an X span of ±8 and a Y span of ±36 around the
                    // entity, +38 = 170 and +50 = 51.
                    ps.WriteU16(c.S0 + 26u, 21);
                    c.V1 = ps.ReadU16(c.S1 + 22u);
                    ps.WriteU8(c.S0 + 36u, 64);
                    ps.WriteU8(c.S0 + 12u, 64);
                    ps.WriteU8(c.S0 + 48u, 80);
                    ps.WriteU8(c.S0 + 24u, 80);
                    ps.WriteU8(c.S0 + 25u, 0);
                    ps.WriteU8(c.S0 + 13u, 0);
                    ps.WriteU8(c.S0 + 49u, 72);
                    ps.WriteU8(c.S0 + 37u, 72);
                    ps.WriteU16(c.S0 + 14u, (ushort)c.V1);
                    c.V0 = ps.ReadU16(c.S1 + 2u) - 8u;
                    ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 2u) + 8u;
                    ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 6u) - 36u;
                    c.A0 = c.S1;
                    ps.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 10u, (ushort)c.V0);
                    c.V1 = ps.ReadU16(c.S1 + 6u) + 36u;
                    ps.WriteU16(c.S0 + 38u, 170);
                    c.V0 = 51u;
                    ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 46u, (ushort)c.V1);
                    ps.WriteU16(c.S0 + 34u, (ushort)c.V1);
                    c.RA = 2149414820u;
                    // If the player is near at spawn, offset 132 starts at the opening target
                    // (4096, or 2048 with bit 256), and 0x80072EFC, 0x800733E4 and 0x80072EF4 get
                    // 24, 0 and 0. Offset 86 is then cleared and the step becomes 4. Otherwise the
                    // closed-door logic runs in this same frame.
                    SealedDoorIsNearPlayer_dai(c, m);
                    c.A0 = c.S1;
                    if (c.V0 != 0u)
                    {
                        c.V0 = ps.ReadU16(c.S1 + 48u) & 256u;
                        ps.WriteU16(c.S1 + 132u, c.V0 != 0u ? (ushort)2048 : (ushort)4096);
                        c.At = 0x80070000u;
                        ps.WriteU32(0x80072EFCu, 24u);
                        ps.WriteU32(0x800733E4u, 0u);
                        ps.WriteU32(0x80072EF4u, 0u);
                        ps.WriteU16(c.S1 + 86u, 0);
                        c.V0 = 4u;
                        storeStep = true;
                    }
                    else
                    {
                        state = DoorClosed;
                    }
                }

                if (state == DoorClosed)
                {
                    storeStep = UpdateClosedDoor();
                }
                else if (state == DoorOpening)
                {
                    // Each frame moves offset 132 by 32 toward 4096 (bit 256 clear) or 2048 (bit
                    // set), clamping any overshoot, and reaching the target advances the step.
                    // Example: starting from 3072 it takes 1024 / 32 = 32 frames.
                    c.V0 = 24u;
                    c.At = 0x80070000u;
                    ps.WriteU32(0x80072EF4u, 0u);
                    ps.WriteU32(0x80072EFCu, c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 48u) & 256u;
                    uint target;
                    bool reached;
                    if (c.V0 == 0u)
                    {
                        target = 4096u;
                        c.V0 = ps.ReadU16(c.S1 + 132u) + 32u;
                        ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                        reached = (short)c.V0 >= 4096;
                    }
                    else
                    {
                        target = 2048u;
                        c.V0 = ps.ReadU16(c.S1 + 132u) - 32u;
                        ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                        reached = (short)c.V0 <= 2048;
                    }
                    c.V0 = target;
                    if (reached)
                    {
                        ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                    }
                    c.V1 = (uint)(short)ps.ReadU16(c.S1 + 132u);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = ps.ReadU16(c.S1 + 44u) + 1u;
                        storeStep = true;
                    }
                }
                else if (state == DoorWaitControl)
                {
                    // Waits until the signed word at 0x80072EFC drops below 4, returning without
                    // drawing until then. After that, 0x80072EF4 gets 32768 or 8192 according to
                    // byte 136, 0x80072EFC gets 3, and the step advances.
                    c.V0 = (int)ps.ReadU32(0x80072EFCu) < 4 ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        RestoreDoorFrame();
                        return;
                    }
                    c.V0 = ps.ReadU8(c.S1 + 136u) != 0 ? 32768u : 8192u;
                    c.At = 0x80070000u;
                    ps.WriteU32(0x80072EF4u, c.V0);
                    c.V0 = 3u;
                    ps.WriteU32(0x80072EFCu, c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 44u) + 1u;
                    storeStep = true;
                }
                else if (state == DoorPassThrough)
                {
                    // Writes 32768 or 8192 and 4 to the same two words every frame. Once
                    // SealedDoorIsNearPlayer_dai returns zero, it calls the pointer at 0x8003C7DC
                    // with 1602, advances the step directly and clears 0x80072EFC through S0.
                    c.V0 = ps.ReadU8(c.S1 + 136u) != 0 ? 32768u : 8192u;
                    c.At = 0x80070000u;
                    ps.WriteU32(0x80072EF4u, c.V0);
                    c.S0 = 0x80072EFCu;
                    c.V0 = 4u;
                    ps.WriteU32(c.S0, c.V0);
                    c.A0 = c.S1;
                    c.RA = 2149415840u;
                    SealedDoorIsNearPlayer_dai(c, m);
                    if (c.V0 == 0u)
                    {
                        c.V0 = ps.ReadU32(0x8003C7DCu);
                        c.A0 = 1602u;
                        c.RA = 2149415868u;
                        Call(c.V0);
                        c.V0 = ps.ReadU16(c.S1 + 44u) + 1u;
                        ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
                        ps.WriteU32(c.S0, 0u);
                    }
                }
                else if (state == DoorClosing)
                {
                    // Mirror of DoorOpening, moving toward 3072 from either side, and any value
                    // that steps past 3072 is clamped to it. Example: from 4096 with bit 256
                    // clear, 32 frames of −32 reach 3072.
                    c.V0 = 4u;
                    c.At = 0x80070000u;
                    ps.WriteU32(0x80072EF4u, 0u);
                    ps.WriteU32(0x80072EFCu, c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 48u) & 256u;
                    bool reached;
                    if (c.V0 == 0u)
                    {
                        c.V0 = ps.ReadU16(c.S1 + 132u) - 32u;
                        ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                        reached = (short)c.V0 < 3073;
                    }
                    else
                    {
                        c.V0 = ps.ReadU16(c.S1 + 132u) + 32u;
                        ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                        reached = (short)c.V0 >= 3072;
                    }
                    c.V0 = 3072u;
                    if (reached)
                    {
                        ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
                    }
                    c.V1 = (uint)(short)ps.ReadU16(c.S1 + 132u);
                    if (c.V1 == c.V0)
                    {
                        // Once at 3072, this walks every node including the last, because the loop
                        // stops on a null link rather than a null next link. It hides each node,
                        // except that the first stays visible when bit 4096 of offset 48 is set.
                        // Offset 86 becomes 1, and since V0 is 1 the step is also set to 1.
                        c.V0 = ps.ReadU32(c.S1 + 100u);
                        c.V1 = c.V0 * 52u;
                        c.V0 = DoorPrims;
                        c.S0 = c.V1 + c.V0;
                        c.S2 = 0u;
                        if (c.S0 != 0u)
                        {
                            while (true)
                            {
                                Poll();
                                c.V0 = ps.ReadU16(c.S1 + 48u) & 4096u;
                                if (c.V0 == 0u || c.S2 != 0u)
                                {
                                    HidePrim();
                                }
                                c.S0 = ps.ReadU32(c.S0);
                                if (c.S0 == 0u)
                                {
                                    break;
                                }
                                c.S2 = c.S2 + 1u;
                            }
                            c.S2 = c.S2 + 1u;
                        }
                        c.V0 = 1u;
                        ps.WriteU16(c.S1 + 86u, (ushort)c.V0);
                        storeStep = true;
                    }
                }

                // Applied before DrawSealedDoor, which reads offset 44 to decide whether to make
                // its two pointer calls.
                if (storeStep)
                {
                    ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
                }
                DrawSealedDoor();
                RestoreDoorFrame();
            }

            // Runs GetPlayerCollisionWith_dai with 8, 32 and 5, pins the angle at 3072, keeps the
            // first node visible and hides the others except the last, which gets +50 = 51. It
            // does not try to open when GetSideToPlayer_dai equals the halfword at 0x800733EC.
            // Otherwise it tries when the halfword at 0x80073404 is 1, or when it is 25 and the
            // word at 0x8003C9A0 is nonzero. The return value says whether V0 should be stored as
            // the step.
            bool UpdateClosedDoor()
            {
                c.A0 = c.S1;
                c.A1 = 8u;
                c.A2 = 32u;
                c.A3 = 5u;
                c.RA = 2149414936u;
                GetPlayerCollisionWith_dai(c, m);
                c.V1 = ps.ReadU32(c.S1 + 100u);
                ps.WriteU16(c.S1 + 132u, 3072);
                c.V0 = c.V1 * 52u;
                c.V1 = DoorPrims;
                c.S0 = c.V0 + c.V1;
                c.V0 = ps.ReadU32(c.S0);
                c.S2 = 0u;
                if (c.V0 != 0u)
                {
                    c.V1 = 6u;
                    while (true)
                    {
                        Poll();
                        if (c.S2 != 0u)
                        {
                            HidePrim();
                        }
                        else
                        {
                            ps.WriteU16(c.S0 + 50u, (ushort)c.V1);
                        }
                        c.S0 = ps.ReadU32(c.S0);
                        c.V0 = ps.ReadU32(c.S0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.S2 = c.S2 + 1u;
                    }
                    c.S2 = c.S2 + 1u;
                }
                c.V0 = 51u;
                ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.S0 = ps.ReadU16(0x800733ECu);
                c.RA = 2149415080u;
                GetSideToPlayer_dai(c, m);
                if (c.S0 == c.V0)
                {
                    c.V0 = 25u;
                    return false;
                }
                c.V1 = ps.ReadU16(0x80073404u);
                bool wantsOpen;
                if (c.V1 == 25u)
                {
                    c.V0 = ps.ReadU32(0x8003C9A0u);
                    wantsOpen = c.V0 != 0u;
                }
                else
                {
                    wantsOpen = c.V1 == 1u;
                }
                c.V0 = 1u;
                if (!wantsOpen)
                {
                    return false;
                }
                return TryOpenDoor();
            }

            // Returns false, leaving the step unchanged, when the player is not near. If bit 2 of
            // the byte at 0x80097974 is clear, it spawns one entity built with A0 = 14, placed at
            // 128,176 and with offset 124 set to 0x80182300. It then sets byte 137 so later frames
            // skip the spawn while that byte stays set.
            bool TryOpenDoor()
            {
                c.A0 = c.S1;
                c.RA = 2149415144u;
                SealedDoorIsNearPlayer_dai(c, m);
                if (c.V0 == 0u)
                {
                    return false;
                }
                c.V0 = ps.ReadU8(0x80097974u) & 2u;
                if (c.V0 == 0u)
                {
                    c.V0 = ps.ReadU8(c.S1 + 137u);
                    if (c.V0 != 0u)
                    {
                        return false;
                    }
                    c.A0 = 0x8007D858u;
                    c.A1 = 0x8007EFD8u;
                    c.RA = 2149415208u;
                    AllocEntity_dai(c, m);
                    c.S0 = c.V0;
                    c.A0 = 14u;
                    if (c.S0 == 0u)
                    {
                        return false;
                    }
                    c.A1 = c.S0;
                    c.V0 = 1u;
                    ps.WriteU8(c.S1 + 137u, (byte)c.V0);
                    c.RA = 2149415236u;
                    CreateEntityFromCurrentEntity_dai(c, m);
                    ps.WriteU16(c.S0 + 2u, 128);
                    ps.WriteU16(c.S0 + 6u, 176);
                    c.V0 = 0x80182300u;
                    ps.WriteU32(c.S0 + 124u, c.V0);
                    return false;
                }

                // Opening path: walks every node and shows node 0, node 1 when bit 256 is clear
                // and node 2 when it is set, which reverses what DoorInit hid. Offset 86 is
                // cleared, and 0x80072EF4 and 0x80072EFC get 0 and 2. Byte 136, which the later
                // states use to choose between 32768 and 8192, gets the inverted low bit of
                // GetSideToPlayer_dai.
                c.V0 = ps.ReadU32(c.S1 + 100u);
                c.V1 = c.V0 * 52u;
                c.V0 = DoorPrims;
                c.S0 = c.V1 + c.V0;
                c.S2 = 0u;
                if (c.S0 != 0u)
                {
                    c.A0 = 1u;
                    c.V1 = 2u;
                    while (true)
                    {
                        Poll();
                        if (c.S2 == c.A0)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 48u) & 256u;
                            if (c.V0 == 0u)
                            {
                                ShowPrim();
                            }
                        }
                        if (c.S2 == c.V1)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 48u) & 256u;
                            if (c.V0 != 0u)
                            {
                                ShowPrim();
                            }
                        }
                        if (c.S2 == 0u)
                        {
                            ShowPrim();
                        }
                        c.S0 = ps.ReadU32(c.S0);
                        if (c.S0 == 0u)
                        {
                            break;
                        }
                        c.S2 = c.S2 + 1u;
                    }
                    c.S2 = c.S2 + 1u;
                }
                c.V0 = 2u;
                ps.WriteU16(c.S1 + 86u, 0);
                c.At = 0x80070000u;
                ps.WriteU32(0x80072EF4u, 0u);
                ps.WriteU32(0x80072EFCu, c.V0);
                c.RA = 2149415484u;
                GetSideToPlayer_dai(c, m);
                c.V0 = (c.V0 & 1u) ^ 1u;
                ps.WriteU8(c.S1 + 136u, (byte)c.V0);
                c.V0 = ps.ReadU32(0x8003C7DCu);
                c.A0 = 1602u;
                c.RA = 2149415516u;
                Call(c.V0);
                // Left in V0 for UpdateSealedDoor to store once this returns true.
                c.V0 = ps.ReadU16(c.S1 + 44u) + 1u;
                return true;
            }

            // Unless the step is 1, calls the pointers at 0x8003C820 with (1, 32) and 0x8003C824
            // with (1, 1). S4 is the fixed X edge: X minus offset 134, then −1 with bit 256 set or
            // +1 without it. Example: X 200 and offset 134 of 4 with the bit clear give 197.
            void DrawSealedDoor()
            {
                c.V1 = ps.ReadU16(c.S1 + 44u);
                c.V0 = 1u;
                c.A0 = 1u;
                if (c.V1 != c.V0)
                {
                    c.V0 = ps.ReadU32(0x8003C820u);
                    c.A1 = 32u;
                    c.RA = 2149416188u;
                    Call(c.V0);
                    c.A0 = 1u;
                    c.V0 = ps.ReadU32(0x8003C824u);
                    c.A1 = 1u;
                    c.RA = 2149416212u;
                    Call(c.V0);
                }
                c.A0 = ps.ReadU16(c.S1 + 2u);
                c.V1 = ps.ReadU16(c.S1 + 134u);
                c.V0 = ps.ReadU16(c.S1 + 48u) & 256u;
                c.A0 = c.A0 - c.V1;
                c.S4 = c.V0 != 0u ? c.A0 - 1u : c.A0 + 1u;

                c.V1 = ps.ReadU32(c.S1 + 100u);
                c.V0 = c.V1 * 52u;
                c.V1 = DoorPrims;
                c.S0 = c.V0 + c.V1;
                c.V0 = ps.ReadU32(c.S0);
                c.V1 = ps.ReadU16(c.S1 + 132u);
                c.S2 = 0u;
                if (c.V0 != 0u)
                {
                    // Shared swing values: S3 is the signed angle, the slot at SP+16 holds whether
                    // S3 is below 3585, and FP = (angle & 1023) >> 4 runs 0–63 within each quarter
                    // turn, with S6 = FP and S5 = FP + 63. Example: 3584 gives FP 32 and S5 95.
                    // The loop covers every node except the last and skips hidden ones.
                    c.V0 = c.V1 << 16;
                    c.S3 = (uint)((int)c.V0 >> 16);
                    c.T3 = (int)c.S3 < 3585 ? 1u : 0u;
                    ps.WriteU32(c.SP + 16u, c.T3);
                    c.V0 = c.V1 & 1023u;
                    c.FP = c.V0 >> 4;
                    c.S6 = c.FP;
                    c.S5 = c.FP + 63u;
                    while (true)
                    {
                        Poll();
                        c.V0 = ps.ReadU16(c.S0 + 50u) & 8u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 48u) & 256u;
                            if (c.V0 == 0u)
                            {
                                SwingPanelForward();
                            }
                            else
                            {
                                SwingPanelBackward();
                            }
                        }
                        c.S0 = ps.ReadU32(c.S0);
                        c.V0 = ps.ReadU32(c.S0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.S2 = c.S2 + 1u;
                    }
                    c.S2 = c.S2 + 1u;
                }

                // The last node gets +50 = 51 while offset 86 is nonzero and 10 otherwise, and it
                // copies the entity's offset 22 into +14.
                c.V0 = (short)ps.ReadU16(c.S1 + 86u) != 0 ? 51u : 10u;
                ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 22u);
                ps.WriteU16(c.S0 + 14u, (ushort)c.V0);
                // Offset 130 rises by 32 per frame and is negated once it reaches 897 or more, so
                // it cycles −928, −896 … 896, then 928 becomes −928. Offset 22 becomes 581 +
                // |offset 130| >> 8, which cycles through 581–584.
                c.V0 = ps.ReadU16(c.S1 + 130u);
                c.V1 = c.V0 + 32u;
                c.V0 = (int)(short)c.V1 < 897 ? 1u : 0u;
                ps.WriteU16(c.S1 + 130u, (ushort)c.V1);
                if (c.V0 == 0u)
                {
                    c.V0 = 0u - c.V1;
                    ps.WriteU16(c.S1 + 130u, (ushort)c.V0);
                }
                c.V0 = (uint)(short)ps.ReadU16(c.S1 + 130u);
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0u - c.V0;
                }
                c.V0 = (uint)((int)c.V0 >> 8) + 581u;
                ps.WriteU16(c.S1 + 22u, (ushort)c.V0);

                // Collision tiles: the closed set starts 8 bytes into each row.
                c.V0 = (uint)(short)ps.ReadU16(c.S1 + 86u);
                c.A0 = ps.ReadU8(c.S1 + 48u);
                uint tileOffset = c.V0 != 0u ? 0u : 8u;
                c.S2 = 0u;
                // Writes four tile values down one column, at Y −24, −8, +8 and +24 from the
                // entity, taken from the 16-byte row of the table at 0x801822C0 chosen by byte 48.
                // Each coordinate plus its offset from 0x8007308E or 0x80073092 is sign-extended
                // from 16 bits and shifted right by 4, which is a floor divide by 16.
                c.A3 = 0x8007308Eu;
                c.V1 = 0x801822C0u;
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                c.A1 = 0xFFFFFFE8u;
                while (true)
                {
                    Poll();
                    c.V0 = ps.ReadU16(c.S1 + 6u);
                    c.V1 = ps.ReadU16(c.A3 + 4u);
                    c.V0 = c.V0 + c.A1 + c.V1;
                    c.V0 = (uint)((int)(c.V0 << 16) >> 20);
                    c.V1 = ps.ReadU32(c.A3 + 22u);
                    Multiply(c.V0, c.V1);
                    c.A0 = ps.ReadU16(c.A2 + tileOffset);
                    c.A2 = c.A2 + 2u;
                    c.S2 = c.S2 + 1u;
                    c.S4 = ps.ReadU16(c.S1 + 2u);
                    c.V1 = ps.ReadU16(c.A3);
                    c.V1 = (uint)((int)((c.S4 + c.V1) << 16) >> 20);
                    // The index is column + 16 × row × (word at 0x8007308E + 22), and the value is
                    // written as a halfword at 2 × index plus the word at 0x80073084. Example: Y
                    // 100 with a zero offset gives row (100 − 24) >> 4 = 4 on the first pass.
                    c.V0 = c.V1 + (c.LO << 4);
                    c.V1 = ps.ReadU32(0x80073084u);
                    c.V0 = (c.V0 << 1) + c.V1;
                    ps.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = (int)c.S2 < 4 ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A1 = c.A1 + 16u;
                }
                c.A1 = c.A1 + 16u;
            }

            // Node 0 computes its far X edge S7 = S4 + 2·(rcos(angle) >> 8) and its second edge by
            // subtracting (3·(rsin >> 4)) >> 7. Later nodes reuse whatever S7 node 0 left.
            // Example: at 3072, rcos 0 and rsin −4096 give edges at S4 and S4 + 6; at 4096 they
            // are S4 + 32 and, by the 3969 rule, S4 + 33.
            void SwingPanelForward()
            {
                c.V0 = 4096u;
                if (c.S2 != 0u)
                {
                    ps.WriteU16(c.S0 + 32u, (ushort)c.S4);
                    ps.WriteU16(c.S0 + 8u, (ushort)c.S4);
                    ps.WriteU16(c.S0 + 44u, (ushort)c.S7);
                    ps.WriteU16(c.S0 + 20u, (ushort)c.S7);
                    if (c.S3 == c.V0)
                    {
                        c.V0 = 63u;
                        ShadeVertices02(c.V0);
                    }
                    else
                    {
                        ShadeVertices02(c.S6);
                    }
                    return;
                }
                c.A0 = c.S3;
                c.RA = 2149416396u;
                SoTN_main.rcos(c, m);
                c.S7 = c.S4 + ((uint)((int)c.V0 >> 8) << 1);
                c.V0 = c.S7;
                c.A0 = c.S3;
                ps.WriteU16(c.S0 + 32u, (ushort)c.S7);
                ps.WriteU16(c.S0 + 8u, (ushort)c.S7);
                c.RA = 2149416428u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = (c.V0 << 1) + c.V0;
                c.V0 = ps.ReadU16(c.S0 + 8u);
                c.V1 = (uint)((int)c.V1 >> 7);
                c.V0 = c.V0 - c.V1;
                ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
                if ((int)c.S3 >= 3969)
                {
                    c.V0 = ps.ReadU16(c.S0 + 8u) + 1u;
                    ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
                }
                c.T3 = ps.ReadU32(c.SP + 16u);
                // Bytes 12/36 and 24/48 take 3 and 13 while the angle is below 3585, otherwise 4
                // and 12. Bytes 16–18 and 40–42 get 63 at exactly 4096, otherwise 127 − FP.
                c.V0 = c.T3 != 0u ? 3u : 4u;
                ps.WriteU8(c.S0 + 36u, (byte)c.V0);
                ps.WriteU8(c.S0 + 12u, (byte)c.V0);
                c.V0 = c.T3 != 0u ? 13u : 12u;
                ps.WriteU8(c.S0 + 48u, (byte)c.V0);
                ps.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V0 = c.S3 == 4096u ? 63u : 127u - c.FP;
                ShadeVertices13(c.V0);
            }

            // Mirror for bit 256 set: node 0 puts S7 at +44/+20 and builds its other edge by
            // adding the scaled rsin, which is pulled to S7 − 1 below 2176. Later nodes span S7 −
            // 1 to S4. Example: at 2048, rcos −4096 gives S7 = S4 − 32, and rsin 0 leaves the
            // other edge at S7 before it becomes S4 − 33.
            void SwingPanelBackward()
            {
                c.V0 = c.S7 - 1u;
                if (c.S2 != 0u)
                {
                    ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    c.V0 = 2048u;
                    ps.WriteU16(c.S0 + 44u, (ushort)c.S4);
                    ps.WriteU16(c.S0 + 20u, (ushort)c.S4);
                    c.V0 = c.S3 == c.V0 ? 63u : 63u - c.FP;
                    ShadeVertices13(c.V0);
                    return;
                }
                c.A0 = c.S3;
                c.RA = 2149416640u;
                SoTN_main.rcos(c, m);
                c.S7 = c.S4 + ((uint)((int)c.V0 >> 8) << 1);
                c.V0 = c.S7;
                c.A0 = c.S3;
                ps.WriteU16(c.S0 + 44u, (ushort)c.S7);
                ps.WriteU16(c.S0 + 20u, (ushort)c.S7);
                c.RA = 2149416672u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = (c.V0 << 1) + c.V0;
                c.V0 = ps.ReadU16(c.S0 + 20u);
                c.V1 = (uint)((int)c.V1 >> 7);
                c.V0 = c.V0 + c.V1;
                ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
                ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
                if ((int)c.S3 < 2176)
                {
                    c.V0 = ps.ReadU16(c.S0 + 20u) - 1u;
                    ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
                }
                // Below 2560 the byte pairs take 4 and 12, and from 2561 up they take 3 and 13. At
                // exactly 2560 neither write runs, so the node keeps its previous bytes.
                if ((int)c.S3 < 2560)
                {
                    ps.WriteU8(c.S0 + 36u, 4);
                    ps.WriteU8(c.S0 + 12u, 4);
                    ps.WriteU8(c.S0 + 48u, 12);
                    ps.WriteU8(c.S0 + 24u, 12);
                }
                if ((int)c.S3 >= 2561)
                {
                    ps.WriteU8(c.S0 + 36u, 3);
                    ps.WriteU8(c.S0 + 12u, 3);
                    ps.WriteU8(c.S0 + 48u, 13);
                    ps.WriteU8(c.S0 + 24u, 13);
                }
                // Bytes 4–6 and 28–30 get 127 at exactly 2048, otherwise S5 = FP + 63.
                c.V0 = 127u;
                ShadeVertices02(c.S3 == 2048u ? c.V0 : c.S5);
            }
        }
    }
}
