/*
 * Runs per-call update logic for two kinds of entity, each taking the entity address in A0 and
 * keeping it in S1 across calls. func_801D0190 is a step machine keyed on the halfword at
 * entity+44: it walks, turns, spawns child entities and walks a linked list of elements, then sets
 * the fields at +70, +71, +16 and +18 from +86. TE5_EntityBloodDrips sets up an element list and
 * then stretches its first element as the entity's +4 word accumulates velocity. Both get a list
 * through a function pointer in a global table, keep its index at +100 and its address at +124,
 * and set bit 23 of the flags word at +52. Both end by calling one fixed dispatcher target with
 * the entity in A0. Registers live in CpuContext and all data goes through PSMemory, so S0, S1 and
 * RA are spilled to a stack frame and restored before return.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te5
{
    /// <summary>
    /// Advances the entity at A0 by one update, with its step number in the halfword at entity+44.
    /// Two flag-driven checks run first, then the branch chosen for the step, and most paths end in
    /// the shared tail at L_801D0E0C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D0190(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        /* c.A0 — entity */
        c.SP -= 32;
        // S0, S1 and RA are callee-saved, so they go into the 32-byte frame before any call and
        // come back from the same slots at the end. S1 carries the entity address because A0 is
        // reused as an argument for every call.
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        // When the halfword at +68 is nonzero and the step number is odd, sounds 1980 and 1982
        // play and func_801C2584 gets 6. Example: step 3 gives 3 & 1 = 1, so this runs; step 4
        // does not.
        c.V0 = (uint)mem.ReadU16(c.S1 + 68);
        if (c.V0 != 0)
        {
            c.V0 = (uint)mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.A0 = 1980;
                c.RA = ((uint)2149384656);
                TE5_PlaySfxPositional(c, m);
                c.A0 = 1982;
                c.RA = ((uint)2149384664);
                TE5_PlaySfxPositional(c, m);
                c.A0 = 6;
                c.RA = ((uint)2149384672);
                func_801C2584(c, m);
            }
        }
        // Bit 8 of the flags word at +52 together with a step below 8 plays sound 1981, zeroes the
        // halfword at +60, clears flag bit 29 and passes 8 to func_801C2584.
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            c.V0 = (uint)mem.ReadU16(c.S1 + 44);
            c.V0 = (uint)(((int)c.V0 < 8) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = 1981;
                c.RA = ((uint)2149384720);
                TE5_PlaySfxPositional(c, m);
                // 0xDFFF0000 ORed with 0xFFFF gives 0xDFFFFFFF, a mask that keeps every flag
                // except bit 29.
                c.V1 = 3758030848;
                c.V1 = c.V1 | 65535;
                c.V0 = mem.ReadU32(c.S1 + 52);
                c.A0 = 8;
                mem.WriteU16(c.S1 + 60, (ushort)0);
                c.V0 = c.V0 & c.V1;
                mem.WriteU32(c.S1 + 52, c.V0);
                c.RA = ((uint)2149384752);
                func_801C2584(c, m);
            }
        }
        // The step is read again after the calls above; steps of 10 or more take none of the
        // branches and fall straight to the shared tail.
        c.V1 = (uint)mem.ReadU16(c.S1 + 44);
        c.V0 = (uint)(((int)c.V1 < 10) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            // For steps 0 to 9 the step times 4 indexes a table of 32-bit code addresses, and the
            // loaded address picks the branch. An address matching none of the labels is handed to
            // the dispatcher and the method returns at once.
            c.V0 = c.V1 << 2;
            c.At = ((uint)2149318656);
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 4294953544);
        switch (c.V0)
        {
            case 2149384796: goto L_801D0660;
            case 2149384844: goto L_801D06B8;
            case 2149384880: goto L_801D0758;
            case 2149385200: goto L_801D0850;
            case 2149385440: goto L_801D092C;
            case 2149385520: goto L_801D09F8;
            case 2149385660: goto L_801D0B1C;
            case 2149386304: goto L_801D0C14;
            case 2149386420: goto L_801D0E0C;
            default:
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
        }
        // Setup branch: the entity is initialised from a data block, +16 and +18 get 1 and 4 (the
        // same values the tail writes in its default case), and func_801C2584 gets 2.
        L_801D0660:
            c.A0 = ((uint)2149056512);
            c.A0 = c.A0 + 2216;
            c.RA = ((uint)2149384812);
            TE5_InitializeEntity(c, m);
            c.A0 = 2;
            c.V0 = 1;
            mem.WriteU16(c.S1 + 16, (ushort)c.V0);
            c.V0 = 4;
            mem.WriteU16(c.S1 + 18, (ushort)c.V0);
            c.RA = ((uint)2149384836);
            func_801C2584(c, m);
            goto L_801D0E0C;
        // When bit 0 of the collision helper's result is set, control joins L_801D0878, which
        // passes 1 to func_801C2584.
        L_801D06B8:
            c.A0 = ((uint)2149056512);
            c.A0 = c.A0 + 6632;
            c.RA = ((uint)2149384860);
            TE5_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                goto L_801D0878;
            }
            goto L_801D0E0C;
        // Walking branch. On the first pass, while +46 is still 0, the countdown at +128 is loaded
        // with 128 and +46 is bumped so this setup does not repeat.
        L_801D0758:
            c.V0 = (uint)mem.ReadU16(c.S1 + 46);
            if (c.V0 != 0)
            {
                c.V1 = 128;
            }
            else
            {
                c.V1 = 128;
                c.V0 = (uint)mem.ReadU16(c.S1 + 46);
                mem.WriteU16(c.S1 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            c.A0 = ((uint)2149056512);
            c.A0 = c.A0 + 6656;
            c.A1 = c.S1;
            c.RA = ((uint)2149384928);
            TE5_AnimateEntity(c, m);
            c.A0 = ((uint)2149056512);
            c.A0 = c.A0 + 6648;
            c.RA = ((uint)2149384944);
            TE5_UnkCollisionFunc2(c, m);
            // The halfword at +20 picks the sign of the 32-bit value stored at +8. Nonzero gives
            // 0x6000 (24576); zero gives 0xFFFFA000, which is -24576.
            c.V0 = (uint)mem.ReadU16(c.S1 + 20);
            if (c.V0 != 0)
            {
                c.V0 = 24576;
            }
            else
            {
                c.V0 = 24576;
                c.V0 = 4294942720;
            }
            mem.WriteU32(c.S1 + 8, c.V0);
            // The shift by 16 tests only the low 16 bits of the decremented countdown. When they
            // reach 0 the countdown is reloaded with 128 and +20 is toggled, so starting from 128,
            // +20 flips once every 128 passes.
            c.V0 = (uint)mem.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.V1 = 128;
            }
            else
            {
                c.V1 = 128;
                c.V0 = (uint)mem.ReadU16(c.S1 + 20);
                mem.WriteU16(c.S1 + 128, (ushort)c.V1);
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            // A Random_te5 result ANDed with 63 is zero for 1 of each 64 values, and only then is
            // a child created with 45 in A0. A zero from TE5_AllocEntity means no child, and the
            // branch carries on.
            c.RA = ((uint)2149385020);
            Random_te5(c, m);
            c.V0 = c.V0 & 63;
            if (c.V0 == 0)
            {
                c.A0 = ((uint)2148007936);
                c.A0 = c.A0 + 4294955784;
                c.A1 = c.A0 + 6016;
                c.RA = ((uint)2149385048);
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 45;
                }
                else
                {
                    c.A0 = 45;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = ((uint)2149385072);
                    TE5_CreateEntityFromEntity(c, m);
                    // The child's +2 halfword moves by +16 when +20 is nonzero and by -16 when it
                    // is zero, and its +6 halfword grows by 12.
                    c.V0 = (uint)mem.ReadU16(c.S1 + 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)mem.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 + 16;
                    }
                    else
                    {
                        c.V0 = (uint)mem.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 - 16;
                    }
                    mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V0 = (uint)mem.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 + 12;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                }
            }
            // The code goes on to the fixed-address call only when bit 0 of TE5_GetSideToPlayer
            // equals the halfword at a global address; otherwise it jumps to the tail.
            c.RA = ((uint)2149385140);
            TE5_GetSideToPlayer(c, m);
            c.V1 = 2147942400;
            c.V1 = (uint)mem.ReadU16(c.V1 + 11932);
            c.S0 = c.V0 & 1;
            if (c.V1 != c.S0)
            {
                goto L_801D0E0C;
            }
            c.RA = ((uint)2149385168);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, ((uint)2149325296));
            // A signed result below 128 stores the inverse of the side bit at +20 and passes 3 to
            // func_801C2584. Example: side bit 1 and result 100 store 0. A result of 128 or more
            // changes nothing.
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.S0 ^ 1;
                goto L_801D0E0C;
            }
            else
            {
                c.V0 = c.S0 ^ 1;
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.A0 = 3;
                c.RA = ((uint)2149385192);
                func_801C2584(c, m);
                goto L_801D0E0C;
            }
        // On each pass where TE5_AnimateEntity returns 0, +20 takes the inverse side bit. The same
        // sign rule then stores 0xC000 (49152) or 0xFFFF4000 (-49152) at +8.
        L_801D0850:
            c.A0 = ((uint)2149056512);
            c.A0 = c.A0 + 6800;
            c.A1 = c.S1;
            c.RA = ((uint)2149385216);
            TE5_AnimateEntity(c, m);
            if (c.V0 == 0)
            {
                c.RA = ((uint)2149385232);
                TE5_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            c.A0 = ((uint)2149056512);
            c.A0 = c.A0 + 6648;
            c.RA = ((uint)2149385260);
            TE5_UnkCollisionFunc2(c, m);
            c.V0 = (uint)mem.ReadU16(c.S1 + 20);
            if (c.V0 != 0)
            {
                c.V0 = 49152;
            }
            else
            {
                c.V0 = 49152;
                c.V0 = 4294901760;
                c.V0 = c.V0 | 16384;
            }
            mem.WriteU32(c.S1 + 8, c.V0);
            // Same 1-in-64 child spawn as the walking branch, but the child shifts by 18 units
            // instead of 16.
            c.RA = ((uint)2149385292);
            Random_te5(c, m);
            c.V0 = c.V0 & 63;
            if (c.V0 == 0)
            {
                c.A0 = ((uint)2148007936);
                c.A0 = c.A0 + 4294955784;
                c.A1 = c.A0 + 6016;
                c.RA = ((uint)2149385320);
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 45;
                }
                else
                {
                    c.A0 = 45;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = ((uint)2149385344);
                    TE5_CreateEntityFromEntity(c, m);
                    c.V0 = (uint)mem.ReadU16(c.S1 + 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)mem.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 + 18;
                    }
                    else
                    {
                        c.V0 = (uint)mem.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 - 18;
                    }
                    mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V0 = (uint)mem.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 + 12;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                }
            }
            // A signed result below 40 from the fixed-address call passes 4 to func_801C2584;
            // otherwise the tail follows.
            c.RA = ((uint)2149385412);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, ((uint)2149325296));
            c.V0 = (uint)((int)c.V0 < 40 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto L_801D0E0C;
            }
            c.A0 = 4;
            c.RA = ((uint)2149385432);
            func_801C2584(c, m);
            goto L_801D0E0C;
        // The animation result is kept in S0. When bit 7 is set and the halfword at +80 equals 10,
        // sound 1547 plays. A result of 0 falls through into L_801D0878.
        L_801D092C:
            c.A0 = ((uint)2149056512);
            c.A0 = c.A0 + 6672;
            c.A1 = c.S1;
            c.RA = ((uint)2149385456);
            TE5_AnimateEntity(c, m);
            c.S0 = c.V0;
            c.V0 = c.S0 & 128;
            if (c.V0 == 0)
            {
                c.V0 = 10;
            }
            else
            {
                c.V0 = 10;
                c.V1 = (uint)mem.ReadU16(c.S1 + 80);
                if (c.V1 == c.V0)
                {
                    c.A0 = 1547;
                    c.RA = ((uint)2149385496);
                    TE5_PlaySfxPositional(c, m);
                }
            }
            if (c.S0 != 0)
            {
                goto L_801D0E0C;
            }
        // Reached from the collision branch and from the animation above when it returns 0; it
        // passes 1 to func_801C2584.
        L_801D0878:
            c.A0 = 1;
            c.RA = ((uint)2149385512);
            func_801C2584(c, m);
            goto L_801D0E0C;
        // On the first pass a child is created with 46 in A0, and its +20 takes bit 0 of
        // TE5_GetSideToPlayer. +46 is incremented whether or not a slot was found, so the attempt
        // happens once.
        L_801D09F8:
            c.V0 = (uint)mem.ReadU16(c.S1 + 46);
            if (c.V0 == 0)
            {
                c.A0 = ((uint)2148007936);
                c.A0 = c.A0 + 4294955784;
                c.A1 = c.A0 + 6016;
                c.RA = ((uint)2149385552);
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 46;
                }
                else
                {
                    c.A0 = 46;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = ((uint)2149385576);
                    TE5_CreateEntityFromEntity(c, m);
                    c.RA = ((uint)2149385584);
                    TE5_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1;
                    mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                }
                c.V0 = (uint)mem.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            // When this animation returns 0, func_801C2584 gets 1, and +46 is incremented after
            // that call returns.
            c.A0 = ((uint)2149056512);
            c.A0 = c.A0 + 6708;
            c.A1 = c.S1;
            c.RA = ((uint)2149385624);
            TE5_AnimateEntity(c, m);
            if (c.V0 != 0)
            {
                goto L_801D0E0C;
            }
            c.A0 = 1;
            c.RA = ((uint)2149385640);
            func_801C2584(c, m);
            c.V0 = (uint)mem.ReadU16(c.S1 + 46);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            goto L_801D0E0C;
        // On the first pass a function pointer from a global table is called with A0 = 4 and A1 =
        // 20, and its result is sign-extended from 16 bits. A result of -1 sends the entity to the
        // fixed-address call used by the countdown branch, then to the epilogue, skipping the
        // tail.
        L_801D0B1C:
            c.V0 = (uint)mem.ReadU16(c.S1 + 46);
            if (c.V0 != 0)
            {
                c.A0 = 4;
            }
            else
            {
                c.A0 = 4;
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 + 4294952628);
                c.A1 = 20;
                c.RA = ((uint)2149385696);
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295;
                if (c.A1 != c.V0)
                {
                    c.V0 = c.A1 << 1;
                }
                else
                {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S1;
                    c.RA = ((uint)2149385724);
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, ((uint)2149324528));
                    goto L_801D0E14;
                }
                // Any other index n becomes a byte offset of 52n: (2n + n)·4 = 12n, plus n is 13n,
                // times 4 is 52n, so n = 3 gives base + 156. The index goes to +100, the address
                // to +124, and bit 23 (0x800000) is set in +52.
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 27292;
                c.S0 = c.V0 + c.V1;
                c.A0 = 1983;
                c.V0 = mem.ReadU32(c.S1 + 52);
                c.V1 = 8388608;
                mem.WriteU32(c.S1 + 100, c.A1);
                mem.WriteU32(c.S1 + 124, c.S0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S1 + 52, c.V0);
                c.RA = ((uint)2149385792);
                TE5_PlaySfxPositional(c, m);
                c.V0 = (uint)mem.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            // While the halfword at +80 is below 13, a child with 46 in A0 is spawned whenever the
            // low 3 bits of a global word are 0. The child's +20 copies the byte at +132, its +2
            // moves 4 units against the +20 sign, and its +6 grows by 4.
            c.V0 = (uint)mem.ReadU16(c.S1 + 80);
            c.V0 = (uint)(((int)c.V0 < 13) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 + 4294953044);
                c.V0 = c.V0 & 7;
                if (c.V0 != 0)
                {
                    goto L_801D0ED0;
                }
                c.A0 = ((uint)2148007936);
                c.A0 = c.A0 + 4294955784;
                c.A1 = c.A0 + 6016;
                c.RA = ((uint)2149385868);
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A1 = c.S1;
                }
                else
                {
                    c.A1 = c.S1;
                    c.A0 = 46;
                    c.A2 = c.S0;
                    c.RA = ((uint)2149385892);
                    TE5_CreateEntityFromEntity(c, m);
                    c.V0 = (uint)mem.ReadU8(c.S1 + 132);
                    mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                    c.V0 = (uint)mem.ReadU16(c.S1 + 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)mem.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 - 4;
                    }
                    else
                    {
                        c.V0 = (uint)mem.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 + 4;
                    }
                    mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V0 = (uint)mem.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 + 4;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                }
            }
            else
            {
                // From +80 = 13 on, the check uses the low 2 bits instead. Rather than spawning,
                // TE5_FindFirstUnkPrim2 searches the list at +124 with A1 = 2. If it finds one,
                // TE5_UnkPolyFunc2 runs and the byte at +132 is stored at offset 40 of the element
                // its first word points to.
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 + 4294953044);
                c.V0 = c.V0 & 3;
                if (c.V0 != 0)
                {
                    goto L_801D0ED0;
                }
                c.A0 = (uint)mem.ReadU32(c.S1 + 124);
                c.A1 = 2;
                c.RA = ((uint)2149386004);
                TE5_FindFirstUnkPrim2(c, m);
                c.S0 = c.V0;
                if (c.S0 != 0)
                {
                    c.A0 = c.S0;
                    c.RA = ((uint)2149386024);
                    TE5_UnkPolyFunc2(c, m);
                    c.V1 = mem.ReadU32(c.S0);
                    c.V0 = (uint)mem.ReadU8(c.S1 + 132);
                    mem.WriteU8(c.V1 + 40, (byte)c.V0);
                }
            }
            // Byte +132 toggles between 0 and 1 only on passes that got past the low-bits check,
            // so successive children or elements copy alternating values.
            c.V0 = (uint)mem.ReadU8(c.S1 + 132);
            c.V0 = c.V0 ^ 1;
            mem.WriteU8(c.S1 + 132, (byte)c.V0);
        // With bit 23 set, the list at +124 is walked through the next pointer in each element's
        // first word until that pointer reads 0. Each element whose byte at +43 has bit 3 (0x08)
        // set is passed in A0 to a fixed-address call, and interrupts are polled on each
        // iteration.
        L_801D0ED0:
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0)
            {
                c.S0 = (uint)mem.ReadU32(c.S1 + 124);
                if (c.S0 != 0)
                {
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = (uint)mem.ReadU8(c.S0 + 43);
                        c.V0 = c.V0 & 8;
                        if (c.V0 != 0)
                        {
                            c.A0 = c.S0;
                            c.RA = ((uint)2149386120);
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, ((uint)2149384148));
                        }
                        c.S0 = (uint)mem.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
            }
            // When this animation returns 0, a child with 2 in A0 is spawned with +48 = 2, +6
            // raised by 16, and +2 moved 8 units against the +20 sign. Then +128 restarts at 64,
            // +86 is cleared, sound 1672 plays and the step at +44 advances by one.
            c.A0 = ((uint)2149056512);
            c.A0 = c.A0 + 6728;
            c.A1 = c.S1;
            c.RA = ((uint)2149386152);
            TE5_AnimateEntity(c, m);
            if (c.V0 != 0)
            {
                goto L_801D0E0C;
            }
            c.A0 = ((uint)2148007936);
            c.A0 = c.A0 + 4294955784;
            c.A1 = c.A0 + 6016;
            c.RA = ((uint)2149386176);
            TE5_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = ((uint)2149386200);
                TE5_CreateEntityFromEntity(c, m);
                c.V0 = (uint)mem.ReadU16(c.S0 + 6);
                c.V1 = 2;
                mem.WriteU16(c.S0 + 48, (ushort)c.V1);
                c.V0 = c.V0 + 16;
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = (uint)mem.ReadU16(c.S1 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)mem.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 - 8;
                }
                else
                {
                    c.V0 = (uint)mem.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 + 8;
                }
                mem.WriteU16(c.S0 + 2, (ushort)c.V0);
            }
            c.A0 = 1672;
            c.V0 = 64;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            mem.WriteU16(c.S1 + 86, (ushort)0);
            c.RA = ((uint)2149386284);
            TE5_PlaySfxPositional(c, m);
            c.V0 = (uint)mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_801D0E0C;
        // Final branch: the same list walk runs on each pass. When the countdown at +128, loaded
        // with 64 above, reaches 0 in its low 16 bits, the fixed-address call runs with A0 =
        // entity.
        L_801D0C14:
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0)
            {
                c.S0 = (uint)mem.ReadU32(c.S1 + 124);
                if (c.S0 != 0)
                {
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = (uint)mem.ReadU8(c.S0 + 43);
                        c.V0 = c.V0 & 8;
                        if (c.V0 != 0)
                        {
                            c.A0 = c.S0;
                            c.RA = ((uint)2149386368);
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, ((uint)2149384148));
                        }
                        c.S0 = (uint)mem.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
            }
            c.V0 = (uint)mem.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
                c.RA = ((uint)2149386420);
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, ((uint)2149324528));
            }
            goto L_801D0E0C;
        }
        // Shared tail: subtracting 11 and comparing unsigned against 2 accepts only 11 and 12 at
        // +86, because smaller values wrap to huge numbers. Example: 12 - 11 = 1 passes, while 10
        // - 11 = 0xFFFFFFFF fails.
        L_801D0E0C:
            c.V0 = (uint)mem.ReadU16(c.S1 + 86);
            c.V0 = c.V0 - 11;
            c.V0 = (uint)((uint)c.V0 < 2 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 18;
            }
            else
            {
                // For 11 or 12, +70 and +71 get 18 and 12, and +16 gets 0xFFF4. V0 still holds
                // 0xFFFFFFF4 when L_801D0E30 stores it, so +18 also receives -12.
                c.V0 = 18;
                mem.WriteU8(c.S1 + 70, (byte)c.V0);
                c.V0 = 12;
                mem.WriteU8(c.S1 + 71, (byte)c.V0);
                c.V0 = 4294967284;
                mem.WriteU16(c.S1 + 16, (ushort)c.V0);
                goto L_801D0E30;
            }
            // Otherwise +70 and +71 get 4 and 22, +16 gets 1 and +18 gets 4.
            c.V0 = 4;
            mem.WriteU8(c.S1 + 70, (byte)c.V0);
            c.V0 = 22;
            mem.WriteU8(c.S1 + 71, (byte)c.V0);
            c.V0 = 1;
            mem.WriteU16(c.S1 + 16, (ushort)c.V0);
            c.V0 = 4;
        L_801D0E30:
            mem.WriteU16(c.S1 + 18, (ushort)c.V0);
        // The -1 path from the list request joins here, skipping the tail; the saved registers and
        // the 32-byte frame are restored.
        L_801D0E14:
            c.RA = (uint)mem.ReadU32(c.SP + 24);
            c.S1 = (uint)mem.ReadU32(c.SP + 20);
            c.S0 = (uint)mem.ReadU32(c.SP + 16);
            c.SP += 32;
    }

    /// <summary>
    /// Drives an element list for the entity at A0 using the step at +44: 0 runs setup, 1 runs the
    /// per-pass update, and any other value only returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_EntityBloodDrips(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        /* c.A0 — entity */
        c.SP -= 40;
        // Same register save as above but in a 40-byte frame; S1 keeps the entity across calls.
        mem.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 32, c.RA);
        mem.WriteU32(c.SP + 24, c.S0);
        c.V1 = (uint)mem.ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                goto L_801D12B8;
            }
            goto L_801D1180;
        }
        // Setup calls the global function pointer with A0 = 2 and A1 = 1. A result of -1 jumps to
        // the fixed-address call at L_801D11BC. Any other index n gives the list address base +
        // 52n, stored at +124 with n at +100, while +60 is zeroed and bit 23 is set in +52.
        c.A0 = ((uint)2149056512);
        c.A0 = c.A0 + 1916;
        c.RA = ((uint)2149386592);
        TE5_InitializeEntity(c, m);
        c.A0 = 2;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 + 4294952628);
        c.A1 = 1;
        c.RA = ((uint)2149386616);
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto L_801D11BC;
        }
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 27292;
        c.S0 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V1 = 8388608;
        mem.WriteU32(c.S1 + 100, c.A0);
        mem.WriteU16(c.S1 + 60, (ushort)0);
        mem.WriteU32(c.S1 + 124, c.S0);
        c.V0 = c.V0 | c.V1;
        // A zero list address skips the loop but still stores the updated flags first.
        if (c.S0 == 0)
        {
            mem.WriteU32(c.S1 + 52, c.V0);
            goto L_801D12B8;
        }
        // Each element, reached through the pointer in its predecessor's first word, gets the
        // entity's +2 halfword at +8 and +20 and its +6 halfword at +10 and +22. It also gets
        // bytes 255, 0, 48 at +4..+6 and 32, 0, 16 at +16..+18, bits 0x37 ORed into +50, and the
        // entity's +36 halfword plus 1 at +38. The constants sit in A0 to A3 because the loop body
        // makes no calls.
        mem.WriteU32(c.S1 + 52, c.V0);
        c.A3 = 255;
        c.A2 = 32;
        c.A1 = 48;
        c.A0 = 16;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)mem.ReadU16(c.S1 + 2);
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.S1 + 6);
            mem.WriteU8(c.S0 + 4, (byte)c.A3);
            mem.WriteU8(c.S0 + 16, (byte)c.A2);
            mem.WriteU8(c.S0 + 5, (byte)0);
            mem.WriteU8(c.S0 + 17, (byte)0);
            mem.WriteU8(c.S0 + 6, (byte)c.A1);
            mem.WriteU8(c.S0 + 18, (byte)c.A0);
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            mem.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.S0 + 50);
            c.V1 = (uint)mem.ReadU16(c.S1 + 36);
            c.V0 = c.V0 | 55;
            c.V1 = c.V1 + 1;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            mem.WriteU16(c.S0 + 38, (ushort)c.V1);
            c.S0 = (uint)mem.ReadU32(c.S0);
        } while (c.S0 != 0);
        goto L_801D12B8;
        // Update pass: S0 takes only the first element. A nonzero TE5_CheckColliderOffsets result
        // moves that element's +22 by 2 per pass and sets +46 to 1 the first time.
        L_801D1180:
        c.S0 = (uint)mem.ReadU32(c.S1 + 124);
        c.A0 = ((uint)2149056512);
        c.A0 = c.A0 + 6872;
        c.A1 = 0;
        c.RA = ((uint)2149386832);
        TE5_CheckColliderOffsets(c, m);
        if (c.V0 != 0)
        {
            c.V0 = (uint)mem.ReadU16(c.S0 + 22);
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.S1 + 46);
            if (c.V0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
        }
        else
        {
            // Otherwise the 32-bit word at +12 grows by 6144 and is added to the 32-bit word at
            // +4. That word spans bytes +4 to +7, so the +6 halfword read below moves by an ever
            // larger step.
            c.V0 = (uint)mem.ReadU32(c.S1 + 12);
            c.V1 = (uint)mem.ReadU32(c.S1 + 4);
            c.V0 = c.V0 + 6144;
            c.V1 = c.V1 + c.V0;
            mem.WriteU32(c.S1 + 12, c.V0);
            mem.WriteU32(c.S1 + 4, c.V1);
            // The signed gap +10 minus +22 is capped: when it is 9 or more, +22 becomes +10 minus
            // 8. Example: +10 = 100 and +22 = 90 give 10, so +22 becomes 92.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 10);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 22);
            c.A0 = c.V0;
            c.V0 = c.V0 - c.V1;
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.A0 - 8;
            }
            else
            {
                c.V0 = c.A0 - 8;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            }
        }
        // Both coordinate pairs take the entity's +2, and +10 takes its +6. V1 still holds +22
        // from before these writes, which leave +22 unchanged.
        c.V0 = (uint)mem.ReadU16(c.S1 + 2);
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 22);
        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V0 = (uint)mem.ReadU16(c.S1 + 2);
        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = (uint)mem.ReadU16(c.S1 + 6);
        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // When the sign-extended +6 is below +22, the index at +100 goes to a second global
        // function pointer, and control falls into the fixed-address call; otherwise the pass
        // ends.
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0)
        {
            goto L_801D12B8;
        }
        c.A0 = (uint)mem.ReadU32(c.S1 + 100);
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 + 4294952624);
        c.RA = ((uint)2149387016);
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        L_801D11BC:
        c.A0 = c.S1;
        c.RA = ((uint)2149387024);
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, ((uint)2149324528));
        L_801D12B8:
        c.RA = (uint)mem.ReadU32(c.SP + 32);
        c.S1 = (uint)mem.ReadU32(c.SP + 28);
        c.S0 = (uint)mem.ReadU32(c.SP + 24);
        c.SP += 40;
    }
}
