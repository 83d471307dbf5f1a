/*
 * Runs one frame of a dropped-item entity whose record address arrives in A0 and stays in S0 for
 * the whole call. It first animates the entity, forces hit drops into the collect step and
 * refreshes the value at offset 22, then routes the step at offset 44 through an eight-word table
 * whose values are matched to local step routines. S1 carries the drop kind into every step, and
 * collision probes write results to the SP+16 scratch area, which the steps read back. Prize steps
 * fall through to the shared epilogue, while equipment steps end in RestoreEquipFrame and return
 * at once.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using Dispatcher = ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled;

public static partial class SoTN_bo5
{
    // Prize drop entity update. The step jump table also reaches steps whose
    // code restores a 96-byte frame on exit (equipment drops).
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AB9EC_bo5(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Primitive records are 52 bytes each; every step finds its primitive as PrimBase + index
        // * 52, with the index kept at entity offset 100.
        const uint PrimBase = 0x80080000u + 28652u;
        // Table of 32 halfword icon slots in which zero means free; EquipRest reaches the same
        // table through an inline 0x801B0000 + 22000 address.
        const uint SlotTable = 0x801B0000u + 22000u;

        // The 88-byte frame keeps S0, S1 and RA at 72..80; bytes from 16 up receive probe results,
        // and the halfword at SP+40 is later added to Y when landing.
        c.SP = c.SP - 88u;
        mem.WriteU32(c.SP + 72u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 80u, c.RA);
        mem.WriteU32(c.SP + 76u, c.S1);
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        // The top bit of the kind field is stripped here but tested separately in the rest steps,
        // so a stored 0x8003 gives kind 3.
        c.S1 = c.V0 & 0x7FFFu;
        // Step 0 skips animation; otherwise the animation pointer comes from a word table indexed
        // by kind * 4.
        if (c.V1 != 0u)
        {
            c.V0 = c.S1 << 2;
            c.At = 0x80180000u + c.V0;
            c.A0 = mem.ReadU32(c.At + 5416u);
            c.A1 = c.S0;
            c.RA = 2149235244u;
            BO5_AnimateEntity(c, m);
        }

        // A hit during steps 2..4 moves the drop straight to the collect step.
        if (mem.ReadU16(c.S0 + 44u) - 2u < 3u)
        {
            c.V0 = 5u;
            // The byte at offset 72 triggers the jump; the unsigned subtraction above wraps for
            // steps 0 and 1 (1 - 2 = 0xFFFFFFFF), so only steps 2, 3 and 4 pass.
            if (mem.ReadU8(c.S0 + 72u) != 0u)
                mem.WriteU16(c.S0 + 44u, 5);
        }

        // Offset 22 is cleared every frame and set to 33119 only when this counter is at least 24,
        // bit 1 of the global word is clear and the raw kind field is not 1 (a stored 0x8001 still
        // counts as not 1).
        bool highCounter = mem.ReadU8(c.S0 + 109u) >= 24u;
        mem.WriteU16(c.S0 + 22u, 0);
        if (highCounter && (mem.ReadU32(0x80040000u - 14140u) & 2u) == 0u)
        {
            c.V1 = mem.ReadU16(c.S0 + 48u);
            if (c.V1 != 1u)
                mem.WriteU16(c.S0 + 22u, 33119);
        }

        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V1 << 2;
        // Steps 8 and above skip the table and go straight to the epilogue; otherwise the table
        // word is read at step * 4, so step 3 reads offset 12.
        if (c.V1 < 8u)
        {
            c.At = 0x801A0000u + c.V0;
            c.V0 = mem.ReadU32(c.At - 1584u);
            // A table value not listed below goes to Dispatcher.Call, and this method then returns
            // without running the epilogue below.
            switch (c.V0)
            {
                case 2149235396u: StepInit(); break;
                case 2149235544u: StepSpawn(); break;
                case 2149235712u: StepFall(); break;
                case 2149236020u: StepRest(); break;
                case 2149236116u: StepVanish(); break;
                case 2149236172u: StepCollect(); break;
                case 2149236340u: StepPrimEffect(); break;
                // Equipment routines return directly because each ends by restoring its own frame
                // through RestoreEquipFrame.
                case 2149237888u: EquipInit(); return;
                case 2149237976u: EquipSpawn(); return;
                case 2149238528u: EquipFall(); return;
                case 2149238756u: EquipRest(); return;
                case 2149238864u: EquipVanish(); return;
                case 2149238976u: EquipCollect(); return;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        // Undoes the prologue in reverse; every prize step reaches this point after its break.
        c.RA = mem.ReadU32(c.SP + 80u);
        c.S1 = mem.ReadU32(c.SP + 76u);
        c.S0 = mem.ReadU32(c.SP + 72u);
        c.SP = c.SP + 88u;
        return;

        // ---- shared helpers ----

        void ProbeCollision(int yOffset, uint returnAddress)
        {
            // Passes the entity's X and sign-extended Y plus yOffset, with A2 pointing the callee
            // at the SP+16 result word; with Y = 100 and yOffset = 7 the probe is at 107.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.A1 = (uint)((short)mem.ReadU16(c.S0 + 6u) + yOffset);
            c.V0 = mem.ReadU32(0x80040000u - 14404u);
            c.RA = returnAddress;
            Dispatcher.Call(c, m, c.V0);
        }

        void SetDropFlag(uint flagIndex)
        {
            // Flag indexes are 1-based: index 10 becomes 9, giving byte 9 >> 3 = 1 and mask 1 <<
            // (9 & 7) = 2; the shift by 16 then 19 sign-extends the 16-bit value before dividing
            // by eight.
            c.A0 = flagIndex - 1u;
            c.A1 = (uint)((int)(c.A0 << 16) >> 19);
            c.A0 = c.A0 & 7u;
            c.V0 = 1u << (int)c.A0;
            c.At = 0x80040000u + c.A1;
            c.V1 = mem.ReadU8(c.At - 16484u) | c.V0;
            mem.WriteU8(c.At - 16484u, (byte)c.V1);
        }

        bool MatchesStageDrop()
        {
            // The global word is doubled to index a halfword table, so a value of 3 reads offset
            // 6; the entry must equal the current kind in S1.
            c.V0 = mem.ReadU32(0x80090000u + 31740u) << 1;
            c.At = 0x80180000u + c.V0;
            c.V0 = mem.ReadU16(c.At + 5316u);
            return c.S1 == c.V0;
        }

        uint AllocatePrim(uint returnAddress)
        {
            // The result is sign-extended from 16 bits, so callers treat uint.MaxValue (a 16-bit
            // -1) as no primitive.
            c.A0 = 4u;
            c.A1 = 1u;
            c.V0 = mem.ReadU32(0x80040000u - 14408u);
            c.RA = returnAddress;
            Dispatcher.Call(c, m, c.V0);
            return (uint)(short)c.V0;
        }

        bool CountDown()
        {
            // V0 keeps the decremented value for the callers' blink tests; 1 becomes 0 and returns
            // true, while 0 wraps to 255 and returns false.
            c.V0 = mem.ReadU8(c.S0 + 128u) - 1u;
            mem.WriteU8(c.S0 + 128u, (byte)c.V0);
            return (c.V0 & 0xFFu) == 0u;
        }

        void FallAndProbe(uint raProbeUp, uint raMove, uint raProbeDown)
        {
            c.A2 = c.SP + 16u;
            c.V0 = mem.ReadU32(c.S0 + 12u);
            // While the vertical speed at offset 12 is negative, a probe 7 units above clears that
            // speed when bit 0 or 2 is set; the probe 7 units below always runs and leaves its
            // result at SP+16 for the caller.
            if ((int)c.V0 < 0)
            {
                ProbeCollision(-7, raProbeUp);
                if ((mem.ReadU32(c.SP + 16u) & 5u) != 0u)
                    mem.WriteU32(c.S0 + 12u, 0u);
            }
            c.RA = raMove;
            func_801AA380(c, m);
            ProbeCollision(7, raProbeDown);
        }

        void AdvanceOnGround(uint timer)
        {
            // The halfword at SP+40 from the last probe is added to Y with 16-bit wrap, so Y 200
            // with 0xFFFD gives 197; the timer byte is reloaded and the step moves on by one.
            c.A0 = mem.ReadU16(c.SP + 40u);
            c.V1 = mem.ReadU16(c.S0 + 44u) + 1u;
            mem.WriteU8(c.S0 + 128u, (byte)timer);
            c.V0 = mem.ReadU16(c.S0 + 6u) + c.A0;
            mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
        }

        void LandOrDrift(uint raDrift, uint raField)
        {
            // Landing needs both a bit 0 or 2 contact and a positive vertical speed; both speeds
            // are then zeroed and the rest timer starts at 240, while any other case calls the
            // fixed drift target instead.
            if ((mem.ReadU32(c.SP + 16u) & 5u) != 0u && (int)mem.ReadU32(c.S0 + 12u) > 0)
            {
                mem.WriteU32(c.S0 + 8u, 0u);
                mem.WriteU32(c.S0 + 12u, 0u);
                AdvanceOnGround(240u);
            }
            else
            {
                c.RA = raDrift;
                Dispatcher.Call(c, m, 2149229488u);
            }
            // Field collision runs on both branches, after landing or drifting.
            c.A0 = 0x80180000u + 5512u;
            c.A1 = 2u;
            c.RA = raField;
            BO5_CheckFieldCollision(c, m);
        }

        void SetQuadColor(uint prim, uint r, uint g, uint b)
        {
            // Each of the four vertices is 12 bytes apart, with red, green and blue at bytes 4, 5
            // and 6 of each.
            for (uint vertex = 0u; vertex < 4u; vertex++)
            {
                mem.WriteU8(prim + 4u + vertex * 12u, (byte)r);
                mem.WriteU8(prim + 5u + vertex * 12u, (byte)g);
                mem.WriteU8(prim + 6u + vertex * 12u, (byte)b);
            }
        }

        void SetQuadUV(uint prim, uint u0, uint u1, uint v0, uint v1)
        {
            // Vertices 0 and 2 share u0 and vertices 1 and 3 share u1, while vertices 0 and 1
            // share v0 and vertices 2 and 3 share v1.
            mem.WriteU8(prim + 12u, (byte)u0);
            mem.WriteU8(prim + 36u, (byte)u0);
            mem.WriteU8(prim + 24u, (byte)u1);
            mem.WriteU8(prim + 48u, (byte)u1);
            mem.WriteU8(prim + 13u, (byte)v0);
            mem.WriteU8(prim + 25u, (byte)v0);
            mem.WriteU8(prim + 37u, (byte)v1);
            mem.WriteU8(prim + 49u, (byte)v1);
        }

        void SetQuadBounds(uint prim, uint half)
        {
            // Builds a square centred on the entity with 16-bit wrap; X 100 with half 4 spans
            // 96..104, and half 0 collapses all corners to one point.
            uint x = mem.ReadU16(c.S0 + 2u);
            uint y = mem.ReadU16(c.S0 + 6u);
            mem.WriteU16(prim + 8u, (ushort)(x - half));
            mem.WriteU16(prim + 32u, (ushort)(x - half));
            mem.WriteU16(prim + 20u, (ushort)(x + half));
            mem.WriteU16(prim + 44u, (ushort)(x + half));
            mem.WriteU16(prim + 10u, (ushort)(y - half));
            mem.WriteU16(prim + 22u, (ushort)(y - half));
            mem.WriteU16(prim + 34u, (ushort)(y + half));
            mem.WriteU16(prim + 46u, (ushort)(y + half));
        }

        void DestroyPrize()
        {
            c.A0 = c.S0;
            c.RA = 2149236332u;
            DestroyEntity_bo5(c, m);
        }

        // ---- prize drop steps ----

        void StepInit()
        {
            c.A0 = 0x80180000u + 1120u;
            c.RA = 2149235412u;
            BO5_InitializeEntity(c, m);
            // The value stored at offset 36 is the global halfword minus 20.
            c.V0 = mem.ReadU16(0x80090000u + 29704u) - 20u;
            mem.WriteU8(c.S0 + 24u, 0);
            mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
            // Kinds of 24 and above are reset to 0 both in the record and in S1.
            if (c.S1 >= 24u)
            {
                mem.WriteU16(c.S0 + 48u, 0);
                c.S1 = 0u;
            }
            c.A0 = c.S1 & 0xFFFFu;
            // Kinds 14..22 (unsigned kind - 14 < 9) always become 1 in S1, but the record is
            // rewritten only on a stage match; without a match A0 keeps the old kind, so the test
            // below fails.
            if (c.S1 - 14u < 9u)
            {
                bool match = MatchesStageDrop();
                c.S1 = 1u;
                if (match)
                {
                    mem.WriteU16(c.S0 + 48u, 1);
                    c.A0 = 1u;
                }
            }
            // Only kinds 0 and 2 reach this write, including a kind of 30 that was reset to 0.
            if (c.A0 == 0u || c.A0 == 2u)
                mem.WriteU8(c.S0 + 70u, 4);
        }

        void StepSpawn()
        {
            ProbeCollision(0, 2149235576u);
            // Any of bits 0..2 from a probe at the spawn point removes the entity; otherwise the
            // step advances and a nonzero flag index at offset 148 is recorded.
            if ((mem.ReadU32(c.SP + 16u) & 7u) != 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149235604u;
                DestroyEntity_bo5(c, m);
            }
            else
            {
                c.V0 = mem.ReadU16(c.S0 + 44u) + 1u;
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 148u);
                c.A2 = c.V1;
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                if (c.V1 != 0u)
                    SetDropFlag(c.V1);
            }
            c.V0 = 0xFFFF0000u;
            // Kind 0 gets these two field values whether or not the entity was just destroyed.
            if (c.S1 == 0u)
            {
                mem.WriteU32(c.S0 + 132u, c.V0);
                mem.WriteU16(c.S0 + 136u, 2048);
            }
        }

        void StepFall()
        {
            FallAndProbe(2149235760u, 2149235792u, 2149235828u);
            // Nonzero kinds land through LandOrDrift; kind 0 lands on any bit 0 or 2 contact
            // without checking speed, using a 96 timer.
            if (c.S1 != 0u)
            {
                LandOrDrift(2149235924u, 2149235940u);
                return;
            }
            if ((mem.ReadU32(c.SP + 16u) & 5u) == 0u)
            {
                c.V0 = 96u;
                c.RA = 2149236012u;
                BO5_PrizeDropFall(c, m);
            }
            else
            {
                AdvanceOnGround(96u);
            }
        }

        void StepRest()
        {
            // Masking to 16 bits keeps the kind passed in A0 within the halfword range.
            c.S1 = c.S1 & 0xFFFFu;
            c.A0 = c.S1;
            c.RA = 2149236032u;
            BO5_PrizeDropFall2(c, m);
            // A set top bit in the kind field holds the timer; when the count reaches zero, kind 0
            // gets 64 frames to vanish and other kinds get 80.
            if ((mem.ReadU16(c.S0 + 48u) & 0x8000u) != 0u)
                return;
            if (!CountDown())
                return;
            c.V0 = c.S1 != 0u ? 80u : 64u;
            mem.WriteU8(c.S0 + 128u, (byte)c.V0);
            mem.WriteU16(c.S0 + 44u, (ushort)(mem.ReadU16(c.S0 + 44u) + 1u));
        }

        void StepVanish()
        {
            c.A0 = c.S1;
            c.RA = 2149236124u;
            BO5_PrizeDropFall2(c, m);
            if (CountDown())
            {
                DestroyPrize();
                return;
            }
            // Bit 1 of the decremented timer flips every two frames (7 and 6 set, 5 and 4 clear),
            // so offset 86 is cleared on alternating pairs of frames.
            if ((c.V0 & 2u) != 0u)
                mem.WriteU16(c.S0 + 86u, 0);
        }

        void StepCollect()
        {
            c.A0 = c.S1 & 0xFFFFu;
            // Kind ranges: 0..1, 2..11, 12, 13, 14..22 and 23 each have a handler, and 24 or more
            // removes the entity.
            if (c.A0 < 2u)
            {
                c.RA = 2149236196u;
                BO5_CollectHeart(c, m);
            }
            else if (c.A0 < 12u)
            {
                c.RA = 2149236220u;
                BO5_CollectGold(c, m);
            }
            else if (c.A0 == 12u)
            {
                c.RA = 2149236244u;
                BO5_CollectHeartVessel(c, m);
            }
            else if (c.A0 < 14u)
            {
                c.RA = 2149236268u;
                func_801AB9C4(c, m);
            }
            else if (c.A0 < 23u)
            {
                c.RA = 2149236292u;
                BO5_CollectSubweapon(c, m);
            }
            else if (c.A0 == 23u)
            {
                c.RA = 2149236316u;
                BO5_CollectLifeVessel(c, m);
            }
            else
            {
                DestroyPrize();
            }
        }

        void StepPrimEffect()
        {
            // The substep at offset 46 selects the effect phase; values above 2 do nothing this
            // frame.
            switch (mem.ReadU16(c.S0 + 46u))
            {
                case 0: PrimEffectStart(); break;
                case 1: PrimEffectFall(); break;
                case 2: PrimEffectFade(); break;
            }
        }

        void PrimEffectStart()
        {
            mem.WriteU16(c.S0 + 86u, 0);
            if (c.S1 - 14u < 9u && MatchesStageDrop())
            {
                c.S1 = 1u;
                mem.WriteU16(c.S0 + 48u, 1);
            }
            // Without a primitive the substep is not advanced, so the same start runs again next
            // frame.
            c.A0 = AllocatePrim(2149236484u);
            if (c.A0 == uint.MaxValue)
                return;
            uint prim = PrimBase + c.A0 * 52u;
            c.A1 = prim;
            mem.WriteU32(c.S0 + 100u, c.A0);
            // Bit 23 of the flags at offset 52 stays set while the primitive is held and is
            // cleared in PrimEffectFade when it is released.
            mem.WriteU32(c.S0 + 52u, mem.ReadU32(c.S0 + 52u) | 0x800000u);
            mem.WriteU16(prim + 26u, 26);
            mem.WriteU16(prim + 14u, 368);
            SetQuadUV(prim, 0u, 32u, 0u, 32u);
            SetQuadColor(prim, 128u, 128u, 128u);
            mem.WriteU16(prim + 50u, 8);
            mem.WriteU16(prim + 38u, (ushort)(mem.ReadU16(c.S0 + 36u) + 1u));
            mem.WriteU16(c.S0 + 46u, (ushort)(mem.ReadU16(c.S0 + 46u) + 1u));
        }

        void PrimEffectFall()
        {
            c.RA = 2149236708u;
            func_801AA380(c, m);
            ProbeCollision(7, 2149236744u);
            // Same landing test as LandOrDrift, but it advances the substep instead of the step
            // and starts no timer.
            if ((mem.ReadU32(c.SP + 16u) & 5u) != 0u && (int)mem.ReadU32(c.S0 + 12u) > 0)
            {
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.V1 = mem.ReadU16(c.S0 + 46u) + 1u;
                mem.WriteU32(c.S0 + 8u, 0u);
                mem.WriteU32(c.S0 + 12u, 0u);
                c.A0 = mem.ReadU16(c.SP + 40u);
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
            }
            else
            {
                c.RA = 2149236828u;
                Dispatcher.Call(c, m, 2149229488u);
            }
            c.A0 = 0x80180000u + 5512u;
            c.A1 = 2u;
            c.RA = 2149236844u;
            BO5_CheckFieldCollision(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 138u);
            mem.WriteU16(c.S0 + 86u, 0);
            // The delay at offset 138 counts down one per frame; at zero the quad shrinks to a
            // half-size of 1 around the entity, and the counter stays at zero for the fade.
            if (c.V0 != 0u)
            {
                mem.WriteU16(c.S0 + 138u, (ushort)(c.V0 - 1u));
                return;
            }
            uint prim = PrimBase + mem.ReadU32(c.S0 + 100u) * 52u;
            c.A1 = prim;
            SetQuadBounds(prim, 1u);
            mem.WriteU16(prim + 50u, 55);
        }

        void PrimEffectFade()
        {
            c.A0 = c.S1;
            c.RA = 2149237000u;
            BO5_PrizeDropFall2(c, m);
            uint prim = PrimBase + mem.ReadU32(c.S0 + 100u) * 52u;
            c.A1 = prim;
            c.A0 = mem.ReadU16(c.S0 + 138u) + 1u;
            mem.WriteU16(c.S0 + 138u, (ushort)c.A0);
            // Counter values 1..16 grow the quad to half-size equal to the counter, and 17..31
            // shrink it as 32 minus the counter (20 gives 12) while dimming each channel by 8.
            if ((short)c.A0 < 17)
            {
                c.A2 = c.A0;
                mem.WriteU16(c.S0 + 86u, 0);
            }
            else
            {
                // Starting at 128, sixteen steps of 8 reach 0 exactly when the counter hits 32.
                c.A2 = 32u - c.A0;
                SetQuadColor(prim,
                    mem.ReadU8(prim + 40u) - 8u,
                    mem.ReadU8(prim + 41u) - 8u,
                    mem.ReadU8(prim + 42u) - 8u);
            }
            SetQuadBounds(prim, c.A2);
            // At 32 the primitive is released, the bit 23 flag is cleared, the substep is reset,
            // and the entity returns to step 3 with a 208-frame timer.
            if ((short)mem.ReadU16(c.S0 + 138u) == 32)
            {
                c.A0 = mem.ReadU32(c.S0 + 100u);
                c.V0 = mem.ReadU32(0x80040000u - 14412u);
                c.RA = 2149237280u;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU8(c.S0 + 128u, 208);
                mem.WriteU16(c.S0 + 44u, 3);
                mem.WriteU16(c.S0 + 46u, 0);
                mem.WriteU32(c.S0 + 52u, mem.ReadU32(c.S0 + 52u) & 0xFF7FFFFFu);
            }
        }

        // ---- equipment drop steps (96-byte frame) ----

        void RestoreEquipFrame()
        {
            // Pops a 96-byte frame that holds RA at 88 and S5 down to S0 at 84..64, instead of the
            // 88-byte layout used by the shared epilogue.
            c.RA = mem.ReadU32(c.SP + 88u);
            c.S5 = mem.ReadU32(c.SP + 84u);
            c.S4 = mem.ReadU32(c.SP + 80u);
            c.S3 = mem.ReadU32(c.SP + 76u);
            c.S2 = mem.ReadU32(c.SP + 72u);
            c.S1 = mem.ReadU32(c.SP + 68u);
            c.S0 = mem.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }

        void BlinkAndRestore()
        {
            // From step 2 on, the counter at offset 124 drops by one per frame and stops at 0
            // before it is passed to BO5_BlinkItem; the 128 set by ShowEquipIcon gives 127 on the
            // first call.
            if (mem.ReadU16(c.S0 + 44u) >= 2u)
            {
                if (mem.ReadU16(c.S0 + 124u) != 0u)
                    mem.WriteU16(c.S0 + 124u, (ushort)(mem.ReadU16(c.S0 + 124u) - 1u));
                c.A1 = mem.ReadU16(c.S0 + 124u);
                c.A0 = c.S0;
                c.RA = 2149239232u;
                BO5_BlinkItem(c, m);
            }
            RestoreEquipFrame();
        }

        void DestroyEquip()
        {
            c.A0 = c.S0;
            c.RA = 2149239168u;
            DestroyEntity_bo5(c, m);
            BlinkAndRestore();
        }

        void EquipInit()
        {
            c.A0 = 0u;
            // A nonzero global word sends the entity down a separate setup path that sets kind 0,
            // stores a pointer at offset 40 and restores the frame without blinking.
            if (mem.ReadU32(0x80040000u - 13920u) != 0u)
            {
                mem.WriteU32(c.S0 + 40u, 0x801B0000u - 17940u);
                mem.WriteU16(c.S0 + 48u, 0);
                mem.WriteU16(c.S0 + 38u, 3);
                c.RA = 2149237936u;
                func_801AAC0C(c, m);
                c.A0 = c.S0;
                c.RA = 2149237944u;
                Dispatcher.Call(c, m, 2149235180u);
                RestoreEquipFrame();
                return;
            }
            c.A0 = 0x80180000u + 1120u;
            c.RA = 2149237968u;
            BO5_InitializeEntity(c, m);
            // Step 0 is below 2, so BlinkAndRestore only restores the frame here.
            mem.WriteU16(c.S0 + 124u, 0);
            BlinkAndRestore();
        }

        void EquipSpawn()
        {
            ProbeCollision(0, 2149238008u);
            c.S1 = 0u;
            // A blocked spawn point removes the entity before any slot or flag is touched.
            if ((mem.ReadU32(c.SP + 16u) & 7u) != 0u)
            {
                DestroyEquip();
                return;
            }
            // Find a free icon slot.
            c.S5 = SlotTable;
            while (true)
            {
                // The scan can run up to 32 times, so it polls interrupts on every pass.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The slot index is sign-extended and doubled into a byte offset; with slots 0 and
                // 1 used and slot 2 free the loop stops at 2, and a full table stops at 32.
                c.V0 = mem.ReadU16((uint)((int)(c.S1 << 16) >> 15) + c.S5);
                if (c.V0 == 0u)
                    break;
                c.S1 = c.S1 + 1u;
                if ((short)c.S1 >= 32)
                    break;
            }
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((int)c.V0 >> 16);
            if ((int)c.S4 < 32)
            {
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 148u);
                c.A0 = c.V0;
                // The drop flag is set before the primitive is allocated, so it stays set even
                // when allocation fails and the entity is removed.
                if (c.V0 != 0u)
                    SetDropFlag(c.V0);
                c.S3 = AllocatePrim(2149238200u);
                c.V1 = 0x800000u;
                if (c.S3 != uint.MaxValue)
                {
                    ShowEquipIcon();
                    return;
                }
            }
            c.A0 = c.S0;
            c.RA = 2149238228u;
            DestroyEntity_bo5(c, m);
            RestoreEquipFrame();
        }

        void ShowEquipIcon()
        {
            mem.WriteU32(c.S0 + 100u, c.S3);
            mem.WriteU32(c.S0 + 52u, mem.ReadU32(c.S0 + 52u) | 0x800000u);
            // Writing 480 marks the slot as used, and offset 140 remembers which slot it is for
            // EquipRest.
            mem.WriteU16(c.S4 * 2u + c.S5, 480);
            mem.WriteU16(c.S0 + 140u, (ushort)c.S1);
            c.V1 = c.S2 & 0xFFFFu;
            // S2 holds the item id: ids below 169 use 52-byte records with halfwords at 44 and 46,
            // and larger ids subtract 169 and use 32-byte records at 24 and 26 (170 gives offset
            // 32).
            if (c.V1 < 169u)
            {
                c.V0 = c.V1 * 52u;
                c.V1 = mem.ReadU32(0x80040000u - 14288u);
                c.V0 = c.V0 + c.V1;
                c.A0 = mem.ReadU16(c.V0 + 44u);
                c.A1 = mem.ReadU16(c.V0 + 46u);
            }
            else
            {
                c.S2 = c.S2 - 169u;
                c.V1 = mem.ReadU32(0x80040000u - 14284u);
                c.V0 = ((c.S2 & 0xFFFFu) << 5) + c.V1;
                c.A0 = mem.ReadU16(c.V0 + 24u);
                c.A1 = mem.ReadU16(c.V0 + 26u);
            }
            c.A2 = c.S4;
            c.V0 = mem.ReadU32(0x80040000u - 14292u);
            c.RA = 2149238384u;
            Dispatcher.Call(c, m, c.V0);

            uint prim = PrimBase + c.S3 * 52u;
            c.A3 = prim;
            // Slots form an 8-by-4 grid of 16-pixel cells; slot 10 gives column 32 and row 16, so
            // u runs 33..47 and v runs 145..159.
            uint column = (c.S1 & 7u) << 4;
            uint row = (c.S1 & 24u) << 1;
            mem.WriteU16(prim + 26u, 26);
            mem.WriteU16(prim + 14u, (ushort)(c.S1 + 464u));
            SetQuadUV(prim, column | 1u, column | 15u, row | 129u, row | 143u);
            mem.WriteU16(prim + 38u, 128);
            mem.WriteU16(prim + 50u, 6);
            // The blink counter starts at 128 and the step advances to falling.
            mem.WriteU16(c.S0 + 124u, 128);
            mem.WriteU16(c.S0 + 44u, (ushort)(mem.ReadU16(c.S0 + 44u) + 1u));
            BlinkAndRestore();
        }

        void EquipFall()
        {
            FallAndProbe(2149238576u, 2149238608u, 2149238644u);
            LandOrDrift(2149238732u, 2149238748u);
            BlinkAndRestore();
        }

        void EquipRest()
        {
            c.A0 = 1u;
            c.RA = 2149238764u;
            BO5_PrizeDropFall2(c, m);
            // While the top kind bit is set the countdown pauses and the icon slot entry is
            // rewritten to 16; otherwise the timer running out sets 80 frames and moves to vanish.
            if ((mem.ReadU16(c.S0 + 48u) & 0x8000u) != 0u)
            {
                c.V1 = 16u;
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 140u) << 1;
                c.At = 0x801B0000u + c.V0;
                mem.WriteU16(c.At + 22000u, 16);
            }
            else if (CountDown())
            {
                c.V1 = 80u;
                mem.WriteU8(c.S0 + 128u, 80);
                mem.WriteU16(c.S0 + 44u, (ushort)(mem.ReadU16(c.S0 + 44u) + 1u));
            }
            BlinkAndRestore();
        }

        void EquipVanish()
        {
            c.A0 = 1u;
            c.RA = 2149238872u;
            BO5_PrizeDropFall2(c, m);
            if (CountDown())
            {
                DestroyEquip();
                return;
            }
            uint prim = PrimBase + mem.ReadU32(c.S0 + 100u) * 52u;
            c.A3 = prim;
            // The decremented timer's bit 1 switches offset 50 between 8 and 2 every two frames.
            mem.WriteU16(prim + 50u, (c.V0 & 2u) != 0u ? (ushort)8 : (ushort)2);
            BlinkAndRestore();
        }

        void EquipCollect()
        {
            c.S1 = 0x80090000u + 29712u;
            // The stored handle is passed to the release routine and then zeroed, so the call
            // happens at most once.
            if (mem.ReadU32(c.S1) != 0u)
            {
                c.A0 = mem.ReadU32(0x80090000u + 29716u);
                c.V0 = mem.ReadU32(0x80040000u - 14412u);
                c.RA = 2149239028u;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU32(c.S1, 0u);
            }
            c.A0 = 1660u;
            c.V0 = mem.ReadU32(0x80040000u - 14372u);
            c.RA = 2149239052u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S2 & 0xFFFFu;
            // The same 169 split as ShowEquipIcon picks the record, and A1 is 0 or 2 for the lower
            // or upper table; the first word of the record is kept in S1 for BO5_BottomCornerText.
            if (c.A0 < 169u)
            {
                c.A1 = 0u;
                c.V1 = mem.ReadU32(0x80040000u - 14288u);
                c.V0 = c.A0 * 52u;
            }
            else
            {
                c.S2 = c.S2 - 169u;
                c.A0 = c.S2 & 0xFFFFu;
                c.A1 = 2u;
                c.V1 = mem.ReadU32(0x80040000u - 14284u);
                c.V0 = c.A0 << 5;
            }
            c.V0 = c.V0 + c.V1;
            c.V1 = mem.ReadU32(0x80040000u - 14260u);
            c.S1 = mem.ReadU32(c.V0);
            c.RA = 2149239148u;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1u;
            c.RA = 2149239160u;
            BO5_BottomCornerText(c, m);
            DestroyEquip();
        }
    }
}
