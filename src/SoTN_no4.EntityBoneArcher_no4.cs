/*
 * Runs one frame of a step-driven state machine for the record whose address arrives in A0, and
 * keeps all of its state between frames inside that record. The step halfword at offset 44 selects
 * the case. Steps 0–6 and 13–14 choose the next step from facing, horizontal distance, collision
 * results, animation results and the timers at 132 and 134. Steps 7–10 play a table-driven
 * sequence that can spawn one child record. Step 11 spawns up to nine records and destroys itself,
 * and step 12 counts down, spawns one record and destroys itself. Every record that survives then
 * gets fields 16, 18, 70 and 71 set from signed halfword 86.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no4
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBoneArcher_no4(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            // Reserves 56 bytes; RA and S0–S7 are stored at offsets 16–48 and read back from the
            // same offsets before returning.
            c.SP -= 56u;
            ram.WriteU32(c.SP + 20u, c.S1);
            // S1 keeps the record address for the whole method because A0 is reused for call
            // arguments.
            c.S1 = c.A0;
            ram.WriteU32(c.SP + 48u, c.RA);
            ram.WriteU32(c.SP + 44u, c.S7);
            ram.WriteU32(c.SP + 40u, c.S6);
            ram.WriteU32(c.SP + 36u, c.S5);
            ram.WriteU32(c.SP + 32u, c.S4);
            ram.WriteU32(c.SP + 28u, c.S3);
            ram.WriteU32(c.SP + 24u, c.S2);
            ram.WriteU32(c.SP + 16u, c.S0);
            // Bit 256 of word 52 forces SetStep_no4(11) before dispatch. Offset 44 is read only
            // afterwards, so any step written there by that call is handled in this same frame.
            c.V0 = ram.ReadU32(c.S1 + 52u);
            c.V0 &= 256u;
            if (c.V0 != 0u)
            {
                ram.WriteU16(c.S1 + 60u, (ushort)0);
                c.A0 = 11u;
                c.RA = 2149436136u;
                SetStep_no4(c, m);
            }
            c.A0 = ram.ReadU16(c.S1 + 44u);
            // Only steps 11 and 12 set this flag. When it is set, the tail that writes fields 16,
            // 18, 70 and 71 is replaced by a DestroyEntity_no4 call.
            bool destroyed = false;
            switch (c.A0)
            {
                case 0u:
                    c.A0 = 2149056512u;
                    c.A0 += 3232u;
                    c.RA = 2149436308u;
                    InitializeEntity_no4(c, m);
                    // Halfword 48 selects the path: zero only sets the facing here, while nonzero
                    // stores step 12 directly.
                    c.V0 = ram.ReadU16(c.S1 + 48u);
                    c.A0 = 3223322624u;
                    if (c.V0 == 0u)
                    {
                        c.RA = 2149436376u;
                        GetSideToPlayer_no4(c, m);
                        // Facing at 20 is the inverse of bit 0 of GetSideToPlayer_no4's result (0
                        // gives 1, 1 gives 0); every step that turns the record repeats this
                        // pattern.
                        c.V0 &= 1u;
                        c.V0 ^= 1u;
                        ram.WriteU16(c.S1 + 20u, (ushort)(c.V0 & 0xFFFF));
                    }
                    else
                    {
                        // Step 12 is stored directly rather than through SetStep_no4, and 60 is
                        // cleared here by hand. Word 52 keeps its old bits and gains those of the
                        // constant loaded above, plus 8192.
                        c.V0 = 12u;
                        ram.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = ram.ReadU16(c.S1 + 48u);
                        c.V1 = ram.ReadU32(c.S1 + 52u);
                        c.A0 |= 8192u;
                        ram.WriteU16(c.S1 + 60u, (ushort)0);
                        // Worked value: halfword 48 = 3 gives 86 = 27. That is outside 11–14 and
                        // below 33, so the tail writes 71 = 14.
                        c.V0 += 24u;
                        c.V1 |= c.A0;
                        ram.WriteU16(c.S1 + 86u, (ushort)(c.V0 & 0xFFFF));
                        ram.WriteU32(c.S1 + 52u, c.V1);
                    }
                    break;

                case 1u:
                    c.A0 = 2149056512u;
                    c.A0 += 11744u;
                    c.RA = 2149436408u;
                    UnkCollisionFunc3_no4(c, m);
                    // Only bit 0 of UnkCollisionFunc3_no4's result is tested; when it is set, step
                    // 2 is stored directly.
                    c.V0 &= 1u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 2u;
                        ram.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 0xFFFF));
                    }
                    break;

                case 2u:
                    c.RA = 2149436436u;
                    GetSideToPlayer_no4(c, m);
                    c.V0 &= 1u;
                    c.V0 ^= 1u;
                    ram.WriteU16(c.S1 + 20u, (ushort)(c.V0 & 0xFFFF));
                    c.RA = 2149436452u;
                    GetDistanceToPlayerX_no4(c, m);
                    // Signed compare: a distance below 128 calls SetStep_no4(3), while 128 or more
                    // keeps step 2 for the next frame.
                    c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.A0 = 3u;
                        c.RA = 2149437664u;
                        SetStep_no4(c, m);
                    }
                    break;

                case 3u:
                    // Substep 0 marks first entry: timer 132 is loaded with 64 once and the
                    // substep becomes 1, so later frames only count down.
                    c.V0 = ram.ReadU16(c.S1 + 46u);
                    if (c.V0 == 0u)
                    {
                        c.V1 = 64u;
                        ram.WriteU16(c.S1 + 132u, (ushort)(c.V1 & 0xFFFF));
                        c.V0 += 1u;
                        ram.WriteU16(c.S1 + 46u, (ushort)(c.V0 & 0xFFFF));
                    }
                    // 86 is forced to 1 on every frame of this step, which makes the tail take the
                    // branch that writes 71 = 14.
                    c.V0 = 1u;
                    ram.WriteU16(c.S1 + 86u, (ushort)(c.V0 & 0xFFFF));
                    c.RA = 2149436520u;
                    GetSideToPlayer_no4(c, m);
                    c.V0 &= 1u;
                    c.V0 ^= 1u;
                    ram.WriteU16(c.S1 + 20u, (ushort)(c.V0 & 0xFFFF));
                    c.RA = 2149436536u;
                    GetDistanceToPlayerX_no4(c, m);
                    // Closer than 96 requests step 13, but the countdown below still runs in the
                    // same frame.
                    c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.A0 = 13u;
                        c.RA = 2149436556u;
                        SetStep_no4(c, m);
                    }
                    c.V0 = ram.ReadU16(c.S1 + 132u);
                    c.V0 -= 1u;
                    ram.WriteU16(c.S1 + 132u, (ushort)(c.V0 & 0xFFFF));
                    // Shifting left by 16 keeps only the low halfword, so the test fires exactly
                    // when the stored halfword reaches 0. A timer already at 0 wraps to 0xFFFF
                    // instead of firing.
                    c.V0 <<= 16;
                    if (c.V0 == 0u)
                    {
                        // Byte 140 cycles through 0, 1, 2 and picks step 7, 8 or 9. For example,
                        // 140 = 2 calls SetStep_no4(9), then becomes 3, fails the < 3 test and
                        // resets to 0.
                        c.S0 = ram.ReadU8(c.S1 + 140u);
                        c.A0 = c.S0 + 7u;
                        c.RA = 2149437056u;
                        SetStep_no4(c, m);
                        c.V0 = ram.ReadU8(c.S1 + 140u);
                        c.V0 += 1u;
                        ram.WriteU8(c.S1 + 140u, (byte)(c.V0 & 0xFF));
                        c.V0 &= 255u;
                        c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            ram.WriteU8(c.S1 + 140u, (byte)0);
                        }
                    }
                    break;

                case 4u:
                case 5u:
                    // Same first-entry pattern as step 3, but using timer 134.
                    c.V1 = 64u;
                    c.V0 = ram.ReadU16(c.S1 + 46u);
                    if (c.V0 == 0u)
                    {
                        ram.WriteU16(c.S1 + 134u, (ushort)(c.V1 & 0xFFFF));
                        c.V0 += 1u;
                        ram.WriteU16(c.S1 + 46u, (ushort)(c.V0 & 0xFFFF));
                    }
                    c.A0 = 2149056512u;
                    c.A0 += 11776u;
                    c.A1 = c.S1;
                    c.RA = 2149436716u;
                    AnimateEntity_no4(c, m);
                    // A zero return from AnimateEntity_no4 turns the record to face the player; a
                    // nonzero return leaves 20 unchanged.
                    if (c.V0 == 0u)
                    {
                        c.RA = 2149436732u;
                        GetSideToPlayer_no4(c, m);
                        c.V0 &= 1u;
                        c.V0 ^= 1u;
                        ram.WriteU16(c.S1 + 20u, (ushort)(c.V0 & 0xFFFF));
                    }
                    c.A0 = 2149056512u;
                    c.A0 += 11760u;
                    // S0 = 0 means no forced next step; only the step-5 branch below sets it, to
                    // 10.
                    c.S0 = 0u;
                    c.RA = 2149436760u;
                    UnkCollisionFunc2_no4(c, m);
                    c.V1 = ram.ReadU16(c.S1 + 20u);
                    // S5 keeps UnkCollisionFunc2_no4's result for the bit-128 tests further down.
                    c.S5 = c.V0;
                    // Word 8 gets 49152 when 20 is nonzero and 0xFFFF4000 (−49152) when it is
                    // zero. Step 5 then negates it, so steps 4 and 5 store opposite signs for the
                    // same facing.
                    if (c.V1 != 0u)
                    {
                        c.V0 = 49152u;
                    }
                    else
                    {
                        c.V0 = 4294901760u;
                        c.V0 |= 16384u;
                    }
                    ram.WriteU32(c.S1 + 8u, c.V0);
                    c.V0 = ram.ReadU16(c.S1 + 44u);
                    c.A0 = 5u;
                    if (c.V0 == c.A0)
                    {
                        c.V0 = ram.ReadU32(c.S1 + 8u);
                        c.V0 = 0u - c.V0;
                        ram.WriteU32(c.S1 + 8u, c.V0);
                    }
                    // A0 still holds 5 here, so the else-if below matches step 5.
                    c.V1 = ram.ReadU16(c.S1 + 44u);
                    c.V0 = 4u;
                    if (c.V1 == c.V0)
                    {
                        c.RA = 2149436868u;
                        // In step 4, a distance under 64 calls SetStep_no4(5). If bit 128 of S5
                        // and bit 1 of the dispatched routine's result are also set,
                        // SetStep_no4(6) follows in the same frame.
                        GetDistanceToPlayerX_no4(c, m);
                        c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.A0 = 5u;
                            c.RA = 2149436888u;
                            SetStep_no4(c, m);
                        }
                        c.V0 = c.S5 & 128u;
                        if (c.V0 != 0u)
                        {
                            c.A0 = 2149056512u;
                            c.A0 += 11768u;
                            c.A1 = 2u;
                            c.RA = 2149436916u;
                            Dispatcher.Call(c, m, 2149378108u); /* JAL */
                            c.V0 &= 2u;
                            if (c.V0 != 0u)
                            {
                                c.A0 = 6u;
                                c.RA = 2149436936u;
                                SetStep_no4(c, m);
                            }
                        }
                    }
                    else if (c.V1 == c.A0)
                    {
                        c.RA = 2149436952u;
                        // In step 5, a distance of 129 or more calls SetStep_no4(4).
                        GetDistanceToPlayerX_no4(c, m);
                        c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.A0 = 4u;
                            c.RA = 2149436972u;
                            SetStep_no4(c, m);
                        }
                        // Bit 128 in step 5 sets 134 to 1 and S0 to 10, so the countdown below
                        // hits 0 at once and SetStep_no4(10) runs this frame. 86 = 1 also makes
                        // the tail write 71 = 14.
                        c.V0 = c.S5 & 128u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 1u;
                            c.S0 = 10u;
                            ram.WriteU16(c.S1 + 86u, (ushort)(c.V0 & 0xFFFF));
                            ram.WriteU16(c.S1 + 134u, (ushort)(c.V0 & 0xFFFF));
                        }
                    }
                    // Same countdown and 0, 1, 2 counter as step 3, except a forced S0 replaces 7
                    // + byte 140. The counter at 140 still advances when S0 was forced to 10.
                    c.V0 = ram.ReadU16(c.S1 + 134u);
                    c.V0 -= 1u;
                    ram.WriteU16(c.S1 + 134u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 <<= 16;
                    if (c.V0 == 0u)
                    {
                        if (c.S0 == 0u)
                        {
                            c.S0 = ram.ReadU8(c.S1 + 140u);
                            c.S0 += 7u;
                        }
                        c.A0 = c.S0;
                        c.RA = 2149437056u;
                        SetStep_no4(c, m);
                        c.V0 = ram.ReadU8(c.S1 + 140u);
                        c.V0 += 1u;
                        ram.WriteU8(c.S1 + 140u, (byte)(c.V0 & 0xFF));
                        c.V0 &= 255u;
                        c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            ram.WriteU8(c.S1 + 140u, (byte)0);
                        }
                    }
                    break;

                case 6u:
                    c.V0 = ram.ReadU16(c.S1 + 46u);
                    // On first entry, word 8 becomes ±65536 by facing and word 12 becomes
                    // 0xFFFC0000 (−262144). 86 is set to 14, which lies in 11–14, so the tail
                    // writes 71 = 22.
                    if (c.V0 == 0u)
                    {
                        c.V0 = ram.ReadU16(c.S1 + 20u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 65536u;
                        }
                        else
                        {
                            c.V0 = 4294901760u;
                        }
                        ram.WriteU32(c.S1 + 8u, c.V0);
                        c.V0 = 4294705152u;
                        ram.WriteU32(c.S1 + 12u, c.V0);
                        c.V0 = ram.ReadU16(c.S1 + 46u);
                        c.V1 = 14u;
                        ram.WriteU16(c.S1 + 86u, (ushort)(c.V1 & 0xFFFF));
                        c.V0 += 1;
                        ram.WriteU16(c.S1 + 46u, (ushort)(c.V0 & 0xFFFF));
                    }
                    c.A0 = 2149056512u;
                    c.A0 += 11744u;
                    c.RA = 2149437180u;
                    UnkCollisionFunc3_no4(c, m);
                    // On every frame of step 6, bit 0 of UnkCollisionFunc3_no4's result ends the
                    // step with SetStep_no4(4).
                    c.V0 = (uint)((int)(c.V0) & (int)(1u));
                    if (c.V0 != 0u)
                    {
                        c.A0 = 4u;
                        c.RA = 2149437200u;
                        SetStep_no4(c, m);
                    }
                    break;

                case 7u:
                case 8u:
                case 9u:
                case 10u:
                    // A1 = 1 also serves as the step-8 match value in substep 3.
                    c.A1 = 1u;
                    c.V1 = ram.ReadU16(c.S1 + 46u);
                    switch (c.V1)
                    {
                        case 0u:
                            // Substep 0 picks the lead-in from byte 71 as last written by the
                            // tail. Step 9 goes to substep 2 when 71 is 14, the other steps go to
                            // substep 1 when 71 is 22, and every other case skips straight to
                            // substep 3.
                            c.V1 = ram.ReadU8(c.S1 + 71u);
                            if (c.A0 == 9u)
                            {
                                c.V0 = c.V1 == 14u ? 2u : 3u;
                            }
                            else
                            {
                                c.V0 = c.V1 == 22u ? 1u : 3u;
                            }
                            ram.WriteU16(c.S1 + 46u, (ushort)(c.V0 & 0xFFFF));
                            break;

                        case 1u:
                        case 2u:
                            // Substep 1 plays the table at offset 11796 and substep 2 the one at
                            // 11788, the same tables steps 14 and 13 use. When AnimateEntity_no4
                            // returns 0, the substep becomes 3.
                            if (c.V1 == 1u)
                            {
                                c.A0 = 2149056512u;
                                c.A0 += 11796u;
                            }
                            else
                            {
                                c.A2 = 2u;
                                c.A0 = 2149056512u;
                                c.A0 += 11788u;
                            }
                            c.A1 = c.S1;
                            c.RA = 2149437376u;
                            AnimateEntity_no4(c, m);
                            if (c.V0 == 0u)
                            {
                                c.A0 = 3u;
                                c.RA = 2149437392u;
                                SetSubStep_no4(c, m);
                            }
                            break;

                        case 3u:
                            c.A2 = 2u;
                            // Each of steps 7–10 owns a 12-byte record at 11996 + 12·(step−7),
                            // built as S5·3 then ·4; step 9, for example, gives offset 24. Word 0
                            // is passed to AnimateEntity_no4, bytes 4 and 5 are compared with 86,
                            // and halfwords 6 and 8 are added to the spawned record.
                            c.S5 = c.A0 - 7u;
                            c.V0 = c.S5 << 1;
                            c.V0 = c.V0 + c.S5;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2149056512u;
                            c.V1 += 11996u;
                            c.S2 = c.V0 + c.V1;
                            c.S0 = ram.ReadU32(c.S2 + 0);
                            c.V0 = ram.ReadU32(c.S1 + 80u);
                            // Word 80 is compared with a per-step value (step 7→5, 8→1, 9→4,
                            // 10→2). On a match, sound 1737 plays before animating, and A0 is
                            // reloaded because that call reuses it.
                            if (c.A0 == 7u)
                            {
                                c.V1 = 5u;
                            }
                            else if (c.A0 == 8u)
                            {
                                c.V1 = c.A1;
                            }
                            else if (c.A0 == 9u)
                            {
                                c.V1 = 4u;
                            }
                            else
                            {
                                c.V1 = c.A2;
                            }
                            c.A0 = c.S0;
                            if (c.V0 == c.V1)
                            {
                                c.A0 = 1737u;
                                c.RA = 2149437576u;
                                PlaySfxPositional_no4(c, m);
                                c.A0 = c.S0;
                            }
                            c.A1 = c.S1;
                            c.RA = 2149437588u;
                            AnimateEntity_no4(c, m);
                            // When the animation finishes, the record faces the player and reloads
                            // timer 132 with 64. Step 9 then goes to step 14, and every other step
                            // goes to step 3.
                            if (c.V0 == 0u)
                            {
                                c.RA = 2149437604u;
                                GetSideToPlayer_no4(c, m);
                                c.V0 = (uint)((int)(c.V0) & (int)(1u));
                                c.V1 = ram.ReadU16(c.S1 + 44u);
                                c.V0 ^= 1u;
                                ram.WriteU16(c.S1 + 20u, (ushort)(c.V0 & 0xFFFF));
                                c.V0 = 64u;
                                ram.WriteU16(c.S1 + 132u, (ushort)(c.V0 & 0xFFFF));
                                c.V0 = 9u;
                                if (c.V1 == c.V0)
                                {
                                    c.A0 = 14u;
                                    c.RA = 2149437648u;
                                    SetStep_no4(c, m);
                                }
                                else
                                {
                                    c.A0 = 3u;
                                    c.RA = 2149437664u;
                                    SetStep_no4(c, m);
                                }
                                break;
                            }
                            // Spawning needs halfword 82 to be zero and signed 86 to equal record
                            // byte 4 (S5 = 0) or byte 5 (S5 = 1); any other case ends the frame.
                            c.V0 = (uint)(short)ram.ReadU16(c.S1 + 82u);
                            if (c.V0 != 0u) break;
                            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 86u);
                            c.V0 = ram.ReadU8(c.S2 + 4);
                            c.S5 = 0u;
                            if (c.V1 != c.V0)
                            {
                                c.V0 = ram.ReadU8(c.S2 + 5);
                                c.S5 = 1u;
                                if (c.V1 != c.V0) break;
                            }
                            // The dispatched routine receives a start address and that address
                            // plus 6016. A zero result means no record was returned, and nothing
                            // is spawned.
                            c.A0 = 2148007936u;
                            c.A0 -= 22184u;
                            c.A1 = c.A0 + 6016u;
                            c.RA = 2149437740u;
                            Dispatcher.Call(c, m, 2149376632u); /* JAL */
                            c.S0 = c.V0;
                            if (c.S0 == 0u) break;
                            c.A0 = 1575u;
                            c.RA = 2149437760u;
                            PlaySfxPositional_no4(c, m);
                            c.A0 = 77u;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 2149437776u;
                            // The new type-77 record takes this record's facing. For a byte-5
                            // match, the offsets come from step 7's table record instead of this
                            // step's.
                            CreateEntityFromEntity_no4(c, m);
                            c.V0 = ram.ReadU16(c.S1 + 20u);
                            ram.WriteU16(c.S0 + 20u, (ushort)(c.V0 & 0xFFFF));
                            if (c.S5 != 0u)
                            {
                                c.S2 = 2149056512u;
                                c.S2 += 11996u;
                            }
                            c.V0 = ram.ReadU16(c.S0 + 2u);
                            c.V1 = ram.ReadU16(c.S2 + 6u);
                            c.V0 += c.V1;
                            ram.WriteU16(c.S0 + 2u, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = ram.ReadU16(c.S0 + 6u);
                            c.V1 = ram.ReadU16(c.S2 + 8u);
                            c.V0 += c.V1;
                            ram.WriteU16(c.S0 + 6u, (ushort)(c.V0 & 0xFFFF));
                            break;

                        default:
                            c.A2 = 2u;
                            break;
                    }
                    break;

                case 11u:
                    c.A1 = 1u;
                    // S3 numbers the spawned records from 1. S4 and S2 walk the word tables at
                    // 12044 and 12076 together, and S7 keeps the second table's start so the loop
                    // ends after 32 bytes, i.e. 8 records.
                    c.S3 = 1u;
                    c.RA = 2149437848u;
                    GetSideToPlayer_no4(c, m);
                    c.S5 = (uint)((int)(c.V0) & (int)(1u));
                    c.S6 = 2148007936u;
                    c.S6 -= 10152u;
                    c.S2 = 2149056512u;
                    c.S2 += 12076u;
                    c.S7 = c.S2;
                    c.S4 = 2149056512u;
                    c.S4 += 12044u;
                    do
                    {
                        // Each pass polls interrupts and then requests a record; a zero result
                        // leaves the loop early, so fewer than 8 may be created.
                        Interrupts.Poll(c, m);
                        c.A0 = c.S6;
                        c.A1 = c.S6 + 6016u;
                        c.RA = 2149437892u;
                        Dispatcher.Call(c, m, 2149376632u); /* JAL */
                        c.S0 = c.V0;
                        c.A0 = 76u;
                        if (c.S0 == 0u) break;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149437916u;
                        CreateEntityFromEntity_no4(c, m);
                        c.V0 = ram.ReadU16(c.S1 + 20u);
                        // Each type-76 record gets its index (1–8) in 48 and this record's facing.
                        // Word 8 comes from the first table, negated when the side bit is 0, and
                        // word 12 from the second. Halfword 136 comes from the byte at 12107 +
                        // index, i.e. bytes 12108–12115.
                        ram.WriteU16(c.S0 + 48u, (ushort)(c.S3 & 0xFFFF));
                        ram.WriteU16(c.S0 + 20u, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = ram.ReadU32(c.S4 + 0);
                        if (c.S5 == 0u)
                        {
                            c.V0 = 0u - c.V0;
                        }
                        ram.WriteU32(c.S0 + 8u, c.V0);
                        c.V0 = ram.ReadU32(c.S2 + 0);
                        c.S2 += 4;
                        c.S4 += 4;
                        ram.WriteU32(c.S0 + 12u, c.V0);
                        c.At = 2149056512u;
                        c.At = c.At + c.S3;
                        c.V0 = ram.ReadU8(c.At + 12107u);
                        ram.WriteU16(c.S0 + 136u, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = c.S7 + 32u;
                        c.V0 = (uint)((int)c.S2 < (int)c.V0 ? 1 : 0);
                        c.S3 += 1;
                    } while (c.V0 != 0u);
                    // One more record, of type 2 with 48 = 2, is requested and plays sound 1578.
                    // The record is destroyed whether or not any spawn succeeded.
                    c.A0 = 2148007936u;
                    c.A0 -= 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149438028u;
                    Dispatcher.Call(c, m, 2149376632u); /* JAL */
                    c.S0 = c.V0;
                    if (c.S0 != 0u)
                    {
                        c.A0 = 1578u;
                        c.RA = 2149438048u;
                        PlaySfxPositional_no4(c, m);
                        c.A0 = 2u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149438064u;
                        CreateEntityFromEntity_no4(c, m);
                        c.V0 = 2u;
                        ram.WriteU16(c.S0 + 48u, (ushort)(c.V0 & 0xFFFF));
                    }
                    destroyed = true;
                    break;

                case 12u:
                    c.RA = 2149438084u;
                    // After MoveEntity_no4, word 12 grows by 16384 each frame and 136 counts down.
                    // For example, 136 = 3 ends the step on the third frame.
                    MoveEntity_no4(c, m);
                    c.V0 = ram.ReadU32(c.S1 + 12u);
                    c.V1 = ram.ReadU16(c.S1 + 136u);
                    c.V0 += 16384u;
                    c.V1 -= 1u;
                    ram.WriteU16(c.S1 + 136u, (ushort)(c.V1 & 0xFFFF));
                    c.V1 <<= 16;
                    ram.WriteU32(c.S1 + 12u, c.V0);
                    if (c.V1 != 0u) break;
                    // At zero, a type-2 record with 48 = 0 is requested, and this record is
                    // destroyed even if none was returned.
                    c.A0 = 2148007936u;
                    c.A0 -= 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149438132u;
                    Dispatcher.Call(c, m, 2149376632u); /* JAL */
                    c.S0 = c.V0;
                    c.A0 = 2u;
                    if (c.S0 != 0u)
                    {
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149438156u;
                        CreateEntityFromEntity_no4(c, m);
                        ram.WriteU16(c.S0 + 48u, (ushort)0);
                    }
                    destroyed = true;
                    break;

                case 13u:
                    // Plays the table at 11788; a 0 return from AnimateEntity_no4 moves to step 5.
                    c.A0 = 2149056512u;
                    c.A0 += 11788u;
                    c.A1 = c.S1;
                    c.RA = 2149436612u;
                    AnimateEntity_no4(c, m);
                    if (c.V0 == 0u)
                    {
                        c.A0 = 5u;
                        c.RA = 2149436628u;
                        SetStep_no4(c, m);
                    }
                    break;

                case 14u:
                    // Plays the table at 11796; a 0 return from AnimateEntity_no4 moves to step 3.
                    c.A0 = 2149056512u;
                    c.A0 += 11796u;
                    c.A1 = c.S1;
                    c.RA = 2149436652u;
                    AnimateEntity_no4(c, m);
                    if (c.V0 == 0u)
                    {
                        c.A0 = 3u;
                        c.RA = 2149437664u;
                        SetStep_no4(c, m);
                    }
                    break;

                case 255u:
                    // Prints signed 86 with FntPrint. Two bits of a halfword at a fixed address
                    // then edit 86: bit 128 adds 1 and bit 32 subtracts 1.
                    c.A1 = (uint)(short)ram.ReadU16(c.S1 + 86u);
                    c.A0 = 2149318656u;
                    c.A0 += 3308u;
                    c.RA = 2149438196u;
                    SoTN_main.FntPrint(c, m);
                    c.V0 = 2148073472u;
                    c.V0 = ram.ReadU16(c.V0 + 29848u);
                    c.V0 &= 128u;
                    // Halfwords 48 and 46 latch each bit, so 86 changes once per rising edge; bit
                    // 128 held for 10 frames adds 1 only on the first. While bit 128 stays
                    // latched, the break skips the bit-32 check entirely.
                    if (c.V0 != 0u)
                    {
                        c.V0 = ram.ReadU16(c.S1 + 48u);
                        if (c.V0 != 0u) break;
                        c.V0 = ram.ReadU16(c.S1 + 86u);
                        c.V1 = ram.ReadU16(c.S1 + 48u);
                        c.V0 += 1;
                        c.V1 |= 1u;
                        ram.WriteU16(c.S1 + 86u, (ushort)(c.V0 & 0xFFFF));
                        ram.WriteU16(c.S1 + 48u, (ushort)(c.V1 & 0xFFFF));
                    }
                    else
                    {
                        ram.WriteU16(c.S1 + 48u, (ushort)0);
                    }
                    c.V0 = 2148073472u;
                    c.V0 = ram.ReadU16(c.V0 + 29848u);
                    c.V0 &= 32u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = ram.ReadU16(c.S1 + 46u);
                        if (c.V0 == 0u)
                        {
                            c.V0 = ram.ReadU16(c.S1 + 86u);
                            c.V1 = ram.ReadU16(c.S1 + 46u);
                            c.V0 -= 1;
                            c.V1 |= 1u;
                            ram.WriteU16(c.S1 + 86u, (ushort)(c.V0 & 0xFFFF));
                            ram.WriteU16(c.S1 + 46u, (ushort)(c.V1 & 0xFFFF));
                        }
                    }
                    else
                    {
                        ram.WriteU16(c.S1 + 46u, (ushort)0);
                    }
                    break;

                default:
                    break;
            }

            if (destroyed)
            {
                c.A0 = c.S1;
                c.RA = 2149438168u;
                DestroyEntity_no4(c, m);
            }
            else
            {
                // Signed 86 outside 11–14 and below 33 gives 18 = 1, 70 = 17, 16 = 0 and 71 = 14.
                // Values in 11–14, or 33 and above, give 16 = 4, 18 = 0xFFF9 (−7), 70 = 8 and 71 =
                // 22.
                c.S5 = (uint)(short)ram.ReadU16(c.S1 + 86u);
                c.V0 = c.S5 - 11u;
                // The unsigned test S5 − 11 < 4 selects exactly 11–14, because smaller values wrap
                // to large numbers. Thus 86 = 1 and negative values take the first branch, while
                // 86 = 14 takes the second.
                c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                if (c.V0 == 0u && (int)c.S5 < 33)
                {
                    c.V0 = 1u;
                    ram.WriteU16(c.S1 + 18u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 17u;
                    ram.WriteU8(c.S1 + 70u, (byte)(c.V0 & 0xFF));
                    c.V0 = 14u;
                    ram.WriteU16(c.S1 + 16u, (ushort)0);
                }
                else
                {
                    c.V0 = 4u;
                    ram.WriteU16(c.S1 + 16u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 4294967289u;
                    ram.WriteU16(c.S1 + 18u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 8u;
                    ram.WriteU8(c.S1 + 70u, (byte)(c.V0 & 0xFF));
                    c.V0 = 22u;
                }
                ram.WriteU8(c.S1 + 71u, (byte)(c.V0 & 0xFF));
            }

            // Restores the saved registers from the same frame offsets and releases the 56 bytes.
            c.RA = ram.ReadU32(c.SP + 48u);
            c.S7 = ram.ReadU32(c.SP + 44u);
            c.S6 = ram.ReadU32(c.SP + 40u);
            c.S5 = ram.ReadU32(c.SP + 36u);
            c.S4 = ram.ReadU32(c.SP + 32u);
            c.S3 = ram.ReadU32(c.SP + 28u);
            c.S2 = ram.ReadU32(c.SP + 24u);
            c.S1 = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP += 56u;
        }
    }
}
