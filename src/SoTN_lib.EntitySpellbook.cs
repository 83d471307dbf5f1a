/*
 * Runs a per-call state machine for one entity whose base address arrives in A0. A second entity
 * kind is handled by SpellbookFollowingEntity, which the substep table can hand over to. The step
 * halfword at +0x2C selects a handler address from a table. The handlers set the entity up, wait
 * for the distance helpers to report close range, run timers down, steer and move, step through a
 * substep sequence kept at +0x2E, or spawn child entities, and they advance by calling
 * SetStep_lib. Handlers that break end in SpellbookFinishStep. SpellbookInitPrimitives and
 * SpellbookHalfOffset read registers and fields loaded just before them, so the order of register
 * loads around each call matters.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_lib
{
    /// <summary>
    /// Runs one update of the entity whose base address is in A0 on entry. After an optional
    /// redirect to step 8, it looks up the handler for the current step and runs it. Handlers that
    /// end with break reach SpellbookFinishStep and then the register reload. Handlers that destroy
    /// the entity, hand over to SpellbookFollowingEntity or go through Dispatcher.Call return
    /// directly instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySpellbook(CpuContext c, IMemory m)
    {
        // Field access below needs the PSMemory read and write helpers, so the IMemory argument
        // must be a PSMemory or this cast throws InvalidCastException.
        PSMemory ps = (PSMemory)m;
        // Scratch for the signed 32x32 multiplies whose 64-bit result is split into LO and HI, the
        // form the fixed-point trig scaling below reads.
        long product;
        // Opens a 56-byte stack frame: S0–S3 and RA go to SP+32..SP+48, and SP+0x10..0x17 is later
        // used for a small record passed to func_us_801D1F50. Each normal exit reloads these slots
        // and adds the 56 back.
        c.SP = c.SP - 56;
        ps.WriteU32(c.SP + 44, (uint)(c.S3));
        // S3 keeps the entity base for the whole method, since A0 is overwritten by every call's
        // arguments; every +offset below is from it.
        c.S3 = c.A0;
        ps.WriteU32(c.SP + 48, (uint)(c.RA));
        ps.WriteU32(c.SP + 40, (uint)(c.S2));
        ps.WriteU32(c.SP + 36, (uint)(c.S1));
        ps.WriteU32(c.SP + 32, (uint)(c.S0));
        // If bit 0x100 of the flags word at +0x34 is set and the step halfword at +0x2C is below
        // 8, the step is forced to 8 before dispatch, so that step's handler runs on this same
        // call. Steps already at 8 or above are not redirected.
        c.V0 = ps.ReadU32(c.S3 + 52);
        c.V0 = c.V0 & 256U;
        if (c.V0 != 0U)
        {
            c.V0 = ps.ReadU16(c.S3 + 44);
            c.V0 = c.V0 < 8U ? 1U : 0U;
            if (c.V0 != 0U)
            {
                c.A0 = 8U;
                // RA is loaded with a continuation address before every call, matching what a call
                // instruction would leave there, so callees see a consistent value.
                c.RA = 0x801D22C0;
                SetStep_lib(c, m);
            }
        }
        // Only steps 0–32 go through the table; a step of 33 or more runs no handler and goes
        // straight to SpellbookFinishStep.
        c.V1 = ps.ReadU16(c.S3 + 44);
        c.V0 = c.V1 < 33U ? 1U : 0U;
        if (c.V0 == 0U)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The handler address is read from a word table at 0x801ADDD4 (0x801B0000 - 0x222C),
            // four bytes per step; for step 4 the entry is at 0x801ADDE4. The switch below matches
            // on that address, not on the step number.
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At - 0x222C);
            switch (c.V0)
            {
                // Setup handler: initialises the entity from the data at 0x80180914, claims a
                // block of twelve records, creates an entity in the slot at +0xBC and moves on to
                // step 2.
                case 0x801D22EC:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x914;
                    c.RA = 0x801D22FC;
                    InitializeEntity_lib(c, m);
                    // A0 = 4 and A1 = 12 are the arguments for the function whose address is
                    // stored at 0x8003C7B8; it is called through Dispatcher.Call and only the low
                    // 16 bits of its V0 result are used.
                    c.A0 = 4U;
                    ps.WriteU16(c.S3 + 0x3C, (ushort)(0));
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3848);
                    c.A1 = 12U;
                    c.RA = 0x801D2318;
                    Dispatcher.Call(c, m, c.V0);
                    // The result is sign-extended from 16 bits, so 0xFFFF becomes -1; -1 is the
                    // value that makes the entity destroy itself.
                    c.V0 = c.V0 << 16;
                    c.A1 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFFU;
                    if (c.A1 == c.V0)
                    {
                        // The entity is destroyed with its own base as the argument, the saved
                        // registers are reloaded and the method returns at once, skipping
                        // SpellbookFinishStep.
                        c.V0 = c.A1 << 1;
                        c.A0 = c.S3;
                        c.RA = 0x801D2334;
                        DestroyEntity_lib(c, m);
                        c.RA = ps.ReadU32(c.SP + 48);
                        c.S3 = ps.ReadU32(c.SP + 44);
                        c.S2 = ps.ReadU32(c.SP + 40);
                        c.S1 = ps.ReadU32(c.SP + 36);
                        c.S0 = ps.ReadU32(c.SP + 32);
                        c.SP = c.SP + 56;
                        return;
                    }
                    // The shifts and adds compute index * 52 (3, 12, 13, then 52 times the index),
                    // giving a 52-byte stride from 0x80086FEC; index 3 gives 0x80086FEC + 156 =
                    // 0x80087088.
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A0 = c.V0 + c.V1;
                    // These registers are the inputs of SpellbookInitPrimitives: A0 the first
                    // record, A2 a counter starting at 0, T1 the divide-by-six multiplier, T0 and
                    // T3 the alternating values 0x25A and 0x25B, T2 the value 0x15 and A3 the
                    // pointer table at 0x801830DC.
                    c.A2 = 0U;
                    c.T1 = 0x2AAA0000;
                    c.T1 = c.T1 | 0xAAAB;
                    c.T3 = 0x25B;
                    c.T2 = 0x15;
                    c.A3 = 0x80180000;
                    c.A3 = c.A3 + 0x30DC;
                    c.T0 = 0x25A;
                    c.V0 = ps.ReadU32(c.S3 + 0x34);
                    c.V1 = 0x800000;
                    // The index is kept at +0x64 and the first record's address at +0x7C, T0's
                    // 0x25A also goes to +0x16, and bit 0x800000 is set in the flags word at +0x34
                    // while its other bits are kept.
                    ps.WriteU32(c.S3 + 0x64, (uint)(c.A1));
                    ps.WriteU32(c.S3 + 0x7C, (uint)(c.A0));
                    ps.WriteU16(c.S3 + 0x16, (ushort)(c.T0));
                    c.V0 = c.V0 | c.V1;
                    ps.WriteU32(c.S3 + 0x34, (uint)(c.V0));
                    // Must run after the register setup above and before A0 and A1 are reloaded,
                    // because the helper reads and advances A0, A2 and A3 in place.
                    SpellbookInitPrimitives(c, m, ps, c.S3);
                    // Creates an entity with argument 0x3E in the slot at +0xBC inside this one.
                    // +0xEC below is that slot's +0x30 field, and +0x150 is its +0x94 byte.
                    c.A0 = 0x3E;
                    c.A1 = c.S3 + 0xBC;
                    c.RA = 0x801D2440;
                    CreateEntityFromCurrentEntity_lib(c, m);
                    // A0 = 2 is the step for SetStep_lib. Meanwhile +0x9C gets 0x400, the slot's
                    // +0x30 field is cleared, and +0x8A gets 0x300, the value the countdown
                    // handler drains by 0x10 per call.
                    c.A0 = 2U;
                    c.V0 = 0x400;
                    ps.WriteU16(c.S3 + 0x9C, (ushort)(c.V0));
                    c.V0 = 0x300;
                    ps.WriteU16(c.S3 + 0xEC, (ushort)(0));
                    ps.WriteU16(c.S3 + 0x8A, (ushort)(c.V0));
                    c.RA = 0x801D245C;
                    SetStep_lib(c, m);
                    break;

                // Proximity handler: moves to step 3 only when both distance helpers return less
                // than 0x40; otherwise it does nothing this call.
                case 0x801D2464:
                    c.RA = 0x801D246C;
                    GetDistanceToPlayerX_lib(c, m);
                    // The compare is signed, so a negative value returned here also counts as
                    // near.
                    c.V0 = (int)c.V0 < 0x40 ? 1U : 0U;
                    if (c.V0 == 0U)
                    {
                        break;
                    }
                    c.RA = 0x801D2480;
                    GetDistanceToPlayerY_lib(c, m);
                    c.V0 = (int)c.V0 < 0x40 ? 1U : 0U;
                    if (c.V0 == 0U)
                    {
                        break;
                    }
                    c.A0 = 3U;
                    c.RA = 0x801D2494;
                    SetStep_lib(c, m);
                    break;

                // Countdown handler: subtracts 0x10 from +0x8A each call. Once the 16-bit value
                // turns negative, it clamps it to 0, stores 3 at +0x3C and moves to step 4. From
                // 0x300 the value reaches 0 after 48 calls and goes negative on the 49th.
                case 0x801D249C:
                    c.V0 = ps.ReadU16(c.S3 + 0x8A);
                    c.V0 = c.V0 - 0x10;
                    ps.WriteU16(c.S3 + 0x8A, (ushort)(c.V0));
                    // Shifting left 16 and testing the sign reads the halfword as signed. 0x0000
                    // still counts as non-negative, which is why a zero value waits one more call.
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 >= 0)
                    {
                        c.A0 = 4U;
                        break;
                    }
                    c.A0 = 4U;
                    c.V0 = 3U;
                    ps.WriteU16(c.S3 + 0x8A, (ushort)(0));
                    ps.WriteU16(c.S3 + 0x3C, (ushort)(c.V0));
                    c.RA = 0x801D24C8;
                    SetStep_lib(c, m);
                    break;

                // Chase handler: steers the heading toward the entity at 0x800733D8, sets velocity
                // from heading and speed, and builds speed up. It rerolls three jitter values on a
                // timer and moves to step 5 when the +0x8E timer runs out.
                case 0x801D24D0:
                    c.V0 = ps.ReadU16(c.S3 + 0x2E);
                    // Only on the first call (substep +0x2E at 0) is the +0x8E timer set to 0x200
                    // and the substep bumped, so later calls leave the timer running.
                    if (c.V0 != 0U)
                    {
                        c.V1 = 0x200U;
                    }
                    else
                    {
                        c.V1 = 0x200U;
                        c.V0 = ps.ReadU16(c.S3 + 0x2E);
                        ps.WriteU16(c.S3 + 0x8E, (ushort)(c.V1));
                        c.V0 = c.V0 + 1;
                        ps.WriteU16(c.S3 + 0x2E, (ushort)(c.V0));
                    }
                    // MoveEntity_lib runs before the new velocity is computed, so this call's
                    // motion uses the velocity stored at +0x8/+0xC on the previous call.
                    c.RA = 0x801D24F8;
                    MoveEntity_lib(c, m);
                    // A1 points at the entity at 0x800733D8 and A0 at this one; the angle result
                    // is sign-extended to 16 bits before use.
                    c.A1 = 0x80070000;
                    c.A1 = c.A1 + 0x33D8;
                    c.A0 = c.S3;
                    c.RA = 0x801D2508;
                    GetAngleBetweenEntities_lib(c, m);
                    c.A0 = 0x10;
                    c.V0 = c.V0 << 16;
                    // GetNormalizedAngle_lib receives 0x10, the current heading from +0x8C and the
                    // new target angle; its result is what gets stored back at +0x8C.
                    c.A1 = (uint)(short)(ps.ReadU16(c.S3 + 0x8C));
                    c.A2 = (uint)((int)c.V0 >> 16);
                    c.RA = 0x801D251C;
                    GetNormalizedAngle_lib(c, m);
                    // S0 holds the sign-extended heading for rcos and rsin; S2 holds the
                    // unmodified result, written to +0x8C after both trig calls.
                    c.S0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    // S1 is the speed from +0x90 as it stood before this call's increase.
                    c.S1 = ps.ReadU32(c.S3 + 0x90);
                    c.S2 = c.V0;
                    c.RA = 0x801D2534;
                    SoTN_main.rcos(c, m);
                    // Velocity X is speed * rcos(heading) >> 12, with 4096 as 1.0: speed 0x8000
                    // and an rcos of 2048 give 0x4000. Only the low word in LO feeds the shift.
                    product = (long)(int)c.S1 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    ps.WriteU32(c.S3 + 0x8, (uint)(c.V0));
                    c.RA = 0x801D254C;
                    SoTN_main.rsin(c, m);
                    // Velocity Y at +0xC uses rsin with the same speed and scaling.
                    product = (long)(int)c.S1 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    // Speed grows by 0x400 per call after the velocity has been taken, so the
                    // increase only shows on the next call.
                    c.S1 = c.S1 + 0x400;
                    ps.WriteU16(c.S3 + 0x8C, (ushort)(c.S2));
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    ps.WriteU32(c.S3 + 0xC, (uint)(c.V0));
                    // The signed compare caps speed at 0xC000: 0xBE00 + 0x400 = 0xC200 is stored
                    // as 0xC000.
                    c.V0 = 0xC000U;
                    c.V0 = (int)c.V0 < (int)c.S1 ? 1U : 0U;
                    if (c.V0 != 0U)
                    {
                        c.S1 = 0xC000U;
                    }
                    // If either low bit of the byte at +0x48 is set, speed is replaced by
                    // 0xFFFF4000 (-0xC000). This override is applied after the cap, so the cap
                    // does not limit it.
                    c.V0 = ps.ReadU8(c.S3 + 0x48);
                    c.V0 = c.V0 & 3U;
                    if (c.V0 != 0U)
                    {
                        c.S1 = 0xFFFF0000U;
                        c.S1 = c.S1 | 0x4000;
                    }
                    // The +0x80 timer drops by one per call. When it is already 0, it is reset to
                    // 0x40 and +0xA4, +0xA6 and +0xA8 each get a new random value, so once running
                    // the reroll happens every 65 calls.
                    c.V0 = (uint)(short)(ps.ReadU16(c.S3 + 0x80));
                    ps.WriteU32(c.S3 + 0x90, (uint)(c.S1));
                    if (c.V0 != 0U)
                    {
                        c.V1 = c.V0;
                        c.V0 = c.V1 - 1;
                        ps.WriteU16(c.S3 + 0x80, (ushort)(c.V0));
                    }
                    else
                    {
                        c.V1 = c.V0;
                        c.V0 = 0x40;
                        ps.WriteU16(c.S3 + 0x80, (ushort)(c.V0));
                        c.RA = 0x801D25B0;
                        Random_lib(c, m);
                        // (random & 0x1F) - 0x10 gives -16..15: a random 0 gives -16 and 31 gives
                        // 15.
                        c.V0 = c.V0 & 0x1F;
                        c.V0 = c.V0 - 0x10;
                        ps.WriteU16(c.S3 + 0xA4, (ushort)(c.V0));
                        c.RA = 0x801D25C0;
                        Random_lib(c, m);
                        c.V0 = c.V0 & 0x1F;
                        c.V0 = c.V0 - 0x10;
                        ps.WriteU16(c.S3 + 0xA6, (ushort)(c.V0));
                        c.RA = 0x801D25D0;
                        Random_lib(c, m);
                        c.V0 = c.V0 & 0x1F;
                        c.V0 = c.V0 - 0x10;
                        ps.WriteU16(c.S3 + 0xA8, (ushort)(c.V0));
                    }
                    c.RA = 0x801D25F0;
                    // func_us_801D2108 runs after the jitter values for this call are settled.
                    func_us_801D2108(c, m);
                    // +0x8E drops by one per call, and step 5 begins when its 16-bit value reaches
                    // 0; from the 0x200 set on the first call, that is the 512th call.
                    c.V0 = ps.ReadU16(c.S3 + 0x8E);
                    c.V0 = c.V0 - 1;
                    ps.WriteU16(c.S3 + 0x8E, (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0U)
                    {
                        break;
                    }
                    c.A0 = 5U;
                    c.RA = 0x801D2614;
                    SetStep_lib(c, m);
                    break;

                // Sequence handler: the substep at +0x2E selects an entry in a second table at
                // 0x801ADE5C. Substeps 6 and up do nothing but still reach SpellbookFinishStep.
                case 0x801D261C:
                    c.V1 = ps.ReadU16(c.S3 + 0x2E);
                    c.V0 = c.V1 < 6U ? 1U : 0U;
                    if (c.V0 == 0U)
                    {
                        c.V0 = c.V1 << 2;
                        break;
                    }
                    c.V0 = c.V1 << 2;
                    c.At = 0x801B0000;
                    c.At = c.At + c.V0;
                    c.V0 = ps.ReadU32(c.At - 0x21A4);
                    switch (c.V0)
                    {
                        // The first label builds a record, starts a 0x20 countdown and advances
                        // the substep. It then falls into the countdown shared with the second
                        // label, which advances the substep again when +0x80 reaches 0.
                        case 0x801D2648:
                        case 0x801D2690:
                            if (c.V0 == 0x801D2648)
                            {
                                c.A1 = 0x80070000;
                                c.A1 = c.A1 + 0x33D8;
                                c.A0 = c.S3;
                                c.RA = 0x801D2658;
                                GetAngleBetweenEntities_lib(c, m);
                                // A0 points at a four-halfword record on the stack: 0x280 at
                                // SP+0x10, the angle to the entity at 0x800733D8 plus 0x800 at
                                // SP+0x12, 0x440 at SP+0x14 and 0x20 at SP+0x16.
                                c.A0 = c.SP + 0x10;
                                c.V1 = 0x280;
                                c.V0 = c.V0 + 0x800;
                                ps.WriteU16(c.SP + 0x12, (ushort)(c.V0));
                                c.V0 = 0x440;
                                c.S0 = 0x20;
                                ps.WriteU16(c.SP + 0x10, (ushort)(c.V1));
                                ps.WriteU16(c.SP + 0x14, (ushort)(c.V0));
                                ps.WriteU16(c.SP + 0x16, (ushort)(c.S0));
                                c.RA = 0x801D2680;
                                func_us_801D1F50(c, m);
                                c.V0 = ps.ReadU16(c.S3 + 0x2E);
                                // The 0x20 loaded into S0 becomes the +0x80 countdown. Because the
                                // shared code decrements it on the same call, the substep advances
                                // after 32 calls in total.
                                ps.WriteU16(c.S3 + 0x80, (ushort)(c.S0));
                                c.V0 = c.V0 + 1;
                                ps.WriteU16(c.S3 + 0x2E, (ushort)(c.V0));
                            }
                            c.RA = 0x801D2698;
                            func_us_801D2108(c, m);
                            c.V0 = ps.ReadU16(c.S3 + 0x80);
                            c.V0 = c.V0 - 1;
                            ps.WriteU16(c.S3 + 0x80, (ushort)(c.V0));
                            c.V0 = c.V0 << 16;
                            if (c.V0 == 0U)
                            {
                                c.V0 = ps.ReadU16(c.S3 + 0x2E);
                                c.V0 = c.V0 + 1;
                                ps.WriteU16(c.S3 + 0x2E, (ushort)(c.V0));
                            }
                            break;

                        // func_801CDC80_lib gets the address of +0x82 with 0x300 and 0x20. A
                        // nonzero return advances the substep; otherwise the same entry repeats
                        // next call.
                        case 0x801D26B0:
                            c.A0 = c.S3 + 0x82;
                            c.A1 = 0x300;
                            c.A2 = 0x20;
                            c.RA = 0x801D26C0;
                            func_801CDC80_lib(c, m);
                            if (c.V0 != 0U)
                            {
                                c.V0 = ps.ReadU16(c.S3 + 0x2E);
                                c.V0 = c.V0 + 1;
                                ps.WriteU16(c.S3 + 0x2E, (ushort)(c.V0));
                            }
                            break;

                        // Sets the byte at +0x150, which lies 0x94 into the entity created at
                        // +0xBC, to 1 and advances at once; the next label waits for that byte to
                        // read 0 again.
                        case 0x801D26D0:
                            c.V0 = ps.ReadU16(c.S3 + 0x2E);
                            c.V1 = 1U;
                            ps.WriteU8(c.S3 + 0x150, (byte)(c.V1));
                            c.V0 = c.V0 + 1;
                            ps.WriteU16(c.S3 + 0x2E, (ushort)(c.V0));
                            break;

                        // Advances only once the byte at +0x150 reads 0; until then each call does
                        // nothing here.
                        case 0x801D26E0:
                            c.V0 = ps.ReadU8(c.S3 + 0x150);
                            if (c.V0 == 0U)
                            {
                                c.V0 = ps.ReadU16(c.S3 + 0x2E);
                                c.V0 = c.V0 + 1;
                                ps.WriteU16(c.S3 + 0x2E, (ushort)(c.V0));
                            }
                            break;

                        // Calls func_801CDC80_lib on +0x82 with 0 and 0x10, and on a nonzero
                        // return moves to step 4.
                        case 0x801D2704:
                            c.A0 = c.S3 + 0x82;
                            c.A1 = 0U;
                            c.A2 = 0x10;
                            c.RA = 0x801D2714;
                            func_801CDC80_lib(c, m);
                            if (c.V0 == 0U)
                            {
                                break;
                            }
                            c.A0 = 4U;
                            c.RA = 0x801D2724;
                            SetStep_lib(c, m);
                            break;

                        // These seven handler addresses are run by SpellbookFollowingEntity, which
                        // receives the address in target; this method returns right after it.
                        case 0x801D2E20:
                        case 0x801D2F9C:
                        case 0x801D2FD4:
                        case 0x801D3008:
                        case 0x801D3154:
                        case 0x801D3264:
                        case 0x801D3558:
                            SpellbookFollowingEntity(c, m, ps, c.V0);
                            return;

                        // Any other substep entry is called through Dispatcher.Call, and the
                        // method returns right after it.
                        default:
                            Dispatcher.Call(c, m, c.V0);
                            return;
                    }
                    break;

                // Spawn handler: spawns a child with argument 2 on a 1-in-16 chance and plays
                // sound 0x655 on a global counter. It then runs substeps 0–2 from +0x2E.
                case 0x801D272C:
                    c.RA = 0x801D2734;
                    Random_lib(c, m);
                    c.V0 = c.V0 & 0xF;
                    // Random & 0xF is 0 for one random value in 16, so on average one call in 16
                    // tries a spawn.
                    if (c.V0 == 0U)
                    {
                        // AllocEntity_lib is given the range from 0x8007D858 to 0x8007EFD8 (A0 +
                        // 0x1780); a zero result skips all the child setup.
                        c.A0 = 0x80080000;
                        c.A0 = c.A0 - 0x27A8;
                        c.A1 = c.A0 + 0x1780;
                        c.RA = 0x801D2750;
                        AllocEntity_lib(c, m);
                        c.S2 = c.V0;
                        c.A0 = 2U;
                        if (c.S2 != 0U)
                        {
                            c.A1 = c.S3;
                            c.A2 = c.S2;
                            c.RA = 0x801D2768;
                            CreateEntityFromEntity_lib(c, m);
                            c.V0 = 1U;
                            // The child gets 1 at +0x30 and is moved by half of this entity's
                            // +0x84/+0x86 offset. Its +2 and +6 halfwords then each get a random
                            // -16..15 added, and +0x24 is set to 0xD0.
                            ps.WriteU16(c.S2 + 0x30, (ushort)(c.V0));
                            SpellbookHalfOffset(c, ps, c.S3, c.S2);
                            c.RA = 0x801D27C4;
                            Random_lib(c, m);
                            c.V1 = ps.ReadU16(c.S2 + 2);
                            c.V0 = c.V0 & 0x1F;
                            c.V1 = c.V1 - 0x10;
                            c.V1 = c.V1 + c.V0;
                            ps.WriteU16(c.S2 + 2, (ushort)(c.V1));
                            c.RA = 0x801D27DC;
                            Random_lib(c, m);
                            c.A0 = 0xD0;
                            c.V1 = ps.ReadU16(c.S2 + 6);
                            c.V0 = c.V0 & 0x1F;
                            ps.WriteU16(c.S2 + 0x24, (ushort)(c.A0));
                            c.V1 = c.V1 - 0x10;
                            c.V1 = c.V1 + c.V0;
                            ps.WriteU16(c.S2 + 6, (ushort)(c.V1));
                        }
                    }
                    // When the low four bits of the word at 0x8003C998 are clear, sound 0x655
                    // plays, so it fires whenever that word is a multiple of 16.
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3668);
                    c.V0 = c.V0 & 0xF;
                    if (c.V0 == 0U)
                    {
                        c.A0 = 0x655;
                        c.RA = 0x801D2818;
                        PlaySfxPositional_lib(c, m);
                    }
                    // Substep 1, and substep 0 after its setup, run the shared spawning code
                    // below. Substep 2 only moves and adds 0x1000 to +0xC each call. Substeps 3
                    // and up do nothing before the finish step.
                    c.V1 = ps.ReadU16(c.S3 + 0x2E);
                    c.V0 = 1U;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                    }
                    else
                    {
                        c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                        if (c.V0 == 0U)
                        {
                            c.V0 = 2U;
                            if (c.V1 == c.V0)
                            {
                                // MoveEntity_lib runs first, so the 0x1000 added to +0xC takes
                                // effect from the next call; +0x82 is passed with 0x700 and 8.
                                c.RA = 0x801D29F4;
                                MoveEntity_lib(c, m);
                                c.A0 = c.S3 + 0x82;
                                c.A1 = 0x700;
                                c.A2 = 8U;
                                c.RA = 0x801D2A04;
                                func_801CDC80_lib(c, m);
                                c.V0 = ps.ReadU32(c.S3 + 0xC);
                                c.V0 = c.V0 + 0x1000;
                                ps.WriteU32(c.S3 + 0xC, (uint)(c.V0));
                            }
                            break;
                        }
                        if (c.V1 != 0U)
                        {
                            c.V0 = 0x40;
                            break;
                        }
                        // Substep 0 setup: +0xA4, +0xA6 and +0xA8 all become 0x40, the +0x80
                        // countdown becomes 0x80 and +0x3C is cleared. The substep moves to 1
                        // before the shared code runs on this same call.
                        c.V0 = 0x40;
                        c.V1 = ps.ReadU16(c.S3 + 0x2E);
                        ps.WriteU16(c.S3 + 0xA4, (ushort)(c.V0));
                        ps.WriteU16(c.S3 + 0xA6, (ushort)(c.V0));
                        ps.WriteU16(c.S3 + 0xA8, (ushort)(c.V0));
                        c.V0 = 0x80;
                        ps.WriteU16(c.S3 + 0x80, (ushort)(c.V0));
                        ps.WriteU16(c.S3 + 0x3C, (ushort)(0));
                        c.V1 = c.V1 + 1;
                        ps.WriteU16(c.S3 + 0x2E, (ushort)(c.V1));
                    }
                    // Shared part: func_801CDC80_lib on +0x82 with 0x200 and 0x10, then
                    // func_us_801D2108, then an odd value of the word at 0x8003C998 spawns a child
                    // with argument 0x31.
                    c.A0 = c.S3 + 0x82;
                    c.A1 = 0x200;
                    c.A2 = 0x10;
                    c.RA = 0x801D2888;
                    func_801CDC80_lib(c, m);
                    c.RA = 0x801D2890;
                    func_us_801D2108(c, m);
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3668);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0U)
                    {
                        c.A0 = 0x80080000;
                        c.A0 = c.A0 - 0x27A8;
                        c.A1 = c.A0 + 0x1780;
                        c.RA = 0x801D28B8;
                        AllocEntity_lib(c, m);
                        c.S2 = c.V0;
                        c.A0 = 0x31;
                        if (c.S2 != 0U)
                        {
                            c.A1 = c.S3;
                            c.A2 = c.S2;
                            c.RA = 0x801D28D0;
                            CreateEntityFromEntity_lib(c, m);
                            SpellbookHalfOffset(c, ps, c.S3, c.S2);
                            // ratan2 gets +0x86 first and +0x84 second, so the child's +0x1E holds
                            // the angle of that offset; the child also takes +0x88 into +0x24.
                            c.A0 = (uint)(short)(ps.ReadU16(c.S3 + 0x86));
                            c.A1 = (uint)(short)(ps.ReadU16(c.S3 + 0x84));
                            c.RA = 0x801D2930;
                            SoTN_main.ratan2(c, m);
                            c.S0 = c.V0;
                            ps.WriteU16(c.S2 + 0x1E, (ushort)(c.S0));
                            c.V0 = ps.ReadU16(c.S3 + 0x88);
                            ps.WriteU16(c.S2 + 0x24, (ushort)(c.V0));
                            c.RA = 0x801D2944;
                            Random_lib(c, m);
                            // The child is nudged by a random r in -16..15 along the angle plus
                            // 0x400: x += r * rcos >> 12 and y += r * rsin >> 12. For example, r =
                            // -16 with an rcos of 4096 moves x by -16.
                            c.S0 = c.S0 << 16;
                            c.S0 = (uint)((int)c.S0 >> 16);
                            c.S0 = c.S0 + 0x400;
                            c.A0 = c.S0;
                            c.S1 = c.V0 & 0x1F;
                            c.S1 = c.S1 - 0x10;
                            c.RA = 0x801D2960;
                            SoTN_main.rcos(c, m);
                            product = (long)(int)c.S1 * (long)(int)c.V0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.A0 = c.S0;
                            c.V1 = ps.ReadU16(c.S2 + 2);
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 12);
                            c.V1 = c.V1 + c.V0;
                            ps.WriteU16(c.S2 + 2, (ushort)(c.V1));
                            c.RA = 0x801D2980;
                            SoTN_main.rsin(c, m);
                            product = (long)(int)c.S1 * (long)(int)c.V0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.V1 = ps.ReadU16(c.S2 + 6);
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 12);
                            c.V1 = c.V1 + c.V0;
                            ps.WriteU16(c.S2 + 6, (ushort)(c.V1));
                        }
                    }
                    // Sound 0x78D plays when the low three bits of +0x80 are 0, once every eight
                    // counts of the timer.
                    c.V0 = ps.ReadU16(c.S3 + 0x80);
                    c.V0 = c.V0 & 7;
                    if (c.V0 == 0U)
                    {
                        c.A0 = 0x78D;
                        c.RA = 0x801D29B4;
                        PlaySfxPositional_lib(c, m);
                    }
                    // +0x80 drops by one per call. From 0x80, the 128th call sets bit 0x80000000
                    // in the flags at +0x34 and moves to substep 2.
                    c.V0 = ps.ReadU16(c.S3 + 0x80);
                    c.V0 = c.V0 - 1;
                    ps.WriteU16(c.S3 + 0x80, (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    c.A0 = 0x80000000;
                    if (c.V0 != 0U)
                    {
                        break;
                    }
                    c.V0 = ps.ReadU16(c.S3 + 0x2E);
                    c.V1 = ps.ReadU32(c.S3 + 0x34);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 | c.A0;
                    ps.WriteU32(c.S3 + 0x34, (uint)(c.V1));
                    ps.WriteU16(c.S3 + 0x2E, (ushort)(c.V0));
                    break;

                // Adjustment handler: bits of the halfword at 0x80097498 change +0x9C, +0x9E,
                // +0xA0 and +0x82 by 0x10, and bits of the halfword at 0x80097490 change +0x8A.
                // FntPrint then shows the five values.
                case 0x801D2A18:
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3668);
                    c.V0 = c.V0 & 0xF;
                    // When the low four bits of the word at 0x8003C998 are clear, a child with
                    // argument 0x31 is spawned at the full +0x84/+0x86 offset, not half of it as
                    // in the other spawns.
                    if (c.V0 == 0U)
                    {
                        c.A0 = 0x80080000;
                        c.A0 = c.A0 - 0x27A8;
                        c.A1 = c.A0 + 0x1780;
                        c.RA = 0x801D2A40;
                        AllocEntity_lib(c, m);
                        c.S2 = c.V0;
                        c.A0 = 0x31;
                        if (c.S2 != 0U)
                        {
                            c.A1 = c.S3;
                            c.A2 = c.S2;
                            c.RA = 0x801D2A58;
                            CreateEntityFromEntity_lib(c, m);
                            c.V0 = ps.ReadU16(c.S2 + 2);
                            c.V1 = ps.ReadU16(c.S3 + 0x84);
                            c.V0 = c.V0 + c.V1;
                            ps.WriteU16(c.S2 + 2, (ushort)(c.V0));
                            c.V0 = ps.ReadU16(c.S2 + 6);
                            c.V1 = ps.ReadU16(c.S3 + 0x86);
                            c.V0 = c.V0 + c.V1;
                            ps.WriteU16(c.S2 + 6, (ushort)(c.V0));
                        }
                    }
                    // V1 keeps 0x80097498 for the tests below, and each pair of bits raises or
                    // lowers one field: 0x10/0x40 for +0x9C, 0x20/0x80 for +0x9E, 0x2000/0x8000
                    // for +0xA0, 0x1000/0x4000 for +0x82. Both bits of a pair set cancel out.
                    c.V1 = 0x80090000;
                    c.V1 = c.V1 + 0x7498;
                    c.V0 = ps.ReadU16(c.V1);
                    c.V0 = c.V0 & 0x10;
                    if (c.V0 != 0U)
                    {
                        c.V0 = ps.ReadU16(c.S3 + 0x9C);
                        c.V0 = c.V0 + 0x10;
                        ps.WriteU16(c.S3 + 0x9C, (ushort)(c.V0));
                    }
                    c.V0 = ps.ReadU16(c.V1);
                    c.V0 = c.V0 & 0x40;
                    if (c.V0 != 0U)
                    {
                        c.V0 = ps.ReadU16(c.S3 + 0x9C);
                        c.V0 = c.V0 - 0x10;
                        ps.WriteU16(c.S3 + 0x9C, (ushort)(c.V0));
                    }
                    c.V0 = ps.ReadU16(c.V1);
                    c.V0 = c.V0 & 0x20;
                    if (c.V0 != 0U)
                    {
                        c.V0 = ps.ReadU16(c.S3 + 0x9E);
                        c.V0 = c.V0 + 0x10;
                        ps.WriteU16(c.S3 + 0x9E, (ushort)(c.V0));
                    }
                    c.V0 = ps.ReadU16(c.V1);
                    c.V0 = c.V0 & 0x80;
                    if (c.V0 != 0U)
                    {
                        c.V0 = ps.ReadU16(c.S3 + 0x9E);
                        c.V0 = c.V0 - 0x10;
                        ps.WriteU16(c.S3 + 0x9E, (ushort)(c.V0));
                    }
                    c.V0 = ps.ReadU16(c.V1);
                    c.V0 = c.V0 & 0x2000;
                    if (c.V0 != 0U)
                    {
                        c.V0 = ps.ReadU16(c.S3 + 0xA0);
                        c.V0 = c.V0 + 0x10;
                        ps.WriteU16(c.S3 + 0xA0, (ushort)(c.V0));
                    }
                    c.V0 = ps.ReadU16(c.V1);
                    c.V0 = c.V0 & 0x8000;
                    if (c.V0 != 0U)
                    {
                        c.V0 = ps.ReadU16(c.S3 + 0xA0);
                        c.V0 = c.V0 - 0x10;
                        ps.WriteU16(c.S3 + 0xA0, (ushort)(c.V0));
                    }
                    c.V0 = ps.ReadU16(c.V1);
                    c.V0 = c.V0 & 0x1000;
                    if (c.V0 != 0U)
                    {
                        c.V0 = ps.ReadU16(c.S3 + 0x82);
                        c.V0 = c.V0 + 0x10;
                        ps.WriteU16(c.S3 + 0x82, (ushort)(c.V0));
                    }
                    c.V0 = ps.ReadU16(c.V1);
                    c.V0 = c.V0 & 0x4000;
                    if (c.V0 != 0U)
                    {
                        c.V0 = ps.ReadU16(c.S3 + 0x82);
                        c.V0 = c.V0 - 0x10;
                        ps.WriteU16(c.S3 + 0x82, (ushort)(c.V0));
                    }
                    // Bits 0x1000 and 0x4000 of the halfword at 0x80097490 raise and lower +0x8A
                    // by 0x10.
                    c.V0 = 0x80090000;
                    c.V0 = ps.ReadU16(c.V0 + 0x7490);
                    c.V0 = c.V0 & 0x1000;
                    if (c.V0 != 0U)
                    {
                        c.V0 = ps.ReadU16(c.S3 + 0x8A);
                        c.V0 = c.V0 + 0x10;
                        ps.WriteU16(c.S3 + 0x8A, (ushort)(c.V0));
                    }
                    c.V0 = 0x80090000;
                    c.V0 = ps.ReadU16(c.V0 + 0x7490);
                    c.V0 = c.V0 & 0x4000;
                    if (c.V0 != 0U)
                    {
                        c.V0 = ps.ReadU16(c.S3 + 0x8A);
                        c.V0 = c.V0 - 0x10;
                        ps.WriteU16(c.S3 + 0x8A, (ushort)(c.V0));
                    }
                    // Bit 0x100 zeroes +0x9C, +0x9E, +0xA0 and +0x82. It is tested after the
                    // adjustments, so the reset wins over any change on the same call, and +0x8A
                    // is not reset.
                    c.V0 = ps.ReadU16(c.V1);
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 != 0U)
                    {
                        ps.WriteU16(c.S3 + 0x9C, (ushort)(0));
                        ps.WriteU16(c.S3 + 0x9E, (ushort)(0));
                        ps.WriteU16(c.S3 + 0xA0, (ushort)(0));
                        ps.WriteU16(c.S3 + 0x82, (ushort)(0));
                    }
                    // Each FntPrint call takes a format address in A0, starting at 0x801ADDAC and
                    // eight bytes apart, and the field value sign-extended from 16 bits in A1.
                    c.A1 = (uint)(short)(ps.ReadU16(c.S3 + 0x9C));
                    c.A0 = 0x801B0000;
                    c.A0 = c.A0 - 0x2254;
                    c.RA = 0x801D2C30;
                    SoTN_main.FntPrint(c, m);
                    c.A1 = (uint)(short)(ps.ReadU16(c.S3 + 0x9E));
                    c.A0 = 0x801B0000;
                    c.A0 = c.A0 - 0x224C;
                    c.RA = 0x801D2C44;
                    SoTN_main.FntPrint(c, m);
                    c.A1 = (uint)(short)(ps.ReadU16(c.S3 + 0xA0));
                    c.A0 = 0x801B0000;
                    c.A0 = c.A0 - 0x2244;
                    c.RA = 0x801D2C58;
                    SoTN_main.FntPrint(c, m);
                    c.A1 = (uint)(short)(ps.ReadU16(c.S3 + 0x8A));
                    c.A0 = 0x801B0000;
                    c.A0 = c.A0 - 0x223C;
                    c.RA = 0x801D2C6C;
                    SoTN_main.FntPrint(c, m);
                    c.A1 = (uint)(short)(ps.ReadU16(c.S3 + 0x82));
                    c.A0 = 0x801B0000;
                    c.A0 = c.A0 - 0x2234;
                    c.RA = 0x801D2C80;
                    SoTN_main.FntPrint(c, m);
                    break;

                // This handler does nothing but fall through to the finish step.
                case 0x801D2C80:
                    break;

                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        // Every handler that breaks lands here: func_us_801D1BCC runs with RA set to 0x801D2C88,
        // then half of the +0x84/+0x86 offset is stored at +0x10/+0x12.
        SpellbookFinishStep(c, m, ps, c.S3, 0x801D2C88);
        // Reloads RA and S0–S3 from the frame slots and releases the 56 bytes.
        c.RA = ps.ReadU32(c.SP + 48);
        c.S3 = ps.ReadU32(c.SP + 44);
        c.S2 = ps.ReadU32(c.SP + 40);
        c.S1 = ps.ReadU32(c.SP + 36);
        c.S0 = ps.ReadU32(c.SP + 32);
        c.SP = c.SP + 56;
    }

    /// <summary>
    /// Runs the handler at target for the second entity kind and uses S1 as the entity base. Its
    /// handlers mirror those in EntitySpellbook with different data addresses and ranges, and with
    /// an axis-aligned chase. Those that break end in SpellbookFinishStep.
    /// </summary>
    private static void SpellbookFollowingEntity(CpuContext c, IMemory m, PSMemory ps, uint target)
    {
        long product;
        // Only the seven listed addresses do anything; any other target falls straight to the
        // finish step.
        switch (target)
        {
            // Setup for this kind uses initialisation data at 0x80180944, a pointer table at
            // 0x8018310C and the alternating values 0x25E and 0x25F. The allocation, -1 check and
            // record setup otherwise match the other kind.
            case 0x801D2E20:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x944;
                c.RA = 0x801D2E30;
                InitializeEntity_lib(c, m);
                c.A0 = 4U;
                ps.WriteU16(c.S1 + 0x3C, (ushort)(0));
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3848);
                c.A1 = 12U;
                c.RA = 0x801D2E4C;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFU;
                // A -1 index destroys the entity, reloads RA and S0–S3 from SP+24..40, releases 48
                // bytes and returns at once.
                if (c.A1 == c.V0)
                {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S1;
                    c.RA = 0x801D2E68;
                    DestroyEntity_lib(c, m);
                    c.RA = ps.ReadU32(c.SP + 40);
                    c.S3 = ps.ReadU32(c.SP + 36);
                    c.S2 = ps.ReadU32(c.SP + 32);
                    c.S1 = ps.ReadU32(c.SP + 28);
                    c.S0 = ps.ReadU32(c.SP + 24);
                    c.SP = c.SP + 48;
                    return;
                }
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.A0 = c.V0 + c.V1;
                c.A2 = 0U;
                c.T1 = 0x2AAA0000;
                c.T1 = c.T1 | 0xAAAB;
                c.T3 = 0x25F;
                c.T2 = 0x15;
                c.A3 = 0x80180000;
                c.A3 = c.A3 + 0x310C;
                c.T0 = 0x25E;
                c.V0 = ps.ReadU32(c.S1 + 0x34);
                c.V1 = 0x800000;
                ps.WriteU32(c.S1 + 0x64, (uint)(c.A1));
                ps.WriteU32(c.S1 + 0x7C, (uint)(c.A0));
                ps.WriteU16(c.S1 + 0x16, (ushort)(c.T0));
                c.V0 = c.V0 | c.V1;
                ps.WriteU32(c.S1 + 0x34, (uint)(c.V0));
                SpellbookInitPrimitives(c, m, ps, c.S1);
                c.A0 = 0x3E;
                c.A1 = c.S1 + 0xBC;
                c.RA = 0x801D2F74;
                CreateEntityFromCurrentEntity_lib(c, m);
                c.A0 = 2U;
                c.V0 = 2U;
                // Here the slot's +0x30 field at +0xEC starts at 2 rather than 0. +0x9C and +0x8A
                // get the same 0x400 and 0x300 as before, and A0 = 2 picks the next step.
                ps.WriteU16(c.S1 + 0xEC, (ushort)(c.V0));
                c.V0 = 0x400;
                ps.WriteU16(c.S1 + 0x9C, (ushort)(c.V0));
                c.V0 = 0x300;
                ps.WriteU16(c.S1 + 0x8A, (ushort)(c.V0));
                c.RA = 0x801D2F94;
                SetStep_lib(c, m);
                break;

            // Proximity test with wider bounds: less than 0x68 horizontally and less than 0x60
            // vertically, both signed, before moving to step 3.
            case 0x801D2F9C:
                c.RA = 0x801D2FA4;
                GetDistanceToPlayerX_lib(c, m);
                c.V0 = (int)c.V0 < 0x68 ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    break;
                }
                c.RA = 0x801D2FB8;
                GetDistanceToPlayerY_lib(c, m);
                c.V0 = (int)c.V0 < 0x60 ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    break;
                }
                c.A0 = 3U;
                c.RA = 0x801D2FCC;
                SetStep_lib(c, m);
                break;

            // Same +0x8A countdown as the other kind: 49 calls from 0x300 until 3 is stored at
            // +0x3C and step 4 starts.
            case 0x801D2FD4:
                c.V0 = ps.ReadU16(c.S1 + 0x8A);
                c.V0 = c.V0 - 0x10;
                ps.WriteU16(c.S1 + 0x8A, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= 0)
                {
                    c.A0 = 4U;
                    break;
                }
                c.A0 = 4U;
                c.V0 = 3U;
                ps.WriteU16(c.S1 + 0x8A, (ushort)(0));
                ps.WriteU16(c.S1 + 0x3C, (ushort)(c.V0));
                c.RA = 0x801D3000;
                SetStep_lib(c, m);
                break;

            // Axis chase: substep 0 sets the +0x8E timer to 0x60 and moves to 1, and substep 1
            // aims and moves to 2, both on the first call. Substep 2 only moves and counts, and 3
            // and up do nothing. aim records whether the aiming block runs.
            case 0x801D3008:
                c.V1 = ps.ReadU16(c.S1 + 0x2E);
                c.V0 = 1U;
                bool aim = true;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                }
                else
                {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                    if (c.V0 == 0U)
                    {
                        c.V0 = 2U;
                        if (c.V1 != c.V0)
                        {
                            break;
                        }
                        aim = false;
                    }
                    else
                    {
                        if (c.V1 != 0U)
                        {
                            c.V1 = 0x60;
                            break;
                        }
                        c.V1 = 0x60;
                        c.V0 = ps.ReadU16(c.S1 + 0x2E);
                        ps.WriteU16(c.S1 + 0x8E, (ushort)(c.V1));
                        c.V0 = c.V0 + 1;
                        ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                    }
                }
                if (aim)
                {
                    // The target position comes from the halfwords at 0x800733DA and 0x800733DE
                    // (+2 and +6 of the entity at 0x800733D8), read signed and compared with this
                    // entity's +2 and +6. S3 then holds dx and A0 holds dy.
                    c.A1 = 0x80070000;
                    c.A1 = (uint)(short)(ps.ReadU16(c.A1 + 0x33DA));
                    c.V1 = (uint)(short)(ps.ReadU16(c.S1 + 2));
                    c.A0 = 0x80070000;
                    c.A0 = (uint)(short)(ps.ReadU16(c.A0 + 0x33DE));
                    c.V0 = (uint)(short)(ps.ReadU16(c.S1 + 6));
                    c.S3 = c.A1 - c.V1;
                    c.A0 = c.A0 - c.V0;
                    c.V1 = c.S3;
                    if ((int)c.S3 < 0)
                    {
                        c.V1 = 0U - c.V1;
                    }
                    c.V0 = c.A0;
                    if ((int)c.A0 < 0)
                    {
                        c.V0 = 0U - c.V0;
                    }
                    // Velocity 0x20000 is set along the axis with the larger distance: dx = 40, dy
                    // = -10 gives +0x20000 at +0x8 and 0 at +0xC. A tie picks the vertical axis,
                    // and a zero distance on the chosen axis gives the negative direction.
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
                    if (c.V0 != 0U)
                    {
                        ps.WriteU32(c.S1 + 0xC, 0U);
                        if ((int)c.S3 > 0)
                        {
                            c.V0 = 0x20000;
                        }
                        else
                        {
                            c.V0 = 0xFFFE0000;
                        }
                        ps.WriteU32(c.S1 + 0x8, (uint)(c.V0));
                    }
                    else
                    {
                        ps.WriteU32(c.S1 + 0x8, 0U);
                        if ((int)c.A0 > 0)
                        {
                            c.V0 = 0x20000;
                        }
                        else
                        {
                            c.V0 = 0xFFFE0000;
                        }
                        ps.WriteU32(c.S1 + 0xC, (uint)(c.V0));
                    }
                    // Three new jitter values in -16..15 go to +0xA4, +0xA6 and +0xA8.
                    c.RA = 0x801D30D8;
                    Random_lib(c, m);
                    c.V0 = c.V0 & 0x1F;
                    c.V0 = c.V0 - 0x10;
                    ps.WriteU16(c.S1 + 0xA4, (ushort)(c.V0));
                    c.RA = 0x801D30E8;
                    Random_lib(c, m);
                    c.V0 = c.V0 & 0x1F;
                    c.V0 = c.V0 - 0x10;
                    ps.WriteU16(c.S1 + 0xA6, (ushort)(c.V0));
                    c.RA = 0x801D30F8;
                    Random_lib(c, m);
                    c.V0 = c.V0 & 0x1F;
                    c.V0 = c.V0 - 0x10;
                    ps.WriteU16(c.S1 + 0xA8, (ushort)(c.V0));
                    // +0x80 is set to 0x40 and the substep advances, so aiming only runs while the
                    // substep is 1.
                    c.V0 = ps.ReadU16(c.S1 + 0x2E);
                    c.V1 = 0x40;
                    ps.WriteU16(c.S1 + 0x80, (ushort)(c.V1));
                    c.V0 = c.V0 + 1;
                    ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                }
                // Movement and func_us_801D2108 run every call; the +0x8E timer set to 0x60
                // reaches 0 on the 96th call, and step 5 begins.
                c.RA = 0x801D3120;
                MoveEntity_lib(c, m);
                c.RA = 0x801D3128;
                func_us_801D2108(c, m);
                c.V0 = ps.ReadU16(c.S1 + 0x8E);
                c.V0 = c.V0 - 1;
                ps.WriteU16(c.S1 + 0x8E, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0U)
                {
                    break;
                }
                c.A0 = 5U;
                c.RA = 0x801D314C;
                SetStep_lib(c, m);
                break;

            // Same substep sequence as the other kind, using the table at 0x801ADE9C (0x801B0000 -
            // 0x2164).
            case 0x801D3154:
                c.V1 = ps.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V1 < 6U ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    c.V0 = c.V1 << 2;
                    break;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At - 0x2164);
                switch (c.V0)
                {
                    case 0x801D3180:
                    case 0x801D31C8:
                        if (c.V0 == 0x801D3180)
                        {
                            c.A1 = 0x80070000;
                            c.A1 = c.A1 + 0x33D8;
                            c.A0 = c.S1;
                            c.RA = 0x801D3190;
                            GetAngleBetweenEntities_lib(c, m);
                            c.A0 = c.SP + 0x10;
                            c.V1 = 0x280;
                            c.V0 = c.V0 + 0x800;
                            ps.WriteU16(c.SP + 0x12, (ushort)(c.V0));
                            c.V0 = 0x440;
                            c.S0 = 0x20;
                            ps.WriteU16(c.SP + 0x10, (ushort)(c.V1));
                            ps.WriteU16(c.SP + 0x14, (ushort)(c.V0));
                            ps.WriteU16(c.SP + 0x16, (ushort)(c.S0));
                            c.RA = 0x801D31B8;
                            func_us_801D1F50(c, m);
                            c.V0 = ps.ReadU16(c.S1 + 0x2E);
                            ps.WriteU16(c.S1 + 0x80, (ushort)(c.S0));
                            c.V0 = c.V0 + 1;
                            ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                        }
                        c.RA = 0x801D31D0;
                        func_us_801D2108(c, m);
                        c.V0 = ps.ReadU16(c.S1 + 0x80);
                        c.V0 = c.V0 - 1;
                        ps.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
                        c.V0 = c.V0 << 16;
                        if (c.V0 == 0U)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 0x2E);
                            c.V0 = c.V0 + 1;
                            ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                        }
                        break;

                    case 0x801D31E8:
                        c.A0 = c.S1 + 0x82;
                        // This kind passes 0x10 instead of 0x20 along with 0x300.
                        c.A1 = 0x300;
                        c.A2 = 0x10;
                        c.RA = 0x801D31F8;
                        func_801CDC80_lib(c, m);
                        if (c.V0 != 0U)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 0x2E);
                            c.V0 = c.V0 + 1;
                            ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                        }
                        break;

                    case 0x801D3208:
                        c.V0 = ps.ReadU16(c.S1 + 0x2E);
                        c.V1 = 1U;
                        ps.WriteU8(c.S1 + 0x150, (byte)(c.V1));
                        c.V0 = c.V0 + 1;
                        ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                        break;

                    case 0x801D3218:
                        c.V0 = ps.ReadU8(c.S1 + 0x150);
                        if (c.V0 == 0U)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 0x2E);
                            c.V0 = c.V0 + 1;
                            ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                        }
                        break;

                    case 0x801D323C:
                        c.A0 = c.S1 + 0x82;
                        c.A1 = 0U;
                        c.A2 = 0x10;
                        c.RA = 0x801D324C;
                        func_801CDC80_lib(c, m);
                        if (c.V0 == 0U)
                        {
                            break;
                        }
                        c.A0 = 4U;
                        c.RA = 0x801D325C;
                        SetStep_lib(c, m);
                        break;

                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
                break;

            // Spawn handler for this kind: matches the other one, except that randomly spawned
            // children get 0xC0 at +0x24 and sound 0x78D goes through a function pointer.
            case 0x801D3264:
                c.RA = 0x801D326C;
                Random_lib(c, m);
                c.V0 = c.V0 & 0xF;
                if (c.V0 == 0U)
                {
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x27A8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801D3288;
                    AllocEntity_lib(c, m);
                    c.S2 = c.V0;
                    c.A0 = 2U;
                    if (c.S2 != 0U)
                    {
                        c.A1 = c.S1;
                        c.A2 = c.S2;
                        c.RA = 0x801D32A0;
                        CreateEntityFromEntity_lib(c, m);
                        c.V0 = 1U;
                        ps.WriteU16(c.S2 + 0x30, (ushort)(c.V0));
                        SpellbookHalfOffset(c, ps, c.S1, c.S2);
                        c.RA = 0x801D32FC;
                        Random_lib(c, m);
                        c.V1 = ps.ReadU16(c.S2 + 2);
                        c.V0 = c.V0 & 0x1F;
                        c.V1 = c.V1 - 0x10;
                        c.V1 = c.V1 + c.V0;
                        ps.WriteU16(c.S2 + 2, (ushort)(c.V1));
                        c.RA = 0x801D3314;
                        Random_lib(c, m);
                        c.A0 = 0xC0;
                        c.V1 = ps.ReadU16(c.S2 + 6);
                        c.V0 = c.V0 & 0x1F;
                        ps.WriteU16(c.S2 + 0x24, (ushort)(c.A0));
                        c.V1 = c.V1 - 0x10;
                        c.V1 = c.V1 + c.V0;
                        ps.WriteU16(c.S2 + 6, (ushort)(c.V1));
                    }
                }
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3668);
                c.V0 = c.V0 & 0xF;
                if (c.V0 == 0U)
                {
                    c.A0 = 0x655;
                    c.RA = 0x801D3350;
                    PlaySfxPositional_lib(c, m);
                }
                c.V1 = ps.ReadU16(c.S1 + 0x2E);
                c.V0 = 1U;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                }
                else
                {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                    if (c.V0 == 0U)
                    {
                        c.V0 = 2U;
                        if (c.V1 == c.V0)
                        {
                            c.RA = 0x801D3538;
                            MoveEntity_lib(c, m);
                            c.A0 = c.S1 + 0x82;
                            c.A1 = 0x700;
                            c.A2 = 8U;
                            c.RA = 0x801D3548;
                            func_801CDC80_lib(c, m);
                            c.V0 = ps.ReadU32(c.S1 + 0xC);
                            c.V0 = c.V0 + 0x1000;
                            ps.WriteU32(c.S1 + 0xC, (uint)(c.V0));
                        }
                        break;
                    }
                    if (c.V1 != 0U)
                    {
                        c.V0 = 0x40;
                        break;
                    }
                    c.V0 = 0x40;
                    c.V1 = ps.ReadU16(c.S1 + 0x2E);
                    ps.WriteU16(c.S1 + 0xA4, (ushort)(c.V0));
                    ps.WriteU16(c.S1 + 0xA6, (ushort)(c.V0));
                    ps.WriteU16(c.S1 + 0xA8, (ushort)(c.V0));
                    c.V0 = 0x80;
                    ps.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
                    ps.WriteU16(c.S1 + 0x3C, (ushort)(0));
                    c.V1 = c.V1 + 1;
                    ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V1));
                }
                c.A0 = c.S1 + 0x82;
                c.A1 = 0x200;
                c.A2 = 0x10;
                c.RA = 0x801D33C0;
                func_801CDC80_lib(c, m);
                c.RA = 0x801D33C8;
                func_us_801D2108(c, m);
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3668);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0U)
                {
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x27A8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801D33F0;
                    AllocEntity_lib(c, m);
                    c.S2 = c.V0;
                    c.A0 = 0x31;
                    if (c.S2 != 0U)
                    {
                        c.A1 = c.S1;
                        c.A2 = c.S2;
                        c.RA = 0x801D3408;
                        CreateEntityFromEntity_lib(c, m);
                        SpellbookHalfOffset(c, ps, c.S1, c.S2);
                        c.A0 = (uint)(short)(ps.ReadU16(c.S1 + 0x86));
                        c.A1 = (uint)(short)(ps.ReadU16(c.S1 + 0x84));
                        c.RA = 0x801D3468;
                        SoTN_main.ratan2(c, m);
                        c.S0 = c.V0;
                        ps.WriteU16(c.S2 + 0x1E, (ushort)(c.S0));
                        c.V0 = ps.ReadU16(c.S1 + 0x88);
                        ps.WriteU16(c.S2 + 0x24, (ushort)(c.V0));
                        c.RA = 0x801D347C;
                        Random_lib(c, m);
                        c.V0 = c.V0 & 0x1F;
                        // This method uses S1 as the base, so S3 is reused here to hold the random
                        // -16..15 distance.
                        c.S3 = c.V0 - 0x10;
                        c.S0 = c.S0 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.S0 = c.S0 + 0x400;
                        c.A0 = c.S0;
                        c.RA = 0x801D3498;
                        SoTN_main.rcos(c, m);
                        product = (long)(int)c.S3 * (long)(int)c.V0;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.A0 = c.S0;
                        c.V1 = ps.ReadU16(c.S2 + 2);
                        c.V0 = c.LO;
                        c.V0 = (uint)((int)c.V0 >> 12);
                        c.V1 = c.V1 + c.V0;
                        ps.WriteU16(c.S2 + 2, (ushort)(c.V1));
                        c.RA = 0x801D34B8;
                        SoTN_main.rsin(c, m);
                        product = (long)(int)c.S3 * (long)(int)c.V0;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V1 = ps.ReadU16(c.S2 + 6);
                        c.V0 = c.LO;
                        c.V0 = (uint)((int)c.V0 >> 12);
                        c.V1 = c.V1 + c.V0;
                        ps.WriteU16(c.S2 + 6, (ushort)(c.V1));
                    }
                }
                c.V0 = ps.ReadU16(c.S1 + 0x80);
                c.V0 = c.V0 & 7;
                if (c.V0 == 0U)
                {
                    // Sound 0x78D is played by calling the function whose address is stored at
                    // 0x8003C7DC, with 0x78D in A0.
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x78D;
                    c.RA = 0x801D34F8;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.V0 = ps.ReadU16(c.S1 + 0x80);
                c.V0 = c.V0 - 1;
                ps.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.A0 = 0x80000000;
                if (c.V0 != 0U)
                {
                    break;
                }
                c.V0 = ps.ReadU16(c.S1 + 0x2E);
                c.V1 = ps.ReadU32(c.S1 + 0x34);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 | c.A0;
                ps.WriteU32(c.S1 + 0x34, (uint)(c.V1));
                ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                break;
        }
        // Finishes with S1 as the entity base and 0x801D3560 as the return address, then reloads
        // RA and S0–S3 from SP+24..40 and releases 48 bytes.
        SpellbookFinishStep(c, m, ps, c.S1, 0x801D3560);
        c.RA = ps.ReadU32(c.SP + 40);
        c.S3 = ps.ReadU32(c.SP + 36);
        c.S2 = ps.ReadU32(c.SP + 32);
        c.S1 = ps.ReadU32(c.SP + 28);
        c.S0 = ps.ReadU32(c.SP + 24);
        c.SP = c.SP + 48;
    }

    /// <summary>
    /// Fills twelve linked records starting at A0 from registers the caller loads: A2 a counter
    /// from 0, A3 a pointer table, T0/T3 alternating values, T1 the multiplier and T2 a constant.
    /// It changes A0–A3 and V0/V1 in place and reads only the +0x24 halfword of self.
    /// </summary>
    private static void SpellbookInitPrimitives(CpuContext c, IMemory m, PSMemory ps, uint self)
    {
        long product;
        while (true)
        {
            // Interrupts are polled once per iteration so the runtime keeps servicing them during
            // the loop.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // HI of A2 * 0x2AAAAAAB, minus A2's sign bit, is A2 / 6 truncated. The shifts rebuild
            // 6 times that and subtract it, leaving A2 mod 6; for A2 = 7, HI = 1 and 7 - 6 = 1.
            product = (long)(int)c.A2 * (long)(int)c.T1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A1 = ps.ReadU32(c.A3);
            c.V0 = (uint)((int)c.A2 >> 31);
            c.V1 = c.HI;
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V0 = c.A2 - c.V0;
            c.V0 = (int)c.V0 < 2 ? 1U : 0U;
            // Records whose index mod 6 is 0 or 1 (indices 0, 1, 6 and 7) get T0 at +0xE; the
            // other eight get T3.
            if (c.V0 != 0U)
            {
                ps.WriteU16(c.A0 + 0xE, (ushort)(c.T0));
            }
            else
            {
                ps.WriteU16(c.A0 + 0xE, (ushort)(c.T3));
            }
            ps.WriteU16(c.A0 + 0x1A, (ushort)(c.T2));
            // The four bytes at the table pointer A1 fill four byte pairs: +0xC/+0xD get bytes 0
            // and 1, +0x18/+0x19 bytes 2 and 1, +0x24/+0x25 bytes 0 and 3, and +0x30/+0x31 bytes 2
            // and 3.
            c.V0 = ps.ReadU8(c.A1);
            ps.WriteU8(c.A0 + 0x24, (byte)(c.V0));
            ps.WriteU8(c.A0 + 0xC, (byte)(c.V0));
            c.V0 = ps.ReadU8(c.A1 + 2);
            ps.WriteU8(c.A0 + 0x30, (byte)(c.V0));
            ps.WriteU8(c.A0 + 0x18, (byte)(c.V0));
            c.V0 = ps.ReadU8(c.A1 + 1);
            ps.WriteU8(c.A0 + 0x19, (byte)(c.V0));
            ps.WriteU8(c.A0 + 0xD, (byte)(c.V0));
            c.V0 = ps.ReadU8(c.A1 + 3);
            c.A2 = c.A2 + 1;
            ps.WriteU8(c.A0 + 0x31, (byte)(c.V0));
            ps.WriteU8(c.A0 + 0x25, (byte)(c.V0));
            // Each record also gets 8 at +0x32 and a copy of the entity's +0x24 halfword at +0x26.
            c.V1 = ps.ReadU16(self + 0x24);
            c.V0 = 8U;
            ps.WriteU16(c.A0 + 0x32, (ushort)(c.V0));
            // The counter is tested after the increment, so indices 0 to 11 are filled: twelve
            // records.
            c.V0 = (int)c.A2 < 12 ? 1U : 0U;
            ps.WriteU16(c.A0 + 0x26, (ushort)(c.V1));
            // The first word of each record links to the next one, so the chain must hold at least
            // twelve records; the link is followed even after the last one.
            c.A0 = ps.ReadU32(c.A0);
            if (c.V0 == 0U)
            {
                break;
            }
            // A3 moves to the next table pointer. On exit the line after the loop adds the last 4,
            // so A3 ends 48 bytes past where it began.
            c.A3 = c.A3 + 4;
        }
        c.A3 = c.A3 + 4;
    }

    /// <summary>
    /// Adds half of the entity's +0x84 and +0x86 offsets, rounded toward zero, to the child's +2
    /// and +6 halfwords.
    /// </summary>
    private static void SpellbookHalfOffset(CpuContext c, PSMemory ps, uint self, uint child)
    {
        c.V0 = ps.ReadU16(self + 0x84);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        // Adding the sign bit before the arithmetic shift makes the halving round toward zero: -5
        // becomes -4 and then -2, where a plain shift would give -3, and 7 gives 3.
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V0 = ps.ReadU16(child + 2);
        c.V1 = (uint)((int)c.V1 >> 1);
        c.V0 = c.V0 + c.V1;
        ps.WriteU16(child + 2, (ushort)(c.V0));
        c.V0 = ps.ReadU16(self + 0x86);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V0 = ps.ReadU16(child + 6);
        c.V1 = (uint)((int)c.V1 >> 1);
        c.V0 = c.V0 + c.V1;
        ps.WriteU16(child + 6, (ushort)(c.V0));
    }

    /// <summary>
    /// Closing part of every handler that breaks: calls func_us_801D1BCC with RA set to
    /// returnAddress, then stores half of +0x84 into +0x10 and half of +0x86 into +0x12. Both
    /// halves round toward zero as in SpellbookHalfOffset.
    /// </summary>
    private static void SpellbookFinishStep(CpuContext c, IMemory m, PSMemory ps, uint self, uint returnAddress)
    {
        c.RA = returnAddress;
        // func_us_801D1BCC runs before the halves are taken, so any change it makes to +0x84/+0x86
        // shows in this call's +0x10/+0x12.
        func_us_801D1BCC(c, m);
        c.V0 = ps.ReadU16(self + 0x84);
        c.A0 = ps.ReadU16(self + 0x86);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        c.A0 = c.A0 << 16;
        c.V0 = (uint)((int)c.A0 >> 16);
        c.A0 = c.A0 >> 31;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU16(self + 0x10, (ushort)(c.V1));
        ps.WriteU16(self + 0x12, (ushort)(c.V0));
    }
}
