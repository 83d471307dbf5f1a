/*
 * Runs one update of an entity record whose address arrives in c.A0 and stays in c.S1, reading and
 * writing its fields by byte offset through PSMemory. When bit 0x100 of the word at +52 is set,
 * the record is torn down: any entity linked at +136 is destroyed, a replacement is allocated and
 * filled by TE1_CreateEntityFromEntity, a positional sound plays and the record destroys itself.
 * Otherwise the halfword at +44 selects a handler through a table of addresses. Each handler
 * advances a sub-step at +46 as TE1_AnimateEntity, TE1_UnkCollisionFunc3 and Random_te1 report
 * back, and some outcomes pass a number in A0 to the routine at 0x801C4578 through
 * Dispatcher.Call. A second group of handlers, reached through the same address match, works on
 * the entity in c.S0 and ends in its own register reload.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_EntityToad(CpuContext c, IMemory m)
        {
            // The cast gives access to the typed ReadU/WriteU helpers, and it throws
            // InvalidCastException if m is some other IMemory implementation.
            PSMemory mem = (PSMemory)m;
            // Reserves 96 bytes below c.SP and parks S0 to S3 and RA at +72 to +88 so the helper
            // calls below can reuse those registers. The block at L10 reloads them and raises c.SP
            // by 96 again.
            c.SP = c.SP - 96;
            mem.WriteU32(c.SP + 76, c.S1);
            // The helpers take their arguments in A0 to A3, so the entity address is copied into
            // S1 to survive every call below.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 84, c.S3);
            mem.WriteU32(c.SP + 88, c.RA);
            mem.WriteU32(c.SP + 80, c.S2);
            mem.WriteU32(c.SP + 72, c.S0);
            // Only bit 0x100 is tested. A set bit takes the teardown branch on this call, before
            // any step handler runs.
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & 256;
            uint switch_var;
            if (c.V0 != 0)
            {
                // A nonzero word at +136 is the entity address stored by the spawning sub-step
                // below, and it is destroyed before the replacement is made.
                c.A0 = mem.ReadU32(c.S1 + 136);
                if (c.A0 != 0)
                {
                    c.RA = 0x801CA9EC;
                    TE1_DestroyEntity(c, m);
                }
                // A0 = 0x80080000 - 11512 = 0x8007D308 and A1 = A0 + 6016 = 0x8007EA88 go to
                // TE1_AllocEntity. Its result in V0 is kept in S0.
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 11512;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801CA9FC;
                TE1_AllocEntity(c, m);
                c.S0 = c.V0;
                // A zero result skips the copy and the +48 mark, but the sound and the
                // self-destroy below still run.
                if (c.S0 == 0)
                {
                    c.A0 = 0x2;
                }
                else
                {
                    // TE1_CreateEntityFromEntity gets 2 in A0, this entity in A1 and the new slot
                    // in A2. The new entity's +48 is then set to 1, which sends it through the +48
                    // check in L0.
                    c.A0 = 0x2;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801CAA14;
                    TE1_CreateEntityFromEntity(c, m);
                    c.V0 = 1;
                    mem.WriteU16(c.S0 + 48, (ushort)(c.V0 & 0xFFFF));
                }
                // Passes 0x793 to TE1_PlaySfxPositional, then destroys this entity (A0 = S1).
                // Control then falls to the reload at L10.
                c.A0 = 0x793;
                c.RA = 0x801CAA24;
                TE1_PlaySfxPositional(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CAA2C;
                TE1_DestroyEntity(c, m);
            }
            else
            {
                // The step at +44 is compared unsigned against 7. Values 0 to 6 index the table,
                // and 7 or more skip every handler and reach L10 directly.
                c.V1 = mem.ReadU16(c.S1 + 44);
                c.V0 = (uint)(c.V1 < 0x7 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 << 2;
                }
                else
                {
                    // Table entries are 4 bytes at 0x801C0000 - 5576 = 0x801BEA38. For example,
                    // step 3 gives 3 << 2 = 12 and reads the word at 0x801BEA44.
                    c.V0 = c.V1 << 2;
                    c.At = 0x801C0000;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU32(c.At - 5576);
                    switch_var = c.V0;
                    // The loaded word is an address, matched against the label addresses below by
                    // a tree of range tests. Only an exact match jumps to a label, and one entry
                    // may name L10 itself (0x801CAFA4), which does nothing.
                    if (switch_var <= 0x801CAF6C)
                    {
                        if (switch_var <= 0x801CAAFC)
                        {
                            if (switch_var == 0x801CAA60)
                            {
                                goto L0;
                            }
                            if (switch_var == 0x801CAAAC)
                            {
                                goto L1;
                            }
                            if (switch_var == 0x801CAAFC)
                            {
                                goto L2;
                            }
                        }
                        else
                        {
                            if (switch_var == 0x801CABDC)
                            {
                                goto L4;
                            }
                            if (switch_var == 0x801CAE10)
                            {
                                goto L6;
                            }
                            if (switch_var == 0x801CAF6C)
                            {
                                goto L9;
                            }
                        }
                    }
                    else if (switch_var <= 0x801CB29C)
                    {
                        if (switch_var == 0x801CAFA4)
                        {
                            goto L10;
                        }
                        if (switch_var == 0x801CB25C)
                        {
                            goto L11;
                        }
                        if (switch_var == 0x801CB29C)
                        {
                            goto L12;
                        }
                    }
                    else
                    {
                        if (switch_var == 0x801CB2DC)
                        {
                            goto L13;
                        }
                        if (switch_var == 0x801CB37C)
                        {
                            goto L15;
                        }
                        if (switch_var == 0x801CB448)
                        {
                            goto L20;
                        }
                    }
                    // An address with no matching label is handed to Dispatcher.Call, and this
                    // method returns right after it.
                    Dispatcher.Call(c, m, c.V0);
                    return;
                    // Handler at 0x801CAA60. TE1_InitializeEntity runs with A0 = 0x80180000 + 2576
                    // = 0x80180A10, then +48 picks the path.
                    L0:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 2576;
                    c.RA = 0x801CAA70;
                    TE1_InitializeEntity(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 48);
                    // A zero +48 ends the call after initialization alone.
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x3;
                        goto L10;
                    }
                    c.V0 = 0x3;
                    mem.WriteU8(c.S1 + 71, (byte)(c.V0 & 0xFF));
                    c.V0 = 0xFFFFFFFF;
                    mem.WriteU16(c.S1 + 18, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x7FFF;
                    mem.WriteU16(c.S1 + 62, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x1;
                    mem.WriteU16(c.S1 + 60, (ushort)(c.V0 & 0xFFFF));
                    // Step 6 is stored directly, so an entity marked with +48 = 1 uses the seventh
                    // table entry on its next call instead of going through the intermediate
                    // steps.
                    c.V0 = 0x6;
                    mem.WriteU16(c.S1 + 44, (ushort)(c.V0 & 0xFFFF));
                    mem.WriteU16(c.S1 + 86, (ushort)0);
                    goto L10;
                    // Handler at 0x801CAAAC. Each call exits until TE1_UnkCollisionFunc3 with A0 =
                    // 0x80181AD8 returns a value with bit 0 set.
                    L1:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 6872;
                    c.RA = 0x801CAABC;
                    TE1_UnkCollisionFunc3(c, m);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0)
                    {
                        goto L10;
                    }
                    // Bit 0 of TE1_GetSideToPlayer's result is inverted before being stored at
                    // +20, so 0 stores 1 and 1 stores 0. Later code reads +20 to choose a sign.
                    c.RA = 0x801CAAD0;
                    TE1_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    mem.WriteU16(c.S1 + 20, (ushort)(c.V0 & 0xFFFF));
                    // The counters +130 = 32 and +128 = 64 are armed before +44 is incremented, so
                    // the next step starts with both loaded.
                    c.V0 = 0x20;
                    mem.WriteU16(c.S1 + 130, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = mem.ReadU16(c.S1 + 44);
                    c.V1 = 0x40;
                    mem.WriteU16(c.S1 + 128, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S1 + 44, (ushort)(c.V0 & 0xFFFF));
                    goto L10;
                    // Handler at 0x801CAAFC. Sub-step +46 of 0 runs the timer body below, 1 jumps
                    // to L3, and any other value ends the call untouched.
                    L2:
                    c.V1 = mem.ReadU16(c.S1 + 46);
                    if (c.V1 == 0)
                    {
                        c.V0 = 0x1;
                    }
                    else
                    {
                        c.V0 = 0x1;
                        if (c.V1 != c.V0)
                        {
                            goto L10;
                        }
                        goto L3;
                    }
                    // In sub-step 0, +86 is set to 1 on each call. A zero from Random_te1 clears
                    // +80 and +82 and moves +46 to 1, so the next call runs L3, but the timer code
                    // below still runs on this call.
                    c.V0 = 0x1;
                    mem.WriteU16(c.S1 + 86, (ushort)(c.V0 & 0xFFFF));
                    c.RA = 0x801CAB28;
                    Random_te1(c, m);
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 46);
                        mem.WriteU16(c.S1 + 82, (ushort)0);
                        mem.WriteU16(c.S1 + 80, (ushort)0);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S1 + 46, (ushort)(c.V0 & 0xFFFF));
                    }
                    // Both counters are read sign-extended, and +130 is checked first. Starting
                    // from the values armed in L1 (+130 = 32, +128 = 64), calls 1 to 32 count +130
                    // down to 0 while +128 reaches 32. Call 33 then finds +130 zero and calls
                    // 0x801C4578 with A0 = 3 without touching +128.
                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 130);
                    if (c.V0 != 0)
                    {
                        c.A0 = c.V0;
                    }
                    else
                    {
                        c.A0 = c.V0;
                        c.A0 = 0x3;
                        c.RA = 0x801CAB5C;
                        Dispatcher.Call(c, m, 0x801C4578);
                        goto L10;
                    }
                    // If +130 is still running but +128 has reached zero, 0x801C4578 gets A0 = 4
                    // instead. Otherwise +128 is decremented and sound 0x792 plays, once per call.
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 128);
                    c.V0 = c.A0 - 1;
                    mem.WriteU16(c.S1 + 130, (ushort)(c.V0 & 0xFFFF));
                    if (c.V1 != 0)
                    {
                        c.V0 = c.V1;
                    }
                    else
                    {
                        c.V0 = c.V1;
                        c.A0 = 0x4;
                        c.RA = 0x801CAB80;
                        Dispatcher.Call(c, m, 0x801C4578);
                        goto L10;
                    }
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S1 + 128, (ushort)(c.V0 & 0xFFFF));
                    c.A0 = 0x792;
                    c.RA = 0x801CAB98;
                    TE1_PlaySfxPositional(c, m);
                    goto L10;
                    // Sub-step 1 animates with A0 = 0x80181A88 and A1 = this entity. A nonzero
                    // result ends the call, so the facing update and the drop of +46 back to 0
                    // happen only on the call where it returns zero.
                    L3:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 6792;
                    c.A1 = c.S1;
                    c.RA = 0x801CABB0;
                    TE1_AnimateEntity(c, m);
                    if (c.V0 != 0)
                    {
                        goto L10;
                    }
                    c.RA = 0x801CABC0;
                    TE1_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1;
                    c.V1 = mem.ReadU16(c.S1 + 46);
                    c.V0 = c.V0 ^ 1;
                    mem.WriteU16(c.S1 + 20, (ushort)(c.V0 & 0xFFFF));
                    c.V1 = c.V1 - 1;
                    mem.WriteU16(c.S1 + 46, (ushort)(c.V1 & 0xFFFF));
                    goto L10;
                    // Handler at 0x801CABDC dispatches on +46. 0 runs the block just below, 1
                    // skips past it to the probe code, 2 goes to L5 with A1 already set to this
                    // entity, and 3 or more end the call.
                    L4:
                    c.V1 = mem.ReadU16(c.S1 + 46);
                    c.V0 = 0x1;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            if (c.V1 != 0)
                            {
                                goto L10;
                            }
                        }
                        else
                        {
                            c.V0 = 0x2;
                            if (c.V1 == c.V0)
                            {
                                c.A1 = c.S1;
                                goto L5;
                            }
                            c.A1 = c.S1;
                            goto L10;
                        }
                        // Sub-step 0 waits until TE1_AnimateEntity on 0x80180000 + 6804 =
                        // 0x80181A94 returns zero before launching.
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 6804;
                        c.A1 = c.S1;
                        c.RA = 0x801CAC28;
                        TE1_AnimateEntity(c, m);
                        if (c.V0 != 0)
                        {
                            goto L10;
                        }
                        // Random_te1 & 3 picks one of four 8-byte records at 0x80181B24. For
                        // example, a result of 6 gives 6 & 3 = 2 and offset 16, so the words at
                        // 0x80181B34 and 0x80181B38 are read. V1 keeps that offset for the second
                        // read.
                        c.RA = 0x801CAC38;
                        Random_te1(c, m);
                        c.V0 = c.V0 & 0x3;
                        c.V1 = c.V0 << 3;
                        c.At = 0x80180000;
                        c.At = c.At + c.V1;
                        c.A0 = mem.ReadU32(c.At + 6948);
                        // The first word goes to +8 unchanged when +20 is nonzero and negated when
                        // +20 is zero, so its sign follows the stored facing.
                        c.V0 = mem.ReadU16(c.S1 + 20);
                        if (c.V0 != 0)
                        {
                            mem.WriteU32(c.S1 + 8, c.A0);
                        }
                        else
                        {
                            mem.WriteU32(c.S1 + 8, c.A0);
                            c.V0 = 0 - c.A0;
                            mem.WriteU32(c.S1 + 8, c.V0);
                        }
                        // The second word goes to +12 as read. +16 = 1, +18 = 0xFFF9 (-7), +70 = 7
                        // and +71 = 12 are set before sound 0x6B1 plays, and +46 then becomes 1.
                        c.A0 = 0x6B1;
                        c.At = 0x80180000;
                        c.At = c.At + c.V1;
                        c.V1 = mem.ReadU32(c.At + 6952);
                        c.V0 = 0x1;
                        mem.WriteU16(c.S1 + 16, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 0xFFFFFFF9;
                        mem.WriteU16(c.S1 + 18, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 0x7;
                        mem.WriteU8(c.S1 + 70, (byte)(c.V0 & 0xFF));
                        c.V0 = 0xC;
                        mem.WriteU8(c.S1 + 71, (byte)(c.V0 & 0xFF));
                        mem.WriteU32(c.S1 + 12, c.V1);
                        c.RA = 0x801CAC9C;
                        TE1_PlaySfxPositional(c, m);
                        c.V0 = mem.ReadU16(c.S1 + 46);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S1 + 46, (ushort)(c.V0 & 0xFFFF));
                        goto L10;
                    }
                    // Sub-step 1 probes beside the entity. S2 is the sign-extended halfword at +2,
                    // moved 16 toward the sign of +8. With +2 = 100, a positive +8 gives 116, a
                    // negative +8 gives 84, and a zero +8 leaves 100.
                    c.V0 = mem.ReadU32(c.S1 + 8);
                    c.S2 = (uint)(short)mem.ReadU16(c.S1 + 2);
                    if ((int)c.V0 > 0)
                    {
                        c.S2 = c.S2 + 16;
                    }
                    if ((int)c.V0 >= 0)
                    {
                        c.A2 = c.SP + 16;
                    }
                    else
                    {
                        c.A2 = c.SP + 16;
                        c.S2 = c.S2 - 16;
                    }
                    c.A0 = c.S2;
                    c.A3 = 0;
                    // S3 holds the location 0x80040000 - 14664 = 0x8003C6B8, and the routine
                    // address stored there is loaded from it. Keeping the location lets the second
                    // probe reload the same word.
                    c.S3 = 0x80040000;
                    c.S3 = c.S3 - 14664;
                    c.S0 = (uint)(short)mem.ReadU16(c.S1 + 6);
                    c.V0 = mem.ReadU32(c.S3);
                    c.A1 = c.S0;
                    c.RA = 0x801CACF4;
                    // The call gets A0 = S2, A1 = sign-extended +6, A2 = c.SP + 16 and A3 = 0. The
                    // word at c.SP + 16 is read back afterwards, and a set bit 0 there zeroes +8.
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        mem.WriteU32(c.S1 + 8, 0);
                    }
                    // A second probe runs only while +12 is negative. It uses the same A0 with A1
                    // = S0 - 16, and a set bit 0 in its result zeroes +12.
                    c.V0 = mem.ReadU32(c.S1 + 12);
                    if ((int)c.V0 >= 0)
                    {
                        c.A0 = c.S2;
                    }
                    else
                    {
                        c.A0 = c.S2;
                        c.A1 = c.S0 - 16;
                        c.A2 = c.SP + 16;
                        c.V0 = mem.ReadU32(c.S3);
                        c.A3 = 0;
                        c.RA = 0x801CAD34;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 1;
                        if (c.V0 != 0)
                        {
                            mem.WriteU32(c.S1 + 12, 0);
                        }
                    }
                    // TE1_UnkCollisionFunc3 with 0x80181AD8 is checked next. A set bit 0 calls
                    // func_801C4598 with A0 = 2, and the code below still runs on the same call.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 6872;
                    c.RA = 0x801CAD5C;
                    TE1_UnkCollisionFunc3(c, m);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        c.A0 = 0x2;
                        c.RA = 0x801CAD70;
                        func_801C4598(c, m);
                    }
                    // The sign of +12 after the probes chooses the outcome. Negative stores 4 in
                    // +86 and ends the call. Zero or positive, including a +12 just zeroed by the
                    // second probe, stores 5 in +86, sets +16 and +18 to 0xFFFC (-4), +70 = 8 and
                    // +71 = 10.
                    c.V0 = mem.ReadU32(c.S1 + 12);
                    if ((int)c.V0 >= 0)
                    {
                        c.V0 = 0x5;
                    }
                    else
                    {
                        c.V0 = 0x5;
                        c.V0 = 0x4;
                        mem.WriteU16(c.S1 + 86, (ushort)(c.V0 & 0xFFFF));
                        goto L10;
                    }
                    mem.WriteU16(c.S1 + 86, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0xFFFFFFFC;
                    mem.WriteU16(c.S1 + 16, (ushort)(c.V0 & 0xFFFF));
                    mem.WriteU16(c.S1 + 18, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x8;
                    mem.WriteU8(c.S1 + 70, (byte)(c.V0 & 0xFF));
                    c.V0 = 0xA;
                    mem.WriteU8(c.S1 + 71, (byte)(c.V0 & 0xFF));
                    goto L10;
                    // Sub-step 2 rewrites +18 = 2, +16 = 0, +70 = 9 and +71 = 10 on every call. It
                    // then animates with A0 = 0x80181AA4 and the A1 set by the branch that jumped
                    // here.
                    L5:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 6820;
                    c.V0 = 0x2;
                    mem.WriteU16(c.S1 + 18, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x9;
                    mem.WriteU8(c.S1 + 70, (byte)(c.V0 & 0xFF));
                    c.V0 = 0xA;
                    mem.WriteU16(c.S1 + 16, (ushort)0);
                    mem.WriteU8(c.S1 + 71, (byte)(c.V0 & 0xFF));
                    c.RA = 0x801CADD8;
                    TE1_AnimateEntity(c, m);
                    if (c.V0 != 0)
                    {
                        goto L10;
                    }
                    // When the animation returns zero, Random_te1 & 7, doubled, indexes halfwords
                    // at 0x80181B04. For example, 13 & 7 = 5 gives offset 10, so the halfword at
                    // 0x80181B0E goes to +130 before 0x801C4578 is called with A0 = 2.
                    c.RA = 0x801CADE8;
                    Random_te1(c, m);
                    c.V0 = c.V0 & 0x7;
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16(c.At + 6916);
                    c.A0 = 0x2;
                    mem.WriteU16(c.S1 + 130, (ushort)(c.V0 & 0xFFFF));
                    c.RA = 0x801CAE08;
                    Dispatcher.Call(c, m, 0x801C4578);
                    goto L10;
                    // Handler at 0x801CAE10. +46 of 0 spawns, 1 runs the block after the spawn, 2
                    // goes to L7, 3 goes to L8, and any other value ends the call.
                    L6:
                    c.V1 = mem.ReadU16(c.S1 + 46);
                    c.V0 = 0x1;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            if (c.V1 != 0)
                            {
                                goto L10;
                            }
                        }
                        else
                        {
                            c.V0 = 0x2;
                            if (c.V1 == c.V0)
                            {
                                c.V0 = 0x3;
                                goto L7;
                            }
                            c.V0 = 0x3;
                            if (c.V1 != c.V0)
                            {
                                goto L10;
                            }
                            goto L8;
                        }
                        // +46 is raised to 1 before TE1_AllocEntity gets 0x8007A408 and
                        // 0x8007BB88, so a failed allocation still moves on to sub-step 1 next
                        // call.
                        c.A0 = 0x80080000;
                        c.A0 = c.A0 - 23544;
                        c.V0 = mem.ReadU16(c.S1 + 46);
                        c.A1 = c.A0 + 6016;
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S1 + 46, (ushort)(c.V0 & 0xFFFF));
                        c.RA = 0x801CAE70;
                        TE1_AllocEntity(c, m);
                        c.S0 = c.V0;
                        // With no entity returned, 0x801C4578 gets A0 = 2 and +136 is cleared,
                        // which keeps the teardown branch from destroying anything through it.
                        if (c.S0 == 0)
                        {
                            c.A0 = 0x19;
                        }
                        else
                        {
                            // The new entity is built from this one with 0x19 in A0. It then gets
                            // +48 = 1, this entity's +20, and this entity's +36 plus one. Its
                            // address is saved at +136 for L7 and for the teardown branch.
                            c.A0 = 0x19;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 0x801CAE88;
                            TE1_CreateEntityFromEntity(c, m);
                            c.V1 = mem.ReadU16(c.S1 + 20);
                            c.V0 = 0x1;
                            mem.WriteU16(c.S0 + 48, (ushort)(c.V0 & 0xFFFF));
                            mem.WriteU16(c.S0 + 20, (ushort)(c.V1 & 0xFFFF));
                            c.V0 = mem.ReadU16(c.S1 + 36);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.S0 + 36, (ushort)(c.V0 & 0xFFFF));
                            mem.WriteU32(c.S1 + 136, c.S0);
                            goto L10;
                        }
                        c.A0 = 0x2;
                        c.RA = 0x801CAEB8;
                        Dispatcher.Call(c, m, 0x801C4578);
                        mem.WriteU32(c.S1 + 136, 0);
                        goto L10;
                    }
                    // Sub-step 1 waits for TE1_AnimateEntity on 0x80181AA8 to return zero, then
                    // plays sound 0x66F and calls func_801C4598 with A0 = 2.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 6824;
                    c.A1 = c.S1;
                    c.RA = 0x801CAED0;
                    TE1_AnimateEntity(c, m);
                    if (c.V0 != 0)
                    {
                        goto L10;
                    }
                    c.A0 = 0x66F;
                    c.RA = 0x801CAEE0;
                    TE1_PlaySfxPositional(c, m);
                    c.A0 = 0x2;
                    c.RA = 0x801CAEE8;
                    func_801C4598(c, m);
                    goto L10;
                    // Sub-step 2 animates the linked entity read from +136 rather than this one
                    // (A1 = S0). On a zero return the linked entity is destroyed, +136 is cleared
                    // so the teardown branch will not destroy it a second time, and func_801C4598
                    // gets A0 = 3.
                    L7:
                    c.S0 = mem.ReadU32(c.S1 + 136);
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 6844;
                    c.A1 = c.S0;
                    c.RA = 0x801CAF04;
                    TE1_AnimateEntity(c, m);
                    if (c.V0 != 0)
                    {
                        goto L10;
                    }
                    c.A0 = c.S0;
                    c.RA = 0x801CAF14;
                    TE1_DestroyEntity(c, m);
                    mem.WriteU32(c.S1 + 136, 0);
                    c.A0 = 0x3;
                    c.RA = 0x801CAF20;
                    func_801C4598(c, m);
                    goto L10;
                    // Sub-step 3 waits for TE1_AnimateEntity on 0x80181AB4 to return zero. It then
                    // calls 0x801C4578 with A0 = 2 and stores a halfword from 0x80181B14, picked
                    // by Random_te1 & 7 times 2, into +128.
                    L8:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 6836;
                    c.A1 = c.S1;
                    c.RA = 0x801CAF38;
                    TE1_AnimateEntity(c, m);
                    if (c.V0 != 0)
                    {
                        goto L10;
                    }
                    c.A0 = 0x2;
                    c.RA = 0x801CAF48;
                    Dispatcher.Call(c, m, 0x801C4578);
                    c.RA = 0x801CAF50;
                    Random_te1(c, m);
                    c.V0 = c.V0 & 0x7;
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16(c.At + 6932);
                    mem.WriteU16(c.S1 + 128, (ushort)(c.V0 & 0xFFFF));
                    goto L10;
                    // Handler at 0x801CAF6C. It indexes 4-byte records at 0x80181AE8 by the
                    // sign-extended +86 minus 9. For example, +86 = 11 gives (11 - 9) << 2 = 8, so
                    // the halfword at 0x80181AF0 goes to +16 and the byte at 0x80181AF2 goes to
                    // +70.
                    L9:
                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
                    c.V0 = c.V0 - 9;
                    c.V1 = c.V0 << 2;
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.V0 = mem.ReadU16(c.At + 6888);
                    mem.WriteU16(c.S1 + 16, (ushort)(c.V0 & 0xFFFF));
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.V0 = mem.ReadU8(c.At + 6890);
                    mem.WriteU8(c.S1 + 70, (byte)(c.V0 & 0xFF));
                }
            }
            // Common exit for the first group of handlers (0x801CAFA4). It reloads the five parked
            // registers from the 96-byte block and releases the block.
            L10:
            c.RA = mem.ReadU32(c.SP + 88);
            c.S3 = mem.ReadU32(c.SP + 84);
            c.S2 = mem.ReadU32(c.SP + 80);
            c.S1 = mem.ReadU32(c.SP + 76);
            c.S0 = mem.ReadU32(c.SP + 72);
            c.SP = c.SP + 96;
            return;
            // Handler at 0x801CB25C, working on the entity in c.S0. After TE1_InitializeEntity
            // with 0x80180A1C it sets +86, +16, +18, +70 and +71, and arms +128 with 0x80 as the
            // countdown that L13 and L15 use.
            L11:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2588;
            c.RA = 0x801CB26C;
            TE1_InitializeEntity(c, m);
            c.V0 = 0x10;
            mem.WriteU16(c.S0 + 86, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x1;
            mem.WriteU16(c.S0 + 16, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S0 + 18, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x8;
            mem.WriteU8(c.S0 + 70, (byte)(c.V0 & 0xFF));
            c.V0 = 0x7;
            mem.WriteU8(c.S0 + 71, (byte)(c.V0 & 0xFF));
            c.V0 = 0x80;
            mem.WriteU16(c.S0 + 128, (ushort)(c.V0 & 0xFFFF));
            goto L28;
            // Handler at 0x801CB29C. It refreshes +20 from the inverted side bit on every call,
            // and raises +44 by one only when TE1_UnkCollisionFunc3 with 0x80181B84 returns bit 0
            // set.
            L12:
            c.RA = 0x801CB2A4;
            TE1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7044;
            mem.WriteU16(c.S0 + 20, (ushort)(c.V0 & 0xFFFF));
            c.RA = 0x801CB2BC;
            TE1_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                goto L28;
            }
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
            goto L28;
            // Handler at 0x801CB2DC. Each zero return from TE1_AnimateEntity on 0x80181B44
            // refreshes +20 and plays sound 0x793.
            L13:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 6980;
            c.A1 = c.S0;
            c.RA = 0x801CB2EC;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0)
            {
                c.RA = 0x801CB2FC;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S0 + 20, (ushort)(c.V0 & 0xFFFF));
                c.A0 = 0x793;
                c.RA = 0x801CB310;
                TE1_PlaySfxPositional(c, m);
            }
            // While the sign-extended +128 is nonzero, each call only counts it down. Armed at
            // 0x80 by L11, it lets the check below run first on call 129.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 128);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                mem.WriteU16(c.S0 + 128, (ushort)(c.V0 & 0xFFFF));
                goto L14;
            }
            // With +128 at zero, the routine at 0x801C39E4 is called. A signed result under 0x40,
            // together with a side bit that differs from +20, calls 0x801C4578 with A0 = 4.
            c.RA = 0x801CB334;
            Dispatcher.Call(c, m, 0x801C39E4);
            c.V0 = (uint)((int)c.V0 < 0x40 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.RA = 0x801CB348;
                TE1_GetSideToPlayer(c, m);
                c.V1 = mem.ReadU16(c.S0 + 20);
                c.V0 = c.V0 & 1;
                if (c.V0 != c.V1)
                {
                    c.A0 = 0x4;
                    c.RA = 0x801CB360;
                    Dispatcher.Call(c, m, 0x801C4578);
                }
            }
            // Every path through L13 ends by drawing Random_te1. Only when its low seven bits are
            // all zero does L27 call 0x801C4578 with A0 = 3; otherwise the call ends.
            L14:
            c.RA = 0x801CB368;
            Random_te1(c, m);
            c.V0 = c.V0 & 0x7F;
            if (c.V0 != 0)
            {
                c.A0 = 0x3;
                goto L28;
            }
            c.A0 = 0x3;
            goto L27;
            // Handler at 0x801CB37C. A zero return from TE1_AnimateEntity on 0x80181B50 re-arms
            // +128 with 0x80 and calls 0x801C4578 with A0 = 2.
            L15:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 6992;
            c.A1 = c.S0;
            c.RA = 0x801CB38C;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0)
            {
                c.V0 = 0x80;
            }
            else
            {
                c.V0 = 0x80;
                mem.WriteU16(c.S0 + 128, (ushort)(c.V0 & 0xFFFF));
                c.A0 = 0x2;
                c.RA = 0x801CB3A0;
                Dispatcher.Call(c, m, 0x801C4578);
            }
            // Sound 0x66F plays on any call where the word at +80 equals 9, whatever the animation
            // returned.
            c.V1 = mem.ReadU32(c.S0 + 80);
            c.V0 = 0x9;
            if (c.V1 == c.V0)
            {
                c.A0 = 0x66F;
                c.RA = 0x801CB3B8;
                TE1_PlaySfxPositional(c, m);
            }
            // The sign-extended +86 picks +16 and +70. 23 gives -15 and 20, 24 gives -21 and 27,
            // and 25 gives -32 and 32, each followed by +18 = 0 and +71 = 4 at L18. Any other
            // value goes to L19.
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 86);
            c.V0 = 0x18;
            if (c.V1 == c.V0)
            {
                c.V0 = 0xFFFFFFEB;
            }
            else
            {
                c.V0 = 0xFFFFFFEB;
                c.V0 = (uint)((int)c.V1 < 0x19 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0x17;
                }
                else
                {
                    c.V0 = 0x17;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0xFFFFFFF1;
                        goto L16;
                    }
                    c.V0 = 0xFFFFFFF1;
                    c.V0 = 0x1;
                    goto L19;
                }
                c.V0 = 0x19;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0xFFFFFFE0;
                    goto L17;
                }
                c.V0 = 0xFFFFFFE0;
                c.V0 = 0x1;
                goto L19;
                L16:
                mem.WriteU16(c.S0 + 16, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x14;
                goto L18;
            }
            mem.WriteU16(c.S0 + 16, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x1B;
            goto L18;
            L17:
            mem.WriteU16(c.S0 + 16, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x20;
            L18:
            mem.WriteU8(c.S0 + 70, (byte)(c.V0 & 0xFF));
            c.V0 = 0x4;
            mem.WriteU16(c.S0 + 18, (ushort)0);
            mem.WriteU8(c.S0 + 71, (byte)(c.V0 & 0xFF));
            goto L28;
            // For +86 values other than 23 to 25, +16 and +18 are both 1, +70 = 8 and +71 = 7, the
            // same values L11 writes.
            L19:
            mem.WriteU16(c.S0 + 16, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S0 + 18, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x8;
            mem.WriteU8(c.S0 + 70, (byte)(c.V0 & 0xFF));
            c.V0 = 0x7;
            mem.WriteU8(c.S0 + 71, (byte)(c.V0 & 0xFF));
            goto L28;
            // Handler at 0x801CB448. It dispatches on +46, unsigned 0 to 4, through 4-byte entries
            // at 0x801C0000 - 5524 = 0x801BEA6C. 5 or more ends the call, and an address with no
            // label goes to Dispatcher.Call, after which the method returns.
            L20:
            c.V1 = mem.ReadU16(c.S0 + 46);
            c.V0 = (uint)(c.V1 < 0x5 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L28;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 5524);
            switch_var = c.V0;
            if (switch_var <= 0x801CB4B0)
            {
                if (switch_var == 0x801CB474)
                {
                    goto L21;
                }
                if (switch_var == 0x801CB4B0)
                {
                    goto L22;
                }
            }
            else
            {
                if (switch_var == 0x801CB4DC)
                {
                    goto L23;
                }
                if (switch_var == 0x801CB50C)
                {
                    goto L24;
                }
                if (switch_var == 0x801CB548)
                {
                    goto L25;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // Random_te1 & 3 picks one of four 2-byte records at 0x80181BB4. For example, 3 gives
            // offset 6, so the byte at 0x80181BBA becomes the new +46 and the byte at 0x80181BBB
            // the count in +133; +132 is cleared.
            L21:
            c.RA = 0x801CB47C;
            Random_te1(c, m);
            c.A0 = c.V0 & 0x3;
            c.V0 = c.A0 << 1;
            mem.WriteU8(c.S0 + 132, (byte)0);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU8(c.At + 7092);
            mem.WriteU16(c.S0 + 46, (ushort)(c.V1 & 0xFFFF));
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At + 7093);
            mem.WriteU8(c.S0 + 133, (byte)(c.V0 & 0xFF));
            goto L28;
            // TE1_FrogJump gets A0 = 0. Each nonzero return clears +132 and adds one to +133. The
            // call ends while +133 is below 9, so a count of 8 bumped to 9 reaches L27 and calls
            // 0x801C4578 with A0 = 2.
            L22:
            c.A0 = 0x0;
            c.RA = 0x801CB4B8;
            TE1_FrogJump(c, m);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU8(c.S0 + 133);
                mem.WriteU8(c.S0 + 132, (byte)0);
                c.V0 = c.V0 + 1;
                mem.WriteU8(c.S0 + 133, (byte)(c.V0 & 0xFF));
            }
            c.V0 = mem.ReadU8(c.S0 + 133);
            c.V0 = (uint)(c.V0 < 0x9 ? 1 : 0);
            goto L26;
            // Same counting as L22, but +133 itself is passed to TE1_FrogJump and the limit is 4.
            L23:
            c.A0 = mem.ReadU8(c.S0 + 133);
            c.RA = 0x801CB4E8;
            TE1_FrogJump(c, m);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU8(c.S0 + 133);
                mem.WriteU8(c.S0 + 132, (byte)0);
                c.V0 = c.V0 + 1;
                mem.WriteU8(c.S0 + 133, (byte)(c.V0 & 0xFF));
            }
            c.V0 = mem.ReadU8(c.S0 + 133);
            c.V0 = (uint)(c.V0 < 0x4 ? 1 : 0);
            goto L26;
            // Counts +133 down on each nonzero TE1_FrogJump return, and only a count of zero
            // reaches L27 with A0 = 2. +133 is a byte, so a decrement from 0 stores 255.
            L24:
            c.A0 = mem.ReadU8(c.S0 + 133);
            c.RA = 0x801CB518;
            TE1_FrogJump(c, m);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU8(c.S0 + 133);
                mem.WriteU8(c.S0 + 132, (byte)0);
                c.V0 = c.V0 - 1;
                mem.WriteU8(c.S0 + 133, (byte)(c.V0 & 0xFF));
            }
            c.V0 = mem.ReadU8(c.S0 + 133);
            if (c.V0 != 0)
            {
                c.A0 = 0x2;
                goto L28;
            }
            c.A0 = 0x2;
            goto L27;
            // A count under 2 passes 1 to TE1_FrogJump, and a larger count passes 3. A zero return
            // ends the call. A nonzero return adds one to +133 and clears +132, and the call
            // continues past L26 only when the new count is 3 or more, for example 2 becoming 3.
            L25:
            c.V0 = mem.ReadU8(c.S0 + 133);
            c.V0 = (uint)(c.V0 < 0x2 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = 0x3;
            }
            else
            {
                c.A0 = 0x3;
                c.A0 = 0x1;
            }
            c.RA = 0x801CB568;
            TE1_FrogJump(c, m);
            if (c.V0 == 0)
            {
                goto L28;
            }
            c.V0 = mem.ReadU8(c.S0 + 133);
            c.V0 = c.V0 + 1;
            mem.WriteU8(c.S0 + 133, (byte)(c.V0 & 0xFF));
            c.V0 = mem.ReadU8(c.S0 + 133);
            mem.WriteU8(c.S0 + 132, (byte)0);
            c.V0 = (uint)(c.V0 < 0x3 ? 1 : 0);
            // Shared tail for L22, L23 and L25, where V0 is 1 while the count is below its limit.
            // Nonzero ends the call; zero falls through to L27 with A0 = 2.
            L26:
            if (c.V0 != 0)
            {
                c.A0 = 0x2;
                goto L28;
            }
            c.A0 = 0x2;
            // Calls 0x801C4578 with the A0 already loaded by the branch that got here, either 2 or
            // 3.
            L27:
            c.RA = 0x801CB59C;
            Dispatcher.Call(c, m, 0x801C4578);
            // Exit for the second group of handlers. It reloads RA, S1 and S0 from c.SP + 32, + 28
            // and + 24, then raises c.SP by 40.
            L28:
            c.RA = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 40;
        }
    }
}
