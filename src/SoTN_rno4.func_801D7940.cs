/*
 * Runs one frame of a step-driven behaviour for the record whose address arrives in A0 and stays
 * in S2 throughout. The halfword at +44 picks a step through a table of code addresses read from
 * memory, and the halfword at +46 picks a sub-step the same way. The steps play sounds, run
 * animations, turn toward the player, spawn child records and finally destroy this one. They also
 * write fields of the 188-byte record just below S2 and of the eight records above it. A shared
 * tail then moves +22 by the high nibble of +145, capped at 579, unless the record was destroyed
 * this frame.
 */
namespace Recompiled;

using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;

public static partial class SoTN_rno4 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801D7940(CpuContext c, IMemory m) {
        // Opens a 48-byte stack frame and saves RA and S0–S6, which are restored at the end. S2
        // takes the record pointer so it survives every call below.
        PSMemory a = (PSMemory)m;
        c.SP -= 48u; a.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0; a.WriteU32(c.SP + 44u, c.RA); a.WriteU32(c.SP + 40u, c.S6); a.WriteU32(c.SP + 36u, c.S5); a.WriteU32(c.SP + 32u, c.S4); a.WriteU32(c.SP + 28u, c.S3); a.WriteU32(c.SP + 20u, c.S1); a.WriteU32(c.SP + 16u, c.S0);
        // Prints the step number at +44 and then the field at +22 through FntPrint, each time with
        // a fixed address in A0 and the value in A1.
        c.A1 = a.ReadU16(c.S2 + 44u);
        c.A0 = 2149318656u;
        c.A0 = c.A0 + 18212u;
        c.RA = 2149415292u; SoTN_main.FntPrint(c, m);
        c.A1 = a.ReadU16(c.S2 + 22u);
        c.A0 = 2149318656u;
        c.A0 = c.A0 + 18228u;
        c.RA = 2149415312u; SoTN_main.FntPrint(c, m);
        // If either of the two low bits of byte +72 is set, plays sound 1807 and stores 64 at
        // S2-46, which is offset +142 of the record 188 bytes below.
        c.V0 = a.ReadU8(c.S2 + 72u); 
        c.V0 = c.V0 & 3u;
        if (c.V0 != 0u) {
            c.A0 = 1807u;
            c.RA = 2149415340u; RNO4_PlaySfxPositional(c, m);
            c.V0 = 64u;
            a.WriteU16(c.S2 - 46u, (ushort)c.V0);
        }
        // Bit 256 of the word at +52 forces sound 1808 and a call to func_801CE23C with A0 = 8,
        // but only while the step is below 8, so steps 8 and up ignore it.
        c.V0 = a.ReadU32(c.S2 + 52u); 
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S2 + 44u); 
            c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = 1808u;
                c.RA = 2149415396u; RNO4_PlaySfxPositional(c, m);
                c.A0 = 8u;
                c.RA = 2149415404u; func_801CE23C(c, m);
            }
        }
        // runTail stays true unless the record is destroyed in the last step, so the +145/+22 tail
        // never touches a destroyed record.
        bool runTail = true;
        c.V1 = a.ReadU16(c.S2 + 44u);
        // Steps 9 and above match no table entry and go straight to the tail. For steps 0–8 the
        // code reads the word at base + 18248 + step*4 and switches on it.
        c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 18248u); 
            switch (c.V0) {
                // Set-up step: initialises the record from a fixed address, then writes its
                // starting fields and ORs 3 into byte +25. Byte +25 is read after
                // RNO4_InitializeEntity, so the OR applies to the value that call leaves there.
                case 0x801D7A18u:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2960u;
                    c.RA = 2149415464u; RNO4_InitializeEntity(c, m);
                    c.V1 = a.ReadU8(c.S2 + 25u); 
                    c.V0 = 6u;
                    a.WriteU16(c.S2 + 16u, (ushort)c.V0);
                    // 4294967280 truncates to 0xFFF0 in the halfword, which is -16 when read as
                    // signed.
                    c.V0 = 4294967280u;
                    a.WriteU16(c.S2 + 18u, (ushort)c.V0);
                    c.V0 = 14u;
                    a.WriteU8(c.S2 + 70u, (byte)c.V0);
                    a.WriteU8(c.S2 + 71u, (byte)c.V0);
                    c.V0 = 1u;
                    a.WriteU16(c.S2 + 86u, (ushort)c.V0);
                    a.WriteU16(c.S2 + 28u, (ushort)0);
                    a.WriteU16(c.S2 + 26u, (ushort)0);
                    a.WriteU16(c.S2 + 60u, (ushort)0);
                    c.V1 = c.V1 | 3u;
                    a.WriteU8(c.S2 + 25u, (byte)c.V1);
                    break;
                // Raises +28 by 6 each frame and mirrors it into +26. Starting from the 0 that
                // set-up writes, the value reads 252 after 42 frames and 258 after 43. At 258 the
                // signed check against 256 fails, so byte +25 is cleared, +60 is set to 3, sound
                // 1641 plays and func_801CE23C gets A0 = 2.
                case 0x801D7A68u:
                    c.V0 = a.ReadU16(c.S2 + 28u); 
                    c.V0 = c.V0 + 6u;
                    c.V1 = c.V0;
                    c.V0 = c.V0 << 16;
                    // The shift pair sign-extends the low 16 bits, so the comparison with 256 is
                    // signed.
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
                    a.WriteU16(c.S2 + 28u, (ushort)c.V1);
                    if (c.V0 != 0u) {
                        a.WriteU16(c.S2 + 26u, (ushort)c.V1);
                        break;
                    }
                    a.WriteU16(c.S2 + 26u, (ushort)c.V1);
                    c.A0 = 1641u;
                    c.V0 = 3u;
                    a.WriteU8(c.S2 + 25u, (byte)0);
                    a.WriteU16(c.S2 + 60u, (ushort)c.V0);
                    c.RA = 2149415588u; RNO4_PlaySfxPositional(c, m);
                    c.A0 = 2u;
                    c.RA = 2149415596u; func_801CE23C(c, m);
                    break;
                // Animates from a fixed table. While RNO4_AnimateEntity returns nonzero, the step
                // only animates. When it returns 0, it writes 4 to +44 and 0 to +46 of the record
                // 188 bytes below, then calls func_801CE23C with A0 = 3.
                case 0x801D7AB4u:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 9220u;
                    c.A1 = c.S2;
                    c.RA = 2149415620u; RNO4_AnimateEntity(c, m);
                    if (c.V0 != 0u) {
                        c.A0 = 3u;
                        break;
                    }
                    c.A0 = 3u;
                    c.V0 = 4u;
                    a.WriteU16(c.S2 - 144u, (ushort)c.V0);
                    a.WriteU16(c.S2 - 142u, (ushort)0);
                    c.RA = 2149415644u; func_801CE23C(c, m);
                    break;
                // The first frame with +46 at 0 sets the countdown at +140 to 1 and +46 to 1, so
                // that setup happens once per entry into this step.
                case 0x801D7AE4u:
                    c.V0 = a.ReadU16(c.S2 + 46u); 
                    if (c.V0 != 0u) {
                        c.V1 = 1u;
                    } else {
                        c.V1 = 1u;
                        c.V0 = a.ReadU16(c.S2 + 46u); 
                        a.WriteU16(c.S2 + 140u, (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                    }
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 9292u;
                    c.A1 = c.S2;
                    c.RA = 2149415700u; RNO4_AnimateEntity(c, m);
                    // Whenever the animation reports 0, +20 takes bit 0 of RNO4_GetSideToPlayer so
                    // the record faces the player.
                    if (c.V0 == 0u) {
                        c.RA = 2149415716u; RNO4_GetSideToPlayer(c, m);
                        c.V0 = c.V0 & 1u;
                        a.WriteU16(c.S2 + 20u, (ushort)c.V0);
                    }
                    // Decrements the countdown at +140, and the shift tests only its low 16 bits.
                    // From the 1 set on entry it reaches 0 at once, so the same frame faces the
                    // player again and calls func_801CE23C with A0 = 5.
                    c.V0 = a.ReadU16(c.S2 + 140u); 
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S2 + 140u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0u) break;
                    c.RA = 2149415760u; RNO4_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1u;
                    a.WriteU16(c.S2 + 20u, (ushort)c.V0);
                    c.A0 = 5u;
                    c.RA = 2149415776u; func_801CE23C(c, m);
                    // If the signed horizontal distance to the player is under 64, func_801CE23C
                    // is called a second time, with A0 = 4, after the call with A0 = 5.
                    c.RA = 2149415784u; RNO4_GetDistanceToPlayerX(c, m);
                    c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.A0 = 4u;
                    c.RA = 2149415804u; func_801CE23C(c, m);
                    break;
                // Sub-step machine on +46 with seven table slots at base + 18288. Sub-steps 7 and
                // above fall through to the tail with no effect.
                case 0x801D7B84u: {
                    c.V1 = a.ReadU16(c.S2 + 46u);
                    c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = c.V1 << 2;
                        break;
                    }
                    c.V0 = c.V1 << 2;
                    c.At = 2149318656u;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU32(c.At + 18288u); 
                    uint step = c.V0;
                    // The first switch handles sub-steps that do one-off work, then sets step to
                    // the label that comes next so the second switch runs its animation part in
                    // the same frame. A table value the first switch does not know goes straight
                    // to the second switch.
                    switch (step) {
                        // Clears byte +147 here and sets byte +147 to 1 in each of the eight
                        // following 188-byte records. S1 counts 7 down to -1, which gives eight
                        // passes.
                        case 0x801D7BB0u:
                            a.WriteU8(c.S2 + 147u, (byte)0);
                            c.S0 = c.S2 + 188u;
                            c.V0 = 1u;
                            c.S1 = 7u;
                            while (true) {
                                // Each loop pass polls the runtime's interrupts before touching
                                // memory.
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                a.WriteU8(c.S0 + 147u, (byte)c.V0);
                                c.S1 = c.S1 - 1u;
                                if ((int)c.S1 < 0) break;
                                c.S0 = c.S0 + 188u;
                            }
                            c.S0 = c.S0 + 188u;
                            c.V0 = a.ReadU16(c.S2 + 46u); 
                            c.V0 = c.V0 + 1u;
                            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                            step = 0x801D7BE0u;
                            break;
                        // Plays sound 1712 and asks RNO4_AllocEntity for a free record between a
                        // fixed address and 6016 bytes past it. If none is free (V0 = 0), no child
                        // is made, but +46 still advances.
                        case 0x801D7C40u:
                            c.A0 = 1712u;
                            c.RA = 2149416008u; RNO4_PlaySfxPositional(c, m);
                            c.A0 = 2148007936u;
                            c.A0 = c.A0 - 10152u;
                            c.A1 = c.A0 + 6016u;
                            c.RA = 2149416024u; RNO4_AllocEntity(c, m);
                            c.S0 = c.V0;
                            if (c.S0 == 0u) {
                                c.A0 = 71u;
                            } else {
                                c.A0 = 71u;
                                c.A1 = c.S2;
                                c.A2 = c.S0;
                                // Builds child type 71 from this record, stores this record's
                                // address at child +164 and copies the facing at +20 to the child.
                                c.RA = 2149416048u; RNO4_CreateEntityFromEntity(c, m);
                                c.V0 = a.ReadU16(c.S2 + 20u); 
                                a.WriteU32(c.S0 + 164u, c.S2);
                                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            }
                            c.V0 = a.ReadU16(c.S2 + 46u); 
                            c.V0 = c.V0 + 1u;
                            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                            step = 0x801D7C8Cu;
                            break;
                    }
                    switch (step) {
                        case 0x801D7BE0u:
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 9292u;
                            c.A1 = c.S2;
                            c.RA = 2149415920u; RNO4_AnimateEntity(c, m);
                            // Holds until this record's byte +147 equals 8. Then it writes 5 to
                            // +44 and 0 to +46 of the record below and calls func_801CE25C with A0
                            // = 2.
                            c.V1 = a.ReadU8(c.S2 + 147u); 
                            c.V0 = 8u;
                            if (c.V1 != c.V0) {
                                c.A0 = 2u;
                                break;
                            }
                            c.A0 = 2u;
                            c.V0 = 5u;
                            a.WriteU16(c.S2 - 144u, (ushort)c.V0);
                            a.WriteU16(c.S2 - 142u, (ushort)0);
                            c.RA = 2149415952u; func_801CE25C(c, m);
                            break;
                        // Animates, and when the animation returns 0 it calls func_801CE25C with
                        // A0 = 3.
                        case 0x801D7C18u:
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 9244u;
                            c.A1 = c.S2;
                            c.RA = 2149415976u; RNO4_AnimateEntity(c, m);
                            if (c.V0 != 0u) break;
                            c.A0 = 3u;
                            c.RA = 2149415992u; func_801CE25C(c, m);
                            break;
                        // When the animation returns 0, byte +144 of each of the eight following
                        // records is set to 1, then func_801CE25C gets A0 = 5.
                        case 0x801D7C8Cu:
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 9256u;
                            c.A1 = c.S2;
                            c.RA = 2149416092u; RNO4_AnimateEntity(c, m);
                            if (c.V0 != 0u) {
                                c.S0 = c.S2 + 188u;
                                break;
                            }
                            c.S0 = c.S2 + 188u;
                            c.V0 = 1u;
                            c.S1 = 7u;
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                a.WriteU8(c.S0 + 144u, (byte)c.V0);
                                c.S1 = c.S1 - 1u;
                                if ((int)c.S1 < 0) break;
                                c.S0 = c.S0 + 188u;
                            }
                            c.S0 = c.S0 + 188u;
                            c.A0 = 5u;
                            c.RA = 2149416132u; func_801CE25C(c, m);
                            break;
                        // Animates, and when the animation returns 0 it calls func_801CE25C with
                        // A0 = 6.
                        case 0x801D7CCCu:
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 9264u;
                            c.A1 = c.S2;
                            c.RA = 2149416156u; RNO4_AnimateEntity(c, m);
                            if (c.V0 != 0u) break;
                            c.A0 = 6u;
                            c.RA = 2149416172u; func_801CE25C(c, m);
                            break;
                        // Writes 4 to +44 of the record below and calls func_801CE23C with A0 = 3.
                        // The same label also appears in the second sub-step machine.
                        case 0x801D7F18u:
                            c.V0 = 4u;
                            a.WriteU16(c.S2 - 144u, (ushort)c.V0);
                            c.A0 = 3u;
                            c.RA = 2149416744u; func_801CE23C(c, m);
                            break;
                        // Any table value not matched here is passed to Dispatcher.Call, and the
                        // method returns at once without running the tail or the register restore.
                        default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                    }
                    break;
                }
                // Second sub-step machine on +46, with five table slots at base + 18320.
                case 0x801D7CF4u: {
                    c.V1 = a.ReadU16(c.S2 + 46u); 
                    c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = c.V1 << 2;
                        break;
                    }
                    c.V0 = c.V1 << 2;
                    c.At = 2149318656u;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU32(c.At + 18320u); 
                    uint step = c.V0;
                    switch (step) {
                        // Writes 6 to +44 and 0 to +46 of the record below, advances +46, then
                        // runs the animation. func_801CE25C gets A0 = 2 when that animation
                        // returns 0.
                        case 0x801D7D20u:
                            c.V1 = a.ReadU16(c.S2 + 46u); 
                            c.V0 = 6u;
                            a.WriteU16(c.S2 - 144u, (ushort)c.V0);
                            a.WriteU16(c.S2 - 142u, (ushort)0);
                            c.V1 = c.V1 + 1u;
                            a.WriteU16(c.S2 + 46u, (ushort)c.V1);
                            step = 0x801D7D38u;
                            break;
                        // Same spawn as the other machine: sound 1712, then child type 71 linked
                        // back through +164 with this record's facing.
                        case 0x801D7D60u:
                            c.A0 = 1712u;
                            c.RA = 2149416296u; RNO4_PlaySfxPositional(c, m);
                            c.A0 = 2148007936u;
                            c.A0 = c.A0 - 10152u;
                            c.A1 = c.A0 + 6016u;
                            c.RA = 2149416312u; RNO4_AllocEntity(c, m);
                            c.S0 = c.V0;
                            if (c.S0 == 0u) {
                                c.A0 = 71u;
                            } else {
                                c.A0 = 71u;
                                c.A1 = c.S2;
                                c.A2 = c.S0;
                                c.RA = 2149416336u; RNO4_CreateEntityFromEntity(c, m);
                                c.V0 = a.ReadU16(c.S2 + 20u); 
                                a.WriteU32(c.S0 + 164u, c.S2);
                                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            }
                            c.V0 = a.ReadU16(c.S2 + 46u); 
                            c.V0 = c.V0 + 1u;
                            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                            step = 0x801D7DACu;
                            break;
                    }
                    switch (step) {
                        case 0x801D7D38u:
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 9304u;
                            c.A1 = c.S2;
                            c.RA = 2149416264u; RNO4_AnimateEntity(c, m);
                            if (c.V0 != 0u) break;
                            c.A0 = 2u;
                            c.RA = 2149416280u; func_801CE25C(c, m);
                            break;
                        // Advances +46 when the animation returns 0. Independently, the volley
                        // below fires only on the frame the word at +80 equals 3.
                        case 0x801D7DACu:
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 9320u;
                            c.A1 = c.S2;
                            c.RA = 2149416380u; RNO4_AnimateEntity(c, m);
                            if (c.V0 == 0u) {
                                c.V0 = a.ReadU16(c.S2 + 46u); 
                                c.V0 = c.V0 + 1u;
                                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                            }
                            c.V1 = a.ReadU32(c.S2 + 80u); 
                            c.V0 = 3u;
                            if (c.V1 != c.V0) break;
                            c.A0 = 1574u;
                            c.RA = 2149416428u; RNO4_PlaySfxPositional(c, m);
                            // S6 is the spawn X: this record's signed +2 moved 24 toward the side
                            // given by +20, which is -24 when +20 is nonzero and +24 when it is 0.
                            c.V0 = a.ReadU16(c.S2 + 20u); 
                            if (c.V0 != 0u) {
                                c.V0 = (uint)(short)a.ReadU16(c.S2 + 2u);
                                c.S6 = c.V0 - 24u;
                            } else {
                                c.V0 = (uint)(short)a.ReadU16(c.S2 + 2u);
                                c.S6 = c.V0 + 24u;
                            }
                            // The aim runs from (S6, this record's signed +6 minus 24) to the pair
                            // of signed halfwords at two fixed addresses. The Y difference goes in
                            // A0 and the X difference in A1 for ratan2.
                            c.A0 = (uint)(short)a.ReadU16(c.S2 + 6u);
                            c.V0 = 2147942400u;
                            c.V0 = (uint)(short)a.ReadU16(c.V0 + 13278u);
                            c.A1 = 2147942400u;
                            c.A1 = (uint)(short)a.ReadU16(c.A1 + 13274u);
                            c.A0 = c.A0 - 24u;
                            c.A0 = c.V0 - c.A0;
                            c.A1 = c.A1 - c.S6;
                            c.RA = 2149416504u; SoTN_main.ratan2(c, m);
                            c.V1 = c.V0;
                            c.V0 = a.ReadU16(c.S2 + 20u); 
                            // With +20 nonzero, angles between -1151 and 1279 are pushed out to
                            // -1152 or 1280. For example, -500 becomes -1152 and 300 becomes 1280,
                            // while -1500 and 2000 stay as they are. The step S4 is -96 for
                            // negative angles and +96 otherwise.
                            if (c.V0 != 0u) {
                                c.S3 = c.V1;
                                c.V0 = c.V1 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                if ((int)c.V0 < 0) {
                                    c.V0 = (uint)((int)c.V0 < -1151 ? 1 : 0);
                                    if (c.V0 != 0u) {
                                        c.S4 = 4294967200u;
                                    } else {
                                        c.S4 = 4294967200u;
                                        c.S3 = 4294966144u;
                                    }
                                } else {
                                    c.V0 = (uint)((int)c.V0 < 1280 ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        c.S4 = 96u;
                                    } else {
                                        c.S4 = 96u;
                                        c.S3 = 1280u;
                                    }
                                }
                            } else {
                                // With +20 at 0, the angle is clamped into -896..768, and the step
                                // S4 is +96 for negative angles and -96 otherwise. For example,
                                // 1000 becomes 768, and the five shots then get 768, 672, 576, 480
                                // and 384.
                                c.S3 = c.V1;
                                c.V0 = c.V1 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                if ((int)c.V0 < 0) {
                                    c.V0 = (uint)((int)c.V0 < -896 ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        c.S4 = 96u;
                                    } else {
                                        c.S4 = 96u;
                                        c.S3 = 4294966400u;
                                    }
                                } else {
                                    c.V0 = (uint)((int)c.V0 < 769 ? 1 : 0);
                                    if (c.V0 != 0u) {
                                        c.S4 = 4294967200u;
                                    } else {
                                        c.S4 = 4294967200u;
                                        c.S3 = 768u;
                                    }
                                }
                            }
                            // Spawns five children of type 70, with index 0–4 in S1, drawing on a
                            // record range that starts at a different fixed address.
                            c.S1 = 0u;
                            c.S5 = 2148007936u;
                            c.S5 = c.S5 - 22184u;
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.A0 = c.S5;
                                c.A1 = c.S5 + 6016u;
                                c.RA = 2149416656u; RNO4_AllocEntity(c, m);
                                c.S0 = c.V0;
                                // When allocation fails, that shot is skipped, but the index and
                                // angle still advance, so the remaining shots keep their positions
                                // in the fan.
                                if (c.S0 == 0u) {
                                    c.A0 = 70u;
                                } else {
                                    c.A0 = 70u;
                                    c.A1 = c.S2;
                                    c.A2 = c.S0;
                                    c.RA = 2149416680u; RNO4_CreateEntityFromEntity(c, m);
                                    c.V0 = a.ReadU16(c.S0 + 6u); 
                                    // Each child gets the current angle at +30, its index at +48,
                                    // the spawn X at +2, and its own +6 raised by 24 less.
                                    a.WriteU16(c.S0 + 30u, (ushort)c.S3);
                                    a.WriteU16(c.S0 + 48u, (ushort)c.S1);
                                    a.WriteU16(c.S0 + 2u, (ushort)c.S6);
                                    c.V0 = c.V0 - 24u;
                                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                }
                                c.S1 = c.S1 + 1u;
                                c.V0 = (uint)((int)c.S1 < 5 ? 1 : 0);
                                if (c.V0 == 0u) break;
                                c.S3 = c.S3 + c.S4;
                            }
                            c.S3 = c.S3 + c.S4;
                            break;
                        case 0x801D7F18u:
                            c.V0 = 4u;
                            a.WriteU16(c.S2 - 144u, (ushort)c.V0);
                            c.A0 = 3u;
                            c.RA = 2149416744u; func_801CE23C(c, m);
                            break;
                        default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                    }
                    break;
                }
                // Final step: sets bit 256 of the word at +52 in each of the eight following
                // records. That bit is the one tested near the top of this method.
                case 0x801D7F30u:
                    c.S1 = 0u;
                    c.V1 = c.S2 + 240u;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = a.ReadU32(c.V1); 
                        c.S1 = c.S1 + 1u;
                        c.V0 = c.V0 | 256u;
                        a.WriteU32(c.V1, c.V0);
                        c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                        if (c.V0 == 0u) break;
                        c.V1 = c.V1 + 188u;
                    }
                    c.V1 = c.V1 + 188u;
                    c.A0 = 1627u;
                    c.RA = 2149416796u; RNO4_PlaySfxPositional(c, m);
                    // Clears +60, plays sound 1627 and spawns a type-2 child with 3 at +48, if a
                    // record is free.
                    a.WriteU16(c.S2 + 60u, (ushort)0);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149416816u; RNO4_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.A0 = 2u;
                    } else {
                        c.A0 = 2u;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 2149416840u; RNO4_CreateEntityFromEntity(c, m);
                        c.V0 = 3u;
                        a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    }
                    // Sets bit 256 in the +52 word of the record below as well, then destroys this
                    // record with A0 = S2.
                    c.V0 = a.ReadU32(c.S2 - 136u); 
                    c.A0 = c.S2;
                    c.V0 = c.V0 | 256u;
                    a.WriteU32(c.A0 - 136u, c.V0);
                    c.RA = 2149416868u; DestroyEntity_rno4(c, m);
                    runTail = false;
                    break;
                // This step does nothing and goes on to the tail.
                case 0x801D7FACu:
                    break;
                // Unknown step-table values go to Dispatcher.Call, and the method returns without
                // the tail or the register restore.
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
        }
        if (runTail) {
            // The tail runs only when byte +145 is nonzero. It then sets byte +145 of the record
            // below (S2-43) to 1.
            c.V0 = a.ReadU8(c.S2 + 145u); 
            if (c.V0 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                c.V1 = a.ReadU16(c.S2 + 22u); 
                a.WriteU8(c.S2 - 43u, (byte)c.V0);
                c.V0 = c.V1 & 32768u;
                // If bit 15 of +22 is set, +22 and +145 are left untouched.
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU8(c.S2 + 145u); 
                    c.V0 = c.V0 >> 4;
                    // Adds the high nibble of +145 to +22 and keeps only the low nibble in +145,
                    // so a queued amount is spent once. For example, +145 = 0x35 and +22 = 578
                    // give 581, which is capped to 579, and +145 becomes 5.
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.S2 + 22u, (ushort)c.V0);
                    c.V0 = a.ReadU8(c.S2 + 145u); 
                    c.V1 = a.ReadU16(c.S2 + 22u); 
                    c.V0 = c.V0 & 15u;
                    // +22 is compared unsigned against 580, and any result of 580 or more is
                    // stored as 579.
                    c.V1 = (uint)(c.V1 < 580u ? 1 : 0);
                    if (c.V1 != 0u) {
                        a.WriteU8(c.S2 + 145u, (byte)c.V0);
                    } else {
                        a.WriteU8(c.S2 + 145u, (byte)c.V0);
                        c.V0 = 579u;
                        a.WriteU16(c.S2 + 22u, (ushort)c.V0);
                    }
                }
            }
        }
        // Restores the saved registers and frees the 48-byte frame, so the caller gets S0–S6 and
        // RA back unchanged.
        c.RA = a.ReadU32(c.SP + 44u); 
        c.S6 = a.ReadU32(c.SP + 40u); 
        c.S5 = a.ReadU32(c.SP + 36u); 
        c.S4 = a.ReadU32(c.SP + 32u); 
        c.S3 = a.ReadU32(c.SP + 28u); 
        c.S2 = a.ReadU32(c.SP + 24u); 
        c.S1 = a.ReadU32(c.SP + 20u); 
        c.S0 = a.ReadU32(c.SP + 16u); 
        c.SP = c.SP + 48u;
        return;
    }
}
